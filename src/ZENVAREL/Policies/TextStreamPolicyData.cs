/*
 * Flags that each hide one text-stream control when true. PolicyManager sets them from child
 * elements named like these properties, and all default to false.
 */
namespace ZENVAREL.Policies
{
    public class TextStreamPolicyData
    {
        public bool HideSendControls { get; set; }
        public bool HideCopyButton { get; set; }
        public bool HideSaveButton { get; set; }
        public bool HideAutoScrollButton { get; set; }
        public bool HideShowHiddenSymbolsButton { get; set; }
        public bool HideShowTimeButton { get; set; }
        public bool HideShowDateButton { get; set; }
        public bool HideClearButton { get; set; }
        public bool HideSpeechButton { get; set; }
    }
}
