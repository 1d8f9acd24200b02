// Device stand-in (plain), not a Unity type: the game's Android activity, i.e. the Java side of
// the plugins in src/FenneRio and src/NorviNo (Java, the phone, its sensors and other apps are not
// here). It answers, by name, the Java methods those wrappers call when the game uses them, and
// sends their callbacks as UnitySendMessage does (a later frame, the named object's method with one
// string):
// - the Tittle swing sensor (TittleSensor below) and the GarraVel putter (GarravelPutter);
// - WeChat login: WeChat is not installed unless a test installs it, so a login ends in the
//   plugin's "no WeChat app" failure (-101);
// - toasts and alerts print; other apps are not installed (executeOtherApp answers false, and this
//   phone has no store app to open either); sharing prints;
// - the APK download does not start (false); the INIpay purchase is answered by the billing
//   stand-in (unpaid unless a test paid it, see UnityStandIn.Billing).
// The knobs and the feeds (a swing, battery, presence) are in UnityStandIn.Phone.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace UnityStandIn
{
    internal sealed class PhoneActivity : JavaPeer
    {
        public static readonly PhoneActivity Instance = new PhoneActivity();

        public override string ClassName => "com.unity3d.player.UnityPlayerActivity";

        public override object Call(string method, object[] a)
        {
            Phone.State s = Phone.Current;
            switch (method)
            {
                // ---- DefaultAndroidPlugin ----
                case "showToast": Phone.Record("toast", Str(a, 0)); return null;
                case "showAlert": Phone.Record("alert", Str(a, 0)); return null;
                case "setFLogEnable": s.FileLogEnabled = Bool(a, 0); return null;
                case "isFLogEnabled": return s.FileLogEnabled;
                case "setFLogLevel": s.FileLogLevel = Int(a, 0); return null;
                case "isSupportCamera": return false;
                case "getExternalStoragePath": return Phone.ExternalStoragePath;
                case "sendMessageOtherApp": return SendMessageOtherApp(a);
                case "executeOtherApp": return ExecuteOtherApp(Str(a, 0), Bool(a, 1), Bool(a, 2));
                case "startApkFileDownload":
                    Phone.Record("apk", "download not started (this phone downloads no APK): " + Str(a, 0));
                    return false;
                case "stopApkFileDownload": return null;
                case "getApkFileDownloadProgress": return 0f;
                case "getApkFileDownloadStatus": return 0;
                case "getApkFileDownloadResult": return 0;
                case "startApkInstall": Phone.Record("apk", "nothing to install"); return null;
                case "inipStartPurchase":
                    // (appVersion, userAccountCode, itemType, productId, payload)
                    Billing.StartIniPayPurchase(Str(a, 1), Int(a, 2), Str(a, 3), Str(a, 4));
                    return null;

                // ---- shared by the Tittle sensor and the GarraVel putter ----
                case "connect":
                    if (Str(a, 0) == "Tittle") return s.Sensor.Connect(Bool(a, 1));
                    if (Str(a, 0) == "GarraVel") return s.Putter.Connect();
                    return false;
                case "disconnect":
                    if (Str(a, 0) == "Tittle") return s.Sensor.Disconnect();
                    if (Str(a, 0) == "GarraVel") return s.Putter.Disconnect();
                    return false;

                // ---- TittleAndroidPlugin ----
                case "tittleDeviceScanInterval": s.Sensor.ScanTimeout = Int(a, 0); return null;
                case "tittleDeviceConnectTimeout": s.Sensor.ConnectTimeout = Int(a, 0); return null;
                case "tittleGetConnectedDeviceAddress": return s.Sensor.Connected ? TittleSensor.Address : null;
                case "tittleGetStatus": return s.Sensor.Status;
                case "tittleGetStatusString": return TittleSensor.StatusName(s.Sensor.Status);
                case "tittleGetCurrClub": return s.Sensor.Club;
                case "tittleSetReady": s.Sensor.SetReady(Bool(a, 0)); return null;
                case "changeClub": s.Sensor.Club = Str(a, 0) ?? TittleSensor.NoClub; return null;
                case "tittleReconnectCountMax": s.Sensor.ReconnectCountMax = Int(a, 0); return null;
                case "tittleBatteryCheckInterval": s.Sensor.BatteryCheckInterval = Int(a, 0); return null;
                case "tittleChangeClubWithSwingDetectOffset":
                    s.Sensor.Club = Str(a, 0) ?? TittleSensor.NoClub;
                    s.Sensor.SetSwingDetectOffset(Int(a, 1), Int(a, 2), Float(a, 3), Int(a, 4), Int(a, 5));
                    return null;
                case "tittleChangeSwingDetectOffset":
                    s.Sensor.SetSwingDetectOffset(Int(a, 0), Int(a, 1), Float(a, 2), Int(a, 3), Int(a, 4));
                    return null;
                case "tittleSetSimulatorMode": s.Sensor.SimulatorMode = Int(a, 0); return null;
                case "tittleGetSimulatorMode": return s.Sensor.SimulatorMode;
                case "tittleGetSwingMode": return s.Sensor.SwingMode;
                case "tittleGetSwingStep": return s.Sensor.SwingStep;
                case "tittleGetBatteryLevel": return s.Sensor.BatteryLevel;
                case "tittleChangeClubHander": s.Sensor.ClubHandler = Int(a, 0); return null;
                case "tittleEnabledCradleClub": s.Sensor.CradleClubEnabled = Bool(a, 0); return null;

                // ---- NorviNoInterface (GarraVel putter) ----
                case "getCurrStatus": return s.Putter.Status;

                // ---- WeChatAndroidPlugin ----
                case "wxStartLogin": return s.WeChat.StartLogin(Str(a, 0), Bool(a, 1));
                case "wxStopLogin": s.WeChat.Stop(); return null;
                case "wxGetCurrentLoginState": return s.WeChat.State;
                case "wxClearTokenPref": s.WeChat.ClearToken(); return null;
            }
            return base.Call(method, a);
        }

        static object SendMessageOtherApp(object[] a)
        {
            // (msgTitle, msgBody, chooserTitle, showAppApp, appPackageNameList)
            StringBuilder sb = new StringBuilder();
            sb.Append(Str(a, 0)).Append(" | ").Append(Str(a, 1)).Append(" | chooser: ").Append(Str(a, 2));
            if (a.Length > 4 && a[4] is string[] apps && apps.Length > 0) sb.Append(" | apps: ").Append(string.Join(",", apps));
            Phone.Record("share", sb.ToString());
            return null;
        }

        static object ExecuteOtherApp(string packageName, bool moveToInstallWhenNoInstall, bool executeFromLauncher)
        {
            if (packageName != null && Phone.InstalledApps.Contains(packageName))
            {
                Phone.Record("app", "started " + packageName);
                return true;
            }
            // Not installed; and this phone has no store app to move to either.
            Phone.Record("app", packageName + " is not installed" + (moveToInstallWhenNoInstall ? "; no store app to open" : ""));
            return false;
        }
    }

    /// <summary>The Tittle swing sensor, as the plugin's Java side reports it.</summary>
    internal sealed class TittleSensor
    {
        // TITTLE.STATUS codes (src/FenneRio/TITTLE.cs).
        public const int IDLE = 0, BT_OFF_AND_ON = 1, READY_SERVICE = 2, SCANING = 3, CONNECTING = 5,
            CONNECTED = 6, DISCONNECTING = 8, DISCONNECTED = 9;
        // TITTLE.LINK_FAIL codes.
        public const int NO_DEVICE = 0xFF06, LOST_CONNECTION = 0xFF08;
        // TITTLE.SIMULATOR_MODE.
        public const int SIMULATOR_NORMAL = 0, SIMULATOR_AUTO = 1, SIMULATOR_MANUAL = 2;
        public const string NoClub = "None";
        public const string Address = "C0:FF:EE:00:00:01";
        const string Receiver = "TittleAndroidPlugin";

        public int Status = IDLE;
        public bool Linking;
        public bool Connected => Status == CONNECTED && !Linking;
        public string Club = "Driver";
        public int SimulatorMode = SIMULATOR_NORMAL;
        public int SwingMode;            // TITTLE.SWING_MODE: 0 wait, 1 ready
        public int SwingStep;            // the last step sent (see SetReady)
        public int BatteryLevel = 87;
        public int ScanTimeout = 10;     // seconds
        public int ConnectTimeout = 10;
        public int ReconnectCountMax = 3;
        public int BatteryCheckInterval = 60;
        public int ClubHandler;          // TITTLE.CLUB_HANDLER
        public bool CradleClubEnabled = true;
        public int BackswingSpeed, BackswingDiff, AddressAngleMin, AddressAngleMax;
        public float MinimumSpeed;
        int m_Gen, m_ReadyGen;

        public static string StatusName(int status)
        {
            switch (status)
            {
                case IDLE: return "IDLE";
                case BT_OFF_AND_ON: return "BT_OFF_AND_ON";
                case READY_SERVICE: return "READY_SERVICE";
                case SCANING: return "SCANING";
                case 4: return "WAITING_FOR_SELECT";
                case CONNECTING: return "CONNECTING";
                case CONNECTED: return "CONNECTED";
                case 7: return "RECONNECTING";
                case DISCONNECTING: return "DISCONNECTING";
                case DISCONNECTED: return "DISCONNECTED";
                default: return "UNKNOWN";
            }
        }

        static void Send(string method, string arg) => Later.SendMessageNow(Phone.TittleObject, Receiver, method, arg);

        void At(float seconds, int gen, Action action)
        {
            Later.After(seconds, () => { if (gen == m_Gen) action(); });
        }

        void ReportStatus(int status)
        {
            Status = status;
            Send("OnTittleChangedStatus", status + "," + StatusName(status));
        }

        /// <summary>connect("Tittle", btOffOn): scan, then either connect (status 5, 6, then
        /// OnFinishTittleLinkInitializing and the battery level) or, with no sensor in range,
        /// after the scan timeout status 0 and OnFinishTittleLink("65286,NO_DEVICE").</summary>
        public bool Connect(bool btOffOn)
        {
            if (Linking || Status == CONNECTED) return false;
            int gen = ++m_Gen;
            Linking = true;
            SwingMode = 0;
            float t = 0.1f;
            if (btOffOn)
            {
                At(t, gen, () => ReportStatus(BT_OFF_AND_ON));
                t += 0.5f;
            }
            At(t, gen, () => ReportStatus(READY_SERVICE));
            t += 0.2f;
            At(t, gen, () => ReportStatus(SCANING));
            t += 0.6f;
            At(t, gen, () =>
            {
                if (!Phone.SensorPresent)
                {
                    At(Math.Max(0, ScanTimeout - 0.6f), gen, () =>
                    {
                        Linking = false;
                        ReportStatus(IDLE);
                        Send("OnFinishTittleLink", NO_DEVICE + ",NO_DEVICE");
                    });
                    return;
                }
                ReportStatus(CONNECTING);
                At(0.5f, gen, () =>
                {
                    ReportStatus(CONNECTED);
                    At(0.1f, gen, () =>
                    {
                        Linking = false;
                        SwingStep = 0;
                        Send("OnFinishTittleLinkInitializing", string.Empty);
                        Send("OnChangedBatterLevel", BatteryLevel.ToString(CultureInfo.InvariantCulture));
                    });
                });
            });
            return true;
        }

        /// <summary>disconnect("Tittle"): status 8 then 9. Cancels a link in progress.</summary>
        public bool Disconnect()
        {
            if (!Linking && (Status == IDLE || Status == DISCONNECTED)) return false;
            int gen = ++m_Gen;
            Linking = false;
            SwingMode = 0;
            Status = DISCONNECTING;
            At(0.1f, gen, () => ReportStatus(DISCONNECTING));
            At(0.3f, gen, () => ReportStatus(DISCONNECTED));
            return true;
        }

        /// <summary>The link drops (sensor switched off or out of range).</summary>
        public void Lose()
        {
            if (!Connected && !Linking) return;
            int gen = ++m_Gen;
            Linking = false;
            SwingMode = 0;
            Status = DISCONNECTED;
            At(0f, gen, () =>
            {
                ReportStatus(DISCONNECTED);
                Send("OnFinishTittleLink", LOST_CONNECTION + ",LOST_CONNECTION");
            });
        }

        /// <summary>tittleSetReady: while connected, ready sends swing step 2 (the step that
        /// UseTittle shows as "ready"); not ready sends step 0. In simulator mode AUTO a simulated
        /// swing for the current club follows after Phone.SimulatedSwingDelay.</summary>
        public void SetReady(bool ready)
        {
            if (!Connected) return;
            int gen = m_Gen;
            int readyGen = ++m_ReadyGen;
            SwingMode = ready ? 1 : 0;
            int step = ready ? 2 : 0;
            At(0.1f, gen, () => { SwingStep = step; Send("OnChangedSwingStep", step.ToString(CultureInfo.InvariantCulture)); });
            if (ready && SimulatorMode == SIMULATOR_AUTO)
            {
                At(Phone.SimulatedSwingDelay, gen, () =>
                {
                    if (readyGen == m_ReadyGen && SwingMode == 1 && Connected) Swing(Phone.SwingLineForClub(Club));
                });
            }
        }

        /// <summary>A swing: steps 0 (backswing) and 1 (downswing), then the data line.</summary>
        public bool Swing(string line)
        {
            if (!Connected) return false;
            int gen = m_Gen;
            ++m_ReadyGen;
            SwingMode = 0;
            At(0f, gen, () => { SwingStep = 0; Send("OnChangedSwingStep", "0"); });
            At(0.3f, gen, () => { SwingStep = 1; Send("OnChangedSwingStep", "1"); });
            At(0.5f, gen, () => Send("OnRecvTittleSwingData", line));
            return true;
        }

        /// <summary>Drops whatever the sensor still had to send (Phone.Reset).</summary>
        public void Cancel() { m_Gen++; m_ReadyGen++; }

        public void SetBattery(int level)
        {
            BatteryLevel = level;
            if (Connected) At(0f, m_Gen, () => Send("OnChangedBatterLevel", level.ToString(CultureInfo.InvariantCulture)));
        }

        public void MountClub(string club)
        {
            Club = club ?? NoClub;
            if (Connected) At(0f, m_Gen, () => Send("OnChangedClubByTittle", Club));
        }

        public void SetSwingDetectOffset(int backswingSpeed, int backswingDiff, float minimumSpeed, int addressAngleMin, int addressAngleMax)
        {
            BackswingSpeed = backswingSpeed;
            BackswingDiff = backswingDiff;
            MinimumSpeed = minimumSpeed;
            AddressAngleMin = addressAngleMin;
            AddressAngleMax = addressAngleMax;
        }
    }

    /// <summary>The GarraVel putting sensor behind NorviNoInterface: 8-byte packets
    /// (STX, CMD, DATA3..DATA0, CRC = XOR of CMD..DATA0, ETX) sent back as hex strings.</summary>
    internal sealed class GarravelPutter
    {
        const string Receiver = "NorviNoInterface";
        // IPC.CMD.RECV codes (src/NorviNo/NorviNo.cs).
        const byte DEVICE_READY = 0x10, BALL_READY = 0x12;

        public int Status;   // getCurrStatus: 0 disconnected, 1 connecting, 2 connected
        int m_Gen;

        static void Send(string method, string arg) => Later.SendMessageNow(Phone.PutterObject, Receiver, method, arg);

        void At(float seconds, int gen, Action action)
        {
            Later.After(seconds, () => { if (gen == m_Gen) action(); });
        }

        public bool Connect()
        {
            if (Status != 0) return false;
            int gen = ++m_Gen;
            Status = 1;
            At(0.1f, gen, () => Send("OnConnectingBluetoothDevice", string.Empty));
            At(1.0f, gen, () =>
            {
                if (!Phone.PutterPresent)
                {
                    Status = 0;
                    Send("OnNotFoundConnectableDevice", string.Empty);
                    return;
                }
                Status = 2;
                Send("OnConnectedGarravelDevice", string.Empty);
                Send("OnRecvGarravelPacket", Packet(DEVICE_READY, 0, 0, 0, 0));
                Send("OnRecvGarravelPacket", Packet(BALL_READY, 0, 0, 0, 1));
            });
            return true;
        }

        public bool Disconnect()
        {
            if (Status == 0) return false;
            int gen = ++m_Gen;
            Status = 0;
            At(0.1f, gen, () => Send("OnBluetoothDeviceDisconnected", string.Empty));
            return true;
        }

        public void Cancel() { m_Gen++; }

        static string Packet(byte cmd, byte d3, byte d2, byte d1, byte d0)
        {
            byte crc = (byte)(cmd ^ d3 ^ d2 ^ d1 ^ d0);
            byte[] b = { 0x02, cmd, d3, d2, d1, d0, crc, 0x03 };
            StringBuilder sb = new StringBuilder(16);
            foreach (byte x in b) sb.Append(x.ToString("X2", CultureInfo.InvariantCulture));
            return sb.ToString();
        }
    }

    /// <summary>The WeChat login behind WeChatAndroidPlugin (WXC codes in src/FenneRio/TittleAndroidPlugin.cs).</summary>
    internal sealed class WeChatLogin
    {
        const string Receiver = "WeChatAndroidPlugin";
        const int SUCCESS = 1, FAIL_NO_WXAPP = -101;
        public int State;   // WXC.STATE: always IDLE between calls
        int m_Gen;

        public bool StartLogin(string secretKey, bool autoLogin)
        {
            int gen = ++m_Gen;
            string answer;
            float delay;
            if (!Phone.WeChatInstalled)
            {
                answer = Json.Object(("result_code", FAIL_NO_WXAPP), ("user_open_id", ""), ("user_nickname", ""),
                    ("err_msg", "WeChat is not installed"));
                delay = 0.2f;
            }
            else
            {
                answer = Json.Object(("result_code", SUCCESS), ("user_open_id", Phone.WeChatOpenId),
                    ("user_nickname", Phone.WeChatNickname), ("err_msg", ""));
                delay = 1.0f;
            }
            Later.After(delay, () => { if (gen == m_Gen) Later.SendMessageNow(Phone.WeChatObject, Receiver, "OnFinishedWeChatLogin", answer); });
            return true;
        }

        public void Stop() { m_Gen++; }

        public void Cancel() { m_Gen++; }

        public void ClearToken() { Phone.Record("wechat", "token cleared"); }
    }
}
