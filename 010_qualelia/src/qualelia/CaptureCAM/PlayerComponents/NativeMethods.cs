using System;

namespace qualelia.CaptureCAM.PlayerComponents
{
    /// <summary>
    /// COM set-up of the export thread; the stand-in export graph uses no COM, so these do nothing.
    /// </summary>
    internal static class NativeMethods
    {
        internal static int CoInitialize(IntPtr reserved) => 0;

        internal static void CoUninitialize()
        {
        }
    }
}
