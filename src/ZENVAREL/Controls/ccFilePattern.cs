/*
 * A text box holding a file name pattern, plus a button that drops a menu down below itself. Each
 * menu item added by the owner inserts its pattern at the caret, and every text change, including
 * one made by the FileNamePattern setter, is raised again as FileNamePatternChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// Edits a file name pattern; the button's menu inserts a tag at the caret.
    /// </summary>
    public partial class ccFilePattern : UserControl
    {
        public event EventHandler FileNamePatternChanged;

        public ccFilePattern()
        {
            InitializeComponent();
        }

        public string FileNamePattern
        {
            get { return txtPattern.Text; }
            set { txtPattern.Text = value; }
        }

        public void AddPattern(string strDescription, string strPattern)
        {
            // Assigning SelectedText replaces the current selection, or inserts at the caret when
            // nothing is selected; the lambda captures this item's pattern.
            mnuPatterns.Items.Add(strDescription, null, (s, e) => txtPattern.SelectedText = strPattern);
        }

        public void AddPatternSeparator()
        {
            mnuPatterns.Items.Add(new ToolStripSeparator());
        }

        private void bttnPatterns_Click(object sender, EventArgs e)
        {
            mnuPatterns.Show(bttnPatterns, new Point(0, bttnPatterns.Height));
        }

        private void txtPattern_TextChanged(object sender, EventArgs e)
        {
            FileNamePatternChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
