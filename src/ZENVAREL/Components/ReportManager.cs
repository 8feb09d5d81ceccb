/*
 * Runs scheduled report generation for a project and keeps its settings in XML. A background
 * dispatcher timer ticks every 60 seconds while ScheduledReportsEnabled is true. Each tick runs
 * GenerateReports only when the folder configuration says a report is due and at least one
 * registered provider is enabled. GenerateReports writes each enabled provider through a
 * ReportToFolderWriter, optionally plays a clip and raises ReportGenerated. Assigning Site
 * publishes the instance as IReportingManager and Protocols.IReporting in the site's service
 * container. Reset restores defaults and clears the providers, and loading, closing and starting a
 * new project all call it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Xml;

using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Reporting;
using ZENVAREL.Services.Components;

namespace ZENVAREL.Components
{
	[ExcludeFromCodeCoverage]
	internal class ReportManager: Component, IReportingManager, IXmlDataSerializer, Protocols.IReporting, IApplicationComponentPersistor
	{
		public bool EnableAudibleFeedback { get; set; } = true;

        public event EventHandler ScheduledReportsEnabledChanged;
        public event EventHandler ReportGenerated;

		public ReportManager(AudioLibraryManager AudioLibraryManager)
		{
            // Reset runs before the timer exists. This works because Reset writes
            // m_bGenerateScheduledReports directly instead of going through
            // ScheduledReportsEnabled, whose setter would touch the timer.
            Reset();
            m_AudioLibraryManager = AudioLibraryManager ?? throw new ArgumentNullException(nameof(AudioLibraryManager));
            m_ReportSaved = new AudioClip(Properties.Resources.ResourceManager, "ReportSaved");
            m_tmrGenerateReports = new DispatcherTimer(DispatcherPriority.Background);
            m_tmrGenerateReports.Tick += tmrGenerateReports_Tick;
            // The interval only sets how often the due check is polled. Whether a report is
            // actually due is decided by ReportToFolderConfiguration.ReportToGenerate.
            m_tmrGenerateReports.Interval = TimeSpan.FromSeconds(60);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stopping the timer keeps later ticks from calling GenerateReports on a disposed
                // component.
                m_tmrGenerateReports.Stop();
            }

            base.Dispose(disposing);
        }

        public override ISite Site
        {
            get { return base.Site; }

            set 
            {
                // Services are removed from the old site's container before the switch and added
                // to the new one, so only the current site's container exposes this instance.
                if (base.Site != null)
                {
                    var svcContainer = base.Site.GetService(typeof(IServiceContainer)) as IServiceContainer;
                    if (svcContainer != null)
                    {
                        svcContainer.RemoveService(typeof(IReportingManager));
                        svcContainer.RemoveService(typeof(Protocols.IReporting));
                    }
                }

                base.Site = value;

                if (base.Site != null)
                {
                    var svcContainer = base.Site.GetService(typeof(IServiceContainer)) as IServiceContainer;
                    if (svcContainer != null)
                    {
                        // Passing true to AddService also promotes the registration to parent
                        // service containers.
                        svcContainer.AddService(typeof(IReportingManager), this, true);
                        svcContainer.AddService(typeof(Protocols.IReporting), this, true);
                    }
                }
            }
        }

        public void LoadState(XmlNode xnParent)
        {
            // Resetting first means any value the XML lacks keeps its default, and a document
            // without a reporting node leaves everything at defaults.
            Reset();

            XmlNode xnReports = xnParent.SelectSingleNode("reporting");
            if (xnReports != null)
            {
                // The node is required whenever reporting exists. Assigning through the property
                // starts or stops the timer and raises ScheduledReportsEnabledChanged when the
                // value changes.
                ScheduledReportsEnabled = XmlConvert.ToBoolean(xnReports.SelectSingleNode("generate-scheduled-reports/text()").Value);

                // enable-audible-feedback is optional: when it is missing or empty, the true set
                // by Reset stays.
                string strNotificationsValue = xnReports.SelectSingleNode("enable-audible-feedback/text()")?.Value;
                if (!string.IsNullOrEmpty(strNotificationsValue))
                {
                    EnableAudibleFeedback = XmlConvert.ToBoolean(strNotificationsValue);
                }

                // Only the first folder destination is read; without one, a default configuration
                // is used.
                var xnDestinations = xnReports.SelectSingleNode("destinations/folder");
                if (xnDestinations != null)
                {
                    m_ReportToFolderConfiguration = new ReportToFolderConfiguration(xnDestinations);
                }
                else
                {
                    m_ReportToFolderConfiguration = new ReportToFolderConfiguration();
                }
            }
        }

        public void Reset()
        {
            // Writing the field bypasses the setter, so no change event fires and a running timer
            // keeps ticking. Those ticks return early from HasReportsToGenerate.
            m_bGenerateScheduledReports = false;
            EnableAudibleFeedback = true;
            m_ReportToFolderConfiguration = new ReportToFolderConfiguration();
            // Providers are cleared, so they must register again after every load, close or new
            // project.
            m_Providers.Clear();
        }

        public void SaveState(XmlWriter xwOut, bool bTemplate)
        {
            // The element layout, reporting containing the two flags and destinations/folder,
            // matches the paths LoadState reads.
            xwOut.WriteStartElement("reporting");
            xwOut.WriteElementString("generate-scheduled-reports", XmlConvert.ToString(m_bGenerateScheduledReports));
            xwOut.WriteElementString("enable-audible-feedback", XmlConvert.ToString(EnableAudibleFeedback));

            SaveDestinations(xwOut);

            xwOut.WriteEndElement();
        }

        private void SaveDestinations(XmlWriter xwOut)
        {
            xwOut.WriteStartElement("destinations");

            xwOut.WriteStartElement("folder");
            m_ReportToFolderConfiguration.Save(xwOut);
            xwOut.WriteEndElement();

            xwOut.WriteEndElement();
        }

        private void RaiseScheduledReportsEnabledChanged()
        {
            if (ScheduledReportsEnabledChanged != null)
            {
                ScheduledReportsEnabledChanged(this, new EventArgs());
            }
        }

        private void RaiseReportGenerated()
        {
            if (ReportGenerated != null)
            {
                ReportGenerated(this, new EventArgs());
            }
        }

        private void tmrGenerateReports_Tick(object sender, EventArgs e)
        {
            if (HasReportsToGenerate())
            {
                try
                {
                    GenerateReports();
                }
                catch (Exception x) when (x is System.IO.IOException || x is UnauthorizedAccessException || x is ArgumentException || x is InvalidOperationException)
                {
                    // When Site is null, or no IErrorReporter is offered, the message is not shown
                    // anywhere.
                    Site?.Optionally<Controls.IErrorReporter>(er => er.ShowError(x.Message));
                }
            }
        }

        private bool m_bGenerateScheduledReports;

        public bool ScheduledReportsEnabled
        {
            get { return m_bGenerateScheduledReports; }

            set
            {
                // Work happens only on a real change. The event is raised before the timer is
                // started or stopped.
                if (value != m_bGenerateScheduledReports)
                {
                    m_bGenerateScheduledReports = value;
                    RaiseScheduledReportsEnabledChanged();
                    if (m_bGenerateScheduledReports)
                    {
                        m_tmrGenerateReports.Start();
                    }
                    else
                    {
                        m_tmrGenerateReports.Stop();
                    }
                }
            }
        }

        private ReportToFolderConfiguration m_ReportToFolderConfiguration;

        public ReportToFolderConfiguration ReportToFolderSettings
        {
            get { return m_ReportToFolderConfiguration; }
        }

        private readonly List<IReportProvider> m_Providers = new List<IReportProvider>();

        public IEnumerable<IReportProvider> Providers
        {
            get { return m_Providers; }
        }

        public void RegisterProvider(IReportProvider NewProvider)
        {
            // Duplicate registrations are ignored, so a provider is generated at most once per
            // pass.
            if (!m_Providers.Contains(NewProvider))
            {
                m_Providers.Add(NewProvider);
            }
        }

        public void RemoveProvider(IReportProvider Provider)
        {
            // Removing a provider that was never registered does nothing.
            m_Providers.Remove(Provider);
        }

        private readonly AudioClip m_ReportSaved;
        private readonly AudioLibraryManager m_AudioLibraryManager;

        /// <summary>
        /// For example, with scheduling on and a report due but every provider disabled, this
        /// returns false. No writer is created, so the schedule is not reset and the sequential
        /// number does not advance.
        /// </summary>
        private bool HasReportsToGenerate()
        {
            if (!m_bGenerateScheduledReports)
            {
                return false;
            }

            if (!m_ReportToFolderConfiguration.ReportToGenerate())
            {
                return false;
            }

            return m_Providers.Any(x => x.ReportEnabled);
        }

        /// <summary>
        /// Being public, this can also be called directly, whatever ScheduledReportsEnabled is set
        /// to.
        /// </summary>
        public void GenerateReports()
        {
            var ProjectFile = Site.GetService<IProjectFile>();
            if (ProjectFile == null)
            {
                throw new InvalidOperationException("IProjectFile is not available");
            }

            // DateTime.Now is taken once, so every provider in one pass resolves file names
            // against the same timestamp.
            var RepWriter = new ReportToFolderWriter(m_ReportToFolderConfiguration, ProjectFile, DateTime.Now);
            try
            {
                // BeginReporting sits inside the try block, so a failure to create the folder
                // still reaches EndReporting and advances the sequential number.
                RepWriter.BeginReporting();

                foreach (var rp in m_Providers)
                {
                    if (rp.ReportEnabled)
                    {
                        RepWriter.Generate(rp);
                    }
                }
            }
            finally
            {
                // EndReporting runs even when a provider throws. The sound and ReportGenerated
                // that follow happen only when the whole pass succeeds.
                RepWriter.EndReporting();
            }

            if (EnableAudibleFeedback)
            {
                m_AudioLibraryManager.PlayClip(m_ReportSaved);
            }

            RaiseReportGenerated();
        }

        public void EditConfiguration(Form frmParent, IProjectFile ProjectFile)
        {
            using (frmReporting dlg = new frmReporting(this, ProjectFile))
            {
                dlg.ShowDialog(frmParent);
                // The project is marked dirty after the dialog closes, whatever result the dialog
                // returned.
                ProjectFile.MarkDirty();
            }
        }

        private readonly DispatcherTimer m_tmrGenerateReports;

        bool IApplicationComponentPersistor.QueryClose()
        {
            // Reporting never blocks the application from closing.
            return true;
        }

        public void DoClose()
        {
            Reset();
        }

        public void DoLoadComplete()
        {
        }

        public void DoLoadStarted()
        {
            // Resetting at load start keeps the previous project's settings and providers from
            // carrying over.
            Reset();
        }

        public void DoNew()
        {
            DoClose();
        }

	}
}
