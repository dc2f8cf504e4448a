/*
 * Builds the level scene, the level prefab and the enemy prefabs from code. RegisterPrefabs adds
 * one prefab per enemy name, each a bare Character at the origin, plus Levels/Env_01, whose
 * builder lays out tagged markers, targets and props. BuildScene creates the MissionManager, which
 * receives that level prefab through Build.Asset. It then creates the player with the camera and
 * weapon scripts, the HUD with its tutorial overlay, and the objective screen. Each step assigns
 * the fields the game scripts read. Character is also used by MenusScene for its backdrop animal.
 */
using UnityEngine;

/// <summary>
/// Scene "Env_01_Check", the level prefab "Levels/Env_01" and the enemy prefabs, built in code.
/// The player stands at the origin looking along +z; enemies walk away from him, the props stand
/// off to the sides so that a ray toward an enemy meets nothing else.
/// </summary>
public static class LevelScene
{
    /// <summary>
    /// Each entry is both the prefab path and the name of the root object the prefab creates.
    /// </summary>
    static readonly string[] enemies = { "Stickman_axe", "Stickman_knife", "StickmanBoss_bat", "StickmanCap_axe", "StickmanCap_knife" };

    public static void RegisterPrefabs()
    {
        foreach (string enemy in enemies)
        {
            // Copied into a local declared inside the loop so that each lambda captures its own
            // name.
            string name = enemy;
            EngineHost.RegisterPrefab(name, () => Character(name, null, 0, 0, 0));
        }
        EngineHost.RegisterPrefab("Levels/Env_01", BuildLevel);
    }

    /// <summary>
    /// An animal or enemy: rigidbody at the root, three stacked parts so each can be aimed at alone.
    /// </summary>
    public static GameObject Character(string name, GameObject parent, float x, float y, float z)
    {
        // The root is tagged Character, so "aim Character" can choose the nearest living one
        // through NearestWithTag.
        GameObject root = Build.Object(name, parent, "Character", x, y, z);
        root.AddComponent<Rigidbody>();
        root.AddComponent<Animator>();
        AnimalController animal = root.AddComponent<AnimalController>();
        // The centres sit 0.8, 1.45 and 2.0 above the root, with radii 0.5, 0.2 and 0.3. Body
        // spans 0.3 to 1.3, Heart 1.25 to 1.65 and Head 1.7 to 2.3, so Heart overlaps Body by 0.05
        // and sits 0.05 below Head.
        Build.Sphere("Body", root, "Body", 0, 0.8f, 0, 0.5f);
        // AnimalController.initialize reactivates this Heart object when the enemy is brought
        // back.
        animal.softSpot = Build.Sphere("Heart", root, "Heart", 0, 1.45f, 0, 0.2f);
        Build.Sphere("Head", root, "Head", 0, 2.0f, 0, 0.3f);
        return root;
    }

