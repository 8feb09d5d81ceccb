using System.Collections.Generic;
using System.Linq;

namespace ZENVAREL.Protocols.Channels
{
    /// <summary>
    /// All channels, or a set of named channels. Changed in place; read from the reading thread.
    /// </summary>
    public class ChannelSelection
    {
        private volatile HashSet<string> m_Channels;

        /// <summary>
        /// The selected channels; null when all channels are selected.
        /// </summary>
        public IEnumerable<string> Channels => m_Channels;

        /// <summary>
        /// Selects the channels given; null or none selects all channels.
        /// </summary>
        public void Select(IEnumerable<string> Channels)
        {
            m_Channels = Channels != null && Channels.Any() ? new HashSet<string>(Channels) : null;
        }

        public bool IncludeChannel(string strChannel)
        {
            HashSet<string> Channels = m_Channels;
            return Channels == null || Channels.Contains(strChannel);
        }
    }
}
