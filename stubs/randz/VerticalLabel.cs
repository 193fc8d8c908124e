// Stand-in for the randz VerticalLabel control (not served here): a label that draws its text turned a
// quarter to the left (reading bottom to top), with the text rendering hint and smoothing it is given.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace randz.CustomControls
{
    public enum DrawMode { AntiAlias }

    public class VerticalLabel : Label
    {
        public TextRenderingHint RenderingMode { get; set; } = TextRenderingHint.SystemDefault;
        public DrawMode TextDrawMode { get; set; } = DrawMode.AntiAlias;
        public bool TransparentBackground { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (!TransparentBackground)
                g.Clear(BackColor);
            g.TextRenderingHint = RenderingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            SizeF size = g.MeasureString(Text, Font);
            g.TranslateTransform((Width - size.Height) / 2, (Height + size.Width) / 2);
            g.RotateTransform(-90);
            using (Brush b = new SolidBrush(ForeColor))
                g.DrawString(Text, Font, b, 0, 0);
            g.ResetTransform();
        }
    }
}
