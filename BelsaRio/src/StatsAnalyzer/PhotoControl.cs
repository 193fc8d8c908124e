using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.Models;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Takes a radar camera snapshot and shows it. click() asks the radar for a snapshot, then on
    /// a worker thread collects the image chunks the radar streams, saves the image in the data
    /// folder and shows it. progressEvent is raised per chunk; photoCapturedEvent is raised with
    /// the file name, or with null when the capture failed.
    /// </summary>
    public class PhotoControl : PictureBox
    {
        public delegate void PhotoCapturedHandler(string filename);
        public delegate void ProgressEventHandler(int pct);
        public event PhotoCapturedHandler photoCapturedEvent;
        public event ProgressEventHandler progressEvent;

        private const int CHUNK_TIMEOUT_MS = 5000;
        private bool _showTargetX;
        private bool _extendedCrosshair;

        public PhotoControl()
        {
            SizeMode = PictureBoxSizeMode.Zoom;
        }

        /// <summary>Bytes of image received so far in the current capture.</summary>
        public int RxBytes { get; private set; }

        /// <summary>Draws an X on the centre of the picture (the radar's aim point). May be set from the capture thread
        /// (a photoCapturedEvent handler): the picture is then redrawn on the control's thread.</summary>
        public bool showTargetX
        {
            get { return _showTargetX; }
            set { _showTargetX = value; if (InvokeRequired) BeginInvoke(new MethodInvoker(Invalidate)); else Invalidate(); }
        }

        /// <summary>Draws a crosshair across the whole picture.</summary>
        public bool EnableExtendedCrosshair
        {
            get { return _extendedCrosshair; }
            set { _extendedCrosshair = value; Invalidate(); }
        }

        public void click(radar_generic rdr, object cameraOption)
        {
            Thread thread = new Thread(() => capture(rdr, cameraOption));
            thread.IsBackground = true;
            thread.Start();
        }

        private void capture(radar_generic rdr, object cameraOption)
        {
            string filename = null;
            RxBytes = 0;
            try
            {
                MemoryStream image = new MemoryStream();
                bool isEOF = false;
                rdr.FlushImgQ();
                if (rdr.CameraSnapshot(cameraOption))
                {
                    byte[] chunk;
                    int chunkNo, chunks = 0;
                    // The chunk queue is polled; the capture fails when no chunk comes for
                    // CHUNK_TIMEOUT_MS.
                    DateTime lastChunk = DateTime.Now;
                    while (!isEOF && (DateTime.Now - lastChunk).TotalMilliseconds < CHUNK_TIMEOUT_MS)
                    {
                        if (!rdr.GetNextImgChunk(out chunk, out chunkNo, out isEOF))
                        {
                            Thread.Sleep(20);
                            continue;
                        }
                        lastChunk = DateTime.Now;
                        if (isEOF)
                        {
                            break;
                        }
                        image.Write(chunk, 0, chunk.Length);
                        RxBytes += chunk.Length;
                        // The radar sends no total size, so progress steps once per chunk and
                        // wraps at 100.
                        if (progressEvent != null)
                        {
                            progressEvent(++chunks % 100);
                        }
                    }
                }
                if (isEOF && image.Length > 0)
                {
                    Image img = Image.FromStream(new MemoryStream(image.ToArray()));
                    filename = Path.Combine(StatsAnalyzerConfig.DataDir, "RadarPhoto-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".jpg");
                    File.WriteAllBytes(filename, image.ToArray());
                    if (IsHandleCreated)
                    {
                        Invoke(new MethodInvoker(() => Image = img));
                    }
                    else
                    {
                        Image = img;
                    }
                }
            }
            catch (Exception ex)
            {
                BelsaRio.Core.HRLog.Log.Error(ex);
                filename = null;
            }
            if (photoCapturedEvent != null)
            {
                photoCapturedEvent(filename);
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            int cx = ClientSize.Width / 2, cy = ClientSize.Height / 2;
            if (_extendedCrosshair)
            {
                pe.Graphics.DrawLine(Pens.Red, 0, cy, ClientSize.Width, cy);
                pe.Graphics.DrawLine(Pens.Red, cx, 0, cx, ClientSize.Height);
            }
            if (_showTargetX)
            {
                using (Pen pen = new Pen(Color.Red, 2))
                {
                    pe.Graphics.DrawLine(pen, cx - 10, cy - 10, cx + 10, cy + 10);
                    pe.Graphics.DrawLine(pen, cx - 10, cy + 10, cx + 10, cy - 10);
                }
            }
        }
    }
}
