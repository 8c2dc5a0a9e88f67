using System;

namespace prileno.vCCCommonLib.Factory
{
    /// <summary>
    /// Contains the available services, to determine the TimeFrameID.
    /// </summary>
    public class TimeFrame
    {

        /// <summary>
        /// The numbers are the IDs used to pick the TimeFrameID of each service.
        /// </summary>
        public enum Services
        {
            ReplicationService = 1000,
            EnergyService = 1
        }
        int[] m_StartTime = null;
        int[] m_StopTime = null;
        /// <summary>
        /// One slot per DayOfWeek, indexed by its numeric value, 0 for Sunday through 6 for
        /// Saturday. Unset days hold 0.
        /// </summary>
        public TimeFrame()
        {
            m_StartTime = new int[7];
            m_StopTime = new int[7];
        }

        /// <summary>
        /// Gets the starttime for the specified weekday.
        /// </summary>
        /// <param name="wk">weekday</param>
        /// <returns>starttime</returns>
        public int GetStartTime(DayOfWeek wk)
        {
            return m_StartTime[Convert.ToInt32(wk)];
        }

        /// <summary>
        /// Gets the stoptime for the specified weekday.
        /// </summary>
        /// <param name="wk">weekday</param>
        /// <returns>stoptime</returns>
        public int GetStopTime(DayOfWeek wk)
        {
            return m_StopTime[Convert.ToInt32(wk)];
        }

        /// <summary>
        /// Sets the starttime for the specified weekday.
        /// </summary>
        /// <param name="wk">weekday</param>
        /// <param name="StartTime">starttime</param>
        public void SetStartTime(DayOfWeek wk, int StartTime)
        {
            m_StartTime[Convert.ToInt32(wk)] = StartTime;
        }

        /// <summary>
        /// Sets the stoptime for the specified weekday.
        /// </summary>
        /// <param name="wk">weekday</param>
        /// <param name="StopTime">stoptime</param>
        public void SetStopTime(DayOfWeek wk, int StopTime)
        {
            m_StopTime[Convert.ToInt32(wk)] = StopTime;
        }

        /// <summary>
        /// Two frames are equal only when all seven start times and all seven stop times match. A
        /// null tf throws.
        /// </summary>
        public bool Equals(TimeFrame tf)
        {
            for (int i = 0; i <= 6; i++)
            {
                int startA = this.GetStartTime((DayOfWeek)i);
                int startB = tf.GetStartTime((DayOfWeek)i);
                if (this.GetStartTime((DayOfWeek)i) != tf.GetStartTime((DayOfWeek)i))
                    return false;

                int stopA = this.GetStopTime((DayOfWeek)i);
                int stopB = tf.GetStopTime((DayOfWeek)i);
                if (this.GetStopTime((DayOfWeek)i) != tf.GetStopTime((DayOfWeek)i))
                    return false;
            }
            return true;
        }

    }
}
