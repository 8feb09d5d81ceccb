namespace ZENVAREL.Visualizers {
	partial class ccDataTableReportSettings {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbFmtHTML = new System.Windows.Forms.RadioButton();
			this.rbFmtCSV = new System.Windows.Forms.RadioButton();
			this.rbFmtText = new System.Windows.Forms.RadioButton();
			this.ccFilePattern = new ZENVAREL.Controls.ccFilePattern();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.rbFmtText);
			this.groupBox1.Controls.Add(this.rbFmtCSV);
			this.groupBox1.Controls.Add(this.rbFmtHTML);
			this.groupBox1.Location = new System.Drawing.Point(100, 36);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(156, 100);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Format";
			// 
			// rbFmtHTML
			// 
			this.rbFmtHTML.AutoSize = true;
			this.rbFmtHTML.Location = new System.Drawing.Point(6, 19);
			this.rbFmtHTML.Name = "rbFmtHTML";
			this.rbFmtHTML.Size = new System.Drawing.Size(55, 17);
			this.rbFmtHTML.TabIndex = 0;
			this.rbFmtHTML.TabStop = true;
			this.rbFmtHTML.Text = "HTML";
			this.rbFmtHTML.UseVisualStyleBackColor = true;
			this.rbFmtHTML.CheckedChanged += new System.EventHandler(this.rbFmtHTML_CheckedChanged);
			// 
			// rbFmtCSV
			// 
			this.rbFmtCSV.AutoSize = true;
			this.rbFmtCSV.Location = new System.Drawing.Point(6, 42);
			this.rbFmtCSV.Name = "rbFmtCSV";
			this.rbFmtCSV.Size = new System.Drawing.Size(140, 17);
			this.rbFmtCSV.TabIndex = 0;
			this.rbFmtCSV.TabStop = true;
			this.rbFmtCSV.Text = "Comma separated (CSV)";
			this.rbFmtCSV.UseVisualStyleBackColor = true;
			this.rbFmtCSV.CheckedChanged += new System.EventHandler(this.rbFmtCSV_CheckedChanged);
			// 
			// rbFmtText
			// 
			this.rbFmtText.AutoSize = true;
			this.rbFmtText.Location = new System.Drawing.Point(6, 65);
			this.rbFmtText.Name = "rbFmtText";
			this.rbFmtText.Size = new System.Drawing.Size(124, 17);
			this.rbFmtText.TabIndex = 0;
			this.rbFmtText.TabStop = true;
			this.rbFmtText.Text = "Tab separated (TXT)";
			this.rbFmtText.UseVisualStyleBackColor = true;
			this.rbFmtText.CheckedChanged += new System.EventHandler(this.rbFmtText_CheckedChanged);
			// 
			// ccFilePattern
			// 
			this.ccFilePattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ccFilePattern.FileNamePattern = "Table {seq}";
			this.ccFilePattern.Location = new System.Drawing.Point(3, 3);
			this.ccFilePattern.Name = "ccFilePattern";
			this.ccFilePattern.Size = new System.Drawing.Size(304, 27);
			this.ccFilePattern.TabIndex = 0;
			this.ccFilePattern.FileNamePatternChanged += new System.EventHandler(this.ccFilePattern_FileNamePatternChanged);
			// 
			// ccDataTableReportSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.ccFilePattern);
			this.MinimumSize = new System.Drawing.Size(310, 150);
			this.Name = "ccDataTableReportSettings";
			this.Size = new System.Drawing.Size(310, 150);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		private ZENVAREL.Controls.ccFilePattern ccFilePattern;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbFmtText;
		private System.Windows.Forms.RadioButton rbFmtCSV;
		private System.Windows.Forms.RadioButton rbFmtHTML;
	}
}
