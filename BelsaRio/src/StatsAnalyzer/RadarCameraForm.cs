using System;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Shows a page of the radar's own web server: the live camera view or the video download page.
    /// The caller's closing handler runs when the window closes.
    /// </summary>
    public class RadarCameraForm : Form
    {
        private WebBrowser browser = new WebBrowser();

        public RadarCameraForm(Uri url, FormClosingEventHandler closingHandler)
        {
            Text = "Camera";
            Size = new System.Drawing.Size(800, 600);
            browser.Dock = DockStyle.Fill;
            browser.ScrollBarsEnabled = false;
            Controls.Add(browser);
            FormClosing += closingHandler;
            browser.Navigate(url);
        }

        public void Navigate(Uri url)
        {
            browser.Navigate(url);
        }

        public void enableScrollbar(bool enable)
        {
            browser.ScrollBarsEnabled = enable;
        }
    }
}
