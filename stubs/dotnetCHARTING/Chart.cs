// Stand-in for dotnetCHARTING (not served here): the WinForms Chart control. It keeps the series, axes, titles,
// legends and annotations the code gives it and draws them plainly with GDI+, on screen and into a Bitmap.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using dotnetCHARTING.WinForms.Templates;

namespace dotnetCHARTING.WinForms
{
    public class Chart : Control, ISupportInitialize
    {
        private readonly List<Tuple<RectangleF, HitTestType, object>> hits = new List<Tuple<RectangleF, HitTestType, object>>();

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler Load;

        public string Title { get; set; }
        public ChartType Type { get; set; }
        public ChartArea ChartArea { get; set; } = new ChartArea();
        public ChartArea VolumeArea { get; set; }
        public SeriesCollection SeriesCollection { get; } = new SeriesCollection();
        public Series DefaultSeries { get; set; } = new Series();
        public Element DefaultElement { get; set; } = new Element();
        public Axis DefaultAxis { get; set; } = new Axis();
        public Background Background { get; set; } = new Background { Color = Color.White };
        public Label NoDataLabel { get; set; } = new Label();
        public ChartMapping Mapping { get; } = new ChartMapping();
        public List<LegendBox> ExtraLegendBoxes { get; } = new List<LegendBox>();
        public List<LegendEntry> ExtraLegendEntries { get; } = new List<LegendEntry>();
        public List<Annotation> Annotations { get; } = new List<Annotation>();
        public List<ChartArea> ExtraChartAreas { get; } = new List<ChartArea>();
        public Color[] Palette { get; set; } = { Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Teal, Color.Firebrick, Color.SlateGray };
        public int Dpi { get; set; } = 96;
        /// <summary>
        /// Only kept: Render never reads Use3D or ShadingEffect, so this stub always draws flat
        /// series, where the library draws 3D and shaded elements when these are set.
        /// </summary>
        public bool Use3D { get; set; }
        public bool ShadingEffect { get; set; }
        public string Application { get; set; }
        public string ApplicationDNC { get; set; }
        public object DataGrid { get; set; }
        public string DefaultCultureName { get; set; }
        public Shadow DefaultShadow { get; set; }
        public string FileName { get; set; }
        public TimeSpan ReloadPeriod { get; set; }
        public Line SmartLabelLine { get; set; }
        public bool SmartPaletteAutoSync { get; set; }
        public DateTime StartDateOfYear { get; set; }
        public string TempDirectory { get; set; }
        /// <summary>
        /// Only kept: this stub never shows a tooltip, where the library shows this template for an
        /// element under the mouse.
        /// </summary>
        public string ToolTipTemplate { get; set; }
        public bool UseFile { get; set; }

        public Axis XAxis { get => ChartArea.XAxis; set => ChartArea.XAxis = value; }
        public Axis YAxis { get => ChartArea.YAxis; set => ChartArea.YAxis = value; }
        public Box TitleBox { get => ChartArea.TitleBox; set => ChartArea.TitleBox = value; }
        public LegendBox LegendBox { get => ChartArea.LegendBox; set => ChartArea.LegendBox = value; }
        public LegendBox DefaultLegendBox => ChartArea.LegendBox;

        protected override Size DefaultSize => new Size(600, 400);

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Load?.Invoke(this, EventArgs.Empty);
        }

        public void RefreshChart()
        {
            Invalidate();
        }

