/*
 * Repairs record timestamps that fall at or before a fixed threshold date by shifting them all by
 * one offset. setupForm collects and sorts those records and decides whether the file's creation
 * time, parsed from its name, may be used; the user then picks that time or a manual one. The
 * offset moves the last collected record onto the chosen time, so the records keep their spacing.
 * OK applies the shift through AllDone, Prevue lists it without changing anything, and ApplyNewSet
 * repeats the shift on another set with the mode already chosen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;
using System.Threading;
using System.Text;

using BelsaRio.Models;
using System.Globalization;

namespace BelsaRio.StatsAnalyzer
{
    public partial class fixRecordDateForm : Form
    {
        private DateTime _fileCreationTime;
        private string _filename;
        private recSetInFlash[] _recs;
        /// <summary>
        /// Only the records at or before _thresholdDt, sorted by setupForm; these are the ones
        /// shifted.
        /// </summary>
        List<recSetInFlash.record> _allrecdt;
        private DateTime _thresholdDt;
        private DateTime _fileCreateDateTime;
        /// <summary>
        /// False when setupForm found no record at or before the threshold.
        /// </summary>
        private bool _needFix;

        public fixRecordDateForm(recSetInFlash[] recs, string filename)
        {
            InitializeComponent();
            this.Text = "Fix Date/Time of records";

            radioButtonUseFileDT.Checked = true;
            _filename = filename;

            _recs = recs;
            _needFix = setupForm();
            buttonOk.Click += buttonOk_Click;
            buttonPrevue.Click += buttonPrevue_Click;
        }

        #region Prevue date time fix result

        /// <summary>
        /// Computes the same offset and selection as AllDone and lists old and new times in a
        /// non-modal window, leaving the records unchanged.
        /// </summary>
        private void buttonPrevue_Click(object sender, EventArgs e)
        {
            Form frm = new Form();
            frm.Size = new System.Drawing.Size(450, 550);
            TextBox tb = new TextBox();
            tb.Dock = DockStyle.Fill;
            tb.Multiline = true;
            tb.ScrollBars = ScrollBars.Vertical;
            frm.Controls.Add(tb);
            long onesecondstick;
            DateTime lastdt = _allrecdt[_allrecdt.Count - 1].dt;
            StringBuilder strb = new StringBuilder(_allrecdt.Count * 2);

            onesecondstick = getStepForwardTicks(lastdt);
            for (int i = 0; i < _allrecdt.Count; i++)
            {
                var rec = _allrecdt[i];
                if (rec.dt.CompareTo(_thresholdDt) <= 0)
                {
                    var newdt = rec.dt.AddTicks(onesecondstick);
                    strb.AppendLine(rec.dt + "\t----->\t" + newdt);
                }
            }
            tb.AppendText(strb.ToString());
            frm.Show();
            frm.BringToFront();
        }
        #endregion

        public bool isFixRequired
        {
            get { return _needFix; }
        }

        /// <summary>
        /// The offset is target minus last record: if the last old record reads 00:10 and the
        /// target is 14:30 the same day, a record at 00:05 moves to 14:25.
        /// </summary>
        private long getStepForwardTicks(DateTime lastdt)
        {
            long onesecondstick;

            if (isAutoFixDateTime)
            {
                onesecondstick = _fileCreateDateTime.Ticks - lastdt.Ticks;
            }
            else if (isManualSelectDateTime)
            {
                onesecondstick = getManualDateTime.Ticks - lastdt.Ticks;
            }
            else
            {
                // Reached only when neither radio button is checked.
                throw new Exception("Cannot handle case where date time fix is not auto and not manual");
            }
            return onesecondstick;
        }

        private void AllDone()
        {
            long onesecondstick;

            DateTime lastdt = _allrecdt[_allrecdt.Count - 1].dt;
            onesecondstick = getStepForwardTicks(lastdt);

            for (int i = 0; i < _allrecdt.Count; i++)
            {
                var rec = _allrecdt[i];
                if (rec.dt.CompareTo(_thresholdDt) <= 0)
                {
                    // The changed record is written back into _allrecdt, after which each set
                    // recomputes its start and end times.
                    rec.dt = rec.dt.AddTicks(onesecondstick);
                    _allrecdt[i] = rec;
                }
            }

            foreach (var rset in _recs)
            {
                rset.UpdateStartEndDT();
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            AllDone();
        }

        /// <summary>
        /// Static check usable before building the form; it tests strictly before the threshold and
        /// stops at the first match.
        /// </summary>
        public static bool NeedDateFix(recSetInFlash[] recs)
        {
            DateTime threshold = new DateTime(1972, 1, 1);
            foreach (var rset in recs)
            {
                foreach (var rec in rset.reclist)
                {
                    if (rec.dt < threshold)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the mode and manual time already chosen in this dialog and applies the shift at
        /// once without showing the form.
        /// </summary>
        public void ApplyNewSet(recSetInFlash[] recs)
        {
            _recs = recs;
            _needFix = setupForm();
            if (_needFix)
            {
                AllDone();
            }
        }

        private bool setupForm()
        {
            _allrecdt = new List<recSetInFlash.record>();
            bool hasBox = false;
            bool allBox = true;
            _thresholdDt = new DateTime(1972, 1, 1);
            foreach (var rset in _recs)
            {
                foreach (var rec in rset.reclist)
                {
                    if (rec.dt.CompareTo(_thresholdDt) <= 0)
                    {
                        hasBox = true;
                        _allrecdt.Add(rec);
                    }
                    else
                    {
                        allBox = false;
                    }
                }
            }
            if (!hasBox)
            {
                return false;
            }

            // Auto fix needs every record to be old and the file name to parse; a single record
            // past the threshold disables it.
            bool isFileNameCreateTimeValid = allBox;
            if (!ExtractCreatingTimeFromFilename(_filename, out _fileCreateDateTime))
            {
                isFileNameCreateTimeValid = false;
            }
            _allrecdt.Sort();

            // default way
            this.setSuggestedDateTime = _fileCreateDateTime;

            // True disables the file-time option and switches to manual selection.
            this.disallowAutoFix = !isFileNameCreateTimeValid;
            return true;
        }

        public bool isAutoFixDateTime
        {
            get { return radioButtonUseFileDT.Checked; }
        }
        public bool isManualSelectDateTime
        {
            get { return radioButtonManuallySelect.Checked; }
        }
        public DateTime getManualDateTime
        {
            get { return dateTimePickerManualSelection.Value; }
        }

        public DateTime setSuggestedDateTime
        {
            // Shows day name, month, day, year and 12-hour time with AM or PM.
            set { labelSuggestedDateTime.Text = string.Format("{0:ddd, MMM dd, yyyy hh:mm:ss tt}", value); }
        }

        public bool disallowAutoFix
        {
            set
            {
                // Passing true selects manual; passing false keeps the user's choice, so a set
                // applied after the dialog uses the same mode.
                if (value)
                    radioButtonManuallySelect.Checked = true;
                radioButtonUseFileDT.Enabled = !value;
                if (!radioButtonUseFileDT.Enabled)
                {
                    labelSuggestedDateTime.Visible = false;
                }
            }
        }

        private bool ExtractCreatingTimeFromFilename(string filename, out DateTime dt)
        {
            dt = default(DateTime);
            // The name without folder is split on '-' and '.'; for "a-b-C.d" the tokens are a, b,
            // C and d, and the third, C, is parsed.
            string[] tokens = Path.GetFileName(filename).Split('-', '.');

            string DateText;
            if (tokens.Length > 2)
            {
                DateText = tokens[2];
                try
                {
                    // The current culture supplies the day and month names and the AM/PM text the
                    // pattern expects; any parse failure returns false.
                    CultureInfo format = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);
                    dt = DateTime.ParseExact(DateText, "ddd MMM dd yyyy hh mm tt", format, DateTimeStyles.AllowInnerWhite );
                    return true;
                }
                catch { return false; }
            }
            else
            {
                return false;
            }
        }
    }
}
