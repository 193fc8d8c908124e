// Stand-in for dotnetCHARTING (not served here): the chart area, title and legend boxes, annotations and hit-test results.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace dotnetCHARTING.WinForms
{
    public class ChartArea
    {
        public Axis XAxis { get; set; } = new Axis();
        public Axis YAxis { get; set; } = new Axis();
        public Label Label { get; set; } = new Label();
        public Box TitleBox { get; set; } = new Box();
        public LegendBox LegendBox { get; set; } = new LegendBox();
        public Background Background { get; set; } = new Background();
        public Element DefaultElement { get; set; } = new Element();
        public Line InteriorLine { get; set; }
        public Line Line { get; set; } = new Line();
        public Shadow Shadow { get; set; }
        public DateTime StartDateOfYear { get; set; }

        // The plot rectangle of the last drawing.
        internal Rectangle Plot;

        // Corners of the plot rectangle as drawn last: top left, top right, bottom right, bottom left.
        public Point[] GetCoordinates()
        {
            return new[] { new Point(Plot.Left, Plot.Top), new Point(Plot.Right, Plot.Top), new Point(Plot.Right, Plot.Bottom), new Point(Plot.Left, Plot.Bottom) };
        }
    }

    public class Box
    {
        public Label Label { get; set; } = new Label { Font = Label.Bold };
        public TitleBoxPosition? Position { get; set; }
        public Background Background { get; set; } = new Background();
        public Line InteriorLine { get; set; }
        public Line Line { get; set; }
        public Shadow Shadow { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class LegendBox
    {
        // Null, a LegendBoxPosition or a Point in chart pixels.
        public object Position { get; set; }
        public Orientation Orientation { get; set; }
        public string Template { get; set; }
        public List<LegendEntry> ExtraEntries { get; } = new List<LegendEntry>();
        public LegendEntry DefaultEntry { get; set; } = new LegendEntry();
        public LegendEntry HeaderEntry { get; set; }
        public Label LabelStyle { get; set; } = new Label();
        public Background Background { get; set; } = new Background { Color = Color.White };
        public Line Line { get; set; } = new Line();
        public Line InteriorLine { get; set; }
        public Shadow Shadow { get; set; }
        public int Padding { get; set; } = 4;
        public bool Visible { get; set; } = true;
        public BoxCorner DefaultCorner { get; set; }
        public BoxCorner CornerTopLeft { get; set; }
        public BoxCorner CornerTopRight { get; set; }
        public BoxCorner CornerBottomLeft { get; set; }
        public BoxCorner CornerBottomRight { get; set; }

        public void ClearColors()
        {
            Background.Color = Color.Empty;
            Line.Color = Color.Empty;
        }
    }

    public class Annotation
    {
        public Point Position { get; set; }
        public Label Label { get; set; } = new Label();
        public Hotspot Hotspot { get; set; } = new Hotspot();
        public BoxCorner CornerTopLeft { get; set; }
    }

    public class HitTestInfo
    {
        // Null where nothing the chart drew lies under the point.
        public HitTestType? Type { get; internal set; }
        public object Object { get; internal set; }
    }

    public class ChartMapping
    {
        public MappingShape DefaultShape { get; } = new MappingShape();
    }

    public class MappingShape
    {
        public Background Background { get; set; }
        public Label Label { get; set; }
        public Line Line { get; set; }
        public ElementMarker Marker { get; set; }
    }
}
