/*
 * Tests of the missions screen that boot the game with the tutorial marked done, optionally seed
 * saved prefs, then drive it with scripted "tap", "wait" and "select" commands. They check energy
 * spending, mission counters, locked episodes, the energy refill, the drop-down, store navigation
 * and rank-up rewards. Checks read saved prefs, the game state, the loaded level and the lock
 * sprites on the screen.
 */
using UnityEngine;
using Xunit;

public class MissionsScreenTests : GameTest
{
    /// <summary>
    /// The optional setup runs inside the callback given to Boot, after the tutorial flag is set,
    /// so a test can seed prefs at the same point.
    /// </summary>
    void BootOnMissionsScreen(System.Action setup = null)
    {
        Boot(() =>
        {
            UserPrefs.isTutorialCompleted = true;
            if (setup != null)
            {
                setup();
            }
        });
    }

    static bool Locked(int episode)
    {
        // Lock sprites start at episode 2, so episode 2 reads index 0 and episode 3 reads index 1;
        // an active sprite means the episode is locked.
        return GameObject.FindWithTag("MissionsScreen").GetComponent<MissionScreenEventListner>().lockedSprites[episode - 2].gameObject.activeSelf;
    }

    [Fact]
    public void SerialHuntSpendsEnergyThenStartsTheMission()
    {
        BootOnMissionsScreen();
        Run("tap serialHuntBtn");
        // A default boot starts at 100 energy, so the balance drops by exactly the first mission's
        // cost.
        Assert.Equal(100f - MissionManager.mission[0].energyToConsume, UserPrefs.userEnergy);
        Assert.NotNull(Find("EnergyBubblesEffect(Clone)"));
        Assert.Equal("BUBBLEPOP", GameManager.Instance.gameObject.GetComponentsInChildren<AudioSource>()[0].lastPlayed);

        // The scene change lands between 1 and 1.3 seconds after the tap: level 0 is still loaded
        // at 1 second.
        Run("wait 1");
        Assert.Equal(0, Application.loadedLevel);
        Run("wait 0.3");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(GameManager.GameState.GAMEPLAY, State);
        Assert.Equal(1, UserPrefs.lastPlayedLevel);
        Assert.Same(MissionManager.mission[0], MissionManager.currentMission.missionInfo);
    }

    /// <summary>
    /// Each row gives the counter before the tap, the mission it starts and the counter after it;
    /// for example, pro at 20 wraps to mission 11 and leaves 12, and trophy at 30 wraps to 21 and
    /// leaves 22.
    /// </summary>
    [Theory]
    [InlineData("serialHuntBtn", 10, 1, 2)]
    [InlineData("proHuntBtn", 17, 18, 19)]
    [InlineData("proHuntBtn", 20, 11, 12)]
    [InlineData("trophyHuntBtn", 27, 28, 29)]
    [InlineData("trophyHuntBtn", 30, 21, 22)]
    public void HuntsCycleTheirMissions(string hunt, int counter, int expectedMission, int nextCounter)
    {
        BootOnMissionsScreen(() =>
        {
            // All three episodes are unlocked so pro and trophy taps are not stopped, and every
            // counter gets the same value so whichever hunt is tapped reads it.
            UserPrefs.unlockedLevels = new int[] { 1, 2, 3 };
            UserPrefs.serial_mission = counter;
            UserPrefs.pro_mission = counter;
            UserPrefs.trophy_mission = counter;
        });
        Run("tap " + hunt);
        Assert.Equal(expectedMission, UserPrefs.currentMissionNo);
        Assert.Equal(nextCounter, hunt == "serialHuntBtn" ? UserPrefs.serial_mission : hunt == "proHuntBtn" ? UserPrefs.pro_mission : UserPrefs.trophy_mission);
    }

    [Fact]
    public void LockedEpisodesOpenTheLockedScreenWithTheirMessage()
    {
        BootOnMissionsScreen();
        // With default prefs, episodes 2 and 3 both start locked.
        Assert.True(Locked(2) && Locked(3));

        Run("tap proHuntBtn");
        Assert.Equal(GameManager.GameState.LOCKEDMISSION, State);
        Assert.NotNull(Find("LockedMissionScreen(Clone)"));
        Assert.Equal("Requires Level 3 XP", MissionScreenEventListner.textMsg);
        // A locked tap spends no energy.
        Assert.Equal(100f, UserPrefs.userEnergy);

        Run("tap trophyHuntBtn");
        Assert.Equal("Requires Level 6 XP", MissionScreenEventListner.textMsg);
        Assert.True(OutOfSkullsScreenListner.callFromMission);
    }

