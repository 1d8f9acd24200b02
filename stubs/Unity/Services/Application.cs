// Stand-in for Unity's UnityEngine.Application (the engine is not here). The host sets the
// language, version and reachability and hears Quit through UnityStandIn.Platform.
using System;
using UnityStandIn;

namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.WindowsEditor;
        public static SystemLanguage systemLanguage => Platform.SystemLanguage;
        public static string version => Platform.Version;
        public static NetworkReachability internetReachability => Platform.InternetReachability;
        public static bool runInBackground { get; set; }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
            Platform.RecordUrl(url);
        }

        // Asks the host to stop; PlayerPrefs are written first, as Unity does on quitting.
        public static void Quit()
        {
            PlayerPrefs.Save();
            Platform.RaiseQuit();
        }
    }
}
