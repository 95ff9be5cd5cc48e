namespace TaldaRia
{
    partial class PlotForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.accelerationPlot = new ScottPlot.FormsPlot();
            this.peakgVcPlot = new ScottPlot.FormsPlot();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // accelerationPlot
            // 
            this.accelerationPlot.Configuration.DoubleClickBenchmark = false;
            this.accelerationPlot.Location = new System.Drawing.Point(0, 27);
            this.accelerationPlot.MinimumSize = new System.Drawing.Size(300, 300);
            this.accelerationPlot.Name = "accelerationPlot";
            this.accelerationPlot.Size = new System.Drawing.Size(420, 373);
            this.accelerationPlot.TabIndex = 0;
            // 
            // peakgVcPlot
            // 
            this.peakgVcPlot.Configuration.DoubleClickBenchmark = false;
            this.peakgVcPlot.Location = new System.Drawing.Point(426, 27);
            this.peakgVcPlot.MinimumSize = new System.Drawing.Size(300, 300);
            this.peakgVcPlot.Name = "peakgVcPlot";
            this.peakgVcPlot.Size = new System.Drawing.Size(420, 373);
            this.peakgVcPlot.TabIndex = 1;
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.Window;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(847, 24);
            this.menuStrip.TabIndex = 2;
            this.menuStrip.Text = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveAsToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.openToolStripMenuItem.Text = "Open File...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.saveAsToolStripMenuItem.Text = "Export To Excel...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "txt";
            this.openFileDialog.Filter = "txt files (*.txt)|*.txt";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xlsx";
            this.saveFileDialog.Filter = "Excel files|*.xlsx";
            // 
            // accelerationPlot
            // 
            this.accelerationPlot.Location = new System.Drawing.Point(0, 27);
            this.accelerationPlot.Name = "accelerationPlot";
            this.accelerationPlot.Size = new System.Drawing.Size(420, 374);
            this.accelerationPlot.TabIndex = 3;
            // 
            // peakgVcPlot
            // 
            this.peakgVcPlot.Location = new System.Drawing.Point(426, 27);
            this.peakgVcPlot.Name = "peakgVcPlot";
            this.peakgVcPlot.Size = new System.Drawing.Size(421, 374);
            this.peakgVcPlot.TabIndex = 4;
            // 
            // PlotForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(847, 400);
            this.Controls.Add(this.peakgVcPlot);
            this.Controls.Add(this.accelerationPlot);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(863, 439);
            this.Name = "PlotForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Plot";
            this.Load += new System.EventHandler(this.PlotForm_Load);
            this.Resize += new System.EventHandler(this.PlotForm_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        public ushort[] impactIndex;
        public double[] acceleration;
        public double[] timestamp;
        public double[] peakg;
        public double[] vc;
        private System.Collections.Generic.List<double> dates = new System.Collections.Generic.List<double>();
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private ScottPlot.FormsPlot accelerationPlot;
        private ScottPlot.FormsPlot peakgVcPlot;
        static readonly System.DateTime oaEpoch = new System.DateTime(1899, 12, 30, 0, 0, 0, System.DateTimeKind.Utc);
        static readonly System.DateTime unixStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        static readonly System.TimeSpan timeOffset = unixStart - oaEpoch;
    }
}
