/*
 * Holds two WIA event identifiers, for a device being connected and disconnected, as Guid values
 * created once for the whole program.
 */
using System;

namespace ClickScan
{
    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms630408(v=vs.85).aspx
    /// </summary>
    public static class WiaEvent
    {
        /// <summary>
        /// These are static readonly fields rather than const, because C# does not allow a Guid
        /// constant.
        /// </summary>
        public static readonly Guid WIA_EVENT_DEVICE_CONNECTED = new Guid("a28bbade-64b6-11d2-a231-00c04fa31809");
        public static readonly Guid WIA_EVENT_DEVICE_DISCONNECTED = new Guid("143e4e83-6497-11d2-a231-00c04fa31809");
    }
}
