/*
 * Connects Unity code on Android to native Java methods reached through the current Unity
 * activity. The two plugin singletons cover a connected device that reports status, club, battery
 * and swing data, and a login flow that uses a server-supplied secret key. Each plugin gets the
 * activity in Awake and forwards every public call to a named Java method; if the activity was not
 * obtained, it logs and returns a fixed fallback value instead. Results from Java arrive as single
 * strings in private handlers, which parse comma-separated or JSON text and pass typed values to a
 * registered listener or to stored callbacks. SwingData turns one 16-field record into typed
 * values, and WXC holds the integer state and result codes with their display strings.
 */
using UnityEngine;
using System.Collections;
using com.kleberswf.lib.core;
using ObnoTro;
using LitJson;

namespace FenneRio
{
    /// <summary>
    /// Singleton wrapper whose public methods are thin calls onto the activity object. The private
    /// handlers in the java parsing region turn incoming strings into calls on the registered
    /// TittleAndroidPluginListener.
    /// </summary>
    public class TittleAndroidPlugin : SingletonMonoBehaviour<TittleAndroidPlugin>
    {
        /// <summary>
        /// Holds the activity object obtained in Awake. It stays null if that lookup throws, and
        /// every method then takes its logged fallback branch.
        /// </summary>
        private AndroidJavaObject _plugins = null;
        /// <summary>
        /// Receives parsed device events. While it is null, every handler below parses or checks
        /// its input and then drops the event without an error.
        /// </summary>
        private TittleAndroidPluginListener _listener = null;
        /// <summary>
        /// Attaches the current thread to the JVM before any JNI work, then reads
        /// UnityPlayer.currentActivity. Any exception is swallowed, so a failed lookup only shows
        /// up later as the null-plugin log lines.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            try
            {
                AndroidJNI.AttachCurrentThread();
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                _plugins = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Replaces any earlier listener, so only one receiver gets events at a time. Passing null
        /// stops delivery, just as Disconnect does.
        /// </summary>
        public void SetListener(TittleAndroidPluginListener listener)
        {
            _listener = listener;
        }
        /// <summary>
        /// Returns the Java string unchanged, or null with no activity, so callers must handle null
        /// before comparing versions.
        /// </summary>
        public string GetSupportMinFirmwareVersion()
        {
            if (_plugins != null)
            {
                return _plugins.Call<string>("tittleSupportMinFirmwareVersion");
            }
            else
            {
                FLog.D("plugins is null. GetSupportMinFirmwareVersion()");
                return null;
            }
        }
        /// <summary>
        /// Forwards the seconds value unchanged to the Java method named tittleDeviceScanInterval;
        /// no range check is done on this side.
        /// </summary>
        public void SetDeviceScanTimeout(int sec)
        {
            if (_plugins != null)
            {
                _plugins.Call("tittleDeviceScanInterval", sec);
            }
            else
            {
                FLog.D("plugins is null. SetDeviceScanTimeout()");
            }
        }
        public void SetDeviceConnectTimeout(int sec)
        {
            if (_plugins != null)
            {
                _plugins.Call("tittleDeviceConnectTimeout", sec);
            }
            else
            {
                FLog.D("plugins is null. SetDeviceConnectTimeout()");
            }
        }
        /// <summary>
        /// Calls Java connect with the name "Tittle" and false as the third argument. The bool
        /// comes straight from Java, and false is also returned when there is no activity.
        /// </summary>
        public bool Connect()
        {
            if (_plugins != null)
            {
                return _plugins.Call<bool>("connect", "Tittle", false);
            }
            else
            {
                FLog.D("plugins is null. Connect()");
                return false;
            }
        }

        /// <summary>
        /// Same call as Connect except the third argument is true; it also returns false with no
        /// activity.
        /// </summary>
        public bool ConnectWithBtOffOn()
        {
            if (_plugins != null)
            {
                return _plugins.Call<bool>("connect", "Tittle", true);
            }
            else
            {
                FLog.D("plugins is null. Connect()");
                return false;
            }
        }

        /// <summary>
        /// Clears the listener first, so handler callbacks that arrive during or after the native
        /// disconnect are dropped even if the Java call fails or the activity is missing.
        /// </summary>
        public bool Disconnect()
        {
            _listener = null;
            if (_plugins != null)
            {
                return _plugins.Call<bool>("disconnect", "Tittle");
            }
            else
            {
                FLog.D("plugins is null. Disconnect()");
                return false;
            }
        }
        public string GetConnectedDeviceAddress()
        {
            if (_plugins != null)
            {
                return _plugins.Call<string>("tittleGetConnectedDeviceAddress");
            }
            else
            {
                FLog.D("plugins is null. GetConnectedDeviceAddress()");
                return null;
            }
        }
        /// <summary>
        /// Returns 0 with no activity, the same value a real status code of 0 would give, so
        /// callers cannot tell the two cases apart from this value alone.
        /// </summary>
        public int GetStatus()
        {
            if (_plugins != null)
            {
                return _plugins.Call<int>("tittleGetStatus");
            }
            else
            {
                FLog.D("plugins is null. GetStatus()");
                return 0;
            }
        }
        /// <summary>
        /// Falls back to "IDLE" so status text stays displayable without the plugin; this string is
        /// separate from GetStatus's numeric fallback.
        /// </summary>
        public string GetStatusString()
        {
            if (_plugins != null)
            {
                return _plugins.Call<string>("tittleGetStatusString");
            }
            else
            {
                FLog.D("plugins is null. GetStatusString()");

                return "IDLE";
            }
        }

        /// <summary>
        /// Falls back to "None", the same text OnChangedClubByTittle treats as no club mounted.
        /// </summary>
        public string  GetClub()
        {
            if (_plugins != null)
            {
                return _plugins.Call<string>("tittleGetCurrClub");
            }
            else
            {
                FLog.D("plugins is null. GetClub()");

                return "None";
            }
        }
        public void SetReady(bool ready)
        {
            if (_plugins != null)
            {
                _plugins.Call("tittleSetReady", ready);
            }
            else
            {
                FLog.D("plugins is null. SetReady:" + ready);
            }
        }
        /// <summary>
        /// Sends the club name unchanged to Java changeClub; unlike ChangeClubWithSwingDetectOffset
        /// it sends no detection offsets.
        /// </summary>
        public void ChangeClub(string newClub)
        {
            if (_plugins != null)
            {
                _plugins.Call("changeClub", newClub);
            }
            else
            {
                FLog.D("plugins is null. ChangeClub:" + newClub);
            }
        }
        /// <summary>
        /// Forwards the maximum reconnect count to Java tittleReconnectCountMax without validating
        /// it.
        /// </summary>
        public void SetReconnectTryCount(int count)
        {
            if (_plugins != null)
            {
                _plugins.Call("tittleReconnectCountMax", count);
            }
            else
            {
                FLog.D("plugins is null. SetReconnectTryCount:" + count);
            }
        }
        public void SetBatteryCheckInterval(int sec)
        {
            if (_plugins != null)
            {
                _plugins.Call("tittleBatteryCheckInterval", sec);
            }
            else
            {
                FLog.D("plugins is null. SetBatteryCheckInterval:" + sec);
            }
        }

        /// <summary>
        /// Unity's AndroidJavaObject.Call builds the JNI signature from the C# argument types
        /// (string, short, int, float, short, short), so changing any parameter type here changes
        /// which Java method signature is looked up.
        /// </summary>
        public void ChangeClubWithSwingDetectOffset(string newClub, short backswingSpeed, int backswingDiff, float minimumSpeed, short addressAngMin, short addressAngMax)
        {
            if (_plugins != null)
            {
                _plugins.Call("tittleChangeClubWithSwingDetectOffset", newClub, backswingSpeed, backswingDiff, minimumSpeed, addressAngMin, addressAngMax);
            }
            else
            {
                FLog.D("plugins is null. ChangeClubWithSwingDetectOffset:" + newClub + ", backswingSpeed:" + backswingSpeed + ", backswingDiff:" + backswingDiff + ", minimumSpeed:" + minimumSpeed + ", addressAngMin:" + addressAngMin + ", addressAngMax");
            }
        }
        /// <summary>
        /// Same offsets and types as ChangeClubWithSwingDetectOffset but without a club name, so
        /// the Java method must take exactly these five parameters.
        /// </summary>
        public void ChangeSwingDetectOffset(short backswingSpeed, int backswingDiff, float minimumSpeed, short addressAngMin, short addressAngMax)
        {
            if (_plugins != null)
            {
                _plugins.Call("tittleChangeSwingDetectOffset", backswingSpeed, backswingDiff, minimumSpeed, addressAngMin, addressAngMax);
            }
            else
            {
                FLog.D("plugins is null. ChangeSwingDetectOffset: backswingSpeed:" + backswingSpeed + ", backswingDiff:" + backswingDiff + ", minimumSpeed:" + minimumSpeed + ", addressAngMin:" + addressAngMin + ", addressAngMax");
            }
        }
        public void SetSimulatorMode(int simulatorMode)
        {
            if (_plugins != null)
            {
                // The explicit byte cast keeps only the low 8 bits in C#'s default unchecked
                // context, e.g. 257 is sent as 1, so valid modes must fit in 0 to 255.
                _plugins.Call("tittleSetSimulatorMode", (byte)simulatorMode);
            }
            else
            {
                FLog.D("plugins is null. SetSimulatorMode:" + simulatorMode);
            }
        }
        /// <summary>
        /// Falls back to 1 with no activity, unlike GetStatus and GetSwingStep, which fall back to
        /// 0.
        /// </summary>
        public int GetSimulatorMode()
        {
            if (_plugins != null)
            {
                return _plugins.Call<int>("tittleGetSimulatorMode");
            }
            else
            {
                FLog.D("plugins is null. GetSimulatorMode()");
                return 1;
            }
        }
        public int GetSwingMode()
        {
            if (_plugins != null)
            {
                return _plugins.Call<int>("tittleGetSwingMode");
            }
            else
            {
                FLog.D("plugins is null. GetSwingMode()");
                return 1;
            }
        }

        public int GetSwingStep()
        {
            if (_plugins != null)
            {
                return _plugins.Call<int>("tittleGetSwingStep");
            }
            else
            {
                FLog.D("plugins is null. GetSwingStep()");
                return 0;
            }
        }
        /// <summary>
        /// Falls back to 100, so a missing activity looks like a full battery rather than an empty
        /// one.
        /// </summary>
        public int GetSwingBatteryLevel()
        {
            if (_plugins != null)
            {
                return _plugins.Call<int>("tittleGetBatteryLevel");
            }
            else
            {
                FLog.D("plugins is null. GetSwingBatteryLevel()");
                return 100;
            }
        }
        /// <summary>
        /// Returns false with no activity, the same value as a real not-linking state.
        /// </summary>
        public bool IsLinking()
        {
            if (_plugins != null)
            {
                return _plugins.Call<bool>("tittleIsLinking");
            }
            else
            {
                FLog.D("plugins is null. IsLinking()");
                return false;
            }
        }
        /// <summary>
        /// Public wrapper kept under the Java method's own name; the integer goes through
        /// unchanged.
        /// </summary>
        public void tittleChangeClubHander(int clubHandler)
        {
            if (_plugins != null)
            {
                _plugins.Call("tittleChangeClubHander", clubHandler);
            }
            else
            {
                FLog.D("plugins is null. tittleChangeClubHander()");
            }
        }
        public void tittleEnabledCradleClub(bool enabledCradleClub)
        {
            if (_plugins != null)
            {
                _plugins.Call("tittleEnabledCradleClub", enabledCradleClub);
            }
            else
            {
                FLog.D("plugins is null. tittleEnabledCradleClub()");
            }
        }
        
        #region java parsing method
        /// <summary>
        /// Expects exactly "code,message", e.g. "3,ok" calls TittleDidFinishTittleLink(3, "ok"). A
        /// message that itself contains a comma gives more than two fields and is dropped with a
        /// warning.
        /// </summary>
        private void OnFinishTittleLink(string param)
        {
            if (string.IsNullOrEmpty(param))
            {
                FLog.W("[FinishTittleLink] empty param");
                return;
            }
            string[] splits = param.Split(",".ToCharArray());
            if(splits == null || splits.Length != 2)
            {
                FLog.W("[FinishTittleLink] fail param parsing");
                return;
            }
            // int.Parse throws on a non-integer first field; that exception is not caught here.
            int result = int.Parse(splits[0]);
            string msg = splits[1];
            if (_listener != null)
            {
                _listener.TittleDidFinishTittleLink(result,msg);
            }
        }

        /// <summary>
        /// The string argument is ignored; the call only signals that initialising finished.
        /// </summary>
        private void OnFinishTittleLinkInitializing(string nothing)
        {
            if (_listener != null)
            {
                _listener.TittleDidFinishTittleLinkInitializing();
            }
        }

        /// <summary>
        /// Same "code,text" layout as OnFinishTittleLink, but an empty payload returns without a
        /// warning.
        /// </summary>
        private void OnTittleChangedStatus(string param)
        {
            if (string.IsNullOrEmpty(param))
            {
                return;
            }
            string[] splits = param.Split(",".ToCharArray());
            if (splits == null || splits.Length != 2)
            {
                FLog.W("[ChangeTittleStatus] fail param parsing");
                return;
            }
            int stateCode = int.Parse(splits[0]);
            string stateString = splits[1];
            if (_listener != null)
            {
                _listener.TittleDidChangeStatus(stateCode,stateString);
            }
        }

        private void OnChangedClubBySimulator(string club)
        {
            if (_listener == null)
            {
                return;                
            }
            _listener.TittleDidChangeClub(club);
        }

        /// <summary>
        /// The literal "None" means no club is mounted and triggers TittleUnmountedClub; any other
        /// text is taken as the name of the mounted club.
        /// </summary>
        private void OnChangedClubByTittle(string club)
        {
            if (_listener == null)
            {
                return;
            }
            if (club.Equals("None"))
            {
                _listener.TittleUnmountedClub();
            }
            else
            {
                _listener.TittleMountedClub(club);
            }
        }

        /// <summary>
        /// The text is parsed with short.Parse, so values outside -32768 to 32767 or non-numeric
        /// text throw rather than reach the listener.
        /// </summary>
        private void OnChangedBatterLevel(string batteryLevel)
        {
            if (_listener == null)
            {
                return;
            }
            _listener.TittleDidChangeBatteryLevel(short.Parse(batteryLevel));
        }

        /// <summary>
        /// Passes the step as an int; the listener gets the same numeric space that GetSwingStep
        /// returns.
        /// </summary>
        private void OnChangedSwingStep(string swingStep)
        {

            if (_listener == null)
            {
                return;
            }
            _listener.TittleDidChangeSwingStep(int.Parse(swingStep));
        }

        /// <summary>
        /// Validity is checked before the listener, so a malformed record is dropped quietly even
        /// when a listener is set.
        /// </summary>
        private void OnRecvTittleSwingData(string dataString)
        {
            if (string.IsNullOrEmpty(dataString))
            {
                return;
            }
            SwingData data = new SwingData(dataString);
            if (!data.IsValid)
            {
                return;
            }
            if (_listener != null)
            {
                _listener.TittleDidRecvSwingData(data);
            }

        }
        #endregion
    }

