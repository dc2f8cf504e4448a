/*
 * Bobs the object up and down forever while it is enabled, and the selected weapon's stability
 * sets how far it moves.
 */
using UnityEngine;

public class SniperStability : MonoBehaviour
{
	void OnEnable()
	{
		MoveUp();
	}

	void MoveUp()
	{
		// Each tween's onComplete calls the opposite method by name, so the bob keeps repeating;
		// stability is cast to int before dividing, so 37.8 gives 0.37.
		iTween.MoveAdd(gameObject, iTween.Hash("y", (int)WeaponController.weaponsList[UserPrefs.selectedWeapons[0]-1].defaultStabilty/100f,
																	 "time", 1.5f, "onComplete", "MoveDown", "onCompleteTarget", gameObject,
																	 "easeType", iTween.EaseType.easeInOutSine));
	}

	void MoveDown()
	{
		iTween.MoveAdd(gameObject, iTween.Hash("y", -1f*(int)WeaponController.weaponsList[UserPrefs.selectedWeapons[0]-1].defaultStabilty/100f,
																	 "time", 1.5f, "onComplete", "MoveUp", "onCompleteTarget", gameObject,
																	 "easeType", iTween.EaseType.easeInOutSine));
	}
}
