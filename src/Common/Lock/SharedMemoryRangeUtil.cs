namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.Lock
{
    /// <summary>
    /// Shared memory range utility
    /// </summary>
    public static class SharedMemoryRangeUtil
    {
        /// <summary>
        /// Make the system-wide name of a kernel object, shared by the processes of every session.
        /// </summary>
        public static string MakeRangeString(string name)
        {
            return "Global\\" + name;
        }//MakeRangeString
    }
}
