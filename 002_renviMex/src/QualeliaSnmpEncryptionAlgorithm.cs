/*
 * Names the SNMP encryption algorithm choices; None is the zero default.
 */
namespace renviMex
{
    public enum QualeliaSnmpEncryptionAlgorithm
    {
        None = 0,
        Des = 1,
        Aes128 = 2,
        Aes192 = 3,
        Aes256 = 4
    }
}
