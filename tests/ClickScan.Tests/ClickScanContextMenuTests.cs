/*
 * Checks the context menu ClickScanContextMenu builds for a folder: QueryContextMenu returns one
 * "ClickScan" popup holding the configured profiles, a separator and a settings entry, and
 * rebuilds it after a later save. InvokeCommand passes its arguments to an already running
 * instance, and QuoteArgument escapes values so they survive the command line. The constructor's
 * NewFolder call runs TestEnvironment's static constructor before ClickScanConfig is first
 * touched. The invoke test acts as the running program, listening under the program's own instance
 * GUID.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using ClickScan.Common.Config;
using ClickScan.ShellExtension;
using Foundry.Common;
using Foundry.Common.Interop;
using Xunit;

namespace ClickScan.Tests
{
    public class ClickScanContextMenuTests
    {
        public ClickScanContextMenuTests()
        {
            TestEnvironment.NewFolder();
        }

        [Fact]
        public void MenuListsEachProfileThenTheSettingsEntryAndReloadsAfterASave()
        {
            var menu = new ClickScanContextMenu();
            // Single() fails unless the menu has exactly one top-level item.
            var root = (PopupMenuItem)menu.QueryContextMenu().Single();
            int profiles = ClickScanConfig.ScanProfiles.Count;

            Assert.Equal("ClickScan", root.Text);
            // Profile entries come first in config order, so with three profiles children 0–2 are
            // profiles, 3 is the separator and 4 is the settings entry.
            Assert.Equal(ClickScanConfig.ScanProfiles.Select(x => x.Name), root.Children.Take(profiles).Select(x => x.Text));
            Assert.IsType<SeparatorMenuItem>(root.Children[profiles]);
            Assert.Equal("Edit ClickScan Settings", root.Children.Last().Text);
            // The settings entry's command id is one past the last profile index, so a profile's
            // command id is its index in ScanProfiles.
            Assert.Equal(profiles, root.Children.Last().CommandId);

            // A feeder profile shows the feeder icon, flatbed ones the document or image icon.
            var icons = ClickScanConfig.ScanProfiles.Select((x, i) => new { x.Source, x.ColorDepth, root.Children[i].Hbitmap }).ToList();
            // Distinct handles are counted instead of fixed ones: feeder entries must share one
            // bitmap, and flatbed entries must split into exactly two.
            Assert.Single(icons.Where(x => x.Source != ScanSource.Flatbed).Select(x => x.Hbitmap).Distinct());
            Assert.Equal(2, icons.Where(x => x.Source == ScanSource.Flatbed).Select(x => x.Hbitmap).Distinct().Count());

            // The profiles saved after the menu was made (LastUpdated keeps whole seconds).
            Thread.Sleep(1100);
            // A GUID in the name makes the appended profile recognisable whatever profiles already
            // exist.
            ClickScanConfig.ScanProfiles.Add(ClickScanConfig.CreateDefaultProfile("Added " + Guid.NewGuid()));
            ClickScanConfig.Save();
            var added = ClickScanConfig.ScanProfiles.Last().Name;
            // The profile is dropped from memory right after Save, so the menu can only show it by
            // reloading the saved file.
            ClickScanConfig.ScanProfiles.RemoveAt(profiles);

            // The same menu object is queried again; index profiles now holds the saved profile
            // instead of the separator.
            root = (PopupMenuItem)menu.QueryContextMenu().Single();
            Assert.Equal(added, root.Children[profiles].Text);
        }

        [Fact]
        public void AProfileEntryStartsTheProgramWithProfileAndFolderAndTheSettingsEntryWithTheFolder()
        {
            var folder = TestEnvironment.NewFolder();
            // The private static _instanceGuid is read so the manager below listens under the
            // identity the program itself uses.
            var guid = typeof(ScanEngine).Assembly.GetType("ClickScan.Program").GetField("_instanceGuid", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // A blocking collection lets the test wait, with a timeout, for arguments raised on
            // the listener's side.
            var received = new BlockingCollection<string[]>();
            string[] args;

            // The test is the running ClickScan to which each start hands its arguments.
            using (var running = new SingleInstanceManager((Guid)guid))
            {
                running.ArgumentsReceived += (s, e) => received.Add(e.Args);
                running.ListenForArgumentsFromSuccessiveInstances();
                var menu = new ClickScanContextMenu();
                menu.Initialize(new[] { folder });
                menu.QueryContextMenu();

                // Command 1 is the second profile, so -p carries ScanProfiles[1].Name and -o the
                // folder given to Initialize.
                menu.InvokeCommand(1);
                Assert.True(received.TryTake(out args, 30000), "ClickScan.exe starts");
                Assert.Equal(new[] { "-p:" + ClickScanConfig.ScanProfiles[1].Name, "-o:" + folder }, args);

                // An id equal to the profile count selects the settings entry, which passes only
                // the folder.
                menu.InvokeCommand(ClickScanConfig.ScanProfiles.Count);
                Assert.True(received.TryTake(out args, 30000), "ClickScan.exe starts");
                Assert.Equal(new[] { "-o:" + folder }, args);
            }
        }

        /// <summary>
        /// A backslash is doubled only before a quote or the closing quote, and an inner quote gets
        /// its own backslash. So C:\My Scans\ keeps its inner backslash but ends in two, and a\"b
        /// becomes a\\\"b inside the quotes.
        /// </summary>
        [Theory]
        [InlineData("Color Document [feeder]", "\"Color Document [feeder]\"")]
        [InlineData(@"C:\My Scans\", "\"C:\\My Scans\\\\\"")]
        [InlineData("a\\\"b", "\"a\\\\\\\"b\"")]
        public void ArgumentsAreQuotedSoThatTheProgramReadsThemBack(string value, string quoted)
        {
            var quote = typeof(ClickScanContextMenu).GetMethod("QuoteArgument", BindingFlags.NonPublic | BindingFlags.Static);

            // Invoke takes a null target because QuoteArgument is static.
            Assert.Equal(quoted, quote.Invoke(null, new object[] { value }));
        }
    }
}
