/*
 * Stores the sampled history of one tracked target as a list of LOCALTARGET entries (range, mag,
 * speed, miss, timestamp) together with summary fields, lane assignment and links to a chart
 * record. Most analysis members read only the first `age` entries, which is kept apart from
 * history.Count and is only reset by clone and FillMissingWithInterpolatedValues.
 * ZeroMissPointsInTargetHistory turns repeated values at miss points into zeros, and
 * FillMissingWithInterpolatedValues treats zeros as gaps to fill linearly. RemoveDCBias then
 * yields mean-centred values. Setting laneno raises laneAssignedEvent, while laneno_initial sets
 * the same lane without raising it.
 */
using BelsaRio.Models.Comm;
using System;
using System.Collections.Generic;

namespace BelsaRio.StatsAnalyzer
{
    public class TARGETHISTORY
    {
        public delegate void LaneAssigned(int laneNo);
        /// <summary>
        /// Raised by the laneno setter with the newly assigned lane number.
        /// </summary>
        public event LaneAssigned laneAssignedEvent;
        /// <summary>
        /// Sorts in descending order of mag, so the strongest sample comes first.
        /// </summary>
        public class sortonMag : IComparer<LOCALTARGET>
        {
            public int Compare(LOCALTARGET x, LOCALTARGET y)
            {
                if (x.mag > y.mag) return -1;
                else if (x.mag < y.mag) return 1;
                else return 0;
            }
        }

        public bool updated;
        public bool isLive = true;

        public TARGETHISTORY()
        {
            history = new List<LOCALTARGET>(1024);
        }

        /// <summary>
        /// Pads the history with missingCnt default entries. The list then holds missingCnt entries
        /// from the start, while age stays 0.
        /// </summary>
        public TARGETHISTORY(int missingCnt)
        {
            history = new List<LOCALTARGET>(1024);
            LOCALTARGET targ = new LOCALTARGET();
            for (int i = 0; i < missingCnt; i++)
            {
                history.Add(targ);
            }
        }

        /// <summary>
        /// Builds a new list holding the same elements in the same order, with capacity equal to
        /// the source count.
        /// </summary>
        public TARGETHISTORY(List<LOCALTARGET> oldhistory)
        {
            history = new List<LOCALTARGET>(oldhistory.Count);
            foreach (LOCALTARGET targ in oldhistory)
            {
                LOCALTARGET targ2 = new LOCALTARGET();
                targ2 = targ;
                history.Add(targ2);
            }
        }

        /// <summary>
        /// Copies a window of the source list. If offset + count exceeds the source length, the
        /// list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public TARGETHISTORY(List<LOCALTARGET> oldhistory, int offset, int count)
        {
            history = new List<LOCALTARGET>(oldhistory.Count);
            for (int i = 0; i < count; i++)
            {
                LOCALTARGET targ = oldhistory[i + offset];//[offset .. (offset + count - 1)]
                LOCALTARGET targ2 = new LOCALTARGET();
                targ2 = targ;
                history.Add(targ2);
            }
        }


        public int id;
        public int uid;
        public object plotid;
        /// <summary>
        /// Starts at -1 until a lane is set through either property.
        /// </summary>
        private int _laneno = -1;
        /// <summary>
        /// The setter raises laneAssignedEvent on every assignment, even when the value does not
        /// change.
        /// </summary>
        public int laneno
        {
            get { return _laneno; }
            set {
                _laneno = value;
                if (this.laneAssignedEvent != null)
                { laneAssignedEvent(value); }
            }
        }
        /// <summary>
        /// Writes the same backing field as laneno but never raises the event.
        /// </summary>
        public int laneno_initial
        {
            get { return _laneno; }
            set { _laneno = value; }
        }
        public ChartRecorder.ChartRec targetChartRef;

