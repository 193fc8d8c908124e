using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.Core;
using BelsaRio.DAL;
using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Components.ChartControls;
using BelsaRio.StatsAnalyzer.Components.RawData;
using Khendys.Controls;
using ValueType = BelsaRio.Models.ValueType;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SpeedLaneReportForm : Form
    {
        public string SpeedUnit { get; set; }

        private SpeedLaneReportResponse _response;
        private DailyVolumes _dailyVolumes;
        private List<String> m_hideShowList;
        private List<Boolean> m_showList;
        private Dictionary<String, String> m_nameMap;
        private Dictionary<String, String> m_displayNameMap;

        List<LaneConfiguration> m_llc;       //list of LaneConfiguration objects for this report
        List<LaneGroup> m_llg;               //list of LaneGroup objects for this report
        Boolean m_bFormLoaded;               //flag to indicate to event handlers that the form has been constructed
        List<Int32> m_checkedLanes;
        List<Int32> m_checkedVehicleClasses; // one 1/0 flag per vehicle class
        Thread report_thd;
        // Set by the report thread once the lane bins are sorted.
        ManualResetEvent _event = new ManualResetEvent(false);

        private SpeedLanePercentileSpeedChartControl _percentileSpeedChart = null;
        private SpeedLaneHistogramChartControl _histogramChart = null;
        private SpeedLaneScatterChartControl _laneScatterChart = null;
        private SpeedLaneCountsScatterControl _countsScatterControl = null;
        private ViewRawSpeedLaneControl _rawDataControl = null;

        public SpeedLaneReportForm(SpeedLaneReportRequest request)
        {
            using (HRLog.Log.InfoCall())
            {
                _dailyVolumes = new DailyVolumes(-1, StatsAnalyzerConfig.PeakTimeInterval);
                _response = new SpeedLaneReportResponse(request, _dailyVolumes);
                this.Text = request.ProjectName;

                // Every access to a control must come after this call.
                InitializeComponent();

                SpeedUnit = request.IsMPH ? "mph" : "km/h";
                m_checkedLanes = new List<Int32>();
                // Every class starts checked, as the class list does.
                m_checkedVehicleClasses = request.VehicleClasses.Select(vc => 1).ToList();
                m_bFormLoaded = false;
                ConfigureLanesAndGroups();
                BuildShowHideList();

                // The cubes classify by the upper length limit of each class.
                request.AnalysisSet.BuildCube(m_checkedVehicleClasses, request.VehicleClasses.Select(vc => vc.SizeLimit).ToList(), m_checkedLanes, _dailyVolumes);

                filterControl1.InitializeFilterControl(request.AnalysisSet.FilterInfo, request.AnalysisSet.GetDataStartDate(), request.AnalysisSet.GetDataEndDate(), ProjectType.CrossFire);
                filterControl1.ApplyFilter += fd_ApplyFilter;

                listBoxCmpWkVol.Enabled = false;
                listBoxCmpWkVol.SelectionMode = SelectionMode.MultiExtended;
                genWeekListBox();
                genMonthlyListBox();
                tabControl.SelectedTabPageIndex = 0;
                listBoxSelectWeek.SelectedIndex = 0;
                listBoxVolChartSelectWeek.SelectedIndex = 0;
                listBoxSelectMonth.SelectedIndex = 0;

                labelLocationWeekly.Text = labelLocationWeeklyVols.Text = labelLocationDailyVolChart.Text = labelLocationMonthly.Text = request.DataSetName;
                labelProjectWeekly.Text = labelProjectChartVols.Text = labelProjectDailyVolChart.Text = labelProjectMonthly.Text = request.ProjectName;
            }
        }

        /// <summary>
        /// Mondays from the Monday on or before the first data day to the last data day, in every
        /// week list; the first data day alone when the range is empty.
        /// </summary>
        private void genWeekListBox()
        {
            DateTime startDate = _response.Request.AnalysisSet.GetDataStartDate();
            DateTime stopDate = _response.Request.AnalysisSet.GetDataEndDate();
            ListBox[] lists = { listBoxSelectWeek, listBoxVolChartSelectWeek, listBoxDailyVolChartSelectWeek, listBoxCmpWkVol };
            for (DateTime dt = startDate.Date; dt <= stopDate; dt = dt.AddDays(7))
            {
                while (dt.DayOfWeek != DayOfWeek.Monday)
                {
                    dt = dt.AddDays(-1); //Back to monday
                }
                foreach (ListBox list in lists)
                    list.Items.Add(dt.Date);
            }
            if (listBoxSelectWeek.Items.Count == 0)
            {
                foreach (ListBox list in lists)
                    list.Items.Add(startDate);
            }
        }

        /// <summary>
        /// The first entry is the first data day, every later one the 1st of a month up to the
        /// last data day.
        /// </summary>
        private void genMonthlyListBox()
        {
            DateTime startDate = _response.Request.AnalysisSet.GetDataStartDate();
            DateTime stopDate = _response.Request.AnalysisSet.GetDataEndDate();
            listBoxSelectMonth.SelectionMode = SelectionMode.One;
            listBoxSelectMonth.Items.Add(new ItemObject(startDate.ToString("MMMM"), startDate.Date));
            for (var month = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1); month <= stopDate; month = month.AddMonths(1))
            {
                listBoxSelectMonth.Items.Add(new ItemObject(month.ToString("MMMM"), month.Date));
            }
        }

        /// <summary>
        /// Parallel lists in the order of clbLanesAndGroups (singles, then groups): the key of
        /// each item, whether it is shown, and its chart and display names. Group keys are "G" and
        /// the group number.
        /// </summary>
        private void BuildShowHideList()
        {
            m_hideShowList = new List<String>();
            m_showList = new List<Boolean>();
            m_nameMap = new Dictionary<String, String>();
            m_displayNameMap = new Dictionary<String, String>();
            foreach (LaneConfiguration lc in m_llc)
            {
                m_hideShowList.Add(lc.NoStr);
                m_showList.Add(true);
                m_nameMap[lc.NoStr] = lc.NoStr;
                m_displayNameMap[lc.NoStr] = lc.LaneName;
            }
            foreach (LaneGroup lg in m_llg)
            {
                string key = "G" + lg.GroupNumber.ToString();
                m_hideShowList.Add(key);
                m_showList.Add(true);
                m_nameMap[key] = string.IsNullOrEmpty(lg.GroupName) ? key : lg.GroupName;
                m_displayNameMap[key] = lg.GroupName;
            }
        }

        /// <summary>
        /// Saves the filter for the project, refilters the set, then rebuilds the cubes, grids,
        /// charts, report and raw data view from it.
        /// </summary>
        private void fd_ApplyFilter(FilterDataInfo info)
        {
            int matchingRecordCount;
            SQLiteDAL.Instance.UpdateFilterDataInfo(_response.Request.Project.Id, info);
            _response.Request.AnalysisSet.DoApplyFilter(info, out matchingRecordCount);

            RecalculateMonthlyCube();
            UpdateMonthly();
            RecalculateWeeklyCube();
            UpdateWeekly();
            RefreshCharts();

            // A new report thread is started only when none is already generating.
            if (report_thd == null)
            {
                genReportInThread();
            }
            if (_rawDataControl != null)
            {
                _rawDataControl.DoApplyFilter(info, out matchingRecordCount);
            }
        }

        /// <summary>
        /// Rebuilds the cube for the checked vehicle classes and lanes, with its report numbers.
        /// </summary>
        private void RecalculateMonthlyCube()
        {
            _response.Request.AnalysisSet.MonthlyCube.BuildCubeNoConfig(m_checkedVehicleClasses, m_checkedLanes);
            _response.Request.AnalysisSet.MonthlyCube.BuildReportNumbers();
        }

        private void RecalculateWeeklyCube()
        {
            _response.Request.AnalysisSet.WeeklyCube.BuildCubeNoConfig(m_checkedVehicleClasses, m_checkedLanes);
            _response.Request.AnalysisSet.WeeklyCube.BuildReportNumbers();
        }

        /// <summary>
        /// One 1/0 flag per item of the list, in item order.
        /// </summary>
        private void updateListBoxes(CheckedListBox list, List<int> flags)
        {
            flags.Clear();
            for (int i = 0; i < list.Items.Count; i++)
            {
                flags.Add(list.GetItemChecked(i) ? 1 : 0);
            }
        }

        private void updateWeekelyData(ValueType vt)
        {
            genWeeklyData(dataGridWeeklyView, (DateTime)listBoxSelectWeek.SelectedItem, vt);
        }

        private void genWeeklyData(DataGridView grid, DateTime startdate, ValueType vt)
        {
            BikeTrackReportForm.genWeeklyData(grid, startdate, vt, m_checkedLanes, _response.Request.AnalysisSet.WeeklyCube.GetWeeklyNumber,
                labelWeeklyCntsWeek, labelWeeklyTotal, "Vehicles");
        }

        private void genMonthlyData(DateTime month, ValueType vt, DataGridView grid, List<int> checkedLanes)
        {
            BikeTrackReportForm.genMonthlyData(month, vt, grid, checkedLanes, _response.Request.AnalysisSet.MonthlyCube.GetMonthlyNumber);
        }

        private void genChartDailyVols(DateTime week)
        {
            BikeTrackReportForm.genChartDailyVols(week, dataGridWeeklyView, dgv => genWeeklyData(dgv, week, ValueType.LaneCount),
                chartDailyVols, labelDailyChartTotalVol, _response.Request.DataSetName, _response.Request.Project);
        }

        /// <summary>
        /// The week of the weekly grid is drawn first; with comparison on, each selected week is
        /// added to it.
        /// </summary>
        private void updateChartAvgWeekdayVols(bool enableCmp)
        {
            PopulateWeeklyChart((DateTime)listBoxSelectWeek.SelectedItem, false);
            if (enableCmp)
            {
                foreach (var item in listBoxCmpWkVol.SelectedItems)
                {
                    PopulateWeeklyChart((DateTime)item, true);
                }
            }
        }

        // The week lists, as BikeTrackReportForm's same-named handlers: the three week lists keep one index.
        private void listBoxSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bFormLoaded)
                UpdateWeekly();
        }

        private void listBoxVolChartSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bFormLoaded)
            {
                listBoxDailyVolChartSelectWeek.SelectedIndex = listBoxSelectWeek.SelectedIndex = listBoxVolChartSelectWeek.SelectedIndex;
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVol.Checked);
            }
        }

        private void listBoxDailyVolChartSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bFormLoaded)
            {
                listBoxSelectWeek.SelectedIndex = listBoxVolChartSelectWeek.SelectedIndex = listBoxDailyVolChartSelectWeek.SelectedIndex;
                genChartDailyVols((DateTime)listBoxSelectWeek.SelectedItem);
            }
        }

        private void listBoxCmpWkVol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bFormLoaded)
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVol.Checked);
        }

        private void checkBoxEnCmpWkVol_CheckedChanged(object sender, EventArgs e)
        {
            listBoxCmpWkVol.Enabled = checkBoxEnCmpWkVol.Checked;
            updateChartAvgWeekdayVols(checkBoxEnCmpWkVol.Checked);
        }

        private int SortBinRowByStart(BinRow a, BinRow b)
        {
            return a.Start.CompareTo(b.Start);
        }

        /// <summary>
        /// Text is inserted only when called off the UI thread, as the report thread does.
        /// </summary>
        void InsertTextWithInvokeInRichTextBox(string str, Font fnt, RtfColor color)
        {
            if (String.IsNullOrEmpty(str))
                return;
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { exRichTextBox1.InsertTextAsRtf(str, fnt, color); exRichTextBox1.ScrollToCaret(); }));
            }
        }

        void InsertTextWithInvokeInRichTextBox(string str, Font fnt, RtfColor color, RtfColor bkColor)
        {
            if (String.IsNullOrEmpty(str))
                return;
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { exRichTextBox1.InsertTextAsRtf(str, fnt, color, bkColor); exRichTextBox1.ScrollToCaret(); }));
            }
        }

        void AddLine(string s, Font f, RtfColor c)
        {
            InsertTextWithInvokeInRichTextBox(s + Environment.NewLine, f, c);
        }

        void AddLine(string s, RtfColor c)
        {
            AddLine(s, new Font("Times New Roman", 12), c);
        }

        void AddLine(string s)
        {
            AddLine(s, new Font("Times New Roman", 12), RtfColor.Blue);
        }

        /// <summary>
        /// Copies the visible grid as data and the visible chart as an image; when several are
        /// visible, the last one checked wins.
        /// </summary>
        public void copyToClipboard()
        {
            DataObject d = null;
            Image i = null;
            foreach (DataGridView grid in new[] { dataGridWeeklyView, dataGridMonthlyAvgs })
            {
                if (grid.Visible)
                {
                    grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                    grid.SelectAll();
                    d = grid.GetClipboardContent();
                    grid.ClearSelection();
                }
            }
            if (chartAvgWeeklyVols.Visible)
                i = chartAvgWeeklyVols.GetChartBitmap();
            if (chartDailyVols.Visible)
                i = chartDailyVols.GetChartBitmap();
            if (_percentileSpeedChart != null && _percentileSpeedChart.Visible)
                i = _percentileSpeedChart.GetChartBitmap();
            if (_histogramChart != null && _histogramChart.Visible)
                i = _histogramChart.GetChartBitmap();
            if (_countsScatterControl != null && _countsScatterControl.Visible)
                i = _countsScatterControl.GetChartBitmap();
            if (_laneScatterChart != null && _laneScatterChart.Visible)
                i = _laneScatterChart.GetChartBitmap();
            if (_rawDataControl != null && _rawDataControl.Visible)
                d = _rawDataControl.GetClipboardContent();

            if (d != null)
                Clipboard.SetDataObject(d, true);
            if (i != null)
                Clipboard.SetImage(i);
        }
    }
}
