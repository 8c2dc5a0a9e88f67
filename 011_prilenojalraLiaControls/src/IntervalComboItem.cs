/*
 * Wraps a refresh interval in milliseconds and turns it into display text for a combo box.
 */
namespace prileno.jalraLiaControls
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
                // The text is chosen by range: 0 gives "never"; below 60000 gives whole seconds
                // (30000 gives 30, and anything under 1000 gives 0); exactly 60000 gives one
                // minute; above that gives whole minutes rounded down (90000 gives 1).
                if (m_Milliseconds == 0)
                {
                    return Properties.Resources.RefreshInterval_Never;
                }
                else if (m_Milliseconds < 60000)
                {
                    return string.Format(Properties.Resources.RefreshInterval_Seconds, m_Milliseconds / 1000);
                }
                else if (m_Milliseconds == 60000)
                {
                    return Properties.Resources.RefreshInterval_OneMinute;
                }
                else
                {
                    return string.Format(Properties.Resources.RefreshInterval_Minutes, m_Milliseconds / 60000);
                }
            }
        }
    }
}
