/*
 * Flags that each hide one record-table button when true. PolicyManager fills them from child
 * elements named like these properties.
 */
namespace ZENVAREL.Policies
{
    public class RecordTablePolicyData
    {
        public bool HideReorderButtons { get; set; }
        public bool HideAutoScrollButton { get; set; }
        public bool HideEditColumnsButton { get; set; }
        public bool HideDeleteSelectedButton { get; set; }
        public bool HideClearTableButton { get; set; }
        public bool HideCopyDataButton { get; set; }
        public bool HideSaveDataButton { get; set; }
    }
}
