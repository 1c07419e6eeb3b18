using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.Common.Log;
using PlatformLogType = Welbetor.IA.iPCS.Platform.Infra.Common.LogType;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP
{
    /// <summary>
    /// HIS状態管理テーブル操作Reader
    /// </summary>
    public class CHISStatusReader : IDisposable
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public CHISStatusReader()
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
        /// Holds no resources, and Cleanup does nothing. Dispose lets callers use the class in a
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
