// Not a Unity type: the host's and the tests' knobs on the Unity stand-in's platform services
// (the engine is not here). Application, PlayerPrefs and Input read their state from here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandIn
{
    public static class Platform
    {
        // Application.systemLanguage, Application.version (an integer string, as the game parses
        // it), Application.internetReachability.
        public static SystemLanguage SystemLanguage { get; set; } = SystemLanguage.English;
        public static string Version { get; set; } = "1";
        public static NetworkReachability InternetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        // Application.Quit: sets QuitWasRequested and raises QuitRequested (the host stops).
        public static bool QuitWasRequested { get; private set; }
        public static event Action QuitRequested;
        internal static void RaiseQuit() { QuitWasRequested = true; QuitRequested?.Invoke(); }

        // Every URL given to Application.OpenURL, in order.
        static readonly List<string> s_Urls = new List<string>();
        public static IReadOnlyList<string> OpenedUrls => s_Urls;
        internal static void RecordUrl(string url) => s_Urls.Add(url);

        // The file that keeps PlayerPrefs between runs (null: memory only). Setting it replaces the
        // values in memory with the file's, when it exists; PlayerPrefs.Save and Application.Quit write it.
        static string s_PrefsFile;
        public static string PlayerPrefsFile
        {
            get => s_PrefsFile;
            set { s_PrefsFile = value; if (!string.IsNullOrEmpty(value)) PlayerPrefs.Load(value); }
        }

        // Scripted input. The state set here is what Input reports during the next frame;
        // EndInputFrame (called by the frame loop once each frame is over) ends the one-frame
        // events: key presses and mouse button Down/Up are cleared, touches that Began or Moved
        // become Stationary (delta zero), Ended and Canceled touches are removed.
        public static readonly List<Touch> Touches = new List<Touch>();
        public static Vector3 MousePosition { get; set; }
        static readonly bool[] s_Held = new bool[3], s_WasHeld = new bool[3];
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();

        public static void SetMouseButton(int button, bool held) => s_Held[button] = held;
        public static void PressKey(KeyCode key) => s_Keys.Add(key);
        internal static bool MouseHeld(int button, bool previousFrame) =>
            button >= 0 && button < 3 && (previousFrame ? s_WasHeld : s_Held)[button];
        internal static bool KeyPressed(KeyCode key) => s_Keys.Contains(key);

        public static void EndInputFrame()
        {
            Array.Copy(s_Held, s_WasHeld, 3);
            s_Keys.Clear();
            Touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < Touches.Count; i++)
            {
                Touch t = Touches[i];
                if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; }
                Touches[i] = t;
            }
        }

        // Back to the start-of-run state (for tests): the knobs above, input, recorded URLs and
        // the PlayerPrefs in memory. QuitRequested handlers stay subscribed.
        public static void Reset()
        {
            SystemLanguage = SystemLanguage.English;
            Version = "1";
            InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            QuitWasRequested = false;
            s_Urls.Clear();
            s_PrefsFile = null;
            PlayerPrefs.DeleteAll();
            Touches.Clear();
            MousePosition = Vector3.zero;
            Array.Clear(s_Held, 0, 3); Array.Clear(s_WasHeld, 0, 3);
            s_Keys.Clear();
        }
    }
}
