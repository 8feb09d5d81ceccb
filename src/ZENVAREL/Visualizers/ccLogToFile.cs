/*
 * Writes raw received bytes to a file opened for appending, optionally inserting an ASCII
 * timestamp at the start of each line. Attaching registers this object only for binary data
 * delivery, and releasing removes all of its registrations. One lock guards the stream. The
 * m_bInsertTime field carries across calls whether the next byte begins a new line, so a line
 * split over two chunks still gets exactly one timestamp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.DataInterface;
using ZENVAREL.Properties;
using ZENVAREL.SerialEngine;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Visualizer log to file for binary data
	/// </summary>
	[Visualizer ("LogToFile", "Log to File")]
	[VisualizerResource (typeof (Resources), Name = "VIS_LogToFile", Description = "VIS_Logger_Description", Icon = "LogToFile1")]
    [VisualizerDocumentation("https://docs.serialtool.example/documentation/logging-data/")]
	public class ccLogToFile : ccLogToFileBase, IBinaryDataReceived
	{
		/// <summary>
		/// The id of this visualizer
		/// </summary>
		public const string VisualizerId = "LogToFile";
		/// <summary>
		/// True when the next byte written starts a line; it is set when the file opens and after
		/// each line-feed byte (10), and it persists between ProcessData calls.
		/// </summary>
		bool m_bInsertTime;

		/// <summary>
		/// Log output destination.
		/// </summary>
		protected Stream m_LogOutput;
		/// <summary>
		/// Sync lock around using the log output.
		/// </summary>
		protected object m_oLogOutputLock = new object();

		/// <summary>
		/// Default constructor
		/// </summary>
		public ccLogToFile ()
		{
		}

		#region Overrides of ccLogToFileBase
		/// <inheritdoc />
		protected override void AttachToSource(SerialSource NewSource)
		{
			if (NewSource != null)
			{
				NewSource.DataDestinations.Register<IBinaryDataReceived>(this);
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
		#endregion

		#region Implementation of IBinaryDataReceived
		/// <inheritdoc />
		/// <exclude />
		void IBinaryDataReceived.ProcessData (IDataContext Context, byte[] abyDataReceived)
		{
			lock (m_oLogOutputLock)
			{
				var nCount = 0;
				if (m_LogOutput != null)
				{
					// With timestamps on, bytes are written one at a time; for example, A, line
					// feed, B on a freshly opened file becomes timestamp, A, line feed, timestamp,
					// B, and the next chunk continues on B's line.
					if (m_evtPrependTimestamp.WaitOne (0))
					{
						foreach (var by in abyDataReceived)
						{
							if (m_bInsertTime)
							{
								var abyTimestamp = Encoding.ASCII.GetBytes (GetTimestamp ());
								m_LogOutput.Write (abyTimestamp, 0, abyTimestamp.Length);
								m_bInsertTime = false;
								nCount += abyTimestamp.Length;
							}
							m_LogOutput.WriteByte (by);
							m_bInsertTime = (by == 10);
							nCount++;
						}
					}
					else
					{
						// Without timestamps, the whole buffer is copied in one write and
						// m_bInsertTime is left unchanged.
						m_LogOutput.Write (abyDataReceived, 0, abyDataReceived.Length);
						nCount += abyDataReceived.Length;
					}
				}

				// Nothing is reported for an empty buffer or while no file is open.
				if (nCount > 0)
				{
					WroteBytes (nCount);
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
			// A null or empty path is rejected before the lock is taken, leaving any current
			// stream untouched.
			if (string.IsNullOrEmpty (strPath)) throw new ArgumentException ("A valid path is required to start logging");
			lock (m_oLogOutputLock)
			{
				if (m_LogOutput == null)
				{
					// Appends to any existing file; FileShare.Read lets other programs read it
					// while logging, and the BufferedStream may hold written data until DoFlushLog
					// or close.
					m_LogOutput = new BufferedStream (new FileStream (strPath, FileMode.Append, FileAccess.Write, FileShare.Read));
					m_bInsertTime = true;
				}
			}
		}

		/// <inheritdoc />
		protected override void DoCloseLogFile ()
		{
			lock (m_oLogOutputLock)
			{
				if (m_LogOutput != null)
				{
					try
					{
						m_LogOutput.Dispose ();
					}
					finally
					{
						// The field is cleared even if Dispose throws, so IsLoggingEnabled turns
						// false and a later OpenLogFile can open the file again.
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
					m_LogOutput.Flush ();
				}
			}
		}
		#endregion
	}
}
