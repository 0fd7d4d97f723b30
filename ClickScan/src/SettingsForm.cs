using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Foundry.Common;
using Foundry.Common.Windows;
using ClickScan.Common.Config;
using ColorDepth = ClickScan.Common.Config.ColorDepth;

namespace ClickScan
{
	/// <summary>
	/// Lists the scan profiles and edits the selected one. Edits go straight into the ScanProfile
	/// objects of ClickScanConfig.ScanProfiles; Save writes them to the file.
	/// </summary>
	public partial class SettingsForm : Form, ICanAcceptArgs
	{
		// Set while the inputs are filled from a profile, so their change events leave it alone.
		bool _loading;

		// The scan dialog while it is open.
		ScanForm _scanForm;

		public SettingsForm()
		{
			InitializeComponent();

			settingsToolStrip.Renderer = new FlatToolStripRenderer();

			// The lists show the text and keep the value (DisplayMember "Value", ValueMember "Key").
			sourceComboBox.DataSource = EnumItems(typeof(ScanSource));
			dpiComboBox.DataSource = ClickScanConfig.DpiList;
			colorDepthComboBox.DataSource = EnumItems(typeof(ColorDepth));
			formatComboBox.DataSource = EnumItems(typeof(OutputFormat));
			existingComboBox.DataSource = EnumItems(typeof(ExistingAction));
			paperSizeComboBox.Items.AddRange(ClickScanConfig.PaperSizeList);

			profileListBox.Items.AddRange(ClickScanConfig.ScanProfiles.ToArray());
			if (profileListBox.Items.Count > 0)
			{
				profileListBox.SelectedIndex = 0;
			}
			ShowProfile();
		}

		static List<KeyValuePair<Enum, string>> EnumItems(Type enumType)
		{
			return Enum.GetValues(enumType).Cast<Enum>().Select(x => new KeyValuePair<Enum, string>(x, x.ToStringDescription())).ToList();
		}

		ScanProfile SelectedProfile
		{
			get { return profileListBox.SelectedItem as ScanProfile; }
		}

		/// <summary>
		/// The profile that the inputs edit; null while they are being filled.
		/// </summary>
		ScanProfile EditedProfile
		{
			get { return _loading ? null : SelectedProfile; }
		}

		/// <summary>
		/// Fills the inputs from the selected profile, or disables them when none is selected.
		/// </summary>
		void ShowProfile()
		{
			var profile = SelectedProfile;

			foreach (Control control in containerPanel.Controls)
			{
				if (control is FocusBorderPanel && control != profileFocusBorderPanel)
				{
					control.Enabled = profile != null;
				}
			}
			deleteButton.Enabled = profile != null;

			if (profile == null)
			{
				return;
			}

			_loading = true;
			nameTextBox.Text = profile.Name;
			sourceComboBox.SelectedValue = profile.Source;
			// A value missing from a list leaves it without a selection, and the profile unchanged.
			dpiComboBox.SelectedIndex = -1;
			dpiComboBox.SelectedValue = profile.Dpi;
			// The profile's paper size is read from the file as its own object: match it by name.
			paperSizeComboBox.SelectedItem = ClickScanConfig.PaperSizeList.FirstOrDefault(x => profile.PaperSize != null && x.Name == profile.PaperSize.Name);
			colorDepthComboBox.SelectedValue = profile.ColorDepth;
			folderTextBox.Text = profile.OutputFolder;
			outputNameTextBox.Text = profile.OutputName;
			formatComboBox.SelectedValue = profile.OutputFormat;
			scaleNumericUpDown.Value = Math.Max(scaleNumericUpDown.Minimum, Math.Min(scaleNumericUpDown.Maximum, profile.OutputScale));
			existingComboBox.SelectedValue = profile.OutputExistingAction;
			_loading = false;
		}

