using System;

namespace renviMex
{
    /// <summary>
    /// Raised when an object's value is read; Value holds the current value and is read back after the handler.
    /// </summary>
    public class QualeliaSnmpObjectValueRequestedEventArgs : EventArgs
    {
        public QualeliaSnmpObjectValueRequestedEventArgs(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, QualeliaSnmpValueType valueType, object tag)
        {
            QualeliaSnmp = qualeliaSnmp;
            Oid = oid;
            ValueType = valueType;
            Tag = tag;
        }

        public QualeliaSnmp QualeliaSnmp { get; }
        public QualeliaSnmpOid Oid { get; }
        public QualeliaSnmpValueType ValueType { get; }
        public object Tag { get; }
        public object Value { get; set; }
    }
}
