using com.kleberswf.lib.core;
using UnityEngine;

namespace ObnoTro
{
    /// <summary>
    /// The game's logger. T, D, I, W and E write a line when its level is at or above LogLevel;
    /// the level is kept statically, so the static calls need no instance.
    /// </summary>
    public class FLog : SingletonMonoBehaviour<FLog>
    {
        /// <summary>
        /// Trace is 0 and Debug 1, so "(int)LogLevel &lt;= 1" means debug or lower.
        /// </summary>
        public enum Level
        {
            Trace = 0,
            Debug = 1,
            Info = 2,
            Warn = 3,
            Error = 4,
        }

        /// <summary>
        /// The name TittleAndroidPlugin compares with; the same values as Level.
        /// </summary>
        public static class LOG_LEVEL
        {
            public const Level DEBUG = Level.Debug;
        }

        private static Level s_logLevel = Level.Info;

        public Level LogLevel
        {
            get { return s_logLevel; }
            set { s_logLevel = value; }
        }

        public static void T(string log)
        {
            if (s_logLevel <= Level.Trace) Debug.Log(log);
        }

        public static void D(string log)
        {
            if (s_logLevel <= Level.Debug) Debug.Log(log);
        }

        public static void I(string log)
        {
            if (s_logLevel <= Level.Info) Debug.Log(log);
        }

        public static void W(string log)
        {
            if (s_logLevel <= Level.Warn) Debug.LogWarning(log);
        }

        public static void E(string log)
        {
            Debug.LogError(log);
        }
    }
}
