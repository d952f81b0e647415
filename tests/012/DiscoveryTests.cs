/*
 * Tests service discovery end to end and in parts. A separate process publishes and locates
 * services inside its own network namespace, and its printed lines are compared. Other tests cover
 * JSON round trips of response data and typed reads of endpoint properties. They also cover how a
 * version-1 response maps each product's key names onto host, version and port, and how service
 * settings are clamped.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using qualelia.Utilities.Discovery;
using Xunit;

namespace qualelia.Tests.Utilities012
{
    [Collection("012")]
    public class DiscoveryTests
    {
        // Discovery sends multicast, so it runs only inside a network namespace of its own with lo up
        // and a multicast route on lo (apt: util-linux, iproute2); nothing leaves the machine.
        [Fact]
        public void PublishAndLocate_InOwnNetworkNamespace()
        {
            // Walks up from the test binaries to the folder holding the solution file; dir becomes
            // null if none is found.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "qualelia.sln")))
                dir = Path.GetDirectoryName(dir);
            Assert.NotNull(dir);
            string exe = Path.Combine(dir, "example", "bin", "Debug", "net48", "example.exe");
            Assert.True(File.Exists(exe), "build the solution first: " + exe);
            var start = new ProcessStartInfo("unshare", "-n sh -c 'ip link set lo up && ip route add 224.0.0.0/4 dev lo && exec timeout -s KILL 60 mono \"$0\" 012 discovery' \"" + exe + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                // A rare Mono hang at exit is cut off by timeout; the printed lines decide.
                Assert.True(process.WaitForExit(70000), output + error);
                // Lines are split on '\n' and stripped of '\r', so either line ending gives the
                // same list.
                string[] lines = output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
                // The run is expected to show two rounds, one V2 IPv4 and one V1, each finding
                // exactly one host on loopback with its properties.
                Assert.Equal(new[]
                {
                    "V2IPV4 qualeliaTest",
                    "FOUND 127.0.0.1 myhost:4711 v1.2.3 Clients=2 MinimumClientVersion=3",
                    "DONE",
                    "discovered hosts: 1",
                    "V1 qualeliaPDA",
                    "FOUND 127.0.0.1 h1:9170 v7.0 Clients=2 HostName=h1 PortNr=9170 Version=7.0",
                    "DONE",
                    "discovered hosts: 1",
                }, lines);
            }
        }

        [Fact]
        public void ResponseData_RoundTripsThroughJson_BadJsonIsNull()
        {
            const string json = "{\"Port\":1,\"HostName\":\"h\",\"Version\":\"2\",\"EndpointProperties\":{\"k\":5}}";
            var data = QualeliaDiscoveryResponseData.FromJson(json);
            // The JSON must come back byte for byte, including property order.
            Assert.Equal(json, data.ToJson());
            Assert.Equal(json, QualeliaDiscoveryResponseData.FromJson(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(json))).ToJson());
            // Unparseable JSON gives null rather than an exception.
            Assert.Null(QualeliaDiscoveryResponseData.FromJson("not json"));
        }

        [Fact]
        public void TryGetValue_ConvertsJsonNumbersOnlyToTypesThatHoldThem()
        {
            var data = QualeliaDiscoveryResponseData.FromJson("{\"Port\":1,\"HostName\":\"h\",\"Version\":\"2\",\"EndpointProperties\":{\"k\":5,\"big\":3000000000}}");
            var response = new QualeliaDiscoveryResponse(IPAddress.Loopback, data.EndpointProperties, 2, Guid.Empty, data);
            // The JSON number 5 converts to int and long but not to string.
            Assert.True(response.TryGetValue("k", out int i) && i == 5);
            Assert.True(response.TryGetValue("k", out long l) && l == 5);
            Assert.False(response.TryGetValue("k", out string _));
            // 3000000000 exceeds int.MaxValue (2,147,483,647), so only a long can hold it.
            Assert.False(response.TryGetValue("big", out int _));
            Assert.False(response.TryGetValue("missing", out int _));
            Assert.Equal(3000000000L, response.GetValue<long>("big"));
        }

        [Theory]
        [InlineData(qualeliaSoftware.qualeliaPDA, "HostName", "Version", "PortNr")]
        [InlineData(qualeliaSoftware.qualeliaHD, "ServerName", "ServerVersion", "ServerPort")]
        [InlineData(qualeliaSoftware.qualeliaMSAgent, "agentName", "agentVersion", "agentPort")]
        public void V1Response_BuildsDataFromTheProductsKeys(qualeliaSoftware software, string host, string version, string port)
        {
            // A version-1 response carries each product's own key names; all three are expected to
            // fill the same HostName, Port and Version.
            var props = new Hashtable { [host] = "h1", [version] = "7.0", [port] = "9170" };
            var response = new QualeliaDiscoveryResponse(IPAddress.Loopback, props, 1, QualeliaProductDiscoveryService.Services[software].ServiceId);
            var data = response.QualeliaDiscoveryResponseData;
            // The port string "9170" is parsed to the int 9170.
            Assert.Equal(("h1", 9170, "7.0"), (data.HostName, data.Port, data.Version));
        }

        [Fact]
        public void SoftwareNames_AndClampedSettings()
        {
            Assert.Equal("qualeliaPDA", qualeliaSoftwareNames.GetSoftwareName(qualeliaSoftware.qualeliaPDA));
            // The all-products value has no name and gives "".
            Assert.Equal("", qualeliaSoftwareNames.GetSoftwareName(qualeliaSoftware.qualeliaAll));
            using (var service = new QualeliaProductDiscoveryService(qualeliaSoftware.qualeliaTest, DiscoveryMode.V2IPV4) { TTL = 64, Timeout = 10, TriggerTime = 9000 })
                Assert.Equal((30, 100, 7000), (service.TTL, service.Timeout, service.TriggerTime));
        }
    }
}
