/*
 * Draws a strip chart of radar targets. Each target is a plot with a list of x/y points, drawn on
 * the Paper picture box between an x window (xaxismax on the left to xaxis0 at the origin, in
 * ticks) and a y window (yMin..yMax) that can be zoomed and scrolled. A caller gets an opaque
 * handle from AddTarget, feeds points with AddDataToTarget and marks the plot finished with
 * EndTarget. DrawChart later returns finished plots that have scrolled off to freePlots, and
 * AddTarget reuses them. Lanes are horizontal bands set by InitLanes, by a click-driven state
 * machine in Paper_MouseMove and Paper_MouseClick, or by the lane dialog, and changes are reported
 * through lanesChanged. A UI timer repaints Paper, while Form1_Paint draws the y scale on the
 * control surface; the series dictionary and the histogram list are both guarded by lock(series).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Diagnostics;

using ChartRecorder.Properties;

namespace ChartRecorder {
    public partial class ChartRec : Control {
        /// <summary>
        /// Form1_Paint, Paper_Paint and DrawChart all use this one stopwatch and each one resets it
        /// first, so each profiler figure covers only the work since the latest Reset.
        /// </summary>
        protected Stopwatch profilerStopWatch = new Stopwatch();
        private Stopwatch chartRepaintStopWatch = new Stopwatch();
        /// <summary>
        /// Microseconds, computed as ElapsedTicks × 1,000,000 / Stopwatch.Frequency; for example
        /// 30,000 ticks at a 10 MHz frequency gives 3,000 µs.
        /// </summary>
        private long profDrawChartUS, profDrawYAxisUS; // profiler vars

        /// <summary>
        /// Opened by a right click on Paper and by the hamburger button; the constructor fills its
        /// items.
        /// </summary>
        private ContextMenuStrip mnu = new ContextMenuStrip();
        /// <summary>
        /// Paper_MouseMove sets this while a define or zoom state is active, and Paper_MouseClick
        /// clears it; DrawGrid draws tmplane's two boundary lines only while it is true.
        /// </summary>
        private bool drawTempLane = false;
        /// <summary>
        /// Set by InitLanes; a new lane whose stop distance is above this is refused, and
        /// LaneSetupFrm is given the same limit.
        /// </summary>
        private double _maxConfigurableRange;

        /// <summary>
        /// DEFINESTART then DEFINEEND place the two edges of a new lane, and ZOOMSTART then ZOOMEND
        /// place the two edges of a y zoom band. In NONE a left click raises chartClicked instead.
        /// </summary>
        enum defineLaneStatesEnum {
            NONE, DEFINESTART, DEFINEEND, ZOOMSTART, ZOOMEND
        };

        /// <summary>
        /// Advanced by Paper_MouseClick, reset to NONE at the end of each sequence or by
        /// SetDefineLaneStateToNone.
        /// </summary>
        private defineLaneStatesEnum defineLaneState = defineLaneStatesEnum.NONE;

        private ToolStripMenuItem mnuLaneStart = new ToolStripMenuItem("Define New Lane");
        private ToolStripMenuItem mnuLaneEditLanes = new ToolStripMenuItem("Edit Lane(s)...");
        private ToolStripMenuItem mnuRenumberLanes = new ToolStripMenuItem("Re-Number Lanes...");
        private ToolStripMenuItem mnuLaneDelAllLanes = new ToolStripMenuItem("Delete All Lanes");
        private ToolStripSeparator separator = new ToolStripSeparator();
        private ToolStripMenuItem mnuZoomInYaxis = new ToolStripMenuItem("Zoom In Y Axis");
        private ToolStripMenuItem mnuZoomExtentYaxis = new ToolStripMenuItem("Zoom Out Y Axis to Extent");
        private ToolStripMenuItem mnuOriginAtCenter = new ToolStripMenuItem("Allow Bi-Directional Traffic");
        /// <summary>
        /// Lane definitions shared with LaneSetupFrm, LaneChange and the lanesChanged listeners,
        /// which all get this same instance.
        /// </summary>
        private Lanes lanes = new Lanes();
        /// <summary>
        /// Scratch lane used both for a lane being defined and for a zoom band; it is replaced each
        /// time one of those sequences starts.
        /// </summary>
        private lanedef tmplane = new lanedef();
        /// <summary>
        /// Set by InitLanes; when it is below 1, Paper_MouseMove rounds the previewed edges to one
        /// decimal instead of to whole numbers.
        /// </summary>
        private double _laneIncrement = 1;
        /// <summary>
        /// With the default of 128, the table in DrawGrid and DrawScaleY gives 16 horizontal
        /// divisions.
        /// </summary>
        private float yMax = 128;
        /// <summary>
        /// Left edge of the x window in ticks; xaxis0 is the right edge at the origin. With the
        /// default tick the constructor shows |−350 × 0.00625| = 2.1875 seconds in the text box.
        /// </summary>
        private int xaxismax = -350;
        /// <summary>
        /// Seconds per x tick, used to convert between the seconds typed in the text box and the
        /// ticks of the x window.
        /// </summary>
        private float _xaxistick_sec = 0.00625F;
        /// <summary>
        /// Magnitude that MagToRSSBars maps to one filled bar; each doubling adds one more bar.
        /// </summary>
        private int _magForOneRSSBar = 32;
        /// <summary>
        /// Width in pixels of the grey strip to the right of Paper, where DrawScaleY writes the y
        /// labels.
        /// </summary>
        private float scaleWidth = 30;
        /// <summary>
        /// Snow field: one entry per distinct y value rounded to 0.1, with the x field holding how
        /// many times that value was added.
        /// </summary>
        private List<dataArray> histogramYaxis = new List<dataArray>(500);
        /// <summary>
        /// The constructor copies this into the timer interval once; the setter below only stores
        /// the value.
        /// </summary>
        private int _targetRefreshRateMs = 100;
        private bool _rssAsBars = true;
        private bool _autoDelOldTgts = true;
        private ToolTip mouseToolTip = new ToolTip();
        private bool _showMultipointTargets = true;
        private bool _showRealPeaks = true;
        // Save the Maximum Range
        private float yaxisMaxSave = 128;

        /// <summary>
        /// Raised from Paper_MouseClick with the first point's x and the plot's radar number when
        /// the click falls inside the plot's magnitude label box.
        /// </summary>
        public delegate void TargetClick(int tgid, int rdrnum);
        public event TargetClick targetClick;

        /// <summary>
        /// Raised from a left click while no lane or zoom sequence is active, with the clicked x
        /// converted to ticks.
        /// </summary>
        public delegate void ChartClick(int timestamp);
        public event ChartClick chartClicked;

        /// <summary>
        /// doSave is true once lanes are accepted (deleted, renumbered, saved, or added without
        /// overlap) and false when the lane dialog is cancelled.
        /// </summary>
        public delegate void LanesChanged(Lanes lanes, bool doSave);
        public event LanesChanged lanesChanged;

        /// <summary>
        /// Plots on the chart, keyed by plotkey; removed plots move to freePlots so AddTarget can
        /// reuse the objects and their keys.
        /// </summary>
        Dictionary<long, plot> series = new Dictionary<long, plot>();
        List<plot> freePlots = new List<plot>();
        
        /// <summary>
        /// Legends that will be diplayed on the chart; e.g. the vehicle 'profile'.
        /// </summary>
        ArrayList legends = new ArrayList(10);

        Font font = new Font("Microsoft Sans Serif", 6);
        SolidBrush textColor = new SolidBrush(Color.Silver);
        SolidBrush blackBrush = new SolidBrush(Color.Black);
        SolidBrush whiteBrush = new SolidBrush(Color.White);
        Pen penGray = new Pen(Color.Silver);
        Pen penDkGray = new Pen(Color.DarkGray);
        Pen penDashGray = new Pen(Color.Silver);
        Pen penBlack = new Pen(Color.Black);
        FontFamily lgndfont = new FontFamily(GenericFontFamilies.SansSerif);
        Color lgndcolor = Color.LightSeaGreen;

        /// <summary>
        /// Vertical text direction, so the x scale numbers in DrawGrid run up the grid lines.
        /// </summary>
        StringFormat drawXscaleFormat = new StringFormat(StringFormatFlags.DirectionVertical);

        /// <summary>
        /// Reused buffer for one plot's line segments in DrawChart; it is cleared before each plot.
        /// </summary>
        List<Point> points = new List<Point>(2048);

        public ChartRec() {
            // The designer fields must exist before anything below touches Paper, the buttons or
            // the text box.
            InitializeComponent();

            // The scroll buttons and scroll bar stay hidden until a zoom narrows the y window.
            ZoomIsOff();

            Paper.MouseMove += Paper_MouseMove;

            // Double buffering and full repaint on resize apply to this control's own surface,
            // where the y scale is drawn; Paper is a separate child control.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);

            // Must run before InitGlobals, which parses this text through ReadXaxisTimeBox to set
            // xaxismax.
            textBoxXAxisUserVal.Text = Math.Abs(xaxismax * _xaxistick_sec).ToString();
            
            // Resets the scroll flags, computes axisorigin_px from Paper's width and sets the left
            // edge of the x window from the text box.
            InitGlobals();

            scrollDownButton.MouseDown += scrollDownButton_MouseDown;
            scrollDownButton.MouseUp += scrollDownButton_MouseUp;
            scrollUpButton.MouseDown += scrollUpButton_MouseDown;
            scrollUpButton.MouseUp += scrollUpButton_MouseUp;

            // The 40-pixel height matches the 40-pixel offset Paper_Resize uses to place the
            // scroll-down button at Paper's bottom edge.
            scrollUpButton.Size = new Size(40, 40);
            scrollDownButton.Size = new Size(40, 40);
            Paper.MouseClick += Paper_MouseClick;
            // The designer also attaches Paper_MouseDown, so each press runs it twice; it only
            // assigns fields, so the second run sets the same values.
            Paper.MouseDown += Paper_MouseDown;
            // Recomputes the origin pixel and moves the overlay buttons whenever Paper changes
            // size.
            Paper.Resize += Paper_Resize;
            // Scaled to the window's font, the Paper is resized before the buttons on it are scaled; its layout comes after.
            Paper.Layout += (s, e) => Paper_Resize(s, e);
            // Each menu item gets its own handler; the zoom-in item starts the two-click ZOOMSTART
            // sequence.
            mnuLaneStart.Click += mnuLaneStart_Click;
            mnuLaneEditLanes.Click += mnuLaneEdit_Click;
            mnuRenumberLanes.Click += mnuRenumberLanes_Click;
            mnuLaneDelAllLanes.Click += mnuLaneDelAllLanes_Click;
            mnuZoomInYaxis.Click += mnuZoomYaxis_Click;
            mnuZoomExtentYaxis.Click += mnuZoomExtentYaxis_Click;
            mnuOriginAtCenter.Click += mnuOriginAtCenter_Click;

            // Name will be used as a key when toggling
            mnuOriginAtCenter.Name = "origAtCenter";

            // The separator splits the lane commands from the y-axis zoom and bidirectional
            // commands.
            mnu.Items.AddRange(new ToolStripItem[] {this.mnuLaneStart, this.mnuLaneEditLanes, mnuRenumberLanes, mnuLaneDelAllLanes,
                               this.separator, this.mnuZoomInYaxis, mnuZoomExtentYaxis, mnuOriginAtCenter});

            // A Windows Forms timer raises Tick on the UI thread, so TimerOnTick can change the y
            // window and repaint Paper without Invoke.
            timer = new System.Windows.Forms.Timer();
            timer.Tick += TimerOnTick;
            timer.Interval = _targetRefreshRateMs;
            timer.Enabled = true;
            timer.Start();

            chartRepaintStopWatch.Reset();
            chartRepaintStopWatch.Start();

            // The scroll bar is docked on the control's right edge, next to the scale strip, and
            // stays hidden until a zoom shows it.
            Controls.Add(vScrollBar1);
            // With LargeChange 1 the highest value a user can reach on the bar equals Maximum,
            // which matches the value formula used on every zoom and scroll.
            vScrollBar1.LargeChange = 1;
            vScrollBar1.Visible = false;
            vScrollBar1.Dock = DockStyle.Right;
            Paper.MouseWheel += Paper_MouseWheel;
        }

        /// <summary>
        /// Moves the y window by one unit per wheel notch and keeps its width: up while yMax + 1
        /// stays at or below yaxisMaxSave, down while yMin − 1 stays at or above 0. For example a
        /// window of 20..60 becomes 21..61 on one notch up.
        /// </summary>
        private void Paper_MouseWheel(object sender, MouseEventArgs e)
        {
            Console.WriteLine("");
            if (e.Delta > 0)
            {
                Console.WriteLine("Testing wheel event up");
                // The integer cast makes the test work on whole units; with yMax 127.4 and a limit
                // of 128, 128 is not below 128, so the equality branch runs instead.
                if ((int)yMax + 1 < yaxisMaxSave)
                {
                    yMax += 1;
                    yMin += 1;
                }
                else if((int)yMax + 1 == yaxisMaxSave)
                {
                    // At the top the ends are rounded to whole numbers: 127.4 + 1 rounds to 128
                    // and 87.4 + 1 rounds to 88, so the window stops exactly on the limit.
                    yMax = (int)Math.Round(yMax + 1F);
                    yMin = (int)Math.Round(yMin + 1F);
                }


                // Bar value equals Maximum − yMin, clamped at 0, so value 0 is the highest window.
                // With a limit of 128 and a window of 20..60, Maximum is 88 and the value is 68.
                vScrollBar1.Value = (int)(vScrollBar1.Maximum - yMin) > 0 ? (int)(vScrollBar1.Maximum - yMin) : 0;
                Console.WriteLine(String.Format("ScrollBar Value: {0}, Maximum: {1}, Minimum: {2}, YMax:{3}, YMin:{4}", vScrollBar1.Value, vScrollBar1.Maximum, vScrollBar1.Minimum, yMax, yMin));

                // Invalidate without arguments does not repaint child controls, so this redraws
                // only the y scale; Paper catches up on the next timer tick.
                Invalidate();

            }
            else
            {
                Console.WriteLine("Testing wheel event down");
                // Scrolling down stops once yMin would drop below 0; yMin − 1 equal to 0 takes the
                // rounding branch so the window ends on whole units.
                if((int)yMin - 1 > 0)
                {
                    yMax -= 1;
                    yMin -= 1;
                }
                else if ((int)yMin - 1 == 0)
                {
                    yMax = (int)Math.Round(yMax - 1F);
                    yMin = (int)Math.Round(yMin - 1F);
                }
                vScrollBar1.Value = (int)(vScrollBar1.Maximum - Math.Abs(yMin)) > 0 ? (int)(vScrollBar1.Maximum - Math.Abs(yMin)) : 0;
                Console.WriteLine(String.Format("ScrollBar Value: {0}, Maximum: {1}, Minimum: {2}, YMax:{3}, YMin:{4}", vScrollBar1.Value, vScrollBar1.Maximum, vScrollBar1.Minimum, yMax, yMin));
                Invalidate();
            }

            Console.WriteLine(String.Format("Grid Top: {0}, Grid Bot: {1}", gridTop, gridBot));
            Console.WriteLine(String.Format("ScrollBar Height: {0}, Height: {1}", vScrollBar1.Height, this.Paper.Height));
        }
        /// <summary>
        /// Moves the y window by the difference between the old and new bar values. A lower value
        /// means a higher window, matching value = Maximum − yMin; for example going from 68 to 65
        /// raises both ends by 3.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            bool shouldUpdatePaper = false;

            // Moving up
            if (e.OldValue > e.NewValue)
            {
                yMax = yMax + (e.OldValue - e.NewValue);
                yMin = yMin + (e.OldValue - e.NewValue);
                shouldUpdatePaper = true;
                Invalidate();
            }
            else
            {
                yMax = yMax - (e.NewValue - e.OldValue);
                yMin = yMin - (e.NewValue - e.OldValue);
                shouldUpdatePaper = true;
                Invalidate();
            }

            if (shouldUpdatePaper)
            {
                // Paper is repainted at once so the data follows the scale drawn by the Invalidate
                // calls above.
                this.Paper.Invalidate();
            }
        }

        /// <summary>
        /// Read by UpdateDirectionForTarget; when false, that method leaves plot directions alone.
        /// </summary>
        public bool DirectionBasedOnSignSpeed
        {
            get
            {
                return this._shouldChangeDirBasedOnSignSpeed;
            }
            set
            {
                this._shouldChangeDirBasedOnSignSpeed = value;
            }
        }

        public bool ShouldUseLastOrFirstPointForHistogram
        {
            get
            {
                return this._shouldUseLastOrFirstPointForHistogram;
            }
            set
            {
                this._shouldUseLastOrFirstPointForHistogram = value;
            }
        }

        /// <summary>
        /// When true, new and re-initialised lanes get direction NONE, and the lane dialog opens
        /// with its direction setting disabled.
        /// </summary>
        public bool IsDirectionFlagDisabled
        {
            get { return this._isDirectionFlagDisabled; }
            set { this._isDirectionFlagDisabled = value; }
        }

        /// <summary>
        /// Checked when a new lane's second edge is placed and passed to the lane dialog; the width
        /// is in y units, which the refusal message calls feet.
        /// </summary>
        public bool ShouldLimitLaneWidth
        {
            get { return this._shouldLimitLaneWidth; }
            set { this._shouldLimitLaneWidth = value; }
        }

        public ushort LimitLaneWidthValue
        {
            get { return this._laneWidthLimit; }
            set { this._laneWidthLimit = value; }
        }

        /// <summary>
        /// Set-only; the timer interval is taken from the field in the constructor, so a later
        /// value only changes the stored field.
        /// </summary>
        public int targetRefreshRateMs
        {
            set { this._targetRefreshRateMs = value; }
        }

        /// <summary>
        /// In DrawChart this gates the polyline, the per-point labels, the mid-line markers and the
        /// per-point RSS text of plots with more than one point.
        /// </summary>
        public bool showMultiPointTargets
        {
            get { return this._showMultipointTargets; }
            set { this._showMultipointTargets = value; }
        }
        /// <summary>
        /// Get or set whether or not Fitlered Peaks are shown on Radar Output graph.
        /// </summary>
        public bool showFilteredPeaks
        {
            // Affects only single-point plots whose rdrHdrType is 2; see the marker test in
            // DrawChart.
            get { return this._showFilteredPeaks; }
            set { this._showFilteredPeaks = value; }
        }
        /// <summary>
        /// Get or set whether or not Real Peaks are shown on Radar Output graph.
        /// </summary>
        public bool showRealPeaks
        {
            // Affects only single-point plots whose rdrHdrType is 1.
            get { return this._showRealPeaks; }
            set { this._showRealPeaks = value; }
        }
        public int visibilityThreshold
        {
            // DrawChart draws a single-point marker only when that point's z is at or above this
            // value.
            get { return this._drawThreshold; }
            set
            {
                this._drawThreshold = value;
            }
        }

        /// <summary>
        /// Disables the 'Allow Bi-Directional Traffic' menu item for Radars 
        /// that do not support this.
        /// </summary>
        public void DisableBidirectionMenuItem() {
            // Hides only the menu entry; the current originAtCenter setting is unchanged.
            this.mnuOriginAtCenter.Visible = false;
        }
        /// <summary>
        /// Shows the 'Allow Bi-Directional Traffic' menu item.
        /// </summary>
        public void EnableBidirectionMenuItem() {
            this.mnuOriginAtCenter.Visible = true;
        }

        /****************
         * DISPLAY A MESSAGE (DISSAPEARS WITH TIME)
         **************/
        #region Display Message (dissapears with time)
        /// <summary>
        /// Display a temporary message
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="timeMs">Time to display the message</param>
        public void ShowMessage(string message, int timeMs) {
            // The message and duration are stored and the stopwatch restarted; each call replaces
            // the previous animation, which Paper_Paint draws on every repaint.
            this.userMessageStr = message;
            this.userMessageDurationMS = timeMs;

            userMsgStopwatch.Reset();
            userMsgStopwatch.Start();

            // New font and brush objects are made for each message and handed to the animation
            // object.
            Font font1 = new Font("Microsoft Sans Serif", 15);
            SolidBrush color1 = new SolidBrush(Color.Blue);

            animateStrDisp = new AnimateStringDisplay(message, 10, font1, color1, timeMs);
        }
        #endregion

        /// <summary>
        /// Set the define new lane state to none.
        /// </summary>
        public void SetDefineLaneStateToNone() {
            // The cursor is reset only when a sequence was active; drawTempLane is cleared by the
            // next mouse move, whose default case sets it false.
            if (this.defineLaneState != defineLaneStatesEnum.NONE) {
                this.defineLaneState = defineLaneStatesEnum.NONE;
                this.Cursor = Cursors.Default;
            }            
        }

        /****************
         * MOUSE/CONTEXT MENU EVENTS
         **************/
        #region mouse/context menu events
        private void mnuOriginAtCenter_Click(object sender, EventArgs e) {
            // Goes through the originAtCenter property so the check mark, origin pixel and repaint
            // all stay in step.
            this.originAtCenter = !((ToolStripMenuItem)mnu.Items["origAtCenter"]).Checked;
        }

        /// <summary>
        /// The origin sits at half Paper's width in bidirectional mode and at the right edge
        /// otherwise; for a 727-pixel Paper that is 363 or 727.
        /// </summary>
        private void Paper_Resize(object sender, EventArgs e) {
            if (_originatcenter)
                axisorigin_px = Paper.Width / 2;
            else
                axisorigin_px = Paper.Width;

            // Scroll buttons are centred on the top and bottom edges; the zoom and menu buttons
            // stack down the right edge 32 pixels apart.
            scrollUpButton.Location = new Point(Paper.Width / 2, 0);
            scrollDownButton.Location = new Point(Paper.Width / 2, Paper.Height - 40);

            zoomExtentButton.Location = new Point(Paper.Width - zoomExtentButton.Width, 0);
            zoomInButton.Location = new Point(Paper.Width - zoomInButton.Width, 32);
            zoomOutButton.Location = new Point(Paper.Width - zoomOutButton.Width, 64);
            hamburgerMenuButton.Location = new Point(Paper.Width - hamburgerMenuButton.Width, 96);
        }

        /// <summary>
        /// Restores the limits last given to SetYaxisLimits, zeroes the scroll bar and hides the
        /// zoom controls; Paper and the control are both invalidated so data and scale redraw
        /// together.
        /// </summary>
        private void mnuZoomExtentYaxis_Click(object sender, EventArgs e) {
            vScrollBar1.Minimum = 0;
            vScrollBar1.Maximum = 0;
            vScrollBar1.Value = 0;
            yMin = yaxisMinSave;
            yMax = yaxisMaxSave;
            ZoomIsOff();
            Paper.Invalidate();
            this.Invalidate();
        }

        /// <summary>
        /// Only arms the zoom sequence; the next two left clicks on Paper pick the band edges in
        /// Paper_MouseClick.
        /// </summary>
        private void mnuZoomYaxis_Click(object sender, EventArgs e) {
            tmplane = new lanedef();

            this.Cursor = Cursors.Cross;
            defineLaneState = defineLaneStatesEnum.ZOOMSTART;
        }

        private void mnuLaneDelAllLanes_Click(object sender, EventArgs e) {
            // The listeners are told to save at once, with no confirmation step.
            lanes.DeleteAllLanes();
            if (lanesChanged != null)
                lanesChanged(this.lanes, true);
        }

        public int maxLanes {
            set {
                // Forwarded to the Lanes object, which limits how many lane numbers
                // GetNextFreeLaneNum hands out.
                GetLanes().maxLanes = value;
            }
        }

        public bool showLaneStats {
            set {
                _showLaneStats = value;
            }
        }

        /// <summary>
        /// RSS bars will be shown at the bottom of each 'target'
        /// </summary>
        public bool showRSSbars
        {
            set
            {
                _showRSS = value;
            }
        }

        /// <summary>
        /// RSS Mag value will be shwon as a bar above the graph 
        /// Note this does not override the plotting, only the diplay value which will usually be hidden 
        /// behind the RSS bars
        /// </summary>
        public bool rssShownAsBars
        {
            set
            {
                this._rssAsBars = value;
            }
        }

        /// <summary>
        /// Deletes old plots from memory - default behavior
        /// </summary>
        public bool autoDeleteOldSeries {
            set {
                _autoDelOldTgts = value;
            }
        }

        /****************
         * TARGETS & PLOT DATA
         **************/
        #region targets & plot data
        public bool originAtCenter {
            get {
                return _originatcenter;
            }
            set {
                _originatcenter = value;

                // Need to toggle the menu 'checkbox' text as well or it will be out of sync
                ((ToolStripMenuItem)mnu.Items["origAtCenter"]).Checked = value;

                // The origin pixel is recomputed here as well as in Paper_Resize, because the mode
                // can change without a resize.
                if (value)
                    axisorigin_px = Paper.Width / 2;
                else
                    axisorigin_px = Paper.Width;

                // Only the control surface is invalidated; Paper repaints with the new origin on
                // the next timer tick.
                this.Invalidate();
            }
        }        

        /// <summary>
        /// Converts x value measured in cm to the lane number
        /// </summary>
        /// <param name="range">Range in cm</param>
        /// <returns></returns>
        public int rangeToLaneNum(double range) {
            // Returns -1 when there is no lane collection; otherwise the Lanes object decides the
            // lane number.
            if (lanes != null) {
                return lanes.rangeToLaneNum(range);
            }

            return -1;
        }

        /// <summary>
        /// Is the lane to the left of the orgin (or right if origin is not at centre)
        /// </summary>
        /// <param name="lanenum"></param>
        /// <returns></returns>
        public bool isLaneLeftOfOrigin(int lanenum) {
            if (lanes != null) {
                return lanes.IsleftOfOrig(lanenum);
            }
            return false;
        }
        #endregion 

        #region lane functions
        /// <summary>
        /// Get handle to lanes
        /// </summary>
        /// <returns></returns>
        public Lanes GetLanes() { 
            return lanes;
        }

        /// <summary>
        /// Add a legend to an exisiting lane legend array.
        /// </summary>
        /// <param name="laneno"></param>
        /// <param name="legend"></param>
        /// <param name="xLocPct"></param>
        /// <param name="index">-1 to add to end of legends</param>
        /// <returns></returns>
        public bool SetLaneLegend(int laneno, string legend, double xLocPct, int index) {        
            // GetLane hands out a lane definition that is changed and written back with
            // UpdateLane, so edits reach the collection only through that call.
            lanedef dfnl;
            if (lanes.GetLane(laneno, out dfnl)) {
                if (dfnl.legends != null) {
                    // Any index outside 0..Count−1, including -1, appends a new legend; otherwise
                    // the entry at that index is overwritten in place.
                    if (index < 0 || index >= dfnl.legends.Count) {
                        lanedef.legend lgnd = new lanedef.legend();
                        lgnd.legendXLocPct = xLocPct;
                        lgnd.legendstr = legend;
                        dfnl.legends.Add(lgnd);
                    } else {
                        // The entry is read, changed and stored back, so the change holds whether
                        // legend is a struct or a class.
                        lanedef.legend lgnd = dfnl.legends[index];
                        lgnd.legendXLocPct = xLocPct;
                        lgnd.legendstr = legend;
                        dfnl.legends[index] = lgnd;
                    }
                }
                // When the lane has no legend list nothing is added, but the lane is still written
                // back and UpdateLane's result returned.
                return lanes.UpdateLane(dfnl);
            }
            return false;
        }

        /// <summary>
        /// Set the direction of a given lane number.
        /// </summary>
        /// <param name="laneno"></param>
        /// <param name="direction"></param>
        /// <returns></returns>
        public bool SetLaneLocation(int laneno, lanedef.laneDirection direction) {
            // Returns false and changes nothing when the lane number is unknown.
            lanedef dfnl;
            if (lanes.GetLane(laneno, out dfnl)) {
                dfnl.lndir = direction;
                return lanes.UpdateLane(dfnl);
            }
            return false;
        }
        #endregion lane functions
        #region histogram functions
        /// <summary>
        /// Clears the current histogram but does not remove it from display. Calling
        /// functions are responsible for calling shanSnowField for a redraw.
        /// </summary>
        public void ClearHistogram() {
            // Locked on series because UpdatePlotRangeHistogram and the snow-field drawing in
            // DrawGrid use the same lock for this list.
            lock (series)
                histogramYaxis.Clear();
        }
        #endregion histogram functions
        #region 'commands' from parent
        public bool xtoolTipAsFloat {
            set {
                _showXptAsFloatOnToolTip = value;
            }
            get {
                return _showXptAsFloatOnToolTip;
            }
        }

        public bool SetPlotLabelString(object id, string label) {
            // The id is the handle returned by AddTarget; a null id or a removed plot (doPlot
            // false) returns false without changes.
            lock (series) {
                if (id == null)
                    return false;

                plot thePlot = (plot)id;
                if (!thePlot.doPlot)
                    return false;

                // DrawChart writes this text just below the lowest point of the plot's drawn line.
                thePlot.strlabel = label;
            }

            return true;
        }
        #endregion 'commands' from parent
        #region overloads
        public bool InitLanes(int laneno, double start, double stop, double increment, double maxSuggestedWidth) {
            // -1 tells the full overload to pick the default maximum range from the increment.
            return InitLanes(laneno, start, stop, increment, maxSuggestedWidth, -1);
        }
        #endregion overloads
        public bool InitLanes(int laneno, double start, double stop, double increment, double maxSuggestedWidth, double maxRange) {
            // Kept for later lanes: mnuLaneStart_Click copies it into the new lane and
            // Paper_MouseMove uses it to choose the rounding.
            _laneIncrement = increment;

            // Only an exact -1 selects a default: 255 when the increment is 1 or more, otherwise
            // 77.724; for example an increment of 0.1 gives 77.724.
            if (maxRange.Equals(-1))
                this._maxConfigurableRange = increment >= 1 ? 255 : 77.724;
            else
                this._maxConfigurableRange = maxRange;
            
            lanedef lane;
            if (lanes.GetLane(laneno, out lane)) {
                // An existing lane keeps its direction unless the direction flag is disabled, in
                // which case it becomes NONE.
                if (this._isDirectionFlagDisabled)
                    lane.lndir = lanedef.laneDirection.NONE;

                lane.startDistY = start;
                lane.stopDistY = stop;
                lane.increment = increment;
                // The legend row sits midway between the edges; a lane from 10 to 22 gets 16.
                lane.legendYLoc = (start + stop) / 2;
                lane.maxSuggestedWidth = maxSuggestedWidth;
                return lanes.UpdateLane(lane);
            } else {
                // A new lane gets black edges, an empty legend list, and direction LEFT unless
                // directions are disabled.
                lane = new lanedef();

                lane.num = laneno;
                lane.startDistY = start;
                lane.stopDistY = stop;
                lane.increment = increment;
                lane.maxSuggestedWidth = maxSuggestedWidth;

                lane.startColor = Color.Black;
                lane.stopColor = Color.Black;
                lane.legendYLoc = ((start + stop) / 2);
                lane.lndir = _isDirectionFlagDisabled ? lanedef.laneDirection.NONE : lanedef.laneDirection.LEFT;
                lane.legends = new List<lanedef.legend>();

                return lanes.AddLane(lane);
            }
        }
        /// <summary>
        /// Called by the lane dialog in three modes, tested in this order: save clears the error
        /// text and reports with doSave true; cancel reports with doSave false and changes nothing;
        /// anything else is a live edit or delete of one lane followed by a repaint.
        /// </summary>
        private void lanesetup_laneAdjustEvent(int laneno, double lanestart, double laneend, lanedef.laneDirection dir, bool doDelete, bool doSave, bool doCancel) {
            if (doSave) {
                this.errorstrline1 = this.errorstrline2 = string.Empty;
                if (lanesChanged != null) {
                    lanesChanged(this.lanes, true);
                }
            }
            else if (doCancel) {
                if (lanesChanged != null) {
                    lanesChanged(this.lanes, false);
                }
            } else {
                lanedef lane;
                // An unknown lane number is ignored, but Paper is still repainted.
                if (lanes.GetLane(laneno, out lane)) {
                    if (!doDelete) {
                        lane.startDistY = lanestart;
                        lane.stopDistY = laneend;
                        lane.lndir = dir;
                        lanes.UpdateLane(lane);
                    } else {
                        lanes.DelLane(laneno);
                    }
                }
                Paper.Invalidate();
            }
        }
        private void mnuLaneEdit_Click(object sender, EventArgs e) {
            // A new dialog each time; the limits must be set before InitLaneInfo, and edits made
            // while ShowDialog is open arrive through lanesetup_laneAdjustEvent.
            lanesetup = new LaneSetupFrm();
            if (this._shouldLimitLaneWidth)
                this.lanesetup.LaneWidthLimit = this._laneWidthLimit;

            if (this._isDirectionFlagDisabled)
                this.lanesetup.IsDirectionDisabled = true;

            lanesetup.maxConfigurableRange = this._maxConfigurableRange;
            lanesetup.laneAdjustEvent += new LaneSetupFrm.laneAdjustHandler(lanesetup_laneAdjustEvent);
            lanesetup.InitLaneInfo(this.lanes);
            lanesetup.ShowDialog();
            // ShowDialog returns only after the dialog closes, so disposing here ends its use.
            lanesetup.Dispose();
        }
        private void mnuRenumberLanes_Click(object sender, EventArgs e) {
            LaneChange ln = new LaneChange(lanes);
            // Listeners are told to save only when the dialog returns OK.
            if (ln.ShowDialog() == DialogResult.OK) {
                if (lanesChanged != null)
                    lanesChanged(lanes, true);
            }
        }
        private void mnuLaneStart_Click(object sender, EventArgs e) {
            // Arms the two-click lane definition; the cross cursor stays until the sequence ends
            // or is cancelled.
            this.Cursor = Cursors.Cross;
            defineLaneState = defineLaneStatesEnum.DEFINESTART;

            tmplane = new lanedef();
            tmplane.increment = _laneIncrement;

            tmplane.legends = new List<lanedef.legend>();
            // The right click that opened the menu chose the side: with the origin at 363, a click
            // at x 500 gives RIGHT and one at 200 gives LEFT. With the origin at Paper's right
            // edge, any click inside Paper gives LEFT.
            tmplane.lndir = _isDirectionFlagDisabled ? lanedef.laneDirection.NONE : (mouseRightClickAtXloc > axisorigin_px) ? lanedef.laneDirection.RIGHT : lanedef.laneDirection.LEFT;
            Console.WriteLine("mnuLaneStart_Click: left {0}", tmplane.lndir);            
        }

        /// <summary>
        /// called for every out mouse move - will result in slow behaviour if not used carefully
        /// we are using this here to draw a temp lane as a customer is defining it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Paper_MouseMove(object sender, MouseEventArgs e) {
            // Serves two jobs: previewing the edge being placed in a lane or zoom sequence, and
            // dragging the y window while the left button is held.
            bool shouldUpdatePaper = false;
            drawTempLane = true;

            // One decimal when the lane increment is below 1, otherwise whole numbers; with
            // increment 0.5 a position of 12.34 previews as 12.3, with increment 1 as 12.
            int rnd = (this._laneIncrement < 1 ? 1 : 0);

            switch (defineLaneState) {
                case defineLaneStatesEnum.DEFINESTART:
                    tmplane.startDistY = Math.Round(paperYtoScaleY(e.Y), rnd);
                    tmplane.startColor = Color.Red;
                    tmplane.stopColor = Color.Transparent;
                    tmplane.drawLanePlacementBoundaryBothSides = false;
                    shouldUpdatePaper = true;
                    break;
                case defineLaneStatesEnum.DEFINEEND:
                    tmplane.stopDistY = Math.Round(paperYtoScaleY(e.Y), rnd);
                    tmplane.stopColor = Color.Red;
                    tmplane.drawLanePlacementBoundaryBothSides = false;
                    shouldUpdatePaper = true;
                    break;
                case defineLaneStatesEnum.ZOOMSTART:
                    // Zoom edges are not rounded, so a band can start between whole units.
                    tmplane.startDistY = paperYtoScaleY(e.Y);
                    tmplane.startColor = Color.Red;
                    tmplane.stopColor = Color.Transparent;
                    tmplane.drawLanePlacementBoundaryBothSides = true;
                    shouldUpdatePaper = true;
                    break;
                case defineLaneStatesEnum.ZOOMEND:
                    tmplane.stopDistY = paperYtoScaleY(e.Y);
                    tmplane.stopColor = Color.Red;
                    tmplane.drawLanePlacementBoundaryBothSides = true;
                    shouldUpdatePaper = true;
                    break;
                default:
                    drawTempLane = false;
                    break;
            }
            // _lastMouseY is updated on mouse up and on each move, so the first move of a drag
            // compares against where the previous drag ended.
            if(_mouseDown)
            {
                // Positive when the pointer moved up; pointer moving down from 100 to 104 gives −4
                // and raises the window by one unit. Each move event shifts exactly one unit,
                // however far the pointer went.
                int deltaY = _lastMouseY - e.Location.Y;
                _lastMouseY = e.Location.Y;
                
                if (deltaY < 0)
                {
                    if(yMax + 1 < yaxisMaxSave)
                    {
                        yMax += 1;
                        yMin += 1;
                        shouldUpdatePaper = true;
                        Invalidate();
                    }
                    
                }
                else
                {
                    // Lowering stops once yMin would reach 0 or less; yMin must be above 1 for
                    // this branch to move.
                    if (yMin - 1 > 0)
                    {
                        yMax -= 1;
                        yMin -= 1;
                        shouldUpdatePaper = true;
                        Invalidate();
                    }
                        
                }
                // Maximum is yaxisMaxSave minus the window width, and the value is Maximum − yMin;
                // a 20..60 window under a limit of 128 gives Maximum 88 and value 68.
                vScrollBar1.Maximum = (int)(yaxisMaxSave - yMax + yMin) >= 0 ? (int)(yaxisMaxSave - yMax + yMin) : 0;
                vScrollBar1.Value = ((int)(vScrollBar1.Maximum - yMin) >= 0 ? (int)(vScrollBar1.Maximum - yMin) : 0);
            }

            if (shouldUpdatePaper) {
                this.Paper.Invalidate();
            }
        }

        private void Paper_MouseDown(object sender, MouseEventArgs e)
        {
            // Catch a right click
            if(e.Button == MouseButtons.Right)
            {
                // Saved so mnuLaneStart_Click can choose the new lane's side from where the menu
                // was opened.
                this.mouseRightClickAtXloc = e.X;
            }
            else if(e.Button == MouseButtons.Left)
            {
                // Starts a drag; the flag stays set until a left-button MouseUp.
                _mouseDown = true;
            }
        }

        private void Paper_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _mouseDown = false;
                _lastMouseY = e.Y;
            }
                
        }

        /// <summary>
        /// Click arrives after MouseUp. A right click opens the menu; a left click advances the
        /// lane or zoom state machine or reports chartClicked. Every click that does not return
        /// early then runs the label hit test and shows the cursor tooltip.
        /// </summary>
        private void Paper_MouseClick(object sender, MouseEventArgs e) {
            drawTempLane = false;

            // Show the menu on a right click
            if (e.Button == MouseButtons.Right) {
                // The menu is attached to Paper and shown at the click point.
                Paper.ContextMenuStrip = mnu;
                Paper.ContextMenuStrip.Show(Paper, e.Location);

            } else {
                switch (defineLaneState) {
                    case defineLaneStatesEnum.DEFINESTART:
                        // The saved edge is rounded to a whole number here, even when the preview
                        // showed one decimal.
                        tmplane.startDistY = Math.Round(paperYtoScaleY(e.Y));
                        int freelane = lanes.GetNextFreeLaneNum();
                        // A negative lane number means every allowed lane is used: the sequence
                        // ends, the cursor resets and a message explains why.
                        if (freelane < 0) {
                            this.Cursor = Cursors.Default;
                            Paper.Invalidate();
                            defineLaneState = defineLaneStatesEnum.NONE;
                            MessageBox.Show("You have already defined the maximum # of lanes supported by this radar. Please edit an existing lane or delete an unused lane (via the 'Edit Lanes' option).", "Cannot Add Lane", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }

                        tmplane.num = freelane;
                        tmplane.startColor = Color.Black;
                        tmplane.stopColor = Color.Red;

                        // The first edge turns black, and the second edge follows the pointer in
                        // red until the next click.
                        defineLaneState = defineLaneStatesEnum.DEFINEEND;
                        drawTempLane = true;

                        // Cursor.Position is in screen coordinates; PointToClient turns it into
                        // this control's coordinates for the tooltip.
                        Point cursorLocation = PointToClient(Cursor.Position);
                        mouseToolTip.Show("Now place the end of lane marker", this, cursorLocation, 5000);

                        Paper.Invalidate();
                        // Returning skips the label hit test and the cursor tooltip for this
                        // click.
                        return;
                    case defineLaneStatesEnum.DEFINEEND:
                        tmplane.stopDistY = Math.Round(paperYtoScaleY(e.Y));
                        tmplane.stopColor = Color.Black;

                        //check that end > start. If not, swap
                        if (tmplane.startDistY > tmplane.stopDistY) {
                            double swap = tmplane.startDistY;
                            tmplane.startDistY = tmplane.stopDistY;
                            tmplane.stopDistY = swap;
                        }
                        // The checks run in order range, width, duplicate, and only the first
                        // failure is shown; 0.3048 turns feet into meters for the message, so a
                        // range of 255 prints as 77.7 meters.
                        if (tmplane.stopDistY > this._maxConfigurableRange) {
                            MessageBox.Show(String.Format("Unable to add lane. Maximum range for setting up lanes is {0} feet ({1} meters).", this._maxConfigurableRange, (this._maxConfigurableRange * 0.3048).ToString("0.0")));
                        }
                        else if (this._shouldLimitLaneWidth && Math.Abs(tmplane.stopDistY - tmplane.startDistY) > this._laneWidthLimit)
                        {
                            MessageBox.Show(String.Format("Unable to add lane. Maximum lane width for setting up lanes is {0} feet ({1} meters)", this._laneWidthLimit, (this._laneWidthLimit * 0.3048).ToString("0.0")));
                        }
                        else if (!lanes.AddLane(tmplane)) {
                            MessageBox.Show("Unable to add lane. It already exists! This should not happen. Contact Northwind Devices support@northwind.example with a screen shot of this message.");
                        } else {
                            // This dialog is never shown; it is used only to run the overlap check
                            // on the lanes, which now include the new lane.
                            lanesetup = new LaneSetupFrm();
                            lanesetup.maxConfigurableRange = this._maxConfigurableRange;
                            lanesetup.InitLaneInfo(lanes);
                            // On overlap the lane stays in the collection but lanesChanged is not
                            // raised; the warning lines are drawn in red by DrawChart until a save
                            // or a non-overlapping add clears them.
                            if (lanesetup.CheckLaneOverLap()) {
                                this.errorstrline1 = "Warning! Overlapping lanes: ";
                                this.errorstrline2 = "Lanes have NOT been saved. Right click and use 'Edit Lane(s)...' to adjust lanes";

                                // Each non-empty overlap message is appended to the first warning
                                // line, separated by spaces.
                                foreach (string s in lanesetup.getOverLapErrs()) {
                                    if (s != string.Empty) {
                                        errorstrline1 = errorstrline1 + s + " ";
                                    }
                                }
                            } else {
                                this.errorstrline1 = this.errorstrline2 = string.Empty;
                                if (lanesChanged != null)
                                    lanesChanged(this.lanes, true);
                            }
                        }
                        // Every DEFINEEND click ends the sequence, whether or not the lane was
                        // added.
                        this.Cursor = Cursors.Default;
                        Paper.Invalidate();
                        defineLaneState = defineLaneStatesEnum.NONE;
                        break;
                    case defineLaneStatesEnum.ZOOMSTART:
                        // Unlike the lane edges, zoom edges keep their fractional value.
                        tmplane.startDistY = paperYtoScaleY(e.Y);
                        tmplane.startColor = Color.Black;
                        tmplane.stopColor = Color.Red;

                        defineLaneState = defineLaneStatesEnum.ZOOMEND;
                        drawTempLane = true;
                        tmplane.drawLanePlacementBoundaryBothSides = true;

                        Point cursorLocation1 = PointToClient(Cursor.Position);
                        mouseToolTip.Show("Now place the end of lane marker", this, cursorLocation1, 5000);

                        Paper.Invalidate();
                        return;
                    case defineLaneStatesEnum.ZOOMEND:
                        tmplane.stopDistY = paperYtoScaleY(e.Y);
                        tmplane.stopColor = Color.Black;
                        // Bands narrower than 0.5 units are refused; edges at 40.2 and 40.5 are
                        // 0.3 apart and fail.
                        if (Math.Abs(tmplane.startDistY - tmplane.stopDistY) < 0.5) {
                            MessageBox.Show("Cannot zoom to that extent. Please try again.");
                        } else {
                            //check that end > start. If not, swap
                            if (tmplane.startDistY > tmplane.stopDistY) {
                                double swap = tmplane.startDistY;
                                tmplane.startDistY = tmplane.stopDistY;
                                tmplane.stopDistY = swap;
                            }
                            // The band becomes the y window. With a limit of 128 and a band of
                            // 30..50, Maximum becomes 108 and the value 78.
                            yMin = (float)tmplane.startDistY;
                            yMax = (float)tmplane.stopDistY;
                            vScrollBar1.Maximum = (int)(yaxisMaxSave - yMax + yMin) >= 0 ? (int)(yaxisMaxSave - yMax + yMin) : 0;
                            vScrollBar1.Value = ((int)(vScrollBar1.Maximum - yMin) >= 0 ? (int)(vScrollBar1.Maximum - yMin) : 0);
                            ZoomIsOn();
                            this.Invalidate();
                        }
                        this.Cursor = Cursors.Default;
                        Paper.Invalidate();
                        defineLaneState = defineLaneStatesEnum.NONE;
                        tmplane.drawLanePlacementBoundaryBothSides = false;
                        break;
                    default:
                        // The clicked pixel is turned into ticks and truncated to an integer.
                        if (chartClicked != null)
                            chartClicked((int)paperXtoScaleX(e.X));
                        break;
                }

                // Closes the menu if it is still open after the left click.
                if (Paper.ContextMenuStrip != null && Paper.ContextMenuStrip.Visible) {
                    Paper.ContextMenuStrip.Hide();
                }

            }

            if (targetClick != null) {
                // Keys are copied so the loop works on a fixed list. A plot is hit when the click
                // lies inside the label box that DrawChart saved on the last paint, and it needs
                // at least one data point.
                lock (series) {
                    List<long> toDel = new List<long>();
                    toDel.AddRange(series.Keys);

                    foreach (long key in toDel) {
                        plot plt = series[key];
                        if (e.X >= plt.labelXpx && e.X <= (plt.labelXpx + plt.labelSize.Width) && e.Y >= plt.labelYpx && e.Y <= (plt.labelYpx + plt.labelSize.Height) && plt.da != null && plt.da.Count > 0) {
                            targetClick(plt.da[0].x, plt.rdrNum);
                        }
                    }
                }
            }

            // Shows the clicked position as a tooltip, including after right clicks.
            showCursorAsToolTip(true, true, e);
        }

        /// <summary>
        /// Returns the datapoint x-axis value for a given x-axis pixel location
        /// </summary>
        /// <param name="paperX"></param>
        /// <returns></returns>
        private double paperXtoScaleX(int paperX) {
            // Pixels per tick, negative when xaxismax is left of xaxis0. With the origin at 727,
            // xaxis0 0 and xaxismax −350 this is −2.077.
            double xpixelWidth = axisorigin_px / (double)(this.xaxismax - xaxis0);
            int pointloc_px = this.axisorigin_px - paperX;

            // The absolute value makes both sides of the origin map to ticks at or below xaxis0.
            // Continuing the example, pixel 300 is 427 pixels left of the origin and gives 0 − 205
            // = −205 after truncation.
            return this.xaxis0 - (int)Math.Abs((pointloc_px / xpixelWidth));
        }

        /// <summary>
        /// Show the mouse location (x, y) in cm as a tooltip
        /// </summary>
        /// <param name="e"></param>
        private void showCursorAsToolTip(bool showx, bool showy, MouseEventArgs e) {
            // The tooltip shows y to one decimal, and x either as a whole tick or to two decimals.
            double y = paperYtoScaleY(e.Y);
            double x = 0;
            Point cursorLocation = PointToClient(Cursor.Position);

            int intX = 0;
            intX = (int)paperXtoScaleX(e.X);
            x = paperXtoScaleX(e.X);

            string str = string.Empty;
            if (showx) {
                if (this._showXptAsFloatOnToolTip) {
                    str += "X=" + String.Format("{0:0.00}", x);
                }
                else {
                    str += "X=" + intX.ToString();
                }
            }

            if (showy) {
                str += " Y=" + y.ToString("0.0");
            }

            // The tooltip is placed 10 pixels right of and above the pointer so it does not cover
            // it.
            cursorLocation.Y -= 10;
            cursorLocation.X += 10;

            mouseToolTip.Show(str, this, cursorLocation, 5000);
        }
        /// <summary>
        /// Converts a point on the display to a distance in Feet.
        /// </summary>
        /// <param name="y">Y point on display</param>
        /// <returns></returns>
        private double paperYtoScaleY(int y) {
            // Pixels per y unit. The value is yMin plus the height above the bottom margin divided
            // by that; for a 219-pixel Paper over 0..128, y 0 gives 128 and y 219 gives 0.
            double yrange = (double)Paper.Height / (yMax - yMin);
            // distance = minY +               height - y - margin(most likely 0 unless you screen shrinks) /yrange
            double distanceInFeet = yMin + (Paper.Height - y - PaperMargin) / yrange;
            return distanceInFeet;
        }

        /// <summary>
        /// Convert a point in feet to a location on the display
        /// </summary>
        /// <param name="yaxispos"></param>
        private int scaleYtoPaperY(double yaxispos) {
            // The inverse of paperYtoScaleY, truncated to an int: Height − (value − yMin) × pixels
            // per unit − margin. With 219 pixels over 0..128, the value 64 lands at 109.
            double yrange = (double)Paper.Height / (yMax - yMin);
            int location;

            location = (int)((0) - ((yaxispos - yMin) * yrange + PaperMargin - Paper.Height));
            return location;
        }

        #endregion /mouse/context menu events
        #region display functions

        /// <summary>
        /// Display the snow field (currently called 'histogram'
        /// </summary>
        public bool ShowSnowField {
            set {
                // Set-only; the snow field is drawn by DrawGrid on the next Paper paint.
                showHistogram = value;

                Paper.Invalidate();
            }
        }

        /// <summary>
        /// Reset globals
        /// </summary>
        private void InitGlobals() {
            // Called from the constructor and from ClearAll; it resets the held scroll buttons and
            // the x window but leaves the y window alone.
            this._scrollDownPressed = false;
            this._scrollUpPressed = false;

            tickTime = 100;
            xIndexBig = xIndexSmall = 0;
            penColor = Color.Gray;
            // Same origin rule as Paper_Resize, since Paper may already have its size.
            if (_originatcenter)
                axisorigin_px = Paper.Width / 2;
            else
                axisorigin_px = Paper.Width;

            // Set X Limits
            ReadXaxisTimeBox();

            //clear all legend text if they exist
            for (int i = 0; i < lanes.Count; i++) {
                // Only lane numbers below lanes.Count are visited; a number that GetLane does not
                // find is skipped.
                lanedef dfnl;
                if (lanes.GetLane(i, out dfnl)) {
                    dfnl.legends.Clear();
                    lanes.UpdateLane(dfnl);
                }
            }
        }

        public string TimeStampLabel {
            set {
                labelTimeStamp.Text = value;
                // The label is hidden for a null or empty string and shown otherwise.
                if (string.IsNullOrEmpty(labelTimeStamp.Text)) {
                    labelTimeStamp.Visible = false;
                } else {
                    labelTimeStamp.Visible = true;
                }
            }
            get {
                return labelTimeStamp.Text;
            }
        }

        public float XaxisTimeWidthSecs {
            set {
                // Values below 0.15 seconds are replaced by 1 second before the box is updated.
                if (value < .15)
                    value = 1; // naughty customer!

                textBoxXAxisUserVal.Text = value.ToString();
                // Parsing the new text moves the left edge; 2 seconds at 0.00625 s per tick puts
                // it 320 ticks left of xaxis0.
                ReadXaxisTimeBox();
            }
            get {
                // float.Parse throws when the box holds text that is not a number.
                return float.Parse(textBoxXAxisUserVal.Text);
            }
        }

        public int magForOneRSSbar {
            get {
                return _magForOneRSSBar;
            }
            set {
                _magForOneRSSBar = value;
            }
        }

        /// <summary>
        /// Get / Set duration of each tick on graph (in seconds) attributable to 1 pulse @ 256 rate
        /// </summary>
        public float xaxisTick_sec {
            get {
                return _xaxistick_sec;
            }
            set {
                // The x window is not rescaled here; the next ReadXaxisTimeBox or SetXaxisLimits
                // uses the new tick length.
                _xaxistick_sec = value;
            }
        }            

        /// <summary>
        /// Control draw data point markers.
        /// </summary>
        public bool DrawMarker {
            set {
                // With markers on, DrawChart draws a small circle at each visible point.
                _drawMarker = value;
            }
        }

        /// <summary>
        ///  Control display of X numbers at bottom of screen (within the graph)
        /// </summary>
        public bool DrawXscaleLegend {
            set {
                _drawXscale = value;
            }
        }

        /// <summary>
        /// Public function to set the chart title
        /// </summary>
        public void SetChartTitle(string title) {
            labelTitle.Text = title;
        }

        public void SetYLabel(string ylabel) {
            labelY.Text = ylabel;
        }

        /// <summary>
        /// Clears both target and background legend arrays.
        /// </summary>
        public void ClearAll() {
            // series is cleared but freePlots, the histogram and the plotkey counter are kept;
            // handles already given out are no longer in series, so AddDataToTarget then throws
            // for them.
            lock (series) {
                series.Clear();
            }
            lock (legends) {
                legends.Clear();
            }
            // Recomputes the x window from the text box and clears the legends of every lane.
            InitGlobals();
        }

        /// <summary>
        /// Get the x-axis location of '0' (the right side of screen)
        /// </summary>
        public int xrightextent {
            get {
                return xaxis0;
            }
        }

        /// <summary>
        /// Get the x-xis location of the left side of screen (milliseconds)
        /// </summary>
        public int xleftextent {
            get {
                return xaxismax;
            }
        }

        public void SetXaxisLimits(int mincnts, int maxcnts) {
            // The arguments swap names: mincnts becomes the left edge xaxismax and maxcnts the
            // right edge xaxis0.
            xaxis0 = maxcnts;
            xaxismax = mincnts;
            // The span counts both ends: −350..0 gives 351 × 0.00625 = 2.19 seconds, shown as 2.2.
            double timewidth = Math.Abs(maxcnts - mincnts + 1) * _xaxistick_sec;

            // Invoke marshals the text update onto the UI thread when the caller is on another
            // thread; the x window itself is set directly.
            if (textBoxXAxisUserVal.InvokeRequired) {
                this.Invoke((MethodInvoker)delegate () {
                    textBoxXAxisUserVal.Text = timewidth.ToString("0.0");
                });
            }
            else {
                textBoxXAxisUserVal.Text = timewidth.ToString("0.0");
            }
        }

        public void SetYaxisLimits(float minY, float maxY) {
            // The saved copies bound all y scrolling and are what zoom to extent restores.
            yaxisMinSave = yMin = minY;
            yaxisMaxSave = yMax = maxY;


            Paper.Invalidate();
            this.Invalidate();
        }

        private void ZoomIsOn() {
            // Shown after a zoom so the user can move the narrowed window.
            scrollUpButton.Visible = true;
            scrollDownButton.Visible = true;
            vScrollBar1.Visible = true;
        }

        private void ZoomIsOff() {
            scrollUpButton.Visible = false;
            scrollDownButton.Visible = false;
            vScrollBar1.Visible = false;
        }

        public bool SetTargetScrollDir(object id, bool scrollLeft) {
            // The id must be a plot handle; the cast throws for any other object. Left-of-origin
            // plots are drawn with x decreasing leftward from the origin, the others to the right
            // of it.
            lock (series) {
                plot plt = (plot)id;
                if (!plt.doPlot)
                    return false;

                plt.leftOfOrigin = scrollLeft;
            }
            return true;
        }

        /// <summary>
        /// Set the color of the trendline of the target data
        /// </summary>
        /// <param name="id"></param>
        /// <param name="colr"></param>
        /// <returns></returns>
        public bool SetPenColor(object id, Color colr) {
            lock (series) {
                plot plt = (plot)id;
                if (!plt.doPlot)
                    return false;

                // DrawChart draws lines in red or dark green 2 pixels wide, and every other colour
                // 1 pixel wide.
                plt.pencol = colr;
            }
            return true;
        }
        /// <summary>
        /// Add a data point to the histogram (specifically allow for doubles for y value)
        /// </summary>
        /// <param name="yval">data point</param>
        /// <returns></returns>
        public bool UpdatePlotRangeHistogram(object id, float yval) {
            // The handle only needs to belong to a plot that has not been removed; the counts are
            // kept per value, not per plot.
            lock (series) {
                plot plt = (plot)id;

                if (!plt.doPlot)
                    return false;

                // Values are bucketed to 0.1 and matched within 0.01: 12.34 and 12.27 both become
                // 12.3 and raise that bucket's count to 2.
                yval = (float)Math.Round(yval, 1);

                // Search the snowfield list for a matching value, if we find it, increment the count value
                for (int i = 0; i < histogramYaxis.Count; i++) {
                    dataArray da = histogramYaxis[i];
                    if (Math.Abs(da.y - yval) < 0.01) {
                        da.x++;
                        histogramYaxis[i] = da;
                        // Returning from inside the lock block still releases the lock.
                        return true;
                    }
                }

                // We didn't already have it, create a new one
                dataArray newda = new dataArray();
                newda.x = 1;
                newda.y = yval;

                histogramYaxis.Add(newda);
            }

            return true;
        }

        private bool RemoveTarget(plot plt) {
            // Called from DrawChart while it holds this lock; Monitor locks are re-entrant on the
            // same thread, so this does not block.
            lock (series) {
                if (!plt.doPlot)
                    return false;

                // The plot keeps its plotkey, so when AddTarget reuses it, it goes back into
                // series under the same key.
                plt.doPlot = false;
                plt.strlabel = string.Empty;
                plt.da.Clear();
                plt.labelarr.Clear();
                plt.pointLabels.Clear();
                series.Remove(plt.plotkey);
                freePlots.Add(plt);            
            }

            return true;
        }


        /// <summary>
        /// Add Label
        /// </summary>
        /// <param name="lgnd"></param>
        /// <returns></returns>
        public int AddLegend(background_legends lgnd) {
            lock (legends) {
                // Returns the ArrayList index; DrawGrid draws every entry on each paint until
                // ClearAll.
                return legends.Add(lgnd);
            }
        }

        /// <summary>
        /// AddTarget.
        /// </summary>
        /// <param name="rdrnum">Used for legend only</param>
        /// <returns></returns>
        public object AddTarget(int rdrnum) {
            // Defaults: plotted left of the origin with header type 1.
            return AddTarget(rdrnum, true);
        }

        public object AddTarget(int rdrnum, bool leftoforigin) {
            return AddTarget(rdrnum, leftoforigin, 1);
        }

        /// <summary>
        /// Returns an opaque handle that the other target methods cast back to a plot. A free plot
        /// is reused when it is not plotted and has no points; otherwise a new plot gets the next
        /// plotkey, starting at 0.
        /// </summary>
        public object AddTarget(int rdrnum, bool leftoforigin, int recordHdrType) {
            plot newPlot;
            lock (series) {
                newPlot = null;
                if (freePlots.Count > 0) {
                    newPlot = freePlots[0];
                    freePlots.Remove(newPlot);

                    // A free plot that fails this test has already been taken out of freePlots, so
                    // it is dropped and a new plot is built below.
                    if (newPlot != null && !newPlot.doPlot && newPlot.da.Count == 0) {
                        newPlot.doPlot = true;
                        newPlot.pencol = Color.Gray;
                        newPlot.rdrNum = rdrnum;
                        newPlot.leftOfOrigin = leftoforigin;
                        newPlot.live = true;
                        newPlot.showPlot = true;
                        series.Add(newPlot.plotkey, newPlot);
                        newPlot.rdrHdrType = recordHdrType;

                        return newPlot;
                    } else {
                        newPlot = null;
                    }
                }

                newPlot = new plot();
                newPlot.showPlot = true;
                // Post-increment: the first plot gets key 0 and the counter moves to 1.
                newPlot.plotkey = plotkey++;
                newPlot.da = new List<dataArray>(25);
                newPlot.labelarr = new List<dataArray>(5);
                newPlot.pointLabels = new List<ptLabel>(1);
                newPlot.doPlot = true;
                newPlot.pencol = Color.Gray;
                newPlot.rdrNum = rdrnum;
                newPlot.leftOfOrigin = leftoforigin;
                newPlot.live = true;
                series.Add(newPlot.plotkey, newPlot);
                newPlot.rdrHdrType = recordHdrType;

                return newPlot;
            }
        }
        /// <summary>
        /// Call when the target is no longer relevant (trigger lost, etc.) Used
        /// to help memory management.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool EndTarget(object id) {
            lock (series) {
                plot plt = (plot)id;
                // Returns false when the plot was already removed from series, for example by
                // DrawChart or ClearAll.
                if (!series.ContainsKey(plt.plotkey)) {
                    return false;
                }

                // The data stays on screen; DrawChart removes a multi-point plot only after it is
                // marked not live and has scrolled off.
                plt.live = false;
                return true;
            }
        }

        /// <summary>
        /// For some reason the device wants to hide a given target. This is
        /// not automatic! The customer must call this method, and until they
        /// do, the data will continue to be draw on the screen
        /// </summary>
        /// <param name="id"></param>
        /// <param name="show"></param>
        public void ShowPlot(object id, bool show) {
            // Throws for a plot that was ended or removed, so showing or hiding must happen while
            // the target is live.
            plot plt = (plot)id;
            if (!series.ContainsKey(plt.plotkey) || !plt.live) {
                throw new Exception("Adding data to target that is not live");
            }

            plt.showPlot = show;
        }

        public bool AddDataToTarget(object id, int xVal, float yVal, int maxmag, int rss, bool plotrss = false) {
            // z is passed as 0, so a single-point marker from this overload appears only when
            // visibilityThreshold is 0 or less.
            return AddDataToTarget(id, xVal, yVal, 0, maxmag, rss, plotrss);
        }
        
        public bool AddDataToTarget(object id, int xVal, float yVal, int zval, int maxmag, int rss, bool plotrss) {
            lock (series) {
                plot plt = (plot)id;
                // Throws once EndTarget or removal has happened, so callers must stop feeding a
                // target after ending it.
                if (!series.ContainsKey(plt.plotkey) || !plt.live) {
                    throw new Exception("Adding data to target that is not live");
                }

                if (!plt.doPlot) {
                    plt.doPlot = true;
                }

                dataArray da1 = new dataArray();
                da1.y = yVal;
                da1.x = xVal;
                da1.z = zval;
                plt.da.Add(da1);
                // Overwritten on every call, so the label shows the magnitude of the latest point.
                plt.maxmag = maxmag;

                // The RSS entry shares the point's x, and DrawChart matches labelarr to points by
                // x in order, so entries must be added in the same order as their points.
                if (plotrss) {
                    dataArray da = new dataArray();
                    da.x = xVal;
                    da.y = rss;
                    plt.labelarr.Add(da);
                }
                return true;
            }
        }

        public void UpdateDirectionForTarget(object id, bool isOutgoing)
        {
            // Only acts when direction by sign of speed is enabled; otherwise the plot keeps the
            // side given at AddTarget.
            if (this._shouldChangeDirBasedOnSignSpeed)
            {
                lock (series)
                {
                    plot plt = (plot)id;
                    if (plt == null)
                        return;

                    // Without bidirectional mode every plot goes left; with it, outgoing targets
                    // go left and the rest go right.
                    if (!this.originAtCenter)
                        plt.leftOfOrigin = true;
                    else
                        plt.leftOfOrigin = isOutgoing;

                }
            }
        }

        /// <summary>
        /// The font name and size are stored, and a Font is built each time the label is drawn at
        /// the point whose x equals xVal.
        /// </summary>
        public bool AddPointLabel(object id, int xVal, string label, string font, int fontsize, Color color) {
            lock (series) {

                plot plt = (plot)id;
                
                if(plt.pointLabels == null)
                    plt.pointLabels = new List<ptLabel>(1);

                ptLabel ptlbl = new ptLabel();
                ptlbl.x = xVal;
                ptlbl.labelstr = label;
                ptlbl.font = font;
                ptlbl.color = color;
                ptlbl.points = fontsize;

                plt.pointLabels.Add(ptlbl);
                return true;
            }
        }

        #endregion /display functions

        protected override void Dispose(bool disposing) {
            // components holds the tooltip from the designer; base.Dispose disposes the child
            // controls.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region private helpers

        /// <summary>
        /// Called when user has changed value of the X Axis textbox
        /// </summary>
        private void ReadXaxisTimeBox() {
            // Seconds from the box divided by seconds per tick give ticks, and the left edge goes
            // that many ticks left of xaxis0: 2.1875 / 0.00625 = 350.
            try {
                // in Secs
                float afterme = float.Parse(textBoxXAxisUserVal.Text);

                // in counts/ticks
                int lefter = (int)((float)(afterme / _xaxistick_sec));
                if (afterme > 0) {
                    xaxismax = xaxis0 - lefter;
                } else {
                    // A zero or negative value leaves the window unchanged and shows a message
                    // box.
                    MessageBox.Show("Value cannot be <= 0");
                }

            } catch {
                Console.WriteLine("ReadXaxisTimeBox: Unable to convert your value to seconds.");
                // Text that fails to parse is replaced with the current window's width in seconds.
                textBoxXAxisUserVal.Text = Math.Abs((xaxis0 - xaxismax) * _xaxistick_sec).ToString();
            }
        }

        #endregion private helpers

        /// <summary>
        /// check for a CR
        /// </summary>
        private void xAxisUserVal_KeyPress(Object sender, KeyPressEventArgs e) {
            // Character 13 is the carriage return sent by Enter; marking it handled stops the text
            // box from processing it.
            if (e.KeyChar.CompareTo(Convert.ToChar(13)) == 0) {
                ReadXaxisTimeBox();
                e.Handled = true;
            }
            // Paper repaints on every key, not only on Enter.
            Paper.Invalidate();
        }

        private void TimerOnTick(Object obj, EventArgs ea) {
            // Applies a held scroll button once per tick, so the y window moves one unit per
            // interval (10 units a second at 100 ms).
            DoScroll(); // keep X axis moving slowly
            Paper.Invalidate();
        }

        #region drawing
        /// <summary>
        /// Draw the horizontal & vertical grid
        /// </summary>
        /// <param name="g"></param>
        private void DrawGrid(Graphics g) {
            // Draws, in order, horizontal lines, vertical lines with optional x labels, lane bands
            // with arrows, text and legends, background legends, the origin line, the lane being
            // placed, and the snow field; later items paint over earlier ones. It also sets
            // gridTop and gridBot, which DrawChart uses.
            Pen pen = new Pen(Color.Red);

            float w, y = Paper.Height;
            float startat2;
            float[] dashValues = { 2, 4, 2, 4 };
            int x1 = 0, x2 = (int)Paper.Width;
            int pct2text = x1 + 10;
            int tmpxstart = x1;

            // draws x based on '0' on right side of 1st line
            // Useful!
            double ptPerxunit = (axisorigin_px / (double)(xaxismax - xaxis0));

            // draw vertical columns
            w = (float)Paper.Width - PenBckgndWidth;

            // gridTop and gridBot are shared with DrawChart, so DrawGrid must run first in each
            // paint.
            gridTop = PaperMargin;
            gridBot = y - PaperMargin;

            penDashGray.DashPattern = dashValues;

            // The division count comes from a fixed table keyed on an exact yMax; after most zooms
            // yMax matches none of the entries and 16 is used. At 128 on a 219-pixel Paper the
            // rows are 13.7 pixels apart.
            int numHorLines;

            // This part is hardcoded to all 'roundish' full quadrants of the Y-axis - RH will always 
            // plot rounded amounts (defined by Y-range from config string)

            
                if (yMax == 128)        // most common
                    numHorLines = 16;
                else if (yMax == 85)
                    numHorLines = 17;
                else if (yMax == 160)
                    numHorLines = 20;
                else if (yMax == 200)
                    numHorLines = 25;
                else
                    numHorLines = 16; // did not recognize value, use default

                
                // this is the number of feet (pixels) between each horizontal line
                yDivSize = ((gridBot - gridTop) / numHorLines);

            // Vertical lines are drawn every fifth of 200 pixels, that is every 40 pixels.
            xDivSize = 200.0f;
            float xBigSpace = xDivSize;
            float xSmallSpace = xDivSize / 5.0f;

            //Draw horizontal rows
            y = 0;
            // Rows start at gridTop and repeat every yDivSize pixels until they pass the bottom of
            // Paper.
            while (y <= Paper.Height) {
                g.DrawLine(penGray, x1, (gridTop + y), x2, (gridTop + y));
                y = y + yDivSize;
            }

            // useful for animate effect (to indicate that not all data updates happen at 40khz)
            if (xIndexBig >= xBigSpace)
                xIndexBig = 0;

            // Wraps the offsets used to shift the vertical lines; at 0 the lines sit exactly on
            // multiples of 40 from the centre.
            if (xIndexSmall >= xSmallSpace)
                xIndexSmall = 0;

            // draw verticla columns
            ptf.Y = gridTop + 2;

            int centerpt;
            // Vertical lines fan out from the origin in bidirectional mode, otherwise from the
            // middle of the drawing width.
            if (this._originatcenter)
                centerpt = this.axisorigin_px;
            else
                centerpt = (int)w / 2;

            Font fontBig = new Font("Microsoft Sans Serif", 10);
            SolidBrush penBig = new SolidBrush(Color.Gray);

            // First pass goes left, second right, each up to half the width in 40-pixel steps, so
            // the centre line is drawn twice. For a width of 727 around 363 that gives lines at
            // 363, 323 … 3 and 363, 403 … 723.
            for (int i = 0; i < 2; i++) {
                y = 0;
                while (y <= w / 2) {
                    if (i == 0) {
                        startat2 = centerpt - y - xIndexSmall;

                        g.DrawLine(penDkGray, startat2, gridTop, startat2, gridBot);
                        if (_drawXscale) {
                            // The label is the tick under that line, xaxis0 minus the pixel
                            // distance from the origin divided by pixels per tick; a line at 363
                            // with the origin at 727 and −2.077 pixels per tick reads −175.
                            int boo = (int)Math.Round(xaxis0 - Math.Abs((axisorigin_px - startat2) / ptPerxunit));
                            SizeF msrStr = g.MeasureString(boo.ToString(), fontBig);
                            // The text runs vertically, so its measured width is its height on
                            // screen, and subtracting it puts the label's end on the bottom grid
                            // line.
                            g.DrawString(boo.ToString(), fontBig, penBig, (float)(startat2 - 1), (float)(gridBot - msrStr.Width), this.drawXscaleFormat);
                        }
                    }
                    else {
                        startat2 = centerpt + y + xIndexSmall;

                        g.DrawLine(penDkGray, startat2, gridTop, startat2, gridBot);
                        if (_drawXscale) {
                            int foo = (int)Math.Round(xaxis0 - Math.Abs((axisorigin_px - startat2) / ptPerxunit));
                            SizeF msrStr = g.MeasureString(foo.ToString(), fontBig);
                            g.DrawString(foo.ToString(), fontBig, penBig, (float)(startat2 - 1), (float)(gridBot - msrStr.Width), this.drawXscaleFormat);
                        }
                    }
                    y = y + xSmallSpace;
                }
            }

            // Lanes are asked for by number until lanes.Count of them are found, so gaps in the
            // numbering are stepped over.
            int LanesDrawn = 0;
            int lnrequested = 0;
            lanedef dfn;
            /* highlight lanes in a semi-transparent grey */
            while (LanesDrawn < lanes.Count) {
                if (lanes.GetLane(lnrequested, out dfn)) {
                    LanesDrawn++;

                    int startY = scaleYtoPaperY(dfn.startDistY);
                    int endY = scaleYtoPaperY(dfn.stopDistY);

                    SolidBrush semiTransBack = new SolidBrush(Color.LightGray);
                    // The band is filled from the smaller pixel y, which is the higher edge, down
                    // by the distance between the edges.
                    g.FillRectangle(semiTransBack, x1, (startY > endY) ? endY : startY, x2, (int)Math.Abs(startY - endY));
                    
                    //lanes

                    Pen _startlane = new Pen(dfn.startColor);
                    g.DrawLine(_startlane, x1, startY, x2, startY);
                    Pen _stoplane = new Pen(dfn.stopColor);
                    g.DrawLine(_stoplane, x1, endY, x2, endY);

                    // add direction indicator
                    if (dfn.stopDistY - dfn.startDistY > 0) {
                        //draw arrow in center of lane
                        
                        Image image = Resources.left_arrow;
                        // divisor is the arrow's width in pixels: LEFT is drawn at a third of the
                        // width minus 50, RIGHT at two thirds, BI at the centre with width 100.
                        // For a width of 727 that is x 192, 484 and 313.
                        int imx = 0;
                        int divisor = 50;

                        switch (dfn.lndir) {
                            // left or right
                            case lanedef.laneDirection.LEFT:
                                imx = (int)(x1 + (w / 3)) - divisor;
                                image = (Image)Properties.Resources.left_arrow;
                                break;
                            case lanedef.laneDirection.RIGHT:
                                imx = (int)(x1 + (w * 2 / 3));
                                image = (Image)Properties.Resources.right_arrow;
                                break;
                            case lanedef.laneDirection.BI:
                                divisor = 100;
                                imx = (int)(x1 + (w / 2) - (divisor / 2));
                                image = (Image)Properties.Resources.bidir_arrow;
                                break;
                            case lanedef.laneDirection.NONE:
                                image = null;
                                break;
                        }

                        if (image != null) {
                            // A new 35% opacity copy of the arrow is made for every lane on every
                            // paint.
                            image = SetImageOpacity(image, .35f);

                            // The arrow is 35 pixels high and centred on the band's middle; 35 / 2
                            // is integer division, so it moves up 17 pixels.
                            g.DrawImage(image, imx, (endY + (startY - endY) / 2) - 35 / 2, divisor, 35);
                        }
                    }

                    //draw text for Y axis values
                    float xstart = x1;
                    SolidBrush txtbrush = new SolidBrush(Color.DarkGray);
                    string txt;
                    // The labels show num + 1, so lane 0 appears as Lane1; the start edge is
                    // labelled above its line and the stop edge below.
                    txt = "Lane" + (dfn.num + 1).ToString() + " Y=" + dfn.startDistY.ToString("0.0");
                    Font fntC = new Font("Microsoft Sans Serif", 10);
                    g.DrawString(txt, fntC, txtbrush, xstart + 10, startY - 15);
                    txt = "Lane" + (dfn.num + 1).ToString() + " Y=" + dfn.stopDistY.ToString("0.0");
                    fntC = new Font("Microsoft Sans Serif", 10);
                    g.DrawString(txt, fntC, txtbrush, xstart + 10, endY + 1);

                    // Draw the legend
                    SolidBrush lgndtxtbrush = new SolidBrush(lgndcolor);

                    // Half the band height in pixels, made a multiple of 4 and capped at 30; a
                    // 50-pixel band gives 25, then (26 / 4) × 4 = 24. Bands under 10 pixels give 4
                    // or less and get no legend.
                    int fontsize = (Math.Abs(startY - endY) / 2);

                    if (fontsize > 4) {
                        fontsize = ((fontsize + 1) / 4) * 4;  // fontsize in px "rounded" up
                        if (fontsize > 30) fontsize = 30;
                        for (int i = 0; i < dfn.legends.Count; i++) {
                            lanedef.legend lgnd = dfn.legends[i];
                            if (lgnd.legendstr != null && _showLaneStats) {
                                Font lgndfont = new Font(this.lgndfont, fontsize, GraphicsUnit.Pixel);
                                // Legends are placed at a percentage of the drawing width, a third
                                // of the way down from the band's higher edge, and only while lane
                                // stats are shown.
                                double xLoc = w * (lgnd.legendXLocPct / 100.0);

                                g.DrawString(lgnd.legendstr, lgndfont, lgndtxtbrush, xstart + (float)xLoc, endY + (startY - endY) / 3);
                            }
                        }
                    }
                }
                // The lane number moves on whether or not that number exists.
                lnrequested++;
            } //for each specified lane

            // Draw Lanes
            lock (legends)
            foreach (background_legends layout in legends) {
                // Each background legend is sized so the text height in pixels equals the distance
                // between y_start and y_end, with its top at y_start and its left edge at a
                // percentage of the width.
                SolidBrush backgrdtxt = new SolidBrush(layout.color);

                int fontsize = Math.Abs(scaleYtoPaperY(layout.y_end) - scaleYtoPaperY(layout.y_start));
                Font typeface = new Font(layout.fontfamily, fontsize, GraphicsUnit.Pixel);
                

                double xpos = w * (layout.x_pctOfTotalX / 100.0);

                g.DrawString(layout.legend, typeface,
                    backgrdtxt, (float)xpos, (int)(scaleYtoPaperY(layout.y_start)));
            }

            // Code direction
            if (originAtCenter == true) {
                // A 3-pixel brown line marks the origin, drawn only in bidirectional mode.
                Pen p = new Pen(Color.Brown, 3);
                g.DrawLine(p, (float)axisorigin_px, gridTop, (float)axisorigin_px, gridBot);
            }

            /* Draw Temp lane if we are in the process of creating one or adjusting a lane*/
            if (drawTempLane) {
                // Both edges of the lane or band being placed are drawn in their own colours; each
                // label shows the edge turned back from pixels, so it carries the truncation of
                // scaleYtoPaperY.
                Pen startColorpen = new Pen(tmplane.startColor);
                int yloc = scaleYtoPaperY(tmplane.startDistY);
                g.DrawLine(startColorpen, x1, yloc, x2, yloc);

                string strVal = "Y=" + (paperYtoScaleY(yloc)).ToString("0.0");
                Font lblFont = new Font("Microsoft Sans Serif", 12);
                SolidBrush lblColor = new SolidBrush(tmplane.startColor);
                g.DrawString(strVal, lblFont, lblColor, x1 + w / 2, yloc - 25);

                startColorpen = new Pen(tmplane.stopColor);
                yloc = scaleYtoPaperY(tmplane.stopDistY);
                g.DrawLine(startColorpen, x1, yloc, x2, yloc);

                    // The second edge's label also shows the width between the two edges.
                    strVal = "Y=" + ((paperYtoScaleY(yloc)).ToString("0.0") +
                             " Width=" +
                             (Math.Abs(tmplane.startDistY - tmplane.stopDistY)).ToString("0.0"));
                lblFont = new Font("Microsoft Sans Serif", 12);
                lblColor = new SolidBrush(tmplane.stopColor);
                g.DrawString(strVal, lblFont, lblColor, x1 + w / 2, yloc - 25);
            }

            /* Draw Snow Field if we are in showing it */
            if (showHistogram) {
                // Each bucket with a count is a cyan bar from the left edge, 5 pixels wide per
                // count and covering ±0.25 units around its value; a count of 4 gives a 20-pixel
                // bar.
                SolidBrush blueBrush = new SolidBrush(Color.Cyan);
                lock (series)
                for (int i = 0; i < histogramYaxis.Count; i++) {
                    if (histogramYaxis[i].x > 0) {
                        float yvalue = histogramYaxis[i].y;
                        int yloc = scaleYtoPaperY(yvalue + .25);
                        int yloc2 = scaleYtoPaperY(yvalue - .25);

                        g.FillRectangle(blueBrush, tmpxstart, (yloc), (histogramYaxis[i].x * 5), Math.Abs(yloc2 - yloc));
                    }
                }
            }
        }

        /// <summary>
        /// Draw the vertical (left side) grid + text
        /// </summary>
        /// <param name="g"></param>
        private void DrawScaleY(Graphics g) {
            // Draws on the control surface to the right of Paper, so Paper's top is added to each
            // y; a zero-height Paper would make the pixel conversion meaningless, so it returns.
            if (Paper.Height == 0)
                return;

            float x1 = Paper.Width;
            float x2 = Paper.Width + scaleWidth;
            float y = Paper.Height - PaperMargin;

            float startat2 = 0;

            int numHorLines;

            // This part is hardcoded to all 'roundish' full quadrants of the Y-axis - RH will always 
            // plot rounded amounts (defined by Y-range from config string)

            if (yMax == 128)        // most common
                numHorLines = 16;
            else if (yMax == 85)
                numHorLines = 17;
            else if (yMax == 160)
                numHorLines = 20;
            else if (yMax == 200)
                numHorLines = 25;
            else
                numHorLines = 16; // did not recognize value, use default


            string strDist;

            // Labels start at yMin and step by the window divided by the division count, so yMax
            // itself is not labelled; 0..128 in 16 steps gives 0, 8 … 120.
            float yStep = (yMax - yMin) / numHorLines;

            //Draw horizontal rows
            Pen pen = new Pen(Color.Black);
            Font typeface = new Font("Microsoft Sans Serif", 7);
            SolidBrush panelbackgrnd = new SolidBrush(SystemColors.Control);
            SolidBrush blueBrush = new SolidBrush(Color.Blue);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush graybackground = new SolidBrush(Color.LightGray);

            // paint background on right hand side first as its a different frame

            g.FillRectangle(graybackground, Paper.Right, Paper.Top, scaleWidth, y);

            #region Y axis with dynamic labels
            for (int i = 0; i < numHorLines; i++) {
                double yVal = yMin + (i * yStep);
                strDist = string.Format("{0:0.0}", yVal);

                int pix;
                int paddedLoc;

                // calculate the rounded value of pixels to represent this value in feet
                pix = (int)scaleYtoPaperY(yVal) + (int)startat2;

                paddedLoc = Paper.Right + 1;
                // scaleYtoPaperY works in Paper's coordinates; adding Paper.Top moves the tick
                // into this control's coordinates.
                pix = pix + Paper.Top;

                g.DrawLine(pen, x1, pix, x2, pix);

                // Draw the text representing this value right below the line. We remove the height
                // of the string from the pix so that the whole string shows and it is not half 'below' the line
                // note this will result in slightly incorrect values printed but unepxplanably so.
                pix = pix - (int)(g.MeasureString(strDist, typeface).Height);

                // But if we go below zero, then don't!
                if (pix < 0)
                    pix = pix + (int)(g.MeasureString(strDist, typeface).Height);

                // Text is normally placed above its tick; the check above puts it below when it
                // would rise past the control's top.
                g.DrawString(strDist, typeface, blackBrush, paddedLoc, pix);
            }
            #endregion Y axis with dynamic labels

            // The label drawing objects are disposed after each paint, since they are created for
            // every paint.
            blackBrush.Dispose();
            blueBrush.Dispose();
            panelbackgrnd.Dispose();
            typeface.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Turns a magnitude into five boxes, filling floor(log2(mag / (one-bar magnitude / 2))) of
        /// them, capped at five. With 32 per bar: 16 gives 0 filled, 32 gives 1, 64 gives 2, and
        /// 1024 would give 6, capped to 5.
        /// </summary>
        private string MagToRSSBars(int mag) {
            char[] rssbars = { '▢', '▢', '▢', '▢', '▢' };

            int rssnum = 0;

            // Magnitudes below half the one-bar value give a negative count, and the fill loop
            // then leaves every box empty.
            rssnum = (int)(Math.Log(mag / (this._magForOneRSSBar / 2d), 2));
            if(rssnum >= rssbars.Length)
                rssnum = rssbars.Length;

            for (int i = 0; i < rssnum; i++)
                rssbars[i] = '▮';

            return new string(rssbars);
        }


        /// <summary>
        /// Draw targets and associated data points
        /// </summary>
        /// <param name="g"></param>
        private void DrawChart(Graphics g, bool drawlefoforigin) {
            // Draws every shown plot: a plot with one point as an optional marker, a longer one as
            // a polyline of on-screen segments with labels. Plots that have scrolled off are
            // collected and removed after the loop, and the warning lines are drawn last, all
            // under lock(series).
            profilerStopWatch.Reset();
            profilerStopWatch.Start();

            float h = Paper.Height;
            float paperheight = gridBot - gridTop;

            float start;
            float stop;

            // The factor is to indicate why we have to draw so much more than gridh for screen
            // results to be correct
            float convert = (paperheight * (yMax / (yMax - yMin)));
            float factor = paperheight / (yMax - yMin);

            //try to avoid GDI/GDI+ calls
            float startY = 0, stopY;
            double startX = 0, stopX = 0;

            Pen _pen = new Pen(Color.Silver);
            Pen _pen2 = new Pen(Color.Gray);
            Font txtfnt = new Font("Microsoft Sans Serif", 8.0f);
            Font mdfnt = new System.Drawing.Font("Courier New", 8.0f);
            SolidBrush targetToPenColor = new SolidBrush(Color.PaleVioletRed);
            SolidBrush txtclr = new SolidBrush(Color.Red);
            SolidBrush _blackbrush = new System.Drawing.SolidBrush(Color.Black);
            SolidBrush graycolor = new System.Drawing.SolidBrush(Color.Gray);

            PointF ptToDraw = new PointF();
            PointF ptToDraw2 = new PointF();
            PointF txtLoc2Draw = new PointF();

            float markr = 4;

            List<plot> killed = new List<plot>();

            // The same pixels-per-tick value as DrawGrid, negative when the window runs left of
            // xaxis0.
            double ptPerxunit = (axisorigin_px / (double)(xaxismax - xaxis0));

            lock (series) {
                List<long> keys = new List<long>();
                // The keys are copied so the plots can be looked up by key on a fixed list.
                keys.AddRange(series.Keys);

                foreach (int k in keys) {
                    plot pt = series[k];
                    float plotloc = 0;

                    // Removed plots and plots hidden by ShowPlot are skipped.
                    if (!pt.doPlot || !pt.showPlot)
                        continue;

                    _pen2.Color = pt.pencol;

                    graycolor.Color = pt.pencol;

                    // Red and dark green lines are drawn 2 pixels wide, every other colour 1
                    // pixel.
                    if (_pen2.Color == Color.Red || _pen2.Color == Color.DarkGreen)
                        _pen2.Width = 2;
                    else
                        _pen2.Width = 1;

                    int rssdx = 0;
                    string rssstr = string.Empty;

                    points.Clear();

                    #region Handle process marker
                    //ignore 2 offset for pointers so they land on the exact point
                    if (_drawMarker && pt.da.Count == 1) {
                        // A single point uses the left-of-origin formula; its y includes gridTop
                        // here, while the multi-point path adds gridTop when drawing.
                        startX = axisorigin_px - (pt.da[0].x - xaxis0) * ptPerxunit;

                        startY = gridTop + (convert - pt.da[0].y * factor);

                        //only display markers for data above threshold (true is above Threshold)
                        if (pt.da[0].z >= this._drawThreshold &&
                            ((_showFilteredPeaks && pt.rdrHdrType == 2) ||
                             (_showRealPeaks && pt.rdrHdrType == 1) ||
                             pt.rdrHdrType == 0)) {
                            // Drawn only when z reaches the visibility threshold and the header
                            // type is allowed: type 2 needs filtered peaks shown, type 1 needs
                            // real peaks shown, type 0 is always allowed.
                            g.FillEllipse(graycolor, (float)(int)(startX - (markr / 2)), (float)(startY - ((float)markr / 2)), ((float)markr), ((float)markr));
                        }

                        // A single point is queued for removal as soon as it passes the edge on
                        // its side, without waiting for EndTarget.
                        if (pt.leftOfOrigin) {
                            if (startX < 0) {
                                killed.Add(pt);
                            }
                        } else {
                            if (startX > Paper.Width) {
                                killed.Add(pt);
                            }
                        }
                    }
                    #endregion /Handle process marker
                    #region Handle targets greater than 1 point
                    else {
                        bool use_this_line = false;
                        bool shouldKill = false;
                        int i;
                        // Each pass draws the segment from point i to point i+1.
                        for (i = 0; i < pt.da.Count - 1; i++) {
                            //                           start            stop          where sx and sy are shorthand for start x and start y, e.g.
                            //           s      S       .                .             sx is shorthand for start x, sy for start y.
                            //            s    S        s                              EX: point 2 has been clipped off the bottom actual x and y values 
                            //             s  S         .                .             are x2, y2, but sx = x1 and sy = bottom graph ordinate as the part of the line 
                            //              s S         .                .             destined for off freescreen has been removed.
                            //                        gridTop            .
                            //                          .                .
                            //   1           0   gridBot.              Sy.   gridBot

                            // Reminder about screen coordinates. 0,0 is at top left. when y is 'negative' it means higher than 0
                            // in the line above. Hence, when point is very high, its y coordiate is very small (closser to 0,0).
                            // this is why you see gridTop below but start at gridBot. Start at gridBot, and because it is a very 
                            // small number (high on chart window), gridTop as the stop/end point makes sense

                            if (pt.da[i + 1].y > yMax) {
                                // Values outside the window are clamped to its edges, so a point
                                // at 75 under yMax 60 is drawn at 60 and the line runs along the
                                // grid edge.
                                start = yMax;
                            } else if (pt.da[i + 1].y < yMin) {
                                start = yMin;
                            } else {
                                start = pt.da[i + 1].y;
                            }
                            if (pt.da[i].y > yMax) {
                                stop = yMax;
                            } else if (pt.da[i].y < yMin) {
                                stop = yMin;
                            } else {
                                stop = pt.da[i].y;
                            }
                            // start and stop are crossed on purpose: stop holds point i's distance
                            // and start holds point i+1's, each clamped to the plot, so
                            // startY belongs with stopX and stopY with startX. That is why the
                            // points list pairs them that way.
                            startY = (convert - start * factor);
                            stopY = (convert - stop * factor);

                            // Left-of-origin plots grow leftward from the origin: with the origin
                            // at 727, xaxis0 0 and −2.077 pixels per tick, x −100 sits at 519.
                            // Other plots mirror this to the right.
                            if (pt.leftOfOrigin) {
                                startX = axisorigin_px - (pt.da[i].x - xaxis0) * ptPerxunit;
                                stopX = axisorigin_px - (pt.da[i + 1].x - xaxis0) * ptPerxunit;
                            } else {
                                startX = axisorigin_px + (pt.da[i].x - xaxis0) * ptPerxunit;
                                stopX = axisorigin_px + (pt.da[i + 1].x - xaxis0) * ptPerxunit;
                            }

                            // foreach stats entry (matched by xpoint), draw the value below the y coord if the thing exists
                            foreach (ptLabel ptlbl in pt.pointLabels) {
                                // Labels for point i are drawn 10 pixels below it, but only while
                                // multi-point targets are shown.
                                if (ptlbl.x == pt.da[i].x) {
                                    Font fnt1 = new Font(ptlbl.font, ptlbl.points);
                                    SolidBrush pointstrclr = new SolidBrush(ptlbl.color);
                                    PointF pointbss = new PointF();
                                    pointbss.X = (float)startX;
                                    pointbss.Y = gridTop + stopY + 10;

                                if (_showMultipointTargets) {
                                    g.DrawString(ptlbl.labelstr, fnt1, pointstrclr, pointbss);
                                }
                                }
                            }

                            // RSS values are probably going to have to be a special case at the top of the line

                            if (_showRSS && rssdx < pt.labelarr.Count && pt.labelarr[rssdx].x == pt.da[i].x) {
                                // rssdx walks labelarr in step with the points: an entry is used
                                // only when its x equals point i's x, and then the index moves on.
                                // Each radar number shifts the text down 10 pixels.
                                txtLoc2Draw.X = (float)startX - 1;
                                txtLoc2Draw.Y = gridTop + startY;
                                txtLoc2Draw.Y += (pt.rdrNum * 10);

                                if (_rssAsBars) {
                                    rssstr = MagToRSSBars((int)pt.labelarr[rssdx].y);
                                } else {
                                    rssstr = ((int)pt.labelarr[rssdx].y).ToString();
                                }

                                rssdx++;
                            } else {
                                rssstr = String.Empty;
                            }    
                           
                            /* Only draw if line is on screen space*/
                            if (pt.leftOfOrigin) {
                                // A left-side plot is queued for removal once the newer end is
                                // past the left edge, its point count is below the origin pixel,
                                // and it has ended.
                                if (stopX < 0 && pt.da.Count < axisorigin_px && !pt.live)        // small target and done - kill it
                                    shouldKill = true;
                                // A segment with either end outside its own side of the origin is
                                // skipped, so lines never cross the origin.
                                if (startX > axisorigin_px || startX < 0 ||
                                    stopX > axisorigin_px || stopX < 0)        // clip it to the screen
                                    continue;
                            } else {
                                if (startX > Paper.Width && pt.da.Count < axisorigin_px && !pt.live)
                                    shouldKill = true;
                                if (startX < axisorigin_px || startX > Paper.Width ||
                                    stopX < axisorigin_px || stopX > Paper.Width)
                                    continue;
                            }
                            use_this_line = true;

                            /* only draw markers for lines to screen */

                            if (_drawMarker && _showMultipointTargets) {
                                g.FillEllipse(graycolor, (float)(int)(startX - (markr / 2)), (float)(gridTop + stopY - ((float)markr / 2)), ((float)markr), ((float)markr));
                            }
                            // Points are added in pairs, and DrawLines joins every consecutive
                            // pair, so adjacent segments form one continuous line.
                            points.Add(new Point((int)startX, (int)(gridTop + stopY)));
                            points.Add(new Point((int)stopX, (int)(gridTop + startY)));

                            // plotloc keeps the largest y, the lowest drawn point, so the plot's
                            // text label can go below the line.
                            if (startY > plotloc)
                                plotloc = startY;
                            if (stopY > plotloc)
                                plotloc = stopY;

                            // draw mag chart of values above
                            if (rssstr != string.Empty && _showMultipointTargets) {
                                targetToPenColor.Color = pt.pencol;
                                g.DrawString(rssstr, mdfnt, targetToPenColor, txtLoc2Draw);
                            }
                        }

                        // Any exception from DrawLines is discarded, so one plot cannot stop the
                        // rest of the chart from painting.
                        try {
                            if (points.Count > 0 && _showMultipointTargets)
                                g.DrawLines(_pen2, points.ToArray());

                        } catch {
                        }

                        // After the loop, i is the last point's index and stopX and startY hold
                        // the last segment's newer end, where the end marker and labels go.
                        if (use_this_line == true) {
                            if (_drawMarker) {
                                g.FillEllipse(graycolor, (float)(int)(stopX - (markr / 2)), (float)(gridTop + startY - ((float)markr / 2)), ((float)markr), ((float)markr));
                            }
                            //the last point drawn
                            foreach (ptLabel ptlbl in pt.pointLabels) {
                                if (ptlbl.x == pt.da[i].x) {
                                    Font fnt1 = new Font(ptlbl.font, ptlbl.points);
                                    SolidBrush pointstrclr = new SolidBrush(ptlbl.color);
                                    PointF pointbss = new PointF();
                                    pointbss.X = (float)stopX;
                                    pointbss.Y = gridTop + startY + 20;

                                    g.DrawString(ptlbl.labelstr, fnt1, pointstrclr, pointbss);
                                }
                            }

                            if (_showRSS && rssdx < pt.labelarr.Count && pt.labelarr[rssdx].x == pt.da[i].x) {
                                txtLoc2Draw.X = (float)stopX - 1;
                                txtLoc2Draw.Y = gridTop + startY;
                                txtLoc2Draw.Y += (pt.rdrNum * 10);

                                if (_rssAsBars == true) {
                                    rssstr = MagToRSSBars((int)pt.labelarr[rssdx].y);
                                } else {
                                    rssstr = ((int)pt.labelarr[rssdx].y).ToString();
                                }

                                rssdx++;

                                targetToPenColor.Color = pt.pencol;
                                g.DrawString(rssstr, mdfnt, targetToPenColor, txtLoc2Draw);
                            } else {
                                rssstr = string.Empty;
                            }

                            SizeF strSize = new SizeF();

                            // The magnitude label starts just past the newest end for left-side
                            // plots and ends just before it for right-side plots; in numeric mode
                            // each radar number raises it by one text height.
                            ptToDraw.Y = (gridTop + startY);

                            txtclr.Color = _pen2.Color;

                            // Either show the RSS Mag "bar" or a number depending on options
                            if (_rssAsBars == false) {
                                // The value 'mag' field is drawn
                                strSize = g.MeasureString(pt.maxmag.ToString(), txtfnt);

                                // do measure string on end and start to get max and min points of string. 
                                
                                if (pt.leftOfOrigin) {
                                    ptToDraw.X = (float)stopX + 1;
                                } else {
                                    ptToDraw.X = (float)startX - strSize.Width - 1;
                                }
                                ptToDraw.Y = gridTop + startY - strSize.Height;

                                ptToDraw.Y -= (pt.rdrNum * strSize.Height); ;

                                g.DrawString(pt.maxmag.ToString(), txtfnt, txtclr, ptToDraw);
                            } else if (_showRSS) {
                                string rssbars = MagToRSSBars((int)pt.maxmag);
                                strSize = g.MeasureString(rssbars, txtfnt);

                                if (pt.leftOfOrigin) {
                                    ptToDraw.X = (float)stopX + 1;
                                } else {
                                    ptToDraw.X = (float)startX - strSize.Width - 1;
                                }
                                ptToDraw.Y = gridTop + startY - strSize.Height;


                                g.DrawString(rssbars, txtfnt, txtclr, ptToDraw);
                            }

                            // Save the label positon so we can check it for various reasons
                            pt.labelXpx = (int)(ptToDraw.X);
                            pt.labelYpx = (int)(ptToDraw.Y);
                            pt.labelSize = strSize;


                            // The text label goes 5 pixels below the lowest drawn point, ending at
                            // the newest end on the left side and starting there on the right
                            // side.
                            if (!string.IsNullOrEmpty(pt.strlabel)) {
                                if (pt.leftOfOrigin) {
                                    strSize = g.MeasureString(pt.strlabel.ToString(), txtfnt);
                                    ptToDraw2.X = (float)stopX - strSize.Width - 1;
                                } else {
                                    ptToDraw2.X = (float)startX;
                                    
                                }
                                ptToDraw2.Y = gridTop + plotloc + 5;

                                // print value with a bottom margin
                                int heightString;
                                SizeF tempstringbnd = g.MeasureString(pt.strlabel, txtfnt);
                                heightString = (int)tempstringbnd.Height;
                                tempstringbnd = g.MeasureString(pt.strlabel, txtfnt);
                                int widthString = (int)tempstringbnd.Width;


                                float bottompadding = ptToDraw2.Y;

                                g.DrawString(pt.strlabel, txtfnt, _blackbrush, ptToDraw2);
                            }
                           

                        }

                        if (shouldKill) {
                            killed.Add(pt);
                        }
                    }
                    #endregion /Handle targets greater than 1 point
                }

                _pen.Dispose();
                _pen2.Dispose();

                // Do any final 'cleanup' to free up space in memory
                if (this._autoDelOldTgts) {
                    foreach (plot pt in killed) {
                        RemoveTarget(pt);
                    }
                }


                // Display Error
                if (errorstrline1 != null || errorstrline2 != null) {
                    Font fnt2 = new Font("Arial", 11);
                    SolidBrush sb = new SolidBrush(Color.Red);
                    PointF errLoc = new PointF();
                    // The warning is indented by a twentieth of the control's width and placed 20
                    // pixels below the grid top, with the second line under the first.
                    errLoc.X = Width / 20f;
                    errLoc.Y = gridTop + 20;
                    g.DrawString(errorstrline1, fnt2, sb, errLoc);
                    errLoc.X = Width / 20f;
                    SizeF sz = g.MeasureString(errorstrline1, fnt2);
                    errLoc.Y = gridTop + 20 + sz.Height + 2;
                    g.DrawString(errorstrline2, fnt2, sb, errLoc);
                }
            }   // lock(series){
            // The stopwatch was reset at the start of DrawChart, so this figure covers only
            // DrawChart.
            profDrawChartUS = (long)((profilerStopWatch.ElapsedTicks * 1000.0 * 1000.0) / Stopwatch.Frequency);
        }

        public void RefreshChart() {
            // Repaints Paper at once instead of waiting for the next timer tick.
            Paper.Invalidate();
        }

        public void ScrollChart() {
            // Both edges move together, so the window keeps its width: −350..0 becomes −349..1 and
            // every plotted point shifts one tick away from the origin.
            this.xaxis0 = this.xaxis0 + 1;
            this.xaxismax = this.xaxismax + 1;
        }

        public void ScrollChart(int amount) {
            this.xaxis0 = this.xaxis0 + amount;
            this.xaxismax = this.xaxismax + amount;
        }

        #endregion drawing

        /// <summary>
        /// Runs on each timer tick and moves the y window one unit while a scroll button is held,
        /// within 0 and yaxisMaxSave like the wheel.
        /// </summary>
        private void DoScroll() {
            if (this._scrollUpPressed)
            {
                if(this.yMax < yaxisMaxSave)
                {
                    this.yMax = this.yMax + 1;
                    this.yMin = this.yMin + 1;
                    this.Invalidate();
                }
            }
            else if (this._scrollDownPressed)
            {
                if(yMin > 0)
                {
                    this.yMax = this.yMax - 1;
                    this.yMin = this.yMin - 1;
                    this.Invalidate();
                }
            }
        }

        private void scrollUpButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Set on press and cleared on release, so DoScroll keeps scrolling while the button is
            // held.
            this._scrollUpPressed = true;
        }

        private void scrollDownButton_MouseDown(object sender, MouseEventArgs e)
        {
            this._scrollDownPressed = true;
        }

        private void scrollDownButton_MouseUp(object sender, MouseEventArgs e)
        {
            this._scrollDownPressed = false;
        }

        private void scrollUpButton_MouseUp(object sender, MouseEventArgs e)
        {
            this._scrollUpPressed = false;
        }

        private void zoomExtentButton_Click(object sender, EventArgs e)
        {
            // Same as the menu's zoom to extent.
            this.mnuZoomExtentYaxis_Click(this, new EventArgs());
        }

        private void zoomInButton_Click(object sender, EventArgs e)
        {
            int newMax = 0;
            int newMin = 0;

            // Both ends move in by 10% of yMax and are truncated: 0..128 becomes 12..115.
            float deltaY = this.yMax * 0.1F;


            newMax = (int)(this.yMax - deltaY);
            newMin = (int)(this.yMin + deltaY);

            // The new window is kept only if its top is below the saved maximum and still above
            // its bottom; the zoom controls are shown either way.
            if (newMax < this.yaxisMaxSave && newMax > newMin)
            {
                yMax = newMax;
                yMin = newMin;

                vScrollBar1.Maximum = (int)(yaxisMaxSave - yMax + yMin) >= 0 ? (int)(yaxisMaxSave - yMax + yMin) : 0;
                vScrollBar1.Value = ((int)(vScrollBar1.Maximum - yMin) >= 0 ? (int)(vScrollBar1.Maximum - yMin) : 0);

                this.Invalidate();
            }
            this.ZoomIsOn();
        }

        private void zoomOutButton_Click(object sender, EventArgs e)
        {
            int newMax = 0;
            int newMin = 0;

            // Both ends move out by 10% of yMax: 12..115 gives 0.5 and 126.5, truncated to 0 and
            // 126.
            float deltaY = this.yMax * 0.1F;

            newMax = (int)(this.yMax + deltaY);
            newMin = (int)(this.yMin - deltaY);

            // A new bottom of 0 or less, as in that example, resets the window to the saved extent
            // instead.
            if(newMin > 0)
            {
                yMax = newMax;
                yMin = newMin;

                vScrollBar1.Maximum = (int)(yaxisMaxSave - yMax + yMin) >= 0 ? (int)(yaxisMaxSave - yMax + yMin) : 0;
                vScrollBar1.Value = ((int)(vScrollBar1.Maximum - yMin) >= 0 ? (int)(vScrollBar1.Maximum - yMin) : 0);                

                this.Invalidate();
                this.ZoomIsOn();
            }
            else
            {
                this.mnuZoomExtentYaxis_Click(this, new EventArgs());
            }
        }

        private void hamburgerMenuButton_Click(object sender, EventArgs e)
        {
            // The menu opens just below the button.
            mnu.Show(hamburgerMenuButton, new Point(0, hamburgerMenuButton.Height));
        }

        /// <summary>
        /// Draw the Y axis... move to separate control?
        /// </summary>
        /// <param name="e"></param>
        private void Form1_Paint(object sender, PaintEventArgs e) {
            // Paints only the y scale strip on the control surface; the grid and data are painted
            // on Paper.
            Graphics g = e.Graphics;

            profilerStopWatch.Reset();
            profilerStopWatch.Start();

            DrawScaleY(g);
            profDrawYAxisUS = (long)((profilerStopWatch.ElapsedTicks * 1000.0 * 1000.0) / Stopwatch.Frequency);
        }

        /// <summary>
        /// Draw the entire chart & all the data - and draw a blank 'box' for the X axis report
        /// </summary>
        /// <param name="e"></param>
        private void Paper_Paint(object sender, PaintEventArgs e) {
            // The grid is drawn first because it sets gridTop, gridBot and yDivSize for DrawChart,
            // and the message animation goes on top of everything.
            Graphics g = e.Graphics;

            this.profilerStopWatch.Reset();
            this.profilerStopWatch.Start();

            DrawGrid(g);
            DrawChart(g, true);

            if (animateStrDisp != null) {
                this.animateStrDisp.Paint(g, Paper.Width);
            }
        }        

        private void PrintDocumentOnPrintPage(Object obj, System.Drawing.Printing.PrintPageEventArgs ppea) {
            // Draws grid, scale and data onto one page Graphics in the same order as the screen.
            Graphics g = ppea.Graphics;

            DrawGrid(g);
            DrawScaleY(g);
            DrawChart(g, true);

        }
        #region image helpers
        /// <summary>
        /// Set opacity of an image
        /// </summary>
        /// <param name="image"></param>
        /// <param name="opacity"></param>
        /// <returns></returns>
        public Image SetImageOpacity(Image image, float opacity) {
            // Draws the image into a new bitmap through a colour matrix whose Matrix33 entry
            // scales alpha, so 0.35 keeps 35% of each pixel's opacity. On failure it shows the
            // message and returns null.
            try {
                //create a Bitmap the size of the image provided  
                Bitmap bmp = new Bitmap(image.Width, image.Height);

                //create a graphics object from the image  
                using (Graphics gfx = Graphics.FromImage(bmp)) {

                    //create a color matrix object  
                    ColorMatrix matrix = new ColorMatrix();

                    //set the opacity  
                    matrix.Matrix33 = opacity;

                    //create image attributes  
                    ImageAttributes attributes = new ImageAttributes();

                    //set the color(opacity) of the image  
                    attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                    //now draw the image  
                    gfx.DrawImage(image, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                }
                return bmp;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        #endregion
        // parent stuff....

        #region parent members

        #region delegates
        public class dataArray {
            /// <summary>
            /// x is the tick and z the value compared with visibilityThreshold; in the snow field x
            /// holds the count instead.
            /// </summary>
            public int x;
            public float y;
            public int z;
        }

        public class ptLabel {
            /// <summary>
            /// x ties the label to the data point with the same tick; points is the font size.
            /// </summary>
            public int x;
            public string labelstr;
            public int points;
            public string font;
            public Color color;
        }

        private class plot {
            /// <summary>
            /// doPlot is false only while the plot is removed and waiting in freePlots; live turns
            /// false at EndTarget; showPlot is set through ShowPlot; the label box fields are
            /// written by DrawChart for click hit tests.
            /// </summary>
            public long plotkey;
            public bool showPlot;
            public bool doPlot;
            public bool live;
            public bool leftOfOrigin;
            public int rdrNum;
            public Color pencol;
            public int maxmag;
            public int labelXpx, labelYpx;
            public SizeF labelSize;
            public List<dataArray> da;
            public string strlabel;
            public List<dataArray> labelarr;
            public List<ptLabel> pointLabels;
            public int rdrHdrType; // compare with RecordHeader.RECORD_TYPE_NORMAL / RecordHeader.RECORD_TYPE_PEAKS / RecordHeader.RECORD_TYPE_FILTERED_PEAKS
        }

        private struct labelxy {
            public int xstart, xend, y;
        }
        #endregion /delegates

        /// <summary>
        /// We use this structure to report back what 'lanes' were defined / will be used in this device
        /// </summary>
        public struct background_legends {
            /// <summary>
            /// y_start and y_end are in y-axis units, and their pixel distance becomes the font
            /// height; x_pctOfTotalX is a percentage of the drawing width.
            /// </summary>
            public string legend;
            public float x_pctOfTotalX;
            public float y_start;
            public float y_end;
            public FontFamily fontfamily;
            public Color color;
        }
        #endregion /parent members

    }
}