    /// <summary>
    /// Immutable result of one comma-separated swing record; fields are only set in the
    /// constructor, and IsValid tells whether the field count matched.
    /// </summary>
    public class SwingData
    {
        private bool _isValid = false;
        private float _attckAngle = 0F;
        private double _backSpin = 0L;
        private float _backSwingDirection = 0F;
        private float _backSwingTopAngle = 0F;
        private double _ballSpeed = 0L;
        private float _carryDistance = 0F;
        private float _clubAngleFace = 0F;
        private float _clubAnglePath = 0F;
        private float _clubHeadSpeed = 0F;
        private double _impactSwingDirection = 0L;
        private double _launchAngle = 0L;
        private double _launchDirection = 0L;
        private double _sideSpin = 0L;
        private string _swingType = string.Empty;
        /// <summary>
        /// Defaults to 1 only when the record is rejected; a record that passes the count check but
        /// has a bad unit field ends up with 0, the parsingByte fallback.
        /// </summary>
        private byte _unit = 1;
        private float _tempo = 0;
        /// <summary>
        /// Public raw input, set only after the field-count check passes, so it is null for any
        /// rejected record.
        /// </summary>
        public string _unityParamString = null;

        /// <summary>
        /// Splits on commas and requires exactly 16 fields, otherwise it returns with IsValid false
        /// and all defaults. Numeric fields go through lenient helpers, so an empty or malformed
        /// number becomes 0 and does not make the record invalid.
        /// </summary>
        public SwingData(string unityParamString)
        {
            if (string.IsNullOrEmpty(unityParamString))
            {
                return ;
            }

            string[] datas = unityParamString.Split(",".ToCharArray());
            if (datas == null || datas.Length != 16)
            {
                return;
            }

            _unityParamString = unityParamString;

            // Field order is fixed by index: 0 attack angle, 1 back spin, 2 back swing direction,
            // 3 back swing top angle, 4 ball speed, 5 carry, 6 face angle, 7 path angle, 8 head
            // speed, 9 impact swing direction, 10 launch angle, 11 launch direction, 12 side spin,
            // 13 swing type, 14 unit, 15 tempo. Reordering these lines shifts every later value.
            int i = 0;
            //데이터 파싱.

            _attckAngle = parsingFloat(datas[i++]);
            _backSpin = parsingDouble(datas[i++]);
            _backSwingDirection = parsingFloat(datas[i++]);
            _backSwingTopAngle = parsingFloat(datas[i++]);
            _ballSpeed = parsingDouble(datas[i++]);
            _carryDistance = parsingFloat(datas[i++]);
            _clubAngleFace = parsingFloat(datas[i++]);
            _clubAnglePath = parsingFloat(datas[i++]);
            _clubHeadSpeed = parsingFloat(datas[i++]);
            _impactSwingDirection = parsingFloat(datas[i++]);
            _launchAngle = parsingDouble(datas[i++]);
            _launchDirection = parsingDouble(datas[i++]);
            _sideSpin = parsingDouble(datas[i++]);
            string swingType = datas[i++];
            _swingType = swingType == null ?  string.Empty : swingType;
            // A byte is parsed, so "2" gives 2, while "300" overflows, is caught and gives 0.
            _unit = parsingByte(datas[i++]);
            _tempo = parsingFloat(datas[i++]);

            // Set last, so IsValid is true only once all 16 assignments have run.
            _isValid = true;
        }

