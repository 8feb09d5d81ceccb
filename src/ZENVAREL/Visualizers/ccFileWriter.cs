/*
 * Writes text lines from two inputs, channel messages and structured data items, into a file
 * opened for appending, with an optional timestamp in front of each line. Attaching to a source
 * registers this object for message, log-file and typed-data delivery, and points the channel
 * selector at that source's channel tracker; releasing the source removes all of those
 * registrations. Every use of the writer happens under m_oLogOutputLock, so writing, opening,
 * flushing and closing never overlap, and input that arrives while no file is open is dropped.
 * Only messages are filtered by channel.
 */
using ZENVAREL.Protocols.Channels;
using ZENVAREL.Properties;
using ZENVAREL.SerialEngine;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZENVAREL.Protocols;
using ZENVAREL.StructuredData;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Visualizer log to file for protocol data.
    /// </summary>
    [Visualizer("FileWriter", "File Writer")]
    [VisualizerResource(typeof(Resources), Name = "VIS_FileWriter", Description = "VIS_FileWriter_Description", Icon = "MessageLogger")]
    [VisualizerDocumentation("https://docs.serialtool.example/documentation/logging-data/")]
    public class ccFileWriter : ccLogToFileBase, IMessageStream, ITypedDataStream
    {
        /// <summary>
        /// The id of this visualizer
        /// </summary>
        public const string VisualizerId = "FileWriter";
        /// <summary>
        /// Log output destination.
        /// </summary>
        protected TextWriter m_LogOutput;
        /// <summary>
        /// Sync lock around using the log output.
        /// </summary>
        protected object m_oLogOutputLock = new object();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ccFileWriter()
        {
            // The channel selector is made visible because ProcessMessage filters by its
            // SelectedChannels, and its selection is persisted by SaveState and LoadState.
            ccChannelSelector.Visible = true;
            m_bSupportsCommands = true;
        }

        /// <inheritdoc />
        public override void SaveState(XmlWriter xDoc, bool bTemplate)
        {
            // Channel selection is written before the base state and LoadState reads it in the
            // same order, so the two methods must stay symmetric.
            ccChannelSelector.Save(xDoc);
            base.SaveState(xDoc, bTemplate);
        }

        /// <inheritdoc />
        public override void LoadState(XmlNode xnSavedState)
        {
            ccChannelSelector.Load(xnSavedState);
            base.LoadState(xnSavedState);
        }

        /// <inheritdoc />
        protected override void AttachToSource(SerialSource NewSource)
        {
            if (NewSource != null)
            {
                // Registering under three interfaces lets the source deliver messages, structured
                // data and log-file control to this one object; ReleaseSource undoes all of them
                // with a single call.
                NewSource.DataDestinations.Register<IMessageStream>(this);
                NewSource.DataDestinations.Register<ILogFile>(this);
                NewSource.DataDestinations.Register<ITypedDataStream>(this);

                // Taken from the new source's services, so the selectable channels follow
                // whichever source is attached.
                ccChannelSelector.ActiveChannelTracker = NewSource.Services.GetService<IChannelTracker>();
            }
        }

        /// <inheritdoc />
        protected override void ReleaseSource(SerialSource Source)
        {
            if (Source != null)
            {
                Source.DataDestinations.RemoveAllInterfaces(this);
            }
        }

        #region Implementation of IMessageStream
        /// <inheritdoc />
        /// <exclude />
        void IMessageStream.ProcessMessage(IDataContext Context, string strChannel, string strMessage, MessageDirection Direction)
        {
            lock (m_oLogOutputLock)
            {
                // Messages are dropped while no file is open or when their channel is not
                // selected; checking under the lock keeps a concurrent close from disposing the
                // writer in the middle of a write.
                if (m_LogOutput != null && ccChannelSelector.SelectedChannels.IncludeChannel(strChannel))
                {
                    var nCount = 0;
                    // WaitOne(0) only tests whether the timestamp event is set, without blocking,
                    // so the option can be switched from another thread between messages.
                    if (m_evtPrependTimestamp.WaitOne(0))
                    {
                        var strTimestamp = GetTimestamp();
                        m_LogOutput.Write(strTimestamp);
                        nCount += strTimestamp.Length;
                    }

                    m_LogOutput.WriteLine(strMessage);
                    // nCount counts characters of timestamp and message but not the line
                    // terminator; for example, a 20-character timestamp followed by the message OK
                    // reports 22.
                    nCount += strMessage.Length;
                    WroteBytes(nCount);
                }
            }
        }
        #endregion

        #region Overrides of ccLogToFileBase
        /// <inheritdoc />
        protected override bool IsLoggingEnabled
        {
            get
            {
                lock (m_oLogOutputLock)
                {
                    return m_LogOutput != null;
                }
            }
        }

        /// <inheritdoc />
        protected override void OpenLogFile(string strPath)
        {
            lock (m_oLogOutputLock)
            {
                // An already-open writer is kept, so a second call neither replaces nor loses it;
                // passing true appends to an existing file instead of truncating it.
                if (m_LogOutput == null)
                {
                    m_LogOutput = new StreamWriter(strPath, true);
                }
            }
        }

        /// <inheritdoc />
        protected override void DoCloseLogFile()
        {
            lock (m_oLogOutputLock)
            {
                if (m_LogOutput != null)
                {
                    try
                    {
                        m_LogOutput.Dispose();
                    }
                    finally
                    {
                        // Clearing the field in finally makes IsLoggingEnabled report false, and
                        // lets OpenLogFile create a new writer, even if Dispose throws.
                        m_LogOutput = null;
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void DoFlushLog()
        {
            lock (m_oLogOutputLock)
            {
                if (m_LogOutput != null)
                {
                    m_LogOutput.Flush();
                }
            }
        }
        #endregion

        #region Implementation of ITypedDataStream
        /// <inheritdoc />
        /// <exclude />
        void ITypedDataStream.Process(IDataContext Context, IStructuredData Data)
        {
            lock (m_oLogOutputLock)
            {
                // Unlike ProcessMessage, structured data is not filtered by channel; the only
                // requirement is an open writer.
                if (m_LogOutput != null)
                {
                    var nCount = 0;
                    if (m_evtPrependTimestamp.WaitOne(0))
                    {
                        var strTimestamp = GetTimestamp();
                        m_LogOutput.Write(strTimestamp);
                        nCount += strTimestamp.Length;
                    }
                    // The item's ToString form is the logged text, with one line written per item.
                    var strData = Data.ToString();
                    m_LogOutput.WriteLine(strData);
                    nCount += strData.Length;
                    WroteBytes(nCount);
                }
            }
        }
        #endregion
    }
}
