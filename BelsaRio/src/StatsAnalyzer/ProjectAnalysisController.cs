/*
 * Loads recorded traffic data for a project into report request objects, optionally analyses it,
 * and then either opens a report window or writes a raw CSV export. Each Load method builds a
 * request, fills its analysis set through a fresh RawDataController.loadDbData call and returns
 * it. The matching Analyze method takes that request and shows the form for it, so a load must
 * come first. Export picks one data kind from the project's counts and checks the row count
 * against the Excel sheet limit. It then hands the analysis set to a per-kind CSV writer, and each
 * writer gets its file path from CreateFolderAndRawDataCSV before filling the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using BelsaRio.StatsAnalyzer.Controllers;
using BelsaRio.Models.Reports;
using BelsaRio.Models;
using System.Windows.Forms;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.DAL;
using TracerX;
using static BelsaRio.Core.HRLog;
using BelsaRio.Models.Configuration;

namespace BelsaRio.StatsAnalyzer
{
    public class ProjectAnalysisController
    {
        private ProjectModel _project;

        public ProjectAnalysisController()
        {
        }

        /// <summary>
        /// Builds or extends a histogram request for one direction. When incomingRequest is null, a
        /// new request is made, named after infos[0], so infos must not be empty. Passing a
        /// returned request back in with the other isIncoming value fills the second slot, leaving
        /// the first slot as it was. The analysis set is rebinned down toward an optimum chart size
        /// before it is attached.
        /// </summary>
        public HistogramReportRequest LoadHistogramData(HistogramReportRequest incomingRequest, ProjectModel project, List<StatsInfo> infos, DateTime startDate, DateTime stopDate, bool isIncoming, bool isMerging)
        {
            using (Log.InfoCall())
            {
                RawDataController rdc = new RawDataController();
                // A caller-supplied request is reused as is, so its DataSetName and IsMerging from
                // an earlier call stay until they are overwritten below.
                HistogramReportRequest lastRequest =
                    incomingRequest == null
                        ? new HistogramReportRequest(project) { DataSetName = infos[0].DatasetName, IsMerging = isMerging }
                        : incomingRequest;

                // loadDbData is cast with as, so a result that is not a HistogramAnalysisSet
                // becomes null here.
                HistogramAnalysisSet analysisSet = rdc.loadDbData(lastRequest, infos, startDate, stopDate) as HistogramAnalysisSet;
                analysisSet.ProjectId = project.Id;
                // A project without a speed limit stores -1.
                analysisSet.SpeedLimit = project.SpeedLimit ?? -1; // This is jank, "SpeedLimit" is used as the VSL sometimes
                analysisSet.SummaryInterval = StatsAnalyzerConfig.ExcelSummaryInterval; // this is likely to prove unsatisfactory
                // df_days is the set's time interval in minutes multiplied by 60, and it is the
                // lower bound for rebinning. An interval of 15 gives 900, so every optimum width
                // of 900 or less stops the loop.
                int df_days = (int)analysisSet.getTimeIntervalMinutes() * 60;
                // don't need more than this number of bins get performance boost from rebinning
                int[] OptimumChartWidth = OptimumChartViews.GetOptimumRebin(analysisSet.NumberOfRecords);
                // Applies the optimum widths in order, each one rebinning the set again. The loop
                // ends at the first width at or below df_days, or at a -1 entry. For example, with
                // widths {3600, 1800, 600, -1} and df_days 900, the set is rebinned to 3600 and
                // then to 1800, and the loop stops at 600.
                for (int re_days_count = 0; re_days_count < OptimumChartWidth.Length; re_days_count++)
                {
                    if (OptimumChartWidth[re_days_count] <= df_days || OptimumChartWidth[re_days_count] == -1)
                        break;
                    analysisSet.rebin(OptimumChartWidth[re_days_count]);
                }

                // -1 is stored as the active view after rebinning.
                analysisSet.ActiveView = -1;

                // The dataset name always comes from the first incoming or outgoing stats info of
                // the project, not from infos, so that list must have at least one entry. The name
                // is written to both the set and the request.
                if (isIncoming)
                {
                    analysisSet.DataSetName = lastRequest.DataSetName = project.IncomingStatsInfo[0].DatasetName;
                    // Merging only renames an incoming set. The set still goes into the inbound
                    // slot.
                    if (isMerging)
                    {
                        analysisSet.DataSetName = lastRequest.DataSetName = "Merged";
                    }
                    lastRequest.InboundAnalysisSet = analysisSet;
                }
                else
                {
                    analysisSet.DataSetName = lastRequest.DataSetName = project.OutgoingStatsInfo[0].DatasetName;
                    lastRequest.OutboundAnalysisSet = analysisSet;
                }
                return lastRequest;
            }

        }
        /// <summary>
        /// Runs the analysis steps on each direction that has vehicles, then links the two tallies
        /// and opens the report. When DoAnalysis is false, the sets are shown exactly as loaded.
        /// The message box appears only when there is no inbound set, no outbound set and no status
        /// request.
        /// </summary>
        public void AnalyzeData(HistogramReportRequest request)
        {
            using (Log.InfoCall())
            {
                // Filters are read fresh from the database for the project on each call. Repeating
                // this call after the filters are changed on the report form therefore reapplies
                // the current settings.
                if (request.DoAnalysis)
                {
                    //first filter the data before anlayzing
                    FilterDataInfo filters = SQLiteDAL.Instance.GetFilterDataInfo(request.Project.Id);
                    //now that everything can dynamically change on the report form, we need to redo these calls presumably after
                    //the user has reset the filters on the report form
                    int removedVehicles = 0;
                    // The order matters: filtering comes first so that first-full-day, weekly,
                    // monthly, Excel and vehicle-class results are all computed from the filtered
                    // vehicles. A set with zero vehicles skips every step but is still passed to
                    // the report.
                    if (request.InboundAnalysisSet != null && request.InboundAnalysisSet.NumVehicles > 0)
                    {
                        // The removed-vehicle count is written into removedVehicles and then not
                        // read. The empty list is passed as a fresh argument on each call.
                        request.InboundAnalysisSet.DoApplyFilter(filters, new List<int>(), out removedVehicles);
                        request.InboundAnalysisSet.CalculateFirstFullDay();
                        request.InboundAnalysisSet.GenerateWeeklyData(false);
                        request.InboundAnalysisSet.GenerateMonthlyData(false);
                        request.InboundAnalysisSet.ExportReportToExcel();

                        request.InboundAnalysisSet.PerformVehicleClassBining(); // This will return if no vehicles or something to that effect
                    }
                    // The outbound steps are the same as the inbound ones and use the same filter
                    // object.
                    if (request.OutboundAnalysisSet != null && request.OutboundAnalysisSet.NumVehicles > 0)
                    {
                        request.OutboundAnalysisSet.DoApplyFilter(filters, new List<int>(), out removedVehicles);
                        request.OutboundAnalysisSet.CalculateFirstFullDay();
                        request.OutboundAnalysisSet.GenerateWeeklyData(false);
                        request.OutboundAnalysisSet.GenerateMonthlyData(false);
                        request.OutboundAnalysisSet.ExportReportToExcel();

                        request.OutboundAnalysisSet.PerformVehicleClassBining(); // This will return if no vehicles or something to that effect
                    }
                    //now send them to the tally
                    if ((request.InboundAnalysisSet != null) && (request.InboundAnalysisSet.TallyReport != null) && (request.OutboundAnalysisSet != null))
                        request.InboundAnalysisSet.TallyReport.AddOutgoingTally(request.OutboundAnalysisSet.TallyReport);
                    if ((request.OutboundAnalysisSet != null) && (request.OutboundAnalysisSet.TallyReport != null) && (request.InboundAnalysisSet != null))
                        request.OutboundAnalysisSet.TallyReport.AddIncomingTally(request.InboundAnalysisSet.TallyReport);
                }
                //show report
                if (request.InboundAnalysisSet != null || request.OutboundAnalysisSet != null || request.StatusDataReportRequest != null)
                {
                    generateReport(request);
                }
                else
                {
                    MessageBox.Show("Unable to load Report Data.  Check Selected Dates", "Check Dates", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        /// <summary>
        /// Opens the main report form maximized. An ArgumentOutOfRangeException thrown while
        /// building or showing the form is turned into an error box. The text comes from the
        /// exception's "UserMessage" data entry when present, otherwise from its Message. Other
        /// exceptions pass through to the caller.
        /// </summary>
        private void generateReport(HistogramReportRequest request)
        {
            using (Log.InfoCall())
            {
                try
                {
                    var report = new reportFormNew(request);
                    report.WindowState = FormWindowState.Maximized;
                    report.Show();
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    var str = string.Empty;
                    if (ex.Data.Contains("UserMessage"))
                    {
                        str = ex.Data["UserMessage"].ToString();
                    }
                    else
                    {
                        str = ex.Message;
                    }
                    MessageBox.Show(str, "Argument Out Of Range Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
        }
        /// <summary>
        /// Builds a lane (CrossFire) request from the first stats info's project, units and dataset
        /// name. The lane configuration and groups are keyed by dataIdForGroupings. Returns null
        /// when statsInfos is null or empty, and no database call is made then.
        /// </summary>
        public CrossFireReportRequest LoadLaneRequest(ProjectModel project, List<StatsInfo> statsInfos, DateTime startDate, DateTime stopDate, int dataIdForGroupings)
        {
            RawDataController rdc = new RawDataController();
            CrossFireReportRequest request = null;
            bool isOneLine = false;

            // The mph flag here is an exact, case-sensitive comparison of the units text with
            // "mph". The speed-lane and export paths use a lowercase comparison instead.
            if (statsInfos != null && statsInfos.Count > 0)
            {
                //get the Lane Configuration click event which is within the Stats Info from Analyzer Main
                List<LaneConfiguration> cfgs = SQLiteDAL.Instance.GetLaneConfiguration(statsInfos[0].ProjectId, dataIdForGroupings, ref isOneLine, statsInfos[0].Units.Equals("mph"));

                //get the Lane Groups click event which is within the Stats Info from Analyzer Main
                List<LaneGroup> groups = SQLiteDAL.Instance.GetLaneGroups(statsInfos[0].ProjectId, dataIdForGroupings, false);
                request = new CrossFireReportRequest(project);
                request.DataSetName = statsInfos[0].DatasetName;
                request.LaneConfiguration = cfgs;
                request.LaneGroups = groups;
                // Configuration and groups are set before loadDbData because the request is passed
                // into it.
                request.AnalysisSet = rdc.loadDbData(request, statsInfos, startDate, stopDate) as LaneAnalysisSet;
            }

            return request;
        }

        /// <summary>
        /// Uses the DataId of the project's first CrossFire stats info as the grouping key, so that
        /// list must not be empty. It then opens the CrossFire form for the loaded request.
        /// </summary>
        public void AnalyzeLaneData(ProjectModel project, List<StatsInfo> statsInfos, DateTime startDate, DateTime stopDate)
        {
            using (Log.InfoCall())
            {

                CrossFireReportRequest request = LoadLaneRequest(project, statsInfos, startDate, stopDate, project.CrossFireStatsInfo[0].DataId);
                AnalyzeLaneData(request, project);
            }
        }
        
        /// <summary>
        /// The window title and name are both set to the project name in brackets followed by the
        /// localized reports title.
        /// </summary>
        public void AnalyzeLaneData(CrossFireReportRequest request, ProjectModel project)
        {
            CrossFireReportForm _CrossFireReportForm = new CrossFireReportForm(request);
            _CrossFireReportForm.Text = _CrossFireReportForm.Name = "[" + project.Name + ":] " + StringResources.reportsTitle;
            _CrossFireReportForm.WindowState = FormWindowState.Maximized;
            _CrossFireReportForm.Show();
        }
        
        /// <summary>
        /// Like the lane loader, but it also loads vehicle class configuration and records whether
        /// the units are mph. Configuration, groups and vehicle classes use project.Id rather than
        /// the stats info's ProjectId. Lane groups are requested with true here, while the
        /// CrossFire loader passes false. Returns null for a null or empty list.
        /// </summary>
        public SpeedLaneReportRequest LoadSpeedLaneData(ProjectModel project, List<StatsInfo> statsInfos, DateTime startDate, DateTime stopDate, int dataIdForGroupings)
        {
            bool isOneLine = false;
            SpeedLaneReportRequest request = null;
            RawDataController rdc = new RawDataController();

            if (statsInfos != null && statsInfos.Count > 0)
            {
                //get the Lane Configuration click event which is within the Stats Info from Analyzer Main
                List<LaneConfiguration> cfgs =
                    SQLiteDAL.Instance.GetLaneConfiguration(
                        project.Id, dataIdForGroupings, ref isOneLine, statsInfos[0].Units
                            .ToLower()
                            .Equals(CodeStrings.HARD_MPH.ToLower())
                    );

                //get the Lane Groups click event which is within the Stats Info from Analyzer Main
                List<LaneGroup> groups = SQLiteDAL.Instance.GetLaneGroups(project.Id, dataIdForGroupings, true);
                // The mph test is repeated for each lookup. The units text is compared lowercase
                // with the lowercased HARD_MPH constant, so "MPH" and "mph" both count.
                List<VehicleRec> vehicleClasses =
                    SQLiteDAL.Instance.GetVehicleConfiguration(
                        project.Id,
                        dataIdForGroupings,
                        statsInfos[0].Units
                            .ToLower()
                            .Equals(CodeStrings.HARD_MPH.ToLower())
                    );

                request = new SpeedLaneReportRequest(project);
                request.DataSetName = statsInfos[0].DatasetName;
                request.LaneConfiguration = cfgs;
                request.LaneGroups = groups;
                request.VehicleClasses = vehicleClasses;
                request.IsMPH =
                    statsInfos[0].Units
                        .ToLower()
                        .Equals(CodeStrings.HARD_MPH.ToLower());

                request.AnalysisSet = rdc.loadDbData(request, statsInfos, startDate, stopDate) as SpeedLaneAnalysisSet;
            }

            return request;
        }
        /// <summary>
        /// Takes the grouping key from the project's first speed-lane stats info, so that list must
        /// not be empty.
        /// </summary>
        public void AnalyzeSpeedLaneData(ProjectModel project, List<StatsInfo> statsInfos, DateTime startDate, DateTime stopDate)
        {
            using (Log.InfoCall())
            {
                SpeedLaneReportRequest request = LoadSpeedLaneData(project, statsInfos, startDate, stopDate, project.SpeedLaneStatsInfo[0].DataId);

                AnalyzeSpeedLaneData(request, project);
            }
        }
        /// <summary>
        /// Shows the speed-lane form only when the loaded set holds at least one record. Otherwise
        /// a plain "0 Records" box is shown. A missing project speed limit becomes -1 on the
        /// request, and the unit label is "MPH" or "KM/H" depending on IsMPH.
        /// </summary>
        public void AnalyzeSpeedLaneData(SpeedLaneReportRequest reportRequest, ProjectModel project)
        {
            if (reportRequest.AnalysisSet.NumberOfRecords > 0)
            {
                reportRequest.SpeedLimit = project.SpeedLimit ?? -1;
                SpeedLaneReportForm _SpeedLaneReportForm = new SpeedLaneReportForm(reportRequest);
                _SpeedLaneReportForm.SpeedUnit = reportRequest.IsMPH ? "MPH" : "KM/H";
                _SpeedLaneReportForm.Show();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("0 Records for this time span.");
            }
        }

        /// <summary>
        /// Loads bike-track data for one direction, both directions separately, or merged. Each
        /// direction's load sees the request's DirectionsToAnalyze as set just before it. After the
        /// loads, the field is set back to the caller's choice, so Seperate ends up stored as
        /// Seperate even though the last load ran as Outbound.
        /// </summary>
        public BikeTrackReportRequest LoadBikeTrackData(ProjectModel project, List<StatsInfo> statsInfos, DateTime startDate, DateTime stopDate, int dataIdForGroupings, BikeTrackDir directionToAnlyze)
        {
            bool isOneLine = false;
            BikeTrackReportRequest request = null;
            RawDataController rdc = new RawDataController();

            if (statsInfos != null && statsInfos.Count > 0)
            {
                //get the Lane Configuration click event which is within the Stats Info from Analyzer Main
                List<LaneConfiguration> cfgs = SQLiteDAL.Instance.GetLaneConfiguration(statsInfos[0].ProjectId, dataIdForGroupings, ref isOneLine, statsInfos[0].Units.Equals("mph"));

                //get the Lane Groups click event which is within the Stats Info from Analyzer Main
                List<LaneGroup> groups = SQLiteDAL.Instance.GetLaneGroups(statsInfos[0].ProjectId, dataIdForGroupings, true);

                request = new BikeTrackReportRequest(project);
                request.DataSetName = statsInfos[0].DatasetName;
                request.LaneConfiguration = cfgs;
                request.LaneGroups = groups;
                request.IsMPH = statsInfos[0].Units.ToLower().Equals(CodeStrings.HARD_MPH.ToLower());

                // Seperate matches both this block and the next, giving two database loads, one
                // per direction, each labelled for its slot.
                if ((directionToAnlyze == BikeTrackDir.Inbound) || (directionToAnlyze == BikeTrackDir.Seperate))
                {
                    request.DirectionsToAnalyze = BikeTrackDir.Inbound;
                    request.InboundAnalysisSet = rdc.loadDbData(request, statsInfos, startDate, stopDate) as BikeTrackAnalysisSet;
                    request.InboundAnalysisSet.DataSetName = "Incoming";
                }
                if ((directionToAnlyze == BikeTrackDir.Outbound) || (directionToAnlyze == BikeTrackDir.Seperate))
                {
                    request.DirectionsToAnalyze = BikeTrackDir.Outbound;
                    request.OutboundAnalysisSet = rdc.loadDbData(request, statsInfos, startDate, stopDate) as BikeTrackAnalysisSet;
                    request.OutboundAnalysisSet.DataSetName = "Outgoing";
                }
                // A merged load goes into the inbound slot with IsMerging set and is labelled
                // "Merged". The outbound slot stays null.
                if (directionToAnlyze == BikeTrackDir.Merge)
                {
                    request.IsMerging = true;
                    request.InboundAnalysisSet = rdc.loadDbData(request, statsInfos, startDate, stopDate) as BikeTrackAnalysisSet;
                    request.InboundAnalysisSet.DataSetName = "Merged";
                }
                request.DirectionsToAnalyze = directionToAnlyze;
            }

            return request;
        }

        /// <summary>
        /// Shows the bike-track form when the request reports at least one record in total.
        /// Otherwise a "0 Records" box is shown.
        /// </summary>
        public void AnalyzeBikeTrackData(BikeTrackReportRequest reportRequest, ProjectModel project)
        {
            if (reportRequest.TotalRecords > 0)
            {
                BikeTrackReportForm _BikeTrackReportForm = new BikeTrackReportForm(reportRequest);
                _BikeTrackReportForm.SpeedUnit = reportRequest.IsMPH ? "MPH" : "KM/H";
                _BikeTrackReportForm.Show();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("0 Records for this time span.");
            }
        }
        
        /// <summary>
        /// Builds a status-data request named after the first stats info, with merging off. Returns
        /// null for an empty list, and statsInfos itself must not be null since Count is read
        /// directly.
        /// </summary>
        public StatusDataReportRequest LoadStatusRequest(ProjectModel project, List<StatsInfo> statsInfos, DateTime startDate, DateTime stopDate)
        {
            StatusDataReportRequest request = null;
            RawDataController rdc;
            if (statsInfos.Count > 0)
            {
                request = new StatusDataReportRequest(project) { DataSetName = statsInfos[0].DatasetName };
                request.IsMerging = false;
                rdc = new RawDataController();
                request.AnalysisSet = rdc.loadDbData(request, statsInfos, startDate, stopDate) as StatusDataAnalysisSet;
            }
            return request;
        }

        /// <summary>
        /// The loaded request goes straight into the chart form, which receives null when
        /// statsInfos is empty.
        /// </summary>
        public void AnalyzeStatusRecords(ProjectModel project, List<StatsInfo> statsInfos, DateTime startDate, DateTime stopDate)
        {
            ChartStatusRecords _ChartStatusRecords = new ChartStatusRecords(LoadStatusRequest(project, statsInfos, startDate, stopDate));
            _ChartStatusRecords.Name = "Plot of Status Records";
            _ChartStatusRecords.Show();
        }

        /// <summary>
        /// Exports everything by passing a start in 1970 and an end in 2200. Each CSV writer checks
        /// for those exact years and replaces them with the data's real first and last timestamps
        /// before naming the file.
        /// </summary>
        public void Export(ProjectModel project, List<StatsInfo> requestedStatsInfos)
        {
            var startDate = new DateTime(1970, 1, 1);
            var endDate = new DateTime(2200, 1, 1);

            Export(project, requestedStatsInfos, startDate, endDate);
        }

        /// <summary>
        /// Exports raw data for the first kind the project holds, checked in this order:
        /// directional radar (in or out counts), CrossFire, SpeedLane, then BikeTrack. Only one
        /// kind is written per call. A set over 2^20 = 1,048,576 rows or records is refused with a
        /// message. If no file was produced, nothing more is shown, and the elapsed time goes to
        /// the console either way.
        /// </summary>
        public void Export(ProjectModel project, List<StatsInfo> requestedStatsInfos, DateTime startDate, DateTime stopDate)
        {
            var raw = new RawDataController();
            string fileName = null;

            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            if (project.InCount > 0 || project.OutCount > 0)
            {
                // The histogram export always loads with IsMerging true, named after the first
                // requested stats info.
                var hReportRequest = new ReportRequest(project) { DataSetName = requestedStatsInfos[0].DatasetName, IsMerging = true };
                var analysis = raw.loadDbData(hReportRequest, requestedStatsInfos, startDate, stopDate) as HistogramAnalysisSet;
                // The limit check counts every row in RowArrayList, including rows the writer
                // later leaves out.
                if (analysis.RowArrayList.Count <= Math.Pow(2, 20))
                    fileName = WriteCSVForRawExportDataForDopplerRadar(analysis, startDate, stopDate);
                else
                    System.Windows.Forms.MessageBox.Show("The range you selected has a significant amount of data! Excel can only support a maximum of 1,048,576 rows! Reduce by selecting a differnt range of dates or by trimming the data.");
            }
            else if (project.CrossFireCount > 0)
            {
                // The one-line flag is passed by ref, so the lookup can overwrite this starting
                // value. The grouping key is the first requested stats info's DataId.
                bool isOneLine = true;
                var laneReportRequest = new CrossFireReportRequest(project);
                laneReportRequest.DataSetName = requestedStatsInfos[0].DatasetName;
                laneReportRequest.LaneConfiguration = SQLiteDAL.Instance.GetLaneConfiguration(requestedStatsInfos[0].ProjectId, requestedStatsInfos[0].DataId, ref isOneLine, requestedStatsInfos[0].Units.ToLower().Equals(CodeStrings.HARD_MPH.ToLower()));
                laneReportRequest.LaneGroups = SQLiteDAL.Instance.GetLaneGroups(requestedStatsInfos[0].ProjectId, requestedStatsInfos[0].DataId, false);
                laneReportRequest.AnalysisSet = raw.loadDbData(laneReportRequest, requestedStatsInfos, startDate, stopDate) as LaneAnalysisSet;
                if (laneReportRequest.AnalysisSet.MultiLaneData.Count <= Math.Pow(2, 20))
                    fileName = WriteCSVForRawExportDataForCrossFire(laneReportRequest.AnalysisSet, startDate, stopDate);
                else
                    System.Windows.Forms.MessageBox.Show("The range you selected has a significant amount of data! Excel can only support a maximum of 1,048,576 rows! Reduce by selecting a differnt range of dates or by trimming the data.");
            }
            else if (project.SpeedLaneCount > 0)
            {
                var speedLaneReportRequest = new SpeedLaneReportRequest(project);
                speedLaneReportRequest.IsMPH = requestedStatsInfos[0].Units.ToLower().Equals(CodeStrings.HARD_MPH.ToLower());
                speedLaneReportRequest.AnalysisSet = raw.loadDbData(speedLaneReportRequest, requestedStatsInfos, startDate, stopDate) as SpeedLaneAnalysisSet;
                
                if (speedLaneReportRequest.AnalysisSet.NumberOfRecords <= Math.Pow(2, 20))
                    fileName = WriteCSVForRawExportDataForSpeedLane(speedLaneReportRequest.AnalysisSet, startDate, stopDate);
                else
                    System.Windows.Forms.MessageBox.Show("The range you selected has a significant amount of data! Excel can only support a maximum of 1,048,576 rows! Reduce by selecting a differnt range of dates or by trimming the data.");
            }
            else if (project.BikeTrackCount > 0)
            {
                // Typed as the base ReportRequest but built as a BikeTrackReportRequest, with
                // merging on.
                ReportRequest bikeTrackReportRequest = new BikeTrackReportRequest(project) { DataSetName = requestedStatsInfos[0].DatasetName, IsMerging = true };
                var lat = 0.0;
                var lon = 0.0;

                if (project?.BikeTrackStatsInfo != null && project?.BikeTrackStatsInfo.Count > 0)
                {
                    lat = project.BikeTrackStatsInfo[0].Lat.Value;
                    lon = project.BikeTrackStatsInfo[0].Lon.Value;
                    // A coordinate whose magnitude is above 360 is taken as scaled and divided by
                    // 10,000,000. For example, 453000000 becomes 45.3.
                    if (Math.Abs(lat) > 360)
                    {
                        lat = lat / 10000000;
                    }
                    if (Math.Abs(lon) > 360)
                    {
                        lon = lon / 10000000;
                    }

                }

                var analysis = raw.loadDbData(bikeTrackReportRequest, requestedStatsInfos, startDate, stopDate) as BikeTrackAnalysisSet;
                
                if (analysis.BikeTrackRawData.Count <= Math.Pow(2, 20))
                    fileName = WriteCSVForRawExportDataForBikeTrack(analysis, startDate, stopDate);
                else
                    System.Windows.Forms.MessageBox.Show("The range you selected has a significant amount of data! Excel can only support a maximum of 1,048,576 rows! Reduce by selecting a differnt range of dates or by trimming the data.");
            }
            
            stopWatch.Stop();
            Console.WriteLine("Time Elapsed (ExportRaw) in ms: " + stopWatch.ElapsedMilliseconds);
            if (fileName != null)
            {
                try
                {
                    // Opening the file uses the shell's default program for .csv files. Any
                    // failure there, such as no program being associated, drops to the catch
                    // below.
                    if (System.Windows.Forms.MessageBox.Show("Raw Data Export was successfuly saved to " + fileName + ".\n\nDo you want to open the file?", "Export Successful", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                    {
                        System.Diagnostics.Process.Start(fileName);
                    }
                }
                catch
                {
                    if (MessageBox.Show("Error occured while attempting to open file. Would you like to open the File Explorer to the location instead?", "Unable to find program to open file", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Opens Explorer with the exported file selected, using the /select switch
                        // and the quoted full path.
                        System.Diagnostics.Process.Start("explorer.exe", "/e, /select, \"" + fileName + "\"");
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes the CrossFire CSV: a title line, the project name with the data's full date span,
        /// the project notes, then one row per distinct timestamp with a count column per lane.
        /// Returns the file path, or null after showing a message when the folder is missing or the
        /// file is locked. When the path itself is null, the StreamWriter raises
        /// ArgumentNullException, which returns null silently after the earlier message.
        /// </summary>
        private string WriteCSVForRawExportDataForCrossFire(LaneAnalysisSet laneAnalysisSet, DateTime startDate, DateTime stopDate)
        {
            // The start is clamped up to the first data timestamp, and the stop down to the last
            // one. The clamped values only affect the file name: the header line below prints the
            // data's own start and end.
            startDate = ((startDate.Year.Equals(1970)) || (startDate.CompareTo(laneAnalysisSet.GetDataStartDate()) < 0)) ? laneAnalysisSet.GetDataStartDate() : startDate;
            stopDate = ((stopDate.Year.Equals(2200)) || (stopDate.CompareTo(laneAnalysisSet.GetDataEndDate()) > 0)) ? laneAnalysisSet.GetDataEndDate() : stopDate;

            string directory, file;
            string fileName = CreateFolderAndRawDataCSV(laneAnalysisSet.ProjectName, startDate, stopDate, out directory, out file);

            if (fileName == null)
            {
                System.Windows.Forms.MessageBox.Show("Error occurred when attempting to create .csv file.");
            }

            try
            {
                using (var outputFile = new System.IO.StreamWriter(fileName))
                {
                    outputFile.Write("Cross Fire Raw Report, ,\n");
                    outputFile.Write(laneAnalysisSet.ProjectName); 
                    outputFile.Write(",,");
                    outputFile.Write(string.Format(StringResources.STR_From + " {0:ddd-MMM-dd-yyyy-hh-mm-tt} " + StringResources.STR_To + " {1:ddd-MMM-dd-yyyy-hh-mm-tt}",
                                       laneAnalysisSet.GetDataStartDate(),
                                       laneAnalysisSet.GetDataEndDate()));
                    outputFile.Write(Environment.NewLine);
                    //print the notes
                    outputFile.Write(laneAnalysisSet.Request.Project.ProjectNotes != null ? laneAnalysisSet.Request.Project.ProjectNotes : string.Empty);
                    outputFile.Write(Environment.NewLine + Environment.NewLine);
                    
                    //Have to rebuild multi for the specifically laid out export data
                    var exportMultis = new List<MultiLane>();
                    // Regroups raw lane records into one row per start time. A new row begins only
                    // when the time differs from the previous record's time, so records must
                    // arrive grouped by time. For example, (t1, lane 1, 5), (t1, lane 2, 3), (t2,
                    // lane 1, 4) gives two rows, while a t1 record appearing after t2 would start
                    // a third row.
                    var currentLanes = new MultiLane();
                    DateTime currentTime = DateTime.MinValue;
                    var rowCnt = 0;

                    foreach (LaneRec lr in laneAnalysisSet.RawRecords)
                    {
                        if (currentTime != lr.StartTime)
                        {
                            currentLanes = new MultiLane(lr.StartTime);
                            exportMultis.Add(currentLanes);
                            currentTime = lr.StartTime;
                        }
                        currentLanes.AddLaneCount(lr.LaneNo, lr.Count);
                    }

                    //we need to print the Lane Names
                    outputFile.Write(CodeStrings.HARD_Timestamp + ",");
                    
                    // When rowCnt is 1, an extra empty column goes after the first lane name. With
                    // lanes A, B and C, the header reads "Timestamp,A,,B,C,". Data rows below
                    // apply the same rule so their columns line up.
                    foreach (LaneConfiguration lc in laneAnalysisSet.CrossFireReportRequest.LaneConfiguration)
                    {
                        if (rowCnt == 1) outputFile.Write(",");
                        if (!String.IsNullOrEmpty(lc.NameStr)) outputFile.Write(lc.NameStr + ",");
                        else outputFile.Write(lc.NoStr + ",");
                        rowCnt++;
                    }

                    outputFile.Write(Environment.NewLine);

                    foreach (MultiLane multiLine in exportMultis)
                    {
                        rowCnt = 0;
                        outputFile.Write(multiLine.StartTime + ",");
                        // Each row is padded or sized to MaxNumberOfLanes by FillListToSize. Its
                        // values follow the same extra-comma rule as the header.
                        foreach (float flt in multiLine.FillListToSize(laneAnalysisSet.MaxNumberOfLanes))
                        {
                            if (rowCnt == 1) outputFile.Write(",");
                            outputFile.Write(flt + ",");
                            rowCnt++;
                        }

                        outputFile.Write(Environment.NewLine);
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {
                System.Windows.Forms.MessageBox.Show("Directory \"" + directory + "\" not found! Please ensure that this folder exist.");
                return null;
            }
            catch (IOException)
            {
                System.Windows.Forms.MessageBox.Show(file + " is already open! Please close the file and try again.");
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }

            return fileName;
        }

        /// <summary>
        /// Writes the SpeedLane CSV: a title, the project and date span, the notes, a header, then
        /// one line per raw record. The path handling and failure returns are the same as in the
        /// CrossFire writer.
        /// </summary>
        private string WriteCSVForRawExportDataForSpeedLane(SpeedLaneAnalysisSet speedAnalysisSet, DateTime startDate, DateTime stopDate)
        {
            startDate = ((startDate.Year.Equals(1970)) || (startDate.CompareTo(speedAnalysisSet.GetDataStartDate()) < 0)) ? speedAnalysisSet.GetDataStartDate() : startDate;
            stopDate = ((stopDate.Year.Equals(2200)) || (stopDate.CompareTo(speedAnalysisSet.GetDataEndDate()) > 0)) ? speedAnalysisSet.GetDataEndDate() : stopDate;

            string directory, file;
            string fileName = CreateFolderAndRawDataCSV(speedAnalysisSet.ProjectName, startDate, stopDate, out directory, out file);

            if (fileName == null)
            {
                System.Windows.Forms.MessageBox.Show("Error occurred when attempting to create .csv file.");
            }

            try
            {
                using (System.IO.StreamWriter outputFile = new System.IO.StreamWriter(fileName))
                {
                    outputFile.Write("SpeedLane Raw Report");
                    outputFile.Write(Environment.NewLine);
                    outputFile.Write(speedAnalysisSet.ProjectName);
                    outputFile.Write(",,");
                    outputFile.Write(string.Format(StringResources.STR_From + " {0:ddd-MMM-dd-yyyy-hh-mm-tt} " + StringResources.STR_To + " {1:ddd-MMM-dd-yyyy-hh-mm-tt}",
                                       speedAnalysisSet.GetDataStartDate(),
                                       speedAnalysisSet.GetDataEndDate()));
                    outputFile.Write(Environment.NewLine);
                    //print the notes
                    outputFile.Write(speedAnalysisSet.Request.Project.ProjectNotes != null ?
                                       speedAnalysisSet.Request.Project.ProjectNotes :
                                       string.Empty);
                    outputFile.Write(Environment.NewLine + Environment.NewLine);
                    outputFile.Write(CodeStrings.HARD_Timestamp + ",");
                    // The speed unit is MPH or KMPH, and the length unit is Ft or M, both
                    // following IsMPH. The empty column written after the speed header matches the
                    // empty field written after each record's speed.
                    outputFile.Write(string.Format("{0} ({1}),", CodeStrings.HARD_Speed, speedAnalysisSet.Request.IsMPH ? CodeStrings.HARD_MPH : CodeStrings.HARD_KMPH));
                    outputFile.Write(",");
                    outputFile.Write(string.Format("{0} ({1}),", CodeStrings.HARD_Length, speedAnalysisSet.Request.IsMPH ? "Ft" : "M"));
                    outputFile.Write(CodeStrings.HARD_Lane + ",");
                    outputFile.Write(CodeStrings.HARD_Direction + Environment.NewLine);

                    //loop thought each raw record and output it to the file directly.
                    for (int i = 0; i < speedAnalysisSet.RawRecords.Count; i++)
                    {
                        outputFile.Write(speedAnalysisSet.RawRecords[i]._dt + ",");
                        outputFile.Write(speedAnalysisSet.RawRecords[i]._speed + ",");
                        outputFile.Write(",");
                        outputFile.Write(speedAnalysisSet.RawRecords[i]._length + ",");
                        outputFile.Write(speedAnalysisSet.RawRecords[i]._lane + ",");
                        // Record lines end with "\n", while the header ends with
                        // Environment.NewLine.
                        outputFile.Write(speedAnalysisSet.RawRecords[i]._direction + "\n");
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {
                System.Windows.Forms.MessageBox.Show("Directory \"" + directory + "\" not found! Please ensure that this folder exist.");
                return null;
            }
            catch (IOException)
            {
                System.Windows.Forms.MessageBox.Show(file + " is already open! Please close the file and try again.");
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }

            return fileName;
        }

        /// <summary>
        /// Writes the histogram CSV as a matrix. The first row holds speed-bin labels, each running
        /// from the bin's upper edge minus the bin width up to that edge. Each following row holds
        /// a timestamp and one count per bin. Failure handling matches the other writers.
        /// </summary>
        private string WriteCSVForRawExportDataForDopplerRadar(HistogramAnalysisSet analysisSet, DateTime startDate, DateTime stopDate)
        {
            startDate = ((startDate.Year.Equals(1970)) || (startDate.CompareTo(analysisSet.GetDataStartDate()) < 0)) ? analysisSet.GetDataStartDate() : startDate;
            stopDate = ((stopDate.Year.Equals(2200)) || (stopDate.CompareTo(analysisSet.GetDataEndDate()) > 0)) ? analysisSet.GetDataEndDate() : stopDate;

            string directory, file;
            string fileName = CreateFolderAndRawDataCSV(analysisSet.ProjectName, startDate, stopDate, out directory, out file);

            if (fileName == null)
            {
                System.Windows.Forms.MessageBox.Show("Error occurred when attempting to create .csv file.");
            }

            try
            {
                using (System.IO.StreamWriter outputFile = new System.IO.StreamWriter(fileName))
                {
                    // The leading empty cell sits above the timestamp column, so the bin labels
                    // line up with the count columns.
                    outputFile.Write(string.Empty + ",");

                    for (int binCnt = 0; binCnt < analysisSet.BinCnt; binCnt++)
                    {
                        // With a bin width of 5 and a BinArray entry of 30, the label is built
                        // from 25 and 30 through the localized format. There is no trailing comma
                        // after the last bin.
                        outputFile.Write(string.Format(StringResources.STR_SpeedToFormat, (analysisSet.BinArray[binCnt] - analysisSet.getBinWidth()), analysisSet.BinArray[binCnt]));
                        if (binCnt + 1 != analysisSet.BinCnt)
                            outputFile.Write(",");
                    }

                    // Only vectors with includeInPctleCalc set get a timestamp and counts. The
                    // line break is written before that check, so it is emitted for every row.
                    for (var rowCnt = 0; rowCnt < analysisSet.RowArrayList.Count; rowCnt++)
                    {
                        outputFile.Write(Environment.NewLine);
                        var sv = (Statsvector)analysisSet.RowArrayList[rowCnt];
                        if (sv.includeInPctleCalc)
                        {
                            outputFile.Write(sv.gettimestamp + ",");
                            for (var binCnt = 0; binCnt < analysisSet.BinCnt; binCnt++)
                            {
                                outputFile.Write(sv.counts[binCnt].ToString());
                                if (binCnt + 1 != analysisSet.BinCnt)
                                    outputFile.Write(",");
                            }
                        }
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {
                System.Windows.Forms.MessageBox.Show("Directory \"" + directory + "\" not found! Please ensure that this folder exist.");
                return null;
            }
            catch (IOException)
            {
                System.Windows.Forms.MessageBox.Show(file + " is already open! Please close the file and try again.");
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }

            return fileName;
        }

        /// <summary>
        /// Writes the BikeTrack CSV with one line per raw record: time, speed in the set's units,
        /// lane, direction, latitude, longitude, crossing side and sequence number. Failure
        /// handling matches the other writers.
        /// </summary>
        private string WriteCSVForRawExportDataForBikeTrack(BikeTrackAnalysisSet analysisSet, DateTime startDate, DateTime stopDate)
        {
            startDate = ((startDate.Year.Equals(1970)) || (startDate.CompareTo(analysisSet.GetDataStartDate()) < 0)) ? analysisSet.GetDataStartDate() : startDate;
            stopDate = ((stopDate.Year.Equals(2200)) || (stopDate.CompareTo(analysisSet.GetDataEndDate()) > 0)) ? analysisSet.GetDataEndDate() : stopDate;

            string directory, file;
            string fileName = CreateFolderAndRawDataCSV(analysisSet.ProjectName, startDate, stopDate, out directory, out file);

            if (fileName == null)
            {
                System.Windows.Forms.MessageBox.Show("Error occurred when attempting to create .csv file.");
            }

            try
            {   //create streamwriter to output file
                using (var outputFile = new System.IO.StreamWriter(fileName))
                {   //print headers
                    outputFile.Write("DateTime,Speed(" + analysisSet.DataSetUnits + "),Lane,Direction,Latitude,Longitude,Left-To-Right or Right-To-Left?,Sequence Number");
                    for (var rowCnt = 0; rowCnt < analysisSet.BikeTrackRawData.Count; rowCnt++)
                    {
                        //start a new row
                        outputFile.Write(Environment.NewLine);
                        
                        //print all data to genearte a report
                        var btrd = analysisSet.BikeTrackRawData[rowCnt];
                        // A direction value of 0 is labelled Incoming, and any other value
                        // Outgoing.
                        string direction = ((int)btrd.dir == 0 ? "Incoming" : "Outgoing");
                        var LR = "Yes";
                        // The crossing side depends on the direction and on IsIncomingLeftToRight.
                        // When that flag is true, incoming is Left-To-Right and outgoing is
                        // Right-To-Left. When it is false, the two labels swap.
                        if (btrd.IsIncomingLeftToRight.Equals(true))
                            LR = btrd.dir.Equals(TARGET_DIRECTION.DIR_INCOMING) ? "Left-To-Right" : "Right-To-Left";
                        else
                            LR = !btrd.dir.Equals(TARGET_DIRECTION.DIR_INCOMING) ? "Left-To-Right" : "Right-To-Left";

                        outputFile.Write(btrd.dt + ",");
                        outputFile.Write(btrd.speed + ",");
                        outputFile.Write(((int)btrd.laneNo) + ",");
                        outputFile.Write(direction + ",");
                        outputFile.Write(btrd.lat + ",");
                        outputFile.Write(btrd.lon + ",");
                        outputFile.Write(LR + ",");
                        outputFile.Write((btrd.sequencenumber).ToString());
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {
                System.Windows.Forms.MessageBox.Show("Directory \"" + directory + "\" not found! Please ensure that this folder exist.");
                return null;
            }
            catch (IOException)
            {
                System.Windows.Forms.MessageBox.Show(file + " is already open! Please close the file and try again.");
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }

            return fileName;
        }

        /// <summary>
        /// Builds the export path as
        /// DataDir/projectName/projectName_Raw_Report_From_yyyy-MM-dd_To_yyyy-MM-dd.csv, creates
        /// the folder, and creates an empty file there. Both out values are set before the try, so
        /// callers can name the folder and file in their messages. Returns the full path, or null
        /// after a message when creation fails.
        /// </summary>
        private string CreateFolderAndRawDataCSV(string projectName, DateTime startDate, DateTime stopDate, out string folder, out string filename)
        {
            //get date in yyyy-mm-dd format
            string dateRange = "From_" + startDate.ToString("yyyy-MM-dd") + "_To_" + stopDate.ToString("yyyy-MM-dd");
            // A null project name falls back to an empty folder name, so the file goes directly
            // into DataDir.
            folder = System.IO.Path.Combine(StatsAnalyzerConfig.DataDir, projectName ?? ""); //create project folder name
            System.IO.Directory.CreateDirectory(folder);//create folder to save file, if project folder already exist just use it
            filename = projectName + "_Raw_Report_" + dateRange + ".csv";
            string fileName = System.IO.Path.Combine(folder, filename);

            try
            {
                // Creating and closing the file at once leaves an empty file, replacing any
                // earlier export with the same name. This step also surfaces a locked file as an
                // IOException before the writer opens it.
                System.IO.File.Create(fileName).Close();

                return fileName;
            }
            catch (DirectoryNotFoundException)
            {
                System.Windows.Forms.MessageBox.Show("Directory \"" + folder + "\" not found! Please ensure that this folder exist.");
                folder = null;
                filename = null;
                return null;
            }
            catch (IOException)
            {
                // On a folder or file failure, both out values are cleared to null, so the
                // caller's own error message shows empty names.
                System.Windows.Forms.MessageBox.Show("Couldn't create/open file @ \"" + folder + @"\" + filename + "\". Please make sure file is closed.");
                folder = null;
                filename = null;
                return null;
            }
            catch (ArgumentNullException)
            {
                // On ArgumentNullException, null is returned with no message, and the out values
                // keep the paths built above.
                return null;
            }

        }
    }
}
