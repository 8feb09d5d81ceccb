/*
 * Exercises the mapping visualizer: device messages that add, update and remove named markers in
 * its grid, the map image it fetches from a local server, the dialog for key and update interval,
 * and how the map configuration picks its key and loads defaults. The grid and image tests drive a
 * real main window fed by a simulated device on a port opened at 9600 baud. They poll the UI
 * through Ui.Pump until a condition holds or time runs out. WithMapServer also starts a python map
 * server on port 8089 and hands its callback a function that waits for the picture box to finish a
 * load.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZENVAREL.Storage;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Tests
{
    public class MappingTests
    {
        /// <summary>
        /// Reads the colour actually drawn on screen at a point of the control by copying one
        /// screen pixel into a 1x1 bitmap, so the check covers what the picture box paints rather
        /// than its Image property; the control must be visible and uncovered for the colour to
        /// mean anything.
        /// </summary>
        private static Color ScreenPixel(Control Ctrl, Point At)
        {
            using (var Shot = new Bitmap(1, 1))
            {
                using (var g = Graphics.FromImage(Shot))
                {
                    g.CopyFromScreen(Ctrl.PointToScreen(At), Point.Empty, Shot.Size);
                }
                return Shot.GetPixel(0, 0);
            }
        }

        /// <summary>
        /// Runs the Mapping visualizer connected to the device with the map server running; the last argument waits for a map load.
        /// </summary>
        private static void WithMapServer(bool bUserKey, Action<Device, ccMapping, PictureBox, Func<AsyncCompletedEventArgs>> fnRun)
        {
            // UseShellExecute false lets python3 run directly, and the working folder is the test
            // output folder, where the server script must sit.
            var Server = Process.Start(new ProcessStartInfo("python3", "mapserver.py 8089") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // Polls until a TCP connection to the port succeeds, so the visualizer's first
                // request is not sent before the server listens; a refused connection throws
                // SocketException and counts as not ready yet.
                Assert.True(Ui.Pump(() =>
                {
                    try
                    {
                        new System.Net.Sockets.TcpClient("127.0.0.1", 8089).Close();
                        return true;
                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                        return false;
                    }
                }));
                using (var Dev = new Device())
                using (var Main = Ui.StartProgram())
                {
                    var Map = (ccMapping)Main.AddVisualizer(typeof(ccMapping));
                    // The configuration is set before the port opens, so the first marker already
                    // uses the chosen key; with bUserKey false the custom key is empty and not
                    // chosen.
                    var Config = Main.Project.TryFindOrCreateDataStore<MapConfiguration>();
                    Config.UseCustomAPIKey = bUserKey;
                    Config.CustomAPIKey = bUserKey ? "key" : "";
                    // The default interval, read back in LoadStateKeepsDefaultsForMissingValues,
                    // is 10; 1 keeps the wait for a reload short.
                    Config.MaxUpdateInterval = 1;
                    Main.Source.Open(Dev.Port, 9600);
                    var Picture = Map.Find<PictureBox>("pbMapping");
                    AsyncCompletedEventArgs Loaded = null;
                    // Subscribed before the callback runs so an early load is not missed; only the
                    // latest result is kept.
                    Picture.LoadCompleted += (s, e) => Loaded = e;
                    // The wait function returns the load result if one arrives within 10 seconds,
                    // or null on timeout, so a caller that reads .Error fails on a timeout instead
                    // of passing.
                    fnRun(Dev, Map, Picture, () => Ui.Pump(() => Loaded != null, 10000) ? Loaded : null);
                    Main.Close();
                }
            }
            finally
            {
                // Killed in finally so a failed assertion does not leave the server holding port
                // 8089 for the next test.
                Server.Kill();
            }
        }

        [Fact]
        public void SetAndClearCommandsFillAndEmptyTheGrid()
        {
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Grid = Main.AddVisualizer(typeof(ccMapping)).Find<DataGridView>("dgvMapping");
                Main.Source.Open(Dev.Port, 9600);
                // Skip(1) drops each row's first cell, the check box the image test clears to hide
                // a marker, leaving name, latitude and longitude.
                Func<string> fnRows = () => string.Join(";", Grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value))));
                // The 'x' between messages is ignored and the lowercase map|set is accepted as
                // well, so all three messages make rows.
                Dev.Send("{MAP|SET|Home|-36.85|174.76}x{map|set|Work|1|2}{MAP|SET|Boat|3|4}");
                Assert.True(Ui.Pump(() => Grid.Rows.Count == 3));
                // Names match regardless of case: 'home' updates Home's row in place, keeping its
                // spelling and position, and 'WORK' removes Work, leaving Home,10,20;Boat,3,4.
                Dev.Send("{MAP|SET|home|10|20}{MAP|CLEAR|WORK}");
                // The second argument shows the actual rows if the poll times out.
                Assert.True(Ui.Pump(() => fnRows() == "Home,10,20;Boat,3,4"), fnRows());
                // CLEAR without a name empties the whole grid.
                Dev.Send("{MAP|CLEAR}");
                Assert.True(Ui.Pump(() => Grid.Rows.Count == 0));
                Main.Close();
            }
        }

        [Fact]
        public void MapImageShowsTheMarkersShownInTheGrid()
        {
            WithMapServer(true, (Dev, Map, Picture, fnWaitLoad) =>
            {
                var Grid = Map.Find<DataGridView>("dgvMapping");
                Dev.Send("{MAP|SET|Centre|0|0}{MAP|SET|Hidden|45|90}");
                Assert.True(Ui.Pump(() => Grid.Rows.Count == 2));
                // Column 0 of row 1 is the check box of Hidden, the second marker; clearing it
                // should take that marker off the map.
                Grid[0, 1].Value = false;
                // Waits for the load that follows the change; a load error or a timeout fails
                // here.
                Assert.Null(fnWaitLoad().Error);
                // The image is requested at the picture box's size, so screen points map one to
                // one onto image pixels.
                Assert.Equal(Picture.Size, Picture.Image.Size);
                // Expects purple at the centre, where the 0,0 marker is, and no yellow at the
                // upper-right point where the unchecked marker would show; polling on the screen
                // allows for painting after the load.
                Assert.True(Ui.Pump(() => ScreenPixel(Picture, new Point(Picture.Width / 2, Picture.Height / 2)) == Color.FromArgb(128, 0, 128)
                    && ScreenPixel(Picture, new Point(Picture.Width * 3 / 4, Picture.Height / 4)) != Color.FromArgb(255, 255, 0)));
                Dev.Send("{MAP|CLEAR}");
                Assert.True(Ui.Pump(() => Picture.Image == null)); // no marker left: no map
            });
        }

        [Fact]
        public void TrialKeyIsRefusedAndNoImageAppears()
        {
            WithMapServer(false, (Dev, Map, Picture, fnWaitLoad) =>
            {
                // With the default key the server refuses the request: the load ends with a
                // WebException whose HTTP response has status Forbidden, and no image is set.
                Dev.Send("{MAP|SET|Centre|0|0}");
                var Refused = Assert.IsType<WebException>(fnWaitLoad().Error);
                Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)Refused.Response).StatusCode);
                Assert.Null(Picture.Image);
            });
        }

        [Fact]
        public void APIKeyDialogChangesKeyAndIntervalKeptWithTheProject()
        {
            string strProject = Path.Combine(Ui.TempFolder(), "map.zvp");
            using (var Main = Ui.StartProgram())
            {
                // Registered before the toolbar click that shows the dialog, so the handler fills
                // it as soon as it appears.
                Ui.WhenShown<frmAPIKey>(f =>
                {
                    f.Find<RadioButton>("rbUserKey").Checked = true;
                    f.Find<TextBox>("txtUserKey").Text = "my-key";
                    f.Find<NumericUpDown>("numMaxUpdateRate").Value = 3;
                    Ui.Click(f, "bttnOK");
                });
                Ui.Click(Main.AddVisualizer(typeof(ccMapping)), "tsbAPIKey");
                // Saving, starting a new project and reopening shows that the key and interval
                // come from the project file and not from the configuration object still in
                // memory.
                Main.SaveProject(strProject);
                Main.NewProject();
                Main.OpenProject(strProject);
                var Config = Main.Project.TryFindOrCreateDataStore<MapConfiguration>();
                // GetAPIKey returns the custom text because choosing the user key radio button set
                // UseCustomAPIKey.
                Assert.Equal("my-key", Config.GetAPIKey());
                Assert.Equal(3, Config.MaxUpdateInterval);
                Main.Close();
            }
        }

        [Fact]
        public void APIKeyDialogLinkOpensTheMapQuestPage()
        {
            using (var Main = Ui.StartProgram())
            {
                // Ui.Opened captures the address the program asks to open while the action runs;
                // it must equal the developer page behind the dialog's link.
                Assert.Equal("https://developer.mapquest.com/", Ui.Opened(() =>
                {
                    Ui.WhenShown<frmAPIKey>(f =>
                    {
                        var Link = f.Find<LinkLabel>("llMapQuest");
                        // LinkLabel has no public way to raise a click, so the protected
                        // OnLinkClicked is invoked through reflection with the label's first link.
                        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Link, new object[] { new LinkLabelLinkClickedEventArgs(Link.Links[0]) });
                        f.Close();
                    });
                    Ui.Click(Main.AddVisualizer(typeof(ccMapping)), "tsbAPIKey");
                }, true, 5000));
                Main.Close();
            }
        }

        [Theory]
        [InlineData(true, "key")]
        [InlineData(false, "")]
        public void GetAPIKeyGivesTheUserKeyOnlyWhenChosen(bool bUseCustomAPIKey, string strExpected)
        {
            // With UseCustomAPIKey false the stored "key" is ignored and GetAPIKey gives an empty
            // string.
            Assert.Equal(strExpected, new MapConfiguration { UseCustomAPIKey = bUseCustomAPIKey, CustomAPIKey = "key" }.GetAPIKey());
        }

        [Fact]
        public void LoadStateKeepsDefaultsForMissingValues()
        {
            var xdSaved = new XmlDocument();
            // Only CustomAPIKey is saved, so UseCustomAPIKey and MaxUpdateInterval must keep their
            // defaults, false and 10.
            xdSaved.LoadXml("<data-store><CustomAPIKey>key</CustomAPIKey></data-store>");
            var Config = new MapConfiguration();
            Config.LoadState(xdSaved.DocumentElement);
            Assert.Equal("key", Config.CustomAPIKey);
            Assert.False(Config.UseCustomAPIKey);
            Assert.Equal(10, Config.MaxUpdateInterval);
        }
    }
}
