/*
 * Turns a bike-track report response into a set of named DevExpress report sheets for one travel
 * direction. The constructor stores the inputs and picks the inbound or outbound analysis set and
 * summary page. PerformForegroundProcessing then builds every sheet from that chosen set. The
 * sheets are a summary, weekly and monthly hour-by-day tables for counts, average speed and
 * 85th-percentile speed, and a per-day speed-bin histogram. Each table is filled into a BigGrid
 * row by row, with blank filler rows and a page-number cell at the end of each block. The grid is
 * then wrapped in an XtraReportContainer under a sheet name, and any image reports from the base
 * class are merged in last.
 */
using DevExpress.XtraReports.UI;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models.Reports;
using System;
using System.Collections.Generic;
using System.Drawing;
using ValueType = BelsaRio.Models.ValueType;

namespace BelsaRio.StatsAnalyzer.Controllers
{
	public class BikeTrackReportDataExport : ReportDataExport
	{
		/// <summary>
		/// Set once in the constructor and read by every builder method for request settings such
		/// as DoAnalysis, IsMPH, Project and ProjectName.
		/// </summary>
		private BikeTrackReportResponse _response = null;
		/// <summary>
		/// Lane ids passed unchanged to GetMonthlyNumber and GetWeeklyNumber to limit which lanes
		/// feed each hourly value.
		/// </summary>
		private List<int> _lanesToInclue = null;
		/// <summary>
		/// Stored from the constructor but not read by the methods here; the sheet builders take
		/// the lanes-and-groups label as a string argument instead.
		/// </summary>
		private List<object> _lanesAndGroups = null;

		/// <summary>
		/// Selects the direction: true uses the inbound analysis set and summary page, false uses
		/// the outbound ones.
		/// </summary>
		private bool _isIncoming = false;

		/// <summary>
		/// Direction-specific summary page, filled by PerformBackgroundProcessing and passed to
		/// SummaryReport1.
		/// </summary>
		private SummaryPage _summaryPage = null;
		/// <summary>
		/// Direction-specific analysis set that all sheets read from; it stays null until
		/// PerformBackgroundProcessing runs.
		/// </summary>
		private BikeTrackAnalysisSet _analysisSet = null;

		public BikeTrackReportDataExport(
			BikeTrackReportResponse response,
			Dictionary<String, Image> bitmapsToPlot,
			List<int> lanesToInclude,
			List<object> lanesAndGroups,
			bool isIncoming)
			:
			base(bitmapsToPlot)
		{
			// Direction and response must be stored before PerformBackgroundProcessing runs,
			// because that method reads both.
			_isIncoming = isIncoming;
			_response = response;
			_lanesToInclue = lanesToInclude;
			_lanesAndGroups = lanesAndGroups;

			// Runs inside the constructor, so _analysisSet and _summaryPage are already set when
			// PerformForegroundProcessing is called.
			PerformBackgroundProcessing();
		}

		/// <summary>
		/// Copies the inbound or outbound analysis set and summary page from the response,
		/// depending on _isIncoming. It reads _response.Request, so a null response or request
		/// throws here, during construction.
		/// </summary>
		private void PerformBackgroundProcessing()
		{
			if(_isIncoming == true)
			{
				_analysisSet = _response.Request.InboundAnalysisSet;
				_summaryPage = _response.SummaryPageInbound;
			}
			else
			{
				_analysisSet = _response.Request.OutboundAnalysisSet;
				_summaryPage = _response.SummaryPageOutbound;
			}
		}

		public DevExpress.XtraReports.UI.XtraReport OnlySummary()
		{
			return null;
		}

