/*
 * Drives the mission briefing screen. On enable it picks the current mission (or the tutorial
 * one), shows its description and the first recommended weapon with scaled stat bars, hides the
 * HUD and player, and hooks the two buttons. The equip button equips or buys that weapon,
 * branching on the label text that SetRecommendedGunStatus wrote. The begin button restores the
 * player, activates the selected weapon, starts the enemies and destroys the screen.
 */
using UnityEngine;

public class ObjectiveScreenEventListner : MonoBehaviour {

	public tk2dUIItem beginBtn;
	public tk2dUIItem equipBtn;
	public tk2dTextMesh objectiveLabel;
	public tk2dTextMesh gunName;
	public tk2dTextMesh gunPrice;
	public tk2dSprite gunSprite;
	public tk2dSprite damageSprite;
	public tk2dSprite fireRateSprite;
	public tk2dSprite capacitySprite;
	public tk2dSprite cashSprite;
	public tk2dTextMesh equipBtnLabel;
	public GameObject silencedIndication;

	public static bool outOfCashFromObjectiveScreen = true;
	public GameObject hud;
	public GameObject player;

	public static bool isToShow;
	public static GameObject screen;

	private int recommendedWeaponNo;


	void OnEnable () {
		screen = GameObject.FindWithTag("ObjectiveScreen");

		if(!UserPrefs.isTutorialCompleted)
		{
			objectiveLabel.text = MissionManager.tutorialMission.description;
			// Weapon numbers are 1-based, so every weaponsList lookup below subtracts one.
			recommendedWeaponNo = MissionManager.tutorialMission.recommendedWeapons[0];
		}
		else
		{
			objectiveLabel.text = MissionManager.mission[UserPrefs.currentMissionNo - 1].description;
			recommendedWeaponNo = MissionManager.mission[UserPrefs.currentMissionNo - 1].recommendedWeapons[0];	
		}		
		gunName.text = WeaponController.weaponsList[recommendedWeaponNo - 1].WeaponDescription;
		gunPrice.text = WeaponController.weaponsList[recommendedWeaponNo - 1].Price.ToString();		
		gunSprite.SetSprite(WeaponController.weaponsList[recommendedWeaponNo - 1].HudSpriteName);

		SetRecommendedGunStatus();

		damageSprite.transform.localScale = new Vector3
			(WeaponController.weaponsList[recommendedWeaponNo - 1].Damage/340f , 1 , 1);
		// Equals 0.33 / FireRate, so a FireRate of 0.33 fills the bar; damage 340 and capacity 12
		// likewise give a scale of 1.
		fireRateSprite.transform.localScale = new Vector3
			(1f/WeaponController.weaponsList[recommendedWeaponNo - 1].FireRate/3.030303f , 1 , 1);
		capacitySprite.transform.localScale = new Vector3
			(WeaponController.weaponsList[recommendedWeaponNo - 1].AmmoCapacity/12f , 1 , 1);

		hud.SetActive(false);
		player.SetActive(false);

		beginBtn.OnClick += BeginBtnAction;
		equipBtn.OnClick += EquipBtnAction;

	}

	void SetRecommendedGunStatus ()
	{
		if (WeaponController.weaponsList[recommendedWeaponNo - 1].isSilenced) 
		{
			silencedIndication.SetActive(true);
		}
		else
		{
			silencedIndication.SetActive(false);
		}
		// Checked before the unlocked state, so an equipped weapon shows "EQUIPPED" rather than
		// "EQUIP". These label strings are the keys that EquipBtnAction compares.
		if(StoreMenuStatus.IsWeaponSelected(recommendedWeaponNo))
		{
			equipBtnLabel.text = "EQUIPPED";
			gunPrice.gameObject.SetActive(false);
			cashSprite.gameObject.SetActive(false);
		}
		else if(StoreMenuStatus.IsWeaponUnlocked(recommendedWeaponNo))
		{
			equipBtnLabel.text = "EQUIP";
			gunPrice.gameObject.SetActive(false);
			cashSprite.gameObject.SetActive(false);
		}
		else
		{
			equipBtnLabel.text = "BUY";
		}
	}

	void OnDisable ()
	{
		beginBtn.OnClick -= BeginBtnAction;
		equipBtn.OnClick -= EquipBtnAction;
	}
	void BeginBtnAction()
	{
		// Reactivated first because finding by tag only returns active objects.
		player.SetActive(true);

		BankScreenEventListner.showObjectiveScreen = false;

		GameObject currentPlayer = GameObject.FindGameObjectWithTag("Player");

		currentPlayer.gameObject.transform.position = MissionManager.currentMission.PlayerPositionObj.transform.position;

		// Marks only the weapon whose 1-based number matches selectedWeapons[0] as active, and all
		// others as inactive, before the camera loads the weapons.
		for(int i = 0 ; i < WeaponController.weaponsList.Length ; i++)
		{
			if(i+1 == UserPrefs.selectedWeapons[0])
			{
				WeaponController.weaponsList[i].Active = true;
			}
			else
			{
				WeaponController.weaponsList[i].Active = false;
			}
		}		

		GameObject cameraObj = GameObject.FindWithTag("MainCamera");
		cameraObj.GetComponent<WeaponController>().LoadCurrentWeapons();
		cameraObj.GetComponent<WeaponSwitcher>().OnEnableWeaponSwitcher();

		hud.SetActive(true);

		GameObject.FindWithTag("ObjectiveScreenCamera").SetActive(false);

		foreach(GameObject obj in MissionManager.currentMission.charactersInLoadedLevel)
		{
			obj.GetComponent<AnimalController>().InitializeStandAloneEnemy();
		}

		Destroy(GameObject.FindWithTag("ObjectiveScreen"));
	}

	void EquipBtnAction()
	{
		// Cleared only while SubtractCash runs for a purchase and restored afterwards; an
		// "EQUIPPED" label matches neither branch and just refreshes.
		outOfCashFromObjectiveScreen = true;
		if(equipBtnLabel.text == "EQUIP")
		{
		    UserPrefs.selectedWeapons[0] = recommendedWeaponNo; 
		}
		else if(equipBtnLabel.text == "BUY")
		{
			outOfCashFromObjectiveScreen = false;
			if(SingeltonBase<GameManager>.Instance.SubtractCash(WeaponController.weaponsList[recommendedWeaponNo-1].Price,true))
			{
				// On a successful charge the weapon is appended to the unlocked list, equipped and
				// saved, then the label is refreshed below.
				UserPrefs.unlockedWeapons[UserPrefs.unlockedWeaponsCount] = recommendedWeaponNo; 
				UserPrefs.unlockedWeaponsCount++;
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + UserPrefs.currentMissionNo + ":Upgrade:Gun");
				UserPrefs.selectedWeapons[0] = recommendedWeaponNo; 
				UserPrefs.Save();
			}
			outOfCashFromObjectiveScreen = true;
			
		}
		SetRecommendedGunStatus();
	}
}
