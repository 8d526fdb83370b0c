/*
 * Drives the main menu, the stage-selection screen and each end-of-stage screen on a simulated
 * engine clock. Each test wires a component's fields in the callback passed to Add, then advances
 * time with Engine.Run so that timed steps fire before the asserts. The asserts check what each
 * screen shows, which interstitial key it uses, which PlayerPrefs values it stores and which scene
 * it loads. Stages and Checkup are shared builders that seed the game object and its supporting
 * objects first. Several tests set Application.loadedLevel by hand so that a relative next or back
 * step starts from a known index.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ScreenTests : Host
{
    [Fact]
    public void MainMenuStartsAndItsButtonsWork()
    {
        var game = Game();
        // The menu starts muted, so its start-up has to carry the mute over to the buttons and to
        // the background AudioSource, as the assert after the run checks.
        game.isMute = true;
        // Starting with IsHome set shows that the menu's start-up clears it.
        game.IsHome = true;
        Ads();
        var m = Add<MainMenu>(Obj(), s =>
        {
            s.Loading = Obj(); s.Loading.SetActive(false);
            s.MusicButton = Obj(); s.BgSound = Obj(typeof(AudioSource)); s.SoundOffButton = Obj();
            // The doctor starts at x 3 and is expected at x -1.6 after the run.
            s.ExitMenu = Obj(); s.ExitMenu.SetActive(false); s.Doctor = Obj(3f, 0f); s.RedDots = Obj(typeof(tk2dSprite));
        });
        // The red dots start fully transparent, so an alpha of 1 or more afterwards shows the menu
        // faded them in.
        m.RedDots.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        // Six seconds is long enough for every timed step asserted below: the loading overlay, the
        // interstitial, the doctor's slide and the fade.
        Engine.Run(6f);
        Assert.False(game.IsHome);
        Assert.True(m.Loading.activeSelf);
        Assert.Equal(new[] { "inter" }, InterstitialAd.Shown);
        Assert.True(m.SoundOffButton.activeSelf && !m.MusicButton.activeSelf && m.BgSound.GetComponent<AudioSource>().mute);
        Assert.Equal(-1.6f, X(m.Doctor), 3);
        Assert.True(m.RedDots.GetComponent<tk2dSprite>().color.a >= 1f);
        // SoundOn and Soundoff each set game.isMute, the music button and the AudioSource mute
        // together, and in opposite directions.
        m.SoundOn();
        Assert.True(!game.isMute && m.MusicButton.activeSelf && !m.BgSound.GetComponent<AudioSource>().mute);
        m.Soundoff();
        Assert.True(game.isMute && !m.MusicButton.activeSelf && m.BgSound.GetComponent<AudioSource>().mute);
        // The 0.1 s run gives Update a frame in which to see the Escape key.
        Engine.Key(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.True(m.ExitMenu.activeSelf);
        m.ExitPanel();
        Assert.False(m.ExitMenu.activeSelf);
        // Exit only sets Engine.Quitted, while each of the other three calls opens one URL,
        // recorded in call order.
        m.Exit();
        m.RateUs();
        m.MoreFun();
        m.OpenFB();
        Assert.True(Engine.Quitted);
        Assert.Equal(new[] { "market://details?id=com.doctor", "market://search?q=oxoapps&c=apps", "https://www.facebook.com/taldefen" }, Engine.URLs);
        m.LevelSelection();
        Engine.Run(0.1f);
        Assert.Equal(1, Application.loadedLevel);
        // Unity's bool conversion is false for a destroyed object: the menu goes with its scene,
        // while the game object survives the load.
        Assert.True(game && !m);
        // The next scene's GameManager gives way to the one kept.
        var copy = Game();
        Engine.Run(0.1f);
        Assert.True(!copy && GameManager.Instance == game);
    }

    /// <summary>
    /// Builds the stage screen with GameLevel preset. Each of the five stage buttons starts
    /// disabled and gets one child, so any button found enabled later was enabled by the screen
    /// itself.
    /// </summary>
    LevelSelection Stages(int gameLevel)
    {
        PlayerPrefs.SetInt("GameLevel", gameLevel);
        Game();
        Ads();
        SceneBox();
        return Add<LevelSelection>(Obj(), s =>
        {
            s.AreYousure = Obj(); s.Loading = Obj(); s.Loading.SetActive(false); s.Shadow = Obj();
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
        Assert.True(s.Loading.activeSelf);
        Assert.Equal(new[] { "inter" }, InterstitialAd.Shown);
        Assert.Equal("Select Stage", GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text);
        // Worked case for GameLevel 2: stages 0 and 1 are open and still, stage 2 is open and
        // pulsing, and stages 3 and 4 stay disabled with their child shown and ScaleTo enabled.
        for (int i = 0; i < 5; i++)
        {
            var stage = s.Levels.transform.GetChild(i);
            // Stages above GameLevel stay locked; only the highest open one pulses.
            Assert.Equal(i <= 2, stage.GetComponent<tk2dButton>().enabled);
            Assert.Equal(i > 2, stage.GetChild(0).gameObject.activeSelf);
            Assert.Equal(i != 0 && i != 1, stage.GetComponent<ScaleTo>().enabled);
        }
        // The back button opens the confirm panel, and Escape closes it again.
        s.onBackClick();
        Assert.True(s.AreYousure.activeSelf);
        Engine.Key(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.False(s.AreYousure.activeSelf);
        // LevelClick reads the clicked object's name: stage "5" picks character 1 and loads scene
        // 2, logging "Level_2_1".
        var five = Obj();
        five.name = "5";
        s.LevelClick(five);
        Engine.Run(0.1f);
        Assert.Equal(1, GameManager.Instance.characterID);
        Assert.Equal(2, Application.loadedLevel);
        Assert.Contains("Level_2_1", Engine.Events);
        // A name that is not a number loads the scene of that name.
        five.name = "Cleaning";
        s.LevelClick(five);
        Engine.Run(0.1f);
        Assert.Equal("Cleaning", Application.loadedLevelName);
        // Confirming the back panel loads scene 0.
        s.Yes();
        Engine.Run(0.1f);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void StageOneChoosesTheFirstCharacter()
    {
        // With GameLevel 0 only the first stage is open. characterID is preset to 1, so the reset
        // to 0 is visible.
        var s = Stages(0);
        GameManager.Instance.characterID = 1;
        var one = Obj();
        one.name = "1";
        s.LevelClick(one);
        Engine.Run(0.1f);
        Assert.Equal(0, GameManager.Instance.characterID);
        // Exactly one Level_2 event is logged, for character 0.
        Assert.Equal(new[] { "Level_2_0" }, Engine.Events.FindAll(e => e.StartsWith("Level_2")));
    }
}

public class LevelEndTests : Host
{
    /// <summary>
    /// Gives each click a fresh object with a tk2dButton, because onNextClick disables the button
    /// it is given.
    /// </summary>
    GameObject Button() { return Obj(typeof(tk2dButton)); }

    // The checkup screen, past its first frame.
    CheckUpScript Checkup(int characterID)
    {
        // The character chosen here decides which figure, face and mask the checkup screen uses.
        Game(characterID);
        Menu();
        SceneBox();
        var checkup = Add<CheckUpScript>(Obj(), s =>
        {
            s.Chracters = Kids(2, false); s.HappyFace = Kids(2, false); s.Loading = Obj();
            s.Masks = Kids(2, true, typeof(BoxCollider));
        });
        // The 0.1 s run lets the checkup screen's start-up work finish before a test clicks.
        Engine.Run(0.1f);
        return checkup;
    }

    [Fact]
    public void ReachingTheTargetLevelShowsTheLevelUpAndWaits()
    {
        var s = Checkup(0);
        var menu = GameObject.Find("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>();
        // No progress keys are preset, so this click takes LevelAchieved to 1, and the level-up
        // panel shows the text "1".
        s.onNextClick(Button());
        Assert.Equal(1, PlayerPrefs.GetInt("LevelAchieved"));
        Assert.Equal("1", menu.LevelText.text);
        Assert.True(menu.LevelUp.activeSelf);
        // The scene load is held back while the level-up shows: it is still at scene 0 after 3 s
        // and at scene 1 by 3.2 s.
        Engine.Run(3f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("GameLevel"));
        // Once the delayed load runs, GameLevel takes the old target, 1, and TargetLevel moves on
        // by one to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("TargetLevel"));
    }

    [Fact]
    public void TheLastLevelCompletesTheGameAndProgressStopsAt32()
    {
        PlayerPrefs.SetInt("LevelAchieved", 31);
        PlayerPrefs.SetInt("TargetLevel", 32);
        var s = Checkup(0);
        // 31 plus one reaches the target of 32 and sets GameComplete.
        s.onNextClick(Button());
        Assert.Equal(1, PlayerPrefs.GetInt("GameComplete"));
        Engine.Run(3.2f);
        // Once complete, reaching the level again neither waits nor shows the level-up.
        var menu = Menu();
        s.onNextClick(Button());
        // A further click leaves LevelAchieved at 32 rather than raising it to 33.
        Assert.Equal(32, PlayerPrefs.GetInt("LevelAchieved"));
        Assert.False(menu.LevelUp.activeSelf);
        // Resetting the level shows that the next load happens within 0.1 s, with no level-up
        // delay.
        Application.loadedLevel = 0;
        Engine.Run(0.1f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void CheckupShowsTheCharacterAndSavesItsStage()
    {
        // A TargetLevel of 5 is out of reach of this click, so, unlike in the level-up test, the
        // scene loads within 0.1 s.
        PlayerPrefs.SetInt("TargetLevel", 5);
        var s = Checkup(1);
        Assert.True(Shown(s.Chracters, 1) && Shown(s.HappyFace, 1) && !Shown(s.Chracters, 0));
        Assert.Equal("Perform Checkup", GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text);
        Assert.Equal("BannerAnim", GameObject.Find("SceneBox").GetComponent<Animator>().state);
        // For character 1 the second mask has lost its BoxCollider.
        Assert.Null(s.Masks.transform.GetChild(1).GetComponent<BoxCollider>());
        var button = Button();
        s.onNextClick(button);
        Engine.Run(0.1f);
        Assert.False(button.GetComponent<tk2dButton>().enabled);
        Assert.Equal(1, Application.loadedLevel);
        // The checkup for character 1 stores stage 5.
        Assert.Equal(5, PlayerPrefs.GetInt("GameLevel"));
        // Back from scene 3 loads scene 2.
        Application.loadedLevel = 3;
        s.onBackClick();
        Engine.Run(0.1f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void SurgeryEndSavesItsStage()
    {
        PlayerPrefs.SetInt("TargetLevel", 5);
        Game(0);
        Menu();
        var text = SceneBox();
        var s = Add<SurgerysceneNew>(Obj());
        Engine.Run(0.1f);
        Assert.Equal("Perform Surgery", text.text);
        s.onNextClick(Button());
        Engine.Run(0.1f);
        // Surgery for character 0 stores stage 2.
        Assert.Equal(2, PlayerPrefs.GetInt("GameLevel"));
        Assert.Equal(1, Application.loadedLevel);
        // Back from scene 4 loads scene 1, not the scene one index lower.
        Application.loadedLevel = 4;
        s.onBackClick();
        Engine.Run(0.1f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SurgeryEndWaitsOnALevelUpAndSavesTheSecondCharactersStage()
    {
        Game(1);
        Menu();
        SceneBox();
        var s = Add<SurgerysceneNew>(Obj());
        Engine.Run(0.1f);
        // No TargetLevel is preset, so this click reaches the target: GameLevel stays 0 at 3 s and
        // becomes 6 only when the delayed load runs.
        s.onNextClick(Button());
        Engine.Run(3f);
        Assert.Equal(0, PlayerPrefs.GetInt("GameLevel"));
        Engine.Run(0.2f);
        Assert.Equal(6, PlayerPrefs.GetInt("GameLevel"));
    }

    [Fact]
    public void NextButtonsLeaveGameLevelEightAndAboveAlone()
    {
        // With GameLevel at 9, neither the checkup's stage 5 nor the cleaning screen's stage 7 is
        // written.
        PlayerPrefs.SetInt("GameLevel", 9);
        PlayerPrefs.SetInt("TargetLevel", 5);
        var s = Checkup(1);
        s.onNextClick(Button());
        Add<CleaningSceneScript>(Obj()).OnNextClick();
        Assert.Equal(9, PlayerPrefs.GetInt("GameLevel"));
    }

    [Fact]
    public void CleaningEndShowsTheCrossPromotionAndSavesItsStage()
    {
        Game(1);
        Ads();
        var text = SceneBox();
        var s = Add<CleaningSceneScript>(Obj(), c => { c.Loading = Obj(); c.PopUp = Obj(); c.PopUp.SetActive(false); });
        Engine.Run(0.5f);
        // The cleaning screen shows the "cross" interstitial, not "inter".
        Assert.Equal(new[] { "cross" }, InterstitialAd.Shown);
        Assert.True(s.Loading.activeSelf);
        Assert.Equal("Cleaning", text.text);
        s.onBackClick();
        Assert.True(s.PopUp.activeSelf);
        Engine.Key(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.False(s.PopUp.activeSelf);
        s.OnNextClick();
        Engine.Run(0.1f);
        // Cleaning for character 1 stores stage 7 and loads scene 1.
        Assert.Equal(7, PlayerPrefs.GetInt("GameLevel"));
        Assert.Equal(1, Application.loadedLevel);
        // Yes also loads scene 1; starting from 0 makes that load visible.
        Application.loadedLevel = 0;
        s.Yes();
        Engine.Run(0.1f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void StitchingEndGoesToTheLastScene()
    {
        Game(1);
        Ads();
        Menu();
        var text = SceneBox();
        var s = Add<Stitchscene>(Obj(), c => c.Loading = Obj());
        Engine.Run(0.5f);
        // The event name carries the character, 1, and a stage, 7.
        Assert.Contains("Level_2_1_7", Engine.Events);
        Assert.Equal(new[] { "inter" }, InterstitialAd.Shown);
        Assert.Equal("Perform Stitching", text.text);
        s.onNextClick(Button());
        // onNextClick reaches the level target and waits: no scene is loaded at 3 s, and the load
        // is to LastScene by 3.2 s.
        Engine.Run(3f);
        Assert.Null(Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("LastScene", Application.loadedLevelName);
        s.onBackClick();
        Engine.Run(0.1f);
        // Back loads scene 5.
        Assert.Equal(5, Application.loadedLevel);
        Application.loadedLevelName = null;
        // OnNextClick, the capitalised variant, loads LastScene within 0.1 s without the wait.
        s.OnNextClick();
        Engine.Run(0.1f);
        Assert.Equal("LastScene", Application.loadedLevelName);
    }

    [Fact]
    public void LastSceneGoesHomeAndNeverLowersTheStage()
    {
        var game = Game(0);
        Ads();
        var text = SceneBox();
        var s = Add<LastSceneScript>(Obj(), c => { c.Loading = Obj(); c.AreYouSure = Obj(); c.AreYouSure.SetActive(false); c.Chracters = Kids(2, false); });
        Engine.Run(0.5f);
        Assert.Equal(new[] { "cross" }, InterstitialAd.Shown);
        Assert.Equal("Happy Face", text.text);
        Assert.True(Shown(s.Chracters, 0) && s.Loading.activeSelf);
        s.OnNextClick();
        Assert.True(s.AreYouSure.activeSelf);
        s.Yes();
        Engine.Run(0.1f);
        // Yes marks the game as home, loads scene 1 and stores stage 4 for character 0.
        Assert.True(game.IsHome);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(4, PlayerPrefs.GetInt("GameLevel"));
        game.characterID = 1;
        s.Yes();
        // Character 1 raises the stored stage to 8, and returning to character 0 does not lower it
        // back to 4.
        Assert.Equal(8, PlayerPrefs.GetInt("GameLevel"));
        game.characterID = 0;
        s.Yes();
        Assert.Equal(8, PlayerPrefs.GetInt("GameLevel"));
    }

    [Fact]
    public void SkinCuttingMovesToTheNextAndPreviousScene()
    {
        var s = Add<SkinCutting>(Obj());
        // Next and back are relative to the current level: 3 goes to 4, then back to 3.
        Application.loadedLevel = 3;
        s.onNextClick();
        Engine.Run(0.1f);
        Assert.Equal(4, Application.loadedLevel);
        s.onBackClick();
        Engine.Run(0.1f);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void ReloadLoadsTheCurrentSceneAgain()
    {
        var s = Add<tk2dDemoReloadController>(Obj());
        Application.loadedLevel = 3;
        s.gameObject.SendMessage("Reload");
        Engine.Run(0.1f);
        Assert.Equal(3, Application.loadedLevel);
        // Reloading reloads the current scene, index 3, and the controller's own object is
        // destroyed.
        Assert.True(!s);
    }
}
