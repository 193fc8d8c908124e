/*
 * Turns a precomputed traffic summary into a DevExpress report laid out as an eight-column grid.
 * BuildSummaryGrid walks the summary page from top to bottom. Into each grid slot it uses, it
 * writes a sequential id that keys a CellDescriptor holding the real text, font and border, and it
 * tracks the longest text placed in each column. MakeSummaryReport runs that builder, copies the
 * measured column widths onto the grid, and hands grid and descriptor map to BigGridReport; Create
 * then generates the document and wraps it with the project. The width list and the descriptor map
 * are instance state filled by the builder, so the DataSet-based table setup and its BeforePrint
 * handler, which turn each cell's id back into text through the map, depend on the builder having
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using BelsaRio.StatsAnalyzer.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Controllers
{
	/// <summary>
	/// Keeps the constructor's inputs plus two pieces of layout state: the per-column widths and
	/// the id-to-descriptor map. BuildSummaryGrid replaces both on every run, and the later report
	/// steps read them.
	/// </summary>
	[Serializable]
	public class SummaryReport
	{
		/// <summary>
		/// Read in Create for the request's project and handed to the BigGrid built at the end of
		/// BuildSummaryGrid; every figure shown in the report comes from _summaryPage instead.
		/// </summary>
		private AnalysisSet _analysisSet;
		/// <summary>
		/// Switches between two layouts. When true, the interval rows, the vehicle-class legend row
		/// and the hourly and daily tables are left out. The class section is shown even with no
		/// classes, and class counts are read from index 0 instead of 1. The grid's row count is
		/// sized separately for each case, so a change to one layout branch needs the matching
		/// change in the sizing at the top of BuildSummaryGrid.
		/// </summary>
		private bool _isSpeedlane;
		/// <summary>
		/// Source of every value shown. Each text taken from it has its Length read for column
		/// sizing. So the project name, notes, dataset name, the per-weekday strings and the hourly
		/// and daily keys and values must not be null, or the build throws NullReferenceException
		/// at that cell.
		/// </summary>
		private SummaryPage _summaryPage;
		/// <summary>
		/// One entry per grid column, eight in all, each holding the length in characters of the
		/// longest text placed in that column so far. The two 18-point 'Volumes' headings count at
		/// 1.5 times their length. Entries start at -1 so the first text of any length replaces it,
		/// and a column that never receives text keeps -1. MakeSummaryReport copies these onto the
		/// grid and InitDetailsBasedonXRTable turns them into report widths.
		/// </summary>
		private List<int> _summaryFieldWidths;
		/// <summary>
		/// Maps each cell id to the descriptor holding that cell's real text, font and border. The
		/// grid itself stores only the id as a string, so grid and map must come from the same
		/// BuildSummaryGrid run. Ids run from 0 upward without gaps because each cell takes the
		/// next counter value.
		/// </summary>
		private Dictionary<int, CellDescriptor> _cellDescriptorMap;

		private static int Cell1Width = 150;
		private static int Cell2Width = 150;

		/// <summary>
		/// Only stores its arguments and checks none of them. A null analysis set or summary page
		/// surfaces later, when Create or BuildSummaryGrid first reads it.
		/// </summary>
		public SummaryReport(AnalysisSet analysisSet, SummaryPage summaryPage, bool isSpeedlane)
		{
			_analysisSet = analysisSet;
			_summaryPage = summaryPage;
			_isSpeedlane = isSpeedlane;
		}

		/// <summary>
		/// Entry point: builds the grid-based report, generates its document, then wraps the report
		/// together with the project taken from the analysis set's request. Each call rebuilds the
		/// grid, widths and descriptor map from the current summary page, so changes made to the
		/// page between calls show up in the next report.
		/// </summary>
		public XtraReportContainer Create()
		{
			XtraReport rep = MakeSummaryReport();
			// Starts document generation only after the grid, widths and descriptor map are final;
			// the true argument lets DevExpress build the pages in the background.
			rep.CreateDocument(true);
			return new XtraReportContainer(rep, null, _analysisSet.Request.Project);
		}

		/// <summary>
		/// Runs the grid builder, then overrides the grid's column widths with the character widths
		/// the builder measured, and lets BigGridReport render the grid together with the same
		/// descriptor map. The order matters: BuildSummaryGrid is what fills _summaryFieldWidths
		/// and _cellDescriptorMap, so reading them before it runs would see the previous build or
		/// nulls.
		/// </summary>
		private XtraReport MakeSummaryReport()
		{
			// Must come first, since it creates the width list the loop below reads.
			BigGrid grid = BuildSummaryGrid();

            // Copies widths by index for as many columns as the grid reports. _summaryFieldWidths
            // holds eight entries, so the grid's FieldWidths list must not be longer than that. A
            // column the builder never wrote passes its -1 through unchanged.
            for ( int i = 0; i < grid.FieldWidths.Count; i++ )
            {
                grid.FieldWidths[ i ] = _summaryFieldWidths[ i ];
            }


			BigGridReport br = new BigGridReport("summarygrid", false, string.Empty, "summary grid");
			return br.Create(grid, _cellDescriptorMap);
		}

        /// <summary>
        /// Lays out the whole summary row by row in a fixed order: header block, interval rows
        /// (non-speedlane only), date range and speed and volume figures, weekly volumes, speed
        /// figures, per-weekday speeding figures, then optional class counts and hourly and daily
        /// tables. Every cell goes through the same steps: widen its column's recorded width to the
        /// text length, write the current id into data[row, column], build a CellDescriptor with
        /// text, border and font, and store it under that id before incrementing. Slots never
        /// written stay null.
        /// </summary>
        private BigGrid BuildSummaryGrid() {
            // Both pieces of state are recreated rather than cleared, so a second call never mixes
            // ids or widths from an earlier build.
            _summaryFieldWidths = new List<int>();
            _cellDescriptorMap  = new Dictionary<int, CellDescriptor>();

            // Eight entries match the eight grid columns allocated below. With -1 as the start
            // value, Math.Max against any text length, even zero, replaces it.
            for ( int i = 0; i < 8; i++ ) {
                _summaryFieldWidths.Add( -1 );
            }

            // index is the current row, cm the current column and cnt the next cell id. A new row
            // is index++ with cm reset to 0, or to 1 for header rows that leave the label column
            // empty, and cm++ moves right within a row. cnt grows once per cell, so after the
            // build it equals the number of descriptors in the map.
            int index = 0;
            int cm    = 0;
            int cnt   = 0;
            object[ , ] data = null;
            CellDescriptor cell = null;
            string name = "";

            // The row count must cover every row the layout below writes. In the speedlane layout
            // the fixed part fills rows 0 to 24, and the class section adds a heading row plus one
            // row per class. So 28 plus the class count leaves room: with 3 classes that is 31
            // rows, of which rows 0 to 28 are filled.
            if ( _isSpeedlane ) {
                data = new object[ 28 + _summaryPage.VehicleClasses.Count, 8 ];
            }
            else {
                // The non-speedlane fixed part fills rows 0 to 26, two more than speedlane because
                // of the interval rows. Each optional section adds its entries plus two rows: a
                // heading row and a legend row for vehicle classes, a title row and a
                // column-header row for hourly and for daily stats. Example: 3 classes, 24 hourly
                // entries and no daily entries give 28 + 5 + 26 = 59 rows, of which rows 0 to 57
                // are filled.
                int rows = 28;

                if ( _summaryPage.VehicleClasses.Count > 0 ) {
                    rows += 2 + _summaryPage.VehicleClasses.Count;
                }

                if ( _summaryPage.HourlyStats.Count > 0 ) {
                    rows += 2 + _summaryPage.HourlyStats.Count;
                }

                if ( _summaryPage.DailyStats.Count > 0 ) {
                    rows += 2 + _summaryPage.DailyStats.Count;
                }

                data = new object[ rows, 8 ];
            }

            // Row 0: the title alone in column 0, unbordered, in 18-point bold. Its id is 0, so
            // data[0, 0] holds the string "0".
            name           =  StringResources.STR_TRAFFICAnalysisReport;
            // Assigned directly rather than through Math.Max because this is the first write to
            // column 0, whose entry is still -1.
            _summaryFieldWidths[ cm ] = name.Length;
            data[ index, cm ] = cnt.ToString();

            cell = new CellDescriptor( name );
            // The header block and the value rows stay unbordered; further down, bottom borders
            // are used only on column-header rows to set them apart from the values beneath.
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font( "Calibri", 18, FontStyle.Bold );
            // Add is used for the first entry and the indexer for all later ones. With a freshly
            // created map and ids that only grow, both insert a new key; Add would throw
            // ArgumentException only if the key already existed.
            _cellDescriptorMap.Add(cnt++, cell);


            // Row 1: label in column 0 and project name in column 1, ids 1 and 2. The same
            // label-then-value pattern in regular 11-point text without borders repeats for the
            // rows that follow.
            index++;
            cm    =  0;
            name = "For Project:";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            // The slot stores the id as text, not the label; the real text lives in the
            // descriptor. Writing cnt here, before the cnt++ below, keeps the id in the grid
            // identical to the key used in the map.
            data[ index, cm ] = cnt.ToString();

            cell                    = new CellDescriptor( name );
            cell.TheBorderSide      = BorderSide.None;
            cell.TheFont            = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            // With the label above, column 0 is now at least 12 characters wide, since the title
            // may already be longer. The 14-character notes label on the next row raises it to at
            // least 14.
            name = _summaryPage.ProjectName;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            // The project name sits at data[1, 1] with id 2. Ids follow writing order, not grid
            // position, so inserting a cell anywhere shifts the ids of every later cell. That
            // needs no other change, because grid and map are filled in the same step.
            data[ index, cm ] = cnt.ToString();

            cell                    = new CellDescriptor( name );
            cell.TheBorderSide      = BorderSide.None;
            cell.TheFont            = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            name = "Project Notes:";

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.ProjectNotes;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            // The notes go into a single cell of column 1, so long notes make column 1 as wide as
            // their full length, which then applies to every row of that column.
            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            // Row 3 pairs a label from StringResources with the dataset name. Some labels in this
            // layout come from StringResources and others are literals written here, so changing a
            // literal label means editing it at its cell.
            name = StringResources.STR_LocationName;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.DatasetName;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            name = StringResources.STR_ReportGenerated;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            cm++;

            // Row 4: generation time in the custom format MM/dd/yyyy HH:mm, 16 characters with a
            // one-character separator. In a .NET custom format the slash stands for the current
            // culture's date separator, so the output can vary by culture.
            name = _summaryPage.ReportGenerated.ToString( "MM/dd/yyyy HH:mm" );

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            // Non-speedlane only: rows 5 and 6 give the speed interval with its units and the time
            // interval. These two rows are why the speedlane fixed part is two rows shorter in the
            // sizing step.
            if ( !_isSpeedlane ) {
                index++;
                cm    =  0;

                name = StringResources.STR_SpeedIntervals;
                // figure the width the column should be
                _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                data[ index, cm ]           = cnt.ToString();

                cell                      = new CellDescriptor( name );
                cell.TheBorderSide        = BorderSide.None;
                cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
                _cellDescriptorMap[ cnt++ ] = cell;

                cm++;

                // The numeric interval and the units text are joined with one space, so an
                // interval of 5 with units of mph gives '5 mph', five characters for the width
                // count.
                name = _summaryPage.SpeedInterval + " " + _summaryPage.Units;

                // figure the width the column should be
                _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


                data[ index, cm ]           = cnt.ToString();

                cell                      = new CellDescriptor( name );
                cell.TheBorderSide        = BorderSide.None;
                cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
                _cellDescriptorMap[ cnt++ ] = cell;

                index++;
                cm    =  0;

                name = StringResources.STR_TimeIntervals;
                // figure the width the column should be
                _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                data[ index, cm ]           = cnt.ToString();

                cell                      = new CellDescriptor( name );
                cell.TheBorderSide        = BorderSide.None;
                cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
                _cellDescriptorMap[ cnt++ ] = cell;

                cm++;

                // A time interval of zero shows the STR_Instant text instead of the digit 0; any
                // other value is shown as its plain number with no units.
                if ( _summaryPage.TimeInterval == 0 ) {
                    name = StringResources.STR_Instant;
                }
                else {
                    name = _summaryPage.TimeInterval.ToString();
                }

                // figure the width the column should be
                _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                data[ index, cm ]           = cnt.ToString();

                cell                      = new CellDescriptor( name );
                cell.TheBorderSide        = BorderSide.None;
                cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
                _cellDescriptorMap[ cnt++ ] = cell;
            }

            // Date range row: four cells across columns 0 to 3, holding the label, the start time,
            // the word 'through' and the stop time. This is row 7 in the non-speedlane layout and
            // row 5 in the speedlane one, so row positions are only known by following the index++
            // calls.
            index++;
            cm    =  0;

            name = "Traffic Report From";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            // The format MM/dd/yyyy HH:mm:ss yields 19 characters with one-character separators,
            // so column 1 is at least 19 wide from here on. The stop time does the same for column
            // 3.
            name = _summaryPage.ReportFromStart.ToString( "MM/dd/yyyy HH:mm:ss" );

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            cm++;

            // 'through' sits alone in column 2, so that column is at least 7 characters wide.
            name = "through";

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.ReportFromStop.ToString( "MM/dd/yyyy HH:mm:ss" );

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            // The 85th percentile speed appears here with units; the speed section further down
            // shows the same value again without units.
            name = StringResources.STR_85ThPercentileSpeed;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.EightyFifthSpeed.ToString() + " " + _summaryPage.Units;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            index++;
            cm    =  0;

            // A literal label, while the row above takes its label from StringResources.
            name = "85th Percentile Vehicles";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.EightyFifthVehicles.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            name = StringResources.STR_MaxSpeed;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            cm++;

            // The maximum speed row mirrors the date range layout: value with units in column 1,
            // the word 'on' in column 2, then the time the maximum occurred, to the second, in
            // column 3.
            name = _summaryPage.MaxSpeed.ToString() + " " + _summaryPage.Units;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = "on";

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.MaxSpeedTime.ToString( "MM/dd/yyyy HH:mm:ss" );

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            // Total Vehicles also serves as the divisor for every class percentage in the class
            // section further down.
            name = "Total Vehicles";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.TotalVehicles.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]           = cnt.ToString();

            cell                      = new CellDescriptor( name );
            cell.TheBorderSide        = BorderSide.None;
            cell.TheFont              = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            // Label and value only. The value is converted with plain ToString, so its text
            // follows the property's type and the current culture.
            name = "AADT:";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.Aadt.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;


            index++;
            cm    =  0;

            // Section heading in 18-point bold. Its width counts as 1.5 times its length to allow
            // for the larger font. 'Volumes -' has 9 characters and counts as 13 once the int cast
            // truncates 13.5; 'weekly counts' on the next row gives 19 from 19.5. The later
            // 18-point headings, from STR_Speed and 'Class Counts', are measured at their plain
            // length.
            name = "Volumes -";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], ( int ) ( name.Length * 1.5 ) );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 18, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            name = "weekly counts";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], ( int ) ( name.Length * 1.5 ) );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 18, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;

            // Column-header row starting at column 1, so column 0 stays empty above the row
            // labels. The time, 5 Day and 7 Day headers are bold with a bottom border.
            index++;
            cm    =  1;

            name = StringResources.STR_Time;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.Bottom;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            // '5 Day' and '7 Day' head columns 2 and 3, which the average and peak rows below
            // fill.
            name = "5 Day";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.Bottom;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = "7 Day";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.Bottom;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            index++;
            cm    =  0;

            name = "Average Daily";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            // Two increments skip column 1, the time column, so the five- and seven-day daily
            // averages land in columns 2 and 3 under their headers, and data[row, 1] stays null on
            // this row.
            cm++;
            cm++;

            name = _summaryPage.FiveDayAverage.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.SevenDayAverage.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            name = "AM Peak";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            // The AM and PM rows fill four columns: the peak time in column 1 and the five- and
            // seven-day peak values in columns 2 and 3. 'hh' is the 12-hour clock with no AM/PM
            // marker, so an afternoon time of 14:30 prints as 02:30; the row label gives the half
            // of the day.
            name = _summaryPage.MorningFiveHourPeak.ToString( "hh:mm" );

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.FiveDayAverageAMPeak.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = _summaryPage.SevenDayAverageAMPeak.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            // Same four-cell layout as the AM row, filled from the afternoon fields.
            name = "PM Peak";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.AfternoonFiveHourPeak.ToString( "hh:mm" );

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.FiveDayAveragePMPeak.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.SevenDayAveragePMPeak.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            // Speed section heading in 18-point bold. The speed limit, 85th percentile speed and
            // average speed follow, each as a label and a value without units.
            name = StringResources.STR_Speed;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 18, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            name = "Speed Limit:";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.SpeedLimit.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            index++;
            cm    =  0;

            name = "85th Percentile Speed:";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.EightyFifthSpeed.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            index++;
            cm    =  0;

            name = "Average Speed:";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.AverageSpeed.ToString();

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            // Weekday header row: the seven day names in columns 1 to 7, bold with bottom borders,
            // leaving column 0 free for the row labels. This row and the three below it are the
            // only rows of the fixed part that reach the last of the eight columns.
            index++;
            cm    =  1;

            name = StringResources.STR_Monday;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.Bottom;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = StringResources.STR_Tuesday;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.Bottom;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = StringResources.STR_Wednesday;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.Bottom;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = StringResources.STR_Thursday;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.Bottom;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = StringResources.STR_Friday;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.Bottom;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = StringResources.STR_Saturday;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.Bottom;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = StringResources.STR_Sunday;
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.Bottom;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            index++;
            cm    =  0;

            // Each of the next three rows puts a label in column 0 and one value per weekday in
            // columns 1 to 7, Monday to Sunday, matching the header above. The values are already
            // strings on the summary page and are shown exactly as given.
            name = "Count over limit";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.MondayCountOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.TuesdayCountOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = _summaryPage.WednesdayCountOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = _summaryPage.ThursdayCountOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.FridayCountOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = _summaryPage.SaturdayCountOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = _summaryPage.SundayCountOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            index++;
            cm    =  0;

            name = "% over limit";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.MondayPercentOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.TuesdayPercentOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = _summaryPage.WednesdayPercentOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = _summaryPage.ThursdayPercentOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.FridayPercentOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.SaturdayPercentOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = _summaryPage.SundayPercentOverLimit;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            index++;
            cm    =  0;

            name = "Avg Speeder";
            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.MondayAverageSpeeder;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.TuesdayAverageSpeeder;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = _summaryPage.WednesdayAverageSpeeder;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;
            
            cm++;

            name = _summaryPage.ThursdayAverageSpeeder;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.FridayAverageSpeeder;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.SaturdayAverageSpeeder;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            cm++;

            name = _summaryPage.SundayAverageSpeeder;

            // figure the width the column should be
            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


            data[ index, cm ]   = cnt.ToString();
            cell              = new CellDescriptor( name );
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
            _cellDescriptorMap[ cnt++ ] = cell;

            // The class section always appears in the speedlane layout, and in the other layout
            // only when at least one vehicle class exists, matching the rows counted for it in the
            // sizing step.
            if ( _isSpeedlane || _summaryPage.VehicleClasses.Count > 0 ) {
                index++;
                cm    =  0;

                name = "Class Counts";
                // figure the width the column should be
                _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                data[ index, cm ]   = cnt.ToString();
                cell              = new CellDescriptor( name );
                cell.TheBorderSide = BorderSide.None;
                cell.TheFont       = new Font( "Calibri", 18, FontStyle.Bold );
                _cellDescriptorMap[ cnt++ ] = cell;
                // cm is set to 1 without index++, so the 'Number' and '%' column headers share the
                // heading's row, in columns 1 and 2.
                cm    =  1;

                name = StringResources.STR_Number;
                // figure the width the column should be
                _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                data[ index, cm ]   = cnt.ToString();
                cell              = new CellDescriptor( name );
                cell.TheBorderSide = BorderSide.Bottom;
                cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
                _cellDescriptorMap[ cnt++ ] = cell;

                cm++;

                // '%' is one character, so it barely affects column 2, which earlier rows have
                // already widened.
                name = "%";

                // figure the width the column should be
                _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


                data[ index, cm ]   = cnt.ToString();
                cell              = new CellDescriptor( name );
                cell.TheBorderSide = BorderSide.Bottom;
                cell.TheFont       = new Font( "Calibri", 11, FontStyle.Bold );
                _cellDescriptorMap[ cnt++ ] = cell;


                // Offset into ClassCounts: the speedlane layout reads from index 0, the other
                // layout from index 1, so there entry 0 is never shown. ClassCounts must hold at
                // least as many entries as VehicleClasses, plus one outside speedlane. With 3
                // classes the non-speedlane layout reads indexes 1, 2 and 3.
                int index2;

                if ( _isSpeedlane ) {
                    index2 = 0;
                }
                else {
                    index2 = 1;
                }

                // One row per vehicle class, in list order: label in column 0, count in column 1
                // and percentage in column 2. index2 advances once per class, so outside speedlane
                // it stays one ahead of the class's position in the list.
                foreach ( VehicleRec vehicleRec in _summaryPage.VehicleClasses ) {
                    index++;
                    cm    =  0;

                    // A class with an empty name is labelled from its size limit through the
                    // STR_LengthLessFormat format string; otherwise the record's own ToString text
                    // is used.
                    if ( vehicleRec.ClassName.Length == 0 ) {
                        name = string.Format( StringResources.STR_LengthLessFormat, vehicleRec.SizeLimit );
                    }
                    else {
                        name = vehicleRec.ToString();
                    }

                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    // The same ClassCounts entry feeds both this count cell and the percentage
                    // cell that follows.
                    name = _summaryPage.ClassCounts[ index2 ].ToString();

                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    // Share of all vehicles as a percentage with at most one decimal. 37 of 240
                    // gives 15.4166…, shown as 15.4, while 120 of 240 gives exactly 50, shown as
                    // 50 because '#' drops a zero decimal. Multiplying by 100.0 makes the division
                    // floating point, so there is no integer truncation.
                    name = String.Format( "{0:0.#}", _summaryPage.ClassCounts[ index2 ] * 100.0 / _summaryPage.TotalVehicles );

                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    index2++;
                }

                // Non-speedlane only: one legend row split over columns 0 to 2, three fixed
                // literal texts shown exactly as written.
                if ( !_isSpeedlane ) {
                    cm    =  0;
                    index++;

                    name = "[VEH_SM=motorcycle,";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;
                    cm++;

                    name = "VEH_MED = sedan,";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;
                    cm++;

                    name = "VEH_LG = truck]";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;
                }
            }

            // The hourly and daily tables exist only outside speedlane, and each only when its
            // collection has entries, matching the conditional rows counted in the sizing step.
            if ( !_isSpeedlane ) {
                if ( _summaryPage.HourlyStats.Count > 0 ) {
                    index++;
                    cm    =  0;

                    // Title row: six short fragments in columns 0 to 5 that read as one sentence
                    // across the row. Splitting the text this way keeps each column's measured
                    // width small, since every fragment widens only its own column.
                    name = "85th percentile";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "speeds,";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "counts,";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "and total ";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "counts ";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "by hour:";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    index++;
                    cm    =  0;

                    // Column headers for the table: seven literal texts in columns 0 to 6, one per
                    // value that each entry row is expected to carry after its key.
                    name = "Day/Time Ending";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "85th pctl (mph)";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "85th pctl cnts";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "Total Cnts";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "Max Speed";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "Avg Speeder";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "% Speeders";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    // One row per entry, in the collection's enumeration order: the key in column
                    // 0, then each string of its list in the next columns in list order. With
                    // eight columns, a key plus at most seven values fit. The header row names
                    // seven columns, so six values line up under it.
                    foreach ( KeyValuePair<string, List<string>> keyValue in _summaryPage.HourlyStats ) {
                        index++;
                        cm    =  0;
                        name = keyValue.Key;

                        // figure the width the column should be
                        _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


                        data[ index, cm ]   = cnt.ToString();
                        cell              = new CellDescriptor( name );
                        cell.TheBorderSide = BorderSide.None;
                        cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                        _cellDescriptorMap[ cnt++ ] = cell;

                        // cm++ comes before each write, so the first value lands in column 1,
                        // right after the key.
                        foreach ( string val in keyValue.Value ) {
                            cm++;
                            name = val;

                            // figure the width the column should be
                            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


                            data[ index, cm ]   = cnt.ToString();
                            cell              = new CellDescriptor( name );
                            cell.TheBorderSide = BorderSide.None;
                            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                            _cellDescriptorMap[ cnt++ ] = cell;
                        }
                    }
                }

                // The daily table repeats the hourly layout exactly: the title fragments, the same
                // seven headers and one row per entry. Only the title's last fragment changes, to
                // 'by day:'.
                if ( _summaryPage.DailyStats.Count > 0 ) {
                    index++;
                    cm    =  0;

                    name = "85th percentile";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "speeds,";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "counts,";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "and total ";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "counts ";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "by day:";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    index++;
                    cm    =  0;

                    name = "Day/Time Ending";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "85th pctl (mph)";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "85th pctl cnts";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "Total Cnts";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "Max Speed";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "Avg Speeder";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    cm++;

                    name = "% Speeders";
                    // figure the width the column should be
                    _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );

                    data[ index, cm ]   = cnt.ToString();
                    cell              = new CellDescriptor( name );
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                    _cellDescriptorMap[ cnt++ ] = cell;

                    // Same rules as the hourly rows: key in column 0, values from column 1 on, at
                    // most seven values per entry.
                    foreach ( KeyValuePair<string, List<string>> keyValue in _summaryPage.DailyStats ) {
                        index++;
                        cm    =  0;
                        name = keyValue.Key;

                        // figure the width the column should be
                        _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


                        data[ index, cm ]   = cnt.ToString();
                        cell              = new CellDescriptor( name );
                        cell.TheBorderSide = BorderSide.None;
                        cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                        _cellDescriptorMap[ cnt++ ] = cell;

                        foreach ( string val in keyValue.Value ) {
                            cm++;
                            name = val;

                            // figure the width the column should be
                            _summaryFieldWidths[ cm ] = Math.Max( _summaryFieldWidths[ cm ], name.Length );


                            data[ index, cm ]   = cnt.ToString();
                            cell              = new CellDescriptor( name );
                            cell.TheBorderSide = BorderSide.None;
                            cell.TheFont       = new Font( "Calibri", 11, FontStyle.Regular );
                            _cellDescriptorMap[ cnt++ ] = cell;
                        }
                    }
                }
            }

            // The grid receives the raw id array and the same descriptor map. The measured widths
            // are applied to it afterwards by MakeSummaryReport, not here.
            return new BigGrid( _analysisSet, data, _cellDescriptorMap );
        }

		private XtraReport InternalCreate(BigGrid grid) {
			return new DevExpress.XtraReports.UI.XtraReport();

		}

		/// <summary>
		/// Builds a table report bound to the first table of a DataSet. The three setup steps run
		/// in order: the detail band must exist before InitDetailsBasedonXRTable adds the table to
		/// it. _summaryFieldWidths must already be filled by BuildSummaryGrid, because every cell
		/// width is derived from it.
		/// </summary>
		private XtraReport InternalCreate(DataSet summaryDataSet)
		{
			XtraReport rep = new XtraReport();
			rep.DataSource = summaryDataSet;
			// DataMember names the first table, so the detail band repeats once per row of that
			// table; any other tables in the set are not bound.
			rep.DataMember = ((DataSet)rep.DataSource).Tables[0].TableName;

			InitBands(rep);

			InitSize(rep);

			InitDetailsBasedonXRTable(rep, _summaryFieldWidths);

			return rep;

		}

		/// <summary>
		/// Adds a single detail band 20 units high. InitDetailsBasedonXRTable later finds it
		/// through BandKind.Detail and places the table inside it.
		/// </summary>
		private void InitBands(XtraReport rep)
		{
			DetailBand detail = new DetailBand();
			detail.Height = 20;
			rep.Bands.Add(detail);
		}

		/// <summary>
		/// Custom paper 850 hundredths of an inch wide, which is 8.5 inches, with all margins at
		/// zero so the content can use the full page width.
		/// </summary>
		private void InitSize(XtraReport report)
		{
			report.PaperKind = PaperKind.Custom;
			report.ReportUnit = ReportUnit.HundredthsOfAnInch;
			report.PageWidth = 850;
			report.Margins = new Margins(0, 0, 0, 0);
		}

		/// <summary>
		/// Creates one XRTable with a single row holding one data-bound cell per DataSet column.
		/// Each cell width is the column's measured character count times 7.7, rounded up: a
		/// 14-character column gives 107.8, so 108 report units. The table width is the sum of that
		/// value over every entry of fieldWidths. Each cell's bound text is an id string, which
		/// DetailCell_BeforePrint swaps for the descriptor's content at print time.
		/// </summary>
		private void InitDetailsBasedonXRTable(XtraReport rep, List<int> fieldWidths)
		{
			double multFactor;
			DataSet ds = (DataSet)rep.DataSource;
			int columnsCount = ds.Tables[0].Columns.Count;

			int totalCharLength = 0;
			// Report units per character for 11-point Calibri, per the trailing note. The larger
			// 18-point headings rely on the 1.5 factor applied when their widths were measured.
			multFactor = 7.7; // calibri font size 11

			for (int i = 0; i < fieldWidths.Count; i++)
			{
				totalCharLength = totalCharLength + (int)Math.Ceiling((double)fieldWidths[i] * multFactor);
			}

			// create the report table
			XRTable table = new XRTable();
			// Table height 20 matches the detail band height set in InitBands.
			table.Height = 20;
			table.Width = totalCharLength;

			// create the table header row
			XRTableRow headerRow = new XRTableRow();
			headerRow.Width = totalCharLength;
			table.Rows.Add(headerRow);

			// Even and odd style names from CodeStrings, so successive rows print in the two
			// styles in turn.
			table.EvenStyleName = CodeStrings.HARD_EvenStyle;
			table.OddStyleName = CodeStrings.HARD_OddStyle;

			// BeginInit and EndInit bracket the cell additions, so the table settles its layout
			// once at EndInit rather than after each added cell.
			table.BeginInit();

			// create the table header
			for (int i = 0; i < columnsCount; i++)
			{
				XRTableCell headerCell = new XRTableCell();
				headerCell.Width = (int)Math.Ceiling((double)fieldWidths[i] * multFactor);
				headerCell.Text = ds.Tables[0].Columns[i].Caption;

				XRTableCell dataCell = new XRTableCell();
				// Uses the same rounding as the total above, so the cell widths add up to the
				// table width when the DataSet has one column per width entry.
				dataCell.Width = (int)Math.Ceiling((double)fieldWidths[i] * multFactor);

				// Bind cell properties to the appropriate data source fields.
				dataCell.DataBindings.Add(CodeStrings.HARD_Text, null, ds.Tables[0].Columns[i].Caption);
				// Every data cell shares this handler. It runs just before the cell prints, after
				// data binding has put the id text into the cell.
				dataCell.BeforePrint += new System.Drawing.Printing.PrintEventHandler(DetailCell_BeforePrint);

				headerRow.Cells.Add(dataCell);
			}

			table.EndInit();

			((DetailBand)rep.Bands[BandKind.Detail]).Controls.Add(table);

		}

		/// <summary>
		/// Turns a printed cell's id back into content: it parses the bound text as an integer,
		/// looks it up in _cellDescriptorMap and copies the descriptor's text and font onto the
		/// cell. The map must come from the same BuildSummaryGrid run that produced the ids in the
		/// data.
		/// </summary>
		private void DetailCell_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			XRTableCell cell = sender as XRTableCell;
			CellDescriptor cellDescriptor;

			// Cells with empty text are left as they are, so a slot that held no id prints blank.
			// Non-empty text must be a decimal integer that is a key in the map: int.Parse throws
			// FormatException otherwise, and the dictionary indexer throws KeyNotFoundException
			// for an unknown id.
			if (cell != null && cell.Text.Length > 0)
			{
				cellDescriptor = _cellDescriptorMap[int.Parse(cell.Text)];
				// Replacing Text here means the id itself never appears on the printed page.
				cell.Text = cellDescriptor.Data;
				cell.Font = cellDescriptor.TheFont;
				cell.Borders = cellDescriptor.TheBorderSide;
				// to make a table with full borders make them all grid 
				cell.Borders = BorderSide.All;
				cell.WidthF = 250;
			}


		}

		private void Table_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{

			XRTable table = (XRTable)sender;
			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < table.Rows.Count; i++)
			{
				sb.Append(string.Format("Row: {0} has {1} columns", (i + 1), table.Rows[i].Cells.Count));
				sb.Append(Environment.NewLine);
			}

			sb.ToString();
		}


	}
}
