namespace ZENVAREL.Visualizers
{
  partial class ccLogToFileBase
  {
    private System.ComponentModel.IContainer components;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tsMenu = new System.Windows.Forms.ToolStrip();
      this.ccSourceSelector = new ZENVAREL.SerialEngine.UI.ccSourceSelector();
      this.ccChannelSelector = new ZENVAREL.Protocols.UI.ccMultiChannelSelector();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbInsertTimestamp = new ZENVAREL.Controls.ToolStripCheckedSplitButton();
      this.tsbIncludeDate = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbIncludeTime = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbClear = new System.Windows.Forms.ToolStripButton();
      this.tsbEnableLog = new ZENVAREL.Controls.ToolStripCheckedSplitButton();
      this.mnuEnableLogging = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuAutoStartLogging = new System.Windows.Forms.ToolStripMenuItem();
      this.timerWriting = new System.Windows.Forms.Timer(this.components);
      this.label1 = new System.Windows.Forms.Label();
      this.txtLogFilePath = new System.Windows.Forms.TextBox();
      this.bttnConfigureLogPath = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.bttnBrowseLogFile = new System.Windows.Forms.Button();
      this.bttnCopyLogPath = new System.Windows.Forms.Button();
      this.ccToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.resolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbTimeResolutionMinutes = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbTimeResolutionSeconds = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbTimeResolution100ms = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbTimeResolution10ms = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbTimeResolution1ms = new System.Windows.Forms.ToolStripMenuItem();
      this.tsMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // tsMenu
      // 
      this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ccSourceSelector,
            this.ccChannelSelector,
            this.toolStripSeparator1,
            this.tsbInsertTimestamp,
            this.tsbClear,
            this.tsbEnableLog});
      this.tsMenu.Location = new System.Drawing.Point(0, 0);
      this.tsMenu.Name = "tsMenu";
      this.tsMenu.Size = new System.Drawing.Size(384, 25);
      this.tsMenu.TabIndex = 5;
      this.tsMenu.Text = "toolStrip1";
      // 
      // ccSourceSelector
      // 
      this.ccSourceSelector.AllowSelection = true;
      this.ccSourceSelector.Enabled = false;
      this.ccSourceSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ccSourceSelector.Name = "tsbSources";
      this.ccSourceSelector.Size = new System.Drawing.Size(120, 22);
      this.ccSourceSelector.Tag = -1;
      this.ccSourceSelector.ToolTipText = "Source of data for this visualizer";
      // 
      // ccChannelSelector
      // 
      this.ccChannelSelector.ActiveChannelTracker = null;
      this.ccChannelSelector.AllowChannelSelection = true;
      this.ccChannelSelector.Enabled = false;
      this.ccChannelSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.ccChannelSelector.Name = "ccChannelSelector";
      this.ccChannelSelector.Size = new System.Drawing.Size(100, 22);
      this.ccChannelSelector.Visible = false;
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // tsbInsertTimestamp
      // 
      this.tsbInsertTimestamp.Checked = false;
      this.tsbInsertTimestamp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbInsertTimestamp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbIncludeDate,
            this.tsbIncludeTime,
            this.resolutionToolStripMenuItem});
      this.tsbInsertTimestamp.Image = ZENVAREL.Properties.Resources.InsertTime;
      this.tsbInsertTimestamp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbInsertTimestamp.Name = "tsbInsertTimestamp";
      this.tsbInsertTimestamp.Size = new System.Drawing.Size(32, 22);
      this.tsbInsertTimestamp.Text = "Insert time stamp at the start of each line";
      this.tsbInsertTimestamp.ButtonClick += new System.EventHandler(this.tsbInsertTimestamp_ButtonClick);
      // 
      // tsbIncludeDate
      // 
      this.tsbIncludeDate.Name = "tsbIncludeDate";
      this.tsbIncludeDate.Size = new System.Drawing.Size(180, 22);
      this.tsbIncludeDate.Text = "Include date";
      this.tsbIncludeDate.ToolTipText = "Include date in timestamp";
      this.tsbIncludeDate.Click += new System.EventHandler(this.tsbIncludeDate_Click);
      // 
      // tsbIncludeTime
      // 
      this.tsbIncludeTime.Name = "tsbIncludeTime";
      this.tsbIncludeTime.Size = new System.Drawing.Size(180, 22);
      this.tsbIncludeTime.Text = "Include time";
      this.tsbIncludeTime.Click += new System.EventHandler(this.tsbIncludeTime_Click);
      // 
      // tsbClear
      // 
      this.tsbClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbClear.Image = ZENVAREL.Properties.Resources.Clear;
      this.tsbClear.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbClear.Name = "tsbClear";
      this.tsbClear.Size = new System.Drawing.Size(23, 22);
      this.tsbClear.Text = "Clear";
      this.tsbClear.Click += new System.EventHandler(this.tsbClear_Click);
      // 
      // tsbEnableLog
      // 
      this.tsbEnableLog.Checked = false;
      this.tsbEnableLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbEnableLog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEnableLogging,
            this.mnuAutoStartLogging});
      this.tsbEnableLog.Image = ZENVAREL.Properties.Resources.WriteFile;
      this.tsbEnableLog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbEnableLog.Name = "tsbEnableLog";
      this.tsbEnableLog.Size = new System.Drawing.Size(32, 22);
      this.tsbEnableLog.Text = "Enable logging";
      this.tsbEnableLog.ToolTipText = "Enable logging to file";
      this.tsbEnableLog.ButtonClick += new System.EventHandler(this.tsbEnableLog_Click);
      this.tsbEnableLog.DropDownOpening += new System.EventHandler(this.tsbEnableLogging_DropDownOpening);
      // 
      // mnuEnableLogging
      // 
      this.mnuEnableLogging.Image = ZENVAREL.Properties.Resources.WriteFile;
      this.mnuEnableLogging.Name = "mnuEnableLogging";
      this.mnuEnableLogging.Size = new System.Drawing.Size(366, 22);
      this.mnuEnableLogging.Text = "Enable logging";
      this.mnuEnableLogging.Click += new System.EventHandler(this.tsbEnableLog_Click);
      // 
      // mnuAutoStartLogging
      // 
      this.mnuAutoStartLogging.Name = "mnuAutoStartLogging";
      this.mnuAutoStartLogging.Size = new System.Drawing.Size(366, 22);
      this.mnuAutoStartLogging.Text = "Start logging automatically when connection is opened";
      this.mnuAutoStartLogging.Click += new System.EventHandler(this.mnuAutoStartLogging_Click);
      // 
      // timerWriting
      // 
      this.timerWriting.Interval = 250;
      this.timerWriting.Tick += new System.EventHandler(this.timerWriting_Tick);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(3, 36);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(68, 13);
      this.label1.TabIndex = 6;
      this.label1.Text = "Log file path:";
      // 
      // txtLogFilePath
      // 
      this.txtLogFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtLogFilePath.Location = new System.Drawing.Point(77, 33);
      this.txtLogFilePath.Name = "txtLogFilePath";
      this.txtLogFilePath.ReadOnly = true;
      this.txtLogFilePath.Size = new System.Drawing.Size(214, 20);
      this.txtLogFilePath.TabIndex = 7;
      // 
      // bttnConfigureLogPath
      // 
      this.bttnConfigureLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.bttnConfigureLogPath.Image = ZENVAREL.Properties.Resources.SaveData;
      this.bttnConfigureLogPath.Location = new System.Drawing.Point(297, 31);
      this.bttnConfigureLogPath.Name = "bttnConfigureLogPath";
      this.bttnConfigureLogPath.Size = new System.Drawing.Size(24, 23);
      this.bttnConfigureLogPath.TabIndex = 8;
      this.ccToolTip.SetToolTip(this.bttnConfigureLogPath, "Select the folder where log files are saved");
      this.bttnConfigureLogPath.UseVisualStyleBackColor = true;
      this.bttnConfigureLogPath.Click += new System.EventHandler(this.bttnConfigureLogPath_Click);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(74, 56);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(146, 13);
      this.label2.TabIndex = 6;
      this.label2.Text = "(updated when logging starts)";
      // 
      // bttnBrowseLogFile
      // 
      this.bttnBrowseLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.bttnBrowseLogFile.Image = ZENVAREL.Properties.Resources.ExploreItem;
      this.bttnBrowseLogFile.Location = new System.Drawing.Point(327, 31);
      this.bttnBrowseLogFile.Name = "bttnBrowseLogFile";
      this.bttnBrowseLogFile.Size = new System.Drawing.Size(24, 23);
      this.bttnBrowseLogFile.TabIndex = 8;
      this.ccToolTip.SetToolTip(this.bttnBrowseLogFile, "Show the log file in Windows Explorer");
      this.bttnBrowseLogFile.UseVisualStyleBackColor = true;
      this.bttnBrowseLogFile.Click += new System.EventHandler(this.bttnBrowseLogFile_Click);
      // 
      // bttnCopyLogPath
      // 
      this.bttnCopyLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.bttnCopyLogPath.Image = ZENVAREL.Properties.Resources.Copy;
      this.bttnCopyLogPath.Location = new System.Drawing.Point(357, 31);
      this.bttnCopyLogPath.Name = "bttnCopyLogPath";
      this.bttnCopyLogPath.Size = new System.Drawing.Size(24, 23);
      this.bttnCopyLogPath.TabIndex = 8;
      this.ccToolTip.SetToolTip(this.bttnCopyLogPath, "Copy the log file path to the clipboard");
      this.bttnCopyLogPath.UseVisualStyleBackColor = true;
      this.bttnCopyLogPath.Click += new System.EventHandler(this.bttnCopyLogPath_Click);
      // 
      // resolutionToolStripMenuItem
      // 
      this.resolutionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbTimeResolutionMinutes,
            this.tsbTimeResolutionSeconds,
            this.tsbTimeResolution100ms,
            this.tsbTimeResolution10ms,
            this.tsbTimeResolution1ms});
      this.resolutionToolStripMenuItem.Name = "resolutionToolStripMenuItem";
      this.resolutionToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
      this.resolutionToolStripMenuItem.Text = "Resolution";
      // 
      // tsbTimeResolutionMinutes
      // 
      this.tsbTimeResolutionMinutes.Name = "tsbTimeResolutionMinutes";
      this.tsbTimeResolutionMinutes.Size = new System.Drawing.Size(180, 22);
      this.tsbTimeResolutionMinutes.Text = "Minutes";
      this.tsbTimeResolutionMinutes.Click += new System.EventHandler(this.tsbTimeResolutionMinutes_Click);
      // 
      // tsbTimeResolutionSeconds
      // 
      this.tsbTimeResolutionSeconds.Name = "tsbTimeResolutionSeconds";
      this.tsbTimeResolutionSeconds.Size = new System.Drawing.Size(180, 22);
      this.tsbTimeResolutionSeconds.Text = "Seconds";
      this.tsbTimeResolutionSeconds.Click += new System.EventHandler(this.tsbTimeResolutionSeconds_Click);
      // 
      // tsbTimeResolution100ms
      // 
      this.tsbTimeResolution100ms.Name = "tsbTimeResolution100ms";
      this.tsbTimeResolution100ms.Size = new System.Drawing.Size(180, 22);
      this.tsbTimeResolution100ms.Text = "100 ms";
      this.tsbTimeResolution100ms.Click += new System.EventHandler(this.tsbTimeResolution100ms_Click);
      // 
      // tsbTimeResolution10ms
      // 
      this.tsbTimeResolution10ms.Name = "tsbTimeResolution10ms";
      this.tsbTimeResolution10ms.Size = new System.Drawing.Size(180, 22);
      this.tsbTimeResolution10ms.Text = "10 ms";
      this.tsbTimeResolution10ms.Click += new System.EventHandler(this.tsbTimeResolution10ms_Click);
      // 
      // tsbTimeResolution1ms
      // 
      this.tsbTimeResolution1ms.Name = "tsbTimeResolution1ms";
      this.tsbTimeResolution1ms.Size = new System.Drawing.Size(180, 22);
      this.tsbTimeResolution1ms.Text = "1 ms";
      this.tsbTimeResolution1ms.Click += new System.EventHandler(this.tsbTimeResolution1ms_Click);
      // 
      // ccLogToFileBase
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.bttnCopyLogPath);
      this.Controls.Add(this.bttnBrowseLogFile);
      this.Controls.Add(this.bttnConfigureLogPath);
      this.Controls.Add(this.txtLogFilePath);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.tsMenu);
      this.Name = "ccLogToFileBase";
      this.Size = new System.Drawing.Size(384, 94);
      this.tsMenu.ResumeLayout(false);
      this.tsMenu.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    protected System.Windows.Forms.ToolStrip tsMenu;
    private ZENVAREL.SerialEngine.UI.ccSourceSelector ccSourceSelector;
    private ZENVAREL.Controls.ToolStripCheckedSplitButton tsbInsertTimestamp;
    private System.Windows.Forms.ToolStripMenuItem tsbIncludeDate;
    private System.Windows.Forms.ToolStripMenuItem tsbIncludeTime;
    private System.Windows.Forms.ToolStripButton tsbClear;
    private System.Windows.Forms.Timer timerWriting;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    protected ZENVAREL.Protocols.UI.ccMultiChannelSelector ccChannelSelector;
    private ZENVAREL.Controls.ToolStripCheckedSplitButton tsbEnableLog;
    private System.Windows.Forms.ToolStripMenuItem mnuEnableLogging;
    private System.Windows.Forms.ToolStripMenuItem mnuAutoStartLogging;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtLogFilePath;
    private System.Windows.Forms.Button bttnConfigureLogPath;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button bttnBrowseLogFile;
    private System.Windows.Forms.Button bttnCopyLogPath;
    private System.Windows.Forms.ToolTip ccToolTip;
    private System.Windows.Forms.ToolStripMenuItem resolutionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem tsbTimeResolutionMinutes;
    private System.Windows.Forms.ToolStripMenuItem tsbTimeResolutionSeconds;
    private System.Windows.Forms.ToolStripMenuItem tsbTimeResolution100ms;
    private System.Windows.Forms.ToolStripMenuItem tsbTimeResolution10ms;
    private System.Windows.Forms.ToolStripMenuItem tsbTimeResolution1ms;
  }
}
