/*
 * Edits a DataTableReportSettings object in place through a file-name pattern control and three
 * format radio buttons. The constructor fills the pattern menu, then Apply copies the settings
 * into the controls. From then on each change handler writes the edited value straight back into
 * the same settings instance.
 */
namespace ZENVAREL.Visualizers {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using ZENVAREL.Storage;

	public partial class ccDataTableReportSettings : UserControl {
		private DataTableReportSettings m_Settings;

		public ccDataTableReportSettings(DataTableReportSettings Settings) {
			this.InitializeComponent();
			// The check comes after InitializeComponent, so a null argument still builds the
			// controls before throwing.
			if (Settings == null) {
				throw new ArgumentNullException("Settings");
			}
			m_Settings = Settings;
			this.InitializePatterns();
			// Apply runs last because it sets control values that raise the change handlers, which
			// need m_Settings.
			this.Apply(m_Settings);
		}

		private void InitializePatterns() {
			var PatternGroups = ParameterizedPath.GetPatterns(true);

			var FirstGroup = true;
			foreach (PatternGroup group in PatternGroups) {
				// Puts separators only between groups, so three groups give two separators.
				if (!FirstGroup) {
					this.ccFilePattern.AddPatternSeparator();
				}
				FirstGroup = false;

				foreach (PatternDescriptor descriptor in group.Patterns) {
					this.ccFilePattern.AddPattern(descriptor.Description, descriptor.Pattern);
				}
			}
        }

		private void Apply(DataTableReportSettings Settings) {
			this.ccFilePattern.FileNamePattern = Settings.FileNamePattern;
			// If Format matches none of the three values, all buttons stay unchecked.
			this.rbFmtHTML.Checked = (Settings.Format == DataTableReportSettings.EFormat.HTML);
			this.rbFmtCSV.Checked = (Settings.Format == DataTableReportSettings.EFormat.CSV);
			this.rbFmtText.Checked = (Settings.Format == DataTableReportSettings.EFormat.Text);
		}

		private void ccFilePattern_FileNamePatternChanged(object sender, EventArgs e) {
			// Handlers are wired in InitializeComponent, before m_Settings is assigned, so early
			// events are ignored.
			if (m_Settings != null) {
				m_Settings.FileNamePattern = this.ccFilePattern.FileNamePattern;
			}
		}

		private void rbFmtHTML_CheckedChanged(object sender, EventArgs e) {
			if (m_Settings != null) {
				m_Settings.Format = DataTableReportSettings.EFormat.HTML;
			}
		}

		private void rbFmtCSV_CheckedChanged(object sender, EventArgs e) {
			if (m_Settings != null) {
				m_Settings.Format = DataTableReportSettings.EFormat.CSV;
			}
		}

		private void rbFmtText_CheckedChanged(object sender, EventArgs e) {
			if (m_Settings != null) {
				m_Settings.Format = DataTableReportSettings.EFormat.Text;
			}
		}
	}
}
