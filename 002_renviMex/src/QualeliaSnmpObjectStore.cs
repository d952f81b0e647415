using Lextm.SharpSnmpLib;
using Samples.Pipeline;
using System.Collections.Generic;

namespace renviMex
{
    /// <summary>
    /// Object about OID and value of OID.
    /// </summary>
    [System.Serializable]
    public class QualeliaSnmpObjectInfo
    {
        public QualeliaSnmpObjectInfo(QualeliaSnmpOid oid)
        {
            Oid = oid;
        }

        internal QualeliaSnmpObjectInfo(QualeliaSnmpObjectBase obj)
        {
            Oid = obj.Oid;
            // Null when the object holds no value of the right type; this does not raise
            // Requested, so the value may be out of date.
            Value = obj.CheckableValue;
            ValueType = obj.ValueType;

            QualeliaSnmpOidMetadata md = obj.QualeliaSnmp.GetOidMetadata(Oid);
            // Null-conditional, so an OID with no metadata yields null name and description.
            MibName = md?.MibName;
            MibDescription = md?.MibDescription;
            MibDataType = obj.GetMibSyntaxString();
        }

        /// <summary>
        /// Object identifier.
        /// </summary>
        public QualeliaSnmpOid Oid { get; }

        /// <summary>
        /// Value of the object identifier. Note: For some value types there is no explicit .NET type (e.g. for DateTime variables).
        /// </summary>
        public object Value { get; set; } = null;

        /// <summary>
        /// Type of the value of the object identifier.
        /// </summary>
        public QualeliaSnmpValueType ValueType { get; set; }

        /// <summary>
        /// MIB name of the object identifier.
        /// </summary>
        public string MibName { get; set; } = null;

        /// <summary>
        /// MIB description of the object identifier.
        /// </summary>
        public string MibDescription { get; set; } = null;

        /// <summary>
        /// MIB syntax of the value (this is the detailed type of the MIB node).
        /// </summary>
        public string MibDataType { get; set; } = null;
    }

    /// <summary>
    /// A collection of SNMP values.
    /// </summary>
    internal class QualeliaSnmpObjectStore : ObjectStore
    {
        public override ScalarObject GetObject(ObjectIdentifier id)
        {
            // Keys are compared as QualeliaSnmpOid, so lookups depend on that type's equality.
            var key = new QualeliaSnmpOid(id);
            lock (LockObject)
            {
                if (Dictionary.TryGetValue(key, out var obj))
                    return obj;

                // special case: an object with a missing suffix (.0) might mean that is a simple object
                if (key.GetLeastSignificantSubId() == 0 &&
                    Dictionary.TryGetValue(key.GetParent(), out obj) &&
                    obj?.IsPartOfTable == false)
                    return obj;
                
                return null;
            }
        }

        public override ScalarObject GetNextObject(ObjectIdentifier id)
        {
            lock (LockObject)
            {
                // Walk order follows the dictionary order of the keys; GETNEXT depends on it being
                // ascending. A scalar's own OID X is followed by its instance X.0.
                var key = new QualeliaSnmpOid(id);
                if (Dictionary.TryGetValue(key, out var same) && !same.IsPartOfTable)
                    return same;
                return Dictionary.GetNext(key);
            }
        }

        /// <summary>
        /// Get list of all OIDs presently in the object store.
        /// </summary>
        public List<QualeliaSnmpOid> GetListOfAllOids()
        {
            lock (LockObject)
            {
                // The list is built inside the lock, but its elements can be read after the lock
                // is released.
                return Dictionary.SortedKeys;
            }
        }

        /// <summary>
        /// get list of all objects in the object store.
        /// </summary>
        internal List<QualeliaSnmpObjectBase> GetListOfAllObjects()
        {
            lock (LockObject)
            {
                return Dictionary.SortedValues;
            }
        }

        /// <summary>
        /// Access value for an OID (indexer).
        /// </summary>
        internal QualeliaSnmpObjectBase this[QualeliaSnmpOid oid]
        {
            get
            {
                lock (LockObject)
                {
                    return Dictionary[oid];
                }
            }
            set
            {
                lock (LockObject)
                {
                    Dictionary[oid] = value;
                }
            }
        }

        /// <summary>
        /// Underlying SNMP object dictionary.
        /// </summary>
        public QualeliaSnmpDictionary Dictionary { get; } = new QualeliaSnmpDictionary();

        /// <summary>
        /// Every access to Dictionary from this class holds this lock; outside code using
        /// Dictionary directly must also hold it.
        /// </summary>
        public readonly object LockObject = new object();
    }
}
