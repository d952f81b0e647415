using System;
using System.Collections.Generic;
using System.IO;

namespace qualelia.Utilities.FileBuffer
{
  /// <summary>
  /// File Buffer Class specialized for archiving data in order to write file buffer faster.
  /// </summary>
  /// <typeparam name="TSchema">
  /// Contains all data which has to be written as helper information to the buffer files.
  /// (E.g. header data for ASCII logging)
  /// </typeparam>
  /// <typeparam name="TBatch">
  /// Contains the data values needed to restore the buffer content
  /// E.g. in case of ASCII Logging an item contains the timestamps and all the values to write
  /// </typeparam>
  public class ArchiverFileBuffer<TSchema, TBatch> : ArchiverBaseFileBuffer<TSchema, TBatch>
    where TSchema : class
    where TBatch : class, IArchiverBatch
  {
    /// <summary>
    /// Taken from the settings once in the constructor, so the schema and every batch in a buffer
    /// file go through the same serializer.
    /// </summary>
    protected IFileBufferSerializer binFormatter;

    #region "Constructors"
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="bufferName">Name of the buffer. Used in log messages and as file name.</param>
    /// <param name="generationHelper">The schema data</param>
    /// <param name="hasSchema">are schema data used in the attached IO device</param>
    /// <param name="settings">file buffer settings</param>
    public ArchiverFileBuffer(string bufferName, TSchema generationHelper, bool hasSchema, FileBufferSettings settings)
      : base(bufferName, generationHelper, hasSchema, settings)
    {
      binFormatter = Settings.Serializer;
    }

    /// <summary>
    /// Convenience overload that always writes and reads a schema record at the start of each
    /// buffer file.
    /// </summary>
    public ArchiverFileBuffer(string bufferName, TSchema generationHelper, FileBufferSettings settings)
      : this(bufferName, generationHelper, true, settings)
    {
    }

    /// <summary>
    /// Passes no schema and turns schema handling off, so InitNewReadStream returns null for files
    /// made by this buffer.
    /// </summary>
    public ArchiverFileBuffer(string bufferName, FileBufferSettings settings)
      : this(bufferName, default, false, settings)
    {
    }
    #endregion
    #region "Read/Write"

    /// <summary>
    /// Returns item from buffer.
    /// It removes item from buffer file and sets the active item in the buffer.
    /// </summary>
    public TBatch GetRow(out TSchema generationHelper, out bool newFileOpened)
    {
      // Out parameters must be assigned before the base call, which takes them by ref and may
      // leave them unchanged when no new file is opened.
      generationHelper = null;
      newFileOpened = false;
      return base.GetRow(ref generationHelper, ref newFileOpened, out _);
    }

    /// <summary>
    /// The returned action is handed out by the base class instead of being discarded as in the
    /// other overloads.
    /// </summary>
    public TBatch GetRow(out TSchema generationHelper, out bool newFileOpened, out Action removeRowAction)
    {
      generationHelper = null;
      newFileOpened = false;
      return base.GetRow(ref generationHelper, ref newFileOpened, out removeRowAction);
    }

    public TBatch GetRow(out bool newFileOpened)
    {
      TSchema generationHelper = null;
      newFileOpened = false;
      return base.GetRow(ref generationHelper, ref newFileOpened, out _);
    }
    /// <summary>
    /// Same as GetRow, but returns up to maxRows batches in one call.
    /// </summary>
    public List<TBatch> GetRows(int maxRows, out TSchema generationHelper, out bool newFileOpened)
    {
      generationHelper = null;
      newFileOpened = false;
      return base.GetRows(maxRows, ref generationHelper, ref newFileOpened);
    }

    public List<TBatch> GetRows(int maxRows, out bool newFileOpened)
    {
      TSchema generationHelper = null;
      newFileOpened = false;
      return base.GetRows(maxRows, ref generationHelper, ref newFileOpened);
    }

    #endregion
    #region "Implementation of ArchiverBaseFileBuffer"
    /// <summary>
    /// Returns the number of data rows in the provided item.
    /// </summary>
    protected override int RowCount(TBatch item)
    {
      return item.RowCount;
    }

    /// <summary>
    /// Returns the size of the given store item.
    /// </summary>
    protected override int GetStoreItemSize(TBatch storeItem)
    {
      // Gives back the BufferedSize stored on the batch; the batch has to set it, because nothing
      // here measures the serialized bytes.
      return storeItem.BufferedSize;
    }

    /// <summary>
    /// Serializes the provided schema data to the buffer file
    /// </summary>
    protected override void InitNewWriteStream(FileStream writeFile, TSchema initItem)
    {
      // write one extra item at beginning of file which can be used to initialize a new file
      // for the attached IO device
      if (hasSchema)
      {
        // The schema record comes before any batch, so the reader must take it with
        // InitNewReadStream before the first Deserialize.
        binFormatter.Serialize(writeFile, initItem);
      }
    }

    /// <summary>
    /// Deserializes and returns the schema data from the beginning of a buffer file
    /// </summary>
    /// <param name="readFile">handle to the buffer file used for deserializing</param>
    /// <returns>the schema data</returns>
    protected override TSchema InitNewReadStream(FileStream readFile)
    {
      // read from file which will be used to initialize the current file of the attached file device
      if (hasSchema)
      {
        // This must match InitNewWriteStream: if hasSchema differs between writing and reading,
        // the first batch would be read as a schema or the other way round.
        return binFormatter.Deserialize<TSchema>(readFile);
      }
      else
        return null;
    }

    /// <summary>
    /// Writes a data item to the given file
    /// </summary>
    protected override void Serialize(FileStream writeFile, TBatch storeItem)
    {
      binFormatter.Serialize(writeFile, storeItem);
    }

    /// <summary>
    /// Reads the next available data item from the given file
    /// </summary>
    protected override TBatch Deserialize(FileStream readFile)
    {
      return binFormatter.Deserialize<TBatch>(readFile);
    }


    #endregion
  }
}
