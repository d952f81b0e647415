using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using renviMex;

namespace qualelia.Tests.RenviMex002
{
    /// <summary>Runs net-snmp's tools (Debian: snmp, snmptrapd) against 127.0.0.1 with a persistent folder of their own (under the test output).</summary>
    internal static class Snmp002
    {
        /// <summary>
        /// Agent002 puts its scalars under Spec.1 and its table at Spec.3.
        /// </summary>
        public const string Spec = "1.3.6.1.4.1.45120.6.1";
        /// <summary>
        /// Port 0 lets the operating system choose a free port when a socket binds to it.
        /// </summary>
        public static readonly IPEndPoint Local = new IPEndPoint(IPAddress.Loopback, 0);
        public static readonly string Dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "snmp002");

        static Snmp002()
        {
            if (Directory.Exists(Dir))
                Directory.Delete(Dir, true); // state an earlier run's snmptrapd saved
            Directory.CreateDirectory(Dir);
        }

        public static int FreePort()
        {
            // Returns the port the operating system picked; disposing the client frees it again
            // for the caller.
            using (var udp = new UdpClient(Local))
                return ((IPEndPoint)udp.Client.LocalEndPoint).Port;
        }

        public static Process Start(string tool, string args)
        {
            // UseShellExecute must be false both for redirecting the streams and for setting
            // environment variables.
            var start = new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["SNMP_PERSISTENT_DIR"] = Dir;
            return Process.Start(start);
        }

