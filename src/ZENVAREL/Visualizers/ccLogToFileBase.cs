/*
 * Turns data from a serial source into a log file, and leaves the actual file work to derived
 * classes through the IsLoggingEnabled, OpenLogFile, DoCloseLogFile and DoFlushLog overrides. The
 * toolbar, the timestamp menu and the path controls all drive StartLogging and StopLogging, and
 * both end in UpdateControls, which syncs the buttons with IsLoggingEnabled and starts or stops
 * the 250 ms timer. While logging, derived code reports bytes through WroteBytes and reads line
 * prefixes from GetTimestamp and m_evtPrependTimestamp. The timer uses the byte count to animate
 * the log icon and flushes every ten seconds. Serial commands arrive through ILogFile, and each
 * one is checked against the channel selector and the allow-command flags before it acts.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Properties;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.UI;
using ZENVAREL.Reporting;
using ZENVAREL.ServicesModel;
using ZENVAREL.ServicesModel.Threading;
using ZENVAREL.Shell;
using ZENVAREL.Storage;
using ZENVAREL.SerialEngine.UI;

namespace ZENVAREL.Visualizers
{
  public partial class ccLogToFileBase: ccSerialVisualizer, IReportProvider, ILogFile
  {
    /// <summary>
    /// Guards m_nWritten and m_nLastWritten, which WroteBytes adds to and which the timer tick and
    /// UpdateControls read or reset.
    /// </summary>
    private readonly object						m_oWriteCountLock = new object();
    /// <summary>
    /// Guards m_strTimeStampFormat, so that GetTimestamp never reads the format while
    /// UpdateTimestampFormat is replacing it.
    /// </summary>
    private readonly object						m_oTimeStampLock = new object();

    /// <summary>
    /// Timestamp defaults shared through the data store manager; it stays null until
    /// AttachSharedDataManager finds or creates the store, and it is cleared again whenever Site
    /// changes.
    /// </summary>
    private LogFileData							m_SharedData;
    private IMainWindow							m_MainWindow;
    /// <summary>
    /// A DateTime format string that always ends in a tab; UpdateTimestampFormat rebuilds it from
    /// the date, time and resolution menu items.
    /// </summary>
    private string								m_strTimeStampFormat = string.Empty;
    /// <summary>
    /// Set while timestamps are wanted and reset otherwise; it is protected so derived writers can
    /// test it when starting a line.
    /// </summary>
    protected ManualResetEvent					m_evtPrependTimestamp = new ManualResetEvent(false);

    /// <summary>
    /// Running byte total from WroteBytes; m_nLastWritten holds the total seen at the previous
    /// timer tick.
    /// </summary>
    private int									m_nWritten;
    private int									m_nLastWritten;
    private bool								m_bAutoStartLogging;
    /// <summary>
    /// True only when ConnectionStateChanged started the log, so a disconnect never stops a log the
    /// user started by hand.
    /// </summary>
    private bool								m_bLoggingStartedAutomatically;
    protected bool								m_bAllowCommandsToControlLogging;
    protected bool								m_bAllowCommandsToSetLogFilename;
    protected bool								m_bSupportsCommands;
    protected ParameterizedPath					m_LogPathBuilder = new ParameterizedPath();

    /// <summary>
    /// The path most recently resolved by StartLogging; it is not cleared on stop, so the copy,
    /// browse, clear and report actions keep using it.
    /// </summary>
    private string								m_strLogFileName;
    /// <summary>
    /// Starts at MinValue, so the first timer tick after logging begins always flushes.
    /// </summary>
    private DateTime							m_dtLastFlush = DateTime.MinValue;
    private const int							c_nFlushIntervalSeconds = 10;

    //--------------------------------------------------------------------------
    public ccLogToFileBase()
    {
      // The designer controls must exist before the calls below touch tsMenu, the selectors and
      // the menu items.
      InitializeComponent();

      m_LogPathBuilder = GetDefaultPath();
      AddControls(tsMenu);
      MainToolStrip = tsMenu;

      HelpPath = "logging-data/";

      SetDefaultSourceSelector(ccSourceSelector, ccChannelSelector);

      // Builds the first format from the designer defaults; with no resolution item checked, a
      // time-only format stops at minutes ("HH:mm\t").
      UpdateTimestampFormat();
      UpdateControls();
    }

    //--------------------------------------------------------------------------
    protected ParameterizedPath GetDefaultPath()
    {
      // The fallback path: the MyDocuments special folder, an empty middle argument and the file
      // name Log.txt; LoadState also uses it when no saved path element exists.
      return new ParameterizedPath(ParameterizedPath.SpecialFolder.MyDocuments, String.Empty, "Log.txt");
    }

    //--------------------------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          if (m_MainWindow != null)
          {
            // Unhooks the deactivate handler so the main window no longer holds a reference to
            // this control.
            m_MainWindow.DeactivateApplication -= Host_Deactivate;
            m_MainWindow = null;
          }

          // Closes the log before components are disposed, and the timer lives in components.
          CloseLogFile();

          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    //--------------------------------------------------------------------------
    public override void SaveState(XmlWriter xDoc, bool bTemplate)
    {
      // save in new format
      xDoc.WriteStartElement("parameterized-file-path");
      // Only the parameterized form is written, so a legacy "file-path" element read by LoadState
      // is converted on the next save.
      m_LogPathBuilder.Save(xDoc);
      xDoc.WriteEndElement();

      xDoc.WriteElementString("IncludeDate", XmlConvert.ToString(tsbIncludeDate.Checked));
      xDoc.WriteElementString("IncludeTime", XmlConvert.ToString(tsbIncludeTime.Checked));
      xDoc.WriteElementString("InsertTimestamp", XmlConvert.ToString(tsbInsertTimestamp.Checked));
      xDoc.WriteElementString("AutoStartLogging", XmlConvert.ToString(m_bAutoStartLogging));
      xDoc.WriteElementString("allow-command-control", XmlConvert.ToString(m_bAllowCommandsToControlLogging));
      xDoc.WriteElementString("allow-command-set-filename", XmlConvert.ToString(m_bAllowCommandsToSetLogFilename));

      base.SaveState(xDoc, bTemplate);
    }

    //--------------------------------------------------------------------------
    public override void LoadState(XmlNode xnSavedState)
    {
      // A legacy "file-path" element takes precedence over "parameterized-file-path"; a relative
      // legacy path is placed under My Documents, and an absolute one is used as it stands.
      XmlNode xnData = xnSavedState.SelectSingleNode("file-path");
      if (xnData != null)
      {
        // backwards compatibility
        FilePath fp = new FilePath(xnData);
        if (fp.Relative)
        {
          m_LogPathBuilder = new ParameterizedPath(ParameterizedPath.SpecialFolder.MyDocuments, fp.Path);
        }
        else
        {
          m_LogPathBuilder = new ParameterizedPath(fp.Path);
        }
      }
      else
      {
        xnData = xnSavedState.SelectSingleNode("parameterized-file-path");
        if (xnData != null)
        {
          m_LogPathBuilder = new ParameterizedPath(xnData);
        }
        else
        {
          // use default path
          m_LogPathBuilder = GetDefaultPath();
        }
      }

      // Each checkbox keeps its current state when its element is missing.
      xnData = xnSavedState.SelectSingleNode("IncludeDate/text()");
      if (xnData != null)
      {
        tsbIncludeDate.Checked = XmlConvert.ToBoolean(xnData.Value);
      }

      xnData = xnSavedState.SelectSingleNode("IncludeTime/text()");
      if (xnData != null)
      {
        tsbIncludeTime.Checked = XmlConvert.ToBoolean(xnData.Value);
      }

      xnData = xnSavedState.SelectSingleNode("InsertTimestamp/text()");
      if (xnData != null)
      {
        tsbInsertTimestamp.Checked = XmlConvert.ToBoolean(xnData.Value);
      }

      xnData = xnSavedState.SelectSingleNode("AutoStartLogging/text()");
      // Unlike the checkboxes, auto-start falls back to off when the element is missing.
      m_bAutoStartLogging = (xnData != null && XmlConvert.ToBoolean(xnData.Value));

      UpdateTimestampFormat();

      // Mirrors the loaded checkbox into the event directly, because UpdateTimestampFormat does
      // not touch it.
      if (tsbInsertTimestamp.Checked)
      {
        m_evtPrependTimestamp.Set();
      }
      else
      {
        m_evtPrependTimestamp.Reset();
      }

      // these are optional so default is off for security reasons
      XmlNode xnCommandControl = xnSavedState.SelectSingleNode("allow-command-control/text()");
      if (xnCommandControl != null)
      {
        m_bAllowCommandsToControlLogging = XmlConvert.ToBoolean(xnCommandControl.Value);
      }

      XmlNode xnCommandSetFilename = xnSavedState.SelectSingleNode("allow-command-set-filename/text()");
      if (xnCommandSetFilename != null)
      {
        m_bAllowCommandsToSetLogFilename = XmlConvert.ToBoolean(xnCommandSetFilename.Value);
      }

      base.LoadState(xnSavedState);
    }

    //--------------------------------------------------------------------------
    public override ISite Site
    {
      get
      {
        return base.Site;
      }
      set
      {
        // Detaches from the old host before the new site is set, so switching sites never leaves
        // two subscriptions.
        if (m_MainWindow != null)
        {
          m_MainWindow.DeactivateApplication -= Host_Deactivate;
          m_MainWindow = null;
        }

        // The shared store belongs to the old site; AttachSharedDataManager sets it again for the
        // new one.
        m_SharedData = null;

        base.Site = value;

        if (value != null)
        {
          m_MainWindow = value.GetService<IMainWindow>();
          if (m_MainWindow != null)
          {
            m_MainWindow.DeactivateApplication += Host_Deactivate;
          }

          UpdateControls();
        }
      }
    }
        
    //--------------------------------------------------------------------------
    protected override void AttachSharedDataManager(IDataStoreContainer SharedDataManager)
    {
      base.AttachSharedDataManager(SharedDataManager);

      // May return null, and then the checkboxes and resolution keep their current values and
      // GenerateTo does nothing.
      m_SharedData = SharedDataManager.TryFindOrCreateDataStore<LogFileData>();
      if (m_SharedData != null)
      {
        tsbIncludeDate.Checked = m_SharedData.IncludeDateDefault;
        tsbIncludeTime.Checked = m_SharedData.IncludeTimeDefault;

        // Applies the shared resolution before the format is rebuilt, because
        // UpdateTimestampFormat reads the resolution menu items.
        CheckResolution(m_SharedData.TimeResolution);

        UpdateTimestampFormat();
        UpdateTimeStampingState();
      }
    }

    //--------------------------------------------------------------------------
    protected override void ConnectionStateChanged(bool bConnected)
    {
      // With auto-start on, a connect opens the log only if it is closed, and a disconnect closes
      // it only if the connect had opened it.
      if (m_bAutoStartLogging)
      {
        if (bConnected)
        {
          if (!IsLoggingEnabled)
          {
            m_bLoggingStartedAutomatically = true;
            StartLogging();
          }
        }
        else
        {
          if (m_bLoggingStartedAutomatically)
          {
            // only stop logging if we started it
            StopLogging();
          }
        }
      }

      UpdateControls();
    }

    //--------------------------------------------------------------------------
    private void Host_Deactivate(object sender, EventArgs e)
    {
      // Flushes whenever the main window reports deactivation, so buffered data reaches disk while
      // the user is in another program.
      FlushLog();
    }

    //--------------------------------------------------------------------------
    private void UpdateControls()
    {
      bool bLogging = IsLoggingEnabled;

      // The path can change only while no log is open; a new path takes effect at the next
      // StartLogging.
      bttnConfigureLogPath.Enabled = !bLogging;

      bool bWasChecked = tsbEnableLog.Checked;
      tsbEnableLog.Checked = bLogging;

      // Acts only on a change of state: entering logging zeroes the counters and starts the icon
      // timer, and leaving it stops the timer and restores the idle icon.
      if (bWasChecked != tsbEnableLog.Checked)
      {
        if (tsbEnableLog.Checked)
        {
          lock (m_oWriteCountLock)
          {
            m_nLastWritten = 0;
            m_nWritten = 0;
          }
          timerWriting.Enabled = true;
        }
        else
        {
          timerWriting.Enabled = false;
          tsbEnableLog.Image = Resources.WriteFile;
        }
      }

      tsbEnableLog.Enabled = true;

      // Clear needs a closed log and an existing file, because tsbClear_Click deletes that file.
      tsbClear.Enabled = (!bLogging && !String.IsNullOrEmpty(m_strLogFileName) && File.Exists(m_strLogFileName));

      bttnCopyLogPath.Enabled = !String.IsNullOrEmpty(m_strLogFileName);
      bttnBrowseLogFile.Enabled = !String.IsNullOrEmpty(m_strLogFileName);
    }

    //--------------------------------------------------------------------------
    private void timerWriting_Tick(object sender, EventArgs e)
    {
      // If bytes arrived since the previous tick (for example the total went from 120 to 300), the
      // icon switches to WriteFileMore and 300 becomes the new baseline; with no change it reverts
      // to WriteFile.
      lock (m_oWriteCountLock)
      {
        if (m_nWritten == m_nLastWritten)
        {
          tsbEnableLog.Image = Resources.WriteFile;
        }
        else
        {
          m_nLastWritten = m_nWritten;
          tsbEnableLog.Image = Resources.WriteFileMore;
        }
      }

      DateTime dtNow = DateTime.UtcNow;
      TimeSpan tsElapsed = dtNow - m_dtLastFlush;
      // After more than 10 seconds since the last flush, either from here or from any other
      // FlushLog call, the log is flushed with errors shown as warnings.
      if (tsElapsed.TotalSeconds > c_nFlushIntervalSeconds)
      {
        // almost every windows editor does periodic flushing to minimize data loss in
        // case of a crash.
        FlushLog(true);
        // FlushLog has already stamped m_dtLastFlush; this sets it to the same tick time.
        m_dtLastFlush = dtNow;
      }
    }

    //--------------------------------------------------------------------------
    protected void WroteBytes(int nWritten)
    {
      // Called by derived writers to feed the activity icon; counts only accumulate, and
      // UpdateControls resets them when logging starts.
      lock (m_oWriteCountLock)
      {
        m_nWritten += nWritten;
      }
    }

    //--------------------------------------------------------------------------
    private void tsbInsertTimestamp_ButtonClick(object sender, EventArgs e)
    {
      // Turning timestamps on with neither part selected turns on the time part, and turning them
      // off clears both parts. UpdateTimeStampingState then recomputes the button from those
      // parts. Unlike UpdateTimestamp, this path does not write the shared defaults.
      tsbInsertTimestamp.Checked = !tsbInsertTimestamp.Checked;

      if (tsbInsertTimestamp.Checked
        && !tsbIncludeDate.Checked
        && !tsbIncludeTime.Checked)
      {
        tsbIncludeTime.Checked = true;
      }
      else if (!tsbInsertTimestamp.Checked)
      {
        tsbIncludeDate.Checked = false;
        tsbIncludeTime.Checked = false;
      }

      UpdateTimestampFormat();
      UpdateTimeStampingState();
      Dirty = true;
    }

    //--------------------------------------------------------------------------
    private void tsbIncludeDate_Click(object sender, EventArgs e)
    {
      tsbIncludeDate.Checked = !tsbIncludeDate.Checked;
      // UpdateTimestamp also syncs the insert button, so clearing the last of date and time
      // unchecks it.
      UpdateTimestamp();
    }

    //--------------------------------------------------------------------------
    private void tsbIncludeTime_Click(object sender, EventArgs e)
    {
      tsbIncludeTime.Checked = !tsbIncludeTime.Checked;
      UpdateTimestamp();
    }

    //--------------------------------------------------------------------------
    private void tsbTimeResolutionMinutes_Click(object sender, EventArgs e)
    {
      // Each resolution handler checks one item, unchecks the others, then rebuilds the format and
      // stores the choice as the shared default.
      CheckResolution(TimeResolution.Minutes);
      UpdateTimestamp();
    }

    //--------------------------------------------------------------------------
    private void tsbTimeResolutionSeconds_Click(object sender, EventArgs e)
    {
      CheckResolution(TimeResolution.Seconds);
      UpdateTimestamp();
    }

    //--------------------------------------------------------------------------
    private void tsbTimeResolution100ms_Click(object sender, EventArgs e)
    {
      CheckResolution(TimeResolution.TenthsOfSeconds);
      UpdateTimestamp();
    }

    //--------------------------------------------------------------------------
    private void tsbTimeResolution10ms_Click(object sender, EventArgs e)
    {
      CheckResolution(TimeResolution.HundredthsOfSeconds);
      UpdateTimestamp();
    }

    //--------------------------------------------------------------------------
    private void tsbTimeResolution1ms_Click(object sender, EventArgs e)
    {
      CheckResolution(TimeResolution.ThousandthsOfSeconds);
      UpdateTimestamp();
    }

    //--------------------------------------------------------------------------
    private TimeResolution GetTimeResolution()
    {
      // Returns the first checked item from coarsest to finest, or Seconds when none is checked.
      if (tsbTimeResolutionMinutes.Checked)
      {
        return TimeResolution.Minutes;
      }

      if (tsbTimeResolutionSeconds.Checked)
      {
        return TimeResolution.Seconds;
      }

      if (tsbTimeResolution100ms.Checked)
      {
        return TimeResolution.TenthsOfSeconds;
      }

      if (tsbTimeResolution10ms.Checked)
      {
        return TimeResolution.HundredthsOfSeconds;
      }

      if (tsbTimeResolution1ms.Checked)
      {
        return TimeResolution.ThousandthsOfSeconds;
      }

      return TimeResolution.Seconds;
    }

    //--------------------------------------------------------------------------
    private void CheckResolution(TimeResolution Resolution)
    {
      // Checks at most one item; a value outside these five leaves all of them unchecked.
      tsbTimeResolutionMinutes.Checked = (Resolution == TimeResolution.Minutes);
      tsbTimeResolutionSeconds.Checked = (Resolution == TimeResolution.Seconds);
      tsbTimeResolution100ms.Checked = (Resolution == TimeResolution.TenthsOfSeconds);
      tsbTimeResolution10ms.Checked = (Resolution == TimeResolution.HundredthsOfSeconds);
      tsbTimeResolution1ms.Checked = (Resolution == TimeResolution.ThousandthsOfSeconds);
    }

    //--------------------------------------------------------------------------
    private void tsbEnableLog_Click(object sender, EventArgs e)
    {
      // Toolbar button and menu item both toggle the log; the flag below marks the log as
      // user-controlled either way, so auto-stop on disconnect no longer applies.
      if (IsLoggingEnabled)
      {
        StopLogging();
      }
      else
      {
        StartLogging();
      }

      m_bLoggingStartedAutomatically = false;
    }

    //--------------------------------------------------------------------------
    private void tsbClear_Click(object sender, EventArgs e)
    {
      string strFileName = m_strLogFileName;

      // Rechecks the conditions because the button state can be stale; the file is deleted only
      // after the user answers Yes.
      if (!IsLoggingEnabled && !String.IsNullOrEmpty(strFileName) && File.Exists(strFileName))
      {
        string strPrompt = String.Format(Resources.msgConfirmLogFileDelete, Path.GetFileName(strFileName));

        if (MessageBox.Show(this, strPrompt, Application.ProductName,
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          File.Delete(strFileName);
        }
      }

      // With the file gone, this disables Clear again.
      UpdateControls();
    }

    //--------------------------------------------------------------------------
    private void mnuAutoStartLogging_Click(object sender, EventArgs e)
    {
      m_bAutoStartLogging = !m_bAutoStartLogging;
    }

    //--------------------------------------------------------------------------
    private void tsbEnableLogging_DropDownOpening(object sender, EventArgs e)
    {
      mnuEnableLogging.Checked = IsLoggingEnabled;
      mnuAutoStartLogging.Checked = m_bAutoStartLogging;
    }

    //--------------------------------------------------------------------------
		private void mnuAllowCommandSetFilename_Click(object sender, EventArgs e)
		{
			m_bAllowCommandsToSetLogFilename = !m_bAllowCommandsToSetLogFilename;
		}

    //--------------------------------------------------------------------------
    private void bttnConfigureLogPath_Click(object sender, EventArgs e)
    {
      IProjectFile Persistence = GetProjectPersistence();
      // The project folder, or null when there is no project, lets the dialog show paths relative
      // to it.
      string strProjectPath = (Persistence != null) ? Persistence.ProjectFolder : null;

      using (frmEditBaseFolder dlg = new frmEditBaseFolder(m_LogPathBuilder, strProjectPath))
      {
        dlg.ShowCommandOptions = m_bSupportsCommands;
        dlg.AllowSerialCommandsToControlLogging = m_bAllowCommandsToControlLogging;
        dlg.AllowSerialCommandsToSetFilename = m_bAllowCommandsToSetLogFilename;

        // Path and command permissions change only on OK; a cancel leaves all three unchanged.
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          m_bAllowCommandsToControlLogging = dlg.AllowSerialCommandsToControlLogging;
          m_bAllowCommandsToSetLogFilename = dlg.AllowSerialCommandsToSetFilename;
          m_LogPathBuilder = dlg.Path;
        }
      }
    }

    //--------------------------------------------------------------------------
    private void UpdateTimestamp()
    {
      UpdateTimestampFormat();
      UpdateTimeStampingState();

      // Stores the choices as shared defaults, which AttachSharedDataManager applies to instances
      // attached to the same store.
      if (m_SharedData != null)
      {
        m_SharedData.IncludeTimeDefault = tsbIncludeTime.Checked;
        m_SharedData.IncludeDateDefault = tsbIncludeDate.Checked;
        m_SharedData.TimeResolution = GetTimeResolution();
      }

      Dirty = true;
    }

    //--------------------------------------------------------------------------
    private void UpdateTimeStampingState()
    {
      // Timestamps are on exactly when date or time is included, and the button and the event are
      // brought into line with that.
      bool bInsertTimestamp = tsbIncludeTime.Checked || tsbIncludeDate.Checked;
      if (bInsertTimestamp != tsbInsertTimestamp.Checked)
      {
        tsbInsertTimestamp.Checked = bInsertTimestamp;
      }

      if (bInsertTimestamp)
      {
        m_evtPrependTimestamp.Set();
      }
      else
      {
        m_evtPrependTimestamp.Reset();
      }
    }

    //--------------------------------------------------------------------------
    private void UpdateTimestampFormat()
    {
      // Example: date and time at 10 ms resolution build "yyyy-MM-dd HH:mm:ss.ff" plus a tab; time
      // only at Minutes builds "HH:mm" plus a tab; with neither, the format is just the tab.
      StringBuilder Format = new StringBuilder();
      if (tsbIncludeDate.Checked)
      {
        Format.Append("yyyy-MM-dd");
      }

      if (tsbIncludeTime.Checked)
      {
        if (Format.Length > 0)
        {
          Format.Append(' ');
        }

        Format.Append("HH:mm");

        bool bForAtLeastSeconds = tsbTimeResolutionSeconds.Checked
          || tsbTimeResolution100ms.Checked
          || tsbTimeResolution10ms.Checked
          || tsbTimeResolution1ms.Checked;
        if (bForAtLeastSeconds)
        {
          Format.Append(":ss");
        }

        bool bForAtLeast100Ms = tsbTimeResolution100ms.Checked
          || tsbTimeResolution10ms.Checked
          || tsbTimeResolution1ms.Checked;
        if (bForAtLeast100Ms)
        {
          Format.Append(".f");
        }

        bool bForAtLeast10Ms = tsbTimeResolution10ms.Checked
          || tsbTimeResolution1ms.Checked;
        if (bForAtLeast10Ms)
        {
          Format.Append("f");
        }

        if (tsbTimeResolution1ms.Checked)
        {
          Format.Append("f");
        }
      }

      // separate timestamp from rest of line
      Format.Append('\t');

      lock (m_oTimeStampLock)
      {
        m_strTimeStampFormat = Format.ToString();
      }
    }

    //--------------------------------------------------------------------------
		/// <summary>
		/// returns the string version of the timestamp
		/// </summary>
		protected string GetTimestamp()
    {
      lock (m_oTimeStampLock)
      {
        // Uses local time, formatted under the lock so the format and the current time are read
        // together.
        return DateTime.Now.ToString(m_strTimeStampFormat);
      }
    }


    //--------------------------------------------------------------------------
    private void StartLogging()
    {
      try
      {
        // The path is resolved against the current project folder on every start, so the
        // parameterized name may differ between sessions.
        String strPath = GetLogFilePath();

        if (!IsLoggingEnabled)
        {
          // Creates the target folder first so that opening the file does not fail on a missing
          // directory.
          Directory.CreateDirectory(Path.GetDirectoryName(strPath));

          // The name is stored and shown before OpenLogFile, so it is still set if the open
          // throws.
          m_strLogFileName = strPath;
          txtLogFilePath.Text = m_strLogFileName;

          OpenLogFile(m_strLogFileName);
        }
      }
      catch (Exception ex) when (ex is DirectoryNotFoundException
        || ex is ArgumentException || ex is SecurityException
        || ex is IOException || ex is UnauthorizedAccessException)
      {
        // File system and argument failures are reported to the user instead of escaping to the
        // caller; UpdateControls runs either way.
        ShowErrorToUser(ex);
      }

      UpdateControls();
    }

    //--------------------------------------------------------------------------
    private void StopLogging()
    {
      try
      {
        // CloseLogFile handles its own I/O errors and refreshes the controls.
        if (IsLoggingEnabled)
        {
          CloseLogFile();
        }
      }
      catch (DirectoryNotFoundException ex)
      {
        ShowErrorToUser(ex);
      }
    }

    //--------------------------------------------------------------------------
    private string GetLogFilePath()
    {
      IProjectFile projectPersistence = GetProjectPersistence();
      // A null project folder is passed through when no project file exists.
      return m_LogPathBuilder.ResolvePath(projectPersistence?.ProjectFolder);
    }

		//--------------------------------------------------------------------------
    protected virtual bool IsLoggingEnabled
    {
      get
      {
        // The base never logs, so a derived class that writes a file must override this along with
        // OpenLogFile.
        return false;
      }
    }
    
    //--------------------------------------------------------------------------
    protected virtual void OpenLogFile(string strPath)
    {
      // do nothing, override to do work
    }

    //--------------------------------------------------------------------------
    protected void CloseLogFile(bool bErrorAsWarning = false)
    {
      try
      {
        // A log whose stream is already disposed counts as closed. An I/O error is shown as a
        // warning for background callers and as an error otherwise.
        DoCloseLogFile();
      }
      catch (ObjectDisposedException)
      {
        // treat as if is closed - ignore flush exception
        // can happen if serial is already disposed
      }
      catch (IOException ex)
      {
        if (bErrorAsWarning)
        {
          ShowWarning(ex.Message);
        }
        else
        {
          ShowErrorToUser(ex);
        }
      }

      // Runs even after an error, so the toolbar reflects whatever IsLoggingEnabled now reports.
      UpdateControls();
    }

    //--------------------------------------------------------------------------
    protected virtual void DoCloseLogFile()
    {
      // do nothing, override to do work
    }

    //--------------------------------------------------------------------------
    protected void FlushLog(bool bErrorAsWarning = false)
    {
      try
      {
        // Stamped before the flush, so a failed flush also restarts the 10 second timer window.
        m_dtLastFlush = DateTime.UtcNow;
        DoFlushLog();
      }
      catch (Exception ex) when (ex is ObjectDisposedException || ex is IOException)
      {
        // this can happen if the attached serial port is disposed
        CloseLogFile(bErrorAsWarning);
      }
    }

    //--------------------------------------------------------------------------
    protected virtual void DoFlushLog()
    {
      // do nothing, derived classes will override to do actual work
    }

    //--------------------------------------------------------------------------
    private void DoStartLogging(string strChannel)
    {
      // Each command handler checks IsDisposed, because the call may arrive after the control has
      // been disposed. It ignores commands for channels the selector does not include, and acts
      // only if the matching allow flag is on.
      if (!this.IsDisposed && ccChannelSelector.SelectedChannels.IncludeChannel(strChannel))
      {
        if (m_bAllowCommandsToControlLogging)
        {
          // really ought to just reopen the file with the same name, but this is easier...
          StopLogging();
          StartLogging();
        }
        else
        {
          ShowWarning("Enable 'Allow commands to control logging' to start logging using command");
        }
      }
    }
    
    //--------------------------------------------------------------------------
		private void DoLogTo(string strChannel, string strFilename)
		{
			if (!this.IsDisposed && ccChannelSelector.SelectedChannels.IncludeChannel(strChannel))
			{
        if (m_bAllowCommandsToSetLogFilename)
        {
          // Only a bare name replaces the filename pattern, so a command cannot move the log to
          // another folder; the log is restarted so the new pattern is resolved at once.
          if (IsFileNameOnly(strFilename))
          {
            StopLogging();
            m_LogPathBuilder.FilenamePattern = strFilename;
            StartLogging();
          }
          else
          {
            ShowWarning("Log file name set by command must not include a folder or drive");
          }
        }
        else
        {
          ShowWarning("Enable 'Allow commands to set log file name' to start logging using command");
        }
      }
		}

    //--------------------------------------------------------------------------
    private static bool IsFileNameOnly(string strFilename)
    {
      // Null or empty counts as a bare name. Examples: "run1.txt" gives true, "logs\run1.txt"
      // false because of the separator, "C:run1.txt" false because of the volume separator, and
      // ".." false.
      if (String.IsNullOrEmpty(strFilename))
      {
        return true;
      }

      char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, Path.VolumeSeparatorChar };
      return strFilename.IndexOfAny(separators) < 0 && strFilename != "." && strFilename != "..";
    }

    //--------------------------------------------------------------------------
    private void DoStopLogging(string strChannel)
    {
      if (!this.IsDisposed && ccChannelSelector.SelectedChannels.IncludeChannel(strChannel))
      {
        if (m_bAllowCommandsToControlLogging)
        {
          StopLogging();
        }
        else
        {
          ShowWarning("Enable 'Allow commands to control logging' to stop logging using command");
        }
      }
    }

    //--------------------------------------------------------------------------
    private void DoFlushLog(string strChannel)
    {
      if (!this.IsDisposed && ccChannelSelector.SelectedChannels.IncludeChannel(strChannel))
      {
        if (m_bAllowCommandsToControlLogging)
        {
          // Flush errors caused by a command are shown as warnings.
          FlushLog(true);
        }
        else
        {
          ShowWarning("Enable 'Allow commands to control logging' to flush log using command");
        }
      }
    }

    //--------------------------------------------------------------------------
    public Control CreateReportPropertiesUI()
    {
      return new ccNoSettings();
    }

    //--------------------------------------------------------------------------
    public void GenerateTo(FileNameTemplateProcessor TemplateProcessor)
    {
      // Reports work only once the shared store is attached; the flush comes first so the copy
      // includes buffered data.
      if (m_SharedData != null)
      {
        FlushLog();

        string strLogFile = m_strLogFileName;
        if (File.Exists(strLogFile))
        {
          string strFilename = Path.GetFileName(strLogFile);
          // The copy keeps the log file's name in the folder the template processor resolves, and
          // overwrites any existing file there.
          string strFinalPath = TemplateProcessor.ResolvePath(strFilename);
          File.Copy(strLogFile, strFinalPath, true);
        }
      }
    }

    //--------------------------------------------------------------------------
    void ILogFile.LogTo(string strChannel, string strFilename)
    {
      // Each ILogFile entry point passes its work to TaskHelper.InvokeOn with this control, and
      // the matching Do method runs the channel and permission checks.
      TaskHelper.InvokeOn(this, () =>
      {
        DoLogTo(strChannel, strFilename);
      });
    }

    //--------------------------------------------------------------------------
    void ILogFile.StartLogging(string strChannel)
    {
      TaskHelper.InvokeOn(this, () =>
      {
        DoStartLogging(strChannel);
      });
    }

    //--------------------------------------------------------------------------
    void ILogFile.StopLogging(string strChannel)
    {
      TaskHelper.InvokeOn(this, () =>
      {
        DoStopLogging(strChannel);
      });
    }

    //--------------------------------------------------------------------------
    void ILogFile.Flush(string strChannel)
    {
      TaskHelper.InvokeOn(this, () =>
      {
        DoFlushLog(strChannel);
      });
    }

    //--------------------------------------------------------------------------
    private void bttnCopyLogPath_Click(object sender, EventArgs e)
    {
      if (!String.IsNullOrEmpty(m_strLogFileName))
      {
        // The tooltip for this button says it copies the path to the clipboard, and it does
        // nothing before a log has been started.
        m_strLogFileName.SafelySetText();
      }
    }

    //--------------------------------------------------------------------------
    private void bttnBrowseLogFile_Click(object sender, EventArgs e)
    {
      if (!String.IsNullOrEmpty(m_strLogFileName))
      {
        // Uses the last log path even when the file has since been deleted by Clear.
        WindowsExplorer.ExploreItem(m_strLogFileName);
      }
    }
  }
}
