using System;

/// <summary>
/// Answers whether a weapon (numbered from 1) is the selected one or is owned.
/// </summary>
public static class StoreMenuStatus
{
    public static bool IsWeaponSelected(int weaponNo)
    {
        return Array.IndexOf(UserPrefs.selectedWeapons, weaponNo) >= 0;
    }

    public static bool IsWeaponUnlocked(int weaponNo)
    {
        return Array.IndexOf(UserPrefs.unlockedWeapons, weaponNo) >= 0;
    }
}
