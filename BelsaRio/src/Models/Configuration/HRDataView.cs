/*
 * Extends the base view fields with an integer view id and project id, both set to -1 by the
 * constructor until assigned.
 */
namespace BelsaRio.Models.Configuration
{
	public class HRDataView : HRDataViewBase
    {
        #region Public Properties
        public int DataViewId { get; set; }
        public int ProjectId { get; set; }
        #endregion

        #region constructor

		public HRDataView()
        {
            DataViewId = -1;
            ProjectId = -1;
        }
        #endregion
    } //*** class definition ***
}
