/*
 * Declares a report controller class with no fields or methods; its only member is a constructor
 * that does nothing.
 */
using System.Windows.Forms;
using BelsaRio.Core;
using BelsaRio.DAL;
using TracerX;
using BelsaRio.Models.Reports;
using BelsaRio.Models.Configuration;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.GUICore;

namespace BelsaRio.StatsAnalyzer.Controllers
{
    public class ReportController
    {
        public ReportController()
        {
        }
    }
}
