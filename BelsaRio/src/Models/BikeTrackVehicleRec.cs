using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BelsaRio.Models
{
    /// <summary>
    /// This class stores the data for each vehicle record. 
    /// </summary>
    /// <example>
    /// One vehicle record of the form: 
    /// \\\                        
    /// 1         3         5         7         9         1         3
    /// 012345678901234567890123456789012345678901234567890123456789012345678
    /// REC CH 2004/10/16 06:35:02.38     74    0  0 INE1       2 00 0 00
    /// /// will have the following members:
    /// 
    /// 
    /// dt - Date and time of the record.  In this example 2004/10/16 06:35:02.38
    /// 
    /// lane - lane channel number.  In this example, 2
    /// 
    /// speed - vehicle speed. In this example, 74
    /// 
    /// length - vehicle length.  The vehicle length unit is in tenths of foot.  
    /// In this example, 110 (74 - 0 - 0 - 0).
    /// 
    /// counts - instance of counts class.  Holds the total vehicle count as well
    /// as vehicle count by speed.  In this example, this.counts.totalVeh = 1. 
    /// and this.count[74] = 1.
    /// </example>
    [Serializable]
    public class BikeTrackVehicleRec
    {
        private DateTime rowdate;
        private bool _isBinnedData;

        /// <summary>
        /// Not serialized, so after deserialization the lane holds the enum's default value, not
        /// NoLane.
        /// </summary>
        [NonSerialized]
        private LaneEnum _laneEnum;

        /// <summary>
        /// gets or sets the radar lane number the vehicle record was detected in
        /// </summary>
        public LaneEnum Lane
        {
            get { return _laneEnum; }
            set
            {
                // Only ever raises the lane. Assigning a lower or equal value has no effect, so
                // going back to a lower lane needs a new record.
                if ((int)value > (int)_laneEnum)
                {
                    _laneEnum = value;
                }
            }
        }

        private bool _includeInPctCalc = true;

        [NonSerialized]
        public int m_importID = -1;  // this is the ID from database import and from it we can link Raw records 

        /// <summary>
        /// travel direction for an exit ramp or directional data
        /// </summary>
        public TARGET_DIRECTION m_dir = TARGET_DIRECTION.DIR_UNKNOWN;

        /// <summary>
        /// counts for vehicle lengths and speeds
        /// </summary>
        public Counts counts = new Counts();

        public BikeTrackVehicleRec()
        {
            _laneEnum = LaneEnum.NoLane;
        }

        public bool includeInPctleCalc
        {
            get
            {
                return _includeInPctCalc;
            }
            set
            {
                _includeInPctCalc = value;
            }
        }

        public DateTime gettimestamp
        {
            get
            {
                return rowdate;
            }
        }

        public string settimestamp
        {
            set
            {
                try
                {
                    // DateTime.Parse follows the current culture. On failure a message box is
                    // shown and the previous timestamp is kept.
                    rowdate = DateTime.Parse(value);
                }
                catch (Exception e)
                {
                    MessageBox.Show(string.Format("String {0} not in proper format. Error:{1}", value, e.Message));
                }
            }
        }

        public void setDT(DateTime value)
        {
            try
            {
                rowdate = value;
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("String {0} not in proper format. Error:{1}", value, e.Message));
            }
        }

        public bool isBinnedData
        {
            get
            {
                return _isBinnedData;
            }

            set
            {
                _isBinnedData = value;
            }
        }

        //this class checks the targets timestamps between
        //two different targets
        private class sortasendinghelper : System.Collections.IComparer
        {
            /// <summary>
            /// Both arguments are cast to Statsvector, so the list being sorted must hold only that
            /// type or the cast throws.
            /// </summary>
            int System.Collections.IComparer.Compare(Object x, Object y)
            {
                if (((Statsvector)x).gettimestamp < ((Statsvector)y).gettimestamp)
                    return (-1);
                if (((Statsvector)x).gettimestamp > ((Statsvector)y).gettimestamp)
                    return 1;
                else
                    return 0;
            }
        }
        public static System.Collections.IComparer sortasending()
        {
            return (System.Collections.IComparer)new sortasendinghelper();
        }

        #region Counts Class
        /// <summary>
        /// Class for storing vehicle length and speed counts.  <para>
        /// 
        /// keeps track of length and speed counts of vehicles <para>
        /// 
        /// Counts c = new Counts();<para>
        /// increments vehicle count at speed 55.<para>
        /// c[55]++;<para>
        /// 
        /// sets vehicle count at speed 55 to 22<para>
        /// c[55] = 22<para>
        /// 
        /// sets vehicle count at length 14 to 22.<para>
        /// c.l[14] = 22<para>
        /// 
        /// c.totalVeh = 22 + 1 = 23<para>
        /// 
        /// foreach(int s in c) { // code to process speed counts } // <para>
        /// 
        /// foreach(int l in c.l) { // code to process length counts } // </para>
        /// 
        /// 
        /// </para>
        /// </summary>
        /// <remarks>
        /// Modifications: <para>
        /// (03/31/2004) incorporated vehicle length counts.
        /// </remarks>
        [Serializable]
        public class Counts
        {

            private List<cntsBySpeed> hist;

            public Counts()
            {
                hist = new List<cntsBySpeed>(10);
            }

            /// <summary>
            /// return a list of speeds within this histogram
            /// </summary>
            public List<cntsBySpeed> History
            {
                get
                {
                    return hist;
                }
            }

            // begin IEnumerable interface methods 
            public IEnumerator GetEnumerator()
            {
                // The enumerator yields the stored speeds in insertion order, not their counts.
                for (int i = 0; i < hist.Count; i++)
                    yield return (int)(hist[i].speed);
            }
            // end IEnumerable methods

            /// <summary>
            /// the number of vehicles recorded within this histogram
            /// </summary>
            public int totalVeh
            {
                get
                {
                    // get the number of vehicles detected in this speed bin
                    int count = 0;
                    foreach (cntsBySpeed bin in hist)
                    {
                        count += bin.counts;
                    }
                    return count;
                }
            }


            /// <summary>
            /// gets and sets the vehicle count by speed
            /// </summary>
            /// <param name="speed">the speed to check</param>
            /// <returns>the count at that speed</returns>
            public int this[int speed]
            {
                get
                {
                    // find the speed required and return the count
                    foreach (cntsBySpeed spdByCount in hist)
                    {
                        if (spdByCount.speed == speed)
                            return spdByCount.counts;
                    }

                    return 0;
                }
                set
                {
                    // Linear search over the stored speeds. Entries are unique by speed because a
                    // new one is added only when no match is found.
                    int i;

                    // loop through all the recorded speeds searching for a match
                    for (i = 0; i < hist.Count; i++)
                    {
                        cntsBySpeed spdByCounts = hist[i];

                        // if a matching speed is found, set the value and exit
                        if (spdByCounts.speed == speed)
                        {
                            spdByCounts.counts = value;
                            // The updated entry is written back into the list, so the change
                            // sticks even if cntsBySpeed is a value type.
                            hist[i] = spdByCounts;
                            return;
                        }
                    }

                    // if there wasn't a matching bin then add one
                    if (i >= hist.Count && value != 0)
                    {
                        cntsBySpeed cbsItem = new cntsBySpeed();
                        // The speed is stored as a byte, so values outside 0..255 wrap and no
                        // longer match later lookups by the original speed.
                        cbsItem.speed = (byte)speed;
                        cbsItem.counts = value;
                        hist.Add(cbsItem);
                        return;
                    }

                }
            }

            /// <summary>
            /// get and sets the number of items in speedCheck
            /// </summary>
            public int Length
            {
                get
                {
                    // Always reports 200 speed slots, whatever is stored, and the setter always
                    // throws.
                    return 200;
                }
                set
                {
                    throw new Exception(StatsAnalyzer.Internationalization.CodeStrings.HARD_HistLengthError);
                }
            }
        }
        #endregion
    }
}
