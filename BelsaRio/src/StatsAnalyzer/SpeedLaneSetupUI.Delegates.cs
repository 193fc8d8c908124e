using System;
using System.Windows.Forms;

using BelsaRio.StatsAnalyzer.Properties;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Handles UI for speed specific lanes
    /// </summary>
    public partial class SpeedLaneSetupUI : UserControl
    {
        public delegate void SpeedLaneVariableUpdate(); //used to notify parent that we are done configuring, used to mark a change in settings and prompt for application save
        
        /// <summary>
        /// Delegate type with no arguments, for signalling that the photo-taking view should close.
        /// </summary>
        public delegate void CloseTakePhoto();

        public delegate void VideoButtonHandler(object sender, EventArgs e);
        /// <summary>
        /// Receives the file name of the captured photo or still.
        /// </summary>
        public delegate void PhotoCapturedHandler(string filename);
    }
}
