/*
 * Stores and reads radar photos, raw speed-lane vehicle records and vehicle size classes in the
 * SQLite database, as part of the SQLiteDAL data layer. Some methods run commands on the shared
 * _connection, and others go through SQLiteHelper with SQL built by String.Format. Raw records are
 * written in a fixed order: BeginRawSpeedLaneData prepares one reusable insert command and a
 * transaction, then SaveRawSpeedLaneInDB fills and runs that command once per record. On the read
 * side, StatsInfo lists are turned into a WHERE clause by TimeIdManager, and the matching rows
 * become DataTables or speedLaneVehicleRec lists along with the highest lane seen. Failures are
 * logged and not rethrown, so callers get false, 0, -1, null or an empty result instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.IO;
using System.Data;
using BelsaRio.Core;
using System.Configuration;
using BelsaRio.Models;
using System.Globalization;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Internationalization;
using DevExpress.Data.Linq.Helpers;
using System.Diagnostics;

namespace BelsaRio.DAL
{
    public partial class SQLiteDAL : IDisposable
    {
        /// <summary>
        /// Save radar photo of specified radar in a specified period
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="id"></param>
        /// <param name="dtinRadar"></param>
        /// <returns></returns>        
        public bool SaveRadarPhoto(string filename, string id, DateTime dtinRadar)
        {
            // A missing file returns false before any database work. Otherwise the whole file is
            // read into memory and stored as one blob row, and filename is saved exactly as passed
            // in, whether it is relative or absolute.
            using (HRLog.Log.InfoCall())
            {
                if (!File.Exists(filename))
                {
                    return false;
                }

                byte[] imageBytes = Utility.FileToBytes(filename);

                SQLiteCommand command = new SQLiteCommand(_connection);
                command.CommandText = "INSERT INTO RadarPhotos (RadarID, CaptureTime, FileName, ImageData) VALUES (@RadarID, @CaptureTime, @FileName, @ImageData)";
                command.CommandType = CommandType.Text;

                // Each value is bound by a name taken from CodeStrings, so those names have to
                // line up with the @ placeholders in the command text above.
                command.Parameters.AddWithValue(CodeStrings.HARD_ATRadarID, id);
                command.Parameters.AddWithValue(CodeStrings.HARD_ATCaptureTime, dtinRadar);
                command.Parameters.AddWithValue(CodeStrings.HARD_ATFileName, filename);
                command.Parameters.AddWithValue(CodeStrings.HARD_ATImageData, imageBytes);

                try
                {
                    int ret = command.ExecuteNonQuery();
                    // ExecuteNonQuery returns the number of rows affected, so one successful
                    // insert gives 1 and true. An exception is logged and falls through to false.
                    return ret > 0;
                }
                catch (Exception ex)
                {
                    HRLog.Log.Error(StringResources.STR_ErrorInDbConnectionWrite + ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Get the count of photos that match the search criteria
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>       
        public int RadarPhotosCount(string id, DateTime dtStart, DateTime dtEnd)
        {
            using (HRLog.Log.InfoCall())
            {
                // A null or empty radar id returns 0 without running a query. The catch also
                // returns 0, so 0 does not tell "no photos" apart from a failed query.
                if (string.IsNullOrEmpty(id))
                {
                    return 0;
                }

                SQLiteCommand command = new SQLiteCommand(_connection);
                // Both bounds are exclusive, so a photo captured exactly at dtStart or exactly at
                // dtEnd is not counted.
                command.CommandText = "select count(*) from RadarPhotos where RadarID = @RadarID and CaptureTime > @start and CaptureTime < @end";
                command.CommandType = CommandType.Text;

                command.Parameters.AddWithValue(CodeStrings.HARD_ATRadarID, id);
                command.Parameters.AddWithValue(CodeStrings.HARD_ATstart, dtStart);
                command.Parameters.AddWithValue(CodeStrings.HARD_ATend, dtEnd);


                try
                {
                    // count(*) always yields exactly one row, so ExecuteScalar returns a number,
                    // which is converted to int here.
                    return Convert.ToInt32(command.ExecuteScalar());
                }
                catch (Exception ex)
                {
                    HRLog.Log.Error(StringResources.STR_ErrorInDbConnectionWrite + ex);
                }

                return 0;
            }
        }

        /// <summary>
        /// Get a single photo by ID
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <returns>Return Photo as Byte Array</returns>
        public byte[] GetRadarPhoto(string id, DateTime dtStart, DateTime dtEnd)
        {
            using (HRLog.Log.InfoCall())
            {
                // A null or empty id gives null, which is the same value returned for no match and
                // for a failed query.
                if (string.IsNullOrEmpty(id))
                {
                    return null;
                }

                SQLiteCommand command = new SQLiteCommand(_connection);
                // This uses the same exclusive time window as RadarPhotosCount, so several photos
                // can match even though only one is returned.
                command.CommandText = "select ImageData from RadarPhotos where RadarID = @RadarID and CaptureTime > @start and CaptureTime < @end";
                command.CommandType = CommandType.Text;

                command.Parameters.AddWithValue(CodeStrings.HARD_ATRadarID, id);
                command.Parameters.AddWithValue(CodeStrings.HARD_ATstart, dtStart);
                command.Parameters.AddWithValue(CodeStrings.HARD_ATend, dtEnd);
                try
                {
                    SQLiteDataAdapter sqlDa = new SQLiteDataAdapter(command);
                    System.Data.DataTable dt = new System.Data.DataTable();
                    // Fill loads every matching row. Only the first one is used, and because the
                    // query has no ORDER BY, which match comes first is left to SQLite.
                    sqlDa.Fill(dt);

                    if (dt.Rows.Count < 1)
                    {
                        return null;
                    }

                    // Column 0 is ImageData. If that column is NULL, the value is DBNull, the cast
                    // throws, and the catch turns that into a null result.
                    return (byte[])dt.Rows[0][0];
                }
                catch (Exception ex)
                {
                    HRLog.Log.Error(StringResources.STR_ErrorInDbConnectionWrite + ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Get a list of photo objects
        /// </summary>
        public List<PhotoWithId> GetPhotos(string id, DateTime dtStart, DateTime dtEnd)
        {
            using (HRLog.Log.InfoCall())
            {
                // The list is created before the id check, so every path returns a non-null list,
                // including the empty-id path and the failure path.
                List<PhotoWithId> photos = new List<PhotoWithId>();

                if (string.IsNullOrEmpty(id))
                {
                    return photos;
                }

                SQLiteCommand command = new SQLiteCommand(_connection);
                // The WHERE clause matches RadarPhotosCount, so for the same arguments the list
                // length equals that count.
                command.CommandText = "select id, CaptureTime, ImageData from RadarPhotos where RadarID = @RadarID and CaptureTime > @start and CaptureTime < @end";
                command.CommandType = CommandType.Text;

                command.Parameters.AddWithValue(CodeStrings.HARD_ATRadarID, id);
                command.Parameters.AddWithValue(CodeStrings.HARD_ATstart, dtStart);
                command.Parameters.AddWithValue(CodeStrings.HARD_ATend, dtEnd);
                try
                {
                    SQLiteDataAdapter sqlDa = new SQLiteDataAdapter(command);
                    System.Data.DataTable dt = new System.Data.DataTable();
                    sqlDa.Fill(dt);

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Columns are read by position in the select order: 0 is the row id, 1 is
                        // CaptureTime and 2 is ImageData. If an exception happens partway through,
                        // the photos already added stay in the returned list.
                        int id2 = Convert.ToInt32(dr[0]);
                        DateTime time = Convert.ToDateTime(dr[1]);
                        byte[] bytes = (byte[])dr[2];
                        photos.Add(new PhotoWithId() { PhotoID = id2, ImageBytes = bytes, CaptureTime = time });
                    }
                }
                catch (Exception ex)
                {
                    HRLog.Log.Error(StringResources.STR_ErrorInDbConnectionWrite + ex);
                }

                return photos;
            }
        }

        /// <summary>
        /// Get Photo Number Corresponding to a Speed Lane Import ID
        /// </summary>
        /// <param name="id">Import ID</param>
        public int GetPhotoNo(int importID)
        {
            // The value starts at -1, so a thrown exception also produces -1, the same result as a
            // NULL ImageId.
            int phtotNo = -1;

            try
            {
                // importID is written into the SQL as a quoted literal, so for example 42 becomes
                // dataID = '42'.
                Object result = SQLiteHelper.RunScaler(String.Format("Select ImageId from StatsInfo where dataID = '{0}'",
                    importID
                    ));

                if (DBNull.Value.Equals(result))
                {
                    return -1;
                }
                else
                {
                    phtotNo = Convert.ToInt32(result);
                }
            }
            catch (Exception ex)
            {
                String traceMessage = String.Format("SQLiteDal.GetPhotoNo: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return phtotNo;
        }

        /// <summary>
        /// Update Stats Info Photo No field
        /// </summary>
        /// <param name="id">Import ID</param>
        /// <param name="photoNo">photo No</param>
        public bool UpdatePhotoNo(int importID, int photoNo)
        {
            // ret stays -1 if RunNonQuery throws, so the method then reports false. True needs a
            // positive result from the helper.
            int ret = -1;

            try
            {
                // Both numbers are written as quoted literals. For example, photoNo 7 with
                // importID 42 produces Set ImageId = '7' where dataID = '42'.
                ret = SQLiteHelper.RunNonQuery(String.Format("Update StatsInfo Set ImageId = '{0}' where dataID = '{1}'",
                    photoNo,
                    importID
                    ));
            }
            catch (Exception ex)
            {
                String traceMessage = String.Format("SQLiteDal.UpdatePhotoNo: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return ret > 0;
        }

        /// <summary>
        /// Bind Raw Speed Lane Data
        /// </summary>
        /// <returns></returns>
        public bool BeginRawSpeedLaneData()
        {
            // This must be called before SaveRawSpeedLaneInDB. It stores a single insert command
            // with typed, value-less parameters in m_rawDataCmd, and opens m_rawTrans on
            // _connection so that later inserts run inside that transaction. Calling it again
            // replaces both fields.
            using (HRLog.Log.InfoCall())
            {
                string rawSql;

                rawSql = "INSERT INTO RawSpeedLane (ProjectId, ImportId, Speed, Length, Lane, Direction, Start, Gap, UID, Range) VALUES ("
                    + "@ProjectId, @ImportId, @Speed, @Length, @Lane, @Direction, @Start, @Gap, @UID, @Range)";

                m_rawDataCmd = new SQLiteCommand(rawSql, _connection);

                // Only the names and DbTypes are set here. SaveRawSpeedLaneInDB looks each
                // parameter up by the same CodeStrings name and assigns its value for every
                // record.
                m_rawDataCmd.Parameters.Add(CodeStrings.HARD_ProjectId, DbType.Int32);
                m_rawDataCmd.Parameters.Add(CodeStrings.HARD_ImportId2, DbType.Int32);
                m_rawDataCmd.Parameters.Add(CodeStrings.HARD_Speed, DbType.Decimal);
                m_rawDataCmd.Parameters.Add(CodeStrings.HARD_Length, DbType.Decimal);
                m_rawDataCmd.Parameters.Add(CodeStrings.HARD_Lane, DbType.Int32);
                m_rawDataCmd.Parameters.Add(CodeStrings.HARD_Direction, DbType.Int32);
                m_rawDataCmd.Parameters.Add(CodeStrings.HARD_Start, DbType.DateTime);
                m_rawDataCmd.Parameters.Add(CodeStrings.HARD_Gap, DbType.Decimal);
                m_rawDataCmd.Parameters.Add(CodeStrings.HARD_UID, DbType.Int32);
                m_rawDataCmd.Parameters.Add(CodeStrings.HARD_Range, DbType.Int32);

                // The transaction is begun after the command is built, and its handle is kept in
                // m_rawTrans so it outlives this call.
                m_rawTrans = _connection.BeginTransaction();

                return true;
            }
        }

        /// <summary>
        /// Overwrites every parameter value on the prepared m_rawDataCmd and runs it, so each call
        /// adds one RawSpeedLane row. If BeginRawSpeedLaneData has not run, m_rawDataCmd is unset
        /// and the first parameter access throws outside the try.
        /// </summary>
        public bool SaveRawSpeedLaneInDB(int projectId, int importId, double Speed, double Length, int Lane, int Direction, DateTime Start, double Gap, int UID, int Range)
        {
            m_rawDataCmd.Parameters[CodeStrings.HARD_ProjectId].Value = projectId;
            m_rawDataCmd.Parameters[CodeStrings.HARD_ImportId2].Value = importId;
            m_rawDataCmd.Parameters[CodeStrings.HARD_Speed].Value = Speed;
            m_rawDataCmd.Parameters[CodeStrings.HARD_Length].Value = Length;
            m_rawDataCmd.Parameters[CodeStrings.HARD_Lane].Value = Lane;
            m_rawDataCmd.Parameters[CodeStrings.HARD_Direction].Value = Direction;
            m_rawDataCmd.Parameters[CodeStrings.HARD_Start].Value = Start;
            m_rawDataCmd.Parameters[CodeStrings.HARD_Gap].Value = Gap;
            m_rawDataCmd.Parameters[CodeStrings.HARD_UID].Value = UID;
            m_rawDataCmd.Parameters[CodeStrings.HARD_Range].Value = Range;
            try
            {
                // A failing insert is logged here and not rethrown, so the caller can move on to
                // the next record.
                m_rawDataCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                HRLog.Log.Error("Error in SaveRawSpeedLaneInDB:" + ex);
            }

            return true;
        }
        /// <summary>
        /// Build id list
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        private string BuildIdList(List<StatsInfo> statsInfos)
        {
            // The DataIds are joined with commas. For example, infos with DataId 5, 7 and 9
            // produce "5,7,9", and an empty list produces an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (StatsInfo info in statsInfos)
            {
                sb.Append(String.Format("{0},", info.DataId));
            }
            // Every item appends a trailing comma, and Trim removes the last one, so "5,7,9,"
            // becomes "5,7,9".
            return sb.ToString().Trim(",".ToCharArray());
        }

        private string BuildDirectionList(BikeTrackDir dir)
        {
            // Maps a direction to the text of an in-list of direction codes: Inbound gives "0",
            // Outbound gives "1", and Merge or any other value gives "0,1", which covers both.
            switch (dir)
            {
                case BikeTrackDir.Inbound:
                    return "0";
                case BikeTrackDir.Outbound:
                    return "1";
                case BikeTrackDir.Merge:
                    return "0,1";
                default:
                    return "0,1";
            }
        }

        /// <summary>
        /// Get Speed Lane Data for Import ID
        /// </summary>
        /// <param name="dataID">Import ID</param>
        /// <returns></returns>
        public DataTable GetSpeedLaneDataForImport(int dataID)
        {
            // dt starts as an empty table with no columns. It is replaced only after every row has
            // been decorated, so any exception returns this columnless table rather than a partial
            // result.
            DataTable dt = new DataTable();

            try
            {
                using (HRLog.Log.InfoCall())
                {
                    DataTable resultTable;

                    // dataID is formatted into the WHERE clause as a bare number, so 42 becomes
                    // ImportId=42.
                    resultTable =
                        SQLiteHelper.GetResults(String.Format("SELECT * FROM RawSpeedLane " +
                            " WHERE ImportId={0}",
                            dataID)
                            );

                    // An extra text column is added to the result and filled for each row from the
                    // integer Direction through SpeedLaneToStatsAnaDirection.AsString. A NULL
                    // Direction makes Convert.ToInt32 throw, which ends in the catch with an empty
                    // table.
                    resultTable.Columns.Add(CodeStrings.HARD_DirectionStr);

                    foreach (DataRow row in resultTable.Rows)
                    {
                        row[CodeStrings.HARD_DirectionStr] =
                            speedLaneSchema.SpeedLaneToStatsAnaDirection.AsString(
                            Convert.ToInt32(row[CodeStrings.HARD_Direction]));
                    }

                    dt = resultTable;
                }
            }
            catch (Exception ex)
            {
                String traceMessage = String.Format("SQLiteDal.GetSpeedLaneDataForImport: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return dt;
        }

        /// <summary>
        /// Get Speed Lane Data for time, direction, import ids, project ids, lane, class ..
        /// </summary>
        /// <param name="importIds"></param>
        /// <param name="direction"></param>
        /// <param name="startDate"></param>
        /// <param name="stopDate"></param>
        /// <returns></returns>
        public DataTable GetSpeedLaneDataForImport(List<StatsInfo> statsInfos,
                DateTime startDate,
                DateTime stopDate,
                List<int> lanes,
                string vehicleClassExpression)
        {
            string sql;
            // When set, the query below is run only to learn the table's columns, and its single
            // row is removed before the table is returned.
            bool doEmptyTable = false;
            DataTable dt = new DataTable();

            try
            {
                using (HRLog.Log.InfoCall())
                {
                    DataTable resultTable;

                    // A real filtered query runs only when at least one lane and a non-empty class
                    // expression are given. A null lanes list or a null expression throws here and
                    // ends in the catch with a columnless table.
                    if ((lanes.Count > 0) && (vehicleClassExpression.Length > 0))
                    {
                        TimeIdManager queryManager = new TimeIdManager();
                        queryManager.AddStatsInfos(statsInfos);

                        // The invariant, zero-padded yyyy-MM-dd HH:mm:ss form keeps text
                        // comparison consistent with time order, whatever the current culture is.
                        string sDate = String.Format(DateTimeFormatInfo.InvariantInfo, "{0:yyyy-MM-dd HH:mm:ss}", startDate);
                        string eDate = String.Format(DateTimeFormatInfo.InvariantInfo, "{0:yyyy-MM-dd HH:mm:ss}", stopDate);

                        // The TimeIdManager clause from statsInfos, the lane list and
                        // vehicleClassExpression are inserted verbatim. For example, lanes 1 and 3
                        // give Lane in (1,3). The window excludes startDate and includes stopDate,
                        // and rows come back ordered by Start.
                        sql = String.Format(
                            "SELECT * FROM RawSpeedLane " +
                            " WHERE (({0} and Lane in ({1})) and ({2}))" +
                            " and Start>'{3}' and Start<='{4}'" +
                            " order by Start",
                            queryManager.QueryString(),
                            String.Join(",", lanes.ToArray()),
                            vehicleClassExpression,
                            sDate,
                            eDate);
                    }
                    else
                    {
                        doEmptyTable = true;
                        // This branch reads statsInfos[0], so the list needs at least one entry.
                        // An empty list throws, and the catch returns a columnless table.
                        sql =
                            String.Format("SELECT * FROM RawSpeedLane " +
                                " WHERE (ImportId={0}) limit 1",
                                statsInfos[0].DataId
                            );
                    }

                    resultTable =
                        SQLiteHelper.GetResults(sql);

                    // Both branches add DirectionStr, so every result from this overload has the
                    // same column set.
                    resultTable.Columns.Add(CodeStrings.HARD_DirectionStr);

                    foreach (DataRow row in resultTable.Rows)
                    {
                        row[CodeStrings.HARD_DirectionStr] =
                            speedLaneSchema.SpeedLaneToStatsAnaDirection.AsString(
                            Convert.ToInt32(row[CodeStrings.HARD_Direction]));
                    }

                    if (doEmptyTable)
                    {
                        // Rows are cleared only after DirectionStr has been added, so the caller
                        // gets the full column set with zero rows.
                        resultTable.Rows.Clear();
                    }

                    dt = resultTable;
                }
            }
            catch (Exception ex)
            {
                String traceMessage = String.Format("SQLiteDal.GetSpeedLaneDataForImport: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return dt;
        }


        /// <summary>
        /// Bind Lane Data For Import which is about to replace previous version
        /// </summary>
        /// <param name="importIds"></param>
        /// <param name="direction"></param>
        /// <param name="startDate"></param>
        /// <param name="stopDate"></param>
        /// <returns></returns>
        public List<speedLanePreformedQueries.speedLaneVehicleRec> GetSpeedLaneDataForImport(
            List<StatsInfo> statsInfos,
            DateTime startDate,
            DateTime stopDate,
            bool isMPH,
            out int maxLane,
            out string errorString
            )
        {
            // errorString stays empty unless the catch runs, so an empty string means the read
            // completed.
            errorString = string.Empty;

            List<speedLanePreformedQueries.speedLaneVehicleRec> slrList = new List<speedLanePreformedQueries.speedLaneVehicleRec>();

            /* initial max lane too small - hopefully this will never be changed . . . */
            maxLane = -1;

            speedLanePreformedQueries.speedLaneVehicleRec newLSR;
            string sDate, eDate;
            // This factor is applied only to Length below. With isMPH false, a stored length of
            // 450 is read as 4.5, while Speed is taken as stored.
            double speedMultiplier = 1.0;
            if (!isMPH)
            {
                speedMultiplier = 0.01;
            }

            using (HRLog.Log.InfoCall())
            {
                try
                {
                    // The CodeStrings constants used as parameter names on insert serve here as
                    // the column names to read back by name.
                    string colSpeed =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Speed;
                    string colLength =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Length;
                    string colLane =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Lane;
                    string colDir =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Direction;
                    string colStart =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Start;
                    string colGap =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Gap;
                    string colUID =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_UID;
                    string colRange =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Range;

                    // Unlike the DataTable overload, this window includes both ends: Start>=
                    // startDate and Start<= stopDate.
                    sDate = string.Format(DateTimeFormatInfo.InvariantInfo, "{0:yyyy-MM-dd HH:mm:ss}", startDate);
                    eDate = string.Format(DateTimeFormatInfo.InvariantInfo, "{0:yyyy-MM-dd HH:mm:ss}", stopDate);

                    TimeIdManager queryManager = new TimeIdManager();
                    queryManager.AddStatsInfos(statsInfos);

                    // The TimeIdManager clause is wrapped in parentheses so that whatever it
                    // contains is grouped before the date conditions are and-ed on. The ORDER BY
                    // makes the list chronological.
                    string query = string.Format(
                            "SELECT * from RawSpeedLane WHERE ({0}) and Start>='{1}' and Start<='{2}' order by Start",
                            queryManager.QueryString(),
                            sDate,
                            eDate);

                    SQLiteCommand command = new SQLiteCommand(query, _connection);
                    // The reader streams rows one at a time, so only the converted records are
                    // kept, not a DataTable copy.
                    SQLiteDataReader rdr = command.ExecuteReader();

                    DateTime tStart = DateTime.Now;
                    while (rdr.Read())
                    {
                        /* add load the record a database and add it to the data list */
                        newLSR = new speedLanePreformedQueries.speedLaneVehicleRec();

                        // Each column is copied only when it is not NULL, so a NULL leaves that
                        // field as a new record has it. Every value passes through ToString and
                        // Parse, which use the current culture.
                        if (rdr[colSpeed] != DBNull.Value)
                        {
                            newLSR._speed = Double.Parse(rdr[colSpeed].ToString());
                        }

                        if (rdr[colLength] != DBNull.Value)
                        {
                            newLSR._length = speedMultiplier * Double.Parse(rdr[colLength].ToString());
                        }

                        if (rdr[colLane] != DBNull.Value)
                        {
                            newLSR._lane = int.Parse(rdr[colLane].ToString());
                        }

                        if (rdr[colDir] != DBNull.Value)
                        {
                            newLSR._direction = int.Parse(rdr[colDir].ToString());
                        }

                        if (rdr[colStart] != DBNull.Value)
                        {
                            newLSR._dt = DateTime.Parse(rdr[colStart].ToString());
                        }

                        if (rdr[colGap] != DBNull.Value)
                        {
                            // The Gap column is stored in the record's _timeStamp field.
                            newLSR._timeStamp = Double.Parse(rdr[colGap].ToString());
                        }

                        if (rdr[colUID] != DBNull.Value)
                        {
                            newLSR._uid = int.Parse(rdr[colUID].ToString());
                        }

                        if (rdr[colRange] != DBNull.Value)
                        {
                            newLSR._range = int.Parse(rdr[colRange].ToString());
                        }

                        slrList.Add(newLSR);

                        // maxLane ends as the largest _lane seen. For example, lanes 2, 1 and 4
                        // give 4. With no rows it stays at its starting value of -1.
                        if (newLSR._lane > maxLane)
                        {
                            maxLane = newLSR._lane;
                        }
                    }

                    TimeSpan queryTime = DateTime.Now - tStart;
                }
                catch (Exception ex)
                {
                    // On failure the caller gets this message in errorString, together with
                    // whatever records were read before the exception.
                    errorString = String.Format("SQLiteDal.GetLaneDataForImport: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                    HRLog.Log.Error(ex);
                }
            }

            return slrList;
        }

        /// <summary>
        /// Builds speedLaneVehicleRec records from any SQL the caller supplies, using the same
        /// per-column conversion as the overload above. The result set must expose every column
        /// named below, because reading a missing name throws and the method then returns with
        /// errorString set.
        /// </summary>
        public List<speedLanePreformedQueries.speedLaneVehicleRec> GetSpeedLaneDataByQuery(
            string query,
            bool isMPH,
            out int maxLane,
            out string errorString
            )
        {
            errorString = string.Empty;

            List<speedLanePreformedQueries.speedLaneVehicleRec> slrList = new List<speedLanePreformedQueries.speedLaneVehicleRec>();

            /* initial max lane too small - hopefully this will never be changed . . . */
            maxLane = -1;

            speedLanePreformedQueries.speedLaneVehicleRec newLSR;
            double speedMultiplier = 1.0;
            // As above, with isMPH false only Length is scaled, so 450 becomes 4.5.
            if (!isMPH)
            {
                speedMultiplier = 0.01;
            }

            using (HRLog.Log.InfoCall())
            {
                try
                {
                    string colSpeed =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Speed;
                    string colLength =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Length;
                    string colLane =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Lane;
                    string colDir =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Direction;
                    string colStart =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Start;
                    string colGap =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Gap;
                    string colUID =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_UID;
                    string colRange =
                        BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_Range;

                    // The query text runs exactly as given, so its WHERE clause and ordering
                    // decide which records appear and in what order.
                    SQLiteCommand command = new SQLiteCommand(query, _connection);
                    SQLiteDataReader rdr = command.ExecuteReader();

                    DateTime tStart = DateTime.Now;
                    while (rdr.Read())
                    {
                        /* add load the record a database and add it to the data list */
                        newLSR = new speedLanePreformedQueries.speedLaneVehicleRec();

                        if (rdr[colSpeed] != DBNull.Value)
                        {
                            newLSR._speed = Double.Parse(rdr[colSpeed].ToString());
                        }

                        if (rdr[colLength] != DBNull.Value)
                        {
                            newLSR._length = speedMultiplier * Double.Parse(rdr[colLength].ToString());
                        }

                        if (rdr[colLane] != DBNull.Value)
                        {
                            newLSR._lane = int.Parse(rdr[colLane].ToString());
                        }

                        if (rdr[colDir] != DBNull.Value)
                        {
                            newLSR._direction = int.Parse(rdr[colDir].ToString());
                        }

                        if (rdr[colStart] != DBNull.Value)
                        {
                            newLSR._dt = DateTime.Parse(rdr[colStart].ToString());
                        }

                        if (rdr[colGap] != DBNull.Value)
                        {
                            newLSR._timeStamp = Double.Parse(rdr[colGap].ToString());
                        }

                        if (rdr[colUID] != DBNull.Value)
                        {
                            newLSR._uid = int.Parse(rdr[colUID].ToString());
                        }

                        if (rdr[colRange] != DBNull.Value)
                        {
                            newLSR._range = int.Parse(rdr[colRange].ToString());
                        }

                        slrList.Add(newLSR);

                        // Tracks the highest lane, starting from -1. This works the same way as
                        // the time-window overload.
                        if (newLSR._lane > maxLane)
                        {
                            maxLane = newLSR._lane;
                        }
                    }

                    TimeSpan queryTime = DateTime.Now - tStart;
                }
                catch (Exception ex)
                {
                    // The message names GetLaneDataByQuery, which tells its log lines apart from
                    // the time-window overload.
                    errorString = String.Format("SQLiteDal.GetLaneDataByQuery: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                    HRLog.Log.Error(ex);
                }
            }

            return slrList;
        }

        /// <summary>
        /// Get Vehicle Configuration
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="importId"></param>
        /// <returns></returns>
        public List<VehicleRec> GetVehicleConfiguration(int projectId, int importId, bool isMph)
        {
            VehicleRec vRec;

            // The list starts empty and is replaced only after every row has been converted, so a
            // failure returns an empty list rather than a partial one.
            List<VehicleRec> vList = new List<VehicleRec>();

            try
            {
                using (HRLog.Log.InfoCall())
                {
                    List<VehicleRec> vehicleRecs = new List<VehicleRec>();

                    double feetToMPHfactor;
                    feetToMPHfactor = 1.0;
                    // With isMph false, each SizeLimit is multiplied by 0.3048 before rounding.
                    // For example, 20 becomes 6.096.
                    if (!isMph)
                    {
                        feetToMPHfactor = 0.3048;
                    }

                    // Only classes with a positive SizeLimit are read. The query has no ORDER BY,
                    // so the PreviousLength chain below follows the order in which SQLite returns
                    // the rows.
                    DataTable resultTable =
                        SQLiteHelper.GetResults(String.Format(
                            "SELECT * from VehicleClasses where ProjectId = {0} and ImportId = {1} and SizeLimit > 0",
                            projectId,
                            importId
                            ));

                    // Each record's PreviousLength is the converted limit of the row before it,
                    // and the first record gets 0. For example, limits 20 and 40 with isMph false
                    // give (0 to 6.096) and (6.096 to 12.192).
                    double prevSize = 0.0;
                    double roundLength;

                    foreach (DataRow row in resultTable.Rows)
                    {
                        // The limit is rounded to three decimals after scaling, so the boundaries
                        // compare cleanly. For example, 25 times 0.3048 gives 7.62.
                        roundLength = Math.Round(Convert.ToDouble(row[CodeStrings.HARD_SizeLimit]) * feetToMPHfactor, 3);

                        vRec =
                            new VehicleRec()
                            {
                                ClassNo = Convert.ToInt32(row[CodeStrings.HARD_ClassNo]),
                                SizeLimit = roundLength,
                                ClassName = Convert.ToString(row[CodeStrings.HARD_ClassName]),
                                PreviousLength = prevSize
                            };

                        vehicleRecs.Add(vRec);

                        // prevSize takes the converted, rounded value, so each lower bound equals
                        // the previous record's SizeLimit exactly.
                        prevSize = roundLength;
                    }

                    vList = vehicleRecs;
                }
            }
            catch (Exception ex)
            {
                String traceMessage = String.Format("SQLiteDal.GetVehicleConfiguration: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return vList;
        }

        /// <summary>
        /// Get Vehicle Configuration
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="importId"></param>
        /// <returns></returns>
        public List<double> GetVehicleClasses(int projectId, int importId)
        {
            // Returns the raw SizeLimit values in ascending order, with no unit conversion and
            // without the SizeLimit > 0 filter, so zero or negative limits are included. Returns
            // an empty list on failure.
            List<double> vList = new List<double>();

            try
            {
                using (HRLog.Log.InfoCall())
                {
                    List<double> vehicleRecs = new List<double>();

                    DataTable resultTable =
                        SQLiteHelper.GetResults(String.Format(
                            "SELECT SizeLimit from VehicleClasses where ProjectId = {0} and ImportId = {1} order by SizeLimit",
                            projectId,
                            importId
                            ));

                    foreach (DataRow row in resultTable.Rows)
                    {
                        // Every row adds exactly one value, so duplicate limits appear once for
                        // each row.
                        vehicleRecs.Add(Convert.ToDouble(row[CodeStrings.HARD_SizeLimit]));
                    }

                    vList = vehicleRecs;
                }
            }
            catch (Exception ex)
            {
                String traceMessage = String.Format("SQLiteDal.GetVehicleClasses: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return vList;
        }

        /// <summary>
        /// Delet Vehicle Configuration
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="importId"></param>
        /// <returns></returns>
        private bool DeleteVehicleConfiguration(int projectId, int importId)
        {
            // Removes every class row for this project and import pair. It returns true even when
            // nothing matched, and returns false only when the command throws.
            using (HRLog.Log.InfoCall())
            {
                SQLiteCommand cmd = new SQLiteCommand(_connection);
                cmd.CommandText = String.Format(
                    "Delete from VehicleClasses where ProjectId = {0} and ImportId = {1}",
                    projectId,
                    importId
                    );
                cmd.CommandType = CommandType.Text;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ae)
                {
                    HRLog.Log.Error(ae);
                    return false;
                }
                return true;
            }
        }
    }
}
