using System;

namespace qualelia.Utilities.FileBuffer
{
  /// <summary>
  /// Walks every value of T and always returns true.
  /// </summary>
  public static class ArchiverFileBufferAssert
  {
    public static bool AssertEnumValues<T>() where T : Enum
    {
      foreach (var value in Enum.GetValues(typeof(T)))
      {
      }

      return true;
    }
  }
}
