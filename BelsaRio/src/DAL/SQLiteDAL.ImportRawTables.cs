/*
 * Stores imported data in SQLite. It writes one metadata row per import into StatsInfo and returns
 * that row's id, creates a raw-data table per project and record type, and builds and runs
 * parameterised inserts for histogram, per-vehicle, bike-track and status rows. Raw tables are
 * named RecInfo.dBRawDataTableName(rectype) followed by the project id, so the create, begin and
 * insert steps must be given the same prjid and rectype. The expected order is
 * CheckAndCreateRawDataTable, then a Begin method that sets up m_rawTrans (and, for the row
 * formats, m_rawDataCmd), then repeated SaveRawDataInDB calls. Commands are cached in fields and
 * reused across calls on the same _connection.
 */
using BelsaRio.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using static BelsaRio.Core.HRLog;
using BelsaRio.StatsAnalyzer;
using TracerX;
using BelsaRio.Core;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.DAL
{
    public partial class SQLiteDAL : IDisposable
    {
        /// <summary>
        /// Inserts one StatsInfo row describing an import and returns the new row id, or -1 when
        /// the insert throws. The command is built on first use and reused afterwards, so every
        /// call only rebinds its sixteen parameter values.
        /// </summary>
        public int SaveImportMetaDataInDB(string filename, int projid, string comment, string units, string location, DateTime startdt, DateTime enddt, int bincount, int binintervals, int datarows, FLASH_STORAGE_RECORD recType
            , TARGET_DIRECTION dir, int lat, int lon, string radarID)
        {
            // The cached command is bound to _connection, so it is only valid for the connection
            // it was first built on.
            if (m_insertStatInfo == null)
            {
                m_insertStatInfo = new SQLiteCommand(_connection);
                m_insertStatInfo.CommandText = "INSERT INTO StatsInfo (ProjectId, DataFileName, ImportTime, NumDataRowsInFile, DataStartTime, DataEndTime, NumBins, ImportNotes, BinIntervals, Units, DatasetName, RecType, Dir, Lat, Lon, RadarID) "
                    + "VALUES (@ProjectId, @filename, @importtime, @datarows, @starttime, @endtime, @numbins, @comment, @binint, @units, @location, @rectype, @dir, @Lat, @Lon, @RadarID)";
                m_insertStatInfo.CommandType = CommandType.Text;

                // These AddWithValue calls only create the parameters; the values they set are
                // overwritten by the assignments below on every call, including the first. Each
                // CodeStrings name has to match a placeholder in the CommandText above.
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_ProjectId, projid);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_DataRows, datarows);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_NumBinsLow, bincount);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_UnitsLow, units);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_Filename, filename);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_ImportTimeLow, System.DateTime.Now);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_StartTime, startdt);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_EndTime, enddt);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_CommentLow, comment);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_BinInt, binintervals);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_Location, location);
                // The record type is cast to Byte and then widened to int, so the stored RecType
                // is the enum value as a byte.
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_LowRecType, (int)(Byte)recType);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_LowDir, (int)dir);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_Lat, lat);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_Lon, lon);
                m_insertStatInfo.Parameters.AddWithValue(CodeStrings.HARD_RadarId, radarID);
            }
            // These assignments refresh every bound value so that a reused command never carries
            // data from the previous import.
            m_insertStatInfo.Parameters[CodeStrings.HARD_ProjectId].Value = projid;
            m_insertStatInfo.Parameters[CodeStrings.HARD_DataRows].Value = datarows;
            m_insertStatInfo.Parameters[CodeStrings.HARD_NumBinsLow].Value = bincount;
            m_insertStatInfo.Parameters[CodeStrings.HARD_UnitsLow].Value = units;
            m_insertStatInfo.Parameters[CodeStrings.HARD_Filename].Value = filename;
            // ImportTime is the local clock at the moment of this call, not a time read from the
            // imported file.
            m_insertStatInfo.Parameters[CodeStrings.HARD_ImportTimeLow].Value = System.DateTime.Now;
            m_insertStatInfo.Parameters[CodeStrings.HARD_StartTime].Value = startdt;
            m_insertStatInfo.Parameters[CodeStrings.HARD_EndTime].Value = enddt;
            m_insertStatInfo.Parameters[CodeStrings.HARD_CommentLow].Value = comment;
            m_insertStatInfo.Parameters[CodeStrings.HARD_BinInt].Value = binintervals;
            m_insertStatInfo.Parameters[CodeStrings.HARD_Location].Value = location;
            m_insertStatInfo.Parameters[CodeStrings.HARD_LowRecType].Value = (int)(Byte)recType;
            m_insertStatInfo.Parameters[CodeStrings.HARD_LowDir].Value = (int)dir;
            m_insertStatInfo.Parameters[CodeStrings.HARD_Lat].Value = lat;
            m_insertStatInfo.Parameters[CodeStrings.HARD_Lon].Value = lon;
            m_insertStatInfo.Parameters[CodeStrings.HARD_RadarId].Value = radarID;

            // A failed insert is logged and returns -1, which callers take as "not written".
            try
            {
                m_insertStatInfo.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                HRLog.Log.Error(ex);
                return -1;
            }

            // In SQLite, last_insert_rowid() is tracked per connection, so this is the id of the
            // row just written only if SQLiteHelper runs on the same connection as _connection.
            return Convert.ToInt32(SQLiteHelper.RunScaler("Select last_insert_rowid();"));
        }

        /// <summary>
        /// Sets NumDataRowsInFile on the StatsInfo row that matches both the project and the import
        /// id. Returns true only when RunNonQuery gives a positive result; a thrown exception is
        /// logged and gives false.
        /// </summary>
        public bool UpdateImportRecordCount(int projectId, int importId, int recordCount)
        {
            int res = -1;
            try
            {
                // All three values are ints, formatted straight into the SQL text as quoted
                // literals.
                res = SQLiteHelper.RunNonQuery(string.Format("Update StatsInfo Set NumDataRowsInFile = '{0}' where ProjectId = '{1}' and DataId = '{2}'", recordCount, projectId, importId));
            }
            catch (Exception ex)
            {
                string msg = string.Format("SQLiteDal.UpdateImportRecordCount: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            // res stays -1 when the statement throws, so failure and a non-positive result both
            // give false.
            return (res > 0);
        }

        /// <summary>
        /// Takes the second '-' or '.' separated piece of the file name as a serial id. For
        /// example, "ABC-000123.csv" splits into ABC, 000123 and csv and returns "000123", while
        /// "ABC-123.csv" returns an empty string.
        /// </summary>
        public string SerialIDFromFilename(string filename)
        {
            // Any directory part is dropped first, so separators in folder names cannot shift the
            // pieces.
            var fn = Path.GetFileName(filename);
            var pts = fn.Split('-', '.');
            // At least three pieces are required, so a name with no extension, such as
            // "ABC-000123", yields an empty string.
            if (pts.Length > 2)
            {
                var id = pts[1];
                if (id.StartsWith("000"))
                {
                    return id;
                }
            }

            // An empty string means no serial id was found, and it is stored as RadarID by the
            // overload below.
            return string.Empty;
        }
        /// <summary>
        /// Overload that fills RadarID from the file name through SerialIDFromFilename; lat and lon
        /// default to 0 when omitted.
        /// </summary>
        public int SaveImportMetaDataInDB(string filename, int projid, string comment, string units, string location, DateTime startdt, DateTime enddt, int bincount, int binintervals, int datarows, FLASH_STORAGE_RECORD recType
            , TARGET_DIRECTION dir, int lat = 0, int lon = 0)
        {
            return SaveImportMetaDataInDB(filename, projid, comment, units, location, startdt, enddt, bincount, binintervals, datarows, recType, dir, lat, lon, SerialIDFromFilename(filename));
        }

        /// <summary>
        /// Overload without coordinates. A 12-argument call binds here rather than to the
        /// optional-parameter overload, and it forwards 0, 0, which ends up in that overload and so
        /// also derives RadarID from the file name.
        /// </summary>
        public int SaveImportMetaDataInDB(string filename, int projid, string comment, string units, string location, DateTime startdt, DateTime enddt, int bincount, int binintervals, int datarows, FLASH_STORAGE_RECORD recType, TARGET_DIRECTION dir)
        {
            return SaveImportMetaDataInDB(filename, projid, comment, units, location, startdt, enddt, bincount, binintervals, datarows, recType, dir, 0, 0);
        }

        // Check the existance of a column in table
        private bool ColumnExists(string tableName, string columnName)
        {
            bool boolReturnValue = false;
            using (HRLog.Log.InfoCall())
            {
                // The table name is formatted into the SQL, and the column comparison uses
                // string.Equals, so the match is case-sensitive.
                SQLiteDataReader sqlreader = (new SQLiteCommand(string.Format("select * from {0} limit 1", tableName), _connection)).ExecuteReader();
                if (sqlreader != null)
                {
                    for (int i = 0; i < sqlreader.FieldCount; i++)
                    {
                        if (sqlreader.GetName(i).Equals(columnName))
                        {
                            boolReturnValue = true;
                            break;
                        }
                    }
                }
            }
            return boolReturnValue;
        }
        // Check the existance of a sqlite table
        private bool TableExists(string tableName)
        {
            // Check sqlite_master table looking for appropriate table name and tye 'Table'
            using (HRLog.Log.InfoCall())
            {
                // Both sides are lower-cased, so the lookup ignores case: "Data5" finds a table
                // created as "data5".
                string strSql = "select count(tbl_name) from sqlite_master where  type = 'table' and lower(tbl_name) = @tblname";

                try
                {
                    var cmd = new SQLiteCommand(strSql, _connection);
                    cmd.Parameters.AddWithValue("@tblname", tableName.ToLower());
                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
                catch (Exception ex)
                {
                    HRLog.Log.Error(ex);
                    // Returning false on an error leads the CheckAndCreate methods below to
                    // attempt a CREATE TABLE.
                    return false;
                }
            }
        }

        /// <summary>
        /// Ensures a per-project histogram table exists with importId, datetimestamp and one int
        /// column per speed bin. Returns true when the table already exists or RunNonQuery gives a
        /// positive result; an exception is logged and gives false.
        /// </summary>
        protected bool CheckAndCreateRawDataTableHistogram(int prjid, string tblBasename)
        {
            int res = -1;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    // The project id is appended to the base name. For example, base "Hist" and
                    // project 7 give table "Hist7".
                    string tblname = tblBasename + prjid;
                    //
                    // First make sure the table exists...
                    // 
                    if (!TableExists(tblname))
                    {
                        //
                        // Need to create it
                        //
                        string sql = "CREATE TABLE " + tblname + " (importId int, datetimestamp datetime";

                        // The 200 speedbin columns, numbered speedbin0 to speedbin199, must match
                        // the 200 columns and parameters that BeginRawDataBins builds. Changing
                        // one count without the other breaks the insert.
                        for (int i = 0; i < 200; i++)
                        {
                            string col = "speedbin" + i;
                            sql += (", " + col + " int default '0'");
                        }
                        sql += ")";

                        // The table name is concatenated into the DDL, so the base name must
                        // already be a valid SQL identifier.
                        res = SQLiteHelper.RunNonQuery(sql);
                    }
                    else
                    {
                        //database already created
                        res = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("SQLiteDal.CheckAndCreateRawDataTableHistogram: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            // res is 1 for an existing table, the RunNonQuery result after a create, and -1 after
            // an exception.
            return (res > 0);
        }

        /// <summary>
        /// Ensures a per-project table exists with one row per record, holding speed, lane number,
        /// direction and sequence number. Its columns match the insert that
        /// BeginBikeTrackRawDataTGCENTILOG prepares. The return rule is the same as for the
        /// histogram table.
        /// </summary>
        protected bool CheckAndCreateBikeTrackRawDataTableEach(int prjid, string tblBasename)
        {
            int res = -1;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    string tblname = tblBasename + prjid;
                    //
                    // First make sure the table exists...
                    // 
                    if (!TableExists(tblname))
                    {
                        //
                        // Need to create it
                        // 
                        res = SQLiteHelper.RunNonQuery("CREATE TABLE " + tblname + " (importId int, datetimestamp datetime, speed float default '0.0', LaneNo int default '0', Dir int default '0', sequencenumber int default '0')");
                    }
                    else
                    {
                        //database already created
                        res = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("SQLiteDal.CheckAndCreateRawDataTableEach: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            return (res > 0);
        }

        /// <summary>
        /// Ensures a per-project table exists with one row per record, holding speed, class and
        /// sequence number. Its columns match the insert that BeginRawDataTGCENTILOG prepares. The
        /// return rule is the same as for the histogram table.
        /// </summary>
        protected bool CheckAndCreateRawDataTableEach(int prjid, string tblBasename)
        {
            int res = -1;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    string tblname = tblBasename + prjid;
                    //
                    // First make sure the table exists...
                    // 
                    if (!TableExists(tblname))
                    {
                        //
                        // Need to create it
                        // 
                        res = SQLiteHelper.RunNonQuery("CREATE TABLE " + tblname + " (importId int, datetimestamp datetime, speed float default '0.0', class int default '0', sequencenumber int default '0')");
                    }
                    else
                    {
                        //database already created
                        res = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("SQLiteDal.CheckAndCreateRawDataTableEach: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            return (res > 0);
        }

        /// <summary>
        /// Ensures a per-project status table exists with volts, mAh and degC per timestamp. These
        /// are the columns that the voltage overload of SaveRawDataInDB writes.
        /// </summary>
        protected bool CheckAndCreateStatusRecordRawDataTable(int prjid, string tblBasename)
        {
            int res = -1;

            try
            {
                using (HRLog.Log.InfoCall())
                {
                    string tblname = tblBasename + prjid;
                    //
                    // First make sure the table exists...
                    // 
                    if (!TableExists(tblname))
                    {
                        //
                        // Need to create it
                        // 
                        res = SQLiteHelper.RunNonQuery("CREATE TABLE " + tblname + " (importId int, datetimestamp datetime, volts float default '0.0', mAh int default '0', degC float default '0.0')");
                    }
                    else
                    {
                        //database already created
                        res = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("SQLiteDal.CheckAndCreateStatusRecordRawDataTable: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return (res > 0);
        }

        /// <summary>
        /// Chooses the table layout from the record type: four histogram types, sixteen TGCENTILOG
        /// types, the two TGZL and two bike-track types, and the status type. Each layout is
        /// created under its own name from RecInfo.dBRawDataTableName.
        /// </summary>
        public bool CheckAndCreateRawDataTable(int prjid, FLASH_STORAGE_RECORD rectype)
        {
            switch (rectype)
            {
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                    return CheckAndCreateRawDataTableHistogram(prjid, RecInfo.dBRawDataTableName(rectype));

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
                    return CheckAndCreateRawDataTableEach(prjid, RecInfo.dBRawDataTableName(rectype));

                // The TGZL types share the lane and direction layout with the bike-track types.
                case FLASH_STORAGE_RECORD.RECORD_TGZL_MPH:
                case FLASH_STORAGE_RECORD.RECORD_TGZL_KPH:
                case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH_OUT:
                case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH:
                    return CheckAndCreateBikeTrackRawDataTableEach(prjid, RecInfo.dBRawDataTableName(rectype));

                case FLASH_STORAGE_RECORD.RECORD_STATUS:
                    return CheckAndCreateStatusRecordRawDataTable(prjid, RecInfo.dBRawDataTableName(rectype));

                // Any other record type throws here. Nothing in this method catches the exception,
                // so it reaches the caller, unlike the create helpers, which return false.
                default:
                    throw new Exception("Cannot handle record type=" + rectype);
            }
        }
        /// <summary>
        /// Prepares the 200-bin histogram insert in m_rawDataCmd and opens m_rawTrans. Call it
        /// after CheckAndCreateRawDataTable and before the bin overloads of SaveRawDataInDB.
        /// Returns false, after logging, if building the command or starting the transaction
        /// throws.
        /// </summary>
        public bool BeginRawDataBins(int prjid, FLASH_STORAGE_RECORD rectype)
        {
            bool res = false;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    // The table name is built the same way as in CheckAndCreateRawDataTable, so
                    // prjid and rectype must match the ones used there.
                    string sql = "INSERT INTO " + RecInfo.dBRawDataTableName(rectype) + prjid + " (importId, datetimestamp";

                    for (int i = 0; i < 200; i++)
                    {
                        sql += (", speedbin" + i);
                    }

                    // Parameter names are "@speedbin" plus the index. SaveRawDataInDB looks them
                    // up by that exact form and finds them by the "speedbin" substring.
                    List<string> bindSpeedNames = new List<string>();
                    sql += ") VALUES (@importId, @datetimestamp";
                    for (int i = 0; i < 200; i++)
                    {
                        string txt = ("@speedbin" + i);
                        sql += (", " + txt);
                        bindSpeedNames.Add(txt);
                    }
                    sql += ")";

                    // This replaces any command left in m_rawDataCmd by another Begin method; the
                    // same field holds the current raw-data insert for every format.
                    m_rawDataCmd = new System.Data.SQLite.SQLiteCommand(sql, _connection);

                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_importId1, System.Data.DbType.Int32);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_datetimestamp, System.Data.DbType.DateTime);
                    foreach (string name in bindSpeedNames)
                    {
                        m_rawDataCmd.Parameters.Add(name, System.Data.DbType.Int32);
                    }

                    // The transaction is opened on _connection and kept in m_rawTrans; this method
                    // does not commit it.
                    m_rawTrans = _connection.BeginTransaction();

                    res = true;
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("SQLiteDal.BeginRawDataBins: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return res;
        }

        /// <summary>
        /// Writes one histogram row into the command prepared by BeginRawDataBins. Each source bin
        /// is spread over binwidth speed columns, but its count goes only into the first column of
        /// its span. Returns true when ExecuteNonQuery reports a row. Any exception, including the
        /// DivideByZeroException from a binwidth of 0 or a null m_rawDataCmd, is logged and gives
        /// false.
        /// </summary>
        public bool SaveRawDataInDB(int prjid, int importId, UInt16[] bins, int binwidth, DateTime dt
            , FLASH_STORAGE_RECORD rectype)
        {
            int rows = -1;
            try
            {
                m_rawDataCmd.Parameters[CodeStrings.HARD_importId1].Value = importId;
                m_rawDataCmd.Parameters[CodeStrings.HARD_datetimestamp].Value = dt;
                int cnt = 0;
                // Every speedbin parameter is reset to 0 so that columns without hits don't keep
                // values from the previous row. cnt ends up as the number of bin columns, 200
                // after BeginRawDataBins.
                foreach (SQLiteParameter p in m_rawDataCmd.Parameters)
                {

                    if (p.ParameterName.Contains("speedbin"))
                    {
                        p.Value = 0;
                        cnt++;
                    }
                }


                // hadHits makes sure a bin's count is written only once, into the first column
                // reached while i points at that bin.
                var hadHits = false;

                // i walks the source bins and j walks the columns; the loop stops when either runs
                // out. Example with binwidth 5 and bins [3, 0, 7]: j=0 writes 3 to speedbin0, i
                // moves to 1 at j=5 and to 2 at j=10, and j=11 writes 7 to speedbin11. Bin k for
                // k≥1 lands at k*binwidth+1, so with binwidth 5 only bins 0 to 39 fit in 200
                // columns and later bins are dropped.
                for (int i = 0, j = 0; i < bins.Length & j < cnt; j++)
                {

                    if ((!hadHits) && (bins[i] > 0))
                    {
                        string cpname = "@speedbin" + j;
                        m_rawDataCmd.Parameters[cpname].Value = bins[i];
                        hadHits = true;
                    }
                    //
                    // First speed bin is speedbin0 so must add 1 at end to make fit for
                    // speed bucket
                    //
                    if (j % binwidth == 0 && j != 0)
                    {
                        i++;
                        hadHits = false;
                    }
                }

                // The row is inserted on _connection, where m_rawTrans was opened by
                // BeginRawDataBins.
                rows = m_rawDataCmd.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                string msg = string.Format("SQLiteDal.SaveRawDataInDB: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return (rows > 0);
        }


        /// <summary>
        /// Converts int bins to UInt16 and delegates. Convert.ToUInt16 throws OverflowException for
        /// negative values or values above 65535. Because this happens outside the other overload's
        /// try, that exception reaches the caller instead of being logged.
        /// </summary>
        public bool SaveRawDataInDB(int prjid, int importId, int[] bins, int binwidth, DateTime dt
            , FLASH_STORAGE_RECORD rectype)
        {
            var shorts = new List<UInt16>();
            foreach (var bin in bins)
            {
                shorts.Add(Convert.ToUInt16(bin));
            }
            return SaveRawDataInDB(prjid, importId, shorts.ToArray(), binwidth, dt, rectype);
        }


        /// <summary>
        /// Only opens m_rawTrans; the status insert command is built lazily by the voltage overload
        /// of SaveRawDataInDB. Any exception from BeginTransaction propagates, since there is no
        /// catch.
        /// </summary>
        public bool BeginRawDataVoltage()
        {
            m_rawTrans = _connection.BeginTransaction();
            return true;
        }

        /// <summary>
        /// Inserts one status row of volts, mAh and degC into the status table. The command is
        /// built on the first call and reused afterwards.
        /// </summary>
        public bool SaveRawDataInDB(int prjid, int importId, float volts, int mAh, float degC
                   , DateTime dt, FLASH_STORAGE_RECORD rectype)
        {
            if (m_saveRawDataVoltageCmd == null)
            {
                // The table name comes from the first call's prjid and rectype only. Later calls
                // reuse that command and write to the same table whatever arguments they pass.
                string tblname = RecInfo.dBRawDataTableName(rectype) + prjid;

                m_saveRawDataVoltageCmd = new SQLiteCommand();

                m_saveRawDataVoltageCmd.CommandType = CommandType.Text;
                m_saveRawDataVoltageCmd.Connection = _connection;
                // CommandTimeout is in seconds, so a single insert may wait up to 45 seconds.
                m_saveRawDataVoltageCmd.CommandTimeout = 45;
                m_saveRawDataVoltageCmd.CommandText = "INSERT INTO " + tblname + " (importId, datetimestamp, volts, mAh, degC)";
                m_saveRawDataVoltageCmd.CommandText += "VALUES (@importId, @datetimestamp, @volts, @mah, @degc)";

                m_saveRawDataVoltageCmd.Parameters.Add(CodeStrings.HARD_importId1, System.Data.DbType.Int32);
                m_saveRawDataVoltageCmd.Parameters.Add(CodeStrings.HARD_datetimestamp, System.Data.DbType.DateTime);
                // The float readings are bound with DbType.Decimal, and mAh is bound as Int32.
                m_saveRawDataVoltageCmd.Parameters.Add(CodeStrings.HARD_volts, System.Data.DbType.Decimal);
                m_saveRawDataVoltageCmd.Parameters.Add(CodeStrings.HARD_mah1, System.Data.DbType.Int32);
                m_saveRawDataVoltageCmd.Parameters.Add(CodeStrings.HARD_degc1, System.Data.DbType.Decimal);

            }

            m_saveRawDataVoltageCmd.Parameters[CodeStrings.HARD_importId1].Value = importId;
            m_saveRawDataVoltageCmd.Parameters[CodeStrings.HARD_datetimestamp].Value = dt;
            m_saveRawDataVoltageCmd.Parameters[CodeStrings.HARD_volts].Value = volts;
            m_saveRawDataVoltageCmd.Parameters[CodeStrings.HARD_mah1].Value = mAh;
            m_saveRawDataVoltageCmd.Parameters[CodeStrings.HARD_degc1].Value = degC;

            try
            {
                m_saveRawDataVoltageCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // An insert failure is logged with the localized write-error text and otherwise
                // swallowed.
                HRLog.Log.Error(StringResources.STR_ErrorInDbConnectionWrite + ex);
            }

            // This returns true even when the insert threw; a failed row shows up only in the log.
            return true;
        }

        /// <summary>
        /// Prepares the six-column bike-track insert in m_rawDataCmd and opens m_rawTrans. The
        /// column list matches CheckAndCreateBikeTrackRawDataTableEach, so the table must exist
        /// first. Returns false, after logging, if any step throws.
        /// </summary>
        public bool BeginBikeTrackRawDataTGCENTILOG(int prjid, FLASH_STORAGE_RECORD rectype)
        {
            bool res = false;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    string sql = "INSERT INTO " + RecInfo.dBRawDataTableName(rectype) + prjid + " (importId, datetimestamp, speed, LaneNo, Dir, sequencenumber) VALUES (@importId, @datetimestamp, @speed, @LaneNo, @Dir, @sequencenumber)";
                    m_rawDataCmd = new System.Data.SQLite.SQLiteCommand(sql, _connection);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_importId1, System.Data.DbType.Int32);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_datetimestamp, System.Data.DbType.DateTime);
                    // Speed is bound with DbType.Decimal, matching the float speed column.
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_lowspeed, System.Data.DbType.Decimal);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_LaneNo, System.Data.DbType.Int32);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_Dir, System.Data.DbType.Int32);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_SequenceNumber, System.Data.DbType.Int32);
                    m_rawTrans = _connection.BeginTransaction();

                    res = true;
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("SQLiteDal.BeginRawDataTGCENTILOG: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return res;
        }

        public bool BeginRawDataTGCENTILOG(int prjid, FLASH_STORAGE_RECORD rectype)
        {
            bool res = false;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    string sql = "INSERT INTO " + RecInfo.dBRawDataTableName(rectype) + prjid + " (importId, datetimestamp, speed, class, sequencenumber) VALUES (@importId, @datetimestamp, @speed, @vclass, @sequencenumber)";
                    m_rawDataCmd = new System.Data.SQLite.SQLiteCommand(sql, _connection);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_importId1, System.Data.DbType.Int32);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_datetimestamp, System.Data.DbType.DateTime);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_lowspeed, System.Data.DbType.Decimal);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_vclass, System.Data.DbType.Int32);
                    m_rawDataCmd.Parameters.Add(CodeStrings.HARD_SequenceNumber, System.Data.DbType.Int32);
                    // As in the other Begin methods, the transaction is left open in m_rawTrans
                    // for the rows inserted afterwards.
                    m_rawTrans = _connection.BeginTransaction();

                    res = true;
                }
            }
            catch (Exception ex)
            {
                string msg = string.Format("SQLiteDal.BeginRawDataTGCENTILOG: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }

            return res;
        }


    }
}
