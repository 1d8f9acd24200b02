// Starts the game at its first scene and reads input lines: call, type, wait, show, touch, phone, quit.
// Options: --lang <SystemLanguage>, --prefs <file> (keeps PlayerPrefs between runs; saved on quit).
using System;
using UnityEngine;
using UnityStandIn;

namespace GameHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Runner.Boot();
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--lang") Platform.SystemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i]);
                else if (args[i] == "--prefs") Platform.PlayerPrefsFile = args[++i];
            }
            bool quit = false;
            Platform.QuitRequested += () => quit = true;
            Runner.Start();
            string line;
            while (!quit && (line = Console.ReadLine()) != null)
            {
                if (!Runner.Execute(line, Console.Out)) break;
            }
            // The app quits: PlayerPrefs are saved, as Unity does.
            PlayerPrefs.Save();
            return 0;
        }
    }
}
