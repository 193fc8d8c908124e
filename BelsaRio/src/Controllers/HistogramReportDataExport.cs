/*
 * Turns one histogram analysis set into a dictionary of named report containers. The constructor
 * stores the analysis set, the plot images and an optional project, and builds the summary report
 * at once when an analysis set is present. PerformForegroundProcessing later creates that summary
 * plus weekly and monthly grids, and optional tally, violator and histogram reports, then merges
 * in the image-based reports. CreateWeekly and CreateMonthly share one layout: each period becomes
 * a 51-row page of an 11-column BigGrid, which BigGridReport then renders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Models;
using System.Drawing;
using DevExpress.XtraReports.UI;
using BelsaRio.StatsAnalyzer.Models.Reports;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Reports;

namespace BelsaRio.Controllers
{
	/// <summary>
	/// Holds the analysis data between the constructor and PerformForegroundProcessing, which
	/// builds the reports on demand.
	/// </summary>
	[Serializable]
	public class HistogramReportDataExport : ReportDataExport
	{
		/// <summary>
		/// Set in the constructor only when an analysis set is supplied, and null otherwise.
		/// </summary>
		private SummaryReport _histogramSummary;
		/// <summary>
		/// Source of every grid, summary and request used below. It may be null, in which case only
		/// image reports are produced.
		/// </summary>
		private HistogramAnalysisSet _analysisSet;
		private Dictionary<string, Image> _bitmapsToPlot;

		/// <summary>
		/// The images are passed to the base constructor and also kept in _bitmapsToPlot.
		/// </summary>
		public HistogramReportDataExport(HistogramAnalysisSet analysisSet, Dictionary<string, Image> bitmapsToPlot, ProjectModel project = null)
			: base(bitmapsToPlot)
		{
			// The project is read only when _analysisSet is null, as context for the image
			// reports.
			_project = project;
			_analysisSet = analysisSet;
			_bitmapsToPlot = bitmapsToPlot;

			// Only the summary is prepared here. The remaining reports are built each time
			// PerformForegroundProcessing runs.
			PerformBackgroundProcessing();
		}

		private void PerformBackgroundProcessing()
		{
			if (_analysisSet != null)
				_histogramSummary =
					new SummaryReport(_analysisSet, _analysisSet.SummaryPage, false);
		}

		/// <summary>
		/// Creates the summary report again on each call and returns only its XtraReport. It relies
		/// on the constructor having received a non-null analysis set, since _histogramSummary is
		/// set only then.
		/// </summary>
		public XtraReport OnlySummary()
		{
			return ( _histogramSummary.Create().TheXtraReport );
		}

		/// <summary>
		/// Builds every report, keyed by its display name. The analysis reports are made only when
		/// an analysis set exists and its request has DoAnalysis set; otherwise the result holds
		/// just the image reports. directionString prefixes each grid report title.
		/// </summary>
		public Dictionary<string, XtraReportContainer> PerformForegroundProcessing(string directionString)
		{
			Dictionary<string, XtraReportContainer> returnValue =
				new Dictionary<string, XtraReportContainer>();

			//Get all the basic summary and Big Grid reports
			if ((_analysisSet != null) && (_analysisSet.Request.DoAnalysis))
			{
				// Indexer assignment replaces any earlier entry with the same key, while the Add
				// calls below throw if the key is already present.
				returnValue[StringResources.STR_Summary] =
					_histogramSummary.Create();
				returnValue[StringResources.STR_Summary].ReportName = StringResources.STR_Summary;

				// Six grid reports follow: one weekly and one monthly for each of counts, speeds
				// and 85th percentile speeds. Each call builds a fresh BigGrid.
				returnValue[StringResources.STR_WeeklyCounts] =
					CreateWeekly(directionString, SummaryReportSelection.Counts);
				returnValue[StringResources.STR_WeeklyCounts].ReportName = StringResources.STR_WeeklyCounts;

				returnValue[StringResources.STR_MonthlyCounts] =
					CreateMonthly(directionString, SummaryReportSelection.Counts);
				returnValue[StringResources.STR_MonthlyCounts].ReportName = StringResources.STR_MonthlyCounts;

				returnValue["Weekly Speeds"] =
					CreateWeekly(directionString, SummaryReportSelection.Speeds);
				returnValue["Weekly Speeds"].ReportName = "Weekly Speeds";

				returnValue["Monthly Speeds"] =
					CreateMonthly(directionString, SummaryReportSelection.Speeds);
				returnValue["Monthly Speeds"].ReportName = "Monthly Speeds";

				returnValue["Weekly 85th Speeds"] =
					CreateWeekly(directionString, SummaryReportSelection.EightyFifthSpeeds);
				returnValue["Weekly 85th Speeds"].ReportName = "Weekly 85th Speeds";

				returnValue["Monthly 85th Speeds"] =
					CreateMonthly(directionString, SummaryReportSelection.EightyFifthSpeeds);
				returnValue["Monthly 85th Speeds"].ReportName = "Monthly 85th Speeds";

				XtraReport theTheXtraReport;

				// The tally and violator reports are added only when the analysis produced their
				// pages.
				if (_analysisSet.TallyReport != null)
				{
					TallyReport tallyReport =
						new TallyReport(_analysisSet.TallyReport);
					returnValue.Add("Tally Report", new XtraReportContainer(tallyReport, null, _analysisSet.Request.Project));
					returnValue["Tally Report"].ReportName = "Tally Report";
				}

				if (_analysisSet.SpeederPage != null)
				{
					SpeederReport speederReport = new SpeederReport();

					theTheXtraReport = speederReport.Create(_analysisSet.SpeederPage);
					XtraReportContainer tempHolder = new XtraReportContainer(theTheXtraReport, null, _analysisSet.Request.Project);
					// The speeder page is kept on the container next to the rendered report.
					tempHolder.TheSpeederPage = _analysisSet.SpeederPage;
					returnValue.Add("Summary of Violators", tempHolder);
				}

				if (_analysisSet.BigGrid != null)
				{
					// True means the histogram grid is added. The message box appears only when
					// the grid has LowRequestedResolution, because && stops at a false first
					// operand. Answering anything other than Yes then sets this to false, and the
					// histogram is omitted.
					bool bypassBigGrid = true;

					//We could make smaller intervals than what we have available
					if (
						(_analysisSet.BigGrid.LowRequestedResolution) &&
						(MessageBox.Show("Requested Time Intervals Are Smaller than what is available.\nShow Smallest Available?", "Requested Interval Too Small", MessageBoxButtons.YesNo) != DialogResult.Yes)
						)
						bypassBigGrid = false;

					if (bypassBigGrid)
					{
						BigGridReport bigGridReport =
							new BigGridReport(StringResources.STR_HistogramLow, true, String.Empty, directionString + " " + StringResources.STR_Histogram);
						theTheXtraReport = bigGridReport.Create(_analysisSet.BigGrid);
						returnValue.Add(StringResources.STR_Histogram, new XtraReportContainer(theTheXtraReport, _analysisSet.BigGrid, _analysisSet.Request.Project));
					}
				}
			}

			//Now add the image based reports
			Dictionary<string, XtraReportContainer> imageBased;
			// Image reports are built in both cases, taking their project context from the
			// analysis request when there is one.
			if (_analysisSet != null)
				imageBased = CreateImageReports(_analysisSet.Request.Project);
			else //Use project on '_project' for context as we never got an experimentmodel
				imageBased = CreateImageReports(_project);

			// Image reports are merged by indexer, so one with the same key as an analysis report
			// replaces it. Every merged entry gets its key as its ReportName.
			foreach (KeyValuePair<string, XtraReportContainer> tf in imageBased)
			{
				returnValue[tf.Key] = tf.Value;
				returnValue[tf.Key].ReportName = tf.Key;
			}


			return returnValue;
		}

		#region Create
		/// <summary>
		/// Lays out one page per covered month in an 11-column grid: column 0 holds hour labels,
		/// columns 1 to 7 the days Monday to Sunday, and columns 8 to 10 the averages. Each page
		/// has three header rows and 24 hour rows. For counts, a totals row and a percent-of-total
		/// row follow. Then comes one blank row, and padding rows on all but the last page.
		/// </summary>
		private XtraReportContainer CreateMonthly(string directionString, SummaryReportSelection reportType)
		{
			List<ItemObject> listMonths;
			SummaryGrid tempGrid;

			BigGrid bigGrid = new BigGrid(_analysisSet);
			listMonths = _analysisSet.GetCoveredMonths(false);

			// Padding sizes make each page 51 rows: counts use 30 content rows plus 21 padding,
			// and the other selections use 28 plus 23.
			int rowIndex, rowAdjust, rowsForHeader = 21;

			// The last page has no padding, hence the subtraction. For example, three months of
			// counts allocate 3 × 51 − 21 = 132 rows, exactly what the loop writes.
			if (reportType == SummaryReportSelection.Counts)
				bigGrid.Allocate((listMonths.Count * (30 + rowsForHeader)) - rowsForHeader, 11);
			else
			{
				rowsForHeader = 23;
				bigGrid.Allocate((listMonths.Count * (28 + rowsForHeader)) - rowsForHeader, 11);
			}

			rowIndex = 0;

			bool first;
			int page = 1;

			first = true;
			// page counts months from 1 and tells the loop which block is the last one.
			foreach (ItemObject keyItem in listMonths)
			{
				// Both branches set rowAdjust to rowsForHeader, so every non-final page gets the
				// same padding.
				if (first)
				{
					first = false;
					rowAdjust = rowsForHeader;
				}
				else
					rowAdjust = rowsForHeader;

				// ValueOfKey must hold a DateTime, which is also the key into MonthlySummaryGrid.
				DateTime date = (DateTime)keyItem.ValueOfKey;

				//First specify the month header

				//1
				bigGrid[rowIndex, 0] = String.Empty;
				bigGrid[rowIndex, 1] = date.ToString("MMM yyyy");
				bigGrid[rowIndex, 2] = String.Empty;
				bigGrid[rowIndex, 3] = String.Empty;
				bigGrid[rowIndex, 4] = String.Empty;
				bigGrid[rowIndex, 5] = String.Empty;
				bigGrid[rowIndex, 6] = String.Empty;
				bigGrid[rowIndex, 7] = String.Empty;
				bigGrid[rowIndex, 8] = String.Empty;
				bigGrid[rowIndex, 9] = String.Empty;
				bigGrid[rowIndex, 10] = String.Empty;
				rowIndex++;

				//Now add date labels

				//2
				bigGrid[rowIndex, 0] = String.Empty;
				bigGrid[rowIndex, 1] = StringResources.STR_Monday;
				bigGrid[rowIndex, 2] = StringResources.STR_Tuesday;
				bigGrid[rowIndex, 3] = StringResources.STR_Wednesday;
				bigGrid[rowIndex, 4] = StringResources.STR_Thursday;
				bigGrid[rowIndex, 5] = StringResources.STR_Friday;
				bigGrid[rowIndex, 6] = StringResources.STR_Saturday;
				bigGrid[rowIndex, 7] = StringResources.STR_Sunday;
				bigGrid[rowIndex, 8] = StringResources.STR_Week;
				bigGrid[rowIndex, 9] = StringResources.STR_Weekend;
				bigGrid[rowIndex, 10] = "Week Day 85%";
				rowIndex++;

				//3
				bigGrid[rowIndex, 0] = StringResources.STR_Hour;
				bigGrid[rowIndex, 1] = String.Empty;
				bigGrid[rowIndex, 2] = String.Empty;
				bigGrid[rowIndex, 3] = String.Empty;
				bigGrid[rowIndex, 4] = String.Empty;
				bigGrid[rowIndex, 5] = String.Empty;
				bigGrid[rowIndex, 6] = String.Empty;
				bigGrid[rowIndex, 7] = String.Empty;
				bigGrid[rowIndex, 8] = "Day Avg";
				bigGrid[rowIndex, 9] = "Avg";
				bigGrid[rowIndex, 10] = "Avg Speed";
				rowIndex++;

				//Now for rest of the rows
				tempGrid = _analysisSet.MonthlySummaryGrid[date];
				for (int i = 0; i < 24; i++)
				{
					double? nullableValue = 0;

					// Hour labels run from "0 - 1" to "23 - 24".
					bigGrid[rowIndex, 0] = string.Format("{0} - {1}", i, (i + 1));

					for (int j = 0; j < 7; j++)
					{
						// Cells are written only for non-null values, rounded to two places and
						// stored as numbers, so 12.3456 becomes 12.35. A null value leaves the
						// cell as allocated.
						nullableValue = tempGrid[(int)reportType, j, i];

						if (nullableValue != null)
							bigGrid[rowIndex, j + 1] = Math.Round((double)nullableValue,2);
					}

					// Averages are stored as strings, with CodeStrings.HARD_Splat standing in when
					// no value exists.
					nullableValue = tempGrid.Averages[(int)reportType, 0, i];
					if (nullableValue != null) //Day average
						bigGrid[rowIndex, 8] = Math.Round((double)nullableValue, 2).ToString();
					else
						bigGrid[rowIndex, 8] = CodeStrings.HARD_Splat;

					nullableValue = tempGrid.Averages[(int)reportType, 1, i];
					if (nullableValue != null) //Weekend average
						bigGrid[rowIndex, 9] = Math.Round((double)nullableValue, 2).ToString();
					else
						bigGrid[rowIndex, 9] = CodeStrings.HARD_Splat;

					// Column 10 always reads the day average of the Speeds selection, whatever
					// reportType is.
					nullableValue = tempGrid.Averages[(int)SummaryReportSelection.Speeds, 0, i];
					if (nullableValue != null) //Average speed
						bigGrid[rowIndex, 10] = Math.Round((double)nullableValue, 2).ToString();
					else
						bigGrid[rowIndex, 10] = CodeStrings.HARD_Splat;


					rowIndex++;
				}

				if (reportType == SummaryReportSelection.Counts)
				{
					//Now for totals and precentage of totals
					bigGrid[rowIndex, 0] = StringResources.STR_Totals;
					// Only counts pages carry totals, and a null daily total is shown as 0.
					for (int i = 0; i < 7; i++)
						bigGrid[rowIndex, i + 1] = tempGrid.Totals[i] ?? 0L;
					bigGrid[rowIndex, 8] = String.Empty;
					bigGrid[rowIndex, 9] = String.Empty;
					bigGrid[rowIndex, 10] = String.Empty;
					rowIndex++;

					//Now for totals and precentage of totals
					bigGrid[rowIndex, 0] = StringResources.STR_PctOfTotal;
					// Percentages are rounded to two places and suffixed, so 14.2857 shows as
					// "14.29%". A null percentage shows as "0%".
					for (int i = 0; i < 7; i++)
						bigGrid[rowIndex, i + 1] = Math.Round(tempGrid.PercentOfTotal[i] ?? 0d,2).ToString() + "%";
					bigGrid[rowIndex, 8] = String.Empty;
					bigGrid[rowIndex, 9] = String.Empty;
					bigGrid[rowIndex, 10] = String.Empty;
					rowIndex++;

					//Now leave this row blank
					for (int i = 0; i < 11; i++)
						bigGrid[rowIndex, i] = String.Empty;
				}
				else
				{
					//Now leave this row blank
					for (int i = 0; i < 11; i++)
						bigGrid[rowIndex, i] = String.Empty;
				}

				// rowIndex now points past the blank row, so the page content takes 30 rows for
				// counts and 28 otherwise.
				rowIndex++;

				// Padding follows every page but the last, matching the subtraction in Allocate.
				if (page < listMonths.Count)
				{
					for (int i = 0; i < rowAdjust; i++)
					{
						for (int j = 0; j < 11; j++)
							bigGrid[rowIndex, j] = String.Empty;

						rowIndex++;
					}
				}

				// The page number goes in the last column of the page's final row: the last
				// padding row, or the blank row on the last page.
				bigGrid[rowIndex - 1, bigGrid.Cols - 1] = string.Format(StringResources.STR_PageFormat, page);
				page += 1;
			}

			// Blanks any allocated rows beyond the last one written.
			for (int i = rowIndex; i < bigGrid.Rows; i++)
			{
				for (int j = 0; j < bigGrid.Cols; j++)
					bigGrid[i, j] = String.Empty;
			}

			// The title joins the direction, "Monthly" and the enum name, for example "North
			// Monthly Speeds". The grid is passed to the container alongside the rendered report.
			BigGridReport bigGridReport =
						new BigGridReport(StringResources.STR_HistogramLow, true, String.Empty, directionString + " Monthly " + reportType.ToString());
			return new XtraReportContainer(bigGridReport.Create(bigGrid), bigGrid, _analysisSet.Request.Project);
		}

		/// <summary>
		/// Same layout and page sizes as CreateMonthly, but with one page per covered week. Data
		/// comes from WeeklySummaryGrid, and each page is headed with the week's date range.
		/// </summary>
		private XtraReportContainer CreateWeekly(string directionString, SummaryReportSelection reportType)
		{
			List<DateTime> listWeeks;
			SummaryGrid tempGrid;

			BigGrid bigGrid = new BigGrid(_analysisSet);
			listWeeks = _analysisSet.GetCoveredWeeks(false);

			// Row counts match CreateMonthly: 51 rows per week, less 21 or 23 padding rows for the
			// last week.
			int rowIndex, rowAdjust, rowsForHeader = 21;

			if (reportType == SummaryReportSelection.Counts)
				bigGrid.Allocate((listWeeks.Count * (30 + rowsForHeader)) - rowsForHeader, 11);
			else
			{
				rowsForHeader = 23;
				bigGrid.Allocate((listWeeks.Count * (28 + rowsForHeader)) - rowsForHeader, 11);
			}

			bool first = true;
			rowIndex = 0;
			int page = 1;

			foreach (DateTime dateTime in listWeeks)
			{
				if (first)
				{
					first = false;
					rowAdjust = rowsForHeader;
				}
				else
					rowAdjust = rowsForHeader;

				//First specify the week headers

				//1
				bigGrid[rowIndex, 0] = String.Empty;
				// The header shows the week's first date and the date six days later.
				bigGrid[rowIndex, 1] = dateTime.ToString("yyyy-MM-dd");
				bigGrid[rowIndex, 2] = StringResources.STR_To;
				bigGrid[rowIndex, 3] = dateTime.AddDays(6).ToString("yyyy-MM-dd");
				bigGrid[rowIndex, 4] = String.Empty;
				bigGrid[rowIndex, 5] = String.Empty;
				bigGrid[rowIndex, 6] = String.Empty;
				bigGrid[rowIndex, 7] = String.Empty;
				bigGrid[rowIndex, 8] = String.Empty;
				bigGrid[rowIndex, 9] = String.Empty;
				bigGrid[rowIndex, 10] = String.Empty;
				rowIndex++;

				//Now add date labels

				//2
				bigGrid[rowIndex, 0] = String.Empty;
				bigGrid[rowIndex, 1] = StringResources.STR_Monday;
				bigGrid[rowIndex, 2] = StringResources.STR_Tuesday;
				bigGrid[rowIndex, 3] = StringResources.STR_Wednesday;
				bigGrid[rowIndex, 4] = StringResources.STR_Thursday;
				bigGrid[rowIndex, 5] = StringResources.STR_Friday;
				bigGrid[rowIndex, 6] = StringResources.STR_Saturday;
				bigGrid[rowIndex, 7] = StringResources.STR_Sunday;
				bigGrid[rowIndex, 8] = StringResources.STR_Week;
				bigGrid[rowIndex, 9] = StringResources.STR_Weekend;
				bigGrid[rowIndex, 10] = "Week Day 85%";
				rowIndex++;

				//3
				bigGrid[rowIndex, 0] = StringResources.STR_Hour;
				// Column k of this row shows the date k − 1 days after the week's first date, so
				// the seven day columns are dated consecutively.
				bigGrid[rowIndex, 1] = dateTime.ToString("yyyy-MM-dd");
				bigGrid[rowIndex, 2] = dateTime.AddDays(1).ToString("yyyy-MM-dd");
				bigGrid[rowIndex, 3] = dateTime.AddDays(2).ToString("yyyy-MM-dd");
				bigGrid[rowIndex, 4] = dateTime.AddDays(3).ToString("yyyy-MM-dd");
				bigGrid[rowIndex, 5] = dateTime.AddDays(4).ToString("yyyy-MM-dd");
				bigGrid[rowIndex, 6] = dateTime.AddDays(5).ToString("yyyy-MM-dd");
				bigGrid[rowIndex, 7] = dateTime.AddDays(6).ToString("yyyy-MM-dd");
				bigGrid[rowIndex, 8] = "Day Avg";
				bigGrid[rowIndex, 9] = "Avg";
				bigGrid[rowIndex, 10] = "Avg Speed";
				rowIndex++;

				//Now for rest of the rows
				tempGrid = _analysisSet.WeeklySummaryGrid[dateTime];
				for (int i = 0; i < 24; i++)
				{
					bigGrid[rowIndex, 0] = string.Format("{0} - {1}", i, (i + 1));

					double? nullableValue;

					for (int j = 0; j < 7; j++)
					{
						nullableValue = tempGrid[(int)reportType, j, i];

						if (nullableValue != null)
							bigGrid[rowIndex, j + 1] = Math.Round((double)nullableValue, 2);
					}

					nullableValue = tempGrid.Averages[(int)reportType, 0, i];
					if (nullableValue != null) //Day average
						bigGrid[rowIndex, 8] = Math.Round((double)nullableValue, 2).ToString();
					else
						bigGrid[rowIndex, 8] = CodeStrings.HARD_Splat;

					nullableValue = tempGrid.Averages[(int)reportType, 1, i];
					if (nullableValue != null) //Weekend average
						bigGrid[rowIndex, 9] = Math.Round((double)nullableValue, 2).ToString();
					else
						bigGrid[rowIndex, 9] = CodeStrings.HARD_Splat;

					// As in CreateMonthly, column 10 always reads the Speeds day average.
					nullableValue = tempGrid.Averages[(int)SummaryReportSelection.Speeds, 0, i];
					if (nullableValue != null) //Average speed
						bigGrid[rowIndex, 10] = Math.Round((double)nullableValue, 2).ToString();
					else
						bigGrid[rowIndex, 10] = CodeStrings.HARD_Splat;

					rowIndex++;
				}

				// Totals and percentages appear only on counts pages. One blank row follows in
				// every case.
				if (reportType == SummaryReportSelection.Counts)
				{  
					//Now for totals and precentage of totals
					bigGrid[rowIndex, 0] = StringResources.STR_Totals;
					for (int i = 0; i < 7; i++)
						bigGrid[rowIndex, i + 1] = tempGrid.Totals[i] ?? 0L;
					bigGrid[rowIndex, 8] = String.Empty;
					bigGrid[rowIndex, 9] = String.Empty;
					bigGrid[rowIndex, 10] = String.Empty;
					rowIndex++;

					//Now for totals and precentage of totals
					bigGrid[rowIndex, 0] = StringResources.STR_PctOfTotal;
					for (int i = 0; i < 7; i++)
						bigGrid[rowIndex, i + 1] = Math.Round(tempGrid.PercentOfTotal[i] ?? 0d,2).ToString() + "%";
					bigGrid[rowIndex, 8] = String.Empty;
					bigGrid[rowIndex, 9] = String.Empty;
					bigGrid[rowIndex, 10] = String.Empty;
					rowIndex++;

					//Now leave this row blank
					for (int i = 0; i < 11; i++)
						bigGrid[rowIndex, i] = String.Empty;
				}
				else
				{
					//Now leave this row blank
					for (int i = 0; i < 11; i++)
						bigGrid[rowIndex, i] = String.Empty;
				}

				rowIndex++;

				// Padding follows every week but the last.
				if (page < listWeeks.Count)
				{
					for (int i = 0; i < rowAdjust; i++)
					{
						for (int j = 0; j < 11; j++)
							bigGrid[rowIndex, j] = String.Empty;

						rowIndex++;
					}
				}

				// The page number lands in the last column of the week's final row.
				bigGrid[rowIndex - 1, bigGrid.Cols - 1] = string.Format(StringResources.STR_PageFormat, page);
				page += 1;
			}

			// Clears any allocated rows past the last one written.
			for (int i = rowIndex; i < bigGrid.Rows; i++)
			{
				for (int j = 0; j < bigGrid.Cols; j++)
					bigGrid[i, j] = String.Empty;
			}

			// The title joins the direction, the localized weekly label and the enum name of
			// reportType.
			BigGridReport bigGridReport =
				new BigGridReport(StringResources.STR_HistogramLow, true, String.Empty, directionString + " " + StringResources.STR_Weekly + " " + reportType.ToString());
			return new XtraReportContainer(bigGridReport.Create(bigGrid), bigGrid, _analysisSet.Request.Project);

		}  
		#endregion

	}
}