        public static string Run(string tool, string args)
        {
            using (var process = Start(tool, args))
            {
                // stderr is read in the background while stdout is read to the end, so the child
                // cannot block on a full stderr pipe before stdout closes.
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Error text follows the output, which is how net-snmp's error messages reach the
                // tests' assertions.
                return (output + error.Result).Trim();
            }
        }
    }

    /// <summary>A started agent with one object of each kind under capture.1 and a two-row table at capture.3.</summary>
    public sealed class Agent002 : IDisposable
    {
        public readonly QualeliaSnmp Lib = new QualeliaSnmp(QualeliaSnmpProductId.Capture);
        /// <summary>
        /// Field initialisers run before the constructor body, so the port is known when Start
        /// binds it.
        /// </summary>
        public readonly int Port = Snmp002.FreePort();

        public Agent002() : this(null)
        {
        }

        /// <summary>
        /// A null v3User starts the agent with community access only. Builds nine scalars of
        /// different value types under Spec.1, then a two-column table with rows 1 and 2 under
        /// Spec.3.
        /// </summary>
        internal Agent002(QualeliaSnmpUserAccount v3User)
        {
            var status = new QualeliaSnmpOid(Snmp002.Spec) + 1;
            // Registered first, because the returned value type is needed for the object at status
            // + 8.
            var state = Lib.RegisterEnumDataType("CameraState", "State of a camera", new Dictionary<int, string> { [1] = "ok", [2] = "failed" });
            // Metadata only, with no value. '~status' resolves against the parent's name, and the
            // quotes are stored as single quotes.
            Lib.SetOidMetadata(status, "~status", "Status \"values\"");
            Lib.CreateObject(status + 1, false, QualeliaSnmpValueType.Bool, "~running", "Running", (s, e) => e.Value = true);
            Lib.CreateObject(status + 2, 0, QualeliaSnmpValueType.Int32, "~count", "Frame count", (s, e) => e.Value = 42);
            Lib.CreateObject(status + 3, 7u, QualeliaSnmpValueType.Uint32, "~frames", "Frames", null);
            Lib.CreateObject(status + 4, 1.0f, QualeliaSnmpValueType.FloatTc, "~gain", "Gain", null);
            Lib.CreateObject(status + 5, 3.14159f, QualeliaSnmpValueType.FloatStr, "~gainText", "Gain as text", null);
            Lib.CreateObject(status + 6, new DateTime(2024, 3, 5, 14, 7, 9, 987), QualeliaSnmpValueType.DateTimeTc, "~started", "Start", null);
            Lib.CreateObject(status + 7, new QualeliaSnmpOid("1.3.6.1.2"), QualeliaSnmpValueType.Oid, "~source", "Source", null);
            Lib.CreateObject(status + 8, 2, state, "~camera", "Camera state", null);
            Lib.CreateObject(status + 9, "x", QualeliaSnmpValueType.String, "~broken", "Handler sets a wrongly typed value", (s, e) => e.Value = 5);
            var table = new QualeliaSnmpOid(Snmp002.Spec) + 3;
            // Columns are added before any row, since CreateTableColumn throws once the table has
            // rows.
            Lib.CreateTable(table, "captureCamerasTable", "Cameras");
            Lib.CreateTableColumn(table, 1, "cameraName", "Name", QualeliaSnmpValueType.String);
            Lib.CreateTableColumn(table, 2, "cameraFrames", "Frames", QualeliaSnmpValueType.Uint32);
            // Values follow column order, and the row index (1, then 2) fills column 0.
            Lib.CreateTableRow(table, 1, new object[] { "a", 10u }, null, null);
            Lib.CreateTableRow(table, 2, new object[] { "b", 20u }, null, null);
            // Start does not throw on failure, so its state is checked and turned into an
            // exception.
            Lib.Start(new IPEndPoint(IPAddress.Loopback, Port), "public", v3User, 65001);
            if (!Lib.IsRunning)
                throw new InvalidOperationException(Lib.ErrorMsg);
        }

        /// <summary>snmpget/snmpgetnext/snmpwalk with numeric OIDs, one try of 2 s.</summary>
        public string Run(string tool, string options, string oid) => Snmp002.Run(tool, $"-On -t 2 -r 0 {options} 127.0.0.1:{Port} {oid}");

        public void Dispose() => Lib.Dispose();
    }

    /// <summary>snmptrapd in the foreground on a free 127.0.0.1 port: v1/v2c community public, v3 user u (SHA/AES) for the
    /// trap sender's engine id ("qualelia SNMP Engine") and for informs (its own engine id).</summary>
    public sealed class TrapReceiver002 : IDisposable
    {
        private readonly StringBuilder _log = new StringBuilder();
        private readonly Process _process;
        public readonly int Port = Snmp002.FreePort();

        public TrapReceiver002()
        {
            var conf = Path.Combine(Snmp002.Dir, "receiver.conf");
            // The first user is bound to the engine id given in hex and the second to snmptrapd's
            // own engine id. authCommunity and authUser with 'log' let v1/v2c and v3 notifications
            // be logged.
            File.WriteAllText(conf, "authCommunity log public\n" +
                "createUser -e 0x7175616C656C696120534E4D5020456E67696E65 u SHA pass1234 AES key12345\n" +
                "createUser u SHA pass1234 AES key12345\nauthUser log u\n");
            // -f keeps it in the foreground and -Lo logs to stdout. -On and -n print numeric OIDs
            // and addresses, -C reads only this config file and -m "" loads no MIBs, so log lines
            // carry the numeric text the tests search for.
            _process = Snmp002.Start("snmptrapd", $"-f -Lo -On -n -C -m \"\" -c {conf} udp:127.0.0.1:{Port}");
            // The handlers run on other threads, so they append under the same lock that Log reads
            // under.
            DataReceivedEventHandler append = (s, e) => { lock (_log) _log.AppendLine(e.Data); };
            _process.OutputDataReceived += append;
            _process.ErrorDataReceived += append;
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            // The version banner is printed once snmptrapd has started.
            if (!WaitFor("NET-SNMP version"))
                throw new InvalidOperationException("snmptrapd did not start: " + Log);
        }

        public string Log
        {
            get { lock (_log) return _log.ToString(); }
        }

        public bool WaitFor(string text)
        {
            // Checks 50 times, 100 ms apart, so it gives up after about 5 s.
            for (var i = 0; i < 50; i++, Thread.Sleep(100))
                if (Log.Contains(text))
                    return true;
            return false;
        }

        public void Dispose()
        {
            // Killed, because with -f snmptrapd runs until it is stopped.
            _process.Kill();
            _process.WaitForExit();
            _process.Dispose();
        }
    }
}
