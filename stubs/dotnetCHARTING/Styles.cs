// Stand-in for dotnetCHARTING (not served here): the style objects the designers set (lines, fills, labels).
using System.Drawing;
using System.Drawing.Drawing2D;

namespace dotnetCHARTING.WinForms
{
    public class Line
    {
        public Color Color { get; set; } = Color.Gray;
        public DashStyle DashStyle { get; set; }
        public int Length { get; set; }
    }

    public class Background
    {
        public Color Color { get; set; } = Color.Empty;
    }

    /// <summary>
    /// Shadow and Truncation carry no settings in this stub, unlike the library's classes of these
    /// names.
    /// </summary>
    public class Shadow
    {
    }

    public class Hotspot
    {
        public string ToolTip { get; set; }
    }

    public class Truncation
    {
    }

    public class Label
    {
        public Label()
        {
        }

        public Label(string text)
        {
            Text = text;
        }

        internal static readonly Font Plain = new Font("Tahoma", 8F), Bold = new Font("Tahoma", 10F, FontStyle.Bold);

        public string Text { get; set; }
        public Font Font { get; set; } = Plain;
        public Color Color { get; set; } = Color.Black;
        public StringAlignment Alignment { get; set; }
        public Hotspot Hotspot { get; set; } = new Hotspot();
        public Truncation Truncation { get; set; }
    }

    public class SmartLabel : Label
    {
        public Line Line { get; set; }
    }
}
