using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using InterfacePanelCore;
using Xunit;
using ZENVAREL.Components;
using ZENVAREL.Controls;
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
        private static readonly string s_strPolicyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZENVAREL.policy.xml");

        private static ToolStripItem Find(ToolStripItemCollection Items, string strName) => Items.Cast<ToolStripItem>()
            .Select(x => x.Name == strName ? x : (x as ToolStripDropDownItem)?.DropDownItems is ToolStripItemCollection Sub ? Find(Sub, strName) : null).FirstOrDefault(x => x != null);

        private static ToolStripItem Menu(frmMain Main, string strName) => Find(Main.MainMenuStrip.Items, strName);

        private static string Status(frmMain Main, string strLabel = "lblStatus") => ((StatusStrip)Main.Controls.Find("ssMain", true)[0]).Items[strLabel].Text;

        private static ToolStripItem Tool(Control Parent, string strName) => Parent.Controls.OfType<ToolStrip>().Select(x => Find(x.Items, strName))
            .Concat(Parent.Controls.Cast<Control>().Select(x => Tool(x, strName))).FirstOrDefault(x => x != null);

        private static void Pick(ToolStripItem DropDown, string strText) => ((ToolStripDropDownItem)DropDown).DropDownItems.Cast<ToolStripItem>().Single(x => x.Text == strText).PerformClick();

        private static StreamViewer Viewer(Control Visualizer) => (StreamViewer)Visualizer.Controls.Find("txtData", true)[0];

        private static void Policies(string strFile, string strPolicies) => File.WriteAllText(strFile, "<policies>" + strPolicies + "</policies>");

        private static ReportManager Reports => (ReportManager)AppServices.GetService<IReportingManager>();

        // Runs the action with a fake xdg-open (or none) on PATH: what it was asked to open.
        private static string Opened(Action fnAct, bool bInstalled = true)
        {
            string strFolder = Ui.TempFolder(), strOut = strFolder + "/url", strPath = Environment.GetEnvironmentVariable("PATH");
            if (bInstalled)
            {
                File.WriteAllText(strFolder + "/xdg-open", $"#!/bin/sh\necho \"$1\" > {strOut}.tmp && mv {strOut}.tmp {strOut}\n");
                Process.Start("chmod", "+x " + strFolder + "/xdg-open").WaitForExit();
            }
            Environment.SetEnvironmentVariable("PATH", bInstalled ? strFolder + ":" + strPath : strFolder);
            try
            {
                fnAct();
                return Ui.Pump(() => File.Exists(strOut), 1500) ? File.ReadAllText(strOut).Trim() : null;
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", strPath);
            }
        }

        [Fact]
        public void SavedProjectOpensFromTheCommandLineAndNewClearsIt()
        {
            string strProject = Path.Combine(Ui.TempFolder(), "p.zvp");
            using (var Main = Ui.StartProgram())
            {
                Main.AddVisualizer(typeof(ccRawTextStreamViewer)).ContentName = "Mine";
                Main.AddVisualizer(typeof(ccRecordTable));
                Main.SaveProject(strProject);
                Main.Close();
            }
            using (var Main = Ui.StartProgram(strProject))
            {
                Assert.Equal(new[] { typeof(ccRawTextStreamViewer), typeof(ccRecordTable) }, Main.Visualizers.Select(x => x.GetType()));
                Assert.Equal(new[] { "Mine", "Record Table" }, Main.Visualizers.Select(x => x.Parent.Text));
                Menu(Main, "mnuNew").PerformClick();
                Assert.Empty(Main.Visualizers);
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
                Manager.ScheduledReportsEnabled = true;
                Menu(Main, "mnuExit").PerformClick();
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
                Menu(Main, "cbPort").Text = "/nonexistent/port";
                Menu(Main, "mnuConnect").PerformClick();
                Assert.Contains("/nonexistent/port", Status(Main));
                Menu(Main, "cbPort").Text = Dev.Port;
                Menu(Main, "cbBaud").Text = "19200";
                Menu(Main, "mnuConnect").PerformClick();
                Assert.Equal("Connected to " + Dev.Port + " at 19200", Status(Main, "lblConnection"));
                Menu(Main, "mnuDisconnect").PerformClick();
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
                var Add = (ToolStripMenuItem)Menu(Main, "mnuAddVisualizer");
                var astrNames = Add.DropDownItems.Cast<ToolStripItem>().Select(x => x.Text).ToList();
                astrNames.ForEach(x => Pick(Add, x));
                Pick(Add, "Record Table");
                Assert.Equal(astrNames.OrderBy(x => x), Main.Visualizers.Select(x => x.Parent.Text).OrderBy(x => x));

                var Table = Main.Visualizers.OfType<ccRecordTable>().Single();
                Assert.Contains(Table, Reports.Providers);
                Menu(Main, "mnuCloseVisualizer").PerformClick();
                Assert.Null(Table.Site);
                Assert.DoesNotContain(Table, Reports.Providers);

                Main.Source.Open(Dev.Port, 9600);
                var Monitor = Main.Visualizers.OfType<ccRawTextStreamViewer>().Single();
                Pick(Add, "Monitor");
                var Closed = Viewer(Main.Visualizers.Last());
                Menu(Main, "mnuCloseVisualizer").PerformClick();
                Dev.Send("after\n");
                Assert.True(Ui.Pump(() => Viewer(Monitor).GetText().Contains("after")));
                Assert.DoesNotContain("after", Closed.GetText());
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
                Menu(Main, "mnuGenerateReport").PerformClick();
                Assert.True(File.Exists(Path.Combine(strFolder, "Record table 1.html")));

                var Scheduled = (ToolStripMenuItem)Menu(Main, "mnuScheduledReports");
                Scheduled.PerformClick();
                Assert.True(Scheduled.Checked && Reports.ScheduledReportsEnabled);
                Main.SaveProject(strProject);
                Menu(Main, "mnuNew").PerformClick();
                Assert.False(Scheduled.Checked || Reports.ScheduledReportsEnabled);
                Main.OpenProject(strProject);
                Assert.True(Scheduled.Checked && Reports.ScheduledReportsEnabled);
                Main.Close();
            }
        }

        [Fact]
        public void PolicyFileHidesWhatItsPoliciesName()
        {
            string strProject = Path.Combine(Ui.TempFolder(), "p.zvp");
            File.WriteAllText(strProject, "<zenvarel-project><visualizers><visualizer id=\"RecordsTable\"><instance-id>rt1</instance-id></visualizer></visualizers></zenvarel-project>");
            Policies(s_strPolicyFile, "<TextStreamPolicyData><HideSendControls>true</HideSendControls><HideClearButton>true</HideClearButton></TextStreamPolicyData>"
                + "<RecordTablePolicyData><HideEditColumnsButton>true</HideEditColumnsButton></RecordTablePolicyData>"
                + "<RecordTablePolicyData instance-id=\"rt1\"><HideCopyDataButton>true</HideCopyDataButton></RecordTablePolicyData>"
                + "<ReportingConfigurationPolicy><HideReportingDestinationConfigurationPage>true</HideReportingDestinationConfigurationPage></ReportingConfigurationPolicy>");
            try
            {
                using (var Main = Ui.StartProgram())
                {
                    foreach (Type Monitor in new[] { typeof(ccRawTextStreamViewer), typeof(ccMessageStreamViewer) })
                    {
                        var Visualizer = Main.AddVisualizer(Monitor);
                        Application.DoEvents();
                        Assert.False(Visualizer.Controls.Find("tlpSend", true)[0].Visible);
                        Assert.False(Tool(Visualizer, "tsbClear").Available);
                        Assert.True(Tool(Visualizer, "tsbCopy").Available);
                    }
                    var Table = Main.AddVisualizer(typeof(ccRecordTable));
                    Assert.False(Tool(Table, "tsbEditColumns").Available);
                    Assert.True(Tool(Table, "tsbCopy").Available);
                    Main.OpenProject(strProject);
                    Assert.False(Tool(Main.Visualizers.Single(), "tsbCopy").Available);

                    string[] astrPages = null;
                    Ui.WhenShown<frmReporting>(f =>
                    {
                        astrPages = ((TabControl)f.Controls.Find("tcContent", true)[0]).TabPages.Cast<TabPage>().Select(x => x.Name).ToArray();
                        f.Close();
                    });
                    Menu(Main, "mnuConfigureReporting").PerformClick();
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
            Assert.True(Manager.TryGetPolicy(out RecordTablePolicyData Table, "a"));
            Assert.True(Table.HideSaveDataButton && !Table.HideCopyDataButton);
            Assert.True(Manager.TryGetPolicy(out Table, "b"));
            Assert.True(Table.HideCopyDataButton && !Table.HideSaveDataButton);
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
                Assert.Equal("https://www.product.example/documentation/monitoring-data/", Opened(() => Tool(Monitor, "tsbHelp").PerformClick()));
                Assert.Null(Opened(() => Tool(Monitor, "tsbHelp").PerformClick(), false));
                Assert.NotEmpty(Status(Main));
                Main.Close();
            }
        }

        [Fact]
        public void DocProviderHasNoHelpWithoutAnAddress()
        {
            var F = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            object Config = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", F).GetValue(null);
            var Setting = ((Configuration)Config.GetType().GetProperty("Configuration", F).GetValue(Config)).AppSettings.Settings["DocumentationAddress"];
            string strAddress = Setting.Value;
            try
            {
                Assert.Equal(new Uri(strAddress + "reporting/#configurereporting"), new DocProvider().GetUri("Reporting", "ConfigureReporting"));
                Setting.Value = "";
                Assert.Null(new DocProvider().GetUri("Reporting", "ConfigureReporting"));
                Assert.Null(Opened(() => new DocProvider().ShowHelp("Reporting", "ConfigureReporting", null)));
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
                var Witness = Main.AddVisualizer(typeof(ccRawTextStreamViewer));
                var Monitor = Main.AddVisualizer(typeof(ccRawTextStreamViewer));
                var Send = Monitor.Controls.Find("sbtnSend", true)[0];
                Main.Source.Open(Dev.Port, 9600);
                Pick(Tool(Monitor, "tsbSources"), "None");
                Assert.False(Send.Enabled);
                Dev.Send("a\n");
                Assert.True(Ui.Pump(() => Viewer(Witness).GetText().Contains("a")));
                Pick(Tool(Monitor, "tsbSources"), "Serial port");
                Assert.True(Send.Enabled);
                Dev.Send("b\n");
                Assert.True(Ui.Pump(() => Viewer(Monitor).GetText().Contains("b")));
                Assert.DoesNotContain("a", Viewer(Monitor).GetText());
                Main.Close();
            }
        }

        [Fact]
        public void WarningsAndErrorsOfAVisualizerReachTheStatusBar()
        {
            string strFile = Path.Combine(Ui.TempFolder(), "file");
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
            Assert.Equal(DataGridViewAutoSizeColumnsMode.Fill, xn.ValueOrDefault("e", DataGridViewAutoSizeColumnsMode.None));
            Assert.True(xn.ValueOrDefault("b", false));
            Assert.Equal(42, xn.ValueOrDefault("n", 0));
            Assert.Equal(7, xn.ValueOrDefault("missing", 7));
        }
    }
}
