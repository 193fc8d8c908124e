using System;
using System.Collections.Generic;

namespace ChartRecorder
{
    /// <summary>
    /// Keeps lanes sorted by num after each AddLane. A lane whose start and stop are both near 0 is
    /// treated as an empty placeholder that may be reused.
    /// </summary>
    public class Lanes
    {
        private List<lanedef> lanelist = new List<lanedef>(8); 

        private int _maxLanes = 6;

        public Lanes()
        {
        }

        /// <summary>
        /// Largest start or stop value over all lanes, so reversed ranges still count; 0 when the
        /// list is empty.
        /// </summary>
        public double lastLaneRangeEnd
        {
            get
            {
                double lastRange = 0;

                for (int i = 0; i < lanelist.Count; i++)
                {
                    lanedef ln = lanelist[i];

                    if (ln.startDistY > lastRange)
                        lastRange = ln.startDistY;
                    if (ln.stopDistY > lastRange)
                        lastRange = ln.stopDistY;
                }

                return lastRange;
            }
        }

        /// <summary>
        /// Inclusive at both ends. The first match in sorted order wins when ranges overlap or
        /// touch. Returns -1 if no lane covers the range.
        /// </summary>
        public int rangeToLaneNum(double range)
        {
            foreach (lanedef ld in lanelist)
            {
                if (ld.startDistY <= range && ld.stopDistY >= range)
                {
                    return ld.num;
                }
            }

            return -1;
        }

        /// <summary>
        /// Counts only lanes whose span is at least 1; zeroed placeholders are excluded.
        /// </summary>
        public int numDefinedLanes
        {
            get
            {
                int cnt = 0;
                foreach (lanedef ll in lanelist)
                {
                    if (Math.Abs(ll.startDistY - ll.stopDistY) >= 1.0)
                        cnt++;
                }
                return cnt;
            }
        }

        public int maxLanes
        {
            get
            {
                return _maxLanes;
            }
            set
            {
                _maxLanes = value;
            }
        }

        public int Count
        {
            get
            {
                return lanelist.Count;
            }
        }

        /// <summary>
        /// Replaces in place without re-sorting; this keeps the order only because the num is
        /// unchanged.
        /// </summary>
        public bool UpdateLane(lanedef ln)
        {
            // see if a lane already has this number, and if so, replace it
            for (int i = 0; i < lanelist.Count;i++)
            {
                if (lanelist[i].num == ln.num)
                {
                    lanelist[i] = ln;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false when a real lane already holds this num. A zeroed placeholder with the
        /// same num is removed first, so the new lane takes its slot.
        /// </summary>
        public bool AddLane(lanedef ln)
        {
            // check to see if there's already a lane at that number
            foreach (lanedef ld in lanelist)
            {
                if (ln.num == ld.num)
                {
                    // condition where an entry was blown out by setting it
                    // to a bogus value of 0,0 and now bein set correctly
                    if (ld.startDistY < 0.0001 && ld.stopDistY < 0.0001)
                    {
                        // Break is needed; continuing to enumerate after Remove would throw.
                        lanelist.Remove(ld);
                        break;
                    }
                    // an entry existed, and was properly set, so return false
                    else
                        return false;
                }
            }

            // otherwise we're good - add the lane and sort
            lanelist.Add(ln);
            lanelist.Sort();

            return true;
        }

        /// <summary>
        /// Relies on the list being sorted by num. Example: nums 0,1,3 give 2. A zeroed lane yields
        /// its own num. Returns -1 once maxLanes numbers are in use.
        /// </summary>
        public int GetNextFreeLaneNum()
        {
            int nextLane = 0;

            foreach (lanedef ln in lanelist)
            {
                // first check if the list is "missing" a number
                if (nextLane < ln.num)
                    return nextLane; 

                // next check if the lne is empty (i.e. set to 0,0 for laneValue read issues)
                if (ln.startDistY < 1e-4 & ln.stopDistY < 1e-4)
                    return ln.num;

                nextLane++;
            }

            // now return either what has been detected so far (i.e. lanes are 
            // sorted lowest first, otherwise we'd have hit the return statement in the 
            // foreach loop above, or -1 - i.e. we're maxxed out
            if (nextLane < maxLanes)
                return nextLane;
            
            return -1;
        }

        /// <summary>
        /// On failure ln is a fresh default lanedef, not null. A negative i throws.
        /// </summary>
        public bool GetLaneByIndex(int i,out lanedef ln)
        {
            bool found = false;

            ln = new lanedef();

            if (lanelist != null && i < lanelist.Count)
            {
             
                ln = lanelist[i];
                found = true;
            
            }
            return found;
        }

        public bool GetLane(int num, out lanedef ln)
        {
            ln = new lanedef();
            foreach (lanedef lnn in lanelist)
            {
                if (lnn.num == num)
                {
                    ln = lnn;
                    return true;
                }
            }

            return false;
        }

        public bool DelLane(int num)
        {
            // see if a lane already has the "num" number, and if so, remove it
            for (int i = 0; i < lanelist.Count; i++)
            {
                if (lanelist[i].num == num)
                {
                    lanelist.RemoveAt(i);
                    return true;
                }
            }

            return false;
        }

        public void DeleteAllLanes()
        {
            lanelist.Clear();
        }

        /// <summary>
        /// A direction of NONE is treated as left. An unknown lane number returns false.
        /// </summary>
        public bool IsleftOfOrig(int lane)
        {
            foreach (lanedef ln in lanelist)
            {
                if (lane == ln.num)
                    return ((ln.lndir == lanedef.laneDirection.LEFT || (ln.lndir == lanedef.laneDirection.NONE)) ? true : false);
            }

            return false;
        }

        /// <summary>
        /// Smallest distance from one lane's stop to the start of any other lane lying at or beyond
        /// it; zeroed lanes are skipped only as the outer lane. Returns double.MaxValue when no
        /// such pair exists.
        /// </summary>
        public double MinLaneGap()
        {
            double minGap = double.MaxValue;

            foreach (lanedef ln in lanelist)
            {
               if (Math.Abs(ln.startDistY - 0) < 0.1 &&Math.Abs(ln.stopDistY - 0) < 0.1)
                    continue;

                foreach (lanedef chk in lanelist)
                {
                    if (chk.num == ln.num)
                        continue;

                    if (chk.startDistY >= ln.stopDistY)
                    {
                        double thisGap = Math.Abs(chk.startDistY - ln.stopDistY);
                        if (thisGap < minGap)
                            minGap = thisGap;

                    }
                }

            }

            return minGap;

        }

    }
}