        #region property 

        public bool IsValid
        {
            get { return _isValid; }
        }

        public float AttckAngle
        {
            get { return _attckAngle; }
        }

        public double BackSpin
        {
            get { return _backSpin; }
        }

        public float BackSwingDirection
        {
            get { return _backSwingDirection; }
        }

        public float BackSwingTopAngle
        {
            get { return _backSwingTopAngle; }
        }

        public double BallSpeed
        {
            get { return _ballSpeed; }
        }

        public float CarryDistance
        {
            get { return _carryDistance; }
        }

        public float ClubAngleFace
        {
            get { return _clubAngleFace; }
        }

        public float ClubAnglePath
        {
            get { return _clubAnglePath; }
        }

        public float ClubHeadSpeed
        {
            get { return _clubHeadSpeed; }
        }

        public double ImpactSwingDirection
        {
            get { return _impactSwingDirection; }
        }


        public double LaunchAngle
        {
            get { return _launchAngle; }
        }

        public double LaunchDirection
        {
            get { return _launchDirection; }
        }

        public double SideSpin
        {
            get { return _sideSpin; }
        }

        public string SwingType
        {
            // Guards against null so callers always get a string.
            get { return _swingType == null ? string.Empty : _swingType; }        
        }

        public byte Unit
        {
            get { return _unit; }
        }

