/*
 * Checks that ClickScanConfig keeps scan profiles across Save and Refresh, and that a config file
 * it cannot read leaves the profile list empty and the file untouched. The constructor calls
 * TestEnvironment.NewFolder before each test. The test ends by deleting the config file and
 * refreshing, so later code starts again from the four default profiles.
 */
using System;
using System.IO;
using System.Linq;
using Application = System.Windows.Forms.Application;
using Form = System.Windows.Forms.Form;
using ClickScan.Common.Config;
using Xunit;

namespace ClickScan.Tests
{
    public class ClickScanConfigTests
    {
        public ClickScanConfigTests()
        {
            TestEnvironment.NewFolder();
        }

        [Fact]
        public void ProfilesAreSavedAndReadBack()
        {
            // With the file deleted, Refresh falls back to the defaults, which number four here.
            File.Delete(ClickScanConfig.ConfigFileName);
            ClickScanConfig.Refresh();
            Assert.Equal(4, ClickScanConfig.ScanProfiles.Count);
            Assert.Equal("New Profile", ClickScanConfig.CreateDefaultProfile().Name);

            var profile = ClickScanConfig.CreateDefaultProfile();
            profile.Dpi = 150;
            profile.Source = ScanSource.FeederDouble;
            profile.ColorDepth = ColorDepth.BlackAndWhite;
            profile.PaperSize = ClickScanConfig.PaperSizeList[2];
            profile.OutputFormat = OutputFormat.TIFF;
            ClickScanConfig.ScanProfiles.Add(profile);
            // Adding one profile and removing the first default keeps the count at four; the
            // assert below shows that the removed default is the greyscale feeder profile.
            ClickScanConfig.ScanProfiles.RemoveAt(0);
            ClickScanConfig.Save();
            ClickScanConfig.Refresh();

            Assert.Equal(4, ClickScanConfig.ScanProfiles.Count);
            Assert.DoesNotContain(ClickScanConfig.ScanProfiles, x => x.Name == "Greyscale Document [feeder]");
            var read = ClickScanConfig.ScanProfiles.Single(x => x.Name == "New Profile");
            Assert.Equal(150, read.Dpi);
            Assert.Equal(ScanSource.FeederDouble, read.Source);
            Assert.Equal(ColorDepth.BlackAndWhite, read.ColorDepth);
            Assert.Equal(OutputFormat.TIFF, read.OutputFormat);
            Assert.Equal(new[] { 8270, 11690 }, new[] { read.PaperSize.Width, read.PaperSize.Height });
            Assert.False(read.PaperSize.IsAuto);
            // A saved profile is already named New Profile, so the next default name gets the
            // suffix 1.
            Assert.Equal("New Profile 1", ClickScanConfig.CreateDefaultProfile().Name);

            // A file that can't be read is reported, and no defaults are saved over it.
            var unreadable = File.ReadAllText(ClickScanConfig.ConfigFileName).Replace("version=\"1\"", "version=\"2\"");
            File.WriteAllText(ClickScanConfig.ConfigFileName, unreadable);
            try
            {
                Ui.OnNewThread(() =>
                {
                    using (var form = new Form())
                    {
                        Ui.Run(form, () =>
                        {
                            // Refresh is queued to the form's UI thread, so any window it opens to
                            // report the error belongs to a running message loop. The second
                            // callback closes the first open form that is not the test's own and
                            // returns whether it found one.
                            form.BeginInvoke((Action)ClickScanConfig.Refresh);
                            return true;
                        }, () =>
                        {
                            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x != form);
                            box?.Close();
                            return box != null;
                        });
                    }
                });
                Assert.Empty(ClickScanConfig.ScanProfiles);
                Assert.Equal(unreadable, File.ReadAllText(ClickScanConfig.ConfigFileName));
            }
            finally
            {
                File.Delete(ClickScanConfig.ConfigFileName);
                ClickScanConfig.Refresh();
            }
        }
    }
}
