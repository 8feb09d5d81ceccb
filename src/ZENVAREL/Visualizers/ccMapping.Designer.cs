namespace ZENVAREL.Visualizers
{
    partial class ccMapping
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wbMapping = new System.Windows.Forms.WebBrowser();
            this.dgvMapping = new ZENVAREL.Controls.SafeDataGridView();
            this.dgvcShow = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvcName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcLatitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcLongitude = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pbMapping = new System.Windows.Forms.PictureBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ccSourceSelector = new ZENVAREL.SerialEngine.UI.ccSourceSelector();
            this.ccChannelSelector = new ZENVAREL.Protocols.UI.ccMultiChannelSelector();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClearLocations = new System.Windows.Forms.ToolStripButton();
            this.tsbRefreshMap = new System.Windows.Forms.ToolStripButton();
            this.tsbAPIKey = new System.Windows.Forms.ToolStripButton();
            this.tmrUpdateMap = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMapping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMapping)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wbMapping
            // 
            this.wbMapping.Location = new System.Drawing.Point(0, 216);
            this.wbMapping.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbMapping.Name = "wbMapping";
            this.wbMapping.Size = new System.Drawing.Size(450, 146);
            this.wbMapping.TabIndex = 0;
            this.wbMapping.Visible = false;
            // 
            // dgvMapping
            // 
            this.dgvMapping.AllowUserToAddRows = false;
            this.dgvMapping.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvcShow,
            this.dgvcName,
            this.dgvcLatitude,
            this.dgvcLongitude});
            this.dgvMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMapping.Location = new System.Drawing.Point(0, 0);
            this.dgvMapping.Name = "dgvMapping";
            this.dgvMapping.RowHeadersVisible = false;
            this.dgvMapping.Size = new System.Drawing.Size(169, 337);
            this.dgvMapping.TabIndex = 1;
            // 
            // dgvcShow
            // 
            this.dgvcShow.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dgvcShow.HeaderText = "On";
            this.dgvcShow.Name = "dgvcShow";
            this.dgvcShow.Width = 27;
            // 
            // dgvcName
            // 
            this.dgvcName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcName.HeaderText = "Name";
            this.dgvcName.Name = "dgvcName";
            // 
            // dgvcLatitude
            // 
            this.dgvcLatitude.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcLatitude.HeaderText = "Latitude";
            this.dgvcLatitude.Name = "dgvcLatitude";
            // 
            // dgvcLongitude
            // 
            this.dgvcLongitude.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvcLongitude.HeaderText = "Longitude";
            this.dgvcLongitude.Name = "dgvcLongitude";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pbMapping);
            this.splitContainer1.Panel1.Controls.Add(this.wbMapping);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgvMapping);
            this.splitContainer1.Size = new System.Drawing.Size(623, 337);
            this.splitContainer1.SplitterDistance = 450;
            this.splitContainer1.TabIndex = 2;
            // 
            // pbMapping
            // 
            this.pbMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbMapping.ErrorImage = null;
            this.pbMapping.InitialImage = null;
            this.pbMapping.Location = new System.Drawing.Point(0, 0);
            this.pbMapping.Name = "pbMapping";
            this.pbMapping.Size = new System.Drawing.Size(450, 337);
            this.pbMapping.TabIndex = 1;
            this.pbMapping.TabStop = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ccSourceSelector,
            this.ccChannelSelector,
            this.tsbAPIKey,
            this.toolStripSeparator1,
            this.tsbClearLocations,
            this.tsbRefreshMap});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(623, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // ccSourceSelector
            // 
            this.ccSourceSelector.AllowSelection = true;
            this.ccSourceSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ccSourceSelector.Name = "tsbSources";
            this.ccSourceSelector.Size = new System.Drawing.Size(120, 22);
            this.ccSourceSelector.Tag = -1;
            // 
            // ccChannelSelector
            // 
            this.ccChannelSelector.ActiveChannelTracker = null;
            this.ccChannelSelector.AllowChannelSelection = true;
            this.ccChannelSelector.Enabled = false;
            this.ccChannelSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ccChannelSelector.Name = "ccChannelSelector";
            this.ccChannelSelector.Size = new System.Drawing.Size(100, 22);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbClearLocations
            // 
            this.tsbClearLocations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClearLocations.Image = global::ZENVAREL.Properties.Resources.Clear;
            this.tsbClearLocations.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearLocations.Name = "tsbClearLocations";
            this.tsbClearLocations.Size = new System.Drawing.Size(23, 22);
            this.tsbClearLocations.Text = "Clear Locations";
            this.tsbClearLocations.Click += new System.EventHandler(this.tsbClearLocations_Click);
            // 
            // tsbRefreshMap
            // 
            this.tsbRefreshMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRefreshMap.Image = global::ZENVAREL.Properties.Resources.Refresh;
            this.tsbRefreshMap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefreshMap.Name = "tsbRefreshMap";
            this.tsbRefreshMap.Size = new System.Drawing.Size(23, 22);
            this.tsbRefreshMap.Text = "Refresh Map";
            this.tsbRefreshMap.Click += new System.EventHandler(this.tsbRefreshMap_Click);
            // 
            // tsbAPIKey
            // 
            this.tsbAPIKey.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAPIKey.Image = global::ZENVAREL.Properties.Resources.APIKey;
            this.tsbAPIKey.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAPIKey.Name = "tsbAPIKey";
            this.tsbAPIKey.Size = new System.Drawing.Size(23, 22);
            this.tsbAPIKey.Text = "API Key";
            this.tsbAPIKey.Click += new System.EventHandler(this.tsbAPIKey_Click);
            // 
            // tmrUpdateMap
            // 
            this.tmrUpdateMap.Enabled = true;
            this.tmrUpdateMap.Interval = 500;
            this.tmrUpdateMap.Tick += new System.EventHandler(this.tmrUpdateMap_Tick);
            // 
            // ccMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ccMapping";
            this.Size = new System.Drawing.Size(623, 362);
            this.Resize += new System.EventHandler(this.ccMapping_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMapping)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbMapping)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.WebBrowser wbMapping;
        private Controls.SafeDataGridView dgvMapping;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvcShow;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcLatitude;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvcLongitude;
        private System.Windows.Forms.PictureBox pbMapping;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private SerialEngine.UI.ccSourceSelector ccSourceSelector;
        private Protocols.UI.ccMultiChannelSelector ccChannelSelector;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbClearLocations;
        private System.Windows.Forms.ToolStripButton tsbRefreshMap;
        private System.Windows.Forms.ToolStripButton tsbAPIKey;
        private System.Windows.Forms.Timer tmrUpdateMap;
    }
}
