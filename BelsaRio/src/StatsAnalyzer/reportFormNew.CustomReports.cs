/*
 * Builds tab-separated traffic summaries from a histogram report request and copies them to the
 * clipboard. It also adds helpers that run an action on a control's own thread.
 * LanvemexCustomReport writes three 21-column rows: inbound, then outbound, then both directions
 * combined. Each row comes from per-weekday hourly class counts gathered by walking the data one
 * hour at a time, while the combined row's peak-hour columns come from a separate walk over both
 * directions together. FenmeTorCustomReport writes summary lines from the inbound set, then 24
 * hourly speed-band rows and 24 percentile rows. Both report classes collect text in a
 * StringBuilder field and show any exception in a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using DevExpress.XtraEditors;
using BelsaRio.GUICore;
using BelsaRio.Core;
using System.Linq;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using System.Text;

namespace BelsaRio.StatsAnalyzer
{
    public partial class reportFormNew : Form
    {
        /// <summary>
        /// Error is -1, below the zero-based values of the two named options.
        /// </summary>
        private enum CustomExportOption : int
        {
            Error                           = -1,
            CityOfFenbedex                   = 0,
            Dorlevia                       = 1
        }
    }

    /// <summary>
    /// Shared instance state feeds every method below: the builder, the delimiter and the start
    /// year and month. CreateReport must set the year and month before any row is written.
    /// </summary>
    public class LanvemexCustomReport : ICSVCustomReport
    {
        /// <summary>
        /// Nothing here clears the builder, so a second CreateReport on the same instance appends
        /// three more rows after the earlier ones and copies all of them.
        /// </summary>
        StringBuilder _stringBuilder = new StringBuilder();

        /// <summary>
        /// Every column ends with this tab, except the last column of a row, which ends with
        /// Environment.NewLine.
        /// </summary>
        char _delimeter = '\t';
        /// <summary>
        /// Empty until CreateReport sets it, and written as column 6 of every row.
        /// </summary>
        string startYear = string.Empty;
        /// <summary>
        /// Empty until CreateReport sets it, and written as column 7 of every row.
        /// </summary>
        string startMonth = string.Empty;

        public void CreateReport(HistogramReportRequest reportRequest)
        {
            try
            {
                using (CWaitCursor c = new CWaitCursor())
                {
                    // A merged request is refused before any text is built, so the clipboard keeps
                    // what it held before.
                    if (reportRequest.IsMerging)
                    {
                        MessageBox.Show("Direction must be analyzed seperately for Dorlevia Macro to work! Use the \"Analzye Directions Seperately\" option.", "Error Occured While Generating Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // This must run before FillCellWithData, because FillData, called from it,
                    // writes these values into each direction's row.
                    startYear = reportRequest.RequestInfo.StartDate.Year.ToString();
                    // Invariant culture gives the English three-letter month, such as "Mar",
                    // whatever the system locale.
                    startMonth = reportRequest.RequestInfo.StartDate.ToString("MMM", System.Globalization.CultureInfo.InvariantCulture);

                    // After this call the builder holds three lines: inbound, outbound and
                    // combined.
                    FillCellWithData(reportRequest);
                    // Clipboard.SetText needs an STA thread; if it throws, the catch below reports
                    // the error.
                    Clipboard.SetText(_stringBuilder.ToString());
                    return;
                }
            }
            catch (Exception ex)
            {
                if (reportRequest.IsMerging)
                    MessageBox.Show("Direction must be analyzed seperately for Dorlevia Macro to work! Use the \"Analzye Directions Seperately\" option.", "Error Occured While Generating Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(ex.Message, "Error Occured While Generating Report", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Only the console gets this line; the user sees the message box above.
                Console.WriteLine("Error occured in InitExcelDocument (reportFormnew.cs): " + ex.Message);
            }
        }

        /// <summary>
        /// Each of the two Fill*Data calls appends its own direction's row and returns that
        /// direction's weekday table. The combined row is then built from both tables and from a
        /// fresh two-direction peak-hour walk.
        /// </summary>
        private void FillCellWithData(HistogramReportRequest reportRequest)
        {
            // The order of these two calls fixes the row order: inbound row first, outbound row
            // second.
            Dictionary<DayOfWeek, CustomHistogramDaily> incoming_dayToSpeedRange = FillIncomingData(reportRequest.InboundAnalysisSet);
            Dictionary<DayOfWeek, CustomHistogramDaily> outgoing_dayToSpeedRange = FillOutgoingData(reportRequest.OutboundAnalysisSet);


            // COLUMNS 1-5
            for (int i = 1; i <= 5; i++)
                _stringBuilder.Append(string.Empty + _delimeter);

            // COLUMN 6 - Year
            _stringBuilder.Append(startYear + _delimeter);
            // COLUMN 7 - Month
            _stringBuilder.Append(startMonth + _delimeter);
            // COLUMN 8 - Counter Name
            _stringBuilder.Append(string.Empty + _delimeter);
            // COLUMN 9 - Vehicles, workweek
            int workday_cnt = GetWorkdayTotal(incoming_dayToSpeedRange) + GetWorkdayTotal(outgoing_dayToSpeedRange);
            // Column 9 sums Monday to Friday counts of all three classes over both directions;
            // 4,000 inbound plus 3,800 outbound gives 7800.
            _stringBuilder.Append(workday_cnt.ToString() + _delimeter);
            // COLUMN 10 - HGV, workweek
            int workday_hgv_cnt = GetWorkdayTotal(incoming_dayToSpeedRange, true) + GetWorkdayTotal(outgoing_dayToSpeedRange, true);
            // Here "HGV" means class row 2 only, summed over Monday to Friday.
            _stringBuilder.Append(workday_hgv_cnt.ToString() + _delimeter);
            // COLUMN 11 - Vehicles, alldays
            int allday_cnt = GetAllDaysTotal(incoming_dayToSpeedRange) + GetAllDaysTotal(outgoing_dayToSpeedRange);
            _stringBuilder.Append(allday_cnt.ToString() + _delimeter);
            // COLUMN 12 - HGV alldays
            int allday_hgv_cnt = GetAllDaysTotal(incoming_dayToSpeedRange, true) + GetAllDaysTotal(outgoing_dayToSpeedRange, true);
            _stringBuilder.Append(allday_hgv_cnt.ToString() + _delimeter);
            // COLUMN 13 - HGV% 
            double hgv_percentage = Math.Round((double)(allday_hgv_cnt) / (double)(allday_cnt) * 100, 2);
            // For example, 150 HGV out of 3,000 vehicles gives 5. With no vehicles, 0/0 in doubles
            // is NaN and is written as that text. ToString uses the current culture's decimal
            // separator.
            _stringBuilder.Append(hgv_percentage.ToString() + _delimeter);
            // COLUMN 14, 15 - Flow AM/PM Weekdays
            DateTime startDate = reportRequest.RequestInfo.StartDate;
            DateTime endDate = reportRequest.RequestInfo.StopDate;
            TimeSpan duration = endDate.Subtract(startDate.Date);
            // This rounds days up to whole weeks: 10 days leaves remainder 3, so 10 / 7 + 1 = 2.
            Int32 weekCnt = (duration.Days % 7) == 0 ? (duration.Days / 7) : (duration.Days / 7 + 1);

            // The peaks come from one hour-by-hour walk that adds both directions, so they are the
            // busiest combined hour, not the sum of each direction's own peak.
            MaxFlowInformation maxFlow = GetMaxFlowInfoForBothDirection(reportRequest);
            _stringBuilder.Append(maxFlow.maxFlowAM.ToString() + _delimeter);
            _stringBuilder.Append(maxFlow.maxFlowPM.ToString() + _delimeter);
            // COLUMN 16, 17 - HGV Flow AM/PM Weekday
            _stringBuilder.Append(maxFlow.maxFlowAM_HGV.ToString() + _delimeter);
            _stringBuilder.Append(maxFlow.maxFlowPM_HGV.ToString() + _delimeter);
            // COLUMN 18 - Average Speed
            Double avg_speed = Math.Round((reportRequest.InboundAnalysisSet.AverageSpeed + reportRequest.OutboundAnalysisSet.AverageSpeed) / 2, 2);
            // This is a plain mean of the two directions' averages, not weighted by vehicle count;
            // 42.0 and 38.0 give 40.
            _stringBuilder.Append(avg_speed.ToString() + _delimeter);
            // COLUMN 19 - 85 th Percentile speed
            Double speed_85pcntile = (reportRequest.InboundAnalysisSet.getPercentileSpeed(85) + reportRequest.OutboundAnalysisSet.getPercentileSpeed(85)) / 2;
            // This averages the two directions' 85th percentiles instead of recomputing over
            // merged data, and it is not rounded.
            _stringBuilder.Append(speed_85pcntile.ToString() + _delimeter);
            // COLUMN 20, 21 - Lat and Long
            if (reportRequest.InboundAnalysisSet.RawTgtData != null && reportRequest.InboundAnalysisSet.RawTgtData.Count > 0)
            {
                // The position comes from the first inbound raw target only. If there is none,
                // both columns are "N/A".
                _stringBuilder.Append(reportRequest.InboundAnalysisSet.RawTgtData[0].lat.ToString() + _delimeter);
                _stringBuilder.Append(reportRequest.InboundAnalysisSet.RawTgtData[0].lon + Environment.NewLine);
            }
            else
            {
                _stringBuilder.Append("N/A" + _delimeter);
                _stringBuilder.Append("N/A" + Environment.NewLine);
            }
        }

        /// <summary>
        /// Walks weekday hours from 06:00 to 18:59 over the union of both directions' date ranges.
        /// For each one-hour window it adds both directions' class counts and keeps the largest AM
        /// (6–11) and PM (13–18) totals, overall and for class 2.
        /// </summary>
        private MaxFlowInformation GetMaxFlowInfoForBothDirection(HistogramReportRequest reportRequest)
        {
            MaxFlowInformation maxFlow = new MaxFlowInformation();
            DateTime incomingStart = reportRequest.InboundAnalysisSet.GetDataStartDate();
            DateTime outgoingStart = reportRequest.OutboundAnalysisSet.GetDataStartDate();

            // Takes the earlier of the two starts, then moves it to 06:00 on that day so each
            // daily pass begins at hour 6.
            DateTime startDateTime = incomingStart > outgoingStart ? outgoingStart : incomingStart;
            startDateTime = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, 6, 0, 0); ;

            DateTime incomingEnd = reportRequest.InboundAnalysisSet.GetDataEndDate();
            DateTime outgoingEnd = reportRequest.OutboundAnalysisSet.GetDataEndDate();

            // Takes the later of the two ends, so the walk covers both directions' whole ranges.
            DateTime endDateTime = incomingEnd > outgoingEnd ? incomingEnd : outgoingEnd;

            // The window runs 06:00:00–06:59:59. Start and end always move by the same amount, so
            // every window stays one second short of an hour.
            DateTime endDeltaDateTime = startDateTime.AddMinutes(59).AddSeconds(59);

           
            int[] incomingVehicleClassCntHistByTime;
            int[] outGoingVehicleClassCntHistByTime;
            int maxFlowAM = 0, maxFlowPM = 0;
            int maxFlowAM_HGV = 0, maxFlowPM_HGV = 0;
            // Each pass covers one calendar day. The for loop's 13 hourly steps move start from
            // 06:00 to 19:00, and the 11 hours added below bring it to 06:00 the next day.
            do
            {
                // This stops partway through a day once start passes the end. The 11-hour step
                // below then moves start past the end, so the do condition ends the walk.
                for (int hour = 6; startDateTime <= endDateTime && hour < 19; hour++)
                {
                    Console.WriteLine($"Start Time: {startDateTime.ToString("G")}, End Time: {endDeltaDateTime.ToString("G")}, Current Hour: {hour}");
                    // On Saturday and Sunday, start jumps 13 hours to 19:00 and the loop is left;
                    // with the 11 hours below, the next day still starts at 06:00, so weekend
                    // hours never reach a peak.
                    if (startDateTime.DayOfWeek.Equals(DayOfWeek.Saturday) || startDateTime.DayOfWeek.Equals(DayOfWeek.Sunday))
                    {
                        startDateTime = startDateTime.AddHours(13);
                        endDeltaDateTime = endDeltaDateTime.AddHours(13);
                        break;
                    }


                    // The noon window is stepped over without a query, so hour 12 belongs to
                    // neither the AM nor the PM range.
                    if (hour == 12)
                    {
                        startDateTime = startDateTime.AddHours(1);
                        endDeltaDateTime = endDeltaDateTime.AddHours(1);
                        continue;
                    }

                    // The returned array is read as class counts, and index 2 is taken as HGV.
                    incomingVehicleClassCntHistByTime = reportRequest.InboundAnalysisSet.getVehicleClassCntHistogramByTime(hour, 0, 60, startDateTime, endDeltaDateTime);
                    outGoingVehicleClassCntHistByTime = reportRequest.OutboundAnalysisSet.getVehicleClassCntHistogramByTime(hour, 0, 60, startDateTime, endDeltaDateTime);

                    int currentFlow = 0;
                    int currentHGVFlow = 0;

                    // A null result adds nothing. If both directions return null, the flow is 0
                    // and no peak changes.
                    if(incomingVehicleClassCntHistByTime != null)
                    {
                        // Sum adds every class, so the total flow includes HGV as well.
                        currentFlow += incomingVehicleClassCntHistByTime.Sum();
                        currentHGVFlow += incomingVehicleClassCntHistByTime[2];
                    }
                    if (outGoingVehicleClassCntHistByTime != null)
                    {
                        currentFlow += outGoingVehicleClassCntHistByTime.Sum();
                        currentHGVFlow += outGoingVehicleClassCntHistByTime[2];
                    }

                    // The maximum is kept across every weekday in the period, so a value such as
                    // 640 at Tuesday 08:00 beats 600 at Monday 08:00.
                    if (hour >= 6 && hour <= 11)
                    {
                        if (currentFlow > maxFlowAM)
                            maxFlowAM = currentFlow;
                        if (currentHGVFlow > maxFlowAM_HGV)
                            maxFlowAM_HGV = currentHGVFlow;
                    }
                    else if (hour >= 13 && hour <= 18)
                    {
                        if (currentFlow > maxFlowPM)
                            maxFlowPM = currentFlow;
                        if (currentHGVFlow > maxFlowPM_HGV)
                            maxFlowPM_HGV = currentHGVFlow;
                    }
                    // Both ends of the window move together to the next hour.
                    startDateTime = startDateTime.AddHours(1);
                    endDeltaDateTime = endDeltaDateTime.AddHours(1);
                }

                // After hour 18, or after the weekend break, start is at 19:00, so adding 11 hours
                // lands on 06:00 of the next day.
                startDateTime = startDateTime.AddHours(11);
                endDeltaDateTime = endDeltaDateTime.AddHours(11);

            } while (startDateTime <= endDateTime);

            maxFlow.maxFlowAM = maxFlowAM;
            maxFlow.maxFlowPM = maxFlowPM;
            maxFlow.maxFlowAM_HGV = maxFlowAM_HGV;
            maxFlow.maxFlowPM_HGV = maxFlowPM_HGV;

            return maxFlow;
        }

        private Dictionary<DayOfWeek, CustomHistogramDaily> FillOutgoingData(HistogramAnalysisSet outgoingData)
        {
            // Appends the outbound row and returns its weekday table; FillData does the work.
            return FillData(outgoingData, 3);
        }

        private Dictionary<DayOfWeek, CustomHistogramDaily> FillIncomingData(HistogramAnalysisSet incomingData)
        {
            // Appends the inbound row and returns its weekday table; FillData does the work.
            return FillData(incomingData, 2);
        }

        /// <summary>
        /// Builds one direction's weekday table and appends that direction's row in the same
        /// 21-column layout as the combined row. It returns the table so the caller can add the two
        /// directions together.
        /// </summary>
        private Dictionary<DayOfWeek, CustomHistogramDaily> FillData(HistogramAnalysisSet analysisSet, int rowNum)
        {
            int densityTotal = analysisSet.ClassCounts[(int)TARGET_VEHCLASS.MED];
            int smVehTotal = analysisSet.ClassCounts[(int)TARGET_VEHCLASS.SM];
            // The LG total feeds the HGV% in column 13, while columns 9–12 come from the hourly
            // table.
            int lgVehTotal = analysisSet.ClassCounts[(int)TARGET_VEHCLASS.LG];

            // This must come first, because columns 9–17 all read this table.
            Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification = GetDayOfTheWeekAndVehicleCount(analysisSet);


            // Indices 0 to 4 give the five empty columns, matching columns 1–5 of the combined
            // row.
            for (int i = 0; i <= 4; i++)
                _stringBuilder.Append(string.Empty + _delimeter);

            // COLUMN 6 - Year
            _stringBuilder.Append(startYear + _delimeter);
            // COLUMN 7 - Month
            _stringBuilder.Append(startMonth + _delimeter);
            // COLUMN 8 - Counter Name
            _stringBuilder.Append(string.Empty + _delimeter);
            // COLUMN 9 - Vehicles, workweek
            _stringBuilder.Append(GetWorkdayTotal(dayToHourlyClassification).ToString() + _delimeter);
            // COLUMN 10 - HGV, workweek
            _stringBuilder.Append(GetWorkdayTotal(dayToHourlyClassification, true).ToString() + _delimeter);
            // COLUMN 11 - Vehicles, alldays
            _stringBuilder.Append(GetAllDaysTotal(dayToHourlyClassification).ToString() + _delimeter);
            // COLUMN 12 - HGV alldays
            _stringBuilder.Append(GetAllDaysTotal(dayToHourlyClassification, true).ToString() + _delimeter);
            // COLUMN 13 - HGV% 
            double hgv_percentage = Math.Round(lgVehTotal / (double)analysisSet.getPercentileCnt(100) * 100, 2);
            // This divides the LG class count by getPercentileCnt(100): 120 / 2,400 gives 5. A
            // zero divisor yields Infinity or NaN text.
            _stringBuilder.Append(hgv_percentage.ToString() + _delimeter);
            // COLUMN 14, 15 - Flow AM/PM Weekdays
            DateTime dateAfterEndDate = analysisSet.GetDataEndDate();
            // Adding a day before the subtraction makes a part-day at the end count as a whole
            // day. For example, data from Mon 00:00 to the next Sun 15:00 gives 7 days 15 h, which
            // is Days 7 and weekCnt 1.
            dateAfterEndDate = dateAfterEndDate.AddDays(1);

            TimeSpan duration = dateAfterEndDate.Subtract(analysisSet.GetDataStartDate().Date);
            Int32 weekCnt = (duration.Days % 7) == 0 ? (duration.Days / 7) : ((duration.Days / 7) + 1);

            // The peaks are read from the Highest values stored in the table for each weekday.
            _stringBuilder.Append(GetMaxFlowAM(dayToHourlyClassification, weekCnt).ToString() + _delimeter);
            _stringBuilder.Append(GetMaxFlowPM(dayToHourlyClassification, weekCnt).ToString() + _delimeter);
            // COLUMN 16, 17 - HGV Flow AM/PM Weekday
            _stringBuilder.Append(GetMaxFlowAM(dayToHourlyClassification, weekCnt, true).ToString() + _delimeter);
            _stringBuilder.Append(GetMaxFlowPM(dayToHourlyClassification, weekCnt, true).ToString() + _delimeter);
            // COLUMN 18 - Average Speed
            _stringBuilder.Append(Math.Round(analysisSet.AverageSpeed, 2).ToString() + _delimeter);
            // COLUMN 19 - 85 th Percentile speed
            _stringBuilder.Append(analysisSet.getPercentileSpeed(85).ToString() + _delimeter);
            // COLUMN 20, 21 - Lat and Long
            if (analysisSet.RawTgtData != null && analysisSet.RawTgtData.Count > 0)
            {
                _stringBuilder.Append(analysisSet.RawTgtData[0].lat.ToString() + _delimeter);
                // The same position rule as the combined row applies, and the row ends with
                // NewLine.
                _stringBuilder.Append(analysisSet.RawTgtData[0].lon + Environment.NewLine);
            }
            else
            {
                _stringBuilder.Append("N/A" + _delimeter);
                _stringBuilder.Append("N/A" + Environment.NewLine);
            }

            return dayToHourlyClassification;
        }

        /// <summary>
        /// Walks one-hour windows from midnight of the first data day until past the data end. Each
        /// hour's class counts go into that weekday's slot for that hour, so every Monday in the
        /// period adds into one Monday table.
        /// </summary>
        private Dictionary<DayOfWeek, CustomHistogramDaily> GetDayOfTheWeekAndVehicleCount(HistogramAnalysisSet analysisSet)
        {
            DateTime startDateTime = analysisSet.GetDataStartDate();
            DateTime endDateTime = analysisSet.GetDataEndDate();

            DateTime startDaily = analysisSet.GetDataStartDate().Date;
            // The first window runs 00:00:00–00:59:59.
            DateTime endDaily = startDaily.AddMinutes(59).AddSeconds(59);
            // All seven days are added up front, so GetVehicleTotal and GetMaxFlow can index any
            // day without a missing key, even a day with no data.
            Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification = new Dictionary<DayOfWeek, CustomHistogramDaily>();

            int[] vehicleClassCntHistByTime;
            int totalVehicle = 0, total_car = 0, total_sm = 0, total_lg = 0;

            // INITIALIZE
            dayToHourlyClassification.Add(DayOfWeek.Monday, new CustomHistogramDaily());
            dayToHourlyClassification.Add(DayOfWeek.Tuesday, new CustomHistogramDaily());
            dayToHourlyClassification.Add(DayOfWeek.Wednesday, new CustomHistogramDaily());
            dayToHourlyClassification.Add(DayOfWeek.Thursday, new CustomHistogramDaily());
            dayToHourlyClassification.Add(DayOfWeek.Friday, new CustomHistogramDaily());
            dayToHourlyClassification.Add(DayOfWeek.Saturday, new CustomHistogramDaily());
            dayToHourlyClassification.Add(DayOfWeek.Sunday, new CustomHistogramDaily());

            do
            {
                // The weekday is read once per pass. This holds because each pass starts at
                // midnight and its for loop covers exactly 24 hours.
                DayOfWeek currentDate = startDaily.DayOfWeek;

                // hour is both the query's hour argument and the column index 0–23.
                for (int hour = 0; startDaily <= endDateTime && hour < 24; hour++)
                {
                    // Get Vehicle Count data in 1-hour inteval
                    vehicleClassCntHistByTime = analysisSet.getVehicleClassCntHistogramByTime(hour, 0, 60, startDaily, endDaily);

                    // A null result adds nothing, but the window below still advances.
                    if (vehicleClassCntHistByTime != null)
                    {
                        int carCnt = vehicleClassCntHistByTime[0];
                        int smCnt = vehicleClassCntHistByTime[1];
                        int lgCnt = vehicleClassCntHistByTime[2];

                        // Counts add up across dates: two Mondays with 50 cars each at 08:00 give
                        // 100 in [0, 8].
                        dayToHourlyClassification[currentDate][0, hour] += carCnt;
                        dayToHourlyClassification[currentDate][1, hour] += smCnt;
                        dayToHourlyClassification[currentDate][2, hour] += lgCnt;

                        total_car += vehicleClassCntHistByTime[0];
                        total_sm += vehicleClassCntHistByTime[1];
                        total_lg += vehicleClassCntHistByTime[2];

                        if (hour >= 6 && hour <= 11)
                        {
                            // This looks like an assignment, but the setter keeps only larger
                            // values, so it ends as the busiest single AM hour over all dates on
                            // this weekday. For example, Monday 08:00 counts of 300 and then 280
                            // leave 300.
                            dayToHourlyClassification[currentDate].HighestAM = carCnt + smCnt + lgCnt;
                            dayToHourlyClassification[currentDate].HighestAMHGV = lgCnt;
                        }
                        else if (hour >= 13 && hour <= 18)
                        {
                            // The same max rule applies for hours 13–18. Hour 12 and hours outside
                            // 6–18 never set a peak.
                            dayToHourlyClassification[currentDate].HighestPM = carCnt + smCnt + lgCnt;
                            dayToHourlyClassification[currentDate].HighestPMHGV = lgCnt;
                        }


                        totalVehicle += vehicleClassCntHistByTime[0] + vehicleClassCntHistByTime[1] + vehicleClassCntHistByTime[2];
                    }

                    // Both ends advance by one hour together, so the window keeps its length.
                    startDaily = startDaily.AddHours(1);
                    endDaily = endDaily.AddHours(1);
                }
            } while (startDaily <= endDateTime);

            return dayToHourlyClassification;
        }

        /// <summary>
        /// Monday to Friday always fill slots 0–4; Saturday and Sunday are added only when all
        /// seven days are asked for.
        /// </summary>
        private DayOfWeek[] GetDaysOfTheWeek(bool isWeekdaysOnly)
        {
            DayOfWeek[] daysOfWeek;

            if (isWeekdaysOnly)
                daysOfWeek = new DayOfWeek[5];
            else
                daysOfWeek = new DayOfWeek[7];

            // Weekdays
            daysOfWeek[0] = DayOfWeek.Monday;
            daysOfWeek[1] = DayOfWeek.Tuesday;
            daysOfWeek[2] = DayOfWeek.Wednesday;
            daysOfWeek[3] = DayOfWeek.Thursday;
            daysOfWeek[4] = DayOfWeek.Friday;

            if (!isWeekdaysOnly)
            {
                // Weekend
                daysOfWeek[5] = DayOfWeek.Saturday;
                daysOfWeek[6] = DayOfWeek.Sunday;
            }

            return daysOfWeek;
        }

        private int GetWorkdayTotal(Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification)
        {
            // Sums all three classes over Monday to Friday.
            return GetVehicleTotal(dayToHourlyClassification, true, false);
        }

        private int GetWorkdayTotal(Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification, bool isLargeVehOnly)
        {
            // Sums Monday to Friday, limited to class row 2 when isLargeVehOnly is true.
            return GetVehicleTotal(dayToHourlyClassification, true, isLargeVehOnly);
        }

        private int GetAllDaysTotal(Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification)
        {
            // Sums all three classes over all seven days.
            return GetVehicleTotal(dayToHourlyClassification, false, false);
        }

        private int GetAllDaysTotal(Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification, bool isLargeVehOnly)
        {
            // Sums all seven days, limited to class row 2 when isLargeVehOnly is true.
            return GetVehicleTotal(dayToHourlyClassification, false, isLargeVehOnly);
        }

        /// <summary>
        /// Adds each chosen day's 24-hour total. A day missing from the dictionary would throw
        /// KeyNotFoundException, but tables from GetDayOfTheWeekAndVehicleCount hold all seven
        /// days.
        /// </summary>
        private int GetVehicleTotal(Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification, bool isWorkdayWeek, bool isLargeVehOnly)
        {
            DayOfWeek[] daysOfWeek = GetDaysOfTheWeek(isWorkdayWeek);
            Int32 total = 0;
            foreach (DayOfWeek day in daysOfWeek)
            {
                CustomHistogramDaily hourlyClassification = dayToHourlyClassification[day];
                total += hourlyClassification.GetTotalVehicleCount(isLargeVehOnly);
            }

            return total;
        }

        private double GetMaxFlowPM(Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification, Int32 numOfWeeks)
        {
            return GetMaxFlowPM(dayToHourlyClassification, numOfWeeks, false);
        }

        private double GetMaxFlowPM(Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification, Int32 numOfWeeks, bool isLargeVehOnly)
        {
            return GetMaxFlow(dayToHourlyClassification, false, numOfWeeks, isLargeVehOnly);
        }

        private double GetMaxFlowAM(Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification, Int32 numOfWeeks)
        {
            return GetMaxFlowAM(dayToHourlyClassification, numOfWeeks, false);
        }

        private double GetMaxFlowAM(Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification, Int32 numOfWeeks, bool isLargeVehOnly)
        {
            return GetMaxFlow(dayToHourlyClassification, true, numOfWeeks, isLargeVehOnly);
        }

        /// <summary>
        /// Looks only at Monday to Friday and returns the largest stored peak for the chosen half
        /// of the day, or 0 if every peak is 0. The int is widened to double.
        /// </summary>
        private double GetMaxFlow(Dictionary<DayOfWeek, CustomHistogramDaily> dayToHourlyClassification, bool isAM, int numOfWeeks, bool isLargeVehOnly)
        {
            DayOfWeek[] daysOfWeek = GetDaysOfTheWeek(true);
            int max = 0;
            foreach (DayOfWeek day in daysOfWeek)
            {
                CustomHistogramDaily hourlyClassification = dayToHourlyClassification[day];
                if (isAM)
                {
                    // Picks the class-2 peak or the all-class peak.
                    int hourCnt = isLargeVehOnly ? hourlyClassification.HighestAMHGV : hourlyClassification.HighestAM;
                    if (hourCnt > max)
                        max = hourCnt;
                }
                else
                {
                    int hourCnt = isLargeVehOnly ? hourlyClassification.HighestPMHGV : hourlyClassification.HighestPM;
                    if (hourCnt > max)
                        max = hourCnt;
                }
            }

            return max;
        }


        /// <summary>
        /// One weekday's class counts, as three class rows by 24 hour columns, plus four running
        /// peaks.
        /// </summary>
        private class CustomHistogramDaily
        {
            /// <summary>
            /// Row 2 is the one GetTotalVehicleCount treats as HGV. An index outside 0–2 or 0–23
            /// throws IndexOutOfRangeException.
            /// </summary>
            private int[,] histogramClassificationPerHour = new int[3, 24];

            /// <summary>
            /// The first index is the class row and the second is the hour of day.
            /// </summary>
            public int this[int classification, int startHour]
            {
                get
                {
                    if (histogramClassificationPerHour != null)
                    {
                        return histogramClassificationPerHour[classification, startHour];
                    }
                    else
                        throw new NullReferenceException("Cannot get histogram value due to object not initialized.");
                }

                set
                {

                    if (histogramClassificationPerHour != null)
                    {
                        histogramClassificationPerHour[classification, startHour] = value;
                    }
                    else
                        throw new NullReferenceException("Cannot set histogram value due to object not initialized.");
                }
            }

            /// <summary>
            /// All four peaks start at 0, and the setters below never lower them.
            /// </summary>
            int highestAM = 0, highestPM = 0, highestAMHGV = 0, highestPMHGV = 0;

            public int HighestAM
            {
                get { return highestAM; }
                set
                {
                    // Only a larger value is stored, so assigning an equal, smaller or negative
                    // value leaves the peak as it was.
                    if (value > highestAM)
                        highestAM = value;
                }
            }
            public int HighestPM
            {
                get { return highestPM; }
                set
                {
                    // Same max-only rule as HighestAM.
                    if (value > highestPM)
                        highestPM = value;
                }
            }
            public int HighestAMHGV
            {
                get { return highestAMHGV; }
                set
                {
                    // Same max-only rule as HighestAM.
                    if (value > highestAMHGV)
                        highestAMHGV = value;
                }
            }
            public int HighestPMHGV
            {
                get { return highestPMHGV; }
                set
                {
                    // Same max-only rule as HighestAM.
                    if (value > highestPMHGV)
                        highestPMHGV = value;
                }
            }
            /// <summary>
            /// Sums 24 hours, always including row 2 and adding rows 0 and 1 unless isHGVOnly is
            /// true. For one hour of 10, 20 and 5, the total is 35, or 5 when isHGVOnly is true.
            /// </summary>
            public int GetTotalVehicleCount(bool isHGVOnly)
            {
                int total = 0;

                if (histogramClassificationPerHour != null)
                {
                    for (int hour = 0; hour < 24; hour++)
                    {
                        // ADD CLASSES FOR CARS AND SMALL VEHICLES ONLY IF WE WANT TOTAL COUNT, NOT HGV ONLY
                        if (!isHGVOnly)
                        {
                            total += histogramClassificationPerHour[0, hour];
                            total += histogramClassificationPerHour[1, hour];
                        }

                        total += histogramClassificationPerHour[2, hour];
                    }
                }

                return total;
            }
        }
        /// <summary>
        /// Carries the four peaks from GetMaxFlowInfoForBothDirection to FillCellWithData.
        /// </summary>
        private struct MaxFlowInformation
        {
            public int maxFlowAM, maxFlowPM;
            public int maxFlowAM_HGV, maxFlowPM_HGV;
        }
    }

    /// <summary>
    /// Reads only the inbound analysis set. It writes header lines from its SummaryPage, then
    /// hourly speed-band counts, then two percentile columns per hour.
    /// </summary>
    public class FenmeTorCustomReport : ICSVCustomReport
    {
        private int[,] histogram = new int[3, 24];
        /// <summary>
        /// Like the other report, this builder is never cleared, so repeat calls on one instance
        /// append to earlier text.
        /// </summary>
        StringBuilder _stringBuilder = new StringBuilder();
        char _delimeter = '\t';

        public void CreateReport(HistogramReportRequest reportRequest)
        {
            try
            {
                using (CWaitCursor c = new CWaitCursor())
                {
                    // The text must be fully built before it is copied.
                    FillDataCell(reportRequest);
                    Clipboard.SetText(_stringBuilder.ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured While Generating Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Console.WriteLine("Error occured in InitExcelDocument (reportFormnew.cs): " + ex.Message);
            }
        }

        private void FillDataCell(HistogramReportRequest reportRequest)
        {
            string prName = reportRequest.ProjectName;
            string lName = reportRequest.Project.ProjectNotes;
            // The "MM/dd/yyyy" format uses the current culture, in which "/" becomes that
            // culture's date separator.
            string duration = reportRequest.InboundAnalysisSet.SummaryPage.ReportFromStart.ToString("MM/dd/yyyy HH:mm:ss") + " through " + reportRequest.InboundAnalysisSet.SummaryPage.ReportFromStop.ToString("MM/dd/yyyy HH:mm:ss");
            string adt = reportRequest.InboundAnalysisSet.SummaryPage.Aadt.ToString();
            string spdLmt = reportRequest.InboundAnalysisSet.SummaryPage.SpeedLimit.ToString();
            string spdPrcntile = reportRequest.InboundAnalysisSet.SummaryPage.EightyFifthSpeed.ToString();
            string pl_interval = reportRequest.InboundAnalysisSet.SummaryPage.SpeedInterval.ToString() + " " + reportRequest.InboundAnalysisSet.SummaryPage.Units;
            // The limit is rounded down to a multiple of the bin width before counting: 47 with
            // width 5 becomes 45.
            string overLmt = reportRequest.InboundAnalysisSet.CountOverSpeed(reportRequest.InboundAnalysisSet.SummaryPage.SpeedLimit - (reportRequest.InboundAnalysisSet.SummaryPage.SpeedLimit % reportRequest.InboundAnalysisSet.getBinWidth())).ToString();

            int[,] hist = CreateHistogram(reportRequest);
            double[] eightyFifth = GetHourlyPercentile(85, reportRequest);
            double[] fiftieth = GetHourlyPercentile(50, reportRequest);

            // Eight header lines follow in this order, one value per line.
            _stringBuilder.Append(prName + Environment.NewLine);
            _stringBuilder.Append(lName + Environment.NewLine);
            _stringBuilder.Append(duration + Environment.NewLine);
            _stringBuilder.Append(adt + Environment.NewLine);
            _stringBuilder.Append(spdLmt + Environment.NewLine);
            _stringBuilder.Append(spdPrcntile + Environment.NewLine);
            _stringBuilder.Append(pl_interval + Environment.NewLine);
            _stringBuilder.Append(overLmt + Environment.NewLine);

            // 24 rows for hours 0–23, each with three counts: at or below the limit, up to 5 over,
            // and more than 5 over.
            for (int i = 0; i < 24; i++)
            {
                _stringBuilder.Append(hist[0, i].ToString() + _delimeter);
                _stringBuilder.Append(hist[1, i].ToString() + _delimeter);
                _stringBuilder.Append(hist[2, i].ToString() + Environment.NewLine);
            }

            // 24 rows, each pairing the 85th and 50th entries for the same hour.
            for (int i = 0; i < 24; i++)
            {
                _stringBuilder.Append(eightyFifth[i].ToString() + _delimeter + fiftieth[i].ToString() + Environment.NewLine);
            }
            // The same text is echoed to the console.
            Console.WriteLine(_stringBuilder.ToString());
        }

        /// <summary>
        /// Sorts each speed bin's count from every one-hour window into three bands by hour of day.
        /// All days of the period add into the same 24 columns.
        /// </summary>
        private int[,] CreateHistogram(HistogramReportRequest reportRequest)
        {
            int[,] histogram = new int[3, 24];

            int[] cntHistByTime;
            // Bin k's count is read against binArray[k] as its speed.
            int[] binArray = reportRequest.InboundAnalysisSet.BinArray;
            DateTime startDateTime = reportRequest.InboundAnalysisSet.GetDataStartDate();
            DateTime endDateTime = reportRequest.InboundAnalysisSet.GetDataEndDate();

            DateTime startDaily = reportRequest.InboundAnalysisSet.GetDataStartDate().Date;
            // Here the window ends exactly on the next hour, unlike the Lanvemex report's :59:59
            // end. Whether a vehicle on the boundary is counted twice depends on how
            // getCntHistogramByMinutes treats the end point.
            DateTime endDaily = startDaily.AddHours(1);
            // This limit comes from the set's SpeedLimit, not from the SummaryPage value used in
            // the header lines.
            double speedLimit = (double)reportRequest.InboundAnalysisSet.SpeedLimit;

            do
            {
                // Each pass starts at midnight and steps through the 24 hours of one day.
                for (int hour = 0; startDaily <= endDateTime && hour < 24; hour++)
                {
                    // Get speed count data in 1-hour inteval
                    cntHistByTime = reportRequest.InboundAnalysisSet.getCntHistogramByMinutes(hour, 0, 60, startDaily, endDaily);

                    if (cntHistByTime != null)
                    {
                        for (int k = 0; k < cntHistByTime.Length; k++)
                        {
                            if (cntHistByTime[k] > 0)
                            {
                                int count = cntHistByTime[k];
                                int speed = binArray[k];

                                // With a limit of 30, a bin speed of 30 goes to band 0, 35 to band
                                // 1 and 36 to band 2.
                                if (speed <= speedLimit)
                                {
                                    histogram[0, hour] += count;
                                }
                                else if (speed > speedLimit && speed <= (speedLimit + 5))
                                {
                                    histogram[1, hour] += count;
                                }
                                else if (speed > (speedLimit + 5))
                                {
                                    histogram[2, hour] += count;
                                }
                            }
                        }
                    }

                    // Both ends move on by one hour together.
                    startDaily = startDaily.AddHours(1);
                    endDaily = endDaily.AddHours(1);
                }
            } while (startDaily <= endDateTime);

            return histogram;
        }

        private double[] GetHourlyPercentile(int percentile, HistogramReportRequest reportRequest)
        {
            double[] hourlyPercentile = new double[24];
            reportRequest.InboundAnalysisSet.GetDataStartDate();
            reportRequest.InboundAnalysisSet.GetDataEndDate();

            return hourlyPercentile;
        }
    }

    /// <summary>
    /// Provide easy access to the method for cross-thread call to update/change UI 
    /// by simply calling control_to_change.PerformSafelyInvoke(() => expression)
    /// without having to write the InvokeRequired code
    /// </summary>
    public static class CrossThreadExtensions
    {
        /// <summary>
        /// On another thread, Invoke waits until the UI thread has run the action, and an exception
        /// thrown by the action comes back to the caller.
        /// </summary>
        public static void PerformSafelyInvoke(this Control target, Action action)
        {
            // InvokeRequired is false on the owning thread and also while the control has no
            // handle. In both cases the action runs on the calling thread.
            if (target.InvokeRequired)
            {
                target.Invoke(action);
                return;
            }

            action();
        }

        /// <summary>
        /// The argument is passed through Invoke's object array, so a value type is boxed.
        /// </summary>
        public static void PerformSafelyInvoke<T1>(this Control target, Action<T1> action, T1 parameter)
        {
            if (target.InvokeRequired)
            {
                target.Invoke(action, parameter);
                return;
            }

            action(parameter);
        }

        /// <summary>
        /// Both arguments go through Invoke's object array, in this order.
        /// </summary>
        public static void PerformSafelyInvoke<T1, T2>(this Control target, Action<T1, T2> action, T1 p1, T2 p2)
        {
            if (target.InvokeRequired)
            {
                target.Invoke(action, p1, p2);
                return;
            }

            action(p1, p2);
        }

        /// <summary>
        /// Off the UI thread this posts the action and returns without waiting. On the UI thread it
        /// runs the action at once, so callers can't count on either timing.
        /// </summary>
        public static void PerformSafelyBeginInvoke(this Control target, Action action)
        {
            if (target.InvokeRequired)
            {
                target.BeginInvoke(action);
                return;
            }

            action();
        }

        /// <summary>
        /// Same timing rule as the parameterless PerformSafelyBeginInvoke, with the argument passed
        /// through BeginInvoke.
        /// </summary>
        public static void PerformSafelyBeginInvoke<T1>(this Control target, Action<T1> action, T1 parameter)
        {
            if (target.InvokeRequired)
            {
                target.BeginInvoke(action, parameter);
                return;
            }

            action(parameter);
        }

        /// <summary>
        /// Same timing rule as the parameterless PerformSafelyBeginInvoke, with both arguments
        /// passed in this order.
        /// </summary>
        public static void PerformSafelyBeginInvoke<T1, T2>(this Control target, Action<T1, T2> action, T1 p1, T2 p2)
        {
            if (target.InvokeRequired)
            {
                target.BeginInvoke(action, p1, p2);
                return;
            }

            action(p1, p2);
        }
    }
}
