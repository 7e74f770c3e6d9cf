/*
 * Queues trend queries keyed by Context, runs them one at a time through the native sample buffer
 * call, and hands finished ones back in batches. AddRequest and CancelRequest change the pending
 * set under the instance lock. ProcessRequests drains it, tracking the running request in shared
 * fields so a cancel can reach it, and CompleteRequest files each outcome for
 * GetCompletedRequests.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Security.Permissions;

namespace StudioToolkitWrapper
{
    public class TrendWrapper
    {
        /// <summary>
        /// Reads the 8-byte FILETIME as a long and converts it with DateTime.FromFileTime, giving
        /// local time.
        /// </summary>
        unsafe DateTime ToDate(_FILETIME* ft)
        {
            DateTime dt = DateTime.FromFileTime(*(long*)ft);
            GC.KeepAlive(this);
            return dt;
        }

        /// <summary>
        /// AddRequest removes any earlier entry first, so each Context appears at most once here.
        /// </summary>
        Dictionary<object, TrendRequest> m_pendingRequests;
        Dictionary<object, TrendRequest> m_completedRequests;

        /// <summary>
        /// The request ProcessRequests is running outside the lock; the flag marks it so its result
        /// is dropped.
        /// </summary>
        TrendRequest m_currentRequest;
        bool m_currentIsCancelled;

        /// <summary>
        /// A cancelled current request is dropped, not recorded. Add throws if an uncollected
        /// completed request already has this Context; the lock is still released.
        /// </summary>
        void CompleteRequest(TrendRequest req, TrendRequestResult result)
        {
            Monitor.Enter(this);
            try {
                if (!m_currentIsCancelled) {
                    req.Result = result;
                    m_completedRequests.Add(req.Context, req);
                }
            } finally {
                m_currentIsCancelled = false;
                m_currentRequest = null;
                Monitor.Exit(this);
            }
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
            // Clears any request with this Context first, so the new one replaces it; the lock is
            // reentrant, so the nested Enter succeeds.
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
            // == on object compares references, so only the same Context instance marks the
            // running request.
            if (m_currentRequest != null && m_currentRequest.Context == context) {
                m_currentIsCancelled = true;
            }
            Monitor.Exit(this);
        }

        /// <summary>
        /// Runs the pending requests one at a time: each becomes the current request under the
        /// lock, asks the runtime for every tag outside it, and ends through CompleteRequest, so a
        /// cancel during the run drops its result.
        /// </summary>
        public unsafe void ProcessRequests()
        {
            while (true) {
                TrendRequest req = null;
                Monitor.Enter(this);
                // Takes whichever entry the dictionary enumerates first; no submission order is
                // promised.
                foreach (TrendRequest pending in m_pendingRequests.Values) {
                    req = pending;
                    break;
                }
                if (req != null) {
                    m_pendingRequests.Remove(req.Context);
                    m_currentRequest = req;
                }
                Monitor.Exit(this);
                if (req == null)
                    return;

                TrendRequestResult result;
                // Invalid requests complete at once without calling the runtime; End equal to
                // Start is allowed.
                if (req.Tags == null || req.Tags.Count == 0) {
                    result = TrendRequestResult.InvalidNumberOfTags;
                } else if (req.End < req.Start) {
                    result = TrendRequestResult.InvalidRequest;
                } else {
                    long start = req.Start.ToFileTime();
                    long end = req.End.ToFileTime();
                    req.Samples = new Dictionary<string, List<TrendSample>>();
                    req.HasMoreData = new Dictionary<string, bool>();
                    // NoData unless some tag returns a sample; a failed call ends the loop as
                    // ServerCallFailed, keeping tags already read in Samples.
                    result = TrendRequestResult.NoData;
                    foreach (string tag in req.Tags) {
                        int count = 0;
                        byte* buffer = null;
                        int ok;
                        // Pins the tag so its pointer stays valid for the call; start and end pass
                        // their 8 bytes as FILETIME.
                        fixed (char* pszTag = tag) {
                            ok = Module1.TRGetSamplesBuffer(pszTag, (_FILETIME*)&start, (_FILETIME*)&end, req.NumSamples, req.ShortTimeOut, req.LongTimeOut, &count, &buffer);
                        }
                        if (ok == 0) {
                            result = TrendRequestResult.ServerCallFailed;
                            break;
                        }
                        // Each record is a FILETIME followed by the value, 16 bytes.
                        List<TrendSample> samples = new List<TrendSample>();
                        for (int i = 0; i < count; i++) {
                            TrendSample sample = new TrendSample();
                            // Record i starts at byte i*16: for i = 2, the time is bytes 32-39 and
                            // the value bytes 40-47.
                            sample.Time = ToDate((_FILETIME*)(buffer + i * 16));
                            sample.Value = *(double*)(buffer + i * 16 + 8);
                            samples.Add(sample);
                        }
                        if (buffer != null)
                            Module1.StudioMemFree(buffer);
                        req.Samples[tag] = samples;
                        // A full batch means more may remain: NumSamples 100 with count 100 gives
                        // true, count 99 false, NumSamples 0 always false.
                        req.HasMoreData[tag] = req.NumSamples > 0 && count == req.NumSamples;
                        if (count > 0)
                            result = TrendRequestResult.Ok;
                    }
                }
                CompleteRequest(req, result);
            }
        }

        public Dictionary<object, TrendRequest> GetCompletedRequests()
        {
            Monitor.Enter(this);
            // The caller gets the current dictionary and a fresh one takes its place, so each
            // completed request is handed out once.
            Dictionary<object, TrendRequest> result = m_completedRequests;
            m_completedRequests = new Dictionary<object, TrendRequest>();
            Monitor.Exit(this);
            return result;
        }
    }
}
