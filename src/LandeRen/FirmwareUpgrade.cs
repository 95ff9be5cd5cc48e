/*
 * Asks the sensor object handed in by the caller to restart in firmware update mode and shows the
 * outcome in its status label. After success the button is disabled, because the sensor has left
 * the bus. Close or Escape shuts the dialog.
 */
using System;
using System.Windows.Forms;
using TaldaRia;

namespace LandeRen
{
    /// <summary>
    /// Sends the sensor into its firmware update mode and says whether that worked.
    /// </summary>
    public class FirmwareUpgrade : Form
    {
        usbDevice theUsbDevice;

        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Button UpdateModeButton;
        private System.Windows.Forms.Button CloseButton;

        public FirmwareUpgrade(usbDevice theUsbDevice)
        {
            this.theUsbDevice = theUsbDevice;
            InitializeComponent();
        }

        private void UpdateModeButton_Click(object sender, EventArgs e)
        {
            // The sensor leaves the bus once it restarts in update mode
            if (theUsbDevice.updateFirmware())
            {
                // True only means the request report was written while the sensor was attached;
                // updateFirmware reads no answer.
                StatusLabel.Text = "The sensor is in firmware update mode.";
                UpdateModeButton.Enabled = false;
            }
            else
                StatusLabel.Text = "Cannot set the sensor to firmware update mode.";
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.StatusLabel = new System.Windows.Forms.Label();
            this.UpdateModeButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // StatusLabel
            // 
            this.StatusLabel.Location = new System.Drawing.Point(12, 12);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(266, 40);
            this.StatusLabel.TabIndex = 0;
            this.StatusLabel.Text = "Put the sensor into its firmware update mode.";
            // 
            // UpdateModeButton
            // 
            this.UpdateModeButton.Location = new System.Drawing.Point(12, 60);
            this.UpdateModeButton.Name = "UpdateModeButton";
            this.UpdateModeButton.Size = new System.Drawing.Size(130, 30);
            this.UpdateModeButton.TabIndex = 1;
            this.UpdateModeButton.Text = "Enter Update Mode";
            this.UpdateModeButton.UseVisualStyleBackColor = true;
            this.UpdateModeButton.Click += new System.EventHandler(this.UpdateModeButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(203, 60);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 30);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // FirmwareUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(290, 102);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.UpdateModeButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareUpgrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Update";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
