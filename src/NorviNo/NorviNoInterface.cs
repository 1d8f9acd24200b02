/*
 * Bridges to a Bluetooth device named "GarraVel" through the current Android activity, which Awake
 * fetches once. A cached _status is refreshed by polling getCurrStatus in GetStatus and
 * overwritten by the On* notification methods. Each notification method also reports the new
 * status and reason to the change callback. Unavailable is sticky: once a notification sets it,
 * GetStatus stops polling until a connecting, connected or disconnected notification, or Shutdown,
 * replaces it. Each Send* method builds a GarravelPacket, sends its bytes through
 * sendDataToGarravelDevice and then hands the packet to the send callback.
 */
using System;
using com.kleberswf.lib.core;
using FenneRio;
using ObnoTro;
using UnityEngine;

namespace NorviNo
{
    public class NorviNoInterface : SingletonMonoBehaviour<NorviNoInterface>
    {
        /// <summary>
        /// Static and separate from DefaultAndroidPlugin's field, though both come from the same
        /// currentActivity lookup; it stays null if Awake throws.
        /// </summary>
        private static AndroidJavaObject _plugins;

        private GarravelStatus _status; // CONNECTED, CONNECTING, DISCONNECTED, UNAVAILABLE
        private UnavailableReason _unavailableReason; // Unavailable == true, BLUETOOTH_NOT_SUPPORTED, NOT_FOUNT_CONNECTABLE_DEVICE, ALREADY_CONNECTED_OTHER_DEVICE

        public delegate void CallbackChangedStatus(GarravelStatus status, UnavailableReason reason);

        private CallbackChangedStatus _callbackChangeStatus;

        public delegate void CallbackRecvRawPacket(string data);

        private CallbackRecvRawPacket _callbackRecvRawPacket;

        public delegate void CallbackRecvGarravelPacket(string recvHexString, GarravelPacket packet);

        private CallbackRecvGarravelPacket _callbackRecvGarravelPacket;

        public delegate void CallbackSendGarraVelPacket(GarravelPacket packet);

        private CallbackSendGarraVelPacket _callbackSendGarraVelPacket;

        protected override void Awake()
        {
            base.Awake();
            try
            {
                // Same lookup as DefaultAndroidPlugin. Exceptions are swallowed, so on failure
                // every plugin call here falls back to logging and GetStatus reads 0.
                AndroidJNI.AttachCurrentThread();
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                _plugins = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            catch (Exception)
            {
            }
        }

        private void Start()
        {
            // Seeds _status from the plugin at startup; with no plugin this yields Disconnected.
            GetStatus();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                // Only resume is handled; pausing leaves the connection and the cached status
                // untouched.
                return;
            }
            
            // Captured before the refresh so the status held before the pause can be compared with
            // the one reported after resume.
            GarravelStatus statusBeforeResume = _status;

            GetStatus();

            if (statusBeforeResume == GarravelStatus.Connected)
            {
                if (_status != GarravelStatus.Connected || _status != GarravelStatus.Connecting)
                {
                    // Startup refreshes the status again and only issues connect when the device
                    // is neither Connected nor Connecting, so a link that survived the pause is
                    // not reconnected.
                    Startup();
                }
            }
        }

        // 이벤트 핸들러를 등록 해야 함.
        public void SetCallbackChangeStatus(CallbackChangedStatus callback)
        {
            // Each setter replaces the previous delegate rather than adding to it; passing null
            // stops that notification, since every invocation below is null-checked.
            _callbackChangeStatus = callback;
        }

        public void SetCallbackRecvRawPacket(CallbackRecvRawPacket callback)
        {
            _callbackRecvRawPacket = callback;
        }

        public void SetCallbackRecvGarravelPacket(CallbackRecvGarravelPacket callback)
        {
            _callbackRecvGarravelPacket = callback;
        }

        public void SetCallbackSendGarravelPacket(CallbackSendGarraVelPacket callback)
        {
            _callbackSendGarraVelPacket = callback;
        }

        public void Startup()
        {
            GetStatus();
            // Connect is skipped while Connected or Connecting so a second request is not issued;
            // Unavailable does not block it, so calling this after a failure notification tries
            // again.
            if (_status != GarravelStatus.Connected && _status != GarravelStatus.Connecting)
            {
                if (_plugins != null)
                {
                    // The bool returned by connect is discarded, so the outcome is seen only
                    // through later GetStatus calls or On* notifications.
                    _plugins.Call<bool>("connect", "GarraVel", false);
                }
                else
                {
                    FLog.D("plugins is null. Startup()");
                }
            }
        }

        public void Shutdown()
        {
            // Set locally before the disconnect call, so the cache reads Disconnected even without
            // a plugin; this also clears a sticky Unavailable, though _unavailableReason keeps its
            // last value.
            _status = GarravelStatus.Disconnected;
            if (_plugins != null)
            {
                _plugins.Call<bool>("disconnect", "GarraVel");
            }
            else
            {
                FLog.D("plugins is null. Shutdown()");
            }
        }

