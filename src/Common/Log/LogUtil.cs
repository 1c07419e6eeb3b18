using System;
using System.Diagnostics;
using PlatformLogType = Welbetor.IA.iPCS.Platform.Infra.Common.LogType;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.Log
{
    /// <summary>
    /// Log utility
    /// </summary>
    public static class LogUtil
    {
        /// <summary>
        /// Write a message through Trace, with the log type as category.
        /// </summary>
        public static void Write(PlatformLogType log_type, string message)
        {
            Trace.WriteLine(message, log_type.ToString());
        }//Write

        /// <summary>
        /// Write an exception's information.
        /// </summary>
        public static void Write(PlatformLogType log_type, Exception e)
        {
            Write(log_type, e.ToString());
        }//Write
    }
}
