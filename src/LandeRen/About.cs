/*
 * Shows the product name and version of the assembly that holds this form, set after
 * InitializeComponent has created the labels; OK or the Enter key closes the window.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace LandeRen
{
    /// <summary>
    /// Shows the program's name and version; OK closes it.
    /// </summary>
    public class About : Form
    {
        private System.Windows.Forms.Label ProductLabel;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Button OkButton;

        public About()
        {
            InitializeComponent();
            Assembly program = typeof(About).Assembly;
            ProductLabel.Text = program.GetCustomAttribute<AssemblyProductAttribute>().Product;
            VersionLabel.Text = "Version " + program.GetName().Version;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.ProductLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ProductLabel
            // 
            this.ProductLabel.AutoSize = true;
            this.ProductLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.ProductLabel.Location = new System.Drawing.Point(12, 12);
            this.ProductLabel.Name = "ProductLabel";
            this.ProductLabel.TabIndex = 0;
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(12, 42);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.TabIndex = 1;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(137, 70);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // About
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(224, 105);
            this.Controls.Add(this.ProductLabel);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
