/*
 * Declares setters for the key, IVs, XOR key, block size, marker and backwards-compatibility
 * options, plus encrypt and decrypt operations for strings, bytes, time-stamped strings and
 * streams.
 */
using System;
using System.IO;

namespace qualelia.Utilities.Interfaces
{
    /// <summary>
    /// Fluent encryption facade; the setters return the same instance.
    /// </summary>
    public interface ICrypt
    {
        ICrypt Clear();
        ICrypt SetKey(byte[] key);
        ICrypt SetIV(byte[] iv);
        ICrypt SetPrevKey(byte[] prevKey);
        ICrypt SetPrevIV(byte[] prevIV);
        ICrypt SetXorKey(byte[] key);
        ICrypt SetBlockSize(int blockSize);
        /// <summary>
        /// Using and enabling backwards compatibility are two separate settings, each with its own
        /// setter.
        /// </summary>
        ICrypt UseBackwardsCompatible(bool useBackwardsCompatible);
        ICrypt EnableBackwardsCompatible(bool enableBackwardsCompatible);
        ICrypt UseMessageLength(bool useMessageLength);
        ICrypt SetMarker(int? marker);

        string Encrypt(string message);
        string Encrypt(string message, bool useBackwardsCompatible);
        byte[] Encrypt(byte[] message);
        string EncryptWithTime(string message);
        /// <summary>
        /// The stream operations report success as a bool instead of returning data.
        /// </summary>
        bool EncryptStream(Stream input, Stream output);
        string Decrypt(string message);
        byte[] Decrypt(byte[] message);
        string DecryptWithTime(string message, TimeSpan maxAllowedTimeDiff);
        bool DecryptStream(Stream input, Stream output);
    }
}
