/*
 * Declares the exception that signals an assembly offered for the global assembly cache lacks a
 * strong name; it carries no message.
 */
using System;

namespace qualelia.CaptureCAM.Utility.GAC
{
  /// <summary>
  /// Public exception thrown when using <see cref="GlobalAssemblyCache.Install"/> to attempt to install an
  /// assembly to the GAC that is not strongly named.
  /// </summary>
  public class AssemblyMustBeStronglyNamedException : Exception
  {
    public AssemblyMustBeStronglyNamedException() { }
  }
}
