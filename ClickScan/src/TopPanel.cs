/*
 * Header strip control that turns clicks on its settings and scan buttons into its own two events,
 * and lets the hosting window hide or disable those buttons through properties that read and write
 * the buttons directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Foundry.Common.Windows;

namespace ClickScan
{
    /// <summary>
    /// The header strip at the top of the scan and settings windows.
    /// </summary>
    public partial class TopPanel : UserControl
    {
        public event EventHandler SettingsClicked;
        public event EventHandler ScanClicked;

        public TopPanel()
        {
            InitializeComponent();

            // The same flat renderer as the settings window's tool strip.
            toolStrip.Renderer = new FlatToolStripRenderer();
        }

        /// <summary>
        /// DefaultValue(true) keeps the designer from writing the property while it is true; the
        /// button itself holds the state.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableSettingsButton
        {
            get { return settingsButton.Enabled; }
            set { settingsButton.Enabled = value; }
        }

        /// <summary>
        /// Available rather than Visible, since Visible reads false while the panel is hidden.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowScanButton
        {
            get { return scanButton.Available; }
            set { scanButton.Available = value; }
        }

        [DefaultValue(true)]
        public bool ShowSettingsButton
        {
            get { return settingsButton.Available; }
            set { settingsButton.Available = value; }
        }

        private void settingsButton_Click(object sender, EventArgs e)
        {
            // With no subscriber a click does nothing; the panel is passed as sender along with
            // the button's EventArgs.
            if (SettingsClicked != null)
            {
                SettingsClicked(this, e);
            }
        }

        private void scanButton_Click(object sender, EventArgs e)
        {
            if (ScanClicked != null)
            {
                ScanClicked(this, e);
            }
        }
    }
}
