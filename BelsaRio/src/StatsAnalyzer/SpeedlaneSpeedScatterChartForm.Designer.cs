namespace BelsaRio.StatsAnalyzer
{
    partial class SpeedlaneSpeedScatterChartForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            dotnetCHARTING.WinForms.ChartArea chartArea1 = new dotnetCHARTING.WinForms.ChartArea();
            dotnetCHARTING.WinForms.Background background1 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Element element1 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue1 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line1 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot1 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry1 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background2 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line2 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot2 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line3 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label1 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot3 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation1 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendBox legendBox1 = new dotnetCHARTING.WinForms.LegendBox();
            dotnetCHARTING.WinForms.Background background3 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.LegendEntry legendEntry2 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background4 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line4 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot4 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Label label2 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot5 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation2 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendEntry legendEntry3 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background5 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line5 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot6 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line6 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line7 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow1 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Line line8 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow2 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box1 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background6 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line9 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label3 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot7 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation3 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line10 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow3 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Axis axis1 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick1 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line11 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line12 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick2 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line13 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line14 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange1 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line15 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick3 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line16 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line17 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Axis axis2 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick4 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line18 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line19 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick5 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line20 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line21 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange2 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line22 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick6 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line23 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line24 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Axis axis3 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick7 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line25 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line26 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange3 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line27 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick8 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line28 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line29 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Element element2 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue2 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line30 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot8 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry4 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background7 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line31 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot9 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.SmartLabel smartLabel1 = new dotnetCHARTING.WinForms.SmartLabel();
            dotnetCHARTING.WinForms.Hotspot hotspot10 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line32 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Truncation truncation4 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Shadow shadow4 = new dotnetCHARTING.WinForms.Shadow();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeedlaneSpeedScatterChartForm));
            dotnetCHARTING.WinForms.Background background8 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Label label4 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot11 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation5 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line33 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ElementMarker elementMarker1 = new dotnetCHARTING.WinForms.ElementMarker();
            dotnetCHARTING.WinForms.Hotspot hotspot12 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation6 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.ChartArea chartArea2 = new dotnetCHARTING.WinForms.ChartArea();
            dotnetCHARTING.WinForms.Background background9 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Element element3 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue3 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line34 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot13 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry5 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background10 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line35 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot14 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line36 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label5 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot15 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation7 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line37 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow5 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box2 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background11 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line38 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label6 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot16 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation8 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line39 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow6 = new dotnetCHARTING.WinForms.Shadow();
            this.chart1 = new dotnetCHARTING.WinForms.Chart();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart1
            // 
            this.chart1.Application = "";
            this.chart1.ApplicationDNC = "";
            this.chart1.Background.Color = System.Drawing.Color.White;
            this.chart1.CausesValidation = false;
            background1.Color = System.Drawing.Color.FromArgb(232, 235, 238);
            chartArea1.Background = background1;
            line1.Color = System.Drawing.Color.FromArgb(93, 28, 59);
            line1.Length = 4;
            subValue1.Line = line1;
            element1.DefaultSubValue = subValue1;
            element1.Hotspot = hotspot1;
            legendEntry1.Background = background2;
            line2.Color = System.Drawing.Color.Empty;
            legendEntry1.DividerLine = line2;
            legendEntry1.Hotspot = hotspot2;
            element1.LegendEntry = legendEntry1;
            element1.XAxisTick = null;
            element1.YAxisTick = null;
            chartArea1.DefaultElement = element1;
            line3.Color = System.Drawing.Color.LightGray;
            chartArea1.InteriorLine = line3;
            label1.Font = new System.Drawing.Font("Tahoma", 8F);
            label1.Hotspot = hotspot3;
            label1.Truncation = truncation1;
            chartArea1.Label = label1;
            background3.Color = System.Drawing.Color.FromArgb(255, 255, 219);
            legendBox1.Background = background3;
            legendBox1.CornerBottomRight = dotnetCHARTING.WinForms.BoxCorner.Cut;
            legendEntry2.Background = background4;
            line4.Color = System.Drawing.Color.Empty;
            legendEntry2.DividerLine = line4;
            legendEntry2.Hotspot = hotspot4;
            label2.Hotspot = hotspot5;
            label2.Truncation = truncation2;
            legendEntry2.LabelStyle = label2;
            legendBox1.DefaultEntry = legendEntry2;
            legendEntry3.Background = background5;
            line5.Color = System.Drawing.Color.Gray;
            legendEntry3.DividerLine = line5;
            legendEntry3.Hotspot = hotspot6;
            legendEntry3.Name = "Name";
            legendEntry3.SortOrder = -1;
            legendEntry3.Value = "Value";
            legendEntry3.Visible = false;
            legendBox1.HeaderEntry = legendEntry3;
            line6.Color = System.Drawing.Color.FromArgb(70, 128, 128, 128);
            legendBox1.InteriorLine = line6;
            legendBox1.LabelStyle = label2;
            line7.Color = System.Drawing.Color.Gray;
            legendBox1.Line = line7;
            legendBox1.Padding = 4;
            legendBox1.Position = null;
            legendBox1.Shadow = shadow1;
            legendBox1.Visible = true;
            chartArea1.LegendBox = legendBox1;
            line8.Color = System.Drawing.Color.Gray;
            chartArea1.Line = line8;
            chartArea1.Shadow = shadow2;
            chartArea1.StartDateOfYear = new System.DateTime(0L);
            background6.Color = System.Drawing.Color.FromArgb(255, 255, 219);
            box1.Background = background6;
            line9.Color = System.Drawing.Color.FromArgb(70, 128, 128, 128);
            box1.InteriorLine = line9;
            label3.Color = System.Drawing.Color.FromArgb(97, 45, 38);
            label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            label3.Hotspot = hotspot7;
            label3.Truncation = truncation3;
            box1.Label = label3;
            line10.Color = System.Drawing.Color.Gray;
            box1.Line = line10;
            box1.Position = null;
            box1.Shadow = shadow3;
            box1.Visible = true;
            chartArea1.TitleBox = box1;
            axis1.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Sum;
            line11.Color = System.Drawing.Color.FromArgb(150, 211, 211, 211);
            line11.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            axisTick1.GridLine = line11;
            line12.Color = System.Drawing.Color.Gray;
            line12.Length = 2;
            axisTick1.Line = line12;
            axisTick1.ValueLow = double.NaN;
            axis1.DefaultMinorTick = axisTick1;
            line13.Color = System.Drawing.Color.LightGray;
            axisTick2.GridLine = line13;
            line14.Length = 3;
            axisTick2.Line = line14;
            axisTick2.ValueLow = double.NaN;
            axis1.DefaultTick = axisTick2;
            axis1.LabelMarker = null;
            axis1.LogarithmicBase = 10D;
            axis1.OverlappingCircularLabelSeparator = " & ";
            axis1.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis1.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange1.ValueLow = double.NaN;
            axis1.ScaleRange = scaleRange1;
            axis1.TickLabelAngle = 45F;
            axis1.TickLabelSeparatorLine = line15;
            line16.Color = System.Drawing.Color.Red;
            axisTick3.GridLine = line16;
            line17.Length = 3;
            axisTick3.Line = line17;
            axisTick3.ValueLow = double.NaN;
            axis1.ZeroTick = axisTick3;
            chartArea1.XAxis = axis1;
            axis2.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Sum;
            line18.Color = System.Drawing.Color.FromArgb(150, 211, 211, 211);
            line18.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            axisTick4.GridLine = line18;
            line19.Color = System.Drawing.Color.Gray;
            line19.Length = 2;
            axisTick4.Line = line19;
            axisTick4.ValueLow = double.NaN;
            axis2.DefaultMinorTick = axisTick4;
            line20.Color = System.Drawing.Color.LightGray;
            axisTick5.GridLine = line20;
            line21.Length = 3;
            axisTick5.Line = line21;
            axisTick5.ValueLow = double.NaN;
            axis2.DefaultTick = axisTick5;
            axis2.LabelMarker = null;
            axis2.LogarithmicBase = 10D;
            axis2.OverlappingCircularLabelSeparator = " & ";
            axis2.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis2.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange2.ValueLow = double.NaN;
            axis2.ScaleRange = scaleRange2;
            axis2.TickLabelAngle = 45F;
            axis2.TickLabelSeparatorLine = line22;
            line23.Color = System.Drawing.Color.Red;
            axisTick6.GridLine = line23;
            line24.Length = 3;
            axisTick6.Line = line24;
            axisTick6.Value = 0D;
            axisTick6.ValueHigh = 0D;
            axisTick6.ValueLow = 0D;
            axis2.ZeroTick = axisTick6;
            chartArea1.YAxis = axis2;
            this.chart1.ChartArea = chartArea1;
            this.chart1.DataGrid = null;
            axis3.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Sum;
            line25.Color = System.Drawing.Color.LightGray;
            axisTick7.GridLine = line25;
            line26.Length = 3;
            axisTick7.Line = line26;
            axisTick7.ValueLow = double.NaN;
            axis3.DefaultTick = axisTick7;
            axis3.LabelMarker = null;
            axis3.LogarithmicBase = 10D;
            axis3.OverlappingCircularLabelSeparator = " & ";
            axis3.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis3.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange3.ValueLow = double.NaN;
            axis3.ScaleRange = scaleRange3;
            axis3.TickLabelAngle = 45F;
            axis3.TickLabelSeparatorLine = line27;
            line28.Color = System.Drawing.Color.Red;
            axisTick8.GridLine = line28;
            line29.Length = 3;
            axisTick8.Line = line29;
            axisTick8.ValueLow = double.NaN;
            axis3.ZeroTick = axisTick8;
            this.chart1.DefaultAxis = axis3;
            this.chart1.DefaultCultureName = "";
            line30.Color = System.Drawing.Color.FromArgb(93, 28, 59);
            line30.Length = 4;
            subValue2.Line = line30;
            element2.DefaultSubValue = subValue2;
            element2.Hotspot = hotspot8;
            legendEntry4.Background = background7;
            line31.Color = System.Drawing.Color.Empty;
            legendEntry4.DividerLine = line31;
            legendEntry4.Hotspot = hotspot9;
            element2.LegendEntry = legendEntry4;
            smartLabel1.Color = System.Drawing.Color.Empty;
            smartLabel1.Hotspot = hotspot10;
            line32.Color = System.Drawing.Color.Transparent;
            smartLabel1.Line = line32;
            smartLabel1.Truncation = truncation4;
            element2.SmartLabel = smartLabel1;
            element2.XAxisTick = null;
            element2.YAxisTick = null;
            this.chart1.DefaultElement = element2;
            this.chart1.DefaultShadow = shadow4;
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.FileName = "scatterspeedchart";
            this.chart1.Mapping.DefaultShape.Background = background8;
            label4.Hotspot = hotspot11;
            label4.Truncation = truncation5;
            this.chart1.Mapping.DefaultShape.Label = label4;
            this.chart1.Mapping.DefaultShape.Line = line33;
            this.chart1.Mapping.DefaultShape.Marker = elementMarker1;
            this.chart1.Name = "chart1";
            this.chart1.NoDataLabel.Hotspot = hotspot12;
            this.chart1.NoDataLabel.Text = "No Data";
            this.chart1.NoDataLabel.Truncation = truncation6;
            this.chart1.Palette = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(156, 154, 255),
        System.Drawing.Color.FromArgb(156, 48, 99),
        System.Drawing.Color.FromArgb(255, 255, 206),
        System.Drawing.Color.FromArgb(206, 255, 255),
        System.Drawing.Color.FromArgb(99, 0, 99),
        System.Drawing.Color.FromArgb(255, 130, 132),
        System.Drawing.Color.FromArgb(0, 101, 206),
        System.Drawing.Color.FromArgb(206, 207, 255),
        System.Drawing.Color.FromArgb(0, 0, 132),
        System.Drawing.Color.FromArgb(255, 0, 255),
        System.Drawing.Color.FromArgb(255, 255, 0),
        System.Drawing.Color.FromArgb(0, 255, 255),
        System.Drawing.Color.FromArgb(132, 0, 132),
        System.Drawing.Color.FromArgb(132, 0, 0),
        System.Drawing.Color.FromArgb(0, 130, 132),
        System.Drawing.Color.FromArgb(0, 0, 255),
        System.Drawing.Color.FromArgb(0, 207, 255),
        System.Drawing.Color.FromArgb(206, 255, 255),
        System.Drawing.Color.FromArgb(206, 255, 206),
        System.Drawing.Color.FromArgb(255, 255, 156),
        System.Drawing.Color.FromArgb(156, 207, 255),
        System.Drawing.Color.FromArgb(255, 154, 206),
        System.Drawing.Color.FromArgb(206, 154, 255),
        System.Drawing.Color.FromArgb(255, 207, 156),
        System.Drawing.Color.FromArgb(49, 101, 255),
        System.Drawing.Color.FromArgb(49, 207, 206),
        System.Drawing.Color.FromArgb(156, 207, 0),
        System.Drawing.Color.FromArgb(255, 207, 0),
        System.Drawing.Color.FromArgb(255, 154, 0),
        System.Drawing.Color.FromArgb(255, 101, 0),
        System.Drawing.Color.FromArgb(99, 101, 156),
        System.Drawing.Color.FromArgb(148, 150, 148),
        System.Drawing.Color.FromArgb(0, 48, 99),
        System.Drawing.Color.FromArgb(49, 154, 99),
        System.Drawing.Color.FromArgb(0, 48, 0),
        System.Drawing.Color.FromArgb(49, 48, 0),
        System.Drawing.Color.FromArgb(156, 48, 0),
        System.Drawing.Color.FromArgb(156, 48, 99),
        System.Drawing.Color.FromArgb(49, 48, 156),
        System.Drawing.Color.FromArgb(49, 48, 49),
        System.Drawing.Color.FromArgb(0, 0, 0),
        System.Drawing.Color.FromArgb(255, 255, 255),
        System.Drawing.Color.FromArgb(255, 0, 0),
        System.Drawing.Color.FromArgb(0, 255, 0),
        System.Drawing.Color.FromArgb(0, 0, 255),
        System.Drawing.Color.FromArgb(255, 255, 0),
        System.Drawing.Color.FromArgb(255, 0, 255),
        System.Drawing.Color.FromArgb(0, 255, 255),
        System.Drawing.Color.FromArgb(132, 0, 0),
        System.Drawing.Color.FromArgb(0, 130, 0),
        System.Drawing.Color.FromArgb(0, 0, 132),
        System.Drawing.Color.FromArgb(132, 130, 0),
        System.Drawing.Color.FromArgb(132, 0, 132),
        System.Drawing.Color.FromArgb(0, 130, 132),
        System.Drawing.Color.FromArgb(198, 195, 198),
        System.Drawing.Color.FromArgb(132, 130, 132)};
            this.chart1.ReloadPeriod = System.TimeSpan.Parse("00:00:05");
            this.chart1.SmartLabelLine = line32;
            this.chart1.SmartPaletteAutoSync = false;
            this.chart1.StartDateOfYear = new System.DateTime(0L);
            this.chart1.TempDirectory = "C:\\Temp\\";
            this.chart1.ToolTipTemplate = "";
            this.chart1.UseFile = false;
            background9.Color = System.Drawing.Color.FromArgb(232, 235, 238);
            chartArea2.Background = background9;
            line34.Length = 4;
            subValue3.Line = line34;
            element3.DefaultSubValue = subValue3;
            element3.Hotspot = hotspot13;
            legendEntry5.Background = background10;
            line35.Color = System.Drawing.Color.Empty;
            legendEntry5.DividerLine = line35;
            legendEntry5.Hotspot = hotspot14;
            element3.LegendEntry = legendEntry5;
            element3.XAxisTick = null;
            element3.YAxisTick = null;
            chartArea2.DefaultElement = element3;
            line36.Color = System.Drawing.Color.LightGray;
            chartArea2.InteriorLine = line36;
            label5.Font = new System.Drawing.Font("Tahoma", 8F);
            label5.Hotspot = hotspot15;
            label5.Truncation = truncation7;
            chartArea2.Label = label5;
            chartArea2.LegendBox = null;
            line37.Color = System.Drawing.Color.Gray;
            chartArea2.Line = line37;
            chartArea2.Shadow = shadow5;
            chartArea2.StartDateOfYear = new System.DateTime(0L);
            background11.Color = System.Drawing.Color.FromArgb(255, 255, 219);
            box2.Background = background11;
            line38.Color = System.Drawing.Color.FromArgb(70, 128, 128, 128);
            box2.InteriorLine = line38;
            label6.Color = System.Drawing.Color.FromArgb(97, 45, 38);
            label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            label6.Hotspot = hotspot16;
            label6.Truncation = truncation8;
            box2.Label = label6;
            line39.Color = System.Drawing.Color.Gray;
            box2.Line = line39;
            box2.Position = null;
            box2.Shadow = shadow6;
            box2.Visible = true;
            chartArea2.TitleBox = box2;
            chartArea2.XAxis = axis1;
            this.chart1.VolumeArea = chartArea2;
            this.chart1.Load += new System.EventHandler(this.chart1_Load);
            this.chart1.Click += new System.EventHandler(this.chart1_Click);
            this.chart1.Paint += new System.Windows.Forms.PaintEventHandler(this.chart1_Paint);
            this.chart1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseClick);
            this.chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDown);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Window;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chart1);
            // 
            // SpeedlaneSpeedScatterChartForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SpeedlaneSpeedScatterChartForm";
            this.ResizeBegin += new System.EventHandler(this.ScatterChartForm_ResizeBegin);
            this.Resize += new System.EventHandler(this.ScatterChartForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private dotnetCHARTING.WinForms.Chart chart1;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
