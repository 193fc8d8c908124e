/*
 * Opens a status-record chart for a report request, giving it a fixed name before showing it.
 */
using dotnetCHARTING;
using BelsaRio.Models.Reports;
using ChartRecorder;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer
{
  public static class ChartHelper
  {
    public static void ChartVoltageTemperature(StatusDataReportRequest request) 
    {
      ChartStatusRecords chart = new ChartStatusRecords(request);
      chart.Name = "Plot of Status Records";
      chart.Show();
    }
  }
}
