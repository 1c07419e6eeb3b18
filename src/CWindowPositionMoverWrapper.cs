/*
 * Declares the user32 calls for checking whether a window is minimized, changing its show state
 * and bringing it to the foreground.
 */
using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP
{
    /// <summary>
    /// Window Position Mover native calls (user32)
    /// </summary>
    public static class CWindowPositionMoverWrapper
    {
        /// <summary>
        /// Nonzero means the window is minimized.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hWnd);
    }
}
