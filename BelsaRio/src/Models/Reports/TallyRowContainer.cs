/*
 * Wraps one report row's string cells together with a flag that marks summary rows as distinct
 * from bin rows.
 */
namespace BelsaRio.Models.Reports
{
    public class TallyRowContainer
    {
        #region Fields
        private bool _isSummaryRow;
        private string[] _rowData;
        #endregion Fields

        #region Public properties
        public bool IsSummaryRow
        {
            get
            {
                return _isSummaryRow;
            }
        }
        public string[] RowData
        {
            get
            {
                return _rowData;
            }
        }
        #endregion Public properties

        #region Constructor
        /// <summary>
        /// Keeps the caller's array rather than a copy, so cells filled in after construction still
        /// appear in RowData.
        /// </summary>
        public TallyRowContainer(string[] rowData, bool isSummaryRow)
        {
            _isSummaryRow = isSummaryRow;
            _rowData = rowData;
        }
        #endregion Constructor

    }
}
