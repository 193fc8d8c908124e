using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BelsaRio.Core;
using BelsaRio.DAL;
using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Controllers;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models.Reports;

namespace BelsaRio.StatsAnalyzer
{
    public partial class reportFormNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// A direction is shown only when its set holds vehicles, the same test the analysis uses.
        /// The filter control spans the data of both directions and of the status data.
        /// </summary>
        public reportFormNew(HistogramReportRequest request)
        {
            _request = request;
            _inbound = request.InboundAnalysisSet != null && request.InboundAnalysisSet.NumVehicles > 0;
            _outbound = request.OutboundAnalysisSet != null && request.OutboundAnalysisSet.NumVehicles > 0;

            InitializeComponent();
            this.Text = request.ProjectName;

            var startDate = DateTime.MaxValue;
            var endDate = DateTime.MinValue;
            FilterDataInfo filterInfo = null;
            foreach (AnalysisSet set in new AnalysisSet[] { _inbound ? request.InboundAnalysisSet : null, _outbound ? request.OutboundAnalysisSet : null,
                request.StatusDataReportRequest != null ? request.StatusDataReportRequest.AnalysisSet : null })
            {
                if (set == null)
                    continue;
                if (set.GetDataStartDate() < startDate)
                    startDate = set.GetDataStartDate();
                if (set.GetDataEndDate() > endDate)
                    endDate = set.GetDataEndDate();
                if (filterInfo == null && !(set is StatusDataAnalysisSet))
                    filterInfo = set.FilterInfo;
            }
            filterControl1.InitializeFilterControl(filterInfo, startDate, endDate, ProjectType.RMS);
            filterControl1.ApplyFilter += fd_ApplyFilter;
            filterControl1.ApplyButton.Click += applyButton_Click;

            // Adding checked items raises ItemCheck, which must not re-run the analysis here.
            clbVehicleClasses.ItemCheck -= ClbVehicleClasses_ItemCheck;
            clbVehicleClasses.Items.Add(CodeStrings.HARD_VEH_SM, true);
            clbVehicleClasses.Items.Add(CodeStrings.HARD_VEH_MED, true);
            clbVehicleClasses.Items.Add(CodeStrings.HARD_VEH_LG, true);
            clbVehicleClasses.ItemCheck += ClbVehicleClasses_ItemCheck;

            if (_inbound)
            {
                labelProjectWeekly.Text = labelProjectMonthly.Text = labelProjectChartVols.Text = labelProjectChartsSpeeds.Text = labelProjectDailyVolChart.Text = request.ProjectName;
                labelLocationWeekly.Text = labelLocationMonthly.Text = labelLocationWeeklyVols.Text = labelLocationWeeklyChartSpeeds.Text = labelLocationDailyVolChart.Text = request.InboundAnalysisSet.DataSetName;
                labelProjectNotesWeekly.Text = labelProjectNotesMonthly.Text = labelInboundProjectNotesWeeklyVolumes.Text = labelInboundProjectNotesWeeklySpeeds.Text = labelInboundProjectNotesDailyVolumes.Text = request.Project.ProjectNotes;
            }
            if (_outbound)
            {
                labelOutboundProjectWeekly.Text = labelOutboundProjectMonthly.Text = labelOutboundProjectWeeklyVolumes.Text = labelOutboundProjectWeeklySpeeds.Text = labelOutboundProjectDailyVolumes.Text = request.ProjectName;
                labelOutboundLocationWeekly.Text = labelOutboundLocationMonthly.Text = labelOutboundLocationWeeklyVolumes.Text = labelOutboundLocationWeeklySpeeds.Text = labelOutboundLocationDailyVolumes.Text = request.OutboundAnalysisSet.DataSetName;
                labelOutboundProjectNotesWeekly.Text = labelOutboundProjectNotesMonthly.Text = labelOutboundProjectNotesWeeklyVolumes.Text = labelOutboundProjectNotesWeeklySpeeds.Text = labelOutboundProjectNotesDailyVolumes.Text = request.Project.ProjectNotes;
            }

            if (request.DoAnalysis)
            {
                genWeekListBox();
                genMonthlyListBox();
            }
        }

        /// <summary>
        /// Ctrl+H for CityOfFenbedex: the first-full-day figures of both directions, tab separated,
        /// on the clipboard.
        /// </summary>
        private void copyToClipboardForFirstFullDay()
        {
            CityOfFenbedexMacro(_inbound, _outbound);
        }

        /// <summary>
        /// Saves the filter for the project and re-runs the analysis of the shown directions with it.
        /// </summary>
        private void fd_ApplyFilter(FilterDataInfo info)
        {
            SQLiteDAL.Instance.UpdateFilterDataInfo(_request.Project.Id, info);
            ReanalyzeAndRefresh(info);
        }

