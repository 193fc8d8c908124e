using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SpeedLaneReportForm : Form
    {
        #region Controls
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private XtraTabControl tabControl;
        private XtraTabPage analysisReportTabPage;
        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl exRichTextBox1;
        private XtraTabPage monthlyGridTabPage;
        private ListBox listBoxSelectMonth;
        private RadioButton rbMthCounts;
        private RadioButton rbMthAvgSpd;
        private RadioButton rbMth85Speed;
        private RadioButton rbMthAvgSpeeder;
        private RadioButton rbMthSpeederCnt;
        private Label labelProjectMonthly;
        private Label labelLocationMonthly;
        private DataGridView dataGridMonthlyAvgs;
        private XtraTabPage weeklyGridTabPage;
        private ListBox listBoxSelectWeek;
        private RadioButton rbWkCounts;
        private RadioButton rbWkAvgSpd;
        private RadioButton rbWk85Speed;
        private RadioButton rbWkAvgSpeeder;
        private RadioButton rbWkSpeederCnt;
        private Label labelProjectWeekly;
        private Label labelLocationWeekly;
        private Label labelWeeklyCntsWeek;
        private Label labelWeeklyTotal;
        private DataGridView dataGridWeeklyView;
        private XtraTabPage tabChartWeeklyVols;
        private ListBox listBoxVolChartSelectWeek;
        private CheckBox checkBoxEnCmpWkVol;
        private ListBox listBoxCmpWkVol;
        private Label labelProjectChartVols;
        private Label labelLocationWeeklyVols;
        private dotnetCHARTING.WinForms.Chart chartAvgWeeklyVols;
        private XtraTabPage tabChartDailyVols;
        private ListBox listBoxDailyVolChartSelectWeek;
        private Label labelProjectDailyVolChart;
        private Label labelLocationDailyVolChart;
        private Label labelDailyChartTotalVol;
        private dotnetCHARTING.WinForms.Chart chartDailyVols;
        private CheckedListBox clbLanesAndGroups;
        private CheckedListBox clbVehicleClasses;
        private BelsaRio.StatsAnalyzer.Components.FilterControl filterControl1;
        private Button exportButton;
        private Button exportRawCSVButton;
        private Button okbtn;
        #endregion

        /// <summary>
        /// The report, monthly and weekly grids and the weekly and daily volume charts in tabs; on
        /// the right the lanes and groups, the vehicle classes, the filter and the buttons. Laid out
        /// with BikeTrackReportForm's designer helpers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();

            splitContainer1 = new SplitContainer { Dock = DockStyle.Fill, Size = new Size(1280, 800), FixedPanel = FixedPanel.Panel2 };
            splitContainer1.SplitterDistance = 1000;
            tabControl = new XtraTabControl { Dock = DockStyle.Fill, Name = "tabControl" };
            splitContainer1.Panel1.Controls.Add(tabControl);

            Panel side = splitContainer1.Panel2;
            BikeTrackReportForm.Place(side, new Label(), 5, 5, 250, 18, "Lanes and Groups");
            clbLanesAndGroups = BikeTrackReportForm.Place(side, new CheckedListBox { CheckOnClick = true, DisplayMember = "LaneName" }, 5, 25, 255, 160);
            BikeTrackReportForm.Place(side, new Label(), 5, 190, 250, 18, "Vehicle Classes");
            clbVehicleClasses = BikeTrackReportForm.Place(side, new CheckedListBox { CheckOnClick = true }, 5, 210, 255, 130);
            filterControl1 = BikeTrackReportForm.Place(side, new BelsaRio.StatsAnalyzer.Components.FilterControl { Name = "filterControl1" }, 5, 345, 260, 360);
            exportButton = BikeTrackReportForm.Place(side, new Button(), 5, 715, 80, 28, "Export");
            exportRawCSVButton = BikeTrackReportForm.Place(side, new Button(), 90, 715, 90, 28, "Export CSV");
            okbtn = BikeTrackReportForm.Place(side, new Button(), 185, 715, 75, 28, "Close");

            analysisReportTabPage = new XtraTabPage { Name = "analysisReportTabPage", Text = "Analysis Report" };
            exRichTextBox1 = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl { Dock = DockStyle.Fill, Name = "exRichTextBox1", ReadOnly = true };
            analysisReportTabPage.Controls.Add(exRichTextBox1);

            monthlyGridTabPage = new XtraTabPage { Name = "monthlyGridTabPage" };
            var split = new SplitContainer();
            dataGridMonthlyAvgs = new DataGridView();
            BikeTrackReportForm.SplitPage(monthlyGridTabPage, "Monthly Grid", split, dataGridMonthlyAvgs);
            BikeTrackReportForm.SetupDayGrid(dataGridMonthlyAvgs, Enumerable.Range(0, 10).Select(i => new DataGridViewTextBoxColumn()).ToArray());
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectMonthly = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 5, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationMonthly = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 25, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 50, 200, 18, "Select Month");
            listBoxSelectMonth = BikeTrackReportForm.Place(split.Panel1, new ListBox(), 5, 70, 215, 150);
            var group = BikeTrackReportForm.Place(split.Panel1, new GroupBox(), 5, 230, 215, 140, "Show");
            rbMthCounts = BikeTrackReportForm.Place(group, new RadioButton { Checked = true }, 10, 20, 190, 20, "Counts");
            rbMthAvgSpd = BikeTrackReportForm.Place(group, new RadioButton(), 10, 42, 190, 20, "Average Speeds");
            rbMth85Speed = BikeTrackReportForm.Place(group, new RadioButton(), 10, 64, 190, 20, "85th Percentile Speeds");
            rbMthAvgSpeeder = BikeTrackReportForm.Place(group, new RadioButton(), 10, 86, 190, 20, "Average Speeder Speeds");
            rbMthSpeederCnt = BikeTrackReportForm.Place(group, new RadioButton(), 10, 108, 190, 20, "Speeder Counts");

            weeklyGridTabPage = new XtraTabPage { Name = "weeklyGridTabPage" };
            split = new SplitContainer();
            dataGridWeeklyView = new DataGridView();
            BikeTrackReportForm.SplitPage(weeklyGridTabPage, "Weekly Grid", split, dataGridWeeklyView);
            BikeTrackReportForm.SetupDayGrid(dataGridWeeklyView, Enumerable.Range(0, 10).Select(i => new DataGridViewTextBoxColumn()).ToArray());
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectWeekly = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 5, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationWeekly = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 25, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 45, 60, 18, "Week of:");
            labelWeeklyCntsWeek = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 45, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 65, 60, 18, "Total:");
            labelWeeklyTotal = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 65, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 90, 200, 18, "Select Week");
            listBoxSelectWeek = BikeTrackReportForm.Place(split.Panel1, new ListBox(), 5, 110, 215, 150);
            group = BikeTrackReportForm.Place(split.Panel1, new GroupBox(), 5, 270, 215, 140, "Show");
            rbWkCounts = BikeTrackReportForm.Place(group, new RadioButton { Checked = true }, 10, 20, 190, 20, "Counts");
            rbWkAvgSpd = BikeTrackReportForm.Place(group, new RadioButton(), 10, 42, 190, 20, "Average Speeds");
            rbWk85Speed = BikeTrackReportForm.Place(group, new RadioButton(), 10, 64, 190, 20, "85th Percentile Speeds");
            rbWkAvgSpeeder = BikeTrackReportForm.Place(group, new RadioButton(), 10, 86, 190, 20, "Average Speeder Speeds");
            rbWkSpeederCnt = BikeTrackReportForm.Place(group, new RadioButton(), 10, 108, 190, 20, "Speeder Counts");

            // updateShownChartTabPage finds the chart pages by these names.
            tabChartWeeklyVols = new XtraTabPage { Name = "tabChartWeeklyVols" };
            split = new SplitContainer();
            chartAvgWeeklyVols = new dotnetCHARTING.WinForms.Chart { Name = "chartAvgWeeklyVols" };
            BikeTrackReportForm.SplitPage(tabChartWeeklyVols, "Weekly Volumes Chart", split, chartAvgWeeklyVols);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectChartVols = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 5, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationWeeklyVols = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 25, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 50, 200, 18, "Select Week");
            listBoxVolChartSelectWeek = BikeTrackReportForm.Place(split.Panel1, new ListBox(), 5, 70, 215, 150);
            checkBoxEnCmpWkVol = BikeTrackReportForm.Place(split.Panel1, new CheckBox(), 5, 230, 215, 20, "Compare Weeks");
            listBoxCmpWkVol = BikeTrackReportForm.Place(split.Panel1, new ListBox(), 5, 255, 215, 150);

            tabChartDailyVols = new XtraTabPage { Name = "tabChartDailyVols" };
            split = new SplitContainer();
            chartDailyVols = new dotnetCHARTING.WinForms.Chart { Name = "chartDailyVols" };
            BikeTrackReportForm.SplitPage(tabChartDailyVols, "Daily Volumes Chart", split, chartDailyVols);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectDailyVolChart = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 5, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationDailyVolChart = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 25, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 45, 60, 18, "Total:");
            labelDailyChartTotalVol = BikeTrackReportForm.Place(split.Panel1, new Label(), 70, 45, 155, 18);
            BikeTrackReportForm.Place(split.Panel1, new Label(), 5, 70, 200, 18, "Select Week");
            listBoxDailyVolChartSelectWeek = BikeTrackReportForm.Place(split.Panel1, new ListBox(), 5, 90, 215, 150);

            tabControl.TabPages.AddRange(new[] { analysisReportTabPage, monthlyGridTabPage, weeklyGridTabPage, tabChartWeeklyVols, tabChartDailyVols });

            // Events
            okbtn.Click += okbtn_Click;
            exportButton.Click += exportButton_Click;
            exportRawCSVButton.Click += exportRawCSVButton_Click;
            clbLanesAndGroups.ItemCheck += clbLanesAndGroups_ItemCheck;
            clbVehicleClasses.ItemCheck += clbClass_ItemCheck;
            tabControl.SelectedPageChanged += tabControl_SelectedPageChanged;
            listBoxSelectMonth.SelectedIndexChanged += listBoxSelectMonth_SelectedIndexChanged;
            listBoxSelectWeek.SelectedIndexChanged += listBoxSelectWeek_SelectedIndexChanged;
            listBoxVolChartSelectWeek.SelectedIndexChanged += listBoxVolChartSelectWeek_SelectedIndexChanged;
            listBoxDailyVolChartSelectWeek.SelectedIndexChanged += listBoxDailyVolChartSelectWeek_SelectedIndexChanged;
            listBoxCmpWkVol.SelectedIndexChanged += listBoxCmpWkVol_SelectedIndexChanged;
            checkBoxEnCmpWkVol.CheckedChanged += checkBoxEnCmpWkVol_CheckedChanged;
            dataGridWeeklyView.CellContentClick += dataGridWeeklyCnts_CellContentClick;
            dataGridMonthlyAvgs.CellContentClick += dataGridMonthlyAvgs_CellContentClick;
            rbMthCounts.CheckedChanged += rbMthCounts_CheckedChanged;
            rbMthAvgSpd.CheckedChanged += rbMthAvgSpd_CheckedChanged;
            rbMth85Speed.CheckedChanged += rbMth85Speed_CheckedChanged;
            rbMthAvgSpeeder.CheckedChanged += rbMthAvgSpeeder_CheckedChanged;
            rbMthSpeederCnt.CheckedChanged += rbMthSpeederCnt_CheckedChanged;
            rbWkCounts.CheckedChanged += rbWkCounts_CheckedChanged;
            rbWkAvgSpd.CheckedChanged += rbWkAvgSpd_CheckedChanged;
            rbWk85Speed.CheckedChanged += rbWk85Speed_CheckedChanged;
            rbWkAvgSpeeder.CheckedChanged += rbWkAvgSpeeder_CheckedChanged;
            rbWkSpeederCnt.CheckedChanged += rbWkSpeederCnt_CheckedChanged;

            // The form
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1280, 800);
            Controls.Add(splitContainer1);
            KeyPreview = true;
            Name = "SpeedLaneReportForm";
            WindowState = FormWindowState.Maximized;
            Load += reportForm_Load;
            KeyDown += SpeedLaneReportForm_KeyDown;
            FormClosed += SpeedLaneReportForm_FormClosed;
            Resize += reportForm_Resize;
            ResumeLayout(false);
        }
    }
}
