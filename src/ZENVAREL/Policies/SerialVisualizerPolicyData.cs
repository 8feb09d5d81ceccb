/*
 * Flags that hide a serial visualizer's source and channel selectors.
 */
namespace ZENVAREL.Policies
{
    public class SerialVisualizerPolicyData
    {
        public bool HideSourceSelector { get; set; }
        public bool HideChannelSelector { get; set; }
    }
}
