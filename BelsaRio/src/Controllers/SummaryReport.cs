/*
 * Builds a one-page traffic summary as an eight-column grid for DevExpress reporting. Create calls
 * MakeSummaryReport, which calls BuildSummaryGrid to walk the summary page value by value. Each
 * cell gets a running integer key stored as text in the grid, and its real text, font and border
 * are stored in a map under that same key. While filling cells, the code tracks the longest text
 * length per column, and MakeSummaryReport copies those lengths onto the grid before handing grid
 * and map to the report builder. The speedlane flag changes both the allocated row count and which
 * rows are written. A second path builds an XRTable report from a DataSet, scaling the same
 * lengths into cell widths and swapping each printed key for its stored descriptor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models;
using BelsaRio.StatsAnalyzer.Models.Reports;

namespace BelsaRio.Controllers {

	/// <summary>
	/// The constructor fixes the inputs once. The width list and descriptor map are rebuilt from
	/// scratch on every grid build, so after a call to Create they describe only that most recent
	/// build.
	/// </summary>
	[Serializable]
	public class SummaryReport {
		private static int Cell1Width = 150;
		private static int Cell2Width = 150;

		/// <summary>
		/// Supplies the project handed to the report container in Create, and is passed unchanged
		/// to the BigGrid constructor.
		/// </summary>
		private AnalysisSet _analysisSet;
		/// <summary>
		/// When true, the speed-interval and time-interval rows and the class legend row are
		/// omitted. The class-count block is always written, and class counts are read from index 0
		/// instead of 1.
		/// </summary>
		private bool _isSpeedlane;
		/// <summary>
		/// Source of every value shown in the grid. Each text placed from it has its Length read,
		/// so string properties such as ProjectNotes and the per-day values must be non-null.
		/// </summary>
		private SummaryPage _summaryPage;
		/// <summary>
		/// One entry per grid column, eight in all, each holding the longest text length written to
		/// that column in characters. Entries start at -1 and only grow through Math.Max.
		/// </summary>
		private List<int> _summaryFieldWidths;
		/// <summary>
		/// Maps each sequential cell key to that cell's text, font and border. The same key is
		/// written as a string into the grid cell, so the two can be joined again when the report
		/// is drawn.
		/// </summary>
		private Dictionary<int, CellDescriptor> _cellDescriptorMap;

		/// <summary>
		/// Builds the grid-backed report and generates its document, then wraps it together with
		/// the analysis request's project. The grid build happens inside this call, so callers need
		/// no preparation step.
		/// </summary>
		public XtraReportContainer Create() {
			XtraReport report = MakeSummaryReport();
			// Page generation happens here, before the container is returned, so the caller
			// receives a report whose document has already been produced.
			report.CreateDocument(true);
			return new XtraReportContainer(report, null, _analysisSet.Request.Project);
		}

		/// <summary>
		/// BuildSummaryGrid runs first because it repopulates _summaryFieldWidths and
		/// _cellDescriptorMap, and both are read immediately afterwards.
		/// </summary>
		private XtraReport MakeSummaryReport() {
			BigGrid grid = BuildSummaryGrid();
			// Replaces the grid's column widths with the measured character lengths.
			// _summaryFieldWidths holds eight entries, so this indexing relies on the grid
			// reporting at most eight columns.
			for (int i = 0; i < grid.FieldWidths.Count; i++) {
				grid.FieldWidths[i] = _summaryFieldWidths[i];
			}
			BigGridReport reportBuilder;
			reportBuilder = new BigGridReport("summarygrid", false, string.Empty, "summary grid");
			// The builder receives the same map BuildSummaryGrid filled, which lets it resolve
			// each cell's key string back into text and style.
			return reportBuilder.Create(grid, _cellDescriptorMap);
		}



		private BigGrid BuildSummaryGrid() {
			_summaryFieldWidths = new List<int>();
			_cellDescriptorMap = new Dictionary<int, CellDescriptor>();
			int fieldWidthIndex = 0;
			// Eight -1 entries, one per column. Every column from 0 through 7 is written at least
			// by the day-of-week header row, so none is left at -1 by the end.
			for (int i = 0; i < 8; i++) {
				_summaryFieldWidths.Add(-1);
			}

			// Every cell below repeats the same steps: widen the column's recorded length, store
			// the current key in the grid, build a descriptor, then post-increment the key. Keys
			// therefore run 0, 1, 2, … in the order cells are written.
			fieldWidthIndex = 0;
			int rowIndex = 0;
			int cellIndex = 0;
			object[,] cells;
			// Rows allocated are 28 plus one per class for speedlane data, 30 plus classes for
			// other data that has classes, and 28 otherwise. Tracing the writes, non-speedlane
			// data with three classes fills rows 0–31 of 33, speedlane data with three classes
			// fills rows 0–28 of 31, and unwritten rows stay null.
			if (_isSpeedlane) {
				cells = new object[28 + _summaryPage.VehicleClasses.Count, 8];
			} else {
				if (_summaryPage.VehicleClasses.Count > 0) {
					cells = new object[28 + _summaryPage.VehicleClasses.Count + 2, 8];
				} else {
					cells = new object[28, 8];
				}
			}

			CellDescriptor cd;
			string str = StringResources.STR_TRAFFICAnalysisReport;
			// The title sets column 0 directly instead of through Math.Max, which replaces the
			// initial -1 with the title's length before any comparison takes place.
			_summaryFieldWidths[fieldWidthIndex] = str.Length;
			// The grid cell holds only the key as a string, never the visible text; the visible
			// text lives in the descriptor stored under that key.
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 18f, FontStyle.Bold);
			// Post-increment gives this cell the current key and leaves the next value for the
			// following cell, keeping keys unique across the whole grid.
			_cellDescriptorMap[cellIndex++] = cd;

			// Rows advance only through these explicit increments. Cells on the same row share
			// rowIndex while fieldWidthIndex moves right.
			rowIndex++;

			fieldWidthIndex = 0;
			str = "For Project:";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;
			fieldWidthIndex++;

			// The project name lands in column 1, so its length competes with every other column-1
			// value for that column's width.
			str = _summaryPage.ProjectName;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = "Project Notes:";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// Notes are measured whole, so one long note widens column 1 for every row of the
			// report.
			str = _summaryPage.ProjectNotes;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = StringResources.STR_LocationName;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.DatasetName;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = StringResources.STR_ReportGenerated;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// A custom format with a 24-hour clock and no seconds, giving 16 characters with
			// single-character separators. With no culture given, '/' and ':' follow the current
			// culture's separators.
			str = _summaryPage.ReportGenerated.ToString("MM/dd/yyyy HH:mm");
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			// Both interval rows are written only for non-speedlane data. The speedlane row count
			// allocated above leaves room without them.
			if (_isSpeedlane == false) {
				rowIndex++;

				fieldWidthIndex = 0;
				str = StringResources.STR_SpeedIntervals;
				_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
				cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
				cd = new CellDescriptor(str);
				cd.TheBorderSide = BorderSide.None;
				cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
				_cellDescriptorMap[cellIndex++] = cd;

				fieldWidthIndex++;
				// The interval and the unit text are joined by one space, so an interval of 5
				// becomes "5 " followed by the units.
				str = _summaryPage.SpeedInterval.ToString() + " " + _summaryPage.Units;
				_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
				cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
				cd = new CellDescriptor(str);
				cd.TheBorderSide = BorderSide.None;
				cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
				_cellDescriptorMap[cellIndex++] = cd;

				rowIndex++;

				fieldWidthIndex = 0;
				str = StringResources.STR_TimeIntervals;
				_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
				cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
				cd = new CellDescriptor(str);
				cd.TheBorderSide = BorderSide.None;
				cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
				_cellDescriptorMap[cellIndex++] = cd;

				fieldWidthIndex++;
				// A zero interval shows the localized instant label instead of the digit 0.
				if (_summaryPage.TimeInterval == 0) {
					str = StringResources.STR_Instant;
				} else {
					str = _summaryPage.TimeInterval.ToString();
				}
				_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
				cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
				cd = new CellDescriptor(str);
				cd.TheBorderSide = BorderSide.None;
				cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
				_cellDescriptorMap[cellIndex++] = cd;
			}

			// This increment moves past either the interval rows or the generated-time row, so
			// both layouts continue the date range on a fresh row.
			rowIndex++;

			fieldWidthIndex = 0;
			str = "Traffic Report From";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// Seconds are included here, unlike the generated time, so each end of the range is 19
			// characters.
			str = _summaryPage.ReportFromStart.ToString("MM/dd/yyyy HH:mm:ss");
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			// The range fills four columns on one row: label, start, the word through, and stop.
			fieldWidthIndex++;
			str = "through";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.ReportFromStop.ToString("MM/dd/yyyy HH:mm:ss");
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = StringResources.STR_85ThPercentileSpeed;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// The unit is appended on this row; the Speed section further down shows the same
			// value without it.
			str = _summaryPage.EightyFifthSpeed.ToString() + " " + _summaryPage.Units;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			// Unlike most labels, this one is a fixed English string rather than a StringResources
			// entry, so it is not localized.
			str = "85th Percentile Vehicles";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.EightyFifthVehicles.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = StringResources.STR_MaxSpeed;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// Maximum speed in column 1, followed on the same row by "on" in column 2 and its
			// timestamp in column 3.
			str = _summaryPage.MaxSpeed.ToString() + " " + _summaryPage.Units;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = "on";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// Same 19-character format as the report range, so the timestamp column is at least 19
			// wide.
			str = _summaryPage.MaxSpeedTime.ToString("MM/dd/yyyy HH:mm:ss");
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = "Total Vehicles";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// Total vehicles also serves as the divisor for every class percentage in the
			// class-count block.
			str = _summaryPage.TotalVehicles.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = "AADT:";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.Aadt.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = "Volumes -";
			// Section headings in 18pt bold count each character as 1.5 so that column 0 is wide
			// enough for the larger font. "Volumes -" has 9 characters and claims at least 13,
			// since 13.5 is truncated by the int cast.
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], (int)(str.Length * 1.5));
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 18f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = "weekly counts";
			// "weekly counts" has 13 characters and claims at least 19, since 19.5 is truncated.
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], (int)(str.Length * 1.5));
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 18f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			// The header row starts at column 1, leaving column 0 blank above the row labels. The
			// Bottom border underlines each heading.
			fieldWidthIndex = 1;
			str = StringResources.STR_Time;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.Bottom;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = "5 Day";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.Bottom;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = "7 Day";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.Bottom;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			// Row label in column 0; the two averages follow under the "5 Day" and "7 Day"
			// headings.
			str = "Average Daily";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			// The double increment skips column 1, which carries no value on this row, so the
			// averages land in columns 2 and 3 under their headings.
			fieldWidthIndex++;
			fieldWidthIndex++;

			str = _summaryPage.FiveDayAverage.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.SevenDayAverage.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			// This row fills four columns: label, peak time under the Time heading, then the
			// five-day and seven-day values.
			str = "AM Peak";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// 'hh' is the 12-hour clock with no AM/PM marker, so an afternoon peak at 17:30 prints
			// as 05:30. The row label supplies the AM or PM context.
			str = _summaryPage.MorningFiveHourPeak.ToString("hh:mm");
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.FiveDayAverageAMPeak.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.SevenDayAverageAMPeak.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			// Same four-column layout as the AM row, with the afternoon peak time formatted the
			// same 12-hour way.
			str = "PM Peak";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.AfternoonFiveHourPeak.ToString("hh:mm");
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.FiveDayAveragePMPeak.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.SevenDayAveragePMPeak.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = StringResources.STR_Speed;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			// Another 18pt bold heading, but measured at its plain length rather than the 1.5
			// factor used for the Volumes headings.
			cd.TheFont = new Font("Calibri", 18f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = "Speed Limit:";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// The speed limit is shown as a bare number without the unit suffix.
			str = _summaryPage.SpeedLimit.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = "85th Percentile Speed:";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// The same percentile value as the earlier row, printed here without the unit.
			str = _summaryPage.EightyFifthSpeed.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = "Average Speed:";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.AverageSpeed.ToString();
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			// Day headings fill columns 1 through 7, Monday to Sunday. This row is the reason the
			// grid is eight columns wide.
			fieldWidthIndex = 1;
			str = StringResources.STR_Monday;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.Bottom;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = StringResources.STR_Tuesday;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.Bottom;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = StringResources.STR_Wednesday;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.Bottom;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = StringResources.STR_Thursday;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.Bottom;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = StringResources.STR_Friday;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.Bottom;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = StringResources.STR_Saturday;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.Bottom;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = StringResources.STR_Sunday;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.Bottom;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			// Each of the following three rows puts a label in column 0 and one value per weekday
			// in columns 1–7, aligned under the day headings.
			str = "Count over limit";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// The per-day values are already strings on the summary page and are placed as they
			// are, with no formatting or unit added here.
			str = _summaryPage.MondayCountOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.TuesdayCountOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.WednesdayCountOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.ThursdayCountOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.FridayCountOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.SaturdayCountOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.SundayCountOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = "% over limit";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// Percentages also arrive preformatted; no percent sign or rounding is applied at this
			// point.
			str = _summaryPage.MondayPercentOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.TuesdayPercentOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.WednesdayPercentOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.ThursdayPercentOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.FridayPercentOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.SaturdayPercentOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.SundayPercentOverLimit;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			rowIndex++;

			fieldWidthIndex = 0;
			str = "Avg Speeder";
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			// The average speeder values follow the same Monday-to-Sunday column order as the
			// headings.
			str = _summaryPage.MondayAverageSpeeder;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.TuesdayAverageSpeeder;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.WednesdayAverageSpeeder;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.ThursdayAverageSpeeder;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.FridayAverageSpeeder;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.SaturdayAverageSpeeder;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			fieldWidthIndex++;
			str = _summaryPage.SundayAverageSpeeder;
			_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
			cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
			cd = new CellDescriptor(str);
			cd.TheBorderSide = BorderSide.None;
			cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
			_cellDescriptorMap[cellIndex++] = cd;

			// The class block is written for all speedlane data, and for other data only when
			// classes exist, matching the extra rows allocated for each case.
			if (_isSpeedlane == true || _summaryPage.VehicleClasses.Count > 0) {
				rowIndex++;

				fieldWidthIndex = 0;
				str = "Class Counts";
				// The heading shares its row with the Number and % headings, because no row
				// increment comes before them.
				_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
				cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
				cd = new CellDescriptor(str);
				cd.TheBorderSide = BorderSide.None;
				cd.TheFont = new Font("Calibri", 18f, FontStyle.Bold);
				_cellDescriptorMap[cellIndex++] = cd;

				// Resetting to column 1 places the Number heading above the counts written in
				// column 1 of each class row.
				fieldWidthIndex = 1;
				str = StringResources.STR_Number;
				_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
				cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
				cd = new CellDescriptor(str);
				cd.TheBorderSide = BorderSide.Bottom;
				cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
				_cellDescriptorMap[cellIndex++] = cd;

				fieldWidthIndex++;
				str = "%";
				_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
				cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
				cd = new CellDescriptor(str);
				cd.TheBorderSide = BorderSide.Bottom;
				cd.TheFont = new Font("Calibri", 11f, FontStyle.Bold);
				_cellDescriptorMap[cellIndex++] = cd;

				// Counts are read from index 0 for speedlane data and from index 1 otherwise, so
				// ClassCounts needs at least VehicleClasses.Count + n entries. For example, three
				// classes in non-speedlane data read ClassCounts[1], [2] and [3].
				int n;
				if (_isSpeedlane) {
					n = 0;
				} else {
					n = 1;
				}
				// Writes one row per class in list order: label in column 0, count in column 1,
				// and percentage of total vehicles in column 2.
				foreach (VehicleRec v in _summaryPage.VehicleClasses) {
					rowIndex++;

					fieldWidthIndex = 0;
					// A class with an empty name is labelled with the localized length format
					// filled in with its size limit; named classes use the record's own ToString.
					if (v.ClassName.Length == 0) {
						str = string.Format(StringResources.STR_LengthLessFormat, v.SizeLimit);
					} else {
						str = v.ToString();
					}
					_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
					cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
					cd = new CellDescriptor(str);
					cd.TheBorderSide = BorderSide.None;
					cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
					_cellDescriptorMap[cellIndex++] = cd;

					fieldWidthIndex++;
					// Here n advances in step with the loop, keeping each class label paired with
					// its count at the shifted index.
					str = _summaryPage.ClassCounts[n].ToString();
					_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
					cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
					cd = new CellDescriptor(str);
					cd.TheBorderSide = BorderSide.None;
					cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
					_cellDescriptorMap[cellIndex++] = cd;

					fieldWidthIndex++;
					// Multiplying by 100.0 forces double arithmetic, and '0.#' keeps at most one
					// decimal and drops a trailing zero. For example, 37 of 120 gives 30.833… →
					// "30.8", and 60 of 120 gives "50".
					str = string.Format("{0:0.#}", _summaryPage.ClassCounts[n] * 100.0 / _summaryPage.TotalVehicles);
					_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
					cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
					cd = new CellDescriptor(str);
					cd.TheBorderSide = BorderSide.None;
					cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
					_cellDescriptorMap[cellIndex++] = cd;

					n++;
				}
				// The three-part legend row is written only for non-speedlane data, and it uses
				// the second of the two extra rows allocated for that case.
				if (_isSpeedlane == false) {
					fieldWidthIndex = 0;
					rowIndex++;
					// The legend text is split across columns 0–2, so each part also widens its
					// own column.
					str = "[VEH_SM=motorcycle,";
					_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
					cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
					cd = new CellDescriptor(str);
					cd.TheBorderSide = BorderSide.None;
					cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
					_cellDescriptorMap[cellIndex++] = cd;

					fieldWidthIndex++;
					str = "VEH_MED = sedan,";
					_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
					cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
					cd = new CellDescriptor(str);
					cd.TheBorderSide = BorderSide.None;
					cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
					_cellDescriptorMap[cellIndex++] = cd;

					fieldWidthIndex++;

					str = "VEH_LG = truck]";
					_summaryFieldWidths[fieldWidthIndex] = Math.Max(_summaryFieldWidths[fieldWidthIndex], str.Length);
					cells[rowIndex, fieldWidthIndex] = cellIndex.ToString();
					cd = new CellDescriptor(str);
					cd.TheBorderSide = BorderSide.None;
					cd.TheFont = new Font("Calibri", 11f, FontStyle.Regular);
					_cellDescriptorMap[cellIndex++] = cd;
				}
			}

			// The grid receives the same map instance held in the field, so grid and report
			// builder resolve identical keys.
			return new BigGrid(_analysisSet, cells, _cellDescriptorMap);
		}

		private XtraReport InternalCreate(BigGrid grid) {
			XtraReport report = new XtraReport();
			return report;
		}

		/// <summary>
		/// Binds the report to the first table of the DataSet, adds a detail band, fixes the page
		/// size, and builds one bound table row. Widths come from _summaryFieldWidths, so
		/// BuildSummaryGrid must have run beforehand.
		/// </summary>
		private XtraReport InternalCreate(System.Data.DataSet summaryDataSet) {
			XtraReport report = new XtraReport();
			report.DataSource = summaryDataSet;
			// DataMember names the first table, so a DataSet containing no tables throws at this
			// point.
			report.DataMember = ((System.Data.DataSet)report.DataSource).Tables[0].TableName;

			InitBands(report);
			InitSize(report);

			InitDetailsBasedonXRTable(report, _summaryFieldWidths);
			return report;
		}


		private void InitBands(XtraReport rep) {
			DevExpress.XtraReports.UI.DetailBand db = new DevExpress.XtraReports.UI.DetailBand();
			// A single detail band 20 report units tall holds the table; the detail band repeats
			// once per data row.
			db.Height = 20;
			rep.Bands.Add(db);
		}

		/// <summary>
		/// Custom paper 850 hundredths of an inch wide, which is 8.5 inches, with all margins at
		/// zero so the full width is available.
		/// </summary>
		private void InitSize(XtraReport report) {
			report.PaperKind = PaperKind.Custom;
			report.ReportUnit = ReportUnit.HundredthsOfAnInch;
			report.PageWidth = 850;
			report.Margins = new Margins(0, 0, 0, 0);
		}

		private void InitDetailsBasedonXRTable(XtraReport rep, List<int> fieldWidths) {
			// At 7.7 report units per character, a 22-character column becomes ceil(22 × 7.7) =
			// ceil(169.4) = 170.
			double scaleFactor = 7.7;
			DataSet ds = (DataSet)rep.DataSource;
			int numberOfColumns = ds.Tables[0].Columns.Count;
			// Integer division of the usable width by the column count; with zero margins, eight
			// columns give 850 / 8 = 106.
			int columnWidth = (rep.PageWidth - (rep.Margins.Left + rep.Margins.Right)) / numberOfColumns;

			int totalStringWidth = 0;
			// Each entry is rounded up before summing, so the total matches the sum of the
			// individual cell widths computed below when the list and DataSet have the same column
			// count.
			for (int i = 0; i < fieldWidths.Count; i++) {
				totalStringWidth += (int)Math.Ceiling(fieldWidths[i] * scaleFactor);
			}

			// One table holding one row. Its width is the summed scaled widths rather than the
			// page width, so it can be narrower or wider than 850.
			XRTable xrt = new XRTable();
			xrt.Height = 20;
			xrt.Width = totalStringWidth;
			XRTableRow row = new XRTableRow();
			row.Width = totalStringWidth;
			xrt.Rows.Add(row);
			xrt.EvenStyleName = CodeStrings.HARD_EvenStyle;
			xrt.OddStyleName = CodeStrings.HARD_OddStyle;
			// BeginInit and EndInit bracket the cell additions, so the table can settle its layout
			// once after all cells are present.
			xrt.BeginInit();
			// Reads fieldWidths[i] for every DataSet column, so the list needs at least as many
			// entries as the first table has columns.
			for (int i = 0; i < numberOfColumns; i++) {
				XRTableCell header = new XRTableCell();
				header.Width = (int)Math.Ceiling(fieldWidths[i] * scaleFactor);
				header.Text = ds.Tables[0].Columns[i].Caption;

				XRTableCell cell = new XRTableCell();
				cell.Width = (int)Math.Ceiling(fieldWidths[i] * scaleFactor);
				// Each cell is bound to a column by its caption. At print time the cell text is
				// that column's value, which DetailCell_BeforePrint treats as a descriptor key.
				cell.DataBindings.Add(CodeStrings.HARD_Text, null, ds.Tables[0].Columns[i].Caption);
				// Hooking BeforePrint lets each key be replaced with real content just before the
				// cell renders.
				cell.BeforePrint += new PrintEventHandler(DetailCell_BeforePrint);
				row.Cells.Add(cell);
			}
			xrt.EndInit();
			// The table goes into the detail band created by InitBands, so InitBands must run
			// before this method.
			rep.Bands[BandKind.Detail].Controls.Add(xrt);
		}
		/// <summary>
		/// Turns a printed key back into content: the cell text must parse as an integer present in
		/// _cellDescriptorMap, or int.Parse or the dictionary lookup throws. Text and font come
		/// from the descriptor; the borders end up on all sides, and the width is fixed at 250
		/// units.
		/// </summary>
		private void DetailCell_BeforePrint(object sender, PrintEventArgs e) {
			XRTableCell cell = sender as XRTableCell;
			// The length check keeps grid positions that carry no key away from int.Parse; a
			// sender that is not a table cell yields null and is also skipped.
			if (cell != null && cell.Text.Length > 0) {
				CellDescriptor cd = _cellDescriptorMap[int.Parse(cell.Text)];
				cell.Text = cd.Data;
				cell.Font = cd.TheFont;
				cell.Borders = cd.TheBorderSide;
				cell.Borders = BorderSide.All;
				cell.WidthF = 250f;
			}
		}

		/// <summary>
		/// Builds a text listing with one line per table row, such as "Row: 1 has 8 columns", into
		/// a local string.
		/// </summary>
		private void Table_BeforePrint(object sender, PrintEventArgs e) {
			XRTable xrTable = (XRTable)sender;
			StringBuilder sb = new StringBuilder();
			for (int r = 0; r < xrTable.Rows.Count; r++) {
				sb.Append(string.Format("Row: {0} has {1} columns", r + 1, xrTable.Rows[r].Cells.Count));
				sb.Append(Environment.NewLine);
			}
			string str = sb.ToString();
		}

		/// <summary>
		/// Only stores the inputs; no grid, widths or map exist until Create runs, so a null
		/// summary page or analysis set surfaces there rather than here.
		/// </summary>
		public SummaryReport(AnalysisSet analysisSet, SummaryPage summaryPage, bool isSpeedlane) {
			_analysisSet = analysisSet;
			_summaryPage = summaryPage;
			_isSpeedlane = isSpeedlane;
		}
	}
}
