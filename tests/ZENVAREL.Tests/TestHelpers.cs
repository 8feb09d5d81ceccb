using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using InterfacePanelCore;
using ZENVAREL.Controls;

namespace ZENVAREL.Tests
{
    /// <summary>
    /// What the tests share: the program's main window, a message pump, finding and clicking, and the serial device stand-in.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Runs the message loop until the condition holds; false when it doesn't within the time.
        /// </summary>
        public static bool Pump(Func<bool> fnDone, int nMilliseconds = 5000)
        {
            var Timer = Stopwatch.StartNew();
            // The condition is tested before the time, so one that already holds returns true at
            // once.
            while (!fnDone())
            {
                if (Timer.ElapsedMilliseconds > nMilliseconds)
                {
                    return false;
                }
                // Pumping on the test thread runs the UI while the test waits, and the short sleep
                // keeps it from spinning.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static frmMain StartProgram(params string[] astrArgs)
        {
            var Main = new frmMain(astrArgs);
            Main.Show();
            // Lets the form run its load and show events before the test touches it.
            Application.DoEvents();
            return Main;
        }

        /// <summary>
        /// Handles the next form of type T (and of the type named, as Mono's file dialog and message box) shown (a modal dialog included: a timer runs in its loop).
        /// </summary>
        public static void WhenShown<T>(Action<T> fnHandle, string strType = null) where T : Form
        {
            // A Forms timer ticks on the UI thread, inside a modal dialog's own loop too, so it
            // can reach a dialog that blocks the click.
            var Timer = new System.Windows.Forms.Timer { Interval = 50 };
            Timer.Tick += (s, e) =>
            {
                T Shown = Application.OpenForms.OfType<T>().LastOrDefault(x => x.Visible && (strType == null || x.GetType().Name == strType));
                if (Shown != null)
                {
                    // Disposed first, so the handler runs only once, even if it shows another form
                    // of the type.
                    Timer.Dispose();
                    fnHandle(Shown);
                }
            };
            Timer.Start();
        }

        public static string TempFolder()
        {
            // A unique folder for each call, under one shared folder in temp.
            string strFolder = Path.Combine(Path.GetTempPath(), "zenvarel-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }

        /// <summary>
        /// The control and all the controls in it.
        /// </summary>
        public static IEnumerable<Control> All(this Control Parent) => Parent.Controls.Cast<Control>().SelectMany(All).Prepend(Parent);

        // Mono's ToolStripItemCollection.Find(name, true) doesn't look into drop-downs.
        private static IEnumerable<ToolStripItem> Items(ToolStrip Strip) => Strip == null ? Enumerable.Empty<ToolStripItem>()
            : Strip.Items.Cast<ToolStripItem>().SelectMany(x => Items((x as ToolStripDropDownItem)?.DropDown).Prepend(x));

        /// <summary>
        /// A control, or an item of a tool strip, menu or context menu (drop-downs included), by name.
        /// </summary>
        public static T Find<T>(this Control Parent, string strName) where T : class => Parent.All().Where(x => x.Name == strName).OfType<T>()
            .Concat(Parent.All().SelectMany(x => Items(x as ToolStrip).Concat(Items(x.ContextMenuStrip))).Where(x => x.Name == strName).OfType<T>()).First();

        public static ToolStripItem Item(this Control Parent, string strName) => Parent.Find<ToolStripItem>(strName);

        /// <summary>
        /// A visualizer's stream viewer is its control named txtData.
        /// </summary>
        public static StreamViewer Viewer(this Control Visualizer) => Visualizer.Find<StreamViewer>("txtData");

        /// <summary>
        /// Clicks the buttons and items named, in turn (a split button's button part).
        /// </summary>
        public static void Click(Control Parent, params string[] astrNames)
        {
            // Each name may be a control or a tool strip item, and Find throws when none has it.
            foreach (object Clicked in astrNames.Select(x => Parent.Find<object>(x)))
            {
                if (Clicked is ToolStripSplitButton Split)
                {
                    // Clicks only the button part, not the drop-down.
                    Split.PerformButtonClick();
                }
                else if (Clicked is ToolStripItem Tool)
                {
                    Tool.PerformClick();
                }
                else
                {
                    ((IButtonControl)Clicked).PerformClick();
                }
            }
        }

        /// <summary>
        /// Clicks the item of the drop-down that has the text.
        /// </summary>
        public static void Pick(ToolStripItem DropDown, string strText) => ((ToolStripDropDownItem)DropDown).DropDownItems.Cast<ToolStripItem>().Single(x => x.Text == strText).PerformClick();

        /// <summary>
        /// Runs the action with a fake xdg-open (or none) on PATH: what it was asked to open, or null if nothing within the time.
        /// </summary>
        public static string Opened(Action fnAct, bool bInstalled = true, int nMilliseconds = 1500)
        {
            // PATH is saved so it can be restored afterwards.
            string strFolder = TempFolder(), strOut = strFolder + "/url", strPath = Environment.GetEnvironmentVariable("PATH");
            if (bInstalled)
            {
                // Writes to a temp file and then moves it, so the poll never reads a half-written
                // address.
                File.WriteAllText(strFolder + "/xdg-open", $"#!/bin/sh\nprintf %s \"$1\" > {strOut}.tmp && mv {strOut}.tmp {strOut}\n");
                Process.Start("chmod", "+x " + strFolder + "/xdg-open").WaitForExit();
            }
            // Without the fake, PATH holds only the empty folder, so no xdg-open can be found.
            Environment.SetEnvironmentVariable("PATH", bInstalled ? strFolder + ":" + strPath : strFolder);
            try
            {
                fnAct();
                return Pump(() => File.Exists(strOut), nMilliseconds) ? File.ReadAllText(strOut) : null;
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", strPath);
            }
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
            // socat links two pseudo-terminals, and bytes written at one end are read at the
            // other.
            m_Socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={strDevice}") { UseShellExecute = false });
            // Waits for socat to create both links before opening one.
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
            // The read runs while the loop is pumped. If nothing arrives in time, the result is
            // empty.
            var Read = m_Device.ReadAsync(abyBuffer, 0, abyBuffer.Length);
            Ui.Pump(() => Read.IsCompleted);
            return Read.IsCompleted ? System.Text.Encoding.UTF8.GetString(abyBuffer, 0, Read.Result) : string.Empty;
        }

        public void Dispose()
        {
            // Killing socat removes both links.
            m_Socat.Kill();
            m_Device.Dispose();
        }
    }
}
