/*
 * A row of speeder figures for one time slot. It passes the given OverLimitNumbers to its base
 * constructor and adds a read-only row time, which ToCsv and ToDataSet print as HH:mm:ss.
 */
using System;

namespace BelsaRio.Models.Reports
{
    [Serializable()]
    public class SpeederRow : OverLimitNumbers
    {
        private DateTime _rowTime;

        public DateTime RowTime
        {
            get
            {
                return _rowTime;
            }
        }
       
        public SpeederRow(OverLimitNumbers oln , DateTime rowTime):
            base(oln)
        {
            _rowTime = rowTime;
        }
    }
}