        /// <summary>
        /// Scans the first `age` entries, skipping any whose timestamp is zero or whose range and
        /// miss are both zero. It returns the converted range of the first entry holding the
        /// largest mag. For example, mags 5, 9, 9 give the second entry's range. With no mag above
        /// 0 it returns 0.
        /// </summary>
        public float MaxMagTargetDist(int rngres, IConvertUnits ConvertUnits)
        {
            float returnval = 0;
            int maxMag = 0;
            for (int i = 0; i < age; i++)
            {
                if (history[i].timestamp != 0)
                    if (history[i].range != 0 || history[i].miss != 0)
                        if (history[i].mag > maxMag)
                        {
                            returnval = ConvertUnits.RangeToDistance(history[i].range, rngres);
                            maxMag = history[i].mag;
                        }
            }
            return returnval;
        }
        /// <summary>
        /// Averages the raw range over the same qualifying entries as MaxMagTargetDist. The mean is
        /// truncated to int before conversion, so ranges 10 and 11 give 10.
        /// </summary>
        public float AverageTargetDist(int rngres, IConvertUnits ConvertUnits)
        {
            double total = 0;
            int numpts = 0;
            for (int i = 0; i < age; i++)
            {
                if (history[i].timestamp != 0)
                    if (history[i].range != 0 || history[i].miss != 0)
                    {
                        numpts += 1;
                        total += history[i].range;
                    }
            }
            // With no qualifying points numpts is zero, so zero is returned as in MaxMagTargetDist.
            if (numpts == 0)
                return 0;
            return ConvertUnits.RangeToDistance((int)(total / numpts), rngres);
        }
        /// <summary>
        /// MemberwiseClone copies every field, including event subscribers and targetChartRef, into
        /// the new object. history is then replaced by a fresh window list, and age becomes that
        /// window's length.
        /// </summary>
        public TARGETHISTORY clone(int startoffset, int count)
        {
            List<LOCALTARGET> copyhistory = new TARGETHISTORY(history, startoffset, count).history;
            TARGETHISTORY newTH = (TARGETHISTORY)this.MemberwiseClone();
            newTH.history = copyhistory;
            newTH.age = newTH.history.Count;
            return newTH;
        }

        /// <summary>
        /// The clone's age becomes history.Count, which can differ from this object's age.
        /// </summary>
        public TARGETHISTORY clone()
        {
            return this.clone(0, this.history.Count);
        }

        /// <summary>
        /// Appends a default entry without changing age.
        /// </summary>
        public void AddToHistory()
        {
            this.history.Add(new LOCALTARGET());
        }

        public bool confirmed;
        public int maxmag;
        /// <summary>
        /// Upper bound on the entries read by the analysis methods.
        /// </summary>
        public int age;
        public bool validtgt;
        public double delayEstX;
        public double delayEstY;
        public double speed;
        public double length;
        public List<LOCALTARGET> history;
        public double referenceSpeedMPH;
        public double referenceVehicleLenFt;
        public bool referenceCounted;
        public int targetPairId = -1;
        public int direction = -1;
        public int numPtsRx;

