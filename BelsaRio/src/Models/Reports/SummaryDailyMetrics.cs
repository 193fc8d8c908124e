/*
 * Holds three daily speeding figures: a count over the limit, a percentage over the limit and an
 * average speeder speed. All three start at zero. Values are stored as assigned, with no range
 * check.
 */
using System;
using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
    public class SummaryDailyMetrics
    {
        private Int32   _countOverLimit;
        private Double  _percentOverLimit;
        private Double  _averageSpeeder;

        public Int32 CountOverLimit
        {
            get
            {
                return _countOverLimit;
            }
            set
            {
                _countOverLimit = value;
            }
        }

        public Double PercentOverLimit
        {
            get
            {
                return _percentOverLimit;
            }
            set
            {
                _percentOverLimit = value;
            }
        }

        public Double AverageSpeeder
        {
            get
            {
                return _averageSpeeder;
            }
            set
            {
                _averageSpeeder = value;
            }
        }

        public SummaryDailyMetrics()
        {
            _countOverLimit     = 0;
            _percentOverLimit   = 0.0;
            _averageSpeeder     = 0.0;          
        }
    }
}
