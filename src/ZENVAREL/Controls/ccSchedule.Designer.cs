namespace ZENVAREL.Controls
{
    partial class ccSchedule
    {
        private System.ComponentModel.IContainer components = null;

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
            this.nudPeriod = new System.Windows.Forms.NumericUpDown();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudPeriod)).BeginInit();
            this.SuspendLayout();
            // 
            // nudPeriod
            // 
            this.nudPeriod.Location = new System.Drawing.Point(3, 3);
            this.nudPeriod.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudPeriod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPeriod.Name = "nudPeriod";
            this.nudPeriod.Size = new System.Drawing.Size(60, 20);
            this.nudPeriod.TabIndex = 0;
            this.nudPeriod.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudPeriod.ValueChanged += new System.EventHandler(this.Period_Changed);
            // 
            // cbUnits
            // 
            this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnits.Items.AddRange(new object[] { "minutes", "hours", "days" });
            this.cbUnits.Location = new System.Drawing.Point(69, 3);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(100, 21);
            this.cbUnits.TabIndex = 1;
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.Period_Changed);
            // 
            // ccSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nudPeriod);
            this.Controls.Add(this.cbUnits);
            this.Name = "ccSchedule";
            this.Size = new System.Drawing.Size(309, 27);
            ((System.ComponentModel.ISupportInitialize)(this.nudPeriod)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.NumericUpDown nudPeriod;
        private System.Windows.Forms.ComboBox cbUnits;
    }
}
