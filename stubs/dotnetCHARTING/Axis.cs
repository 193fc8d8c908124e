// Stand-in for dotnetCHARTING (not served here): axes, ticks and axis markers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace dotnetCHARTING.WinForms
{
    public class Axis
    {
        public Label Label { get; set; } = new Label();
        public object Minimum { get; set; }
        public object Maximum { get; set; }
        public double Interval { get; set; }
        public double MinorInterval { get; set; }
        public int MinorTicksPerInterval { get; set; }
        public bool ShowGrid { get; set; }
        public bool SmartMinorTicks { get; set; }
        public Scale? Scale { get; set; }
        public TimeInterval? TimeInterval { get; set; }
        public TimeScaleLabelMode TimeScaleLabels { get; } = new TimeScaleLabelMode();
        public List<AxisMarker> Markers { get; } = new List<AxisMarker>();
        public Calculation CombinedElementsCalculation { get; set; }
        public AxisTick DefaultTick { get; set; }
        public AxisTick DefaultMinorTick { get; set; }
        public AxisTick ZeroTick { get; set; }
        public AxisMarker LabelMarker { get; set; }
        public double LogarithmicBase { get; set; }
        public string OverlappingCircularLabelSeparator { get; set; }
        public RadarMode RadarMode { get; set; }
        public ScaleBreakStyle ScaleBreakStyle { get; set; }
        public ScaleRange ScaleRange { get; set; }
        public float TickLabelAngle { get; set; }
        public Line TickLabelSeparatorLine { get; set; }

        // Set by the last drawing: the pixel span and the values at its ends.
        internal float Start, Length;
        internal double Low, High;
        internal bool IsTime;

        // Value under pixel x of a "x,y" position, as drawn last; null outside the axis.
        public object GetValueAtX(string position)
        {
            float x = float.Parse(position.Split(',')[0], CultureInfo.InvariantCulture);
            if (Length <= 0 || x < Start || x > Start + Length)
            {
                return null;
            }
            double v = Low + (x - Start) / Length * (High - Low);
            return IsTime ? (object)DateTime.FromOADate(v) : v;
        }
    }

    public class TimeScaleLabelMode
    {
        public List<TimeInterval> RangeIntervals { get; } = new List<TimeInterval>();
        public string MonthFormatString { get; set; }
    }

    public class ScaleRange
    {
        public double ValueLow { get; set; }
    }

    public class AxisTick
    {
        public AxisTick()
        {
        }

        public AxisTick(string text) : this(new Label(text))
        {
        }

        public AxisTick(Label label)
        {
            Label = label;
        }

        public Label Label { get; set; }
        public Line GridLine { get; set; }
        public Line Line { get; set; }
        public double Value { get; set; }
        public double ValueHigh { get; set; }
        public double ValueLow { get; set; }
    }

    public class AxisMarker
    {
        public AxisMarker(string name, Color color, object value)
        {
            LegendEntry.Name = name;
            Color = color;
            Value = value;
        }

        public Color Color { get; set; }
        public object Value { get; set; }
        public bool IncludeInAxisScale { get; set; }
        public Label Label { get; set; } = new Label();
        public AxisTick Tick { get; set; }
        public LegendEntry LegendEntry { get; set; } = new LegendEntry();
    }
}
