/*
 * Wraps one generated report, which is a DevExpress XtraReport, a BigGrid or a SpeederPage, with
 * its project and name, and writes it out as CSV. The XtraReport field is NonSerialized, so a
 * deserialized container has none and export falls through to the grid or speeder page.
 */
namespace BelsaRio.StatsAnalyzer.Models.Reports
{
    using DevExpress.XtraReports.UI;
    using System;
    using System.IO;
    using BelsaRio.Models.Configuration;
    using BelsaRio.Models.Reports;

    [Serializable]
    public class XtraReportContainer
    {
        [NonSerialized]
        private readonly XtraReport _theXtraReport;
        private readonly BigGrid _theBigGrid;
        private readonly ProjectModel _project;
        private string _reportName;
        private SpeederPage _speederPage;

        public XtraReport TheXtraReport
        {
            get { return _theXtraReport; }
        }

        public BigGrid TheBigGrid
        {
            get { return _theBigGrid; }
        }

        public ProjectModel Project
        {
            get { return _project; }
        }

        public string ReportName
        {
            get { return _reportName; }
            set { _reportName = value; }
        }

        public SpeederPage TheSpeederPage
        {
            get { return _speederPage; }
            set { _speederPage = value; }
        }

        /// <summary>
        /// Sources are tried in a fixed order (XtraReport, then BigGrid, then SpeederPage); only
        /// the first non-null one is exported, and if all are null no file is written.
        /// </summary>
        public void ExportToCsv(string directoryName, string reportName)
        {
            // Joined with a backslash, so "C:\out" and "Daily" give "C:\out\Daily.csv".
            var fileName = directoryName + "\\" + reportName + ".csv";
            var csvData = string.Empty;

            if (_theXtraReport != null)
            {
                var ms = new MemoryStream();
                _theXtraReport.ExportToCsv(ms);
                // An empty export produces no file rather than an empty one.
                if (ms.Length > 0)
                {
                    ms.Seek(0, SeekOrigin.Begin);
                    var buffer = new byte[ms.Length];
                    ms.Read(buffer, 0, (int)ms.Length);
                    File.WriteAllBytes(fileName, buffer);
                }
            }
            else if (_theBigGrid != null)
            {
                csvData = _theBigGrid.ToCsv();
            }
            else if (_speederPage != null)
            {
                csvData = _speederPage.ToCsv();
            }
            // csvData stays empty after the XtraReport branch, so that path never writes twice; an
            // empty grid or page CSV also writes nothing.
            if (csvData.Length > 0)
            {
                File.WriteAllText(fileName, csvData);
            }
        }

        public XtraReportContainer(XtraReport xtraReport, BigGrid bigGrid, ProjectModel project)
        {
            _theXtraReport = xtraReport;
            _theBigGrid = bigGrid;
            _project = project;
            _reportName = string.Empty;
            _speederPage = null;
        }
    }
}