		/// <summary>
		/// Returns sheet name mapped to report container. When the request asks for analysis, the
		/// map holds the summary, six weekly/monthly sheets and the histogram. Image reports from
		/// CreateImageReports are always added, whether or not analysis was requested. Each builder
		/// call is independent, so the sheets can be built in any order except that BinData must
		/// come before the histogram.
		/// </summary>
		public Dictionary<String, XtraReportContainer> PerformForegroundProcessing(string lanesAndGroups)
		{
			Dictionary<String, XtraReportContainer> workBookDictionary
				= new Dictionary<string, XtraReportContainer>();

			if(_response.Request.DoAnalysis == true)
			{
				SummaryReport1 summaryReport
						= new SummaryReport1(_analysisSet, _summaryPage, false);
				// Marks the summary report for the bike-track layout before Create builds it.
				summaryReport.IsBikeTrack = true;

				summaryReport.Create();

				workBookDictionary[StringResources.STR_Summary] = summaryReport.TraficAnalysisReport;
				workBookDictionary[StringResources.STR_Summary].ReportName = StringResources.STR_Summary;

				workBookDictionary[StringResources.STR_WeeklyCounts] = CreateWeekly(ValueType.LaneCount, lanesAndGroups);
				workBookDictionary[StringResources.STR_WeeklyCounts].ReportName = StringResources.STR_WeeklyCounts;

				workBookDictionary[StringResources.STR_MonthlyCounts] = CreateMonthly(ValueType.LaneCount, lanesAndGroups);
				workBookDictionary[StringResources.STR_MonthlyCounts].ReportName = StringResources.STR_MonthlyCounts;

				// These sheet names are literal strings, while the count sheets above use
				// StringResources names.
				workBookDictionary["Weekly Speeds"] = CreateWeekly(ValueType.AverageSpeed, lanesAndGroups);
				workBookDictionary["Weekly Speeds"].ReportName = "Weekly Speeds";

				workBookDictionary["Monthly Speeds"] = CreateMonthly(ValueType.AverageSpeed, lanesAndGroups);
				workBookDictionary["Monthly Speeds"].ReportName = "Monthly Speeds";

				workBookDictionary["Weekly 85th Speeds"] = CreateWeekly(ValueType.EigthyFivePercentSpeed, lanesAndGroups);
				workBookDictionary["Weekly 85th Speeds"].ReportName = "Weekly 85th Speeds";

				workBookDictionary["Monthly 85th Speeds"] = CreateMonthly(ValueType.EigthyFivePercentSpeed, lanesAndGroups);
				workBookDictionary["Monthly 85th Speeds"].ReportName = "Monthly 85th Speeds";

				// Bins the monthly cube with the same interval, speed limits and bin width that
				// BuildBinnedSheet then uses to read its Bins and DailyBins. Both calls must get
				// the same values, or the sheet's column layout will not line up with the binned
				// data.
				_analysisSet.MonthlyCube.BinData(
					StatsAnalyzerConfig.ExcelSummaryInterval,
					StatsAnalyzerConfig.ExcelPacelSpeedInterval,
					StatsAnalyzerConfig.ExcelSummaryMinBin,
					StatsAnalyzerConfig.ExcelSummaryMaxBin,
					StatsAnalyzerConfig.ExcelSummarySpeedBins);

				BigGrid binnedSheetValues = BuildBinnedSheet(_analysisSet.MonthlyCube,
					StatsAnalyzerConfig.ExcelSummaryMinBin,
					StatsAnalyzerConfig.ExcelSummaryMaxBin,
					StatsAnalyzerConfig.ExcelSummarySpeedBins, 
					StatsAnalyzerConfig.ExcelPacelSpeedInterval);

				// A null or empty label becomes a single space for the histogram only; the weekly
				// and monthly sheets above get the raw string.
				String lngStr = (string.IsNullOrEmpty(lanesAndGroups) == false) ? lanesAndGroups : " ";
				BigGridReport bgrHistogram =
					new BigGridReport(StringResources.STR_HistogramLow, true, lngStr, _analysisSet.DataSetName + " " + StringResources.STR_Histogram);
				DevExpress.XtraReports.UI.XtraReport biggridHistogram = bgrHistogram.Create(binnedSheetValues);

				workBookDictionary[StringResources.STR_Histogram] =
					new XtraReportContainer(biggridHistogram, null, _response.Request.Project);

			}

			// Image sheets are merged last, so an image whose key equals an existing sheet name
			// replaces that sheet.
			Dictionary<String, XtraReportContainer> containedImages
				= CreateImageReports(_response.Request.Project);

			foreach(KeyValuePair<String, XtraReportContainer> kvp in containedImages)
			{
				workBookDictionary[kvp.Key] = kvp.Value;
			}

			return workBookDictionary;
		}


