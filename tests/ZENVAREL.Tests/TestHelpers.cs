using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using InterfacePanelCore;

namespace ZENVAREL.Tests
{
    /// <summary>
    /// What the tests share: the program's main window, a message pump and the serial device stand-in.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Runs the message loop until the condition holds; false when it doesn't within the time.
        /// </summary>
        public static bool Pump(Func<bool> fnDone, int nMilliseconds = 5000)
        {
            var Timer = Stopwatch.StartNew();
            while (!fnDone())
            {
                if (Timer.ElapsedMilliseconds > nMilliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static frmMain StartProgram(params string[] astrArgs)
        {
            var Main = new frmMain(astrArgs);
            Main.Show();
            Application.DoEvents();
            return Main;
        }

        /// <summary>
        /// Handles the next form of type T that is shown (a modal dialog included: a timer runs in its loop).
        /// </summary>
        public static void WhenShown<T>(Action<T> fnHandle) where T : Form
        {
            var Timer = new System.Windows.Forms.Timer { Interval = 50 };
            Timer.Tick += (s, e) =>
            {
                T Shown = Application.OpenForms.OfType<T>().LastOrDefault(x => x.Visible);
                if (Shown != null)
                {
                    Timer.Dispose();
                    fnHandle(Shown);
                }
            };
            Timer.Start();
        }

        public static string TempFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "zenvarel-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }
    }

    /// <summary>
    /// A pseudo-terminal pair (socat): the program opens Port, the test plays the device at Device.
    /// </summary>
    internal sealed class Device : IDisposable
    {
        private readonly Process m_Socat;
        private readonly FileStream m_Device;

        public Device()
        {
            string strFolder = Ui.TempFolder();
            Port = Path.Combine(strFolder, "port");
            string strDevice = Path.Combine(strFolder, "device");
            m_Socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={strDevice}") { UseShellExecute = false });
            Ui.Pump(() => File.Exists(Port) && File.Exists(strDevice));
            m_Device = new FileStream(strDevice, FileMode.Open, FileAccess.ReadWrite);
        }

        public string Port { get; }

        public void Send(string strText)
        {
            byte[] abyText = System.Text.Encoding.UTF8.GetBytes(strText);
            m_Device.Write(abyText, 0, abyText.Length);
            m_Device.Flush();
        }

        /// <summary>
        /// What the program wrote to the device, as soon as some arrives.
        /// </summary>
        public string Receive()
        {
            var abyBuffer = new byte[4096];
            var Read = m_Device.ReadAsync(abyBuffer, 0, abyBuffer.Length);
            Ui.Pump(() => Read.IsCompleted);
            return Read.IsCompleted ? System.Text.Encoding.UTF8.GetString(abyBuffer, 0, Read.Result) : string.Empty;
        }

        public void Dispose()
        {
            m_Socat.Kill();
            m_Device.Dispose();
        }
    }
}
