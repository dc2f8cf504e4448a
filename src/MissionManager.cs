/*
 * Builds and runs one mission per level scene and keeps that run's state in static fields. Awake
 * stores the live manager, clears the run's stats, picks the tutorial entry until the tutorial is
 * completed and otherwise the table entry for the saved mission number, and plays it through a
 * Mission with the level prefab. A win goes through the last-shot methods, which set the game
 * state, measure the shot and start the Mission's wait on the stored manager; CompleteMission pays
 * out and loads the menu scene. A failure goes through terminateMission, which only changes the
 * game state and logs.
 */
using UnityEngine;
using MissionController;
using WeaponManager;

/// <summary>
/// Sits in the level scene: builds the current mission on Awake and plays it with the level
/// prefab, and holds the mission-wide flags and the win and loss endings.
/// </summary>
public class MissionManager : MonoBehaviour
{
    /// <summary>
    /// Missions 1 to 29; mission number n is mission[n - 1]. The hunt buttons cycle serial 1-9,
    /// pro 11-19 and trophy 21-29. A mission is won only through kills (no timer is in this code),
    /// so every one is a building-blast mission that does not succeed on time end.
    /// </summary>
    public static MissionInfo[] mission = new MissionInfo[]
    {
        new MissionInfo("Serial Hunt 1", 0, MissionType.BASIC, 3, 2, 3, 0, AnimationEnums.EnemySpeed.SLOW, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 100, 10, new int[] { 1 }, 50, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 2 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Serial Hunt 2", 0, MissionType.BASIC, 3, 2, 3, 0, AnimationEnums.EnemySpeed.SLOW, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 120, 10, new int[] { 1 }, 60, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 2 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Serial Hunt 3", 0, MissionType.BASIC, 3, 2, 3, 0, AnimationEnums.EnemySpeed.SLOW, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 140, 10, new int[] { 1 }, 70, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 2 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Serial Hunt 4", 0, MissionType.BASIC, 3, 2, 3, 0, AnimationEnums.EnemySpeed.SLOW, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 160, 10, new int[] { 1 }, 80, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 2 animals", IsRainingInMission.YES, OnFireActionPose.RUN),
        new MissionInfo("Serial Hunt 5", 0, MissionType.BASIC, 3, 3, 3, 0, AnimationEnums.EnemySpeed.SLOW, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 180, 10, new int[] { 1 }, 90, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 3 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Serial Hunt 6", 0, MissionType.BASIC, 3, 3, 4, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 200, 10, new int[] { 2 }, 100, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 3 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Serial Hunt 7", 0, MissionType.BASIC, 3, 3, 4, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 220, 10, new int[] { 2 }, 110, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 3 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Serial Hunt 8", 0, MissionType.BASIC, 3, 3, 4, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 240, 10, new int[] { 2 }, 120, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 3 animals", IsRainingInMission.YES, OnFireActionPose.RUN),
        new MissionInfo("Serial Hunt 9", 0, MissionType.BASIC, 3, 4, 4, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 260, 10, new int[] { 2 }, 130, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 4 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Serial Hunt 10", 0, MissionType.BASIC, 3, 4, 4, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 280, 10, new int[] { 2 }, 140, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 4 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Pro Hunt 11", 0, MissionType.MEDIUM, 4, 3, 4, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.HIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 300, 10, new int[] { 2 }, 150, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 3 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Pro Hunt 12", 0, MissionType.MEDIUM, 4, 3, 4, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.HIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 320, 10, new int[] { 2 }, 160, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 3 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Pro Hunt 13", 0, MissionType.MEDIUM, 4, 3, 4, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.HIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 340, 10, new int[] { 2 }, 170, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 3 animals", IsRainingInMission.YES, OnFireActionPose.RUN),
        new MissionInfo("Pro Hunt 14", 0, MissionType.MEDIUM, 4, 3, 4, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.HIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 360, 10, new int[] { 2 }, 180, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 3 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Pro Hunt 15", 0, MissionType.MEDIUM, 4, 3, 4, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.HIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 380, 10, new int[] { 2 }, 190, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 3 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Pro Hunt 16", 0, MissionType.MEDIUM, 4, 4, 5, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.HIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 400, 10, new int[] { 3 }, 200, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 4 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Pro Hunt 17", 0, MissionType.MEDIUM, 4, 4, 5, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.HIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 420, 10, new int[] { 3 }, 210, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 4 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Pro Hunt 18", 0, MissionType.MEDIUM, 4, 4, 5, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.HIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 440, 10, new int[] { 3 }, 220, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 4 animals", IsRainingInMission.YES, OnFireActionPose.RUN),
        new MissionInfo("Pro Hunt 19", 0, MissionType.MEDIUM, 4, 4, 5, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.HIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 460, 10, new int[] { 3 }, 230, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 4 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Pro Hunt 20", 0, MissionType.MEDIUM, 4, 4, 5, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.HIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 480, 10, new int[] { 3 }, 240, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 4 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Trophy Hunt 21", 0, MissionType.BOSS, 5, 4, 5, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.VERYHIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 500, 10, new int[] { 3 }, 250, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 4 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Trophy Hunt 22", 0, MissionType.BOSS, 5, 4, 5, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.VERYHIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 520, 10, new int[] { 3 }, 260, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 4 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Trophy Hunt 23", 0, MissionType.BOSS, 5, 4, 5, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.VERYHIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 540, 10, new int[] { 3 }, 270, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 4 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Trophy Hunt 24", 0, MissionType.BOSS, 5, 5, 5, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.VERYHIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 560, 10, new int[] { 3 }, 280, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 5 animals", IsRainingInMission.YES, OnFireActionPose.RUN),
        new MissionInfo("Trophy Hunt 25", 0, MissionType.BOSS, 5, 5, 5, 0, AnimationEnums.EnemySpeed.MODERATE, AnimationEnums.EnemyHealth.VERYHIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 580, 10, new int[] { 3 }, 290, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 5 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Trophy Hunt 26", 0, MissionType.BOSS, 5, 5, 6, 0, AnimationEnums.EnemySpeed.FAST, AnimationEnums.EnemyHealth.VERYHIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 600, 10, new int[] { 4 }, 300, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 5 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Trophy Hunt 27", 0, MissionType.BOSS, 5, 6, 6, 0, AnimationEnums.EnemySpeed.FAST, AnimationEnums.EnemyHealth.VERYHIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 620, 10, new int[] { 4 }, 310, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 6 animals", IsRainingInMission.NO, OnFireActionPose.RUN),
        new MissionInfo("Trophy Hunt 28", 0, MissionType.BOSS, 5, 6, 6, 0, AnimationEnums.EnemySpeed.FAST, AnimationEnums.EnemyHealth.VERYHIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 640, 10, new int[] { 4 }, 320, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 6 animals", IsRainingInMission.YES, OnFireActionPose.RUN),
        new MissionInfo("Trophy Hunt 29", 0, MissionType.BOSS, 5, 6, 6, 0, AnimationEnums.EnemySpeed.FAST, AnimationEnums.EnemyHealth.VERYHIGH, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 660, 10, new int[] { 4 }, 330, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill 6 animals", IsRainingInMission.NO, OnFireActionPose.RUN)
    };

    /// <summary>
    /// The first animal, then the lion "tutorialLion": two kills.
    /// </summary>
    public static MissionInfo tutorialMission = new MissionInfo("Tutorial", 0, MissionType.BASIC, 1, 2, 1, 0, AnimationEnums.EnemySpeed.SLOW, AnimationEnums.EnemyHealth.MEDIUM, EnemyFireRateLevel.SLOW, EnemyStartingStance.RUN, false, MissionTime.DAY, PlayerPosition.MAP, false, 0, 100, 0, new int[] { 1 }, 20, "", GunType.SNIPER, true, OrderToKill.NO, FailOnWrongEnemyKill.NO, "Kill the animals", IsRainingInMission.NO, OnFireActionPose.RUN);

    /// <summary>
    /// Set in every Awake and replaced by the next mission's; it is null until the first mission
    /// scene's Awake runs, so PlayLastShot and CompleteMission must not be called before then. Its
    /// Mission is handed this manager, and its missionInfo supplies the XP that CompleteMission
    /// pays.
    /// </summary>
    public static Mission currentMission;
    /// <summary>
    /// Set only through setFlag(COMPLETE) in this class and cleared by ResetCurrentMissionStats; it
    /// is static, so without that reset a won mission would still read as complete in the next one.
    /// </summary>
    public static bool isMissionComplete;
    /// <summary>
    /// Cleared with the other stats at each mission start; this class never sets it to true.
    /// </summary>
    public static bool isEnemyAttacking;
    /// <summary>
    /// Empty after each reset; terminateMission logs it, so it must be set before that call or the
    /// log line ends with nothing after the colon.
    /// </summary>
    public static string missionFailedReason;
    /// <summary>
    /// Counted up by one per IncrimentTotalHits call and zeroed at each mission start, so it holds
    /// the hits of the current run only.
    /// </summary>
    public static int totalHits;

    /// <summary>
    /// The live manager, which runs the win sequence's coroutine.
    /// </summary>
    private static MissionManager instance;

    /// <summary>
    /// Set in the Inspector and passed to Mission.play in Awake together with the episode scene
    /// name.
    /// </summary>
    public GameObject levelPrefab;
    /// <summary>
    /// Swipe aim sensitivity: lower while zoomed.
    /// </summary>
    public float aimSensitivity = 1f;

    /// <summary>
    /// Order matters: instance is set first so the static last-shot path has a live MonoBehaviour
    /// for its coroutine, and the stats are cleared before the new Mission is made because static
    /// fields keep their values across scene loads and would carry over from the previous run.
    /// </summary>
    void Awake()
    {
        instance = this;
        ResetCurrentMissionStats();
        // Until the tutorial is completed the tutorial entry is used whatever the saved number;
        // after that the number picks from the table, e.g. currentMissionNo 12 gives mission[11],
        // Pro Hunt 12. The number must be 1 to 29, since 0 or 30 falls outside the array and
        // throws.
        currentMission = new Mission(UserPrefs.isTutorialCompleted ? mission[UserPrefs.currentMissionNo - 1] : tutorialMission, this);
        currentMission.play(Constants.SCENE_EPISODE1, levelPrefab);
    }

    /// <summary>
    /// Only COMPLETE changes anything; every other MissionEnums value is ignored, and calling it
    /// twice with COMPLETE leaves the same result.
    /// </summary>
    public static void setFlag(MissionEnums flag)
    {
        if (flag == MissionEnums.COMPLETE)
        {
            isMissionComplete = true;
        }
    }

    /// <summary>
    /// Called by Awake at each mission start; it is public and static, so other code can also clear
    /// the stats, after which a completed mission reads as not complete and the hit count starts
    /// over.
    /// </summary>
    public static void ResetCurrentMissionStats()
    {
        isMissionComplete = false;
        isEnemyAttacking = false;
        missionFailedReason = string.Empty;
        totalHits = 0;
    }

    public static void IncrimentTotalHits()
    {
        totalHits++;
    }

    /// <summary>
    /// Sets the value outright from isZoom rather than flipping it, so two calls with the same
    /// state leave it unchanged: true gives 0.3, false gives 1, the same as the field's default.
    /// </summary>
    public void toggleAimSensitivity(bool isZoom)
    {
        aimSensitivity = isZoom ? 0.3f : 1f;
    }

    /// <summary>
    /// The last shot: the camera's hit on the last enemy, then the win.
    /// </summary>
    public static void LastBulletAnimation()
    {
        PlayLastShot(true);
    }

    /// <summary>
    /// The last shot is a grenade: the same ending without a bullet hit.
    /// </summary>
    public static void LastGernadeAnimation()
    {
        PlayLastShot(false);
    }

    /// <summary>
    /// Shared ending of both last-shot methods. It needs a mission scene whose Awake has run, since
    /// it uses Camera.main, currentMission and the stored instance, and UserPrefs.hitRaycastPoint
    /// must already hold the point of the last hit.
    /// </summary>
    static void PlayLastShot(bool isBulletHit)
    {
        // The state is set first, so anything reading the game state during the hit and the wait
        // already sees LASTBULLETANIMATION, and GameManager keeps the state before it as previous,
        // as on every change.
        GameManager.Instance.ChangeState(GameManager.GameState.LASTBULLETANIMATION);
        // The global:: prefix reaches the LastBulletAnimation class, since inside this class that
        // name is the static method. Example: camera at (0, 0, 0) and hit at (0, 0, 60) give
        // journeyLength 60, which that class's comment says is multiplied by speed 2, giving 120.
        global::LastBulletAnimation.journeyLength = Vector3.Distance(Camera.main.transform.position, UserPrefs.hitRaycastPoint);
        if (isBulletHit)
        {
            // Skipped for a grenade, whose last kill has no bullet hit for the camera to play.
            Camera.main.GetComponent<SoldierCameraCS>().LastAnimationHit();
        }
        // StartCoroutine needs a MonoBehaviour instance, which a static method lacks, so the
        // manager stored in Awake runs the Mission's wait; the coroutine stops if that manager is
        // destroyed, for example when a scene load removes it.
        instance.StartCoroutine(currentMission.WaitBeforeLevelComplete());
    }

    /// <summary>
    /// Pays the mission's cash and XP and goes back to the menus, where the missions screen opens
    /// and checks for a level-up.
    /// </summary>
    public static void CompleteMission()
    {
        // Cash comes from the Mission object and XP from its MissionInfo; both are added to the
        // running totals in UserPrefs.
        UserPrefs.totalCash += currentMission.CashToEarn;
        UserPrefs.totalXp += currentMission.missionInfo.xpToEarn;
        // Set for the menu scene to find; together with the new totals it is written by Save
        // before the scene changes, so the reward is stored before this scene is torn down.
        UserPrefs.isMissionCompleted = true;
        UserPrefs.Save();
        // Loading the menu scene destroys this manager; the static fields keep their values until
        // the next mission's Awake clears them.
        Application.LoadLevel(Constants.SCENE_MENU);
    }

    /// <summary>
    /// Ends a failed run without loading a scene or clearing the stats: it moves the game state to
    /// LEVELFAIL, which keeps the state before it as previous, and logs missionFailedReason, so
    /// callers set the reason first.
    /// </summary>
    public static void terminateMission()
    {
        GameManager.Instance.ChangeState(GameManager.GameState.LEVELFAIL);
        Debug.Log("Mission failed: " + missionFailedReason);
    }
}
