using System;
using System.Windows.Forms;

namespace ClickScan
{
    /// <summary>
    /// Shown while no scanner is connected. Closes with DialogResult.OK as soon as WiaManager
    /// reports a device; closed by the user, it keeps any other result.
    /// </summary>
    public partial class WaitForScannerForm : Form
    {
        public WaitForScannerForm()
        {
            InitializeComponent();

            WiaManager.DeviceAdded += WiaManager_DeviceAdded;
        }

        private void WiaManager_DeviceAdded(object sender, DeviceEventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void WaitForScannerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // WiaManager events are static, so unsubscribing stops them keeping this form alive.
            WiaManager.DeviceAdded -= WiaManager_DeviceAdded;
        }
    }
}
