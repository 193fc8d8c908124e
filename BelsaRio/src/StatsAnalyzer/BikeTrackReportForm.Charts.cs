/*
 * Builds the per-direction report views of the form: it fills the week and month pickers from each
 * analysis set's date range, and on load runs report generation, fills the grids, draws the daily
 * and weekly volume charts, and adds optional chart, map and raw-data tabs according to the
 * request flags. Almost every per-direction method takes a bool isIncoming that selects the
 * inbound set and "Inc" controls when true, or the outbound set and "Out" controls when false. The
 * methods share _response, the _isIncomingAvailable and _isOutgoingAvailable flags, and the lane
 * lists m_showList, m_hideShowList and m_checkedLanes. The load handler fixes the call order: the
 * week lists must hold a selection before the daily charts read it.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BelsaRio.Core;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Components.ChartControls;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;
using DevExpress.XtraTab;
using dotnetCHARTING.WinForms;
using Button = System.Windows.Forms.Button;
using DataGridViewAlignment = System.Windows.Forms.DataGridViewContentAlignment;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using DataGridViewClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using DataGridViewDataErrorEventArgs = System.Windows.Forms.DataGridViewDataErrorEventArgs;
using DataGridViewHeaderCell = System.Windows.Forms.DataGridViewColumnHeaderCell;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using Label = System.Windows.Forms.Label;
using ValueType = BelsaRio.Models.ValueType;
using StringResources = BelsaRio.StatsAnalyzer.Internationalization.StringResources;

namespace BelsaRio.StatsAnalyzer
{
    public partial class BikeTrackReportForm : Form
    {
        #region Report Generation Logic

        /// <summary>
        /// Fills the four week list boxes of each available direction with one Monday date per
        /// calendar week in that set's data range. The same dates go to the report, weekly chart,
        /// daily chart and comparison lists, so index N refers to the same week in all four.
        /// </summary>
        private void genWeekListBox()
        {
            using (HRLog.Log.InfoCall())
            {
                DateTime startDate;
                DateTime stopDate;

              

                if (_isIncomingAvailable)
                {
                    // Both bounds come from the inbound analysis set; stopDate keeps its time of
                    // day, while the loop starts from the midnight of startDate.
                    startDate = _response.Request.InboundAnalysisSet.GetDataStartDate();
                    stopDate = _response.Request.InboundAnalysisSet.GetDataEndDate();

                    listBoxSelectWeekInc.SelectionMode = SelectionMode.One;

                    listBoxVolChartSelectWeekInc.SelectionMode = SelectionMode.One;

                    listBoxDailyVolChartSelectWeekInc.SelectionMode = SelectionMode.One;

                

                    // Trace: a start on a Wednesday gives the Monday two days earlier, and each
                    // step then adds 7 days while that Monday is on or before stopDate. A range
                    // from a Wednesday to the Sunday of the following week gives two entries.
                    for (DateTime dt = startDate.Date; dt <= stopDate; dt = dt.AddDays(7))
                    {
                        // After the first pass dt is already a Monday, so this rewind only moves
                        // the first date; later Mondays come straight from the AddDays(7) step.
                        while (dt.DayOfWeek != DayOfWeek.Monday)
                        {
                            dt = dt.AddDays(-1); //Back to monday
                        }

                        listBoxSelectWeekInc.Items.Add(dt.Date);
                        listBoxVolChartSelectWeekInc.Items.Add(dt.Date);
                        listBoxDailyVolChartSelectWeekInc.Items.Add(dt.Date);
                        // The comparison list gets the same dates, but its selection mode is not
                        // set here; updateChartAvgWeekdayVols reads all of its SelectedItems.
                        listBoxCmpWkVolInc.Items.Add(dt.Date);

                    } //end of combo build week

                    //Populate with all date if not days
                    if (listBoxSelectWeekInc.Items.Count == 0)
                    {
                        // The loop runs whenever the start midnight is on or before stopDate, so
                        // this branch only happens when stopDate is earlier than that midnight;
                        // the raw startDate, time included, becomes the single entry.
                        listBoxSelectWeekInc.Items.Add(startDate);
                        listBoxVolChartSelectWeekInc.Items.Add(startDate);
                        listBoxDailyVolChartSelectWeekInc.Items.Add(startDate);
                        listBoxCmpWkVolInc.Items.Add(startDate);
                    }
                }

                if (_isOutgoingAvailable)
                {
                    startDate = _response.Request.OutboundAnalysisSet.GetDataStartDate();
                    stopDate = _response.Request.OutboundAnalysisSet.GetDataEndDate();

                    listBoxSelectWeekOut.SelectionMode = SelectionMode.One;
                    listBoxVolChartSelectWeekOut.SelectionMode = SelectionMode.One;
                    listBoxDailyVolChartSelectWeekOut.SelectionMode = SelectionMode.One;

                

                    // Same walk as the inbound branch, driven by the outbound set's range and
                    // writing to the "Out" list boxes.
                    for (DateTime dt = startDate.Date; dt <= stopDate; dt = dt.AddDays(7))
                    {
                        while (dt.DayOfWeek != DayOfWeek.Monday)
                        {
                            dt = dt.AddDays(-1); //Back to monday
                        }

                        listBoxSelectWeekOut.Items.Add(dt.Date);
                        listBoxVolChartSelectWeekOut.Items.Add(dt.Date);
                        listBoxDailyVolChartSelectWeekOut.Items.Add(dt.Date);
                        listBoxCmpWkVolOut.Items.Add(dt.Date);

                    } //end of combo build week

                    //Populate with all date if not days
                    if (listBoxSelectWeekOut.Items.Count == 0)
                    {
                        listBoxSelectWeekOut.Items.Add(startDate);
                        listBoxVolChartSelectWeekOut.Items.Add(startDate);
                        listBoxDailyVolChartSelectWeekOut.Items.Add(startDate);
                        listBoxCmpWkVolOut.Items.Add(startDate);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the month list of each available direction. The first entry is the data start date
        /// itself, and each later entry is the first day of a following month, labelled with its
        /// month name in the current culture.
        /// </summary>
        private void genMonthlyListBox()
        {
            using (HRLog.Log.InfoCall())
            {
                DateTime startDate;
                DateTime stopDate;
                if (_isIncomingAvailable)
                {
                    listBoxSelectMonthInc.SelectionMode = SelectionMode.One;

                    startDate = _response.Request.InboundAnalysisSet.GetDataStartDate();
                    stopDate = _response.Request.InboundAnalysisSet.GetDataEndDate();

                    // The first item keeps the start's real day, so a range starting mid-month
                    // offers that partial month from its first data day rather than from day 1.
                    listBoxSelectMonthInc.Items.Add(new ItemObject(startDate.ToString("MMMM"), startDate.Date));

                    // Trace: a start on day 17 of a month gives day 1 of the next month here; with
                    // a stop on day 10 two months later, the list is the start date, the 1st of
                    // the next month and the 1st of the month after.
                    var startMonth = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1);

                    // The first bound always holds, because the first-of-next-month is after
                    // startDate; the loop ends at the first month start past stopDate, and if that
                    // is the first one, the list holds only the start entry.
                    while (startMonth > startDate && startMonth <= stopDate)
                    {
                        listBoxSelectMonthInc.Items.Add(new ItemObject(startMonth.ToString("MMMM"), startMonth.Date));
                        startMonth = startMonth.AddMonths(1);
                    } //end of combo build month
                }

                if (_isOutgoingAvailable)
                {
                    listBoxSelectMonthOut.SelectionMode = SelectionMode.One;

                    startDate = _response.Request.OutboundAnalysisSet.GetDataStartDate();
                    stopDate = _response.Request.OutboundAnalysisSet.GetDataEndDate();

                    // Outbound copy of the same month walk, filling listBoxSelectMonthOut.
                    listBoxSelectMonthOut.Items.Add(new ItemObject(startDate.ToString("MMMM"), startDate.Date));

                    var startMonth = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1);

                    while (startMonth > startDate && startMonth <= stopDate)
                    {
                        listBoxSelectMonthOut.Items.Add(new ItemObject(startMonth.ToString("MMMM"), startMonth.Date));
                        startMonth = startMonth.AddMonths(1);
                    } //end of combo build month
                }
            }
        }
        #endregion Report Generation Logic

        #region Events

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets up the tab captions and visibility, generates the report, fills the grids, draws
        /// the default charts, adds the tabs for each requested optional view, and finally picks
        /// the tabs to show. The steps depend on this order, since later steps read list selections
        /// and tab visibility set by earlier ones.
        /// </summary>
        private void BikeTrackReportForm_Load(object sender, EventArgs e)
        {
            if (_response != null)
            {
                // In merge mode the incoming tab carries the combined data, so it is captioned
                // "Merged", and the data set name below is not applied to it.
                if (_response.Request.DirectionsToAnalyze.Equals(BikeTrackDir.Merge))
                {
                    incomingTab.Text = "Merged";
                }
            }

            if (_response != null && !_isIncomingAvailable)
            {
                incomingTab.PageVisible = false;
            }
            else if (_response != null && _response.Request.InboundAnalysisSet != null)
            {
                if (!_response.Request.DirectionsToAnalyze.Equals(BikeTrackDir.Merge))
                {
                    incomingTab.Text = _response.Request.InboundAnalysisSet.DataSetName;
                }
            }

            if (_response != null && !_isOutgoingAvailable)
            {
                outgoingTab.PageVisible = false;
            }
            else if (_response != null && _response.Request.OutboundAnalysisSet != null)
            {
                outgoingTab.Text = _response.Request.OutboundAnalysisSet.DataSetName;
            }


            // Report generation runs before UpdateWeekly and UpdateMonthly, which fill the grids
            // from its results.
            genReportInThread();


            //end of report row phase

            if (_isIncomingAvailable)
            {
                // The weekly and monthly grids are filled for each available direction; the bool
                // again selects incoming (true) or outgoing (false).
                UpdateWeekly(true);
                UpdateMonthly(true);
            }

            if (_isOutgoingAvailable)
            {
                UpdateWeekly(false);
                UpdateMonthly(false);
            }


            // The flag is raised after the grids are filled and before the charts are drawn and
            // list indexes are set below.
            m_bFormLoaded = true;

            if (_isIncomingAvailable)
            {
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVolInc.Checked, true);
                // The cast unboxes the selected week, so the week list must hold a selection at
                // this point; a null SelectedItem would throw on unboxing to DateTime.
                genChartDailyVols((DateTime) listBoxSelectWeekInc.SelectedItem, true);
                // The daily chart's own picker starts on the first week, matching the week just
                // drawn when that week is also the first.
                listBoxDailyVolChartSelectWeekInc.SelectedIndex = 0;
            }

            if (_isOutgoingAvailable)
            {
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVolOut.Checked, false);
                genChartDailyVols((DateTime) listBoxSelectWeekOut.SelectedItem, false);
                listBoxDailyVolChartSelectWeekOut.SelectedIndex = 0;
            }

            exportButton.Visible = false;

            // Each requested chart view is added once per available direction and makes the export
            // button visible, which starts hidden above.
            if (_response.Request.ChartPercentileSpeed)
            {
                if( _isIncomingAvailable)
                {
                    CreateChartPercentileSpeed(true);
                }

                if (_isOutgoingAvailable)
                {
                    CreateChartPercentileSpeed(false);
                }
              
                exportButton.Visible = true;
            }

            if (_response.Request.VehicleVolumes)
            {
                if (_isIncomingAvailable)
                {
                    CreateChartCountsScatterControl(true);
                }

                if (_isOutgoingAvailable)
                {
                    CreateChartCountsScatterControl(false);
                }
               
                exportButton.Visible = true;
            }

            if (_response.Request.ChartLaneHistogram)
            {
                if (_isIncomingAvailable)
                {
                    CreateChartLaneHistogram(true);
                }

                if (_isOutgoingAvailable)
                {
                    CreateChartLaneHistogram(false);
                }

                exportButton.Visible = true;
            }

            if (_response.Request.ChartLaneScatter)
            {
                if (_isIncomingAvailable)
                {
                    CreateChartLaneScatter(true);
                }

                if (_isOutgoingAvailable)
                {
                    CreateChartLaneScatter(false);
                }
               

                exportButton.Visible = true;
            }

            // The raw data view is the only optional view here that does not also reveal the
            // export button.
            if (_response.Request.ViewRawData)
            {
                CreateRawDataControl();
            }

            if (_response.Request.ChartVinAmbientTemp)
            {
                CreateChartVinAmbientTemp();
                exportButton.Visible = true;
            }

            if (_response.Request.ViewGPSLocationMap)
            {
                CreateGPSLocationMapTab();
                exportButton.Visible = true;
            }

            // Without analysis, the analysis, grid and volume chart pages of each direction are
            // hidden, and the direction tab itself stays only if one of the four per-direction
            // chart views was requested.
            if (!_response.Request.DoAnalysis)
            {
                if (_isIncomingAvailable)
                {
                    analysisReportTabPageIncoming.PageVisible = false;
                    monthlyGridTabPageIncoming.PageVisible = false;
                    weeklyGridTabPageIncoming.PageVisible = false;
                    tabChartDailyVolsInc.PageVisible = false;
                    tabChartWeeklyVolsInc.PageVisible = false;
                    // The raw data, Vin/Ambient Temp and GPS views are added to the top-level tab
                    // control, not to the direction tabs, so they do not count here.
                    if (!_response.Request.ChartLaneScatter
                        && !_response.Request.ChartLaneHistogram
                        && !_response.Request.VehicleVolumes
                        && !_response.Request.ChartPercentileSpeed)
                    {
                        incomingTab.PageVisible = false;
                    }
                    else
                    {
                        incomingTab.PageVisible = true;
                    }
                }
                if (_isOutgoingAvailable)
                {
                    analysisReportTabPageOut.PageVisible = false;
                    monthlyGridTabPageOut.PageVisible = false;
                    weeklyGridTabPageOut.PageVisible = false;
                    tabChartDailyVolsOut.PageVisible = false;
                    tabChartWeeklyVolsOut.PageVisible = false;
                    if (!_response.Request.ChartLaneScatter
                        && !_response.Request.ChartLaneHistogram
                        && !_response.Request.VehicleVolumes
                        && !_response.Request.ChartPercentileSpeed)
                    {
                        outgoingTab.PageVisible = false;
                    }
                    else
                    {
                        outgoingTab.PageVisible = true;
                    }
                }
            }
                else
                {
                    // With analysis on, the analysis pages are always there to export, so the
                    // button is shown regardless of the chart flags.
                    exportButton.Visible = true;
                }


            // after analysis
            foreach (XtraTabPage tp in tabControl.TabPages)
            {
                // Selects the first top-level page still visible, since hiding pages above may
                // have removed the one that was selected.
                if (tp.PageVisible)
                {
                    tabControl.SelectedTabPage = tp;
                    break;
                }
            }

            if (incomingTab.PageVisible)
            {
                // Each visible direction tab opens on its second inner page, overriding the
                // index-0 selections made while the chart tabs were created.
                tabControlIncoming.SelectedTabPageIndex = 1;
            }

            if (outgoingTab.PageVisible)
            {
                tabControlOutgoing.SelectedTabPageIndex = 1;
            }


            // The stored filter is applied last, after every grid, chart and optional tab exists.
            fd_ApplyFilter(filterDataInfo);
        }

        #endregion Events

        #region right pane tab creattion

        /// <summary>
        /// Added only when the request carries status-data settings; the new page goes at the end
        /// of the top-level tabs.
        /// </summary>
        private void CreateChartVinAmbientTemp()
        {
            if (_response.Request.StatusDataReportRequest != null)
            {
                _chartStatusRecordsControl =
                    new ChartStatusRecordsControl(_response.Request.StatusDataReportRequest)
                    {
                        Dock = DockStyle.Fill
                    };

                XtraTabPage statusTabPage = new XtraTabPage { Name = "Vin/Ambient Temp" };
                statusTabPage.Text = statusTabPage.Name;

                statusTabPage.Controls.Add(_chartStatusRecordsControl);
                tabControl.TabPages.Insert(tabControl.TabPages.Count, statusTabPage);
                tabControl.SelectedTabPage = statusTabPage;
                // Setting the index to 0 after selecting the new page leaves the first top-level
                // page selected.
                tabControl.SelectedTabPageIndex = 0;
            }
        }

        /// <summary>
        /// Adds an "Average Speed" scatter page at the end of the direction's inner tabs; the chart
        /// receives the space-separated names of the shown lane groups from BuildLaneGroupsString.
        /// </summary>
        private void CreateChartLaneScatter(bool isIncoming)
        {
            XtraTabPage chartLaneScatterTabPage;
            if (isIncoming)
            {
                _laneScatterChartInc = new BikeTrackScatterChartControl(_response.Request.InboundAnalysisSet,
                    true, true, BuildLaneGroupsString())
                { Dock = DockStyle.Fill };

                chartLaneScatterTabPage = new XtraTabPage { Name = "Average Speed" };
                chartLaneScatterTabPage.Text = chartLaneScatterTabPage.Name;

                chartLaneScatterTabPage.Controls.Add(_laneScatterChartInc);
                // The inbound branch switches the top-level selection to the incoming tab before
                // inserting, while the outbound branch does it after inserting; both end by
                // setting both indexes to 0.
                tabControl.SelectedTabPage = incomingTab;
                tabControlIncoming.TabPages.Insert(tabControlIncoming.TabPages.Count, chartLaneScatterTabPage);
                tabControlIncoming.SelectedTabPage = chartLaneScatterTabPage;
                tabControlIncoming.SelectedTabPageIndex = 0;
                tabControl.SelectedTabPageIndex = 0;
            }
            else
            {
                _laneScatterChartOut =
                    new BikeTrackScatterChartControl(_response.Request.OutboundAnalysisSet, true, true,
                        BuildLaneGroupsString())
                    { Dock = DockStyle.Fill };

                chartLaneScatterTabPage = new XtraTabPage { Name = "Average Speed" };
                chartLaneScatterTabPage.Text = chartLaneScatterTabPage.Name;

                chartLaneScatterTabPage.Controls.Add(_laneScatterChartOut);
                tabControlOutgoing.TabPages.Insert(tabControlOutgoing.TabPages.Count, chartLaneScatterTabPage);
                tabControl.SelectedTabPage = outgoingTab;
                tabControlOutgoing.SelectedTabPage = chartLaneScatterTabPage;

                tabControlOutgoing.SelectedTabPageIndex = 0;
                tabControl.SelectedTabPageIndex = 0;
            }
        }

        /// <summary>
        /// Adds a "Histogram" page for the chosen direction, built from the checked lanes and the
        /// lane group names; unlike the scatter page, it does not set Dock or change the top-level
        /// tab.
        /// </summary>
        private void CreateChartLaneHistogram(bool isIncoming)
        {
            XtraTabPage chartLaneHistogramTabPage;
            string laneRage = BuildLaneGroupsString();
            if (isIncoming)
            {
                _histogramChartInc = new BikeTrackHistogramChartControl(_response.Request.InboundAnalysisSet,
                    m_checkedLanes, laneRage);
                chartLaneHistogramTabPage = new XtraTabPage { Name = "Histogram" };
                chartLaneHistogramTabPage.Text = chartLaneHistogramTabPage.Name;

                chartLaneHistogramTabPage.Controls.Add(_histogramChartInc);
                tabControlIncoming.TabPages.Insert(tabControlIncoming.TabPages.Count, chartLaneHistogramTabPage);
                tabControlIncoming.SelectedTabPage = chartLaneHistogramTabPage;
                tabControlIncoming.SelectedTabPageIndex = 0;
            }
            else
            {
                _histogramChartOut = new BikeTrackHistogramChartControl(_response.Request.OutboundAnalysisSet,
                    m_checkedLanes, laneRage);
                chartLaneHistogramTabPage = new XtraTabPage { Name = "Histogram" };
                chartLaneHistogramTabPage.Text = chartLaneHistogramTabPage.Name;

                chartLaneHistogramTabPage.Controls.Add(_histogramChartOut);
                tabControlOutgoing.TabPages.Insert(tabControlOutgoing.TabPages.Count, chartLaneHistogramTabPage);
                tabControlOutgoing.SelectedTabPage = chartLaneHistogramTabPage;
                tabControlOutgoing.SelectedTabPageIndex = 0;
            }

           
        }

        /// <summary>
        /// Adds a "Vehicle Volumes" page whose control receives the show flags, the name map and
        /// the hide/show list as they stand at this call.
        /// </summary>
        private void CreateChartCountsScatterControl(bool isIncoming)
        {
            XtraTabPage chartCountsScatterTabPage;
            if (isIncoming)
            {
                _countsScatterControlInc =
                    new SpeedLaneCountsScatterControl(_response.Request.InboundAnalysisSet, m_showList, m_nameMap,
                        m_hideShowList, false) { Dock = DockStyle.Fill };

                chartCountsScatterTabPage = new XtraTabPage { Name = "Vehicle Volumes" };
                chartCountsScatterTabPage.Text = chartCountsScatterTabPage.Name;

                chartCountsScatterTabPage.Controls.Add(_countsScatterControlInc);
                tabControlIncoming.TabPages.Insert(tabControlIncoming.TabPages.Count, chartCountsScatterTabPage);
                tabControlIncoming.SelectedTabPage = chartCountsScatterTabPage;
                tabControlIncoming.SelectedTabPageIndex = 0;
            }
            else
            {
                _countsScatterControlOut =
                     new SpeedLaneCountsScatterControl(_response.Request.OutboundAnalysisSet, m_showList,
                         m_nameMap, m_hideShowList, false) { Dock = DockStyle.Fill };

                chartCountsScatterTabPage = new XtraTabPage { Name = "Vehicle Volumes" };
                chartCountsScatterTabPage.Text = chartCountsScatterTabPage.Name;

                chartCountsScatterTabPage.Controls.Add(_countsScatterControlOut);
                tabControlOutgoing.TabPages.Insert(tabControlOutgoing.TabPages.Count, chartCountsScatterTabPage);
                tabControlOutgoing.SelectedTabPage = chartCountsScatterTabPage;
                tabControlOutgoing.SelectedTabPageIndex = 0;
            }

            
        }

        /// <summary>
        /// Adds a "Percentile Speed" page for the chosen direction; as with the other inner pages,
        /// the new page is selected and then the index is reset to 0.
        /// </summary>
        private void CreateChartPercentileSpeed(bool isIncoming)
        {
            XtraTabPage chartPercentileSpeedTabPage;
            string laneRage = BuildLaneGroupsString();
            if (isIncoming)
            {
                _percentileSpeedChartInc = new BikeTrackPercentileSpeedChartControl(_response.Request.InboundAnalysisSet,
                    m_checkedLanes, laneRage);

                chartPercentileSpeedTabPage = new XtraTabPage { Name = "Percentile Speed" };
                chartPercentileSpeedTabPage.Text = chartPercentileSpeedTabPage.Name;

                chartPercentileSpeedTabPage.Controls.Add(_percentileSpeedChartInc);
                tabControlIncoming.TabPages.Insert(tabControlIncoming.TabPages.Count, chartPercentileSpeedTabPage);

                tabControlIncoming.SelectedTabPage = chartPercentileSpeedTabPage;
                tabControlIncoming.SelectedTabPageIndex = 0;
            }
            else
            {
                _percentileSpeedChartOut = new BikeTrackPercentileSpeedChartControl(_response.Request.OutboundAnalysisSet,
                    m_checkedLanes, laneRage);

                chartPercentileSpeedTabPage = new XtraTabPage { Name = "Percentile Speed" };
                chartPercentileSpeedTabPage.Text = chartPercentileSpeedTabPage.Name;

                chartPercentileSpeedTabPage.Controls.Add(_percentileSpeedChartOut);
                tabControlOutgoing.TabPages.Insert(tabControlOutgoing.TabPages.Count, chartPercentileSpeedTabPage);

                tabControlOutgoing.SelectedTabPage = chartPercentileSpeedTabPage;
                tabControlOutgoing.SelectedTabPageIndex = 0;
            }
        }

        /// <summary>
        /// Joins the display names of the shown lane groups, using m_showList and m_hideShowList as
        /// parallel lists by index. Trace: flags [true, false, true] over entries A, B, C give the
        /// names of A and C separated by one space; with no flags set, the result is an empty
        /// string.
        /// </summary>
        private string BuildLaneGroupsString()
        {
            StringBuilder sb = new StringBuilder();
            for (var i = 0; i < m_showList.Count; i++)
            {
                if (m_showList[i])
                {
                    sb.Append(m_displayNameMap[m_hideShowList[i]]);
                    sb.Append(" ");
                }
            }

            // Trim removes the space appended after the last name.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Adds a non-interactive GPS map page at the end of the top-level tabs and selects it. The
        /// date filter is set before InitMap, and "Hyb" is passed to SwitchMapTo unchanged.
        /// </summary>
        private void CreateGPSLocationMapTab()
        {
            _GPSLocationMap = new GPSLocationMap();
            _GPSLocationMap.IsMapIntereactable = false;
            _GPSLocationMap.FilterByDates(_response.Request.RequestInfo.StartDate,
                _response.Request.RequestInfo.StopDate);
            _GPSLocationMap.InitMap(_response.Request.Project);
            _GPSLocationMap.SwitchMapTo("Hyb");
            _GPSLocationMap.Dock = DockStyle.Fill;
            XtraTabPage gpsTabPage = new XtraTabPage { Name = "GPS Map" };
            gpsTabPage.Text = gpsTabPage.Name;
            gpsTabPage.Controls.Add(_GPSLocationMap);

            tabControl.TabPages.Insert(tabControl.TabPages.Count, gpsTabPage);
            tabControl.SelectedTabPage = gpsTabPage;
        }

        #endregion



        #region Chart Generation


        /// <summary>
        /// Instance wrapper that picks the weekly grid, chart, total label and data set name for
        /// one direction, and passes a callback that fills a grid with lane counts for the given
        /// week.
        /// </summary>
        private void genChartDailyVols(DateTime week, bool isIncoming)
        {
            genChartDailyVols(week, isIncoming ? dataGridWeeklyViewInc : dataGridWeeklyViewOut,
                dgv => genWeeklyData(dgv, week, ValueType.LaneCount, isIncoming),
                isIncoming ? chartDailyVolsInc : chartDailyVolsOut,
                isIncoming ? labelDailyChartTotalVolInc : labelDailyChartTotalVolOut,
                isIncoming ? _response.Request.InboundAnalysisSet.DataSetName : _response.Request.OutboundAnalysisSet.DataSetName,
                _response.Request.Project);
        }

        /// <summary>
        /// Draws the daily volumes of one week on the chart; fillWeek fills a weekly grid for the
        /// week. Shared with SpeedLaneReportForm.
        /// </summary>
        internal static void genChartDailyVols(DateTime week, DataGridView dgvModel, Action<DataGridView> fillWeek, Chart chart, Label labelChartTotalVol, string dataSource, BelsaRio.Models.Configuration.ProjectModel project)
        {
            using (HRLog.Log.InfoCall())
            {
                // A hidden scratch grid receives the week's data, so the visible weekly grid and
                // its current week are never touched.
                DataGridView dgv = new DataGridView();
                dgv.Visible = false;

                for (int x = 0; x < dgvModel.ColumnCount; x++)
                {
                    // The columns are cloned from the model grid, so the callback sees the same
                    // column layout as the visible grid.
                    dgv.Columns.Add((DataGridViewColumn) dgvModel.Columns[x].Clone());
                }

                // The callback must leave at least 25 rows with 8 columns, because row 24 and
                // columns 1 to 7 are read below.
                fillWeek(dgv);

                // The old series are cleared so that redrawing for another week replaces the chart
                // instead of adding to it.
                chart.SeriesCollection.Clear();

                chart.Application = "YOUR_DOTNETCHARTING_LICENSE_KEY";

                SeriesCollection sc = new SeriesCollection();
                chart.Title = dataSource + ":Daily Volume for Week of " + week.ToShortDateString();
                chart.TitleBox.Position = TitleBoxPosition.Inside;
                chart.TitleBox.Label.Alignment = StringAlignment.Center;

                chart.Type = ChartType.Combo;
                chart.DefaultSeries.Type = SeriesType.AreaLine;
                chart.DefaultSeries.DefaultElement.Transparency = 20;
                chart.TempDirectory = "temp";
                chart.ChartArea.Label = new dotnetCHARTING.WinForms.Label(project.Name + "\n" +
                                                  project.ProjectNotes + "\nDaily Volume Chart");

                Series s = new Series();

                s.LegendEntry.Value = s.LegendEntry.Name = s.Name = "Daily Vehicle Counts";

                // Index x maps to days[x] and to grid column x + 1, so Monday is column 1 and
                // Sunday is column 7, matching the Monday-based weeks in the list boxes.
                String[] days =
                {
                    StringResources.STR_Monday,
                    StringResources.STR_Tuesday,
                    StringResources.STR_Wednesday,
                    StringResources.STR_Thursday,
                    StringResources.STR_Friday,
                    StringResources.STR_Saturday,
                    StringResources.STR_Sunday,
                };



                // The weekly total is summed only over the days that have a value.
                int weekcount = 0;
                for (int x = 0; x < 7; x++)
                {
                    Element e = new Element { Name = days[x] };

                    float fvalue = 0.0f;

                    // Row 24 holds the per-day values; a cell equal to CodeStrings.HARD_Splat adds
                    // no point and no count, so that day is simply missing from the line.
                    if (dgv.Rows[24].Cells[x + 1].Value.ToString() != CodeStrings.HARD_Splat)
                    {
                        // A value that fails to parse leaves fvalue at 0, and the day is still
                        // plotted as zero.
                        float.TryParse(dgv.Rows[24].Cells[x + 1].Value.ToString(), out fvalue);
                        // The cast truncates toward zero, so a value of 12.7 adds 12 to the total
                        // while the point keeps 12.7.
                        weekcount += (int) fvalue;
                        e.YValue = fvalue;
                        e.XValue = x;
                        s.Elements.Add(e);
                    }
                }

                sc.Add(s);

                // The label shows the truncated sum of the days plotted, not a value read from the
                // grid.
                labelChartTotalVol.Text = weekcount.ToString();

                chart.SeriesCollection.Add(sc);

                chart.XAxis.ShowGrid = true;
                chart.XAxis.Label.Text = "Day";
                chart.YAxis.Label.Text = "Vehicles";

                chart.DefaultSeries.LegendEntry.Visible = true;

                chart.Refresh();
            }
        }
       
        /// <summary>
        /// Redraws the weekly chart of one direction: first the selected week, with the second
        /// argument false, then, when comparison is enabled, each selected comparison week with the
        /// argument true, in the list's selection order. It returns early if that direction has no
        /// data.
        /// </summary>
        private void updateChartAvgWeekdayVols(bool enableCmp, bool isIncoming)
        {
            using (HRLog.Log.InfoCall())
            {
                if (isIncoming)
                {
                    if (!_isIncomingAvailable)
                    {
                        return;
                    }
                    // The selected week is unboxed, so listBoxSelectWeekInc must hold a selection
                    // whenever this runs for the incoming direction.
                    PopulateWeeklyChart((DateTime)listBoxSelectWeekInc.SelectedItem, false, _response.Request.InboundAnalysisSet.WeeklyCube, true);
                    if (enableCmp)
                    {
                        // With comparison enabled and nothing selected in the comparison list,
                        // only the base week is drawn.
                        foreach (var item in listBoxCmpWkVolInc.SelectedItems)
                        {
                            PopulateWeeklyChart((DateTime)item, true, _response.Request.InboundAnalysisSet.WeeklyCube, true);
                        }
                    }
                }
                else
                {
                    if (!_isOutgoingAvailable)
                    {
                        return;
                    }
                    PopulateWeeklyChart((DateTime)listBoxSelectWeekOut.SelectedItem, false, _response.Request.OutboundAnalysisSet.WeeklyCube, false);
                    if (enableCmp)
                    {
                        foreach (var item in listBoxCmpWkVolOut.SelectedItems)
                        {
                            PopulateWeeklyChart((DateTime)item, true, _response.Request.OutboundAnalysisSet.WeeklyCube, false);
                        }
                    }
                }
            }
        }

        #endregion Chart Generation
    }
}
