using System;

namespace ClickScan
{
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms630513(v=vs.85).aspx
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// WIA device returns image wielded only of black and white pixels. Number of bits per pixel is 1.
        /// </summary>
        THRESHOLD = 0,
        /// <summary>
        /// WIA device returns a grayscale image that is difined by number of bits per pixel.
        /// </summary>
        GRAYSCALE = 2,
        /// <summary>
        /// WIA device returns a color image that is defined by number of bits per pixel.
        /// </summary>
        COLOR = 3
    }
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms632083(v=vs.85).aspx
    /// </summary>
    [Flags]
    public enum DocumentHandlingCapabilities
    {
        /// <summary>
        /// Values are bit flags from the WIA capability property and may be combined; e.g. 1 | 2 |
        /// 4 = 7 means feeder, flatbed and duplex.
        /// </summary>
        FEED = 1,
        FLAT = 2,
        DUP = 4,
        DETECT_FLAT = 8,
        DETECT_SCAN = 16,
        DETECT_FEED = 32,
        DETECT_DUP = 64,
        DETECT_FEED_AVAIL = 128,
        DETECT_DUP_AVAIL = 256
    }
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms630424(v=vs.85).aspx
    /// </summary>
    [Flags]
    public enum DocumentHandlingSelect
    {
        /// <summary>
        /// Select the document feeder as the active document handler. This value cannot be combined with WIA_DPS_DOCUMENT_HANDLING_SELECT_FLATBED.
        /// </summary>
        FEEDER = 1,
        /// <summary>
        /// Select the flatbed scanner as active document handler. This value cannot be combined with WIA_DPS_DOCUMENT_HANDLING_SELECT_FEEDER.
        /// </summary>
        FLATBED = 2,
        /// <summary>
        /// Enable duplex capability as part of the active document handler settings. When acquiring an image, the device scans the front then the back page. If WIA_DPS_DOCUMENT_HANDLING_SELECT_BACK_FIRST or WIA_DPS_DOCUMENT_HANDLING_SELECT_FRONT_FIRST is set, the scan order is reversed. The image data is transferred in the same order as the scan order.
        /// </summary>
        DUPLEX = 4,
        /// <summary>
        /// Reverse the ordering of images and select the front side page as the first scanned page.	This value is used only in conjunction with WIA_DPS_DOCUMENT_HANDLING_SELECT_DUPLEX.
        /// </summary>
        FRONT_FIRST = 8,
        /// <summary>
        /// Reverse the ordering of images and select the back side page as the first scanned page.
        /// </summary>
        BACK_FIRST = 16,
        /// <summary>
        /// Scan only the front side of a duplex ADF page.
        /// </summary>
        FRONT_ONLY = 32,
        /// <summary>
        /// Scan only the back side of a duplex ADF page.
        /// </summary>
        BACK_ONLY = 64,
        /// <summary>
        /// (Not supported) WIA 2.0. Select the next page as the active document. A device that supports both a flatbed and a feeder can switch between the two by setting this flag instead of setting the Document Handling property.
        /// </summary>
        NEXT_PAGE = 128,
        /// <summary>
        /// (Not supported) WIA 2.0. The device can be directed to prepare to feed the next page while it is scanning the current page. This operation can improve the effective page-scanning rate, especially in duplex devices.
        /// </summary>
        PREFEED = 256,
        /// <summary>
        /// (Not supported) WIA 2.0. Use this flag for manual document feed. With manual document feed, an application can allow the user to add pages to the document feeder while scanning continues. The device alerts the user when the page-feed area is empty by returning the ITEM_NOT_FOUND error.
        /// </summary>
        /// <remarks>
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms630457(v=vs.85).aspx
        /// </remarks>
        AUTO_ADVANCE = 512
    }
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms632247(v=vs.85).aspx
    /// </summary>
    [Flags]
    public enum DocumentHandlingStatus
    {
        /// <summary>
        /// Bit flags read from the DocumentHandlingStatus property; several can be set at once,
        /// e.g. 1 | 32 = 33 means the feeder is ready but jammed.
        /// </summary>
        FEED_READY = 1,
        FLAT_READY = 2,
        DUP_READY = 4,
        FLAT_COVER_UP = 8,
        PATH_COVER_UP = 16,
        PAPER_JAM = 32
    }

    /// <summary>
    /// From Microsoft WIA Documentation
    /// </summary>
    /// <remarks>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms630201(v=vs.85).aspx
    /// </remarks>
    [Flags]
    public enum WiaImageIntent
    {
        /// <summary>
        /// WIA_INTENT_NONE Indicates that the device has no specified image intent.
        /// </summary>
        None = 0,
        /// <summary>
        /// WIA_INTENT_IMAGE_TYPE_COLOR Indicates that the device is scanning a color image.
        /// </summary>
        Color = 0x00000001,
        /// <summary>
        /// WIA_INTENT_IMAGE_TYPE_GRAYSCALE Indicates that the device is scanning a grayscale image.
        /// </summary>
        Grayscale = 0x00000002,
        /// <summary>
        /// WIA_INTENT_IMAGE_TYPE_TEXT Indicates that the device is scanning text.
        /// </summary>
        Text = 0x00000004,
        /// <summary>
        /// WIA_INTENT_MINIMIZE_SIZE Indicates that the device is scanning to minimize the amount of data transferred.
        /// </summary>
        MinimizeSize = 0x00000001 << 16,
        /// <summary>
        /// WIA_INTENT_MAXIMIZE_QUALITY Indicates that the device is scanning to maximize the quality of the output image.
        /// </summary>
        MaximizeQuality = 0x00000002 << 16,
        /// <summary>
        /// WIA_INTENT_BEST_PREVIEW Indicates that the device is designed to output best quality images for previews.
        /// </summary>
        BestPreview = 0x00000004 << 16
    }
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms630521(v=vs.85).aspx
    /// </summary>
    public enum WiaPageSize
    {
        /// <summary>
        /// Only the custom page size is named; other page size values are passed through as plain
        /// numbers.
        /// </summary>
        Custom = 2
    }

    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms630680(v=vs.85).aspx
    /// </summary>
    public enum WiaProperty
    {
        /// <summary>
        /// WIA_DIP_DEV_NAME
        /// Read-only bstr value containing the display name of the device.
        /// </summary>
        DeviceName = 7,

        /// <summary>
        /// WIA_DPS_DOCUMENT_HANDLING_CAPABILITIES
        /// Read-only long value indicating the document handling capabilities of the scanner device.
        /// </summary>
        DocumentHandlingCapabilities = 3086,
        /// <summary>
        /// WIA_DPS_DOCUMENT_HANDLING_STATUS
        /// Read-only long value indicating the document handling status of the scanner device. 
        /// </summary>
        DocumentHandlingStatus = 3087,
        /// <summary>
        /// WIA_DPS_DOCUMENT_HANDLING_SELECT
        /// Read/write long value indicating whether the application wants the device to scan using the document feeder or the flatbed.
        /// </summary>
        DocumentHandlingSelect = 3088,

        /// <summary>
        /// WIA_DPS_OPTICAL_XRES
        /// Read-only long value indicating the optical resolution, in DPI, in the horizontal direction.
        /// </summary>
        MaxOpticalXRes = 3090,
        /// <summary>
        /// WIA_DPS_OPTICAL_YRES
        /// Read-only long value indicating the optical resolution, in DPI, in the vertical direction.
        /// </summary>
        MaxOpticalYRes = 3091,
        /// <summary>
        /// WIA_IPS_OPTICAL_XRES
        /// Long value indicating the current horizontal optical resolution, in DPI.
        /// </summary>
        OpticalXRes = 6147,
        /// <summary>
        /// WIA_IPS_OPTICAL_YRES
        /// Long value indicating the current vertical optical resolution, in DPI.
        /// </summary>
        OpticalYRes = 6148,
        /// <summary>
        /// WIA_IPS_DATATYPE
        /// Long value that indicates the type of data in the device's data stream.
        /// </summary>
        DataType = 4103,
        /// <summary>
        /// WIA_IPA_BITS_PER_PIXEL
        /// </summary>
        BitDepth = 4104,
        /// <summary>
        /// Holds WiaImageIntent flags; e.g. Color | MaximizeQuality is 0x00020001.
        /// </summary>
        CurrentIntent = 6146,

        /// <summary>
        /// Page size and extent ids are used by callers to set the scan area; values in DeviceName
        /// through Contrast follow WIA's own numbering and must not be renumbered.
        /// </summary>
        PageSize = 3097,
        PageWidth = 3098,
        PageHeight = 3099,

        /// <summary>
        /// Extents and start positions are in pixels at the current resolution, so they must be set
        /// after OpticalXRes and OpticalYRes.
        /// </summary>
        HorizontalExtent = 6151,
        VerticalExtent = 6152,
        XStartPosition = 6149,
        YStartPosition = 6150,
        Contrast = 6155
    }
}

namespace ClickScan
{
    public static class WiaPropertyExtensions
    {
        /// <summary>
        /// False for the properties documented above as read-only.
        /// </summary>
        public static bool IsWriteable(this WiaProperty property)
        {
            switch (property)
            {
                case WiaProperty.DeviceName:
                case WiaProperty.DocumentHandlingCapabilities:
                case WiaProperty.DocumentHandlingStatus:
                case WiaProperty.MaxOpticalXRes:
                case WiaProperty.MaxOpticalYRes:
                    return false;
                default:
                    return true;
            }
        }
    }
}
