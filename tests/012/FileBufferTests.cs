/*
 * Tests ArchiverFileBuffer, a first-in, first-out queue of row batches that holds rows in memory
 * up to a size or count cap and, when file buffering is on, moves further rows into numbered
 * files. Start wires the tests' serializer, reporter and removal counter and calls Validate before
 * OnStart. That order is required, since an unvalidated buffer throws on Initialize and
 * RemoveFirst. Rows are read with GetRow or GetRows, then dropped with RemoveFirst. Each test uses
 * its own temporary folder, deleted on Dispose, so files never carry over between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging.Abstractions;
using qualelia.Utilities.FileBuffer;
using Xunit;

namespace qualelia.Tests.Utilities012
{
    [Collection("012")]
    public class FileBufferTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a fresh instance per test, so each test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "buf012_" + Guid.NewGuid().ToString("N"));
        private readonly List<string> errors = new List<string>();
        /// <summary>
        /// Each ItemRemoved count is recorded, e.g. six entries of 1 when six rows are dropped one
        /// at a time.
        /// </summary>
        private readonly List<long> removed = new List<long>();

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// The buffer sizes rows by BufferedSize: under a 4096-byte cap exactly four rows of 1024
        /// fit.
        /// </summary>
        [Serializable]
        public class Row : ArchiverBatch
        {
            public int Id;
            public byte[] Payload = new byte[1000];
            public Row(int id) { Id = id; BeginTs = DateTime.UtcNow; BufferedSize = 1024; }
        }

        // One BinaryFormatter record per call, as the buffer's readers expect.
        private sealed class Serializer : IFileBufferSerializer
        {
            private readonly BinaryFormatter formatter = new BinaryFormatter();
            public void Serialize<T>(Stream stream, T value) => formatter.Serialize(stream, value);
            public T Deserialize<T>(Stream stream) where T : class => (T)formatter.Deserialize(stream);
            public T DeserializeStruct<T>(Stream stream) where T : struct => (T)formatter.Deserialize(stream);
        }

        private sealed class Reporter : ICommonReporter
        {
            private readonly List<string> errors;
            public Reporter(List<string> errors) { this.errors = errors; }
            public void ReportError(string message) => errors.Add(message);
        }

        /// <summary>
        /// MaxQueueSize caps the number of rows, independent of their size.
        /// </summary>
        private sealed class CountedConfiguration : FileBufferConfiguration, IFileBufferConfgurationWithQueueItemCount
        {
            public long MaxQueueSize => 5;
        }

        /// <summary>
        /// 0.01 MB of memory is 10,485.76 bytes, about ten 1024-byte rows; more rows go to files
        /// under a 0.01 GB limit.
        /// </summary>
        private FileBufferConfiguration Files(bool persistent = false) => new FileBufferConfiguration
        {
            UseFileBuffer = true, FileBufferPath = dir, MaxFileBufferSizeInGB = 0.01, MaxBufferSizeInMB = 0.01, PersistentFileBuffer = persistent,
        };

        private ArchiverFileBuffer<string, Row> Start(FileBufferConfiguration config)
        {
            // Files are named after "test buffer" with its space turned into an underscore.
            var buffer = new ArchiverFileBuffer<string, Row>("test buffer", "schema", true, new FileBufferSettings("1.0", new Serializer(), NullLogger.Instance));
            buffer.ItemRemoved += count => removed.Add(count);
            // The reporter's errors are joined into the failure text.
            Assert.True(buffer.Validate(config, new Reporter(errors)), string.Join("; ", errors));
            buffer.OnStart(new FileBufferPerformanceCollector());
            return buffer;
        }

        private static List<int> ReadAll(ArchiverFileBuffer<string, Row> buffer)
        {
            var ids = new List<int>();
            while (buffer.HasValues)
            {
                // GetRow reads the oldest row without removing it; RemoveFirst then moves on to
                // the next.
                ids.Add(buffer.GetRow(out string schema, out _).Id);
                Assert.Equal("schema", schema);
                buffer.RemoveFirst();
            }
            return ids;
        }

        private static void Add(ArchiverFileBuffer<string, Row> buffer, int count)
        {
            for (int i = 0; i < count; i++)
                buffer.AddLast(new Row(i));
        }

        [Fact]
        public void Files_HoldOverflow_AndGiveRowsBackInOrder()
        {
            using (var buffer = Start(Files()))
            {
                Add(buffer, 50);
                Assert.True(File.Exists(Path.Combine(dir, "test_buffer_0.buf")));
                Assert.True(File.Exists(Path.Combine(dir, "test_buffer.info")));
                // Fifty rows fit into a single buffer file.
                Assert.Single(ArchiverFileBufferHelper.EnumerateBufferFiles(dir, "test_buffer"));
                Assert.True(buffer.GetItemCountInFiles() > 0);
                Assert.True(buffer.GetBufferInfo(FileBufferInfoType.FileBufferUsage) > 0);
                Assert.Equal(50, buffer.GetItemCount());
                // Order is kept across memory and files: 0 to 49 come back in sequence.
                Assert.Equal(Enumerable.Range(0, 50), ReadAll(buffer));
                Assert.False(buffer.HasFileValues);
            }
        }

        [Fact]
        public void MemoryOnly_DropsOldestPastTheCap()
        {
            // 4096 / 1048576 MB is 4096 bytes, four rows, and no file buffer is set.
            var config = new FileBufferConfiguration { MaxBufferSizeInMB = 4096 / 1048576.0 };
            using (var buffer = Start(config))
            {
                Add(buffer, 10);
                // Ten rows under a four-row cap drop the oldest six, one at a time, leaving 6 to
                // 9.
                Assert.Equal(Enumerable.Repeat(1L, 6), removed);
                Assert.Equal(new[] { 6, 7, 8, 9 }, ReadAll(buffer));
            }
        }

        [Fact]
        public void QueueItemCount_CapsTheRows()
        {
            using (var buffer = Start(new CountedConfiguration()))
            {
                Add(buffer, 8);
                // Eight rows under a cap of 5 leave five.
                Assert.Equal(5, buffer.GetItemCount());
            }
        }

        [Fact]
        public void QueueItemCount_AfterRestartWithMoreRowsInFiles_DropsOldestFileRows()
        {
            using (var buffer = Start(Files(persistent: true)))
            {
                Add(buffer, 8);
                // Clear on a persistent buffer writes the eight rows to files.
                buffer.Clear();
            }
            var config = new CountedConfiguration { UseFileBuffer = true, FileBufferPath = dir, MaxFileBufferSizeInGB = 0.01, MaxBufferSizeInMB = 0.01, PersistentFileBuffer = true };
            using (var buffer = Start(config))
            {
                // Eight restored rows plus one new row exceed the cap of 5, so the oldest file
                // rows go and 4, 5, 6, 7, 100 remain. The task with its timeout turns a hang into
                // a failure.
                Assert.True(Task.Run(() => buffer.AddLast(new Row(100))).Wait(5000), "AddLast hangs");
                Assert.Equal(new[] { 4, 5, 6, 7, 100 }, ReadAll(buffer));
            }
            using (var buffer = Start(Files()))
            {
                Add(buffer, 50);
                // KeepOne leaves only the newest row, 49.
                Assert.True(Task.Run(() => buffer.KeepOne()).Wait(5000), "KeepOne hangs");
                Assert.Equal(new[] { 49 }, ReadAll(buffer));
            }
        }

        [Fact]
        public void GetRows_ExpiredFirstMemoryRowAfterFileRows_IsSkipped()
        {
            var config = Files();
            config.MaxFileBufferHours = 1;
            using (var buffer = Start(config))
            {
                for (int i = 0; i < 11; i++)
                    buffer.AddLast(i == 4 ? new Row(i) { BeginTs = DateTime.UtcNow.AddHours(-2) } : new Row(i));
                var ids = new List<int>();
                var read = Task.Run(() =>
                {
                    while (buffer.HasValues)
                    {
                        ids.AddRange(buffer.GetRows(1, out string _, out _).Select(r => r.Id));
                        buffer.RemoveFirst();
                    }
                });
                // Reading on a task lets a hang in GetRows fail after 5 s instead of blocking the
                // run.
                Assert.True(read.Wait(5000), "GetRows hangs");
                Assert.Equal(new[] { 0, 1, 2, 3, 5, 6, 7, 8, 9, 10 }, ids);
            }
        }

        [Fact]
        public void Persistent_ClearMovesRowsToFile_AndANewBufferRestoresThem()
        {
            using (var buffer = Start(Files(persistent: true)))
            {
                Add(buffer, 20);
                buffer.Clear();
            }
            using (var buffer = Start(Files(persistent: true)))
            {
                // A new buffer on the same folder restores all 20 rows, in order.
                Assert.Equal(20, buffer.GetItemCount());
                Assert.Equal(Enumerable.Range(0, 20), ReadAll(buffer));
            }
        }

        [Fact]
        public void PeriodicFlush_MovesMemoryRowsToFiles()
        {
            var config = Files();
            config.PeriodicFlushEnabled = true;
            config.PeriodicFlushTimeoutMs = 200;
            using (var flushed = new ManualResetEventSlim())
            using (var buffer = Start(config))
            {
                buffer.FlushPeriodElapsed += (s, e) => flushed.Set();
                Add(buffer, 3);
                // Just after adding, the rows are still in memory.
                Assert.Equal(0, buffer.GetItemCountInFiles());
                Assert.True(flushed.Wait(5000));
                // Once a flush period has passed, all three rows are in files.
                Assert.Equal(3, buffer.GetItemCountInFiles());
            }
        }

        [Fact]
        public void Validate_RejectsMoreSpaceThanTheDiskHas()
        {
            var config = Files();
            // 1e9 GB is more than the disk can offer, so Validate fails with a single error.
            config.MaxFileBufferSizeInGB = 1e9;
            var buffer = new ArchiverFileBuffer<string, Row>("test buffer", new FileBufferSettings("1.0", new Serializer(), NullLogger.Instance));
            Assert.False(buffer.Validate(config, new Reporter(errors)));
            Assert.Equal("Not enough space in the file buffer", Assert.Single(errors));
        }

        [Fact]
        public void WithoutValidate_InitializeAndRemoveFirstThrow()
        {
            var buffer = new ArchiverFileBuffer<string, Row>("test buffer", new FileBufferSettings("1.0", new Serializer(), NullLogger.Instance));
            Assert.Throws<FileBufferException>(() => buffer.Initialize(new FileBufferPerformanceCollector()));
            Assert.Throws<FileBufferException>(() => buffer.RemoveFirst());
            // SanitizeId turns '.' and ' ' into '_' and keeps '-'.
            Assert.Equal("a_b_c-1", ArchiverFileBufferHelper.SanitizeId("a.b c-1"));
        }
    }
}
