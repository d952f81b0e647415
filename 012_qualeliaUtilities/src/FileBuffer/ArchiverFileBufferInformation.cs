/*
 * Keeps the index of a buffer's files: a sorted set of per-file records plus a read position and
 * an item index, persisted to a "<bufferName>.info" file in the buffer directory. AddFile,
 * RemoveFile and RemoveAllFiles change the set and the files on disk. StoreData writes the whole
 * index, and RestoreData reads it back in the same field order, dropping it when the stored format
 * number differs. One lock object guards the set, while file deletes run outside it.
 */
using qualelia.Utilities.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MessagePack;
using Microsoft.Extensions.Logging;

namespace qualelia.Utilities.FileBuffer
{
  /// <summary>
  /// Index record for one buffer file. The integer Key numbers give each field its position in the
  /// MessagePack layout, so renumbering them changes how stored data reads back.
  /// </summary>
  [Serializable]
  [MessagePackObject]
  public class ArchiverFileInfo : IComparable<ArchiverFileInfo>
  {
    [Key(1)]
    public DateTime FirstWrite;
    [Key(2)]
    public DateTime LastWrite;
    [Key(3)]
    public string FileName;
    [Key(4)]
    public long ItemCount;

    /// <summary>
    /// Orders records by FirstWrite, then by file name through StringNumericComparer, and usedFiles
    /// keeps this order. For example, two files first written at the same instant are ordered by
    /// name alone.
    /// </summary>
    public int CompareTo(ArchiverFileInfo other)
    {
      // other?.FirstWrite becomes a boxed nullable, so a null other gives a positive result and
      // sorts before this record.
      int comp = FirstWrite.CompareTo(other?.FirstWrite);
      if (comp != 0)
        return comp;
      else 
      {
        if ((FileName == null && other?.FileName == null))
          return 0;
        else
          return StringNumericComparer.Compare(FileName, other?.FileName);
      }
    }
  }


  public class ArchiverFileBufferInformation
  {
    private readonly object fileLock;
    protected SortedSet<ArchiverFileInfo> usedFiles;
    private readonly IFileBufferSerializer binaryFormatter;

    private readonly string configFileName;
    private readonly string bufferName;

    /// <summary>
    /// Format number written to the info file. RestoreData discards a stored index whose number
    /// differs, so it must change whenever the field order in StoreData changes.
    /// </summary>
    private const int bufferInfoVersion = 3;

    public long ActiveReadPosition = 0;

    public string ApplicationVersion { get; }

    public FileBufferPerformanceCollector PerformanceCollector = null;
    public ILogger Logger { get; }

    internal long ActiveItemIndex = 0; //index of the active file, new item count is written at the end of every file replacement
    #region "Constructor"
    /// <summary>
    /// Constructor
    /// </summary>
    public ArchiverFileBufferInformation(string bufferName, string directory, FileBufferSettings settings)
    {
      this.bufferName = bufferName;
      configFileName = Path.Combine(directory, bufferName + ".info");
      usedFiles = [];

      binaryFormatter = settings.Serializer;
      fileLock = new object();
      ApplicationVersion = settings.Version;
      Logger = settings.Logger;
    }
    #endregion
    #region "Methods"
    /// <summary>
    /// Clears the index
    /// </summary>
    public void Clear()
    {
      lock (fileLock)
      {
        usedFiles.Clear();
        ActiveReadPosition = 0;
        ActiveItemIndex = 0;
        PerformanceCollector?.ClearSecondLevelBufferSize();
      }
    }

    public ArchiverFileInfo AddFile(string fileName, DateTime createTime, bool bWriteInfo = true)
    {
      // Both timestamps start at createTime and the count at zero. The returned object is the one
      // held in the set, unless an equal record already existed.
      ArchiverFileInfo fi = new ArchiverFileInfo
      {
        FileName = fileName,
        FirstWrite = createTime,
        LastWrite = createTime,
        ItemCount = 0
      };

      lock (fileLock)
      {
        usedFiles.Add(fi);
      }
      // Runs outside the lock because StoreData takes the same lock itself. Passing false leaves
      // the info file behind the in-memory set until the next StoreData.
      if (bWriteInfo)
        this.StoreData();

      return fi;
    }

    /// <summary>
    /// Returns false for a null or unknown name. Otherwise it deletes the file if it exists,
    /// subtracts its length from the second-level size, drops the record and resets
    /// ActiveItemIndex. It returns true even when the delete failed.
    /// </summary>
    public bool RemoveFile(string activeFileName)
    {
      if (activeFileName == null)
      {
        return false;
      }
      ArchiverFileInfo fi = null;

      lock (fileLock)
      {
        foreach (var i in usedFiles)
        {
          if (i.FileName == activeFileName)
          {
            fi = i;
            break;
          }
        }
      }

      if (fi == null)
        return false;

      // try to delete file
      try
      {
        FileInfo fileinfo = new FileInfo(activeFileName);
        if (fileinfo.Exists)
        {
          long fileLen = fileinfo.Length;
          File.Delete(fileinfo.FullName);
          Logger.LogDebug("{0}: Buffer file \"{1}\" deleted", bufferName, activeFileName);
          if (PerformanceCollector != null)
          {
            PerformanceCollector.AddToSecondLevelBufferSize(-fileLen);
            if (PerformanceCollector.SecondLevelBufferSize < 0)
              PerformanceCollector.ClearSecondLevelBufferSize();
          }
        }
      }
      catch (Exception e)
      {
        // A failed delete is only logged; the record is still removed below.
        Logger.LogError(Resources.FileBufferDeleteFileError, bufferName, activeFileName, e.Message);
      }

      lock (fileLock)
      {
        usedFiles.Remove(fi);
      }
      ActiveItemIndex = 0;
      return true;
    }