    [Fact]
    public void TooLittleEnergyAsksForRefillWhichThenStartsTheMission()
    {
        // With 5 energy the serial tap only raises the refill flag and leaves level 0 loaded.
        BootOnMissionsScreen(() => UserPrefs.userEnergy = 5);
        Run("tap serialHuntBtn", "wait 1.5");
        Assert.True(MissionScreenEventListner.refillEnergy);
        Assert.Equal(0, Application.loadedLevel);

        Run("tap energyBtn", "tap refillBtn", "wait 0.1");
        Assert.Equal(90f, UserPrefs.userEnergy);
        Assert.False(MissionScreenEventListner.refillEnergy);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void DropDownStartsTheChosenMissionOnItsSecondChange()
    {
        BootOnMissionsScreen();
        // The first selection only records mission 5; it takes a second change to load a level.
        Run("select 5", "wait 1.5");
        Assert.Equal(5, UserPrefs.currentMissionNo);
        Assert.Equal(0, Application.loadedLevel);

        Run("select 4", "wait 1.5");
        Assert.Equal(1, Application.loadedLevel);
        // Selecting 4 starts mission[3], so the list index is one less than the chosen number.
        Assert.Same(MissionManager.mission[3], MissionManager.currentMission.missionInfo);
    }

    [Fact]
    public void GunShopAndAddCoinsChangeState()
    {
        BootOnMissionsScreen();
        Run("tap gunShopBtn");
        Assert.Equal(GameManager.GameState.STORE, State);
        Run("tap addCoinBtn");
        Assert.Equal(GameManager.GameState.BANKSCREEN, State);
    }

    [Fact]
    public void XpRaisesTheRankPaysItsRewardUnlocksEpisodeTwoAndFillsTheEnergyBar()
    {
        // 500 XP at boot raises the rank to 3, pays cash and skulls, unlocks episode 2 and refills
        // energy from 30 to 100.
        BootOnMissionsScreen(() => { UserPrefs.totalXp = 500; UserPrefs.userEnergy = 30; });
        Assert.Equal(3, UserPrefs.levelNo);
        Assert.Equal("Shooter", UserPrefs.levelTitle);
        Assert.Equal(1250, UserPrefs.totalCash);
        Assert.Equal(22, UserPrefs.totalSkulls);
        Assert.Equal(new int[] { 1, 2, 0 }, UserPrefs.unlockedLevels);
        Assert.False(Locked(2));
        Assert.True(Locked(3));
        Assert.Equal(100f, UserPrefs.userEnergy);
        Assert.Equal(GameManager.GameState.LEVELUP, State);
        Assert.Equal("2", Label("rewardLabel"));
        Run("wait 1.1");
        // The energy bar reaches full scale by 1.1 seconds.
        Assert.Equal(1f, Find("energyBar").transform.localScale.x, 3);

        Run("tap doneBtn");
        Assert.Null(GameObject.FindWithTag("LevelUpScreen"));
        Assert.Equal(GameManager.GameState.MISSIONSSCREEN, State);

        // Reloading the menu must neither show the level-up screen again nor pay the reward a
        // second time.
        Application.LoadLevel(Constants.SCENE_MENU);
        Run("wait 0.1");
        Assert.Null(GameObject.FindWithTag("LevelUpScreen"));
        Assert.Equal(1250, UserPrefs.totalCash);
    }

    [Fact]
    public void RankSixUnlocksEpisodeThreeAndTheBarFollowsXp()
    {
        BootOnMissionsScreen(() =>
        {
            UserPrefs.levelNo = 5;
            UserPrefs.unlockedLevels = new int[] { 1, 2, 0 };
            UserPrefs.unlockedLevelsCount = 2;
            UserPrefs.totalXp = 1600;
        });
        Assert.Equal(6, UserPrefs.levelNo);
        Assert.Equal(new int[] { 1, 2, 3 }, UserPrefs.unlockedLevels);
        Assert.False(Locked(3));
        Run("wait 0.1");
        // Bar width is XP over 2000 times 26: 1600 / 2000 * 26 = 20.8.
        Assert.Equal(1600f / 2000f * 26f, Find("ProgressBar").transform.localScale.x, 3);
    }

    [Fact]
    public void ARankJumpUnlocksTheEpisodesOfTheRanksPassed()
    {
        // Jumping from rank 2 to 7 in one boot unlocks both episodes at once.
        BootOnMissionsScreen(() => { UserPrefs.levelNo = 2; UserPrefs.totalXp = 2100; });
        Assert.Equal(7, UserPrefs.levelNo);
        Assert.Equal(new int[] { 1, 2, 3 }, UserPrefs.unlockedLevels);
        Assert.False(Locked(2));
        Assert.False(Locked(3));
    }
}
