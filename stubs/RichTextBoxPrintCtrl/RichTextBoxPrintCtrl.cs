// Stand-in for the RichTextBoxPrintCtrl control (not served here): a RichTextBox that appends text in a
// given font, text colour and highlight colour.
using System.Drawing;
using System.Windows.Forms;
using Khendys.Controls;

namespace RichTextBoxPrintCtrl
{
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        private RtfColor textColor = RtfColor.Black;

        /// <summary>The background colour of text inserted without one.</summary>
        public RtfColor HiglightColor { get; set; } = RtfColor.White;

        public RtfColor TextColor
        {
            get { return textColor; }
            set { textColor = value; ForeColor = Color.FromName(value.ToString()); }
        }

        public void InsertTextAsRtf(string text, Font font, RtfColor textColor)
        {
            InsertTextAsRtf(text, font, textColor, HiglightColor);
        }

        /// <summary>Appends the text at the end in the given font and colours.</summary>
        public void InsertTextAsRtf(string text, Font font, RtfColor textColor, RtfColor backColor)
        {
            Select(TextLength, 0);
            SelectionFont = font;
            SelectionColor = Color.FromName(textColor.ToString());
            SelectionBackColor = Color.FromName(backColor.ToString());
            SelectedText = text;
        }
    }
}
