/*
 * A dialog that loads the user's serial preferences from StatsAnalyzerConfig into a check box and
 * three drop-down lists, and writes them back when OK is pressed. Only the OK click handler
 * writes, so Cancel or closing the window leaves the config unchanged. The controls sit in a
 * two-column table, where the check box and the button row span both columns.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using BelsaRio.Models;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Edits the user's own serial settings that the radar search tries first when enabled
    /// (StatsAnalyzerConfig.UserConnectionFirst, UserBaud, UserBits, UserParity).
    /// </summary>
    public class ConnectPreferences : Form
    {
        private CheckBox checkBoxFirst = new CheckBox();
        private ComboBox comboBoxBaud = new ComboBox();
        private ComboBox comboBoxBits = new ComboBox();
        private ComboBox comboBoxParity = new ComboBox();

        public ConnectPreferences()
        {
            Text = "Connection Preferences";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;

            checkBoxFirst.Text = "Try these serial settings first when searching for the radar";
            checkBoxFirst.AutoSize = true;
            checkBoxFirst.Checked = StatsAnalyzerConfig.UserConnectionFirst;
            // DropDownList stops typed input, so the selection is always one of the listed items
            // or none.
            foreach (ComboBox cb in new[] { comboBoxBaud, comboBoxBits, comboBoxParity })
            {
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            comboBoxBaud.Items.AddRange(new object[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 });
            // The items are boxed ints. If the stored value is not one of the listed rates,
            // nothing is selected.
            comboBoxBaud.SelectedItem = StatsAnalyzerConfig.UserBaud;
            comboBoxBits.Items.AddRange(new object[] { 7, 8 });
            comboBoxBits.SelectedItem = StatsAnalyzerConfig.UserBits;
            // Every value of the Parity enum is offered, so any stored parity can be selected.
            foreach (Parity p in Enum.GetValues(typeof(Parity)))
            {
                comboBoxParity.Items.Add(p);
            }
            comboBoxParity.SelectedItem = StatsAnalyzerConfig.UserParity;

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // The OK button does two things: its DialogResult closes the dialog, and ok_Click
            // saves the settings.
            ok.Click += ok_Click;
            AcceptButton = ok;
            CancelButton = cancel;

            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            table.Controls.Add(checkBoxFirst, 0, 0);
            table.SetColumnSpan(checkBoxFirst, 2);
            table.Controls.Add(new Label { Text = "Baud rate", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(comboBoxBaud, 1, 1);
            table.Controls.Add(new Label { Text = "Data bits", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            table.Controls.Add(comboBoxBits, 1, 2);
            table.Controls.Add(new Label { Text = "Parity", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 3);
            table.Controls.Add(comboBoxParity, 1, 3);
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            table.Controls.Add(buttons, 0, 4);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // The check box is always saved. Each list is saved only when something is selected,
            // so a stored value that is missing from its list is kept, not overwritten. The casts
            // match the types of the items that were added.
            StatsAnalyzerConfig.UserConnectionFirst = checkBoxFirst.Checked;
            if (comboBoxBaud.SelectedItem != null)
            {
                StatsAnalyzerConfig.UserBaud = (int)comboBoxBaud.SelectedItem;
            }
            if (comboBoxBits.SelectedItem != null)
            {
                StatsAnalyzerConfig.UserBits = (int)comboBoxBits.SelectedItem;
            }
            if (comboBoxParity.SelectedItem != null)
            {
                StatsAnalyzerConfig.UserParity = (Parity)comboBoxParity.SelectedItem;
            }
        }
    }
}
