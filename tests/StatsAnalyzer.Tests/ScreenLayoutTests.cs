using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelsaRio.Core;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer;
using DevExpress.XtraTab;
using Xunit;
using static StatsAnalyzer.Tests.DatFiles;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // What a user sees on screens laid out by their .resx files: the project's tab as the Dashboard opens it
    // (LaneReportTests.Show), its date view's calendar and its GPS map. (The vehicle classes' rows are checked in
    // DashboardTests.VehicleClassIsAddedAndSaved.)
    [Collection("StatsDB")]
    public class ScreenLayoutTests : RadarWindowTestBase
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 4);

        // The calendar's cell of that day, found by the calendar's own hit test.
        private static Rectangle Cell(MonthCalendar calendar, DateTime day)
        {
            var points = Enumerable.Range(0, calendar.Width).SelectMany(x => Enumerable.Range(0, calendar.Height).Select(y => new Point(x, y)))
                .Where(p => calendar.HitTest(p).HitArea == MonthCalendar.HitArea.Date && calendar.HitTest(p).Time.Date == day).ToList();
            return Rectangle.FromLTRB(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X) + 1, points.Max(p => p.Y) + 1);
        }

        private static void Mouse(Control control, string handler, Rectangle at)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, at.X + at.Width / 2, at.Y + at.Height / 2, 0);
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        // The radar window as the program opens it, connected to a PD300, an SS300 and a SpeedLane Pro (window at its design
        // size, narrowed for the SS300): on each of its tabs, and each tab inside them, every button, input and chart lies
        // inside the tab page or in a part that scrolls.
        [Fact]
        public void RadarWindowTabsShowAllTheirControls()
        {
            var read = new Dictionary<string, Func<SerialPortForm, bool>>
            {
                { "PD300", form => C<TabControl>(form, "tabControl").TabPages.Contains(C<TabPage>(form, "tabPagePD300setup")) },
                { "SS300", form => (bool)F(form, "generalRadarGUIInitDone") },
                { "SPEEDLANEPRO", form => F(F(form, "speedLaneSetupUI1"), "_speedlane") != null },
            };
            foreach (var model in read)
                WithRadar(model.Key, port =>
                {
                    SerialPortForm form = OpenWindow(port);
                    Connect(form, port, false);
                    Assert.True(Pump(20000, () => model.Value(form)), model.Key + " was not read");
                    TabControl tabs = C<TabControl>(form, "tabControl");
                    foreach (TabPage page in tabs.TabPages.Cast<TabPage>().ToList())
                    {
                        ClickTab(form, page.Name);
                        Pump(200, () => false);
                        var hidden = HiddenOnItsPages(page);
                        Assert.True(hidden.Count == 0, model.Key + ", " + page.Text + ": " + string.Join("; ", hidden));
                    }
                }, dlg => { if (!LogIn(dlg)) dlg.Close(); });
        }

        [Fact]
        public void CalendarShowsTheDaysAndARangeIsPickedByMouse()
        {
            // vehicles on the 4th, 5th, 6th and 12th of March, none on the 21st
            var records = new[] { 0, 1, 2, 8 }.Select(d => Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day.AddDays(d).AddHours(8), 30)).ToList();
            ProjectModel project = ImportFlash(Project("Calendar Road"), Write(Page(1, records)));
            OnSta(() =>
            {
                var calendar = (MonthCalendar)F(F(LaneReportTests.Show(project), "projectAnalysis1"), "monthCalendar1");
                Assert.DoesNotContain(calendar.Parent.Controls.Cast<Control>(), c => c != calendar && c.Bounds.IntersectsWith(calendar.Bounds));
                // pressed on the 5th, dragged to the 8th, let go
                Mouse(calendar, "OnMouseDown", Cell(calendar, Day.AddDays(1)));
                Mouse(calendar, "OnMouseMove", Cell(calendar, Day.AddDays(4)));
                Mouse(calendar, "OnMouseUp", Cell(calendar, Day.AddDays(4)));
                Assert.Equal(Day.AddDays(1), calendar.SelectionStart.Date);
                Assert.Equal(Day.AddDays(4), calendar.SelectionEnd.Date);
                // the days are drawn, the 12th (with data) in bold: more ink than the 21st
                var shown = new Bitmap(calendar.Width, calendar.Height);
                calendar.DrawToBitmap(shown, new Rectangle(Point.Empty, calendar.Size));
                int plain = Ink(shown, Cell(calendar, Day.AddDays(17)));
                Assert.True(plain > 0 && Ink(shown, Cell(calendar, Day.AddDays(8))) > plain, "no days, or no bold day, on the calendar");
            });
        }

        [Fact]
        public void GpsMapShowsBothMarkers()
        {
            ProjectModel project = Project("Two Places");
            // two Doppler files, each with its position, a status record and a vehicle
            foreach (int[] at in new[] { new[] { 302093654, -957508035 }, new[] { 297604267, -953698028 } })
                project = ImportFlash(project, Write(Page(1, new[] { Location(Day, at[0], at[1]), Record(FLASH_STORAGE_RECORD.RECORD_STATUS, Day.AddHours(1), Utility.RawSerialize(new FS_RECORD_STATUS { mV = 12500, bl = 500, tmpC = 20 })),
                    Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day.AddHours(2), 30) })));
            OnSta(() =>
            {
                var pages = (XtraTabControl)F(LaneReportTests.Show(project), "xtraTabControl1");
                pages.SelectedTabPage = pages.TabPages.Cast<XtraTabPage>().Single(p => p.Text == "GPS Location Map");
                var map = ((GPSLocationMap)pages.SelectedTabPage.Controls[0]).GMapControl;
                var markers = map.Overlays[0].Markers;
                Assert.Equal(2, markers.Count);
                // drawn (each at its own place), both inside the map
                Assert.True(Pump(30000, () => markers[0].LocalPosition != markers[1].LocalPosition), "the markers were not drawn");
                Assert.All(markers, m => Assert.True(map.ClientRectangle.Contains(new Rectangle(m.LocalPosition, m.Size)), m.LocalPosition + " outside " + map.ClientRectangle));
            });
        }
    }
}
