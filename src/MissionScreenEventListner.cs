/*
 * Runs the mission-select screen. It shows cash, skulls and level, wires the hunt, shop, bank,
 * energy, back and drop-down controls while enabled, and shows or hides lock icons per episode.
 * Each hunt button stores the next mission of its episode's cycle in UserPrefs.currentMissionNo,
 * then LoadMission checks the unlock and energy cost, or opens the locked screen. A paid load
 * plays the energy animation, disables this component and switches menu after a delay.
 */
using UnityEngine;
using System.Collections;

public class MissionScreenEventListner : MonoBehaviour
{
	/// <summary>
	/// Episode ids that IsEpisodeUnlocked matches against the entries of UserPrefs.unlockedLevels.
	/// </summary>
	private const int EPISODE_SERIAL = 1;
	private const int EPISODE_PRO = 2;
	private const int EPISODE_TROPHY = 3;

	/// <summary>
	/// Set when LoadMission finds too little energy for the chosen mission; this class never clears
	/// it.
	/// </summary>
	public static bool refillEnergy;
	/// <summary>
	/// Flips on each drop-down change, so only every second change starts a mission.
	/// </summary>
	private bool dropDownMenuStatus = false;
	
	public tk2dUIItem energyBtn;
	public tk2dUIItem addCoinBtn;
	public tk2dUIItem serialHuntBtn;
	public tk2dUIItem proHuntBtn;
	public tk2dUIItem trophyHuntBtn;
	public tk2dUIItem backBtn;
	public tk2dUIItem gunShopBtn;
	public tk2dTextMesh cashLabel;
	public tk2dTextMesh coinLabel;
	public tk2dTextMesh levelLabel;
	public tk2dSprite[] lockedSprites;
	public GameObject DeductEnergyAnimation;
	
	public tk2dUIDropDownMenu levelSelection;
	/// <summary>
	/// Set just before LockedMissionScreen is instantiated; a locked serial episode leaves the
	/// previous text in place.
	/// </summary>
	public static string textMsg = string.Empty;


