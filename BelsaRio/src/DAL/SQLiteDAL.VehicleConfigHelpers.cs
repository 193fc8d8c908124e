namespace BelsaRio.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Data;
    using System.Data.SQLite;
    using System.Windows.Forms;
    using System.Resources;
    using BelsaRio.Core;
    using BelsaRio.Models;
    using BelsaRio.Models.Configuration;
    using BelsaRio.StatsAnalyzer.Internationalization;
    using static BelsaRio.Core.HRLog;

    public partial class SQLiteDAL: IDisposable
    {
#region Vehicle Configuration

        /// <summary>
        /// Inserts one VehicleClasses row per entry in lvr, reusing a single command. It stops at
        /// the first failing row and returns false, and rows inserted before that row stay in the
        /// table. An empty list inserts nothing and returns true.
        /// </summary>
        private bool SaveAVehicleConfiguration(int projectId, int importId, List<VehicleRec> lvr)
        {
            using (Log.InfoCall())
            {
                SQLiteCommand command = new SQLiteCommand(_connection);
                command.CommandText = "INSERT INTO VehicleClasses (ProjectId, ImportId, ClassNo, SizeLimit, ClassName) VALUES (@ProjectId, @ImportId, @ClassNo, @SizeLimit, @ClassName)";
                command.CommandType = System.Data.CommandType.Text;

                // Project and import ids are bound once, outside the loop, because they are the
                // same for every class row.
                command.Parameters.AddWithValue(CodeStrings.HARD_ATProjectId, projectId);
                command.Parameters.AddWithValue(CodeStrings.HARD_ATImportId, importId);
                foreach (VehicleRec rec in lvr)
                {
                    command.Parameters.AddWithValue(CodeStrings.HARD_ATClassNo, rec.ClassNo);
                    // Math.Round uses banker's rounding by default, so 2.5 stores as 2 and 3.5
                    // stores as 4.
                    command.Parameters.AddWithValue(CodeStrings.HARD_ATSizeLimit, Math.Round(rec.SizeLimit));
                    command.Parameters.AddWithValue(CodeStrings.HARD_ATClassName, rec.ClassName);

                    try
                    {
                        command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Replaces the whole class set for this project and import. The existing rows are deleted
        /// first so that saving twice does not leave duplicate class rows.
        /// </summary>
        public bool SaveVehicleConfiguration(int projectId, int importId, List<VehicleRec> lvr)
        {
            using (Log.InfoCall())
            {
                // First delete what's already there if there's any
                DeleteVehicleConfiguration(projectId, importId);
                // Save it now
                return SaveAVehicleConfiguration(projectId, importId, lvr);
            }
        }
#endregion
        /// <summary>
        /// On success, importDate gets the latest Start for the project and UID gets the UID that
        /// goes with it. On any failure both ref arguments keep their incoming values and the
        /// method returns false.
        /// </summary>
        public bool GetLatestImportAndUID(int projectID, ref DateTime importDate, ref string UID)
        {
            bool ret = false;
            try
            {
                // An aggregate with no GROUP BY always returns one row, even when the project has
                // no data. SQLite takes the bare UID column from the row that holds max(Start).
                DataTable results = SQLiteHelper.GetResults(string.Format("Select max(Start), UID from RawSpeedLane where projectID = {0}", projectID));
                if ((results == null) || (results.Rows.Count == 0)) return false;

                // When the project has no rows, max(Start) is NULL and Convert.ToDateTime throws
                // on DBNull. The catch then turns this into a false return.
                importDate = Convert.ToDateTime(results.Rows[0][0]);
                UID = Convert.ToString(results.Rows[0][1]);

                ret = true;
            }
            catch (Exception ex)
            {
                string res = string.Format("SQLiteDal.GetLatestImportAndUID: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                Log.Error(ex);
            }
            return ret;
        }
    }

    public class SQLiteHelper
    {
        public static string DBFile
        {
            get
            {
                return Path.Combine(StatsAnalyzerConfig.DBFolder, "StatsDB.db3");
            }
        }

        /// <summary>
        /// Open SQLite database
        /// </summary>
        /// <param name="dbFile">Filename.</param>
        /// <returns>SQLite connection</returns>
        public static SQLiteConnection Open(string dbFile)
        {
            SQLiteConnection conn = null;
            try
            {
                conn = new SQLiteConnection("Data Source = " + dbFile);
                conn.Open();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                conn = null;
            }
            return conn;
        }

        /// <summary>
        /// Open SQLite using the default database
        /// </summary>
        /// <returns>Connection</returns>
        public static SQLiteConnection Open()
        {
            return Open(SQLiteHelper.DBFile);
        }

        /// <summary>
        /// Takes a well formed SELECT query and executes against an open database and return the results in a data table. The query is executed without updating the table schemas
        /// </summary>
        /// <param name="selectSQL">The SQL query, specified as a string, which will be used to retrieve data from the database.</param>
        /// <returns>A result set as a <see cref="DataTable"/></returns>
        public static DataTable GetResultsViaDataReader(string selectSQL)
        {
            // Exceptions here go straight to the caller, unlike GetResults. The reader and command
            // are disposed when the method returns or throws.
            using (Log.InfoCall())
            {
                Log.Info(selectSQL);
                using (SQLiteCommand cmd = new SQLiteCommand(selectSQL, SQLiteDAL.Instance.Connection))
                using (SQLiteDataReader rdr = cmd.ExecuteReader())
                {
                DataTable schemaTable = rdr.GetSchemaTable();

                DataTable newTable = new DataTable();
                List<DataColumn> lstCol = new List<DataColumn>();
                DataColumn dtcol;
                if (schemaTable != null)
                {
                    // Each column copies its type, uniqueness, nullability and auto-increment from
                    // the reader's schema. Because the constraints are copied, Rows.Add can throw
                    // if the result breaks one, for example a duplicate value in a column marked
                    // unique.
                    foreach (DataRow ddr in schemaTable.Rows)
                    {
                        dtcol = new DataColumn(Convert.ToString(ddr["ColumnName"]), (Type)ddr["DataType"]);
                        dtcol.Unique = (bool)ddr["IsUnique"];
                        dtcol.AllowDBNull = (bool)ddr["AllowDBNull"];
                        dtcol.AutoIncrement = (bool)ddr["IsAutoIncrement"];
                        lstCol.Add(dtcol);
                        newTable.Columns.Add(dtcol);
                    }
                }
                while (rdr.Read())
                {
                    DataRow ddr = newTable.NewRow();
                    for (int i = 0; i < lstCol.Count; i++)
                    {
                        // Values are copied by ordinal, which relies on the reader's column order
                        // matching the schema rows.
                        ddr[lstCol[i]] = rdr[i];
                    }
                    newTable.Rows.Add(ddr);
                }

                return newTable;
                }
            }
        }

        /// <summary>
        /// Take a well formed SELECT qury and executes against an open database and return the results in a data table. Note: No modification has been made to the schema definition.
        /// </summary>
        /// <param name="selectSQL">The SQL query, specified as a string, which will be used to retrieve data from the database.</param>
        /// <returns>A result set as a <see cref="DataTable"/></returns>
        public static DataTable GetResults(string selectSQL)
        {
            // On failure this returns an empty table, never null, so callers cannot tell an error
            // apart from an empty result without checking the log.
            DataTable results = new DataTable();
            try
            {
                using (Log.InfoCall())
                {
                    Log.Info(selectSQL);
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(new SQLiteCommand(selectSQL, SQLiteDAL.Instance.Connection));
                    results = new DataTable();
                    sda.Fill(results);
                }
            }
            catch (Exception ex)
            {
                string res = string.Format("SQLiteHelper.GetResults: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                Log.Error(ex);
            }
            return results;
        }

        /// <summary>
        /// Takes a well formed execute qury that returns no results and executes against an open database.
        /// </summary>
        /// <param name="scalerSQL">The SQL query, specified as a string, which will be used to retrieve data from the database.</param>
        /// <returns>Number of rows affected</returns>
        public static int RunNonQuery(string scalerSQL)
        {
            // Returns 0 on failure, which is the same value as a statement that succeeded but
            // matched no rows.
            using (Log.InfoCall())
            {
                Log.Info(scalerSQL);
                SQLiteCommand cmd = new SQLiteCommand(scalerSQL, SQLiteDAL.Instance.Connection);
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns null on failure, which is also what ExecuteScalar gives when the query yields no
        /// rows.
        /// </summary>
        public static object RunScaler(string scalerSQL)
        {
            using (Log.InfoCall())
            {
                Log.Info(scalerSQL);
                SQLiteCommand cmd = new SQLiteCommand(scalerSQL, SQLiteDAL.Instance.Connection);
                try
                {
                    return cmd.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
                return null;
            }
        }
    }

    /// <summary>
    /// One import's time span. _ignore marks a span that a later, wider span has fully covered, so
    /// it is left out of the query.
    /// </summary>
    public class TimeId
    {
        public int _id;
        public DateTime _startDate;
        public DateTime _stopDate;
        public bool _ignore;

        public TimeId(StatsInfo statsInfo)
        {
            _id = statsInfo.DataId;
            _startDate = statsInfo.DataStartTime;
            _stopDate = statsInfo.DataEndTime;

            _ignore = false;
        }
    }

    public class TimeIdManager
    {
        List<TimeId> _timeIdList;
        public List<TimeId> TimeIdList
        {
            get { return _timeIdList; }
        }

        /// <summary>
        /// Builds a WHERE clause using the time spans and id in the list.
        /// </summary>
        /// <remarks>
        /// The select statsInfo should be used to build the WHERE clause.
        /// </remarks>
        /// <returns></returns>
        public string QueryString()
        {
            // Builds "(ImportId=.. and Start>='..' and Start<='..') or ..." for every span that is
            // not ignored. Both bounds are inclusive.
            System.Text.StringBuilder querySegment = new System.Text.StringBuilder();
            string sDate, eDate;
            foreach (TimeId tm in _timeIdList)
            {
                if (tm._ignore)
                    continue;

                // The invariant culture and a fixed yyyy-MM-dd HH:mm:ss pattern keep the text
                // sortable, so string comparison in SQL matches time order whatever the user's
                // locale.
                sDate = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", tm._startDate);
                eDate = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", tm._stopDate);

                querySegment.Append(string.Format("(ImportId={0} and Start>='{1}' and Start<='{2}') or ",
                        tm._id, sDate, eDate));
            }

            // Removes the trailing " or ". Trim drops the final space, and the cut at the last
            // space drops "or". For example, "(A) or " becomes "(A) or", then "(A)". If every span
            // is ignored or the list is empty, the clause is 0, which matches no row.
            string ret = querySegment.ToString().Trim();
            int lastIndex = ret.LastIndexOf(' ');
            if (lastIndex < 0)
                return "0";
            return ret.Substring(0, lastIndex); 

        }

        public TimeIdManager()
        {
            _timeIdList = new List<TimeId>();
        }

        /// <summary>
        /// Spans are merged in list order, so the same imports added in a different order can
        /// produce different trimmed spans.
        /// </summary>
        public void AddStatsInfos(List<StatsInfo> statsInfos)
        {
            foreach (StatsInfo l in statsInfos)
            {
                AddStatsInfo(l);
            }
        }

        // Take a new time id and see if it adds to the list. It has to see if there is an overlap from an earlier 
        // import and address it. 
        public void AddStatsInfo(StatsInfo incomingInfo)
        {
            // The same newtimeId object is checked against each existing span in turn. A trim made
            // by one comparison carries into the next, so a span trimmed earlier can later be
            // found fully contained and dropped.
            TimeId newtimeId = new TimeId(incomingInfo);
            if (_timeIdList.Count > 0)
            {
                bool foundOverlap = false;
                foreach (TimeId strid in _timeIdList)
                {
                    if (strid._ignore)
                        continue;
                    // Only containment stops the loop. Trims and ignores leave it running, and the
                    // new span is still added afterwards.
                    if (CompareRecords(newtimeId, strid))
                    {
                        foundOverlap = true;
                        break;
                    }
                }
                if (!foundOverlap)
                    _timeIdList.Add(newtimeId);
            }
            else
            {
                _timeIdList.Add(newtimeId);
            }
        }

        /// <summary>
        /// Examine each time period for instersections and logically merge where necessary.
        /// </summary>
        /// <param name="newRecord"></param>
        /// <param name="existingRecord"></param>
        /// <returns></returns>
        private bool CompareRecords(TimeId newRecord, TimeId existingRecord)
        {
            // Returns true only when the new span lies inside the existing one. The other overlap
            // cases change newRecord or existingRecord in place and return false.
            bool overlap = false;
            if ((newRecord._startDate < existingRecord._startDate) && (newRecord._stopDate < existingRecord._startDate))
            {
                // new record is entirely to the left of the existing
                // 2014-01-01 -> 2014-01-15 ( ... )  2014-02-01 -> 2014-02-15
                // no overlap
            }
            else if ((newRecord._startDate < existingRecord._startDate) && (newRecord._stopDate <= existingRecord._startDate))
            {
                // new span is entirely to the left of the existing
                // 2014-01-01 -> 2014-02-01 ( ... )  2014-02-01 -> 2014-02-15
                // just touches the left margin of the time span.
            }
            else if ((newRecord._startDate < existingRecord._startDate) && (newRecord._stopDate > existingRecord._startDate) && (newRecord._stopDate <= existingRecord._stopDate))
            {
                // new span overlaps to the left of the existing
                // 2014-01-01 -> 2014-02-10 ( ... )  2014-02-01 -> 2014-02-15
                // The new one will have to be trimmed to the end of the first index (2014-02-01).
                newRecord._stopDate = existingRecord._startDate;
            }
            else if ((newRecord._startDate < existingRecord._startDate) && (newRecord._stopDate > existingRecord._stopDate))
            {
                // new record entirely overlaps the existing.
                // 2014-01-01 -> 2014-03-15 ( ... 2014-02-01 -> 2014-02-15 ... ) 
                // The existing one is all ready accounted for. We just have to ignore it when we write out the
                // query string from the object. 
                existingRecord._ignore = true;
            }
            else if ((newRecord._startDate >= existingRecord._startDate) && (newRecord._stopDate <= existingRecord._stopDate))
            {
                // newly added one starts and stops in the existung one.
                // The new one is completely contained in the span of an existing one. Ignore this one.
                // ( ... 2014-02-02 -> 2014-02-14 ...)
                overlap = true;
            }
            else if ((newRecord._startDate >= existingRecord._startDate) && (newRecord._startDate < existingRecord._stopDate) && (newRecord._stopDate > existingRecord._stopDate))
            {
                // newly added one start is in the existing one. but the newly added one goes beyond the end.
                // ( ... 2014-02-02 -> 2014-03-14 )
                // The new one will have to be trimmed to the start of the first one.(2014-02-02)(the existingRecord._startDate)
                newRecord._startDate = existingRecord._stopDate;
            }
            return overlap;
        }
    }
}
