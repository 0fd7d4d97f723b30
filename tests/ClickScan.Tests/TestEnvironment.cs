using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Xunit;

// ClickScanConfig and WiaManager keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClickScan.Tests
{
    /// <summary>
    /// Points the config file and the scanner stand-in at temporary folders before any test
    /// touches ClickScanConfig or WiaManager. Holds one scanner, "WIA Office Scanner", with three
    /// coloured sheets.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "ClickScan.Tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string Scanners = Path.Combine(Root, "scanners");

        static TestEnvironment()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("CLICKSCAN_SCANNERS", Scanners);
            var scanner = Directory.CreateDirectory(Path.Combine(Scanners, "WIA Office Scanner")).FullName;
            for (int i = 1; i <= 3; i++)
            {
                using (var sheet = new Bitmap(850, 1100))
                using (var g = Graphics.FromImage(sheet))
                {
                    g.Clear(Color.FromArgb(200, 40 * i, 30));
                    sheet.Save(Path.Combine(scanner, "sheet" + i + ".png"), ImageFormat.Png);
                }
            }

            // WiaManager is made on a thread without a message loop, so the stand-in raises its
            // device events on its own thread rather than posting them to one test's window.
            var thread = new Thread(() => WiaManager.GetAvailableDevices());
            thread.Start();
            thread.Join();
        }

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Root, Guid.NewGuid().ToString("N"))).FullName;
        }
    }
}