		private void profileListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_loading)
			{
				ShowProfile();
			}
		}

		private void nameTextBox_TextChanged(object sender, EventArgs e)
		{
			var profile = EditedProfile;
			if (profile != null)
			{
				profile.Name = nameTextBox.Text;

				// The list keeps the text it was given; setting the item again shows the new name.
				_loading = true;
				profileListBox.Items[profileListBox.SelectedIndex] = profile;
				_loading = false;
			}
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			var profile = EditedProfile;
			if (profile != null)
			{
				profile.OutputFolder = folderTextBox.Text;
				profile.OutputName = outputNameTextBox.Text;
			}
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			var profile = EditedProfile;
			if (profile == null)
			{
				return;
			}

			if (sourceComboBox.SelectedValue != null)
			{
				profile.Source = (ScanSource)sourceComboBox.SelectedValue;
			}
			if (dpiComboBox.SelectedValue != null)
			{
				profile.Dpi = (int)dpiComboBox.SelectedValue;
			}
			if (paperSizeComboBox.SelectedItem != null)
			{
				profile.PaperSize = (PaperSize)paperSizeComboBox.SelectedItem;
			}
			if (colorDepthComboBox.SelectedValue != null)
			{
				profile.ColorDepth = (ColorDepth)colorDepthComboBox.SelectedValue;
			}
			if (formatComboBox.SelectedValue != null)
			{
				profile.OutputFormat = (OutputFormat)formatComboBox.SelectedValue;
			}
			if (existingComboBox.SelectedValue != null)
			{
				profile.OutputExistingAction = (ExistingAction)existingComboBox.SelectedValue;
			}
		}

		private void scaleNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			var profile = EditedProfile;
			if (profile != null)
			{
				profile.OutputScale = (int)scaleNumericUpDown.Value;
			}
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			using (var folderBrowser = new FolderBrowserDialog())
			{
				folderBrowser.ShowNewFolderButton = true;
				folderBrowser.Description = "Select output folder for scanned images.";
				folderBrowser.SelectedPath = folderTextBox.Text;
				if (folderBrowser.ShowDialog(this) == DialogResult.OK)
				{
					folderTextBox.Text = folderBrowser.SelectedPath;
				}
			}
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			var profile = ClickScanConfig.CreateDefaultProfile();
			profile.IsNew = true;
			ClickScanConfig.ScanProfiles.Add(profile);

			profileListBox.SelectedIndex = profileListBox.Items.Add(profile);
			nameTextBox.Focus();
			nameTextBox.SelectAll();
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			int index = profileListBox.SelectedIndex;
			if (index == -1)
			{
				return;
			}

			ClickScanConfig.ScanProfiles.Remove(SelectedProfile);
			profileListBox.Items.RemoveAt(index);
			profileListBox.SelectedIndex = Math.Min(index, profileListBox.Items.Count - 1);
			ShowProfile();
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			ClickScanConfig.Save();

			foreach (var profile in ClickScanConfig.ScanProfiles)
			{
				profile.IsNew = false;
			}
		}

		private void importLicenseButton_Click(object sender, EventArgs e)
		{
			using (var openFileDialog = new OpenFileDialog())
			{
				openFileDialog.Title = "Import License";
				openFileDialog.Filter = "License files (*.xml)|*.xml|All files (*.*)|*.*";
				if (openFileDialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}

				if (Program.ImportLicense(openFileDialog.FileName))
				{
					MessageBox.Show(this, "The license was imported. Thank you for buying ClickScan!", "Import License", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					MessageBox.Show(this, "This file is not a valid ClickScan license.", "Import License", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		private void topPanel_ScanClicked(object sender, EventArgs e)
		{
			OpenScan(SelectedProfile);
		}

		/// <summary>
		/// Shows the scan window for the profile as a dialog owned by this window.
		/// </summary>
		void OpenScan(ScanProfile profile)
		{
			if (profile == null || _scanForm != null)
			{
				return;
			}

			using (var scanForm = new ScanForm())
			{
				_scanForm = scanForm;
				scanForm.SetProfile(profile);
				scanForm.ShowDialog(this);
				_scanForm = null;
			}
		}

		public bool IsScanning
		{
			get { return _scanForm != null && _scanForm.IsScanning; }
		}

		public void HandleArgs(string[] args)
		{
			if (_scanForm != null)
			{
				// The caller brought this window to the front; the dialog belongs above it.
				_scanForm.BringToFront();
				_scanForm.Activate();
				_scanForm.HandleArgs(args);
				return;
			}

			var profile = Program.CurrentProfile;
			if (profile != null)
			{
				profileListBox.SelectedItem = profile;

				// Opened later, so that the caller isn't held up while the dialog is open.
				BeginInvoke((Action)(() => OpenScan(profile)));
			}
		}
	}
}
