/*
 * Wraps a CryptImplementation behind the ICrypt interface. Each configuration method forwards its
 * argument to the implementation and returns this same object, so calls can be chained. Each
 * encrypt or decrypt method calls a delegate that the constructor bound to the matching
 * implementation method. The other shared state is the static thread-local backwards-compatible
 * flag: the constructor and Clear reset it to false on the calling thread, and the single-argument
 * string Encrypt reads it at call time. Dispose clears the implementation once.
 */
using System;
using System.Runtime.CompilerServices;

namespace qualelia.Utilities.Cryptography
{
    public sealed class Crypt : Interfaces.ICrypt, IDisposable
    {
        /// <summary>
        /// Static and thread-local, so every Crypt used on the same thread shares one value, while
        /// each other thread keeps its own, starting at false. Constructing any Crypt on a thread
        /// resets it for all of them.
        /// </summary>
        public static System.Threading.ThreadLocal<bool> UseBackwardsCompatible = new();
        private CryptImplementation cryptImplementation;
        private bool disposedValue;

        private Func<string, bool, string>? encryptor;
        private Func<string, string>? decryptor;

        private Func<string, string>? encryptorWithTime;
        private Func<string, TimeSpan, string>? decryptorWithTime;

        private Func<System.IO.Stream, System.IO.Stream, bool>? encryptorStream;
        private Func<System.IO.Stream, System.IO.Stream, bool>? decryptorStream;

        private Func<byte[], byte[]>? encryptorBytes;
        private Func<byte[], byte[]>? decryptorBytes;

        public Crypt()
        {
            // Resets only the calling thread's flag, so a value set earlier on this thread through
            // another instance is lost here.
            UseBackwardsCompatible.Value = false;
            cryptImplementation = new CryptImplementation();
            encryptor = cryptImplementation.Encryptor;
            decryptor = cryptImplementation.Decryptor;

            encryptorWithTime = cryptImplementation.EncryptorWithTime;
            decryptorWithTime = cryptImplementation.DecryptorWithTime;

            encryptorStream = cryptImplementation.EncryptStream;
            decryptorStream = cryptImplementation.DecryptStream;

            encryptorBytes = cryptImplementation.Encrypt;
            decryptorBytes = cryptImplementation.Decrypt;

        }

        public Interfaces.ICrypt Clear()
        {
            // Clear also drops the thread-local flag, so string encryption on this thread runs
            // without backwards compatibility until the flag is set again.
            UseBackwardsCompatible.Value = false;
            cryptImplementation.Clear();
            return this;
        }

        /// <summary>
        /// Setters hand their value to the implementation and return this, so configuration can be
        /// written as one chain, for example new Crypt().SetKey(key).SetIV(iv).
        /// </summary>
        public Interfaces.ICrypt SetKey(byte[] key)
        {
            cryptImplementation.SetKey(key);
            return this;
        }

        public Interfaces.ICrypt SetIV(byte[] iv)
        {
            cryptImplementation.SetIV(iv);
            return this;
        }

        public Interfaces.ICrypt SetPrevKey(byte[] prevKey)
        {
            cryptImplementation.SetPrevKey(prevKey);
            return this;
        }

        public Interfaces.ICrypt SetPrevIV(byte[] prevIV)
        {
            cryptImplementation.SetPrevIV(prevIV);
            return this;
        }

        public Interfaces.ICrypt SetXorKey(byte[] key)
        {
            cryptImplementation.SetXorKey(key);
            return this;
        }

        public Interfaces.ICrypt SetBlockSize(int blockSize)
        {
            cryptImplementation.SetBlockSize(blockSize);
            return this;
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an ICrypt reference. It writes
        /// the thread-local flag rather than instance state, so it affects every Crypt that later
        /// encrypts a string on this thread.
        /// </summary>
        Interfaces.ICrypt Interfaces.ICrypt.UseBackwardsCompatible(bool useBackwardsCompatible)
        {
            UseBackwardsCompatible.Value = useBackwardsCompatible;
            return this;
        }

        [Obsolete("Use only if really needed! The use of this function makes the crypt less secure, because the prevKey and prevIv is easily derived if you know the key or IV used for your message using xor.")]
        public Interfaces.ICrypt EnableBackwardsCompatible(bool enableBackwardsCompatible)
        {
            // Goes to the implementation and is separate from the thread-local flag that Encrypt
            // consults.
            cryptImplementation.SetEnableBackwardsCompatible(enableBackwardsCompatible);
            return this;
        }

        public Interfaces.ICrypt UseMessageLength(bool useMessageLength)
        {
            cryptImplementation.SetUseMessageLength(useMessageLength);
            return this;
        }

        public Interfaces.ICrypt SetMarker(int? marker)
        {
            cryptImplementation.SetMarker(marker);
            return this;
        }

        public string Encrypt(string message)
        {
            // Reads the calling thread's flag at this moment, so one instance can encrypt
            // differently on two threads.
            return encryptor != null ? encryptor(message, UseBackwardsCompatible.Value) : string.Empty;
        }

        public string Encrypt(string message, bool UseBackwardsCompatible)
        {
            // The parameter shadows the static field, so the caller's value is used and the
            // thread-local flag is ignored.
            return encryptor != null ? encryptor(message, UseBackwardsCompatible) : string.Empty;
        }

        public byte[] Encrypt(byte[] message)
        {
            return encryptorBytes != null ? encryptorBytes(message) : [];
        }

        public string EncryptWithTime(string message)
        {
            return encryptorWithTime != null ? encryptorWithTime(message) : string.Empty;
        }

        public bool EncryptStream(System.IO.Stream input, System.IO.Stream output)
        {
            // Comparing with true turns both a missing delegate and a false result into false.
            return encryptorStream?.Invoke(input, output) == true;
        }

        public string Decrypt(string message)
        {
            return decryptor != null ? decryptor(message) : string.Empty;
        }

        public byte[] Decrypt(byte[] message)
        {
            return decryptorBytes != null ? decryptorBytes(message) : [];
        }

        public string DecryptWithTime(string message, TimeSpan maxAllowedTimeDiff)
        {
            return decryptorWithTime != null ? decryptorWithTime(message, maxAllowedTimeDiff) : string.Empty;
        }

        public bool DecryptStream(System.IO.Stream input, System.IO.Stream output)
        {
            return decryptorStream?.Invoke(input, output) == true;
        }




        #region IDisposable
        private void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls clear the implementation only once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // dispose managed state (managed objects)
                    cryptImplementation?.Clear();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable

    }
}
