// Not a Unity type: the host's and the tests' knobs and feeds on the phone stand-in (device
// stand-in, plain; the phone, its sensors and other apps are not here). See PhoneActivity.cs for
// how each Java call of the plugins is answered. Callbacks reach the game on a later frame, so run
// frames (Engine.Run) after a feed.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace UnityStandIn
{
    public static class Phone
    {
        internal sealed class State
        {
            public readonly TittleSensor Sensor = new TittleSensor();
            public readonly GarravelPutter Putter = new GarravelPutter();
            public readonly WeChatLogin WeChat = new WeChatLogin();
            public bool FileLogEnabled;
            public int FileLogLevel;
        }

        internal static State Current { get; private set; } = new State();
        static readonly List<string> s_Log = new List<string>();

        /// <summary>True: the game runs on the Android phone stand-in. False: there is no Java VM, so
        /// AndroidJNI and AndroidJavaClass throw as in the editor and the plugins fall back to their
        /// "plugin is null" paths.</summary>
        public static bool IsAndroid { get; set; } = true;

        /// <summary>The objects that the Java side sends its UnitySendMessage callbacks to (the names
        /// of the plugins' singleton objects). If no active object has the name, the first active
        /// object holding the plugin component of that class name gets the call.</summary>
        public static string TittleObject { get; set; } = "TittleAndroidPlugin";
        public static string PutterObject { get; set; } = "NorviNoInterface";
        public static string WeChatObject { get; set; } = "WeChatAndroidPlugin";
        public static string PluginObject { get; set; } = "DefaultAndroidPlugin";

        public static string ExternalStoragePath { get; set; } = "/storage/emulated/0";

        /// <summary>Package names of the other apps installed on the phone (none by default).</summary>
        public static readonly HashSet<string> InstalledApps = new HashSet<string>();

        /// <summary>What the phone showed or did: "toast: ...", "alert: ...", "share: ...",
        /// "app: ...", "apk: ...", "wechat: ...". Each line is printed too.</summary>
        public static IReadOnlyList<string> Log => s_Log;

        internal static void Record(string kind, string text)
        {
            string line = kind + ": " + text;
            s_Log.Add(line);
            Console.WriteLine("[phone] " + line);
        }

        // ---------------- Tittle swing sensor ----------------

        /// <summary>Whether a Tittle sensor is in range when the game connects (default true).</summary>
        public static bool SensorPresent { get; set; } = true;

        /// <summary>TITTLE.STATUS of the sensor link (0 idle, 6 connected, 9 disconnected...).</summary>
        public static int SensorStatus => Current.Sensor.Status;
        public static bool SensorConnected => Current.Sensor.Connected;
        /// <summary>The club the sensor holds (the game's changeClub / swing-detect calls set it).</summary>
        public static string SensorClub => Current.Sensor.Club;

        /// <summary>The swing-detect offsets the sensor holds (the game's swing-detect calls set them).</summary>
        public static (int BackswingSpeed, int BackswingDiff, float MinimumSpeed, int AddressAngleMin, int AddressAngleMax) SensorSwingDetectOffset
        {
            get
            {
                TittleSensor s = Current.Sensor;
                return (s.BackswingSpeed, s.BackswingDiff, s.MinimumSpeed, s.AddressAngleMin, s.AddressAngleMax);
            }
        }

        /// <summary>TITTLE.SIMULATOR_MODE of the sensor: 0 normal (default: swings come only from
        /// Swing), 1 auto (a simulated swing for the current club follows each ready, after
        /// SimulatedSwingDelay), 2 manual. The game sets it with tittleSetSimulatorMode.</summary>
        public static int SensorSimulatorMode
        {
            get => Current.Sensor.SimulatorMode;
            set => Current.Sensor.SimulatorMode = value;
        }

        public static float SimulatedSwingDelay { get; set; } = 1.5f;

        /// <summary>Battery level; while connected a change is reported (OnChangedBatterLevel).</summary>
        public static int SensorBatteryLevel
        {
            get => Current.Sensor.BatteryLevel;
            set => Current.Sensor.SetBattery(value);
        }

        /// <summary>A swing on the connected sensor: swing steps 0 and 1, then the 16-field CSV line
        /// (SwingData in src/FenneRio/TittleAndroidPlugin.cs). False when the sensor is not connected.</summary>
        public static bool Swing(string csvLine) => Current.Sensor.Swing(csvLine);

        /// <summary>A swing with these ball values (speed m/s, angles in degrees, spins rpm).</summary>
        public static bool Swing(float ballSpeed, float launchAngle, float launchDirection, float backSpin, float sideSpin)
        {
            return Current.Sensor.Swing(SwingLine(ballSpeed, launchAngle, launchDirection, backSpin, sideSpin));
        }

        /// <summary>The sensor mounts a club ("None" unmounts): OnChangedClubByTittle.</summary>
        public static void MountClub(string club) => Current.Sensor.MountClub(club);

        /// <summary>The sensor link drops: status 9 and OnFinishTittleLink("65288,LOST_CONNECTION").</summary>
        public static void LoseSensor() => Current.Sensor.Lose();

        /// <summary>The CSV line the sensor sends, in SwingData's order: attack angle, back spin,
        /// backswing direction, backswing top angle, ball speed, carry distance, club face angle,
        /// club path angle, club head speed, impact swing direction, launch angle, launch direction,
        /// side spin, swing type, unit (1 meter), tempo. Numbers use '.' as decimal point.</summary>
        public static string SwingLine(float ballSpeed, float launchAngle, float launchDirection, float backSpin, float sideSpin)
        {
            float clubSpeed = ballSpeed / (launchAngle < 16f ? 1.45f : 1.3f);
            // A rough carry for the line's informative field; the game computes its own flight.
            float carry = ballSpeed * ballSpeed * (float)Math.Sin(2 * Math.Max(launchAngle, 1f) * Math.PI / 180.0) / 9.81f * 0.75f;
            string[] f =
            {
                N(launchAngle < 16f ? -1.0f : -3.0f),   // attack angle
                N(backSpin),
                N(0.5f),                                // backswing direction
                N(265f),                                // backswing top angle
                N(ballSpeed),
                N(carry),
                N(launchDirection * 0.8f),              // club face angle
                N(launchDirection),                     // club path angle
                N(clubSpeed),
                N(launchDirection),                     // impact swing direction
                N(launchAngle),
                N(launchDirection),
                N(sideSpin),
                "Straight",
                "1",                                    // TITTLE.DISTANCE_UNIT.METER
                N(3.0f),                                // tempo
            };
            return string.Join(",", f);
        }

        static string N(float v) => Math.Round(v, 2).ToString("0.##", CultureInfo.InvariantCulture);

        /// <summary>The simulated swing for a club name (TITTLE.CLUB), as simulator mode AUTO sends it.</summary>
        public static string SwingLineForClub(string club)
        {
            switch (club)
            {
                case "3-Wood": return SwingLine(56f, 12.5f, 0.5f, 3600f, 200f);
                case "5-Wood": return SwingLine(53f, 13.5f, 0.5f, 4300f, 200f);
                case "7-Wood": return SwingLine(50f, 15f, 0.5f, 4800f, 200f);
                case "4-Iron": return SwingLine(48f, 14f, 0.5f, 5000f, 250f);
                case "5-Iron": return SwingLine(46f, 15f, 0.5f, 5400f, 250f);
                case "6-Iron": return SwingLine(44f, 16.5f, 0.5f, 6000f, 250f);
                case "7-Iron": return SwingLine(42f, 18f, 0.5f, 6700f, 250f);
                case "8-Iron": return SwingLine(39.5f, 20f, 0.5f, 7500f, 250f);
                case "9-Iron": return SwingLine(37f, 22.5f, 0.5f, 8300f, 250f);
                case "PW": return SwingLine(34f, 25f, 0.5f, 9000f, 200f);
                case "GW": return SwingLine(31f, 27f, 0.5f, 9500f, 200f);
                case "SW": return SwingLine(28f, 30f, 0.5f, 10000f, 200f);
                case "LW": return SwingLine(24f, 33f, 0.5f, 10500f, 200f);
                case "PT": return SwingLine(3f, 2f, 0f, 0f, 0f);
                default: return SwingLine(61f, 13.5f, 0.5f, 2700f, 150f);   // Driver, None, unknown
            }
        }

        // ---------------- GarraVel putter ----------------

        /// <summary>Whether the GarraVel putter is in range when the game connects (default true).</summary>
        public static bool PutterPresent { get; set; } = true;

        // ---------------- WeChat ----------------

        /// <summary>False (default): WeChat is not installed, and a login ends in the plugin's
        /// failure -101. True: a login succeeds with WeChatOpenId and WeChatNickname.</summary>
        public static bool WeChatInstalled { get; set; }
        public static string WeChatOpenId { get; set; } = DefaultOpenId();
        public static string WeChatNickname { get; set; } = MachineUser();

        internal static string MachineUser()
        {
            string user = Environment.UserName;
            return string.IsNullOrWhiteSpace(user) ? "player" : user;
        }

        /// <summary>A stable 64-bit hash of the machine and user names with a salt (FNV-1a).</summary>
        internal static ulong MachineHash(string salt)
        {
            ulong h = 14695981039346656037UL;
            foreach (char c in salt + "/" + Environment.MachineName + "/" + MachineUser())
            {
                h ^= c;
                h *= 1099511628211UL;
            }
            return h;
        }

        static string DefaultOpenId() => "o" + MachineHash("wechat").ToString("x16", CultureInfo.InvariantCulture);

        /// <summary>Back to the start-of-run phone: knobs, devices (links dropped without callbacks),
        /// installed apps and the log.</summary>
        public static void Reset()
        {
            Current.Sensor.Cancel();
            Current.Putter.Cancel();
            Current.WeChat.Cancel();
            Current = new State();
            IsAndroid = true;
            TittleObject = "TittleAndroidPlugin";
            PutterObject = "NorviNoInterface";
            WeChatObject = "WeChatAndroidPlugin";
            PluginObject = "DefaultAndroidPlugin";
            ExternalStoragePath = "/storage/emulated/0";
            InstalledApps.Clear();
            s_Log.Clear();
            SensorPresent = true;
            SimulatedSwingDelay = 1.5f;
            PutterPresent = true;
            WeChatInstalled = false;
            WeChatOpenId = DefaultOpenId();
            WeChatNickname = MachineUser();
        }
    }
}
