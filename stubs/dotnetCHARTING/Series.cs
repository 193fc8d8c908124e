// Stand-in for dotnetCHARTING (not served here): series, their elements and legend entries, kept for drawing.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;

namespace dotnetCHARTING.WinForms
{
    public class SeriesCollection : List<Series>
    {
        public void Add(SeriesCollection series)
        {
            AddRange(series);
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public SeriesType? Type { get; set; }
        public List<Element> Elements { get; } = new List<Element>();
        public Element DefaultElement { get; set; } = new Element();
        public LegendEntry LegendEntry { get; set; } = new LegendEntry();
        /// <summary>
        /// Only kept: the stub scales every series on the chart area's axes, where the library
        /// draws a series given its own axis against that axis.
        /// </summary>
        public Axis XAxis { get; set; }
    }

    public class Element
    {
        public string Name { get; set; }
        public double XValue { get; set; } = double.NaN;
        public double YValue { get; set; }
        public DateTime XDateTime { get; set; }
        public Color Color { get; set; } = Color.Empty;
        public int Transparency { get; set; }
        public bool ShowValue { get; set; }
        public double ErrorHighValue { get; set; } = double.NaN;
        public double ErrorLowValue { get; set; } = double.NaN;
        public ElementMarker Marker { get; set; } = new ElementMarker();
        public CustomAttributeList CustomAttributes { get; } = new CustomAttributeList();
        public SubValue DefaultSubValue { get; set; }
        public Hotspot Hotspot { get; set; } = new Hotspot();
        public LegendEntry LegendEntry { get; set; }
        public SmartLabel SmartLabel { get; set; }
        public AxisTick XAxisTick { get; set; }
        public AxisTick YAxisTick { get; set; }
    }

    // Named attributes of an element; names match without regard to case.
    public class CustomAttributeList : ListDictionary
    {
        public CustomAttributeList() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        public void Add(string name)
        {
            this[name] = null;
        }
    }

    public class SubValue
    {
        public Line Line { get; set; }
    }

    public class ElementMarker
    {
        public ElementMarkerType Type { get; set; } = ElementMarkerType.Circle;
        public int Size { get; set; }
        public Color Color { get; set; } = Color.Empty;
    }

    public class LegendEntry
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool Visible { get; set; } = true;
        public int SortOrder { get; set; }
        public SeriesType? SeriesType { get; set; }
        public Background Background { get; set; } = new Background();
        public Line DividerLine { get; set; }
        public Hotspot Hotspot { get; set; } = new Hotspot();
        public Label LabelStyle { get; set; } = new Label();
        public ElementMarker Marker { get; set; } = new ElementMarker();
    }
}
