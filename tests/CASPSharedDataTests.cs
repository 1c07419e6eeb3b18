/*
 * Writes records into a stack struct with CopyTo and reads them back through the pointer
 * constructor, checking every field and the cut at the buffer size.
 */
using System;
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP.Tests
{
    /// <summary>
    /// Shared record written with CopyTo and read back with the read constructor
    /// </summary>
    public unsafe class CASPSharedDataTests
    {
        private static CASPSharedData RoundTrip(ASPSharedDataInternal* record, CASPSharedData data)
        {
            data.CopyTo(record);
            return new CASPSharedData(record);
        }//RoundTrip

        [Fact]
        public void RecordKeepsWhatWasWrittenAndCutsArgumentsAt1024()
        {
            ASPSharedDataInternal record;
            // 1100 characters, 76 more than the 1024-char buffer, so only the 1000 x's and the
            // first 24 y's come back.
            string long_args = new string('x', 1000) + new string('y', 100);

            CASPSharedData read = RoundTrip(&record, new CASPSharedData(new IntPtr(0x1234), "-tag FIC100", 3));
            Assert.Equal(new IntPtr(0x1234), read.ActiveWindowHandle);
            Assert.Equal("-tag FIC100", read.CommandArgs);
            Assert.Equal(3, read.SessionID);

            Assert.Equal(long_args.Substring(0, 1024), RoundTrip(&record, new CASPSharedData(IntPtr.Zero, long_args, 0)).CommandArgs);
            // Writing a shorter value after the long one must not leave the old tail behind.
            Assert.Equal("short", RoundTrip(&record, new CASPSharedData(IntPtr.Zero, "short", 0)).CommandArgs);
        }
    }
}
