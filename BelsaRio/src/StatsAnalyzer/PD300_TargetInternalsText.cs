using System.Text;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// A text window that target internals are appended to in batches.
    /// </summary>
    public class PD300_TargetInternalsText : Form
    {
        private TextBox textBox = new TextBox();

        public PD300_TargetInternalsText()
        {
            Text = "Target Internals";
            Size = new System.Drawing.Size(600, 400);
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.WordWrap = false;
            textBox.Dock = DockStyle.Fill;
            Controls.Add(textBox);
        }

        /// <summary>
        /// Appends the buffer's text. The text is copied at once, as the caller clears the buffer
        /// right after.
        /// </summary>
        public void PostMessage(StringBuilder sb)
        {
            string text = sb.ToString();
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => textBox.AppendText(text)));
            }
            else
            {
                textBox.AppendText(text);
            }
        }
    }
}
