using System.Linq;
using System.Windows.Forms;

namespace ZENVAREL.Storage
{
    /// <summary>
    /// What the record table keeps about a column (in the column's Tag). The Id addresses the column in
    /// TABLE ADDID/SETID commands.
    /// </summary>
    public class RecordTableColumnInformation
    {
        /// <summary>
        /// The column id; -1 until the column first meets From() while in a grid, which gives it its
        /// position, or the next id above it that no other column of the grid uses.
        /// </summary>
        public int Id { get; set; } = -1;

        public static RecordTableColumnInformation From(DataGridViewColumn Column)
        {
            RecordTableColumnInformation Info = Column.Tag as RecordTableColumnInformation;
            if (Info == null)
            {
                Column.Tag = Info = new RecordTableColumnInformation();
            }

            if (Info.Id < 0 && Column.DataGridView != null)
            {
                var UsedIds = Column.DataGridView.Columns.Cast<DataGridViewColumn>().Select(c => (c.Tag as RecordTableColumnInformation)?.Id).ToList();
                for (Info.Id = Column.Index; UsedIds.Contains(Info.Id); Info.Id++)
                {
                }
            }

            return Info;
        }
    }
}
