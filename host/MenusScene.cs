/*
 * Builds the menu scene, the menu prefabs and the effect prefabs from code. BuildScene places the
 * scene-wide managers, a 3D backdrop with a character, an object whose Animator starts disabled,
 * and a menu camera given an end pose to pan to. The screens are prefabs under Menus/. Each is a
 * tagged root whose listener gets its buttons, labels and sprites from freshly built children.
 * PurseLabel and EnergyButton give the main menu and the missions screen the same cash, gold,
 * level and energy widgets. The effects list feeds both RegisterPrefabs and HostGame.Show.
 */
using UnityEngine;

/// <summary>
/// Scene "MenusScene" and the menu prefabs under "Menus/", built in code as the editor would have
/// saved them. Buttons are named as the listener fields they fill, so "tap playBtn" finds them.
/// </summary>
public static class MenusScene
{
    /// <summary>
    /// Each name gives the prefab path Effects/NAME and the root name NAMEEffect. For example,
    /// "Blood" gives "Effects/Blood", which builds "BloodEffect".
    /// </summary>
    public static readonly string[] effects = { "Blood", "Dirt", "Concrete", "Water", "Explosion", "EnergyBubbles" };

    public static void BuildScene()
    {
        // Made before SwitchScene so that its Start has filled the ranks before the missions
        // screen asks for a level-up.
        Build.Object("LevelManager", null).AddComponent<LevelManager>();
        Build.Object("SwitchScene", null).AddComponent<SwitchScene>();
        Build.Object("TapStreamManager", null).AddComponent<TapStreamManager>();
        Build.Object("ScreenShot", null).AddComponent<ScreenShot>();

        GameObject backdrop = Build.Object("MainMenu3D", null, "MainMenu3D");
        // The backdrop animal has no destination and its pace stays 0, so its Update returns at
        // once and it stays put.
        LevelScene.Character("menuAnimal", backdrop, 0, 0, 20);
        GameObject delayed = Build.Object("menuIntroAnimator", null);
        delayed.AddComponent<Animator>().enabled = false;
        delayed.AddComponent<DisableComponent>();

        // The camera starts at (0,2,-20). The pan end sits at (10,4,-5), pitched 10 degrees and
        // turned 30 degrees. The menu camera has no MainCamera tag.
        GameObject menuCamera = Build.Object("MenuCamera", null, null, 0, 2, -20);
        menuCamera.AddComponent<Camera>();
        GameObject panEnd = Build.Object("MenuCameraEnd", null, null, 10, 4, -5);
        panEnd.transform.localRotation = Quaternion.Euler(10, 30, 0);
        menuCamera.AddComponent<PanCamera>().finalPostion = panEnd;
        Build.Object("loadingSpinner", null).AddComponent<LoadingRotation>();
    }

    public static void RegisterPrefabs()
    {
        foreach (string effect in effects)
        {
            // Copied into a loop-local so that each lambda keeps its own effect name.
            string name = effect;
            EngineHost.RegisterPrefab("Effects/" + name, () =>
            {
                // Every effect is just a ParticleSystem on a root named NAMEEffect, which is the
                // name Show searches for.
                GameObject obj = Build.Object(name + "Effect", null);
                obj.AddComponent<ParticleSystem>();
                return obj;
            });
        }
        EngineHost.RegisterPrefab("Menus/MainMenu", MainMenu);
        EngineHost.RegisterPrefab("Menus/MissionsScreen", MissionsScreen);
        EngineHost.RegisterPrefab("Menus/SettingsScreen", SettingsScreen);
        EngineHost.RegisterPrefab("Menus/RefillEnergyScreen", RefillEnergyScreen);
        EngineHost.RegisterPrefab("Menus/LevelUpScreen", LevelUpScreen);
        // These screens are placeholder roots tagged with their own names, so Show lists them with
        // no labels and an empty buttons line.
        EngineHost.RegisterPrefab("Menus/LockedMissionScreen", () => Placeholder("LockedMissionScreen"));
        EngineHost.RegisterPrefab("Menus/StoreMenu", () => Placeholder("StoreMenu"));
    }

