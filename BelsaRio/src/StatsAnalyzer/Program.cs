/*
 * Starts the skinned Windows Forms stats analyzer and reads the command line for existing paths
 * containing ".dat" and the exact flags cfgtool, oem=rms and movedb. It then either opens the
 * dashboard itself or hands the files to a window that is already open. That window is found by
 * its exact caption. When it exists and files were given, it is restored, brought to the front and
 * sent one WM_DOWNLOAD_DATA message per file, carrying the ANSI path. Without files, a new
 * dashboard starts even if such a window is open.
 */
using DevExpress.Skins;
using System;
using System.Reflection;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    internal static class Program
    {
        /// <summary>
        /// This function needs to be run before any dependant classes are called. (i.e. Main() method or before the app starts in design mode (referenced code must be explicit).
        /// </summary>
        private static void InitializeApplicationDependancies()
        {
            // Form skinning is switched on here, and the default skin name then applies to every
            // control that uses the default look and feel.
            SkinManager.EnableFormSkins();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Office 2016 Colorful";
        }

        private static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
        }

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The skin must be set before any form is built.
            InitializeApplicationDependancies();

            List<String> _files_to_import = new List<String>();
            String _process_name = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
            // Returns IntPtr.Zero when no top-level window has exactly this caption.
            IntPtr _mainwndPtr = NativeMethods.FindWindow(null, "Fenbedex Radar Stats Analyzer Pro");
            bool _cfg_tool = false;
            bool _move_db = false;
            oemenum _oem = oemenum.none;
            string[] args = Environment.GetCommandLineArgs();
            // Element 0 is the executable path, so it is tested too. Contains matches anywhere in
            // the path, so "a.data" is also queued.
            foreach (string file in args)
            {
                if (File.Exists(file) && file.Contains(".dat")) { _files_to_import.Add(file); }
                if (file.CompareTo("cfgtool") == 0) { _cfg_tool = true; }
                if (file.CompareTo("oem=rms") == 0) { _oem = oemenum.rms; }
                if (file.CompareTo("movedb") == 0) { _move_db = true; }
            }
            if (_files_to_import.Count == 0)
            {
                Application.Run(new DashboardContainer(_cfg_tool, _oem, _move_db) { StartPosition = FormStartPosition.CenterScreen });
            }
            else
            {
                // No running window, so this process shows the dashboard and passes it the file
                // list.
                if (_mainwndPtr == IntPtr.Zero)
                {
                    Application.Run(new DashboardContainer(_cfg_tool, _oem, _move_db, _files_to_import) { StartPosition = FormStartPosition.CenterScreen });
                }
                else
                {
                    NativeMethods.ShowWindow(_mainwndPtr, NativeMethods.ShowWindowEnum.Restore);
                    NativeMethods.ShowWindow(_mainwndPtr, NativeMethods.ShowWindowEnum.Show);
                    NativeMethods.SetForegroundWindow(_mainwndPtr);
                    // The process name is used only as the caption of error boxes.
                    DownloadDataFile(_mainwndPtr, _process_name, _files_to_import);
                }
            }
        }

        private static void DownloadDataFile(IntPtr wndPtr, String windowTitle, List<String> filesToImport)
        {
            if (wndPtr == IntPtr.Zero)
            {
                MessageBox.Show(string.Format("No window found with the title {0}.", windowTitle), windowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            IntPtr ptrCopyData = IntPtr.Zero;

            try
            {
                foreach (string filename in filesToImport)
                {
                    NativeMethods.COPYDATASTRUCT cds;
                    cds = new NativeMethods.COPYDATASTRUCT();
                    cds.dwData = (IntPtr)2;
                    // Counts the path characters plus the terminating null of the ANSI copy. For
                    // example, "C:\a.dat" gives 8 + 1 = 9.
                    cds.cbData = filename.Length + 1;
                    cds.lpData = Marshal.StringToHGlobalAnsi(filename);
                    ptrCopyData = Marshal.AllocCoTaskMem(Marshal.SizeOf(cds));
                    Marshal.StructureToPtr(cds, ptrCopyData, false);
                    // SendMessage waits until the receiver has handled the message, so the memory
                    // is still valid while it reads it.
                    NativeMethods.SendMessage(wndPtr, NativeMethods.WM_DOWNLOAD_DATA, IntPtr.Zero, ptrCopyData);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), windowTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Frees the block allocated in the last loop pass.
                if (ptrCopyData != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(ptrCopyData);
                }
            }
        }
    }
}
