/*
 * Flags that hide the two reporting configuration pages when true.
 */
namespace ZENVAREL.Policies
{
    public class ReportingConfigurationPolicy
    {
        public bool HideVisualizerReportingConfigurationPage { get; set; }
        public bool HideReportingDestinationConfigurationPage { get; set; }
    }
}
