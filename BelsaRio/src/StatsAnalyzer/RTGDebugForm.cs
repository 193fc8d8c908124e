using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    public partial class RTGDebugForm : Form
    {
        readonly object _lock = new object();

        FileStream debugFileStream;
        BufferedStream bufferStream;

        Queue<uint> targetDataQueue = new Queue<uint>();
        
        System.Timers.Timer dequeuTimer = new System.Timers.Timer();
        
        int maxChar = 40000;
        StringBuilder stringBuilder;
        
        byte debugRecordHeaderType;
        ulong debugCycleNumber;

        bool shouldUpdateTextbox = false;

        public RTGDebugForm(string filename, int radarNo)
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // store each dequeued cycleNumber into the string builder
            stringBuilder = new StringBuilder(maxChar);

            debugFileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            bufferStream = new BufferedStream(debugFileStream, 4096000);
            this.FormClosing += RTGDebug_FormClosing;

            this.Text = (String.Format("RTG Debug (Radar {0})", radarNo));

            // this timer is used to fix the problem that the peak plot radar debug record seems to be a bit delayed than the SPDProc debug record
            // instead of immediately printing out the cycle output, we will enqueue the cycle num to this queue
            // every 300 ms, the queued peak plot debug records will pop out from queue and try to match their cycle with the SPD debug record
            // in this way, we will tolerant about 300ms delay from the peak plot debug record
            dequeuTimer.Interval = 300;
            dequeuTimer.Elapsed += DequeuTimer_Elapsed;
            dequeuTimer.Enabled = true;
            dequeuTimer.Start();

            // grab the first debug record in this file
            GetNextValidDebugRecord();
        }

        #region RTG Debug File Functions
        // tic mark target data and enqueue it
        // don't do anything else here, return asap to save the processing time
        public void QTargetsForDebug(uint currentCycle)
        {
            lock (targetDataQueue)
            {
                // Skips a cycle queued twice within one 300 ms tick.
                if (!targetDataQueue.Contains(currentCycle))
                {
                    targetDataQueue.Enqueue(currentCycle);
                }
            }
        }

        private void DequeuTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (targetDataQueue)
            {
                while (targetDataQueue.Count > 0)
                {
                    uint cycle = targetDataQueue.Dequeue();
                    // Runs on a timer thread while the queue lock is held, so callers of
                    // QTargetsForDebug wait for any file reads done here.
                    PrintDebugRecord(cycle);
                }
            }
        }

        public void GetNextValidDebugRecord()
        {
            if (debugFileStream == null)
                return;

            byte[] data = new byte[1024];
            UInt16 debugRecordLength = 0;

            do
            {
                // Header is 11 bytes (1 + 2 + 8): type at offset 0, total record length at 1,
                // cycle number at 3. The length counts the header, so the payload is length minus
                // 11.
                int dataLength = sizeof(byte) + sizeof(UInt16) + sizeof(UInt64);
                int headerRead = bufferStream?.Read(data, 0, dataLength) ?? 0;
                if (headerRead < dataLength)
                {
                    debugRecordHeaderType = 0;
                    break;
                }

                debugRecordHeaderType = data[0];
                debugRecordLength = BitConverter.ToUInt16(data, 1);
                debugCycleNumber = BitConverter.ToUInt64(data, 3);

                // A header-only or zero-length record has no text. The continue goes to the while
                // test, so another header is read only when this type is neither 0 nor 26.
                if (debugRecordLength == 0 || debugRecordLength <= dataLength)
                    continue;
                if (debugRecordLength > data.Length)
                    Array.Resize(ref data, debugRecordLength);
                try
                {
                    // data grows to hold a record longer than 1024 bytes, so the whole payload
                    // is read before the next header.
                    bufferStream?.Read(data, dataLength, debugRecordLength - dataLength);
                }
                catch (ArgumentException)
                {
                    // break out of this loop in case of an overflow exception
                    break;
                }

                if (debugRecordHeaderType != 0 && debugRecordHeaderType != 26)
                    continue;

                // A multiline TextBox breaks lines only on CRLF, so lone LF is widened to CRLF.
                string cleanup = Regex.Replace(new string(Encoding.ASCII.GetChars(data.Skip(dataLength).Take(debugRecordLength - dataLength).ToArray())), @"(?<!\r)\n", "\r\n");

                // store each dequeued cycleNumber into the string builder and out to tb
                stringBuilder.AppendLine(String.Format("************ Cycle: {0} ************", debugCycleNumber));
                stringBuilder.AppendLine(cleanup);

                // remove oldest characters so to avoid potential UI hang due to too many characters in the buffer
                if (stringBuilder.Length > maxChar)
                    stringBuilder.Remove(0, (stringBuilder.Length - maxChar));

                shouldUpdateTextbox = true;

                break;
            } while (debugRecordHeaderType != 0 && debugRecordHeaderType != 26);
        }

        public void PrintDebugRecord(uint currentCycle)
        {
            if (debugFileStream == null)
                return;

            // Text shows only for a type-26 record, and only once the played cycle is past the
            // record's cycle. Otherwise the record stays pending and the queued cycle is dropped.
            if (debugRecordHeaderType == 26 && currentCycle >= (debugCycleNumber + 1))
            {
                // The snapshot holds the record read ahead earlier. The read at the next line
                // appends the following record, which shows on a later match.
                string strToUpdate = stringBuilder?.ToString();
                CheckAndUpdateTextboxIfNeeded(strToUpdate);
                GetNextValidDebugRecord();
            }
        }
        #endregion

        #region private functions
        private void CheckAndUpdateTextboxIfNeeded(string updateStr)
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (this.textboxRTGDebug.InvokeRequired)
            {
                // BeginInvoke does not block the timer thread, which still holds the queue lock.
                this.textboxRTGDebug.BeginInvoke(new MethodInvoker(() => {
                    CheckAndUpdateTextboxIfNeeded(updateStr);
                }));
                return;
            }

            if (shouldUpdateTextbox)
            {
                this.textboxRTGDebug.Text = updateStr;
                // move cursor to the end of string
                this.textboxRTGDebug.SelectionStart = textboxRTGDebug?.Text.Length > 0 ? textboxRTGDebug.Text.Length : 0;
                shouldUpdateTextbox = false;
            }
            // Scrolls even when no new text was set.
            this.textboxRTGDebug.ScrollToCaret();
            this.textboxRTGDebug.Update();
        }
        #endregion

        #region Event handlers
        private void RTGDebug_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (debugFileStream != null)
            {
                debugFileStream.Close();
                // Null makes PrintDebugRecord and GetNextValidDebugRecord return early on any
                // later tick.
                debugFileStream = null;
                bufferStream.Close();
            }

            // The title set in the constructor picks the saved layout. Only radars 0 and 1 are
            // saved or restored, and the title text must match exactly.
            if (this.Text.Equals("RTG Debug (Radar 0)"))
            {
                BelsaRio.Models.StatsAnalyzerConfig.RTGDebugForm_Radar0 = PeakPlot_RTGDebug_RegistryKeyHelper.GenRegistryKeyStringForLocationSize(this.Location, this.Size);
            }
            else if (this.Text.Equals("RTG Debug (Radar 1)"))
            {
                BelsaRio.Models.StatsAnalyzerConfig.RTGDebugForm_Radar1 = PeakPlot_RTGDebug_RegistryKeyHelper.GenRegistryKeyStringForLocationSize(this.Location, this.Size);
            }
        }

        private void RTGDebugForm_Load(object sender, EventArgs e)
        {
            LoadFormConfiguration();
        }

        private void LoadFormConfiguration()
        {
            string configStr = null;

            if (this.Text.Equals("RTG Debug (Radar 0)"))
            {
                configStr = BelsaRio.Models.StatsAnalyzerConfig.RTGDebugForm_Radar0;
            }
            else if (this.Text.Equals("RTG Debug (Radar 1)"))
            {
                configStr = BelsaRio.Models.StatsAnalyzerConfig.RTGDebugForm_Radar1;
            }

            if (!String.IsNullOrEmpty(configStr))
            {
                System.Console.WriteLine($"{this.Text}: {configStr}");
                
                this.Location = PeakPlot_RTGDebug_RegistryKeyHelper.GetLocationFromRegistryString(configStr, this.Location);
                this.Size = PeakPlot_RTGDebug_RegistryKeyHelper.GetSizeFromRegistryString(configStr, this.Size);
            }
        }
        #endregion
    }
}
