namespace ZENVAREL.Reporting
{
    partial class frmReporting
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
            ZENVAREL.Reporting.ReportToFolderConfiguration reportToFolderConfiguration3 = new ZENVAREL.Reporting.ReportToFolderConfiguration();
            ZENVAREL.Storage.ParameterizedPath parameterizedPath3 = new ZENVAREL.Storage.ParameterizedPath();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReporting));
            this.tcContent = new System.Windows.Forms.TabControl();
            this.tpContent = new System.Windows.Forms.TabPage();
            this.pnlContentSettings = new System.Windows.Forms.Panel();
            this.lblCantReport = new System.Windows.Forms.Label();
            this.lvVisualizers = new System.Windows.Forms.ListView();
            this.tpDestination = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkEnableAudibleFeedback = new System.Windows.Forms.CheckBox();
            this.ccReportToFolderConfiguration = new ZENVAREL.Reporting.ccReportToFolderConfiguration();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bttnHelp = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.tcContent.SuspendLayout();
            this.tpContent.SuspendLayout();
            this.tpDestination.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcContent
            // 
            this.tcContent.Controls.Add(this.tpContent);
            this.tcContent.Controls.Add(this.tpDestination);
            this.tcContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcContent.Location = new System.Drawing.Point(0, 0);
            this.tcContent.Name = "tcContent";
            this.tcContent.SelectedIndex = 0;
            this.tcContent.Size = new System.Drawing.Size(508, 380);
            this.tcContent.TabIndex = 0;
            // 
            // tpContent
            // 
            this.tpContent.Controls.Add(this.pnlContentSettings);
            this.tpContent.Controls.Add(this.lblCantReport);
            this.tpContent.Controls.Add(this.lvVisualizers);
            this.tpContent.Location = new System.Drawing.Point(4, 22);
            this.tpContent.Name = "tpContent";
            this.tpContent.Padding = new System.Windows.Forms.Padding(3);
            this.tpContent.Size = new System.Drawing.Size(500, 354);
            this.tpContent.TabIndex = 0;
            this.tpContent.Text = "Content";
            this.tpContent.UseVisualStyleBackColor = true;
            // 
            // pnlContentSettings
            // 
            this.pnlContentSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContentSettings.Location = new System.Drawing.Point(163, 45);
            this.pnlContentSettings.Name = "pnlContentSettings";
            this.pnlContentSettings.Size = new System.Drawing.Size(334, 306);
            this.pnlContentSettings.TabIndex = 1;
            // 
            // lblCantReport
            // 
            this.lblCantReport.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCantReport.Location = new System.Drawing.Point(163, 3);
            this.lblCantReport.Name = "lblCantReport";
            this.lblCantReport.Size = new System.Drawing.Size(334, 42);
            this.lblCantReport.TabIndex = 0;
            this.lblCantReport.Text = "Select a single visualizer to configure report settings";
            this.lblCantReport.Visible = false;
            // 
            // lvVisualizers
            // 
            this.lvVisualizers.CheckBoxes = true;
            this.lvVisualizers.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvVisualizers.HideSelection = false;
            this.lvVisualizers.LabelWrap = false;
            this.lvVisualizers.Location = new System.Drawing.Point(3, 3);
            this.lvVisualizers.MultiSelect = false;
            this.lvVisualizers.Name = "lvVisualizers";
            this.lvVisualizers.Size = new System.Drawing.Size(160, 348);
            this.lvVisualizers.TabIndex = 0;
            this.lvVisualizers.UseCompatibleStateImageBehavior = false;
            this.lvVisualizers.View = System.Windows.Forms.View.List;
            this.lvVisualizers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvVisualizers_ItemCheck);
            this.lvVisualizers.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvVisualizers_ItemChecked);
            this.lvVisualizers.SelectedIndexChanged += new System.EventHandler(this.lvVisualizers_SelectedIndexChanged);
            // 
            // tpDestination
            // 
            this.tpDestination.Controls.Add(this.groupBox1);
            this.tpDestination.Controls.Add(this.ccReportToFolderConfiguration);
            this.tpDestination.Location = new System.Drawing.Point(4, 22);
            this.tpDestination.Name = "tpDestination";
            this.tpDestination.Padding = new System.Windows.Forms.Padding(3);
            this.tpDestination.Size = new System.Drawing.Size(500, 354);
            this.tpDestination.TabIndex = 1;
            this.tpDestination.Text = "Destination";
            this.tpDestination.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.chkEnableAudibleFeedback);
            this.groupBox1.Location = new System.Drawing.Point(3, 227);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(489, 71);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Feedback";
            // 
            // chkEnableAudibleFeedback
            // 
            this.chkEnableAudibleFeedback.AutoSize = true;
            this.chkEnableAudibleFeedback.Location = new System.Drawing.Point(6, 29);
            this.chkEnableAudibleFeedback.Name = "chkEnableAudibleFeedback";
            this.chkEnableAudibleFeedback.Size = new System.Drawing.Size(254, 17);
            this.chkEnableAudibleFeedback.TabIndex = 0;
            this.chkEnableAudibleFeedback.Text = "Enable audible feedback when a report is saved";
            this.chkEnableAudibleFeedback.UseVisualStyleBackColor = true;
            this.chkEnableAudibleFeedback.CheckedChanged += new System.EventHandler(this.chkEnableAudibleFeedback_CheckedChanged);
            // 
            // ccReportToFolderConfiguration
            // 
            this.ccReportToFolderConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ccReportToFolderConfiguration.Location = new System.Drawing.Point(3, 6);
            this.ccReportToFolderConfiguration.MinimumSize = new System.Drawing.Size(450, 145);
            this.ccReportToFolderConfiguration.Name = "ccReportToFolderConfiguration";
            this.ccReportToFolderConfiguration.ProjectFile = null;
            parameterizedPath3.BaseFolder = ZENVAREL.Storage.ParameterizedPath.SpecialFolder.Desktop;
            parameterizedPath3.FilenamePattern = "";
            parameterizedPath3.FolderPattern = "Report [date] [time]";
            parameterizedPath3.NextSequentialNumber = 1;
            reportToFolderConfiguration3.Destination = parameterizedPath3;
            reportToFolderConfiguration3.Enable = true;
            reportToFolderConfiguration3.NextReportNumber = 1;
            reportToFolderConfiguration3.Schedule = System.TimeSpan.Parse("01:00:00");
            this.ccReportToFolderConfiguration.Settings = reportToFolderConfiguration3;
            this.ccReportToFolderConfiguration.ShowSchedule = true;
            this.ccReportToFolderConfiguration.Size = new System.Drawing.Size(489, 215);
            this.ccReportToFolderConfiguration.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bttnHelp);
            this.panel1.Controls.Add(this.bttnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 380);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(508, 47);
            this.panel1.TabIndex = 0;
            // 
            // bttnHelp
            // 
            this.bttnHelp.Location = new System.Drawing.Point(12, 12);
            this.bttnHelp.Name = "bttnHelp";
            this.bttnHelp.Size = new System.Drawing.Size(75, 23);
            this.bttnHelp.TabIndex = 1;
            this.bttnHelp.Text = "Help";
            this.bttnHelp.UseVisualStyleBackColor = true;
            this.bttnHelp.Click += new System.EventHandler(this.bttnHelp_Click);
            // 
            // bttnCancel
            // 
            this.bttnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnCancel.Location = new System.Drawing.Point(421, 12);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 0;
            this.bttnCancel.Text = "Close";
            this.bttnCancel.UseVisualStyleBackColor = true;
            this.bttnCancel.Click += new System.EventHandler(this.bttnCancel_Click);
            // 
            // frmReporting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 427);
            this.Controls.Add(this.tcContent);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(520, 465);
            this.Name = "frmReporting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reporting";
            this.tcContent.ResumeLayout(false);
            this.tpContent.ResumeLayout(false);
            this.tpDestination.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tcContent;
        private System.Windows.Forms.TabPage tpContent;
        private System.Windows.Forms.TabPage tpDestination;
        private System.Windows.Forms.Panel pnlContentSettings;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button bttnCancel;
        private System.Windows.Forms.ListView lvVisualizers;
        private System.Windows.Forms.Label lblCantReport;
        private ZENVAREL.Reporting.ccReportToFolderConfiguration ccReportToFolderConfiguration;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkEnableAudibleFeedback;
        private System.Windows.Forms.Button bttnHelp;
    }
}
