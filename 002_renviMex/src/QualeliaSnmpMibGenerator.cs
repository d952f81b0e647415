/*
 * Builds the text of two SNMP MIB modules from the objects, tables, enum types and OID metadata
 * held by a `QualeliaSnmp` instance, then saves them as ASCII files. `Generate` fills the general
 * module first and the product module second, pointing `_currentOutputString` at each builder in
 * turn so that every low-level adder writes to the module being built. One map from OID to MIB
 * name is shared by both passes: every `OBJECT IDENTIFIER` line needs its parent's name from that
 * map, so the header steps must register the roots before any child is emitted. Tabs and line
 * endings are normalized once both texts are complete. Static helpers validate and normalize MIB
 * names and descriptions for use outside the generator.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics.CodeAnalysis;

namespace renviMex
{
    /// <summary>
    /// Generator of MIB files for a specified <see cref="QualeliaSnmp"/> instance
    /// </summary>
    [SuppressMessage("ReSharper", "UseStringInterpolation")]
    public class QualeliaSnmpMibGenerator
    {
        // remark: the file contents are just plain text, it doesn't matter whether it is ASCII or UTF-8 with no BOM
        // we explicitly specify ASCII encoding when writing the file, because some MIB consumers have problems with Unicode
        // (at least with UTF-32 and with UTF-8 with BOM)

        private readonly QualeliaSnmp _qualeliaSnmp;
        /// <summary>
        /// Holds the product module text; it is cleared by `Reset` and filled during the second
        /// half of `Generate`.
        /// </summary>
        private readonly StringBuilder _productFileString;
        /// <summary>
        /// Holds the general module text; it is cleared by `Reset` and filled during the first half
        /// of `Generate`.
        /// </summary>
        private readonly StringBuilder _generalFileString;
        /// <summary>
        /// Points at whichever builder is being filled; `AddLine` and `AddComment` write only
        /// through this reference, so switching it redirects all output.
        /// </summary>
        private StringBuilder _currentOutputString;
        /// <summary>
        /// Maps each emitted OID to its MIB name; it is used to look up parent names and to reject
        /// duplicate OIDs or names. It spans both modules, so an OID or name emitted in the general
        /// module cannot be emitted again in the product module.
        /// </summary>
        private readonly Dictionary<QualeliaSnmpOid, string> _processedOids;
        /// <summary>
        /// Snapshot of every object taken at the start of `Generate`; the general and product
        /// object sections filter it by OID prefix.
        /// </summary>
        private List<QualeliaSnmpObjectBase> _allObjects;

        /// <summary>
        /// Non-table objects under the product-specific OID; both `AddUserOids` and
        /// `AddUserObjects` walk this list, so both see the same set.
        /// </summary>
        private List<QualeliaSnmpObjectBase> _userObjects;
        /// <summary>
        /// Tables emitted by `AddTableObjects`; a table with no columns is skipped there.
        /// </summary>
        private List<QualeliaSnmpTable> _tableObjects;

        /// <summary>
        /// Creates a new instance of <see cref="QualeliaSnmpMibGenerator"/> class.
        /// </summary>
        /// <param name="qualeliaSnmp">The existing <see cref="QualeliaSnmp"/> instance</param>
        public QualeliaSnmpMibGenerator(QualeliaSnmp qualeliaSnmp)
        {
            // The instance is kept by reference and read on every `Generate`, so objects
            // registered on it later appear in the next generation.
            _qualeliaSnmp = qualeliaSnmp;
            _productFileString = new StringBuilder();
            _generalFileString = new StringBuilder();
            _processedOids = new Dictionary<QualeliaSnmpOid, string>();
        }

        /// <summary>
        /// The standard name of the general mib file
        /// </summary>
        public string GeneralMibFilename => "qualelia-general-mib.txt";

        /// <summary>
        /// The standard name of the product-specific mib file
        /// </summary>
        public string ProductMibFilename => "qualelia-product-" + _qualeliaSnmp.QualeliaProductId.ToString().ToLower() + "-mib.txt";

        /// <summary>
        /// "LAST-UPDATED" value in the product-specific mib file
        /// should be updated after serious changes in qualelia MIBs
        /// </summary>
        public string QualeliaModuleIdentityLastUpdated => "201706270000Z";

        /// <summary>
        /// Clears the state of the previous run so that `Generate` can be called repeatedly without
        /// duplicate-OID exceptions or text being appended twice.
        /// </summary>
        private void Reset()
        {
            _allObjects = null;
            _currentOutputString = null;
            _generalFileString.Clear();
            _productFileString.Clear();
            _processedOids.Clear();
        }

        /// <summary>
        /// Generates MIBs for a specified <see cref="QualeliaSnmp"/> instance
        /// </summary>
        public void Generate()
        {
            // The builders and the OID map are cleared first, because `AddOid` throws on any OID
            // already in `_processedOids`.
            Reset();

            _allObjects = _qualeliaSnmp.GetListOfAllObjects();
            // Table members are excluded here because `AddTableObjects` emits them inside their
            // table's entry.
            _userObjects = _allObjects.Where(obj => !obj.IsPartOfTable && obj.Oid.StartsWith(_qualeliaSnmp.OidQualeliaProductSpecific)).ToList();
            _tableObjects = _qualeliaSnmp.GetListOfAllTables();

            // general
            _currentOutputString = _generalFileString;
            // The general pass must run before the product pass: the product header reads the root
            // name that `AddGeneralHeader` stores in `_processedOids`.
            AddGeneralHeader();
            AddGeneralOids();
            AddGeneralObjects();
            AddTail();

            // product
            _currentOutputString = _productFileString;
            // From here on, every name registered in the general pass is still in `_processedOids`
            // and serves as a parent for product OIDs.
            AddProductHeader();
            // Enum textual conventions are written before any object, so object `SYNTAX` clauses
            // can refer to them by name.
            AddUserDataTypes();
            AddProductOids();
            // Parent chains of user objects are emitted before the objects themselves, because
            // `AddObject` looks up each parent's name in `_processedOids`.
            AddUserOids();
            AddProductObjects();
            AddUserObjects();
            // Tables come last; their parent chains reuse any OIDs that the earlier steps already
            // registered.
            AddTableObjects();
            AddTail();

            // Post-processing runs only after both texts are complete, because the builders are
            // shared with later `AddLine` calls until then.
            DoGenerationPostProcessing(_generalFileString);
            DoGenerationPostProcessing(_productFileString);
        }

        private static void DoGenerationPostProcessing(StringBuilder sb)
        {
            // Every tab becomes four spaces, so a line built as "\tSYNTAX \t..." is written with
            // space indentation only.
            sb.Replace("\t", new string(' ', 4));
            // `AppendLine` uses the platform newline. Mapping CRLF to LF makes output built on
            // Windows match output built elsewhere.
            sb.Replace("\r\n", "\n");
        }

        /// <summary>
        /// The final contents of the product-specific MIB file
        /// </summary>
        public string ProductFileString => _productFileString.ToString();

        /// <summary>
        /// The final contents of the general MIB file
        /// </summary>
        public string GeneralFileString => _generalFileString.ToString();

        /// <summary>
        /// Saves the product-specific and general MIB files to a folder
        /// </summary>
        public void SaveToFile(string dir)
        {
            // `CreateDirectory` does nothing when the folder already exists, so saving twice into
            // the same folder is allowed.
            Directory.CreateDirectory(dir);
            string generalMibPath = Path.Combine(dir, GeneralMibFilename);
            string productMibPath = Path.Combine(dir, ProductMibFilename);
            // Writes whatever the builders hold; if `Generate` was never called, both files are
            // written empty.
            CreateFileFromString(_generalFileString, generalMibPath);
            CreateFileFromString(_productFileString, productMibPath);
        }

        /// <summary>
        /// Helper method for creating a text file from a string variable
        /// </summary>
        public static void CreateFileFromString(StringBuilder sb, string fullPath)
        {
            // Converts the builder to a string and delegates, so both overloads share the
            // delete-then-write behaviour.
            CreateFileFromString(sb.ToString(), fullPath);
        }

        /// <summary>
        /// Helper method for creating a text file from a string variable
        /// </summary>
        public static void CreateFileFromString(string str, string fullPath)
        {
            // Any existing file is deleted first; together with `WriteAllText`, this replaces the
            // whole file rather than appending to it.
            if (File.Exists(fullPath))
            {
                File.Delete(fullPath);
            }
            // `Encoding.ASCII` replaces any non-ASCII character with '?', so descriptions and
            // names must be ASCII to survive unchanged.
            File.WriteAllText(fullPath, str, Encoding.ASCII);
        }

        #region GENERAL

        /// <summary>
        /// Writes the general module's banner, `IMPORTS`, root `MODULE-IDENTITY` and the two float
        /// textual conventions, and registers the root OID's name.
        /// </summary>
        private void AddGeneralHeader()
        {
            AddComment("*****************************************************************");
            AddComment("qualelia AG");
            AddComment("this MIB file was autogenerated by qualeliaSnmp library");
            AddComment("this is the common MIB file for all qualelia products");
            AddComment("*****************************************************************");
            AddLine();

            // The module name is the general file name without its extension, upper-cased. This is
            // the same name the product module imports from in `AddProductHeader`.
            AddLine(Path.GetFileNameWithoutExtension(GeneralMibFilename).ToUpper() + " DEFINITIONS::= BEGIN");
            AddLine();

            AddLine("IMPORTS");
            AddLine("\tMODULE-IDENTITY,");
            AddLine("\tOBJECT-TYPE,");
            AddLine("\tGauge32,");
            AddLine("\tInteger32,");
            AddLine("\tTimeTicks,");
            AddLine("\tenterprises");
            AddLine("\t\tFROM SNMPv2-SMI");
            AddLine("\tTEXTUAL-CONVENTION,");
            AddLine("\tDateAndTime,");
            AddLine("\tTruthValue");
            AddLine("\t\tFROM SNMPv2-TC;");
            AddLine();

            // OID qualelia
            {
                // The root OID is registered by hand rather than through `AddOid`, because its
                // definition is a `MODULE-IDENTITY` rather than an `OBJECT IDENTIFIER` line.
                var qualeliaOid = _qualeliaSnmp.OidQualeliaRoot;
                var mibName = _qualeliaSnmp.GetMibName(qualeliaOid);
                // Until this entry exists, any `AddOid` call for a child of the root would fail on
                // the parent lookup.
                _processedOids[qualeliaOid] = mibName;

                AddLine(mibName + " MODULE-IDENTITY");
                AddLine("\tLAST-UPDATED \"" + QualeliaModuleIdentityLastUpdated + "\"");
                AddCompanyInfo();

                AddLine("\tDESCRIPTION");
                AddLine("\t\t\"The MIB module for all qualelia products.\"");

                // The latest REVISION shares its value with LAST-UPDATED, so changing
                // QualeliaModuleIdentityLastUpdated updates both lines.
                AddLine("\tREVISION \"" + QualeliaModuleIdentityLastUpdated + "\"");
                AddLine("\tDESCRIPTION");
                AddLine("\t\t\"The latest version of this MIB module.\"");

                // Earlier revisions are fixed text, listed after the latest one.
                AddLine("\tREVISION \"201611170000Z\"");
                AddLine("\tDESCRIPTION");
                AddLine("\t\t\"The initial version of this MIB module.\"");

                // The root is attached under `enterprises`, which is imported above from
                // SNMPv2-SMI.
                AddLine("\t::= { enterprises 45120}");
                AddLine();
            }

            // `Float32TC` and `Float64TC` are defined only here; the product module imports them
            // by these names.
            AddLine("Float32TC ::= TEXTUAL-CONVENTION");
            AddLine("\tSTATUS current");
            AddLine("\tDESCRIPTION \t\"This type represents a 32-bit (4-octet) IEEE");
            AddLine("\t\tfloating - point number in binary interchange format.\"");
            AddLine("\tREFERENCE \t\"IEEE Standard for Floating-Point Arithmetic, ");
            AddLine("\t\tStandard 754 - 2008\"");
            AddLine("\tSYNTAX \tOCTET STRING(SIZE(4))");
            AddLine();

            AddLine("Float64TC ::= TEXTUAL-CONVENTION");
            AddLine("\tSTATUS current");
            AddLine("\tDESCRIPTION \t\"This type represents a 64-bit (8-octet) IEEE");
            AddLine("\t\tfloating - point number in binary interchange format.\"");
            AddLine("\tREFERENCE \t\"IEEE Standard for Floating-Point Arithmetic, ");
            AddLine("\t\tStandard 754 - 2008\"");
            AddLine("\tSYNTAX \tOCTET STRING(SIZE(8))");
            AddLine();
        }

        /// <summary>
        /// Emits the `ORGANIZATION` and `CONTACT-INFO` clauses shared by both `MODULE-IDENTITY`
        /// blocks. The contact text is a single quoted string spanning several lines.
        /// </summary>
        private void AddCompanyInfo()
        {
            AddLine("\tORGANIZATION \"qualelia AG\"");
            AddLine("\tCONTACT-INFO");
            AddLine("\t   \"Address");
            AddLine("\t\tSample Street 1");
            AddLine("\t\tDE-00000 Sampletown");
            AddLine();
            AddLine("\t\tPostal address");
            AddLine("\t\tPO Box 0000");
            AddLine("\t\tDE-00001 Sampletown");
            AddLine();
            AddLine("\t\tPhone: +00(000)00000-00");
            AddLine("\t\tEmail: support@vendor.example\"");
        }
        #endregion

        #region PRODUCT
        /// <summary>
        /// Writes the product module's banner, `IMPORTS` and `MODULE-IDENTITY`, and registers the
        /// product OID's name for the OID steps that follow.
        /// </summary>
        private void AddProductHeader()
        {
            AddComment("*****************************************************************");
            AddComment("qualelia AG");
            AddComment("this MIB file was autogenerated by qualeliaSnmp library");
            AddComment("this is the MIB file for qualelia product " + _qualeliaSnmp.QualeliaProductId.DisplayName());
            AddComment("*****************************************************************");
            AddLine();
            
            // The product id is lower-cased in `ProductMibFilename` and upper-cased here, so the
            // module name is the file name without `.txt` in capitals.
            AddLine(Path.GetFileNameWithoutExtension(ProductMibFilename).ToUpper() + " DEFINITIONS::= BEGIN");
            AddLine();

            AddLine("IMPORTS");
            AddLine("\tMODULE-IDENTITY,");
            AddLine("\tOBJECT-TYPE,");
            AddLine("\tGauge32,");
            AddLine("\tInteger32,");
            AddLine("\tTimeTicks,");
            AddLine("\tenterprises");
            AddLine("\t\tFROM SNMPv2-SMI");
            AddLine("\tTEXTUAL-CONVENTION,");
            AddLine("\tDateAndTime,");
            AddLine("\tTruthValue");
            AddLine("\t\tFROM SNMPv2-TC");
            AddLine("\tqualelia,");
            AddLine("\tFloat32TC,");
            AddLine("\tFloat64TC");
            // This `FROM` name must equal the general module name built from `GeneralMibFilename`
            // in `AddGeneralHeader`.
            AddLine("\t\tFROM QUALELIA-GENERAL-MIB;");
            AddLine();

            // oid product
            {
                QualeliaSnmpOid oidProduct = _qualeliaSnmp.OidQualeliaProduct;
                string mibName = _qualeliaSnmp.GetMibName(oidProduct);
                // UTC is used, matching the trailing "Z" appended to the timestamp.
                DateTime dateTimeNow = DateTime.UtcNow;

                _processedOids[oidProduct] = mibName;

                // `LAST-UPDATED` and `REVISION` take the generation time in yyyyMMddHHmm form plus
                // "Z", so two runs a minute apart produce different product text.
                var sbyyyMMddHHmm = string.Format("{0:yyyyMMddHHmm}Z", dateTimeNow);

                AddLine(mibName + " MODULE-IDENTITY");
                AddLine(string.Format("\tLAST-UPDATED \"{0}\"", sbyyyMMddHHmm));
                AddCompanyInfo();

                AddLine("\tDESCRIPTION");
                AddLine("\t\t\"The MIB module for " + _qualeliaSnmp.QualeliaProductId.DisplayName() + ".\"");

                AddLine(string.Format("\tREVISION \"{0}\"", sbyyyMMddHHmm));
                AddLine("\tDESCRIPTION");
                AddLine("\t\t\"The latest version of this MIB module.\"");

                // The product identity is placed under the root name stored during the general
                // pass, using the last sub-identifier of the product OID. A `KeyNotFoundException`
                // here means the general pass did not run first.
                AddLine(string.Format("\t::= {{ {0} {1} }}", _processedOids[_qualeliaSnmp.OidQualeliaRoot], _qualeliaSnmp.OidQualeliaProduct.GetLeastSignificantSubId()));
                AddLine();
            }
        }

        /// <summary>
        /// Emits one textual convention per registered enum type, in the order the registry returns
        /// them.
        /// </summary>
        private void AddUserDataTypes()
        {
            foreach (var kvp in _qualeliaSnmp.GetAllRegisteredEnumDataTypes())
            {
                AddUserDataType(kvp.Value);
            }
        }

        /// <summary>
        /// Builds an `INTEGER` enumeration textual convention named by `Fullname`, with values
        /// sorted by numeric key.
        /// </summary>
        private void AddUserDataType(QualeliaSnmpEnumDataTypeEntry et)
        {
            var sb = new StringBuilder();

            foreach (var kvp in et.Values.OrderBy(kvp => kvp.Key))
            {
                // Each entry is written as "name(number),". For example, keys 2→"down" and 1→"up"
                // produce the lines "up(1)," and "down(2),".
                sb.AppendLine(string.Format("\t\t\t{0}({1}),", kvp.Value, kvp.Key));
            }
            
            string s = sb.ToString();
            // `TrimEnd` removes the final comma and the newline after it, so the last entry,
            // "down(2)" in the example above, has no trailing comma. An enum with no values leaves
            // an empty line between the braces.
            s = s.TrimEnd(',', '\r', '\n');

            AddLine(et.Fullname + " ::= TEXTUAL-CONVENTION");
            AddLine("\tSTATUS current");
            AddLine("\tDESCRIPTION \t\"" + et.Description + "\"");
            AddLine("\tSYNTAX \tINTEGER {");
            AddLine(s);
            AddLine("\t\t}");
            AddLine();
        }

        #endregion

        #region OIDS

        /// <summary>
        /// The general module declares only the OID named by `OidRenviMex`; its parent must already
        /// be registered.
        /// </summary>
        private void AddGeneralOids()
        {
            AddComment("*****   OIDs *****");
            AddLine();
            AddOid(_qualeliaSnmp.OidRenviMex);
        }

        /// <summary>
        /// Declares the three fixed product subtrees in order, each under a parent that must
        /// already be in `_processedOids`.
        /// </summary>
        private void AddProductOids()
        {
            AddComment("*****   OIDs *****");
            AddLine();
            // global oids
            AddComment(string.Format("Currently selected product is {0}", _qualeliaSnmp.QualeliaProductId));
            AddLine();

            AddOid(_qualeliaSnmp.OidQualeliaProductGeneral);
            AddOid(_qualeliaSnmp.OidQualeliaProductGeneralLicensing);
            AddOid(_qualeliaSnmp.OidQualeliaProductSpecific);
        }

        /// <summary>
        /// Only parents are emitted here; the user objects themselves are written later by
        /// `AddUserObjects`.
        /// </summary>
        private void AddUserOids()
        {
            foreach (var obj in _userObjects)
            {
                AddOidAndItsParents(obj.Oid.GetParent());
            }
        }

        /// <summary>
        /// Walks up from an OID until it reaches one already in `_processedOids`, then emits the
        /// unprocessed ancestors top-down, so each line finds its parent's name. If the walk
        /// reaches a null parent without a match, it throws `ArgumentNullException`.
        /// </summary>
        private void AddOidAndItsParents(QualeliaSnmpOid oid)
        {
            if (oid == null)
            {
                throw new ArgumentNullException(nameof(oid));
            }

            // An already registered OID stops the recursion; this also keeps shared ancestors of
            // several objects from being emitted twice.
            if (_processedOids.ContainsKey(oid))
            {
                return;
            }

            // The parent is handled first, so the `_processedOids` lookup in `AddOid` succeeds for
            // this OID.
            AddOidAndItsParents(oid.GetParent());

            var md = _qualeliaSnmp.GetOidMetadata(oid) ?? new QualeliaSnmpOidMetadata(oid);
            var prefix = _qualeliaSnmp.GetOidSuffixForFullOid(oid);

            if (string.IsNullOrWhiteSpace(md.MibName))
            {
                // With no configured name, a name is derived from the product-specific MIB name
                // plus the hyphenated suffix. For example, name "x" and suffix "3.1" give "x-3-1".
                md.MibName = _qualeliaSnmp.GetMibName(_qualeliaSnmp.OidQualeliaProductSpecific) + "-" + OidToStringWithHyphens(prefix);
            }

            // A missing description becomes an empty comment line rather than being skipped,
            // because only null is skipped by `AddComment`.
            AddOid(oid, md.MibName, md.MibDescription ?? "");
        }

        #endregion

        #region OBJECTS

        /// <summary>
        /// Emits every object whose OID lies under `OidRenviMex`, preceded by a count comment. Each
        /// object needs metadata and a registered parent.
        /// </summary>
        private void AddGeneralObjects()
        {
            AddComment("*****   Objects   *****");
            AddLine();

            var listGeneralObjects = _allObjects.Where(obj => obj.Oid.StartsWith(_qualeliaSnmp.OidRenviMex)).ToList();
            AddComment($"Library general objects (count = {listGeneralObjects.Count}):");
            AddLine();
            foreach (QualeliaSnmpObjectBase obj in listGeneralObjects)
            {
                AddObject(obj);
            }
            AddLine();
        }

        /// <summary>
        /// Emits every object under the product-general OID; their parents come from the fixed OIDs
        /// written by `AddProductOids`.
        /// </summary>
        private void AddProductObjects()
        {
            AddComment("*****   Objects   *****");
            AddLine();

            var listProductObjects = _allObjects.Where(obj => obj.Oid.StartsWith(_qualeliaSnmp.OidQualeliaProductGeneral)).ToList();
            AddComment($"Product general objects (count = {listProductObjects.Count}):");
            AddLine();
            foreach (QualeliaSnmpObjectBase obj in listProductObjects)
            {
                AddObject(obj);
            }
            AddLine();
        }

        /// <summary>
        /// Emits each non-table object under the product-specific subtree, using a derived name
        /// when metadata gives none.
        /// </summary>
        private void AddUserObjects()
        {
            AddComment($"Product-specific objects (count = {_userObjects.Count}):");
            AddLine();
            foreach (var obj in _userObjects)
            {
                // The count includes the object itself, so more than one match means another user
                // object lies beneath it. Only leaves may become `OBJECT-TYPE`s.
                if (_userObjects.Where(subOid => subOid.Oid.StartsWith(obj.Oid)).Count() > 1)
                {
                    throw new InvalidOperationException($"An object '{obj}' is not a leaf of the object tree.");
                }

                var oidSuffix = OidToStringWithHyphens(obj.OidSuffix);

                // Missing metadata is replaced by a fresh entry for this OID, so user objects
                // never fail the metadata check in `AddObject`.
                var md = _qualeliaSnmp.GetOidMetadata(obj.Oid) ?? new QualeliaSnmpOidMetadata(obj.Oid);

                if (string.IsNullOrWhiteSpace(md.MibName))
                {
                    // Uses the same naming scheme as `AddOidAndItsParents`, but based on the
                    // object's own `OidSuffix`.
                    md.MibName = _qualeliaSnmp.GetMibName(_qualeliaSnmp.OidQualeliaProductSpecific) + "-" + oidSuffix;
                }
                // `AddObject` rejects a null description, so null is turned into an empty string.
                md.MibDescription = md.MibDescription ?? "";
                AddObject(obj, md);
            }
        }

        /// <remarks>
        /// For some reason the sequence parts in <see cref="QualeliaSnmpTable"/> should be in the same order
        /// as they are specified in its oid (not the column number order in the table).
        /// </remarks>
        private void AddTableObjects()
        {
            AddComment($"Table objects (count = {_tableObjects.Count}):");
            AddLine();
            foreach (var table in _tableObjects)
            {
                // A table without columns produces no output at all, not even its table or entry
                // object.
                if (table.Columns.Count == 0)
                {
                    continue;
                }

                var eName = table.GetEntryName();
                var eType = table.GetEntryType();

                // parent is not an entry
                AddOidAndItsParents(table.Oid.GetParent());

                var tOid = table.Oid;
                // The table object's syntax comes from the entry type name, and it is
                // `not-accessible`. The table OID is not added to `_processedOids`; the entry
                // below receives the table name directly.
                AddObject(tOid, table.MibName, QualeliaSnmpTable.GetSyntaxString(eType), table.MibDescription, _processedOids[tOid.GetParent()], tOid.GetLeastSignificantSubId(), access: "not-accessible");

                var eOid = table.EntryOid;
                // The entry's `INDEX` is the MIB name of the index column's OID; the entry's
                // parent is given as `table.MibName`.
                AddObject(eOid, eName, eType, $"Entry in {table.MibName}.", table.MibName, eOid.GetLeastSignificantSubId(), access: "not-accessible", index: _qualeliaSnmp.GetMibName(table.IndexColumn?.Oid));
                // The entry name is registered so that each column object finds its parent name
                // through `_processedOids` in `AddObject`.
                _processedOids[eOid] = eName;

                // The `SEQUENCE` type lists every column with a trailing comma, then the index
                // column last without one, giving valid list syntax.
                AddLine(eType + " ::=");
                AddLine("\tSEQUENCE {");
                
                foreach (var el in table.Columns)
                {
                    AddLine("\t\t" + _qualeliaSnmp.GetMibName(el.Oid) + " " + el.GetMibSyntaxString() + ",");
                }
                
                AddLine("\t\t" + _qualeliaSnmp.GetMibName(table.IndexColumn?.Oid) + " " + table.IndexColumn?.GetMibSyntaxString() );

                AddLine("\t}");
                AddLine();

                // Column objects are written after the `SEQUENCE`, in the same order as the list,
                // and the index column comes last.
                foreach (var el in table.Columns)
                {
                    AddObject(el);
                }
                AddObject(table.IndexColumn);
            }
        }

        #endregion

        #region LOW-LEVEL ADDERS

        /// <summary>
        /// Emits a declared OID using its registered metadata, which must exist; otherwise a plain
        /// `Exception` is thrown.
        /// </summary>
        private void AddOid(QualeliaSnmpOid oid)
        {
            var md = _qualeliaSnmp.GetOidMetadata(oid);

            if (md == null)
            {
                throw new Exception($"No metadata found for OID '{oid}'");
            }

            AddOid(oid, md.MibName, md.MibDescription);
        }

        /// <summary>
        /// Resolves the parent name from `_processedOids`; an unregistered parent raises
        /// `KeyNotFoundException`.
        /// </summary>
        private void AddOid(QualeliaSnmpOid oid, string oidName, string comment = null)
        {
            AddOid(oid, oidName, _processedOids[oid.GetParent()], oid.GetLeastSignificantSubId(), comment);
        }

        /// <summary>
        /// Writes one `OBJECT IDENTIFIER` line under the named parent after checking the OID, its
        /// name and the naming rule.
        /// </summary>
        private void AddOid(QualeliaSnmpOid oid, string oidName, string parent, uint littleId, string comment = null)
        {
            if (_processedOids.ContainsKey(oid))
            {
                throw new InvalidOperationException($"OID '{oid}' was already processed");
            }
            // Names must be unique across both modules, since they share `_processedOids`.
            if (_processedOids.ContainsValue(oidName))
            {
                throw new InvalidOperationException($"OID with name '{oidName}' was already processed");
            }
            // The name must start with a lowercase letter and may contain letters, digits and
            // hyphens. Derived names such as "x-3-1" pass this check.
            if (!IsAlphadigitalLowerCamelName(oidName))
            {
                throw new FormatException("Wrong OID name '" + oidName + "'. It should consist only of english letters, digits, underscores and start with a lowercase letter.");
            }

            // Registration happens before the text is written, so children emitted later can find
            // this OID as their parent.
            _processedOids[oid] = oidName;

            AddComment($"OID {oid}");
            AddComment(comment);
            AddLine($"{oidName} OBJECT IDENTIFIER ::= {{ {parent} {littleId} }}");
            AddLine();
        }

        /// <summary>
        /// Writes one object using its metadata and syntax, placing it under the name registered
        /// for its parent OID.
        /// </summary>
        private void AddObject(QualeliaSnmpObjectBase obj, QualeliaSnmpOidMetadata md = null, string comment = null)
        {
            md = md ?? _qualeliaSnmp.GetOidMetadata(obj.Oid);

            if (md == null)
            {
                throw new InvalidOperationException($"Cannot find metadata for an oid {obj.Oid}");
            }

            // The parent must already be registered; objects themselves are never added to
            // `_processedOids`, so nothing can be declared beneath an `OBJECT-TYPE` through these
            // adders.
            AddObject(obj.Oid, md.MibName, obj.GetMibSyntaxString(), md.MibDescription, _processedOids[obj.Oid.GetParent()], obj.Oid.GetLeastSignificantSubId(), comment: comment);
        }

        /// <summary>
        /// Writes an `OBJECT-TYPE` block. Access defaults to read-only, and an `INDEX` clause is
        /// written only when an index name is given.
        /// </summary>
        private void AddObject(QualeliaSnmpOid oid, string objName, string syntax, string description, string parent, uint littleId, string comment = null, string access = "read-only", string index = null)
        {
            if (string.IsNullOrWhiteSpace(objName))
            {
                throw new ArgumentNullException(nameof(objName));
            }
            if (string.IsNullOrWhiteSpace(syntax))
            {
                throw new ArgumentNullException(nameof(syntax));
            }
            // An empty description is allowed; only null is rejected.
            if (description == null)
            {
                throw new ArgumentNullException(nameof(description));
            }
            if (string.IsNullOrWhiteSpace(parent))
            {
                throw new ArgumentNullException(nameof(parent));
            }
            
            if (!IsAlphadigitalLowerCamelName(objName))
            {
                throw new FormatException("Wrong object name '" + objName + "'. It should consist only of english letters, digits, underscores and start with a lowercase letter.");
            }

            AddComment($"Object {oid}");
            AddComment(comment);
            AddLine(objName + " OBJECT-TYPE");
            AddLine("\tSYNTAX \t" + syntax);
            AddLine("\tMAX-ACCESS \t" + access);
            AddLine("\tSTATUS \tcurrent");
            // The description is placed inside double quotes unchanged;
            // `NormalizeObjectDescription` replaces inner quotes.
            AddLine("\tDESCRIPTION \t\"" + description + "\"");
            if (index != null)
            {
                AddLine("\tINDEX \t{ " + index + " }");
            }
            AddLine($"\t::= \t{{ {parent} {littleId} }}");
            AddLine();
        }

        #endregion

        #region TAIL
        /// <summary>
        /// A null comment writes nothing, which lets callers pass optional comments straight
        /// through.
        /// </summary>
        private void AddComment(string comment)
        {
            if (comment == null)
            {
                return;
            }
            AddLine("-- " + comment);
        }

        private void AddTail()
        {
            AddLine("END");
        }
        #endregion

        /// <summary>
        /// Appends the text and a platform newline to the builder currently selected by `Generate`.
        /// </summary>
        private void AddLine(string str = "")
        {
            _currentOutputString.AppendLine(str);
        }

        /// <summary>
        /// Turns dots into hyphens, so "3.1" becomes "3-1"; a null OID yields null.
        /// </summary>
        private static string OidToStringWithHyphens(QualeliaSnmpOid oid)
        {
            return oid?.ToString().Replace(".", "-");
        }

        /// <summary>
        /// Returns <b>true</b> if the specified string consists of english letters and digits
        /// and starts with an english letter. Returns <b>false</b> otherwise.
        /// </summary>
        public static bool IsAlphadigitalName(string str)
        {
            // Besides letters and digits, the pattern accepts hyphens after the first character.
            // For example, "a-1" matches and "1a" does not.
            return !string.IsNullOrWhiteSpace(str) && Regex.IsMatch(str, "^[a-zA-Z][a-zA-Z0-9-]*$");
        }
        /// <summary>
        /// Returns <b>true</b> if the specified string consists of english letters and digits
        /// and starts with a lower-case english letter. Returns <b>false</b> otherwise.
        /// </summary>
        public static bool IsAlphadigitalLowerCamelName(string str)
        {
            // Same as `IsAlphadigitalName` but the first character must be a-z. For example,
            // "fsProduct" matches and "FsProduct" does not.
            return !string.IsNullOrWhiteSpace(str) && Regex.IsMatch(str, "^[a-z][a-zA-Z0-9-]*$");
        }
        /// <summary>
        /// Returns <b>true</b> if the specified string consists of english letters and digits
        /// and starts with a upper-case english letter. Returns <b>false</b> otherwise.
        /// </summary>
        public static bool IsAlphadigitalUpperCamelName(string str)
        {
            // Same pattern, but the first character must be A-Z.
            return !string.IsNullOrWhiteSpace(str) && Regex.IsMatch(str, "^[A-Z][a-zA-Z0-9-]*$");
        }

        /// <summary>
        /// Returns <b>true</b> if the character is an english letter,
        /// <b>false</b> otherwise.
        /// </summary>
        public static bool IsEnglishLetter(char c)
        {
            // Only ASCII letters count, so accented or other Unicode letters return false.
            return c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z';
        }
        /// <summary>
        /// Returns <b>true</b> if the character is an english letter or a digit,
        /// <b>false</b> otherwise.
        /// </summary>
        public static bool IsEnglishLetterOrDigit(char c)
        {
            // `Char.IsDigit` accepts any Unicode decimal digit, not only 0-9.
            return IsEnglishLetter(c) || Char.IsDigit(c);
        }
        /// <summary>
        /// Returns <b>true</b> if the character is an english letter, a digit or a hyphen,
        /// <b>false</b> otherwise.
        /// </summary>
        public static bool IsEnglishLetterDigitOrHyphen(char c)
        {
            return IsEnglishLetterOrDigit(c) || c == '-';
        }

        /// <summary>
        /// Converts various strings into a lower-camel object names.
        /// For example, "12 fsDTerror" will be converted to "fsDTerror".
        /// For an empty string or <b>null</b> this method returns the same value.
        /// </summary>
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        public static string NormalizeObjectName(string objectName)
        {
            // Null and empty input are returned unchanged.
            if (string.IsNullOrEmpty(objectName))
            {
                return objectName;
            }

            StringBuilder sb = null;

            // Strips leading non-letters. If the first letter is uppercase, it starts a builder
            // holding that letter in lowercase; otherwise the builder stays null and the input
            // string may be returned as is.
            while (objectName.Length > 0)
            {
                if (!IsEnglishLetter(objectName[0]))
                {
                    objectName = objectName.Substring(1);
                    continue;
                }

                if (Char.IsUpper(objectName[0]))
                {
                    sb = new StringBuilder();
                    sb.Append(Char.ToLower(objectName[0]));
                }
                break;
            }

            // When the builder is null, clean characters are not copied. The first
            // non-alphanumeric character creates the builder from the prefix before it, then
            // skips. For example, "ab-c" gives "abc" and "Foo bar" gives "foobar".
            for (int i = 1; i < objectName.Length; i++)
            {
                var c = objectName[i];
                if (!IsEnglishLetterOrDigit(c))
                {
                    if (sb == null)
                    {
                        sb = new StringBuilder();
                        sb.Append(objectName.Substring(0, i));
                    }
                    continue;
                }

                sb?.Append(c);
            }

            // Input made only of non-letters, such as "123", is reduced to an empty string by the
            // loop and returned empty.
            return sb != null ? sb.ToString() : objectName;
        }

        /// <summary>
        /// Checks whether the specified object name is properly formatted,
        /// and if the name starts with a wildcard symbol, replaces it with the parent object's name.
        /// </summary>
        /// <remarks>
        /// Wildcard symbol denotes that the next symbol has to be uppercase.
        /// For example:
        /// wildcard + "product" will result in "fsProduct"
        /// wildcard + "SomethingElse" will result in "fsSomethingElse"
        /// wildcard + "123meow" will throw an exception
        /// </remarks>
        /// <returns>
        /// Resulting name string.
        /// </returns> 
        /// <exception cref="ArgumentNullException"><paramref name="qualeliaSnmp"/> was not specified.</exception>
        /// <exception cref="FormatException">
        /// <paramref name="name"/> is not a valid lower-camel alphadigital name.
        /// - or -
        /// <paramref name="name"/> will not be a valid lower-camel alphadigital name after a wildcard resolution.
        /// </exception>
        public static string CheckMibNameAndResolveWildcard(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, string name)
        {
            // A null name returns null before qualeliaSnmp is checked, so a null instance does not
            // throw in that case.
            if (name == null)
            {
                return null;
            }

            if (qualeliaSnmp == null)
            {
                throw new ArgumentNullException(nameof(qualeliaSnmp));
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                throw new FormatException("MIB name '" + name + "' cannot be blank");
            }

            // Only the first character is tested for the wildcard; the rest is validated as an
            // ordinary name.
            var hasWildcard = name[0] == QualeliaSnmpOidMetadata.ParentWildcard;
            var newName = hasWildcard ? name.Substring(1) : name;

            if (!IsAlphadigitalName(newName))
            {
                throw new FormatException("MIB name '" + newName + "' is not a proper alphadigital name");
            }

            var c = newName[0];
            if (!IsEnglishLetter(c))
            {
                throw new FormatException("MIB name '" + newName + "' should start with an english letter");
            }

            // After the wildcard, the first letter is raised to uppercase so it can be appended to
            // the parent name. Without the wildcard, it is lowered, so "Foo" becomes "foo".
            c = hasWildcard ? char.ToUpper(c) : char.ToLower(c);
            newName = $"{c}{newName.Substring(1)}";

            var parentName = "";
            if (hasWildcard)
            {
                // Resolving the wildcard needs the OID's parent; a null OID or a parent-less OID
                // throws `InvalidOperationException`.
                var oidParent = oid?.GetParent();

                if (oidParent == null)
                {
                    throw new InvalidOperationException($"Cannot resolve a wildcard for the name '{name}' (OID = {oid}), because cannot get its parent");
                }

                parentName = qualeliaSnmp.GetMibName(oidParent);
                if (string.IsNullOrWhiteSpace(parentName))
                {
                    throw new InvalidOperationException($"Cannot resolve a wildcard for the name '{name}' (OID = {oid}), because its parent's name is null or blank");
                }
                // The parent's name must itself be lower camel, so the combined name also starts
                // lowercase. For example, parent "fs" with wildcard plus "product" gives
                // "fsProduct".
                if (!IsAlphadigitalLowerCamelName(parentName))
                {
                    throw new InvalidOperationException($"Cannot resolve a wildcard for the name '{name}' (OID = {oid}), because its parent's name {parentName} is not a valid mibName");
                }
            }

            // Without a wildcard, `parentName` stays empty and only the case-adjusted name is
            // returned.
            return parentName + newName;
        }

        /// <summary>
        /// Simple method for replacing double quotes with single quotes (ASCII code 39).
        /// </summary>
        public static string NormalizeObjectDescription(string description)
        {
            // Quotes are replaced because `AddObject` wraps every description in double quotes;
            // null stays null.
            return description?.Replace('"', '\'');
        }

    }
}
