/*
 * Keeps one speed dataset in memory, either as histogram rows (a Statsvector per timestamp in
 * rowarraylist) or as one rawdata entry per vehicle (rawtgtdata), and moves it between those lists
 * and the project's SQLite tables through SQLiteDAL. loadDbData reads the dataset's stats info,
 * checks its units, record type and direction against anything already loaded, then hands off by
 * Rectype to a histogram or target loader; speed-lane tables enter through
 * loadSpeedLaneTgtDataFromDataTable instead. Several datasets can be loaded into one instance in
 * turn, so binIntervals, binarray, Rectype, Direction and datasetunits carry over between calls
 * and the first load fixes them. deleteDuplicateRecords drops overlap between imports, and
 * SaveRawDataInDB writes into the table of openProjectId, which saveImportMetaDataInDB or
 * loadDbData sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TracerX;

using zlib;

using BelsaRio.Core;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models;

using Log = BelsaRio.Core.HRLog.Log;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// The Serializable attribute lets the runtime serializers that honour it copy the whole
    /// object, which also requires the types of its fields to be serializable.
    /// </summary>
    [Serializable()]
    public class dataClass
    {
        /// <summary>
        /// Upper bound on speed bins: one bin per integer speed unit, so histograms cover speeds 1
        /// to 200 and the speedbin0..speedbin199 columns are walked up to this count.
        /// </summary>
        const int MAX_BINS = 200;

        float _avgSpeed = 0;
        public float AverageSpeed
        {
            get
            {
                return _avgSpeed;
            }
            set
            {
                _avgSpeed = value;
            }
        }

        int _speedLimit = 0;
        public int SpeedLimit
        {
            get
            {
                return _speedLimit;
            }
            set
            {
                _speedLimit = value;
            }
        }

        /// <summary>
        /// Project whose RawDataForProjectID table the save methods write to; set by
        /// saveImportMetaDataInDB, and by loadDbData when stats info is found.
        /// </summary>
        public int openProjectId;
        public int lastImportDataID;

        public string parsedfilename;
        /// <summary>
        /// Empty means no units known yet, so the first loadDbData accepts the dataset's units and
        /// later loads must match them.
        /// </summary>
        public string datasetunits = string.Empty;
        public string projectName;
        public string datasetName;

        /// <summary>
        /// Width of each speed group in bins. Zero until the first load; every later load into the
        /// same instance must bring the same width or it is refused with the Cannot Merge message.
        /// </summary>
        public int  binIntervals;
        /// <summary>
        /// Number of groups in binarray, stored with the import metadata; loadDbData and the
        /// speed-lane loader reset it before the group table is rebuilt.
        /// </summary>
        private int binCnt;
        /// <summary>
        /// Upper bound of each speed group: entry n holds (n+1)*binIntervals, so width 5 gives 5,
        /// 10, 15 ... 200. The histogram save and load both walk bin numbers 0..199 against this
        /// table to map between group counts and speedbin columns.
        /// </summary>
        int[] binarray = new int[MAX_BINS];

        public DailyVolumes VolumeCalculator
        {
            get;
            private set;
        }

        /// <summary>
        /// One Statsvector per timestamp; counts[k] is the count in group k, which for target data
        /// (width 1) is the count of speed k+1.
        /// </summary>
        ArrayListWithViews rowarraylist = new ArrayListWithViews(MAX_BINS);
        /// <summary>
        /// One entry per vehicle with speed, class, time, import and direction; only target-type
        /// loads fill it and SaveLoadedTgtDataInDB writes it.
        /// </summary>
        List<rawdata> rawtgtdata = new List<rawdata>(1000);     // 1K is probably a good average number to start with
        string[] binLabels = new string[MAX_BINS*5];

        /// <summary>
        /// RECORD_NOT_DEFINED means no format adopted yet, which lets the first loadDbData take the
        /// dataset's type. It also selects the writer in SaveRawDataInDB.
        /// </summary>
        public FLASH_STORAGE_RECORD Rectype = FLASH_STORAGE_RECORD.RECORD_NOT_DEFINED;
        /// <summary>
        /// DIR_NONE means unset; once set, a non-merging load rejects data stored with another
        /// direction.
        /// </summary>
        public TARGET_DIRECTION Direction = TARGET_DIRECTION.DIR_NONE;

        /// <summary>
        /// Sized by the constructor: eight counters for speed-lane data, four otherwise.
        /// </summary>
        public int[] ClassCounts
        {
            get;
            private set;
        }

        List<statusdata> statusdatalist = new List<statusdata>(100);
        private Dictionary<int, OverLimitNumbers> m_speederSummary;

        string locationOrDirection = string.Empty;
        public bool BiDirectional
        {
            get;
            set;
        }

        public int SummaryInterval
        {
            get;
            set;
        }

        public dataClass()
            : this(false)
        {
        }

        /// <summary>
        /// The parameterless constructor passes false and so gets the four-counter form.
        /// </summary>
        public dataClass(bool bSpeedLane)
        {
            SpeedLimit = 0;
            if (bSpeedLane)
            {
                ClassCounts = new int[8];
            }
            else
                ClassCounts = new int[4];

            BiDirectional = false;
        }


        /// <summary>
        /// Stores the import's metadata and returns the DAL's result, or -1 when fewer than two
        /// rows are loaded. openProjectId and datasetunits are set before that check, so a later
        /// SaveRawDataInDB writes into this project even after a -1.
        /// </summary>
        public int saveImportMetaDataInDB(int projid, string comment,string units, string location)
        {
            openProjectId = projid;
            datasetunits = units;

            //find start and end time for this import data. Loaded data could have come in in any order...
            if (rowarraylist.Count < 2)
                return -1;

            // Sorting in place puts the earliest timestamp first and the latest last, which is
            // what makes elements 0 and Count-1 the start and end of the import; the loaded order
            // is lost afterwards.
            rowarraylist.Sort(Statsvector.sortasending());
            DateTime startTime, endTime;
            Statsvector firstBin, lastBin;

            firstBin = ((Statsvector)rowarraylist[0]);
            lastBin = ((Statsvector)rowarraylist[rowarraylist.Count - 1]);
            startTime = firstBin.gettimestamp;
            endTime = lastBin.gettimestamp;
            return SQLiteDAL.Instance.SaveImportMetaDataInDB(parsedfilename, projid, comment, units, location, startTime, endTime, binCnt, binIntervals, rowarraylist.Count, Rectype, Direction);
        }

        /// <summary>
        /// Picks the writer by record format: the four histogram types go to the per-timestamp
        /// speedbin inserts, the four plain target types to the per-vehicle writer. Any other type
        /// throws, including RECORD_HIST_DEBUG and the size-specific target types that loadDbData
        /// can load.
        /// </summary>
        public bool SaveRawDataInDB(int importId)
        {
            switch (Rectype)
            {
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                    {
                        return SaveLoadedHistDataInDB(importId);
                    }
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT:
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT:
                    return SaveLoadedTgtDataInDB(importId);
                default:
                    throw (new Exception("Cannot handle record type for a save into DB. Rectype=" + Rectype));
            }
        }

        /// <summary>
        /// Writes every rawtgtdata entry as one row in the project's raw table while a non-modal
        /// progress window is shown. Returns false without writing if the table cannot be checked
        /// or created, and false if any row fails.
        /// </summary>
        bool SaveLoadedTgtDataInDB(int importId)
        {
            using (Log.InfoCall())
            {
                if (!SQLiteDAL.Instance.CheckAndCreateRawDataTable(openProjectId, Rectype))
                    return false;

                Form progress = new Form();
                progress.Name = "Progress";
                progress.Text = "Data Import Progress";
                progress.MinimizeBox = false;
                progress.MaximizeBox = false;
                progress.Size = new Size(300, 100);
                // The progress window becomes an MDI child of the first open form, so that form
                // must be an MDI container or this assignment throws.
                progress.MdiParent = Application.OpenForms[0];
                ProgressBar pb = new ProgressBar();
                Point origin = new Point(20, 20);
                pb.Location = origin;
                pb.Size = new Size(250, 25);
                pb.Style = ProgressBarStyle.Continuous;
                pb.Maximum = rowarraylist.Count;
                pb.Minimum = 0;
                progress.Controls.Add(pb);
                progress.Show();
                pb.Show();
                pb.Name = "Data Import Progress";

                // Rows are committed after all of them are written. If a save fails, the rows
                // written so far are rolled back before the method returns.
                SQLiteDAL.Instance.BeginRawDataTGCENTILOG(openProjectId, Rectype);

                foreach (rawdata d in rawtgtdata)
                {
                    // Each vehicle is written with its speed, integer class and timestamp; the
                    // timestamp includes the sequence milliseconds added at load.
                    if (!SQLiteDAL.Instance.SaveRawDataInDB(openProjectId, importId, d.speed, (int) d.vclass, d.dt, Rectype, 0))
                    {
                        SQLiteDAL.Instance.RollbackRawData();
                        pb.Hide();
                        progress.Hide();
                        pb.Dispose();
                        progress.Dispose();
                        return false;
                    }
                    pb.Increment(1);
                    // The loop runs on the UI thread, so DoEvents is what lets the progress bar
                    // repaint and the window respond between rows.
                    Application.DoEvents();
                }

                SQLiteDAL.Instance.CommitRawData();

                pb.Hide();
                progress.Hide();

                pb.Dispose();

                progress.Dispose();

                return true;
            }
        }

        /// <summary>
        /// Writes each rowarraylist entry as one INSERT into RawDataForProjectID&lt;project&gt;
        /// inside one transaction, putting each non-zero group count into the speedbin column where
        /// its group begins; groups with a zero count are left out of the statement. Returns false
        /// only when the table check fails.
        /// </summary>
        public bool SaveLoadedHistDataInDB(int importId)
        {
            using (Log.InfoCall())
            {
                if (!SQLiteDAL.Instance.CheckAndCreateRawDataTable(openProjectId, Rectype))
                    return false;



                // Same non-modal progress window as in SaveLoadedTgtDataInDB, with the same
                // MDI-container requirement on the first open form.
                Form progress = new Form();
                progress.Name = "Progress";
                progress.Text = "Data Import Progress";
                progress.MinimizeBox = false;
                progress.MaximizeBox = false;
                progress.Size = new Size(300,100);
                progress.MdiParent = Application.OpenForms[0];
                ProgressBar pb = new ProgressBar();
                Point origin = new Point(20,20);
                pb.Location = origin;
                pb.Size = new Size(250,25);
                pb.Style = ProgressBarStyle.Continuous;
                pb.Maximum = rowarraylist.Count;
                pb.Minimum = 0;
                progress.Controls.Add(pb);
                progress.Show();
                pb.Show();
                pb.Name = "Data Import Progress";

                // All inserts share this transaction, which EndTransaction closes after the loop
                // whatever the outcome of each insert.
                object trans = SQLiteDAL.Instance.BeginTransaction();

                for (int n = 0; n < rowarraylist.Count; n++)
                {

                    Statsvector svR = (Statsvector)rowarraylist[n];
                    string vals = string.Empty;
                    bool hasData = false;

                    //build large insert statement
                    string command = "INSERT INTO RawDataForProjectID" + openProjectId + " (importId, datetimestamp";
                    // idx is the current group; hasData marks that its count has already gone into
                    // the statement, so each group adds at most one column.
                    int idx = 0;
                    // Trace with binIntervals 5 (binarray 5, 10, 15 ...): a non-zero counts[0] is
                    // written as speedbin0, idx moves on once i reaches 5, then counts[1] lands in
                    // speedbin6 and counts[2] in speedbin11. loadHistogramDataFromDB groups
                    // columns the same way (0-5, 6-10, 11-15), so reading back sums each column
                    // into the group it came from.
                    for (int i = 0; i < MAX_BINS; i++)
                    {
                        if(!hasData && svR.counts[idx] > 0) 
                        {
                            command += ", speedbin" + i;
                            vals += ", '" + svR.counts[idx] + "'";
                            hasData = true;

                        }
                        if (binarray[idx] == i)
                        {
                            idx++;
                            hasData = false;
                        }
                    }

                    // The timestamp goes in as yyyy-MM-dd HH:mm:ss text, so fractional seconds are
                    // dropped.
                    command += ") VALUES ('" + importId + "', '"+svR.gettimestamp.ToString("yyyy-MM-dd HH:mm:ss")+"'";
                    command += vals;

                    command += ")";               


                    try
                    {
                        SQLiteHelper.RunNonQuery(command);
                    }
                    catch (Exception ex)
                    {
                        // A failed insert is shown to the user and the loop moves on to the next
                        // row, so the method still returns true.
                        MessageBox.Show("Error in db connection/write:" + ex);
                    }

                    pb.Increment(1);
                    
                }

                SQLiteDAL.Instance.EndTransaction(trans);
                pb.Hide();
                progress.Hide();
                
                pb.Dispose();

                progress.Dispose();                

                return true;
            }
        }

        private bool loadStatusRecordDataFromDB(int projectid, int dataid, DateTime startDt, DateTime endDt)
        {
            using (Log.InfoCall())
            {
                return true;
            }
        }

        private bool loadSpeedLaneTgtDataFromDB(int projectid, int dataid, DateTime startDt, DateTime endDt)
        {
            return false;
        }

        /// <summary>
        /// Fills rowarraylist and rawtgtdata from a speed-lane table with Start, Speed and Length
        /// columns. The width is fixed at 1, so each integer speed is its own bin, and data is
        /// refused if an earlier load set another width.
        /// </summary>
        public bool loadSpeedLaneTgtDataFromDataTable(DataTable dt, int projectid, int dataid, DateTime startDt, DateTime endDt)
        {
            using (Log.InfoCall())
            {
                //speed lanes don't generally have bins
                binCnt = 0;
                // Zero means nothing loaded yet; 1 means earlier width-1 data, which this can
                // join.
                if (binIntervals > 0 && binIntervals != 1)
                {

                    MessageBox.Show("There are two or more data sets in this gorup that have different resolutions and cannot be merged. This limitation may be removed in the future.", "Cannot Merge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else
                {
                    binIntervals = 1;
                }

                // Class boundaries of the dataset, used below to turn each vehicle length into a
                // class.
                List<double> vehclasses = SQLiteDAL.Instance.GetVehicleClasses(projectid, dataid);

                // With width 1 this fills binarray with 1..200 and sets binCnt to 200.
                for (int i = 0, n = 0; i < (MAX_BINS); i += binIntervals, n++)
                {
                    binarray[n] = i + binIntervals;
                    binCnt++;
                }
                // Position of the current row among consecutive rows with the same Start time; it
                // restarts at 0 when the time changes.
                int sequenceNumber = 0;
                foreach (DataRow r in dt.Rows)
                {

                    //We could get more records with the same start time (Historical data)
                    //But OTOH we could have interleaved srp files and have data that needs to be sorted.
                    if (rowarraylist.Count == 0 || (((Statsvector)rowarraylist[rowarraylist.Count - 1]).gettimestamp != (DateTime)r["Start"]))
                    {
                        {
                            // A new time starts a new Statsvector. Only the last entry is
                            // compared, so an earlier Statsvector with the same time is not
                            // reused.
                            rowarraylist.Add(new Statsvector());
                            sequenceNumber = 0;
                        }
                    } else
                        sequenceNumber++;

                    Statsvector sv = ((Statsvector)rowarraylist[rowarraylist.Count - 1]);
                    sv.isBinnedData = false;
                    rawdata rdd = new rawdata();

                    if (r["Start"].GetType() == typeof(DateTime))
                    {
                        sv.setDT((DateTime)r["Start"]);
                    }
                    else
                    {
                        sv.settimestamp = r["Start"].ToString();
                    }

                    // Example: three rows at 10:00:00 get 10:00:00.000, .001 and .002, so when the
                    // same vehicles arrive in two imports the nth vehicle of each sorts next to
                    // its twin.
                    rdd.dt = sv.gettimestamp;
                    rdd.dt = rdd.dt.AddMilliseconds(sequenceNumber);    // Add this artificial millisec value to make the rawdata sortable (needed for removal of dups)

                    try
                    {
                        object oSpeed = r["Speed"];
                        if (oSpeed != DBNull.Value)
                        {
                            // Speed is rounded and counted in bin speed-1, so 45.4 goes to
                            // counts[44]; Math.Round sends halves to the even integer, so 44.5
                            // counts as 44. A speed rounding above 200 skips the whole row, so no
                            // rawdata entry is added either.
                            int n = (int)Math.Round((double)oSpeed);
                            if (n > 200)
                                continue;   // Exceed our bin count
                            rdd.speed = (float) (double) oSpeed;
                            sv.counts[n - 1]++;
                        }
                    }
                    catch
                    {
                        // The error is only logged, and the row is still added to rawtgtdata.
                        Log.Error("Could not convert value to int speed.obj=" + r["Speed"]);
                    }
                    try
                    {
                        object oLength = r["Length"];
                        if (oLength != DBNull.Value)
                        {
                            // Length is matched against the dataset's class list and the resulting
                            // index is stored as TARGET_VEHCLASS.
                            TARGET_VEHCLASS tvc = (TARGET_VEHCLASS)speedLaneSchemaTools.GetVehicleClass(Convert.ToDouble(oLength), vehclasses);
                          
                            rdd.vclass = tvc;
                        }
                    }
                    catch
                    {
                        // Unlike a speed error, a bad Length is shown in a message box, once per
                        // failing row; the row is still added without a class.
                        MessageBox.Show("Could not convert value to int Length.obj=" + r["Length"]);
                    }
                    rawtgtdata.Add(rdd);
                }
                
                return true;
            }
        }

        /// <summary>
        /// Same grouping by consecutive timestamps as the speed-lane loader, but reading the stored
        /// raw table for the time window through its datetimestamp, speed and class columns plus an
        /// optional sequence-number column. It adds to binCnt without resetting it, relying on
        /// loadDbData to have done so.
        /// </summary>
        private bool loadIndividualTgtDataFromDB(int projectid, int dataid, DateTime startDt, DateTime endDt)
        {
            using (Log.InfoCall())
            {
                //speed lanes don't generally have bins
                if (binIntervals > 0 && binIntervals != 1)
                {

                    MessageBox.Show("There are two or more data sets in this gorup that have different resolutions and cannot be merged. This limitation may be removed in the future.", "Cannot Merge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else
                {
                    binIntervals = 1;
                }

                // binarray becomes 1..200 and binCnt grows by 200.
                for (int i = 0, n = 0; i < (MAX_BINS); i += binIntervals, n++)
                {
                    binarray[n] = i + binIntervals;
                    binCnt++;
                }

                DataTable dt = SQLiteDAL.Instance.GetRawDataEachForProject(projectid, dataid, startDt, endDt); 
                int sequenceNumber = 0;
                foreach (DataRow r in dt.Rows)
                {

                    //We could get more records with the same start time (Historical data)
                    //But OTOH we could have interleaved srp files and have data that needs to be sorted.
                    if (rowarraylist.Count == 0 || (((Statsvector)rowarraylist[rowarraylist.Count - 1]).gettimestamp != (DateTime)r["datetimestamp"]))
                    {
                        {
                            rowarraylist.Add(new Statsvector());
                            sequenceNumber = 0;
                        }
                    } else
                        sequenceNumber++;

                    Statsvector sv = ((Statsvector)rowarraylist[rowarraylist.Count - 1]);
                    sv.isBinnedData = false;
                    rawdata rdd = new rawdata();

                    if (r["datetimestamp"].GetType() == typeof(DateTime))
                    {
                        sv.setDT((DateTime)r["datetimestamp"]);
                    }
                    else
                    {
                        sv.settimestamp = r["datetimestamp"].ToString();
                    }

                    rdd.dt = sv.gettimestamp;
                    rdd.dt = rdd.dt.AddMilliseconds(sequenceNumber);    // Add this artificial millisec value to make the rawdata sortable (needed for removal of dups)

                    try
                    {
                        object speed = r["speed"];
                        if (speed != DBNull.Value)
                        {
                            // Same speed-to-bin rule as the speed-lane loader (speed n counted in
                            // counts[n-1]), without its above-200 skip.
                            int n = (int)Math.Round((double)speed);
                            rdd.speed = (float) (double) speed;
                            sv.counts[n - 1]++;
                        }
                    }
                    catch
                    {
                        Log.Error("Could not convert value to int speed.obj=" + r["speed"]);
                    }
                    try
                    {
                        object oClass = r["class"];
                        if (oClass != DBNull.Value)
                        {
                            // The stored class is an integer and is cast straight to
                            // TARGET_VEHCLASS.
                            TARGET_VEHCLASS tvc = (TARGET_VEHCLASS)(int)oClass;
                            
                            rdd.vclass = tvc;
                        }
                    }
                    catch
                    {
                        MessageBox.Show("Could not convert value to int speed.obj=" + r["speed"]);
                    }

                    try
                    {
                        // The sequence-number column is optional; when present and non-null its
                        // value is copied onto the vehicle, and any conversion failure is ignored.
                        if (r.Table.Columns.Contains(CodeStrings.HARD_SequenceNumber))
                        {
                            object o = r[CodeStrings.HARD_SequenceNumber];
                            if (o != DBNull.Value)
                            {
                                rdd.sequencenumber = (int)o;
                            }
                        }
                    }
                    catch
                    {
                    }
                    rawtgtdata.Add(rdd);
                }

                return true;
            }
        }

        /// <summary>
        /// Loads stored histogram rows for the time window. Each table row becomes its own
        /// Statsvector, and its speedbin0..speedbin199 columns are summed into groups whose width
        /// comes from the dataset's stats info.
        /// </summary>
        private bool loadHistogramDataFromDB(int projectid, int dataid, DateTime startDt, DateTime endDt)
        {
            using (Log.InfoCall())
            {
                int integerBins = GetBinIntervals(dataid);
                // A width that differs from one already loaded is refused, so counts of different
                // resolutions are never added together.
                if (binIntervals > 0 && binIntervals != integerBins)
                {

                    MessageBox.Show("There are two or more data sets in this gorup that have different resolutions and cannot be merged. This limitation may be removed in the future.", "Cannot Merge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                binIntervals = integerBins;

                // Example: width 5 gives binarray 5, 10, ..., 200 and adds 40 to binCnt.
                for (int i = 0, n = 0; i < (MAX_BINS); i += binIntervals, n++)
                {
                    binarray[n] = i+binIntervals ;
                    binCnt++;
                }

                DataTable dt = SQLiteDAL.Instance.GetRawDataForProject(projectid, dataid, startDt, endDt);

                foreach (DataRow r in dt.Rows)
                {

                    // Rows are not merged by timestamp here; two rows with the same time stay
                    // separate entries.
                    Statsvector sv = new Statsvector();
                    rowarraylist.Add(sv);

                    if (r["datetimestamp"].GetType() == typeof(DateTime))
                    {
                        sv.setDT((DateTime)r["datetimestamp"]);
                    }
                    else
                    {
                        sv.settimestamp = r["datetimestamp"].ToString();
                    }


                    // j is the current group; it advances once i passes the group's upper bound,
                    // so with width 5 columns 0-5 sum into counts[0], 6-10 into counts[1] and
                    // 11-15 into counts[2].
                    int j = 0;
                    sv.counts[j] = 0;

                    sv.isBinnedData = true;
                    for (int i = 0; i < (MAX_BINS); i++)
                    {
                        if (i > binarray[j])
                        {
                            j++;
                            sv.counts[j] = 0;
                        }

                        // Null columns add nothing to the group.
                        object speedbin = r["speedbin" + i];
                        if (speedbin != DBNull.Value)
                        {
                            sv.counts[j] += (int)speedbin;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Loads the dataset over a fixed, very wide time window, with the non-merging checks.
        /// </summary>
        public bool loadDbData(int projectid, int dataid)
        {
            return loadDbData(projectid, dataid, new DateTime(1970, 1, 1), new DateTime(2099, 1, 1));
        }

        /// <summary>
        /// True when b shares a's base format: each target type matches itself or the type that
        /// differs from it only in IN/OUT, with plain MPH and KPH pairing with their _OUT forms,
        /// e.g. MPH matches MPH_OUT and KPH_IN_SM matches KPH_OUT_SM. Every other type matches only
        /// itself.
        /// </summary>
        bool MatchingBaseRecordType(FLASH_STORAGE_RECORD a, FLASH_STORAGE_RECORD b)
        {
            switch(a)
            {
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH:    
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT);    
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH:
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT:    
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT:    
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH) ;

                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM: 
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM: 
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM:
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM:
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED:
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED:
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED:
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED:
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG: 
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG: 
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG:
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG) ;
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG:
                    return (a == b || b == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG) ;
                default:
                    return a == b;
            }
        }
        
        public bool loadDbData(int projectid, int dataid, DateTime startdt, DateTime enddt)
        {
            return loadDbData(projectid, dataid, startdt, enddt, false);
        }

        /// <summary>
        /// Loads one stored dataset into this instance, adding to anything already loaded. It
        /// checks the dataset against the units, record type and direction of earlier loads, adopts
        /// them, runs the loader for the record type and then stamps the new entries with dataid
        /// and direction. Returns false on a refused merge, a loader failure or any exception.
        /// </summary>
        public bool loadDbData(int projectid, int dataid, DateTime startdt, DateTime enddt, bool bMerging)
        {
            bool retval = true;
            using (Log.InfoCall())
            {
                try
                {
                    TARGET_DIRECTION tdir = TARGET_DIRECTION.DIR_UNKNOWN;

                    ProjectDetails pdetails = SQLiteDAL.Instance.GetProjectDetails(projectid);
                    if (pdetails != null)
                    {
                        this.projectName = pdetails.Name;
                    }

                    //if we are loading more data into an existing dataset, we already have units info
                    StatsInfo si = SQLiteDAL.Instance.GetStatsInfo(projectid, dataid);
                    if (si != null)
                    {
                        this.datasetName = si.DatasetName;
                        // kph is turned into km/h before the comparisons, so a dataset stored as
                        // kph still joins one already loaded as km/h.
                        if (si.Units == "kph")
                            si.Units = "km/h";
                        this.openProjectId = projectid;
                        this.lastImportDataID = dataid;
                        tdir = si.Dir;
                        FLASH_STORAGE_RECORD curRecord = si.RecType;
                        // When merging, record types that differ only in IN/OUT are accepted and
                        // direction is not compared; this dataset's type and direction then
                        // replace the current ones.
                        if (bMerging)
                        {
                            if ((!string.IsNullOrEmpty(datasetunits) && si.Units != datasetunits)
                                || (!MatchingBaseRecordType(curRecord, this.Rectype) && (Rectype != FLASH_STORAGE_RECORD.RECORD_NOT_DEFINED))  )
                            {
                                MessageBox.Show("These two data sets have different units or are in different format and cannot be merged.", "Cannot Merge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                            datasetunits = si.Units;
                            this.Rectype = curRecord;
                            this.Direction = tdir;

                        }
                        else
                        {
                            // Without merging, the record type must match exactly and the
                            // direction must match once one is set; empty units,
                            // RECORD_NOT_DEFINED and DIR_NONE stand for nothing loaded yet and
                            // pass.
                            if ((!string.IsNullOrEmpty(datasetunits) && si.Units != datasetunits) ||
                                (curRecord != Rectype &&  Rectype != FLASH_STORAGE_RECORD.RECORD_NOT_DEFINED) ||
                                (tdir != Direction && Direction != TARGET_DIRECTION.DIR_NONE))//Mixed does not apply when loading values
                            {
                                MessageBox.Show("These two data sets have different units or are in different format and cannot be merged.", "Cannot Merge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                            datasetunits = si.Units;
                            this.Rectype = curRecord;
                            this.Direction = tdir;
                        }
                    }

                    // The histogram and target loaders add to binCnt rather than set it, so it is
                    // cleared here before the group table is rebuilt.
                    binCnt = 0;
                    // If no stats info was found, Rectype keeps its earlier value and still
                    // chooses the loader.
                    switch (Rectype)
                    {
                        case FLASH_STORAGE_RECORD.RECORD_HIST_DEBUG:
                        case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                        case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                        case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:    
                        case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                            {
                                retval = loadHistogramDataFromDB(projectid, dataid, startdt, enddt);
                                break;
                            }
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG:
                        case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG:
                            {
                                retval = loadIndividualTgtDataFromDB(projectid, dataid, startdt, enddt);
                                break;
                            }
                        case FLASH_STORAGE_RECORD.RECORD_STATUS:
                            {
                                retval = loadStatusRecordDataFromDB(projectid, dataid, startdt, enddt);
                                break;
                            }
                        // These record types load nothing and leave retval true.
                        case FLASH_STORAGE_RECORD.RECORD_HIST_TARGET:
                        case FLASH_STORAGE_RECORD.RECORD_HIST_USER:
                        case FLASH_STORAGE_RECORD.RECORD_LANE_CNT:
                        case FLASH_STORAGE_RECORD.RECORD_SHUTDOWN:
                        case FLASH_STORAGE_RECORD.RECORD_LOCATION:
                            break;
                        case FLASH_STORAGE_RECORD.RECORD_NOT_DEFINED:
                            retval = loadSpeedLaneTgtDataFromDB(projectid, dataid, startdt, enddt);
                            break;
                    }

                    // Populate the  importID in the rows if not populated yet
                    foreach (Statsvector sv in rowarraylist)
                    {
                        // -1 marks entries not stamped yet, i.e. added by this call; entries from
                        // earlier loads keep their own import and direction, which
                        // deleteDuplicateRecords uses to tell imports apart.
                        if (sv.m_importID == -1)
                        {
                            sv.m_importID = dataid;
                            sv.m_dir = tdir;
                        }
                    }

                    foreach (rawdata sv in rawtgtdata)
                    {
                        if (sv.m_importID == -1)
                        {
                            sv.m_importID = dataid;
                            sv.dir = tdir;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the DAL or a loader is logged, shown and turned into
                    // false; entries already added to the lists stay there.
                    Log.Error(ex);
                    MessageBox.Show("SQL read error:" + ex);
                    retval = false;
                }
            }          
            return retval;
        }

        /// <summary>
        /// Removes histogram rows and vehicles that appear in another loaded import with the same
        /// timestamp and direction, keeping whichever sorted first. Returns only the number of
        /// removed histogram rows; removed vehicles are not counted.
        /// </summary>
        public int deleteDuplicateRecords()
        {
            using (Log.InfoCall())
            {
                int dupCnt = 0;
                // Sorting makes equal timestamps adjacent, so the inner loop only scans the run
                // right after svOuter and stops at the first entry that is not a duplicate.
                rowarraylist.Sort(Statsvector.sortasending());
                for (int iOuter = 0; iOuter < rowarraylist.Count; iOuter++)
                {
                    Statsvector svOuter = (Statsvector)rowarraylist[iOuter];
                    for (int iInner = iOuter + 1; iInner < rowarraylist.Count; )
                    {
                        Statsvector svInner = (Statsvector)rowarraylist[iInner];
                        // Example: rows at 10:00 from imports 3 and 4 with the same direction keep
                        // one and drop the other; two rows at 10:00 from the same import are both
                        // kept, and the scan stops at the second.
                        if ((svOuter.gettimestamp == svInner.gettimestamp) &&
                            (svOuter.m_importID != svInner.m_importID) &&
                            (svOuter.m_dir == svInner.m_dir ))
                        {
                            rowarraylist.RemoveAt(iInner);
                            dupCnt++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                // Because of the sequence milliseconds, the nth vehicle at a given second matches
                // only the nth vehicle of another import, so vehicles are removed one for one
                // rather than all vehicles of that second.
                rawtgtdata.Sort(rawdata.DateComparison);
                for (int iOuter = 0; iOuter < rawtgtdata.Count; iOuter++)
                {
                    rawdata svOuter = rawtgtdata[iOuter];
                    for (int iInner = iOuter + 1; iInner < rawtgtdata.Count; )
                    {
                        rawdata svInner = rawtgtdata[iInner];
                        if ((svOuter.dt.CompareTo(svInner.dt) == 0) &&
                            (svOuter.m_importID != svInner.m_importID) &&
                            (svOuter.dir == svInner.dir))
                        {
                            rawtgtdata.RemoveAt(iInner);
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                return dupCnt;
            }
        }

        /// <summary>
        /// Reads the stored group width for the dataset, or logs and returns -1 when no stats info
        /// exists.
        /// </summary>
        private int GetBinIntervals(int dataId)
        {
            StatsInfo si = SQLiteDAL.Instance.GetStatsInfo(dataId);
            if (si != null)
                return si.BinIntervals;

            Log.Error("Unable to read BinIntervals.");
            return -1;
        }
    }
}
