using System;

namespace qualelia.Utilities.FileBuffer
{
  /// <summary>
  /// Base class for all batches written by the ArchiverFileBuffer class
  /// </summary>
  [Serializable]
  public abstract class ArchiverBatch : IArchiverBatch
  {
    #region IArchiverBatch Members
    /// <summary>
    /// Begin timestamp of the batch
    /// </summary>
    public virtual DateTime BeginTs { get; set; }

    /// <summary>
    /// End timestamp of the batch
    /// </summary>
    public virtual DateTime EndTs { get; set; }

    /// <summary>
    /// Amount of data written to the buffer file (just for internal use).
    /// Does not include file record header.
    /// </summary>
    public virtual int BufferedSize { get; set; }

    /// <summary>
    /// Number of rows contained in this batch
    /// </summary>
    public virtual int RowCount => 1;
    #endregion
  }
}
