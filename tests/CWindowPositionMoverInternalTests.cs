/*
 * Minimizes a window, checks that activation restores it, and checks that a zero handle is
 * refused.
 */
using System;
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP.Tests
{
    /// <summary>
    /// Active window brought to the front
    /// </summary>
    public class CWindowPositionMoverInternalTests
    {
        [Fact]
        public void MinimizedWindowIsRestoredAndActivated()
        {
            IntPtr window = new IntPtr(0x40);
            // 6 is SW_MINIMIZE.
            CWindowPositionMoverWrapper.ShowWindow(window, 6);

            using (CWindowPositionMoverInternal mover = new CWindowPositionMoverInternal())
            {
                Assert.True(mover.ActivateASPWindow(window));
                Assert.Equal(0, CWindowPositionMoverWrapper.IsIconic(window));
                // A zero handle yields false instead of an exception.
                Assert.False(mover.ActivateASPWindow(IntPtr.Zero));
            }
        }
    }
}
