/*
 * Event data carrying one TimeSpan period, set at construction and read-only.
 */
using System;

namespace ZENVAREL.Controls
{
    public class ScheduleEventArgs : EventArgs
    {
        public ScheduleEventArgs(TimeSpan Period)
        {
            this.Period = Period;
        }

        public TimeSpan Period { get; }
    }
}
