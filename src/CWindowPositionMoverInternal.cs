using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.UICPP
{
    /// <summary>
    /// Native Window Position Mover
    /// </summary>
    public unsafe class CWindowPositionMoverInternal : IDisposable
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public CWindowPositionMoverInternal()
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

        #region ACTIVATE WINDOW

        /// <summary>
        /// Activate ASP window
        /// </summary>
        public bool ActivateASPWindow(IntPtr pWndHnd)
        {
            // A minimized window is restored first with ShowWindow command value 1, then brought
            // to the front. True is returned only when SetForegroundWindow reports nonzero. The
            // handle is not checked for zero or validity here.

            //----------------------------------------------------------
            // If iconized, restore.
            //----------------------------------------------------------
            if (CWindowPositionMoverWrapper.IsIconic(pWndHnd) != 0)
                CWindowPositionMoverWrapper.ShowWindow(pWndHnd, 1);

            //----------------------------------------------------------
            // Activate
            //----------------------------------------------------------
            if (CWindowPositionMoverWrapper.SetForegroundWindow(pWndHnd) != 0)
                return true;
            else
                return false;
        }//ActivateASPWindow

        #endregion
    }
}
