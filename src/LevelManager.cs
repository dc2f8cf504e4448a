/*
 * Defines the player's experience ranks and uses them in three roles, chosen by the GameObject's
 * tag, name or flag. A level-up screen shows the current rank and its skull reward. A persistent
 * manager keeps the table across scene loads. A progress bar stretches to show experience toward
 * the next rank. IsLevelUp works out the rank from total experience, awards that rank's cash and
 * skulls, unlocks areas and saves.
 */
using UnityEngine;

/// <summary>
/// One rank: the experience needed to enter it, plus the cash and skulls paid on reaching it.
/// </summary>
class Level
{
    public string title;
    public float xp;
    public int skulls;
    public int cash;

    public Level(string title ,int xp, int cash , int skulls)
    {
        this.title = title;   
        this.xp = xp;
        this.skulls = skulls;
        this.cash = cash;
    }
}

public class LevelManager : MonoBehaviour {

    /// <summary>
    /// Index i holds rank i+1; the last entry serves only as the upper bound of the rank before it.
    /// </summary>
    Level[] levels = new Level[11];
    public bool isProgressBar = false; 
    public tk2dUIItem doneBtn;
    public tk2dTextMesh levelNoLabel;
    public tk2dTextMesh levelNoLabel2;
    public tk2dTextMesh levelNoLabel3;
    public tk2dTextMesh rewardLabel;
    public tk2dTextMesh rewardLabel2;
    public tk2dTextMesh rewardLabel3;
    /// <summary>
    /// Set when the component is created, so Update rescales the bar only after the rank changes.
    /// </summary>
    private int previousLevel = UserPrefs.levelNo;

    void Start () 
    {
        InititalizeLevels();

        if(gameObject.CompareTag("LevelUpScreen"))
        {
            levelNoLabel.text = UserPrefs.levelNo.ToString();
            levelNoLabel2.text = UserPrefs.levelNo.ToString();
            levelNoLabel3.text = UserPrefs.levelNo.ToString();
            // Shows the reward of the current rank, which IsLevelUp already paid out.
            rewardLabel.text = levels[UserPrefs.levelNo-1].skulls.ToString();
            rewardLabel2.text = levels[UserPrefs.levelNo-1].skulls.ToString();
            rewardLabel3.text = levels[UserPrefs.levelNo-1].skulls.ToString();
        }
        else if(gameObject.name == "LevelManager")
        {
             DontDestroyOnLoad(this);
        }
        else if(isProgressBar)
        {
            SetProgressBar();
        }
	}
	
	void Update () 
    {
        if(isProgressBar && previousLevel != UserPrefs.levelNo)
        {
	        SetProgressBar();
            previousLevel = UserPrefs.levelNo;
        }
    }

    void InititalizeLevels()
    {
        levels[0] = new Level("Novice",0,0,0);
        levels[1] = new Level("Apprentice",150,250,2);
        levels[2] = new Level("Shooter",450,250,2);
        levels[3] = new Level("Killer",750,250,2);
        levels[4] = new Level("Hunter",1100,250,3);
        levels[5] = new Level("Sweeper",1500,250,3);
        levels[6] = new Level("Mechanic",2000,250,3);
        levels[7] = new Level("Sniper",2500,250,5);
        levels[8] = new Level("Specialist",3200,250,5);
        levels[9] = new Level("Guardian",4000,250,5);
        levels[10] = new Level("Dumy",65000,250,3);
     }

    public bool IsLevelUp()
    {
        string levelTitle = UserPrefs.levelTitle;
        int levelNo = UserPrefs.levelNo;

        // Finds the pair of thresholds that brackets totalXp; for example, 500 lies in [450, 750),
        // so i is 2 and the rank is 3, "Shooter". If no pair matches (65000 or more), the stored
        // rank is kept.
        for(int i = 0 ; i < levels.Length - 1 ; i++)
        {
            if(UserPrefs.totalXp >= levels[i].xp && UserPrefs.totalXp < levels[i + 1].xp)
            {
                levelTitle = levels[i].title;
                levelNo = i+1;
                break;
            }
        }

        if(UserPrefs.levelNo != levelNo)
        {
            UserPrefs.levelNo = levelNo;
            UserPrefs.levelTitle = levelTitle;
            // Only the reward of the rank reached is added, even if several ranks were passed at
            // once.
            UserPrefs.totalCash += levels[levelNo - 1 ].cash;
            UserPrefs.totalSkulls += levels[levelNo - 1 ].skulls;

            // Reaching or passing ranks three and six each appends one area to the unlocked list
            // once; this needs a MissionsScreen-tagged object present or the lookup fails.
            if(levelNo >= 3 && !MissionScreenEventListner.IsEpisodeUnlocked(2))
            {
                UserPrefs.unlockedLevels[UserPrefs.unlockedLevelsCount] = 2;
                UserPrefs.unlockedLevelsCount++;
                GameObject.FindWithTag("MissionsScreen").GetComponent<MissionScreenEventListner>().SetLockedSpriteStatus();
            }
            if(levelNo >= 6 && !MissionScreenEventListner.IsEpisodeUnlocked(3))
            {
                UserPrefs.unlockedLevels[UserPrefs.unlockedLevelsCount] = 3;
                UserPrefs.unlockedLevelsCount++;
                GameObject.FindWithTag("MissionsScreen").GetComponent<MissionScreenEventListner>().SetLockedSpriteStatus();
            }

            UserPrefs.Save();

            return true;
        }
        return false;
    }

    void SetProgressBar()
    {
        // Divides by the next rank's threshold and scales by 26, so at rank 3 with 600 xp the
        // width is 600 / 750 * 26 = 20.8. IsLevelUp yields at most rank 10, which keeps
        // levels[levelNo] inside the 11 entries.
        transform.localScale = new Vector3( UserPrefs.totalXp / levels[ UserPrefs.levelNo ].xp * 26f , 1 , 1);
    }

    void OnEnable()
    {
        // Only the level-up screen has a done button, so only it subscribes; OnDisable removes the
        // same handler to avoid duplicate calls.
        if(gameObject.CompareTag("LevelUpScreen"))
        {
            doneBtn.OnClick += DoneBtnAction;
        }
    }
    
    void OnDisable()
    {
        if(gameObject.CompareTag("LevelUpScreen"))
        {
            doneBtn.OnClick -= DoneBtnAction;
        }
    }

    void DoneBtnAction()
    {
        // Ignores clicks unless the game is in the level-up state. It then removes the screen,
        // frees its assets, plays the click sound and returns to the state that came before.
        if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELUP)
        {
            Destroy(GameObject.FindGameObjectWithTag("LevelUpScreen"));
            Resources.UnloadUnusedAssets();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GameManager>.Instance.SetCurrentGameState(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
        }
    }
}
