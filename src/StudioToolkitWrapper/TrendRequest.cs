/*
 * Describes one trend query: the caller sets Start, End, Tags, NumSamples, the timeouts and a
 * Context key, and TrendWrapper fills Samples and HasMoreData per tag and sets Result.
 */
using System;
using System.Collections.Generic;

namespace StudioToolkitWrapper
{
    public class TrendRequest
    {
        public DateTime Start;
        public DateTime End;
        public List<string> Tags;
        public Dictionary<string, List<TrendSample>> Samples;
        public Dictionary<string, bool> HasMoreData;
        public TrendRequestResult Result;
        public int NumSamples;
        public int ShortTimeOut;
        public int LongTimeOut;
        public object Context;

        /// <summary>
        /// Result stays Executing until the request completes; the timeouts are passed unchanged to
        /// the native sample call.
        /// </summary>
        public TrendRequest()
        {
            ShortTimeOut = 1000;
            LongTimeOut = 10000;
            Result = TrendRequestResult.Executing;
        }
    }

    public class TrendSample
    {
        public DateTime Time;
        public double Value;
    }

    public enum TrendRequestResult
    {
        Ok,
        Executing,
        NoData,
        NoRequest,
        InvalidRequest,
        InvalidNumberOfGroups,
        InvalidTagResponse,
        InvalidDataResponse,
        ServerCallFailed,
        InvalidNumberOfTags,
    }
}
