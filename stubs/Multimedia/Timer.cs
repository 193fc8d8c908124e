// Stand-in for the Multimedia timer (not served here; a Windows multimedia timer): a periodic timer that
// calls back on a pool thread every Period ms, one call at a time, from its making (as timeSetEvent) or Start
// until Stop.
using System.Threading;

namespace Multimedia
{
    public enum TimerMode { Periodic }

    public class Timer
    {
        private readonly System.Threading.Timer timer;
        private readonly TimerCallback callback;
        private readonly object state;
        private volatile bool running;

        public Timer(TimerCallback callback, object state, int period, int resolution, TimerMode mode)
        {
            this.callback = callback;
            this.state = state;
            Period = period;
            timer = new System.Threading.Timer(Tick);
            Start();
        }

        public int Period { get; set; }

        public bool IsRunning()
        {
            return running;
        }

        public void Start()
        {
            running = true;
            timer.Change(Period, Timeout.Infinite);
        }

        public void Stop()
        {
            running = false;
            timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        private void Tick(object o)
        {
            if (!running)
                return;
            callback(state);
            if (running)
                timer.Change(Period, Timeout.Infinite);
        }
    }
}
