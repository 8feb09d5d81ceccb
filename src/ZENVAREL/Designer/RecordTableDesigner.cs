using System.Windows.Forms.Design;

namespace ZENVAREL.Designer
{
    /// <summary>
    /// The design-time designer of the record table.
    /// </summary>
    public class RecordTableDesigner : ControlDesigner
    {
    }
}
