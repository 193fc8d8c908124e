using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Progress window shown while a file is read or the database is migrated. SetStatus may be
    /// called from a worker thread: the handle is made in the constructor, so such a call always
    /// goes through BeginInvoke, also while the screen is still being shown.
    /// </summary>
    public class StatusScreen : Form
    {
        private Label statusLabel;
        private ProgressBar progressBar;

        public StatusScreen() : this(false)
        {
        }

        public StatusScreen(bool topMost)
        {
            statusLabel = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleLeft };
            progressBar = new ProgressBar { Dock = DockStyle.Bottom, Maximum = 100 };
            Controls.Add(statusLabel);
            Controls.Add(progressBar);
            ClientSize = new Size(400, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = topMost;
            Text = "Please wait";
            CreateHandle();
        }

        public void SetStatus(string message, double percentage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, double>(SetStatus), message, percentage);
                return;
            }
            statusLabel.Text = message;
            progressBar.Value = Math.Max(0, Math.Min(100, (int)percentage));
        }
    }
}
