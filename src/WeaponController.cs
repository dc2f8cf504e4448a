using UnityEngine;
using WeaponManager;

/// <summary>
/// The guns, one per WeaponManager.WeaponNames value except DEFAULT; weapon number n is
/// weaponsList[n - 1]. zoomValue is the field of view when fully zoomed (35 is unzoomed).
/// </summary>
public class WeaponController : SingeltonBase<WeaponController>
{
    public static Weapon[] weaponsList = new Weapon[]
    {
        new Weapon("DRAGONOV", 60f, 0.33f, 2f, 5f, 50, 5f, 0, 1, GunType.SNIPER, "Dragonov", true, 20f, "scope1", "dragonov", false, "dragonov", 75f, null, null, null, null, Weapon.DefaultStabilty.LOW),
        new Weapon("COLT", 90f, 0.4f, 2f, 8f, 64, 8f, 1500, 2, GunType.SNIPER, "Colt Silenced", false, 18f, "scope2", "colt", true, "colt", 80f, null, null, null, null, Weapon.DefaultStabilty.MED),
        new Weapon("BARRET", 150f, 0.5f, 3f, 10f, 80, 10f, 3000, 3, GunType.SNIPER, "Barret", false, 15f, "scope3", "barret", false, "barret", 85f, null, null, null, null, Weapon.DefaultStabilty.HIGH),
        new Weapon("ASR", 200f, 0.33f, 2.5f, 12f, 96, 12f, 5000, 4, GunType.ASSUALT, "Assault Rifle", false, 25f, "scope4", "asr", false, "asr", 90f, null, null, null, null, Weapon.DefaultStabilty.HIGH)
    };

    /// <summary>
    /// Weapon 1 until LoadCurrentWeapons picks the active one, so the camera can read a zoom
    /// before the mission begins.
    /// </summary>
    public static Weapon currentWeapon = weaponsList[0];
    public bool IsFirstFire;

    public void LoadCurrentWeapons()
    {
        foreach (Weapon weapon in weaponsList)
        {
            if (weapon.Active)
            {
                currentWeapon = weapon;
            }
        }
    }
}
