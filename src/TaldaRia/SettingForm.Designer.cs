namespace TaldaRia
{
    partial class SettingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            this.CloseButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.AutoSleepCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoSleepLabel = new System.Windows.Forms.Label();
            this.LedLabel = new System.Windows.Forms.Label();
            this.BlueLedCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(59, 64);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "Close";
            this.toolTip1.SetToolTip(this.CloseButton, "Close");
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // AutoSleepCheckBox
            // 
            this.AutoSleepCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.AutoSleepCheckBox.Location = new System.Drawing.Point(94, 33);
            this.AutoSleepCheckBox.Name = "AutoSleepCheckBox";
            this.AutoSleepCheckBox.Size = new System.Drawing.Size(40, 23);
            this.AutoSleepCheckBox.TabIndex = 3;
            this.AutoSleepCheckBox.Text = "On";
            this.AutoSleepCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.AutoSleepCheckBox, "Turn on auto sleep");
            this.AutoSleepCheckBox.UseVisualStyleBackColor = true;
            this.AutoSleepCheckBox.CheckedChanged += new System.EventHandler(this.AutoSleepCheckBox_CheckedChanged);
            // 
            // AutoSleepLabel
            // 
            this.AutoSleepLabel.AutoSize = true;
            this.AutoSleepLabel.Location = new System.Drawing.Point(12, 38);
            this.AutoSleepLabel.Name = "AutoSleepLabel";
            this.AutoSleepLabel.Size = new System.Drawing.Size(59, 13);
            this.AutoSleepLabel.TabIndex = 2;
            this.AutoSleepLabel.Text = "Auto Sleep";
            this.AutoSleepLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LedLabel
            // 
            this.LedLabel.AutoSize = true;
            this.LedLabel.Location = new System.Drawing.Point(12, 9);
            this.LedLabel.Name = "LedLabel";
            this.LedLabel.Size = new System.Drawing.Size(30, 13);
            this.LedLabel.TabIndex = 0;
            this.LedLabel.Text = "Light";
            this.LedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BlueLedCheckBox
            // 
            this.BlueLedCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.BlueLedCheckBox.Location = new System.Drawing.Point(94, 4);
            this.BlueLedCheckBox.Name = "BlueLedCheckBox";
            this.BlueLedCheckBox.Size = new System.Drawing.Size(40, 23);
            this.BlueLedCheckBox.TabIndex = 1;
            this.BlueLedCheckBox.Text = "On";
            this.BlueLedCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.BlueLedCheckBox, "Turn on blue light");
            this.BlueLedCheckBox.UseVisualStyleBackColor = true;
            this.BlueLedCheckBox.CheckedChanged += new System.EventHandler(this.BlueLedCheckBox_CheckedChanged);
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(142, 94);
            this.Controls.Add(this.BlueLedCheckBox);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.LedLabel);
            this.Controls.Add(this.AutoSleepLabel);
            this.Controls.Add(this.AutoSleepCheckBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(158, 133);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(158, 133);
            this.Name = "SettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Text = "Setting";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox AutoSleepCheckBox;
        private System.Windows.Forms.Label AutoSleepLabel;
        private System.Windows.Forms.Label LedLabel;
        private System.Windows.Forms.CheckBox BlueLedCheckBox;
    }
}
