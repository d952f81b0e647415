/*
 * Tests the utility parts that reach the operating system: registry values under Mono's registry
 * store, persisted-message flags read back by a second process, the multi-view queue, cancellable
 * delays, the triple buffer, file watching, socket keep-alive and close, and property-change
 * events sent to a control's thread. ScratchKey wraps each registry test so the keys created for
 * it are removed afterwards. Tests that wait on real time poll with a deadline, and WhenAny
 * against a 5 s delay turns a hang into a failure instead of a blocked run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using qualelia.Capture.MachineVision;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.Utility;
using Xunit;

namespace qualelia.Tests.Utility009
{
    /// <summary>
    /// Creates the keys of a path in Mono's registry store and, at the end, deletes the highest key
    /// of it that was not there before, so the store is left as it was found.
    /// </summary>
    internal sealed class ScratchKey : IDisposable
    {
        private readonly RegistryKey root;
        /// <summary>
        /// The shortest prefix of the path that did not exist at construction, or null when the
        /// whole path was already there; only that subtree is deleted on dispose.
        /// </summary>
        private readonly string created;

        public ScratchKey(RegistryKey root, string path)
        {
            this.root = root;
            // Prefixes are tried from the first part upward and the search stops at the first one
            // that cannot be opened; for A\B\C with only A present, created is A\B.
            var parts = path.Split('\\');
            for (var i = 1; i <= parts.Length && created == null; i++)
                using (var key = root.OpenSubKey(string.Join("\\", parts, 0, i)))
                    if (key == null)
                        created = string.Join("\\", parts, 0, i);
        }

        public void Dispose()
        {
            // When everything already existed nothing is deleted, so keys the store had before
            // survive; false stops DeleteSubKeyTree from throwing when the test never made the
            // key.
            if (created != null)
                root.DeleteSubKeyTree(created, false);
        }
    }

    /// <summary>Registry, threads, files, sockets, UI thread and the binding object.</summary>
    public class UtilitySystemTests
    {
        private const string W32Time = @"System\CurrentControlSet\Services\W32Time";
        private const string Persisted = @"Software\qualelia\qualeliaCapture-CAM\Manager\Persisted Messages";

        /// <summary>
        /// Time sync counts as on only when Start is 2 or 3, NtpClient Enabled is 1, and Type is
        /// absent or other than NoSync in any case; any missing key means false.
        /// </summary>
        [Theory]
        [InlineData(2, 1, null, true)]
        [InlineData(3, 1, "NTP", true)]
        [InlineData(4, 1, null, false)]
        [InlineData(2, 1, "NoSync", false)]
        [InlineData(2, 1, "NOSYNC", false)]
        [InlineData(2, 0, null, false)]
        [InlineData(2, null, null, false)]
        [InlineData(null, null, null, false)]
        public void TimeSync_FromW32TimeServiceKeys(int? start, int? enabled, string type, bool expected)
        {
            // Mono keeps HKLM in /etc/mono/registry (writable as root); MONO_REGISTRY_PATH is read once
            // per process, so the test writes there and removes what it made.
            using (new ScratchKey(Registry.LocalMachine, W32Time))
            {
                // With start null nothing is written, so the whole W32Time key is absent.
                if (start != null)
                    using (var key = Registry.LocalMachine.CreateSubKey(W32Time))
                    {
                        key.SetValue("Start", start, RegistryValueKind.DWord);
                        if (type != null)
                            using (var parameters = key.CreateSubKey("Parameters"))
                                parameters.SetValue("Type", type);
                        if (enabled != null)
                            using (var ntp = key.CreateSubKey(@"TimeProviders\NtpClient"))
                                ntp.SetValue("Enabled", enabled, RegistryValueKind.DWord);
                    }
                Assert.Equal(expected, new WindowsNTPInfoProvider().IsEnabled());
                // ReadLocalMachine gives the stored DWORD, or null when the key is absent.
                Assert.Equal(start, (int?)RegistryHelper.ReadLocalMachine(W32Time, "Start"));
            }
        }

        [Fact]
        public void PersistedMessage_CreatedUnaccepted_AcceptanceSeenByNewProcess()
        {
            // A fresh code per run keeps this value apart from any message already in the store.
            var code = "T009_" + Guid.NewGuid().ToString("N");
            var script = Path.GetTempFileName();
            using (new ScratchKey(Registry.CurrentUser, Persisted))
                try
                {
                    // A new message starts unaccepted, later lookups return the same cached
                    // object, and it is stored as DWORD 0 under its code.
                    var message = PersistedMessageFactory.GetMessage(code);
                    Assert.False(message.IsAccepted);
                    Assert.Same(message, PersistedMessageFactory.GetMessage(code));
                    using (var key = Registry.CurrentUser.OpenSubKey(Persisted))
                    {
                        Assert.Equal(0, key.GetValue(code));
                        Assert.Equal(RegistryValueKind.DWord, key.GetValueKind(code));
                    }

                    message.IsAccepted = true;
                    // UpdatePersistedMessage writes the flag, after which GetPersistedMessages
                    // lists the message as accepted.
                    RegistryHelper.UpdatePersistedMessage(message);
                    Assert.True(RegistryHelper.GetPersistedMessages(out var messages));
                    Assert.True(messages.Single(m => m.Code == code).IsAccepted);

                    // A second process reads the messages through 009; Mono writes the store out
                    // within about 3 s of the change.
                    File.WriteAllText(script, "System.Collections.Generic.List<qualelia.CaptureCAM.Utility.PersistedMessage> l;\n" +
                        "var read = qualelia.CaptureCAM.Utility.RegistryHelper.GetPersistedMessages(out l);\n" +
                        $"System.Console.WriteLine(read && l.Exists(m => m.Code == \"{code}\" && m.IsAccepted));\n");
                    var dll = new Uri(typeof(RegistryHelper).Assembly.CodeBase).LocalPath; // not the shadow copy
                    var output = "";
                    // Starts a fresh csharp process each round until it prints True or 15 s pass,
                    // since the store reaches disk only after a delay.
                    for (var watch = Stopwatch.StartNew(); output != "True" && watch.Elapsed < TimeSpan.FromSeconds(15);)
                    {
                        var info = new ProcessStartInfo("csharp", $"\"-r:{dll}\" \"{script}\"") { UseShellExecute = false, RedirectStandardOutput = true };
                        // MONO_PATH lets the child process resolve assemblies in the library's
                        // folder.
                        info.EnvironmentVariables["MONO_PATH"] = Path.GetDirectoryName(dll);
                        using (var process = Process.Start(info))
                        {
                            // Output is read before WaitForExit so a full output pipe cannot stall
                            // the child.
                            output = process.StandardOutput.ReadToEnd().Trim();
                            process.WaitForExit();
                        }
                    }
                    Assert.True(output == "True", output);
                }
                finally
                {
                    File.Delete(script);
                    // The value is deleted by name as well, because ScratchKey removes nothing
                    // when the key existed before the test.
                    using (var key = Registry.CurrentUser.OpenSubKey(Persisted, true))
                        key?.DeleteValue(code, false);
                }
        }

        [Fact]
        public void UserSettings_WriteThenRead_MissingGivesDefault()
        {
            const string root = @"Software\qualelia\qualeliaCapture-CAM";
            var name = "T009_" + Guid.NewGuid().ToString("N");
            using (new ScratchKey(Registry.CurrentUser, root))
                try
                {
                    RegistryHelper.UpdateIntUserRegKey(name, 5);
                    Assert.Equal(5, RegistryHelper.ReadIntUserRegKey(name, 0));
                    RegistryHelper.UpdateObjectUserRegKey(name, "12", RegistryValueKind.String);
                    // The integer reader also parses the string value "12".
                    Assert.Equal(12, RegistryHelper.ReadIntUserRegKey(name, 0));
                    // A null integer writes nothing, so the string "12" stays.
                    RegistryHelper.UpdateIntUserRegKey(name, null); // ignored
                    Assert.Equal("12", RegistryHelper.ReadObjectUserRegKey(name, null));
                    Assert.Equal(7, RegistryHelper.ReadIntUserRegKey(name + "x", 7));
                    // ReadIntRegKey does not find the value written under the current user and
                    // returns the default 7.
                    Assert.Equal(7, RegistryHelper.ReadIntRegKey(name, 7));
                }
                finally
                {
                    using (var key = Registry.CurrentUser.OpenSubKey(root, true))
                        key?.DeleteValue(name, false);
                }
        }

        [Fact]
        public void MultipleViewQueue_DropsAnItemOnceEveryViewReadIt()
        {
            var queue = new MultipleViewQueue<string>();
            // Each registered view reads at its own position, and an item is removed only once
            // every view has read it.
            Assert.True(queue.Register(1));
            Assert.True(queue.Register(2));
            // Registering an id already present returns false.
            Assert.False(queue.Register(1));
            queue.Enqueue("a");
            queue.Enqueue(new List<string> { "b" });
            Assert.Equal("a", queue.Dequeue(1));
            // After view 1 reads "a" it has "b" left, while view 2 still has both.
            Assert.Equal(new[] { 1, 2 }, new[] { queue.Count(1), queue.Count(2) });
            Assert.Equal("a", queue.Dequeue(2));
            queue.Register(3);
            // Once view 2 has read "a" it is dropped, so view 3, registered later, sees only "b".
            Assert.Equal(new[] { 1, 1, 1 }, new[] { queue.Count(1), queue.Count(2), queue.Count(3) });
            Assert.Equal(new[] { "b" }, queue.DequeueAll(1));
            // An empty view throws IndexOutOfRangeException; an unknown id gives Count -1 and
            // Dequeue throws a plain Exception.
            Assert.Throws<IndexOutOfRangeException>(() => queue.Dequeue(1));
            Assert.Equal(-1, queue.Count(9));
            Assert.Throws<Exception>(() => queue.Dequeue(9));
            queue.Unregister(2);
            queue.Unregister(3);
            // Removing the two views that still held "b" leaves the queue empty.
            Assert.True(queue.IsEmpty);
        }

        [Fact]
        public async Task MultipleViewQueue_ViewsReadingAtOnce_EachGetEveryItemInOrder()
        {
            const int n = 50000;
            var queue = new MultipleViewQueue<int>();
            queue.Register(1);
            queue.Register(2);
            queue.Enqueue(Enumerable.Range(0, n).ToList());
            // Both views dequeue all 50000 items at once and count any that arrive out of order.
            var readers = new[] { 1, 2 }.Select(id => Task.Run(() =>
            {
                var wrong = 0;
                for (var i = 0; i < n; i++)
                    if (queue.Dequeue(id) != i)
                        wrong++;
                return wrong;
            })).ToArray();
            Assert.Equal(new[] { 0, 0 }, await Task.WhenAll(readers));
            // Once both views have read every item, none is left.
            Assert.True(queue.IsEmpty);
        }

        [Theory]
        [InlineData(50)]
        [InlineData(99)]
        [InlineData(250)]
        public async Task Delay_TakesAboutTheTime(int ms)
        {
            var watch = Stopwatch.StartNew();
            // Delay gives a Task<bool> that completes with true when the time runs out.
            var delay = (Task<bool>)Parallellism.Delay(ms, CancellationToken.None);
            Assert.Same(delay, await Task.WhenAny(delay, Task.Delay(5000)));
            Assert.True(await delay);
            // The lower bound allows 5 ms of timer granularity.
            Assert.InRange(watch.ElapsedMilliseconds, ms - 5, ms + 1000);
        }

        [Fact]
        public async Task Delay_CancelEndsItEarly_ZeroAndCancelledEndAtOnce()
        {
            // Both a 60 s delay and -1 end when the source cancels after 150 ms, completing with
            // false rather than throwing.
            foreach (var ms in new[] { 60000, -1 })
                using (var cancel = new CancellationTokenSource(150))
                {
                    var watch = Stopwatch.StartNew();
                    var delay = (Task<bool>)Parallellism.Delay(ms, cancel.Token);
                    Assert.False(delay.IsCompleted);
                    Assert.Same(delay, await Task.WhenAny(delay, Task.Delay(5000)));
                    Assert.False(await delay);
                    Assert.InRange(watch.ElapsedMilliseconds, 100, 2000);
                }
            // A zero delay or an already cancelled token returns a task that is already complete.
            Assert.True(Parallellism.Delay(0, CancellationToken.None).IsCompleted);
            Assert.True(Parallellism.Delay(5000, new CancellationToken(true)).IsCompleted);
            Assert.Equal(3, await Parallellism.GetCompletedTask(3));
        }

        [Fact]
        public void TripleBuffer_SenderGetsTheNewestFinishedFrame()
        {
            var buffer = new TripleBuffer<int>();
            // With size 2, nothing is ready to send until a write has finished.
            buffer.SetBufferSize(2);
            Assert.Equal(0, buffer.StartSend().Count);
            foreach (var value in new[] { 1, 2 })
            {
                var write = buffer.StartWrite();
                write.Array[write.Offset] = value;
                buffer.FinishWrite(1);
            }
            var send = buffer.StartSend();
            // Two writes of one element each finish before sending, so the sender gets only the
            // newest, 2.
            Assert.Equal(new[] { 2 }, send.ToArray());
            // A second StartSend before FinishSend finds no new frame.
            Assert.Equal(0, buffer.StartSend().Count);
            var next = buffer.StartWrite();
            // The next write buffer is not the one being sent and offers the full size 2.
            Assert.NotEqual(send.Offset, next.Offset);
            Assert.Equal(2, next.Count);
            buffer.FinishSend();
        }

        [Fact]
        public void FileWatcher_RaisesOncePerContentChange()
        {
            var dir = Path.Combine(Path.GetTempPath(), "w009_" + Guid.NewGuid().ToString("N"));
            var file = Path.Combine(dir, "watched.xml");
            Directory.CreateDirectory(dir);
            try
            {
                // One-byte writes in place, so each write is one content change (a rewrite that
                // truncates first would pass through an empty file).
                void Put(string text)
                {
                    using (var stream = new FileStream(file, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite))
                        stream.Write(Encoding.ASCII.GetBytes(text), 0, 1);
                }
                Put("a");
                // The watcher needs an existing file and throws FileNotFoundException otherwise.
                Assert.Throws<FileNotFoundException>(() => new FileWatcher(file + ".missing"));
                var changes = 0;
                using (var watcher = new FileWatcher(file))
                {
                    watcher.ContentChanged += (s, e) => { Assert.Equal(file, e.FilePath); Interlocked.Increment(ref changes); };
                    // A write to another file in the same folder must not raise the event.
                    File.WriteAllText(Path.Combine(dir, "other.xml"), "x");
                    Put("b");
                    // Waits up to 5 s for the first event.
                    for (var watch = Stopwatch.StartNew(); changes == 0 && watch.ElapsedMilliseconds < 5000;)
                        Thread.Sleep(20);
                    // A new timestamp followed by writing the same byte "b" leaves the content
                    // unchanged, so the count stays 1 after 1.5 s.
                    File.SetLastWriteTimeUtc(file, DateTime.UtcNow.AddHours(1));
                    Thread.Sleep(300);
                    Put("b");
                    Thread.Sleep(1500);
                    Assert.Equal(1, changes);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SocketEx_KeepAliveOnLoopback_ThenCloseSafely()
        {
            // Port 0 lets the system pick a free port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                client.Connect((IPEndPoint)listener.LocalEndpoint);
                using (var server = listener.AcceptSocket())
                {
                    // Keep-alive is off on a new socket, so the change below is visible.
                    Assert.Equal(0, (int)client.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive));
                    client.SetTcpKeepAlive(5000, 1000);
                    Assert.NotEqual(0, (int)client.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive));
                    client.CloseSafely(100);
                    Assert.Equal(0, server.Receive(new byte[1])); // the peer sees an orderly end
                    client.SetTcpKeepAlive(5000, 1000); // on a closed socket: logged, not thrown
                    // Closing a second time does not throw.
                    client.CloseSafely();
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        private sealed class Bound : BaseBindingObject
        {
            public Bound(Control control = null) : base(control) { }
            /// <summary>
            /// RaisePropertyChanged reports the setter's name, "Value", as the asserts show.
            /// </summary>
            public int Value { set => RaisePropertyChanged(); }
        }

        [Fact]
        public void BindingObject_RaisesOnTheControlsThread()
        {
            var seen = new List<(string, int)>();
            PropertyChangedEventHandler record = (s, e) => { lock (seen) seen.Add((e.PropertyName, Thread.CurrentThread.ManagedThreadId)); };

            var plain = new Bound();
            // This change comes before the subscription and is not recorded.
            plain.Value = 1;
            plain.PropertyChanged += record;
            plain.Value = 2;
            // Without a control the event is raised on the thread that set the value.
            Assert.Equal(new[] { ("Value", Thread.CurrentThread.ManagedThreadId) }, seen);

            Control control = null;
            var ready = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                control = new Control();
                // The handle is forced here so the control can accept invoked calls before ready
                // is signalled.
                control.CreateControl();
                _ = control.Handle;
                ready.Set();
                Application.Run();
            });
            // Windows Forms controls need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            try
            {
                Assert.True(ready.Wait(10000));
                var bound = new Bound(control);
                bound.PropertyChanged += record;
                seen.Clear();
                bound.Value = 3;
                // The event ran on the UI thread and had finished before the setter returned,
                // since seen already holds it.
                Assert.Equal(new[] { ("Value", ui.ManagedThreadId) }, seen);
            }
            finally
            {
                // Dispose and ExitThread must run on the UI thread; the join is bounded so a stuck
                // loop cannot hold the test.
                control?.BeginInvoke((Action)(() => { control.Dispose(); Application.ExitThread(); }));
                ui.Join(10000);
            }
        }
    }
}
