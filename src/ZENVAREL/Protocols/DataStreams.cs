/*
 * Declares the interfaces that destinations registered on a source implement. CommandDecoder calls
 * each one through the source's DataDestinations, one interface per command kind, and SerialSource
 * implements IBinaryDestination for writes. A channel string names the target within a kind and
 * may be empty.
 */
using System.Collections.Generic;
using ZENVAREL.StructuredData;

namespace ZENVAREL.Protocols
{
    /// <summary>
    /// Sends messages out of a source (the source's own port writer).
    /// </summary>
    public interface IBinaryDestination
    {
        void Send(IDataContext Context, IMessage Message);
    }

    /// <summary>
    /// CommandDecoder passes Incoming for every MESSAGE|DATA command it decodes.
    /// </summary>
    public enum MessageDirection
    {
        Incoming,
        Outgoing
    }

    public interface IMessageStream
    {
        void ProcessMessage(IDataContext Context, string strChannel, string strMessage, MessageDirection Direction);
    }

    public interface IInteractiveMessageStream
    {
        void Speak(IDataContext Context, string strChannel, string strMessage);
    }

    public interface ITypedDataStream
    {
        void Process(IDataContext Context, IStructuredData Data);
    }

    public interface ILocationHandler
    {
        void SetMarker(IDataContext Context, string strChannel, string strName, string strLatitude, string strLongitude);
        void ClearMarkers(IDataContext Context, string strChannel, string strName);
        void ClearMarkers(IDataContext Context, string strChannel);
    }

    /// <summary>
    /// The TABLE commands. Rows are 0-based; row -1 adds a new row.
    /// </summary>
    public interface IRecordTableCommands
    {
        /// <summary>
        /// Called for TABLE|ADD (row -1) and TABLE|SET; Values may be empty because ADD accepts any
        /// number of arguments.
        /// </summary>
        void AddData(string strChannel, IReadOnlyList<string> Values, int nRow);
        /// <summary>
        /// Called for TABLE|ADDID and TABLE|SETID, which each pass a single column id followed by
        /// the remaining values.
        /// </summary>
        void AddData(string strChannel, IReadOnlyList<int> ColumnIds, IReadOnlyList<string> Values, int nRow);
        void SetValue(string strChannel, int nRow, int nColumn, string strValue);
        void ClearRow(string strChannel, int nRow);
        void DeleteAllRows(string strChannel);
        void ClearCellContent(string strChannel);
    }

    public interface ILogFile
    {
        void LogTo(string strChannel, string strFilename);
        void StartLogging(string strChannel);
        void StopLogging(string strChannel);
        void Flush(string strChannel);
    }
}
