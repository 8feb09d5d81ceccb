/*
 * Runs one report pass into a folder. The constructor builds a FileNameTemplateProcessor from the
 * configured destination, the project folder and a fixed time. BeginReporting makes sure the
 * target folder exists and resets the schedule, Generate hands that processor to a provider, and
 * EndReporting advances the destination's sequential number. Callers call BeginReporting, then
 * Generate for each provider, then EndReporting once.
 */
using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;

using ZENVAREL.Project;
using ZENVAREL.Reporting;
using ZENVAREL.Storage;

namespace ZENVAREL.Components
{
	[ExcludeFromCodeCoverage]
	internal class ReportToFolderWriter
	{
        public ReportToFolderWriter(ReportToFolderConfiguration Config, IProjectFile ProjectFile, DateTime dtNow)
        {
            m_Configuration = Config ?? throw new ArgumentNullException(nameof(Config));
            m_ProjectFile = ProjectFile ?? throw new ArgumentNullException(nameof(ProjectFile));
            m_TemplateProcessor = new FileNameTemplateProcessor(m_Configuration.Destination, m_ProjectFile.ProjectFolder, dtNow);
        }

        public void BeginReporting()
        {
            // Resolving an empty file name yields the destination folder path.
            string strFolderPath = m_TemplateProcessor.ResolvePath(string.Empty);

            if (!Directory.Exists(strFolderPath))
            {
                Directory.CreateDirectory(strFolderPath);
            }

            // The schedule is reset at the start of the pass, so it stays reset even if a provider
            // later fails.
            m_Configuration.ResetSchedule();
        }

        public void EndReporting()
        {
            // The number is incremented once per pass and is shared by every provider written in
            // that pass.
            m_Configuration.Destination.NextSequentialNumber++;
        }

        internal void Generate(IReportProvider Source)
        {
            Source.GenerateTo(m_TemplateProcessor);
        }

		private readonly ReportToFolderConfiguration m_Configuration;
		private readonly IProjectFile m_ProjectFile;
		private readonly FileNameTemplateProcessor m_TemplateProcessor;
	}
}
