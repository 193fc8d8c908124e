/*
 * Runs a firmware upgrade of the connected device as a state machine that sends control packets,
 * retries them on a timer and reacts to status packets. A caller starts it with
 * SetUpgradeState(START), which sends a resend request and starts the timer. Each timer expiry
 * re-enters the current state, which resends in START or RESUME, until the 11th expiry aborts.
 * Incoming packets reach msgHandler, which passes only status packets to handlePkgStatusMsg. That
 * parser may pause the upgrade, ask the user to confirm the download size, and then resume or
 * finish. During the transfer, callers use fileTransferRun to enter RUN and incrementTotalBlocks
 * to report percent progress through the caller's delegates.
 */
namespace BelsaRio.DAL.Comm
{
    using System;
    using System.Timers;
    using BelsaRio.Models.Comm;
    using System.Windows.Forms;
    using BelsaRio.StatsAnalyzer.Internationalization;

    public class SpeedlaneUpgrade
    {
        /// <summary>
        /// UNKNOWN is the idle state. The path SetUpgradeState accepts is UNKNOWN to START to RUN,
        /// then PAUSE on a status message, RESUME if the user agrees, and RUN again. A request for
        /// COMPLETE ends in UNKNOWN.
        /// </summary>
        public enum SoftwareUpgradeState
        {
            SUG_STATE_UNKNOWN = 0,
            SUG_STATE_START,
            SUG_STATE_RUN,
            SUG_STATE_PAUSE,
            SUG_STATE_RESUME,
            SUG_STATE_COMPLETE
        };
        public delegate void UpgradeCompleteDelegate();
        public delegate void updateDownloadProgressDelegate(int percent);
        public delegate void updateInstallStatusTextDelegate(string text);
        /// <summary>
        /// These are the link packets go out on and the caller's callbacks. Any callback may be
        /// null, and each call site checks for that before invoking it.
        /// </summary>
        radarCommClassThd connected;
        MyMethodInvoker reconnect;
        updateDownloadProgressDelegate updateProgress;
        updateInstallStatusTextDelegate updateInstallText;
        UpgradeCompleteDelegate theUpgradeCompleteDelegate;

        /// <summary>
        /// Both are set in handlePkgStatusMsg when a new image is announced. incrementTotalBlocks
        /// then uses them to turn each sent block into a percentage.
        /// </summary>
        Int32 totalDownloadBlocks;
        Int32 totalTxBlockCount;
        System.Timers.Timer UpgradeStateTimer;
        /// <summary>
        /// This counts timer expiries since the last UNKNOWN to START transition. It is not reset
        /// on RESUME, so retries in START and RESUME share one limit.
        /// </summary>
        Int32 StateTimerExpiraions;
        SoftwareUpgradeState upgradeState;
        /// <summary>
        /// The previous state is only written to the log.
        /// </summary>
        SoftwareUpgradeState prevUpgradeState;
        /// <summary>
        /// This form owns the confirmation dialog and is used to marshal it onto the UI thread. It
        /// stays null with the five-argument constructor.
        /// </summary>
        private Form _windowParent;

        /// <summary>
        /// Entering UNKNOWN stops the retry timer, so any path that ends the upgrade also ends the
        /// retries.
        /// </summary>
        private void modifyUpgradeState(SoftwareUpgradeState setState)
        {
            prevUpgradeState = upgradeState;
            upgradeState = setState;
            if (upgradeState == SoftwareUpgradeState.SUG_STATE_UNKNOWN)
            {
                UpgradeStateTimer.Stop();
            }
        }

