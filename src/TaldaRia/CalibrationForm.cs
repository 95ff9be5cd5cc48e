/*
 * A fixed dialog that shows and edits an intercept and slope for each of the X, Y and Z axes, held
 * on a usbDevice object. Read calls readCal(true) and, on success, copies the device's six float
 * fields into the spinners. Write copies the spinners back into those fields, then calls
 * readCal(false). Each outcome is reported in a message box centered on this form.
 */
using System;
using System.Windows.Forms;
using DialogCustomLibrary;

namespace TaldaRia
{
    public class CalibrationForm : Form
    {
        /// <summary>
        /// Supplied by the caller and used by both button handlers; this form's Dispose does not
        /// dispose it.
        /// </summary>
        usbDevice theUsbDevice;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NumericUpDown XIntercept;
        private System.Windows.Forms.NumericUpDown YIntercept;
        private System.Windows.Forms.NumericUpDown ZIntercept;
        private System.Windows.Forms.NumericUpDown XSlope;
        private System.Windows.Forms.NumericUpDown YSlope;
        private System.Windows.Forms.NumericUpDown ZSlope;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button ReadCalibration;
        private System.Windows.Forms.Button WriteCalibration;

        public CalibrationForm(usbDevice theUsbDevice)
        {
            this.theUsbDevice = theUsbDevice;
            InitializeComponent();
        }

        private void ReadCalibration_Click(object sender, EventArgs e)
        {
            if (theUsbDevice.readCal(true))
            {
                // Setting Value outside a spinner's range throws ArgumentOutOfRangeException.
                // Intercepts accept 0 to 4096 and slopes -100 to 100, so a device value such as
                // 5000 or -1 stops the copy part way.
                XIntercept.Value = (decimal)theUsbDevice.xintercept;
                YIntercept.Value = (decimal)theUsbDevice.yintercept;
                ZIntercept.Value = (decimal)theUsbDevice.zintercept;
                XSlope.Value = (decimal)theUsbDevice.xslope;
                YSlope.Value = (decimal)theUsbDevice.yslope;
                ZSlope.Value = (decimal)theUsbDevice.zslope;
                MessageBoxEx.ShowCenterOnParent("Read calibration information successfully.", "Calibration", MessageBoxButtons.OK, this);
            }
            else
                MessageBoxEx.ShowCenterOnParent("Cannot read calibration information.", "Calibration", MessageBoxButtons.OK, this);
        }

