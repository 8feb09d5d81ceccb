using System;

namespace ZENVAREL.Shell
{
    public interface IMainWindow
    {
        /// <summary>
        /// Raised when the program loses the focus.
        /// </summary>
        event EventHandler DeactivateApplication;
    }
}
