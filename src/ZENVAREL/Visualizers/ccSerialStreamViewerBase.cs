using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ZENVAREL.Controls.Stream;
using SerialData = ZENVAREL.Controls.Stream.SerialData;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.Storage;
using ZENVAREL.Persistence;
using ZENVAREL.ServicesModel.Persistence;
using ZENVAREL.Controls;
using System.IO;
using ZENVAREL.Protocols.Channels;

namespace ZENVAREL.Visualizers
{
    public partial class ccSerialStreamViewerBase : ccSerialVisualizer
    {
        protected bool InsertTimestamp
        {
            get;
            set;
        }

        /// <summary>
        /// Speech service taken from the service provider in AttachToServices and cleared in
        /// DetachFromServices; each speech handler checks it for null before use.
        /// </summary>
        ITextToSpeechCommands m_Synthesizer;

        /// <summary>
        /// Shared defaults and send history; null until AttachSharedDataManager finds or creates
        /// the store, and reset to null again by Cleanup or DetachFromServices, so every access is
        /// guarded.
        /// </summary>
        private SerialMonitorData m_SharedData = null;

        protected string TimeStampFormat
        {
            get;
            set;
        }

        protected string CustomTimeStampFormat
        {
            get;
            set;
        }

        /// <summary>
        /// Last send-enabled state; only changed through CanSend so the send controls are refreshed
        /// once per real change.
        /// </summary>
        private bool m_bCanSend;

        protected const string CategorySend = "Send";
        protected const string CategoryAppearance = "Appearance";

        /// <summary>
        /// Gates Speak; it is changed only by the Speak Messages menu item, and only while a
        /// synthesizer is attached.
        /// </summary>
        bool m_bEnableTextToSpeech = true;

        #region Control Properties
        private bool m_bClearOnSend;
        bool m_bSendControlsAvailable = true;
        bool m_bClearOnSendAvailable = true;
        bool m_bAddCarriageReturnAvailable = true;
        bool m_bAddNewLineAvailable = true;

        /// <summary>
        /// Both line endings start on; ApplyDefaultSettings resets them to true when there is no
        /// shared store, or copies them from it when there is.
        /// </summary>
        bool m_bAddCarriageReturn = true;
        bool m_bAddLineFeed = true;

