// Stand-in for Unity (the engine is not here): the clock, advanced by the host's fixed step.
namespace UnityEngine
{
    public class Time
    {
        internal static bool s_InFixedUpdate;
        static float s_Time, s_DeltaTime;

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_InFixedUpdate ? fixedDeltaTime : s_DeltaTime; } }
        /// <summary>
        /// Setting this does nothing in the stub, unlike Unity, where it changes the fixed
        /// timestep.
        /// </summary>
        public static float fixedDeltaTime { get { return UnityStandIn.Engine.Step; } set { } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            s_DeltaTime = step * timeScale;
            s_Time += s_DeltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            s_Time = 0f;
            s_DeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