    static GameObject MainMenu()
    {
        GameObject root = Build.Object("MainMenu", null, "MainMenu");
        MainMenuEventListner menu = root.AddComponent<MainMenuEventListner>();
        GameObject top = Build.Object("TopPanel", root);
        // The panels get order values 1, 2, 3 and 3, so the left and right panels share the same
        // value.
        top.AddComponent<AnimationTop>().order = 1;
        GameObject bottom = Build.Object("BottomPanel", root);
        bottom.AddComponent<AnimationBottom>().order = 2;
        GameObject left = Build.Object("LeftPanel", root);
        left.AddComponent<AnimationLeft>().order = 3;
        GameObject right = Build.Object("RightPanel", root);
        right.AddComponent<AnimationRight>().order = 3;
        Build.Sprite("logo", root).gameObject.AddComponent<AnimationZoomOut>();

        // Exactly one of the three flags is true in each call, choosing a cash, gold or level
        // label.
        menu.cashLabel = PurseLabel("cashLabel", top, true, false, false);
        menu.coinLabel = PurseLabel("coinLabel", top, false, true, false);
        menu.levelLabel = PurseLabel("levelLabel", top, false, false, true);
        menu.energyBtn = EnergyButton(top);
        menu.addCoinBtn = Build.Button("addCoinBtn", top);
        menu.playBtn = Build.Button("playBtn", bottom);
        menu.storeBtn = Build.Button("storeBtn", bottom);
        menu.settingsBtn = Build.Button("settingsBtn", bottom);
        menu.fbBtn = Build.Button("fbBtn", left);
        menu.twtBtn = Build.Button("twtBtn", left);
        menu.moreGamesBtn = Build.Button("moreGamesBtn", right);
        return root;
    }

    static GameObject MissionsScreen()
    {
        GameObject root = Build.Object("MissionsScreen", null, "MissionsScreen");
        MissionScreenEventListner screen = root.AddComponent<MissionScreenEventListner>();
        GameObject top = Build.Object("TopPanel", root);
        top.AddComponent<AnimationTop>().order = 1;
        GameObject hunts = Build.Object("HuntsPanel", root);
        hunts.AddComponent<AnimationLeft>().order = 2;
        GameObject bottom = Build.Object("BottomPanel", root);
        bottom.AddComponent<AnimationBottom>().order = 3;

        screen.cashLabel = PurseLabel("cashLabel", top, true, false, false);
        screen.coinLabel = PurseLabel("coinLabel", top, false, true, false);
        screen.levelLabel = PurseLabel("levelLabel", top, false, false, true);
        screen.energyBtn = EnergyButton(top);
        screen.addCoinBtn = Build.Button("addCoinBtn", top);
        // A second LevelManager marked as the progress bar sits under the top panel. It is
        // separate from the scene's LevelManager and from the one on the level-up screen.
        Build.Object("ProgressBar", top).AddComponent<LevelManager>().isProgressBar = true;

        screen.serialHuntBtn = Build.Button("serialHuntBtn", hunts);
        screen.proHuntBtn = Build.Button("proHuntBtn", hunts);
        screen.trophyHuntBtn = Build.Button("trophyHuntBtn", hunts);
        // The array holds the locked sprites for episodes 2 and 3, in that order.
        screen.lockedSprites = new tk2dSprite[] { Build.Sprite("lockedEpisode2", hunts), Build.Sprite("lockedEpisode3", hunts) };

        screen.backBtn = Build.Button("backBtn", bottom);
        screen.gunShopBtn = Build.Button("gunShopBtn", bottom);
        // This drop-down is the one the "select" command finds with FindObjectOfType while the
        // missions screen is open.
        screen.levelSelection = Build.Object("levelSelection", bottom).AddComponent<tk2dUIDropDownMenu>();

        GameObject deduct = Build.Object("DeductEnergyAnimation", top);
        // The effect is the transform of the EnergyBubbles prefab loaded through Build.Asset. The
        // whole object starts inactive.
        deduct.AddComponent<InitParticleEffectWithSound>().particleEffect = Build.Asset("Effects/EnergyBubbles").transform;
        screen.DeductEnergyAnimation = Build.Inactive(deduct);
        return root;
    }

