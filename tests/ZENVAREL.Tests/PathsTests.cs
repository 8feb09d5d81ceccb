/*
 * Checks how file destinations are chosen, resolved and saved. It covers the base folder dialog
 * used by two file-logging visualizers, the reporting dialog that sets the report manager's
 * destination and schedule, a generated report written into numbered folders, older saved log
 * paths, and the [date], [time] and [Seq] tags. A ParameterizedPath holds a base folder, a folder
 * pattern, a file name pattern and the next sequence number. FileNameTemplateProcessor resolves
 * these against a project folder and a fixed moment. The last tests cover
 * ReportToFolderConfiguration's two XML forms, its due-time check, and how the schedule control
 * keeps a period in its units.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZENVAREL.Controls;
using ZENVAREL.Reporting;
using ZENVAREL.Services;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;
using Base = ZENVAREL.Storage.ParameterizedPath.SpecialFolder;

namespace ZENVAREL.Tests
{
    public class PathsTests
    {
        /// <summary>
        /// Parses a fragment and returns its root element, the form that LoadState takes.
        /// </summary>
        private static XmlNode Xml(string strXml)
        {
            var Doc = new XmlDocument();
            Doc.LoadXml(strXml);
            return Doc.DocumentElement;
        }

        [Theory]
        [InlineData(typeof(ccLogToFile))]
        [InlineData(typeof(ccFileWriter))]
        public void LogPathDialogSetsTheFileLoggingWritesTo(Type VisualizerType)
        {
            string strFolder = Ui.TempFolder();
            using (var Main = Ui.StartProgram())
            {
                var Log = Main.AddVisualizer(VisualizerType);
                Ui.WhenShown<frmEditBaseFolder>(dlg =>
                {
                    // The combo box items follow the SpecialFolder enum order, so the enum value
                    // serves as the index.
                    dlg.Find<ComboBox>("cbBaseFolder").SelectedIndex = (int)Base.Absolute;
                    // [date] in the folder pattern resolves to the current day as yyyy-MM-dd, the
                    // subfolder the assertion looks for.
                    dlg.Find<ccFilePattern>("cfpFolder").FileNamePattern = Path.Combine(strFolder, "[date]");
                    dlg.Find<ccFilePattern>("cfpFileName").FileNamePattern = "log.txt";
                    Ui.Click(dlg, "bttnOK");
                });
                Ui.Click(Log, "bttnConfigureLogPath");
                Ui.Click(Log, "tsbEnableLog");
                Assert.True(File.Exists(Path.Combine(strFolder, DateTime.Now.ToString("yyyy-MM-dd"), "log.txt")));
                Main.Close();
            }
        }

        [Fact]
        public void ReportingDestinationPageSetsTheReportManagersSettings()
        {
            using (var Main = Ui.StartProgram())
            {
                Ui.WhenShown<frmReporting>(dlg =>
                {
                    // The dialog closes with Cancel, yet the assertions below expect every value
                    // set here, so the page's edits take effect without OK.
                    dlg.Find<ComboBox>("cbBaseFolder").SelectedIndex = (int)Base.ProjectFolder;
                    dlg.Find<ccFilePattern>("cfpFolder").FileNamePattern = "R [Seq]";
                    // Unit index 0 with period 5 must read back as five minutes.
                    dlg.Find<ComboBox>("cbUnits").SelectedIndex = 0;
                    dlg.Find<NumericUpDown>("nudPeriod").Value = 5;
                    dlg.Find<CheckBox>("chkEnable").Checked = false;
                    dlg.Find<CheckBox>("chkEnableAudibleFeedback").Checked = false;
                    Ui.Click(dlg, "bttnCancel");
                });
                Ui.Click(Main, "mnuConfigureReporting");
                // The report manager is a shared application service, read after the dialog has
                // closed.
                var Manager = AppServices.GetService<IReportingManager>();
                var Settings = Manager.ReportToFolderSettings;
                Assert.Equal((Base.ProjectFolder, "R [Seq]", TimeSpan.FromMinutes(5), false, false),
                    (Settings.Destination.BaseFolder, Settings.Destination.FolderPattern, Settings.Schedule, Settings.Enable, Manager.EnableAudibleFeedback));
                Main.Close();
            }
        }

        [Fact]
        public void ReportNowWritesTheTableInItsFormatAndTheLogIntoTheNextNumberedFolder()
        {
            string strProjectFolder = Ui.TempFolder();
            string strLogFolder = Ui.TempFolder();
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Log = Main.AddVisualizer(typeof(ccLogToFile));
                // The log writes to an absolute folder of its own outside the project folder; the
                // report is still expected to copy the log into the report folder.
                Log.LoadState(Xml($"<v><parameterized-file-path><base-folder>Absolute</base-folder><folder-pattern>{strLogFolder}</folder-pattern><filename-pattern>log.txt</filename-pattern></parameterized-file-path></v>"));
                var Table = Main.AddVisualizer(typeof(ccRecordTable));
                // Saving gives the project a folder, which the ProjectFolder base resolves
                // against.
                Main.SaveProject(Path.Combine(strProjectFolder, "p.zvp"));
                Main.Source.Open(Dev.Port, 9600);
                Ui.Click(Log, "tsbEnableLog");
                Dev.Send("{TABLE|ADD|a1|b1}\n");
                var Grid = Table.Find<DataGridView>("dgvRecords");
                // Waits until the table shows the row, so the report has data and the log holds
                // the message.
                Assert.True(Ui.Pump(() => Grid.Rows.Cast<DataGridViewRow>().Any(x => "a1".Equals(x.Cells[0].Value))));

                Ui.WhenShown<frmReporting>(dlg =>
                {
                    // Selecting Record Table shows that visualizer's report properties, where its
                    // file pattern 't [Seq]' and CSV format are set.
                    dlg.Find<ListView>("lvVisualizers").Items.Cast<ListViewItem>().Single(x => x.Text == "Record Table").Selected = true;
                    dlg.Find<ccFilePattern>("ccFilePattern").FileNamePattern = "t [Seq]";
                    dlg.Find<RadioButton>("rbFmtCSV").Checked = true;
                    Ui.Click(dlg, "bttnCancel");
                });
                Ui.Click(Main, "mnuConfigureReporting");
                var Manager = AppServices.GetService<IReportingManager>();
                Manager.EnableAudibleFeedback = false;
                // Set directly on the manager: reports go under the project folder into 'R [Seq]',
                // with an empty file name pattern.
                Manager.ReportToFolderSettings.Destination = new ParameterizedPath(Base.ProjectFolder, "R [Seq]", String.Empty);
                // Two clicks generate two reports, each using the next sequence number: the first
                // writes 'R 1' with 't 1.csv' and the log, the second writes 'R 2' with 't 2.csv'.
                Ui.Click(Main, "mnuGenerateReport", "mnuGenerateReport");

                // The CSV holds the row's cells joined by commas, and the log copy holds the raw
                // message.
                Assert.Contains("a1,b1", File.ReadAllText(Path.Combine(strProjectFolder, "R 1", "t 1.csv")));
                Assert.Contains("{TABLE|ADD|a1|b1}", File.ReadAllText(Path.Combine(strProjectFolder, "R 1", "log.txt")));
                Assert.True(File.Exists(Path.Combine(strProjectFolder, "R 2", "t 2.csv")));
                Main.Close();
            }
        }

        [Theory]
        [InlineData("true", @"logs\a.txt", Base.MyDocuments, "logs")]
        [InlineData("false", "/x/logs/a.txt", Base.Absolute, "/x/logs")]
        public void OlderSavedLogPathIsReadRelativeToMyDocumentsOrAbsolute(string strRelative, string strPath, Base Expected, string strFolder)
        {
            using (var Main = Ui.StartProgram())
            {
                var Log = Main.AddVisualizer(typeof(ccLogToFile));
                // The older file-path form keeps a relative flag and one full path: for example,
                // true with logs\a.txt gives base MyDocuments, folder 'logs' and file 'a.txt',
                // while false keeps the folder absolute.
                Log.LoadState(Xml($"<v><file-path><relative>{strRelative}</relative><path>{strPath}</path></file-path></v>"));
                ParameterizedPath Loaded = null;
                Ui.WhenShown<frmEditBaseFolder>(dlg =>
                {
                    // The dialog is opened only to read the path it was given, then closed.
                    Loaded = dlg.Path;
                    dlg.Close();
                });
                Ui.Click(Log, "bttnConfigureLogPath");
                Assert.Equal((Expected, strFolder, "a.txt"), (Loaded.BaseFolder, Loaded.FolderPattern, Loaded.FilenamePattern));
                Main.Close();
            }
        }

        [Theory]
        [InlineData("[date]", "2024-03-05")]
        [InlineData("[time]", "13-04-09")]
        [InlineData("r[Seq]", "r7")]
        [InlineData("[date] [time] [Seq] [date]", "2024-03-05 13-04-09 7 2024-03-05")]
        public void TagsResolveInFolderAndFileNames(string strPattern, string strResolved)
        {
            // The same pattern is used for the folder and the file name, so each tag must resolve
            // in both; with NextSequentialNumber 7, 'r[Seq]' gives /r/r7/r7.txt, and a tag used
            // twice resolves each time.
            var Destination = new ParameterizedPath(Base.Absolute, "/r/" + strPattern, String.Empty) { NextSequentialNumber = 7 };
            // A fixed moment makes [date] and [time] predictable; with an Absolute base and no
            // project folder the result starts at the folder pattern itself.
            var Processor = new FileNameTemplateProcessor(Destination, null, new DateTime(2024, 3, 5, 13, 4, 9));
            Assert.Equal($"/r/{strResolved}/{strResolved}.txt", Processor.ResolvePath(strPattern + ".txt"));
        }

        [Fact]
        public void PatternMenusOfferTheSequentialNumberOnlyWhenAsked()
        {
            // GetPatterns returns groups of tags; flattened they come in this order, with [Seq]
            // only when true is passed.
            Assert.Equal(new[] { "[date]", "[time]", "[Seq]" }, ParameterizedPath.GetPatterns(true).SelectMany(x => x.Patterns).Select(x => x.Pattern));
            Assert.Equal(new[] { "[date]", "[time]" }, ParameterizedPath.GetPatterns(false).SelectMany(x => x.Patterns).Select(x => x.Pattern));
        }

        [Fact]
        public void BaseFolderIsTheSpecialFolderTheProjectFolderOrNone()
        {
            // Resolves the name passed to ResolvePath under folder pattern 'f' and the given base;
            // the path's own file pattern 'x' does not appear in the result.
            string Resolve(Base Folder, string strProject, string strName = "n") =>
                new FileNameTemplateProcessor(new ParameterizedPath(Folder, "f", "x"), strProject, DateTime.Now).ResolvePath(strName);
            string strDocuments = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "f", "n"), Resolve(Base.Desktop, "/p"));
            Assert.Equal(Path.Combine(strDocuments, "f", "n"), Resolve(Base.MyDocuments, "/p"));
            // ProjectFolder resolves against the project folder given, and with no project it
            // falls back to My Documents.
            Assert.Equal("/p/f/n", Resolve(Base.ProjectFolder, "/p"));
            Assert.Equal(Path.Combine(strDocuments, "f", "n"), Resolve(Base.ProjectFolder, null));
            // An empty name gives the folder alone.
            Assert.Equal("/p/f", Resolve(Base.ProjectFolder, "/p", String.Empty));
            // The single-string constructor takes a full path; resolving it gives /a/n whatever
            // project folder is passed.
            Assert.Equal("/a/n", new ParameterizedPath(@"\a\n").ResolvePath("/p"));
        }

        [Fact]
        public void ReportDestinationSurvivesBothSavedForms()
        {
            var Saved = new ReportToFolderConfiguration
            {
                Enable = false,
                Schedule = TimeSpan.FromMinutes(90),
                Destination = new ParameterizedPath(Base.ProjectFolder, "R [Seq]", "f") { NextSequentialNumber = 4 }
            };
            var Doc = new XmlDocument();
            // Save writes inside an element the caller opens; the navigator's writer adds the
            // result to Doc when it is disposed.
            using (var Out = Doc.CreateNavigator().AppendChild())
            {
                Out.WriteStartElement("c");
                Saved.Save(Out);
                Out.WriteEndElement();
            }
            var FromXElement = new ReportToFolderConfiguration();
            // The second copy goes through ToXElement and From; both loaded copies must keep every
            // field, down to sequence number 4.
            FromXElement.From(Saved.ToXElement());

            foreach (var Loaded in new[] { new ReportToFolderConfiguration(Doc.DocumentElement), FromXElement })
            {
                var Dest = Loaded.Destination;
                Assert.Equal((false, TimeSpan.FromMinutes(90), Base.ProjectFolder, "R [Seq]", "f", 4),
                    (Loaded.Enable, Loaded.Schedule, Dest.BaseFolder, Dest.FolderPattern, Dest.FilenamePattern, Dest.NextSequentialNumber));
            }
        }

        [Fact]
        public void ReportIsDueWhenEnabledAndTheScheduleHasPassedSinceTheLastReset()
        {
            // A new configuration is enabled and starts its period when created: not due before
            // 300 ms, due after 400 ms.
            var Config = new ReportToFolderConfiguration { Schedule = TimeSpan.FromMilliseconds(300) };
            Assert.False(Config.ReportToGenerate());
            Thread.Sleep(400);
            Assert.True(Config.ReportToGenerate());
            // Disabling hides a report that is due, and ResetSchedule restarts the period, so
            // enabling again does not make it due at once.
            Config.Enable = false;
            Assert.False(Config.ReportToGenerate());
            Config.Enable = true;
            Config.ResetSchedule();
            Assert.False(Config.ReportToGenerate());
        }

        [Theory]
        [InlineData(90)]
        [InlineData(9001 * 60)]
        [InlineData(100 * 1440)]
        public void ScheduleKeepsThePeriodInTheLargestWholeUnit(int nMinutes)
        {
            // 90 minutes fits only as minutes, 9001 hours only as hours, and 100 days as days;
            // whatever unit the control picks, reading Schedule back must give the same span.
            var Schedule = new ccSchedule { Schedule = TimeSpan.FromMinutes(nMinutes) };
            Assert.Equal(TimeSpan.FromMinutes(nMinutes), Schedule.Schedule);
        }
    }
}
