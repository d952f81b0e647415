/*
 * Drives a running Agent002 through net-snmp's command-line tools and compares their printed
 * output with what the library registered, so each assertion checks the agent's behaviour on the
 * wire. Most tests share the one fixture agent of the class. Tests that need another v3 user, an
 * emptied table or extra registrations build their own Agent002 or QualeliaSnmp in a using block,
 * which leaves the shared agent untouched. Object info, diagnostics and MIB generation are read
 * straight from the library. The shared collection name makes xUnit run these tests one after
 * another with the other classes here, not in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using renviMex;
using Xunit;
using static qualelia.Tests.RenviMex002.Snmp002;

namespace qualelia.Tests.RenviMex002
{
    /// <summary>The agent answering net-snmp's snmpget/snmpgetnext/snmpwalk on 127.0.0.1, its MIB files, object info and diagnostics.</summary>
    [Collection("002")]
    public class AgentTests : IClassFixture<Agent002>
    {
        /// <summary>
        /// The community 'public' matches the one Agent002 passes to Start; a request with
        /// 'private' is expected to get no answer.
        /// </summary>
        private const string V2 = "-v2c -c public";
        private readonly Agent002 _agent;

        public AgentTests(Agent002 agent)
        {
            _agent = agent;
        }

        // snmpwalk's lines, without the closing endOfMibView line that it prints after the last object
        private static string[] Walk(Agent002 agent, string oid) =>
            agent.Run("snmpwalk", V2, oid).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.Contains("= No more variables left")).ToArray();

        /// <summary>
        /// Each id is a sub-identifier under capture.1 in Agent002, with .0 as the scalar instance.
        /// Handlers override the registered values: 1 and 2 report true and 42 instead of false and
        /// 0. Objects 3 to 8 have no handler and answer with their initial value, and 5 shows
        /// FloatStr sending 3.14159 as the text "3.14". Object 9's handler stores an int into a
        /// String object, and the agent answers NULL rather than failing the request.
        /// </summary>
        [Theory]
        [InlineData("1", "INTEGER: 1")] // TruthValue true
        [InlineData("2", "INTEGER: 42")]
        [InlineData("3", "Gauge32: 7")]
        [InlineData("4", "Hex-STRING: 3F 80 00 00")]
        [InlineData("5", "STRING: \"3.14\"")]
        [InlineData("6", "Hex-STRING: 07 E8 03 05 0E 07 09 09")]
        [InlineData("7", "OID: .1.3.6.1.2")]
        [InlineData("8", "INTEGER: 2")] // registered enum type
        [InlineData("9", "NULL")] // the handler set an int into a string object
        public void Get_AsksTheHandlerAndEncodesTheValueType(string id, string expected)
        {
            // Equal, not Contains, so any extra line or warning printed by snmpget fails the case.
            Assert.Equal($".{Spec}.1.{id}.0 = {expected}", _agent.Run("snmpget", V2, $"{Spec}.1.{id}.0"));
        }

        [Theory]
        [InlineData("snmpget", "-v1 -c public", Spec + ".1.1.0", "." + Spec + ".1.1.0 = INTEGER: 1")]
        [InlineData("snmpgetnext", V2, Spec + ".1.1", "." + Spec + ".1.1.0 = INTEGER: 1")]
        [InlineData("snmpgetnext", V2, Spec + ".1.9.0", "." + Spec + ".3.1.0.1 = Gauge32: 1")]
        [InlineData("snmpget", "-v1 -c public", Spec + ".1.99.0", "(noSuchName)")]
        [InlineData("snmpget", V2, Spec + ".1.99.0", "No Such Object available on this agent at this OID")]
        [InlineData("snmpgetnext", V2, "1.3.6.1.4.1.45121", "No more variables left in this MIB View")]
        [InlineData("snmpget", "-v2c -c private", Spec + ".1.1.0", "Timeout: No Response")]
        public void Requests_FollowSnmpRules(string tool, string options, string oid, string expected)
        {
            // Contains, because the error texts come with further words around them.
            Assert.Contains(expected, _agent.Run(tool, options, oid));
        }

        [Fact]
        public void Walk_ListsObjectsAscending_TableCellsWithoutDefinitions()
        {
            // Walks from the enterprise node, so every scalar and table cell of the agent comes
            // back.
            var lines = Walk(_agent, "1.3.6.1.4.1.45120");
            // Substring(1, IndexOf(' ') - 1) drops the leading dot and everything from the first
            // space, leaving the numeric OID to parse.
            var oids = lines.Select(l => new QualeliaSnmpOid(l.Substring(1, l.IndexOf(' ') - 1))).ToList();
            // Sorting with QualeliaSnmpOid's own comparison shows that the OIDs arrived in
            // ascending order, which getnext-based walking relies on.
            Assert.Equal(oids.OrderBy(o => o), oids);
            // Skip(9) passes over the nine scalars capture.1.1 to 1.9. The table cells follow
            // column by column, starting with column 0, whose values equal the row index. The
            // table and entry nodes never appear as lines.
            Assert.Equal(new[] { "0.1 = Gauge32: 1", "0.2 = Gauge32: 2", "1.1 = STRING: \"a\"", "1.2 = STRING: \"b\"", "2.1 = Gauge32: 10", "2.2 = Gauge32: 20" }
                .Select(l => $".{Spec}.3.1.{l}"), lines.Skip(9));
        }

        [Fact]
        public void SysUpTime_IsTheLibrarysUpTime()
        {
            // Captures the number in parentheses; sysUpTime answers although Agent002 registers
            // nothing under mib-2.
            var match = Regex.Match(_agent.Run("snmpget", V2, "1.3.6.1.2.1.1.3.0"), @"^\.1\.3\.6\.1\.2\.1\.1\.3\.0 = Timeticks: \((\d+)\)");
            Assert.True(match.Success);
            // The library value is read after snmpget has returned, so it may be ahead of the
            // reported value but not behind it. 200 ticks (2 s at 1/100 s per tick) bounds that
            // gap.
            Assert.InRange(_agent.Lib.ValueMib2SystemUpTime - long.Parse(match.Groups[1].Value), 0, 200);
        }

        /// <summary>
        /// Each case builds an agent whose only v3 user has the given algorithms and passes snmpget
        /// the matching -a and -x names. With encryption None the level becomes authNoPriv and -x
        /// is left out.
        /// </summary>
        [Theory]
        [InlineData(QualeliaSnmpAuthenticationAlgorithm.Sha, QualeliaSnmpEncryptionAlgorithm.Aes128, "-l authPriv -a SHA -x AES")]
        [InlineData(QualeliaSnmpAuthenticationAlgorithm.Md5, QualeliaSnmpEncryptionAlgorithm.Des, "-l authPriv -a MD5 -x DES")]
        [InlineData(QualeliaSnmpAuthenticationAlgorithm.Sha256, QualeliaSnmpEncryptionAlgorithm.Aes256, "-l authPriv -a SHA-256 -x AES-256")]
        [InlineData(QualeliaSnmpAuthenticationAlgorithm.Sha512, QualeliaSnmpEncryptionAlgorithm.None, "-l authNoPriv -a SHA-512")]
        public void GetV3_AuthenticatesAndDecryptsWithTheUsersKeys(QualeliaSnmpAuthenticationAlgorithm auth, QualeliaSnmpEncryptionAlgorithm encr, string security)
        {
            // The using block shuts this extra agent down and frees its port before the next case
            // runs.
            using (var agent = new Agent002(new QualeliaSnmpUserAccount("u", "pass1234", auth, "key12345", encr)))
                Assert.Equal($".{Spec}.1.2.0 = INTEGER: 42", agent.Run("snmpget", $"-v3 -u u {security} -A pass1234 -X key12345", $"{Spec}.1.2.0"));
        }

        /// <summary>
        /// The user requires SHA with AES. Each case breaks one thing: the auth password, the user
        /// name, or the security level (authNoPriv for a user who has a privacy key).
        /// </summary>
        [Theory]
        [InlineData("-u u -l authPriv -a SHA -A wrongpass -x AES -X key12345", "Authentication failure")]
        [InlineData("-u x -l authPriv -a SHA -A pass1234 -x AES -X key12345", "Unknown user name")]
        [InlineData("-u u -l authNoPriv -a SHA -A pass1234", "Unsupported security level")]
        public void GetV3_RefusesWrongPasswordUserAndLevel(string security, string expected)
        {
            using (var agent = new Agent002(new QualeliaSnmpUserAccount("u", "pass1234", QualeliaSnmpAuthenticationAlgorithm.Sha, "key12345", QualeliaSnmpEncryptionAlgorithm.Aes128)))
                Assert.Contains(expected, agent.Run("snmpget", "-v3 " + security, $"{Spec}.1.2.0"));
        }

        /// <summary>
        /// Uses its own agent because it changes the table that other tests walk.
        /// </summary>
        [Fact]
        public void Table_ColumnsOnlyWhileEmpty_RemoveAllRowsEmptiesTheWalk()
        {
            using (var agent = new Agent002())
            {
                var table = new QualeliaSnmpOid(Spec) + 3;
                // Adding a column fails here because rows 1 and 2 from Agent002 already exist.
                Assert.Throws<Exception>(() => agent.Lib.CreateTableColumn(table, 3, "cameraGain", "Gain", QualeliaSnmpValueType.FloatStr));
                // An OID that already holds a table is refused, whatever the new table's name.
                Assert.Throws<ArgumentException>(() => agent.Lib.CreateTable(table, "otherTable", ""));
                // table + 9 is capture.3.9, where no table exists.
                Assert.Throws<ArgumentException>(() => agent.Lib.CreateTableRow(table + 9, 1, null, null, null));
                agent.Lib.RemoveAllTableRows(table);
                // With no rows the walk is empty, so the table and its column definitions produce
                // no lines by themselves.
                Assert.Empty(Walk(agent, table.ToString()));
                // Allowed now, since the table has no rows left.
                agent.Lib.CreateTableColumn(table, 3, "cameraGain", "Gain", QualeliaSnmpValueType.FloatStr);
                // The values fill columns 1 to 3 in order, and column 0 takes the row index 5. The
                // handler sees each cell's OID, whose parent is the column (…3.1.2 for column 2).
                // It replaces only column 2's value, so cameraFrames reads 99 instead of 1.
                agent.Lib.CreateTableRow(table, 5, new object[] { "c", 1u, 0.5f }, (s, e) => e.Value = e.Oid.GetParent().GetLeastSignificantSubId() == 2 ? 99u : e.Value, null);
                // FloatStr prints 0.5 with two decimals, as 3.14159 became "3.14" in the get test.
                Assert.Equal(new[] { "0.5 = Gauge32: 5", "1.5 = STRING: \"c\"", "2.5 = Gauge32: 99", "3.5 = STRING: \"0.50\"" }.Select(l => $".{Spec}.3.1.{l}"),
                    Walk(agent, table.ToString()));
            }
        }

        [Fact]
        public void ObjectInfo_OfObjectsNodesAndTables()
        {
            var lib = _agent.Lib;
            // The OID is given without its .0 instance; the next assertion shows that the instance
            // form names the same object.
            var count = lib.GetObjectInfo(Spec + ".1.2");
            // MibName is '~count' resolved against the parent node 'captureStatus'. Value matches
            // the handler's 42, not the registered 0.
            Assert.Equal(("Integer32", QualeliaSnmpValueType.Int32, (object)42, "captureStatusCount", "Frame count"),
                (count.MibDataType, count.ValueType, count.Value, count.MibName, count.MibDescription));
            Assert.Equal("captureStatusCount", lib.GetObjectInfo(Spec + ".1.2.0").MibName);
            Assert.Equal(QualeliaSnmpValueType.Oid, lib.GetObjectInfo(Spec + ".1.7").ValueType);
            var node = lib.GetObjectInfo(Spec + ".1");
            // A node set up only by SetOidMetadata has no value type and no MIB type. Its
            // description comes back with double quotes turned into single ones.
            Assert.Equal(("captureStatus", "Status 'values'", QualeliaSnmpValueType.Unknown, null), (node.MibName, node.MibDescription, node.ValueType, node.MibDataType));
            // A table reports SEQUENCE OF its entry type, and the entry reports that type as its
            // MIB data type.
            Assert.Equal("SEQUENCE OF CaptureCamerasTableEntry", lib.GetObjectInfo(Spec + ".3").MibDataType);
            Assert.Equal(("captureCamerasTableEntry", "CaptureCamerasTableEntry"), (lib.GetObjectInfo(Spec + ".3.1").MibName, lib.GetObjectInfo(Spec + ".3.1").MibDataType));
            Assert.Equal(("cameraFrames", "Gauge32"), (lib.GetObjectInfo(Spec + ".3.1.2").MibName, lib.GetObjectInfo(Spec + ".3.1.2").MibDataType));
            // An OID where nothing is registered gives null rather than throwing.
            Assert.Null(lib.GetObjectInfo(Spec + ".77"));
        }

        [Fact]
        public void Diag_CountsMessagesAndVersionsPerClientAddress()
        {
            // Counters build up across requests on the shared agent, so they are cleared first to
            // ignore traffic from earlier tests.
            _agent.Lib.ResetDiag();
            _agent.Run("snmpget", "-v1 -c public", Spec + ".1.1.0");
            _agent.Run("snmpget", V2, Spec + ".1.1.0");
            var client = Assert.Single(_agent.Lib.GetDiagClients());
            // Both requests come from 127.0.0.1. That gives one client with a count of 2, whose
            // Version holds the flags of both protocol versions used.
            Assert.Equal(("127.0.0.1", 2u, QualeliaSnmpProtocolVersions.V1 | QualeliaSnmpProtocolVersions.V2c), (client.Address, client.MessageCount, client.Version));
            _agent.Lib.ResetDiag();
            Assert.Empty(_agent.Lib.GetDiagClients());
        }

        [Fact]
        public void Start_OnAPortInUse_ReportsTheErrorInsteadOfThrowing()
        {
            using (var lib = new QualeliaSnmp(QualeliaSnmpProductId.Capture))
            {
                // Binds the loopback port the fixture agent already holds, so the bind fails.
                // Start reports this through IsRunning and ErrorMsg, which Agent002's constructor
                // also checks.
                lib.Start(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, _agent.Port), "public", null, 65001);
                Assert.False(lib.IsRunning);
                Assert.NotEqual("", lib.ErrorMsg);
            }
        }

        [Fact]
        public void GenerateMibFiles_WritesGeneralAndProductMib()
        {
            // Writes into the folder that Snmp002 recreates each run. The general MIB comes first
            // in the returned list, and the later indexing depends on that order.
            var files = _agent.Lib.GenerateMibFiles(Path.Combine(Dir, "mibs"));
            Assert.Equal(new[] { "qualelia-general-mib.txt", "qualelia-product-capture-mib.txt" }, files.Select(Path.GetFileName));
            foreach (var file in files)
                Assert.DoesNotContain(File.ReadAllBytes(file), b => b > 127 || b == '\r' || b == '\t');
            var general = File.ReadAllText(files[0]);
            foreach (var text in new[] { "QUALELIA-GENERAL-MIB DEFINITIONS::= BEGIN", "qualelia MODULE-IDENTITY", "::= { enterprises 45120}", "renviMex OBJECT IDENTIFIER ::= { qualelia 1 }" })
                Assert.Contains(text, general);
            var product = File.ReadAllText(files[1]);
            // Checks the tree: the product module under qualelia 6 (the 6 in Spec), and
            // captureStatus under capture 1. The registered enum appears as a TEXTUAL-CONVENTION
            // used as a SYNTAX, the Bool object as TruthValue, and the entry SEQUENCE lists the
            // index column last.
            foreach (var text in new[]
            {
                "QUALELIA-PRODUCT-CAPTURE-MIB DEFINITIONS::= BEGIN", "qualeliaCapture MODULE-IDENTITY", "    ::= { qualelia 6 }\n",
                "capture OBJECT IDENTIFIER ::= { qualeliaCapture 1 }", "captureGeneral OBJECT IDENTIFIER ::= { qualeliaCapture 2 }",
                "captureGeneralLicensing OBJECT IDENTIFIER ::= { captureGeneral 1 }", "captureStatus OBJECT IDENTIFIER ::= { capture 1 }",
                "captureStatusRunning OBJECT-TYPE\n    SYNTAX     TruthValue\n    MAX-ACCESS     read-only\n",
                "QualeliaEnumCameraState ::= TEXTUAL-CONVENTION", "            ok(1),\n            failed(2)\n        }",
                "captureStatusCamera OBJECT-TYPE\n    SYNTAX     QualeliaEnumCameraState\n",
                "CaptureCamerasTableEntry ::=\n    SEQUENCE {\n        cameraName OCTET STRING,\n        cameraFrames Gauge32,\n        captureCamerasTableIndex Gauge32\n    }",
                "INDEX     { captureCamerasTableIndex }",
            })
                Assert.Contains(text, product);
        }

        [Fact]
        public void GenerateMibFiles_RefusesAnObjectBelowAnother()
        {
            using (var lib = new QualeliaSnmp(QualeliaSnmpProductId.Capture))
            {
                // CreateObject accepts both this object and the one under it; only
                // GenerateMibFiles refuses, since a MIB object cannot have children.
                lib.CreateObject(Spec + ".5", 1, QualeliaSnmpValueType.Int32, "~outer", "", null);
                lib.CreateObject(Spec + ".5.1", 1, QualeliaSnmpValueType.Int32, "~inner", "", null);
                Assert.Throws<InvalidOperationException>(() => lib.GenerateMibFiles(Path.Combine(Dir, "bad")));
            }
        }

        [Fact]
        public void EnumTypes_NumberFrom1000_RejectBadOrRepeatedNames()
        {
            using (var lib = new QualeliaSnmp(QualeliaSnmpProductId.Capture))
            {
                var values = new Dictionary<int, string> { [1] = "ok", [2] = "failed" };
                // Enum types get value types from 1000 upward, in order of registration.
                Assert.Equal((QualeliaSnmpValueType)1000, lib.RegisterEnumDataType("CameraState", "State", values));
                Assert.Equal((QualeliaSnmpValueType)1001, lib.RegisterEnumDataType("LinkState", "Link", values));
                // A name that is already registered is an ArgumentException, even with a new
                // description.
                Assert.Throws<ArgumentException>(() => lib.RegisterEnumDataType("CameraState", "Again", values));
                // A type name starting in lower case, or a value label starting in upper case
                // (next line), is a FormatException.
                Assert.Throws<FormatException>(() => lib.RegisterEnumDataType("cameraState", "State", values));
                Assert.Throws<FormatException>(() => lib.RegisterEnumDataType("Mode", "Mode", new Dictionary<int, string> { [1] = "Bad" }));
                // An object of an enum type needs an int initial value; the label "ok" is refused.
                Assert.Throws<FormatException>(() => lib.CreateObject(Spec + ".1", "ok", (QualeliaSnmpValueType)1000, "~state", "", null));
                // Only 1000 and 1001 are registered, so 1005 is not a known value type.
                Assert.Throws<ArgumentException>(() => lib.CreateObject(Spec + ".2", 1, (QualeliaSnmpValueType)1005, "~other", "", null));
            }
        }
    }
}
