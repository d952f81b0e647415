using System;
using System.Runtime.Serialization;

namespace qualelia.Utilities.FileBuffer;

/// <summary>
/// Serialized by data contract; renaming a member breaks configurations that were already stored.
/// </summary>
[DataContract]
public class FileBufferConfiguration
{
  #region "Data Members"
  //this is the only constant parameter, since it determines
  //how the buffer index is managed
  [DataMember]
  public string FileBufferPath;
  //no real index file can be defined, since the buffer could be shared by several writer threads
  [DataMember]
  public double MaxFileBufferSizeInGB; //maximum size of the file buffer on disk
  [DataMember]
  public double MaxBufferSizeInMB; //maximum size of the memory index(could also be substituted by the maximum number of items)
  [DataMember]
  public int MaxFileBufferHours; //maximum time to store items in the file buffer
  [DataMember]
  public bool UseFileBuffer;
  [DataMember]
  public bool PersistentFileBuffer;
  [DataMember]
  public bool PeriodicFlushEnabled;
  [DataMember]
  public int PeriodicFlushTimeoutMs;
  [DataMember]
  public int MinimumNumberOfSegments; //minimum number of data files kept as buffer
  #endregion
  #region "Constructor"
  /// <summary>
  /// Defaults: 8 MB memory, 2 GB on disk, 48 hours, 8 segments, and a 10 s flush timeout that is
  /// turned off.
  /// </summary>
  public FileBufferConfiguration()
  {
    MaxBufferSizeInMB = 8;
    MaxFileBufferSizeInGB = 2;
    MaxFileBufferHours = 48;
    FileBufferPath = string.Empty;
    UseFileBuffer = false;
    PersistentFileBuffer = false;
    MinimumNumberOfSegments = 8;
    PeriodicFlushEnabled = false;
    PeriodicFlushTimeoutMs = 10000; //10 seconds
  }

  /// <summary>
  /// Copy constructor; the fields must be kept in step with IsSame.
  /// </summary>
  public FileBufferConfiguration(FileBufferConfiguration original)
  {
    MaxBufferSizeInMB = original.MaxBufferSizeInMB;
    MaxFileBufferSizeInGB = original.MaxFileBufferSizeInGB;
    MaxFileBufferHours = original.MaxFileBufferHours;
    FileBufferPath = original.FileBufferPath;
    UseFileBuffer = original.UseFileBuffer;
    PersistentFileBuffer = original.PersistentFileBuffer;
    MinimumNumberOfSegments = original.MinimumNumberOfSegments;
    PeriodicFlushEnabled = original.PeriodicFlushEnabled;
    PeriodicFlushTimeoutMs = original.PeriodicFlushTimeoutMs;
  }
  #endregion
  #region "Methods"
  /// <summary>
  /// Compares the path without regard to case and the sizes exactly; a null FileBufferPath on this
  /// side throws.
  /// </summary>
  public virtual bool IsSame(FileBufferConfiguration buffer)
  {
    if (buffer == null)
      return false;

    if (MaxBufferSizeInMB != buffer.MaxBufferSizeInMB)
      return false;
    if (MaxFileBufferSizeInGB != buffer.MaxFileBufferSizeInGB)
      return false;
    if (MaxFileBufferHours != buffer.MaxFileBufferHours)
      return false;
    if (!FileBufferPath.Equals(buffer.FileBufferPath, StringComparison.InvariantCultureIgnoreCase))
      return false;
    if (UseFileBuffer != buffer.UseFileBuffer)
      return false;
    if (PersistentFileBuffer != buffer.PersistentFileBuffer)
      return false;
    if (MinimumNumberOfSegments != buffer.MinimumNumberOfSegments)
      return false;
    if (PeriodicFlushEnabled != buffer.PeriodicFlushEnabled)
      return false;
    if (PeriodicFlushTimeoutMs != buffer.PeriodicFlushTimeoutMs)
      return false;
    return true;
  }
  #endregion
}
