using System;


using DevExpress.XtraEditors;

using System.Data.SQLite;

using System.IO;

namespace BelsaRio.StatsAnalyzer.Data
{
    /// <summary>
    /// Static helpers for the database location stored in settings.
    /// </summary>
    public static class DatabaseUtilities
    {
        /// <summary>
        /// Update the stored settings path. This path is used to open the database.
        /// </summary>
        /// <param name="newLocation">Folder location where database will be located (folder must exist), including file name of database.</param>
        /// <returns>true indicates successful operation, false indicates the destination folder did not exist and the move failed.</returns>
        public static bool MoveDatabaseLocation(String newLocation)
        {
            ///////////////////////////////////////////////////////////////////////
            //  Calling this method performs two operations:                     //
            //  First, it checks that the new path (folder) exists.              //
            //  Second, it writes a new setting containing the path to the       //
            //  database.                                                        //
            ///////////////////////////////////////////////////////////////////////

            String directoryPath = Path.GetDirectoryName(newLocation);
            // Path.GetDirectoryName gives null or empty for a bare file name or a root path, so
            // those inputs are rejected as well as folders that do not exist.
            if ((String.IsNullOrEmpty(directoryPath) == true) || (Directory.Exists(directoryPath) == false))
                return false;

            // Only the stored setting changes; no database file is copied or created here, so the
            // new location is used the next time the database is opened.
            DbSettings.Default.UpdateSetting("SqliteDbConnectionString", newLocation);

            return true;
        }

    }
}
