using System.IO;

namespace ZENVAREL.Shell
{
    public static class WindowsExplorer
    {
        /// <summary>
        /// Opens the folder holding the item.
        /// </summary>
        public static void ExploreItem(string strPath)
        {
            ShellExtensions.OpenWithDesktop(Path.GetDirectoryName(Path.GetFullPath(strPath)));
        }
    }
}
