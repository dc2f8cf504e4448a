// Stand-in for Unity's engine: the game clock and the coroutine yield instructions.
// The host drives the clock: each EngineHost frame lasts FrameTime (0.02 s) of real time.
using System.Collections;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)EngineHost.gameTime;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = EngineHost.FrameTime;
    }

    public class YieldInstruction
    {
    }

    // Waits in scaled game time.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;             // frame of the last yield
        internal double until;          // game time a WaitForSeconds ends
        internal bool endOfFrame;       // waiting for WaitForEndOfFrame
        internal Coroutine waitFor;     // waiting for another coroutine to end

        internal Coroutine()
        {
        }
    }
}