    static GameObject SettingsScreen()
    {
        // The lowercase "settings" tag is the one HostGame.screenTags uses for this screen.
        GameObject root = Build.Object("SettingsScreen", null, "settings");
        root.AddComponent<AnimationZoomOut>();
        SettingsEventListner settings = root.AddComponent<SettingsEventListner>();
        settings.soundBtn = Build.Button("soundBtn", root);
        // Each label array has one entry, a child of its own button.
        settings.soundsLabel = new tk2dTextMesh[] { Build.Label("soundsLabel", settings.soundBtn.gameObject) };
        settings.musicBtn = Build.Button("musicBtn", root);
        settings.musicLabel = new tk2dTextMesh[] { Build.Label("musicLabel", settings.musicBtn.gameObject) };
        settings.tutorialBtn = Build.Button("tutorialBtn", root);
        settings.cancelBtn = Build.Button("cancelBtn", root);
        // The object is named removeAdsBtn, not after its field, so that is the name to tap.
        settings.removeAdsBtnOrignal = Build.Button("removeAdsBtn", root);
        return root;
    }

    static GameObject RefillEnergyScreen()
    {
        GameObject root = Build.Object("RefillEnergyScreen", null, "RefillEnergy");
        root.AddComponent<AnimationZoomOut>();
        RefillEnergyEventListner refill = root.AddComponent<RefillEnergyEventListner>();
        refill.refillBtn = Build.Button("refillBtn", root);
        // It is named refillCancelBtn rather than cancelBtn so that a tap by name cannot pick the
        // settings screen's cancelBtn.
        refill.cancelBtn = Build.Button("refillCancelBtn", root);
        refill.goldLabel = Build.Label("goldLabel", root);
        refill.goldLabel2 = Build.Label("goldLabel2", root);
        refill.minLabel = Build.Label("minLabel", root);
        return root;
    }

    static GameObject LevelUpScreen()
    {
        GameObject root = Build.Object("LevelUpScreen", null, "LevelUpScreen");
        root.AddComponent<AnimationZoomOut>();
        // The level-up screen uses LevelManager as its listener, with three level labels and three
        // reward labels.
        LevelManager levelUp = root.AddComponent<LevelManager>();
        levelUp.doneBtn = Build.Button("doneBtn", root);
        levelUp.levelNoLabel = Build.Label("levelNoLabel", root);
        levelUp.levelNoLabel2 = Build.Label("levelNoLabel2", root);
        levelUp.levelNoLabel3 = Build.Label("levelNoLabel3", root);
        levelUp.rewardLabel = Build.Label("rewardLabel", root);
        levelUp.rewardLabel2 = Build.Label("rewardLabel2", root);
        levelUp.rewardLabel3 = Build.Label("rewardLabel3", root);
        return root;
    }

    /// <summary>
    /// A screen whose script is not in this code: only its art.
    /// </summary>
    static GameObject Placeholder(string name)
    {
        // The name is used both as the object name and as the tag, so it must be a defined tag, as
        // LockedMissionScreen and StoreMenu are in HostGame.screenTags.
        GameObject root = Build.Object(name, null, name);
        root.AddComponent<tk2dSprite>();
        return root;
    }

    static tk2dTextMesh PurseLabel(string name, GameObject parent, bool cash, bool gold, bool level)
    {
        tk2dTextMesh label = Build.Label(name, parent);
        UpdateCashAndGold update = label.gameObject.AddComponent<UpdateCashAndGold>();
        update.isCashLabel = cash;
        update.isGoldLabel = gold;
        update.isLevelLabel = level;
        return label;
    }

    /// <summary>
    /// Named exactly "energyBtn": the refill screen finds its bar by that name.
    /// </summary>
    static tk2dUIItem EnergyButton(GameObject parent)
    {
        tk2dUIItem button = Build.Button("energyBtn", parent);
        // The energyBar sprite is a child of the button, and its transform is what
        // EnergyEventListner gets.
        button.gameObject.AddComponent<EnergyEventListner>().energyBar = Build.Sprite("energyBar", button.gameObject).transform;
        return button;
    }
}
