/*
 * UI tests for the serial monitor, message monitor and record table visualizers, plus two
 * standalone tests for StreamViewer and TableRenderer. Run starts the program with one visualizer,
 * opens the source on the test device's port at 9600 baud, runs the test body and closes the main
 * window. The device feeds received text with Dev.Send and returns what the program sent with
 * Dev.Receive. Dialog handlers are registered with Ui.WhenShown before the click that opens the
 * dialog. Copied checks the system clipboard, which every copy test shares.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using InterfacePanelCore;
using Xunit;
using ZENVAREL.Controls;
using ZENVAREL.Controls.Stream.SerialData;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Tests;

public class ControlsTests
{
    /// <summary>
    /// Clicks the named menu item or button and expects the clipboard to hold exactly strText
    /// afterwards.
    /// </summary>
    private static void Copied(Control Parent, string strItem, string strText)
    {
        Ui.Click(Parent, strItem);
        Assert.Equal(strText, Clipboard.GetText());
    }

    private static void Send(Control Monitor, string strText)
    {
        Monitor.Find<ComboBox>("cbSend").Text = strText;
        Ui.Click(Monitor, "sbtnSend");
    }

    /// <summary>
    /// Queues a handler for the save dialog, so it must be called before the click that opens it.
    /// It picks the file type by index in the only drop-down-list combo and types the path into the
    /// only editable combo. Single throws if the dialog shows more or fewer than one of each.
    /// </summary>
    private static void WhenSaveAs(string strPath, int nType)
    {
        Ui.WhenShown<Form>(f =>
        {
            // The exact type test keeps ComboBox subclasses out of the two Single lookups.
            var Combos = f.All().Where(c => c.GetType() == typeof(ComboBox)).Cast<ComboBox>().ToList();
            Combos.Single(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = nType;
            Combos.Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = strPath;
            f.All().OfType<Button>().Single(b => b.Text == "Save").PerformClick();
        }, "DialogForm");
    }

    /// <summary>
    /// Main is disposed before Dev because the inner using ends first, and both are disposed even
    /// when the test body throws.
    /// </summary>
    private static void Run(Type Visualizer, Action<frmMain, Device, ccSerialVisualizer> fnTest)
    {
        using (var Dev = new Device())
        using (var Main = Ui.StartProgram())
        {
            var Added = Main.AddVisualizer(Visualizer);
            Main.Source.Open(Dev.Port, 9600);
            fnTest(Main, Dev, Added);
            Main.Close();
        }
    }

    private static DataGridView Grid(Control Table) => Table.Find<DataGridView>("dgvRecords");

    /// <summary>
    /// Joins the first cell of every real row with ';', skipping the grid's new-row placeholder;
    /// rows a and c give "a;c".
    /// </summary>
    private static string Cells(DataGridView g) => string.Join(";", g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));

    [Fact]
    public void SerialMonitorViewButtonsChangeWhatIsShown()
    {
        Run(typeof(ccRawTextStreamViewer), (Main, Dev, Monitor) =>
        {
            var Text = Monitor.Find<TextBox>("txtView");
            Dev.Send("one\r\n");
            // Received text appears asynchronously, so assertions wait on Ui.Pump instead of
            // reading the box at once.
            Assert.True(Ui.Pump(() => Text.Text == "one"));
            Ui.Click(Monitor, "tsbShowLineDate", "tsbShowLineTime", "tsmTimeResolution1ms", "tsbShowEOLMarkers", "tsbWordWrap");
            // With date, time, millisecond resolution and EOL markers on, a line reads like
            // "2024-01-31 12:00:00.123 one¶", the pilcrow marking the line end.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3} one\u00b6$", Monitor.Viewer().GetText());
            Assert.True(Text.WordWrap);

            // Auto-scroll is turned off here, so the caret stays at 0 when "two" arrives. Turning
            // it back on moves the caret to the end of the text.
            Ui.Click(Monitor, "tsbAutoScroll");
            Text.Select(0, 0);
            Dev.Send("two\n");
            Assert.True(Ui.Pump(() => Text.Text.Contains("two")));
            Assert.Equal(0, Text.SelectionStart);
            Ui.Click(Monitor, "tsbAutoScroll");
            Assert.Equal(Text.TextLength, Text.SelectionStart);

            Ui.Click(Monitor, "tsbClear");
            Assert.Equal("", Monitor.Viewer().GetText());
        });
    }

    [Fact]
    public void CopyMenuCopiesAllSelectionOneDirectionOrWithTimeStamps()
    {
        Run(typeof(ccRawTextStreamViewer), (Main, Dev, Monitor) =>
        {
            var Text = Monitor.Find<TextBox>("txtView");
            Dev.Send("in\n");
            Assert.True(Ui.Pump(() => Text.Text == "in"));
            Send(Monitor, "out");
            Assert.True(Ui.Pump(() => Text.Text == "in\r\nout"));
            Copied(Monitor, "mnuCopyAll", "in\r\nout");
            Copied(Monitor, "mnuCopyAllSent", "out\r\n");
            Copied(Monitor, "mnuCopyAllReceived", "in\r\n");
            // In "in\r\nout", indices 4 and 5 are 'o' and 'u', so the plain selection copy gives
            // "ou". The sent-only selection copy gives the whole sent line "out\r\n".
            Text.Select(4, 2);
            Copied(Monitor, "mnuCopySelection", "ou");
            Copied(Monitor, "mnuCopySelectionSent", "out\r\n");
            Ui.WhenShown<frmEditTimeStampFormat>(f =>
            {
                // The quoted format 'at' is literal text, so every timestamp prints as "at".
                f.Find<TextBox>("txtFormat").Text = "'at'";
                Ui.Click(f, "bttnOK");
            });
            Copied(Monitor, "mnuCopyAllWithTimestamps", "at in\r\n");
        });
    }

    [Fact]
    public void SaveDataWritesTheTextShown()
    {
        Run(typeof(ccRawTextStreamViewer), (Main, Dev, Monitor) =>
        {
            Dev.Send("a\nb\n");
            // Two received lines "a\nb\n" show as "a\r\nb", with no empty line after the final
            // newline, and the saved file matches that text.
            Assert.True(Ui.Pump(() => Monitor.Viewer().GetText() == "a\r\nb"));
            string strPath = Path.Combine(Ui.TempFolder(), "data.txt");
            WhenSaveAs(strPath, 0);
            Ui.Click(Monitor, "tsbSaveData");
            Assert.Equal("a\r\nb", File.ReadAllText(strPath));
        });
    }

    [Fact]
    public void SendOptionsAndHistoryShapeWhatIsSent()
    {
        Run(typeof(ccRawTextStreamViewer), (Main, Dev, Monitor) =>
        {
            var SendBox = Monitor.Find<ComboBox>("cbSend");
            Send(Monitor, "go");
            // By default a send appends "\r\n". Toggling mnuAddCarriageReturn leaves "\n", and
            // toggling mnuAddNewLine as well leaves the bare text.
            Assert.Equal("go\r\n", Dev.Receive());
            Ui.Click(Monitor, "mnuAddCarriageReturn");
            Send(Monitor, "go");
            Assert.Equal("go\n", Dev.Receive());
            Ui.Click(Monitor, "mnuAddNewLine", "mnuClearOnSend", "mnuAutoCompleteSendMessages");
            Send(Monitor, "two");
            Assert.Equal("two", Dev.Receive());
            Assert.Equal("", SendBox.Text);
            Assert.Equal(AutoCompleteMode.None, SendBox.AutoCompleteMode);

            // "go" was sent twice but appears once in the history.
            Assert.Equal(new object[] { "go", "two" }, SendBox.Items.Cast<object>());
            Ui.WhenShown<frmEditMessageHistory>(f =>
            {
                // The blank middle line of the edited history is dropped, leaving x and y.
                f.Find<TextBox>("txtMessages").Text = "x\r\n\r\ny";
                Ui.Click(f, "bttnOK");
            });
            Ui.Click(Monitor, "mnuEditSendHistory");
            Assert.Equal(new object[] { "x", "y" }, SendBox.Items.Cast<object>());
            Ui.Click(Monitor, "mnuClearSendHistory");
            Assert.Empty(SendBox.Items);
        });
    }

    [Fact]
    public void SharedDefaultsReachANewMonitor()
    {
        Run(typeof(ccRawTextStreamViewer), (Main, Dev, First) =>
        {
            // The options set on the first monitor are expected to carry over to a second
            // visualizer of another type, together with its send history and line ending.
            Ui.Click(First, "tsbWordWrap", "tsmTimeResolution10ms", "mnuAddCarriageReturn", "mnuAutoCompleteSendMessages");
            Send(First, "kept");
            Assert.Equal("kept\n", Dev.Receive());

            var Second = Main.AddVisualizer(typeof(ccMessageStreamViewer));
            var SendBox = Second.Find<ComboBox>("cbSend");
            Assert.True(Second.Find<TextBox>("txtView").WordWrap);
            Assert.Equal(TimeResolution.HundredthsOfSeconds, Second.Viewer().TimeResolution);
            Assert.Equal(AutoCompleteMode.None, SendBox.AutoCompleteMode);
            Assert.Equal(new object[] { "kept" }, SendBox.Items.Cast<object>());
            Send(Second, "x");
            Assert.Equal("x\n", Dev.Receive());
        });
    }

    [Fact]
    public void MessageMonitorShowsMessagesAndWhatItSends()
    {
        Run(typeof(ccMessageStreamViewer), (Main, Dev, Monitor) =>
        {
            // Only the payload of the MESSAGE|DATA block is shown; the leading "noise" is not.
            Dev.Send("noise{MESSAGE|DATA|hello}\n");
            Assert.True(Ui.Pump(() => Monitor.Viewer().GetText() == "hello"));
            Send(Monitor, "hi");
            Assert.Equal("hi\r\n", Dev.Receive());
            Assert.Equal("hello\r\nhi", Monitor.Viewer().GetText());
            Copied(Monitor, "mnuCopyAllSent", "hi\r\n");
        });
    }

    [Fact]
    public void RecordTableColumnsAreAddedRenamedDeletedAndReordered()
    {
        Run(typeof(ccRecordTable), (Main, Dev, Table) =>
        {
            Ui.WhenShown<frmColumnCollectionEditor>(f =>
            {
                var List = f.Find<ListView>("lvColumns");
                void Edit(string strButton, string strHeader)
                {
                    Ui.WhenShown<frmEditColumn>(e =>
                    {
                        e.Find<TextBox>("txtHeader").Text = strHeader;
                        Ui.Click(e, "bttnOK");
                    });
                    Ui.Click(f, strButton);
                }
                // Starting from Column 0 to Column 4, this deletes Column 1 after answering Yes to
                // the confirmation box.
                List.Items[1].Selected = true;
                Ui.WhenShown<Form>(m => m.All().OfType<Button>().Single(b => b.Text.Contains("Yes")).PerformClick(), "MessageBoxForm");
                Ui.Click(f, "bttnDeleteColumn");
                // The added column has id -1 until From() sees it at index 4. Id 4 is taken, so it
                // gets 5, which is why the ids end as 0,2,3,5,4. Existing columns keep their ids
                // after the deletion: Column 2 keeps 2 at index 1.
                Edit("bttnAddColumn", "New");
                List.Items[0].Selected = true;
                Edit("bttnEditColumn", "Renamed");
                f.Find<RadioButton>("rbLogicalOrder").Checked = true;
                // In logical order, item 4 is "New", and moving it up puts it before Column 4.
                List.Items[4].Selected = true;
                Ui.Click(f, "bttnMoveUp");
                Ui.Click(f, "bttnClose");
            });
            Ui.Click(Table, "tsbEditColumns");
            var g = Grid(Table);
            Assert.Equal("Renamed,Column 2,Column 3,New,Column 4", string.Join(",", g.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));
            Assert.Equal(new[] { 0, 2, 3, 5, 4 }, g.Columns.Cast<DataGridViewColumn>().Select(c => RecordTableColumnInformation.From(c).Id));
        });
    }

    [Fact]
    public void RecordTableCopiesAndSavesItsRows()
    {
        Run(typeof(ccRecordTable), (Main, Dev, Table) =>
        {
            Dev.Send("{TABLE|ADD|a|b<}{TABLE|ADD|c}");
            Assert.True(Ui.Pump(() => Cells(Grid(Table)) == "a;c"));
            // The copy separates cells with tabs and rows with "\n", and pads each row with empty
            // cells up to all five columns.
            Copied(Table, "mnuCopyAllWithHeaders", "Column 0\tColumn 1\tColumn 2\tColumn 3\tColumn 4\na\tb<\t\t\t\nc\t\t\t\t\n");
            string strPath = Path.Combine(Ui.TempFolder(), "table.html");
            WhenSaveAs(strPath, 2);
            Ui.Click(Table, "mnuSaveAllNoHeaders");
            // File type index 2 writes HTML, where "<" in a cell is escaped as "&lt;".
            Assert.Contains("<tr><td>a</td><td>b&lt;</td><td></td><td></td><td></td></tr>", File.ReadAllText(strPath));
        });
    }

    [Fact]
    public void RecordTableRowsMoveUpAndDownAndSelectedAreDeleted()
    {
        Run(typeof(ccRecordTable), (Main, Dev, Table) =>
        {
            var g = Grid(Table);
            Dev.Send("{TABLE|ADD|a}{TABLE|ADD|b}{TABLE|ADD|c}");
            Assert.True(Ui.Pump(() => Cells(g) == "a;b;c"));
            // The selection follows row c as it moves, so the later delete removes c.
            g.Rows[2].Selected = true;
            Ui.Click(Table, "tsbMoveUp");
            Assert.Equal("a;c;b", Cells(g));
            Ui.Click(Table, "tsbMoveDown");
            Assert.Equal("a;b;c", Cells(g));
            Ui.Click(Table, "tsbDeleteSelected");
            Assert.Equal("a;b", Cells(g));
        });
    }

    [Fact]
    public void StreamViewerContinuesLinesUntilNewLineOrAnotherDirection()
    {
        var View = new StreamViewer();
        View.AppendText("ab", DataDirection.Received);
        View.AppendText("c\r\nd", DataDirection.Received);
        View.AppendText("x", DataDirection.Sent);
        // A change of direction starts a new line in both directions, so "x" and "e" each begin
        // their own line. "\n\n" leaves an empty line and an open line that "f" continues.
        View.AppendText("e\n\n", DataDirection.Received);
        View.AppendText("f", DataDirection.Received);
        // AppendLine starts on a new line even though "f" left the current line open.
        View.AppendLine("g", DataDirection.Received);
        Assert.Equal("abc\r\nd\r\nx\r\ne\r\n\r\nf\r\ng", View.GetText());
    }

    [Theory]
    [InlineData(TimeResolution.Minutes, @"\d\d:\d\d")]
    [InlineData(TimeResolution.Seconds, @"\d\d:\d\d:\d\d")]
    [InlineData(TimeResolution.TenthsOfSeconds, @"\d\d:\d\d:\d\d\.\d")]
    [InlineData(TimeResolution.HundredthsOfSeconds, @"\d\d:\d\d:\d\d\.\d\d")]
    [InlineData(TimeResolution.ThousandthsOfSeconds, @"\d\d:\d\d:\d\d\.\d{3}")]
    public void StreamViewerPrefixesTheTimeAtItsResolution(TimeResolution Resolution, string strPrefix)
    {
        // Each resolution adds the matching time prefix: minutes give HH:mm, and each finer step
        // adds one more field or digit, up to three fraction digits.
        var View = new StreamViewer { ShowLineTime = true, TimeResolution = Resolution };
        View.AppendLine("t", DataDirection.Received);
        Assert.Matches("^" + strPrefix + " t$", View.GetText());
    }

    [Fact]
    public void TableRendererWritesVisibleColumnsInDisplayOrderAndQuotesCsv()
    {
        var g = new DataGridView();
        foreach (string strHeader in new[] { "A", "B", "C" })
            g.Columns.Add(strHeader, strHeader);
        // Column A is hidden and C is moved to display position 0, so output columns run C, B.
        g.Columns[0].Visible = false;
        g.Columns[2].DisplayIndex = 0;
        g.Rows.Add("1", "x,y", "q\"z");
        g.Rows.Add("2", "p", "r");
        g.Rows[1].Selected = true;
        var Renderer = new TableRenderer("t", g) { IncludeHeader = true };
        Renderer.SetFormat(DataTableReportSettings.EFormat.CSV);
        string strPath = Path.Combine(Ui.TempFolder(), "t.csv");
        Renderer.RenderToFile(strPath);
        // CSV fields holding a comma or quote are quoted, and inner quotes are doubled: q"z
        // becomes "q""z". Rows end with "\n".
        Assert.Equal("C,B\n\"q\"\"z\",\"x,y\"\nr,p\n", File.ReadAllText(strPath));
        // With SelectionOnly set, only the selected second row is written under the header.
        Renderer.SelectionOnly = true;
        Renderer.RenderToFile(strPath);
        Assert.Equal("C,B\nr,p\n", File.ReadAllText(strPath));
    }
}
