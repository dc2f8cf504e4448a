/*
 * Drives the energy refill popup: enabling it fills the labels and subscribes both buttons, and
 * disabling it unsubscribes them. Both handlers act only in the REFILLENERGY state, restore the
 * previous state and destroy the popup. A refill costs 10 skulls, sets energy to 100 and saves;
 * then, depending on whether the popup came from the missions screen or a failed level, it spends
 * the current mission's energy and either advances the menu or reloads the scene.
 */
using UnityEngine;

public class RefillEnergyEventListner : MonoBehaviour
{

    public tk2dUIItem refillBtn;
    public tk2dUIItem cancelBtn;
    public tk2dTextMesh goldLabel;
    public tk2dTextMesh goldLabel2;
    public tk2dTextMesh minLabel;

    void OnEnable()
    {

        goldLabel.text = "10";
        goldLabel2.text = "10";
        // Minutes shown are twice the missing energy: energy 70 gives round(30 × 2) = 60.
        minLabel.text = (Mathf.Round((100 - UserPrefs.userEnergy) * 2)).ToString();
        // Subscribing here and unsubscribing in OnDisable keeps one handler per button, so
        // re-enabling the popup does not double each click.
        refillBtn.OnClick += RefillBtnAction;
        cancelBtn.OnClick += CancelBtnAction;

    }


    void OnDisable()
    {
        refillBtn.OnClick -= RefillBtnAction;
        cancelBtn.OnClick -= CancelBtnAction;

    }

    void RefillBtnAction()
    {
        if (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.REFILLENERGY)
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            // The previous state is restored first, so the later checks compare against where the
            // popup was opened from, MISSIONSSCREEN or LEVELFAIL, not REFILLENERGY.
            GameManager.Instance.SetCurrentGameState(GameManager.Instance.GetPreviousGameState());
            // Destroy takes effect at the end of the frame, so the rest of this handler still
            // runs; if the skulls cannot be paid, the popup closes with no refill.
            Destroy(GameObject.FindGameObjectWithTag("RefillEnergy"));
            if (GameManager.Instance.SubtarctSkulls(10))
            {
                GameManager.Instance.ChangeState(GameManager.SoundState.REFILLENERGY);
                try
                {
                    // This runs before userEnergy is set to 100, so the bar animates from the old
                    // value; a failure is only logged, and the refill still goes ahead.
                    GameObject.Find("energyBtn").GetComponent<EnergyEventListner>().SetEnergyBarWithAnimation(UserPrefs.userEnergy, 100);
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Exception caught " + e);

                }
                UserPrefs.userEnergy = 100;
                UserPrefs.energyRefillCount++;

                // Computed after energy is set to 100, so the result is (100 − 100) × 120 = 0.
                UserPrefs.timeToRefill = (100 - UserPrefs.userEnergy) * 120f;
                UserPrefs.Save();
                if (MissionScreenEventListner.refillEnergy && (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.MISSIONSSCREEN)
                    && GameManager.Instance.SubtractEnergy(MissionManager.mission[UserPrefs.currentMissionNo - 1].energyToConsume))
                {
                    MissionManager.ResetCurrentMissionStats();
                    MenuManager.Instance.SwitchNextMenu();
                    MissionScreenEventListner.refillEnergy = false;

                }
                else if (MissionCompleteEventListner.refillEnergy && (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.LEVELFAIL)
                    && GameManager.Instance.SubtractEnergy(MissionManager.mission[UserPrefs.currentMissionNo - 1].energyToConsume))
                {
                    Destroy(GameObject.FindWithTag("MissionFailed"));
                    UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
                    GameManager.Instance.ChangeState(GameManager.SoundState.GAMEPLAYSOUND, GameManager.GameState.GAMEPLAY);
                    // Reset to 1 so the reloaded level runs at normal speed.
                    Time.timeScale = 1;
                    MissionCompleteEventListner.refillEnergy = false;
                }
            }


        }

    }

    void CancelBtnAction()
    {

        if (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.REFILLENERGY)
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            GameManager.Instance.SetCurrentGameState(GameManager.Instance.GetPreviousGameState());
            Destroy(GameObject.FindGameObjectWithTag("RefillEnergy"));
            // Cancel spends nothing; it only closes the popup and clears the missions-screen
            // refill flag.
            MissionScreenEventListner.refillEnergy = false;
        }
    }

}
