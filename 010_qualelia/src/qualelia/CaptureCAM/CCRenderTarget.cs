using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace qualelia.CaptureCAM
{
    /// <summary>
    /// Native window host for video output. The handle must exist before the graph can render into
    /// it.
    /// </summary>
    public partial class CCRenderTarget : System.Windows.Forms.Control
    {
        public void InitializeHandle()
        {
            // Forces creation of the Win32 handle even if the control is not yet shown, so the
            // handle can be handed to the renderer early.
            CreateHandle();
        }

        #region Members

        protected unsafe CDSGraphManager* graph;
        protected bool bOnlyEventMessages = false;
        #endregion

        #region Methods

        /// <summary>Disposes any allocated memory.</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources;
        /// false to release unmanaged resources only.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // base.Dispose runs in finally so the window handle is still released if Free throws.
            if (disposing)
            {
                try
                {
                    Free();
                }
                finally
                {
                    // Ask for additional cleanup code of parent implementation.
                    base.Dispose(true);
                }
            }
            else
            {
                // Ask for additional cleanup code of parent implementation.
                base.Dispose(false);
            }
        }

        private void Free()
        {
            
        }
        #endregion

        public unsafe void RemoveGraph()
        {
            // Only drops the pointer. Releasing the graph is left to whoever owns it.
            graph = null;
        }
    }
}
