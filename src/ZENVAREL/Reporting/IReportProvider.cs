using System.Windows.Forms;

namespace ZENVAREL.Reporting
{
    /// <summary>
    /// Content that can be written into a report.
    /// </summary>
    public interface IReportProvider
    {
        string ContentName { get; }
        bool ReportEnabled { get; set; }
        Control CreateReportPropertiesUI();
        void GenerateTo(FileNameTemplateProcessor TemplateProcessor);
    }
}
