namespace ZENVAREL.Dialog
{
    partial class ccEditParameterizedPath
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
            this.lblBaseFolder = new System.Windows.Forms.Label();
            this.cbBaseFolder = new System.Windows.Forms.ComboBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.cfpFolder = new ZENVAREL.Controls.ccFilePattern();
            this.lblFileName = new System.Windows.Forms.Label();
            this.cfpFileName = new ZENVAREL.Controls.ccFilePattern();
            this.lblPreview = new System.Windows.Forms.Label();
            this.txtPreview = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblBaseFolder
            // 
            this.lblBaseFolder.AutoSize = true;
            this.lblBaseFolder.Location = new System.Drawing.Point(3, 6);
            this.lblBaseFolder.Name = "lblBaseFolder";
            this.lblBaseFolder.Size = new System.Drawing.Size(65, 13);
            this.lblBaseFolder.TabIndex = 0;
            this.lblBaseFolder.Text = "Base folder:";
            // 
            // cbBaseFolder
            // 
            this.cbBaseFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaseFolder.Items.AddRange(new object[] { "Desktop", "My Documents", "Project folder", "None (absolute folder)" });
            this.cbBaseFolder.Location = new System.Drawing.Point(75, 3);
            this.cbBaseFolder.Name = "cbBaseFolder";
            this.cbBaseFolder.Size = new System.Drawing.Size(200, 21);
            this.cbBaseFolder.TabIndex = 1;
            this.cbBaseFolder.SelectedIndexChanged += new System.EventHandler(this.Path_Changed);
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(3, 33);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(39, 13);
            this.lblFolder.TabIndex = 2;
            this.lblFolder.Text = "Folder:";
            // 
            // cfpFolder
            // 
            this.cfpFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cfpFolder.Location = new System.Drawing.Point(72, 27);
            this.cfpFolder.Name = "cfpFolder";
            this.cfpFolder.Size = new System.Drawing.Size(366, 27);
            this.cfpFolder.TabIndex = 3;
            this.cfpFolder.FileNamePatternChanged += new System.EventHandler(this.Path_Changed);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(3, 60);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(55, 13);
            this.lblFileName.TabIndex = 4;
            this.lblFileName.Text = "File name:";
            // 
            // cfpFileName
            // 
            this.cfpFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cfpFileName.Location = new System.Drawing.Point(72, 54);
            this.cfpFileName.Name = "cfpFileName";
            this.cfpFileName.Size = new System.Drawing.Size(366, 27);
            this.cfpFileName.TabIndex = 5;
            this.cfpFileName.FileNamePatternChanged += new System.EventHandler(this.Path_Changed);
            // 
            // lblPreview
            // 
            this.lblPreview.AutoSize = true;
            this.lblPreview.Location = new System.Drawing.Point(3, 87);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(48, 13);
            this.lblPreview.TabIndex = 6;
            this.lblPreview.Text = "Preview:";
            // 
            // txtPreview
            // 
            this.txtPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPreview.Location = new System.Drawing.Point(75, 84);
            this.txtPreview.Name = "txtPreview";
            this.txtPreview.ReadOnly = true;
            this.txtPreview.Size = new System.Drawing.Size(360, 20);
            this.txtPreview.TabIndex = 7;
            // 
            // ccEditParameterizedPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblBaseFolder);
            this.Controls.Add(this.cbBaseFolder);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.cfpFolder);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.cfpFileName);
            this.Controls.Add(this.lblPreview);
            this.Controls.Add(this.txtPreview);
            this.Name = "ccEditParameterizedPath";
            this.Size = new System.Drawing.Size(438, 110);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblBaseFolder;
        private System.Windows.Forms.ComboBox cbBaseFolder;
        private System.Windows.Forms.Label lblFolder;
        private ZENVAREL.Controls.ccFilePattern cfpFolder;
        private System.Windows.Forms.Label lblFileName;
        private ZENVAREL.Controls.ccFilePattern cfpFileName;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.TextBox txtPreview;
    }
}