        public float Tempo
        {
            get { return _tempo; }
        }
        
        #endregion

        #region override method
        /// <summary>
        /// Builds one "Name:value" line per field for logging; the unit code is turned into text by
        /// TITTLE.DISTANCE_UNIT.toStringWithCode rather than printed as a number.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("AttckAngle:").Append(_attckAngle).Append("\n");
            sb.Append("BackSpin:").Append(_backSpin).Append("\n");
            sb.Append("BackSwingDirection:").Append(_backSwingDirection).Append("\n");
            sb.Append("BackSwingTopAngle:").Append(_backSwingTopAngle).Append("\n");
            sb.Append("BallSpeed:").Append(_ballSpeed).Append("\n");
            sb.Append("CarryDistance:").Append(_carryDistance).Append("\n");
            sb.Append("ClubAngleFace:").Append(_clubAngleFace).Append("\n");
            sb.Append("ClubAnglePath:").Append(_clubAnglePath).Append("\n");
            sb.Append("ClubHeadSpeed:").Append(_clubHeadSpeed).Append("\n");
            sb.Append("ImpactSwingDirection:").Append(_impactSwingDirection).Append("\n");
            sb.Append("LaunchAngle:").Append(_launchAngle).Append("\n");
            sb.Append("LaunchDirection:").Append(_launchDirection).Append("\n");
            sb.Append("SideSpin:").Append(_sideSpin).Append("\n");
            sb.Append("SwingType:").Append(_swingType).Append("\n");
            sb.Append("Unit:").Append(TITTLE.DISTANCE_UNIT.toStringWithCode(_unit)).Append("\n");
            sb.Append("Tempo:").Append(_tempo).Append("\n");
            return sb.ToString();
        }

