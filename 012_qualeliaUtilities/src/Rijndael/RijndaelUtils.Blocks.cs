using System.Runtime.InteropServices;

namespace qualelia.Utilities.Rijndael
{
    partial class RijndaelUtils
    {
        /// <summary>Fixed-size blocks that Memmove copies in one move.</summary>
        [StructLayout(LayoutKind.Sequential, Size = 16)]
        internal struct Block16 { }

        [StructLayout(LayoutKind.Sequential, Size = 64)]
        internal struct Block64 { }
    }
}
