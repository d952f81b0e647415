/*
 * Exercises the Crypt and Cipher helpers, XML elements stored encrypted, the object-picker
 * structures, SID parsing and the domain calls that have no domain to reach. Each test instance
 * hands fresh random keys to Crypt.InitializeKeys, so every round trip runs on keys that exist
 * only for that run. One test sets the cached cipher properties back to null by reflection to see
 * what the helpers do before any keys arrive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Xml;
using qualelia.CaptureCAM.Utility;
using qualelia.CaptureCAM.Utility.AD;
using Xunit;

namespace qualelia.Tests.Utility009
{
    public class SecurityTests
    {
        /// <summary>
        /// Fills n bytes from the platform's cryptographic generator; used for the key material
        /// and, once, as ciphertext that cannot decrypt.
        /// </summary>
        private static byte[] Random(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        // The product's keys are not in the repo: the test, as host, hands in fresh random ones.
        private static void InitializeRandomKeys() => Crypt.InitializeKeys(new Crypt.Keys
        {
            KeyAes256 = Random(32),
            KeyRijndael = Convert.ToBase64String(Random(16)),
            SaltRijndael = Random(16),
            KeyXor = Random(16),
            KeyXorCameraView = Random(16),
        });

        public SecurityTests()
        {
            // xUnit builds a new instance per test, so each test starts with keys even after the
            // first test has cleared them.
            InitializeRandomKeys();
        }

        [Fact]
        public void Crypt_GivesEmptyUntilKeysAreHandedIn_ThenRoundTrips()
        {
            // Sets the five cached cipher properties back to null, the state before any keys were
            // handed in.
            foreach (var name in new[] { "CryptXor", "CryptXorCameraView", "CryptAes256", "CryptRijndael", "CryptRijndaelDeprecated" })
                typeof(Crypt).GetProperty(name).SetValue(null, null);
            // Without keys the helpers return an empty string or an empty array instead of
            // throwing.
            Assert.Equal("", Crypt.EncryptXor("abc"));
            Assert.Equal("", Crypt.DecryptXor("0x616263"));
            Assert.Empty(Crypt.EncryptRijndael("pw"));
            Assert.Equal("", Cipher.GetXorAndAesCipher(true).Encrypt("abc"));

            InitializeRandomKeys();
            var xor = Crypt.EncryptXor("abc");
            // Xor output is text beginning with "0x", and DecryptXor hands text without that
            // prefix back unchanged, as "plain" shows.
            Assert.StartsWith("0x", xor);
            Assert.Equal("abc", Crypt.DecryptXor(xor));
            Assert.Equal("plain", Crypt.DecryptXor("plain"));
            Assert.Equal("pw", Crypt.DecryptRijndaelToString(Crypt.EncryptRijndael("pw")));
            // Data encrypted with the deprecated Rijndael cipher is still read by
            // DecryptRijndaelToString.
            Assert.Equal("old", Crypt.DecryptRijndaelToString(Crypt.CryptRijndaelDeprecated.Encrypt(Encoding.UTF8.GetBytes("old"))));
            // 48 random bytes do not decrypt, and the result is an empty string rather than an
            // exception.
            Assert.Equal("", Crypt.DecryptRijndaelToString(Random(48)));
        }

        [Theory]
        [InlineData(nameof(Cipher.GetXorAndAesCipher), true, false)]
        [InlineData(nameof(Cipher.GetXorAndAesCipher), false, true)]
        [InlineData(nameof(Cipher.GetXorAndAesCipherCameraView), true, false)]
        [InlineData(nameof(Cipher.GetXorAndAesCipherCameraView), false, true)]
        [InlineData(nameof(Cipher.GetAesOrNoOpCipher), true, false)]
        public void Cipher_RoundTrips(string factory, bool useAes, bool xorText)
        {
            // Each factory is a public static method taking the useAes flag, so the case picks it
            // by name through reflection.
            var cipher = (Cipher)typeof(Cipher).GetMethod(factory).Invoke(null, new object[] { useAes });
            var secret = cipher.Encrypt("secret ä");
            Assert.NotEqual("secret ä", secret);
            // Only the two Xor factories with useAes false give "0x" text; every AES case gives
            // other text.
            Assert.Equal(xorText, secret.StartsWith("0x"));
            Assert.Equal("secret ä", cipher.Decrypt(secret));
            // With useAes false, GetAesOrNoOpCipher leaves the text as it is.
            Assert.Equal("x", Cipher.GetAesOrNoOpCipher(false).Encrypt("x"));
        }

        [Fact]
        public void EncryptedElements_InSettingsXml()
        {
            var cipher = Cipher.GetXorAndAesCipher(true);
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement("C");
                writer.AddElementEncryptedString("Pwd", "s", cipher);
                writer.WriteEndElement();
            }
            var doc = new XmlDocument();
            doc.LoadXml(text.ToString());
            // The element holds cipher text, LoadElementEncryptedString turns it back into "s",
            // and an element that is not there yields the default "d".
            Assert.NotEqual("s", doc["C"]["Pwd"].InnerText);
            Assert.Equal("s", doc["C"].LoadElementEncryptedString("Pwd", cipher, "d"));
            Assert.Equal("d", XmlExtensions.LoadElementEncryptedString(doc["C"], "Missing", cipher, "d"));
        }

        [Fact]
        public void ScopeAndInitInfo_ForTheObjectPicker()
        {
            // CreateScopeInfos returns one entry per Scope argument other than NoScope, in
            // argument order; with NoScope first the joined-domain entry is at index 0, and with
            // both NoScope the result is null.
            var scopes = ADScope.CreateScopeInfos(ADScope.Scope.TargetComputerLocal,
                ADScope.Scope.TargetComputerLocal | ADScope.Scope.GlobalCatalog, ADScope.ObjectType.Users);
            Assert.Equal(new uint[] { 1, 0x10 }, new[] { scopes[0].flType, scopes[1].flType });
            Assert.Equal(new uint[] { 0x41, 0x40 }, new[] { scopes[0].flScope, scopes[1].flScope });
            Assert.Equal(0x6u, ADScope.CreateScopeInfos(ADScope.Scope.NoScope, ADScope.Scope.TargetComputerJoinedDomain, ADScope.ObjectType.Groups)[0].flType);
            Assert.Null(ADScope.CreateScopeInfos(ADScope.Scope.NoScope, ADScope.Scope.NoScope, ADScope.ObjectType.Users));

            // The init info points into memory that ADInitInfo owns and that is read back below
            // with Marshal, so it stays inside the using block.
            using (var init = new ADInitInfo())
            {
                Assert.True(init.CreateInitInfo("", scopes, true, false, new[] { "objectSid" }, out var info));
                Assert.Equal((uint)Marshal.SizeOf(typeof(ADInitInfo.DSOP_INIT_INFO)), info.cbSize);
                // Two scope entries and one attribute name are counted; the options value is what
                // the two flags true and false produce.
                Assert.Equal(new uint[] { 2, 1, 3 }, new[] { info.cDsScopeInfos, info.cAttributesToFetch, info.flOptions });
                Assert.Equal("objectSid", Marshal.PtrToStringUni(Marshal.ReadIntPtr(info.apwzAttributeNames)));
                // The scope entries are stored one after another, so the second lies one struct
                // size past aDsScopeInfos.
                var second = Marshal.PtrToStructure<ADScope.DSOP_SCOPE_INIT_INFO>(info.aDsScopeInfos + Marshal.SizeOf(typeof(ADScope.DSOP_SCOPE_INIT_INFO)));
                Assert.Equal(0x10u, second.flType);
            }
        }

        [Theory]
        [InlineData("S-1-5-21-1004336348-1177238915-682003330-512", "01-05-00-00-00-00-00-05-15-00-00-00", 28)]
        [InlineData("S-1-5-32-544", "01-02-00-00-00-00-00-05-20-00-00-00", 16)]
        [InlineData("junk", null, 0)]
        [InlineData(null, null, 0)]
        public void TryGetSidBytes_ParsesSddl(string sid, string head, int length)
        {
            // bytes starts as { 9 } so a failed parse is seen to leave the array untouched.
            byte[] bytes = { 9 };
            Assert.Equal(head != null, ADHelper.TryGetSidBytes(sid, ref bytes));
            // At most the first 12 bytes are compared, and only one for the untouched array.
            Assert.Equal(head ?? "09", BitConverter.ToString(bytes, 0, Math.Min(12, bytes.Length)));
            // Math.Max turns the expected length 0 of a failed parse into the single byte left in
            // place.
            Assert.Equal(Math.Max(length, 1), bytes.Length);
            if (head != null)
            {
                byte[] again = null;
                // The SecurityIdentifier overload fills a null array and must give the same bytes
                // as the string parse.
                Assert.True(ADHelper.TryGetSidBytes(new SecurityIdentifier(sid), ref again));
                Assert.Equal(bytes, again);
            }
        }

        [Fact]
        public void DomainFunctions_FailCleanlyOffWindows()
        {
            // GlobalLog.Lines counts lines containing the marker, so the failed call must add
            // exactly one.
            int logged = GlobalLog.Lines("in ADGetInfo GetJoinInfo").Length;
            Assert.False(ADGetInfo.GetJoinInfo(out bool inDomain, out string joinName));
            Assert.False(inDomain);
            Assert.Null(joinName);
            Assert.Equal(logged + 1, GlobalLog.Lines("in ADGetInfo GetJoinInfo").Length);

            // The PlatformNotSupportedException comes back through the out parameter rather than
            // being thrown.
            Assert.False(ADHelper.TryGetCurrentWindowsLogin(out var principal, out var error));
            Assert.Null(principal);
            Assert.IsType<PlatformNotSupportedException>(error);

            var calls = new Action[]
            {
                () => ADHelper.PerformDomainLogin("corp", "u", "p", null, out _),
                () => { Dictionary<int, SecurityIdentifier> sids = null; SecurityIdentifier user = null;
                        ADHelper.TryGetGroupMembership("corp", "u", null, new List<ADHelper.ADGroup>(), ref sids, ref user); },
                () => ADHelper.TryGetGroupMembership("corp", "u", "p", new List<ADHelper.ADGroup>(), null, out _, out _),
            };
            foreach (var call in calls)
                Assert.Equal(AdHelperErrors.DomainAccessError, Assert.Throws<AdException>(call).ErrorCode);

            // An ADObject built from a selection still has an empty Domain even with a UPN
            // present.
            Assert.Equal("", new ADObject(new DS_SELECTION { pwzName = "n", pwzUPN = "n@corp" }).Domain);
            // The LDAP-path constructor calls into a native library, which throws
            // DllNotFoundException here.
            Assert.Throws<DllNotFoundException>(() => new ADObject("n", "LDAP://CN=n,DC=corp,DC=local", "user", "n@corp", "n"));
        }
    }
}
