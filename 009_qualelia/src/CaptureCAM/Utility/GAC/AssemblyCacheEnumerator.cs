/*
 * Walks the assemblies in the global assembly cache through the Fusion enumeration interface,
 * optionally filtered by an assembly name. Initialise creates the enumerator once at construction
 * and throws for any failing HRESULT. Callers then call GetNextAssembly repeatedly until it
 * returns null, and after that it keeps returning null.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace qualelia.CaptureCAM.Utility.GAC
{
  /// <summary>
  /// This class implements the logic for enumerating assemblies within the
  /// assembly cache.
  /// </summary>
  [ComVisible(false)]
  internal class AssemblyCacheEnumerator
  {
    /// <summary>
    /// Created in Initialise and used only by GetNextAssembly; done latches at the end so the COM
    /// enumerator is not called again.
    /// </summary>
    private Fusion.IAssemblyEnum assemblyEnumerator = null;
    private bool done = false;

    /// <summary>
    /// Creates a new enumerator for the assembly cache that will contain all assemblies.
    /// </summary>
    public AssemblyCacheEnumerator()
    {
      Initialise(null);
    }

    /// <summary>
    /// Creates a new enumerator for the assembly cache that will contain all assemblies of the specified name.
    /// </summary>
    /// <param name="assemblyName"></param>
    public AssemblyCacheEnumerator(string assemblyName)
    {
      Initialise(assemblyName);
    }

    private void Initialise(string assemblyName)
    {
      Fusion.IAssemblyName nameObject = null;

      if (assemblyName != null)
      {
        // The name is parsed as a display name into a filter object; a null name leaves the filter
        // null, which enumerates every cached assembly.
        int result = Fusion.FusionImports.CreateAssemblyNameObject(out nameObject, assemblyName, Fusion.CREATE_ASM_NAME_OBJ_FLAGS.CANOF_PARSE_DISPLAY_NAME, IntPtr.Zero);
        if (result < 0)
          Marshal.ThrowExceptionForHR(result);
      }

      int hr = Fusion.FusionImports.CreateAssemblyEnum(out assemblyEnumerator, IntPtr.Zero, nameObject, Fusion.ASM_CACHE_FLAGS.ASM_CACHE_GAC, System.IntPtr.Zero);
      if (hr < 0)
        Marshal.ThrowExceptionForHR(hr);
    }

    public Fusion.IAssemblyName GetNextAssembly()
    {
      if(done)
        return null;

      int hr;
      Fusion.IAssemblyName nameObject = null;
      hr = assemblyEnumerator.GetNextAssembly(IntPtr.Zero, out nameObject, 0);
      if (hr < 0)
        Marshal.ThrowExceptionForHR(hr);

      // A null name object with a non-negative HRESULT marks the end of the cache.
      if(nameObject == null)
      {
        done = true;
        return null;
      }
      return nameObject;
    }
  }
}
