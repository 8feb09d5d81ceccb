/*
 * Tests startup and the main form: projects opened from the command line, the File, Connection,
 * Visualizers, Reporting and Help menus, policy files, source selection and status bar messages.
 * Most tests start the program through Ui.StartProgram and read status strip items through Status.
 * Reports exposes the reporting service as ReportManager, so scheduling can be set directly. One
 * test writes the policy file the program looks for next to the test assembly and deletes it in
 * finally, so other tests start without policies. Reflection is used to edit app settings in
 * memory and to call the report timer's tick by hand.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using InterfacePanelCore;
using Xunit;
using ZENVAREL.Components;
using ZENVAREL.Documentation;
using ZENVAREL.Policies;
using ZENVAREL.Policy;
using ZENVAREL.Reporting;
using ZENVAREL.Services;
using ZENVAREL.ServicesModel.Persistence;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Tests
{
    public class StartTests
    {
        /// <summary>
        /// ZENVAREL.policy.xml in the base folder; written only by
        /// PolicyFileHidesWhatItsPoliciesName, before the program starts.
        /// </summary>
        private static readonly string s_strPolicyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENVAREL.policy.xml");

        private static string Status(frmMain Main, string strLabel = "lblStatus") => Main.Item(strLabel).Text;

        /// <summary>
        /// Wraps policy fragments in a policies root and writes them to strFile.
        /// </summary>
        private static void Policies(string strFile, string strPolicies) => File.WriteAllText(strFile, "<policies>" + strPolicies + "</policies>");

        private static ReportManager Reports => (ReportManager)AppServices.GetService<IReportingManager>();

        [Fact]
        public void SavedProjectOpensFromTheCommandLineAndNewClearsIt()
        {
            string strProject = Path.Combine(Ui.TempFolder(), "p.zvp");
            using (var Main = Ui.StartProgram())
            {
                // The visualizer's ContentName becomes its tab text; the unnamed table keeps
                // "Record Table".
                Main.AddVisualizer(typeof(ccRawTextStreamViewer)).ContentName = "Mine";
                Main.AddVisualizer(typeof(ccRecordTable));
                Main.SaveProject(strProject);
                Main.Close();
            }
            using (var Main = Ui.StartProgram(strProject))
            {
                Assert.Equal(new[] { typeof(ccRawTextStreamViewer), typeof(ccRecordTable) }, Main.Visualizers.Select(x => x.GetType()));
                Assert.Equal(new[] { "Mine", "Record Table" }, Main.Visualizers.Select(x => x.Parent.Text));
                Ui.Click(Main, "mnuNew");
                Assert.Empty(Main.Visualizers);
                // New must also drop the file path, so the next save has no file to reuse.
                Assert.Null(Main.Project.FilePath);
                Main.Close();
            }
        }

        [Fact]
        public void ExitClosesTheComponentsAndReleasesThePort()
        {
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                Main.Source.Open(Dev.Port, 9600);
                var Manager = Reports;
                // Turned on so that Exit can be seen switching scheduled reports off.
                Manager.ScheduledReportsEnabled = true;
                Ui.Click(Main, "mnuExit");
                Assert.True(Main.IsDisposed);
                Assert.False(Main.Source.IsConnected);
                Assert.False(Manager.ScheduledReportsEnabled);
            }
        }

        [Fact]
        public void ConnectionMenuConnectsToTheTypedPortAndShowsWhatFails()
        {
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                // A path that does not exist must fail, with the path named in the status text.
                Main.Item("cbPort").Text = "/nonexistent/port";
                Ui.Click(Main, "mnuConnect");
                Assert.Contains("/nonexistent/port", Status(Main));
                Main.Item("cbPort").Text = Dev.Port;
                Main.Item("cbBaud").Text = "19200";
                Ui.Click(Main, "mnuConnect");
                // The typed baud rate appears in the connection label.
                Assert.Equal("Connected to " + Dev.Port + " at 19200", Status(Main, "lblConnection"));
                Ui.Click(Main, "mnuDisconnect");
                Assert.Equal("Not connected", Status(Main, "lblConnection"));
                Main.Close();
            }
        }

        [Fact]
        public void VisualizersMenuAddsEachOnceAndClosingUnsitesTheCurrent()
        {
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Add = Main.Find<ToolStripMenuItem>("mnuAddVisualizer");
                var astrNames = Add.DropDownItems.Cast<ToolStripItem>().Select(x => x.Text).ToList();
                // Every menu entry is picked once, then Record Table again; the sorted titles must
                // equal the menu names, so the repeat adds no second table.
                astrNames.ForEach(x => Ui.Pick(Add, x));
                Ui.Pick(Add, "Record Table");
                Assert.Equal(astrNames.OrderBy(x => x), Main.Visualizers.Select(x => x.Parent.Text).OrderBy(x => x));

                var Table = Main.Visualizers.OfType<ccRecordTable>().Single();
                Assert.Contains(Table, Reports.Providers);
                // Closing unsites the table and takes it out of the report providers.
                Ui.Click(Main, "mnuCloseVisualizer");
                Assert.Null(Table.Site);
                Assert.DoesNotContain(Table, Reports.Providers);

                Main.Source.Open(Dev.Port, 9600);
                var Monitor = Main.Visualizers.OfType<ccRawTextStreamViewer>().Single();
                // A second monitor is added and closed; only the first still gets data.
                Ui.Pick(Add, "Monitor");
                var Closed = Main.Visualizers.Last().Viewer();
                Ui.Click(Main, "mnuCloseVisualizer");
                Dev.Send("after\n");
                Assert.True(Ui.Pump(() => Monitor.Viewer().GetText().Contains("after")));
                Assert.DoesNotContain("after", Closed.GetText());
                Main.Close();
            }
        }

        [Fact]
        public void ClosingTheVisualizerThatHoldsTheFocusKeepsTheProgramRunning()
        {
            using (var Main = Ui.StartProgram())
            {
                var Monitor = Main.AddVisualizer(typeof(ccRawTextStreamViewer));
                // Pending messages are run before Focus, whose result is asserted, so the closed
                // visualizer really held the focus.
                Application.DoEvents();
                Assert.True(Monitor.Find<Control>("txtView").Focus());
                Ui.Click(Main, "mnuCloseVisualizer");
                Assert.Empty(Main.Visualizers);
                Main.Close();
            }
        }

        [Fact]
        public void ReportingMenuGeneratesAndKeepsScheduledReportsInStep()
        {
            string strFolder = Ui.TempFolder(), strProject = Path.Combine(strFolder, "p.zvp");
            using (var Main = Ui.StartProgram())
            {
                Main.AddVisualizer(typeof(ccRecordTable));
                Reports.ReportToFolderSettings.Destination = new ParameterizedPath(ParameterizedPath.SpecialFolder.Absolute, strFolder, "");
                Ui.Click(Main, "mnuGenerateReport");
                // The first report is "Record table 1.html"; the '*' in the title marks the
                // project as changed, because the next sequence number must be saved.
                Assert.True(File.Exists(Path.Combine(strFolder, "Record table 1.html")));
                Assert.Equal("ZENVAREL - Untitled*", Main.Text); // the next sequence number is to be saved

                var Scheduled = Main.Find<ToolStripMenuItem>("mnuScheduledReports");
                Scheduled.PerformClick();
                Assert.True(Scheduled.Checked && Reports.ScheduledReportsEnabled);
                Main.SaveProject(strProject);
                Ui.Click(Main, "mnuNew");
                // New turns scheduled reports off in both the menu and the manager; opening the
                // project turns them back on.
                Assert.False(Scheduled.Checked || Reports.ScheduledReportsEnabled);
                Main.OpenProject(strProject);
                Assert.True(Scheduled.Checked && Reports.ScheduledReportsEnabled);
                Main.Close();
            }
        }

        [Fact]
        public void ReportToAnEmptyFolderShowsTheErrorAndTheProgramGoesOn()
        {
            using (var Main = Ui.StartProgram())
            {
                // An absolute path with an empty folder makes generation fail, and the error must
                // land in the status bar.
                Reports.ReportToFolderSettings.Destination = new ParameterizedPath(ParameterizedPath.SpecialFolder.Absolute, "", "");
                Ui.Click(Main, "mnuGenerateReport");
                Assert.NotEmpty(Status(Main));

                // a scheduled report that fails, on the timer's tick (called here: the DispatcherTimer doesn't tick under Mono)
                Main.AddVisualizer(typeof(ccRecordTable));
                // A zero schedule with reports enabled; the status is cleared first, so any text
                // after the tick comes from the failed report.
                Reports.ReportToFolderSettings.Schedule = TimeSpan.Zero;
                Reports.ScheduledReportsEnabled = true;
                Main.Item("lblStatus").Text = "";
                typeof(ReportManager).GetMethod("tmrGenerateReports_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Reports, new object[] { null, EventArgs.Empty });
                Assert.True(Ui.Pump(() => Status(Main) != ""));
                Main.Close();
            }
        }

        [Fact]
        public void PolicyFileHidesWhatItsPoliciesName()
        {
            string strProject = Path.Combine(Ui.TempFolder(), "p.zvp");
            // One RecordsTable with instance id rt1, to check the policy meant for that instance.
            File.WriteAllText(strProject, "<zenvarel-project><visualizers><visualizer id=\"RecordsTable\"><instance-id>rt1</instance-id></visualizer></visualizers></zenvarel-project>");
            // Text monitors hide send and clear, all record tables hide Edit Columns, rt1 also
            // hides Copy, reporting hides its destination page, and serial visualizers hide the
            // source selector.
            Policies(s_strPolicyFile, "<TextStreamPolicyData><HideSendControls>true</HideSendControls><HideClearButton>true</HideClearButton></TextStreamPolicyData>"
                + "<RecordTablePolicyData><HideEditColumnsButton>true</HideEditColumnsButton></RecordTablePolicyData>"
                + "<RecordTablePolicyData instance-id=\"rt1\"><HideCopyDataButton>true</HideCopyDataButton></RecordTablePolicyData>"
                + "<ReportingConfigurationPolicy><HideReportingDestinationConfigurationPage>true</HideReportingDestinationConfigurationPage></ReportingConfigurationPolicy>"
                + "<SerialVisualizerPolicyData><HideSourceSelector>true</HideSourceSelector></SerialVisualizerPolicyData>");
            try
            {
                using (var Main = Ui.StartProgram())
                {
                    foreach (Type Monitor in new[] { typeof(ccRawTextStreamViewer), typeof(ccMessageStreamViewer) })
                    {
                        var Visualizer = Main.AddVisualizer(Monitor);
                        Application.DoEvents();
                        Assert.False(Visualizer.Find<Control>("tlpSend").Visible);
                        Assert.False(Visualizer.Item("tsbClear").Available);
                        Assert.True(Visualizer.Item("tsbCopy").Available);
                        Assert.False(Visualizer.Item("tsbSources").Available);
                        // a policy only hides: the Monitor keeps its channel selector hidden
                        Assert.Equal(Monitor == typeof(ccMessageStreamViewer), Visualizer.Item("ccChannelSelector").Available);
                    }
                    var Table = Main.AddVisualizer(typeof(ccRecordTable));
                    Assert.False(Table.Item("tsbEditColumns").Available);
                    // A table added from the menu has no instance id rt1, so only the general
                    // record table policy applies and Copy stays.
                    Assert.True(Table.Item("tsbCopy").Available);
                    Main.OpenProject(strProject);
                    // The table from the project is rt1, so its instance policy hides Copy.
                    Assert.False(Main.Visualizers.Single().Item("tsbCopy").Available);

                    string[] astrPages = null;
                    Ui.WhenShown<frmReporting>(f =>
                    {
                        astrPages = f.Find<TabControl>("tcContent").TabPages.Cast<TabPage>().Select(x => x.Name).ToArray();
                        f.Close();
                    });
                    Ui.Click(Main, "mnuConfigureReporting");
                    // With the destination page hidden, only the content tab remains.
                    Assert.Equal(new[] { "tpContent" }, astrPages);
                    Main.Close();
                }
            }
            finally
            {
                File.Delete(s_strPolicyFile);
            }
        }

        [Fact]
        public void PolicyManagerPrefersTheInstancePolicy()
        {
            string strFile = Path.Combine(Ui.TempFolder(), "policy.xml");
            Policies(strFile, "<RecordTablePolicyData><HideCopyDataButton>true</HideCopyDataButton></RecordTablePolicyData>"
                + "<RecordTablePolicyData instance-id=\"a\"><HideSaveDataButton>true</HideSaveDataButton></RecordTablePolicyData>"
                + "<TextStreamPolicyData instance-id=\"a\"><HideClearButton>true</HideClearButton></TextStreamPolicyData>");
            IPolicyManager Manager = new PolicyManager(strFile);
            // Instance a gets only its own policy: Save is hidden and Copy is not, so the general
            // policy is not merged in.
            Assert.True(Manager.TryGetPolicy(out RecordTablePolicyData Table, "a"));
            Assert.True(Table.HideSaveDataButton && !Table.HideCopyDataButton);
            // Instance b has no policy of its own and falls back to the general one.
            Assert.True(Manager.TryGetPolicy(out Table, "b"));
            Assert.True(Table.HideCopyDataButton && !Table.HideSaveDataButton);
            // Text stream has only an instance policy for a, so b and the call with no id get
            // none; a missing file gives no policy at all.
            Assert.False(Manager.TryGetPolicy(out TextStreamPolicyData _, "b"));
            Assert.False(Manager.TryGetPolicy(out TextStreamPolicyData _));
            Assert.False(new PolicyManager(strFile + ".missing").TryGetPolicy(out Table));
        }

        [Fact]
        public void HelpOpensTheVisualizerDocumentation()
        {
            using (var Main = Ui.StartProgram())
            {
                var Monitor = Main.AddVisualizer(typeof(ccRawTextStreamViewer));
                // Opened gives the address the action opened; the first Help click opens the
                // monitor's documentation page.
                Assert.Equal("https://www.product.example/documentation/monitoring-data/", Ui.Opened(() => Ui.Click(Monitor, "tsbHelp")));
                // Called with false as the second argument, the click opens nothing and leaves a
                // message in the status bar.
                Assert.Null(Ui.Opened(() => Ui.Click(Monitor, "tsbHelp"), false));
                Assert.NotEmpty(Status(Main));
                Main.Close();
            }
        }

        [Fact]
        public void DocProviderHasNoHelpWithoutAnAddress()
        {
            var F = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            // Reaches the loaded app configuration through private members so DocumentationAddress
            // can be changed in memory; finally puts the value back.
            object Config = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", F).GetValue(null);
            var Setting = ((Configuration)Config.GetType().GetProperty("Configuration", F).GetValue(Config)).AppSettings.Settings["DocumentationAddress"];
            string strAddress = Setting.Value;
            try
            {
                // The URI is the address plus "reporting/#configurereporting": both names
                // lowercased, the second as the fragment.
                Assert.Equal(new Uri(strAddress + "reporting/#configurereporting"), new DocProvider().GetUri("Reporting", "ConfigureReporting"));
                Setting.Value = "";
                // With an empty address, no URI is built and ShowHelp opens nothing.
                Assert.Null(new DocProvider().GetUri("Reporting", "ConfigureReporting"));
                Assert.Null(Ui.Opened(() => new DocProvider().ShowHelp("Reporting", "ConfigureReporting", null)));
            }
            finally
            {
                Setting.Value = strAddress;
            }
        }

        [Fact]
        public void SourceSelectorDetachesAndAttachesTheVisualizer()
        {
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                // Witness stays attached throughout, proving data did arrive while Monitor was
                // detached.
                var Witness = Main.AddVisualizer(typeof(ccRawTextStreamViewer));
                var Monitor = Main.AddVisualizer(typeof(ccRawTextStreamViewer));
                var Send = Monitor.Find<Control>("sbtnSend");
                Main.Source.Open(Dev.Port, 9600);
                // "None" detaches Monitor: Send turns off, and "a" reaches only Witness. "Serial
                // port" attaches it again, and "b" arrives with Send turned on.
                Ui.Pick(Monitor.Item("tsbSources"), "None");
                Assert.False(Send.Enabled);
                Dev.Send("a\n");
                Assert.True(Ui.Pump(() => Witness.Viewer().GetText().Contains("a")));
                Ui.Pick(Monitor.Item("tsbSources"), "Serial port");
                Assert.True(Send.Enabled);
                Dev.Send("b\n");
                Assert.True(Ui.Pump(() => Monitor.Viewer().GetText().Contains("b")));
                Assert.DoesNotContain("a", Monitor.Viewer().GetText());
                Main.Close();
            }
        }

        [Fact]
        public void WarningsAndErrorsOfAVisualizerReachTheStatusBar()
        {
            string strFile = Path.Combine(Ui.TempFolder(), "file");
            // A plain file, so a log path under it as if it were a folder cannot be created.
            File.WriteAllText(strFile, "");
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Writer = Main.AddVisualizer(typeof(ccFileWriter));
                Main.Source.Open(Dev.Port, 9600);
                Dev.Send("{LOG|START}");
                Assert.True(Ui.Pump(() => Status(Main).Contains("Allow commands to control logging")));
                var xdState = new XmlDocument();
                xdState.LoadXml($"<v><file-path><path>{strFile}/sub/log.txt</path></file-path><allow-command-control>true</allow-command-control></v>");
                // LoadState applies the path and the command permission without the dialog, so the
                // second START gets past the permission check and fails on the path instead.
                Writer.LoadState(xdState.DocumentElement);
                Dev.Send("{LOG|START}");
                Assert.True(Ui.Pump(() => Status(Main).Length > 0 && !Status(Main).Contains("Allow commands")));
                Main.Close();
            }
        }

        [Fact]
        public void ValueOrDefaultReadsEnumsBoolsAndInts()
        {
            var xdState = new XmlDocument();
            xdState.LoadXml("<s><e>Fill</e><b>true</b><n>42</n></s>");
            XmlNode xn = xdState.DocumentElement;
            // ValueOrDefault parses by the default's type (enum, bool, int), and a missing element
            // gives back the default, here 7.
            Assert.Equal(DataGridViewAutoSizeColumnsMode.Fill, xn.ValueOrDefault("e", DataGridViewAutoSizeColumnsMode.None));
            Assert.True(xn.ValueOrDefault("b", false));
            Assert.Equal(42, xn.ValueOrDefault("n", 0));
            Assert.Equal(7, xn.ValueOrDefault("missing", 7));
        }
    }
}
