using System;

namespace ClickScan
{
    public class DeviceEventArgs : EventArgs
    {
        /// <summary>
        /// The WIA DeviceID of the scanner that was plugged in or unplugged.
        /// </summary>
        public string DeviceId { get; private set; }

        public DeviceEventArgs(string deviceId)
        {
            DeviceId = deviceId;
        }
    }
}
