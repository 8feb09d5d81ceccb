/*
 * Builds a message monitor on the stream viewer base. A MessageStreamHandler receives messages
 * from the attached source and writes them to the text view, using the channel selector's
 * selection. This class registers that handler with each source, saves and loads the channel
 * selection together with the base state, and echoes each message it sends into the same view,
 * marked as outgoing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using InterfacePanelCore;
using ZENVAREL.Controls;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.UI;
using ZENVAREL.ProtocolHandlers;
using ZENVAREL.SerialEngine;
using ZENVAREL.SerialEngine.UI;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.Controls.Stream.SerialData;

namespace ZENVAREL.Visualizers
{
    [InterfaceDesigner.InterfaceControl("VIS_MessageMonitor", "MessageMonitor", typeof(Properties.Resources)),
    SerialVisualizer("VIS_MessageMonitor", "MessageStreamViewer", "MessageMonitor", "ZENVAREL.Properties.Resources", LargeIconResource = "MessageMonitor48", Description = "VIS_MessageMonitor_Description"),
    Visualizer(VisualizerId, "Message Monitor"),
    VisualizerResource(typeof(Properties.Resources), Name = "VIS_MessageMonitor", Description = "VIS_MessageMonitor_Description", Icon = "MessageMonitor1"),
    VisualizerDocumentation("https://docs.example/documentation/monitoring-data/")]
    public partial class ccMessageStreamViewer : ccSerialStreamViewerBase
    {
        public const string VisualizerId = "MessageStreamViewer";

        /// <summary>
        /// Created once in the constructor and reused for every source; attaching and releasing
        /// only register and remove it.
        /// </summary>
        private readonly MessageStreamHandler m_Handler;

        public ccMessageStreamViewer()
        {
            InitializeComponent();

            HelpPath = "monitoring-data/";

            MainToolStrip = tsMenu;

            tsbSpeechMenu.Visible = true;
            ccChannelSelector.Visible = true;

            // Must follow InitializeComponent, because the handler needs the text view and the
            // selector's selection to exist.
            m_Handler = new MessageStreamHandler(txtData, this, ccChannelSelector.SelectedChannels);

            SetDefaultSourceSelector(ccSourceSelector, ccChannelSelector);
        }

        public override void SaveState(XmlWriter xDoc, bool bTemplate)
        {
            // The selector writes before the base state, and LoadState reads in the same order
            // from the saved node.
            ccChannelSelector.Save(xDoc);
            base.SaveState(xDoc, bTemplate);
        }

        public override void LoadState(XmlNode xnSavedState)
        {
            ccChannelSelector.Load(xnSavedState);
            base.LoadState(xnSavedState);
        }

        [Category("Visualizer"),
        Description("Selects channels that will be shown on the message monitor"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChannelSelection SelectedChannels
        {
            get { return ccChannelSelector.SelectedChannels; }
        }

        protected override void AttachToSource(SerialSource NewSource)
        {
            if (NewSource != null)
            {
                // Registered under both message interfaces; ReleaseSource removes every interface
                // of the handler in one call.
                NewSource.DataDestinations.Register((IInteractiveMessageStream)m_Handler);
                NewSource.DataDestinations.Register((IMessageStream)m_Handler);

                ccChannelSelector.ActiveChannelTracker = NewSource.Services.GetService<IChannelTracker>();

            }
        }

        protected override void ReleaseSource(SerialSource Source)
        {
            if (Source != null)
            {
                Source.DataDestinations.RemoveAllInterfaces(m_Handler);
                ccChannelSelector.ActiveChannelTracker= null;

            }
        }

        protected override void DoSend(IMessage Message)
        {
            IDataContext Context = CurrentSource?.DefaultDataContext;

            // Sends only when the current source has a writeable default data context; otherwise
            // nothing is sent and nothing is echoed.
            if ((Context != null) && Context.Writeable)
            {
                Context.DataDestinations.Invoke<IBinaryDestination>(x => x.Send(Context, Message));

                try
                {
                    // All blocks of the message are joined into one byte array and decoded as
                    // ASCII for display. If this or the append throws ArgumentException, only the
                    // echo is skipped, since the message has already gone to the binary
                    // destinations.
                    string strSent = Encoding.ASCII.GetString(Message.GetBlockIterator().SelectMany(x => x).ToArray());
                    txtData.AppendLine(strSent, DataDirection.Outgoing);
                }
                catch (ArgumentException)
                {
                }
            }
        }

        protected override string ExamplesFolder => "Message";
    }
}