    public static void BuildScene()
    {
        // Build.Asset goes through Resources.Load, so Levels/Env_01 must be registered by
        // RegisterPrefabs before this scene is built.
        Build.Object("MissionManager", null).AddComponent<MissionManager>().levelPrefab = Build.Asset("Levels/Env_01");

        GameObject player = Build.Object("Player", null, "Player");
        // The MainCamera tag is what Camera.main, and therefore aim and show in HostGame, depend
        // on.
        GameObject cam = Build.Object("MainCamera", player, "MainCamera");
        cam.AddComponent<Camera>();
        SoldierCameraCS shooter = cam.AddComponent<SoldierCameraCS>();
        shooter.bloodParticles = Build.Asset("Effects/Blood");
        shooter.dirtParticles = Build.Asset("Effects/Dirt");
        shooter.concreteParticles = Build.Asset("Effects/Concrete");
        shooter.waterParticles = Build.Asset("Effects/Water");
        // The rain ParticleSystem is a child of the camera. Show reports "raining" while it plays.
        shooter.rain = Build.Object("rain", cam).AddComponent<ParticleSystem>();
        cam.AddComponent<WeaponController>();
        cam.AddComponent<WeaponSwitcher>();

        GameObject hud = Build.Object("Hud", null, "Hud");
        HudControl control = hud.AddComponent<HudControl>();
        control.controls = Build.Object("controls", hud);
        control.fireBtn = Build.Button("fireBtn", control.controls);
        control.zoomBtn = Build.Button("zoomBtn", control.controls);
        control.zoomSlider = Build.Object("zoomSlider", control.controls).AddComponent<tk2dUIScrollbar>();
        // The blood and alert sprites start hidden. Build.Inactive returns the same object, so the
        // field still points at it.
        control.bloodSprite = Build.Inactive(Build.Sprite("bloodSprite", hud).gameObject);
        control.alertSprite = Build.Inactive(Build.Sprite("alertSprite", hud).gameObject);
        Build.Sprite("Scope", hud).gameObject.AddComponent<SniperStability>();

        TutorialControl tutorial = hud.AddComponent<TutorialControl>();
        // The anchors are in HUD units: default at the origin, then zoom slider (300,0), zoom
        // button (300,-100) and fire button (300,-200).
        tutorial.defaultPosition = Build.Object("defaultPosition", hud, null, 0, 0, 0).transform;
        tutorial.zoomBtnPosition = Build.Object("zoomBtnPosition", hud, null, 300, -100, 0).transform;
        tutorial.zoomSliderPosition = Build.Object("zoomSliderPosition", hud, null, 300, 0, 0).transform;
        tutorial.fireBtnPosition = Build.Object("fireBtnPosition", hud, null, 300, -200, 0).transform;
        GameObject popup = Build.Sprite("textPopUpSprite", hud).gameObject;
        tutorial.tutorialLabel = Build.Label("tutorialLabel", popup);
        // The label is added before the popup is deactivated, so the popup and its label start
        // hidden together.
        tutorial.textPopUpSprite = Build.Inactive(popup);
        GameObject softSpot = Build.Sprite("softSpotShotSprite", hud).gameObject;
        tutorial.okBtn = Build.Button("okBtn", softSpot);
        tutorial.softSpotShotSprite = Build.Inactive(softSpot);
        // The tutorial references the same button objects that HudControl holds, not copies.
        tutorial.zoomBtn = control.zoomBtn.gameObject;
        tutorial.fireBtn = control.fireBtn.gameObject;

        GameObject objective = Build.Object("ObjectiveScreen", null, "ObjectiveScreen");
        ObjectiveScreenEventListner screen = objective.AddComponent<ObjectiveScreenEventListner>();
        screen.objectiveLabel = Build.Label("objectiveLabel", objective);
        screen.gunName = Build.Label("gunName", objective);
        screen.gunPrice = Build.Label("gunPrice", objective);
        screen.gunSprite = Build.Sprite("gunSprite", objective);
        screen.damageSprite = Build.Sprite("damageSprite", objective);
        screen.fireRateSprite = Build.Sprite("fireRateSprite", objective);
        screen.capacitySprite = Build.Sprite("capacitySprite", objective);
        screen.cashSprite = Build.Sprite("cashSprite", objective);
        screen.silencedIndication = Build.Sprite("silencedIndication", objective).gameObject;
        screen.beginBtn = Build.Button("beginBtn", objective);
        screen.equipBtn = Build.Button("equipBtn", objective);
        screen.equipBtnLabel = Build.Label("equipBtnLabel", screen.equipBtn.gameObject);
        screen.hud = hud;
        screen.player = player;
        // This is a separate camera with its own tag, not MainCamera.
        Build.Object("ObjectiveScreenCamera", null, "ObjectiveScreenCamera").AddComponent<Camera>();
    }

