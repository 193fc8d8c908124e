/*
 * Shows the progress of writing firmware or a bootloader to a radar and reports the outcome.
 * ProgramFirmware either runs acquire, platform check and hex write on a worker thread, or runs
 * the same steps on the calling thread with message boxes and a bool result. The threaded path
 * returns at once, so callers subscribe to programfinished before calling it to learn the real
 * result. Status text from RadarBootloader flows through bl_statusupdate, which moves it onto the
 * UI thread, sets LabelProgStatus and forwards it to FirmwareStatusUpdateMessage subscribers
 * through OnMessage.
 */
using System;
using System.Windows.Forms;
using BelsaRio.DAL.Comm;
using System.Threading;

namespace BelsaRio.StatsAnalyzer
{
    public partial class FirmwareProgrammingStatus : Form
    {
        public FirmwareProgrammingStatus()
        {
            InitializeComponent();
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// programfinished is raised from the worker thread through doneevent, so handlers that
        /// touch controls must marshal to their own UI thread.
        /// </summary>
        public delegate void ProgramFinishedHandler(bool result, string message);
        public event ProgramFinishedHandler programfinished;
        private delegate void donehandler(bool result, string message);

        /// <summary>
        /// Private relay the worker thread calls with the outcome;
        /// FirmwareProgrammingStatus_doneevent passes it on to programfinished.
        /// </summary>
        private event donehandler doneevent = null;

        /// <summary>
        /// Blocks the calling thread for the whole bootloader write. Returns false on Cancel at the
        /// power warning or when the write fails.
        /// </summary>
        public bool ProgramBL(radarCommClassThd connectrdr, string filetopgm)
        {
            DialogResult dr;
            dr = MessageBox.Show("Do NOT turn off radar power during programming. If power or connection is lost, the radar will not be recoverable.", "Do NOT turn off power", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            // Cancel returns false before any bootloader object exists, so the radar is not
            // touched.
            if (dr == DialogResult.Cancel) return false;
            RadarBootloader bl = new RadarBootloader();
            bl.statusupdate += new RadarBootloader.StatusUpdateHandler(bl_statusupdate);
            // This path reads no bootloader version, so the label shows a fixed text instead.
            LabelBootVer.Text = "Not Applicable";

            bool programmed = bl.ProgramBL(filetopgm, connectrdr);

            // Enabled whether the write succeeded or failed, so the user can always close the
            // dialog afterwards.
            ButtonOk.Enabled = true;
            return programmed;
        }


        /// <summary>
        /// With useUIAndThread true the return value only means the worker was started; with false
        /// the result is the real outcome, and acquisition and write failures are shown in message
        /// boxes.
        /// </summary>
        public bool ProgramFirmware(radarCommClassThd connectrdr, string filetopgm, bool resetfirst, bool cansetbootpar, bool useUIAndThread)
        {
            string bootver = "";

            RadarBootloader bl = new RadarBootloader();

            if (useUIAndThread)
            {
                Name = "Firmware Programming Status";
                Text = "Firmware Programming Status";
                LabelProgStatus.Text = "[Trying to acquire bootloader...]";
                ButtonOk.Visible = true;
                LabelFilename.Text = filetopgm;
                bl.statusupdate += new RadarBootloader.StatusUpdateHandler(bl_statusupdate);
                doneevent += new donehandler(FirmwareProgrammingStatus_doneevent);
                #region Thread code

                // The thread is not marked IsBackground, so it is a foreground thread and keeps
                // the process running until the write ends.
                Thread thd = new Thread(new ThreadStart(

                    delegate()
                    {
                        if (!connectrdr.AcquireBootloader(resetfirst, ref bootver,
                            connectrdr.radarHwVerNum,
                            cansetbootpar))
                        {
                            if (doneevent != null)
                            {
                                doneevent(false, "Unable to acquire bootloader! Cannot continue.");
                            }
                            return;
                        }

                        try
                        {
                            // Invoke makes the worker wait until the labels are set; bootver is
                            // the local filled by AcquireBootloader through ref.
                            this.Invoke(new MethodInvoker(
                                () =>
                                {
                                    this.LabelProgStatus.Text = "[Bootloader Acquired]";
                                    this.LabelBootVer.Text = bootver;
                                }));
                        }
                        catch (InvalidOperationException)
                        {
                            // The form was closed; the labels are display only, so programming goes on.
                        }
                        //Check for appropriate platform, sectors, and hardware type programming
                        int bootloaderhwver;
                        int.TryParse(bootver, out bootloaderhwver);
                        // The platform is the bootloader version divided by 100 and truncated:
                        // "305" gives 3.05, then 3, which matches radarHwVerNum 3. A text that
                        // does not parse leaves bootloaderhwver at 0, giving platform 0.
                        if (connectrdr.radarHwVerNum != (int)((float)bootloaderhwver / 100))
                        {
                            // The bootloader is released before the mismatch is reported.
                            connectrdr.ReleaseBootloader();
                            string msg = $"This file (hwtype={connectrdr.radarHwVerNum}) CANNOT be programmed into this hardware PLATFORM (hwtype={bootloaderhwver})";
                            if (doneevent != null)
                            {
                                doneevent(false, msg);
                            }
                            return;
                        }

                        try
                        {
                            string err;
                            if (!bl.ProgramHexFile(filetopgm, connectrdr, out err))
                            {
                                if (doneevent != null)
                                {
                                    doneevent(false, "Error in programming the new firmware.");
                                }
                                return;
                            }

                            try
                            {
                                this.Invoke(new MethodInvoker(
                                    () =>
                                    {
                                        this.ButtonOk.Visible = true;
                                        this.ButtonOk.Enabled = true;
                                    }));
                            }
                            catch (InvalidOperationException)
                            {
                                // The form was closed; programming succeeded all the same.
                            }

                            if (doneevent != null)
                            {
                                doneevent(true, "Success");
                            }

                        }
                        catch (Exception ee)
                        {
                            // Exceptions from the write are turned into a failure report here; an
                            // unhandled exception on this thread would end the process.
                            if (doneevent != null)
                            {
                                doneevent(false, "Unable to load dll or other error!" + "Err=" + ee.Message);
                            }
                        }

                    }
                ));

                #endregion

                thd.Start();
                return true;
            }
            else
            {
                bl.statusupdate += new RadarBootloader.StatusUpdateHandler(bl_statusupdate);

                if (!connectrdr.AcquireBootloader(resetfirst, ref bootver,
                    connectrdr.radarHwVerNum,
                    cansetbootpar))
                {
                    MessageBox.Show("Unable to acquire bootloader! Cannot continue.", "Bootloader Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                //Check for appropriate platform, sectors, and hardware type programming
                int bootloaderhwver;
                int.TryParse(bootver, out bootloaderhwver);
                // Same platform check as the threaded path, but a mismatch returns false without a
                // message box.
                if (connectrdr.radarHwVerNum != (int)((float)bootloaderhwver / 100))
                {
                    connectrdr.ReleaseBootloader();
                    return false;
                }

                try
                {
                    string err;
                    if (!bl.ProgramHexFile(filetopgm, connectrdr, out err))
                    {
                        MessageBox.Show("Something went wrong while programming hex file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show("Unable to load dll or other error!" + "Err=" + ee.Message);
                    return false;
                }
                return true;
            }
        }

        public void ProgramFirmware(radarCommClassThd connectrdr, string filetopgm, bool resetfirst, bool cansetbootpar)
        {
            // This overload always takes the threaded path and drops the bool, so the outcome
            // arrives only through programfinished.
            ProgramFirmware(connectrdr, filetopgm, resetfirst, cansetbootpar, true);
        }


        void FirmwareProgrammingStatus_doneevent(bool result, string message)
        {
            // Runs on whichever thread raised doneevent, which for the threaded path is the
            // worker.
            if (programfinished != null) programfinished(result, message);
        }

        void bl_statusupdate(string msg)
        {
            if (LabelProgStatus.InvokeRequired)
            {
                // BeginInvoke does not wait, so the bootloader write keeps going; the message is
                // handled again by this method on the UI thread.
                LabelProgStatus.BeginInvoke(new RadarBootloader.StatusUpdateHandler(bl_statusupdate), new Object[] { msg });
                return;
            }

            // A null message is not forwarded, yet the label is still set below, which clears it.
            if (msg != null && this.FirmwareStatusUpdateMessage != null)
            {
                this.OnMessage(msg);
            }


            LabelProgStatus.Text = msg;
        }

        public delegate void SendMessageDelegate(object sender, string message);

        public event SendMessageDelegate FirmwareStatusUpdateMessage;

        protected void OnMessage(string message)
        {
            if (message != null && FirmwareStatusUpdateMessage != null)
            {
                // Marshaling is chosen from the event delegate's Target: a control needing Invoke
                // gets the call posted asynchronously, anything else is called directly on the
                // current thread.
                var target = FirmwareStatusUpdateMessage.Target as Control;
                if (target != null && target.InvokeRequired)
                {
                    var args = new object[] { this, message };    // don't forget the this argument!
                    target.BeginInvoke(FirmwareStatusUpdateMessage, args);    // use the delegate here, not the event.
                }
                else
                    FirmwareStatusUpdateMessage(this, message);
            }
        }
    }
}
