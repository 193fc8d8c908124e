using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using dotnetCHARTING.WinForms;

using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMap.NET.WindowsForms.ToolTips;
using GMap.NET.MapProviders;

using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace BelsaRio.StatsAnalyzer
{
    public partial class reportFormNew : Form
    {

        #region Windows Form Designer generated code

        private void InitializeComponentPart2()
        {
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
            dotnetCHARTING.WinForms.Label chartLabel1 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot3 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation1 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendBox legendBox1 = new dotnetCHARTING.WinForms.LegendBox();
            dotnetCHARTING.WinForms.Background background3 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.LegendEntry legendEntry2 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background4 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line4 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot4 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Label chartLabel2 = new dotnetCHARTING.WinForms.Label();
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
            dotnetCHARTING.WinForms.Label chartLabel3 = new dotnetCHARTING.WinForms.Label();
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
            dotnetCHARTING.WinForms.Label chartLabel4 = new dotnetCHARTING.WinForms.Label();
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
            dotnetCHARTING.WinForms.Label chartLabel5 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot15 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation7 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line37 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow5 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box2 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background11 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line38 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label chartLabel6 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot16 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation8 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line39 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow6 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.ChartArea chartArea3 = new dotnetCHARTING.WinForms.ChartArea();
            dotnetCHARTING.WinForms.Background background12 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Element element4 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue4 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line40 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot17 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry6 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background13 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line41 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot18 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line42 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label chartLabel7 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot19 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation9 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendBox legendBox2 = new dotnetCHARTING.WinForms.LegendBox();
            dotnetCHARTING.WinForms.Background background14 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.LegendEntry legendEntry7 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background15 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line43 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot20 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Label chartLabel8 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot21 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation10 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendEntry legendEntry8 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background16 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line44 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot22 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line45 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line46 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow7 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Line line47 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow8 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box3 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background17 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line48 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label chartLabel9 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot23 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation11 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line49 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow9 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Axis axis4 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick9 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line50 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line51 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick10 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line52 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line53 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange4 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line54 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick11 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line55 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line56 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Axis axis5 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick12 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line57 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line58 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick13 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line59 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line60 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange5 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line61 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick14 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line62 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line63 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Axis axis6 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick15 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line64 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line65 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange6 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line66 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick16 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line67 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line68 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Element element5 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue5 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line69 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot24 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry9 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background18 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line70 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot25 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.SmartLabel smartLabel2 = new dotnetCHARTING.WinForms.SmartLabel();
            dotnetCHARTING.WinForms.Hotspot hotspot26 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line71 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Truncation truncation12 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Shadow shadow10 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Background background19 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Label chartLabel10 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot27 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation13 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line72 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ElementMarker elementMarker2 = new dotnetCHARTING.WinForms.ElementMarker();
            dotnetCHARTING.WinForms.Hotspot hotspot28 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation14 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.ChartArea chartArea4 = new dotnetCHARTING.WinForms.ChartArea();
            dotnetCHARTING.WinForms.Background background20 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Element element6 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue6 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line73 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot29 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry10 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background21 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line74 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot30 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line75 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label chartLabel11 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot31 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation15 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line76 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow11 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box4 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background22 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line77 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label chartLabel12 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot32 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation16 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line78 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow12 = new dotnetCHARTING.WinForms.Shadow();
			
			// 
            // incomingChartAvgWeeklySpeeds
            // 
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
            chartLabel1.Font = new System.Drawing.Font("Tahoma", 8F);
            chartLabel1.Hotspot = hotspot3;
            chartLabel1.Truncation = truncation1;
            chartArea1.Label = chartLabel1;
            background3.Color = System.Drawing.Color.FromArgb(255, 255, 219);
            legendBox1.Background = background3;
            legendBox1.CornerBottomRight = dotnetCHARTING.WinForms.BoxCorner.Square;
            legendEntry2.Background = background4;
            line4.Color = System.Drawing.Color.Empty;
            legendEntry2.DividerLine = line4;
            legendEntry2.Hotspot = hotspot4;
            chartLabel2.Hotspot = hotspot5;
            chartLabel2.Truncation = truncation2;
            legendEntry2.LabelStyle = chartLabel2;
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
            legendBox1.LabelStyle = chartLabel2;
            line7.Color = System.Drawing.Color.Gray;
            legendBox1.Line = line7;
            legendBox1.Padding = 4;
            legendBox1.Position = dotnetCHARTING.WinForms.LegendBoxPosition.BottomCenter;
            legendBox1.Shadow = shadow1;
            legendBox1.Visible = true;
            chartArea1.LegendBox = legendBox1;
            line8.Color = System.Drawing.Color.Gray;
            chartArea1.Line = line8;
            chartArea1.Shadow = shadow2;
            chartArea1.StartDateOfYear = new System.DateTime(((long)(0)));
            background6.Color = System.Drawing.Color.FromArgb(255, 255, 219);
            box1.Background = background6;
            line9.Color = System.Drawing.Color.FromArgb(70, 128, 128, 128);
            box1.InteriorLine = line9;
            chartLabel3.Color = System.Drawing.Color.FromArgb(97, 45, 38);
            chartLabel3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            chartLabel3.Hotspot = hotspot7;
            chartLabel3.Truncation = truncation3;
            box1.Label = chartLabel3;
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
            axis1.LogarithmicBase = 10;
            axis1.OverlappingCircularLabelSeparator = " & ";
            axis1.RadarMode = dotnetCHARTING.WinForms.RadarMode.None;
            axis1.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.SplitLine;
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
            axis2.LogarithmicBase = 10;
            axis2.OverlappingCircularLabelSeparator = " & ";
            axis2.RadarMode = dotnetCHARTING.WinForms.RadarMode.None;
            axis2.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.SplitLine;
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
            incomingChartAvgWeeklySpeeds.ChartArea = chartArea1;
            incomingChartAvgWeeklySpeeds.DataGrid = null;
            axis3.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Sum;
            line25.Color = System.Drawing.Color.LightGray;
            axisTick7.GridLine = line25;
            line26.Length = 3;
            axisTick7.Line = line26;
            axisTick7.ValueLow = double.NaN;
            axis3.DefaultTick = axisTick7;
            axis3.LabelMarker = null;
            axis3.LogarithmicBase = 10;
            axis3.OverlappingCircularLabelSeparator = " & ";
            axis3.RadarMode = dotnetCHARTING.WinForms.RadarMode.None;
            axis3.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.SplitLine;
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
            incomingChartAvgWeeklySpeeds.DefaultAxis = axis3;
            incomingChartAvgWeeklySpeeds.DefaultCultureName = "";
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
            incomingChartAvgWeeklySpeeds.DefaultElement = element2;
            incomingChartAvgWeeklySpeeds.DefaultShadow = shadow4;
            resources.ApplyResources(incomingChartAvgWeeklySpeeds, "incomingChartAvgWeeklySpeeds");
            incomingChartAvgWeeklySpeeds.Mapping.DefaultShape.Background = background8;
            chartLabel4.Hotspot = hotspot11;
            chartLabel4.Truncation = truncation5;
            incomingChartAvgWeeklySpeeds.Mapping.DefaultShape.Label = chartLabel4;
            incomingChartAvgWeeklySpeeds.Mapping.DefaultShape.Line = line33;
            incomingChartAvgWeeklySpeeds.Mapping.DefaultShape.Marker = elementMarker1;
            incomingChartAvgWeeklySpeeds.Name = "incomingChartAvgWeeklySpeeds";
            incomingChartAvgWeeklySpeeds.NoDataLabel.Hotspot = hotspot12;
            incomingChartAvgWeeklySpeeds.NoDataLabel.Text = "No Data";
            incomingChartAvgWeeklySpeeds.NoDataLabel.Truncation = truncation6;
            incomingChartAvgWeeklySpeeds.Palette = new System.Drawing.Color[] {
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
            incomingChartAvgWeeklySpeeds.SmartLabelLine = line32;
            incomingChartAvgWeeklySpeeds.SmartPaletteAutoSync = false;
            incomingChartAvgWeeklySpeeds.StartDateOfYear = new System.DateTime(((long)(0)));
            incomingChartAvgWeeklySpeeds.TempDirectory = "C:\\Documents and Settings\\devuser\\Local Settings\\Temp\\";
            incomingChartAvgWeeklySpeeds.ToolTipTemplate = "";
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
            chartLabel5.Font = new System.Drawing.Font("Tahoma", 8F);
            chartLabel5.Hotspot = hotspot15;
            chartLabel5.Truncation = truncation7;
            chartArea2.Label = chartLabel5;
            chartArea2.LegendBox = null;
            line37.Color = System.Drawing.Color.Gray;
            chartArea2.Line = line37;
            chartArea2.Shadow = shadow5;
            chartArea2.StartDateOfYear = new System.DateTime(((long)(0)));
            background11.Color = System.Drawing.Color.FromArgb(255, 255, 219);
            box2.Background = background11;
            line38.Color = System.Drawing.Color.FromArgb(70, 128, 128, 128);
            box2.InteriorLine = line38;
            chartLabel6.Color = System.Drawing.Color.FromArgb(97, 45, 38);
            chartLabel6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            chartLabel6.Hotspot = hotspot16;
            chartLabel6.Truncation = truncation8;
            box2.Label = chartLabel6;
            line39.Color = System.Drawing.Color.Gray;
            box2.Line = line39;
            box2.Position = null;
            box2.Shadow = shadow6;
            box2.Visible = true;
            chartArea2.TitleBox = box2;
            chartArea2.XAxis = axis1;
            incomingChartAvgWeeklySpeeds.VolumeArea = chartArea2;
            // 
            // splitContainer7
            // 
            resources.ApplyResources(this.splitContainer7, "splitContainer7");
            this.splitContainer7.Name = "splitContainer7";
            // 
            // splitContainer7.Panel1
            // 
            this.splitContainer7.Panel1.Controls.Add(this.labelInboundProjectNotesWeeklyVolumes);
            this.splitContainer7.Panel1.Controls.Add(this.label61);
            this.splitContainer7.Panel1.Controls.Add(this.incomingCheckBoxEnCmpWkVol);
            this.splitContainer7.Panel1.Controls.Add(this.incomingListBoxCmpWkVol);
            this.splitContainer7.Panel1.Controls.Add(this.labelProjectChartVols);
            this.splitContainer7.Panel1.Controls.Add(this.label21);
            this.splitContainer7.Panel1.Controls.Add(this.labelLocationWeeklyVols);
            this.splitContainer7.Panel1.Controls.Add(this.label17);
            this.splitContainer7.Panel1.Controls.Add(this.label13);
            this.splitContainer7.Panel1.Controls.Add(this.incomingListBoxVolChartSelectWeek);
            // 
            // splitContainer7.Panel2
            // 
            this.splitContainer7.Panel2.Controls.Add(this.incomingChartAvgWeeklyVols);
            // 
            // labelInboundProjectNotesWeeklyVolumes
            // 
            resources.ApplyResources(this.labelInboundProjectNotesWeeklyVolumes, "labelInboundProjectNotesWeeklyVolumes");
            this.labelInboundProjectNotesWeeklyVolumes.Name = "labelInboundProjectNotesWeeklyVolumes";
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // incomingCheckBoxEnCmpWkVol
            // 
            resources.ApplyResources(this.incomingCheckBoxEnCmpWkVol, "incomingCheckBoxEnCmpWkVol");
            this.incomingCheckBoxEnCmpWkVol.Name = "incomingCheckBoxEnCmpWkVol";
            this.incomingCheckBoxEnCmpWkVol.UseVisualStyleBackColor = true;
            this.incomingCheckBoxEnCmpWkVol.CheckedChanged += new System.EventHandler(this.checkBoxEnCmpWkVol_CheckedChanged);
            // 
            // incomingListBoxCmpWkVol
            // 
            this.incomingListBoxCmpWkVol.FormattingEnabled = true;
            resources.ApplyResources(this.incomingListBoxCmpWkVol, "incomingListBoxCmpWkVol");
            this.incomingListBoxCmpWkVol.Name = "incomingListBoxCmpWkVol";
            this.incomingListBoxCmpWkVol.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.incomingListBoxCmpWkVol.SelectedIndexChanged += new System.EventHandler(this.listBoxCmpWkVol_SelectedIndexChanged);
            // 
            // labelProjectChartVols
            // 
            resources.ApplyResources(this.labelProjectChartVols, "labelProjectChartVols");
            this.labelProjectChartVols.Name = "labelProjectChartVols";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // labelLocationWeeklyVols
            // 
            resources.ApplyResources(this.labelLocationWeeklyVols, "labelLocationWeeklyVols");
            this.labelLocationWeeklyVols.Name = "labelLocationWeeklyVols";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // incomingListBoxVolChartSelectWeek
            // 
            this.incomingListBoxVolChartSelectWeek.FormattingEnabled = true;
            resources.ApplyResources(this.incomingListBoxVolChartSelectWeek, "incomingListBoxVolChartSelectWeek");
            this.incomingListBoxVolChartSelectWeek.Name = "incomingListBoxVolChartSelectWeek";
            this.incomingListBoxVolChartSelectWeek.SelectedIndexChanged += new System.EventHandler(this.listBoxVolChartSelectWeek_SelectedIndexChanged);
            // 
            // incomingChartAvgWeeklyVols
            // 
            this.incomingChartAvgWeeklyVols.Application = "";
            this.incomingChartAvgWeeklyVols.ApplicationDNC = "";
            this.incomingChartAvgWeeklyVols.Background.Color = System.Drawing.Color.White;
            background12.Color = System.Drawing.Color.FromArgb(232, 235, 238);
            chartArea3.Background = background12;
            line40.Color = System.Drawing.Color.FromArgb(93, 28, 59);
            line40.Length = 4;
            subValue4.Line = line40;
            element4.DefaultSubValue = subValue4;
            element4.Hotspot = hotspot17;
            legendEntry6.Background = background13;
            line41.Color = System.Drawing.Color.Empty;
            legendEntry6.DividerLine = line41;
            legendEntry6.Hotspot = hotspot18;
            element4.LegendEntry = legendEntry6;
            element4.XAxisTick = null;
            element4.YAxisTick = null;
            chartArea3.DefaultElement = element4;
            line42.Color = System.Drawing.Color.LightGray;
            chartArea3.InteriorLine = line42;
            chartLabel7.Font = new System.Drawing.Font("Tahoma", 8F);
            chartLabel7.Hotspot = hotspot19;
            chartLabel7.Truncation = truncation9;
            chartArea3.Label = chartLabel7;
            background14.Color = System.Drawing.Color.FromArgb(255, 255, 219);
            legendBox2.Background = background14;
            legendBox2.CornerBottomRight = dotnetCHARTING.WinForms.BoxCorner.Square;
            legendEntry7.Background = background15;
            line43.Color = System.Drawing.Color.Empty;
            legendEntry7.DividerLine = line43;
            legendEntry7.Hotspot = hotspot20;
            chartLabel8.Hotspot = hotspot21;
            chartLabel8.Truncation = truncation10;
            legendEntry7.LabelStyle = chartLabel8;
            legendBox2.DefaultEntry = legendEntry7;
            legendEntry8.Background = background16;
            line44.Color = System.Drawing.Color.Gray;
            legendEntry8.DividerLine = line44;
            legendEntry8.Hotspot = hotspot22;
            legendEntry8.Name = "Name";
            legendEntry8.SortOrder = -1;
            legendEntry8.Value = "Value";
            legendEntry8.Visible = false;
            legendBox2.HeaderEntry = legendEntry8;
            line45.Color = System.Drawing.Color.FromArgb(70, 128, 128, 128);
            legendBox2.InteriorLine = line45;
            legendBox2.LabelStyle = chartLabel8;
            line46.Color = System.Drawing.Color.Gray;
            legendBox2.Line = line46;
            legendBox2.Padding = 4;
            legendBox2.Position = dotnetCHARTING.WinForms.LegendBoxPosition.BottomCenter;
            legendBox2.Shadow = shadow7;
            legendBox2.Visible = true;
            chartArea3.LegendBox = legendBox2;
            line47.Color = System.Drawing.Color.Gray;
            chartArea3.Line = line47;
            chartArea3.Shadow = shadow8;
            chartArea3.StartDateOfYear = new System.DateTime(((long)(0)));
            background17.Color = System.Drawing.Color.FromArgb(255, 255, 219);
            box3.Background = background17;
            line48.Color = System.Drawing.Color.FromArgb(70, 128, 128, 128);
            box3.InteriorLine = line48;
            chartLabel9.Color = System.Drawing.Color.FromArgb(97, 45, 38);
            chartLabel9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            chartLabel9.Hotspot = hotspot23;
            chartLabel9.Truncation = truncation11;
            box3.Label = chartLabel9;
            line49.Color = System.Drawing.Color.Gray;
            box3.Line = line49;
            box3.Position = null;
            box3.Shadow = shadow9;
            box3.Visible = true;
            chartArea3.TitleBox = box3;
            axis4.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Sum;
            line50.Color = System.Drawing.Color.FromArgb(150, 211, 211, 211);
            line50.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            axisTick9.GridLine = line50;
            line51.Color = System.Drawing.Color.Gray;
            line51.Length = 2;
            axisTick9.Line = line51;
            axisTick9.ValueLow = double.NaN;
            axis4.DefaultMinorTick = axisTick9;
            line52.Color = System.Drawing.Color.LightGray;
            axisTick10.GridLine = line52;
            line53.Length = 3;
            axisTick10.Line = line53;
            axisTick10.ValueLow = double.NaN;
            axis4.DefaultTick = axisTick10;
            axis4.LabelMarker = null;
            axis4.LogarithmicBase = 10;
            axis4.OverlappingCircularLabelSeparator = " & ";
            axis4.RadarMode = dotnetCHARTING.WinForms.RadarMode.None;
            axis4.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.SplitLine;
            scaleRange4.ValueLow = double.NaN;
            axis4.ScaleRange = scaleRange4;
            axis4.TickLabelAngle = 45F;
            axis4.TickLabelSeparatorLine = line54;
            line55.Color = System.Drawing.Color.Red;
            axisTick11.GridLine = line55;
            line56.Length = 3;
            axisTick11.Line = line56;
            axisTick11.ValueLow = double.NaN;
            axis4.ZeroTick = axisTick11;
            chartArea3.XAxis = axis4;
            axis5.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Sum;
            line57.Color = System.Drawing.Color.FromArgb(150, 211, 211, 211);
            line57.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            axisTick12.GridLine = line57;
            line58.Color = System.Drawing.Color.Gray;
            line58.Length = 2;
            axisTick12.Line = line58;
            axisTick12.ValueLow = double.NaN;
            axis5.DefaultMinorTick = axisTick12;
            line59.Color = System.Drawing.Color.LightGray;
            axisTick13.GridLine = line59;
            line60.Length = 3;
            axisTick13.Line = line60;
            axisTick13.ValueLow = double.NaN;
            axis5.DefaultTick = axisTick13;
            axis5.LabelMarker = null;
            axis5.LogarithmicBase = 10;
            axis5.OverlappingCircularLabelSeparator = " & ";
            axis5.RadarMode = dotnetCHARTING.WinForms.RadarMode.None;
            axis5.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.SplitLine;
            scaleRange5.ValueLow = double.NaN;
            axis5.ScaleRange = scaleRange5;
            axis5.TickLabelAngle = 45F;
            axis5.TickLabelSeparatorLine = line61;
            line62.Color = System.Drawing.Color.Red;
            axisTick14.GridLine = line62;
            line63.Length = 3;
            axisTick14.Line = line63;
            axisTick14.Value = 0D;
            axisTick14.ValueHigh = 0D;
            axisTick14.ValueLow = 0D;
            axis5.ZeroTick = axisTick14;
            chartArea3.YAxis = axis5;
            incomingChartAvgWeeklyVols.ChartArea = chartArea3;
            incomingChartAvgWeeklyVols.DataGrid = null;
            axis6.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Sum;
            line64.Color = System.Drawing.Color.LightGray;
            axisTick15.GridLine = line64;
            line65.Length = 3;
            axisTick15.Line = line65;
            axisTick15.ValueLow = double.NaN;
            axis6.DefaultTick = axisTick15;
            axis6.LabelMarker = null;
            axis6.LogarithmicBase = 10;
            axis6.OverlappingCircularLabelSeparator = " & ";
            axis6.RadarMode = dotnetCHARTING.WinForms.RadarMode.None;
            axis6.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.SplitLine;
            scaleRange6.ValueLow = double.NaN;
            axis6.ScaleRange = scaleRange6;
            axis6.TickLabelAngle = 45F;
            axis6.TickLabelSeparatorLine = line66;
            line67.Color = System.Drawing.Color.Red;
            axisTick16.GridLine = line67;
            line68.Length = 3;
            axisTick16.Line = line68;
            axisTick16.ValueLow = double.NaN;
            axis6.ZeroTick = axisTick16;
            incomingChartAvgWeeklyVols.DefaultAxis = axis6;
            incomingChartAvgWeeklyVols.DefaultCultureName = "";
            line69.Color = System.Drawing.Color.FromArgb(93, 28, 59);
            line69.Length = 4;
            subValue5.Line = line69;
            element5.DefaultSubValue = subValue5;
            element5.Hotspot = hotspot24;
            legendEntry9.Background = background18;
            line70.Color = System.Drawing.Color.Empty;
            legendEntry9.DividerLine = line70;
            legendEntry9.Hotspot = hotspot25;
            element5.LegendEntry = legendEntry9;
            smartLabel2.Color = System.Drawing.Color.Empty;
            smartLabel2.Hotspot = hotspot26;
            line71.Color = System.Drawing.Color.Transparent;
            smartLabel2.Line = line71;
            smartLabel2.Truncation = truncation12;
            element5.SmartLabel = smartLabel2;
            element5.XAxisTick = null;
            element5.YAxisTick = null;
            incomingChartAvgWeeklyVols.DefaultElement = element5;
            incomingChartAvgWeeklyVols.DefaultShadow = shadow10;
            resources.ApplyResources(incomingChartAvgWeeklyVols, "incomingChartAvgWeeklyVols");
            incomingChartAvgWeeklyVols.Mapping.DefaultShape.Background = background19;
            chartLabel10.Hotspot = hotspot27;
            chartLabel10.Truncation = truncation13;
            incomingChartAvgWeeklyVols.Mapping.DefaultShape.Label = chartLabel10;
            incomingChartAvgWeeklyVols.Mapping.DefaultShape.Line = line72;
            incomingChartAvgWeeklyVols.Mapping.DefaultShape.Marker = elementMarker2;
            incomingChartAvgWeeklyVols.Name = "incomingChartAvgWeeklyVols";
            incomingChartAvgWeeklyVols.NoDataLabel.Hotspot = hotspot28;
            incomingChartAvgWeeklyVols.NoDataLabel.Text = "No Data";
            incomingChartAvgWeeklyVols.NoDataLabel.Truncation = truncation14;
            incomingChartAvgWeeklyVols.Palette = new System.Drawing.Color[] {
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
            incomingChartAvgWeeklyVols.SmartLabelLine = line71;
            incomingChartAvgWeeklyVols.SmartPaletteAutoSync = false;
            incomingChartAvgWeeklyVols.StartDateOfYear = new System.DateTime(((long)(0)));
            incomingChartAvgWeeklyVols.TempDirectory = "C:\\Documents and Settings\\devuser\\Local Settings\\Temp\\";
            incomingChartAvgWeeklyVols.ToolTipTemplate = "";
            background20.Color = System.Drawing.Color.FromArgb(232, 235, 238);
            chartArea4.Background = background20;
            line73.Length = 4;
            subValue6.Line = line73;
            element6.DefaultSubValue = subValue6;
            element6.Hotspot = hotspot29;
            legendEntry10.Background = background21;
            line74.Color = System.Drawing.Color.Empty;
            legendEntry10.DividerLine = line74;
            legendEntry10.Hotspot = hotspot30;
            element6.LegendEntry = legendEntry10;
            element6.XAxisTick = null;
            element6.YAxisTick = null;
            chartArea4.DefaultElement = element6;
            line75.Color = System.Drawing.Color.LightGray;
            chartArea4.InteriorLine = line75;
            chartLabel11.Font = new System.Drawing.Font("Tahoma", 8F);
            chartLabel11.Hotspot = hotspot31;
            chartLabel11.Truncation = truncation15;
            chartArea4.Label = chartLabel11;
            chartArea4.LegendBox = null;
            line76.Color = System.Drawing.Color.Gray;
            chartArea4.Line = line76;
            chartArea4.Shadow = shadow11;
            chartArea4.StartDateOfYear = new System.DateTime(((long)(0)));
            background22.Color = System.Drawing.Color.FromArgb(255, 255, 219);
            box4.Background = background22;
            line77.Color = System.Drawing.Color.FromArgb(70, 128, 128, 128);
            box4.InteriorLine = line77;
            chartLabel12.Color = System.Drawing.Color.FromArgb(97, 45, 38);
            chartLabel12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            chartLabel12.Hotspot = hotspot32;
            chartLabel12.Truncation = truncation16;
            box4.Label = chartLabel12;
            line78.Color = System.Drawing.Color.Gray;
            box4.Line = line78;
            box4.Position = null;
            box4.Shadow = shadow12;
            box4.Visible = true;
            chartArea4.TitleBox = box4;
            chartArea4.XAxis = axis4;
            incomingChartAvgWeeklyVols.VolumeArea = chartArea4;
            // 
            // splitContainer12
            // 
            resources.ApplyResources(this.splitContainer12, "splitContainer12");
            this.splitContainer12.Name = "splitContainer12";
            // 
            // splitContainer12.Panel1
            // 
            this.splitContainer12.Panel1.Controls.Add(this.labelInboundProjectNotesDailyVolumes);
            this.splitContainer12.Panel1.Controls.Add(this.label63);
            this.splitContainer12.Panel1.Controls.Add(this.labelDailyChartTotalVol);
            this.splitContainer12.Panel1.Controls.Add(this.label49);
            this.splitContainer12.Panel1.Controls.Add(this.labelLocationDailyVolChart);
            this.splitContainer12.Panel1.Controls.Add(this.labelProjectDailyVolChart);
            this.splitContainer12.Panel1.Controls.Add(this.label48);
            this.splitContainer12.Panel1.Controls.Add(this.label47);
            this.splitContainer12.Panel1.Controls.Add(this.label46);
            this.splitContainer12.Panel1.Controls.Add(this.incomingListBoxDailyVolChartSelectWeek);
            // 
            // splitContainer12.Panel2
            // 
            this.splitContainer12.Panel2.Controls.Add(this.incomingChartDailyVols);
            // 
            // labelInboundProjectNotesDailyVolumes
            // 
            resources.ApplyResources(this.labelInboundProjectNotesDailyVolumes, "labelInboundProjectNotesDailyVolumes");
            this.labelInboundProjectNotesDailyVolumes.Name = "labelInboundProjectNotesDailyVolumes";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // labelDailyChartTotalVol
            // 
            resources.ApplyResources(this.labelDailyChartTotalVol, "labelDailyChartTotalVol");
            this.labelDailyChartTotalVol.Name = "labelDailyChartTotalVol";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // labelLocationDailyVolChart
            // 
            resources.ApplyResources(this.labelLocationDailyVolChart, "labelLocationDailyVolChart");
            this.labelLocationDailyVolChart.Name = "labelLocationDailyVolChart";
            // 
            // labelProjectDailyVolChart
            // 
            resources.ApplyResources(this.labelProjectDailyVolChart, "labelProjectDailyVolChart");
            this.labelProjectDailyVolChart.Name = "labelProjectDailyVolChart";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // incomingListBoxDailyVolChartSelectWeek
            // 
            resources.ApplyResources(this.incomingListBoxDailyVolChartSelectWeek, "incomingListBoxDailyVolChartSelectWeek");
            this.incomingListBoxDailyVolChartSelectWeek.FormattingEnabled = true;
            this.incomingListBoxDailyVolChartSelectWeek.Name = "incomingListBoxDailyVolChartSelectWeek";
            this.incomingListBoxDailyVolChartSelectWeek.SelectedIndexChanged += new System.EventHandler(this.listBoxDailyVolChartSelectWeek_SelectedIndexChanged);
            // 
            // incomingChartDailyVols
            // 
            this.incomingChartDailyVols.Application = "";
            this.incomingChartDailyVols.ApplicationDNC = "";
            this.incomingChartDailyVols.Background.Color = System.Drawing.Color.White;
        }

        #endregion
    }
}
