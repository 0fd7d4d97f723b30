using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Foundry.Common.Windows;
using ClickScan.Properties;

namespace ClickScan
{
	partial class SettingsForm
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
			this.containerPanel = new TableLayoutPanel();
			this.titleLabel = new Label();
			this.profileFocusBorderPanel = new FocusBorderPanel();
			this.profileListBox = new ListBox();
			this.nameLabel = new Label();
			this.nameFocusBorderPanel = new FocusBorderPanel();
			this.nameTextBox = new TextBox();
			this.sourceLabel = new Label();
			this.sourceFocusBorderPanel = new FocusBorderPanel();
			this.sourceComboBox = new ComboBox();
			this.dpiLabel = new Label();
			this.dpiFocusBorderPanel = new FocusBorderPanel();
			this.dpiComboBox = new ComboBox();
			this.paperSizeLabel = new Label();
			this.paperSizeFocusBorderPanel = new FocusBorderPanel();
			this.paperSizeComboBox = new ComboBox();
			this.colorDepthLabel = new Label();
			this.colorDepthFocusBorderPanel = new FocusBorderPanel();
			this.colorDepthComboBox = new ComboBox();
			this.folderLabel = new Label();
			this.folderFocusBorderPanel = new FocusBorderPanel();
			this.folderTextBox = new TextBox();
			this.browseButton = new Button();
			this.outputNameLabel = new Label();
			this.outputNameFocusBorderPanel = new FocusBorderPanel();
			this.outputNameTextBox = new TextBox();
			this.formatLabel = new Label();
			this.formatFocusBorderPanel = new FocusBorderPanel();
			this.formatComboBox = new ComboBox();
			this.scaleLabel = new Label();
			this.scaleFocusBorderPanel = new FocusBorderPanel();
			this.scaleNumericUpDown = new NumericUpDown();
			this.existingLabel = new Label();
			this.existingFocusBorderPanel = new FocusBorderPanel();
			this.existingComboBox = new ComboBox();
			this.settingsToolStrip = new ToolStrip();
			this.newButton = new ToolStripButton();
			this.deleteButton = new ToolStripButton();
			this.saveButton = new ToolStripButton();
			this.separator = new ToolStripSeparator();
			this.importLicenseButton = new ToolStripButton();
			this.topPanel = new TopPanel();
			this.containerPanel.SuspendLayout();
			this.profileFocusBorderPanel.SuspendLayout();
			this.nameFocusBorderPanel.SuspendLayout();
			this.sourceFocusBorderPanel.SuspendLayout();
			this.dpiFocusBorderPanel.SuspendLayout();
			this.paperSizeFocusBorderPanel.SuspendLayout();
			this.colorDepthFocusBorderPanel.SuspendLayout();
			this.folderFocusBorderPanel.SuspendLayout();
			this.outputNameFocusBorderPanel.SuspendLayout();
			this.formatFocusBorderPanel.SuspendLayout();
			this.scaleFocusBorderPanel.SuspendLayout();
			((ISupportInitialize)(this.scaleNumericUpDown)).BeginInit();
			this.existingFocusBorderPanel.SuspendLayout();
			this.settingsToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// containerPanel
			// 
			this.containerPanel.ColumnCount = 3;
			this.containerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
			this.containerPanel.ColumnStyles.Add(new ColumnStyle());
			this.containerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.containerPanel.Controls.Add(this.titleLabel, 0, 0);
			this.containerPanel.Controls.Add(this.profileFocusBorderPanel, 0, 1);
			this.containerPanel.Controls.Add(this.nameLabel, 1, 1);
			this.containerPanel.Controls.Add(this.nameFocusBorderPanel, 2, 1);
			this.containerPanel.Controls.Add(this.sourceLabel, 1, 2);
			this.containerPanel.Controls.Add(this.sourceFocusBorderPanel, 2, 2);
			this.containerPanel.Controls.Add(this.dpiLabel, 1, 3);
			this.containerPanel.Controls.Add(this.dpiFocusBorderPanel, 2, 3);
			this.containerPanel.Controls.Add(this.paperSizeLabel, 1, 4);
			this.containerPanel.Controls.Add(this.paperSizeFocusBorderPanel, 2, 4);
			this.containerPanel.Controls.Add(this.colorDepthLabel, 1, 5);
			this.containerPanel.Controls.Add(this.colorDepthFocusBorderPanel, 2, 5);
			this.containerPanel.Controls.Add(this.folderLabel, 1, 6);
			this.containerPanel.Controls.Add(this.folderFocusBorderPanel, 2, 6);
			this.containerPanel.Controls.Add(this.outputNameLabel, 1, 7);
			this.containerPanel.Controls.Add(this.outputNameFocusBorderPanel, 2, 7);
			this.containerPanel.Controls.Add(this.formatLabel, 1, 8);
			this.containerPanel.Controls.Add(this.formatFocusBorderPanel, 2, 8);
			this.containerPanel.Controls.Add(this.scaleLabel, 1, 9);
			this.containerPanel.Controls.Add(this.scaleFocusBorderPanel, 2, 9);
			this.containerPanel.Controls.Add(this.existingLabel, 1, 10);
			this.containerPanel.Controls.Add(this.existingFocusBorderPanel, 2, 10);
			this.containerPanel.Controls.Add(this.settingsToolStrip, 0, 11);
			this.containerPanel.Dock = DockStyle.Fill;
			this.containerPanel.Location = new Point(0, 48);
			this.containerPanel.Name = "containerPanel";
			this.containerPanel.Padding = new Padding(12);
			this.containerPanel.RowCount = 13;
			this.containerPanel.RowStyles.Add(new RowStyle());
			this.containerPanel.RowStyles.Add(new RowStyle());
			this.containerPanel.RowStyles.Add(new RowStyle());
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
			this.containerPanel.Size = new Size(720, 432);
			this.containerPanel.TabIndex = 0;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.containerPanel.SetColumnSpan(this.titleLabel, 3);
			this.titleLabel.Font = new Font("Segoe UI Light", 16F);
			this.titleLabel.Location = new Point(15, 12);
			this.titleLabel.Margin = new Padding(3, 0, 3, 12);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new Size(133, 30);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = "Scan Profiles";
			// 
			// profileFocusBorderPanel
			// 
			this.profileFocusBorderPanel.Controls.Add(this.profileListBox);
			this.profileFocusBorderPanel.Dock = DockStyle.Fill;
			this.profileFocusBorderPanel.Location = new Point(15, 57);
			this.profileFocusBorderPanel.Margin = new Padding(3, 3, 12, 3);
			this.profileFocusBorderPanel.Name = "profileFocusBorderPanel";
			this.profileFocusBorderPanel.Padding = new Padding(2);
			this.containerPanel.SetRowSpan(this.profileFocusBorderPanel, 10);
			this.profileFocusBorderPanel.Size = new Size(235, 350);
			this.profileFocusBorderPanel.TabIndex = 1;
			// 
			// profileListBox
			// 
			this.profileListBox.BorderStyle = BorderStyle.None;
			this.profileListBox.Dock = DockStyle.Fill;
			this.profileListBox.Font = new Font("Segoe UI Light", 11.25F);
			this.profileListBox.IntegralHeight = false;
			this.profileListBox.ItemHeight = 20;
			this.profileListBox.Location = new Point(2, 2);
			this.profileListBox.Name = "profileListBox";
			this.profileListBox.Size = new Size(231, 346);
			this.profileListBox.TabIndex = 0;
			this.profileListBox.SelectedIndexChanged += new EventHandler(this.profileListBox_SelectedIndexChanged);
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Dock = DockStyle.Fill;
			this.nameLabel.Font = new Font("Segoe UI Light", 12F);
			this.nameLabel.ForeColor = Color.DimGray;
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.TabIndex = 2;
			this.nameLabel.Text = "Name";
			this.nameLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// nameFocusBorderPanel
			// 
			this.nameFocusBorderPanel.Controls.Add(this.nameTextBox);
			this.nameFocusBorderPanel.Dock = DockStyle.Fill;
			this.nameFocusBorderPanel.Name = "nameFocusBorderPanel";
			this.nameFocusBorderPanel.Padding = new Padding(4, 3, 4, 3);
			this.nameFocusBorderPanel.Size = new Size(330, 26);
			this.nameFocusBorderPanel.TabIndex = 3;
			// 
			// nameTextBox
			// 
			this.nameTextBox.BorderStyle = BorderStyle.None;
			this.nameTextBox.Dock = DockStyle.Fill;
			this.nameTextBox.Font = new Font("Segoe UI Light", 11F);
			this.nameTextBox.Margin = new Padding(0);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.TabIndex = 0;
			this.nameTextBox.TextChanged += new EventHandler(this.nameTextBox_TextChanged);
			// 
			// sourceLabel
			// 
			this.sourceLabel.AutoSize = true;
			this.sourceLabel.Dock = DockStyle.Fill;
			this.sourceLabel.Font = new Font("Segoe UI Light", 12F);
			this.sourceLabel.ForeColor = Color.DimGray;
			this.sourceLabel.Name = "sourceLabel";
			this.sourceLabel.TabIndex = 4;
			this.sourceLabel.Text = "Source";
			this.sourceLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// sourceFocusBorderPanel
			// 
			this.sourceFocusBorderPanel.Controls.Add(this.sourceComboBox);
			this.sourceFocusBorderPanel.Dock = DockStyle.Fill;
			this.sourceFocusBorderPanel.Name = "sourceFocusBorderPanel";
			this.sourceFocusBorderPanel.Padding = new Padding(2);
			this.sourceFocusBorderPanel.Size = new Size(330, 32);
			this.sourceFocusBorderPanel.TabIndex = 5;
			// 
			// sourceComboBox
			// 
			this.sourceComboBox.DisplayMember = "Value";
			this.sourceComboBox.Dock = DockStyle.Fill;
			this.sourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.sourceComboBox.FlatStyle = FlatStyle.Flat;
			this.sourceComboBox.Font = new Font("Segoe UI Light", 11.25F);
			this.sourceComboBox.Name = "sourceComboBox";
			this.sourceComboBox.TabIndex = 0;
			this.sourceComboBox.ValueMember = "Key";
			this.sourceComboBox.SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// dpiLabel
			// 
			this.dpiLabel.AutoSize = true;
			this.dpiLabel.Dock = DockStyle.Fill;
			this.dpiLabel.Font = new Font("Segoe UI Light", 12F);
			this.dpiLabel.ForeColor = Color.DimGray;
			this.dpiLabel.Name = "dpiLabel";
			this.dpiLabel.TabIndex = 6;
			this.dpiLabel.Text = "Resolution";
			this.dpiLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// dpiFocusBorderPanel
			// 
			this.dpiFocusBorderPanel.Controls.Add(this.dpiComboBox);
			this.dpiFocusBorderPanel.Dock = DockStyle.Fill;
			this.dpiFocusBorderPanel.Name = "dpiFocusBorderPanel";
			this.dpiFocusBorderPanel.Padding = new Padding(2);
			this.dpiFocusBorderPanel.Size = new Size(330, 32);
			this.dpiFocusBorderPanel.TabIndex = 7;
			// 
			// dpiComboBox
			// 
			this.dpiComboBox.DisplayMember = "Value";
			this.dpiComboBox.Dock = DockStyle.Fill;
			this.dpiComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.dpiComboBox.FlatStyle = FlatStyle.Flat;
			this.dpiComboBox.Font = new Font("Segoe UI Light", 11.25F);
			this.dpiComboBox.Name = "dpiComboBox";
			this.dpiComboBox.TabIndex = 0;
			this.dpiComboBox.ValueMember = "Key";
			this.dpiComboBox.SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// paperSizeLabel
			// 
			this.paperSizeLabel.AutoSize = true;
			this.paperSizeLabel.Dock = DockStyle.Fill;
			this.paperSizeLabel.Font = new Font("Segoe UI Light", 12F);
			this.paperSizeLabel.ForeColor = Color.DimGray;
			this.paperSizeLabel.Name = "paperSizeLabel";
			this.paperSizeLabel.TabIndex = 8;
			this.paperSizeLabel.Text = "Paper size";
			this.paperSizeLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// paperSizeFocusBorderPanel
			// 
			this.paperSizeFocusBorderPanel.Controls.Add(this.paperSizeComboBox);
			this.paperSizeFocusBorderPanel.Dock = DockStyle.Fill;
			this.paperSizeFocusBorderPanel.Name = "paperSizeFocusBorderPanel";
			this.paperSizeFocusBorderPanel.Padding = new Padding(2);
			this.paperSizeFocusBorderPanel.Size = new Size(330, 32);
			this.paperSizeFocusBorderPanel.TabIndex = 9;
			// 
			// paperSizeComboBox
			// 
			this.paperSizeComboBox.Dock = DockStyle.Fill;
			this.paperSizeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.paperSizeComboBox.FlatStyle = FlatStyle.Flat;
			this.paperSizeComboBox.Font = new Font("Segoe UI Light", 11.25F);
			this.paperSizeComboBox.Name = "paperSizeComboBox";
			this.paperSizeComboBox.TabIndex = 0;
			this.paperSizeComboBox.SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// colorDepthLabel
			// 
			this.colorDepthLabel.AutoSize = true;
			this.colorDepthLabel.Dock = DockStyle.Fill;
			this.colorDepthLabel.Font = new Font("Segoe UI Light", 12F);
			this.colorDepthLabel.ForeColor = Color.DimGray;
			this.colorDepthLabel.Name = "colorDepthLabel";
			this.colorDepthLabel.TabIndex = 10;
			this.colorDepthLabel.Text = "Colors";
			this.colorDepthLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// colorDepthFocusBorderPanel
			// 
			this.colorDepthFocusBorderPanel.Controls.Add(this.colorDepthComboBox);
			this.colorDepthFocusBorderPanel.Dock = DockStyle.Fill;
			this.colorDepthFocusBorderPanel.Name = "colorDepthFocusBorderPanel";
			this.colorDepthFocusBorderPanel.Padding = new Padding(2);
			this.colorDepthFocusBorderPanel.Size = new Size(330, 32);
			this.colorDepthFocusBorderPanel.TabIndex = 11;
			// 
			// colorDepthComboBox
			// 
			this.colorDepthComboBox.DisplayMember = "Value";
			this.colorDepthComboBox.Dock = DockStyle.Fill;
			this.colorDepthComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.colorDepthComboBox.FlatStyle = FlatStyle.Flat;
			this.colorDepthComboBox.Font = new Font("Segoe UI Light", 11.25F);
			this.colorDepthComboBox.Name = "colorDepthComboBox";
			this.colorDepthComboBox.TabIndex = 0;
			this.colorDepthComboBox.ValueMember = "Key";
			this.colorDepthComboBox.SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// folderLabel
			// 
			this.folderLabel.AutoSize = true;
			this.folderLabel.Dock = DockStyle.Fill;
			this.folderLabel.Font = new Font("Segoe UI Light", 12F);
			this.folderLabel.ForeColor = Color.DimGray;
			this.folderLabel.Name = "folderLabel";
			this.folderLabel.TabIndex = 12;
			this.folderLabel.Text = "Folder";
			this.folderLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// folderFocusBorderPanel
			// 
			this.folderFocusBorderPanel.Controls.Add(this.folderTextBox);
			this.folderFocusBorderPanel.Controls.Add(this.browseButton);
			this.folderFocusBorderPanel.Dock = DockStyle.Fill;
			this.folderFocusBorderPanel.Name = "folderFocusBorderPanel";
			this.folderFocusBorderPanel.Padding = new Padding(4, 3, 4, 3);
			this.folderFocusBorderPanel.Size = new Size(330, 26);
			this.folderFocusBorderPanel.TabIndex = 13;
			// 
			// folderTextBox
			// 
			this.folderTextBox.BorderStyle = BorderStyle.None;
			this.folderTextBox.Dock = DockStyle.Fill;
			this.folderTextBox.Font = new Font("Segoe UI Light", 11F);
			this.folderTextBox.Margin = new Padding(0);
			this.folderTextBox.Name = "folderTextBox";
			this.folderTextBox.TabIndex = 0;
			this.folderTextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
			// 
			// browseButton
			// 
			this.browseButton.Dock = DockStyle.Right;
			this.browseButton.FlatAppearance.BorderSize = 0;
			this.browseButton.FlatStyle = FlatStyle.Flat;
			this.browseButton.Margin = new Padding(0);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new Size(28, 20);
			this.browseButton.TabIndex = 1;
			this.browseButton.Text = "...";
			this.browseButton.Click += new EventHandler(this.browseButton_Click);
			// 
			// outputNameLabel
			// 
			this.outputNameLabel.AutoSize = true;
			this.outputNameLabel.Dock = DockStyle.Fill;
			this.outputNameLabel.Font = new Font("Segoe UI Light", 12F);
			this.outputNameLabel.ForeColor = Color.DimGray;
			this.outputNameLabel.Name = "outputNameLabel";
			this.outputNameLabel.TabIndex = 14;
			this.outputNameLabel.Text = "File name";
			this.outputNameLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// outputNameFocusBorderPanel
			// 
			this.outputNameFocusBorderPanel.Controls.Add(this.outputNameTextBox);
			this.outputNameFocusBorderPanel.Dock = DockStyle.Fill;
			this.outputNameFocusBorderPanel.Name = "outputNameFocusBorderPanel";
			this.outputNameFocusBorderPanel.Padding = new Padding(4, 3, 4, 3);
			this.outputNameFocusBorderPanel.Size = new Size(330, 26);
			this.outputNameFocusBorderPanel.TabIndex = 15;
			// 
			// outputNameTextBox
			// 
			this.outputNameTextBox.BorderStyle = BorderStyle.None;
			this.outputNameTextBox.Dock = DockStyle.Fill;
			this.outputNameTextBox.Font = new Font("Segoe UI Light", 11F);
			this.outputNameTextBox.Margin = new Padding(0);
			this.outputNameTextBox.Name = "outputNameTextBox";
			this.outputNameTextBox.TabIndex = 0;
			this.outputNameTextBox.TextChanged += new EventHandler(this.textBox_TextChanged);
			// 
			// formatLabel
			// 
			this.formatLabel.AutoSize = true;
			this.formatLabel.Dock = DockStyle.Fill;
			this.formatLabel.Font = new Font("Segoe UI Light", 12F);
			this.formatLabel.ForeColor = Color.DimGray;
			this.formatLabel.Name = "formatLabel";
			this.formatLabel.TabIndex = 16;
			this.formatLabel.Text = "Format";
			this.formatLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// formatFocusBorderPanel
			// 
			this.formatFocusBorderPanel.Controls.Add(this.formatComboBox);
			this.formatFocusBorderPanel.Dock = DockStyle.Fill;
			this.formatFocusBorderPanel.Name = "formatFocusBorderPanel";
			this.formatFocusBorderPanel.Padding = new Padding(2);
			this.formatFocusBorderPanel.Size = new Size(330, 32);
			this.formatFocusBorderPanel.TabIndex = 17;
			// 
			// formatComboBox
			// 
			this.formatComboBox.DisplayMember = "Value";
			this.formatComboBox.Dock = DockStyle.Fill;
			this.formatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.formatComboBox.FlatStyle = FlatStyle.Flat;
			this.formatComboBox.Font = new Font("Segoe UI Light", 11.25F);
			this.formatComboBox.Name = "formatComboBox";
			this.formatComboBox.TabIndex = 0;
			this.formatComboBox.ValueMember = "Key";
			this.formatComboBox.SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// scaleLabel
			// 
			this.scaleLabel.AutoSize = true;
			this.scaleLabel.Dock = DockStyle.Fill;
			this.scaleLabel.Font = new Font("Segoe UI Light", 12F);
			this.scaleLabel.ForeColor = Color.DimGray;
			this.scaleLabel.Name = "scaleLabel";
			this.scaleLabel.TabIndex = 18;
			this.scaleLabel.Text = "Scale (%)";
			this.scaleLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// scaleFocusBorderPanel
			// 
			this.scaleFocusBorderPanel.Controls.Add(this.scaleNumericUpDown);
			this.scaleFocusBorderPanel.Dock = DockStyle.Fill;
			this.scaleFocusBorderPanel.Name = "scaleFocusBorderPanel";
			this.scaleFocusBorderPanel.Padding = new Padding(4, 3, 4, 3);
			this.scaleFocusBorderPanel.Size = new Size(330, 26);
			this.scaleFocusBorderPanel.TabIndex = 19;
			// 
			// scaleNumericUpDown
			// 
			this.scaleNumericUpDown.BorderStyle = BorderStyle.None;
			this.scaleNumericUpDown.Dock = DockStyle.Fill;
			this.scaleNumericUpDown.Font = new Font("Segoe UI Light", 11F);
			this.scaleNumericUpDown.Margin = new Padding(0);
			this.scaleNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.scaleNumericUpDown.Name = "scaleNumericUpDown";
			this.scaleNumericUpDown.TabIndex = 0;
			this.scaleNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
			this.scaleNumericUpDown.ValueChanged += new EventHandler(this.scaleNumericUpDown_ValueChanged);
			// 
			// existingLabel
			// 
			this.existingLabel.AutoSize = true;
			this.existingLabel.Dock = DockStyle.Fill;
			this.existingLabel.Font = new Font("Segoe UI Light", 12F);
			this.existingLabel.ForeColor = Color.DimGray;
			this.existingLabel.Name = "existingLabel";
			this.existingLabel.TabIndex = 20;
			this.existingLabel.Text = "If file exists";
			this.existingLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// existingFocusBorderPanel
			// 
			this.existingFocusBorderPanel.Controls.Add(this.existingComboBox);
			this.existingFocusBorderPanel.Dock = DockStyle.Fill;
			this.existingFocusBorderPanel.Name = "existingFocusBorderPanel";
			this.existingFocusBorderPanel.Padding = new Padding(2);
			this.existingFocusBorderPanel.Size = new Size(330, 32);
			this.existingFocusBorderPanel.TabIndex = 21;
			// 
			// existingComboBox
			// 
			this.existingComboBox.DisplayMember = "Value";
			this.existingComboBox.Dock = DockStyle.Fill;
			this.existingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.existingComboBox.FlatStyle = FlatStyle.Flat;
			this.existingComboBox.Font = new Font("Segoe UI Light", 11.25F);
			this.existingComboBox.Name = "existingComboBox";
			this.existingComboBox.TabIndex = 0;
			this.existingComboBox.ValueMember = "Key";
			this.existingComboBox.SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// settingsToolStrip
			// 
			this.settingsToolStrip.CanOverflow = false;
			this.containerPanel.SetColumnSpan(this.settingsToolStrip, 3);
			this.settingsToolStrip.Dock = DockStyle.None;
			this.settingsToolStrip.Font = new Font("Segoe UI", 10F);
			this.settingsToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.settingsToolStrip.ImageScalingSize = new Size(24, 24);
			this.settingsToolStrip.Items.AddRange(new ToolStripItem[] {
				this.newButton,
				this.deleteButton,
				this.saveButton,
				this.separator,
				this.importLicenseButton});
			this.settingsToolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
			this.settingsToolStrip.Location = new Point(12, 410);
			this.settingsToolStrip.Name = "settingsToolStrip";
			this.settingsToolStrip.Padding = new Padding(1, 5, 2, 0);
			this.settingsToolStrip.TabIndex = 22;
			// 
			// newButton
			// 
			this.newButton.Image = Resources._new;
			this.newButton.ImageTransparentColor = Color.Magenta;
			this.newButton.Name = "newButton";
			this.newButton.Padding = new Padding(3);
			this.newButton.Text = "&New";
			this.newButton.Click += new EventHandler(this.newButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Padding = new Padding(3);
			this.deleteButton.Text = "&Delete";
			this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Name = "saveButton";
			this.saveButton.Padding = new Padding(3);
			this.saveButton.Text = "&Save";
			this.saveButton.Click += new EventHandler(this.saveButton_Click);
			// 
			// separator
			// 
			this.separator.AutoSize = false;
			this.separator.Name = "separator";
			this.separator.Size = new Size(6, 36);
			// 
			// importLicenseButton
			// 
			this.importLicenseButton.Image = Resources.activate;
			this.importLicenseButton.ImageTransparentColor = Color.Magenta;
			this.importLicenseButton.Name = "importLicenseButton";
			this.importLicenseButton.Padding = new Padding(3);
			this.importLicenseButton.Text = "&Import License...";
			this.importLicenseButton.Click += new EventHandler(this.importLicenseButton_Click);
			// 
			// topPanel
			// 
			this.topPanel.Dock = DockStyle.Top;
			this.topPanel.Location = new Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.ShowScanButton = true;
			this.topPanel.ShowSettingsButton = false;
			this.topPanel.Size = new Size(720, 48);
			this.topPanel.TabIndex = 1;
			this.topPanel.ScanClicked += new EventHandler(this.topPanel_ScanClicked);
			// 
			// SettingsForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			this.ClientSize = new Size(720, 480);
			this.Controls.Add(this.containerPanel);
			this.Controls.Add(this.topPanel);
			this.MinimumSize = new Size(736, 519);
			this.Name = "SettingsForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Settings - ClickScan";
			this.containerPanel.ResumeLayout(false);
			this.containerPanel.PerformLayout();
			this.profileFocusBorderPanel.ResumeLayout(false);
			this.nameFocusBorderPanel.ResumeLayout(false);
			this.nameFocusBorderPanel.PerformLayout();
			this.sourceFocusBorderPanel.ResumeLayout(false);
			this.dpiFocusBorderPanel.ResumeLayout(false);
			this.paperSizeFocusBorderPanel.ResumeLayout(false);
			this.colorDepthFocusBorderPanel.ResumeLayout(false);
			this.folderFocusBorderPanel.ResumeLayout(false);
			this.folderFocusBorderPanel.PerformLayout();
			this.outputNameFocusBorderPanel.ResumeLayout(false);
			this.outputNameFocusBorderPanel.PerformLayout();
			this.formatFocusBorderPanel.ResumeLayout(false);
			this.scaleFocusBorderPanel.ResumeLayout(false);
			((ISupportInitialize)(this.scaleNumericUpDown)).EndInit();
			this.existingFocusBorderPanel.ResumeLayout(false);
			this.settingsToolStrip.ResumeLayout(false);
			this.settingsToolStrip.PerformLayout();
			this.ResumeLayout(false);
		}

