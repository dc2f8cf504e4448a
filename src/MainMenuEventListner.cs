/*
 * Runs the main menu screen. When enabled, it fills the labels with the saved cash, skull and
 * level counts and hooks a handler to each button; when disabled, it unhooks them. Most handlers
 * play the click sound through GameManager and move to another game state or menu, hiding the
 * tagged 3D menu object when one was found. The social and more-games handlers set a flag where
 * needed and open an external page.
 */
using UnityEngine;

public class MainMenuEventListner : MonoBehaviour
{
    public tk2dUIItem playBtn, storeBtn, settingsBtn, moreGamesBtn, fbBtn, twtBtn, energyBtn, addCoinBtn;
    public tk2dTextMesh cashLabel, coinLabel, levelLabel;

    /// <summary>
    /// Cached by the tag lookup in OnEnable and null when no active object carries that tag, which
    /// is why every handler checks it before hiding it.
    /// </summary>
    private GameObject mainMenu3d;

    void Start()
    {
        // Each object with the enemy tag must carry an AnimalController, or GetComponent returns
        // null and the call throws, ending the loop for the rest.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(ConstantStrings.EnemyTag);
        foreach (GameObject enemy in enemies)
        {
            enemy.GetComponent<AnimalController>().InitializeStandAloneEnemy();
        }
    }
    public void ShowFacebook()
    {
        UserPrefs.isFbFan = true;
        GameManager.Instance.SubmitAchievement();
        Application.OpenURL("https://www.facebook.com/SampleDevHouse");
    }

    public void ShowTwitter()
    {
        UserPrefs.isTwitterAnnouncer = true;
        GameManager.Instance.SubmitAchievement();
        Application.OpenURL("https://twitter.com/SampleDevHouse");
    }

    public void MoreGames()
    {
        // The Amazon build opens its own store scheme; every other build goes to the Play Store
        // developer page.
        if (UserPrefs.isAmazonBuild)
        {
            Application.OpenURL("amzn://apps/android?s=com.sampledevhouse");
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Dev+House");
        }
    }

    void OnEnable()
    {
        mainMenu3d = GameObject.FindWithTag("MainMenu3D");
        if (mainMenu3d != null)
        {
            mainMenu3d.SetActive(true);
        }

        cashLabel.text = UserPrefs.totalCash.ToString();
        coinLabel.text = UserPrefs.totalSkulls.ToString();
        levelLabel.text = UserPrefs.levelNo.ToString();

        // Removing the same handlers in OnDisable keeps one subscription per enable; without it
        // each re-enable would add another, and one tap would run the action several times.
        playBtn.OnClick += PlayBtnAction;
        storeBtn.OnClick += StoreBtnAction;
        settingsBtn.OnClick += SettingBtnAction;
        moreGamesBtn.OnClick += MoreGamesBtnAction;
        fbBtn.OnClick += FbBtnAction;
        twtBtn.OnClick += TwtBtnAction;
        energyBtn.OnClick += EnergyBtnAction;
        addCoinBtn.OnClick += AddCoinBtnAction;
    }
    void OnDisable()
    {
        playBtn.OnClick -= PlayBtnAction;
        storeBtn.OnClick -= StoreBtnAction;
        settingsBtn.OnClick -= SettingBtnAction;
        moreGamesBtn.OnClick -= MoreGamesBtnAction;
        fbBtn.OnClick -= FbBtnAction;
        twtBtn.OnClick -= TwtBtnAction;
        energyBtn.OnClick -= EnergyBtnAction;
        addCoinBtn.OnClick -= AddCoinBtnAction;
    }

    void PlayBtnAction()
    {
        // A player who has finished the tutorial hears the click and goes to the next menu;
        // otherwise SkipNextMenu runs with no sound. The 3D menu is hidden in both cases.
        if (UserPrefs.isTutorialCompleted)
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            MenuManager.Instance.SwitchNextMenu();
        }
        else
        {
            MenuManager.Instance.SkipNextMenu();
        }
        if (mainMenu3d != null)
        {
            mainMenu3d.SetActive(false);
        }
    }

    void StoreBtnAction()
    {
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        if (mainMenu3d != null)
        {
            mainMenu3d.SetActive(false);
        }
    }

    void SettingBtnAction()
    {
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        // The state is set before the prefab is instantiated from Resources, so it is already
        // LEVELSETTINGS when the new screen's own OnEnable runs.
        GameManager.Instance.SetCurrentGameState(GameManager.GameState.LEVELSETTINGS);
        Instantiate(Resources.Load("Menus/SettingsScreen"));
        
    }

    void MoreGamesBtnAction()
    {
        MoreGames();
    }

    void FbBtnAction()
    {
        ShowFacebook();
    }

    void TwtBtnAction()
    {
        ShowTwitter();
    }

    void AddCoinBtnAction()
    {
        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
        if (mainMenu3d != null)
        {
            mainMenu3d.SetActive(false);
        }
    }

    void EnergyBtnAction()
    {
        // Only energy below 100 opens the refill screen; at 100 or more the tap does nothing, not
        // even the click sound.
        if (UserPrefs.userEnergy < 100)
        {
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            GameManager.Instance.SetCurrentGameState(GameManager.GameState.REFILLENERGY);
            Instantiate(Resources.Load("Menus/RefillEnergyScreen"));
        }
    }
}
