using qualelia.Utilities.Properties;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;

namespace qualelia.Utilities.FileBuffer
{
	/// <summary>
	/// Container class for accessing the memoryBuffer and the files on disk and performing all necessary operations
	/// </summary>
	/// <typeparam name="TSchema"></typeparam>
	/// <typeparam name="TBatch"></typeparam>
	public abstract class ArchiverBaseFileBuffer<TSchema, TBatch> : IDisposable
        where TSchema : class
        where TBatch : class
    {
        /// <summary>
        /// Event signaling removal of items from the buffer because of overflow or removal of expired files
        /// </summary>
        public ItemsRemovedEventHandler? ItemRemoved;

        /// <summary>
        /// Maximum memory that should be flushed to disk before the queue is emptied below maxMemCapacity
        /// </summary>
        public long BufferFlushSize;

        /// <summary>
        /// StreamInfo object that is passed to the deserializers which can then do schema checks
        /// </summary>
        protected TSchema currentGenerationHelper;
        TSchema? storedGenerationHelper;

        string? bufferDirectory;
        readonly string bufferName;
        /// <summary>
        /// indication if format make supports schema or not
        /// if it supports schema the derived implementation must take care that only data with the same schema is buffered
        /// the enqueue method must be adapted accordingly
        /// </summary>
        protected readonly bool hasSchema;

        /// <summary>
        /// maximum number of items in the queue, it more are added then very first are dropped
        /// </summary>
        protected long maxNrItems;

        /// <summary>
        /// maximum size of the buffer files on disk
        /// </summary>
        protected long maxFileCapacity;

		/// <summary>
        /// maximum size of the memory buffer
        /// </summary>
        protected long maxMemCapacity;
        /// <summary>
        /// maximum memory that should be buffered before the queue is emptied below maxMemCapacity
        /// </summary>
        protected long memBuffCapacityForFlush;

        private TimeSpan maxTime;

        /// <summary>
        /// lock object to synchronize access to file stream writting to file and access to memory queue
        /// </summary>
        protected readonly object fileLock;

        /// <summary>
        /// provides information about the file handling of buffer files 
        /// </summary>
        protected ArchiverFileBufferInformation? buffInfo;

        FileStream? currentWriteFile;
        FileStream? currentReadFile;

        int writeFileIndex;
        long currentWriteSize;
        long nextReadPosition;

        long segmentSize;

        bool persistentFileBuffer;

        /// <summary>
        /// the main storage of data on which then can be put to disk if the memoryBuffer exceeds it's maximum size
        /// </summary>
        protected readonly LinkedList<TBatch> memoryBuffer;

        /// <summary>
        /// indicates how often we already tried to remove an item from memory because the buffer is full
        /// <para> it is logged in certain intervals (not always)</para>
        /// <para>also used to display buffer full message for log</para>
        /// </summary>
        long discardedFromMemoryCount;

        /// <summary>
        /// Instance of a timer only used to flush the file buffer to disk when the buffer isn't filled up sufficiently after a specific timeout
        /// </summary>
        Timer? flushTimer;

		/// <summary>
        /// Timespan for the flushTimer
        /// </summary>
		TimeSpan flushPeriod = TimeSpan.Zero;

        #region abstract methods
        /// <summary>
        /// Gets the size of the memory held by the store item. Does not need to be exact, is only a rough estimate to know when our memory buffer is full
        /// does not need to return in chars 
        /// </summary>
        /// <param name="storeItem"></param>
        /// <returns>the size of the item</returns>
        protected abstract int GetStoreItemSize(TBatch storeItem);

        /// <summary>
        /// initializes a new file for the write file - needs to be implemented by format that supports file buffering
        /// </summary>
        /// <param name="writeFile">the file to intialize writing to</param>
        /// <param name="initItem">the generation helper containing any format specific information that might be necessary for the formatreader (e.g. the format of the buffered data)</param>
        protected abstract void InitNewWriteStream(FileStream writeFile, TSchema initItem);
        /// <summary>
        /// initializes the stream for reading - needs to be implemented by format that supports file buffering
        /// </summary>
        /// <param name="readFile">the file to read from</param>
        /// <returns>the TFormatReferences created from the information in the file header</returns>
        protected abstract TSchema InitNewReadStream(FileStream readFile);

        /// <summary>
        /// writes an item to disk (in binary format!) - needs to be implemented by format that supports file buffering
        /// </summary>
        /// <param name="writeFile">the filestream into which to put the data</param>
        /// <param name="storeItem">the current row to be put into the stream</param>
        protected abstract void Serialize(FileStream writeFile, TBatch storeItem);
        /// <summary>
        /// reads one row from disk in binary format and converts it to memory format - needs to be implemented by format that supports file buffering
        /// </summary>
        /// <param name="readFile">the filestream from which to read the data</param>
        /// <returns>the read data</returns>
        protected abstract TBatch? Deserialize(FileStream readFile);
        #endregion

        /// <summary>
        /// the settings of the file buffer
        /// </summary>
        protected FileBufferSettings Settings { get; }

        /// <summary>
        /// the logger taken from the settings
        /// </summary>
        protected ILogger Logger => Settings.Logger;

        /// <summary>
        /// constructor initializes some variables
        /// </summary>
        /// <param name="bufferName">the name of the buffer used to create temporary files on disk / not necessarily unique!</param>
        /// <param name="generationHelper">Object containing the generation helper</param>
        /// <param name="hasSchema">defines if the format supports schema / enabling these type of deserialization calls of <see cref="GetRow()">GetRow()</see></param>
        /// <param name="settings"></param>
        protected ArchiverBaseFileBuffer(string bufferName, TSchema generationHelper, bool hasSchema, FileBufferSettings settings)
        {
            this.DisplayName = bufferName;
            this.bufferName = ArchiverFileBufferHelper.SanitizeId(bufferName);
            this.maxFileCapacity = 0;
            // Default memory cap of 4 MB (0x400000 bytes) until Validate replaces it from the
            // configuration.
            this.maxMemCapacity = 0x400000; // 4MByte
            // Without file buffering the flush threshold equals the memory cap, so AddLast trims
            // memory only back to the cap itself.
            memBuffCapacityForFlush = maxMemCapacity;
            this.persistentFileBuffer = false;
            // MinValue stands until Validate sets the real age limit; the expiry checks compare
            // against UtcNow minus this span.
            maxTime = TimeSpan.MinValue;
            memoryBuffer = new LinkedList<TBatch>();
            // -1 means no write file has been opened yet; PutItemToFile then asks buffInfo for the
            // last used index before it increments.
            this.writeFileIndex = -1;
            this.fileLock = new object(); //we have to keep track of the access to file list for buffering with other threads accessing it as well
            this.currentGenerationHelper = generationHelper;
            this.hasSchema = hasSchema;
            this.LastMemoryItemRemoved = DateTime.MinValue;
            this.LastFileItemRemoved = DateTime.MinValue;
            // A negative nextReadPosition means the next RemoveFirst takes items from the memory
            // buffer; zero or more is a byte offset into the current read file.
            this.nextReadPosition = -1;
            this.BufferFlushSize = 512 * 1024; //512 KByte is default
            this.MaxNrItemsIsFixed = false;
            Settings = settings;
        }

		/// <summary>
		/// Returns the serializer configured in the settings
		/// </summary>
		/// <returns></returns>
		protected IFileBufferSerializer CreateSerializer()
		{
			return Settings.Serializer;
		}

        /// <summary>
        /// Releases the open file streams and the flush timer.
        /// </summary>
        public void Dispose()
        {
			// Dispose any managed objects
			if (currentWriteFile != null)
            {
                currentWriteFile.Dispose();
                currentWriteFile = null;
            }
            if (currentReadFile != null)
            {
                currentReadFile.Dispose();
                currentReadFile = null;
            }
			if (flushTimer != null)
            {
                flushTimer.Dispose();
                flushTimer = null;
            }
        }

        /// <summary>
        /// Property providing information when an item was removed from memory buffer last
        /// </summary>
        public DateTime LastMemoryItemRemoved { get; private set; }
        void OnLastMemoryItemRemoved()
        {
            LastMemoryItemRemoved = DateTime.UtcNow;
			ItemRemoved?.Invoke(1);
        }

        /// <summary>
        /// Property providing information when an item was removed from files on disk last
        /// </summary>
        public DateTime LastFileItemRemoved { get; private set; }
        void OnLastFileItemsRemoved(long count = 1)
        {
			if (count > 0)
			{
				LastFileItemRemoved = DateTime.UtcNow;
				ItemRemoved?.Invoke(count);
			}
        }


        /// <summary>
        /// Gets the current generation helper used for writing
        /// </summary>
        public TSchema GenerationHelperForWrite
		{
			get
			{
				return currentGenerationHelper; //return write generation helper, i.e. the most recent one
			}
		}

        /// <summary>
        /// For analysis that supports it, here a new generation helper with e.g. a changed schema can be set.
        /// </summary>
        /// <param name="generationHelper">the new generation helper</param>
        public void UpdateGenerationHelper(TSchema generationHelper)
        {
            if (hasSchema)
            {
                currentGenerationHelper = generationHelper; //update the generationHelper

				//a complete schema change with monitoring on without fits on the stream always lead to clearing the file buffer
                Clear(false);
            }
        }

        public void InitializeGenerationHelper(TSchema generationHelper)
        {
            if (hasSchema)
            {
                currentGenerationHelper = generationHelper; //set the initial generationHelper (if it was delayed, e.g. by "Open file and range" for the analysis
            }
        }

        public string DisplayName { get; set; }

        /// <summary>
        /// Property indicating if the number of items was changed for the buffer (required for clients if that number changes during runtime)
        /// </summary>
        public bool MaxNrItemsIsFixed { get; set; }

        /// <summary>
        /// gets the size of the currently read file in a threadsafe fashion
        /// </summary>
        protected long currentReadFileSize
        {
            get
            {
                lock (this.fileLock)
                {
                    return (currentReadFile == null) ? 0 : currentReadFile.Length;
                }
            }
        }

        /// <summary>
        /// gets the current read position of the currentReadFile in a threadsafe fashion
        /// </summary>
        protected long currentReadFilePosition
        {
            get
            {
                lock (this.fileLock)
                {
                    return (currentReadFile == null) ? 0 : currentReadFile.Position;
                }
            }
        }

        /// <summary>
        /// gets the size of the currently written file in a threadsafe fashion
        /// </summary>
        protected long currentWriteFileSize
		{
			get
			{
				lock (this.fileLock)
				{
					return (currentWriteFile == null) ? 0 : currentWriteFile.Length;
				}
			}
		}

		private FileBufferPerformanceCollector? PerformanceCollector => buffInfo?.PerformanceCollector;

		/// <summary>
		/// Get the Free Space of the Drive
		/// </summary>
		/// <param name="driveName">the path to query for the drivename (only supports fixed disks)</param>
		/// <returns> the number of bytes free for this path </returns>
		/// <exception cref="FileBufferException">the returned drivename is not fixed or removable</exception>
		protected long GetFreeDiskSpace(string driveName)
		{
			foreach (DriveInfo driveInfo in DriveInfo.GetDrives())
			{
				if (String.Equals(driveName, driveInfo.Name, StringComparison.OrdinalIgnoreCase))
				{
					if (driveInfo.DriveType != DriveType.Fixed && driveInfo.DriveType != DriveType.Removable)
					{
						throw new FileBufferException(Resources.FileBufferNoFixedDisk);
					}

					return driveInfo.AvailableFreeSpace;
				}
			}
			return 0;
		}

        /// <summary>
        /// Method to copy the settings from an interface Configuration object into the QueueManager
        /// </summary>
        /// <param name="buffConfig">the configuration parameters</param>
        [MemberNotNull(nameof(bufferDirectory), nameof(buffInfo))]
		public virtual bool Validate(FileBufferConfiguration buffConfig, ICommonReporter rp)
		{
            bufferDirectory = buffConfig.FileBufferPath;
			this.buffInfo = new ArchiverFileBufferInformation(this.bufferName, buffConfig.FileBufferPath, Settings);
            // The size in GB is turned into bytes, for example 2.5 GB gives 2,684,354,560 bytes.
            // With file buffering off this is 0, which turns off every file path.
            maxFileCapacity = buffConfig.UseFileBuffer ? (long)(buffConfig.MaxFileBufferSizeInGB * 1024 * 1024 * 1024) : 0;
			if (maxFileCapacity < 0)
				return false;
			maxMemCapacity = (long)(buffConfig.MaxBufferSizeInMB * 1024 * 1024);
			if (maxMemCapacity < 0)
				return false;
			// Without a configured queue size the item count is unbounded (long.MaxValue), and
			// CheckUsage treats that value as having no item limit.
			maxNrItems = (buffConfig as IFileBufferConfgurationWithQueueItemCount)?.MaxQueueSize ?? long.MaxValue;
			if (maxNrItems < 0)
				return false;

			memBuffCapacityForFlush = maxMemCapacity;

			if (buffConfig.UseFileBuffer && buffConfig.PeriodicFlushEnabled && buffConfig.PeriodicFlushTimeoutMs > 0)
			{
				flushPeriod = TimeSpan.FromMilliseconds(buffConfig.PeriodicFlushTimeoutMs);
				this.flushTimer = new Timer((o) =>
				{
					FlushOutdatedMemoryBufferItems();
				});
			}

			if (buffConfig.UseFileBuffer && buffConfig.MaxFileBufferSizeInGB > 0)
			{
				// we must have enough space in queue left to store millions of rows before we decrement our memory buffer size to 1024 KByte
				memBuffCapacityForFlush = maxMemCapacity > (2048 * 1024) ? maxMemCapacity - BufferFlushSize : (long)(maxMemCapacity * 0.75);
				if (memBuffCapacityForFlush < 0)
					return false;
			}
			persistentFileBuffer = buffConfig.PersistentFileBuffer;
            maxTime = TimeSpan.FromHours(buffConfig.MaxFileBufferHours);
            writeFileIndex = -1;
            discardedFromMemoryCount = 0;
            if (maxFileCapacity > 0)
            {
				string? driveName = Path.GetPathRoot(bufferDirectory);
				// Only drive-letter roots such as "C:\" and the Unix root "/" (Mono) are accepted,
				// since GetFreeDiskSpace matches them against DriveInfo names.
				if (driveName == null || !(driveName.Contains(':') || driveName == "/"))
				{
					rp.ReportError(Resources.FileBufferInvalidPathFormat);
					return false;
				}

                try
                {
                    long freeSpace = GetFreeDiskSpace(driveName);
                    if (freeSpace < (maxFileCapacity))
                    {
                        // Files already in the buffer directory count as usable space, because a
                        // restart may reuse or replace them.
                        long actFreeSpace = freeSpace;
						var info = new DirectoryInfo(bufferDirectory);
						if (info.Exists)
						{
							long size = GetDirectorySize(info);
							actFreeSpace += size;
						}
						
						if (actFreeSpace < (maxFileCapacity))
                        {
							rp.ReportError(String.Format(
                                Resources.FileBufferNotEnoughSpace,
                                (actFreeSpace / 1024.0 / 1024.0 / 1024.0).ToString("0.###"),
                                buffConfig.MaxFileBufferSizeInGB.ToString("0.###")));
                            return false;
                        }
                    }
                }
                catch (Exception exc)
				{
					rp.ReportError(exc.Message);
				}

                if (!Directory.Exists(bufferDirectory))
                {
                    try
                    {
                        Directory.CreateDirectory(bufferDirectory);
                    }
                    catch (Exception exc)
                    {
						rp.ReportError(String.Format(Resources.FileBufferDirectoryCreateFailed, bufferDirectory, exc.Message));
                        return false;
                    }
                    try
                    {
                        // A probe file is created and deleted to show early that the new directory
                        // is writable.
                        string tmpFile = Path.Combine(bufferDirectory, "test.buf");
                        File.Create(tmpFile).Close();
                        File.Delete(tmpFile);
                    }
                    catch (Exception exc)
                    {
                        rp.ReportError(String.Format(Resources.FileBufferFileCreateFailed, bufferDirectory, exc.Message));
                        return false;
                    }
                }
            }
            // Segment size sets when a write file is rolled over. Above 4 GB it is fixed at 512
            // MB; otherwise it is the capacity split into the minimum segment count, so 1 GB with
            // 4 segments gives 256 MB. With file buffering off the result is 0.
            segmentSize = maxFileCapacity > 0x100000000 ? 0x20000000 : maxFileCapacity / buffConfig.MinimumNumberOfSegments;
            return true;
        }

        //report the number of item enqueued
        public long GetItemCount()
        {
            lock(fileLock)
            {
                return GetItemCountInFiles() + memoryBuffer.Count;
            }
        }

        //report the number of items that are in the files Enqueued
        public long GetItemCountInFiles()
        {
            lock (fileLock)
            {
                // ActiveItemIndex counts items already consumed from the first file. They are
                // subtracted because that file stays in the list until it has been fully read.
                return (buffInfo == null || !HasFileValues) ? 0 : buffInfo.GetFileItemCount() - buffInfo.ActiveItemIndex; //the buffInfo.ActiveItemIndex is removed, because this for already removed items, but they are still in the FileNameList
            }
        }
        /// <summary>
        /// gets the size of all files in this and in the sub directories 
        /// </summary>
        /// <param name="dir">the directory</param>
        /// <returns>the total size in bytes</returns>
        internal static long GetDirectorySize(DirectoryInfo dir)
        {
            long size = 0;
            try
            {
                // Add file sizes.
                foreach (FileInfo fi in dir.EnumerateFiles())
                {
                    size += fi.Length;
                }
                // Add subdirectory sizes.
                foreach (DirectoryInfo di in dir.EnumerateDirectories())
                {
                    size += GetDirectorySize(di);
                }
            }
            catch (Exception)
            {
            }
            return size;
        }
        /// <summary>
        /// Keeps small non-zero percentages visible: 0.03 is shown as 0.1 rather than rounding to
        /// 0.
        /// </summary>
        internal static double RoundWithMinimum(double value)
        {
            if (value > 0 && value < 0.1)
                return 0.1;

            return Math.Round(value, 1);
        }

        [MemberNotNull(nameof(buffInfo))]
        private void BuffInfoNotNull()
		{
			if (buffInfo is null)
			{
				throw new FileBufferException("File buffer info is not initialized");
			}
        }

        /// <summary>
        /// Initialize with a FileBufferPerformanceCollector instance without the need to validate
        /// </summary>
        /// <param name="performanceCollector">instance of FileBufferPerformanceCollector</param>
        [MemberNotNull(nameof(PerformanceCollector))]
		public void Initialize(FileBufferPerformanceCollector performanceCollector)
		{
            lock (fileLock)
            {
				BuffInfoNotNull();
				// The null-forgiving operator is needed because the analyzer does not carry
				// MemberNotNull from BuffInfoNotNull through the lock.
				buffInfo!.PerformanceCollector = performanceCollector;
				if (PerformanceCollector is null)
				{
					throw new FileBufferException("PerformanceCollector is null");
				}
				if (persistentFileBuffer)
                {
                    Logger.LogDebug("{0}: Scanning buffer directory for existing files...", bufferName);
                    // The read position must be restored only after the scan has rebuilt the file
                    // list, since it opens the first listed file.
                    ScanDirectory();
                    RestoreReadPosition();
                    if (buffInfo.FileCount == 0)
                        Logger.LogDebug("{0}: Buffer directory contained no matching files.", bufferName);
                    else
                    {
                        string size = (PerformanceCollector.SecondLevelBufferSize / (1024.0 * 1024.0)).ToString("0.#") ?? "0";
						Logger.LogDebug("{0}: Found {1} file(s) in buffer directory, containing {2} MB of data", bufferName, buffInfo.FileCount, size);
                    }
                    if (PerformanceCollector.SecondLevelBufferSize > maxFileCapacity)
                    {
						string maxSize = (maxFileCapacity / (1024.0 * 1024.0)).ToString("0.#");
						Logger.LogDebug("{0}: The total size of all buffered files in the buffer directory is bigger than the configured maximum size ({1} MB).", bufferName, maxSize);
					}
                }
                else
                {
                    Logger.LogDebug("{0}: Scanning buffer directory for existing files...", bufferName);
                    // A non-persistent buffer deletes files left by an earlier run so stale data
                    // is never served.
                    CleanDirectory();
                }
                PerformanceCollector.HasSecondLevelBuffer = maxFileCapacity > 0;
            }
        }

        /// <summary>
        /// for a persistent File Buffer: scans all files in the bufferpath directory with the fitting bufferName_{num}.buf pattern and restore those back to the buffer infrastructure, otherweise remove them
        /// </summary>
        protected void ScanDirectory()
		{
            lock (fileLock)
            {
				BuffInfoNotNull();
				// The in-memory file list is reset before RestoreData reloads it from the stored
				// information file.
				buffInfo!.Clear();
                bool restoreSuccess = buffInfo.RestoreData();

                try
                {
                    IEnumerable<string> files = ArchiverFileBufferHelper.EnumerateBufferFiles(bufferDirectory, bufferName);
                    foreach (string file in files)
                    {
                        try
                        {
                            FileInfo fileInfo = new FileInfo(file);
                            DateTime firstWrite = fileInfo.CreationTimeUtc;
                            DateTime lastWrite = fileInfo.LastWriteTimeUtc; //this is in UTC time
                            long size = fileInfo.Length;

                            if (restoreSuccess)
                            {
                                ArchiverFileInfo? ai = buffInfo?.FindFileInfo(file); //find out if we already have information about this file (it wouldnt hurt to make sure...

                                if (ai == null) //if we didnt find the file in the list we restored from the persistence, there's something wrong (maybe the json on disk was corrupted, we rather delete the files
                                {
                                    Logger.LogDebug("{0}: While scanning persistent buffer files, a file was found that wasn't contained in the information file. Removing file:\r\n{1}", bufferName, file);
                                    DeleteBufferFile(file, ai);
                                    continue;
                                }
                                // With restored metadata, expiry uses the stored LastWrite rather
                                // than the file system time.
                                if (ai.LastWrite < DateTime.UtcNow - maxTime)
                                {
                                    Logger.LogInformation(Resources.FileBufferFileExpired, DisplayName, file);
                                    DeleteBufferFile(file, ai); //if the file that was written last is exipred as well, remove it from disk and do not add it to the infrastructure
                                    continue;
                                }
                                // Files dated more than 24 h ahead point to a clock problem and
                                // are dropped so they cannot block expiry.
                                if (ai.FirstWrite > DateTime.UtcNow.AddHours(24))
                                {
                                    Logger.LogInformation(Resources.FileBufferFileFromFuture, DisplayName, file, ai.FirstWrite);
                                    DeleteBufferFile(file, ai); //if the file that was written last is exipred as well, remove it from disk and do not add it to the infrastructure
                                    continue;
                                }
                            }
                            else
                            {
                                if (lastWrite < DateTime.UtcNow - maxTime)
                                {
                                    Logger.LogInformation(Resources.FileBufferFileExpired, DisplayName, file);
                                    File.Delete(file); //if the file that was written last is exipred as well, remove it from disk and do not add it to the infrastructure
                                    continue;
                                }
                                if (lastWrite > DateTime.UtcNow.AddHours(24))
                                {
                                    Logger.LogInformation(Resources.FileBufferFileFromFuture, DisplayName, file, lastWrite);
                                    File.Delete(file); //if the file that was written last is exipred as well, remove it from disk and do not add it to the infrastructure
                                    continue;
                                }
                                if (buffInfo != null)
                                {
                                    ArchiverFileInfo fileInfoRef = buffInfo.AddFile(file, firstWrite, false);
                                    fileInfoRef.LastWrite = lastWrite;
                                }
                            }
                            // Only files that are kept reach this line, so the second-level size
                            // counts just those.
                            PerformanceCollector?.AddToSecondLevelBufferSize(size);
                        }
                        catch (Exception exc)
                        {
                            Logger.LogWarning("{0}: Failed to process buffer file {1} while scanning: {2}", bufferName, file, exc.Message);
                        }
                    }

                    if (restoreSuccess)
                    {
                        // Entries whose files are gone from disk are removed without firing the
                        // removal event.
                        foreach (string file in buffInfo?.ActiveFileNames ?? new List<string>())
                        {
                            if (!files.Contains(file))
                            {
								Logger.LogDebug("{0}: While scanning persistent buffer files, a file for the entry in the information file could not be found:\r\n{1}", bufferName, file);
								RemoveFile(file, false, true);
                            }
                        }
                    }
					
                    buffInfo?.StoreData();
                }
                catch (Exception)
                {
                }
            }
        }

        private void RestoreReadPosition()
        {
            lock (fileLock)
			{
				BuffInfoNotNull();
				// A non-zero index means reading stopped in the middle of the first file, so the
				// stream is reopened there.
				if (buffInfo!.ActiveItemIndex != 0)
                {
                    ArchiverFileInfo info = buffInfo.FirstFileInfo;
					if (String.IsNullOrEmpty(info.FileName))
					{
						Logger.LogError("{0}: Missing file name for buffer file", DisplayName);
						currentReadFile = null;
						return;
					}
                    try
                    {
                        this.currentReadFile = new SafeFileStream(info.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        this.currentReadFile.Seek(0, SeekOrigin.Begin);
						this.storedGenerationHelper = InitNewReadStream(this.currentReadFile); //initialize the read file for the next file 

						// A stored position inside the header is raised to the first item, so the
						// header is never deserialized as data.
						if (buffInfo.ActiveReadPosition < currentReadFilePosition)
                        {
                            //fix a position that is before the position in the file after initialization
                            buffInfo.ActiveReadPosition = currentReadFilePosition;
						}
						this.currentReadFile.Seek(buffInfo.ActiveReadPosition, System.IO.SeekOrigin.Begin); //respect the stored ActiveReadPosition
                    }
                    catch (Exception exc)
                    {
						Logger.LogError(Resources.FileBufferFileErrorReading, DisplayName, info.FileName, exc.Message);
						currentReadFile = null;
                    }
                }
            }
        }

        private void CleanDirectory()
        {
            if (String.IsNullOrEmpty(bufferDirectory))
            {
				return;
            }

			if (!Directory.Exists(bufferDirectory))
            {
                return;
            }
            
            lock (fileLock)
            {
				buffInfo?.Clear();

                IEnumerable<string> files = ArchiverFileBufferHelper.EnumerateBufferFiles(bufferDirectory, bufferName);
                foreach (string file in files)
                {
                    try
                    {
						Logger.LogDebug("{0}: Existing file {1} will be deleted", bufferName, file);
                        File.Delete(file);
                    }
                    catch (Exception exc)
                    {
						Logger.LogError(Resources.FileBufferDeleteFileError, DisplayName, file, exc.Message);
					}
                }
            }
        }

        /// <summary>
        /// removes all file items from the Buffer and also from the disk
        /// </summary>
        public void Clear()
        {
            // A persistent buffer keeps its files and writes the memory contents to disk; a
            // non-persistent one deletes everything.
            Clear(!persistentFileBuffer);
            //close the timer as well
			flushTimer?.Dispose();
            flushTimer = null;
        }
        public void OnStart(FileBufferPerformanceCollector performanceCollector)
        {
            Initialize(performanceCollector);
        }

        /// <summary>
        /// Method to flush the buffer to disk if it is required and buffered on disk (i.e. if actBufferFiles is true)
        /// </summary>
        protected void FlushInfo()
        {
			BuffInfoNotNull();
			try { currentWriteFile?.Flush(); }
            catch (IOException exc)
            {
                Logger.LogError(Resources.FileBufferFailedWrite, DisplayName, exc.Message);
                Logger.LogDebug(exc.ToString());
                // hresult = 0x80070070 = no space left messages
                if (exc.HResult == unchecked((int)0x80070070))
                {
                    lock (fileLock)
                    {
                        CloseCurrentReadStream();
                        CloseCurrentWriteStream();

                        //remove the whole file, as this must be corrupted (as we write atomically
                        buffInfo?.RemoveFile(buffInfo.FirstFileInfo.FileName);
                    }
                }
            }
            catch (Exception exc)
            { 
                Logger.LogError(Resources.FileBufferFailedWrite, DisplayName, exc.Message);
                Logger.LogDebug(exc.ToString());
            }
            // The information file is stored even after a flush error, so the metadata on disk
            // matches the current list.
            buffInfo.StoreData();
        }

        /// <summary>
        /// Writes all remaining entries of the ringbuffer to files (until buffer is empty or no entire space is available to contain all entries) and clears both memory and file buffer afterwards
        /// </summary>
        /// <param name="removeFiles">indicates whether the file handles of the buffer files should also be removed or just be closed (somehow similar to Flush)</param>
        protected void Clear(bool removeFiles)
        {
            lock (fileLock)
            {
                //writing all remaining buffered values to already opened files and writing them to new files if required 
                // as long as we have files for saving values
                if (!removeFiles && maxFileCapacity > 0)
                {
					try
					{
						//remove all items from queue (and put to file for now)
						while (memoryBuffer.Count > 0)
						{
							int itemSize = GetStoreItemSize(memoryBuffer.First!.Value);
							if (!PutItemToFile(false))
							{ //if some error occured, just leave there
								break;
							}
							//remove space from buffer
							PerformanceCollector?.AddToBufferSize(-itemSize);
						}
						//flush the buffer. Since as for now we indicate the file with the least time still on disk
						FlushInfo();
					}
					catch (Exception exc)
					{
						Logger.LogDebug("Failed to flush memory buffer to file: {0}", exc);
					}
                }

                //remove all items from memory (and also from files, if instructed so through "removeFiles")
                CloseFileHandles();
                if (removeFiles)
                {
                    // Memory is cleared only together with the files; otherwise its items have
                    // already been written to file.
                    buffInfo?.RemoveAllFiles();
                    ClearMemoryBuffer();
                }
                else
                {
                    buffInfo?.StoreData();
                }
				buffInfo?.Clear();
            }
        }

		protected virtual void ClearMemoryBuffer()
		{
			memoryBuffer.Clear();
		}

        /// <summary>
        /// closes both possibly open filestreams for reading and writing
        /// </summary>
        internal void CloseFileHandles()
        {
            lock (fileLock)
            {
                if (this.currentWriteFile != null)
                {
                    CloseCurrentWriteStream(); //this auto uses a flush on the filestream
                }

                if (currentReadFile != null)
                {
                    this.currentReadFile.Close();
                    currentReadFile = null;
                }
            }
        }

        /// <summary>
        /// Adds a new item to the head of the queue and purges the last entries from file if queue size exceeds maxMemCapacity and removes the last entry if we have only memory buffering
        /// </summary>
        /// <param name="sourceItem">the item to be added</param>
        public virtual void AddLast(TBatch sourceItem)
		{
			lock (fileLock)
			{
				if (memoryBuffer.Count == 0 && flushTimer != null)
				{
					// The flush timer is armed on the first item in an empty buffer as a one-shot;
					// a period of -1 means it does not repeat.
					flushTimer.Change(flushPeriod, TimeSpan.FromMilliseconds(-1));
				}

				int itemSize = GetStoreItemSize(sourceItem);

				//add our header with the newest contents
				memoryBuffer.AddLast(sourceItem);
				PerformanceCollector?.AddToBufferSize(itemSize);
				PerformanceCollector?.AddToBytesStored(itemSize);

				//now either make space in the buffer if we have defined the capacity and the queue gets too big
				bool bFlushToDisk = false;
				// Trimming starts only once the cap is passed, but then goes down to the lower
				// flush threshold, so it does not happen on every add.
				if (PerformanceCollector?.BufferSize > maxMemCapacity || memoryBuffer.Count > maxNrItems)
				{
					try
					{
						while (PerformanceCollector?.BufferSize > memBuffCapacityForFlush || memoryBuffer.Count > maxNrItems)
						{
							//remove space from buffer
							int size = GetStoreItemSize(memoryBuffer.First!.Value);

							// Items are dropped instead of written when there is no file capacity,
							// or when the item limit is exceeded, since writing them to file would
							// not reduce the total count.
							if (maxFileCapacity == 0 || memoryBuffer.Count > maxNrItems)// we will definitely discard items from memory in this case
							{
                                bool unexpectedMemoryOverflow = memoryBuffer.Count > maxNrItems;
								//no place defined for buffering to file, or out of space -> throw all requests over
								//remove the whole file, in whole memory buffer in that case
								memoryBuffer.RemoveFirst();
								discardedFromMemoryCount++;

								//log every 1st, 16th, 128th and every 1024th time
								if (discardedFromMemoryCount == 1 || discardedFromMemoryCount == 16 || discardedFromMemoryCount == 128 || (discardedFromMemoryCount % 1024) == 0)
								{
									string logMessage = MaxNrItemsIsFixed ? Resources.MemoryBufferOverflowFixed : Resources.MemoryBufferOverflow;
									Logger.LogWarning(DisplayName + ": " + logMessage);
									
									if (unexpectedMemoryOverflow)
									{
										// Count + 1 is shown because the item has already been
										// removed.
										Logger.LogDebug("{0}: just removed item from queue because the number of items in the buffer is {1} and the maximum allowed is {2}", DisplayName, memoryBuffer.Count + 1, maxNrItems);
                                    }
									else if (PerformanceCollector?.BufferSize > memBuffCapacityForFlush)
									{
										Logger.LogDebug("{0}: just removed item from queue because buffer size is {1} KB. The maximum buffer size is {2} KB and once this maximum is exceeded we limit the buffer size to {3} KB", DisplayName, PerformanceCollector.BufferSize / 1024, maxMemCapacity / 1024, memBuffCapacityForFlush / 1024);
                                    }
                                    else
									{
										Logger.LogDebug("{0}: just removed item from queue because the number of items in the buffer is {1} and the maximum number of items is {2}", DisplayName, memoryBuffer.Count - 1, maxNrItems);
									}
									Logger.LogWarning(String.Format("{0}: In total, already {1} items have been thrown away from memory, because the maximum buffer size" 
										+ " was reached or because the maximum number of items was reached.", DisplayName, discardedFromMemoryCount));
								}
								OnLastMemoryItemRemoved();
							}
							else  // we have a file to write to
							{
								//buffer full -> place top file on file to make place in fifo (but as well only if there's room left on disk)
								bFlushToDisk = true;

								if (!PutItemToFile(false))
								{ //if some error occured, just leave there
									break;
								}
							}

							//this is here to remove the header only after it was written to disk in before this while loop if required
							PerformanceCollector?.AddToBufferSize(-size); //remove space from buffer
						}
					}
					catch (Exception exc)
					{
						Logger.LogError(Resources.FileBufferFailedWrite, DisplayName, exc.Message);
						Logger.LogDebug(exc.ToString());
					}

                    //flush the buffer. Since as for now we indicate the file with the least time still on disk
                    if (bFlushToDisk)
                    {
                        FlushInfo();
                    }
				}

				bool bTimeFilesDeleted = false;
				//only check for outdated files if we have still files in the queue, i.e. the task still has to happen.
				long ItemsToKeepInMemoryQueue = Math.Max(maxNrItems - memoryBuffer.Count, 0);
				if (GetItemCountInFiles() > ItemsToKeepInMemoryQueue)
				{
					bTimeFilesDeleted = true;
				}

				// When the files are drained and memory is below the threshold, the write file is
				// closed so it can be read and removed.
				if (!HasFileValues && PerformanceCollector?.BufferSize < memBuffCapacityForFlush && currentWriteFile != null)
				{
					CloseCurrentWriteStream();
					bTimeFilesDeleted = true;
				}

				//remvoe outdated files both in time and in size on disk(only potentially, since it is time consuming so we want to do it as little as possible)
				// similarly we can check the available disk space if it's below the threshold required
				if (bTimeFilesDeleted)
				{
					CheckUsage();
				}
			}
        }


        /// <summary>
        /// event that is fired every timerPeriod. Can be used for queues that exceed a specific writing rate to manually flush the data to disk etc.
        /// </summary>
        public event EventHandler FlushPeriodElapsed;

        /// <summary>
        /// used for periodically empty the memory buffer - do even when data not written regular, and if stored to file
        /// </summary>
        private void FlushOutdatedMemoryBufferItems()
        {
            // Clear sets flushTimer to null, which stops a callback that is already queued.
            if (flushTimer == null)
            {
                //timer disposed
                return;
            }
            try
            {
                lock (fileLock)
                {
                    int nItems = 0;
                    int nSizeCleared = 0;
                    while (this.memoryBuffer.First != null)
					{
						int itemSize = GetStoreItemSize(memoryBuffer.First.Value);
						if (!PutItemToFile(false))
                        { 
							//no space on local disk
							break;
						}
						nSizeCleared += itemSize;
						++nItems;
					}

                    if (this.memoryBuffer.First == null)
                    {
                        // After a full drain the counter is reset, which removes drift from the
                        // size estimates.
                        PerformanceCollector?.ClearBufferSize();
                    }
                    else
                    {
                        PerformanceCollector?.AddToBufferSize(-nSizeCleared);
                    }
                    if (nItems != 0)
                    {
                        Logger.LogDebug("{0}: {1} items were moved from memory to buffer files after a timeout.", bufferName, nItems);
                        currentWriteFile?.Flush();
						buffInfo?.StoreData();
                    }
                }

                // Raised outside the lock so handlers cannot deadlock against it.
                FlushPeriodElapsed?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Logger.LogDebug("Unexpected exception in FlushOutdatedMemoryBufferItems: {0}", ex);
            }
        }

        /// <summary>
        /// Puts one item from memoryBuffer to File. It should only be called when the item should be put to the file, e.g. due to maximum memory buffer limit exceeded
        /// </summary>
        /// <param name="directFlush">indicates whether we should flush filestream and information file (not needed if you remove more items afterwards) </param>
        /// <returns>true if successful, false if failed or no more space available</returns>
        protected bool PutItemToFile(bool directFlush)
        {
            return PutItemToFile(directFlush, false);
        }

        /// <summary>
        /// Puts one item from memoryBuffer to File. It should only be called when the item should be put to the file, e.g. due to maximum memory buffer limit exceeded
        /// </summary>
        /// <param name="directFlush">indicates whether we should flush filestream and information file (not needed if you remove more items afterwards) </param>
        /// <param name="isRetry">indicates whether we retry multiple times (only once)</param>
        private bool PutItemToFile(bool directFlush, bool isRetry)
        {
            lock (this.fileLock)
            {
                if (currentWriteFile == null)
                {
                    //either we haven't opened the file at all, or we exceeded the size per file
                    if (writeFileIndex < 0)
                    {
                        // Continues the numbering after restored files, so new files sort after
                        // them and FIFO order holds.
                        writeFileIndex = buffInfo?.GetLastFileIndex() ?? -1;
                    }

                    //use a new file in descending fashion (index in filenames will be descending, but creation date of files and order of presence in WriteFileNameList will be inverted)
                    writeFileIndex++;
                    // Guards against overflow after int.MaxValue.
                    if (writeFileIndex < 0)
                        writeFileIndex = 0; //make sure we never get a negative value after increment causing an exception in the next string concatenation

                    string fileName = Path.Combine(bufferDirectory, bufferName + "_" + writeFileIndex.ToString() + ".buf");
                    try
                    {
                        currentWriteFile = new SafeFileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                    }
                    catch (Exception exc)
                    {
						Logger.LogError(Resources.FileBufferFileCreateFailed, fileName, exc.Message);
						currentWriteFile = null;
                        return false;
                    }
                    Logger.LogDebug("{0}: Creating file \"{1}\" for file buffering", bufferName, fileName);
                    // Each file carries the current generation helper in its header, so a schema
                    // change only affects files written after it.
                    InitNewWriteStream(currentWriteFile, currentGenerationHelper);
                    buffInfo?.AddFile(fileName, DateTime.UtcNow, true);
                    // Counts the header bytes written by InitNewWriteStream.
                    PerformanceCollector?.AddToSecondLevelBufferSize(currentWriteFileSize);
                }

                long oldWriteSize = currentWriteFileSize;
                bool bProblemOccured = false;
                bool bRetryPossible = !isRetry;
                if (currentWriteFile != null)
                {
                    try
                    {
                        Serialize(currentWriteFile, memoryBuffer.First!.Value);
                        PerformanceCollector?.AddToSecondLevelBufferSize(currentWriteFileSize - oldWriteSize); //add actually required memory buffer (for bigger items which exceed one segment this may be more)
						if (buffInfo != null)
						{
							Interlocked.Increment(ref buffInfo.LastFileInfo.ItemCount);
							buffInfo.LastFileInfo.LastWrite = DateTime.UtcNow;
						}

						//insert the information in the file info - we put more information additionally, as the files can be restored after a restart again
					}
                    catch (Exception exc)
                    {
                        bProblemOccured = true;
						Logger.LogError(Resources.FileBufferFailedWrite, this.DisplayName, exc.Message);
						Logger.LogDebug(exc.ToString());
					}
                    if (bProblemOccured)
                    {
                        //jump back to the original write Pos of our filestream and reverte the file length so already written but invalid entries are not treated as valid.
                        try
                        {
                            // Truncates a partly written item, so readers never see a torn record.
                            currentWriteFile.Position = oldWriteSize;
                            currentWriteFile.SetLength(oldWriteSize);
                        }
                        catch (Exception exc)
                        {
                            bRetryPossible = false;
							Logger.LogError(Resources.FileBufferFailedRecover, DisplayName, exc.Message);
						}
                    }
                    currentWriteSize = currentWriteFileSize;
                    if (directFlush)
                    {
                        try
                        {
                            currentWriteFile.Flush();
                            //update the information on disk
                            buffInfo?.StoreData();
                        }
                        catch (Exception exc)
                        {
							Logger.LogError(Resources.FileBufferFailedWrite, this.DisplayName, exc.Message);
							Logger.LogDebug(exc.ToString());
							bProblemOccured = true;
                        }
                    }
                }
                // A file is rolled over after passing segmentSize, or after an error if it already
                // holds data, so a damaged stream is not reused.
                if ((currentWriteSize > segmentSize) || (bProblemOccured && (currentWriteSize > 0))) //close the current write handle, we want a new file
                {
                    //new file must be opened, as we want to have files containing smoothed time spans
                    try
                    {
                        FlushInfo(); //make sure that all possible read filenames are already present at the time we actually write them in order to be sure that we recognize them correctly when reading
                        CloseCurrentWriteStream(); //close the stream -> will be newly opened next time
                        CheckUsage(); // at this point do a check if we exceed the time or size limit for any files already in the header to optimize runtime
                    }
                    catch (Exception exc)
                    {
						Logger.LogError(Resources.FileBufferFailedRecover, DisplayName, exc.Message);
						return false;
                    }
                }
                if (bProblemOccured)
                {
                    if (bRetryPossible)
					{
						Logger.LogDebug(DisplayName + ": We maybe will have to throw away an item from memory, because we did not succeed saving it to the disk. We will try it one more time.");
						//no one saw us writing, we will silently retry once to get it in writeFile instead of throwing one item over
						return PutItemToFile(directFlush, true);
					}
                    else
					{
                        Logger.LogDebug(DisplayName + ": We will throw away an item from memory, because we did not succeed saving it to the disk.");
						// After a failed retry the item is still removed below and counted as
						// dropped, so the caller's loop can go on.
						OnLastMemoryItemRemoved();
					}

                }

                memoryBuffer.RemoveFirst();
            }
            return true;
        }

        /// <summary>
        /// internal method to 
        /// 1. check size/time of files already stored to remove the oldest items if they exceed the limits
        /// 2. check file size counter and ensure that not more bytes are allocated for files than specified by file buffer information parameter 
        /// </summary>
        protected void CheckUsage()
        {
            lock (fileLock)
            {
				bool bItemsRemoved = false;

                //if there's no file buffering enabled we can stop here
                if (buffInfo?.FileCount == 0 || PerformanceCollector?.SecondLevelBufferSize <= 0)
                {
                    return;
                }

                //quick check if we exceed nr of ACTIVE items
				long ItemsToKeepInMemoryQueue;
				if (maxNrItems == long.MaxValue)
				{
					ItemsToKeepInMemoryQueue = long.MaxValue;
				}
				else
				{
					// Files may hold only the room left under maxNrItems after the memory items;
					// older file items are dropped first.
					ItemsToKeepInMemoryQueue = Math.Max(0, maxNrItems - memoryBuffer.Count);
				}
				while (ItemsToKeepInMemoryQueue < GetItemCountInFiles())
                {
                    if (!ReadOldestFileRow())
                    {
                        break;
                    }
                    RemoveFirst();
                    bItemsRemoved = true;
                }

                DateTime latestTimeStampOfOutdatedFiles = DateTime.UtcNow - maxTime;

                // One segment is kept in reserve for the active write file. For example, 1 GB
                // total with 256 MB segments caps the closed files at 768 KB less than nothing
                // more than 768 MB.
                long maxMemoryForAllBufferFiles = maxFileCapacity - segmentSize; //dont restore another file if we cross the size limit of the file buffer -> need to reserve one active file if we want this
				string rootPath = Path.GetPathRoot(bufferDirectory);
				long freeSpace = GetFreeDiskSpace(rootPath);

                while ((PerformanceCollector?.SecondLevelBufferSize > maxMemoryForAllBufferFiles) //we exceeded the space for files
					|| (buffInfo?.FirstFileInfo.LastWrite < latestTimeStampOfOutdatedFiles) //or the first file is already outdated
					|| (freeSpace < segmentSize)) //or there's not enough disk space left
                {
					ArchiverFileInfo? fileInfo = buffInfo?.FirstFileInfo;
					//we better clean up the file before deleting to provide better chance to be finished in case of big file
					if (fileInfo != null && fileInfo.LastWrite < latestTimeStampOfOutdatedFiles)
					{
						Logger.LogInformation(Resources.FileBufferFileExpired, DisplayName, fileInfo.FileName);
					}
					else if (freeSpace < segmentSize)
					{
						Logger.LogWarning(Resources.FileBufferDiskFull, DisplayName, fileInfo?.FileName);
					}
					else
					{
						Logger.LogInformation(Resources.FileBufferFileOverSize, DisplayName, fileInfo?.FileName);
					}

                    RemoveFile(fileInfo?.FileName, false, true);
                    bItemsRemoved = true;
					// Stops once no file is left; otherwise FirstFileInfo would have nothing to
					// return.
					if ((buffInfo?.FileCount ?? 0) == 0)
						break;
					freeSpace = GetFreeDiskSpace(rootPath);
				}

				// A fully read last file that is no longer being written can be deleted now rather
				// than on the next read.
				if (currentWriteFile == null && currentReadFile != null && buffInfo?.FileCount == 1 && buffInfo.ActiveReadPosition >= currentReadFileSize)
                { //in this special case we can still remove the remaining File
                    RemoveFile(currentReadFile.Name, false, false);
                    bItemsRemoved = true;
                }
                if (bItemsRemoved)
                    buffInfo?.StoreData();
            }
        }

        private void RemoveFile(string? fileName, bool bWriteInfo, bool bFireRemove)
        {
            if (this.currentWriteFile != null && currentWriteFile.Name == fileName)
            {
                CloseCurrentWriteStream(false);
            }
            if (currentReadFile != null && currentReadFile.Name == fileName)
            {
                CloseCurrentReadStream();
            }

            //remove the actual file over finding the ai reference
			ArchiverFileInfo? ai = buffInfo?.FindFileInfo(fileName);
			if (ai != null)
			{
				// we have to store the item count before removing the file, as the object might no longer exist afterwards
				long itemCount = ai.ItemCount;
				buffInfo?.RemoveFile(fileName);

				if (bFireRemove)
				{
					OnLastFileItemsRemoved(itemCount);
				}
			}
			if (bWriteInfo)
                buffInfo?.StoreData();
        }

        /// <summary>
        /// only removes the first file / effectively moves to the next file so the correct count can be restored, if neccessary, is then being filled from file or memory with it's normal routines
        /// </summary>
        public void SkipCurrentFile()
        {
            lock (fileLock)
            {
                if (HasFileValues)
                {
					if (buffInfo != null)
						buffInfo.ActiveReadPosition = (currentReadFile == null) ? 0 : currentReadFileSize; //go to the very end of the current file
					if (buffInfo != null)
						buffInfo.ActiveItemIndex = 0; //set the active item index to zero so we know that we still have a fully buffered file here
                }
                
                if (currentReadFile != null)
                {
                    if (currentReadFile.Name == currentWriteFile?.Name)
                    {
                        //if we want to skip the current read file, but it's currently writing, we must also close this file first, so our check in checkUsage doesnt fail
                        //and the other stuff that follows compares the LastItemIndex to the actual number of items etc.
                        CloseCurrentWriteStream(); //this will reopen a new current write file in order to still ensure fifo order
                    }
                }

                CheckUsage(); //check if we are already at the final second item of FIFO and close the currentReadFile respectively.
            }
        }

        /// <summary>
        /// Retrieves the first row from the memory or the file buffer, regardless of it's size. It is used to grab a specific unit from the FIFO. 
        /// </summary>
        /// <param name="generationHelper">the generation helper taken from the file header and containing format specific information when dequeuing an item from file.</param>
        /// <param name="newFileOpened">is used also when retrieving the first row. if we retrieved more than 1 row, we first need to know whether new file was opened</param>
        /// <returns>The whole row</returns>
        protected TBatch? GetRow(ref TSchema generationHelper, ref bool newFileOpened)
        {
            return GetRow(ref generationHelper, ref newFileOpened, out _);
        }

        /// <summary>
        /// Retrieves the first row from the memory or the file buffer, regardless of it's size. It is used to grab a specific unit from the FIFO. 
        /// </summary>
        /// <param name="generationHelper">the generation helper taken from the file header and containing format specific information when dequeuing an item from file.</param>
        /// <param name="newFileOpened">is used also when retrieving the first row. if we retrieved more than 1 row, we first need to know whether new file was opened</param>
        /// <param name="removeRowAction">an action delegate that removes the row just retrieved via GetRows</param>
        /// <returns>The whole row</returns>
        protected TBatch? GetRow(ref TSchema generationHelper, ref bool newFileOpened, out Action? removeRowAction)
        {
            lock (this.fileLock)
            {
                removeRowAction = null;
                TBatch? outBatch = null;
                while (outBatch == null)
                {
                    if (HasFileValues)
                    {
                        outBatch = GetFileRow(ref generationHelper, ref newFileOpened);
                    }
                    else
                    {
                        newFileOpened = false;
                        this.nextReadPosition = -1;

                        generationHelper = this.currentGenerationHelper; //if there's no more file usage, we can update the generation helper
                        if (this.memoryBuffer.Any())
                        {
                            outBatch = this.memoryBuffer.First!.Value;
                        }
                        else
                        {
                            return null;
                        }
                    }

                    if (outBatch is IArchiverBatch batch)
                    { //remove here already expired items
                        // An EndTs of MinValue means there is no end time, so only BeginTs decides
                        // expiry.
                        if ((batch.EndTs != DateTime.MinValue && batch.EndTs < DateTime.UtcNow - maxTime) ||
                            batch.BeginTs < DateTime.UtcNow - maxTime)
                        {
                            RemoveFirst();
                            outBatch = null; //retry
                        }
                    }
                }

                // store the last changed dates - because when Removeing the first of the Rows (on generationHelper/memoryHelper), Ts could have changed!
                DateTime lastFileItemRemovedCopy = LastFileItemRemoved;
                DateTime lastMemoryItemRemovedCopy = LastMemoryItemRemoved;

                //properties LastFileItemRemoved and LastMemoryItemRemoved are set whenever the RemoveFirst method is called OR when a files were removed from persistent buffer file
                removeRowAction = () =>
                {
                    if (LastFileItemRemoved == lastFileItemRemovedCopy && LastMemoryItemRemoved == lastMemoryItemRemovedCopy)
                        RemoveFirst();
                };
                return outBatch;
            }
        }

        protected List<TBatch> GetFileRows(int maxRows, ref TSchema generationHelper, ref bool newFileOpened)
        {
            lock (this.fileLock)
            {
                List<TBatch> deserializedBatches = new List<TBatch>();
                //close the current read handle if we are done with it
				long? activeReadPosition = buffInfo?.ActiveReadPosition;
				long fileSize = currentReadFileSize;
				if (currentReadFile != null && (activeReadPosition >= fileSize))
                {
                    string readFileName = currentReadFile.Name;
                    // The file that is still being written must not be deleted even after it has
                    // been read to its end.
                    if ((currentWriteFile == null) || (readFileName != currentWriteFile.Name))
                    {
                        this.RemoveFile(readFileName, true, false); //do not fire remove, as we already removed all items from the file
                        CheckUsage();
                    }
                    else
                    {
                        //we just check if there's still something to read from this file, otherwise we just need to return
                        return new List<TBatch>();
                    }
                }
#pragma warning disable S3776 //
				if (currentReadFile == null)
                {
                    if ((buffInfo?.FileCount ?? 0) == 0)
                    {
                        return new List<TBatch>();
                    }

                    ArchiverFileInfo fileInfo = buffInfo!.FirstFileInfo;
                    //lets try to open the file until we succeed (or retry maximum for a few secs) - e.g. the writeFile could be blocked at that time
                    //lets try it here only silently for a certain time before we throw an exception
                    try
                    {
                        this.currentReadFile = new SafeFileStream(fileInfo.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
						this.currentReadFile.Seek(0, SeekOrigin.Begin);
						// A short pause after opening, before the header is read.
						Thread.Sleep(1);
						buffInfo.ActiveReadPosition = 0; //reset the ActiveReadPosition
                        buffInfo.ActiveItemIndex = 0;
                        this.storedGenerationHelper = InitNewReadStream(this.currentReadFile); //initialize the read file for the next file
                        newFileOpened = true;
                        buffInfo.ActiveReadPosition = currentReadFilePosition;
                        buffInfo.ActiveItemIndex = 0;
                    }
                    catch (Exception exc)
                    {
                        Logger.LogError(Resources.FileBufferFileErrorReading, DisplayName, fileInfo.FileName, exc.Message);
						currentReadFile = null;
                        return new List<TBatch>();
                    }
                }
                //make sure that the read head is positioned where we want to read the next element from
                try
                {
					activeReadPosition = buffInfo?.ActiveReadPosition;
					fileSize = currentReadFileSize;
					if (activeReadPosition < fileSize)
                    {
                        if (currentReadFilePosition != buffInfo.ActiveReadPosition)
                        {
                            currentReadFile.Seek(buffInfo.ActiveReadPosition, System.IO.SeekOrigin.Begin);
                        }

                        //start reading
                        nextReadPosition = currentReadFilePosition;
                        int rowCount = 0;
                        while (rowCount < maxRows && nextReadPosition < currentReadFileSize)
                        {
                            TBatch? item = Deserialize(currentReadFile);

                            long tempReadPos = nextReadPosition;    // store the read position of the current Row
                            nextReadPosition = currentReadFilePosition;

							// Expired batches are skipped, but nextReadPosition still moves past
							// them.
							if (!(item is IArchiverBatch e) || !((e.EndTs != DateTime.MinValue && e.EndTs < DateTime.UtcNow - maxTime) || e.BeginTs < DateTime.UtcNow - maxTime))
							{
                                if (item != null)
                                {
                                    rowCount += RowCount(item);
                                    // The first batch is always accepted even when it is larger
                                    // than maxRows, so progress is guaranteed. A batch that
                                    // overshoots later is unread by seeking back.
                                    if (rowCount <= maxRows || deserializedBatches.Count == 0)
                                    {
                                        deserializedBatches.Add(item);
                                    }
                                    else
                                    {
                                        nextReadPosition = tempReadPos;
                                        currentReadFile.Seek(tempReadPos, SeekOrigin.Begin);
                                    }
                                }
                            }
                        }
                        generationHelper = storedGenerationHelper;
                    }
					else
					{
						return new List<TBatch>(); //end of this read file, we need to open a new one
					}
				}
				catch (Exception exc)
                {
                    if (!String.IsNullOrWhiteSpace(currentReadFile?.Name))
                    {
                        Logger.LogError(Resources.FileBufferFileErrorReading, DisplayName, currentReadFile?.Name, exc.Message);
                        // A file that cannot be read is treated as corrupt and deleted with its
                        // items reported as removed.
                        this.RemoveFile(currentReadFile?.Name, true, true);
                    }
                }

                if (deserializedBatches.Count == 0)
                {
                    return new List<TBatch>();
                }
                return deserializedBatches;
#pragma warning restore S3776 // 
            }
        }

        /// <summary>
        /// For a batch of items give the number of rows a batch contains. The default implementation returns 1, thus all batches represent one row.
        /// However, sometimes the batch is a block of several rows and also factor of the maxNrRows parameter of the <see cref="GetRows"/> method.
        /// </summary>
        /// <param name="item">an item of TBatch</param>
        /// <returns>the number of rows</returns>
        protected virtual int RowCount(TBatch item) => 1;

        protected List<TBatch> GetRows(int maxRows, ref TSchema generationHelper, ref bool newFileOpened)
        {
            lock (this.fileLock)
            {
                List<TBatch> foundItems = new List<TBatch>();
                //we have 3 cases: we can dequeue
                //1. from writeFile (the one at the top)
                //2. from readFile (the one in the middle
                //3. from memoryBuffer(the one at the bottom)
                //4. from inputQueue
                //Things we'll do for dequeuing from different places
                //1. dequeue from writeFile
                //   We dequeue from in RAM buffered items without additional streaming processing efforts
                //   if we exhaust this queue and the write file is still open and we still have filesizes left on our counter wich exceed our
                //   buffered file size values, we flush the file to disk, close writeFile and reopen until all items (and persistent queues if restarted) are
                //   depleted, before we read values from the file itself
                //2. dequeue from readFile
                //   depleted values on the read file are closed and deleted respectively (also from the counters)
                //3. dequeue from memoryQueue
                //   same as in writeFile takes place here, without the need for additional files we proceed with the very first items in memory, if they were larger
                //   than 1 block
                //4. dequeue from inputQueue (no LinkedList for persistent queues
                //   same as in 1. but without an enqueue necessary as the items are already in the pure input queue

                if (HasFileValues) //At the time of 1. if we still read files or want to have MONOHIST
                {
                    foundItems = GetFileRows(maxRows, ref generationHelper, ref newFileOpened);
                }
                else
                {
                    newFileOpened = false;
                    nextReadPosition = -1;
                    //All buffered items were fed in their entirety, the memoryBuffer is the last queue to proceed here, top/most up to date values start
                    generationHelper = this.currentGenerationHelper;

                    if (memoryBuffer.Count == 0)
                    {
                        return new List<TBatch>();
                    }

                    TBatch? item = this.memoryBuffer.First?.Value;

                    while (item is IArchiverBatch batch
                            && ((batch.EndTs != DateTime.MinValue && batch.EndTs < DateTime.UtcNow - maxTime)
                                || batch.BeginTs < DateTime.UtcNow - maxTime))
                    {
                        RemoveFirst();
                        item = memoryBuffer.First?.Value;
                    }

                    //find out how many items we retrieve, also if maxRows is 0 or less than buffer queue
                    int maxRowCount = maxRows;
                    // Counts down by one per memory item, so a later RemoveFirst removes exactly
                    // that many from memory.
                    nextReadPosition = 0;
                    using (LinkedList<TBatch>.Enumerator e = memoryBuffer.GetEnumerator())
                    {
                        while (maxRowCount > 0 && e.MoveNext())
                        {
                            item = e.Current;
                            maxRowCount -= RowCount(item);
                            if ((maxRowCount < 0) && (foundItems.Count != 0))
                            {
                                break;
                            }
                            else
                            {
                                foundItems.Add(item);
                                nextReadPosition--;
                            }
                        }
                    }
                    if (nextReadPosition == 0)
                    {
                        // Zero would be read as file offset 0, so an empty result goes back to -1,
                        // meaning memory.
                        nextReadPosition = -1;
                    }
                }

                return foundItems;
            }
        }

        protected virtual void CloseCurrentWriteStream(bool bFlush = true)
        {
            if (bFlush)
            {
                try
                {
                    currentWriteFile?.Flush();
                }
                catch (Exception exc)
                {
                    Logger.LogError(Resources.FileBufferFailedWrite, DisplayName, exc.Message);
					Logger.LogDebug("File buffer failed to flush current write stream: {0}", exc);
				}
			}

            try
            {
                currentWriteFile?.Close();
            }
            catch (Exception exc)
            {
				Logger.LogError(Resources.FileBufferFailedWrite, DisplayName, exc.Message);
				Logger.LogDebug("File buffer failed to close current write stream: {0}", exc);
			}
			currentWriteFile = null;
        }

        protected virtual void CloseCurrentReadStream()
        {
            lock (fileLock)
            {
				currentReadFile?.Close();
                currentReadFile = null;
				if (buffInfo != null)
					buffInfo.ActiveItemIndex = 0;
				if (buffInfo != null)
					buffInfo.ActiveReadPosition = 0;
			}
        }

        protected virtual TBatch? GetFileRow(ref TSchema generationHelper, ref bool newFileOpened)
        {
            lock (this.fileLock)
            {
				BuffInfoNotNull();
                TBatch? outBatch = null;
                //close the current read handle if we are done with it
                if (this.currentReadFile != null 
					&& (buffInfo.ActiveReadPosition >= currentReadFileSize))
                {
                    string readFileName = currentReadFile.Name;
                    if ((currentWriteFile == null)
                        || (readFileName != currentWriteFile.Name))
                    {
                        this.RemoveFile(readFileName, true, false); //do not fire remove, as we already removed all items from the file
                        CheckUsage();
                    }
                    else
                    {
                        //we just check if there's still something to read from this file, otherwise we just need to return
                        return null;
                    }
                }
#pragma warning disable S3776 //don't want to make it even more complex for performance reasons
				if (currentReadFile == null)
				{
					if (buffInfo.FileCount == 0)
					{
						return null;
					}

					ArchiverFileInfo fileInfo = buffInfo.FirstFileInfo;
                    //lets try to open the file until we succeed (or retry maximum for a few secs) - e.g. the writeFile could be blocked at that time
                    //lets try it here only silently for a certain time before we throw an exception
                    try
                    {
                        this.currentReadFile = new SafeFileStream(fileInfo.FileName, FileMode.Open, FileAccess.Read,
                            FileShare.ReadWrite);
                        buffInfo.ActiveReadPosition = 0; //reset the ActiveReadPosition
                        buffInfo.ActiveItemIndex = 0;
                        this.storedGenerationHelper = InitNewReadStream(this.currentReadFile); //initialize the read file for the next file
                        newFileOpened = true;
                        buffInfo.ActiveReadPosition = currentReadFilePosition;
                        buffInfo.ActiveItemIndex = 0;
                    }
                    catch (Exception exc)
                    {
                        Logger.LogError(Resources.FileBufferFileErrorReading, DisplayName, fileInfo.FileName, exc.Message);
						currentReadFile = null;
                        return null;
                    }
                }
                //make sure that the read head is positioned where we want to read the next element from
                try
                {
					if (buffInfo.ActiveReadPosition < currentReadFileSize)
					{
						if (currentReadFilePosition != buffInfo.ActiveReadPosition)
						{
							currentReadFile.Seek(buffInfo.ActiveReadPosition, SeekOrigin.Begin);
						}

						//start reading
						outBatch = this.Deserialize(currentReadFile);

						//find out if we read an outdated block of data - we'll borrow that code from the CheckUsage method to jump to the next records even a full file was read (e.g. old archives)
						while (outBatch is IArchiverBatch batch)
						{
							//remove here already expired items
							if ((batch.EndTs != DateTime.MinValue && batch.EndTs < DateTime.UtcNow - maxTime) || batch.BeginTs < DateTime.UtcNow - maxTime)
							{
								//properties LastFileItemRemoved and LastMemoryItemRemoved are set whenever the RemoveFirst method is called OR when a files were removed from persistent buffer file
								OnLastFileItemsRemoved(1);
								if (currentReadFilePosition < currentReadFileSize)
								{
									outBatch = this.Deserialize(currentReadFile);
								}
								else
								{
									outBatch = null; //out of the loop
								}
							}
							else
								break; //out of while loop
						}

						//we do not automatically skip to the next file, once the current one is empty
						//otherwise, we skip to the next read file each time we read an item from a buffer
						//in our observations, that leads to a non fifo sequence.

						//remember the next read position for reading
						nextReadPosition = currentReadFilePosition;
						generationHelper = this.storedGenerationHelper;
                    }
					else
					{
						return null; //end of this read file, we need to open a new one
					}
				}
				catch (Exception exc)
                {
                    string? seqName = currentReadFile?.Name;
                    if (!String.IsNullOrEmpty(seqName))
                    {
                        Logger.LogError(Resources.FileBufferFileErrorReading, DisplayName, seqName, exc.Message);
                        this.RemoveFile(seqName, true, true);
                    }
                }

				return outBatch;
#pragma warning restore S3776 // 
            }

        }

        /// <summary>
        /// Removes all buffered values, but one 
        /// </summary>
        /// <returns>The number of items removed from the buffer</returns>
        public int KeepOne()
        {
            lock (this.fileLock)
            {
                long count = GetItemCount();
                while (GetItemCount() > 1)
                {
                    if (HasFileValues)
                    {
                        // The oldest items are in the files.
                        if (!ReadOldestFileRow())
                        {
                            break;
                        }
                    }
                    else
                    {
                        nextReadPosition = -1;
                    }
                    RemoveFirst();
                }

                // The result is zero or negative: the change in count, not the number of removed
                // items.
                return (int)(GetItemCount() - count);
            }
        }

        /// <summary>
        /// Reads the oldest file row without handing it out, so that the next RemoveFirst takes it.
        /// False when no file row can be read.
        /// </summary>
        private bool ReadOldestFileRow()
        {
            TSchema readHelper = currentGenerationHelper;
            bool readFileOpened = false;
            return GetFileRow(ref readHelper, ref readFileOpened) != null;
        }

        /// <summary>
        /// executes a removeFirst operation that was previously enabled by calling GetFirstEntry, otherwise it doesn't do anything
        /// </summary>
        public void RemoveFirst()
        {
            lock (fileLock)
            {
				BuffInfoNotNull();
                // A negative value means memory: -3 removes three memory items, as set by GetRows.
                if (nextReadPosition < 0)
                {
                    while (nextReadPosition < 0)
                    {
                        if (this.memoryBuffer.Count == 0)
                        {
                            break;
                        }

						PerformanceCollector?.AddToBufferSize(-GetStoreItemSize(memoryBuffer.First!.Value));

						this.memoryBuffer.RemoveFirst();

						nextReadPosition++;
					}

					nextReadPosition = -1;
                    OnLastMemoryItemRemoved();
                }
                else
                {
                    //update the buffInfo.activeReadPosition position to the new read Position
                    buffInfo.ActiveReadPosition = nextReadPosition;
                    buffInfo.ActiveItemIndex++;
                    OnLastFileItemsRemoved();
                    //close the readstream if we are done with it
                    string? readFileName = currentReadFile?.Name;
                    if ((readFileName != null) && (buffInfo.ActiveReadPosition >= currentReadFileSize))
                    {
                        if ((currentWriteFile == null)
                            || (readFileName != currentWriteFile.Name))
                        {
                            this.RemoveFile(readFileName, true, false); //do not fire removed, as item was already removed from file
                            CheckUsage();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Indicates whether the buffer holds any items in memory or in files
        /// </summary>
        public bool HasValues
        {
            get
            {
                return this.memoryBuffer.Count > 0 || HasFileValues;
            }
        }

        /// <summary>
        /// Checks if we have still file values to Enqueue, i.e. still have to finalize our LineGraph if now memory is present.
        /// </summary>
        public bool HasFileValues
        {
            get 
            {
                lock (this.fileLock)
                {
                    if (this.currentReadFile != null && buffInfo?.ActiveReadPosition < currentReadFileSize)
                    {
                        return true;
                    }
                    int fileCount = buffInfo?.FileCount ?? 0;
                    // A single file that is not open yet still counts as unread; once it is open,
                    // the position check above decides.
                    if (fileCount > 1 || (this.currentReadFile == null && fileCount == 1))
                    {
                        return true;
                    }
                   
                    return false;
                }
            }
        }

        /// <summary>
        /// Aggregation representing sum of all items representing the memoryBufferCount and TotalFileBufferSize/1024 for current buffer size in KB to provide usability in clients
        /// </summary>
        public double TotalBufferSize
        {
            get
            {
                if (buffInfo == null)
                {
                    return 0;
                }
                else
                {
					double buffSizeTotal = PerformanceCollector?.ActBufferSize ?? 0;
					if (PerformanceCollector?.HasSecondLevelBuffer == true)
						buffSizeTotal += PerformanceCollector.SecondLevelBufferSize / 1024.0;

                    return buffSizeTotal;
                }
            }
        }

        /// <summary>
        /// Method to retrieve buffer usage in percent
        /// </summary>
        /// <param name="mode">flag defining which percentage to calculate</param>
        /// <returns>double containing percentage</returns>
        public double GetBufferInfo(FileBufferInfoType mode)
        {
            double actBufferSize = PerformanceCollector?.SecondLevelBufferSize ?? 0;

            switch (mode)
            {
                case FileBufferInfoType.BufferUsage:
                    return RoundWithMinimum(Math.Min(100.0, Math.Max(0.0, 100.0 * (PerformanceCollector?.BufferSize ?? 0) / maxMemCapacity)));
                case FileBufferInfoType.FileBufferUsage:
                    double fbUsage = 0.0;
                    if (maxFileCapacity > 0)
                    {
                        fbUsage = 100.0 * actBufferSize / maxFileCapacity;
                    }
                    return RoundWithMinimum(Math.Min(100.0, Math.Max(0.0, fbUsage)));
                case FileBufferInfoType.FileBufferUnprocessed:
                    long nFBUnprocessedSize = 0;
                    if (buffInfo != null && currentReadFile != null)
                    {
                        if (buffInfo.ActiveReadPosition <= currentReadFileSize)
                            nFBUnprocessedSize = buffInfo.ActiveReadPosition;  //only data in file that wasnt flushed from buffer yet to client, and that hasnt expired
                    }
                    double fbUnprocessed = 0.0;
                    if (maxFileCapacity > 0)
                    {
                        // Subtracts the bytes already consumed in the open read file from the
                        // total file size.
                        fbUnprocessed = 100.0 * (actBufferSize - nFBUnprocessedSize) / maxFileCapacity;
                    }
                    return RoundWithMinimum(Math.Min(100.0, Math.Max(0.0, fbUnprocessed)));
            }
            return double.NaN;
        }
        void DeleteBufferFile(string fileName, ArchiverFileInfo? info)
        {
            File.Delete(fileName);
			if (info != null)
            {
				// Removal is reported only for a persistent buffer.
				if (info.ItemCount > 0 && persistentFileBuffer)
				{
					//make sure the LastFileItemRemoved property is set
					OnLastFileItemsRemoved(info.ItemCount);
				}
			}

        }
    }
}
