/*
 * Forwards record-table commands for included channels to a ccRecordTable. Each public method
 * wraps its call in a lambda for Run. Run drops excluded channels, then queues the lambda with
 * BeginInvoke once the control has a window handle, or runs it on the calling thread. BeginInvoke
 * doesn't wait, so callers return before the table changes, and queued commands run in order.
 */
using System;
using System.Collections.Generic;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.Visualizers;

namespace ZENVAREL.ProtocolHandlers
{
    /// <summary>
    /// Carries out the TABLE commands of the selected channels on a record table, on its UI thread.
    /// </summary>
    public class RecordTableHandler : IRecordTableCommands
    {
        private readonly ccRecordTable m_Table;
        private readonly ChannelSelection m_Channels;

        public RecordTableHandler(ccRecordTable Table, ChannelSelection Channels)
        {
            m_Table = Table;
            m_Channels = Channels;
        }

        public void AddData(string strChannel, IReadOnlyList<string> Values, int nRow) => Run(strChannel, () => m_Table.AddData(Values, nRow));
        public void AddData(string strChannel, IReadOnlyList<int> ColumnIds, IReadOnlyList<string> Values, int nRow) => Run(strChannel, () => m_Table.AddData(ColumnIds, Values, nRow));
        public void SetValue(string strChannel, int nRow, int nColumn, string strValue) => Run(strChannel, () => m_Table.SetValue(nRow, nColumn, strValue));
        public void ClearRow(string strChannel, int nRow) => Run(strChannel, () => m_Table.ClearRow(nRow));
        public void DeleteAllRows(string strChannel) => Run(strChannel, m_Table.DeleteAllRows);
        public void ClearCellContent(string strChannel) => Run(strChannel, m_Table.ClearCellContent);

        private void Run(string strChannel, Action fnAction)
        {
            if (m_Channels.IncludeChannel(strChannel))
            {
                // BeginInvoke throws before the handle exists, so until then the action runs
                // directly on the caller's thread.
                if (m_Table.IsHandleCreated)
                    m_Table.BeginInvoke(fnAction);
                else
                    fnAction();
            }
        }
    }
}
