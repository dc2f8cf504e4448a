/*
 * Holds the saved progress as static fields that the rest of the game reads and writes directly.
 * The static constructor runs Load before the first use of any member, so no caller has to load
 * first. Load and Save go through the same PlayerPrefs keys in the same groups. Numbers and text
 * are stored as they are, flags as 0 or 1 through LoadFlag and SaveFlag, and int arrays as
 * comma-separated text through LoadArray and SaveArray. Changes to the fields reach PlayerPrefs
 * only through Save.
 */
using System;
using UnityEngine;

/// <summary>
/// The player's saved progress, purse and switches, kept in PlayerPrefs. Load fills every field with
/// the saved value or the new player's default; Save writes them back.
/// </summary>
public static class UserPrefs
{
    /// <summary>
    /// The purse a new player starts with.
    /// </summary>
    public const int START_CASH = 1000;
    public const int START_SKULLS = 20;

    public static int totalCash;
    public static int totalSkulls;
    public static float totalXp;
    public static int levelNo;
    public static string levelTitle;
    public static float userEnergy;
    public static float timeToRefill;
    public static int energyRefillCount;

    /// <summary>
    /// Episodes unlocked, in the order they were unlocked; unlockedLevelsCount is the next free slot.
    /// </summary>
    public static int[] unlockedLevels;
    /// <summary>
    /// Starts at 1 to match the single nonzero entry of the default "1,0,0", so the first episode
    /// unlocked later goes to index 1.
    /// </summary>
    public static int unlockedLevelsCount;
    /// <summary>
    /// Weapon numbers (1-based) owned, one slot for every weapon; unlockedWeaponsCount is the next free slot.
    /// </summary>
    public static int[] unlockedWeapons;
    /// <summary>
    /// Starts at 1 because the default "1,0,0,0,0" already holds weapon 1 in slot 0. Empty slots
    /// hold 0, which is no weapon number because numbering starts at 1.
    /// </summary>
    public static int unlockedWeaponsCount;
    /// <summary>
    /// IsWeaponSelected searches this with Array.IndexOf, so its order and length carry no meaning
    /// there. The default is a single element, weapon 1.
    /// </summary>
    public static int[] selectedWeapons;

    public static int currentMissionNo;
    public static int lastPlayedLevel;
    public static int serial_mission;
    public static int pro_mission;
    public static int trophy_mission;

    public static bool isSoundEnabled;
    public static bool isMusicEnabled;
    public static bool isTutorialCompleted;
    public static bool isMissionCompleted;
    public static bool isRescueMissionCompleted;
    public static bool isFbFan;
    public static bool isTwitterAnnouncer;
    public static bool isAdsRemoved;

    // Not saved: they only live while the game runs.
    public static bool animateMissionScreen;
    public static Vector3 hitRaycastPoint;
    public static bool isAmazonBuild = false;

    static UserPrefs()
    {
        Load();
    }

    public static void Load()
    {
        totalCash = PlayerPrefs.GetInt("totalCash", START_CASH);
        totalSkulls = PlayerPrefs.GetInt("totalSkulls", START_SKULLS);
        totalXp = PlayerPrefs.GetFloat("totalXp", 0);
        levelNo = PlayerPrefs.GetInt("levelNo", 1);
        levelTitle = PlayerPrefs.GetString("levelTitle", "Novice");
        userEnergy = PlayerPrefs.GetFloat("userEnergy", 100);
        timeToRefill = PlayerPrefs.GetFloat("timeToRefill", 0);
        energyRefillCount = PlayerPrefs.GetInt("energyRefillCount", 0);

        // Default texts are parsed the same way as saved texts, so both must be comma-separated
        // integers.
        unlockedLevels = LoadArray("unlockedLevels", "1,0,0");
        unlockedLevelsCount = PlayerPrefs.GetInt("unlockedLevelsCount", 1);
        unlockedWeapons = LoadArray("unlockedWeapons", "1,0,0,0,0");
        unlockedWeaponsCount = PlayerPrefs.GetInt("unlockedWeaponsCount", 1);
        selectedWeapons = LoadArray("selectedWeapons", "1");

        currentMissionNo = PlayerPrefs.GetInt("currentMissionNo", 1);
        lastPlayedLevel = PlayerPrefs.GetInt("lastPlayedLevel", 0);
        serial_mission = PlayerPrefs.GetInt("serial_mission", 1);
        pro_mission = PlayerPrefs.GetInt("pro_mission", 11);
        trophy_mission = PlayerPrefs.GetInt("trophy_mission", 21);

        isSoundEnabled = LoadFlag("isSoundEnabled", true);
        isMusicEnabled = LoadFlag("isMusicEnabled", true);
        isTutorialCompleted = LoadFlag("isTutorialCompleted", false);
        isMissionCompleted = LoadFlag("isMissionCompleted", false);
        isRescueMissionCompleted = LoadFlag("isRescueMissionCompleted", false);
        isFbFan = LoadFlag("isFbFan", false);
        isTwitterAnnouncer = LoadFlag("isTwitterAnnouncer", false);
        isAdsRemoved = LoadFlag("isAdsRemoved", false);
    }

