/*
 * Defines the SNMP scalar objects, each holding one untyped .NET value and converting it to
 * SharpSnmpLib data when queried. The base class raises a Requested event so a subscriber can
 * supply the current value, then keeps the returned value only if it passes the subclass's type
 * check, storing null otherwise. Reading Data therefore refreshes first and returns Null when the
 * value is missing or of the wrong type. Each subclass supplies three pieces: the type check, the
 * encoding into an ISnmpData, and the MIB syntax name.
 */
using Lextm.SharpSnmpLib;
using Samples.Pipeline;
using System;
using System.Globalization;

namespace renviMex
{
    internal abstract class QualeliaSnmpObjectBase : ScalarObject
    {
        /// <summary>
        /// Raw value shared by all subclasses; every read in this file passes it through CheckType
        /// before the unchecked casts in GetSnmpTypedOutput.
        /// </summary>
        protected object UntypedValue;

        /// <summary>
        /// Only reached after UntypedValue is known to be non-null and of the right type, so
        /// overrides cast without checking.
        /// </summary>
        protected abstract ISnmpData GetSnmpTypedOutput();
        public abstract bool CheckType(object value);
        public abstract string GetMibSyntaxString();
        
        /// <summary>
        /// OID of this object.
        /// </summary>
        public QualeliaSnmpOid Oid { get; }

        /// <summary>
        /// The suffix of the OID that is specific to this object.
        /// </summary>
        public QualeliaSnmpOid OidSuffix { get; }

        /// <summary>
        /// SNMP library object this object belongs to.
        /// </summary>
        internal QualeliaSnmp QualeliaSnmp { get; }

        /// <summary>
        /// Type of the value of this object.
        /// </summary>
        public QualeliaSnmpValueType ValueType { get; }

        /// <summary>
        /// Object may have extra tagging information.
        /// </summary>
        public new object Tag { get; set; }

        /// <summary>
        /// Object is part of a table.
        /// </summary>
        public bool IsPartOfTable { get; }

        /// <summary>
        /// Table cells give the base ScalarObject their own OID; other objects give it oid+0, while
        /// Oid keeps the value passed in. A null qualeliaSnmp fails in the OidSuffix lookup below.
        /// </summary>
        protected QualeliaSnmpObjectBase(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable, QualeliaSnmpValueType valueType)
            : base(isPartOfTable ? oid.LextmOid : (oid+0).LextmOid)
        {
            QualeliaSnmp = qualeliaSnmp;
            Oid = oid;
            IsPartOfTable = isPartOfTable;
            ValueType = valueType;
            OidSuffix = qualeliaSnmp.GetOidSuffixForFullOid(Oid);
        }

        /// <summary>
        /// Query this object and get its SNMP value.
        /// </summary>
        public override ISnmpData Data
        {
            get
            {
                // The refresh runs before the value is read, so an SNMP reply reflects whatever a
                // subscriber returns now; with no subscriber the last stored value is used.
                TriggerTypedEvent();
                // A missing or wrong-typed value is answered with SNMP Null instead of throwing,
                // so the casts in the subclasses never see a bad type.
                if (UntypedValue == null || !CheckType(UntypedValue))
                    return new Null();
                return GetSnmpTypedOutput();
            }
            // SNMP writes through Data are rejected; values enter only through CheckableValue,
            // CheckTypeAndSetValueSilently or the Requested callback.
            set => throw new NotSupportedException("Use Value property instead");
        }

        /// <summary>
        /// Occurs when the value of the object should be updated.
        /// </summary>
        public event EventHandler<QualeliaSnmpObjectValueRequestedEventArgs> Requested;

        /// <summary>
        /// Check whether this object has any event subscription from the Requested event.
        /// </summary>
        public bool HasEventSubscriptions() => Requested != null;

        /// <summary>
        /// Trigger update of the current value.
        /// </summary>
        public void UpdateValue()
        {
            // Same refresh as a query, but produces no SNMP data.
            TriggerTypedEvent();
        }

        protected virtual void TriggerTypedEvent()
        {
            // Copying the delegate first keeps a concurrent unsubscribe from nulling it between
            // the check and the call.
            var handler = Requested;
            if (handler == null)
                return;

            // The handler starts from the current checked value, so leaving args.Value untouched
            // keeps the old value.
            QualeliaSnmpObjectValueRequestedEventArgs args = new QualeliaSnmpObjectValueRequestedEventArgs(QualeliaSnmp, Oid, ValueType, Tag)
            {
                Value = CheckableValue
            };
            // The sender is null, so handlers identify the object through the args (Oid,
            // ValueType, Tag). If a handler assigns a wrong-typed value, the stored value becomes
            // null and Data returns Null.
            handler(null, args);

            // apply new value (this is a callback AND a readback)
            CheckTypeAndSetValueSilently(args.Value);
        }

