/*
 * Exercises the serial path end to end and piece by piece. Most tests open a Device for the other
 * end of a port and start the program. They add visualizers before connecting, connect through
 * Connect or Source.Open, then send text from the device. Each one asserts on a Ui.Pump condition,
 * so it fails if the expected state never appears while the UI is pumped. Other tests build a
 * SerialSource, CommandDecoder, ASCIIMessage or ccMultiChannelSelector without a form and check
 * their output directly. Recorder collects what the decoder delivers, and SetLogPath drives the
 * log path dialog for the two logging visualizers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using InterfacePanelCore;
using Xunit;
using ZENVAREL.Controls;
using ZENVAREL.Dialog;
using ZENVAREL.Protocols;
using ZENVAREL.Protocols.Channels;
using ZENVAREL.Protocols.DataInterface;
using ZENVAREL.Protocols.UI;
using ZENVAREL.SerialEngine;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Tests
{
    public class SerialTests
    {
        [Fact]
        public void ConnectAndDisconnectFromTheMenuAndTheMonitorFollows()
        {
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                // The Send button is looked up before connecting, so the same control can be
                // checked in both states; it starts disabled because no port is open.
                var Send = Main.AddVisualizer(typeof(ccRawTextStreamViewer)).Find<Button>("sbtnSend");
                Assert.False(Send.Enabled);
                Connect(Main, Dev);
                // Both the button and Source.IsConnected must agree, so the monitor's state and
                // the source's state are checked together.
                Assert.True(Ui.Pump(() => Send.Enabled) && Main.Source.IsConnected);
                Ui.Click(Main, "mnuDisconnect");
                Assert.True(Ui.Pump(() => !Send.Enabled) && !Main.Source.IsConnected);
                Main.Close();
            }
        }

        [Fact]
        public void TheDeviceGoingAwayDisconnects()
        {
            // Not in a using block, because the test disposes the device itself partway through to
            // make the port vanish.
            var Dev = new Device();
            using (var Main = Ui.StartProgram())
            {
                var Send = Main.AddVisualizer(typeof(ccRawTextStreamViewer)).Find<Button>("sbtnSend");
                Connect(Main, Dev);
                Assert.True(Ui.Pump(() => Send.Enabled));
                // Disposing the device while connected is the event under test: the program must
                // notice it and drop the connection without the Disconnect menu.
                Dev.Dispose();
                Assert.True(Ui.Pump(() => !Send.Enabled && !Main.Source.IsConnected));
                Main.Close();
            }
        }

        /// <summary>
        /// Runs once per monitor type; bEnter picks whether the text is sent by pressing Enter in
        /// the send box or by clicking Send.
        /// </summary>
        [Theory]
        [InlineData(typeof(ccRawTextStreamViewer), true)]
        [InlineData(typeof(ccMessageStreamViewer), false)]
        public void MonitorSendsTheTypedTextWithCrLfAndShowsItAsSent(Type Monitor, bool bEnter)
        {
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Vis = Main.AddVisualizer(Monitor);
                var Viewer = Vis.Viewer();
                var Text = Vis.Find<ComboBox>("cbSend");
                Connect(Main, Dev);
                // A received message first proves the link works and fills the viewer, so the
                // later last-line check shows the sent text was added after it.
                Dev.Send("{MESSAGE|DATA|abc}");
                Assert.True(Ui.Pump(() => Viewer.GetText().Contains("abc")));
                Text.Text = "hi";
                if (bEnter)
                {
                    // Enter in the send box
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Text, new object[] { new KeyEventArgs(Keys.Return) });
                }
                else
                {
                    Ui.Click(Vis, "sbtnSend");
                }
                // Dev.Receive gives what the program wrote to the port: the typed text plus CR LF.
                Assert.Equal("hi\r\n", Dev.Receive());
                // The last '\n'-separated line of the viewer must be exactly the sent text; the
                // whole viewer text is the failure message.
                Assert.True(Ui.Pump(() => Viewer.GetText().Split('\n').Last() == "hi"), Viewer.GetText());
                Main.Close();
            }
        }

        [Fact]
        public void MessageMonitorShowsTheMessagesOfTheSelectedChannels()
        {
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Vis = Main.AddVisualizer(typeof(ccMessageStreamViewer));
                var Viewer = Vis.Viewer();
                var Channels = Vis.Find<ccMultiChannelSelector>("ccChannelSelector");
                Connect(Main, Dev);
                // The 'x' and 'y' outside braces are not messages; "one" is on channel a and "two"
                // on the default channel, and the viewer shows only the data, joined by CRLF.
                Dev.Send("x{MESSAGE:a|DATA|one}y{MESSAGE|DATA|two}\n");
                // The selector's drop-down is expected to hold three items once both channels have
                // been seen.
                Assert.True(Ui.Pump(() => Viewer.GetText() == "one\r\ntwo" && Channels.DropDownItems.Count == 3));
                // Picking "a" changes the selection, so afterwards "three" on the default channel
                // is left out while "four" on a is shown; earlier lines stay.
                Ui.Pick(Channels, "a");
                Dev.Send("{MESSAGE|DATA|three}{MESSAGE:a|DATA|four}\n");
                Assert.True(Ui.Pump(() => Viewer.GetText() == "one\r\ntwo\r\nfour"), Viewer.GetText());
                Main.Close();
            }
        }

        [Fact]
        public void RecordTableFollowsTheTableCommands()
        {
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Grid = Main.AddVisualizer(typeof(ccRecordTable)).Find<DataGridView>("dgvRecords");
                // Flattens the grid: rows joined by ';', cells by ','. The new-row placeholder is
                // skipped, and null cell values become empty text in string.Join.
                Func<string> Table = () => string.Join(";", Grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
                Connect(Main, Dev);
                // One batch of table commands; the expected result is three rows of five cells
                // after all of them, CLEARROW included.
                Dev.Send("{TABLE|ADD|a|b}{TABLE|SET|2|x}{TABLE|ADDID|3|p|q}{TABLE|SETID|0|2|r}{TABLE|CELL|1|1|c}{TABLE|CLEARROW|2}\n");
                Assert.True(Ui.Pump(() => Table() == "a,b,r,,;,c,,,;,,,p,q"), Table());
                // CLEARCELLS empties every cell but keeps the three rows; CLEAR after it removes
                // the rows, leaving an empty string.
                Dev.Send("{TABLE|CLEARCELLS}");
                Assert.True(Ui.Pump(() => Table() == ",,,,;,,,,;,,,,"), Table());
                Dev.Send("{TABLE|CLEAR}");
                Assert.True(Ui.Pump(() => Table() == ""), Table());
                Main.Close();
            }
        }

        [Fact]
        public void LogToFileWritesTheBytesReceivedWhileItLogs()
        {
            string strFile = Path.Combine(Ui.TempFolder(), "raw.txt");
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Log = Main.AddVisualizer(typeof(ccLogToFile));
                var Enable = Log.Find<ToolStripSplitButton>("tsbEnableLog");
                SetLogPath(Log, strFile);
                // The file is later compared with exactly the raw bytes, so with this button
                // clicked no timestamp text is expected in it.
                Ui.Click(Log, "tsbInsertTimestamp");
                // the monitor gets the data after the log
                var Viewer = Main.AddVisualizer(typeof(ccRawTextStreamViewer)).Viewer();
                Connect(Main, Dev);
                Dev.Send("before\n");
                Assert.True(Ui.Pump(() => Viewer.GetText().Contains("before")));
                // "before" arrived while logging was off and must not reach the file; the second
                // click stops logging before the file is read.
                Enable.PerformButtonClick();
                // Mixes a command, a non-ASCII character and a newline: the log must hold every
                // byte as received, with the command not stripped.
                Dev.Send("a{MESSAGE|DATA|b}\u00e9\nc");
                Assert.True(Ui.Pump(() => Viewer.GetText().EndsWith("c")));
                Enable.PerformButtonClick();
                Assert.Equal(Encoding.UTF8.GetBytes("a{MESSAGE|DATA|b}\u00e9\nc"), File.ReadAllBytes(strFile));
                Main.Close();
            }
        }

        [Fact]
        public void FileWriterLogsMessagesAndFollowsLogCommandsOnlyWhenAllowed()
        {
            string strFolder = Ui.TempFolder();
            // Reads a log and keeps only the text after the last tab on each line, so any leading
            // columns are ignored.
            Func<string, string[]> Lines = strName => File.ReadAllLines(Path.Combine(strFolder, strName)).Select(x => x.Split('\t').Last()).ToArray();
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Writer = Main.AddVisualizer(typeof(ccFileWriter));
                var Status = Main.Item("lblStatus");
                Connect(Main, Dev);
                // Sent before the path dialog allows commands, so it is refused and the status bar
                // shows the hint instead.
                Dev.Send("{LOG|START}");
                Assert.True(Ui.Pump(() => Status.Text.Contains("Enable 'Allow commands to control logging'")));
                SetLogPath(Writer, Path.Combine(strFolder, "one.txt"));
                // START opens one.txt and "1" goes there, TO switches to two.txt in the same
                // folder for "2", and STOP ends logging, so "3" is written nowhere.
                Dev.Send("{LOG|START}{MESSAGE|DATA|1}{LOG|TO|two.txt}{MESSAGE|DATA|2}{LOG|STOP}{MESSAGE|DATA|3}\n");
                // Waits until two.txt has content before reading either file.
                Assert.True(Ui.Pump(() => File.Exists(Path.Combine(strFolder, "two.txt")) && Lines("two.txt").Length > 0));
                Assert.Equal(new[] { "1" }, Lines("one.txt"));
                Assert.Equal(new[] { "2" }, Lines("two.txt"));
                Main.Close();
            }
        }

        // '^' splits the reads
        [Theory]
        [InlineData("{MESS^AGE|DATA|one}", "one", "")]
        [InlineData("a{message|data|one}^b{MeSsAgE:c|DaTa|two}c", "one,c:two", ",c")]
        [InlineData("{FOO:f|DATA|x}{MESSAGE|BAR|x}{MESSAGE|DATA}{MESSAGE|DATA|x|y}{|}{MESSAGE}{x{MESSAGE|DATA|one}}", "one", "")]
        public void DecoderGivesEveryByteAndTheWholeKnownCommandsAndTracksTheirChannels(string strReads, string strMessages, string strChannels)
        {
            // A source with no port and no form; the decoder is fed directly, and Recorder is
            // registered both for raw bytes and for messages.
            var Source = new SerialSource(null);
            var Got = new Recorder();
            Source.DataDestinations.Register<IBinaryDataReceived>(Got);
            Source.DataDestinations.Register<IMessageStream>(Got);
            var Decoder = new CommandDecoder(Source, Source.Services);
            // Each '^' piece is a separate read: case one splits a command across reads, case two
            // shows commands match in any letter case, and case three gives malformed and nested
            // braces.
            foreach (string strRead in strReads.Split('^'))
            {
                Decoder.Process(Encoding.UTF8.GetBytes(strRead));
            }
            // Every byte passes through as binary data, commands and noise included, whatever is
            // decoded from it.
            Assert.Equal(strReads.Replace("^", ""), Got.Bytes.ToString());
            Assert.Equal(strMessages, string.Join(",", Got.Messages));
            // The tracker lists the default channel "" alongside named ones, so case two joins to
            // ",c".
            Assert.Equal(strChannels, string.Join(",", Source.Services.GetService<IChannelTracker>().Channels));
        }

        [Theory]
        [InlineData(@"a\tb\x41\\n\q", true, false, false, "a\tbA\\n\\q")]
        [InlineData(@"a\n", false, true, true, "a\\n\r\n")]
        [InlineData(@"\xe9", true, false, true, "\u00e9\n")]
        public void AsciiMessageEscapesAndEndings(string strText, bool bEscapes, bool bCR, bool bLF, string strBytes)
        {
            // Flattens the block iterator into the message's bytes.
            byte[] abyMessage = new ASCIIMessage(strText, bEscapes, bCR, bLF).GetBlockIterator().SelectMany(x => x).ToArray();
            // The expected string goes through the same code page, so the comparison is byte for
            // byte. Case one: \t, \x41 and \\ are decoded and the unknown \q is kept. Case two: no
            // escapes, with CR LF appended. Case three: \xe9 becomes one byte, followed by LF
            // only.
            Assert.Equal(Encoding.GetEncoding(28591).GetBytes(strBytes), abyMessage);
        }

        [Fact]
        public void SourceFailuresAreSerialConnectionExceptions()
        {
            var Source = new SerialSource(null);
            // Opening a path that does not exist must throw SerialConnectionException and leave
            // the source disconnected.
            Assert.Throws<SerialConnectionException>(() => Source.Open(Path.Combine(Ui.TempFolder(), "none"), 9600));
            Assert.False(Source.IsConnected);
            // Sending while nothing is open is expected to throw the same exception type.
            Assert.Throws<SerialConnectionException>(() => Source.DataDestinations.Invoke<IBinaryDestination>(x => x.Send(Source, new ASCIIMessage("x", false, false, false))));
        }

        [Fact]
        public void ChannelSelectorLoadsTheSavedSelectionInPlace()
        {
            var Saved = new ccMultiChannelSelector();
            var Loaded = new ccMultiChannelSelector();
            // Taken before Load, so the asserts show Load changes this same object rather than
            // swapping in a new one.
            ChannelSelection Selection = Loaded.SelectedChannels;
            // The saved selection holds channel a and the default channel "".
            Saved.SelectedChannels.Select(new[] { "a", "" });
            var sbXml = new StringBuilder();
            using (var xwOut = XmlWriter.Create(sbXml))
            {
                xwOut.WriteStartElement("v");
                Saved.Save(xwOut);
                xwOut.WriteEndElement();
            }
            var Doc = new XmlDocument();
            Doc.LoadXml(sbXml.ToString());
            Loaded.Load(Doc.DocumentElement);
            Assert.True(Selection.IncludeChannel("a") && Selection.IncludeChannel("") && !Selection.IncludeChannel("b"));
            // An element with no saved selection resets the selection so other channels such as
            // "b" are included again.
            Doc.LoadXml("<v/>");
            Loaded.Load(Doc.DocumentElement);
            Assert.True(Selection.IncludeChannel("b"));
        }

        /// <summary>
        /// Bytes are decoded as UTF-8 and appended; messages get a "channel:" prefix unless they
        /// are on the default channel "".
        /// </summary>
        private class Recorder : IBinaryDataReceived, IMessageStream
        {
            public readonly StringBuilder Bytes = new StringBuilder();
            public readonly List<string> Messages = new List<string>();

            public void ProcessData(IDataContext Context, byte[] abyData) => Bytes.Append(Encoding.UTF8.GetString(abyData));

            public void ProcessMessage(IDataContext Context, string strChannel, string strMessage, MessageDirection Direction) => Messages.Add((strChannel == "" ? "" : strChannel + ":") + strMessage);
        }

        private static void Connect(frmMain Main, Device Dev)
        {
            // Only the port is typed; the baud rate stays whatever the combo box holds.
            Main.Find<ToolStripComboBox>("cbPort").Text = Dev.Port;
            Ui.Click(Main, "mnuConnect");
        }

        /// <summary>
        /// Sets a log visualizer's file through its log path dialog, serial commands allowed.
        /// </summary>
        private static void SetLogPath(Control Log, string strFile)
        {
            // The handler must be registered before the click that shows the dialog. It sets the
            // path, turns on both command permissions and presses OK.
            Ui.WhenShown<frmEditBaseFolder>(f =>
            {
                f.Find<ccEditParameterizedPath>("ccPath").Path = new ParameterizedPath(strFile);
                f.AllowSerialCommandsToControlLogging = f.AllowSerialCommandsToSetFilename = true;
                Ui.Click(f, "bttnOK");
            });
            Ui.Click(Log, "bttnConfigureLogPath");
        }
    }
}
