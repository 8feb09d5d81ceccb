namespace ZENVAREL.Controls
{
    partial class StreamViewer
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
            this.txtView = new System.Windows.Forms.TextBox();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // txtView
            // 
            this.txtView.BackColor = System.Drawing.SystemColors.Window;
            this.txtView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtView.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.txtView.HideSelection = false;
            this.txtView.Location = new System.Drawing.Point(0, 0);
            this.txtView.MaxLength = 0;
            this.txtView.Multiline = true;
            this.txtView.Name = "txtView";
            this.txtView.ReadOnly = true;
            this.txtView.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtView.Size = new System.Drawing.Size(400, 300);
            this.txtView.TabIndex = 0;
            this.txtView.WordWrap = false;
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Enabled = true;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // StreamViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtView);
            this.Name = "StreamViewer";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtView;
        private System.Windows.Forms.Timer tmrUpdate;
    }
}
