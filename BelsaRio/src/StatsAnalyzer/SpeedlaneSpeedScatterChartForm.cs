/*
 * Shows a speed-versus-time scatter chart for a lane report request and lets the user re-bin,
 * filter by lane, pan and zoom it. The analysis set on the request holds the data and the active
 * bin view. Nearly every interaction computes a new time window and calls reinitchartview, which
 * switches the view and rebuilds the series until enough points exist; setChartYAxisAndTitle and
 * addLegend then restyle the axes, titles and legend from the new series. The constructor builds
 * the first series, chart1_Load puts it on the chart and builds the side panels, and the Click,
 * MouseMove and Paint handlers cooperate through shared fields to run two-click zooming and
 * deferred tooltips.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using dotnetCHARTING.WinForms;
using System.IO;
using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Core;
using BelsaRio.Models.Reports;

using SeriesType = dotnetCHARTING.WinForms.SeriesType;
using Message = System.Windows.Forms.Message;
using Label = System.Windows.Forms.Label;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SpeedlaneSpeedScatterChartForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Series last built from the analysis set; chart1_Load and reinitchartview add it to the
        /// chart, and addLegend sums vehicle counts over it.
        /// </summary>
        SeriesCollection seriesC;
        string savedFilename;
        /// <summary>
        /// Passed to chart1.Use3D in chart1_Load; the constructor sets it to false.
        /// </summary>
        bool plotIn3D = false;
        /// <summary>
        /// Set when chart1_Click detaches the MouseMove handler; chart1_Paint reattaches the
        /// handler and clears the flag, so hover tooltips stay off while a zoom click is being
        /// processed.
        /// </summary>
        bool mousemovesuspended = false;
        /// <summary>
        /// Screen position of the last mouse press, captured in chart1_MouseDown and converted to
        /// chart client coordinates by chart1_Click.
        /// </summary>
        private Point MouseClkLocationPt = new Point(0, 0);
        /// <summary>
        /// Chart client coordinates of the first zoom click as an "x,y" string, the form
        /// GetValueAtX takes. Empty means no first click is pending, and reinitchartview resets it
        /// to empty after every rebuild.
        /// </summary>
        private string firstPosition = string.Empty;
        private SpeedLaneReportRequest _request;

        public string ProjectName { get; set; }
        public string DataLocation { get; set; }
        
        /// <summary>
        /// Shows the zoom prompts queued by chart1_Click; the prompt text, its position and the
        /// pending flag are tooltipstr, tooltipt and showtooltip.
        /// </summary>
        private ToolTip tooltip2 = new ToolTip();
        private string tooltipstr = string.Empty;
        /// <summary>
        /// Shows the date and vehicle count under the cursor from chart1_MouseMove.
        /// </summary>
        private ToolTip tooltip = new ToolTip();
        private bool _doGenMinMaxMarkers;
        /// <summary>
        /// Bin sizes offered to the user, as returned by OptimumChartViews.GetOptimumRebin.
        /// Positive values are labelled as seconds, and -1 is passed to SwitchDataView for the raw
        /// records. In Auto Zoom mode reinitchartview replaces this array on each rebuild.
        /// </summary>
        private int[] _views;
        private int currentview;

        /// <summary>
        /// Full data range at construction; Escape and an inactive filter return the chart to this
        /// range.
        /// </summary>
        DateTime _startDate;
        DateTime _stopDate;
        private DateTime OrigMinXaxis;
        private DateTime OrigMaxXaxis;

        /// <summary>
        /// Interval the user picked. 0 means Auto Zoom, so reinitchartview chooses the bin from the
        /// record count; -1 selects raw records; a positive value is a bin size in seconds. It
        /// starts as the first optimum view.
        /// </summary>
        int m_userInterval;
        
        /// <summary>
        /// Client point and flag for the prompt that chart1_Paint shows once after the next
        /// repaint.
        /// </summary>
        Point tooltipt = new Point(0, 0);
        bool showtooltip = false;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="request"></param>
        public SpeedlaneSpeedScatterChartForm(SpeedLaneReportRequest request, bool doGenMinMaxMarkers, bool do3D)
        {
            // InitializeComponent must run first so chart1 exists before its MouseMove handler is
            // attached below.
            InitializeComponent();

            _request = request;
            _startDate = _request.AnalysisSet.GetDataStartDate();
            _stopDate = _request.AnalysisSet.GetDataEndDate();
            // The first optimum view for the full record count is both the initial interval and
            // the view the first series is built from.
            _views = OptimumChartViews.GetOptimumRebin(_request.AnalysisSet.GetNumRecordsBetweenDates(_startDate, _stopDate));
            m_userInterval = _views[0];

            _request.AnalysisSet.SwitchDataView(_views[0]);

            // The series is built here but only added to the chart in chart1_Load.
            seriesC = _request.AnalysisSet.dataAsScatterSeries(doGenMinMaxMarkers, _startDate, _stopDate);
            savedFilename = _request.AnalysisSet.ParsedFilename;
            _doGenMinMaxMarkers = doGenMinMaxMarkers;

            plotIn3D = false;

            KeyPress += new KeyPressEventHandler(this.KeyPressed);
            MouseWheel += new MouseEventHandler(this.ScatterChartForm_MouseWheel);
            chart1.MouseMove += new MouseEventHandler(this.chart1_MouseMove);
            // KeyPreview lets the form see key presses before the focused child control; the arrow
            // and Escape keys are handled in ProcessCmdKey.
            KeyPreview = true;
        }

        /// <summary>
        /// With an active filter the window starts at info.StartDate and ends either StopAfterHours
        /// later or at the data end, and free-floating marking is set or cleared before the
        /// rebuild. With an inactive filter the marking is cleared and the original range is
        /// restored. Both marking calls reinitialise all views, so the rebuild has to come after
        /// them.
        /// </summary>
        private void fd_ApplyFilter(FilterDataInfo info)
        {
            if (info.Activated)
            {
                // For example, a StartDate of 08:00 with StopAfter set and StopAfterHours 6 gives
                // an end of 14:00.
                var enddate = (info.StopAfter)? info.StartDate.AddHours(info.StopAfterHours) : _request.AnalysisSet.GetDataEndDate();
                if (info.FilterFreeFloat)
                {
                    _request.AnalysisSet.markFreeFloatingAndReinitAllViews(info.FreeFloatSecs);
                }
                else
                {
                    _request.AnalysisSet.clearFreeFloatingAndReinitAllViews();
                }
                this.reinitchartview(info.StartDate, enddate);
            }
            else
            {
                _request.AnalysisSet.clearFreeFloatingAndReinitAllViews();
                this.reinitchartview(_startDate, _stopDate);
            }

            chart1.Refresh();
        }

        /// <summary>
        /// Create a printdocument objec and invoke print preview dialog
        /// </summary>
        public void PrintPreview()
        {
            // PrintPreview and Print both render pages through PrintImageHandler, so page layout
            // changes belong there.
            PrintPreviewDialog ppd = new PrintPreviewDialog();
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(this.PrintImageHandler);
            ppd.Document = pd;
            ppd.ShowDialog();
        }

        /// <summary>
        /// add a chart to printpreviewdialog or print dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ppeArgs"></param>
        private void PrintImageHandler(object sender, PrintPageEventArgs ppeArgs)
        {
            Chart chart = this.chart1;
            try
            {
                if (chart != null)
                {
                    // The chart is rendered at 300 dpi for printing and its previous Dpi restored
                    // afterwards; the legend is rebuilt with forceReRender so its position is
                    // measured at the current resolution.
                    int outputdpi = chart.Dpi;
                    chart.Dpi = 300;
                    addLegend(true);
                    Image drawImage = chart.GetChartBitmap();
                    Graphics graphic = ppeArgs.Graphics;
                    if (drawImage != null)
                    {
                        // Height and width become hundredths of an inch, the unit of MarginBounds,
                        // using integer arithmetic before the result is stored as a double. For a
                        // 900×600 pixel chart at 300 dpi, w = 300 and h = 200; with a margin width
                        // of 650, ah = (int)(200 × 650 / 300) = 433, so the image fills the margin
                        // width and keeps its aspect ratio.
                        double h = Convert.ToInt32(chart.Height) * 100 / chart.Dpi;
                        double w = Convert.ToInt32(chart.Width) * 100 / chart.Dpi;
                        int aw = ppeArgs.MarginBounds.Width;
                        int ah = ppeArgs.MarginBounds.Height;
                        //if this is true then graph is scaled too big for page width, so scale height equally
                        if (w != aw) ah = (int)(h * (aw / w));

                        Rectangle newRec = new Rectangle(ppeArgs.MarginBounds.X, ppeArgs.MarginBounds.Y, aw, ah);
                        //draw the image
                        graphic.DrawImage(drawImage, newRec);
                    }
                    chart.Dpi = outputdpi;
                    addLegend(true);
                }
            }
            catch (Exception ex)
            {
                // Any failure while rendering is reported to the user in a message box rather than
                // thrown.
                MessageBox.Show("Problem generating print preview. Err=" + ex.Message);
            }
        }

        /// <summary>
        /// Print events
        /// </summary>
        public void Print()
        {
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(this.PrintImageHandler);

            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = pd;

            // Printing runs only when the user confirms the dialog.
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                pd.Print();
            }
        }

        /// <summary>
        /// add legend info
        /// </summary>
        private void addLegend(bool forceReRender)
        {

            // Builds one extra legend box holding an average speed entry and a vehicles entry,
            // placed at the top of the chart area near the right edge. forceReRender renders the
            // chart first so the chart area coordinates are current.
            LegendEntry leAvgSpeed = new LegendEntry();
            LegendEntry leVehicles = new LegendEntry();

            LegendBox lb = new LegendBox();


            int totalvehs = 0;
            // Every extra legend box is removed first, so repeated calls do not stack boxes.
            chart1.ExtraLegendBoxes.Clear();
            // For binned intervals the total is the sum of each element's VehicleCounts attribute,
            // parsed from a string, and elements without it are skipped. For raw (-1) and Auto
            // Zoom (0) the total is the 100th percentile count over the current axis range, taken
            // from the analysis set.
            if (m_userInterval > 0)
            {
                foreach (Series s in seriesC)
                {
                    foreach (Element ViewSet in s.Elements)
                    {
                        if (ViewSet.CustomAttributes["VehicleCounts"] != null)
                            totalvehs += int.Parse((string)ViewSet.CustomAttributes["VehicleCounts"]);
                    }
                }
            }
            else
            {
                totalvehs = (int)_request.AnalysisSet.getPercentileCnt(100, (DateTime)chart1.XAxis.Minimum, (DateTime)chart1.XAxis.Maximum);
            }

            leAvgSpeed.Name = "Average Vehicle Speed.\nTotal Vehicles Displayed=" + totalvehs;
            leAvgSpeed.Background.Color = System.Drawing.Color.Blue;
            leAvgSpeed.Marker.Color = System.Drawing.Color.Blue;
            leAvgSpeed.Marker.Type = ElementMarkerType.Cube;
            leAvgSpeed.SeriesType = SeriesType.Line;
            leAvgSpeed.Marker.Size = 5;

            // The axis minimum and maximum appear here in their default string form.
            leVehicles.Name = "Vehicles Detected\n(size of bubble = vehicle density)\n" + chart1.XAxis.Minimum + " through " + chart1.XAxis.Maximum;
            leVehicles.Background.Color = System.Drawing.Color.BurlyWood;
            leVehicles.Marker.Color = System.Drawing.Color.BurlyWood;
            leVehicles.Marker.Type = ElementMarkerType.Cube;
            leVehicles.SeriesType = dotnetCHARTING.WinForms.SeriesType.Bubble;
            leVehicles.Marker.Size = 5;

            lb.Orientation = dotnetCHARTING.WinForms.Orientation.HorizontalRight;

            // A top coordinate of 0 is taken to mean the chart area has not been laid out yet;
            // rendering a bitmap lays it out so the coordinates can be read again.
            Point[] pt = chart1.ChartArea.GetCoordinates();

            if (pt[0].Y == 0 || forceReRender)
            {
                chart1.GetChartBitmap(); //returns null if chart not created yet
                pt = chart1.ChartArea.GetCoordinates();
            }
            // The box is moved left from the chart's right edge by the measured width of the
            // vehicles entry text plus 70 pixels, and its top is aligned with the top of the chart
            // area.
            SizeF fontLength = chart1.CreateGraphics().MeasureString(leVehicles.Name, chart1.DefaultLegendBox.DefaultEntry.LabelStyle.Font);
            lb.Position = new Point(chart1.Width - (int)fontLength.Width - 70, pt[0].Y);
            lb.ClearColors();
            lb.Template = "%Icon %Name";
            lb.ExtraEntries.Add(leAvgSpeed);
            lb.ExtraEntries.Add(leVehicles);

            chart1.ExtraLegendBoxes.Add(lb);


        }

        /// <summary>
        /// Minutes of 60 or more become whole hours by integer division, so 90 gives "1 Hours" and
        /// 59 gives "59 Minutes".
        /// </summary>
        private string GetSensibleYaxisLabel(long minutes)
        {
            if (minutes > 59)
            {//more than 1 hour interval
                return (minutes / 60).ToString() + " Hours";
            }
            return minutes.ToString() + " Minutes";
        }

        /// <summary>
        /// set the y-axis and chart title
        /// </summary>
        private void setChartYAxisAndTitle()
        {
            // Sets the titles from the current interval, then takes the X axis range from the
            // first and last elements of the first series and picks time label ranges for its
            // span. The first series must hold at least one element.
            string YaxisTitle;
            if (m_userInterval > 0)
            {
                //EMPIRICAL// Time Domain
                YaxisTitle = "Avg. Vehicle Speed (" + _request.AnalysisSet.DataSetUnits + ")";
                // ActiveView -1 means raw records, so the interval comes from
                // getTimeIntervalMinutes; otherwise the view is in seconds, so 900 gives 15 and
                // the label "(15 Minutes)".
                var timeInterambinMins = (_request.AnalysisSet.ActiveView == -1) ? (int)_request.AnalysisSet.getTimeIntervalMinutes() : _request.AnalysisSet.ActiveView / 60;
                YaxisTitle += "(" + GetSensibleYaxisLabel(timeInterambinMins) + ")";

                this.chart1.Title = "Average Vehicle Speed (" + _request.AnalysisSet.DataSetUnits + ") vs. Time [" + _request.AnalysisSet.ProjectName + ": " + _request.AnalysisSet.DataLocation + "]";
            }
            else
            {
                //RAW Events in Time Domain
                YaxisTitle = StringResources.vehSpeed + " (" + _request.AnalysisSet.DataSetUnits + ")";
                this.chart1.Title = StringResources.vehSpeed + " (" + _request.AnalysisSet.DataSetUnits + ") vs. Time [" + _request.AnalysisSet.ProjectName +  ": " + _request.AnalysisSet.DataLocation +"]";
            }

            chart1.YAxis.Label.Text = YaxisTitle;

            // The axis range follows the data actually built, which can be wider than the
            // requested window when reinitchartview has widened it.
            chart1.XAxis.Minimum = chart1.SeriesCollection[0].Elements[0].XDateTime;
            int endindex = chart1.SeriesCollection[0].Elements.Count;
            chart1.XAxis.Maximum = chart1.SeriesCollection[0].Elements[endindex - 1].XDateTime;

            #region choose the correct axis time intervals
            //remove all formatters and reinit
            if (chart1.XAxis.TimeScaleLabels.RangeIntervals.Contains(TimeInterval.Month))
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Remove(TimeInterval.Month);

            if (chart1.XAxis.TimeScaleLabels.RangeIntervals.Contains(TimeInterval.Day))
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Remove(TimeInterval.Day);

            if (chart1.XAxis.TimeScaleLabels.RangeIntervals.Contains(TimeInterval.Hour))
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Remove(TimeInterval.Hour);

            if (chart1.XAxis.TimeScaleLabels.RangeIntervals.Contains(TimeInterval.Minute))
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Remove(TimeInterval.Minute);

            DateTime startDate = Convert.ToDateTime(chart1.XAxis.Minimum);
            DateTime endDate = Convert.ToDateTime(chart1.XAxis.Maximum);

            // Over 50 days shows month labels with daily ticks; 20 to 50 days adds day labels with
            // hourly ticks; over 1 and under 20 days shows day and hour labels with minute ticks;
            // a day or less shows hour and minute labels, with second ticks under two hours. A
            // 3-day span takes the fourth branch, and a 90-minute span gets second ticks.
            if ((endDate - startDate).TotalDays > 50)
            {
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Add(TimeInterval.Month);
                chart1.XAxis.TimeScaleLabels.MonthFormatString = "MMMM yyyy";
                chart1.XAxis.TimeInterval = TimeInterval.Day;
            }
            else if ((endDate - startDate).TotalDays >= 20)
            {
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Add(TimeInterval.Month);
                chart1.XAxis.TimeScaleLabels.MonthFormatString = "MMMM yyyy";
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Add(TimeInterval.Day);
                chart1.XAxis.TimeInterval = TimeInterval.Hour;
            }
            else if ((endDate - startDate).TotalDays > 4)
            {
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Add(TimeInterval.Day);
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Add(TimeInterval.Hour);
                chart1.XAxis.TimeInterval = TimeInterval.Minute;
            }
            else if ((endDate - startDate).TotalDays > 1)
            {
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Add(TimeInterval.Day);
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Add(TimeInterval.Hour);
                chart1.XAxis.TimeInterval = TimeInterval.Minute;
            }
            else
            {
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Add(TimeInterval.Hour);
                chart1.XAxis.TimeScaleLabels.RangeIntervals.Add(TimeInterval.Minute);
                if ((endDate - startDate).TotalHours < 2)
                    chart1.XAxis.TimeInterval = TimeInterval.Second;
                else
                    chart1.XAxis.TimeInterval = TimeInterval.Minute;
            }
            #endregion
            // Clearing the axis markers also removes the red marker left by a first zoom click.
            chart1.ExtraLegendEntries.Clear();
            chart1.XAxis.Markers.Clear();
        }

        /// <summary>
        /// chart construction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chart1_Load(object sender, EventArgs e)
        {
            // Sets chart-wide styling, adds the help annotation and a bubble-size legend, puts the
            // constructor's series on the chart and records the full axis range.
            chart1.TitleBox.Position = TitleBoxPosition.Full;
            chart1.LegendBox.Position = LegendBoxPosition.BottomMiddle;
            chart1.TitleBox.Label.Alignment = StringAlignment.Center;
            chart1.Title = savedFilename;

            chart1.Type = dotnetCHARTING.WinForms.ChartType.Combo;
            chart1.TempDirectory = Path.GetTempPath();
            chart1.DefaultSeries.LegendEntry.Visible = true;

            chart1.DefaultSeries.XAxis = new Axis();
            chart1.DefaultSeries.XAxis.Scale = dotnetCHARTING.WinForms.Scale.Normal;
            chart1.DefaultSeries.XAxis.Scale = dotnetCHARTING.WinForms.Scale.Time;
            chart1.Use3D = plotIn3D;

            chart1.XAxis.Scale = dotnetCHARTING.WinForms.Scale.Time;
            chart1.XAxis.SmartMinorTicks = true;
            chart1.XAxis.TimeInterval = TimeInterval.Month;
            chart1.DefaultAxis.TimeInterval = TimeInterval.Month;

            chart1.DefaultElement.Transparency = 0;
            chart1.DefaultElement.Marker.Size = 2;
            chart1.DefaultElement.Marker.Type = ElementMarkerType.Cube;
            chart1.Application = "YOUR_DOTNETCHARTING_APPLICATION_KEY";
            // A click on this annotation is recognised in chart1_Click by its hit test type and
            // opens the help message.
            var anno = new Annotation();
            anno.Position = new Point(5, 0);
            anno.Label.Text = "Zoom help";
            anno.CornerTopLeft = BoxCorner.Square;
            anno.Hotspot.ToolTip = "hello world2";
            chart1.Annotations.Add(anno);

            var lb = new LegendBox();
            var le1 = new LegendEntry();

            le1.Marker.Color = System.Drawing.Color.Maroon;
            // Marker sizes are 4 × log10 of the vehicle count, truncated: 100 gives 8, 50 gives 6
            // and 5 gives 2.
            le1.Marker.Size = (int)(4.0 * Math.Log10(100));
            le1.Marker.Type = ElementMarkerType.Cube;
            le1.SeriesType = SeriesType.Bubble;
            le1.Name = "= 100 vehicles";
            le1.Value = string.Empty;
            le1.Hotspot = new Hotspot();
            le1.Hotspot.ToolTip = "100 veh";

            var le2 = new LegendEntry();
            le2.Marker.Color = System.Drawing.Color.Maroon;
            le2.Marker.Size = (int)(4.0 * Math.Log10(50));
            le2.Marker.Type = ElementMarkerType.Cube;
            le2.SeriesType = SeriesType.Bubble;
            le2.Name = "= 50 vehicles";
            le2.Value = string.Empty;

            var le3 = new LegendEntry();
            le3.Marker.Color = System.Drawing.Color.Maroon;
            le3.Marker.Size = (int)(4.0 * Math.Log10(5));
            le3.Marker.Type = ElementMarkerType.Cube;
            le3.SeriesType = SeriesType.Bubble;
            le3.Name = "= 5 vehicles";
            le3.Value = string.Empty;

            lb.Orientation = dotnetCHARTING.WinForms.Orientation.HorizontalRight;
            lb.Position = new Point(50, 10);
            
            lb.DefaultCorner = BoxCorner.Round;
            lb.CornerBottomRight = BoxCorner.Round;
            lb.CornerBottomLeft = BoxCorner.Round;
            lb.CornerTopLeft = BoxCorner.Round;
            lb.CornerTopRight = BoxCorner.Round;

            lb.ExtraEntries.Add(le1);
            lb.ExtraEntries.Add(le2);
            lb.ExtraEntries.Add(le3);
            chart1.ExtraLegendBoxes.Add(lb);

            chart1.SeriesCollection.Add(seriesC);
            // The axis range is taken from the first and last elements of the first series, and
            // OrigMinXaxis and OrigMaxXaxis keep a copy of it.
            chart1.XAxis.Minimum = chart1.SeriesCollection[0].Elements[0].XDateTime;
            int endindex = chart1.SeriesCollection[0].Elements.Count;
            chart1.XAxis.Maximum = chart1.SeriesCollection[0].Elements[endindex - 1].XDateTime;
            this.OrigMaxXaxis = (DateTime)chart1.XAxis.Maximum;
            this.OrigMinXaxis = (DateTime)chart1.XAxis.Minimum;

            //add the bin buttons and the lane buttons
            FlowLayoutPanel pnl = BuildBinFlowLayout();
            // Checking Lanes Total inside BuildLaneRadioButtons fires rb_CheckedChanged and so a
            // full rebuild through LoadupLanes, which reads the axis bounds as DateTime values;
            // that is why the bounds above must be set before this call.
            FlowLayoutPanel pnllanes = BuildLaneRadioButtons();
            splitContainer1.Panel1.Controls.Add(pnllanes);
            splitContainer1.Panel1.Controls.Add(pnl);
            // Titles and legend are set once more after the panels, over whatever series the lane
            // rebuild left on the chart.
            setChartYAxisAndTitle();
            addLegend(false);
            chart1.Show();
            this.Focus();
        }

        private FlowLayoutPanel BuildBinFlowLayout()
        {
            // Builds the Data Interval radio buttons from _views plus an Auto Zoom button. All of
            // them share one panel, so WinForms lets only one be checked at a time, and each
            // reports through dataInterval_CheckedChanged.
            FlowLayoutPanel pnl = new FlowLayoutPanel();
            pnl.Name = "flowpanel1";
            pnl.FlowDirection = FlowDirection.TopDown;
            pnl.Dock = DockStyle.Top;
            pnl.Height = 300;
            splitContainer1.Panel1.Controls.Add(pnl);

            Label lbl = new Label();
            lbl.Text = "Data Interval:";
            lbl.Anchor = AnchorStyles.Left;
            lbl.Font = new Font(lbl.Font, FontStyle.Bold);
            pnl.Controls.Add(lbl);

            // A single raw-data button is created outside the loop; the -1 entry of _views only
            // sets it up, and it is added after the other interval buttons.
            RadiobuttonWithValue rdoRaw = new RadiobuttonWithValue();
            foreach (int view in _views)
            {
                RadiobuttonWithValue rdo = new RadiobuttonWithValue();
                rdo.Anchor = AnchorStyles.Left;
                rdo.CheckedChanged += new EventHandler(dataInterval_CheckedChanged);

                rdoRaw.Anchor = AnchorStyles.Left;
                rdoRaw.CheckedChanged += new EventHandler(dataInterval_CheckedChanged);
                if (view != -1)
                {
                    // Views above 3600 seconds are labelled in whole hours, the rest in whole
                    // minutes: 7200 gives "2 Hr", 3600 gives "60 min" and 900 gives "15 min".
                    rdo.Text = (view > 3600) ? (view / 60 / 60).ToString() + " Hr" : (view / 60).ToString() + " min";
                    rdo.Value = view;
                }
                else
                {
                    if (view > 0)
                    {
                        var mins = (int)_request.AnalysisSet.getTimeIntervalMinutes();
                        rdoRaw.Text = rdoRaw.Name = mins.ToString() + " min";
                        rdoRaw.Value = mins * 60;
                    }
                    else
                    {
                        rdoRaw.Text = StringResources.STR_RawData;
                        rdoRaw.Value = -1;
                    }

                    // Checking the button that matches m_userInterval fires
                    // dataInterval_CheckedChanged, but with an equal value that handler does
                    // nothing, so building the panel causes no rebuild.
                    if (view == m_userInterval)
                    {
                        rdoRaw.Checked = true;
                    }
                    else
                    {
                        rdoRaw.Checked = false;
                    }
                    continue;
                }
                if (view == m_userInterval)
                {
                    rdo.Checked = true;
                }
                else
                {
                    rdo.Checked = false;
                }
                pnl.Controls.Add(rdo);
            }
            pnl.Controls.Add(rdoRaw);
            RadiobuttonWithValue rdoReset = new RadiobuttonWithValue();
            rdoReset.Anchor = AnchorStyles.Left;
            rdoReset.Text = "Auto Zoom";
            // Value 0 tells reinitchartview to choose the bin from the record count on every
            // rebuild.
            rdoReset.Value = 0;
            rdoReset.CheckedChanged += new EventHandler(dataInterval_CheckedChanged);
            pnl.Controls.Add(rdoReset);

            return pnl;
        }


        void dataInterval_CheckedChanged(object sender, EventArgs e)
        {
            RadiobuttonWithValue rdo = (RadiobuttonWithValue)sender;
            // Unchecking the previous button raises this event too; only the newly checked button
            // is acted on.
            if (rdo.Checked == false) return;

            int i;
            i = (int)rdo.Value;
            // The view is rebuilt over the current axis range only when the interval actually
            // changes.
            if (i != m_userInterval)
            {
                m_userInterval = i;

                Cursor.Current = Cursors.WaitCursor;

                DateTime startToUse = Convert.ToDateTime(chart1.XAxis.Minimum);
                DateTime endToUse = Convert.ToDateTime(chart1.XAxis.Maximum);
                this.reinitchartview(startToUse, endToUse);
                chart1.RefreshChart();
            }
        }

        private FlowLayoutPanel BuildLaneRadioButtons()
        {
            // Builds one button per lane, one per lane group and a Lanes Total button whose Tag is
            // null; rb_CheckedChanged reads the Tag to decide which lanes to show. These buttons
            // sit in their own panel, so they form a separate group from the interval buttons.
            FlowLayoutPanel pnl = new FlowLayoutPanel();
            pnl.Dock = DockStyle.Fill;
            pnl.WrapContents = false;
            pnl.FlowDirection = FlowDirection.TopDown;
            pnl.AutoScroll = true;

            Label lbl = new Label();
            lbl.Text = "Lanes:";
            lbl.Font = new Font(lbl.Font, FontStyle.Bold);
            lbl.Dock = DockStyle.Top;
            pnl.Controls.Add(lbl);


            foreach (LaneConfiguration lane in _request.LaneConfiguration)
            {
                RadioButton rb = new RadioButton();
                rb.Text = Utility.DoubleAmpersand( lane.NameStr);
                rb.AutoSize = true;
                rb.Tag = lane;
                rb.CheckedChanged += new EventHandler(rb_CheckedChanged);
                pnl.Controls.Add(rb);
            }
            foreach (LaneGroup lg in _request.LaneGroups)
            {
                RadioButton rb = new RadioButton();
                rb.Text =  Utility.DoubleAmpersand(lg.GroupName);
                rb.AutoSize = true;
                rb.Tag = lg;
                rb.CheckedChanged += new EventHandler(rb_CheckedChanged);
                pnl.Controls.Add(rb);
            }
            RadioButton rb2 = new RadioButton();
            rb2.Text = "Lanes Total";
            rb2.AutoSize = true;
            rb2.Tag = null;
            rb2.CheckedChanged += new EventHandler(rb_CheckedChanged);
            // Setting Checked here fires rb_CheckedChanged at once, which loads all lanes.
            rb2.Checked = true;
            pnl.Controls.Add(rb2);

            return pnl;
        }

        void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdo = (RadioButton)sender;
            if (!rdo.Checked) return; //we only care about the button that was just checked (not the already unchecked one)
            // An empty list is passed on for Lanes Total.
            List<int> lanes = new List<int>();
            if (rdo.Tag != null)
            {
                if (rdo.Tag is LaneConfiguration)
                {
                    LaneConfiguration tag = (rdo.Tag as LaneConfiguration);
                    lanes.Add(tag.LaneNo);
                }
                else if (rdo.Tag is LaneGroup)
                {
                    LaneGroup lg = (rdo.Tag as LaneGroup);
                    foreach (int il in lg.LanesNums)
                    {
                        // Each number in LanesNums is incremented by one before use, while a
                        // single lane passes LaneNo unchanged; LanesNums {0, 1} gives the filter
                        // {1, 2}.
                        lanes.Add(il+1);
                    }
                }
            }

            this.LoadupLanes(lanes);
        }


        private void LoadupLanes(List<int> lanes)
        {
            // The lane filter is set first, then the current axis edges are moved to the closest
            // records before the start (-1) and after the end (+1), and the view is rebuilt over
            // that range.
            DateTime st = (DateTime)chart1.XAxis.Minimum;
            DateTime en = (DateTime)chart1.XAxis.Maximum;
            _request.AnalysisSet.SetLaneFilter(lanes);
            DateTime thisStart = _request.AnalysisSet.GetClosestRecordDateByDate(st, -1);
            DateTime thisEnd = _request.AnalysisSet.GetClosestRecordDateByDate(en, +1);
            this.reinitchartview(thisStart, thisEnd);
        }

        private void reinitchartview(DateTime startdt, DateTime enddt)
        {
            // Rebuilds the chart for a time window: snaps the bounds to the closest records,
            // selects or creates the bin view, builds the series and widens the window while fewer
            // than 5 points result, then replaces the chart's series and restyles axes and legend.
            // The wait cursor is held for the whole rebuild.
            using (CWaitCursor ws = new CWaitCursor())
            {
                DateTime curstartview;
                DateTime curendview;
                curstartview = (DateTime)chart1.XAxis.Minimum;
                curendview = (DateTime)chart1.XAxis.Maximum;

                DateTime minviewsstartdate = _request.AnalysisSet.GetClosestRecordDateByDate(startdt, 0);
                DateTime maxviewsenddate = _request.AnalysisSet.GetClosestRecordDateByDate(enddt, 0);

                while (true)
                {
                    _request.AnalysisSet.SwitchDataView(-1); //all bins should start with raw
                    // In Auto Zoom the bin list is recomputed from the record count between the
                    // requested dates, not the widened ones, and its first entry is used.
                    if (m_userInterval == 0) //means use AuoTotal
                    {
                        _views = OptimumChartViews.GetOptimumRebin(_request.AnalysisSet.GetNumRecordsBetweenDates(startdt, enddt));
                        _request.AnalysisSet.SwitchDataView(_views[0]);
                    }
                    else
                    {
                        // When the requested bin view does not exist yet, SwitchDataView returns
                        // false and the data is rebinned to that interval.
                        if (!_request.AnalysisSet.SwitchDataView(this.m_userInterval))
                        {
                            _request.AnalysisSet.rebin(m_userInterval);
                        }
                    }
                    currentview = _request.AnalysisSet.ActiveView;

                    //create the series and add them to the chart
                    seriesC = _request.AnalysisSet.dataAsScatterSeries(this._doGenMinMaxMarkers, minviewsstartdate, maxviewsenddate);

                    // At least 5 elements in the first series are required. With fewer, the bounds
                    // widen to the nearest records before the current start (-1) and after the
                    // current end (+1), and the view and series are rebuilt.
                    if (seriesC[0].Elements.Count >= 5)
                    {
                        break;//found sufficient values
                    }
                    else
                    {
                        if (minviewsstartdate <= _request.AnalysisSet.GetTrueDataStartDate() && maxviewsenddate >= _request.AnalysisSet.GetTrueDataEndDate())
                        {
                            break;//no further records to widen into
                        }
                        minviewsstartdate = _request.AnalysisSet.GetClosestRecordDateByDate(minviewsstartdate, -1);
                        maxviewsenddate = _request.AnalysisSet.GetClosestRecordDateByDate(maxviewsenddate, +1);
                    }
                }

                // The old series are replaced wholesale; setChartYAxisAndTitle then takes the axis
                // range from the new series, so callers that need an exact window set the axis
                // bounds again after this call.
                chart1.SeriesCollection.Clear();
                chart1.DefaultSeries.LegendEntry.Visible = false;
                chart1.SeriesCollection.Add(seriesC);

                setChartYAxisAndTitle();
                addLegend(false);
                // A pending first zoom click is dropped because its pixel position no longer maps
                // to the same date on the new axis.
                firstPosition = string.Empty;
                chart1.RefreshChart();
            }
        }


        private void ScatterChartForm_MouseWheel(object sender, MouseEventArgs e)
        {
            DateTime beginning = Convert.ToDateTime(chart1.XAxis.Minimum);
            DateTime ending = Convert.ToDateTime(chart1.XAxis.Maximum);

            int delta;
            TimeSpan tst = ending.Subtract(beginning);
            // The shift is a tenth of the visible span in whole seconds, so a 2-hour window moves
            // by 720 seconds. A positive wheel delta adds the shift to both edges, moving the
            // window later in time; a negative one moves it earlier.
            delta = (int)(tst.TotalSeconds / 10.0);
            TimeSpan toffset = new TimeSpan(0, 0, delta);
            if (e.Delta > 0)//moving up, scroll to left
            {
                beginning = beginning.Add(toffset);
                ending = ending.Add(toffset);
            }
            else//moving down, scroll to right
            {
                beginning = beginning.Subtract(toffset);
                ending = ending.Subtract(toffset);
            }

            this.reinitchartview(beginning, ending);

            // Assigning the axis after the rebuild replaces the range that setChartYAxisAndTitle
            // took from the series, so the window is exactly the shifted one.
            chart1.XAxis.Minimum = beginning;
            chart1.XAxis.Maximum = ending;
            Cursor.Current = Cursors.WaitCursor;
            chart1.RefreshChart();

        }

        private void ScatterChartForm_Resize(object sender, EventArgs e)
        {
            Form f = (Form)sender;
            // The chart follows the form size at 30 pixels shorter than the form and is rebuilt
            // for the current range; any exception from the rebuild is swallowed.
            chart1.Width = f.Size.Width;
            chart1.Height = f.Size.Height - 30;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.reinitchartview(Convert.ToDateTime(chart1.XAxis.Minimum), Convert.ToDateTime(chart1.XAxis.Maximum));
            }
            catch
            {
            }
        }
        private void ScatterChartForm_ResizeBegin(object sender, EventArgs e)
        {
        }

        private void chart1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void chart1_Click(object sender, EventArgs e)
        {
            // A click is handled by what it hits: the help annotation shows usage text, an X axis
            // label opens a dialog for exact start and end times, and anywhere else runs two-click
            // zooming.
            HitTestInfo hi = chart1.HitTest();
            if (hi.Type == HitTestType.Annotation)
            {
                MessageBox.Show("You can interact with this graph as follows:\n\n" +
                    "Zoom window:\n UP Arrow = Zoom in by 20%\n DOWN Arrow = Zoom Out by 20%\n Ctrl + LEFT or RIGHT Arrow = Shift LEFT edge of zoom window\n Alt + LEFT or RIGHT Arrow = Shift RIGHT edge of zoom window.\n\n" +
                    "MOVE ZOOM WINDOW:\n LEFT or RIGHT Arrow = Move Zoom Window Left or Right 10%.\n\n Mouse wheel also moves zoom window left/right\n\n" +
                    "You can click on the X-Axis to directly set start/end date/time for the plot data\n\n" +
                    "Or you can click on the graph directly to set the left/right zoom edges. Graph will zoom on the 2nd click.\n\n" +
                    "ESC Key restores graph to original");
            }
            else if (hi.Type == HitTestType.XAxisLabel)
            {
                var dlgchg = new TrimDataDialog(savedFilename, Convert.ToDateTime(chart1.XAxis.Minimum), Convert.ToDateTime(chart1.XAxis.Maximum));
                dlgchg.Text = "Set X-Axis Start/End Date/Time";
                dlgchg.Name = dlgchg.Text;

                var result = dlgchg.ShowDialog();
                // Cancelling leaves the chart unchanged.
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    dlgchg.Dispose();
                    return;
                }

                this.reinitchartview(dlgchg.getNewStartDate(), dlgchg.getNewEndDate());
                chart1.RefreshChart();

            }
            else
            {
                Chart mychart;
                mychart = (Chart)sender;


                Point coord = new Point();
                string temp = string.Empty;

                try
                {
                    int k = 0;
                    object objNearestDate = null;
                    // The pixel under the click is tried first, then up to four pixels to its
                    // right, until GetValueAtX yields a date, and the user is told how many pixels
                    // were needed. If none of the five gives a value, or the lookup throws, the
                    // click is ignored.
                    while (k < 5)
                    {
                        // MouseClkLocationPt holds screen coordinates from chart1_MouseDown, so it
                        // is converted to chart coordinates here.
                        coord = mychart.PointToClient(MouseClkLocationPt);
                        coord.X += k;
                        temp = coord.X.ToString() + "," + coord.Y.ToString();

                        objNearestDate = mychart.XAxis.GetValueAtX(temp);
                        if (objNearestDate != null)
                        {
                            if (k > 0)
                                MessageBox.Show(StringResources.STR_HadToNudgeClickPt + " " + k);
                            break;
                        }
                        k++;
                    }
                    if (objNearestDate == null)
                        return;
                }
                catch
                {
                    return;//probably this click didnot occur over graph area
                }
                this.chart1.UseWaitCursor = true;

                // Hover tooltips stay off until chart1_Paint runs after the refresh below and
                // reattaches the handler.
                this.chart1.MouseMove -= new MouseEventHandler(this.chart1_MouseMove);
                mousemovesuspended = true;

                // A pending first click makes this the second click: both pixel positions are
                // mapped to dates, ordered so either click may be the left edge, and the view is
                // rebuilt between them.
                if (firstPosition.Length > 0)
                {
                    object neardate = mychart.XAxis.GetValueAtX(temp);
                    object dateminimumback = mychart.XAxis.GetValueAtX(firstPosition);
                    DateTime t = Convert.ToDateTime(neardate);
                    DateTime minbacktoDateTime = Convert.ToDateTime(dateminimumback);

                    //maximum or minimum?
                    DateTime lowerXaxisDate, upperXaxisDate;
                    if (t > minbacktoDateTime)
                    {
                        lowerXaxisDate = minbacktoDateTime;
                        upperXaxisDate = t;
                    }
                    else
                    {
                        lowerXaxisDate = t;
                        upperXaxisDate = minbacktoDateTime;
                    }
                    firstPosition = string.Empty;

                    #region Re-Initiate Chart View
                    this.reinitchartview(lowerXaxisDate, upperXaxisDate);

                    #endregion
                    // The prompt is only queued here; chart1_Paint shows it after the chart
                    // repaints.
                    tooltipstr = "Press 'ESC' key to restore graph. Click on top left box for more help";
                    tooltipt = mychart.PointToClient(Cursor.Position);
                    showtooltip = true;
                }
                else
                {
                    try
                    {
                        // On a first click a red axis marker shows the chosen edge, and its pixel
                        // string is kept in firstPosition for the second click.
                        object objtest = mychart.XAxis.GetValueAtX(temp);
                        if (objtest != null)
                        {
                            DateTime dt = Convert.ToDateTime(objtest);
                            var am1 = new AxisMarker(string.Empty, Color.Red, dt);
                            mychart.XAxis.Markers.Clear();
                            mychart.ExtraChartAreas.Clear();
                            mychart.XAxis.Markers.Add(am1);
                            firstPosition = temp;
                            tooltipstr = "Now click on another location to zoom chart between these two points";
                            tooltipt = mychart.PointToClient(Cursor.Position);
                            showtooltip = true;
                        }
                    }
                    catch { }
                }
                mychart.RefreshChart();

            }
        }

        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Each plain arrow key works on a tenth of the visible span in whole seconds. Down
            // moves both edges outward, Up moves them inward, and Left or Right shifts both; each
            // rebuilds the view and then sets the axis to the exact new window. For a 1-hour span
            // the step is 360 seconds, so Up leaves 48 minutes and Down gives 72.
            switch (keyData)
            {
                case Keys.Down:
                    {

                        DateTime beginning = Convert.ToDateTime(chart1.XAxis.Minimum);
                        DateTime ending = Convert.ToDateTime(chart1.XAxis.Maximum);

                        TimeSpan tst = ending.Subtract(beginning);
                        int delta = (int)(tst.TotalSeconds / 10.0);
                        TimeSpan toffset = new TimeSpan(0, 0, delta);

                        //adjust the chart's axii
                        beginning = beginning.Subtract(toffset);
                        ending = ending.Add(toffset);

                        this.reinitchartview(beginning, ending);

                        chart1.XAxis.Minimum = beginning;
                        chart1.XAxis.Maximum = ending;
                        break;
                    }
                case Keys.Up:
                    {
                        DateTime beginning = Convert.ToDateTime(chart1.XAxis.Minimum);
                        DateTime ending = Convert.ToDateTime(chart1.XAxis.Maximum);

                        TimeSpan tst = ending.Subtract(beginning);
                        int delta = (int)(tst.TotalSeconds / 10.0);
                        TimeSpan toffset = new TimeSpan(0, 0, delta);

                        //adjust the chart's axii
                        beginning = beginning.Add(toffset);
                        ending = ending.Subtract(toffset);

                        // Zooming in proceeds only while the new start stays before the new end.
                        if (beginning < ending)
                        {
                            this.reinitchartview(beginning, ending);

                            chart1.XAxis.Minimum = beginning;
                            chart1.XAxis.Maximum = ending;
                        }
                        break;
                    }
                case Keys.Left:
                    {
                        DateTime beginning = Convert.ToDateTime(chart1.XAxis.Minimum);
                        DateTime ending = Convert.ToDateTime(chart1.XAxis.Maximum);

                        TimeSpan tst = ending.Subtract(beginning);
                        int delta = (int)(tst.TotalSeconds / 10.0);
                        TimeSpan toffset = new TimeSpan(0, 0, delta);

                        //adjust the chart's axii
                        DateTime newbeginning = beginning.Subtract(toffset);
                        DateTime newending = ending.Subtract(toffset);

                        this.reinitchartview(newbeginning, newending);
                        chart1.XAxis.Minimum = newbeginning;
                        chart1.XAxis.Maximum = newending;
                        break;
                    }
                case Keys.Right:
                    {
                        DateTime beginning = Convert.ToDateTime(chart1.XAxis.Minimum);
                        DateTime ending = Convert.ToDateTime(chart1.XAxis.Maximum);

                        TimeSpan tst = ending.Subtract(beginning);
                        int delta = (int)(tst.TotalSeconds / 10.0);
                        TimeSpan toffset = new TimeSpan(0, 0, delta);

                        //adjust the chart's axii
                        beginning = beginning.Add(toffset);
                        ending = ending.Add(toffset);

                        this.reinitchartview(beginning, ending);
                        chart1.XAxis.Minimum = beginning;
                        chart1.XAxis.Maximum = ending;
                        break;
                    }
                // Ctrl or Alt with Left or Right moves only the start or only the end by five
                // minutes; these set the axis directly without rebuilding the series.
                case Keys.Control | Keys.Left:
                    {
                        DateTime beginning = Convert.ToDateTime(chart1.XAxis.Minimum);
                        TimeSpan toffset = new TimeSpan(0, 5, 0);
                        chart1.XAxis.Minimum = beginning.Subtract(toffset);
                        break;
                    }
                case Keys.Control | Keys.Right:
                    {
                        DateTime beginning = Convert.ToDateTime(chart1.XAxis.Minimum);
                        TimeSpan toffset = new TimeSpan(0, 5, 0);
                        chart1.XAxis.Minimum = beginning.Add(toffset);
                        break;
                    }
                case Keys.Alt | Keys.Left:
                    {
                        DateTime end = Convert.ToDateTime(chart1.XAxis.Maximum);
                        TimeSpan toffset = new TimeSpan(0, 5, 0);
                        chart1.XAxis.Maximum = end.Subtract(toffset);
                        break;
                    }
                case Keys.Alt | Keys.Right:
                    {
                        DateTime end = Convert.ToDateTime(chart1.XAxis.Maximum);
                        TimeSpan toffset = new TimeSpan(0, 5, 0);
                        chart1.XAxis.Maximum = end.Add(toffset);
                        break;
                    }
                // Escape restores the range held at construction, keeping the current interval and
                // lane filter.
                case Keys.Escape:
                    {
                        this.reinitchartview(_startDate, _stopDate);
                        break;
                    }
                default:
                    return base.ProcessDialogKey(keyData);
            }
            // For every handled key the legend is rebuilt and the chart refreshed, and true is
            // returned so the key is not processed further.
            chart1.ExtraLegendEntries.Clear();
            addLegend(false);
            Cursor.Current = Cursors.WaitCursor;

            chart1.RefreshChart();
            return true;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            return base.ProcessDialogKey(keyData);
        }

        int mousex;
        int mousey;
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            // Repeated events at the same position are ignored, so the tooltip is recomputed only
            // when the cursor moves.
            if (e.X == mousex && e.Y == mousey)
            {
                return; //nothing to do
            }

            mousex = e.X;
            mousey = e.Y;
            string temp = this.mousex.ToString() + "," + this.mousey.ToString();

            try
            {
                string tags = string.Empty;
                // The tooltip shows the date under the cursor, plus the vehicle count when the
                // cursor is over an element carrying the VEHICLECOUNTS attribute, and stays up for
                // 3 seconds; any exception from the lookups is ignored.
                object objnear = chart1.XAxis.GetValueAtX(temp);


                var hi = chart1.HitTest(e.X, e.Y);
                if (hi.Type == HitTestType.Element)
                {
                    var close = (Element)hi.Object;
                    if (close != null)
                    {
                        var ct = (string)close.CustomAttributes["VEHICLECOUNTS"];
                        if (ct != null)
                            tags = "  Vehicles=" + ct;

                    }
                }

                if (objnear != null)
                {
                    DateTime t = Convert.ToDateTime(objnear);
                    string yTag = t.ToString() + tags;
                    tooltip.Show(yTag, this, this.mousex, this.mousey, 3000);
                }
            }
            catch { }

        }

        private static int numpaint = 0;
        private void chart1_Paint(object sender, PaintEventArgs e)
        {
            ++numpaint;
            // A repaint marks the end of a rebuild: the wait cursor is cleared, any queued prompt
            // is shown once, and hover tooltips are re-enabled if chart1_Click had turned them
            // off.
            this.chart1.UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
            if (showtooltip)
            {
                tooltip2.Show(tooltipstr, this, tooltipt.X, tooltipt.Y, 2500);
                showtooltip = false;
            }

            if (mousemovesuspended)
            {
                this.chart1.MouseMove += new MouseEventHandler(this.chart1_MouseMove);
                mousemovesuspended = false;
            }

        }

        private void chart1_MouseDown(object sender, MouseEventArgs e)
        {
            // Click events carry no position, so the screen position is recorded here for
            // chart1_Click to use.
            MouseClkLocationPt = Cursor.Position;
        }
    }
}
