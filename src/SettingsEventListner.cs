/*
 * Drives the settings panel. OnEnable hooks the five buttons and sets the sound and music labels,
 * and OnDisable unhooks them. Each label names the action a tap would take, so it reads "Off"
 * while that setting is on. The toggles flip UserPrefs flags and pass mute or unmute to
 * GameManager. Cancel restores the previous game state and destroys the object tagged settings,
 * and remove-ads requests a purchase of package 19.
 */
using UnityEngine;

public class SettingsEventListner : MonoBehaviour
{
	/// <summary>
	/// Package number that the remove-ads button passes to GameManager.PurchasePackage.
	/// </summary>
	private const int REMOVE_ADS_PACKAGE_NO = 19;

	public tk2dUIItem soundBtn;
	public tk2dUIItem musicBtn;
	public tk2dUIItem tutorialBtn;
	public tk2dUIItem cancelBtn;
	public tk2dUIItem removeAdsBtnOrignal;
	
	public tk2dTextMesh[] soundsLabel;
	public tk2dTextMesh[] musicLabel;

	void OnEnable ()
	{
		soundBtn.OnClick += SoundBtnAction;
		musicBtn.OnClick += MusicBtnAction;
		tutorialBtn.OnClick += TutorialBtnAction;
		cancelBtn.OnClick += CancelBtnAction;
		removeAdsBtnOrignal.OnClick += RemoveAdsBtnAction;

		foreach (tk2dTextMesh item in soundsLabel) 
		{
			if(UserPrefs.isSoundEnabled)
			{
				item.text = "Sounds Off";
			}
			else
			{
				item.text = "Sounds On";
			}
		}

		foreach (tk2dTextMesh item in musicLabel) 
		{
			if(UserPrefs.isMusicEnabled)
			{
				item.text = "Music Off";
			}
			else
			{
				item.text = "Music On";
			}
		}
	}
	
	void OnDisable ()
	{
		soundBtn.OnClick -= SoundBtnAction;
		musicBtn.OnClick -= MusicBtnAction;
		tutorialBtn.OnClick -= TutorialBtnAction;
		cancelBtn.OnClick -= CancelBtnAction;
		removeAdsBtnOrignal.OnClick -= RemoveAdsBtnAction;
	}
	
	void SoundBtnAction()
	{
		UserPrefs.isSoundEnabled = !UserPrefs.isSoundEnabled;
		
		// The click sound is requested only after unmuting; muting plays no click.
		if(UserPrefs.isSoundEnabled)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

			foreach (tk2dTextMesh item in soundsLabel) 
			{
				item.text = "Sounds Off";
			}
		}
		else if(!UserPrefs.isSoundEnabled)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);

			foreach (tk2dTextMesh item in soundsLabel) 
			{
				item.text = "Sounds On";
			}
		}
	}
	
	/// <summary>
	/// Same toggle pattern as sound, using the music flag and the music labels.
	/// </summary>
	void MusicBtnAction()
	{
		UserPrefs.isMusicEnabled = !UserPrefs.isMusicEnabled;
		if(UserPrefs.isMusicEnabled)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTEMUSIC);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

			foreach (tk2dTextMesh item in musicLabel) 
			{
				item.text = "Music Off";
			}
		}
		else if(!UserPrefs.isMusicEnabled)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTEMUSIC);

			foreach (tk2dTextMesh item in musicLabel) 
			{
				item.text = "Music On";
			}
		}
	}

	void TutorialBtnAction()
	{
		UserPrefs.isTutorialCompleted = false;
		TutorialControl.isTutorialPlaying = true;
		SingeltonBase<MenuManager>.Instance.SkipNextMenu();
	}
	
	void CancelBtnAction()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GameManager>.Instance.SetCurrentGameState(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
		Destroy(GameObject.FindGameObjectWithTag("settings"));
	}
	
	void RemoveAdsBtnAction ()
	{
		SingeltonBase<GameManager>.Instance.PurchasePackage(REMOVE_ADS_PACKAGE_NO);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
	}
}
