using System;
using System.Collections;
using System.Threading;

namespace ObnoTro
{
    /// <summary>
    /// One pending request of ClientPacketHelper: its id, the packet id of the answer that
    /// completes it, the coroutine that sends it and waits out its timeout, and the action the
    /// answer goes to.
    /// </summary>
    internal class RequestHandler
    {
        private static ulong s_lastRequestId = 0;

        private readonly ulong _reqId;
        private readonly int _rxPacketId;
        private IEnumerator _reqCoroutine;
        private Delegate _resAction;

        public RequestHandler(ulong reqId, PublicClass.enumServerPacket rxPacketId, IEnumerator reqCoroutine, Delegate resAction)
        {
            _reqId = reqId;
            _rxPacketId = (int)rxPacketId;
            _reqCoroutine = reqCoroutine;
            _resAction = resAction;
        }

        /// <summary>
        /// Ids start at 1; callers take 0 as "not sent".
        /// </summary>
        public static ulong NextRequestId()
        {
            return Interlocked.Increment(ref s_lastRequestId);
        }

        public ulong GetRequestId()
        {
            return _reqId;
        }

        public int GetRxPacketId()
        {
            return _rxPacketId;
        }

        public IEnumerator GetRequestCoroutine()
        {
            return _reqCoroutine;
        }

        public Delegate GetResponseAction()
        {
            return _resAction;
        }

        /// <summary>
        /// No request sets a key: answers are matched by packet id alone.
        /// </summary>
        public string GetRequestParamKey()
        {
            return null;
        }

        /// <summary>
        /// Drops the coroutine and the action once the request is answered or cancelled.
        /// </summary>
        public void Release()
        {
            _reqCoroutine = null;
            _resAction = null;
        }
    }
}
