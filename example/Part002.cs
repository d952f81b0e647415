/*
 * Runs an SNMP agent on loopback that serves a group of scalar objects and a two-column table, all
 * under the product-specific OID. It starts listening, writes the MIB files, sends one v2c trap
 * and then waits for Enter. Before the agent is disposed, it prints the per-client diagnostics.
 * Objects that have a callback compute their value on each read, and the others keep the value
 * given when they were created. The using block disposes the agent on every return, including the
 * failed start.
 */
using System;
using System.Collections.Generic;
using System.Net;
using renviMex;

namespace example
{
    /// <summary>002: an SNMP agent on 127.0.0.1:&lt;port&gt; with a few objects and a table; writes the MIB files into
    /// &lt;folder&gt;, sends one v2c trap to 127.0.0.1:162 (or [trap port]), runs until Enter (or end of input) and prints
    /// the client diagnostics.</summary>
    internal static class Part002
    {
        public static int Run(string[] args)
        {
            // port starts at 0 only to satisfy the out parameter, and trapPort keeps 162 unless a
            // third argument parses: "1161 mibs" gives 1161 and 162, while "1161 mibs x" prints
            // the usage.
            int port = 0, trapPort = 162;
            if (args.Length < 2 || !int.TryParse(args[0], out port) || (args.Length > 2 && !int.TryParse(args[2], out trapPort)))
            {
                Console.Error.WriteLine("usage: example.exe 002 <port> <folder> [trap port]");
                return 2;
            }
            using (var snmp = new QualeliaSnmp(QualeliaSnmpProductId.Capture))
            {
                // status is a node with no value of its own, and the scalar objects sit at offsets
                // 1 to 5 below it.
                var status = snmp.OidQualeliaProductSpecific + 1;
                var started = DateTime.Now;
                var reads = 0;
                snmp.SetOidMetadata(status, "~status", "Status of the capture service");
                snmp.CreateObject(status + 1, true, QualeliaSnmpValueType.Bool, "~running", "True while the service runs", null);
                // The handler increments the captured reads counter and writes it into e.Value
                // each time it runs, so successive reads return 1, 2, 3 and so on.
                snmp.CreateObject(status + 2, 0, QualeliaSnmpValueType.Int32, "~reads", "Reads of this object so far", (s, e) => e.Value = ++reads);
                // The cast to uint drops the fraction, so 90.7 seconds since start reads as 90.
                snmp.CreateObject(status + 3, 0u, QualeliaSnmpValueType.Uint32, "~upSeconds", "Seconds since start",
                    (s, e) => e.Value = (uint)(DateTime.Now - started).TotalSeconds);
                snmp.CreateObject(status + 4, started, QualeliaSnmpValueType.DateTimeStr, "~startTime", "Start time", null);
                snmp.CreateObject(status + 5, 25.5f, QualeliaSnmpValueType.FloatStr, "~temperature", "Temperature in degrees Celsius", null);

                // Column 2 of the table uses this type, so the stored values 1 and 2 map to "ok"
                // and "failed".
                var cameraState = snmp.RegisterEnumDataType("CameraState", "State of a camera", new Dictionary<int, string> { [1] = "ok", [2] = "failed" });
                // The table is placed at offset 3 of the product-specific root, beside the status
                // node at offset 1.
                var table = snmp.OidQualeliaProductSpecific + 3;
                snmp.CreateTable(table, "captureCamerasTable", "Cameras of the capture service");
                snmp.CreateTableColumn(table, 1, "cameraName", "Name of the camera", QualeliaSnmpValueType.String);
                snmp.CreateTableColumn(table, 2, "cameraState", "State of the camera", cameraState);
                // The row values follow the column numbers: the name first, then the state as an
                // integer.
                snmp.CreateTableRow(table, 1, new object[] { "entrance", 1 }, null, null);
                snmp.CreateTableRow(table, 2, new object[] { "yard", 2 }, null, null);

                snmp.Start(new IPEndPoint(IPAddress.Loopback, port), "public", null, 65001);
                // A failed start is detected through IsRunning and ErrorMsg, and returns exit code
                // 1.
                if (!snmp.IsRunning)
                {
                    Console.Error.WriteLine($"cannot start on 127.0.0.1:{port}: {snmp.ErrorMsg}");
                    return 1;
                }
                // BitConverter.ToString prints the engine id bytes as hex pairs joined by hyphens.
                Console.WriteLine($"agent on 127.0.0.1:{snmp.PortNr}, community public, engine id {BitConverter.ToString(snmp.EngineId)}");
                foreach (var file in snmp.GenerateMibFiles(args[1]))
                    Console.WriteLine("MIB file " + file);

                var trap = new QualeliaSnmpTrap(snmp);
                trap.ConfigV2(new IPEndPoint(IPAddress.Loopback, trapPort), "public", new IPEndPoint(IPAddress.Loopback, 0));
                // .Result blocks until the send finishes, and Exception can be null on failure,
                // hence the null-conditional.
                var sent = trap.SendAsync(status + 1, "capture service started").Result;
                Console.WriteLine($"trap {status + 1} to 127.0.0.1:{trapPort}: " + (sent.Success ? "sent" : "failed: " + sent.Exception?.Message));

                Console.WriteLine("running; press Enter to stop");
                // ReadLine also returns at end of input, so piped or closed input stops the agent.
                Console.ReadLine();
                // The diagnostics are read while the agent is still alive, before the using block
                // disposes it.
                var clients = snmp.GetDiagClients();
                Console.WriteLine($"diagnostics: {clients.Count} client(s)");
                foreach (var client in clients)
                    Console.WriteLine($"client {client.Address}: {client.MessageCount} messages, {client.Version}, last {client.LastMessageReceived:u}");
                Console.WriteLine("stopped");
            }
            return 0;
        }
    }
}
