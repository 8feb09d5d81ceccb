using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// A DataGridView that never shows the modal error box for a cell value it cannot use.
    /// </summary>
    public class SafeDataGridView : DataGridView
    {
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            base.OnDataError(false, e);
        }
    }
}
