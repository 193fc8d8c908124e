// Stand-in for DataGridViewPrinter (not served here): the code declares a field of this type and calls
// nothing on it.
public class DataGridViewPrinter
{
}
