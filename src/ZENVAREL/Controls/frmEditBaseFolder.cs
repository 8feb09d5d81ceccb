/*
 * Dialog that edits a ParameterizedPath through the ccPath control, with an optional group of two
 * check boxes that is shown on demand. The caller reads the edited Path and the check box states
 * back from the properties.
 */
using System.Windows.Forms;

using ZENVAREL.Storage;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// Edits the path a log is written to (a copy, given back by Path).
    /// </summary>
    public partial class frmEditBaseFolder : Form
    {
        private bool m_bShowCommandOptions;

        public frmEditBaseFolder(ParameterizedPath Path, string strProjectPath)
        {
            InitializeComponent();

            ccPath.ProjectFolder = strProjectPath;
            ccPath.Path = Path.Copy();
        }

        public ParameterizedPath Path
        {
            get { return ccPath.Path; }
        }

        public bool ShowCommandOptions
        {
            get { return m_bShowCommandOptions; }
            set
            {
                if (value != m_bShowCommandOptions)
                {
                    m_bShowCommandOptions = value;
                    gbCommands.Visible = value;
                    // Only a real change resizes the form, so it grows by the group's height plus
                    // 6 pixels when the group is shown and shrinks by the same when hidden; an
                    // 80-pixel group changes the height by 86.
                    Height += (gbCommands.Height + 6) * (value ? 1 : -1);
                }
            }
        }

        public bool AllowSerialCommandsToControlLogging
        {
            get { return chkAllowControlLogging.Checked; }
            set { chkAllowControlLogging.Checked = value; }
        }

        public bool AllowSerialCommandsToSetFilename
        {
            get { return chkAllowSetFilename.Checked; }
            set { chkAllowSetFilename.Checked = value; }
        }
    }
}
