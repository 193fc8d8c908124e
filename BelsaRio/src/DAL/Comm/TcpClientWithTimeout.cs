/*
 * Opens a TcpClient on a background thread and waits at most the given number of milliseconds for
 * it. Connect resets the shared connected and exception fields, and BeginConnect fills them on the
 * worker thread. After the wait, Connect returns the connection, rethrows the exception from the
 * connect attempt, or throws a TimeoutException.
 */
using BelsaRio.StatsAnalyzer.Internationalization;
using System;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace BelsaRio.DAL.Comm
{
    public class TcpClientWithTimeout
    {
        protected string _hostname;
        protected int _port;
        protected int _timeout_milliseconds;
        protected TcpClient connection;
        protected bool connected;
        protected Exception exception;

        public TcpClientWithTimeout(string hostname, int port, int timeout_milliseconds)
        {
            _hostname = hostname;
            _port = port;
            _timeout_milliseconds = timeout_milliseconds;
        }

        public TcpClient Connect()
        {
            connected = false;
            exception = null;
            Thread thread = new Thread(new ThreadStart(BeginConnect));
            // As a background thread, a connect attempt that never ends does not keep the process
            // alive.
            thread.IsBackground = true;
            thread.Start();
            // Join returns when the thread finishes or when the timeout passes, whichever comes
            // first.
            thread.Join(_timeout_milliseconds);
            if (connected)
            {
                thread.Abort();
                return connection;
            }
            if (exception != null)
            {
                thread.Abort();
                // The stored exception object is thrown again, so its stack trace restarts at this
                // line.
                throw exception;
            }
            thread.Abort();
            throw new TimeoutException(string.Format(StringResources.STR_TcpClientConnectionToFormat, _hostname, _port));
        }

        protected void BeginConnect()
        {
            try
            {
                connection = new TcpClient(_hostname, _port);
                connected = true;
            }
            catch (Exception exception)
            {
                // Stored for Connect, which reads it after the Join.
                this.exception = exception;
            }
        }
    }
}
