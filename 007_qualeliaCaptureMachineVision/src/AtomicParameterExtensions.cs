namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// Stores a single setting (the debug password) XOR-encrypted as "0x…" text with the keys the
    /// host handed to Crypt.InitializeKeys; text without the "0x" prefix decrypts to itself.
    /// </summary>
    internal static class AtomicParameterExtensions
    {
        internal static string EncryptAtomicParameter(this string text) => Crypt.EncryptXor(text);

        internal static string DecryptAtomicParameter(this string text) => Crypt.DecryptXor(text);
    }
}
