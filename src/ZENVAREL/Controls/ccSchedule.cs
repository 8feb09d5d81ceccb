/*
 * Shows a period as a count in a numeric box times a unit from a combo box. The getter multiplies
 * the two, and the setter picks the largest unit that divides the period evenly.
 */
using System;
using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// Edits a period as a number of minutes, hours or days.
    /// </summary>
    public partial class ccSchedule : UserControl
    {
        // one unit for each item of cbUnits
        private static readonly TimeSpan[] s_aUnits = { TimeSpan.FromMinutes(1), TimeSpan.FromHours(1), TimeSpan.FromDays(1) };

        /// <summary>
        /// Suppresses ScheduleChanged while the setter updates the unit and the count one after the
        /// other.
        /// </summary>
        private bool m_bApplying;

        public event EventHandler<ScheduleEventArgs> ScheduleChanged;

        public ccSchedule()
        {
            InitializeComponent();
            // Hours are shown until Schedule is first set.
            cbUnits.SelectedIndex = 1;
        }

        public TimeSpan Schedule
        {
            get { return TimeSpan.FromTicks((long)nudPeriod.Value * s_aUnits[cbUnits.SelectedIndex].Ticks); }
            set
            {
                // the largest unit that holds the period whole
                int iUnit = s_aUnits.Length - 1;
                // Example: 2 days stays at days, 90 minutes is whole in neither days nor hours and
                // ends at minutes, and zero divides evenly, so it stays at days.
                while (iUnit > 0 && value.Ticks % s_aUnits[iUnit].Ticks != 0)
                {
                    iUnit--;
                }

                m_bApplying = true;
                cbUnits.SelectedIndex = iUnit;
                // The count is clamped to the box's range, and a period under a minute truncates,
                // so 90 seconds shows as 1 minute.
                nudPeriod.Value = Math.Max(nudPeriod.Minimum, Math.Min(nudPeriod.Maximum, value.Ticks / s_aUnits[iUnit].Ticks));
                m_bApplying = false;
            }
        }

        private void Period_Changed(object sender, EventArgs e)
        {
            if (!m_bApplying)
            {
                ScheduleChanged?.Invoke(this, new ScheduleEventArgs(Schedule));
            }
        }
    }
}
