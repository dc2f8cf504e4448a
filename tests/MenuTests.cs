/*
 * Drives the menu scene with typed taps and waits, then checks the game state, on-screen label
 * text, saved preferences and the captured console log. Each test boots on an empty data folder of
 * its own. A Boot setup, such as marking the tutorial complete, is saved and the program restarted
 * on it, so the asserts see what a returning player would. Waits are run before the checks that
 * depend on a level load or a label refresh.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// With no saved data, 1000 cash, 20 skulls and level 1 are a new player's defaults. The ad
    /// line and the session line are read from the console that GameTest redirects into Output.
    /// </summary>
    [Fact]
    public void NewPlayerStartsOnMainMenuWithStartingPurseAndAnAd()
    {
        Boot();
        Assert.Equal(GameManager.GameState.MAINMENU, State);
        Assert.Equal("1000", Label("cashLabel"));
        Assert.Equal("20", Label("coinLabel"));
        Assert.Equal("1", Label("levelLabel"));
        Assert.Contains("Ad stand-in", Output.ToString());
        Assert.Contains("Tapstream stand-in: session created", Output.ToString());
    }

    /// <summary>
    /// With the tutorial done, boot lands on the missions screen rather than the main menu, with
    /// menu index 1 current.
    /// </summary>
    [Fact]
    public void StartOpensMissionsScreenAfterTutorialOrStoreWhenAsked()
    {
        Boot(() => UserPrefs.isTutorialCompleted = true);
        Assert.Equal(GameManager.GameState.MISSIONSSCREEN, State);
        Assert.NotNull(GameObject.FindWithTag("MissionsScreen"));
        Assert.Equal(1, MenuManager.Instance.currentMenu);

        // Setting the flag before reloading the menu scene makes that load open the store. The
        // flag is cleared once used, and the missions screen the store replaced is kept as the
        // previous state.
        SwitchScene.loadStoreMenu = true;
        Application.LoadLevel(Constants.SCENE_MENU);
        Run("wait 0.1");
        Assert.NotNull(Find("StoreMenu(Clone)"));
        Assert.Equal(GameManager.GameState.STORE, State);
        Assert.Equal(GameManager.GameState.MISSIONSSCREEN, GameManager.Instance.GetPreviousGameState());
        Assert.False(SwitchScene.loadStoreMenu);
    }

    /// <summary>
    /// The store replaces the 3D main menu, and the add-coin button inside the store leads on to
    /// the bank screen.
    /// </summary>
    [Fact]
    public void MainMenuButtonsReachTheirScreensAndLinks()
    {
        Boot();
        Run("tap storeBtn");
        Assert.Equal(GameManager.GameState.STORE, State);
        Assert.Null(GameObject.FindWithTag("MainMenu3D"));

        Run("tap addCoinBtn");
        Assert.Equal(GameManager.GameState.BANKSCREEN, State);

        // The three link buttons only log OpenURL lines here. The taps also report an achievement,
        // logged with the result False, and set both follow flags in UserPrefs.
        Run("tap moreGamesBtn", "tap fbBtn", "tap twtBtn");
        string log = Output.ToString();
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Dev+House", log);
        Assert.Contains("OpenURL: https://www.facebook.com/SampleDevHouse", log);
        Assert.Contains("OpenURL: https://twitter.com/SampleDevHouse", log);
        Assert.Contains("Achievement " + Constants.ACIDTWITTERANNOUNCER + " reported: False", log);
        Assert.True(UserPrefs.isFbFan && UserPrefs.isTwitterAnnouncer);
    }

    /// <summary>
    /// A new player has not finished the tutorial, so Play loads level 1 with the tutorial mission,
    /// whose description fills the objective label; the wait lets the load complete.
    /// </summary>
    [Fact]
    public void PlayStartsTheTutorialLevelForANewPlayer()
    {
        Boot();
        Run("tap playBtn", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(GameManager.GameState.GAMEPLAY, State);
        Assert.Same(MissionManager.tutorialMission, MissionManager.currentMission.missionInfo);
        Assert.Equal(MissionManager.tutorialMission.description, Label("objectiveLabel"));
    }

    /// <summary>
    /// Back returns from the boot-time missions screen to the main menu, and Play then reopens the
    /// missions screen instead of loading a level.
    /// </summary>
    [Fact]
    public void PlayOpensMissionsScreenAfterTheTutorial()
    {
        Boot(() => UserPrefs.isTutorialCompleted = true);
        Run("tap backBtn");
        Assert.NotNull(GameObject.FindWithTag("MainMenu"));
        Assert.Null(GameObject.FindWithTag("MissionsScreen"));
        Assert.Equal(GameManager.GameState.MAINMENU, State);

        Run("tap playBtn");
        Assert.NotNull(GameObject.FindWithTag("MissionsScreen"));
        Assert.Equal(GameManager.GameState.MISSIONSSCREEN, State);
    }

    /// <summary>
    /// A new player's energy is full, so the first tap opens nothing; at 70 the refill popup opens.
    /// </summary>
    [Fact]
    public void EnergyButtonOpensRefillOnlyBelowFull()
    {
        Boot();
        Run("tap energyBtn");
        Assert.Null(GameObject.FindWithTag("RefillEnergy"));

        UserPrefs.userEnergy = 70;
        Run("tap energyBtn");
        Assert.NotNull(GameObject.FindWithTag("RefillEnergy"));
        Assert.Equal(GameManager.GameState.REFILLENERGY, State);
        Assert.Equal("60", Label("minLabel"));
    }

    /// <summary>
    /// The labels name the action the button will take, so "Sounds Off" is shown while sound is on.
    /// sources[0] follows the sound switch and sources[1] the music switch.
    /// </summary>
    [Fact]
    public void SettingsSwitchSoundAndMusicAndCancelReturns()
    {
        Boot();
        Run("tap settingsBtn");
        Assert.Equal("Sounds Off", Label("soundsLabel"));
        AudioSource[] sources = GameManager.Instance.gameObject.GetComponentsInChildren<AudioSource>();

        Run("tap soundBtn", "tap musicBtn");
        Assert.Equal("Sounds On", Label("soundsLabel"));
        Assert.Equal("Music On", Label("musicLabel"));
        Assert.False(UserPrefs.isSoundEnabled || UserPrefs.isMusicEnabled);
        Assert.True(sources[0].mute && sources[1].mute);

        Run("tap soundBtn");
        Assert.Equal("Sounds Off", Label("soundsLabel"));
        Assert.False(sources[0].mute);

        Run("tap cancelBtn");
        Assert.Null(GameObject.FindWithTag("settings"));
        Assert.Equal(GameManager.GameState.MAINMENU, State);
    }

    /// <summary>
    /// Restart saves nothing, so the muted sources and labels after it show that the switch taps
    /// themselves stored the setting.
    /// </summary>
    [Fact]
    public void SoundAndMusicSwitchesSurviveARestart()
    {
        Boot();
        Run("tap settingsBtn", "tap soundBtn", "tap musicBtn");
        Restart();
        AudioSource[] sources = GameManager.Instance.gameObject.GetComponentsInChildren<AudioSource>();
        Assert.True(sources[0].mute && sources[1].mute);
        Run("tap settingsBtn");
        Assert.Equal("Sounds On", Label("soundsLabel"));
        Assert.Equal("Music On", Label("musicLabel"));
    }

    /// <summary>
    /// The billing answer is unpaid by default, so the first purchase leaves ads on.
    /// AnswerPaidForTest(true) makes the next one succeed, and Dispose sets it back to false for
    /// later tests.
    /// </summary>
    [Fact]
    public void RemoveAdsStaysUnpaidUnlessTheStoreAnswersPaid()
    {
        Boot();
        Run("tap settingsBtn", "tap removeAdsBtn");
        Assert.False(UserPrefs.isAdsRemoved);

        InAppBilling.AnswerPaidForTest(true);
        Run("tap removeAdsBtn");
        Assert.True(UserPrefs.isAdsRemoved);
    }

    /// <summary>
    /// Replaying from settings starts level 1 with the tutorial mission even though the tutorial is
    /// already marked complete.
    /// </summary>
    [Fact]
    public void SettingsTutorialButtonReplaysTheTutorial()
    {
        Boot(() => UserPrefs.isTutorialCompleted = true);
        Run("tap backBtn", "tap settingsBtn", "tap tutorialBtn", "wait 0.1");
        Assert.True(TutorialControl.isTutorialPlaying);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Same(MissionManager.tutorialMission, MissionManager.currentMission.missionInfo);
    }

    /// <summary>
    /// From 40 energy, a refill takes 10 of the starting 20 skulls, leaving 10. It fills energy to
    /// 100, counts one refill and closes back to the main menu.
    /// </summary>
    [Fact]
    public void RefillSpendsTenSkullsForFullEnergy()
    {
        Boot(() => UserPrefs.userEnergy = 40);
        Run("tap energyBtn", "tap refillBtn");
        Assert.Equal(100f, UserPrefs.userEnergy);
        Assert.Equal(10, UserPrefs.totalSkulls);
        Assert.Equal(1, UserPrefs.energyRefillCount);
        Assert.Null(GameObject.FindWithTag("RefillEnergy"));
        Assert.Equal(GameManager.GameState.MAINMENU, State);
    }

    /// <summary>
    /// Nine skulls are one short of the 10 the refill above took, so energy and skulls stay as they
    /// were.
    /// </summary>
    [Fact]
    public void RefillIsRefusedWhenShortOfSkullsAndCancelCloses()
    {
        Boot(() => { UserPrefs.userEnergy = 40; UserPrefs.totalSkulls = 9; });
        Run("tap energyBtn", "tap refillBtn");
        Assert.Equal(40f, UserPrefs.userEnergy);
        Assert.Equal(9, UserPrefs.totalSkulls);

        Run("tap energyBtn", "tap refillCancelBtn");
        Assert.Null(GameObject.FindWithTag("RefillEnergy"));
        Assert.Equal(GameManager.GameState.MAINMENU, State);
    }

    /// <summary>
    /// The purse is changed directly, with no tap, yet the labels show it after a short wait. This
    /// means they are refreshed from UserPrefs across frames, not only on button events.
    /// </summary>
    [Fact]
    public void LabelsFollowThePurse()
    {
        Boot(() => UserPrefs.isTutorialCompleted = true);
        UserPrefs.totalCash = 1234;
        Run("wait 0.1");
        Assert.Equal("1234", Label("cashLabel"));
        UserPrefs.totalSkulls = 7;
        Run("wait 0.1");
        Assert.Equal("7", Label("coinLabel"));
    }
}
