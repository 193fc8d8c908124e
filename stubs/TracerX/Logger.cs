// Stand-in for the TracerX logging library (not served here): a Logger that writes each line, with
// time, level and thread, to a log file; InfoCall logs the entry of a method and its CallEnder the exit.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace TracerX
{
    public class Logger
    {
        private static readonly object fileLock = new object();

        /// <summary>The log file. By default StatsAnalyzer.log in the program's data folder
        /// (CommonApplicationData\BelsaRio\Fenbedex Radar Stats Analyzer), else in the user's own
        /// LocalApplicationData when that folder cannot be made. The program may set it.</summary>
        public static string FileName { get; set; } = DefaultFileName();

        public string Name { get; }

        private Logger(string name)
        {
            Name = name;
        }

        public static Logger GetLogger(string name)
        {
            return new Logger(name);
        }

        public void Error(params object[] msgs)
        {
            Write("Error", string.Concat(msgs));
        }

        public void Info(params object[] msgs)
        {
            Write("Info", string.Concat(msgs));
        }

        public CallEnder InfoCall([CallerMemberName] string method = "", [CallerFilePath] string file = "")
        {
            string call = Path.GetFileNameWithoutExtension(file.Replace('\\', '/')) + "." + method;
            Write("Info", call + " entered");
            return new CallEnder(this, call);
        }

        internal void Write(string level, string msg)
        {
            Thread t = Thread.CurrentThread;
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1,-5} [{2}{3}] {4}: {5}{6}", DateTime.Now, level,
                t.ManagedThreadId, t.Name == null ? "" : " " + t.Name, Name, msg, Environment.NewLine);
            lock (fileLock)
            {
                try
                {
                    File.AppendAllText(FileName, line);
                }
                catch (IOException)
                {
                    // A log line that cannot be written (file locked by another instance) is dropped.
                }
            }
        }

        private static string DefaultFileName()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BelsaRio", "Fenbedex Radar Stats Analyzer");
            try
            {
                Directory.CreateDirectory(dir);
            }
            catch (Exception)
            {
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BelsaRio", "Fenbedex Radar Stats Analyzer");
                Directory.CreateDirectory(dir);
            }
            return Path.Combine(dir, "StatsAnalyzer.log");
        }
    }

    /// <summary>Returned by Logger.InfoCall: logs the exit of the call when disposed.</summary>
    public class CallEnder : IDisposable
    {
        private readonly Logger logger;
        private readonly string call;

        internal CallEnder(Logger logger, string call)
        {
            this.logger = logger;
            this.call = call;
        }

        public void Dispose()
        {
            logger.Write("Info", call + " exiting");
        }
    }
}
