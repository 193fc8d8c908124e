/*
 * Routes print-preview commands either to export callbacks or to the print dialog. The caller
 * assigns any of the four export delegates and calls SetCurrentReport before commands arrive. For
 * an export command whose delegate is set, HandleCommand builds and creates the per-project output
 * folder, then passes its path to that delegate. Export commands without a delegate fall through
 * with handled left as it was, so the preview's default handling can run.
 */
using System;
using System.IO;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Models.Reports;

namespace BelsaRio.StatsAnalyzer.Components
{
    public class ExportCommandHandler : ICommandHandler
    {
        /// <summary>
        /// Must be set through SetCurrentReport before any export or PrintDirect command, since
        /// both read it.
        /// </summary>
        XtraReportContainer _currentReport;
        string _outputDirectory;

        /// <summary>
        /// Each export delegate receives the project's output directory path, and leaving one null
        /// lets that export command fall through unhandled.
        /// </summary>
        public Action<string> ExportToXls;
        public Action<string> ExportToXlsx;
        public Action<string> ExportToPdf;
        public Action<string> ExportToCsv;

        public ExportCommandHandler()
        {
            ExportToXls = null;
            ExportToXlsx = null;
            ExportToPdf = null;
            ExportToCsv = null;
        }

        public void SetCurrentReport(XtraReportContainer currentReport)
        {
            _currentReport = currentReport;
        }

        public virtual void HandleCommand(PrintingSystemCommand command, object[] args, IPrintControl printControl, ref bool handled)
        {
            // Always true here, but a subclass can override CanHandleCommand to refuse a command,
            // which returns without touching handled.
            if (!CanHandleCommand(command, printControl))
                return;

            switch (command)
            {
                case PrintingSystemCommand.ExportXls:
                    if (ExportToXls != null)
                    {
                        CheckOutputDirectory();
                        ExportToXls?.Invoke(_outputDirectory);
                        handled = true;
                        return;
                    }
                    // Reached when no delegate is assigned, and handled keeps its incoming value
                    // rather than being set to false.
                    break;
                case PrintingSystemCommand.ExportXlsx:
                    if (ExportToXlsx != null)
                    {
                        CheckOutputDirectory();
                        ExportToXlsx?.Invoke(_outputDirectory);
                        handled = true;
                        return;
                    }
                    break;
                case PrintingSystemCommand.ExportPdf:
                    if (ExportToPdf != null)
                    {
                        CheckOutputDirectory();
                        ExportToPdf?.Invoke(_outputDirectory);
                        handled = true;
                        return;
                    }
                    break;
                case PrintingSystemCommand.ExportCsv:
                    if (ExportToCsv != null)
                    {
                        CheckOutputDirectory();
                        ExportToCsv?.Invoke(_outputDirectory);
                        handled = true;
                        return;
                    }
                    break;
                case PrintingSystemCommand.PrintDirect:
                    _currentReport.TheXtraReport.PrintDialog(); // shows the system's print dialog to let user select a printer
                    handled = true;
                    return;
                default:
                    handled = false;
                    break;
            }
        }

        void CheckOutputDirectory()
        {
            try
            {
                // For example, a DataDir of C:\Stats and project Sales give C:\Stats\Sales. If
                // anything here throws, the exception is swallowed and _outputDirectory keeps its
                // previous value, which the export delegate then receives.
                _outputDirectory = $@"{StatsAnalyzerConfig.DataDir}\{_currentReport.Project.Name}";
                if(!Directory.Exists(_outputDirectory))
                    Directory.CreateDirectory(_outputDirectory);
            }
            catch (Exception)
            {
            }
        }

        public virtual bool CanHandleCommand(PrintingSystemCommand command, IPrintControl printControl)
        {
            return true;
        }
    }
}
