/*
 * Runs one of five small demos, chosen by the first argument, each calling a group of utility
 * classes and printing what they return. crypt encrypts and decrypts with an XOR key, then with an
 * AES key, a time limit and streams, all using random keys. profiler writes typed values under a
 * fresh key, reads them back and deletes the key at the end. text sorts and formats strings and
 * round-trips SystemMetaData through XML. buffer pushes 100 Row batches through an
 * ArchiverFileBuffer and reads them back, and discovery publishes and locates a service in two
 * discovery modes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using Microsoft.Extensions.Logging.Abstractions;
using qualelia.Utilities;
using qualelia.Utilities.Cryptography;
using qualelia.Utilities.Diagnostics;
using qualelia.Utilities.Discovery;
using qualelia.Utilities.FileBuffer;
using qualelia.Utilities.Interfaces.Discovery;

namespace example
{
    /// <summary>012: crypt | profiler | text | buffer &lt;folder&gt; | discovery (run discovery inside `unshare -n`).</summary>
    internal static class Part012
    {
        public static int Run(string[] args)
        {
            // No argument gives an empty string, which matches no case; "buffer" without a folder
            // also falls through to the usage text.
            switch (args.Length > 0 ? args[0] : "")
            {
                case "crypt": return CryptDemo();
                case "profiler": return ProfilerDemo();
                case "text": return TextDemo();
                case "buffer" when args.Length > 1: return BufferDemo(args[1]);
                case "discovery": return DiscoveryDemo();
            }
            Console.Error.WriteLine("usage: example.exe 012 crypt | profiler | text | buffer <folder> | discovery");
            return 2;
        }

        /// <summary>
        /// Fills n bytes from the cryptographic random generator; every key and salt here comes
        /// from it, so the output differs on each run.
        /// </summary>
        private static byte[] RandomBytes(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        private static int CryptDemo()
        {
            // Keys are made here, as a host would hand them over; the product's own keys are not in the repo.
            using (var crypt = new Crypt())
            {
                // Each setter returns the Crypt, so the calls chain; the XOR step runs in
                // backward-compatible mode with an 8-byte key.
                crypt.EnableBackwardsCompatible(true).SetXorKey(RandomBytes(8));
                string xor = crypt.Encrypt("abc", true);
                Console.WriteLine($"xor: {xor} -> {crypt.Decrypt(xor)}");
                // The same object switches to a 32-byte key with a marker and message length, and
                // every call after this uses those settings.
                crypt.SetKey(RandomBytes(32)).SetMarker(313210061).UseMessageLength(true);
                string aes = crypt.Encrypt("text");
                Console.WriteLine($"aes: {aes} -> {crypt.Decrypt(aes)}");
                // Reads the first four bytes of the decoded cipher text as an Int32, in the
                // machine's byte order, so it can be compared with the value given to SetMarker.
                Console.WriteLine("aes marker: " + BitConverter.ToInt32(Convert.FromBase64String(aes), 0));
                string timed = crypt.EncryptWithTime("message");
                // The text was made just before the call, well inside the one-minute window.
                Console.WriteLine("with time (1 min): " + crypt.DecryptWithTime(timed, TimeSpan.FromMinutes(1)));
                using (var plain = new MemoryStream(Encoding.UTF8.GetBytes("stream data")))
                using (var cipher = new MemoryStream())
                using (var back = new MemoryStream())
                {
                    bool ok = crypt.EncryptStream(plain, cipher);
                    // After writes, a MemoryStream's position sits at the end of the data;
                    // rewinding lets DecryptStream read from the first byte.
                    cipher.Position = 0;
                    // &= does not short-circuit: DecryptStream runs even if EncryptStream failed,
                    // and ok is true only if both succeeded.
                    ok &= crypt.DecryptStream(cipher, back);
                    Console.WriteLine($"stream: {ok} {Encoding.UTF8.GetString(back.ToArray())}");
                }
            }
            // The random 16-byte salt gives a different key on every run; only the key and IV
            // lengths are printed.
            var derived = Password.GetAESKey("password", RandomBytes(16), 245);
            Console.WriteLine($"Password.GetAESKey: key {derived.Key.Length} bytes, IV {derived.IV.Length} bytes");
            // Prints True when two Instance calls return the same object.
            Console.WriteLine("StaticCrypt shared: " + ReferenceEquals(StaticCrypt.Instance(), StaticCrypt.Instance()));
            return 0;
        }

        private static int ProfilerDemo()
        {
            // A GUID in N format (32 hex digits, no hyphens) gives each run its own key, so values
            // from earlier runs cannot be read back.
            string key = "example-" + Guid.NewGuid().ToString("N");
            var profiler = new Profiler(key, true);
            try
            {
                profiler.WriteProfileInt("View", "Width", 640);
                profiler.WriteProfileBool("View", "Visible", true);
                profiler.WriteProfileColor("View", "Color", Color.Red);
                profiler.WriteProfileSize("View", "Size", new Size(640, 480));
                profiler.WriteProfileDouble("View", "Zoom", 1.5);
                profiler.WriteProfileMultiString("Servers", "Recent", new[] { "alpha", "beta" });
                using (var font = new Font(FontFamily.GenericSansSerif, 9f))
                    profiler.WriteProfileFont("View", "Font", font);
                Console.WriteLine(@"HKCU\Software\qualelia\" + key);
                Console.WriteLine("View values: " + string.Join(", ", profiler.GetValueNames("View").OrderBy(n => n)));
                Console.WriteLine("Width = " + profiler.ReadProfileInt("View", "Width", 0));
                Console.WriteLine("Visible = " + profiler.ReadProfileBool("View", "Visible", false));
                Console.WriteLine("Color = " + profiler.ReadProfileString("View", "Color", "") + " " + profiler.ReadProfileColor("View", "Color", Color.Empty).Name);
                Console.WriteLine("Size = " + profiler.ReadProfileSize("View", "Size", Size.Empty));
                Console.WriteLine("Zoom = " + profiler.ReadProfileDouble("View", "Zoom", 0));
                // ReadProfileFont gets null as its default; a using block accepts null, and
                // font?.Size prints nothing in that case.
                using (var font = profiler.ReadProfileFont("View", "Font", null))
                    Console.WriteLine("Font = " + font?.Size + "pt");
                Console.WriteLine("Recent = " + string.Join(";", profiler.ReadProfileMultiString("Servers", "Recent")));
                // An empty section name lists the sections under the run's key.
                Console.WriteLine("sections: " + string.Join(", ", profiler.GetKeyNames("").OrderBy(n => n)));
            }
            finally
            {
                // The finally block deletes the whole key even when a write or read above throws.
                profiler.Delete("");
            }
            // After Delete, an empty list of section names shows that the key is gone.
            Console.WriteLine("deleted: " + (profiler.GetKeyNames("").Length == 0));
            return 0;
        }

        private static int TextDemo()
        {
            var names = new List<string> { "file10", "file2", "7", "007", "file1" };
            // The printed list shows the comparer's order for names that mix letters and digits,
            // including "7" and "007".
            names.Sort(new StringNumericComparer());
            Console.WriteLine("sorted: " + string.Join(" ", names));
            Console.WriteLine("FormatBytes(1536, 1) = " + TextFormatting.FormatBytes(1536, 1));
            Console.WriteLine("FormatBinary(5, 1) = " + TextFormatting.FormatBinary(5, 1));
            Console.WriteLine("FormatHms(26.5 h) = " + TimeSpan.FromHours(26.5).FormatHms());
            Console.WriteLine("ToSemicolonString = " + new Rectangle(10, 20, 300, 200).ToSemicolonString());
            Console.WriteLine("WrapText(7):" + Environment.NewLine + "aaa bbb ccc".WrapText(7));

            var meta = new SystemMetaData { Alias = "Line 1", Location = "Hall 2", Description = "capture server" };
            var doc = new XmlDocument();
            var root = doc.CreateElement("Server");
            doc.AppendChild(root);
            // SaveToXml writes into root, which already belongs to doc, and LoadFromXml reads back
            // from that same element.
            meta.SaveToXml(doc, root);
            Console.WriteLine(doc.OuterXml);
            var loaded = new SystemMetaData();
            loaded.LoadFromXml(root);
            var properties = new Hashtable();
            // Interpolation evaluates left to right, so the first WriteToDiscovery result, made
            // with the fresh Hashtable, is printed before the second, made with the same table.
            Console.WriteLine($"loaded: {loaded.Alias} / {loaded.Location}; WriteToDiscovery: {loaded.WriteToDiscovery(properties)} then {loaded.WriteToDiscovery(properties)}");
            Console.WriteLine("display name of localhost: " + SystemMetaData.GetDisplayName("localhost", ""));
            return 0;
        }

        private static int BufferDemo(string folder)
        {
            folder = Path.GetFullPath(folder);
            // The limits are tiny: 100 rows counted at 1024 bytes each make 102,400 bytes, about
            // ten times 0.01 MB.
            var config = new FileBufferConfiguration { UseFileBuffer = true, FileBufferPath = folder, MaxFileBufferSizeInGB = 0.01, MaxBufferSizeInMB = 0.01 };
            var settings = new FileBufferSettings("1.0", new BinaryRecordSerializer(), NullLogger.Instance);
            var collector = new FileBufferPerformanceCollector { WriterThreadLoad = new LoadMeasure() };
            using (var buffer = new ArchiverFileBuffer<string, Row>("example buffer", "schema v1", true, settings))
            {
                long removed = 0;
                // The handler adds each removed count to a captured local, which is printed at the
                // end as the total.
                buffer.ItemRemoved += count => removed += count;
                // Only a passing Validate leads to OnStart; a failure ends the run with 1, and
                // ConsoleReporter prints what it is given.
                if (!buffer.Validate(config, new ConsoleReporter()))
                    return 1;
                buffer.OnStart(collector);
                collector.Update();
                for (int i = 0; i < 100; i++)
                {
                    // BeginLoad and EndLoad bracket each add, and each row adds Row.Size to the
                    // bytes written, the same value as the BufferedSize each Row carries.
                    collector.WriterThreadLoad.BeginLoad();
                    buffer.AddLast(new Row(i));
                    collector.AddToBytesWritten(Row.Size);
                    collector.WriterThreadLoad.EndLoad();
                }
                Thread.Sleep(250);
                collector.Update();
                Console.WriteLine($"added 100 rows: {buffer.GetItemCount()} in buffer, {buffer.GetItemCountInFiles()} in files, file usage {buffer.GetBufferInfo(FileBufferInfoType.FileBufferUsage)} %");
                Console.WriteLine("files: " + string.Join(" ", Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n)));
                Console.WriteLine($"writer speed {collector.ActSpeed:0.#} KB/s, load {collector.WriterThreadLoad.ActualLoad:0.#} %");
                var ids = new List<int>();
                // Each pass reads one row and then removes the first one; SequenceEqual checks
                // that the ids came back as 0 to 99 in that order.
                while (buffer.HasValues)
                {
                    ids.Add(buffer.GetRow(out string schema, out _).Id);
                    buffer.RemoveFirst();
                }
                Console.WriteLine($"read {ids.Count} rows in order: {ids.SequenceEqual(Enumerable.Range(0, 100))}; ItemRemoved total: {removed}");
            }
            string summary = Path.Combine(folder, "summary.txt");
            // The summary file is written after the buffer has been disposed.
            using (var writer = SafeFileStream.CreateWriter(summary, Encoding.UTF8))
                writer.WriteLine("100 rows went through the buffer");
            Console.WriteLine("summary: " + File.ReadAllText(summary).Trim());
            return 0;
        }

        private static int DiscoveryDemo()
        {
            // Run inside a network namespace of its own (see README): nothing must leave the machine.
            Locate(qualeliaSoftware.qualeliaTest, DiscoveryMode.V2IPV4, new Hashtable { ["MinimumClientVersion"] = 3 }, "myhost", 4711, "1.2.3");
            // In V1 mode, the same host, version and port are also passed as string properties.
            Locate(qualeliaSoftware.qualeliaPDA, DiscoveryMode.V1, new Hashtable { ["HostName"] = "h1", ["Version"] = "7.0", ["PortNr"] = "9170" }, "h1", 9170, "7.0");
            return 0;
        }

        private static void Locate(qualeliaSoftware software, DiscoveryMode mode, IDictionary properties, string host, int port, string version)
        {
            Console.WriteLine($"{mode} {software}");
            using (var publisher = new QualeliaProductDiscoveryService(software, mode))
            using (var locator = new QualeliaProductDiscoveryService(software, mode) { Timeout = 1000 })
            using (var handler = new Handler())
            {
                // The handler adds Clients=2 to the dictionary it is given and returns true.
                publisher.ProvideProperties += p => { p["Clients"] = "2"; return true; };
                publisher.StartPublish(properties, host, port, version);
                locator.StartLocate(handler);
                // Waits up to 5 s for QualeliaDiscoveryLocateDone; the host count is printed
                // whether or not that call came.
                handler.Done.Wait(5000);
                Console.WriteLine("discovered hosts: " + locator.DiscoveredHosts.Count);
                publisher.StopPublish();
            }
        }

        private sealed class Handler : IQualeliaDiscoveryResponseHandler, IDisposable
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();

            public void QualeliaDiscoveryResponse(IQualeliaDiscoveryResponse response)
            {
                var data = response.QualeliaDiscoveryResponseData;
                // Keys are sorted by their string form, so the printed properties come in a fixed
                // order.
                var props = response.EndpointProperties.Keys.Cast<object>().Select(k => k.ToString()).OrderBy(k => k)
                    .Select(k => $"{k}={response.EndpointProperties[k]}");
                // data may be null; the null-conditional reads then print an empty host, port and
                // version.
                Console.WriteLine($"FOUND {response.IPAddress} {data?.HostName}:{data?.Port} v{data?.Version} " + string.Join(" ", props));
            }

            public void QualeliaDiscoveryLocateDone()
            {
                Console.WriteLine("DONE");
                // Setting Done releases the wait in Locate.
                Done.Set();
            }

            public void Dispose() => Done.Dispose();
        }

        /// <summary>One batch of the example's buffer; BufferedSize is what the buffer counts.</summary>
        [Serializable]
        private sealed class Row : ArchiverBatch
        {
            /// <summary>
            /// Size (1024) is what the buffer and the collector count per row, while the payload
            /// itself is 1000 bytes.
            /// </summary>
            public const int Size = 1024;
            public readonly int Id;
            public readonly byte[] Payload = new byte[1000];

            public Row(int id)
            {
                Id = id;
                BeginTs = DateTime.UtcNow;
                // BeginTs and BufferedSize come from ArchiverBatch and are set for each row.
                BufferedSize = Size;
            }
        }

        /// <summary>One BinaryFormatter record per call.</summary>
        private sealed class BinaryRecordSerializer : IFileBufferSerializer
        {
            /// <summary>
            /// One formatter serves every call; each Serialize writes one record and each
            /// Deserialize reads the next one from the stream's position.
            /// </summary>
            private readonly BinaryFormatter formatter = new BinaryFormatter();
            public void Serialize<T>(Stream stream, T value) => formatter.Serialize(stream, value);
            public T Deserialize<T>(Stream stream) where T : class => (T)formatter.Deserialize(stream);
            /// <summary>
            /// A struct comes back boxed from Deserialize and is unboxed by the cast, which throws
            /// InvalidCastException if the record holds another type.
            /// </summary>
            public T DeserializeStruct<T>(Stream stream) where T : struct => (T)formatter.Deserialize(stream);
        }

        private sealed class ConsoleReporter : ICommonReporter
        {
            public void ReportError(string message) => Console.Error.WriteLine("buffer error: " + message);
        }
    }
}
