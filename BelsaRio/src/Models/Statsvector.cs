/*
 * Holds one traffic observation: timestamp, direction, lane, vehicle class, a binned-data flag, a
 * percentile-inclusion flag and a per-speed count histogram in the nested Counts class. Counts
 * keeps only entries that have been written, and finds them by a linear search on speed.
 * sortasending returns a comparer that orders observations by timestamp. Timestamp parse errors
 * are shown in a message box instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BelsaRio.Models;

namespace BelsaRio.Models {
  [Serializable]
  public class Statsvector {
    private DateTime rowdate;
    private bool _isBinnedData;
    /// <summary>
    /// Not serialized, so a deserialized instance holds the enum's default value, not the class
    /// that was set.
    /// </summary>
    [NonSerialized]
    private TARGET_VEHCLASS _class;
    private bool _includeInPctCalc = true;
    [NonSerialized]
    public int m_importID = -1;
    public TARGET_DIRECTION m_dir = TARGET_DIRECTION.DIR_UNKNOWN;
    public LaneEnum laneNo;
    public System.Nullable<bool> IsIncomingLeftToRight = false;  

    public TARGET_VEHCLASS Class {
      get { return _class; }
      // The class can only rise. A value that is lower or equal in enum order is ignored, so
      // repeated sets keep the highest class seen.
      set { if (value > _class)_class = value; }
    }

    [Serializable]
    public class Counts {

      private List<cntsBySpeed> hist;

      public Counts() {
        hist = new List<cntsBySpeed>(10);
      }

      public List<cntsBySpeed> History {
        get { return hist; }
      }

      /// <summary>
      /// Yields the speed of each stored entry in insertion order, not its count.
      /// </summary>
      public IEnumerator GetEnumerator() {
        for (int i = 0; i < hist.Count; i++) {
          yield return (int)hist[i].speed;
        }
      }

      /// <summary>
      /// Sums the counts of every stored entry.
      /// </summary>
      public int totalVeh {
        get {
          int cnt = 0;
          foreach (cntsBySpeed c in hist) {
            cnt += c.counts;
          }
          return cnt;
        }
      }

      /// <summary>
      /// A speed with no entry reads as 0.
      /// </summary>
      public int this[int speed] {
        get {
          foreach (cntsBySpeed v in hist) {
            if (v.speed == speed)
              return v.counts;
          }
          return 0;
        }

        // An existing entry is overwritten, even with 0, and stays in the list. A missing speed
        // gets a new entry only for a nonzero value, so writing 0 to it adds nothing.
        set {
          int i = 0;
          for (i = 0; i < hist.Count; i++) {
            cntsBySpeed v = hist[i];
            if (v.speed == speed) {
              v.counts = value;
              // The updated entry is written back into the list at the same position.
              hist[i] = v;
              return;
            }
          }
          if (i >= hist.Count && (value) != 0) {
            cntsBySpeed c = new cntsBySpeed();
            c.speed = (byte)speed;
            c.counts = value;
            hist.Add(c);
          }
        }
      }

      //here because I still don't entirely trust the overall design, so I want to emulate the original Statsvector class
      public int Length {
        // Always reports 200, whatever the number of stored entries. Assigning a length throws.
        get { return 200; }

        set { throw new Exception(StatsAnalyzer.Internationalization.CodeStrings.HARD_HistLengthError); }
      }
    }

    public Counts counts = new Counts();
    private class sortasendinghelper : System.Collections.IComparer {
      public int Compare(object x, object y)  // implements the Icomparer interface
      {
        // Ascending by timestamp; equal timestamps compare as 0.
        if (((Statsvector)x).gettimestamp
       < ((Statsvector)y).gettimestamp)
          return -1;
        if (((Statsvector)x).gettimestamp
         > ((Statsvector)y).gettimestamp)
          return 1;
        else return 0;
      }  // end of Compare
    }   // end of sortasending

    public static IComparer sortasending() {
      return (IComparer)(new sortasendinghelper());
    }


    public bool includeInPctleCalc {
      get {
        return _includeInPctCalc;
      }
      set {
        _includeInPctCalc = value;
      }
    }

    public Statsvector() {
      _class = TARGET_VEHCLASS.VEH_UNKNOWN;
    }



    public System.DateTime gettimestamp {
      get { return rowdate; }
    }

    public string settimestamp {
      set {
        try {
          // DateTime.Parse uses the current culture. On failure a message box is shown and rowdate
          // keeps its previous value.
          rowdate = DateTime.Parse(value);
        } catch (Exception e) {
          MessageBox.Show(string.Format("String {0} not in proper format. Error:{1}", value, e.Message));
        }
      }
    }

    public void setDT(System.DateTime value) {
      try {
        rowdate = value;
      } catch (Exception e) {
        MessageBox.Show(string.Format("String {0} not in proper format. Error:{1}", value, e.Message));
      }
    }

    public bool isBinnedData {
      get { return _isBinnedData; }
      set { _isBinnedData = value; }
    }
  }   // end of class Statsvector
}
