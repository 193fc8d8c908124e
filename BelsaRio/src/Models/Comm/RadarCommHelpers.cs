// Small helpers of the radar communication code, written from their callers.
using System;
using System.Diagnostics;
using System.Threading;
using BelsaRio.Core;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.Models.Comm
{
    /// <summary>Texts the radar classes report on communication errors.</summary>
    public interface IResources
    {
        string commEx { get; }
        string commRxTimeout { get; }
        string increaseTimeoutMsg { get; }
        string pgParseErr { get; }
        string pgRdTimeout { get; }
    }

    /// <summary>Milliseconds between successive reads of millSecsSinceLastCall (the first read counts from construction).</summary>
    public class TimeSinceLastCall
    {
        private Stopwatch _watch = Stopwatch.StartNew();

        public long millSecsSinceLastCall
        {
            get
            {
                long ms = _watch.ElapsedMilliseconds;
                _watch.Restart();
                return ms;
            }
        }
    }
}

namespace BelsaRio.Core
{
    public static class AsyncHelper
    {
        /// <summary>Invokes the delegate with args on a pool thread and returns at once; a failure is logged.</summary>
        public static void FireAndForget(Delegate d, params object[] args)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    d.DynamicInvoke(args);
                }
                catch (Exception ex)
                {
                    HRLog.Log.Error(ex);
                }
            });
        }
    }
}

namespace BelsaRio.Models
{
    /// <summary>IResources from the program's string resources.</summary>
    public class RadarResources : IResources
    {
        public string commEx { get; set; } = StringResources.commEx;
        public string commRxTimeout { get; set; } = StringResources.commRxTimeout;
        public string increaseTimeoutMsg { get; set; } = StringResources.increaseTimeoutMsg;
        public string pgParseErr { get; set; } = StringResources.pgParseErr;
        public string pgRdTimeout { get; set; } = StringResources.pgRdTimeout;
    }
}
