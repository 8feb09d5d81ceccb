namespace ZENVAREL.Controls
{
    partial class ccFilePattern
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
            this.components = new System.ComponentModel.Container();
            this.txtPattern = new System.Windows.Forms.TextBox();
            this.bttnPatterns = new System.Windows.Forms.Button();
            this.mnuPatterns = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // txtPattern
            // 
            this.txtPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPattern.Location = new System.Drawing.Point(3, 3);
            this.txtPattern.Name = "txtPattern";
            this.txtPattern.Size = new System.Drawing.Size(263, 20);
            this.txtPattern.TabIndex = 0;
            this.txtPattern.TextChanged += new System.EventHandler(this.txtPattern_TextChanged);
            // 
            // bttnPatterns
            // 
            this.bttnPatterns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnPatterns.Location = new System.Drawing.Point(270, 2);
            this.bttnPatterns.Name = "bttnPatterns";
            this.bttnPatterns.Size = new System.Drawing.Size(31, 22);
            this.bttnPatterns.TabIndex = 1;
            this.bttnPatterns.Text = "▼";
            this.bttnPatterns.UseVisualStyleBackColor = true;
            this.bttnPatterns.Click += new System.EventHandler(this.bttnPatterns_Click);
            // 
            // mnuPatterns
            // 
            this.mnuPatterns.Name = "mnuPatterns";
            // 
            // ccFilePattern
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtPattern);
            this.Controls.Add(this.bttnPatterns);
            this.Name = "ccFilePattern";
            this.Size = new System.Drawing.Size(304, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtPattern;
        private System.Windows.Forms.Button bttnPatterns;
        private System.Windows.Forms.ContextMenuStrip mnuPatterns;
    }
}
