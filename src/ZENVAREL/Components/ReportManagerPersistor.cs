/*
 * Connects ReportManager to two persistence routes. XML loading and saving forward straight to the
 * manager's own LoadState and SaveState. Package loading and saving use a Configuration entry in
 * the mlp-report-manager catalog, which holds three keys: audio feedback, scheduled generation and
 * report destinations. The package keys are named differently from the XML elements, for example
 * enable-audio-feedback against enable-audible-feedback.
 */
using System;
using System.Xml;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;

using ZENVAREL.Persistence;

namespace ZENVAREL.Components
{
	[ExcludeFromCodeCoverage]
	class ReportManagerPersistor: IXmlDataSerializer, IApplicationComponentPackagePersistor
	{
		private readonly ReportManager m_Reporter;
        
		public ReportManagerPersistor(ReportManager Reporter)
		{
            m_Reporter = Reporter ?? throw new ArgumentNullException(nameof(Reporter));
		}

		public void LoadState(XmlNode xnContainer)
		{
			m_Reporter.LoadState(xnContainer);
		}

		public void SaveState(XmlWriter xwDoc, bool bTemplate)
		{
			m_Reporter.SaveState(xwDoc, bTemplate);
		}
        
        private const string c_strCatalogEntryName = "Configuration";
        
        void IApplicationComponentPackagePersistor.Load(ProjectPackage pkg)
        {
            var catalog = GetReportsCatalog(pkg);

            var entry = catalog.FindEntry(c_strCatalogEntryName);
            // Without an entry, nothing is changed and the manager keeps whatever state it already
            // has.
            if (entry != null)
            {
                var reader = new StoreReader(catalog.GetStoreContainer(entry));

                m_Reporter.EnableAudibleFeedback = reader.ProjectSettings.GetOrDefault("enable-audio-feedback", true);
                // Defaults are audio on and scheduling off. Assigning ScheduledReportsEnabled
                // through the property starts or stops the report timer.
                m_Reporter.ScheduledReportsEnabled = reader.ProjectSettings.GetOrDefault("generate-reports", false);                

                XElement x;
                if (reader.ProjectSettings.TryGet("report-destinations", out x))
                {
                    // Destinations are applied onto the existing configuration object, and only
                    // when the key is present.
                    m_Reporter.ReportToFolderSettings.From(x);
                }
            }
        }

        void IApplicationComponentPackagePersistor.Save(ProjectPackage pkg, PersistentScope Scope)
        {
            var catalog = GetReportsCatalog(pkg);

            // Any scope without UserSettings or ProjectSettings, such as ApplicationSettings
            // alone, writes nothing.
            if (Scope.HasFlag(PersistentScope.UserSettings) || Scope.HasFlag(PersistentScope.ProjectSettings))
            {
                var entry = new CatalogEntry(c_strCatalogEntryName);
                catalog.AddOrUpdate(entry, Scope, s =>
                {
                    // All three values go into the ProjectSettings section even when the scope is
                    // only UserSettings.
                    var writer = s.ProjectSettings;
                    writer.Set("enable-audio-feedback", m_Reporter.EnableAudibleFeedback);
                    writer.Set("generate-reports", m_Reporter.ScheduledReportsEnabled);
                    writer.Set("report-destinations", m_Reporter.ReportToFolderSettings.ToXElement());
                });
            }
        }

        private Catalog GetReportsCatalog(ProjectPackage pkg)
        {
            return pkg.GetCatalog(new ContainerPath("mlp-report-manager"));
        }
	}
}
