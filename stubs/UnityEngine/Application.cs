// Stand-in for Unity's engine: Application, Resources, Debug, Input and Social (Game Center).
// The host drives it through EngineHost: it registers the scenes and assets, and presses the keys.
// Nothing is contacted: OpenURL only writes the address, and no Game Center player is signed in.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string dataPath;

        // GAME_DATA_PATH when set, else the folder "data" in the current directory; made if missing.
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                    SetDataPath(null);
                return dataPath;
            }
        }

        internal static void SetDataPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
            dataPath = Path.GetFullPath(string.IsNullOrEmpty(path) ? "data" : path);
            Directory.CreateDirectory(dataPath);
        }

        public static int loadedLevel { get; internal set; }

        // The scene loads at the end of the frame.
        public static void LoadLevel(int index) => EngineHost.RequestLevel(index);
        public static void LoadLevel(string name) => EngineHost.RequestLevel(EngineHost.SceneIndex(name));
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Resources
    {
        // What the host registered under the path, else null.
        public static Object Load(string path)
        {
            Object asset;
            return EngineHost.assets.TryGetValue(path, out asset) ? asset : null;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message == null ? "Null" : message.ToString());

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + (message == null ? "Null" : message.ToString()));
        }

        // The exception and its stack, less the engine's reflection frames.
        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
            foreach (string line in (exception.StackTrace ?? "").Split('\n'))
                if (!line.Contains("System.Reflection.") && !line.Contains("InvokeStub_"))
                    Console.WriteLine(line.TrimEnd());
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Input
    {
        // True during the frame after EngineHost.PressKey(key).
        public static bool GetKeyDown(string name) => EngineHost.keysDown.Contains(name.ToLowerInvariant());
    }

    public static class Social
    {
        // Game Center sign-in stand-in: no player is signed in, so the report fails.
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (callback != null)
                callback(false);
        }
    }
}
