using UnityEngine;

public class TapStreamManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object alive across scene loads.
		DontDestroyOnLoad(this);
		// A setup failure is only logged; the game continues.
		try{
			Tapstream.Config config = new Tapstream.Config();
			Tapstream.Create("YOUR_TAPSTREAM_ACCOUNT", "YOUR_TAPSTREAM_SECRET", config);
		}catch(System.Exception ex)
		{
			Debug.Log("Exception in Tapstream Manager" + ex.ToString());
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
