using System;
using System.Text;
using System.Collections.Generic;
using System.Timers;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// Class for providing a logging mechanism in every instances as a single instance of it => Singleton.
    /// As we need a true singleton per camera instead of per program we have this shared logging object
    /// as a static object in this wrapping type vs the original approach to implement this shared object in the
    /// type CBufferPool. For safety reasons this type is not accessible to be called outside of this assembly.
    /// From the outside can can only access the CBufferPool class instances
    /// </summary>
    internal class LogStats
    {
        private static readonly object oLogLock = new object();
        private static readonly Dictionary<string, LogStats> _loggers = new Dictionary<string, LogStats>();

        /// <summary>
        /// Static thread safe way for getting hold of the shared Loggers as a singleton (1 per camera name)
        /// </summary>
        /// <param name="maxPageAllowed"></param>
        /// <param name="camname"></param>
        /// <returns></returns>
        public static LogStats GetLogger(int maxPageAllowed, string camname)
        {
            // One LogStats per camera name, reference counted; each GetLogger must be matched by
            // one RemoveLogger.
            lock (oLogLock)
            {
                if (_loggers == null)
                {
                    return null;
                }

                LogStats ls;
                if (!_loggers.TryGetValue(camname, out ls))
                {
                    ls = new LogStats(maxPageAllowed, camname);
                    _loggers.Add(camname, ls);
                }
                ls.referenceCounter++;
                return ls;
            }
        }

        #region Members for logging functionality

        // Counters
        private int maxPageExceeded;
        private int prevMaxPageExceeded;
        private int pageRemoved;
        private int prevPageRemoved;
        private int pageCreated;
        private int prevPageCreated;

        /// <summary>
        /// Date time of previous logging
        /// </summary>
        private DateTime dtPrevLogTime = DateTime.Now;

        // Misc
        private readonly object oLock = new object();
        private readonly int maxPages;
        private readonly string cam;
        private readonly System.Timers.Timer tmrLogger;
        private int referenceCounter;

        #endregion

        /// <summary>
        /// Private constructor of singleton
        /// </summary>
        /// <param name="maxPageAllowed"></param>
        /// <param name="camname"></param>
        private LogStats(int maxPageAllowed, string camname)
        {
            maxPages = maxPageAllowed;
            cam = camname;
            tmrLogger = new Timer();
            // 900000 ms gives one statistics report every 15 minutes.
            tmrLogger.Interval = 900000;
            tmrLogger.Elapsed += TmrLogger_Elapsed;
            tmrLogger.Start();
        }

        /// <summary>
        /// Remove referer and related logger
        /// </summary>
        /// <param name="logger"></param>
        public static void RemoveLogger(LogStats logger)
        {
            if (logger == null)
            {
                return;
            }


            lock (oLogLock)
            {
                // The count is decremented even if the logger was already removed; the entry is
                // dropped only when the count reaches zero.
                logger.referenceCounter--;
                if (logger.referenceCounter <= 0 &&
                    _loggers != null &&
                    _loggers.ContainsValue(logger))
                {
                    int i = 0;
                    // Copies the keys first because the dictionary cannot be modified while it is
                    // being enumerated.
                    var keys = new System.Collections.Generic.List<string>(_loggers.Keys);

                    for (; i < keys.Count; i++)
                    {
                        if (ReferenceEquals(_loggers[keys[i]], logger))
                        {
                            break;
                        }
                    }

                    if (i < keys.Count)
                    {
                        _loggers.Remove(keys[i]);
                        logger.tmrLogger.Stop();
                        logger.tmrLogger.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Increment shared logger counter for exceeding max page allocated (What normally should not happen).
        /// When it happens we need the client to increase the page size and number of pages as that uses more memory.
        /// </summary>
        public void PageExceeded()
        {
            System.Threading.Interlocked.Increment(ref maxPageExceeded);
        }

        /// <summary>
        /// Increment shared logger counter for amount of memory pages removed ==> garbage collected
        /// </summary>
        public void PageRemoved()
        {
            System.Threading.Interlocked.Increment(ref pageRemoved);
        }

        /// <summary>
        /// Increment shared logger counter for amount of memory pages created/allocated
        /// </summary>
        public void PageCreated()
        {
            System.Threading.Interlocked.Increment(ref pageCreated);
        }

        /// <summary>
        /// Called when timer elapsed; log statistics
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TmrLogger_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread; when statistics are off, nothing is logged and the
            // interval start is not moved.
            if (!ServerDebugSettings.Instance.BufferpoolStatistics)
            {
                return;
            }
            lock (oLock)
            {
                if (referenceCounter > 0)
                {
                    // Nothing is logged when all counters are still zero; prev values hold the
                    // last logged totals, so each report shows the delta and the running total.
                    if (maxPageExceeded > 0 || pageRemoved > 0 || pageCreated > 0)
                    {
                        var sb = new StringBuilder();
                        sb.AppendLine($"Logging bufferpool statistics since {dtPrevLogTime:dd/MM/yyyy HH:mm:ss} for camera <<{(!string.IsNullOrEmpty(cam) ? cam : "STREAMING")}>>");
                        sb.AppendLine($" -> Maximum allowed amount of pages ({maxPages}) exceeded {maxPageExceeded - prevMaxPageExceeded} times (total {maxPageExceeded})");
                        sb.AppendLine($" -> {pageRemoved - prevPageRemoved} pages were removed (total {pageRemoved})");
                        sb.AppendLine($" -> {pageCreated - prevPageCreated} pages were created (total {pageCreated})");
                        sb.AppendLine("**************************************************************************************************************");
                        qualelia.Logging.qualeliaLogger.Log(qualelia.Logging.Level.Debug, sb.ToString());
                        // Store current values
                        prevMaxPageExceeded = maxPageExceeded;
                        prevPageRemoved = pageRemoved;
                        prevPageCreated = pageCreated;
                    }
                }
                // Moves the interval start even when nothing was logged, so the next report covers
                // only the latest period.
                dtPrevLogTime = DateTime.Now;
            }
        }
    }

    /// <summary>
    /// BufferPool Management class
    /// Modified for better memory management accoording to loading statistics
    /// Note, can be created multiple times in same process/program
    /// </summary>
    public class CBufferPool
    {
        private readonly int orgMaxPages;
        private LogStats logstats;

        private readonly int chunkSize;
        private int maxPages;
        private List<CBufferPage> pages;
        private readonly object syncObject;
        private bool bIsClosed;

        public CBufferPool(int chunkSize, int pageSize, int maxPages)
            : this(chunkSize, pageSize, maxPages, null)
        {
        }

        /// <summary>
        /// If shared loggers are desired provide the name of the camera this logger instance if forr. The shared
        /// logging can track statistics over multiple instances of the this CBufferPage object as the same
        /// logger cane have multiple referers (if 1 single logger is desired we only have to pass teh camera name
        /// as parameter to the constructor. Make sure the same camera name is also used in the destruction recordable camera object)
        /// </summary>
        /// <param name="chunkSize"></param>
        /// <param name="pageSize"></param>
        /// <param name="maxPages"></param>
        /// <param name="camname"></param>
        public CBufferPool(int chunkSize, int pageSize, int maxPages, string camname)
        {
            this.chunkSize = chunkSize;
            PageSize = pageSize;
            // Chunks must tile a page exactly, otherwise CBufferPage would leave unusable bytes
            // and the chunk arithmetic would be off.
            if (pageSize % chunkSize != 0)
            {
                throw new ArgumentException("Page size must be a multiple of chunksize");
            }
            this.maxPages = maxPages;
            orgMaxPages = maxPages;

            if (!string.IsNullOrEmpty(camname))
            {
                logstats = LogStats.GetLogger(maxPages, camname);
            }
            pages = new List<CBufferPage>();
            syncObject = new object();
        }

        public ArraySegment<byte> Allocate(int size)
        {
            // Requests above 10 pages are rejected outright; smaller oversize requests get a
            // dedicated multi-page buffer.
            if (size > 10 * PageSize)
                throw new Exception(
                $"Requested buffer size ({size} bytes) is larger than 10 times page size ({10 * PageSize} bytes)");
            lock (syncObject)
            {
                if (bIsClosed)
                {
                    // A closed pool returns a default segment with a null Array; callers must
                    // check Array before use, and Free ignores it.
                    return new ArraySegment<byte>();
                }
                // Rounds up to whole chunks. Example: size 1000 with chunkSize 256 gives 4 chunks
                // (1024 bytes).
                int nrChunks = (size + chunkSize - 1) / chunkSize;
                foreach (CBufferPage b in pages)
                {
                    if (b.FreeChunks >= nrChunks)
                    {
                        ArraySegment<byte> result = b.Allocate(nrChunks);
                        // FreeChunks only counts free chunks, but they may be fragmented, so
                        // Allocate can still fail and the next page is tried.
                        if (result.Array != null)
                        {
                            return result;
                        }
                    }
                }
                if (pages.Count >= maxPages)
                {
                    // If we exceed teh max nr of pages allowed first increase the allowed amount of pages
                    // as this should never occur. If we the client tuned the pagesize correctly and all videorecorders are correctly removed
                    // and no archiving occurs in parallel while tehre are still recordings active, this should never occur!
                    if (maxPages / orgMaxPages < 3)
                    {
                        maxPages = maxPages + maxPages;
                        qualelia.Logging.qualeliaLogger.LogFormat(qualelia.Logging.Level.Info,
                            "Maximum allowed pages increased: original value: {0}, new value: {1}", orgMaxPages, maxPages);
                    }
                    else
                    {
                        if (logstats != null)
                        {
                            logstats.PageExceeded();
                        }
                        return new ArraySegment<byte>();
                    }
                }
                // The new page is at least one page size, or whole multiples when the request is
                // larger. Example: size 2.5 * PageSize makes a 3 * PageSize buffer.
                int pagesNeeded = (size + PageSize - 1) / PageSize;

                CBufferPage page = new CBufferPage(chunkSize, PageSize * pagesNeeded);
                pages.Add(page);
                if (logstats != null)
                {
                    logstats.PageCreated();
                }
                return page.Allocate(nrChunks);
            }
        }

        public void Free(ArraySegment<byte> segment)
        {
            if (segment.Array == null)
            {
                return;
            }
            lock (syncObject)
            {
                if (pages == null)
                {
                    return;
                }
                foreach (CBufferPage page in pages)
                {
                    // The owning page is found by buffer reference identity.
                    if (page.buffer == segment.Array)
                    {
                        // A page that becomes fully free is dropped unless it is the last one, so
                        // one page always stays warm for reuse.
                        if (page.Free(segment) && pages.Count > 1)
                        {
                            if (logstats != null)
                            {
                                logstats.PageRemoved();
                            }
                            pages.Remove(page);
                            // Large page buffers sit on the large object heap, so a gen-2
                            // collection is requested to reclaim them.
                            CBufferPageCollector.StartCollection();
                        }
                        return;
                    }
                }
            }
        }

        public int PageSize { get; }

        public void Close()
        {
            lock (syncObject)
            {
                // Later Allocate calls return empty segments and Free calls return at once.
                bIsClosed = true;
                if (pages != null)
                {
                    foreach (CBufferPage page in pages)
                    {
                        if (page != null)
                        {
                            page.Close();
                        }
                    }
                    pages.Clear();
                    pages = null;
                }

                // Releases this pool's reference on the shared per-camera logger.
                LogStats.RemoveLogger(logstats);
                logstats = null;
            }
        }
    }

    internal class CBufferPage
    {
        private int freeChunks;
        private readonly int maxChunks;
        private readonly int chunkSize;
        internal Byte[] buffer;
        private CBitList chunks;

        public CBufferPage(int chunkSize, int pageSize)
        {
            this.chunkSize = chunkSize;
            buffer = new byte[pageSize];

            maxChunks = pageSize / chunkSize;
            freeChunks = maxChunks;
            chunks = new CBitList(maxChunks);
        }

        public int FreeChunks
        {
            get { return freeChunks; }
        }

        /// <summary>
        /// Finds the first run of nrChunks consecutive free chunks; it returns a null-array segment
        /// when no such run exists.
        /// </summary>
        public ArraySegment<byte> Allocate(int nrChunks)
        {
            // Zero-size requests get an empty segment on the real buffer, so Array is non-null and
            // the caller treats it as success.
            if (nrChunks == 0)
            {
                return new ArraySegment<byte>(buffer, 0, 0);
            }

            int pos = chunks.GetFirstZero();
            if (pos >= 0 && nrChunks > 1)
            {
                int needed = nrChunks - 1;
                for (int i = pos + 1; i < maxChunks; i++)
                {
                    // A used chunk breaks the current run, so the search restarts after it.
                    if (chunks[i])
                    {
                        pos = -1;
                        needed = nrChunks;
                    }
                    else
                    {
                        if (pos < 0)
                        {
                            pos = i;
                        }
                        needed--;
                        if (needed == 0)
                        {
                            break;
                        }
                    }
                }
                if (needed > 0)
                {
                    pos = -1;
                }
            }
            if (pos < 0)
            {
                return new ArraySegment<byte>();
            }
            chunks.Set(pos, nrChunks);
            freeChunks -= nrChunks;

            return new ArraySegment<byte>(buffer, pos * chunkSize, chunkSize * nrChunks);
        }

        public bool Free(ArraySegment<byte> segment)
        {
            // Offset and Count are whole-chunk multiples because they come from Allocate, so the
            // division is exact.
            int pos = segment.Offset / chunkSize;
            int nrChunks = segment.Count / chunkSize;
            chunks.Clear(pos, nrChunks);
            freeChunks += nrChunks;
            return IsFree;
        }

        public bool IsFree
        {
            get { return (freeChunks == maxChunks); }
        }

        public void Close()
        {
            chunks = null;
            buffer = null;
        }
    }

    internal class CBitList
    {
        private const int WordSize = 32; // array of 32 bit ints
        private const int WordNrBits = 5; // 1 << WordNrBits = 32
        private const int WordMask = WordSize - 1;
        private readonly uint[] bits;

        public CBitList(int nrBits)
        {
            // Rounds up to whole 32-bit words. Example: 40 bits need 2 words; bits above nrBits
            // stay zero.
            bits = new uint[(nrBits + WordMask) / WordSize];
        }

        public int Length
        {
            get { return bits.Length * WordSize; }
        }

        public bool this[int bitNr]
        {
            get
            {
                int pos = bitNr >> WordNrBits;
                int mask = 1 << (bitNr & WordMask);
                return ((bits[pos] & mask) != 0);
            }
            set
            {
                int pos = bitNr >> WordNrBits;
                int mask = 1 << (bitNr & WordMask);
                if (value)
                {
                    bits[pos] |= (uint) mask;
                }
                else
                {
                    bits[pos] &= ~((uint) mask);
                }
            }
        }


        /// <summary>
        /// Sets the bits from start position count
        /// </summary>
        /// <param name="startBit"></param>
        /// <param name="count"></param>
        public void Set(int startBit, int count)
        {
            int pos = startBit >> WordNrBits;
            int mask = startBit & WordMask;

            for (int i = 0; i < count; i++)
            {
                bits[pos] |= (uint) (1 << mask);
                if (++mask == WordSize)
                {
                    mask = 0;
                    pos++;
                }
            }
        }

        /// <summary>
        /// Clears the bits from start position count
        /// </summary>
        /// <param name="startBit"></param>
        /// <param name="count"></param>
        public void Clear(int startBit, int count)
        {
            int pos = startBit >> WordNrBits;
            int mask = startBit & WordMask;

            for (int i = 0; i < count; i++)
            {
                bits[pos] &= ~(uint) (1 << mask);
                if (++mask == WordSize)
                {
                    mask = 0;
                    pos++;
                }
            }
        }

        public int GetFirstOne()
        {
            int pos = 0;
            while (pos < bits.Length)
            {
                if (bits[pos] != 0)
                {
                    int mask = 0;
                    while ((bits[pos] & (1 << mask)) == 0)
                    {
                        mask++;
                    }
                    return mask + (pos * WordSize);
                }
                pos++;
            }
            return -1;
        }

        public int GetFirstZero()
        {
            int pos = 0;
            while (pos < bits.Length)
            {
                if (bits[pos] != uint.MaxValue)
                {
                    int mask = 0;
                    // Stops at the lowest clear bit. It may return an index at or past nrBits when
                    // padding bits are free; the caller checks against maxChunks.
                    while ((bits[pos] & (1 << mask)) != 0)
                        mask++;
                    return mask + (pos * WordSize);
                }
                pos++;
            }
            return -1;
        }
    }

    /// <summary>
    /// BufferPool Management class for streaming for better memory management
    /// Modified for better memory management accoording to loading statistics
    /// </summary>
    public class CStreamingBuffers : CBufferPool
    {
        /// <summary>
        /// Replaces any earlier instance without closing it.
        /// </summary>
        public static void Create(int chunkSize, int pageSize, int maxPages, string camname)
        {
            Instance = new CStreamingBuffers(chunkSize, pageSize, maxPages, camname);
        }

        private CStreamingBuffers(int chunkSize, int pageSize, int maxPages, string camname) :
            base(chunkSize, pageSize, maxPages, camname)
        {
        }

        public static CStreamingBuffers Instance { get; private set; }
    }

    internal class CBufferPageCollector
    {
        private static bool bCollectionInProgress;

        /// <summary>
        /// Starts collection of unused pages
        /// </summary>
        public static void StartCollection()
        {
            // The flag is not synchronized, so two collections may occasionally be queued; the
            // only cost is an extra GC.
            if (bCollectionInProgress)
            {
                return;
            }
            bCollectionInProgress = true;
            System.Threading.ThreadPool.QueueUserWorkItem(TriggerCollection);
        }

        private static void TriggerCollection(object state)
        {
            GC.Collect(2);
            bCollectionInProgress = false;
        }
    }
}
