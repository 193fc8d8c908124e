using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelsaRio.Core;
using BelsaRio.StatsAnalyzer;
using Xunit;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // Firmware (legacy bootloader and SpeedLane package) and bootloader upgrades from the radar
    // window's Advanced menu, with the file chosen in the file dialog, against the radar stand-in, which prints the
    // flash image or the package files it was given.
    [Collection("StatsDB")]
    public class UpgradeTests : RadarWindowTestBase
    {
        // What the stand-in printed.

        // An Intel HEX file of the data at each address, 16 bytes a record, and an end record.
        static string HexFile(Dictionary<int, byte[]> data, bool badChecksum = false)
        {
            var lines = new List<string>();
            foreach (var d in data)
                for (int i = 0; i < d.Value.Length; i += 16)
                {
                    byte[] rec = new byte[] { (byte)Math.Min(16, d.Value.Length - i), (byte)((d.Key + i) >> 8), (byte)(d.Key + i), 0 }.Concat(d.Value.Skip(i).Take(16)).ToArray();
                    int sum = (-rec.Sum(b => b) + (badChecksum ? 1 : 0)) & 0xff;
                    lines.Add(":" + BitConverter.ToString(rec).Replace("-", "") + sum.ToString("X2"));
                }
            lines.Add(":00000001FF");
            string file = Path.Combine(Path.GetTempPath(), "upgrade-" + Guid.NewGuid().ToString("N") + ".hex");
            File.WriteAllLines(file, lines);
            return file;
        }

        // The line the stand-in prints for the pages it holds, made from the same data (erased bytes 0xff).
        static string ImageLine(Dictionary<int, byte[]> data)
        {
            var pages = new SortedDictionary<int, byte[]>();
            foreach (var d in data)
                for (int i = 0; i < d.Value.Length; i++)
                {
                    int at = d.Key + i;
                    if (!pages.ContainsKey(at / 512))
                        pages[at / 512] = Enumerable.Repeat((byte)0xff, 512).ToArray();
                    pages[at / 512][at % 512] = d.Value[i];
                }
            byte[] all = pages.Values.SelectMany(p => p).ToArray();
            return string.Format("flash image: {0} pages ({1}), crc16 {2:X4}", pages.Count, string.Join(",", pages.Keys), new crc16(0).docrc16(all, all.Length));
        }

        static byte[] Bytes(int n, int seed)
        {
            return Enumerable.Range(0, n).Select(i => (byte)(i * 7 + seed)).ToArray();
        }

        // Connects the window to the model's stand-in, clicks the Advanced menu item, answers the file dialog with the
        // file (and a SpeedLane's login with its user), then waits for the window to reconnect (when expected) or to say why not.
        // A SpeedLane package (dir + ".frm"): the platform, the manifest and the files, zipped under a folder of its own.
        static string Package(string manifest, Dictionary<string, byte[]> files)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pkg-" + Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(dir, "platform.txt"), "SPEEDLANEB1");
            File.WriteAllText(Path.Combine(dir, "manifest.txt"), manifest);
            foreach (var file in files)
                File.WriteAllBytes(Path.Combine(dir, file.Key), file.Value);
            ZipStorer zip = ZipStorer.Create(dir + ".frm", "");
            foreach (string f in Directory.GetFiles(dir))
                zip.AddFile(ZipStorer.Compression.Deflate, f, Path.GetFileName(dir) + "/" + Path.GetFileName(f), "");
            zip.Close();
            Directory.Delete(dir, true);
            return dir;
        }

        void Upgrade(string model, string menuItem, string file, bool reconnects = true)
        {
            bool speedLane = model == "SPEEDLANE";
            try
            {
                WithRadar(model, port =>
                {
                    SerialPortForm form = OpenWindow(port);
                    Connect(form, port, !speedLane);
                    // the setup screen read from the radar (again after the reconnect): the SpeedLane tab's radar, or the flag
                    Func<object> setupRead = () => speedLane ? F(C<SpeedLaneSetupUI>(form, "speedLaneSetupUI1"), "_speedlane") : F(form, "generalRadarGUIInitDone");
                    Assert.True(!speedLane || Pump(10000, () => setupRead() != null), "the setup tab was not read");
                    object first = setupRead();
                    int said = shown.Count;
                    Assert.True(Pump(10000, () => C<ToolStripMenuItem>(form, menuItem).Enabled), "no upgrade in the menu");
                    C<ToolStripMenuItem>(form, menuItem).PerformClick();
                    if (reconnects)
                        Assert.True(Pump(80000, () => shown.Count(m => m.StartsWith("Radar System Info")) == 2 && (speedLane ? setupRead() != first : (bool)setupRead())), "not reconnected");
                    else
                        Assert.True(Pump(10000, () => shown.Count > said), "nothing said");
                }, dlg =>
                {
                    if (LogIn(dlg))
                        return;
                    All(dlg).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    All(dlg).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                }, seconds: 100);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FirmwareIsWrittenThroughTheBootloaderAndTheRadarReconnected()
        {
            var image = new Dictionary<int, byte[]> { { 0x0000, Bytes(40, 1) }, { 0x0200, Bytes(20, 9) } };
            Upgrade("SS300", "firmwareUpgradeToolStripMenuItem", HexFile(image));
            Assert.Contains(shown, m => m.StartsWith("Confirm Upgrade: "));
            lock (simSaid)
                Assert.Equal(ImageLine(image), simSaid.Last(l => l.StartsWith("flash image")));
        }

        [Fact]
        public void BootloaderPagesAreCommittedAndTheRadarResetAndReconnected()
        {
            var image = new Dictionary<int, byte[]> { { 120 * 512, Bytes(48, 3) }, { 121 * 512 + 16, Bytes(16, 5) } };
            Upgrade("SS300", "bootloaderUpgradeToolStripMenuItem", HexFile(image));
            Assert.Contains(shown, m => m.Contains("Do NOT turn off"));
            lock (simSaid)
                Assert.Equal(ImageLine(image), simSaid.Last(l => l.StartsWith("flash image")));
        }

        // The package (a zip of platform.txt, the stand-in's manifest.txt and the image) is unpacked, served to the
        // radar block by block after the user agrees to the download, installed, and the window reconnects.
        [Fact]
        public void SpeedLanePackageIsServedInstalledAndTheRadarReconnected()
        {
            byte[] image = Bytes(3000, 4);
            string dir = Package("app.img 3000\n", new Dictionary<string, byte[]> { { "app.img", image } });
            Upgrade("SPEEDLANE", "firmwareUpgradeToolStripMenuItem", dir + ".frm");
            Assert.Contains(shown, m => m.Contains("Upgrade app.img requires download of 0.00 MB. Proceed?"));
            lock (simSaid)
                Assert.Contains(string.Format("upgrade installed: app.img 3000 bytes, crc16 {0:X4}", new crc16(0).docrc16(image, image.Length)), simSaid);
            Assert.False(Directory.Exists(dir));
        }

        // A package that holds an empty file: the empty file is served too (its one block, empty) and the upgrade ends.
        [Fact]
        public void SpeedLanePackageWithAnEmptyFileIsServedAndInstalled()
        {
            string dir = Package("app.img 100\nempty.cfg 0\n", new Dictionary<string, byte[]> { { "app.img", Bytes(100, 2) }, { "empty.cfg", new byte[0] } });
            Upgrade("SPEEDLANE", "firmwareUpgradeToolStripMenuItem", dir + ".frm");
            lock (simSaid)
                Assert.Contains(simSaid, l => l.StartsWith("upgrade installed: empty.cfg 0 bytes"));
        }

        // A HEX file whose record checksums are wrong is refused before anything is sent to the bootloader.
        [Fact]
        public void ABadHexFileIsRefusedAndNothingIsWritten()
        {
            Upgrade("SS300", "firmwareUpgradeToolStripMenuItem", HexFile(new Dictionary<int, byte[]> { { 0, Bytes(16, 1) } }, true), false);
            Assert.Contains(shown, m => m.Contains("Unable to parse firmware file!"));
            lock (simSaid)
                Assert.DoesNotContain(simSaid, l => l.StartsWith("bootloader acquired") || l.StartsWith("flash image"));
        }
    }
}
