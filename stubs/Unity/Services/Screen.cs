// Stand-in for Unity's screen and device settings (the engine is not here): they store values
// (the quality level is not kept: nothing reads it back).
namespace UnityEngine
{
    public static class Screen
    {
        // A landscape full-HD phone until SetResolution changes it.
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class QualitySettings
    {
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }
}
