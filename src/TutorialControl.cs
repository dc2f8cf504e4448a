/*
 * Steps the player through a scripted tutorial kept as a state machine in currentState.
 * ChangeState applies what the current state shows: it moves and relabels the text pop-up, reveals
 * the zoom and fire buttons, shows the lion and logs design events through GAManager. FixedUpdate
 * advances the timed opening steps. SetState moves to any state after a one-second coroutine
 * delay, and because ChangeState is private, ZOOMSLIDER, FIRE, SHOOTTOEND, SOFTSPOTSHOT and DONE
 * are reached from outside only through SetState. Both OnEnable and Start put it back in RESET.
 */
using UnityEngine;
using System.Collections;

public class TutorialControl : SingeltonBase<TutorialControl>
{
    public enum TutorialState
    {
        WELCOME,
        SWIPE,
        ZOOM,
        ZOOMSLIDER,
        FIRE,
        FINDLION,
        BODYSHOT,
        SOFTSPOTSHOT,
        RESET,
        DONE,
        DUMMY,
        SHOOTTOEND
    }
    public Transform defaultPosition;
    public Transform zoomBtnPosition;
    public Transform zoomSliderPosition;
    public Transform fireBtnPosition;

    public GameObject textPopUpSprite;
    public tk2dTextMesh tutorialLabel;
    public GameObject softSpotShotSprite;
    public tk2dUIItem okBtn;
    public GameObject lion;
    public GameObject zoomBtn, fireBtn;
    public TutorialState currentState;
    private TutorialState previousState;

    /// <summary>
    /// Static, so these flags are shared by every instance and readable without one; WELCOME sets
    /// both, and DONE clears only isTutorialPlaying.
    /// </summary>
    public static bool isTutorialPlaying = false;
    public static bool isInTutorial;
    public bool isWelcome = true;
    /// <summary>
    /// Time.time when the current timed step began, or asked for the next; each FixedUpdate
    /// threshold is measured from it.
    /// </summary>
    float time;
    /// <summary>
    /// Set the first time SOFTSPOTSHOT runs and never cleared in this class, so later entries into
    /// that state do nothing for this instance.
    /// </summary>
    bool ignoreChange = false;

	void OnEnable()
	{
        okBtn.OnClick += OkBtnAction;
        // GameObject.Find matches by name and only among active objects; WELCOME later hides the
        // lion and FINDLION shows it again.
        lion = GameObject.Find("tutorialLion");
        // New players start without the zoom and fire buttons, and the ZOOM and FIRE steps turn
        // them back on.
        if(!UserPrefs.isTutorialCompleted)
        {
            zoomBtn.SetActive(false);
            fireBtn.SetActive(false);
        }
        currentState = TutorialState.RESET;
        ChangeState();
	}
	
	void OnDisable()
    {
        okBtn.OnClick -= OkBtnAction;
    }

    void Start()
    {
        currentState = TutorialState.RESET;
        ChangeState();
        // Start runs after the first OnEnable, so the 1.5 s auto-start wait counts from this
        // stamp.
        time = Time.time;
    }

    void FixedUpdate()
    {
        // Only a player who has not finished the tutorial starts it by itself, 1.5 s after Start.
        // WELCOME then lasts 2.5 s and SWIPE 4 s, each counted from the step's own time stamp. A
        // timed step restarts its clock when it asks for the next, so it asks once in the 1 s the
        // change takes to land.
        if (!UserPrefs.isTutorialCompleted && currentState == TutorialState.RESET && Time.time > time + 1.5f)
        {
            currentState = TutorialState.WELCOME;
            ChangeState();
            isWelcome = false;
        }
        else if (currentState == TutorialState.WELCOME && Time.time > time + 2.5f)
        {
            time = Time.time;
            SetState(TutorialState.SWIPE);
        }
        else if (currentState == TutorialState.SWIPE && Time.time > time + 4.0f)
        {
            time = Time.time;
            SetState(TutorialState.ZOOM);
        }
        else if (currentState == TutorialState.FINDLION && Time.time > time + 2.0f)
        {
            time = Time.time;
            SetState(TutorialState.BODYSHOT);
        }
        else if (isWelcome && isTutorialPlaying)
        {
            currentState = TutorialState.WELCOME;
            ChangeState();
            isWelcome = false;
        }
    }

    public void SetState(TutorialState state)
    {
        StartCoroutine(DelayBeforeChangingState(state));
    }

    IEnumerator DelayBeforeChangingState(TutorialState state)
    {
        // WaitForSeconds runs on scaled time, so while Time.timeScale is 0 the change waits; until
        // then currentState keeps its old value.
        yield return new WaitForSeconds(1.0f);
        previousState = currentState;
        currentState = state;
        ChangeState();
    }

