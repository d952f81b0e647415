namespace renviMex
{
    /// <summary>
    /// Value type of an SNMP object; registered enum data types use values from 1000 upward.
    /// </summary>
    public enum QualeliaSnmpValueType
    {
        Unknown = 0,
        Bool = 1,
        Int32 = 2,
        Uint32 = 3,
        FloatTc = 4,
        FloatStr = 5,
        DoubleTc = 6,
        DoubleStr = 7,
        String = 8,
        DateTimeTc = 9,
        DateTimeStr = 10,
        DateStr = 11,
        Oid = 12
    }
}