        // call this method to advance the state machine:
        public void SetUpgradeState(SoftwareUpgradeState setState)
        {
            Console.WriteLine("SetUpgradeState: prevUpgradeState: {2} upgradeState: {0} setState: {1}",
                upgradeState, setState, prevUpgradeState);
            // Transitions are chosen by the current state. A request the current state doesn't
            // accept is logged as Unexpected, clears the wait cursor and leaves the state
            // unchanged.
            switch (upgradeState)
            {
                case SoftwareUpgradeState.SUG_STATE_UNKNOWN:
                    if (setState == SoftwareUpgradeState.SUG_STATE_START)
                    {
                        // A fresh start clears the expiry count, so it gets the full 11 expiries
                        // before aborting.
                        StateTimerExpiraions = 0;
                        UpgradeStateTimer.Start();
                        sendUpgradeMsg(setState);
                        modifyUpgradeState(setState);
                    }
                    else
                    {
                        if (Application.UseWaitCursor)
                        {
                            Application.UseWaitCursor = false;
                        }
                        Console.WriteLine("Unexpected {0} -> {1} ", upgradeState, setState);
                    }
                    break;
                case SoftwareUpgradeState.SUG_STATE_START:
                    // START to START is the retry path from UpgradeTimerEvent: it resends the
                    // resend request and restarts the timer without changing state.
                    if (setState == SoftwareUpgradeState.SUG_STATE_START)
                    {
                        UpgradeStateTimer.Start();
                        sendUpgradeMsg(setState);
                    }
                    else if (setState == SoftwareUpgradeState.SUG_STATE_RUN)
                    {
                        UpgradeStateTimer.Stop();
                        modifyUpgradeState(setState);
                    }
                    else if (setState == SoftwareUpgradeState.SUG_STATE_COMPLETE)
                    {
                        if (Application.UseWaitCursor)
                        {
                            Application.UseWaitCursor = false;
                        }
                        UpgradeStateTimer.Stop();
                        modifyUpgradeState(setState);
                    }
                    else
                    {
                        if (Application.UseWaitCursor)
                        {
                            Application.UseWaitCursor = false;
                        }
                        Console.WriteLine("Unexpected {0} -> {1} ", upgradeState, setState);
                    }
                    break;
                case SoftwareUpgradeState.SUG_STATE_RUN:
                    // fire upgrade timer off when response complete status received
                    if (setState == SoftwareUpgradeState.SUG_STATE_RUN)
                    {
                        UpgradeStateTimer.Stop();
                    }
                    else if (setState == SoftwareUpgradeState.SUG_STATE_PAUSE)
                    {
                        // PAUSE is accepted only from RUN. The timer was already stopped on
                        // entering RUN, so nothing is retried while the user decides.
                        modifyUpgradeState(setState);
                    }
                    else if (setState == SoftwareUpgradeState.SUG_STATE_COMPLETE)
                    {
                        if (Application.UseWaitCursor)
                        {
                            Application.UseWaitCursor = false;
                        }
                        modifyUpgradeState(setState);
                    }
                    else
                    {
                        if (Application.UseWaitCursor)
                        {
                            Application.UseWaitCursor = false;
                        }
                        Console.WriteLine("Unexpected {0} -> {1} ", upgradeState, setState);
                    }
                    break;

                case SoftwareUpgradeState.SUG_STATE_PAUSE:
                    if (setState == SoftwareUpgradeState.SUG_STATE_RESUME)
                    {
                        // The state becomes RESUME before sending. A timer expiry then re-enters
                        // RESUME and resends the resume request.
                        modifyUpgradeState(setState);
                        sendUpgradeMsg(setState);
                        UpgradeStateTimer.Start();
                    }
                    else if (setState == SoftwareUpgradeState.SUG_STATE_COMPLETE)
                    {
                        if (Application.UseWaitCursor)
                        {
                            Application.UseWaitCursor = false;
                        }
                        modifyUpgradeState(setState);
                    }
                    else
                    {
                        if (Application.UseWaitCursor)
                        {
                            Application.UseWaitCursor = false;
                        }
                        Console.WriteLine("Unexpected {0} -> {1} ", upgradeState, setState);
                    }
                    break;

                case SoftwareUpgradeState.SUG_STATE_RESUME:
                    // RESUME to RESUME is the timer's retry path, just as in START.
                    if (setState == SoftwareUpgradeState.SUG_STATE_RESUME)
                    {
                        sendUpgradeMsg(setState);
                        UpgradeStateTimer.Start();
                    }
                    else if (setState == SoftwareUpgradeState.SUG_STATE_RUN)
                    {
                        UpgradeStateTimer.Stop();
                        modifyUpgradeState(setState);
                    }
                    else
                    {
                        if (Application.UseWaitCursor)
                        {
                            Application.UseWaitCursor = false;
                        }
                        Console.WriteLine("Unexpected {0} -> {1} ", upgradeState, setState);
                    }
                    break;

                case SoftwareUpgradeState.SUG_STATE_COMPLETE:
                    // Any request made while in COMPLETE drops back to UNKNOWN, which also stops
                    // the timer.
                    Console.WriteLine("Unexpected {0} -> {1} ", upgradeState, setState);
                    modifyUpgradeState(SoftwareUpgradeState.SUG_STATE_UNKNOWN);
                    break;
            }
            // This block runs for every request of COMPLETE, even one the switch rejected. For
            // example, in RESUME a COMPLETE request logs Unexpected, yet progress still goes to
            // 100, the state returns to UNKNOWN and the completion delegate fires.
            if (setState == SoftwareUpgradeState.SUG_STATE_COMPLETE)
            {
                if (updateProgress != null) updateProgress(100);
                if (updateInstallText != null) updateInstallText("upgrade_complete");
                modifyUpgradeState(SoftwareUpgradeState.SUG_STATE_UNKNOWN);
                if (theUpgradeCompleteDelegate != null) theUpgradeCompleteDelegate();
            }
        }
        /// <summary>
        /// Aborting is just a COMPLETE request. The block after the switch finishes it from any
        /// state.
        /// </summary>
        public void AbortUpgrade()
        {
            if (Application.UseWaitCursor)
            {
                Application.UseWaitCursor = false;
            }
            this.SetUpgradeState(SoftwareUpgradeState.SUG_STATE_COMPLETE);
        }


        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so this handler and the
        /// SetUpgradeState calls it makes run off the UI thread. The timer is stopped first, and it
        /// is restarted only if the state re-entered resends.
        /// </summary>
        void UpgradeTimerEvent(Object source, ElapsedEventArgs e)
        {
            Console.WriteLine("UpgradeTimer expired in state {0}", upgradeState);

            UpgradeStateTimer.Stop();
            StateTimerExpiraions++;

            // With a limit of 10, the 11th expiry aborts: the upgrade completes and the user is
            // told why.
            if (StateTimerExpiraions > 10)
            {
                SetUpgradeState(SoftwareUpgradeState.SUG_STATE_COMPLETE);
                MessageBox.Show("Excessive timeouts - aborting upgrade");
                return;
            }

            // Re-requesting the current state resends in START or RESUME and just stops the timer
            // in RUN. In PAUSE or UNKNOWN it is logged as Unexpected.
            SetUpgradeState(upgradeState);
        }
        /// <summary>
        /// This builds a control packet: 0xff, a fixed Int32, package id 77 and a control byte.
        /// Only START (resend) and RESUME (resume) are sent; any other state returns false and
        /// sends nothing.
        /// </summary>
        public bool sendUpgradeMsg(SoftwareUpgradeState state)
        {
            byte[] TxData = new byte[3000];
            TxData[0] = 0xff;
            // BitConverter writes the Int32 in the machine's byte order.
            Array.Copy(BitConverter.GetBytes(196617), 0, TxData, 1, 4);
            int payloadIdx = 0;
            TxData[5] = 77;	// 4D  pkg_id -- fileXfer control: resend, resume, cancel, blockSize
            if (state == SoftwareUpgradeState.SUG_STATE_RESUME)
            {
                TxData[6] = 1;	// upgdControlType_resume
            }
            else if (state == SoftwareUpgradeState.SUG_STATE_START)
            {
                TxData[6] = 0;	// upgdControlType_resend
            }
            else
            {
                return false;
            }
            // The index just past the last filled byte is passed, so only 7 of the 3000 bytes are
            // used.
            payloadIdx = 7;
            this.connected.pcktSend(TxData, payloadIdx);
            return true;
        }


