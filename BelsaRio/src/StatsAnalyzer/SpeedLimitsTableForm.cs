using System;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Lists, for each position of the display's rotary switch, the minimum speed, the speed limit
    /// and the maximum speed. The minimum steps by increment at each position; the limit and the
    /// maximum step with it only when incrementAllThree (gang mode) is set.
    /// </summary>
    public class SpeedLimitsTableForm : Form
    {
        /// <summary>Switch positions 0..7, as the setup screens' position selector offers.</summary>
        private const int NUM_SWITCH_POSITIONS = 8;

        public int increment;
        public int minspeedAtzero;
        public int speedlimitAtzero;
        public int maxspeedAtzero;
        public bool incrementAllThree;

        private DataGridView grid = new DataGridView();

        public SpeedLimitsTableForm()
        {
            Size = new System.Drawing.Size(420, 300);
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("pos", "Switch position");
            grid.Columns.Add("min", "Minimum speed");
            grid.Columns.Add("limit", "Speed limit");
            grid.Columns.Add("max", "Maximum speed");
            Controls.Add(grid);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The values are set by the caller after construction, so the table is filled here.
            for (int pos = 0; pos < NUM_SWITCH_POSITIONS; pos++)
            {
                int step = increment * pos;
                int others = incrementAllThree ? step : 0;
                grid.Rows.Add(pos, minspeedAtzero + step, speedlimitAtzero + others, maxspeedAtzero + others);
            }
            base.OnLoad(e);
        }
    }
}
