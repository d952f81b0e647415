/*
 * Compares two byte arrays for identical contents by calling the C runtime's memcmp over their
 * whole length, after cheap reference, null and length checks.
 */
using System;
using System.Runtime.InteropServices;

namespace qualelia.CaptureCAM.Utility
{
    public static class ArrayCompare
    {
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int memcmp(byte[] b1, byte[] b2, UIntPtr count);

        public static bool CompareArray(this byte[] arr1, byte[] arr2)
        {
            // This also covers both arguments being null.
            if (arr1 == arr2) return true;
            if (arr1 == null || arr2 == null || arr1.Length != arr2.Length) return false;
            return memcmp(arr1, arr2, new UIntPtr((uint)arr1.Length)) == 0;
        }
    }
}