        /// <summary>
        /// This uses the same header as sendUpgradeMsg, with package id 78 and five zero bytes, and
        /// passes 11. It is sent only when the user declines a new image.
        /// </summary>
        bool sendUpgradeStatusMsg()
        {
            byte[] TxData = new byte[3000];
            TxData[0] = 0xff;
            Array.Copy(BitConverter.GetBytes(196617), 0, TxData, 1, 4);
            int payloadIdx = 0;
            TxData[5] = 78; // 4E pkg_id -- Upgd Firmware Status
            TxData[6] = 0;  // not used
            TxData[7] = 0;  // not used
            TxData[8] = 0;  // not used
            TxData[9] = 0;  // not used
            TxData[10] = 0; // not used
            payloadIdx = 11;
            this.connected.pcktSend(TxData, payloadIdx);
            return true;
        }

        /// <summary>
        /// The layout read here is the type at byte 1, a little-endian-on-this-machine Int32 at
        /// bytes 2 to 5, then ASCII text from byte 6. The text ends at the first zero byte or at
        /// the buffer's end.
        /// </summary>
        bool handlePkgStatusMsg(byte[] RxMsg)
        {
            DialogResult dialogResult;
            string question;
            Int32 idx;
            string statusString;
            byte statusType = RxMsg[1];
            Int32 statusCookie = BitConverter.ToInt32(RxMsg, 2);
            // Do a sloppy strlen:
            for (idx = 0; idx < (RxMsg.Length-6); ++idx)
            {
                if (RxMsg[idx+6] == 0)
                    break;
            }
            // For bytes "v2.1" followed by 0 at offset 6, the loop stops with idx 4 and the string
            // is "v2.1". With no zero byte, the whole rest of the buffer is taken.
            statusString = System.Text.Encoding.ASCII.GetString(RxMsg, 6, idx);

            Console.WriteLine("Length: {3} statusType: {0} statusCookie: {1} statusString: {2}",
                statusType, statusCookie, statusString, RxMsg.Length);
            // Types 0, 2 and 3 finish the upgrade and return false, so msgHandler reports that no
            // more messages follow. Types 1 and 4, and unknown types, return true.
            switch (statusType)
            {
                case 2:
                    {   // UpgdStatusType_noServer
                        SetUpgradeState(SoftwareUpgradeState.SUG_STATE_COMPLETE);
                        if (reconnect != null)
                        {
                            // The upgrade is completed before reconnecting, so the state is
                            // UNKNOWN when the callback runs.
                            reconnect();
                        }
                        return false;
                    }
                case 0:
                    {   // UpgdStatusType_newImage
                        SetUpgradeState(SoftwareUpgradeState.SUG_STATE_COMPLETE);
                        return false;
                    }
                case 3:
                    {   // UpgdStatusType_error
                        Console.WriteLine("Upgrade complete with error: {0}", statusString);
                        SetUpgradeState(SoftwareUpgradeState.SUG_STATE_COMPLETE);
                        MessageBox.Show(statusString);
                        return false;
                    }
                case 1:
                    {   // UpgdStatusType_haveNewImage
                        dialogResult = DialogResult.None;
                        totalTxBlockCount = 0;
                        // Here the cookie is treated as a byte count. For a cookie of 2621440,
                        // totalMB is 2.50 and totalDownloadBlocks is 2621440 / 1300 = 2016 after
                        // integer truncation.
                        totalDownloadBlocks = statusCookie / 1300;
                        float totalMB = (float)statusCookie / 1048576f;
                        question = string.Format("Upgrade {0} requires download of {1} MB. Proceed?",
                            statusString, totalMB.ToString("0.00"));
                        // The upgrade pauses before the dialog opens. PAUSE is accepted only from
                        // RUN, so from any other state this request is logged and ignored.
                        SetUpgradeState(SoftwareUpgradeState.SUG_STATE_PAUSE);
                        if ((_windowParent != null) && (_windowParent.InvokeRequired))
                        {
                            
                            // Invoke is synchronous, so dialogResult is set before the check below
                            // reads it. TopMost is raised only while the dialog is open, to keep
                            // it in front.
                            _windowParent.Invoke(new MethodInvoker(() =>
                            {
                                _windowParent.TopMost = true;
                                dialogResult = MessageBox.Show(_windowParent,
                                    question, StringResources.STR_Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                _windowParent.TopMost = false;
                            }));
                        }
                        else
                        {
                            if (_windowParent != null) _windowParent.TopMost = true;
                            // A null owner shows the dialog without an owner window.
                            dialogResult = MessageBox.Show(_windowParent,
                                    question, StringResources.STR_Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (_windowParent != null) _windowParent.TopMost = false;
                        }
                        // Yes moves to RESUME, which sends the resume request and starts the
                        // timer. No tells the device with a status packet and then completes.
                        if (dialogResult == DialogResult.Yes)
                        {
                            SetUpgradeState(SoftwareUpgradeState.SUG_STATE_RESUME);
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            sendUpgradeStatusMsg();
                            SetUpgradeState(SoftwareUpgradeState.SUG_STATE_COMPLETE);
                        }
                    }
                    break;

                case 4:
                    {   // UpgdStatusType_genericString
                        if (updateInstallText != null) updateInstallText(statusString);
                        // When installation begins, the bar jumps to 100, since the download part
                        // is over.
                        if (statusString.Contains("upgrade_begininstall"))
                        {
                            if (updateProgress != null) updateProgress(100);
                        }
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// process messages from the speedlane.
        /// </summary>
        /// <param name="packet"></param>
        /// <returns>true if message could have a subsequent file transfer message,false if there won't be anymore messages.</returns>
        public bool msgHandler(ProtoStateMachine packet)
        {
            bool RetBool = true;
            byte[] MsgData = new byte[3000];
            // The received bytes are copied into a 3000-byte buffer, which handlePkgStatusMsg
            // indexes directly.
            packet.GetRxData(ref MsgData, packet.GetRxBytes);
            if (packet.GetPacketId == 78) // 4E -- Upgd Firmware Status
            {
                RetBool = handlePkgStatusMsg(MsgData);
            }
            else
            {
                // Any packet other than a status packet ends handling: the wait cursor is cleared
                // and false is returned.
                if (Application.UseWaitCursor)
                {
                    Application.UseWaitCursor = false;
                }
                RetBool = false;
            }
            return RetBool;
        }
        /// <summary>
        /// The zero check keeps the division safe before a new-image status has set the total. For
        /// 2016 total blocks, the 504th call reports 504 * 100 / 2016 = 25.
        /// </summary>
        public void incrementTotalBlocks()
        {
            totalTxBlockCount++;
            if ((updateProgress != null) && (totalDownloadBlocks > 0))
            {
                Int32 downloadPercentage = (totalTxBlockCount * 100) / totalDownloadBlocks;
                updateProgress(downloadPercentage);
            }
        }
        /// <summary>
        /// Only the first call after START or RESUME makes the transition, which also stops the
        /// retry timer. Later calls while in RUN do nothing.
        /// </summary>
        public void fileTransferRun()
        {
            if (upgradeState != SoftwareUpgradeState.SUG_STATE_RUN)
            {
                SetUpgradeState(SoftwareUpgradeState.SUG_STATE_RUN);
            }
        }
        public SpeedlaneUpgrade(radarCommClassThd connected, MyMethodInvoker doReconnect, updateDownloadProgressDelegate updateProgress,
            UpgradeCompleteDelegate completeDelegate, updateInstallStatusTextDelegate updateInstallText)
        {
            this.connected = connected;
            reconnect = doReconnect;
            this.updateProgress = updateProgress;
            this.updateInstallText = updateInstallText;
            // The retry interval equals the link's write timeout. The timer is created stopped and
            // runs only once SetUpgradeState starts it.
            this.UpgradeStateTimer = new System.Timers.Timer(connected.WriteTimeout);
            UpgradeStateTimer.Elapsed += new ElapsedEventHandler(UpgradeTimerEvent);
            theUpgradeCompleteDelegate = completeDelegate;
        }
        /// <summary>
        /// This adds the form used to own and marshal the confirmation dialog. Everything else is
        /// set up by the other constructor.
        /// </summary>
        public SpeedlaneUpgrade(radarCommClassThd connected, MyMethodInvoker doReconnect, updateDownloadProgressDelegate updateProgress,
            UpgradeCompleteDelegate completeDelegate, updateInstallStatusTextDelegate updateInstallText, Form windowParent)
            : this(connected,doReconnect,updateProgress,completeDelegate,updateInstallText)
        {
            _windowParent = windowParent;
        }
    }
}
