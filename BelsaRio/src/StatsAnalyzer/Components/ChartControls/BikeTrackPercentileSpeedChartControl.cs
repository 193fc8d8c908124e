/*
 * Draws a cumulative curve of speed against percentile, with orange-red markers at percentile 85
 * on the Y axis and at the matching speed on the X axis. The constructor saves the analysis set,
 * wraps it in a BikeTrackPercentileSpeedChartController and renders at once. Refresh re-renders
 * with a new lane caption. Each render clears the series and both axes' markers, then adds the
 * controller's 100-point series. It also sets the labels and a multi-line caption with project
 * details, the 85th-percentile speed, the vehicle count, the date range and the lanes, then
 * redraws. The controller builds the series from the set's per-percentile speeds and queries the
 * set again on each read of the 85th-percentile speed.
 */
using dotnetCHARTING.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;
using dotnetCHARTING.WinForms.Templates;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Cumulative curve of speed against percentile, with the 85th percentile marked on both axes.
    /// </summary>
    public class BikeTrackPercentileSpeedChartControl : UCChartControl
    {
        List<int> _lanesToView;
        /// <summary>
        /// Created once in the constructor. Both the plotted series and the X-axis marker speed
        /// come from it.
        /// </summary>
        protected BikeTrackPercentileSpeedChartController _bikeTrackController;
        protected BikeTrackAnalysisSet _bikeTrackanalysisSet;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Gives the image from the last render, markers and caption included.
        /// </summary>
        public override Bitmap GetChartBitmap()
        {
            return chart1.GetChartBitmap();
        }


        /// <summary>
        /// RenderChart runs here and reads Request.IsMPH and Request.Project, so the analysis set,
        /// its Request and its Project must all be non-null when constructing.
        /// </summary>
        public BikeTrackPercentileSpeedChartControl(BikeTrackAnalysisSet analysisSet, List<int> lanesToView, string lanesIncluded)
        {
            _lanesToView = lanesToView;
            _bikeTrackanalysisSet = analysisSet;
            _bikeTrackController = new BikeTrackPercentileSpeedChartController(analysisSet);
            RenderChart(lanesIncluded);
        }

        public override void Refresh(string lanesIncluded, string vehicleClasses)
        {
            RenderChart(lanesIncluded);
        }

        private void RenderChart(string lanesIncluded)
        {
            // Markers are cleared as well, because each render adds its own pair and they would
            // otherwise pile up.
            this.chart1.SeriesCollection.Clear();
            chart1.XAxis.Markers.Clear();
            chart1.YAxis.Markers.Clear();

            // The series covers the set's own start and end dates.
            this.chart1.SeriesCollection.Add(_bikeTrackController.Plot(_bikeTrackanalysisSet.GetDataStartDate(), _bikeTrackanalysisSet.GetDataEndDate()));

            this.chart1.YAxis.Label.Text = StringResources.percentileCounts;
            this.chart1.XAxis.Label.Text = StringResources.speed + " (" + ((_bikeTrackanalysisSet.Request.IsMPH) ? CodeStrings.HARD_MPH : CodeStrings.HARD_KPH) + ")";
            // The data set name is left out of the title when DataLocation is null.
            this.chart1.Title = StringResources.pctleCntsVsSpeed + " [" + _bikeTrackanalysisSet.ProjectName + ": " + (_bikeTrackanalysisSet.DataLocation == null ? string.Empty : _bikeTrackanalysisSet.DataSetName) + "]";
            this.chart1.Application = "YOUR_DOTNETCHARTING_LICENSE_KEY";

            //Calculate the Nth pct speed and show it as a marker
            int numVehicles = (int)_bikeTrackanalysisSet.getPercentileCnt(100);
            // A local alias of the field. EightyFifthSpeed is read through it three times below,
            // and each read queries the analysis set again.
            BikeTrackPercentileSpeedChartController controller = _bikeTrackController;
            // Horizontal line at percentile 85. IncludeInAxisScale keeps it within the plotted
            // range.
            AxisMarker eightyFifth = new AxisMarker(string.Empty, Color.OrangeRed, 85);
            eightyFifth.IncludeInAxisScale = true;
            // The Y marker uses the same localized 85th-percentile text for both its label and its
            // axis tick.
            eightyFifth.Label = new dotnetCHARTING.WinForms.Label(StringResources.STR_85pct);
            eightyFifth.Tick = new AxisTick(StringResources.STR_85pct);
            eightyFifth.LegendEntry.Visible = false;
            this.chart1.YAxis.Markers.Add(eightyFifth);

            // One decimal place, so 23.46 becomes "23.5".
            string text = String.Format("{0:0.0}", controller.EightyFifthSpeed);
            // Vertical line at the 85th-percentile speed. EightyFifthSpeed is computed again on
            // each read.
            eightyFifth = new AxisMarker(string.Empty, Color.OrangeRed, controller.EightyFifthSpeed);
            eightyFifth.IncludeInAxisScale = true;
            eightyFifth.Label = new dotnetCHARTING.WinForms.Label(text + "(" + _bikeTrackanalysisSet.DataSetUnits + ")");
            // The X tick reuses the label, so it shows the one-decimal speed immediately followed
            // by the units in parentheses, for example 23.5 and then the unit text with no space.
            eightyFifth.Tick = new AxisTick(eightyFifth.Label);
            eightyFifth.LegendEntry.Visible = false;
            this.chart1.XAxis.Markers.Add(eightyFifth);

            
            // The caption lines, top to bottom, are: project name, project notes, the
            // 85th-percentile speed with units, the vehicle count taken as the percentile-100
            // count, the date range, and the lane text.
            chart1.ChartArea.Label = new dotnetCHARTING.WinForms.Label(_bikeTrackanalysisSet.Request.Project.Name + "\n" +
                _bikeTrackanalysisSet.Request.Project.ProjectNotes + "\n" +
                StringResources.eightyfifthPctlSpeed + String.Format("{0:0.0}", controller.EightyFifthSpeed) + " " + _bikeTrackanalysisSet.DataSetUnits + "\n" +
                StringResources.vehInData + numVehicles + "\n" +
                _bikeTrackanalysisSet.GetDataStartDate() + " " + StringResources.STR_To + " " + _bikeTrackanalysisSet.GetDataEndDate() + "\n" + lanesIncluded);

            // Plot always adds exactly one series, so index 0 exists.
            this.chart1.SeriesCollection[0].LegendEntry.Visible = false;;
            // The redraw happens only after the series, markers, legend and caption are all in
            // place.
            chart1.RefreshChart();
            chart1.Show();
        }

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, then defers to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style chart styling that matches the histogram control, except for the
        /// 577-pixel height. BeginInit and EndInit bracket the chart settings.
        /// </summary>
        private void InitializeComponent()
        {
            dotnetCHARTING.WinForms.Background background1 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Label label1 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot1 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation1 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line1 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ElementMarker elementMarker1 = new dotnetCHARTING.WinForms.ElementMarker();
            dotnetCHARTING.WinForms.Hotspot hotspot2 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation2 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line2 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Background background2 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line3 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label2 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot3 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation3 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line4 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow1 = new dotnetCHARTING.WinForms.Shadow();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.Background.Color = System.Drawing.Color.White;
            this.chart1.Mapping.DefaultShape.Background = background1;
            label1.Hotspot = hotspot1;
            label1.Truncation = truncation1;
            this.chart1.Mapping.DefaultShape.Label = label1;
            this.chart1.Mapping.DefaultShape.Line = line1;
            this.chart1.Mapping.DefaultShape.Marker = elementMarker1;
            this.chart1.NoDataLabel.Hotspot = hotspot2;
            this.chart1.NoDataLabel.Text = "No Data";
            this.chart1.NoDataLabel.Truncation = truncation2;
            this.chart1.Size = new System.Drawing.Size(1502, 577);
            line2.Color = System.Drawing.Color.Transparent;
            this.chart1.SmartLabelLine = line2;
            background2.Color = System.Drawing.Color.FromArgb(255, 255, 219);
            this.chart1.TitleBox.Background = background2;
            line3.Color = System.Drawing.Color.FromArgb(70, 128, 128, 128);
            this.chart1.TitleBox.InteriorLine = line3;
            label2.Color = System.Drawing.Color.FromArgb(97, 45, 38);
            label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            label2.Hotspot = hotspot3;
            label2.Truncation = truncation3;
            this.chart1.TitleBox.Label = label2;
            line4.Color = System.Drawing.Color.Gray;
            this.chart1.TitleBox.Line = line4;
            this.chart1.TitleBox.Position = null;
            this.chart1.TitleBox.Shadow = shadow1;
            this.chart1.TitleBox.Visible = true;
            // 
            // BikeTrackPercentileSpeedChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BikeTrackPercentileSpeedChartControl";
            this.Size = new System.Drawing.Size(1502, 577);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Turns the analysis set's percentile speeds into a chart series and exposes the
    /// 85th-percentile speed for the markers.
    /// </summary>
    public class BikeTrackPercentileSpeedChartController : BikeTrackChartController
    {
        private BikeTrackAnalysisSet _analysisSet;

        /// <summary>
        /// Computed from the analysis set on every read and not cached.
        /// </summary>
        public double EightyFifthSpeed
        {
            get { return _analysisSet.getPercentileSpeed(85,_analysisSet.GetDataStartDate(),_analysisSet.GetDataEndDate()); }
        }

        public override SeriesCollection Plot(DateTime startDate, DateTime stopDate)
        {
            // A fresh collection is built on each call, so the control can clear the chart and add
            // this one without reusing elements.
            SeriesCollection scol = new SeriesCollection();
            Series series = new Series();
            series.Type = SeriesType.Pareto;
            scol.Add(series);
            Element elm;
            // Holds the speeds for percentiles 1 to 100. The loop below allows for fewer than 100
            // entries.
            double [] pctSpeed = _analysisSet.getPercentileSpeed(1, 100, startDate, stopDate);
            // The loop runs a fixed 100 times whatever pctSpeed.Length is. With a 120-entry array,
            // entries from index 100 onward are never plotted.
            for (int i = 0; i < 100; i++)
            {
                elm = new Element();
                // Each point gets a size-1 circle marker and an empty name.
                elm.Marker.Size = 1;
                elm.Marker.Type = ElementMarkerType.Circle;
                elm.Name = string.Empty;

                if (i < pctSpeed.Length)
                {
                    // The speed is truncated to a whole number, so 23.9 plots as 23.
                    elm.XValue = (int)pctSpeed[i];
                }
                else
                {
                    // Percentiles without a computed speed plot at speed 0.
                    elm.XValue = 0.0;
                }
               
                // Element i stands for percentile i + 1, giving Y values from 1 to 100.
                elm.YValue = i + 1;

                series.Elements.Add(elm);
            }
            // The result is one series of 100 elements: percentiles 1 to 100 on Y, each paired
            // with its truncated speed on X.
            return scol;
        }

        /// <summary>
        /// Holds the set for Plot and EightyFifthSpeed. Nothing is computed here.
        /// </summary>
        public BikeTrackPercentileSpeedChartController(BikeTrackAnalysisSet analysisSet)
        {
            _analysisSet = analysisSet;
        }

    }
}
