/*
 * Drop-down that offers one available SerialSource and a None entry. SetSources and AllowSelection
 * only rebuild the items. A click sets SelectedSource, rebuilds the items and then raises
 * SelectedSourceChanged, so code that sets the sources itself gets no event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZENVAREL.SerialEngine.UI
{
    /// <summary>
    /// Tool strip drop-down choosing a visualizer's source: the available one or none.
    /// </summary>
    public class ccSourceSelector : ToolStripDropDownButton
    {
        private const string NoneText = "None";
        private SerialSource m_Available;
        private bool m_bAllowSelection = true;

        public ccSourceSelector()
        {
            UpdateItems();
        }

        /// <summary>
        /// Raised when the user picks the source or "None".
        /// </summary>
        public event EventHandler SelectedSourceChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SerialSource SelectedSource { get; private set; }

        [DefaultValue(true)]
        public bool AllowSelection
        {
            get { return m_bAllowSelection; }
            set
            {
                m_bAllowSelection = value;
                UpdateItems();
            }
        }

        public void SetSources(SerialSource Available, SerialSource Selected)
        {
            m_Available = Available;
            SelectedSource = Selected;
            UpdateItems();
        }

        private void UpdateItems()
        {
            // The button is disabled when there is no available source, so None cannot then be
            // picked.
            Enabled = m_Available != null && m_bAllowSelection;
            // The selected source may differ from the available one, and in that case no item is
            // checked.
            Text = SelectedSource?.Name ?? NoneText;
            DropDownItems.Clear();
            if (m_Available != null)
                AddItem(m_Available.Name, m_Available);
            // None is always the last item, and it is checked when nothing is selected.
            AddItem(NoneText, null);
        }

        private void AddItem(string strText, SerialSource Source)
        {
            // The comparison is by reference, and null matches the None item.
            var Item = new ToolStripMenuItem(strText) { Checked = SelectedSource == Source };
            Item.Click += (s, e) =>
            {
                SelectedSource = Source;
                // The items are rebuilt before the event, so handlers see the new check marks and
                // caption.
                UpdateItems();
                SelectedSourceChanged?.Invoke(this, EventArgs.Empty);
            };
            DropDownItems.Add(Item);
        }
    }
}
