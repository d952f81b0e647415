using System;
using System.Security.Cryptography;
using System.Text;

namespace qualelia.CaptureCAM.Utility
{
    public static class Crypt
    {
        /// <summary>
        /// Iterations for Rfc2898DeriveBytes Constructor
        /// caution: once the password is generated => do not change the setting any more or the existing password will not be recognised
        /// This is security + but this is also possible to get out from the DB tables which gets backupped in the own xml files and
        /// encrypted by the backup service section.. possible round trip!
        /// </summary>
        private const int rijndaelIterations = 245;

        /// <summary>
        /// the marker is used to most likely identify the encryption type of a serialized
        /// string so that we can specify how we are decrypting this message.
        /// </summary>
        private const int markerAes = 313210061;

        public static qualelia.Utilities.Cryptography.Crypt CryptXor { get; private set; }

        public static qualelia.Utilities.Cryptography.Crypt CryptXorCameraView { get; private set; }

        public static qualelia.Utilities.Cryptography.Crypt CryptAes256 { get; private set; }

        public static qualelia.Utilities.Cryptography.Crypt CryptRijndael { get; private set; }

        public static qualelia.Utilities.Cryptography.Crypt CryptRijndaelDeprecated { get; private set; }

        public class Keys
        {
            /// <summary>
            /// Aes256 key. No 'password' key as the key is not allowed to change!
            /// The key is used to derive another key via the PBKDF2 algorithm in case of passphrase
            /// </summary>
            public byte[] KeyAes256 { get; set; }
            /// <summary>
            /// Rijndael key. Although this is the same as was used for Aes256, this key
            /// is used for password encryption, to comply with the old encryption algorithm.
            /// </summary>
            public string KeyRijndael { get; set; }
            /// <summary>
            /// Rijndael salt.
            /// </summary>
            public byte[] SaltRijndael { get; set; }
            /// <summary>
            /// XOR key for generic encryption/decryption
            /// </summary>
            public byte[] KeyXor { get; set; }
            /// <summary>
            /// XOR key for encryption/decryption for the rtsp connection
            /// The only difference is that this does not encrypt the buffer. Only SRTP does, and that has another password thus no encryption needed
            /// The other rtsp messages (DESCRIBE, SETUP, TEARDOWN, GET_PARAMETER) do have encrypted xml, that xml uses the Crypt class as well.
            /// The Crypt class contains the core encryption functionality, so it is easier to have two versions of Crypt which is basically the same code.
            /// </summary>
            public byte[] KeyXorCameraView { get; set; }
        }

        private static qualelia.Utilities.Cryptography.Crypt InitializeXor(byte[] keyXor, qualelia.Utilities.Cryptography.Crypt crypt)
        {
            crypt ??= new qualelia.Utilities.Cryptography.Crypt();
            crypt.EnableBackwardsCompatible(true);
            crypt.SetXorKey(keyXor);
            return crypt;
        }

        private static void InitializeAes256(byte[] keyAes)
        {
            CryptAes256 ??= new qualelia.Utilities.Cryptography.Crypt();
            CryptAes256.SetKey(keyAes);
            // This marker is wrongly used for both algorithms: "Aes256" and "Rijndael", but we cannot change it anymore,
            // because otherwise we were not able to decode blobs, previously encoded with this marker.
            CryptAes256.SetMarker(markerAes);
            CryptAes256.UseMessageLength(true);
        }

        private static void InitializeRijndael(string strKeyRijndael, byte[] saltRijndael)
        {
            CryptRijndael ??= new qualelia.Utilities.Cryptography.Crypt();
            var keyRijndael = qualelia.Utilities.Cryptography.Password.GetAESKey(strKeyRijndael, saltRijndael, rijndaelIterations).Item1;
            CryptRijndael.SetKey(keyRijndael);

            CryptRijndaelDeprecated ??= new qualelia.Utilities.Cryptography.Crypt();
            // SHA1-based PBKDF2 gives the older key derivation and is kept only so values
            // encrypted with it can still be decrypted.
            var deriveBytes = new Rfc2898DeriveBytes(strKeyRijndael, saltRijndael, rijndaelIterations, HashAlgorithmName.SHA1);
            CryptRijndaelDeprecated.SetKey(deriveBytes.GetBytes(32));
        }

        /// <summary>
        /// Must run before any Encrypt or Decrypt call; until then the methods return empty strings
        /// or empty arrays instead of throwing.
        /// </summary>
        public static void InitializeKeys(Keys keys)
        {
            CryptXor = InitializeXor(keys.KeyXor, CryptXor);
            CryptXorCameraView = InitializeXor(keys.KeyXorCameraView, CryptXorCameraView);
            InitializeAes256(keys.KeyAes256);
            InitializeRijndael(keys.KeyRijndael, keys.SaltRijndael);
        }

        internal static string NoOp(string msg)
        {
            return msg;
        }

        private static string EncryptXor(qualelia.Utilities.Cryptography.Crypt crypt, string msg)
        {
            // Null or empty input passes through unchanged.
            if (string.IsNullOrEmpty(msg))
            {
                return msg;
            }
            if (crypt == null)
            {
                return string.Empty;
            }
            return crypt.Encrypt(msg, true) ?? string.Empty;
        }

        private static string DecryptXor(qualelia.Utilities.Cryptography.Crypt crypt, string msg)
        {
            if (string.IsNullOrWhiteSpace(msg))
            {
                return msg;
            }
            // Only "0x"-prefixed text is treated as ciphertext; anything else is returned as-is,
            // so plain legacy values still load.
            if (!msg.StartsWith("0x"))
            {
                return msg;
            }

            if (crypt == null)
            {
                return string.Empty;
            }

            return crypt.Decrypt(msg) ?? string.Empty;
        }

