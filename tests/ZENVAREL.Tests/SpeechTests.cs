/*
 * Covers speech and audio clips through the program and through TextToSpeechEngine directly.
 * FakeSpeaker puts a shell script named espeak-ng first on PATH that logs what it is asked to say,
 * so tests read arguments and text from its log. It must be created before speech starts and
 * disposed to put PATH back. Field reads private fields by reflection, and Player uses it to reach
 * the sound player of the audio library service. EditClips and Remove drive the clip editor
 * through Ui.WhenShown, and Wav writes zero-filled files of a chosen size.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using InterfacePanelCore;
using Xunit;
using ZENVAREL.Audio;
using ZENVAREL.Components;
using ZENVAREL.Protocols;
using ZENVAREL.Reporting;
using ZENVAREL.Services;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Tests
{
    public class SpeechTests
    {
        // espeak-ng first on PATH: logs its arguments and text, then speaks for a second (or is missing).
        private sealed class FakeSpeaker : IDisposable
        {
            private readonly string m_strPath = Environment.GetEnvironmentVariable("PATH");
            private readonly string m_strFolder = Ui.TempFolder();

            public FakeSpeaker(bool bMissing = false)
            {
                File.WriteAllText(m_strFolder + "/log", "");
                // A first argument of --voices is passed to the real program so voice lists stay
                // real. Any other call appends its arguments and stdin text as one line, then
                // sleeps a second so an utterance is still running when a test acts.
                File.WriteAllText(m_strFolder + "/espeak-ng", $"#!/bin/sh\n[ \"$1\" = --voices ] && exec /usr/bin/espeak-ng \"$@\"\necho \"$* $(cat)\" >> {m_strFolder}/log\nsleep 1\n");
                Process.Start("chmod", $"+x {m_strFolder}/espeak-ng").WaitForExit();
                // When bMissing is set, PATH becomes just a fresh folder, so no espeak-ng is found
                // at all.
                Environment.SetEnvironmentVariable("PATH", bMissing ? Ui.TempFolder() : m_strFolder + ":" + m_strPath);
            }

            public string Log => File.ReadAllText(m_strFolder + "/log");

            /// <summary>
            /// Only PATH is restored; the script and its log stay in the temp folder.
            /// </summary>
            public void Dispose() => Environment.SetEnvironmentVariable("PATH", m_strPath);
        }

        private static object Field(object Owner, string strName) => Owner.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Owner);

        private static SoundPlayer Player => (SoundPlayer)Field(AppServices.GetService<IAudioLibraryCommands>(), "m_SoundPlayer");

        private static ccSerialStreamViewerBase Monitor(frmMain Main, Device Dev)
        {
            var Monitor = (ccSerialStreamViewerBase)Main.AddVisualizer(typeof(ccMessageStreamViewer));
            // Opens the port directly rather than through the Connect menu.
            Main.Source.Open(Dev.Port, 9600);
            return Monitor;
        }

        private static string Wav(string strFolder, string strName, int nBytes)
        {
            // Only the size matters to these tests; every byte is zero.
            File.WriteAllBytes($"{strFolder}/{strName}.wav", new byte[nBytes]);
            return $"{strFolder}/{strName}.wav";
        }

        // Tools > Audio clips: returns the clips shown, then edits and closes with OK or Cancel.
        private static string EditClips(frmMain Main, Action<frmClipEditor> fnEdit, bool bOk)
        {
            string strShown = null;
            // Registered before the menu click; the clip names are read when the dialog appears,
            // before fnEdit changes them.
            Ui.WhenShown<frmClipEditor>(f =>
            {
                strShown = string.Join(",", f.Clips.Select(c => c.Name));
                fnEdit(f);
                (bOk ? f.AcceptButton : f.CancelButton).PerformClick();
            });
            Ui.Click(Main, "mnuAudioClips");
            return strShown;
        }

        private static void Remove(frmClipEditor Editor, string strName)
        {
            var Clips = Editor.Find<ListBox>("lbClips");
            // FindStringExact selects the clip by its listed name before Remove is clicked.
            Clips.SelectedIndex = Clips.FindStringExact(strName);
            Ui.Click(Editor, "bttnRemove");
        }

        [Fact]
        public void MessageMonitorSpeaksOnlyWhenSpeechIsOn()
        {
            using (var Speaker = new FakeSpeaker())
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Viewer = Monitor(Main, Dev);
                var SpeakMessages = Viewer.tsbSpeechMenu.DropDownItems["tsbSpeakMessages"];
                // By the asserts below, this click turns speaking off, so "one" is not spoken; the
                // second click turns it back on.
                SpeakMessages.PerformClick();
                Dev.Send("{MESSAGE|SPEAK|one}{MESSAGE|DATA|mark}");
                // Waiting for "mark" makes sure "one" was handled while speech was off.
                Assert.True(Ui.Pump(() => Viewer.Viewer().GetText().Contains("mark")));
                SpeakMessages.PerformClick();
                Dev.Send("{MESSAGE|SPEAK|two}");
                // The leading space matches the log format of arguments, a space, then the text.
                Assert.True(Ui.Pump(() => Speaker.Log.Contains(" two")));
                Assert.DoesNotContain(" one", Speaker.Log);
                Main.Close();
            }
        }

        [Fact]
        public void StopSpeakingEndsTheUtteranceAndDropsTheQueue()
        {
            using (var Speaker = new FakeSpeaker())
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Menu = Monitor(Main, Dev).tsbSpeechMenu;
                // Two utterances queued; each fake one lasts a second, so "two" is still waiting
                // when Stop is clicked.
                Dev.Send("{MESSAGE|SPEAK|one}{MESSAGE|SPEAK|two}");
                Assert.True(Ui.Pump(() => Speaker.Log.Contains(" one")));
                Menu.ShowDropDown();
                Menu.DropDownItems["tsbStopSpeaking"].PerformClick();
                // Stopping must end the running utterance and clear the queue, so "two" never
                // reaches the log.
                Assert.True(Ui.Pump(() => !AppServices.GetService<ITextToSpeechCommands>().IsSpeaking, 500));
                Assert.DoesNotContain(" two", Speaker.Log);
                Main.Close();
            }
        }

        [Fact]
        public void SpeechSettingsApplyToTheNextUtteranceAndAreKeptInTheProject()
        {
            string strProject = Path.Combine(Ui.TempFolder(), "speech.zvp");
            using (var Speaker = new FakeSpeaker())
            {
                using (var Main = Ui.StartProgram())
                {
                    var Viewer = (ccSerialStreamViewerBase)Main.AddVisualizer(typeof(ccMessageStreamViewer));
                    Ui.WhenShown<frmSpeechSettings>(f =>
                    {
                        f.Find<ComboBox>("cbVoice").SelectedItem = "English_(America)";
                        f.Find<TrackBar>("tbRate").Value = 10;
                        f.Find<TrackBar>("tbVolume").Value = 50;
                        f.AcceptButton.PerformClick();
                    });
                    Ui.Click(Main, "mnuSpeechSettings");
                    Viewer.Speak("one");
                    // Rate 10 and volume 50 appear as "-s 525 -a 50", and the chosen voice is
                    // passed as "-v gmw/en-US".
                    Assert.True(Ui.Pump(() => Speaker.Log.Contains("-s 525 -a 50 -v gmw/en-US one")));
                    Ui.WhenShown<frmSpeechSettings>(f =>
                    {
                        f.Find<TrackBar>("tbVolume").Value = 20;
                        f.AcceptButton.PerformClick();
                    });
                    // The same settings dialog, reached from the monitor's own speech menu; only
                    // the volume changes, to 20.
                    Viewer.tsbSpeechMenu.DropDownItems["tsbSettings"].PerformClick();
                    Viewer.Speak("two");
                    Assert.True(Ui.Pump(() => Speaker.Log.Contains("-s 525 -a 20 -v gmw/en-US two")));
                    Main.SaveProject(strProject);
                    Main.Close();
                }
                // Reopening the saved project must bring back rate, volume and voice.
                using (var Main = Ui.StartProgram(strProject))
                {
                    ((ccSerialStreamViewerBase)Main.Visualizers.Single()).Speak("three");
                    Assert.True(Ui.Pump(() => Speaker.Log.Contains("-s 525 -a 20 -v gmw/en-US three")));
                    Main.Close();
                }
            }
        }

        [Fact]
        public void ClipEditorChangesTheLibraryOnlyOnOkAndRefusesLargeClips()
        {
            string strFolder = Ui.TempFolder();
            string strMessage = null;
            using (var Main = Ui.StartProgram())
            {
                EditClips(Main, f =>
                {
                    // Catches the message box shown while clips are added, reads its private text
                    // field and closes it so AddClips can go on.
                    Ui.WhenShown<Form>(x =>
                    {
                        if (x.Text == "Add Audio Clip")
                        {
                            strMessage = (string)Field(x, "msgbox_text");
                            x.Close();
                        }
                    });
                    // 1100 * 1024 + 1 bytes is one byte over 1100 KiB, so only "huge" is refused;
                    // the names this first call returns are not checked.
                    f.AddClips(new[] { Wav(strFolder, "beep", 100), Wav(strFolder, "huge", 1100 * 1024 + 1), Wav(strFolder, "alarm", 200) });
                }, true);
                // Clips are listed as "alarm,beep"; removing beep with OK leaves only alarm.
                Assert.Equal("alarm,beep", EditClips(Main, f => Remove(f, "beep"), true));
                // Cancel throws away the removal, so alarm is still listed the next time.
                Assert.Equal("alarm", EditClips(Main, f => Remove(f, "alarm"), false));
                Assert.Equal("alarm", EditClips(Main, f => { }, false));
                Main.Close();
            }
            Assert.EndsWith("huge.wav: The audio clip must be less than 1100 KiB", strMessage);
        }

        [Fact]
        public void AudioCommandsPlayAndStopClipsKeptInTheProject()
        {
            string strFolder = Ui.TempFolder();
            string strProject = Path.Combine(strFolder, "clips.zvp");
            using (var Main = Ui.StartProgram())
            {
                EditClips(Main, f => f.AddClips(new[] { Wav(strFolder, "beep", 100), Wav(strFolder, "alarm", 200) }), true);
                Main.SaveProject(strProject);
                Main.Close();
            }
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram(strProject))
            {
                Main.Source.Open(Dev.Port, 9600);
                Dev.Send("{AUDIO|PLAY|Alarm}");
                // "Alarm" finds the clip named alarm, and a stream length of 200 shows the alarm
                // file was loaded, not the 100-byte beep.
                Assert.True(Ui.Pump(() => Player.Stream?.Length == 200 && Player.IsLoadCompleted));
                Dev.Send("{AUDIO|STOP}");
                // stopped is a private field of SoundPlayer, read by reflection.
                Assert.True(Ui.Pump(() => (bool)Field(Player, "stopped")));
                Dev.Send("{AUDIO|PLAY|siren}");
                Assert.True(Ui.Pump(() => Main.Item("lblStatus").Text == "Audio clip 'siren' not found"));
                Main.Close();
            }
        }

        [Fact]
        public void GeneratedReportPlaysReportSavedOnlyWithAudibleFeedback()
        {
            using (var Main = Ui.StartProgram())
            {
                // Reports go to the temp folder as an absolute path.
                AppServices.GetService<IReportingManager>().ReportToFolderSettings.Destination =
                    new ParameterizedPath(ParameterizedPath.SpecialFolder.Absolute, Ui.TempFolder(), "");
                foreach (bool bAudible in new[] { false, true })
                {
                    Ui.WhenShown<frmReporting>(f =>
                    {
                        f.Find<CheckBox>("chkEnableAudibleFeedback").Checked = bAudible;
                        f.Close();
                    });
                    Ui.Click(Main, "mnuConfigureReporting", "mnuGenerateReport");
                    // A player stream is expected only when audible feedback is checked; the false
                    // pass runs first, so the stream seen later comes from the true pass.
                    Assert.Equal(bAudible, Player.Stream != null);
                }
                // Waits for the player to load its data, then stops it.
                Assert.True(Ui.Pump(() => Field(Player, "adata") != null));
                Player.Stop();
                Main.Close();
            }
        }

        [Fact]
        public void UnknownVoiceIsRefused()
        {
            var Engine = new TextToSpeechEngine();
            // The setter rejects the unknown name, and Voice keeps "English_(Great_Britain)".
            Assert.Throws<ArgumentException>(() => Engine.Voice = "Vulcan");
            Assert.Equal("English_(Great_Britain)", Engine.Voice);
        }

        [Fact]
        public void UtterancesAreSpokenInOrderAtTheRateAndVolumeSet()
        {
            using (var Speaker = new FakeSpeaker())
            using (var Engine = new TextToSpeechEngine { Rate = -10, Volume = 0 })
            {
                Array.ForEach(new[] { "one", "two", "three" }, Engine.SpeakAsync);
                Assert.True(Ui.Pump(() => !Engine.IsSpeaking));
                // Rate -10 and volume 0 give "-b 1 -s 58 -a 0" on the first line; the other lines
                // accept any arguments but must keep the order one, two, three.
                Assert.Matches("^-b 1 -s 58 -a 0 one\n.* two\n.* three\n$", Speaker.Log);
            }
        }

        [Fact]
        public void SpeakingWithoutEspeakNgFailsQuietly()
        {
            using (new FakeSpeaker(bMissing: true))
            using (var Engine = new TextToSpeechEngine())
            {
                Engine.SpeakAsync("one");
                Engine.SpeakAsync("two");
                // With espeak-ng missing, both calls must finish with IsSpeaking false and no
                // exception reaching the test.
                Assert.True(Ui.Pump(() => !Engine.IsSpeaking));
            }
        }
    }
}
