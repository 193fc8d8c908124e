using System;
using System.Collections.Generic;
using System.Drawing;

namespace ChartRecorder
{
    /// <summary>
    /// Sorting compares only num, so lanes with equal numbers compare as equal.
    /// </summary>
    public class lanedef : IComparable
    {
        public enum laneDirection { LEFT, RIGHT, BI, NONE };

        public struct legend
        {
            public double legendXLocPct;
            public string legendstr;
        }

        public laneDirection lndir;

         /// <summary>
        /// increment the viewable amount per horizontal pixel
        /// </summary>
        public double increment;

        /// <summary>
        /// y axis location that is the top of the range notches
        /// </summary>
        public double legendYLoc;

        /// <summary>
        /// lane number, starting at 0
        /// </summary>
        public int num;

        /// <summary>
        /// start of the range on the Y axis
        /// </summary>
        public double startDistY= 0;

        /// <summary>
        /// range end on the Y axis
        /// </summary>
        public double stopDistY = 0;


        public double maxSuggestedWidth;

        public System.Collections.Generic.List<legend> legends = null;

        public string label;

        public System.Drawing.Color startColor;
        public System.Drawing.Color stopColor;

        public bool drawLanePlacementBoundaryBothSides = false;

        /// <summary>
        /// Throws InvalidCastException if obj is not a lanedef, and NullReferenceException for
        /// null.
        /// </summary>
        public int CompareTo(object obj)
        {
            lanedef ln = (lanedef)obj;

            if (ln.num > this.num)
                return -1;
            else if (ln.num < this.num)
                return 1;

            return 0;
        }

    }
}