    void ChangeState()
    {
        switch (currentState)
        {
            case TutorialState.WELCOME:
                isTutorialPlaying = true;
                isInTutorial = true;
                // Completion is saved as soon as the tutorial begins, so the auto-start branch in
                // FixedUpdate does not fire again even if the player quits midway.
                UserPrefs.isTutorialCompleted = true;
                UserPrefs.Save();
                lion.SetActive(false);
                // Restamps the clock. For example, a WELCOME entered at 11.6 s asks for SWIPE
                // after 14.1 s, and SWIPE lands at 15.1 s and restamps, so ZOOM is asked for after
                // 19.1 s and shown at 20.1 s.
                time = Time.time;
                textPopUpSprite.SetActive(true);
                textPopUpSprite.transform.position = defaultPosition.position;
                tutorialLabel.text = "Welome to the jungle";
                GAManager.Instance.LogDesignEvent("Tutorial:Started");
                break;
            case TutorialState.SWIPE:
                time = Time.time;
                tutorialLabel.text = "Swipe in any direction to aim";
                break;
            case TutorialState.ZOOM:
                GAManager.Instance.LogDesignEvent("Tutorial:SwipeDone");
                zoomBtn.SetActive(true);
                textPopUpSprite.transform.position = zoomBtnPosition.position;
                tutorialLabel.text = "Tap to zoom";
                break;
            case TutorialState.ZOOMSLIDER:
                GAManager.Instance.LogDesignEvent("Tutorial:ZoomButtonPressed");
                textPopUpSprite.transform.position = zoomSliderPosition.position;
                tutorialLabel.text = "Slide to adjust zoom";
                break;
            case TutorialState.FIRE:
                GAManager.Instance.LogDesignEvent("Tutorial:ZoomSliderDone");
                fireBtn.SetActive(true);
                textPopUpSprite.transform.position = fireBtnPosition.position;
                tutorialLabel.text = "Tap to shoot";
                break;
            case TutorialState.RESET:
                textPopUpSprite.SetActive(false);
                softSpotShotSprite.SetActive(false);
                break;
            case TutorialState.DONE:
                GAManager.Instance.LogDesignEvent("Tutorial:SecondAnimalKilled");
                textPopUpSprite.SetActive(true);
                textPopUpSprite.transform.position = defaultPosition.position;
                tutorialLabel.text = "Happy Hunting";
                GAManager.Instance.LogDesignEvent("Tutorial Finished");
                isTutorialPlaying = false;
                break;
            case TutorialState.DUMMY:
                // FixedUpdate has no branch for DUMMY, so the tutorial rests here until SetState
                // is called again.
                time = Time.time;
                break;
            case TutorialState.FINDLION:
                GAManager.Instance.LogDesignEvent("Tutorial:FirstAnimalShot");
                // Zoom is switched off through the HUD toggle before the lion appears; FixedUpdate
                // asks for BODYSHOT 2 s after the stamp below, and it shows 1 s later.
                if (SoldierCameraCS.isZoomActive())
                {
                    GameObject.FindWithTag("Hud").GetComponent<HudControl>().ToggleZoom();
                }
                time = Time.time;
                lion.SetActive(true);
                textPopUpSprite.transform.position = defaultPosition.position;
                tutorialLabel.text = "Find another Animal";
                break;
            case TutorialState.BODYSHOT:
                textPopUpSprite.transform.position = defaultPosition.position;
                tutorialLabel.text = "Take a body shot";
                break;
            case TutorialState.SHOOTTOEND:
                GAManager.Instance.LogDesignEvent("Tutorial:SecondAnimalMissedHeartShot");
                textPopUpSprite.SetActive(true);
                textPopUpSprite.transform.position = defaultPosition.position;
                tutorialLabel.text = "Kill the Animal to complete training";
                break;
            case TutorialState.SOFTSPOTSHOT:
                if (!ignoreChange)
                {
                    // Freezing time also halts FixedUpdate and any pending SetState delay until
                    // OkBtnAction restores the scale.
                    Time.timeScale = 0.0f;
                    GAManager.Instance.LogDesignEvent("Tutorial:SecondAnimalShot");
                    textPopUpSprite.SetActive(false);
                    softSpotShotSprite.SetActive(true);
                    ignoreChange = true;
                    GAManager.Instance.LogDesignEvent("Tutorial Finished");
                }
                break;
        }
    }

    void OkBtnAction()
    {
        softSpotShotSprite.SetActive(false);
        
        // The scale must be restored before SetState, since the one-second delay to DUMMY counts
        // scaled time and would never end at 0.
        Time.timeScale = 1.0f;
        SetState(TutorialState.DUMMY);
    }
}
