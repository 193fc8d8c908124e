/*
 * Shows one editing row per copied lane and reports every change to the listener as it happens, so
 * the chart can follow edits before they are kept. InitLaneInfo must run before the form loads,
 * because OnLoad builds the rows from its copies. Each row's handlers change the copy and raise
 * laneAdjustEvent with that lane's number. Save first checks widths and overlaps, then raises the
 * save report with lane -1. If the form closes without a Save that passed, OnFormClosed raises the
 * cancel report instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ChartRecorder
{
    /// <summary>
    /// Lane editor of the chart's lane menu: one row per lane (start, stop, direction, delete).
    /// Each edit is reported at once through laneAdjustEvent; Save and Cancel report the end.
    /// </summary>
    public class LaneSetupFrm : Form
    {
        /// <summary>
        /// doDelete, doSave and doCancel tell the kind of report. Save and cancel reports carry
        /// lane -1 and zeroed values, so a listener must check the flags before it reads the lane
        /// fields.
        /// </summary>
        public delegate void laneAdjustHandler(int laneno, double lanestart, double laneend, lanedef.laneDirection dir, bool doDelete, bool doSave, bool doCancel);
        public event laneAdjustHandler laneAdjustEvent;

        /// <summary>
        /// Default top for the start and stop spinners; AddRow raises it for a lane that already
        /// lies beyond it.
        /// </summary>
        public double maxConfigurableRange = 255;
        /// <summary>
        /// 0 turns the width check in Save off; any other value is the widest lane allowed, in the
        /// units the Save message calls feet.
        /// </summary>
        public ushort LaneWidthLimit;
        /// <summary>
        /// Read when each row is built in OnLoad, so it must be set before the form is shown.
        /// </summary>
        public bool IsDirectionDisabled;

        private List<lanedef> rows = new List<lanedef>();
        private List<string> overLapErrs = new List<string>();
        private TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 5 };
        /// <summary>
        /// Set only by a Save that passed its checks; it stops OnFormClosed from also raising the
        /// cancel report.
        /// </summary>
        private bool saved;

        public LaneSetupFrm()
        {
            Text = "Edit Lane(s)";
            StartPosition = FormStartPosition.CenterParent;
            Width = 460;
            Height = 300;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var save = new Button { Text = "Save" };
            save.Click += save_Click;
            buttons.Controls.AddRange(new Control[] { cancel, save });
            Controls.Add(table);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        /// <summary>
        /// Takes a copy of each lane; the chart's own lanes change only through laneAdjustEvent.
        /// </summary>
        public void InitLaneInfo(Lanes lanes)
        {
            // Clearing first makes a second call replace the copies instead of appending to them;
            // rows already built in OnLoad are not rebuilt.
            rows.Clear();
            lanedef ln;
            for (int i = 0; lanes.GetLaneByIndex(i, out ln); i++)
            {
                rows.Add(new lanedef { num = ln.num, startDistY = ln.startDistY, stopDistY = ln.stopDistY, lndir = ln.lndir });
            }
        }

        /// <summary>
        /// True when two lanes share part of their range; lanes that only touch do not overlap.
        /// </summary>
        public bool CheckLaneOverLap()
        {
            overLapErrs.Clear();
            for (int i = 0; i < rows.Count; i++)
            {
                for (int j = i + 1; j < rows.Count; j++)
                {
                    // Two ranges overlap when each starts before the other stops. Example: 0–12
                    // and 12–24 pass, because 12 < 12 is false, while 0–12 and 10–24 overlap.
                    if (rows[i].startDistY < rows[j].stopDistY && rows[j].startDistY < rows[i].stopDistY)
                        overLapErrs.Add(string.Format("{0}&{1}", rows[i].num + 1, rows[j].num + 1));
                }
            }
            return overLapErrs.Count > 0;
        }

        public List<string> getOverLapErrs()
        {
            return overLapErrs;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (lanedef ld in rows)
                AddRow(ld);
        }

        private void AddRow(lanedef ld)
        {
            // The top is widened to the lane's own start or stop so the Value assignments below
            // stay in range, since NumericUpDown throws for a value above Maximum. Example: a lane
            // stopping at 300 with the default 255 gets a top of 300. Maximum is set before Value
            // in each initializer for the same reason.
            decimal max = (decimal)Math.Max(maxConfigurableRange, Math.Max(ld.startDistY, ld.stopDistY));
            var start = new NumericUpDown { DecimalPlaces = 2, Maximum = max, Value = (decimal)ld.startDistY, Width = 80 };
            var stop = new NumericUpDown { DecimalPlaces = 2, Maximum = max, Value = (decimal)ld.stopDistY, Width = 80 };
            var dir = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80, Enabled = !IsDirectionDisabled };
            dir.Items.AddRange(new object[] { lanedef.laneDirection.LEFT, lanedef.laneDirection.RIGHT, lanedef.laneDirection.BI, lanedef.laneDirection.NONE });
            dir.SelectedItem = ld.lndir;
            var del = new Button { Text = "Delete" };
            var lbl = new Label { Text = "Lane " + (ld.num + 1), AutoSize = true, Anchor = AnchorStyles.Left };
            // One handler serves all three controls: any change copies the row's three values back
            // into its lanedef and reports them together.
            EventHandler changed = (s, e) =>
            {
                ld.startDistY = (double)start.Value;
                ld.stopDistY = (double)stop.Value;
                ld.lndir = (lanedef.laneDirection)dir.SelectedItem;
                Raise(ld.num, ld.startDistY, ld.stopDistY, ld.lndir, false, false, false);
            };
            // The handlers are attached after the initial values are set, so building a row raises
            // no report.
            start.ValueChanged += changed;
            stop.ValueChanged += changed;
            dir.SelectedIndexChanged += changed;
            Control[] row = { lbl, start, stop, dir, del };
            del.Click += (s, e) =>
            {
                // Once its lanedef leaves rows, the lane is skipped by Save and CheckLaneOverLap;
                // the delete report still carries the lane's last values.
                rows.Remove(ld);
                foreach (Control c in row)
                    table.Controls.Remove(c);
                Raise(ld.num, ld.startDistY, ld.stopDistY, ld.lndir, true, false, false);
            };
            table.Controls.AddRange(row);
        }

        private void save_Click(object sender, EventArgs e)
        {
            foreach (lanedef ld in rows)
            {
                // The absolute difference measures a lane whose stop is below its start as well.
                // Example: with a limit of 12, a lane from 0 to 14 stops the save with that lane's
                // message.
                if (LaneWidthLimit > 0 && Math.Abs(ld.stopDistY - ld.startDistY) > LaneWidthLimit)
                {
                    MessageBox.Show(string.Format("Lane {0} is wider than {1} feet.", ld.num + 1, LaneWidthLimit));
                    return;
                }
            }
            // Either failure leaves the form open and reports nothing, so the user can correct the
            // rows and save again.
            if (CheckLaneOverLap())
            {
                MessageBox.Show("Overlapping lanes: " + string.Join(" ", overLapErrs));
                return;
            }
            saved = true;
            Raise(-1, 0, 0, lanedef.laneDirection.NONE, false, true, false);
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Covers the Cancel button, the Escape key through CancelButton and the window's close
            // box alike.
            if (!saved)
                Raise(-1, 0, 0, lanedef.laneDirection.NONE, false, false, true);
            base.OnFormClosed(e);
        }

        private void Raise(int laneno, double start, double stop, lanedef.laneDirection dir, bool doDelete, bool doSave, bool doCancel)
        {
            // With no subscriber, edits change only the copies.
            if (laneAdjustEvent != null)
                laneAdjustEvent(laneno, start, stop, dir, doDelete, doSave, doCancel);
        }
    }
}