		/// <summary>
		/// Builds the histogram grid with one page per calendar day, from the cube start date to
		/// its end date. Each page has a date title row, a header row, one row per summary
		/// interval, a 24-hour summary row and a footer row with the page number. Time slots
		/// missing from cube.Bins show HARD_Splat in every value column. If any exception is
		/// thrown, it is logged and the partly filled grid is still returned.
		/// </summary>
		private BigGrid BuildBinnedSheet(BikeTrackCube cube, int minBinSpeed, int maxBinSpeed, int speedBinWidth, int paceInterval)
		{
			BigGrid returnBinnedGrid = null;

			Dictionary<DateTime, BikeTrackBinRow> bins = cube.Bins;

			int pageNumber = 1;

			int binning = StatsAnalyzerConfig.ExcelSummaryInterval;
			// Example: a 15-minute interval gives 60 / 15 = 4 bins per hour; this is used only to
			// size the grid.
			int binsPerHour = 60 / binning;

			returnBinnedGrid = new BigGrid(_analysisSet);

			// Example: min 10, max 30, width 5 gives 30/5 - 10/5 + 1 = 5. Together with the
			// below-minimum bin this gives 6 bin columns, numbered 0 through speedBins. Integer
			// division truncates when a limit is not a multiple of the width.
			int speedBins = (maxBinSpeed / speedBinWidth) - (minBinSpeed / speedBinWidth) + 1;

			DateTime currMonth = _analysisSet.MonthlyCube.StartTime.Date;
			// With a 15-minute interval this is 96 rows per day. Stepping the time 96 times by 15
			// minutes adds exactly one day, which keeps the outer loop aligned on midnight.
			int binsPerDay = 1440 / StatsAnalyzerConfig.ExcelSummaryInterval;
			int rowCounter = 0;
			DateTime analysisEndTime = _analysisSet.MonthlyCube.EndTime;
			// The range runs from midnight of the start day to 23:59:59 of the end day. Because of
			// this, Ceiling counts every touched day; for example, start and end three days apart
			// inclusive gives 2.99998 days, which rounds up to 3.
			analysisEndTime = new DateTime(analysisEndTime.Year, analysisEndTime.Month, analysisEndTime.Day, 23, 59, 59);
			DateTime analysisStartTime = _analysisSet.MonthlyCube.StartTime;
			analysisStartTime = new DateTime(analysisStartTime.Year, analysisStartTime.Month, analysisStartTime.Day, 0, 0, 0);


			TimeSpan diff = analysisEndTime - analysisStartTime;

			int numberOfDays = (int)Math.Ceiling(diff.TotalDays);

			// Each day needs its interval rows plus 4 fixed rows: title, header, 24-hour summary
			// and footer. With a 15-minute interval that is 96 + 4 = 100 rows per day.
			int numberOfRowsNeeded = numberOfDays * binsPerHour * 24 + (numberOfDays * 4);

			// The 7 extra columns are date, time, the below-minimum bin, total count,
			// 85th-percentile speed, pace range and pace percent. The remaining speedBins columns
			// hold the other speed bins.
			returnBinnedGrid.Allocate(numberOfRowsNeeded, speedBins + 7);
			// Example: a 15-minute interval gives ((4 * 27) + 8) * 20 = 2320.
			returnBinnedGrid.PageHeight = ((((60 / StatsAnalyzerConfig.ExcelSummaryInterval) * 27) + 8) * 20 );

			try
			{
				// Despite its name, currMonth advances one interval at a time, so each pass of
				// this loop writes exactly one day and one page.
				while (currMonth < (_analysisSet.MonthlyCube.EndTime.Date.AddDays(1)))
				{
					int colCounter = 0;

					returnBinnedGrid[rowCounter, 0] = string.Empty;
					returnBinnedGrid[rowCounter, 1] = currMonth.ToString("MMM yyyy");

					colCounter = 2;

					while (colCounter < returnBinnedGrid.Cols)
					{
						returnBinnedGrid[rowCounter, colCounter] = string.Empty;
						colCounter++;
					}

					colCounter = 0;
					rowCounter++;

					// write the headers

					returnBinnedGrid[rowCounter, colCounter++] = StringResources.STR_Date;
					returnBinnedGrid[rowCounter, colCounter++] = ("Starting Hr:min");
					// The first bin column holds speeds below the minimum. The loop below labels
					// the middle bins, and the last bin column holds speeds at or above the
					// maximum.
					returnBinnedGrid[rowCounter, colCounter++] = ("<" + minBinSpeed);

					for (int i = 1; i < speedBins; i++)
					{
						// Example with min 10 and width 5: i = 1 gives "10 to <15" and i = 4 gives
						// "25 to <30".
						returnBinnedGrid[rowCounter, colCounter++] = string.Format("{0} to <{1}", minBinSpeed + ((i - 1) * speedBinWidth), minBinSpeed + (i * speedBinWidth));
					}

					returnBinnedGrid[rowCounter, colCounter++] = (">= " + maxBinSpeed);

					returnBinnedGrid[rowCounter, colCounter++] = ("Total Counts");

					returnBinnedGrid[rowCounter, colCounter++] = ("85pct Speed");
					// The pace unit follows the request: MPH when IsMPH is set, KM/H otherwise.
					returnBinnedGrid[rowCounter, colCounter++] = string.Format("{0} {1} Pace", paceInterval, (_response.Request.IsMPH ? CodeStrings.HARD_MPH : "KM/H"));
					returnBinnedGrid[rowCounter, colCounter++] = ("% in pace");

					rowCounter++;

					for (int i = 0; i < binsPerDay; i++)
					{
						returnBinnedGrid[rowCounter, 0] = currMonth.Date.ToShortDateString();
						returnBinnedGrid[rowCounter, 1] = currMonth.TimeOfDay.ToString();

						BikeTrackBinRow binRow = null;

						// Bins are looked up by the exact slot start time, so a time that is off
						// the interval grid finds no row and shows HARD_Splat.
						if(bins.ContainsKey(currMonth))
						{
							binRow = bins[currMonth];
						}

						colCounter = 0;
						// The condition uses <= so that speedBins + 1 cells are written: the
						// below-minimum bin, the middle bins and the at-or-above-maximum bin.
						// binRow.Bins must therefore have at least speedBins + 1 entries.
						while(colCounter <= speedBins)
						{
							if(binRow == null)
							{
								returnBinnedGrid[rowCounter, colCounter + 2] = CodeStrings.HARD_Splat;
							}
							else
							{
								returnBinnedGrid[rowCounter, colCounter + 2] = binRow.Bins[colCounter];
							}

							colCounter++;
						}

						if(binRow != null)
						{
							returnBinnedGrid[rowCounter, speedBins + 3] = binRow.TotalCount;
							returnBinnedGrid[rowCounter, speedBins + 4] = binRow.EigthyFiveSpeedStr;
							returnBinnedGrid[rowCounter, speedBins + 5] = string.Format("{0} to {1}", binRow.PaceStart, binRow.PaceEnd);
							returnBinnedGrid[rowCounter, speedBins + 6] = binRow.PacePercent.ToString("0.0");

						}
						else
						{
							returnBinnedGrid[rowCounter, speedBins + 3] = CodeStrings.HARD_Splat;
							returnBinnedGrid[rowCounter, speedBins + 4] = CodeStrings.HARD_Splat;
							returnBinnedGrid[rowCounter, speedBins + 5] = CodeStrings.HARD_Splat;
							returnBinnedGrid[rowCounter, speedBins + 6] = CodeStrings.HARD_Splat;
						}



						currMonth = currMonth.AddMinutes(StatsAnalyzerConfig.ExcelSummaryInterval);

						rowCounter++;
					}

					// do some totals
					DateTime yesterday = currMonth.AddDays(-1);
					DateTime daySummary = yesterday.Date;

					BikeTrackBinRow summaryRow = null;
					if (cube.DailyBins.ContainsKey(daySummary))
					{
						summaryRow = cube.DailyBins[daySummary];
					}
					else
					{
						// A day with no daily bin gets a freshly made row, so the summary line
						// still shows values instead of HARD_Splat.
						summaryRow = new BikeTrackBinRow(daySummary);
					}

					returnBinnedGrid[rowCounter, 0] = string.Empty;
					returnBinnedGrid[rowCounter, 1] = "24 Hr Summary";

					colCounter = 0;
					while (colCounter <= speedBins)
					{
						returnBinnedGrid[rowCounter, colCounter + 2] = summaryRow.Bins[colCounter];
						colCounter++;
					}

					returnBinnedGrid[rowCounter, speedBins + 3] = summaryRow.TotalCount;
					returnBinnedGrid[rowCounter, speedBins + 4] = summaryRow.EigthyFiveSpeedStr;
					returnBinnedGrid[rowCounter, speedBins + 5] = string.Format("{0} to {1}", summaryRow.PaceStart, summaryRow.PaceEnd);
					returnBinnedGrid[rowCounter, speedBins + 6] = summaryRow.PacePercent.ToString("0.0");


					// page footer
					rowCounter++;
					colCounter = 0;
					while (colCounter < returnBinnedGrid.Cols)
					{
						returnBinnedGrid[rowCounter, colCounter] = string.Empty;
						colCounter++;
					}
					// The page label goes in the last column of the footer row, and the page
					// number rises by one for each day.
					returnBinnedGrid[rowCounter, returnBinnedGrid.Cols - 1] = string.Format(StringResources.STR_PageFormat, pageNumber);
					rowCounter++;
					pageNumber++;
				}

				// Blanks any allocated rows that the day loop did not reach, for example after an
				// exception or when fewer days were written than allocated.
				for (int rows = rowCounter; rows < returnBinnedGrid.Rows; rows++)
				{
					for (int cols = 0; cols < returnBinnedGrid.Cols; cols++)
					{
						returnBinnedGrid[rows, cols] = string.Empty;
					}
				}


			}
			catch (Exception exc)
			{
				BelsaRio.Core.HRLog.Log.Error(exc);

			}

			return returnBinnedGrid;
		}





