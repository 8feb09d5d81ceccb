using System.Drawing;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// A button whose right part drops down the SplitMenuStrip; a click anywhere else is a normal Click.
    /// </summary>
    public class SplitButton : Button
    {
        private const int c_nSplitWidth = 16;

        private bool m_bSplitPressed;

        public ContextMenuStrip SplitMenuStrip { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_bSplitPressed = SplitMenuStrip != null && e.Button == MouseButtons.Left && e.X >= Width - c_nSplitWidth;
            if (m_bSplitPressed)
            {
                SplitMenuStrip.Show(this, 0, Height);
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The button raises Click on mouse up: not for the arrow part.
            if (!m_bSplitPressed)
            {
                base.OnMouseUp(e);
            }
            m_bSplitPressed = false;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (SplitMenuStrip != null)
            {
                int x = Width - c_nSplitWidth;
                int y = Height / 2;
                Brush brArrow = Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText;
                pevent.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 5);
                pevent.Graphics.FillPolygon(brArrow, new[] { new Point(x + 4, y - 2), new Point(x + 11, y - 2), new Point(x + 7, y + 2) });
            }
        }
    }
}
