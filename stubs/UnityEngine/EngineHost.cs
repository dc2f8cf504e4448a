// Stand-in for Unity's engine: the player loop, object lifecycle, scene and prefab loading.
// The host program and the tests drive it through the public members of EngineHost (they play the part
// of the engine's scene files, prefabs and the passing of time); the rest is the engine's own machinery.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static HashSet<string> keysDown = new HashSet<string>();
        internal static double gameTime;

        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly List<Action> sceneBuilders = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<string> keysNext = new HashSet<string>();
        static List<GameObject> built = new List<GameObject>();
        static int buildDepth, assetDepth, frame, levelToLoad = -1;

        // Forgets everything (DontDestroyOnLoad objects, scenes, prefabs, assets, PlayerPrefs cache) and
        // starts the clock again. dataPath null: GAME_DATA_PATH, else "data" in the current directory.
        public static void Reset(string dataPath)
        {
            foreach (GameObject go in objects)
                MarkDestroyed(go);
            foreach (Object asset in assets.Values)
            {
                if (asset is GameObject go)
                    MarkDestroyed(go);
                else
                    asset.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            assets.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            sceneNames.Clear();
            sceneBuilders.Clear();
            keysNext.Clear();
            keysDown.Clear();
            built.Clear();
            buildDepth = assetDepth = frame = 0;
            levelToLoad = -1;
            gameTime = 0;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = FrameTime;
            Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Physics.Reset();
            // The random generator starts from a fixed seed on every reset, so runs repeat
            // exactly. Unity seeds it differently at each start.
            Random.Seed(0);
            Application.SetDataPath(dataPath);
            Application.loadedLevel = 0;
            PlayerPrefs.Forget();
        }

        // Scene index = order of registration.
        public static void RegisterScene(string name, Action build)
        {
            sceneNames.Add(name);
            sceneBuilders.Add(build);
        }

        // Runs build once to make the asset (never in the scene); Instantiate runs it again for each copy.
        public static GameObject RegisterPrefab(string path, Func<GameObject> build)
        {
            GameObject asset;
            assetDepth++;
            try
            {
                asset = build();
            }
            finally
            {
                assetDepth--;
            }
            asset.prefabBuilder = build;
            assets[path] = asset;
            return asset;
        }

        public static void RegisterAsset(string path, Object asset) => assets[path] = asset;
        public static void LoadFirstScene() => LoadScene(0);
        public static void PressKey(string key) => keysNext.Add(key.ToLowerInvariant());

        // Runs frames until that much real time has passed.
        public static void Step(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
            for (int i = 0; i < frames; i++)
                Frame();
        }

        static void Frame()
        {
            frame++;
            keysDown = keysNext;
            keysNext = new HashSet<string>();
            gameTime += FrameTime * (double)Time.timeScale;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.unscaledDeltaTime = FrameTime;

            RunStarts();
            if (Time.timeScale > 0f)
            {
                // FixedUpdate runs exactly once per frame whenever time is not stopped, whatever
                // Time.fixedDeltaTime holds. Unity runs it zero or more times per frame as scaled
                // time builds up.
                CallAll("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            CallAll("Update");
            RunCoroutines(false);
            RunCoroutines(true);
            RunDestroys();
            if (levelToLoad >= 0)
            {
                int level = levelToLoad;
                levelToLoad = -1;
                LoadScene(level);
            }
            keysDown = new HashSet<string>();
            objects.RemoveAll(go => go.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            coroutines.RemoveAll(c => c.done);
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                int count = behaviours.Count;
                for (int i = 0; i < count; i++)
                {
                    MonoBehaviour b = behaviours[i];
                    if (b.on && !b.started && !b.destroyed)
                    {
                        b.started = true;
                        any = true;
                        Call(b, "Start");
                    }
                }
            }
        }

        static void CallAll(string message)
        {
            int count = behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (b.on && b.started && !b.destroyed)
                    Call(b, message);
            }
        }

        // ---- objects and their lifecycle ----

        internal static void Register(GameObject go)
        {
            if (assetDepth > 0)
            {
                go.isAsset = true;
                return;
            }
            objects.Add(go);
            if (buildDepth > 0)
            {
                go.pending = true;
                built.Add(go);
            }
        }

        // Runs a scene or prefab builder; afterwards Awake, then OnEnable, for what it made.
        static GameObject Build(Func<GameObject> builder, Action<GameObject> place)
        {
            GameObject root;
            if (assetDepth > 0)
            {
                root = builder();
                if (root != null && place != null)
                    place(root);
                return root;
            }
            buildDepth++;
            try
            {
                root = builder();
                if (root != null && place != null)
                    place(root);
            }
            finally
            {
                if (--buildDepth == 0)
                {
                    List<GameObject> made = built;
                    built = new List<GameObject>();
                    foreach (GameObject go in made)
                        go.pending = false;
                    Activate(made);
                }
            }
            return root;
        }

        // Brings the object and its descendants in line with their active/enabled state.
        internal static void Refresh(GameObject go)
        {
            if (go == null || go.isAsset || go.pending)
                return;
            List<GameObject> tree = new List<GameObject>();
            CollectTree(go, tree);
            Activate(tree);
        }

        // The live objects that are active in the hierarchy, oldest first: what scene-wide lookups see.
        internal static IEnumerable<GameObject> ActiveObjects()
        {
            foreach (GameObject go in objects)
                if (!go.destroyed && go.activeInHierarchy)
                    yield return go;
        }

        static void CollectTree(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children)
                CollectTree(child.gameObject, tree);
        }

        static void Activate(List<GameObject> list)
        {
            foreach (GameObject go in list)
            {
                if (go.destroyed || go.pending || !go.activeInHierarchy)
                    continue;
                // Every behaviour in the list gets Awake before any of them gets OnEnable, so one
                // script's OnEnable already sees the Awake of scripts on later objects. In Unity,
                // each script's OnEnable follows its own Awake directly.
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour b && !b.awoken && !b.destroyed)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                }
            }
            foreach (GameObject go in list)
            {
                if (go.pending)
                    continue;
                bool active = !go.destroyed && go.activeInHierarchy;
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour b) || b.destroyed)
                        continue;
                    bool want = active && b.awoken && b.enabled;
                    if (want && !b.on)
                    {
                        b.on = true;
                        Call(b, "OnEnable");
                    }
                    else if (!want && b.on)
                    {
                        b.on = false;
                        Call(b, "OnDisable");
                    }
                    if (!active)
                        StopRoutines(b);
                }
            }
        }

        internal static Object Instantiate(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if ((object)original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject ?? (original is Component c ? c.gameObject : null);
            GameObject asset = go == null ? null : go.transform.root.gameObject;
            if (asset == null || asset.prefabBuilder == null)
                throw new NotSupportedException("Only prefabs registered with EngineHost.RegisterPrefab can be instantiated: " + original.name);
            List<int> path = new List<int>();
            for (Transform t = go.transform; (object)t.parent != null; t = t.parent)
                path.Insert(0, t.parent.children.IndexOf(t));

            GameObject copy = Build(asset.prefabBuilder, root =>
            {
                root.name = asset.name + "(Clone)";
                if (place)
                {
                    root.transform.position = position;
                    root.transform.rotation = rotation;
                }
            });
            Transform target = copy.transform;
            foreach (int index in path)
                target = target.GetChild(index);
            if (original is GameObject)
                return target.gameObject;
            return target.gameObject.GetComponent(original.GetType());
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            // Destroying a prefab asset is ignored without a message in this stub. Unity also
            // refuses, but it logs an error saying that destroying assets is not permitted.
            if (!(obj is GameObject go && go.isAsset))
                destroyQueue.Add(new KeyValuePair<Object, double>(obj, gameTime + delay));
        }

        static void RunDestroys()
        {
            List<KeyValuePair<Object, double>> due = destroyQueue.FindAll(e => e.Value <= gameTime + 1e-4);
            destroyQueue.RemoveAll(e => e.Value <= gameTime + 1e-4);
            foreach (KeyValuePair<Object, double> entry in due)
                DestroyNow(entry.Key);
        }

        // OnDisable for its enabled behaviours, then the object and its children become null.
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                CollectTree(go, tree);
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour b && b.on)
                        {
                            b.on = false;
                            Call(b, "OnDisable");
                        }
                MarkDestroyed(go);
                Transform parent = go.transform.parent;
                if ((object)parent != null)
                    parent.children.Remove(go.transform);
            }
            else if (obj is Component component)
            {
                // A Transform is never removed and nothing is logged, unlike Unity, which logs an
                // error when asked to destroy a Transform.
                if (component is Transform)
                    return;
                if (component is MonoBehaviour b && b.on)
                {
                    b.on = false;
                    Call(b, "OnDisable");
                }
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else
                obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        // ---- scenes ----

        internal static int SceneIndex(string name) => sceneNames.IndexOf(name);

        internal static void RequestLevel(int index)
        {
            if (index < 0 || index >= sceneBuilders.Count)
                Debug.LogError("Level " + index + " couldn't be loaded because it has not been registered with EngineHost.RegisterScene.");
            else
                levelToLoad = index;
        }

        // Destroys every root object not kept by DontDestroyOnLoad, then builds the scene.
        static void LoadScene(int index)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.keep && (object)go.transform.parent == null)
                    DestroyNow(go);
            Application.loadedLevel = index;
            Action builder = sceneBuilders[index];
            Build(() =>
            {
                builder();
                return null;
            }, null);
        }

        // ---- messages ----

        // The named method on the script's class or a base class, private too (cached).
        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name), out found))
                return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(flags))
                    if (m.Name == name && m.GetParameters().Length <= 1)
                    {
                        found = m;
                        break;
                    }
            methods[(type, name)] = found;
            return found;
        }

        internal static void Call(MonoBehaviour b, string message, object argument = null)
        {
            MethodInfo method = FindMethod(b.GetType(), message);
            if (method != null)
                Invoke(b, method, argument);
        }

        // Exceptions are written out and the loop goes on, as Unity does.
        internal static void Invoke(MonoBehaviour b, MethodInfo method, object argument)
        {
            try
            {
                object result = method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
                // Any message method that returns an IEnumerator, Update and Awake included, is
                // started as a coroutine in this stub. Unity does this for Start but not for
                // Awake, Update or FixedUpdate.
                if (result is IEnumerator routine)
                    b.StartCoroutine(routine);
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines)
                if (ReferenceEquals(c.owner, owner))
                    c.done = true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            int count = coroutines.Count;
            for (int i = 0; i < count; i++)
            {
                Coroutine c = coroutines[i];
                if (c.done)
                    continue;
                if (c.owner.destroyed || (c.owner.gameObject != null && !c.owner.gameObject.activeInHierarchy))
                {
                    c.done = true;
                    continue;
                }
                if (c.endOfFrame != endOfFrame)
                    continue;
                if (!endOfFrame && (frame <= c.frame || gameTime + 1e-4 < c.until || (c.waitFor != null && !c.waitFor.done)))
                    continue;
                Advance(c);
            }
        }

        // Runs the routine to its next yield: null or a number waits a frame, WaitForSeconds waits in
        // scaled time, WaitForEndOfFrame until the end of this frame, a Coroutine until it ends.
        static void Advance(Coroutine c)
        {
            object yielded;
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
                yielded = c.routine.Current;
            }
            catch (Exception e)
            {
                c.done = true;
                Debug.LogException(e);
                return;
            }
            c.frame = frame;
            c.endOfFrame = yielded is WaitForEndOfFrame;
            c.waitFor = yielded as Coroutine;
            c.until = yielded is WaitForSeconds wait ? gameTime + wait.seconds : 0;
        }
    }
}
