using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.Log;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.CommonCPP;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.CommonCPP.String;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP
{
    /// <summary>
    /// ODBH管理テーブル操作Reader
    /// </summary>
    public class CODBHReader : IDisposable
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public CODBHReader()
        {
            
        }//Constructor

        #endregion

        #region PRIVATE FUNCTIONS

        /// <summary>
        /// Cleanup
        /// </summary>
        private void Cleanup()
        {
            //Do nothing.
            //Cannot release variables because this method does not exist primitive code.
        }//Cleanup

        #endregion

        #region DESTRUCTOR

        /// <summary>
        /// Holds no resources, so Cleanup is empty. Dispose only lets callers wrap the reader in a
        /// using block.
        /// </summary>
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

        #endregion
    }
}
