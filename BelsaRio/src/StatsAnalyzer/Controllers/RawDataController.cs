/*
 * Loads stored measurement data from the SQLite layer into analysis sets for reporting. loadDbData
 * is the entry point. It drops datasets whose units do not match the previously accepted one, then
 * picks a loader through GetLoadDataTarget from the first accepted dataset's record type. It calls
 * that loader with a null set, so the loader builds a fresh one, and then removes duplicate
 * records. The histogram and individual-target loaders turn DataTable rows into Statsvector rows
 * of per-bin counts, and the individual-target loader also keeps one rawdata entry per target; the
 * status loader fills status entries, and the bike-track, lane and speed-lane loaders hand DAL
 * record lists to the set's SetRawRecords. CountsForTimeHistogram stands apart and totals every
 * speed-bin column read through a data reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelsaRio.DAL;
using TracerX;
using BelsaRio.Core;
using System.Windows.Forms;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Reports;
using System.Data;
using System.Data.SQLite;

namespace BelsaRio.StatsAnalyzer.Controllers
{
    public class RawDataController
    {
        /// <summary>
        /// Number of speed-bin columns read from each histogram row, the upper limit of the bin
        /// edges built from BinIntervals, and the bin capacity passed when a HistogramAnalysisSet
        /// is created.
        /// </summary>
        const int MAX_BINS = 200; // This may change based on data and dataset reuirements.

        // returns the total count of all speed bins
        public int CountsForTimeHistogram(int projectId, int dataId, DateTime startDate, DateTime stopDate)
        {
            SQLiteDataReader reader;
            // Stays -1 when the DAL returns no reader, so a failed query can be told apart from an
            // empty range, which returns 0.
            int retVal = -1;
            reader = SQLiteDAL.Instance.GetRawDataForProjectWithReader(projectId, dataId, startDate, stopDate);

            // The using statement accepts a null reader, so the reader is disposed only when one
            // was returned, and it is disposed even if parsing a value throws.
            using (reader)
            if (reader != null)
            {
                retVal = 0;
                // get the record count.
                while (reader.Read())
                {
                    // Every column whose name starts with the speed-bin prefix is added to one
                    // total across all rows, and DBNull counts as zero: a row with bin values 3,
                    // DBNull and 5 adds 8.
                    for (int fieldOrd = 0; fieldOrd < reader.FieldCount; fieldOrd++)
                    {
                        int speedbin_count = 0;
                        string columnName = reader.GetName(fieldOrd);
                        if (columnName.StartsWith(CodeStrings.HARD_speedbin))
                        {
                            if (reader[columnName] != DBNull.Value)
                            {
                                // Int32.Parse on the text form accepts any stored type that prints
                                // as an integer; a value such as 2.5 throws FormatException out of
                                // the method.
                                speedbin_count = Int32.Parse(reader[columnName].ToString());
                            }
                            retVal += speedbin_count;
                        }
                        else if (columnName.Equals(CodeStrings.HARD_datetimestamp))
                            if (reader[columnName] != DBNull.Value)
                            {
                                // The timestamp column is only written to the console and does not
                                // affect the returned total.
                                Console.WriteLine(reader[columnName].ToString());
                            }
                    }
                }
            }
            return retVal;
        }

        public AnalysisSet loadDbData(ReportRequest reportRequest, List<StatsInfo> statsInfos, DateTime startDate, DateTime stopDate)
        {
            // Stays null when nothing can be loaded: no datasets, an unmapped record type, or a
            // loader that rejects the data.
            AnalysisSet retVal = null;

            // here we should have, by definition - all of the same type of data - so should be able to load rawdatafactory for the
            // 0th index.

            LoadDataTarget theTargetController = null;
            List<StatsInfo> statsInfosToLoad = new List<StatsInfo>();
            // SHOW AWARE THAT THERE MAY BE INCOMPATIBLE UNITS - AND SKIP THOSE
            for (int i = 0; i < statsInfos.Count; i++)
            {
                // Each candidate is checked against the most recently accepted dataset, not the
                // first. The first dataset is always accepted, and each incompatible one raises
                // its own warning and is skipped while the rest are still checked.
                if (statsInfosToLoad.Count > 0)
                {
                    if (statsInfos[i].IsCompatible(statsInfosToLoad[statsInfosToLoad.Count - 1], reportRequest.IsMerging))
                    {
                        statsInfosToLoad.Add(statsInfos[i]);
                    }
                    else
                    {
                        MessageBox.Show(StringResources.STR_DatasetsDifferentUnits, StringResources.STR_CannotMerge, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    statsInfosToLoad.Add(statsInfos[i]);
                }
            }
            if (statsInfosToLoad.Count > 0)
            {
                // Only the first accepted dataset's record type chooses the loader for all of
                // them.
                theTargetController = GetLoadDataTarget(statsInfosToLoad[0]);
                if (theTargetController != null)
                {
                    // Passing the still-null retVal makes the loader build a new analysis set
                    // instead of appending to an existing one.
                    retVal = theTargetController(retVal, reportRequest, statsInfosToLoad, startDate, stopDate);
                    if (retVal != null)
                    {
                        // Runs once, after every accepted dataset has been loaded into the set.
                        retVal.DeleteDuplicateRecords();
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Shared loader signature: the first argument is an existing set to add to, or null to
        /// create one, and the result is the filled set or null when the loader refuses the data.
        /// </summary>
        delegate AnalysisSet LoadDataTarget(AnalysisSet analysisSet, ReportRequest reportRequest, List<StatsInfo> statsInfo, DateTime startdt, DateTime enddt);

        LoadDataTarget GetLoadDataTarget(StatsInfo statsInfo)
        {
            LoadDataTarget retVal;
            // RECORD_NOT_DEFINED goes to the speed-lane loader, and any type not listed yields
            // null, which makes loadDbData return null without reading the database.
            switch (statsInfo.RecType)
            {
                case FLASH_STORAGE_RECORD.RECORD_HIST_DEBUG:
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                    retVal = InternalLoadHistogramDataFromDB;
                    break;

                case FLASH_STORAGE_RECORD.RECORD_TGZL_MPH:
                case FLASH_STORAGE_RECORD.RECORD_TGZL_KPH:
                case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH_OUT:
                case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH:
                    retVal = InternalLoadIndividualBikeTrackTgtDataFromDB;
                    break;

                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG:
                    retVal = InternalLoadIndividualTgtDataFromDB;
                    break;

                case FLASH_STORAGE_RECORD.RECORD_STATUS:
                    retVal = InternalLoadStatusRecordDataFromDB;
                    break;

                // it may be that not all reports need to read the db
                case FLASH_STORAGE_RECORD.RECORD_NOT_DEFINED:
                    retVal = InternalLoadSpeedLaneTgtDataFromDB;
                    break;

                case FLASH_STORAGE_RECORD.RECORD_LANE_CNT:
                    retVal = InternalLoadLaneTgtDataFromDb;
                    break;

                default:
                    retVal = null;
                    break;
            }
            return retVal;
        }

        // load all of the data from the SQLite into the raw records of the analysis set
        AnalysisSet InternalLoadHistogramDataFromDB(AnalysisSet inAnalysisSet, ReportRequest reportRequest, List<StatsInfo> statsInfos, DateTime startDt, DateTime endDt)
        {
            using (HRLog.Log.InfoCall())
            {
                // The cast lets a null set through, but a non-null set of another AnalysisSet type
                // throws InvalidCastException.
                HistogramAnalysisSet retVal = (HistogramAnalysisSet)inAnalysisSet;
                // The bin width comes from the first dataset only.
                int binIntervals = statsInfos[0].BinIntervals;
                if(retVal == null)
                {
                    retVal = new HistogramAnalysisSet(reportRequest, MAX_BINS);
                    retVal.BinIntervals = binIntervals;
                    retVal.DataSetName = statsInfos[0].DatasetName;
                    retVal.ProjectId = statsInfos[0].ProjectId;
                    retVal.DataSetUnits = statsInfos[0].Units;
                    retVal.Direction = statsInfos[0].Dir;
                    retVal.RecType = statsInfos[0].RecType;

                }
                // but check all of the stats_info items to assure same units
                // these are from histogram data
                if (retVal.BinIntervals > 0 && retVal.BinIntervals != binIntervals) {
                    // This check can only fail for a passed-in set with a different nonzero width,
                    // because a new set was just given this same width; the user is warned and
                    // null is returned.
                    MessageBox.Show(StringResources.STR_DatasetsDifferentResolutions, StringResources.STR_CannotMerge, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                retVal.BinIntervals = binIntervals;

                // set up the speed bins for preprocessing
                for (int col = 0, j = 0; col < MAX_BINS; )
                {
                    // Builds the upper edge of each bin by stepping BinIntervals up to MAX_BINS:
                    // with a width of 5, BinArray becomes 5, 10, ..., 200 and BinCnt grows by 40.
                    // The loop ends only for a positive width.
                    col += retVal.BinIntervals;
                    retVal.BinArray[j] = col;
                    retVal.BinCnt += 1;
                    j++;
                }
                // rip thru all of the records converting into separate stats row based on speed bin
                DataTable binnedDataTable = SQLiteDAL.Instance.GetRawDataForProject(statsInfos[0].ProjectId, statsInfos, startDt, endDt);

                // Row by Row copy from DataTable to ArrayList
                foreach (DataRow dr in binnedDataTable.Rows)
                {
                    Statsvector newrow = new Statsvector();
                    // The row is added to the list before it is filled, so a cast failure further
                    // down leaves a partly filled row in the set and the exception leaves the
                    // method.
                    retVal.RowArrayList.Add(newrow);
                    // Every row takes the first dataset's id and direction, even when several
                    // datasets are merged.
                    newrow.m_importID = statsInfos[0].DataId;
                    // set new rows dir (3rd element of ARR)
                    newrow.m_dir = statsInfos[0].Dir;
                    // The timestamp may arrive as a DateTime or as text; text is parsed through
                    // settimestamp.
                    if (dr[CodeStrings.HARD_datetimestamp].GetType() == typeof(DateTime))
                        newrow.setDT((DateTime)dr[CodeStrings.HARD_datetimestamp]);
                    else
                        newrow.settimestamp = dr[CodeStrings.HARD_datetimestamp].ToString();

                    int i = 0;
                    newrow.counts[i] = 0;
                    // Marks rows whose counts were folded from speed-bin columns; the
                    // individual-target loader sets this false.
                    newrow.isBinnedData = true;
                    // Folds the MAX_BINS speed-bin columns into wider bins, moving to the next bin
                    // once the column index exceeds the current upper edge. With a width of 5,
                    // columns 0 to 5 go to counts[0], 6 to 10 to counts[1] and 11 to 15 to
                    // counts[2], so the first bin spans six columns.
                    for (int speedbin = 0; speedbin < MAX_BINS; speedbin++)
                    {
                        if (speedbin > retVal.BinArray[i])
                        {
                            i++;
                            newrow.counts[i] = 0;
                        }
                        // Column names are the speed-bin prefix followed by the bin index. DBNull
                        // adds nothing, and any value not boxed as an int makes the cast throw.
                        object otherSpeedBinValue = dr[CodeStrings.HARD_speedbin + speedbin];
                        if (otherSpeedBinValue != System.DBNull.Value)
                        {
                            newrow.counts[i] += (int)otherSpeedBinValue;
                        }

                    }
                }
                return retVal;
            }
        }

        // load all of the data from the SQLite into the raw records of the analysis set
        AnalysisSet InternalLoadIndividualTgtDataFromDB(AnalysisSet inAnalysisSet, ReportRequest reportRequest, List<StatsInfo> statsInfos, DateTime startDt, DateTime endDt)
        {
            using (HRLog.Log.InfoCall())
            {
                HistogramAnalysisSet retVal = (HistogramAnalysisSet)inAnalysisSet;
                if (retVal == null)
                {
                    retVal = new HistogramAnalysisSet(reportRequest, MAX_BINS);
                    retVal.BinIntervals = 1;
                    retVal.DataSetUnits = statsInfos[0].Units;
                    retVal.Direction = statsInfos[0].Dir;
                    retVal.RecType = statsInfos[0].RecType;
                }
                // but check all of the stats_info items to assure same units
                // these are from histogram data
                if (retVal.BinIntervals > 0 && retVal.BinIntervals != 1)
                {
                    // Individual targets always use a bin width of 1, so a passed-in set with any
                    // other nonzero width is rejected with a warning and null.
                    MessageBox.Show(StringResources.STR_DatasetsDifferentResolutions, StringResources.STR_CannotMerge, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
                retVal.BinIntervals = 1;

                // set up the speed bins for preprocessing
                for (int col = 0, j = 0; col < MAX_BINS; )
                {
                    // With width 1 the edges are 1, 2, ..., 200, so index speed - 1 is the bin
                    // whose upper edge equals the rounded speed.
                    col += retVal.BinIntervals;
                    retVal.BinArray[j] = col;
                    retVal.BinCnt += 1;
                    j++;
                }
                // rip thru all of the records converting into separate stats row based on speed bin
                DataTable binnedDataTable = SQLiteDAL.Instance.GetRawDataEachForProject(statsInfos[0].ProjectId, statsInfos, startDt, endDt);

                // Position of the current row within its timestamp group, used below as a
                // millisecond offset.
                int counter = 0;
                foreach (DataRow dr in binnedDataTable.Rows)
                {
                    // if this is a new data row (or empty table), just add it
                    if (retVal.RowArrayList.Count == 0 || ((Statsvector)retVal.RowArrayList[retVal.RowArrayList.Count - 1]).gettimestamp != RowTimestamp(dr))
                    {
                        // Consecutive rows with the same timestamp, as RowTimestamp computes it,
                        // share one Statsvector. A new one starts on the first row and whenever
                        // the timestamp changes, so the row order of the table decides the
                        // grouping.
                        retVal.RowArrayList.Add(new Statsvector());
                        counter = 0;
                    }
                    else
                        counter += 1;
                    // The Statsvector for the current timestamp group, which may already hold
                    // counts from earlier rows.
                    Statsvector newrow = ((Statsvector)retVal.RowArrayList[retVal.RowArrayList.Count - 1]);

                    newrow.isBinnedData = false;

                    rawdata rd = new rawdata();
                    // just retrieve the one value
                    newrow.m_importID = (int)dr[CodeStrings.HARD_importid];
                    // Here the import id comes from the row itself, unlike in the histogram
                    // loader, and it selects the matching dataset's direction; an id not among
                    // statsInfos falls back to the first dataset's direction.
                    rd.m_importID = (int)dr[CodeStrings.HARD_importid];
                    // specific to bike tracks. do here since a data stats_info row is created for each directional dataset
                    // but can't change what we return in the table joined with unions and left joins,  etc.
                    StatsInfo si = statsInfos.Find(x => x.DataId.Equals(newrow.m_importID));
                    if (si != null)
                    {
                        newrow.m_dir = si.Dir;
                        rd.dir = si.Dir;
                    }
                    else
                    {
                        newrow.m_dir = statsInfos[0].Dir;
                        rd.dir = statsInfos[0].Dir;
                    }
                    if (dr[CodeStrings.HARD_datetimestamp].GetType() == typeof(DateTime))
                        newrow.setDT((DateTime)dr[CodeStrings.HARD_datetimestamp]);
                    else
                        newrow.settimestamp = dr[CodeStrings.HARD_datetimestamp].ToString();

                    // Targets in one timestamp group get distinct times by adding their group
                    // position in milliseconds: three rows at 12:00:00 become 12:00:00.000, .001
                    // and .002.
                    rd.dt = newrow.gettimestamp;
                    // add counter for ms
                    rd.dt = rd.dt.AddMilliseconds(counter);

                    try
                    {
                        // The speed must be a boxed double; any other type throws
                        // InvalidCastException, which is only logged.
                        object valLow = dr[CodeStrings.HARD_lowspeed];
                        if (valLow != System.DBNull.Value)
                        {
                            // Math.Round's default rounds half to even, so 35.6 and 36.5 both
                            // count in counts[35], while rd.speed keeps the unrounded value. A
                            // speed that rounds to 0 indexes -1 and throws after rd.speed is set;
                            // the catch logs it and the target is still added.
                            int speed = (int)Math.Round((double)valLow);
                            rd.speed = (float)(double)valLow;
                            newrow.counts[speed - 1] += 1;
                        }
                    }
                    catch
                    {
                        HRLog.Log.Error(StringResources.STR_CouldNotConvertValueToSpeed + dr[CodeStrings.HARD_lowspeed]);
                    }


                    try
                    {
                        object otherSpeedBinValue = dr[CodeStrings.HARD_class];
                        if (otherSpeedBinValue != System.DBNull.Value)
                        {
                            // Class is read as an int and cast to TARGET_VEHCLASS with no range
                            // check. A failed conversion shows a message box instead of logging,
                            // and processing of the row continues.
                            TARGET_VEHCLASS vclass = (TARGET_VEHCLASS)((int)otherSpeedBinValue);
                            rd.vclass = vclass;
                            newrow.Class = vclass;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(StringResources.STR_CouldNotConvertValueToSpeed + dr[CodeStrings.HARD_lowspeed]);
                    }
                    // for bike DET records sequence number is logged
                    try
                    {
                        // The sequence number, latitude and longitude columns are optional. When a
                        // column is missing or DBNull, the rawdata field keeps its default, and
                        // conversion errors are swallowed.
                        if (dr.Table.Columns.Contains(CodeStrings.HARD_SequenceNumber))
                        {
                            object otherSpeedBinValue = dr[CodeStrings.HARD_SequenceNumber];
                            if (otherSpeedBinValue != System.DBNull.Value)
                            {
                                rd.sequencenumber = (int)otherSpeedBinValue;
                            }
                        }
                    }
                    catch
                    {
                        // col is not in table - ignore
                    }
                    // likewise may have lat and lons attached
                    try
                    {
                        if (dr.Table.Columns.Contains(CodeStrings.HARD_lowLat))
                        {
                            object otherSpeedBinValue = dr[CodeStrings.HARD_lowLat];
                            if (otherSpeedBinValue != System.DBNull.Value)
                            {
                                rd.lat = (double)otherSpeedBinValue;
                            }
                        }
                    }
                    catch
                    {
                        // col is not in table - ignore
                    }
                    try
                    {
                        if (dr.Table.Columns.Contains(CodeStrings.HARD_lowLon))
                        {
                            object otherSpeedBinValue = dr[CodeStrings.HARD_lowLon];
                            if (otherSpeedBinValue != System.DBNull.Value)
                            {
                                rd.lon = (double)otherSpeedBinValue;
                            }
                        }
                    }
                    catch
                    {
                        // col is not in table - ignore
                    }
                    // Every row yields one rawdata entry, including rows whose speed or class
                    // could not be read.
                    retVal.RawTgtData.Add(rd);

                }
                return retVal;
            }
        }
        /// <summary>
        /// Reads the datetimestamp column and, for text, converts it with the same settimestamp and
        /// gettimestamp pair the loader applies to each row, using a throwaway Statsvector.
        /// </summary>
        private static DateTime RowTimestamp(DataRow dr)
        {
            object value = dr["datetimestamp"];
            if (value is DateTime)
                return (DateTime)value;
            Statsvector probe = new Statsvector();
            probe.settimestamp = value.ToString();
            return probe.gettimestamp;
        }
        AnalysisSet InternalLoadIndividualBikeTrackTgtDataFromDB(AnalysisSet inAnalysisSet, ReportRequest reportRequest, List<StatsInfo> statsInfos, DateTime startDt, DateTime endDt)
        {
            // btrr is null when the request is not a BikeTrackReportRequest. Reading
            // DirectionsToAnalyze then throws, and the catch below logs it and returns whatever
            // ret holds.
            BikeTrackReportRequest btrr = reportRequest as BikeTrackReportRequest;
            List<BikeTrackRawData> btRecs;
            BikeTrackAnalysisSet ret = null;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    ret = inAnalysisSet as BikeTrackAnalysisSet;

                    int avgEffectiveCount;
                    string err;
                    BikeTrackDir directions = btrr.DirectionsToAnalyze;
                    // The DAL filters by the requested directions and also returns an average
                    // effective count for a new set's constructor. Errors come back as text and
                    // are only logged, so loading goes on with whatever records were returned.
                    btRecs = SQLiteDAL.Instance.GetBikeTrackRawDataEachForProject(statsInfos[0].ProjectId, statsInfos, startDt, endDt, directions, out avgEffectiveCount, out err);
                    if (err.Length > 0) {
                        HRLog.Log.Error(err);
                    }

                    if (ret == null)
                    {
                        // FilterInfo is fetched only for a newly created set; a passed-in set
                        // keeps its own.
                        ret = new BikeTrackAnalysisSet(reportRequest, avgEffectiveCount);
                        ret.ProjectId = statsInfos[0].ProjectId;
                        ret.FilterInfo = SQLiteDAL.Instance.GetFilterDataInfo(ret.ProjectId);
                        ret.RecType = statsInfos[0].RecType;
                        ret.DataSetName = statsInfos[0].DatasetName;
                    }
                    // start concerning with direction because a stats_info row may have been created for directional dataset.
                    ret.SetRawRecords(btRecs);
                }
            }
            catch (Exception e) {
                // Every exception is logged, not rethrown, so a failed load reaches the caller as
                // a null or partly filled set.
                HRLog.Log.Error(e);
            }
            return ret;
        }
        AnalysisSet InternalLoadStatusRecordDataFromDB(AnalysisSet inAnalysisSet, ReportRequest reportRequest, List<StatsInfo> statsInfos, DateTime startDt, DateTime endDt)
        {
            using (HRLog.Log.InfoCall())
            {
                StatusDataAnalysisSet retVal = (StatusDataAnalysisSet)inAnalysisSet;
                if (retVal == null)
                {
                    retVal = new StatusDataAnalysisSet(reportRequest);
                    retVal.DataSetName = statsInfos[0].DatasetName;
                    retVal.DataSetUnits = statsInfos[0].Units;
                    retVal.RecType = statsInfos[0].RecType;
                }
                // rip thru all of the records converting into separate stats row based on speed bin
                DataTable statusRecordDataTable = SQLiteDAL.Instance.GetFlashRawDataForProject(statsInfos[0].ProjectId, statsInfos, startDt, endDt);
                foreach (DataRow dr in statusRecordDataTable.Rows)
                {
                    // just retrieve the one value
                    statusdata value = new statusdata();
                    // The timestamp must arrive as a DateTime. This cast has no text fallback and
                    // sits outside the try, so a row with another type ends the load with an
                    // exception.
                    value.dt = (DateTime)dr[CodeStrings.HARD_datetimestamp];
                    // Volts, mAh and degC share one try: if volts fails to convert, mAh and degC
                    // stay unset for that row, yet the row is still added.
                    try
                    {
                        object otherSpeedBinValue = dr[CodeStrings.HARD_volts];
                        if (otherSpeedBinValue != System.DBNull.Value)
                        {
                            value.volts = (float)(double)otherSpeedBinValue;
                        }
                        otherSpeedBinValue = dr[CodeStrings.HARD_mAh];
                        if (otherSpeedBinValue != System.DBNull.Value)
                        {
                            value.mAh = (int)otherSpeedBinValue;
                        }
                        otherSpeedBinValue = dr[CodeStrings.HARD_degC];
                        if (otherSpeedBinValue != System.DBNull.Value)
                        {
                            value.degC = (float)(double)otherSpeedBinValue;
                        }
                    }
                    catch
                    {
                        HRLog.Log.Error("Could not convert db value object to volts, mAh or degC.");
                    }
                    retVal.StatusDataList.Add(value);

                }
                return retVal;
            }
        }
        AnalysisSet InternalLoadLaneTgtDataFromDb(AnalysisSet inAnalysisSet, ReportRequest reportRequest, List<StatsInfo> statsInfos, DateTime startDt, DateTime endDt)
        {
            LaneAnalysisSet ret = null;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    ret = inAnalysisSet as LaneAnalysisSet;
                    if (ret == null)
                    {
                        // Built before querying, since the constructor needs only the request; the
                        // as-cast gives null for any request that is not a CrossFireReportRequest.
                        ret = new LaneAnalysisSet(reportRequest as CrossFireReportRequest);
                        ret.ProjectId = statsInfos[0].ProjectId;
                        ret.FilterInfo = SQLiteDAL.Instance.GetFilterDataInfo(ret.ProjectId);
                        ret.RecType = statsInfos[0].RecType;
                        ret.DataSetName = statsInfos[0].DatasetName;
                    }
                    string err;
                    // DAL errors come back as text and are logged, and the returned records are
                    // still handed to the set.
                    List<LaneRec> recs = SQLiteDAL.Instance.GetLaneDataForImport(statsInfos, startDt, endDt, out err);
                    if (err.Length > 0)
                    {
                        HRLog.Log.Error(err);
                    }
                    ret.SetRawRecords(recs);
                }
            }
            catch (Exception e)
            {
                HRLog.Log.Error(e);
            }
            return ret;
        }
        AnalysisSet InternalLoadSpeedLaneTgtDataFromDB(AnalysisSet inAnalysisSet, ReportRequest reportRequest, List<StatsInfo> statsInfos, DateTime startDt, DateTime endDt)
        {
            // slrr is null for any other request type, and the query below then passes true for
            // IsMPH.
            SpeedLaneReportRequest slrr = reportRequest as SpeedLaneReportRequest;

            List<speedLanePreformedQueries.speedLaneVehicleRec> tgtRecs;
            SpeedLaneAnalysisSet ret = null;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    ret = inAnalysisSet as SpeedLaneAnalysisSet;

                    int avgEffectiveCount;
                    string err;
                    tgtRecs = SQLiteDAL.Instance.GetSpeedLaneDataForImport(statsInfos, startDt, endDt, slrr == null? true: slrr.IsMPH, out avgEffectiveCount, out err);
                    if (err.Length > 0)
                    {
                        HRLog.Log.Error(err);
                    }

                    if (ret == null)
                    {
                        // Created only after the query, because the constructor takes the
                        // avgEffectiveCount that the query returns.
                        ret = new SpeedLaneAnalysisSet(reportRequest, avgEffectiveCount);
                        ret.ProjectId = statsInfos[0].ProjectId;
                        ret.FilterInfo = SQLiteDAL.Instance.GetFilterDataInfo(ret.ProjectId);
                        ret.RecType = statsInfos[0].RecType;
                        ret.DataSetName = statsInfos[0].DatasetName;
                    }
                    // start concerning with direction because a stats_info row may have been created for directional dataset.
                    ret.SetRawRecords(tgtRecs);
                }
            }
            catch (Exception e)
            {
                // As in the other list-based loaders, exceptions are logged and ret is returned as
                // it stands.
                HRLog.Log.Error(e);
            }
            return ret;
        }
    }
}
