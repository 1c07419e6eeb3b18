using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.CommonCPP.String;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP
{
    /// <summary>
    /// Shared Data Class
    /// </summary>
    public class CASPSharedData : IDisposable
    {
        //--------------------------------------------------------------
        // Members
        //--------------------------------------------------------------
        /// <summary>
        /// Active window handle
        /// </summary>
        public IntPtr ActiveWindowHandle;

        /// <summary>
        /// Command arguments
        /// </summary>
        public string CommandArgs;

        /// <summary>
        /// Session ID
        /// </summary>
        public int SessionID;

        //--------------------------------------------------------------
        // Constructor (For read)
        //--------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe CASPSharedData(ASPSharedDataInternal* pMemoryArea)
        {
            // Reads straight from native memory, so the caller must hold the shared-memory lock.
            // CASPSharedMemory does so in GetActiveASPWindowInfo.
            ActiveWindowHandle = pMemoryArea->ActiveWindowHandle;
            // At most 1024 characters are taken from the fixed CommandArgs buffer of the native
            // record.
            CommandArgs = CDotNetStringUtil.MakeStringFromCharBuffer(
                pMemoryArea->CommandArgs, 1024);
            SessionID = pMemoryArea->SessionID;
        }//Constructor

        //--------------------------------------------------------------
        // Constructor (For write)
        //--------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public CASPSharedData(
            IntPtr active_window_handle,
            string command_args,
            int session_id)
        {
            ActiveWindowHandle = active_window_handle;
            // The string is stored as given. Any length limit applies only when it is written to
            // shared memory.
            CommandArgs = command_args;
            SessionID = session_id;
        }//Constructor

        //--------------------------------------------------------------
        // Copy (For write)
        //--------------------------------------------------------------
        /// <summary>
        /// Copy to the native record. At most 1024 characters of CommandArgs are written, and '\0'
        /// fills the rest of the buffer.
        /// </summary>
        public unsafe void CopyTo(ASPSharedDataInternal* pMemoryArea)
        {
            pMemoryArea->ActiveWindowHandle = ActiveWindowHandle;
            for (int i = 0; i < 1024; i++)
                pMemoryArea->CommandArgs[i] = (i < CommandArgs.Length) ? CommandArgs[i] : '\0';
            pMemoryArea->SessionID = SessionID;
        }//CopyTo

        //--------------------------------------------------------------
        // Destructor
        //--------------------------------------------------------------
        /// <summary>
        /// Cleanup
        /// </summary>
        private void Cleanup()
        {
            // Resets to the same values SetEmptyActiveASPWindowInfo writes: zero handle, empty
            // string, session 0.
            ActiveWindowHandle = IntPtr.Zero;
            CommandArgs = string.Empty;
            SessionID = 0;
        }//Cleanup

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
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
