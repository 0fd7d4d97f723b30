using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ClickScan {
    /// <summary>
    /// Binds the scanner list returned by WiaManager and keeps it in step with WiaManager device
    /// events until disposed.
    /// </summary>
    public class WiaDeviceBindingSource : BindingSource
    {
        public WiaDeviceBindingSource()
			: base(WiaManager.GetAvailableDevices(), null)
        {
            WiaManager.DeviceAdded += new EventHandler<DeviceEventArgs>(WiaManager_DeviceAdded);
            WiaManager.DeviceRemoved += new EventHandler<DeviceEventArgs>(WiaManager_DeviceRemoved);
        }

        void WiaManager_DeviceRemoved(object sender, DeviceEventArgs e)
        {
            // Matches on DeviceId; an unknown id is ignored, and only the first match is removed.
            var item = ((IList<ScanDevice>)DataSource).FirstOrDefault(x => x.DeviceId == e.DeviceId);
            if (item != null)
            {
                Remove(item);
            }
        }

        void WiaManager_DeviceAdded(object sender, DeviceEventArgs e)
        {
			// Adds the scanner fetched by id, without checking whether it is already listed; an id
			// that is gone again or names another kind of device adds nothing.
			var device = WiaManager.GetDevice(e.DeviceId);
			if (device != null)
				Add(device);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // WiaManager events are static, so unsubscribing stops them keeping this instance
                // alive.
                WiaManager.DeviceAdded -= WiaManager_DeviceAdded;
                WiaManager.DeviceRemoved -= WiaManager_DeviceRemoved;
            }

            base.Dispose(disposing);
        }
    }
}
