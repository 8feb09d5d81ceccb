/*
 * Keeps a set of report providers, added and removed by registration, together with the shared
 * report-to-folder settings.
 */
using System.Collections.Generic;

namespace ZENVAREL.Reporting
{
    public interface IReportingManager
    {
        IEnumerable<IReportProvider> Providers { get; }
        bool EnableAudibleFeedback { get; set; }
        ReportToFolderConfiguration ReportToFolderSettings { get; }
        void RegisterProvider(IReportProvider NewProvider);
        void RemoveProvider(IReportProvider Provider);
    }
}
