/*
 * Turns a set of named report containers into one output file: an Excel workbook with one
 * worksheet per entry, or a single PDF of all their pages. Each method first renders every report
 * with CreateDocument, then exports or gathers the results. The Excel methods build a fresh
 * workbook and copy the first worksheet of each exported report into it, named after the
 * dictionary key. The three methods share no state. Any exception is logged with its stack trace
 * and not rethrown, so callers get no signal that the export failed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using BelsaRio.Core;
using BelsaRio.StatsAnalyzer.Models.Reports;

namespace BelsaRio.StatsAnalyzer.Components
{
    public class ReportingTools
    {

        /// <summary>
        /// Export report containers to an Excel file with each container added as a separate worksheet.
        /// </summary>
        public static void ExportToXls(string fileName, Dictionary<string, XtraReportContainer> reports)
        {
            try
            {
                // The same variable is reused for every report's stream; each stream stays open in
                // the intermediate dictionary until it is loaded below.
                MemoryStream ms;
                Dictionary<string, MemoryStream> intermediate = new Dictionary<string, MemoryStream>();
                foreach(KeyValuePair<string,XtraReportContainer> entry in reports)
                {
                    // Create streams to hold each report
                    ms = new MemoryStream();
                    entry.Value.TheXtraReport.CreateDocument(false);
                    entry.Value.TheXtraReport.ExportToXls(ms,
                        new DevExpress.XtraPrinting.XlsExportOptions { TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text	});

                    // Exporting leaves the position at the end of the stream, so it is rewound for
                    // LoadDocument to read from the start.
                    ms.Seek(0,SeekOrigin.Begin);

                    intermediate[entry.Key] = ms;
                }

                DevExpress.Spreadsheet.Workbook wb = new Workbook();
                wb = new Workbook();

                // Loop through the reports and insert each as a new worksheet
                Workbook workbook;
                // The index rises by one per report, so sheets appear in the order the dictionary
                // is enumerated.
                int indx = 0;
                foreach(KeyValuePair<string,MemoryStream> entry in intermediate)
                {
                    workbook = new Workbook();
                    workbook.LoadDocument(entry.Value, DocumentFormat.Xls);

                    // A 40-character key becomes its first 31 characters, and "Summary" (7) stays
                    // whole; keys that share their first 31 characters produce the same sheet
                    // name.
                    wb.Worksheets.Insert(indx, entry.Key.Substring(0,Math.Min(entry.Key.Length,31)));  // Truncate at 31 char as per MS rule
                    // Only the first worksheet of each exported report is copied into the target
                    // sheet.
                    wb.Worksheets[indx].CopyFrom(workbook.Worksheets[0]);
                    indx++;
                }

                wb.SaveDocument(fileName);
            }
            catch (Exception ex)
            {
                string msg = string.Format("ReportingTools.ExportToXls: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(msg);
            }


        }

        /// <summary>
        /// Export report containers to an Excel file with each container added as a separate worksheet.
        /// </summary>
        public static void ExportToXlsx(string fileName, Dictionary<string, XtraReportContainer> reports)
        {
            try
            {
                Dictionary<string, string> tempFiles = new Dictionary<string, string>();
                foreach (KeyValuePair<string, XtraReportContainer> entry in reports)
                {

                    // Create temporary files to hold each report
                    tempFiles[entry.Key] = Path.GetTempFileName();
                    entry.Value.TheXtraReport.CreateDocument(false);
                    entry.Value.TheXtraReport.ExportToXlsx(tempFiles[entry.Key],
                        new DevExpress.XtraPrinting.XlsxExportOptions { TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text });
                }

                DevExpress.Spreadsheet.Workbook wb = new Workbook();

                // Loop through the reports and insert each as a new worksheet
                Workbook sourceDoc;
                int indx = 0;
                foreach (KeyValuePair<string, XtraReportContainer> entry in reports)
                {
                    sourceDoc = new Workbook();
                    sourceDoc.LoadDocument(tempFiles[entry.Key]);
                    // The temporary file is removed once its content is loaded into sourceDoc.
                    File.Delete(tempFiles[entry.Key]);

                    wb.Worksheets.Insert(indx, entry.Key.Substring(0, Math.Min(entry.Key.Length, 31)));  // Truncate at 31 char as per MS rule
                    wb.Worksheets[indx].CopyFrom(sourceDoc.Worksheets[0]);
                    indx++;
                }

                wb.SaveDocument(fileName);
            }
            catch (Exception ex)
            {
                string msg = string.Format("ReportingTools.ExportToXlsx: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(msg);
            }


        }


        /// <summary>
        /// Merges the pages of every report, in dictionary order, into one report and writes it as
        /// a single PDF.
        /// </summary>
        public static void ExportToPdf(string fileName, Dictionary<string,XtraReportContainer> reports)
        {
            try
            {
                DevExpress.XtraReports.UI.XtraReport combinedReport = new DevExpress.XtraReports.UI.XtraReport();
                // The empty combined report is rendered first so it has a page collection to
                // append the other reports' pages to.
                combinedReport.CreateDocument();
                foreach (KeyValuePair<string, XtraReportContainer> entry in reports)
                {
                    // Each report is rendered synchronously, so its Pages are complete before they
                    // are appended.
                    entry.Value.TheXtraReport.CreateDocument(false);
                    combinedReport.Pages.AddRange(entry.Value.TheXtraReport.Pages);
                }

                combinedReport.ExportToPdf(fileName);
            }
            catch (Exception ex)
            {
                string msg = string.Format("ReportingTools.ExportToPdf: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                HRLog.Log.Error(msg);
            }

        }
    }
}
