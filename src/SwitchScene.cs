/*
 * On scene start, resets time scale to 1, instantiates one menu prefab from Resources, sets the
 * matching GameManager state and MenuManager.currentMenu, then shows an ad.
 */
using UnityEngine;

public class SwitchScene : MonoBehaviour
{

    /// <summary>
    /// Read once in Start and cleared there, so setting it true affects only the next load of this
    /// scene.
    /// </summary>
    public static bool loadStoreMenu = false;

    void Start()
    {
        // Time.timeScale is global and survives scene loads, so a value left by an earlier scene
        // would otherwise carry over.
        Time.timeScale = 1;

        // Priority: the store flag wins, then an unfinished tutorial shows the main menu,
        // otherwise the missions screen.
        if (loadStoreMenu)
        {
            Instantiate(Resources.Load("Menus/StoreMenu"));
            GameManager.Instance.SetCurrentGameState(GameManager.GameState.STORE);
            GameManager.Instance.SetPreviousGameState(GameManager.GameState.MISSIONSSCREEN);
            loadStoreMenu = false;
            MenuManager.Instance.currentMenu = 1;

        }
        else if (!UserPrefs.isTutorialCompleted)
        {
            Instantiate(Resources.Load("Menus/MainMenu"));
            GameManager.Instance.SetCurrentGameState(GameManager.GameState.MAINMENU);
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            MenuManager.Instance.currentMenu = 0;
        }
        else
        {
            Instantiate(Resources.Load("Menus/MissionsScreen"));
            GameManager.Instance.SetCurrentGameState(GameManager.GameState.MISSIONSSCREEN);
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            // The missions screen is flagged to animate only after a completed mission.
            if (UserPrefs.isMissionCompleted)
            {
                UserPrefs.animateMissionScreen = true;
            }
            MenuManager.Instance.currentMenu = 1;
        }

        // Runs on every path, after the menu is set up.
        AdsManager.Instance.DisplayAd();
    }

    void Update()
    {
    }
}
