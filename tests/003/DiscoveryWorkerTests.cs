/*
 * Tests CCDiscoveryWorker against a responder that runs in a child process, in a network namespace
 * of its own. The test process only builds the unshare command, waits for the child to end and
 * compares what it printed. In the child, DiscoveryChild.Run starts a thread that answers
 * discovery requests. It then runs two synchronous searches under different host names, then an
 * asynchronous search with itself subscribed as handler, printing one line per result. The static
 * name field tells the responder which host name to send, so each search sees the name set just
 * before it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using qualelia.CaptureCAM;
using Xunit;

namespace qualelia.Tests.CaptureCAM003
{
    [Collection("003")]
    public class DiscoveryWorkerTests
    {
        // Discovery sends multicast, so the search runs in a child process inside a
        // network namespace of its own with lo up and a multicast route on lo (apt: util-linux,
        // iproute2); the child (Mono's csharp shell) runs DiscoveryChild.Run from this assembly,
        // which answers the requests as a capture server does and searches with CCDiscoveryWorker.
        [Fact]
        public void Worker_FindsCaptureServerOnLoopback_InOwnNetworkNamespace()
        {
            // The test output directory is passed to sh as $0 and used for both MONO_PATH and the
            // -r reference to the test assembly.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // timeout sends KILL after 60 seconds if the child hangs, so the 70-second WaitForExit
            // below always leaves room to collect its output.
            var start = new ProcessStartInfo("unshare", "-n sh -c 'ip link set lo up && ip route add 224.0.0.0/4 dev lo && MONO_PATH=\"$0\" exec timeout -s KILL 60 csharp -r:\"$0/qualelia.Tests.dll\" -e \"qualelia.Tests.CaptureCAM003.DiscoveryChild.Run();\"' \"" + bin + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(start))
            {
                // Both streams are read asynchronously before waiting; a full, unread pipe could
                // otherwise block the child and make WaitForExit time out.
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                Assert.True(process.WaitForExit(70000) && output.Wait(10000) && error.Wait(10000));
                // Stdout and stderr go into the failure message, so a broken child shows why it
                // failed.
                Assert.True(output.Result.Contains("done"), output.Result + error.Result);
                // The second search replies with the machine's own name, and the worker is
                // expected to report it as localhost. The asynchronous search must report capsrv2
                // to the handler exactly once and in GetUdpServers.
                Assert.Equal(new[]
                {
                    "capsrv1 127.0.0.1 14809 1.2.3.4 True True",
                    "localhost 127.0.0.1 14809 1.2.3.4 True True",
                    "async: True, discovered: capsrv2 x1, servers: capsrv2",
                    "done",
                }, output.Result.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')));
            }
        }
    }

    // Runs in the child process only.
    public class DiscoveryChild : IDiscoveryHandler
    {
        /// <summary>
        /// Requests whose first 16 bytes differ from this Guid's bytes are ignored by Respond.
        /// </summary>
        private static readonly byte[] Guid = new Guid("{D5EDD44D-2AC9-401b-9224-C295ECC6D517}").ToByteArray();
        /// <summary>
        /// name is written by Run and read on the responder thread, so it is volatile and each
        /// reply uses the latest value.
        /// </summary>
        private static volatile string name;
        /// <summary>
        /// Locked both in OnServerDiscovered and where Run reads it.
        /// </summary>
        private readonly List<string> found = new List<string>();

        public void OnServerDiscovered(CCDiscoverdServer server) { lock (found) found.Add(server.HostName); }
        public void OnServerRemoved(CCDiscoverdServer server) { }

        // Answers as a capture server: 88 bytes of size, type 2, version 2, software version
        // a.b.c.d, control port 14809, licensed cameras 0 and the host name in 64 ANSI bytes.
        private static void Respond()
        {
            var udp = new UdpClient(AddressFamily.InterNetwork) { ExclusiveAddressUse = false };
            // ReuseAddress is set before Bind, so the multicast port can be shared with other
            // sockets in the namespace.
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.Client.Bind(new IPEndPoint(IPAddress.Any, 2378));
            udp.JoinMulticastGroup(IPAddress.Parse("238.23.7.78"));
            while (true)
            {
                IPEndPoint from = null;
                byte[] request = udp.Receive(ref from);
                if (request.Length < 16 || !request.Take(16).SequenceEqual(Guid))
                    continue;
                var reply = new byte[88];
                // Six uints fill the first 24 bytes; the version 0x01020304 is printed by the
                // worker as 1.2.3.4.
                uint[] head = { 88, 2, 2, 0x01020304, 14809, 0 };
                Buffer.BlockCopy(head, 0, reply, 0, 24);
                var text = System.Text.Encoding.Default.GetBytes(name);
                // At most 63 name bytes are copied at offset 24, so byte 87 of the 88 stays zero
                // and ends the text.
                Array.Copy(text, 0, reply, 24, Math.Min(63, text.Length));
                udp.Send(reply, reply.Length, from);
            }
        }

        private static string Line(CCDiscoverdServer s) => $"{s.HostName} {s.IpAddressV4} {s.PortNr} {s.Version} {s.IsParsedSuccess} {s.IsQualeliaServer}";

        public static void Run()
        {
            new Thread(Respond) { IsBackground = true }.Start();
            // Gives the responder thread time to bind and join the group before the first search.
            Thread.Sleep(200);
            using (var worker = new CCDiscoveryWorker("cancelled"))
            {
                foreach (var n in new[] { "capsrv1", Environment.MachineName })
                {
                    name = n;
                    foreach (var s in worker.SearchServers(CancellationToken.None))
                        Console.WriteLine(Line(s));
                }

                name = "capsrv2";
                var handler = new DiscoveryChild();
                worker.Subscribe(handler, out _);
                bool started = worker.SearchCaptureCamServersAsync();
                // The asynchronous search returns at once, so the child waits 4 seconds for
                // replies before reading results.
                Thread.Sleep(4000);
                worker.GetUdpServers(out _, out var servers);
                lock (handler.found)
                    Console.WriteLine($"async: {started}, discovered: {string.Join(",", handler.found)} x{handler.found.Count}, servers: {string.Join(",", servers.Select(s => s.HostName))}");
                worker.Unsubscribe(handler);
            }
            Console.WriteLine("done");
            Console.Out.Flush();
            // Output is flushed, then the child ends at once with code 0 and the parent reads the
            // complete lines.
            Environment.Exit(0);
        }
    }
}
