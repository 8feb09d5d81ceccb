/*
 * Keeps a ChannelSelection that the reading thread can query, and rebuilds the drop-down menu from
 * the tracker's channels plus the selected ones whenever the tracker, the enabled flag, the
 * selection or the loaded state changes. Clicking "All channels" clears the selection, and
 * clicking a channel toggles it in a new set that replaces the old one. Tracker events go through
 * the window's message queue once it has a handle. Save writes the selected names, writing none
 * for all channels, and Load reads them back the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZENVAREL.Protocols.Channels;

namespace ZENVAREL.Protocols.UI
{
    /// <summary>
    /// Tool strip drop-down choosing the channels a visualizer shows: all channels or some of the tracked ones.
    /// </summary>
    public class ccMultiChannelSelector : ToolStripDropDownButton
    {
        private const string AllChannelsText = "All channels";
        private IChannelTracker m_Tracker;
        private bool m_bAllowChannelSelection = true;

        public ccMultiChannelSelector()
        {
            UpdateItems();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChannelSelection SelectedChannels { get; } = new ChannelSelection();

        [Browsable(false)]
        public IChannelTracker ActiveChannelTracker
        {
            get { return m_Tracker; }
            set
            {
                // Unsubscribing before the swap stops a replaced tracker from rebuilding this
                // menu.
                if (m_Tracker != null)
                    m_Tracker.ChannelsChanged -= Tracker_ChannelsChanged;
                m_Tracker = value;
                if (m_Tracker != null)
                    m_Tracker.ChannelsChanged += Tracker_ChannelsChanged;
                UpdateItems();
            }
        }

        [DefaultValue(true)]
        public bool AllowChannelSelection
        {
            get { return m_bAllowChannelSelection; }
            set
            {
                m_bAllowChannelSelection = value;
                UpdateItems();
            }
        }

        public void Save(XmlWriter xwOut)
        {
            xwOut.WriteStartElement("SelectedChannels");
            // A null Channels means all channels, which leaves the element empty; Load then
            // selects all again.
            foreach (string strChannel in SelectedChannels.Channels ?? Enumerable.Empty<string>())
            {
                xwOut.WriteElementString("Channel", strChannel);
            }
            xwOut.WriteEndElement();
        }

        public void Load(XmlNode xnState)
        {
            SelectedChannels.Select(xnState.SelectNodes("SelectedChannels/Channel").Cast<XmlNode>().Select(x => x.InnerText));
            UpdateItems();
        }

        private void Tracker_ChannelsChanged(object sender, EventArgs e)
        {
            Control Target = Owner?.TopLevelControl ?? Owner; // a strip in a tab not yet shown has no handle; its window has
            if (Target != null && Target.IsHandleCreated)
                Target.BeginInvoke((Action)UpdateItems);
            else
                UpdateItems();
        }

        private void UpdateItems()
        {
            IEnumerable<string> Selected = SelectedChannels.Channels;
            Enabled = m_bAllowChannelSelection && m_Tracker != null;
            Text = Selected == null ? AllChannelsText : string.Join(", ", Selected.Select(ChannelText));

            DropDownItems.Clear();
            var AllItem = new ToolStripMenuItem(AllChannelsText) { Checked = Selected == null };
            AllItem.Click += (s, e) => Select(null);
            DropDownItems.Add(AllItem);
            // The Union keeps selected channels the tracker no longer reports, so they can still
            // be unchecked; e.g. tracker {"", "A"} and selection {"B"} give Default, A and B.
            foreach (string strChannel in (m_Tracker?.Channels ?? Enumerable.Empty<string>()).Union(Selected ?? Enumerable.Empty<string>()))
            {
                var Item = new ToolStripMenuItem(ChannelText(strChannel)) { Checked = Selected?.Contains(strChannel) == true };
                Item.Click += (s, e) =>
                {
                    // Copies the current selection rather than the set seen at rebuild; removing
                    // the last channel leaves an empty set, which Select turns into all channels,
                    // e.g. {"A"} clicked on A becomes all.
                    var NewSelection = new HashSet<string>(SelectedChannels.Channels ?? Enumerable.Empty<string>());
                    if (!NewSelection.Remove(strChannel))
                        NewSelection.Add(strChannel);
                    Select(NewSelection);
                };
                DropDownItems.Add(Item);
            }
        }

        private void Select(IEnumerable<string> Channels)
        {
            SelectedChannels.Select(Channels);
            UpdateItems();
        }

        /// <summary>
        /// The empty name is the tracker's default channel.
        /// </summary>
        private static string ChannelText(string strChannel) => strChannel == "" ? "Default" : strChannel;
    }
}
