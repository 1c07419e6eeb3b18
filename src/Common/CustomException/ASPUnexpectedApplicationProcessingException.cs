using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.CustomException
{
    /// <summary>
    /// Unexpected application processing exception
    /// </summary>
    public class ASPUnexpectedApplicationProcessingException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ASPUnexpectedApplicationProcessingException(string message)
            : base(message)
        {
        }//Constructor
    }
}
