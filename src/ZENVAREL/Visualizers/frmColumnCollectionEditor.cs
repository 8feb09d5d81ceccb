/*
 * Edits the columns of a DataGridView in place. It lists the columns, adds new ones from a
 * caller-supplied factory, edits or deletes them, and reorders them. It also sets the grid-wide
 * auto-size mode and the default header and cell alignment. Every change is applied straight to
 * the grid passed in. The list view mirrors the grid's columns, each item carrying its column in
 * Tag, shown either in collection (logical) order or sorted by DisplayIndex; m_bListIsLogicalOrder
 * records which, and the move handlers branch on it. Each action ends with UpdateControls, which
 * re-enables buttons from the current selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZENVAREL.Shell;
using ZENVAREL.Storage;

namespace ZENVAREL.Visualizers
{
    public class frmColumnCollectionEditor : Form
    {
        /// <summary>
        /// Every column of dgv must be a DataGridViewTextBoxColumn, since the list is built with
        /// casts to that type; fnCreateColumn is called once per Add click to produce an unattached
        /// column.
        /// </summary>
        public frmColumnCollectionEditor(DataGridView dgv, Func<DataGridViewTextBoxColumn> fnCreateColumn)
        {
            this.InitializeComponent();
            this.ApplyDefaultIcon();

            this.m_Control = dgv ?? throw new ArgumentNullException(nameof(dgv));
            this.m_fnCreateColumn = fnCreateColumn ?? throw new ArgumentNullException(nameof(fnCreateColumn));

            // The list starts in display order and the radio buttons are set afterwards; the
            // CheckedChanged handler only rebuilds when the radio state differs from
            // m_bListIsLogicalOrder, so this causes no second rebuild.
            this.UpdateListOrder(false);
            this.rbLogicalOrder.Checked = this.m_bListIsLogicalOrder;
            this.rbDisplayOrder.Checked = !this.m_bListIsLogicalOrder;

            AutoSizeColumnsOptions.Populate(this.cbDefaultColumnSize, this.m_Control.AutoSizeColumnsMode);

            this.ccHeaderAlignment.ContentAlignment = this.m_Control.ColumnHeadersDefaultCellStyle.Alignment;
            this.ccHeaderAlignment.NoneSupported = false;

            this.ccCellAlignment.ContentAlignment = this.m_Control.DefaultCellStyle.Alignment;
            this.ccCellAlignment.NoneSupported = false;

            UpdateControls();
        }
        readonly DataGridView m_Control;
        readonly Func<DataGridViewTextBoxColumn> m_fnCreateColumn;
        /// <summary>
        /// True when list positions equal column indexes in the grid's Columns collection, which
        /// the logical-order branch of the move handlers relies on to insert at the same index in
        /// both.
        /// </summary>
        bool m_bListIsLogicalOrder;

        void UpdateControls()
        {
            // Edit needs exactly one selected item and Delete any number; with 3 items and index 2
            // selected, Move down is disabled and Move up enabled.
            int nSelected = this.lvColumns.SelectedItems.Count;
            this.bttnEditColumn.Enabled = nSelected == 1;
            this.bttnDeleteColumn.Enabled = nSelected > 0;
            this.bttnMoveDown.Enabled = nSelected == 1 && this.lvColumns.SelectedItems[0].Index < (this.lvColumns.Items.Count - 1);
            this.bttnMoveUp.Enabled = nSelected == 1 && this.lvColumns.SelectedItems[0].Index > 0;
        }

        /// <summary>
        /// Rebuilds the list from scratch, so the current selection is lost; the flag is set only
        /// after the items are in place.
        /// </summary>
        void UpdateListOrder(bool bLogical)
        {
            this.lvColumns.Items.Clear();

            if (bLogical)
            {
                foreach (DataGridViewTextBoxColumn col in this.m_Control.Columns)
                    AppendItem(col);
            }
            else
            {
                // Display order is taken from DisplayIndex, not from the Columns collection.
                foreach (DataGridViewTextBoxColumn col in this.m_Control.Columns.Cast<DataGridViewTextBoxColumn>().OrderBy(x => x.DisplayIndex))
                    AppendItem(col);
            }

            this.m_bListIsLogicalOrder = bLogical;
        }

        /// <summary>
        /// The first subitem is the Id from RecordTableColumnInformation for the column, the second
        /// its header text; Tag keeps the column itself so later actions map an item back without
        /// searching.
        /// </summary>
        void AppendItem(DataGridViewTextBoxColumn col) => 
                this.lvColumns.Items.Add(new ListViewItem(RecordTableColumnInformation.From(col).Id.ToString()) { Tag = col }).
                                    SubItems.Add(col.HeaderText);

        DataGridViewTextBoxColumn ColumnFrom(ListViewItem lvi) => (DataGridViewTextBoxColumn)lvi.Tag;

        /// <summary>
        /// frmEditColumn works directly on the grid's column; after OK only the item's two texts
        /// are refreshed from it.
        /// </summary>
        void EditSelection()
        {
            if (this.lvColumns.SelectedItems.Count == 1)
            {
                ListViewItem lvi = this.lvColumns.SelectedItems[0];
                DataGridViewTextBoxColumn dgvCol = ColumnFrom(lvi);
                using (frmEditColumn frm = new frmEditColumn(dgvCol))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        lvi.Text = RecordTableColumnInformation.From(dgvCol).Id.ToString();
                        lvi.SubItems[1].Text = dgvCol.HeaderText;
                    }
                }
            }
            UpdateControls();
        }

        /// <summary>
        /// Asks only when the list is in logical order and the grid has more than one row. The
        /// static flag is cleared before the box appears, so the question is asked at most once for
        /// all instances, and later moves go ahead unasked even if this one was cancelled.
        /// </summary>
        bool ContinueAfterWarning()
        {
            if (m_bWarnDataLoss && this.m_bListIsLogicalOrder && (this.m_Control.Rows.Count > 1))
            {
                m_bWarnDataLoss = false;
                return MessageBox.Show(this, "Reordering logical columns will lose data. Continue?", "Discard column data?",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.OK;
            }
            return true;
        }

        void bttnAddColumn_Click(object sender, EventArgs e)
        {
            // The new column only joins the grid if the dialog returns OK; it is appended to the
            // end of the list in either order mode.
            DataGridViewTextBoxColumn dgvCol = this.m_fnCreateColumn();
            using (frmEditColumn frm = new frmEditColumn(dgvCol))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    this.m_Control.Columns.Add(dgvCol);
                    AppendItem(dgvCol);
                }
            }
            this.UpdateControls();
        }

        void bttnEditColumn_Click(object sender, EventArgs e)
        {
            this.EditSelection();
        }

        /// <summary>
        /// Delete one or more columns
        /// </summary>
        /// <remarks>
        /// Go through the selection twice - once to collect the items to delete and once to physically remove the items. This because
        /// we cannot modify the collection while going through it.
        /// </remarks>
        /// <param name="sender">The object that triggered the event</param>
        /// <param name="e">Ignored</param>
        void bttnDeleteColumn_Click(object sender, EventArgs e)
        {
            string sMessage = null;
            int nTotal = this.lvColumns.SelectedItems.Count;
            if (nTotal == 1)
                sMessage = $"Delete column '{ColumnFrom(this.lvColumns.SelectedItems[0]).HeaderText}'?";
            else if (nTotal > 1)
                sMessage = $"Delete {nTotal} columns?";

            if ((nTotal > 0) && (MessageBox.Show(this, sMessage, "Delete Columns", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
            {
                List<ListViewItem> deletions = new List<ListViewItem>(nTotal);
                foreach (ListViewItem lvi in this.lvColumns.SelectedItems)
                    deletions.Add(lvi);

                foreach (ListViewItem lvi in deletions)
                {
                    // Grid and list are updated together for each item so they stay in step.
                    this.m_Control.Columns.Remove(ColumnFrom(lvi));
                    this.lvColumns.Items.Remove(lvi);
                }
            }
            this.UpdateControls();
        }

        void bttnMoveUp_Click(object sender, EventArgs e)
        {
            // In logical order the column is removed and reinserted at the same index as the item,
            // so moving the item at 2 up puts both at index 1.
            if ((this.lvColumns.SelectedItems.Count == 1) && ContinueAfterWarning())
            {
                ListViewItem lvi = this.lvColumns.SelectedItems[0];
                DataGridViewColumn dgvCol = this.ColumnFrom(lvi);
                int ixDestination = lvi.Index - 1;
                if (ixDestination >= 0)
                {
                    this.lvColumns.Items.Remove(lvi);
                    this.lvColumns.Items.Insert(ixDestination, lvi);

                    if (m_bListIsLogicalOrder)
                    {
                        this.m_Control.Columns.Remove(dgvCol);
                        this.m_Control.Columns.Insert(ixDestination, dgvCol);
                    }
                    else
                    {
                        // In display order the collection is left alone and every column gets a
                        // DisplayIndex of 0 to n-1 in list order, with layout suspended during the
                        // renumbering.
                        this.m_Control.SuspendLayout();
                        int ixDisplay = 0;
                        foreach (ListViewItem lvi2 in this.lvColumns.Items)
                            ColumnFrom(lvi2).DisplayIndex = ixDisplay++;
                        this.m_Control.ResumeLayout();
                    }
                }
            }
            this.UpdateControls();
        }

        void bttnMoveDown_Click(object sender, EventArgs e)
        {
            // Mirror of bttnMoveUp_Click, with the destination one below and bounded by the item
            // count.
            if ((this.lvColumns.SelectedItems.Count == 1) && ContinueAfterWarning())
            {
                ListViewItem lvi = this.lvColumns.SelectedItems[0];
                DataGridViewColumn dgvCol = this.ColumnFrom(lvi);
                int ixDestination = lvi.Index + 1;
                if (ixDestination < this.lvColumns.Items.Count)
                {
                    this.lvColumns.Items.Remove(lvi);
                    this.lvColumns.Items.Insert(ixDestination, lvi);

                    if (this.m_bListIsLogicalOrder)
                    {
                        this.m_Control.Columns.Remove(dgvCol);
                        this.m_Control.Columns.Insert(ixDestination, dgvCol);
                    }
                    else
                    {
                        this.m_Control.SuspendLayout();
                        int ixDisplay = 0;
                        foreach (ListViewItem lvi2 in this.lvColumns.Items)
                            ColumnFrom(lvi2).DisplayIndex = ixDisplay++;
                        this.m_Control.ResumeLayout();
                    }
                }
            }
            this.UpdateControls();
        }

        void lvColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        void cbDefaultColumnSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the chosen mode and resizes the columns immediately.
            this.m_Control.AutoSizeColumnsMode = AutoSizeColumnsOptions.GetSelection(this.cbDefaultColumnSize);
            this.m_Control.AutoResizeColumns();
        }

        void lvColumns_DoubleClick(object sender, EventArgs e)
        {
            this.EditSelection();
        }

        /// <summary>
        /// The form closes through this button's DialogResult of OK set in InitializeComponent; the
        /// handler adds nothing.
        /// </summary>
        void bttnClose_Click(object sender, EventArgs e)
        {
        }

        void ccHeaderAlignment_ContentAlignmentChanged(object sender, EventArgs e)
        {
            // Header alignment is written to the grid as soon as the selector changes.
            this.m_Control.ColumnHeadersDefaultCellStyle.Alignment = this.ccHeaderAlignment.ContentAlignment;
        }

        void ccCellAlignment_ContentAlignmentChanged(object sender, EventArgs e)
        {
            this.m_Control.DefaultCellStyle.Alignment = this.ccCellAlignment.ContentAlignment;
        }

        /// <summary>
        /// Only the logical-order button is wired; the two buttons share a group box, so checking
        /// Display order also unchecks Logical order and raises this handler.
        /// </summary>
        void rbLogicalOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbLogicalOrder.Checked != this.m_bListIsLogicalOrder)
                this.UpdateListOrder(this.rbLogicalOrder.Checked);
            this.UpdateControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Button bttnAddColumn;
        private Button bttnEditColumn;
        private Button bttnDeleteColumn;
        private Button bttnMoveUp;
        private Button bttnMoveDown;
        private Button bttnClose;
        private ListView lvColumns;
        private ColumnHeader chID;
        private ColumnHeader chHeading;
        private Label lblDefaultColumnSize;
        private ComboBox cbDefaultColumnSize;
        private GroupBox groupBox1;
        /// <summary>
        /// Static, so the data-loss warning state is shared by every instance of the form.
        /// </summary>
        private static bool m_bWarnDataLoss = true;
        private ccAlignmentSelector ccHeaderAlignment;
        private ccAlignmentSelector ccCellAlignment;
        private RadioButton rbDisplayOrder;
        private RadioButton rbLogicalOrder;

        /// <summary>
        /// Builds the layout and wires each control's events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.bttnAddColumn = new System.Windows.Forms.Button();
            this.bttnEditColumn = new System.Windows.Forms.Button();
            this.bttnDeleteColumn = new System.Windows.Forms.Button();
            this.bttnMoveUp = new System.Windows.Forms.Button();
            this.bttnMoveDown = new System.Windows.Forms.Button();
            this.bttnClose = new System.Windows.Forms.Button();
            this.lvColumns = new System.Windows.Forms.ListView();
            this.chID = new System.Windows.Forms.ColumnHeader();
            this.chHeading = new System.Windows.Forms.ColumnHeader();
            this.lblDefaultColumnSize = new System.Windows.Forms.Label();
            this.cbDefaultColumnSize = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbDisplayOrder = new System.Windows.Forms.RadioButton();
            this.rbLogicalOrder = new System.Windows.Forms.RadioButton();
            this.ccHeaderAlignment = new ccAlignmentSelector();
            this.ccCellAlignment = new ccAlignmentSelector();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bttnAddColumn
            // 
            this.bttnAddColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnAddColumn.Location = new System.Drawing.Point(203, 42);
            this.bttnAddColumn.Name = "bttnAddColumn";
            this.bttnAddColumn.Size = new System.Drawing.Size(75, 23);
            this.bttnAddColumn.TabIndex = 1;
            this.bttnAddColumn.Text = "Add...";
            this.bttnAddColumn.UseVisualStyleBackColor = true;
            this.bttnAddColumn.Click += new System.EventHandler(this.bttnAddColumn_Click);
            // 
            // bttnEditColumn
            // 
            this.bttnEditColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnEditColumn.Location = new System.Drawing.Point(203, 71);
            this.bttnEditColumn.Name = "bttnEditColumn";
            this.bttnEditColumn.Size = new System.Drawing.Size(75, 23);
            this.bttnEditColumn.TabIndex = 1;
            this.bttnEditColumn.Text = "Edit";
            this.bttnEditColumn.UseVisualStyleBackColor = true;
            this.bttnEditColumn.Click += new System.EventHandler(this.bttnEditColumn_Click);
            // 
            // bttnDeleteColumn
            // 
            this.bttnDeleteColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnDeleteColumn.Location = new System.Drawing.Point(203, 100);
            this.bttnDeleteColumn.Name = "bttnDeleteColumn";
            this.bttnDeleteColumn.Size = new System.Drawing.Size(75, 23);
            this.bttnDeleteColumn.TabIndex = 1;
            this.bttnDeleteColumn.Text = "Delete";
            this.bttnDeleteColumn.UseVisualStyleBackColor = true;
            this.bttnDeleteColumn.Click += new System.EventHandler(this.bttnDeleteColumn_Click);
            // 
            // bttnMoveUp
            // 
            this.bttnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnMoveUp.Location = new System.Drawing.Point(203, 207);
            this.bttnMoveUp.Name = "bttnMoveUp";
            this.bttnMoveUp.Size = new System.Drawing.Size(75, 23);
            this.bttnMoveUp.TabIndex = 1;
            this.bttnMoveUp.Text = "Move up";
            this.bttnMoveUp.UseVisualStyleBackColor = true;
            this.bttnMoveUp.Click += new System.EventHandler(this.bttnMoveUp_Click);
            // 
            // bttnMoveDown
            // 
            this.bttnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnMoveDown.Location = new System.Drawing.Point(203, 236);
            this.bttnMoveDown.Name = "bttnMoveDown";
            this.bttnMoveDown.Size = new System.Drawing.Size(75, 23);
            this.bttnMoveDown.TabIndex = 1;
            this.bttnMoveDown.Text = "Move down";
            this.bttnMoveDown.UseVisualStyleBackColor = true;
            this.bttnMoveDown.Click += new System.EventHandler(this.bttnMoveDown_Click);
            // 
            // bttnClose
            // 
            this.bttnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttnClose.Location = new System.Drawing.Point(591, 254);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Size = new System.Drawing.Size(75, 23);
            this.bttnClose.TabIndex = 1;
            this.bttnClose.Text = "Close";
            this.bttnClose.UseVisualStyleBackColor = true;
            this.bttnClose.Click += new System.EventHandler(this.bttnClose_Click);
            // 
            // lvColumns
            // 
            this.lvColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chID,
            this.chHeading});
            this.lvColumns.FullRowSelect = true;
            this.lvColumns.GridLines = true;
            this.lvColumns.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvColumns.HideSelection = false;
            this.lvColumns.Location = new System.Drawing.Point(6, 42);
            this.lvColumns.Name = "lvColumns";
            this.lvColumns.Size = new System.Drawing.Size(191, 217);
            this.lvColumns.TabIndex = 2;
            this.lvColumns.UseCompatibleStateImageBehavior = false;
            this.lvColumns.View = System.Windows.Forms.View.Details;
            this.lvColumns.SelectedIndexChanged += new System.EventHandler(this.lvColumns_SelectedIndexChanged);
            this.lvColumns.DoubleClick += new System.EventHandler(this.lvColumns_DoubleClick);
            // 
            // chID
            // 
            this.chID.Text = "ID";
            // 
            // chHeading
            // 
            this.chHeading.Text = "Column Heading";
            this.chHeading.Width = 120;
            // 
            // lblDefaultColumnSize
            // 
            this.lblDefaultColumnSize.AutoSize = true;
            this.lblDefaultColumnSize.Location = new System.Drawing.Point(310, 162);
            this.lblDefaultColumnSize.Name = "lblDefaultColumnSize";
            this.lblDefaultColumnSize.Size = new System.Drawing.Size(106, 13);
            this.lblDefaultColumnSize.TabIndex = 3;
            this.lblDefaultColumnSize.Text = "Default column width";
            // 
            // cbDefaultColumnSize
            // 
            this.cbDefaultColumnSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultColumnSize.FormattingEnabled = true;
            this.cbDefaultColumnSize.Location = new System.Drawing.Point(422, 159);
            this.cbDefaultColumnSize.Name = "cbDefaultColumnSize";
            this.cbDefaultColumnSize.Size = new System.Drawing.Size(158, 21);
            this.cbDefaultColumnSize.TabIndex = 4;
            this.cbDefaultColumnSize.SelectedIndexChanged += new System.EventHandler(this.cbDefaultColumnSize_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbDisplayOrder);
            this.groupBox1.Controls.Add(this.rbLogicalOrder);
            this.groupBox1.Controls.Add(this.lvColumns);
            this.groupBox1.Controls.Add(this.bttnAddColumn);
            this.groupBox1.Controls.Add(this.bttnEditColumn);
            this.groupBox1.Controls.Add(this.bttnDeleteColumn);
            this.groupBox1.Controls.Add(this.bttnMoveDown);
            this.groupBox1.Controls.Add(this.bttnMoveUp);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(284, 265);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Columns";
            // 
            // rbDisplayOrder
            // 
            this.rbDisplayOrder.AutoSize = true;
            this.rbDisplayOrder.Location = new System.Drawing.Point(98, 19);
            this.rbDisplayOrder.Name = "rbDisplayOrder";
            this.rbDisplayOrder.Size = new System.Drawing.Size(86, 17);
            this.rbDisplayOrder.TabIndex = 3;
            this.rbDisplayOrder.TabStop = true;
            this.rbDisplayOrder.Text = "Display order";
            this.rbDisplayOrder.UseVisualStyleBackColor = true;
            // 
            // rbLogicalOrder
            // 
            this.rbLogicalOrder.AutoSize = true;
            this.rbLogicalOrder.Location = new System.Drawing.Point(6, 19);
            this.rbLogicalOrder.Name = "rbLogicalOrder";
            this.rbLogicalOrder.Size = new System.Drawing.Size(86, 17);
            this.rbLogicalOrder.TabIndex = 3;
            this.rbLogicalOrder.TabStop = true;
            this.rbLogicalOrder.Text = "Logical order";
            this.rbLogicalOrder.UseVisualStyleBackColor = true;
            this.rbLogicalOrder.CheckedChanged += new System.EventHandler(this.rbLogicalOrder_CheckedChanged);
            // 
            // ccHeaderAlignment
            // 
            this.ccHeaderAlignment.ContentAlignment = System.Windows.Forms.DataGridViewContentAlignment.NotSet;
            this.ccHeaderAlignment.Header = "Default Header Alignment";
            this.ccHeaderAlignment.Location = new System.Drawing.Point(302, 12);
            this.ccHeaderAlignment.Name = "ccHeaderAlignment";
            this.ccHeaderAlignment.NoneSupported = true;
            this.ccHeaderAlignment.Size = new System.Drawing.Size(179, 141);
            this.ccHeaderAlignment.TabIndex = 6;
            this.ccHeaderAlignment.ContentAlignmentChanged += new System.EventHandler(this.ccHeaderAlignment_ContentAlignmentChanged);
            // 
            // ccCellAlignment
            // 
            this.ccCellAlignment.ContentAlignment = System.Windows.Forms.DataGridViewContentAlignment.NotSet;
            this.ccCellAlignment.Header = "Default Cell Alignment";
            this.ccCellAlignment.Location = new System.Drawing.Point(487, 12);
            this.ccCellAlignment.Name = "ccCellAlignment";
            this.ccCellAlignment.NoneSupported = true;
            this.ccCellAlignment.Size = new System.Drawing.Size(179, 141);
            this.ccCellAlignment.TabIndex = 6;
            this.ccCellAlignment.ContentAlignmentChanged += new System.EventHandler(this.ccCellAlignment_ContentAlignmentChanged);
            // 
            // frmColumnCollectionEditor
            // 
            this.AcceptButton = this.bttnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 288);
            this.Controls.Add(this.ccCellAlignment);
            this.Controls.Add(this.ccHeaderAlignment);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbDefaultColumnSize);
            this.Controls.Add(this.lblDefaultColumnSize);
            this.Controls.Add(this.bttnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmColumnCollectionEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Columns";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