        /// <summary>
        /// ItemCheck fires before the list applies the new state, so the changed item's flag comes
        /// from e.NewValue and the others from their current state.
        /// </summary>
        private void ClbVehicleClasses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            _checkedVehicleClasses = new List<int>();
            for (int i = 0; i < clbVehicleClasses.Items.Count; i++)
            {
                bool isChecked = (i == e.Index) ? e.NewValue == CheckState.Checked : clbVehicleClasses.GetItemChecked(i);
                _checkedVehicleClasses.Add(isChecked ? 1 : 0);
            }
            // Disabled until the report thread has rewritten the reports.
            clbVehicleClasses.Enabled = false;
            HistogramAnalysisSet shown = _inbound ? _request.InboundAnalysisSet : _request.OutboundAnalysisSet;
            ReanalyzeAndRefresh(shown != null ? shown.FilterInfo : null);
        }

        /// <summary>
        /// Filters each shown set by the filter and the checked vehicle classes, redoes the analysis
        /// steps the report is built from, then refills the week and month lists (which redraws the
        /// grids) and the text reports. The report thread enables the class list again.
        /// </summary>
        private void ReanalyzeAndRefresh(FilterDataInfo info)
        {
            using (new CWaitCursor())
            {
                int removedVehicles;
                foreach (HistogramAnalysisSet set in new[] { _inbound ? _request.InboundAnalysisSet : null, _outbound ? _request.OutboundAnalysisSet : null })
                {
                    if (set == null)
                        continue;
                    set.DoApplyFilter(info, _checkedVehicleClasses, out removedVehicles);
                    set.CalculateFirstFullDay();
                    set.GenerateWeeklyData(false);
                    set.GenerateMonthlyData(false);
                    set.ExportReportToExcel();
                    set.PerformVehicleClassBining();
                }
                if (_inbound && _outbound && _request.InboundAnalysisSet.TallyReport != null && _request.OutboundAnalysisSet.TallyReport != null)
                {
                    _request.InboundAnalysisSet.TallyReport.AddOutgoingTally(_request.OutboundAnalysisSet.TallyReport);
                    _request.OutboundAnalysisSet.TallyReport.AddIncomingTally(_request.InboundAnalysisSet.TallyReport);
                }
                genWeekListBox();
                genMonthlyListBox();
                updateShownChartTabPage();
                genReportInThread();
            }
        }

        /// <summary>
        /// Puts the charts of each shown direction and the analysis pages into one tabbed viewer.
        /// Any failure is logged and no viewer is shown.
        /// </summary>
        private void exportButton_Click(object sender, EventArgs e)
        {
            using (new CWaitCursor())
            {
                try
                {
                    var reports = new Dictionary<string, XtraReportContainer>();
                    if (_inbound)
                        AddExportReports(reports, true);
                    if (_outbound)
                        AddExportReports(reports, false);
                    var otherImages = new Dictionary<string, Image>();
                    if (_chartStatusRecordsControl != null)
                        otherImages["Vin Ambient Temp"] = _chartStatusRecordsControl.GetChartBitmap();
                    if (_GPSLocationMap != null)
                        otherImages["GPS Location"] = _GPSLocationMap.GetBitmapImageOfGmap();
                    foreach (var report in new HistogramReportDataExport(null, otherImages, _request.Project).PerformForegroundProcessing(string.Empty))
                        reports[report.Key] = report.Value;

                    new TabbedReportViewerLite(_request.ProjectName, reports).Show();
                }
                catch (Exception ex)
                {
                    HRLog.Log.Error(string.Format("reportFormNew.exportButton_Click: Exception'{0}' trace={1}", ex.Message, ex.StackTrace));
                }
            }
        }

        /// <summary>
        /// Adds the analysis pages of one direction and an image page per chart it shows. With both
        /// directions shown, the keys carry the dataset name.
        /// </summary>
        private void AddExportReports(Dictionary<string, XtraReportContainer> reports, bool incoming)
        {
            HistogramAnalysisSet set = incoming ? _request.InboundAnalysisSet : _request.OutboundAnalysisSet;
            var images = new Dictionary<string, Image>();
            if (_request.DoAnalysis)
            {
                images["WeeklyVolumeChart"] = (incoming ? incomingChartAvgWeeklyVols : outgoingChartAvgWeeklyVols).GetChartBitmap();
                images["DailyVolumeChart"] = (incoming ? incomingChartDailyVols : outgoingChartDailyVols).GetChartBitmap();
                images["WeeklySpeedChart"] = (incoming ? incomingChartAvgWeeklySpeeds : outgoingChartAvgWeeklySpeeds).GetChartBitmap();
            }
            var speedScatter = incoming ? _incomingSpeedScatterChartControl : _outgoingSpeedScatterChartControl;
            var countScatter = incoming ? _incomingCountScatterControl : _outgoingCountScatterControl;
            var volumeBySpeed = incoming ? _incomingVolumeBySpeedHistogramControl : _outgoingVolumeBySpeedHistogramControl;
            var percentileSpeed = incoming ? _incomingChartPercentileSpeedControl : _outgoingChartPercentileSpeedControl;
            if (speedScatter != null)
                images[StringResources.STR_AverageSpeedChart] = speedScatter.GetChartBitmap();
            if (countScatter != null)
                images[StringResources.STR_Vehicle_Volumes_Chart] = countScatter.GetChartBitmap();
            if (volumeBySpeed != null)
                images["Volume By Speed Histogram"] = volumeBySpeed.GetChartBitmap();
            if (percentileSpeed != null)
                images["Chart Percentile Speed"] = percentileSpeed.GetChartBitmap();

            foreach (var report in new HistogramReportDataExport(set, images, _request.Project).PerformForegroundProcessing(set.DataSetName))
                reports[_inbound && _outbound ? report.Key + " " + set.DataSetName : report.Key] = report.Value;
        }
    }
}
