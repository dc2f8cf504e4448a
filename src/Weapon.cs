/*
 * Holds one weapon's stats, ammo counts, display names and upgrade settings as mutable fields, and
 * exposes most of them through get/set pairs that pass values through unchanged.
 * WeaponUpgradeAttribute groups one upgrade's cap, step percentage and its cash and gold prices.
 * Each Weapon holds four of these, for zoom, damage, fire rate and capacity. Nothing here enforces
 * the ranges noted beside the fields.
 */
using UnityEngine;

public class WeaponUpgradeAttribute {
	public float maxValue;
	/// <summary>
	/// The default of 1f is always overwritten, because the only constructor assigns this field.
	/// </summary>
	public float percentageToUpgrade = 1f;
	public float priceOfUpgradeCash;
	public float priceOfUpgradeGold;

	public WeaponUpgradeAttribute(float maxValue, float percentageToUpgrade, float priceOfUpgradeCash,float priceOfUpgradeGold) {
		this.maxValue = maxValue;
		this.percentageToUpgrade = percentageToUpgrade;
		this.priceOfUpgradeCash = priceOfUpgradeCash;
		this.priceOfUpgradeGold = priceOfUpgradeGold;
	}
}

[System.Serializable]
public class Weapon {

	string name;
	float damage;
	float fireRate;
	float reloadSpeed;
	int animValue;
	float ammoCapacity;
	float remainingBullets;
	int totalAmmo; //reg bullets ammo
	string weaponDescription;
	int price; //price to buy weapon
	WeaponManager.GunType gunType;
	bool active;
	float zoomValue = 1f; //must be between 0-1 
	/// <summary>
	/// The constructor copies the same zoomValue into both fields, so they start out equal. Writes
	/// through ZoomValue leave this field unchanged.
	/// </summary>
	public float tempZoomValue = 1f; //must be between 0-1 
	string aimZoomImage;
	string hudSpriteName;
	public bool isSilenced = false;
	/// <summary>
	/// This field is independent of defaultStabilty. The constructor sets each from its own
	/// argument, and nothing in this class links the two.
	/// </summary>
	public float stability = 0f; //higher stability = less recoil
	public string storeImageName;
	public WeaponUpgradeAttribute zoomAttribute;
	public WeaponUpgradeAttribute damageAttribute;
	public WeaponUpgradeAttribute fireRateAttribute;
	public WeaponUpgradeAttribute capacityAttribute;
	public DefaultStabilty defaultStabilty = DefaultStabilty.LOW;

	/// <summary>
	/// The members carry explicit values, so casting to int gives 5, 8 or 10; for example,
	/// (int)DefaultStabilty.MED is 8.
	/// </summary>
	public enum DefaultStabilty
	{
		LOW = 5, 
		MED = 8, 
		HIGH = 10
	}

	/// <summary>
	/// The parameter order differs from the field order. For example, damageAttribute comes before
	/// zoomAttribute, and totalAmmo comes before remainingBullets. Positional callers must follow
	/// this list, or values that share a type will land in the wrong fields.
	/// </summary>
	public Weapon(string name, float damage, float fireRate, float reloadSpeed, float ammoCapacity, int totalAmmo, 
	              float remainingBullets, int price, 
	              int animValue, WeaponManager.GunType gunType, string weaponDescription, bool active, float zoomValue, 
	              string aimZoomImage, string hudSpriteName, bool isSilenced, string storeImageName, float stability, 
	              WeaponUpgradeAttribute damageAttribute, WeaponUpgradeAttribute fireRateAttribute, WeaponUpgradeAttribute zoomAttribute, WeaponUpgradeAttribute capacityAttribute,
	              DefaultStabilty defaultStabilty) {

		this.name = name;
		this.damage = damage;
		this.fireRate = fireRate;
		this.reloadSpeed = reloadSpeed;
		this.ammoCapacity = ammoCapacity;
		this.totalAmmo = totalAmmo;
		this.remainingBullets = remainingBullets;
		this.weaponDescription = weaponDescription;
		this.price = price;
		this.animValue = animValue;
		this.gunType = gunType;
		this.active = active;
		this.zoomValue = zoomValue;
		this.tempZoomValue = zoomValue;
		this.aimZoomImage = aimZoomImage;
		this.hudSpriteName = hudSpriteName;
		this.isSilenced = isSilenced;
		this.storeImageName = storeImageName;
		this.stability = stability;
		this.zoomAttribute = zoomAttribute;
		this.damageAttribute = damageAttribute;
		this.capacityAttribute = capacityAttribute;
		this.fireRateAttribute = fireRateAttribute;
		this.defaultStabilty = defaultStabilty;
	}

	/// <summary>
	/// Other classes can't call this constructor, so they must build a Weapon through the full
	/// constructor above.
	/// </summary>
	private Weapon() {
	}

	public float AmmoCapacity
	{
		get { return ammoCapacity; }
		set { ammoCapacity = value; }
	}

	public float Damage
	{
		get { return damage; }
		set { damage = value; }
	}

	public float FireRate
	{
		get { return fireRate; }
		set { fireRate = value; }
	}

	public string Name
	{
		get { return name; }
		set { name = value; }
	}

	public float ReloadSpeed
	{
		get { return reloadSpeed; }
		set { reloadSpeed = value; }
	}

	public int TotalAmmo
	{
		get { return totalAmmo; }
		set { totalAmmo = value; }
	}

	/// <summary>
	/// The setter does not limit this value to AmmoCapacity or to zero and above.
	/// </summary>
	public float RemainingBullets
	{
		get { return remainingBullets; }
		set { remainingBullets = value; }
	}

	public int Price
	{
		get { return price; }
		set { price = value; }
	}

	public int AnimValue
	{
		get { return animValue; }
		set { animValue = value; }
	}

	public WeaponManager.GunType GunType
	{
		get { return gunType; }
		set { gunType = value; }
	}

	public bool Active
	{
		get { return active; }
		set { active = value; }
	}

	/// <summary>
	/// The setter does not clamp the value to the 0-1 range.
	/// </summary>
	public float ZoomValue
	{
		get { return zoomValue; }
		set { zoomValue = value; }
	}

	public string AimZoomImage
	{
		get { return aimZoomImage; }
		set { aimZoomImage = value; }
	}

	public string HudSpriteName
	{
		get { return hudSpriteName; }
		set { hudSpriteName = value; }
	}

	public string WeaponDescription
	{
		get { return weaponDescription; }
		set { weaponDescription = value; }
	}
}
