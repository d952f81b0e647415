/*
 * Sends traps and informs from QualeliaSnmp through its notification classes to the shared
 * snmptrapd fixture and checks the receiver's log. Also exercises the rate-based ban that guards
 * sending. Each test builds its own library and sender, calls one of ConfigV1, ConfigV2 or
 * ConfigV3 before SendAsync, and awaits the result. The ban object behind
 * QualeliaSnmpNotificationBase.DosProtection is static and shared, so the test that trips it lifts
 * the ban in finally, or later sends would be refused.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Lextm.SharpSnmpLib.Security;
using renviMex;
using Xunit;
using static qualelia.Tests.RenviMex002.Snmp002;

namespace qualelia.Tests.RenviMex002
{
    /// <summary>Traps and informs received by snmptrapd on 127.0.0.1, the flood ban, v3 users.</summary>
    [Collection("002")]
    public class NotificationTests : IClassFixture<TrapReceiver002>
    {
        private readonly TrapReceiver002 _receiver;

        public NotificationTests(TrapReceiver002 receiver)
        {
            _receiver = receiver;
        }

        /// <summary>
        /// Same name, passwords and algorithms as snmptrapd's createUser lines, so v3 sends with
        /// SHA and AES authenticate; other algorithm pairs are used only where nothing is sent.
        /// </summary>
        private static QualeliaSnmpUserAccount User(QualeliaSnmpAuthenticationAlgorithm auth, QualeliaSnmpEncryptionAlgorithm encr) =>
            new QualeliaSnmpUserAccount("u", "pass1234", auth, "key12345", encr);

        /// <summary>
        /// There is no v1 inform case, because ConfigV1 refuses informs (see the next test).
        /// </summary>
        [Theory]
        [InlineData(false, 1)]
        [InlineData(false, 2)]
        [InlineData(false, 3)]
        [InlineData(true, 2)]
        [InlineData(true, 3)]
        public async Task Notification_IsLoggedBySnmptrapd(bool inform, int version)
        {
            using (var lib = new QualeliaSnmp(QualeliaSnmpProductId.Capture))
            {
                // Both kinds share the base class's Config and SendAsync members, so the rest of
                // the test is the same for each.
                var sender = inform ? (QualeliaSnmpNotificationBase)new QualeliaSnmpInform(lib) : new QualeliaSnmpTrap(lib);
                var receiver = new IPEndPoint(IPAddress.Loopback, _receiver.Port);
                if (version == 1)
                    sender.ConfigV1(receiver, "public", Local);
                else if (version == 2)
                    sender.ConfigV2(receiver, "public", Local);
                else
                    sender.ConfigV3(receiver, User(QualeliaSnmpAuthenticationAlgorithm.Sha, QualeliaSnmpEncryptionAlgorithm.Aes128), Local);
                // The value names the kind and version, so each case's line in the shared log is
                // unique and a line from an earlier case cannot satisfy WaitFor.
                var value = (inform ? "inform v" : "trap v") + version;
                var result = await sender.SendAsync(Spec + ".9", value);
                // The exception text becomes the failure message.
                Assert.True(result.Success, result.Exception?.ToString());
                // On failure the whole receiver log is shown.
                Assert.True(_receiver.WaitFor($".{Spec}.9 = STRING: \"{value}\""), _receiver.Log);
                // The pattern matches snmptrapd's v1 header: the sender address, the transport,
                // the version and community, then the enterprise OID and the generic trap text.
                if (version == 1) // agent address, enterprise and generic trap of the v1 PDU
                    Assert.Matches(@"\[127\.0\.0\.1\] \(via UDP: \[127\.0\.0\.1\]:\d+->.*\) TRAP, SNMP v1, community public\s+\." + Regex.Escape(Spec) + @"\.9 Link Up Trap \(0\)", _receiver.Log);
            }
        }

        [Fact]
        public async Task Inform_WithoutAnswer_FailsWithTimeoutAfterTimeoutValue_AndV1IsRefused()
        {
            using (var lib = new QualeliaSnmp(QualeliaSnmpProductId.Capture))
            using (var silent = new UdpClient(Local))
            {
                var inform = new QualeliaSnmpInform(lib);
                // An inform needs an acknowledgement, and v1 has no inform PDU, so ConfigV1
                // throws.
                Assert.Throws<NotSupportedException>(() => inform.ConfigV1((IPEndPoint)silent.Client.LocalEndPoint, "public", Local));
                inform.ConfigV2((IPEndPoint)silent.Client.LocalEndPoint, "public", Local);
                QualeliaSnmpNotificationSendFinishedEventArgs raised = null;
                inform.SendFinished += (s, e) => raised = e;
                var watch = Stopwatch.StartNew();
                var result = await inform.SendAsync(Spec + ".9", "nobody");
                // The 1900 ms lower bound shows that the send waited about 2 s instead of failing
                // at once.
                Assert.InRange(watch.ElapsedMilliseconds, 1900, 4000);
                Assert.False(result.Success);
                Assert.IsType<TimeoutException>(result.Exception);
                // SendFinished receives the very result object that SendAsync returns.
                Assert.Same(result, raised);
            }
        }

        /// <summary>
        /// Out-of-range enum values make ConfigV3 throw, so the expected type is either that
        /// exception or the provider created. Encryption None gives the default provider, which
        /// does no privacy.
        /// </summary>
        [Theory]
        [InlineData(QualeliaSnmpAuthenticationAlgorithm.Sha256, QualeliaSnmpEncryptionAlgorithm.Aes128, typeof(AESPrivacyProvider))]
        [InlineData(QualeliaSnmpAuthenticationAlgorithm.Md5, QualeliaSnmpEncryptionAlgorithm.Des, typeof(DESPrivacyProvider))]
        [InlineData(QualeliaSnmpAuthenticationAlgorithm.Sha, QualeliaSnmpEncryptionAlgorithm.None, typeof(DefaultPrivacyProvider))]
        [InlineData((QualeliaSnmpAuthenticationAlgorithm)9, QualeliaSnmpEncryptionAlgorithm.Des, typeof(ArgumentOutOfRangeException))]
        [InlineData(QualeliaSnmpAuthenticationAlgorithm.Sha, (QualeliaSnmpEncryptionAlgorithm)9, typeof(ArgumentOutOfRangeException))]
        public void ConfigV3_TurnsTheUserIntoItsPrivacyProvider(QualeliaSnmpAuthenticationAlgorithm auth, QualeliaSnmpEncryptionAlgorithm encr, Type expected)
        {
            using (var lib = new QualeliaSnmp(QualeliaSnmpProductId.Capture))
            {
                var trap = new QualeliaSnmpTrap(lib);
                var error = Record.Exception(() => trap.ConfigV3(new IPEndPoint(IPAddress.Loopback, _receiver.Port), User(auth, encr), Local));
                // Record.Exception returns null when nothing was thrown, and only then is
                // PrivacyProvider checked.
                Assert.IsType(expected, error ?? (object)trap.PrivacyProvider);
            }
        }

        [Fact]
        public void DosProtection_BansAboveRateTimesPeriod_UntilTheBanEnds()
        {
            // Allows 100 actions per 1 s period and bans for 500 ms, so the 101st action in a
            // period starts the ban.
            using (var dos = new QualeliaSnmpDosProtection(100, TimeSpan.FromSeconds(1), TimeSpan.FromMilliseconds(500)))
            using (var ended = new ManualResetEventSlim())
            {
                BanStartedEventArgs started = null;
                var watch = new Stopwatch();
                // The stopwatch starts with the ban, so its reading after BanEnded measures how
                // long the ban lasted.
                dos.BanStarted += (s, e) => { started = e; watch.Start(); };
                dos.BanEnded += (s, e) => ended.Set();
                for (var i = 0; i < 100; i++)
                    dos.CountAction();
                Assert.False(dos.IsBanned);
                dos.CountAction();
                Assert.True(dos.IsBanned);
                // ToString starts with the ban marker and the action count, 101.
                Assert.StartsWith("[BANNED] a101;", dos.ToString());
                Assert.True(ended.Wait(4000));
                // 400 to 1500 ms around the 500 ms ban allows for timer granularity and thread
                // scheduling.
                Assert.InRange(watch.ElapsedMilliseconds, 400, 1500);
                // ActionsPerformed includes the action that started the ban.
                Assert.Equal((101u, TimeSpan.FromMilliseconds(500)), (started.ActionsPerformed, started.BanDuration));
                Assert.False(dos.IsBanned);
            }
        }

        [Fact]
        public void SendAsync_WhileTheSharedBanHolds_ReturnsNull()
        {
            var dos = QualeliaSnmpNotificationBase.DosProtection;
            using (var lib = new QualeliaSnmp(QualeliaSnmpProductId.Capture))
            {
                var trap = new QualeliaSnmpTrap(lib);
                trap.ConfigV2(new IPEndPoint(IPAddress.Loopback, _receiver.Port), "public", Local);
                try
                {
                    // Counting until banned avoids depending on the shared object's limits.
                    while (!dos.IsBanned)
                        dos.CountAction();
                    // While banned, SendAsync returns null instead of a task, so nothing is sent.
                    Assert.Null(trap.SendAsync(Spec + ".9", "banned"));
                }
                finally
                {
                    dos.Enabled = false; // lifts the ban at once
                    // Re-enabling keeps the protection on for the tests that follow.
                    dos.Enabled = true;
                }
                Assert.False(dos.IsBanned);
            }
        }
    }
}
