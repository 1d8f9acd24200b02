// Stand-in for Unity's UnityEngine.Debug (the engine is not here): every log line goes to stdout.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static string Text(object message) => message == null ? "Null" : message.ToString();

        public static void Log(object message) => Console.WriteLine(Text(message));
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + Text(message));
        public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));
    }
}
