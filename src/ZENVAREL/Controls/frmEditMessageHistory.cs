/*
 * Shows the history strings one per line in a text box. On OK, it writes the non-empty lines back
 * into the same list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// Edits the send history, one message a line. OK replaces the contents of the list.
    /// </summary>
    public partial class frmEditMessageHistory : Form
    {
        private readonly BindingList<string> m_History;

        public frmEditMessageHistory(BindingList<string> History)
        {
            InitializeComponent();

            m_History = History;
            txtMessages.Text = string.Join(Environment.NewLine, History);
        }

        private void bttnOK_Click(object sender, EventArgs e)
        {
            // List-change events are off while the list is cleared and refilled; ResetBindings
            // then sends bound controls one reset notice instead of one per item.
            m_History.RaiseListChangedEvents = false;
            m_History.Clear();
            foreach (string strMessage in txtMessages.Lines)
            {
                if (strMessage.Length > 0)
                    m_History.Add(strMessage);
            }
            m_History.RaiseListChangedEvents = true;
            m_History.ResetBindings();
        }
    }
}
