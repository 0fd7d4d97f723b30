/*
 * Scans pages from one WIA device with one profile on a background STA thread. BeginScan resets
 * the flags and starts Scan, which connects, applies the profile's source, resolution, color and
 * extent settings in that order, then calls ScanPage while the device reports a page. Each page is
 * transferred as PNG to a temp file, named, rendered and saved in the output format, then
 * thumbnailed. Every event is raised on the scan thread, so UI handlers must marshal. Pages and
 * the status flags are shared with callers and persist between scans.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using ClickScan.Common.Config;
using Wia = global::WIA;

namespace ClickScan
{
    /// <summary>
    /// Scans pages from one device with one profile on a background thread. Each BeginScan appends
    /// to Pages, so a kept engine continues the same document.
    /// </summary>
    public class ScanEngine
    {
        /// <summary>
        /// WIA's format id for PNG transfers, which keep the resolution the device stamps.
        /// </summary>
        private const string WiaFormatPng = "{B96B3CAF-0728-11D3-9D7B-0000F81EF32E}";

        private readonly ScanDevice _device;
        private readonly ScanProfile _profile;
        /// <summary>
        /// Bounds passed to ImageHelper.CreateThumbnail for every page.
        /// </summary>
        private readonly int _thumbnailWidth;
        private readonly int _thumbnailHeight;

        public event EventHandler ScanStarted;
        /// <summary>
        /// Fires once the page is transferred; OutputFileName is already chosen.
        /// </summary>
        public event EventHandler<ScannedPageEventArgs> PageScanned;
        public event EventHandler<ScannedPageEventArgs> PagePostProcessed;
        public event EventHandler<ScannedPageEventArgs> PageThumbnail;
        /// <summary>
        /// Always fires, after IsScanning is cleared, whether the scan completed, was cancelled or
        /// failed.
        /// </summary>
        public event EventHandler ScanEnded;

        /// <summary>
        /// Never cleared, so page indexes and numbers continue across BeginScan calls on the same
        /// engine.
        /// </summary>
        public List<ScannedPage> Pages { get; private set; }
        /// <summary>
        /// Written by both the caller's thread and the scan thread.
        /// </summary>
        public bool IsScanning { get; private set; }
        public bool IsCancelled { get; private set; }
        public bool IsErrored { get; private set; }

        public ScanEngine(ScanDevice device, ScanProfile profile, int thumbnailWidth, int thumbnailHeight)
        {
            _device = device;
            _profile = profile;
            _thumbnailWidth = thumbnailWidth;
            _thumbnailHeight = thumbnailHeight;
            Pages = new List<ScannedPage>();
        }

        /// <summary>
        /// Starts scanning into folder and returns at once.
        /// </summary>
        public void BeginScan(string folder, string name)
        {
            // Set before the thread starts, so a caller reading IsScanning right after BeginScan
            // returns sees true; a Cancel left from an earlier scan is forgotten here.
            IsScanning = true;
            IsCancelled = false;
            IsErrored = false;

            var thread = new Thread(() => Scan(folder, name)) { IsBackground = true, Name = "ScanEngine" };
            // Apartment state must be set before Start; it cannot be changed once the thread runs.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Stops the scan before its next page.
        /// </summary>
        public void Cancel()
        {
            // Only checked at the top of the page loop, so a page already transferring still
            // finishes and ScanEnded still fires.
            IsCancelled = true;
        }

        private void Scan(string folder, string name)
        {
            // Raised on the scan thread, before any connection attempt.
            Raise(ScanStarted);
            try
            {
                var device = WiaManager.Connect(_device.DeviceId);
                // A missing device takes the same error path as any other failure: IsErrored is
                // set and ScanEnded fires.
                if (device == null)
                {
                    throw new InvalidOperationException("Couldn't connect to scanner " + _device.Name + ".");
                }
                // WIA collections are 1-based, so this is the first item.
                var item = device.Items[1];

                // Every source except Flatbed counts as a feeder, FeederDouble included.
                bool isFeeder = _profile.Source != ScanSource.Flatbed;
                SetProperties(device.Properties, new Dictionary<WiaProperty, object>
                {
                    { WiaProperty.DocumentHandlingSelect, (int)GetDocumentHandlingSelect(_profile.Source) }
                });
                // Each SetProperties call reports only its own keys when refused, so separate
                // calls narrow the error to one group.
                SetProperties(item.Properties, new Dictionary<WiaProperty, object>
                {
                    { WiaProperty.OpticalXRes, _profile.Dpi },
                    { WiaProperty.OpticalYRes, _profile.Dpi }
                });
                SetProperties(item.Properties, new Dictionary<WiaProperty, object>
                {
                    { WiaProperty.DataType, (int)GetDataType(_profile.ColorDepth) },
                    { WiaProperty.BitDepth, GetBitDepth(_profile.ColorDepth) }
                });
                // Extents are in pixels at the current resolution, so they come after it.
                if (!_profile.PaperSize.IsAuto)
                {
                    // Width and height are divided by 1000 after scaling by dpi, e.g. 8500 at 300
                    // dpi gives 8500*300/1000 = 2550 pixels; integer division truncates.
                    SetProperties(item.Properties, new Dictionary<WiaProperty, object>
                    {
                        { WiaProperty.HorizontalExtent, _profile.PaperSize.Width * _profile.Dpi / 1000 },
                        { WiaProperty.VerticalExtent, _profile.PaperSize.Height * _profile.Dpi / 1000 }
                    });
                }

                Directory.CreateDirectory(folder);

                // The feeder scans while it holds paper; the flatbed scans one page.
                bool first = true;
                // For the flatbed, first limits the loop to one pass, and HasPage is still checked
                // before it.
                while (!IsCancelled && (isFeeder || first) && WiaManager.HasPage(isFeeder, device, item))
                {
                    first = false;
                    ScanPage(item, folder, name);
                }
            }
            catch (Exception ex)
            {
                // Pages scanned before the failure stay in Pages and their files stay on disk.
                IsErrored = true;
                Program.WriteLog("Scan error: " + ex);
            }

            // Cleared before ScanEnded so its handlers see the scan as finished.
            IsScanning = false;
            Raise(ScanEnded);
        }

        private void ScanPage(Wia.Item item, string folder, string name)
        {
            // Index is zero-based and equals the count before this page is added; the GUID keeps
            // temp names unique.
            var page = new ScannedPage
            {
                Index = Pages.Count,
                RawFileName = Path.Combine(Path.GetTempPath(), "ClickScan-" + Guid.NewGuid().ToString("N") + ".png")
            };

            var imageFile = (Wia.ImageFile)item.Transfer(WiaFormatPng);
            imageFile.SaveFile(page.RawFileName);

            // Chosen before Pages.Add and PageScanned so handlers already see the output path.
            page.OutputFileName = GetOutputFileName(folder, name, page.Index + 1);
            Pages.Add(page);
            Raise(PageScanned, page);

            // The rendered output is kept open until the thumbnail is made from it, then both
            // bitmaps are disposed.
            using (var raw = new Bitmap(page.RawFileName))
            using (var output = ImageHelper.RenderOutput(raw, _profile))
            {
                ImageHelper.SaveImage(page.OutputFileName, output, GetImageFormat(_profile.OutputFormat));
                // Set only after SaveImage returns, so an exception there leaves the page
                // unprocessed and ends the scan.
                page.IsPostProcessed = true;
                Raise(PagePostProcessed, page);

                page.ThumbnailImage = ImageHelper.CreateThumbnail(output, _thumbnailWidth, _thumbnailHeight);
            }
            // Raised after the bitmaps are disposed; only the thumbnail remains on the page.
            Raise(PageThumbnail, page);
        }

        /// <summary>
        /// %name% is the scan name and %page% the page number; with IncreasePageNumber, an existing
        /// file moves the number on to the next free one.
        /// </summary>
        private string GetOutputFileName(string folder, string name, int pageNumber)
        {
            // JPEG and TIFF map to jpg and tif; any other format uses its lowercased enum name,
            // e.g. PNG gives png.
            string extension = "." + (_profile.OutputFormat == OutputFormat.JPEG ? "jpg" : _profile.OutputFormat == OutputFormat.TIFF ? "tif" : _profile.OutputFormat.ToString().ToLower());
            while (true)
            {
                // With OutputName "%name%-%page%", name "Invoice" and page 2 this gives Invoice-2
                // plus the extension; if that exists and the action isn't Overwrite, the loop
                // tries Invoice-3.
                string fileName = Path.Combine(folder, _profile.OutputName.Replace("%name%", name).Replace("%page%", pageNumber.ToString()) + extension);
                // Without %page% there is no number to move on, so the file is replaced.
                if (_profile.OutputExistingAction == ExistingAction.Overwrite || !File.Exists(fileName) || !_profile.OutputName.Contains("%page%"))
                {
                    return fileName;
                }
                // Loops until a free name is found.
                pageNumber++;
            }
        }

        /// <summary>
        /// A value the device refuses ends the scan as an error naming the properties.
        /// </summary>
        private static void SetProperties(Wia.Properties properties, Dictionary<WiaProperty, object> propertyMap)
        {
            try
            {
                WiaManager.SetProperties(propertyMap, properties);
            }
            catch (Exception ex)
            {
                // Keeps the device's message and lists every key of this group, since which one
                // failed isn't known.
                throw new SetPropertyException("The scanner refused a setting: " + ex.Message, propertyMap.Keys.ToList());
            }
        }

        private static DocumentHandlingSelect GetDocumentHandlingSelect(ScanSource source)
        {
            switch (source)
            {
                case ScanSource.Flatbed:
                    return DocumentHandlingSelect.FLATBED;
                case ScanSource.FeederDouble:
                    // Both flags are combined for double-sided feeding; any other non-flatbed
                    // source gets FEEDER alone.
                    return DocumentHandlingSelect.FEEDER | DocumentHandlingSelect.DUPLEX;
                default:
                    return DocumentHandlingSelect.FEEDER;
            }
        }

        private static DataType GetDataType(ColorDepth colorDepth)
        {
            // Any depth other than Color or Grayscale is scanned as THRESHOLD, which GetBitDepth
            // pairs with 1 bit.
            return colorDepth == ColorDepth.Color ? DataType.COLOR : colorDepth == ColorDepth.Grayscale ? DataType.GRAYSCALE : DataType.THRESHOLD;
        }

        private static int GetBitDepth(ColorDepth colorDepth)
        {
            return colorDepth == ColorDepth.Color ? 24 : colorDepth == ColorDepth.Grayscale ? 8 : 1;
        }

        private static ImageFormat GetImageFormat(OutputFormat format)
        {
            switch (format)
            {
                case OutputFormat.JPEG:
                    return ImageFormat.Jpeg;
                case OutputFormat.BMP:
                    return ImageFormat.Bmp;
                case OutputFormat.GIF:
                    return ImageFormat.Gif;
                case OutputFormat.TIFF:
                    return ImageFormat.Tiff;
                default:
                    // Any format without its own case is saved as PNG.
                    return ImageFormat.Png;
            }
        }

        private void Raise(EventHandler handler)
        {
            // The delegate arrives as a parameter, so the null check and the call use the same
            // value even if a handler unsubscribes meanwhile.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void Raise(EventHandler<ScannedPageEventArgs> handler, ScannedPage page)
        {
            if (handler != null)
            {
                // Each raise wraps the same ScannedPage object, so handlers of later events see
                // fields set since the earlier ones.
                handler(this, new ScannedPageEventArgs(page));
            }
        }
    }
}
