/*
 * Shows nine radio buttons in a 3 by 3 table, each tagged with the alignment it stands for, plus
 * rbNone tagged NotSet. All ten buttons share one CheckedChanged handler, which stores the checked
 * button's tag and raises ContentAlignmentChanged. Setting ContentAlignment from code checks the
 * matching button, and that runs the same handler, so the event is raised for changes made in code
 * as well as by the user.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Picks a cell alignment from a 3 x 3 grid of choices (and "Not set" when NoneSupported).
    /// </summary>
    public partial class ccAlignmentSelector : UserControl
    {
        private DataGridViewContentAlignment m_Alignment;
        private bool m_bNoneSupported = true;

        public event EventHandler ContentAlignmentChanged;

        public ccAlignmentSelector()
        {
            InitializeComponent();

            rbNone.Tag = DataGridViewContentAlignment.NotSet;
            rbNone.CheckedChanged += rbAlignment_CheckedChanged;
            for (int nRow = 0; nRow < 3; nRow++)
            {
                for (int nColumn = 0; nColumn < 3; nColumn++)
                {
                    // TopLeft = 1, TopCenter = 2, TopRight = 4, MiddleLeft = 16, ... BottomRight = 1024
                    DataGridViewContentAlignment Alignment = (DataGridViewContentAlignment)(1 << (4 * nRow + nColumn));
                    // Row 1, column 2 gives 1 << 6 = 64, which is MiddleRight. The stride of 4
                    // bits per row matches the enum, where the fourth bit of each row is unused.
                    RadioButton rbAlignment = new RadioButton { Tag = Alignment, Anchor = AnchorStyles.None, AutoSize = true };
                    ttAlignment.SetToolTip(rbAlignment, Alignment.ToString());
                    rbAlignment.CheckedChanged += rbAlignment_CheckedChanged;
                    // The Add overload takes the column before the row, so the buttons are laid
                    // out to match their bit positions.
                    tlpAlignments.Controls.Add(rbAlignment, nColumn, nRow);
                }
            }
        }

        public DataGridViewContentAlignment ContentAlignment
        {
            get { return m_Alignment; }
            set
            {
                // Only radio buttons inside tlpAlignments are searched. A value that matches none
                // of their tags is stored but checks no button, and assigning a value whose button
                // is already checked raises no event, because Checked does not change.
                m_Alignment = value;
                foreach (RadioButton rbAlignment in tlpAlignments.Controls.OfType<RadioButton>())
                {
                    if ((DataGridViewContentAlignment)rbAlignment.Tag == value)
                        rbAlignment.Checked = true;
                }
            }
        }

        public string Header
        {
            get { return gbAlignment.Text; }
            set { gbAlignment.Text = value; }
        }

        public bool NoneSupported
        {
            get { return m_bNoneSupported; }
            set
            {
                m_bNoneSupported = value;
                // Hiding rbNone leaves a NotSet value that is already stored unchanged.
                rbNone.Visible = value;
            }
        }

        private void rbAlignment_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbAlignment = (RadioButton)sender;
            // The handler runs both for the button being unchecked and for the one being checked;
            // only the checked one counts, so one switch raises the event once.
            if (rbAlignment.Checked)
            {
                m_Alignment = (DataGridViewContentAlignment)rbAlignment.Tag;
                ContentAlignmentChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
