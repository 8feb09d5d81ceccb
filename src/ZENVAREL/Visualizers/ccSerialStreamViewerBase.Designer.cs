namespace ZENVAREL.Visualizers
{
    partial class ccSerialStreamViewerBase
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
            this.components = new System.ComponentModel.Container();
            this.cbSend = new System.Windows.Forms.ComboBox();
            this.ctxMessages = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctxMsgsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxMsgsClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.ctxAutoComplete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.ccSourceSelector = new ZENVAREL.SerialEngine.UI.ccSourceSelector();
            this.ccChannelSelector = new ZENVAREL.Protocols.UI.ccMultiChannelSelector();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCopy = new System.Windows.Forms.ToolStripSplitButton();
            this.mnuCopySelection = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectionSent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectionReceived = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectionWithTimestamps = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAllSent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAllReceived = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAllWithTimestamps = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSaveData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAutoScroll = new System.Windows.Forms.ToolStripButton();
            this.tsbWordWrap = new System.Windows.Forms.ToolStripButton();
            this.tsbShowEOLMarkers = new System.Windows.Forms.ToolStripButton();
            this.tsbShowLineDate = new System.Windows.Forms.ToolStripButton();
            this.tsbShowLineTime = new ZENVAREL.Controls.ToolStripCheckedSplitButton();
            this.resolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTimeResolutionMinutes = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTimeResolutionSeconds = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTimeResolution100ms = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTimeResolution10ms = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTimeResolution1ms = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClear = new System.Windows.Forms.ToolStripButton();
            this.tsbSpeechMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbSpeakMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbStopSpeaking = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.sfnContent = new System.Windows.Forms.SaveFileDialog();
            this.ttGenerator = new System.Windows.Forms.ToolTip(this.components);
            this.txtData = new ZENVAREL.Controls.StreamViewer();
            this.sbtnSend = new ZENVAREL.Controls.SplitButton();
            this.ctxSendOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuClearOnSend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAddCarriageReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAddNewLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditSendHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearSendHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAutoCompleteSendMessages = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpSend = new System.Windows.Forms.TableLayoutPanel();
            this.ctxMessages.SuspendLayout();
            this.tsMenu.SuspendLayout();
            this.ctxSendOptions.SuspendLayout();
            this.tlpSend.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbSend
            // 
            this.cbSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSend.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbSend.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbSend.ContextMenuStrip = this.ctxMessages;
            this.cbSend.Location = new System.Drawing.Point(3, 3);
            this.cbSend.Name = "cbSend";
            this.cbSend.Size = new System.Drawing.Size(512, 21);
            this.cbSend.TabIndex = 0;
            this.cbSend.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbSend_KeyDown);
            // 
            // ctxMessages
            // 
            this.ctxMessages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxMsgsEdit,
            this.ctxMsgsClear,
            this.toolStripMenuItem4,
            this.ctxAutoComplete});
            this.ctxMessages.Name = "ctxMessages";
            this.ctxMessages.Size = new System.Drawing.Size(156, 76);
            this.ctxMessages.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMessages_Opening);
            // 
            // ctxMsgsEdit
            // 
            this.ctxMsgsEdit.Name = "ctxMsgsEdit";
            this.ctxMsgsEdit.Size = new System.Drawing.Size(155, 22);
            this.ctxMsgsEdit.Text = "Edit...";
            this.ctxMsgsEdit.Click += new System.EventHandler(this.ctxMsgsEdit_Click);
            // 
            // ctxMsgsClear
            // 
            this.ctxMsgsClear.Name = "ctxMsgsClear";
            this.ctxMsgsClear.Size = new System.Drawing.Size(155, 22);
            this.ctxMsgsClear.Text = "Clear";
            this.ctxMsgsClear.Click += new System.EventHandler(this.ctxMsgsClear_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(152, 6);
            // 
            // ctxAutoComplete
            // 
            this.ctxAutoComplete.Name = "ctxAutoComplete";
            this.ctxAutoComplete.Size = new System.Drawing.Size(155, 22);
            this.ctxAutoComplete.Text = "Auto-complete";
            this.ctxAutoComplete.Click += new System.EventHandler(this.ctxAutoComplete_Click);
            // 
            // tsMenu
            // 
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ccSourceSelector,
            this.ccChannelSelector,
            this.toolStripSeparator3,
            this.tsbCopy,
            this.tsbSaveData,
            this.toolStripSeparator1,
            this.tsbAutoScroll,
            this.tsbWordWrap,
            this.tsbShowEOLMarkers,
            this.tsbShowLineDate,
            this.tsbShowLineTime,
            this.toolStripSeparator2,
            this.tsbClear,
            this.tsbSpeechMenu});
            this.tsMenu.Location = new System.Drawing.Point(0, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(594, 25);
            this.tsMenu.TabIndex = 5;
            this.tsMenu.Text = "tsMain";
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopySelection,
            this.mnuCopySelectionSent,
            this.mnuCopySelectionReceived,
            this.mnuCopySelectionWithTimestamps,
            this.toolStripMenuItem2,
            this.mnuCopyAll,
            this.mnuCopyAllSent,
            this.mnuCopyAllReceived,
            this.mnuCopyAllWithTimestamps});
            this.tsbCopy.Image = global::ZENVAREL.Properties.Resources.Copy;
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(32, 22);
            this.tsbCopy.Text = "Copy Selection";
            this.tsbCopy.ButtonClick += new System.EventHandler(this.tsbCopy_ButtonClick);
            this.tsbCopy.DropDownOpening += new System.EventHandler(this.tsbCopy_DropDownOpening);
            // 
            // mnuCopySelection
            // 
            this.mnuCopySelection.Name = "mnuCopySelection";
            this.mnuCopySelection.Size = new System.Drawing.Size(259, 22);
            this.mnuCopySelection.Text = "Copy Selection";
            this.mnuCopySelection.Click += new System.EventHandler(this.mnuCopySelection_Click);
            // 
            // mnuCopySelectionSent
            // 
            this.mnuCopySelectionSent.Name = "mnuCopySelectionSent";
            this.mnuCopySelectionSent.Size = new System.Drawing.Size(259, 22);
            this.mnuCopySelectionSent.Text = "Copy Selection: Sent";
            this.mnuCopySelectionSent.Click += new System.EventHandler(this.mnuCopySelectionSent_Click);
            // 
            // mnuCopySelectionReceived
            // 
            this.mnuCopySelectionReceived.Name = "mnuCopySelectionReceived";
            this.mnuCopySelectionReceived.Size = new System.Drawing.Size(259, 22);
            this.mnuCopySelectionReceived.Text = "Copy Selection: Received";
            this.mnuCopySelectionReceived.Click += new System.EventHandler(this.mnuCopySelectionReceived_Click);
            // 
            // mnuCopySelectionWithTimestamps
            // 
            this.mnuCopySelectionWithTimestamps.Name = "mnuCopySelectionWithTimestamps";
            this.mnuCopySelectionWithTimestamps.Size = new System.Drawing.Size(259, 22);
            this.mnuCopySelectionWithTimestamps.Text = "Copy Selection with Time Stamps...";
            this.mnuCopySelectionWithTimestamps.Click += new System.EventHandler(this.mnuCopySelectionWithTimestamps_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(256, 6);
            // 
            // mnuCopyAll
            // 
            this.mnuCopyAll.Name = "mnuCopyAll";
            this.mnuCopyAll.Size = new System.Drawing.Size(259, 22);
            this.mnuCopyAll.Text = "Copy All";
            this.mnuCopyAll.Click += new System.EventHandler(this.mnuCopyAll_Click);
            // 
            // mnuCopyAllSent
            // 
            this.mnuCopyAllSent.Name = "mnuCopyAllSent";
            this.mnuCopyAllSent.Size = new System.Drawing.Size(259, 22);
            this.mnuCopyAllSent.Text = "Copy All: Sent";
            this.mnuCopyAllSent.Click += new System.EventHandler(this.mnuCopyAllSent_Click);
            // 
            // mnuCopyAllReceived
            // 
            this.mnuCopyAllReceived.Name = "mnuCopyAllReceived";
            this.mnuCopyAllReceived.Size = new System.Drawing.Size(259, 22);
            this.mnuCopyAllReceived.Text = "Copy All: Received";
            this.mnuCopyAllReceived.Click += new System.EventHandler(this.mnuCopyAllReceived_Click);
            // 
            // mnuCopyAllWithTimestamps
            // 
            this.mnuCopyAllWithTimestamps.Name = "mnuCopyAllWithTimestamps";
            this.mnuCopyAllWithTimestamps.Size = new System.Drawing.Size(259, 22);
            this.mnuCopyAllWithTimestamps.Text = "Copy All with Time Stamps...";
            this.mnuCopyAllWithTimestamps.Click += new System.EventHandler(this.mnuCopyAllWithTimestamps_Click);
            // 
            // tsbSaveData
            // 
            this.tsbSaveData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveData.Image = global::ZENVAREL.Properties.Resources.SaveData;
            this.tsbSaveData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveData.Name = "tsbSaveData";
            this.tsbSaveData.Size = new System.Drawing.Size(23, 22);
            this.tsbSaveData.Text = "Save Data";
            this.tsbSaveData.Click += new System.EventHandler(this.tsbSaveData_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAutoScroll
            // 
            this.tsbAutoScroll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAutoScroll.Image = global::ZENVAREL.Properties.Resources.AutoScroll;
            this.tsbAutoScroll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAutoScroll.Name = "tsbAutoScroll";
            this.tsbAutoScroll.Size = new System.Drawing.Size(23, 22);
            this.tsbAutoScroll.Text = "Auto scroll to end";
            this.tsbAutoScroll.Click += new System.EventHandler(this.tsbAutoScroll_Click);
            // 
            // tsbWordWrap
            // 
            this.tsbWordWrap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbWordWrap.Image = global::ZENVAREL.Properties.Resources.WordWrap;
            this.tsbWordWrap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbWordWrap.Name = "tsbWordWrap";
            this.tsbWordWrap.Size = new System.Drawing.Size(23, 22);
            this.tsbWordWrap.Text = "Toggle word wrapping";
            this.tsbWordWrap.Visible = false;
            this.tsbWordWrap.Click += new System.EventHandler(this.tsbWordWrap_Click);
            this.tsbWordWrap.VisibleChanged += new System.EventHandler(this.tsbWordWrap_VisibleChanged);
            // 
            // tsbShowEOLMarkers
            // 
            this.tsbShowEOLMarkers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowEOLMarkers.Image = global::ZENVAREL.Properties.Resources.ShowEOLMarkers;
            this.tsbShowEOLMarkers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowEOLMarkers.Name = "tsbShowEOLMarkers";
            this.tsbShowEOLMarkers.Size = new System.Drawing.Size(23, 22);
            this.tsbShowEOLMarkers.Text = "Show end-of-line markers";
            this.tsbShowEOLMarkers.Click += new System.EventHandler(this.tsbShowEOLMarkers_Click);
            // 
            // tsbShowLineDate
            // 
            this.tsbShowLineDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowLineDate.Image = global::ZENVAREL.Properties.Resources.ShowDate;
            this.tsbShowLineDate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowLineDate.Name = "tsbShowLineDate";
            this.tsbShowLineDate.Size = new System.Drawing.Size(23, 22);
            this.tsbShowLineDate.Text = "Show line date";
            this.tsbShowLineDate.ToolTipText = "Show line date";
            this.tsbShowLineDate.Click += new System.EventHandler(this.tsbShowLineDate_Click);
            // 
            // tsbShowLineTime
            // 
            this.tsbShowLineTime.Checked = false;
            this.tsbShowLineTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowLineTime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resolutionToolStripMenuItem,
            this.tsmTimeResolutionMinutes,
            this.tsmTimeResolutionSeconds,
            this.tsmTimeResolution100ms,
            this.tsmTimeResolution10ms,
            this.tsmTimeResolution1ms});
            this.tsbShowLineTime.Image = global::ZENVAREL.Properties.Resources.ShowTime;
            this.tsbShowLineTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowLineTime.Name = "tsbShowLineTime";
            this.tsbShowLineTime.Size = new System.Drawing.Size(32, 22);
            this.tsbShowLineTime.Text = "Show line time";
            this.tsbShowLineTime.ButtonClick += new System.EventHandler(this.tsbShowLineTime_Click);
            this.tsbShowLineTime.DropDownOpening += new System.EventHandler(this.tsbShowLineTime_DropDownOpening);
            // 
            // resolutionToolStripMenuItem
            // 
            this.resolutionToolStripMenuItem.Name = "resolutionToolStripMenuItem";
            this.resolutionToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.resolutionToolStripMenuItem.Text = "Resolution";
            // 
            // tsmTimeResolutionMinutes
            // 
            this.tsmTimeResolutionMinutes.Name = "tsmTimeResolutionMinutes";
            this.tsmTimeResolutionMinutes.Size = new System.Drawing.Size(130, 22);
            this.tsmTimeResolutionMinutes.Text = "Minutes";
            this.tsmTimeResolutionMinutes.Click += new System.EventHandler(this.tsbTimeResolutionMinutes_Click);
            // 
            // tsmTimeResolutionSeconds
            // 
            this.tsmTimeResolutionSeconds.Name = "tsmTimeResolutionSeconds";
            this.tsmTimeResolutionSeconds.Size = new System.Drawing.Size(130, 22);
            this.tsmTimeResolutionSeconds.Text = "Seconds";
            this.tsmTimeResolutionSeconds.Click += new System.EventHandler(this.tsbTimeResolutionSeconds_Click);
            // 
            // tsmTimeResolution100ms
            // 
            this.tsmTimeResolution100ms.Name = "tsmTimeResolution100ms";
            this.tsmTimeResolution100ms.Size = new System.Drawing.Size(130, 22);
            this.tsmTimeResolution100ms.Text = "100 ms";
            this.tsmTimeResolution100ms.Click += new System.EventHandler(this.tsbTimeResolution100ms_Click);
            // 
            // tsmTimeResolution10ms
            // 
            this.tsmTimeResolution10ms.Name = "tsmTimeResolution10ms";
            this.tsmTimeResolution10ms.Size = new System.Drawing.Size(130, 22);
            this.tsmTimeResolution10ms.Text = "10 ms";
            this.tsmTimeResolution10ms.Click += new System.EventHandler(this.tsbTimeResolution10ms_Click);
            // 
            // tsmTimeResolution1ms
            // 
            this.tsmTimeResolution1ms.Name = "tsmTimeResolution1ms";
            this.tsmTimeResolution1ms.Size = new System.Drawing.Size(130, 22);
            this.tsmTimeResolution1ms.Text = "1 ms";
            this.tsmTimeResolution1ms.Click += new System.EventHandler(this.tsbTimeResolution1ms_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbClear
            // 
            this.tsbClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClear.Image = global::ZENVAREL.Properties.Resources.Clear;
            this.tsbClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClear.Name = "tsbClear";
            this.tsbClear.Size = new System.Drawing.Size(23, 22);
            this.tsbClear.Text = "Clear";
            this.tsbClear.Click += new System.EventHandler(this.bttnClear_Click);
            // 
            // tsbSpeechMenu
            // 
            this.tsbSpeechMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSpeechMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSpeakMessages,
            this.tsbStopSpeaking,
            this.toolStripMenuItem3,
            this.tsbSettings});
            this.tsbSpeechMenu.Image = global::ZENVAREL.Properties.Resources.Speak;
            this.tsbSpeechMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSpeechMenu.Name = "tsbSpeechMenu";
            this.tsbSpeechMenu.Size = new System.Drawing.Size(29, 22);
            this.tsbSpeechMenu.Text = "Speech";
            this.tsbSpeechMenu.Visible = false;
            this.tsbSpeechMenu.DropDownOpening += new System.EventHandler(this.tsbSpeechMenu_DropDownOpening);
            // 
            // tsbSpeakMessages
            // 
            this.tsbSpeakMessages.Checked = true;
            this.tsbSpeakMessages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbSpeakMessages.Name = "tsbSpeakMessages";
            this.tsbSpeakMessages.Size = new System.Drawing.Size(159, 22);
            this.tsbSpeakMessages.Text = "Speak Messages";
            this.tsbSpeakMessages.Click += new System.EventHandler(this.tsbSpeakMessages_Click);
            // 
            // tsbStopSpeaking
            // 
            this.tsbStopSpeaking.Name = "tsbStopSpeaking";
            this.tsbStopSpeaking.Size = new System.Drawing.Size(159, 22);
            this.tsbStopSpeaking.Text = "Stop Speaking";
            this.tsbStopSpeaking.Click += new System.EventHandler(this.tsbStopSpeaking_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(156, 6);
            // 
            // tsbSettings
            // 
            this.tsbSettings.Name = "tsbSettings";
            this.tsbSettings.Size = new System.Drawing.Size(159, 22);
            this.tsbSettings.Text = "Settings...";
            this.tsbSettings.Click += new System.EventHandler(this.tsbSettings_Click);
            // 
            // sfnContent
            // 
            this.sfnContent.DefaultExt = "txt";
            this.sfnContent.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            // 
            // txtData
            // 
            this.txtData.AutoScrollToNewestData = true;
            this.txtData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtData.DrawEOLMarkers = false;
            this.txtData.FontSize = 8.25F;
            this.txtData.Location = new System.Drawing.Point(0, 25);
            this.txtData.Name = "txtData";
            this.txtData.ShowLineDate = false;
            this.txtData.ShowLineTime = false;
            this.txtData.Size = new System.Drawing.Size(594, 425);
            this.txtData.TabIndex = 6;
            this.txtData.TimeResolution = ZENVAREL.Controls.TimeResolution.Seconds;
            this.txtData.WordWrap = false;
            this.txtData.AutoScrollToNewestDataChanged += new System.EventHandler(this.txtData_AutoScrollToNewestDataChanged);
            this.txtData.DrawEndOfLineMarkersChanged += new System.EventHandler(this.txtData_DrawEndOfLineMarkersChanged);
            this.txtData.ShowLineDateChanged += new System.EventHandler(this.txtData_ShowLineDateChanged);
            this.txtData.ShowLineTimeChanged += new System.EventHandler(this.txtData_ShowLineTimeChanged);
            // 
            // sbtnSend
            // 
            this.sbtnSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnSend.AutoSize = true;
            this.sbtnSend.ContextMenuStrip = this.ctxSendOptions;
            this.sbtnSend.Location = new System.Drawing.Point(521, 3);
            this.sbtnSend.Name = "sbtnSend";
            this.sbtnSend.Size = new System.Drawing.Size(70, 19);
            this.sbtnSend.SplitMenuStrip = this.ctxSendOptions;
            this.sbtnSend.TabIndex = 4;
            this.sbtnSend.Text = "Send";
            this.sbtnSend.UseVisualStyleBackColor = true;
            this.sbtnSend.Click += new System.EventHandler(this.bttnSend_Click);
            // 
            // ctxSendOptions
            // 
            this.ctxSendOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuClearOnSend,
            this.toolStripMenuItem5,
            this.mnuAddCarriageReturn,
            this.mnuAddNewLine,
            this.toolStripMenuItem6,
            this.mnuEditSendHistory,
            this.mnuClearSendHistory,
            this.toolStripMenuItem7,
            this.mnuAutoCompleteSendMessages});
            this.ctxSendOptions.Name = "ctxSendOptions";
            this.ctxSendOptions.Size = new System.Drawing.Size(279, 154);
            this.ctxSendOptions.Opening += new System.ComponentModel.CancelEventHandler(this.ctxSendOptions_Opening);
            // 
            // mnuClearOnSend
            // 
            this.mnuClearOnSend.Name = "mnuClearOnSend";
            this.mnuClearOnSend.Size = new System.Drawing.Size(278, 22);
            this.mnuClearOnSend.Text = "Clear command after sending";
            this.mnuClearOnSend.Click += new System.EventHandler(this.mnuClearOnSend_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(275, 6);
            // 
            // mnuAddCarriageReturn
            // 
            this.mnuAddCarriageReturn.Name = "mnuAddCarriageReturn";
            this.mnuAddCarriageReturn.Size = new System.Drawing.Size(278, 22);
            this.mnuAddCarriageReturn.Text = "Add carriage return before sending (\\r)";
            this.mnuAddCarriageReturn.Click += new System.EventHandler(this.mnuAddCarriageReturn_Click);
            // 
            // mnuAddNewLine
            // 
            this.mnuAddNewLine.Name = "mnuAddNewLine";
            this.mnuAddNewLine.Size = new System.Drawing.Size(278, 22);
            this.mnuAddNewLine.Text = "Add new-line before sending (\\n)";
            this.mnuAddNewLine.Click += new System.EventHandler(this.mnuAddNewLine_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(275, 6);
            // 
            // mnuEditSendHistory
            // 
            this.mnuEditSendHistory.Name = "mnuEditSendHistory";
            this.mnuEditSendHistory.Size = new System.Drawing.Size(278, 22);
            this.mnuEditSendHistory.Text = "Edit send history...";
            this.mnuEditSendHistory.Click += new System.EventHandler(this.mnuEditSendHistory_Click);
            // 
            // mnuClearSendHistory
            // 
            this.mnuClearSendHistory.Name = "mnuClearSendHistory";
            this.mnuClearSendHistory.Size = new System.Drawing.Size(278, 22);
            this.mnuClearSendHistory.Text = "Clear send history";
            this.mnuClearSendHistory.Click += new System.EventHandler(this.mnuClearSendHistory_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(275, 6);
            // 
            // mnuAutoCompleteSendMessages
            // 
            this.mnuAutoCompleteSendMessages.Name = "mnuAutoCompleteSendMessages";
            this.mnuAutoCompleteSendMessages.Size = new System.Drawing.Size(278, 22);
            this.mnuAutoCompleteSendMessages.Text = "Send message auto-complete";
            this.mnuAutoCompleteSendMessages.Click += new System.EventHandler(this.mnuAutoCompleteSendMessages_Click);
            // 
            // tlpSend
            // 
            this.tlpSend.ColumnCount = 2;
            this.tlpSend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tlpSend.Controls.Add(this.cbSend, 0, 0);
            this.tlpSend.Controls.Add(this.sbtnSend, 1, 0);
            this.tlpSend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpSend.Location = new System.Drawing.Point(0, 450);
            this.tlpSend.Name = "tlpSend";
            this.tlpSend.RowCount = 1;
            this.tlpSend.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSend.Size = new System.Drawing.Size(594, 25);
            this.tlpSend.TabIndex = 10;
            // 
            // ccSerialStreamViewerBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtData);
            this.Controls.Add(this.tlpSend);
            this.Controls.Add(this.tsMenu);
            this.Name = "ccSerialStreamViewerBase";
            this.Size = new System.Drawing.Size(594, 475);
            this.ctxMessages.ResumeLayout(false);
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.ctxSendOptions.ResumeLayout(false);
            this.tlpSend.ResumeLayout(false);
            this.tlpSend.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbSend;
        private System.Windows.Forms.ContextMenuStrip ctxMessages;
        private System.Windows.Forms.ToolStripMenuItem ctxMsgsEdit;
        private System.Windows.Forms.ToolStripMenuItem ctxMsgsClear;
        private System.Windows.Forms.ToolStripButton tsbClear;
        private System.Windows.Forms.ToolStripButton tsbWordWrap;
        private System.Windows.Forms.ToolStripButton tsbAutoScroll;
        private System.Windows.Forms.ToolStripButton tsbSaveData;
        private System.Windows.Forms.SaveFileDialog sfnContent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        protected System.Windows.Forms.ToolStrip tsMenu;
        private System.Windows.Forms.ToolTip ttGenerator;
        private System.Windows.Forms.ToolStripMenuItem tsbSpeakMessages;
        private System.Windows.Forms.ToolStripMenuItem tsbSettings;
        protected internal System.Windows.Forms.ToolStripDropDownButton tsbSpeechMenu;
        private System.Windows.Forms.ToolStripSplitButton tsbCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelection;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectionSent;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectionReceived;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAll;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAllSent;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAllReceived;
        private System.Windows.Forms.ToolStripButton tsbShowEOLMarkers;
        private System.Windows.Forms.ToolStripButton tsbShowLineDate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectionWithTimestamps;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAllWithTimestamps;
        protected internal Controls.StreamViewer txtData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        protected internal Protocols.UI.ccMultiChannelSelector ccChannelSelector;
        protected internal ZENVAREL.SerialEngine.UI.ccSourceSelector ccSourceSelector;
        private System.Windows.Forms.ToolStripMenuItem tsbStopSpeaking;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem ctxAutoComplete;
        private Controls.SplitButton sbtnSend;
        private System.Windows.Forms.ContextMenuStrip ctxSendOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuClearOnSend;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnuAddCarriageReturn;
        private System.Windows.Forms.ToolStripMenuItem mnuAddNewLine;
        private System.Windows.Forms.TableLayoutPanel tlpSend;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem mnuEditSendHistory;
        private System.Windows.Forms.ToolStripMenuItem mnuClearSendHistory;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoCompleteSendMessages;
        private Controls.ToolStripCheckedSplitButton tsbShowLineTime;
        private System.Windows.Forms.ToolStripMenuItem resolutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmTimeResolutionMinutes;
        private System.Windows.Forms.ToolStripMenuItem tsmTimeResolutionSeconds;
        private System.Windows.Forms.ToolStripMenuItem tsmTimeResolution100ms;
        private System.Windows.Forms.ToolStripMenuItem tsmTimeResolution10ms;
        private System.Windows.Forms.ToolStripMenuItem tsmTimeResolution1ms;
    }
}
