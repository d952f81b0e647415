/*
 * Encrypts and decrypts strings, byte arrays and streams with settings stored in fields, which the
 * Set methods fill beforehand. Encryptor and Decryptor convert text to UTF-8 and back and encode
 * results as Base64, or as "0x" hex in the XOR mode. The stream methods buffer the whole input and
 * pass it to the byte-array Encrypt or Decrypt. Decrypt tries the current key first, then the
 * previous key and IV when backwards compatibility is on. The time variants put a UTC tick count
 * in front of the text and reject messages outside a time window.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace qualelia.Utilities.Cryptography
{
    /// <summary>
    /// The engine behind Crypt, on the framework's Rijndael. Byte layout of Encrypt: [marker, 4 bytes
    /// little-endian, when set] [IV, BlockSize/8 random bytes, when no IV is set] then Rijndael
    /// CBC/PKCS7 over [plain length, 4 bytes, with UseMessageLength] + plain. Every failure gives an
    /// empty result; nothing throws. Each call makes its own cipher, so one instance can be shared.
    /// </summary>
    internal sealed class CryptImplementation
    {
        private byte[]? key, iv, prevKey, prevIV, xorKey;
        /// <summary>
        /// Block size in bits; the IV length is blockSize / 8, so the default 128 gives a 16-byte
        /// IV.
        /// </summary>
        private int blockSize = 128;
        private bool enableBackwardsCompatible;
        private bool useMessageLength;
        private int? marker;

        public void SetKey(byte[] key) => this.key = Copy(key);
        public void SetIV(byte[] iv) => this.iv = Copy(iv);
        public void SetPrevKey(byte[] prevKey) => this.prevKey = Copy(prevKey);
        public void SetPrevIV(byte[] prevIV) => this.prevIV = Copy(prevIV);
        public void SetXorKey(byte[] xorKey) => this.xorKey = Copy(xorKey);
        public void SetBlockSize(int bits) => blockSize = bits;
        public void SetEnableBackwardsCompatible(bool enable) => enableBackwardsCompatible = enable;
        public void SetUseMessageLength(bool use) => useMessageLength = use;
        public void SetMarker(int? marker) => this.marker = marker;

        public void Clear()
        {
            // Zeroes the stored copies before dropping them; the caller's own arrays are separate
            // and stay unchanged.
            foreach (var array in new[] { key, iv, prevKey, prevIV, xorKey })
                if (array != null)
                    Array.Clear(array, 0, array.Length);
            // The fields go back to their defaults, so a key must be set again before Encrypt or
            // Decrypt returns anything.
            key = iv = prevKey = prevIV = xorKey = null;
            blockSize = 128;
            enableBackwardsCompatible = false;
            useMessageLength = false;
            marker = null;
        }

        public string Encryptor(string message, bool useBackwardsCompatible)
        {
            try
            {
                // A null message throws here and ends in the catch as an empty string.
                byte[] plain = Encoding.UTF8.GetBytes(message);
                // The XOR form needs both the caller's request and UsesXor. BitConverter writes
                // uppercase hex pairs with dashes, which are stripped: bytes 41 42 become
                // "0x4142".
                if (useBackwardsCompatible && UsesXor)
                    return "0x" + BitConverter.ToString(Xor(plain)).Replace("-", "");
                byte[] cipher = Encrypt(plain);
                return cipher.Length == 0 ? string.Empty : Convert.ToBase64String(cipher);
            }
            catch { return string.Empty; }
        }

        public string Decryptor(string message)
        {
            try
            {
                // Only a "0x" prefix with XOR enabled is read as hex; any other text is decoded as
                // Base64.
                if (message.StartsWith("0x") && UsesXor)
                {
                    string hex = message.Substring(2);
                    // An odd digit count cannot make whole bytes; a non-hex digit throws in
                    // byte.Parse and also ends empty.
                    if (hex.Length % 2 != 0)
                        return string.Empty;
                    byte[] bytes = new byte[hex.Length / 2];
                    for (int i = 0; i < bytes.Length; i++)
                        bytes[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    return Encoding.UTF8.GetString(Xor(bytes));
                }
                return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(message)));
            }
            catch { return string.Empty; }
        }

        public string EncryptorWithTime(string message)
        {
            if (message == null)
                return string.Empty;
            // Puts the current UTC tick count and "|" in front of the text, and passes false so
            // the Rijndael path is always used.
            return Encryptor(DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture) + "|" + message, false);
        }

        public string DecryptorWithTime(string message, TimeSpan maxAllowedTimeDiff)
        {
            try
            {
                string text = Decryptor(message);
                int separator = text.IndexOf('|');
                // The split is at the first "|", so the message itself may contain "|". A missing
                // or leading separator fails, and so does a sign or whitespace in the number.
                if (separator <= 0 || !long.TryParse(text.Substring(0, separator), NumberStyles.None, CultureInfo.InvariantCulture, out long ticks))
                    return string.Empty;
                TimeSpan diff = DateTime.UtcNow - new DateTime(ticks, DateTimeKind.Utc);
                // Duration makes the window two-sided: a stamp up to maxAllowedTimeDiff in the
                // future passes, just like one that old.
                return diff.Duration() <= maxAllowedTimeDiff ? text.Substring(separator + 1) : string.Empty;
            }
            catch { return string.Empty; }
        }

        public bool EncryptStream(Stream input, Stream output) => Transform(input, output, Encrypt);

        public bool DecryptStream(Stream input, Stream output) => Transform(input, output, Decrypt);

        public byte[] Encrypt(byte[] message)
        {
            try
            {
                if (message == null || !IsValidKey(key))
                    return [];
                // With a fixed IV, that IV serves every message and is not written out. Otherwise
                // each call makes a fresh random IV and stores it in the output so Decrypt can
                // read it back.
                byte[] messageIV = iv ?? new byte[blockSize / 8];
                if (iv == null)
                    using (var rng = RandomNumberGenerator.Create())
                        rng.GetBytes(messageIV);
                using (var rijndael = CreateCipher(key!, messageIV))
                using (var encryptor = rijndael.CreateEncryptor())
                using (var output = new MemoryStream())
                {
                    if (marker.HasValue)
                        output.Write(LittleEndian(marker.Value), 0, 4);
                    if (iv == null)
                        output.Write(messageIV, 0, messageIV.Length);
                    // With UseMessageLength, "abc" becomes 03 00 00 00 61 62 63, seven bytes,
                    // which PKCS7 pads to one 16-byte block. With a random IV and no marker, the
                    // output is 16 + 16 = 32 bytes.
                    byte[] plain = useMessageLength ? Concat(LittleEndian(message.Length), message) : message;
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    output.Write(cipher, 0, cipher.Length);
                    return output.ToArray();
                }
            }
            catch { return []; }
        }

        public byte[] Decrypt(byte[] message)
        {
            // If the current key is missing or invalid, the result is empty and the previous key
            // is never tried.
            if (message == null || !IsValidKey(key))
                return [];
            byte[]? plain = Decrypt(message, key!, iv);
            // The previous key is tried only after the current one failed.
            if (plain == null && enableBackwardsCompatible && IsValidKey(prevKey))
                plain = Decrypt(message, prevKey!, prevIV);
            return plain ?? [];
        }

        private byte[]? Decrypt(byte[] message, byte[] useKey, byte[]? useIV)
        {
            // Any exception, such as a padding error from a wrong key or IV, gives null, which
            // lets the caller fall back to the previous key.
            try
            {
                int offset = 0;
                if (marker.HasValue)
                {
                    if (message.Length < 4 || BitConverter.ToInt32(message, 0) != marker.Value)
                        return null;
                    offset = 4;
                }
                if (useIV == null)
                {
                    // With no IV given, the blockSize / 8 bytes after the marker are the IV. A
                    // message too short to hold them fails.
                    useIV = new byte[blockSize / 8];
                    if (message.Length < offset + useIV.Length)
                        return null;
                    Array.Copy(message, offset, useIV, 0, useIV.Length);
                    offset += useIV.Length;
                }
                byte[] plain;
                using (var rijndael = CreateCipher(useKey, useIV))
                using (var decryptor = rijndael.CreateDecryptor())
                    plain = decryptor.TransformFinalBlock(message, offset, message.Length - offset);
                if (!useMessageLength)
                    return plain;
                // The prefix must equal the number of bytes after it: for 03 00 00 00 61 62 63, 3
                // == 7 - 4, so it passes.
                if (plain.Length < 4 || BitConverter.ToInt32(plain, 0) != plain.Length - 4)
                    return null;
                byte[] result = new byte[plain.Length - 4];
                Array.Copy(plain, 4, result, 0, result.Length);
                return result;
            }
            catch { return null; }
        }

        private RijndaelManaged CreateCipher(byte[] useKey, byte[] useIV)
        {
            // BlockSize first: setting it resets the IV.
            return new RijndaelManaged { BlockSize = blockSize, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7, Key = useKey, IV = useIV };
        }

        /// <summary>
        /// Reads the whole input into memory first. An empty result, whether from a failure or from
        /// a decrypted empty plaintext, writes nothing and returns false.
        /// </summary>
        private static bool Transform(Stream input, Stream output, Func<byte[], byte[]> transform)
        {
            try
            {
                using (var buffer = new MemoryStream())
                {
                    input.CopyTo(buffer);
                    byte[] result = transform(buffer.ToArray());
                    if (result.Length == 0)
                        return false;
                    output.Write(result, 0, result.Length);
                    return true;
                }
            }
            catch { return false; }
        }

        private bool UsesXor => enableBackwardsCompatible && xorKey != null && xorKey.Length > 0;

        private byte[] Xor(byte[] data)
        {
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
                result[i] = (byte)(data[i] ^ xorKey![i % xorKey.Length]);
            return result;
        }

        private static bool IsValidKey(byte[]? k) => k != null && (k.Length == 16 || k.Length == 24 || k.Length == 32);

        /// <summary>
        /// Clone makes a new array, so later changes to the caller's array do not reach the stored
        /// value.
        /// </summary>
        private static byte[]? Copy(byte[]? source) => (byte[]?)source?.Clone();

        /// <summary>
        /// Least significant byte first: 1 becomes 01 00 00 00.
        /// </summary>
        private static byte[] LittleEndian(int value) => [(byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24)];

        private static byte[] Concat(byte[] first, byte[] second)
        {
            byte[] result = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, result, 0, first.Length);
            Buffer.BlockCopy(second, 0, result, first.Length, second.Length);
            return result;
        }
    }
}
