using System;
using System.Security.Cryptography;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM.Cryptography
{
    /// <summary>Hands Crypt keys made fresh with a random generator, once per process.</summary>
    internal static class CryptInitializer
    {
        private static bool initialized;

        public static void Initialize()
        {
            if (initialized)
                return;
            initialized = true;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                Func<int, byte[]> bytes = n => { byte[] b = new byte[n]; rng.GetBytes(b); return b; };
                Crypt.InitializeKeys(new Crypt.Keys
                {
                    KeyAes256 = bytes(32),
                    KeyXor = bytes(32),
                    KeyXorCameraView = bytes(32),
                    SaltRijndael = bytes(16),
                    KeyRijndael = Convert.ToBase64String(bytes(32))
                });
            }
        }
    }
}
