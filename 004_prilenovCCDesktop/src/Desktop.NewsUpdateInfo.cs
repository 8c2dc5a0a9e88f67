/*
 * Extends the partial Desktop form with a static flag that starts true and a nested public class
 * holding an update flag and two news ids.
 */
using System.Windows.Forms;
using prileno.vCCAPI.Common;

namespace prileno.vCCDesktop
{
    internal partial class Desktop : Form, IDesktop
    {
        #region Fields
        /// <summary>
        /// Static, so one value is shared across all Desktop instances.
        /// </summary>
        private static bool m_SaveCurrentConnection = true;
        #endregion

        #region Helper classes
        public class NewsUpdateInfo
        {
            /// <summary>
            /// Constructor 
            /// </summary>
            public NewsUpdateInfo(int oldNewsId)
            {
                // Only OldNewsId is set here, leaving UpdateAvailable false and NewNewsId 0.
                OldNewsId = oldNewsId;
            }

            /// <summary>
            /// Constructor
            /// </summary>
            public NewsUpdateInfo(bool updateAvailable, int newNewsId, int oldNewsId)
            {
                UpdateAvailable = updateAvailable;
                NewNewsId = newNewsId;
                OldNewsId = oldNewsId;
            }

            public bool UpdateAvailable { get; set; }
            public int NewNewsId { get; set; }
            public int OldNewsId { get; set; }
        }

        #endregion
    }
}