        public void ClearLog()
        {
            if (_plugins != null)
            {
                _plugins.Call("clearLog");
            }
            else
            {
                FLog.D("plugins is null. ClearLog()");
            }
        }

        public GarravelStatus GetStatus()
        {
            // Polling never overwrites Unavailable; only the notification handlers and Shutdown
            // leave this state.
            if (_status == GarravelStatus.Unavailable)
            {
                return _status;
            }

            // Mapping: 1 gives Connecting and 2 gives Connected; 0, which also stands for a
            // missing plugin, or any other value such as 3 gives Disconnected.
            int status = _plugins != null ? _plugins.Call<int>("getCurrStatus") : 0;

            if (status == 1)
            {
                _status = GarravelStatus.Connecting;
            }
            else if (status == 2)
            {
                _status = GarravelStatus.Connected;
            }
            else
            {
                _status = GarravelStatus.Disconnected;
            }

            return _status;
        }

        public UnavailableReason UnavailableReason
        {
            // Meaningful only while the status is Unavailable; the connecting, connected and
            // disconnected handlers reset it to None.
            get { return _unavailableReason; }
        }

        public void OnBluetoothNotSupported(string nothing)
        {
            // The three Unavailable handlers differ only in the reason they store; their string
            // argument is ignored, and after any of them GetStatus stops polling the plugin.
            _status = GarravelStatus.Unavailable;
            _unavailableReason = UnavailableReason.BluetoothNotSupported;

            if (_callbackChangeStatus != null)
            {
                _callbackChangeStatus(_status, _unavailableReason);
            }
        }

        public void OnNotFoundConnectableDevice(string nothing)
        {
            _status = GarravelStatus.Unavailable;
            _unavailableReason = UnavailableReason.NotFoundConnectableDevice;

            if (_callbackChangeStatus != null)
            {
                _callbackChangeStatus(_status, _unavailableReason);
            }
        }

        public void OnAlreadyConnectedOtherDevice(string nothing)
        {
            _status = GarravelStatus.Unavailable;
            _unavailableReason = UnavailableReason.AlreadyConnectedOtherDevice;

            if (_callbackChangeStatus != null)
            {
                _callbackChangeStatus(_status, _unavailableReason);
            }
        }

        public void OnConnectingBluetoothDevice(string nothing)
        {
            // Moving to Connecting, Connected or Disconnected resets the reason to None and lets
            // GetStatus poll again.
            _status = GarravelStatus.Connecting;
            _unavailableReason = UnavailableReason.None;

            if (_callbackChangeStatus != null)
            {
                _callbackChangeStatus(_status, _unavailableReason);
            }
        }

        public void OnConnectedGarravelDevice(string nothing)
        {
            _status = GarravelStatus.Connected;
            _unavailableReason = UnavailableReason.None;

            if (_callbackChangeStatus != null)
            {
                _callbackChangeStatus(_status, _unavailableReason);
            }
        }

        public void OnBluetoothDeviceDisconnected(string nothing)
        {
            _status = GarravelStatus.Disconnected;
            _unavailableReason = UnavailableReason.None;

            if (_callbackChangeStatus != null)
            {
                _callbackChangeStatus(_status, _unavailableReason);
            }
        }

        public void OnRecvRawPacket(string data)
        {
            // The string is forwarded untouched, with no parsing.
            if (_callbackRecvRawPacket != null)
            {
                _callbackRecvRawPacket(data);
            }
        }

        public void OnRecvGarravelPacket(string hexString)
        {
            // The packet is built before the callback check, so parsing runs even with no
            // listener; the listener gets both the original hex string and the parsed packet.
            GarravelPacket packet = new GarravelPacket(hexString);

            if (_callbackRecvGarravelPacket != null)
            {
                _callbackRecvGarravelPacket(hexString, packet);
            }
        }

        public void DeleteLogFiles()
        {
            if (_plugins != null)
            {
                _plugins.Call("deleteFLogFiles");
            }
            else
            {
                FLog.D("plugins is null. DeleteLogFiles()");
            }
        }
        // Need Receive Acknlowegement
        public void SendCheckReady()
        {
            // Shared send pattern: getBytePacket serialises the packet, the bytes go to
            // sendDataToGarravelDevice, and the packet is then reported to the send callback. The
            // callback fires even when the plugin is missing, so it reflects attempted sends, not
            // delivered ones.
            GarravelPacket packet = new GarravelPacket((byte) OpCommand.COMMAND_GARRAVEL_CHECK_READY);
            byte[] byteData = packet.getBytePacket();

            if (_plugins != null)
            {
                _plugins.Call("sendDataToGarravelDevice", byteData);
            }
            else
            {
                FLog.D("plugins is null. SendCheckReady()");
            }

            if (_callbackSendGarraVelPacket != null)
            {
                _callbackSendGarraVelPacket(packet);
            }
        }

