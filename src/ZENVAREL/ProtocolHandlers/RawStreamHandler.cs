/*
 * Shows raw bytes received and sent as text in a stream viewer, marked by direction.
 */
using System.Text;
using ZENVAREL.Controls;
using ZENVAREL.Controls.Stream.SerialData;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataInterface;

namespace ZENVAREL.ProtocolHandlers
{
    /// <summary>
    /// Shows every byte received and sent on a stream viewer.
    /// </summary>
    public class RawStreamHandler : IBinaryDataReceived, IBinaryDataSent
    {
        /// <summary>
        /// ISO-8859-1 maps each byte value to exactly one character, so no byte is dropped or
        /// merged; 0xE9, for instance, shows as 'é'.
        /// </summary>
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private readonly StreamViewer m_Viewer;

        public RawStreamHandler(StreamViewer Viewer)
        {
            m_Viewer = Viewer;
        }

        public void ProcessData(IDataContext Context, byte[] abyData)
        {
            m_Viewer.AppendText(Latin1.GetString(abyData), DataDirection.Received);
        }

        public void ProcessSentData(IDataContext Context, byte[] abyData)
        {
            m_Viewer.AppendText(Latin1.GetString(abyData), DataDirection.Sent);
        }
    }
}
