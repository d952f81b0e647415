/*
 * Builds one Crypt in the static constructor and returns that same object from every Instance
 * call.
 */
using qualelia.Utilities.Cryptography;

namespace qualelia.Utilities
{
    public static class StaticCrypt
    {
        private static readonly Crypt instance;

        static StaticCrypt()
        {
            instance = new Crypt();
        }

        public static Crypt Instance() { return instance; }
    }
}
