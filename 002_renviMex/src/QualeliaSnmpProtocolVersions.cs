/*
 * Flag set of SNMP protocol versions; V1 | V3 combines to 5.
 */
using System;

namespace renviMex
{
    [Flags]
    public enum QualeliaSnmpProtocolVersions
    {
        None = 0,
        V1 = 1,
        V2c = 2,
        V3 = 4
    }
}
