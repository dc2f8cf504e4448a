using UnityEngine;

public class missionFailed : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	 
		
	}

	/// <summary>
	/// Fires on any collision with this collider, whatever the other object is.
	/// </summary>
	void OnCollisionEnter(Collision collision)
    {
       // After the mission is complete, later hits are ignored and cannot fail it.
       if(!MissionManager.isMissionComplete)
       {
          MissionManager.missionFailedReason = Constants.MISSION_FAIL_ENEMYESCAPED;
          MissionManager.terminateMission();
       }	
	}

	

	
}
