/*
 * Copies a SQL Server statistics database (StatsDB.mdf, attached through a SQLEXPRESS user
 * instance) into a new SQLite file (StatsDB.db3), and separately brings an existing SQLite file's
 * schema forward. MigrateDB asks ShouldMigrate whether to run and picks the target path with
 * BuildTargetDBLocation. It then counts every source table's rows through EnumerateTables so
 * progress can be reported, and creates and fills each target table, copying rows through
 * GenericMigrate inside one SQLite transaction per table. Progress moves through the shared
 * counters m_iRecordsMigrated and m_totalRecords into the StatusCallBack event.
 * HanldeDatabaseUpgrades opens an existing .db3 and runs EnsureSchemaIsUpToDate and then
 * DoDataSetup, while HandleMissingDB copies a .db3 from the installation path when none exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TracerX;
using BelsaRio.Models;
using static BelsaRio.Core.HRLog;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// The fields below hold progress state that the private methods share during one migration
    /// run; the Migrate* methods, RunCmd and GenericMigrate all read or change them.
    /// </summary>
    public class MigrateStatsDB
    {
        /// <summary>
        /// percentageComplete is a fraction rather than a percent: it is computed as
        /// migrated/total, so 250 of 1000 records is reported as 0.25.
        /// </summary>
        public delegate void StatusUpdate(string message, double percentageComplete);
        /// <summary>
        /// Raised by both UpdateStatus overloads on the calling thread; with no subscriber the null
        /// check simply skips it.
        /// </summary>
        public event StatusUpdate StatusCallBack;
        /// <summary>
        /// The last status text; the Migrate* methods assign it directly without raising the event,
        /// so it is first reported by the next RunCmd or UpdateStatus call.
        /// </summary>
        string m_currentStatus;
        double m_percentage;

        /// <summary>
        /// Sum of row counts over all source tables, filled by EnumerateTables; while it is zero
        /// the reported percentage is not recomputed.
        /// </summary>
        int m_totalRecords;
        /// <summary>
        /// Incremented in GenericMigrate for each row read, before the insert is tried, so a row
        /// whose insert fails is still counted toward progress.
        /// </summary>
        int m_iRecordsMigrated;

        /// <summary>
        /// Counts only rows whose insert succeeded; Migrate logs this value through RecordCount.
        /// </summary>
        int m_recordCount;
        public int RecordCount { get { return m_recordCount; } }

        /// <summary>
        /// Folder holding the StatsDB.db3 that HandleMissingDB copies from.
        /// </summary>
        string m_installationPath;

        /// <summary>
        /// Only installPath is configurable; every counter starts at zero and the status text
        /// starts null.
        /// </summary>
        public MigrateStatsDB(string installPath)
        {
            m_recordCount = 0;
            m_percentage = 0.0;
            m_totalRecords = 0;
            m_iRecordsMigrated = 0;
            m_installationPath = installPath;
        }

        /// <summary>
        /// Runs one non-query statement on SQLite and turns any exception into a logged false
        /// instead of a throw. The Migrate* methods stop on false, while EnsureSchemaIsUpToDate
        /// ignores it. A successful run reports progress with whatever m_currentStatus holds at
        /// that moment.
        /// </summary>
        bool RunCmd(string sql, SQLiteConnection conn)
        {
            using (Log.InfoCall())
            {
                SQLiteCommand sqlCmd = new SQLiteCommand(sql, conn);
                try
                {
                    sqlCmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    return false;
                }
                // Reached only on success, so a failed CREATE raises no status event.
                UpdateStatus();
                return true;
            }
        }

        /// <summary>
        /// Recomputes the fraction and reports it with the current message. The zero check prevents
        /// division by zero: before EnumerateTables has run, the percentage keeps its previous
        /// value (0.0 at first).
        /// </summary>
        private void UpdateStatus()
        {
            if (m_totalRecords != 0)
            {
                // For example, 300 migrated of 1200 total gives 0.25.
                m_percentage = (double)m_iRecordsMigrated / m_totalRecords;
            }
            if (StatusCallBack != null)
            {
                StatusCallBack(m_currentStatus, m_percentage);

            }
        }

        /// <summary>
        /// Same as the overload above, except that the message is replaced before the event is
        /// raised.
        /// </summary>
        private void UpdateStatus(string str)
        {
            if (m_totalRecords != 0)
            {
                m_percentage = (double)m_iRecordsMigrated / m_totalRecords;
            }

            m_currentStatus = str;
            if (StatusCallBack != null)
            {
                StatusCallBack(m_currentStatus, m_percentage);

            }
        }


        /// <summary>
        /// Asks SQL Server's INFORMATION_SCHEMA.TABLES for the name through a bound parameter. The
        /// name is not filtered by schema, so more than one row can match, which is why the test is
        /// count &gt; 0.
        /// </summary>
        bool TableExists(SqlConnection conn, string tableName)
        {
            using (Log.InfoCall())
            {
                //only works in sql server...
                SqlCommand sqlCmd = new SqlCommand("SELECT count(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @tableName", conn);
                sqlCmd.Parameters.AddWithValue("@tableName", tableName);
                int count = System.Convert.ToInt32(sqlCmd.ExecuteScalar());
                return count > 0;
            }
        }

        /// <summary>
        /// Looks the name up among entries of type 'table' in sqlite_master, so indexes or views
        /// with the same name do not count.
        /// </summary>
        bool TableExists(SQLiteConnection conn, string tableName)
        {
            using (Log.InfoCall())
            {
                //only works in sqllite...
                SQLiteCommand sqlCmd = new SQLiteCommand("select count(*) from sqlite_master where type='table' and name=@tableName", conn);
                sqlCmd.Parameters.AddWithValue("@tableName", tableName);
                int count = System.Convert.ToInt32(sqlCmd.ExecuteScalar());
                return count > 0;
            }
        }

        bool IndexExistsOnTable(SQLiteConnection conn, string tableName, string indexName)
        {
            bool exists = false;
            using (Log.InfoCall())
            {
                //only works in sqllite...
                try
                {
                    string sql = string.Format("pragma index_list({0})", tableName);
                    SQLiteCommand sqlCmd = new SQLiteCommand(sql, conn);
                    // The using statement covers the whole while loop, so the reader is disposed
                    // both after the last row and after the break.
                    using (SQLiteDataReader dr = sqlCmd.ExecuteReader())
                    while (dr.Read())
                    {
                        if (dr["name"] != DBNull.Value && ((string)dr["name"]).Equals(indexName))
                        {
                            exists = true;
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    string eMsg = string.Format("MigrateStatsDB.IndexExistsOnTable: Exception'{0}' trace={1}", e.Message, e.StackTrace);
                    Log.Error(e);
                }
            }

            return exists;
        }

        List<string> GetColumns(SQLiteConnection conn, string tableName)
        {
            using (Log.InfoCall())
            {
                var cmd = new SQLiteDataAdapter(string.Format("PRAGMA table_info({0})", tableName), conn);
                var ds = new DataTable();
                cmd.Fill(ds);
                var ret = new List<string>();
                foreach (var row in ds.Rows)
                {
                    var name = (row as DataRow)["name"] as string;
                    ret.Add(name);
                }

                return ret;
            }
        }

        /// <summary>
        /// Copies every row of tableName from SQL Server into the SQLite table of the same name,
        /// which the caller must already have created. Only names in fields that the source table
        /// actually has are copied. A source table that does not exist counts as success, so an
        /// older database without it does not stop the chain. The method returns false after
        /// rolling back on the first failed insert.
        /// </summary>
        bool GenericMigrate(SqlConnection sqlConn, SQLiteConnection liteConn, string tableName, List<string> fields)
        {
            using (Log.InfoCall())
            {
                if (!TableExists(sqlConn, tableName))
                {
                    Log.Info(tableName + " doesn't exist");
                    return true;
                }

                //get an overview of the table, needed to determine data types.
                SqlDataAdapter da = new SqlDataAdapter("Select top 1 * from " + tableName, sqlConn);
                DataTable table = new DataTable();
                da.Fill(table);

                string selectQry = "Select * from " + tableName;

                string fieldString = string.Empty;
                string paramString = string.Empty;
                int paramIndex = 0;
                // Builds the bracketed column list and matching positional parameters. For fields
                // {Id, Name, Extra}, where Extra is not in the source, this gives "[Id],[Name]"
                // and "@0, @1". The brackets let names such as "Associated Radar Serial #" pass.
                foreach (string s in fields)
                {
                    if (table.Columns.Contains(s))
                    {
                        if (string.IsNullOrEmpty(fieldString))
                        {
                            fieldString = "[" + s + "]";
                            paramString = "@" + paramIndex++;
                        }
                        else
                        {
                            fieldString = fieldString + ",[" + s + "]";
                            paramString = paramString + ", @" + paramIndex++;
                        }
                    }
                    else
                    {
                        //log error...
                        Log.Error(s + " field doesn't exist!");
                    }
                }

                // Maps a source column's CLR type to a parameter DbType, with float and double
                // both sent as Decimal. A column of any other type makes the lookup below throw
                // KeyNotFoundException; that happens outside the try, so it leaves this method and
                // reaches Migrate's catch.
                Dictionary<Type, DbType> typeMap = new Dictionary<Type, DbType>();

                typeMap.Add(typeof(string), DbType.String);
                typeMap.Add(typeof(int), DbType.Int32);
                typeMap.Add(typeof(DateTime), DbType.DateTime);
                typeMap.Add(typeof(float), DbType.Decimal);
                typeMap.Add(typeof(double), DbType.Decimal);

                string insertCmd = string.Format("insert into [{0}]({1}) values ({2})", tableName, fieldString, paramString);

                SQLiteCommand sqlCmd = new SQLiteCommand(insertCmd, liteConn);

                // This second pass must skip missing fields in the same order as the first pass,
                // so that @0, @1 and so on line up with the column list.
                paramIndex = 0;
                foreach (string s in fields)
                {
                    if (table.Columns.Contains(s))
                    {
                        sqlCmd.Parameters.Add("@" + paramIndex.ToString(), typeMap[table.Columns[s].DataType]);
                        paramIndex++;
                    }
                }


                // One transaction wraps all inserts for this table, so either every row is
                // committed or the rollback below discards them.
                SQLiteTransaction tx = liteConn.BeginTransaction();
                SqlCommand cmd = new SqlCommand(selectQry, sqlConn);
                // Streams the full source table row by row rather than loading it into memory.
                SqlDataReader dr = cmd.ExecuteReader();

                int recNo = 0;
                while (dr.Read())
                {
                    // Parameters are reused for every row; each value comes from the reader by
                    // column name, and DBNull values pass through as NULL.
                    paramIndex = 0;
                    foreach (string s in fields)
                    {
                        if (table.Columns.Contains(s))
                        {
                            sqlCmd.Parameters["@" + paramIndex.ToString()].Value = dr[s];
                            paramIndex++;
                        }
                    }
                    recNo++;
                    m_iRecordsMigrated++;
                    // Raises the status event once per record, with recNo counting rows within
                    // this table only.
                    UpdateStatus(string.Format("Migrating {0}.  Record number: {1}", tableName, recNo));
                    try
                    {
                        sqlCmd.ExecuteNonQuery();
                        m_recordCount++;
                    }
                    catch (Exception e)
                    {
                        // Closing the reader and rolling back leaves the created target table
                        // empty; the table itself remains.
                        Log.Error(e);
                        dr.Close();
                        tx.Rollback();
                        return false;
                    }
                }

                dr.Close();
                tx.Commit();  //commit once all data has been written.

                return true;
            }
        }

        /// <summary>
        /// Creates the target table and then copies into it. A failing CREATE, for example when the
        /// table already exists in the target file, returns false and halts the chain in MigrateDB.
        /// Source Id values are copied explicitly, so the original keys are kept even though the
        /// column is AUTOINCREMENT.
        /// </summary>
        bool MigrateAssociatedRadars(SqlConnection sqlConn, SQLiteConnection liteConn)
        {
            using (Log.InfoCall())
            {
                m_currentStatus = "Migrating Associated Radars";

                string createSql = "CREATE TABLE [AssociatedRadars]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjId] [int] NULL, [RemoteId] [int] NULL, [PortName] [varchar](255) NULL, [SId] [char](12) NULL, [Options] [int] NULL)";
                if (!RunCmd(createSql, liteConn))
                {
                    return false;
                }

                List<string> fields = new List<string>() { "Id", "ProjId", "RemoteId", "PortName", "SId", "Options" };

                return GenericMigrate(sqlConn, liteConn, "AssociatedRadars", fields);
            }
        }

        bool MigrateRemoteRadars(SqlConnection sqlConn, SQLiteConnection liteConn)
        {
            using (Log.InfoCall())
            {
                // This schema has no VideoPort column; EnsureSchemaIsUpToDate adds it later with a
                // default of 8080.
                m_currentStatus = "Migrating Remote Radars";

                string createSql = "CREATE TABLE [RemoteRadars]([Id] INTEGER Primary Key AUTOINCREMENT, [LocationName] [varchar](255), [IPaddr] [varchar](50), [Port] [int], [Timeout] [int])";
                if (!RunCmd(createSql, liteConn))
                {
                    return false;
                }

                List<string> fields = new List<string>() { "Id", "LocationName", "IPaddr", "Port", "Timeout" };

                return GenericMigrate(sqlConn, liteConn, "RemoteRadars", fields);
            }
        }

        bool MigrateDataViews(SqlConnection sqlConn, SQLiteConnection liteConn)
        {
            using (Log.InfoCall())
            {
                m_currentStatus = "Migrating Data Views";

                // Same pattern as the other core tables: create with the target schema, then copy
                // the listed columns with their Id values.
                string createSql = "CREATE TABLE [DataViews]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjId] [int] NULL, [Name] [varchar](255) NULL, [StartDate] [datetime] NULL, [EndDate] [datetime] NULL, [Comment] [varchar](255) NULL, [ExportFile] [varchar](255) NULL)";
                if (!RunCmd(createSql, liteConn))
                {
                    return false;
                }

                List<string> fields = new List<string>() { "Id", "ProjId", "Name", "StartDate", "EndDate", "Comment", "ExportFile" };

                return GenericMigrate(sqlConn, liteConn, "DataViews", fields);
            }
        }

        bool MigrateProjects(SqlConnection sqlConn, SQLiteConnection liteConn)
        {
            using (Log.InfoCall())
            {
                m_currentStatus = "Migrating Projects";

                //don't include new columns for project filter, etc. that we'll add later in code.
                string createSql = "CREATE TABLE [Projects]([ProjectId] INTEGER Primary Key AUTOINCREMENT, [Name] [Text] NULL, [Created] [datetime] NOT NULL,[Associated Radar Serial #] [int] NULL)";
                if (!RunCmd(createSql, liteConn))
                {
                    return false;
                }

                List<string> fields = new List<string>() { "ProjectId", "Name", "Created", "Associated Radar Serial #" };

                return GenericMigrate(sqlConn, liteConn, "Projects", fields);
            }
        }

        bool MigrateStatsInfo(SqlConnection sqlConn, SQLiteConnection liteConn)
        {
            using (Log.InfoCall())
            {
                m_currentStatus = "Migrating StatsInfo";

                // The target also gets an ExportFile column that is not in the field list below,
                // so migrated rows leave it NULL.
                string createSql = "CREATE TABLE [StatsInfo](" +
                    "[DataId] INTEGER Primary Key AUTOINCREMENT," +
                    "[ProjectId] [int] NOT NULL," +
                    "[DataFileName] [Text] NOT NULL," +
                    "[ImportTime] [datetime] NOT NULL," +
                    "[NumDataRowsInFile] [int] NOT NULL," +
                    "[DataStartTime] [datetime] NOT NULL," +
                    "[DataEndTime] [datetime] NOT NULL," +
                    "[ImportNotes] [Text] NULL," +
                    "[NumBins] [int] NOT NULL," +
                    "[BinIntervals] [int] NULL," +
                    "[DatasetName] [Text] NULL," +
                    "[Units] [varchar](10) NULL Default 'Mph'," +
                    "[Dir] [int] NOT NULL Default 0," +
                    "[RecType] [int] NULL Default 'RECORD_HIST_MPH5', ExportFile Varchar(255))";

                if (!RunCmd(createSql, liteConn))
                {
                    return false;
                }

                List<string> fields = new List<string>() { 
                    "DataId",
                    "ProjectId",
                    "DataFileName",
                    "ImportTime",
                    "NumDataRowsInFile",
                    "DataStartTime",
                    "DataEndTime",
                    "ImportNotes",
                    "NumBins",
                    "BinIntervals",
                    "DatasetName",
                    "Units",
                    "Dir",
                    "RecType",
                };

                return GenericMigrate(sqlConn, liteConn, "StatsInfo", fields);
            }
        }

        /// <summary>
        /// Migrates one per-project binned table whose name carries the project number, for example
        /// i = 7 gives RawDataForProjectID7. Both the field list and the CREATE statement use the
        /// same 200 columns speedbin0 through speedbin199.
        /// </summary>
        bool MigrateRawDataInfo(SqlConnection sqlConn, SQLiteConnection liteConn, int i)
        {
            using (Log.InfoCall())
            {
                m_currentStatus = "Migrating Raw Data";

                List<string> fields = new List<string>() { "importId", "datetimestamp" };
                for (int iBin = 0; iBin < 200; iBin++)
                {
                    string binName = "speedbin" + iBin;
                    fields.Add(binName);
                }

                string tableName = "RawDataForProjectID" + i;

                //our target schema...
                string createSql = "CREATE TABLE " + tableName + " (importId int, datetimestamp datetime";
                // Appends ", speedbinN int default '0'" 200 times, so the final statement lists
                // importId, datetimestamp and then the 200 bins.
                for (int iBin = 0; iBin < 200; iBin++)
                {
                    string binName = "speedbin" + iBin;
                    createSql = createSql + ", " + binName + " int default '0'";
                }
                createSql = createSql + ")";

                if (!RunCmd(createSql, liteConn))
                {
                    return false;
                }

                return GenericMigrate(sqlConn, liteConn, tableName, fields);

            }
        }

        /// <summary>
        /// Migrates one per-project table of individual readings (speed and class), named, for
        /// example, RawDataEachForProjectID7 for i = 7.
        /// </summary>
        bool MigrateRawDataEachInfo(SqlConnection sqlConn, SQLiteConnection liteConn, int i)
        {
            using (Log.InfoCall())
            {
                m_currentStatus = "Migrating Raw Data";

                List<string> fields = new List<string>() { "importId", "datetimestamp", "speed", "class" };

                string tableName = "RawDataEachForProjectID" + i;

                //our target schema...
                string createSql = "CREATE TABLE " + tableName + " (importId int, datetimestamp datetime, speed float default '0.0', class int default '0')";


                if (!RunCmd(createSql, liteConn))
                {
                    return false;
                }

                return GenericMigrate(sqlConn, liteConn, tableName, fields);
            }
        }

        /// <summary>
        /// Migrates one per-project status table (volts, mAh, degC), named, for example,
        /// RawDataStatusForProjectID7 for i = 7.
        /// </summary>
        bool MigrateRawDataStatusInfo(SqlConnection sqlConn, SQLiteConnection liteConn, int i)
        {
            using (Log.InfoCall())
            {
                m_currentStatus = "Migrating Raw Data Status";

                List<string> fields = new List<string>() { "importId", "datetimestamp", "volts", "mAh", "degC" };


                string tableName = "RawDataStatusForProjectID" + i;

                //our target schema...
                string createSql = "CREATE TABLE " + tableName + " (importId int, datetimestamp datetime, volts float default '0.0', mAh int default '0', degC float default '0.0')";


                if (!RunCmd(createSql, liteConn))
                {
                    return false;
                }

                return GenericMigrate(sqlConn, liteConn, tableName, fields);
            }
        }

        /// <summary>
        /// Returns the source table names only; the row counts are not returned but added into
        /// m_totalRecords as a side effect, which is what makes the later progress fractions
        /// meaningful.
        /// </summary>
        List<string> EnumerateTables(SqlConnection conn)
        {
            using (Log.InfoCall())
            {
                List<string> tablesAndCounts = new List<string>();
                //this gives a list of tables and row counts
                DataTable data = conn.GetSchema("Tables");
                foreach (DataRow row in data.Rows)
                {
                    // In the "Tables" schema collection the columns are catalog, schema, name and
                    // type, so index 2 is the table name.
                    string tn = row[2].ToString();
                    SqlCommand c = new SqlCommand("Select count(*) from " + tn, conn);
                    int count = System.Convert.ToInt32(c.ExecuteScalar());
                    m_totalRecords += count;
                    tablesAndCounts.Add(tn);
                }
                return tablesAndCounts;
            }
        }

        /// <summary>
        /// Returns false when there is no StatsDB.mdf in the folder. When the folder is the running
        /// executable's own directory (compared case-insensitively) it returns true even if a .db3
        /// already exists. Otherwise it returns true only when no StatsDB.db3 sits beside the .mdf.
        /// </summary>
        public bool ShouldMigrate(string folder)
        {
            using (Log.InfoCall())
            {
                string sourceDB = Path.Combine(folder, "StatsDB.mdf");
                if (!File.Exists(sourceDB))
                {
                    return false;
                }

                string targetDB = Path.ChangeExtension(sourceDB, "db3");

                //if the user is running the DB in the "current" folder (that is, not in programdata - then we need to NOT migrate so that the statsapp, etc. doesn't break
                string thisapp = Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]);

                if (string.Compare(folder, thisapp, true) == 0)//should ignore case...
                    return true;

                return !File.Exists(targetDB);
            }
        }

        /// <summary>
        /// Builds the complete filename for the target (DB3) database.  This routine also handles "cutting over" to the new database if this is the first
        /// instance for our upgrade version...
        /// </summary>
        /// <param name="sourceDB"></param>
        /// <returns></returns>
        private string BuildTargetDBLocation(string sourceDB)
        {
            using (Log.InfoCall())
            {
                string folderAndFile = sourceDB;
                // The argument is a folder (MigrateDB passes it one). Only a folder that contains
                // a Fenbedex*.exe redirects the target to the common application data folder; any
                // other folder keeps the target beside the source.
                if (Directory.Exists(sourceDB) &&
                        Directory.GetFiles(sourceDB, "Fenbedex*.exe").Length > 0)
                {
                    //first instance of this version detected - migrate to new location
                    CommonApplicationData cad = new CommonApplicationData("BelsaRio", "Fenbedex Radar Stats Analyzer", true);
                    folderAndFile = cad.ApplicationFolderPath;
                    // When that shared folder already holds a .db3, a fresh GUID-named subfolder
                    // is created so the existing file is not overwritten.
                    if (Directory.GetFiles(folderAndFile, "*.db3").Length > 0)
                    {
                        //only do this if we're "stepping" on an existing copy of the stats app...
                        folderAndFile = Path.Combine(folderAndFile, Guid.NewGuid().ToString());
                        Directory.CreateDirectory(folderAndFile);
                    }
                    // Recording the new folder in the config makes later readers of DBFolder use
                    // the migrated location.
                    StatsAnalyzerConfig.DBFolder = folderAndFile;
                }

                string targetDB = Path.Combine(folderAndFile, "StatsDB.db3");
                Log.Info("TargetDB is " + targetDB);
                return targetDB;
            }
        }

        /// <summary>
        /// Runs the whole migration when ShouldMigrate agrees. The core tables (radars, data views,
        /// projects, StatsInfo) come first, and each step runs only while all earlier ones
        /// succeeded. Failures in the raw per-project tables are only logged. A core failure
        /// deletes the target file and throws InvalidOperationException, which Migrate catches.
        /// </summary>
        public void MigrateDB(string folder)
        {
            using (Log.InfoCall())
            {
                if (ShouldMigrate(folder))
                {
                    string sourceDB = Path.Combine(folder, "StatsDB.mdf");
                    string targetDB = BuildTargetDBLocation(folder);


                    UpdateStatus("Connecting to SQL Server");
                    // User Instance attaches the .mdf file to the local SQLEXPRESS instance under
                    // Windows authentication, with a 120-second connect timeout.
                    SqlConnection conn = new SqlConnection(@"Data Source=.\SQLEXPRESS;AttachDbFilename=" + sourceDB + ";Integrated Security=True;User Instance=True; Connection Timeout=120");
                    conn.Open();

                    List<int> vehicleTablesToMigrate = new List<int>();
                    List<int> speedTablesToMigrate = new List<int>();
                    List<int> statusTablesToMigrate = new List<int>();

                    UpdateStatus("Counting records");
                    //enumerate tables and counts so we can give progress info...
                    foreach (string t in EnumerateTables(conn))
                    {
                        if (t.Contains("RawDataForProjectID"))  //vehicle data...
                        {
                            string tableName = t.Replace("RawDataForProjectID", string.Empty);
                            vehicleTablesToMigrate.Add(System.Convert.ToInt32(tableName));
                        }

                        if (t.Contains("RawDataEachForProjectID"))  //speed data...
                        {
                            string tableName = t.Replace("RawDataEachForProjectID", string.Empty);
                            speedTablesToMigrate.Add(System.Convert.ToInt32(tableName));
                        }

                        if (t.Contains("RawDataStatusForProjectID"))  //mAh etc...
                        {
                            string tableName = t.Replace("RawDataStatusForProjectID", string.Empty);
                            statusTablesToMigrate.Add(System.Convert.ToInt32(tableName));
                        }


                    }


                    // System.Data.SQLite creates the file if it does not exist, so this produces
                    // the new empty database.
                    SQLiteConnection liteConn = new SQLiteConnection("Data Source = " + targetDB);
                    liteConn.Open();

                    bool ok = MigrateAssociatedRadars(conn, liteConn);

                    if(ok)
                        ok = MigrateRemoteRadars(conn, liteConn);

                    if (ok)
                        ok = MigrateDataViews(conn, liteConn);

                    if (ok)
                        ok = MigrateProjects(conn, liteConn);

                    if (ok)
                        ok = MigrateStatsInfo(conn, liteConn);
                    // Snapshot of the core result; only this value decides whether the target is
                    // deleted and an exception thrown.
                    bool coreOk = ok;

                    if (ok)
                    {
                        // The loop keeps going after a failed table. The value left by the last
                        // iteration decides whether the next group runs: if table 3 fails but
                        // table 4 succeeds, ok is true again and the speed tables are migrated.
                        foreach (int i in vehicleTablesToMigrate)
                        {
                            ok = MigrateRawDataInfo(conn, liteConn, i);
                            if (!ok)
                                Log.Error("Error migrating error log # " + i);
                        }
                    }

                    if (ok)
                    {
                        foreach (int i in speedTablesToMigrate)
                        {
                            ok = MigrateRawDataEachInfo(conn, liteConn, i);
                            if (!ok)
                                Log.Error("Error migrating error log # " + i);
                        }
                    }

                    if (ok)
                    {
                        foreach (int i in statusTablesToMigrate)
                        {
                            ok = MigrateRawDataStatusInfo(conn, liteConn, i);
                            if (!ok)
                                Log.Error("Error migrating error log # " + i);
                        }
                    }

                    conn.Close();
                    liteConn.Close();
                    // Raw-table failures alone leave the new database in place and return
                    // normally.
                    if (!coreOk)
                    {
                        File.Delete(targetDB);
                        throw new InvalidOperationException("Statistics database migration did not complete");
                    }
                }
            }
        }

        /// <summary>
        /// Reads the source folder from config, times MigrateDB, and logs the number of
        /// successfully inserted rows. Any exception, including the one thrown for a failed core
        /// migration, is logged and turned into false.
        /// </summary>
        public bool Migrate()
        {
            using (Log.InfoCall())
            {
                try
                {
                    string folder = StatsAnalyzerConfig.DBFolder;
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    MigrateDB(folder);
                    Log.Info(string.Format("Migrated {0} record in {1}", RecordCount, sw.Elapsed));
                    return true;
                }
                catch (Exception e)
                {
                    Log.Error(e);
                }
                return false;
            }
        }

        /// <summary>
        /// Checks for existence of sqllite database file and pulls it from the installation folder if not found.
        /// Copy is considered mandatory.
        /// </summary>
        public void HandleMissingDB(string folder)
        {
            using (Log.InfoCall())
            {
                string targetDB = Path.Combine(folder, "StatsDB.db3");
                if (!File.Exists(targetDB))
                {
                    // Passing false for overwrite means an existing file is never replaced; a
                    // missing source file in the installation folder makes File.Copy throw to the
                    // caller.
                    File.Copy(Path.Combine(m_installationPath, "StatsDB.db3"), targetDB, false);
                }
            }
        }

        /// <summary>
        /// Each step checks before it creates or alters, so running this repeatedly adds only what
        /// is missing. StatsInfo, Projects and ProjectFilter must exist when their columns are
        /// read, since an ALTER on a missing table throws. Failures of RunCmd are logged and
        /// ignored, while the direct ExecuteNonQuery calls throw to the caller.
        /// </summary>
        public virtual void EnsureSchemaIsUpToDate(SQLiteConnection conn)
        {
            using (Log.InfoCall())
            {
                if (!TableExists(conn, "RecentProjects"))
                {
                    string cmd = "CREATE TABLE [RecentProjects]([Id] INTEGER Primary Key AUTOINCREMENT, [ParentId] [int])";
                    RunCmd(cmd, conn);
                }
                if (!TableExists(conn, "FavoriteProjects"))
                {
                    string cmd = "CREATE TABLE [FavoriteProjects]([Id] INTEGER Primary Key AUTOINCREMENT, [ParentId] [int])";
                    RunCmd(cmd, conn);
                }

                if (!TableExists(conn, "RawDataLane"))
                {
                    string cmd = "CREATE TABLE [RawDataLane]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjectId] [int], [ImportId] [int], [Start] [DateTime], [LaneNo] [int], [Counts] [int])";
                    RunCmd(cmd, conn);
                }

                // Lat and Lon are added together, and only Lat is checked, so both are expected to
                // be present or absent as a pair.
                if (!GetColumns(conn, "StatsInfo").Contains("Lat"))
                {
                    SQLiteCommand cmd = new SQLiteCommand("alter table StatsInfo add column [Lat] [int]", conn);
                    cmd.ExecuteNonQuery();

                    cmd = new SQLiteCommand("alter table StatsInfo add column [Lon] [int]", conn);
                    cmd.ExecuteNonQuery();
                }


                if (!TableExists(conn, "LaneConfiguration"))
                {
                    string cmd = "CREATE TABLE [LaneConfiguration]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjectId] [int], [ImportId] [int], [LaneNo] [int], [StartPos] [int], [StopPos] [int], [LaneName] [Text] NULL)";
                    RunCmd(cmd, conn);
                }

                if (!TableExists(conn, "LaneGroups"))
                {
                    string cmd = "CREATE TABLE [LaneGroups]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjectId] [int], [ImportId] [int], [LaneGroupNo] [int], [LaneGroupName] [Text] NULL, [Lanes] [Text] NULL)";
                    RunCmd(cmd, conn);
                }

                if (!TableExists(conn, "RadarPhotos"))
                {
                    string cmd = "CREATE TABLE [RadarPhotos]([Id] INTEGER Primary Key AUTOINCREMENT, [RadarID] [Text], [CaptureTime] [DateTime], [FileName] [Text], [ImageData] [blob])";
                    RunCmd(cmd, conn);
                }

                // Read after the Lat/Lon step and reused for the next two checks, which add
                // different columns and so do not invalidate the list.
                List<string> columns = GetColumns(conn, "StatsInfo");
                if (!columns.Contains("ImageId"))
                {
                    SQLiteCommand cmd = new SQLiteCommand("alter table StatsInfo add column [ImageId] [int]", conn);
                    cmd.ExecuteNonQuery();
                }

                if (!columns.Contains("RadarId"))
                {
                    SQLiteCommand cmd = new SQLiteCommand("alter table StatsInfo add column [RadarId] [Text]", conn);
                    cmd.ExecuteNonQuery();
                }

                List<string> projectColumns = GetColumns(conn, "Projects");
                if (!projectColumns.Contains("SpeedLimit"))
                {
                    SQLiteCommand cmd = new SQLiteCommand("alter table Projects add column [SpeedLimit] [int]", conn);
                    cmd.ExecuteNonQuery();
                }

                if (!projectColumns.Contains("ProjectNotes"))
                {
                    SQLiteCommand cmd = new SQLiteCommand("alter table Projects add column [ProjectNotes] [Text]", conn);
                    cmd.ExecuteNonQuery();
                }

                if (!TableExists(conn, "RawSpeedLane"))
                {
                    string cmd = "CREATE TABLE [RawSpeedLane]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjectId] [int], [ImportId] [int], [Speed] [Real], [Length] [Real], [Lane] [int], [Direction] [int], [Start] [Date]," +
                        " [Gap] [Real], [UID] [int], [Range] [int])";
                    RunCmd(cmd, conn);
                }

                // The index on Start is created separately from the table so that RawSpeedLane
                // tables created earlier without it also get it.
                if (!IndexExistsOnTable(conn, "RawSpeedLane", "StartIndex"))
                {
                    string cmd = "CREATE INDEX StartIndex ON RawSpeedLane (Start)";
                    RunCmd(cmd, conn);
                }

                if (!TableExists(conn, "VehicleClasses"))
                {
                    string cmd = "CREATE TABLE [VehicleClasses]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjectId] [int], [ImportId] [int], [ClassNo] [int], [SizeLimit] [int], [ClassName] [Text])";
                    RunCmd(cmd, conn);
                }
                if (!TableExists(conn, "ProjectFilter"))
                {
                    string cmd = "CREATE TABLE [ProjectFilter]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjectId] [int], [Enabled] [int]," +
                        " [StartDate] [DateTime], [EnStopAfter] [int], [StopAfterHours] [real], [EnFilterFreeFloat] [int]," +
                        " [FreeFloatSecs] [int], [EnMinVehicles] [int], [MinNumVehicles] [int], [EnFilterLargeVehicles] [int]," +
                        " [EnStartFromSpecifiedDate] [int], [EnStopAtMinVehicles] [int])";
                    RunCmd(cmd, conn);
                }

                // A ProjectFilter created just above already has this column; the ALTER covers
                // tables created before the column was part of the CREATE.
                if (!GetColumns(conn, "ProjectFilter").Contains("EnStopAtMinVehicles"))
                {
                    SQLiteCommand cmd = new SQLiteCommand("alter table ProjectFilter add column [EnStopAtMinVehicles] [int]", conn);
                    cmd.ExecuteNonQuery();
                }

                // A database built by MigrateDB already has RemoteRadars without VideoPort, so for
                // it the column check below adds the column instead.
                if (!TableExists(conn, "RemoteRadars"))
                {
                    string cmd = "CREATE TABLE [RemoteRadars]([Id] INTEGER Primary Key AUTOINCREMENT, [LocationName] [varchar] (255), [IPaddr] [varchar] (50), [Port] [int], [Timeout] [int], [VideoPort] [int] DEFAULT 8080)";
                    RunCmd(cmd, conn);
                }

                if (!GetColumns(conn, "RemoteRadars").Contains("VideoPort"))
                {
                    SQLiteCommand cmd = new SQLiteCommand("ALTER TABLE RemoteRadars ADD COLUMN [VideoPort] [int] DEFAULT 8080", conn);
                    cmd.ExecuteNonQuery();
                }

                if (!TableExists(conn, "RadarVariables"))
                {
                    string cmd = "CREATE TABLE [RadarVariables]([Id] INTEGER Primary Key AUTOINCREMENT, [ProjectId] [int], [ImportId] [int], [VariableName] [varchar] (255), [Value] [int])";
                    RunCmd(cmd, conn);
                }
            }
        }

        /// <summary>
        /// Empty hook that HanldeDatabaseUpgrades runs after the schema update; being virtual, it
        /// lets a derived class insert data once the tables are known to exist.
        /// </summary>
        public virtual void DoDataSetup(SQLiteConnection conn)
        {
            using (Log.InfoCall())
            {
            }
        }



        /// <summary>
        /// Opens folder\StatsDB.db3, updates the schema, then runs the data hook. Any exception is
        /// logged together with the file's size (or the fact that it could not be read), and it is
        /// not rethrown, so callers are not told the upgrade failed.
        /// </summary>
        public void HanldeDatabaseUpgrades(string folder)
        {
            using (Log.InfoCall())
            {
                //connect to the sqllite database...
                string targetDB = Path.Combine(folder, "StatsDB.db3");

                try
                {
                    SQLiteConnection conn = new SQLiteConnection("Data Source = " + targetDB);
                    conn.Open();

                    EnsureSchemaIsUpToDate(conn);
                    DoDataSetup(conn);
                    conn.Close();
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    byte[] data = null;
                    try
                    {
                        // The whole file is read only so that its byte length can be logged as a
                        // diagnostic.
                        data = File.ReadAllBytes(targetDB);
                    }
                    catch (Exception e1)
                    {
                        Log.Error(e1);
                    }
                    if (data != null)
                        Log.Info(string.Format("MigrateStatsDb: data is not null bytes={0}", data.Length));
                    else
                        Log.Info(string.Format("Apparently unable to read the file {0}", targetDB));

                    data = null;
                    //for now, rethrowing causes app to fail...  just eat it.
                }
            }
        }
    }
}
