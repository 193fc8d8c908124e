/*
 * Radio button that carries any object in Value, set and read back unchanged.
 */
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    public class RadiobuttonWithValue : RadioButton
    {
        private object _value;

        public object Value
        {
            set { _value = value; }
            get { return _value; }
        }
    }
}
