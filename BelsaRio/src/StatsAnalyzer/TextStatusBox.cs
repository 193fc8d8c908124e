using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// A window with one read-only text box that the caller fills (the install status lines of a
    /// firmware upgrade).
    /// </summary>
    public class TextStatusBox : Form
    {
        public TextBox textBox1 = new TextBox();

        public TextStatusBox()
        {
            Size = new System.Drawing.Size(500, 350);
            textBox1.Multiline = true;
            textBox1.ReadOnly = true;
            textBox1.ScrollBars = ScrollBars.Both;
            textBox1.Dock = DockStyle.Fill;
            Controls.Add(textBox1);
        }
    }
}
