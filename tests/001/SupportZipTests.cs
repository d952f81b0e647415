/*
 * ZipTestBase gives each test instance its own temp folder, builds support.zip there with
 * SupportFileCreator and reads the archive back; the tests cover caller-added content and the
 * progress reporting of the common-file collectors. Collect adds one caller entry, runs
 * AddCommonFilesAsync synchronously and disposes the creator before any ReadZip, so the archive is
 * complete when it is read. ReadZip maps each entry name to its uncompressed length, compressed
 * length and UTF-8 text, which the tests compare against the files they wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using qualelia.Support;
using Xunit;

namespace qualelia.Tests.Support001
{
    // A temp folder per test, and the support zip built in it read back with ZipArchive.
    public abstract class ZipTestBase : IDisposable
    {
        /// <summary>
        /// A new Guid per instance; xUnit creates one instance per test, so tests never share a
        /// folder.
        /// </summary>
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "s001_" + Guid.NewGuid().ToString("N"));
        protected string ZipPath => Path.Combine(Dir, "support.zip");

        protected ZipTestBase() => Directory.CreateDirectory(Dir);

        /// <summary>
        /// Deletes the folder recursively, together with the zip and every file written into it.
        /// </summary>
        public virtual void Dispose() => Directory.Delete(Dir, true);

        /// <summary>
        /// Creates any missing parent folders, so a nested relative path such as tree/deep/m.txt
        /// can be written in one call; returns the full path.
        /// </summary>
        protected string Write(string relative, string text)
        {
            string path = Path.Combine(Dir, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Everything is read into memory before the archive is closed, so the tests work on plain
        /// values and the folder can be deleted afterwards.
        /// </summary>
        protected Dictionary<string, (long Length, long Compressed, string Text)> ReadZip()
        {
            using (var zip = ZipFile.OpenRead(ZipPath))
                return zip.Entries.ToDictionary(e => e.FullName, e =>
                {
                    using (var r = new StreamReader(e.Open(), Encoding.UTF8))
                        return (e.Length, e.CompressedLength, r.ReadToEnd());
                });
        }

        // Runs AddCommonFiles after one caller entry and returns the result and every callback.
        protected (bool Result, List<(int Value, string Status)> Calls) Collect(CommonFileSettings settings, CancellationToken token = default)
        {
            var calls = new List<(int, string)>();
            // Replaces any ReportProgress in settings, so every callback lands in calls in the
            // order it was reported.
            settings.ReportProgress = (v, s) => calls.Add((v, s));
            bool result;
            using (var creator = new SupportFileCreator(new SupportArchiveSettings { FileName = ZipPath }))
            {
                // The caller entry goes in first, so a run that adds nothing else still leaves
                // exactly caller.txt, which several tests compare against.
                creator.AddBytes(Encoding.UTF8.GetBytes("caller"), "caller.txt");
                // .Result blocks until collection ends; the using block then disposes the creator,
                // and that has to happen before ReadZip opens the file.
                result = creator.AddCommonFilesAsync(settings, token).Result;
            }
            return (result, calls);
        }
    }

    public class SupportZipTests : ZipTestBase
    {
        /// <summary>
        /// 'support data ' repeated 200 times gives 2600 characters of repetitive text, enough for
        /// compression to shrink it.
        /// </summary>
        private static readonly string Text = string.Concat(Enumerable.Repeat("support data ", 200));

        [Fact]
        public void CallerContent_LandsUnderItsNames_MissingPathsSkipped()
        {
            string a = Write("a.txt", Text);
            string b = Write("b.zip", Text);
            Write("tree/n.txt", Text);
            Write("tree/deep/m.txt", "m");
            using (var creator = new SupportFileCreator(new SupportArchiveSettings { FileName = ZipPath }))
            {
                creator.AddFile(a);
                creator.AddFile(b, "inner/b.zip");
                // A missing file and, below, a missing directory are skipped without adding any
                // entry.
                creator.AddFile(Path.Combine(Dir, "missing.txt"));
                // Directories are added recursively by default, so deep/m.txt keeps its subfolder
                // under folder; with false, only the top-level n.txt is taken, under flat.
                creator.AddDirectory(Path.Combine(Dir, "tree"), "folder");
                creator.AddDirectory(Path.Combine(Dir, "tree"), "flat", false);
                creator.AddDirectory(Path.Combine(Dir, "nothing"), "gone");
                creator.AddBytes(Encoding.UTF8.GetBytes(Text), "bytes.txt");
            }

            var zip = ReadZip();
            Assert.Equal(new[] { "a.txt", "bytes.txt", "flat/n.txt", "folder/deep/m.txt", "folder/n.txt", "inner/b.zip" },
                zip.Keys.OrderBy(k => k, StringComparer.Ordinal));
            // Each entry's uncompressed length equals the UTF-8 byte count of its text.
            Assert.All(zip.Values, e => Assert.Equal(e.Length, Encoding.UTF8.GetByteCount(e.Text)));
            Assert.Equal(Text, zip["a.txt"].Text);
            Assert.Equal("m", zip["folder/deep/m.txt"].Text);
            // The repetitive text must actually be stored compressed.
            Assert.True(zip["bytes.txt"].Compressed < zip["bytes.txt"].Length);
        }

        [Theory]
        // Each step is 100 / 4 parts of the partition, truncated; Done closes the gap (58 -> 60).
        [InlineData(0, 100, new[] { 0, 25, 50, 75, 100 })]
        [InlineData(10, 50, new[] { 10, 22, 34, 46, 58, 60 })]
        public void CommonFiles_ReportEachPartThenDone(int offset, int partition, int[] values)
        {
            // Existing temp files are recorded first, so only files left by this run count at the
            // end.
            var temps = Directory.GetFiles(Path.GetTempPath(), "qualeliaSupport_*");
            // Four collectors are enabled, so the partition is split four ways. With 0 and 100,
            // the fourth step already reaches 100, so Done adds no new distinct value.
            var (result, calls) = Collect(new CommonFileSettings
            {
                ProgressOffset = offset,
                ProgressPartition = partition,
                AddSystemInformation = true,
                AddInstalledSoftware = true,
                AddMarxLicenseInformation = true,
                AddWibuLicenseInformation = true,
            });

            Assert.True(result);
            Assert.Equal(values, calls.Select(c => c.Value).Distinct());
            // Reported values never go back down.
            Assert.Equal(calls.Select(c => c.Value).OrderBy(v => v), calls.Select(c => c.Value));
            string[] parts = { "Collecting system information", "Collecting installed qualelia software", "Collecting Marx licenses", "Collecting WibuCM licenses" };
            for (int i = 0; i < parts.Length; i++)
                Assert.Equal(values[i], calls.First(c => c.Status == parts[i]).Value);
            // Done comes exactly once, as the last call, at offset + partition.
            Assert.Equal((offset + partition, "Done"), calls.Last());
            Assert.Single(calls, c => c.Status == "Done");

            var zip = ReadZip();
            // MARX adds no entry when no dongle is found, while WIBU adds wibu.zip even without a
            // runtime.
            Assert.Equal(new[] { "caller.txt", "software_info.txt", "system_info.txt", "wibu.zip" },
                zip.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Empty(Directory.GetFiles(Path.GetTempPath(), "qualeliaSupport_*").Except(temps));
        }

        [Fact]
        public void CommonFiles_CancelledBeforeTheCall_AddNothing()
        {
            using (var cts = new CancellationTokenSource())
            {
                // The token is already cancelled when the call starts, so no collector runs.
                cts.Cancel();
                var (result, calls) = Collect(new CommonFileSettings
                {
                    ProgressPartition = 100,
                    AddSystemInformation = true,
                    AddInstalledSoftware = true,
                    AddEventLogs = true,
                    AddInstallationHistory = true,
                    AddMarxLicenseInformation = true,
                    AddWibuLicenseInformation = true,
                }, cts.Token);

                // Cancellation returns false and makes no progress callback, not even Done.
                Assert.False(result);
                Assert.Empty(calls);
            }
            // Only the caller entry remains, and the creator still writes an archive that can be
            // read back.
            Assert.Equal(new[] { "caller.txt" }, ReadZip().Keys);
        }
    }
}
