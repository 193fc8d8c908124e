using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BelsaRio.DAL.Comm;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Shows the last speed line the radar sent, in large digits, with the units read from the
    /// radar's UN variable (low nibble: mph, km/h, ft/s, m/s).
    /// </summary>
    public class Speedometer : Form
    {
        private radarCommClassThd radar;
        private Label labelSpeed = new Label();
        private StringBuilder line = new StringBuilder();

        public Speedometer(short units, radarCommClassThd radar)
        {
            string[] unitNames = { CodeStrings.HARD_MPH, CodeStrings.HARD_KMPH, CodeStrings.HARD_FeetPerSec, CodeStrings.HARD_MeterPerSec };
            this.radar = radar;
            Text = "Speed (" + unitNames[(units & 0xF) % unitNames.Length] + ")";
            Size = new Size(360, 200);
            labelSpeed.Dock = DockStyle.Fill;
            labelSpeed.TextAlign = ContentAlignment.MiddleCenter;
            labelSpeed.Font = new Font(FontFamily.GenericSansSerif, 60, FontStyle.Bold);
            labelSpeed.Text = "---";
            Controls.Add(labelSpeed);
            radar.RadarEventOOBdata += radar_RadarEventOOBdata;
        }

        private void radar_RadarEventOOBdata(object sender, RadarCommEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new RadarEventOOBdataHandler(radar_RadarEventOOBdata), sender, e);
                return;
            }
            // A line may come in several pieces; the speed shown is the last complete line.
            foreach (char c in e.oobdata)
            {
                if (c == '\r' || c == '\n')
                {
                    if (line.Length > 0)
                    {
                        labelSpeed.Text = line.ToString().Trim();
                    }
                    line.Length = 0;
                }
                else if (c != '\0')
                {
                    line.Append(c);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            radar.RadarEventOOBdata -= radar_RadarEventOOBdata;
            base.Dispose(disposing);
        }
    }
}
