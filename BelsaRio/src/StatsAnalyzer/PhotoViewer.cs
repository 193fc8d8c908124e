/*
 * Shows one photo capture from a radar's camera and reports its progress. Opening the window
 * requests the first capture with the option chosen in the combo box, and the Take Photo button
 * requests another. The embedded photo control reports progress and the finished file through two
 * events, which may arrive on another thread and are passed to the UI thread first. A failed
 * capture is requested again up to three more times before the window gives up. The saved file's
 * name is passed on through photoCapturedEvent and can be shown in Explorer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    public partial class PhotoViewer : Form
    {
        public delegate void PhotoCapturedHandler(String filename);
        public event PhotoCapturedHandler photoCapturedEvent;

        private  String imgfilename;
        private PhotoViewer photoviewer = null;
        /// <summary>
        /// Number of capture callbacks since the last success or final failure; both of those reset
        /// it to zero.
        /// </summary>
        private int numOfAttempts;
        private const int MAX_NUM_OF_ATTEMPTS = 3;
        private BelsaRio.Models.Comm.radar_generic genericRdr;
        private const string PAUSE_OVERLAY_TXT = "Traffic Collection Paused";
        private string overlayTxt = String.Empty;
        public PhotoViewer(BelsaRio.Models.Comm.radar_generic rdr)
        {
            InitializeComponent();
            this.genericRdr = rdr;

            // The progress bar runs from 0 to 512, and photoCtrl_progressEvent writes its pct
            // values into it unchanged.
            this.progressbar.Maximum = 512;
            buttonTakePhoto.Click += new EventHandler(buttonTakePhoto_Click);
            buttonClose.Click += new EventHandler(buttonClose_Click);
            buttonShowFile.Click += new EventHandler(buttonShowFile_Click);
            photoCtrl.photoCapturedEvent += new PhotoControl.PhotoCapturedHandler(photoCtrl_photoCapturedEvent);
            photoCtrl.progressEvent += new PhotoControl.ProgressEventHandler(photoCtrl_progressEvent);
            // Setting SelectedIndex to 0 needs the radar to supply at least one camera option.
            this.comboBoxImgOptions.Items.AddRange(genericRdr.GetCameraOptions);
            this.comboBoxImgOptions.SelectedIndex = 0;
            // The first capture request is made from Shown, once the window is visible.
            Shown += new EventHandler(PhotoViewer_Shown);
        }

        void photoCtrl_progressEvent(int pct)
        {
            // Progress can be reported from a thread other than the UI thread. In that case the
            // call is passed to the UI thread, and the recursive call then runs the else branch
            // there.
            if (this.progressbar.InvokeRequired)
            {
                 this.Invoke(new MethodInvoker(delegate()
                {
                    photoCtrl_progressEvent(pct);
                }));
            }
            else
	        {
                // Once the bar has reached its maximum it is held one step below it, so only
                // photoCtrl_photoCapturedEvent fills it completely.
                int val = (this.progressbar.Value >= this.progressbar.Maximum) ? (this.progressbar.Maximum-1): pct;
                this.progressbar.Value = val;
                // Received bytes shown in KB with one decimal, for example 2560 bytes gives "2.5
                // KB".
                this.labelKB.Text = (this.photoCtrl.RxBytes / (1024.0)).ToString("0.0") + " KB";
                labelMsg.Text = "Photo Captured. Starting transfer...";
            }
            

        }

        void photoCtrl_photoCapturedEvent(String filename)
        {
            // Without a window handle, Invoke cannot pass the call to the UI thread, so results
            // that arrive then are ignored.
            if (this.IsHandleCreated)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        photoCtrl_photoCapturedEvent(filename);
                    }));
                }
                else
                {
                    // Counted before the result is checked. The first failure makes this 1, and
                    // the retry is labelled attempt #2. Failures 1 to 3 each send a new request,
                    // and the fourth failure reaches the final else, so at most four requests are
                    // made in a row.
                    numOfAttempts++;
                    if (filename !=  null)
                    {
                        // Success
                        numOfAttempts = 0;
                        // The target mark stays off (it is set false at design time) until a photo
                        // has arrived.
                        this.photoCtrl.showTargetX = true;
                        imgfilename = filename;
                        this.buttonShowFile.Enabled = true;
                        progressbar.Value = progressbar.Maximum;
                        labelMsg.Text = "Transfer Complete.";
                        if (photoCapturedEvent != null)
                        {
                            // Passes the saved file name on to whoever subscribed to this window.
                            photoCapturedEvent(filename);
                        }
                        this.Cursor = Cursors.Default;
                     }
                     else if(numOfAttempts <= MAX_NUM_OF_ATTEMPTS)
                     {
                         labelMsg.Text = String.Format("Requesting Photo Capture. Attempt #{0}", numOfAttempts + 1);
                                          this.photoCtrl.click(this.genericRdr, comboBoxImgOptions.SelectedItem);
                     }
                      else
                     {
                         numOfAttempts = 0;
                         imgfilename = null;
                         buttonShowFile.Enabled = false;
                         labelMsg.Text = "Failed to take photo!";
                         this.Cursor = Cursors.Default;
                     }
                }
                
                

            }
        }
        /// <summary>
        /// Open the window explorer to show the file location
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonShowFile_Click(object sender, EventArgs e)
        {
            
            if (!String.IsNullOrEmpty(imgfilename))
            {
                // Doubled backslashes in the stored path are collapsed before it is handed to
                // Explorer.
                String n_imgfilename = imgfilename.Replace(@"\\", @"\");
                // The /select switch opens Explorer with the file highlighted. The quotes keep
                // paths that contain spaces intact.
                String arg  = String.Format(@"/e, /select, ""{0}""", n_imgfilename);
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                psi.FileName = "explorer";
                psi.Arguments = arg;
                System.Diagnostics.Process.Start(psi);
            }
        }

        void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }
        void PhotoViewer_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            labelMsg.Text = "Requesting Photo Capture";
            this.photoCtrl.click(this.genericRdr, comboBoxImgOptions.SelectedItem);
        }

        void buttonTakePhoto_Click(object sender, EventArgs e)
        {
            // The bar is reset here, and the next progress events fill it again.
            this.progressbar.Value = 0;
            this.Cursor = Cursors.WaitCursor;
            labelMsg.Text = "Requesting Photo Capture";
            this.photoCtrl.click(this.genericRdr, comboBoxImgOptions.SelectedItem);
        }

        /// <summary>
        /// Closes this window when the setup screen that opened it asks all its photo windows to
        /// close; a window the user already closed is left alone.
        /// </summary>
        public void OnCloseTakePhotoForms()
        {
            if (!this.IsDisposed)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Mirrors the check box state onto the photo control's extended crosshair.
        /// </summary>
        private void cbEnableExtendedCrosshair_CheckedChanged(object sender, EventArgs e)
        {
            if (cbEnableExtendedCrosshair.Checked)
            {
                this.photoCtrl.EnableExtendedCrosshair = true;
            }
            else
            {
                this.photoCtrl.EnableExtendedCrosshair = false;
            }
            return;
        }
 
    }
}
