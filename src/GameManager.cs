using UnityEngine;

/// <summary>
/// Keeps the game state (current and previous), plays the sounds and music, and spends the purse.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
    public enum GameState
    {
        MAINMENU,
        MISSIONSSCREEN,
        STORE,
        BANKSCREEN,
        LEVELSETTINGS,
        REFILLENERGY,
        LOCKEDMISSION,
        LEVELUP,
        GAMEPLAY,
        LASTBULLETANIMATION,
        LEVELFAIL
    }

    /// <summary>
    /// The MUTE/UNMUTE values switch a source and save the switches; every other value is a clip under "Sounds/".
    /// </summary>
    public enum SoundState
    {
        BUTTONCLICKSOUND,
        BUBBLEPOP,
        REFILLENERGY,
        LEVELUP,
        ENEMYDEATHSOUND,
        PLAYERDEATHSOUND,
        LIONATTACKBG,
        THUNDER,
        THUNDERANDRAIN,
        GAMEPLAYSOUND,
        MUTESOUND,
        UNMUTESOUND,
        MUTEMUSIC,
        UNMUTEMUSIC
    }

    private const int REMOVE_ADS_PACKAGE_NO = 19;

    private GameState currentGameState;
    private GameState previousGameState;
    private AudioSource soundSource;
    private AudioSource musicSource;

    void Awake()
    {
        soundSource = gameObject.AddComponent<AudioSource>();
        soundSource.mute = !UserPrefs.isSoundEnabled;
        musicSource = gameObject.AddComponent<AudioSource>();
        musicSource.mute = !UserPrefs.isMusicEnabled;
    }

    public void SetCurrentGameState(GameState state)
    {
        previousGameState = currentGameState;
        currentGameState = state;
    }

    public void SetPreviousGameState(GameState state)
    {
        previousGameState = state;
    }

    public GameState GetCurrentGameState()
    {
        return currentGameState;
    }

    public GameState GetPreviousGameState()
    {
        return previousGameState;
    }

    public void ChangeState(GameState state)
    {
        SetCurrentGameState(state);
    }

    public void ChangeState(SoundState state)
    {
        switch (state)
        {
            case SoundState.MUTESOUND:
            case SoundState.UNMUTESOUND:
                soundSource.mute = state == SoundState.MUTESOUND;
                UserPrefs.Save();
                break;
            case SoundState.MUTEMUSIC:
            case SoundState.UNMUTEMUSIC:
                musicSource.mute = state == SoundState.MUTEMUSIC;
                UserPrefs.Save();
                break;
            case SoundState.GAMEPLAYSOUND:
            case SoundState.THUNDERANDRAIN:
                // Background loops go on the music source.
                if (UserPrefs.isMusicEnabled)
                {
                    musicSource.clip = LoadSound(state);
                    musicSource.loop = true;
                    musicSource.Play();
                }
                break;
            default:
                if (UserPrefs.isSoundEnabled)
                {
                    soundSource.PlayOneShot(LoadSound(state));
                }
                break;
        }
    }

    public void ChangeState(SoundState sound, GameState state)
    {
        ChangeState(sound);
        ChangeState(state);
    }

    AudioClip LoadSound(SoundState state)
    {
        return Resources.Load("Sounds/" + state) as AudioClip;
    }

    public bool SubtractEnergy(float amount)
    {
        if (UserPrefs.userEnergy < amount)
        {
            return false;
        }
        UserPrefs.userEnergy -= amount;
        UserPrefs.Save();
        return true;
    }

    /// <summary>
    /// The out-of-cash screen is not in this code, so showOutOfCash changes nothing.
    /// </summary>
    public bool SubtractCash(int amount, bool showOutOfCash)
    {
        return Spend(ref UserPrefs.totalCash, amount);
    }

    public bool SubtarctSkulls(int amount)
    {
        return Spend(ref UserPrefs.totalSkulls, amount);
    }

    // Takes the amount and saves when the purse holds it; a short purse is left as it is.
    bool Spend(ref int purse, int amount)
    {
        if (purse < amount)
        {
            return false;
        }
        purse -= amount;
        UserPrefs.Save();
        return true;
    }

    /// <summary>
    /// Fills energy to 100; the energy bar animates from the old value, as the refill screen's does.
    /// </summary>
    public void RefillEnergy()
    {
        GameObject.Find("energyBtn").GetComponent<EnergyEventListner>().SetEnergyBarWithAnimation(UserPrefs.userEnergy, 100);
        UserPrefs.userEnergy = 100;
        UserPrefs.Save();
    }

    public void SubmitAchievement()
    {
        if (UserPrefs.isFbFan)
        {
            ReportAchievement(Constants.ACIDFBFAN);
        }
        if (UserPrefs.isTwitterAnnouncer)
        {
            ReportAchievement(Constants.ACIDTWITTERANNOUNCER);
        }
    }

    void ReportAchievement(string achievementId)
    {
        Social.ReportProgress(achievementId, 100.0, delegate(bool success)
        {
            Debug.Log("Achievement " + achievementId + " reported: " + success);
        });
    }

    /// <summary>
    /// Only the remove-ads package is bought here; the store screens that sell the other packages
    /// are not in this code.
    /// </summary>
    public void PurchasePackage(int packageNo)
    {
        if (packageNo == REMOVE_ADS_PACKAGE_NO && InAppBilling.Purchase(Constants.REMOVEADS))
        {
            UserPrefs.isAdsRemoved = true;
            UserPrefs.Save();
        }
    }
}
