using System;
using System.Reflection;
using System.Text;

namespace qualelia.CaptureCAM.Utility.GAC
{
  /// <summary>
  /// Full display name and version of one assembly-cache entry.
  /// </summary>
  internal class AssemblyDescription
  {
    // ASM_DISPLAYF_VERSION | ASM_DISPLAYF_CULTURE | ASM_DISPLAYF_PUBLIC_KEY_TOKEN
    private const int DisplayFlags = 0x7;

    public AssemblyDescription(Fusion.IAssemblyName name)
    {
      int size = 0;
      name.GetDisplayName(null, ref size, DisplayFlags);
      StringBuilder text = new StringBuilder(size);
      name.GetDisplayName(text, ref size, DisplayFlags);
      DisplayName = text.ToString();
    }

    public string DisplayName { get; }

    public Version Version => new AssemblyName(DisplayName).Version;
  }
}
