/*
 * Plays hunting missions end to end. It chooses or buys guns on the objective screen, aims and
 * fires at named objects through typed commands, and waits in game time. It then checks enemies'
 * health, animator states, spawn positions, destinations, mission counters, payouts and failure
 * reasons. StartHunt puts a player past the tutorial into the first serial hunt after Begin; tests
 * that need another mission change UserPrefs in its setup. Enemies() keeps only Character-tagged
 * objects whose names end in (Clone), that is, copies made at run time, leaving out characters
 * placed by name in the scene.
 */
using System.Linq;
using MissionController;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    /// <summary>
    /// Aims at the named object, and at one of its parts (Head, Body or Heart) when a part is
    /// given, then fires. With part null, the aim command carries just the target name.
    /// </summary>
    static void Shoot(string target, string part = null)
    {
        Run("aim " + target + (part == null ? "" : " " + part), "tap fireBtn");
    }

    static GameObject[] Enemies()
    {
        return GameObject.FindGameObjectsWithTag("Character").Where(e => e.name.EndsWith("(Clone)")).ToArray();
    }

    static AnimalController Animal(string name)
    {
        return Find(name).GetComponent<AnimalController>();
    }

    /// <summary>
    /// Weapon ids are one-based, hence the minus one when indexing weaponsList. The damage bar's x
    /// scale is Damage over 340, compared to 4 decimals. Neither the HUD nor the player exists yet,
    /// because Begin has not been tapped.
    /// </summary>
    [Fact]
    public void ObjectiveScreenShowsTheMissionAndItsRecommendedGun()
    {
        Boot(() => UserPrefs.isTutorialCompleted = true);
        Run("tap serialHuntBtn", "wait 1.3");
        Weapon gun = WeaponController.weaponsList[MissionManager.mission[0].recommendedWeapons[0] - 1];
        Assert.Equal(MissionManager.mission[0].description, Label("objectiveLabel"));
        Assert.Equal(gun.WeaponDescription, Label("gunName"));
        Assert.Equal(gun.HudSpriteName, Find("gunSprite").GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.Equal(gun.Damage / 340f, Find("damageSprite").transform.localScale.x, 4);
        Assert.Equal("EQUIPPED", Label("equipBtnLabel"));
        Assert.Null(GameObject.FindWithTag("Hud"));
        Assert.Null(GameObject.FindWithTag("Player"));
    }

    /// <summary>
    /// Serial mission 6 reads mission[5]. Its recommended gun costs more than the starting 1000, so
    /// the first tap only turns the button to BUY and takes no cash.
    /// </summary>
    [Fact]
    public void BuyIsRefusedWithoutTheCashThenTakesThePriceAndEquips()
    {
        Boot(() => { UserPrefs.isTutorialCompleted = true; UserPrefs.serial_mission = 6; });
        Run("tap serialHuntBtn", "wait 1.3");
        int gun = MissionManager.mission[5].recommendedWeapons[0];
        int price = WeaponController.weaponsList[gun - 1].Price;
        Assert.True(price > UserPrefs.totalCash);
        Run("tap equipBtn");
        Assert.Equal("BUY", Label("equipBtnLabel"));
        Assert.Equal(1000, UserPrefs.totalCash);

        // With cash at price plus 5, the purchase leaves exactly 5. It stores the gun at index 1
        // of unlockedWeapons, selects it and logs the upgrade event; Begin then makes it the
        // current weapon.
        UserPrefs.totalCash = price + 5;
        Run("tap equipBtn");
        Assert.Equal(5, UserPrefs.totalCash);
        Assert.Equal(gun, UserPrefs.unlockedWeapons[1]);
        Assert.Equal(gun, UserPrefs.selectedWeapons[0]);
        Assert.Equal("EQUIPPED", Label("equipBtnLabel"));
        Assert.Contains("GA design event: Mission6:Upgrade:Gun", Output.ToString());

        Run("tap beginBtn");
        Assert.Same(WeaponController.weaponsList[gun - 1], WeaponController.currentWeapon);
    }

    /// <summary>
    /// Gun 2 is already owned (listed, with count 2), and the tap selects 2, which is the gun
    /// mission 6 recommends; so the button offers EQUIP rather than BUY.
    /// </summary>
    [Fact]
    public void EquipSelectsAnOwnedGun()
    {
        Boot(() =>
        {
            UserPrefs.isTutorialCompleted = true;
            UserPrefs.serial_mission = 6;
            UserPrefs.unlockedWeapons = new int[] { 1, 2, 0, 0, 0 };
            UserPrefs.unlockedWeaponsCount = 2;
        });
        Run("tap serialHuntBtn", "wait 1.3");
        Assert.Equal("EQUIP", Label("equipBtnLabel"));
        Run("tap equipBtn");
        Assert.Equal(2, UserPrefs.selectedWeapons[0]);
        Assert.Equal("EQUIPPED", Label("equipBtnLabel"));
    }

    /// <summary>
    /// Begin moves the player onto the PlayerPosition marker and removes the objective screen and
    /// its camera for the HUD, and every spawned enemy starts walking.
    /// </summary>
    [Fact]
    public void BeginPlacesThePlayerAndStartsTheEnemies()
    {
        StartHunt();
        Assert.Equal(Find("PlayerPosition").transform.position, GameObject.FindWithTag("Player").transform.position);
        Assert.NotNull(GameObject.FindWithTag("Hud"));
        Assert.Null(GameObject.FindWithTag("ObjectiveScreen"));
        Assert.Null(GameObject.FindWithTag("ObjectiveScreenCamera"));
        Assert.All(Enemies(), e => Assert.Equal("WALK", e.GetComponent<Animator>().currentState));
    }

    /// <summary>
    /// Mission 1 spawns three enemies: plain, plain and capped stickmen at visible markers 1 to 3.
    /// Mission 21 spawns five: plain, capped and capped at the markers, plus two boss bats. The
    /// markers hold no bosses, so spawned minus three counts the bosses.
    /// </summary>
    [Theory]
    [InlineData(1, "Stickman_", "Stickman_", "StickmanCap_", 3)]
    [InlineData(21, "Stickman_", "StickmanCap_", "StickmanCap_", 5)]
    public void PlaySpawnsTheQuotasOfTheMissionTypeAtTheMarkers(int missionNo, string first, string second, string third, int spawned)
    {
        Boot(() => UserPrefs.isTutorialCompleted = true);
        Run("select " + missionNo, "select " + missionNo, "wait 1.3");
        GameObject[] enemies = Enemies();
        Assert.Equal(spawned, enemies.Length);
        // Single also proves that exactly one enemy stands on each visible marker.
        Assert.StartsWith(first, enemies.Single(e => e.transform.position == Find("VisiblePosition1").transform.position).name);
        Assert.StartsWith(second, enemies.Single(e => e.transform.position == Find("VisiblePosition2").transform.position).name);
        Assert.StartsWith(third, enemies.Single(e => e.transform.position == Find("VisiblePosition3").transform.position).name);
        Assert.Equal(spawned - 3, enemies.Count(e => e.name.StartsWith("StickmanBoss_bat")));
    }

    /// <summary>
    /// Each kill before the last is counted one by one. The last one at once switches to the
    /// last-bullet animation and marks the mission complete.
    /// </summary>
    [Fact]
    public void KillingTheTargetCountRunsTheLastShotAndPaysTheMission()
    {
        StartHunt();
        MissionInfo info = MissionManager.currentMission.missionInfo;
        for (int kill = 1; kill < info.totalEnemiesToKill; kill++)
        {
            Shoot("Character", "Head");
            Assert.Equal(kill, MissionManager.currentMission.enemyKilled);
        }
        Shoot("Character", "Head");
        Assert.Equal(GameManager.GameState.LASTBULLETANIMATION, State);
        Assert.True(MissionManager.isMissionComplete);

        // After 3.1 s the game is back in level 0 with the mission's cash added to the starting
        // 1000. The XP total equals the mission's XP, since a new player has none.
        Run("wait 3.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1000 + info.cashToEarn, UserPrefs.totalCash);
        Assert.Equal(info.xpToEarn, UserPrefs.totalXp);
        Assert.True(UserPrefs.isMissionCompleted);
        Assert.NotNull(GameObject.FindWithTag("MissionsScreen"));
        Assert.Equal(GameManager.GameState.MISSIONSSCREEN, State);
    }

    [Fact]
    public void KilledEnemiesComeBackAtAnInvisibleMarker()
    {
        StartHunt();
        // The target is picked after aiming but before firing, because afterwards its health is no
        // longer above zero and NearestLiving would pass over it.
        Run("aim Character Head");
        AnimalController target = NearestLiving();
        Run("tap fireBtn");
        Assert.True(target.health <= 0);
        Assert.Equal("DIE", target.GetComponent<Animator>().currentState);

        // 3.6 s after the kill it is back at 100 health, within 0.5 units of an InvisiblePosition
        // marker, with its soft spot shown again.
        Run("wait 3.6");
        Assert.Equal(100f, target.health);
        Assert.Contains(GameObject.FindGameObjectsWithTag("InvisiblePosition"), m => Vector3.Distance(m.transform.position, target.transform.position) < 0.5f);
        Assert.True(target.softSpot.activeSelf);
    }

    /// <summary>
    /// Takes the Character-tagged objects with health above zero, nearest to the main camera first;
    /// First throws when none are alive.
    /// </summary>
    static AnimalController NearestLiving()
    {
        Vector3 from = Camera.main.transform.position;
        return GameObject.FindGameObjectsWithTag("Character").Select(e => e.GetComponent<AnimalController>())
            .Where(a => a.health > 0).OrderBy(a => Vector3.Distance(from, a.transform.position)).First();
    }

    [Fact]
    public void EnemiesThatEscapeAreRelocatedAndFailTheMission()
    {
        StartHunt();
        AnimalController[] animals = Enemies().Select(e => e.GetComponent<AnimalController>()).ToArray();
        // Destinations are copied before the wait so a later reassignment shows up as a different
        // Transform.
        Transform[] first = animals.Select(a => a.destination).ToArray();
        // After 150 s, at least one enemy has been given a new destination, the mission has failed
        // as an escape, and at least three enemies have reached a destination.
        Run("wait 150");
        Assert.Contains(Enumerable.Range(0, animals.Length), i => animals[i].destination != first[i]);
        Assert.Equal(GameManager.GameState.LEVELFAIL, State);
        Assert.Equal(Constants.MISSION_FAIL_ENEMYESCAPED, MissionManager.missionFailedReason);
        Assert.True(MissionManager.currentMission.numberOfEnemiesReachedDestination >= 3);
    }

    /// <summary>
    /// One body shot takes the weapon's Damage off 100 health, hides the soft spot, sends every
    /// spawned enemy running and leaves a blood effect. The second body shot kills and counts one
    /// enemy.
    /// </summary>
    [Fact]
    public void BodyShotsTakeTheWeaponDamageUntilDeathAndOthersRun()
    {
        StartHunt();
        AnimalController lion = Animal("tutorialLion");
        Shoot("tutorialLion", "Body");
        Assert.Equal(100f - WeaponController.currentWeapon.Damage, lion.health);
        Assert.False(lion.softSpot.activeSelf);
        Assert.All(Enemies(), e => Assert.Equal("RUN", e.GetComponent<Animator>().currentState));
        Assert.NotNull(Find("BloodEffect(Clone)"));

        Shoot("tutorialLion", "Body");
        Assert.Equal("DIE", lion.GetComponent<Animator>().currentState);
        Assert.Equal(1, MissionManager.currentMission.enemyKilled);
    }

    [Fact]
    public void HeartShotKills()
    {
        StartHunt();
        Shoot("tutorialLion", "Heart");
        Assert.True(Animal("tutorialLion").health <= 0);
        Assert.False(Animal("tutorialLion").softSpot.activeSelf);
        Assert.Equal(1, MissionManager.currentMission.enemyKilled);
        // The characters run once, before the death sound, which is not played over.
        Assert.Equal("ENEMYDEATHSOUND", GameManager.Instance.gameObject.GetComponentsInChildren<AudioSource>()[0].lastPlayed);
    }

    /// <summary>
    /// Shooting either one kills it and removes the controls at once; 2.6 s later the mission has
    /// failed and a failure line has been logged.
    /// </summary>
    [Theory]
    [InlineData("civilian")]
    [InlineData("horse")]
    public void ShootingACivilianOrTheHorseFailsTheMission(string name)
    {
        StartHunt();
        Shoot(name);
        Assert.Equal("DIE", Find(name).GetComponent<Animator>().currentState);
        Assert.Null(Find("controls"));
        Run("wait 2.6");
        Assert.Equal(GameManager.GameState.LEVELFAIL, State);
        Assert.Contains("Mission failed", Output.ToString());
    }

    [Fact]
    public void TheBarrelExplodes()
    {
        StartHunt();
        Shoot("barrel");
        Assert.Null(Find("barrel"));
        Assert.NotNull(Find("ExplosionEffect(Clone)"));
    }

    /// <summary>
    /// The shot pushes shootingTarget toward larger x and z. Within a second it has failed the
    /// mission with the escape reason.
    /// </summary>
    [Fact]
    public void ThePushedTargetRollsIntoTheMissedShotColliderWhichFailsTheMission()
    {
        StartHunt();
        Vector3 start = Find("shootingTarget").transform.position;
        Shoot("shootingTarget");
        Run("wait 1");
        Assert.True(Find("shootingTarget").transform.position.x > start.x && Find("shootingTarget").transform.position.z > start.z);
        Assert.Equal(GameManager.GameState.LEVELFAIL, State);
        Assert.Equal(Constants.MISSION_FAIL_ENEMYESCAPED, MissionManager.missionFailedReason);
    }

    /// <summary>
    /// Each surface leaves its own effect object; 2.1 s later the dirt and water effects are gone
    /// while the concrete effect on rock remains.
    /// </summary>
    [Theory]
    [InlineData("Ground", "DirtEffect(Clone)", true)]
    [InlineData("Rock", "ConcreteEffect(Clone)", false)]
    [InlineData("Water", "WaterEffect(Clone)", true)]
    public void SurfacesShowTheirEffect(string surface, string effect, bool removedAfterTwoSeconds)
    {
        StartHunt();
        Shoot(surface);
        Assert.NotNull(Find(effect));
        Run("wait 2.1");
        Assert.Equal(removedAfterTwoSeconds, Find(effect) == null);
    }

    [Fact]
    public void ZoomAndSliderSetTheFieldOfView()
    {
        StartHunt();
        // Half the slider puts the field of view halfway between 35, the unzoomed value, and the
        // weapon's ZoomValue; for a ZoomValue of 15 that gives Lerp(35, 15, 0.5) = 25. Zooming
        // also lowers aim sensitivity to 0.3, and zooming out restores 35 and 1.
        Run("tap zoomBtn", "slide 0.5", "wait 0.05");
        Assert.Equal(Mathf.Lerp(35f, WeaponController.currentWeapon.ZoomValue, 0.5f), Camera.main.fieldOfView, 3);
        Assert.Equal(0.3f, Object.FindObjectOfType<MissionManager>().aimSensitivity);

        Run("tap zoomBtn", "wait 0.05");
        Assert.Equal(35f, Camera.main.fieldOfView);
        Assert.Equal(1f, Object.FindObjectOfType<MissionManager>().aimSensitivity);
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(1, false)]
    public void RainStartsOnlyInARainingMission(int missionNo, bool rains)
    {
        // Mission 4 is a raining mission and mission 1 is not; the rain particle system is checked
        // 3.6 s into the hunt.
        StartHunt(() => UserPrefs.serial_mission = missionNo);
        Assert.Equal(rains, MissionManager.currentMission.IsRainingInMission == MissionController.IsRainingInMission.YES);
        Run("wait 3.6");
        Assert.Equal(rains, Find("rain").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void AnAnimalAtTheWaypointIdlesThenRunsOnToItsNewDestination()
    {
        StartHunt();
        AnimalController[] animals = Enemies().Select(e => e.GetComponent<AnimalController>()).ToArray();
        AnimalController animal = animals.Single(a => a.destination.name == "DestinationPosition2");
        // Placing the animal at z 99.5 puts it at its DestinationPosition2 waypoint, where it is
        // idling 0.2 s later.
        animal.transform.position = new Vector3(0, 0, 99.5f);
        Run("wait 0.2");
        Assert.Equal("IDLE", animal.GetComponent<Animator>().currentState);
        Vector3 waiting = animal.transform.position;
        // A second animal arrives while the first still waits.
        AnimalController second = animals.First(a => a != animal);
        second.setDestination(animal.destination);
        second.transform.position = new Vector3(0, 0, 100.5f);
        // At 2.7 s after arrival the first animal is still in place; by 3.7 s both run toward
        // DestinationPosition4.
        Run("wait 2.5");
        Assert.Equal(waiting, animal.transform.position);
        Run("wait 1");
        Assert.All(new[] { animal, second }, a => Assert.Equal("RUN", a.GetComponent<Animator>().currentState));
        Assert.All(new[] { animal, second }, a => Assert.Equal("DestinationPosition4", a.destination.name));
    }

    [Fact]
    public void TheTutorialWalksItsStepsToTheEnd()
    {
        // Walks the tutorial's prompts by game time. isTutorialCompleted is set already at the
        // first prompt, the fire button stays hidden until the zoom steps are done, and the
        // SwipeDone event is logged exactly once.
        Boot();
        Run("tap playBtn", "tap beginBtn", "wait 3");
        Assert.Equal("Welome to the jungle", Label("tutorialLabel"));
        Assert.True(UserPrefs.isTutorialCompleted);
        Assert.Null(Find("tutorialLion"));
        Run("wait 3");
        Assert.Equal("Swipe in any direction to aim", Label("tutorialLabel"));
        Run("wait 7");
        Assert.Equal("Tap to zoom", Label("tutorialLabel"));
        Assert.Null(Find("fireBtn"));
        Assert.Single(Output.ToString().Split('\n'), line => line.Contains("Tutorial:SwipeDone"));

        Run("tap zoomBtn", "wait 1.1");
        Assert.Equal("Slide to adjust zoom", Label("tutorialLabel"));
        Run("slide 0.5", "wait 1.1");
        Assert.Equal("Tap to shoot", Label("tutorialLabel"));

        // The head shot on the nearest Character completes the shoot step, and zoom is off by the
        // next prompt.
        Shoot("Character", "Head");
        Run("wait 1.1");
        Assert.Equal("Find another Animal", Label("tutorialLabel"));
        Assert.False(SoldierCameraCS.isZoomActive());
        Run("wait 3.1");
        Assert.Equal("Take a body shot", Label("tutorialLabel"));

        // The body shot stops time (scale 0) and shows an OK button; five more seconds leave the
        // tutorial on its soft-spot step, so it waits for the tap.
        Shoot("tutorialLion", "Body");
        Run("wait 1.1");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("okBtn"));
        Run("wait 5");
        Assert.Equal(TutorialControl.TutorialState.SOFTSPOTSHOT, TutorialControl.Instance.currentState);

        // OK restores time scale 1. The head shot then ends the tutorial, and 2 s later level 0
        // shows the missions screen with the tutorial mission's cash added to 1000.
        Run("tap okBtn", "wait 1.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(TutorialControl.TutorialState.DUMMY, TutorialControl.Instance.currentState);
        Shoot("tutorialLion", "Head");
        Run("wait 1.1");
        Assert.Equal("Happy Hunting", Label("tutorialLabel"));
        Assert.False(TutorialControl.isTutorialPlaying);

        Run("wait 2");
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(GameObject.FindWithTag("MissionsScreen"));
        Assert.Equal(1000 + MissionManager.tutorialMission.cashToEarn, UserPrefs.totalCash);
    }
}
