/*
 * Shows a histogram of vehicle counts against speed for one lane, one lane group or the lane
 * total, and can print or preview it. The constructor stores the report request, and the chart's
 * Load event then builds a radio button for each lane configuration and lane group, plus a final
 * "Lane total" button, in the left panel. Checking a button narrows the request's shared analysis
 * set to those lane numbers and replaces the chart's series with a freshly built histogram.
 * Printing and print preview both render the chart through one shared page handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using dotnetCHARTING.WinForms;
using Label = System.Windows.Forms.Label;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Core;
using BelsaRio.Models.Reports;



namespace BelsaRio.StatsAnalyzer
{
    public partial class SpeedLaneHistogramChart : Form
    {
        private SpeedLaneReportRequest _request;
        private SeriesCollection series;
        private bool plotIn3D;
        /// <summary>
        /// The "Lane total" button, kept so the Load handler can select it once the buttons exist.
        /// </summary>
        RadiobuttonWithValue m_allLanes;
  

      
        /// <summary>
        /// InitializeComponent runs first because it creates the chart and hooks its Load event;
        /// do3D is applied to the chart only when that event fires.
        /// </summary>
        public SpeedLaneHistogramChart(SpeedLaneReportRequest request, Boolean do3D)
        {
            InitializeComponent();
            _request = request;
            plotIn3D = do3D;
        }

        /// <summary>
        /// ProjectName and DataLocation go into the chart title during Load, so they must be set
        /// before the form is shown.
        /// </summary>
        public string ProjectName { get; set; }
        public string DataLocation { get; set; }


            private void chartHistogram_Load(object sender, EventArgs e)
            {

                PopulateLanes();

                chartHistogram.TempDirectory = "temp";
                chartHistogram.ShadingEffect = true;
                chartHistogram.XAxis.Label.Text = StringResources.vehSpeed + " (" + _request.AnalysisSet.DataSetUnits + ")";
                chartHistogram.YAxis.Label.Text = StringResources.vehCounts;
                chartHistogram.Title = StringResources.vehCntsVspeed;
                chartHistogram.Use3D = plotIn3D;
                 chartHistogram.Title = "Vehicle Counts Vs. Speed [" + ProjectName + ": " + DataLocation + "]";
                 chartHistogram.ChartArea.XAxis.Label.Text = "Speed Bins";
                 chartHistogram.ChartArea.YAxis.Label.Text = "Counts";

     
                chartHistogram.SeriesCollection.Clear();
                chartHistogram.Application = "YOUR_DOTNETCHARTING_LICENSE_KEY";
                this.chartHistogram.Show();
                // Checking this button raises LaneSelected_CheckedChanged, which draws the first
                // histogram with an empty lane list.
                m_allLanes.Checked = true;
            }

            private void PopulateLanes()
            {
                // All buttons share this panel, so WinForms lets only one of them be checked at a
                // time.
                FlowLayoutPanel fp = new FlowLayoutPanel();
                fp.Name = "flowpanel1";
                fp.FlowDirection = FlowDirection.TopDown;
                fp.Dock = DockStyle.Fill;


                Label lbl = new Label();
                lbl.Text = "Lanes";
                lbl.Font = new System.Drawing.Font(lbl.Font, FontStyle.Bold);
                lbl.Anchor = (AnchorStyles.Left);
                fp.Controls.Add(lbl);

                RadiobuttonWithValue rb;

                foreach (LaneConfiguration lc in this._request.LaneConfiguration)
                {
                    rb = new RadiobuttonWithValue();
                    rb.AutoSize = true;
                    rb.Anchor = (AnchorStyles.Left);
                    rb.CheckedChanged += LaneSelected_CheckedChanged;
                    rb.Text = Utility.DoubleAmpersand(lc.NameStr);
                    rb.Value = lc;
      
                    fp.Controls.Add(rb);
                }
                foreach (LaneGroup lc in this._request.LaneGroups)
                {
                    rb = new RadiobuttonWithValue();
                    rb.AutoSize = true;
                    rb.Anchor = (AnchorStyles.Left);
                    rb.CheckedChanged += LaneSelected_CheckedChanged;
                    rb.Text = Utility.DoubleAmpersand(lc.GroupName);
                    rb.Value = lc;
              
                    fp.Controls.Add(rb);
                }

                rb = new RadiobuttonWithValue();
                rb.Anchor = (AnchorStyles.Left);
                rb.CheckedChanged += LaneSelected_CheckedChanged;
                rb.Text = "Lane total";
                // A null Value is how the change handler recognises the total button.
                rb.Value = null;
                m_allLanes = rb;
                fp.Controls.Add(rb);


                splitContainer1.Panel1.Controls.Add(fp);



            }

            /// <summary>
            /// Rebuilds the histogram for the lane or lanes held in the sender's Value.
            /// </summary>
            private void LaneSelected_CheckedChanged(object sender, EventArgs e)
            {
                RadiobuttonWithValue rb = (RadiobuttonWithValue)sender;
                // Switching buttons raises this event for both the unchecked and the newly checked
                // button; returning here keeps the chart from being rebuilt twice.
                if (!rb.Checked)
                    return;

                List<int> lanes = new List<int>();

                // A LaneConfiguration gives its single LaneNo, a LaneGroup gives all of its
                // LanesNums, and a null Value leaves the list empty.
                if (rb.Value != null)
                {
                    if (rb.Value is LaneConfiguration)
                    {
                        LaneConfiguration lcon = rb.Value as LaneConfiguration;
                        lanes.Add(lcon.LaneNo);
                    }
                    else if (rb.Value is LaneGroup)
                    {
                        LaneGroup lg = rb.Value as LaneGroup;
                        lanes.AddRange(lg.LanesNums);
                    }
                }


                SeriesCollection sc = BuildHistogramSeries(lanes);
                chartHistogram.SeriesCollection.Clear();
                chartHistogram.SeriesCollection.Add(sc);
                chartHistogram.Refresh();

            }

            /// <summary>
            /// Changes the filter on the analysis set held by the request, so the filter stays in
            /// place after the call, then asks for series covering the whole range from the data's
            /// start date to its end date.
            /// </summary>
            SeriesCollection BuildHistogramSeries(List<int> lanesToInclude)
            {
                _request.AnalysisSet.SetLaneFilter(lanesToInclude);
                return _request.AnalysisSet.dataAsHistogramSeries(_request.AnalysisSet.GetDataStartDate(), _request.AnalysisSet.GetDataEndDate());
            }



            /// <summary>
            /// Preview and Print both draw their page through PrintImageHandler.
            /// </summary>
            public void PrintPreview()
            {
                PrintPreviewDialog dlg = new PrintPreviewDialog();
                System.Drawing.Printing.PrintDocument printDoc = new System.Drawing.Printing.PrintDocument();
                printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintImageHandler);
                dlg.Document = printDoc;
                dlg.ShowDialog();
            }

            private void PrintImageHandler(object sender, System.Drawing.Printing.PrintPageEventArgs ppeArgs)
            {
                dotnetCHARTING.WinForms.Chart ch = chartHistogram;

                try
                {
                    System.Drawing.Printing.PaperSize paperSize = ppeArgs.PageSettings.PaperSize;

                    if (ch != null)
                    {
                        //this is a really nasty way to force the image to be high quality because
                        //dotnetCharting does not support higher DPIs for images, only for printing.
                        int oldDpi = ch.Dpi;
                        ch.Dpi = 300;
                        Image img = ch.GetChartBitmap();
                        System.Drawing.Graphics g = ppeArgs.Graphics;

                        if (img != null)
                        {
                            Rectangle imageRectangle;
                            //size is DPIHeight*100/Dpi x DPIWidth*100/Dpi (In hundredths of an inch)*(1inch/Dpi)
                            double imageHeight = (ch.Height * 100) / ch.Dpi;
                            // Chart width, height and Dpi are integers, so this division
                            // truncates. For example, a width of 900 gives 900*100/300 = 300 and a
                            // height of 600 gives 200.
                            double imageWidth = (ch.Width * 100) / ch.Dpi;

                            int paperWidth = ppeArgs.MarginBounds.Width;
                            int paperHeight = ppeArgs.MarginBounds.Height;
                            // scale image proportionately 
                            if (imageWidth != paperWidth)
                                paperHeight = (int)(imageHeight * (paperWidth / imageWidth));

                            imageRectangle = new Rectangle(ppeArgs.MarginBounds.X, ppeArgs.MarginBounds.Y, paperWidth, paperHeight);

                            g.DrawImage(img, imageRectangle);
                        }
                        ch.Dpi = oldDpi;
                    }
                }
                catch (Exception e)
                {
                    // Any error while drawing the page is reported in a message box and is not
                    // passed on to the caller.
                    MessageBox.Show("Problem generating print preview. Err=" + e.Message);
                }
            }



            public void Print()
            {


                System.Drawing.Printing.PrintDocument printDoc = new System.Drawing.Printing.PrintDocument();
                printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintImageHandler);
                PrintDialog pd = new PrintDialog();
                pd.Document = printDoc;
                // The document prints only when the user confirms the dialog with OK.
                if (pd.ShowDialog() == DialogResult.OK)
                    printDoc.Print();
            }

    }
}
