using System.Security.Principal;
using System.Threading;

using prileno.vCCAPI.Common;

namespace prileno.vCCAPI.User
{
    public class vCCUser
    {
        /// <summary>
        /// Casts the current thread principal's identity to IvCCIdentity; any other identity type
        /// throws InvalidCastException.
        /// </summary>
        public static IvCCIdentity GetUserIdentity()
        {
            return (IvCCIdentity)Thread.CurrentPrincipal.Identity;
        }
    }
}
