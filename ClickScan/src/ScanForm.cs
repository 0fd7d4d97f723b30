/*
 * Lets the user pick a scanner, profile, output folder and name, runs a scan through ScanEngine
 * and shows each scanned page as a thumbnail. StartScan validates the inputs, hides the setup
 * controls, creates or reuses _engine and calls BeginScan. The engine's events (started, page
 * scanned, thumbnail, ended) do their UI work through BeginInvokeIfRequired; engine_ScanEnded
 * restores the controls and may delete the output. _engine is the shared state: a clean scan keeps
 * it so more pages join the same document, while a device or profile change, a cancel, an error or
 * a new document drops it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Foundry.Common;
using Foundry.Common.Windows;
using ClickScan.Common.Config;
using ClickScan.Properties;

namespace ClickScan 
{
		public partial class ScanForm : Form, ICanAcceptArgs
		{
				/// <summary>
				/// Null means the next StartScan builds a fresh engine and clears the previews; a
				/// kept engine lets "Scan more pages" add to the same document.
				/// </summary>
				ScanEngine _engine;

				/// <summary>
				/// Set by ScanForm_FormClosing when a close is asked for during a scan;
				/// engine_ScanEnded then closes the form.
				/// </summary>
				bool _closeOnScanEnd;
				/// <summary>
				/// Name given to the last scan; scanPagesButton_Click puts it back because
				/// engine_ScanEnded empties the name box.
				/// </summary>
				string _scanName;
				/// <summary>
				/// Non-null only while the wait dialog is open, so deviceBindingSource_ListChanged
				/// opens one at most.
				/// </summary>
				WaitForScannerForm _waitForm;

				public ScanForm()
				{
						InitializeComponent();

						scanToolStrip.Renderer = new FlatToolStripRenderer();

						profileComboBox.DataSource = new BindingSource(ClickScanConfig.ScanProfiles, null);					
						
						// Errors are set on the border panels that hold the text boxes, not on the
						// boxes themselves, so the padding goes on those parents.
						errorProvider.SetIconPadding(locationTextBox.Parent,	3);
						errorProvider.SetIconPadding(nameTextBox.Parent,	3);
				}

				public void SetProfile(ScanProfile profile)
				{
						// Changing the selection runs profileComboBox_SelectedValueChanged, which
						// drops any kept engine and resets the preview size and folder.
						profileComboBox.SelectedItem = profile;
				}

				void engine_PagePostProcessed(object sender, ScannedPageEventArgs e)
				{
						this.BeginInvokeIfRequired(() => { });
				}

				void engine_PageThumbnail(object sender, ScannedPageEventArgs e)
				{
						this.BeginInvokeIfRequired(() =>
								{
										// This key must match the item Name set in
										// engine_PageScanned, since the list item is looked up
										// by it.
										var key = "page" + e.Page.Index;
										int imageIndex = previewImageList.Images.IndexOfKey(key);
										if (imageIndex == -1)
										{
												// A thumbnail for a new page is added under its key;
												// a later one for the same page replaces it.
												previewImageList.Images.Add(key, e.Page.ThumbnailImage);
										}
										else
										{
												Image previousImage = previewImageList.Images[imageIndex];
												previewImageList.Images[imageIndex] = e.Page.ThumbnailImage;
												// The old image is disposed only after the list
												// holds the new one, so the list never keeps a
												// disposed image.
												previousImage.Dispose();
										}
										// The item named key must already exist, added by
										// engine_PageScanned; Items[key] gives null for a name it
										// lacks.
										var item = previewListView.Items[key];
										item.ImageKey = key;
										previewListView.Refresh();
									
								});
				}

				private void UpdateProfileDisplay()
				{
						var profile = (ScanProfile)profileComboBox.SelectedItem;

						var sb = new StringBuilder();
					
						if (string.IsNullOrWhiteSpace(profile.PaperSize.Name) || profile.PaperSize.Name == "Custom")
						{
								// Sizes are in thousandths of an inch: a Custom size of 8500 by
								// 11000 reads 8.5" x 11".
								sb.Append((profile.PaperSize.Width / 1000.0) + "\" x " + (profile.PaperSize.Height / 1000.0) + "\"");
						}
						else
						{
								sb.Append(profile.PaperSize.Name);
						}
						sb.Append(" from " + profile.Source.ToStringDescription().ToLower());
						
						sb.Append(" (" + profile.ColorDepth.ToStringDescription().ToLower());
						sb.Append(" @ " + profile.Dpi + " dpi)");
						sb.Append(" to " + profile.OutputFormat.ToStringDescription());

				    // A Label treats a single & as a mnemonic marker, so each one is doubled to
				    // show literally.
				    sb.Replace("&", "&&");
						
						profileDetailLabel.Text = sb.ToString();
				}

				void engine_ScanEnded(object sender, EventArgs e)
				{
						this.BeginInvokeIfRequired(() =>
						{
								// The page count comes from the preview list, read before an undo
								// below clears it.
								statusLabel.Text = "Scan Complete - " + StringHelper.CombineAndPluralize(previewListView.Items.Count, "page");
								spinnerPictureBox.Visible = false;

								// Clearing the name raises textBox_TextChanged, which hides
								// scanPagesButton; this must come before the button is shown again
								// further down.
								nameTextBox.Text = null;
								nameTextBox.Focus();

								outputFolderLabel.Visible = outputFolderFocusBorderPanel.Visible = nameLabel.Visible = nameFocusBorderPanel.Visible = deviceLabel.Visible = deviceComboBox.Parent.Visible = profileLabel.Visible = profileComboBox.Parent.Visible = scanDocumentButton.Visible = separator.Visible = closeButton.Visible = true;
										
								// A cancel always discards the output; an error discards it when
								// no pages exist or the user answers No.
								bool undo = _engine.IsCancelled;
								if (!undo && _engine.IsErrored)
								{
										// An error happened, give them a chance to keep what they've scanned so far.
										if (_engine.Pages.Count > 0)
										{
												undo = MessageBox.Show(this, "Error occurred during scanning. Do you want to keep the partial scan output?", "Scan error", MessageBoxButtons.YesNo, MessageBoxIcon.Stop) == DialogResult.No;
										}
										else
										{
												undo = true;
										}
								}

								if (undo)
								{
										// Undo whatever has been scanned.
										foreach (var page in _engine.Pages)
										{
												// Each page's output file is deleted, then the
												// previews go too.
												File.Delete(page.OutputFileName);
										}

										previewListView.Items.Clear();
										previewImageList.Images.Clear();
								}

								// Only a scan that was neither cancelled nor errored keeps _engine
								// for "Scan more pages".
								if (!_engine.IsCancelled && !_engine.IsErrored)
								{
										// They didn't cancel, so allow scanning more pages into the same document.
										scanPagesButton.Visible = true;
								}
								else
								{
										// Either they canceled, or there was an error. In either of those cases, reset everything for next scan.
										_engine = null;
								}

								outputLabel.Visible = false;
								scannerLabel.Visible = false;
								containerPanel.SetColumn(profileDetailLabel, 1);
								cancelButton.Visible = false;
								cancelButton.Enabled = true;
								cancelButton.Text = "&Cancel";

								topPanel.EnableSettingsButton = true;

								if (_closeOnScanEnd)
								{
										Close();
								}
						});
				}

				void engine_PageScanned(object sender, ScannedPageEventArgs e)
				{
						this.BeginInvokeIfRequired(() =>
						{
								// Page indexes start at 0, so index 0 is shown as "Scanning Page
								// 1" and the item as "Page 1".
								statusLabel.Text = "Scanning Page " + (e.Page.Index + 1);

								var item = previewListView.Items.Add("Page " + (e.Page.Index + 1));
			
								// This name is the key engine_PageThumbnail uses to find the item
								// and its image.
								item.Name = "page" + e.Page.Index;
								item.Tag = e.Page;
								item.ToolTipText = Path.GetFileName(e.Page.OutputFileName);
								
								item.EnsureVisible();
						});
				}

				void engine_ScanStarted(object sender, EventArgs e)
				{
						this.BeginInvokeIfRequired(() =>
						{
								statusLabel.Text = "Scanning Page 1";
								spinnerPictureBox.Visible = true;

								topPanel.EnableSettingsButton = false;
						});
				}

				private void previewListView_SelectedIndexChanged(object sender, EventArgs e)
				{
				}

				private void previewListView_Resize(object sender, EventArgs e)
				{
						if (previewListView.Height >= 597)
						{
								previewListView.Alignment = ListViewAlignment.Top;
						}
						else
						{
								previewListView.Alignment = ListViewAlignment.Left;
						}
				}

				private void scanButton_Click(object sender, EventArgs e)
				{
						StartScan();
				}

				/// <summary>
				/// forceNewDocument drops the kept engine so the pages go into a new document with
				/// cleared previews.
				/// </summary>
				private void StartScan(bool forceNewDocument = false)
				{
						var validationErrors = ExecuteValidation();
						if (validationErrors != null && validationErrors.Count > 0)
						{
								MessageBox.Show(this, "Please correct the following errors:\r\n\r\n - " + string.Join("\r\n - ", validationErrors), "Couldn't start scan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								// Nothing in the form changes when validation fails.
								return;
						}

						if (forceNewDocument)
						{
								_engine = null;
						}

						// Once hidden, scanButton is never shown again; later scans start from
						// scanPagesButton or scanDocumentButton.
						outputFolderLabel.Visible = outputFolderFocusBorderPanel.Visible = nameLabel.Visible = nameFocusBorderPanel.Visible = deviceLabel.Visible = deviceComboBox.Parent.Visible = profileLabel.Visible = profileComboBox.Parent.Visible = scanButton.Visible = scanPagesButton.Visible = scanDocumentButton.Visible = separator.Visible = closeButton.Visible = false;
						cancelButton.Visible = true;

						var device = (ScanDevice)deviceComboBox.SelectedItem;
						var profile = (ScanProfile)profileComboBox.SelectedItem;
						
						scannerLabel.Text = (device.Name + " using " + profile.Name).Replace("&", "&&");
						outputLabel.Text = ("Save to " + locationTextBox.Text + " named " + nameTextBox.Text).Replace("&", "&&");
						
						outputLabel.Visible = true;
						scannerLabel.Visible = true;
						// During a scan the detail label moves to column 0 to line up under the
						// scanner and output labels. engine_ScanEnded moves it back to column 1.
						containerPanel.SetColumn(profileDetailLabel, 0);
						// The bottom margin shrinks from 12 to 3 so the detail label sits close
						// under the scanner and output labels.
						profileDetailLabel.Margin = new Padding(profileDetailLabel.Margin.Left, profileDetailLabel.Margin.Top, profileDetailLabel.Margin.Right, 3);

						if (_engine == null)
						{
								// The thumbnail size comes from previewImageList, which
								// profileComboBox_SelectedValueChanged shapes to the paper.
								_engine = new ScanEngine(device, profile, previewImageList.ImageSize.Width, previewImageList.ImageSize.Height);
								
								_engine.ScanStarted += engine_ScanStarted;
								_engine.PageScanned += engine_PageScanned;
								_engine.PageThumbnail += engine_PageThumbnail;
								_engine.PagePostProcessed += engine_PagePostProcessed;
								_engine.ScanEnded += engine_ScanEnded;
						
								previewListView.Items.Clear();
								previewImageList.Images.Clear();
						}

						_scanName = nameTextBox.Text;
						_engine.BeginScan(locationTextBox.Text, nameTextBox.Text);
				}
				
				private void locationSelectPictureBox_Click(object sender, EventArgs e)
				{
						using (var folderBrowser = new FolderBrowserDialog())
						{
								folderBrowser.ShowNewFolderButton = true;
								folderBrowser.Description = "Select output folder for scanned images.";
								// The dialog opens on the current folder; the text box changes
								// only on OK.
								folderBrowser.SelectedPath = locationTextBox.Text;
								if (folderBrowser.ShowDialog(this.ParentForm) == DialogResult.OK)
								{
										locationTextBox.Text = folderBrowser.SelectedPath;
								}
						}
				}

				private void cancelButton_Click(object sender, EventArgs e)
				{
						// Disabled to stop repeated cancel requests; engine_ScanEnded re-enables
						// it and restores its text.
						cancelButton.Enabled = false;
						cancelButton.Text = "Cancelling...";
						_engine.Cancel();
				}

				private void ScanForm_Load(object sender, EventArgs e)
				{
						// With an owner the form drops its top panel, taskbar button and icon;
						// without one it shows in the taskbar.
						if (Owner != null)
						{
								Text = "Scanning...";
								MinimizeBox = false;
								ShowIcon = false;

								topPanel.Visible = false;
								// Move the spinner up, since we hide the top control.
								spinnerPictureBox.Top -= topPanel.Height;
						}
						else
						{
								ShowInTaskbar = true;
						}

						ActiveControl = nameTextBox;
						nameTextBox.Focus();
						nameTextBox.SelectAll();

						// The form is on screen before the device list is bound, so a wait dialog
						// can open over it.
						Show();

						var source = new WiaDeviceBindingSource();
						// Disposed with the form, which unsubscribes it from WiaManager's events.
						components.Add(source);
						source.ListChanged += deviceBindingSource_ListChanged;
					
						deviceComboBox.DataSource = source;
						deviceComboBox.DisplayMember = "Name";

						// Called once directly so an empty device list at load still opens the
						// wait dialog.
						deviceBindingSource_ListChanged(null, null);
				}

				private void deviceBindingSource_ListChanged(object sender, ListChangedEventArgs e)
				{
						// Mono also raises ListChanged when the list is bound, so an open wait dialog
						// is not opened twice.
						if (deviceComboBox.Items.Count == 0 && _waitForm == null)
						{

								// Wait for a device.
								_waitForm = new WaitForScannerForm();

								// The scan form stays disabled while the wait dialog is open; the
								// FormClosed handler enables it again.
								this.SetNativeEnabled(false);

								_waitForm.FormClosed += (s, ea) =>
										{
												// After wait dialog is closed and if we have a device, show the UI.
												_waitForm.Owner = null;
												this.SetNativeEnabled(true);

												// Any result but OK closes the scan form too.
												if (_waitForm.DialogResult != DialogResult.OK)
												{
														Close();
												}

												_waitForm.Dispose();
												_waitForm = null;
										};

								_waitForm.Owner = this;
								_waitForm.TopMost = true;
								_waitForm.Show();
						}
				}

				private void previewListView_DoubleClick(object sender, EventArgs e)
				{
						// MultiSelect is off, so at most one item is selected; a page whose file
						// is gone is ignored.
						if (previewListView.SelectedItems.Count == 1)
						{
								var scannedPage = (ScannedPage)previewListView.SelectedItems[0].Tag;
								if (File.Exists(scannedPage.OutputFileName))
								{
										// Mono's shell execute starts programs only, so a page is
										// opened through xdg-open there.
										if (Type.GetType("Mono.Runtime") != null)
										{
												System.Diagnostics.Process.Start("xdg-open", "\"" + scannedPage.OutputFileName + "\"");
										}
										else
										{
												System.Diagnostics.Process.Start(scannedPage.OutputFileName);
										}
								}
						}
				}

				private void topPanel_SettingsClicked(object sender, EventArgs e)
				{
						// The form closes after the program is told to switch to settings.
						Program.ResetToSettingsMode();

						Close();
				}

				/// <summary>
				/// Calls made during a scan are ignored. Without a current profile the switch to
				/// settings happens only when the top panel is visible, which ScanForm_Load hides
				/// for an owned form.
				/// </summary>
				public void HandleArgs(string[] args)
				{
						// If we have a profile, use it. If we don't have one, switch to settings mode.
            if (!IsScanning)
            {
                if (Program.CurrentProfile != null)
                {
                    SetProfile(Program.CurrentProfile);
                }
                else if (topPanel.Visible)
                {
                    topPanel_SettingsClicked(null, null);
                }
            }
        }

				/// <summary>
				/// False both before any engine exists and after a kept engine has finished.
				/// </summary>
				public bool IsScanning { get { return _engine != null && _engine.IsScanning; } }

				private void profileComboBox_SelectedValueChanged(object sender, EventArgs e)
				{
						var profile = (ScanProfile)profileComboBox.SelectedItem;
						UpdateProfileDisplay();
						// Preview thumbnails keep the paper's shape within 256 pixels: 8500 by
						// 11000 gives 256 * 8500 / 11000 = 197.8, cut to 197 wide by 256 high.
						if (profile.PaperSize.IsAuto || profile.PaperSize.Width == profile.PaperSize.Height)
						{
								// Square or unkown, give them a square preview;
								previewImageList.ImageSize = new Size(256, 256);
						}
						else if (profile.PaperSize.Width > profile.PaperSize.Height)
						{
								// Wide is shorter, use ratio to figure out actual height.
								previewImageList.ImageSize = new Size(256, (int)(256 * (profile.PaperSize.Height / (float)profile.PaperSize.Width)));
						}
						else
						{
								// Tall is shorter, use ratio to figure out actual width.
								previewImageList.ImageSize = new Size((int)(256 * (profile.PaperSize.Width / (float)profile.PaperSize.Height)), 256);
						}

						// Prefer the program's output path, otherwise fall back to the profile's output folder.
						if (string.IsNullOrWhiteSpace(locationTextBox.Text) || locationTextBox.Text != Program.OutputPath)
						{
								// A folder differing from Program.OutputPath is replaced on each
								// profile change, by OutputPath when set, otherwise by the
								// profile's folder.
								if (!string.IsNullOrWhiteSpace(Program.OutputPath))
								{
										locationTextBox.Text = Program.OutputPath;
								}
								else
								{
										locationTextBox.Text = profile.OutputFolder;
								}
						}

                    if (string.IsNullOrWhiteSpace(locationTextBox.Text))
                    {
										// If both are blank, the user's Personal folder is used.
										locationTextBox.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }

						// The scan engine is stale with this new profile (ex, output to PDF instead of TIFF).
						_engine = null;

						// Without an engine there is no document to add pages to.
						scanPagesButton.Visible = false;
				}

				private void closeButton_Click(object sender, EventArgs e)
				{
						Close();
				}

				private void scanPagesButton_Click(object sender, EventArgs e)
				{
						// The name box is cleared after each scan; more pages go on under the
						// document's name.
						nameTextBox.Text = _scanName;
						StartScan();
				}

				private void scanDocumentButton_Click(object sender, EventArgs e)
				{
						StartScan(true);
				}

				private void ScanForm_FormClosing(object sender, FormClosingEventArgs e)
				{
						// Closing during a scan is refused and turned into a cancel;
						// engine_ScanEnded closes the form once the engine stops.
						if (IsScanning)
						{
								// The close is refused here; engine_ScanEnded closes the form when
								// it sees _closeOnScanEnd.
								e.Cancel = true;

								_closeOnScanEnd = true;
								cancelButton_Click(null, EventArgs.Empty);
						}
				}

				List<string> ExecuteValidation()
				{
						// The list is never null; an empty list means both fields passed.
						var errors = new List<string>();
						if (string.IsNullOrWhiteSpace(locationTextBox.Text))
						{
								AddErrorMessage(errors, locationTextBox.Parent, "Output folder is required.");
						}
						else
						{
								bool isValidPath = false;
								try
								{
										// Only the root has to exist: "D:\scans\new" passes when
										// D:\ exists, even if the folder does not. A path that
										// makes these calls throw counts as invalid.
										isValidPath = Path.IsPathRooted(locationTextBox.Text) && Directory.Exists(Path.GetPathRoot(locationTextBox.Text));
								}
								catch { }

								if (!isValidPath)
								{
										AddErrorMessage(errors, locationTextBox.Parent, "Invalid output folder.");
								}
								else
								{
										// Remove error;
										errorProvider.SetError(locationTextBox.Parent, null);
								}
						}
					
						if (string.IsNullOrWhiteSpace(nameTextBox.Text))
						{
								AddErrorMessage(errors, nameTextBox.Parent, "Scan name is required.");
						}
						else
						{
								errorProvider.SetError(nameTextBox.Parent, null);
						}

						return errors;
				}

				void AddErrorMessage(List<string> errors, Control control, string message)
				{
						errors.Add(message);
						// The message is shown both in the returned list and by the error icon on
						// the control.
						errorProvider.SetError(control, message);
				}

				private void textBox_Validating(object sender, CancelEventArgs e)
				{
						ExecuteValidation();
				}

				private void locationTextBox_Leave(object sender, EventArgs e)
				{
						// Characters invalid in a path are stripped when focus leaves the box.
						locationTextBox.Text = StringHelper.RemoveInvalidChars(locationTextBox.Text, Path.GetInvalidPathChars());
				}

				private void nameTextBox_Leave(object sender, EventArgs e)
				{
						// Filename rules apply here, so path separators are stripped from the name
						// as well.
						nameTextBox.Text = StringHelper.RemoveInvalidChars(nameTextBox.Text, Path.GetInvalidFileNameChars());
				}

				private void textBox_TextChanged(object sender, EventArgs e)
				{
						// Editing the folder or name hides "Scan more pages"; the kept engine
						// itself stays.
						scanPagesButton.Visible = false;
				}

				private void deviceComboBox_SelectedValueChanged(object sender, EventArgs e)
				{
						// The scan engine is stale with this new device.
						_engine = null;
						// Hiding the button matches the dropped engine, as in
						// profileComboBox_SelectedValueChanged.
						scanPagesButton.Visible = false;
				}

				private void acceptButton_Click(object sender, EventArgs e)
				{
						// Enter starts a scan while scanButton shows, otherwise a new document;
						// during a scan neither shows and Enter does nothing.
						if (scanButton.Visible)
						{
								scanButton_Click(null, e);
						}
						else if (scanDocumentButton.Visible)
						{
								scanDocumentButton_Click(null, e);
						}
				}
		}
}
