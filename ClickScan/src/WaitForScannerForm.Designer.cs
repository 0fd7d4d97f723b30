using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClickScan
{
    partial class WaitForScannerForm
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
            this.messageLabel = new Label();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new Font("Segoe UI Light", 16F);
            this.titleLabel.Location = new Point(12, 12);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(246, 30);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Waiting for a scanner...";
            // 
            // messageLabel
            // 
            this.messageLabel.Font = new Font("Segoe UI Light", 12F);
            this.messageLabel.ForeColor = Color.DimGray;
            this.messageLabel.Location = new Point(14, 54);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(370, 46);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.Text = "No scanner is connected. Connect and switch on a scanner to continue.";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(309, 112);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 26);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // WaitForScannerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(396, 150);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForScannerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Waiting for Scanner - ClickScan";
            this.FormClosed += new FormClosedEventHandler(this.WaitForScannerForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label titleLabel;
        private Label messageLabel;
        private Button cancelButton;
    }
}
