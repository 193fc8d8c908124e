/*
 * Reads and writes lane-related settings kept in the SQLite database behind _connection: raw
 * per-lane counts in a time window, radar variables, lane ranges, lane-to-group assignments and
 * lane groups. The LaneConfiguration table holds two kinds of rows, told apart by the sign of
 * StopPos. Rows with StopPos > 0 are lane ranges. Rows with StopPos < 0 are group assignments,
 * written with -1 and with the group number in StartPos. Reads look for rows of the given import
 * first and fall back to ImportId 0, which serves as the project-wide default. The save methods
 * for ranges and group assignments seed ImportId 0 the first time. A radar variable dictionary is
 * split in two: lane variables are unpacked into ranges by VariablesToLanes, and the rest are
 * picked out by GetNonLaneVariables for RadarVariables.
 */
using BelsaRio.Core;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace BelsaRio.DAL
{
    public partial class SQLiteDAL : IDisposable
    {
        /// <summary>
        /// Get the lane data defining the lanes.
        /// </summary>
        /// <param name="statsInfos"></param>
        /// <param name="startDt"></param>
        /// <param name="stopDt"></param>
        /// <param name="errorString"></param>
        /// <returns></returns>
        public List<LaneRec> GetLaneDataForImport(List<StatsInfo> statsInfos, DateTime startDt, DateTime stopDt, out string errorString)
        {
            // Cleared first so callers can test it after the call; only the catch block below
            // fills it.
            errorString = string.Empty;

            // There may be multiple DPManager databases open, we must only select from those associated
            // with the current project, which are in the statsInfos list.
            TimeIdManager tim;

            LaneRec lr;
            // Keyed by start ticks and lane number, so duplicate rows for the same start and lane
            // collapse to the last one read.
            Dictionary<string, LaneRec> lanedic = new Dictionary<string, LaneRec>();

            string key;
            SQLiteDataReader readerus;
            string startStr, stopStr;
            string colStart, colLane, colCounts;
            
            using (HRLog.Log.InfoCall())
            {
                try
                {
                    colStart = CodeStrings.HARD_Start;
                    colLane = CodeStrings.HARD_LaneNo;
                    colCounts = CodeStrings.HARD_Counts;
                    // Both bounds use invariant culture and a fixed year-first layout, so they
                    // compare as text against Start in SQLite in the same order as the times
                    // themselves.
                    startStr = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", startDt);
                    stopStr = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", stopDt);

                    tim = new TimeIdManager();
                    // QueryString is read only after AddStatsInfos, so the WHERE fragment reflects
                    // exactly the statsInfos passed in.
                    tim.AddStatsInfos(statsInfos);
                    // The window excludes startDt and includes stopDt, so back-to-back calls whose
                    // windows share an edge do not return a row twice.
                    readerus = new SQLiteCommand(string.Format("SELECT * FROM RawDataLane " + // Unanalyzed data!
                        " WHERE ({0}) and (Start>'{1}' AND start<='{2}') order by Start", tim.QueryString(), startStr, stopStr), _connection).ExecuteReader();
                    while (readerus.Read())
                    {
                        lr = new LaneRec();
                        // Each null column leaves the LaneRec default, so a row with a null Start
                        // is keyed on zero ticks and can overwrite another such row for the same
                        // lane.
                        if (readerus[colStart] != DBNull.Value)
                        {
                            lr.StartTime = DateTime.Parse(readerus[colStart].ToString());
                        }
                        if (readerus[colLane] != DBNull.Value)
                        {
                            lr.LaneNo = int.Parse(readerus[colLane].ToString());
                        }
                        if (readerus[colCounts] != DBNull.Value)
                        {
                            lr.Count = int.Parse(readerus[colCounts].ToString());
                        }
                        // For example, lane 3 at a given start yields "<ticks>-3", so a second row
                        // with that start and lane replaces the first.
                        key = string.Format("{0}-{1}", lr.StartTime.Ticks, lr.LaneNo);

                        lanedic[key] = lr;
                    }
                } // try
                catch (Exception ex)
                {
                    // On failure the lanes read before the exception are still returned, together
                    // with this message.
                    errorString = string.Format("SQLiteDal.GetLaneDataForImport: Exception'{0}' trace={1}",
                       ex.Message, ex.StackTrace);
                    HRLog.Log.Error(ex);
                }
            }
            
            // Returns a new list built from the dictionary values, so the caller does not hold the
            // dictionary's own collection.
            return lanedic.Values.ToList<LaneRec>();
        } // GetLaneDataForImport



        /// <summary>
        /// Inserts one RadarVariables row for each variable that is not a lane variable. Lane
        /// variables are stored as ranges by SaveLaneConfiguration instead. Returns true when there
        /// is nothing to insert, and false at the first insert that throws.
        /// </summary>
        public bool SaveRadarVariables(
            int projectId,
            int importId,
            Dictionary<string, object> variableList)
        {
            bool bRtn = false;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    // One command serves every insert. The project and import values are set once,
                    // and the per-variable values are added inside the loop.
                    SQLiteCommand cmd = new SQLiteCommand(_connection);
                    cmd.CommandText = "INSERT INTO RadarVariables (ProjectId, ImportId, " +
                        "VariableName, Value) VALUES " +
                        "(@ProjectId, @ImportId, @VariableName, @Value)";
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATProjectId, projectId);
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATImportId, importId);
                    // GetNonLaneVariables returns null both when every key is a lane variable and
                    // when it fails, so the null branch skips all inserts and still reports true.
                    var nonLaneVariableNames = Instance.GetNonLaneVariables(variableList);
                    
                    if(nonLaneVariableNames != null)
                    {
                        foreach(var nonLaneVariableName in nonLaneVariableNames)
                        {
                            cmd.Parameters.AddWithValue(CodeStrings.HARD_ProjectId, projectId);
                            cmd.Parameters.AddWithValue(CodeStrings.HARD_ImportId2, importId);
                            cmd.Parameters.AddWithValue("VariableName", nonLaneVariableName);
                            // The value is looked up by the same key that was selected, so it is
                            // stored exactly as the caller passed it.
                            cmd.Parameters.AddWithValue("Value", variableList[nonLaneVariableName]);

                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (Exception ex)
                            {
                                HRLog.Log.Error(ex);
                                // Stops at the first failed insert, and rows already inserted for
                                // earlier variables stay in the table.
                                return false;
                            }
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                string.Format("SQLiteDal.SaveLaneConfiguration: Exception'{0}' trace={1}",
                   ex.Message, ex.StackTrace);
                // Reached only for failures outside the inner insert, which leaves bRtn false.
                HRLog.Log.Error(ex);
            }
            return bRtn;
        } // SaveRadarVariables


        /// <summary>
        /// Builds a name-to-value map from every RadarVariables row of the project and import, with
        /// no fallback to ImportId 0. Conversion errors are not caught here and reach the caller.
        /// If a name appears twice, the later row wins.
        /// </summary>
        public Dictionary<string, int> GetRadarVariables(
            int projectId,
            int importId)
        {
            Dictionary<string, int> radarVars = new Dictionary<string, int>();
            DataTable variables = SQLiteHelper.GetResults(
                string.Format("SELECT * FROM RadarVariables WHERE ProjectId = {0} and ImportId={1}",
                projectId, importId));
            // No rows gives an empty dictionary rather than null.
            if (variables.Rows.Count > 0)
            {
                foreach (DataRow dr in variables.Rows)
                {
                    string varName = Convert.ToString(dr["VariableName"]);
                    Int32 val = Convert.ToInt32(dr["Value"]);
                    radarVars[varName] = val;
                }
            }
            return radarVars;
        } // GetRadarVariables


        /// <summary>
        /// Get lane range configuration from database.
        /// The project data in lane configuration is in the units saved in the database.
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public List<LaneConfiguration> GetProjectLaneConfiguration(int projectId)
        {
            // Reads only the project-wide rows (ImportId 0) with StopPos > 0, which excludes the
            // group rows stored in the same table. Positions are returned as stored, without the
            // unit conversion that GetLaneConfiguration applies. On an exception the result is an
            // empty list, because llcOut is assigned only after every row is read.
            List<LaneConfiguration> llc = new List<LaneConfiguration>();
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    List<LaneConfiguration> llcOut = new List<LaneConfiguration>();
                    DataTable thisresults = SQLiteHelper.GetResults(
                        String.Format("SELECT * FROM LaneConfiguration WHERE ProjectId = {0} and ImportId={1} and StopPos > 0",
                        projectId, 0));

                    if (thisresults.Rows.Count > 0)
                    {
                        bool fixZeroIndex = false;
                        foreach (DataRow dr in thisresults.Rows)
                        {
                            Convert.ToInt32(dr[CodeStrings.HARD_Id1]);
                            int laneNo = Convert.ToInt32(dr[CodeStrings.HARD_LaneNo]);
                            // A single lane numbered 0 marks the whole set as zero-based, so every
                            // lane is shifted: 0, 1, 2 become 1, 2, 3.
                            if (laneNo == 0)
                            {
                                fixZeroIndex = true;
                            }
                            int startPos = Convert.ToInt32(dr[CodeStrings.HARD_StartPos]);
                            int stopPos = Convert.ToInt32(dr[CodeStrings.HARD_StopPos]);
                            string laneName = Convert.ToString(dr[CodeStrings.HARD_LaneName]);
                            LaneConfiguration lc = new LaneConfiguration()
                            {
                                LaneNo = laneNo,
                                StartPos = startPos,
                                EndPos = stopPos,
                                NameStr = laneName,
                            };
                            llcOut.Add(lc);
                        }

                        if(fixZeroIndex) // Fix zero-based lane numbers.
                        {
                            foreach(LaneConfiguration lc in llcOut)
                            {
                                lc.LaneNo = lc.LaneNo + 1;
                            }
                        }
                    }
                    // Assigned only after the loop and renumbering finish, so a failure part way
                    // through returns the empty list and not a partial one.
                    llc = llcOut;
                }
            }
            catch (Exception ex)
            {
                string.Format("SQLiteDal.GetProjectLaneConfiguration: Exception'{0}' trace={1}",
                   ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            return llc;
        } // GetProjectLaneConfiguration



        /// <summary>
        /// Get lane range configuration from database.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="importId"></param>
        /// <param name="bImportSettings">true if the lane configuration was for this import.</param>
        /// <returns></returns>
        public List<LaneConfiguration> GetLaneConfiguration(int projectId, int importId, ref bool bImportSettings, bool mph)
        {
            // Converts stored positions when mph is false and rounds them to one decimal. For
            // example, a stored 100 becomes 100 × 0.3048 = 30.48, which rounds to 30.5. When mph
            // is true, the factor stays 1 and the stored values pass through unchanged.
            double factor = 1.0;
            if(!mph)
            {
                factor = 0.3048; // Feet to meters.
            }

            List<LaneConfiguration> llc = new List<LaneConfiguration>();
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    // Assumed true and cleared only when the import has no range rows of its own
                    // and the project defaults are used.
                    bImportSettings = true;
                    List<LaneConfiguration> llcOut = new List<LaneConfiguration>();
                    
                    DataTable thisresults = SQLiteHelper.GetResults(
                        String.Format("SELECT * FROM LaneConfiguration WHERE ProjectId = {0} and ImportId={1} and StopPos > 0",
                        projectId, importId));
                    // Falls back to the project-wide rows under ImportId 0, which
                    // SaveLaneConfiguration seeds the first time ranges are saved.
                    if (thisresults.Rows.Count == 0)
                    {
                        thisresults = SQLiteHelper.GetResults(
                            String.Format("SELECT * FROM LaneConfiguration WHERE ProjectId = {0} and ImportId={1} and StopPos > 0",
                            projectId, 0));
                        // Tells the caller the ranges came from the project defaults, not from
                        // this import.
                        bImportSettings = false;
                    }

                    if (thisresults.Rows.Count > 0)
                    {
                        bool fixZeroIndex = false; 
                        foreach (DataRow dr in thisresults.Rows)
                        {
                            Convert.ToInt32(dr[CodeStrings.HARD_Id1]);
                            int laneNo = Convert.ToInt32(dr[CodeStrings.HARD_LaneNo]);
                            if(laneNo == 0)
                            {
                                fixZeroIndex = true;
                            }
                            // The stored value is read as an integer before scaling, so the
                            // conversion and rounding apply to whole stored units.
                            double startPos = Math.Round(Convert.ToInt32(dr[CodeStrings.HARD_StartPos]) * factor,1);
                            double stopPos = Math.Round(Convert.ToInt32(dr[CodeStrings.HARD_StopPos]) * factor,1);
                            string laneName = Convert.ToString(dr[CodeStrings.HARD_LaneName]);
                            LaneConfiguration lc = new LaneConfiguration()
                            {
                                LaneNo = laneNo,
                                StartPos = startPos,
                                EndPos = stopPos,
                                NameStr = laneName,
                            };
                            llcOut.Add(lc);
                        }
                        // Lane configuration from database has zero-based lane numbers.
                        // Most of the code depends on lane enable flags being one-based.
                        if(fixZeroIndex)
                        {
                            foreach(LaneConfiguration lc in llcOut)
                            {
                                // Applied to every lane after all rows are read, so the shift does
                                // not depend on where the zero lane appears in the result.
                                lc.LaneNo = lc.LaneNo + 1;
                            }
                        }
                    }
                    // Like the project reader, a failure part way through returns an empty list.
                    llc = llcOut;
                }
            }
            catch (Exception ex)
            {
                string.Format("SQLiteDal.GetLaneConfiguration: Exception'{0}' trace={1}",
                   ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            return llc;
        } // GetLaneConfiguration

        /// <summary>
        /// Delete lane configuration for project from database.
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        private bool DeleteLaneConfiguration(int projectId, int importId)
        {
            // Removes only range rows (StopPos > 0), so group assignments in the same table
            // survive. Returns false if the delete throws.
            using (HRLog.Log.InfoCall())
            {
                SQLiteCommand cmd = new SQLiteCommand(_connection);
                cmd.CommandText = string.Format("Delete from LaneConfiguration where ProjectId = {0} and ImportId = {1} and StopPos > 0",projectId, importId);
                cmd.CommandType = CommandType.Text;

                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    HRLog.Log.Error(ex);
                    return false;
                }
                return true;
            }
        } // DeleteLaneConfiguration

        /// <summary>
        /// Saves all the lane configurations to the database for a project.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="llc"></param>
        /// <returns></returns>
        private bool SaveALaneConfiguration(
            int projectId,
            int importId,
            List<LaneConfiguration> llc)
        {
            // Inserts each range as a row, with the range end in StopPos. Stops and returns false
            // at the first failed insert, and rows already inserted remain.
            using (HRLog.Log.InfoCall())
            {
                SQLiteCommand cmd = new SQLiteCommand(_connection);
                cmd.CommandText = "INSERT INTO LaneConfiguration (ProjectId, ImportId, LaneNo, StartPos, StopPos, LaneName) VALUES " +
                    "(@ProjectId, @ImportId, @LaneNo, @StartPos, @StopPos, @LaneName)";
                cmd.CommandType = CommandType.Text;
                // The project and import parameters are shared by every row, so they are added
                // once before the loop.
                cmd.Parameters.AddWithValue(CodeStrings.HARD_ATProjectId, projectId);
                cmd.Parameters.AddWithValue(CodeStrings.HARD_ATImportId, importId);
                foreach (LaneConfiguration lc in llc)
                {
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATLaneNo, lc.LaneNo);
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATStartPos, lc.StartPos);
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATStopPos, lc.EndPos);
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATLaneName, lc.NameStr);

                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        HRLog.Log.Error(ex);
                        return false;
                    }
                }

                return true;
            }
        } // SaveALaneConfiguration( int projectId, int importId, List<LaneConfiguration> llc)


        /// <summary>
        /// Saves all the lane configurations to the database for a project.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="llc"></param>
        /// <returns></returns>
        public bool SaveLaneConfiguration(
            int projectId,
            int importId,
            List<LaneConfiguration> llc)
        {
            // Replaces the import's ranges by deleting and then inserting. The result of the
            // delete is ignored, and the return value reflects only the insert for importId.
            bool bRtn = false;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    // Delete the lane configurations for the project
                    DeleteLaneConfiguration(projectId, importId);
                    bool saved = SaveALaneConfiguration( projectId, importId,llc);
                    if (saved)
                    {
                        // After a successful save, copies the same ranges to ImportId 0 only if
                        // the project has no default ranges yet, so later imports without their
                        // own ranges fall back to the first ranges saved.
                        if (SQLiteHelper.GetResults(   // Save project range also. Only first time.
                           String.Format("SELECT * FROM LaneConfiguration WHERE ProjectId = {0} and ImportId={1} and StopPos > 0",
                           projectId, 0)).Rows.Count == 0)
                        {
                            // When importId is itself 0, the check above already finds the rows
                            // just inserted, so this second insert does not run and nothing is
                            // duplicated.
                            SaveALaneConfiguration(projectId, 0, llc);
                        }
                    }
                    bRtn = saved;
                }
            }
            catch (Exception ex)
            {
                string.Format("SQLiteDal.SaveLaneConfiguration: Exception'{0}' trace={1}",
                   ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            return bRtn;
        } // SaveLaneConfiguration

        /// <summary>
        /// Walks LaneRadarVariables.LaneVariables in order, and list index i becomes lane number i
        /// + 1, so lane numbers follow list position. Each value packs the start in its low 8 bits
        /// and the end in the remaining bits. A value that cannot be converted ends the walk; the
        /// catch then returns an empty list.
        /// </summary>
        public List<LaneConfiguration> VariablesToLanes(Dictionary<string, string> variables)
        {
            List<LaneConfiguration> llc = new List<LaneConfiguration>();
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    List<LaneConfiguration> llcOut = new List<LaneConfiguration>();
                    for (int i = 0; i < LaneRadarVariables.LaneVariables.Count; i++) // LANE_1_RANGE_TRH, etc.
                    {
                        string varname = LaneRadarVariables.LaneVariables[i];
                        int startPos_cm;
                        int endPos_cm;
                        int laneNumber;
                        LaneConfiguration lc;

                        if (variables.ContainsKey(varname))
                        {
                            int valint = Convert.ToInt32(variables[varname]);
                            // Worked example: a value of 0x1405 (5125) gives start 0x05 = 5 and
                            // end 0x14 = 20.
                            startPos_cm = valint & 0xff;
                            endPos_cm = valint >> 8;
                            laneNumber = i + 1; // Lanes are one-based in DPmanager.
                            lc = new LaneConfiguration()
                            {
                                LaneNo = laneNumber,
                                StartPos = startPos_cm,
                                EndPos = endPos_cm,
                                NameStr = "Lane " + laneNumber.ToString(),
                            };
                            // This overload drops any lane whose start is 0, even when it has an
                            // end. The object overload below keeps such a lane.
                            if (lc.StartPos > 0) // If lane not configured start position is 0.
                            {
                                llcOut.Add(lc);
                            }
                        }
                    }
                    llc = llcOut;
                }
            }
            catch (Exception ex)
            {
                string.Format("SQLiteDal.VariablesToLanes: Exception'{0}' trace={1}",
                   ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            return llc;
        } // VariablesToLanes

        /// <summary>
        /// Unpacks lane variables the same way as the string overload: list position gives the lane
        /// number, the low 8 bits give the start and the higher bits give the end. The difference
        /// is which lanes are kept. This overload feeds SaveLaneConfiguration(dictionary), and
        /// failures return an empty list.
        /// </summary>
        public List<LaneConfiguration> VariablesToLanes(Dictionary<string, object> variables)
        {
            List<LaneConfiguration> llc = new List<LaneConfiguration>();
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    List<LaneConfiguration> llcOut = new List<LaneConfiguration>();
                    for (int i = 0; i < LaneRadarVariables.LaneVariables.Count; i++) // LANE_1_RANGE_TRH, etc.
                    {
                        // This is the master list of lane variable names
                        string varname = LaneRadarVariables.LaneVariables[i];
                        int startPos_cm;
                        int endPos_cm;
                        int laneNumber;
                        LaneConfiguration lc;

                        if (variables.ContainsKey(varname))
                        {
                            int valint = Convert.ToInt32(variables[varname]);
                            // For example, 0x1400 gives start 0 and end 20. The lane is kept
                            // below, although the string overload would drop it.
                            startPos_cm = valint & 0xff;
                            endPos_cm = valint >> 8;
                            laneNumber = i + 1; // Lanes are one-based in DPmanager.
                            lc = new LaneConfiguration()
                            {
                                LaneNo = laneNumber,
                                StartPos = startPos_cm,
                                EndPos = endPos_cm,
                                NameStr = "Lane " + laneNumber.ToString(),
                            };
                            // A lane that starts at 0 but has an end position is still configured.
                            if ((lc.StartPos != 0)||(lc.EndPos != 0))
                            {
                                llcOut.Add(lc);
                            }
                        }
                    }
                    llc = llcOut;
                }
            }
            catch (Exception ex)
            {
                string.Format("SQLiteDal.VariablesToLanes: Exception'{0}' trace={1}",
                   ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            return llc;
        } // VariablesToLanes


		/// <summary>
		/// Returns the keys that are not in LaneRadarVariables.LaneVariables. It returns null
		/// rather than an empty array when there are none or when the lookup throws, so callers
		/// must check for null. SaveRadarVariables does.
		/// </summary>
		public string[] GetNonLaneVariables(Dictionary<string, object> variables)
		{
			try
			{
				using (HRLog.Log.InfoCall())
				{
					var nonLaneVariables = variables
						.Keys
							.Where(varName => !LaneRadarVariables.LaneVariables.Contains(varName))
					        .ToArray();
					// ToArray never yields null, so in effect this tests only for at least one
					// key.
					if(nonLaneVariables != null && nonLaneVariables.Length > 0)
					{
						return nonLaneVariables;
					}
				}
			}
			catch (Exception ex)
			{
				string.Format("SQLiteDal.VariablesToLanes: Exception'{0}' trace={1}",
				   ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return null;
		} // GetNonLaneVariables

        /// <summary>
        /// Unpacks lane variables through the object overload of VariablesToLanes and saves them as
        /// ranges for the import. If no lane is configured, it returns true without touching the
        /// database, so any ranges already stored stay as they are. Positions are saved as
        /// unpacked, with no unit conversion.
        /// </summary>
        public bool SaveLaneConfiguration(
            int projectId,
            int importId,
            Dictionary<string, object> variables)
        {
            using (HRLog.Log.InfoCall())
            {
                List<LaneConfiguration> llc = VariablesToLanes(variables);
                if (llc.Count == 0)
                {
                    return true;
                }
                return(SaveLaneConfiguration(projectId, importId, llc));
            }
        } // SaveLaneConfiguration

        /// <summary>
        /// Reads lane-to-group assignments, the LaneConfiguration rows with StopPos &lt; 0. In
        /// these rows StartPos holds the group number and LaneName holds the group name. It falls
        /// back to ImportId 0 like GetLaneConfiguration, but does not report which set was used. On
        /// an exception it returns an empty list.
        /// </summary>
        public List<LaneGroupConfiguration> GetLaneGroupConfiguration(int projectId, int importId)
        {
            List<LaneGroupConfiguration> llgc = new List<LaneGroupConfiguration>();
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    List<LaneGroupConfiguration> llgcOut = new List<LaneGroupConfiguration>();
                    DataTable thisresults = SQLiteHelper.GetResults(
                        String.Format("SELECT * FROM LaneConfiguration WHERE ProjectId = {0} and ImportId={1} and StopPos < 0",
                        projectId, importId));
                    if (thisresults.Rows.Count == 0)
                    {
                        thisresults = SQLiteHelper.GetResults(
                            String.Format("SELECT * FROM LaneConfiguration WHERE ProjectId = {0} and ImportId={1} and StopPos < 0",
                            projectId, 0));
                    }

                    if (thisresults.Rows.Count > 0)
                    {
                        foreach (DataRow dr in thisresults.Rows)
                        {
                            Convert.ToInt32(dr[CodeStrings.HARD_Id1]);
                            int laneNo = Convert.ToInt32(dr[CodeStrings.HARD_LaneNo]);
                            // The group number is read from StartPos because
                            // SaveALaneGroupConfiguration writes it there.
                            int groupNumber = Convert.ToInt32(dr[CodeStrings.HARD_StartPos]);
                            string laneName = Convert.ToString(dr[CodeStrings.HARD_LaneName]);
                            LaneGroupConfiguration lc = new LaneGroupConfiguration()
                            {
                                LaneNo = laneNo,
                                GroupNumber = groupNumber,
                                GroupName = laneName,
                            };
                            llgcOut.Add(lc);
                        }
                    }
                    llgc = llgcOut;
                }
            }
            catch (Exception ex)
            {
                string.Format("SQLiteDal.GetLaneGroupConfiguration: Exception'{0}' trace={1}",
                   ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            return llgc;
        } // GetLaneGroupConfiguration

        /// <summary>
        /// Removes only group rows (StopPos &lt; 0), so range rows for the same project and import
        /// survive. Returns false if the delete throws.
        /// </summary>
        private bool DeleteLaneGroupConfiguration(int projectId, int importId)
        {
            using (HRLog.Log.InfoCall())
            {
                SQLiteCommand cmd = new SQLiteCommand(_connection);
                cmd.CommandText = string.Format("Delete from LaneConfiguration where ProjectId = {0} and ImportId = {1} and StopPos < 0",
                    projectId, importId);
                cmd.CommandType = CommandType.Text;

                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    HRLog.Log.Error(ex);
                    return false;
                }
                return true;
            }
        } // DeleteLaneGroupConfiguration

        /// <summary>
        /// Inserts each assignment into LaneConfiguration, not LaneGroups. The group number goes in
        /// StartPos, the group name in LaneName, and -1 in StopPos. Stops and returns false at the
        /// first failed insert.
        /// </summary>
        private bool SaveALaneGroupConfiguration(
            int projectId,
            int importId,
            List<LaneGroupConfiguration> llgc)
        {
            using (HRLog.Log.InfoCall())
            {
                SQLiteCommand cmd = new SQLiteCommand(_connection);
                cmd.CommandText = "INSERT INTO LaneConfiguration (ProjectId, ImportId, LaneNo, StartPos, StopPos, LaneName) VALUES " +
                    "(@ProjectId, @ImportId, @LaneNo, @StartPos, @StopPos, @LaneName)";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue(CodeStrings.HARD_ATProjectId, projectId);
                cmd.Parameters.AddWithValue(CodeStrings.HARD_ATImportId, importId);
                foreach (LaneGroupConfiguration lc in llgc)
                {
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATLaneNo, lc.LaneNo);
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATStartPos, lc.GroupNumber);
                    // The negative StopPos is what makes the range readers, which filter on
                    // StopPos > 0, skip these rows, and what lets the group readers select them.
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATStopPos, -1);
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATLaneName, lc.GroupName);

                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        HRLog.Log.Error(ex);
                        return false;
                    }
                }

                return true;
            }
        } // SaveALaneGroupConfiguration


        /// <summary>
        /// Replaces the import's group assignments by deleting and then inserting. The result of
        /// the delete is ignored, and the return value reflects only the insert for importId.
        /// </summary>
        public bool SaveLaneGroupConfiguration(
            int projectId,
            int importId,
            List<LaneGroupConfiguration> llgc)
        {
            bool bRtn = false;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    // Delete the lane configurations for the project
                    DeleteLaneGroupConfiguration(projectId, importId);
                    bool saved = SaveALaneGroupConfiguration(projectId, importId,llgc);
                    if (saved)
                    {
                        // Seeds ImportId 0 only when the project has no default group rows yet.
                        // When importId is 0, the rows just inserted satisfy the check, so nothing
                        // is duplicated.
                        if (SQLiteHelper.GetResults(   // Save project range also. Only first time.
                           String.Format("SELECT * FROM LaneConfiguration WHERE ProjectId = {0} and ImportId={1} and StopPos < 0",
                           projectId, 0)).Rows.Count == 0)
                        {
                            SaveALaneGroupConfiguration(projectId, 0, llgc);
                        }
                    }
                    bRtn = saved;
                }
            }
            catch (Exception ex)
            {
                string.Format("SQLiteDal.SaveLaneGroupConfiguration: Exception'{0}' trace={1}",
                   ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            return bRtn;
        } // SaveLaneGroupConfiguration

        /// <summary>
        /// Reads lane groups from the LaneGroups table for the import, falling back to ImportId 0
        /// when it has none. Each row is turned into a LaneGroup by its own constructor, which
        /// receives isSpeedLane and the row. On an exception it returns an empty list.
        /// </summary>
        public List<LaneGroup> GetLaneGroups(int projectId, int importId,bool isSpeedLane)
        {
            List<LaneGroup> llg = new List<LaneGroup>();
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    DataTable thisresults = SQLiteHelper.GetResults(
                        String.Format("SELECT * FROM LaneGroups WHERE ProjectId = {0} and ImportId={1}",
                        projectId, importId));
                    if (thisresults.Rows.Count == 0)
                    {
                        thisresults = SQLiteHelper.GetResults(
                            String.Format("SELECT * FROM LaneGroups WHERE ProjectId = {0} and ImportId={1}",
                            projectId, 0));
                    }
                    List<LaneGroup> llgOut = new List<LaneGroup>();
                    // A null table yields an empty list, and an empty one also yields no groups.
                    if (thisresults != null)
                    {
                        foreach (DataRow dr in thisresults.Rows)
                        {
                            LaneGroup lg = new LaneGroup(isSpeedLane,dr);
                            llgOut.Add(lg);
                        }
                    }
                    llg = llgOut;
                }
            }
            catch (Exception ex)
            {
                string.Format("SQLiteDal.GetLaneGroups: Exception'{0}' trace={1}",
                   ex.Message, ex.StackTrace);
                HRLog.Log.Error(ex);
            }
            return llg;
        } // GetLaneGroups

        /// <summary>
        /// Removes every LaneGroups row for the project and import. Returns false if the delete
        /// throws.
        /// </summary>
        private bool DeleteLaneGroups(int projectId, int importId)
        {
            using (HRLog.Log.InfoCall())
            {
                SQLiteCommand cmd = new SQLiteCommand(_connection);
                cmd.CommandText = string.Format("Delete from LaneGroups where ProjectId = {0} and ImportId = {1}", projectId, importId);
                cmd.CommandType = CommandType.Text;

                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    HRLog.Log.Error(ex);
                    return false;
                }
                return true;
            }
        } // DeleteLaneGroups

        /// <summary>
        /// Saves all the lane configurations to the database for a project and import.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="importId"></param>
        /// <param name="llg"></param>
        /// <returns></returns>
        public bool SaveLaneGroups(
            int projectId,
            int importId,
            List<LaneGroup> llg)
        {
            // Deletes the import's groups and then inserts the new list, ignoring the result of
            // the delete. Unlike the range and group-assignment saves, it does not seed ImportId
            // 0, so GetLaneGroups falls back only to groups saved with importId 0 directly.
            using (HRLog.Log.InfoCall())
            {
                DeleteLaneGroups(projectId, importId);

                SQLiteCommand cmd = new SQLiteCommand(_connection);
                cmd.CommandText = "INSERT INTO LaneGroups (ProjectId, ImportId, LaneGroupNo, LaneGroupName, Lanes) VALUES " +
                    "(@ProjectId, @ImportId, @LaneGroupNo, @LaneGroupName, @Lanes)";
                cmd.CommandType = CommandType.Text;
                // The project and import parameters are shared by every inserted group, so they
                // are added once before the loop.
                cmd.Parameters.AddWithValue(CodeStrings.HARD_ATProjectId, projectId);
                cmd.Parameters.AddWithValue(CodeStrings.HARD_ATImportId, importId);
                foreach (LaneGroup lg in llg)
                {
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATLaneGroupNo, lg.GroupNumber);
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATLaneGroupName, lg.GroupName);
                    cmd.Parameters.AddWithValue(CodeStrings.HARD_ATLanes, lg.Lanes);

                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        HRLog.Log.Error(ex);
                        // Stops at the first failed insert. The old groups are already deleted,
                        // and groups inserted before the failure remain.
                        return false;
                    }
                }

                return true;
            }
        } // SaveLaneGroups
    }
}
