/*
 * Wraps a refresh interval in milliseconds and turns it into localized text: never, whole seconds,
 * one minute, or whole minutes.
 */
using prileno.jalraLiaControls.Properties;

namespace prileno.jalraLiaControls.SettingsTabs
{
    public class IntervalComboItem
    {
        private int m_Milliseconds;

        public IntervalComboItem(int milliseconds)
        {
            m_Milliseconds = milliseconds;
        }

        public int Milliseconds
        {
            get
            {
                return m_Milliseconds;
            }
        }

        public string DisplayText
        {
            get
            {
                if (m_Milliseconds == 0)
                {
                    return Resources.RefreshInterval_Never;
                }
                else if (m_Milliseconds < 60000)
                {
                    // Integer division drops the remainder, so 1500 ms shows as 1 second and any
                    // value below 1000 shows as 0.
                    return string.Format(Resources.RefreshInterval_Seconds, m_Milliseconds / 1000);
                }
                else if (m_Milliseconds == 60000) // One Minute
                {
                    return Resources.RefreshInterval_OneMinute;
                }
                else // Minutes
                {
                    // This also truncates, so 90000 ms shows as 1 minute.
                    return string.Format(Resources.RefreshInterval_Minutes, m_Milliseconds / 60000);
                }
            }
        }
    }
}
