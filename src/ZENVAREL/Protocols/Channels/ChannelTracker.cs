/*
 * Collects the distinct channel names seen, in first-seen order, under a lock shared by readers
 * and writers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENVAREL.Protocols.Channels
{
    public class ChannelTracker : IChannelTracker
    {
        private readonly List<string> m_Channels = new List<string>();

        public IEnumerable<string> Channels
        {
            get
            {
                lock (m_Channels)
                {
                    // Returns a copy so callers can enumerate while another thread adds.
                    return m_Channels.ToArray();
                }
            }
        }

        public event EventHandler ChannelsChanged;

        public void Add(string strChannel)
        {
            lock (m_Channels)
            {
                if (m_Channels.Contains(strChannel))
                    return;
                m_Channels.Add(strChannel);
            }
            // Raised outside the lock, only when a new name was added, on the thread that called
            // Add.
            ChannelsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
