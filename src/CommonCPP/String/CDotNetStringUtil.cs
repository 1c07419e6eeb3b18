namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.CommonCPP.String
{
    /// <summary>
    /// .NET string utility
    /// </summary>
    public static class CDotNetStringUtil
    {
        /// <summary>
        /// Make a string of the characters up to the first '\0', at most max_length of them.
        /// </summary>
        public static unsafe string MakeStringFromCharBuffer(char* buffer, int max_length)
        {
            int length = 0;
            while (length < max_length && buffer[length] != '\0')
                length++;

            return new string(buffer, 0, length);
        }//MakeStringFromCharBuffer
    }
}
