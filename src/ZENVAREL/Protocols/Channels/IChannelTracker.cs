using System;
using System.Collections.Generic;

namespace ZENVAREL.Protocols.Channels
{
    /// <summary>
    /// The channels seen on a source ("" is the default channel). ChannelsChanged may be raised on the reading thread.
    /// </summary>
    public interface IChannelTracker
    {
        IEnumerable<string> Channels { get; }
        event EventHandler ChannelsChanged;
        void Add(string strChannel);
    }
}
