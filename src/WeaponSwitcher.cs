using UnityEngine;
using WeaponManager;

/// <summary>
/// Tells the win sequence whether the last shot is a grenade throw or a bullet.
/// </summary>
public class WeaponSwitcher : MonoBehaviour
{
    public bool activateGernade;

    public void OnEnableWeaponSwitcher()
    {
        activateGernade = (WeaponController.currentWeapon.GunType == GunType.GERNADE);
    }
}
