namespace ZENVAREL.Controls
{
    partial class frmEditBaseFolder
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ccPath = new ZENVAREL.Dialog.ccEditParameterizedPath();
            this.gbCommands = new System.Windows.Forms.GroupBox();
            this.chkAllowControlLogging = new System.Windows.Forms.CheckBox();
            this.chkAllowSetFilename = new System.Windows.Forms.CheckBox();
            this.bttnOK = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.gbCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // ccPath
            // 
            this.ccPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ccPath.HideSequentialNumberTag = true;
            this.ccPath.Location = new System.Drawing.Point(12, 12);
            this.ccPath.Name = "ccPath";
            this.ccPath.Size = new System.Drawing.Size(440, 110);
            this.ccPath.TabIndex = 0;
            // 
            // gbCommands
            // 
            this.gbCommands.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCommands.Controls.Add(this.chkAllowControlLogging);
            this.gbCommands.Controls.Add(this.chkAllowSetFilename);
            this.gbCommands.Location = new System.Drawing.Point(12, 128);
            this.gbCommands.Name = "gbCommands";
            this.gbCommands.Size = new System.Drawing.Size(440, 68);
            this.gbCommands.TabIndex = 1;
            this.gbCommands.TabStop = false;
            this.gbCommands.Text = "Serial commands";
            this.gbCommands.Visible = false;
            // 
            // chkAllowControlLogging
            // 
            this.chkAllowControlLogging.AutoSize = true;
            this.chkAllowControlLogging.Location = new System.Drawing.Point(9, 19);
            this.chkAllowControlLogging.Name = "chkAllowControlLogging";
            this.chkAllowControlLogging.Size = new System.Drawing.Size(240, 17);
            this.chkAllowControlLogging.TabIndex = 0;
            this.chkAllowControlLogging.Text = "Allow serial commands to control logging";
            this.chkAllowControlLogging.UseVisualStyleBackColor = true;
            // 
            // chkAllowSetFilename
            // 
            this.chkAllowSetFilename.AutoSize = true;
            this.chkAllowSetFilename.Location = new System.Drawing.Point(9, 42);
            this.chkAllowSetFilename.Name = "chkAllowSetFilename";
            this.chkAllowSetFilename.Size = new System.Drawing.Size(240, 17);
            this.chkAllowSetFilename.TabIndex = 1;
            this.chkAllowSetFilename.Text = "Allow serial commands to set the file name";
            this.chkAllowSetFilename.UseVisualStyleBackColor = true;
            // 
            // bttnOK
            // 
            this.bttnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttnOK.Location = new System.Drawing.Point(296, 128);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 23);
            this.bttnOK.TabIndex = 2;
            this.bttnOK.Text = "OK";
            this.bttnOK.UseVisualStyleBackColor = true;
            // 
            // bttnCancel
            // 
            this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnCancel.Location = new System.Drawing.Point(377, 128);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 3;
            this.bttnCancel.Text = "Cancel";
            this.bttnCancel.UseVisualStyleBackColor = true;
            // 
            // frmEditBaseFolder
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(464, 163);
            this.Controls.Add(this.ccPath);
            this.Controls.Add(this.gbCommands);
            this.Controls.Add(this.bttnOK);
            this.Controls.Add(this.bttnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditBaseFolder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log File";
            this.gbCommands.ResumeLayout(false);
            this.gbCommands.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private ZENVAREL.Dialog.ccEditParameterizedPath ccPath;
        private System.Windows.Forms.GroupBox gbCommands;
        private System.Windows.Forms.CheckBox chkAllowControlLogging;
        private System.Windows.Forms.CheckBox chkAllowSetFilename;
        private System.Windows.Forms.Button bttnOK;
        private System.Windows.Forms.Button bttnCancel;
    }
}
