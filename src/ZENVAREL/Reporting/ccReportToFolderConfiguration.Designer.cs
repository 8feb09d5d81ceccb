namespace ZENVAREL.Reporting
{
    partial class ccReportToFolderConfiguration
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ZENVAREL.Storage.ParameterizedPath parameterizedPath1 = new ZENVAREL.Storage.ParameterizedPath();
            this.ccSchedule = new ZENVAREL.Controls.ccSchedule();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.gbSchedule = new System.Windows.Forms.GroupBox();
            this.gbFolder = new System.Windows.Forms.GroupBox();
            this.ccEditParameterizedPath1 = new ZENVAREL.Dialog.ccEditParameterizedPath();
            this.gbSchedule.SuspendLayout();
            this.gbFolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // ccSchedule
            // 
            this.ccSchedule.Location = new System.Drawing.Point(111, 15);
            this.ccSchedule.Name = "ccSchedule";
            this.ccSchedule.Schedule = System.TimeSpan.Parse("01:00:00");
            this.ccSchedule.Size = new System.Drawing.Size(309, 27);
            this.ccSchedule.TabIndex = 1;
            this.ccSchedule.ScheduleChanged += new System.EventHandler<ZENVAREL.Controls.ScheduleEventArgs>(this.ccSchedule_ScheduleChanged);
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.Location = new System.Drawing.Point(15, 19);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(93, 17);
            this.chkEnable.TabIndex = 0;
            this.chkEnable.Text = "Update every:";
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // gbSchedule
            // 
            this.gbSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.gbSchedule.Controls.Add(this.ccSchedule);
            this.gbSchedule.Controls.Add(this.chkEnable);
            this.gbSchedule.Location = new System.Drawing.Point(0, 159);
            this.gbSchedule.Name = "gbSchedule";
            this.gbSchedule.Size = new System.Drawing.Size(450, 51);
            this.gbSchedule.TabIndex = 1;
            this.gbSchedule.TabStop = false;
            this.gbSchedule.Text = "Schedule";
            // 
            // gbFolder
            // 
            this.gbFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.gbFolder.Controls.Add(this.ccEditParameterizedPath1);
            this.gbFolder.Location = new System.Drawing.Point(0, 0);
            this.gbFolder.Name = "gbFolder";
            this.gbFolder.Size = new System.Drawing.Size(450, 152);
            this.gbFolder.TabIndex = 0;
            this.gbFolder.TabStop = false;
            this.gbFolder.Text = "Folder";
            // 
            // ccEditParameterizedPath1
            // 
            this.ccEditParameterizedPath1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ccEditParameterizedPath1.HideFilePath = true;
            this.ccEditParameterizedPath1.HideSequentialNumberTag = false;
            this.ccEditParameterizedPath1.Location = new System.Drawing.Point(6, 19);
            this.ccEditParameterizedPath1.Name = "ccEditParameterizedPath1";
            parameterizedPath1.BaseFolder = ZENVAREL.Storage.ParameterizedPath.SpecialFolder.MyDocuments;
            parameterizedPath1.FilenamePattern = "Log.txt";
            parameterizedPath1.FolderPattern = "";
            parameterizedPath1.NextSequentialNumber = 1;
            this.ccEditParameterizedPath1.Path = parameterizedPath1;
            this.ccEditParameterizedPath1.Size = new System.Drawing.Size(438, 127);
            this.ccEditParameterizedPath1.TabIndex = 9;
            this.ccEditParameterizedPath1.PathChanged += new System.EventHandler<ZENVAREL.Dialog.ParameterizedPathChangedEventArgs>(this.ccEditParameterizedPath1_PathChanged);
            // 
            // ccReportToFolderConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbFolder);
            this.Controls.Add(this.gbSchedule);
            this.MinimumSize = new System.Drawing.Size(450, 145);
            this.Name = "ccReportToFolderConfiguration";
            this.Size = new System.Drawing.Size(450, 286);
            this.gbSchedule.ResumeLayout(false);
            this.gbSchedule.PerformLayout();
            this.gbFolder.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ZENVAREL.Controls.ccSchedule ccSchedule;
        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.GroupBox gbSchedule;
        private System.Windows.Forms.GroupBox gbFolder;
        private ZENVAREL.Dialog.ccEditParameterizedPath ccEditParameterizedPath1;
    }
}
