using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using ClickScan.Common.Config;
using ClickScan.ShellExtension;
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
            var root = (PopupMenuItem)menu.QueryContextMenu().Single();
            int profiles = ClickScanConfig.ScanProfiles.Count;

            Assert.Equal("ClickScan", root.Text);
            Assert.Equal(ClickScanConfig.ScanProfiles.Select(x => x.Name), root.Children.Take(profiles).Select(x => x.Text));
            Assert.IsType<SeparatorMenuItem>(root.Children[profiles]);
            Assert.Equal("Edit ClickScan Settings", root.Children.Last().Text);
            Assert.Equal(profiles, root.Children.Last().CommandId);

            // A feeder profile shows the feeder icon, flatbed ones the document or image icon.
            var icons = ClickScanConfig.ScanProfiles.Select((x, i) => new { x.Source, x.ColorDepth, root.Children[i].Hbitmap }).ToList();
            Assert.Single(icons.Where(x => x.Source != ScanSource.Flatbed).Select(x => x.Hbitmap).Distinct());
            Assert.Equal(2, icons.Where(x => x.Source == ScanSource.Flatbed).Select(x => x.Hbitmap).Distinct().Count());

            // The profiles saved after the menu was made (LastUpdated keeps whole seconds).
            Thread.Sleep(1100);
            ClickScanConfig.ScanProfiles.Add(ClickScanConfig.CreateDefaultProfile("Added " + Guid.NewGuid()));
            ClickScanConfig.Save();
            var added = ClickScanConfig.ScanProfiles.Last().Name;
            ClickScanConfig.ScanProfiles.RemoveAt(profiles);

            root = (PopupMenuItem)menu.QueryContextMenu().Single();
            Assert.Equal(added, root.Children[profiles].Text);
        }

        [Theory]
        [InlineData("Color Document [feeder]", "\"Color Document [feeder]\"")]
        [InlineData(@"C:\My Scans\", "\"C:\\My Scans\\\\\"")]
        [InlineData("a\\\"b", "\"a\\\\\\\"b\"")]
        public void ArgumentsAreQuotedSoThatTheProgramReadsThemBack(string value, string quoted)
        {
            var quote = typeof(ClickScanContextMenu).GetMethod("QuoteArgument", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.Equal(quoted, quote.Invoke(null, new object[] { value }));
        }
    }
}
