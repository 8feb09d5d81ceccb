using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ZENVAREL.Controls;
using ZENVAREL.Services;

namespace ZENVAREL.Shell
{
    public static class ShellExtensions
    {
        /// <summary>
        /// Gives the form the icon of the program's main window.
        /// </summary>
        public static void ApplyDefaultIcon(this Form frm)
        {
            // OpenForms[0] is the first form still open. With no open forms the form keeps the
            // icon it already has.
            if (Application.OpenForms.Count > 0)
            {
                frm.Icon = Application.OpenForms[0].Icon;
            }
        }

        /// <summary>
        /// Copies the text to the clipboard; a clipboard held by another program is not an error.
        /// </summary>
        public static void SafelySetText(this string strText)
        {
            try
            {
                Clipboard.SetText(strText);
            }
            catch (ExternalException)
            {
            }
        }

        /// <summary>
        /// Opens a file, folder or address with the desktop's own program.
        /// </summary>
        internal static void OpenWithDesktop(string strItem)
        {
            try
            {
                // UseShellExecute is false, so xdg-open itself is run with the quoted item as its
                // argument. The handle is disposed at once because nothing waits for it. A failed
                // start goes to the error reporter, if one is registered, and is not thrown.
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + strItem + "\"") { UseShellExecute = false }).Dispose();
            }
            catch (Win32Exception x)
            {
                AppServices.GetService<IErrorReporter>()?.ShowError(x.Message);
            }
        }
    }
}
