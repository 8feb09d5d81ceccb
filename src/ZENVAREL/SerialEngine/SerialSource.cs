using System;
using System.ComponentModel.Design;
using System.IO.Ports;
using System.Threading;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.Protocols.DataInterface;

namespace ZENVAREL.SerialEngine
{
    /// <summary>
    /// A serial port and the destinations of its data. Reads on a thread of its own (Mono never raises
    /// DataReceived); its own port writer is registered as the IBinaryDestination.
    /// </summary>
    public class SerialSource : IDisposable, IDataContext, IBinaryDestination
    {
        private readonly ServiceContainer m_Services;
        private SerialPort m_Port;
        private Thread m_Reader;

        public SerialSource(IServiceProvider ProgramServices)
        {
            m_Services = new ServiceContainer(ProgramServices);
            m_Services.AddService(typeof(IChannelTracker), new ChannelTracker());
            DataDestinations.Register<IBinaryDestination>(this, this);
        }

        /// <summary>
        /// Raised after the port opens or closes, also when it fails on the reading thread.
        /// </summary>
        public event EventHandler ConnectionStateChanged;

        public string Name => "Serial port";
        public string PortName { get; private set; }
        public int BaudRate { get; private set; }
        public bool IsConnected => m_Port != null;
        public DataDestinationCollection DataDestinations { get; } = new DataDestinationCollection();
        public IServiceProvider Services => m_Services;
        public IDataContext DefaultDataContext => this;

        bool IDataContext.Writeable => IsConnected;

        public void Open(string strPortName, int nBaudRate)
        {
            Close();
            var Port = new SerialPort(strPortName, nBaudRate) { ReadTimeout = 200 };
            try
            {
                Port.Open();
            }
            catch (Exception ex)
            {
                Port.Dispose();
                throw new SerialConnectionException(string.Format("Unable to open {0}: {1}", strPortName, ex.Message), ex);
            }

            PortName = strPortName;
            BaudRate = nBaudRate;
            m_Port = Port;
            m_Reader = new Thread(() => ReadPort(Port)) { IsBackground = true, Name = "Serial reader " + strPortName };
            m_Reader.Start();
            ConnectionStateChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Close()
        {
            Close(m_Port);
        }

        private void Close(SerialPort Port)
        {
            if (Port != null && Interlocked.CompareExchange(ref m_Port, null, Port) == Port)
            {
                // Mono frees the descriptor under a read in progress, which then reads from the next file given that number.
                if (Thread.CurrentThread != m_Reader)
                    m_Reader.Join(1000); // bounded: the reader may be waiting for the UI thread (TaskHelper.InvokeOn)
                Port.Close();
                ConnectionStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ReadPort(SerialPort Port)
        {
            var Decoder = new CommandDecoder(this, m_Services);
            var abyBuffer = new byte[4096];
            try
            {
                while (Volatile.Read(ref m_Port) == Port)
                {
                    int nCount;
                    try
                    {
                        nCount = Port.BaseStream.Read(abyBuffer, 0, abyBuffer.Length);
                    }
                    catch (TimeoutException)
                    {
                        continue;
                    }
                    if (nCount == 0)
                        break; // the device is gone
                    var abyData = new byte[nCount];
                    Array.Copy(abyBuffer, abyData, nCount);
                    Decoder.Process(abyData);
                }
            }
            catch (Exception)
            {
                // The port failed or was closed.
            }
            Close(Port);
        }

        void IBinaryDestination.Send(IDataContext Context, IMessage Message)
        {
            SerialPort Port = m_Port;
            if (Port == null)
                throw new SerialConnectionException("The serial port is not open");
            foreach (byte[] abyBlock in Message.GetBlockIterator())
            {
                Port.Write(abyBlock, 0, abyBlock.Length);
                DataDestinations.Invoke<IBinaryDataSent>(x => x.ProcessSentData(Context, abyBlock));
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
