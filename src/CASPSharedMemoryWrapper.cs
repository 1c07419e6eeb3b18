/*
 * Declares the kernel32 entry points and the protection and access flags for a named memory
 * mapping: create the mapping, map a view of it, and later unmap the view and close the mapping
 * handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP
{
    /// <summary>
    /// Shared Memory native calls (kernel32)
    /// </summary>
    public static unsafe class CASPSharedMemoryWrapper
    {
        //--------------------------------------------------------------
        // Constants
        //--------------------------------------------------------------
        /// <summary>
        /// Page protection: read and write
        /// </summary>
        public const uint PAGE_READWRITE = 0x04;

        /// <summary>
        /// View access: read and write
        /// </summary>
        public const uint FILE_MAP_ALL_ACCESS = 0xF001F;

        //--------------------------------------------------------------
        // Native methods
        //--------------------------------------------------------------
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern void* CreateFileMapping(
            void* hFile,
            void* lpFileMappingAttributes,
            uint flProtect,
            uint dwMaximumSizeHigh,
            uint dwMaximumSizeLow,
            string lpName);

        /// <summary>
        /// A byte count of zero maps the whole mapping; the returned pointer is null if the view
        /// cannot be mapped.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void* MapViewOfFile(
            void* hFileMappingObject,
            uint dwDesiredAccess,
            uint dwFileOffsetHigh,
            uint dwFileOffsetLow,
            UIntPtr dwNumberOfBytesToMap);

        /// <summary>
        /// Returns nonzero on success; the pointer must be the base address that MapViewOfFile
        /// returned.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int UnmapViewOfFile(void* lpBaseAddress);

        /// <summary>
        /// Returns nonzero on success and zero on failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int CloseHandle(void* hObject);
    }
}
