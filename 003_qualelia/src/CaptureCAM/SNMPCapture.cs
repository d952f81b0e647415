/*
 * Provides a fixed set of SNMP object identifiers that the static constructor builds once, before
 * first use. The first three form a chain: CaptureOid is made from BaseOid and 6, and
 * CaptureSpecificOid from CaptureOid and 1. The other four are built from the bare numbers 1 to 4
 * without a parent.
 */
using renviMex;

namespace qualelia.CaptureCAM
{
    public static class SnmpCapture
    {
        public static QualeliaSnmpOid BaseOid;
        public static QualeliaSnmpOid CaptureOid;
        public static QualeliaSnmpOid CaptureSpecificOid;

        public static QualeliaSnmpOid StatusOid;
        public static QualeliaSnmpOid LicenseOid;
        public static QualeliaSnmpOid CamerasTableOid;
        public static QualeliaSnmpOid ConnectionsOid;

        static SnmpCapture()
        {
            BaseOid = new QualeliaSnmpOid("1.3.6.1.4.1.45120");
            CaptureOid = new QualeliaSnmpOid(BaseOid, 6u);
            CaptureSpecificOid = new QualeliaSnmpOid(CaptureOid, 1u);

            StatusOid = new QualeliaSnmpOid(1u);
            LicenseOid = new QualeliaSnmpOid(2u);
            CamerasTableOid = new QualeliaSnmpOid(3u);
            ConnectionsOid = new QualeliaSnmpOid(4u);
        }
    }
}