		/// <summary>
		/// Builds one month block per covered month. Each block has a 24-hour by day-of-week table
		/// of values from GetMonthlyNumber, plus weekday and weekend averages per hour. Count types
		/// add a totals row and a percent-of-total row. Every block takes 48 rows: 30 rows plus 18
		/// padding rows for counts, or 28 rows plus 20 padding rows for other types. The last block
		/// has no padding, which is why the allocation subtracts one spacer.
		/// </summary>
		private XtraReportContainer CreateMonthly(ValueType vt, string lanesAndGroups)
		{
			List<ItemObject> months = null;
			BigGrid result = null;
			int rowsUsed = 0;
			Dictionary<int, double> dayTotals = null;

			double grandTotal = 0;

			dayTotals = new Dictionary<int, double>();

			for (int i = 0; i < 7; i++)
			{
				dayTotals[i] = 0;
			}

			result = new BigGrid(_analysisSet);
			months = _analysisSet.GetCoveredMonths(false);

			int spacer = 18;

			if (vt == ValueType.LaneCount || vt == ValueType.SpeederCount)
			{
				// Example: 2 months of counts gives 2 * 48 - 18 = 78 rows, that is, a 48-row first
				// block and a 30-row last block.
				result.Allocate((months.Count * (30 + spacer)) - spacer, 10);

			}
			else
			{
				spacer = 20;
				result.Allocate((months.Count * (28 + spacer)) - spacer, 10);
			}

			bool firstTime = true;
			int pageNum = 1;

			foreach (ItemObject item in months)
			{
				int padding;

				if (firstTime == true)
				{
					padding = spacer;
					firstTime = false;
				}
				else
				{
					padding = spacer;
				}

				DateTime monthDate = (DateTime)item.ValueOfKey;

				result[rowsUsed, 0] = _response.Request.ProjectName;
				result[rowsUsed, 1] = monthDate.ToString("MMM yyyy");
				result[rowsUsed, 2] = string.Empty;
				result[rowsUsed, 3] = string.Empty;
				result[rowsUsed, 4] = string.Empty;
				result[rowsUsed, 5] = string.Empty;
				result[rowsUsed, 6] = string.Empty;
				result[rowsUsed, 7] = string.Empty;
				result[rowsUsed, 8] = string.Empty;
				result[rowsUsed, 9] = string.Empty;

				rowsUsed++;

				result[rowsUsed, 0] = string.Empty; // blank above hour column
				result[rowsUsed, 1] = StringResources.STR_Monday;
				result[rowsUsed, 2] = StringResources.STR_Tuesday;
				result[rowsUsed, 3] = StringResources.STR_Wednesday;
				result[rowsUsed, 4] = StringResources.STR_Thursday;
				result[rowsUsed, 5] = StringResources.STR_Friday;
				result[rowsUsed, 6] = StringResources.STR_Saturday;
				result[rowsUsed, 7] = StringResources.STR_Sunday;
				result[rowsUsed, 8] = StringResources.STR_Week;
				result[rowsUsed, 9] = StringResources.STR_Weekend;

				rowsUsed++;
				// The third header row labels the hour column; the day columns stay empty here.
				result[rowsUsed, 0] = StringResources.STR_Hour;
				result[rowsUsed, 1] = string.Empty;
				result[rowsUsed, 2] = string.Empty;
				result[rowsUsed, 3] = string.Empty;
				result[rowsUsed, 4] = string.Empty;
				result[rowsUsed, 5] = string.Empty;
				result[rowsUsed, 6] = string.Empty;
				result[rowsUsed, 7] = string.Empty;

				result[rowsUsed, 8] = "Day Avg";
				result[rowsUsed, 9] = "Avg";
				rowsUsed++;

				for (int i = 0; i < 24; i++)
				{
					bool shouldCalcWeek = false;
					bool shouldCalcWeekend = false;

					int weekDaysWithData = 0;
					int weekEndDaysWithData = 0;

					double? weekTotal = 0;
					double? weekendTotal = 0;

					// Hour labels run from "0 - 1" to "23 - 24".
					result[rowsUsed, 0] = string.Format("{0} - {1}", i, i + 1);

					for (int j = 0; j < 7; j++)
					{
						// Columns run Monday through Sunday, but DayOfWeek numbers Sunday as 0. So
						// Monday to Saturday map to j + 1, and Sunday, at j = 6, maps to 0.
						int correctedDay = j + 1;
						if (j == 6) // sunday
						{
							correctedDay = 0;
						}

						double? num = _analysisSet.MonthlyCube.GetMonthlyNumber(monthDate, (DayOfWeek)correctedDay, i, _lanesToInclue, vt);

						// Null or negative values count as no data: the cell is set to null and
						// left out of the totals and averages.
						if ((num != null) && (num >= 0))
						{
							result[rowsUsed, j + 1] = Math.Round((double)num, 2);
							// j values 0 to 4 are weekdays and 5 to 6 are the weekend. Each
							// average divides only by the days that had data; for example, 10 and
							// 20 on two weekdays with the rest missing gives 15.
							if (j < 5)
							{
								weekTotal = weekTotal + num;
								weekDaysWithData++;
								shouldCalcWeek = true;
							}
							else
							{
								weekendTotal = weekendTotal + num;
								weekEndDaysWithData++;
								shouldCalcWeekend = true;
							}
							dayTotals[j] += (double)num;
							grandTotal += (double)num;

						}
						else
						{
							// no data for this sked...
							result[rowsUsed, j + 1] = null;
						}
					}

					if (shouldCalcWeek == true)
					{
						result[rowsUsed, 8] = Math.Round((double)weekTotal / weekDaysWithData, 2).ToString();
					}
					else
					{
						// Hours with no weekday data, or no weekend data, show HARD_Splat instead
						// of an average.
						result[rowsUsed, 8] = CodeStrings.HARD_Splat;
					}

					if (shouldCalcWeekend == true)
					{
						result[rowsUsed, 9] = Math.Round((double)weekendTotal / weekEndDaysWithData, 2).ToString();
					}
					else
					{
						result[rowsUsed, 9] = CodeStrings.HARD_Splat;
					}

					rowsUsed++;
				}

				if ((vt == ValueType.LaneCount) || (vt == ValueType.SpeederCount))
				{
					// Totals line
					result[rowsUsed, 0] = StringResources.STR_Totals;
					for (int i = 0; i < 7; i++)
					{
						result[rowsUsed, i + 1] = dayTotals[i];
					}
					result[rowsUsed, 8] = string.Empty;
					result[rowsUsed, 9] = string.Empty;
					rowsUsed++;

					// Percents line
					result[rowsUsed, 0] = StringResources.STR_PctOfTotal;
					for (int i = 0; i < 7; i++)
					{
						if (grandTotal > 0)
						{
							// Example: Monday 250 out of a month total of 1000 gives "25%". A zero
							// total writes "0%", which avoids dividing by zero.
							result[rowsUsed, i + 1] = Math.Round((dayTotals[i] / grandTotal) * 100, 2).ToString() + "%";
						}
						else
						{
							result[rowsUsed, i + 1] = "0%";
						}
					}

					result[rowsUsed, 8] = string.Empty;
					result[rowsUsed, 9] = string.Empty;
					rowsUsed++;
					// blanking filler lines to keep it pretty
					for (int i = 0; i < 10; i++)
					{
						result[rowsUsed, i] = string.Empty;
					}
					// Totals are reset per month so each block's percentages cover only that
					// month.
					grandTotal = 0;

					for (int i = 0; i < 7; i++)
					{
						dayTotals[i] = 0;
					}
				}
				else
				{
					// Non-count types get a single blank row in place of the totals, percent and
					// filler rows, so their block is 28 rows.
					for (int i = 0; i < 10; i++)
					{
						result[rowsUsed, i] = string.Empty;
					}

				}
				rowsUsed++;

				// Padding is added after every block except the last, which matches the
				// allocation.
				if (pageNum < months.Count)
				{
					for (int i = 0; i < padding; i++)
					{
						for (int j = 0; j < 10; j++)
						{
							result[rowsUsed, j] = string.Empty;
						}
						rowsUsed++;
					}

				}

				// The page label goes in the last column of the block's final row: the last
				// padding row, or the blank row for the last block.
				result[rowsUsed - 1, result.Cols - 1] = string.Format(StringResources.STR_PageFormat, pageNum);
				pageNum++;
			}

			// Blanks any rows that were allocated but not filled.
			for (int rowsStartingPlace = rowsUsed; rowsStartingPlace < result.Rows; rowsStartingPlace++)
			{
				for (int cols = 0; cols < result.Cols; cols++)
				{
					result[rowsStartingPlace, cols] = string.Empty;
				}
			}

			// make any blanks 0's to be sure we get graphs plotted
			if (StatsAnalyzerConfig.RemoveStars == true)
			{
				// When RemoveStars is set, every cell still null, meaning an hour with no data,
				// becomes 0. HARD_Splat strings in the average columns are not changed.
				for (int cols = 0; cols < result.Rows; cols++)
				{
					for (int rows = 0; rows < result.Cols; rows++)
					{
						if (result[cols, rows] == null)
						{
							result[cols, rows] = 0;
						}
					}
				}
			}


			BigGridReport bgr = new BigGridReport(StringResources.STR_HistogramLow, true, lanesAndGroups, 
				_analysisSet.DataSetName + " " + StringResources.STR_Monthly + " " + vt.ToString());
			return new XtraReportContainer(bgr.Create(result),result, _response.Request.Project);
		}