        // Need Receive Acknlowegement
        public void SendChangeMode(int changeMode)
        {
            // This command, like the sleep-mode, green-speed, offset and count/score commands,
            // raises a "Need check operation" alert before sending; SendCheckReady and
            // SendSendTargetDistance do not.
            ShowAlertWithNeedCheckOpeartion();
            GarravelPacket packet = new GarravelPacket((byte) OpCommand.COMMAND_REQUEST_CHANGE_MODE, changeMode);
            byte[] byteData = packet.getBytePacket();

            if (_plugins != null)
            {
                _plugins.Call("sendDataToGarravelDevice", byteData);
            }
            else
            {
                FLog.D("plugins is null. SendChangeMode:" + changeMode);
            }

            if (_callbackSendGarraVelPacket != null)
            {
                _callbackSendGarraVelPacket(packet);
            }
        }

        public void SendCheckSleepMode()
        {
            ShowAlertWithNeedCheckOpeartion();
            GarravelPacket packet = new GarravelPacket((byte) OpCommand.COMMAND_GARRAVEL_CHECK_SLEEP_MODE);
            byte[] byteData = packet.getBytePacket();

            if (_plugins != null)
            {
                _plugins.Call("sendDataToGarravelDevice", byteData);
            }
            else
            {
                FLog.D("plugins is null. SendCheckSleepMode()");
            }

            if (_callbackSendGarraVelPacket != null)
            {
                _callbackSendGarraVelPacket(packet);
            }
        }

        public void SendSendTargetDistance(int target)
        {
            // No alert here; the target is passed to the packet constructor together with the
            // command byte.
            GarravelPacket packet = new GarravelPacket((byte) OpCommand.COMMAND_REQUEST_SET_TARGET_DISTANCE, target);
            byte[] byteData = packet.getBytePacket();

            if (_plugins != null)
            {
                _plugins.Call("sendDataToGarravelDevice", byteData);
            }
            else
            {
                FLog.D("plugins is null. SendSendTargetDistance:" + target);
            }

            if (_callbackSendGarraVelPacket != null)
            {
                _callbackSendGarraVelPacket(packet);
            }
        }

        // Need Receive Acknlowegement
        public void SendGreenSpeed(int greenSpeed)
        {
            ShowAlertWithNeedCheckOpeartion();
            GarravelPacket packet = new GarravelPacket((byte) OpCommand.COMMAND_REQUEST_SET_GREEN_SPEED, greenSpeed);
            byte[] byteData = packet.getBytePacket();

            if (_plugins != null)
            {
                _plugins.Call("sendDataToGarravelDevice", byteData);
            }
            else
            {
                FLog.D("plugins is null. SendGreenSpeed:" + greenSpeed);
            }

            if (_callbackSendGarraVelPacket != null)
            {
                _callbackSendGarraVelPacket(packet);
            }
        }

        // Need Receive Acknlowegement
        public void SendSpeedOffset(int speedOffset)
        {
            ShowAlertWithNeedCheckOpeartion();

            GarravelPacket packet = new GarravelPacket((byte) OpCommand.COMMAND_REQUEST_SET_SPEED_OFFSET, speedOffset);
            byte[] byteData = packet.getBytePacket();

            if (_plugins != null)
            {
                _plugins.Call("sendDataToGarravelDevice", byteData);
            }
            else
            {
                FLog.D("plugins is null. SendSpeedOffset:" + speedOffset);
            }

            if (_callbackSendGarraVelPacket != null)
            {
                _callbackSendGarraVelPacket(packet);
            }
        }

        // Need Receive Acknlowegement
        public void SendCenterOffset(float centerOffset)
        {
            ShowAlertWithNeedCheckOpeartion();

            // The float overload of the packet constructor is used here, where the other setters
            // pass an int.
            GarravelPacket packet = new GarravelPacket((byte) OpCommand.COMMAND_REQUEST_SET_CENTER_OFFSET, centerOffset);
            byte[] byteData = packet.getBytePacket();

            if (_plugins != null)
            {
                _plugins.Call("sendDataToGarravelDevice", byteData);
            }
            else
            {
                FLog.D("plugins is null. SendCenterOffset:" + centerOffset);
            }

            if (_callbackSendGarraVelPacket != null)
            {
                _callbackSendGarraVelPacket(packet);
            }
        }

        // Need Receive Acknlowegement
        public void SendCountAndScore(int count, float score)
        {
            ShowAlertWithNeedCheckOpeartion();

            // Count and score travel in one packet, an int followed by a float.
            GarravelPacket packet = new GarravelPacket((byte) OpCommand.COMMAND_SEND_GREEN_COUNT_AND_SCORE, count,
                score);
            byte[] byteData = packet.getBytePacket();

            if (_plugins != null)
            {
                _plugins.Call("sendDataToGarravelDevice", byteData);
            }
            else
            {
                FLog.D("plugins is null. SendCountAndScore:" + count + ", " + score);
            }

            if (_callbackSendGarraVelPacket != null)
            {
                _callbackSendGarraVelPacket(packet);
            }
        }

        private void ShowAlertWithNeedCheckOpeartion()
        {
            // Goes through the DefaultAndroidPlugin singleton; without its plugin, the alert text
            // is only logged.
            DefaultAndroidPlugin.Instance.ShowAlert("Need check operation");
        }
    }
}
