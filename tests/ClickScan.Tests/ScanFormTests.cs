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

        private static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static object Call(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(target is Type ? null : target, args);
        }

        /// <summary>
        /// Runs the form with its message loop and takes the steps on its thread in turn; a step
        /// returns false until it is done. The form is closed after the last step, or after a
        /// minute.
        /// </summary>
        private static int Run(Form form, params Func<bool>[] steps)
        {
            int step = 0;
            var deadline = DateTime.Now.AddMinutes(1);
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    if (step < steps.Length && DateTime.Now < deadline)
                    {
                        step += steps[step]() ? 1 : 0;
                    }
                    else
                    {
                        timer.Stop();
                        form.Close();
                    }
                };
                form.Shown += (s, e) => timer.Start();
                Application.Run(form);
            }
            return step;
        }

        /// <summary>
        /// Each window gets a thread of its own, as Mono's message loop does not start twice on
        /// one thread.
        /// </summary>
        private static void OnNewThread(Action test)
        {
            ExceptionDispatchInfo error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    test();
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                error.Throw();
            }
        }

        private static ScanForm NewScanForm()
        {
            var form = new ScanForm();
            form.SetProfile(ClickScanConfig.ScanProfiles.First(x => x.Source == ScanSource.FeederSingle));
            return form;
        }

        [Fact]
        public void ScanShowsAThumbnailEachAndScanMorePagesAppends()
        {
            OnNewThread(() =>
            {
                using (var form = NewScanForm())
                {
                    var status = Get<Label>(form, "statusLabel");
                    var preview = Get<ListView>(form, "previewListView");
                    int steps = Run(form,
                        () =>
                        {
                            Get<TextBox>(form, "locationTextBox").Text = _folder;
                            Get<TextBox>(form, "nameTextBox").Text = "Report";
                            Get<ToolStripButton>(form, "scanButton").PerformClick();
                            return true;
                        },
                        () => status.Text == "Scan Complete - 3 pages",
                        () =>
                        {
                            Assert.All(preview.Items.Cast<ListViewItem>(), x => Assert.Equal(x.Name, x.ImageKey));
                            Get<ToolStripButton>(form, "scanPagesButton").PerformClick();
                            return true;
                        },
                        () => status.Text == "Scan Complete - 6 pages" && Get<ImageList>(form, "previewImageList").Images.Count == 6);

                    Assert.Equal(4, steps);
                    Assert.Equal(Enumerable.Range(1, 6).Select(x => "Report" + x + ".png"), Directory.GetFiles(_folder).Select(Path.GetFileName).OrderBy(x => x.Length).ThenBy(x => x));
                }
            });
        }

        [Fact]
        public void EmptyNameOrFolderIsRefused()
        {
            using (var form = NewScanForm())
            {
                var location = Get<TextBox>(form, "locationTextBox");
                var name = Get<TextBox>(form, "nameTextBox");

                location.Text = name.Text = " ";
                Assert.Equal(new[] { "Output folder is required.", "Scan name is required." }, Call(form, "ExecuteValidation"));
                location.Text = "relative/folder";
                name.Text = "Report";
                Assert.Equal(new[] { "Invalid output folder." }, Call(form, "ExecuteValidation"));
                location.Text = Path.Combine(_folder, "new subfolder");
                Assert.Empty((System.Collections.IList)Call(form, "ExecuteValidation"));
            }
        }

        [Fact]
        public void WaitDialogClosesWhenAScannerIsConnected()
        {
            using (var connected = new ManualResetEvent(false))
            {
                EventHandler<DeviceEventArgs> onAdded = (s, e) => connected.Set();
                WiaManager.DeviceAdded += onAdded;
                var scanner = Directory.CreateDirectory(Path.Combine(TestEnvironment.Scanners, "WIA Second Scanner"));
                try
                {
                    Assert.True(connected.WaitOne(TimeSpan.FromSeconds(10)), "WiaManager.DeviceAdded fires for a new scanner");
                }
                finally
                {
                    WiaManager.DeviceAdded -= onAdded;
                    scanner.Delete();
                }
            }

            OnNewThread(() =>
            {
                using (var form = new WaitForScannerForm())
                {
                    Run(form, () =>
                    {
                        // As the device manager delivers it on the window's thread.
                        Call(typeof(WiaManager), "manager_OnEvent", WiaEvent.WIA_EVENT_DEVICE_CONNECTED.ToString("B"), "WIA Second Scanner", "");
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
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            Process("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            var page = Path.Combine(_folder, "Page 1.png");
            new Bitmap(10, 10).Save(page);

            OnNewThread(() =>
            {
                using (var form = NewScanForm())
                {
                    var preview = Get<ListView>(form, "previewListView");
                    Run(form, () =>
                    {
                        var item = preview.Items.Add("Page 1");
                        item.Tag = new ScannedPage { OutputFileName = page };
                        item.Selected = true;
                        Call(form, "previewListView_DoubleClick", preview, EventArgs.Empty);
                        return true;
                    }, () => File.Exists(opened));
                }
            });

            Assert.Equal(page, File.ReadAllText(opened).Trim());
        }

        private static void Process(string file, string arguments)
        {
            using (var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
            }
        }
    }
}
