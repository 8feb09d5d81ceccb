/*
 * Shows a column's header text and id for editing and writes both back to the column when OK is
 * clicked. Reading the id goes through RecordTableColumnInformation.From, which can assign the
 * column an id if it has none. Text that is empty, not a number or negative is stored as -1.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Storage;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Edits the header text and id of a record table column; OK applies them.
    /// </summary>
    public partial class frmEditColumn : Form
    {
        private readonly DataGridViewTextBoxColumn m_Column;

        public frmEditColumn(DataGridViewTextBoxColumn Column)
        {
            InitializeComponent();

            m_Column = Column;
            txtHeader.Text = Column.HeaderText;
            int nId = RecordTableColumnInformation.From(Column).Id;
            // An id of -1 is shown as an empty box.
            txtId.Text = nId >= 0 ? nId.ToString() : "";
        }

        private void bttnOK_Click(object sender, EventArgs e)
        {
            int nId;
            m_Column.HeaderText = txtHeader.Text;
            // For example, "7" stores 7, while "abc" or "-3" store -1. A stored -1 is replaced by
            // the next From call made while the column is in a grid, and an id already used by
            // another column is accepted as entered.
            RecordTableColumnInformation.From(m_Column).Id = int.TryParse(txtId.Text, out nId) && nId >= 0 ? nId : -1;
        }
    }
}