    /// <summary>
    /// Runs on each instantiation of Levels/Env_01 and returns a fresh root, with every marker as a
    /// child.
    /// </summary>
    static GameObject BuildLevel()
    {
        GameObject level = Build.Object("Level", null);
        Build.Object("PlayerPosition", level, "PlayerPosition", 0, 1.5f, 0);
        // InfinitePosition lies 1000 units behind the player at z -1000.
        Build.Object("InfinitePosition", level, "InfinitePosition", 0, 0, -1000);
        // The visible spawns sit at z 50 to 70 within 15 units of the centre line. The invisible
        // ones at (±40,0,90) are farther out to the sides.
        Build.Object("VisiblePosition1", level, "VisiblePosition", -15, 0, 60);
        Build.Object("VisiblePosition2", level, "VisiblePosition", 0, 0, 50);
        Build.Object("VisiblePosition3", level, "VisiblePosition", 15, 0, 70);
        Build.Object("InvisiblePosition1", level, "InvisiblePosition", -40, 0, 90);
        Build.Object("InvisiblePosition2", level, "InvisiblePosition", 40, 0, 90);
        // Visible marker i walks to destination i.
        Build.Object("DestinationPosition1", level, "DestinationPosition", -30, 0, 180);
        Build.Object("DestinationPosition2", level, "DestinationPosition", 0, 0, 200);
        Build.Object("DestinationPosition3", level, "DestinationPosition", 30, 0, 160);
        // DestinationPosition4 is not paired with a visible marker and serves as the dodge target.
        GameObject detour = Build.Object("DestinationPosition4", level, "DestinationPosition", -60, 0, 150);

        // On the ground on the way from VisiblePosition2 to DestinationPosition2: only a body touches it.
        DestinationDivertDodge dodge = Build.Sphere("waypoint", level, null, 0, 0, 100, 0.5f).AddComponent<DestinationDivertDodge>();
        dodge.destination = detour;
        dodge.afterDodgePose = MissionController.ActionPoseAnimal.RUN;

        // The lion starts at (10,0,40) and heads straight along +z to (10,0,300), 260 units away.
        GameObject lion = Character("tutorialLion", level, 10, 0, 40);
        lion.GetComponent<AnimalController>().destination = Build.Object("lionDestination", level, null, 10, 0, 300).transform;

        // The civilian and the horse stand at x -12 and +12 at z 10, close to the player and well
        // off the lines toward the spawns.
        GameObject civilian = Build.Sphere("civilian", level, "Civilian", -12, 1, 10, 0.6f);
        civilian.AddComponent<Animator>();
        civilian.AddComponent<CivilianController>();
        GameObject horse = Build.Sphere("horse", level, "Horse", 12, 1, 10, 0.8f);
        horse.AddComponent<Animator>();
        horse.AddComponent<HorseController>();
        // The barrel loads Effects/Explosion through Build.Asset, so that effect prefab must
        // already be registered.
        Build.Sphere("barrel", level, "Explosion", -8, 0.5f, 4, 0.5f).AddComponent<Explosion>().explosionEffect = Build.Asset("Effects/Explosion");

        // A shot pushes the target along (+x, +z) into the zone, which fails the mission.
        Build.Sphere("shootingTarget", level, "ShootingTarget", 20, 0.5f, 5, 0.5f).AddComponent<Rigidbody>();
        // The centres differ by (1.3, 0, 1.3), about 1.84 apart, while the radii sum to 1.5. At
        // rest the target is 0.34 clear of the zone.
        Build.Sphere("missedShotZone", level, null, 21.3f, 0.5f, 6.3f, 1f).AddComponent<missionFailed>();

        // A sphere of radius 10000 centred at y -10001 has its top at y -1, which works as a
        // nearly flat ground one unit below the markers.
        Build.Sphere("Ground", level, "Ground", 0, -10001, 0, 10000);
        // The rock and the water stand at negative z, behind the player's +z view.
        Build.Sphere("Rock", level, "rock", -20, 0.5f, -2, 0.5f);
        Build.Sphere("Water", level, "water", 20, 0.1f, -8, 1f);

        // The transport starts at (-40,0,20). Its final pose is 20 further along z and turned 90
        // degrees about y, and its stop point is at (-30,0,40).
        GameObject transport = Build.Object("transport", level, null, -40, 0, 20);
        TransportGameObject path = transport.AddComponent<TransportGameObject>();
        path.finalPostion = Build.Object("transportFinal", level, null, -40, 0, 40);
        path.finalPostion.transform.localRotation = Quaternion.Euler(0, 90, 0);
        path.stopPostion = Build.Object("transportStop", level, null, -30, 0, 40);
        return level;
    }
}
