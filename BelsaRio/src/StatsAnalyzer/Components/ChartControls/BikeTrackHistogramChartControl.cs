/*
 * Shows a histogram of bike counts per speed bin for one analysis set. The constructor stores the
 * set, wraps it in a BikeTrackHistogramChartController and renders at once. Refresh repeats that
 * render with a new lane caption. Each render sets the axis labels and the title, replaces the
 * chart's series with the controller's Plot result, sets a caption of the date range and lane
 * text, and redraws. The controller asks the analysis set for its histogram series between the
 * set's own start and end dates.
 */
using dotnetCHARTING.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Histogram of bike counts per speed bin. The lane list and the analysis set are fixed when
    /// the control is constructed.
    /// </summary>
    public class BikeTrackHistogramChartControl : UCChartControl
    {

        List<int> _lanesToView;
        private BikeTrackAnalysisSet _bikeTrackAnalysisSet;
        /// <summary>
        /// Built once in the constructor from the same analysis set, so every render and refresh
        /// plots the same data.
        /// </summary>
        private BikeTrackHistogramChartController _bikeTrackHistogramChartController;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Returns the chart's current image, which is whatever the most recent RenderChart drew.
        /// </summary>
        public override Bitmap GetChartBitmap()
        {
            return chart1.GetChartBitmap();
        }

        /// <summary>
        /// The chart is drawn inside the constructor, so analysisSet must not be null here.
        /// </summary>
        public BikeTrackHistogramChartControl(BikeTrackAnalysisSet analysisSet, List<int> lanesToView, string lanesIncluded)
        {
            _lanesToView = lanesToView;
            _bikeTrackAnalysisSet = analysisSet;
            _bikeTrackHistogramChartController = new BikeTrackHistogramChartController(_bikeTrackAnalysisSet);
            RenderChart(lanesIncluded);
        }

        /// <summary>
        /// Redraws the chart with a new lane caption. The vehicle class text has no effect on this
        /// chart.
        /// </summary>
        public override void Refresh(string lanesIncluded, string vehiclelasses)
        {
            RenderChart(lanesIncluded);
        }

        private void RenderChart(string lanesIncluded)
        {
            chart1.TempDirectory = CodeStrings.HARD_Temp;
            chart1.ShadingEffect = true;

            // The axis unit follows the request: MPH when IsMPH is set, otherwise KPH.
            this.chart1.XAxis.Label.Text = StringResources.vehSpeed + " (" + ((_bikeTrackAnalysisSet.Request.IsMPH) ? CodeStrings.HARD_MPH : CodeStrings.HARD_KPH) + ")";
            this.chart1.YAxis.Label.Text = StringResources.vehCounts;
            this.chart1.Title = StringResources.vehCntsVspeed;
            // The title is the localized heading followed by the project and data set names in
            // brackets, separated by a colon.
            this.chart1.Title = StringResources.STR_VehicleCountsVsSpeed + " [" + _bikeTrackAnalysisSet.ProjectName + ": " + _bikeTrackAnalysisSet.DataSetName + "]";
            this.chart1.ChartArea.XAxis.Label.Text = StringResources.STR_SpeedBins;
            this.chart1.ChartArea.YAxis.Label.Text = StringResources.STR_Counts;
            // Clearing first keeps a refresh from stacking a second copy of the series.
            this.chart1.SeriesCollection.Clear();
            // Plot is given the set's start and end dates, and the controller reads those same
            // dates from the set itself.
            this.chart1.SeriesCollection.Add(_bikeTrackHistogramChartController.Plot(_bikeTrackAnalysisSet.GetDataStartDate(), _bikeTrackAnalysisSet.GetDataEndDate()));
            this.chart1.Application = "YOUR_DOTNETCHARTING_LICENSE_KEY";

            // The caption shows the data's date range, then the included lanes on a new line.
            this.chart1.ChartArea.Label = new dotnetCHARTING.WinForms.Label(_bikeTrackAnalysisSet.GetDataStartDate() + " " + StringResources.STR_To + " " + _bikeTrackAnalysisSet.GetDataEndDate() + "\n" + lanesIncluded);
            
            // The redraw comes last so that it picks up the new series, labels and caption
            // together.
            chart1.RefreshChart();
            chart1.Show();
        }

        /// <summary>
        /// The designer container is disposed only when disposing is true, that is from Dispose
        /// rather than a finalizer. The base class then releases the rest.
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
        /// Designer-style setup of chart1's default shapes, its "No Data" label, its size and its
        /// title-box colours and font. The settings are wrapped in BeginInit and EndInit and in
        /// SuspendLayout and ResumeLayout so they apply as one batch.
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
            this.chart1.Size = new System.Drawing.Size(1502, 598);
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
            // BikeTrackHistogramChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BikeTrackHistogramChartControl";
            this.Size = new System.Drawing.Size(1502, 598);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Supplies the histogram series from the analysis set, always over the set's own start and end
    /// dates.
    /// </summary>
    public class BikeTrackHistogramChartController : BikeTrackChartController
    {
        private BikeTrackAnalysisSet _analysisSet;

        public override SeriesCollection Plot(DateTime startDate, DateTime stopDate)
        {
            // Returns the set's whole histogram collection, which RenderChart adds to the chart in
            // one call.
            return _analysisSet.dataAsHistogramSeries(_analysisSet.GetDataStartDate(), _analysisSet.GetDataEndDate());
        }

        /// <summary>
        /// Keeps only the reference. No data is read until Plot is called.
        /// </summary>
        public BikeTrackHistogramChartController(BikeTrackAnalysisSet analysisSet)
        {
            _analysisSet = analysisSet;
        }
    }
}
