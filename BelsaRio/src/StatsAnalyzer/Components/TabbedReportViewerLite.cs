/*
 * Hosts one document viewer per report, each in its own tab, and routes every viewer's commands to
 * one shared ExportCommandHandler. The export delegates ignore which tab is selected and always
 * cover all reports. XLS, XLSX and PDF each go to a single file named after the project, while CSV
 * calls each report's own export. The handler learns the current report at construction and
 * whenever the selected tab changes, reading it from the page's Tag.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BelsaRio.StatsAnalyzer.Models.Reports;

namespace BelsaRio.StatsAnalyzer.Components
{
    /// <summary>
    /// Shows the exported reports of a project, one tab each. The viewers' export commands go to
    /// an ExportCommandHandler, which writes every report into one file in the project's folder
    /// under the data directory; print commands go to the report of the selected tab.
    /// </summary>
    public class TabbedReportViewerLite : Form
    {
        private readonly string _projectName;
        private readonly Dictionary<string, XtraReportContainer> _reports;
        private readonly ExportCommandHandler _commandHandler = new ExportCommandHandler();
        private readonly TabControl _tabControl = new TabControl { Dock = DockStyle.Fill };

        public TabbedReportViewerLite(string projectName, Dictionary<string, XtraReportContainer> reports)
        {
            _projectName = projectName;
            _reports = reports;
            Text = projectName;
            Size = new Size(1000, 900);
            // Each delegate receives a directory, and Exported turns it into one file path; e.g.
            // directory Out and project Site give Out/Site.xlsx.
            _commandHandler.ExportToXls = dir => Exported(ReportingTools.ExportToXls, dir, ".xls");
            _commandHandler.ExportToXlsx = dir => Exported(ReportingTools.ExportToXlsx, dir, ".xlsx");
            _commandHandler.ExportToPdf = dir => Exported(ReportingTools.ExportToPdf, dir, ".pdf");
            _commandHandler.ExportToCsv = dir =>
            {
                foreach (var report in _reports)
                    report.Value.ExportToCsv(dir, report.Key);
                MessageBox.Show(this, dir, Text);
            };
            foreach (var report in reports)
            {
                var viewer = new MyDocumentViewer { Dock = DockStyle.Fill, DocumentSource = report.Value.TheXtraReport };
                // A viewer without a printing system gets no handler, so its commands are not
                // routed here.
                viewer.PrintingSystem?.AddCommandHandler(_commandHandler);
                var page = new TabPage(report.Key) { Tag = report.Value };
                page.Controls.Add(viewer);
                _tabControl.TabPages.Add(page);
            }
            _tabControl.SelectedIndexChanged += (s, e) => SelectReport();
            Controls.Add(_tabControl);
            // Called once here so the handler has a current report before the user changes tabs.
            SelectReport();
        }

        private void SelectReport()
        {
            if (_tabControl.SelectedTab != null)
                _commandHandler.SetCurrentReport((XtraReportContainer)_tabControl.SelectedTab.Tag);
        }

        private void Exported(System.Action<string, Dictionary<string, XtraReportContainer>> export, string directory, string extension)
        {
            string fileName = Path.Combine(directory, _projectName + extension);
            export(fileName, _reports);
            MessageBox.Show(this, fileName, Text);
        }
    }
}
