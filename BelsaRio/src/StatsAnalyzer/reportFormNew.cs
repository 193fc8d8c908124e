/*
 * Turns the inbound and outbound analysis sets held in _request into a tab-separated clipboard
 * export, week and month list boxes, and three kinds of dotnetCHARTING charts. The public wrappers
 * check _request.DoAnalysis and the _inbound and _outbound flags, then call a worker once for each
 * enabled direction with that direction's grid, chart or list boxes and analysis set. Each chart
 * worker builds a hidden grid from clones of the visible grid's columns and fills it through
 * genWeeklyData. It then reads the hour rows or the daily-total row back out as chart elements.
 * The workers show a wait cursor while they run and restore the default cursor at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Models;
using BelsaRio.GUICore;
using System.Runtime.CompilerServices;

namespace BelsaRio.StatsAnalyzer
{
    public partial class reportFormNew : System.Windows.Forms.Form
    {
        #region Final Product
        /// <summary>
        /// Get results and copy them to the clipboard, tab separated.
        /// </summary>
        private void CityOfFenbedexMacro(bool isInboundAvailable, bool isOutboundAvailable)
        {
            //get all the necessary results 
            char delimiter = '\t';
            // The export has this order: a header row with the week, the data start and end dates
            // and the first full date; inbound then outbound volume grids; inbound then outbound
            // full-day speed histograms; inbound then outbound classification histograms; an
            // inbound and an outbound speed-statistics row; and finally the coordinates. A missing
            // direction is filled with a zero table of the same shape, so later sections keep
            // their positions for whatever reads the pasted text.
            StringBuilder sb = new StringBuilder();

            //Start date 
            DateTime current_week;
            // The week comes from the inbound set when it is available and from the outbound set
            // otherwise. The same key later indexes the outbound WeeklySummaryGrid, so that grid
            // must contain the week taken from the inbound set.
            if (isInboundAvailable)
            {
                // Enumerable.First throws InvalidOperationException when WeeklySummaryGrid has no
                // keys, so the chosen set must hold at least one week.
                current_week = _request.InboundAnalysisSet.WeeklySummaryGrid.Keys.First<DateTime>();
            }
            else
            {
                current_week = _request.OutboundAnalysisSet.WeeklySummaryGrid.Keys.First<DateTime>();
            }

            // DateTime.ToString uses the current culture, so the date text in the export changes
            // with the machine's regional settings.
            sb.Append(current_week.ToString() + delimiter);

            // The three dates come from the same set that supplied the week, and the header row
            // ends with a newline instead of a delimiter.
            if (isInboundAvailable)
            {
                //data start date
                sb.Append(_request.InboundAnalysisSet.GetDataStartDate().ToString() + delimiter);
                //data end date
                sb.Append(_request.InboundAnalysisSet.GetDataEndDate().ToString() + delimiter);
                //first full week
                sb.Append(_request.InboundAnalysisSet.FirstFullDate.ToString() + Environment.NewLine);
            }
            else
            {
                //data start date
                sb.Append(_request.OutboundAnalysisSet.GetDataStartDate().ToString() + delimiter);
                //data end date
                sb.Append(_request.OutboundAnalysisSet.GetDataEndDate().ToString() + delimiter);
                //first full week
                sb.Append(_request.OutboundAnalysisSet.FirstFullDate.ToString() + Environment.NewLine);
            }

            // A missing inbound direction is replaced with 24 rows of 7 zeros, one row per hour
            // and one column per day. This keeps the outbound grid that follows at the same
            // offset.
            if (isInboundAvailable)
            {
                //volumes grid
                sb.Append(_request.InboundAnalysisSet.WeeklySummaryGrid[current_week].GetVolumesGrid('\t'));
            }
            else
            {
                sb.Append(this.CreateStringTableWithZeroes(24, 7, true));
            }

            if(isOutboundAvailable)
            {
                // current_week came from the inbound set whenever inbound is available, so here
                // the outbound grid is looked up with the inbound set's first week.
                sb.Append(_request.OutboundAnalysisSet.WeeklySummaryGrid[current_week].GetVolumesGrid('\t'));
            }
            else
            {
                sb.Append(this.CreateStringTableWithZeroes(24, 7, true));
            }

            if (isInboundAvailable)
            {
                //full day speed histogram
                sb.Append(_request.InboundAnalysisSet.GenerateFullDaySpeedHistogram('\t'));
            }
            else
            {
                sb.Append(this.CreateStringTableWithZeroes(24, 18, true));
            }

            if (isOutboundAvailable)
            {
                sb.Append(_request.OutboundAnalysisSet.GenerateFullDaySpeedHistogram('\t'));
            }
            else
            {
                sb.Append(this.CreateStringTableWithZeroes(24, 18, true));
            }

            if (isInboundAvailable)
            {
                //classfication histogram
                sb.Append(_request.InboundAnalysisSet.GenerateVehicleClassificationHistogram('\t'));
            }
            else
            {
                sb.Append(this.CreateStringTableWithZeroes(24, 3, true));
            }

            if (isOutboundAvailable)
            {
                sb.Append(_request.OutboundAnalysisSet.GenerateVehicleClassificationHistogram('\t'));
            }
            else
            {
                sb.Append(this.CreateStringTableWithZeroes(24, 3, true));
            }

            // One row of eight values: the 10th, 15th, 50th, 85th and 90th percentile speeds, then
            // the average, minimum and maximum speed, with a newline after the maximum.
            if (isInboundAvailable)
            {
                //tenth percentile
                sb.Append(_request.InboundAnalysisSet.getPercentileSpeed(10).ToString() + delimiter);
                //15th percentile
                sb.Append(_request.InboundAnalysisSet.getPercentileSpeed(15).ToString() + delimiter);
                //50th percentile
                sb.Append(_request.InboundAnalysisSet.getPercentileSpeed(50).ToString() + delimiter);
                //85th percentile
                sb.Append(_request.InboundAnalysisSet.getPercentileSpeed(85).ToString() + delimiter);
                //90th percentile
                sb.Append(_request.InboundAnalysisSet.getPercentileSpeed(90).ToString() + delimiter);
                //avg speed
                sb.Append(_request.InboundAnalysisSet.AverageSpeed.ToString() + delimiter);
                //min speed
                sb.Append(_request.InboundAnalysisSet.MinSpeed.ToString() + delimiter);
                //max speed + /n
                sb.Append(_request.InboundAnalysisSet.MaxSpeed.ToString() + Environment.NewLine);
            }
            else
            {
                // A 1-by-8 zero row stands in for the eight statistics. Unlike the real row, it
                // ends with a tab before its newline.
                sb.Append(this.CreateStringTableWithZeroes(1, 8, true));
            }

            if (isOutboundAvailable)
            {
                //tenth percentile
                sb.Append(_request.OutboundAnalysisSet.getPercentileSpeed(10).ToString() + delimiter);
                //15th percentile
                sb.Append(_request.OutboundAnalysisSet.getPercentileSpeed(15).ToString() + delimiter);
                //50th percentile
                sb.Append(_request.OutboundAnalysisSet.getPercentileSpeed(50).ToString() + delimiter);
                //85th percentile
                sb.Append(_request.OutboundAnalysisSet.getPercentileSpeed(85).ToString() + delimiter);
                //90th percentile
                sb.Append(_request.OutboundAnalysisSet.getPercentileSpeed(90).ToString() + delimiter);
                //avg speed
                sb.Append(_request.OutboundAnalysisSet.AverageSpeed.ToString() + delimiter);
                //min speed
                sb.Append(_request.OutboundAnalysisSet.MinSpeed.ToString() + delimiter);
                //max speed + /n
                sb.Append(_request.OutboundAnalysisSet.MaxSpeed.ToString() + Environment.NewLine);
            }
            else
            {
                sb.Append(this.CreateStringTableWithZeroes(1, 8, true));
            }

            // Coordinates start at 0 so that the fallback branch writes "0\t0" when neither info
            // list has entries.
            double lat = 0, lon = 0;
            //gps lat lon
            if (_request.RequestInfo.IncomingStatsInfos != null && _request.RequestInfo.IncomingStatsInfos.Count > 0)
            {
                // Every incoming info appends its own lat/lon pair, so several entries give
                // several pairs on one line. Outgoing infos are used only when the incoming list
                // is null or empty.
                for (int i = 0; i < _request.RequestInfo.IncomingStatsInfos.Count; i++)
                {
                    // GetValueOrDefault turns a missing value into 0.
                    lat = _request.RequestInfo.IncomingStatsInfos[i].Lat.GetValueOrDefault();
                    lon = _request.RequestInfo.IncomingStatsInfos[i].Lon.GetValueOrDefault();

                    // A magnitude above 360 is divided by ten million. For example, 473456789
                    // becomes 47.3456789, while 47.3 is below the limit and is written unchanged.
                    if (Math.Abs(lat) > 360.0)
                        lat = lat / 10000000.0;
                    if (Math.Abs(lon) > 360.0)
                        lon = lon / 10000000.0;

                    sb.Append(lat.ToString() + delimiter);
                    sb.Append(lon.ToString() + delimiter);
                }
            }
            else if (_request.RequestInfo.OutgoingStatsInfos != null && _request.RequestInfo.OutgoingStatsInfos.Count > 0)
            {
                for (int i = 0; i < _request.RequestInfo.OutgoingStatsInfos.Count; i++)
                {
                    lat = _request.RequestInfo.OutgoingStatsInfos[i].Lat.GetValueOrDefault();
                    lon = _request.RequestInfo.OutgoingStatsInfos[i].Lon.GetValueOrDefault();

                    if (Math.Abs(lat) > 360.0)
                        lat = lat / 10000000.0;
                    if (Math.Abs(lon) > 360.0)
                        lon = lon / 10000000.0;

                    sb.Append(lat.ToString() + delimiter);
                    sb.Append(lon.ToString() + delimiter);
                }
            }
            else
            {
                // With no infos at all, the row is the two zeros with no trailing delimiter.
                sb.Append(lat.ToString() + delimiter);
                sb.Append(lon.ToString());
            }

            // Clipboard.SetText replaces whatever is on the clipboard and needs an STA thread, so
            // this must run on the UI thread.
            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Two-argument overload that writes the zeros with no row breaks, giving row × column
        /// zeros on a single line.
        /// </summary>
        private string CreateStringTableWithZeroes(int row, int column)
        {
            return CreateStringTableWithZeroes(row, column, false);
        }
        
        /// <summary>
        /// Builds row × column cells, each "0" followed by a tab. For example, (2, 3, true) yields
        /// "0\t0\t0\t" plus a newline, twice.
        /// </summary>
        private string CreateStringTableWithZeroes(int row, int column, bool includeNewLineAfterEachRow)
        {
            StringBuilder sb;
            char delimiter = '\t';
            sb = new StringBuilder();

            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < column; j++)
                {
                    // Every cell, including the last in a row, carries its own trailing tab.
                    sb.Append("0" + delimiter);
                }
                if (includeNewLineAfterEachRow)
                {
                    sb.Append(Environment.NewLine);
                }
            }

            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// Copies whichever grid and chart are currently visible. Grids go on the clipboard with
        /// header text, and charts go on as bitmaps.
        /// </summary>
        public void copyToClipboard()
        {
            DataObject myObject = null;
            Image myImage = null;
            // Each visible control overwrites myObject or myImage. When several are visible, the
            // last one checked in this order wins.
            if (this.incomingDataGridWeeklyView.Visible == true)
            {
                // EnableAlwaysIncludeHeaderText puts column headers into the copied content even
                // though the whole grid is selected.
                this.incomingDataGridWeeklyView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                this.incomingDataGridWeeklyView.SelectAll();
                myObject = this.incomingDataGridWeeklyView.GetClipboardContent();
                // The selection is cleared after GetClipboardContent has taken its snapshot, so
                // the on-screen grid does not stay fully highlighted.
                this.incomingDataGridWeeklyView.ClearSelection();
            }
            if (this.incomingDataGridMonthlyAvgs.Visible == true)
            {
                this.incomingDataGridMonthlyAvgs.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                this.incomingDataGridMonthlyAvgs.SelectAll();
                myObject = this.incomingDataGridMonthlyAvgs.GetClipboardContent();
                this.incomingDataGridMonthlyAvgs.ClearSelection();
            }
            if (this.incomingChartAvgWeeklySpeeds.Visible == true)
            {
                myImage = this.incomingChartAvgWeeklySpeeds.GetChartBitmap();
            }
            if (this.incomingChartAvgWeeklyVols.Visible == true)
            {
                myImage = this.incomingChartAvgWeeklyVols.GetChartBitmap();
            }
            if (this.incomingChartDailyVols.Visible == true)
            {
                myImage = this.incomingChartDailyVols.GetChartBitmap();
            }
            if (this.outgoingDataGridWeeklyView.Visible == true)
            {
                this.outgoingDataGridWeeklyView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                this.outgoingDataGridWeeklyView.SelectAll();
                myObject = this.outgoingDataGridWeeklyView.GetClipboardContent();
                this.outgoingDataGridWeeklyView.ClearSelection();
            }
            if (this.outgoingDataGridMonthlyAvgs.Visible == true)
            {
                this.outgoingDataGridMonthlyAvgs.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                this.outgoingDataGridMonthlyAvgs.SelectAll();
                myObject = this.outgoingDataGridMonthlyAvgs.GetClipboardContent();
                this.outgoingDataGridMonthlyAvgs.ClearSelection();
            }
            if (this.outgoingChartAvgWeeklySpeeds.Visible == true)
            {
                myImage = this.outgoingChartAvgWeeklySpeeds.GetChartBitmap();
            }
            if (this.outgoingChartAvgWeeklyVols.Visible == true)
            {
                myImage = this.outgoingChartAvgWeeklyVols.GetChartBitmap();
            }
            if (this.outgoingChartDailyVols.Visible == true)
            {
                myImage = this.outgoingChartDailyVols.GetChartBitmap();
            }

            // These chart controls are fields that can be null, so each one is tested before its
            // Visible property is read.
            if (this._incomingSpeedScatterChartControl != null)
            {
                if (_incomingSpeedScatterChartControl.Visible == true)
                    myImage = _incomingSpeedScatterChartControl.GetChartBitmap();
            }
            if (this._incomingCountScatterControl != null)
            {
                if (_incomingCountScatterControl.Visible == true)
                    myImage = _incomingCountScatterControl.GetChartBitmap();
            }
            if (this._incomingVolumeBySpeedHistogramControl != null)
            {
                if (_incomingVolumeBySpeedHistogramControl.Visible == true)
                    myImage = _incomingVolumeBySpeedHistogramControl.GetChartBitmap();
            }
            if (this._incomingChartPercentileSpeedControl != null)
            {
                if (_incomingChartPercentileSpeedControl.Visible == true)
                    myImage = _incomingChartPercentileSpeedControl.GetChartBitmap();
            }

            if (this._outgoingSpeedScatterChartControl != null)
            {
                if (_outgoingSpeedScatterChartControl.Visible == true)
                    myImage = _outgoingSpeedScatterChartControl.GetChartBitmap();
            }
            if (this._outgoingCountScatterControl != null)
            {
                if (_outgoingCountScatterControl.Visible == true)
                    myImage = _outgoingCountScatterControl.GetChartBitmap();
            }
            if (this._outgoingVolumeBySpeedHistogramControl != null)
            {
                if (_outgoingVolumeBySpeedHistogramControl.Visible == true)
                    myImage = _outgoingVolumeBySpeedHistogramControl.GetChartBitmap();
            }
            if (this._outgoingChartPercentileSpeedControl != null)
            {
                if (_outgoingChartPercentileSpeedControl.Visible == true)
                    myImage = _outgoingChartPercentileSpeedControl.GetChartBitmap();
            }

            if (_chartStatusRecordsControl != null)
            {
                if (_chartStatusRecordsControl.Visible == true)
                    myImage = _chartStatusRecordsControl.GetChartBitmap();
            }

            // SetImage and SetDataObject each replace the clipboard contents. When both a chart
            // and a grid were found, the grid data set below is what remains.
            if (myImage != null)
                Clipboard.SetImage(myImage);
            // Passing true to SetDataObject keeps the data on the clipboard after the application
            // exits.
            if (myObject != null)
                Clipboard.SetDataObject(myObject, true);
        }

        /// <summary>
        /// Draws the hourly weekday speed chart for each enabled direction, but only when the
        /// request asks for analysis.
        /// </summary>
        private void genChartAvgDailySpdByHr(DateTime week, bool addchart, bool plot85pctspd)
        {
            {
                if (_request.DoAnalysis)
                {
                    if (_inbound)
                    {
                        doGenChartAvgDailySpdByHr(week, addchart, plot85pctspd,
                            this.incomingDataGridWeeklyView, this.incomingChartAvgWeeklySpeeds,
                            _request.InboundAnalysisSet);
                    }

                    if (_outbound)
                    {
                        doGenChartAvgDailySpdByHr(week, addchart, plot85pctspd,
                            outgoingDataGridWeeklyView, outgoingChartAvgWeeklySpeeds,
                            _request.OutboundAnalysisSet);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the chart with 24 hourly points from column 8 and, optionally, a second series
        /// from column 10. The chart's title and labels come from the analysis set and its project.
        /// </summary>
        private void doGenChartAvgDailySpdByHr(DateTime week, bool addchart, bool plot85pctspd,
            DataGridView dataGridView, dotnetCHARTING.WinForms.Chart theChart,
            HistogramAnalysisSet analysisSet)
        {
            SetCursorToWait();

            // The hidden grid gets clones of the visible grid's columns, so genWeeklyData can fill
            // it for any week without changing what the user sees.
            DataGridView tmpgrid = new DataGridView();
            tmpgrid.Visible = false;
            for (int i = 0; i < dataGridView.ColumnCount; i++)
            {
                tmpgrid.Columns.Add((DataGridViewColumn)(dataGridView.Columns[i].Clone()));
            }

            // Speeds mode fills rows 0–23 with hourly values, and the code below reads those rows
            // by index. Columns 8 and 10 of every hour row must therefore hold non-null values.
            genWeeklyData(tmpgrid, null, week, SummaryReportSelection.Speeds, analysisSet);

            // When addchart is true, the existing series stay and the new week's series are added
            // beside them, so several weeks can be compared on one chart.
            if (!addchart)
            {
                theChart.SeriesCollection.Clear();
            }


            theChart.Application = "YOUR_DOTNETCHARTING_LICENSE_KEY";

            dotnetCHARTING.WinForms.SeriesCollection sc = new dotnetCHARTING.WinForms.SeriesCollection();

            theChart.Title = analysisSet.DataSetName + ":Average Hourly WEEKDAY Speeds for Week of "
                + week.ToShortDateString();
            theChart.TitleBox.Position = dotnetCHARTING.WinForms.TitleBoxPosition.LeftTop;
            theChart.TitleBox.Label.Alignment = StringAlignment.Center;
            theChart.ChartArea.Label = new dotnetCHARTING.WinForms.Label(analysisSet.Request.Project.Name + "\n" +
                analysisSet.Request.Project.ProjectNotes + "\nAverage Weekly Speeds");
            theChart.Type = dotnetCHARTING.WinForms.ChartType.ComboSideBySide;
            theChart.DefaultSeries.Type = dotnetCHARTING.WinForms.SeriesType.StackedBar;
            theChart.DefaultSeries.DefaultElement.Transparency = 20;
            theChart.TempDirectory = "temp";
            dotnetCHARTING.WinForms.Series mainSeries;
            dotnetCHARTING.WinForms.Series s85Series;

            mainSeries = new dotnetCHARTING.WinForms.Series();
            s85Series = new dotnetCHARTING.WinForms.Series();
            mainSeries.LegendEntry.Value = mainSeries.LegendEntry.Name = mainSeries.Name = "Average Hourly WEEKDAY Speeds By Hour (" + week.ToShortDateString() + ")";
            if (plot85pctspd)
            {
                s85Series.LegendEntry.Value = s85Series.LegendEntry.Name = s85Series.Name = "85th Percentile Speed By Hour (" + week.ToShortDateString() + ")";
            }

            // Row i is hour i. Each point sits at i + .5, so hour 3 is drawn at 3.5, centred in
            // its hour slot.
            for (int i = 0; i < 24; i++)
            {
                dotnetCHARTING.WinForms.Element elem = new dotnetCHARTING.WinForms.Element();

                elem.Name = "Element " + i;
                float yval0 = 0f;
                // A cell equal to CodeStrings.HARD_Splat is skipped, which leaves a gap for that
                // hour instead of a zero bar.
                if (tmpgrid.Rows[i].Cells[8].Value.ToString() != CodeStrings.HARD_Splat)
                {
                    // The TryParse result is ignored. Text that does not parse sets yval0 to 0, so
                    // the hour is plotted at zero.
                    float.TryParse(tmpgrid.Rows[i].Cells[8].Value.ToString(), out yval0);
                    elem.YValue = (double)yval0;
                    elem.XValue = (double)(i + .5);
                    mainSeries.Elements.Add(elem);
                }

                // Column 10 feeds the series labelled as the 85th percentile. It is read only when
                // plot85pctspd is set, and yval0 is reused because TryParse overwrites it.
                if (plot85pctspd)
                {
                    if (true)
                    {
                        dotnetCHARTING.WinForms.Element elem1 = new dotnetCHARTING.WinForms.Element();
                        elem1.Name = "Element " + i;
                        if (tmpgrid.Rows[i].Cells[10].Value.ToString() != CodeStrings.HARD_Splat)
                        {
                            float.TryParse(tmpgrid.Rows[i].Cells[10].Value.ToString(), out yval0);
                            elem1.YValue = (double)yval0;
                            elem1.XValue = (double)(i + .5);
                            s85Series.Elements.Add(elem1);
                        }
                    }
                }


            }

            // The 85th-percentile series joins the collection only when it was requested.
            // Otherwise only the average series is drawn.
            sc.Add(mainSeries);
            if (plot85pctspd)
            {
                sc.Add(s85Series);
            }
            theChart.SeriesCollection.Add(sc);

            // The X axis covers hours 0 to 23 with a tick and grid line every hour.
            theChart.XAxis.Maximum = 23;
            theChart.XAxis.MinorTicksPerInterval = 1;
            theChart.XAxis.MinorInterval = 1.0;
            theChart.XAxis.Interval = 1.0;
            theChart.XAxis.ShowGrid = true;
            theChart.XAxis.Label.Text = "Hour";
            theChart.YAxis.Label.Text = analysisSet.DataSetUnits;
            theChart.DefaultSeries.LegendEntry.Visible = true;

            theChart.Refresh();
            SetCursorToDefault();
        }

        /// <summary>
        /// Draws the hourly average volume chart for each enabled direction when analysis is
        /// requested.
        /// </summary>
        private void genChartAvgWeekdayVols(DateTime week, bool addChart)
        {
            {
                if (_request.DoAnalysis)
                {
                    if (_inbound)
                    {
                        doGenChartAvgWeekdayVols(week, addChart, this.incomingDataGridWeeklyView, 
                            this.incomingChartAvgWeeklyVols, _request.InboundAnalysisSet);
                    }
                    if (_outbound)
                    {
                        doGenChartAvgWeekdayVols(week, addChart, outgoingDataGridWeeklyView, 
                            this.outgoingChartAvgWeeklyVols, _request.OutboundAnalysisSet);
                    }
                }
            }
        }

        /// <summary>
        /// Same pipeline as the speed chart, but genWeeklyData runs in Counts mode and only the
        /// column-8 series is added to the chart.
        /// </summary>
        private void doGenChartAvgWeekdayVols(DateTime week, bool addchart,
            DataGridView dataGridView, dotnetCHARTING.WinForms.Chart theChart,
            HistogramAnalysisSet analysisSet)
        {
            SetCursorToWait();

            DataGridView tmpgrid = new DataGridView();
            tmpgrid.Visible = false;
            for (int i = 0; i < dataGridView.ColumnCount; i++)
            {
                tmpgrid.Columns.Add((DataGridViewColumn)(dataGridView.Columns[i].Clone()));
            }

            genWeeklyData(tmpgrid, null, week, SummaryReportSelection.Counts, analysisSet);

            // When addchart is true, earlier weeks' series stay on the chart alongside the new
            // one.
            if (addchart == false)
            {
                theChart.SeriesCollection.Clear();
            }

            theChart.Application = "YOUR_DOTNETCHARTING_LICENSE_KEY";

            dotnetCHARTING.WinForms.SeriesCollection sc = new dotnetCHARTING.WinForms.SeriesCollection();

            theChart.Title = analysisSet.DataSetName + ":Average Hourly Volume for Week of "
                + week.ToShortDateString();
            theChart.TitleBox.Position = dotnetCHARTING.WinForms.TitleBoxPosition.LeftTop;
            theChart.TitleBox.Label.Alignment = StringAlignment.Center;
            theChart.Type = dotnetCHARTING.WinForms.ChartType.ComboSideBySide;
            theChart.DefaultSeries.Type = dotnetCHARTING.WinForms.SeriesType.StackedBar;
            theChart.DefaultSeries.DefaultElement.Transparency = 20;
            theChart.TempDirectory = "temp";
            theChart.ChartArea.Label = new dotnetCHARTING.WinForms.Label(analysisSet.Request.Project.Name + "\n" +
                analysisSet.Request.Project.ProjectNotes + "\nAverage Weekly Volumes");

            dotnetCHARTING.WinForms.Series normalizedSeries;
            dotnetCHARTING.WinForms.Series countOnlySeries;

            normalizedSeries = new dotnetCHARTING.WinForms.Series();
            countOnlySeries = new dotnetCHARTING.WinForms.Series();
            normalizedSeries.LegendEntry.Value = normalizedSeries.LegendEntry.Name = normalizedSeries.Name = "Average Counts By Hour (" + week.ToShortDateString() + ")";

            for (int i = 0; i < 24; i++)
            {
                dotnetCHARTING.WinForms.Element elem = new dotnetCHARTING.WinForms.Element();

                elem.Name = "Element " + i;
                float yval0 = 0f;
                // Column 8 of each hour row becomes one bar at i + .5. Cells equal to
                // CodeStrings.HARD_Splat are left out.
                if (tmpgrid.Rows[i].Cells[8].Value.ToString() != CodeStrings.HARD_Splat)
                {
                    float.TryParse(tmpgrid.Rows[i].Cells[8].Value.ToString(), out yval0);
                    elem.YValue = (double)yval0;
                    elem.XValue = (double)(i + .5);
                    normalizedSeries.Elements.Add(elem);
                }

                if (true)
                {
                    dotnetCHARTING.WinForms.Element elem1 = new dotnetCHARTING.WinForms.Element();
                    elem1.Name = "Element " + i;
                    if (tmpgrid.Rows[i].Cells[10].Value.ToString() != CodeStrings.HARD_Splat)
                    {
                        float.TryParse(tmpgrid.Rows[i].Cells[10].Value.ToString(), out yval0);
                        elem1.YValue = (double)yval0;
                        elem1.XValue = (double)(i + .5);
                        countOnlySeries.Elements.Add(elem1);
                    }

                }


            }

            // Only normalizedSeries goes into the collection, so the chart shows one series per
            // call.
            sc.Add(normalizedSeries);

            theChart.SeriesCollection.Add(sc);


            theChart.XAxis.Maximum = 23;
            theChart.XAxis.MinorTicksPerInterval = 1;
            theChart.XAxis.MinorInterval = 1.0;
            theChart.XAxis.Interval = 1.0;
            theChart.XAxis.ShowGrid = true;
            theChart.XAxis.Label.Text = "Hour";
            theChart.YAxis.Label.Text = "Vehicles/Hour";
            theChart.DefaultSeries.LegendEntry.Visible = true;

            theChart.Refresh();
            SetCursorToDefault();
        }

        /// <summary>
        /// The inbound and outbound daily-volume charts have separate entry points, so either can
        /// be redrawn on its own.
        /// </summary>
        private void genInboundChartDailyVols(DateTime week)
        { 
            if (_inbound)
            {
                if (_request.DoAnalysis)
                {
                    doGenChartDailyVols(week, incomingDataGridWeeklyView, incomingChartDailyVols,
                        _request.InboundAnalysisSet);
                }
            }
        }

        private void genOutboundChartDailyVols(DateTime week)
        {
            if (_outbound)
            {
                if (_request.DoAnalysis)
                {
                    doGenChartDailyVols(week, outgoingDataGridWeeklyView, outgoingChartDailyVols,
                        _request.OutboundAnalysisSet);
                }
            }
        }

        /// <summary>
        /// Draws one bar per weekday from row 24 of the counts grid and puts the week's total in
        /// the chart text. Unlike the other charts, this one is always cleared first.
        /// </summary>
        private void doGenChartDailyVols(DateTime week, DataGridView dataGridView,
            dotnetCHARTING.WinForms.Chart theChart, HistogramAnalysisSet analysisSet)
        {
            SetCursorToWait();

            DataGridView tmpgrid = new DataGridView();
            tmpgrid.Visible = false;
            for (int i = 0; i < dataGridView.ColumnCount; i++)
            {
                tmpgrid.Columns.Add((DataGridViewColumn)(dataGridView.Columns[i].Clone()));
            }

            // In Counts mode, row 24 of the filled grid holds the day totals in columns 1 to 7,
            // with column 0 left for the row label.
            genWeeklyData(tmpgrid, null, week, SummaryReportSelection.Counts, analysisSet);

            theChart.SeriesCollection.Clear();
            theChart.Application = "YOUR_DOTNETCHARTING_LICENSE_KEY";
            dotnetCHARTING.WinForms.SeriesCollection sc = new dotnetCHARTING.WinForms.SeriesCollection();
            theChart.Title = analysisSet.DataSetName + ":Daily Volume for Week of "
                + week.ToShortDateString();
            theChart.TitleBox.Position = dotnetCHARTING.WinForms.TitleBoxPosition.LeftTop;
            theChart.TitleBox.Label.Alignment = StringAlignment.Center;
            theChart.ChartArea.Label = new dotnetCHARTING.WinForms.Label(analysisSet.Request.Project.Name + "\n" +
                analysisSet.Request.Project.ProjectNotes + "\nDaily Volumes");
            theChart.Type = dotnetCHARTING.WinForms.ChartType.Combo;
            theChart.DefaultSeries.Type = dotnetCHARTING.WinForms.SeriesType.Cylinder1D;
            theChart.DefaultSeries.DefaultElement.Transparency = 20;
            theChart.TempDirectory = "temp";
            dotnetCHARTING.WinForms.Series mainSeries;
            dotnetCHARTING.WinForms.Series override85Series;

            mainSeries = new dotnetCHARTING.WinForms.Series();
            override85Series = new dotnetCHARTING.WinForms.Series();

            mainSeries.LegendEntry.Value = mainSeries.LegendEntry.Name = mainSeries.Name = "Daily Vehicle Counts";

            // The order of the day names must match grid columns 1 to 7, because days[i] labels
            // the value read from column i + 1.
            string[] days = { StringResources.STR_Monday, StringResources.STR_Tuesday,
                                StringResources.STR_Wednesday,StringResources.STR_Thursday,
                                StringResources.STR_Friday,StringResources.STR_Saturday,
                                StringResources.STR_Sunday};

            int volTotal = 0;

            for (int i = 0; i < 7; i++)
            {
                dotnetCHARTING.WinForms.Element elem = new dotnetCHARTING.WinForms.Element();

                elem.Name = days[i];

                float yval0 = 0f;

                // A day is skipped when its cell is null or equal to CodeStrings.HARD_Splat, and
                // the skipped day adds nothing to volTotal.
                if ((tmpgrid.Rows[24].Cells[i + 1].Value != null) && 
                    (tmpgrid.Rows[24].Cells[i + 1].Value.ToString() != CodeStrings.HARD_Splat))
                {
                    float.TryParse(tmpgrid.Rows[24].Cells[i + 1].Value.ToString(), out yval0);
                    // The total truncates each day's value. For example, 1200.9 and 800.6 add up
                    // to 2000, not 2001.
                    volTotal += (int)yval0;

                    elem.YValue = (double)yval0;
                    elem.XValue = i;
                    mainSeries.Elements.Add(elem);
                }

                dotnetCHARTING.WinForms.Element elem1 = new dotnetCHARTING.WinForms.Element();
            }

            sc.Add(mainSeries);
            // The chart text shows the summed volume of all plotted days.
            theChart.Text = volTotal.ToString();
            theChart.SeriesCollection.Add(sc);

            theChart.XAxis.ShowGrid = true;
            theChart.XAxis.Label.Text = "Day";
            theChart.YAxis.Label.Text = "Vehicles";
            theChart.DefaultSeries.LegendEntry.Visible = true;

            theChart.Refresh();
            SetCursorToDefault();
        }

        /// <summary>
        /// Every cursor change goes through PerformSafelyBeginInvoke instead of setting Cursor
        /// directly.
        /// </summary>
        private void SetCursorTo(Cursor option)
        {
            this.PerformSafelyBeginInvoke(
                () =>
                {
                    this.Cursor = option;
                });
        }

        private void SetCursorToWait()
        {
            SetCursorTo(System.Windows.Forms.Cursors.WaitCursor);
        }

        private void SetCursorToDefault()
        {
            SetCursorTo(System.Windows.Forms.Cursors.Default);
        }

        /// <summary>
        /// Fills the week selectors for each enabled direction from that direction's analysis set.
        /// </summary>
        private void genWeekListBox()
        {
            if (_inbound)
            {
                genWeekListBox(_request.InboundAnalysisSet, incomingListBoxSelectWeek,
                    this.incomingListBoxSpeedChartSelectWeek, incomingListBoxVolChartSelectWeek,
                    incomingListBoxDailyVolChartSelectWeek, this.incomingListBoxCmpWkVol,
                    this.incomingListBoxCmpWkSpd);
            }

            if (_outbound)
            {
                genWeekListBox(_request.OutboundAnalysisSet, outgoingListBoxSelectWeek,
                    outgoingListBoxSpeedChartSelectWeek, outgoingListBoxVolChartSelectWeek,
                    outgoingListBoxDailyVolChartSelectWeek, outgoingListBoxCmpWkVol, outgoingListBoxCmpWkSpd);
            }
        }

        /// <summary>
        /// All six list boxes receive the same list of dates, and each ends up with its first entry
        /// selected. Only the first four are forced to single selection.
        /// </summary>
        private void genWeekListBox(HistogramAnalysisSet analysisSet, ListBox selectWeek, 
            ListBox speedChartSelectWeek, ListBox volChartSelectWeek, ListBox dailyVolChartSelectWeek,
            ListBox cmpWkVol, ListBox cmpWkSpd)
        {
            selectWeek.SelectionMode = SelectionMode.One;
            speedChartSelectWeek.SelectionMode = SelectionMode.One;
            volChartSelectWeek.SelectionMode = SelectionMode.One;
            dailyVolChartSelectWeek.SelectionMode = SelectionMode.One;
            selectWeek.Items.Clear();
            speedChartSelectWeek.Items.Clear();
            volChartSelectWeek.Items.Clear();
            dailyVolChartSelectWeek.Items.Clear();
            cmpWkSpd.Items.Clear();
            cmpWkVol.Items.Clear();
            // GetCoveredWeeks(false) supplies the week dates, and the time part of each is dropped
            // before it is added.
            List<DateTime> weeks = analysisSet.GetCoveredWeeks(false);
            if (weeks != null && weeks.Count > 0)
            {
                for (int i = 0; i < weeks.Count; i++)
                {
                    selectWeek.Items.Add(weeks[i].Date);
                    speedChartSelectWeek.Items.Add(weeks[i].Date);
                    volChartSelectWeek.Items.Add(weeks[i].Date);
                    dailyVolChartSelectWeek.Items.Add(weeks[i].Date);
                    cmpWkVol.Items.Add(weeks[i].Date);
                    cmpWkSpd.Items.Add(weeks[i].Date);
                }
            }
            else
            {
                // With no covered weeks, the data start date is the only entry. Each box then
                // still has one item, so setting SelectedIndex to 0 below cannot go out of range.
                selectWeek.Items.Add(analysisSet.GetDataStartDate().Date);
                speedChartSelectWeek.Items.Add(analysisSet.GetDataStartDate().Date);
                volChartSelectWeek.Items.Add(analysisSet.GetDataStartDate().Date);
                dailyVolChartSelectWeek.Items.Add(analysisSet.GetDataStartDate().Date);
                cmpWkVol.Items.Add(analysisSet.GetDataStartDate().Date);
                cmpWkSpd.Items.Add(analysisSet.GetDataStartDate().Date);
            }

            selectWeek.SelectedIndex = 0;
            speedChartSelectWeek.SelectedIndex = 0;
            volChartSelectWeek.SelectedIndex = 0;
            dailyVolChartSelectWeek.SelectedIndex = 0;
            cmpWkSpd.SelectedIndex = 0;
            cmpWkVol.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the month selector for each enabled direction.
        /// </summary>
        private void genMonthlyListBox()
        {
            if (_inbound)
            {
                genMonthlyListBox(_request.InboundAnalysisSet, incomingListBoxSelectMonth);
            }

            if (_outbound)
            {
                genMonthlyListBox(_request.OutboundAnalysisSet, outgoingListBoxSelectMonth); 
            }
        }

        /// <summary>
        /// Clears a list box, and does nothing when it is null.
        /// </summary>
        private void ClearList(ListBox list)
        {
            if (list != null)
            {
                list.Items.Clear();
            }
        }

        /// <summary>
        /// The month list box is filled inside PerformSafelyBeginInvoke from the items returned by
        /// GetCoveredMonths(false), which are added as they are.
        /// </summary>
        private void genMonthlyListBox(HistogramAnalysisSet analysisSet, ListBox listBox)
        {
            this.PerformSafelyBeginInvoke(
                () =>
                {
                    listBox.SelectionMode = SelectionMode.One;
                    ClearList(listBox);
                    List<ItemObject> items = analysisSet.GetCoveredMonths(false);
                    if (items != null && items.Count > 0)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            listBox.Items.Add(items[i]);
                        }
                    }
                    // There is no fallback entry for months, so the first item is selected only
                    // when at least one month was added. This avoids an out-of-range SelectedIndex
                    // on an empty list.
                    if (listBox.Items.Count > 0)
                        listBox.SelectedIndex = 0;
                });
        }
    }
}
