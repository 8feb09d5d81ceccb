/*
 * Lets the user type a date and time format and previews it on the current time after each edit.
 * OK is enabled only while the format formats without error.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// Edits a .NET date and time format, showing the current time in it.
    /// </summary>
    public partial class frmEditTimeStampFormat : Form
    {
        public frmEditTimeStampFormat(string strFormat)
        {
            InitializeComponent();

            txtFormat.Text = strFormat;
            UpdatePreview();
        }

        public string SelectedFormat => txtFormat.Text;

        private void UpdatePreview()
        {
            try
            {
                // The preview shows the time of the last edit in the invariant culture; an empty
                // format doesn't throw but formats with the general pattern.
                lblPreview.Text = DateTime.Now.ToString(txtFormat.Text, CultureInfo.InvariantCulture);
                bttnOK.Enabled = true;
            }
            catch (FormatException)
            {
                lblPreview.Text = "Invalid format";
                bttnOK.Enabled = false;
            }
        }

        private void txtFormat_TextChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }
    }
}
