using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Drawing;


namespace VLCVideoViewer
{
    public partial class MAIN_Form : System.Windows.Forms.Form
    {
        public delegate void WindowClosingHandler();
        public delegate void PixelsMeasuredHandler(int x1, int y1, int x2, int y2, int pixelsTravel, double timeElapsedSec);

        /// <summary>
        /// Measured times come from frame count times this camera interval, not from the stream's
        /// own frame rate.
        /// </summary>
        private const double CameraTimePerFrame = 0.10073787978495485; // roughly 100 ms per frame
        public double TimePerFrame { get { return CameraTimePerFrame; } }

        public event WindowClosingHandler windowClosingEvent;
        public event PixelsMeasuredHandler pixelsMeasuredEvent;

        /// <summary>
        /// Get the full path to libvlc.dll for windows (depending of the architecture)
        /// </summary>
        /// <returns>return the directory of libvlc.dll without the name</returns>
        /// <returns> null if nothing has been found</returns>
        /// <remarks> 
        /// check on the Executables folder that can be found in the bin folder for your application
        /// </remarks>
        private string getVLCLibDirectory()
        {
            string location = null;
            Assembly thisAssembly = Assembly.GetEntryAssembly();
            String myExePath = new FileInfo(thisAssembly.Location).DirectoryName;
            if (myExePath != null)
            {
                AssemblyName assemblyName = AssemblyName.GetAssemblyName(thisAssembly.Location);
                // Only an x86 entry assembly uses the x86 folder. AnyCPU and x64 builds both use
                // win-x64.
                if (assemblyName.ProcessorArchitecture == ProcessorArchitecture.X86)
                {
                    location = Path.Combine(myExePath, "libvlc\\win-x86\\");
                }
                else
                {
                    location = Path.Combine(myExePath, "libvlc\\win-x64\\");
                }
            }

            return location;
        }

        private bool playOnceOnStart = true;
        private ToolTip mouseToolTip = new ToolTip();
        public MAIN_Form(string MediaFile)
        {
            InitializeComponent();

            InitVLCPlayer(MediaFile, null);
        }
        /// <summary>
        /// override if you want to force the path for libvlc.dll see VlcLibDirectory.
        /// </summary>
        /// <param name="MediaFile"></param>
        /// <param name="vlclibPath"></param>
        public MAIN_Form(string MediaFile, string vlclibPath)
        {
            InitializeComponent();

            InitVLCPlayer(MediaFile, vlclibPath);

        }

        /// <summary>
        /// override if you want to force the path for libvlc.dll see VlcLibDirectory.
        /// </summary>
        /// <param name="MediaFile"></param>
        /// <param name="vlclibPath"></param>
        public void InitVLCPlayer(string MediaFile, string vlclibPath)
        {
            this.Player = new Vlc.DotNet.Forms.VlcControl();
            this.Player.BackColor = System.Drawing.Color.Black;
            this.Player.Location = new System.Drawing.Point(0, 0);
            this.Player.Name = "Player";
            this.Player.Size = new System.Drawing.Size(259, 189);
            Player.Spu = -1;
            this.Player.TabIndex = 0;
            this.Player.Text = "vlcControl1";
            // e.g: for windows use
            Player.VlcLibDirectory = string.IsNullOrEmpty(vlclibPath) ? new DirectoryInfo(getVLCLibDirectory()) : new DirectoryInfo(vlclibPath);
            Player.VlcMediaplayerOptions = null;

            // outside event handler function not lambda
            Player.MouseDown +=Player_MouseDown;

            this.Controls.Add(this.Player);


            ((System.ComponentModel.ISupportInitialize)(this.Player)).EndInit();
            FormClosing += MAIN_Form_FormClosing;

            // turn off mouse avtivity is VLC pseudo screen
            Player.Video.IsMouseInputEnabled = false;
            Player.Video.IsKeyInputEnabled = false;
            this.MouseWheel += MAIN_Form_MouseWheel;

            Player.MediaChanged += Player_MediaChanged;
            Player.Playing += Player_Playing;
            Player.Paused += Player_Paused;
            Player.SetMedia(new Uri(MediaFile));

            posUpdateTimer.Start();
        }

        private void Player_Paused(object sender, Vlc.DotNet.Core.VlcMediaPlayerPausedEventArgs e)
        {
        }

        private void Player_Playing(object sender, Vlc.DotNet.Core.VlcMediaPlayerPlayingEventArgs e)
        {
            if (playOnceOnStart)
            {
                Player.Pause();
                playOnceOnStart = false;
            }
        }

        private void Player_MediaChanged(object sender, Vlc.DotNet.Core.VlcMediaPlayerMediaChangedEventArgs e)
        {
            // The first media load starts playback so a frame is decoded. Player_Playing then
            // pauses at once, leaving the first frame on screen.
            if (playOnceOnStart)
            {
                Player.Play();
            }
        }

        private void MAIN_Form_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel up goes back one step, wheel down goes forward.
            if (e.Delta > 0)
                PrevFrame();
            else
                NextFrame();
        }

        private void NextFrame()
        {
            // Steps a fixed 100 ms whatever the stream's frame rate.
            Player.Time += 100;
        }

        private void PrevFrame()
        {
            Player.Time -= 100;
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            PlayPause();
        }

        public void Play()
        {
            PlayPause();
        }

        public void Pause()
        {
            PlayPause();
        }

