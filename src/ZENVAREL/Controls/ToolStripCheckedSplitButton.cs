using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// A tool strip split button that can be shown checked (a highlighted button part).
    /// </summary>
    public class ToolStripCheckedSplitButton : ToolStripSplitButton
    {
        private bool m_bChecked;

        public bool Checked
        {
            get { return m_bChecked; }
            set
            {
                m_bChecked = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_bChecked)
            {
                Rectangle rcButton = new Rectangle(Point.Empty, ButtonBounds.Size); // Mono gives ButtonBounds in the strip's coordinates
                rcButton.Width--;
                rcButton.Height--;
                using (Brush brHighlight = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight)))
                {
                    e.Graphics.FillRectangle(brHighlight, rcButton);
                }
                e.Graphics.DrawRectangle(SystemPens.Highlight, rcButton);
            }
        }
    }
}
