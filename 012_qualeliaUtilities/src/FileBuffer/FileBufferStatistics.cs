/*
 * Plain data holder for one snapshot of file buffer figures: configured limits, fill levels,
 * actual, average and maximum sizes, and last removal times.
 */
using System;

namespace qualelia.Utilities.FileBuffer;

public class FileBufferStatistics
{
  public double MemorySizeMB;
  public double FileSizeGB;
  public double MaxFileBufferHours;
  public double MemoryFillLevel;
  public double FileFillLevel;
  public double FileAllocatedSize;

  public float BufferMemSizeAct;
  public float BufferMemSizeAvg;
  public double BufferMemSizeMax;

  public double BufferFileSizeAct;
  public float BufferFileSizeAvg;
  public float BufferFileSizeMax;

  public DateTime LastMemoryItemRemoved;
  public DateTime LastFileItemRemoved;
}
