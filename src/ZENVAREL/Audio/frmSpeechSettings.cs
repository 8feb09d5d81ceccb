/*
 * Dialog that loads the engine's voice list and its current voice, rate and volume into its
 * controls. On OK, it writes the chosen values straight back to the engine.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZENVAREL.Audio
{
    /// <summary>
    /// Dialog to choose the voice, rate and volume of a TextToSpeechEngine.
    /// </summary>
    internal partial class frmSpeechSettings : Form
    {
        private readonly TextToSpeechEngine m_Engine;

        public frmSpeechSettings(TextToSpeechEngine Engine)
        {
            m_Engine = Engine;

            InitializeComponent();

            // Items are filled before SelectedItem is set so that the current voice can be
            // matched; TrackBar.Value throws for values outside a bar's range.
            cbVoice.Items.AddRange(TextToSpeechEngine.Voices.ToArray());
            cbVoice.SelectedItem = m_Engine.Voice;
            tbRate.Value = m_Engine.Rate;
            tbVolume.Value = m_Engine.Volume;
        }

        private void bttnOK_Click(object sender, EventArgs e)
        {
            // With no voice selected, as when espeak-ng listed none, the engine keeps its voice
            // instead of rejecting a null name.
            if (cbVoice.SelectedItem != null)
            {
                m_Engine.Voice = (string)cbVoice.SelectedItem;
            }
            m_Engine.Rate = tbRate.Value;
            m_Engine.Volume = tbVolume.Value;
        }
    }
}