        private void PlayPause()
        {
            // Play() and Pause() both toggle, so calling either one reverses the current state.
            if (Player.IsPlaying)
            {
                Player.Pause();
                btnPlay.Text = "Play";
            }
            else
            {
                Player.Play();
                btnPlay.Text = "Pause";
            }
        }

        private void btnNextFrame_Click(object sender, EventArgs e)
        {
            NextFrame();
        }

        private void btnPrevFrame_Click(object sender, EventArgs e)
        {
            PrevFrame();
        }

        private void posUpdateTimer_Tick(object sender, EventArgs e)
        {
            convPosToTime(Player.Time);
            // Shows a blank until the frame rate is known.
            var frameStr = frameRatems != 0 ? (Player.Time / frameRatems).ToString() : " ";

            string updateText = convPosToTime(Player.Time) + "/" + convPosToTime(Player.Length) + ", Frame: " + frameStr;
            this.Text = updateText;
            var media = Player.GetCurrentMedia();
            if (media != null)
            {
                foreach(var track in media.Tracks)
                {
                    if (track.Type == Vlc.DotNet.Core.Interops.Signatures.MediaTrackTypes.Video)
                    {
                        var VideoInfo = (Vlc.DotNet.Core.Interops.VideoTrack)track.TrackInfo;
                        // Resizing only on change stops the form from being resized on every timer
                        // tick.
                        if (width != VideoInfo.Width || height != VideoInfo.Height)
                        {
                            // Resize windows form only if it is changed
                            width = VideoInfo.Width;
                            height = VideoInfo.Height;
                            // Integer division in milliseconds: 30 fps gives 33, 25 fps gives 40.
                            // This is recomputed only when the resolution changes.
                            frameRatems = VideoInfo.FrameRateNum != 0 ? (uint)(1000L * VideoInfo.FrameRateDen / VideoInfo.FrameRateNum) : 0;
                            // Resize the media player based on video resolution, assumes one to one mapping between camera pixel and displayed pixel
                            Player.Size = new Size((int)width, (int)height);
                            // The panel height is added so the docked button bar sits below the
                            // video instead of covering it.
                            ClientSize = new Size((int)width, (int)height + panel1.Height);
                        }
                    }
                }
            }
        }

        private void Player_MouseDown(object sender, MouseEventArgs e)
        {
            // Get the current mouse position over the video and store it in x and y
            string measurementText = "";
            // Zero means no first point is stored, so a click at column 0 is taken as the first
            // point again.
            if (x1 == 0)
            {
                x1 = e.X;
                y1 = e.Y;
                startx_time = CurrentPosSecs;
                Console.WriteLine("x1: {0}, y1: {1}", x1, y1);
            }
            else if(x2==0)
            {
                x2 = e.X;
                y2 = e.Y;
                endx_time = CurrentPosSecs;
                // Only the signed horizontal distance is reported. It is negative when the second
                // click is left of the first.
                int pixelDelta = (x2 - x1);
                // Abs keeps the time positive when the second point is taken on an earlier frame.
                double timedelta = Math.Abs(endx_time-startx_time);
                measurementText = "Measurement finished. Vehicle traveled " + pixelDelta + "px in " + String.Format("{0:0.000}", timedelta) + "secs";
                // Raised before the points are cleared, so handlers receive the finished pair.
                this.pixelsMeasuredEvent?.Invoke(x1, y1, x2, y2, pixelDelta, timedelta);
        
                Console.WriteLine("x1: {0}, x2:{1}  delta {2} traveltimeSec {3}", x1, x2, pixelDelta, timedelta);
                // Clearing both x values makes the next click start a new measurement. The y
                // values are simply overwritten.
                x1=x2=0;

            }

            var position = this.PointToClient(Cursor.Position);
            // The tip stays up for 5 s and is empty after the first click.
            mouseToolTip.Show(measurementText, this, position, 5000);
        }

        private static string convPosToTime(long curPos)
        {
            // Hours are split off but never printed, so 3,723,456 ms gives "02:03.456".
            long milliseconds = (curPos % 1000);
            long seconds = (curPos / 1000);
            long minutes, hours;
            hours = seconds / 3600;
            seconds -= (hours * 3600);
            minutes = seconds / 60;
            seconds -= minutes * 60;

            return minutes.ToString("D2") + ":" + seconds.ToString("D2") + "." + milliseconds.ToString("D3");
        }

        public double CurrentPosSecs
        {
            // Frame index is Player.Time divided by frameRatems, truncated, then scaled by the
            // camera interval. At 10 fps frameRatems is 100, so 2350 ms gives frame 23 and 23 ×
            // 0.10074 ≈ 2.317 s. Returns 0 until a video track has set frameRatems.
            get { return frameRatems != 0 ? (int)(Player.Time / frameRatems) * TimePerFrame : 0; }
        }

        private uint width;
        private uint height;

        private uint frameRatems;
        private int x1, x2, y1, y2;     ///< Store the two point coordinates when measurement is done to measure vehicle speed
        private double startx_time, endx_time;      ///< Store the times when x1 and x2 are recorded

        private void MAIN_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.windowClosingEvent?.Invoke();
        }
        /// <summary>
        /// Cues the video to the given position in seconds
        /// </summary>
        /// <param name="time">Where the video should be cued based on the offset passed here</param>
        public void CueToPosition(double time)
        {
            // Seconds are converted to milliseconds, and any fraction of a millisecond is
            // truncated.
            Player.Time = (long)(time*1000);
        }
    }
}
