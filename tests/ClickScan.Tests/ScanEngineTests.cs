/*
 * Drives ScanEngine against the single scanner "Office Scanner", whose three sheets
 * TestEnvironment writes. Profile builds a default profile at 150 dpi. Engine pairs it with that
 * device. Scan calls BeginScan and blocks on ScanEnded for up to a minute, so each test reads
 * pages, files and flags only after the scan has finished. The tests cover appending feeder pages,
 * numbering or overwriting existing files, cancelling, and a refused device setting that ends in a
 * logged error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using ClickScan.Common.Config;
using Xunit;

namespace ClickScan.Tests
{
    public class ScanEngineTests
    {
        private readonly string _folder = TestEnvironment.NewFolder();

        private static ScanProfile Profile(ScanSource source = ScanSource.FeederSingle, ColorDepth colors = ColorDepth.Color)
        {
            var profile = ClickScanConfig.CreateDefaultProfile("Test", source, colors);
            profile.Dpi = 150;
            // The folder comes from the argument to BeginScan instead.
            profile.OutputFolder = null;
            return profile;
        }

        private static ScanEngine Engine(ScanProfile profile)
        {
            // Single() fails if another device is present.
            var device = WiaManager.GetAvailableDevices().Single();
            Assert.Equal("Office Scanner", device.Name);
            return new ScanEngine(device, profile, 100, 100);
        }

        private static void Scan(ScanEngine engine, string folder, string name)
        {
            using (var ended = new ManualResetEvent(false))
            {
                // The handler is kept so it can be removed before the event is disposed; otherwise
                // a later scan on the same engine would call Set on a disposed event.
                EventHandler onEnded = (s, e) => ended.Set();
                engine.ScanEnded += onEnded;
                engine.BeginScan(folder, name);
                Assert.True(ended.WaitOne(TimeSpan.FromSeconds(60)), "ScanEnded did not come");
                engine.ScanEnded -= onEnded;
            }
        }

        [Fact]
        public void FeederScanWritesEachPageAndScanMorePagesAppends()
        {
            var engine = Engine(Profile());
            var events = new List<string>();
            engine.PageScanned += (s, e) => events.Add("scanned " + e.Page.Index + " " + Path.GetFileName(e.Page.OutputFileName));
            engine.PageThumbnail += (s, e) => events.Add("thumbnail " + e.Page.Index);

            Scan(engine, _folder, "Invoice");
            // A second BeginScan on the same engine appends: page indexes run on from 3 to 5 and
            // the files from Invoice4 to Invoice6.
            Scan(engine, _folder, "Invoice");

            Assert.False(engine.IsErrored);
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, engine.Pages.Select(x => x.Index));
            // Index 0 becomes Invoice1, so file numbers are one above page indexes, and
            // PageScanned comes before PageThumbnail.
            Assert.Equal("scanned 0 Invoice1.png", events[0]);
            Assert.Equal("thumbnail 0", events[1]);
            for (int i = 1; i <= 6; i++)
            {
                using (var page = new Bitmap(Path.Combine(_folder, "Invoice" + i + ".png")))
                {
                    // Each 850 × 1100 sheet comes out scaled by 1.5, which is 1275 × 1650.
                    Assert.Equal(new Size(1275, 1650), page.Size);
                    Assert.Equal(150, Math.Round(page.HorizontalResolution));
                }
            }
            Assert.All(engine.Pages, x => Assert.True(x.IsPostProcessed && x.ThumbnailImage != null));
        }

        [Fact]
        public void ExistingFilesAreNumberedOnOrOverwritten()
        {
            var profile = Profile(ScanSource.Flatbed, ColorDepth.Grayscale);
            // The second scan finds Letter1.png and numbers on to Letter2.png. The third, set to
            // Overwrite, writes Letter1.png again, so two files remain.
            Scan(Engine(profile), _folder, "Letter");
            Scan(Engine(profile), _folder, "Letter");
            profile.OutputExistingAction = ExistingAction.Overwrite;
            var engine = Engine(profile);
            Scan(engine, _folder, "Letter");

            // The flatbed scans one page a time.
            Assert.Equal(new[] { "Letter1.png", "Letter2.png" }, Directory.GetFiles(_folder).Select(Path.GetFileName).OrderBy(x => x));
            Assert.Equal(Path.Combine(_folder, "Letter1.png"), engine.Pages.Single().OutputFileName);
            using (var page = new Bitmap(engine.Pages[0].OutputFileName))
            {
                // The sheets are filled with one colour whose channels differ, so equal channels
                // here come from the grayscale depth.
                var pixel = page.GetPixel(600, 800);
                Assert.True(pixel.R == pixel.G && pixel.G == pixel.B, "a grayscale profile writes gray pages");
            }
        }

        [Fact]
        public void CancelStopsBeforeTheNextPage()
        {
            var engine = Engine(Profile());
            // Cancelling from inside PageScanned lets the first page finish, and the scan stops
            // before the second.
            engine.PageScanned += (s, e) => engine.Cancel();

            Scan(engine, _folder, "Cancelled");

            Assert.True(engine.IsCancelled);
            Assert.False(engine.IsScanning);
            Assert.Single(engine.Pages);
        }

        [Fact]
        public void RefusedSettingEndsTheScanAsAnError()
        {
            var profile = Profile();
            // A resolution the device refuses makes the scan end as an error, with no pages and no
            // files.
            profile.Dpi = 4800;
            var engine = Engine(profile);

            Scan(engine, _folder, "Refused");

            Assert.True(engine.IsErrored);
            Assert.Empty(engine.Pages);
            Assert.Empty(Directory.GetFiles(_folder));
            // Program.WriteLog keeps it in Log/ beside the program.
            var log = (string)typeof(ScanEngine).Assembly.GetType("ClickScan.Program").GetField("_logFile", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Equal("Log", Path.GetFileName(Path.GetDirectoryName(log)));
            Assert.Contains("SetPropertyException", File.ReadAllText(log));
        }
    }
}
