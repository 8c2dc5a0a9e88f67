/*
 * Holds one process-wide ITraceLog; the setter ignores assignments once a non-null value is
 * stored, so the first non-null assignment wins.
 */
using prileno.vCCAPI.Common;

namespace prileno.vCCAPI.Helper
{
    public class TraceLogAccessor
    {
        #region private constants
        private static ITraceLog m_TraceLog;
        #endregion

        #region public constants
        public static ITraceLog TraceLog
        {
            get { return m_TraceLog; }
            set { if (m_TraceLog == null) m_TraceLog = value; }
        }
        #endregion
    }
}
