/*
 * Builds a dialog that lists each lane of a Lanes object and shows the selected lane's
 * LaneDefWrapper in a property grid for editing. OK first checks every new number: each must be at
 * least 1 and no two may be the same. If they pass, all lanes are deleted from the Lanes object.
 * Then each wrapper's ApplyNewLaneNumber runs before its lanedef is added back, in the original
 * index order. defs and wrappers are filled in the same loop, so index i of one matches index i of
 * the other.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ChartRecorder
{
    /// <summary>
    /// Re-numbers the lanes: each lane is shown through a LaneDefWrapper in a property grid. OK
    /// applies the new numbers when they are unique and puts the lanes back in sorted order.
    /// </summary>
    public class LaneChange : Form
    {
        private Lanes _lanes;
        private List<lanedef> defs = new List<lanedef>();
        private List<LaneDefWrapper> wrappers = new List<LaneDefWrapper>();
        private ListBox list = new ListBox { Dock = DockStyle.Left, Width = 120 };
        private PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };

        public LaneChange(Lanes lanes)
        {
            _lanes = lanes;
            Text = "Re-Number Lanes";
            StartPosition = FormStartPosition.CenterParent;
            Width = 460;
            Height = 300;
            lanedef ln;
            // GetLaneByIndex returning false ends the loop, so lanes are read from index 0 up to
            // the first index it rejects; with no lanes both lists stay empty.
            for (int i = 0; lanes.GetLaneByIndex(i, out ln); i++)
            {
                defs.Add(ln);
                wrappers.Add(new LaneDefWrapper(ln));
            }
            // Each list row is labelled from its wrapper's Lane value, e.g. a wrapper whose Lane
            // is 3 shows as "Lane 3".
            list.Format += (s, e) => e.Value = "Lane " + ((LaneDefWrapper)e.ListItem).Lane;
            list.SelectedIndexChanged += (s, e) => grid.SelectedObject = list.SelectedItem;
            list.Items.AddRange(wrappers.ToArray());
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK" };
            ok.Click += ok_Click;
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(grid);
            Controls.Add(list);
            Controls.Add(buttons);
            CancelButton = cancel;
            // Selecting the first item fires SelectedIndexChanged, so the grid opens on the first
            // lane; with no lanes the grid stays empty.
            if (list.Items.Count > 0)
                list.SelectedIndex = 0;
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // The whole set is checked before any lane is touched, so a failed check leaves the
            // Lanes object unchanged and the dialog open. Example: numbers 1, 2, 2 fail at the
            // third wrapper, and a 0 fails at once.
            var nums = new HashSet<int>();
            foreach (LaneDefWrapper w in wrappers)
            {
                if (w.NewLaneNumber < 1 || !nums.Add(w.NewLaneNumber))
                {
                    MessageBox.Show("Each lane needs its own lane number, from 1 up.");
                    return;
                }
            }
            // Deleting everything first lets the lanes be re-added under their new numbers without
            // meeting the old ones.
            _lanes.DeleteAllLanes();
            for (int i = 0; i < wrappers.Count; i++)
            {
                wrappers[i].ApplyNewLaneNumber();
                _lanes.AddLane(defs[i]);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
