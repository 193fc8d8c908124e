/*
 * Keeps one shared SQLite connection for reading and changing projects and their favorite and
 * recent markers. The first read of Instance builds the single object, whose constructor opens the
 * connection through SQLiteHelper and stores it in a static field that every command here runs
 * against. Reads map rows into ProjectModel or ProjectDetails by the column names held in
 * CodeStrings. Writes go through SQLiteHelper or through parameterized commands. Most methods
 * catch exceptions, log them through HRLog and return a fallback such as null, a partial list, -1
 * or false, and some also fill an errorString out parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using BelsaRio.Core;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.DAL
{
    /// <summary>
    /// A singleton class to manage database transactions
    /// </summary>
    public partial class SQLiteDAL : IDisposable
    {
        #region Fields

        /// <summary>
        /// The SQLite connection
        /// </summary>
        private static SQLiteConnection _connection;

        /// <summary>
        /// Holds the one shared object; it stays null until the first read of Instance creates it.
        /// </summary>
        private static SQLiteDAL _instance;
        private SQLiteCommand m_rawDataCmd;
        private SQLiteCommand m_saveRawDataVoltageCmd;
        private SQLiteCommand m_insertStatInfo;
        private SQLiteTransaction m_rawTrans;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static SQLiteDAL Instance
        {
            get
            {
                // Creation is lazy, so the first caller also triggers opening the database,
                // because the constructor opens the connection.
                if (_instance == null)
                {
                    _instance = new SQLiteDAL();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Gets the SQLite connection.
        /// </summary>
        /// <value>
        /// The SQLite connection.
        /// </value>
        public SQLiteConnection Connection
        {
            get
            {
                // Returns the static connection opened by the constructor; after Dispose it is
                // still this same object, now closed.
                return _connection;
            }
        }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// Prevents an instance of the <see cref="SQLiteDAL"/> class from being created from outside.
        /// </summary>
        private SQLiteDAL()
        {
            // Whatever SQLiteHelper.Open returns becomes the connection used by every
            // SQLiteCommand built in this class.
            _connection = SQLiteHelper.Open();
        }
        #endregion // Constructor

        #region Interface Implementations

        /// <summary>
        /// Closes the database connection.
        /// </summary>
        public void Dispose()
        {
            // Only the connection is closed. _instance is left in place, so later reads of
            // Instance return this object with a closed connection, and commands run on it throw.
            _connection.Close();
        }

        #endregion // Interface Implementations

        #region Methods

        /// <summary>
        /// Begins a transaction for the database.
        /// </summary>
        /// <returns>A transaction object.</returns>
        public object BeginTransaction()
        {
            // Callers receive the transaction typed as object and must pass that same object to
            // EndTransaction, which casts it back to SQLiteTransaction and commits it. Any other
            // object makes that cast throw.
            return _connection.BeginTransaction();
        }

        /// <summary>
        /// Ends the transaction.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        public void EndTransaction(object transaction)
        {
            ((SQLiteTransaction)transaction).Commit();
        }

        /// <summary>
        /// Adds the recent project.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        public void AddRecent(int projectId)
        {
            try
            {
                // GetRecentProjectIds returns ids newest first. If its query throws, it returns an
                // empty or partial list, so the trimming below works on whatever it managed to
                // read.
                var ids = GetRecentProjectIds();
                // Trimming happens only when more than ten rows exist, and it runs before the
                // insert. Example: with 12 rows holding ids 12 down to 1, indices 10 and 11 hold
                // ids 2 and 1, and both are deleted; ten rows remain and the insert makes eleven.
                // With exactly ten rows nothing is deleted, so the table settles at eleven rows
                // between calls.
                if (ids.Count > 10)
                {
                    var deleteIds = new List<int>();
                    // Walks from the last index back to index 10, collecting every id after the
                    // ten newest. The order of deleteIds does not matter to the IN clause it
                    // feeds.
                    for (var i = ids.Count - 1; i >= 10; i--)
                    {
                        deleteIds.Add(ids[i]);
                    }
                    // DeleteRecentProjects catches and logs its own errors, so a failed delete
                    // still lets the insert below run.
                    DeleteRecentProjects(deleteIds);
                }
                // The id is inserted without checking for an existing row, so adding the same
                // project twice stores two RecentProjects rows, and GetRecentProjects then lists
                // it twice.
                SQLiteHelper.RunNonQuery($"INSERT INTO RecentProjects (ParentId) VALUES ({projectId})");
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.AddRecent: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                // An exception from the insert is logged and swallowed, so the caller gets no
                // signal that the project was not recorded.
                HRLog.Log.Error(exc);
            }
        }

        /// <summary>
        /// Adds the favorite.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        public void AddFavorite(int projectId)
        {
            try
            {
                // This inserts without checking for an existing row. The read queries test
                // favorites with EXISTS, so duplicate rows still read as a single true IsFavorite
                // flag.
                SQLiteHelper.RunNonQuery($"INSERT INTO FavoriteProjects (ParentId) VALUES ({projectId})");
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.AddFavorite: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }
        }

        /// <summary>
        /// Removes the favorite.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        public void RemoveFavorite(int projectId)
        {
            try
            {
                // Removes every FavoriteProjects row for the project, so duplicates left by
                // repeated AddFavorite calls all go at once. When no row matches, nothing happens
                // and no error is raised.
                SQLiteHelper.RunNonQuery($"DELETE FROM FavoriteProjects where ParentId={projectId}");
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.RemoveFavorite: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }
        }

        /// <summary>
        /// Gets a ProjectModel by it's Id
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="errorString"></param>
        /// <returns></returns>
        public ProjectModel GetProjectById(int projectId, out string errorString)
        {
            // Stays null both when no row matches and when the query throws. Callers tell the two
            // apart by errorString, which is filled only on an exception.
            ProjectModel project = null;
            errorString = string.Empty;

            // The two CASE WHEN EXISTS subqueries turn the favorite and recent tables into 0/1
            // columns, which ProjectFromReader maps to booleans. The aliases must match the
            // CodeStrings names that method reads.
            var query = $@"SELECT
					p.ProjectId as ProjectId
					,p.Name as Name
					,p.Created as Created
					,p.'Associated Radar Serial #' as RadarSerialNumber
					,p.SpeedLimit as SpeedLimit
					,p.ProjectNotes as ProjectNotes
					,
                    (SELECT CASE WHEN EXISTS(SELECT Id
                                            FROM FavoriteProjects
                                            WHERE ParentId = p.ProjectId)
                    THEN 1
                            ELSE 0 END) as IsFavorite
					,   (SELECT CASE WHEN EXISTS(SELECT Id
                                            FROM RecentProjects
                                            WHERE ParentId = p.ProjectId)
                    THEN 1
                            ELSE 0 END) as IsRecent
					FROM Projects AS p
					WHERE PRojectId={projectId}";
            try
            {
                using (var cmd = new SQLiteCommand(query, _connection))
                using (var reader = cmd.ExecuteReader())
                {
                    // Only the first row is read; any further matching rows are ignored.
                    if (reader.Read())
                    {
                        // ProjectFromReader throws on a non-numeric id, serial, speed limit or
                        // flag. That exception lands in the catch below and leaves project null.
                        project = ProjectFromReader(reader);
                    }
                }
            }
            catch (Exception exc)
            {
                errorString = string.Format("SQLiteDal.GetProjectById: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }
            return project;
        }

        /// <summary>
        /// Allows for custom querying on the database.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="errorString">The error string.</param>
        /// <returns></returns>
        public SQLiteDataReader CustomQuery(string query, out string errorString)
        {
            errorString = string.Empty;
            SQLiteDataReader reader = null;
            try
            {
                // The reader is returned open, so the caller owns it and must close it. It is null
                // when the query throws, and errorString then describes the failure.
                reader = new SQLiteCommand(query, _connection).ExecuteReader();
            }
            catch (Exception exc)
            {
                errorString = string.Format("SQLiteDal.CustomQuery: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }
            return reader;
        }

        /// <summary>
        /// Gets the projects that are in the database.
        /// </summary>
        /// <param name="errorString">The error string.</param>
        /// <returns></returns>
        public List<ProjectModel> GetAllProjects(out string errorString)
        {
            // Starts empty, so a failed query still returns a non-null list.
            List<ProjectModel> projects = new List<ProjectModel>();
            errorString = string.Empty;

            string query = @"SELECT
					p.ProjectId as ProjectId
					,p.Name as Name
					,p.Created as Created
					,p.'Associated Radar Serial #' as RadarSerialNumber
					,p.SpeedLimit as SpeedLimit
					,p.ProjectNotes as ProjectNotes
					,   (SELECT CASE WHEN EXISTS(SELECT Id
                                            FROM FavoriteProjects
                                            WHERE ParentId = p.ProjectId)
                    THEN 1
                            ELSE 0 END) as IsFavorite
					,   (SELECT CASE WHEN EXISTS(SELECT Id
                                            FROM RecentProjects
                                            WHERE ParentId = p.ProjectId)
                    THEN 1
                            ELSE 0 END) as IsRecent
					FROM Projects AS p";
            try
            {
                ProjectModel project;
                // Each row is mapped as it is read. If ProjectFromReader throws, the rows before
                // it stay in the list, and the method returns that partial list together with
                // errorString. Example: with five projects where the third has a non-numeric
                // SpeedLimit, two projects come back.
                var reader = new SQLiteCommand(query, _connection).ExecuteReader();
                while (reader.Read())
                {
                    project = ProjectFromReader(reader);
                    projects.Add(project);
                }
            }
            catch (Exception exc)
            {
                errorString = string.Format("SQLiteDal.GetAllProjects: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }

            return projects;
        }



        /// <summary>
        /// Creates a ProjectModel object from the reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns></returns>
        private ProjectModel ProjectFromReader(SQLiteDataReader reader)
        {
            ProjectModel project = new ProjectModel();
            // Each column is checked against DBNull before parsing, so a NULL leaves the model's
            // default value. A present but non-numeric value makes int.Parse throw to the caller.
            if (reader[CodeStrings.HARD_ProjectId] != DBNull.Value)
            {
                project.Id = int.Parse(reader[CodeStrings.HARD_ProjectId].ToString());
            }
            // Only the Created parse has its failures swallowed. A date text that DateTime.Parse
            // cannot read under the current culture leaves Date at its default, and the remaining
            // columns are still mapped.
            try
            {
                if (reader[CodeStrings.HARD_Created] != DBNull.Value)
                {
                    project.Date = DateTime.Parse(reader[CodeStrings.HARD_Created].ToString());
                }
            }
            catch (Exception)
            {
            }
            if (reader[CodeStrings.HARD_CapitalName] != DBNull.Value)
            {
                project.Name = reader[CodeStrings.HARD_CapitalName].ToString();
            }
            if (reader[CodeStrings.HARD_RadarSerialNumber] != DBNull.Value)
            {
                // The serial is read through the RadarSerialNumber alias used in the queries
                // above. GetProjectDetails reads the stored column under a different CodeStrings
                // key.
                project.AssociatedRadarSerial = int.Parse(reader[CodeStrings.HARD_RadarSerialNumber].ToString());
            }
            if (reader[CodeStrings.HARD_SpeedLimit] != DBNull.Value)
            {
                project.SpeedLimit = int.Parse(reader[CodeStrings.HARD_SpeedLimit].ToString());
            }
            if (reader[CodeStrings.HARD_ProjectNotes] != DBNull.Value)
            {
                project.ProjectNotes = reader[CodeStrings.HARD_ProjectNotes].ToString();
            }
            if (reader[CodeStrings.HARD_IsFavorite] != DBNull.Value)
            {
                // The subqueries yield only 0 or 1, so comparing with 1 gives false for 0 and true
                // for 1.
                project.IsFavorite = int.Parse(reader[CodeStrings.HARD_IsFavorite].ToString()) == 1;
            }
            if (reader[CodeStrings.HARD_IsRecent] != DBNull.Value)
            {
                project.IsRecent = int.Parse(reader[CodeStrings.HARD_IsRecent].ToString()) == 1;
            }
            return project;
        }

        /// <summary>
        /// Deletes the recent projects from the database.
        /// </summary>
        /// <param name="ids">The ids.</param>
        private void DeleteRecentProjects(List<int> ids)
        {
            try
            {
                // The ids are joined into an IN list, so ids 2 and 1 become "Id in (2,1)".
                // AddRecent only calls this with a non-empty list, because it needs more than ten
                // ids before collecting any.
                SQLiteHelper.RunNonQuery($"DELETE from RecentProjects where Id in ({string.Join(",", ids.ToArray())})");
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.DeleteRecentProjects: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }
        }

        /// <summary>
        /// Gets the ids of the recent projects in the database.
        /// </summary>
        /// <returns></returns>
        private List<int> GetRecentProjectIds()
        {
            List<int> ids = new List<int>();

            // AddRecent relies on this newest-first order: it keeps indices 0 to 9 and deletes the
            // rest.
            var query = $"SELECT * from RecentProjects order by Id desc";
            try
            {
                // An exception part way through reading returns the ids gathered so far, and
                // AddRecent then trims based on that shorter list.
                var reader = new SQLiteCommand(query, _connection).ExecuteReader();
                while (reader.Read())
                {
                    // -1 marks a NULL Id. The id > 0 test below drops it along with any zero or
                    // negative id, so the list holds only positive ids.
                    int id = -1;
                    if (reader[CodeStrings.HARD_Id] != DBNull.Value)
                    {
                        id = int.Parse(reader[CodeStrings.HARD_Id].ToString());
                    }

                    if (id > 0)
                    {
                        ids.Add(id);
                    }
                }
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.GetRecentProjectIds: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }
            return ids;
        }

        /// <summary>
        /// Gets the recent projects from the database
        /// </summary>
        /// <param name="errorString"></param>
        /// <returns></returns>
        public List<ProjectModel> GetRecentProjects(out string errorString)
        {
            List<ProjectModel> projects = new List<ProjectModel>();

            errorString = string.Empty;

            // This query has no IsFavorite or IsRecent columns, so rows are mapped inline below
            // instead of through ProjectFromReader, and those two flags keep their defaults. The
            // inner join yields one row per RecentProjects entry whose project still exists, and
            // there is no ORDER BY.
            string query = @"SELECT 
					p.ProjectId as ProjectId
					,p.Name as Name
					,p.Created as Created
					,p.'Associated Radar Serial #' as RadarSerialNumber
					,p.SpeedLimit as SpeedLimit
					,p.ProjectNotes as ProjectNotes
					FROM Projects AS p
					INNER JOIN RecentProjects as rp on rp.ParentId = p.ProjectId";
            try
            {
                var reader = new SQLiteCommand(query, _connection).ExecuteReader();
                while (reader.Read())
                {
                    var proj = new ProjectModel();
                    if (reader[CodeStrings.HARD_ProjectId] != DBNull.Value)
                    {
                        proj.Id = int.Parse(reader[CodeStrings.HARD_ProjectId].ToString());
                    }
                    if (reader[CodeStrings.HARD_Created] != DBNull.Value)
                    {
                        // Unlike in ProjectFromReader, a bad Created value here is not caught
                        // locally. It jumps to the catch below, ends the loop and returns the
                        // projects mapped so far.
                        proj.Date = DateTime.Parse(reader[CodeStrings.HARD_Created].ToString());
                    }
                    if (reader[CodeStrings.HARD_CapitalName] != DBNull.Value)
                    {
                        proj.Name = reader[CodeStrings.HARD_CapitalName].ToString();
                    }
                    if (reader[CodeStrings.HARD_RadarSerialNumber] != DBNull.Value)
                    {
                        proj.AssociatedRadarSerial = int.Parse(reader[CodeStrings.HARD_RadarSerialNumber].ToString());
                    }
                    if (reader[CodeStrings.HARD_SpeedLimit] != DBNull.Value)
                    {
                        proj.SpeedLimit = int.Parse(reader[CodeStrings.HARD_SpeedLimit].ToString());
                    }
                    if (reader[CodeStrings.HARD_ProjectNotes] != DBNull.Value)
                    {
                        proj.ProjectNotes = reader[CodeStrings.HARD_ProjectNotes].ToString();
                    }
                    projects.Add(proj);
                }
            }
            catch (Exception exc)
            {
                errorString = string.Format("SQLiteDal.GetRecentProjects: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }


            return projects;
        }

        /// <summary>
        /// Gets the project details.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <returns></returns>
        public ProjectDetails GetProjectDetails(int projectId)
        {
            // SELECT * returns the stored column names rather than the aliases used elsewhere.
            // That is why the serial is read below through HARD_AssociatedRadarSerialNumber.
            string query = string.Format("Select * from Projects where ProjectID = '{0}'", projectId);
            // Null is returned when no project has this id.
            ProjectDetails details = null;

            // There is no try/catch here, so a query or parse failure propagates to the caller
            // instead of being logged. The command and reader are still disposed on the way out.
            using (SQLiteCommand cmd = new SQLiteCommand(query, _connection))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            if (reader.Read())
            {
                details = new ProjectDetails();

                if (reader[CodeStrings.HARD_ProjectId] != DBNull.Value)
                {
                    details.ProjectId = int.Parse(reader[CodeStrings.HARD_ProjectId].ToString());
                }

                if (reader[CodeStrings.HARD_CapitalName] != DBNull.Value)
                {
                    details.Name = reader[CodeStrings.HARD_CapitalName].ToString();
                }

                if (reader[CodeStrings.HARD_Created] != DBNull.Value)
                {
                    details.Created = DateTime.Parse(reader[CodeStrings.HARD_Created].ToString());
                }

                if (reader[CodeStrings.HARD_AssociatedRadarSerialNumber] != DBNull.Value)
                {
                    details.SerialNumber = int.Parse(reader[CodeStrings.HARD_AssociatedRadarSerialNumber].ToString());
                }

                if (reader[CodeStrings.HARD_SpeedLimit] != DBNull.Value)
                {
                    details.SpeedLimit = int.Parse(reader[CodeStrings.HARD_SpeedLimit].ToString());
                }
                if (reader[CodeStrings.HARD_ProjectNotes] != DBNull.Value)
                {
                    details.ProjectNotes = reader[CodeStrings.HARD_ProjectNotes].ToString();
                }
            }

            return details;
        }

        /// <summary>
        /// Creates a new project.
        /// </summary>
        /// <param name="projectName">Name of the project.</param>
        /// <param name="projectNotes"></param>
        /// <returns></returns>
        public int CreateProject(string projectName, string projectNotes)
        {
            // -1 survives when the insert throws, and it is then returned because the rowid lookup
            // is skipped. An insert that reports zero rows returns 0.
            int row = -1;

            try
            {
                // Every new project starts with SpeedLimit stored as the text '35', which
                // SetProjectSpeedLimit can change later.
                SQLiteCommand cmd = new SQLiteCommand("INSERT INTO Projects (Name, Created, SpeedLimit,ProjectNotes) VALUES (@projectName, @date, '35', @projectNotes)", _connection);
                cmd.Parameters.Add(new SQLiteParameter("@projectName", DbType.String));
                cmd.Parameters["@projectName"].Value = projectName;
                cmd.Parameters.Add(new SQLiteParameter("@date", DbType.DateTime));
                // Local time is stored as invariant text in yyyy-MM-dd HH:mm:ss form; a quarter
                // past two in the afternoon becomes 14:15:00 after the date part. The read methods
                // turn this back into a DateTime with DateTime.Parse.
                cmd.Parameters["@date"].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                cmd.Parameters.Add(new SQLiteParameter("@projectNotes", DbType.String));
                cmd.Parameters["@projectNotes"].Value = projectNotes;
                row = cmd.ExecuteNonQuery();

            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.CreateProject: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }

            if (row > 0)
            {
                // After a successful insert, the affected-row count (1) is replaced by
                // last_insert_rowid(), so the caller gets the new row id instead of a count.
                // Example: one row inserted with rowid 7 returns 7.
                row = Convert.ToInt32(SQLiteHelper.RunScaler("Select last_insert_rowid();"));

            }

            return row;
        }

        /// <summary>
        /// Gets the project id by name.
        /// </summary>
        /// <param name="projectName">Name of the project.</param>
        /// <returns></returns>
        public int GetProjectId(string projectName)
        {
            // Stays -1 when no project has this name or when the lookup throws.
            int projectID = -1;

            try
            {
                SQLiteCommand cmd = new SQLiteCommand("Select ProjectID from Projects where Name = @projectName", _connection);
                cmd.Parameters.Add(new SQLiteParameter("@projectName", DbType.String));
                cmd.Parameters["@projectName"].Value = projectName;
                // ExecuteScalar yields the first column of the first row, or null when no row
                // matches. If several projects share the name, only the first row returned counts.
                object value = cmd.ExecuteScalar();

                if (value != null)
                {
                    projectID = Convert.ToInt32(value);
                }
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.GetProjectId: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }
            return projectID;
        }

        /// <summary>
        /// Deletes the project.
        /// </summary>
        /// <param name="projectID">The project identifier.</param>
        /// <returns></returns>
        public bool DeleteProject(int projectID)
        {
            // Returns false when the Projects delete touches no row or throws. Cleanup of the related
            // tables runs only after the project row itself is gone, so a half-deleted project
            // never keeps its Projects row. When that first delete throws, success turns false and
            // every cleanup step below is skipped.
            bool success = true;

            try
            {
                if (SQLiteHelper.RunNonQuery(string.Format("Delete from Projects where ProjectID = '{0}'", projectID)) < 1)
                {
                    // Returning here also leaves untouched any related rows that still carry an id
                    // with no Projects row.
                    return false;
                }
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.DeleteProject; projects: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
                success = false;
            }



            // success does not change after this point, so each if below tests the same value.
            // Every cleanup step has its own try, so one failing step, such as dropping a table
            // that does not exist, is logged and the following steps still run.
            if (success)
            {
                try
                {
                    SQLiteHelper.RunNonQuery(string.Format("Delete from StatsInfo where ProjectID = '{0}'", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; StatsInfo: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }

            }

            if (success)
            {
                try
                {
                    SQLiteHelper.RunNonQuery(string.Format("Delete from LaneConfiguration where ProjectID = '{0}'", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; LaneConfiguration: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    SQLiteHelper.RunNonQuery(string.Format("Delete from LaneGroups where ProjectID = '{0}'", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; LaneGroups: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    SQLiteHelper.RunNonQuery(string.Format("delete from RawSpeedLane where ProjectId={0}", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; RawSpeedLane: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    SQLiteHelper.RunNonQuery(string.Format($"delete from FavoriteProjects where ParentId={projectID}"));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; FavoriteProjects: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    SQLiteHelper.RunNonQuery($"delete from ProjectFilter where ProjectId={projectID}");
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; RawSpeedLane: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    // Per-project tables are named by appending the id, so project 7 owns
                    // RawDataEachForProjectID7, RawDataForProjectID7 and the other tables dropped
                    // below.
                    SQLiteHelper.RunNonQuery(string.Format("drop table RawDataEachForProjectID{0}", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; RawDataEachForProjectID: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    SQLiteHelper.RunNonQuery(string.Format("drop table RawDataForProjectID{0}", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; RawDAtaForProjectID: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    SQLiteHelper.RunNonQuery(string.Format("drop table BikeTrackRawDataEachForProjectID{0}", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; BikeTrackRawDataEachForProjectID: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    SQLiteHelper.RunNonQuery(string.Format("DELETE FROM RadarVariables WHERE ProjectId={0}", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; RadarVariables: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    SQLiteHelper.RunNonQuery(string.Format("delete from RawDataLane where ProjectId={0}", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; RawDataLane: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    // When a project never created this table, the drop throws; that is logged
                    // here and RecentProjects is still cleared below.
                    SQLiteHelper.RunNonQuery(string.Format("drop table RawDataStatusForProjectID{0}", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; RawDataStatusForProjectID: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            if (success)
            {
                try
                {
                    // The project row is already gone from Projects, so the inner join in
                    // GetRecentProjects skips any recent entry left behind if this step throws.
                    SQLiteHelper.RunNonQuery(string.Format("delete from RecentProjects where ParentId={0}", projectID));
                }
                catch (Exception exc)
                {
                    string.Format("SQLiteDal.DeleteProject; RecentProjects: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                    HRLog.Log.Error(exc);
                }
            }

            // True here means only that the project row was deleted. Failures in the cleanup steps
            // are logged but do not change the result.
            return success;
        }

        /// <summary>
        /// Updates the stats information tables' direction field
        /// </summary>
        /// <param name="project"></param>
        /// <param name="statsInfo"></param>
        /// <returns></returns>
        public bool UpdateStatsInfoDirection(ProjectModel project, StatsInfo statsInfo)
        {
            var success = -1;

            try
            {
                // Dir is stored as its int value. Only rows matching both DataId and this
                // project's Id are updated, so a DataId belonging to another project changes
                // nothing and returns false.
                success = SQLiteHelper.RunNonQuery($"update statsinfo set Dir={(int)statsInfo.Dir} where DataId={statsInfo.DataId} and ProjectId={project.Id}");
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.UpdateStatsInfoDirection: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }

            // -1 survives an exception, so both a thrown error and zero matched rows give false.
            return success > 0;
        }

        /// <summary>
        /// Updates the name of the project.
        /// </summary>
        /// <param name="projectID">The project identifier.</param>
        /// <param name="newName">The new name.</param>
        /// <returns></returns>
        public bool UpdateProjectName(int projectID, string newName)
        {
            int result = -1;

            try
            {
                // Name and id are bound as parameters, so a name containing quotes is stored
                // exactly as given.
                SQLiteCommand cmd = new SQLiteCommand("Update Projects Set Name = @newName where ProjectId = @projectID", _connection);
                cmd.Parameters.Add(new SQLiteParameter("@newName", DbType.String));
                cmd.Parameters["@newName"].Value = newName;
                cmd.Parameters.Add(new SQLiteParameter("@projectID", DbType.String));
                cmd.Parameters["@projectID"].Value = projectID;

                result = cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.UpdateProjectName; LaneGroups: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }

            // True when a project with that id exists. SQLite counts every matched row as changed,
            // so renaming to the current name still returns true.
            return result > 0;
        }

        /// <summary>
        /// Updates the project notes.
        /// </summary>
        /// <param name="projectID">The project identifier.</param>
        /// <param name="newNotes">The new notes.</param>
        /// <returns></returns>
        public bool UpdateProjectNotes(int projectID, string newNotes)
        {
            int result = -1;

            try
            {
                SQLiteCommand cmd = new SQLiteCommand("Update Projects Set ProjectNotes = @newNotes where ProjectId = @projectID", _connection);
                cmd.Parameters.Add(new SQLiteParameter("@newNotes", DbType.String));
                cmd.Parameters["@newNotes"].Value = newNotes;
                cmd.Parameters.Add(new SQLiteParameter("@projectID", DbType.String));
                cmd.Parameters["@projectID"].Value = projectID;

                // As with the name, the notes are bound as a parameter and stored exactly as
                // given, including quotes.
                result = cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.UpdateProjectNotes; LaneGroups: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }

            // False when no project has this id or when the update throws.
            return result > 0;
        }

        /// <summary>
        /// Sets the project speed limit.
        /// </summary>
        /// <param name="projectID">The project identifier.</param>
        /// <param name="speedLimit">The speed limit.</param>
        /// <returns></returns>
        public bool SetProjectSpeedLimit(int projectID, int speedLimit)
        {
            int result = -1;

            try
            {
                // The speed limit is written as quoted text, the same form as the '35' default
                // from CreateProject, and the read methods turn it back into a number with
                // int.Parse.
                result = SQLiteHelper.RunNonQuery($"Update Projects Set SpeedLimit = '{speedLimit}' where ProjectID = '{projectID}'");
            }
            catch (Exception exc)
            {
                string.Format("SQLiteDal.SetProjectSpeedLimit; LaneGroups: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(exc);
            }

            // Stays false both when no project has this id and when the update throws.
            return result > 0;
        }
        #endregion // Methods
    }
}
