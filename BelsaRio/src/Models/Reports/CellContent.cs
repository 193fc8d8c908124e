/*
 * Holds the text of one cell. It starts as an empty string rather than null.
 */
using System;

namespace BelsaRio.Models.Reports
{
  /// <summary>
  /// Summary description for CellContent.
  /// </summary>
  [Serializable]
  public class CellContent
  {
    #region members

    private string _cellText;
    #endregion

    #region properties
    public string CellText
    {
      get { return _cellText; }
      set { _cellText = value; }
    }
    #endregion

    #region ctor
    public CellContent() { _cellText = string.Empty; }
    #endregion
  }
}
