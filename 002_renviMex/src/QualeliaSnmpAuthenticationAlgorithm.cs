/*
 * Names the SNMP authentication algorithm choices, numbered from zero to four.
 */
namespace renviMex
{
    public enum QualeliaSnmpAuthenticationAlgorithm
    {
        Md5 = 0,
        Sha = 1,
        Sha256 = 2,
        Sha384 = 3,
        Sha512 = 4
    }
}
