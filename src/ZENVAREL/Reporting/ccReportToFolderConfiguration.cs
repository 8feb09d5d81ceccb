/*
 * Edits one ReportToFolderConfiguration through an enable check box, a repeat-period picker and a
 * destination path editor. Assigning Settings copies the object's values into the controls through
 * ApplySettings, and each control's change handler then writes its new value back into the object
 * held in m_Settings, so edits land there as they are made.
 */
using System;
using System.Windows.Forms;
using ZENVAREL.Project;
using ZENVAREL.Controls;
using ZENVAREL.Dialog;

namespace ZENVAREL.Reporting
{
    public partial class ccReportToFolderConfiguration : UserControl
    {
        /// <summary>
        /// Starts as a default instance so the change handlers have a target before any Settings is
        /// assigned.
        /// </summary>
        private ReportToFolderConfiguration m_Settings;

        public ccReportToFolderConfiguration()
        {
            InitializeComponent();
            m_Settings = new ReportToFolderConfiguration();
            // Replaces the designer's sample control values with the defaults of a new
            // configuration.
            ApplySettings();

            this.ccSchedule.ScheduleChanged += ccSchedule_ScheduleChanged;
        }

        void ApplySettings()
        {
            chkEnable.Checked = m_Settings.Enable;
            ccSchedule.Schedule = m_Settings.Schedule;
            ccEditParameterizedPath1.Path = m_Settings.Destination;
        }

        public IProjectFile ProjectFile
        {
            get { return ccEditParameterizedPath1.ProjectFile; }
            set { ccEditParameterizedPath1.ProjectFile = value; }
        }

        public bool ShowSchedule
        {
            get { return this.gbSchedule.Visible; }
            set { this.gbSchedule.Visible = value; }
        }

        public ReportToFolderConfiguration Settings
        {
            get { return m_Settings; }
            // The value must not be null, since ApplySettings reads its members at once.
            set
            {
                m_Settings = value;
                ApplySettings();
            }
        }

        private void ccSchedule_ScheduleChanged(object sender, ScheduleEventArgs e)
        {
            m_Settings.Schedule = e.Period;
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            m_Settings.Enable = chkEnable.Checked;
        }

        private void ccEditParameterizedPath1_PathChanged(object sender, ParameterizedPathChangedEventArgs e)
        {
            m_Settings.Destination = e.Path;
        }
    }
}
