using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
  /// <summary>
  /// A class for holding large amounts of data from reports in a rectangular grid-like array called _data.
  /// The index-oriented assignments aren't typical, this grid is blocked out by
  /// rows and then columns.
  /// </summary>
  [Serializable]
  public class BigGrid
  {
    #region members
    private AnalysisSet _analysisSet;
    private string _name;
    private List<string> _header;
    //this is what makes BigGrid big. You can assign into this and return it by index.
    private object[,] _objData;
    //for storing information about the blocks of data in _objData
    private CellContent[,] _cellContent;
    //maps unique descriptions to each cell. So later we can store amounts, averages, etc. in memory
    //until we've finished calculating. Then substitute them back into _objData.
    private Dictionary<int, CellDescriptor> _cellMap;
    private int _pageHeight;
    private bool _lowRequestedResolution;
    #endregion

    /// <summary>
    /// Not serialized, so FieldWidths is null after deserialization until ToDataSet or placeContent
    /// rebuilds it.
    /// </summary>
    [NonSerialized]
    private List<int> _fieldWidths;
    #region properties

    /// <summary>
    /// Project - represents the current project the user is working on.
    /// </summary>
    public ProjectModel Project
    {
      get { return _analysisSet.Request.Project; }
    }

    /// <summary>
    /// AnalysisSet represents the dataset to run the report on.
    /// </summary>
    public AnalysisSet AnalysisSet
    {
      get { return _analysisSet; }
    }

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Header, represents the columns that will be generated in the report based on string objects
    /// </summary>
    public List<string> Header
    {
      get { return _header; }
    }

    /// <summary>
    /// FieldWidths - used to determine the maximum width of the data, so it can be properly displayed.
    /// </summary>
    public List<int> FieldWidths
    {
      get { return _fieldWidths; }
    }

    /// <summary>
    /// This indexer is how the outside world tells us what to put in the grid or to retrieve
    /// something already put in there.
    /// </summary>
    /// <param name="x">Columns across, where first value is 0.
    /// Not equivalent to microsoft excel column representations.</param>
    /// <param name="y">Rows down, from the top.</param>
    /// <returns>Whatever was put in _objData[x,y] is returned but could be returned as _objData[y,x]
    /// this is intended only as an ability to push text and get it out again in the right order in a
    /// rectangular grid.</returns>
    public object this[int x, int y]
    {
      get
      {
        if (_objData == null)
        {
          throw new NullReferenceException("_objData not allocated! Call allocate first.");
        }

        // The first index is used as the row (see Rows) and the second as the column, despite the
        // names x and y.
        return _objData[x, y];
      }
      set
      {
        if (_objData == null)
        {
          throw new NullReferenceException("_objData not allocated! Call Allocate first.");
        }

        _objData[x, y] = value;
      }
    }


    public int Rows
    {
      get
      {
        // Returns -1 until Allocate has been called.
        int rows = -1;
        if (_objData != null)
        {
          rows = _objData.GetLength(0);
        }
        return rows;
      }
    }

    public int Cols
    {
      get
      {
        int cols = -1;
        if (_objData != null)
        {
          cols = _objData.GetLength(1);
        }
        return cols;
      }
    }

    public int PageHeight
    {
      get { return _pageHeight; }
      set { _pageHeight = value; }
    }

    public bool LowRequestedResolution
    {
      get { return _lowRequestedResolution; }
      set { _lowRequestedResolution = value; }
    }

    #endregion

    #region methods

    public void AddHeaderItem(string item)
    {
      _header.Add(item);
    }

    public void Allocate(int x, int y)
    {
      //this doesn't yet do any actual allocations, it just prepares a skeleton that it assigns
      //references to
      _cellContent = new CellContent[x, y];
      _objData = new object[x, y];
    }

    /// <summary>
    /// Loops by Rows and Cols, so it throws if called before Allocate.
    /// </summary>
    public void Initialize(int value)
    {
      for (int i = 0; i < Rows; i++)
        for (int j = 0; j < Cols; j++)
          _objData[i, j] = value;
    }

    public string ToCsv()
    {
      StringBuilder sb = new StringBuilder();
      //deliberately only data here
      if (_cellMap == null)
      {
        //could be a data set with no headers
        if (Header.Count > 0)
        {
          StringBuilder sbh = new StringBuilder();
          //quotes around all these, convert "fake" nulls to empty data
          foreach (string h in Header)
          {
            sbh.Append(string.Format("\"{0}\",", h));
          }
          sb.Append(sbh.ToString().Trim(",".ToCharArray()));
          sb.Append(Environment.NewLine);
        }

        StringBuilder sbl;
        for (int i = 0; i < Rows; i++)
        {
          sbl = new StringBuilder();
          //determine if line is empty
          bool datalinesEmpty = true;
          for (int j = 0; j < Cols && datalinesEmpty; j++)
          {
            // The cast throws when a cell holds a non-string, for example after Initialize. Rows
            // whose cells are all empty strings are dropped.
            if ((string)this[i, j] != string.Empty)
            {
              datalinesEmpty = false;
            }
          }

          //if not, write it out
          if (datalinesEmpty == false)
          {
            for (int j = 0; j < Cols; j++)
            {
              //add quotes around all of these
              sbl.Append(string.Format("\"{0}\",", this[i, j]));
            }
            //get rid of the last comma per each line
            sb.Append(sbl.ToString().Trim(",".ToCharArray()));
            sb.Append(Environment.NewLine);
          }
        }
      }
      //write out with line descriptors (CellMap means they were initialized, so it's going to
      //be an empty grid with only headers and first column filled.
      else
      {
        if (_objData != null)
        {
          for (int i = 0; i < Rows; i++)
          {
            StringBuilder sbl = new StringBuilder();
            for (int j = 0; j < Cols; j++)
            {
              //quotes around all of these, convert nulls to empty strings
              if (_objData[i, j] != null)
              {
                sbl.Append(string.Format("\"{0}\",", _objData[i, j]));
              }
              else
              {
                sbl.Append(string.Format("\"\","));
              }
            }
            sb.Append(sbl.ToString().Trim(",".ToCharArray()));
            sb.Append(Environment.NewLine);
          }
        }
      }

      return sb.ToString();
    }

    public DataSet ToDataSet()
    {
      DataSet ds;
      DataTable dt1;
      DataRow dr;
      List<string> hdrs = new List<string>();

      ds = new DataSet();
      dt1 = ds.Tables.Add();
      int junkCounter = 0;
      if (_cellMap == null)
      {
        _fieldWidths = new List<int>();

        if (Header.Count > 0)
        {
          foreach (string s in Header)
          {
            // Widths have a minimum of 2 and are later widened to the longest cell text.
            _fieldWidths.Add(s.Length <= 2 ? 2 : s.Length);
            {
              if (s.Length > 0)
              {
                hdrs.Add(s);
                dt1.Columns.Add(s, typeof (String), string.Empty);
              }
              else
              {
                // A DataTable needs distinct non-empty column names, so blank headers get JUNK
                // plus the header index.
                hdrs.Add("JUNK" + junkCounter);
                dt1.Columns.Add("JUNK" + junkCounter, typeof (String), string.Empty);
              }
              junkCounter++;
            }
          }
        }
        else
        {
          //could be a data set with no headers
          for (int i = 0; i < Cols; i++)
          {
            _fieldWidths.Add(2);
            hdrs.Add("JUNK" + i);
            dt1.Columns.Add("JUNK" + i, typeof (String), string.Empty);
          }
        }
        // Create new DataRow objects and add to DataTable.
        for (int i = 0; i < Rows; i++)
        {
          dr = dt1.NewRow();
          //could be a gridded data set with no headers
          int ubMaxCols;
          if (Header.Count == 0)
          {
            ubMaxCols = Cols;
          }
          else
          {
            ubMaxCols = Header.Count;
          }

          for (int j = 0; j < ubMaxCols; j++)
          {
            // Null cells show as the HARD_Splat text, which can be turned into "0" when
            // RemoveStars is set.
            string tmp = this[i, j] != null ? this[i, j].ToString() : StatsAnalyzer.Internationalization.CodeStrings.HARD_Splat;
            if (tmp.Length > _fieldWidths[j])
            {
              _fieldWidths[j] = tmp.Length;
            }
            if (StatsAnalyzerConfig.RemoveStars && tmp.Equals("*"))
            {
              tmp = "0";
            }
            dr[hdrs[j]] = tmp;
          }

          dt1.Rows.Add(dr);
        }
      }
      else
      {
        foreach (string s in Header)
        {
          if (s.Length > 0)
          {
            hdrs.Add(s);
            dt1.Columns.Add(s, typeof (String), string.Empty);
          }
          else
          {
            hdrs.Add("JUNK" + junkCounter);
            dt1.Columns.Add("JUNK" + junkCounter, typeof (String), string.Empty);
          }

          junkCounter++;
        }
        // Create new DataRow objects and add to DataTable.
        for (int i = 0; i < Rows; i++)
        {
          dr = dt1.NewRow();

          for (int j = 0; j < Cols; j++)
          {
            if (this[i, j] != null)
            {
              string tmp = this[i, j].ToString();
 
              CellDescriptor cd;
              int val;
              // Numeric cell text is treated as a _cellMap key; the key must exist, and
              // _fieldWidths must already be filled, or this throws.
              if (Int32.TryParse(tmp, out val))
              {
                cd = _cellMap[val];
                _fieldWidths[j] = Math.Max(_fieldWidths[j],cd.Data.Length);
              }

              dr[hdrs[j]] = tmp;
            }
          }

          dt1.Rows.Add(dr);
        }
      }

      return ds;
    }
    #endregion

    #region ctor
    /// <summary>
    /// Accepts no cellmap and writes content as is
    /// </summary>
    /// <param name="analysisSet">to get project information from</param>
    public BigGrid(AnalysisSet analysisSet)
    {
      _objData = null;
      _header = new List<string>();
      //allow program to "know" there is a header to write
      _cellMap = null;
      _analysisSet = analysisSet;
      _pageHeight = -1;
      //resolution of graphs can be too high for really really slow machines. This is a means of telling an old machine that
      //it's not up to the graphic task at the requested resolution - if it should be set.
      _lowRequestedResolution = false;
    }

    /// <summary>
    /// Accepts a dataset in the form of a cellMap
    /// </summary>
    /// <param name="analysisSet">to get project information from</param>
    /// <param name="data">Data!</param>
    /// <param name="cellMap">cellMap with information about data elements</param>
    public BigGrid(AnalysisSet analysisSet, object[,] data, Dictionary<int, CellDescriptor> cellMap)
    {
      _analysisSet = analysisSet;
      _cellMap = cellMap;
      placeContent(data);
    }

    /// <summary>
    /// Accepts no cellmap and writes content as is
    /// </summary>
    /// <param name="analysisSet">to get project information from</param>
    /// <param name="data">Data!</param>
    public BigGrid(AnalysisSet analysisSet, object[,] data)
    {
      _analysisSet = analysisSet;
      _cellMap = null;
      placeContent(data);
    }

    #endregion

    /// <summary>
    /// Row 0 of data becomes the header, so the grid gets one row fewer than data and each row
    /// shifts up by one.
    /// </summary>
    private void placeContent(object[,] data)
    {
      //self-initialize
      _lowRequestedResolution = false;
      _pageHeight = -1;
      //create header
      _header = new List<string>();
      //have to have empty holders for these.
      _fieldWidths = new List<int>();
      //copy data
      int x = data.GetLength(0);
      int y = data.GetLength(1);
      string tmp;
      Allocate(x-1, y);
      for (int j = 0; j < y; j++)
      {
        if (data[0, j] != null)
        {
          tmp = data[0, j].ToString();
          _fieldWidths.Add(tmp.Length <= 2 ? 2 : tmp.Length);
          Header.Add(tmp); //we're, assuming that the file has a header row.
        }
        else
        {
          _fieldWidths.Add(2);
          Header.Add(string.Empty);
        }
      }
      for (int i = 1; i < x; i++)
      {
        for (int j = 0; j < y; j++)
        {
          if (data[i, j] != null)
          {
            tmp = data[i, j].ToString();
            if (tmp.Length > _fieldWidths[j])
            {
              _fieldWidths[j] = tmp.Length;
            }
            this[i-1, j] = tmp;
          }
          else
          {
            // Nulls are stored as a single space, so ToCsv still keeps such rows as non-empty.
            this[i-1, j] = " ";
          }
        }
      }
    }
  }
}
