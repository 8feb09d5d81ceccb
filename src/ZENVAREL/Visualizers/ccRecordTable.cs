/*
 * Shows records from a serial source as rows of a grid and lets the user reorder, delete, copy and
 * export them. The data handler is built with this control and the current channel selection, and
 * it is registered on a source when one is attached and removed when it is released. The internal
 * AddData, SetValue and ClearRow methods write rows. GetRow grows the grid on demand, and each
 * column's Tag holds a RecordTableColumnInformation whose Id lets values be routed by id.
 * SaveState and LoadState round-trip grid defaults and per-column layout through XML. After almost
 * every change, UpdateControls recomputes which toolbar buttons are enabled from the row count and
 * the selection.
 */
using ZENVAREL.ServicesModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ZENVAREL.Visualizers
{
    /// <summary>
    /// Registered under the same id string as VisualizerId. Implementing IReportProvider lets
    /// report generation call CreateReportPropertiesUI and GenerateTo.
    /// </summary>
    [InterfaceDesigner.InterfaceControl("VIS_RecordTable", "RecordTableTool", typeof(ZENVAREL.Properties.Resources))]
    [Visualizer("RecordsTable", "Record Table")]
    [VisualizerLifetime(LifetimeOptions.Singleton)]
    [VisualizerResource(typeof(ZENVAREL.Properties.Resources), Name = "VIS_RecordTable", Description = "VIS_RecordTable_Description", Icon = "RecordTable")]
    [VisualizerDocumentationAttribute("https://www.tablevisualizer.example/documentation/table/record-table/")]
    [Designer(typeof(ZENVAREL.Designer.RecordTableDesigner))]
    public class ccRecordTable : ZENVAREL.Visualizers.ccSerialVisualizer, ZENVAREL.Reporting.IReportProvider
    {
        /// <summary>
        /// Must stay equal to the id given in the Visualizer attribute on this class.
        /// </summary>
        public const string VisualizerId = "RecordsTable";

        /// <summary>
        /// Created once in the constructor. AttachToSource registers it as the IRecordTableCommands
        /// destination and ReleaseSource removes it, so one instance serves each source in turn.
        /// </summary>
        private ZENVAREL.ProtocolHandlers.RecordTableHandler m_DataHandler;
        /// <summary>
        /// Starts with the title "Record table". It is replaced wholesale when a saved state
        /// contains a reporting element, and it is written back under that element by SaveState.
        /// </summary>
        private DataTableReportSettings m_ReportSettings = new DataTableReportSettings("Record table");
        /// <summary>
        /// Read only by UpdateControls, which enables or disables the edit-columns button from it.
        /// </summary>
        private bool m_bAllowColumnEditing = true;

        public ccRecordTable()
        {
            InitializeComponent();

            // Link this to the on-line help documentation
            HelpPath = "table/record-table/";

            // Configure the main toolstrip.
            MainToolStrip = toolStrip1;

            // Controls
            AddControls(toolStrip1);

            // Runs before any columns exist, so the buttons start in their empty-table state.
            // SetupDefaultColumns below then adds the five starting columns.
            UpdateControls();

            // Setup default manual setting drop down.
            SetDefaultSourceSelector(ccSourceSelector);

            // The user might know what they want from the start, setup the starting point for them
            SetupDefaultColumns();

            // Data handler
            m_DataHandler = new ZENVAREL.ProtocolHandlers.RecordTableHandler(this, ccMultiChannelSelector.SelectedChannels);
        }
        /// <summary>
        /// Writes, in order: base state, the channel selection, reporting settings, grid defaults,
        /// auto-scroll, then one column element per column. LoadState reads the same names. Columns
        /// are written in collection order, and their visual order goes into display-index so both
        /// orders can be restored. Enum settings are stored by name via ToString.
        /// </summary>
        public override void SaveState(XmlWriter xDoc, bool bTemplate)
        {
            base.SaveState(xDoc, bTemplate);

            ccMultiChannelSelector.Save(xDoc);

            xDoc.WriteStartElement("reporting");
            m_ReportSettings.Save(xDoc);
            xDoc.WriteEndElement();

            xDoc.WriteElementString("default-auto-size-columns", dgvRecords.AutoSizeColumnsMode.ToString());
            xDoc.WriteElementString("default-header-alignment", dgvRecords.ColumnHeadersDefaultCellStyle.Alignment.ToString());
            xDoc.WriteElementString("default-cell-alignment", dgvRecords.DefaultCellStyle.Alignment.ToString());
            xDoc.WriteElementString("auto-scroll", XmlConvert.ToString(tsbAutoScroll.Checked));
            xDoc.WriteStartElement("columns");
            foreach (DataGridViewColumn col in dgvRecords.Columns)
            {
                xDoc.WriteStartElement("column");
                xDoc.WriteElementString("header", col.HeaderText);
                xDoc.WriteElementString("auto-size-mode", col.AutoSizeMode.ToString());
                xDoc.WriteElementString("display-index", XmlConvert.ToString(col.DisplayIndex));
                xDoc.WriteElementString("minimum-width", XmlConvert.ToString(col.MinimumWidth));
                xDoc.WriteElementString("width", XmlConvert.ToString(col.Width));
                xDoc.WriteElementString("visible", XmlConvert.ToString(col.Visible));

                // The column id comes from the info object tied to the column, so AddData's id
                // routing survives a save and reload.
                Storage.RecordTableColumnInformation colInfo = Storage.RecordTableColumnInformation.From(col);
                xDoc.WriteElementString("column-id", XmlConvert.ToString(colInfo.Id));

                xDoc.WriteEndElement();
            }
            xDoc.WriteEndElement();

        }
        /// <summary>
        /// Columns are matched to saved column elements by position: existing columns are reused,
        /// missing ones are created and extra ones are removed. Display order is restored only
        /// after the collection has its final size.
        /// </summary>
        public override void LoadState(XmlNode xnSavedState)
        {
            base.LoadState(xnSavedState);

            ccMultiChannelSelector.Load(xnSavedState);

            XmlNode xReports = xnSavedState.SelectSingleNode("reporting");
            if (xReports != null)
            {
                m_ReportSettings = new DataTableReportSettings(xReports);
            }            

            try
            {
                // ValueOrDefault keeps the current setting whenever an element is absent, so older
                // or partial states still load.
                dgvRecords.AutoSizeColumnsMode = xnSavedState.ValueOrDefault("default-auto-size-columns", dgvRecords.AutoSizeColumnsMode);
                dgvRecords.DefaultCellStyle.Alignment = xnSavedState.ValueOrDefault("default-cell-alignment", dgvRecords.DefaultCellStyle.Alignment);
                dgvRecords.ColumnHeadersDefaultCellStyle.Alignment = xnSavedState.ValueOrDefault("default-header-alignment", dgvRecords.ColumnHeadersDefaultCellStyle.Alignment);
                tsbAutoScroll.Checked = xnSavedState.ValueOrDefault("auto-scroll", tsbAutoScroll.Checked);

                // Layout is suspended while columns are added, removed and resized. The finally
                // block resumes it even if reading a column fails.
                dgvRecords.SuspendLayout();

                // Update the column list
                XmlNodeList colNodes = xnSavedState.SelectNodes("columns/column");
                int nCol = 0;
                // For example, with the five default columns and seven saved columns, indices 0 to
                // 4 are reused and columns 5 and 6 come from CreateColumn.
                foreach (XmlNode node in colNodes)
                {
                    DataGridViewColumn col;
                    if (nCol >= dgvRecords.Columns.Count)
                    {
                        col = CreateColumn();
                        dgvRecords.Columns.Add(col);
                    }
                    else
                    {
                        col = dgvRecords.Columns[nCol];
                    }

                    // The header element is read directly with no fallback, so a column element
                    // lacking one throws here. Layout is still resumed by the finally block.
                    col.HeaderText = node["header"].InnerText;
                    col.AutoSizeMode = node.ValueOrDefault("auto-size-mode", col.AutoSizeMode);
                    col.MinimumWidth = node.ValueOrDefault("minimum-width", col.MinimumWidth);
                    col.Width = node.ValueOrDefault("width", col.Width);
                    col.Visible = node.ValueOrDefault("visible", col.Visible);

                    Storage.RecordTableColumnInformation colInfo = Storage.RecordTableColumnInformation.From(col);
                    // Sets the saved id on the column's info object, which is the value
                    // AddData(ColumnIds, ...) compares against.
                    colInfo.Id = node.ValueOrDefault("column-id", colInfo.Id);

                    nCol++;
                }
                // Removes leftover columns from the end. With five existing columns and three
                // saved, indices 4 then 3 are removed.
                while (dgvRecords.Columns.Count > nCol)
                {
                    dgvRecords.Columns.RemoveAt(dgvRecords.Columns.Count - 1);
                }

                // Set up the display ordering. The ordering now correctly matches the XML file.
                nCol = 0;
                // DisplayIndex is set in a second pass because it must be below the column count.
                // Setting it shifts other columns, so it is only safe once every column exists.
                // colNodes has the same count as the columns at this point.
                foreach (XmlNode node in colNodes)
                {
                    DataGridViewColumn col = dgvRecords.Columns[nCol];
                    col.DisplayIndex = node.ValueOrDefault("display-index", col.DisplayIndex);
                    nCol++;
                }
            }
            finally
            {
                dgvRecords.ResumeLayout(true);
            }

            UpdateControls();
            // Recomputes widths after the restored settings, since layout was suspended while they
            // were applied.
            dgvRecords.AutoResizeColumns();
        }

        /// <summary>
        /// Button visibility changes only when a policy exists for this InstanceId. The serial
        /// source and channel policy is applied either way.
        /// </summary>
        protected override void ApplyPolicies(Policy.IPolicyManager PolicyManager)
        {
            base.ApplyPolicies(PolicyManager);

            Policies.RecordTablePolicyData data;
            if (PolicyManager.TryGetPolicy(out data, InstanceId))
            {
                // Available = false removes the item from the toolbar entirely, rather than
                // greying it out.
                tsbMoveDown.Available = !data.HideReorderButtons;
                tsbMoveUp.Available = !data.HideReorderButtons;
                tsbAutoScroll.Available = !data.HideAutoScrollButton;
                tsbEditColumns.Available = !data.HideEditColumnsButton;
                tsbDeleteSelected.Available = !data.HideDeleteSelectedButton;
                tsbDeleteAllRows.Available = !data.HideClearTableButton;
                tsbCopy.Available = !data.HideCopyDataButton;
                tsbExportData.Available = !data.HideSaveDataButton;
            }

            ApplySerialVisualizerPolicy(PolicyManager, ccSourceSelector, ccMultiChannelSelector);
        }

        #region Properties

        [Category("Behavior"), Description("Automatically scroll newly added rows into view"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(false)]
        public bool AutoScrollToRow
        {
            // Backed by the toolbar check state, so it is persisted through the auto-scroll
            // element and not by the designer.
            get { return tsbAutoScroll.Checked; }
            set { tsbAutoScroll.Checked = value; }
        }

        [Category("Behavior"), Description("Allow the user to edit columns at run-time"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true)]
        public bool AllowColumnEdit
        {
            get
            {
                return (m_bAllowColumnEditing);
            }
            set
            {
                // Refreshes the toolbar immediately so the edit-columns button follows the new
                // value.
                m_bAllowColumnEditing = value;
                UpdateControls();
            }
        }
        #endregion

        #region Public Interface

        /// <summary>
        /// Values are placed by column position: value i goes into cell i, extra values are
        /// dropped, and cells beyond the list keep what they had. For example, with five columns
        /// and three values, cells 0 to 2 are set and 3 to 4 are untouched. With no columns, no row
        /// is created.
        /// </summary>
        internal void AddData(IReadOnlyList<string> Values, int nRow = -1)
        {
            if (dgvRecords.Columns.Count > 0)
            {

                // nRow of -1 appends a new row. Any other index reuses that row and grows the grid
                // up to it if needed.
                DataGridViewRow row = GetRow(nRow);

                for (int nCol = 0; nCol < row.Cells.Count; nCol++)
                {
                    if (nCol < Values.Count)
                    {
                        row.Cells[nCol].Value = Values[nCol];
                    }
                }

                DoAutoScroll(row.Index);
            }
            UpdateControls();
        }

        /// <summary>
        /// Routes each value to every column whose info Id matches. Values with no matching column
        /// are dropped, though the row is still created.
        /// </summary>
        internal void AddData(IReadOnlyList<int> ColumnIds, IReadOnlyList<string> Values, int nRow = -1)
        {
            if (ColumnIds.Count > 0 && dgvRecords.Columns.Count > 0)
            {

                DataGridViewRow row = GetRow(nRow);

                int nColumnId = 0;

                // Once the id list runs out, ids continue upward from the last one given. With ids
                // [3, 7] and values a, b, c, the targets are 3, 7 and 8.
                for (int i = 0; i < Values.Count; i++)
                {
                    if (i < ColumnIds.Count)
                        nColumnId = ColumnIds[i];
                    else
                        nColumnId++;

                    // Scans every column for each value, so duplicate ids all receive the same
                    // value.
                    foreach (DataGridViewColumn column in dgvRecords.Columns)
                    {
                        if (Storage.RecordTableColumnInformation.From(column).Id == nColumnId)
                        {
                            row.Cells[column.Index].Value = Values[i];
                        }
                    }
                }

                DoAutoScroll(row.Index);
            }
            UpdateControls();
        }

        /// <summary>
        /// Scrolls the least distance that brings the row into view. Say the first shown row is 10
        /// and 20 rows fit fully. Row 35 gives 35 &gt;= 30, so the first shown row becomes 35 - 20
        /// + 1 = 16, showing 16 to 35. Row 5 simply becomes the first shown row.
        /// </summary>
        void DoAutoScroll(int nRowToShow)
        {
            if (tsbAutoScroll.Checked)
            {
                if (nRowToShow >= 0 && nRowToShow < dgvRecords.RowCount)
                {
                    // Passing false counts only fully visible rows, so the target row is not left
                    // partly cut off at the bottom.
                    int nRowCountWithDisplayPadding = dgvRecords.DisplayedRowCount(false);
                    int nFirstDisplayedIndex = dgvRecords.FirstDisplayedScrollingRowIndex;

                    if (nRowToShow < nFirstDisplayedIndex)
                    {
                        dgvRecords.FirstDisplayedScrollingRowIndex = nRowToShow;
                    }
                    else if (nRowToShow >= nFirstDisplayedIndex + nRowCountWithDisplayPadding)
                    {
                        dgvRecords.FirstDisplayedScrollingRowIndex = nRowToShow - nRowCountWithDisplayPadding + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Grows the grid through GetRow when nRow is past the end. It skips auto-scroll and the
        /// toolbar refresh that AddData performs.
        /// </summary>
        internal void SetValue(int nRow, int nColumn, string strValue)
        {
            if (nRow >= 0 && nColumn >= 0 && nColumn < dgvRecords.Columns.Count)
            {
                DataGridViewRow row = GetRow(nRow);
                row.Cells[nColumn].Value = strValue;
            }
        }

        /// <summary>
        /// Out-of-range indices are ignored. A removal the grid refuses, such as that of the
        /// new-row placeholder, becomes a warning rather than an exception.
        /// </summary>
        internal void ClearRow(int nRow)
        {
            if (nRow >= 0 && nRow < dgvRecords.Rows.Count)
            {
                try
                {
                    dgvRecords.Rows.RemoveAt(nRow);
                }
                catch (InvalidOperationException)
                {
                    ShowWarning(string.Format("Unable to remove row {0} from the table", nRow));
                }
            }
            UpdateControls();
        }

        /// <summary>
        /// Returns row nRow, adding blank rows so it exists. Data rows are counted up to
        /// NewRowIndex when a new-row placeholder is present. With three data rows plus the
        /// placeholder at index 3, nRow 5 adds 5 + 1 - 3 = 3 rows, giving data rows 0 to 5. An
        /// index that already exists adds nothing.
        /// </summary>
        DataGridViewRow GetRow(int nRow)
        {
            if (nRow == -1)
            {
                // Rows.Add returns the index of the added row, which is used rather than Count -
                // 1.
                nRow = dgvRecords.Rows.Add();
                return dgvRecords.Rows[nRow];
            }

            int nThisRow = nRow + 1 - (dgvRecords.NewRowIndex >= 0 ? dgvRecords.NewRowIndex : dgvRecords.Rows.Count);
            if (nThisRow > 0)
            {
                dgvRecords.Rows.Add(nThisRow);
            }
            return dgvRecords.Rows[nRow];
        }

        /// <summary>
        /// Produces the headers "Column 0" to "Column 4", because CreateColumn reads the count
        /// before each add.
        /// </summary>
        void SetupDefaultColumns()
        {
            for (int i = 0; i < 5; i++)
            {
                dgvRecords.Columns.Add(CreateColumn());
            }
        }

        /// <summary>
        /// The header and DisplayIndex come from the current column count, so the result is meant
        /// to be added to the grid right away. Tag carries a fresh RecordTableColumnInformation,
        /// which From reads back elsewhere.
        /// </summary>
        DataGridViewTextBoxColumn CreateColumn()
        {
            int nColCount = dgvRecords.Columns.Count;
            return new DataGridViewTextBoxColumn()
            {
                HeaderText = string.Format("Column {0}", nColCount),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
                DisplayIndex = nColCount,
                Visible = true,
                Tag = new Storage.RecordTableColumnInformation(),
            };
        }

        /// <summary>
        /// Besides registering the handler, gives the channel selector the source's channel
        /// tracker. A null source only refreshes the toolbar.
        /// </summary>
        protected override void AttachToSource(SerialEngine.SerialSource NewSource)
        {
            if (NewSource != null)
            {
                NewSource.DataDestinations.Register<Protocols.IRecordTableCommands>(m_DataHandler);
                ccMultiChannelSelector.ActiveChannelTracker = NewSource.Services.GetService<Protocols.Channels.IChannelTracker>();
            }

            UpdateControls();
        }

        /// <summary>
        /// Undoes both steps of AttachToSource for the outgoing source.
        /// </summary>
        protected override void ReleaseSource(SerialEngine.SerialSource Source)
        {
            if(Source != null)
            {
                Source.DataDestinations.RemoveAllInterfaces(m_DataHandler);
                ccMultiChannelSelector.ActiveChannelTracker = null;
            }

            UpdateControls();
        }

        protected override void ConnectionStateChanged(bool bConnected)
        {
            UpdateControls();
        }

        /// <summary>
        /// Selects channels that will be shown on the table
        /// </summary>
        [Category("Visualizer"), Description("Selects channels that will be shown on the table"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Protocols.Channels.ChannelSelection SelectedChannels
        {
            get
            {
                return ccMultiChannelSelector.SelectedChannels;
            }
        }
        #endregion

        #region Report export
        /// <summary>
        /// Hands the current settings object to the settings control.
        /// </summary>
        public Control CreateReportPropertiesUI()
        {
            return new ccDataTableReportSettings(m_ReportSettings);
        }

        /// <summary>
        /// The file name is the settings pattern plus the extension for the chosen format, resolved
        /// by the template processor. Reports always cover the whole table with a header row.
        /// </summary>
        public void GenerateTo(ZENVAREL.Reporting.FileNameTemplateProcessor TemplateProcessor)
        {
            string strFileName = TemplateProcessor.ResolvePath(m_ReportSettings.FileNamePattern + m_ReportSettings.Extension());
            TableRenderer renderer = new TableRenderer(ContentName, dgvRecords);
            renderer.IncludeHeader = true;

            renderer.SetFormat(m_ReportSettings.Format);

            renderer.RenderToFile(strFileName);
        }

        #endregion

        #region User commands

        public void DeleteAllRows()
        {
            // Does nothing to the rows before the grid's handle exists.
            if (dgvRecords.Created)
            {
                dgvRecords.Rows.Clear();
            }
            UpdateControls();
        }

        /// <summary>
        /// Clears all the cells in the table
        /// </summary>
        public void ClearCellContent()
        {
            // Empties every cell but keeps all rows and columns in place.
            if(dgvRecords.Created)
            {
                foreach (DataGridViewRow row in dgvRecords.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Value = null;
                    }
                }
            }
            UpdateControls();
        }

        public void EditColumns()
        {
            // The editor gets CreateColumn as a factory, so columns it adds receive the same
            // defaults and Tag info. Dirty is set after the dialog closes, however it was closed.
            using (frmColumnCollectionEditor frmColEditor = new frmColumnCollectionEditor(dgvRecords, () => CreateColumn()))
            {
                frmColEditor.ShowDialog(this);
                Dirty = true;
            }
            UpdateControls();
        }
        #endregion
        #region Private Members

        /// <summary>
        /// nSelectedRow is the number of selected rows, not an index. Copy and save items that
        /// depend on the selection are also refreshed when their drop-downs open.
        /// </summary>
        void UpdateControls()
        {
            int nNumRows     = dgvRecords.Rows.Count;
            int nSelectedRow = dgvRecords.SelectedRows.Count;

            tsbEditColumns.Enabled      = m_bAllowColumnEditing;
            tsbDeleteAllRows.Enabled    = nNumRows > 0;
            tsbDeleteSelected.Enabled   = nSelectedRow > 0;
            tsbMoveUp.Enabled           = CanMoveUp();
            tsbMoveDown.Enabled         = CanMoveDown();
            mnuCopySelectionNoHeaders.Enabled = nSelectedRow > 0;
        }

        /// <summary>
        /// Requires exactly one selected row that is neither the first row nor the new-row
        /// placeholder. For example, selecting index 0 gives false.
        /// </summary>
        bool CanMoveUp()
        {
            int nSelRow = dgvRecords.SelectedRows.Count == 1 ? dgvRecords.SelectedRows[0].Index : -1;
            return nSelRow > 0 && nSelRow != dgvRecords.NewRowIndex;
        }

        bool CanMoveDown()
        {
            // Leaves the last entry of Rows.Count out of the allowed range. With Count 5, index 2
            // passes (3 < 4) but index 3 fails (4 < 4 is false).
            return dgvRecords.SelectedRows.Count == 1 && dgvRecords.SelectedRows[0].Index + 1 < dgvRecords.Rows.Count - 1;
        }

        private void bttnClear_Click(object sender, EventArgs e)
        {
            DeleteAllRows();
        }

        /// <summary>
        /// Moves the row above the selection down one place, rather than lifting the selected row.
        /// With index 3 selected, row 2 is removed, which shifts the selected row to index 2. Row 2
        /// is then reinserted at 3, and the selection is put back on index 2.
        /// </summary>
        private void tsbMoveUp_Click(object sender, EventArgs e)
        {
            int nSelRow = dgvRecords.SelectedRows.Count == 1 ? dgvRecords.SelectedRows[0].Index : -1;
            if (nSelRow > 0 && nSelRow != dgvRecords.NewRowIndex)
            {
                DataGridViewRow SelRow = dgvRecords.Rows[nSelRow - 1];
                dgvRecords.Rows.Remove(SelRow);
                // Cleared before reinserting, since the grid rejects a frozen row placed after
                // unfrozen ones.
                SelRow.Frozen = false;
                dgvRecords.Rows.Insert(nSelRow, SelRow);
                dgvRecords.ClearSelection();
                dgvRecords.Rows[nSelRow - 1].Selected = true;
            }
            UpdateControls();
        }

        /// <summary>
        /// Mirrors the move-up handler: the row below is removed and reinserted at the selected
        /// index. That pushes the selected row down to nSelRow + 1, where it is reselected.
        /// </summary>
        private void tsbMoveDown_Click(object sender, EventArgs e)
        {
            if (dgvRecords.SelectedRows.Count == 1 && dgvRecords.SelectedRows[0].Index + 1 < dgvRecords.Rows.Count - 1)
            {
                int nSelRow = dgvRecords.SelectedRows[0].Index;
                DataGridViewRow SelRow = dgvRecords.Rows[nSelRow + 1];
                dgvRecords.Rows.Remove(SelRow);
                SelRow.Frozen = false;
                dgvRecords.Rows.Insert(nSelRow, SelRow);
                dgvRecords.ClearSelection();
                dgvRecords.Rows[nSelRow + 1].Selected = true;
            }
            UpdateControls();
        }

        private void tsbEditColumns_Click(object sender, EventArgs e)
        {
            EditColumns();
        }

        private void tsbDeleteSelected_Click(object sender, EventArgs e)
        {
            // The placeholder row cannot be removed, so it is deselected first. Otherwise the loop
            // below would never empty the selection.
            if (dgvRecords.NewRowIndex >= 0)
            {
                dgvRecords.Rows[dgvRecords.NewRowIndex].Selected = false;
            }
            // Removes the first selected row each time, because removing a row changes the
            // SelectedRows collection.
            while (dgvRecords.SelectedRows.Count > 0)
            {
                dgvRecords.Rows.Remove(dgvRecords.SelectedRows[0]);
            }
            UpdateControls();
        }

        private void dgvRecords_SelectionChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void dgvRecords_SizeChanged(object sender, EventArgs e)
        {
            // Refits columns to the new width, since the grid's column auto-size mode may depend
            // on its size.
            dgvRecords.AutoResizeColumns();
        }

        /// <summary>
        /// The four copy handlers differ only in whether a header row is included and whether only
        /// selected rows are rendered.
        /// </summary>
        private void mnuCopySelectionNoHeaders_Click(object sender, EventArgs e)
        {
            TableRenderer renderer = new TableRenderer(ContentName, dgvRecords);

            renderer.IncludeHeader = false;
            renderer.SelectionOnly = true;
            renderer.RenderToClipboard();
        }

        private void mnuCopyAllNoHeaders_Click(object sender, EventArgs e)
        {
            TableRenderer renderer = new TableRenderer(ContentName, dgvRecords);

            renderer.IncludeHeader = false;
            renderer.SelectionOnly = false;
            renderer.RenderToClipboard();
        }

        private void mnuCopySelectionWithHeaders_Click(object sender, EventArgs e)
        {
            TableRenderer renderer = new TableRenderer(ContentName, dgvRecords);

            renderer.IncludeHeader = true;
            renderer.SelectionOnly = true;
            renderer.RenderToClipboard();
        }

        private void mnuCopyAllWithHeaders_Click(object sender, EventArgs e)
        {
            TableRenderer renderer = new TableRenderer(ContentName, dgvRecords);

            renderer.IncludeHeader = true;
            renderer.SelectionOnly = false;
            renderer.RenderToClipboard();
        }

        /// <summary>
        /// Enabled states are computed as the menu opens, so they reflect the current selection.
        /// Copy all with headers stays enabled.
        /// </summary>
        private void tsbCopy_DropDownOpening(object sender, EventArgs e)
        {
            int nSelRows = dgvRecords.SelectedRows.Count;

            mnuCopySelectionNoHeaders.Enabled = nSelRows > 0;
            mnuCopySelectionWithHeaders.Enabled = nSelRows > 0;
            mnuCopyAllNoHeaders.Enabled = dgvRecords.Rows.Count > 0;
        }

        /// <summary>
        /// Same rule as the copy menu. Save all with headers stays enabled.
        /// </summary>
        private void tsbExportData_DropDownOpening(object sender, EventArgs e)
        {
            int nSelRows = dgvRecords.SelectedRows.Count;

            mnuSaveSelectionNoHeaders.Enabled = nSelRows > 0;
            mnuSaveSelectionWithHeaders.Enabled = nSelRows > 0;
            mnuSaveAllNoHeaders.Enabled = dgvRecords.Rows.Count > 0;
        }

        /// <summary>
        /// The four save handlers follow the copy handlers but pass this control to RenderToFile
        /// instead of using the clipboard.
        /// </summary>
        private void mnuSaveAllWithHeaders_Click(object sender, EventArgs e)
        {
            TableRenderer renderer = new TableRenderer(ContentName, dgvRecords);

            renderer.IncludeHeader = true;
            renderer.SelectionOnly = false;
            renderer.RenderToFile(this, true);
        }

        private void mnuSaveSelectionWithHeaders_Click(object sender, EventArgs e)
        {
            TableRenderer renderer = new TableRenderer(ContentName, dgvRecords);

            renderer.IncludeHeader = true;
            renderer.SelectionOnly = true;
            renderer.RenderToFile(this, true);
        }

        private void mnuSaveAllNoHeaders_Click(object sender, EventArgs e)
        {
            TableRenderer renderer = new TableRenderer(ContentName, dgvRecords);

            renderer.IncludeHeader = false;
            renderer.SelectionOnly = false;
            renderer.RenderToFile(this, true);
        }

        private void mnuSaveSelectionNoHeaders_Click(object sender, EventArgs e)
        {
            TableRenderer renderer = new TableRenderer(ContentName, dgvRecords);

            renderer.IncludeHeader = false;
            renderer.SelectionOnly = true;
            renderer.RenderToFile(this, true);
        }

        private void mnuDeleteAllRows_Click(object sender, EventArgs e)
        {
            DeleteAllRows();
        }

        private void mnuDeleteCellContents_Click(object sender, EventArgs e)
        {
            ClearCellContent();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Stays null unless designer components are added. Dispose only releases it when it is
        /// set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, its drop-down menus and the grid, and wires their events. The grid's
        /// SelectionChanged calls UpdateControls, and tsbDeleteAllRows has no click handler of its
        /// own, only its two menu items. The grid is added before the toolbar, so the toolbar takes
        /// the top edge and the filled grid takes the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ccSourceSelector = new ZENVAREL.SerialEngine.UI.ccSourceSelector();
            this.ccMultiChannelSelector = new ZENVAREL.Protocols.UI.ccMultiChannelSelector();
            this.tsbAutoScroll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbMoveUp = new System.Windows.Forms.ToolStripButton();
            this.tsbMoveDown = new System.Windows.Forms.ToolStripButton();
            this.tsbEditColumns = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteSelected = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCopy = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuCopyAllWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectionWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAllNoHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectionNoHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExportData = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuSaveAllWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveSelectionWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAllNoHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveSelectionNoHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvRecords = new ZENVAREL.Controls.SafeDataGridView();
            this.tsbDeleteAllRows = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuDeleteAllRows = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteCellContents = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecords)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ccSourceSelector,
            this.ccMultiChannelSelector,
            this.tsbAutoScroll,
            this.toolStripSeparator2,
            this.tsbMoveUp,
            this.tsbMoveDown,
            this.tsbEditColumns,
            this.tsbDeleteSelected,
            this.tsbDeleteAllRows,
            this.toolStripSeparator1,
            this.tsbCopy,
            this.tsbExportData});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(633, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // ccSourceSelector
            // 
            this.ccSourceSelector.AllowSelection = true;
            this.ccSourceSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ccSourceSelector.Name = "tsbSources";
            this.ccSourceSelector.Size = new System.Drawing.Size(120, 22);
            this.ccSourceSelector.Tag = -1;
            this.ccSourceSelector.ToolTipText = "Source of data for this visualizer";
            // 
            // ccMultiChannelSelector
            // 
            this.ccMultiChannelSelector.ActiveChannelTracker = null;
            this.ccMultiChannelSelector.AllowChannelSelection = true;
            this.ccMultiChannelSelector.Enabled = false;
            this.ccMultiChannelSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ccMultiChannelSelector.Name = "ccMultiChannelSelector";
            this.ccMultiChannelSelector.Size = new System.Drawing.Size(100, 22);
            // 
            // tsbAutoScroll
            // 
            this.tsbAutoScroll.CheckOnClick = true;
            this.tsbAutoScroll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAutoScroll.Image = ZENVAREL.Properties.Resources.AutoScroll;
            this.tsbAutoScroll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAutoScroll.Name = "tsbAutoScroll";
            this.tsbAutoScroll.Size = new System.Drawing.Size(23, 22);
            this.tsbAutoScroll.Text = "Auto scroll to end";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbMoveUp
            // 
            this.tsbMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMoveUp.Image = ZENVAREL.Properties.Resources.MoveUp;
            this.tsbMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMoveUp.Name = "tsbMoveUp";
            this.tsbMoveUp.Size = new System.Drawing.Size(23, 22);
            this.tsbMoveUp.Text = "Move row up";
            this.tsbMoveUp.Click += new System.EventHandler(this.tsbMoveUp_Click);
            // 
            // tsbMoveDown
            // 
            this.tsbMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbMoveDown.Image = ZENVAREL.Properties.Resources.MoveDown;
            this.tsbMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMoveDown.Name = "tsbMoveDown";
            this.tsbMoveDown.Size = new System.Drawing.Size(23, 22);
            this.tsbMoveDown.Text = "Move selected row down";
            this.tsbMoveDown.Click += new System.EventHandler(this.tsbMoveDown_Click);
            // 
            // tsbEditColumns
            // 
            this.tsbEditColumns.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEditColumns.Image = ZENVAREL.Properties.Resources.EditColumns;
            this.tsbEditColumns.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditColumns.Name = "tsbEditColumns";
            this.tsbEditColumns.Size = new System.Drawing.Size(23, 22);
            this.tsbEditColumns.Text = "Edit Columns";
            this.tsbEditColumns.Click += new System.EventHandler(this.tsbEditColumns_Click);
            // 
            // tsbDeleteSelected
            // 
            this.tsbDeleteSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteSelected.Image = ZENVAREL.Properties.Resources.DeleteRow;
            this.tsbDeleteSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteSelected.Name = "tsbDeleteSelected";
            this.tsbDeleteSelected.Size = new System.Drawing.Size(23, 22);
            this.tsbDeleteSelected.Text = "Delete Selected Rows";
            this.tsbDeleteSelected.Click += new System.EventHandler(this.tsbDeleteSelected_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopyAllWithHeaders,
            this.mnuCopySelectionWithHeaders,
            this.mnuCopyAllNoHeaders,
            this.mnuCopySelectionNoHeaders});
            this.tsbCopy.Image = ZENVAREL.Properties.Resources.Copy;
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(29, 22);
            this.tsbCopy.Text = "Copy data";
            this.tsbCopy.DropDownOpening += new System.EventHandler(this.tsbCopy_DropDownOpening);
            // 
            // mnuCopyAllWithHeaders
            // 
            this.mnuCopyAllWithHeaders.Name = "mnuCopyAllWithHeaders";
            this.mnuCopyAllWithHeaders.Size = new System.Drawing.Size(222, 22);
            this.mnuCopyAllWithHeaders.Text = "Copy all data with headers";
            this.mnuCopyAllWithHeaders.Click += new System.EventHandler(this.mnuCopyAllWithHeaders_Click);
            // 
            // mnuCopySelectionWithHeaders
            // 
            this.mnuCopySelectionWithHeaders.Name = "mnuCopySelectionWithHeaders";
            this.mnuCopySelectionWithHeaders.Size = new System.Drawing.Size(222, 22);
            this.mnuCopySelectionWithHeaders.Text = "Copy selection with headers";
            this.mnuCopySelectionWithHeaders.Click += new System.EventHandler(this.mnuCopySelectionWithHeaders_Click);
            // 
            // mnuCopyAllNoHeaders
            // 
            this.mnuCopyAllNoHeaders.Name = "mnuCopyAllNoHeaders";
            this.mnuCopyAllNoHeaders.Size = new System.Drawing.Size(222, 22);
            this.mnuCopyAllNoHeaders.Text = "Copy all data, no headers";
            this.mnuCopyAllNoHeaders.Click += new System.EventHandler(this.mnuCopyAllNoHeaders_Click);
            // 
            // mnuCopySelectionNoHeaders
            // 
            this.mnuCopySelectionNoHeaders.Name = "mnuCopySelectionNoHeaders";
            this.mnuCopySelectionNoHeaders.Size = new System.Drawing.Size(222, 22);
            this.mnuCopySelectionNoHeaders.Text = "Copy selection, no headers";
            this.mnuCopySelectionNoHeaders.Click += new System.EventHandler(this.mnuCopySelectionNoHeaders_Click);
            // 
            // tsbExportData
            // 
            this.tsbExportData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExportData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSaveAllWithHeaders,
            this.mnuSaveSelectionWithHeaders,
            this.mnuSaveAllNoHeaders,
            this.mnuSaveSelectionNoHeaders});
            this.tsbExportData.Image = ZENVAREL.Properties.Resources.ExportData;
            this.tsbExportData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExportData.Name = "tsbExportData";
            this.tsbExportData.Size = new System.Drawing.Size(29, 22);
            this.tsbExportData.Text = "toolStripDropDownButton1";
            this.tsbExportData.DropDownOpening += new System.EventHandler(this.tsbExportData_DropDownOpening);
            // 
            // mnuSaveAllWithHeaders
            // 
            this.mnuSaveAllWithHeaders.Name = "mnuSaveAllWithHeaders";
            this.mnuSaveAllWithHeaders.Size = new System.Drawing.Size(218, 22);
            this.mnuSaveAllWithHeaders.Text = "Save all data with headers";
            this.mnuSaveAllWithHeaders.Click += new System.EventHandler(this.mnuSaveAllWithHeaders_Click);
            // 
            // mnuSaveSelectionWithHeaders
            // 
            this.mnuSaveSelectionWithHeaders.Name = "mnuSaveSelectionWithHeaders";
            this.mnuSaveSelectionWithHeaders.Size = new System.Drawing.Size(218, 22);
            this.mnuSaveSelectionWithHeaders.Text = "Save selection with headers";
            this.mnuSaveSelectionWithHeaders.Click += new System.EventHandler(this.mnuSaveSelectionWithHeaders_Click);
            // 
            // mnuSaveAllNoHeaders
            // 
            this.mnuSaveAllNoHeaders.Name = "mnuSaveAllNoHeaders";
            this.mnuSaveAllNoHeaders.Size = new System.Drawing.Size(218, 22);
            this.mnuSaveAllNoHeaders.Text = "Save all data, no headers";
            this.mnuSaveAllNoHeaders.Click += new System.EventHandler(this.mnuSaveAllNoHeaders_Click);
            // 
            // mnuSaveSelectionNoHeaders
            // 
            this.mnuSaveSelectionNoHeaders.Name = "mnuSaveSelectionNoHeaders";
            this.mnuSaveSelectionNoHeaders.Size = new System.Drawing.Size(218, 22);
            this.mnuSaveSelectionNoHeaders.Text = "Save selection, no headers";
            this.mnuSaveSelectionNoHeaders.Click += new System.EventHandler(this.mnuSaveSelectionNoHeaders_Click);
            // 
            // dgvRecords
            // 
            this.dgvRecords.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dgvRecords.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRecords.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRecords.Location = new System.Drawing.Point(0, 25);
            this.dgvRecords.Name = "dgvRecords";
            this.dgvRecords.Size = new System.Drawing.Size(633, 434);
            this.dgvRecords.TabIndex = 5;
            this.dgvRecords.SelectionChanged += new System.EventHandler(this.dgvRecords_SelectionChanged);
            this.dgvRecords.SizeChanged += new System.EventHandler(this.dgvRecords_SizeChanged);
            // 
            // tsbDeleteAllRows
            // 
            this.tsbDeleteAllRows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteAllRows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDeleteAllRows,
            this.mnuDeleteCellContents});
            this.tsbDeleteAllRows.Image = ZENVAREL.Properties.Resources.DeleteAllRows;
            this.tsbDeleteAllRows.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteAllRows.Name = "tsbDeleteAllRows";
            this.tsbDeleteAllRows.Size = new System.Drawing.Size(29, 22);
            this.tsbDeleteAllRows.Text = "Delete All Rows";
            // 
            // mnuDeleteAllRows
            // 
            this.mnuDeleteAllRows.Name = "mnuDeleteAllRows";
            this.mnuDeleteAllRows.Size = new System.Drawing.Size(192, 22);
            this.mnuDeleteAllRows.Text = "Delete all rows";
            this.mnuDeleteAllRows.Click += new System.EventHandler(this.mnuDeleteAllRows_Click);
            // 
            // mnuDeleteCellContents
            // 
            this.mnuDeleteCellContents.Name = "mnuDeleteCellContents";
            this.mnuDeleteCellContents.Size = new System.Drawing.Size(192, 22);
            this.mnuDeleteCellContents.Text = "Delete all cell contents";
            this.mnuDeleteCellContents.Click += new System.EventHandler(this.mnuDeleteCellContents_Click);
            // 
            // ccRecordTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvRecords);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ccRecordTable";
            this.Size = new System.Drawing.Size(633, 459);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecords)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZENVAREL.SerialEngine.UI.ccSourceSelector ccSourceSelector;
        /// <summary>
        /// Saved and loaded with the visualizer state. It receives a channel tracker only while a
        /// source is attached.
        /// </summary>
        private ZENVAREL.Protocols.UI.ccMultiChannelSelector ccMultiChannelSelector;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbMoveUp;
        private System.Windows.Forms.ToolStripButton tsbMoveDown;
        private System.Windows.Forms.ToolStripButton tsbDeleteSelected;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbEditColumns;
        /// <summary>
        /// The single grid that data writes, persistence, reports and clipboard or file exports all
        /// read from.
        /// </summary>
        private ZENVAREL.Controls.SafeDataGridView dgvRecords;
        private System.Windows.Forms.ToolStripButton tsbAutoScroll;
        private System.Windows.Forms.ToolStripDropDownButton tsbCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAllWithHeaders;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectionWithHeaders;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAllNoHeaders;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectionNoHeaders;
        private System.Windows.Forms.ToolStripDropDownButton tsbExportData;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAllWithHeaders;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveSelectionWithHeaders;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveAllNoHeaders;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveSelectionNoHeaders;
        private System.Windows.Forms.ToolStripDropDownButton tsbDeleteAllRows;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteAllRows;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteCellContents;

        #endregion
    }
}
