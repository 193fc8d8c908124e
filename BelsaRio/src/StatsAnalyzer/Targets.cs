/*
 * Keeps one radar's target histories in arrival order, updates them from incoming remote target
 * reports and mirrors them onto range, magnitude and speed charts. UpdateElseAddTarget is the main
 * entry: it reads a validity flag from the magnitude's high bit, then either updates the first
 * history with the report's id, back-filling any skipped samples and plotting the new point, or
 * creates a new history through addnewtgt; both paths raise TargetEvent. MarkTargetConfirmed later
 * recolours a history, sets its scroll direction and assigns a lane, while DelTarget and
 * DelOldTargets retire entries and raise TargetRetireNotify. Per-lane counts only grow as targets
 * are added or receive a lane, are reset by clearTargetCnts, and are written to chart legends,
 * with average speeds, by UpdateLaneStatsOnChart.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TracerX;
using ChartRecorder;
using BelsaRio.Models.Comm;
using static BelsaRio.StatsAnalyzer.Models.LaneRadarVariables;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Each instance is tied to one radar through rdrNum, which is passed to every chart AddTarget
    /// call and to retire notifications.
    /// </summary>
    public class Targets
    {
        #region delegates
        /// <summary>
        /// isnew is true only when addnewtgt has just created the history, and false on an update;
        /// uid is the random uid stored on that history.
        /// </summary>
        public delegate void TargetHandler(REMOTETARGET theTarget, bool isnew, bool isvalid, int uid);
        /// <summary>
        /// Receives the history being deleted together with this instance's rdrNum.
        /// </summary>
        public delegate void TargetRetireHandler(TARGETHISTORY theTarget, int rdrNum);
        #endregion

        #region fields
        /// <summary>
        /// Entries are only appended with AddLast, so the newest is at Last; GenAvgSpeedFromHistory
        /// and MarkTargetConfirmed walk backwards from Last and rely on that order.
        /// </summary>
        private LinkedList<TARGETHISTORY> tglist = new LinkedList<TARGETHISTORY>();
        private Color unconfTgtColor = Color.Gray;
        private Color confTgtColor = Color.Blue;
        /// <summary>
        /// Used only to give each history created by addnewtgt its uid.
        /// </summary>
        System.Random randomGenerator = new System.Random(DateTime.Now.Millisecond);

        //counters for lane stats
        private int[] lncnts = new int[LaneVariables.Count];
        /// <summary>
        /// Holds the averages last computed by UpdateLaneStatsOnChart, one per lane index.
        /// </summary>
        private double[] lnavgspeed = new double[LaneVariables.Count];
        public int rdrNum;
        /// <summary>
        /// Read only when dirBasedOnSignedSpeed is true: then a non-negative speed maps to
        /// UpdateDirectionForTarget(false) and a negative one to true, and clearing this flag swaps
        /// that mapping.
        /// </summary>
        public bool isIncomingLeftToRight = true; // false is for "Outgoing"
        /// <summary>
        /// When false, MarkTargetConfirmed takes scroll direction from the target's direction field
        /// instead of its speed sign.
        /// </summary>
        public bool dirBasedOnSignedSpeed;
        /// <summary>
        /// Counts both missed-packet and duplicate-packet notes added to errmsg; totaladdcnt counts
        /// every call to UpdateElseAddTarget, including calls that throw.
        /// </summary>
        private int missedpckcnt;
        private int totaladdcnt;
        #endregion

        public Targets()
        {

        }

        /// <summary>
        /// The colours are used for pens of unconfirmed and confirmed targets, and radarnumber
        /// becomes rdrNum.
        /// </summary>
        public Targets(Color unctgtcolor, Color conftgtcolor, int radarnumber)
        {
            unconfTgtColor = unctgtcolor;
            confTgtColor = conftgtcolor;
            rdrNum = radarnumber;
        }

        #region exposed functions
        public Color ConfTgtColor
        {
            get { return confTgtColor; }
            set { confTgtColor = value; }
        }

        public Color UnConfTgtColor
        {
            get { return unconfTgtColor; }
            set { unconfTgtColor = value; }
        }

        /// <summary>
        /// Counts the histories currently held, confirmed or not.
        /// </summary>
        public int numtgts
        {
            get { return tglist.Count; }
        }

        /// <summary>
        /// get a list of ages for each target in the tglist collection
        /// </summary>
        public int[] GetAllTargetsAge(int minAge)
        {
            // Ages below minAge are skipped and the rest keep list order, so ages 3, 10, 7 with
            // minAge 5 give [10, 7].
            List<int> collectionOfAges = new List<int>(20);

            for (LinkedListNode<TARGETHISTORY> node = tglist.First; node != null; node = node.Next)
            {
                if (node.Value.age < minAge)
                    continue;
                collectionOfAges.Add(node.Value.age);
            }
            return collectionOfAges.ToArray();
        }

        /// <summary>
        /// Once a target is confirmed, it can be paired with another target in the range and mag charts
        /// </summary>
        /// <param name="tgt">confirmed target</param>
        /// <param name="pairid">target_pair_id property to associate with the confirmed target. physical id of the other target</param>
        /// <returns>true if the target is found in the list, false otherwize</returns>
        public bool SetTargetPair(TARGETHISTORY tgt, int pairid)
        {
            // Find scans from the head, and only the first matching node gets the new pair id.
            LinkedListNode<TARGETHISTORY> node = tglist.Find(tgt);
            if (node == null) //the target is not in the list
                return (false);
            node.Value.targetPairId = pairid;
            return true;
        }


        /// <summary>
            /// finds a target in the history based on the starting timestamp of that target.
            /// </summary>
            /// <param name="startTimestamp">the expected starting timestamp</param>
            /// <returns>TargeHistory object of found target, NULL if doesn't exist</returns>
        public TARGETHISTORY GetTargetByTimeStamp(int startTimestamp)
        {
            // Compares only the first history sample's timestamp, so every entry needs at least
            // one sample, and the first match in list order wins.
            foreach (TARGETHISTORY t in tglist)
            {
                if (t.history[0].timestamp == startTimestamp)
                    return t;
            }
            return null;
        }

        /// <summary>
            /// finds an unpaired target in the history with the given id whose age is within the allowed difference of the given age.
            /// </summary>
            /// <param name="id">the expected target id</param>
            /// <param name="age">the expected age</param>
            /// <param name="allowedDiffInAge">the largest allowed amount by which the target's age may be less than the expected age</param>
            /// <returns>TargeHistory object of found target, NULL if doesn't exist</returns>
        public TARGETHISTORY GetTargetByIdAndAge(int id, int age, int allowedDiffInAge)
        {
            int diffInAge = 0;
            foreach (TARGETHISTORY t in tglist)
            {
                // age acts as an upper bound: a target qualifies when its own age lies between age
                // - allowedDiffInAge and age, so age 50 with an allowance of 5 accepts 45 through
                // 50.
                diffInAge = age - t.age;
                // A targetPairId of zero or less counts as unpaired, and the first qualifying
                // entry in list order is returned.
                if ((diffInAge >= 0) && (diffInAge <= allowedDiffInAge) && (t.id == id) && (t.targetPairId <= 0))
                {
                    Console.WriteLine("Age difference of matched targets is {0} of total age {1}", t.age - age, age);
                    return t;
                }
            }
            return null;
        }

        /// <summary>
            /// tglist is an us or coming lane radar data.  The colors for the us lane targets chart are based on lane no.
            /// in this function  we clear the counters that keep track of no. of targets in each lane.
            /// </summary>
        public void clearTargetCnts()
        {
            // Only the counts are cleared; lnavgspeed keeps its last values until the next update
            // with averages.
            for (int i = 0; i < lncnts.Length; i++)
                lncnts[i] = 0;
        }

        public TARGETHISTORY GetClonedTargetByIndex(int tgindex)
        {
            // Walks from the head and returns a clone, so changes to the result do not reach the
            // list; a negative or too-large index gives null.
            int idx = 0;

            foreach (TARGETHISTORY tgt in tglist)
            {
                if (idx == tgindex)
                    return tgt.clone();
                idx++;
            }
            return null;
        }

        public TARGETHISTORY GetNextTarget(TARGETHISTORY prev)
        {
            // A null prev starts at the head, so callers can loop by passing back each result
            // until null comes back.
            if (prev == null)
            {
                if (tglist.First != null)
                    return tglist.First.Value;
                else
                    return null;
            }
            // Each call searches from the head, and a prev that has since been removed gives null
            // and ends the walk.
            LinkedListNode<TARGETHISTORY> node = tglist.Find(prev);
            if (node == null)
                return null;
            if (node.Next == null)
                return null;
            else
                return node.Next.Value;
        }


        /// <summary>
        /// find the average speed of targets in the given lane
        /// within the given number time before the current timestamp.
        /// </summary>
        /// <param name="pastSeconds">number of seconds worth of data to use to compute the average</param>
        /// <param name="laneno">lane no</param>
        /// <param name="ConvertUnits">stateful instance from which to get conversion utilities</param>
        /// <returns>average speed of targets in that timeframe</returns>
        public double GenAvgSpeedFromHistory(int pastSeconds, int laneno, IConvertUnits ConvertUnits)
        {
            double avg = 0;
            double sum = 0;
            int cnt = 0;
            int startts;

            // An empty list yields an average of 0.
            LinkedListNode<TARGETHISTORY> node = tglist.Last;
            if (node == null)
                return avg;

            // The window starts at the newest entry's first-sample timestamp minus pastSeconds in
            // packet counts: if the newest started at 1000 and PacketSecsToCnt(10) returned 200,
            // the window starts at 800; negative starts clamp to 0.
            startts = (int)node.Value.history[0].timestamp - ConvertUnits.PacketSecsToCnt(pastSeconds);
            if (startts < 0)
                startts = 0;

            while (node != null)
            {
                // Walks from newest to oldest and stops at the first entry in this lane that
                // started before the window; old entries in other lanes never stop the walk.
                if (node.Value.history[0].timestamp < startts && node.Value.laneno == laneno)
                    break;
                else if (node.Value.laneno == laneno)
                {
                    double spd = node.Value.speed;
                    // Zero and negative speeds count toward neither sum nor count, so speeds 30,
                    // -20 and 40 in one lane average to 35.
                    if (spd > 0)
                    {
                        sum = sum + spd;
                        cnt++;
                    }
                }
                node = node.Previous;
            }

            // With no positive-speed entries in the window the average is 0, not a division by
            // zero.
            if (cnt > 0)
                avg = sum / cnt;
            else
                avg = 0;


            return avg;
        }

        public LinkedListNode<TARGETHISTORY> GetNextTargetNode(LinkedListNode<TARGETHISTORY> prev)
        {
            // Works on nodes directly, so no Find is needed; prev must be a node of this list, and
            // the last node yields null.
            if (prev == null)
            {
                if (tglist.First != null)
                    return tglist.First;
                else
                    return null;
            }
            else
                return prev.Next;
        }

        public void UpdateLaneStatsOnChart(int historysecs, ChartRec chart, bool updateAvgSpd, IConvertUnits ConvertUnits, string strUnits)
        {
            // Runs over every lane index; with updateAvgSpd each lane gets a count row and an
            // average row with one decimal plus strUnits, otherwise only the count row.
            for (int i = 0; i < lncnts.Length; i++)
            {
                if (updateAvgSpd)
                {
                    lnavgspeed[i] = GenAvgSpeedFromHistory(historysecs, i, ConvertUnits);
                    chart.SetLaneLegend(i, "Count:" + lncnts[i], 30, 0);
                    chart.SetLaneLegend(i, "Avg Speed:" + String.Format("{0:0.0}", lnavgspeed[i]) + strUnits, 60, 1);
                }
                else
                {
                    chart.SetLaneLegend(i, "Count: " + lncnts[i], 30, 0);
                }
            }
        }

        public bool DelTarget(TARGETHISTORY tgt)
        {

            // TargetRetireNotify is raised before the membership check, so subscribers hear of a
            // target even when it is not in the list.
            LinkedListNode<TARGETHISTORY> node = tglist.Find(tgt);

            if (TargetRetireNotify != null)
                TargetRetireNotify(tgt, rdrNum);

            if (node != null)
            {
                // A live target has its plot ended on the chart stored in targetChartRef before it
                // leaves the list.
                if (tgt.isLive)
                {
                    tgt.targetChartRef.EndTarget(tgt.plotid);
                    tgt.isLive = false;
                }
                return tglist.Remove(tgt);
            }
            return false;
        }


        /// <summary>
        /// Deletes all targets which have a start timestamp less than the given timestamp
        /// </summary>
        /// <param name="timestamp">timestamp to be used as the base for deletion</param>
        public void DelOldTargets(int timestamp)
        {
            // Compares each entry's startts field, not the timestamp of its first history sample.
            LinkedListNode<TARGETHISTORY> node = tglist.First;

            while (node != null)
            {
                TARGETHISTORY tgt = node.Value;
                if ((tgt.startts < timestamp))
                {
                    node = node.Next;   //NOTE:be sure to do this line before DelTarget
                    DelTarget(tgt);     // DelTarget will modify the link list order.
                }
                else
                    node = node.Next;
            }
        }

        public void AddTarget(TARGETHISTORY tgt, ChartRec rangechart, ChartRec magchart, ChartRec speedchart, int rngres, int mph16, IConvertUnits ConvertUnits)
        {
            // Appends a history built elsewhere; unlike addnewtgt it neither sets targetChartRef
            // nor raises TargetEvent.
            tglist.AddLast(tgt);

            // A target with no lane yet subscribes to laneAssignedEvent so it is counted once it
            // gets a lane; lane numbers at or beyond lncnts.Length are not counted.
            if (tgt.laneno < 0)
                tgt.laneAssignedEvent += new TARGETHISTORY.LaneAssigned(tgt_laneAssignedEvent);
            else if (tgt.laneno < lncnts.Length)
                lncnts[tgt.laneno]++;

            // Only the range chart's plot id is stored in tgt.plotid; each chart gets all age
            // samples replayed with the unconfirmed colour.
            if (rangechart != null)
            {
                tgt.plotid = rangechart.AddTarget(rdrNum);
                rangechart.SetPenColor(tgt.plotid, unconfTgtColor);
                for (int i = 0; i < tgt.age; i++)
                    rangechart.AddDataToTarget(tgt.plotid, (int)tgt.history[i].timestamp, ConvertUnits.RangeToDistance(tgt.history[i].range, rngres), tgt.maxmag, 0);
            }
            if (magchart != null)
            {
                // The magnitude and speed plots keep their ids only in locals, while later calls
                // such as MarkTargetConfirmed use the stored range plot id for those charts too.
                object magid = magchart.AddTarget(rdrNum);
                magchart.SetPenColor(magid, unconfTgtColor);
                for (int i = 0; i < tgt.age; i++)
                    magchart.AddDataToTarget(magid, (int)tgt.history[i].timestamp, tgt.history[i].mag, tgt.maxmag, 0);
            }
            if (speedchart != null)
            {
                object magid = speedchart.AddTarget(rdrNum);
                speedchart.SetPenColor(magid, unconfTgtColor);
                for (int i = 0; i < tgt.age; i++)
                    speedchart.AddDataToTarget(magid, (int)tgt.history[i].timestamp, ConvertUnits.SpeedToMph(tgt.history[i].speed, mph16), tgt.maxmag, 0);
            }
        }

        private void tgt_laneAssignedEvent(int laneNo)
        {
            // Counts a lane only when it falls inside the lncnts range.
            if (laneNo >= 0 && laneNo < lncnts.Length)
                lncnts[laneNo]++;
        }

        private void addnewtgt(REMOTETARGET tgt, uint timestamp, ref string errmsg, ChartRec chart, bool isValidTgt, int rngres, IConvertUnits ConvertUnits, int cycleInterval)
        {
            try
            {
                //Use an older age since first samples could have been missed                 
                int age = (int)(tgt.age - 1);

                // Slots 0 to age-1 get the report's values with consecutive timestamps ending just
                // before timestamp: a report of age 5 at timestamp 100 fills slots 0 to 3 with 96
                // to 99, then slot 4 with 100.
                TARGETHISTORY newTgt = new TARGETHISTORY(age);

                for (int i = 0; i < age; i++)
                {
                    newTgt.SetParamValue(i, tgt.range, targetParamEnum.range);
                    newTgt.SetParamValue(i, tgt.speed, targetParamEnum.speed);
                    newTgt.SetParamValue(i, tgt.mag, targetParamEnum.mag);
                    newTgt.SetParamValue(i, tgt.miss, targetParamEnum.miss);
                    int ts = (int)(timestamp - age + i);
                    // A timestamp smaller than age would give negative sample times, which are
                    // clamped to 0.
                    if (ts < 0)
                        ts = 0;
                    newTgt.SetParamValue(i, ts, targetParamEnum.timestamp);
                }

                newTgt.uid = randomGenerator.Next();
                newTgt.updated = true;
                newTgt.id = tgt.id;
                newTgt.maxmag = tgt.mag;
                // After the reduced age has sized and filled the history, age is set to the
                // report's full age.
                newTgt.age = tgt.age;
                newTgt.validtgt = isValidTgt;

                //Set current sample (current in time, which may be in the middle of the sample buffer)

                newTgt.SetParamValue(age, tgt.range, targetParamEnum.range);
                newTgt.SetParamValue(age, tgt.speed, targetParamEnum.speed);
                newTgt.SetParamValue(age, tgt.mag, targetParamEnum.mag);
                newTgt.SetParamValue(age, tgt.miss, targetParamEnum.miss);
                newTgt.SetParamValue(age, (int)timestamp, targetParamEnum.timestamp);

                //sets the lane the target should belong to
                int laneno = chart.rangeToLaneNum(ConvertUnits.RangeToDistance(tgt.range, rngres));
                bool isTgtLeftToRight = true;
                // With no lane for the current range, the plot keeps the left-to-right default.
                if (laneno >= 0)
                    isTgtLeftToRight = chart.isLaneLeftOfOrigin(laneno);
                newTgt.plotid = chart.AddTarget(rdrNum, isTgtLeftToRight);

                // DelTarget ends live plots through this reference.
                newTgt.targetChartRef = chart; // allows function member delLiveTarget in TARGETHISTORY class to work

                if (!isValidTgt)
                {
                    chart.SetPenColor(newTgt.plotid, unconfTgtColor);
                }
                else
                {
                    chart.SetPenColor(newTgt.plotid, confTgtColor);
                }
                // Only one point is plotted, at the oldest back-filled time, using the current
                // range.
                chart.AddDataToTarget(newTgt.plotid, (int)(timestamp - age), ConvertUnits.RangeToDistance(tgt.range, rngres), newTgt.maxmag, 0);

                tglist.AddLast(newTgt);

                // Raised only after the history is in the list, with isnew true.
                if (TargetEvent != null)
                    TargetEvent(tgt, true, isValidTgt, newTgt.uid);
            }
            catch (Exception ex)
            {
                // Any exception from chart or history calls leaves this method; the history may
                // not have been appended by then.
                throw ex;
            }
        }

        /// <summary>
        /// Clears updated on every entry; each later update or creation sets it back, so entries
        /// still false afterwards were not reported since this call.
        /// </summary>
        public void MarkAllTargetsAsStale()
        {
            LinkedListNode<TARGETHISTORY> node = tglist.First;
            while (node != null)
            {
                node.Value.updated = false;
                node = node.Next;
            }
        }

        public bool MarkTargetConfirmed(TARGETHISTORY tgt, ChartRec rangechart, ChartRec magchart, ChartRec speedchart, int rngres, IConvertUnits ConvertUnits, bool isSpeedLane)
        {
            // Searches newest to oldest and needs both id and startts to match, so an older
            // history reusing the same id is not confirmed by mistake.
            LinkedListNode<TARGETHISTORY> node = tglist.Last;
            if (node == null)
            {
                Console.WriteLine("MarkTargetConfirmed: empty tglist");
                return (false);
            }

            while (node != null)
            {
                if ((node.Value.id == tgt.id) && (node.Value.startts == tgt.startts))
                {
                    // confirmed is set first, so it stays true even when a later chart call fails
                    // and false is returned.
                    node.Value.confirmed = true;
                    if (rangechart != null)
                    {
                        // Without the histogram setting the average distance is used; otherwise
                        // the last sample for non-negative speed, e.g. history[19] for age 20, and
                        // the first sample for negative speed.
                        float dist = 0;
                        //based on whether we're using histogram, then use the avg or the last

                        if (!rangechart.ShouldUseLastOrFirstPointForHistogram)
                            dist = (float)tgt.AverageTargetDist(rngres, ConvertUnits);
                        else if (tgt.speed >= 0)
                            dist = ConvertUnits.RangeToDistance(tgt.history[tgt.age - 1].range, rngres);
                        else
                            dist = ConvertUnits.RangeToDistance(tgt.history[0].range, rngres);

                        // Every failing chart call is logged and returns false, skipping the
                        // remaining colour, direction and lane steps.
                        if (!rangechart.UpdatePlotRangeHistogram(node.Value.plotid, dist))
                        {
                            Console.WriteLine("MarkTargetConfirmed: unable to UpdatePlotRangeHistogram");
                            return (false);
                        }

                        if (!rangechart.SetPenColor(node.Value.plotid, confTgtColor))
                        {
                            Console.WriteLine("MarkTargetConfirmed: unable to SetPenColor (rangechart)");
                            return (false);
                        }

                        if (!dirBasedOnSignedSpeed)
                        {
                            // Only a positive direction changes scroll direction: 1 passes true,
                            // any other positive value false, and zero or negative leaves it
                            // unchanged.
                            if (tgt.direction > 0)
                            {
                                if (!rangechart.SetTargetScrollDir(node.Value.plotid, tgt.direction == 1))
                                {
                                    Console.WriteLine("MarkTargetConfirmed: unable to set scroll dir (rangechart)");
                                    return (false);
                                }
                            }
                        }
                        else
                        {
                            if (isIncomingLeftToRight)
                                rangechart.UpdateDirectionForTarget(node.Value.plotid, tgt.speed >= 0 ? false : true);
                            else
                                rangechart.UpdateDirectionForTarget(node.Value.plotid, tgt.speed >= 0 ? true : false);
                        }

                        // Lane comes from the same distance used for the histogram; for a speed
                        // lane it goes to laneno_initial, and a negative lane number is not
                        // stored.
                        int laneno = rangechart.rangeToLaneNum(dist);
                        if (laneno >= 0)
                        {
                            if (!isSpeedLane)
                                node.Value.laneno = laneno;
                            else
                                node.Value.laneno_initial = laneno;
                        }

                    }
                    if ((magchart != null) && (!magchart.SetPenColor(node.Value.plotid, confTgtColor)))
                    {
                        Console.WriteLine("MarkTargetConfirmed: unable to SetPenColor (magchart)");
                        return (false);
                    }
                    // A speed chart failure returns false without a log line.
                    if ((speedchart != null) && (!speedchart.SetPenColor(node.Value.plotid, confTgtColor)))
                    {
                        return (false);
                    }

                    return (true);
                }
                node = node.Previous;
            }
            Console.WriteLine("MarkTargetConfirmed: id not found");
            return (false);

        }

        public event TargetHandler TargetEvent;
        public event TargetRetireHandler TargetRetireNotify;

        private bool isDuplicateId(REMOTETARGET tgt)
        {
            // Counts list entries sharing the report's id; a single match is the normal update
            // case, and only two or more count as duplicates.
            int cnt = 0;
            LinkedListNode<TARGETHISTORY> node = tglist.First;

            while (node != null)
            {
                if (node.Value.id == tgt.id)
                {
                    cnt++;
                    if (cnt >= 2)
                        return (true);

                }
                node = node.Next;
            }
            return (false);
        }

        public int UpdateElseAddTarget(REMOTETARGET tgt, uint timestamp, ref string errmsg, ChartRec chart, bool isValidTgt, int rngres, IConvertUnits ConvertUnits, int cycleInterval)
        {
            totaladdcnt++;
            bool isvalid = isValidTgt;
            // A set high bit in the magnitude forces validity to true, while a clear bit keeps the
            // caller's isValidTgt.
            ushort highbitmask = 0x8000;

            // Thrown after totaladdcnt is incremented but before any list or chart change.
            if (isDuplicateId(tgt))
                throw (new Exception("Dup target id recieved:" + tgt.id));

            if (((ushort)tgt.mag & highbitmask) == highbitmask)  //is the high bit set
                isvalid = true;

            // Clears the flag bit so only the magnitude remains: 0x8010 becomes 0x0010 with
            // isvalid true.
            tgt.mag = (Int16)((UInt16)tgt.mag & ~highbitmask); //turn off the high bit. 
            LinkedListNode<TARGETHISTORY> node = tglist.First;
            // An empty list always leads to a new history; a zero timestamp only adds a note to
            // errmsg.
            if (node == null)
            {
                if (timestamp == 0)
                    errmsg = errmsg + "ts IS ZERO";
                addnewtgt(tgt, timestamp, ref errmsg, chart, isvalid, rngres, ConvertUnits, cycleInterval);
                return (1);
            }
            while (node != null)
            {
                // The first entry with the same id is updated; startts is not compared here.
                if (node.Value.id == tgt.id)
                {
                    // j is the slot of the newest sample in the report.
                    int j = tgt.age - 1;

                    // These checks only add notes to errmsg; the update continues either way.
                    if (tgt.age > (node.Value.age + cycleInterval))
                    {
                        errmsg = errmsg + "Missed packet (#" + missedpckcnt++ + " of " + totaladdcnt + "). tg#:" + tgt.id
                            + "age=" + tgt.age + "myage=" + node.Value.age + "ntgts=" + tglist.Count;
                    }
                    else if ((tgt.age == node.Value.age) && (tgt.age != 0x7fff))  //allow 0x7fff so that correlated targets with startTs older than TARGET_AGE_THRESHOLD_SECONDS will continue to get updated. Needed for SendoutAndRecvTest when checking Range and Mag data are correlated.
                    {
                        errmsg = errmsg + "Dup packet? (#" + missedpckcnt++ + " of " + totaladdcnt + "). tg#:" + tgt.id + "age=" + tgt.age
                            + "myage=" + node.Value.age + "ntgts=" + tglist.Count;
                    }

                    // Stored age 10 and report age 13 give 2 catch-up points, so slots 10, 11 and
                    // 12 get the same values at timestamp-2, timestamp-1 and timestamp; an equal
                    // or smaller report age writes no slot.
                    int numCatchupPoints = tgt.age - node.Value.age - 1;
                    // Age is overwritten even when the report's age is smaller than the stored
                    // one.
                    node.Value.age = tgt.age;

                    // Pen colour changes only when validity flips, not on every report.
                    if (node.Value.validtgt != isvalid)
                    {
                        node.Value.validtgt = isvalid;
                        if (isvalid == false)
                        {
                            chart.SetPenColor(node.Value.plotid, unconfTgtColor);
                        }
                        else
                        {
                            chart.SetPenColor(node.Value.plotid, confTgtColor);
                        }
                    }

                    //Back-fill in the data if we missed RDAT_TARGET samples (multiple samples available in this message)
                    //because of a lagged scan speed
                    if (numCatchupPoints >= 0)
                    {
                        do
                        {
                            node.Value.SetParamValue((j - numCatchupPoints), tgt.range, targetParamEnum.range);

                            node.Value.SetParamValue((j - numCatchupPoints), tgt.speed, targetParamEnum.speed);
                            node.Value.SetParamValue((j - numCatchupPoints), tgt.mag, targetParamEnum.mag);
                            node.Value.SetParamValue((j - numCatchupPoints), tgt.miss, targetParamEnum.miss);
                            node.Value.SetParamValue((j - numCatchupPoints), (int)timestamp - numCatchupPoints, targetParamEnum.timestamp);
                            node.Value.numPtsRx++;
                            numCatchupPoints--;
                        } while (numCatchupPoints >= 0);
                    }
                    else
                        node.Value.numPtsRx++; //this duplicate one
                    // maxmag tracks the largest flag-free magnitude seen for this history.
                    if (node.Value.maxmag < tgt.mag)
                        node.Value.maxmag = tgt.mag;

                    node.Value.updated = true;

                    // When numPtsRx lands on a multiple of one second's packet count and j is
                    // positive, the point carries the current magnitude and a trailing true;
                    // catch-up increments can step past a multiple.
                    if (((node.Value.numPtsRx % ConvertUnits.PacketSecsToCnt(1f)) == 0) && (j > 0))
                    {
                        chart.AddDataToTarget(node.Value.plotid, (int)timestamp, ConvertUnits.RangeToDistance(tgt.range, rngres), node.Value.maxmag, (int)tgt.mag, true);
                        if (dirBasedOnSignedSpeed)
                        {
                            if (isIncomingLeftToRight)
                                chart.UpdateDirectionForTarget(node.Value.plotid, tgt.speed >= 0 ? false : true);
                            else
                                chart.UpdateDirectionForTarget(node.Value.plotid, tgt.speed >= 0 ? true : false);
                        }
                    }
                    else
                    {
                        // Other points carry magnitude 0 and the same direction update.
                        chart.AddDataToTarget(node.Value.plotid, (int)timestamp, ConvertUnits.RangeToDistance(tgt.range, rngres), node.Value.maxmag, 0);
                        if (dirBasedOnSignedSpeed)
                        {
                            if (isIncomingLeftToRight)
                                chart.UpdateDirectionForTarget(node.Value.plotid, tgt.speed >= 0 ? false : true);
                            else
                                chart.UpdateDirectionForTarget(node.Value.plotid, tgt.speed >= 0 ? true : false);
                        }
                    }

                    // The high-bit-derived isvalid is forwarded here, as for a fresh target
                    // (line 395).
                    if (TargetEvent != null)
                        TargetEvent(tgt, false, isvalid, node.Value.uid);

                    // Every path returns 1 or throws.
                    return (1);
                }
                node = node.Next;
            }
            // No entry had this id, so the report starts a new history.
            addnewtgt(tgt, timestamp, ref errmsg, chart, isvalid, rngres, ConvertUnits, cycleInterval);
            return (1);
        }

        #endregion
    }

}
