/*
 * Splits a source's raw reads into two paths. Every chunk goes unchanged to the
 * IBinaryDataReceived destinations, and then a byte scanner collects the bytes between '{' and '}'
 * into m_Command, which survives across Process calls so a command may span reads. Each complete
 * command is decoded as UTF-8 and split on '|'. Dispatch matches kind and verb case-insensitively
 * and calls the matching destination interface or the audio service; a command with an unknown
 * verb or a wrong argument count is dropped silently. The channels of dispatched non-audio
 * commands are recorded in the channel tracker.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.Protocols.DataInterface;

namespace ZENVAREL.SerialEngine
{
    /// <summary>
    /// Gives the bytes read from a source to its destinations, and the {KIND[:channel]|COMMAND[|argument]...}
    /// commands found in them (also when split across reads) to the destinations of each kind.
    /// </summary>
    public class CommandDecoder
    {
        /// <summary>
        /// A longer command body is discarded, and the scanner then ignores bytes until the next
        /// '{'.
        /// </summary>
        private const int MaxCommandLength = 1024;

        private readonly IDataContext m_Context;
        private readonly IServiceProvider m_Services;
        /// <summary>
        /// Null while outside a command, when incoming bytes are ignored. It is kept between calls
        /// to Process.
        /// </summary>
        private List<byte> m_Command;

        public CommandDecoder(IDataContext Context, IServiceProvider Services)
        {
            m_Context = Context;
            m_Services = Services;
        }

        public void Process(byte[] abyData)
        {
            m_Context.DataDestinations.Invoke<IBinaryDataReceived>(x => x.ProcessData(m_Context, abyData));

            foreach (byte by in abyData)
            {
                // A '{' always starts afresh, dropping any unfinished command.
                if (by == '{')
                {
                    m_Command = new List<byte>();
                }
                else if (m_Command != null)
                {
                    if (by == '}')
                    {
                        // '{', '|' and '}' never occur inside a UTF-8 character.
                        Dispatch(Encoding.UTF8.GetString(m_Command.ToArray()).Split('|'));
                        m_Command = null;
                    }
                    else if (m_Command.Count < MaxCommandLength)
                    {
                        m_Command.Add(by);
                    }
                    else
                    {
                        // The command is too long, so it is dropped; the closing '}' that follows
                        // finds m_Command null and is ignored.
                        m_Command = null;
                    }
                }
            }
        }

        private void Dispatch(string[] astrParts)
        {
            // A command needs at least a kind and a verb, so {x} on its own is dropped.
            if (astrParts.Length < 2)
                return;

            // The limit of 2 keeps any further ':' in the channel, so MAP:a:b gives channel a:b.
            string[] Kind = astrParts[0].Split(new[] { ':' }, 2);
            string strChannel = Kind.Length > 1 ? Kind[1] : "";
            // The arguments follow the verb. A '|' cannot be escaped, so an argument that contains
            // one raises the count and fails the exact-count checks.
            string[] Args = astrParts.Skip(2).ToArray();
            DataDestinationCollection Destinations = m_Context.DataDestinations;
            int nRow, nId, nColumn;

            // Example: {table:t1|cell|2|3|x} gives key TABLE|CELL, channel t1 and Args 2, 3, x,
            // which calls SetValue(t1, 2, 3, x). The channel keeps its case.
            switch (Kind[0].ToUpperInvariant() + "|" + astrParts[1].ToUpperInvariant())
            {
                case "MESSAGE|DATA" when Args.Length == 1:
                    Destinations.Invoke<IMessageStream>(x => x.ProcessMessage(m_Context, strChannel, Args[0], MessageDirection.Incoming));
                    break;
                case "MESSAGE|SPEAK" when Args.Length == 1:
                    Destinations.Invoke<IInteractiveMessageStream>(x => x.Speak(m_Context, strChannel, Args[0]));
                    break;
                case "MAP|SET" when Args.Length == 3:
                    Destinations.Invoke<ILocationHandler>(x => x.SetMarker(m_Context, strChannel, Args[0], Args[1], Args[2]));
                    break;
                case "MAP|CLEAR" when Args.Length == 1:
                    Destinations.Invoke<ILocationHandler>(x => x.ClearMarkers(m_Context, strChannel, Args[0]));
                    break;
                case "MAP|CLEAR" when Args.Length == 0:
                    Destinations.Invoke<ILocationHandler>(x => x.ClearMarkers(m_Context, strChannel));
                    break;
                // Any number of values, including none, is appended as a new row.
                case "TABLE|ADD":
                    Destinations.Invoke<IRecordTableCommands>(x => x.AddData(strChannel, Args, -1));
                    break;
                case "TABLE|SET" when TryIndex(Args, 0, out nRow):
                    // Example: TABLE|SET|3|a|b writes a and b to row 3.
                    Destinations.Invoke<IRecordTableCommands>(x => x.AddData(strChannel, Args.Skip(1).ToArray(), nRow));
                    break;
                case "TABLE|ADDID" when TryIndex(Args, 0, out nId):
                    Destinations.Invoke<IRecordTableCommands>(x => x.AddData(strChannel, new[] { nId }, Args.Skip(1).ToArray(), -1));
                    break;
                case "TABLE|SETID" when TryIndex(Args, 0, out nRow) && TryIndex(Args, 1, out nId):
                    Destinations.Invoke<IRecordTableCommands>(x => x.AddData(strChannel, new[] { nId }, Args.Skip(2).ToArray(), nRow));
                    break;
                case "TABLE|CELL" when Args.Length == 3 && TryIndex(Args, 0, out nRow) && TryIndex(Args, 1, out nColumn):
                    Destinations.Invoke<IRecordTableCommands>(x => x.SetValue(strChannel, nRow, nColumn, Args[2]));
                    break;
                case "TABLE|CLEARROW" when Args.Length == 1 && TryIndex(Args, 0, out nRow):
                    Destinations.Invoke<IRecordTableCommands>(x => x.ClearRow(strChannel, nRow));
                    break;
                case "TABLE|CLEAR" when Args.Length == 0:
                    Destinations.Invoke<IRecordTableCommands>(x => x.DeleteAllRows(strChannel));
                    break;
                case "TABLE|CLEARCELLS" when Args.Length == 0:
                    Destinations.Invoke<IRecordTableCommands>(x => x.ClearCellContent(strChannel));
                    break;
                case "LOG|START" when Args.Length == 0:
                    Destinations.Invoke<ILogFile>(x => x.StartLogging(strChannel));
                    break;
                case "LOG|STOP" when Args.Length == 0:
                    Destinations.Invoke<ILogFile>(x => x.StopLogging(strChannel));
                    break;
                case "LOG|FLUSH" when Args.Length == 0:
                    Destinations.Invoke<ILogFile>(x => x.Flush(strChannel));
                    break;
                case "LOG|TO" when Args.Length == 1:
                    Destinations.Invoke<ILogFile>(x => x.LogTo(strChannel, Args[0]));
                    break;
                // AUDIO commands have no channel.
                case "AUDIO|PLAY" when Args.Length == 1:
                    m_Services.GetService<IAudioLibraryCommands>()?.PlayClip(Args[0]);
                    // This returns instead of breaking, so audio commands skip the channel
                    // tracker.
                    return;
                case "AUDIO|STOP" when Args.Length == 0:
                    m_Services.GetService<IAudioLibraryCommands>()?.Stop();
                    return;
                default:
                    // Unknown kinds, verbs or argument shapes also skip the channel tracker.
                    return;
            }
            // Reached only by the table, map, message and log cases that matched.
            m_Services.GetService<IChannelTracker>()?.Add(strChannel);
        }

        /// <summary>
        /// Reads a row, column or column id: a whole number, 0 or more.
        /// </summary>
        private static bool TryIndex(string[] Args, int nIndex, out int nValue)
        {
            nValue = 0;
            // NumberStyles.None accepts digits only, so -1, +2, spaces and values above
            // int.MaxValue fail and the case is skipped; a missing argument fails too.
            return nIndex < Args.Length && int.TryParse(Args[nIndex], NumberStyles.None, CultureInfo.InvariantCulture, out nValue);
        }
    }
}
