/*
 * Wraps the current Android activity, fetched once through JNI, as a static Java object. It
 * forwards toast, alert, file-log, version, build-flag, storage-path, app-launch, camera and APK
 * download/install requests to named Java methods on that object. Each wrapper checks the object
 * first; when it is missing, the wrapper logs and returns a neutral value such as false, 0,
 * "0.0.0" or an empty string. The INIpay purchase flow keeps state: UtoaInipStartPurchase stores
 * one pending callback, the result string arrives in AtouInipFinishedPurchase, and
 * DidFinishInipayPurchase invokes and then clears that callback.
 */
using System;
using com.kleberswf.lib.core;
using ObnoTro;
using UnityEngine;

namespace FenneRio
{
    public class DefaultAndroidPlugin : SingletonMonoBehaviour<DefaultAndroidPlugin>
    {
        /// <summary>
        /// Static, so every instance shares it; it stays null if Awake fails, and that null is what
        /// the wrappers below test before calling Java.
        /// </summary>
        private static AndroidJavaObject _plugins;

        /// <summary>
        /// 이니시스 인앱 결과 콜백함수 정의
        /// </summary>
        public delegate void InipPurchaseCallback(int resultCode, string resultDescription, string inipayResultStatus,
            string tid, string payload);

        /// <summary>
        /// Holds the callback of the purchase in progress; a new UtoaInipStartPurchase replaces it,
        /// and it is set back to null after each delivered result.
        /// </summary>
        private InipPurchaseCallback _inipPurchaseCallback;

