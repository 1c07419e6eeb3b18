using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.Log;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.Lock;
using PlatformLogType = Welbetor.IA.iPCS.Platform.Infra.Common.LogType;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP
{
    /// <summary>
    /// Shared Memory NATIVE operation class
    /// </summary>
    public unsafe class CASPSharedMemory : IDisposable
    {
        //--------------------------------------------------------------
        // Members
        //--------------------------------------------------------------
        /// <summary>
        /// Memory Mapping handle
        /// </summary>
        private void* m_hMemoryArea;

        /// <summary>
        /// Shared memory area structure
        /// </summary>
        private ASPSharedDataInternal* m_pMemoryArea;

        /// <summary>
        /// Mutex object
        /// </summary>
        private Mutex m_mutex;

        //--------------------------------------------------------------
        // Private methods
        //--------------------------------------------------------------
        /// <summary>
        /// Lock process
        /// </summary>
        private void Lock()
        {
            //--------------------------------------------------------------
            // [FIX]
            // Exception may occur below code because of exceptional reason.
            // Concretely speaking, process of other application has finished
            // while locked this mutex.
            // Therefore, this exception is because of exceptional reason
            // and would rather be processed normally, in most case.
            //
            // Please refer for detail:
            // http://msdn.microsoft.com/ja-jp/library/system.threading.waithandle.waitone(VS.80,en-us).aspx
            //
            // So this code catch this exception and discard it.
            //--------------------------------------------------------------

            //--------------------------------------------------------------
            // Before locking...
            //--------------------------------------------------------------
            if (m_mutex == null)
                throw new Common.CustomException.ASPUnexpectedApplicationProcessingException("Shared Memory's Mutex is not created yet. This is not expected.");

            //--------------------------------------------------------------
            // Lock
            //--------------------------------------------------------------
            try
            {
                // Blocks with no timeout until no other thread or process holds the system-wide
                // mutex. If the previous owner exited without releasing it, WaitOne throws
                // AbandonedMutexException, but this thread still acquires the mutex, so Unlock
                // must still follow.
                m_mutex.WaitOne(Timeout.Infinite);
            }
            catch (AbandonedMutexException e)
            {
                // The abandoned case is logged and swallowed, so Lock returns normally while
                // holding the mutex, the same as after a plain wait.
                LogUtil.Write(PlatformLogType.DEBUG, "AbandonedMutexException was raised while locking Shared Memory. It may because of unexpected exit of previous process. The exception information may includes the previous process's exception information as follows:");
                LogUtil.Write(PlatformLogType.DEBUG, e);
                LogUtil.Write(PlatformLogType.INFORMATION, "process continues because this exception is because of previous process.");
            }
        }//Lock

        /// <summary>
        /// Unlock process
        /// </summary>
        private void Unlock()
        {
            // ReleaseMutex throws if the calling thread does not own the mutex, so every Unlock
            // must pair with a Lock on the same thread.
            if (m_mutex == null)
                throw new Common.CustomException.ASPUnexpectedApplicationProcessingException("Shared Memory's Mutex is not created yet. This is not expected.");
            
            m_mutex.ReleaseMutex();
        }//Unlock

        //--------------------------------------------------------------
        // Public methods
        //--------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public CASPSharedMemory()
        {
            //--------------------------------------------------------------
            // For destructor checking
            //--------------------------------------------------------------
            m_hMemoryArea = null;
            // Null pointers mark "no view mapped". Cleanup and GetActiveASPWindowInfo test for
            // null before touching native memory.
            m_pMemoryArea = null;

            //--------------------------------------------------------------
            //  Create Mutex
            //--------------------------------------------------------------
            bool is_new_object; //In most case, outcome of this variable is false.

            // Every process uses the same name, so all of them share one lock. It is created
            // without an initial owner, so construction never locks. is_new_object is false when
            // another process already created the mutex.
            m_mutex = new Mutex(
                false,
                SharedMemoryRangeUtil.MakeRangeString("ASP_UI_SHARED_MEMORY_MUTEX"),
                out is_new_object,
                MutexSecurityUtil.GetMutexSecurity());

            //--------------------------------------------------------------
            //  Create Shared Memory
            //--------------------------------------------------------------
            // Every process opens the same named mapping, backed by the paging file. When the
            // mapping or its view fails, the pointers stay null.
            m_hMemoryArea = CASPSharedMemoryWrapper.CreateFileMapping(
                (void*)-1, //INVALID_HANDLE_VALUE
                null,
                CASPSharedMemoryWrapper.PAGE_READWRITE,
                0,
                (uint)sizeof(ASPSharedDataInternal),
                SharedMemoryRangeUtil.MakeRangeString("ASP_UI_SHARED_MEMORY"));

            if (m_hMemoryArea != null)
                m_pMemoryArea = (ASPSharedDataInternal*)CASPSharedMemoryWrapper.MapViewOfFile(
                    m_hMemoryArea, CASPSharedMemoryWrapper.FILE_MAP_ALL_ACCESS, 0, 0, UIntPtr.Zero);
        }//Constructor

        /// <summary>
        /// Cleanup
        /// </summary>
        public void Cleanup()
        {
            //--------------------------------------------------------------
            // Release Shared Memory's Area
            //--------------------------------------------------------------
            if (m_pMemoryArea != null)
            {
                // The view is unmapped before its mapping handle is closed. Each field is reset to
                // null, so calling Cleanup again does nothing.
                CASPSharedMemoryWrapper.UnmapViewOfFile(m_pMemoryArea);
                m_pMemoryArea = null;
            }

            if (m_hMemoryArea != null)
            {
                CASPSharedMemoryWrapper.CloseHandle(m_hMemoryArea);
                m_hMemoryArea = null;
            }

            //--------------------------------------------------------------
            // Close Mutex
            // [MEMO]
            //    The mutex object's release is not needed
            //    (this mutex has been created without initial owner attribute.)
            //    Only its handle is closed.
            //--------------------------------------------------------------
            if (m_mutex != null)
            {
                m_mutex.Close();
                m_mutex = null;
            }
        }//Cleanup

        /// <summary>
        /// Read active ASP's window information from share memory.
        /// </summary>
        public CASPSharedData GetActiveASPWindowInfo()
        {
            // With no mapped view this returns null without locking, so callers must handle null.
            if (m_pMemoryArea != null)
            {
                Lock();
                try
                {
                    // The record is copied into a managed object while locked, so a concurrent
                    // writer cannot change it halfway through the read. Finally still runs after
                    // the return.
                    return new CASPSharedData(m_pMemoryArea);
                }
                finally
                {
                    Unlock();
                }
            }
            else
                return null;
        }//GetActiveASPWindowInfo

        /// <summary>
        /// Set (store) new active ASP's window information from share memory.
        /// </summary>
        public void SetActiveASPWindowInfo(CASPSharedData new_shared_data)
        {
            try
            {
                Lock();

                // new_shared_data must not be null. The copy into the shared record is done
                // entirely under the lock.
                new_shared_data.CopyTo(m_pMemoryArea);
            }
            finally
            {
                Unlock();
            }
        }//SetActiveASPWindowInfo

        /// <summary>
        /// Set active ASP window information as empty.
        /// </summary>
        public void SetEmptyActiveASPWindowInfo()
        {
            // Overwrites the shared record with a zero handle, empty arguments and session 0.
            SetActiveASPWindowInfo(new CASPSharedData(IntPtr.Zero, string.Empty, 0));
        }//SetEmptyActiveASPWindowInfo

        //--------------------------------------------------------------
        // Destructor
        //--------------------------------------------------------------
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Native resources and the mutex handle are released only on an explicit Dispose.
                Cleanup();
            }
        }//Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); 
        }
    }
}
