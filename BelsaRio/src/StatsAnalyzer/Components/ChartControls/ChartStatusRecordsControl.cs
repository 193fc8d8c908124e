/*
 * Plots the input voltage and ambient temperature of each status record as two coloured line
 * series on a shared time axis. With a null request or analysis set there are no points, so the
 * chart shows its No Data label and a title without project details.
 */
using System.Drawing;
using dotnetCHARTING.WinForms;
using BelsaRio.Models;
using BelsaRio.Models.Reports;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Input voltage and ambient temperature of the status records against time.
    /// </summary>
    public class ChartStatusRecordsControl : UCChartControl
    {
        public ChartStatusRecordsControl(StatusDataReportRequest request)
        {
            _analysisSet = request?.AnalysisSet;
            var volts = new Series { Name = "Vin (V)", Type = SeriesType.Line };
            var temperature = new Series { Name = "Ambient Temp (C)", Type = SeriesType.Line };
            volts.DefaultElement.Color = Color.RoyalBlue;
            temperature.DefaultElement.Color = Color.OrangeRed;
            // If the request or its analysis set is null, the empty-array fallback makes the loop
            // run zero times instead of throwing. Each record adds one point to both series at the
            // same time value.
            foreach (statusdata sd in request?.AnalysisSet?.getStatusData() ?? new statusdata[0])
            {
                volts.Elements.Add(new Element { Name = string.Empty, XDateTime = sd.dt, YValue = sd.volts });
                temperature.Elements.Add(new Element { Name = string.Empty, XDateTime = sd.dt, YValue = sd.degC });
            }
            chart1.XAxis.Scale = dotnetCHARTING.WinForms.Scale.Time;
            chart1.YAxis.Label.Text = "Vin (V) / Temp (C)";
            chart1.Title = "Vin/Ambient Temp" + (request == null ? string.Empty : " [" + request.ProjectName + ": " + request.DataSetName + "]");
            chart1.NoDataLabel.Text = "No Data";
            chart1.SeriesCollection.Add(volts);
            chart1.SeriesCollection.Add(temperature);
            chart1.RefreshChart();
        }
    }
}