    /// <summary>
    /// Every key written here must match the one read in Load. A key spelt differently in one of
    /// them makes Load fall back to the default on the next start.
    /// </summary>
    public static void Save()
    {
        PlayerPrefs.SetInt("totalCash", totalCash);
        PlayerPrefs.SetInt("totalSkulls", totalSkulls);
        PlayerPrefs.SetFloat("totalXp", totalXp);
        PlayerPrefs.SetInt("levelNo", levelNo);
        PlayerPrefs.SetString("levelTitle", levelTitle);
        PlayerPrefs.SetFloat("userEnergy", userEnergy);
        PlayerPrefs.SetFloat("timeToRefill", timeToRefill);
        PlayerPrefs.SetInt("energyRefillCount", energyRefillCount);

        SaveArray("unlockedLevels", unlockedLevels);
        PlayerPrefs.SetInt("unlockedLevelsCount", unlockedLevelsCount);
        SaveArray("unlockedWeapons", unlockedWeapons);
        PlayerPrefs.SetInt("unlockedWeaponsCount", unlockedWeaponsCount);
        SaveArray("selectedWeapons", selectedWeapons);

        PlayerPrefs.SetInt("currentMissionNo", currentMissionNo);
        PlayerPrefs.SetInt("lastPlayedLevel", lastPlayedLevel);
        PlayerPrefs.SetInt("serial_mission", serial_mission);
        PlayerPrefs.SetInt("pro_mission", pro_mission);
        PlayerPrefs.SetInt("trophy_mission", trophy_mission);

        SaveFlag("isSoundEnabled", isSoundEnabled);
        SaveFlag("isMusicEnabled", isMusicEnabled);
        SaveFlag("isTutorialCompleted", isTutorialCompleted);
        SaveFlag("isMissionCompleted", isMissionCompleted);
        SaveFlag("isRescueMissionCompleted", isRescueMissionCompleted);
        SaveFlag("isFbFan", isFbFan);
        SaveFlag("isTwitterAnnouncer", isTwitterAnnouncer);
        SaveFlag("isAdsRemoved", isAdsRemoved);

        // Flushes PlayerPrefs to disk now instead of waiting for the application to quit normally,
        // so progress survives a crash after this call.
        PlayerPrefs.Save();
    }

    // Flags are kept as 0 or 1.
    static bool LoadFlag(string key, bool defaultValue)
    {
        // Any stored value other than 1, such as 2 or -1, reads as false.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    static void SaveFlag(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    // Arrays are kept as text, e.g. "1,0,0".
    static int[] LoadArray(string key, string defaultValue)
    {
        // The text "1,0,0" splits into three strings and parses to {1, 0, 0}, so the array's
        // length is the number of fields saved. A field that is not an integer makes int.Parse
        // throw a FormatException.
        return Array.ConvertAll(PlayerPrefs.GetString(key, defaultValue).Split(','), int.Parse);
    }

    static void SaveArray(string key, int[] values)
    {
        // Writes {1, 3, 0} as "1,3,0", the form LoadArray reads back into an equal array.
        PlayerPrefs.SetString(key, string.Join(",", values));
    }
}
