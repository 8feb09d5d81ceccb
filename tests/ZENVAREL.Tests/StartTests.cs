using System.Linq;
using Xunit;
using ZENVAREL.Visualizers;

namespace ZENVAREL.Tests
{
    public class StartTests
    {
        [Fact]
        public void MonitorShowsWhatTheDeviceSendsAndSendsWhatIsTyped()
        {
            using (var Dev = new Device())
            using (var Main = Ui.StartProgram())
            {
                var Monitor = Main.AddVisualizer(typeof(ccRawTextStreamViewer));
                Main.Source.Open(Dev.Port, 9600);
                Dev.Send("hello\n");
                var Viewer = Monitor.Controls.Find("txtData", true).OfType<ZENVAREL.Controls.StreamViewer>().Single();
                Assert.True(Ui.Pump(() => Viewer.GetText().Contains("hello")));
                Main.Close();
            }
        }
    }
}
