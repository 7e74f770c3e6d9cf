using System;
using System.Collections.Generic;
using System.Threading;
using System.Security.Permissions;

namespace StudioToolkitWrapper
{
    public class TrendWrapper
    {
        /// <summary>
        /// Reads the FILETIME as one 64-bit tick count; KeepAlive keeps this object reachable until
        /// the conversion is done.
        /// </summary>
        unsafe DateTime ToDate(_FILETIME* ft)
        {
            DateTime dt = DateTime.FromFileTime(*(long*)ft);
            GC.KeepAlive(this);
            return dt;
        }

        Dictionary<object, TrendRequest> m_pendingRequests;
        Dictionary<object, TrendRequest> m_completedRequests;

        TrendRequest m_currentRequest;
        bool m_currentIsCancelled;

        /// <summary>
        /// A cancelled current request is dropped, not recorded. Add throws if an uncollected
        /// completed request already has this Context.
        /// </summary>
        void CompleteRequest(TrendRequest req, TrendRequestResult result)
        {
            Monitor.Enter(this);
            if (!m_currentIsCancelled) {
                req.Result = result;
                m_completedRequests.Add(req.Context, req);
            }
            m_currentIsCancelled = false;
            m_currentRequest = null;
            Monitor.Exit(this);
        }


        public TrendWrapper()
        {
            m_pendingRequests = new Dictionary<object, TrendRequest>();
            m_completedRequests = new Dictionary<object, TrendRequest>();
            m_currentRequest = null;
            m_currentIsCancelled = false;
        }

        public void AddRequest(TrendRequest req)
        {
            Monitor.Enter(this);
            // Cancelling first replaces any pending request with the same Context, so Add never
            // throws on a duplicate key.
            CancelRequest(req.Context);
            m_pendingRequests.Add(req.Context, req);
            Monitor.Exit(this);
        }

        public void CancelRequest(object context)
        {
            Monitor.Enter(this);
            if (m_pendingRequests.ContainsKey(context)) {
                m_pendingRequests.Remove(context);
            }
            // Context is compared by reference. The running request can't be removed, so it is
            // flagged and its result later discarded.
            if (m_currentRequest != null && m_currentRequest.Context == context) {
                m_currentIsCancelled = true;
            }
            Monitor.Exit(this);
        }

        public Dictionary<object, TrendRequest> GetCompletedRequests()
        {
            Monitor.Enter(this);
            // Swapping in a new dictionary hands the caller exclusive ownership without copying
            // under the lock.
            Dictionary<object, TrendRequest> result = m_completedRequests;
            m_completedRequests = new Dictionary<object, TrendRequest>();
            Monitor.Exit(this);
            return result;
        }
    }
}
