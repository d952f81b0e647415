/*
 * Exercises user management and login from the client side against a CaptureServer.exe process
 * that each test starts with a users file, a call log and a key file from its own temp directory.
 * The constructor makes random crypto keys, installs them in Crypt and writes them to keys.xml, so
 * the test process and the server encrypt with the same keys. It also seeds three users. The tests
 * drive the user-management client, the config-session and management duplex clients, and the
 * LoginForm and ChangePwdForm dialogs. They check what the server did by reading the log it
 * appends to, and WaitFor pumps form messages so results that background work invokes back onto
 * this thread can arrive.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;
using qualelia.CaptureCAM.Utility.AD;
using qualelia.Tests.Forms004;
using Xunit;

namespace qualelia.Tests.CaptureCAM003
{
    /// <summary>User management, the config-session and management duplex clients, LoginForm and ChangePwdForm against stubs/CaptureServer.</summary>
    [Collection("003")]
    public class LoginTests : IDisposable
    {
        private const string Host = "127.0.0.1";
        /// <summary>
        /// A GUID-named directory, so repeated or parallel runs never share users, log or key
        /// files; Dispose deletes it recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "login003-" + Guid.NewGuid().ToString("N"));
        private readonly string users;
        private readonly string log;
        private readonly string keyFile;

        /// <summary>
        /// Fills n bytes from the cryptographic generator; every key below comes from here, so no
        /// fixed key material is involved.
        /// </summary>
        private static byte[] Random(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        public LoginTests()
        {
            Directory.CreateDirectory(dir);
            // The product's keys are not in the repo: the test, as host, makes fresh ones and shares them with the stand-in.
            var keys = new Crypt.Keys { KeyAes256 = Random(32), KeyRijndael = Convert.ToBase64String(Random(16)), SaltRijndael = Random(16), KeyXor = Random(16), KeyXorCameraView = Random(16) };
            // Keys must be installed before any client or form in this test encrypts a credential,
            // and the same object is serialized next so the server reads identical values.
            Crypt.InitializeKeys(keys);
            keyFile = Path.Combine(dir, "keys.xml");
            using (var f = File.Create(keyFile))
                new XmlSerializer(typeof(Crypt.Keys)).Serialize(f, keys);
            users = Path.Combine(dir, "users.xml");
            log = Path.Combine(dir, "calls.log");
            // Two local users (type 0) with plain passwords and one domain group (type 1) with a
            // SID and a scope; the login and password-change steps below rely on u/p and ann/old.
            File.WriteAllText(users, "<users version=\"2\">" +
                "<user admin=\"False\" type=\"0\"><name>u</name><pass>p</pass></user>" +
                "<user admin=\"False\" type=\"0\"><name>ann</name><pass>old</pass></user>" +
                "<user admin=\"False\" type=\"1\"><name>dg</name><sid>S-1-5-21-1-2-3-513</sid><scope type=\"1\">CORP</scope></user>" +
                "</users>");
        }

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Starts the server with the shared users, log and key paths, and appends extra arguments
        /// such as --v4 after them; disposing the result is how these tests end the server.
        /// </summary>
        private StandIn Server(params string[] more) => StandIn.Start("CaptureServer.exe", new[] { "--users", users, "--log", log, "--keys", keyFile }.Concat(more).ToArray());

        /// <summary>
        /// Returns no lines until the server has created the log; FileShare.ReadWrite lets the read
        /// succeed while the server still has the file open, and RemoveEmptyEntries drops the blank
        /// entry after a trailing newline.
        /// </summary>
        private string[] Log()
        {
            if (!File.Exists(log)) return new string[0];
            using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Reads a non-public static string from the product's Resources class by reflection, so UI
        /// text is compared with the localized resource rather than a literal.
        /// </summary>
        private static string Res(string name) => (string)typeof(LoginForm).Assembly.GetType("qualelia.CaptureCAM.Properties.Resources")
            .GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        /// <summary>Pumps the UI thread's messages (the forms' workers Invoke back) until done or the time is up.</summary>
        private static bool WaitFor(Func<bool> done, int seconds = 20)
        {
            // The condition is checked before each sleep, so one that already holds returns at
            // once; otherwise DoEvents runs queued Invoke callbacks and the loop sleeps 20 ms,
            // giving up after the deadline (the 20 s default is about 1000 polls).
            for (var until = DateTime.UtcNow.AddSeconds(seconds); !done(); Thread.Sleep(20))
            {
                if (DateTime.UtcNow > until) return false;
                Application.DoEvents();
            }
            return true;
        }

        /// <summary>
        /// Callbacks are not marshalled to a synchronization context, because the test thread is
        /// blocked in waits, and may run concurrently, which is why every access to Calls,
        /// including reads in the tests, takes its lock.
        /// </summary>
        [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
        private class Callbacks : ICCManagementCallback, ICCConfigSessionCallback
        {
            public readonly List<string> Calls = new List<string>();
            public void OperationFinished(int id) { lock (Calls) Calls.Add("finished " + id); }
            public void Report(int id, ValidationMessage[] messages) { lock (Calls) Calls.Add("report " + id + " " + string.Join("|", messages.Select(m => m.Message))); }
            public byte[] GetFileContent(string filepath) => null;
            public Guid KeepSessionAlive() => Guid.Empty;
        }

        [Fact]
        public void UserManagement_LoginChangePasswordLogAndDomainGroups_ClosedWhenTheServerEnds()
        {
            var server = Server();
            var client = new CCUserManagementClient(Host);
            var closed = new ManualResetEventSlim();
            // Subscribed before any call so the close at the end of the test cannot be missed; the
            // event stays set once signalled.
            client.OnChannelClosed += (s, e) => closed.Set();
            try
            {
                Assert.True(client.IsUserManagementOn());
                Assert.True(client.Login("u", "p").Successful);
                Assert.False(client.Login("u", "x").Successful);
                // After the change from p to q, the old password must fail and the new one
                // succeed.
                Assert.True(client.ChangePassword(new LoginData { UserName = "u", Pwd = "p", NewPwd = "q" }).Successful);
                Assert.False(client.Login("u", "p").Successful);
                Assert.True(client.Login("u", "q").Successful);

                var logging = new CCUserManagementLogging("header", Host);
                logging.AddLog("a");
                Assert.True(logging.FlushAsync());
                // Three LoginLog lines are expected: one naming the machine of the login attempt,
                // then the header, then the added entry.
                Assert.True(WaitFor(() => Log().Count(l => l.StartsWith("LoginLog ")) == 3));
                // The literal only supplies a length: "LoginLog " (9) plus a timestamp of the
                // pattern's width (20) strips 29 characters, leaving the logged text.
                var batch = Log().Where(l => l.StartsWith("LoginLog ")).Select(l => l.Substring("LoginLog yyyy-MM-dd HH:mm:ss ".Length)).ToArray();
                Assert.StartsWith("Login attempt was made on machine <<" + Environment.MachineName + ">>", batch[0]);
                Assert.Equal(new[] { "header", "a" }, batch.Skip(1));

                // On Linux the directory lookup fails cleanly for the server's mapped group.
                var groups = client.GetMappedAdGroups();
                // The server reports its type-1 entry from the users file, so exactly the group dg
                // comes back.
                Assert.Equal("dg", Assert.Single(groups).Name);
                var result = client.RetrieveMappedDomainGroups(new LoginData(@"CORP\jdoe", "pw"), logging, groups);
                Assert.False(result.Successful);
                Assert.Equal((int)AdHelperErrors.DomainAccessError, result.ErrorCode);

                // Ending the server inside the try lets the test wait for OnChannelClosed; the
                // finally disposes again so the process also ends when an earlier assertion
                // throws.
                server.Dispose();
                Assert.True(closed.Wait(15000), "no OnChannelClosed after the server ended");
            }
            finally
            {
                server.Dispose();
                client.SafeClose();
            }
        }

        [Fact]
        public void ConfigSession_SecondClientRefusedUntilTheFirstCloses()
        {
            using (Server())
            {
                // Two independent duplex clients, each with its own callback object, so b cannot
                // reuse a's session.
                var a = DuplexClientFactory.InitCCConfigSessionClient(Host, new Callbacks());
                var b = DuplexClientFactory.InitCCConfigSessionClient(Host, new Callbacks());
                try
                {
                    // The first open takes the single config session and returns a non-empty
                    // session id; the refusal to b names the holder, alice.
                    var first = CCConfigSessionDuplexClientFactory.OpenSession(a, "alice");
                    Assert.True(first.IsSuccess);
                    Assert.NotEqual(Guid.Empty, first.SessionId);
                    var refused = CCConfigSessionDuplexClientFactory.OpenSession(b, "bob");
                    Assert.False(refused.IsSuccess);
                    Assert.Contains("alice", refused.Message);
                    CCConfigSessionDuplexClientFactory.CloseSession(a);
                    // Disconnect is one-way: the server may take a moment to act on it.
                    Assert.True(WaitFor(() => CCConfigSessionDuplexClientFactory.OpenSession(b, "bob").IsSuccess, 5));
                }
                finally
                {
                    // Both clients are cleared in the finally so their channels are released even
                    // when an assertion fails.
                    DuplexClientFactory.ClearClient(a);
                    DuplexClientFactory.ClearClient(b);
                }
            }
        }

        [Fact]
        public void Management_ApplyConfigReportsAndFinishes_LoginChecksUsers_ClearClientDisconnects()
        {
            using (Server("--v4"))
            {
                var callbacks = new Callbacks();
                // The returned id keys every later factory call; the cast selects the management
                // callback interface, since Callbacks implements both.
                var id = DuplexClientFactory.InitCCManagementClient(Host, (ICCManagementCallback)callbacks);
                try
                {
                    // Before anything is applied, the server's config must equal the default
                    // config serialized with the same flags as the comparison below.
                    Assert.Equal(VideoServerConfiguration.CreateDefaultConfiguration(true).SerializeToXml(false, true), CCManagementDuplexClientFactory.GetConfig(id));
                    var config = VideoServerConfiguration.CreateDefaultConfiguration(true);
                    var camera = new CameraConfig(CameraType.Axis, true) { ServerIsV4 = true, Id = "1", Name = "gate" };
                    ((AxisSourceConfig)camera.Source).Address = "127.0.0.1";
                    config.Cameras.Add(camera);
                    // Results of the apply arrive asynchronously through the callbacks, not as a
                    // return value.
                    CCManagementDuplexClientFactory.ApplyConfig(id, Guid.Empty, config, true);
                    // The server tags its callbacks with this client id, so the expected strings
                    // are built from it.
                    int callbackId = DuplexClientFactory.GetClient(id).ClientId;
                    // Waits for exactly two entries, reading the count under the same lock the
                    // callbacks take.
                    Assert.True(WaitFor(() => { lock (callbacks.Calls) return callbacks.Calls.Count == 2; }, 10));
                    // Order matters: the report, counting the one camera added, comes before the
                    // finish notice.
                    Assert.Equal(new[] { "report " + callbackId + " Configuration applied: 1 camera(s)", "finished " + callbackId }, callbacks.Calls);
                    Assert.Equal(config.SerializeToXml(false, true), CCManagementDuplexClientFactory.GetConfig(id));

                    Assert.True(CCManagementDuplexClientFactory.Login(id, new LoginData("ann", "old"), true));
                    // The same user with a wrong password is refused, so the first login was
                    // checked against the users file.
                    Assert.False(CCManagementDuplexClientFactory.Login(id, new LoginData("ann", "bad"), false));
                }
                finally
                {
                    DuplexClientFactory.ClearClient(id);
                }
                // After ClearClient the id no longer resolves, and the server has logged exactly
                // one disconnect, for client 1.
                Assert.Null(DuplexClientFactory.GetClient(id));
                Assert.Equal(new[] { "Disconnect 1" }, Log().Where(l => l.StartsWith("Disconnect")));
            }
        }

        // A local account needs no server; a DOMAIN\user name shows its domain.
        [Fact]
        public void LoginForm_LocalLoginIsOkWithoutServer_DomainNameShowsItsDomain()
        {
            using (var form = new LoginForm(Host))
            {
                form.Show();
                Assert.Equal("Connect to " + Host, form.Text);
                Ui.Field<TextBox>(form, "tbUserName").Text = @"CORP\jdoe";
                Assert.Equal("Domain user (CORP)", Ui.Field<Label>(form, "lblDomain").Text);
                // The properties then replace it with a plain name, so the click takes the local
                // path and closes with OK and IsDomainAccount false.
                form.UserName = "bob";
                form.Password = "pw";
                Ui.Click(Ui.Field<Button>(form, "btLogin"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(("bob", "pw", false), (form.LoginData.UserName, form.LoginData.Pwd, form.LoginData.IsDomainAccount));
            }
        }

        // The domain and Windows paths fail cleanly on Linux; the dialog stays open with the reason in red.
        [Theory]
        [InlineData(@"CORP\jdoe", "x", false, true, "DomainLogin_ComputerNotJoinedInADomain")]
        [InlineData(@"CORP\jdoe", "y", false, false, "UserManagement_ServerNotAvailable")]
        [InlineData("", "", true, true, "DomainLogin_WindowsPrincipalError")]
        public void LoginForm_DomainAndWindowsLogins_FailCleanlyOnLinux(string user, string pwd, bool windowsLogin, bool serverUp, string message)
        {
            // using accepts null, so when serverUp is false no server runs and the login finds the
            // server unreachable.
            using (serverUp ? Server() : null)
            using (var form = new LoginForm(Host))
            {
                form.Show();
                // With Windows login on, the empty name and password are not what is checked.
                form.SetAuthMode(windowsLogin);
                form.UserName = user;
                form.Password = pwd;
                var progress = Ui.Field<Label>(form, "lblProgress");
                Ui.Click(Ui.Field<Button>(form, "btLogin"));
                // A red progress label marks the end of a failed attempt; on timeout the current
                // label text is shown as the failure message.
                Assert.True(WaitFor(() => progress.ForeColor == Color.Red), progress.Text);
                Assert.Equal(Res(message), progress.Text);
                // The dialog stays open with no result and the login button enabled again for
                // another attempt.
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.True(Ui.Field<Button>(form, "btLogin").Enabled);
            }
        }

        [Fact]
        public void LoginForm_AuthenticateAsync_OnlyForDomainNames()
        {
            using (Server())
            {
                // A name without a backslash starts nothing: false and a null task.
                Assert.False(LoginForm.AuthenticateAsync("jdoe", "pw", false, false, Host, out var none));
                Assert.Null(none);
                Assert.True(LoginForm.AuthenticateAsync(@"CORP\jdoe", "pw", false, false, Host, out var task));
                Assert.True(task.Wait(30000));
                // The task's result carries its own Result object, which holds success and
                // message.
                Assert.False(task.Result.Result.Successful);
                Assert.Equal(Res("DomainLogin_ComputerNotJoinedInADomain"), task.Result.Result.Message);
            }
        }

        [Fact]
        public void ChangePwdForm_ChecksInput_ChangesThePasswordOnTheServer_ReportsAServerThatIsDown()
        {
            using (Server())
            using (var form = new ChangePwdForm(Host))
            {
                form.Show();
                var feedback = Ui.Field<TextBox>(form, "tbFeedback");
                // The feedback text is passed as the message, so a server failure at startup shows
                // why.
                Assert.True(Ui.Field<TextBox>(form, "tbUserName").Enabled, feedback.Text);
                // Cases run in order: only the last one changes the password, so "old" is still
                // the current password for the first two.
                foreach (var (user, newPwd, verify, expected, ok) in new[]
                {
                    ("ann", "new", "other", "ChangePwd_Err_NoMatch", false),
                    (@"CORP\x", "new", "new", "ChangePwd_Err_NotLocal", false),
                    ("ann", "new", "new", "ChangePwd_Success", true),
                })
                {
                    Ui.Field<TextBox>(form, "tbUserName").Text = user;
                    Ui.Field<TextBox>(form, "tbCurrPassword").Text = "old";
                    Ui.Field<TextBox>(form, "tbNewPassword").Text = newPwd;
                    Ui.Field<TextBox>(form, "tbVerifyPassword").Text = verify;
                    Ui.Click(Ui.Field<Button>(form, "btChange"));
                    // Success is shown in green and each rejection in red, with the matching
                    // resource text.
                    Assert.Equal((Res(expected), ok ? Color.Green : Color.Red), (feedback.Text, feedback.ForeColor));
                }
                // Exactly one ChangePassword reached the server, so both rejected inputs were
                // stopped before any call.
                Assert.Equal(new[] { "ChangePassword ann ok" }, Log().Where(l => l.StartsWith("ChangePassword")));
                using (var client = new CCUserManagementClient(Host))
                {
                    Assert.True(client.Login("ann", "new").Successful);
                    client.SafeClose();
                }
            }
            // The server ended with the using block above, so a new form reports an exception and
            // disables the user name box.
            using (var form = new ChangePwdForm(Host))
            {
                form.Show();
                Assert.StartsWith("Exception: ", Ui.Field<TextBox>(form, "tbFeedback").Text);
                Assert.False(Ui.Field<TextBox>(form, "tbUserName").Enabled);
            }
        }
    }
}
