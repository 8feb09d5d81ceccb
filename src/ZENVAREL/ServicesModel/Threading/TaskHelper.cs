using System;
using System.Windows.Forms;

namespace ZENVAREL.ServicesModel.Threading
{
    public static class TaskHelper
    {
        /// <summary>
        /// Runs the action on the control's UI thread and waits for it, so that what the reading thread
        /// hands on next can't overtake it.
        /// </summary>
        public static void InvokeOn(Control Target, Action fnAction)
        {
            if (Target.InvokeRequired)
            {
                Target.Invoke(fnAction);
            }
            else
            {
                fnAction();
            }
        }
    }
}
