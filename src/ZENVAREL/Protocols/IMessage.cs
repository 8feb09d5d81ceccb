using System.Collections.Generic;

namespace ZENVAREL.Protocols
{
    /// <summary>
    /// A message to send: one or more blocks of bytes.
    /// </summary>
    public interface IMessage
    {
        IEnumerable<byte[]> GetBlockIterator();
    }
}
