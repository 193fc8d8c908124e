using System;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Lists the internals of the last NumTgtsToShow targets the radar reports over its target
    /// info stream, newest first. Start = true turns the radar's stream on and reads it on a worker
    /// thread; Start = false stops reading and turns the stream off.
    /// </summary>
    public class TargetInfoHistogramControl : UserControl
    {
        private radar_generic _rdr;
        private bool _start;
        private int runId;
        private DataGridView grid = new DataGridView();

        public TargetInfoHistogramControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string heading in new[] { "Time", "Speed (mph)", "Confidence", "Track (ft)", "Magnitude", "Track consistency", "Validation flags", "Logged" })
            {
                grid.Columns.Add(heading, heading);
            }
            Controls.Add(grid);
        }

        public int NumTgtsToShow { get; set; }

        /// <summary>Returns false when the radar has no target info stream.</summary>
        public bool Init(radar_generic rdr)
        {
            _rdr = rdr;
            return rdr.isTgInfoStreamSupported;
        }

        public bool Start
        {
            get { return _start; }
            set
            {
                if (value == _start)
                {
                    return;
                }
                _start = value;
                int id = Interlocked.Increment(ref runId);
                _rdr.targetInfoStreamEn = value;
                if (value)
                {
                    Thread thread = new Thread(() => read(id));
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        private void read(int id)
        {
            while (id == Volatile.Read(ref runId))
            {
                int confidence, speedMph, trackFt, mag, trackConsistency;
                UInt16 validationFlags;
                bool wasLogged;
                // The stream queue is polled; an empty queue returns false at once.
                if (!_rdr.GetTargetInfo(out confidence, out speedMph, out trackFt, out mag, out trackConsistency, out validationFlags, out wasLogged))
                {
                    Thread.Sleep(50);
                }
                else if (IsHandleCreated)
                {
                    object[] row = { DateTime.Now.ToLongTimeString(), speedMph, confidence, trackFt, mag, trackConsistency, "0x" + validationFlags.ToString("X4"), wasLogged };
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        grid.Rows.Insert(0, row);
                        while (grid.Rows.Count > NumTgtsToShow)
                        {
                            grid.Rows.RemoveAt(grid.Rows.Count - 1);
                        }
                    }));
                }
            }
        }
    }
}