    public bool RemoveAllFiles()
    {
      bool removedAll = true;
      List<string> fileNames = [];

      // Names are copied first because RemoveFile changes usedFiles, which cannot be modified
      // while it is being enumerated.
      lock (fileLock)
      {
        foreach (var f in usedFiles)
        {
          if (f.FileName != null)
            fileNames.Add(f.FileName);
        }
      }

      foreach (var fn in fileNames)
      {
        removedAll &= RemoveFile(fn);
      }

      //try to remove the configuration file
      try
      {
        File.Delete(configFileName);
      }
      catch (Exception)
      {
        //nothing to do by now
      }

      ActiveReadPosition = 0;
      ActiveItemIndex = 0;
      return removedAll;
    }

    /// <summary>
    /// Returns the currently stored files
    /// </summary>
    public List<string> ActiveFileNames
    {
      get
      {
        List<string> files = new List<string>();
        lock (fileLock)
        {
          foreach (var f in usedFiles)
          {
            if (f.FileName != null)
              files.Add(f.FileName);
          }
        }
        return files;
      }
    }

    public bool StoreData()
    {
      lock (fileLock)
      {
        try
        {
          using (FileStream configFile = new SafeFileStream(configFileName, FileMode.Create, FileAccess.Write, FileShare.None))
          {
            // RestoreData reads these five values back in exactly this order and type.
            binaryFormatter.Serialize(configFile, ApplicationVersion);
            binaryFormatter.Serialize(configFile, bufferInfoVersion);
            binaryFormatter.Serialize(configFile, ActiveReadPosition);
            binaryFormatter.Serialize(configFile, ActiveItemIndex);
            binaryFormatter.Serialize(configFile, usedFiles);
          }
          return true;
        }
        catch (Exception e)
        {
          Logger.LogDebug("Failed to update file buffer info in {0}: {1}", configFileName, e);
          return false;
        }
      }
    }

    public bool RestoreData()
    {
      FileStream configFile = null;
      try
      {
        // Any open failure, such as a missing file, ends with false and leaves the current index
        // untouched.
        configFile = new SafeFileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None);
      }
      catch
      {
        //if an exception was thrown, then the file does not exist, and we start from scratch
      }

      if (configFile == null)
      {
        return false;
      }

      lock (fileLock)
      {
        try
        {
          string version = binaryFormatter.Deserialize<string>(configFile);
          int fileInfoVersion = binaryFormatter.DeserializeStruct<int>(configFile);

          // out format has changed: clear buffer
          if (fileInfoVersion != bufferInfoVersion)
          {
            // A stored format number other than bufferInfoVersion empties the index rather than
            // reading fields laid out differently.
            Logger.LogWarning(Resources.FileBufferPersistanceVersionMismatch, bufferName, version);
            ActiveReadPosition = 0;
            ActiveItemIndex = 0;
            usedFiles.Clear();
          }
          else
          {
            ActiveReadPosition = binaryFormatter.DeserializeStruct<long>(configFile);
            ActiveItemIndex = binaryFormatter.DeserializeStruct<long>(configFile);
            usedFiles = binaryFormatter.Deserialize<SortedSet<ArchiverFileInfo>>(configFile) ?? new SortedSet<ArchiverFileInfo>();
          }
        }
        catch (Exception e) 
        {
          Logger.LogWarning(Resources.FileBufferPersistanceReadIndexError, bufferName, e.Message);
        }
      }

      configFile.Close();
      if (usedFiles.Count == 0) //there are no file records which can be matched with read index, start from scratch
      {
        ActiveReadPosition = 0;
        ActiveItemIndex = 0;
      }
      // Returns true once the file opened, even if its content was discarded or failed to read.
      return true;
    }

    public ArchiverFileInfo FindFileInfo(string fileName)
    {
      if (usedFiles.Count > 0)
        lock (fileLock)
        {
          foreach (var i in usedFiles)
          {
            if (string.Equals(i.FileName, fileName))
            {
              return i;
            }
          }
        }
      return null;
    }

    public ArchiverFileInfo LastFileInfo
    {
      get
      {
        // Enumerable.Last throws on an empty set, so callers need FileCount above zero;
        // FirstFileInfo has the same rule.
        return usedFiles.Last();
      }
    }

    public ArchiverFileInfo FirstFileInfo
    {
      get
      {
        return usedFiles.First();
      }
    }

    /// <summary>
    /// Parses the text between the last '_' and the last '.' of the newest file's name; for
    /// example, "log_17.buf" gives 17. Returns -1 with no files or a null name, and 0 when
    /// int.TryParse rejects the text.
    /// </summary>
    public int GetLastFileIndex()
    {
      int lastFileIndex = -1;
      if (usedFiles.Count > 0)
      {
        var lastSegment = usedFiles.Last();
        if (lastSegment.FileName != null)
        {
          int idxStart = lastSegment.FileName.LastIndexOf('_') + 1;
          int idxEnd = lastSegment.FileName.LastIndexOf('.');
          int.TryParse(lastSegment.FileName.Substring(idxStart, idxEnd - idxStart), out lastFileIndex);
        }
      }
      return lastFileIndex;
    }

    public int FileCount
    {
      get { return usedFiles.Count; }
    }

    internal long GetFileItemCount()
    {
      lock (fileLock)
      {
        return usedFiles.Sum(uf => uf.ItemCount);
      }
    }
    #endregion
  }
}
