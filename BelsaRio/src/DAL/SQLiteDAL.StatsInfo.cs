/*
 * Reads and writes the per-project filter settings in ProjectFilter, and reads, trims and deletes
 * imported data sets described by StatsInfo rows and their raw-data tables. Each public method is
 * marked Synchronized, so calls on one instance run one at a time. The trim methods first delete
 * raw rows outside a time window. They then read the remaining rows in time order and write the
 * new row count and the first and last timestamps back to the matching StatsInfo row. Every method
 * catches and logs its own exceptions and returns a default instead (an unchanged or partly filled
 * object, an empty list, null, false or a sentinel), so callers see failure only through those
 * values or errorString.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Management;
using System.Diagnostics;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Linq;
using System.Drawing.Imaging;
using BelsaRio.Core;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.DAL
{
    public partial class SQLiteDAL : IDisposable
    {
        //Project
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Models.FilterDataInfo GetFilterDataInfo(int projectId)
        {
            using (var cc = HRLog.Log.InfoCall())
            {
                // The filter is created before the query runs, so a project with no ProjectFilter
                // row still gets an object holding the model's default values.
                var filter = new Models.FilterDataInfo();
                try
                {

                    // Only the first returned row is read; any further rows for the same project
                    // are ignored.
                    DataTable table = SQLiteHelper.GetResults(string.Format("select * from ProjectFilter where ProjectID={0}", projectId));
                    if (table.Rows.Count > 0)
                    {
                        // Flag columns hold integers where 1 means true and any other value means
                        // false. Each read is a direct unbox, so the column must come back as an
                        // int. A long or DBNull throws InvalidCastException, which the catch below
                        // logs, and the fields already assigned stay set.
                        filter.Activated = (int)table.Rows[0][CodeStrings.HARD_Enabled] == 1 ? true : false;
                        filter.StartDate = (DateTime)table.Rows[0][CodeStrings.HARD_StartDate];
                        filter.StopAfter = (int)table.Rows[0][CodeStrings.HARD_EnStopAfter] == 1 ? true : false;
                        // The stored value is unboxed as a double and then narrowed to float, so
                        // the column must come back as a real value, and digits beyond float
                        // precision are dropped.
                        filter.StopAfterHours = (float)(double)table.Rows[0][CodeStrings.HARD_StopAfterHours];
                        filter.FilterFreeFloat = (int)table.Rows[0][CodeStrings.HARD_EnFilterFreeFloat] == 1 ? true : false;
                        filter.FreeFloatSecs = (int)table.Rows[0][CodeStrings.HARD_FreeFloatSecs];
                        filter.MinVehicles = (int)table.Rows[0][CodeStrings.HARD_EnMinVehicles] == 1 ? true : false;
                        filter.MinNumVehicles = (int)table.Rows[0][CodeStrings.HARD_MinNumVehicles];
                        filter.FilterLargeVehicles = (int)table.Rows[0][CodeStrings.HARD_EnFilterLargeVehicles] == 1 ? true : false;
                        filter.StartFromSelectedData = (int)table.Rows[0][CodeStrings.HARD_EnStartFromSpecifiedDate] == 1 ? true : false;
                        filter.EnStopAtMinVehicles = (int)table.Rows[0][CodeStrings.HARD_EnStopAtMinVehicles] == 1 ? true : false;
                    }
                }
                catch (Exception e)
                {
                    string strTry = string.Format("SQLiteDal.SetProjectSpeedLimit; LaneGroups: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                    HRLog.Log.Error(e);
                }
                // Returned even after an exception, so the caller may receive a partly filled
                // filter and cannot tell it from a complete one.
                return filter;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void UpdateFilterDataInfo(int projectId, Models.FilterDataInfo info)
        {
            using (var cc = HRLog.Log.InfoCall())
            {
                try
                {
                    // The insert-or-update choice is made by counting rows first, and this count
                    // and the later write run as two separate statements.
                    string query = string.Format("Select count(*) from ProjectFilter where ProjectId={0}", projectId);
                    if (Convert.ToInt32(SQLiteHelper.RunScaler(query)) == 0)
                    {
                        // The fixed-width yyyy-MM-dd HH:mm:ss text in the invariant culture sorts
                        // in time order when compared as a string. TrimData relies on the same
                        // comparison against its stored timestamps.
                        string startDate = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", info.StartDate);
                        // Booleans are written as 1 or 0 to match how GetFilterDataInfo reads
                        // them. The invariant culture also keeps StopAfterHours as, for example,
                        // 1.5 rather than 1,5, because an extra comma would break the values list.
                        query = string.Format(CultureInfo.InvariantCulture, "insert into ProjectFilter (Enabled,StartDate,EnStopAfter,StopAfterHours,EnFilterFreeFloat,FreeFloatSecs,EnMinVehicles,MinNumVehicles,EnFilterLargeVehicles,EnStartFromSpecifiedDate,ProjectId,EnStopAtMinVehicles) values ({0},'{1}',{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})", info.Activated ? 1 : 0, startDate, info.StopAfter ? 1 : 0, info.StopAfterHours, info.FilterFreeFloat ? 1 : 0, info.FreeFloatSecs, info.MinVehicles ? 1 : 0, info.MinNumVehicles, info.FilterLargeVehicles ? 1 : 0, info.StartFromSelectedData ? 1 : 0, projectId, info.EnStopAtMinVehicles? 1 : 0);
                    }
                    else
                    {
                        string startDate = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", info.StartDate);
                        // Placeholder order differs from the insert: EnStopAtMinVehicles is {10}
                        // and projectId is {11}, which is the WHERE key and is not changed. Keep
                        // the argument list in step if you add columns.
                        query = string.Format(CultureInfo.InvariantCulture, "update ProjectFilter set Enabled={0},StartDate='{1}',EnStopAfter={2},StopAfterHours={3},EnFilterFreeFloat={4},FreeFloatSecs={5},EnMinVehicles={6},MinNumVehicles={7},EnFilterLargeVehicles={8},EnStartFromSpecifiedDate={9} ,EnStopAtMinVehicles={10} WHERE ProjectId={11}", info.Activated ? 1 : 0, startDate, info.StopAfter ? 1 : 0, info.StopAfterHours, info.FilterFreeFloat ? 1 : 0, info.FreeFloatSecs, info.MinVehicles ? 1 : 0, info.MinNumVehicles, info.FilterLargeVehicles ? 1 : 0, info.StartFromSelectedData ? 1 : 0, info.EnStopAtMinVehicles ? 1 : 0, projectId);
                    }

                    // Runs whichever statement was built. The method returns nothing, so a failed
                    // write shows up only in the log.
                    SQLiteHelper.RunNonQuery(query);

                }
                catch (Exception e)
                {
                    string strTry = string.Format("SQLiteDal.UpdateFilterDataInfo; LaneGroups: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                    HRLog.Log.Error(e);
                }
            }
        }

        //Updating Dir to Incoming in StatsInfo table when opening old projects.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool UpdateDirColInStatsInfoTable(Models.TARGET_DIRECTION dir)
        {
            // Starts at -1 so that an exception makes the method return false.
            int numRowsAffected = -1;
            try
            {
                // There is no WHERE clause, so every StatsInfo row in the database, across all
                // projects, gets this direction. The enum is written as its integer value inside
                // quotes.
                string query = string.Format("Update StatsInfo Set Dir = '{0}'", (int)dir);
                numRowsAffected = SQLiteHelper.RunNonQuery(query);
            }
            catch (Exception e)
            {
                string strTry = string.Format("SQLiteDal.UpdateDirColInStatsInfoTable; LaneGroups: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            // True when at least one row changed; an empty StatsInfo table gives false.
            return numRowsAffected > 0;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool UpdateDirColInStatsInfoTable()
        {
            // The parameterless overload stamps every row as incoming.
            return UpdateDirColInStatsInfoTable(Models.TARGET_DIRECTION.DIR_INCOMING);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Models.Configuration.StatsInfo> StatsInfoRecType(int projectID, Models.FLASH_STORAGE_RECORD recType, out string errorString)
        {
            errorString = string.Empty;
            List<Models.Configuration.StatsInfo> lstStatsInfo = new List<Models.Configuration.StatsInfo>();
            try
            {
                // Lat and Lon are stored as integers scaled by 10^7. Multiplying by 1.0 forces
                // real division, so 515000000 becomes 51.5 instead of the integer 51. The record
                // type is compared as its byte value, and this is the only query here that lists
                // columns instead of using select *.
                string query = string.Format("Select DataId, ProjectId, DataFileName, ImportTime, NumDataRowsInFile, DataStartTime, DataEndTime, ImportNotes, NumBins, BinIntervals, DatasetName, Units, Dir, RecType, ExportFile, Lat * 1.0/ 10000000 'Lat', Lon * 1.0/ 10000000 'Lon',ImageId,RadarId from StatsInfo where ProjectId = '{0}' and RecType='{1}'", projectID, (byte)recType);
                lstStatsInfo = GetStatsInfoFromQuery(query);
            }
            catch (Exception e)
            {
                // On failure the caller gets the message and stack trace in errorString along with
                // the empty list.
                errorString = string.Format("SQLiteDal.StatsInfoRecType: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return lstStatsInfo;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Models.Configuration.StatsInfo> StatsInfoIncoming(int projectID, out string errorString)
        {
            errorString = string.Empty;
            List<Models.Configuration.StatsInfo> lstStatsInfo = new List<Models.Configuration.StatsInfo>();
            try
            {
                // Incoming rows are selected with the hard-coded direction value 0 rather than an
                // enum cast as in the bike-track and lane queries.
                string query = string.Format("Select * from StatsInfo where ProjectId = {0} and Dir = 0", projectID);
                lstStatsInfo = GetStatsInfoFromQuery(query);
            }
            catch (Exception e)
            {
                errorString = string.Format("SQLiteDal.StatsInfoIncoming: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return lstStatsInfo;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Models.Configuration.StatsInfo> StatsInfoOutgoing(int projectID, out string errorString)
        {
            errorString = string.Empty;
            List<Models.Configuration.StatsInfo> lstStatsInfo = new List<Models.Configuration.StatsInfo>();
            try
            {
                // Outgoing rows use the hard-coded direction value 1.
                string query = string.Format("Select * from StatsInfo where ProjectId = {0} and Dir = 1", projectID);
                lstStatsInfo = GetStatsInfoFromQuery(query);
            }
            catch (Exception e)
            {
                errorString = string.Format("SQLiteDal.StatsInfoOutgoing: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return lstStatsInfo;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Models.Configuration.StatsInfo> StatsInfoBikeTrack(int projectID, out string errorString)
        {
            errorString = string.Empty;
            List<Models.Configuration.StatsInfo> lstStatsInfo = new List<Models.Configuration.StatsInfo>();
            try
            {
                // The direction value comes from the enum cast, so this query follows the enum's
                // numbering.
                string query = string.Format("Select * from StatsInfo where ProjectId = {0} and Dir = {1}", projectID, (int)Models.TARGET_DIRECTION.DIR_BIKETRACK);
                lstStatsInfo = GetStatsInfoFromQuery(query);
            }
            catch (Exception e)
            {
                errorString = string.Format("SQLiteDal.StatsInfoOutgoing: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return lstStatsInfo;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Models.Configuration.StatsInfo> StatsInfoLane(int projectID, out string errorString)
        {
            errorString = string.Empty;
            List<Models.Configuration.StatsInfo> lstStatsInfo = new List<Models.Configuration.StatsInfo>();
            try
            {
                // Selects the rows whose direction is DIR_LANE. Rows of this kind have their raw
                // data in RawDataLane, which TrimLaneData and DeleteLaneData work on.
                string query = string.Format("Select * from StatsInfo where ProjectId = {0} and Dir = {1}", projectID, (int)Models.TARGET_DIRECTION.DIR_LANE);
                lstStatsInfo = GetStatsInfoFromQuery(query);
            }
            catch (Exception e)
            {
                errorString = string.Format("SQLiteDal.StatsInfoLane: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return lstStatsInfo;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public List<Models.Configuration.StatsInfo> StatsSpeedLane(int projectID, out string errorString)
        {
            errorString = string.Empty;
            List<Models.Configuration.StatsInfo> lstStatsInfo = new List<Models.Configuration.StatsInfo>();
            try
            {
                // Selects the DIR_LANE_SPEED rows, whose raw data sits in RawSpeedLane as used by
                // TrimSpeedLaneData and DeleteSpeedLaneData.
                string query = string.Format("Select * from StatsInfo where ProjectId = {0} and Dir = {1}", projectID, (int)Models.TARGET_DIRECTION.DIR_LANE_SPEED);
                lstStatsInfo = GetStatsInfoFromQuery(query);
            }
            catch (Exception e)
            {
                errorString = string.Format("SQLiteDal.StatsSpeedLane: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return lstStatsInfo;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public Models.FLASH_STORAGE_RECORD GetRecordType(int projid, int dataid)
        {
            // -1 marks "no matching row" and is also left in place when an exception occurs.
            int b = -1;
            try
            {
                // The row count is taken first, and the record type is fetched only when at least
                // one row matches. If several rows match, the second query returns the value from
                // whichever row comes first.
                b = Convert.ToInt32(SQLiteHelper.RunScaler(string.Format("select count(RecType) FROM StatsInfo WHERE ProjectId='{0}' AND DataId='{1}'", projid, dataid)));
                if (b > 0)
                    b = Convert.ToInt32(SQLiteHelper.RunScaler(string.Format("select RecType FROM StatsInfo WHERE ProjectId='{0}' AND DataId='{1}'", projid, dataid)));
                else
                    b = -1;
            }
            catch (Exception e)
            {
                string strTry = string.Format("SQLiteDal.GetRecordType: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            // The int is narrowed to a byte in an unchecked cast, so the -1 sentinel comes out as
            // the record value 255. Callers therefore see 255 for a missing row or an error.
            return (Models.FLASH_STORAGE_RECORD)(byte)b;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteData(int projid, int dataid)
        {
            int iRet = -1;
            try
            {
                // The raw table name is the record type's table name with the project id appended,
                // for example project 7 gives that name followed by "7". The record type must be
                // read before the StatsInfo row is deleted, because GetRecordType looks it up in
                // that row.
                string tableName = Models.RecInfo.dBRawDataTableName(GetRecordType(projid, dataid)) + projid.ToString();

                // The count from this delete is overwritten on the next line, so the return value
                // reflects only how many raw rows were removed.
                iRet = SQLiteHelper.RunNonQuery(string.Format("DELETE FROM StatsInfo WHERE ProjectId='{0}' AND DataId='{1}'", projid, dataid));
                // Raw rows are linked to their data set through importId, which holds the DataId.
                iRet = SQLiteHelper.RunNonQuery("DELETE FROM " + tableName + " WHERE importId='" + dataid + "'");
            }
            catch (Exception e)
            {
                string strTry = string.Format("SQLiteDal.DeleteData: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return iRet > 0;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool TrimData(Models.FLASH_STORAGE_RECORD Rectype, int projid, int dataid, DateTime startdate, DateTime enddate)
        {
            // Uses the same project-suffixed table naming as DeleteData, but the record type is
            // passed in rather than read from StatsInfo.
            string tableName = Models.RecInfo.dBRawDataTableName(Rectype) + projid.ToString();

            // Returns false before anything is deleted when the per-project raw table is missing.
            if (!TableExists(tableName))
            {
                HRLog.Log.Error("Error. Table that stores raw data for this projectid/dataid does not exist! Cannot trim data.");
                return false;
            }

            int iRet = -1;
            string sStartDate;
            string sEndDate;

            try
            {
                // Both bounds are inclusive: a row whose timestamp equals startdate or enddate is
                // kept, and only rows strictly outside the window are deleted.
                sStartDate = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", startdate);
                sEndDate = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", enddate);
                iRet = SQLiteHelper.RunNonQuery(string.Format("DELETE FROM " + tableName + " "
                        + " WHERE importId='{0}' AND (datetimestamp<'{1}' OR datetimestamp>'{2}')", dataid, sStartDate, sEndDate));
            }
            catch (Exception e)
            {
                string strTry = string.Format("SQLiteDal.TrimData: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }

            //UPDATE StatsInfo after Trim
            if (iRet > 0)
            {
                try
                {
                    // ds and de default to the current time. If the trim removed every row,
                    // StatsInfo is given a count of 0 and both times set to the moment of the
                    // trim.
                    int iCount = 0;
                    DateTime ds = DateTime.Now;
                    DateTime de = DateTime.Now;
                    // Ascending order lets the first and last rows give the new start and end
                    // times.
                    DataTable t = SQLiteHelper.GetResults(string.Format("SELECT importId, datetimestamp FROM " + Models.RecInfo.dBRawDataTableName(Rectype) + projid.ToString() +
                                    " WHERE importId='{0}' ORDER BY datetimestamp ASC", dataid));
                    iCount = t.Rows.Count;
                    if (t.Rows.Count > 0)
                    {
                        ds = (DateTime)t.Rows[0]["datetimestamp"];
                        de = (DateTime)t.Rows[iCount - 1]["datetimestamp"];
                    }
                    sStartDate = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", ds);
                    sEndDate = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", de);
                    // iRet is replaced by the update result, so the method returns true only when
                    // rows were trimmed and the StatsInfo row was then updated.
                    iRet = SQLiteHelper.RunNonQuery(string.Format("UPDATE StatsInfo "
                            + " SET NumDataRowsInFile='{0}', DataStartTime='{1}', DataEndTime='{2}' "
                            + " WHERE ProjectId='{3}' AND DataId='{4}'", iCount, sStartDate, sEndDate, projid, dataid));
                }
                catch (Exception e)
                {
                    string strTry = string.Format("SQLiteDal.TrimData: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                    HRLog.Log.Error(e);
                }
            }
            // A window that already covers every row deletes nothing, which skips the StatsInfo
            // refresh and returns false even though no error occurred.
            return iRet > 0;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool TrimLaneData(int projectId, int dataId, DateTime dtStart, DateTime dtEnd)
        {
            // Starts at -1 so an exception in the delete skips the StatsInfo refresh and returns
            // false.
            int iRet = -1;
            try
            {
                // Unlike TrimData, the end bound is exclusive here: a row whose Start equals dtEnd
                // is deleted. The dates are formatted in the invariant culture, as in TrimData.
                iRet = SQLiteHelper.RunNonQuery(string.Format("DELETE FROM RawDataLane WHERE ImportId ='{0}' AND (Start < '{1}' OR Start >= '{2}')", dataId, dtStart.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), dtEnd.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
            }
            catch (Exception e)
            {
                string strTry = string.Format("SQLiteDal.TrimLaneData: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }

            //UPDATE StatsInfo after Trim
            if (iRet > 0)
            {
                try
                {
                    int iCount = 0;
                    DateTime ds = DateTime.Now;
                    DateTime de = DateTime.Now;
                    // RawDataLane is one shared table rather than one per project, so rows are
                    // found by importId alone.
                    DataTable t = SQLiteHelper.GetResults(string.Format("SELECT start FROM RawDataLane WHERE importId='{0}' ORDER BY start ASC", dataId));
                    iCount = t.Rows.Count;
                    if (t.Rows.Count > 0)
                    {
                        // The rows are sorted by start, so the first and last give the new time
                        // range. With no rows left, ds and de keep the current time.
                        ds = (DateTime)t.Rows[0][CodeStrings.HARD_Start];
                        de = (DateTime)t.Rows[iCount - 1][CodeStrings.HARD_Start];
                    }

                    // Writes the recounted rows and new time range back to the data set's
                    // StatsInfo row, in the same format used by TrimData.
                    iRet = SQLiteHelper.RunNonQuery(string.Format("UPDATE StatsInfo SET NumDataRowsInFile='{0}', DataStartTime='{1}', DataEndTime='{2}' WHERE ProjectId='{3}' AND DataId='{4}'", iCount, ds.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), de.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), projectId, dataId));
                }
                catch (Exception e)
                {
                    string strTry = string.Format("SQLiteDal.TrimLaneData: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                    HRLog.Log.Error(e);
                }
            }
            // True only when the delete removed rows and the StatsInfo update then changed a row.
            return iRet > 0;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteLaneData(int projid, int dataid)
        {
            // Starts at -1 so an exception before either delete returns false.
            int rowsAffected = -1;
            try
            {
                // The StatsInfo row is matched on project and data id, but the raw rows below are
                // matched on importId only, because RawDataLane is not split by project.
                rowsAffected = SQLiteHelper.RunNonQuery(string.Format("DELETE FROM StatsInfo WHERE ProjectId='{0}' AND DataId='{1}'", projid, dataid));

                // Overwrites the first count, so the result depends only on whether any raw lane
                // rows were deleted.
                rowsAffected = SQLiteHelper.RunNonQuery("DELETE FROM RawDataLane WHERE importId='" + dataid + "'");
            }
            catch (Exception e)
            {
                string strTry = string.Format("SQLiteDal.DeleteLaneData: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return rowsAffected > 0;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool DeleteSpeedLaneData(int projid, int dataid)
        {
            int rowsAffected = -1;
            try
            {
                // Same order as DeleteLaneData: the StatsInfo row is removed first, then the raw
                // rows by importId.
                rowsAffected = SQLiteHelper.RunNonQuery(string.Format("DELETE FROM StatsInfo WHERE ProjectId='{0}' AND DataId='{1}'", projid, dataid));

                // Only the RawSpeedLane delete count decides the return value.
                rowsAffected = SQLiteHelper.RunNonQuery("DELETE FROM RawSpeedLane WHERE importId='" + dataid + "'");
            }
            catch (Exception e)
            {
                string strTry = string.Format("SQLiteDal.DeleteSpeedLaneData: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return rowsAffected > 0;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool TrimSpeedLaneData(int projectId, int dataId, DateTime dtStart, DateTime dtEnd)
        {
            int iRet = -1;
            try
            {
                // The end bound is exclusive, the same as in TrimLaneData, and the dates use
                // invariant formatting.
                iRet = SQLiteHelper.RunNonQuery(string.Format("DELETE FROM RawSpeedLane WHERE ImportId ='{0}' AND (Start < '{1}' OR Start >= '{2}')", dataId, dtStart.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), dtEnd.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
            }
            catch (Exception e)
            {
                string strTry = string.Format("SQLiteDal.TrimSpeedLaneData: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }

            //UPDATE StatsInfo after Trim
            if (iRet > 0)
            {
                try
                {
                    int iCount = 0;
                    DateTime ds = DateTime.Now;
                    DateTime de = DateTime.Now;
                    // Rereads the remaining speed rows in start order to find the new first and
                    // last times and the row count.
                    DataTable t = SQLiteHelper.GetResults(string.Format("SELECT start FROM RawSpeedLane WHERE importId='{0}' ORDER BY start ASC", dataId));
                    iCount = t.Rows.Count;
                    if (t.Rows.Count > 0)
                    {
                        ds = (DateTime)t.Rows[0][CodeStrings.HARD_Start];
                        de = (DateTime)t.Rows[iCount - 1][CodeStrings.HARD_Start];
                    }

                    // As in TrimLaneData, an emptied data set is recorded with 0 rows and the
                    // current time as both start and end.
                    iRet = SQLiteHelper.RunNonQuery(string.Format("UPDATE StatsInfo SET NumDataRowsInFile='{0}', DataStartTime='{1}', DataEndTime='{2}' WHERE ProjectId='{3}' AND DataId='{4}'", iCount, ds.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), de.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), projectId, dataId));
                }
                catch (Exception e)
                {
                    string strTry = string.Format("SQLiteDal.TrimSpeedLaneData: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                    HRLog.Log.Error(e);
                }
            }
            // False if nothing was deleted, if the update changed no row, or if either step threw.
            return iRet > 0;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Models.Configuration.StatsInfo GetStatsInfo(int projid, int dataid)
        {
            // Stays null when no row matches or the query throws.
            Models.Configuration.StatsInfo si = null;
            try
            {
                string query = string.Format("select *  FROM StatsInfo WHERE ProjectId='{0}' AND DataId='{1}'", projid, dataid);
                // FirstOrDefault takes the first row returned and gives null for an empty result.
                si = GetStatsInfoFromQuery(query).FirstOrDefault();
            }
            catch (Exception e)
            {
                string strTry = string.Format("SQLiteDal.GetStatsInfo: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return si;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Models.Configuration.StatsInfo GetStatsInfo(int dataid)
        {
            Models.Configuration.StatsInfo si = null;
            try
            {
                // Matches on DataId alone across all projects and returns the first matching row,
                // or null if there is none.
                string query = string.Format("select *  FROM StatsInfo WHERE DataId='{0}'", dataid);
                si = GetStatsInfoFromQuery(query).FirstOrDefault();
            }
            catch (Exception e)
            {
                string strTry = string.Format("SQLiteDal.GetStatsInfo: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                HRLog.Log.Error(e);
            }
            return si;
        }



    } //End of SQLiteDAL class


} // end NameSpace BelsaRio.DAL
