/*
 * Passes messages and speech requests from the protocol layer to a stream viewer and its owner
 * control. Those whose channel the shared ChannelSelection excludes are dropped. The selection is
 * checked on each call, so a new selection applies from the next message.
 */
using ZENVAREL.Controls;
using ZENVAREL.Controls.Stream.SerialData;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.Visualizers;

namespace ZENVAREL.ProtocolHandlers
{
    /// <summary>
    /// Shows the MESSAGE commands of the selected channels on a stream viewer and speaks the SPEAK ones.
    /// </summary>
    public class MessageStreamHandler : IMessageStream, IInteractiveMessageStream
    {
        private readonly StreamViewer m_Viewer;
        private readonly ccSerialStreamViewerBase m_Owner;
        /// <summary>
        /// Shared with the code that edits the selection; IncludeChannel reads its current set
        /// without a lock.
        /// </summary>
        private readonly ChannelSelection m_Channels;

        public MessageStreamHandler(StreamViewer Viewer, ccSerialStreamViewerBase Owner, ChannelSelection Channels)
        {
            m_Viewer = Viewer;
            m_Owner = Owner;
            m_Channels = Channels;
        }

        public void ProcessMessage(IDataContext Context, string strChannel, string strMessage, MessageDirection Direction)
        {
            if (m_Channels.IncludeChannel(strChannel))
                m_Viewer.AppendLine(strMessage, DataDirection.Received);
        }

        public void Speak(IDataContext Context, string strChannel, string strMessage)
        {
            if (m_Channels.IncludeChannel(strChannel))
                m_Owner.Speak(strMessage);
        }
    }
}
