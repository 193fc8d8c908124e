/*
 * A licence dialog that shows the licence text from resources in a read-only, scrolling box, above
 * Accept and Decline buttons that set the dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Shows the licence agreement. Accept answers Yes; Decline, or closing the window, answers No.
    /// </summary>
    public class LicenseDialog : Form
    {
        public LicenseDialog()
        {
            var text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = Properties.Resources.eula };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(new Button { Text = "Decline", DialogResult = DialogResult.No });
            buttons.Controls.Add(new Button { Text = "Accept", DialogResult = DialogResult.Yes });
            Controls.Add(text);
            Controls.Add(buttons);
            ClientSize = new Size(600, 450);
            StartPosition = FormStartPosition.CenterScreen;
            // Any close that is not an Accept forces No, so callers never receive Cancel from the
            // title-bar close button.
            FormClosing += (s, e) => { if (DialogResult != DialogResult.Yes) DialogResult = DialogResult.No; };
        }
    }
}
