/*
 * Hosts one product's SNMP agent. The constructor fixes a per-instance engine ID, names this
 * product's qualelia OID branches and stores a sysUpTime object. Scalar objects go straight into
 * the object store keyed by OID. Tables keep their own columns and rows and are asked first when
 * object info is requested, and both paths write the OID metadata that GenerateMibFiles turns into
 * MIB files. Register names parent before child, enum data types before the objects that use them,
 * and a table before its columns and rows. Start builds an SnmpEngine over the store and passes
 * every received message to the diagnostics.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Lextm.SharpSnmpLib;
using Samples.Pipeline;

namespace renviMex
{
    /// <summary>
    /// The qualelia SNMP service of one product: fixed qualelia OIDs, user objects and tables in a
    /// sorted object store, enum data types, OID metadata for the MIB files, the SNMP engine that
    /// serves the store, and per-client diagnostics.
    /// </summary>
    public class QualeliaSnmp : IDisposable
    {
        // Guards metadata, tables and enum types; the store has its own lock.
        private readonly object _lock = new object();
        private readonly Dictionary<QualeliaSnmpOid, QualeliaSnmpOidMetadata> _metadata = new Dictionary<QualeliaSnmpOid, QualeliaSnmpOidMetadata>();
        private readonly Dictionary<QualeliaSnmpOid, QualeliaSnmpTable> _tables = new Dictionary<QualeliaSnmpOid, QualeliaSnmpTable>();
        private readonly SortedDictionary<QualeliaSnmpValueType, QualeliaSnmpEnumDataTypeEntry> _enumTypes = new SortedDictionary<QualeliaSnmpValueType, QualeliaSnmpEnumDataTypeEntry>();
        private readonly QualeliaSnmpObjectStore _store = new QualeliaSnmpObjectStore();
        private readonly QualeliaSnmpDiag _diag = new QualeliaSnmpDiag();
        private readonly Stopwatch _upTime = Stopwatch.StartNew();
        private readonly byte[] _engineId = new byte[13];
        private SnmpEngine _engine;
        /// <summary>
        /// Starts at 0 and is raised by each Start, including failed ones, so the first engine gets
        /// 1.
        /// </summary>
        private int _engineBoots;

        public QualeliaSnmp(QualeliaSnmpProductId productId)
        {
            QualeliaProductId = productId;

            // RFC 3411 engine id, format 5 (octets) under enterprise 45120, then 8 random octets.
            new byte[] { 0x80, 0x00, 0xB0, 0x40, 0x05 }.CopyTo(_engineId, 0);
            // The random octets are drawn once per instance. Restarting through Start keeps the
            // same engine ID and only raises the boot count.
            var random = new byte[8];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(random);
            random.CopyTo(_engineId, 5);

            // Parents before children: a wildcard or MIB line needs its parent's name.
            var product = productId.ToString();
            // Only the first letter is lowercased, since MIB object names start in lowercase:
            // "Capture" gives "capture", "captureGeneral" and "captureGeneralLicensing".
            var specificName = char.ToLowerInvariant(product[0]) + product.Substring(1);
            OidQualeliaRoot = new QualeliaSnmpOid("1.3.6.1.4.1.45120");
            SetOidMetadata(OidQualeliaRoot, "qualelia", "qualelia products");
            // The branch numbers are fixed: renviMex is arc 1 under the root, and the product arc
            // is the numeric value of productId. Under the product, specific is arc 1 and general
            // is arc 2, with licensing at arc 1 below general.
            OidRenviMex = OidQualeliaRoot + 1;
            SetOidMetadata(OidRenviMex, "renviMex", "qualelia SNMP library");
            OidQualeliaProduct = OidQualeliaRoot + (uint)productId;
            SetOidMetadata(OidQualeliaProduct, "qualelia" + product, "qualelia " + product);
            OidQualeliaProductSpecific = OidQualeliaProduct + 1;
            SetOidMetadata(OidQualeliaProductSpecific, specificName, product + " specific objects");
            OidQualeliaProductGeneral = OidQualeliaProduct + 2;
            SetOidMetadata(OidQualeliaProductGeneral, specificName + "General", product + " general objects");
            OidQualeliaProductGeneralLicensing = OidQualeliaProductGeneral + 1;
            SetOidMetadata(OidQualeliaProductGeneralLicensing, specificName + "GeneralLicensing", product + " licensing objects");

            // MIB-2 sysUpTime, served as 1.3.6.1.2.1.1.3.0.
            var sysUpTime = new QualeliaSnmpTimeTicksObject(this, new QualeliaSnmpOid("1.3.6.1.2.1.1.3"), false);
            // The value is computed anew on each request, so it always reflects the current
            // uptime.
            sysUpTime.Requested += (s, e) => e.Value = ValueMib2SystemUpTime;
            SetOidMetadata(sysUpTime.Oid, "sysUpTime", "Time since the SNMP service started, in hundredths of a second");
            _store[sysUpTime.Oid] = sysUpTime;
        }

        public QualeliaSnmpProductId QualeliaProductId { get; }
        public QualeliaSnmpOid OidQualeliaRoot { get; }
        public QualeliaSnmpOid OidRenviMex { get; }
        public QualeliaSnmpOid OidQualeliaProduct { get; }
        public QualeliaSnmpOid OidQualeliaProductGeneral { get; }
        public QualeliaSnmpOid OidQualeliaProductGeneralLicensing { get; }
        public QualeliaSnmpOid OidQualeliaProductSpecific { get; }

        /// <summary>
        /// Hundredths of a second since this instance was created.
        /// </summary>
        public uint ValueMib2SystemUpTime => (uint)(_upTime.ElapsedMilliseconds / 10);

        /// <summary>
        /// Stop clears _engine first, so this is false as soon as Stop has begun.
        /// </summary>
        public bool IsRunning => _engine != null && _engine.Active;
        public int PortNr { get; private set; }
        public string ErrorMsg { get; private set; } = "";
        /// <summary>
        /// A clone is returned so callers cannot change the stored ID.
        /// </summary>
        public byte[] EngineId => (byte[])_engineId.Clone();

        #region Metadata

        /// <summary>
        /// A copy of the OID's metadata, or null.
        /// </summary>
        public QualeliaSnmpOidMetadata GetOidMetadata(QualeliaSnmpOid oid)
        {
            // A copy is returned, so edits by the caller do not reach the stored metadata.
            lock (_lock)
                return _metadata.TryGetValue(oid, out var md) ? new QualeliaSnmpOidMetadata(md) : null;
        }

        public string GetMibName(QualeliaSnmpOid oid)
        {
            if (oid == null)
                return null;
            lock (_lock)
                return _metadata.TryGetValue(oid, out var md) ? md.MibName : null;
        }

        public void SetOidMetadata(QualeliaSnmpOid oid, string mibName, string mibDescription, string guiCaption = null)
        {
            // The name is checked and any wildcard resolved before taking _lock. The assignment
            // below replaces earlier metadata for the same OID.
            var name = QualeliaSnmpMibGenerator.CheckMibNameAndResolveWildcard(this, oid, mibName);
            var md = new QualeliaSnmpOidMetadata(oid, name, QualeliaSnmpMibGenerator.NormalizeObjectDescription(mibDescription), guiCaption);
            lock (_lock)
                _metadata[oid] = md;
        }

        /// <summary>
        /// The part of the OID below the product-specific OID, or null when it is not strictly below it.
        /// </summary>
        public QualeliaSnmpOid GetOidSuffixForFullOid(QualeliaSnmpOid oid)
        {
            // The OID must be strictly longer than the specific OID and start with it. The
            // specific OID itself gives null, and for ….5.1.3.2 under ….5.1 the suffix is 3.2.
            var specific = OidQualeliaProductSpecific;
            return oid.Count > specific.Count && oid.StartsWith(specific) ? oid.Split(specific) : null;
        }

        #endregion

        #region Objects

        public void CreateObject(QualeliaSnmpOid oid, object data, QualeliaSnmpValueType valueType, string mibName, string mibDescription,
            EventHandler<QualeliaSnmpObjectValueRequestedEventArgs> handler, object tag = null)
        {
            CreateUserObject(oid, false, data, valueType, mibName, mibDescription, handler, tag, true);
        }

        internal QualeliaSnmpObjectBase CreateUserObject(QualeliaSnmpOid oid, bool isPartOfTable, object data, QualeliaSnmpValueType valueType,
            string mibName, string mibDescription, EventHandler<QualeliaSnmpObjectValueRequestedEventArgs> handler, object tag, bool addToStore)
        {
            QualeliaSnmpObjectBase obj;
            // Built-in types map to fixed object classes. Any other value must belong to a
            // registered enum type, such as 1000 after the first RegisterEnumDataType, or an
            // ArgumentException is thrown.
            switch (valueType)
            {
                case QualeliaSnmpValueType.Bool: obj = new QualeliaSnmpBoolObject(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.Int32: obj = new QualeliaSnmpInt32Object(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.Uint32: obj = new QualeliaSnmpUint32Object(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.FloatTc: obj = new QualeliaSnmpFloatTcObject(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.FloatStr: obj = new QualeliaSnmpFloatStrObject(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.DoubleTc: obj = new QualeliaSnmpDoubleTcObject(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.DoubleStr: obj = new QualeliaSnmpDoubleStrObject(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.String: obj = new QualeliaSnmpStringObject(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.DateTimeTc: obj = new QualeliaSnmpDateTimeTcObject(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.DateTimeStr: obj = new QualeliaSnmpDateTimeStrObject(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.DateStr: obj = new QualeliaSnmpDateStrObject(this, oid, isPartOfTable); break;
                case QualeliaSnmpValueType.Oid: obj = new QualeliaSnmpOidObject(this, oid, isPartOfTable); break;
                default:
                    if (GetEnumDataTypeEntry(valueType) == null)
                        throw new ArgumentException($"Unknown value type '{valueType}'", nameof(valueType));
                    obj = new QualeliaSnmpEnumObject(this, oid, isPartOfTable, valueType);
                    break;
            }

            obj.CheckableValue = data;
            if (handler != null)
                obj.Requested += handler;
            obj.Tag = tag;
            // With a null mibName, no metadata is written, and any earlier metadata for the OID
            // stays.
            if (mibName != null)
                SetOidMetadata(oid, mibName, mibDescription);
            // Column definitions stay out of the store, so walks never see them.
            if (addToStore)
                _store[obj.Oid] = obj;
            return obj;
        }

        /// <summary>
        /// Removes every stored object at or below the prefix, with the metadata of those OIDs.
        /// </summary>
        internal void DeleteMultipleObjects(QualeliaSnmpOid prefix)
        {
            List<QualeliaSnmpOid> removed;
            // Matching keys are collected and removed under the store lock. The metadata is then
            // removed under _lock, so the two locks are never held together here.
            lock (_store.LockObject)
            {
                removed = _store.Dictionary.SortedKeys.Where(oid => oid.StartsWith(prefix)).ToList();
                foreach (var oid in removed)
                    _store.Dictionary.Remove(oid);
            }
            lock (_lock)
                foreach (var oid in removed)
                    _metadata.Remove(oid);
        }

        internal List<QualeliaSnmpObjectBase> GetListOfAllObjects() => _store.GetListOfAllObjects();

        /// <summary>
        /// Info about a table node, a stored object (also as its .0 instance) or a named node; null when unknown.
        /// </summary>
        public QualeliaSnmpObjectInfo GetObjectInfo(QualeliaSnmpOid oid)
        {
            // Tables are asked first, so a table's answer takes precedence over the store and the
            // metadata. The store lookup below runs outside _lock.
            lock (_lock)
                foreach (var table in _tables.Values)
                {
                    var info = table.GetObjectInfo(oid);
                    if (info != null)
                        return info;
                }

            if (_store.GetObject(oid.LextmOid) is QualeliaSnmpObjectBase obj)
            {
                // The value is updated before the info is built, so the info carries a fresh value
                // rather than the last one.
                obj.UpdateValue();
                return new QualeliaSnmpObjectInfo(obj);
            }

            var md = GetOidMetadata(oid);
            if (md == null)
                return null;
            // Named nodes without a stored object, such as the product branches, get the Unknown
            // value type.
            return new QualeliaSnmpObjectInfo(oid) { MibName = md.MibName, MibDescription = md.MibDescription, ValueType = QualeliaSnmpValueType.Unknown };
        }

        #endregion

        #region Enum data types

        public QualeliaSnmpValueType RegisterEnumDataType(string name, string description, Dictionary<int, string> values)
        {
            lock (_lock)
            {
                // Names must be unique; the check is a linear scan over the registered types.
                if (_enumTypes.Values.Any(e => e.Name == name))
                    throw new ArgumentException($"Enum data type '{name}' is already registered", nameof(name));
                // Nothing here removes entries, so the numbers stay unique: the first type gets
                // 1000 and the second gets 1001.
                var valueType = (QualeliaSnmpValueType)(1000 + _enumTypes.Count);
                _enumTypes.Add(valueType, new QualeliaSnmpEnumDataTypeEntry(name, valueType, description, values));
                return valueType;
            }
        }

        internal QualeliaSnmpEnumDataTypeEntry GetEnumDataTypeEntry(QualeliaSnmpValueType valueType)
        {
            lock (_lock)
                return _enumTypes.TryGetValue(valueType, out var entry) ? entry : null;
        }

        internal IEnumerable<KeyValuePair<QualeliaSnmpValueType, QualeliaSnmpEnumDataTypeEntry>> GetAllRegisteredEnumDataTypes()
        {
            lock (_lock)
                return _enumTypes.ToList();
        }

        #endregion

        #region Tables

        public void CreateTable(QualeliaSnmpOid oid, string mibName, string mibDescription)
        {
            // The table builds its entry and index names from the resolved name.
            var name = QualeliaSnmpMibGenerator.CheckMibNameAndResolveWildcard(this, oid, mibName);
            var description = QualeliaSnmpMibGenerator.NormalizeObjectDescription(mibDescription);
            lock (_lock)
            {
                // A duplicate table OID throws. The metadata for the OID is overwritten directly,
                // without another name check.
                if (_tables.ContainsKey(oid))
                    throw new ArgumentException($"A table with OID {oid} already exists", nameof(oid));
                _metadata[oid] = new QualeliaSnmpOidMetadata(oid, name, description);
                _tables.Add(oid, new QualeliaSnmpTable(this, oid, name, description));
            }
        }

        public void CreateTableColumn(QualeliaSnmpOid tableOid, uint columnId, string mibName, string mibDescription, QualeliaSnmpValueType valueType)
        {
            // GetTable throws ArgumentException for an unknown table OID. Column and row creation
            // both run under _lock.
            lock (_lock)
                GetTable(tableOid).CreateColumn(columnId, mibName, mibDescription, valueType);
        }

        public void CreateTableRow(QualeliaSnmpOid tableOid, uint rowIndex, object[] colData, EventHandler<QualeliaSnmpObjectValueRequestedEventArgs> handler, object tag)
        {
            lock (_lock)
                GetTable(tableOid).CreateRow(rowIndex, colData, handler, tag);
        }

        public void RemoveAllTableRows(QualeliaSnmpOid tableOid)
        {
            lock (_lock)
                GetTable(tableOid).RemoveAllRows();
        }

        /// <summary>
        /// This takes no lock itself; every caller already holds _lock.
        /// </summary>
        private QualeliaSnmpTable GetTable(QualeliaSnmpOid tableOid)
        {
            if (_tables.TryGetValue(tableOid, out var table))
                return table;
            throw new ArgumentException($"No table with OID {tableOid}", nameof(tableOid));
        }

        internal List<QualeliaSnmpTable> GetListOfAllTables()
        {
            lock (_lock)
            {
                var list = _tables.Values.ToList();
                // The order comes from the table type's own comparison.
                list.Sort();
                return list;
            }
        }

        #endregion

        #region Engine, diagnostics, MIB files

        /// <summary>
        /// Starts serving the objects; never throws: a failure leaves IsRunning false and sets ErrorMsg.
        /// </summary>
        public void Start(IPEndPoint endPoint, string community, QualeliaSnmpUserAccount v3User, int codePage)
        {
            // Stop runs first, so calling Start again replaces the running engine. PortNr is set
            // even when the start fails.
            Stop();
            PortNr = endPoint.Port;
            try
            {
                // DefaultEncoding is a static setting of OctetString, so it affects the whole
                // process. An unknown code page throws here and ends up in ErrorMsg.
                OctetString.DefaultEncoding = Encoding.GetEncoding(codePage);
                _engineBoots++;
                _engine = new SnmpEngine(_store, endPoint, new OctetString(community), new OctetString(EngineId), _engineBoots);
                // A v3 user is added only when it has a non-empty name; otherwise only the
                // community applies.
                if (!string.IsNullOrEmpty(v3User?.Username))
                    _engine.AddUser(new OctetString(v3User.Username), v3User.CreatePrivacyProvider());
                // Each new engine gets its own handler, and all of them feed the same diagnostics.
                _engine.MessageReceived += (s, e) => _diag.OnMessageReceived(e);
                _engine.Start();
                ErrorMsg = "";
            }
            catch (Exception e)
            {
                ErrorMsg = e.Message;
                // An engine created before the failure is disposed, so IsRunning stays false.
                _engine?.Dispose();
                _engine = null;
            }
        }

        public void Stop()
        {
            // The field is read and cleared before stopping, so a second Stop returns at once.
            var engine = _engine;
            _engine = null;
            if (engine == null)
                return;
            engine.Stop();
            engine.Dispose();
        }

        public List<QualeliaSnmpDiagClient> GetDiagClients() => _diag.GetClients();

        public void ResetDiag() => _diag.Clear();

        /// <summary>
        /// Writes the general and the product MIB file into dir and returns their full paths.
        /// </summary>
        public List<string> GenerateMibFiles(string dir)
        {
            var generator = new QualeliaSnmpMibGenerator(this);
            generator.Generate();
            generator.SaveToFile(dir);
            // The file names come from the generator after SaveToFile; the returned paths are full
            // paths.
            return new List<string> { Path.GetFullPath(Path.Combine(dir, generator.GeneralMibFilename)), Path.GetFullPath(Path.Combine(dir, generator.ProductMibFilename)) };
        }

        public void Dispose()
        {
            // The engine is stopped before the diagnostics are disposed.
            Stop();
            _diag.Dispose();
        }

        #endregion
    }
}
