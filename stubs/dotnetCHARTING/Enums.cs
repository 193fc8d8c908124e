// Stand-in for dotnetCHARTING (not served here): the enumerations the project names.
namespace dotnetCHARTING.WinForms
{
    public enum SeriesType { AreaLine, Bubble, Cylinder1D, Line, Marker, Pareto, Scatter, Spline, StackedBar }
    /// <summary>
    /// Only the two chart types the project uses are listed; the library's ChartType has more, such
    /// as Pie.
    /// </summary>
    public enum ChartType { Combo, ComboSideBySide }
    public enum ElementMarkerType { Asterix, Circle, Cube, SmallCircle }
    public enum TimeInterval { Second, Minute, Hour, Day, Month }
    public enum TitleBoxPosition { Full, FullTop, Inside, LeftTop }
    public enum LegendBoxPosition { BottomCenter, BottomMiddle, Top }
    public enum BoxCorner { Cut, Round, Square }
    public enum Calculation { Overlap, Sum }
    public enum RadarMode { Circular, None, Spider }
    public enum ScaleBreakStyle { Gap, SplitLine, ZigZag }
    public enum HitTestType { Annotation, Element, XAxisLabel }
    public enum Orientation { Horizontal, HorizontalRight }
    public enum Scale { Normal, Time }
}
