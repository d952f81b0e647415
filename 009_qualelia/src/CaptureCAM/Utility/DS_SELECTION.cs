/*
 * Uses a sequential Unicode layout so it can be marshalled field by field; field order and types
 * must stay as they are.
 */
using System;
using System.Runtime.InteropServices;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// One object chosen in the Windows object-picker dialog.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DS_SELECTION
    {
        [MarshalAs(UnmanagedType.LPWStr)] public string pwzName;
        [MarshalAs(UnmanagedType.LPWStr)] public string pwzADsPath;
        [MarshalAs(UnmanagedType.LPWStr)] public string pwzClass;
        [MarshalAs(UnmanagedType.LPWStr)] public string pwzUPN;
        /// <summary>
        /// Left as a raw IntPtr, so no marshalling is done for the fetched attributes.
        /// </summary>
        public IntPtr pvarFetchedAttributes;
        public uint flScopeType;
    }
}
