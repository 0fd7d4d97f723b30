using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Foundry.Common.Windows;
using ClickScan.Properties;

namespace ClickScan
{
		partial class ScanForm
		{
				private IContainer components = null;

				protected override void Dispose(bool disposing)
				{
						if (disposing && components != null)
						{
								components.Dispose();
						}
						base.Dispose(disposing);
				}

				private void InitializeComponent()
				{
						this.components = new Container();
						ComponentResourceManager resources = new ComponentResourceManager(typeof(ScanForm));
						this.containerPanel = new TableLayoutPanel();
						this.outputLabel = new Label();
						this.scannerLabel = new Label();
						this.profileDetailLabel = new Label();
						this.deviceLabel = new Label();
						this.profileLabel = new Label();
						this.deviceFocusBorderPanel = new FocusBorderPanel();
						this.deviceComboBox = new ComboBox();
						this.statusLabel = new Label();
						this.outputFolderFocusBorderPanel = new FocusBorderPanel();
						this.locationTextBox = new TextBox();
						this.locationSelectPictureBox = new PictureBox();
						this.scanToolStrip = new ToolStrip();
						this.scanButton = new ToolStripButton();
						this.cancelButton = new ToolStripButton();
						this.scanPagesButton = new ToolStripButton();
						this.scanDocumentButton = new ToolStripButton();
						this.separator = new ToolStripSeparator();
						this.closeButton = new ToolStripButton();
						this.nameLabel = new Label();
						this.previewPanel = new Panel();
						this.previewListView = new ListView();
						this.previewImageList = new ImageList(this.components);
						this.horizontalLine = new HorizontalLine();
						this.horizontalSeparator = new HorizontalSeparator();
						this.outputFolderLabel = new Label();
						this.nameFocusBorderPanel = new FocusBorderPanel();
						this.nameTextBox = new TextBox();
						this.profileFocusBorderPanel = new FocusBorderPanel();
						this.profileComboBox = new ComboBox();
						this.spinnerPictureBox = new PictureBox();
						this.errorProvider = new ErrorProvider(this.components);
						this.acceptButton = new Button();
						this.topPanel = new TopPanel();
						this.containerPanel.SuspendLayout();
						this.deviceFocusBorderPanel.SuspendLayout();
						this.outputFolderFocusBorderPanel.SuspendLayout();
						((ISupportInitialize)(this.locationSelectPictureBox)).BeginInit();
						this.scanToolStrip.SuspendLayout();
						this.previewPanel.SuspendLayout();
						this.nameFocusBorderPanel.SuspendLayout();
						this.profileFocusBorderPanel.SuspendLayout();
						((ISupportInitialize)(this.spinnerPictureBox)).BeginInit();
						((ISupportInitialize)(this.errorProvider)).BeginInit();
						this.SuspendLayout();
						// 
						// containerPanel
						// 
						this.containerPanel.ColumnCount = 3;
						this.containerPanel.ColumnStyles.Add(new ColumnStyle());
						this.containerPanel.ColumnStyles.Add(new ColumnStyle());
						this.containerPanel.ColumnStyles.Add(new ColumnStyle());
						this.containerPanel.Controls.Add(this.outputLabel, 0, 5);
						this.containerPanel.Controls.Add(this.scannerLabel, 0, 3);
						this.containerPanel.Controls.Add(this.profileDetailLabel, 1, 4);
						this.containerPanel.Controls.Add(this.deviceLabel, 0, 1);
						this.containerPanel.Controls.Add(this.profileLabel, 0, 2);
						this.containerPanel.Controls.Add(this.deviceFocusBorderPanel, 1, 1);
						this.containerPanel.Controls.Add(this.statusLabel, 0, 0);
						this.containerPanel.Controls.Add(this.outputFolderFocusBorderPanel, 1, 6);
						this.containerPanel.Controls.Add(this.scanToolStrip, 0, 8);
						this.containerPanel.Controls.Add(this.nameLabel, 0, 7);
						this.containerPanel.Controls.Add(this.previewPanel, 0, 9);
						this.containerPanel.Controls.Add(this.outputFolderLabel, 0, 6);
						this.containerPanel.Controls.Add(this.nameFocusBorderPanel, 1, 7);
						this.containerPanel.Controls.Add(this.profileFocusBorderPanel, 1, 2);
						this.containerPanel.Dock = DockStyle.Fill;
						this.containerPanel.Location = new Point(0, 48);
						this.containerPanel.Name = "containerPanel";
						this.containerPanel.Padding = new Padding(12);
						this.containerPanel.RowCount = 10;
						this.containerPanel.RowStyles.Add(new RowStyle());
						this.containerPanel.RowStyles.Add(new RowStyle());
						this.containerPanel.RowStyles.Add(new RowStyle());
						this.containerPanel.RowStyles.Add(new RowStyle());
						this.containerPanel.RowStyles.Add(new RowStyle());
						this.containerPanel.RowStyles.Add(new RowStyle());
						this.containerPanel.RowStyles.Add(new RowStyle());
						this.containerPanel.RowStyles.Add(new RowStyle());
						this.containerPanel.RowStyles.Add(new RowStyle());
						this.containerPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
						this.containerPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
						this.containerPanel.Size = new Size(764, 529);
						this.containerPanel.TabIndex = 0;
						// 
						// outputLabel
						// 
						this.outputLabel.AutoSize = true;
						this.outputLabel.BackColor = Color.Transparent;
						this.containerPanel.SetColumnSpan(this.outputLabel, 2);
						this.outputLabel.Dock = DockStyle.Fill;
						this.outputLabel.Font = new Font("Segoe UI Light", 12F);
						this.outputLabel.ForeColor = Color.DimGray;
						this.outputLabel.Location = new Point(18, 184);
						this.outputLabel.Margin = new Padding(6, 0, 3, 0);
						this.outputLabel.Name = "outputLabel";
						this.outputLabel.Size = new Size(467, 21);
						this.outputLabel.TabIndex = 72;
						this.outputLabel.TextAlign = ContentAlignment.MiddleLeft;
						this.outputLabel.Visible = false;
						// 
						// scannerLabel
						// 
						this.scannerLabel.AutoSize = true;
						this.scannerLabel.BackColor = Color.Transparent;
						this.containerPanel.SetColumnSpan(this.scannerLabel, 2);
						this.scannerLabel.Dock = DockStyle.Fill;
						this.scannerLabel.Font = new Font("Segoe UI Light", 12F);
						this.scannerLabel.ForeColor = Color.DimGray;
						this.scannerLabel.Location = new Point(18, 127);
						this.scannerLabel.Margin = new Padding(6, 0, 3, 0);
						this.scannerLabel.Name = "scannerLabel";
						this.scannerLabel.Size = new Size(467, 21);
						this.scannerLabel.TabIndex = 71;
						this.scannerLabel.TextAlign = ContentAlignment.MiddleLeft;
						this.scannerLabel.Visible = false;
						// 
						// profileDetailLabel
						// 
						this.profileDetailLabel.AutoSize = true;
						this.profileDetailLabel.BackColor = Color.Transparent;
						this.containerPanel.SetColumnSpan(this.profileDetailLabel, 2);
						this.profileDetailLabel.Dock = DockStyle.Fill;
						this.profileDetailLabel.Font = new Font("Segoe UI Light", 12F);
						this.profileDetailLabel.ForeColor = Color.DimGray;
						this.profileDetailLabel.Location = new Point(88, 151);
						this.profileDetailLabel.Margin = new Padding(6, 3, 3, 12);
						this.profileDetailLabel.Name = "profileDetailLabel";
						this.profileDetailLabel.Size = new Size(665, 21);
						this.profileDetailLabel.TabIndex = 70;
						this.profileDetailLabel.TextAlign = ContentAlignment.MiddleLeft;
						// 
						// deviceLabel
						// 
						this.deviceLabel.AutoSize = true;
						this.deviceLabel.BackColor = Color.Transparent;
						this.deviceLabel.Dock = DockStyle.Fill;
						this.deviceLabel.Font = new Font("Segoe UI Light", 12F);
						this.deviceLabel.ForeColor = Color.DimGray;
						this.deviceLabel.Location = new Point(15, 54);
						this.deviceLabel.Name = "deviceLabel";
						this.deviceLabel.Size = new Size(64, 38);
						this.deviceLabel.TabIndex = 69;
						this.deviceLabel.Text = "Scanner";
						this.deviceLabel.TextAlign = ContentAlignment.MiddleLeft;
						// 
						// profileLabel
						// 
						this.profileLabel.AutoSize = true;
						this.profileLabel.BackColor = Color.Transparent;
						this.profileLabel.Dock = DockStyle.Fill;
						this.profileLabel.Font = new Font("Segoe UI Light", 12F);
						this.profileLabel.ForeColor = Color.DimGray;
						this.profileLabel.Location = new Point(15, 92);
						this.profileLabel.Name = "profileLabel";
						this.profileLabel.Size = new Size(64, 35);
						this.profileLabel.TabIndex = 68;
						this.profileLabel.Text = "Profile";
						this.profileLabel.TextAlign = ContentAlignment.MiddleLeft;
						// 
						// deviceFocusBorderPanel
						// 
						this.deviceFocusBorderPanel.Controls.Add(this.deviceComboBox);
						this.deviceFocusBorderPanel.Dock = DockStyle.Fill;
						this.deviceFocusBorderPanel.Location = new Point(85, 57);
						this.deviceFocusBorderPanel.Name = "deviceFocusBorderPanel";
						this.deviceFocusBorderPanel.Padding = new Padding(2);
						this.deviceFocusBorderPanel.Size = new Size(400, 32);
						this.deviceFocusBorderPanel.TabIndex = 0;
						// 
						// deviceComboBox
						// 
						this.deviceComboBox.DisplayMember = "Name";
						this.deviceComboBox.Dock = DockStyle.Fill;
						this.deviceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
						this.deviceComboBox.FlatStyle = FlatStyle.Flat;
						this.deviceComboBox.Font = new Font("Segoe UI Light", 11.25F);
						this.deviceComboBox.FormattingEnabled = true;
						this.deviceComboBox.Location = new Point(2, 2);
						this.deviceComboBox.Name = "deviceComboBox";
						this.deviceComboBox.Size = new Size(396, 28);
						this.deviceComboBox.Sorted = true;
						this.deviceComboBox.TabIndex = 0;
						this.deviceComboBox.SelectedValueChanged += new EventHandler(this.deviceComboBox_SelectedValueChanged);
						// 
						// statusLabel
						// 
						this.statusLabel.AutoSize = true;
						this.containerPanel.SetColumnSpan(this.statusLabel, 2);
						this.statusLabel.Font = new Font("Segoe UI Light", 16F);
						this.statusLabel.Location = new Point(15, 12);
						this.statusLabel.Margin = new Padding(3, 0, 3, 12);
						this.statusLabel.Name = "statusLabel";
						this.statusLabel.Size = new Size(144, 30);
						this.statusLabel.TabIndex = 0;
						this.statusLabel.Text = "Ready to Scan";
						// 
						// outputFolderFocusBorderPanel
						// 
						this.outputFolderFocusBorderPanel.Controls.Add(this.locationTextBox);
						this.outputFolderFocusBorderPanel.Controls.Add(this.locationSelectPictureBox);
						this.outputFolderFocusBorderPanel.Location = new Point(85, 208);
						this.outputFolderFocusBorderPanel.Name = "outputFolderFocusBorderPanel";
						this.outputFolderFocusBorderPanel.Padding = new Padding(4, 3, 4, 3);
						this.outputFolderFocusBorderPanel.Size = new Size(400, 26);
						this.outputFolderFocusBorderPanel.TabIndex = 2;
						// 
						// locationTextBox
						// 
						this.locationTextBox.BorderStyle = BorderStyle.None;
						this.locationTextBox.Dock = DockStyle.Fill;
						this.locationTextBox.Font = new Font("Segoe UI Light", 11F);
						this.locationTextBox.Location = new Point(4, 3);
						this.locationTextBox.Margin = new Padding(0);
						this.locationTextBox.Name = "locationTextBox";
						this.locationTextBox.Size = new Size(372, 20);
						this.locationTextBox.TabIndex = 0;
						this.locationTextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
						this.locationTextBox.Leave += new EventHandler(this.locationTextBox_Leave);
						this.locationTextBox.Validating += new CancelEventHandler(this.textBox_Validating);
						// 
						// locationSelectPictureBox
						// 
						this.locationSelectPictureBox.BackgroundImage = (Image)resources.GetObject("locationSelectPictureBox.BackgroundImage");
						this.locationSelectPictureBox.BackgroundImageLayout = ImageLayout.Center;
						this.locationSelectPictureBox.Dock = DockStyle.Right;
						this.locationSelectPictureBox.ErrorImage = null;
						this.locationSelectPictureBox.InitialImage = null;
						this.locationSelectPictureBox.Location = new Point(376, 3);
						this.locationSelectPictureBox.Margin = new Padding(0);
						this.locationSelectPictureBox.Name = "locationSelectPictureBox";
						this.locationSelectPictureBox.Size = new Size(20, 20);
						this.locationSelectPictureBox.TabIndex = 81;
						this.locationSelectPictureBox.TabStop = false;
						this.locationSelectPictureBox.Click += new EventHandler(this.locationSelectPictureBox_Click);
						// 
						// scanToolStrip
						// 
						this.scanToolStrip.CanOverflow = false;
						this.containerPanel.SetColumnSpan(this.scanToolStrip, 3);
						this.scanToolStrip.Dock = DockStyle.None;
						this.scanToolStrip.Font = new Font("Segoe UI", 10F);
						this.scanToolStrip.GripStyle = ToolStripGripStyle.Hidden;
						this.scanToolStrip.ImageScalingSize = new Size(24, 24);
						this.scanToolStrip.Items.AddRange(new ToolStripItem[] {
								this.scanButton,
								this.cancelButton,
								this.scanPagesButton,
								this.scanDocumentButton,
								this.separator,
								this.closeButton});
						this.scanToolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
						this.scanToolStrip.Location = new Point(12, 269);
						this.scanToolStrip.Name = "scanToolStrip";
						this.scanToolStrip.Padding = new Padding(1, 5, 2, 0);
						this.scanToolStrip.Size = new Size(74, 42);
						this.scanToolStrip.TabIndex = 53;
						// 
						// scanButton
						// 
						this.scanButton.Image = (Image)resources.GetObject("scanButton.Image");
						this.scanButton.ImageTransparentColor = Color.Magenta;
						this.scanButton.Name = "scanButton";
						this.scanButton.Padding = new Padding(3);
						this.scanButton.Size = new Size(71, 34);
						this.scanButton.Text = "&Scan";
						this.scanButton.Click += new EventHandler(this.scanButton_Click);
						// 
						// cancelButton
						// 
						this.cancelButton.Image = (Image)resources.GetObject("cancelButton.Image");
						this.cancelButton.ImageTransparentColor = Color.Magenta;
						this.cancelButton.Name = "cancelButton";
						this.cancelButton.Padding = new Padding(3);
						this.cancelButton.Size = new Size(83, 34);
						this.cancelButton.Text = "&Cancel";
						this.cancelButton.Visible = false;
						this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
						// 
						// scanPagesButton
						// 
						this.scanPagesButton.Image = Resources._new;
						this.scanPagesButton.ImageTransparentColor = Color.Magenta;
						this.scanPagesButton.Name = "scanPagesButton";
						this.scanPagesButton.Padding = new Padding(3);
						this.scanPagesButton.Size = new Size(147, 34);
						this.scanPagesButton.Text = "Scan more &pages";
						this.scanPagesButton.Visible = false;
						this.scanPagesButton.Click += new EventHandler(this.scanPagesButton_Click);
						// 
						// scanDocumentButton
						// 
						this.scanDocumentButton.Image = (Image)resources.GetObject("scanDocumentButton.Image");
						this.scanDocumentButton.ImageTransparentColor = Color.Magenta;
						this.scanDocumentButton.Name = "scanDocumentButton";
						this.scanDocumentButton.Padding = new Padding(3);
						this.scanDocumentButton.Size = new Size(189, 34);
						this.scanDocumentButton.Text = "&Scan another document";
						this.scanDocumentButton.Visible = false;
						this.scanDocumentButton.Click += new EventHandler(this.scanDocumentButton_Click);
						// 
						// separator
						// 
						this.separator.AutoSize = false;
						this.separator.Name = "separator";
						this.separator.Size = new Size(6, 36);
						this.separator.Visible = false;
						// 
						// closeButton
						// 
						this.closeButton.Image = (Image)resources.GetObject("closeButton.Image");
						this.closeButton.ImageTransparentColor = Color.Magenta;
						this.closeButton.Name = "closeButton";
						this.closeButton.Padding = new Padding(3);
						this.closeButton.Size = new Size(76, 34);
						this.closeButton.Text = "&Close";
						this.closeButton.Visible = false;
						this.closeButton.Click += new EventHandler(this.closeButton_Click);
						// 
						// nameLabel
						// 
						this.nameLabel.AutoSize = true;
						this.nameLabel.BackColor = Color.Transparent;
						this.nameLabel.Dock = DockStyle.Fill;
						this.nameLabel.Font = new Font("Segoe UI Light", 12F);
						this.nameLabel.ForeColor = Color.DimGray;
						this.nameLabel.Location = new Point(15, 237);
						this.nameLabel.Name = "nameLabel";
						this.nameLabel.Size = new Size(64, 32);
						this.nameLabel.TabIndex = 1;
						this.nameLabel.Text = "Name";
						this.nameLabel.TextAlign = ContentAlignment.MiddleLeft;
						// 
						// previewPanel
						// 
						this.containerPanel.SetColumnSpan(this.previewPanel, 3);
						this.previewPanel.Controls.Add(this.previewListView);
						this.previewPanel.Controls.Add(this.horizontalLine);
						this.previewPanel.Controls.Add(this.horizontalSeparator);
						this.previewPanel.Dock = DockStyle.Fill;
						this.previewPanel.Location = new Point(15, 314);
						this.previewPanel.Name = "previewPanel";
						this.previewPanel.Size = new Size(738, 200);
						this.previewPanel.TabIndex = 56;
						// 
						// previewListView
						// 
						this.previewListView.Alignment = ListViewAlignment.Left;
						this.previewListView.BorderStyle = BorderStyle.None;
						this.previewListView.Dock = DockStyle.Fill;
						this.previewListView.Font = new Font("Segoe UI Light", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
						this.previewListView.LargeImageList = this.previewImageList;
						this.previewListView.Location = new Point(0, 8);
						this.previewListView.MultiSelect = false;
						this.previewListView.Name = "previewListView";
						this.previewListView.Size = new Size(738, 191);
						this.previewListView.TabIndex = 0;
						this.previewListView.UseCompatibleStateImageBehavior = false;
						this.previewListView.DoubleClick += new EventHandler(this.previewListView_DoubleClick);
						// 
						// previewImageList
						// 
						this.previewImageList.ColorDepth = ColorDepth.Depth24Bit;
						this.previewImageList.ImageSize = new Size(256, 256);
						this.previewImageList.TransparentColor = Color.Transparent;
						// 
						// horizontalLine
						// 
						this.horizontalLine.Dock = DockStyle.Bottom;
						this.horizontalLine.Location = new Point(0, 199);
						this.horizontalLine.Name = "horizontalLine";
						this.horizontalLine.Size = new Size(738, 1);
						this.horizontalLine.TabIndex = 42;
						this.horizontalLine.Text = "horizontalLine";
						// 
						// horizontalSeparator
						// 
						this.horizontalSeparator.Dock = DockStyle.Top;
						this.horizontalSeparator.Location = new Point(0, 0);
						this.horizontalSeparator.MinimumSize = new Size(0, 8);
						this.horizontalSeparator.Name = "horizontalSeparator";
						this.horizontalSeparator.Size = new Size(738, 8);
						this.horizontalSeparator.TabIndex = 41;
						this.horizontalSeparator.Text = "horizontalSeparator";
						// 
						// outputFolderLabel
						// 
						this.outputFolderLabel.AutoSize = true;
						this.outputFolderLabel.BackColor = Color.Transparent;
						this.outputFolderLabel.Dock = DockStyle.Fill;
						this.outputFolderLabel.Font = new Font("Segoe UI Light", 12F);
						this.outputFolderLabel.ForeColor = Color.DimGray;
						this.outputFolderLabel.Location = new Point(15, 205);
						this.outputFolderLabel.Name = "outputFolderLabel";
						this.outputFolderLabel.Size = new Size(64, 32);
						this.outputFolderLabel.TabIndex = 0;
						this.outputFolderLabel.Text = "Folder";
						this.outputFolderLabel.TextAlign = ContentAlignment.MiddleLeft;
						// 
						// nameFocusBorderPanel
						// 
						this.nameFocusBorderPanel.Controls.Add(this.nameTextBox);
						this.nameFocusBorderPanel.Location = new Point(85, 240);
						this.nameFocusBorderPanel.Name = "nameFocusBorderPanel";
						this.nameFocusBorderPanel.Padding = new Padding(4, 3, 4, 3);
						this.nameFocusBorderPanel.Size = new Size(400, 26);
						this.nameFocusBorderPanel.TabIndex = 3;
						// 
						// nameTextBox
						// 
						this.nameTextBox.BorderStyle = BorderStyle.None;
						this.nameTextBox.Dock = DockStyle.Fill;
						this.nameTextBox.Font = new Font("Segoe UI Light", 11F);
						this.nameTextBox.Location = new Point(4, 3);
						this.nameTextBox.Margin = new Padding(0);
						this.nameTextBox.Name = "nameTextBox";
						this.nameTextBox.Size = new Size(392, 20);
						this.nameTextBox.TabIndex = 0;
						this.nameTextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
						this.nameTextBox.Leave += new EventHandler(this.nameTextBox_Leave);
						this.nameTextBox.Validating += new CancelEventHandler(this.textBox_Validating);
						// 
						// profileFocusBorderPanel
						// 
						this.profileFocusBorderPanel.Controls.Add(this.profileComboBox);
						this.profileFocusBorderPanel.Dock = DockStyle.Fill;
						this.profileFocusBorderPanel.Location = new Point(85, 95);
						this.profileFocusBorderPanel.Margin = new Padding(3, 3, 3, 0);
						this.profileFocusBorderPanel.Name = "profileFocusBorderPanel";
						this.profileFocusBorderPanel.Padding = new Padding(2);
						this.profileFocusBorderPanel.Size = new Size(400, 32);
						this.profileFocusBorderPanel.TabIndex = 1;
						// 
						// profileComboBox
						// 
						this.profileComboBox.DisplayMember = "Name";
						this.profileComboBox.Dock = DockStyle.Fill;
						this.profileComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
						this.profileComboBox.FlatStyle = FlatStyle.Flat;
						this.profileComboBox.Font = new Font("Segoe UI Light", 11.25F);
						this.profileComboBox.FormattingEnabled = true;
						this.profileComboBox.Location = new Point(2, 2);
						this.profileComboBox.Name = "profileComboBox";
						this.profileComboBox.Size = new Size(396, 28);
						this.profileComboBox.Sorted = true;
						this.profileComboBox.TabIndex = 0;
						this.profileComboBox.SelectedValueChanged += new EventHandler(this.profileComboBox_SelectedValueChanged);
						// 
						// spinnerPictureBox
						// 
						this.spinnerPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
						this.spinnerPictureBox.ErrorImage = null;
						this.spinnerPictureBox.Image = (Image)resources.GetObject("spinnerPictureBox.Image");
						this.spinnerPictureBox.InitialImage = null;
						this.spinnerPictureBox.Location = new Point(683, 63);
						this.spinnerPictureBox.Name = "spinnerPictureBox";
						this.spinnerPictureBox.Size = new Size(66, 66);
						this.spinnerPictureBox.TabIndex = 68;
						this.spinnerPictureBox.TabStop = false;
						this.spinnerPictureBox.Visible = false;
						// 
						// errorProvider
						// 
						this.errorProvider.ContainerControl = this;
						this.errorProvider.Icon = (Icon)resources.GetObject("errorProvider.Icon");
						// 
						// acceptButton
						// 
						this.acceptButton.Location = new Point(0, 0);
						this.acceptButton.Name = "acceptButton";
						this.acceptButton.Size = new Size(75, 23);
						this.acceptButton.TabIndex = 69;
						this.acceptButton.TabStop = false;
						this.acceptButton.Text = "button1";
						this.acceptButton.UseVisualStyleBackColor = true;
						this.acceptButton.Click += new EventHandler(this.acceptButton_Click);
						// 
						// topPanel
						// 
						this.topPanel.Dock = DockStyle.Top;
						this.topPanel.EnableSettingsButton = true;
						this.topPanel.Location = new Point(0, 0);
						this.topPanel.Name = "topPanel";
						this.topPanel.ShowScanButton = false;
						this.topPanel.ShowSettingsButton = true;
						this.topPanel.Size = new Size(764, 48);
						this.topPanel.TabIndex = 67;
						this.topPanel.SettingsClicked += new EventHandler(this.topPanel_SettingsClicked);
						// 
						// ScanForm
						// 
						this.AcceptButton = this.acceptButton;
						this.AutoScaleDimensions = new SizeF(6F, 13F);
						this.AutoScaleMode = AutoScaleMode.Font;
						this.BackColor = SystemColors.Window;
						this.ClientSize = new Size(764, 577);
						this.Controls.Add(this.spinnerPictureBox);
						this.Controls.Add(this.containerPanel);
						this.Controls.Add(this.topPanel);
						this.Controls.Add(this.acceptButton);
						this.Icon = (Icon)resources.GetObject("$this.Icon");
						this.MinimumSize = new Size(780, 600);
						this.Name = "ScanForm";
						this.ShowInTaskbar = false;
						this.StartPosition = FormStartPosition.CenterParent;
						this.Text = "Scanning - ClickScan";
						this.FormClosing += new FormClosingEventHandler(this.ScanForm_FormClosing);
						this.Load += new EventHandler(this.ScanForm_Load);
						this.containerPanel.ResumeLayout(false);
						this.containerPanel.PerformLayout();
						this.deviceFocusBorderPanel.ResumeLayout(false);
						this.outputFolderFocusBorderPanel.ResumeLayout(false);
						this.outputFolderFocusBorderPanel.PerformLayout();
						((ISupportInitialize)(this.locationSelectPictureBox)).EndInit();
						this.scanToolStrip.ResumeLayout(false);
						this.scanToolStrip.PerformLayout();
						this.previewPanel.ResumeLayout(false);
						this.nameFocusBorderPanel.ResumeLayout(false);
						this.nameFocusBorderPanel.PerformLayout();
						this.profileFocusBorderPanel.ResumeLayout(false);
						((ISupportInitialize)(this.spinnerPictureBox)).EndInit();
						((ISupportInitialize)(this.errorProvider)).EndInit();
						this.ResumeLayout(false);
				}

				private TableLayoutPanel containerPanel;
				private Label statusLabel;
				private FocusBorderPanel outputFolderFocusBorderPanel;
				private TextBox locationTextBox;
				private PictureBox locationSelectPictureBox;
				private ToolStrip scanToolStrip;
				private ToolStripButton scanButton;
				private ToolStripButton cancelButton;
				private Label nameLabel;
				private Panel previewPanel;
				private ListView previewListView;
				private HorizontalLine horizontalLine;
				private HorizontalSeparator horizontalSeparator;
				private Label outputFolderLabel;
				private FocusBorderPanel nameFocusBorderPanel;
				private TextBox nameTextBox;
				private ImageList previewImageList;
				private TopPanel topPanel;
				private Label deviceLabel;
				private Label profileLabel;
				private FocusBorderPanel profileFocusBorderPanel;
				private ComboBox profileComboBox;
				private FocusBorderPanel deviceFocusBorderPanel;
				private ComboBox deviceComboBox;
				private ToolStripButton scanPagesButton;
				private ToolStripButton scanDocumentButton;
				private ToolStripSeparator separator;
				private ToolStripButton closeButton;
				private Label profileDetailLabel;
				private Label scannerLabel;
				private Label outputLabel;
				private PictureBox spinnerPictureBox;
				private ErrorProvider errorProvider;
				private Button acceptButton;
		}
}
