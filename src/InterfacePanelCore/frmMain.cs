/*
 * Builds the application's main window and acts as the hub that ties the serial source, the audio
 * library, the report manager, speech and the visualizer tabs to one shared service registry.
 * Visualizer types are found by reflection and offered in the Add menu. Opening a project swaps
 * the registered project, rebuilds the visualizer tabs from the file's XML and then lets the
 * persistors load their packages. Saving writes the visualizers through a callback. Closing asks
 * every component persistor for consent before tearing anything down, and connection-state and
 * error reports from other threads are marshalled back onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using ZENVAREL;
using ZENVAREL.Components;
using ZENVAREL.Controls;
using ZENVAREL.Documentation;
using ZENVAREL.Persistence;
using ZENVAREL.Policy;
using ZENVAREL.Project;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.Services;
using ZENVAREL.Services.Components;
using ZENVAREL.Shell;
using ZENVAREL.Visualizers;

namespace InterfacePanelCore
{
    /// <summary>
    /// The program's main window: it owns the project, the serial source, the program's components and the
    /// visualizers, each in a tab.
    /// </summary>
    public partial class frmMain : Form, IErrorReporter, IMainWindow
    {
        /// <summary>
        /// Pairs of description and pattern separated by bars, shared by the Open and Save As
        /// dialogs.
        /// </summary>
        private const string c_strFileFilter = "ZENVAREL projects (*.zvp)|*.zvp|All files (*.*)|*.*";

        /// <summary>
        /// Its Services property is the registry every service below is added to and that
        /// components resolve from.
        /// </summary>
        private readonly ComponentContainer m_Components = new ComponentContainer();
        private readonly SerialSource m_Source;
        private readonly AudioLibraryManager m_AudioLibrary = new AudioLibraryManager();
        private readonly ReportManager m_ReportManager;
        private readonly TextToSpeechManager m_Speech = new TextToSpeechManager();
        /// <summary>
        /// Given the project's package on load and passed to ProjectFile.Save; the report manager
        /// takes part through a ReportManagerPersistor wrapper rather than directly.
        /// </summary>
        private readonly IApplicationComponentPackagePersistor[] m_PackagePersistors;
        /// <summary>
        /// Receive the lifecycle calls DoNew, DoLoadStarted, DoLoadComplete, QueryClose and
        /// DoClose, in the order set by the project and window methods below.
        /// </summary>
        private readonly IApplicationComponentPersistor[] m_ComponentPersistors;
        private ProjectFile m_Project;

        /// <summary>
        /// Raised whenever this form is deactivated; see frmMain_Deactivate.
        /// </summary>
        public event EventHandler DeactivateApplication;

        /// <summary>
        /// Only the first argument is used, as the path of a project to open; any further ones are
        /// ignored.
        /// </summary>
        public frmMain(string[] astrArgs)
        {
            InitializeComponent();

            // Services are registered before SerialSource is constructed because its constructor
            // receives the registry.
            var Services = m_Components.Services;
            Services.AddService(typeof(IPolicyManager), new PolicyManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENVAREL.policy.xml")));
            Services.AddService(typeof(IDocProvider), new DocProvider());
            Services.AddService(typeof(IErrorReporter), this);
            Services.AddService(typeof(IMainWindow), this);
            Services.AddService(typeof(IAudioLibraryCommands), m_AudioLibrary);
            Services.AddService(typeof(ITextToSpeechCommands), m_Speech);
            m_Source = new SerialSource(Services);
            m_Source.ConnectionStateChanged += Source_ConnectionStateChanged;
            Services.AddService(typeof(SerialSource), m_Source);
            // The same registry is also published through the static AppServices.Provider.
            AppServices.Provider = Services;

            m_ReportManager = new ReportManager(m_AudioLibrary);
            // Keeps the menu check mark in step when the setting changes from anywhere, including
            // the menu toggle.
            m_ReportManager.ScheduledReportsEnabledChanged += (s, e) => mnuScheduledReports.Checked = m_ReportManager.ScheduledReportsEnabled;
            // The lambda reads m_Project when it fires, so it always marks whichever project is
            // current at that moment.
            m_ReportManager.ReportGenerated += (s, e) => m_Project.MarkDirty();
            m_Components.Add(m_AudioLibrary);
            m_Components.Add(m_ReportManager);
            m_Components.Add(m_Speech);
            m_PackagePersistors = new IApplicationComponentPackagePersistor[] { m_AudioLibrary, new ReportManagerPersistor(m_ReportManager), m_Speech };
            m_ComponentPersistors = new IApplicationComponentPersistor[] { m_AudioLibrary, m_ReportManager };

            // One Add submenu entry per discovered type, titled by its VisualizerAttribute.Name;
            // each click adds that type and marks the project dirty.
            foreach (Type VisualizerType in VisualizerTypes)
            {
                mnuAddVisualizer.DropDownItems.Add(VisualizerType.GetCustomAttribute<VisualizerAttribute>().Name, null, (s, e) =>
                {
                    AddVisualizer(VisualizerType);
                    m_Project.MarkDirty();
                });
            }
            // The port list is read once at startup; the combo stays editable, so names that are
            // not listed can still be typed.
            cbPort.Items.AddRange(SerialPort.GetPortNames());
            cbBaud.Text = "9600";

            // An untitled project is set first so m_Project is never null, even when opening the
            // command-line file fails and OpenProject returns early.
            SetProject(new ProjectFile());
            if (astrArgs.Length > 0)
            {
                OpenProject(astrArgs[0]);
            }
            UpdateConnectionControls();
        }

        #region Project
        internal ProjectFile Project
        {
            get { return m_Project; }
        }

        internal IEnumerable<ccSerialVisualizer> Visualizers
        {
            // Lazily evaluated on each enumeration and assumes the first control of every tab is a
            // ccSerialVisualizer; any other tab content would make the cast throw.
            get { return tcVisualizers.TabPages.Cast<TabPage>().Select(x => (ccSerialVisualizer)x.Controls[0]); }
        }

        /// <summary>
        /// Replaces the project registered under both IProjectFile and IDataStoreContainer so
        /// services resolve to the new one. The title handler is attached to the new project only.
        /// </summary>
        private void SetProject(ProjectFile NewProject)
        {
            var Services = m_Components.Services;
            Services.RemoveService(typeof(IProjectFile));
            Services.RemoveService(typeof(IDataStoreContainer));
            m_Project = NewProject;
            Services.AddService(typeof(IProjectFile), m_Project);
            Services.AddService(typeof(IDataStoreContainer), m_Project);
            m_Project.DirtyChanged += (s, e) => UpdateTitle();
            mnuScheduledReports.Checked = m_ReportManager.ScheduledReportsEnabled;
            UpdateTitle();
        }

        private void UpdateTitle()
        {
            // Example: FilePath "D:\\lab\\plant.zvp" while dirty gives "ZENVAREL - plant.zvp*"; a
            // project with no path, when clean, gives "ZENVAREL - Untitled".
            string strName = m_Project.FilePath == null ? "Untitled" : Path.GetFileName(m_Project.FilePath);
            Text = "ZENVAREL - " + strName + (m_Project.IsDirty ? "*" : string.Empty);
        }

        /// <summary>
        /// Visualizers are closed and persistors reset before the fresh project is registered.
        /// </summary>
        internal void NewProject()
        {
            RemoveVisualizers();
            foreach (var Persistor in m_ComponentPersistors)
            {
                Persistor.DoNew();
            }
            SetProject(new ProjectFile());
        }

        internal void OpenProject(string strPath)
        {
            // Open fails before anything changes. IO, XML and access errors go to the status bar
            // and leave the current project intact; other exceptions propagate to the caller.
            ProjectFile Opened;
            try
            {
                Opened = ProjectFile.Open(strPath);
            }
            catch (Exception x) when (x is IOException || x is XmlException || x is UnauthorizedAccessException)
            {
                ShowError(x.Message);
                return;
            }

            // DoLoadStarted goes out before visualizers and packages are rebuilt, and
            // DoLoadComplete only after both are done.
            foreach (var Persistor in m_ComponentPersistors)
            {
                Persistor.DoLoadStarted();
            }
            RemoveVisualizers();
            SetProject(Opened);

            // Null when the file holds no visualizer section; the project then opens with no tabs.
            if (Opened.Visualizers != null)
            {
                foreach (XmlNode xnVisualizer in Opened.Visualizers.SelectNodes("visualizer"))
                {
                    // Matches the node's "id" attribute against each type's
                    // VisualizerAttribute.Id; a node whose id is missing or unknown is skipped
                    // silently.
                    Type VisualizerType = VisualizerTypes.FirstOrDefault(x => x.GetCustomAttribute<VisualizerAttribute>().Id == xnVisualizer.Attributes["id"]?.Value);
                    if (VisualizerType != null)
                    {
                        // For a singleton type, AddVisualizer returns the existing instance, so a
                        // second node of that type loads its state into the same visualizer.
                        AddVisualizer(VisualizerType).LoadState(xnVisualizer);
                    }
                }
            }

            foreach (var Persistor in m_PackagePersistors)
            {
                Persistor.Load(Opened.Package);
            }
            foreach (var Persistor in m_ComponentPersistors)
            {
                Persistor.DoLoadComplete();
            }
            // Tabs were titled from ContentName before LoadState ran, so they are renamed in case
            // the loaded state changed it.
            UpdateTabNames();
            UpdateTitle();
        }

        internal void SaveProject(string strPath)
        {
            try
            {
                // Visualizers are written through the SaveVisualizers callback and package data
                // through the persistors. The title refreshes whether or not the save succeeded.
                m_Project.Save(strPath, SaveVisualizers, m_PackagePersistors);
            }
            catch (Exception x) when (x is IOException || x is UnauthorizedAccessException)
            {
                ShowError(x.Message);
            }
            UpdateTitle();
        }

        /// <summary>
        /// Writes one "visualizer" element per tab, in tab order, tagged with the type's Id so
        /// OpenProject can find the type again.
        /// </summary>
        private void SaveVisualizers(XmlWriter xwOut)
        {
            foreach (ccSerialVisualizer Visualizer in Visualizers)
            {
                xwOut.WriteStartElement("visualizer");
                xwOut.WriteAttributeString("id", Visualizer.GetType().GetCustomAttribute<VisualizerAttribute>().Id);
                Visualizer.SaveState(xwOut, false);
                xwOut.WriteEndElement();
            }
        }
        #endregion

        #region Visualizers
        /// <summary>
        /// Computed once per process; only the assembly that defines ccSerialVisualizer is scanned,
        /// and only concrete subclasses carrying VisualizerAttribute qualify.
        /// </summary>
        private static readonly Type[] VisualizerTypes = typeof(ccSerialVisualizer).Assembly.GetTypes()
            .Where(x => typeof(ccSerialVisualizer).IsAssignableFrom(x) && !x.IsAbstract && x.GetCustomAttribute<VisualizerAttribute>() != null)
            .ToArray();

        internal ccSerialVisualizer AddVisualizer(Type VisualizerType)
        {
            // A type whose lifetime attribute says Singleton reuses its open instance. Without the
            // attribute, or with any other lifetime, every call creates a new tab. Example: adding
            // a singleton type twice leaves one tab and simply selects it.
            var Lifetime = VisualizerType.GetCustomAttribute<VisualizerLifetimeAttribute>();
            ccSerialVisualizer Visualizer = Visualizers.FirstOrDefault(x => x.GetType() == VisualizerType);
            if (Visualizer == null || Lifetime?.Lifetime != LifetimeOptions.Singleton)
            {
                Visualizer = (ccSerialVisualizer)Activator.CreateInstance(VisualizerType);
                Visualizer.Dock = DockStyle.Fill;
                var Page = new TabPage(Visualizer.ContentName);
                Page.Controls.Add(Visualizer);
                tcVisualizers.TabPages.Add(Page);
                m_Components.Add(Visualizer);
            }

            // The TabPage is the visualizer's parent, so the new or reused tab becomes the
            // selected one.
            tcVisualizers.SelectedTab = (TabPage)Visualizer.Parent;
            return Visualizer;
        }

        internal void CloseVisualizer(ccSerialVisualizer Visualizer)
        {
            // Focus moves to the tab control first when it is inside the visualizer being closed.
            if (Visualizer.ContainsFocus)
            {
                tcVisualizers.Focus();
            }
            m_Components.Remove(Visualizer);
            tcVisualizers.TabPages.Remove((TabPage)Visualizer.Parent);
            // Disposing the page also disposes the visualizer, since WinForms disposes child
            // controls with their parent.
            Visualizer.Parent.Dispose();
        }

        private void RemoveVisualizers()
        {
            // ToList takes a snapshot because each close removes a tab from the collection being
            // enumerated.
            foreach (ccSerialVisualizer Visualizer in Visualizers.ToList())
            {
                CloseVisualizer(Visualizer);
            }
        }

        private void UpdateTabNames()
        {
            foreach (ccSerialVisualizer Visualizer in Visualizers)
            {
                Visualizer.Parent.Text = Visualizer.ContentName;
            }
        }
        #endregion

        #region Connection
        internal SerialSource Source
        {
            get { return m_Source; }
        }

        private void Source_ConnectionStateChanged(object sender, EventArgs e)
        {
            // The source may raise this on another thread; BeginInvoke reposts it to the UI thread
            // without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(Source_ConnectionStateChanged), sender, e);
                return;
            }
            UpdateConnectionControls();
        }

        private void UpdateConnectionControls()
        {
            mnuConnect.Enabled = !m_Source.IsConnected;
            mnuDisconnect.Enabled = m_Source.IsConnected;
            // Example: "Connected to COM3 at 9600".
            lblConnection.Text = m_Source.IsConnected ? "Connected to " + m_Source.PortName + " at " + m_Source.BaudRate : "Not connected";
        }

        private void mnuConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-numeric baud text throws FormatException and a value beyond int throws
                // OverflowException; both are caught, as are connection failures. The status bar
                // is cleared only on success.
                m_Source.Open(cbPort.Text, int.Parse(cbBaud.Text));
                lblStatus.Text = string.Empty;
            }
            catch (Exception x) when (x is SerialConnectionException || x is FormatException || x is OverflowException)
            {
                ShowError(x.Message);
            }
        }

        private void mnuDisconnect_Click(object sender, EventArgs e)
        {
            m_Source.Close();
        }
        #endregion

        #region Menu
        private void mnuNew_Click(object sender, EventArgs e)
        {
            NewProject();
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog { Filter = c_strFileFilter })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    OpenProject(dlg.FileName);
                }
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            // A project that has never been saved goes through Save As to get a path.
            if (m_Project.FilePath == null)
            {
                mnuSaveAs_Click(sender, e);
            }
            else
            {
                SaveProject(m_Project.FilePath);
            }
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog { Filter = c_strFileFilter })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    SaveProject(dlg.FileName);
                }
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuCloseVisualizer_Click(object sender, EventArgs e)
        {
            // Nothing happens when no tab is selected; otherwise the tab closes and the project is
            // marked dirty.
            if (tcVisualizers.SelectedTab != null)
            {
                CloseVisualizer((ccSerialVisualizer)tcVisualizers.SelectedTab.Controls[0]);
                m_Project.MarkDirty();
            }
        }

        private void mnuConfigureReporting_Click(object sender, EventArgs e)
        {
            m_ReportManager.EditConfiguration(this, m_Project);
        }

        private void mnuGenerateReport_Click(object sender, EventArgs e)
        {
            try
            {
                m_ReportManager.GenerateReports();
            }
            catch (Exception x) when (x is IOException || x is UnauthorizedAccessException || x is ArgumentException)
            {
                ShowError(x.Message);
            }
        }

        private void mnuScheduledReports_Click(object sender, EventArgs e)
        {
            // The check mark follows through ScheduledReportsEnabledChanged rather than being set
            // here.
            m_ReportManager.ScheduledReportsEnabled = !m_ReportManager.ScheduledReportsEnabled;
            m_Project.MarkDirty();
        }

        private void mnuAudioClips_Click(object sender, EventArgs e)
        {
            // The project is marked dirty once the editor returns, whether or not anything
            // changed.
            m_AudioLibrary.EditClips();
            m_Project.MarkDirty();
        }

        private void mnuSpeechSettings_Click(object sender, EventArgs e)
        {
            m_Speech.PromptForConfiguration();
            m_Project.MarkDirty();
        }
        #endregion

        #region Window
        private void frmMain_Deactivate(object sender, EventArgs e)
        {
            DeactivateApplication?.Invoke(this, e);
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // All stops at the first persistor that refuses; the close is then cancelled and the
            // remaining persistors are not asked.
            if (!m_ComponentPersistors.All(x => x.QueryClose()))
            {
                e.Cancel = true;
                return;
            }

            // Teardown runs only after every persistor agreed: persistors close, tabs go, audio
            // stops, then the source and the container are disposed.
            foreach (var Persistor in m_ComponentPersistors)
            {
                Persistor.DoClose();
            }
            RemoveVisualizers();
            m_AudioLibrary.Stop();
            m_Source.Dispose();
            m_Components.Dispose();
        }

        /// <summary>
        /// Callable from any thread; the message replaces the status bar text and stays until
        /// something else overwrites it.
        /// </summary>
        public void ShowError(string strMessage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(ShowError), strMessage);
                return;
            }
            lblStatus.Text = strMessage;
        }
        #endregion
    }
}
