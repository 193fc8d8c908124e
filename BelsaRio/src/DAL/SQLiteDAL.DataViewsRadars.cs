/*
 * Reads and writes the SQLite tables StatsInfo, DataViews, AssociatedRadars and RemoteRadars over
 * the partial class's shared connection and SQLiteHelper. Each SQL statement is built with
 * String.Format, and text values pass through EscapeSqlText first. Most methods catch every
 * exception, log it through HRLog, and then return a fallback: an empty list or table, a default
 * view, an empty string, or false. Write methods return true only when at least one row changed.
 * The insert-or-update methods look for an existing row first, then call the matching insert or
 * update method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using TracerX;
using BelsaRio.Core;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using static BelsaRio.StatsAnalyzer.Internationalization.CodeStrings;

namespace BelsaRio.DAL
{
	public partial class SQLiteDAL : IDisposable
	{
		/// <summary>
		/// Doubles each single quote so the value fits inside a '...' SQL literal, e.g. O'Brien
		/// becomes O''Brien. Null stays null, and String.Format writes it as an empty string, so
		/// the column gets empty text rather than NULL.
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Runs an arbitrary SELECT and maps each row to a StatsInfo by column name. The first
		/// parse failure ends the loop, and the rows gathered before it are still returned, so the
		/// result can be partial as well as empty.
		/// </summary>
		private List<StatsInfo> GetStatsInfoFromQuery(string query)
		{
			SQLiteDataReader reader;
			StatsInfo info;
			List<StatsInfo> statslist;
			// Cutoff for the date filter at the end of the loop.
			DateTime baseDate = new DateTime(1970, 1, 1);
			statslist = new List<StatsInfo>();
			try
			{
				SQLiteCommand cmd;

				cmd = new SQLiteCommand(query, _connection);
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					info = new StatsInfo();
					// Each column is read as text and parsed back, and a NULL column leaves the
					// StatsInfo property at its constructed value. DateTime.Parse and double.Parse
					// below use the current culture.
					if (reader[HARD_DataId] != DBNull.Value) { info.DataId = int.Parse(reader[HARD_DataId].ToString()); }
					if (reader[HARD_ProjectId] != DBNull.Value) { info.ProjectId = int.Parse(reader[HARD_ProjectId].ToString()); }
					if (reader[HARD_DataFileName] != DBNull.Value) { info.DataFileName = reader[HARD_DataFileName].ToString(); }
					if (reader[HARD_ImportTime] != DBNull.Value) { info.ImportTime = DateTime.Parse(reader[HARD_ImportTime].ToString()); }
					if (reader[HARD_NumDataRowsInFile] != DBNull.Value) { info.NumDataRowsInFile = int.Parse(reader[HARD_NumDataRowsInFile].ToString()); }
					if (reader[HARD_DataStartTime] != DBNull.Value) { info.DataStartTime = DateTime.Parse(reader[HARD_DataStartTime].ToString()); }
					if (reader[HARD_DataEndTime] != DBNull.Value) { info.DataEndTime = DateTime.Parse(reader[HARD_DataEndTime].ToString()); }
					if (reader[HARD_ImportNotes] != DBNull.Value) { info.ImportNotes = reader[HARD_ImportNotes].ToString(); }
					if (reader[HARD_NumBins] != DBNull.Value) { info.NumBins = int.Parse(reader[HARD_NumBins].ToString()); }
					if (reader[HARD_BinIntervals] != DBNull.Value) { info.BinIntervals = int.Parse(reader[HARD_BinIntervals].ToString()); }
					if (reader[HARD_DatasetName] != DBNull.Value) { info.DatasetName = reader[HARD_DatasetName].ToString(); }
					if (reader[HARD_Units] != DBNull.Value) { info.Units = reader[HARD_Units].ToString(); }
					if (reader[HARD_Dir] != DBNull.Value) { info.Dir = (TARGET_DIRECTION)int.Parse(reader[HARD_Dir].ToString()); }
					// The parsed int is narrowed to byte before the enum cast, so only its low
					// eight bits are kept in an unchecked context, e.g. 257 becomes 1.
					if (reader[HARD_RecType] != DBNull.Value) { info.RecType = (FLASH_STORAGE_RECORD)(byte)int.Parse(reader[HARD_RecType].ToString()); }
					if (reader[HARD_ExportFile] != DBNull.Value) { info.ExportFile = reader[HARD_ExportFile].ToString(); }
					if (reader[HARD_Lat] != DBNull.Value) {
						string lat; lat = reader[HARD_Lat].ToString();
						// An empty-string latitude is stored as 0 instead of being parsed, which
						// would throw. The same applies to longitude below.
						info.Lat = 0;
						if (lat.Length > 0) { info.Lat = double.Parse(lat); }
					}
					if (reader[HARD_Lon] != DBNull.Value)
					{
						string lon; lon = reader[HARD_Lon].ToString();
						info.Lon = 0;
						if (lon.Length > 0) { info.Lon = double.Parse(lon); }
					}
					if (reader[HARD_ImageId] != DBNull.Value) { info.ImageId = int.Parse(reader[HARD_ImageId].ToString()); }
					if (reader[HARD_RadarId] != DBNull.Value) { info.RadarId = reader[HARD_RadarId].ToString(); }

					// A row whose Units column is NULL leaves Units unset and skips this
					// mapping.
					if (info.Units != null && info.Units.Equals(HARD_KPH))
					{
						info.Units = HARD_KMPH;
					}
					// Both dates must be strictly after 1970-01-01 00:00:00, so a row starting
					// exactly at that instant is dropped. A row whose date column was NULL is
					// dropped too, unless StatsInfo's own initial value is later than 1970.
					if (info.DataStartTime > baseDate && info.DataEndTime > baseDate)
						statslist.Add(info);
				}
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.GetStatsInfoFromQuery: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return statslist;
		}
	
		/// <summary>
		/// Sets ExportFile on the single StatsInfo row found by project and data id. It returns
		/// false both when no row matches (0 rows) and when the statement throws (rows stays -1).
		/// </summary>
		public bool SaveExportFileNameInStatsInfo(int projid, int dataid, string filename)
		{
			int rows; rows = -1;
			try
			{
				rows = SQLiteHelper.RunNonQuery(String.Format("UPDATE StatsInfo SET ExportFile='{0}' WHERE ProjectId='{1}' AND DataId='{2}'", EscapeSqlText(filename), projid, dataid));
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.GetStatsInfoFromQuery: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}
		/// <summary>
		/// Unlike the other writers, this escapes quotes inline. A null importNotes makes Replace
		/// throw, the catch logs it, and the method returns false. The match is on DataId alone.
		/// </summary>
		public bool UpdateImportNotes(int dataid, string importNotes)
		{
			int rows; rows = -1;
			try
			{
				importNotes = importNotes.Replace("'", "''");
				rows = SQLiteHelper.RunNonQuery(String.Format("UPDATE StatsInfo SET ImportNotes='{0}' WHERE DataId='{1}'", importNotes, dataid));
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.UpdateImportNotes: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}
		/// <summary>
		/// Renames every StatsInfo row with this DataId. The result is true when at least one row
		/// was updated.
		/// </summary>
		public bool UpdateDatasetName(int dataid, String newName)
		{
			int rows; rows = -1;
			try
			{
				rows = SQLiteHelper.RunNonQuery(String.Format("UPDATE StatsInfo SET DatasetName='{0}' WHERE DataId='{1}'", EscapeSqlText(newName), dataid));
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.UpdateDatasetNanme: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}

		// Descr: gets "working" data views for a project
		// Result: List<HRDataView>
		public List<HRDataView> DataViewsForProject(int projectID, out string errorString)
		{

			// Fills one HRDataView per DataViews row of the project. On an exception, errorString
			// gets the message and stack trace, and the views read so far are still returned.
			SQLiteDataReader reader;
			List<HRDataView> vws = new List<HRDataView>();
			errorString = string.Empty;
			try
			{
				SQLiteCommand cmd;

				cmd = new SQLiteCommand(String.Format("SELECT * FROM DataViews WHERE ProjId='{0}'", projectID), _connection);
				reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					var vw = DataViewFromReader(reader);
					vws.Add(vw);
				}
			}
			catch (Exception ex)
			{
				errorString = string.Format("SQLiteDal.DataViewsForProject: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return vws;
		}

		// Descr: gets working dataview for a project and intending to load settings
		public HRDataView DataViewForProject(int projectID, int viewID, out string errorString)
		{
			// Starts with a freshly constructed HRDataView, so a missing row and a failed query
			// both return that default object. Only errorString tells the two cases apart.
			SQLiteDataReader reader;
			HRDataView dataview = new HRDataView();
			errorString = string.Empty;
			try
			{
				SQLiteCommand cmd;

				cmd = new SQLiteCommand(String.Format("SELECT * FROM DataViews WHERE ProjId='{0}' and Id = '{1}'", projectID, viewID), _connection);
				reader = cmd.ExecuteReader();
				if (reader.Read())
				{
					dataview = DataViewFromReader(reader);
				}
			}
			catch (Exception ex)
			{
				errorString = string.Format("SQLiteDal.DataViewsForProject: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return dataview;
		}
		/// <summary>
		/// Shared row mapper for both data-view readers. It reads the current row only and does not
		/// advance the reader. StartDate and EndDate are parsed from the text written by
		/// InsertDataView and UpdateDataView.
		/// </summary>
		public HRDataView DataViewFromReader(SQLiteDataReader reader){
			HRDataView info = new HRDataView();

			if (reader[HARD_Id] != DBNull.Value) { info.DataViewId = int.Parse(reader[HARD_Id].ToString()); }
			if (reader[HARD_ProjId] != DBNull.Value) { info.ProjectId = int.Parse(reader[HARD_ProjId].ToString()); }
			if (reader[HARD_CapitalName] != DBNull.Value) { info.Name = reader[HARD_CapitalName].ToString(); }
			if (reader[HARD_StartDate] != DBNull.Value) { info.StartDate = DateTime.Parse(reader[HARD_StartDate].ToString()); }
			if (reader[HARD_EndDate] != DBNull.Value) { info.EndDate = DateTime.Parse(reader[HARD_EndDate].ToString()); }
			if (reader[HARD_Comment] != DBNull.Value) { info.Comment = reader[HARD_Comment].ToString(); }
			if (reader[HARD_ExportFile] != DBNull.Value) { info.ExportFile = reader[HARD_ExportFile].ToString(); }
			return info;
		}
		/// <summary>
		/// Returns the stored export file name, or an empty string when the query throws. The cast
		/// of the scalar result is inside the try, so a failure there also ends in an empty string.
		/// </summary>
		public string GetExportFileNameInDataViews(int projid, int id)
		{
			string ef; ef = string.Empty;
			try
			{
				ef = (string)SQLiteHelper.RunScaler(String.Format("SELECT ExportFile FROM DataViews WHERE ProjId='{0}' AND Id='{1}'", projid, id));
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.GetExportFileNameInDataViews: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return ef;
		}
		/// <summary>
		/// Writes the export file name into the matching data view row. It returns false when no
		/// row matches the project and id pair, or when the update fails.
		/// </summary>
		public bool SaveExportFileNameInDataViews(int projid, int id, string filename)
		{
			int rows; rows = -1;
			try
			{
				rows = SQLiteHelper.RunNonQuery(String.Format("UPDATE DataViews SET ExportFile='{0}' WHERE ProjId='{1}' AND Id='{2}'", EscapeSqlText(filename), projid, id));
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.SaveExportFileNameInDataViews: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}
		/// <summary>
		/// Deletes the view only when both the id and the project match. A view id that belongs to
		/// another project deletes nothing and returns false.
		/// </summary>
		public bool DeleteDataViewRow(int projectID, int id)
		{
			int rows; rows = -1;
			try
			{
				rows = SQLiteHelper.RunNonQuery(String.Format("DELETE FROM DataViews WHERE Id='{0}' AND ProjId='{1}'", id, projectID));
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.DeleteDataViewRow: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}
		/// <summary>
		/// Removes the whole DataViews table, not just its rows. Later reads of data views then
		/// fail and fall back to their empty results.
		/// </summary>
		public bool DropDataView()
		{
			int rows; rows = -1;
			try
			{
				rows = SQLiteHelper.RunNonQuery("DROP TABLE DataViews");
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.DropDataView: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}


		/// <summary>
		/// Id is not supplied, so the new row's Id comes from the table. Dates are written in the
		/// invariant culture as "yyyy-MM-dd HH:mm:ss", e.g. 2021-03-04 05:06:07, so the text sorts
		/// and parses the same on any machine.
		/// </summary>
		public bool InsertDataView(int ProjId, string Name, DateTime StartDate, DateTime EndDate, string Comment)
		{
			int rows; rows = -1;
			using (HRLog.Log.InfoCall())
			{
				try
				{
					rows = SQLiteHelper.RunNonQuery(String.Format("INSERT into DataViews (ProjId, Name, StartDate, EndDate, Comment) VALUES ('{0}', '{1}', '{2}', '{3}', '{4}')",
						ProjId, EscapeSqlText(Name), StartDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), EndDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), EscapeSqlText(Comment)));
				}
				catch (Exception ex)
				{
					String msg = String.Format("SQLiteDal.InsertDataView: Exception'{0}' trace={1}",
						ex.Message, ex.StackTrace);
					HRLog.Log.Error(ex);
				}
			}
			return (rows > 0);
		}


		/// <summary>
		/// Matches on ID alone and also rewrites ProjId, so this call can move a view to a
		/// different project. It uses the same date format as InsertDataView.
		/// </summary>
		public bool UpdateDataView(int ProjId, string Name, DateTime StartDate, DateTime EndDate, string Comment, int id)
		{
			int rows; rows = -1;
			using (HRLog.Log.InfoCall())
			{
				try
				{
					rows = SQLiteHelper.RunNonQuery(String.Format("Update DataViews Set ProjId = '{0}', Name = '{1}', StartDate= '{2}', EndDate= '{3}', Comment= '{4}' where ID= '{5}'",
						ProjId, EscapeSqlText(Name), StartDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), EndDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), EscapeSqlText(Comment), id));
				}
				catch (Exception ex)
				{
					String msg = String.Format("SQLiteDal.UpdateDataView: Exception'{0}' trace={1}",
						ex.Message, ex.StackTrace);
					HRLog.Log.Error(ex);
				}
			}
			return (rows > 0);
		}


		/// <summary>
		/// Chooses update or insert by looking at the view that DataViewForProject returns. When no
		/// row exists, that is a freshly constructed HRDataView, so the choice depends on that
		/// object's default DataViewId. The insert path ignores id, and the new row gets its own
		/// Id.
		/// </summary>
		public bool InsertOrUpdatetDataView(int ProjId, string Name, DateTime StartDate, DateTime EndDate, string Comment, int id)
		{
			string errorString;
			using (HRLog.Log.InfoCall())
			{
				var vw = DataViewForProject(ProjId, id, out errorString);

				if (vw.DataViewId >= 0)
				{
					return this.UpdateDataView(ProjId, Name, StartDate, EndDate, Comment, id);
				}
				else
				{
					return InsertDataView(ProjId, Name, StartDate, EndDate, Comment);
				}
			}
		}


		/// <summary>
		/// The project id is compared unquoted here, unlike the quoted comparisons elsewhere. On
		/// failure the method returns an empty DataTable with no columns.
		/// </summary>
		public DataTable AssociatedRadars(int projectID)
		{
			DataTable tbl = new DataTable();
			try
			{
				using (HRLog.Log.InfoCall())
				{
					tbl = SQLiteHelper.GetResults(String.Format("Select * from AssociatedRadars where ProjId = {0}", projectID));
				}
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.AssociatedRadars: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return tbl;
		}

		/// <summary>
		/// Inserts a radar link for the project, with text fields escaped. The new row's Id is not
		/// set by this call.
		/// </summary>
		public bool InsertAssociatedRadar(int projectId, string portName, string SId, int RemoteID, int Options)
		{
			int rows; rows = -1;
			using (HRLog.Log.InfoCall())
			{
				try
				{
					rows = SQLiteHelper.RunNonQuery(String.Format("INSERT into AssociatedRadars (ProjId, PortName, SId, RemoteId, Options) VALUES ('{0}', '{1}', '{2}', '{3}', '{4}')",
						 projectId, EscapeSqlText(portName), EscapeSqlText(SId), RemoteID, Options));
				}
				catch (Exception ex)
				{
					String msg = String.Format("SQLiteDal.InsertAssociatedRadar: Exception'{0}' trace={1}",
						ex.Message, ex.StackTrace);
					HRLog.Log.Error(ex);
				}
			}
			return (rows > 0);
		}
		/// <summary>
		/// Matches on the entry's Id alone, so this call can also change the entry's project.
		/// </summary>
		public bool UpdateAssociatedRadar(int projectId, string portName, string SId, int RemoteID, int Options, int associatedRadarEntryid)
		{
			int rows; rows = -1;
			using (HRLog.Log.InfoCall())
			{
				try
				{
					rows = SQLiteHelper.RunNonQuery(String.Format("UPDATE AssociatedRadars SET ProjId='{0}',  PortName='{1}', SId='{2}', RemoteId='{3}', Options='{4}' WHERE Id='{5}'",
						projectId, EscapeSqlText(portName), EscapeSqlText(SId), RemoteID, Options, associatedRadarEntryid));
				}
				catch (Exception ex)
				{
					String msg = String.Format("SQLiteDal.UpdateAssociatedRadar: Exception'{0}' trace={1}",
						ex.Message, ex.StackTrace);
					HRLog.Log.Error(ex);
				}
			}
			return (rows > 0);
		}
		/// <summary>
		/// The count query and its conversion sit outside any try, so an exception from them is not
		/// caught here and reaches the caller. A count of 0 inserts a new row with a new Id. Any
		/// other count updates the row with associatedRadarEntryid.
		/// </summary>
		public bool InsertOrUpdateAssociatedRadar(int projectId, string portName, string SId, int RemoteID, int Options, int associatedRadarEntryid)
		{
			using (HRLog.Log.InfoCall())
			{
				if (Convert.ToInt32(SQLiteHelper.RunScaler(String.Format("Select count(*) from AssociatedRadars where Id={0}", associatedRadarEntryid))) == 0)
				{
					return this.InsertAssociatedRadar(projectId, portName, SId, RemoteID, Options);
				}
				else
				{
					return UpdateAssociatedRadar(projectId, portName, SId, RemoteID, Options, associatedRadarEntryid);
				}
			}
		}

		/// <summary>
		/// Drops the entire AssociatedRadars table.
		/// </summary>
		public bool DropAssociatedRadar()
		{
			int rows; rows = -1;
			try
			{
				using (HRLog.Log.InfoCall())
				{
					rows = SQLiteHelper.RunNonQuery("DROP TABLE AssociatedRadars");
				}
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.UpdateAssociatedRadar: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}


		/// <summary>
		/// Returns every RemoteRadars row. This getter has no exception handling, so any failure
		/// from SQLiteHelper reaches the caller.
		/// </summary>
		public DataTable RemoteRadars
		{
			get {
				DataTable retTable;
				retTable = SQLiteHelper.GetResults("select * from RemoteRadars");
				return retTable;
		}
		}
		/// <summary>
		/// Drops the entire RemoteRadars table.
		/// </summary>
		public bool DropRemoteRadars()
		{
			int rows; rows = -1;
			try
			{
				using (HRLog.Log.InfoCall())
				{
					rows = SQLiteHelper.RunNonQuery("DROP TABLE RemoteRadars");
				}
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.DropRemoteRadars: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}
		/// <summary>
		/// Port, Timeout and VideoPort are written as quoted text literals. Only LocationName and
		/// IPaddr are escaped, because the other values are integers.
		/// </summary>
		public bool InsertRemoteRadars(string LocationName, string IPaddr, int Port, int Timeout, int VideoPort)
		{
			int rows; rows = -1;
			try
			{
				using (HRLog.Log.InfoCall())
				{
					rows = SQLiteHelper.RunNonQuery(String.Format("INSERT into RemoteRadars (LocationName, IPaddr, Port, Timeout, VideoPort) VALUES ('{0}', '{1}', '{2}', '{3}', '{4}')",
						EscapeSqlText(LocationName), EscapeSqlText(IPaddr), Port, Timeout, VideoPort));
				}
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.InsertRemoteRadars: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}
		/// <summary>
		/// Updates the remote radar row chosen by radarId. It returns false when no row has that
		/// Id.
		/// </summary>
		public bool UpdateRemoteRadars(string LocationName, string IPaddr, int Port, int Timeout, int VideoPort, int radarId)
		{
			int rows; rows = -1;
			try
			{
				using (HRLog.Log.InfoCall())
				{
					rows = SQLiteHelper.RunNonQuery(String.Format("UPDATE RemoteRadars SET LocationName='{0}',  IPaddr='{1}', Port='{2}', Timeout='{3}', VideoPort='{4}' WHERE Id='{5}'",
						EscapeSqlText(LocationName), EscapeSqlText(IPaddr), Port, Timeout, VideoPort, radarId));
				}
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.UpdateRemoteRadars: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}
		/// <summary>
		/// When the existence check succeeds, the method returns straight from one of the branches.
		/// ret stays false and is returned only after an exception has been caught and logged.
		/// </summary>
		public Boolean InsertOrUpdateRemoteRadars(string LocationName, string IPaddr, int Port, int Timeout, int VideoPort, int radarId)
		{
			Boolean ret; ret = false;
			try
			{
				using (HRLog.Log.InfoCall())
				{
					if (Convert.ToInt32(SQLiteHelper.RunScaler(String.Format("Select count(*) from RemoteRadars where Id={0}", radarId))) == 0)
					{
						return this.InsertRemoteRadars(LocationName, IPaddr, Port, Timeout, VideoPort );
					}
					else
					{
						 return UpdateRemoteRadars(LocationName, IPaddr, Port, Timeout, VideoPort, radarId);
					}
					
				}
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.InsertOrUpdateRemoteRadars: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (ret);
		}


		/// <summary>
		/// Deletes the remote radar row chosen by Id. It returns false when no row had that Id, or
		/// when the delete threw.
		/// </summary>
		public bool DeleteRemoteRadarRow(int id)
		{
			int rows; rows = -1;
			try
			{
				using (HRLog.Log.InfoCall())
				{
					rows = SQLiteHelper.RunNonQuery(String.Format("DELETE FROM RemoteRadars WHERE Id='{0}'", id));
				}
			}
			catch (Exception ex)
			{
				String msg = String.Format("SQLiteDal.DeleteRemoteRadarRow: Exception'{0}' trace={1}",
					ex.Message, ex.StackTrace);
				HRLog.Log.Error(ex);
			}
			return (rows > 0);
		}


	}//EndClass
}//EndNamespace
