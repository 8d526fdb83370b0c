// The engine's part for the first scene, the main menu: builds the objects that the scene holds,
// plays frames on the engine stand-in, presses the menu's buttons as a player would, and prints
// what the game did.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

// A scene's objects are set up inactive and then activated, as a scene load does.
GameObject Make(string name, bool active = true)
{
    var g = new GameObject(name);
    g.SetActive(active);
    return g;
}

Make("GameManager").AddComponent<GameManager>();

var ads = Make("DMAD", false);
var dmad = ads.AddComponent<DMAD>();
dmad.bundleIdentifier = "com.example.doctor";
dmad.gPBannerID = "banner";
dmad.gameAccount = GameAccount.NORBEVIO;
ads.SetActive(true);

var scene = Make("MainMenu", false);
var menu = scene.AddComponent<MainMenu>();
menu.Loading = Make("Loading", false);
menu.MusicButton = Make("MusicButton");
menu.SoundOffButton = Make("SoundOffButton");
menu.BgSound = Make("BgSound");
menu.BgSound.AddComponent<AudioSource>();
menu.ExitMenu = Make("ExitMenu", false);
menu.Doctor = Make("Doctor");
menu.Doctor.transform.position = new Vector3(4f, 0f, 0f);
menu.RedDots = Make("RedDots");
menu.RedDots.AddComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
scene.SetActive(true);

Engine.Run(1f);
Console.WriteLine("Doctor slid to x " + menu.Doctor.transform.position.x);
Console.WriteLine("Banner shows: " + BannerView.Views.Exists(v => v.Showing));

Engine.Key(KeyCode.Escape);
Engine.Run(0.1f);
Console.WriteLine("Escape: exit menu shows: " + menu.ExitMenu.activeSelf);

menu.Soundoff();
Console.WriteLine("Sound off: muted: " + GameManager.Instance.isMute + ", music muted: " + menu.BgSound.GetComponent<AudioSource>().mute);
menu.SoundOn();
Console.WriteLine("Sound on: muted: " + GameManager.Instance.isMute + ", music muted: " + menu.BgSound.GetComponent<AudioSource>().mute);

menu.RateUs();
menu.MoreFun();
Console.WriteLine("URLs opened: " + string.Join(", ", Engine.URLs));

menu.LevelSelection();
Engine.Run(0.1f);
Console.WriteLine("Analytics events: " + string.Join(", ", Engine.Events));
Console.WriteLine("Scene loaded: " + Application.loadedLevel);
