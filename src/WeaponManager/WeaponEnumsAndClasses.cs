/*
 * Enumerations for gun categories and weapon names, with a DEFAULT entry.
 */
namespace WeaponManager {
    public enum GunType {
        ASSUALT,
        SNIPER,
        GERNADE
    }

    public enum WeaponNames
    {
        DRAGONOV,
        COLT,
        BARRET,
        ASR,
        DEFAULT

    }
}
