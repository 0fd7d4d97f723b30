/*
 * Builds a shell context menu for folders and folder backgrounds, and launches a scanning
 * executable with the chosen profile. The constructor loads five icon bitmaps and creates GDI
 * handles for them. QueryContextMenuInternal reuses those handles for each menu item it builds.
 * The finalizer frees the handles. InvokeCommandInternal receives back the Data value of the
 * clicked item as its id and turns it into command-line arguments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Foundry.Common;
using Foundry.Common.Interop;
using System.IO;
using ClickScan.Common.Config;
using System.Reflection;

namespace ClickScan.ShellExtension
{
    [RegisterContextMenu("ClickScan Context Menu", "Folder", @"Directory\Background", @"LibraryFolder\background")]
    [Guid("13e30dc3-3b6d-4a1d-9d9e-e62031545d66")]
    [ComVisible(true)]
    public class ClickScanContextMenu : ShellExtensionBase
    {
        /// <summary>
        /// Each bitmap is paired with a GDI handle made from it by GetHbitmap. This instance owns
        /// those handles until the finalizer deletes them.
        /// </summary>
        private System.Drawing.Bitmap _icon;
        private IntPtr _iconHandle;

        private System.Drawing.Bitmap _feederIcon;
        private IntPtr _feederIconHandle;

        private System.Drawing.Bitmap _documentIcon;
        private IntPtr _documentIconHandle;

        private System.Drawing.Bitmap _imageIcon;
        private IntPtr _imageIconHandle;

        private System.Drawing.Bitmap _settingsIcon;
        private IntPtr _settingsIconHandle;

        /// <summary>
        /// Set when the constructor refreshes the configuration. QueryContextMenuInternal compares
        /// it with ClickScanConfig.LastUpdated to decide whether to reload profiles.
        /// </summary>
        private DateTime _lastConfigUpdate;

        protected override IntPtr RootMenuData
        {
            get { return (IntPtr)57; }
        }

        public ClickScanContextMenu()
        {            
            // These resource names must match the embedded resource names exactly, since each
            // bitmap is loaded by its full name.
            _icon = ResourceHelper.LoadBitmapFromResource("ClickScan.ShellExtension.Resources.scanner.png");
            // GetHbitmap creates a new GDI object on every call, so each handle is created once
            // here and shared by every menu that is built later.
            _iconHandle = _icon.GetHbitmap();

            _feederIcon = ResourceHelper.LoadBitmapFromResource("ClickScan.ShellExtension.Resources.feeder.png");
            _feederIconHandle = _feederIcon.GetHbitmap();

            _documentIcon = ResourceHelper.LoadBitmapFromResource("ClickScan.ShellExtension.Resources.document.png");
            _documentIconHandle = _documentIcon.GetHbitmap();

            _imageIcon = ResourceHelper.LoadBitmapFromResource("ClickScan.ShellExtension.Resources.image.png");
            _imageIconHandle = _imageIcon.GetHbitmap();

            _settingsIcon = ResourceHelper.LoadBitmapFromResource("ClickScan.ShellExtension.Resources.settings-small.png");
            _settingsIconHandle = _settingsIcon.GetHbitmap();

            ClickScanConfig.Refresh();

            _lastConfigUpdate = DateTime.Now;
        }

        ~ClickScanContextMenu()
        {
            // The bitmaps are disposed and their GDI handles are passed to DeleteObject
            // separately. Disposing a Bitmap does not free the handles that GetHbitmap returned.
            if(_icon != null)
            {
                _icon.Dispose();
                _icon = null;
            }

            if (_iconHandle != IntPtr.Zero)
            {
                ShellHelper.DeleteObject(_iconHandle);
                _iconHandle = IntPtr.Zero;
            }

            if (_feederIcon != null)
            {
                _feederIcon.Dispose();
                _feederIcon = null;
            }

            if (_feederIconHandle != IntPtr.Zero)
            {
                ShellHelper.DeleteObject(_feederIconHandle);
                _feederIconHandle = IntPtr.Zero;
            }

            if (_documentIcon != null)
            {
                _documentIcon.Dispose();
                _documentIcon = null;
            }

            if (_documentIconHandle != IntPtr.Zero)
            {
                ShellHelper.DeleteObject(_documentIconHandle);
                _documentIconHandle = IntPtr.Zero;
            }

            if (_imageIcon != null)
            {
                _imageIcon.Dispose();
                _imageIcon = null;
            }

            if (_imageIconHandle != IntPtr.Zero)
            {
                ShellHelper.DeleteObject(_imageIconHandle);
                _imageIconHandle = IntPtr.Zero;
            }

            if (_settingsIcon != null)
            {
                _settingsIcon.Dispose();
                _settingsIcon = null;
            }

            if (_settingsIconHandle != IntPtr.Zero)
            {
                ShellHelper.DeleteObject(_settingsIconHandle);
                _settingsIconHandle = IntPtr.Zero;
            }
        }

        protected override IList<MenuItem> QueryContextMenuInternal()
        {
            PopupMenuItem rootMenu = new PopupMenuItem() { Text = "ClickScan", Data = RootMenuData, Hbitmap = _iconHandle };

            if(_lastConfigUpdate < ClickScanConfig.LastUpdated)
            {
                ClickScanConfig.Refresh();
            }

            foreach (ScanProfile profile in ClickScanConfig.ScanProfiles)
            {
                IntPtr profileIcon;
                
                // A feeder source takes priority over colour depth. For example, a FeederDouble
                // profile in Grayscale gets the feeder icon, not the document icon.
                if(profile.Source == ScanSource.FeederSingle || profile.Source == ScanSource.FeederDouble)
                {
                    profileIcon = _feederIconHandle;
                }
                else if(profile.ColorDepth == ColorDepth.BlackAndWhite || profile.ColorDepth == ColorDepth.Grayscale)
                {
                    profileIcon = _documentIconHandle;
                }
                else
                {
                    profileIcon = _imageIconHandle;
                }

                // The visible label is the profile name, so profiles with the same name look
                // identical in the menu. Data is the profile's index, which InvokeCommandInternal
                // gets back as its id.
                MenuItem item = new MenuItem() { Text = profile.Name, Data = (IntPtr)ClickScanConfig.ScanProfiles.IndexOf(profile), Hbitmap = profileIcon };
            
                rootMenu.Children.Add(item);
            }

            // The separator is added only when there are profile items above it. With no profiles,
            // the settings item is the submenu's only entry.
            if(ClickScanConfig.ScanProfiles.Count > 0)
            {
                rootMenu.Children.Add(new SeparatorMenuItem());
            }

            // The value -1 marks the settings item. InvokeCommandInternal then adds no -p
            // argument, so the executable starts without a profile.
            rootMenu.Children.Add(new MenuItem() { Text = "Edit ClickScan Settings", Data = (IntPtr)(-1), Hbitmap = _settingsIconHandle });

            return new List<MenuItem>(new [] { rootMenu });
        }

        protected override void InvokeCommandInternal(int id, string[] files)
        {
            string args = string.Empty;
            
            // An id equal to or beyond the profile count gets no -p argument, as with -1. This can
            // happen if the profile list shrank after the menu was built.
            if(id != -1 && id < ClickScanConfig.ScanProfiles.Count)
            {
                ScanProfile profile = ClickScanConfig.ScanProfiles[id];

                args += "-p:" + QuoteArgument(profile.Name);
            }

            // Only the first selected path is passed as the -o value, and any further paths are
            // ignored.
            if(files != null && files.Length > 0 && !string.IsNullOrWhiteSpace(files[0]))
            {
                args += " -o:" + QuoteArgument(files[0]);
            }

            // The executable next to this assembly is preferred. The registry install path is read
            // only when that file is missing.
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ClickScan.exe");

            string installPath = this.InstallPath;

            if (!File.Exists(path) && !string.IsNullOrWhiteSpace(installPath))
            {
                path = Path.Combine(installPath, "ClickScan.exe");
            }

            if (File.Exists(path))
            {
                Process.Start(path, args);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Couldn't locate ClickScan.exe.");
            }
        }

        /// <summary>
        /// Wraps a value in double quotes using the Windows argument-splitting convention.
        /// Backslashes are counted and only written once the next character is known. Backslashes
        /// before a quote are doubled and one more is added to escape the quote. Trailing
        /// backslashes are doubled so they do not escape the closing quote. For example, a\"b
        /// becomes "a\\\"b", C:\dir\ becomes "C:\dir\\", and null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder builder = new StringBuilder("\"");
            int backslashes = 0;

            foreach (char ch in value ?? string.Empty)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }

                // Backslashes that are not followed by a quote are written unchanged.
                builder.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
                builder.Append(ch);
                backslashes = 0;
            }

            builder.Append('\\', backslashes * 2);
            builder.Append('"');

            return builder.ToString();
        }

        private string InstallPath
        {
            get
            {
                // If the current-user key exists, its value is returned even when the value is
                // missing (null), and the local-machine key is not checked. GetValue returns null
                // for a missing value.
                using (var currentUserRoot = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Elmevel\ClickScan"))
                {
                    if (currentUserRoot != null)
                    {
                        return (string)currentUserRoot.GetValue("InstallPath");
                    }
                    else
                    {
                        using (var localMachineRoot = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Elmevel\ClickScan"))
                        {
                            if (localMachineRoot != null)
                            {
                                return (string)localMachineRoot.GetValue("InstallPath");
                            }
                        }
                    }
                }

                return null;
            }
        }
    }
}
