/*
 * Checks that a project file keeps what was set in a session: each visualizer's own state, shared
 * data stores, reporting settings, audio clips and speech settings. SaveAndOpen makes changes in
 * one main window, saves the project, then starts a fresh program on that file to run the checks.
 * Other tests cover the report manager's XML form and the unsaved mark in the title. They also
 * cover refusing an XML file that is not a project, the catalog that files entries by instance id
 * or by name, and data stores kept through a session that never asked for them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using InterfacePanelCore;
using Xunit;
using ZENVAREL.Audio;
using ZENVAREL.Components;
using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Reporting;
using ZENVAREL.Services;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Tests
{
    public class PersistenceTests
    {
        // change a new project, save it, check it opened in a fresh main window
        private static void SaveAndOpen(Action<frmMain> fnChange, Action<frmMain, string> fnCheck)
        {
            // A new temp folder on each call keeps the projects of different tests apart.
            string strPath = Path.Combine(Ui.TempFolder(), "p.zvp");
            using (var Main = Ui.StartProgram())
            {
                fnChange(Main);
                Main.SaveProject(strPath);
                // Once saved, the title shows the file name and no unsaved mark.
                Assert.Equal("ZENVAREL - p.zvp", Main.Text);
                Main.Close();
            }
            // Starting the program on the path loads the file in a new window, apart from the
            // first window's state in memory.
            using (var Main = Ui.StartProgram(strPath))
            {
                fnCheck(Main, strPath);
                Main.Close();
            }
        }

        [Fact]
        public void ProjectKeepsEveryVisualizersState()
        {
            string strFolder = Ui.TempFolder();
            SaveAndOpen(Main =>
            {
                var Monitor = Main.AddVisualizer(typeof(ccRawTextStreamViewer));
                Ui.Click(Monitor, "tsbShowLineTime", "tsbWordWrap");
                Ui.Click(Monitor, "mnuAddCarriageReturn");
                // Changing the shared default after the monitor was set up must not change that
                // monitor's own word wrap, checked true after reopening.
                Main.Project.TryFindOrCreateDataStore<SerialMonitorData>().WordWrapDefault = false; // as another monitor leaves it
                ((ccMessageStreamViewer)Main.AddVisualizer(typeof(ccMessageStreamViewer))).SelectedChannels.Select(new[] { "gps" });
                Ui.Click(Main.AddVisualizer(typeof(ccLogToFile)), "tsbIncludeDate");
                // Registered before the file writer's configure click below; the dialog sets an
                // absolute folder and allows control logging, which the saved XML must then hold.
                Ui.WhenShown<frmEditBaseFolder>(f =>
                {
                    f.Find<ComboBox>("cbBaseFolder").SelectedIndex = (int)ParameterizedPath.SpecialFolder.Absolute;
                    f.Find<ccFilePattern>("cfpFolder").FileNamePattern = strFolder;
                    f.Find<CheckBox>("chkAllowControlLogging").Checked = true;
                    f.AcceptButton.PerformClick();
                });
                Ui.Click(Main.AddVisualizer(typeof(ccFileWriter)), "bttnConfigureLogPath");
                Main.AddVisualizer(typeof(ccMapping)).ContentName = "Harbour";
                var Table = (ccRecordTable)Main.AddVisualizer(typeof(ccRecordTable));
                var Column = Table.Find<DataGridView>("dgvRecords").Columns[1];
                Column.HeaderText = "Speed";
                // The column id is kept per column through RecordTableColumnInformation and must
                // appear in the saved XML.
                RecordTableColumnInformation.From(Column).Id = 7;
                // Setting the radio button in the report properties UI sets the table's report
                // format to CSV.
                Table.CreateReportPropertiesUI().Find<RadioButton>("rbFmtCSV").Checked = true;
            }, (Main, strPath) =>
            {
                // ElementAt(4) is the mapping visualizer, the fifth one added, and its content
                // name appears as its parent's caption.
                Assert.Equal("Harbour", Main.Visualizers.ElementAt(4).Parent.Text);
                Assert.True(Main.Visualizers.First().Find<TextBox>("txtView").WordWrap);
                string strAgain = Path.Combine(Ui.TempFolder(), "again.zvp");
                Main.SaveProject(strAgain);
                // the record table sizes its columns to their content
                string Visualizers(string strFile) => Regex.Replace(XDocument.Load(strFile).Root.Element("visualizers").ToString(), "<width>.*", "");
                string strSaved = Visualizers(strPath);
                Assert.All(new[] { "<ShowLineTime>true", "<AddCarriageReturnOnSend>false", "<Channel>gps", "<IncludeDate>true", strFolder, "<allow-command-control>true",
                    "<header>Speed", "<column-id>7", "<format>CSV" }, x => Assert.Contains(x, strSaved));
                // Saving what was opened gives the same visualizer XML, so loading keeps
                // everything the first save wrote.
                Assert.Equal(strSaved, Visualizers(strAgain));
            });
        }

        [Fact]
        public void ProjectKeepsSharedDataStores()
        {
            SaveAndOpen(Main =>
            {
                // The message history and the include-date choice live in shared stores, so
                // visualizers added after opening must start with them.
                Main.Project.TryFindOrCreateDataStore<SerialMonitorData>().MessageHistory.Add("ping");
                Ui.Click(Main.AddVisualizer(typeof(ccLogToFile)), "tsbIncludeDate");
                Main.Project.TryFindOrCreateDataStore<MapConfiguration>().CustomAPIKey = "K1";
            }, (Main, strPath) =>
            {
                // new visualizers start from the shared data
                Assert.Equal(new[] { "ping" }, Main.AddVisualizer(typeof(ccMessageStreamViewer)).Find<ComboBox>("cbSend").Items.Cast<string>());
                // IncludeDate was turned on in a log visualizer, yet a file writer added later
                // shows it checked.
                Assert.True(Main.AddVisualizer(typeof(ccFileWriter)).Find<ToolStripMenuItem>("tsbIncludeDate").Checked);
                Assert.Equal("K1", Main.Project.TryFindOrCreateDataStore<MapConfiguration>().CustomAPIKey);
            });
        }

        [Fact]
        public void ProjectKeepsReportingSettings()
        {
            SaveAndOpen(Main =>
            {
                Ui.WhenShown<frmReporting>(f =>
                {
                    f.Find<CheckBox>("chkEnableAudibleFeedback").Checked = false;
                    // Closed without OK, yet the values are expected after reopening, so the
                    // dialog applies them as they are edited.
                    f.Find<CheckBox>("chkEnable").Checked = false;
                    // A period of 3 in the dialog's current unit reads back as three hours.
                    f.Find<NumericUpDown>("nudPeriod").Value = 3;
                    f.Find<ccFilePattern>("cfpFolder").FileNamePattern = "Reports";
                    f.Close();
                });
                Ui.Click(Main, "mnuConfigureReporting");
                // Toggling the menu turns scheduled reports on; NewProject must clear it again.
                Ui.Click(Main, "mnuScheduledReports");
            }, (Main, strPath) =>
            {
                var Reports = (ReportManager)AppServices.GetService<IReportingManager>();
                var Folder = Reports.ReportToFolderSettings;
                Assert.Equal((false, true, false, TimeSpan.FromHours(3), "Reports"),
                    (Reports.EnableAudibleFeedback, Main.Find<ToolStripMenuItem>("mnuScheduledReports").Checked, Folder.Enable, Folder.Schedule, Folder.Destination.FolderPattern));
                Main.NewProject();
                Assert.False(Main.Find<ToolStripMenuItem>("mnuScheduledReports").Checked);
            });
        }

        [Fact]
        public void ProjectKeepsAudioClipsAndSpeechSettings()
        {
            string strWave = Path.Combine(Ui.TempFolder(), "beep.wav");
            // Only the bytes matter: after a second save the clip's base64 wave element must
            // decode to exactly these.
            byte[] abyWave = { 82, 73, 70, 70, 0, 255 };
            File.WriteAllBytes(strWave, abyWave);
            // Filled inside the second window and checked after SaveAndOpen returns.
            object Speech = null;
            SaveAndOpen(Main =>
            {
                Ui.WhenShown<frmClipEditor>(f =>
                {
                    f.Find<ListBox>("lbClips").Items.Add(new AudioClip(strWave));
                    f.AcceptButton.PerformClick();
                });
                Ui.Click(Main, "mnuAudioClips");
                Ui.WhenShown<frmSpeechSettings>(f =>
                {
                    f.Find<ComboBox>("cbVoice").SelectedItem = "German";
                    f.Find<TrackBar>("tbRate").Value = 4;
                    f.Find<TrackBar>("tbVolume").Value = 40;
                    f.AcceptButton.PerformClick();
                });
                Ui.Click(Main, "mnuSpeechSettings");
            }, (Main, strPath) =>
            {
                Ui.WhenShown<frmSpeechSettings>(f =>
                {
                    Speech = (f.Find<ComboBox>("cbVoice").SelectedItem, f.Find<TrackBar>("tbRate").Value, f.Find<TrackBar>("tbVolume").Value);
                    f.Close();
                });
                Ui.Click(Main, "mnuSpeechSettings");

                // the clip, saved again from what was opened
                Main.SaveProject(strPath);
                // The clip entry is named after the wave file without its extension.
                var xeClip = XDocument.Load(strPath).Descendants("entry").Single(x => (string)x.Attribute("name") == "beep");
                Assert.Equal(abyWave, Convert.FromBase64String(xeClip.Element("wave").Value));
            });
            // The cast makes the expected tuple's first element an object, matching the type of
            // the captured SelectedItem.
            Assert.Equal(((object)"German", 4, 40), Speech);
        }

        [Fact]
        public void ReportManagerXmlFormRoundTrips()
        {
            // Each manager gets its own audio library; the state passes between them only through
            // an XmlDocument.
            using (var Saved = new ReportManager(new AudioLibraryManager()) { EnableAudibleFeedback = false, ScheduledReportsEnabled = true })
            using (var Loaded = new ReportManager(new AudioLibraryManager()))
            {
                Saved.ReportToFolderSettings.Schedule = TimeSpan.FromMinutes(5);
                var xdSaved = new XmlDocument();
                using (var xwOut = xdSaved.CreateNavigator().AppendChild())
                {
                    xwOut.WriteStartElement("project");
                    // The 'project' element is not closed explicitly; disposing the writer
                    // completes it.
                    Saved.SaveState(xwOut, false);
                }
                // Loading must restore feedback off, scheduled reports on and the five-minute
                // schedule.
                Loaded.LoadState(xdSaved.DocumentElement);
                Assert.Equal((false, true, TimeSpan.FromMinutes(5)), (Loaded.EnableAudibleFeedback, Loaded.ScheduledReportsEnabled, Loaded.ReportToFolderSettings.Schedule));
            }
        }

        [Fact]
        public void ChangeMarksProjectDirtySaveAndOpenStartClean()
        {
            SaveAndOpen(Main =>
            {
                // One menu change marks the untitled project with '*'; after saving and reopening
                // the title has no mark.
                Ui.Click(Main.AddVisualizer(typeof(ccRawTextStreamViewer)), "mnuAddCarriageReturn");
                Assert.Equal("ZENVAREL - Untitled*", Main.Text);
            }, (Main, strPath) => Assert.Equal("ZENVAREL - p.zvp", Main.Text));
        }

        [Fact]
        public void OpenRefusesAnXmlFileThatIsNotAProject()
        {
            string strOther = Path.Combine(Ui.TempFolder(), "other.xml");
            File.WriteAllText(strOther, "<shopping><item>milk</item></shopping>");
            using (var Main = Ui.StartProgram())
            {
                Main.AddVisualizer(typeof(ccRecordTable));
                // The file is valid XML but not a project: the status label gets a message, and
                // the current untitled project, with its one visualizer, stays open.
                Main.OpenProject(strOther);
                Assert.NotEmpty(Main.Item("lblStatus").Text);
                Assert.Equal(("ZENVAREL - Untitled", 1), (Main.Text, Main.Visualizers.Count()));
                Main.Close();
            }
        }

        [Fact]
        public void CatalogReplacesEntriesByInstanceIdElseByNameAndRemovesOthers()
        {
            var Cat = new ProjectFile().Package.GetCatalog(new ContainerPath("c"));
            // An entry with an instance id replaces the one with the same id, so the second '1'
            // changes its name from a to b; entries without an id replace by name, so two 'c' give
            // one, leaving 1b, 2a, c.
            foreach (var Entry in new[] { new CatalogEntry("1", "k", "a"), new CatalogEntry("2", "k", "a"), new CatalogEntry("1", "k", "b"), new CatalogEntry("c"), new CatalogEntry("c") })
            {
                Cat.AddOrUpdate(Entry, PersistentScope.Settings, w => w.UserSettings.Set("v", 1));
            }
            Assert.Equal(new[] { "1b", "2a", "c" }, Cat.Entries.Select(x => x.InstanceId + x.Name));
            // Entries whose instance id is not listed are removed, the name-only entry included.
            Cat.RemoveIfNotPresent(new[] { "2" });
            Assert.Equal("2", Cat.Entries.Single().InstanceId);
            var Reader = new StoreReader(Cat.GetStoreContainer(Cat.Entries.Single())); // a missing setting or section reads as the default
            // Each write set only user setting v to 1, so w is missing and the project settings
            // are empty; a bare entry element has neither section, and each missing value reads as
            // 9.
            Assert.Equal((1, 9, 9, 9), (Reader.UserSettings.GetOrDefault("v", 9), Reader.UserSettings.GetOrDefault("w", 9), Reader.ProjectSettings.GetOrDefault("v", 9),
                new StoreReader(new XElement("entry")).UserSettings.GetOrDefault("v", 9)));
        }

        [Fact]
        public void DataStoresNotRequestedAreKeptAndNamesKeepThemApart()
        {
            string strPath = Path.Combine(Ui.TempFolder(), "p.zvp");
            var Project = new ProjectFile();
            Project.TryFindOrCreateDataStore<MapConfiguration>("a").CustomAPIKey = "A";
            Project.TryFindOrCreateDataStore<MapConfiguration>("b").CustomAPIKey = "B";
            for (int nSave = 0; nSave < 2; nSave++) // the second session requests no store
            {
                // No persistors are passed and the callback does nothing, so only stores already
                // held by the file can be written; both still survive the second round.
                Project.Save(strPath, x => { }, new IApplicationComponentPackagePersistor[0]);
                Project = ProjectFile.Open(strPath);
            }
            // The names 'a' and 'b' keep two MapConfiguration stores of the same type apart.
            Assert.Equal(("A", "B"), (Project.TryFindOrCreateDataStore<MapConfiguration>("a").CustomAPIKey, Project.TryFindOrCreateDataStore<MapConfiguration>("b").CustomAPIKey));
        }
    }
}
