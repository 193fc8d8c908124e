/*
 * Writes per-lane counts for an import inside one transaction, and reads raw measurements back
 * from per-project tables as tables, a live reader or a typed list. Saving follows a fixed order:
 * BeginRawLaneData prepares the shared insert command and opens the transaction, SaveRawLaneInDB
 * is called once per row, and CommitRawData or RollbackRawData ends the batch and clears the
 * commands. The readers choose a table by appending the project id to a name prefix, filter by
 * import ids and a time window, and mostly log a failure and return an empty result. All methods
 * share _connection, and the save methods also share m_rawDataCmd and m_rawTrans.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Windows.Forms;

using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.Core;
using static BelsaRio.Core.HRLog;
using BelsaRio.StatsAnalyzer;

using StatsLib = BelsaRio.StatsAnalyzer.Internationalization;

using BelsaRio.StatsAnalyzer.Internationalization;
namespace BelsaRio.DAL
{
    public partial class SQLiteDAL : IDisposable
    {
        /// <summary>
        /// Prepares the lane insert and opens the transaction that every later SaveRawLaneInDB call
        /// runs in; it must be followed by CommitRawData or RollbackRawData.
        /// </summary>
        public bool BeginRawLaneData()
        {
            // Stays false unless the command is built and the transaction is opened without an
            // exception.
            bool ret = false;
            try
            {
                using (Log.InfoCall())
                {
                    // The values are not placed in this text; they are bound by parameter name, so
                    // each parameter added below must carry the name of one of these placeholders.
                    string command = "INSERT INTO RawDataLane (ProjectId, ImportId, Start, LaneNo, Counts) VALUES (@ProjectId, @ImportId, @Start, @LaneNo, @Counts)";

                    // Stored in a field so that every SaveRawLaneInDB call reuses this one command
                    // instead of building a new one per row; a second Begin call overwrites it.
                    m_rawDataCmd = new SQLiteCommand(command, _connection);
                    // Parameters are registered here with a type but no value; each save call
                    // fills in all five before it executes.
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_ProjectId, DbType.Int32);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_ImportId2, DbType.Int32);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_Start, DbType.DateTime);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_LaneNo, DbType.Int32);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_Counts, DbType.Int32);

                    // The transaction starts only after the command is prepared; if an earlier
                    // step throws, no transaction is open and false is returned.
                    m_rawTrans = _connection.BeginTransaction(); // all transactions must be committed or rolled back
                    // Reached only when both the command and the transaction exist, so true means
                    // the save calls can proceed.
                    ret = true;
                }

            }
            catch (Exception e)
            {
                string error = "";
                error = string.Format("SQLiteDal.BeginRawLaneData: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                Log.Error(e);
            }

            // Callers should check this value before saving, since the save method has no guard
            // against a command that was never built.
            return ret;
        }

        /// <summary>
        /// Needs a prior successful BeginRawLaneData; otherwise m_rawDataCmd is null and the
        /// parameter access throws outside the try.
        /// </summary>
        public bool SaveRawLaneInDB(int projectId, int importId, DateTime start, int lane, int count)
        {
            // Always returns true: an insert failure is only logged, so callers cannot see lost
            // rows from this value.
            bool ret = true;
            // All five values are replaced on every call, so each call inserts exactly one row
            // built only from its own arguments.
            m_rawDataCmd.Parameters[CodeStrings.HARD_ProjectId].Value = projectId;
            m_rawDataCmd.Parameters[CodeStrings.HARD_ImportId2].Value = importId;
            m_rawDataCmd.Parameters[CodeStrings.HARD_Start].Value = start;
            m_rawDataCmd.Parameters[CodeStrings.HARD_LaneNo].Value = lane;
            m_rawDataCmd.Parameters[CodeStrings.HARD_Counts].Value = count;

            try
            {
                // The row is written on the same connection the Begin call opened its transaction
                // on, so it is not made permanent until CommitRawData runs.
                m_rawDataCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The failure is logged and the method returns normally, so a batch keeps going
                // after a bad row.
                Log.Error("Error in SaveRawLaneInDB:" + ex);
            }

            return ret;
        }

        /// <summary>
        /// Clears both prepared commands, so a new Begin call is needed before any further save.
        /// </summary>
        public bool CommitRawData()
        {
            // No try/catch: if m_rawTrans is null or the commit throws, the exception reaches the
            // caller and the two command fields keep their values.
            bool ret = false;

            using (Log.InfoCall())
            {
                // Makes every row inserted since BeginRawLaneData permanent in one step.
                m_rawTrans.Commit(); // Commit
                m_rawDataCmd = null;
                // The voltage command is cleared too, so one commit ends both kinds of raw-data
                // batch.
                m_saveRawDataVoltageCmd = null;
                // m_rawTrans itself is not cleared; the next BeginRawLaneData assigns a new
                // transaction to it.
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Discards every row saved since the matching Begin call and clears the prepared commands,
        /// the same as a commit does.
        /// </summary>
        public bool RollbackRawData()
        {
            bool ret = false;
            using (Log.InfoCall())
            {
                // As with commit, an exception here is not caught, and the commands are cleared
                // only if the rollback succeeds.
                m_rawTrans.Rollback();
                m_rawDataCmd = null;
                m_saveRawDataVoltageCmd = null;
                ret = true;
            }
            return ret;
        }
        #region <<<< Save data into database >>>>

        /// <summary>
        /// Uses the shared m_rawDataCmd, which must already hold these parameter names; prjid and
        /// rectype are not written.
        /// </summary>
        public bool SaveBikeTrackRawDataInDB(int prjid, int importId, float speed, int laneNo, int dir, DateTime dt, FLASH_STORAGE_RECORD rectype, int sequenceNumber)
        {
            // Parameters are set by name on whatever command m_rawDataCmd holds; any parameter of
            // that command not set here keeps the value it had from the previous call.
            m_rawDataCmd.Parameters[CodeStrings.HARD_importId1].Value = importId;            
            m_rawDataCmd.Parameters[CodeStrings.HARD_datetimestamp].Value = dt;
            // The speed is written into the parameter named by HARD_lowspeed.
            m_rawDataCmd.Parameters[CodeStrings.HARD_lowspeed].Value = speed;            
            m_rawDataCmd.Parameters[CodeStrings.HARD_LaneNo].Value = laneNo;
            m_rawDataCmd.Parameters[CodeStrings.HARD_Dir].Value = dir;
            // The sequence number is what separates rows that share an import, lane and timestamp.
            m_rawDataCmd.Parameters[CodeStrings.HARD_SequenceNumber].Value = sequenceNumber;
            try
            {
                // True only when the insert reported at least one affected row; an exception is
                // logged and gives false.
                return m_rawDataCmd.ExecuteNonQuery() > 0;
            }
            catch (Exception ex)
            {
                // The message starts with a localized resource text and ends with the exception's
                // text.
                Log.Error(StatsLib.StringResources.STR_ErrorInDbConnectionWrite + ex);
            }
            return false;
        }

        /// <summary>
        /// Like the bike-track save, this writes no lane or direction, and prjid and rectype are
        /// unused.
        /// </summary>
        public bool SaveRawDataInDB(int prjid, int importId, float speed, int vclass, DateTime dt, FLASH_STORAGE_RECORD rectype, int sequenceNumber)
        {
            m_rawDataCmd.Parameters[CodeStrings.HARD_importId1].Value = importId;
            m_rawDataCmd.Parameters[CodeStrings.HARD_datetimestamp].Value = dt;
            m_rawDataCmd.Parameters[CodeStrings.HARD_lowspeed].Value = speed;
            // The vehicle class takes the place of the lane and direction values that the
            // bike-track save writes.
            m_rawDataCmd.Parameters[CodeStrings.HARD_vclass].Value = vclass;
            m_rawDataCmd.Parameters[CodeStrings.HARD_SequenceNumber].Value = sequenceNumber;
            try
            {
                // Same result rule as the bike-track save: true only when a row was affected.
                return m_rawDataCmd.ExecuteNonQuery() > 0;
            }
            catch (Exception ex)
            {
                Log.Error(StatsLib.StringResources.STR_ErrorInDbConnectionWrite + ex);
            }
            // Reached only after an exception, which has already been logged.
            return false;
        }

        #endregion

        /// <summary>
        /// Reads one import from the table RawDataForProjectID followed by the project id, so
        /// project 7 reads RawDataForProjectID7, in ascending time order.
        /// </summary>
        public SQLiteDataReader GetRawDataForProjectWithReader(int projectId, int dataId, DateTime startDate, DateTime stopDate)
        {            
            SQLiteDataReader reader = null;
            try
            {
                using (Log.InfoCall())
                {
                    // Invariant culture keeps the text in the sortable form stored in
                    // datetimestamp, so string comparison matches time order.
                    string start = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", startDate);
                    string stopD = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", stopDate);

                    // This window is open at the start and closed at the end (> start, <= stop),
                    // unlike the DataTable variants, which use >= start and < end.
                    string queryString = string.Format
                        ("SELECT * FROM RawDataForProjectID{0}  WHERE importId='{1}' AND datetimestamp >'{2}' AND datetimestamp <='{3}' ORDER BY datetimestamp ASC",
                         projectId, dataId, start, stopD);                    
                    // The reader owns an open command on the shared connection; the caller must
                    // close it. Null is returned if the query throws.
                    reader=new SQLiteCommand(queryString,_connection).ExecuteReader();
                   

                }
                
            }
            catch (Exception e)
            {
                string error = "";
                error = string.Format("SQLiteDal.GetRawDataForProjectWithReader: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                Log.Error(e);
            }
            // Either an open reader or null, never an empty reader standing in for a failure.
            return reader;
        }

        /// <summary>
        /// Loads one import's rows over a half-open window; for 10:00 to 11:00 a row at 10:00 is
        /// included and a row at 11:00 is left for the next window.
        /// </summary>
        public DataTable GetRawDataForProject(int projectID, int dataID, DateTime startDT, DateTime endDT)
        {
           
            // Returned unchanged if the query throws, so a failure looks like an empty table with
            // no columns.
            var dt = new DataTable();
            try
            {
                using (Log.InfoCall())
                {
                    string start = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", startDT);
                    string end = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", endDT);

                    // The query text is passed to SQLiteHelper.GetResults, which runs it and
                    // returns the rows as a table.
                    dt = SQLiteHelper.GetResults
                        (
                            String.Format
                                (
                                    "SELECT * FROM RawDataForProjectID{0}  WHERE importId='{1}' AND datetimestamp >='{2}' AND datetimestamp <'{3}' ORDER BY datetimestamp ASC",
                                    projectID, dataID, start, end
                                )
                        );
                }
            }
            catch (Exception e)
            {
                string error = "";
                error = string.Format("SQLiteDal.GetRawDataForProject: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                Log.Error(e);
            }

            // Callers cannot tell an empty window from a failed query by this value; the failure
            // appears only in the log.
            return dt;
        }
        /// <summary>
        /// Same table and order as the single-import overload, but it covers every import in
        /// statsInfos, whose ids BuildIdList joins into the IN list.
        /// </summary>
        public DataTable GetRawDataForProject(int projectID, List<StatsInfo> statsInfos, DateTime startDT, DateTime endDT)
        {
            var dt = new DataTable();
            try
            {
                using (Log.InfoCall())
                {
                    string query;
                    // A zero-length window would match nothing with a half-open range, so the end
                    // is made inclusive when start equals end.
                    if (startDT.Equals(endDT))
                    {
                        // Both ends use <= here; for example, 10:00 to 10:00 selects only rows
                        // stamped exactly 10:00.
                        query = string.Format(
                              "SELECT * FROM RawDataForProjectID{0}  WHERE importId in ({1}) AND datetimestamp >='{2}' AND datetimestamp <='{3}' ORDER BY datetimestamp ASC",
                              projectID, BuildIdList(statsInfos), startDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        query = string.Format(
                             "SELECT * FROM RawDataForProjectID{0}  WHERE importId in ({1}) AND datetimestamp >='{2}' AND datetimestamp <'{3}' ORDER BY datetimestamp ASC",
                             projectID, BuildIdList(statsInfos), startDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    }

                    // Columns come from SELECT *, so the table has whatever columns the project
                    // table has.
                    dt = SQLiteHelper.GetResults(query);
                }
            }
            catch (Exception e)
            {
                string error = "";
                error = string.Format("SQLiteDal.GetRawDataForProject: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                Log.Error(e);
            }

            // An empty table is returned both for no matching rows and for a logged failure.
            return dt;
        }

        /// <summary>
        /// Reads per-vehicle rows for several imports and adds each import's location from
        /// statsinfo; the inner join drops rows whose importId has no statsinfo entry.
        /// </summary>
        public DataTable GetRawDataEachForProject(int projectID, List<StatsInfo> statsInfos, DateTime startDT, DateTime endDT)
        {

            var dt = new DataTable();
            try
            {
                using (Log.InfoCall())
                {
                    // speed > 0.0 in both queries leaves out zero and negative speeds, and the
                    // window is closed at both ends.
                    string query = null;
                    // The query selects sequencenumber only when the project table has it, so
                    // result tables differ in columns between projects.
                    if (ColumnExists(String.Format("RawDataEachForProjectID{0}", projectID), "sequencenumber"))
                    {
                        // Stored coordinates are integers scaled by 10^7; for example 473456789
                        // becomes 47.3456789 degrees.
                        query = string.Format(
                              "SELECT a.importId as importId,a.datetimestamp as datetimestamp,a.speed as speed,a.class as class,a.sequencenumber as sequencenumber,CAST(b.lat as float)/10000000.0 as lat,CAST(b.lon as float)/10000000.0 as lon FROM RawDataEachForProjectID{0} a JOIN statsinfo b on a.importId=b.dataid WHERE importId in ({1}) AND speed > 0.0 AND datetimestamp >='{2}' AND datetimestamp <='{3}'",
                              projectID, BuildIdList(statsInfos), startDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    }
                    else
                    { 
                    // Same query without sequencenumber; there is no ORDER BY in either branch, so
                    // row order is left to SQLite.
                    query = string.Format(
                          "SELECT a.importId as importId,a.datetimestamp as datetimestamp,a.speed as speed,a.class as class,CAST(b.lat as float)/10000000.0 as lat,CAST(b.lon as float)/10000000.0 as lon FROM RawDataEachForProjectID{0} a JOIN statsinfo b on a.importId=b.dataid WHERE importId in ({1}) AND speed > 0.0 AND datetimestamp >='{2}' AND datetimestamp <='{3}'",
                          projectID, BuildIdList(statsInfos), startDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    }

                    // Which branch ran determines whether the returned table has a sequencenumber
                    // column.
                    dt = SQLiteHelper.GetResults(query);
                }
            }
            catch (Exception e)
            {
                string error = "";
                error = string.Format("SQLiteDal.GetRawDataEachForProject: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                Log.Error(e);
            }

            // Returned empty if ColumnExists or the query throws, since both run inside the try.
            return dt;
        }

        /// <summary>
        /// Bike-track version of the per-vehicle read, filtered by lanes and direction, that adds a
        /// direction label column and a column saying which way the vehicle travels.
        /// </summary>
        public DataTable GetBikeTrackRawDataEachForProject(int projectId, List<StatsInfo> statsInfos, DateTime startDate, DateTime stopDate, List<int> lanes ,BikeTrackDir dir)
        {
            DataTable dt = new DataTable();
            try
            {
                using (Log.InfoCall())
                {
                    // The LaneNo filter is applied to stored lane values, which start at 0, before
                    // the loop below adds 1, so callers must pass stored lane numbers.
                    DataTable results = SQLiteHelper.GetResults
                        (
                        String.Format
                           ("SELECT a.importId as importId,a.datetimestamp as datetimestamp,a.speed as speed,a.LaneNo as LaneNo,a.Dir as Dir,a.sequencenumber as sequencenumber,CAST(b.lat as float)/10000000.0 as lat,CAST(b.lon as float)/10000000.0 as lon FROM BikeTrackRawDataEachForProjectID{0} a JOIN statsinfo b on a.importId=b.dataid WHERE importId in ({1}) AND LaneNo in ({2}) AND speed > 0.0 AND datetimestamp >='{3}' AND datetimestamp <='{4}' AND a.Dir in ({5}) ORDER BY datetimestamp ASC",
                            projectId, BuildIdList(statsInfos), string.Join(",", lanes.ToArray()), startDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), stopDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), BuildDirectionList(dir))
                        );


                    // Added with only a name, so both new columns hold strings.
                    results.Columns.Add(StatsLib.CodeStrings.HARD_DirectionStr);
                    results.Columns.Add("DirectionVehIsComing");
                    foreach (DataRow dr in results.Rows)
                    {
                            // Radar variables are looked up once per row, not once per import, so
                            // large results repeat the same lookup.
                            var radar = Instance.GetRadarVariables(projectId, (int)dr[StatsLib.CodeStrings.HARD_importid]);
                            bool isIncomingLeftToRight = true;
                            // Missing "UR" variable leaves the default: incoming traffic is
                            // treated as travelling left to right.
                            if (radar.ContainsKey("UR"))
                            {
                                // Only a stored value of 0 means incoming is left to right; any
                                // other value flips both directions.
                                isIncomingLeftToRight = radar["UR"].Equals(0);
                            }
                           
                            
                            // Dir 0 is labelled Incoming and any other value Outgoing.
                            string direction = System.Convert.ToInt32(dr[StatsLib.CodeStrings.HARD_Dir]) == 0
                                   ? "Incoming"
                                   : "Outgoing";

                            // Example: with "UR" stored as 0, a row with Dir 1 is Outgoing and
                            // gets Right-To-Left; with "UR" stored as 1, the same row stays
                            // Left-To-Right.
                            string directionVehIsComing = "Left-To-Right";
                            
                            // Incoming keeps the radar's orientation and outgoing takes the
                            // opposite, so the label depends on both Dir and the "UR" setting.
                            if (
                                 (!isIncomingLeftToRight  && direction.Equals("Incoming"))
                                || (isIncomingLeftToRight && direction.Equals("Outgoing")) )
                            {
                                directionVehIsComing = "Right-To-Left";
                            }

                            // Written into the column added before the loop, so each row carries
                            // both the raw Dir value and its label.
                            dr[StatsLib.CodeStrings.HARD_DirectionStr] = direction;
                            // Stored lane numbers start at 0; the returned table shows them
                            // starting at 1, so callers must not add 1 again.
                            dr[StatsLib.CodeStrings.HARD_LaneNo] = System.Convert.ToInt32(dr[StatsLib.CodeStrings.HARD_LaneNo]) + 1;
                            dr["DirectionVehIsComing"] = directionVehIsComing;
                    }
                    // Assigned only after every row has been processed, so an exception during the
                    // loop returns an empty table rather than a partly labelled one.
                    dt = results;
                }
            }
            catch (Exception e)
            {
                string error = "";
                error = string.Format("SQLiteDal.GetSpeedLaneDataForImport: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                Log.Error(e);
            }

            // Empty on failure, with the error only logged, unlike the list overload, which also
            // returns it in errorString.
            return dt;
        } 

        /// <summary>
        /// Reads the same bike-track rows into typed objects over every lane, and reports the
        /// highest lane seen through maxLane and any error through errorString.
        /// </summary>
        public List<BikeTrackRawData> GetBikeTrackRawDataEachForProject(int projectID, List<StatsInfo> statsInfos, DateTime startDT, DateTime endDT,BikeTrackDir dir ,out int maxLane, out string errorString)
        {
            // Set before the try so that the out parameter is always assigned, even when no error
            // occurs.
            errorString = string.Empty;
            List<BikeTrackRawData> btData = new List<BikeTrackRawData>();
            // Stays -1 when no rows match or the query fails, so callers can tell "no lanes" from
            // lane 1.
            maxLane = -1;
          

            try
            {
                using (Log.InfoCall())
                {
                    // The column names used to read each row are taken from CodeStrings, so they
                    // must match the aliases in the SELECT text below.
                    string speed = CodeStrings.HARD_Speed;
                    string laneNo = CodeStrings.HARD_LaneNo;
                    string dirBiketrack = CodeStrings.HARD_Dir;
                    string dateTimeStamp = CodeStrings.HARD_datetimestamp;
                    string sequenceNumber = CodeStrings.HARD_SequenceNumber;
                    string lat = CodeStrings.HARD_lowLat;
                    string lon = CodeStrings.HARD_lowLon;

                    string strQry;
                    // Older project tables may lack sequencenumber; the query is chosen to match
                    // the table's columns so the SELECT does not fail.
                    bool hasSequenceNumber = ColumnExists(String.Format("BikeTrackRawDataEachForProjectID{0}", projectID), "sequencenumber");
                    if (hasSequenceNumber)
                    {
                        strQry  = string.Format(
                                  "SELECT a.importId as importId,a.datetimestamp as datetimestamp,a.speed as speed,a.LaneNo as LaneNo,a.Dir as Dir,a.sequencenumber as sequencenumber,CAST(b.lat as float)/10000000.0 as lat,CAST(b.lon as float)/10000000.0 as lon FROM BikeTrackRawDataEachForProjectID{0} a JOIN statsinfo b on a.importId=b.dataid WHERE importId in ({1}) AND speed > 0.0 AND datetimestamp >='{2}' AND datetimestamp <='{3}' AND a.Dir in ({4}) ORDER BY datetimestamp ASC",
                                  projectID, BuildIdList(statsInfos), startDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), BuildDirectionList(dir));
                    }
                    else
                    {
                        strQry = string.Format(
                                 "SELECT a.importId as importId,a.datetimestamp as datetimestamp,a.speed as speed,a.LaneNo as LaneNo,a.Dir as Dir,CAST(b.lat as float)/10000000.0 as lat,CAST(b.lon as float)/10000000.0 as lon FROM BikeTrackRawDataEachForProjectID{0} a JOIN statsinfo b on a.importId=b.dataid WHERE importId in ({1}) AND speed > 0.0 AND datetimestamp >='{2}' AND datetimestamp <='{3}' AND a.Dir in ({4}) ORDER BY datetimestamp ASC",
                                 projectID, BuildIdList(statsInfos), startDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), endDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), BuildDirectionList(dir));
                    }
                
                    // Only rows with speed above 0 in the closed window and with a Dir allowed by
                    // BuildDirectionList are read, in ascending time order.
                    using (SQLiteDataReader reader = new SQLiteCommand(strQry, _connection).ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Fields whose column is NULL are left at the defaults of a new
                            // BikeTrackRawData.
                            var tempData = new BikeTrackRawData();
                            // Looked up per row before the null checks below; the direct cast of
                            // importId assumes it is never null here.
                            var radar = Instance.GetRadarVariables(projectID, (int)reader[StatsLib.CodeStrings.HARD_importid]);
                            bool isIncomingLeftToRight = true;
                            if (radar.ContainsKey("UR"))
                            {
                                isIncomingLeftToRight = radar["UR"].Equals(0);
                            }                            
                                             
                            // Each value is turned into text and parsed back, so a stored value
                            // that is not numeric throws and ends the read.
                            if (reader[StatsLib.CodeStrings.HARD_importid] != DBNull.Value)
                                tempData.m_importID = int.Parse(reader[StatsLib.CodeStrings.HARD_importid].ToString());

                            if (reader[speed] != DBNull.Value)
                                tempData.speed = float.Parse(reader[speed].ToString());

                            if (reader[laneNo] != DBNull.Value)
                                tempData.laneNo = (LaneEnum)(int.Parse(reader[laneNo].ToString())+1);

                            if (reader[dirBiketrack] != DBNull.Value)
                                tempData.dir = (TARGET_DIRECTION)int.Parse(reader[dirBiketrack].ToString());
                            
                            if (reader[dateTimeStamp] != DBNull.Value)
                                tempData.dt = DateTime.Parse(reader[dateTimeStamp].ToString());
                            
                            // The sequencenumber column exists only in some project tables, so it
                            // is read only when the query selected it.
                            if (hasSequenceNumber && reader[sequenceNumber] != DBNull.Value)
                                tempData.sequencenumber = int.Parse(reader[sequenceNumber].ToString());
                            if (reader[lat] != DBNull.Value)
                                tempData.lat = double.Parse(reader[lat].ToString());
                            if (reader[lon] != DBNull.Value)
                                tempData.lon = double.Parse(reader[lon].ToString());
                            // Every object carries its own import's orientation, so rows from
                            // imports with different "UR" settings can be mixed in one list.
                            tempData.IsIncomingLeftToRight = isIncomingLeftToRight;

                            btData.Add(tempData);

                            // A row with a NULL lane keeps the enum's default value 0, which still
                            // raises maxLane from -1 to 0.
                            if ((int)tempData.laneNo > maxLane) 
                                maxLane = (int)tempData.laneNo;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through errorString instead of being rethrown; the list
                // holds whatever rows were read before the failure.
                errorString = string.Format("SQLiteDal.GetLaneDataForImport: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                Log.Error(ex);
            }

            return btData;
        }

        /// <summary>
        /// Returns every VariableName and Value pair stored for one project, as a two-column table.
        /// </summary>
        public DataTable GetDTFromRadarvariablesFor(int projectId)
        {
            var dt = new DataTable();
            try
            {
                using (Log.InfoCall())
                {
                    // The project id is placed straight into the query text; an unknown id gives a
                    // table with no rows.
                    dt = SQLiteHelper.GetResults(String.Format("SELECT VariableName, Value FROM RadarVariables WHERE ProjectId = {0}", projectId));
                }
            }
            catch (Exception e)
            {
                string error = "";
                error = string.Format("SQLiteDal.GetRadarVariables: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                Log.Error(e);
            }
            return dt;
        }

        /// <summary>
        /// No try/catch here, unlike the other readers: query errors reach the caller.
        /// </summary>
        public DataTable GetRawDataEachForProject(int projectID, int dataID, DateTime startDT, DateTime endDT)
        {

            // One import from the per-vehicle table, with speeds above 0 only, over a half-open
            // window and in ascending time order.
            using (Log.InfoCall())
            {
                string start = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", startDT);
                string end = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", endDT);
                // An exception from the query or from SQLiteHelper goes straight to the caller.
                return SQLiteHelper.GetResults(String.Format
                    ("SELECT * FROM RawDataEachForProjectID{0}  WHERE importId='{1}' AND speed > 0.0 AND datetimestamp >='{2}' AND datetimestamp <'{3}' ORDER BY datetimestamp ASC",
                     projectID, dataID, start, end));
            }
        }
        /// <summary>
        /// Reads status records for several imports; the table name is the name RecInfo gives for
        /// RECORD_STATUS with the project id appended, so for a name X and project 5 it reads X5.
        /// </summary>
        public DataTable GetFlashRawDataForProject(int projectID, List<StatsInfo> statsInfos, DateTime startDT, DateTime endDT)
        {
            var dt = new DataTable();
            try
            {
                using (Log.InfoCall())
                {
                    // The window is half-open, as in the other SELECT * readers.
                    dt = SQLiteHelper.GetResults(String.Format
                        ("SELECT * FROM {0}{1}  WHERE importId in ({2}) AND datetimestamp >='{3}' AND datetimestamp <'{4}' ORDER BY datetimestamp ASC",
                        RecInfo.dBRawDataTableName(FLASH_STORAGE_RECORD.RECORD_STATUS),
                        projectID,
                        BuildIdList(statsInfos),
                        startDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                        endDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
                }
            }
            catch (Exception e)
            {
                string error = "";
                error = string.Format("SQLiteDal.GetFlashRawDataForProject: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                Log.Error(e);
            }
            return dt;
        }

        /// <summary>
        /// Returns every lane row saved for one import, with no time window, ordered by Start.
        /// </summary>
        public DataTable GetLaneDataForImport(int dataID)
        {
            DataTable dt = new DataTable();
            try
            {
                using (Log.InfoCall())
                {
                    // Reads the shared RawDataLane table that the lane save methods fill, not a
                    // per-project table.
                    dt = SQLiteHelper.GetResults
                        (
                            string.Format(
                                "SELECT * FROM RawDataLane  WHERE ImportId={0} order by Start",
                                dataID));
                }
            }
            catch (Exception e)
            {
                string error = "";
                error = string.Format("SQLiteDal.GetLaneDataForImport: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                Log.Error(e);
            }
            return dt;
        }

        /// <summary>
        /// Lane rows for several imports and chosen lanes, with a window open at the start and
        /// closed at the end, as in the reader variant.
        /// </summary>
        public DataTable GetLaneDataForImport(List<StatsInfo> statsInfos, DateTime startDate, DateTime stopDate, List<int> laneNumbers)
        {
            DataTable dt = new DataTable();
            try
            {
                using (Log.InfoCall())
                {
                    // The import filter for the WHERE clause is built from the given stats infos
                    // instead of a plain id list.
                    TimeIdManager timeidmanager = new TimeIdManager();
                    // The import condition is built by TimeIdManager from these stats infos and is
                    // put in parentheses in the query, so its terms combine with the lane and time
                    // terms as one unit.
                    timeidmanager.AddStatsInfos(statsInfos);
                    string start = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", startDate);
                    string stop = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", stopDate);

                    // Lane numbers are used as given, without the 1 offset applied in the
                    // bike-track readers.
                    dt = SQLiteHelper.GetResults
                        (String.Format(
                        "SELECT * FROM RawDataLane  WHERE ({0}) and LaneNo in ({1}) and Start>'{2}' and Start <= '{3}' order by Start"
                            , timeidmanager.QueryString(), string.Join(",", laneNumbers.ToArray()), start, stop));
                }
            }
            catch (Exception e)
            {
                string error = "";
                error = string.Format("SQLiteDal.GetLaneDataForImport: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                Log.Error(e);
            }
            // Empty table on failure, as in the other table readers.
            return dt;
        }
    }
}
