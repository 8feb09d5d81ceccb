/*
 * Shows a dialog that edits an IReportingManager's options in place. The Content tab lists each
 * provider with a check box that enables its reports, and hosts the editor control of a single
 * selected provider; the Destination tab holds the folder settings and the audible feedback
 * switch. The constructor fills these from the manager, then lets a ReportingConfigurationPolicy
 * remove either tab. Event handlers write each change to the providers or the manager as it
 * happens, so there is no apply step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using ZENVAREL.Documentation;
using ZENVAREL.Policies;
using ZENVAREL.Project;
using ZENVAREL.Services;
using ZENVAREL.Shell;
using IPolicyManager = ZENVAREL.Policy.IPolicyManager;

namespace ZENVAREL.Reporting
{
    public partial class frmReporting : Form
    {
        // The report manager this form is modifying.
        private readonly IReportingManager m_ReportManager;

        // Provides access to the help documentation.
        private readonly IDocProvider m_DocProvider;

        /// <summary>
        /// Both keys serve twice: to test whether help exists and to open it.
        /// </summary>
        private const string HelpContext = "Reporting";
        private const string HelpItem = "ConfigureReporting";

        public frmReporting(IReportingManager ReportManager, IProjectFile ProjectFile)
        {
            InitializeComponent();
            this.ApplyDefaultIcon();

            // Remember the report manager.
            m_ReportManager = ReportManager;
            ccReportToFolderConfiguration.ProjectFile = ProjectFile;

            m_DocProvider = AppServices.GetService<IDocProvider>();
            // Help stays hidden unless a documentation service is registered and it resolves a
            // page for these keys.
            var hasHelp = m_DocProvider?.GetUri(HelpContext, HelpItem) != null;
            bttnHelp.Visible = hasHelp;
            HelpButton = hasHelp;

            // Add all of the sources registered with this report manager.
            foreach (IReportProvider Provider in ReportManager.Providers)
            {
                // Items whose Source is null are grayed and left unchecked, and
                // lvVisualizers_ItemCheck keeps them that way.
                ReportingSourceItem Item = new ReportingSourceItem(Provider.ContentName, Provider);
                if (Item.Source != null)
                    Item.Checked = Item.Source.ReportEnabled;
                else
                    Item.ForeColor = Color.Gray;
                lvVisualizers.Items.Add(Item);
            }

            // m_ReportManager is already set, so the CheckedChanged this raises writes the same
            // value back to it.
            chkEnableAudibleFeedback.Checked = ReportManager.EnableAudibleFeedback;
            // The folder control writes later edits into the object it is given here.
            ccReportToFolderConfiguration.Settings = m_ReportManager.ReportToFolderSettings;

            // Make sure the properties are laid out correctly.
            UpdatePropertiesPanel();

            var policyManager = AppServices.GetService<IPolicyManager>();
            // Without such a policy both tabs stay; a policy may remove one or both.
            if (policyManager.TryGetPolicy<ReportingConfigurationPolicy>(out var policy))
            {
                if (policy.HideVisualizerReportingConfigurationPage)
                    tcContent.TabPages.Remove(tpContent);
                if (policy.HideReportingDestinationConfigurationPage)
                    tcContent.TabPages.Remove(tpDestination);
            }
        }

        /// <summary>
        /// Nothing is saved here, because the handlers have already applied every change.
        /// </summary>
        private void bttnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Visualizer Events

        /// <summary>
        /// ItemCheck runs before the check state changes, so forcing NewValue to Unchecked vetoes
        /// checking an item that has no Source.
        /// </summary>
        private void lvVisualizers_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ReportingSourceItem Item = lvVisualizers.Items[e.Index] as ReportingSourceItem;
            if (Item == null || Item.Source == null)
                e.NewValue = CheckState.Unchecked;
        }

        /// <summary>
        /// Runs after the change and pushes the new state to the provider; items without a Source
        /// are skipped.
        /// </summary>
        private void lvVisualizers_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ReportingSourceItem Item = e.Item as ReportingSourceItem;
            if (Item != null && Item.Source != null)
                Item.Source.ReportEnabled = Item.Checked;
        }

        private void lvVisualizers_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePropertiesPanel();
        }

        /// <summary>
        /// Rebuilds the panel on every selection change. The old editor is disposed, then the label
        /// gives the reason nothing can be shown (no selection, several selected, no Source, or no
        /// editor); otherwise the provider's new editor fills the panel. The case of several
        /// selected is still handled even though MultiSelect is false.
        /// </summary>
        private void UpdatePropertiesPanel()
        {
            // Remove any possible editor.
            RemovePropertyEditor();

            int Selected = lvVisualizers.SelectedItems.Count;

            // Update the visibility of the can't report label.
            if (Selected == 0)
            {
                lblCantReport.Text = ZENVAREL.Properties.Resources.RPT_SelectVisualizer;
                lblCantReport.Visible = true;
                return;
            }
            if (Selected > 1)
            {
                lblCantReport.Text = ZENVAREL.Properties.Resources.RPT_SelectOneVisualizer;
                lblCantReport.Visible = true;
                return;
            }

            // Get the report source.
            ReportingSourceItem SelectedItem = lvVisualizers.SelectedItems[0] as ReportingSourceItem;
            if (SelectedItem == null || SelectedItem.Source == null)
            {
                lblCantReport.Text = ZENVAREL.Properties.Resources.RPT_None;
                lblCantReport.Visible = true;
                return;
            }

            // Create the property editor.
            Control EditorCtrl = SelectedItem.Source.CreateReportPropertiesUI();
            // A null return means the provider offers no properties UI.
            if (EditorCtrl == null)
            {
                lblCantReport.Text = ZENVAREL.Properties.Resources.RPT_NoProperties;
                lblCantReport.Visible = true;
                return;
            }

            // We've got what we need. Add the properties control and hide the 'no properties' label.
            lblCantReport.Visible = false;
            // Fill makes the editor take the panel's whole area, and the panel itself fills the
            // space beside the list.
            EditorCtrl.Dock = DockStyle.Fill;
            pnlContentSettings.Controls.Add(EditorCtrl);
        }

        /// <summary>
        /// Removes index 0 until the collection is empty, so the collection is never changed while
        /// it is being enumerated. Each editor is disposed because a fresh one is created for every
        /// selection.
        /// </summary>
        private void RemovePropertyEditor()
        {
            while (pnlContentSettings.Controls.Count > 0)
            {
                var Ctrl = pnlContentSettings.Controls[0];
                pnlContentSettings.Controls.RemoveAt(0);
                Ctrl.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// The new value goes to the manager at once, like every other setting here.
        /// </summary>
        private void chkEnableAudibleFeedback_CheckedChanged(object sender, EventArgs e)
        {
            m_ReportManager.EnableAudibleFeedback = chkEnableAudibleFeedback.Checked;
        }

        private void bttnHelp_Click(object sender, EventArgs e) => ShowHelpPage();
        
        private void ShowHelpPage()
        {
            if (m_DocProvider != null)
            {
                m_DocProvider.ShowHelp(HelpContext, HelpItem, HelpItem);
            }
        }
    }
}
