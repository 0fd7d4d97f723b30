/*
 * Tests the scan window and the wait-for-scanner dialog. Each window runs on its own STA thread
 * via Ui.OnNewThread, and Ui.Run steps through it while the message loop runs. Private controls
 * are reached with Ui.Get and handlers are called with Ui.Call. The tests cover appending pages,
 * cancelling and failed scans, switching to settings, input validation, a connected scanner
 * closing the dialog, and opening a page by double-click. Steps return false until their condition
 * holds, and Run's step count shows how far a test got before the minute ran out.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ClickScan.Common.Config;
using Xunit;

namespace ClickScan.Tests
{
    public class ScanFormTests
    {
        private readonly string _folder = TestEnvironment.NewFolder();

        private static ScanForm NewScanForm()
        {
            var form = new ScanForm();
            // The first feeder profile is used, so one scan takes every sheet in the scanner.
            form.SetProfile(ClickScanConfig.ScanProfiles.First(x => x.Source == ScanSource.FeederSingle));
            return form;
        }

        [Fact]
        public void ScanShowsAThumbnailEachAndScanMorePagesAppends()
        {
            Ui.OnNewThread(() =>
            {
                using (var form = NewScanForm())
                {
                    var status = Ui.Get<Label>(form, "statusLabel");
                    var preview = Ui.Get<ListView>(form, "previewListView");
                    // Run returns the number of steps completed, so 4 means every step finished
                    // before the deadline.
                    int steps = Ui.Run(form,
                        () =>
                        {
                            Ui.Get<TextBox>(form, "locationTextBox").Text = _folder;
                            Ui.Get<TextBox>(form, "nameTextBox").Text = "Report";
                            Ui.Get<ToolStripButton>(form, "scanButton").PerformClick();
                            return true;
                        },
                        () => status.Text == "Scan Complete - 3 pages",
                        () =>
                        {
                            // Each preview item's ImageKey equals its Name, which ties it to its
                            // thumbnail in the image list.
                            Assert.All(preview.Items.Cast<ListViewItem>(), x => Assert.Equal(x.Name, x.ImageKey));
                            // Scanning more pages adds to the same document, so the count moves
                            // from 3 to 6 and the files from Report4 to Report6.
                            Ui.Get<ToolStripButton>(form, "scanPagesButton").PerformClick();
                            return true;
                        },
                        () => status.Text == "Scan Complete - 6 pages" && Ui.Get<ImageList>(form, "previewImageList").Images.Count == 6);

                    Assert.Equal(4, steps);
                    // Sorting by length, then by text, puts numbered names in numeric order.
                    Assert.Equal(Enumerable.Range(1, 6).Select(x => "Report" + x + ".png"), Directory.GetFiles(_folder).Select(Path.GetFileName).OrderBy(x => x.Length).ThenBy(x => x));
                }
            });
        }

        [Fact]
        public void CancelRemovesTheWrittenPagesAndAFailedScanKeepsThemOnlyIfAsked()
        {
            // A sheet that isn't an image makes the fourth page's transfer fail; the cancelled scan stops at the first.
            var badSheet = Path.Combine(TestEnvironment.Scanners, "WIA Office Scanner", "sheet4.png");
            // The fourth sheet is removed in finally, so later tests again see three image sheets.
            try
            {
                File.WriteAllText(badSheet, "not an image");
                Ui.OnNewThread(() =>
                {
                    using (var form = NewScanForm())
                    {
                        var preview = Ui.Get<ListView>(form, "previewListView");
                        var name = Ui.Get<TextBox>(form, "nameTextBox");
                        var scanDocument = Ui.Get<ToolStripButton>(form, "scanDocumentButton");
                        // Builds a step that clicks the named button in the "Scan error" box,
                        // ignoring the & mnemonic. The step is done only once the box has
                        // appeared.
                        Func<string, Func<bool>> answer = button => () =>
                        {
                            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "Scan error");
                            box?.Controls.OfType<Button>().Single(x => x.Text.Replace("&", "") == button).PerformClick();
                            return box != null;
                        };
                        // Once the scan has ended: no page left in the preview or the folder, then the next document.
                        Func<string, Func<bool>> emptyThenScan = next => () =>
                        {
                            // scanDocumentButton is taken as visible only after a scan has ended,
                            // so the step waits until then.
                            if (!scanDocument.Visible)
                            {
                                return false;
                            }
                            Assert.Empty(preview.Items);
                            Assert.Empty(Directory.GetFiles(_folder));
                            name.Text = next;
                            scanDocument.PerformClick();
                            return true;
                        };
                        // Order: the cancelled scan; the preview and folder emptied; the scan
                        // "Dropped" failing at sheet 4; "No"; empty again; the scan "Kept"; "Yes";
                        // then the scan ending.
                        int steps = Ui.Run(form,
                            () =>
                            {
                                Ui.Get<TextBox>(form, "locationTextBox").Text = _folder;
                                name.Text = "Cancelled";
                                Ui.Get<ToolStripButton>(form, "scanButton").PerformClick();
                                // Cancel as soon as the first page is in, before the next one.
                                var cancel = Ui.Get<ToolStripButton>(form, "cancelButton");
                                // Invoke runs the click on the window's thread, whatever thread
                                // raises PageScanned.
                                Ui.Get<ScanEngine>(form, "_engine").PageScanned += (s, e) => form.Invoke((Action)cancel.PerformClick);
                                return true;
                            },
                            emptyThenScan("Dropped"),
                            answer("No"),
                            emptyThenScan("Kept"),
                            answer("Yes"),
                            () => scanDocument.Visible);

                        // All six steps finished. The three preview items are the pages of Kept
                        // that were read before the fourth sheet failed.
                        Assert.Equal(6, steps);
                        Assert.Equal(3, preview.Items.Count);
                    }
                });
            }
            finally
            {
                File.Delete(badSheet);
            }

            // Only the pages of the scan answered with Yes remain in the folder.
            Assert.Equal(new[] { "Kept1.png", "Kept2.png", "Kept3.png" }, Directory.GetFiles(_folder).Select(Path.GetFileName).OrderBy(x => x));
        }

        [Fact]
        public void SettingsButtonClosesTheScanWindowAndSwitchesToTheSettingsWindow()
        {
            var program = typeof(ScanEngine).Assembly.GetType("ClickScan.Program");
            // ParseArgs first sets a profile and an output folder, so the asserts below show the
            // settings button clearing them.
            Ui.Call(program, "ParseArgs", (object)new[] { "-p:\"Color Document [feeder]\"", "-o:\"" + _folder + "\"" });
            bool closed = false;

            Ui.OnNewThread(() =>
            {
                using (var form = NewScanForm())
                {
                    Ui.Run(form, () =>
                    {
                        // The settings button lives in the private topPanel, so it is reached in
                        // two steps.
                        Ui.Get<ToolStripButton>(Ui.Get<TopPanel>(form, "topPanel"), "settingsButton").PerformClick();
                        // Read at once after the click; the window is no longer visible if the
                        // click closed it.
                        closed = !form.Visible;
                        return true;
                    });
                }
            });

            Assert.True(closed, "the scan window closes");
            Assert.Null(program.GetProperty("CurrentProfile").GetValue(null));
            Assert.Null(program.GetField("OutputPath").GetValue(null));
            // Program.Main opens the settings window next.
            Assert.Equal(false, program.GetField("_startScanMode", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        }

        [Fact]
        public void EmptyNameOrFolderIsRefused()
        {
            // Validation needs no message loop, so this form stays on the test thread.
            using (var form = NewScanForm())
            {
                var location = Ui.Get<TextBox>(form, "locationTextBox");
                var name = Ui.Get<TextBox>(form, "nameTextBox");

                // Whitespace counts as empty, and the folder message comes before the name
                // message.
                location.Text = name.Text = " ";
                Assert.Equal(new[] { "Output folder is required.", "Scan name is required." }, Ui.Call(form, "ExecuteValidation"));
                // A relative path is refused even with a valid name.
                location.Text = "relative/folder";
                name.Text = "Report";
                Assert.Equal(new[] { "Invalid output folder." }, Ui.Call(form, "ExecuteValidation"));
                // An absolute path to a folder that does not exist yet passes.
                location.Text = Path.Combine(_folder, "new subfolder");
                // Call returns object, so the result is cast for Assert.Empty.
                Assert.Empty((System.Collections.IList)Ui.Call(form, "ExecuteValidation"));
            }
        }

        [Fact]
        public void WaitDialogClosesWhenAScannerIsConnected()
        {
            using (var connected = new ManualResetEvent(false))
            {
                EventHandler<DeviceEventArgs> onAdded = (s, e) => connected.Set();
                WiaManager.DeviceAdded += onAdded;
                // A new directory under Scanners appears as a second device, which DeviceAdded
                // reports.
                var scanner = Directory.CreateDirectory(Path.Combine(TestEnvironment.Scanners, "WIA Second Scanner"));
                try
                {
                    Assert.True(connected.WaitOne(TimeSpan.FromSeconds(10)), "WiaManager.DeviceAdded fires for a new scanner");
                }
                finally
                {
                    WiaManager.DeviceAdded -= onAdded;
                    // Deleted again, so the device is gone by the time the event below is handled.
                    scanner.Delete();
                }
            }

            using (var devices = new WiaDeviceBindingSource())
            {
                // A device that is gone again when it is looked up is not listed.
                int count = devices.Count;
                // The connect handler is called directly with the event GUID in braces and the
                // removed device's name; the listed count must not change.
                Ui.Call(typeof(WiaManager), "manager_OnEvent", WiaEvent.WIA_EVENT_DEVICE_CONNECTED.ToString("B"), "WIA Second Scanner", "");
                Assert.Equal(count, devices.Count);
            }

            Ui.OnNewThread(() =>
            {
                using (var form = new WaitForScannerForm())
                {
                    Ui.Run(form, () =>
                    {
                        // As the device manager delivers it on the window's thread.
                        Ui.Call(typeof(WiaManager), "manager_OnEvent", WiaEvent.WIA_EVENT_DEVICE_CONNECTED.ToString("B"), "WIA Second Scanner", "");
                        // Returning false keeps the step running; the test ends when the dialog
                        // closes itself with OK after the event.
                        return false;
                    });
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
            });
        }

        [Fact]
        public void DoubleClickOnAThumbnailOpensThePage()
        {
            // A stand-in for xdg-open that notes what it was asked to open.
            var bin = TestEnvironment.NewFolder();
            var opened = Path.Combine(bin, "opened.txt");
            // The script writes its first argument to opened.txt, so the test can see which file
            // was asked for.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            // The script only runs as a command once it is executable.
            Process("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"");
            // The folder goes first on PATH, so this xdg-open is found before any other.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            var page = Path.Combine(_folder, "Page 1.png");
            // A real image, so the page that is opened exists.
            new Bitmap(10, 10).Save(page);

            Ui.OnNewThread(() =>
            {
                using (var form = NewScanForm())
                {
                    var preview = Ui.Get<ListView>(form, "previewListView");
                    Ui.Run(form, () =>
                    {
                        var item = preview.Items.Add("Page 1");
                        // The handler reads the page's file from the item's Tag.
                        item.Tag = new ScannedPage { OutputFileName = page };
                        // Selected, because the double-click handler acts on the selected item.
                        item.Selected = true;
                        Ui.Call(form, "previewListView_DoubleClick", preview, EventArgs.Empty);
                        return true;
                    }, () => File.Exists(opened));
                }
            });

            // Trim removes the newline that echo adds.
            Assert.Equal(page, File.ReadAllText(opened).Trim());
        }

        private static void Process(string file, string arguments)
        {
            // Waits for the process so that chmod has finished before the test goes on.
            using (var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
        }
    }
}