        /// <summary>
        /// Grows the list with default entries when index lies past its end. For example, Count 3
        /// and index 5 give indexdist 2, so three entries are added and Count becomes 6. The chosen
        /// entry is read, its field is set to val cast to that field's type, and the entry is
        /// written back.
        /// </summary>
        public void SetParamValue(int index, int val, targetParamEnum param)
        {
            try
            {
                LOCALTARGET localT;
                int indexdist;
                indexdist = index - this.history.Count;
                if (indexdist >= 0)
                {
                    LOCALTARGET targ = new LOCALTARGET();
                    for (int i = 0; i <= indexdist; i++)
                    {
                        this.history.Add(targ);
                    }
                }

                switch (param)
                {
                    case targetParamEnum.range:
                        localT = this.history[index];
                        localT.range = (ushort)val;
                        this.history[index] = localT;
                        return;
                    case targetParamEnum.mag:
                        localT = this.history[index];
                        localT.mag = (short)val;
                        this.history[index] = localT;
                        return;
                    case targetParamEnum.speed:
                        localT = this.history[index];
                        localT.speed = (short)val;
                        this.history[index] = localT;
                        return;
                    case targetParamEnum.miss:
                        localT = this.history[index];
                        localT.miss = (byte)val;
                        this.history[index] = localT;
                        return;
                    case targetParamEnum.timestamp:
                        localT = this.history[index];
                        localT.timestamp = (uint)val;
                        this.history[index] = localT;
                        return;
                    default:
                        throw new Exception("Not implemented exception");
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Supports only range, mag and speed. Because of this, ZeroMissPointsInTargetHistory,
        /// FillMissingWithInterpolatedValues and RemoveDCBias throw for miss or timestamp.
        /// </summary>
        public int GetParamValue(int index, targetParamEnum param)
        {
            switch (param)
            {
                case targetParamEnum.range: return this.history[index].range;
                case targetParamEnum.mag: return this.history[index].mag;
                case targetParamEnum.speed: return this.history[index].speed;
                default: throw new Exception("Not implemented exception");
            }
        }

        /// <summary>
        /// Counts misses across the whole list but divides by age. With age 0 the double division
        /// yields Infinity or NaN rather than throwing. For example, 3 misses with age 12 give 25.
        /// </summary>
        public float missPtPct
        {
            get
            {
                int misscount = 0;
                for (int i = 0; i < this.history.Count; i++)
                {
                    if (this.history[i].miss != 0) misscount++;
                }
                return (float)(((double)misscount / (double)this.age) * 100.0);
            }
        }

        /// <summary>
        /// prevValue keeps the value read before any zeroing, so a run of equal miss values is
        /// zeroed throughout. For example, the values 40, 40, 40 with misses at indexes 1 and 2
        /// become 40, 0, 0. The first entry is compared with 0.
        /// </summary>
        public void ZeroMissPointsInTargetHistory(targetParamEnum param)
        {
            int valatindex;
            int prevValue = 0;
            for (int index = 0; index < this.age; index++)
            {
                valatindex = this.GetParamValue(index, param);
                if ((this.history[index].miss > 0) && ((valatindex) == (prevValue)))
                {
                    this.SetParamValue(index, 0, param);
                }
                prevValue = valatindex;
            }
        }

        /// <summary>
        /// For each nonzero value it finds the next nonzero one and fills the zeros between them.
        /// For example, 10, 0, 0, 16 has a step of 3 and a slope of 2 and becomes 10, 12, 14, 16.
        /// Leading zeros are left as they are.
        /// </summary>
        public void FillMissingWithInterpolatedValues(targetParamEnum param)
        {
            int i, j;
            int count = this.age;
            for (i = 0; i < count - 1; i++)
            {
                if (this.GetParamValue(i, param) != 0)
                {
                    int num2 = 1;
                    int valatnext = this.GetParamValue(i + num2, param);
                    while (valatnext == 0)
                    {
                        num2++;
                        // If no nonzero value follows, age is cut back to end at the last nonzero
                        // entry, dropping the trailing zeros.
                        if ((num2 + i) >= count)
                        {
                            this.age = i + 1;
                            return;
                        }
                        valatnext = this.GetParamValue(i + num2, param);
                    }
                    int step = num2;
                    if (step != 1)
                    {
                        double num4 = ((double)(this.GetParamValue(i + num2, param) - this.GetParamValue(i, param))) / ((double)step);
                        for (j = i + 1; j < (i + num2); j++)
                        {
                            // Each value builds on the previous one after it has been truncated to
                            // int, so rounding error can add up over a long gap.
                            this.SetParamValue(j, (int)(this.GetParamValue(j - 1, param) + num4), param);
                        }
                        // Moves i to just before the next nonzero entry, so the loop's increment
                        // lands on it.
                        i = (i + num2) - 1;
                    }
                }
            }
               
            // When the loop runs to completion i equals count - 1, which leaves age unchanged.
            // With age 0 the loop does not run and age becomes 1.
            this.age = (i + 1);
        }

        public double[] RemoveDCBias(targetParamEnum param)
        {
            return RemoveDCBias(param, 0, this.age);
        }
        /// <summary>
        /// Subtracts the mean over [startindx, endindx) from each value in that range. For example,
        /// mags 4, 6, 8 give -2, 0, 2. The array has length age, and slots outside the range stay
        /// 0.
        /// </summary>
        public double[] RemoveDCBias(targetParamEnum param, int startindx, int endindx)
        {
            double valsum = 0.0;
            double[] returnval = new double[this.age];
            for (int i = startindx; i < endindx; i++)
            {
                LOCALTARGET curTarg = this.history[i];
                switch (param)
                {
                    case targetParamEnum.range:
                        valsum = valsum + (double)curTarg.range;
                        break;
                    case targetParamEnum.mag:
                        valsum = valsum + (double)curTarg.mag;
                        break;
                    case targetParamEnum.speed:
                        valsum = valsum + (double)curTarg.speed;
                        break;
                    default:
                        throw new Exception("Not implemented exception");
                }
            }
            double DCVal = valsum / ((double)(endindx - startindx));
            for (int j = startindx; j < endindx; j++)
            {
                LOCALTARGET targ2 = this.history[j];
                switch (param)
                {
                    case targetParamEnum.range:
                        returnval[j] = ((double)targ2.range) - DCVal;
                        break;
                    case targetParamEnum.mag:
                        returnval[j] = ((double)targ2.mag) - DCVal;
                        break;
                    case targetParamEnum.speed:
                        returnval[j] = ((double)targ2.speed) - DCVal;
                        break;
                    default:
                        throw new Exception("Not implemented exception");
                }
            }
            return returnval;
        }


        /// <summary>
        /// Returns the first nonzero timestamp. If every timestamp is zero, it returns the last
        /// entry's timestamp. An empty list throws ArgumentOutOfRangeException.
        /// </summary>
        public uint startts
        {
            get
            {
                int i = 0;
                while (i < (this.history.Count - 1) && this.history[i].timestamp == 0)
                    i++;

                return this.history[i].timestamp;
            }
        }

        /// <summary>
        /// Returns the last entry's timestamp even when that timestamp is zero. An empty list
        /// throws.
        /// </summary>
        public uint endts 
        {   
            get 
            { 
                return this.history[this.history.Count - 1].timestamp; 
            } 
        }

        public double overlapPct { get; set; }
    }
}
