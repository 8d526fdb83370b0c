/*
 * Runs the main menu. At start it logs an analytics event, shows an interstitial and the loading
 * panel once after IsHome is set, applies the shared mute flag to the music and its buttons, and
 * slides Doctor in. Each frame it fades RedDots up to full alpha and lets Escape toggle the exit
 * panel. Button handlers change mute, open scene 1, quit, or open links.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class MainMenu : MonoBehaviour {

    public GameObject Loading;

    public GameObject MusicButton, BgSound;
    public GameObject SoundOffButton;
    public GameObject ExitMenu;
    public GameObject Doctor;
    private bool isFading = true;
    public GameObject RedDots;
	// Use this for initialization
	void Start () {
        Analytics.CustomEvent("Level_1");
        if (GameManager.Instance.IsHome)
        {
            // IsHome is cleared right away, so the ad shows only once for each time it is set.
            GameManager.Instance.IsHome = false;
            DMAD.Instance.ShowInterstitalNew();
            Loading.SetActive(true);
        }
        if (GameManager.Instance.isMute)
        {
            SoundOffButton.SetActive(true);
            BgSound.GetComponent<AudioSource>().mute = true;
            // MusicButton is hidden only in the muted branch; the unmuted branch leaves it as the
            // scene has it.
            MusicButton.SetActive(false);
        }
        else
        {
            SoundOffButton.SetActive(false);
            BgSound.GetComponent<AudioSource>().mute = false;
        }
        iTween.MoveTo(Doctor, iTween.Hash("x", -1.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }

    public void LevelSelection()
    {
        SceneManager.LoadScene(1);
    }
	// Update is called once per frame
	void Update () {
              
        if(isFading)
        {
            if (RedDots.GetComponent<tk2dSprite>().color.a < 1f)
            {
                // Alpha rises by 0.003 per frame, so from 0 it takes 334 frames to reach 1. The
                // color is forced to white each time.
                RedDots.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, RedDots.GetComponent<tk2dSprite>().color.a + 0.003f);
            }
            else
            {
                isFading = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape toggles the panel: it opens the panel when closed and closes it when open.
            if (ExitMenu.activeSelf)
            {
                ExitMenu.SetActive(false);
            }
            else
            {
                ExitMenu.SetActive(true);
            }
        }
	
	}

    public void Soundoff()
    {
        SoundOffButton.SetActive(true);
        // The flag lives on GameManager, so Start applies it again whenever the menu reloads.
        GameManager.Instance.isMute = true;
        BgSound.GetComponent<AudioSource>().mute = true;
        MusicButton.SetActive(false);
    }

    public void SoundOn()
    {
        GameManager.Instance.isMute = false;
        SoundOffButton.SetActive(false);
        MusicButton.SetActive(true);
        BgSound.GetComponent<AudioSource>().mute = false;
    }

    public void ExitPanel()
    {
        ExitMenu.SetActive(false);
    }

    public void Exit()
    {
        Application.Quit();
    }
    public void RateUs()
    {
        Debug.Log("RateUs");
        // The URL comes from DMAD.
        Application.OpenURL(DMAD.Instance.ShowRateUs());

    }

    public void MoreFun()
    {
        Debug.Log("More Fun");
        Application.OpenURL(DMAD.Instance.ShowMoreFun());
    }

    public void OpenFB()
    {
        Application.OpenURL("https://www.facebook.com/taldefen");
    }
}