        protected override void Awake()
        {
            base.Awake();
            try
            {
                // The thread is attached to the Java VM before any Java class is touched; an
                // exception in these steps is swallowed and leaves _plugins null, so later calls
                // fall back to logging.
                AndroidJNI.AttachCurrentThread();
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                _plugins = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            catch (Exception)
            {
            }
        }

        public void ShowToast(string msg)
        {
            if (_plugins != null)
            {
                _plugins.Call("showToast", msg);
            }
            else
            {
                FLog.D("plugin is null. showToast:" + msg);
            }
        }

        public void ShowAlert(string msg)
        {
            if (_plugins != null)
            {
                _plugins.Call("showAlert", msg);
            }
            else
            {
                FLog.D("plugin is null. ShowAlert:" + msg);
            }
        }

        public void SetEndabledFileLog(bool enabled)
        {
            if (_plugins != null)
            {
                _plugins.Call("setFLogEnable", enabled);
            }
            else
            {
                FLog.D("plugin is null. SetEndabledFileLog:" + enabled);
            }
        }

        public bool IsEndabledFileLog()
        {
            if (_plugins != null)
            {
                // With no plugin, file logging is reported as off.
                return _plugins.Call<bool>("isFLogEnabled");
            }
            else
            {
                FLog.D("plugin is null. IsEndabledFileLog");
                return false;
            }
        }

        public void SetFileLogLevel(int level)
        {
            if (_plugins != null)
            {
                _plugins.Call("setFLogLevel", level);
            }
            else
            {
                FLog.D("plugin is null. SetFileLogLevel:" + level);
            }
        }

        public string PlugInVer()
        {
            // "0.0.0" is the fallback when no plugin is available.
            var ret = "0.0.0";
            if (_plugins != null)
            {
                ret = _plugins.Call<string>("plugInVer");
            }
            else
            {
                FLog.D("plugin is null. PlugInVer");
            }

            return ret;
        }

        public bool IsDebuggable()
        {
            var ret = false;
            if (_plugins != null)
            {
                ret = _plugins.Call<bool>("isDebuggable");
            }
            else
            {
                FLog.D("plugin is null. IsDebuggable");
            }

            return ret;
        }

        public bool IsSignedApk()
        {
            var ret = false;
            if (_plugins != null)
            {
                ret = _plugins.Call<bool>("isSignedApk");
            }
            else
            {
                FLog.D("plugin is null. IsSignedApk");
            }

            return ret;
        }

        public string GetExternalStoragePath()
        {
            // With no plugin the result is string.Empty, so callers should treat an empty path as
            // unavailable.
            var path = string.Empty;
            if (_plugins == null)
            {
                FLog.D("plugin is null. GetExternalStoragePath");
                return path;
            }
            return _plugins.Call<string>("getExternalStoragePath");
        }

        public void SendMessageOtherApp(string msgTitle, string msgBody, string chooserTitle,
            bool showAppApp, string[] appPackageNameList)
        {
            if (_plugins != null)
            {
                _plugins.Call("sendMessageOtherApp", msgTitle, msgBody, chooserTitle, showAppApp,
                    appPackageNameList);
            }
            else
            {
                FLog.D("plugin is null. SendMessageOtherApp");
            }
        }

        public bool ExecuteOtherApp(string packageName, bool moveToInstallWhenNoInstall, bool executeFromLauncher)
        {
            var ret = false;
            if (_plugins == null)
            {
                FLog.D("plugin is null. ExecuteOtherApp");
                return ret;
            }
            // The bool comes from the Java method; a missing plugin also yields false, so callers
            // cannot tell the two cases apart.
            return _plugins.Call<bool>("executeOtherApp", packageName, moveToInstallWhenNoInstall, executeFromLauncher);
        }

        public bool IsSupportCamera()
        {
            var ret = false;
            if (_plugins == null)
            {
                FLog.D("plugin is null. IsSupportCamera");
                return ret;
            }
            return _plugins.Call<bool>("isSupportCamera");
        }

        /// <summary>
        /// This method, StopApkFileDownload, the progress, status and result getters and
        /// StartApkInstall take no download identifier, so they act on whatever download the Java
        /// side is tracking; without a plugin, start returns false and the getters return 0.
        /// </summary>
        public bool StartApkFileDownload(string sourceUrl, string saveFileDir, string saveFileFullName)
        {
            if (_plugins == null)
            {
                FLog.D("plugin is null. StartApkFileDownload");
                return false;
            }

            return _plugins.Call<bool>("startApkFileDownload", sourceUrl, saveFileDir, saveFileFullName);
        }

        public void StopApkFileDownload()
        {
            if (_plugins == null)
            {
                FLog.D("plugin is null. StopApkFileDownload");
                return;
            }
            _plugins.Call("stopApkFileDownload");
        }

        public float GetApkFileDownloadProgress()
        {
            if (_plugins == null)
            {
                FLog.D("plugin is null. GetApkFileDownloadProgress");
                return 0.0f;
            }

            return _plugins.Call<float>("getApkFileDownloadProgress");
        }

        public int GetApkFileDownloadStatus()
        {
            if (_plugins == null)
            {
                FLog.D("plugin is null. GetApkFileDownloadStatus");
                return 0;
            }

            return _plugins.Call<int>("getApkFileDownloadStatus");
        }

        public int GetApkFileDownloadResult()
        {
            if (_plugins == null)
            {
                FLog.D("plugin is null. GetApkFileDownloadResult");
                return 0;
            }

            return _plugins.Call<int>("getApkFileDownloadResult");
        }

        public void StartApkInstall()
        {
            if (_plugins == null)
            {
                FLog.D("plugin is null. StartApkInstall");
                return;
            }
            _plugins.Call("startApkInstall");
        }

        /// <summary>
        /// INI 인앱 결제창을 위한 url 주입
        /// </summary>
        /// <param name="payUrl"></param>
        public void UtoaInipSetPayUrl(string payUrl)
        {
            // Unlike the other wrappers this does not use _plugins: it calls a static setter on a
            // separate plugin class, and any failure there is only logged at info level.
            try
            {
                AndroidJavaClass jc = new AndroidJavaClass("kr.co.Midera.QuaveVex.plugin.inipay.INIPC");
                jc.CallStatic("setINIpayUrl", payUrl);
            }
            catch (Exception)
            {
                FLog.I("fail set url");
            }
        }

        /// <summary>
        ///     이니시스 인앱 결제과정 시작
        ///     결과는 콜백으로 처리
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="itemType"></param>
        /// <param name="productId"></param>
        /// <param name="payload"></param>
        /// <param name="resultCallback"></param>
        public void UtoaInipStartPurchase(string userId, int itemType, string productId, string payload,
            InipPurchaseCallback resultCallback)
        {
            // Stored before the plugin check so the failure path below can deliver its result
            // through the same callback.
            _inipPurchaseCallback = resultCallback;

            if (!CheckPlugin("InipStartPurchase", "inipsp"))
            {
                // -10001 marks an unsupported platform; the callback runs synchronously here and
                // is then cleared.
                DidFinishInipayPurchase(-10001, "not support platform", null, null, null);
                return;
            }

            // Application.version is sent ahead of the caller's arguments; the outcome comes back
            // as a JSON string handled by AtouInipFinishedPurchase.
            _plugins.Call("inipStartPurchase", Application.version, userId, itemType, productId, payload);
        }

        /// <summary>
        /// 이니시스 인앱 결제과정 후 결과 처리
        /// </summary>
        /// <param name="param"></param>
        private void AtouInipFinishedPurchase(string param)
        {
            // A result with no pending callback, such as a second result after one was already
            // delivered, is logged and dropped.
            if (_inipPurchaseCallback == null)
            {
                FLog.W("callback is empty");
                return;
            }

            int resultCode;
            string resultDescription = null;
            string inipayResultStatus = null;
            string tid = null;
            string payload = null;

            // -10000 covers both an empty result string and a JSON parse failure; in the parse
            // case, the fields read before the exception keep the values they got.
            if (string.IsNullOrEmpty(param))
            {
                resultCode = -10000;
                resultDescription = "fail : param is null";
                FLog.I(resultDescription);
            }
            else
            {
                try
                {
                    var data = LitJson.JsonMapper.ToObject(param);
                    resultCode = JsonDataUtil.GetInt(data, "result_code");
                    resultDescription = JsonDataUtil.GetString(data, "result_description");
                    inipayResultStatus = JsonDataUtil.GetString(data, "p_status");
                    tid = JsonDataUtil.GetString(data, "tid");
                    payload = JsonDataUtil.GetString(data, "payload");
                }
                catch (Exception e)
                {
                    resultCode = -10000;
                    resultDescription = "fail : parsing param";
                    FLog.E(e.StackTrace);
                }
            }

            DidFinishInipayPurchase(resultCode, resultDescription, inipayResultStatus, tid, payload);
        }

        /// <summary>
        /// Returns true when the activity object exists; otherwise it logs a warning and returns
        /// false. The log shows debugMethodName at verbose levels and the shorter releaseMethodName
        /// otherwise, for example "plugin is null(inipsp)".
        /// </summary>
        private bool CheckPlugin(string debugMethodName, string releaseMethodName)
        {
            const bool ret = false;
            if(_plugins == null)
            {
                var isDebugLevel = (int) FLog.Instance.LogLevel <= 1; // 레벨 L_DEBUG 이하일때 호출 메소드명 대체
                FLog.W(string.Format("plugin is null({0})", isDebugLevel ? debugMethodName : releaseMethodName));
                return ret;
            }
            return !ret;
        }

        private void DidFinishInipayPurchase(int resultCode, string resultDescription, string inipayResultStatus,
            string tid, string payload)
        {
            // 이니시스 인앱 결제과정 콜백 호출
            _inipPurchaseCallback(resultCode, resultDescription, inipayResultStatus, tid, payload);
            // Cleared after the call so each start yields at most one callback; if the callback
            // itself starts another purchase, the new callback it stored is cleared here too,
            // because this line runs after the call returns.
            _inipPurchaseCallback = null;
        }
    }
}
