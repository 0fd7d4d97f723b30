/*
 * Tests the settings window on a freshly reset config. The constructor deletes the config file and
 * refreshes ClickScanConfig, so every test starts from the default profiles. One test adds, edits
 * and deletes profiles, saves, then reloads the file to check what was written. The other checks
 * that the scan button opens a visible scan window owned by the settings window, showing the
 * profile selected in the list.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClickScan.Common.Config;
using Xunit;
using ColorDepth = ClickScan.Common.Config.ColorDepth;

namespace ClickScan.Tests
{
    public class SettingsFormTests
    {
        public SettingsFormTests()
        {
            // Runs TestEnvironment's static constructor, so the config path points at the
            // temporary folder before the file is deleted.
            TestEnvironment.NewFolder();
            File.Delete(ClickScanConfig.ConfigFileName);
            // With the file gone, Refresh brings back the defaults.
            ClickScanConfig.Refresh();
        }

        [Fact]
        public void ProfilesAreAddedEditedDeletedAndSaved()
        {
            int listed = 0;
            Ui.OnNewThread(() =>
            {
                using (var form = new SettingsForm())
                {
                    var list = Ui.Get<ListBox>(form, "profileListBox");
                    Ui.Run(form, () =>
                    {
                        // Counted before New, so it is the number of default profiles.
                        listed = list.Items.Count;
                        Ui.Get<ToolStripButton>(form, "newButton").PerformClick();
                        Ui.Get<TextBox>(form, "nameTextBox").Text = "Receipts";
                        Ui.Get<ComboBox>(form, "dpiComboBox").SelectedValue = 150;
                        Ui.Get<ComboBox>(form, "colorDepthComboBox").SelectedValue = ColorDepth.BlackAndWhite;
                        // Selecting index 0 after adding Receipts makes Delete remove the first
                        // default profile instead of the new one.
                        list.SelectedIndex = 0;
                        Ui.Get<ToolStripButton>(form, "deleteButton").PerformClick();
                        Ui.Get<ToolStripButton>(form, "saveButton").PerformClick();
                        return true;
                    });
                }
            });

            Assert.Equal(4, listed);
            // Reloading from the file checks what Save wrote, not the form's in-memory list.
            ClickScanConfig.Refresh();
            // The profile that was at index 0 is gone, the other defaults keep their order, and
            // Receipts is last.
            Assert.Equal(new[] { "Color Document [feeder]", "Greyscale Document [flatbed]", "Color Document [flatbed]", "Receipts" }, ClickScanConfig.ScanProfiles.Select(x => x.Name));
            Assert.Equal(150, ClickScanConfig.ScanProfiles[3].Dpi);
            Assert.Equal(ColorDepth.BlackAndWhite, ClickScanConfig.ScanProfiles[3].ColorDepth);
        }

        [Fact]
        public void ScanButtonOpensTheScanWindowOwnedByTheSettingsWindow()
        {
            Form owner = null;
            string title = null, profile = null;
            Ui.OnNewThread(() =>
            {
                using (var form = new SettingsForm())
                {
                    ScanForm scan = null;
                    Ui.Run(form,
                        () =>
                        {
                            // Index 2 of the default list is the greyscale flatbed profile
                            // expected below.
                            Ui.Get<ListBox>(form, "profileListBox").SelectedIndex = 2;
                            // Later, so that this step returns while the dialog is open.
                            var scanButton = Ui.Get<ToolStripButton>(Ui.Get<TopPanel>(form, "topPanel"), "scanButton");
                            form.BeginInvoke((Action)scanButton.PerformClick);
                            return true;
                        },
                        () => (scan = Application.OpenForms.OfType<ScanForm>().FirstOrDefault(x => x.Visible)) != null,
                        () =>
                        {
                            // The values are copied out before Close, and the asserts follow after
                            // the message loop ends.
                            owner = scan.Owner;
                            title = scan.Text;
                            profile = Ui.Get<ComboBox>(scan, "profileComboBox").Text;
                            scan.Close();
                            return true;
                        });
                    // Checked on the window's thread; OnNewThread rethrows a failure to the test.
                    Assert.Same(form, owner);
                }
            });

            // The title shows the scan window was found while it was open.
            Assert.Equal("Scanning...", title);
            Assert.Equal("Greyscale Document [flatbed]", profile);
        }
    }
}
