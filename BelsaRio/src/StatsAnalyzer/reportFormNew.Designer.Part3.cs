namespace BelsaRio.StatsAnalyzer {
    public partial class reportFormNew : System.Windows.Forms.Form {
        private void InitializeComponentPart3() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(reportFormNew));
            dotnetCHARTING.WinForms.ChartArea chartArea4 = new dotnetCHARTING.WinForms.ChartArea();
            dotnetCHARTING.WinForms.Background background4 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Element element4 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue4 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line22 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot4 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry4 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background5 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line23 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot5 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line24 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label23 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot6 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation4 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendBox legendBox2 = new dotnetCHARTING.WinForms.LegendBox();
            dotnetCHARTING.WinForms.Background background6 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.LegendEntry legendEntry5 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background7 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line25 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot7 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Label label24 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot8 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation5 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendEntry legendEntry6 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background8 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line26 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot9 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line27 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line28 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow4 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Line line29 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow5 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box4 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background9 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line30 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label25 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot10 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation6 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line31 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow6 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Axis axis7 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick8 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line32 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line33 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick9 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line34 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line35 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange5 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line36 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick10 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line37 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line38 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Axis axis8 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick11 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line39 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line40 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick12 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line41 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line42 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange6 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line43 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick13 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line44 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line45 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Axis axis9 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick14 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line46 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line47 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange7 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line48 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick15 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line49 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line50 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Element element5 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue5 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line51 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot11 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry7 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background10 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line52 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot12 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.SmartLabel smartLabel3 = new dotnetCHARTING.WinForms.SmartLabel();
            dotnetCHARTING.WinForms.Hotspot hotspot13 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line53 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Truncation truncation7 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Shadow shadow7 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Background background11 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Label label26 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot14 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation8 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line54 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ElementMarker elementMarker5 = new dotnetCHARTING.WinForms.ElementMarker();
            dotnetCHARTING.WinForms.Hotspot hotspot15 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation9 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.ChartArea chartArea5 = new dotnetCHARTING.WinForms.ChartArea();
            dotnetCHARTING.WinForms.Background background12 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Element element6 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue6 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line55 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot16 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry8 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background13 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line56 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot17 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line57 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label27 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot18 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation10 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line58 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow8 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box5 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background14 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line59 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label28 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot19 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation11 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line60 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow9 = new dotnetCHARTING.WinForms.Shadow();
            background4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(235)))), ((int)(((byte)(238)))));
            chartArea4.Background = background4;
            line22.Color = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(28)))), ((int)(((byte)(59)))));
            line22.Length = 4;
            subValue4.Line = line22;
            element4.DefaultSubValue = subValue4;
            element4.Hotspot = hotspot4;
            legendEntry4.Background = background5;
            line23.Color = System.Drawing.Color.Empty;
            legendEntry4.DividerLine = line23;
            legendEntry4.Hotspot = hotspot5;
            element4.LegendEntry = legendEntry4;
            element4.XAxisTick = null;
            element4.YAxisTick = null;
            chartArea4.DefaultElement = element4;
            line24.Color = System.Drawing.Color.LightGray;
            chartArea4.InteriorLine = line24;
            label23.Font = new System.Drawing.Font("Tahoma", 8F);
            label23.Hotspot = hotspot6;
            label23.Truncation = truncation4;
            chartArea4.Label = label23;
            background6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(219)))));
            legendBox2.Background = background6;
            legendBox2.CornerBottomRight = dotnetCHARTING.WinForms.BoxCorner.Cut;
            legendEntry5.Background = background7;
            line25.Color = System.Drawing.Color.Empty;
            legendEntry5.DividerLine = line25;
            legendEntry5.Hotspot = hotspot7;
            label24.Hotspot = hotspot8;
            label24.Truncation = truncation5;
            legendEntry5.LabelStyle = label24;
            legendBox2.DefaultEntry = legendEntry5;
            legendEntry6.Background = background8;
            line26.Color = System.Drawing.Color.Gray;
            legendEntry6.DividerLine = line26;
            legendEntry6.Hotspot = hotspot9;
            legendEntry6.Name = "Name";
            legendEntry6.SortOrder = -1;
            legendEntry6.Value = "Value";
            legendEntry6.Visible = false;
            legendBox2.HeaderEntry = legendEntry6;
            line27.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            legendBox2.InteriorLine = line27;
            legendBox2.LabelStyle = label24;
            line28.Color = System.Drawing.Color.Gray;
            legendBox2.Line = line28;
            legendBox2.Padding = 4;
            legendBox2.Position = dotnetCHARTING.WinForms.LegendBoxPosition.Top;
            legendBox2.Shadow = shadow4;
            legendBox2.Visible = true;
            chartArea4.LegendBox = legendBox2;
            line29.Color = System.Drawing.Color.Gray;
            chartArea4.Line = line29;
            chartArea4.Shadow = shadow5;
            chartArea4.StartDateOfYear = new System.DateTime(((long)(0)));
            background9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(219)))));
            box4.Background = background9;
            line30.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            box4.InteriorLine = line30;
            label25.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(45)))), ((int)(((byte)(38)))));
            label25.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            label25.Hotspot = hotspot10;
            label25.Truncation = truncation6;
            box4.Label = label25;
            line31.Color = System.Drawing.Color.Gray;
            box4.Line = line31;
            box4.Position = null;
            box4.Shadow = shadow6;
            box4.Visible = true;
            chartArea4.TitleBox = box4;
            axis7.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Sum;
            line32.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            line32.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            axisTick8.GridLine = line32;
            line33.Color = System.Drawing.Color.Gray;
            line33.Length = 2;
            axisTick8.Line = line33;
            axisTick8.ValueLow = double.NaN;
            axis7.DefaultMinorTick = axisTick8;
            line34.Color = System.Drawing.Color.LightGray;
            axisTick9.GridLine = line34;
            line35.Length = 3;
            axisTick9.Line = line35;
            axisTick9.ValueLow = double.NaN;
            axis7.DefaultTick = axisTick9;
            axis7.LabelMarker = null;
            axis7.LogarithmicBase = 10D;
            axis7.OverlappingCircularLabelSeparator = " & ";
            axis7.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis7.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange5.ValueLow = double.NaN;
            axis7.ScaleRange = scaleRange5;
            axis7.TickLabelAngle = 45F;
            axis7.TickLabelSeparatorLine = line36;
            line37.Color = System.Drawing.Color.Red;
            axisTick10.GridLine = line37;
            line38.Length = 3;
            axisTick10.Line = line38;
            axisTick10.ValueLow = double.NaN;
            axis7.ZeroTick = axisTick10;
            chartArea4.XAxis = axis7;
            axis8.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Sum;
            line39.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            line39.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            axisTick11.GridLine = line39;
            line40.Color = System.Drawing.Color.Gray;
            line40.Length = 2;
            axisTick11.Line = line40;
            axisTick11.ValueLow = double.NaN;
            axis8.DefaultMinorTick = axisTick11;
            line41.Color = System.Drawing.Color.LightGray;
            axisTick12.GridLine = line41;
            line42.Length = 3;
            axisTick12.Line = line42;
            axisTick12.ValueLow = double.NaN;
            axis8.DefaultTick = axisTick12;
            axis8.LabelMarker = null;
            axis8.LogarithmicBase = 10D;
            axis8.OverlappingCircularLabelSeparator = " & ";
            axis8.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis8.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange6.ValueLow = double.NaN;
            axis8.ScaleRange = scaleRange6;
            axis8.TickLabelAngle = 45F;
            axis8.TickLabelSeparatorLine = line43;
            line44.Color = System.Drawing.Color.Red;
            axisTick13.GridLine = line44;
            line45.Length = 3;
            axisTick13.Line = line45;
            axisTick13.Value = 0D;
            axisTick13.ValueHigh = 0D;
            axisTick13.ValueLow = 0D;
            axis8.ZeroTick = axisTick13;
            chartArea4.YAxis = axis8;
            incomingChartDailyVols.ChartArea = chartArea4;
            incomingChartDailyVols.DataGrid = null;
            axis9.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Sum;
            line46.Color = System.Drawing.Color.LightGray;
            axisTick14.GridLine = line46;
            line47.Length = 3;
            axisTick14.Line = line47;
            axisTick14.ValueLow = double.NaN;
            axis9.DefaultTick = axisTick14;
            axis9.LabelMarker = null;
            axis9.LogarithmicBase = 10D;
            axis9.OverlappingCircularLabelSeparator = " & ";
            axis9.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis9.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange7.ValueLow = double.NaN;
            axis9.ScaleRange = scaleRange7;
            axis9.TickLabelAngle = 45F;
            axis9.TickLabelSeparatorLine = line48;
            line49.Color = System.Drawing.Color.Red;
            axisTick15.GridLine = line49;
            line50.Length = 3;
            axisTick15.Line = line50;
            axisTick15.ValueLow = double.NaN;
            axis9.ZeroTick = axisTick15;
            incomingChartDailyVols.DefaultAxis = axis9;
            incomingChartDailyVols.DefaultCultureName = "";
            line51.Color = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(28)))), ((int)(((byte)(59)))));
            line51.Length = 4;
            subValue5.Line = line51;
            element5.DefaultSubValue = subValue5;
            element5.Hotspot = hotspot11;
            legendEntry7.Background = background10;
            line52.Color = System.Drawing.Color.Empty;
            legendEntry7.DividerLine = line52;
            legendEntry7.Hotspot = hotspot12;
            element5.LegendEntry = legendEntry7;
            smartLabel3.Color = System.Drawing.Color.Empty;
            smartLabel3.Hotspot = hotspot13;
            line53.Color = System.Drawing.Color.Transparent;
            smartLabel3.Line = line53;
            smartLabel3.Truncation = truncation7;
            element5.SmartLabel = smartLabel3;
            element5.XAxisTick = null;
            element5.YAxisTick = null;
            incomingChartDailyVols.DefaultElement = element5;
            incomingChartDailyVols.DefaultShadow = shadow7;
            // 
            // incomingChartDailyVols
            // 
            resources.ApplyResources(this.incomingChartDailyVols, "incomingChartDailyVols");
            this.incomingChartDailyVols.Mapping.DefaultShape.Background = background11;
            label26.Hotspot = hotspot14;
            label26.Truncation = truncation8;
            this.incomingChartDailyVols.Mapping.DefaultShape.Label = label26;
            this.incomingChartDailyVols.Mapping.DefaultShape.Line = line54;
            this.incomingChartDailyVols.Mapping.DefaultShape.Marker = elementMarker5;
            this.incomingChartDailyVols.Name = "incomingChartDailyVols";
            this.incomingChartDailyVols.NoDataLabel.Hotspot = hotspot15;
            this.incomingChartDailyVols.NoDataLabel.Text = "No Data";
            this.incomingChartDailyVols.NoDataLabel.Truncation = truncation9;
            this.incomingChartDailyVols.Palette = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(154)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(48)))), ((int)(((byte)(99))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(206))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(0)))), ((int)(((byte)(99))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(130)))), ((int)(((byte)(132))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(101)))), ((int)(((byte)(206))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(207)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(132))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(0)))), ((int)(((byte)(132))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(132))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(207)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(255)))), ((int)(((byte)(206))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(156))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(207)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(154)))), ((int)(((byte)(206))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(154)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(156))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(101)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(207)))), ((int)(((byte)(206))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(207)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(154)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(101)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(101)))), ((int)(((byte)(156))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(150)))), ((int)(((byte)(148))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(48)))), ((int)(((byte)(99))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(154)))), ((int)(((byte)(99))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(48)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(48)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(48)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(48)))), ((int)(((byte)(99))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(48)))), ((int)(((byte)(156))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(48)))), ((int)(((byte)(49))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(132))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(0))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(0)))), ((int)(((byte)(132))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(132))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(195)))), ((int)(((byte)(198))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))))};
            this.incomingChartDailyVols.SmartLabelLine = line53;
            this.incomingChartDailyVols.SmartPaletteAutoSync = false;
            this.incomingChartDailyVols.StartDateOfYear = new System.DateTime(((long)(0)));
            this.incomingChartDailyVols.TempDirectory = "C:\\Documents and Settings\\demo\\Local Settings\\Temp\\";
            this.incomingChartDailyVols.ToolTipTemplate = "";
            background14.Color = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(235)))), ((int)(((byte)(238)))));
            chartArea5.Background = background14;
            line55.Length = 4;
            subValue6.Line = line55;
            element6.DefaultSubValue = subValue6;
            element6.Hotspot = hotspot16;
            legendEntry8.Background = background13;
            line56.Color = System.Drawing.Color.Empty;
            legendEntry8.DividerLine = line56;
            legendEntry8.Hotspot = hotspot17;
            element6.LegendEntry = legendEntry8;
            element6.XAxisTick = null;
            element6.YAxisTick = null;
            chartArea5.DefaultElement = element6;
            line57.Color = System.Drawing.Color.LightGray;
            chartArea5.InteriorLine = line57;
            label27.Font = new System.Drawing.Font("Tahoma", 8F);
            label27.Hotspot = hotspot18;
            label27.Truncation = truncation10;
            chartArea5.Label = label27;
            chartArea5.LegendBox = null;
            line58.Color = System.Drawing.Color.Gray;
            chartArea5.Line = line58;
            chartArea5.Shadow = shadow8;
            chartArea5.StartDateOfYear = new System.DateTime(((long)(0)));
            background12.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(219)))));
            box5.Background = background12;
            line59.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            box5.InteriorLine = line59;
            label28.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(45)))), ((int)(((byte)(38)))));
            label28.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            label28.Hotspot = hotspot19;
            label28.Truncation = truncation11;
            box5.Label = label28;
            line60.Color = System.Drawing.Color.Gray;
            box5.Line = line60;
            box5.Position = null;
            box5.Shadow = shadow9;
            box5.Visible = true;
            chartArea5.TitleBox = box5;
            chartArea5.XAxis = axis7;
            this.incomingChartDailyVols.VolumeArea = chartArea5;
            // 
            // splitContainer5
            // 
            resources.ApplyResources(this.splitContainer5, "splitContainer5");
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.groupBox4);
            this.splitContainer5.Panel1.Controls.Add(this.label7);
            this.splitContainer5.Panel1.Controls.Add(this.label8);
            this.splitContainer5.Panel1.Controls.Add(this.label9);
            this.splitContainer5.Panel1.Controls.Add(this.label10);
            this.splitContainer5.Panel1.Controls.Add(this.label11);
            this.splitContainer5.Panel1.Controls.Add(this.listBox2);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.dataGridView2);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButton3);
            this.groupBox4.Controls.Add(this.radioButton4);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.TabStop = true;
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // listBox2
            // 
            resources.ApplyResources(this.listBox2, "listBox2");
            this.listBox2.FormattingEnabled = true;
            this.listBox2.Name = "listBox2";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToOrderColumns = true;
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewTextBoxColumn24,
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn27,
            this.dataGridViewTextBoxColumn28,
            this.dataGridViewTextBoxColumn29,
            this.dataGridViewTextBoxColumn30,
            this.dataGridViewTextBoxColumn31});
            resources.ApplyResources(this.dataGridView2, "dataGridView2");
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn21, "dataGridViewTextBoxColumn21");
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn22
            // 
            this.dataGridViewTextBoxColumn22.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn22, "dataGridViewTextBoxColumn22");
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn23, "dataGridViewTextBoxColumn23");
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn24, "dataGridViewTextBoxColumn24");
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn25, "dataGridViewTextBoxColumn25");
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn26
            // 
            this.dataGridViewTextBoxColumn26.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn26, "dataGridViewTextBoxColumn26");
            this.dataGridViewTextBoxColumn26.Name = "dataGridViewTextBoxColumn26";
            this.dataGridViewTextBoxColumn26.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn27, "dataGridViewTextBoxColumn27");
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn28
            // 
            this.dataGridViewTextBoxColumn28.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn28, "dataGridViewTextBoxColumn28");
            this.dataGridViewTextBoxColumn28.Name = "dataGridViewTextBoxColumn28";
            this.dataGridViewTextBoxColumn28.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn29
            // 
            this.dataGridViewTextBoxColumn29.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn29, "dataGridViewTextBoxColumn29");
            this.dataGridViewTextBoxColumn29.Name = "dataGridViewTextBoxColumn29";
            this.dataGridViewTextBoxColumn29.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn30
            // 
            this.dataGridViewTextBoxColumn30.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn30, "dataGridViewTextBoxColumn30");
            this.dataGridViewTextBoxColumn30.Name = "dataGridViewTextBoxColumn30";
            this.dataGridViewTextBoxColumn30.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn31
            // 
            this.dataGridViewTextBoxColumn31.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn31, "dataGridViewTextBoxColumn31");
            this.dataGridViewTextBoxColumn31.Name = "dataGridViewTextBoxColumn31";
            this.dataGridViewTextBoxColumn31.ReadOnly = true;
            // 
            // splitContainer4
            // 
            resources.ApplyResources(this.splitContainer4, "splitContainer4");
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.directionsXtraTabControl);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer13);
            // 
            // directionsXtraTabControl
            // 
            resources.ApplyResources(this.directionsXtraTabControl, "directionsXtraTabControl");
            this.directionsXtraTabControl.Name = "directionsXtraTabControl";
            this.directionsXtraTabControl.SelectedTabPage = this.incomingTabPage;
            this.directionsXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.incomingTabPage,
            this.outgoingTabPage});
            // 
            // incomingTabPage
            // 
            this.incomingTabPage.Controls.Add(this.incomingTabControl);
            this.incomingTabPage.Name = "incomingTabPage";
            resources.ApplyResources(this.incomingTabPage, "incomingTabPage");
            // 
            // incomingTabControl
            // 
            resources.ApplyResources(this.incomingTabControl, "incomingTabControl");
            this.incomingTabControl.Name = "incomingTabControl";
            this.incomingTabControl.SelectedTabPage = this.incomingMonthlyGridTabPage;
            this.incomingTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.incomingAnalysisReportTabPage,
            this.incomingMonthlyGridTabPage,
            this.incomingWeeklyGridTabPage,
            this.incomingTabChartAvgDaily,
            this.incomingTabChartWeeklyVols,
            this.incomingTabChartDailyVols});
            this.incomingTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // incomingMonthlyGridTabPage
            // 
            this.incomingMonthlyGridTabPage.Controls.Add(this.splitContainer2);
            this.incomingMonthlyGridTabPage.Name = "incomingMonthlyGridTabPage";
            resources.ApplyResources(this.incomingMonthlyGridTabPage, "incomingMonthlyGridTabPage");
            // 
            // incomingAnalysisReportTabPage
            // 
            this.incomingAnalysisReportTabPage.Controls.Add(this.incomingRichTextBox);
            this.incomingAnalysisReportTabPage.Name = "incomingAnalysisReportTabPage";
            resources.ApplyResources(this.incomingAnalysisReportTabPage, "incomingAnalysisReportTabPage");
            // 
            // incomingRichTextBox
            // 
            this.incomingRichTextBox.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.incomingRichTextBox, "incomingRichTextBox");
            this.incomingRichTextBox.HiglightColor = Khendys.Controls.RtfColor.White;
            this.incomingRichTextBox.Name = "incomingRichTextBox";
            this.incomingRichTextBox.ReadOnly = true;
            this.incomingRichTextBox.TextColor = Khendys.Controls.RtfColor.Black;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // incomingWeeklyGridTabPage
            // 
            this.incomingWeeklyGridTabPage.Controls.Add(this.splitContainer1);
            this.incomingWeeklyGridTabPage.Name = "incomingWeeklyGridTabPage";
            resources.ApplyResources(this.incomingWeeklyGridTabPage, "incomingWeeklyGridTabPage");
            // 
            // incomingTabChartAvgDaily
            // 
            this.incomingTabChartAvgDaily.Controls.Add(this.splitContainer3);
            this.incomingTabChartAvgDaily.Name = "incomingTabChartAvgDaily";
            resources.ApplyResources(this.incomingTabChartAvgDaily, "incomingTabChartAvgDaily");
            // 
            // incomingTabChartWeeklyVols
            // 
            this.incomingTabChartWeeklyVols.Controls.Add(this.splitContainer7);
            this.incomingTabChartWeeklyVols.Name = "incomingTabChartWeeklyVols";
            resources.ApplyResources(this.incomingTabChartWeeklyVols, "incomingTabChartWeeklyVols");
            // 
            // incomingTabChartDailyVols
            // 
            this.incomingTabChartDailyVols.Controls.Add(this.splitContainer12);
            this.incomingTabChartDailyVols.Name = "incomingTabChartDailyVols";
            resources.ApplyResources(this.incomingTabChartDailyVols, "incomingTabChartDailyVols");
            // 
            // outgoingTabPage
            // 
            this.outgoingTabPage.Controls.Add(this.outgoingTabControl);
            this.outgoingTabPage.Name = "outgoingTabPage";
            resources.ApplyResources(this.outgoingTabPage, "outgoingTabPage");
            // 
            // outgoingTabControl
            // 
            resources.ApplyResources(this.outgoingTabControl, "outgoingTabControl");
            this.outgoingTabControl.Name = "outgoingTabControl";
            this.outgoingTabControl.SelectedTabPage = this.outgoingMonthlyGridTabPage;
            this.outgoingTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.outgoingAnalysisReportTabPage,
            this.outgoingMonthlyGridTabPage,
            this.outgoingWeeklyGridTabPage,
            this.outgoingTabChartAvgDaily,
            this.outgoingTabChartDailyVols,
            this.outgoingTabChartWeeklyVols});
            // 
            // outgoingMonthlyGridTabPage
            // 
            this.outgoingMonthlyGridTabPage.Controls.Add(this.splitContainer6);
            this.outgoingMonthlyGridTabPage.Name = "outgoingMonthlyGridTabPage";
            resources.ApplyResources(this.outgoingMonthlyGridTabPage, "outgoingMonthlyGridTabPage");
            // 
            // splitContainer6
            // 
            resources.ApplyResources(this.splitContainer6, "splitContainer6");
            this.splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.Controls.Add(this.labelOutboundProjectNotesMonthly);
            this.splitContainer6.Panel1.Controls.Add(this.label58);
            this.splitContainer6.Panel1.Controls.Add(this.labelOutboundProjectMonthly);
            this.splitContainer6.Panel1.Controls.Add(this.label12);
            this.splitContainer6.Panel1.Controls.Add(this.labelOutboundLocationMonthly);
            this.splitContainer6.Panel1.Controls.Add(this.label23);
            this.splitContainer6.Panel1.Controls.Add(this.label24);
            this.splitContainer6.Panel1.Controls.Add(this.outgoingListBoxSelectMonth);
            this.splitContainer6.Panel1.Controls.Add(this.groupBox5);
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.Controls.Add(this.outgoingDataGridMonthlyAvgs);
            // 
            // labelOutboundProjectNotesMonthly
            // 
            resources.ApplyResources(this.labelOutboundProjectNotesMonthly, "labelOutboundProjectNotesMonthly");
            this.labelOutboundProjectNotesMonthly.Name = "labelOutboundProjectNotesMonthly";
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // labelOutboundProjectMonthly
            // 
            resources.ApplyResources(this.labelOutboundProjectMonthly, "labelOutboundProjectMonthly");
            this.labelOutboundProjectMonthly.Name = "labelOutboundProjectMonthly";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // labelOutboundLocationMonthly
            // 
            resources.ApplyResources(this.labelOutboundLocationMonthly, "labelOutboundLocationMonthly");
            this.labelOutboundLocationMonthly.Name = "labelOutboundLocationMonthly";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // outgoingListBoxSelectMonth
            // 
            this.outgoingListBoxSelectMonth.FormattingEnabled = true;
            resources.ApplyResources(this.outgoingListBoxSelectMonth, "outgoingListBoxSelectMonth");
            this.outgoingListBoxSelectMonth.Name = "outgoingListBoxSelectMonth";
            this.outgoingListBoxSelectMonth.SelectedIndexChanged += new System.EventHandler(this.outgoingListBoxSelectMonth_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.outgoingRadioMonthShow85spd);
            this.groupBox5.Controls.Add(this.outgoingRadioButtonMonthShowSpeeds);
            this.groupBox5.Controls.Add(this.outgoingRadioButtonMonthShowCounts);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // outgoingRadioMonthShow85spd
            // 
            resources.ApplyResources(this.outgoingRadioMonthShow85spd, "outgoingRadioMonthShow85spd");
            this.outgoingRadioMonthShow85spd.Name = "outgoingRadioMonthShow85spd";
            this.outgoingRadioMonthShow85spd.TabStop = true;
            this.outgoingRadioMonthShow85spd.UseVisualStyleBackColor = true;
            this.outgoingRadioMonthShow85spd.CheckedChanged += new System.EventHandler(this.outgoingRadioMonthShow85spd_CheckedChanged);
            // 
            // outgoingRadioButtonMonthShowSpeeds
            // 
            resources.ApplyResources(this.outgoingRadioButtonMonthShowSpeeds, "outgoingRadioButtonMonthShowSpeeds");
            this.outgoingRadioButtonMonthShowSpeeds.Name = "outgoingRadioButtonMonthShowSpeeds";
            this.outgoingRadioButtonMonthShowSpeeds.UseVisualStyleBackColor = true;
            this.outgoingRadioButtonMonthShowSpeeds.CheckedChanged += new System.EventHandler(this.outgoingRadioButtonMonthShowSpeeds_CheckedChanged);
            // 
            // outgoingRadioButtonMonthShowCounts
            // 
            resources.ApplyResources(this.outgoingRadioButtonMonthShowCounts, "outgoingRadioButtonMonthShowCounts");
            this.outgoingRadioButtonMonthShowCounts.Checked = true;
            this.outgoingRadioButtonMonthShowCounts.Name = "outgoingRadioButtonMonthShowCounts";
            this.outgoingRadioButtonMonthShowCounts.TabStop = true;
            this.outgoingRadioButtonMonthShowCounts.UseVisualStyleBackColor = true;
            this.outgoingRadioButtonMonthShowCounts.CheckedChanged += new System.EventHandler(this.outgoingRadioButtonMonthShowCounts_CheckedChanged);
            // 
            // outgoingDataGridMonthlyAvgs
            // 
            this.outgoingDataGridMonthlyAvgs.AllowUserToAddRows = false;
            this.outgoingDataGridMonthlyAvgs.AllowUserToDeleteRows = false;
            this.outgoingDataGridMonthlyAvgs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.outgoingDataGridMonthlyAvgs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn18,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20});
            resources.ApplyResources(this.outgoingDataGridMonthlyAvgs, "outgoingDataGridMonthlyAvgs");
            this.outgoingDataGridMonthlyAvgs.Name = "outgoingDataGridMonthlyAvgs";
            this.outgoingDataGridMonthlyAvgs.ReadOnly = true;
            this.outgoingDataGridMonthlyAvgs.ShowEditingIcon = false;
            this.outgoingDataGridMonthlyAvgs.TabStop = false;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn11, "dataGridViewTextBoxColumn11");
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn12, "dataGridViewTextBoxColumn12");
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn13, "dataGridViewTextBoxColumn13");
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn14, "dataGridViewTextBoxColumn14");
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn15, "dataGridViewTextBoxColumn15");
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn16, "dataGridViewTextBoxColumn16");
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn17, "dataGridViewTextBoxColumn17");
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn18, "dataGridViewTextBoxColumn18");
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn19, "dataGridViewTextBoxColumn19");
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn20
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn20, "dataGridViewTextBoxColumn20");
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            this.dataGridViewTextBoxColumn20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // outgoingAnalysisReportTabPage
            // 
            this.outgoingAnalysisReportTabPage.Controls.Add(this.outgoingRichTextBox);
            this.outgoingAnalysisReportTabPage.Name = "outgoingAnalysisReportTabPage";
            resources.ApplyResources(this.outgoingAnalysisReportTabPage, "outgoingAnalysisReportTabPage");
            // 
            // outgoingRichTextBox
            // 
            this.outgoingRichTextBox.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.outgoingRichTextBox, "outgoingRichTextBox");
            this.outgoingRichTextBox.HiglightColor = Khendys.Controls.RtfColor.White;
            this.outgoingRichTextBox.Name = "outgoingRichTextBox";
            this.outgoingRichTextBox.ReadOnly = true;
            this.outgoingRichTextBox.TextColor = Khendys.Controls.RtfColor.Black;
            // 
            // outgoingWeeklyGridTabPage
            // 
            this.outgoingWeeklyGridTabPage.Controls.Add(this.splitContainer8);
            this.outgoingWeeklyGridTabPage.Name = "outgoingWeeklyGridTabPage";
            resources.ApplyResources(this.outgoingWeeklyGridTabPage, "outgoingWeeklyGridTabPage");
            // 
            // splitContainer8
            // 
            resources.ApplyResources(this.splitContainer8, "splitContainer8");
            this.splitContainer8.Name = "splitContainer8";
            // 
            // splitContainer8.Panel1
            // 
            this.splitContainer8.Panel1.Controls.Add(this.labelOutboundProjectNotesWeekly);
            this.splitContainer8.Panel1.Controls.Add(this.label22);
            this.splitContainer8.Panel1.Controls.Add(this.labelOutboundProjectWeekly);
            this.splitContainer8.Panel1.Controls.Add(this.label26);
            this.splitContainer8.Panel1.Controls.Add(this.labelOutboundLocationWeekly);
            this.splitContainer8.Panel1.Controls.Add(this.label28);
            this.splitContainer8.Panel1.Controls.Add(this.groupBox6);
            this.splitContainer8.Panel1.Controls.Add(this.labelOutboundWeeklyTotal);
            this.splitContainer8.Panel1.Controls.Add(this.label30);
            this.splitContainer8.Panel1.Controls.Add(this.labelOutgoingWeeklyCntsWeek);
            this.splitContainer8.Panel1.Controls.Add(this.label32);
            this.splitContainer8.Panel1.Controls.Add(this.label33);
            this.splitContainer8.Panel1.Controls.Add(this.outgoingListBoxSelectWeek);
            // 
            // splitContainer8.Panel2
            // 
            this.splitContainer8.Panel2.Controls.Add(this.outgoingDataGridWeeklyView);
            // 
            // labelOutboundProjectNotesWeekly
            // 
            resources.ApplyResources(this.labelOutboundProjectNotesWeekly, "labelOutboundProjectNotesWeekly");
            this.labelOutboundProjectNotesWeekly.Name = "labelOutboundProjectNotesWeekly";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // labelOutboundProjectWeekly
            // 
            resources.ApplyResources(this.labelOutboundProjectWeekly, "labelOutboundProjectWeekly");
            this.labelOutboundProjectWeekly.Name = "labelOutboundProjectWeekly";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // labelOutboundLocationWeekly
            // 
            resources.ApplyResources(this.labelOutboundLocationWeekly, "labelOutboundLocationWeekly");
            this.labelOutboundLocationWeekly.Name = "labelOutboundLocationWeekly";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.outgoingRadioWkShow85spd);
            this.groupBox6.Controls.Add(this.outgoingRadioButtonShowSpeeds);
            this.groupBox6.Controls.Add(this.outgoingRadioButtonShowCounts);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // outgoingRadioWkShow85spd
            // 
            resources.ApplyResources(this.outgoingRadioWkShow85spd, "outgoingRadioWkShow85spd");
            this.outgoingRadioWkShow85spd.Name = "outgoingRadioWkShow85spd";
            this.outgoingRadioWkShow85spd.TabStop = true;
            this.outgoingRadioWkShow85spd.UseVisualStyleBackColor = true;
            this.outgoingRadioWkShow85spd.CheckedChanged += new System.EventHandler(this.outgoingRadioWkShow85spd_CheckedChanged);
            // 
            // outgoingRadioButtonShowSpeeds
            // 
            resources.ApplyResources(this.outgoingRadioButtonShowSpeeds, "outgoingRadioButtonShowSpeeds");
            this.outgoingRadioButtonShowSpeeds.Name = "outgoingRadioButtonShowSpeeds";
            this.outgoingRadioButtonShowSpeeds.TabStop = true;
            this.outgoingRadioButtonShowSpeeds.UseVisualStyleBackColor = true;
            this.outgoingRadioButtonShowSpeeds.CheckedChanged += new System.EventHandler(this.outgoingRadioButtonShowSpeeds_CheckedChanged);
            // 
            // outgoingRadioButtonShowCounts
            // 
            resources.ApplyResources(this.outgoingRadioButtonShowCounts, "outgoingRadioButtonShowCounts");
            this.outgoingRadioButtonShowCounts.Name = "outgoingRadioButtonShowCounts";
            this.outgoingRadioButtonShowCounts.TabStop = true;
            this.outgoingRadioButtonShowCounts.UseVisualStyleBackColor = true;
            this.outgoingRadioButtonShowCounts.CheckedChanged += new System.EventHandler(this.outgoingRadioButtonShowCounts_CheckedChanged);
            // 
            // labelOutboundWeeklyTotal
            // 
            resources.ApplyResources(this.labelOutboundWeeklyTotal, "labelOutboundWeeklyTotal");
            this.labelOutboundWeeklyTotal.Name = "labelOutboundWeeklyTotal";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // labelOutgoingWeeklyCntsWeek
            // 
            resources.ApplyResources(this.labelOutgoingWeeklyCntsWeek, "labelOutgoingWeeklyCntsWeek");
            this.labelOutgoingWeeklyCntsWeek.Name = "labelOutgoingWeeklyCntsWeek";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // outgoingListBoxSelectWeek
            // 
            resources.ApplyResources(this.outgoingListBoxSelectWeek, "outgoingListBoxSelectWeek");
            this.outgoingListBoxSelectWeek.FormattingEnabled = true;
            this.outgoingListBoxSelectWeek.Name = "outgoingListBoxSelectWeek";
            this.outgoingListBoxSelectWeek.SelectedIndexChanged += new System.EventHandler(this.outgoingListBoxSelectWeek_SelectedIndexChanged);
            // 
            // outgoingDataGridWeeklyView
            // 
            this.outgoingDataGridWeeklyView.AllowUserToAddRows = false;
            this.outgoingDataGridWeeklyView.AllowUserToDeleteRows = false;
            this.outgoingDataGridWeeklyView.AllowUserToOrderColumns = true;
            this.outgoingDataGridWeeklyView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.outgoingDataGridWeeklyView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.outgoingDataGridWeeklyView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn32,
            this.dataGridViewTextBoxColumn33,
            this.dataGridViewTextBoxColumn34,
            this.dataGridViewTextBoxColumn35,
            this.dataGridViewTextBoxColumn36,
            this.dataGridViewTextBoxColumn37,
            this.dataGridViewTextBoxColumn38,
            this.dataGridViewTextBoxColumn39,
            this.dataGridViewTextBoxColumn40,
            this.dataGridViewTextBoxColumn41,
            this.dataGridViewTextBoxColumn42});
            resources.ApplyResources(this.outgoingDataGridWeeklyView, "outgoingDataGridWeeklyView");
            this.outgoingDataGridWeeklyView.Name = "outgoingDataGridWeeklyView";
            this.outgoingDataGridWeeklyView.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn32
            // 
            this.dataGridViewTextBoxColumn32.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.dataGridViewTextBoxColumn32, "dataGridViewTextBoxColumn32");
            this.dataGridViewTextBoxColumn32.Name = "dataGridViewTextBoxColumn32";
            this.dataGridViewTextBoxColumn32.ReadOnly = true;
            this.dataGridViewTextBoxColumn32.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn33
            // 
            this.dataGridViewTextBoxColumn33.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn33, "dataGridViewTextBoxColumn33");
            this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            this.dataGridViewTextBoxColumn33.ReadOnly = true;
            this.dataGridViewTextBoxColumn33.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn34
            // 
            this.dataGridViewTextBoxColumn34.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn34, "dataGridViewTextBoxColumn34");
            this.dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
            this.dataGridViewTextBoxColumn34.ReadOnly = true;
            this.dataGridViewTextBoxColumn34.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn35
            // 
            this.dataGridViewTextBoxColumn35.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn35, "dataGridViewTextBoxColumn35");
            this.dataGridViewTextBoxColumn35.Name = "dataGridViewTextBoxColumn35";
            this.dataGridViewTextBoxColumn35.ReadOnly = true;
            this.dataGridViewTextBoxColumn35.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn36
            // 
            this.dataGridViewTextBoxColumn36.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn36, "dataGridViewTextBoxColumn36");
            this.dataGridViewTextBoxColumn36.Name = "dataGridViewTextBoxColumn36";
            this.dataGridViewTextBoxColumn36.ReadOnly = true;
            this.dataGridViewTextBoxColumn36.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn37
            // 
            this.dataGridViewTextBoxColumn37.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn37, "dataGridViewTextBoxColumn37");
            this.dataGridViewTextBoxColumn37.Name = "dataGridViewTextBoxColumn37";
            this.dataGridViewTextBoxColumn37.ReadOnly = true;
            this.dataGridViewTextBoxColumn37.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn38
            // 
            this.dataGridViewTextBoxColumn38.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn38, "dataGridViewTextBoxColumn38");
            this.dataGridViewTextBoxColumn38.Name = "dataGridViewTextBoxColumn38";
            this.dataGridViewTextBoxColumn38.ReadOnly = true;
            this.dataGridViewTextBoxColumn38.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn39
            // 
            this.dataGridViewTextBoxColumn39.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn39, "dataGridViewTextBoxColumn39");
            this.dataGridViewTextBoxColumn39.Name = "dataGridViewTextBoxColumn39";
            this.dataGridViewTextBoxColumn39.ReadOnly = true;
            this.dataGridViewTextBoxColumn39.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn40
            // 
            this.dataGridViewTextBoxColumn40.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn40, "dataGridViewTextBoxColumn40");
            this.dataGridViewTextBoxColumn40.Name = "dataGridViewTextBoxColumn40";
            this.dataGridViewTextBoxColumn40.ReadOnly = true;
            this.dataGridViewTextBoxColumn40.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn41
            // 
            this.dataGridViewTextBoxColumn41.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn41, "dataGridViewTextBoxColumn41");
        }
    }
}
