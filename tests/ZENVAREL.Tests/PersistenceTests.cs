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
        private static T Find<T>(Control Parent, string strName) where T : Control => Parent.Controls.Find(strName, true).OfType<T>().First();

        // Mono's ToolStripItemCollection.Find doesn't look into split buttons
        private static ToolStripItem Item(ToolStripItemCollection Items, string strName) =>
            Items[strName] ?? Items.OfType<ToolStripDropDownItem>().Select(x => Item(x.DropDownItems, strName)).FirstOrDefault(x => x != null);

        private static ToolStripItem Item(Control Parent, string strName) =>
            Parent is ToolStrip ts ? Item(ts.Items, strName) : Parent.Controls.Cast<Control>().Select(x => Item(x, strName)).FirstOrDefault(x => x != null);

        private static ToolStripMenuItem Menu(frmMain Main, string strName) => (ToolStripMenuItem)Item(Main.MainMenuStrip.Items, strName);

        // change a new project, save it, check it opened in a fresh main window
        private static void SaveAndOpen(Action<frmMain> fnChange, Action<frmMain, string> fnCheck)
        {
            string strPath = Path.Combine(Ui.TempFolder(), "p.zvp");
            using (var Main = Ui.StartProgram())
            {
                fnChange(Main);
                Main.SaveProject(strPath);
                Assert.Equal("ZENVAREL - p.zvp", Main.Text);
                Main.Close();
            }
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
                ((ToolStripSplitButton)Item(Monitor, "tsbShowLineTime")).PerformButtonClick();
                Find<SplitButton>(Monitor, "sbtnSend").SplitMenuStrip.Items["mnuAddCarriageReturn"].PerformClick();
                ((ccMessageStreamViewer)Main.AddVisualizer(typeof(ccMessageStreamViewer))).SelectedChannels.Select(new[] { "gps" });
                Item(Main.AddVisualizer(typeof(ccLogToFile)), "tsbIncludeDate").PerformClick();
                Ui.WhenShown<frmEditBaseFolder>(f =>
                {
                    Find<ComboBox>(f, "cbBaseFolder").SelectedIndex = (int)ParameterizedPath.SpecialFolder.Absolute;
                    Find<ccFilePattern>(f, "cfpFolder").FileNamePattern = strFolder;
                    Find<CheckBox>(f, "chkAllowControlLogging").Checked = true;
                    f.AcceptButton.PerformClick();
                });
                Find<Button>(Main.AddVisualizer(typeof(ccFileWriter)), "bttnConfigureLogPath").PerformClick();
                Main.AddVisualizer(typeof(ccMapping)).ContentName = "Harbour";
                var Table = (ccRecordTable)Main.AddVisualizer(typeof(ccRecordTable));
                var Column = Find<DataGridView>(Table, "dgvRecords").Columns[1];
                Column.HeaderText = "Speed";
                RecordTableColumnInformation.From(Column).Id = 7;
                Find<RadioButton>(Table.CreateReportPropertiesUI(), "rbFmtCSV").Checked = true;
            }, (Main, strPath) =>
            {
                Assert.Equal("Harbour", Main.Visualizers.ElementAt(4).Parent.Text);
                string strAgain = Path.Combine(Ui.TempFolder(), "again.zvp");
                Main.SaveProject(strAgain);
                // the record table sizes its columns to their content
                string Visualizers(string strFile) => Regex.Replace(XDocument.Load(strFile).Root.Element("visualizers").ToString(), "<width>.*", "");
                string strSaved = Visualizers(strPath);
                Assert.All(new[] { "<ShowLineTime>true", "<AddCarriageReturnOnSend>false", "<Channel>gps", "<IncludeDate>true", strFolder, "<allow-command-control>true",
                    "<header>Speed", "<column-id>7", "<format>CSV" }, x => Assert.Contains(x, strSaved));
                Assert.Equal(strSaved, Visualizers(strAgain));
            });
        }

        [Fact]
        public void ProjectKeepsSharedDataStores()
        {
            SaveAndOpen(Main =>
            {
                Main.Project.TryFindOrCreateDataStore<SerialMonitorData>().MessageHistory.Add("ping");
                Item(Main.AddVisualizer(typeof(ccLogToFile)), "tsbIncludeDate").PerformClick();
                Main.Project.TryFindOrCreateDataStore<MapConfiguration>().CustomAPIKey = "K1";
            }, (Main, strPath) =>
            {
                // new visualizers start from the shared data
                Assert.Equal(new[] { "ping" }, Find<ComboBox>(Main.AddVisualizer(typeof(ccMessageStreamViewer)), "cbSend").Items.Cast<string>());
                Assert.True(((ToolStripMenuItem)Item(Main.AddVisualizer(typeof(ccFileWriter)), "tsbIncludeDate")).Checked);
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
                    Find<CheckBox>(f, "chkEnableAudibleFeedback").Checked = false;
                    Find<CheckBox>(f, "chkEnable").Checked = false;
                    Find<NumericUpDown>(f, "nudPeriod").Value = 3;
                    Find<ccFilePattern>(f, "cfpFolder").FileNamePattern = "Reports";
                    f.Close();
                });
                Menu(Main, "mnuConfigureReporting").PerformClick();
                Menu(Main, "mnuScheduledReports").PerformClick();
            }, (Main, strPath) =>
            {
                var Reports = (ReportManager)AppServices.GetService<IReportingManager>();
                var Folder = Reports.ReportToFolderSettings;
                Assert.Equal((false, true, false, TimeSpan.FromHours(3), "Reports"),
                    (Reports.EnableAudibleFeedback, Menu(Main, "mnuScheduledReports").Checked, Folder.Enable, Folder.Schedule, Folder.Destination.FolderPattern));
                Main.NewProject();
                Assert.False(Menu(Main, "mnuScheduledReports").Checked);
            });
        }

        [Fact]
        public void ProjectKeepsAudioClipsAndSpeechSettings()
        {
            string strWave = Path.Combine(Ui.TempFolder(), "beep.wav");
            byte[] abyWave = { 82, 73, 70, 70, 0, 255 };
            File.WriteAllBytes(strWave, abyWave);
            object Speech = null;
            SaveAndOpen(Main =>
            {
                Ui.WhenShown<frmClipEditor>(f =>
                {
                    Find<ListBox>(f, "lbClips").Items.Add(new AudioClip(strWave));
                    f.AcceptButton.PerformClick();
                });
                Menu(Main, "mnuAudioClips").PerformClick();
                Ui.WhenShown<frmSpeechSettings>(f =>
                {
                    Find<ComboBox>(f, "cbVoice").SelectedItem = "German";
                    Find<TrackBar>(f, "tbRate").Value = 4;
                    Find<TrackBar>(f, "tbVolume").Value = 40;
                    f.AcceptButton.PerformClick();
                });
                Menu(Main, "mnuSpeechSettings").PerformClick();
            }, (Main, strPath) =>
            {
                Ui.WhenShown<frmSpeechSettings>(f =>
                {
                    Speech = (Find<ComboBox>(f, "cbVoice").SelectedItem, Find<TrackBar>(f, "tbRate").Value, Find<TrackBar>(f, "tbVolume").Value);
                    f.Close();
                });
                Menu(Main, "mnuSpeechSettings").PerformClick();

                // the clip, saved again from what was opened
                Main.SaveProject(strPath);
                var xeClip = XDocument.Load(strPath).Descendants("entry").Single(x => (string)x.Attribute("name") == "beep");
                Assert.Equal(abyWave, Convert.FromBase64String(xeClip.Element("wave").Value));
            });
            Assert.Equal(((object)"German", 4, 40), Speech);
        }

        [Fact]
        public void ReportManagerXmlFormRoundTrips()
        {
            using (var Saved = new ReportManager(new AudioLibraryManager()) { EnableAudibleFeedback = false, ScheduledReportsEnabled = true })
            using (var Loaded = new ReportManager(new AudioLibraryManager()))
            {
                Saved.ReportToFolderSettings.Schedule = TimeSpan.FromMinutes(5);
                var xdSaved = new XmlDocument();
                using (var xwOut = xdSaved.CreateNavigator().AppendChild())
                {
                    xwOut.WriteStartElement("project");
                    Saved.SaveState(xwOut, false);
                }
                Loaded.LoadState(xdSaved.DocumentElement);
                Assert.Equal((false, true, TimeSpan.FromMinutes(5)), (Loaded.EnableAudibleFeedback, Loaded.ScheduledReportsEnabled, Loaded.ReportToFolderSettings.Schedule));
            }
        }

        [Fact]
        public void ChangeMarksProjectDirtySaveAndOpenStartClean()
        {
            SaveAndOpen(Main =>
            {
                Find<SplitButton>(Main.AddVisualizer(typeof(ccRawTextStreamViewer)), "sbtnSend").SplitMenuStrip.Items["mnuAddCarriageReturn"].PerformClick();
                Assert.Equal("ZENVAREL - Untitled*", Main.Text);
            }, (Main, strPath) => Assert.Equal("ZENVAREL - p.zvp", Main.Text));
        }

        [Fact]
        public void CatalogReplacesEntriesByInstanceIdElseByNameAndRemovesOthers()
        {
            var Cat = new ProjectFile().Package.GetCatalog(new ContainerPath("c"));
            foreach (var Entry in new[] { new CatalogEntry("1", "k", "a"), new CatalogEntry("2", "k", "a"), new CatalogEntry("1", "k", "b"), new CatalogEntry("c"), new CatalogEntry("c") })
            {
                Cat.AddOrUpdate(Entry, PersistentScope.Settings, w => w.UserSettings.Set("v", 1));
            }
            Assert.Equal(new[] { "1b", "2a", "c" }, Cat.Entries.Select(x => x.InstanceId + x.Name));
            Cat.RemoveIfNotPresent(new[] { "2" });
            Assert.Equal("2", Cat.Entries.Single().InstanceId);
            var Reader = new StoreReader(Cat.GetStoreContainer(Cat.Entries.Single())); // a missing setting or section reads as the default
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
                Project.Save(strPath, x => { }, new IApplicationComponentPackagePersistor[0]);
                Project = ProjectFile.Open(strPath);
            }
            Assert.Equal(("A", "B"), (Project.TryFindOrCreateDataStore<MapConfiguration>("a").CustomAPIKey, Project.TryFindOrCreateDataStore<MapConfiguration>("b").CustomAPIKey));
        }
    }
}
