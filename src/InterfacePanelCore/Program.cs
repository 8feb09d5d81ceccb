using System;
using System.Windows.Forms;

namespace InterfacePanelCore
{
    internal static class Program
    {
        /// <summary>
        /// The program's start: opens the main window, with the project file named on the command line.
        /// </summary>
        [STAThread]
        private static void Main(string[] astrArgs)
        {
            // Both settings must be made before the first window is created, so they come first.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(astrArgs));
        }
    }
}