        public Bitmap GetChartBitmap()
        {
            var bmp = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
            using (var g = Graphics.FromImage(bmp))
            {
                Render(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
            return bmp;
        }

        public HitTestInfo HitTest()
        {
            Point p = PointToClient(Cursor.Position);
            return HitTest(p.X, p.Y);
        }

        public HitTestInfo HitTest(int x, int y)
        {
            var hit = hits.LastOrDefault(h => h.Item1.Contains(x, y));
            return hit == null ? new HitTestInfo() : new HitTestInfo { Type = hit.Item2, Object = hit.Item3 };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Render(e.Graphics, ClientRectangle);
            base.OnPaint(e);
        }

        private static double ToNumber(object v)
        {
            return v is DateTime d ? d.ToOADate() : Convert.ToDouble(v);
        }

        private Color Faded(Color c, int transparency)
        {
            return Color.FromArgb(255 * (100 - transparency) / 100, c);
        }

        private void Render(Graphics g, Rectangle bounds)
        {
            hits.Clear();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(Background.Color.IsEmpty ? Color.White : Background.Color);
            ChartArea area = ChartArea;
            Axis xa = area.XAxis, ya = area.YAxis;
            float top = bounds.Top + 5;

            // Title.
            if (!string.IsNullOrEmpty(Title))
            {
                Font tf = TitleBox.Label.Font;
                SizeF ts = g.MeasureString(Title, tf, bounds.Width - 10);
                var sf = new StringFormat { Alignment = TitleBox.Label.Alignment };
                g.DrawString(Title, tf, new SolidBrush(TitleBox.Label.Color), new RectangleF(bounds.Left + 5, top, bounds.Width - 10, ts.Height), sf);
                top += ts.Height + 5;
            }

            // Legend entries of the series, then the extra entries.
            var series = SeriesCollection.ToList();
            Color SeriesColor(int i) => !series[i].DefaultElement.Color.IsEmpty ? series[i].DefaultElement.Color : Palette[i % Palette.Length];
            var items = new List<Tuple<LegendEntry, Color, SeriesType?, string>>();
            for (int i = 0; i < series.Count; i++)
            {
                if (series[i].LegendEntry.Visible && DefaultSeries.LegendEntry.Visible)
                {
                    items.Add(Tuple.Create(series[i].LegendEntry, SeriesColor(i), series[i].Type ?? DefaultSeries.Type, series[i].LegendEntry.Name ?? series[i].Name));
                }
            }
            items.AddRange(ExtraLegendEntries.Select(le => Tuple.Create(le, le.Marker.Color, le.SeriesType, le.Name)));
            LegendBox lbox = area.LegendBox;
            float legendHeight = 0;
            if (lbox != null && lbox.Visible && items.Count > 0)
            {
                if (lbox.Position is Point lp)
                {
                    DrawLegend(g, lbox, items, new RectangleF(lp.X, lp.Y, bounds.Right - lp.X - 5, bounds.Height), true);
                }
                else if (lbox.Position is LegendBoxPosition pos && pos == LegendBoxPosition.Top)
                {
                    top += DrawLegend(g, lbox, items, new RectangleF(bounds.Left + 5, top, bounds.Width - 10, bounds.Height), true) + 5;
                }
                else
                {
                    legendHeight = DrawLegend(g, lbox, items, new RectangleF(bounds.Left + 5, 0, bounds.Width - 10, bounds.Height), false);
                    DrawLegend(g, lbox, items, new RectangleF(bounds.Left + 5, bounds.Bottom - legendHeight - 5, bounds.Width - 10, legendHeight), true);
                    legendHeight += 5;
                }
            }

            var plot = Rectangle.Round(RectangleF.FromLTRB(bounds.Left + 75, top + 5, bounds.Right - 20, bounds.Bottom - legendHeight - 45));
            area.Plot = plot;
            if (plot.Width < 10 || plot.Height < 10)
            {
                return;
            }
            g.FillRectangle(new SolidBrush(area.Background.Color.IsEmpty ? Color.White : area.Background.Color), plot);

            // X values: dates, numbers, or the element's place where neither is given (categories).
            var all = series.SelectMany(s => s.Elements).ToList();
            bool time = xa.Scale == WinForms.Scale.Time || all.Any(e => e.XDateTime != default(DateTime));
            bool category = !time && all.Count > 0 && all.All(e => double.IsNaN(e.XValue));
            double X(Element e, int j) => time ? e.XDateTime.ToOADate() : category ? j : e.XValue;
            if (all.Count == 0 && !string.IsNullOrEmpty(NoDataLabel.Text))
            {
                g.DrawString(NoDataLabel.Text, NoDataLabel.Font, Brushes.Black, plot, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
            }

            var xs = series.SelectMany(s => s.Elements.Select((e, j) => X(e, j))).ToList();
            var ys = all.Select(e => e.YValue).Concat(all.Select(e => e.ErrorHighValue)).Concat(all.Select(e => e.ErrorLowValue)).Where(v => !double.IsNaN(v)).ToList();
            xs.AddRange(xa.Markers.Where(m => m.IncludeInAxisScale).Select(m => ToNumber(m.Value)));
            ys.AddRange(ya.Markers.Where(m => m.IncludeInAxisScale).Select(m => ToNumber(m.Value)));
            int cats = series.Count == 0 ? 0 : series.Max(s => s.Elements.Count);
            double xmin = xa.Minimum != null ? ToNumber(xa.Minimum) : category ? -0.5 : xs.Count > 0 ? xs.Min() : 0;
            double xmax = xa.Maximum != null ? ToNumber(xa.Maximum) : category ? cats - 0.5 : xs.Count > 0 ? xs.Max() : 1;
            double ymin = ya.Minimum != null ? ToNumber(ya.Minimum) : Math.Min(0, ys.Count > 0 ? ys.Min() : 0);
            double ymax = ya.Maximum != null ? ToNumber(ya.Maximum) : ys.Count > 0 ? ys.Max() : 1;
            if (xmax <= xmin)
            {
                xmax = xmin + 1;
            }
            if (ymax <= ymin)
            {
                ymax = ymin + 1;
            }
            double ystep = Ticks.NiceStep((ymax - ymin) / 8);
            if (ya.Maximum == null)
            {
                ymax = Math.Ceiling(ymax / ystep) * ystep;
            }
            xa.Start = plot.Left; xa.Length = plot.Width; xa.Low = xmin; xa.High = xmax; xa.IsTime = time;
            ya.Start = plot.Top; ya.Length = plot.Height; ya.Low = ymin; ya.High = ymax;
            float PX(double v) => (float)(plot.Left + (v - xmin) / (xmax - xmin) * plot.Width);
            float PY(double v) => (float)(plot.Bottom - (v - ymin) / (ymax - ymin) * plot.Height);

            // Y grid and labels.
            Font font = area.Label.Font;
            var gridPen = new Pen(Color.LightGray);
            var right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
            var centre = new StringFormat { Alignment = StringAlignment.Center };
            for (double v = Math.Ceiling(ymin / ystep) * ystep; v <= ymax + ystep / 1000; v += ystep)
            {
                g.DrawLine(gridPen, plot.Left, PY(v), plot.Right, PY(v));
                g.DrawString(v.ToString("G6"), font, Brushes.Black, plot.Left - 3, PY(v), right);
            }

            // X ticks: category names, dates or numbers.
            float labelTop = plot.Bottom + 3;
            if (category)
            {
                var names = series.First(s => s.Elements.Count == cats).Elements;
                int every = Math.Max(1, (int)Math.Ceiling(cats * 40.0 / plot.Width));
                for (int j = 0; j < cats; j += every)
                {
                    g.DrawString(names[j].Name, font, Brushes.Black, PX(j), labelTop, centre);
                }
            }
            else
            {
                double xstep = xa.Interval > 0 ? xa.Interval : time ? Ticks.TimeStep((xmax - xmin) / 8) : Ticks.NiceStep((xmax - xmin) / 8);
                string fmt = xstep >= 1 ? "d" : xstep >= 1.0 / 1440 ? "MM/dd HH:mm" : "HH:mm:ss";
                for (double v = Math.Ceiling(xmin / xstep - 1e-9) * xstep; v <= xmax + xstep / 1000; v += xstep)
                {
                    if (xa.ShowGrid || time)
                    {
                        g.DrawLine(gridPen, PX(v), plot.Top, PX(v), plot.Bottom);
                    }
                    g.DrawLine(Pens.Gray, PX(v), plot.Bottom, PX(v), plot.Bottom + 3);
                    g.DrawString(time ? DateTime.FromOADate(v).ToString(fmt) : v.ToString("G6"), font, Brushes.Black, PX(v), labelTop, centre);
                }
            }
            hits.Add(Tuple.Create(new RectangleF(plot.Left, plot.Bottom, plot.Width, 20), HitTestType.XAxisLabel, (object)xa));
            g.DrawString(xa.Label.Text, xa.Label.Font, Brushes.Black, plot.Left + plot.Width / 2f, plot.Bottom + 22, centre);
            var state = g.Save();
            g.TranslateTransform(bounds.Left + 5, plot.Top + plot.Height / 2f);
            g.RotateTransform(-90);
            g.DrawString(ya.Label.Text, ya.Label.Font, Brushes.Black, 0, 0, centre);
            g.Restore(state);

            // Series, clipped to the plot.
            g.SetClip(plot);
            var barSeries = Enumerable.Range(0, series.Count).Where(i => IsBar(series[i].Type ?? DefaultSeries.Type)).ToList();
            double gap = xs.Count < 2 ? 1 : xs.Distinct().OrderBy(v => v).Zip(xs.Distinct().OrderBy(v => v).Skip(1), (a, b) => b - a).DefaultIfEmpty(1).Min();
            float slot = (float)(gap / (xmax - xmin) * plot.Width * 0.8);
            bool sideBySide = Type == ChartType.ComboSideBySide && barSeries.Count > 1;
            for (int i = 0; i < series.Count; i++)
            {
                SeriesType? type = series[i].Type ?? DefaultSeries.Type;
                var pts = series[i].Elements.Select((e, j) => new PointF(PX(X(e, j)), PY(e.YValue))).ToArray();
                for (int j = 0; j < pts.Length; j++)
                {
                    Element e = series[i].Elements[j];
                    Color c = Faded(e.Color.IsEmpty ? SeriesColor(i) : e.Color, e.Transparency != 0 ? e.Transparency : DefaultSeries.DefaultElement.Transparency);
                    RectangleF r;
                    if (IsBar(type))
                    {
                        float w = sideBySide ? slot / barSeries.Count : slot;
                        float x0 = pts[j].X - slot / 2 + (sideBySide ? barSeries.IndexOf(i) * w : 0);
                        r = RectangleF.FromLTRB(x0, Math.Min(pts[j].Y, PY(0)), x0 + Math.Max(w, 1), Math.Max(pts[j].Y, PY(0)));
                        g.FillRectangle(new SolidBrush(c), r);
                    }
                    else
                    {
                        int size = e.Marker.Size > 0 ? e.Marker.Size : DefaultElement.Marker.Size > 0 ? DefaultElement.Marker.Size : 5;
                        r = new RectangleF(pts[j].X - size / 2f, pts[j].Y - size / 2f, size, size);
                        // A bubble gets the same fixed marker size as any other marker here, where
                        // the library sizes each bubble by its element's value.
                        if (type == SeriesType.Marker || type == SeriesType.Scatter || type == SeriesType.Bubble || e.Marker.Size > 0)
                        {
                            DrawMarker(g, e.Marker.Type, c, r);
                        }
                    }
                    if (!double.IsNaN(e.ErrorHighValue))
                    {
                        g.DrawLine(new Pen(c), pts[j].X, PY(e.ErrorLowValue), pts[j].X, PY(e.ErrorHighValue));
                    }
                    if (e.ShowValue)
                    {
                        g.DrawString(e.YValue.ToString("G6"), font, Brushes.Black, pts[j].X, r.Top - font.Height, centre);
                    }
                    hits.Add(Tuple.Create(r, HitTestType.Element, (object)e));
                }
                if (!IsBar(type) && type != SeriesType.Marker && type != SeriesType.Scatter && type != SeriesType.Bubble && pts.Length > 1)
                {
                    var pen = new Pen(SeriesColor(i), 2);
                    if (type == SeriesType.AreaLine)
                    {
                        g.FillPolygon(new SolidBrush(Color.FromArgb(80, SeriesColor(i))), pts.Concat(new[] { new PointF(pts.Last().X, PY(0)), new PointF(pts[0].X, PY(0)) }).ToArray());
                    }
                    if (type == SeriesType.Spline)
                    {
                        g.DrawCurve(pen, pts, 0.3f);
                    }
                    else
                    {
                        g.DrawLines(pen, pts);
                    }
                }
            }

            // Axis markers: a line across the plot at the value, with its label.
            foreach (AxisMarker m in xa.Markers)
            {
                g.DrawLine(new Pen(m.Color, 2), PX(ToNumber(m.Value)), plot.Top, PX(ToNumber(m.Value)), plot.Bottom);
                g.DrawString(m.Label.Text, m.Label.Font, new SolidBrush(m.Color), PX(ToNumber(m.Value)) + 2, plot.Top + 2);
            }
            foreach (AxisMarker m in ya.Markers)
            {
                g.DrawLine(new Pen(m.Color, 2), plot.Left, PY(ToNumber(m.Value)), plot.Right, PY(ToNumber(m.Value)));
                g.DrawString(m.Label.Text, m.Label.Font, new SolidBrush(m.Color), plot.Left + 2, PY(ToNumber(m.Value)) - m.Label.Font.Height);
            }
            g.ResetClip();
            g.DrawRectangle(Pens.Gray, plot);

            // The chart area's own label, in the plot's top right corner.
            if (!string.IsNullOrEmpty(area.Label.Text))
            {
                SizeF ls = g.MeasureString(area.Label.Text, area.Label.Font);
                var lr = new RectangleF(plot.Right - ls.Width - 6, plot.Top + 4, ls.Width + 2, ls.Height);
                g.FillRectangle(new SolidBrush(Color.FromArgb(200, Color.White)), lr);
                g.DrawString(area.Label.Text, area.Label.Font, new SolidBrush(area.Label.Color), lr.Location);
            }

            foreach (LegendBox box in ExtraLegendBoxes)
            {
                var extra = box.ExtraEntries.Select(le => Tuple.Create(le, le.Marker.Color, le.SeriesType, le.Name)).ToList();
                Point at = box.Position is Point p ? p : new Point(plot.Left, plot.Bottom + 40);
                DrawLegend(g, box, extra, new RectangleF(at.X, at.Y, bounds.Right - at.X - 5, bounds.Height), true);
            }
            foreach (Annotation a in Annotations)
            {
                SizeF s = g.MeasureString(a.Label.Text, a.Label.Font);
                var r = new RectangleF(a.Position, s + new SizeF(6, 4));
                g.FillRectangle(Brushes.LightYellow, r);
                g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                g.DrawString(a.Label.Text, a.Label.Font, Brushes.Black, r.X + 3, r.Y + 2);
                hits.Add(Tuple.Create(r, HitTestType.Annotation, (object)a));
            }
        }

        private static bool IsBar(SeriesType? type)
        {
            // A StackedBar or Cylinder1D series is drawn as a flat rectangle from zero, so stacked
            // series overlap or sit side by side instead of stacking as in the library, and
            // cylinders are not drawn as cylinders.
            return type == null || type == SeriesType.StackedBar || type == SeriesType.Cylinder1D || type == SeriesType.Pareto;
        }

        private static void DrawMarker(Graphics g, ElementMarkerType type, Color c, RectangleF r)
        {
            if (type == ElementMarkerType.Cube)
            {
                g.FillRectangle(new SolidBrush(c), r);
            }
            else if (type == ElementMarkerType.Asterix)
            {
                var pen = new Pen(c);
                g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
                g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
                g.DrawLine(pen, r.Left + r.Width / 2, r.Top, r.Left + r.Width / 2, r.Bottom);
            }
            else
            {
                g.FillEllipse(new SolidBrush(c), r);
            }
        }

        // Lays the entries out left to right within the area, wrapping as needed; draws them when told to.
        // Returns the height used.
        private float DrawLegend(Graphics g, LegendBox box, List<Tuple<LegendEntry, Color, SeriesType?, string>> items, RectangleF area, bool draw)
        {
            Font font = box.LabelStyle.Font;
            float x = area.Left + box.Padding, y = area.Top + box.Padding, rowHeight = 0, width = 0;
            var placed = new List<Tuple<RectangleF, int>>();
            for (int i = 0; i < items.Count; i++)
            {
                SizeF s = g.MeasureString(LegendTemplate.Expand(box.Template, items[i].Item4, items[i].Item1.Value), font) + new SizeF(18, 0);
                if (x > area.Left + box.Padding && x + s.Width > area.Right - box.Padding)
                {
                    x = area.Left + box.Padding;
                    y += rowHeight + 2;
                    rowHeight = 0;
                }
                placed.Add(Tuple.Create(new RectangleF(x, y, s.Width, s.Height), i));
                x += s.Width + 10;
                width = Math.Max(width, x - area.Left);
                rowHeight = Math.Max(rowHeight, s.Height);
            }
            float height = y + rowHeight + box.Padding - area.Top;
            if (draw)
            {
                var frame = new RectangleF(area.Left, area.Top, width, height);
                if (!box.Background.Color.IsEmpty)
                {
                    g.FillRectangle(new SolidBrush(box.Background.Color), frame);
                }
                if (!box.Line.Color.IsEmpty)
                {
                    g.DrawRectangle(new Pen(box.Line.Color), frame.X, frame.Y, frame.Width, frame.Height);
                }
                foreach (var p in placed)
                {
                    var item = items[p.Item2];
                    Color c = item.Item2.IsEmpty ? item.Item1.Background.Color : item.Item2;
                    var icon = new RectangleF(p.Item1.X, p.Item1.Y + p.Item1.Height / 2 - 5, 10, 10);
                    if (item.Item3 == SeriesType.Line || item.Item3 == SeriesType.Spline)
                    {
                        g.DrawLine(new Pen(c, 2), icon.Left, icon.Top + 5, icon.Right, icon.Top + 5);
                    }
                    else
                    {
                        DrawMarker(g, item.Item3 == SeriesType.Bubble ? ElementMarkerType.Circle : ElementMarkerType.Cube, c, icon);
                    }
                    g.DrawString(LegendTemplate.Expand(box.Template, item.Item4, item.Item1.Value), font, new SolidBrush(box.LabelStyle.Color), p.Item1.X + 16, p.Item1.Y);
                }
            }
            return height;
        }
    }
}
