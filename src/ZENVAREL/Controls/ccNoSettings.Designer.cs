namespace ZENVAREL.Controls
{
    partial class ccNoSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblNoSettings = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblNoSettings
            // 
            this.lblNoSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNoSettings.Name = "lblNoSettings";
            this.lblNoSettings.TabIndex = 0;
            this.lblNoSettings.Text = "There are no report settings for this visualizer.";
            this.lblNoSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ccNoSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNoSettings);
            this.Name = "ccNoSettings";
            this.Size = new System.Drawing.Size(300, 150);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblNoSettings;
    }
}
