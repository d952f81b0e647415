/*
 * Collects load figures for a file buffer. Raw counters (first- and second-level buffer size,
 * bytes stored and written, pre-trigger size) are changed through Interlocked by any thread.
 * Update turns them into actual, moving-average and maximum values: buffer size in KB,
 * second-level size in MB and write speed in KB per second. Each Update measures the time since
 * the previous one with a Stopwatch. Reset clears the derived values but not the raw counters.
 */
using System;
using System.Diagnostics;
using qualelia.Utilities.Diagnostics;
using System.Threading;

namespace qualelia.Utilities.FileBuffer
{
  public class FileBufferPerformanceCollector
  {

    public FileBufferPerformanceCollector()
      : this(100)
    { }
    public FileBufferPerformanceCollector(int windowSize)
    {
      intervalTimer = new Stopwatch();

      WriterThreadLoad = null;

      speedCalc = new MovingAverageCalculator(windowSize);
      bufferSizeCalc = new MovingAverageCalculator(windowSize);
      HasSecondLevelBuffer = false;
      secondLevelBufferSizeCalc = new MovingAverageCalculator(windowSize);
    }
    
    #region data members
    protected readonly Stopwatch intervalTimer;

    protected readonly MovingAverageCalculator bufferSizeCalc;
    protected readonly MovingAverageCalculator speedCalc;
    protected readonly MovingAverageCalculator secondLevelBufferSizeCalc;

    public LoadMeasure WriterThreadLoad;

    //first level buffer size
    private int bufferSize = 0;

    //second level buffer size
    private long secondLevelBufferSize = 0;
    #endregion
    public int BufferSize
    {
      get
      {
        return bufferSize;
      }
    }
    public float ActBufferSize { get; protected set; }
    public float MaxBufferSize { get; protected set; }
    public float AvgBufferSize { get; protected set; }

    // second level buffer is currently used for FileIOBuffer only
    public bool HasSecondLevelBuffer;
    public float ActSecondLevelBufferSize { get; protected set; }
    public float ActSpeed { get; protected set; }
    public float AvgSecondLevelBufferSize { get; protected set; }
    public float AvgSpeed { get; protected set; }
    protected int bytesStored = 0;

    public int BytesStored
    {
      get
      {
        return bytesStored;
      }
    }

    private int bytesWritten = 0;

    public uint BytesWritten
    {
      // Exposed as uint so that, in an unchecked context, Update's difference of two readings
      // stays right after the int counter passes int.MaxValue.
      get { return (uint)bytesWritten; }
    }
    public float MaxSecondLevelBufferSize { get; protected set; }
    public float MaxSpeed { get; protected set; }
    public long SecondLevelBufferSize
    {
      get
      {
        return secondLevelBufferSize;
      }
    }
    public float StoreSpeed { get; protected set; }

    private int preTriggerSize = 0;
    public int PreTriggerSize
    {
      get { return preTriggerSize; }

    }
    public int AddToBufferSize(int value)
    {
      return Interlocked.Add(ref bufferSize, value);
    }
    public void AddToBytesStored(int value)
    {
      Interlocked.Add(ref bytesStored, value);
    }
    public void AddToBytesWritten(int value)
    {
      Interlocked.Add(ref bytesWritten, value);
    }
    public void AddToSecondLevelBufferSize(long value)
    {
      Interlocked.Add(ref secondLevelBufferSize, value);
    }
    public void ClearBufferSize()
    {
      Interlocked.Exchange(ref bufferSize, 0);
    }
    public void ClearSecondLevelBufferSize()
    {
      Interlocked.Exchange(ref secondLevelBufferSize, 0);
    }
    /// <summary>
    /// intervalTimer.Reset stops the timer, so the next Update only takes a new byte baseline and
    /// restarts timing.
    /// </summary>
    public virtual void Reset()
    {
      WriterThreadLoad?.Reset();
      bufferSizeCalc.Clear();
      MaxBufferSize = 0;
      ActBufferSize = 0;
      AvgBufferSize = 0;
      secondLevelBufferSizeCalc.Clear();
      MaxSecondLevelBufferSize = 0;
      ActSecondLevelBufferSize = 0;
      AvgSecondLevelBufferSize = 0;
      speedCalc.Clear();
      MaxSpeed = 0;
      ActSpeed = 0;
      AvgSpeed = 0;
      intervalTimer.Reset();

    }

    /// <summary>
    /// Raised inside Update before any value is read, so counters changed by handlers count in this
    /// round.
    /// </summary>
    public event EventHandler Updating;

    protected uint prevBytesWritten = 0;
    public void Update()
    {
      var elapsedTicks = intervalTimer.Elapsed.Ticks;
      // Zero elapsed time occurs on the first Update or after Reset, while the timer is not
      // running. In that case only the byte baseline is taken, so speed is never computed over a
      // zero time.
      if (elapsedTicks != 0)
      {
        Updating?.Invoke(this, EventArgs.Empty);
        WriterThreadLoad?.Update();

        // For example, 2048 buffered bytes plus 1024 pre-trigger bytes give 3072 / 1024 = 3.0.
        int totalByteCount = BufferSize + PreTriggerSize;
        ActBufferSize = (float)(totalByteCount / 1024.0);
        AvgBufferSize = bufferSizeCalc.Add(ActBufferSize);

        if (ActBufferSize > MaxBufferSize)
          MaxBufferSize = ActBufferSize;
        // Second-level values stay at zero unless HasSecondLevelBuffer is set.
        if (HasSecondLevelBuffer)
        {
          long totalSize = SecondLevelBufferSize;
          ActSecondLevelBufferSize = (float)(totalSize / (1024.0 * 1024.0));
          AvgSecondLevelBufferSize = secondLevelBufferSizeCalc.Add(ActSecondLevelBufferSize);
          if (ActSecondLevelBufferSize > MaxSecondLevelBufferSize)
            MaxSecondLevelBufferSize = ActSecondLevelBufferSize;
        }

        uint actBytesWritten = BytesWritten;
        double size = (actBytesWritten - prevBytesWritten) / 1024.0;
        prevBytesWritten = actBytesWritten;
        // TimeSpan ticks are 100 ns, so there are 10^7 per second. For example, 512000 bytes over
        // 20,000,000 ticks give 500 KB / 2 s = 250 KB/s.
        double time = elapsedTicks / (10.0 * 1000 * 1000);
        ActSpeed = (float)(size / time);
        AvgSpeed = speedCalc.Add(ActSpeed);

        if (ActSpeed > MaxSpeed)
          MaxSpeed = ActSpeed;
      }
      else
      {
        prevBytesWritten = BytesWritten;
      }
      intervalTimer.Restart();
    }


    public void AddToPreTriggerSize(int value)
    {
      Interlocked.Add(ref preTriggerSize, value);
    }
  }

}
