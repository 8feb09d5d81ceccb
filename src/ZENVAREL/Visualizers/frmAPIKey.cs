/*
 * Dialog that edits a MapConfiguration: the constructor copies the key choice, custom key and
 * maximum update interval into the controls, and OK writes them back, so Cancel leaves the
 * configuration unchanged. UpdateControls enables the key box only while the user's key is chosen,
 * and shows the help controls only when a documentation service is registered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZENVAREL.Services;
using ZENVAREL.Storage;
using ZENVAREL.Shell;
using ZENVAREL.Documentation;

namespace ZENVAREL.Visualizers
{
	/// <summary>
	/// Dialog to get the MapQuest Open Streetmap API key used to retrieve the 
	/// map. The API key is stored with A MapConfiguration object.
	/// </summary>
	public class frmAPIKey : Form
	{
		#region Private data members

		/// <summary>
		/// Shared with the caller, so the values that OK writes here are visible to the caller
		/// after the dialog closes.
		/// </summary>
		readonly MapConfiguration m_Configuration;
		/// <summary>
		/// May be null when no documentation service is registered. Each use checks for null first.
		/// </summary>
		readonly IDocProvider m_DocProvider;

		private IContainer components;
		private Button bttnCancel;
		private Button bttnOK;
		private RadioButton rbMLPTrialKey;
		private RadioButton rbUserKey;
		private TextBox txtUserKey;
		private Label label1;
		private LinkLabel llMapQuest;
		private Label label2;
		private NumericUpDown numMaxUpdateRate;
		private Label label3;
		private Button bttnHelp;

		#endregion

		#region Construction & Destruction

		/// <summary>
		/// Construct with existing configuration.
		/// </summary>
		/// <remarks>The UI will be initialized according to the configuration.
		/// Accepted changes will also be applied to the configuration.</remarks>
		/// <param name="Configuration">The mapping configuration</param>
		/// <exception cref="ArgumentNullException"><paramref name="Configuration"/> is <see langword="null"/>.</exception>
		public frmAPIKey(MapConfiguration Configuration)
		{
			if (Configuration == null)
				throw new ArgumentNullException("Configuration");

			m_Configuration = Configuration;

			// The controls must exist before the configuration is copied into them below.
			InitializeComponent();

			m_DocProvider = AppServices.GetService<IDocProvider>();

			// Setting Checked raises CheckedChanged, which runs UpdateControls. m_DocProvider is
			// already set by this point.
			rbMLPTrialKey.Checked = !m_Configuration.UseCustomAPIKey;
			rbUserKey.Checked = m_Configuration.UseCustomAPIKey;
			txtUserKey.Text = m_Configuration.CustomAPIKey;
			// NumericUpDown throws if the stored interval is outside its range of 1 to 600.
			numMaxUpdateRate.Value = m_Configuration.MaxUpdateInterval;

			UpdateControls();
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Update controls according to settings
		/// </summary>
		void UpdateControls()
		{
			txtUserKey.Enabled = rbUserKey.Checked;
			bttnHelp.Visible = m_DocProvider != null;
			// Replaces the designer's HelpButton = true, so the title-bar help button is hidden
			// when there is no provider.
			HelpButton = m_DocProvider != null;
		}

		private void rbMLPTrialKey_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void rbUserKey_CheckedChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		private void bttnOK_Click(object sender, EventArgs e)
		{
			// Runs before the OK button's DialogResult closes the dialog. The typed key is saved
			// even when the shared key is chosen, and the constructor loads it back next time.
			m_Configuration.CustomAPIKey = txtUserKey.Text;
			m_Configuration.UseCustomAPIKey = rbUserKey.Checked;
			m_Configuration.MaxUpdateInterval = (int)numMaxUpdateRate.Value;
		}

		private void llMapQuest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			WebBrowser.ShowUrl(new Uri("https://developer.mapquest.com/"));
		}

		private void frmAPIKey_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			MessageBox.Show("Help is on its way");
		}

		private void frmAPIKey_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			ShowHelpPage();
			// Cancelling keeps the form from entering question-mark cursor mode after the page
			// opens.
			e.Cancel = true;
		}

		private void bttnHelp_Click(object sender, EventArgs e)
		{
			ShowHelpPage();
		}

		void ShowHelpPage()
		{
			if (m_DocProvider != null)
				m_DocProvider.ShowHelp("Mapping", "APIKey", "MapAPIKey");
		}

		#endregion

		#region Implementation of Dispose pattern

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Auto-generated code, not to be changed directly

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			bttnCancel = new System.Windows.Forms.Button();
			bttnOK = new System.Windows.Forms.Button();
			rbMLPTrialKey = new System.Windows.Forms.RadioButton();
			rbUserKey = new System.Windows.Forms.RadioButton();
			txtUserKey = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			llMapQuest = new System.Windows.Forms.LinkLabel();
			label2 = new System.Windows.Forms.Label();
			numMaxUpdateRate = new System.Windows.Forms.NumericUpDown();
			label3 = new System.Windows.Forms.Label();
			bttnHelp = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(numMaxUpdateRate)).BeginInit();
			SuspendLayout();
			// 
			// bttnCancel
			// 
			bttnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			bttnCancel.Location = new System.Drawing.Point(356, 152);
			bttnCancel.Name = "bttnCancel";
			bttnCancel.Size = new System.Drawing.Size(75, 23);
			bttnCancel.TabIndex = 10;
			bttnCancel.Text = "Cancel";
			bttnCancel.UseVisualStyleBackColor = true;
			// 
			// bttnOK
			// 
			bttnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			bttnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			bttnOK.Location = new System.Drawing.Point(275, 152);
			bttnOK.Name = "bttnOK";
			bttnOK.Size = new System.Drawing.Size(75, 23);
			bttnOK.TabIndex = 9;
			bttnOK.Text = "OK";
			bttnOK.UseVisualStyleBackColor = true;
			bttnOK.Click += bttnOK_Click;
			// 
			// rbMLPTrialKey
			// 
			rbMLPTrialKey.AutoSize = true;
			rbMLPTrialKey.Location = new System.Drawing.Point(12, 63);
			rbMLPTrialKey.Name = "rbMLPTrialKey";
			rbMLPTrialKey.Size = new System.Drawing.Size(128, 17);
			rbMLPTrialKey.TabIndex = 2;
			rbMLPTrialKey.TabStop = true;
			rbMLPTrialKey.Text = "MegunoLink Trial Key";
			rbMLPTrialKey.UseVisualStyleBackColor = true;
			rbMLPTrialKey.CheckedChanged += rbMLPTrialKey_CheckedChanged;
			// 
			// rbUserKey
			// 
			rbUserKey.AutoSize = true;
			rbUserKey.Location = new System.Drawing.Point(12, 86);
			rbUserKey.Name = "rbUserKey";
			rbUserKey.Size = new System.Drawing.Size(75, 17);
			rbUserKey.TabIndex = 3;
			rbUserKey.TabStop = true;
			rbUserKey.Text = "User's Key";
			rbUserKey.UseVisualStyleBackColor = true;
			rbUserKey.CheckedChanged += rbUserKey_CheckedChanged;
			// 
			// txtUserKey
			// 
			txtUserKey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			txtUserKey.Location = new System.Drawing.Point(105, 85);
			txtUserKey.Name = "txtUserKey";
			txtUserKey.Size = new System.Drawing.Size(326, 20);
			txtUserKey.TabIndex = 4;
			txtUserKey.UseSystemPasswordChar = true;
			// 
			// label1
			// 
			label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			label1.Location = new System.Drawing.Point(12, 9);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(419, 51);
			label1.TabIndex = 0;
			label1.Text = "You can use our shared key to test the Mapping Visualizer.  It is limited to updating every 10 seconds. If you need more frequent updates than this, please obtain your own key from: ";
			// 
			// llMapQuest
			// 
			llMapQuest.AutoSize = true;
			llMapQuest.Location = new System.Drawing.Point(71, 47);
			llMapQuest.Name = "llMapQuest";
			llMapQuest.Size = new System.Drawing.Size(167, 13);
			llMapQuest.TabIndex = 1;
			llMapQuest.TabStop = true;
			llMapQuest.Text = "https://developer.mapquest.com/";
			llMapQuest.LinkClicked += llMapQuest_LinkClicked;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(12, 114);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(87, 13);
			label2.TabIndex = 5;
			label2.Text = "Max update rate:";
			// 
			// numMaxUpdateRate
			// 
			numMaxUpdateRate.Location = new System.Drawing.Point(105, 111);
			numMaxUpdateRate.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
			numMaxUpdateRate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			numMaxUpdateRate.Name = "numMaxUpdateRate";
			numMaxUpdateRate.Size = new System.Drawing.Size(59, 20);
			numMaxUpdateRate.TabIndex = 6;
			numMaxUpdateRate.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(170, 114);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(47, 13);
			label3.TabIndex = 7;
			label3.Text = "seconds";
			// 
			// bttnHelp
			// 
			bttnHelp.Location = new System.Drawing.Point(12, 152);
			bttnHelp.Name = "bttnHelp";
			bttnHelp.Size = new System.Drawing.Size(75, 23);
			bttnHelp.TabIndex = 8;
			bttnHelp.Text = "&Help";
			bttnHelp.UseVisualStyleBackColor = true;
			bttnHelp.Click += bttnHelp_Click;
			// 
			// frmAPIKey
			// 
			AcceptButton = bttnOK;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = bttnCancel;
			ClientSize = new System.Drawing.Size(443, 187);
			Controls.Add(bttnHelp);
			Controls.Add(numMaxUpdateRate);
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(llMapQuest);
			Controls.Add(label1);
			Controls.Add(txtUserKey);
			Controls.Add(rbUserKey);
			Controls.Add(rbMLPTrialKey);
			Controls.Add(bttnOK);
			Controls.Add(bttnCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			HelpButton = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmAPIKey";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "API Key";
			HelpButtonClicked += frmAPIKey_HelpButtonClicked;
			HelpRequested += frmAPIKey_HelpRequested;
			((System.ComponentModel.ISupportInitialize)(numMaxUpdateRate)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
