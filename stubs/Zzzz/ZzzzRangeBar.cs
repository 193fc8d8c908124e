// Stand-in for the Zzzz range bar control (not served here): a horizontal bar over a scale from MinimumLimit
// to MaximumLimit, with two handles (RangeMinimum, RangeMaximum) and an optional threshold knob, dragged with
// the mouse; a double click opens boxes for the three values unless DisableNumericUpAndDown. The lead line
// point (LeadLineX/LeadLineY) is the low handle on the bar, where the callers draw their lead lines.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zzzz
{
    public class ZzzzRangeBar : UserControl
    {
        /// <summary>The callers' files spell the three states differently; the names of one state share its value.</summary>
        public enum LeadLinePositionEnum { None = 0, NONE = None, Disabled = None, Left = 1, Bottom = Left, LOW = Left, Fixed = Left, NotGanged = Left, ALL = 2, Float = ALL, Ganged = ALL }
        public enum RangeBarOrientation { horizontal, Horizontal = horizontal }
        public enum TopBottomOrientation { bottom, Bottom = bottom }
        public delegate void RangeChangedEventHandler(object sender, EventArgs e);
        public delegate void LeadLinePosChangedEventHandler(object sender, EventArgs e);

        private const int EdgePx = 8, TopPx = 4;
        private int rangeMin, rangeMax, threshold;
        private LeadLinePositionEnum leadLine;
        private bool showThreshold;
        private int dragging = -1;

        public ZzzzRangeBar()
        {
            DoubleBuffered = true;
        }

        public event RangeChangedEventHandler RangeChanged;
        public event LeadLinePosChangedEventHandler LeadLineChanged;

        public bool DisableNumericUpAndDown { get; set; }
        public int DivisionNum { get; set; } = 10;
        public int HeightOfBar { get; set; } = 6;
        public int HeightOfMark { get; set; } = 18;
        public int HeightOfTick { get; set; } = 4;
        public Color InnerColor { get; set; } = Color.LightGreen;
        public string LabelMaxBox { get; set; }
        public string LabelMinBox { get; set; }
        public string LabelThresholdBox { get; set; }
        public int MaximumLimit { get; set; } = 100;
        public int MinimumLimit { get; set; }
        public RangeBarOrientation Orientation { get; set; }
        public TopBottomOrientation ScaleOrientation { get; set; }

        public int RangeMinimum
        {
            get { return rangeMin; }
            set
            {
                bool moved = value != rangeMin;
                rangeMin = value;
                Invalidate();
                if (moved && leadLine != LeadLinePositionEnum.None)
                    LeadLineChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int RangeMaximum { get { return rangeMax; } set { rangeMax = value; Invalidate(); } }
        public int ThresholdValue { get { return threshold; } set { threshold = value; Invalidate(); } }
        public bool ShowThresholdKnob { get { return showThreshold; } set { showThreshold = value; Invalidate(); } }

        public LeadLinePositionEnum LeadLinePosition
        {
            get { return leadLine; }
            set
            {
                bool changed = value != leadLine;
                leadLine = value;
                if (changed)
                    LeadLineChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int LeadLineX => X(rangeMin);
        public int LeadLineY => BarTop + HeightOfBar / 2;

        public void SetRangeLimit(int min, int max)
        {
            MinimumLimit = min;
            MaximumLimit = max;
            Invalidate();
        }

        public void SelectRange(int min, int max)
        {
            RangeMinimum = min;
            RangeMaximum = max;
        }

        private int BarTop => TopPx + (HeightOfMark - HeightOfBar) / 2;
        private int Span => Math.Max(1, MaximumLimit - MinimumLimit);
        private int X(int v) => EdgePx + (int)((long)(Math.Max(MinimumLimit, Math.Min(MaximumLimit, v)) - MinimumLimit) * (Width - 2 * EdgePx) / Span);
        private int Value(int x) => Math.Max(MinimumLimit, Math.Min(MaximumLimit, MinimumLimit + (int)Math.Round((double)(x - EdgePx) * Span / Math.Max(1, Width - 2 * EdgePx))));

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int scaleTop = TopPx + HeightOfMark + 2, divisions = Math.Max(1, DivisionNum);
            g.FillRectangle(Brushes.LightGray, X(MinimumLimit), BarTop, X(MaximumLimit) - X(MinimumLimit), HeightOfBar);
            using (Brush inner = new SolidBrush(InnerColor))
                g.FillRectangle(inner, X(rangeMin), BarTop, Math.Max(0, X(rangeMax) - X(rangeMin)), HeightOfBar);
            for (int i = 0; i <= divisions; i++)
            {
                int x = EdgePx + i * (Width - 2 * EdgePx) / divisions;
                g.DrawLine(Pens.Black, x, scaleTop, x, scaleTop + HeightOfTick);
                if (i % Math.Max(1, divisions / 5) == 0)
                {
                    string label = (MinimumLimit + i * Span / divisions).ToString();
                    g.DrawString(label, Font, Brushes.Black, x - g.MeasureString(label, Font).Width / 2, scaleTop + HeightOfTick + 1);
                }
            }
            foreach (int v in new[] { rangeMin, rangeMax })
            {
                g.FillRectangle(Brushes.SteelBlue, X(v) - 4, TopPx, 8, HeightOfMark);
                g.DrawRectangle(Pens.Black, X(v) - 4, TopPx, 8, HeightOfMark);
            }
            if (showThreshold)
                g.FillPolygon(Brushes.Red, new[] { new Point(X(threshold) - 5, TopPx), new Point(X(threshold) + 5, TopPx), new Point(X(threshold), TopPx + HeightOfMark) });
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The nearest handle within 6 px: 0 low, 1 threshold, 2 high.
            int[] xs = { X(rangeMin), showThreshold ? X(threshold) : int.MinValue / 2, X(rangeMax) };
            dragging = -1;
            for (int i = 0; i < 3; i++)
                if (Math.Abs(e.X - xs[i]) <= 6 && (dragging < 0 || Math.Abs(e.X - xs[i]) < Math.Abs(e.X - xs[dragging])))
                    dragging = i;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging >= 0 && e.Button == MouseButtons.Left)
            {
                int v = Value(e.X);
                if (dragging == 0)
                    RangeMinimum = Math.Min(v, rangeMax);
                else if (dragging == 1)
                    ThresholdValue = v;
                else
                    RangeMaximum = Math.Max(v, rangeMin);
                RangeChanged?.Invoke(this, EventArgs.Empty);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragging = -1;
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (DisableNumericUpAndDown)
                return;
            using (Form f = new Form { Text = Name, FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(300, 132), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                string[] labels = { LabelMinBox, LabelThresholdBox, LabelMaxBox };
                int[] values = { rangeMin, threshold, rangeMax };
                NumericUpDown[] boxes = new NumericUpDown[3];
                for (int i = 0; i < 3; i++)
                {
                    f.Controls.Add(new Label { Text = labels[i], Location = new Point(8, 12 + 30 * i), AutoSize = true });
                    f.Controls.Add(boxes[i] = new NumericUpDown { Minimum = MinimumLimit, Maximum = MaximumLimit, Value = Math.Max(MinimumLimit, Math.Min(MaximumLimit, values[i])), Location = new Point(200, 8 + 30 * i), Width = 80, Enabled = i != 1 || showThreshold });
                }
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(205, 100) };
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    RangeMinimum = (int)boxes[0].Value;
                    ThresholdValue = (int)boxes[1].Value;
                    RangeMaximum = (int)boxes[2].Value;
                    RangeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
