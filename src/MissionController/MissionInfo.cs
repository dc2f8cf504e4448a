/*
 * Holds one mission's settings as public fields, all filled by a single constructor and then read
 * and written through Mission's properties. Mission.play uses the enemy counts, type, speed and
 * health to build the level's enemies. Mission.respawnRemainingEnemies compares kills with
 * totalEnemiesToKill.
 */
using UnityEngine;

namespace MissionController
{
	/// <summary>
	/// This is a class, so every Mission property setter changes the one shared instance rather
	/// than a copy.
	/// </summary>
	public class MissionInfo
	{
		/// <summary>
		/// This is not the enemiesToKill argument as passed: the constructor adds the standalone
		/// enemy count to it.
		/// </summary>
		public int totalEnemiesToKill;
		/// <summary>
		/// Mission.play splits this into enemies created at load and enemies left to reposition,
		/// using a cap of 10 or 20.
		/// </summary>
		public int totalEnemiesOnMap;
		/// <summary>
		/// This is the starting value of the countdown Mission.play uses to decide how many enemies
		/// it enables at load.
		/// </summary>
		public int maxEnemiesActive;
		public int totalStandaloneEnemies;
		public AnimationEnums.EnemySpeed speed;
		public AnimationEnums.EnemyHealth health;
		public MissionType missionType;
		public int totalTime;
		public string name;
		public string missionImage;
		public bool isNavigationActive;
		public MissionTime time;
		/// <summary>
		/// When true, Mission.play uses the timed-level cap of 20 instead of 10.
		/// </summary>
		public bool successUponTimeEnd;
		public PlayerPosition position;
		public int skullsToUnlock;
		public int cashToEarn;
		public int energyToConsume;
		public int xpToEarn;
		public WeaponManager.GunType guntype;
		public int[] recommendedWeapons;
		// For new mission system
		public EnemyFireRateLevel fireRate;
		public EnemyStartingStance enemyStartingStance;
		public bool isBuildingBlast;
		public OrderToKill isOrderToKillRequired;
		public FailOnWrongEnemyKill isFailOnWrongEnemyKill;
		public string description;
		public IsRainingInMission isRainingInMission;
		public OnFireActionPose actionPoseOnFire;

		/// <summary>
		/// The parameters come in a different order from the fields, so callers must match by
		/// position with care.
		/// </summary>
		public MissionInfo (string name, int totalTime, MissionType type, int maxActive, int enemiesToKill, int totalEnemiesOnMap,
		                   int totalStandaloneEnemies, AnimationEnums.EnemySpeed speed, AnimationEnums.EnemyHealth health, 
		                   EnemyFireRateLevel fireRateLevel, EnemyStartingStance enemyStartingStance, 
		                   bool isNavigationActive, MissionTime time, PlayerPosition position, bool successUponTimeEnd,
		                   int skullsToUnlock, int cashToEarn, int energyToConsume, int[] recommendedWeapons, int xpToEarn,
		                   string image, WeaponManager.GunType guntype, bool isBuildingBlast, OrderToKill isOrderToKill, 
		                   FailOnWrongEnemyKill isFailOnWrongEnemyKill, string description, IsRainingInMission isRainingMission, OnFireActionPose actionPose)
		{
			this.name = name;
			this.totalTime = totalTime;
			missionType = type;
			this.maxEnemiesActive = maxActive;
			this.totalEnemiesOnMap = totalEnemiesOnMap;
			this.isNavigationActive = isNavigationActive;
			this.time = time;
			this.position = position;
			this.successUponTimeEnd = successUponTimeEnd;
			this.skullsToUnlock = skullsToUnlock;
			this.cashToEarn = cashToEarn;
			this.energyToConsume = energyToConsume;
			this.recommendedWeapons = recommendedWeapons;
			this.speed = speed;
			this.xpToEarn = xpToEarn;
			this.missionImage = image;
			this.health = health;
			this.guntype = guntype;
			this.fireRate = fireRateLevel;
			this.enemyStartingStance = enemyStartingStance;
			this.totalStandaloneEnemies = totalStandaloneEnemies;
			// For example, 10 enemies to kill plus 3 standalone enemies gives a kill target of 13.
			totalEnemiesToKill = enemiesToKill + totalStandaloneEnemies;
			this.isBuildingBlast = isBuildingBlast;
			this.isOrderToKillRequired = isOrderToKill;
			this.isFailOnWrongEnemyKill = isFailOnWrongEnemyKill;
			this.description = description;
			this.isRainingInMission = isRainingMission;
			this.actionPoseOnFire = actionPose;
		}
	}
}
