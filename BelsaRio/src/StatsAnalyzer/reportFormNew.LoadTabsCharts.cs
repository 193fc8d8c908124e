/*
 * Builds the report form's tab layout when the form loads. Using flags on _request and the
 * _inbound and _outbound direction switches, it renames or hides the incoming and outgoing
 * direction tabs and adds optional chart, raw-data, status and GPS map tabs. It then selects every
 * tab page once and starts report generation through genReportInThread. Radio-button and list-box
 * handlers later rebuild one direction's weekly or monthly grid as counts, speeds or
 * 85th-percentile speeds for the week or month picked in that direction's list box. The optional
 * tabs must be created before LoadTabPages, and report_thd is aborted when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraTab;
using BelsaRio.GUICore;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Components.ChartControls;
using BelsaRio.StatsAnalyzer.Components.RawData;
using dotnetCHARTING.WinForms;

namespace BelsaRio.StatsAnalyzer
{
	/// <summary>
	/// Summary description for reportForm
	/// </summary>
	public partial class reportFormNew : System.Windows.Forms.Form
	{


		/// <summary>
		/// Every step checks _request for null. With a null request, only LoadTabPages, disabling
		/// clbVehicleClasses and genReportInThread run. The optional tabs are built before
		/// LoadTabPages so that the pages added here are also visited by LoadTabPagesFor.
		/// </summary>
		private void reportForm_Load(object sender, System.EventArgs e)
		{

			// A merged request relabels the incoming tab. The dataset-name branch below skips
			// merging requests, so this label is not overwritten.
			if( _request != null && _request.IsMerging )
			{

				this.incomingTabPage.Text = "Merged";
			}

			// Setting PageVisible to false hides the page but keeps it in the TabPages collection,
			// so later code that refers to incomingTabPage still finds it.
			if( _request != null && !_inbound )
			{

				//if only processing outbound lane, remove incoming lane tab

				this.incomingTabPage.PageVisible = false ;

			}
			else if( _request != null && _request.InboundAnalysisSet != null && !_request.IsMerging )
			{
				// Only the first IncomingStatsInfo entry names the tab, so this needs at least one
				// entry when InboundAnalysisSet is set.
				this.incomingTabPage.Text	= _request.Project.IncomingStatsInfo[0].DatasetName ;
			}

			//Hidden tab for outbound

			if( _request != null && !_outbound )
			{

				//if only processing incoming lane, remove outgoing lane tab

				this.outgoingTabPage.PageVisible = false ;

			}
			else if( _request != null && _request.OutboundAnalysisSet != null )
			{
				// This mirrors the incoming case: the first OutgoingStatsInfo entry supplies the
				// outgoing tab's label.
				this.outgoingTabPage.Text	= _request.Project.OutgoingStatsInfo[0].DatasetName ;
			}

			// Each optional view below is built only when its request flag is true, and a full
			// garbage collection is forced after each one before the next is built.
			if (_request != null && _request.SpeedScatterChart == true)
			{
				CreateSpeedScatterChart();
				GC.Collect();
			}

			if (_request != null && _request.CountScatterChart == true)
			{
				CreateCountScatterControl();
				GC.Collect();
			}

			if (_request != null && _request.VolumeBySpeedHistogram == true)
			{
				CreateVolumeBySpeedHistogramChartControl();
				GC.Collect();
			}

			if (_request != null && _request.PercentileSpeed == true)
			{
				CreatePercentileSpeedControl();
				GC.Collect();
			}

			if (_request != null && _request.ViewRawData == true)
			{
				// CreateRawDataControl shows a message and adds no tab when the request has zero
				// target records.
				CreateRawDataControl();
				GC.Collect();
			}
			if (_request != null && _request.ChartVinAmbientTemp == true)
			{
				// This returns without adding a tab when the request carries no
				// StatusDataReportRequest.
				CreateChartVinAmbientTemp();
				GC.Collect();
			}
			if (_request != null && _request.ViewGPSLocationMap == true)
			{
				// The GPS map goes on the top-level directions tab control, not inside either
				// direction.
				CreateGPSLocationMapTab();
				GC.Collect();
			}
			// Outgoing pages are visited first and incoming pages last, so when both directions
			// are on, the incoming direction tab is the one left selected.
			LoadTabPages();
			// applyButton_Click also disables the vehicle class list, so it stays disabled after
			// an apply.
			clbVehicleClasses.Enabled = false;
			// The report thread started here is held in report_thd, which reportForm_FormClosed
			// aborts if it is still alive.
			genReportInThread();

			// DoAnalysis
			// this check forces iRap to not produce report tabs and only contain Gps Map Tab, Raw Data Tab.
			if (_request != null && !_request.DoAnalysis)
			{
				// When none of the per-direction chart flags (speed scatter, count scatter,
				// histogram, percentile) is set, both direction tabs are removed from the
				// collection altogether. Otherwise they stay and keep only their chart pages.
				if (!_request.SpeedScatterChart && !_request.CountScatterChart && !_request.VolumeBySpeedHistogram
					 && !_request.VolumeBySpeedHistogram && !_request.PercentileSpeed)
				{
					// Remove takes the page out of the collection, unlike the PageVisible hiding
					// used above, so later lookups through TabPages no longer find it.
					directionsXtraTabControl.TabPages.Remove(incomingTabPage);
					directionsXtraTabControl.TabPages.Remove(outgoingTabPage);
				}

				//incoming
				incomingAnalysisReportTabPage.PageVisible = false;
				// The analysis, grid and built-in chart pages are hidden whether or not their
				// direction tab was removed above. Hidden pages stay in their inner tab controls.
				incomingMonthlyGridTabPage.PageVisible = false;
				incomingWeeklyGridTabPage.PageVisible = false;
				incomingTabChartAvgDaily.PageVisible = false;
				incomingTabChartDailyVols.PageVisible = false;
				incomingTabChartWeeklyVols.PageVisible = false;
				// outgoing
				outgoingAnalysisReportTabPage.PageVisible = false;
				outgoingMonthlyGridTabPage.PageVisible = false;
				outgoingWeeklyGridTabPage.PageVisible = false;
				outgoingTabChartAvgDaily.PageVisible = false;
				outgoingTabChartDailyVols.PageVisible = false;
				outgoingTabChartWeeklyVols.PageVisible = false;
			}
		}

		/// <summary>
		/// The map is created non-interactive, and its date filter is set from the request's start
		/// and stop dates before InitMap is given the project.
		/// </summary>
		private void CreateGPSLocationMapTab()
		{
			this._GPSLocationMap = new GPSLocationMap();
			_GPSLocationMap.IsMapIntereactable = false;
			//Filter by date
			_GPSLocationMap.FilterByDates(_request.RequestInfo.StartDate, _request.RequestInfo.StopDate);
			_GPSLocationMap.InitMap(_request.Project);
			_GPSLocationMap.SwitchMapTo("Hyb"); //set to hybrid view by default
			_GPSLocationMap.Dock = DockStyle.Fill;

			DevExpress.XtraTab.XtraTabPage gpsLocationMapTabPage = new DevExpress.XtraTab.XtraTabPage();
			gpsLocationMapTabPage.Name = "GPS Map";
			gpsLocationMapTabPage.Text = gpsLocationMapTabPage.Name;
			gpsLocationMapTabPage.Controls.Add(this._GPSLocationMap);

			// Inserting at Count appends the page after all existing direction tabs.
			this.directionsXtraTabControl.TabPages.Insert(this.directionsXtraTabControl.TabPages.Count, gpsLocationMapTabPage);
			directionsXtraTabControl.SelectedTabPage = gpsLocationMapTabPage;
			// The index assignment runs after the page assignment, so the page at index 1 is the
			// one left selected.
			directionsXtraTabControl.SelectedTabPageIndex = 1;
		}

		private void dataGridWeeklyCnts_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{

		}

		//////////////////////////////
		//////////////////////////////

		private void outgoingRadioButtonShowCounts_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires both for the button that lost the check and for the one that
			// gained it; this test lets only the newly checked button regenerate the grid. The
			// week list box must hold DateTime items and have one selected, because SelectedItem
			// is unboxed directly.
			if( outgoingRadioButtonShowCounts.Checked )
			{
				SetCursorToWait() ;
				if( _outbound )
				{
					// null is passed as the total label. Only the monthly counts path in
					// updateOutgoingMonthlyData passes a label to receive a total.
					genWeeklyData( outgoingDataGridWeeklyView, null,
						( DateTime )outgoingListBoxSelectWeek.SelectedItem,
						SummaryReportSelection.Counts, _request.OutboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		//////////////////////////////
		//////////////////////////////

		private void outgoingRadioButtonShowSpeeds_CheckedChanged(object sender, System.EventArgs e)
		{
			// This is the same pattern as the counts handler: it rebuilds the outgoing weekly grid
			// as speeds for the selected week.
			if( outgoingRadioButtonShowSpeeds.Checked )
			{
				SetCursorToWait() ;
				if( _outbound )
				{
					genWeeklyData( outgoingDataGridWeeklyView, null,
						( DateTime )outgoingListBoxSelectWeek.SelectedItem,
						SummaryReportSelection.Speeds, _request.OutboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		//////////////////////////////
		//////////////////////////////

		private void outgoingRadioWkShow85spd_CheckedChanged(object sender, System.EventArgs e)
		{
			// It rebuilds the outgoing weekly grid with 85th-percentile speeds when this button
			// becomes checked.
			if( outgoingRadioWkShow85spd.Checked )
			{
				SetCursorToWait() ;
				if( _outbound )
				{
					genWeeklyData( outgoingDataGridWeeklyView, null,
						( DateTime )outgoingListBoxSelectWeek.SelectedItem,
						SummaryReportSelection.EightyFifthSpeeds, _request.OutboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		//////////////////////////////
		//////////////////////////////

		private void radioButtonShowSpeeds_CheckedChanged(object sender, System.EventArgs e)
		{
			// This is the incoming counterpart of outgoingRadioButtonShowSpeeds_CheckedChanged and
			// reads incomingListBoxSelectWeek.
			if( incomingRadioButtonShowSpeeds.Checked )
			{
				SetCursorToWait() ;
				if( _inbound )
				{
					genWeeklyData(incomingDataGridWeeklyView, null,
						( DateTime )incomingListBoxSelectWeek.SelectedItem,
						SummaryReportSelection.Speeds, _request.InboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		/////////////////////////////
		////////////////////////////

		private void radioWkShowCounts_CheckedChanged(object sender, System.EventArgs e)
		{

			// It rebuilds the incoming weekly grid as counts for the selected week when this
			// button becomes checked.
			if( incomingRadioButtonShowCounts.Checked )
			{
				SetCursorToWait() ;
				if( _inbound )
				{
					genWeeklyData( incomingDataGridWeeklyView, null,
						( DateTime )incomingListBoxSelectWeek.SelectedItem,
						SummaryReportSelection.Counts, _request.InboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		////////////////////////////
		///////////////////////////

		private void radioWkShow85spd_CheckedChanged(object sender, System.EventArgs e)
		{
			// It rebuilds the incoming weekly grid with 85th-percentile speeds when this button
			// becomes checked.
			if( incomingRadioWkShow85spd.Checked )
			{
				SetCursorToWait() ;
				if( _inbound )
				{
					genWeeklyData( incomingDataGridWeeklyView, null,
						( DateTime )incomingListBoxSelectWeek.SelectedItem,
						SummaryReportSelection.EightyFifthSpeeds, _request.InboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		//////////////////////////
		/////////////////////////

		private void radioMonthAvgShowSpeeds_CheckedChanged(object sender, System.EventArgs e)
		{
			// This button has no direction prefix in its name, but it drives
			// incomingDataGridMonthlyAvgs and is also tested by updateIncomingMonthlyData.
			if( radioButtonMonthShowSpeeds.Checked )
			{
				SetCursorToWait() ;
				// The selected month is fetched before the _inbound check. With no month selected,
				// itemObject is null, so dereferencing it throws, and ValueOfKey must hold a boxed
				// DateTime.
				ItemObject itemObject = incomingListBoxSelectMonth.SelectedItem as ItemObject ;
				if( _inbound )
				{
					genMonthlyData( incomingDataGridMonthlyAvgs, null, ( DateTime )itemObject.ValueOfKey,
					  SummaryReportSelection.Speeds, _request.InboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		/////////////////////////
		/////////////////////////

		private void radioMonthShowCounts_CheckedChanged(object sender, System.EventArgs e)
		{
			// It rebuilds the incoming monthly grid as counts. Unlike updateIncomingMonthlyData,
			// it passes no total label, so labelWeeklyTotal is left unchanged.
			if( incomingRadioButtonMonthShowCounts.Checked )
			{
				SetCursorToWait() ;
				ItemObject itemObject = incomingListBoxSelectMonth.SelectedItem as ItemObject ;
				if( _inbound )
				{
					genMonthlyData(incomingDataGridMonthlyAvgs, null, ( DateTime )itemObject.ValueOfKey,
					  SummaryReportSelection.Counts, _request.InboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		/////////////////////////
		////////////////////////

		private void radioMonthShow85spd_CheckedChanged(object sender, System.EventArgs e)
		{
			// It rebuilds the incoming monthly grid with 85th-percentile speeds for the month
			// selected in the list box.
			if( incomingRadioMonthShow85spd.Checked )
			{
				SetCursorToWait() ;
				ItemObject itemObject = incomingListBoxSelectMonth.SelectedItem as ItemObject ;
				if( _inbound )
				{
					genMonthlyData(incomingDataGridMonthlyAvgs, null, ( DateTime )itemObject.ValueOfKey,
					  SummaryReportSelection.EightyFifthSpeeds, _request.InboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		////////////////////////
		////////////////////////

		/**
		 * Handle the "Show Month Counts" radio button on the second tab
		 */
		private void outgoingRadioButtonMonthShowCounts_CheckedChanged(object sender, System.EventArgs e)
		{
			// The month list box must have an ItemObject selected whose ValueOfKey unboxes to
			// DateTime.
			if( outgoingRadioButtonMonthShowCounts.Checked )
			{
				SetCursorToWait() ;
				ItemObject itemObject = outgoingListBoxSelectMonth.SelectedItem as ItemObject ;
				if( _outbound )
				{
					genMonthlyData( outgoingDataGridMonthlyAvgs, null, ( DateTime )itemObject.ValueOfKey,
					  SummaryReportSelection.Counts, _request.OutboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		//////////////////////////
		/////////////////////////

		/**
		 * Handle the "Show Month Speeds" radio button on the second tab
		 */
		private void outgoingRadioButtonMonthShowSpeeds_CheckedChanged(object sender, System.EventArgs e)
		{
			// It rebuilds the outgoing monthly grid as speeds, passing no total label.
			if( outgoingRadioButtonMonthShowSpeeds.Checked )
			{
				SetCursorToWait() ;
				ItemObject itemObject = outgoingListBoxSelectMonth.SelectedItem as ItemObject ;
				if( _outbound )
				{
					genMonthlyData( outgoingDataGridMonthlyAvgs, null, ( DateTime )itemObject.ValueOfKey,
					  SummaryReportSelection.Speeds, _request.OutboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		//////////////////////////
		////////////////////////

		/**
		 * Handle the "Show Month 85th" radio button on the second tab
		 */
		private void outgoingRadioMonthShow85spd_CheckedChanged(object sender, System.EventArgs e)
		{
			// It rebuilds the outgoing monthly grid with 85th-percentile speeds for the selected
			// month.
			if( outgoingRadioMonthShow85spd.Checked )
			{
				SetCursorToWait() ;
				ItemObject itemObject = outgoingListBoxSelectMonth.SelectedItem as ItemObject ;
				if( _outbound )
				{
					genMonthlyData( outgoingDataGridMonthlyAvgs, null, ( DateTime )itemObject.ValueOfKey,
					  SummaryReportSelection.EightyFifthSpeeds, _request.OutboundAnalysisSet ) ;
				}
				SetCursorToDefault() ;
			}
		}

		//////////////////////////
		////////////////////////

		private void outgoingListBoxSelectMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A month change re-runs the outgoing update with whichever radio button is currently
			// checked.
			updateOutgoingMonthlyData() ;
		}

		///////////////////////////
		//////////////////////////

		private void updateIncomingMonthlyData()
		{
			// The whole update is wrapped in a delegate passed to PerformSafelyBeginInvoke, so the
			// radio buttons and the list box are read when that delegate runs.
			this.PerformSafelyBeginInvoke(delegate()
			{
				if( _inbound )
				{
					SetCursorToWait() ;
					// The radio buttons are tested in order: counts, then speeds, and otherwise
					// 85th-percentile speeds. The last branch therefore also runs when neither of
					// the first two is checked.
					if( incomingRadioButtonMonthShowCounts.Checked )
					{
						ItemObject itemObject = incomingListBoxSelectMonth.SelectedItem as ItemObject ;

						// Only the counts mode passes labelWeeklyTotal to receive the total.
						genMonthlyData( incomingDataGridMonthlyAvgs, labelWeeklyTotal,
							( DateTime )itemObject.ValueOfKey,
							SummaryReportSelection.Counts, _request.InboundAnalysisSet ) ;

						// The grid's total is copied to the daily chart label so both show the
						// same figure. The speeds and 85th modes leave both labels at the last
						// counts total.
						labelDailyChartTotalVol.Text = labelWeeklyTotal.Text ;

					}
					else if( radioButtonMonthShowSpeeds.Checked )
					{
						ItemObject itemObject = incomingListBoxSelectMonth.SelectedItem as ItemObject ;

						genMonthlyData(incomingDataGridMonthlyAvgs, null,
							( DateTime )itemObject.ValueOfKey,
							SummaryReportSelection.Speeds, _request.InboundAnalysisSet ) ;
					}
					else
					{
						ItemObject itemObject = incomingListBoxSelectMonth.SelectedItem as ItemObject ;

						genMonthlyData(incomingDataGridMonthlyAvgs, null,
							( DateTime )itemObject.ValueOfKey,
							SummaryReportSelection.EightyFifthSpeeds, _request.InboundAnalysisSet ) ;
					}
					SetCursorToDefault() ;
				}
			});
		}

		//////////////////////////
		//////////////////////////

		private void updateOutgoingMonthlyData()
		{
			// This mirrors updateIncomingMonthlyData for the outgoing grid, labels and
			// OutboundAnalysisSet.
			this.PerformSafelyBeginInvoke(delegate()
			{
				if( _outbound )
				{
					SetCursorToWait() ;
					// Handle the "Show Month Counts" radio button on the second
					//	tab
					if( outgoingRadioButtonMonthShowCounts.Checked )
					{
						ItemObject itemObject =
							outgoingListBoxSelectMonth.SelectedItem as ItemObject ;

						genMonthlyData( outgoingDataGridMonthlyAvgs,
							labelOutboundWeeklyTotal,
							( DateTime )itemObject.ValueOfKey,
							SummaryReportSelection.Counts, _request.OutboundAnalysisSet ) ;

						// It copies the outgoing counts total to the outgoing daily chart label,
						// just as the incoming path does.
						labelOutboundDailyChartTotalVol.Text = labelOutboundWeeklyTotal.Text ;
					}
					// Handle the "Show Month Speeds" radio button on the
					//	second tab
					else if( outgoingRadioButtonMonthShowSpeeds.Checked )
					{
						ItemObject itemObject =
							outgoingListBoxSelectMonth.SelectedItem as ItemObject ;

						genMonthlyData( outgoingDataGridMonthlyAvgs,
							null,
							( DateTime )itemObject.ValueOfKey,
							SummaryReportSelection.Speeds, _request.OutboundAnalysisSet ) ;
					}
					// Handle the "Show Month 85th%" radio button on the second
					//	tab
					else
					{
						ItemObject itemObject =
							outgoingListBoxSelectMonth.SelectedItem as ItemObject ;

						genMonthlyData( outgoingDataGridMonthlyAvgs,
							null,
							( DateTime )itemObject.ValueOfKey,
							SummaryReportSelection.EightyFifthSpeeds, _request.OutboundAnalysisSet ) ;
					}
					SetCursorToDefault() ;
				}
			});
		}

		private void listBoxSelectMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A month change re-runs the incoming update with whichever radio button is currently
			// checked.
			updateIncomingMonthlyData() ;
		}

		//////////////////////////
		///////////////////////////

		private void updateShownChartTabPage()
		{
			// Only incoming chart pages are synced here. Each chart page's own week list box is
			// set to the grid's week index, so the lists must hold weeks in the same order; for
			// example, week index 3 picked on the grid makes index 3 current on the chart list.
			if( incomingTabControl.SelectedTabPage == incomingTabChartAvgDaily )
			{
				incomingListBoxSpeedChartSelectWeek.SelectedIndex =
					incomingListBoxSelectWeek.SelectedIndex ;

				// The checkbox state is passed through as the compare-weeks flag for the chart.
				updateIncomingChartAvgDailySpdByHr( incomingCheckBoxEnCmpWkSpds.Checked ) ;
			}
			if( incomingTabControl.SelectedTabPage == incomingTabChartWeeklyVols )
			{
				incomingListBoxVolChartSelectWeek.SelectedIndex =
					incomingListBoxSelectWeek.SelectedIndex ;

				updateIncomingChartAvgWeekdayVols( incomingCheckBoxEnCmpWkVol.Checked );
			}
			if( incomingTabControl.SelectedTabPage == incomingTabChartDailyVols )
			{
				incomingListBoxDailyVolChartSelectWeek.SelectedIndex =
					incomingListBoxSelectWeek.SelectedIndex ;

				// The week is read back from the list box just synced, so it must contain DateTime
				// items.
				genInboundChartDailyVols( ( DateTime )
					incomingListBoxDailyVolChartSelectWeek.SelectedItem
					 ) ;
			}
		}

		//////////////////////////
		//////////////////////////

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each page switch re-syncs the shown chart page to the currently selected week.
			updateShownChartTabPage() ;
		}


		void reportForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// If report generation is still running when the form closes, Thread.Abort raises a
			// ThreadAbortException in that thread.
			if( report_thd != null )
				if( report_thd.IsAlive )
					report_thd.Abort ();
		}

		private void reportFormNew_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+C copies the report under a wait cursor, and any exception from the copy is
			// discarded.
			if (e.KeyCode == Keys.C && e.Control)
			{
				try
				{
					using (new CWaitCursor())
					{
						copyToClipboard();
					}
				}
				catch (Exception)
				{
				}
			}
			else if (e.KeyCode == Keys.H && e.Control)
			{
				try
				{
					// For Ctrl+H, the configured value is cast to CustomExportOption. Exactly two
					// options are handled, and any other value throws. The catch below then shows
					// the exception's message in a message box.
					CustomExportOption customOption =
						(CustomExportOption)StatsAnalyzerConfig.CustomExportOption;
					if (customOption.Equals(CustomExportOption.CityOfFenbedex))
					{
						// This option copies the first full day's data to the clipboard.
						copyToClipboardForFirstFullDay();
					}
					else if (customOption.Equals(CustomExportOption.Dorlevia))
					{
						LanvemexCustomReport dorleviaReport = new LanvemexCustomReport();
						// This option builds a separate custom report from the current request
						// rather than from the form's grids.
						dorleviaReport.CreateReport(this._request);
					}
					else
					{
						throw new NullReferenceException("Uknown Option. Option does not currently exist");
					}

				}
				catch (Exception exc)
				{
					MessageBox.Show(exc.Message);
				}
			}
		}

		/// <summary>
		/// For each enabled direction, a speed scatter control is built from that direction's
		/// analysis set and refreshed before it is placed on a new page. The page is appended to
		/// that direction's inner tab control, and index 1 is left selected. Only the outgoing
		/// control also gets focus.
		/// </summary>
		private void CreateSpeedScatterChart()
		{
			if (_inbound)
			{
				this._incomingSpeedScatterChartControl = new SpeedScatterChartControl(_request.InboundAnalysisSet, true, false);
				this._incomingSpeedScatterChartControl.Dock = DockStyle.Fill;
				_incomingSpeedScatterChartControl.RefreshChart();
				var tab = new DevExpress.XtraTab.XtraTabPage();
				tab.Name = StringResources.STR_AverageSpeedChart;
				tab.Text = tab.Name;
				tab.Controls.Add(_incomingSpeedScatterChartControl);

				this.incomingTabControl.TabPages.Insert(this.incomingTabControl.TabPages.Count, tab);
				incomingTabControl.SelectedTabPage = tab;
				incomingTabControl.SelectedTabPageIndex = 1;
			}
			if (_outbound)
			{
				this._outgoingSpeedScatterChartControl = new SpeedScatterChartControl(_request.OutboundAnalysisSet, true, false);
				this._outgoingSpeedScatterChartControl.Dock = DockStyle.Fill;
				_outgoingSpeedScatterChartControl.RefreshChart();
				_outgoingSpeedScatterChartControl.Focus();
				var tab = new DevExpress.XtraTab.XtraTabPage();
				tab.Name = StringResources.STR_AverageSpeedChart;
				tab.Text = tab.Name;
				tab.Controls.Add(_outgoingSpeedScatterChartControl);

				this.outgoingTabControl.TabPages.Insert(this.outgoingTabControl.TabPages.Count, tab);
				outgoingTabControl.SelectedTabPage = tab;
				outgoingTabControl.SelectedTabPageIndex = 1;
			}
		}

		/// <summary>
		/// This follows the same per-direction pattern as CreateSpeedScatterChart. The count
		/// scatter control gets no RefreshChart call here.
		/// </summary>
		private void CreateCountScatterControl()
		{
			if (_inbound)
			{
				this._incomingCountScatterControl = new CountScatterControl(_request.InboundAnalysisSet);
				this._incomingCountScatterControl.Dock = DockStyle.Fill;
				var tab = new DevExpress.XtraTab.XtraTabPage();
				tab.Name = StringResources.STR_Vehicle_Volumes_Chart;
				tab.Text = tab.Name;
				tab.Controls.Add(_incomingCountScatterControl);

				this.incomingTabControl.TabPages.Insert(this.incomingTabControl.TabPages.Count, tab);
				incomingTabControl.SelectedTabPage = tab;
				incomingTabControl.SelectedTabPageIndex = 1;
			}
			if (_outbound)
			{
				this._outgoingCountScatterControl = new CountScatterControl(_request.OutboundAnalysisSet);
				this._outgoingCountScatterControl.Dock = DockStyle.Fill;
				var tab = new DevExpress.XtraTab.XtraTabPage();
				tab.Name = StringResources.STR_Vehicle_Volumes_Chart;
				tab.Text = tab.Name;
				tab.Controls.Add(_outgoingCountScatterControl);

				this.outgoingTabControl.TabPages.Insert(this.outgoingTabControl.TabPages.Count, tab);
				outgoingTabControl.SelectedTabPage = tab;
				outgoingTabControl.SelectedTabPageIndex = 1;
			}

		}

		/// <summary>
		/// The page title here is a fixed string, not one of the StringResources entries the other
		/// chart tabs use.
		/// </summary>
		private void CreateVolumeBySpeedHistogramChartControl()
		{
			if (_inbound)
			{
				this._incomingVolumeBySpeedHistogramControl = new VolumeBySpeedHistogramChartControl(_request.InboundAnalysisSet);
				this._incomingVolumeBySpeedHistogramControl.Dock = DockStyle.Fill;
				var tab = new DevExpress.XtraTab.XtraTabPage();
				tab.Name = "Volume By Speed Histogram";
				tab.Text = tab.Name;
				tab.Controls.Add(_incomingVolumeBySpeedHistogramControl);

				this.incomingTabControl.TabPages.Insert(this.incomingTabControl.TabPages.Count, tab);
				incomingTabControl.SelectedTabPage = tab;
				incomingTabControl.SelectedTabPageIndex = 1;
			}
			if (_outbound)
			{

				this._outgoingVolumeBySpeedHistogramControl = new VolumeBySpeedHistogramChartControl(_request.OutboundAnalysisSet);
				this._outgoingVolumeBySpeedHistogramControl.Dock = DockStyle.Fill;
				var tab = new DevExpress.XtraTab.XtraTabPage();
				tab.Name = "Volume By Speed Histogram";
				tab.Text = tab.Name;
				tab.Controls.Add(_outgoingVolumeBySpeedHistogramControl);

				this.outgoingTabControl.TabPages.Insert(this.outgoingTabControl.TabPages.Count, tab);
				outgoingTabControl.SelectedTabPage = tab;
				outgoingTabControl.SelectedTabPageIndex = 1;

			}
		}

		private void CreateRawDataControl()
		{
			// With zero target records, no raw-data tab is built. Both cursor mechanisms are
			// reset, because the form may be showing a wait cursor at this point.
			if (_request.TotalNumTargetRecords == 0)
			{
				MessageBox.Show("Raw data view for this data is not available. Please click Export Data on the top menu.");
				// Reset cursor back to normal
				this.UseWaitCursor = false;
				SetCursorToDefault();
				GC.Collect();
				return;
			}
			// The raw-data control receives the whole request rather than one direction's analysis
			// set, so it sits on the top-level directions tab control.
			_viewRawDataControl = new ViewRawDataControl(_request);
			_viewRawDataControl.Dock = DockStyle.Fill;
			var tabPage = new DevExpress.XtraTab.XtraTabPage();
			tabPage.Name = StringResources.STR_RawData;
			tabPage.Text = tabPage.Name;
			tabPage.Controls.Add(_viewRawDataControl);

			// The raw-data page is appended without being selected, unlike the GPS map and status
			// pages.
			this.directionsXtraTabControl.TabPages.Insert(this.directionsXtraTabControl.TabPages.Count, tabPage);
			GC.Collect();
		}
		private void CreateChartVinAmbientTemp()
		{
			if (_request.StatusDataReportRequest == null)
				return;
			// The status chart is built from the request's StatusDataReportRequest, which was
			// checked for null above.
			_chartStatusRecordsControl = new ChartStatusRecordsControl(_request.StatusDataReportRequest);
			_chartStatusRecordsControl.Dock = DockStyle.Fill;

			var tabPage = new DevExpress.XtraTab.XtraTabPage();
			tabPage.Name = "Vin/Ambient Temp";
			tabPage.Text = tabPage.Name;
			tabPage.Controls.Add(_chartStatusRecordsControl);

			// The page is appended to the directions tab control, and index 1 is then left
			// selected.
			this.directionsXtraTabControl.TabPages.Insert(this.directionsXtraTabControl.TabPages.Count, tabPage);
			directionsXtraTabControl.SelectedTabPage = tabPage;
			directionsXtraTabControl.SelectedTabPageIndex = 1;
		}
		/// <summary>
		/// This follows the same per-direction pattern as the other chart builders, with a fixed
		/// page title.
		/// </summary>
		private void CreatePercentileSpeedControl()
		{
			if (_inbound)
			{
				this._incomingChartPercentileSpeedControl = new ChartPercentileSpeedControl(_request.InboundAnalysisSet);
				this._incomingChartPercentileSpeedControl.Dock = DockStyle.Fill;
				var tab = new DevExpress.XtraTab.XtraTabPage();
				tab.Name = "Chart Percentile Speed";
				tab.Text = tab.Name;
				tab.Controls.Add(_incomingChartPercentileSpeedControl);

				this.incomingTabControl.TabPages.Insert(this.incomingTabControl.TabPages.Count, tab);
				incomingTabControl.SelectedTabPage = tab;
				incomingTabControl.SelectedTabPageIndex = 1;
			}
			if (_outbound)
			{
				this._outgoingChartPercentileSpeedControl = new ChartPercentileSpeedControl(_request.OutboundAnalysisSet);
				this._outgoingChartPercentileSpeedControl.Dock = DockStyle.Fill;
				var tab = new DevExpress.XtraTab.XtraTabPage();
				tab.Name = "Chart Percentile Speed";
				tab.Text = tab.Name;
				tab.Controls.Add(_outgoingChartPercentileSpeedControl);

				this.outgoingTabControl.TabPages.Insert(this.outgoingTabControl.TabPages.Count, tab);
				outgoingTabControl.SelectedTabPage = tab;
				outgoingTabControl.SelectedTabPageIndex = 1;
			}
		}

		/// <summary>
		/// Iterates all given tab pages and selects each of them
		/// so all of the UI is loaded
		/// </summary>
		private void LoadTabPages()
		{
			// Each direction's top-level tab is made current before its inner pages are stepped
			// through.
			if( _outbound )
			{
				directionsXtraTabControl.SelectedTabPage = outgoingTabPage;
				LoadTabPagesFor( outgoingTabControl ) ;
			}
			if( _inbound )
			{
				directionsXtraTabControl.SelectedTabPage = incomingTabPage;
				LoadTabPagesFor( incomingTabControl ) ;
			}
		}

		/// <summary>
		/// Iterates tab pages from left to right and selects the pages which contains
		/// the child controls with some sort of logic behind (QEWD-2843)
		/// </summary>
		/// <param name="tabControl"></param>
		private void LoadTabPagesFor( XtraTabControl tabControl )
		{
			// LoadTabPagesFor does nothing for a null control or a control with no pages.
			if( tabControl == null )
				return ;

			// Quit if there are no pages ;
			int pageCount = tabControl.TabPages.Count ;
			if( pageCount == 0 )
				return ;

			// The starting index is restored afterward. After a Create method has run, this is
			// usually 1; for example, with 4 pages starting at 1, the pages are selected as 0, 1,
			// 2, 3 and then 1 again.
			int originalIndex = tabControl.SelectedTabPageIndex ;

			// Iterate each page and select it
			for( int i = 0; i < pageCount; i++ )
			{
				// Each assignment makes that page current, so its contents get a chance to load.
				tabControl.SelectedTabPageIndex = i ;
			}

			// Set back to original one
			tabControl.SelectedTabPageIndex = originalIndex ;
		}

		/// <summary>
		/// Apply only disables the vehicle class list; no report is regenerated here.
		/// </summary>
		private void applyButton_Click(object sender, EventArgs e)
		{
				//reset vehicle classes listbox
				clbVehicleClasses.Enabled = false;
		}
		/// <summary>
		/// QEWD-2004 07/21/2010
		/// Handles "Copy" right-click contextMenuStrip item to copy the rich text
		/// boxes (reports) to Windows clipboard for easy pasting in other
		/// applications.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only the two named report boxes copy anything, and both copy their RTF content. A
			// box with any other name, or a source that is not a RichTextBox, copies nothing.
			RichTextBox rtb = GetSourceFromToolStripItem(sender);
			if (rtb != null)
			{
				if (rtb.Name.Equals("incomingRichTextBox"))
				{
					Clipboard.SetText(rtb.Rtf, TextDataFormat.Rtf);
				}
				else if (rtb.Name.Equals("outgoingRichTextBox"))
				{
					Clipboard.SetText(rtb.Rtf, TextDataFormat.Rtf);
				}
			}
		}
		/// <summary>
		/// Gets the Source RichTextBox that called this from its
		/// ContextMenuStrip
		/// </summary>
		/// <param name="sender"></param>
		/// <returns></returns>
		private RichTextBox GetSourceFromToolStripItem(object sender)
		{
			// Retrieve the ToolStrip that owns the item that was clicked
			ToolStripItem item = sender as ToolStripItem;

			// Check whether the click came from a ToolStrip
			if (item != null)
			{
				// Retrieve the context menu control
				ContextMenuStrip containerControl = item.Owner as ContextMenuStrip;
				if (containerControl != null)
				{
					// SourceControl is the control that opened the context menu. The as-cast
					// yields null when that control is not a RichTextBox.
					return containerControl.SourceControl as RichTextBox;
				}
			}
			return null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer components are disposed only on an explicit Dispose, not from the
			// finalizer path, while base.Dispose runs in both cases.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}	// class
}	// namespace
