using System;
using ZENVAREL.Shell;

namespace ZENVAREL
{
    /// <summary>
    /// The system's web browser.
    /// </summary>
    public static class WebBrowser
    {
        public static void ShowUrl(Uri Address)
        {
            ShellExtensions.OpenWithDesktop(Address.AbsoluteUri);
        }
    }
}
