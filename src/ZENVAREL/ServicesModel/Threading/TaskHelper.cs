using System;
using System.Windows.Forms;

namespace ZENVAREL.ServicesModel.Threading
{
    public static class TaskHelper
    {
        /// <summary>
        /// Runs the action on the control's UI thread.
        /// </summary>
        public static void InvokeOn(Control Target, Action fnAction)
        {
            if (Target.InvokeRequired)
            {
                Target.BeginInvoke(fnAction);
            }
            else
            {
                fnAction();
            }
        }
    }
}