	void Start ()
	{
		// Only the object tagged MissionsScreen runs this. Resetting Time.timeScale to 1 also lets
		// the scaled 1.2 s wait in LoadMissionWithDelay finish.
		if(gameObject.CompareTag("MissionsScreen"))
		{
	        Time.timeScale = 1;
			if(GameObject.Find("LevelManager").GetComponent<LevelManager>().IsLevelUp())
			{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELUP);
				SingeltonBase<GameManager>.Instance.SetCurrentGameState(GameManager.GameState.LEVELUP);
				Instantiate(Resources.Load("Menus/LevelUpScreen"));
				SingeltonBase<GameManager>.Instance.RefillEnergy();
			}
			StoreMenuEventListner.isStateSet = false;
			BankScreenEventListner.isStateSet = false;
			} 
	}
	
	void OnEnable ()
	{
		cashLabel.text = UserPrefs.totalCash.ToString();
		coinLabel.text = UserPrefs.totalSkulls.ToString();
		levelLabel.text = UserPrefs.levelNo.ToString();
		energyBtn.OnClick += EnergyBtnAction;
		addCoinBtn.OnClick += AddCoinBtnAction;
		serialHuntBtn.OnClick += SerialHuntBtnAction;
		proHuntBtn.OnClick += ProHuntBtnAction;
		trophyHuntBtn.OnClick += TrophyHuntBtnAction;
		backBtn.OnClick += BackActionListner;
		gunShopBtn.OnClick += GunShopBtnAction;
		levelSelection.OnSelectedItemChange += LevelSelectAction;
		SetLockedSpriteStatus();
	}

	void OnDisable ()
	{
		// Each handler added in OnEnable is removed here; without this, re-enabling would attach
		// it twice and one tap would run it twice.
		energyBtn.OnClick -= EnergyBtnAction;
		addCoinBtn.OnClick -= AddCoinBtnAction;
		serialHuntBtn.OnClick -= SerialHuntBtnAction;
		proHuntBtn.OnClick -= ProHuntBtnAction;
		trophyHuntBtn.OnClick -= TrophyHuntBtnAction;
		backBtn.OnClick -= BackActionListner;
		gunShopBtn.OnClick -= GunShopBtnAction;
		levelSelection.OnSelectedItemChange -= LevelSelectAction;
	}
	
	void GunShopBtnAction ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
	}
	
	void AddCoinBtnAction ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.BANKSCREEN);
	}
	
	void EnergyBtnAction()
	{
		// Opens the refill screen only in the mission-screen state and only while energy is below
		// 100.
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.MISSIONSSCREEN && UserPrefs.userEnergy < 100.0f)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GameManager>.Instance.SetCurrentGameState(GameManager.GameState.REFILLENERGY);
			Instantiate(Resources.Load("Menus/RefillEnergyScreen"));
		}
	}

	void LoadMission(int episodeNo)  
	{
		if(IsEpisodeUnlocked(episodeNo))
		{
			// currentMissionNo is one-based, so mission 1 reads mission[0], and it must be set
			// before this call. When SubtractEnergy returns false, nothing loads.
			if(SingeltonBase<GameManager>.Instance.SubtractEnergy(MissionManager.mission[UserPrefs.currentMissionNo - 1].energyToConsume))
			{
				DeductEnergyAnimation.SetActive(true);
				StartCoroutine(LoadMissionWithDelay());
				// OnDisable takes the buttons' handlers off, so a second tap during the delay does
				// nothing; the coroutine runs on.
				enabled = false;
			}
			else
			{
				refillEnergy = true;
			}

		}
		else
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GameManager>.Instance.SetCurrentGameState(GameManager.GameState.LOCKEDMISSION);
			OutOfSkullsScreenListner.callFromMission = true;
			OutOfSkullsScreenListner.callFromStore = true;
			if(episodeNo == EPISODE_PRO)
			{
				textMsg = "Requires Level 3 XP";
			}
			else if(episodeNo == EPISODE_TROPHY)
			{
				textMsg = "Requires Level 6 XP";
			}
			Instantiate(Resources.Load("Menus/LockedMissionScreen"));
		}
	}
	
	public static bool IsEpisodeUnlocked(int episodeNo)
	{
		foreach (var item in UserPrefs.unlockedLevels) 
		{
			if(item == episodeNo)
				return true;
		}
		return false;
	}

	IEnumerator LoadMissionWithDelay ()
	{
		yield return new WaitForSeconds(1.2f);
		MissionManager.ResetCurrentMissionStats();
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
		UserPrefs.lastPlayedLevel = UserPrefs.currentMissionNo;
	}
	
	void SerialHuntBtnAction ()
	{
		// Cycles missions 1 to 9: from 9 it plays 9 and stores 10, so the next tap wraps to 1. The
		// counter advances before LoadMission, so it moves on even when the load fails.
		if(UserPrefs.serial_mission == 10)
		{
			UserPrefs.serial_mission = 1;
		}
		UserPrefs.currentMissionNo = UserPrefs.serial_mission;
		UserPrefs.serial_mission ++;
		LoadMission(EPISODE_SERIAL);
	}
	
	void ProHuntBtnAction ()
	{
		// Cycles 11 to 19 and skips 17: from 16 a tap plays 16, the next plays 18 (17 is bumped),
		// then 19, then it wraps to 11.
		if(UserPrefs.pro_mission == 20)
		{
			UserPrefs.pro_mission = 11;
		}
		if(UserPrefs.pro_mission == 17)
		{
			UserPrefs.pro_mission++;
		}
		UserPrefs.currentMissionNo = UserPrefs.pro_mission;
		UserPrefs.pro_mission ++;
		LoadMission(EPISODE_PRO);


	
	}
	
	void TrophyHuntBtnAction ()
	{
		
		// Same cycle as the pro hunt over 21 to 29, skipping 27.
		if(UserPrefs.trophy_mission == 30)
		{
			UserPrefs.trophy_mission = 21;
		}
		if(UserPrefs.trophy_mission == 27)
		{
			UserPrefs.trophy_mission++;
		}
		UserPrefs.currentMissionNo = UserPrefs.trophy_mission;
		UserPrefs.trophy_mission ++;
		LoadMission(EPISODE_TROPHY);
		
	}
	
	public void BackActionListner()
	{
		SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
	}

	void LevelSelectAction()
	{
		// int.Parse throws if the selected item's text is not a number. A chosen level is always
		// gated as a serial episode.
		UserPrefs.currentMissionNo =int.Parse(levelSelection.SelectedItem.ToString());
		if(dropDownMenuStatus)
		{
			dropDownMenuStatus = false;
			LoadMission(EPISODE_SERIAL);
		}
		else
		{
			dropDownMenuStatus = true;
		}
	}

	public void SetLockedSpriteStatus()
	{
		// Index 0 is skipped; index i counts as unlocked when it holds i+1. Example: {1,2,0} hides
		// sprite 0 (2 == 2) and shows sprite 1 (0 != 3).
		for (int i = 1; i < UserPrefs.unlockedLevels.Length; i++)
		{
			
			if(UserPrefs.unlockedLevels[i] == i+1)
			{
				lockedSprites[i-1].gameObject.SetActive(false);
			}
			else
			{
				lockedSprites[i-1].gameObject.SetActive(true);
			}
		}
	}
}
