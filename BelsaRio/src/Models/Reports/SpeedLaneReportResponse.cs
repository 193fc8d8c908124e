/*
 * Holds the results of a speed lane report. These are the request, a summary page, ten raw grids
 * (weekly and monthly counts, average speeds, average speeder speeds, 85th-percentile speeds and
 * speeder counts) and a list of per-lane grids. The constructor fills the summary page from the
 * request's project and dataset. Each Get method wraps the matching raw array together with the
 * request's analysis set in a new BigGrid, so the arrays must be assigned before those methods are
 * called.
 */
using System;
using System.Collections.Generic;

using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
    [Serializable()]
    public class SpeedLaneReportResponse
    {
        // content copied from request.
        private SpeedLaneReportRequest _request;

        // summary page generated for the SpeedLaneReport
        private SummaryPage _summaryPage;

        /// <summary>
        /// Each array starts null and is filled through its setter.
        /// </summary>
        private Object[,] _weeklyLaneCount = null;
        private Object[,] _monthlyLaneCount = null;
        private Object[,] _weeklyAverageSpeed = null;
        private Object[,] _monthlyAverageSpeed = null;
        private Object[,] _weeklyAverageSpeederSpeed = null;
        private Object[,] _monthlyAverageSpeederSpeed = null;
        private Object[,] _weeklyEightyFivePercentSpeed = null;
        private Object[,] _monthlyEightyFivePercentSpeed = null;
        private Object[,] _weeklySpeederCount = null;
        private Object[,] _monthlySpeederCount = null;

        /// <summary>
        /// Created empty by the constructor. It grows only through AddLaneReport, since the
        /// property exposes the list without a setter.
        /// </summary>
        private List<BigGrid> _laneReports;

        public SpeedLaneReportRequest Request
        {
            get
            {
                return _request;
            }
        }

        public SummaryPage SummaryPage
        {
            get
            {
                return _summaryPage;
            }
        }

        public Object[,] WeeklyLaneCount
        {
            get
            {
                return _weeklyLaneCount;
            }
            set
            {
                _weeklyLaneCount = value;
            }
        }

        public Object[,] MonthlyLaneCount
        {
            get
            {
                return _monthlyLaneCount;
            }
            set
            {
                _monthlyLaneCount = value;
            }
        }

        public Object[,] WeeklyAverageSpeed
        {
            get
            {
                return _weeklyAverageSpeed;
            }
            set
            {
                _weeklyAverageSpeed = value;
            }
        }

        public Object[,] MonthlyAverageSpeed
        {
            get
            {
                return _monthlyAverageSpeed;
            }
            set
            {
                _monthlyAverageSpeed = value;
            }
        }

        public Object[,] WeeklyAverageSpeederSpeed
        {
            get
            {
                return _weeklyAverageSpeederSpeed;
            }
            set
            {
                _weeklyAverageSpeederSpeed = value;
            }
        }

        public Object[,] MonthlyAverageSpeederSpeed
        {
            get
            {
                return _monthlyAverageSpeederSpeed;
            }
            set
            {
                _monthlyAverageSpeederSpeed = value;
            }
        }

        public Object[,] WeeklyEightyFivePercentSpeed
        {
            get
            {
                return _weeklyEightyFivePercentSpeed;
            }
            set
            {
                _weeklyEightyFivePercentSpeed = value;
            }
        }

        public Object[,] MonthlyEightyFivePercentSpeed
        {
            get
            {
                return _monthlyEightyFivePercentSpeed;
            }
            set
            {
                _monthlyEightyFivePercentSpeed = value;
            }
        }

        public Object[,] WeeklySpeederCount
        {
            get
            {
                return _weeklySpeederCount;
            }
            set
            {
                _weeklySpeederCount = value;
            }
        }

        public Object[,] MonthlySpeederCount
        {
            get
            {
                return _monthlySpeederCount;
            }
            set
            {
                _monthlySpeederCount = value;
            }
        }

        public List<BigGrid> LaneReports
        {
            get
            {
                return _laneReports;
            }
        }

        public void AddLaneReport(BigGrid laneReport)
        {
            _laneReports.Add(laneReport);
        }

        /// <summary>
        /// Builds a new BigGrid on every call, so repeated calls give separate objects over the
        /// same array. If the array is still null, null is passed to BigGrid. The other Get methods
        /// below work the same way, each with its own array.
        /// </summary>
        public BigGrid GetWeeklyLaneCount()
        {
            BigGrid bg = new BigGrid(_request.AnalysisSet, _weeklyLaneCount);
            return bg;
        }

        public BigGrid GetMonthlyLaneCount()
        {
            BigGrid bg = new BigGrid(_request.AnalysisSet, _monthlyLaneCount);
            return bg;
        }

        public BigGrid GetWeeklyAverageSpeed()
        {
            BigGrid bg = new BigGrid(_request.AnalysisSet, _weeklyAverageSpeed);
            return bg;
        }

        public BigGrid GetMonthlyAverageSpeed()
        {
            BigGrid bg = new BigGrid(_request.AnalysisSet, _monthlyAverageSpeed);
            return bg;
        }

        public BigGrid GetWeeklyAverageSpeederSpeed()
        {
            BigGrid bg = new BigGrid(_request.AnalysisSet, _weeklyAverageSpeederSpeed);
            return bg;
        }

        public BigGrid GetMonthlyAverageSpeederSpeed()
        {
            BigGrid bg = new BigGrid(_request.AnalysisSet, _monthlyAverageSpeederSpeed);
            return bg;
        }

        public BigGrid GetWeeklyEightyFivePercentSpeed()
        {
            BigGrid bg = new BigGrid(_request.AnalysisSet, _weeklyEightyFivePercentSpeed);
            return bg;
        }

        public BigGrid GetMonthlyEightyFivePercentSpeed()
        {
            BigGrid bg = new BigGrid(_request.AnalysisSet, _monthlyEightyFivePercentSpeed);
            return bg;
        }

        public BigGrid GetWeeklySpeederCount()
        {
            BigGrid bg = new BigGrid(_request.AnalysisSet, _weeklySpeederCount);
            return bg;
        }

        public BigGrid GetMonthlySpeederCount()
        {
            BigGrid bg = new BigGrid(_request.AnalysisSet, _monthlySpeederCount);
            return bg;
        }

        /// <summary>
        /// The request must be non-null and carry a project, because its name, notes and dataset
        /// name are copied onto the summary page at once. Later changes to the request do not
        /// update the page.
        /// </summary>
        public SpeedLaneReportResponse(SpeedLaneReportRequest request, DailyVolumes dailyVolumes)
            : base()
        {
            _request = request;

            _summaryPage = new SummaryPage(dailyVolumes);
            _summaryPage.ProjectName = _request.ProjectName;
            _summaryPage.ProjectNotes = _request.Project.ProjectNotes;
            _summaryPage.DatasetName  = _request.DataSetName;
            // Stamps the page with the local time at which this response was built.
            _summaryPage.ReportGenerated = DateTime.Now;

            _laneReports = new List<BigGrid>();
        }
    }
}
