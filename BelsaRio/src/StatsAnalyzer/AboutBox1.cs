/*
 * Builds a fixed-size About dialog in code. A centered label shows the chosen product name, the
 * oem value in parentheses unless it is none, and the running assembly's version, above an OK
 * button that closes the dialog.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BelsaRio.Core;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class AboutBox1 : Form
    {
        public AboutBox1(bool isConfigTool, oemenum oem)
        {
            Text = "About";
            string product = isConfigTool ? "Radar Configuration Tool" : "Stats Analyzer";
            var label = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = product + (oem == oemenum.none ? "" : " (" + oem + ")") + "\nVersion " + Assembly.GetExecutingAssembly().GetName().Version
            };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(label);
            Controls.Add(okButton);
            // The button's DialogResult is OK, so pressing Enter or clicking the button closes the
            // dialog, and ShowDialog returns DialogResult.OK.
            AcceptButton = okButton;
            ClientSize = new Size(320, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
