/*
 * Turns a grid's contents into text and sends it to a file or the clipboard. Render takes the
 * visible columns sorted by DisplayIndex and adds an optional header row. It then adds every row
 * except the new-row placeholder, or only the selected rows when SelectionOnly is set. Each row
 * goes through AppendRow, which formats it for the current format, and HTML output is wrapped in a
 * complete document. The format is set by SetFormat or by the file type picked in the save dialog,
 * and starts as tab separated values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Writes the visible columns of a grid (in display order) as comma separated values, tab separated
    /// text or an HTML table, to a file or the clipboard.
    /// </summary>
    public class TableRenderer
    {
        private readonly string m_strName;
        private readonly DataGridView m_Grid;
        /// <summary>
        /// RenderToFile converts between this value and the dialog's 1-based filter index
        /// ((int)format + 1). The RenderFormat values 0, 1 and 2 therefore have to line up with the
        /// CSV, text and HTML filters in that order.
        /// </summary>
        private RenderFormat m_Format = RenderFormat.TabSeparatedValues;

        public TableRenderer(string strName, DataGridView Grid)
        {
            m_strName = strName;
            m_Grid = Grid;
        }

        public bool IncludeHeader { get; set; }

        /// <summary>
        /// Only the selected rows.
        /// </summary>
        public bool SelectionOnly { get; set; }

        /// <summary>
        /// Any format other than CSV and HTML falls through to tab separated values.
        /// </summary>
        public void SetFormat(DataTableReportSettings.EFormat Format)
        {
            switch (Format)
            {
                case DataTableReportSettings.EFormat.CSV: m_Format = RenderFormat.CommaSeparatedValues; break;
                case DataTableReportSettings.EFormat.HTML: m_Format = RenderFormat.Html; break;
                default: m_Format = RenderFormat.TabSeparatedValues; break;
            }
        }

        public void RenderToFile(string strPath)
        {
            // WriteAllText replaces an existing file and writes UTF-8 without a byte order mark,
            // which matches the charset the HTML output declares.
            File.WriteAllText(strPath, Render());
        }

        /// <summary>
        /// Asks for the file; with bChooseFormat the file type picked sets the format.
        /// </summary>
        public void RenderToFile(IWin32Window Owner, bool bChooseFormat)
        {
            using (SaveFileDialog sfdTable = new SaveFileDialog())
            {
                sfdTable.Filter = "CSV files (*.csv)|*.csv|Text files (*.txt)|*.txt|HTML files (*.html)|*.html";
                // FilterIndex counts from 1, hence the + 1; the current format preselects its own
                // file type.
                sfdTable.FilterIndex = (int)m_Format + 1;
                sfdTable.FileName = m_strName;
                if (sfdTable.ShowDialog(Owner) == DialogResult.OK)
                {
                    if (bChooseFormat)
                        m_Format = (RenderFormat)(sfdTable.FilterIndex - 1);
                    RenderToFile(sfdTable.FileName);
                }
            }
        }

        public void RenderToClipboard()
        {
            string strTable = Render();
            // Clipboard.SetText throws on an empty string, and Render returns empty text for CSV
            // or TSV when there is no header and no row qualifies.
            if (strTable.Length > 0)
                Clipboard.SetText(strTable);
        }

        private string Render()
        {
            // Cells are later read by c.Index (position in the Columns collection), so reordering
            // the columns changes the output order but not which cell is read.
            List<DataGridViewColumn> Columns = m_Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            StringBuilder sbTable = new StringBuilder();

            if (m_Format == RenderFormat.Html)
                sbTable.AppendLine("<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(m_strName) + "</title></head><body><table border=\"1\">");

            if (IncludeHeader)
                AppendRow(sbTable, Columns.Select(c => c.HeaderText), true);

            foreach (DataGridViewRow Row in m_Grid.Rows)
            {
                // IsNewRow skips the grid's blank row for new entries.
                if (!Row.IsNewRow && (!SelectionOnly || Row.Selected))
                    AppendRow(sbTable, Columns.Select(c => Row.Cells[c.Index].Value?.ToString() ?? ""), false);
            }

            if (m_Format == RenderFormat.Html)
                sbTable.AppendLine("</table></body></html>");

            return sbTable.ToString();
        }

        private void AppendRow(StringBuilder sbTable, IEnumerable<string> Values, bool bHeader)
        {
            switch (m_Format)
            {
                case RenderFormat.CommaSeparatedValues:
                    // A value is quoted only if it contains a comma, a quote or a line break, and
                    // inner quotes are doubled. For example, a,b becomes "a,b" and say "hi"
                    // becomes "say ""hi""".
                    sbTable.AppendLine(string.Join(",", Values.Select(v => v.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? v : "\"" + v.Replace("\"", "\"\"") + "\"")));
                    break;

                case RenderFormat.TabSeparatedValues:
                    // Values are joined as they are, with no quoting.
                    sbTable.AppendLine(string.Join("\t", Values));
                    break;

                case RenderFormat.Html:
                    string strCell = bHeader ? "th" : "td";
                    // Each value is HTML-encoded, and header rows use th cells instead of td
                    // cells.
                    sbTable.AppendLine("<tr>" + string.Concat(Values.Select(v => "<" + strCell + ">" + WebUtility.HtmlEncode(v) + "</" + strCell + ">")) + "</tr>");
                    break;
            }
        }
    }
}
