/*
 * Queues text and speaks it on a thread-pool worker, starting one espeak-ng process per utterance
 * and writing the text to that process's standard input. SpeakAsync builds the command-line
 * arguments from Voice, Rate and Volume at the moment of the call. It starts a worker only when
 * none is running, and the worker drains the queue in order, then exits once the queue is empty.
 * StopSpeaking empties the queue and kills the running process. Locking the queue guards all
 * shared state, and the voice list is read from espeak-ng once, on first use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using NLog;

namespace ZENVAREL.Audio
{
    /// <summary>
    /// Speaks text in the background with the espeak-ng program: one process per utterance,
    /// utterances are spoken one after another.
    /// </summary>
    public class TextToSpeechEngine : IDisposable
    {
        #region Private data members

        /// <summary>
        /// Started by name without the shell, so the program has to be found on the search path; if
        /// it is missing, Process.Start throws Win32Exception.
        /// </summary>
        private const string c_strProgram = "espeak-ng";

        // (arguments, text) of the utterances to speak
        private readonly Queue<Tuple<string, string>> m_Queue = new Queue<Tuple<string, string>>();
        /// <summary>
        /// The process speaking now, or null between utterances; it is set and cleared under the
        /// queue lock so that StopSpeaking can kill it.
        /// </summary>
        private Process m_Current;
        /// <summary>
        /// True from the moment SpeakAsync hands the queue to a worker until that worker finds the
        /// queue empty, which keeps at most one worker running.
        /// </summary>
        private bool m_bSpeaking;
        private string m_strVoice = "English_(Great_Britain)"; // espeak-ng's default voice
        /// <summary>
        /// Null until Voice is set; while it is null, no -v argument is passed.
        /// </summary>
        private string m_strVoiceFile;

        // Voice name -> voice file, as `espeak-ng --voices` lists them.
        private static readonly Lazy<Dictionary<string, string>> m_Voices = new Lazy<Dictionary<string, string>>(FindVoices);

        #endregion

        #region Settings

        public string Voice
        {
            get { return m_strVoice; }
            set
            {
                // Only names read by FindVoices are accepted; if espeak-ng could not be listed,
                // the dictionary is empty and every value is rejected, including the initial name.
                if (value == null || !m_Voices.Value.ContainsKey(value))
                {
                    throw new ArgumentException("Unknown voice: " + value, nameof(Voice));
                }

                m_strVoice = value;
                m_strVoiceFile = m_Voices.Value[value];
            }
        }

        /// <summary>Speaking rate, -10 (slow) .. 10 (fast).</summary>
        public int Rate { get; set; }

        /// <summary>Speaking volume, 0 .. 100.</summary>
        public int Volume { get; set; } = 100;

        internal static IEnumerable<string> Voices => m_Voices.Value.Keys;

        public void EditSettings(IWin32Window owner)
        {
            using (var dlg = new frmSpeechSettings(this))
            {
                dlg.ShowDialog(owner);
            }
        }

        #endregion

        #region Speaking

        public bool IsSpeaking
        {
            get { lock (m_Queue) { return m_bSpeaking; } }
        }

        public void SpeakAsync(string strText)
        {
            // Rate maps exponentially onto the -s value: 0 gives 175, 10 gives 525, 5 gives 303,
            // and -10 gives 58.3, truncated to 58. Rate and Volume are not range-checked here, and
            // the arguments are fixed now, so later setting changes don't affect queued text.
            string strArgs = $"-b 1 -s {(int)(175 * Math.Pow(3, Rate / 10.0))} -a {Volume}";
            if (m_strVoiceFile != null)
            {
                strArgs += " -v " + m_strVoiceFile;
            }

            lock (m_Queue)
            {
                m_Queue.Enqueue(Tuple.Create(strArgs, strText));
                // A worker is already draining the queue and will pick this item up, so no second
                // worker is started.
                if (!m_bSpeaking)
                {
                    m_bSpeaking = true;
                    ThreadPool.QueueUserWorkItem(_ => SpeakQueue());
                }
            }
        }

        public void StopSpeaking()
        {
            lock (m_Queue)
            {
                m_Queue.Clear();
                try
                {
                    // Killing the process makes the worker's WaitForExit return, after which the
                    // worker finds the cleared queue and stops; the catch covers a process that
                    // has already exited.
                    m_Current?.Kill();
                }
                catch (Exception x) when (x is InvalidOperationException || x is System.ComponentModel.Win32Exception)
                {
                    // already finished
                }
            }
        }

        private void SpeakQueue()
        {
            while (true)
            {
                Process p = null;
                try
                {
                    Tuple<string, string> Utterance;
                    lock (m_Queue)
                    {
                        if (m_Queue.Count == 0)
                        {
                            m_bSpeaking = false;
                            return;
                        }

                        Utterance = m_Queue.Dequeue();
                        // Starting inside the lock means StopSpeaking either sees this process in
                        // m_Current or has already cleared the queue before the dequeue.
                        m_Current = p = Process.Start(new ProcessStartInfo(c_strProgram, Utterance.Item1)
                        {
                            UseShellExecute = false,
                            CreateNoWindow = true,
                            RedirectStandardInput = true,
                        });
                    }

                    // Closing standard input after writing ends the text; WaitForExit then blocks
                    // until the process exits, normally or because it was killed.
                    byte[] abyText = Encoding.UTF8.GetBytes(Utterance.Item2);
                    p.StandardInput.BaseStream.Write(abyText, 0, abyText.Length);
                    p.StandardInput.Close();
                    p.WaitForExit();
                }
                catch (Exception x)
                {
                    // espeak-ng missing, or stopped while reading its text.
                    LogManager.GetCurrentClassLogger().Warn(x, "Speaking failed");
                }
                finally
                {
                    // Cleared before the next loop so that a later StopSpeaking doesn't reach a
                    // disposed process.
                    lock (m_Queue)
                    {
                        m_Current = null;
                    }
                    p?.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs once through the Lazy field, on the first read of Voices or the first set of Voice.
        /// </summary>
        private static Dictionary<string, string> FindVoices()
        {
            var Voices = new Dictionary<string, string>();
            try
            {
                using (var p = Process.Start(new ProcessStartInfo(c_strProgram, "--voices")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                }))
                {
                    // Pty Language Age/Gender VoiceName File Other Languages
                    p.StandardOutput.ReadLine();
                    string strLine;
                    while ((strLine = p.StandardOutput.ReadLine()) != null)
                    {
                        // Columns are split on runs of spaces, with column 3 the name and column 4
                        // the file, so "p lang M NAME FILE more" maps NAME to FILE. Shorter lines
                        // are skipped, and a repeated name keeps its last file.
                        var astrColumns = strLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (astrColumns.Length >= 5)
                        {
                            Voices[astrColumns[3]] = astrColumns[4];
                        }
                    }
                    p.WaitForExit();
                }
            }
            catch (System.ComponentModel.Win32Exception x)
            {
                // Only a failure to start the program is caught, and the resulting empty
                // dictionary stays cached in the static Lazy from then on.
                LogManager.GetCurrentClassLogger().Warn(x, c_strProgram + " not found");
            }

            return Voices;
        }

        #endregion

        /// <summary>
        /// Drops queued text and kills the current process; a worker that is still running ends by
        /// itself once it sees the empty queue.
        /// </summary>
        public void Dispose()
        {
            StopSpeaking();
        }
    }
}
