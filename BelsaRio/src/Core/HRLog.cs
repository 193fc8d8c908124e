using System.Runtime.CompilerServices;
using TracerX;

namespace BelsaRio.Core
{
    /// <summary>
    /// The program's logger. Callers reach it as HRLog.Log, through "using static BelsaRio.Core.HRLog"
    /// or through "using Log = BelsaRio.Core.HRLog.Log"; each call goes to one TracerX Logger.
    /// </summary>
    public static class HRLog
    {
        public static class Log
        {
            public static readonly Logger Logger = Logger.GetLogger("StatsAnalyzer");

            public static void Error(params object[] msgs)
            {
                Logger.Error(msgs);
            }

            public static void Info(params object[] msgs)
            {
                Logger.Info(msgs);
            }

            public static CallEnder InfoCall([CallerMemberName] string method = "", [CallerFilePath] string file = "")
            {
                return Logger.InfoCall(method, file);
            }
        }
    }
}
