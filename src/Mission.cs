/*
 *	Mission.cs is the very core class of the game.
 *	This class is responsible for controling the whole gameplay by :
 *		- Generating a massive amount of random enemies according to the predefined player pattern required by
 *		the mission.
 *		- The exit when the mission has evolved beyond what is anticipated either by losing or achieving the mission.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MissionController;

/// <summary>
/// Holds one MissionInfo and, when play is called, builds the level and places enemies on its
/// tagged marker objects. The other methods react to kills, shots, escapes and the end of the
/// mission. play must run before reposition, relocate and activateAll, because they read the arrays
/// it fills.
/// </summary>
public class Mission : MonoBehaviour {

	private const int MAX_RANDOM_ENEMY_VARIATIONS = 5;
	/// <summary>
	/// This caps how many enemies play creates up front on untimed levels. For example, with 25 on
	/// the map, 10 are created and 15 go into leftToReposition.
	/// </summary>
	private const int MAX_LIMIT_FOR_REPOSITIONING = 10;
	/// <summary>
	/// This is the same cap for timed levels (successUponTimeEnd true): with 25 on the map, 20 are
	/// created and 5 are left to reposition.
	/// </summary>
	private const int MAX_LIMIT_FOR_REPOSITIONING_FOR_TIMED_LEVELS = 20;
	public MissionInfo missionInfo;
	private MissionManager manager;
	public PlayerPosition playerPosition;
	private GameObject playerPositionObj;

	private WeaponManager.GunType gunType;
	/// <summary>
	/// This counts down from MaxEnemiesActive as play enables enemies, and it can go below zero.
	/// </summary>
	private int leftToActivate;
	/// <summary>
	/// play sets this, and each instantiateRandomEnemy call decreases it, so by the time the
	/// invisible split is made it has already lost one per visible enemy.
	/// </summary>
	private int leftToSpawnOnMap;
	private int leftToReposition;
	/// <summary>
	/// This holds one enemy per VisiblePosition marker, in marker order.
	/// </summary>
	private GameObject[] enemyVisible;
	/// <summary>
	/// This is a scratch array with one slot per InvisiblePosition marker. It is overwritten on
	/// each spawn round, so only the last round stays in it.
	/// </summary>
	private GameObject[] enemyInvisible;
	private GameObject[] enemyDestinationPos;
	private Stack<GameObject> standAloneEnemiesStack;
	/// <summary>
	/// This holds the invisible-slot enemies that play created but left disabled.
	/// </summary>
	private Stack<GameObject> enemyInvisibleStack;
	private GameObject[] enemyInvisiblePos;
	private Transform levelPrefab;

	/// <summary>
	/// These are the per-type quotas that play derives from the mission type; the matching counters
	/// below track how many instantiateRandomEnemy has made so far.
	/// </summary>
	private int totalType1Enemies;
	private int totalType2Enemies;
	private int totalType3Enemies;
	private int type1EnemyCount;
	private int type2EnemyCount;
	private int type3EnemyCount;

	/// <summary>
	/// This is reset by play and increased by respawnRemainingEnemies.
	/// </summary>
	public int enemyKilled;
	public GameObject currentLevelPrefab;
	/// <summary>
	/// enemyReached uses this together with timeDelayForEnemyEscape to decide when enemies have
	/// escaped.
	/// </summary>
	public int numberOfEnemiesReachedDestination;
	private float timeDelayForEnemyEscape;
	public bool isPlayerAlive;
	public GameObject[] charactersInLoadedLevel;

	/// <summary>
	/// This only stores its arguments and creates standAloneEnemiesStack with a capacity of 10. The
	/// enemy arrays and the invisible stack are created later, in play.
	/// </summary>
	public Mission(MissionInfo missionInfo, MissionManager manager) {
		this.missionInfo = missionInfo;
		this.manager = manager;
		standAloneEnemiesStack = new Stack<GameObject>(MAX_LIMIT_FOR_REPOSITIONING);
	}

	/// <summary>
	/// This is static and forwards to the WeaponController singleton, so it does not depend on any
	/// Mission instance.
	/// </summary>
	public static bool IsFireFirst {
		get { return SingeltonBase<WeaponController>.Instance.IsFirstFire; }
		set {
			SingeltonBase<WeaponController>.Instance.IsFirstFire = value;
		}
	}

	public bool IsPlayerAlive {
		get { return isPlayerAlive; }
		set { isPlayerAlive = value; }
	}

	/// <summary>
	/// The setter ignores its value; only play assigns the field.
	/// </summary>
	public GameObject PlayerPositionObj {
		get { return playerPositionObj; }
		set { }
	}

	/// <summary>
	/// This and the properties below read and write missionInfo directly, so any other holder of
	/// the same MissionInfo sees every change.
	/// </summary>
	public string Name {
		get { return this.missionInfo.name; }
		set { this.missionInfo.name = value; }
	}

	public int TotalTime {
		get { return this.missionInfo.totalTime; }
		set { this.missionInfo.totalTime = value; }
	}

	public int TotalEnemiesToKill {
		get { return this.missionInfo.totalEnemiesToKill; }
		set { this.missionInfo.totalEnemiesToKill = value; }
	}

	public int MaxEnemiesActive {
		get { return this.missionInfo.maxEnemiesActive; }
		set { this.missionInfo.maxEnemiesActive = value; }
	}

	public MissionType MissionType {
		get { return this.missionInfo.missionType; }
		set { this.missionInfo.missionType = value; }
	}
	public int SkullsToUnlock {
		get { return this.missionInfo.skullsToUnlock; }
		set { this.missionInfo.skullsToUnlock = value; }
	}
	public int CashToEarn {
		get { return this.missionInfo.cashToEarn; }
		set { this.missionInfo.cashToEarn = value; }
	}

	public int EnergyToConsume {
		get { return this.missionInfo.energyToConsume; }
		set { this.missionInfo.energyToConsume = value; }
	}
	public int[] RecommendedWeapons {
		get { return this.missionInfo.recommendedWeapons; }
		set { this.missionInfo.recommendedWeapons = value; }
	}

	public MissionTime MissionTime {
		get { return this.missionInfo.time; }
		set { this.missionInfo.time = value; }
	}

	public PlayerPosition PlayerPosition {
		get { return this.missionInfo.position; }
		set { this.missionInfo.position = value; }
	}

	public WeaponManager.GunType GunType {
		get { return this.missionInfo.guntype; }
		set { this.missionInfo.guntype = value; }
	}

	public int TotalEnemiesOnMap {
		get { return this.missionInfo.totalEnemiesOnMap; }
		set { this.missionInfo.totalEnemiesOnMap = value; }
	}

	public bool IsNavigationActive {
		get { return this.missionInfo.isNavigationActive; }
		set { this.missionInfo.isNavigationActive = value; }
	}
	public bool IsBuildingBlast {
		get { return this.missionInfo.isBuildingBlast; }
		set { this.missionInfo.isBuildingBlast = value; }
	}
	public bool IsSuccessUponTimeEnd {
		get { return this.missionInfo.successUponTimeEnd; }
		set { this.missionInfo.successUponTimeEnd = value; }
	}
	public AnimationEnums.EnemySpeed enemySpeed {
		get { return missionInfo.speed; }
		set { this.missionInfo.speed = value; }
	}
	public AnimationEnums.EnemyHealth enemyHealth {
		get { return missionInfo.health; }
		set { this.missionInfo.health = value; }
	}
	public EnemyFireRateLevel enemyFireRate {
		get { return missionInfo.fireRate; }
		set { this.missionInfo.fireRate = value; }
	}

	public EnemyStartingStance enemyStartingStance {
		get { return missionInfo.enemyStartingStance; }
		set { this.missionInfo.enemyStartingStance = value; }
	}

	public int TotalStandaloneEnemies {
		get { return missionInfo.totalStandaloneEnemies; }
		set { missionInfo.totalStandaloneEnemies = value; }
	}
	public IsRainingInMission IsRainingInMission {
		get { return missionInfo.isRainingInMission; }
		set { this.missionInfo.isRainingInMission = value; }
	}
	public OnFireActionPose ActionPoseOnFire {
		get { return missionInfo.actionPoseOnFire; }
		set { this.missionInfo.actionPoseOnFire = value; }
	}

	/// <summary>
	/// Resets the counters, sets the type quotas, instantiates the level, finds its markers by tag
	/// and creates enemies. Visible markers get one enabled enemy each, and invisible markers get
	/// rounds of enemies that are enabled only while leftToActivate lasts.
	/// </summary>
	public void play(string missionToLoad, GameObject levelPrefab)
	{
		numberOfEnemiesReachedDestination = 0;
		currentLevelPrefab = levelPrefab;
		enemyKilled = 0;

		// For example, a share of 0.6 with 15 enemies on the map gives 9. The three rounded totals
		// need not add up to the map total. For any other mission type the quotas keep their
		// earlier values.
		if (this.missionInfo.missionType == MissionType.BASIC) {
			totalType1Enemies = Mathf.RoundToInt(Constants.BASIC_LEVEL_ENEMY_PERCENTAGE [0] * this.missionInfo.totalEnemiesOnMap);
			totalType2Enemies = Mathf.RoundToInt(Constants.BASIC_LEVEL_ENEMY_PERCENTAGE [1] * this.missionInfo.totalEnemiesOnMap);
			totalType3Enemies = Mathf.RoundToInt(Constants.BASIC_LEVEL_ENEMY_PERCENTAGE [2] * this.missionInfo.totalEnemiesOnMap);
		} else if (this.missionInfo.missionType == MissionType.MEDIUM) {
			totalType1Enemies = Mathf.RoundToInt(Constants.MEDIUM_LEVEL_ENEMY_PERCENTAGE [0] * this.missionInfo.totalEnemiesOnMap);
			totalType2Enemies = Mathf.RoundToInt(Constants.MEDIUM_LEVEL_ENEMY_PERCENTAGE [1] * this.missionInfo.totalEnemiesOnMap);
			totalType3Enemies = Mathf.RoundToInt(Constants.MEDIUM_LEVEL_ENEMY_PERCENTAGE [2] * this.missionInfo.totalEnemiesOnMap);
		} else if (this.missionInfo.missionType == MissionType.BOSS) {
			totalType1Enemies = Mathf.RoundToInt(Constants.BOSS_LEVEL_ENEMY_PERCENTAGE [0] * this.missionInfo.totalEnemiesOnMap);
			totalType2Enemies = Mathf.RoundToInt(Constants.BOSS_LEVEL_ENEMY_PERCENTAGE [1] * this.missionInfo.totalEnemiesOnMap);
			totalType3Enemies = Mathf.RoundToInt(Constants.BOSS_LEVEL_ENEMY_PERCENTAGE [2] * this.missionInfo.totalEnemiesOnMap);
		}

		// The counters are reset so that a replayed mission fills the type quotas from zero.
		type1EnemyCount = 0;
		type2EnemyCount = 0;
		type3EnemyCount = 0;

		enemyInvisibleStack = new Stack<GameObject>();

		// Load the give level :
		// The level is created before the tag lookups below so that they find its markers;
		// FindGameObjectsWithTag only returns active objects.
		UnityEngine.Object.Instantiate(levelPrefab, Vector3.zero, Quaternion.identity);

		// Find the best spot for our character :
		playerPositionObj = GameObject.FindGameObjectWithTag("PlayerPosition"); //find player position
		// Every invisible-slot enemy is first instantiated at this marker; only the ones being
		// enabled are then moved onto an InvisiblePosition.
		GameObject enemyInfinitePosition= GameObject.FindGameObjectWithTag("InfinitePosition");

		//Get the destination position from the map :
		GameObject[] visiblePositions = GameObject.FindGameObjectsWithTag ("VisiblePosition");
		// Without VisiblePosition markers no enemy is created, and the enemy arrays keep their
		// earlier values.
		if (visiblePositions.Length > 0) {
			//Get the the spawn positions for the generated aniamls :
			enemyInvisiblePos = GameObject.FindGameObjectsWithTag ("InvisiblePosition");
			enemyVisible = new GameObject[visiblePositions.Length];
			if (enemyInvisiblePos.Length > 0) {
				enemyInvisible = new GameObject[enemyInvisiblePos.Length];
			}
			//Get destination locations
			enemyDestinationPos = GameObject.FindGameObjectsWithTag ("DestinationPosition");

			Debug.Log ("^^^^^^^^^^^^^ Visible:" + visiblePositions.Length);
			Debug.Log ("^^^^^^^^^^^^^ Invisible:" + enemyInvisiblePos.Length);
			Debug.Log ("^^^^^^^^^^^^^ Destinations:" + enemyDestinationPos.Length);

			// Visible enemies are enabled unconditionally and each one takes one from this count.
			// With more visible markers than MaxEnemiesActive it goes below zero, and then no
			// invisible enemy is enabled.
			leftToActivate = this.MaxEnemiesActive;

			// Untimed and timed levels differ only in the cap they apply; whatever is above the
			// cap goes into leftToReposition.
			if (this.missionInfo.successUponTimeEnd == false) { //non-timed levels
				if (this.missionInfo.totalEnemiesOnMap >= MAX_LIMIT_FOR_REPOSITIONING) {
					leftToSpawnOnMap = MAX_LIMIT_FOR_REPOSITIONING;
					leftToReposition = this.missionInfo.totalEnemiesOnMap - MAX_LIMIT_FOR_REPOSITIONING;
					Debug.Log ("************** left to reposition: " + leftToReposition);
				} else {
					leftToSpawnOnMap = this.missionInfo.totalEnemiesOnMap;
					leftToReposition = 0;
				}
			} else {
				if (this.missionInfo.totalEnemiesOnMap >= MAX_LIMIT_FOR_REPOSITIONING_FOR_TIMED_LEVELS) { //timed levels
					leftToSpawnOnMap = MAX_LIMIT_FOR_REPOSITIONING_FOR_TIMED_LEVELS;
					leftToReposition = this.missionInfo.totalEnemiesOnMap - MAX_LIMIT_FOR_REPOSITIONING_FOR_TIMED_LEVELS;
					Debug.Log ("************** left to reposition: " + leftToReposition);
				} else {
					leftToSpawnOnMap = this.missionInfo.totalEnemiesOnMap;
					leftToReposition = 0;
				}
			}

			// Visible enemy i heads for DestinationPosition i, so the level needs at least as many
			// destination markers as visible markers.
			for (int i = 0; i < visiblePositions.Length; i++) {

				enemyVisible [i] = instantiateRandomEnemy (visiblePositions[i], this.missionInfo.speed, this.missionInfo.health);
				enemyVisible [i].GetComponent<AnimalController> ().setDestination (enemyDestinationPos [i].transform);

				enemyVisible [i].GetComponent<AnimalController> ().enable ();
				leftToActivate--;
			}
			Debug.Log ("Left to activate: " + leftToActivate);

			if (enemyInvisiblePos.Length > 0) {
				// This is integer division on the budget that remains after the visible enemies.
				// For example, a cap of 10 with 3 visible markers leaves 7; with 3 invisible
				// markers that gives 2 per location and a remainder of 1.
				int enemiesPerLocation = leftToSpawnOnMap / enemyInvisiblePos.Length;

				// Any remainder above zero adds exactly one extra enemy, disabled and stacked. A
				// remainder of 1 and a remainder of 2 both give one extra.
				if (leftToSpawnOnMap % enemyInvisiblePos.Length > 0) {
					//Instantiate extras in enemy invisible
					enemyInvisible [0] = instantiateRandomEnemy (enemyInfinitePosition, this.missionInfo.speed, this.missionInfo.health);
					enemyInvisible [0].GetComponent<AnimalController> ().setDestination (enemyDestinationPos [0].transform);

					//Let it get disabled when it is created :)
					enemyInvisible [0].GetComponent<AnimalController> ().disable ();

					//Add them to the stack
					enemyInvisibleStack.Push (enemyInvisible [0]);
				}

				Debug.Log ("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^Enemy per location = " + enemiesPerLocation);
				// Each round makes one enemy per invisible marker i, created at InfinitePosition
				// and heading for destination i, so there must be at least as many destinations as
				// invisible markers.
				for (int j = 0; j < enemiesPerLocation; j++) {
					for (int i = 0; i < enemyInvisiblePos.Length; i++) {
						enemyInvisible [i] = instantiateRandomEnemy (enemyInfinitePosition, this.missionInfo.speed, this.missionInfo.health);
						enemyInvisible [i].GetComponent<AnimalController> ().setDestination (enemyDestinationPos [i].transform);

						//for visible positions, activate them leftToActivate time and disable them after that
						if (leftToActivate > 0) {
							enemyInvisible [i].GetComponent<AnimalController> ().forceReposition (enemyInvisiblePos [i]);
							enemyInvisible [i].GetComponent<AnimalController> ().enable ();
							leftToActivate--;
						} else {
							// This will be for later objects just push them to the stack:
							enemyInvisible [i].GetComponent<AnimalController> ().setDestination (enemyDestinationPos [i].transform);
							enemyInvisible [i].GetComponent<AnimalController> ().disable ();
							enemyInvisibleStack.Push (enemyInvisible [i]);
						}
					}
				}
			}
		}

		//find all characters loaded in the level
		charactersInLoadedLevel = GameObject.FindGameObjectsWithTag (ConstantStrings.EnemyTag);
	}

	/// <summary>
	/// Counts a kill. Once the count reaches totalEnemiesToKill on a building-blast mission, it
	/// marks the rescue as complete for BOSS missions and, for any mission type, plays the final
	/// grenade or bullet animation. Any exception is only logged.
	/// </summary>
	public void respawnRemainingEnemies(GameObject diedEnemy)
	{
		try{
			enemyKilled++;

			//Play last shpt from hunter animation and show blast on completion
			if (enemyKilled >= missionInfo.totalEnemiesToKill && IsBuildingBlast == true) {
				if (missionInfo.missionType == MissionType.BOSS) {
				UserPrefs.isRescueMissionCompleted = true;
		}


			// This needs a main camera with a WeaponSwitcher; without one, the exception is caught
			// below.
			if (Camera.main.GetComponent<WeaponSwitcher> ().activateGernade) {
				#pragma warning disable 618
				MissionManager.LastGernadeAnimation();
				#pragma warning disable 618
			} else {
				#pragma warning disable 618
				// The last-bullet animation is skipped while MissionManager.isEnemyAttacking is
				// true.
				if (!MissionManager.isEnemyAttacking)
				MissionManager.LastBulletAnimation();
				#pragma warning disable 618
			}
		}} catch(Exception ex){
			Debug.Log ("Exception caught" + ex);
		}

	}
	/// <summary>
	/// This is a coroutine and must be started with StartCoroutine. The COMPLETE flag is set at
	/// once, and CompleteMission runs 3 seconds later.
	/// </summary>
	public IEnumerator WaitBeforeLevelComplete()
	{

		//Greetings to tutorial!!
		if (SingeltonBase<TutorialControl>.Instance.currentState == TutorialControl.TutorialState.DUMMY ||
		SingeltonBase<TutorialControl>.Instance.currentState == TutorialControl.TutorialState.SHOOTTOEND) {
			SingeltonBase<TutorialControl>.Instance.SetState (TutorialControl.TutorialState.DONE);

		}
		// WaitForSeconds counts scaled time, so the time scale is put back to 1 first; otherwise a
		// slowed or zero time scale would stretch or stall the wait.
		Time.timeScale = 1F;
		TimerControl.isTimeFroozen = true;
		MissionManager.setFlag (MissionEnums.COMPLETE);
		yield return new WaitForSeconds (3f);
		MissionManager.CompleteMission ();
	}
	#pragma warning disable 618

	/// <summary>
	/// Does nothing if the mission is already complete. Otherwise it flags failure, changes the HUD
	/// and sound outside the tutorial, and calls terminateMission after 2.5 scaled seconds, with
	/// the time scale reset first for the same reason as in WaitBeforeLevelComplete.
	/// </summary>
	public IEnumerator WaitBeforeLevelTermination(GameObject enemyShotdown)
	{
		Time.timeScale = 1F;
		if (!MissionManager.isMissionComplete) {
			MissionManager.setFlag (MissionController.MissionEnums.FAILED);
			// This needs an object tagged Hud that has a HudControl.
			HudControl hud = GameObject.FindWithTag ("Hud").GetComponent<HudControl>();
			if (!TutorialControl.isTutorialPlaying) {
				if (!IsPlayerAlive) {
					hud.ShowBloodSprite ();
				}
				hud.DisableControls ();
				if (!IsPlayerAlive) {
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.PLAYERDEATHSOUND);
				}

			}
			// The SHOOTTOEND state set here is one of the two states WaitBeforeLevelComplete later
			// moves to DONE.
			if (SingeltonBase<TutorialControl>.Instance.currentState == TutorialControl.TutorialState.DUMMY) {
				SingeltonBase<TutorialControl>.Instance.SetState (TutorialControl.TutorialState.SHOOTTOEND);
			}

			//wait for the fall animation to complete!!
			yield return new WaitForSeconds (2.5f);
			MissionManager.terminateMission ();
		}
	}
	#pragma warning restore 618

	/// <summary>
	/// Reacts to a gunshot. Civilians and horses always start running. Enemies run only when the
	/// current mission's ActionPoseOnFire is RUN. The shot object is skipped by instance ID.
	/// </summary>
	public void RunCharaters(GameObject enemyShotdown)
	{
		if (SingeltonBase<TutorialControl>.Instance.currentState == TutorialControl.TutorialState.BODYSHOT) {
			SingeltonBase<TutorialControl>.Instance.SetState (TutorialControl.TutorialState.SOFTSPOTSHOT);

		}
		GameObject[] charactersInLevel = GameObject.FindGameObjectsWithTag (ConstantStrings.EnemyTag);
		GameObject[] civilians = GameObject.FindGameObjectsWithTag (ConstantStrings.Civilian);
		GameObject[] horses = GameObject.FindGameObjectsWithTag (ConstantStrings.Horse);
		GameObject.FindWithTag("Hud").GetComponent<HudControl>().ShowAlertSprite();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LIONATTACKBG);
		//Change to run
		if (MissionManager.currentMission.ActionPoseOnFire == OnFireActionPose.RUN) {

			foreach (GameObject character in charactersInLevel) {
				// Each character has its own try, so a missing controller on one does not stop the
				// others. A null enemyShotdown throws inside every try, so nothing runs.
				try {
					if (enemyShotdown.GetInstanceID () != character.GetInstanceID ()) {

						character.GetComponent<AnimalController> ().animate (AnimationController.CharacterAnimationEnum.RUN);
					}
				} catch (Exception ex) {
					Debug.Log ("Exception caught in Mission.RunCharactersOnGunShot()");
				}
			}
		}
		foreach (GameObject civilian in civilians) {
			try {
				if (enemyShotdown.GetInstanceID () != civilian.GetInstanceID ()) {
					civilian.GetComponent<CivilianController> ().Animate (AnimationController.CharacterAnimationEnum.RUN);
				}
			} catch (Exception ex) {
				Debug.Log ("Exception caught in Mission.RunCharactersOnGunShot()");
			}
		}

		foreach (GameObject horse in horses) {
			try {
				if (enemyShotdown.GetInstanceID () != horse.GetInstanceID ()) {
					horse.GetComponent<HorseController> ().Animate (AnimationController.CharacterAnimationEnum.RUN);
				}
			} catch (Exception ex) {
				Debug.Log ("Exception caught in Mission.RunCharactersOnGunShot()");
			}
		}
	}

	//******** Basically we are suppossed to respawn the animal in invisible stack the animals that we have
	// killed!! the method is called from from the hunter script after  killing an animal, thats it!
	public IEnumerator reposition(GameObject diedEnemy)
	{
		Debug.Log ("%%%%%%%%%%respositioning");
		yield return new WaitForSeconds (3.5f);
		// The integer overload's upper bound is exclusive, so this picks an index from 0 to Length
		// - 1. It needs the InvisiblePosition markers found by play to be non-empty.
		int randomNumber = UnityEngine.Random.Range (0, enemyInvisiblePos.Length);

		//Now set the top of stacked animal at the shotdown one
		diedEnemy.transform.position  = enemyInvisiblePos [randomNumber].transform.position;
		diedEnemy.GetComponent<AnimalController>().initialize(missionInfo.speed, missionInfo.health);
	}

	/// <summary>
	/// Fills the type 1 quota first, then type 2, then type 3, and falls back to variation 1 once
	/// all quotas are met. For example, with quotas 8/5/2, calls 1–8 make type 1, calls 9–13 make
	/// type 2 and calls 14–15 make the boss. Each variation sets its own health level.
	/// </summary>
	private GameObject instantiateRandomEnemy(GameObject enemyPosition, AnimationEnums.EnemySpeed speed, AnimationEnums.EnemyHealth health) {
		int enemyVariation = 1;


		if (type1EnemyCount < totalType1Enemies) {
			// The upper bound is exclusive, so this yields 1 or 2.
			enemyVariation = UnityEngine.Random.Range (1, 3);
		} else if (type2EnemyCount < totalType2Enemies) {
			// The upper bound is exclusive, so this yields 4 or 5.
			enemyVariation = UnityEngine.Random.Range (4, 6);
		} else if (type3EnemyCount < totalType3Enemies) {
			enemyVariation = 3;
		}
		string newEnemyType = string.Empty;

		UnityEngine.GameObject newEnemy = null;
		switch(enemyVariation) {
		case 1:
			newEnemyType = "Stickman_axe";
			newEnemy = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(newEnemyType), enemyPosition.transform.position, Quaternion.identity); //instantiate new enemy
			type1EnemyCount++;
			newEnemy.GetComponent<AnimalController> ().setHealth (AnimationEnums.EnemyHealth.MEDIUM);
			break;
		case 2:
			newEnemyType = "Stickman_knife";
			newEnemy = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(newEnemyType), enemyPosition.transform.position, Quaternion.identity); //instantiate new enemy
			type1EnemyCount++;
			newEnemy.GetComponent<AnimalController> ().setHealth (AnimationEnums.EnemyHealth.MEDIUM);
			break;
		case 3:
			newEnemyType = "StickmanBoss_bat";
			newEnemy = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(newEnemyType), enemyPosition.transform.position, Quaternion.identity); //instantiate new enemy
			type3EnemyCount++;
			newEnemy.GetComponent<AnimalController> ().setHealth (AnimationEnums.EnemyHealth.HULK); //Boss type
			break;
		case 4:
			newEnemyType = "StickmanCap_axe";
			newEnemy = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(newEnemyType), enemyPosition.transform.position, Quaternion.identity); //instantiate new enemy
			type2EnemyCount++;
			newEnemy.GetComponent<AnimalController> ().setHealth (AnimationEnums.EnemyHealth.VERYHIGH);
			break;
		case 5:
			newEnemyType = "StickmanCap_knife";
			newEnemy = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(newEnemyType), enemyPosition.transform.position, Quaternion.identity); //instantiate new enemy
			type2EnemyCount++;
			newEnemy.GetComponent<AnimalController> ().setHealth (AnimationEnums.EnemyHealth.HIGH);
			break;
		default:
			newEnemyType = string.Empty;
			break;
		}
		newEnemy.GetComponent<AnimalController>().setSpeed(speed);
		leftToSpawnOnMap--;
		return newEnemy;
	}

	/// <summary>
	/// This adds one to the exclusive upper bound, so the result runs from 1 to maxValue inclusive;
	/// for example, 5 gives 1 to 5.
	/// </summary>
	private int getRandomNumber(int maxValue) {
		return UnityEngine.Random.Range(1, maxValue + 1);
	}

	/// <summary>
	/// Checks index 0 first and uses it directly if its position differs from the current
	/// destination; otherwise it draws random indexes until one differs. At least one destination
	/// must have a different position for the loop to end.
	/// </summary>
	public void relocate(GameObject enemy)
	{
		int totalDestinationPositions = enemyDestinationPos.Length;
		int destinationIndex = 0;
		while(enemyDestinationPos[destinationIndex].transform.position == enemy.GetComponent<AnimalController>().getDestination().position)
		{
			destinationIndex = UnityEngine.Random.Range (0, totalDestinationPositions);
			Debug.Log ("Relocating at position" + destinationIndex);
		}
		enemy.GetComponent<AnimalController>().setDestination(enemyDestinationPos[destinationIndex].transform);
		enemy.GetComponent<AnimalController>().isRelocating = false;
	}

	/// <summary>
	/// The first arrival records the time and counts as 1. Later arrivals count only 2 seconds or
	/// more after that. For example, calls at t = 10, 11, 12.5 and 13 give counts of 1, 1, 2 and 3,
	/// and the last call fails the level.
	/// </summary>
	public void enemyReached()
	{
		if (numberOfEnemiesReachedDestination == 0) {

			timeDelayForEnemyEscape = Time.time;
			numberOfEnemiesReachedDestination++;
		}
		if (Time.time >= (timeDelayForEnemyEscape + 2f)) {
			numberOfEnemiesReachedDestination++;
		}

		// Only play resets the counter, so every arrival after the third sets LEVELFAIL again.
		if (numberOfEnemiesReachedDestination >= 3) {
			Debug.Log ("=======Enemies have escaped=======");
			MissionManager.missionFailedReason = Constants.MISSION_FAIL_ENEMYESCAPED;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELFAIL);
		}
	}

	public GameObject getLevelPrefab() {
		return currentLevelPrefab;
	}

	/// <summary>
	/// ATTACK and IDLE stances both start the attack animation; any other stance uses RUNANDATTACK.
	/// Standalone enemies always attack. Each loop has its own try, so an exception in the first,
	/// such as enemyVisible never having been filled, is logged and the standalone enemies still
	/// attack.
	/// </summary>
	public void activateAll(EnemyStartingStance stance)
	{
		try{
			for(int i = 0; i < enemyVisible.Length; i++)
			{
				if (stance == EnemyStartingStance.ATTACK || stance == EnemyStartingStance.IDLE) {
					enemyVisible [i].GetComponent<AnimalController> ().animate (AnimationController.CharacterAnimationEnum.ATTACK);
				} else {
					enemyVisible [i].GetComponent<AnimalController> ().animate (AnimationController.CharacterAnimationEnum.RUNANDATTACK);
				}
			}
		}
		catch(Exception ex){
			Debug.Log ("Exception caught in Mission.activateAll()");
		}
		try{
			// Standalone enemies are looked up by tag at the time of the call.
			GameObject[] standAlone = GameObject.FindGameObjectsWithTag("Standalone");
		for(int i = 0; i<standAlone.Length; i++)
		{
			standAlone[i].GetComponent<AnimalController>().animate(AnimationController.CharacterAnimationEnum.ATTACK); //Enemy will start attacking till the enemytime runs out
		}}
		catch(Exception ex){
			Debug.Log ("Exception caught in Mission.activateAll()");
		}
	}
	/// <summary>
	/// This forwards to the MissionManager passed to the constructor.
	/// </summary>
	public void toggleAimSensitivity(bool isZoom)
	{
		manager.toggleAimSensitivity (isZoom);
	}
}