        private void WriteCalibration_Click(object sender, EventArgs e)
        {
            // All six fields are set before readCal(false) runs, so that call sees the edited
            // values. The decimal-to-float cast may round beyond the three decimals shown.
            theUsbDevice.xintercept = (float)XIntercept.Value;
            theUsbDevice.yintercept = (float)YIntercept.Value;
            theUsbDevice.zintercept = (float)ZIntercept.Value;
            theUsbDevice.xslope = (float)XSlope.Value;
            theUsbDevice.yslope = (float)YSlope.Value;
            theUsbDevice.zslope = (float)ZSlope.Value;
            if (theUsbDevice.readCal(false))
                MessageBoxEx.ShowCenterOnParent("Set calibration information successfully.", "Calibration", MessageBoxButtons.OK, this);
            else
                MessageBoxEx.ShowCenterOnParent("Cannot set calibration information.", "Calibration", MessageBoxButtons.OK, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Spinners step by 0.001 and show three decimals. Intercepts range from 0 to 4096 and
        /// slopes from -100 to 100.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationForm));
            this.XIntercept = new System.Windows.Forms.NumericUpDown();
            this.YIntercept = new System.Windows.Forms.NumericUpDown();
            this.ZIntercept = new System.Windows.Forms.NumericUpDown();
            this.XSlope = new System.Windows.Forms.NumericUpDown();
            this.YSlope = new System.Windows.Forms.NumericUpDown();
            this.ZSlope = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.ReadCalibration = new System.Windows.Forms.Button();
            this.WriteCalibration = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.XIntercept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YIntercept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZIntercept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XSlope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YSlope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZSlope)).BeginInit();
            this.SuspendLayout();
            // 
            // XIntercept
            // 
            this.XIntercept.DecimalPlaces = 3;
            this.XIntercept.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.XIntercept.Location = new System.Drawing.Point(51, 31);
            this.XIntercept.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.XIntercept.Name = "XIntercept";
            this.XIntercept.Size = new System.Drawing.Size(71, 20);
            this.XIntercept.TabIndex = 28;
            // 
            // YIntercept
            // 
            this.YIntercept.DecimalPlaces = 3;
            this.YIntercept.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.YIntercept.Location = new System.Drawing.Point(51, 60);
            this.YIntercept.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.YIntercept.Name = "YIntercept";
            this.YIntercept.Size = new System.Drawing.Size(71, 20);
            this.YIntercept.TabIndex = 29;
            // 
            // ZIntercept
            // 
            this.ZIntercept.DecimalPlaces = 3;
            this.ZIntercept.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.ZIntercept.Location = new System.Drawing.Point(51, 89);
            this.ZIntercept.Maximum = new decimal(new int[] { 4096, 0, 0, 0 });
            this.ZIntercept.Name = "ZIntercept";
            this.ZIntercept.Size = new System.Drawing.Size(71, 20);
            this.ZIntercept.TabIndex = 30;
            // 
            // XSlope
            // 
            this.XSlope.DecimalPlaces = 3;
            this.XSlope.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.XSlope.Location = new System.Drawing.Point(128, 31);
            this.XSlope.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            this.XSlope.Name = "XSlope";
            this.XSlope.Size = new System.Drawing.Size(61, 20);
            this.XSlope.TabIndex = 31;
            // 
            // YSlope
            // 
            this.YSlope.DecimalPlaces = 3;
            this.YSlope.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.YSlope.Location = new System.Drawing.Point(128, 60);
            this.YSlope.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            this.YSlope.Name = "YSlope";
            this.YSlope.Size = new System.Drawing.Size(61, 20);
            this.YSlope.TabIndex = 32;
            // 
            // ZSlope
            // 
            this.ZSlope.DecimalPlaces = 3;
            this.ZSlope.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.ZSlope.Location = new System.Drawing.Point(128, 89);
            this.ZSlope.Minimum = new decimal(new int[] { 100, 0, 0, int.MinValue });
            this.ZSlope.Name = "ZSlope";
            this.ZSlope.Size = new System.Drawing.Size(61, 20);
            this.ZSlope.TabIndex = 33;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "X Axis";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Y Axis";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 95);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 36;
            this.label8.Text = "Z Axis";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(50, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 13);
            this.label9.TabIndex = 37;
            this.label9.Text = "Intercept";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(127, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(34, 13);
            this.label10.TabIndex = 38;
            this.label10.Text = "Slope";
            // 
            // ReadCalibration
            // 
            this.ReadCalibration.Location = new System.Drawing.Point(197, 31);
            this.ReadCalibration.Name = "ReadCalibration";
            this.ReadCalibration.Size = new System.Drawing.Size(82, 38);
            this.ReadCalibration.TabIndex = 39;
            this.ReadCalibration.Text = "Read";
            this.ReadCalibration.UseVisualStyleBackColor = true;
            this.ReadCalibration.Click += new System.EventHandler(this.ReadCalibration_Click);
            // 
            // WriteCalibration
            // 
            this.WriteCalibration.Location = new System.Drawing.Point(197, 76);
            this.WriteCalibration.Name = "WriteCalibration";
            this.WriteCalibration.Size = new System.Drawing.Size(82, 36);
            this.WriteCalibration.TabIndex = 40;
            this.WriteCalibration.Text = "Write";
            this.WriteCalibration.UseVisualStyleBackColor = true;
            this.WriteCalibration.Click += new System.EventHandler(this.WriteCalibration_Click);
            // 
            // CalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 122);
            this.Controls.Add(this.WriteCalibration);
            this.Controls.Add(this.ReadCalibration);
            this.Controls.Add(this.XIntercept);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.YIntercept);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.ZIntercept);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.XSlope);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.YSlope);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.ZSlope);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibration";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.XIntercept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YIntercept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZIntercept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XSlope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YSlope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZSlope)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
