namespace InterfacePanelCore
{
    partial class frmMain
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
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConnection = new System.Windows.Forms.ToolStripMenuItem();
            this.cbPort = new System.Windows.Forms.ToolStripComboBox();
            this.cbBaud = new System.Windows.Forms.ToolStripComboBox();
            this.mnuConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVisualizers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddVisualizer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCloseVisualizer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReporting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfigureReporting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerateReport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScheduledReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAudioClips = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSpeechSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tcVisualizers = new System.Windows.Forms.TabControl();
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.lblConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.msMain.SuspendLayout();
            this.ssMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile, this.mnuConnection, this.mnuVisualizers, this.mnuReporting, this.mnuTools});
            this.msMain.Name = "msMain";
            this.msMain.TabIndex = 0;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuOpen,
            this.mnuSave,
            this.mnuSaveAs,
            this.toolStripSeparator1,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Text = "&New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Text = "&Open...";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Text = "&Save";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Text = "Save &As...";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuConnection
            // 
            this.mnuConnection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cbPort,
            this.cbBaud,
            this.mnuConnect,
            this.mnuDisconnect});
            this.mnuConnection.Name = "mnuConnection";
            this.mnuConnection.Text = "&Connection";
            // 
            // cbPort
            // 
            this.cbPort.Name = "cbPort";
            this.cbPort.ToolTipText = "Port name, e.g. /dev/ttyUSB0 or /tmp/zenvarel-port";
            this.cbPort.Size = new System.Drawing.Size(180, 23);
            // 
            // cbBaud
            // 
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Items.AddRange(new object[] {
            "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200"});
            this.cbBaud.ToolTipText = "Baud rate";
            this.cbBaud.Size = new System.Drawing.Size(180, 23);
            // 
            // mnuConnect
            // 
            this.mnuConnect.Name = "mnuConnect";
            this.mnuConnect.Text = "Connect";
            this.mnuConnect.Click += new System.EventHandler(this.mnuConnect_Click);
            // 
            // mnuDisconnect
            // 
            this.mnuDisconnect.Name = "mnuDisconnect";
            this.mnuDisconnect.Text = "Disconnect";
            this.mnuDisconnect.Click += new System.EventHandler(this.mnuDisconnect_Click);
            // 
            // mnuVisualizers
            // 
            this.mnuVisualizers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddVisualizer,
            this.mnuCloseVisualizer});
            this.mnuVisualizers.Name = "mnuVisualizers";
            this.mnuVisualizers.Text = "&Visualizers";
            // 
            // mnuAddVisualizer
            // 
            this.mnuAddVisualizer.Name = "mnuAddVisualizer";
            this.mnuAddVisualizer.Text = "&Add";
            // 
            // mnuCloseVisualizer
            // 
            this.mnuCloseVisualizer.Name = "mnuCloseVisualizer";
            this.mnuCloseVisualizer.Text = "&Close current";
            this.mnuCloseVisualizer.Click += new System.EventHandler(this.mnuCloseVisualizer_Click);
            // 
            // mnuReporting
            // 
            this.mnuReporting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConfigureReporting,
            this.mnuGenerateReport,
            this.mnuScheduledReports});
            this.mnuReporting.Name = "mnuReporting";
            this.mnuReporting.Text = "&Reporting";
            // 
            // mnuConfigureReporting
            // 
            this.mnuConfigureReporting.Name = "mnuConfigureReporting";
            this.mnuConfigureReporting.Text = "&Configure...";
            this.mnuConfigureReporting.Click += new System.EventHandler(this.mnuConfigureReporting_Click);
            // 
            // mnuGenerateReport
            // 
            this.mnuGenerateReport.Name = "mnuGenerateReport";
            this.mnuGenerateReport.Text = "&Generate report now";
            this.mnuGenerateReport.Click += new System.EventHandler(this.mnuGenerateReport_Click);
            // 
            // mnuScheduledReports
            // 
            this.mnuScheduledReports.Name = "mnuScheduledReports";
            this.mnuScheduledReports.Text = "Generate &scheduled reports";
            this.mnuScheduledReports.Click += new System.EventHandler(this.mnuScheduledReports_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAudioClips,
            this.mnuSpeechSettings});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Text = "&Tools";
            // 
            // mnuAudioClips
            // 
            this.mnuAudioClips.Name = "mnuAudioClips";
            this.mnuAudioClips.Text = "&Audio clips...";
            this.mnuAudioClips.Click += new System.EventHandler(this.mnuAudioClips_Click);
            // 
            // mnuSpeechSettings
            // 
            this.mnuSpeechSettings.Name = "mnuSpeechSettings";
            this.mnuSpeechSettings.Text = "&Speech settings...";
            this.mnuSpeechSettings.Click += new System.EventHandler(this.mnuSpeechSettings_Click);
            // 
            // tcVisualizers
            // 
            this.tcVisualizers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcVisualizers.Name = "tcVisualizers";
            this.tcVisualizers.TabIndex = 1;
            // 
            // ssMain
            // 
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblConnection,
            this.lblStatus});
            this.ssMain.Name = "ssMain";
            this.ssMain.TabIndex = 2;
            // 
            // lblConnection
            // 
            this.lblConnection.Name = "lblConnection";
            this.lblConnection.Text = "Not connected";
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.DarkRed;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Spring = true;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tcVisualizers);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "frmMain";
            this.Text = "ZENVAREL";
            this.Deactivate += new System.EventHandler(this.frmMain_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuConnection;
        private System.Windows.Forms.ToolStripComboBox cbPort;
        private System.Windows.Forms.ToolStripComboBox cbBaud;
        private System.Windows.Forms.ToolStripMenuItem mnuConnect;
        private System.Windows.Forms.ToolStripMenuItem mnuDisconnect;
        private System.Windows.Forms.ToolStripMenuItem mnuVisualizers;
        private System.Windows.Forms.ToolStripMenuItem mnuAddVisualizer;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseVisualizer;
        private System.Windows.Forms.ToolStripMenuItem mnuReporting;
        private System.Windows.Forms.ToolStripMenuItem mnuConfigureReporting;
        private System.Windows.Forms.ToolStripMenuItem mnuGenerateReport;
        private System.Windows.Forms.ToolStripMenuItem mnuScheduledReports;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuAudioClips;
        private System.Windows.Forms.ToolStripMenuItem mnuSpeechSettings;
        private System.Windows.Forms.TabControl tcVisualizers;
        private System.Windows.Forms.StatusStrip ssMain;
        private System.Windows.Forms.ToolStripStatusLabel lblConnection;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
    }
}
