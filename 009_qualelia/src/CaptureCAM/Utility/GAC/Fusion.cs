/*
 * Declares COM interop for fusion.dll, the Windows assembly-cache API. It covers two COM
 * interfaces, the flag enums their calls take, and two P/Invoke entry points: one builds an
 * assembly-name object from a display name, the other creates an enumerator over cache entries.
 * GetNextAssembly hands out IAssemblyName objects one at a time, and GetDisplayName fills a buffer
 * the caller supplies.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace qualelia.CaptureCAM.Utility.GAC
{
  /// <summary>
  /// The parts of the fusion.dll assembly-cache API that AssemblyCacheEnumerator and
  /// AssemblyDescription call (Windows only).
  /// </summary>
  internal static class Fusion
  {
    [ComImport, Guid("CD193BC0-B4BC-11d2-9833-00C04FC31D2E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAssemblyName
    {
      /// <summary>
      /// Declaration order sets the COM vtable slots, so these four methods must stay first and in
      /// this order; PreserveSig makes each return its HRESULT instead of throwing.
      /// </summary>
      [PreserveSig] int SetProperty(int id, IntPtr pv, int cb);
      [PreserveSig] int GetProperty(int id, IntPtr pv, ref int cb);
      [PreserveSig] int FinalizeName();
      [PreserveSig] int GetDisplayName([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder name, ref int cch, int flags);
    }

    [ComImport, Guid("21B8916C-F28E-11D2-A473-00C04F8EF448"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IAssemblyEnum
    {
      /// <summary>
      /// Same rule: this must remain the interface's first declared method.
      /// </summary>
      [PreserveSig] int GetNextAssembly(IntPtr pvReserved, out IAssemblyName ppName, int dwFlags);
    }

    internal enum CREATE_ASM_NAME_OBJ_FLAGS { CANOF_PARSE_DISPLAY_NAME = 0x1 }

    internal enum ASM_CACHE_FLAGS { ASM_CACHE_GAC = 0x2 }

    internal static class FusionImports
    {
      [DllImport("fusion.dll")]
      internal static extern int CreateAssemblyNameObject(out IAssemblyName ppName, [MarshalAs(UnmanagedType.LPWStr)] string szAssemblyName, CREATE_ASM_NAME_OBJ_FLAGS dwFlags, IntPtr pvReserved);

      [DllImport("fusion.dll")]
      internal static extern int CreateAssemblyEnum(out IAssemblyEnum ppEnum, IntPtr pUnkReserved, IAssemblyName pName, ASM_CACHE_FLAGS dwFlags, IntPtr pvReserved);
    }
  }
}
