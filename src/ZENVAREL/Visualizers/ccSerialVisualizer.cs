/*
 * Forms the base control for visualizers, with its life driven by the Site setter: it detaches
 * from the old site, then attaches to the new one. Attaching hands the shared data store to
 * subclasses, calls the services hook, applies policies, registers report providers, and takes the
 * site's SerialSource as the available source and selects it. SelectSource releases the previous
 * source, hooks the new one's connection events and passes the connection state to subclasses. A
 * selector set through SetDefaultSourceSelector also routes the user's picks to SelectSource.
 * Subclasses take part only through the virtual hooks. Saved state carries the instance id, which
 * keys the policy lookup, so loading a different id reapplies policies.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using ZENVAREL.Controls;
using ZENVAREL.Policies;
using ZENVAREL.Policy;
using ZENVAREL.Project;
using ZENVAREL.Protocols.UI;
using ZENVAREL.Reporting;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.ServicesModel.Persistence;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// The base of every visualizer. Sited in the program's component container it joins the program's
    /// services, policies, reporting and serial source; unsited it leaves them again.
    /// </summary>
    public class ccSerialVisualizer : UserControl
    {
        /// <summary>
        /// Holds the source offered by the site; CurrentSource can differ when the selector picks
        /// something else, and it is null after detaching.
        /// </summary>
        private SerialSource m_AvailableSource;
        /// <summary>
        /// Stays null until SetDefaultSourceSelector runs; UpdateSourceSelector does nothing while
        /// it is null.
        /// </summary>
        private ccSourceSelector m_SourceSelector;

        public ccSerialVisualizer()
        {
            // Each instance starts with a fresh GUID; LoadState replaces it with the saved id so
            // the instance keeps its own policies.
            InstanceId = Guid.NewGuid().ToString();
            // Falls back to the type name when the class has no VisualizerAttribute.
            ContentName = GetType().GetCustomAttribute<VisualizerAttribute>()?.Name ?? GetType().Name;
            ReportEnabled = true;
        }

        #region Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string InstanceId { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ContentName { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReportEnabled { get; set; }

        protected ToolStrip MainToolStrip { get; set; }

        protected string HelpPath { get; set; }

        /// <summary>
        /// Only SelectSource changes it, which keeps the event hookup and the release calls paired.
        /// </summary>
        protected SerialSource CurrentSource { get; private set; }

        protected virtual string ExamplesFolder
        {
            get { return null; }
        }

        /// <summary>
        /// Setting it marks the project dirty.
        /// </summary>
        protected bool Dirty
        {
            // There is no getter, and assigning false does nothing, so the project cannot be
            // marked clean through this property.
            set
            {
                if (value)
                {
                    GetProjectPersistence()?.MarkDirty();
                }
            }
        }
        #endregion

        #region Site
        public override ISite Site
        {
            get { return base.Site; }
            set
            {
                // The old site is detached before base.Site changes, so its services can still be
                // reached. Assigning the same site again runs a full detach and re-attach.
                if (base.Site != null)
                {
                    DetachFromSite(base.Site);
                }

                base.Site = value;

                if (value != null)
                {
                    // This runs after base.Site is assigned, so members that use Site, such as
                    // ShowWarning, already see the new site during attach.
                    AttachToSite(value);
                }
            }
        }

        private void AttachToSite(ISite Site)
        {
            IDataStoreContainer SharedDataManager = Site.GetService<IDataStoreContainer>();
            if (SharedDataManager != null)
            {
                AttachSharedDataManager(SharedDataManager);
            }

            AttachToServices(Site);

            Site.Optionally<IPolicyManager>(ApplyPolicies);

            // Only visualizers that implement IReportProvider are registered; DetachFromSite
            // removes the same instance from the reporting manager.
            if (this is IReportProvider Provider)
            {
                Site.Optionally<IReportingManager>(rm => rm.RegisterProvider(Provider));
            }

            // Selecting the site's source right away means a newly sited visualizer starts on it
            // without user action.
            m_AvailableSource = Site.GetService<SerialSource>();
            SelectSource(m_AvailableSource);
        }

        private void DetachFromSite(ISite Site)
        {
            // Detaching runs in the reverse order of attaching: the source is released first, and
            // the subclass is told it is disconnected, before the services hook runs.
            SelectSource(null);
            m_AvailableSource = null;
            // This second update is needed because SelectSource(null) refreshed the selector while
            // m_AvailableSource was still set.
            UpdateSourceSelector();

            if (this is IReportProvider Provider)
            {
                Site.Optionally<IReportingManager>(rm => rm.RemoveProvider(Provider));
            }

            DetachFromServices(Site);
        }
        #endregion

        #region Source
        protected void SetDefaultSourceSelector(ccSourceSelector SourceSelector, ccMultiChannelSelector ChannelSelector = null)
        {
            m_SourceSelector = SourceSelector;
            // A pick in the selector goes through SelectSource, so the source is released and
            // attached the same way as when the site provides it.
            m_SourceSelector.SelectedSourceChanged += (s, e) => SelectSource(m_SourceSelector.SelectedSource);
            // Filling the selector here shows the current sources even when the selector is set
            // after the control was sited.
            UpdateSourceSelector();
        }

        private void SelectSource(SerialSource Source)
        {
            // The handler is removed before ReleaseSource, so the released source's events stop
            // reaching this control. Selecting the same source again releases it and attaches it
            // again.
            if (CurrentSource != null)
            {
                CurrentSource.ConnectionStateChanged -= Source_ConnectionStateChanged;
                ReleaseSource(CurrentSource);
            }

            CurrentSource = Source;

            if (CurrentSource != null)
            {
                AttachToSource(CurrentSource);
                CurrentSource.ConnectionStateChanged += Source_ConnectionStateChanged;
            }

            // Subclasses get a connection state on every selection, false when there is no source.
            ConnectionStateChanged(CurrentSource != null && CurrentSource.IsConnected);
            UpdateSourceSelector();
        }

        private void UpdateSourceSelector()
        {
            m_SourceSelector?.SetSources(m_AvailableSource, CurrentSource);
        }

        private void Source_ConnectionStateChanged(object sender, EventArgs e)
        {
            // The source can raise the event on another thread; BeginInvoke queues the same
            // handler onto the UI thread and returns without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(Source_ConnectionStateChanged), sender, e);
                return;
            }

            // The sender check drops queued events from a source that was replaced before they
            // ran.
            if (sender == CurrentSource)
            {
                ConnectionStateChanged(CurrentSource.IsConnected);
            }
        }

        protected virtual void AttachToSource(SerialSource NewSource)
        {
        }

        protected virtual void ReleaseSource(SerialSource Source)
        {
        }

        protected virtual void ConnectionStateChanged(bool bConnected)
        {
        }
        #endregion

        #region Services
        protected virtual void AttachSharedDataManager(IDataStoreContainer SharedDataManager)
        {
        }

        protected virtual void AttachToServices(IServiceProvider ServiceProvider)
        {
        }

        protected virtual void DetachFromServices(IServiceProvider ServiceProvider)
        {
        }

        protected virtual void Cleanup()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cleanup runs only on explicit disposal, not when the finalizer calls
                // Dispose(false).
                Cleanup();
            }
            base.Dispose(disposing);
        }

        protected IProjectFile GetProjectPersistence()
        {
            return Site.GetService<IProjectFile>();
        }

        protected void ShowWarning(string strMessage)
        {
            // Without a site the warning is dropped.
            Site?.Optionally<IErrorReporter>(er => er.ShowError(strMessage));
        }

        protected void ShowErrorToUser(Exception Error)
        {
            // Only the exception's Message is shown.
            ShowWarning(Error.Message);
        }
        #endregion

        #region Policies
        protected virtual void ApplyPolicies(IPolicyManager PolicyManager)
        {
        }

        protected void ApplySerialVisualizerPolicy(IPolicyManager PolicyManager, ccSourceSelector SourceSelector, ccMultiChannelSelector ChannelSelector, ToolStripItem OtherChannelSelector = null)
        {
            // The policy is looked up by InstanceId, which is why LoadState reapplies policies
            // when the saved id differs.
            if (PolicyManager.TryGetPolicy(out SerialVisualizerPolicyData Policy, InstanceId))
            {
                // The source selector is set directly, so a policy can show it as well as hide it.
                // The channel selectors use &=, so a policy can only hide them and never shows one
                // that is already hidden.
                SourceSelector.Available = !Policy.HideSourceSelector;
                if (ChannelSelector != null)
                {
                    ChannelSelector.Available &= !Policy.HideChannelSelector;
                }
                if (OtherChannelSelector != null)
                {
                    OtherChannelSelector.Available &= !Policy.HideChannelSelector;
                }
            }
        }
        #endregion

        #region Toolbar
        /// <summary>
        /// Adds the visualizer's own buttons (Help) to its toolbar.
        /// </summary>
        protected void AddControls(ToolStrip Target)
        {
            // A right-aligned Help button is added only when the class has a
            // VisualizerDocumentationAttribute.
            Uri Documentation = GetType().GetCustomAttribute<VisualizerDocumentationAttribute>()?.Url;
            if (Documentation != null)
            {
                var Help = new ToolStripButton("Help") { Alignment = ToolStripItemAlignment.Right, Name = "tsbHelp" };
                Help.Click += (s, e) => WebBrowser.ShowUrl(Documentation);
                Target.Items.Add(Help);
            }
        }
        #endregion

        #region State
        public virtual void SaveState(XmlWriter xwOut, bool bTemplate)
        {
            // LoadState reads these element names back; subclasses that override this can add
            // their own elements.
            xwOut.WriteElementString("content-name", ContentName);
            xwOut.WriteElementString("report-enabled", XmlConvert.ToString(ReportEnabled));
            xwOut.WriteElementString("instance-id", InstanceId);
        }

        public virtual void LoadState(XmlNode xnSavedState)
        {
            // The previous id is kept so a change brought in by the saved state can be detected.
            string strInstanceId = InstanceId;
            ContentName = xnSavedState.ValueOrDefault("content-name", ContentName);
            ReportEnabled = xnSavedState.ValueOrDefault("report-enabled", ReportEnabled);
            InstanceId = xnSavedState.ValueOrDefault("instance-id", InstanceId);

            // The policies of this instance are known once its id is.
            if (InstanceId != strInstanceId)
            {
                // AttachToSite also applies policies, so when this runs before siting, the loaded
                // id is used once the control is sited.
                Site?.Optionally<IPolicyManager>(ApplyPolicies);
            }
        }
        #endregion
    }
}
