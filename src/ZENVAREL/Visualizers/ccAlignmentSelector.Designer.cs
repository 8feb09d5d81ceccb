namespace ZENVAREL.Visualizers
{
    partial class ccAlignmentSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbAlignment = new System.Windows.Forms.GroupBox();
            this.tlpAlignments = new System.Windows.Forms.TableLayoutPanel();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.ttAlignment = new System.Windows.Forms.ToolTip(this.components);
            this.gbAlignment.SuspendLayout();
            this.tlpAlignments.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAlignment
            // 
            this.gbAlignment.Controls.Add(this.tlpAlignments);
            this.gbAlignment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAlignment.Location = new System.Drawing.Point(0, 0);
            this.gbAlignment.Name = "gbAlignment";
            this.gbAlignment.Size = new System.Drawing.Size(179, 141);
            this.gbAlignment.TabIndex = 0;
            this.gbAlignment.TabStop = false;
            this.gbAlignment.Text = "Alignment";
            // 
            // tlpAlignments
            // 
            this.tlpAlignments.ColumnCount = 3;
            this.tlpAlignments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpAlignments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpAlignments.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpAlignments.Controls.Add(this.rbNone, 0, 3);
            this.tlpAlignments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAlignments.Location = new System.Drawing.Point(3, 16);
            this.tlpAlignments.Name = "tlpAlignments";
            this.tlpAlignments.RowCount = 4;
            this.tlpAlignments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpAlignments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpAlignments.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpAlignments.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAlignments.Size = new System.Drawing.Size(173, 122);
            this.tlpAlignments.TabIndex = 0;
            // 
            // rbNone
            // 
            this.rbNone.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rbNone.AutoSize = true;
            this.tlpAlignments.SetColumnSpan(this.rbNone, 3);
            this.rbNone.Name = "rbNone";
            this.rbNone.TabIndex = 0;
            this.rbNone.Text = "Not set";
            this.rbNone.UseVisualStyleBackColor = true;
            // 
            // ccAlignmentSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbAlignment);
            this.Name = "ccAlignmentSelector";
            this.Size = new System.Drawing.Size(179, 141);
            this.gbAlignment.ResumeLayout(false);
            this.tlpAlignments.ResumeLayout(false);
            this.tlpAlignments.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbAlignment;
        private System.Windows.Forms.TableLayoutPanel tlpAlignments;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.ToolTip ttAlignment;
    }
}