		private TableLayoutPanel containerPanel;
		private Label titleLabel;
		private FocusBorderPanel profileFocusBorderPanel;
		private ListBox profileListBox;
		private Label nameLabel;
		private FocusBorderPanel nameFocusBorderPanel;
		private TextBox nameTextBox;
		private Label sourceLabel;
		private FocusBorderPanel sourceFocusBorderPanel;
		private ComboBox sourceComboBox;
		private Label dpiLabel;
		private FocusBorderPanel dpiFocusBorderPanel;
		private ComboBox dpiComboBox;
		private Label paperSizeLabel;
		private FocusBorderPanel paperSizeFocusBorderPanel;
		private ComboBox paperSizeComboBox;
		private Label colorDepthLabel;
		private FocusBorderPanel colorDepthFocusBorderPanel;
		private ComboBox colorDepthComboBox;
		private Label folderLabel;
		private FocusBorderPanel folderFocusBorderPanel;
		private TextBox folderTextBox;
		private Button browseButton;
		private Label outputNameLabel;
		private FocusBorderPanel outputNameFocusBorderPanel;
		private TextBox outputNameTextBox;
		private Label formatLabel;
		private FocusBorderPanel formatFocusBorderPanel;
		private ComboBox formatComboBox;
		private Label scaleLabel;
		private FocusBorderPanel scaleFocusBorderPanel;
		private NumericUpDown scaleNumericUpDown;
		private Label existingLabel;
		private FocusBorderPanel existingFocusBorderPanel;
		private ComboBox existingComboBox;
		private ToolStrip settingsToolStrip;
		private ToolStripButton newButton;
		private ToolStripButton deleteButton;
		private ToolStripButton saveButton;
		private ToolStripSeparator separator;
		private ToolStripButton importLicenseButton;
		private TopPanel topPanel;
	}
}
