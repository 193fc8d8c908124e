namespace BelsaRio.StatsAnalyzer {
    public partial class reportFormNew : System.Windows.Forms.Form {
        private void InitializeComponentPart5() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(reportFormNew));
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
            splitContainer11.Panel1.Controls.Add(labelOutboundProjectDailyVolumes);
            splitContainer11.Panel1.Controls.Add(label52);
            splitContainer11.Panel1.Controls.Add(label53);
            splitContainer11.Panel1.Controls.Add(label54);
            splitContainer11.Panel1.Controls.Add(outgoingListBoxDailyVolChartSelectWeek);
            splitContainer11.Panel2.Controls.Add(outgoingChartDailyVols);
            // 
            // labelOutboundProjectNotesDailyVolumes
            // 
            resources.ApplyResources(labelOutboundProjectNotesDailyVolumes, "labelOutboundProjectNotesDailyVolumes");
            labelOutboundProjectNotesDailyVolumes.Name = "labelOutboundProjectNotesDailyVolumes";
            // 
            // label60
            // 
            resources.ApplyResources(label60, "label60");
            label60.Name = "label60";
            // 
            // labelOutboundDailyChartTotalVol
            // 
            resources.ApplyResources(labelOutboundDailyChartTotalVol, "labelOutboundDailyChartTotalVol");
            labelOutboundDailyChartTotalVol.Name = "labelOutboundDailyChartTotalVol";
            // 
            // label45
            // 
            resources.ApplyResources(label45, "label45");
            label45.Name = "label45";
            // 
            // labelOutboundLocationDailyVolumes
            // 
            resources.ApplyResources(labelOutboundLocationDailyVolumes, "labelOutboundLocationDailyVolumes");
            labelOutboundLocationDailyVolumes.Name = "labelOutboundLocationDailyVolumes";
            // 
            // labelOutboundProjectDailyVolumes
            // 
            resources.ApplyResources(labelOutboundProjectDailyVolumes, "labelOutboundProjectDailyVolumes");
            labelOutboundProjectDailyVolumes.Name = "labelOutboundProjectDailyVolumes";
            // 
            // label52
            // 
            resources.ApplyResources(label52, "label52");
            label52.Name = "label52";
            // 
            // label53
            // 
            resources.ApplyResources(label53, "label53");
            label53.Name = "label53";
            // 
            // label54
            // 
            resources.ApplyResources(label54, "label54");
            label54.Name = "label54";
            // 
            // outgoingListBoxDailyVolChartSelectWeek
            // 
            resources.ApplyResources(outgoingListBoxDailyVolChartSelectWeek, "outgoingListBoxDailyVolChartSelectWeek");
            outgoingListBoxDailyVolChartSelectWeek.FormattingEnabled = true;
            outgoingListBoxDailyVolChartSelectWeek.Name = "outgoingListBoxDailyVolChartSelectWeek";
            outgoingListBoxDailyVolChartSelectWeek.SelectedIndexChanged += new System.EventHandler(outgoingListBoxDailyVolChartSelectWeek_SelectedIndexChanged);
            // 
            // outgoingChartDailyVols
            // 
            outgoingChartDailyVols.Application = "";
            outgoingChartDailyVols.ApplicationDNC = "";
            outgoingChartDailyVols.Background.Color = System.Drawing.Color.White;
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
            legendBox1.Position = dotnetCHARTING.WinForms.LegendBoxPosition.Top;
            legendBox1.Shadow = shadow1;
            legendBox1.Visible = true;
            chartArea1.LegendBox = legendBox1;
            line8.Color = System.Drawing.Color.Gray;
            chartArea1.Line = line8;
            chartArea1.Shadow = shadow2;
            chartArea1.StartDateOfYear = new System.DateTime(1, 1, 1, 0, 0, 0, 0);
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
            axis1.RadarMode = dotnetCHARTING.WinForms.RadarMode.Circular;
            axis1.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.Gap;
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
            axis2.RadarMode = dotnetCHARTING.WinForms.RadarMode.Circular;
            axis2.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.Gap;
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
            outgoingChartDailyVols.ChartArea = chartArea1;
            outgoingChartDailyVols.DataGrid = null;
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
            axis3.RadarMode = dotnetCHARTING.WinForms.RadarMode.Circular;
            axis3.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.Gap;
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
            outgoingChartDailyVols.DefaultAxis = axis3;
            outgoingChartDailyVols.DefaultCultureName = "";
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
            outgoingChartDailyVols.DefaultElement = element2;
            outgoingChartDailyVols.DefaultShadow = shadow4;
            resources.ApplyResources(outgoingChartDailyVols, "outgoingChartDailyVols");
            outgoingChartDailyVols.Mapping.DefaultShape.Background = background8;
            label4.Hotspot = hotspot11;
            label4.Truncation = truncation5;
            outgoingChartDailyVols.Mapping.DefaultShape.Label = label4;
            outgoingChartDailyVols.Mapping.DefaultShape.Line = line33;
            outgoingChartDailyVols.Mapping.DefaultShape.Marker = elementMarker1;
            outgoingChartDailyVols.Name = "outgoingChartDailyVols";
            outgoingChartDailyVols.NoDataLabel.Hotspot = hotspot12;
            outgoingChartDailyVols.NoDataLabel.Text = "No Data";
            outgoingChartDailyVols.NoDataLabel.Truncation = truncation6;
            outgoingChartDailyVols.Palette = new System.Drawing.Color[] {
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
            outgoingChartDailyVols.SmartLabelLine = line32;
            outgoingChartDailyVols.SmartPaletteAutoSync = false;
            outgoingChartDailyVols.StartDateOfYear = new System.DateTime(1, 1, 1, 0, 0, 0, 0);
            outgoingChartDailyVols.TempDirectory = "C:\\Documents and Settings\\user\\Local Settings\\Temp\\";
            outgoingChartDailyVols.ToolTipTemplate = "";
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
            chartArea2.StartDateOfYear = new System.DateTime(1, 1, 1, 0, 0, 0, 0);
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
            outgoingChartDailyVols.VolumeArea = chartArea2;
            // 
            // splitContainer13
            // 
            resources.ApplyResources(splitContainer13, "splitContainer13");
            splitContainer13.Name = "splitContainer13";
            // 
            // splitContainer13.Panel1
            // 
            splitContainer13.Panel1.Controls.Add(splitContainer14);
            // 
            // splitContainer13.Panel2
            // 
            splitContainer13.Panel2.Controls.Add(okbtn);
            splitContainer13.Panel2.Controls.Add(exportButton);
            // 
            // okbtn
            // 
            resources.ApplyResources(okbtn, "okbtn");
            okbtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            okbtn.Name = "okbtn";
            okbtn.UseVisualStyleBackColor = true;
            okbtn.Click += new System.EventHandler(okbtn_Click);
            // 
            // exportButton
            // 
            resources.ApplyResources(exportButton, "exportButton");
            exportButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            exportButton.Name = "exportButton";
            exportButton.UseVisualStyleBackColor = true;
            exportButton.Click += new System.EventHandler(exportButton_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Controls.Add(radioButton1);
            groupBox3.Controls.Add(radioButton2);
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // radioButton1
            // 
            resources.ApplyResources(radioButton1, "radioButton1");
            radioButton1.Name = "radioButton1";
            radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            resources.ApplyResources(radioButton2, "radioButton2");
            radioButton2.Checked = true;
            radioButton2.Name = "radioButton2";
            radioButton2.TabStop = true;
            radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton7
            // 
            resources.ApplyResources(radioButton7, "radioButton7");
            radioButton7.Name = "radioButton7";
            radioButton7.TabStop = true;
            radioButton7.UseVisualStyleBackColor = true;
            // 
            // radioButton8
            // 
            resources.ApplyResources(radioButton8, "radioButton8");
            radioButton8.Name = "radioButton8";
            radioButton8.TabStop = true;
            radioButton8.UseVisualStyleBackColor = true;
            // 
            // reportFormNew
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer4);
            this.KeyPreview = true;
            this.Name = "reportFormNew";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.reportForm_FormClosed);
            this.Load += new System.EventHandler(this.reportForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.reportFormNew_KeyDown);
            this.Resize += new System.EventHandler(this.reportForm_Resize);
            splitContainer14.Panel1.ResumeLayout(false);
            splitContainer14.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer14).EndInit();
            splitContainer14.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel1.PerformLayout();
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.incomingDataGridMonthlyAvgs)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.incomingDataGridWeeklyView)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.incomingChartAvgWeeklySpeeds)).EndInit();
            this.splitContainer7.Panel1.ResumeLayout(false);
            this.splitContainer7.Panel1.PerformLayout();
            this.splitContainer7.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
            this.splitContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.incomingChartAvgWeeklyVols)).EndInit();
            this.splitContainer12.Panel1.ResumeLayout(false);
            this.splitContainer12.Panel1.PerformLayout();
            this.splitContainer12.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer12)).EndInit();
            this.splitContainer12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.incomingChartDailyVols)).EndInit();
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel1.PerformLayout();
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.directionsXtraTabControl)).EndInit();
            this.directionsXtraTabControl.ResumeLayout(false);
            this.incomingTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.incomingTabControl)).EndInit();
            this.incomingTabControl.ResumeLayout(false);
            this.incomingMonthlyGridTabPage.ResumeLayout(false);
            this.incomingAnalysisReportTabPage.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.incomingWeeklyGridTabPage.ResumeLayout(false);
            this.incomingTabChartAvgDaily.ResumeLayout(false);
            this.incomingTabChartWeeklyVols.ResumeLayout(false);
            this.incomingTabChartDailyVols.ResumeLayout(false);
            this.outgoingTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outgoingTabControl)).EndInit();
            this.outgoingTabControl.ResumeLayout(false);
            this.outgoingMonthlyGridTabPage.ResumeLayout(false);
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel1.PerformLayout();
            this.splitContainer6.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outgoingDataGridMonthlyAvgs)).EndInit();
            this.outgoingAnalysisReportTabPage.ResumeLayout(false);
            this.outgoingWeeklyGridTabPage.ResumeLayout(false);
            this.splitContainer8.Panel1.ResumeLayout(false);
            this.splitContainer8.Panel1.PerformLayout();
            this.splitContainer8.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).EndInit();
            this.splitContainer8.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outgoingDataGridWeeklyView)).EndInit();
            this.outgoingTabChartAvgDaily.ResumeLayout(false);
            this.splitContainer9.Panel1.ResumeLayout(false);
            this.splitContainer9.Panel1.PerformLayout();
            this.splitContainer9.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).EndInit();
            this.splitContainer9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outgoingChartAvgWeeklySpeeds)).EndInit();
            this.outgoingTabChartDailyVols.ResumeLayout(false);
            this.splitContainer10.Panel1.ResumeLayout(false);
            this.splitContainer10.Panel1.PerformLayout();
            this.splitContainer10.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer10)).EndInit();
            this.splitContainer10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outgoingChartAvgWeeklyVols)).EndInit();
            this.outgoingTabChartWeeklyVols.ResumeLayout(false);
            this.splitContainer11.Panel1.ResumeLayout(false);
            this.splitContainer11.Panel1.PerformLayout();
            this.splitContainer11.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer11)).EndInit();
            this.splitContainer11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outgoingChartDailyVols)).EndInit();
            this.splitContainer13.Panel1.ResumeLayout(false);
            this.splitContainer13.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer13)).EndInit();
            this.splitContainer13.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
