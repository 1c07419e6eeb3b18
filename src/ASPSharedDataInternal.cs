using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP
{
    /// <summary>
    /// Shared data record in shared memory
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct ASPSharedDataInternal
    {
        /// <summary>
        /// Active window handle
        /// </summary>
        public IntPtr ActiveWindowHandle;

        /// <summary>
        /// Command arguments, '\0' after the last character
        /// </summary>
        public fixed char CommandArgs[1024];

        /// <summary>
        /// Session ID
        /// </summary>
        public int SessionID;
    }
}
