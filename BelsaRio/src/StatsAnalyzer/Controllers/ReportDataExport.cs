/*
 * Turns a dictionary of chart images into printable bitmap reports, one per key. Each image is
 * turned a quarter turn in place, resized, rendered into a BitmapReport and wrapped in an
 * XtraReportContainer under its original key.
 */
using DevExpress.XtraReports.UI;
using BelsaRio.GUICore;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models.Reports;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BelsaRio.StatsAnalyzer.Controllers
{
    /// <summary>
    /// Class manages getting records to export and creates a report object, spreadsheet or PDF,  which aggregates the records.
    /// </summary>

    [Serializable]
    public class ReportDataExport
    {
        public ReportDataExport(Dictionary<string, Image> bitmapsToPlot)
        {
            _bitmapsToPlot = bitmapsToPlot;
        }
        protected ProjectModel _project;
        Dictionary<string, Image> _bitmapsToPlot;

        public Dictionary<string, XtraReportContainer> CreateImageReports(ProjectModel project)
        {
            Dictionary<string, XtraReportContainer> ret = new Dictionary<string, XtraReportContainer>();
            // but first add images
            if (_bitmapsToPlot != null && _bitmapsToPlot.Count > 0)
            {
                Dictionary<string, Image>.Enumerator en = _bitmapsToPlot.GetEnumerator();

                // print a rotation of each chart

                while (en.MoveNext())
                {
                    Image rotateImage = en.Current.Value;
                    // RotateFlip changes the caller's image itself, so each call to
                    // CreateImageReports turns the same images a further quarter turn.
                    rotateImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    XtraReport report = new BitmapReport((Image)UIUtility.ResizeImage(rotateImage, rotateImage.Width, 1050));
                    report.CreateDocument(false);
                    ret[en.Current.Key] = new XtraReportContainer(report, null, project);
                }
            }
            return ret;
        }
    }
}
