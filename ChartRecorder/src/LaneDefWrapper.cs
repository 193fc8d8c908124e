/*
 * Shows one lane definition for editing, with lane numbers 1-based while the wrapped lanedef
 * stores them 0-based. The read-only properties report the lane's current number and range, and
 * NewLaneNumber holds an edit that only reaches the lanedef when ApplyNewLaneNumber is called.
 */
using System;
using System.ComponentModel;

namespace ChartRecorder
{
    public class LaneDefWrapper
    {
        lanedef _laneDef;
        int _newLaneNumber;

        [Description("The observation lane for the device. This has to be unique in the entire list of observation lanes."), 
                    Category("Lane Information"), ReadOnly(true)]
        public int Lane
        {
            // A stored num of 0 shows as lane 1.
            get { return _laneDef.num + 1; }
        }

        [Description("The lane start range. If it was derrived from a range association, this value cannot be changed. Otherwise, change it as needed."),
                    Category("Lane Information"), ReadOnly(true)]
        public double LaneStart
        {
            get
            {
                // Rounding affects only the shown value, e.g. 12.3456 shows as 12.35; the stored
                // range is unchanged.
                return Math.Round(_laneDef.startDistY, 2);
            }
        }

        [Description("The lane stop range. If it was derrived from a range association, this value cannot be changed. Otherwise, change it as needed."),
                    Category("Lane Information"), ReadOnly(true)]
        public double LaneStop
        {
            get
            {
                return Math.Round(_laneDef.stopDistY, 2);
            }
        }


        [Description("The new observation lane number. This has to be unique in the entire list of observation lanes."), 
                    Category("Lane Information"), ReadOnly(false)]
        public int NewLaneNumber
        {
            get { return _newLaneNumber; }
            set { _newLaneNumber = value; }
        }

        public void ApplyNewLaneNumber()
        {
            // Writes back into the same lanedef object that was passed in, converting to 0-based,
            // so an entry of 3 sets num to 2.
            _laneDef.num = _newLaneNumber - 1;
        }

        public LaneDefWrapper(lanedef ld)
        {
            _laneDef = ld;
            // Starts from the current number so applying without an edit leaves num unchanged.
            _newLaneNumber = _laneDef.num + 1;
        }
    }
}
