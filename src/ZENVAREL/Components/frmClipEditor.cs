using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZENVAREL.Components
{
    /// <summary>
    /// Dialog to add WAV files to, and remove them from, a copy of the audio clip library.
    /// </summary>
    public partial class frmClipEditor : Form
    {
        public frmClipEditor(List<AudioClip> Clips)
        {
            InitializeComponent();

            lbClips.Items.AddRange(Clips.Select(c => c.Clone()).ToArray());
        }

        /// <summary>
        /// The edited clips.
        /// </summary>
        public List<AudioClip> Clips => lbClips.Items.Cast<AudioClip>().ToList();

        private void bttnAdd_Click(object sender, EventArgs e)
        {
            if (ofdClips.ShowDialog(this) == DialogResult.OK)
            {
                AddClips(ofdClips.FileNames);
            }
        }

        /// <summary>
        /// Adds the WAV files to the list; a file that can't be added is reported to the user.
        /// </summary>
        internal void AddClips(IEnumerable<string> Filenames)
        {
            foreach (string strFilename in Filenames)
            {
                try
                {
                    lbClips.Items.Add(new AudioClip(strFilename));
                }
                catch (Exception x)
                {
                    MessageBox.Show(this, strFilename + ": " + x.Message, "Add Audio Clip", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void bttnRemove_Click(object sender, EventArgs e)
        {
            foreach (var c in lbClips.SelectedItems.Cast<AudioClip>().ToList())
            {
                lbClips.Items.Remove(c);
            }
        }
    }
}
