using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace StatsAnalyzer.Tests
{
    // What the tests that drive the program's windows or its radar link share.
    internal static class TestSupport
    {
        // A field of the program's object (or of its base classes), as the code under test keeps it.
        internal static object F(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (fi != null)
                    return fi.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        // The limits the tests give are what an idle machine needs; a busy one with two cores (another run of the tests
        // beside this one) takes several times as long. A wait ends as soon as its condition holds.
        internal const int Slack = 4;

        // Pumps the window's messages until the condition holds or the time (times Slack) is up.
        internal static bool Pump(int ms, Func<bool> until)
        {
            return Wait(ms, () => { Application.DoEvents(); return until(); });
        }

        // Waits until the condition holds or the time (times Slack) is up, pumping nothing: for a program that runs its
        // own message loop.
        internal static bool Wait(int ms, Func<bool> until)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms * Slack); DateTime.Now < end; Thread.Sleep(20))
                if (until())
                    return true;
            return false;
        }

        // Mono's file dialog fills its file list on a worker thread that calls back into the dialog; answered before that
        // thread has ended, the dialog hangs. True while a file dialog's list is not yet filled.
        internal static bool FillingFileList(Form dlg)
        {
            var dialog = dlg.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dlg) as FileDialog;
            var worker = dialog == null ? null : (Thread)F(F(F(dialog, "mwfFileView"), "vfs"), "worker");
            return dialog != null && (worker == null || worker.IsAlive);
        }

        // The dark pixels of the picture inside the bounds.
        internal static int Ink(Bitmap picture, RectangleF bounds)
        {
            int dark = 0;
            for (int x = (int)bounds.Left; x < (int)bounds.Right; x++)
                for (int y = (int)bounds.Top; y < (int)bounds.Bottom; y++)
                    if (picture.GetPixel(x, y).GetBrightness() < 0.5)
                        dark++;
            return dark;
        }

        // The visible buttons, inputs, labels, pictures and charts in the container that a user can't wholly see there (each with
        // where it lies in the container): cut off by a container on the way that does not scroll.
        internal static List<string> Hidden(Control container)
        {
            Func<Control, bool> operable = c => c is ButtonBase || c is TextBoxBase || c is ComboBox || c is UpDownBase || c is TrackBar || c is ListControl
                || c is DataGridView || c is DateTimePicker || c is PictureBox || c.GetType().Name == "Chart" || (c is Label && c.Text != "");
            return All(container).Where(c => c != container && c.Visible && c.Width > 0 && c.Height > 0 && operable(c) && !operable(c.Parent) && !Whole(c, container))
                .Select(c => c.Name + " at " + container.RectangleToClient(c.RectangleToScreen(c.ClientRectangle)) + " of " + container.ClientSize).ToList();
        }

        static bool Whole(Control c, Control container)
        {
            Rectangle at = c.Bounds;
            for (Control p = c.Parent; ; at.Offset(p.Location), p = p.Parent)
            {
                if (p is ScrollableControl && ((ScrollableControl)p).AutoScroll)
                    at = new Rectangle(Point.Empty, p.Size);
                else if (!p.ClientRectangle.Contains(at))
                    return false;
                if (p == container)
                    return true;
            }
        }

        internal static IEnumerable<Control> All(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
