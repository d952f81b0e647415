/*
 * Tests the Crypt class as set up through its chained setters: AES strings, bytes and streams, the
 * XOR legacy form, previous-key fallback, time-limited messages and a 256-bit block size. It also
 * checks Password's key derivation against the framework's PBKDF2. Bad input, a wrong key or a
 * missing key are expected to give empty results or false, never exceptions.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using qualelia.Utilities;
using qualelia.Utilities.Cryptography;
using Xunit;

namespace qualelia.Tests.Utilities012
{
    /// <summary>
    /// Classes in the same xUnit collection do not run in parallel with each other.
    /// </summary>
    [Collection("012")]
    public class CryptTests
    {
        /// <summary>
        /// Cryptographic random bytes serve both as keys and as input no key can decrypt.
        /// </summary>
        private static byte[] Random(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }

        // The form 009's Crypt.InitializeKeys sets up: AES-256 with marker and message length.
        private static Crypt Aes(byte[] key = null) =>
            (Crypt)new Crypt().SetKey(key ?? Random(32)).SetMarker(313210061).UseMessageLength(true);

        [Fact]
        public void Aes_RoundTrips_WithFreshIvAndLeadingMarker()
        {
            using (var crypt = Aes())
            {
                string a = crypt.Encrypt("text"), b = crypt.Encrypt("text");
                Assert.Equal("text", crypt.Decrypt(a));
                Assert.NotEqual(a, b);
                // A fresh IV makes two encryptions of the same text differ, while the first four
                // decoded bytes are always the marker, laid out as BitConverter does.
                Assert.Equal(BitConverter.GetBytes(313210061), Convert.FromBase64String(a).AsSpan(0, 4).ToArray());
                using (var other = Aes())
                    Assert.Equal("", other.Decrypt(a));
            }
        }

        [Fact]
        public void Xor_IsUsedOnlyWhenEnabledAndAsked()
        {
            using (var crypt = new Crypt())
            {
                crypt.EnableBackwardsCompatible(true).SetXorKey(Random(5)).SetKey(Random(16));
                string xor = crypt.Encrypt("abc", true);
                // "abc" becomes "0x" plus two hex digits per byte, six in all, and Decrypt
                // recognises that prefix.
                Assert.Matches(new Regex("^0x[0-9A-F]{6}$"), xor);
                Assert.Equal("abc", crypt.Decrypt(xor));
                // Text after "0x" that is not valid hex decrypts to "".
                Assert.Equal("", crypt.Decrypt("0xZZ"));
                // Passing false uses AES even though XOR is enabled.
                Assert.DoesNotMatch(new Regex("^0x"), crypt.Encrypt("abc", false));
            }
        }

        [Fact]
        public void Bytes_RoundTrip_BadInputAndMissingKeyGiveEmpty()
        {
            using (var crypt = Aes())
            {
                byte[] plain = Random(100);
                Assert.Equal(plain, crypt.Decrypt(crypt.Encrypt(plain)));
                // Random bytes that are not a valid message decrypt to an empty array.
                Assert.Empty(crypt.Decrypt(Random(64)));
            }
            using (var crypt = new Crypt())
            {
                Assert.Equal("", crypt.Encrypt("x"));
                Assert.Empty(crypt.Encrypt(new byte[] { 1 }));
                // Without a key nothing is encrypted, and a 20-byte key is not one of the AES
                // sizes of 16, 24 or 32 bytes, so the result stays empty.
                Assert.Equal("", crypt.SetKey(Random(20)).Encrypt("x"));
            }
        }

        [Fact]
        public void BlockSize256_RoundTrips()
        {
            using (var crypt = (Crypt)new Crypt().SetKey(Random(32)).SetBlockSize(256))
                Assert.Equal("block", crypt.Decrypt(crypt.Encrypt("block")));
        }

        [Fact]
        public void PreviousKey_DecryptsOldMessages_OnlyWhenEnabled()
        {
            byte[] oldKey = Random(32);
            string old;
            using (var crypt = Aes(oldKey))
                old = crypt.Encrypt("old");
            using (var crypt = Aes())
            {
                crypt.SetPrevKey(oldKey);
                // The previous key is ignored until backwards compatibility is turned on.
                Assert.Equal("", crypt.Decrypt(old));
                crypt.EnableBackwardsCompatible(true);
                Assert.Equal("old", crypt.Decrypt(old));
            }
        }

        [Fact]
        public void WithTime_RejectsOldMessages()
        {
            using (var crypt = Aes())
            {
                string m = crypt.EncryptWithTime("m");
                Assert.Equal("m", crypt.DecryptWithTime(m, TimeSpan.FromMinutes(1)));
                Thread.Sleep(50);
                // After 50 ms the message is older than the 1 ms limit and is rejected.
                Assert.Equal("", crypt.DecryptWithTime(m, TimeSpan.FromMilliseconds(1)));
            }
        }

        [Fact]
        public void Streams_RoundTrip_GarbageFails()
        {
            using (var crypt = Aes())
            using (var cipher = new MemoryStream())
            using (var back = new MemoryStream())
            {
                Assert.True(crypt.EncryptStream(new MemoryStream(Encoding.UTF8.GetBytes("data")), cipher));
                cipher.Position = 0;
                Assert.True(crypt.DecryptStream(cipher, back));
                Assert.Equal("data", Encoding.UTF8.GetString(back.ToArray()));
                // 48 random bytes are no valid cipher stream, so DecryptStream returns false.
                Assert.False(crypt.DecryptStream(new MemoryStream(Random(48)), new MemoryStream()));
            }
        }

        [Fact]
        public void Password_IsPbkdf2Sha256_AndStaticCryptIsShared()
        {
            byte[] salt = Random(16);
            // The key must equal 32 bytes of PBKDF2 with SHA-256 over the same password, salt and
            // 245 iterations.
            var key = Password.GetAESKey("pw", salt, 245);
            using (var expected = new Rfc2898DeriveBytes("pw", salt, 245, HashAlgorithmName.SHA256))
                Assert.Equal(expected.GetBytes(32), key.Key);
            Assert.Equal(16, key.IV.Length);
            // Instance returns the same object on every call.
            Assert.Same(StaticCrypt.Instance(), StaticCrypt.Instance());
        }
    }
}
