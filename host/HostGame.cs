/*
 * Starts the game from code and then drives it from typed commands. Boot resets the engine host,
 * loads the user prefs, clears the static flags and registers both code-built scenes, their
 * prefabs and one audio clip per sound state. It then loads the first scene and steps one frame.
 * Each later line goes through Execute, which turns it into a simulated input (a tap, a drop-down
 * choice, a slider value, a camera aim or a key press) and then steps one frame. Show prints a
 * snapshot read from static game state and the active screens. Boot has to run before any Execute.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start of the game: boots the engine stand-in with the scenes built in code, then plays the
/// player's fingers from typed commands.
/// </summary>
public static class HostGame
{
    /// <summary>
    /// Boot registers the scenes in this order, and Show indexes this array by
    /// Application.loadedLevel, treating index 1 as the level scene where mission counters exist.
    /// </summary>
    static readonly string[] sceneNames = { Constants.SCENE_MENU, Constants.SCENE_EPISODE1 };
    /// <summary>
    /// Show looks up one root per tag with FindWithTag and skips tags that have no active root.
    /// These strings match the tags MenusScene and LevelScene give their screen roots, including
    /// the lowercase "settings".
    /// </summary>
    static readonly string[] screenTags = { "MainMenu", "MissionsScreen", "settings", "RefillEnergy", "LevelUpScreen",
                                            "LockedMissionScreen", "StoreMenu", "ObjectiveScreen", "Hud" };

    /// <summary>
    /// Printed once at startup, and again whenever a command word is unknown or lacks the argument
    /// it needs.
    /// </summary>
    public const string Help = "commands (# starts a comment): tap NAME | select VALUE | slide VALUE | aim NAME [PART] | key K | wait SECONDS | show | quit";

    public static void Boot(string dataPath)
    {
        EngineHost.Reset(dataPath);
        UserPrefs.Load();
        // Statics a fresh app launch would have fresh.
        TutorialControl.isTutorialPlaying = false;
        TutorialControl.isInTutorial = false;
        SoldierCameraCS.ZoomOff();
        MissionScreenEventListner.refillEnergy = false;
        SwitchScene.loadStoreMenu = false;

        // All registration happens before LoadFirstScene because the scene builders call
        // Build.Asset for prefabs such as Levels/Env_01 and Effects/Blood, so those paths must
        // already be known.
        EngineHost.RegisterScene(sceneNames[0], MenusScene.BuildScene);
        EngineHost.RegisterScene(sceneNames[1], LevelScene.BuildScene);
        MenusScene.RegisterPrefabs();
        LevelScene.RegisterPrefabs();
        // Registers one clip for each SoundState value under "Sounds/" plus the enum name, and the
        // clip is named the same way.
        foreach (GameManager.SoundState s in Enum.GetValues(typeof(GameManager.SoundState)))
        {
            EngineHost.RegisterAsset("Sounds/" + s, new AudioClip(s.ToString()));
        }
        EngineHost.LoadFirstScene();
        // Steps one frame so the first scene has run once before any command is read.
        EngineHost.Step(EngineHost.FrameTime);
    }

    /// <summary>
    /// Runs one typed command; false means quit.
    /// </summary>
    public static bool Execute(string line)
    {
        // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the runs
        // of spaces, so "  aim  Character Head " gives ["aim","Character","Head"]. Only aim uses a
        // third word.
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines that start with # change nothing and keep the read loop going.
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return true;
        }
        string arg = words.Length > 1 ? words[1] : null;
        // Every command except quit and show needs an argument. Without one, help is printed and
        // no frame is stepped, so "wait" alone does nothing.
        if (arg == null && words[0] != "quit" && words[0] != "show")
        {
            Console.WriteLine(Help);
            return true;
        }
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                // wait steps by the parsed number of seconds and returns at once, skipping the
                // single frame step at the end. An unparsable number steps by 0.
                EngineHost.Step(ParseFloat(arg));
                return true;
            case "show":
                Show();
                return true;
            case "tap":
                Tap(arg);
                break;
            case "select":
                // Only words[1] is used, so a drop-down value that contains a space cannot be
                // selected.
                tk2dUIDropDownMenu menu = Active<tk2dUIDropDownMenu>("drop-down");
                if (menu != null)
                {
                    menu.SelectedItem = arg;
                }
                break;
            case "slide":
                tk2dUIScrollbar slider = Active<tk2dUIScrollbar>("slider");
                if (slider != null)
                {
                    // For example, "slide 0.5" sets the value to 0.5, and a bad number sets it to
                    // 0.
                    slider.Value = ParseFloat(arg);
                }
                break;
            case "aim":
                Aim(arg, words.Length > 2 ? words[2] : null);
                break;
            case "key":
                EngineHost.PressKey(arg);
                break;
            default:
                Console.WriteLine(Help);
                return true;
        }
        // Reached by tap, select, slide, aim and key. One frame is stepped so the input is handled
        // before the next line, even when no control was found.
        EngineHost.Step(EngineHost.FrameTime);
        return true;
    }

    /// <summary>
    /// The active control of that type on the open screens, or null after saying there is none.
    /// </summary>
    static T Active<T>(string what) where T : UnityEngine.Object
    {
        // If more than one control of the type is active, whichever FindObjectOfType returns is
        // used.
        T control = UnityEngine.Object.FindObjectOfType<T>();
        if (control == null)
        {
            Console.WriteLine("no active " + what);
        }
        return control;
    }

    static float ParseFloat(string text)
    {
        float value;
        // The invariant culture makes "0.5" parse on any machine. NumberStyles.Float does not
        // allow group separators, so "0,5" fails and the result is 0.
        if (text == null || !float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            Console.WriteLine("not a number: " + text);
            return 0f;
        }
        return value;
    }

    static void Tap(string name)
    {
        // GameObject.Find matches only active objects by name. Names such as addCoinBtn are built
        // on more than one screen, and each screen is a separate prefab, so the name resolves to
        // whichever of them is active.
        GameObject button = GameObject.Find(name);
        tk2dUIItem item = button == null ? null : button.GetComponent<tk2dUIItem>();
        if (item == null)
        {
            Console.WriteLine("no active button " + name);
            return;
        }
        item.SimulateClick();
    }

    /// <summary>
    /// The player's swipe: the main camera turns toward the active object NAME (or its child PART).
    /// NAME may also be a tag, e.g. "Character": the nearest living object with it is taken.
    /// </summary>
    static void Aim(string name, string part)
    {
        Camera cam = Camera.main;
        if (cam == null)
        {
            Console.WriteLine("no main camera");
            return;
        }
        // The name lookup comes first. The word is tried as a tag only when no active object has
        // that name.
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            target = NearestWithTag(name, cam.transform.position);
        }
        if (target == null)
        {
            Console.WriteLine("no active object " + name);
            return;
        }
        Transform point = target.transform;
        if (part != null)
        {
            // Transform.Find matches a child name or a slash path, so on a Character the PART can
            // be Body, Heart or Head.
            point = target.transform.Find(part);
            if (point == null)
            {
                Console.WriteLine("no part " + part + " on " + target.name);
                return;
            }
        }
        // LookAt turns only the camera's own transform so that its forward axis points at the
        // part's world position.
        cam.transform.LookAt(point.position);
        Console.WriteLine("aiming at " + target.name + (part == null ? "" : " " + part) + " " + point.position);
    }

    static GameObject NearestWithTag(string tag, Vector3 from)
    {
        GameObject nearest = null;
        // Starting at MaxValue lets the first living candidate always win.
        float best = float.MaxValue;
        foreach (GameObject candidate in GameObject.FindGameObjectsWithTag(tag))
        {
            AnimalController animal = candidate.GetComponent<AnimalController>();
            float distance = Vector3.Distance(from, candidate.transform.position);
            // Objects without an AnimalController count as living. Dead ones are skipped even when
            // nearer: with a dead animal at 5 and a living one at 30, the living one is taken. The
            // strict < keeps the first one found on a tie.
            if ((animal == null || animal.health > 0) && distance < best)
            {
                nearest = candidate;
                best = distance;
            }
        }
        return nearest;
    }

    static string Played(AudioSource source)
    {
        // Shows "-" when nothing has played yet, so a muted source that is still silent prints "-
        // (muted)".
        return (source.lastPlayed ?? "-") + (source.mute ? " (muted)" : "");
    }

    static void Show()
    {
        int level = Application.loadedLevel;
        string line = "scene: " + sceneNames[level] + "  state: " + GameManager.Instance.GetCurrentGameState() + "  mission: " + UserPrefs.currentMissionNo;
        // ReferenceEquals tests for a real null reference instead of going through the == overload
        // of UnityEngine.Object.
        if (level == 1 && !ReferenceEquals(MissionManager.currentMission, null))
        {
            line += "  kills: " + MissionManager.currentMission.enemyKilled + "/" + MissionManager.currentMission.TotalEnemiesToKill
                    + "  escaped: " + MissionManager.currentMission.numberOfEnemiesReachedDestination
                    + (SoldierCameraCS.isZoomActive() ? "  zoomed" : "");
        }
        // A time scale of exactly 0 is reported as paused.
        if (Time.timeScale == 0f)
        {
            line += "  paused";
        }
        Console.WriteLine(line);
        Console.WriteLine("purse: cash " + UserPrefs.totalCash + "  skulls " + UserPrefs.totalSkulls + "  energy " + UserPrefs.userEnergy
                          + "  level " + UserPrefs.levelNo + " (" + UserPrefs.levelTitle + ")  xp " + UserPrefs.totalXp);
        // GameManager keeps two sources: sounds first, then music.
        AudioSource[] sources = GameManager.Instance.GetComponentsInChildren<AudioSource>();
        line = "sound: " + Played(sources[0]) + "  music: " + Played(sources[1]);
        // Camera.main finds the camera tagged MainCamera. In the level scene that is the child of
        // Player that carries SoldierCameraCS. The menu camera has no tag, so this check is
        // skipped in the menus.
        if (Camera.main != null && Camera.main.GetComponent<SoldierCameraCS>().rain.isPlaying)
        {
            line += "  raining";
        }
        foreach (string effect in MenusScene.effects)
        {
            // Effect prefabs build a root named NAME plus "Effect", and Instantiate appends
            // "(Clone)", so a live blood effect is found as "BloodEffect(Clone)".
            if (GameObject.Find(effect + "Effect(Clone)") != null)
            {
                line += "  effect " + effect;
            }
        }
        Console.WriteLine(line);
        // Each enemy-tagged object here must carry both an Animator and an AnimalController, or
        // the line throws.
        foreach (GameObject animal in GameObject.FindGameObjectsWithTag(ConstantStrings.EnemyTag))
        {
            Console.WriteLine("animal " + animal.name + " at " + animal.transform.position + " " + (animal.GetComponent<Animator>().currentState ?? "-")
                              + " health " + animal.GetComponent<AnimalController>().health);
        }
        foreach (string tag in screenTags)
        {
            GameObject root = GameObject.FindWithTag(tag);
            if (root == null)
            {
                continue;
            }
            Console.WriteLine("[" + root.name + "]");
            // GetComponentsInChildren includes the root itself but skips inactive children, so
            // hidden sprites and their labels are not listed.
            foreach (tk2dTextMesh label in root.GetComponentsInChildren<tk2dTextMesh>())
            {
                Console.WriteLine("  " + label.name + ": " + label.text);
            }
            line = "  buttons:";
            foreach (tk2dUIItem button in root.GetComponentsInChildren<tk2dUIItem>())
            {
                line += " " + button.name;
            }
            Console.WriteLine(line);
            if (tag == "LockedMissionScreen")
            {
                // textMsg is a static on the missions listener. It is printed only while the
                // locked screen's root is active.
                Console.WriteLine("  message: " + MissionScreenEventListner.textMsg);
            }
        }
    }
}
