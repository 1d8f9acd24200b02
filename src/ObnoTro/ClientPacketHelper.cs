using com.kleberswf.lib.core;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ObnoTro
{
    /// <summary>
    /// 서버로 보내는 패킷 래퍼
    /// </summary>
    public class ClientPacketHelper : SingletonMonoBehaviour<ClientPacketHelper>
    {
        public const int PATCH_VER_LIST_LEN = 21;   //UI 버전 리스트의 버전 수

        /// <summary>
        /// Cap on pending handlers per reply packet id. With 10 already listed, enqueuing another
        /// first drops the oldest (10 becomes 9) and then adds the new one, so a list holds at most
        /// 10 after an add.
        /// </summary>
        private const int REQUEST_QUEUE_SIZE_MAX = 10;
        
        /// <summary>
        /// Starting value of _defaultRequestTimeout, in seconds, used by every Request overload
        /// that takes no timeoutSec.
        /// </summary>
        private const float DEFAULT_REQUEST_TIMEOUT = 30.0f;

        /// <summary>
        /// Ack code most timeout paths pass to int-coded actions. Login passes the literal 6
        /// instead, and packets whose first result is a bool get false on timeout, not this code.
        /// </summary>
        private const int RESULT_CODE_TIMEOUT = 26; // PacketConfiguration.ACK_CODE_TIMEOUT

        /// <summary>
        /// Changed only by OnChangedClientStatus. It starts false, so every request is refused with
        /// id 0 until a connect is reported.
        /// </summary>
        private bool _isClientConnected = false;

        /// <summary>
        /// Read each time a default-timeout overload is called, so changing it affects only
        /// requests made afterwards.
        /// </summary>
        private float _defaultRequestTimeout = DEFAULT_REQUEST_TIMEOUT;

        /// <summary>
        /// Pending handlers per reply packet id, keyed by the int value of the enum, in enqueue
        /// order; index 0 is the oldest and is what replies consume. These lists hold the strong
        /// references that keep queued handlers alive for the weak references in _requestQueue.
        /// </summary>
        private readonly Dictionary<int, List<RequestHandler>> _reqHandlerDic = new Dictionary<int, List<RequestHandler>>();
        /// <summary>
        /// Request id to reply packet id. An entry means the request is still live: Update starts
        /// only ids found here, and CancelRequest looks ids up here. Entries go when a request is
        /// answered, times out, is evicted by the size cap or is cancelled.
        /// </summary>
        private readonly Dictionary<ulong, int> _reqHandlerIdDic = new Dictionary<ulong, int>();
        /// <summary>
        /// Handlers waiting for Update to start their request coroutine, one per frame. They are
        /// held weakly, so leaving _reqHandlerDic is enough to let a handler be collected.
        /// </summary>
        private readonly Queue<WeakReference> _requestQueue = new Queue<WeakReference>();
        /// <summary>
        /// Response coroutines handed in through EnqueueResponseCoroutine; Update starts one per
        /// frame in arrival order.
        /// </summary>
        private readonly Queue<IEnumerator> _responseQueue = new Queue<IEnumerator>();

        /// <summary>
        /// Guards _reqHandlerDic, _reqHandlerIdDic, _requestQueue and _responseQueue. It is static,
        /// so every instance of this component shares the one lock.
        /// </summary>
        private static readonly object s_reqHandlerLock = new object();

        /// <summary>
        /// Registered callbacks per int packet id. A HashSet compares delegates by target and
        /// method, so registering the same method on the same object twice keeps a single entry.
        /// Values are stored as object and cast back in each CallCallback method.
        /// </summary>
        private Dictionary<int, HashSet<object>> _rxPacketCallbackDic = new Dictionary<int, HashSet<object>>();

        /// <summary>
        /// Taken by SetCallback and RemoveCallback while they change _rxPacketCallbackDic.
        /// </summary>
        private object _rxPacketCallbackLock = new object();

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 응답 앱 UI 버전
        /// </summary>
        public IEnumerator AnswerAppUiVersion(List<ushort> verList)
        {
            // The broadcast runs in the coroutine's first step, before its only yield, so every
            // registered callback has run by the time the first MoveNext returns.
            CallCallbackAnswerAppUiVersion(verList);

            yield return null;
        }

        /// <summary>
        /// Signature every AnswerAppUiVersion listener must have; the list is passed through as
        /// received, without copying.
        /// </summary>
        public delegate void AnswerAppUiVersionCallback(List<ushort> verList);

        /// <summary>
        /// Adds the listener under GST_ANSWER_APP_UI_VERSION. A null callback is refused and logged
        /// by SetCallback, and adding an equal delegate a second time changes nothing.
        /// </summary>
        public void SetCallbackAnswerAppUiVersion(AnswerAppUiVersionCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_APP_UI_VERSION;
            SetCallback(packetId, callback);
        }

        public void RemoveCallbackAnswerAppUiVersion(AnswerAppUiVersionCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_APP_UI_VERSION;
            // A null callback only logs a warning; removal needs a delegate equal to the
            // registered one, that is, the same method on the same target.
            if (callback == null)
            {
                FLog.W(string.Format("remove callback is null({0})", (int)packetId));
                return;
            }
            // Delegate types are sealed, so a non-null value of this parameter type always passes
            // this exact-type check.
            if (callback.GetType() != typeof(AnswerAppUiVersionCallback))
            {
                FLog.W("callback type is invalid(" + callback.GetType() + ")");
                return;
            }

            // Removing a listener that was never added leaves the set unchanged.
            RemoveCallback(packetId, callback);
        }

        /// <summary>
        /// Calls every registered listener with the same list, in HashSet order, which is not
        /// registration order.
        /// </summary>
        private void CallCallbackAnswerAppUiVersion(List<ushort> verList)
        {
            // Literal key for the lookup. It has to equal (int)GST_ANSWER_APP_UI_VERSION, the key
            // SetCallback stores under, or no listener is ever found.
            var packetId = 35;    // PacketConfiguration.GST_ANSWER_APP_UI_VERSION

            DisplayLog(string.Format("callback({0})", packetId));

            // No key means SetCallbackAnswerAppUiVersion never ran. A present but empty set means
            // every listener was removed, since RemoveCallback keeps the key.
            if (_rxPacketCallbackDic.ContainsKey(packetId))
            {
                // Iterates over a copy, so a listener that registers or removes a callback for
                // this packet from inside its call cannot change the set under the foreach.
                HashSet<object> callbackSet = new HashSet<object>(_rxPacketCallbackDic[packetId]);
                if (callbackSet.Count == 0)
                {
                    FLog.W(string.Format("callback set count zero({0})", packetId));
                    return;
                }
                foreach (object callbackObj in callbackSet)
                {
                    try
                    {
                        // The cast and the call share one try, so a stored value of another type
                        // or a throwing listener is logged and skipped while the rest still run;
                        // the exception itself is not logged.
                        AnswerAppUiVersionCallback callback = (AnswerAppUiVersionCallback)callbackObj;
                        callback(verList);
                    }
                    catch (Exception)
                    {
                        FLog.W(string.Format("callback packet exception({0})", packetId));
                    }
                }
            }
            else
            {
                FLog.W(string.Format("callback key({0}) is not contained", packetId));
            }
        }

        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 블랙 유저 정보 로그
        /// </summary>
        public ulong RequestBalckUserInfoLog(ulong nUserGuid, string szLog, Action<Int32, ulong> resAction)
        {
            // Default-timeout form. It reads _defaultRequestTimeout now, so a later
            // SetDefaultRequestTimeoutSec does not change a request already made.
            return RequestBalckUserInfoLog(_defaultRequestTimeout, nUserGuid, szLog, resAction);
        }

        /// <summary>
        /// Returns the request id to pass to CancelRequest, or 0 when EnqueueRequestHandler refuses
        /// the handler. In that case nothing is sent and resAction is never called.
        /// </summary>
        public ulong RequestBalckUserInfoLog(float timeoutSec, ulong nUserGuid, string szLog, Action<Int32, ulong> resAction)
        {
            // Request id drawn before the handler is queued; it is also passed to the coroutine so
            // its log line names the request.
            var reqId = RequestHandler.NextRequestId();
            // Calling an iterator method runs none of its body, so no packet is sent here. The
            // send happens when Update starts this coroutine on a later frame.
            var reqCoroutine = CR_RequestBalckUserInfoLog(timeoutSec, reqId, nUserGuid, szLog);
            // The handler binds the coroutine, the reply packet id GST_ANSWER_BLACK_USER_LOG_INFO
            // and resAction; replies for that id go to pending handlers oldest first.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_BLACK_USER_LOG_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            // A refused handler is simply dropped: it is in no list and no queue, so it is
            // collected without ever running.
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Request coroutine: send, wait timeoutSec, then report a timeout. If a reply is matched
        /// to this handler first, DequeueRequestHandler stops this coroutine during its wait and
        /// the timeout step never runs.
        /// </summary>
        IEnumerator CR_RequestBalckUserInfoLog(float timeoutSec, ulong reqId, ulong nUserGuid, string szLog)
        {
            // A throwing send is only logged. The coroutine still waits, so the caller hears back
            // through the timeout rather than not at all.
            try
            {
                DisplayLog(string.Format("RequestBalckUserInfoLog(reqId:{0})", reqId));
                PacketSend.SendPacketProcess.Get.RequestBalckUserInfoLog(nUserGuid, szLog);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            // WaitForSeconds counts scaled game time, so with Time.timeScale at 0 the timeout does
            // not elapse.
            yield return new WaitForSeconds(timeoutSec);

            // Runs the answer path as a timeout, so resAction receives (RESULT_CODE_TIMEOUT, 0):
            // the guid slot is 0, not nUserGuid.
            StartCoroutine(AnswerBalckUserInfoLog(true,
                RESULT_CODE_TIMEOUT,
                0
                ));

            // Ends the request coroutine one frame after starting the answer coroutine; nothing
            // depends on that frame.
            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 블랙 유저 정보 로그
        /// </summary>
        public IEnumerator AnswerBalckUserInfoLog(bool isTimeout, Int32 nAckCode, ulong dwUserGuid)
        {
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_BLACK_USER_LOG_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }

            // With isTimeout false this takes the oldest pending handler for the packet and stops
            // its coroutine. With isTimeout true the handler stays listed for its late reply. Null
            // means nothing is pending, and the packet is dropped without a call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);
            if (resHandler == null)
            {
                yield break;
            }

            // Read before Release so the call below still has the action once the handler is
            // released.
            Action<Int32, ulong> resultAction = (Action<Int32, ulong>)resHandler.GetResponseAction();
            // Releasing even on timeout marks the handler so DequeueRequestHandler can tell a
            // timed-out entry from one still waiting.
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // nAckCode and dwUserGuid pass through unchanged; only the timeout path
                // substitutes RESULT_CODE_TIMEOUT and 0.
                resultAction(nAckCode, dwUserGuid);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 플레이어 가입 아이디 체크서
        /// </summary>
        public ulong RequestPlayerJoinIDCheckSum(string strID, Action<bool> resAction)
        {
            // Default-timeout form of the ID check.
            return RequestPlayerJoinIDCheckSum(_defaultRequestTimeout, strID, resAction);
        }

        /// <summary>
        /// Returns the request id, or 0 when the handler is refused (not connected, or a null
        /// resAction), in which case no packet is sent.
        /// </summary>
        public ulong RequestPlayerJoinIDCheckSum(float timeoutSec, string strID, Action<bool> resAction)
        {
            // The ID appears in the log only when MobileClient.Instance.ShowDetailNetLog is on.
            DisplayLog(string.Format("[RequestPlayerJoinIDCheckSum]{0}", strID));

            var reqId = RequestHandler.NextRequestId();
            // Only builds the coroutine; the ID is sent when Update starts it.
            var reqCoroutine = CR_RequestPlayerJoinIDCheckSum(timeoutSec, reqId, strID);
            // Two ID checks in flight share GST_ANSWER_PLAYER_JOIN_ID_CHECK_SUM, so the first
            // reply goes to the older one.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_PLAYER_JOIN_ID_CHECK_SUM, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Same send, wait and timeout sequence as every request coroutine here, for the ID check
        /// packet.
        /// </summary>
        IEnumerator CR_RequestPlayerJoinIDCheckSum(float timeoutSec, ulong reqId, string strID)
        {
            try
            {
                DisplayLog(string.Format("RequestPlayerJoinIDCheckSum(reqId:{0})", reqId));
                // A throwing send is logged, and the caller still hears back after timeoutSec.
                PacketSend.SendPacketProcess.Get.RequestPlayerJoinIDCheckSum(strID);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // The timeout reports false, the same value a negative reply carries, so resAction
            // cannot tell the two apart by its argument.
            StartCoroutine(AnswerPlayerJoinIDCheckSum(true,
                false
                ));

            yield return null;
        }
        
        /// <summary>
        /// Shared by real replies (isTimeout false) and by the request coroutine's timeout; either
        /// way at most one resAction call follows for the matched handler.
        /// </summary>
        public IEnumerator AnswerPlayerJoinIDCheckSum(bool isTimeout, bool result)
        {
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_PLAYER_JOIN_ID_CHECK_SUM;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null covers a reply with nothing pending and the late reply of a request that
            // already timed out; both end the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            // The cast matches the Action<bool> stored by RequestPlayerJoinIDCheckSum; a handler
            // stored with another delegate type for this packet id would throw here.
            Action<bool> resultAction = (Action<bool>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // result passes through unchanged.
                resultAction(result);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 플레이어 가입 닉네임 체크 섬
        /// </summary>
        public ulong RequestPlayerJoinNickNameCheckSum(string strNickName, Action<bool> resAction)
        {
            // Default-timeout form of the nickname check.
            return RequestPlayerJoinNickNameCheckSum(_defaultRequestTimeout, strNickName, resAction);
        }

        /// <summary>
        /// Returns 0 when the handler is refused, and then nothing is sent.
        /// </summary>
        public ulong RequestPlayerJoinNickNameCheckSum(float timeoutSec, string strNickName, Action<bool> resAction)
        {
            // Logs the nickname only when detail net logging is enabled.
            DisplayLog(string.Format("[RequestPlayerJoinNickNameCheckSum]{0}", strNickName));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestPlayerJoinNickNameCheckSum(timeoutSec, reqId, strNickName);
            // Handlers wait on GST_ANSWER_PLAYER_JOIN_NICK_NAME_CHECK_SUM, a reply packet id
            // separate from the ID check, so the two checks never take each other's replies.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_PLAYER_JOIN_NICK_NAME_CHECK_SUM, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the nickname check when Update starts it, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestPlayerJoinNickNameCheckSum(float timeoutSec, ulong reqId, string strNickName)
        {
            try
            {
                DisplayLog(string.Format("RequestPlayerJoinNickNameCheckSum(reqId:{0})", reqId));
                // If this throws, the exception is logged and the wait still follows.
                PacketSend.SendPacketProcess.Get.RequestPlayerJoinNickNameCheckSum(strNickName);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // A timeout answers false, like a rejected nickname.
            StartCoroutine(AnswerPlayerJoinNickNameCheckSum(true,
                false
                ));

            yield return null;
        }

        /// <summary>
        /// One body for both the reply and the timeout of the nickname check.
        /// </summary>
        public IEnumerator AnswerPlayerJoinNickNameCheckSum(bool isTimeout, bool result)
        {
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_PLAYER_JOIN_NICK_NAME_CHECK_SUM;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // A null handler ends the coroutine; for the late reply of a timed-out check this
            // consumes that stale entry from the list.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            // Taken before Release, which ends the handler's use for later matching.
            Action<bool> resultAction = (Action<bool>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                resultAction(result);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 플레이어 가입
        /// </summary>
        public ulong RequestPlayerJoin(string strID, string strPass, string strNickName, int nGender, string langCode, Action<int> resAction)
        {
            // Default-timeout form of the join request.
            return RequestPlayerJoin(_defaultRequestTimeout, strID, strPass, strNickName, nGender, langCode, resAction);
        }

        /// <summary>
        /// Returns the request id, or 0 if the handler was refused; all arguments are captured by
        /// the coroutine until it runs.
        /// </summary>
        public ulong RequestPlayerJoin(float timeoutSec, string strID, string strPass, string strNickName, int nGender, string langCode, Action<int> resAction)
        {
            // The password slot is written as a fixed mask; ID, nickname, gender and language code
            // are logged in clear when detail logging is on.
            DisplayLog(string.Format("[RequestPlayerJoin]{0}, ******, {1}, {2}, {3}", strID, strNickName, nGender, langCode));

            var reqId = RequestHandler.NextRequestId();
            // The password travels inside the coroutine's captured state until Update starts it.
            var reqCoroutine = CR_RequestPlayerJoin(timeoutSec, reqId, strID, strPass, strNickName, nGender, langCode);
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_PLAYER_JOIN, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Join request coroutine; it sends with an empty third field and reports
        /// RESULT_CODE_TIMEOUT if no reply is matched within timeoutSec.
        /// </summary>
        IEnumerator CR_RequestPlayerJoin(float timeoutSec, ulong reqId, string strID, string strPass, string strNickName, int nGender, string langCode)
        {
            try
            {
                DisplayLog(string.Format("__1_reqMethod__(reqId:{0})", reqId));
                // The third argument is string.Empty on every call from here; the other values go
                // in the order received.
                PacketSend.SendPacketProcess.Get.RequestPlayerJoin(strID, strPass, string.Empty, strNickName, nGender, langCode);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // resAction gets RESULT_CODE_TIMEOUT when the wait ends unanswered.
            StartCoroutine(AnswerPlayerJoin(true,
                RESULT_CODE_TIMEOUT
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 플레이어 가입
        /// </summary>
        public IEnumerator AnswerPlayerJoin(bool isTimeout, int resultCode)
        {
            // Handles the join reply and the join timeout alike.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_PLAYER_JOIN;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Returns the oldest pending join handler. On a timeout it stays listed but is
            // released, so its late reply is dropped.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            // The int action stored by RequestPlayerJoin.
            Action<int> resultAction = (Action<int>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // resultCode reaches resAction unchanged.
                resultAction(resultCode);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 로그인 비번 변경
        /// </summary>
        public ulong RequestChangeLoginPassword(ulong nUserGuid, string strPassword, string strNewPassword, Action<int, ulong> resAction)
        {
            // Default-timeout form of the password change.
            return RequestChangeLoginPassword(_defaultRequestTimeout, nUserGuid, strPassword, strNewPassword, resAction);
        }

        /// <summary>
        /// Returns 0 when refused; both passwords are kept only in the coroutine's captured
        /// arguments.
        /// </summary>
        public ulong RequestChangeLoginPassword(float timeoutSec, ulong nUserGuid, string strPassword, string strNewPassword, Action<int, ulong> resAction)
        {
            // Neither password nor the guid is written to this log line.
            DisplayLog(string.Format("[RequestChangeLoginPassword]"));

            var reqId = RequestHandler.NextRequestId();
            // Builds the coroutine that sends guid, current password and new password once Update
            // starts it.
            var reqCoroutine = CR_RequestChangeLoginPassword(timeoutSec, reqId, nUserGuid, strPassword, strNewPassword);
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_CHANGE_LOGIN_PASSWORD, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        IEnumerator CR_RequestChangeLoginPassword(float timeoutSec, ulong reqId, ulong nUserGuid, string strPassword, string strNewPassword)
        {
            try
            {
                DisplayLog(string.Format("RequestChangeLoginPassword(reqId:{0})", reqId));
                // A throwing send is logged, and the caller is answered by the timeout.
                PacketSend.SendPacketProcess.Get.RequestChangeLoginPassword(nUserGuid, strPassword, strNewPassword);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // On timeout resAction receives (RESULT_CODE_TIMEOUT, 0): the guid slot is 0, not the
            // requesting guid.
            StartCoroutine(AnswerChangeLoginPassword(true,
                RESULT_CODE_TIMEOUT,
                0
                ));

            yield return null;
        }
        
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 로그인 비번 변경
        /// </summary>
        public IEnumerator AnswerChangeLoginPassword(bool isTimeout, int nResultCode, ulong nUserGuid)
        {
            // Reply and timeout path for the password change.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_CHANGE_LOGIN_PASSWORD;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null means no pending change request for this packet, or a late reply after its
            // timeout; the coroutine ends with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            // Matches the Action<int, ulong> stored by RequestChangeLoginPassword.
            Action<int, ulong> resultAction = (Action<int, ulong>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // nResultCode and nUserGuid pass through unchanged.
                resultAction(nResultCode, nUserGuid);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 확인 이메일 재발송
        /// </summary>
        public ulong RequestRetweetConfirmEmail(string strID, string langCode, Action<int> resAction)
        {
            // Default-timeout form.
            return RequestRetweetConfirmEmail(_defaultRequestTimeout, strID, langCode, resAction);
        }

        /// <summary>
        /// Returns 0 when refused; otherwise resAction is called exactly once, with the reply's
        /// code or with RESULT_CODE_TIMEOUT, unless the request is cancelled or the client
        /// disconnects first.
        /// </summary>
        public ulong RequestRetweetConfirmEmail(float timeoutSec, string strID, string langCode, Action<int> resAction)
        {
            // ID and language code are logged when detail logging is on.
            DisplayLog(string.Format("[RequestRetweetConfirmEmail]{0}, {1}", strID, langCode));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestRetweetConfirmEmail(timeoutSec, reqId, strID, langCode);
            // Handlers wait on GST_ANSWER_RETWEET_CONFIRM_EMAIL.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_RETWEET_CONFIRM_EMAIL, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends ID and language code, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestRetweetConfirmEmail(float timeoutSec, ulong reqId, string strID, string langCode)
        {
            try
            {
                DisplayLog(string.Format("RequestRetweetConfirmEmail(reqId:{0})", reqId));
                // Exceptions from the send are logged and do not cut the timeout short.
                PacketSend.SendPacketProcess.Get.RequestRetweetConfirmEmail(strID, langCode);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout result is RESULT_CODE_TIMEOUT.
            StartCoroutine(AnswerRetweetConfirmEmail(true,
                RESULT_CODE_TIMEOUT
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 확인 이메일 재발송
        /// </summary>
        public IEnumerator AnswerRetweetConfirmEmail(bool isTimeout, int resultCode)
        {
            // Same matching rules as the other single-code answers: the oldest pending handler for
            // the packet takes this call.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_RETWEET_CONFIRM_EMAIL;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Dropped when nothing is pending.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<int> resultAction = (Action<int>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // resultCode passes through unchanged.
                resultAction(resultCode);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 유저 비밀번호 찾기 정보
        /// </summary>
        public ulong RequestUserPasswordFindInfo(string strUserID, string strUserNick, string strLangCode, Action<int> resAction)
        {
            // Default-timeout form.
            return RequestUserPasswordFindInfo(_defaultRequestTimeout, strUserID, strUserNick, strLangCode, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestUserPasswordFindInfo(float timeoutSec, string strUserID, string strUserNick, string strLangCode, Action<int> resAction)
        {
            // Nothing about the user is written here; the coroutine logs only the request id.
            DisplayLog(string.Format("RequestUserPasswordFindInfo"));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestUserPasswordFindInfo(timeoutSec, reqId, strUserID, strUserNick, strLangCode);
            // Handlers wait on GST_ANSWER_USER_PASSWORD_FIND_INFO.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_USER_PASSWORD_FIND_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends user ID, nickname and language code, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestUserPasswordFindInfo(float timeoutSec, ulong reqId, string strUserID, string strUserNick, string strLangCode)
        {
            try
            {
                DisplayLog(string.Format("RequestUserPasswordFindInfo(reqId:{0})", reqId));
                // Exceptions are logged, and the timeout still answers the caller.
                PacketSend.SendPacketProcess.Get.RequestUserPasswordFindInfo(strUserID, strUserNick, strLangCode);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // The timeout runs AnsweUserPasswordFindInfo with RESULT_CODE_TIMEOUT.
            StartCoroutine(AnsweUserPasswordFindInfo(true,
                RESULT_CODE_TIMEOUT
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 유저 비밀번호 찾기 정보
        /// </summary>
        public IEnumerator AnsweUserPasswordFindInfo(bool isTimeout, int ackCode)
        {
            // Reply and timeout path for the password lookup.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_USER_PASSWORD_FIND_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<int> resultAction = (Action<int>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // ackCode passes through unchanged.
                resultAction(ackCode);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 게임 이탈 정보
        /// </summary>
        public ulong RequestMemberLeaveInfo(ulong nUserGuid, Action<int, ulong> resAction)
        {
            // Default-timeout form.
            return RequestMemberLeaveInfo(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// No log line is written before queuing here; the coroutine logs the request id when it
        /// runs.
        /// </summary>
        public ulong RequestMemberLeaveInfo(float timeoutSec, ulong nUserGuid, Action<int, ulong> resAction)
        {
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestMemberLeaveInfo(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_MEMBER_LEAVE_INFO.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_MEMBER_LEAVE_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestMemberLeaveInfo(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestMemberLeaveInfo(reqId:{0})", reqId));
                // A throwing send is logged, and the caller is answered by the timeout.
                PacketSend.SendPacketProcess.Get.RequestMemberLeaveInfo(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout gives (RESULT_CODE_TIMEOUT, 0), with 0 in the guid slot.
            StartCoroutine(AnswerMemberLeaveInfo(true,
                RESULT_CODE_TIMEOUT,
                0
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 게임 이탈 정보
        /// </summary>
        public IEnumerator AnswerMemberLeaveInfo(bool isTimeout, Int32 nAckCode, ulong nUserGuid)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_MEMBER_LEAVE_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null means nothing pending or a late reply after a timeout; no call is made.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32, ulong> resultAction = (Action<Int32, ulong>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // nAckCode and nUserGuid pass through unchanged.
                resultAction(nAckCode, nUserGuid);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 유저 로그인
        /// </summary>
        public ulong RequestUserLogin(string strUserID, string strUserPass, string strUserName, int nLoginType, Action<int, ulong, PacketUserData, List<PacketEventItem>> resAction)
        {
            // Default-timeout form of the login request.
            return RequestUserLogin(_defaultRequestTimeout, strUserID, strUserPass, strUserName, nLoginType, resAction);
        }

        /// <summary>
        /// Returns 0 when refused, for example before OnChangedClientStatus has reported a
        /// connection.
        /// </summary>
        public ulong RequestUserLogin(float timeoutSec, string strUserID, string strUserPass, string strUserName, int nLoginType, Action<int, ulong, PacketUserData, List<PacketEventItem>> resAction)
        {
            // The password is masked; user ID and login type are logged when detail logging is on.
            DisplayLog(string.Format("[RequestUserLogin]{0}, ******, {1}", strUserID, nLoginType));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestUserLogin(timeoutSec, reqId, strUserID, strUserPass, strUserName, nLoginType);
            // Handlers wait on GST_ANSWER_PLAYER_LOGIN; concurrent logins are answered oldest
            // first.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_PLAYER_LOGIN, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends ID, password, user name and login type, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestUserLogin(float timeoutSec, ulong reqId, string strUserID, string strUserPass, string strUserName, int nLoginType)
        {
            try
            {
                // This log line includes strUserName along with the request id.
                DisplayLog(string.Format("RequestUserLogin(reqId:{0},{1})", reqId, strUserName));
                // A throwing send is logged, and the login caller hears back only through the
                // timeout.
                PacketSend.SendPacketProcess.Get.RequestUserLogin(strUserID, strUserPass, strUserName, nLoginType);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Unlike most requests here, the timeout passes the literal 6 rather than
            // RESULT_CODE_TIMEOUT, with guid 0 and null user data and item list, so a login caller
            // has to check for 6 to see a timeout.
            StartCoroutine(AnswerPlayerLogin(true,
                6,/* 먹통 */
                0,
                null,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 유저 로그인
        /// </summary>
        public IEnumerator AnswerPlayerLogin(bool isTimeout, int resultCode, ulong dwUserGuid, PacketUserData userData, List<PacketEventItem> joinFreeItemList)
        {
            // Reply and timeout path for login.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_PLAYER_LOGIN;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            // The four-argument action stored by RequestUserLogin.
            Action<int, ulong, PacketUserData, List<PacketEventItem>> resultAction = (Action<int, ulong, PacketUserData, List<PacketEventItem>>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // On timeout userData and joinFreeItemList are null, so the action has to handle
                // null before using them.
                resultAction(resultCode, dwUserGuid, userData, joinFreeItemList);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 플레이어 로그 아웃
        /// </summary>
        public ulong RequestPlayerLogOut(string strID, Action<bool> resAction)
        {
            // Default-timeout form.
            return RequestPlayerLogOut(_defaultRequestTimeout, strID, resAction);
        }

        /// <summary>
        /// Returns 0 when refused, including the case where the client has already reported a
        /// disconnect.
        /// </summary>
        public ulong RequestPlayerLogOut(float timeoutSec, string strID, Action<bool> resAction)
        {
            // Logs the ID when detail logging is on.
            DisplayLog(string.Format("[RequestPlayerLogOut]{0}", strID));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestPlayerLogOut(timeoutSec, reqId, strID);
            // Handlers wait on GST_ANSWER_PLAYER_LOGOUT.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_PLAYER_LOGOUT, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the logout, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestPlayerLogOut(float timeoutSec, ulong reqId, string strID)
        {
            try
            {
                DisplayLog(string.Format("RequestPlayerLogOut(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestPlayerLogOut(strID);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // A timeout answers false.
            StartCoroutine(AnswerPlayerLogOut(true,
                false
                ));

            yield return null;
        }

        public IEnumerator AnswerPlayerLogOut(bool isTimeout, bool result)
        {
            // Reply and timeout path for logout.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_PLAYER_LOGOUT;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool> resultAction = (Action<bool>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // result passes through unchanged.
                resultAction(result);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 이미 로그인 되어있는 유저 로그아웃
        /// </summary>
        public ulong RequestAlreadyLoginUserLogout(ulong nUserGuid, Action<bool, ulong> resAction)
        {
            // Default-timeout form.
            return RequestAlreadyLoginUserLogout(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestAlreadyLoginUserLogout(float timeoutSec, ulong nUserGuid, Action<bool, ulong> resAction)
        {
            // The guid is not logged here.
            DisplayLog(string.Format("[RequestAlreadyLoginUserLogout]"));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestAlreadyLoginUserLogout(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_ALREADY_LOGIN_USER_LOGOUT.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_ALREADY_LOGIN_USER_LOGOUT, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestAlreadyLoginUserLogout(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestAlreadyLoginUserLogout(reqId:{0})", reqId));
                // Exceptions are logged, and the timeout follows.
                PacketSend.SendPacketProcess.Get.RequestAlreadyLoginUserLogout(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // A timeout answers (false, 0).
            StartCoroutine(AnswerAlreadyLoginUserLogout(true,
                false,
                0
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 이미 로그인 되어있는 유저 로그아웃
        /// </summary>
        public IEnumerator AnswerAlreadyLoginUserLogout(bool isTimeout, bool bResult, ulong nUserGuid)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_ALREADY_LOGIN_USER_LOGOUT;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool, ulong> resultAction = (Action<bool, ulong>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // bResult and nUserGuid pass through unchanged.
                resultAction(bResult, nUserGuid);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// A packet with no request behind it: it only broadcasts userId to the registered
        /// listeners, before its single yield.
        /// </summary>
        public IEnumerator AnswerAnotherMachineLogin(string userId)
        {
            CallCallbackAnswerAnotherMachineLogin(userId);

            yield return null;
        }

        /// <summary>
        /// Signature the listeners for this packet must have.
        /// </summary>
        public delegate void AnswerAnotherMachineLoginCallback(string userId);

        /// <summary>
        /// Registers under GST_ANSWER_ANOTHER_MACHINE_LOGIN; a duplicate delegate is kept once.
        /// </summary>
        public void SetCallbackAnswerAnotherMachineLogin(AnswerAnotherMachineLoginCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_ANOTHER_MACHINE_LOGIN;
            SetCallback(packetId, callback);
        }

        /// <summary>
        /// Null is only logged; the exact-type check passes for any non-null value because delegate
        /// types are sealed.
        /// </summary>
        public void RemoveCallbackAnswerAnotherMachineLogin(AnswerAnotherMachineLoginCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_ANOTHER_MACHINE_LOGIN;
            if (callback == null)
            {
                FLog.W(string.Format("remove callback is null({0})", (int)packetId));
                return;
            }
            if (callback.GetType() != typeof(AnswerAnotherMachineLoginCallback))
            {
                FLog.W("callback type is invalid(" + callback.GetType() + ")");
                return;
            }

            // Removes the listener; the packet key stays even when the set becomes empty.
            RemoveCallback(packetId, callback);
        }

        /// <summary>
        /// Calls each listener with userId, isolating exceptions per listener.
        /// </summary>
        private void CallCallbackAnswerAnotherMachineLogin(string userId)
        {
            // Literal key that must equal (int)GST_ANSWER_ANOTHER_MACHINE_LOGIN for any listener
            // to be found.
            var packetId = 46;    // PacketConfiguration.GST_ANSWER_ANOTHER_MACHINE_LOGIN

            DisplayLog(string.Format("callback({0})", packetId));

            if (_rxPacketCallbackDic.ContainsKey(packetId))
            {
                // A snapshot copy, so listeners may register or remove callbacks during the loop.
                HashSet<object> callbackSet = new HashSet<object>(_rxPacketCallbackDic[packetId]);
                if (callbackSet.Count == 0)
                {
                    FLog.W(string.Format("callback set count zero({0})", packetId));
                    return;
                }
                foreach (object callbackObj in callbackSet)
                {
                    try
                    {
                        // A failed cast or a throwing listener is logged without the exception,
                        // and the loop goes on.
                        AnswerAnotherMachineLoginCallback callback = (AnswerAnotherMachineLoginCallback)callbackObj;
                        callback(userId);
                    }
                    catch (Exception)
                    {
                        FLog.W(string.Format("callback packet exception({0})", packetId));
                    }
                }
            }
            else
            {
                FLog.W(string.Format("callback key({0}) is not contained", packetId));
            }
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 재접속 로그인
        /// </summary>
        public ulong RequestReconnectLogin(ulong nUserGuid, Action<int> resAction)
        {
            // Default-timeout form.
            return RequestReconnectLogin(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestReconnectLogin(float timeoutSec, ulong nUserGuid, Action<int> resAction)
        {
            // Only the method name is logged; the guid is not.
            DisplayLog(string.Format("RequestReconnectLogin"));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestReconnectLogin(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_RECONNECT_LOGIN.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_RECONNECT_LOGIN, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestReconnectLogin(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestReconnectLogin(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestReconnectLogin(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout runs AnsweReconnectLogin with RESULT_CODE_TIMEOUT.
            StartCoroutine(AnsweReconnectLogin(true,
                RESULT_CODE_TIMEOUT
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 재접속 로그인
        /// </summary>
        public IEnumerator AnsweReconnectLogin(bool isTimeout, Int32 nAckCode)
        {
            // Reply and timeout path for the reconnect.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_RECONNECT_LOGIN;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32> resultAction = (Action<Int32>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // nAckCode passes through unchanged.
                resultAction(nAckCode);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// A packet with no request behind it; it broadcasts guid and logout type to the listeners.
        /// </summary>
        public IEnumerator AnswerServerUserLogout(ulong userGuid, int serverLogoutType)
        {
            CallCallbackAnswerServerUserLogout(userGuid, serverLogoutType);

            yield return null;
        }

        /// <summary>
        /// Signature the listeners for this packet must have.
        /// </summary>
        public delegate void AnswerServerUserLogoutCallback(ulong userGuid, int serverLogoutType);

        /// <summary>
        /// Registers under GST_ANSWER_SERVER_USER_LOGOUT.
        /// </summary>
        public void SetCallbackAnswerServerUserLogout(AnswerServerUserLogoutCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_SERVER_USER_LOGOUT;
            SetCallback(packetId, callback);
        }

        /// <summary>
        /// Null is only logged; removal needs a delegate equal to the one registered.
        /// </summary>
        public void RemoveCallbackAnswerServerUserLogout(AnswerServerUserLogoutCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_SERVER_USER_LOGOUT;
            if (callback == null)
            {
                FLog.W(string.Format("remove callback is null({0})", (int)packetId));
                return;
            }
            if (callback.GetType() != typeof(AnswerServerUserLogoutCallback))
            {
                FLog.W("callback type is invalid(" + callback.GetType() + ")");
                return;
            }

            RemoveCallback(packetId, callback);
        }

        /// <summary>
        /// Unlike most CallCallback methods, this one writes no detail log line before dispatching.
        /// </summary>
        private void CallCallbackAnswerServerUserLogout(ulong userGuid, int serverLogoutType)
        {
            // Literal key that has to equal (int)GST_ANSWER_SERVER_USER_LOGOUT.
            var packetId = 53;    // PacketConfiguration.GST_ANSWER_SERVER_USER_LOGOUT

            if (_rxPacketCallbackDic.ContainsKey(packetId))
            {
                // A copy, so listeners may change the registrations during the loop.
                HashSet<object> callbackSet = new HashSet<object>(_rxPacketCallbackDic[packetId]);
                if (callbackSet.Count == 0)
                {
                    FLog.W(string.Format("callback set count zero({0})", packetId));
                    return;
                }
                foreach (object callbackObj in callbackSet)
                {
                    try
                    {
                        // Each listener runs in its own try; one failure does not stop the others.
                        AnswerServerUserLogoutCallback callback = (AnswerServerUserLogoutCallback)callbackObj;
                        callback(userGuid, serverLogoutType);
                    }
                    catch (Exception)
                    {
                        FLog.W(string.Format("callback packet exception({0})", packetId));
                    }
                }
            }
            else
            {
                FLog.W(string.Format("callback key({0}) is not contained", packetId));
            }
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 위챗 코드
        /// </summary>
        public ulong RequestWeChatCode(Action<int, string> resAction)
        {
            // Default-timeout form.
            return RequestWeChatCode(_defaultRequestTimeout, resAction);
        }

        /// <summary>
        /// No arguments go to the server; the request is told apart only by its reply packet id.
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestWeChatCode(float timeoutSec, Action<int, string> resAction)
        {
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestWeChatCode(timeoutSec, reqId);
            // Handlers wait on GST_ANSWER_WE_CHAT_CODE.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_WE_CHAT_CODE, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the parameterless request, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestWeChatCode(float timeoutSec, ulong reqId)
        {
            try
            {
                DisplayLog(string.Format("RequestWeChatCode(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout follows.
                PacketSend.SendPacketProcess.Get.RequestWeChatCode();
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, null), so the string argument has to be
            // null-checked.
            StartCoroutine(AnswerWeChatCode(true,
                RESULT_CODE_TIMEOUT,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 위챗 코드
        /// </summary>
        public IEnumerator AnswerWeChatCode(bool isTimeout, int nAckCode, string wxSecretKey)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_WE_CHAT_CODE;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }

            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);
            if (resHandler == null)
            {
                yield break;
            }

            Action<int, string> resultAction = (Action<int, string>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // The string from the reply is passed on without being logged.
                resultAction(nAckCode, wxSecretKey);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// A packet with no request behind it; both branches end in one broadcast to the
        /// InappItemInfoList listeners.
        /// </summary>
        public IEnumerator AnswerInappItemInfoList(int nAckCode, List<List<IAPItemInfoBase>> listAllItemInfo)
        {
            // Wraps the broadcast so both branches below can use the same call.
            Action<int, List<List<IAPItemInfoBase>>> resultAction = (int resultCode, List<List<IAPItemInfoBase>> resultList) =>
            {
                CallCallbackAnswerInappItemInfoList(resultCode, resultList);
            };

            // Only ack code 1 goes through ProductInit, whose callback first hands the item-id map
            // to PurchaseManager and then broadcasts the list ProductInit supplies. Any other code
            // broadcasts at once with a null list.
            if (nAckCode == 1)
            {
                new ProductInit(nAckCode, listAllItemInfo, (int ackCode, List<List<IAPItemInfoBase>> itemInfoList, IAPItemIdDic itemIdDic) =>
                {
                    // Stores the map before listeners run, so a listener can use PurchaseManager's
                    // item ids.
                    PurchaseManager.Instance.SetItemIdDic(itemIdDic);

                    // Broadcasts the outer nAckCode, not the ackCode ProductInit passes in.
                    // Whether this runs before the yield below depends on when ProductInit invokes
                    // the callback.
                    resultAction(nAckCode, itemInfoList);
                });
            }
            else
            {
                // Every non-1 code reaches listeners with a null list.
                resultAction(nAckCode, null);
            }

            yield return null;
        }

        /// <summary>
        /// Signature the listeners for this packet must have.
        /// </summary>
        public delegate void AnswerInappItemInfoListCallback(int nAckCode, List<List<IAPItemInfoBase>> listAllItemInfo);

        /// <summary>
        /// Registers under GST_ANSWER_INAPP_ITEM_INFO_LIST.
        /// </summary>
        public void SetCallbackAnswerInappItemInfoList(AnswerInappItemInfoListCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_INAPP_ITEM_INFO_LIST;
            SetCallback(packetId, callback);
        }

        /// <summary>
        /// Null is only logged; a non-null delegate of this type always passes the type check.
        /// </summary>
        public void RemoveCallbackAnswerInappItemInfoList(AnswerInappItemInfoListCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_INAPP_ITEM_INFO_LIST;
            if (callback == null)
            {
                FLog.W(string.Format("remove callback is null({0})", (int)packetId));
                return;
            }
            if (callback.GetType() != typeof(AnswerInappItemInfoListCallback))
            {
                FLog.W("callback type is invalid(" + callback.GetType() + ")");
                return;
            }

            RemoveCallback(packetId, callback);
        }

        /// <summary>
        /// Calls every listener with the code and list.
        /// </summary>
        private void CallCallbackAnswerInappItemInfoList(int nAckCode, List<List<IAPItemInfoBase>> listAllItemInfo)
        {
            // Literal key that has to equal (int)GST_ANSWER_INAPP_ITEM_INFO_LIST.
            var packetId = 43;    // PacketConfiguration.GST_ANSWER_INAPP_ITEM_INFO_LIST

            DisplayLog(string.Format("callback({0})", packetId));

            if (_rxPacketCallbackDic.ContainsKey(packetId))
            {
                // A snapshot, so listeners may change the registrations while being called.
                HashSet<object> callbackSet = new HashSet<object>(_rxPacketCallbackDic[packetId]);
                if (callbackSet.Count == 0)
                {
                    FLog.W(string.Format("callback set count zero({0})", packetId));
                    return;
                }
                foreach (object callbackObj in callbackSet)
                {
                    try
                    {
                        // Failures are logged per listener without the exception; the loop
                        // continues.
                        AnswerInappItemInfoListCallback callback = (AnswerInappItemInfoListCallback)callbackObj;
                        callback(nAckCode, listAllItemInfo);
                    }
                    catch (Exception)
                    {
                        FLog.W(string.Format("callback packet exception({0})", packetId));
                    }
                }
            }
            else
            {
                FLog.W(string.Format("callback key({0}) is not contained", packetId));
            }
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 페이로드 정보
        /// </summary>
        public ulong RequestPayloadInfo(ulong nUserGuid, string szItemID, Action<int, ulong, string, string> resAction)
        {
            // Default-timeout form.
            return RequestPayloadInfo(_defaultRequestTimeout, nUserGuid, szItemID, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestPayloadInfo(float timeoutSec, ulong nUserGuid, string szItemID, Action<int, ulong, string, string> resAction)
        {
            // Guid and item ID are logged when detail logging is on.
            DisplayLog(string.Format("[RequestPayloadInfo]nUserGuid:{0}, nItemID{1}", nUserGuid, szItemID));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestPayloadInfo(timeoutSec, reqId, nUserGuid, szItemID);
            // Handlers wait on GST_ANSWER_PAYLOAD_INFO.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_PAYLOAD_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends guid and item ID, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestPayloadInfo(float timeoutSec, ulong reqId, ulong nUserGuid, string szItemID)
        {
            try
            {
                DisplayLog(string.Format("RequestPayloadInfo(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestPayloadInfo(nUserGuid, szItemID);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0, null, null): the guid and item ID are not
            // echoed, so an action cannot read back which item timed out from its arguments.
            StartCoroutine(AnswerPayloadInfo(true,
                RESULT_CODE_TIMEOUT,
                0,
                null,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 페이로드 정보
        /// </summary>
        public IEnumerator AnswerPayloadInfo(bool isTimeout, Int32 nAckCode, ulong nUserGuid, string szItemID, string strPayload)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_PAYLOAD_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32, ulong, string, string> resultAction = (Action<Int32, ulong, string, string>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // All four values pass through unchanged.
                resultAction(nAckCode, nUserGuid, szItemID, strPayload);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 아이템 구입 정보 GUID
        /// </summary>
        public ulong RequestItemBuyInfoToGUID(ulong nUserGuid, int nItemID, IAPReceipt receipt, Action<Int32, ulong, PacketUserItem> resAction)
        {
            // Default-timeout form.
            return RequestItemBuyInfoToGUID(_defaultRequestTimeout, nUserGuid, nItemID, receipt, resAction);
        }

        public ulong RequestItemBuyInfoToGUID(float timeoutSec, ulong nUserGuid, int nItemID, IAPReceipt receipt, Action<Int32, ulong, PacketUserItem> resAction)
        {
            // A null or invalid receipt returns 0 before a request id is drawn, so nothing is
            // queued or sent and resAction is never called.
            ulong requestId = 0;
            if (receipt == null)
            {
                FLog.W("receipt is null");
                return requestId;
            }
            if (!receipt.IsValid())
            {
                FLog.W("receipt is invalid");
                return requestId;
            }

            // Writes receipt.ToString() to the detail log when that log is on.
            DisplayLog(string.Format("[RequestItemBuyInfoToGUID]nUserGuid:{0}, nItemID:{1}, receipt:{2}", nUserGuid, nItemID, receipt.ToString()));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestItemBuyInfoToGUID(timeoutSec, reqId, nUserGuid, nItemID, receipt);
            // Handlers wait on GST_ANSWER_BUY_ITEM_INFO_TO_GUID.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_BUY_ITEM_INFO_TO_GUID, reqCoroutine, resAction);

            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the purchase with the receipt's fields, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestItemBuyInfoToGUID(float timeoutSec, ulong reqId, ulong nUserGuid, int nItemID, IAPReceipt receipt)
        {
            try
            {
                // Receipt fields are read when Update starts the coroutine, a frame or more after
                // the call, not when RequestItemBuyInfoToGUID returns.
                string strPayload = receipt.DeveloperPalyload();
                string strPurchaseToken = receipt.PurchaseToken();
                string strPackageName = receipt.PackageName();
                string strTransactionID = receipt.TransactionId();
                string strSignature = receipt.Signature();
                string strOrderId = receipt.OrderId();
                DisplayLog(string.Format("RequestItemBuyInfoToGUID(reqId:{0})", reqId));
                // The six receipt strings follow the guid and item id in the order they were read.
                PacketSend.SendPacketProcess.Get.RequestItemBuyInfoToGUID(nUserGuid, nItemID, strPayload,
                    strPurchaseToken, strPackageName, strTransactionID, strSignature, strOrderId);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0, null), so the item has to be null-checked.
            StartCoroutine(AnswerItemBuyInfoToGUID(true,
                RESULT_CODE_TIMEOUT,
                0,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 아이템 구입 정보 GUID
        /// </summary>
        public IEnumerator AnswerItemBuyInfoToGUID(bool isTimeout, int resultCode, ulong nUserGuid, PacketUserItem item)
        {
            // Reply and timeout path for the item purchase.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_BUY_ITEM_INFO_TO_GUID;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<int, ulong, PacketUserItem> resultAction = (Action<int, ulong, PacketUserItem>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // resultCode, guid and item pass through unchanged.
                resultAction(resultCode, nUserGuid, item);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 맴버쉽 구입 정보
        /// </summary>
        public ulong ReqeustBuyMembershipInfo(ulong nUserGuid, int nMembershipIdx, IAPReceipt receipt, Action<Int32, ulong, int, int> resAction)
        {
            // Default-timeout form.
            return ReqeustBuyMembershipInfo(_defaultRequestTimeout, nUserGuid, nMembershipIdx, receipt, resAction);
        }

        /// <summary>
        /// Unlike RequestItemBuyInfoToGUID this overload does not check the receipt; it is first
        /// read inside the coroutine.
        /// </summary>
        public ulong ReqeustBuyMembershipInfo(float timeoutSec, ulong nUserGuid, int nMembershipIdx, IAPReceipt receipt, Action<Int32, ulong, int, int> resAction)
        {
            DisplayLog(string.Format("[ReqeustBuyMembershipInfo]nUserGuid:{0}, nMembershipIdx:{1}", nUserGuid, nMembershipIdx));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_ReqeustBuyMembershipInfo(timeoutSec, reqId, nUserGuid, nMembershipIdx, receipt);
            // Handlers wait on GST_ANSWER_BUY_MEMBERSHIP_INFO.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_BUY_MEMBERSHIP_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Reads the receipt, sends the membership purchase, then arms the timeout.
        /// </summary>
        IEnumerator CR_ReqeustBuyMembershipInfo(float timeoutSec, ulong reqId, ulong nUserGuid, int nMembershipIdx, IAPReceipt receipt)
        {
            try
            {
                // A null receipt throws on this first read; the exception is logged and the caller
                // gets the timeout result.
                string strPayload = receipt.DeveloperPalyload();
                string strPurchaseToken = receipt.PurchaseToken();
                string strPackageName = receipt.PackageName();
                string strTransactionID = receipt.TransactionId();
                string strSignature = receipt.Signature();
                string strOrderId = receipt.OrderId();
                DisplayLog(string.Format("ReqeustBuyMembershipInfo(reqId:{0})", reqId));
                // Same field order as the item purchase, with the membership index in place of the
                // item id.
                PacketSend.SendPacketProcess.Get.ReqeustBuyMembershipInfo(nUserGuid, nMembershipIdx, strPayload,
                    strPurchaseToken, strPackageName, strTransactionID, strSignature, strOrderId);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // The timeout echoes the request's nUserGuid and reports membership index -1 with
            // count 0; the item purchase timeout, by contrast, sends guid 0.
            StartCoroutine(AnswerBuyMembershipInfo(true,
                RESULT_CODE_TIMEOUT,
                nUserGuid,
                -1,
                0
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 맴버쉽 구입 정보
        /// </summary>
        public IEnumerator AnswerBuyMembershipInfo(bool isTimeout, Int32 ackCode, ulong nUserGuid, int nMembershipIndex, int nFreeBallCount)
        {
            // Reply and timeout path for the membership purchase.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_BUY_MEMBERSHIP_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32, ulong, int, int> resultAction = (Action<Int32, ulong, int, int>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // All four values pass through unchanged.
                resultAction(ackCode, nUserGuid, nMembershipIndex, nFreeBallCount);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 맴버쉽 패키지 구입 정보
        /// </summary>
        public ulong ReqeustBuyPackageInfo(ulong nUserGuid, int nMemPackageIdx, IAPReceipt receipt, Action<Int32, ulong, IAPUserItemIndexListAndCount> resAction)
        {
            // Default-timeout form.
            return ReqeustBuyPackageInfo(_defaultRequestTimeout, nUserGuid, nMemPackageIdx, receipt, resAction);
        }

        /// <summary>
        /// The receipt is not checked here either; it is read when the coroutine starts.
        /// </summary>
        public ulong ReqeustBuyPackageInfo(float timeoutSec, ulong nUserGuid, int nMemPackageIdx, IAPReceipt receipt, Action<Int32, ulong, IAPUserItemIndexListAndCount> resAction)
        {
            // This log line names ReqeustBuyMembershipPackageInfo, not the method's own name.
            DisplayLog(string.Format("[ReqeustBuyMembershipPackageInfo]nUserGuid:{0}, nMemPackageIdx:{1}", nUserGuid, nMemPackageIdx));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_ReqeustBuyPackageInfo(timeoutSec, reqId, nUserGuid, nMemPackageIdx, receipt);
            // Handlers wait on GST_ANSWER_BUY_PACKAGE_INFO.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_BUY_PACKAGE_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Reads the receipt, sends the package purchase, then arms the timeout.
        /// </summary>
        IEnumerator CR_ReqeustBuyPackageInfo(float timeoutSec, ulong reqId, ulong nUserGuid, int nMemPackageIdx, IAPReceipt receipt)
        {
            try
            {
                string strPayload = receipt.DeveloperPalyload();
                string strPurchaseToken = receipt.PurchaseToken();
                string strPackageName = receipt.PackageName();
                string strTransactionID = receipt.TransactionId();
                string strSignature = receipt.Signature();
                string strOrderId = receipt.OrderId();
                DisplayLog(string.Format("ReqeustBuyMembershipPackageInfo(reqId:{0})", reqId));
                // Arguments follow the same order as the membership purchase.
                PacketSend.SendPacketProcess.Get.ReqeustBuyPackageInfo(nUserGuid, nMemPackageIdx, strPayload, strPurchaseToken, strPackageName, strTransactionID, strSignature, strOrderId);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // The timeout echoes nUserGuid, with a null item info.
            StartCoroutine(AnswerBuyPackageInfo(true,
                RESULT_CODE_TIMEOUT,
                nUserGuid,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 맴버쉽 패키지 구입 정보
        /// </summary>
        public IEnumerator AnswerBuyPackageInfo(bool isTimeout, Int32 ackCode, ulong nUserGuid, IAPUserItemIndexListAndCount buyItemInfo)
        {
            // Reply and timeout path for the package purchase.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_BUY_PACKAGE_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32, ulong, IAPUserItemIndexListAndCount> resultAction = (Action<Int32, ulong, IAPUserItemIndexListAndCount>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // buyItemInfo is null on timeout.
                resultAction(ackCode, nUserGuid, buyItemInfo);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 실패한 영수증 검증
        /// </summary>
        public ulong RequestFailedReceiptVerify(ulong nUserGuid, IAPReceipt receipt, int failCode, Action<int, ulong> resAction)
        {
            // Default-timeout form.
            return RequestFailedReceiptVerify(_defaultRequestTimeout, nUserGuid, receipt, failCode, resAction);
        }

        /// <summary>
        /// Returns 0 when refused; the receipt is not checked before queuing.
        /// </summary>
        public ulong RequestFailedReceiptVerify(float timeoutSec, ulong nUserGuid, IAPReceipt receipt, int failCode, Action<int, ulong> resAction)
        {
            DisplayLog(string.Format("[RequestFailedReceiptVerify]"));

            // Handlers wait on GST_ANSWER_FAILED_RECEIPT_VERIFY.
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestFailedReceiptVerify(timeoutSec, reqId, nUserGuid, receipt, failCode);
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_FAILED_RECEIPT_VERIFY, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Reports a failed verification with the receipt's fields and failCode, then arms the
        /// timeout.
        /// </summary>
        IEnumerator CR_RequestFailedReceiptVerify(float timeoutSec, ulong reqId, ulong nUserGuid, IAPReceipt receipt, int failCode)
        {
            try
            {
                // Reads nine receipt values, including product id, purchase state and purchase
                // time, a frame or more after the request call.
                string strProductId = receipt.ProductId();
                string strPayload = receipt.DeveloperPalyload();
                string strPurchaseToken = receipt.PurchaseToken();
                string strPackageName = receipt.PackageName();
                string strTransactionID = receipt.TransactionId();
                string strSignature = receipt.Signature();
                string strOrderId = receipt.OrderId();
                int purchaseState = receipt.PurchaseState();
                long purchaseTime = receipt.PurchaseTime();

                DisplayLog(string.Format("RequestFailedReceiptVerify(reqId:{0})", reqId));
                // The send order differs from the read order: failCode and product id follow the
                // order id, and purchase time comes before purchase state.
                PacketSend.SendPacketProcess.Get.RequestFailedReceiptVerify(nUserGuid, strPayload, strPurchaseToken, strPackageName,
                    strTransactionID, strSignature, strOrderId, failCode, strProductId, purchaseTime, purchaseState);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0).
            StartCoroutine(AnswerFailedReceiptVerify(true,
                RESULT_CODE_TIMEOUT,
                0
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 실패한 영수증 검증
        /// </summary>
        public IEnumerator AnswerFailedReceiptVerify(bool isTimeout, Int32 ackCode, ulong nUserGuid)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_FAILED_RECEIPT_VERIFY;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32, ulong> resultAction = (Action<Int32, ulong>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // ackCode and guid pass through unchanged.
                resultAction(ackCode, nUserGuid);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 중국 구매 아이템 정보
        /// </summary>
        public ulong RequestChinaBuyItemInfo(ulong userGuid, int nItemID, string tid, string payload, Action<Int32, ulong, PacketUserItem> resAction)
        {
            // Default-timeout form.
            return RequestChinaBuyItemInfo(_defaultRequestTimeout, userGuid, nItemID, tid, payload, resAction);
        }

        /// <summary>
        /// Returns 0 when refused; tid and payload are sent as given, without a receipt.
        /// </summary>
        public ulong RequestChinaBuyItemInfo(float timeoutSec, ulong userGuid, int nItemID, string tid, string payload, Action<Int32, ulong, PacketUserItem> resAction)
        {
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestChinaBuyItemInfo(timeoutSec, reqId, userGuid, nItemID, tid, payload);
            // Handlers wait on GST_ANSWER_CHINA_BUY_ITEM_INFO, separate from the receipt-based
            // item purchase packet.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_CHINA_BUY_ITEM_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends guid, item id, tid and payload, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestChinaBuyItemInfo(float timeoutSec, ulong reqId, ulong userGuid, int nItemID, string tid, string payload)
        {
            try
            {
                DisplayLog(string.Format("RequestChinaBuyItemInfo(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestChinaBuyItemInfo(userGuid, nItemID, tid, payload);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0, null).
            StartCoroutine(AnswerChinaBuyItemInfo(true, RESULT_CODE_TIMEOUT, 0, null));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 중국 구매 아이템 정보
        /// </summary>
        public IEnumerator AnswerChinaBuyItemInfo(bool isTimeout, int resultCode, ulong nUserGuid, PacketUserItem item)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_CHINA_BUY_ITEM_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<int, ulong, PacketUserItem> resultAction = (Action<int, ulong, PacketUserItem>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // All values pass through unchanged.
                resultAction(resultCode, nUserGuid, item);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 맴버쉽 구입 정보
        /// </summary>
        public ulong RequestChinaBuyMembershipInfo(ulong userGuid, int nItemID, string tid, string payload, Action<Int32, ulong, int, int> resAction)
        {
            // Default-timeout form.
            return RequestChinaBuyMembershipInfo(_defaultRequestTimeout, userGuid, nItemID, tid, payload, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestChinaBuyMembershipInfo(float timeoutSec, ulong userGuid, int nItemID, string tid, string payload, Action<Int32, ulong, int, int> resAction)
        {
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestChinaBuyMembershipInfo(timeoutSec, reqId, userGuid, nItemID, tid, payload);
            // Handlers wait on GST_ANSWER_CHINA_BUY_MEMBERSHIP_INFO.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_CHINA_BUY_MEMBERSHIP_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the same four values as the other China purchases, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestChinaBuyMembershipInfo(float timeoutSec, ulong reqId, ulong userGuid, int nItemID, string tid, string payload)
        {
            try
            {
                DisplayLog(string.Format("RequestChinaBuyMembershipInfo(reqId:{0})", reqId));
                // Exceptions are logged, and the timeout follows.
                PacketSend.SendPacketProcess.Get.RequestChinaBuyMembershipInfo(userGuid, nItemID, tid, payload);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // The timeout reports guid 0 and membership index 0, whereas
            // ReqeustBuyMembershipInfo's timeout reports the request guid and -1.
            StartCoroutine(AnswerChinaBuyMembershipInfo(true,
                RESULT_CODE_TIMEOUT,
                0,
                0,
                0
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 맴버쉽 구입 정보
        /// </summary>
        public IEnumerator AnswerChinaBuyMembershipInfo(bool isTimeout, Int32 ackCode, ulong nUserGuid, int nMembershipIndex, int nFreeBallCount)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_CHINA_BUY_MEMBERSHIP_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32, ulong, int, int> resultAction = (Action<Int32, ulong, int, int>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // All four values pass through unchanged.
                resultAction(ackCode, nUserGuid, nMembershipIndex, nFreeBallCount);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 맴버쉽 패키지 구입 정보
        /// </summary>
        public ulong RequestChinaBuyPackageInfo(ulong userGuid, int nItemID, string tid, string payload, Action<Int32, ulong, IAPUserItemIndexListAndCount> resAction)
        {
            // Default-timeout form.
            return RequestChinaBuyPackageInfo(_defaultRequestTimeout, userGuid, nItemID, tid, payload, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestChinaBuyPackageInfo(float timeoutSec, ulong userGuid, int nItemID, string tid, string payload, Action<Int32, ulong, IAPUserItemIndexListAndCount> resAction)
        {
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestChinaBuyPackageInfo(timeoutSec, reqId, userGuid, nItemID, tid, payload);
            // Handlers wait on GST_ANSWER_CHINA_BUY_PACKAGE_INFO.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_CHINA_BUY_PACKAGE_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends guid, item id, tid and payload, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestChinaBuyPackageInfo(float timeoutSec, ulong reqId, ulong userGuid, int nItemID, string tid, string payload)
        {
            try
            {
                DisplayLog(string.Format("RequestChinaBuyPackageInfo(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestChinaBuyPackageInfo(userGuid, nItemID, tid, payload);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0, null).
            StartCoroutine(AnswerChinaBuyPackageInfo(true,
                RESULT_CODE_TIMEOUT,
                0,
                null
            ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 맴버쉽 패키지 구입 정보
        /// </summary>
        public IEnumerator AnswerChinaBuyPackageInfo(bool isTimeout, Int32 ackCode, ulong nUserGuid, IAPUserItemIndexListAndCount buyItemInfo)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_CHINA_BUY_PACKAGE_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32, ulong, IAPUserItemIndexListAndCount> resultAction = (Action<Int32, ulong, IAPUserItemIndexListAndCount>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // buyItemInfo is null on timeout.
                resultAction(ackCode, nUserGuid, buyItemInfo);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 유저 아이템 정보 GUID
        /// </summary>
        public ulong RequestUserItemInfoToGUID(ulong nUserGuid, Action<bool, ulong, List<PacketUserItem>> resAction)
        {
            // Default-timeout form.
            return RequestUserItemInfoToGUID(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestUserItemInfoToGUID(float timeoutSec, ulong nUserGuid, Action<bool, ulong, List<PacketUserItem>> resAction)
        {
            // Logs the guid when detail logging is on.
            DisplayLog(string.Format("[RequestUserItemInfoToGUID]{0}", nUserGuid));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestUserItemInfoToGUID(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_USER_ITEM_INFO_TO_GUID; replies arriving with none
            // pending go to the registered listeners instead.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_USER_ITEM_INFO_TO_GUID, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestUserItemInfoToGUID(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestUserItemInfoToGUID(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestUserItemInfoToGUID(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (false, 0, null).
            StartCoroutine(AnswerUserItemInfoToGUID(true,
                false,
                0,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 유저 아이템 정보 GUID
        /// </summary>
        public IEnumerator AnswerUserItemInfoToGUID(bool isTimeout, bool bPacketSuccess, ulong nUserGuid, List<PacketUserItem> itemList)
        {
            // One of the answers that falls back to listeners: a reply with no pending request is
            // broadcast rather than dropped.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_USER_ITEM_INFO_TO_GUID;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null on a reply covers both a packet nobody requested and the late reply of a
            // request that already timed out; both reach the broadcast below.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                // Only replies are broadcast; a timeout with nothing pending is dropped, so
                // listeners never see the timeout values.
                if (!isTimeout)
                {
                    CallCallbackAnswerUserItemInfoToGUID(bPacketSuccess, nUserGuid, itemList);
                }

                yield break;
            }

            // When a handler is pending, only its action is called, not the listeners.
            Action<bool, ulong, List<PacketUserItem>> resultAction = (Action<bool, ulong, List<PacketUserItem>>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // All three values pass through unchanged.
                resultAction(bPacketSuccess, nUserGuid, itemList);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }

        /// <summary>
        /// Signature the listeners for this packet must have.
        /// </summary>
        public delegate void AnswerUserItemInfoToGUIDCallback(bool bPacketSuccess, ulong nUserGuid, List<PacketUserItem> itemList);

        /// <summary>
        /// Registers under GST_ANSWER_USER_ITEM_INFO_TO_GUID.
        /// </summary>
        public void SetCallbackAnswerUserItemInfoToGUID(AnswerUserItemInfoToGUIDCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_USER_ITEM_INFO_TO_GUID;
            SetCallback(packetId, callback);
        }

        /// <summary>
        /// Null is only logged; removal needs a delegate equal to the registered one.
        /// </summary>
        public void RemoveCallbackAnswerUserItemInfoToGUID(AnswerUserItemInfoToGUIDCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_USER_ITEM_INFO_TO_GUID;
            if (callback == null)
            {
                FLog.W(string.Format("remove callback is null({0})", (int)packetId));
                return;
            }
            if (callback.GetType() != typeof(AnswerUserItemInfoToGUIDCallback))
            {
                FLog.W("callback type is invalid(" + callback.GetType() + ")");
                return;
            }

            RemoveCallback(packetId, callback);
        }

        /// <summary>
        /// Calls each listener with the reply values.
        /// </summary>
        private void CallCallbackAnswerUserItemInfoToGUID(bool bPacketSuccess, ulong nUserGuid, List<PacketUserItem> itemList)
        {
            // Literal key that has to equal (int)GST_ANSWER_USER_ITEM_INFO_TO_GUID.
            var packetId = 12;  // PacketConfiguration.GST_ANSWER_USER_ITEM_INFO_TO_GUID

            DisplayLog(string.Format("callback({0})", packetId));

            if (_rxPacketCallbackDic.ContainsKey(packetId))
            {
                // A snapshot, so listeners may change the registrations during the loop.
                HashSet<object> callbackSet = new HashSet<object>(_rxPacketCallbackDic[packetId]);
                if (callbackSet.Count == 0)
                {
                    FLog.W(string.Format("callback set count zero({0})", packetId));
                    return;
                }
                foreach (object callbackObj in callbackSet)
                {
                    try
                    {
                        // One listener's failure is logged without the exception and does not stop
                        // the rest.
                        AnswerUserItemInfoToGUIDCallback callback = (AnswerUserItemInfoToGUIDCallback)callbackObj;
                        callback(bPacketSuccess, nUserGuid, itemList);
                    }
                    catch (Exception)
                    {
                        FLog.W(string.Format("callback packet exception({0})", packetId));
                    }
                }
            }
            else
            {
                FLog.W(string.Format("callback key({0}) is not contained", packetId));
            }
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 아이템 사용 정보 GUID
        /// </summary>
        public ulong RequestItemUsingInfoToGUID(ulong nUserGuid, int nItemType, int nItemUsingCount, Action<bool, ulong> resAction)
        {
            // Default-timeout form.
            return RequestItemUsingInfoToGUID(_defaultRequestTimeout, nUserGuid, nItemType, nItemUsingCount, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestItemUsingInfoToGUID(float timeoutSec, ulong nUserGuid, int nItemType, int nItemUsingCount, Action<bool, ulong> resAction)
        {
            // Guid, item type and count are logged when detail logging is on.
            DisplayLog(string.Format("[RequestItemUsingInfoToGUID]nUserGuid:{0}, nItemType:{1}, nItemUsingCount:{2}", nUserGuid, nItemType, nItemUsingCount));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestItemUsingInfoToGUID(timeoutSec, reqId, nUserGuid, nItemType, nItemUsingCount);
            // Handlers wait on GST_ANSWER_USING_ITEM_INFO_TO_GUID.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_USING_ITEM_INFO_TO_GUID, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends guid, item type and use count, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestItemUsingInfoToGUID(float timeoutSec, ulong reqId, ulong nUserGuid, int nItemType, int nItemUsingCount)
        {
            try
            {
                DisplayLog(string.Format("RequestItemUsingInfoToGUID(reqId:{0}, count:{1})", reqId, nItemUsingCount));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestItemUsingInfoToGUID(nUserGuid, nItemType, nItemUsingCount);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (false, 0).
            StartCoroutine(AnswerItemUsingInfoToGUID(true,
                false,
                0
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 아이템 사용 정보 GUID
        /// </summary>
        public IEnumerator AnswerItemUsingInfoToGUID(bool isTimeout, bool bPacketSuccess, ulong nUserGuid)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_USING_ITEM_INFO_TO_GUID;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool, ulong> resultAction = (Action<bool, ulong>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // Both values pass through unchanged.
                resultAction(bPacketSuccess, nUserGuid);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 유저 보유 아이템 리스트
        /// </summary>
        public ulong RequestUserHaveItemList(ulong nUserGuid, Action<int, ulong, PacketUserItemTotal> resAction)
        {
            // Default-timeout form.
            return RequestUserHaveItemList(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestUserHaveItemList(float timeoutSec, ulong nUserGuid, Action<int, ulong, PacketUserItemTotal> resAction)
        {
            DisplayLog(string.Format("[RequestUserHaveItemList]"));

            var reqId = RequestHandler.NextRequestId();
            // The coroutine is named CR__RequestUserTotalItemInfo but sends
            // RequestUserHaveItemList.
            var reqCoroutine = CR__RequestUserTotalItemInfo(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_USER_HAVE_ITEM_LIST.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_USER_HAVE_ITEM_LIST, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR__RequestUserTotalItemInfo(float timeoutSec, ulong reqId, ulong dwUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestUserHaveItemList(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestUserHaveItemList(dwUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0, null).
            StartCoroutine(AnswerUserHaveItemList(true,
                RESULT_CODE_TIMEOUT,
                0,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 유저 보유 아이템 리스트
        /// </summary>
        public IEnumerator AnswerUserHaveItemList(bool isTimeout, int nAckCode, ulong nUserGuid, PacketUserItemTotal userTotalItem)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_USER_HAVE_ITEM_LIST;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<int, ulong, PacketUserItemTotal> resultAction = (Action<int, ulong, PacketUserItemTotal>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // userTotalItem is null on timeout.
                resultAction(nAckCode, nUserGuid, userTotalItem);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// A packet with no request behind it; it broadcasts the code, guid and ball count to
        /// listeners.
        /// </summary>
        public IEnumerator AnswerUsingBallItemInfo(int nAckCode, ulong nUserGuid, int nBallCount)
        {
            CallCallbackAnswerUsingBallItemInfo(nAckCode, nUserGuid, nBallCount);

            yield return null;
        }

        /// <summary>
        /// Signature the listeners for this packet must have.
        /// </summary>
        public delegate void AnswerUsingBallItemInfoCallback(int nAckCode, ulong nUserGuid, int nBallCount);

        /// <summary>
        /// Registers under GST_ANSWER_USING_BALL_ITEM_INFO.
        /// </summary>
        public void SetCallbackAnswerUsingBallItemInfo(AnswerUsingBallItemInfoCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_USING_BALL_ITEM_INFO;
            SetCallback(packetId, callback);
        }

        /// <summary>
        /// Null is only logged.
        /// </summary>
        public void RemoveCallbackAnswerUsingBallItemInfo(AnswerUsingBallItemInfoCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_USING_BALL_ITEM_INFO;
            if (callback == null)
            {
                FLog.W(string.Format("remove callback is null({0})", (int)packetId));
                return;
            }
            if (callback.GetType() != typeof(AnswerUsingBallItemInfoCallback))
            {
                FLog.W("callback type is invalid(" + callback.GetType() + ")");
                return;
            }

            RemoveCallback(packetId, callback);
        }

        /// <summary>
        /// Calls each listener with the three values.
        /// </summary>
        private void CallCallbackAnswerUsingBallItemInfo(int nAckCode, ulong nUserGuid, int nBallCount)
        {
            // Literal key that has to equal (int)GST_ANSWER_USING_BALL_ITEM_INFO.
            var packetId = 45;    // PacketConfiguration.GST_ANSWER_USING_BALL_ITEM_INFO

            DisplayLog(string.Format("callback({0})", packetId));

            if (_rxPacketCallbackDic.ContainsKey(packetId))
            {
                // A snapshot, so listeners may change the registrations while being called.
                HashSet<object> callbackSet = new HashSet<object>(_rxPacketCallbackDic[packetId]);
                if (callbackSet.Count == 0)
                {
                    FLog.W(string.Format("callback set count zero({0})", packetId));
                    return;
                }
                foreach (object callbackObj in callbackSet)
                {
                    try
                    {
                        // Failures are isolated per listener.
                        AnswerUsingBallItemInfoCallback callback = (AnswerUsingBallItemInfoCallback)callbackObj;
                        callback(nAckCode, nUserGuid, nBallCount);
                    }
                    catch (Exception)
                    {
                        FLog.W(string.Format("callback packet exception({0})", packetId));
                    }
                }
            }
            else
            {
                FLog.W(string.Format("callback key({0}) is not contained", packetId));
            }
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 쿠폰 등록
        /// </summary>
        public ulong RequestRegisterCoupon(ulong nUserGuid, string strCoupon, Action<Int32, ulong, IAPUserItemBase> resAction)
        {
            // Two-argument form: uses the default timeout and sends bUseIfSomeHolding as false.
            return RequestRegisterCoupon(_defaultRequestTimeout, nUserGuid, strCoupon, false, resAction);
        }

        /// <summary>
        /// Same as the full form with the default timeout.
        /// </summary>
        public ulong RequestRegisterCoupon(ulong nUserGuid, string strCoupon, bool bUseIfSomeHolding, Action<Int32, ulong, IAPUserItemBase> resAction)
        {
            return RequestRegisterCoupon(_defaultRequestTimeout, nUserGuid, strCoupon, bUseIfSomeHolding, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestRegisterCoupon(float timeoutSec, ulong nUserGuid, string strCoupon, bool bUseIfSomeHolding, Action<Int32, ulong, IAPUserItemBase> resAction)
        {
            // The coupon string and the flag are logged when detail logging is on.
            DisplayLog(string.Format("[RequestRegisterCoupon]{0}, {1}, {2}", nUserGuid, strCoupon, bUseIfSomeHolding));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestRegisterCoupon(timeoutSec, reqId, nUserGuid, strCoupon, bUseIfSomeHolding);
            // Handlers wait on GST_ANSWER_REGISTER_COUPON.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_REGISTER_COUPON, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends guid, coupon and flag, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestRegisterCoupon(float timeoutSec, ulong reqId, ulong nUserGuid, string strCoupon, bool bUseIfSomeHolding)
        {
            try
            {
                DisplayLog(string.Format("RequestRegisterCoupon(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestRegisterCoupon(nUserGuid, strCoupon, bUseIfSomeHolding);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0, null).
            StartCoroutine(AnswerRegisterCoupon(true,
                RESULT_CODE_TIMEOUT,
                0,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 쿠폰 등록
        /// </summary>
        public IEnumerator AnswerRegisterCoupon(bool isTimeout, Int32 nAckCode, ulong nUserGuid, IAPUserItemBase itemInfo)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_REGISTER_COUPON;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32, ulong, IAPUserItemBase> resultAction = (Action<Int32, ulong, IAPUserItemBase>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // itemInfo is null on timeout.
                resultAction(nAckCode, nUserGuid, itemInfo);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 유저 구매 패키지 정보
        /// </summary>
        public ulong ReqeustUserBuyingPackageInfo(ulong nUserGuid, Action<Int32, ulong, List<IAPItemCCMembershipPackageInfo>> resAction)
        {
            // Default-timeout form.
            return ReqeustUserBuyingPackageInfo(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong ReqeustUserBuyingPackageInfo(float timeoutSec, ulong nUserGuid, Action<Int32, ulong, List<IAPItemCCMembershipPackageInfo>> resAction)
        {
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_ReqeustUserBuyingPackageInfo(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_USER_BUYING_PACKAGE_INFO.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_USER_BUYING_PACKAGE_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_ReqeustUserBuyingPackageInfo(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("ReqeustUserBuyingPackageInfo(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.ReqeustUserBuyingPackageInfo(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0, null).
            StartCoroutine(AnswerUserBuyingPackageInfo(true,
                RESULT_CODE_TIMEOUT,
                0,
                null

            ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 유저 구매 패키지 정보
        /// </summary>
        public IEnumerator AnswerUserBuyingPackageInfo(bool isTimeout, Int32 ackCode, ulong nUserGuid, List<IAPItemCCMembershipPackageInfo> infoList)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_USER_BUYING_PACKAGE_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32, ulong, List<IAPItemCCMembershipPackageInfo>> resultAction = (Action<Int32, ulong, List<IAPItemCCMembershipPackageInfo>>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // infoList is null on timeout.
                resultAction(ackCode, nUserGuid, infoList);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 금일 출석 체크 GUID
        /// </summary>
        public ulong RequestTodayAttendanceCheckToGUID(ulong nUserGuid, Action<bool, ulong, bool> resAction)
        {
            // Default-timeout form.
            return RequestTodayAttendanceCheckToGUID(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestTodayAttendanceCheckToGUID(float timeoutSec, ulong nUserGuid, Action<bool, ulong, bool> resAction)
        {
            // Logs the guid when detail logging is on.
            DisplayLog(string.Format("[RequestTodayAttendanceCheckToGUID]nUserGuid:{0}", nUserGuid));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestTodayAttendanceCheckToGUID(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_TODAY_ATTENDANCE_CHECK_TO_GUID, a packet separate from
            // the attendance request itself.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_TODAY_ATTENDANCE_CHECK_TO_GUID, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestTodayAttendanceCheckToGUID(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestTodayAttendanceCheckToGUID(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestTodayAttendanceCheckToGUID(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (false, 0, false).
            StartCoroutine(AnswerTodayAttendanceCheckToGUID(true,
                false,
                0,
                false
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 금일 출석 체크 GUID
        /// </summary>
        public IEnumerator AnswerTodayAttendanceCheckToGUID(bool isTimeout, bool bPacketSuccess, ulong nUserGuid, bool bAttendance)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_TODAY_ATTENDANCE_CHECK_TO_GUID;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool, ulong, bool> resultAction = (Action<bool, ulong, bool>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // All values pass through unchanged.
                resultAction(bPacketSuccess, nUserGuid, bAttendance);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 금일 출석
        /// </summary>
        public ulong RequestTodayAttendanceToGUID(ulong nUserGuid, Action<bool, ulong, bool, List<PacketEventItem>> resAction)
        {
            // Default-timeout form.
            return RequestTodayAttendanceToGUID(_defaultRequestTimeout, nUserGuid, resAction);
        }
        
        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestTodayAttendanceToGUID(float timeoutSec, ulong nUserGuid, Action<bool, ulong, bool, List<PacketEventItem>> resAction)
        {
            // Logs the guid when detail logging is on.
            DisplayLog(string.Format("[RequestTodayAttendanceToGUID]nUserGuid:{0}", nUserGuid));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestTodayAttendanceToGUID(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_TODAY_ATTENDANCE_TO_GUID.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_TODAY_ATTENDANCE_TO_GUID, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }
        
        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestTodayAttendanceToGUID(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestTodayAttendanceToGUID(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestTodayAttendanceToGUID(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (false, 0, false, null).
            StartCoroutine(AnswerTodayAttendanceToGUID(true,
                false,
                0,
                false,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 금일 출석
        /// </summary>
        public IEnumerator AnswerTodayAttendanceToGUID(bool isTimeout, bool bPacketSuccess, ulong nUserGuid, bool bCheckResult, List<PacketEventItem> eventItemList)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_TODAY_ATTENDANCE_TO_GUID;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool, ulong, bool, List<PacketEventItem>> resultAction = (Action<bool, ulong, bool, List<PacketEventItem>>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // eventItemList is null on timeout.
                resultAction(bPacketSuccess, nUserGuid, bCheckResult, eventItemList);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 금일 규칙 출석 체크 GUID
        /// </summary>
        public ulong RequestAttendRegularlyInfoToGUID(ulong nUserGuid, Action<bool, ulong, int> resAction)
        {
            // Default-timeout form.
            return RequestAttendRegularlyInfoToGUID(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestAttendRegularlyInfoToGUID(float timeoutSec, ulong nUserGuid, Action<bool, ulong, int> resAction)
        {
            // Logs the guid when detail logging is on.
            DisplayLog(string.Format("[RequestAttendRegularlyInfoToGUID]nUserGuid:{0}", nUserGuid));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestAttendRegularlyInfoToGUID(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_ATTEND_REGULARLY_INFO_TO_GUID.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_ATTEND_REGULARLY_INFO_TO_GUID, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestAttendRegularlyInfoToGUID(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestAttendRegularlyInfoToGUID(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestAttendRegularlyInfoToGUID(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (false, 0, 0).
            StartCoroutine(AnswerAttendRegularlyInfoToGUID(true,
                false,
                0,
                0
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 금일 규칙 출석 체크 GUID
        /// </summary>
        public IEnumerator AnswerAttendRegularlyInfoToGUID(bool isTimeout, bool bPacketSuccess, ulong nUserGuid, int nAttendRegularly)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_ATTEND_REGULARLY_INFO_TO_GUID;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool, ulong, int> resultAction = (Action<bool, ulong, int>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // All values pass through unchanged.
                resultAction(bPacketSuccess, nUserGuid, nAttendRegularly);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 금일 시험 성공 GUID
        /// </summary>
        public ulong RequestTodayExamSuccessInfoToGUID(ulong nUserGuid, int nItemEventType, bool bCompleted, int examCount, Action<bool, ulong, int, PacketTodayEventExam> resAction)
        {
            // Default-timeout form.
            return RequestTodayExamSuccessInfoToGUID(_defaultRequestTimeout, nUserGuid, nItemEventType, bCompleted, examCount, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestTodayExamSuccessInfoToGUID(float timeoutSec, ulong nUserGuid, int nItemEventType, bool bCompleted, int examCount, Action<bool, ulong, int, PacketTodayEventExam> resAction)
        {
            // Guid and event type are logged; the completion flag and count are not.
            DisplayLog(string.Format("[RequestTodayExamSuccessInfoToGUID]nUserGuid:{0}, nItemEventType:{1}", nUserGuid, nItemEventType));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestTodayExamSuccessInfoToGUID(timeoutSec, reqId, nUserGuid, nItemEventType, bCompleted, examCount);
            // Handlers wait on GST_ANSWER_TODAY_EXAM_SUCCESS_INFO_TO_GUID.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_TODAY_EXAM_SUCCESS_INFO_TO_GUID, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends guid, event type, completion flag and count, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestTodayExamSuccessInfoToGUID(float timeoutSec, ulong reqId, ulong nUserGuid, int nItemEventType, bool bCompleted, int examCount)
        {
            try
            {
                DisplayLog(string.Format("RequestTodayExamSuccessInfoToGUID(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestTodayExamSuccessInfoToGUID(nUserGuid, nItemEventType, bCompleted, examCount);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // The timeout runs AnswerTodayExamSuccessToGUID with (false, 0, -1, null), so the
            // event type reads -1, not the requested type.
            StartCoroutine(AnswerTodayExamSuccessToGUID(true,
                false,
                0,
                -1,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 금일 시험 성공 GUID
        /// </summary>
        public IEnumerator AnswerTodayExamSuccessToGUID(bool isTimeout, bool bPacketResult, ulong userID, int nEventType, PacketTodayEventExam examData)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_TODAY_EXAM_SUCCESS_INFO_TO_GUID;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool, ulong, int, PacketTodayEventExam> resultAction = (Action<bool, ulong, int, PacketTodayEventExam>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // examData is null on timeout.
                resultAction(bPacketResult, userID, nEventType, examData);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 오늘의 시험 참여 정보 보기
        /// </summary>
        public ulong RequestTodayExamJoinInfo(ulong nUserGuid, Action<bool, ulong, List<PacketTodayEventExam>> resAction)
        {
            // Default-timeout form.
            return RequestTodayExamJoinInfo(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestTodayExamJoinInfo(float timeoutSec, ulong nUserGuid, Action<bool, ulong, List<PacketTodayEventExam>> resAction)
        {
            // Logs the guid when detail logging is on.
            DisplayLog(string.Format("[RequestTodayExamJoinInfo]nUserGuid:{0}", nUserGuid));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestTodayExamJoinInfo(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_TODAY_EXAM_JOIN_INFO.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_TODAY_EXAM_JOIN_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestTodayExamJoinInfo(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestTodayExamJoinInfo(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestTodayExamJoinInfo(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (false, 0, null).
            StartCoroutine(AnswerTodayExamJoinInfo(true,
                false,
                0,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 오늘의 시험 참여 정보 보기
        /// </summary>
        public IEnumerator AnswerTodayExamJoinInfo(bool isTimeout, bool bPacketSuccess, ulong nUserGuid, List<PacketTodayEventExam> dataList)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_TODAY_EXAM_JOIN_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool, ulong, List<PacketTodayEventExam>> resultAction = (Action<bool, ulong, List<PacketTodayEventExam>>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // dataList is null on timeout.
                resultAction(bPacketSuccess, nUserGuid, dataList);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 오늘의 미션 성공 GUID
        /// </summary>
        public ulong RequestTodayMissionSuccessInfoToGUID(ulong nUserGuid, int nItemEventType, bool bResult, Action<bool, ulong, int, PacketEventItem> resAction)
        {
            // Default-timeout form.
            return RequestTodayMissionSuccessInfoToGUID(_defaultRequestTimeout, nUserGuid, nItemEventType, bResult, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestTodayMissionSuccessInfoToGUID(float timeoutSec, ulong nUserGuid, int nItemEventType, bool bResult, Action<bool, ulong, int, PacketEventItem> resAction)
        {
            // Guid and event type are logged when detail logging is on.
            DisplayLog(string.Format("[RequestTodayMissionSuccessInfoToGUID]nUserGuid:{0}, nItemEventType:{1}", nUserGuid, nItemEventType));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestTodayMissionSuccessInfoToGUID(timeoutSec, reqId, nUserGuid, nItemEventType, bResult);
            // Handlers wait on GST_ANSWER_TODAY_MISSION_SUCCESS_INFO_TO_GUID.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_TODAY_MISSION_SUCCESS_INFO_TO_GUID, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends guid, event type and result flag, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestTodayMissionSuccessInfoToGUID(float timeoutSec, ulong reqId, ulong nUserGuid, int nItemEventType, bool bResult)
        {
            try
            {
                DisplayLog(string.Format("RequestTodayMissionSuccessInfoToGUID(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestTodayMissionSuccessInfoToGUID(nUserGuid, nItemEventType, bResult);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (false, 0, -1, null), with -1 in the event type slot.
            StartCoroutine(AnswerTodayMissionSuccessToGUID(true,
                false,
                0,
                -1,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 오늘의 미션 성공 GUID
        /// </summary>
        public IEnumerator AnswerTodayMissionSuccessToGUID(bool isTimeout, bool bPacketResult, ulong nUserGuid, int eventType, PacketEventItem eventItem)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_TODAY_MISSION_SUCCESS_INFO_TO_GUID;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool, ulong, int, PacketEventItem> resultAction = (Action<bool, ulong, int, PacketEventItem>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // eventItem is null on timeout.
                resultAction(bPacketResult, nUserGuid, eventType, eventItem);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 오늘의 미션 참여 정보 보기
        /// </summary>
        public ulong RequestTodayMissionJoinInfo(ulong nUserGuid, Action<bool, ulong, List<PacketTodayEvent>> resAction)
        {
            // Default-timeout form.
            return RequestTodayMissionJoinInfo(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestTodayMissionJoinInfo(float timeoutSec, ulong nUserGuid, Action<bool, ulong, List<PacketTodayEvent>> resAction)
        {
            // Logs the guid when detail logging is on.
            DisplayLog(string.Format("[RequestTodayMissionJoinInfo]nUserGuid:{0}", nUserGuid));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestTodayMissionJoinInfo(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_TODAY_MISSION_JOIN_INFO.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_TODAY_MISSION_JOIN_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestTodayMissionJoinInfo(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestTodayMissionJoinInfo(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestTodayMissionJoinInfo(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (false, 0, null).
            StartCoroutine(AnswerTodayMissionJoinInfo(true,
                false,
                0,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 오늘의 미션 참여 정보 보기
        /// </summary>
        public IEnumerator AnswerTodayMissionJoinInfo(bool isTimeout, bool bPacketSuccess, ulong nUserGuid, List<PacketTodayEvent> dataList)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_TODAY_MISSION_JOIN_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool, ulong, List<PacketTodayEvent>> resultAction = (Action<bool, ulong, List<PacketTodayEvent>>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // dataList is null on timeout.
                resultAction(bPacketSuccess, nUserGuid, dataList);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// A packet with no request behind it; it unpacks a positional string list, stores one
        /// entry in PurchaseManager and broadcasts the rest.
        /// </summary>
        public IEnumerator AnswerCoursePatchPathInfo(bool isTimeout, List<string> infoList)
        {
            // Each slot defaults to empty, so a null or short list yields empty strings, never
            // null, for the missing entries.
            string strCourseUrl = string.Empty;
            string strCourPath = string.Empty;
            string strChinaCourseUrl = string.Empty;
            string strChinaCourPath = string.Empty;
            string strChinaInipayUrl = string.Empty;
            // Entries are taken by position. For example, a list of three gives the course URL,
            // course path and China course URL, while the China path and pay URL stay empty.
            if (infoList != null)
            {
                int index = 0;
                if (infoList.Count > index) { strCourseUrl = infoList[index++]; }
                if (infoList.Count > index) { strCourPath = infoList[index++]; }

                if (infoList.Count > index) { strChinaCourseUrl = infoList[index++]; }
                if (infoList.Count > index) { strChinaCourPath = infoList[index++]; }
                if (infoList.Count > index) { strChinaInipayUrl = infoList[index++]; }
            }

            // Assigned on every call, so a list with fewer than five entries resets s_payUrl to
            // empty.
            PurchaseManager.s_payUrl = strChinaInipayUrl;

            // Listeners get the first four values; the fifth reaches only
            // PurchaseManager.s_payUrl.
            CallCallbackAnswerCoursePatchPathInfo(strCourseUrl, strCourPath, strChinaCourseUrl, strChinaCourPath);

            yield return null;
        }

        /// <summary>
        /// Signature the listeners for this packet must have.
        /// </summary>
        public delegate void AnswerCoursePatchPathInfoCallback(string strCourseUrl, string strCourPath, string strChinaCourseUrl, string strChinaCourPath);

        /// <summary>
        /// Registers under GST_ANSWER_COURSE_PATCH_PATH_INFO.
        /// </summary>
        public void SetCallbackAnswerCoursePatchPathInfo(AnswerCoursePatchPathInfoCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_COURSE_PATCH_PATH_INFO;
            SetCallback(packetId, callback);
        }

        /// <summary>
        /// Null is only logged.
        /// </summary>
        public void RemoveCallbackAnswerCoursePatchPathInfo(AnswerCoursePatchPathInfoCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_COURSE_PATCH_PATH_INFO;
            if (callback == null)
            {
                FLog.W(string.Format("remove callback is null({0})", (int)packetId));
                return;
            }
            if (callback.GetType() != typeof(AnswerCoursePatchPathInfoCallback))
            {
                FLog.W("callback type is invalid(" + callback.GetType() + ")");
                return;
            }

            RemoveCallback(packetId, callback);
        }

        /// <summary>
        /// Calls each listener with the four strings.
        /// </summary>
        private void CallCallbackAnswerCoursePatchPathInfo(string strCourseUrl, string strCourPath, string strChinaCourseUrl, string strChinaCourPath)
        {
            // Literal key that has to equal (int)GST_ANSWER_COURSE_PATCH_PATH_INFO.
            var packetId = 29;    // PacketConfiguration.GST_ANSWER_COURSE_PATCH_PATH_INFO

            DisplayLog(string.Format("callback({0})", packetId));

            if (_rxPacketCallbackDic.ContainsKey(packetId))
            {
                // A snapshot, so listeners may change the registrations during the loop.
                HashSet<object> callbackSet = new HashSet<object>(_rxPacketCallbackDic[packetId]);
                if (callbackSet.Count == 0)
                {
                    FLog.W(string.Format("callback set count zero({0})", packetId));
                    return;
                }
                foreach (object callbackObj in callbackSet)
                {
                    try
                    {
                        // Failures are isolated per listener.
                        AnswerCoursePatchPathInfoCallback callback = (AnswerCoursePatchPathInfoCallback)callbackObj;
                        callback(strCourseUrl, strCourPath, strChinaCourseUrl, strChinaCourPath);
                    }
                    catch (Exception)
                    {
                        FLog.W(string.Format("callback packet exception({0})", packetId));
                    }
                }
            }
            else
            {
                FLog.W(string.Format("callback key({0}) is not contained", packetId));
            }
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 강좌 정보 리스트
        /// </summary>
        public ulong RequestCourseInfoList(Action<bool, List<PacketCourseInfo>> resAction)
        {
            // Default-timeout form.
            return RequestCourseInfoList(_defaultRequestTimeout, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestCourseInfoList(float timeoutSec, Action<bool, List<PacketCourseInfo>> resAction)
        {
            DisplayLog(string.Format("[RequestCourseInfoList]"));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestCourseInfoList(timeoutSec, reqId, resAction);
            // Handlers wait on GST_ANSWER_COURSE_INFO_LIST; replies arriving with none pending go
            // to the registered listeners.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_COURSE_INFO_LIST, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the parameterless request, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestCourseInfoList(float timeoutSec, ulong reqId, Action<bool, List<PacketCourseInfo>> resAction)
        {
            try
            {
                DisplayLog(string.Format("RequestCourseInfoList(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestCourseInfoList();
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (false, null).
            StartCoroutine(AnswerCourseInfoList(true,
                false,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 강좌 정보 리스트
        /// </summary>
        public IEnumerator AnswerCourseInfoList(bool isTimeout, bool bPacketSuccess, List<PacketCourseInfo> infoList)
        {
            // An answer that falls back to listeners: a reply with no pending request is broadcast
            // rather than dropped.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_COURSE_INFO_LIST;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // A null handler on a reply means an unrequested packet or the late reply of a
            // timed-out request; both are broadcast below.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                // Only replies are broadcast; a timeout with no handler ends quietly.
                if (!isTimeout)
                {
                    CallCallbackAnswerCourseInfoList(bPacketSuccess, infoList);
                }

                yield break;
            }

            // When a handler is pending, only its action runs; listeners are not called for this
            // reply.
            Action<bool, List<PacketCourseInfo>> resultAction = (Action<bool, List<PacketCourseInfo>>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // infoList is null on timeout.
                resultAction(bPacketSuccess, infoList);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }

        /// <summary>
        /// Signature the listeners for this packet must have.
        /// </summary>
        public delegate void AnswerCourseInfoListCallback(bool bPacketSuccess, List<PacketCourseInfo> infoList);

        /// <summary>
        /// Registers under GST_ANSWER_COURSE_INFO_LIST.
        /// </summary>
        public void SetCallbackAnswerCourseInfoList(AnswerCourseInfoListCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_COURSE_INFO_LIST;
            SetCallback(packetId, callback);
        }

        /// <summary>
        /// Null is only logged.
        /// </summary>
        public void RemoveCallbackAnswerCourseInfoList(AnswerCourseInfoListCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_COURSE_INFO_LIST;
            if (callback == null)
            {
                FLog.W(string.Format("remove callback is null({0})", (int)packetId));
                return;
            }
            if (callback.GetType() != typeof(AnswerCourseInfoListCallback))
            {
                FLog.W("callback type is invalid(" + callback.GetType() + ")");
                return;
            }

            RemoveCallback(packetId, callback);
        }

        /// <summary>
        /// Calls each listener with the success flag and the list.
        /// </summary>
        private void CallCallbackAnswerCourseInfoList(bool bPacketSuccess, List<PacketCourseInfo> infoList)
        {
            // Literal key that has to equal (int)GST_ANSWER_COURSE_INFO_LIST.
            var packetId = 30;  // PacketConfiguration.GST_ANSWER_COURSE_INFO_LIST

            DisplayLog(string.Format("callback({0})", packetId));

            if (_rxPacketCallbackDic.ContainsKey(packetId))
            {
                // A snapshot, so listeners may change the registrations while being called.
                HashSet<object> callbackSet = new HashSet<object>(_rxPacketCallbackDic[packetId]);
                if (callbackSet.Count == 0)
                {
                    FLog.W(string.Format("callback set count zero({0})", packetId));
                    return;
                }
                foreach (object callbackObj in callbackSet)
                {
                    try
                    {
                        // Failures are isolated per listener.
                        AnswerCourseInfoListCallback callback = (AnswerCourseInfoListCallback)callbackObj;
                        callback(bPacketSuccess, infoList);
                    }
                    catch (Exception)
                    {
                        FLog.W(string.Format("callback packet exception({0})", packetId));
                    }
                }
            }
            else
            {
                FLog.W(string.Format("callback key({0}) is not contained", packetId));
            }
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 유저 구매 강좌 정보 GUID
        /// </summary>
        public ulong RequestUserBuyingCourseInfoToGUID(ulong nUserGuid, Action<bool, ulong, List<ushort>> resAction)
        {
            // Default-timeout form.
            return RequestUserBuyingCourseInfoToGUID(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestUserBuyingCourseInfoToGUID(float timeoutSec, ulong nUserGuid, Action<bool, ulong, List<ushort>> resAction)
        {
            // Logs the guid when detail logging is on.
            DisplayLog(string.Format("[RequestUserBuyingCourseInfoToGUID]nUserGuid:{0}", nUserGuid));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestUserBuyingCourseInfoToGUID(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_USER_BUYING_COURSE_INFO_TO_GUID; replies with none
            // pending fall back to the listeners.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_USER_BUYING_COURSE_INFO_TO_GUID, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestUserBuyingCourseInfoToGUID(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestUserBuyingCourseInfoToGUID(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestUserBuyingCourseInfoToGUID(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (false, 0, null).
            StartCoroutine(AnswerUserBuyingCourseInfoToGUID(true,
                false,
                0,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 유저 구매 강좌 정보 GUID
        /// </summary>
        public IEnumerator AnswerUserBuyingCourseInfoToGUID(bool isTimeout, bool bPacketSuccess, ulong nUserGuid, List<ushort> courseIndexList)
        {
            // An answer with listener fallback for replies that find no pending request.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_USER_BUYING_COURSE_INFO_TO_GUID;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // A null handler on a reply covers unrequested packets and late replies after a
            // timeout.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                // The broadcast is skipped for timeouts.
                if (!isTimeout)
                {
                    CallCallbackAnswerUserBuyingCourseInfoToGUID(bPacketSuccess, nUserGuid, courseIndexList);
                }

                yield break;
            }

            // With a pending handler, only its action is called.
            Action<bool, ulong, List<ushort>> resultAction = (Action<bool, ulong, List<ushort>>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // courseIndexList is null on timeout.
                resultAction(bPacketSuccess, nUserGuid, courseIndexList);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }

        /// <summary>
        /// Signature the listeners for this packet must have.
        /// </summary>
        public delegate void AnswerUserBuyingCourseInfoToGUIDCallback(bool bPacketSuccess, ulong nUserGuid, List<ushort> courseIndexList);

        /// <summary>
        /// Registers under GST_ANSWER_USER_BUYING_COURSE_INFO_TO_GUID.
        /// </summary>
        public void SetCallbackAnswerUserBuyingCourseInfoToGUID(AnswerUserBuyingCourseInfoToGUIDCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_USER_BUYING_COURSE_INFO_TO_GUID;
            SetCallback(packetId, callback);
        }

        /// <summary>
        /// Null is only logged.
        /// </summary>
        public void RemoveCallbackAnswerUserBuyingCourseInfoToGUID(AnswerUserBuyingCourseInfoToGUIDCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_USER_BUYING_COURSE_INFO_TO_GUID;
            if (callback == null)
            {
                FLog.W(string.Format("remove callback is null({0})", (int)packetId));
                return;
            }
            if (callback.GetType() != typeof(AnswerUserBuyingCourseInfoToGUIDCallback))
            {
                FLog.W("callback type is invalid(" + callback.GetType() + ")");
                return;
            }

            RemoveCallback(packetId, callback);
        }

        /// <summary>
        /// Calls each listener with the reply values.
        /// </summary>
        private void CallCallbackAnswerUserBuyingCourseInfoToGUID(bool bPacketSuccess, ulong nUserGuid, List<ushort> courseIndexList)
        {
            // Literal key that has to equal (int)GST_ANSWER_USER_BUYING_COURSE_INFO_TO_GUID.
            var packetId = 28;  // PacketConfiguration.GST_ANSWER_USER_BUYING_COURSE_INFO_TO_GUID

            DisplayLog(string.Format("callback({0})", packetId));

            if (_rxPacketCallbackDic.ContainsKey(packetId))
            {
                // A snapshot, so listeners may change the registrations during the loop.
                HashSet<object> callbackSet = new HashSet<object>(_rxPacketCallbackDic[packetId]);
                if (callbackSet.Count == 0)
                {
                    FLog.W(string.Format("callback set count zero({0})", packetId));
                    return;
                }
                foreach (object callbackObj in callbackSet)
                {
                    try
                    {
                        // Failures are isolated per listener.
                        AnswerUserBuyingCourseInfoToGUIDCallback callback = (AnswerUserBuyingCourseInfoToGUIDCallback)callbackObj;
                        callback(bPacketSuccess, nUserGuid, courseIndexList);
                    }
                    catch (Exception)
                    {
                        FLog.W(string.Format("callback packet exception({0})", packetId));
                    }
                }
            }
            else
            {
                FLog.W(string.Format("callback key({0}) is not contained", packetId));
            }
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 강좌 데이터 버전
        /// </summary>
        public ulong RequestCourseDataVersion(int nCourseIdx, Action<bool, int, int> resAction)
        {
            // Default-timeout form.
            return RequestCourseDataVersion(_defaultRequestTimeout, nCourseIdx, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestCourseDataVersion(float timeoutSec, int nCourseIdx, Action<bool, int, int> resAction)
        {
            // Logs the course index when detail logging is on.
            DisplayLog(string.Format("[RequestCourseDataVersion]CourseIdx:{0}", nCourseIdx));

            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestCourseDataVersion(timeoutSec, reqId, nCourseIdx);
            // Handlers wait on GST_ANSWER_COURSE_DATA_VERSION. Requests for different courses
            // share this id, so replies go to them oldest first whatever course they name.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_COURSE_DATA_VERSION, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the course index, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestCourseDataVersion(float timeoutSec, ulong reqId, int nCourseIdx)
        {
            try
            {
                DisplayLog(string.Format("RequestCourseDataVersion(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestCourseDataVersion(nCourseIdx);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);
            // Timeout answers (false, -1, -1), so the course index reads -1, not the requested
            // index.
            StartCoroutine(AnswerCourseDataVersion(true,
                false,
                -1,
                -1
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 강좌 데이터 버전
        /// </summary>
        public IEnumerator AnswerCourseDataVersion(bool isTimeout, bool bPacketSuccess, int nCourseIdx, int nDataVer)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_COURSE_DATA_VERSION;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<bool, int, int> resultAction = (Action<bool, int, int>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // All values pass through unchanged.
                resultAction(bPacketSuccess, nCourseIdx, nDataVer);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 게임 타입 별 게임 시작
        /// </summary>
        public ulong RequestStartGame(ulong nUserGuid, int nGameType, int nCourseIdx, Action<int, ulong> resAction)
        {
            // Default-timeout form.
            return RequestStartGame(_defaultRequestTimeout, nUserGuid, nGameType, nCourseIdx, resAction);
        }

        /// <summary>
        /// Returns 0 when refused; nothing is logged before queuing.
        /// </summary>
        public ulong RequestStartGame(float timeoutSec, ulong nUserGuid, int nGameType, int nCourseIdx, Action<int, ulong> resAction)
        {
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestStartGame(timeoutSec, reqId, nUserGuid, nGameType, nCourseIdx);
            // Handlers wait on GST_ANSWER_START_GAME.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_START_GAME, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends guid, game type and course index, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestStartGame(float timeoutSec, ulong reqId, ulong nUserGuid, int nGameType, int nCourseIdx)
        {
            try
            {
                DisplayLog(string.Format("RequestStartGame(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestStartGame(nUserGuid, nGameType, nCourseIdx);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0).
            StartCoroutine(AnswerStartGame(true,
                RESULT_CODE_TIMEOUT,
                0
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 게임 타입 별 게임 시작
        /// </summary>
        public IEnumerator AnswerStartGame(bool isTimeout, Int32 nAckCode, ulong nUserGuid)
        {
            // Reply and timeout path.
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_START_GAME;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }
            // Null ends the coroutine with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, null);

            if (resHandler == null)
            {
                yield break;
            }

            Action<Int32, ulong> resultAction = (Action<Int32, ulong>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // Both values pass through unchanged.
                resultAction(nAckCode, nUserGuid);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 트로피 기본 정보
        /// </summary>
        public ulong RequestTrophyBasicInfo(Action<int, List<PacketTrophyAward>> resAction)
        {
            // Default-timeout form.
            return RequestTrophyBasicInfo(_defaultRequestTimeout, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestTrophyBasicInfo(float timeoutSec, Action<int, List<PacketTrophyAward>> resAction)
        {
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestTrophyBasicInfo(timeoutSec, reqId);
            // Handlers wait on GST_ANSWER_TROPHY_BASIC_INFO; replies with none pending fall back
            // to the listeners.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_TROPHY_BASIC_INFO, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the parameterless request, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestTrophyBasicInfo(float timeoutSec, ulong reqId)
        {
            try
            {
                DisplayLog(string.Format("RequestTrophyBasicInfo(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestTrophyBasicInfo();
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, null).
            StartCoroutine(AnswerTrophyBasicInfo(true,
                RESULT_CODE_TIMEOUT,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 트로피 기본 정보
        /// </summary>
        public IEnumerator AnswerTrophyBasicInfo(bool isTimeout, int nAckCode, List<PacketTrophyAward> infoList)
        {
            // Stays null, so DequeueRequestHandler matches by packet id alone.
            String searchParamKey = null;
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_TROPHY_BASIC_INFO;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }

            // Null here means nothing pending for the packet: an unrequested reply or a late one
            // after a timeout.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, searchParamKey);

            if (resHandler == null)
            {
                // Only replies fall through to the listeners; timeouts with no handler end
                // quietly.
                if (!isTimeout)
                {
                    CallCallbackAnswerTrophyBasicInfo(nAckCode, infoList);
                }

                yield break;
            }

            // With a pending handler, only its action runs.
            Action<int, List<PacketTrophyAward>> resultAction =
                    (Action<int, List<PacketTrophyAward>>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // infoList is null on timeout.
                resultAction(nAckCode, infoList);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }

        /// <summary>
        /// Signature the listeners for this packet must have.
        /// </summary>
        public delegate void AnswerTrophyBasicInfoCallback(int nAckCode, List<PacketTrophyAward> infoList);

        /// <summary>
        /// Registers under GST_ANSWER_TROPHY_BASIC_INFO.
        /// </summary>
        public void SetCallbackAnswerTrophyBasicInfo(AnswerTrophyBasicInfoCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_TROPHY_BASIC_INFO;
            SetCallback(packetId, callback);
        }

        /// <summary>
        /// Null is only logged.
        /// </summary>
        public void RemoveCallbackAnswerTrophyBasicInfo(AnswerTrophyBasicInfoCallback callback)
        {
            PublicClass.enumServerPacket packetId = PublicClass.enumServerPacket.GST_ANSWER_TROPHY_BASIC_INFO;
            if (callback == null)
            {
                FLog.W(string.Format("remove callback is null({0})", (int)packetId));
                return;
            }
            if (callback.GetType() != typeof(AnswerTrophyBasicInfoCallback))
            {
                FLog.W("callback type is invalid(" + callback.GetType() + ")");
                return;
            }

            RemoveCallback(packetId, callback);
        }

        /// <summary>
        /// Dispatches without writing the detail log line most CallCallback methods write.
        /// </summary>
        private void CallCallbackAnswerTrophyBasicInfo(int nAckCode, List<PacketTrophyAward> infoList)
        {
            // Literal key that has to equal (int)GST_ANSWER_TROPHY_BASIC_INFO.
            var packetId = 57;  // PacketConfiguration.GST_ANSWER_TROPHY_BASIC_INFO

            if (_rxPacketCallbackDic.ContainsKey(packetId))
            {
                // A snapshot, so listeners may change the registrations during the loop.
                HashSet<object> callbackSet = new HashSet<object>(_rxPacketCallbackDic[packetId]);
                if (callbackSet.Count == 0)
                {
                    FLog.W(string.Format("callback set count zero({0})", packetId));
                    return;
                }
                foreach (object callbackObj in callbackSet)
                {
                    try
                    {
                        // Failures are isolated per listener.
                        AnswerTrophyBasicInfoCallback callback = (AnswerTrophyBasicInfoCallback)callbackObj;
                        callback(nAckCode, infoList);
                    }
                    catch (Exception)
                    {
                        FLog.W(string.Format("callback packet exception({0})", packetId));
                    }
                }
            }
            else
            {
                FLog.W(string.Format("callback key({0}) is not contained", packetId));
            }
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 트로피 보상 성공
        /// </summary>
        public ulong RequestTrophyAwardSuccess(ulong nUserGuid, short nTrophyIdx, Action<int, ulong, PacketTrophyAwardResult> resAction)
        {
            // Default-timeout form.
            return RequestTrophyAwardSuccess(_defaultRequestTimeout, nUserGuid, nTrophyIdx, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestTrophyAwardSuccess(float timeoutSec, ulong nUserGuid, short nTrophyIdx, Action<int, ulong, PacketTrophyAwardResult> resAction)
        {
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestTrophyAwardSuccess(timeoutSec, reqId, nUserGuid, nTrophyIdx);
            // Handlers wait on GST_ANSWER_TROPHY_AWARD_SUCCESS.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_TROPHY_AWARD_SUCCESS, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends guid and trophy index, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestTrophyAwardSuccess(float timeoutSec, ulong reqId, ulong nUserGuid, short nTrophyIdx)
        {
            try
            {
                DisplayLog(string.Format("RequestTrophyAwardSuccess(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestTrophyAwardSuccess(nUserGuid, nTrophyIdx);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0, null).
            StartCoroutine(AnswerTrophyAwardSuccess(true,
                RESULT_CODE_TIMEOUT,
                0,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 트로피 보상 성공
        /// </summary>
        public IEnumerator AnswerTrophyAwardSuccess(bool isTimeout, int nAckCode, ulong nUserGuid, PacketTrophyAwardResult result)
        {
            // Null key: matching by packet id alone.
            String searchParamKey = null;
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_TROPHY_AWARD_SUCCESS;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }

            // Null ends the coroutine below with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, searchParamKey);

            if (resHandler == null)
            {
                yield break;
            }

            Action<int, ulong, PacketTrophyAwardResult> resultAction =
                    (Action<int, ulong, PacketTrophyAwardResult>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // result is null on timeout.
                resultAction(nAckCode, nUserGuid, result);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        #region [S_]패딩 -> 클라이언트 -> 비공개 -> 응답
        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 요청 : 유저의 누적 트로피 리스트 보기
        /// </summary>
        public ulong RequestUserTotalTrophyList(ulong nUserGuid, Action<int, ulong, List<PacketTrophyUsers>> resAction)
        {
            // Default-timeout form.
            return RequestUserTotalTrophyList(_defaultRequestTimeout, nUserGuid, resAction);
        }

        /// <summary>
        /// Returns 0 when refused.
        /// </summary>
        public ulong RequestUserTotalTrophyList(float timeoutSec, ulong nUserGuid, Action<int, ulong, List<PacketTrophyUsers>> resAction)
        {
            var reqId = RequestHandler.NextRequestId();
            var reqCoroutine = CR_RequestUserTotalTrophyList(timeoutSec, reqId, nUserGuid);
            // Handlers wait on GST_ANSWER_USER_TOTAL_TROPHY_LIST.
            var reqHandler = new RequestHandler(reqId, PublicClass.enumServerPacket.GST_ANSWER_USER_TOTAL_TROPHY_LIST, reqCoroutine, resAction);

            ulong requestId = 0;
            if (EnqueueRequestHandler(reqHandler))
            {
                requestId = reqHandler.GetRequestId();
            }

            return requestId;
        }

        /// <summary>
        /// Sends the guid, then arms the timeout.
        /// </summary>
        IEnumerator CR_RequestUserTotalTrophyList(float timeoutSec, ulong reqId, ulong nUserGuid)
        {
            try
            {
                DisplayLog(string.Format("RequestUserTotalTrophyList(reqId:{0})", reqId));
                // A throwing send is logged, and the timeout still answers.
                PacketSend.SendPacketProcess.Get.RequestUserTotalTrophyList(nUserGuid);
            }
            catch (Exception e)
            {
                FLog.W("exception:" + e.GetType() + ":" + e.Message);
            }

            yield return new WaitForSeconds(timeoutSec);

            // Timeout answers (RESULT_CODE_TIMEOUT, 0, null).
            StartCoroutine(AnswerUserTotalTrophyList(true,
                RESULT_CODE_TIMEOUT,
                0,
                null
                ));

            yield return null;
        }

        /// <summary>
        /// 패딩 -> 클라이언트 -> 비공개 -> 응답 : 유저의 누적 트로피 리스트 보기
        /// </summary>
        public IEnumerator AnswerUserTotalTrophyList(bool isTimeout, int nAckCode, ulong nUserGuid, List<PacketTrophyUsers> infoList)
        {
            // Null key: matching by packet id alone.
            String searchParamKey = null;
            var packetId = PublicClass.enumServerPacket.GST_ANSWER_USER_TOTAL_TROPHY_LIST;
            if (isTimeout)
            {
                FLog.I(string.Format("request timeout({0})", (int)packetId));
            }

            // Null ends the coroutine below with no call.
            RequestHandler resHandler = DequeueRequestHandler(isTimeout, packetId, searchParamKey);

            if (resHandler == null)
            {
                yield break;
            }

            Action<int, ulong, List<PacketTrophyUsers>> resultAction =
                    (Action<int, ulong, List<PacketTrophyUsers>>)resHandler.GetResponseAction();
            resHandler.Release();

            //2. callback
            if (resultAction != null)
            {
                // infoList is null on timeout.
                resultAction(nAckCode, nUserGuid, infoList);
            }
            else
            {
                FLog.I(string.Format("response action is null({0})", (int)packetId));
            }

            yield return null;
        }
        #endregion

        /// <summary>
        /// Unity frame hook that feeds both queues. At most one request and one response start per
        /// frame, so five requests made in one frame send their last packet four frames after the
        /// first, and each timeout counts from when its own coroutine starts.
        /// </summary>
        private void Update()
        {
            // Coroutines are started while holding the lock. Unity runs a coroutine's first step
            // inside StartCoroutine, and an Answer coroutine locks s_reqHandlerLock again in
            // DequeueRequestHandler; C# locks are reentrant on the same thread, so that nested
            // lock does not block.
            lock (s_reqHandlerLock)
            {
                if (_requestQueue.Count > 0)
                {
                    // Dequeued whether or not it is still valid, so a stale entry costs one frame
                    // of request starts.
                    WeakReference reqweakref = _requestQueue.Dequeue();
                    // Target stays set while the handler is still in a _reqHandlerDic list; after
                    // eviction or cancel it may have been collected, and a null Target is just
                    // skipped.
                    if (reqweakref != null && reqweakref.Target != null)
                    {
                        RequestHandler reqHandler = (RequestHandler)reqweakref.Target;

                        ulong reqId = reqHandler.GetRequestId();
                        // Handlers that were evicted by the size cap, cancelled or cleared before
                        // their turn no longer have an id entry, so their coroutine is never
                        // started and nothing is sent for them.
                        if (_reqHandlerIdDic.ContainsKey(reqId))
                        {
                            IEnumerator reqCoroutine = reqHandler.GetRequestCoroutine();
                            if (reqCoroutine != null)
                            {
                                // Starting the coroutine runs its send step at once, under the
                                // lock.
                                StartCoroutine(reqCoroutine);
                            }
                            else
                            {
                                // EnqueueRequestHandler already refuses null coroutines, so this
                                // branch only drops the id entry of such a handler.
                                _reqHandlerIdDic.Remove(reqId);
                            }
                        }
                    }
                }

                if (_responseQueue.Count > 0)
                {
                    // Responses are started in arrival order; a reply queued behind another waits
                    // a frame.
                    IEnumerator resCoroutine = _responseQueue.Dequeue();
                    StartCoroutine(resCoroutine);
                }
            }
        }

        public void SetDefaultRequestTimeoutSec(float timeoutSec)
        {
            // Affects only later default-timeout Request calls; requests already made keep the
            // value they read. The value is not checked, and a zero or negative timeout lets
            // WaitForSeconds finish on its next check.
            _defaultRequestTimeout = timeoutSec;
        }

        public float GetDefaultRequestTimeoutSec()
        {
            // Returns the value the default-timeout overloads will use next.
            return _defaultRequestTimeout;
        }

        public void EnqueueResponseCoroutine(IEnumerator resCoroutine)
        {
            // A null coroutine is ignored rather than queued, since Update would otherwise pass it
            // to StartCoroutine.
            if (resCoroutine == null)
            {
                return;
            }

            // Queued only; Update starts it on a later frame, one per frame.
            lock (s_reqHandlerLock)
            {
                _responseQueue.Enqueue(resCoroutine);
            }
        }

        /// <summary>
        /// Removes a pending request so that no reply or timeout reaches its action. An id that is
        /// unknown, already answered or 0 only logs a warning. The request coroutine is stopped
        /// as well, so its timeout does not call Answer* for other requests of the same packet id.
        /// </summary>
        public void CancelRequest(ulong requstId)
        {
            lock (s_reqHandlerLock)
            {
                try
                {
                    // An unknown id covers ids already answered, timed out, evicted or cleared by
                    // a disconnect, and the 0 returned for refused requests.
                    if (_reqHandlerIdDic.ContainsKey(requstId))
                    {
                        // The id map gives the reply packet id, which picks the list to search;
                        // the loop compares ids because several requests can share one list.
                        int rxPacketId = _reqHandlerIdDic[requstId];
                        _reqHandlerIdDic.Remove(requstId);

                        bool bFindRequest = false;
                        if (_reqHandlerDic.ContainsKey(rxPacketId))
                        {
                            List<RequestHandler> reqList = _reqHandlerDic[rxPacketId];
                            for (int i = 0; i < reqList.Count; ++i)
                            {
                                RequestHandler reqHandler = (RequestHandler)reqList[i];
                                if (reqHandler.GetRequestId() == requstId)
                                {
                                    IEnumerator reqCoroutine = reqHandler.GetRequestCoroutine();
                                    if (reqCoroutine != null)
                                    {
                                        // Stopping by the same IEnumerator instance ends the
                                        // coroutine Update started with it; a handler not yet
                                        // started is still in _requestQueue, but Update skips it
                                        // because its id entry is gone.
                                        StopCoroutine(reqCoroutine);
                                    }
                                    // Released and taken out of the list, so replies are no longer
                                    // matched to it.
                                    reqHandler.Release();
                                    reqList.Remove(reqHandler);
                                    bFindRequest = true;
                                    break;
                                }
                            }
                        }

                        // The id was known but the list did not hold the handler; only a warning
                        // follows.
                        if (!bFindRequest)
                        {
                            FLog.W("has no request:" + requstId);
                        }
                    }
                    else
                    {
                        FLog.W("has no request id:" + requstId);
                    }
                }
                catch (Exception e)
                {
                    // Any exception is logged at error level, and the lock is released by the lock
                    // block.
                    FLog.E(e.ToString());
                }
            }
        }

        /// <summary>
        /// Validates a handler and files it for both matching and starting. Returns false when not
        /// connected, when the handler, its coroutine or its action is null, or when filing throws.
        /// Callers turn false into request id 0.
        /// </summary>
        private bool EnqueueRequestHandler(RequestHandler reqHandler)
        {
            bool bResult = false;

            // Checked first, so while disconnected even a valid handler is dropped and nothing is
            // sent.
            if (_isClientConnected == false)
            {
                FLog.W("request fail : client is not connected");
                return bResult;
            }

            if (reqHandler == null)
            {
                FLog.W("Request handler must be not null");
                return bResult;
            }

            // Read before the lock; these values come from the handler itself.
            ulong requestId = reqHandler.GetRequestId();
            int rxPacketId = reqHandler.GetRxPacketId();
            IEnumerator reqCoroutine = reqHandler.GetRequestCoroutine();
            Delegate resDelegate = reqHandler.GetResponseAction();

            if (reqCoroutine == null)
            {
                FLog.W("Request coroutine must be not null");
                return bResult;
            }

            // A null resAction is refused here, which is why every Request method with a null
            // action returns 0.
            if (resDelegate == null)
            {
                FLog.W("Request action must be not null");
                return bResult;
            }

            lock (s_reqHandlerLock)
            {
                try
                {
                    List<RequestHandler> reqList = null;

                    DisplayLogTemp(string.Concat("handler dic count:", _reqHandlerDic.Count,
                        ", handler id count:", _reqHandlerIdDic.Count));

                    // Lists are created on first use and then kept, even when empty.
                    if (_reqHandlerDic.ContainsKey(rxPacketId))
                    {
                        reqList = _reqHandlerDic[rxPacketId];
                        if (reqList.Count >= REQUEST_QUEUE_SIZE_MAX)
                        {
                            FLog.I("request handler queue is full" + "(count:" + reqList.Count + ", rxPacketId:" + rxPacketId + ")");
                        }
                        // Evicts from the front, the oldest handlers. Example: a full list of 10
                        // loses index 0, drops to 9, and the add below brings it back to 10.
                        while (reqList.Count >= REQUEST_QUEUE_SIZE_MAX)
                        {
                            RequestHandler wasReqHandler = reqList[0];
                            // An evicted handler loses its id entry, so Update will not start it
                            // if it has not started yet, and CancelRequest for its id only logs a
                            // warning.
                            _reqHandlerIdDic.Remove(wasReqHandler.GetRequestId());
                            reqList.RemoveAt(0);
                        }
                    }
                    else
                    {
                        reqList = new List<RequestHandler>();
                        _reqHandlerDic.Add(rxPacketId, reqList);
                    }

                    // Added at the end, so replies reach it only after every older handler for the
                    // same packet id.
                    reqList.Add(reqHandler);
                    // The id map is written after the list; DequeueRequestHandler and
                    // CancelRequest both need this entry to find the handler again.
                    _reqHandlerIdDic.Add(requestId, rxPacketId);

                    // Only a weak reference is queued; the strong one lives in reqList, so the
                    // queue alone never keeps a removed handler alive.
                    _requestQueue.Enqueue(new WeakReference(reqHandler));

                    bResult = true;
                }
                catch (Exception e)
                {
                    FLog.E(e.ToString());
                }
            }

            // Logged outside the lock, and only for failures that reached the lock block.
            if (!bResult)
            {
                FLog.W(string.Format("[Enqueue]fail(rxPacketId:{0})", rxPacketId));
            }
            return bResult;
        }

        /// <summary>
        /// Finds the pending request that a reply or timeout belongs to. Replies are matched by
        /// packet id only, oldest first. A non-empty paramKey picks the first handler whose own key
        /// is equal. If no handler matches the key, reqIdx stays 0 and the oldest handler is taken
        /// anyway. A timeout takes the oldest request that has not timed out and leaves it in the
        /// list for its late reply. Returns null when nothing is pending for the packet id, for
        /// example after a disconnect cleared everything, after the handler was evicted or
        /// cancelled, or for the late reply of a request that timed out.
        /// </summary>
        private RequestHandler DequeueRequestHandler(bool isTimeout, PublicClass.enumServerPacket rxPacketId, string paramKey)
        {
            RequestHandler reqHandler = null;

            lock (s_reqHandlerLock)
            {
                try
                {
                    // Lists are keyed by the int value of the enum, matching
                    // EnqueueRequestHandler's GetRxPacketId key.
                    int revPacketId = (int)rxPacketId;
                    // No list means no request for this packet id has been enqueued since the last
                    // disconnect cleared the dictionary.
                    if (_reqHandlerDic.ContainsKey(revPacketId))
                    {
                        List<RequestHandler> reqList = _reqHandlerDic[revPacketId];
                        // Lists stay after their last handler leaves, so an empty list just means
                        // nothing is pending now.
                        if (reqList.Count == 0)
                        {
                            FLog.W("response dequeue is empty(rxPacketId:" + rxPacketId + ")");
                        }
                        else
                        {
                            // The oldest handler by default.
                            int reqIdx = 0;
                            // A timeout skips requests that timed out before: each keeps its
                            // place, released, until its late reply arrives.
                            while (isTimeout && reqIdx < reqList.Count - 1 && reqList[reqIdx].GetResponseAction() == null)
                            {
                                ++reqIdx;
                            }
                            // Every call in this file passes a null key, so this branch is skipped
                            // and matching is by packet id and age only.
                            if (!String.IsNullOrEmpty(paramKey))
                            {
                                for (int i = 0; i < reqList.Count; ++i)
                                {
                                    var cmpReqHandler = reqList[i];
                                    string cmpReqKey = cmpReqHandler.GetRequestParamKey();
                                    if (String.IsNullOrEmpty(cmpReqKey))
                                    {
                                        continue;
                                    }
                                    if (paramKey == cmpReqKey)
                                    {
                                        reqIdx = i;
                                        break;
                                    }
                                }
                            }

                            // Example for a timeout: list [A, B] with A already timed out; the
                            // loop above moves past A and returns B. If every handler has timed
                            // out, the last one is returned, and the Answer method then logs a
                            // null action instead of calling one.
                            reqHandler = reqList[reqIdx];
                            // Only a reply removes the handler; a timeout leaves it listed so its
                            // late reply can consume it.
                            if (!isTimeout)
                            {
                                reqList.RemoveAt(reqIdx);
                                // The late reply of a request that timed out is not the next
                                // request's: it is handled as one with nothing pending.
                                if (reqHandler.GetResponseAction() == null)
                                {
                                    reqHandler = null;
                                }
                            }
                        }
                    }

                    if (reqHandler != null)
                    {
                        // The id entry is removed here, so a later CancelRequest for this id
                        // only logs "has no request id".
                        _reqHandlerIdDic.Remove(reqHandler.GetRequestId());

                        // A reply stops the request coroutine, so its pending timeout never fires.
                        // A timeout leaves it running, since the timeout itself comes from a
                        // request coroutine that has finished waiting.
                        IEnumerator reqCoroutine = reqHandler.GetRequestCoroutine();
                        if (reqCoroutine != null && !isTimeout)
                        {
                            StopCoroutine(reqCoroutine);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged at info level; the method then returns whatever reqHandler
                    // held when the exception was thrown.
                    FLog.I(e.ToString());
                }
            }

            // Logged for every null result, including the late reply of a timed-out request and an
            // unrequested packet.
            if (reqHandler == null)
            {
                FLog.I(string.Format("[Dequeue]requestHandler is null(rxPacketId:{0})", (int)rxPacketId));
            }

            return reqHandler;
        }

        /// <summary>
        /// Adds a listener to the set for one packet id; the CallCallback methods read that set
        /// when a matching packet is processed.
        /// </summary>
        private void SetCallback(PublicClass.enumServerPacket rxPacketId, Delegate callback)
        {
            if (callback == null)
            {
                FLog.W("callback delegate is null");
                return;
            }

            // Only registration and removal take this lock; the CallCallback methods copy the set
            // before iterating.
            lock (_rxPacketCallbackLock)
            {
                try
                {
                    int revPacketId = (int)rxPacketId;
                    HashSet<object> callbackSet = null;
                    // Creates the set on first registration for the packet id; later registrations
                    // reuse it.
                    if (_rxPacketCallbackDic.ContainsKey(revPacketId))
                    {
                        callbackSet = _rxPacketCallbackDic[revPacketId];
                    }
                    else
                    {
                        callbackSet = new HashSet<object>();
                        _rxPacketCallbackDic.Add(revPacketId, callbackSet);
                    }

                    // HashSet.Add ignores a delegate equal to one already present, so registering
                    // twice needs only one removal.
                    callbackSet.Add(callback);

                    // Both calls go to DisplayLogTemp, whose body is empty, so only the string
                    // formatting happens.
                    DisplayLogTemp(string.Format("callback dic count:{0}", _rxPacketCallbackDic.Count));
                    DisplayLogTemp(string.Format("callback count:{0}({1})", callbackSet.Count, revPacketId));
                }
                catch (Exception e)
                {
                    FLog.I(e.ToString());
                }
            }
        }

        /// <summary>
        /// Mirror of SetCallback. A null delegate returns silently here; the public Remove methods
        /// log it before calling.
        /// </summary>
        private void RemoveCallback(PublicClass.enumServerPacket rxPacketId, Delegate callback)
        {
            if (callback == null) {
                return;
            }

            lock (_rxPacketCallbackLock)
            {
                try
                {
                    int revPacketId = (int)rxPacketId;
                    // Removing from a packet id that never had a registration only reaches
                    // DisplayLogTemp.
                    if (_rxPacketCallbackDic.ContainsKey(revPacketId))
                    {
                        HashSet<object> callbackSet = _rxPacketCallbackDic[revPacketId];
                        // The key stays even when the set empties, so a later dispatch warns about
                        // a zero count instead of a missing key.
                        callbackSet.Remove(callback);

                        DisplayLogTemp(string.Format("callback dic count:{0}", _rxPacketCallbackDic.Count));
                        DisplayLogTemp(string.Format("callback count:{0}({1})", callbackSet.Count, revPacketId));
                    }
                    else
                    {
                        DisplayLogTemp(string.Format("packetid({0}) has not callback", revPacketId));
                    }
                }
                catch (Exception e)
                {
                    FLog.I(e.ToString());
                }
            }
        }

        /// <summary>
        /// Tracks the connection state that gates EnqueueRequestHandler. Only the transition to
        /// disconnected does any work.
        /// </summary>
        public void OnChangedClientStatus(bool newIsClientConnected)
        {
            // Repeated reports of the same state return early, so a second disconnect does not
            // clear or stop coroutines again.
            if (_isClientConnected == newIsClientConnected)
            {
                return;
            }

            // A connect only sets the flag; requests dropped by an earlier disconnect are not
            // restored.
            _isClientConnected = newIsClientConnected;

            if (!_isClientConnected)
            {
                FLog.I("clear request handler");

                lock (s_reqHandlerLock)
                {
                    try
                    {
                        // Clears pending handlers, id entries, queued request starts and queued
                        // responses, so replies that arrived but had not started are dropped too.
                        _reqHandlerDic.Clear();
                        _reqHandlerIdDic.Clear();
                        _requestQueue.Clear();
                        _responseQueue.Clear();
                    }
                    catch (Exception e)
                    {
                        FLog.E(e.ToString());
                    }

                    // StopAllCoroutines ends every coroutine on this component, including request
                    // timeouts still waiting and Answer coroutines in progress, so callers with
                    // pending requests get no callback at all.
                    StopAllCoroutines();
                }
            }
        }

        /// <summary>
        /// Debug-level output gated on MobileClient.Instance.ShowDetailNetLog, read on every call,
        /// so toggling it takes effect at once. Callers still build the message string even when it
        /// is off.
        /// </summary>
        private void DisplayLog(string log)
        {
            if (MobileClient.Instance.ShowDetailNetLog)
            {
                FLog.D(log);
            }
        }

        /// <summary>
        /// Empty body: messages passed here are built by the caller and then discarded.
        /// </summary>
        private void DisplayLogTemp(string log)
        {
        }
    }
}
