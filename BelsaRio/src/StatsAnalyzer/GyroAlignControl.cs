using System;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Shows the radar's pitch and roll (its volatile variables xx and yy, in degrees) while the
    /// radar is being aimed: Init gives it the radar, Start reads the two values once a second on
    /// a worker thread until Stop.
    /// </summary>
    public class GyroAlignControl : UserControl
    {
        private radar_speedlane _rdr;
        /// <summary>Id of the polling thread allowed to run; Start and Stop change it.</summary>
        private int runId;
        private Label labelPitch = new Label();
        private Label labelRoll = new Label();

        public GyroAlignControl()
        {
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill };
            table.Controls.Add(new Label { Text = "Pitch", AutoSize = true }, 0, 0);
            table.Controls.Add(labelPitch, 1, 0);
            table.Controls.Add(new Label { Text = "Roll", AutoSize = true }, 0, 1);
            table.Controls.Add(labelRoll, 1, 1);
            labelPitch.AutoSize = labelRoll.AutoSize = true;
            labelPitch.Font = labelRoll.Font = new System.Drawing.Font(Font.FontFamily, 16);
            labelPitch.Text = labelRoll.Text = "--";
            Controls.Add(table);
        }

        public void Init(radar_speedlane rdr)
        {
            _rdr = rdr;
        }

        public void Start()
        {
            int id = Interlocked.Increment(ref runId);
            Thread thread = new Thread(() => poll(id));
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            Interlocked.Increment(ref runId);
        }

        private void poll(int id)
        {
            while (id == Volatile.Read(ref runId))
            {
                Int16 xx = 0, yy = 0;
                bool ok = _rdr.comm.getVar("xx", ref xx, RadarPacketClass.ENV_VOLATILE) == RadarCommReqResult.RESPONSE_OK &&
                          _rdr.comm.getVar("yy", ref yy, RadarPacketClass.ENV_VOLATILE) == RadarCommReqResult.RESPONSE_OK;
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        labelPitch.Text = ok ? xx + " deg" : "--";
                        labelRoll.Text = ok ? yy + " deg" : "--";
                    }));
                }
                Thread.Sleep(1000);
            }
        }
    }
}
