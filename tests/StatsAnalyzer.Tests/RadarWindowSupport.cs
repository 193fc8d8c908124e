using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelsaRio;
using BelsaRio.DAL;
using BelsaRio.DAL.Comm;
using BelsaRio.Models;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer;
using BelsaRio.StatsAnalyzer.Data;
using BelsaRio.StatsAnalyzer.Radar;
using Xunit;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // What the tests of the radar connection window share: the window opened as the program opens it
    // (RadarConnectionManager.ConnectToRadar), a REMOTE row of the RemoteRadars table chosen in its port list, and
    // the radar stand-in (stubs/RadarSim) on 127.0.0.1 at a free port.
    public abstract class RadarWindowTestBase
    {
        // Each test starts with a data folder of its own, as the program's first start sets one (Dashboard_Load): without
        // one the program writes its files (photos, reads) into the working folder, where the tests' file dialogs look.
        protected RadarWindowTestBase()
        {
            StatsAnalyzerConfig.DataDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "radar-data-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        protected static T C<T>(object o, string name)
        {
            return (T)F(o, name);
        }

        // Clicks the tab's header, as the user selects a tab, once the window has added it (it adds a radar's tabs as it
        // reads the radar). The steps here and below click on the window's thread and wait with Pump, or with the given
        // wait from another thread.
        protected static void ClickTab(SerialPortForm form, string page, Func<int, Func<bool>, bool> wait = null)
        {
            TabControl tabs = C<TabControl>(form, "tabControl");
            Assert.True((wait ?? Pump)(10000, () => tabs.TabPages.Contains(C<TabPage>(form, page))), "no tab " + page);
            System.Drawing.Rectangle at = tabs.GetTabRect(tabs.TabPages.IndexOf(C<TabPage>(form, page)));
            form.Invoke(new Action(() => typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tabs, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X + 5, at.Y + 5, 0) })));
        }

        // What the stand-in printed, in order.
        protected readonly List<string> simSaid = new List<string>();

        protected Process StartSim(string args)
        {
            string sim = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RadarSim.path")).Trim();
            Process radar = Process.Start(new ProcessStartInfo("mono", "\"" + sim + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            var listening = new ManualResetEventSlim();
            radar.OutputDataReceived += (s, e) =>
            {
                if (e.Data != null)
                    lock (simSaid)
                        simSaid.Add(e.Data);
                if (e.Data != null && e.Data.Contains("listening"))
                    listening.Set();
            };
            radar.BeginOutputReadLine();
            radar.BeginErrorReadLine();
            Assert.True(listening.Wait(30000 * Slack), "RadarSim did not start");
            return radar;
        }

        // What the window showed in message boxes, in order.
        protected readonly List<string> shown = new List<string>();

        // Answers dialogs on this thread while it pumps messages, as the user would: message boxes are read (into shown)
        // and answered OK (or Yes), any other dialog goes to onDialog (when given, else it is closed).
        protected static System.Windows.Forms.Timer AnswerDialogs(Action<Form> onDialog, List<string> shown)
        {
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            var answered = new HashSet<Form>();
            answer.Tick += (s, e) =>
            {
                foreach (Form dlg in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.IsHandleCreated && !FillingFileList(f)).ToList())
                {
                    bool first = answered.Add(dlg);
                    bool box = dlg.GetType().Name == "MessageBoxForm";
                    if (first && box)
                        lock (shown)
                            shown.Add(dlg.Text + ": " + F(dlg, "msgbox_text"));
                    // on the dialog's own thread (a message box may come from a worker), after this tick; a message
                    // box again on each tick until it has gone
                    if (box)
                        dlg.BeginInvoke(new Action(() => All(dlg).OfType<Button>().OrderBy(b => -Array.IndexOf(new[] { "OK", "Yes" }, b.Text.Replace("&", ""))).First().PerformClick()));
                    else if (first)
                        dlg.BeginInvoke(new Action(() => { if (onDialog != null) onDialog(dlg); else dlg.Close(); }));
                }
            };
            answer.Start();
            return answer;
        }

        // Runs body on an STA thread with its dialogs answered (AnswerDialogs); the thread's forms are closed at the end.
        protected void OnSta(Action body, Action<Form> onDialog = null, int seconds = 25)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var answer = AnswerDialogs(onDialog, shown);
                try { body(); }
                catch (Exception ex) { error = ex; }
                answer.Stop();
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                    f.Close();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(seconds * 1000 * Slack), "the window test did not end; shown: " + string.Join(" | ", shown));
            if (error != null)
                throw new Exception("on the window's thread; shown: " + string.Join(" | ", shown), error);
        }

        // Adds the stand-in as a remote radar (as the remote radar setup does), then opens the window as the
        // Dashboard's Connect to Radar does, with no project (or as open does).
        protected static SerialPortForm OpenWindow(int port, Action open = null)
        {
            Assert.True(SQLiteDAL.Instance.InsertRemoteRadars("Sim" + port, "127.0.0.1", port, 1000, 8080));
            (open ?? (() => new RadarConnectionManager(null, null).ConnectToRadar(null)))();
            return Application.OpenForms.OfType<SerialPortForm>().Last();
        }

        // Picks the stand-in's REMOTE row in the port list and presses Connect; waits for the radar's information and
        // (when the model reads it on connecting) for the model's setup screen to be read.
        protected static void Connect(SerialPortForm form, int port, bool setupRead = true, Func<int, Func<bool>, bool> wait = null)
        {
            string name = "Sim" + port;
            var ports = C<ComboBox>(form, "SerialPortComboBox");
            form.Invoke(new Action(() =>
            {
                ports.SelectedItem = ports.Items.Cast<object>().First(i => i.ToString() == "REMOTE:" + name + "(127.0.0.1)");
                C<Button>(form, "buttonThdConnect").PerformClick();
            }));
            wait = wait ?? Pump;
            Assert.True(wait(10000, () => ((radarCommClassThd[])F(form, "connecteradar"))[0] != null), "no radar information");
            Assert.True(!setupRead || wait(10000, () => (bool)F(form, "generalRadarGUIInitDone")), "the setup screen was not read");
        }

        // Opens the window (or as open does), connects to the PD300 stand-in and clicks the live plot's tab once its setup
        // is read.
        protected static SerialPortForm OpenLivePlot(int port, Action open = null, Func<int, Func<bool>, bool> wait = null)
        {
            SerialPortForm form = OpenWindow(port, open);
            Connect(form, port, false, wait);
            TabControl tabs = C<TabControl>(form, "tabControl");
            Assert.True((wait ?? Pump)(20000, () => tabs.TabPages.Contains(C<TabPage>(form, "tabPagePD300rt")) && F(form, "radarpd300") != null && C<TabPage>(form, "tabPagePD300setup").Enabled), "no PD300 plot tab");
            ClickTab(form, "tabPagePD300rt", wait);
            return form;
        }

        // What a tab of the window cuts off (TestSupport.Hidden), with each page of the tabs inside it selected in turn.
        protected static HashSet<string> HiddenOnItsPages(TabPage page)
        {
            var hidden = new HashSet<string>(Hidden(page));
            foreach (TabControl inner in All(page).OfType<TabControl>().Where(t => t.Visible).ToList())
                foreach (TabPage innerPage in inner.TabPages.Cast<TabPage>().ToList())
                {
                    inner.SelectedTab = innerPage;
                    Pump(200, () => false);
                    hidden.UnionWith(Hidden(page));
                }
            return hidden;
        }

        // Starts the stand-in for the model, runs the steps on the window's thread (or through run), and stops the stand-in.
        protected void WithRadar(string model, Action<int> steps, Action<Form> onDialog = null, string simOptions = "", int seconds = 25, Action<Action> run = null)
        {
            int port = FreePort();
            using (Process radar = StartSim(model + " " + port + simOptions))
            {
                try
                {
                    (run ?? (body => OnSta(body, onDialog, seconds)))(() => steps(port));
                }
                finally
                {
                    radar.Kill();
                }
            }
        }

        // Runs a step that writes to the radar and waits, pumping the window's messages, until the radar object
        // reports the end of the write and the window has closed its progress window.
        protected static void Written(SerialPortForm form, string radar, Action step)
        {
            bool ended = false;
            progressupdatehandler end = (pct, name, val, state) => ended |= state == progressenum.stop;
            radar_generic rdr = C<radar_generic>(form, radar);
            rdr.progressupdate += end;
            step();
            Assert.True(Pump(10000, () => ended), "the write did not end");
            rdr.progressupdate -= end;
            Assert.True(Pump(10000, () => F(form, "frm") == null && form.Enabled), "the write's progress window did not close");
        }

        // A variable as the connected radar holds it.
        protected static short RadarVar(SerialPortForm form, string name)
        {
            short value = 0;
            Assert.Equal(RadarCommReqResult.OK, ((radarCommClassThd[])F(form, "connecteradar"))[0].getVar(name, ref value));
            return value;
        }

        // The Advanced menu's diagnostics dialog answered with a code word, then Run Diag.
        protected static void EnterCodeWord(Form dlg, string word)
        {
            All(dlg).OfType<TextBox>().Single().Text = word;
            All(dlg).OfType<Button>().First(b => b.Name == "run").PerformClick();
        }

        // The SpeedLane's login dialog answered as the user does (user and password admin); false for another dialog.
        protected static bool LogIn(Form dlg)
        {
            if (!(dlg is loginForm))
                return false;
            TextBox[] boxes = All(dlg).OfType<TextBox>().ToArray();
            boxes[0].Text = boxes[1].Text = "admin";
            All(dlg).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            return true;
        }
    }
}
