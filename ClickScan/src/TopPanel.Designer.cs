using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Foundry.Common.Windows;
using ClickScan.Properties;

namespace ClickScan
{
    partial class TopPanel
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
            this.titleLabel = new Label();
            this.toolStrip = new ToolStrip();
            this.scanButton = new ToolStripButton();
            this.settingsButton = new ToolStripButton();
            this.horizontalLine = new HorizontalLine();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new Font("Segoe UI Light", 16F);
            this.titleLabel.Location = new Point(12, 8);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(97, 30);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "ClickScan";
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = SystemColors.Window;
            this.toolStrip.CanOverflow = false;
            this.toolStrip.Dock = DockStyle.Fill;
            this.toolStrip.Font = new Font("Segoe UI", 10F);
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new Size(24, 24);
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.scanButton,
                this.settingsButton});
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new Padding(0, 6, 8, 0);
            this.toolStrip.Size = new Size(764, 47);
            this.toolStrip.TabIndex = 1;
            // 
            // scanButton
            // 
            this.scanButton.Alignment = ToolStripItemAlignment.Right;
            this.scanButton.Image = Resources.save_new;
            this.scanButton.ImageTransparentColor = Color.Magenta;
            this.scanButton.Name = "scanButton";
            this.scanButton.Padding = new Padding(3);
            this.scanButton.Size = new Size(71, 34);
            this.scanButton.Text = "Sc&an";
            this.scanButton.Click += new EventHandler(this.scanButton_Click);
            // 
            // settingsButton
            // 
            this.settingsButton.Alignment = ToolStripItemAlignment.Right;
            this.settingsButton.Image = Resources.settings;
            this.settingsButton.ImageTransparentColor = Color.Magenta;
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Padding = new Padding(3);
            this.settingsButton.Size = new Size(91, 34);
            this.settingsButton.Text = "Se&ttings";
            this.settingsButton.Click += new EventHandler(this.settingsButton_Click);
            // 
            // horizontalLine
            // 
            this.horizontalLine.Dock = DockStyle.Bottom;
            this.horizontalLine.Location = new Point(0, 47);
            this.horizontalLine.Name = "horizontalLine";
            this.horizontalLine.Size = new Size(764, 1);
            this.horizontalLine.TabIndex = 2;
            // 
            // TopPanel
            // 
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.horizontalLine);
            this.Name = "TopPanel";
            this.Size = new Size(764, 48);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label titleLabel;
        private ToolStrip toolStrip;
        private ToolStripButton scanButton;
        private ToolStripButton settingsButton;
        private HorizontalLine horizontalLine;
    }
}