        /// <summary>
        /// Access this object's value that is reported in the MIB.
        /// </summary>
        public virtual object CheckableValue
        {
            // A value that fails CheckType reads as null; null itself also reads as null, since
            // every shown CheckType uses an "is" test that is false for null.
            get => CheckType(UntypedValue) ? UntypedValue : null;
            set
            {
                // Null is accepted and clears the value; a wrong type throws. Example: assigning
                // int 5 to a Uint32 object throws, because 5 is an int, not a uint.
                if (!CheckTypeOrNull(value))
                    throw new FormatException($"Value '{value}' does not match a type '{ValueType}'");
                UntypedValue = value;
            }
        }

        public void CheckTypeAndSetValueSilently(object value)
        {
            // Non-throwing form of the setter: a wrong-typed value is stored as null instead of
            // raising an exception.
            UntypedValue = CheckTypeOrNull(value) ? value : null;
        }

        /// <summary>
        /// Null counts as valid, so null can always be stored.
        /// </summary>
        protected bool CheckTypeOrNull(object value) => value == null || CheckType(value);

        public override string ToString()
        {
            return $"{Oid}: ({ValueType}){UntypedValue}";
        }
    }

    internal class QualeliaSnmpBoolObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpBoolObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.Bool)
        {
        }

        /// <summary>
        /// TruthValue encoding: true becomes 1 and false becomes 2; there is no zero.
        /// </summary>
        protected override ISnmpData GetSnmpTypedOutput() => new Integer32((bool)UntypedValue ? 1 : 2);

        public override bool CheckType(object value) => value is bool;

        public override string GetMibSyntaxString() => "TruthValue";
    }

    internal class QualeliaSnmpInt32Object : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpInt32Object(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.Int32)
        {
        }

        protected override ISnmpData GetSnmpTypedOutput() => new Integer32((int)UntypedValue);

        public override bool CheckType(object value) => value is int;

        public override string GetMibSyntaxString() => "Integer32";
    }

    internal class QualeliaSnmpUint32Object : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpUint32Object(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.Uint32)
        {
        }

        /// <summary>
        /// Unsigned values go out as Gauge32, keeping the full uint range.
        /// </summary>
        protected override ISnmpData GetSnmpTypedOutput() => new Gauge32((uint)UntypedValue);

        public override bool CheckType(object value) => value is uint;

        public override string GetMibSyntaxString() => "Gauge32";
    }

    internal class QualeliaSnmpFloatTcObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpFloatTcObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.FloatTc)
        {
        }

        protected override ISnmpData GetSnmpTypedOutput()
        {
            // IEEE 754 bytes are reversed on little-endian hosts so the octets are always
            // big-endian, e.g. 1.0f gives 3F 80 00 00.
            var bytes = BitConverter.GetBytes((float)UntypedValue);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return new OctetString(bytes);
        }

        public override bool CheckType(object value) => value is float;

        public override string GetMibSyntaxString() => "Float32TC";
    }

    internal class QualeliaSnmpFloatStrObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpFloatStrObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.FloatStr)
        {
        }

        protected override ISnmpData GetSnmpTypedOutput()
        {
            // The "f" format under the invariant culture gives two decimals and a '.' separator,
            // e.g. 3.14159f becomes "3.14".
            var str = ((float)UntypedValue).ToString("f", CultureInfo.InvariantCulture);
            return new OctetString(str);
        }

        public override bool CheckType(object value) => value is float;

        public override string GetMibSyntaxString() => "OCTET STRING";
    }

    internal class QualeliaSnmpDoubleTcObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpDoubleTcObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.DoubleTc)
        {
        }

        protected override ISnmpData GetSnmpTypedOutput()
        {
            // Same big-endian rule as the float case, with 8 bytes instead of 4.
            var bytes = BitConverter.GetBytes((double)UntypedValue);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return new OctetString(bytes);
        }

        public override bool CheckType(object value) => value is double;

        public override string GetMibSyntaxString() => "Float64TC";
    }

    internal class QualeliaSnmpDoubleStrObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpDoubleStrObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.DoubleStr)
        {
        }

        protected override ISnmpData GetSnmpTypedOutput()
        {
            // Rounds to two decimals like the float string object, e.g. 2.5 becomes "2.50".
            var str = ((double)UntypedValue).ToString("f", CultureInfo.InvariantCulture);
            return new OctetString(str);
        }

        public override bool CheckType(object value) => value is double;

        public override string GetMibSyntaxString() => "OCTET STRING";
    }

    internal class QualeliaSnmpStringObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpStringObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.String)
        {
        }

        protected override ISnmpData GetSnmpTypedOutput()
        {
            var output = (string)UntypedValue;
            return new OctetString(output);
        }

        public override bool CheckType(object value) => value is string;

        public override string GetMibSyntaxString() => "OCTET STRING";
    }

    internal class QualeliaSnmpTimeTicksObject : QualeliaSnmpObjectBase
    {
        /// <summary>
        /// ValueType is reported as Uint32, the same as the Gauge32 object; only the class and its
        /// MIB syntax tell the two apart.
        /// </summary>
        public QualeliaSnmpTimeTicksObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.Uint32)
        {
        }

        /// <summary>
        /// SNMP TimeTicks count hundredths of a second, so the caller's uint must already be in
        /// that unit.
        /// </summary>
        protected override ISnmpData GetSnmpTypedOutput() => new TimeTicks((uint)UntypedValue);

        public override bool CheckType(object value) => value is uint;

        public override string GetMibSyntaxString() => "TimeTicks";
    }

    internal class QualeliaSnmpDateTimeTcObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpDateTimeTcObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.DateTimeTc)
        {
        }

        protected override ISnmpData GetSnmpTypedOutput()
        {
            var dt = (DateTime)UntypedValue;

            // The year fills two big-endian bytes, taken from the low 16 bits through the short
            // cast.
            var yearBytes = BitConverter.GetBytes((short)dt.Year);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(yearBytes);
            // Builds the 8-byte DateAndTime form: year, month, day, hour, minute, second,
            // deci-second. No UTC offset is written, so DateTime.Kind is not carried.
            var dataTimeBytes = new byte[8];
            Array.Copy(yearBytes, dataTimeBytes, 2);
            dataTimeBytes[2] = (byte)dt.Month;
            dataTimeBytes[3] = (byte)dt.Day;
            dataTimeBytes[4] = (byte)dt.Hour;
            dataTimeBytes[5] = (byte)dt.Minute;
            dataTimeBytes[6] = (byte)dt.Second;
            // Integer division truncates milliseconds to tenths, e.g. 999 ms gives 9.
            dataTimeBytes[7] = (byte)(dt.Millisecond/100);

            return new OctetString(dataTimeBytes);
        }

        public override bool CheckType(object value) => value is DateTime;

        public override string GetMibSyntaxString() => "DateAndTime";
    }

    internal class QualeliaSnmpDateTimeStrObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpDateTimeStrObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.DateTimeStr)
        {
        }

        protected override ISnmpData GetSnmpTypedOutput()
        {
            var dt = (DateTime)UntypedValue;
            // No culture is passed, so the ':' placeholders take the current culture's time
            // separator; the '-' and '.' characters are literal.
            var str = dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
            return new OctetString(str);
        }

        public override bool CheckType(object value) => value is DateTime;

        public override string GetMibSyntaxString() => "OCTET STRING";
    }

    internal class QualeliaSnmpDateStrObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpDateStrObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.DateStr)
        {
        }

        protected override ISnmpData GetSnmpTypedOutput()
        {
            var dt = (DateTime)UntypedValue;
            // Only the date part is sent; the time of day is dropped.
            var str = dt.ToString("yyyy-MM-dd");
            return new OctetString(str);
        }

        public override bool CheckType(object value) => value is DateTime;

        public override string GetMibSyntaxString() => "OCTET STRING";
    }

    internal class QualeliaSnmpOidObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpOidObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable)
            : base(qualeliaSnmp, oid, isPartOfTable, QualeliaSnmpValueType.Oid)
        {
        }

        protected override ISnmpData GetSnmpTypedOutput()
        {
            var oid = (QualeliaSnmpOid) UntypedValue;
            // The value is an OID object, sent in numerical form as an SNMP OBJECT IDENTIFIER.
            return new ObjectIdentifier(oid.ToNumerical());
        }

        public override bool CheckType(object value) => value is QualeliaSnmpOid;

        public override string GetMibSyntaxString() => "OBJECT IDENTIFIER";
    }

    internal class QualeliaSnmpEnumObject : QualeliaSnmpObjectBase
    {
        public QualeliaSnmpEnumObject(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, bool isPartOfTable, QualeliaSnmpValueType valueType)
            : base(qualeliaSnmp, oid, isPartOfTable, valueType)
        {
        }

        /// <summary>
        /// Enum values are stored and sent as plain ints; the ValueType passed to the constructor
        /// names the registered enum.
        /// </summary>
        protected override ISnmpData GetSnmpTypedOutput() => new Integer32((int)UntypedValue);

        public override bool CheckType(object value) => value is int;

        public override string GetMibSyntaxString()
        {
            // The syntax name is looked up at call time, so an enum type that is not registered
            // throws ArgumentException here, not at construction.
            var entry = QualeliaSnmp.GetEnumDataTypeEntry(ValueType);
            if (entry == null)
                throw new ArgumentException("Enum type is not registered", "ValueType");
            return entry.Fullname;
        }
    }
}
