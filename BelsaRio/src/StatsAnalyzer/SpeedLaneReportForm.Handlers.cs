/*
 * These are the event handlers and helpers of the speed and lane report form. Radio buttons, list
 * boxes and the tab control pick a value type or period. The weekly and monthly grids and the
 * weekly volume chart are then regenerated from `_response.Request.AnalysisSet`. The vehicle class
 * checklist rebuilds `m_checkedVehicleClasses`, recalculates both cubes and refreshes the grids,
 * charts and raw data view. Export copies the summary figures and the current chart bitmaps into a
 * report viewer. The `m_bFormLoaded` flag keeps selection handlers from regenerating data before
 * the form finishes loading. The weekly chart depends on `m_showList`, `m_hideShowList` and
 * `m_nameMap` staying index-aligned with one another.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using dotnetCHARTING.WinForms;

using BelsaRio.Core;
using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Components.ChartControls;
using BelsaRio.StatsAnalyzer.Components.RawData;
using BelsaRio.StatsAnalyzer.Controllers;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models.Reports;

using Label = dotnetCHARTING.WinForms.Label;
using ValueType = BelsaRio.Models.ValueType;

#endregion

namespace BelsaRio.StatsAnalyzer
{
    public partial class SpeedLaneReportForm : Form
    {
        #region Methods

        /// <summary>
        /// Builds a filter of the form "Length &gt;= a and Length &lt; b", one clause per checked
        /// vehicle class, joined with "or". `m_checkedVehicleClasses` is read by the same index as
        /// `VehicleClasses`, so it must hold at least as many entries. For example, with classes 0
        /// and 2 checked and bounds (0,20) and (40,60) in MPH, the result is " Length &gt;= 0 and
        /// Length &lt; 20 or Length &gt;= 40 and Length &lt; 60", keeping the leading space. With
        /// nothing checked, the result is an empty string.
        /// </summary>
        private string BuildVehicleClassExpression()
        {
            int ii = 0;
            double conversionFactor = 1;

            // Class bounds are scaled by 100 when the request is not in MPH, so a limit of 5.5 is
            // written as 550.
            if (!_response.Request.IsMPH)    // add METRIC rounding tolerance
                conversionFactor = 100;

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < _response.Request.VehicleClasses.Count; i++)
            {
                if (m_checkedVehicleClasses[i] == 1)
                {
                    // Invariant culture keeps the decimal separator a dot whatever the user's
                    // locale is, so the expression parses the same everywhere.
                    sb.Append(string.Format(" Length >= {0} and Length < {1} or",
                        (_response.Request.VehicleClasses[i].PreviousLength * conversionFactor).ToString(CultureInfo.InvariantCulture),
                        (_response.Request.VehicleClasses[i].SizeLimit * conversionFactor).ToString(CultureInfo.InvariantCulture)));
                }
            }

            string vc_exp = sb.ToString();
            // The last space in the built string is the one before the trailing "or", so cutting
            // there drops the dangling operator. When nothing was appended, `LastIndexOf` returns
            // -1 and the string is left empty.
            ii = vc_exp.LastIndexOf(' ');
            if (ii > 0)
                vc_exp = vc_exp.Substring(0, ii);

            return vc_exp.ToString(CultureInfo.InvariantCulture);

        }

        private void dataGridWeeklyCnts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
             
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        #region weekly

        private void radioWkShowCounts_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The selected item is unboxed straight to a `DateTime`, so a week must be selected
            // when this runs.
            genWeeklyData(dataGridWeeklyView, (DateTime) listBoxSelectWeek.SelectedItem, ValueType.LaneCount);
            Cursor.Current = Cursors.Default;
        }

        #endregion weekly

        #region Monthly

        private void radioMonthShowCounts_CheckedChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Month list entries are `ItemObject` wrappers whose `ValueOfKey` holds the month's
            // `DateTime`.
            var key = listBoxSelectMonth.SelectedItem as ItemObject;
            genMonthlyData((DateTime) key.ValueOfKey, ValueType.LaneCount, dataGridMonthlyAvgs, m_checkedLanes);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Regenerates the monthly averages grid for the given value type, using the currently
        /// selected month and the checked lanes, inside a logged call scope.
        /// </summary>
        private void updateMonthlyData(ValueType vt)
        {
            using (HRLog.Log.InfoCall())
            {
                Cursor.Current = Cursors.WaitCursor;
                var key = listBoxSelectMonth.SelectedItem as ItemObject;
                genMonthlyData((DateTime) key.ValueOfKey, vt, dataGridMonthlyAvgs, m_checkedLanes);
                Cursor.Current = Cursors.Default;
            }
        }

        private void listBoxSelectMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes raised while the form is still being populated are ignored until
            // loading has finished.
            if (m_bFormLoaded)
            {
                UpdateMonthly();
            }
        }


        #endregion Monthly

        #region tabControl

        /// <summary>
        /// Only the chart on the visible tab is redrawn. Before drawing, its own week list is
        /// synced to the week chosen in the grid's week list. `First` throws if no tab page has the
        /// looked-up name.
        /// </summary>
        private void updateShownChartTabPage()
        {
            if (tabControl.SelectedTabPage == tabControl.TabPages.First(t => t.Name == "tabChartWeeklyVols"))
            {
                listBoxVolChartSelectWeek.SelectedIndex = listBoxSelectWeek.SelectedIndex;
                // The compare checkbox is passed through, so the weekly chart is either redrawn
                // alone or with further weeks overlaid.
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVol.Checked);
            }

            if (tabControl.SelectedTabPage == tabControl.TabPages.First(t => t.Name == "tabChartDailyVols"))
            {
                listBoxDailyVolChartSelectWeek.SelectedIndex = listBoxSelectWeek.SelectedIndex;
                genChartDailyVols((DateTime) (listBoxDailyVolChartSelectWeek.SelectedItem));
            }
        }


        private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (m_bFormLoaded)
            {
                updateShownChartTabPage();
            }
        }

        #endregion tabControl

        private void SpeedLaneReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A report thread still running when the form closes is aborted, so it does not keep
            // working after the form is gone.
            if (report_thd != null && report_thd.IsAlive)
            {
                report_thd.Abort();
            }
        }

        private void dataGridMonthlyAvgs_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void bnWeeklyLaneGroups_Click(object sender, EventArgs e)
        {
            
        }


        #region Weekly chart

        /// <summary>
        /// For each lane from 1 to `MaxLane` and each hour 0–23, this averages `noOfRecords` over
        /// the seven days starting at `week`. Only days that have a cell count toward the divisor,
        /// so 500 vehicles at hour 8 spread over 5 days with data gives 100. With `addchart` false,
        /// existing series are cleared first. With it true, the new series are added next to
        /// earlier weeks, and the legend's week date tells them apart.
        /// </summary>
        private void PopulateWeeklyChart(DateTime week, bool addchart)
        {
            using (HRLog.Log.InfoCall())
            {
                Dictionary<int, double[]> avgVolsByLane = new Dictionary<int, double[]>();
                for (int i = 1; i <= _response.Request.AnalysisSet.WeeklyCube.MaxLane; i++)
                {
                    avgVolsByLane[i] = new double[24];

                    for (int j = 0; j < 24; j++)
                    {
                        double vol = 0;
                        double numHours = 0;

                        for (int k = 0; k < 7; k++)
                        {
                            // The cube is looked up by day, hour and lane. A null cell means no
                            // data for that slot.
                            SpeedLaneCell cell = _response.Request.AnalysisSet.WeeklyCube.GetSpeedLaneCell(week.AddDays(k), j, i);
                            if (cell != null)
                            {
                                vol += cell.noOfRecords;
                                numHours++;
                            }
                        }

                        // An hour with no data on any day of the week is plotted as 0 rather than
                        // left empty.
                        if (numHours > 0)
                            avgVolsByLane[i][j] = vol / numHours;
                        else
                            avgVolsByLane[i][j] = 0;
                    }
                }

                // now save the vehicle/hour averages by lane in "avgVolsByLane"
                if (!addchart)
                {
                    // Series are cleared only when replacing the chart, not when overlaying
                    // another week.
                    chartAvgWeeklyVols.SeriesCollection.Clear();
                }
                chartAvgWeeklyVols.Application = "YOUR_DOTNETCHARTING_LICENSE_KEY";
                SeriesCollection weekSc = new SeriesCollection();


                chartAvgWeeklyVols.Title = _response.Request.DataSetName + ":Average Hourly Volume for Week of " + week.ToShortDateString();
                chartAvgWeeklyVols.TitleBox.Position = TitleBoxPosition.Full;
                chartAvgWeeklyVols.TitleBox.Label.Alignment = StringAlignment.Center;
                chartAvgWeeklyVols.Type = ChartType.Combo;
                chartAvgWeeklyVols.DefaultSeries.Type = SeriesType.Spline;
                chartAvgWeeklyVols.DefaultSeries.DefaultElement.Transparency = 20;
                chartAvgWeeklyVols.TempDirectory = "temp";
                chartAvgWeeklyVols.ChartArea.Label = new Label(_response.Request.Project.Name + "\n" + _response.Request.Project.ProjectNotes + "\nAverage Weekly Volumes");

                // `flatMap` maps each lane's `NoStr`, and later each group's "G" key, to a list of
                // 24 hourly averages. This lets lanes and groups be looked up the same way when
                // series are chosen.
                Dictionary<string, List<double>> flatMap = new Dictionary<string, List<double>>();

                // first, flatten out averages by lane to use lane no's instead of 0->23 based lane #'s
                foreach (LaneConfiguration lc in _response.Request.LaneConfiguration)
                {
                    flatMap[lc.NoStr] = new List<double>();

                    // Averages exist only for lane numbers 1 to `MaxLane`. A configured lane
                    // outside that range gets 24 zeros instead.
                    if (avgVolsByLane.ContainsKey(lc.LaneNo))
                    {
                        flatMap[lc.NoStr].AddRange(avgVolsByLane[lc.LaneNo]);
                    }
                    else
                    {
                        // those that don't exist (no data) just put 0 instead of making charts show NULL
                        double[] temp = new double[24];
                        for (int i = 0; i < 24; i++)
                        {
                            temp[i] = 0;
                        }
                        flatMap[lc.NoStr].AddRange(temp);
                    }
                }

                // A group's `Lanes` text is a comma-separated list of 1-based positions in
                // `LaneConfiguration`. Spaces are stripped, so "1, 3" becomes "1,3", and the
                // group's hourly values are the sums of those lanes' values. A group whose lane
                // text is empty gets no entry in `flatMap`.
                foreach (LaneGroup lg in _response.Request.LaneGroups)
                {
                    string lane = lg.Lanes;

                    while (lane.Contains(" "))
                    {
                        lane = lane.Replace(" ", string.Empty);
                    }
                    if (!string.IsNullOrEmpty(lane))
                    {
                        List<double> comb = new List<double>();

                        foreach (string s in lane.Split(','))
                        {
                            // Each position is parsed as a 16-bit integer and shifted to 0-based.
                            // Text that is not a number throws, and a position beyond the
                            // configured lanes throws as well.
                            List<double> avgList = flatMap[_response.Request.LaneConfiguration[Convert.ToInt16(s) - 1].NoStr];
                            // The first lane's values are copied into `comb`, and later lanes are
                            // added hour by hour. The lane lists in `flatMap` stay unchanged
                            // because `AddRange` copies the values.
                            if (comb.Count == 0)
                            {
                                // init comb to be the 24 hr averages of this lane
                                comb.AddRange(avgList);
                            }
                            else
                            {
                                for (int i = 0; i < avgList.Count; i++)
                                {
                                    // combine the 24 hr averages of this lane with the current sum
                                    comb[i] += avgList[i];
                                }
                            }
                        }
                        // Groups are stored under "G" plus their group number, next to the lane
                        // keys.
                        flatMap["G" + lg.GroupNumber] = comb;
                    }
                }

                // add all lanes to be shown
                for (int i = 0; i < m_showList.Count; i++)
                {
                    if (m_showList[i] == true)
                    {
                        Series sr = BuildSeries(flatMap[m_hideShowList[i]]);
                        sr.LegendEntry.Value = string.Format("{0} ({1})", m_nameMap[m_hideShowList[i]], week.ToShortDateString());
                        weekSc.Add(sr);
                    }
                }

                chartAvgWeeklyVols.SeriesCollection.Add(weekSc);

                // The X axis is fixed to hours 0–23, with a tick and grid line at every hour.
                chartAvgWeeklyVols.XAxis.Maximum = 23;
                chartAvgWeeklyVols.XAxis.MinorTicksPerInterval = 1;
                chartAvgWeeklyVols.XAxis.MinorInterval = 1;
                chartAvgWeeklyVols.XAxis.Interval = 1;
                chartAvgWeeklyVols.XAxis.ShowGrid = true;
                chartAvgWeeklyVols.XAxis.Label.Text = "Hour";
                chartAvgWeeklyVols.YAxis.Label.Text = "Vehicles/Hour";
                chartAvgWeeklyVols.DefaultSeries.LegendEntry.Visible = true;
                chartAvgWeeklyVols.Refresh();
            }
        }

        /// <summary>
        /// Turns the first 24 values of `averages` into one chart series, one element per hour. The
        /// list must hold at least 24 values or indexing throws.
        /// </summary>
        private static Series BuildSeries(List<double> averages)
        {
            using (HRLog.Log.InfoCall())
            {
                Series sr = new Series();
                for (int i = 0; i < 24; i++)
                {
                    Element ele = new Element();
                    ele.Name = "Element " + i;
                    ele.YValue = averages[i];
                    ele.XValue = i + 0.5; // +.5 to have bars centered for bar chart
                    sr.Elements.Add(ele);
                }

                return sr;
            }
        }

        /// <summary>
        /// Replaces `m_showList` with a fresh copy of the given check states. It then redraws the
        /// weekly chart, keeping the current compare setting.
        /// </summary>
        void m_showHide_OnShowHideLanesChanged(List<bool> checkState)
        {
            m_showList = new List<bool>();
            foreach (bool ck in checkState)
            {
                m_showList.Add(ck);
            }

            updateChartAvgWeekdayVols(checkBoxEnCmpWkVol.Checked);
        }

        #endregion Weekly chart
        #region attached radio button events

        /// <summary>
        /// Maps whichever monthly radio button is checked to its value type and regenerates the
        /// monthly grid. If none of the first four is checked, speeder count is used.
        /// </summary>
        private void UpdateMonthly()
        {
            if (rbMth85Speed.Checked)
            {
                updateMonthlyData(ValueType.EigthyFivePercentSpeed);
            }
            else if (rbMthAvgSpd.Checked)
            {
                updateMonthlyData(ValueType.AverageSpeed);
            }
            else if (rbMthAvgSpeeder.Checked)
            {
                updateMonthlyData(ValueType.AverageSpeederSpeed);
            }
            else if (rbMthCounts.Checked)
            {
                updateMonthlyData(ValueType.LaneCount);
            }
            else
            {
                // must be, rbMthSpeederCnt.Checked
                updateMonthlyData(ValueType.SpeederCount);
            }
        }

        /// <summary>
        /// The weekly counterpart of `UpdateMonthly`. It maps the checked weekly radio button to a
        /// value type and falls back to speeder count.
        /// </summary>
        private void UpdateWeekly()
        {
            if (rbWk85Speed.Checked)
            {
                updateWeekelyData( ValueType.EigthyFivePercentSpeed);
            }
            else if (rbWkAvgSpd.Checked)
            {
                updateWeekelyData( ValueType.AverageSpeed);
            }
            else if (rbWkAvgSpeeder.Checked)
            {
                updateWeekelyData( ValueType.AverageSpeederSpeed);
            }
            else if (rbWkCounts.Checked)
            {
                updateWeekelyData( ValueType.LaneCount);
            }
            else
            {
                // must be rbWkSpdrCnt.Checked
                updateWeekelyData( ValueType.SpeederCount);
            }
        }

        /// <summary>
        /// `CheckedChanged` fires both for the button being unchecked and for the one being
        /// checked. Acting only when `Checked` is true regenerates the grid once per switch.
        /// </summary>
        private void rbMthCounts_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                UpdateMonthly();
            }
        }

        private void rbMthAvgSpd_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                UpdateMonthly();
            }
        }

        private void rbMth85Speed_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                UpdateMonthly();
            }
        }

        private void rbMthSpeederCnt_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                UpdateMonthly();
            }
        }

        private void rbMthAvgSpeeder_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                UpdateMonthly();
            }
        }

        private void rbWkCounts_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                UpdateWeekly();
            }
        }

        private void rbWkAvgSpd_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                UpdateWeekly();
            }
        }

        private void rbWk85Speed_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                UpdateWeekly();
            }
        }

        private void rbWkSpeederCnt_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                UpdateWeekly();
            }
        }

        private void rbWkAvgSpeeder_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb != null && rb.Checked)
            {
                UpdateWeekly();
            }
        }

        /// <summary>
        /// `ItemCheck` fires before the list updates its check state. So the item being changed is
        /// read from `e.NewValue`, and every other item from its current state. The result is a 1
        /// or 0 per item, in list order, stored in `m_checkedVehicleClasses`.
        /// </summary>
        private void clbClass_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Check events raised while the form is loading are ignored, so initial setup does not
            // trigger recalculation.
            if (!m_bFormLoaded)
            {
                return;
            }
            
            m_checkedVehicleClasses.Clear();
            foreach (Object item in clbVehicleClasses.Items)
            {
                // `IndexOf` returns the first matching position, so two equal items would both
                // read the state at that position.
                int itIdx = clbVehicleClasses.Items.IndexOf(item);

                bool isChecked = true;
                if (itIdx == e.Index)
                {
                    if (e.NewValue != CheckState.Checked)
                        isChecked = false;

                }
                else if (clbVehicleClasses.GetItemCheckState(itIdx) != CheckState.Checked)
                {
                    // in this case the item being checked doesn't matter

                    isChecked = false;
                }

                if (isChecked)
                    m_checkedVehicleClasses.Add(1);
                else
                    m_checkedVehicleClasses.Add(0);

            }

            // Each cube is recalculated before its grid is regenerated, so the grid reflects the
            // new class selection. The charts are refreshed after both cubes are updated.
            using (new CWaitCursor())
            {
                RecalculateMonthlyCube();
                UpdateMonthly();

                RecalculateWeeklyCube();
                UpdateWeekly();

                RefreshCharts();
            }

            using (new CWaitCursor())
            {
                // The raw data view is rebuilt in its own wait-cursor scope, after the cubes and
                // charts.
                CreateRawDataControl();
            }

        }


        #endregion attached radio button events
        /// <summary>
        /// Exposes the form's tab pages to callers in the same assembly.
        /// </summary>
        internal XtraTabPageCollection GetPages()
        {
            return tabControl.TabPages;
        }

        #region IDisplayInfo implementation

        public string DisplayCaption { get; internal set; }

        public Image DisplayImage { get; }

        public TabControlDisplayManager DisplayManager { get; set; }

        public bool EventsRegistered { get; }

        #endregion

        #region IRegisterEvents implementation

        public void RemoveEventRegistrations() { }

        public void RegisterEvents() { }

        #endregion


        /// <summary>
        /// Copies the report totals onto `_response.SummaryPage`, mostly from the monthly cube. The
        /// maximum speed and its time come from the weekly cube's `BiggestSpeeder`.
        /// `EightyFifthVehicles` is 85% of the vehicle count, so 1000 vehicles gives 850.
        /// `TotalVehicles` is cast to `uint`, and AADT is cast to `int`, which drops any fraction.
        /// </summary>
        private void BuildSummaryPageData()
        {
            using (HRLog.Log.InfoCall())
            {
                SpeedLaneCube monthly = _response.Request.AnalysisSet.MonthlyCube;
                SpeedLaneCube weekly = _response.Request.AnalysisSet.WeeklyCube;

                _response.SummaryPage.ReportFromStart = monthly.StartTime;
                _response.SummaryPage.ReportFromStop = monthly.EndTime;
                _response.SummaryPage.AverageSpeed = monthly.AverageSpeed;
                _response.SummaryPage.EightyFifthSpeed = monthly.EightyFifthPctSpeed;
                _response.SummaryPage.Units = SpeedUnit;
                _response.SummaryPage.EightyFifthVehicles = (monthly.VehicleCount * 0.85);
                _response.SummaryPage.MaxSpeed = weekly.BiggestSpeeder._speed;
                _response.SummaryPage.MaxSpeedTime = weekly.BiggestSpeeder._dt;
                _response.SummaryPage.TotalVehicles = (uint) monthly.VehicleCount;
                _response.SummaryPage.Aadt = (int) monthly.AADT;
                _response.SummaryPage.SpeedLimit = _response.Request.SpeedLimit;
                _response.SummaryPage.MeanSpeed = monthly.AverageSpeed;
                _response.SummaryPage.DailyMetrics = monthly.DailyMetrics;
                _response.SummaryPage.VehicleClasses = _response.Request.VehicleClasses;
                _response.SummaryPage.ClassCounts = monthly.ClassCounts;
            }
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            // this is also called only lazily - only when the Export button is pressed.
            Dictionary<string, XtraReportContainer> reports;

            using (new CWaitCursor())
            {
                try
                {
                    // Make sure the summary page data matches the user selections
                    BuildSummaryPageData();

                    // Setup export controller
                    Dictionary<string, Image> chartList = new Dictionary<string, Image>();

                    List<object> curLaneGroupSelection = new List<object>();

                    // The weekly and daily volume charts are captured only when the request ran an
                    // analysis. The other charts are included only if they have been created.
                    if (_response.Request.DoAnalysis)
                    {
                        chartList["WeeklyVolumeChart"] = chartAvgWeeklyVols.GetChartBitmap();
                        chartList["DailyVolumeChart"] = chartDailyVols.GetChartBitmap();
                    }

                    if (_percentileSpeedChart != null)
                        chartList["Percentile Speed"] = _percentileSpeedChart.GetChartBitmap();

                    if (_histogramChart != null)
                        chartList["Histogram Chart"] = _histogramChart.GetChartBitmap();

                    if (_laneScatterChart != null)
                        chartList[StringResources.STR_AverageSpeedChart] = _laneScatterChart.GetChartBitmap();

                    if(_countsScatterControl != null)
                        chartList["Vehicle Volumes"] = _countsScatterControl.GetChartBitmap();

                    // The checked lanes and groups are copied into a plain list for the export
                    // step.
                    foreach (Object lg in clbLanesAndGroups.CheckedItems)
                    {
                        curLaneGroupSelection.Add(lg);
                    }

                    var rdp = new SpeedLaneReportDataExport(_response, chartList, m_checkedLanes, curLaneGroupSelection,
                        m_checkedVehicleClasses);

                    // perform report data
                    reports = rdp.PerformForegroundProcessing(BuildLaneGroupsString());

                    TabbedReportViewerLite rv = new TabbedReportViewerLite(_response.Request.ProjectName, reports);
                    rv.Show();
                }
                catch (Exception ex)
                {
                    // Any failure during export is logged with its message and stack trace. No
                    // message is shown to the user.
                    string message =
                        string.Format("SpeedLaneReportForm.exportButton_Click: Exception'{0}' trace={1}", ex.Message,
                            ex.StackTrace);
                    HRLog.Log.Error(message);
                }
            }
        }

        private void exportRawCSVButton_Click(object sender, EventArgs e)
        {
            using (new CWaitCursor())
            {
                // Raw data can only be exported once the raw data control exists.
                if (_rawDataControl != null)
                    _rawDataControl.Export();
            }
        }

        /// <summary>
        /// Ctrl+C copies the current view to the clipboard under a wait cursor. Any exception from
        /// the copy is caught and ignored, so it does not escape the key handler.
        /// </summary>
        private void SpeedLaneReportForm_KeyDown(object sender, KeyEventArgs e)
        {
            // copy to clipboard?
            if (e.KeyCode == Keys.C && e.Control)
            {
                try
                {
                    using (new CWaitCursor())
                    {
                        copyToClipboard();
                    }
                }
                catch (Exception)
                {
                    
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit dispose, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion Methods
    }
}