		/// <summary>
		/// Builds one block per week start returned by GetCoveredWeeks, using the same 48-row
		/// layout and averaging as CreateMonthly. The differences are that each day column shows
		/// and queries a concrete date, from week to week plus 6 days, rather than a day of the
		/// week.
		/// </summary>
		private XtraReportContainer CreateWeekly(ValueType vt, string lanesAndGroups)
		{
			List<DateTime> weeks = null;
			BigGrid result = null;
			int rowsUsed = 0;
			Dictionary<int, double> dayTotals = null;

			double grandTotal = 0;

			dayTotals = new Dictionary<int, double>();

			for (int i = 0; i < 7; i++)
			{
				dayTotals[i] = 0;
			}


			result = new BigGrid(_analysisSet);
			weeks = _analysisSet.GetCoveredWeeks(false);
			int spacer = 18;

			if (vt == ValueType.LaneCount || vt == ValueType.SpeederCount)
			{
				// Example: 3 weeks of counts gives 3 * 48 - 18 = 126 rows.
				result.Allocate((weeks.Count * (30 + spacer)) - spacer, 10);
			}
			else
			{
				spacer = 20;
				result.Allocate((weeks.Count * (28 + spacer)) - spacer, 10);
			}

			int pageNum = 1;
			bool firstTime = true;

			foreach (DateTime week in weeks)
			{
				int padding;

				if (firstTime == true)
				{
					padding = spacer;
					firstTime = false;
				}
				else
				{
					padding = spacer;
				}
				result[rowsUsed, 0] = _response.Request.ProjectName;
				result[rowsUsed, 1] = week.ToString("yyyy-MM-dd");
				result[rowsUsed, 2] = StringResources.STR_To;
				result[rowsUsed, 3] = week.AddDays(6).ToString("yyyy-MM-dd");
				result[rowsUsed, 4] = string.Empty;
				result[rowsUsed, 5] = string.Empty;
				result[rowsUsed, 6] = string.Empty;
				result[rowsUsed, 7] = string.Empty;
				result[rowsUsed, 8] = string.Empty;
				result[rowsUsed, 9] = string.Empty;

				rowsUsed++;

				result[rowsUsed, 0] = string.Empty; // blank above hour column
				result[rowsUsed, 1] = StringResources.STR_Monday;
				result[rowsUsed, 2] = StringResources.STR_Tuesday;
				result[rowsUsed, 3] = StringResources.STR_Wednesday;
				result[rowsUsed, 4] = StringResources.STR_Thursday;
				result[rowsUsed, 5] = StringResources.STR_Friday;
				result[rowsUsed, 6] = StringResources.STR_Saturday;
				result[rowsUsed, 7] = StringResources.STR_Sunday;
				result[rowsUsed, 8] = StringResources.STR_Week;
				result[rowsUsed, 9] = StringResources.STR_Weekend;

				rowsUsed++;
				result[rowsUsed, 0] = StringResources.STR_Hour;
				// The second header row shows the actual date of each column, so the Monday to
				// Sunday labels match only if a week starts on a Monday.
				result[rowsUsed, 1] = week.ToString("yyyy-MM-dd");
				result[rowsUsed, 2] = week.AddDays(1).ToString("yyyy-MM-dd");
				result[rowsUsed, 3] = week.AddDays(2).ToString("yyyy-MM-dd");
				result[rowsUsed, 4] = week.AddDays(3).ToString("yyyy-MM-dd");
				result[rowsUsed, 5] = week.AddDays(4).ToString("yyyy-MM-dd");
				result[rowsUsed, 6] = week.AddDays(5).ToString("yyyy-MM-dd");
				result[rowsUsed, 7] = week.AddDays(6).ToString("yyyy-MM-dd");
				result[rowsUsed, 8] = "Day Avg";
				result[rowsUsed, 9] = "Avg";
				rowsUsed++;

				for (int hourInDay = 0; hourInDay < 24; hourInDay++)
				{
					bool shouldCalcWeek = false;
					bool shouldCalcWeekend = false;

					int weekDaysWithData = 0;
					int weekEndDaysWithData = 0;

					double? weekTotal = 0;
					double? weekendTotal = 0;

					for (int dayInWeek = 0; dayInWeek < 7; dayInWeek++)
					{
						result[rowsUsed, 0] = string.Format("{0} - {1}", hourInDay, hourInDay + 1);
						// Each column is queried by its own date, and the same null-or-negative
						// rule as the monthly sheet marks missing data.
						double? num = _analysisSet.WeeklyCube.GetWeeklyNumber(week.AddDays(dayInWeek), hourInDay, _lanesToInclue, vt);

						if ((num != null) && (num >= 0))
						{
							result[rowsUsed, dayInWeek + 1] = Math.Round((double)num, 2);
							// dayInWeek values 0 to 4 feed the weekday average and 5 to 6 feed the
							// weekend average, counted by position from the week start.
							if (dayInWeek < 5)
							{
								weekTotal = weekTotal + num;
								weekDaysWithData++;
								shouldCalcWeek = true;
							}
							else
							{
								weekendTotal = weekendTotal + num;
								weekEndDaysWithData++;
								shouldCalcWeekend = true;
							}
							dayTotals[dayInWeek] += (double)num;
							grandTotal += (double)num;
						}
						else
						{
							// no data for this sked...
							result[rowsUsed, dayInWeek + 1] = null;
						}
					}

					if (shouldCalcWeek == true)
					{
						result[rowsUsed, 8] = Math.Round((double)weekTotal / weekDaysWithData, 2).ToString();
					}
					else
					{
						result[rowsUsed, 8] = CodeStrings.HARD_Splat;
					}

					if (shouldCalcWeekend == true)
					{
						result[rowsUsed, 9] = Math.Round((double)weekendTotal / weekEndDaysWithData, 2).ToString();
					}
					else
					{
						result[rowsUsed, 9] = CodeStrings.HARD_Splat;
					}

					rowsUsed++;
				}

				if ((vt == ValueType.LaneCount) || (vt == ValueType.SpeederCount))
				{
					// Totals line
					result[rowsUsed, 0] = StringResources.STR_Totals;
					for (int i = 0; i < 7; i++)
					{
						result[rowsUsed, i + 1] = dayTotals[i];
					}
					result[rowsUsed, 8] = string.Empty;
					result[rowsUsed, 9] = string.Empty;
					rowsUsed++;

					// Percents line
					result[rowsUsed, 0] = StringResources.STR_PctOfTotal;
					for (int i = 0; i < 7; i++)
					{
						if (grandTotal > 0)
						{
							// Example: one day with 120 out of a week total of 480 gives "25%".
							result[rowsUsed, i + 1] = Math.Round((dayTotals[i] / grandTotal) * 100, 2).ToString() + "%";
						}
						else
						{
							result[rowsUsed, i + 1] = "0%";
						}
					}

					result[rowsUsed, 8] = string.Empty;
					result[rowsUsed, 9] = string.Empty;
					rowsUsed++;

					// blanking filler lines to keep it pretty
					for (int i = 0; i < 10; i++)
					{
						result[rowsUsed, i] = string.Empty;
					}
					// Totals are reset after each week so every block's percentages cover only
					// that week.
					grandTotal = 0;

					for (int i = 0; i < 7; i++)
					{
						dayTotals[i] = 0;
					}
				}
				else
				{
					for (int i = 0; i < 10; i++)
					{
						result[rowsUsed, i] = string.Empty;
					}
				}

				rowsUsed++;
				// No padding follows the last week, matching the allocation that subtracts one
				// spacer.
				if (pageNum < weeks.Count)
				{

					for (int i = 0; i < padding; i++)
					{
						for (int j = 0; j < 10; j++)
						{
							result[rowsUsed, j] = string.Empty;
						}
						rowsUsed++;
					}
				}
				result[rowsUsed - 1, result.Cols - 1] = string.Format(StringResources.STR_PageFormat, pageNum); // tack on the page number
				pageNum++;
			}

			// Blanks any rows that were allocated but not filled.
			for (int rowsStartingPlace = rowsUsed; rowsStartingPlace < result.Rows; rowsStartingPlace++)
			{
				for (int cols = 0; cols < result.Cols; cols++)
				{
					result[rowsStartingPlace, cols] = string.Empty;
				}
			}

			// make any blanks 0's to be sure we get graphs plotted
			if (StatsAnalyzerConfig.RemoveStars == true)
			{
				// When RemoveStars is set, every null cell becomes 0; cells holding HARD_Splat
				// stay unchanged.
				for (int cols = 0; cols < result.Rows; cols++)
				{
					for (int rows = 0; rows < result.Cols; rows++)
					{
						if (result[cols, rows] == null)
						{
							result[cols, rows] = 0;
						}
					}
				}
			}

			// The report title combines the data set name, the weekly label and the value type
			// name.
			BigGridReport bgr = new BigGridReport(StringResources.STR_HistogramLow, true, lanesAndGroups,
				_analysisSet.DataSetName + " " + StringResources.STR_Weekly + " " + vt.ToString());
			return new XtraReportContainer(bgr.Create(result), result, _response.Request.Project);
		}
	}
}
