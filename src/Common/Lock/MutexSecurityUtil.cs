using System.Security.AccessControl;
using System.Security.Principal;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.Lock
{
    /// <summary>
    /// Mutex security utility
    /// </summary>
    public static class MutexSecurityUtil
    {
        /// <summary>
        /// Make a mutex security that allows everyone full control.
        /// </summary>
        public static MutexSecurity GetMutexSecurity()
        {
            MutexSecurity security = new MutexSecurity();
            security.AddAccessRule(new MutexAccessRule(
                new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                MutexRights.FullControl,
                AccessControlType.Allow));
            return security;
        }//GetMutexSecurity
    }
}