        internal static string EncryptAes256(string msg)
        {
            if (CryptAes256 == null)
            {
                return string.Empty;
            }
            return CryptAes256.Encrypt(msg) ?? string.Empty;
        }

        internal static string DecryptAes256(string msg)
        {
            if (CryptAes256 == null)
            {
                return string.Empty;
            }
            return CryptAes256.Decrypt(msg) ?? string.Empty;
        }

        public static string EncryptXor(string msg)
        {
            return EncryptXor(CryptXor, msg);
        }

        public static string DecryptXor(string msg)
        {
            return DecryptXor(CryptXor, msg);
        }

        internal static string EncryptXorCameraView(string msg)
        {
            return EncryptXor(CryptXorCameraView, msg);
        }

        internal static string DecryptXorCameraView(string msg)
        {
            return DecryptXor(CryptXorCameraView, msg);
        }

        private static byte[] EncryptRijndael(byte[] plain)
        {
            if (CryptRijndael == null)
            {
                return Array.Empty<byte>();
            }
            return CryptRijndael.Encrypt(plain) ?? Array.Empty<byte>();
        }

        /// <summary>
        /// Encrypts a string into a byte array, using the AES/Rijndael algorithm,
        /// and a key derived from a private key with a specific salt using PBKDF2 (245 iterations, 32 bytes output).
        /// </summary>
        /// <param name="msg">The string to encrypt</param>
        /// <returns>Array of encrypted value on success. Empty array on failure.</returns>
        public static byte[] EncryptRijndael(string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                return Array.Empty<byte>();
            }

            try
            {
                return EncryptRijndael(Encoding.UTF8.GetBytes(msg));
            }
            catch
            {
                return Array.Empty<byte>();
            }

        }

        private static byte[] DecryptRijndael(byte[] encrypted)
        {
            var bytesDec = CryptRijndael?.Decrypt(encrypted);
            // Falls back to the deprecated key only for non-empty input that the current key could
            // not decrypt.
            if (encrypted?.Length > 0)
            {
                if (bytesDec == null || bytesDec.Length == 0)
                {
                    bytesDec = CryptRijndaelDeprecated?.Decrypt(encrypted);
                }
            }

            return bytesDec ?? Array.Empty<byte>();
        }

        /// <summary>
        /// Decrypts a (Rijndael/Aes) encrypted byte array into a string.
        /// First tries with the new key derivation, then with the deprecated one.
        /// </summary>
        /// <param name="encrypted">The encrypted byte array</param>
        /// <returns>Decrypted string on success. Empty string on failure.</returns>
        public static string DecryptRijndaelToString(byte[] encrypted)
        {
            try
            {
                var decrypted = DecryptRijndael(encrypted);
                if (decrypted == null || decrypted.Length == 0)
                    return string.Empty;

                return Encoding.UTF8.GetString(decrypted);
            }
            catch
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Class to manage different cipher implementations
    /// </summary>
    public class Cipher
    {
        private static readonly Cipher NoOpCipher = new Cipher
        {
            Encryptor = Crypt.NoOp,
            Decryptor = Crypt.NoOp
        };

        private static readonly Cipher XorCipher = new Cipher
        {
            Encryptor = Crypt.EncryptXor,
            Decryptor = Crypt.DecryptXor
        };

        private static readonly Cipher XorCipherCameraView = new Cipher
        {
            Encryptor = Crypt.EncryptXorCameraView,
            Decryptor = Crypt.DecryptXorCameraView
        };

        private static readonly Cipher AesCipher = new Cipher
        {
            Encryptor = Crypt.EncryptAes256,
            Decryptor = Crypt.DecryptAes256
        };

        /// <summary>
        /// Encrypting applies XOR first and then AES; decrypting reverses this, so values must use
        /// the same cipher choice in both directions.
        /// </summary>
        private static readonly Cipher AesAndXorCipher = new Cipher
        {
            ChainedCipher = XorCipher,
            Encryptor = Crypt.EncryptAes256,
            Decryptor = Crypt.DecryptAes256
        };

        private static readonly Cipher AesAndXorCipherCameraView = new Cipher
        {
            ChainedCipher = XorCipherCameraView,
            Encryptor = Crypt.EncryptAes256,
            Decryptor = Crypt.DecryptAes256
        };

        private Cipher ChainedCipher { get; set; }

        private Func<string, string> Encryptor { get; set; }

        private Func<string, string> Decryptor { get; set; }

        public string Encrypt(string text)
        {
            if (ChainedCipher == null)
            {
                return Encryptor(text);
            }
            // Inner cipher runs first when encrypting and last when decrypting, so chained ciphers
            // are undone in reverse order.
            return Encryptor(ChainedCipher.Encrypt(text));
        }

        public string Decrypt(string text)
        {
            if (ChainedCipher == null)
            {
                return Decryptor(text);
            }
            return ChainedCipher.Decrypt(Decryptor(text));
        }

        public static Cipher GetXorAndAesCipher(bool useAes)
        {
            if (useAes)
            {
                return AesAndXorCipher;
            }
            return XorCipher;
        }

        public static Cipher GetXorAndAesCipherCameraView(bool useAes)
        {
            if (useAes)
            {
                return AesAndXorCipherCameraView;
            }
            return XorCipherCameraView;
        }

        public static Cipher GetAesOrNoOpCipher(bool useAes)
        {
            if (useAes)
            {
                return AesCipher;
            }
            return NoOpCipher;
        }
    }
}