        #endregion
        #region private method 
        /// <summary>
        /// Returns 0 for null, empty or unparseable text, swallowing the exception; the parsing
        /// helpers below follow the same rule.
        /// </summary>
        private byte parsingByte(string str)
        {
            byte retValue = 0;
            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    retValue = byte.Parse(str);
                }
            }
            catch (System.Exception)
            {
            }
            return retValue;
        }

        private int parsingInt(string str)
        {
            int retValue = 0;
            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    retValue = int.Parse(str);
                }
            }
            catch (System.Exception)
            {
            }
            return retValue;
        }
        /// <summary>
        /// float.Parse uses the current thread culture's number format, so the decimal separator
        /// that gets accepted depends on device settings.
        /// </summary>
        private float parsingFloat(string str)
        {
            float retValue = 0F;
            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    retValue = float.Parse(str);
                }
            }
            catch (System.Exception)
            {
            }
            return retValue;
        }

        private double parsingDouble(string str)
        {
            double retValue = 0;
            try
            {
                if (!string.IsNullOrEmpty(str))
                {
                    retValue = double.Parse(str);
                }
            }
            catch (System.Exception)
            {
            }
            return retValue;
        }
        #endregion

    }

    /// <summary>
    /// Shared integer codes for the login flow. Each nested class pairs constants with a formatter
    /// that adds the raw number in parentheses.
    /// </summary>
    public static class WXC
    {
        public static class STATE
        {
            public const int IDLE = 0;
            public const int CHECK_PREV_TOKEN = 1;
            public const int WX_TEMP_AUTH_CODE = 2;
            public const int WX_CREATE_TOKEN = 3;
            public const int WX_REFRESH_TOKEN = 4;
            public const int WX_CHECK_USER_INFO = 5;

            /// <summary>
            /// Maps a state code to text and always appends the code, e.g. 3 gives
            /// "RequestCreateToken(3)" and 9 gives "Unknown(9)".
            /// </summary>
            public static string stateString(int state)
            {
                string retString;
                switch(state)
                {
                    case IDLE:
                        retString = "Idle";
                        break;
                    case CHECK_PREV_TOKEN:
                        retString = "CheckPrevToken";
                        break;
                    case WX_TEMP_AUTH_CODE:
                        retString = "RequestTempAuthCode";
                        break;
                    case WX_CREATE_TOKEN:
                        retString = "RequestCreateToken";
                        break;
                    case WX_REFRESH_TOKEN:
                        retString = "RequestRefreshToken";
                        break;
                    case WX_CHECK_USER_INFO:
                        retString = "RequestGetUserInfo";
                        break;
                    default:
                        retString = "Unknown";
                        break;
                }
                retString += ("(" + state + ")");
                return retString;
            }
        }

        /// <summary>
        /// Result codes: 1 is success, 0 means no error yet, and negative values are failures
        /// grouped by the source named in the comments.
        /// </summary>
        public static class RESULT
        {
            //WXC
            public const int NONE = 0;
            public const int SUCCESS = 1;
            public const int FAIL_UNKNOWN = -1;

            //WeChatAndroidLoginManager
            public const int FAIL_WX_LM_START_CURRENTLY_DOING = -3;
            public const int FAIL_WX_LM_EMPTY_SECRET_KEY = -4;
            public const int FAIL_WX_LM_UNITY_PARSING = -7;
            public const int FAIL_WX_LM_UNITY_PLUGIN_EMPTY = -8;
            public const int FAIL_WX_LM_UNITY_SERVER_OFFLINE = -9;

            //WXAPIKit - WXAPIFactory
            public const int FAIL_WX_AM_INIT_NO_WXAPP = -101;
            public const int FAIL_WX_AM_INIT_NOT_SUPPORT_API = -102;

            //WXAPIKit - OnReq/OnResp
            public const int FAIL_WX_AM_REQ_RESP_ERR_USER_CANCEL = -301;//取消
            public const int FAIL_WX_AM_REQ_RESP_ERR_AUTH_DENIED = -303;//认证失败

            /// <summary>
            /// Codes without a case fall to default and show the number twice, e.g. -101 gives
            /// "unknown result : -101(-101)", while -4 gives "Fail(WXLM : empty secret key)(-4)".
            /// </summary>
            public static string ResultString(int result)
            {
                string retResultString = string.Empty;
                switch (result)
                {

                    //WXC
                    case NONE:
                        retResultString = "None";
                        break;
                    case SUCCESS:
                        retResultString = "Success";
                        break;
                    case FAIL_UNKNOWN:
                        retResultString = "Fail : unknown";
                        break;

                    //WeChatAndroidLoginManager
                    case FAIL_WX_LM_START_CURRENTLY_DOING:
                        retResultString = "Fail(WXLM : currently doing)";
                        break;
                    case FAIL_WX_LM_EMPTY_SECRET_KEY:
                        retResultString = "Fail(WXLM : empty secret key)";
                        break;
                    case FAIL_WX_LM_UNITY_PARSING:
                        retResultString = "Fail(WXLM : json parsing)";
                        break;
                    case FAIL_WX_LM_UNITY_PLUGIN_EMPTY:
                        retResultString = "Fail(WXLM : plugin empty)";
                        break;
                    case FAIL_WX_LM_UNITY_SERVER_OFFLINE:
                        retResultString = "Fail(WXLM : server offline)";
                        break;

                    default:
                        retResultString = "unknown result : " + result;
                        break;
                }
                retResultString += ("(" + result + ")");
                return retResultString;
            }
        }
    }

    /// <summary>
    /// Singleton driving the login flow. StartLogin stores the result callbacks, gets the secret
    /// key if needed and starts the Java login; the result comes back through OnFinishedWeChatLogin
    /// and is delivered once to the stored callbacks.
    /// </summary>
    public class WeChatAndroidPlugin : SingletonMonoBehaviour<WeChatAndroidPlugin>
    {
        private AndroidJavaObject _plugins = null;
        /// <summary>
        /// Cached after the first server fetch and never cleared in this class, including by
        /// Logout, so later StartLogin calls skip the server request.
        /// </summary>
        private string _secretKey = null;
        private bool _autoLogin = false;
        /// <summary>
        /// Receives (oldState, newState, oldStateString, newStateString) for state changes; it is
        /// only invoked in debug log levels.
        /// </summary>
        System.Action<int, int, string, string> _stateChageAction = null;
        System.Action<int,string, string> _loginSuccessResultAction = null;
        System.Action<int, string> _loginFailResultAction = null;

        /// <summary>
        /// Sets the base class's AllowRecreateInstance flag as a side effect and reports the
        /// instance as persistent.
        /// </summary>
        protected override bool IsPersistent()
        {
            AllowRecreateInstance = true;
            return true;
        }

        protected override void Awake()
        {
            base.Awake();
            try
            {
                AndroidJNI.AttachCurrentThread();
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                _plugins = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Stops any login in progress and drops the stored callbacks before base teardown, so a
        /// result arriving later finds no callback.
        /// </summary>
        protected override void OnDestroy()
        {
            StopLogin();
            base.OnDestroy();
        }

        public void SetStateChageAction(System.Action<int, int, string, string> prAction)
        {
            _stateChageAction = prAction;
        }

        /// <summary>
        /// Stores the callbacks before any check, because every failure path goes through
        /// DidFinishedLoginFail, which drops results when no fail callback is stored. A second call
        /// replaces the earlier callbacks, so only the latest caller hears the outcome.
        /// </summary>
        public void StartLogin(bool autoLogin ,System.Action<int,string,string> successAction , System.Action<int,string> failAction)
        {
            _autoLogin = autoLogin;
            _loginSuccessResultAction = successAction;
            _loginFailResultAction = failAction;

            if (string.IsNullOrEmpty(_secretKey))
            {
                // Without a cached key the server must be reachable; otherwise it fails at once
                // with -9, "Fail(WXLM : server offline)(-9)".
                if (MobileClient.Instance.ClientStatus != ClientStatus.Connected)
                {
                    int resultCode = WXC.RESULT.FAIL_WX_LM_UNITY_SERVER_OFFLINE;
                    DidFinishedLoginFail(resultCode, WXC.RESULT.ResultString(resultCode));
                    return;
                }

                // Runs asynchronously; nAckCode is not checked, and whatever key arrives is
                // stored, so an empty key surfaces as -4 inside StartWxLogin.
                ClientPacketHelper.Instance.RequestWeChatCode((int nAckCode, string strWxSecretKey) =>
                {
                    _secretKey = strWxSecretKey;
                    StartWxLogin();
                });
            }
            else
            {
                StartWxLogin();
            }
        }

        /// <summary>
        /// secretKey는 startLogin() 상단에서 처리함.
        /// </summary>
        private void StartWxLogin()
        {
            // NONE (0) marks "no error yet"; any other value after the checks means the login
            // never reached Java.
            int errorCode = WXC.RESULT.NONE;

            //사전체크
            if (!CheckPlugin("WxLogin", "wxsl"))
            {
                errorCode = WXC.RESULT.FAIL_WX_LM_UNITY_PLUGIN_EMPTY;
            }
            else if(string.IsNullOrEmpty(_secretKey))
            {
                errorCode = WXC.RESULT.FAIL_WX_LM_EMPTY_SECRET_KEY;
            }
            else
            {
                //정상 호출
                _plugins.Call<bool>("wxStartLogin", _secretKey, _autoLogin);
            }

            // The bool from wxStartLogin is discarded; success or failure of a started login only
            // arrives later through OnFinishedWeChatLogin.
            if(errorCode != WXC.RESULT.NONE)
            {
                DidFinishedLoginFail(errorCode, WXC.RESULT.ResultString(errorCode));
            }
        }

        /// <summary>
        /// 로그인 완료후에는 자동으로 정리코드가 들어가기 때문에 이걸 별도로 호출할 필요는 없음. 추가 코드 실행 대기중 FLAG만 해제해야 하는 경우에만 호출.
        /// </summary>
        public void StopLogin()
        {
            // With no activity it returns early and leaves the stored callbacks in place.
            if (!CheckPlugin("StopLogin", "wxstl"))
            {
                return;
            }

            _plugins.Call("wxStopLogin");
            _loginSuccessResultAction = null;
            _loginFailResultAction = null;
        }

        /// <summary>
        /// Returns IDLE (0) when there is no activity; otherwise the Java value, which can be
        /// formatted with WXC.STATE.stateString.
        /// </summary>
        public int GetCurrentLoginState()
        {
            int status = WXC.STATE.IDLE;
            if(!CheckPlugin("GetCurrentLoginState", "wxgcls"))
            {
                return status;
            }

            status = _plugins.Call<int>("wxGetCurrentLoginState");
            return status;
        }

        /// <summary>
        /// Clears the token preference on the Java side only; the cached secret key and any stored
        /// callbacks are untouched.
        /// </summary>
        public void Logout()
        {
            if (!CheckPlugin("Logout", "wxctp"))
            {
                return;
            }

            _plugins.Call("wxClearTokenPref");
        }
        #region java method parsing

        /// <summary>
        /// Forwards state changes only when the log level is DEBUG or lower and a state action is
        /// set. It expects JSON with old_state, new_state, old_state_str and new_state_str, and
        /// parse errors are logged without being forwarded.
        /// </summary>
        private void OnChangedWeChatLoginState(string param)
        {
            if(FLog.Instance.LogLevel > FLog.LOG_LEVEL.DEBUG)
            {
                FLog.I("debug mode : false");
                return;
            }
            if(_stateChageAction == null)
            {
                FLog.I("stateChageAction is null");
                return;
            }

            if (string.IsNullOrEmpty(param))
            {
                FLog.I("param is null");
                return;
            }
            try
            {
                JsonData json = JsonMapper.ToObject(param);
                int oldState = JsonDataUtil.GetInt(json, "old_state");
                int newState = JsonDataUtil.GetInt(json, "new_state");
                string oldStateString = JsonDataUtil.GetString(json, "old_state_str");
                string newStateString = JsonDataUtil.GetString(json, "new_state_str");

                // Called directly rather than through a coroutine, so the action runs on the
                // thread that delivered this message.
                _stateChageAction(oldState, newState, oldStateString, newStateString);
            }
            catch (System.Exception e)
            {
                FLog.E(e.StackTrace);
            }

        }

        /// <summary>
        /// Only result_code 1 counts as success; any other value, 0 included, goes to the fail
        /// callback with err_msg.
        /// </summary>
        private void OnFinishedWeChatLogin(string param)
        {
            // {"result_code":0/*WXC.RESULT.xx*/, "user_open_id":"","user_nickname":"", "err_msg":""}
            if (string.IsNullOrEmpty(param))
            {
                FLog.E("param is null");
                return;
            }
            try
            {
                JsonData json = JsonMapper.ToObject(param);
                int resultCode = JsonDataUtil.GetInt(json, "result_code");
                if (resultCode == WXC.RESULT.SUCCESS)
                {
                    string userWxOpenId = JsonDataUtil.GetString(json, "user_open_id");
                    string userNickname = JsonDataUtil.GetString(json, "user_nickname");
                    DidFinishedLoginSuccess(resultCode, userWxOpenId, userNickname);
                }
                else
                {
                    string errMsg = JsonDataUtil.GetString(json, "err_msg");
                    DidFinishedLoginFail(resultCode, errMsg);
                }
            }
            catch (System.Exception e)
            {
                FLog.E(e.StackTrace);
                // Any exception while reading the JSON is reported as -7, "Fail(WXLM : json
                // parsing)(-7)".
                int resultCode = WXC.RESULT.FAIL_WX_LM_UNITY_PARSING;
                string resultCodeString = WXC.RESULT.ResultString(resultCode);
                DidFinishedLoginFail(resultCode, resultCodeString);
            }
        }

        private IEnumerator CR_ChagedState(int oldState, int newState, string oldStateString, string newStateString)
        {
            if(_stateChageAction != null)
            {
                _stateChageAction(oldState,newState,oldStateString,newStateString);
            }
            yield return null;
        }

        /// <summary>
        /// Unity runs a coroutine body up to its first yield inside StartCoroutine, so the callback
        /// fires right away. Both actions are cleared afterwards, which makes delivery one-shot,
        /// and a StartLogin issued from inside the callback has its new actions wiped by these
        /// lines.
        /// </summary>
        private IEnumerator CR_LoginSuccess(int resultCode, string userWxOpenId, string userNickname)
        {
            if (_loginSuccessResultAction != null)
            {
                _loginSuccessResultAction(resultCode, userWxOpenId, userNickname);
            }

            _loginSuccessResultAction = null;
            _loginFailResultAction = null;
            yield return null;
        }
        /// <summary>
        /// Mirror of CR_LoginSuccess for failures; it clears both actions as well, so a success
        /// arriving after a failure is dropped.
        /// </summary>
        private IEnumerator CR_LoginFail(int resultCode, string errMsg)
        {
            if (_loginFailResultAction != null)
            {
                _loginFailResultAction(resultCode, errMsg);
            }
            _loginSuccessResultAction = null;
            _loginFailResultAction = null;
            yield return null;
        }
        #endregion
        #region private method
        /// <summary>
        /// True only when the activity object exists. The warning shows the readable name at DEBUG
        /// level or lower and the short code otherwise.
        /// </summary>
        private bool CheckPlugin(string debugMethodName, string releaseMethodName)
        {
            bool retBool = false;
            if (_plugins == null)
            {
                FLog.W("plugin is null(" + (FLog.Instance.LogLevel <= FLog.LOG_LEVEL.DEBUG ? debugMethodName : releaseMethodName) + ")");
                return retBool;
            }

            return retBool = true;
        }
        /// <summary>
        /// Needs a stored success callback; without one the result is logged and dropped, so
        /// nothing is delivered before StartLogin or after a previous result.
        /// </summary>
        private void DidFinishedLoginSuccess(int resultCode, string userWxOpenId, string userNickname)
        {
            if (_loginSuccessResultAction == null)
            {
                FLog.W("login success result action is null");
                return;
            }

            StartCoroutine(CR_LoginSuccess(resultCode,userWxOpenId,userNickname));
        }
        /// <summary>
        /// Same gate as DidFinishedLoginSuccess but on the fail callback; this is how StartLogin's
        /// early failures reach the caller.
        /// </summary>
        private void DidFinishedLoginFail(int resultCode, string strResultCode)
        {
            if (_loginFailResultAction == null)
            {
                FLog.W("login fail result action is null");
                return;
            }

            StartCoroutine(CR_LoginFail(resultCode, strResultCode));
        }
        #endregion

    }
}
