/*
 * Covers two cases: a record stored by one instance, read by another, overwritten and then cleared
 * to zero values; and a read after another thread abandoned the named mutex, followed by a
 * repeated Cleanup.
 */
using System;
using System.Reflection;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.Lock;
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP.Tests
{
    /// <summary>
    /// Active window record stored and read through the shared memory
    /// </summary>
    public class CASPSharedMemoryTests
    {
        [Fact]
        public void RecordStoredByOneInstanceIsReadByAnother()
        {
            // Separate instances show that the record reaches an object other than the one that
            // wrote it.
            using (CASPSharedMemory writer = new CASPSharedMemory())
            using (CASPSharedMemory reader = new CASPSharedMemory())
            {
                writer.SetActiveASPWindowInfo(new CASPSharedData(new IntPtr(0x10), "-tag FIC100", 2));
                CASPSharedData read = reader.GetActiveASPWindowInfo();
                Assert.Equal(new IntPtr(0x10), read.ActiveWindowHandle);
                Assert.Equal("-tag FIC100", read.CommandArgs);
                Assert.Equal(2, read.SessionID);

                // A second write replaces every field, so no value from the first record remains.
                writer.SetActiveASPWindowInfo(new CASPSharedData(new IntPtr(0x20), "-tag TIC200", 5));
                read = reader.GetActiveASPWindowInfo();
                Assert.Equal(new IntPtr(0x20), read.ActiveWindowHandle);
                Assert.Equal("-tag TIC200", read.CommandArgs);
                Assert.Equal(5, read.SessionID);

                // Clearing leaves a zero handle, an empty argument string and session 0.
                writer.SetEmptyActiveASPWindowInfo();
                read = reader.GetActiveASPWindowInfo();
                Assert.Equal(IntPtr.Zero, read.ActiveWindowHandle);
                Assert.Equal("", read.CommandArgs);
                Assert.Equal(0, read.SessionID);
            }
        }

        [Fact]
        public void CleanupAndAbandonedMutexAreHandled()
        {
            using (CASPSharedMemory shared_memory = new CASPSharedMemory())
            {
                shared_memory.SetActiveASPWindowInfo(new CASPSharedData(new IntPtr(0x30), "-abandoned", 7));

                // The owner thread ends without releasing the mutex.
                Thread owner = new Thread(() =>
                    new Mutex(false, SharedMemoryRangeUtil.MakeRangeString("ASP_UI_SHARED_MEMORY_MUTEX")).WaitOne());
                // Starting and then joining the thread means it has ended while holding the global
                // mutex, so the next wait on that mutex reports it as abandoned.
                owner.Start();
                owner.Join();

                // The read must still succeed and return the record stored before.
                CASPSharedData read = shared_memory.GetActiveASPWindowInfo();
                Assert.Equal("-abandoned", read.CommandArgs);
                Assert.Equal(7, read.SessionID);

                // The private m_mutex field is read through reflection so its handle can be
                // checked after Cleanup.
                SafeWaitHandle mutex_handle = ((Mutex)typeof(CASPSharedMemory)
                    .GetField("m_mutex", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(shared_memory)).SafeWaitHandle;
                shared_memory.Cleanup();
                Assert.True(mutex_handle.IsClosed);
                // After Cleanup the getter returns null instead of a record.
                Assert.Null(shared_memory.GetActiveASPWindowInfo());
                // A second Cleanup must not throw.
                shared_memory.Cleanup();
            }
        }
    }
}
