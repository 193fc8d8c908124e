/*
 * Accumulates vehicle and speed totals and turns them into display strings: the count of vehicles
 * over the limit, that count as a percentage of all vehicles, the average speed of speeders, and
 * the average speed overall. Each string falls back to a not-available placeholder when its
 * divisor would be zero. The copy constructor copies the four totals, and a null source gives the
 * same zeroed state as the default constructor.
 */
using System;
using DevExpress.DataAccess.ObjectBinding;

namespace BelsaRio.Models
{
    [Serializable]
    [HighlightedClass]
    public class OverLimitNumbers
    {
        public int CountOverLimit { get; set; }
        /// <summary>
        /// Divisor for the percentage and the overall average.
        /// </summary>
        public int TotalVech { get; set; }
        public float TotalSpeed { get; set; }
        public float TotalSpeedOverLimit { get; set; }

        [HighlightedMember]
        public string CountOverLimitStr
        {
            get
            {
                // With no vehicles, the text is the placeholder rather than "0".
                if (TotalVech == 0)
                {
                    return StatsAnalyzer.Internationalization.CodeStrings.HARD_NA;
                }

                return this.CountOverLimit.ToString();
            }
        }

        [HighlightedMember]
        public string PercentOverLimitStr
        {
            get
            {
                if (TotalVech == 0)
                {
                    return StatsAnalyzer.Internationalization.CodeStrings.HARD_NA;
                }

                // Multiplying by 100.0f makes this float division. For example, 3 of 40 vehicles
                // gives 300/40 = 7.5, shown as "7.5".
                return (CountOverLimit * 100.0f / TotalVech).ToString("0.0");
            }
        }

        [HighlightedMember]
        public string AverageSpeederStr
        {
            get
            {
                // CountOverLimit is the divisor below, so it is guarded too; float division by
                // zero would give Infinity or NaN instead of throwing.
                if (TotalVech == 0 || CountOverLimit == 0)
                {
                    return StatsAnalyzer.Internationalization.CodeStrings.HARD_NA;
                }

                // For example, two speeders totalling 130 give "65.0".
                return (TotalSpeedOverLimit / CountOverLimit).ToString("0.0");
            }
        }

        [HighlightedMember]
        public string AverageSpeedStr
        {
            get
            {
                if (TotalVech == 0)
                {
                    return StatsAnalyzer.Internationalization.CodeStrings.HARD_NA;
                }

                return (TotalSpeed / TotalVech).ToString("0.0");
            }
        }

        public OverLimitNumbers()
        {
            this.Init();
        }

        public OverLimitNumbers(OverLimitNumbers other)
        {
            // A null source yields zeroed totals instead of throwing.
            if (other != null)
            {
                this.CountOverLimit = other.CountOverLimit;
                this.TotalVech = other.TotalVech;
                this.TotalSpeed = other.TotalSpeed;
                this.TotalSpeedOverLimit = other.TotalSpeedOverLimit;
            }
            else
            {
                this.Init();
            }
        }

        private void Init()
        {
            this.CountOverLimit = 0;
            this.TotalVech = 0;
            this.TotalSpeed = 0.0f;
            this.TotalSpeedOverLimit = 0.0f;
        }
    }
}
