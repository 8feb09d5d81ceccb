/*
 * A serial-monitor visualizer that shows raw sent and received bytes through one RawStreamHandler
 * built over txtData. Attaching a source registers that handler for both binary traffic
 * directions, and releasing the source unregisters it. Outgoing messages go to the current
 * source's default data context only when that context is writeable.
 */
using System.ComponentModel;
using System.Windows.Forms;

using InterfaceDesigner;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataInterface;
using ZENVAREL.ProtocolHandlers;
using ZENVAREL.SerialEngine;
using ZENVAREL.ServicesModel.Plugins;
using ZENVAREL.Visualizers;
using ZENVAREL.Properties;

namespace ZENVAREL.Visualizers
{
    [SerialVisualizer("VIS_SerialStream", "SerialMonitor", "NewMonitorWindow", "ZENVAREL.Properties.Resources", 
        LargeIconResource ="Monitor48", Description ="VIS_SerialStream_Description")]
    [Visualizer("SerialMonitor", "Monitor")]
    [VisualizerResource(typeof(Resources), Name ="VIS_SerialStream", Description ="VIS_SerialStream_Description", Icon ="Monitor")]
    [VisualizerDocumentation("https://www.product.example/documentation/monitoring-data/")]
    [InstallationCategory("ZENVAREL.MLL")]
    [InterfaceControl("VIS_SerialStream", "NewMonitorWindow", typeof(Resources))]
    public class ccRawTextStreamViewer : ccSerialStreamViewerBase
    {
        public const string VisualizerId = "SerialMonitor";
        /// <summary>
        /// The same handler instance is registered on each source that AttachToSource receives, and
        /// ReleaseSource removes it again.
        /// </summary>
        private readonly RawStreamHandler m_Handler;
        private IContainer components;

        public ccRawTextStreamViewer()
        {
            InitializeComponent();
            HelpPath = "monitoring-data/";
            MainToolStrip = tsMenu;
            m_Handler = new RawStreamHandler(txtData);
            SetDefaultSourceSelector(ccSourceSelector, null);
        }
        
        protected override void AttachToSource(SerialSource NewSource)
        {
            if (NewSource != null)
            {
                // Registering under both interfaces lets the one handler see outgoing and incoming
                // bytes.
                NewSource.DataDestinations.Register<IBinaryDataSent>(m_Handler, null);
                NewSource.DataDestinations.Register<IBinaryDataReceived>(m_Handler, null);
            }
        }

        protected override void ReleaseSource(SerialSource Source)
        {
            if (Source != null)
            {
                // A single call removes both registrations made in AttachToSource.
                Source.DataDestinations.RemoveAllInterfaces(m_Handler);
            }
        }

        protected override void DoSend(IMessage Message)
        {
            var Context = CurrentSource?.DefaultDataContext;
            // The comparison with true treats a missing source or context as not writeable, so
            // nothing is sent and no error is raised.
            if (Context?.Writeable == true)
            {
                // The context, not the source, is passed to Send so the destination knows which
                // data context the message belongs to.
                Context.DataDestinations.Invoke<IBinaryDestination>(x => { x.Send(Context, Message); });
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
