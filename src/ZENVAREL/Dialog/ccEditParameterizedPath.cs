/*
 * Edits a ParameterizedPath object in place through a base-folder combo box and two pattern
 * editors, and shows the path it resolves to. Setting Path copies the object into the controls
 * while m_bApplying is raised. Path_Changed writes the controls back into the same object,
 * refreshes the preview and raises PathChanged. The preview resolves against the folder set
 * through ProjectFile or ProjectFolder.
 */
using System;
using System.Windows.Forms;

using ZENVAREL.Controls;
using ZENVAREL.Project;
using ZENVAREL.Storage;

namespace ZENVAREL.Dialog
{
    /// <summary>
    /// Edits a parameterized path (in place) and shows the path it gives now.
    /// </summary>
    public partial class ccEditParameterizedPath : UserControl
    {
        private ParameterizedPath m_Path;
        private IProjectFile m_ProjectFile;
        private string m_strProjectFolder;
        /// <summary>
        /// Raised only while the Path setter fills the controls, so the change events from those
        /// assignments don't write a half-applied path back, such as the new base folder with the
        /// old folder pattern.
        /// </summary>
        private bool m_bApplying;

        public event EventHandler<ParameterizedPathChangedEventArgs> PathChanged;

        public ccEditParameterizedPath()
        {
            InitializeComponent();
            Path = new ParameterizedPath();
        }

        public bool HideFilePath { get; set; }

        public bool HideSequentialNumberTag { get; set; }

        public IProjectFile ProjectFile
        {
            get { return m_ProjectFile; }
            set
            {
                m_ProjectFile = value;
                // A null project file clears the folder, and the ProjectFolder setter refreshes
                // the preview.
                ProjectFolder = value?.ProjectFolder;
            }
        }

        /// <summary>
        /// The project folder, for the dialogs that have no project file.
        /// </summary>
        internal string ProjectFolder
        {
            set
            {
                m_strProjectFolder = value;
                UpdatePreview();
            }
        }

        public ParameterizedPath Path
        {
            get { return m_Path; }
            set
            {
                m_Path = value;

                m_bApplying = true;
                // The combo index is the enum's numeric value, so the items must follow the order
                // of ParameterizedPath.SpecialFolder; Path_Changed casts back the same way.
                cbBaseFolder.SelectedIndex = (int)m_Path.BaseFolder;
                cfpFolder.FileNamePattern = m_Path.FolderPattern;
                cfpFileName.FileNamePattern = m_Path.FilenamePattern;
                m_bApplying = false;

                UpdatePreview();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // the designer has set the Hide... properties by now
            lblFileName.Visible = cfpFileName.Visible = !HideFilePath;
            // With the file name row hidden, the preview moves up into its place.
            if (HideFilePath)
            {
                lblPreview.Top = lblFileName.Top;
                txtPreview.Top = cfpFileName.Top + 3;
            }

            AddPatterns(cfpFolder);
            AddPatterns(cfpFileName);
        }

        private void AddPatterns(ccFilePattern Target)
        {
            // A separator goes between groups only, so three groups give two separators.
            bool bFirstGroup = true;
            foreach (PatternGroup Group in ParameterizedPath.GetPatterns(!HideSequentialNumberTag))
            {
                if (!bFirstGroup)
                {
                    Target.AddPatternSeparator();
                }
                bFirstGroup = false;

                foreach (PatternDescriptor Descriptor in Group.Patterns)
                {
                    Target.AddPattern(Descriptor.Description, Descriptor.Pattern);
                }
            }
        }

        private void UpdatePreview()
        {
            try
            {
                txtPreview.Text = m_Path.ResolvePath(m_strProjectFolder);
            }
            catch (ArgumentException ex)
            {
                // An ArgumentException from resolving shows its message in the preview; other
                // exceptions pass through.
                txtPreview.Text = ex.Message;
            }
        }

        private void Path_Changed(object sender, EventArgs e)
        {
            if (!m_bApplying)
            {
                m_Path.BaseFolder = (ParameterizedPath.SpecialFolder)cbBaseFolder.SelectedIndex;
                m_Path.FolderPattern = cfpFolder.FileNamePattern;
                m_Path.FilenamePattern = cfpFileName.FileNamePattern;

                // The preview and the subscribers see the object only after all three values are
                // written.
                UpdatePreview();
                PathChanged?.Invoke(this, new ParameterizedPathChangedEventArgs(m_Path));
            }
        }
    }
}
