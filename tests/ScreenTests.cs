using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ScreenTests : Host
{
    [Fact]
    public void MainMenuStartsAndItsButtonsWork()
    {
        var game = Game();
        game.isMute = true;
        game.IsHome = true;
        Ads();
        var m = Add<MainMenu>(Obj(), s =>
        {
            s.Loading = Obj(); s.Loading.SetActive(false);
            s.MusicButton = Obj(); s.BgSound = Obj(typeof(AudioSource)); s.SoundOffButton = Obj();
            s.ExitMenu = Obj(); s.ExitMenu.SetActive(false); s.Doctor = Obj(3f, 0f); s.RedDots = Obj(typeof(tk2dSprite));
        });
        m.RedDots.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        Engine.Run(6f);
        Assert.False(game.IsHome);
        Assert.True(m.Loading.activeSelf);
        Assert.Equal(new[] { "inter" }, InterstitialAd.Shown);
        Assert.True(m.SoundOffButton.activeSelf && !m.MusicButton.activeSelf && m.BgSound.GetComponent<AudioSource>().mute);
        Assert.Equal(-1.6f, X(m.Doctor), 3);
        Assert.True(m.RedDots.GetComponent<tk2dSprite>().color.a >= 1f);
        m.SoundOn();
        Assert.True(!game.isMute && m.MusicButton.activeSelf && !m.BgSound.GetComponent<AudioSource>().mute);
        m.Soundoff();
        Assert.True(game.isMute && !m.MusicButton.activeSelf && m.BgSound.GetComponent<AudioSource>().mute);
        Engine.Key(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.True(m.ExitMenu.activeSelf);
        m.ExitPanel();
        Assert.False(m.ExitMenu.activeSelf);
        m.Exit();
        m.RateUs();
        m.MoreFun();
        m.OpenFB();
        Assert.True(Engine.Quitted);
        Assert.Equal(new[] { "market://details?id=com.doctor", "market://search?q=oxoapps&c=apps", "https://www.facebook.com/taldefen" }, Engine.URLs);
        m.LevelSelection();
        Engine.Run(0.1f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(game && !m);
    }

    LevelSelection Stages(int gameLevel)
    {
        PlayerPrefs.SetInt("GameLevel", gameLevel);
        Game();
        Ads();
        SceneBox();
        return Add<LevelSelection>(Obj(), s =>
        {
            s.AreYousure = Obj(); s.Loading = Obj(); s.Shadow = Obj();
            s.Levels = Kids(5, true, typeof(tk2dButton), typeof(ScaleTo));
            for (int i = 0; i < 5; i++)
            {
                s.Levels.transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
                Child(s.Levels.transform.GetChild(i).gameObject, 0f, 0f);
            }
        });
    }

    [Fact]
    public void StageSelectionUnlocksStagesAndLoadsTheChosenOne()
    {
        var s = Stages(2);
        Engine.Run(0.5f);
        Assert.Equal(new[] { "inter" }, InterstitialAd.Shown);
        Assert.Equal("Select Stage", GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text);
        for (int i = 0; i < 5; i++)
        {
            var stage = s.Levels.transform.GetChild(i);
            // Stages above GameLevel stay locked; only the highest open one pulses.
            Assert.Equal(i <= 2, stage.GetComponent<tk2dButton>().enabled);
            Assert.Equal(i > 2, stage.GetChild(0).gameObject.activeSelf);
            Assert.Equal(i != 0 && i != 1, stage.GetComponent<ScaleTo>().enabled);
        }
        s.onBackClick();
        Assert.True(s.AreYousure.activeSelf);
        Engine.Key(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.False(s.AreYousure.activeSelf);
        var five = Obj();
        five.name = "5";
        s.LevelClick(five);
        Engine.Run(0.1f);
        Assert.Equal(1, GameManager.Instance.characterID);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Contains("Level_2_1", Engine.Events);
        five.name = "Cleaning";
        s.LevelClick(five);
        Engine.Run(0.1f);
        Assert.Equal("Cleaning", Application.loadedLevelName);
        s.Yes();
        Engine.Run(0.1f);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void StageOneChoosesTheFirstCharacter()
    {
        var s = Stages(0);
        GameManager.Instance.characterID = 1;
        var one = Obj();
        one.name = "1";
        s.LevelClick(one);
        Engine.Run(0.1f);
        Assert.Equal(0, GameManager.Instance.characterID);
        Assert.Equal(new[] { "Level_2_0" }, Engine.Events.FindAll(e => e.StartsWith("Level_2")));
    }
}
