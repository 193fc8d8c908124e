/*
 * Builds an interactive report on bike-track data for inbound traffic, outbound traffic or both.
 * The constructor wraps the request and two daily-volume accumulators in a response object. It
 * decides which directions are available and finds one date range that spans all data sets. It
 * also gives every set one shared filter. Lanes are then split into ungrouped lanes and lane
 * groups, which fill the lane list, the checked-lane numbers and the show/hide name tables.
 * BuildCube then fills the volumes from those lanes. When the user applies a filter,
 * fd_ApplyFilter saves it, re-filters each set, rebuilds the monthly and weekly cubes and views,
 * and refreshes the charts and report.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using DevExpress.Data.ChartDataSources;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using dotnetCHARTING.WinForms;
using Label = System.Windows.Forms.Label;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using TracerX;
using BelsaRio.Core;
using BelsaRio.DAL;
using BelsaRio.GUICore;
using BelsaRio.StatsAnalyzer.Components.ChartControls;

namespace BelsaRio.StatsAnalyzer
{
    public partial class BikeTrackReportForm : Form
    {
        /// <summary>
        /// Set once in the constructor from request.IsMPH, to "mph" when true and "km/h" otherwise.
        /// </summary>
        public string SpeedUnit { get; set; }

        /// <summary>
        /// Holds the request and both DailyVolumes objects; the other methods reach the inbound,
        /// outbound and status data sets through _response.Request.
        /// </summary>
        private BikeTrackReportResponse _response;
        /// <summary>
        /// Inbound volume accumulator created with -1 and the configured peak interval; BuildCube
        /// fills it from the inbound set.
        /// </summary>
        private DailyVolumes _dailyVolumesInc;
        /// <summary>
        /// Outbound counterpart of _dailyVolumesInc, filled by BuildCube only when outgoing data is
        /// available.
        /// </summary>
        private DailyVolumes _dailyVolumesOut;
        /// <summary>
        /// Set only by the direction switch in the constructor; every outbound branch in this class
        /// is gated on it.
        /// </summary>
        private Boolean _isOutgoingAvailable;
        /// <summary>
        /// Set by the direction switch; true for Inbound, Merge, Seperate and any direction value
        /// the switch does not name.
        /// </summary>
        private Boolean _isIncomingAvailable;
        /// <summary>
        /// Keys in display order: each ungrouped lane's NoStr first, then "G" plus the group number
        /// for each group; m_showList matches it by index.
        /// </summary>
        private List<String> m_hideShowList;
        /// <summary>
        /// One flag per entry of m_hideShowList at the same index; BuildShowHideList starts every
        /// flag as true.
        /// </summary>
        private List<Boolean> m_showList;
        /// <summary>
        /// Maps each show/hide key to a name: the lane's NoStr for lanes, and for groups the
        /// GroupName, or the key itself when GroupName is empty.
        /// </summary>
        private Dictionary<String, String> m_nameMap;
        /// <summary>
        /// Maps each key to the LaneName or GroupName; unlike m_nameMap, an unnamed group maps to
        /// its empty or null GroupName.
        /// </summary>
        private Dictionary<String, String> m_displayNameMap;

        private dotnetCHARTING.WinForms.Chart thecharttoprint;

        DataGridViewPrinter MyDataGridViewPrinter;

        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl reportToPrint;

        GPSLocationMap _GPSLocationMap = null;
        int checkPrint;
        System.Threading.Thread report_thd;

        RichTextBoxPrintCtrl.RichTextBoxPrintCtrl textBox;
        private ToolTip toolTip1 = new ToolTip();

        List<LaneConfiguration> m_llc;       //list of LaneConfiguration objects for this report
        List<LaneGroup> m_llg;               //list of LaneGroup objects for this report
        Boolean m_bFormLoaded;               //flag to indicate to event handlers that the form has been constructed

        /// <summary>
        /// Lane numbers fed to BuildCube: each ungrouped lane, then every number in each group's
        /// LanesNums; a lane listed in two groups is added twice.
        /// </summary>
        List<Int32> m_checkedLanes;
        #region Incoming Chart Controls
        private UCChartControl _percentileSpeedChartInc = null;
        private UCChartControl _histogramChartInc = null;
        private BikeTrackScatterChartControl _laneScatterChartInc = null;
        private SpeedLaneCountsScatterControl _countsScatterControlInc = null;
        #endregion

        #region Outgoing Chart Controls
        private UCChartControl _percentileSpeedChartOut = null;
        private UCChartControl _histogramChartOut = null;
        private BikeTrackScatterChartControl _laneScatterChartOut = null;
        private SpeedLaneCountsScatterControl _countsScatterControlOut = null;
        #endregion

        private BelsaRio.StatsAnalyzer.Components.RawData.ViewRawBikeTrackControl _rawDataControl = null;
        private BelsaRio.StatsAnalyzer.Components.ChartControls.ChartStatusRecordsControl _chartStatusRecordsControl;

        /// <summary>
        /// Filter shared by the inbound and outbound sets, taken in the constructor from the last
        /// available set that has records; null when no set has records.
        /// </summary>
        private FilterDataInfo filterDataInfo;
        /// <summary>
        /// Checked in fd_ApplyFilter so that applying a filter does not start a second report
        /// generation while one is flagged as running.
        /// </summary>
        private bool isGeneratingReportInThread;

        #region Controls
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private XtraTabControl tabControl;
        private SplitContainer splitContainer4;
        private Button exportButton;
        private Button btnClose;
        private SplitContainer splitContainer5;
        private BelsaRio.StatsAnalyzer.Components.FilterControl filterControl1;
        private CheckedListBox clbLanesAndGroups;
        private Label label50;
        private XtraTabPage incomingTab;
        private XtraTabControl tabControlIncoming;
        private XtraTabPage analysisReportTabPageIncoming;
        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl exRichTextBoxInc;
        private XtraTabPage monthlyGridTabPageIncoming;
        private SplitContainer splitContainer6;
        private Label label5;
        private ListBox listBoxSelectMonthInc;
        private GroupBox groupBox3;
        private RadioButton rbMth85SpeedInc;
        private RadioButton rbMthAvgSpdInc;
        private RadioButton rbMthCountsInc;
        private Label labelProjectMonthlyInc;
        private Label label7;
        private Label labelLocationMonthlyInc;
        private Label label9;
        private DataGridView dataGridMonthlyAvgsInc;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private XtraTabPage weeklyGridTabPageIncoming;
        private SplitContainer splitContainer8;
        private Label label10;
        private ListBox listBoxSelectWeekInc;
        private GroupBox groupBox4;
        private RadioButton rbWk85SpeedInc;
        private RadioButton rbWkAvgSpdInc;
        private RadioButton rbWkCountsInc;
        private Label labelProjectWeeklyInc;
        private Label label12;
        private Label labelLocationWeeklyInc;
        private Label label20;
        private Label labelWeeklyTotalInc;
        private Label label23;
        private Label labelWeeklyCntsWeekInc;
        private Label label25;
        private DataGridView dataGridWeeklyViewInc;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        private XtraTabPage tabChartWeeklyVolsInc;
        private SplitContainer splitContainer9;
        private CheckBox checkBoxEnCmpWkVolInc;
        private ListBox listBoxCmpWkVolInc;
        private Label labelProjectChartVolsInc;
        private Label label27;
        private Label labelLocationWeeklyVolsInc;
        private Label label29;
        private Label label30;
        private ListBox listBoxVolChartSelectWeekInc;
        private dotnetCHARTING.WinForms.Chart chartAvgWeeklyVolsInc;
        private XtraTabPage tabChartDailyVolsInc;
        private SplitContainer splitContainer10;
        private Label labelDailyChartTotalVolInc;
        private Label label32;
        private Label labelLocationDailyVolChartInc;
        private Label labelProjectDailyVolChartInc;
        private Label label35;
        private Label label36;
        private Label label37;
        private ListBox listBoxDailyVolChartSelectWeekInc;
        private dotnetCHARTING.WinForms.Chart chartDailyVolsInc;
        private XtraTabPage outgoingTab;
        private XtraTabControl tabControlOutgoing;
        private XtraTabPage analysisReportTabPageOut;
        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl exRichTextBoxOut;
        private XtraTabPage monthlyGridTabPageOut;
        private SplitContainer splitContainer11;
        private Label label38;
        private ListBox listBoxSelectMonthOut;
        private GroupBox groupBox5;
        private RadioButton rbMth85SpeedOut;
        private RadioButton rbMthAvgSpdOut;
        private RadioButton rbMthCountsOut;
        private Label labelProjectMonthlyOut;
        private Label label40;
        private Label labelLocationMonthlyOut;
        private Label label42;
        private DataGridView dataGridMonthlyAvgsOut;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn34;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn35;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn36;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn37;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn38;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn39;
        private XtraTabPage weeklyGridTabPageOut;
        private SplitContainer splitContainer13;
        private Label label43;
        private ListBox listBoxSelectWeekOut;
        private GroupBox groupBox6;
        private RadioButton rbWk85SpeedOut;
        private RadioButton rbWkAvgSpdOut;
        private RadioButton rbWkCountsOut;
        private Label labelProjectWeeklyOut;
        private Label label45;
        private Label labelLocationWeeklyOut;
        private Label label52;
        private Label labelWeeklyTotalOut;
        private Label label54;
        private Label labelWeeklyCntsWeekOut;
        private Label label56;
        private DataGridView dataGridWeeklyViewOut;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn40;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn41;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn42;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn43;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn44;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn45;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn46;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn47;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn48;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn49;
        private XtraTabPage tabChartDailyVolsOut;
        private SplitContainer splitContainer14;
        private CheckBox checkBoxEnCmpWkVolOut;
        private ListBox listBoxCmpWkVolOut;
        private Label labelProjectChartVolsOut;
        private Label label58;
        private Label labelLocationWeeklyVolsOut;
        private Label label60;
        private Label label61;
        private ListBox listBoxVolChartSelectWeekOut;
        private dotnetCHARTING.WinForms.Chart chartAvgWeeklyVolsOut;
        private XtraTabPage tabChartWeeklyVolsOut;
        private SplitContainer splitContainer15;
        private Label labelDailyChartTotalVolOut;
        private Label label63;
        private Label labelLocationDailyVolChartOut;
        private Label labelProjectDailyVolChartOut;
        private Label label66;
        private Label label67;
        private Label label68;
        private ListBox listBoxDailyVolChartSelectWeekOut;
        private dotnetCHARTING.WinForms.Chart chartDailyVolsOut;
        #endregion

        /// <summary>
        /// Works in a fixed order: create the volume accumulators and response, build the controls,
        /// pick directions, combine date ranges and share the filter, then configure lanes,
        /// show/hide tables and cubes. The list boxes are filled and the first week and month are
        /// selected last. All of this runs inside an HRLog info-call scope.
        /// </summary>
        public BikeTrackReportForm(BikeTrackReportRequest request)
        {
            using (HRLog.Log.InfoCall())
            {
                // These start at the extremes so that the first real set date replaces them; if no
                // set contributes, the filter control receives MaxValue and MinValue unchanged.
                var startDate = DateTime.MaxValue;
                var endDate = DateTime.MinValue;
                filterDataInfo = null;
                StartPosition = FormStartPosition.CenterParent;
                _dailyVolumesInc = new DailyVolumes(-1, StatsAnalyzerConfig.PeakTimeInterval);
                _dailyVolumesOut = new DailyVolumes(-1, StatsAnalyzerConfig.PeakTimeInterval);
                // The response is created before the direction switch because the switch writes
                // dataset names into its summary pages.
                _response = new BikeTrackReportResponse(request, _dailyVolumesInc, _dailyVolumesOut);
                this.Text = request.ProjectName;

                // Builds the controls; every control used further down, from filterControl1 to the
                // list boxes and labels, exists only after this call.
                InitializeComponent();

                // Inbound and Merge enable incoming only, and Merge leaves the summary dataset
                // name unset. Seperate enables both directions, Outbound enables outgoing only,
                // None enables neither, and any other value falls back to incoming.
                switch (request.DirectionsToAnalyze)
                {
                    case BikeTrackDir.Inbound:
                        _isIncomingAvailable = true;
                        _response.SummaryPageInbound.DatasetName = "Incoming";
                        break;
                    case BikeTrackDir.Merge:
                        _isIncomingAvailable = true;
                        break;
                    case BikeTrackDir.Seperate:
                        _isIncomingAvailable = true;
                        _isOutgoingAvailable = true;
                        _response.SummaryPageInbound.DatasetName = "Incoming";
                        _response.SummaryPageOutbound.DatasetName = "Outgoing";
                        break;
                    case BikeTrackDir.Outbound:
                        _isOutgoingAvailable = true;
                        _response.SummaryPageOutbound.DatasetName = "Outgoing";
                        break;
                    case BikeTrackDir.None:
                        break;
                    default:
                        _isIncomingAvailable = true;
                        break;
                }

                //get the data start and end dates
                if (_isIncomingAvailable && _response.Request.InboundAnalysisSet.NumberOfRecords > 0)
                {
                    // Outbound may overwrite this below, so inbound's filter survives only when
                    // outgoing has no records. Example: inbound 1 Mar–31 Mar and outbound 15
                    // Feb–20 Mar give a range of 15 Feb–31 Mar.
                    filterDataInfo = _response.Request.InboundAnalysisSet.FilterInfo;

                    if (_response.Request.InboundAnalysisSet.GetDataStartDate() < startDate)
                    {
                        startDate = _response.Request.InboundAnalysisSet.GetDataStartDate();
                    }

                    if (_response.Request.InboundAnalysisSet.GetDataEndDate() > endDate)
                    {
                        endDate = _response.Request.InboundAnalysisSet.GetDataEndDate();
                    }
                }

                if (_isOutgoingAvailable && _response.Request.OutboundAnalysisSet.NumberOfRecords > 0)
                {
                    // Runs after the inbound block, so when both directions have records the
                    // outbound filter becomes the shared one.
                    filterDataInfo = _response.Request.OutboundAnalysisSet.FilterInfo;
                    if (_response.Request.OutboundAnalysisSet.GetDataStartDate() < startDate)
                    {
                        startDate = _response.Request.OutboundAnalysisSet.GetDataStartDate();
                    }

                    if (_response.Request.OutboundAnalysisSet.GetDataEndDate() > endDate)
                    {
                        endDate = _response.Request.OutboundAnalysisSet.GetDataEndDate();
                    }

                }

                // Copies the chosen filter into each non-null set, whether or not its direction is
                // enabled, so both directions start from the same filter.
                if (filterDataInfo != null)
                {
                    if (_response.Request.OutboundAnalysisSet != null)
                    {
                        _response.Request.OutboundAnalysisSet.FilterInfo = filterDataInfo;
                    }
                    if (_response.Request.InboundAnalysisSet != null)
                    {
                        _response.Request.InboundAnalysisSet.FilterInfo = filterDataInfo;
                    }

                }

                // The status-record set can widen the range as well, whatever the direction flags
                // are.
                if (_response.Request.StatusDataReportRequest != null)
                {
                    if (_response.Request.StatusDataReportRequest.AnalysisSet.GetDataStartDate() < startDate)
                    {
                        startDate = _response.Request.StatusDataReportRequest.AnalysisSet.GetDataStartDate();
                    }

                    if (_response.Request.StatusDataReportRequest.AnalysisSet.GetDataEndDate() > endDate)
                    {
                        endDate = _response.Request.StatusDataReportRequest.AnalysisSet.GetDataEndDate();
                    }
                }


                if (request.IsMPH) { SpeedUnit = "mph"; } else { SpeedUnit = "km/h"; };

                // Must exist before ConfigureLanesAndGroups appends to it, and must be filled
                // before BuildCube reads it two steps later.
                m_checkedLanes = new List<Int32>();
                m_bFormLoaded = false;
                ConfigureLanesAndGroups();

                // Receives the shared filter, which may be null, together with the combined date
                // range of all data sets.
                filterControl1.InitializeFilterControl(this.filterDataInfo, startDate, endDate, ProjectType.BikeTrack);
                // From here on, each ApplyFilter event from the control runs fd_ApplyFilter.
                filterControl1.ApplyFilter += fd_ApplyFilter;

                // BuildShowHideList and BuildCube run after ConfigureLanesAndGroups, since
                // BuildCube needs the checked lane numbers that it collected.
                BuildShowHideList();
                BuildCube();

                if (_isIncomingAvailable == true)
                {
                    // The compare-weeks list starts visible but disabled, with extended
                    // multi-selection so that several weeks can be picked.
                    listBoxCmpWkVolInc.Visible = true;
                    listBoxCmpWkVolInc.Enabled = false;
                    listBoxCmpWkVolInc.SelectionMode = SelectionMode.MultiExtended;

                }

                if (_isOutgoingAvailable == true)
                {
                    listBoxCmpWkVolOut.Visible = true;
                    listBoxCmpWkVolOut.Enabled = false;
                    listBoxCmpWkVolOut.SelectionMode = SelectionMode.MultiExtended;
                }

                // These run before the SelectedIndex assignments below, which depend on the
                // resulting Items.Count.
                genWeekListBox();
                genMonthlyListBox();
                tabControl.SelectedTabPageIndex = 0;

                // Opens sub-tab 1 of the first available direction; when incoming is not
                // available, the outgoing tab control is set even if outgoing is unavailable too.
                if (_isIncomingAvailable)
                {
                    tabControlIncoming.SelectedTabPageIndex = 1;

                }
                else
                {
                    tabControlOutgoing.SelectedTabPageIndex = 1;

                }


                if (_isIncomingAvailable)
                {
                    // Setting SelectedIndex to 0 on an empty ListBox throws
                    // ArgumentOutOfRangeException, so each list is selected only when it has
                    // items.
                    if (listBoxSelectWeekInc.Items.Count > 0)
                    {
                        listBoxSelectWeekInc.SelectedIndex = 0;
                    }

                    if (listBoxVolChartSelectWeekInc.Items.Count > 0)
                    {
                        listBoxVolChartSelectWeekInc.SelectedIndex = 0;
                    }

                    if (listBoxSelectMonthInc.Items.Count > 0)
                    {
                        listBoxSelectMonthInc.SelectedIndex = 0;
                    }

                    // A chained assignment copies the inbound dataset name onto all four incoming
                    // location labels.
                    labelLocationWeeklyInc.Text = labelLocationWeeklyVolsInc.Text = labelLocationDailyVolChartInc.Text = labelLocationMonthlyInc.Text = _response.Request.InboundAnalysisSet.DataSetName;

                    labelProjectWeeklyInc.Text = labelProjectChartVolsInc.Text = labelProjectDailyVolChartInc.Text = labelProjectMonthlyInc.Text = _response.Request.ProjectName;

                }

                if (_isOutgoingAvailable)
                {
                    if (listBoxSelectWeekOut.Items.Count > 0)
                    {
                        listBoxSelectWeekOut.SelectedIndex = 0;
                    }

                    if (listBoxVolChartSelectWeekOut.Items.Count > 0)
                    {
                        listBoxVolChartSelectWeekOut.SelectedIndex = 0;
                    }

                    if (listBoxSelectMonthOut.Items.Count > 0)
                    {
                        listBoxSelectMonthOut.SelectedIndex = 0;
                    }

                    // Outgoing counterpart of the incoming label setup, using the outbound dataset
                    // name and the project name.
                    labelLocationWeeklyOut.Text = labelLocationWeeklyVolsOut.Text = labelLocationDailyVolChartOut.Text = labelLocationMonthlyOut.Text = _response.Request.OutboundAnalysisSet.DataSetName;

                    labelProjectWeeklyOut.Text = labelProjectChartVolsOut.Text = labelProjectDailyVolChartOut.Text = labelProjectMonthlyOut.Text = _response.Request.ProjectName;

                }
            }
        }

        /// <summary>
        /// Saves the filter for the project, re-filters each available set, rebuilds the monthly
        /// then weekly cubes and their views, refreshes the charts, and regenerates the report
        /// unless generation is already flagged. The raw-data view is filtered last. Each
        /// matchingRecordCount result is overwritten or ignored.
        /// </summary>
        private void fd_ApplyFilter(FilterDataInfo info)
        {
            int matchingRecordCount;
            var projectId = _response.Request.Project.Id;

            // The filter is stored under the project id before any recalculation, so it is saved
            // even if a later step throws.
            SQLiteDAL.Instance.UpdateFilterDataInfo(projectId, info);

            //re-run statistics calculation based on new filtering
            if (_isIncomingAvailable)
            {
                _response.Request.InboundAnalysisSet.DoApplyFilter(info, out matchingRecordCount);
            }

            if (_isOutgoingAvailable)
            {
                _response.Request.OutboundAnalysisSet.DoApplyFilter(info, out matchingRecordCount);
            }

            #region Monthly

            // The cube is recalculated once for both directions, before either monthly view is
            // updated; UpdateMonthly(true) is the incoming view and false the outgoing one.
            RecalculateMonthlyCube();

            if (_isIncomingAvailable)
            {
                UpdateMonthly(true);
            }

            if (_isOutgoingAvailable)
            {
                UpdateMonthly(false);
            }

            #endregion Monthly

            #region  Weekly

            // Same pattern as the monthly block: rebuild the weekly cube first, then update each
            // available direction's weekly view.
            RecalculateWeeklyCube();

            if (_isIncomingAvailable)
            {
                UpdateWeekly(true);
            }

            if (_isOutgoingAvailable)
            {
                UpdateWeekly(false);
            }

            #endregion Weekly

            RefreshCharts();

            // Skips regeneration while isGeneratingReportInThread is set, so only one report
            // thread is started from here.
            if (!isGeneratingReportInThread)
            {
                genReportInThread();//regenerate the analysis report at the 1st tab
            }

            // The raw-data control may still be null here; when it exists, it is filtered with the
            // same info.
            if (_rawDataControl != null)
            {
                _rawDataControl.DoApplyFilter(info, out matchingRecordCount);
            }
        }

        /// <summary>
        /// Lane groups with a non-empty Lanes string become groups. Their lane strings are joined
        /// with commas and spaces are removed. Example: groups "1, 2" and "5" give "1,2,5", so of
        /// lanes 1–6 only 3, 4 and 6 stay ungrouped. With no groups, the split yields one empty
        /// token and every lane stays ungrouped.
        /// </summary>
        private void ConfigureLanesAndGroups()
        {
            //populate the list of lanes and lanegroups
            //sift the set of all lane configurations into a list of lanes not in a group (singles) and a list of groups (vectors)
            m_llc = new List<LaneConfiguration>(); //singles
            m_llg = new List<LaneGroup>();         //vectors

            //add the vectors
            String lank = string.Empty;
            foreach (LaneGroup lg in _response.Request.LaneGroups)
            {
                if (!string.IsNullOrEmpty(lg.Lanes))
                {
                    m_llg.Add(lg);
                    if (String.IsNullOrEmpty(lank)) { lank = lg.Lanes; } else { lank = lank + "," + lg.Lanes; }
                }
            }
            //strip whitespace
            while (lank.Contains(" ")) lank = lank.Replace(" ", string.Empty);

            // Tokens are compared with LaneNo.ToString(), so only exact decimal text matches; a
            // token such as "01" would not exclude lane 1.
            List<String> tmps = new List<String>(lank.Split(new Char[] { ',' }));
            //add the singles
            foreach (LaneConfiguration lc in _response.Request.LaneConfiguration)
            {
                if (!(tmps.Contains(lc.LaneNo.ToString())))
                {
                    m_llc.Add(lc);
                }
            }

            //setup the Lanes and Groups table
            foreach (LaneConfiguration lc in m_llc) { clbLanesAndGroups.Items.Add(lc, true); m_checkedLanes.Add(lc.LaneNo); }
            // Every item is added already checked, ungrouped lanes first and then groups, and
            // m_checkedLanes is filled in the same order.
            foreach (LaneGroup lg in m_llg) { clbLanesAndGroups.Items.Add(lg, true); foreach (int l in lg.LanesNums) { m_checkedLanes.Add(l); } }

        }
        
        /// <summary>
        /// Repeats the lane/group split of ConfigureLanesAndGroups into local lists, then rebuilds
        /// the key list, the show flags and both name maps from scratch. Example: ungrouped lane
        /// "3" and an unnamed group 2 give keys "3" and "G2", with m_nameMap["G2"] = "G2".
        /// </summary>
        private void BuildShowHideList()
        {
            var llc = new List<LaneConfiguration>(); //singles
            var llg = new List<LaneGroup>();         //vectors

            //add the vectors
            string lank = string.Empty;
            foreach (LaneGroup lg in _response.Request.LaneGroups)
            {
                if (!string.IsNullOrEmpty(lg.Lanes))
                {
                    llg.Add(lg);
                    if (String.IsNullOrEmpty(lank)) { lank = lg.Lanes; } else { lank = lank + "," + lg.Lanes; }
                }
            }
            //strip whitespace
            while (lank.Contains(" ")) lank = lank.Replace(" ", string.Empty);

            List<String> tmps = new List<String>(lank.Split(new Char[] { ',' }));
            //add the singles
            foreach (LaneConfiguration lc in _response.Request.LaneConfiguration)
            {
                if (!(tmps.Contains(lc.LaneNo.ToString())))
                {
                    llc.Add(lc);
                }
            }


            // All four collections are replaced rather than cleared, so calling this again
            // discards any earlier show/hide state.
            m_hideShowList = new List<String>();
            m_showList = new List<Boolean>();

            m_nameMap = new Dictionary<String, String>();
            m_displayNameMap = new Dictionary<String, String>();

            foreach (LaneConfiguration lc in llc)
            {
                m_hideShowList.Add(lc.NoStr);
                m_showList.Add(true);

                // The dictionaries are written with the indexer, so a repeated key overwrites its
                // earlier name, while m_hideShowList would hold that key twice.
                m_nameMap[lc.NoStr] = lc.NoStr;
                m_displayNameMap[lc.NoStr] = lc.LaneName;
            }
            foreach (LaneGroup lgk in llg)
            {
                // The group key is "G" plus the group number, for example "G7" for group 7, which
                // keeps group keys apart from plain lane numbers.
                String lg = "G" + lgk.GroupNumber.ToString();
                m_hideShowList.Add(lg);
                m_showList.Add(true);

                if (string.IsNullOrEmpty(lgk.GroupName))
                {
                    m_nameMap[lg] = lg;
                    m_displayNameMap[lg] = lgk.GroupName;
                }
                else
                {
                    m_nameMap[lg] = lgk.GroupName;
                    m_displayNameMap[lg] = lgk.GroupName;
                }
            }

        }

        /// <summary>
        /// Each direction builds its cube only when it is available and its set is non-null, using
        /// the checked lane numbers; the result goes into the DailyVolumes object that the response
        /// also holds.
        /// </summary>
        private void BuildCube()
        {
            if (_isIncomingAvailable && _response.Request.InboundAnalysisSet != null)
            {
                _response.Request.InboundAnalysisSet.BuildCube(m_checkedLanes, _dailyVolumesInc);
            }

            if (_isOutgoingAvailable && _response.Request.OutboundAnalysisSet != null)
            {
                _response.Request.OutboundAnalysisSet.BuildCube(m_checkedLanes, _dailyVolumesOut);
            }
        }
    }
}
