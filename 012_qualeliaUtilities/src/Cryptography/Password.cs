using System.Security.Cryptography;

namespace qualelia.Utilities.Cryptography
{
    /// <summary>
    /// Derives an AES-256 key and a 128-bit IV from a password with PBKDF2 (HMAC-SHA256).
    /// </summary>
    public static class Password
    {
        public static (byte[] Key, byte[] IV) GetAESKey(string password, byte[] salt, int iterations)
        {
            using (var derive = new Rfc2898DeriveBytes(password, salt, iterations, HashAlgorithmName.SHA256))
                return (derive.GetBytes(32), derive.GetBytes(16));
        }
    }
}
