using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace BelsaRio.StatsAnalyzer
{
    public partial class BikeTrackReportForm : Form
    {
        /// <summary>
        /// Direction tabs (incoming, outgoing), each with the report, monthly and weekly grids and
        /// the weekly and daily volume charts; on the right the lanes and groups, the filter and the
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();

            splitContainer1 = new SplitContainer { Dock = DockStyle.Fill, Size = new Size(1280, 800), FixedPanel = FixedPanel.Panel2 };
            splitContainer1.SplitterDistance = 1000;
            tabControl = new XtraTabControl { Dock = DockStyle.Fill, Name = "tabControl" };
            splitContainer1.Panel1.Controls.Add(tabControl);

            splitContainer4 = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Size = new Size(270, 800), FixedPanel = FixedPanel.Panel2 };
            splitContainer4.SplitterDistance = 740;
            splitContainer1.Panel2.Controls.Add(splitContainer4);
            splitContainer5 = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Size = new Size(270, 740) };
            splitContainer5.SplitterDistance = 260;
            splitContainer4.Panel1.Controls.Add(splitContainer5);
            label50 = Place(splitContainer5.Panel1, new Label(), 5, 5, 250, 18, "Lanes and Groups");
            clbLanesAndGroups = Place(splitContainer5.Panel1, new CheckedListBox { CheckOnClick = true, DisplayMember = "LaneName", Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right }, 5, 25, 255, 230);
            filterControl1 = new BelsaRio.StatsAnalyzer.Components.FilterControl { Dock = DockStyle.Fill, Name = "filterControl1" };
            splitContainer5.Panel2.Controls.Add(filterControl1);
            exportButton = Place(splitContainer4.Panel2, new Button(), 10, 10, 110, 28, "Export");
            btnClose = Place(splitContainer4.Panel2, new Button(), 135, 10, 110, 28, "Close");

            // Incoming
            incomingTab = new XtraTabPage { Name = "incomingTab", Text = "Incoming" };
            tabControlIncoming = new XtraTabControl { Dock = DockStyle.Fill, Name = "tabControlIncoming" };
            incomingTab.Controls.Add(tabControlIncoming);
            analysisReportTabPageIncoming = new XtraTabPage { Name = "analysisReportTabPageIncoming", Text = "Analysis Report" };
            exRichTextBoxInc = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl { Dock = DockStyle.Fill, Name = "exRichTextBoxInc", ReadOnly = true };
            analysisReportTabPageIncoming.Controls.Add(exRichTextBoxInc);

            monthlyGridTabPageIncoming = new XtraTabPage { Name = "monthlyGridTabPageIncoming" };
            splitContainer6 = new SplitContainer();
            dataGridMonthlyAvgsInc = new DataGridView();
            SplitPage(monthlyGridTabPageIncoming, "Monthly Grid", splitContainer6, dataGridMonthlyAvgsInc);
            SetupDayGrid(dataGridMonthlyAvgsInc, dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn13 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn14 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn15 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn16 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn17 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn18 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn19 = new DataGridViewTextBoxColumn());
            label7 = Place(splitContainer6.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectMonthlyInc = Place(splitContainer6.Panel1, new Label(), 70, 5, 155, 18);
            label9 = Place(splitContainer6.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationMonthlyInc = Place(splitContainer6.Panel1, new Label(), 70, 25, 155, 18);
            label5 = Place(splitContainer6.Panel1, new Label(), 5, 50, 200, 18, "Select Month");
            listBoxSelectMonthInc = Place(splitContainer6.Panel1, new ListBox(), 5, 70, 215, 150);
            groupBox3 = Place(splitContainer6.Panel1, new GroupBox(), 5, 230, 215, 95, "Show");
            rbMthCountsInc = Place(groupBox3, new RadioButton { Checked = true }, 10, 20, 190, 20, "Counts");
            rbMthAvgSpdInc = Place(groupBox3, new RadioButton(), 10, 42, 190, 20, "Average Speeds");
            rbMth85SpeedInc = Place(groupBox3, new RadioButton(), 10, 64, 190, 20, "85th Percentile Speeds");

            weeklyGridTabPageIncoming = new XtraTabPage { Name = "weeklyGridTabPageIncoming" };
            splitContainer8 = new SplitContainer();
            dataGridWeeklyViewInc = new DataGridView();
            SplitPage(weeklyGridTabPageIncoming, "Weekly Grid", splitContainer8, dataGridWeeklyViewInc);
            SetupDayGrid(dataGridWeeklyViewInc, dataGridViewTextBoxColumn20 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn21 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn22 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn23 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn24 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn25 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn26 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn27 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn28 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn29 = new DataGridViewTextBoxColumn());
            label12 = Place(splitContainer8.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectWeeklyInc = Place(splitContainer8.Panel1, new Label(), 70, 5, 155, 18);
            label20 = Place(splitContainer8.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationWeeklyInc = Place(splitContainer8.Panel1, new Label(), 70, 25, 155, 18);
            label25 = Place(splitContainer8.Panel1, new Label(), 5, 45, 60, 18, "Week of:");
            labelWeeklyCntsWeekInc = Place(splitContainer8.Panel1, new Label(), 70, 45, 155, 18);
            label23 = Place(splitContainer8.Panel1, new Label(), 5, 65, 60, 18, "Total:");
            labelWeeklyTotalInc = Place(splitContainer8.Panel1, new Label(), 70, 65, 155, 18);
            label10 = Place(splitContainer8.Panel1, new Label(), 5, 90, 200, 18, "Select Week");
            listBoxSelectWeekInc = Place(splitContainer8.Panel1, new ListBox(), 5, 110, 215, 150);
            groupBox4 = Place(splitContainer8.Panel1, new GroupBox(), 5, 270, 215, 95, "Show");
            rbWkCountsInc = Place(groupBox4, new RadioButton { Checked = true }, 10, 20, 190, 20, "Counts");
            rbWkAvgSpdInc = Place(groupBox4, new RadioButton(), 10, 42, 190, 20, "Average Speeds");
            rbWk85SpeedInc = Place(groupBox4, new RadioButton(), 10, 64, 190, 20, "85th Percentile Speeds");

            tabChartWeeklyVolsInc = new XtraTabPage { Name = "tabChartWeeklyVolsInc" };
            splitContainer9 = new SplitContainer();
            chartAvgWeeklyVolsInc = new dotnetCHARTING.WinForms.Chart { Name = "chartAvgWeeklyVolsInc" };
            SplitPage(tabChartWeeklyVolsInc, "Weekly Volumes Chart", splitContainer9, chartAvgWeeklyVolsInc);
            label27 = Place(splitContainer9.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectChartVolsInc = Place(splitContainer9.Panel1, new Label(), 70, 5, 155, 18);
            label29 = Place(splitContainer9.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationWeeklyVolsInc = Place(splitContainer9.Panel1, new Label(), 70, 25, 155, 18);
            label30 = Place(splitContainer9.Panel1, new Label(), 5, 50, 200, 18, "Select Week");
            listBoxVolChartSelectWeekInc = Place(splitContainer9.Panel1, new ListBox(), 5, 70, 215, 150);
            checkBoxEnCmpWkVolInc = Place(splitContainer9.Panel1, new CheckBox(), 5, 230, 215, 20, "Compare Weeks");
            listBoxCmpWkVolInc = Place(splitContainer9.Panel1, new ListBox(), 5, 255, 215, 150);

            tabChartDailyVolsInc = new XtraTabPage { Name = "tabChartDailyVolsInc" };
            splitContainer10 = new SplitContainer();
            chartDailyVolsInc = new dotnetCHARTING.WinForms.Chart { Name = "chartDailyVolsInc" };
            SplitPage(tabChartDailyVolsInc, "Daily Volumes Chart", splitContainer10, chartDailyVolsInc);
            label35 = Place(splitContainer10.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectDailyVolChartInc = Place(splitContainer10.Panel1, new Label(), 70, 5, 155, 18);
            label36 = Place(splitContainer10.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationDailyVolChartInc = Place(splitContainer10.Panel1, new Label(), 70, 25, 155, 18);
            label32 = Place(splitContainer10.Panel1, new Label(), 5, 45, 60, 18, "Total:");
            labelDailyChartTotalVolInc = Place(splitContainer10.Panel1, new Label(), 70, 45, 155, 18);
            label37 = Place(splitContainer10.Panel1, new Label(), 5, 70, 200, 18, "Select Week");
            listBoxDailyVolChartSelectWeekInc = Place(splitContainer10.Panel1, new ListBox(), 5, 90, 215, 150);

            tabControlIncoming.TabPages.AddRange(new[] { analysisReportTabPageIncoming, monthlyGridTabPageIncoming, weeklyGridTabPageIncoming, tabChartWeeklyVolsInc, tabChartDailyVolsInc });

            // Outgoing
            outgoingTab = new XtraTabPage { Name = "outgoingTab", Text = "Outgoing" };
            tabControlOutgoing = new XtraTabControl { Dock = DockStyle.Fill, Name = "tabControlOutgoing" };
            outgoingTab.Controls.Add(tabControlOutgoing);
            analysisReportTabPageOut = new XtraTabPage { Name = "analysisReportTabPageOut", Text = "Analysis Report" };
            exRichTextBoxOut = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl { Dock = DockStyle.Fill, Name = "exRichTextBoxOut", ReadOnly = true };
            analysisReportTabPageOut.Controls.Add(exRichTextBoxOut);

            monthlyGridTabPageOut = new XtraTabPage { Name = "monthlyGridTabPageOut" };
            splitContainer11 = new SplitContainer();
            dataGridMonthlyAvgsOut = new DataGridView();
            SplitPage(monthlyGridTabPageOut, "Monthly Grid", splitContainer11, dataGridMonthlyAvgsOut);
            SetupDayGrid(dataGridMonthlyAvgsOut, dataGridViewTextBoxColumn30 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn31 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn32 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn33 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn34 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn35 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn36 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn37 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn38 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn39 = new DataGridViewTextBoxColumn());
            label40 = Place(splitContainer11.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectMonthlyOut = Place(splitContainer11.Panel1, new Label(), 70, 5, 155, 18);
            label42 = Place(splitContainer11.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationMonthlyOut = Place(splitContainer11.Panel1, new Label(), 70, 25, 155, 18);
            label38 = Place(splitContainer11.Panel1, new Label(), 5, 50, 200, 18, "Select Month");
            listBoxSelectMonthOut = Place(splitContainer11.Panel1, new ListBox(), 5, 70, 215, 150);
            groupBox5 = Place(splitContainer11.Panel1, new GroupBox(), 5, 230, 215, 95, "Show");
            rbMthCountsOut = Place(groupBox5, new RadioButton { Checked = true }, 10, 20, 190, 20, "Counts");
            rbMthAvgSpdOut = Place(groupBox5, new RadioButton(), 10, 42, 190, 20, "Average Speeds");
            rbMth85SpeedOut = Place(groupBox5, new RadioButton(), 10, 64, 190, 20, "85th Percentile Speeds");

            weeklyGridTabPageOut = new XtraTabPage { Name = "weeklyGridTabPageOut" };
            splitContainer13 = new SplitContainer();
            dataGridWeeklyViewOut = new DataGridView();
            SplitPage(weeklyGridTabPageOut, "Weekly Grid", splitContainer13, dataGridWeeklyViewOut);
            SetupDayGrid(dataGridWeeklyViewOut, dataGridViewTextBoxColumn40 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn41 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn42 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn43 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn44 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn45 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn46 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn47 = new DataGridViewTextBoxColumn(),
                dataGridViewTextBoxColumn48 = new DataGridViewTextBoxColumn(), dataGridViewTextBoxColumn49 = new DataGridViewTextBoxColumn());
            label45 = Place(splitContainer13.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectWeeklyOut = Place(splitContainer13.Panel1, new Label(), 70, 5, 155, 18);
            label52 = Place(splitContainer13.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationWeeklyOut = Place(splitContainer13.Panel1, new Label(), 70, 25, 155, 18);
            label56 = Place(splitContainer13.Panel1, new Label(), 5, 45, 60, 18, "Week of:");
            labelWeeklyCntsWeekOut = Place(splitContainer13.Panel1, new Label(), 70, 45, 155, 18);
            label54 = Place(splitContainer13.Panel1, new Label(), 5, 65, 60, 18, "Total:");
            labelWeeklyTotalOut = Place(splitContainer13.Panel1, new Label(), 70, 65, 155, 18);
            label43 = Place(splitContainer13.Panel1, new Label(), 5, 90, 200, 18, "Select Week");
            listBoxSelectWeekOut = Place(splitContainer13.Panel1, new ListBox(), 5, 110, 215, 150);
            groupBox6 = Place(splitContainer13.Panel1, new GroupBox(), 5, 270, 215, 95, "Show");
            rbWkCountsOut = Place(groupBox6, new RadioButton { Checked = true }, 10, 20, 190, 20, "Counts");
            rbWkAvgSpdOut = Place(groupBox6, new RadioButton(), 10, 42, 190, 20, "Average Speeds");
            rbWk85SpeedOut = Place(groupBox6, new RadioButton(), 10, 64, 190, 20, "85th Percentile Speeds");

            tabChartWeeklyVolsOut = new XtraTabPage { Name = "tabChartWeeklyVolsOut" };
            splitContainer14 = new SplitContainer();
            chartAvgWeeklyVolsOut = new dotnetCHARTING.WinForms.Chart { Name = "chartAvgWeeklyVolsOut" };
            SplitPage(tabChartWeeklyVolsOut, "Weekly Volumes Chart", splitContainer14, chartAvgWeeklyVolsOut);
            label58 = Place(splitContainer14.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectChartVolsOut = Place(splitContainer14.Panel1, new Label(), 70, 5, 155, 18);
            label60 = Place(splitContainer14.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationWeeklyVolsOut = Place(splitContainer14.Panel1, new Label(), 70, 25, 155, 18);
            label61 = Place(splitContainer14.Panel1, new Label(), 5, 50, 200, 18, "Select Week");
            listBoxVolChartSelectWeekOut = Place(splitContainer14.Panel1, new ListBox(), 5, 70, 215, 150);
            checkBoxEnCmpWkVolOut = Place(splitContainer14.Panel1, new CheckBox(), 5, 230, 215, 20, "Compare Weeks");
            listBoxCmpWkVolOut = Place(splitContainer14.Panel1, new ListBox(), 5, 255, 215, 150);

            tabChartDailyVolsOut = new XtraTabPage { Name = "tabChartDailyVolsOut" };
            splitContainer15 = new SplitContainer();
            chartDailyVolsOut = new dotnetCHARTING.WinForms.Chart { Name = "chartDailyVolsOut" };
            SplitPage(tabChartDailyVolsOut, "Daily Volumes Chart", splitContainer15, chartDailyVolsOut);
            label66 = Place(splitContainer15.Panel1, new Label(), 5, 5, 60, 18, "Project:");
            labelProjectDailyVolChartOut = Place(splitContainer15.Panel1, new Label(), 70, 5, 155, 18);
            label67 = Place(splitContainer15.Panel1, new Label(), 5, 25, 60, 18, "Location:");
            labelLocationDailyVolChartOut = Place(splitContainer15.Panel1, new Label(), 70, 25, 155, 18);
            label63 = Place(splitContainer15.Panel1, new Label(), 5, 45, 60, 18, "Total:");
            labelDailyChartTotalVolOut = Place(splitContainer15.Panel1, new Label(), 70, 45, 155, 18);
            label68 = Place(splitContainer15.Panel1, new Label(), 5, 70, 200, 18, "Select Week");
            listBoxDailyVolChartSelectWeekOut = Place(splitContainer15.Panel1, new ListBox(), 5, 90, 215, 150);

            tabControlOutgoing.TabPages.AddRange(new[] { analysisReportTabPageOut, monthlyGridTabPageOut, weeklyGridTabPageOut, tabChartWeeklyVolsOut, tabChartDailyVolsOut });
            tabControl.TabPages.AddRange(new[] { incomingTab, outgoingTab });

            // Events
            exportButton.Click += ExportButton_Click;
            btnClose.Click += BtnClose_Click;
            tabControl.SelectedPageChanged += TabControl_SelectedPageChanged;
            tabControlIncoming.SelectedPageChanged += TabControlIncoming_SelectedPageChanged;
            clbLanesAndGroups.ItemCheck += ClbLanesAndGroups_ItemCheck;
            foreach (RadioButton rb in new[] { rbMthCountsInc, rbMthAvgSpdInc, rbMth85SpeedInc })
                rb.CheckedChanged += MonthlyDisplayDataRadioButtonsInc_CheckedChanged;
            foreach (RadioButton rb in new[] { rbWkCountsInc, rbWkAvgSpdInc, rbWk85SpeedInc })
                rb.CheckedChanged += WeeklyDisplayDataRadioButtonsInc_CheckedChanged;
            foreach (RadioButton rb in new[] { rbMthCountsOut, rbMthAvgSpdOut, rbMth85SpeedOut })
                rb.CheckedChanged += MonthlyDisplayDataRadioButtonsOut_CheckedChanged;
            foreach (RadioButton rb in new[] { rbWkCountsOut, rbWkAvgSpdOut, rbWk85SpeedOut })
                rb.CheckedChanged += WeeklyDisplayDataRadioButtonsOut_CheckedChanged;
            listBoxSelectMonthInc.SelectedIndexChanged += ListBoxSelectMonthInc_SelectedIndexChanged;
            listBoxSelectWeekInc.SelectedIndexChanged += ListBoxSelectWeekInc_SelectedIndexChanged;
            listBoxVolChartSelectWeekInc.SelectedIndexChanged += ListBoxVolChartSelectWeekInc_SelectedIndexChanged;
            listBoxDailyVolChartSelectWeekInc.SelectedIndexChanged += ListBoxDailyVolChartSelectWeekInc_SelectedIndexChanged;
            listBoxCmpWkVolInc.SelectedIndexChanged += ListBoxCmpWkVolInc_SelectedIndexChanged;
            checkBoxEnCmpWkVolInc.CheckedChanged += CheckBoxEnCmpWkVolInc_CheckedChanged;
            listBoxSelectMonthOut.SelectedIndexChanged += ListBoxSelectMonthOut_SelectedIndexChanged;
            listBoxSelectWeekOut.SelectedIndexChanged += ListBoxSelectWeekOut_SelectedIndexChanged;
            listBoxVolChartSelectWeekOut.SelectedIndexChanged += ListBoxVolChartSelectWeekOut_SelectedIndexChanged;
            listBoxDailyVolChartSelectWeekOut.SelectedIndexChanged += ListBoxDailyVolChartSelectWeekOut_SelectedIndexChanged;
            listBoxCmpWkVolOut.SelectedIndexChanged += ListBoxCmpWkVolOut_SelectedIndexChanged;
            checkBoxEnCmpWkVolOut.CheckedChanged += CheckBoxEnCmpWkVolOut_CheckedChanged;

            // The form
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1280, 800);
            Controls.Add(splitContainer1);
            KeyPreview = true;
            Name = "BikeTrackReportForm";
            WindowState = FormWindowState.Maximized;
            Load += BikeTrackReportForm_Load;
            KeyDown += BikeTrackReportForm_KeyDown;
            FormClosed += BikeTrackReportForm_FormClosed;
            Resize += BikeTrackReportForm_Resize;
            ResumeLayout(false);
        }

        /// <summary>
        /// Adds the control to the parent at (x, y) with the given size and, when given, text.
        /// Shared with SpeedLaneReportForm's designer part.
        /// </summary>
        internal static T Place<T>(Control parent, T control, int x, int y, int width, int height, string text = null) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
            if (text != null)
                control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Fills the page with the split container: the selectors in its fixed left panel, the
        /// content filling the right one.
        /// </summary>
        internal static void SplitPage(XtraTabPage page, string text, SplitContainer split, Control content)
        {
            page.Text = text;
            split.Dock = DockStyle.Fill;
            split.FixedPanel = FixedPanel.Panel1;
            split.Size = new Size(1000, 700);
            split.SplitterDistance = 230;
            content.Dock = DockStyle.Fill;
            split.Panel2.Controls.Add(content);
            page.Controls.Add(split);
        }

        /// <summary>
        /// The ten read-only columns the weekly and monthly grids are filled into: the hour, Monday
        /// to Sunday, the weekday and the weekend average.
        /// </summary>
        internal static void SetupDayGrid(DataGridView grid, params DataGridViewTextBoxColumn[] columns)
        {
            string[] headers = { "Hour", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday", "Weekday Avg", "Weekend Avg" };
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i].HeaderText = headers[i];
                columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            grid.Columns.AddRange(columns);
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        }
    }
}
