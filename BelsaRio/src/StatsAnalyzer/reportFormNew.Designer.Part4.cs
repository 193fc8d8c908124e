/*
 * Lays out outgoing speed and volume chart tabs, wiring list and checkbox handlers and chart
 * styles.
 */
using System.Windows.Forms;
using ChartRecorder;
using dotnetCHARTING.WinForms;

namespace BelsaRio.StatsAnalyzer
{
    public partial class reportFormNew : Form
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(reportFormNew));
            dotnetCHARTING.WinForms.ChartArea chartArea3 = new dotnetCHARTING.WinForms.ChartArea();
            dotnetCHARTING.WinForms.Background background1 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Element element1 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue1 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line17 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot1 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry1 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background2 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line18 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot2 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line19 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label3 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot3 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation1 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendBox legendBox3 = new dotnetCHARTING.WinForms.LegendBox();
            dotnetCHARTING.WinForms.Background background3 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.LegendEntry legendEntry2 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background4 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line20 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot4 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Label label4 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot5 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation2 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendEntry legendEntry3 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background5 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line21 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot6 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line22 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line23 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow3 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Line line24 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow4 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box3 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background6 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line25 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label5 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot7 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation3 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line26 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow5 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Axis axis7 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick1 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line27 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line28 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick2 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line29 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line30 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange4 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line31 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick3 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line32 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line33 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Axis axis8 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick4 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line34 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line35 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick5 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line36 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line37 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange5 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line38 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick6 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line39 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line40 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Axis axis9 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick7 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line41 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line42 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange6 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line43 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick8 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line44 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line45 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Element element2 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue2 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line46 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot8 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry4 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background7 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line47 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot9 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.SmartLabel smartLabel1 = new dotnetCHARTING.WinForms.SmartLabel();
            dotnetCHARTING.WinForms.Hotspot hotspot10 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line48 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Truncation truncation4 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Shadow shadow6 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Background background8 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Label label6 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot11 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation5 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line49 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ElementMarker elementMarker3 = new dotnetCHARTING.WinForms.ElementMarker();
            dotnetCHARTING.WinForms.Hotspot hotspot12 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation6 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.ChartArea chartArea5 = new dotnetCHARTING.WinForms.ChartArea();
            dotnetCHARTING.WinForms.Background background9 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Element element3 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue3 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line50 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot13 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry5 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background10 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line51 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot14 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line52 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label7 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot15 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation7 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line53 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow7 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box4 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background11 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line54 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label8 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot16 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation8 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line55 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow8 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.ChartArea chartArea4 = new dotnetCHARTING.WinForms.ChartArea();
            dotnetCHARTING.WinForms.Background background12 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Element element4 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue4 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line56 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot17 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry6 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background13 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line57 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot18 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line58 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label9 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot19 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation9 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendBox legendBox4 = new dotnetCHARTING.WinForms.LegendBox();
            dotnetCHARTING.WinForms.Background background14 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.LegendEntry legendEntry7 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background15 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line59 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot20 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Label label10 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot21 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation10 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.LegendEntry legendEntry8 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background16 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line60 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot22 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line61 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line62 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow9 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Line line63 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow10 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box5 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background17 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line64 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label11 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot23 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation11 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line65 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow11 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Axis axis10 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick9 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line66 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line67 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick10 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line68 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line69 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange7 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line70 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick11 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line71 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line72 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Axis axis11 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick12 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line73 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line74 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick13 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line75 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line76 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange8 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line77 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick14 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line78 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line79 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Axis axis12 = new dotnetCHARTING.WinForms.Axis();
            dotnetCHARTING.WinForms.AxisTick axisTick15 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line80 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line81 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ScaleRange scaleRange9 = new dotnetCHARTING.WinForms.ScaleRange();
            dotnetCHARTING.WinForms.Line line82 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.AxisTick axisTick16 = new dotnetCHARTING.WinForms.AxisTick();
            dotnetCHARTING.WinForms.Line line83 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Line line84 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Element element5 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue5 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line85 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot24 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry9 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background18 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line86 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot25 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.SmartLabel smartLabel2 = new dotnetCHARTING.WinForms.SmartLabel();
            dotnetCHARTING.WinForms.Hotspot hotspot26 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line87 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Truncation truncation12 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Shadow shadow12 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Background background19 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Label label12 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot27 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation13 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line88 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.ElementMarker elementMarker4 = new dotnetCHARTING.WinForms.ElementMarker();
            dotnetCHARTING.WinForms.Hotspot hotspot28 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation14 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.ChartArea chartArea6 = new dotnetCHARTING.WinForms.ChartArea();
            dotnetCHARTING.WinForms.Background background20 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Element element6 = new dotnetCHARTING.WinForms.Element();
            dotnetCHARTING.WinForms.SubValue subValue6 = new dotnetCHARTING.WinForms.SubValue();
            dotnetCHARTING.WinForms.Line line89 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot29 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.LegendEntry legendEntry10 = new dotnetCHARTING.WinForms.LegendEntry();
            dotnetCHARTING.WinForms.Background background21 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line90 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Hotspot hotspot30 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Line line91 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label13 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot31 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation15 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line92 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow13 = new dotnetCHARTING.WinForms.Shadow();
            dotnetCHARTING.WinForms.Box box6 = new dotnetCHARTING.WinForms.Box();
            dotnetCHARTING.WinForms.Background background22 = new dotnetCHARTING.WinForms.Background();
            dotnetCHARTING.WinForms.Line line93 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Label label14 = new dotnetCHARTING.WinForms.Label();
            dotnetCHARTING.WinForms.Hotspot hotspot32 = new dotnetCHARTING.WinForms.Hotspot();
            dotnetCHARTING.WinForms.Truncation truncation16 = new dotnetCHARTING.WinForms.Truncation();
            dotnetCHARTING.WinForms.Line line94 = new dotnetCHARTING.WinForms.Line();
            dotnetCHARTING.WinForms.Shadow shadow14 = new dotnetCHARTING.WinForms.Shadow();
            dataGridViewTextBoxColumn41.Name = "dataGridViewTextBoxColumn41";
            dataGridViewTextBoxColumn41.ReadOnly = true;
            dataGridViewTextBoxColumn41.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn42.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.dataGridViewTextBoxColumn42, "dataGridViewTextBoxColumn42");
            dataGridViewTextBoxColumn42.Name = "dataGridViewTextBoxColumn42";
            dataGridViewTextBoxColumn42.ReadOnly = true;
            dataGridViewTextBoxColumn42.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            //
            // outgoingTabChartAvgDaily
            //
            this.outgoingTabChartAvgDaily.Controls.Add(this.splitContainer9);
            this.outgoingTabChartAvgDaily.Name = "outgoingTabChartAvgDaily";
            resources.ApplyResources(this.outgoingTabChartAvgDaily, "outgoingTabChartAvgDaily");
            // 
            // splitContainer9
            // 
            resources.ApplyResources(this.splitContainer9, "splitContainer9");
            this.splitContainer9.Name = "splitContainer9";
            // 
            // splitContainer9.Panel1
            // 
            this.splitContainer9.Panel1.Controls.Add(this.labelOutboundProjectNotesWeeklySpeeds);
            this.splitContainer9.Panel1.Controls.Add(this.label25);
            this.splitContainer9.Panel1.Controls.Add(this.outgoingCheckBoxPlot85pctspds);
            this.splitContainer9.Panel1.Controls.Add(this.outgoingCheckBoxEnCmpWkSpds);
            this.splitContainer9.Panel1.Controls.Add(this.outgoingListBoxCmpWkSpd);
            this.splitContainer9.Panel1.Controls.Add(this.labelOutboundProjectWeeklySpeeds);
            this.splitContainer9.Panel1.Controls.Add(this.label35);
            this.splitContainer9.Panel1.Controls.Add(this.labelOutboundLocationWeeklySpeeds);
            this.splitContainer9.Panel1.Controls.Add(this.label37);
            this.splitContainer9.Panel1.Controls.Add(this.label38);
            this.splitContainer9.Panel1.Controls.Add(this.outgoingListBoxSpeedChartSelectWeek);
            // 
            // splitContainer9.Panel2
            // 
            this.splitContainer9.Panel2.Controls.Add(this.outgoingChartAvgWeeklySpeeds);
            // 
            // labelOutboundProjectNotesWeeklySpeeds
            // 
            resources.ApplyResources(this.labelOutboundProjectNotesWeeklySpeeds, "labelOutboundProjectNotesWeeklySpeeds");
            this.labelOutboundProjectNotesWeeklySpeeds.Name = "labelOutboundProjectNotesWeeklySpeeds";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // outgoingCheckBoxPlot85pctspds
            // 
            resources.ApplyResources(this.outgoingCheckBoxPlot85pctspds, "outgoingCheckBoxPlot85pctspds");
            this.outgoingCheckBoxPlot85pctspds.Name = "outgoingCheckBoxPlot85pctspds";
            this.outgoingCheckBoxPlot85pctspds.UseVisualStyleBackColor = true;
            this.outgoingCheckBoxPlot85pctspds.CheckedChanged += new System.EventHandler(this.outgoingCheckBoxPlot85pctspds_CheckedChanged);
            // 
            // outgoingCheckBoxEnCmpWkSpds
            // 
            resources.ApplyResources(this.outgoingCheckBoxEnCmpWkSpds, "outgoingCheckBoxEnCmpWkSpds");
            this.outgoingCheckBoxEnCmpWkSpds.Name = "outgoingCheckBoxEnCmpWkSpds";
            this.outgoingCheckBoxEnCmpWkSpds.UseVisualStyleBackColor = true;
            this.outgoingCheckBoxEnCmpWkSpds.CheckedChanged += new System.EventHandler(this.outgoingCheckBoxEnCmpWkSpds_CheckedChanged);
            // 
            // outgoingListBoxCmpWkSpd
            // 
            this.outgoingListBoxCmpWkSpd.FormattingEnabled = true;
            resources.ApplyResources(this.outgoingListBoxCmpWkSpd, "outgoingListBoxCmpWkSpd");
            this.outgoingListBoxCmpWkSpd.Name = "outgoingListBoxCmpWkSpd";
            this.outgoingListBoxCmpWkSpd.SelectedIndexChanged += new System.EventHandler(this.outgoingListBoxCmpWkSpd_SelectedIndexChanged);
            // 
            // labelOutboundProjectWeeklySpeeds
            // 
            resources.ApplyResources(this.labelOutboundProjectWeeklySpeeds, "labelOutboundProjectWeeklySpeeds");
            this.labelOutboundProjectWeeklySpeeds.Name = "labelOutboundProjectWeeklySpeeds";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // labelOutboundLocationWeeklySpeeds
            // 
            resources.ApplyResources(this.labelOutboundLocationWeeklySpeeds, "labelOutboundLocationWeeklySpeeds");
            this.labelOutboundLocationWeeklySpeeds.Name = "labelOutboundLocationWeeklySpeeds";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // outgoingListBoxSpeedChartSelectWeek
            // 
            resources.ApplyResources(this.outgoingListBoxSpeedChartSelectWeek, "outgoingListBoxSpeedChartSelectWeek");
            this.outgoingListBoxSpeedChartSelectWeek.FormattingEnabled = true;
            this.outgoingListBoxSpeedChartSelectWeek.Name = "outgoingListBoxSpeedChartSelectWeek";
            this.outgoingListBoxSpeedChartSelectWeek.SelectedIndexChanged += new System.EventHandler(this.outgoingListBoxSpeedChartSelectWeek_SelectedIndexChanged);
            // 
            // outgoingChartAvgWeeklySpeeds
            // 
            this.outgoingChartAvgWeeklySpeeds.Application = "";
            this.outgoingChartAvgWeeklySpeeds.ApplicationDNC = "";
            this.outgoingChartAvgWeeklySpeeds.Background.Color = System.Drawing.Color.White;
            background1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(235)))), ((int)(((byte)(238)))));
            chartArea3.Background = background1;
            line17.Color = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(28)))), ((int)(((byte)(59)))));
            line17.Length = 4;
            subValue1.Line = line17;
            element1.DefaultSubValue = subValue1;
            element1.Hotspot = hotspot1;
            legendEntry1.Background = background2;
            line18.Color = System.Drawing.Color.Empty;
            legendEntry1.DividerLine = line18;
            legendEntry1.Hotspot = hotspot2;
            element1.LegendEntry = legendEntry1;
            element1.XAxisTick = null;
            element1.YAxisTick = null;
            chartArea3.DefaultElement = element1;
            line19.Color = System.Drawing.Color.LightGray;
            chartArea3.InteriorLine = line19;
            label3.Font = new System.Drawing.Font("Tahoma", 8F);
            label3.Hotspot = hotspot3;
            label3.Truncation = truncation1;
            chartArea3.Label = label3;
            background3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(219)))));
            legendBox3.Background = background3;
            legendBox3.CornerBottomRight = dotnetCHARTING.WinForms.BoxCorner.Cut;
            legendEntry2.Background = background4;
            line20.Color = System.Drawing.Color.Empty;
            legendEntry2.DividerLine = line20;
            legendEntry2.Hotspot = hotspot4;
            label4.Hotspot = hotspot5;
            label4.Truncation = truncation2;
            legendEntry2.LabelStyle = label4;
            legendBox3.DefaultEntry = legendEntry2;
            legendEntry3.Background = background5;
            line21.Color = System.Drawing.Color.Gray;
            legendEntry3.DividerLine = line21;
            legendEntry3.Hotspot = hotspot6;
            legendEntry3.Name = "Name";
            legendEntry3.SortOrder = -1;
            legendEntry3.Value = "Value";
            legendEntry3.Visible = false;
            legendBox3.HeaderEntry = legendEntry3;
            line22.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            legendBox3.InteriorLine = line22;
            legendBox3.LabelStyle = label4;
            line23.Color = System.Drawing.Color.Gray;
            legendBox3.Line = line23;
            legendBox3.Padding = 4;
            legendBox3.Position = dotnetCHARTING.WinForms.LegendBoxPosition.Top;
            legendBox3.Shadow = shadow3;
            legendBox3.Visible = true;
            chartArea3.LegendBox = legendBox3;
            line24.Color = System.Drawing.Color.Gray;
            chartArea3.Line = line24;
            chartArea3.Shadow = shadow4;
            chartArea3.StartDateOfYear = new System.DateTime(((long)(0)));
            background6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(219)))));
            box3.Background = background6;
            line25.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            box3.InteriorLine = line25;
            label5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(45)))), ((int)(((byte)(38)))));
            label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            label5.Hotspot = hotspot7;
            label5.Truncation = truncation3;
            box3.Label = label5;
            line26.Color = System.Drawing.Color.Gray;
            box3.Line = line26;
            box3.Position = null;
            box3.Shadow = shadow5;
            box3.Visible = true;
            chartArea3.TitleBox = box3;
            axis7.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Overlap;
            line27.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            line27.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            axisTick1.GridLine = line27;
            line28.Color = System.Drawing.Color.Gray;
            line28.Length = 2;
            axisTick1.Line = line28;
            axisTick1.ValueLow = double.NaN;
            axis7.DefaultMinorTick = axisTick1;
            line29.Color = System.Drawing.Color.LightGray;
            axisTick2.GridLine = line29;
            line30.Length = 3;
            axisTick2.Line = line30;
            axisTick2.ValueLow = double.NaN;
            axis7.DefaultTick = axisTick2;
            axis7.LabelMarker = null;
            axis7.LogarithmicBase = 10D;
            axis7.OverlappingCircularLabelSeparator = " & ";
            axis7.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis7.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange4.ValueLow = double.NaN;
            axis7.ScaleRange = scaleRange4;
            axis7.TickLabelAngle = 45F;
            axis7.TickLabelSeparatorLine = line31;
            line32.Color = System.Drawing.Color.Red;
            axisTick3.GridLine = line32;
            line33.Length = 3;
            axisTick3.Line = line33;
            axisTick3.ValueLow = double.NaN;
            axis7.ZeroTick = axisTick3;
            chartArea3.XAxis = axis7;
            axis8.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Overlap;
            line34.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            line34.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            axisTick4.GridLine = line34;
            line35.Color = System.Drawing.Color.Gray;
            line35.Length = 2;
            axisTick4.Line = line35;
            axisTick4.ValueLow = double.NaN;
            axis8.DefaultMinorTick = axisTick4;
            line36.Color = System.Drawing.Color.LightGray;
            axisTick5.GridLine = line36;
            line37.Length = 3;
            axisTick5.Line = line37;
            axisTick5.ValueLow = double.NaN;
            axis8.DefaultTick = axisTick5;
            axis8.LabelMarker = null;
            axis8.LogarithmicBase = 10D;
            axis8.OverlappingCircularLabelSeparator = " & ";
            axis8.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis8.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange5.ValueLow = double.NaN;
            axis8.ScaleRange = scaleRange5;
            axis8.TickLabelAngle = 45F;
            axis8.TickLabelSeparatorLine = line38;
            line39.Color = System.Drawing.Color.Red;
            axisTick6.GridLine = line39;
            line40.Length = 3;
            axisTick6.Line = line40;
            axisTick6.Value = 0D;
            axisTick6.ValueHigh = 0D;
            axisTick6.ValueLow = 0D;
            axis8.ZeroTick = axisTick6;
            chartArea3.YAxis = axis8;
            this.outgoingChartAvgWeeklySpeeds.ChartArea = chartArea3;
            this.outgoingChartAvgWeeklySpeeds.DataGrid = null;
            axis9.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Overlap;
            line41.Color = System.Drawing.Color.LightGray;
            axisTick7.GridLine = line41;
            line42.Length = 3;
            axisTick7.Line = line42;
            axisTick7.ValueLow = double.NaN;
            axis9.DefaultTick = axisTick7;
            axis9.LabelMarker = null;
            axis9.LogarithmicBase = 10D;
            axis9.OverlappingCircularLabelSeparator = " & ";
            axis9.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis9.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange6.ValueLow = double.NaN;
            axis9.ScaleRange = scaleRange6;
            axis9.TickLabelAngle = 45F;
            axis9.TickLabelSeparatorLine = line43;
            line44.Color = System.Drawing.Color.Red;
            axisTick8.GridLine = line44;
            line45.Length = 3;
            axisTick8.Line = line45;
            axisTick8.ValueLow = double.NaN;
            axis9.ZeroTick = axisTick8;
            this.outgoingChartAvgWeeklySpeeds.DefaultAxis = axis9;
            this.outgoingChartAvgWeeklySpeeds.DefaultCultureName = "";
            line46.Color = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(28)))), ((int)(((byte)(59)))));
            line46.Length = 4;
            subValue2.Line = line46;
            element2.DefaultSubValue = subValue2;
            element2.Hotspot = hotspot8;
            legendEntry4.Background = background7;
            line47.Color = System.Drawing.Color.Empty;
            legendEntry4.DividerLine = line47;
            legendEntry4.Hotspot = hotspot9;
            element2.LegendEntry = legendEntry4;
            smartLabel1.Color = System.Drawing.Color.Empty;
            smartLabel1.Hotspot = hotspot10;
            line48.Color = System.Drawing.Color.Transparent;
            smartLabel1.Line = line48;
            smartLabel1.Truncation = truncation4;
            element2.SmartLabel = smartLabel1;
            element2.XAxisTick = null;
            element2.YAxisTick = null;
            this.outgoingChartAvgWeeklySpeeds.DefaultElement = element2;
            this.outgoingChartAvgWeeklySpeeds.DefaultShadow = shadow6;
            resources.ApplyResources(this.outgoingChartAvgWeeklySpeeds, "outgoingChartAvgWeeklySpeeds");
            this.outgoingChartAvgWeeklySpeeds.Mapping.DefaultShape.Background = background8;
            label6.Hotspot = hotspot11;
            label6.Truncation = truncation5;
            this.outgoingChartAvgWeeklySpeeds.Mapping.DefaultShape.Label = label6;
            this.outgoingChartAvgWeeklySpeeds.Mapping.DefaultShape.Line = line49;
            this.outgoingChartAvgWeeklySpeeds.Mapping.DefaultShape.Marker = elementMarker3;
            this.outgoingChartAvgWeeklySpeeds.Name = "outgoingChartAvgWeeklySpeeds";
            this.outgoingChartAvgWeeklySpeeds.NoDataLabel.Hotspot = hotspot12;
            this.outgoingChartAvgWeeklySpeeds.NoDataLabel.Text = "No Data";
            this.outgoingChartAvgWeeklySpeeds.NoDataLabel.Truncation = truncation6;
            this.outgoingChartAvgWeeklySpeeds.Palette = new System.Drawing.Color[] {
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
            this.outgoingChartAvgWeeklySpeeds.SmartLabelLine = line48;
            this.outgoingChartAvgWeeklySpeeds.SmartPaletteAutoSync = false;
            this.outgoingChartAvgWeeklySpeeds.StartDateOfYear = new System.DateTime(((long)(0)));
            this.outgoingChartAvgWeeklySpeeds.TempDirectory = "C:\\Documents and Settings\\user\\Local Settings\\Temp\\";
            this.outgoingChartAvgWeeklySpeeds.ToolTipTemplate = "";
            background9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(235)))), ((int)(((byte)(238)))));
            chartArea5.Background = background9;
            line50.Length = 4;
            subValue3.Line = line50;
            element3.DefaultSubValue = subValue3;
            element3.Hotspot = hotspot13;
            legendEntry5.Background = background10;
            line51.Color = System.Drawing.Color.Empty;
            legendEntry5.DividerLine = line51;
            legendEntry5.Hotspot = hotspot14;
            element3.LegendEntry = legendEntry5;
            element3.XAxisTick = null;
            element3.YAxisTick = null;
            chartArea5.DefaultElement = element3;
            line52.Color = System.Drawing.Color.LightGray;
            chartArea5.InteriorLine = line52;
            label7.Font = new System.Drawing.Font("Tahoma", 8F);
            label7.Hotspot = hotspot15;
            label7.Truncation = truncation7;
            chartArea5.Label = label7;
            chartArea5.LegendBox = null;
            line53.Color = System.Drawing.Color.Gray;
            chartArea5.Line = line53;
            chartArea5.Shadow = shadow7;
            chartArea5.StartDateOfYear = new System.DateTime(((long)(0)));
            background11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(219)))));
            box4.Background = background11;
            line54.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            box4.InteriorLine = line54;
            label8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(45)))), ((int)(((byte)(38)))));
            label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            label8.Hotspot = hotspot16;
            label8.Truncation = truncation8;
            box4.Label = label8;
            line55.Color = System.Drawing.Color.Gray;
            box4.Line = line55;
            box4.Position = null;
            box4.Shadow = shadow8;
            box4.Visible = true;
            chartArea5.TitleBox = box4;
            chartArea5.XAxis = axis7;
            this.outgoingChartAvgWeeklySpeeds.VolumeArea = chartArea5;
            // 
            // outgoingTabChartDailyVols
            // 
            this.outgoingTabChartDailyVols.Controls.Add(this.splitContainer10);
            this.outgoingTabChartDailyVols.Name = "outgoingTabChartDailyVols";
            resources.ApplyResources(this.outgoingTabChartDailyVols, "outgoingTabChartDailyVols");
            // 
            // splitContainer10
            // 
            resources.ApplyResources(this.splitContainer10, "splitContainer10");
            this.splitContainer10.Name = "splitContainer10";
            // 
            // splitContainer10.Panel1
            // 
            this.splitContainer10.Panel1.Controls.Add(this.labelOutboundProjectNotesWeeklyVolumes);
            this.splitContainer10.Panel1.Controls.Add(this.label55);
            this.splitContainer10.Panel1.Controls.Add(this.outgoingCheckBoxEnCmpWkVol);
            this.splitContainer10.Panel1.Controls.Add(this.outgoingListBoxCmpWkVol);
            this.splitContainer10.Panel1.Controls.Add(this.labelOutboundProjectWeeklyVolumes);
            this.splitContainer10.Panel1.Controls.Add(this.label40);
            this.splitContainer10.Panel1.Controls.Add(this.labelOutboundLocationWeeklyVolumes);
            this.splitContainer10.Panel1.Controls.Add(this.label42);
            this.splitContainer10.Panel1.Controls.Add(this.label43);
            this.splitContainer10.Panel1.Controls.Add(this.outgoingListBoxVolChartSelectWeek);
            // 
            // splitContainer10.Panel2
            // 
            this.splitContainer10.Panel2.Controls.Add(this.outgoingChartAvgWeeklyVols);
            // 
            // labelOutboundProjectNotesWeeklyVolumes
            // 
            resources.ApplyResources(this.labelOutboundProjectNotesWeeklyVolumes, "labelOutboundProjectNotesWeeklyVolumes");
            this.labelOutboundProjectNotesWeeklyVolumes.Name = "labelOutboundProjectNotesWeeklyVolumes";
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // outgoingCheckBoxEnCmpWkVol
            // 
            resources.ApplyResources(this.outgoingCheckBoxEnCmpWkVol, "outgoingCheckBoxEnCmpWkVol");
            this.outgoingCheckBoxEnCmpWkVol.Name = "outgoingCheckBoxEnCmpWkVol";
            this.outgoingCheckBoxEnCmpWkVol.UseVisualStyleBackColor = true;
            this.outgoingCheckBoxEnCmpWkVol.CheckedChanged += new System.EventHandler(this.outgoingCheckBoxEnCmpWkVol_CheckedChanged);
            // 
            // outgoingListBoxCmpWkVol
            // 
            this.outgoingListBoxCmpWkVol.FormattingEnabled = true;
            resources.ApplyResources(this.outgoingListBoxCmpWkVol, "outgoingListBoxCmpWkVol");
            this.outgoingListBoxCmpWkVol.Name = "outgoingListBoxCmpWkVol";
            this.outgoingListBoxCmpWkVol.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.outgoingListBoxCmpWkVol.SelectedIndexChanged += new System.EventHandler(this.outgoingListBoxCmpWkVol_SelectedIndexChanged);
            // 
            // labelOutboundProjectWeeklyVolumes
            // 
            resources.ApplyResources(this.labelOutboundProjectWeeklyVolumes, "labelOutboundProjectWeeklyVolumes");
            this.labelOutboundProjectWeeklyVolumes.Name = "labelOutboundProjectWeeklyVolumes";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // labelOutboundLocationWeeklyVolumes
            // 
            resources.ApplyResources(this.labelOutboundLocationWeeklyVolumes, "labelOutboundLocationWeeklyVolumes");
            this.labelOutboundLocationWeeklyVolumes.Name = "labelOutboundLocationWeeklyVolumes";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // outgoingListBoxVolChartSelectWeek
            // 
            this.outgoingListBoxVolChartSelectWeek.FormattingEnabled = true;
            resources.ApplyResources(this.outgoingListBoxVolChartSelectWeek, "outgoingListBoxVolChartSelectWeek");
            this.outgoingListBoxVolChartSelectWeek.Name = "outgoingListBoxVolChartSelectWeek";
            this.outgoingListBoxVolChartSelectWeek.SelectedIndexChanged += new System.EventHandler(this.outgoingListBoxVolChartSelectWeek_SelectedIndexChanged);
            // 
            // outgoingChartAvgWeeklyVols
            // 
            this.outgoingChartAvgWeeklyVols.Application = "";
            this.outgoingChartAvgWeeklyVols.ApplicationDNC = "";
            this.outgoingChartAvgWeeklyVols.Background.Color = System.Drawing.Color.White;
            background12.Color = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(235)))), ((int)(((byte)(238)))));
            chartArea4.Background = background12;
            line56.Color = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(28)))), ((int)(((byte)(59)))));
            line56.Length = 4;
            subValue4.Line = line56;
            element4.DefaultSubValue = subValue4;
            element4.Hotspot = hotspot17;
            legendEntry6.Background = background13;
            line57.Color = System.Drawing.Color.Empty;
            legendEntry6.DividerLine = line57;
            legendEntry6.Hotspot = hotspot18;
            element4.LegendEntry = legendEntry6;
            element4.XAxisTick = null;
            element4.YAxisTick = null;
            chartArea4.DefaultElement = element4;
            line58.Color = System.Drawing.Color.LightGray;
            chartArea4.InteriorLine = line58;
            label9.Font = new System.Drawing.Font("Tahoma", 8F);
            label9.Hotspot = hotspot19;
            label9.Truncation = truncation9;
            chartArea4.Label = label9;
            background14.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(219)))));
            legendBox4.Background = background14;
            legendBox4.CornerBottomRight = dotnetCHARTING.WinForms.BoxCorner.Cut;
            legendEntry7.Background = background15;
            line59.Color = System.Drawing.Color.Empty;
            legendEntry7.DividerLine = line59;
            legendEntry7.Hotspot = hotspot20;
            label10.Hotspot = hotspot21;
            label10.Truncation = truncation10;
            legendEntry7.LabelStyle = label10;
            legendBox4.DefaultEntry = legendEntry7;
            legendEntry8.Background = background16;
            line60.Color = System.Drawing.Color.Gray;
            legendEntry8.DividerLine = line60;
            legendEntry8.Hotspot = hotspot22;
            legendEntry8.Name = "Name";
            legendEntry8.SortOrder = -1;
            legendEntry8.Value = "Value";
            legendEntry8.Visible = false;
            legendBox4.HeaderEntry = legendEntry8;
            line61.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            legendBox4.InteriorLine = line61;
            legendBox4.LabelStyle = label10;
            line62.Color = System.Drawing.Color.Gray;
            legendBox4.Line = line62;
            legendBox4.Padding = 4;
            legendBox4.Position = dotnetCHARTING.WinForms.LegendBoxPosition.Top;
            legendBox4.Shadow = shadow9;
            legendBox4.Visible = true;
            chartArea4.LegendBox = legendBox4;
            line63.Color = System.Drawing.Color.Gray;
            chartArea4.Line = line63;
            chartArea4.Shadow = shadow10;
            chartArea4.StartDateOfYear = new System.DateTime(((long)(0)));
            background17.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(219)))));
            box5.Background = background17;
            line64.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            box5.InteriorLine = line64;
            label11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(45)))), ((int)(((byte)(38)))));
            label11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            label11.Hotspot = hotspot23;
            label11.Truncation = truncation11;
            box5.Label = label11;
            line65.Color = System.Drawing.Color.Gray;
            box5.Line = line65;
            box5.Position = null;
            box5.Shadow = shadow11;
            box5.Visible = true;
            chartArea4.TitleBox = box5;
            axis10.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Overlap;
            line66.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            line66.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            axisTick9.GridLine = line66;
            line67.Color = System.Drawing.Color.Gray;
            line67.Length = 2;
            axisTick9.Line = line67;
            axisTick9.ValueLow = double.NaN;
            axis10.DefaultMinorTick = axisTick9;
            line68.Color = System.Drawing.Color.LightGray;
            axisTick10.GridLine = line68;
            line69.Length = 3;
            axisTick10.Line = line69;
            axisTick10.ValueLow = double.NaN;
            axis10.DefaultTick = axisTick10;
            axis10.LabelMarker = null;
            axis10.LogarithmicBase = 10D;
            axis10.OverlappingCircularLabelSeparator = " & ";
            axis10.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis10.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange7.ValueLow = double.NaN;
            axis10.ScaleRange = scaleRange7;
            axis10.TickLabelAngle = 45F;
            axis10.TickLabelSeparatorLine = line70;
            line71.Color = System.Drawing.Color.Red;
            axisTick11.GridLine = line71;
            line72.Length = 3;
            axisTick11.Line = line72;
            axisTick11.ValueLow = double.NaN;
            axis10.ZeroTick = axisTick11;
            chartArea4.XAxis = axis10;
            axis11.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Overlap;
            line73.Color = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            line73.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            axisTick12.GridLine = line73;
            line74.Color = System.Drawing.Color.Gray;
            line74.Length = 2;
            axisTick12.Line = line74;
            axisTick12.ValueLow = double.NaN;
            axis11.DefaultMinorTick = axisTick12;
            line75.Color = System.Drawing.Color.LightGray;
            axisTick13.GridLine = line75;
            line76.Length = 3;
            axisTick13.Line = line76;
            axisTick13.ValueLow = double.NaN;
            axis11.DefaultTick = axisTick13;
            axis11.LabelMarker = null;
            axis11.LogarithmicBase = 10D;
            axis11.OverlappingCircularLabelSeparator = " & ";
            axis11.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis11.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange8.ValueLow = double.NaN;
            axis11.ScaleRange = scaleRange8;
            axis11.TickLabelAngle = 45F;
            axis11.TickLabelSeparatorLine = line77;
            line78.Color = System.Drawing.Color.Red;
            axisTick14.GridLine = line78;
            line79.Length = 3;
            axisTick14.Line = line79;
            axisTick14.Value = 0D;
            axisTick14.ValueHigh = 0D;
            axisTick14.ValueLow = 0D;
            axis11.ZeroTick = axisTick14;
            chartArea4.YAxis = axis11;
            this.outgoingChartAvgWeeklyVols.ChartArea = chartArea4;
            this.outgoingChartAvgWeeklyVols.DataGrid = null;
            axis12.CombinedElementsCalculation = dotnetCHARTING.WinForms.Calculation.Overlap;
            line80.Color = System.Drawing.Color.LightGray;
            axisTick15.GridLine = line80;
            line81.Length = 3;
            axisTick15.Line = line81;
            axisTick15.ValueLow = double.NaN;
            axis12.DefaultTick = axisTick15;
            axis12.LabelMarker = null;
            axis12.LogarithmicBase = 10D;
            axis12.OverlappingCircularLabelSeparator = " & ";
            axis12.RadarMode = dotnetCHARTING.WinForms.RadarMode.Spider;
            axis12.ScaleBreakStyle = dotnetCHARTING.WinForms.ScaleBreakStyle.ZigZag;
            scaleRange9.ValueLow = double.NaN;
            axis12.ScaleRange = scaleRange9;
            axis12.TickLabelAngle = 45F;
            axis12.TickLabelSeparatorLine = line82;
            line83.Color = System.Drawing.Color.Red;
            axisTick16.GridLine = line83;
            line84.Length = 3;
            axisTick16.Line = line84;
            axisTick16.ValueLow = double.NaN;
            axis12.ZeroTick = axisTick16;
            this.outgoingChartAvgWeeklyVols.DefaultAxis = axis12;
            this.outgoingChartAvgWeeklyVols.DefaultCultureName = "";
            line85.Color = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(28)))), ((int)(((byte)(59)))));
            line85.Length = 4;
            subValue5.Line = line85;
            element5.DefaultSubValue = subValue5;
            element5.Hotspot = hotspot24;
            legendEntry9.Background = background18;
            line86.Color = System.Drawing.Color.Empty;
            legendEntry9.DividerLine = line86;
            legendEntry9.Hotspot = hotspot25;
            element5.LegendEntry = legendEntry9;
            smartLabel2.Color = System.Drawing.Color.Empty;
            smartLabel2.Hotspot = hotspot26;
            line87.Color = System.Drawing.Color.Transparent;
            smartLabel2.Line = line87;
            smartLabel2.Truncation = truncation12;
            element5.SmartLabel = smartLabel2;
            element5.XAxisTick = null;
            element5.YAxisTick = null;
            this.outgoingChartAvgWeeklyVols.DefaultElement = element5;
            this.outgoingChartAvgWeeklyVols.DefaultShadow = shadow12;
            resources.ApplyResources(this.outgoingChartAvgWeeklyVols, "outgoingChartAvgWeeklyVols");
            this.outgoingChartAvgWeeklyVols.Mapping.DefaultShape.Background = background19;
            label12.Hotspot = hotspot27;
            label12.Truncation = truncation13;
            this.outgoingChartAvgWeeklyVols.Mapping.DefaultShape.Label = label12;
            this.outgoingChartAvgWeeklyVols.Mapping.DefaultShape.Line = line88;
            this.outgoingChartAvgWeeklyVols.Mapping.DefaultShape.Marker = elementMarker4;
            this.outgoingChartAvgWeeklyVols.Name = "outgoingChartAvgWeeklyVols";
            this.outgoingChartAvgWeeklyVols.NoDataLabel.Hotspot = hotspot28;
            this.outgoingChartAvgWeeklyVols.NoDataLabel.Text = "No Data";
            this.outgoingChartAvgWeeklyVols.NoDataLabel.Truncation = truncation14;
            this.outgoingChartAvgWeeklyVols.Palette = new System.Drawing.Color[] {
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
            this.outgoingChartAvgWeeklyVols.SmartLabelLine = line87;
            this.outgoingChartAvgWeeklyVols.SmartPaletteAutoSync = false;
            this.outgoingChartAvgWeeklyVols.StartDateOfYear = new System.DateTime(((long)(0)));
            this.outgoingChartAvgWeeklyVols.TempDirectory = "C:\\Documents and Settings\\user\\Local Settings\\Temp\\";
            this.outgoingChartAvgWeeklyVols.ToolTipTemplate = "";
            background20.Color = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(235)))), ((int)(((byte)(238)))));
            chartArea6.Background = background20;
            line89.Length = 4;
            subValue6.Line = line89;
            element6.DefaultSubValue = subValue6;
            element6.Hotspot = hotspot29;
            legendEntry10.Background = background21;
            line90.Color = System.Drawing.Color.Empty;
            legendEntry10.DividerLine = line90;
            legendEntry10.Hotspot = hotspot30;
            element6.LegendEntry = legendEntry10;
            element6.XAxisTick = null;
            element6.YAxisTick = null;
            chartArea6.DefaultElement = element6;
            line91.Color = System.Drawing.Color.LightGray;
            chartArea6.InteriorLine = line91;
            label13.Font = new System.Drawing.Font("Tahoma", 8F);
            label13.Hotspot = hotspot31;
            label13.Truncation = truncation15;
            chartArea6.Label = label13;
            chartArea6.LegendBox = null;
            line92.Color = System.Drawing.Color.Gray;
            chartArea6.Line = line92;
            chartArea6.Shadow = shadow13;
            chartArea6.StartDateOfYear = new System.DateTime(((long)(0)));
            background22.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(219)))));
            box6.Background = background22;
            line93.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            box6.InteriorLine = line93;
            label14.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(45)))), ((int)(((byte)(38)))));
            label14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            label14.Hotspot = hotspot32;
            label14.Truncation = truncation16;
            box6.Label = label14;
            line94.Color = System.Drawing.Color.Gray;
            box6.Line = line94;
            box6.Position = null;
            box6.Shadow = shadow14;
            box6.Visible = true;
            chartArea6.TitleBox = box6;
            chartArea6.XAxis = axis10;
            this.outgoingChartAvgWeeklyVols.VolumeArea = chartArea6;
            // 
            // outgoingTabChartWeeklyVols
            // 
            this.outgoingTabChartWeeklyVols.Controls.Add(this.splitContainer11);
            this.outgoingTabChartWeeklyVols.Name = "outgoingTabChartWeeklyVols";
            resources.ApplyResources(this.outgoingTabChartWeeklyVols, "outgoingTabChartWeeklyVols");
            // 
            // splitContainer11
            // 
            resources.ApplyResources(this.splitContainer11, "splitContainer11");
            this.splitContainer11.Name = "splitContainer11";
            // 
            // splitContainer11.Panel1
            // 
            this.splitContainer11.Panel1.Controls.Add(this.labelOutboundProjectNotesDailyVolumes);
            this.splitContainer11.Panel1.Controls.Add(this.label60);
            this.splitContainer11.Panel1.Controls.Add(this.labelOutboundDailyChartTotalVol);
            this.splitContainer11.Panel1.Controls.Add(this.label45);
            this.splitContainer11.Panel1.Controls.Add(this.labelOutboundLocationDailyVolumes);
        }
    }
}
