/*
 * Stand-in for Lextm.SharpSnmpLib's SNMPv3 user-based security (namespace Lextm.SharpSnmpLib.Security),
 * written from the calls of part 002 (renviMex): RFC 3414 password-to-key and key localization,
 * HMAC-MD5/SHA-1 (RFC 3414) and HMAC-SHA-2 (RFC 7860) digests, DES-CBC (RFC 3414 section 8) and
 * AES-CFB128 (RFC 3826; 192/256-bit keys extended as net-snmp's AES192/AES256 do), all on
 * System.Security.Cryptography.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

namespace Lextm.SharpSnmpLib.Security
{
    /// <summary>
    /// Works on raw byte arrays: LocalizeKey takes a password and an engine id, and ComputeHash
    /// takes the whole encoded message. The library's provider names key derivation PasswordToKey
    /// and computes the digest from the message's header, security parameters and scope.
    /// </summary>
    public interface IAuthenticationProvider
    {
        /// <summary>Length of the truncated HMAC in msgAuthenticationParameters.</summary>
        int DigestLength { get; }
        byte[] Hash(byte[] data);
        /// <summary>RFC 3414 A.2 key of a password, localized to an engine id.</summary>
        byte[] LocalizeKey(byte[] password, byte[] engineId);
        /// <summary>Truncated HMAC of a whole message (authentication field zeroed), keyed for an engine id.</summary>
        byte[] ComputeHash(byte[] message, byte[] engineId);
    }

    /// <summary>
    /// Encrypts and decrypts raw byte arrays, with the engine id, boots, time and privacy
    /// parameters passed in separately. The library's provider takes its data as ISnmpData together
    /// with a SecurityParameters object.
    /// </summary>
    public interface IPrivacyProvider
    {
        IAuthenticationProvider AuthenticationProvider { get; }
        /// <summary>True for authPriv, false for authNoPriv.</summary>
        bool Encrypts { get; }
        byte[] Encrypt(byte[] scopedPdu, byte[] engineId, int boots, int time, out byte[] privacyParameters);
        byte[] Decrypt(byte[] data, byte[] engineId, int boots, int time, byte[] privacyParameters);
    }

    /// <summary>Shared work of the authentication providers: key derivation with a cache, HMAC.</summary>
    internal sealed class UsmKeys
    {
        private readonly byte[] _password;
        private readonly Func<HashAlgorithm> _hash;
        private readonly Func<byte[], HMAC> _hmac;
        private readonly Dictionary<string, byte[]> _cache = new Dictionary<string, byte[]>();
        internal readonly int DigestLength;

        internal UsmKeys(OctetString password, Func<HashAlgorithm> hash, Func<byte[], HMAC> hmac, int digestLength)
        {
            _password = password.Raw;
            _hash = hash;
            _hmac = hmac;
            DigestLength = digestLength;
        }

        internal byte[] Hash(byte[] data)
        {
            using (var h = _hash()) return h.ComputeHash(data);
        }

        internal byte[] LocalizeKey(byte[] password, byte[] engineId)
        {
            var name = Convert.ToBase64String(password) + "|" + Convert.ToBase64String(engineId);
            lock (_cache)
                if (_cache.TryGetValue(name, out var cached)) return cached;
            if (password.Length == 0) throw new ArgumentException("empty password");
            byte[] ku;
            using (var h = _hash())
            {
                var block = new byte[64];
                for (int count = 0, i = 0; count < 1048576; count += 64)
                {
                    for (var j = 0; j < 64; j++) block[j] = password[i++ % password.Length];
                    h.TransformBlock(block, 0, 64, null, 0);
                }
                h.TransformFinalBlock(block, 0, 0);
                ku = h.Hash;
            }
            var kul = Hash(ku.Concat(engineId).Concat(ku).ToArray());
            lock (_cache) _cache[name] = kul;
            return kul;
        }

        internal byte[] ComputeHash(byte[] message, byte[] engineId)
        {
            using (var h = _hmac(LocalizeKey(_password, engineId)))
                return h.ComputeHash(message).Take(DigestLength).ToArray();
        }
    }

    public sealed class MD5AuthenticationProvider : IAuthenticationProvider
    {
        private readonly UsmKeys _k;
        public MD5AuthenticationProvider(OctetString password) { _k = new UsmKeys(password, MD5.Create, k => new HMACMD5(k), 12); }
        public int DigestLength => _k.DigestLength;
        public byte[] Hash(byte[] data) => _k.Hash(data);
        public byte[] LocalizeKey(byte[] password, byte[] engineId) => _k.LocalizeKey(password, engineId);
        public byte[] ComputeHash(byte[] message, byte[] engineId) => _k.ComputeHash(message, engineId);
    }

    public sealed class SHA1AuthenticationProvider : IAuthenticationProvider
    {
        private readonly UsmKeys _k;
        public SHA1AuthenticationProvider(OctetString password) { _k = new UsmKeys(password, SHA1.Create, k => new HMACSHA1(k), 12); }
        public int DigestLength => _k.DigestLength;
        public byte[] Hash(byte[] data) => _k.Hash(data);
        public byte[] LocalizeKey(byte[] password, byte[] engineId) => _k.LocalizeKey(password, engineId);
        public byte[] ComputeHash(byte[] message, byte[] engineId) => _k.ComputeHash(message, engineId);
    }

    public sealed class SHA256AuthenticationProvider : IAuthenticationProvider
    {
        private readonly UsmKeys _k;
        public SHA256AuthenticationProvider(OctetString password) { _k = new UsmKeys(password, SHA256.Create, k => new HMACSHA256(k), 24); }
        public int DigestLength => _k.DigestLength;
        public byte[] Hash(byte[] data) => _k.Hash(data);
        public byte[] LocalizeKey(byte[] password, byte[] engineId) => _k.LocalizeKey(password, engineId);
        public byte[] ComputeHash(byte[] message, byte[] engineId) => _k.ComputeHash(message, engineId);
    }

    public sealed class SHA384AuthenticationProvider : IAuthenticationProvider
    {
        private readonly UsmKeys _k;
        public SHA384AuthenticationProvider(OctetString password) { _k = new UsmKeys(password, SHA384.Create, k => new HMACSHA384(k), 32); }
        public int DigestLength => _k.DigestLength;
        public byte[] Hash(byte[] data) => _k.Hash(data);
        public byte[] LocalizeKey(byte[] password, byte[] engineId) => _k.LocalizeKey(password, engineId);
        public byte[] ComputeHash(byte[] message, byte[] engineId) => _k.ComputeHash(message, engineId);
    }

    public sealed class SHA512AuthenticationProvider : IAuthenticationProvider
    {
        private readonly UsmKeys _k;
        public SHA512AuthenticationProvider(OctetString password) { _k = new UsmKeys(password, SHA512.Create, k => new HMACSHA512(k), 48); }
        public int DigestLength => _k.DigestLength;
        public byte[] Hash(byte[] data) => _k.Hash(data);
        public byte[] LocalizeKey(byte[] password, byte[] engineId) => _k.LocalizeKey(password, engineId);
        public byte[] ComputeHash(byte[] message, byte[] engineId) => _k.ComputeHash(message, engineId);
    }

    /// <summary>authNoPriv: the scoped PDU goes in clear.</summary>
    public sealed class DefaultPrivacyProvider : IPrivacyProvider
    {
        public DefaultPrivacyProvider(IAuthenticationProvider auth) { AuthenticationProvider = auth; }
        public IAuthenticationProvider AuthenticationProvider { get; }
        public bool Encrypts => false;

        public byte[] Encrypt(byte[] scopedPdu, byte[] engineId, int boots, int time, out byte[] privacyParameters)
        {
            privacyParameters = new byte[0];
            return scopedPdu;
        }

        public byte[] Decrypt(byte[] data, byte[] engineId, int boots, int time, byte[] privacyParameters) => data;
    }

    /// <summary>CBC-DES (RFC 3414 section 8).</summary>
    public sealed class DESPrivacyProvider : IPrivacyProvider
    {
        private readonly byte[] _password;
        private long _salt = new Random().Next();

        public DESPrivacyProvider(OctetString password, IAuthenticationProvider auth)
        {
            _password = password.Raw;
            AuthenticationProvider = auth;
        }

        public IAuthenticationProvider AuthenticationProvider { get; }
        public bool Encrypts => true;

        private ICryptoTransform Cipher(byte[] engineId, byte[] salt, bool encrypt)
        {
            var key = AuthenticationProvider.LocalizeKey(_password, engineId);
            var iv = key.Skip(8).Take(8).Select((b, i) => (byte)(b ^ salt[i])).ToArray();
            var des = DES.Create();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.None;
            return encrypt ? des.CreateEncryptor(key.Take(8).ToArray(), iv) : des.CreateDecryptor(key.Take(8).ToArray(), iv);
        }

        public byte[] Encrypt(byte[] scopedPdu, byte[] engineId, int boots, int time, out byte[] privacyParameters)
        {
            privacyParameters = Usm.BigEndian(boots).Concat(Usm.BigEndian((int)Interlocked.Increment(ref _salt))).ToArray();
            var data = new byte[(scopedPdu.Length + 7) / 8 * 8];
            Array.Copy(scopedPdu, data, scopedPdu.Length);
            using (var t = Cipher(engineId, privacyParameters, true)) return t.TransformFinalBlock(data, 0, data.Length);
        }

        public byte[] Decrypt(byte[] data, byte[] engineId, int boots, int time, byte[] privacyParameters)
        {
            if (privacyParameters.Length != 8 || data.Length % 8 != 0) throw new CryptographicException("bad DES parameters");
            using (var t = Cipher(engineId, privacyParameters, false)) return t.TransformFinalBlock(data, 0, data.Length);
        }
    }

    /// <summary>CFB128-AES-128 (RFC 3826); the 192/256-bit variants derive from it.</summary>
    public class AESPrivacyProvider : IPrivacyProvider
    {
        private readonly byte[] _password;
        private readonly int _keySize;
        private long _salt = new Random().Next();

        public AESPrivacyProvider(OctetString password, IAuthenticationProvider auth) : this(password, auth, 16) { }

        protected AESPrivacyProvider(OctetString password, IAuthenticationProvider auth, int keySize)
        {
            _password = password.Raw;
            _keySize = keySize;
            AuthenticationProvider = auth;
        }

        public IAuthenticationProvider AuthenticationProvider { get; }
        public bool Encrypts => true;

        private byte[] Cfb(byte[] input, byte[] engineId, int boots, int time, byte[] salt, bool encrypt)
        {
            var key = AuthenticationProvider.LocalizeKey(_password, engineId);
            while (key.Length < _keySize) key = key.Concat(AuthenticationProvider.Hash(key)).ToArray();
            var feedback = Usm.BigEndian(boots).Concat(Usm.BigEndian(time)).Concat(salt).ToArray();
            var output = new byte[input.Length];
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                aes.Key = key.Take(_keySize).ToArray();
                using (var ecb = aes.CreateEncryptor())
                    for (var pos = 0; pos < input.Length; pos += 16)
                    {
                        var stream = ecb.TransformFinalBlock(feedback, 0, 16);
                        var n = Math.Min(16, input.Length - pos);
                        for (var i = 0; i < n; i++) output[pos + i] = (byte)(input[pos + i] ^ stream[i]);
                        Array.Copy(encrypt ? output : input, pos, feedback, 0, n);
                    }
            }
            return output;
        }

        public byte[] Encrypt(byte[] scopedPdu, byte[] engineId, int boots, int time, out byte[] privacyParameters)
        {
            privacyParameters = BitConverter.GetBytes(Interlocked.Increment(ref _salt));
            return Cfb(scopedPdu, engineId, boots, time, privacyParameters, true);
        }

        public byte[] Decrypt(byte[] data, byte[] engineId, int boots, int time, byte[] privacyParameters)
        {
            if (privacyParameters.Length != 8) throw new CryptographicException("bad AES parameters");
            return Cfb(data, engineId, boots, time, privacyParameters, false);
        }
    }

    public sealed class AES192PrivacyProvider : AESPrivacyProvider
    {
        public AES192PrivacyProvider(OctetString password, IAuthenticationProvider auth) : base(password, auth, 24) { }
    }

    public sealed class AES256PrivacyProvider : AESPrivacyProvider
    {
        public AES256PrivacyProvider(OctetString password, IAuthenticationProvider auth) : base(password, auth, 32) { }
    }

    internal static class Usm
    {
        internal static byte[] BigEndian(int value) => BitConverter.GetBytes(value).Reverse().ToArray();
    }
}