        /// <summary>
        /// Gets or sets if carriage returns are automatically added to each send 
        /// </summary>
        [Category(CategorySend), Description("Add a carriage return (0x0d) after each message sent"), DefaultValue(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AddCarriageReturnOnSend
        {
            get { return m_bAddCarriageReturn; }
            set { m_bAddCarriageReturn = value; }
        }

        /// <summary>
        /// Gets or sets if line feeds are automatically added after a send
        /// </summary>
        [Category(CategorySend), Description("Add a newline (0x0a) after each message sent"), DefaultValue(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AddNewLineOnSend
        {
            get { return m_bAddLineFeed; }
            set { m_bAddLineFeed = value; }
        }

        /// <summary>
        /// Gets or sets if the send text box contents is cleared after a send
        /// </summary>
        [Category(CategorySend), Description("Clear the sent text after sending"), DefaultValue(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ClearOnSend
        {
            get { return m_bClearOnSend; }
            set { m_bClearOnSend = value; }
        }

        /// <summary>
        /// Gets or sets if auto-complete is enabled for the send text box contents
        /// </summary>
        [Category(CategorySend), Description("Offer auto-complete suggestions when typing text to send"), DefaultValue(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoCompleteSend
        {
            get
            {
                // Derived from the combo box mode rather than a field, so the designer's Suggest
                // setting reads as true.
                return cbSend.AutoCompleteMode != AutoCompleteMode.None;
            }
            set
            {
                // The setter also writes the shared default, so assigning this property from the
                // shared store in ApplyDefaultSettings writes the same value straight back.
                cbSend.AutoCompleteMode = value ? AutoCompleteMode.Suggest : AutoCompleteMode.None;
                // Update the shared data
                if (m_SharedData != null)
                    m_SharedData.AutoCompleteDefault = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the receive text control 
        /// </summary>
        [Category(CategoryAppearance), Description("Size of text [Point]"), DefaultValue(8.25F)]
        public float TextSize
        {
            get
            {
                // Passes straight through to the stream viewer, so the designer value 8.25 on
                // txtData is the starting size.
                return txtData.FontSize;
            }
            set
            {
                txtData.FontSize = value;
            }
        }

        /// <summary>
        /// Gets or sets if the send controls (combobox, button and carriage return/newline options) 
        /// are available.
        /// </summary>
        [Category(CategoryAppearance), Description("Show/hide the controls used to send messages"), DefaultValue(true)]
        public bool ShowSendControls
        {
            get { return m_bSendControlsAvailable; }
            set
            {
                m_bSendControlsAvailable = value;
                // Hides the whole bottom row (combo box and Send button together); ApplyPolicies
                // sets the same Visible flag, so whichever runs later wins.
                tlpSend.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets if Clear On Send will be available for sending
        /// </summary>
        [Category(CategoryAppearance), Description("Show/hide the Clear on send control"), DefaultValue(true)]
        public bool ShowClearOnSend
        {
            get { return m_bClearOnSendAvailable; }
            set
            {
                m_bClearOnSendAvailable = value;
            }
        }

        /// <summary>
        /// Gets or sets if Add Carriage Return On Send will be available for sending
        /// </summary>
        [Category(CategoryAppearance), Description("Show/hide the +CR control"), DefaultValue(true)]
        public bool ShowAddCarriageReturn
        {
            get { return m_bAddCarriageReturnAvailable; }
            set
            {
                m_bAddCarriageReturnAvailable = value;
            }
        }

        /// <summary>
        /// Gets or sets if Add New Line On Send will be available for sending
        /// </summary>
        [Category(CategoryAppearance), Description("Show/hide the +LF control"), DefaultValue(true)]
        public bool ShowAddNewLine
        {
            get { return m_bAddNewLineAvailable; }
            set
            {
                m_bAddNewLineAvailable = value;
            }
        }

        #endregion // Control Properties

        #region Initialization & Cleanup
        public ccSerialStreamViewerBase()
        {
            // Must run first: AddControls, ApplyDefaultSettings and everything after them touch
            // controls created here.
            InitializeComponent();
            AddControls(tsMenu);

            Font = DefaultFont;

            // At this point m_SharedData is still null, so the else branch runs, giving CR and LF
            // on and an empty custom time-stamp format that SaveState can escape without failing.
            ApplyDefaultSettings();
        }

        /// <summary>
        /// Brings controls in line with the shared defaults when a store is attached, or with fixed
        /// defaults when not, and then syncs the toolbar check marks from txtData. It runs from the
        /// constructor and again from AttachToServices.
        /// </summary>
        private void ApplyDefaultSettings()
        {
            if (m_SharedData != null)
            {
                txtData.WordWrap = m_SharedData.WordWrapDefault;
                txtData.ShowLineTime = m_SharedData.IncludeTimeDefault;
                txtData.ShowLineDate = m_SharedData.IncludeDateDefault;
                // Also ticks exactly one resolution menu item and stores the value back into the
                // shared defaults.
                CheckResolution(m_SharedData.TimeResolutionDefault);

                AutoCompleteSend = m_SharedData.AutoCompleteDefault;
                m_bAddCarriageReturn = m_SharedData.SendCRDefault;
                m_bAddLineFeed = m_SharedData.SendLFDefault;
                m_bClearOnSend = m_SharedData.ClearOnSend;

                // Adds every stored history entry to the combo box list; the combo box list is not
                // emptied first.
                PopulateMessageHistory();
            }
            else
            {
                m_bAddCarriageReturn = true;
                m_bAddLineFeed = true;
                CustomTimeStampFormat = string.Empty;
            }

            // The check marks are read back from txtData instead of the shared data, so they match
            // whichever branch above ran.
            tsbWordWrap.Checked = txtData.WordWrap;
            tsbShowLineTime.Checked = txtData.ShowLineTime;
            tsbShowLineDate.Checked = txtData.ShowLineDate;
            tsbShowEOLMarkers.Checked = txtData.DrawEOLMarkers;
            tsbAutoScroll.Checked = txtData.AutoScrollToNewestData;

            // Reapplies the current send-enabled state; CanSend's setter would skip this when the
            // value has not changed.
            UpdateControls(m_bCanSend);
        }

        protected override void Cleanup()
        {
            if (m_SharedData != null)
            {
                // Unhooking before dropping the reference stops later history changes from
                // reaching a cleaned-up control. DetachFromServices does the same, and whichever
                // runs second finds the field null and skips.
                m_SharedData.MessageHistory.ListChanged -= MessageHistory_ListChanged;
                m_SharedData = null;
            }

            base.Cleanup();
        }

        protected override void AttachToServices(IServiceProvider ServiceProvider)
        {
            base.AttachToServices(ServiceProvider);

            // Re-reads the defaults now that services are attached, in case the shared store
            // became available.
            ApplyDefaultSettings();

            // Fetched after ApplyDefaultSettings; nothing in that method uses the synthesizer.
            m_Synthesizer = ServiceProvider.GetService<ITextToSpeechCommands>();
            UpdateControls(m_bCanSend);
        }

        protected override void DetachFromServices(IServiceProvider ServiceProvider)
        {
            m_Synthesizer = null;
            if (m_SharedData != null)
            {
                m_SharedData.MessageHistory.ListChanged -= MessageHistory_ListChanged;
                m_SharedData = null;
            }
            base.DetachFromServices(ServiceProvider);
        }

        protected override void AttachSharedDataManager(Project.IDataStoreContainer SharedDataManager)
        {
            base.AttachSharedDataManager(SharedDataManager);
            // The store may come back null; the history subscription is made only when it exists.
            m_SharedData = SharedDataManager.TryFindOrCreateDataStore<SerialMonitorData>(null);
            if (m_SharedData != null)
            {
                // From here on the combo box list follows the history: DoSend, ClearMessageHistory
                // and the edit dialog change MessageHistory, and the combo box is updated through
                // MessageHistory_ListChanged.
                m_SharedData.MessageHistory.ListChanged += MessageHistory_ListChanged;
            }
        }

        private void PopulateMessageHistory()
        {
            if (m_SharedData != null)
            {
                // Load message history
                foreach (string item in m_SharedData.MessageHistory)
                {
                    cbSend.Items.Add(item);
                }
            }
        }
        
        /// <summary>
        /// Mirrors history changes into cbSend.Items index by index, so the two lists must stay in
        /// the same order. Reset rebuilds the list; ItemAdded copies the entry at NewIndex;
        /// ItemDeleted removes the entry at NewIndex. Other change types (for example ItemChanged
        /// or ItemMoved) are ignored.
        /// </summary>
        private void MessageHistory_ListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    cbSend.Items.Clear();
                    PopulateMessageHistory();
                    break;

                case ListChangedType.ItemAdded:
                    cbSend.Items.Add(m_SharedData.MessageHistory[e.NewIndex]);
                    break;

                case ListChangedType.ItemDeleted:
                    cbSend.Items.RemoveAt(e.NewIndex);
                    break;
            }
        }
        #endregion // Initialization & Cleanup

        #region Serialization
        /// <summary>
        /// Writes one element per setting and then lets the base class append its own state.
        /// Booleans go through XmlConvert, so they are written as "true" or "false".
        /// </summary>
        public override void SaveState(XmlWriter xDoc, bool bTemplate)
        {
            xDoc.WriteElementString("WordWrap", XmlConvert.ToString(tsbWordWrap.Checked));
            xDoc.WriteElementString("IncludeDate", XmlConvert.ToString(tsbShowLineDate.Checked));
            xDoc.WriteElementString("IncludeTime", XmlConvert.ToString(tsbShowLineTime.Checked));
            xDoc.WriteElementString("TimeResolution", txtData.TimeResolution.ToString());
            // The custom format is escaped here and unescaped in LoadState; it must not be null,
            // which the constructor ensures by setting it to an empty string.
            xDoc.WriteElementString("CustomTimeStamp", Regex.Escape(CustomTimeStampFormat));
            xDoc.WriteElementString("AutoScroll", XmlConvert.ToString(txtData.AutoScrollToNewestData));
            xDoc.WriteElementString("ShowEOLMarkers", XmlConvert.ToString(txtData.DrawEOLMarkers));
            xDoc.WriteElementString("ShowLineTime", XmlConvert.ToString(txtData.ShowLineTime));
            xDoc.WriteElementString("ShowLineDate", XmlConvert.ToString(txtData.ShowLineDate));
            xDoc.WriteElementString("AddCarriageReturnOnSend", XmlConvert.ToString(AddCarriageReturnOnSend));
            xDoc.WriteElementString("AddNewLineOnSend", XmlConvert.ToString(AddNewLineOnSend));
            xDoc.WriteElementString("ClearOnSend", XmlConvert.ToString(ClearOnSend));
            xDoc.WriteElementString("AutoCompleteSend", XmlConvert.ToString(AutoCompleteSend));
            xDoc.WriteElementString("ShowSendControls", XmlConvert.ToString(ShowSendControls));
            xDoc.WriteElementString("ShowClearOnSend", XmlConvert.ToString(ShowClearOnSend));
            xDoc.WriteElementString("ShowAddCarriageReturn", XmlConvert.ToString(ShowAddCarriageReturn));
            xDoc.WriteElementString("ShowAddNewLine", XmlConvert.ToString(ShowAddNewLine));
            base.SaveState(xDoc, bTemplate);
        }

        /// <summary>
        /// Each element is optional; a missing element leaves the current value unchanged.
        /// </summary>
        public override void LoadState(XmlNode xnSavedState)
        {
            XmlNode xnValue = xnSavedState.SelectSingleNode("WordWrap/text()");
            if (xnValue != null)
                txtData.WordWrap = tsbWordWrap.Checked = XmlConvert.ToBoolean(xnValue.Value);

            xnValue = xnSavedState.SelectSingleNode("AutoScroll/text()");
            if (xnValue != null)
                txtData.AutoScrollToNewestData = XmlConvert.ToBoolean(xnValue.Value);

            xnValue = xnSavedState.SelectSingleNode("ShowEOLMarkers/text()");
            if (xnValue != null)
                txtData.DrawEOLMarkers = XmlConvert.ToBoolean(xnValue.Value);

            xnValue = xnSavedState.SelectSingleNode("ShowLineDate/text()");
            if (xnValue != null)
                txtData.ShowLineDate = XmlConvert.ToBoolean(xnValue.Value);

            xnValue = xnSavedState.SelectSingleNode("ShowLineTime/text()");
            if (xnValue != null)
                txtData.ShowLineTime = XmlConvert.ToBoolean(xnValue.Value);

            xnValue = xnSavedState.SelectSingleNode("TimeResolution/text()");
            TimeResolution timeRes;
            // Text that does not parse as a TimeResolution name keeps the current resolution. The
            // menu check marks are not touched here; tsbShowLineTime_DropDownOpening re-syncs them
            // from txtData when the menu next opens.
            if (xnValue != null && Enum.TryParse(xnValue.Value, out timeRes))
                txtData.TimeResolution = timeRes;

            xnValue = xnSavedState.SelectSingleNode("CustomTimeStamp/text()");
            if (xnValue != null)
                CustomTimeStampFormat = Regex.Unescape(xnValue.Value);

            // The current value is passed as the fallback for each of these four send settings.
            AddCarriageReturnOnSend = xnSavedState.ValueOrDefault("AddCarriageReturnOnSend", AddCarriageReturnOnSend);
            AddNewLineOnSend = xnSavedState.ValueOrDefault("AddNewLineOnSend", AddNewLineOnSend);
            ClearOnSend = xnSavedState.ValueOrDefault("ClearOnSend", ClearOnSend);
            AutoCompleteSend = xnSavedState.ValueOrDefault("AutoCompleteSend", AutoCompleteSend);

            base.LoadState(xnSavedState);
        }
        #endregion // Serialization

        #region Send Control
        protected bool CanSend
        {
            get { return m_bCanSend; }
            set
            {
                // Only a real change updates the controls, so repeated connection notifications
                // with the same result cost nothing.
                if (m_bCanSend != value)
                {
                    m_bCanSend = value;
                    UpdateControls(m_bCanSend);
                }
            }
        }

        private void UpdateControls(bool bCanSend)
        {
            // Only the combo box and Send button are switched; the send options menu stays
            // reachable through the button's split menu.
            cbSend.Enabled = bCanSend;
            sbtnSend.Enabled = bCanSend;
        }

        protected override void ConnectionStateChanged(bool bConnected)
        {
            // The bConnected argument is not used; sending depends only on whether the current
            // source has a default data context that is writeable. With no source, or no context,
            // the result is false.
            IDataContext WriteContext = CurrentSource?.DefaultDataContext;
            CanSend = WriteContext != null && WriteContext.Writeable;
        }
        #endregion // Send Control

        #region Clear Button
        protected void ClearText()
        {
            txtData.Clear();
        }
        #endregion // Clear Button

        #region Policies
        protected override void ApplyPolicies(Policy.IPolicyManager PolicyManager)
        {

            Policies.TextStreamPolicyData PolicyData;
            
            base.ApplyPolicies(PolicyManager);
            // Policy data is looked up per InstanceId; with no policy for this instance, every
            // visibility set earlier is left as it is.
            if (PolicyManager.TryGetPolicy<ZENVAREL.Policies.TextStreamPolicyData>(out PolicyData, InstanceId))
            {
                tlpSend.Visible = !PolicyData.HideSendControls;
                tsbCopy.Visible = !PolicyData.HideCopyButton;
                tsbSaveData.Visible = !PolicyData.HideSaveButton;
                tsbAutoScroll.Visible = !PolicyData.HideAutoScrollButton;
                tsbShowEOLMarkers.Visible = !PolicyData.HideShowHiddenSymbolsButton;
                tsbShowLineTime.Visible = !PolicyData.HideShowTimeButton;
                tsbShowLineDate.Visible = !PolicyData.HideShowDateButton;
                tsbClear.Visible = !PolicyData.HideClearButton;

                // Available reflects the button's own visibility setting, and the designer starts
                // it hidden, so a policy can only hide the speech button, never reveal one that
                // was not already made available.
                if (tsbSpeechMenu.Available)
                    tsbSpeechMenu.Visible = !PolicyData.HideSpeechButton;
            }

            ApplySerialVisualizerPolicy(PolicyManager, ccSourceSelector, ccChannelSelector, null);
        } // ApplyPolicies
        #endregion // Policies

        #region Event Handlers
        #region Send Control
        /// <summary>
        /// Builds and sends one message from the combo box, then records the text in the history.
        /// Empty text is still sent when CR or LF is enabled; the "Nothing to send" box appears
        /// only when the text is empty and both are off.
        /// </summary>
        private void DoSend()
        {
            try
            {
                if (!String.IsNullOrEmpty(cbSend.Text) || m_bAddCarriageReturn || m_bAddLineFeed)
                {
                    // The message goes to the virtual overload; without an override in a derived
                    // class nothing is written.
                    DoSend(new ASCIIMessage(cbSend.Text, true, m_bAddCarriageReturn, m_bAddLineFeed));
                }
                else
                {
                    MessageBox.Show(this, "Nothing to send", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (ZENVAREL.SerialEngine.SerialConnectionException e)
            {
                MessageBox.Show(this, e.Message, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.IO.IOException)
            {
                MessageBox.Show(this, "Error writing to port. It may be unplugged", ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Update the shared data
            if (m_SharedData != null && !m_SharedData.MessageHistory.Contains(cbSend.Text))
            {
                m_SharedData.MessageHistory.Add(cbSend.Text);
                Dirty = true;
            }

            // Clearing comes after the history update so the text is recorded before it is
            // removed.
            if (m_bClearOnSend)
                cbSend.Text = string.Empty; // Clear the Send combobox.

        } // DoSend
        
        /// <summary>
        /// Hook for derived classes to write the message to their connection; this base version
        /// does nothing.
        /// </summary>
        protected virtual void DoSend(Protocols.IMessage Message)
        {
        }

        private void bttnSend_Click(object sender, EventArgs e)
        {
            DoSend();
        } // bttnSend_Click

        /// <summary>
        /// Enter sends the text; Handled and SuppressKeyPress keep the combo box from processing
        /// the key itself.
        /// </summary>
        private void cbSend_KeyDown(object sender,KeyEventArgs e)
        {
            if(e.KeyData==Keys.Return)
            {
                DoSend();
                e.Handled=true;
                e.SuppressKeyPress=true;
            }
        }
        #endregion

        #region Clear button
        private void bttnClear_Click(object sender, EventArgs e)
        {
            ClearText();
        } // bttnClear_Click
        #endregion // Clear button

        #region Send Combo Box
        private void ctxMsgsClear_Click(object sender, EventArgs e)
        {
            ClearMessageHistory();
        }

        /// <summary>
        /// Clears the shared history, which rebuilds the combo box list through
        /// MessageHistory_ListChanged. Dirty is set even when there is no shared store.
        /// </summary>
        private void ClearMessageHistory()
        {
            // Update the shared data
            if (m_SharedData != null)
                m_SharedData.MessageHistory.Clear();

            Dirty = true;
        }

        private void ctxMsgsEdit_Click(object sender, EventArgs e)
        {
            EditMessageHistory();
        }

        /// <summary>
        /// Opens the edit dialog directly on the shared history list, so edits made in the dialog
        /// reach the combo box through MessageHistory_ListChanged. Dirty is set however the dialog
        /// closes.
        /// </summary>
        private void EditMessageHistory()
        {
            // Update the shared data
            if (m_SharedData != null)
            {
                using (frmEditMessageHistory frmMsgHistory = new frmEditMessageHistory(m_SharedData.MessageHistory))
                {
                    frmMsgHistory.ShowDialog(this);
                    Dirty = true;
                }
            }
        }
        #endregion // Send Combo Box

        #region General Menu Buttons
        #region Word Wrap
        /// <summary>
        /// Word wrap is toggled on the button first and copied to the viewer and shared default,
        /// because txtData raises no change event for it.
        /// </summary>
        private void tsbWordWrap_Click(object sender, EventArgs e)
        {
            tsbWordWrap.Checked = !tsbWordWrap.Checked;
            if (m_SharedData != null)
                m_SharedData.WordWrapDefault = tsbWordWrap.Checked;
            txtData.WordWrap = tsbWordWrap.Checked;
            Dirty = true;
        }
        #endregion // Word Wrap

        #region Save Data
        private void tsbSaveData_Click(object sender, EventArgs e)
        {
            // Writes the viewer's full text to the chosen file, replacing any existing contents;
            // cancelling the dialog writes nothing.
            if (sfnContent.ShowDialog(this) == DialogResult.OK)
            {
                // Save the contents of the screen to a file.
                using (StreamWriter writer = new StreamWriter(sfnContent.FileName))
                {
                    writer.Write(txtData.GetText());
                }
            }
        }
        #endregion // Save Data

        #region Speak Messages
        /// <summary>
        /// Speech needs both the user toggle and an attached synthesizer; otherwise the call does
        /// nothing.
        /// </summary>
        public void Speak(String strText)
        {
            if (m_bEnableTextToSpeech && m_Synthesizer != null)
                m_Synthesizer.Speak(strText);
        }

        private void tsbSpeakMessages_Click(object sender, EventArgs e)
        {
            // The check mark always flips, but the flag behind it changes only while a synthesizer
            // is attached.
            tsbSpeakMessages.Checked = !tsbSpeakMessages.Checked;
            if(m_Synthesizer!=null)
                m_bEnableTextToSpeech = tsbSpeakMessages.Checked;
        }
        #endregion // Speak Messages

        #region Settings button
        private void tsbSettings_Click(object sender, EventArgs e)
        {
            if (m_Synthesizer != null)
                m_Synthesizer.PromptForConfiguration();
        }
        #endregion

        #region Stop voice button
        private void tsbStopSpeaking_Click(object sender, EventArgs e)
        {
            if (m_Synthesizer != null)
                m_Synthesizer.Stop();
        }
        #endregion // Stop voice button

        #region Speech Menu
        private void tsbSpeechMenu_DropDownOpening(object sender, EventArgs e)
        {
            // Evaluated on each opening, so the items follow the synthesizer attaching or
            // detaching; the && keeps IsSpeaking from being read on a null synthesizer.
            bool bSynthFound = m_Synthesizer != null;
            tsbStopSpeaking.Enabled = bSynthFound && m_Synthesizer.IsSpeaking;
            tsbSpeakMessages.Enabled = bSynthFound;
            tsbSettings.Enabled = bSynthFound;
        }
        #endregion
        #endregion // General Menu Buttons

        #region Display menu buttons
        #region Auto scroll down
        /// <summary>
        /// Only the viewer is changed here; txtData_AutoScrollToNewestDataChanged then updates the
        /// button's check mark. The EOL, date and time toggles below work the same way.
        /// </summary>
        private void tsbAutoScroll_Click(object sender, EventArgs e)
        {
            txtData.AutoScrollToNewestData = !txtData.AutoScrollToNewestData;
        }
        #endregion // Auto scroll down

        #region EOL Markers
        private void tsbShowEOLMarkers_Click(object sender, EventArgs e)
        {
            txtData.DrawEOLMarkers = !txtData.DrawEOLMarkers;
        }
        #endregion // EOL Markers

        #region Line Date
        private void tsbShowLineDate_Click(object sender, EventArgs e)
        {
            txtData.ShowLineDate = !txtData.ShowLineDate;
        }
        #endregion // Line Date

        #region Line Time

        private void tsbShowLineTime_Click(object sender, EventArgs e)
        {
            txtData.ShowLineTime = !txtData.ShowLineTime;
        }

        private void tsbTimeResolutionMinutes_Click(object sender, EventArgs e)
        {
            CheckResolution(TimeResolution.Minutes);
        }

        private void tsbTimeResolutionSeconds_Click(object sender, EventArgs e)
        {
            CheckResolution(TimeResolution.Seconds);
        }

        private void tsbTimeResolution100ms_Click(object sender, EventArgs e)
        {
            CheckResolution(TimeResolution.Hundreds);
        }

        private void tsbTimeResolution10ms_Click(object sender, EventArgs e)
        {
            CheckResolution(TimeResolution.Tens);
        }

        private void tsbTimeResolution1ms_Click(object sender, EventArgs e)
        {
            CheckResolution(TimeResolution.Ones);
        }

        /// <summary>
        /// Makes the five resolution items behave like radio buttons, with exactly one checked,
        /// applies the resolution to the viewer and stores it as the shared default. The
        /// "Resolution" item is a heading and is never checked.
        /// </summary>
        private void CheckResolution(TimeResolution Resolution)
        {
            tsmTimeResolutionMinutes.Checked = Resolution == TimeResolution.Minutes;
            tsmTimeResolutionSeconds.Checked = Resolution == TimeResolution.Seconds;
            tsmTimeResolution100ms.Checked = Resolution == TimeResolution.Hundreds;
            tsmTimeResolution10ms.Checked = Resolution == TimeResolution.Tens;
            tsmTimeResolution1ms.Checked = Resolution == TimeResolution.Ones;

            txtData.TimeResolution = Resolution;

            if (m_SharedData != null)
                m_SharedData.TimeResolutionDefault = Resolution;
        }

        /// <summary>
        /// Re-syncs the check marks from the viewer before the menu shows, which covers changes
        /// made by LoadState; as a side effect the value is also written to the shared default.
        /// </summary>
        private void tsbShowLineTime_DropDownOpening(object sender, EventArgs e)
        {
            CheckResolution(txtData.TimeResolution);
        }
        #endregion // Line Time

        #region Stream Viewer Events
        private void txtData_AutoScrollToNewestDataChanged(object sender, EventArgs e)
        {
            tsbAutoScroll.Checked = txtData.AutoScrollToNewestData;
        }

        private void txtData_DrawEndOfLineMarkersChanged(object sender, EventArgs e)
        {
            tsbShowEOLMarkers.Checked = txtData.DrawEOLMarkers;
        }

        private void txtData_ShowLineDateChanged(object sender, EventArgs e)
        {
            tsbShowLineDate.Checked = txtData.ShowLineDate;
        }

        private void txtData_ShowLineTimeChanged(object sender, EventArgs e)
        {
            tsbShowLineTime.Checked = txtData.ShowLineTime;
        }

        #endregion

        private void tsbCopy_ButtonClick(object sender, EventArgs e)
        {
            // With nothing selected the button copies everything, so it is never a no-op.
            if (txtData.Selection.IsEmpty)
                txtData.CopyAllToClipboard();
            else
                txtData.CopySelectionToClipboard();
        }

        private void mnuCopySelection_Click(object sender, EventArgs e)
        {
            txtData.CopySelectionToClipboard();
        }

        private void mnuCopySelectionSent_Click(object sender, EventArgs e)
        {
            txtData.CopySelectionToClipboard(SerialData.DataDirection.Sent, null);
        }

        private void mnuCopySelectionReceived_Click(object sender, EventArgs e)
        {
            txtData.CopySelectionToClipboard(SerialData.DataDirection.Received, null);
        }

        private void mnuCopyAll_Click(object sender, EventArgs e)
        {
            txtData.CopyAllToClipboard();
        }

        private void mnuCopyAllSent_Click(object sender, EventArgs e)
        {
            txtData.CopyAllToClipboard(SerialData.DataDirection.Sent, null);
        }

        private void mnuCopyAllReceived_Click(object sender, EventArgs e)
        {
            txtData.CopyAllToClipboard(SerialData.DataDirection.Received, null);
        }

        private void mnuCopySelectionWithTimestamps_Click(object sender, EventArgs e)
        {
            string format = GetTimeStampFormat();
            if (!string.IsNullOrEmpty(format))
                txtData.CopySelectionToClipboard(SerialData.DataDirection.Received, format);
        }

        /// <summary>
        /// Returns the format the user confirms in the dialog, or an empty string on cancel, which
        /// both copy-with-time-stamp handlers treat as "do nothing". The confirmed format is kept
        /// in CustomTimeStampFormat and in the shared store, so it seeds the dialog next time.
        /// </summary>
        private string GetTimeStampFormat()
        {
            if (string.IsNullOrEmpty(CustomTimeStampFormat))
                CustomTimeStampFormat = GetActiveTimestampFormat();

            using (frmEditTimeStampFormat frmFormat = new frmEditTimeStampFormat(CustomTimeStampFormat))
            {
                frmFormat.Text = "Copy Text to Clipboard with Time Stamp";
                if (frmFormat.ShowDialog(this) == DialogResult.OK)
                {
                    CustomTimeStampFormat = frmFormat.SelectedFormat;
                    if (m_SharedData != null)
                        m_SharedData.CustomTimeStamp = CustomTimeStampFormat;

                    return frmFormat.SelectedFormat;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a .NET date/time format string matching the viewer's visible columns. The
        /// switches fall through by resolution: Minutes adds nothing past HH:mm, Seconds adds :ss,
        /// and each finer step adds one more f. For example, date and time shown at Tens gives
        /// "yyyy-MM-dd HH:mm:ss.ff"; time alone at Ones gives "HH:mm:ss.fff".
        /// </summary>
        private string GetActiveTimestampFormat()
        {
            StringBuilder timestampFormat = new StringBuilder();

            if (txtData.ShowLineDate)
                timestampFormat.Append("yyyy-MM-dd");

            if (txtData.ShowLineTime)
            {
                // The space is added only when a date precedes the time, so time alone starts with
                // HH.
                if (timestampFormat.Length > 0)
                    timestampFormat.Append(' ');

                timestampFormat.Append("HH:mm");
                switch (txtData.TimeResolution)
                {
                    case TimeResolution.Seconds:
                    case TimeResolution.Hundreds:
                    case TimeResolution.Tens:
                    case TimeResolution.Ones:
                        timestampFormat.Append(":ss");
                        break;
                }

                switch (txtData.TimeResolution)
                {
                    case TimeResolution.Hundreds:
                    case TimeResolution.Tens:
                    case TimeResolution.Ones:
                        timestampFormat.Append(".f");
                        break;
                }

                switch (txtData.TimeResolution)
                {
                    case TimeResolution.Tens:
                    case TimeResolution.Ones:
                        timestampFormat.Append("f");
                        break;
                }

                switch (txtData.TimeResolution)
                {
                    case TimeResolution.Ones:
                        timestampFormat.Append("f");
                        break;
                }
            }

            return timestampFormat.ToString();
        }

        private void mnuCopyAllWithTimestamps_Click(object sender, EventArgs e)
        {
            string format = GetTimeStampFormat();
            if (!string.IsNullOrEmpty(format))
                txtData.CopyAllToClipboard(SerialData.DataDirection.Received, format);
        }

        private void tsbCopy_DropDownOpening(object sender, EventArgs e)
        {
            // Only the selection-based items depend on a selection; the Copy All items stay
            // enabled.
            bool bSelectionIsEmpty = txtData.Selection.IsEmpty;
            mnuCopySelection.Enabled = !bSelectionIsEmpty;
            mnuCopySelectionReceived.Enabled = !bSelectionIsEmpty;
            mnuCopySelectionSent.Enabled = !bSelectionIsEmpty;
            mnuCopySelectionWithTimestamps.Enabled = !bSelectionIsEmpty;
        }
        #endregion // Display menu buttons

        private void tsbWordWrap_VisibleChanged(object sender, EventArgs e)
        {

        }

        private void ctxAutoComplete_Click(object sender, EventArgs e)
        {
            AutoCompleteSend = !AutoCompleteSend;
        }

        private void ctxMessages_Opening(object sender, CancelEventArgs e)
        {
            ctxAutoComplete.Checked = cbSend.AutoCompleteMode != AutoCompleteMode.None;
        }

        /// <summary>
        /// Check marks and enabled states are rebuilt on each opening from the fields, so changes
        /// made in code or by LoadState show up without any other sync.
        /// </summary>
        private void ctxSendOptions_Opening(object sender, CancelEventArgs e)
        {
            mnuAddCarriageReturn.Enabled = m_bAddCarriageReturnAvailable;
            mnuAddCarriageReturn.Checked = m_bAddCarriageReturn;

            mnuAddNewLine.Enabled = m_bAddNewLineAvailable;
            mnuAddNewLine.Checked = m_bAddLineFeed;

            mnuClearOnSend.Enabled = m_bClearOnSendAvailable;
            mnuClearOnSend.Checked = m_bClearOnSend;

            mnuAutoCompleteSendMessages.Checked = cbSend.AutoCompleteMode != AutoCompleteMode.None;

        }

        /// <summary>
        /// This handler and the two below flip the field, mark the control dirty so the change is
        /// saved, and copy the new value into the shared defaults when a store is attached.
        /// </summary>
        private void mnuClearOnSend_Click(object sender, EventArgs e)
        {
            m_bClearOnSend = !m_bClearOnSend;
            Dirty = true;

            if (m_SharedData != null)
                m_SharedData.ClearOnSend = m_bClearOnSend;
        }

        private void mnuAddCarriageReturn_Click(object sender, EventArgs e)
        {
            m_bAddCarriageReturn = !m_bAddCarriageReturn;
            Dirty = true;

            if (m_SharedData != null)
                m_SharedData.SendCRDefault = m_bAddCarriageReturn;
        }

        private void mnuAddNewLine_Click(object sender, EventArgs e)
        {
            m_bAddLineFeed = !m_bAddLineFeed;
            Dirty = true;

            if (m_SharedData != null)
                m_SharedData.SendLFDefault = m_bAddLineFeed;
        }

        private void mnuAutoCompleteSendMessages_Click(object sender, EventArgs e)
        {
            AutoCompleteSend = !AutoCompleteSend;
        }

        private void mnuClearSendHistory_Click(object sender, EventArgs e)
        {
            ClearMessageHistory();
        }

        private void mnuEditSendHistory_Click(object sender, EventArgs e)
        {
            EditMessageHistory();
        }
        #endregion // Event Handlers
    }
}
