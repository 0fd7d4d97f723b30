/*
 * Holds a scanner's identity, name, document-handling capabilities, status and selected source,
 * and its supported resolutions.
 */
namespace ClickScan
{
    public class ScanDevice
    {
        public string DeviceId { get; set; }
        public string Name { get; set; }
        public DocumentHandlingCapabilities Capabilities { get; set; }
        public DocumentHandlingStatus Status { get; set; }
        public DocumentHandlingSelect Source { get; set; }
        public int[] SupportedDpiList { get; set; }
    }
}
