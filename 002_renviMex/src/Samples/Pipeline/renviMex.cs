/*
 * Defines the contracts of an SNMP agent pipeline (response sending, logging, request
 * authentication, message handling), then the object identifier type the rest of the code keys on.
 * QualeliaSnmpOid holds an ordered list of unsigned sub-ids and builds SharpSnmpLib's
 * ObjectIdentifier from it on first use. Tables derive entry, column and cell OIDs by appending
 * sub-ids to their own OID, and they create and delete those objects through the owning
 * QualeliaSnmp instance. All columns of a table must exist before its first row, because each row
 * creates one cell per existing column plus an index cell. A user account turns its settings into
 * a SharpSnmpLib privacy provider, and the version 3 trap path passes the inherited
 * PrivacyProvider into the message it sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Security;

namespace Samples.Pipeline
{
    /// <summary>
    /// Listener binding.
    /// </summary>
    public interface IListenerBinding
    {
        /// <summary>
        /// Sends response.
        /// </summary>
        /// <param name="response">SNMP message.</param>
        /// <param name="receiver">Receiver.</param>
        void SendResponse(ISnmpMessage response, EndPoint receiver);

        /// <summary>
        /// Sends response asynchronously.
        /// </summary>
        /// <param name="response">SNMP message.</param>
        /// <param name="receiver">Receiver.</param>
        /// <returns>Task, careful, this method does not catch socket level exceptions, caller must handle them.</returns>
        Task SendResponseAsync(ISnmpMessage response, EndPoint receiver);

        /// <summary>
        /// Endpoint end that you are listening to.
        /// </summary>
        IPEndPoint Endpoint { get; }
    }

    /// <summary>
    /// Logger interface.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Takes a log of the current request.
        /// </summary>
        /// <param name="context">Context.</param>
        void Log(ISnmpContext context);
    }

    /// <summary>
    /// Membership provider.
    /// </summary>
    public interface IMembershipProvider
    {
        /// <summary>
        /// Authenticates a request.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <returns>True if the request is valid, false otherwise.</returns>
        bool AuthenticateRequest(ISnmpContext context);
    }

    /// <summary>
    /// Message handler.
    /// </summary>
    public interface IMessageHandler
    {
        /// <summary>
        /// Entry point of a message handler.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="store">Store that IMessageHandlers can manipulate.</param>
        void Handle(ISnmpContext context, ObjectStore store);
    }
}

namespace renviMex
{
    #region Object ID (OID) & MIB database

    /// <summary>
    ///     Represents an object identifier (OID).
    /// </summary>
    /// <remarks>
    /// OIDs are order-sensitive.
    /// </remarks>
    [Serializable]
    public class QualeliaSnmpOid : IEquatable<QualeliaSnmpOid>, IComparable<QualeliaSnmpOid>
    {
        /// <summary>
        /// Cache of the SharpSnmpLib form of this OID. It is not serialized, so after
        /// deserialization it is null and LextmOid rebuilds it from the list on first access.
        /// </summary>
        [NonSerialized] 
        private ObjectIdentifier _lextmOid;

        /// <summary>
        /// Cached hash, where 0 means "not computed yet". CalculateHash never stores 0, so the list
        /// is summed at most once per instance; after deserialization the field is 0 again and the
        /// hash is recomputed.
        /// </summary>
        [NonSerialized] 
        private int _hashcode;

        /// <summary>
        /// Sub-ids in order from root to leaf. Nothing outside the class gets this list:
        /// ToNumerical hands out a copy, and only Shorten changes it, on a fresh copy before any
        /// cache is filled, so both caches stay in step with the contents.
        /// </summary>
        private readonly List<uint> _list;

        /// <summary>
        ///     Gets the number of elements.
        /// </summary>
        public int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        ///     Indexer.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns>Element at index.</returns>
        public uint this[int index]
        {
            get { return _list[index]; }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="QualeliaSnmpOid" /> class.
        /// </summary>
        /// <param name="value">Value.</param>
        public QualeliaSnmpOid(uint value)
        {
            // A single sub-id always gives a non-empty OID, so no emptiness check is needed here.
            _list = new List<uint>(1) { value };
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="QualeliaSnmpOid" /> class.
        /// </summary>
        /// <param name="list">List of unsigned integers.</param>
        public QualeliaSnmpOid(IEnumerable<uint> list)
        {
            // The input is copied into a list this OID owns, so later changes to the caller's
            // sequence cannot alter it. An empty sequence throws ArgumentException from
            // CheckForNonEmpty; a null sequence makes AddRange throw ArgumentNullException.
            var newList = new List<uint>();
            newList.AddRange(list);
            _list = newList;
            CheckForNonEmpty();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="QualeliaSnmpOid" /> class.
        /// </summary>
        /// <param name="str">String.</param>
        public QualeliaSnmpOid(string str)
        {
            // StringToUint rejects null and blank text, and splitting non-blank text gives at
            // least one piece, so the result is never empty and needs no further check.
            _list = StringToUint(str);
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="QualeliaSnmpOid" /> class.
        /// </summary>
        /// <param name="prefix">Prefix.</param>
        /// <param name="suffix">Suffix.</param>
        public QualeliaSnmpOid(IEnumerable<uint> prefix, IEnumerable<uint> suffix)
        {
            // Prefix and suffix are copied into one new list; the check fails only when both are
            // empty.
            var newList = new List<uint>();
            newList.AddRange(prefix);
            _list = newList;
            _list.AddRange(suffix);
            CheckForNonEmpty();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="QualeliaSnmpOid" /> class.
        /// </summary>
        /// <param name="prefix">Prefix.</param>
        /// <param name="suffix">Suffix.</param>
        public QualeliaSnmpOid(QualeliaSnmpOid prefix, QualeliaSnmpOid suffix)
        {
            // The capacity covers only the prefix; the list grows when the suffix is added.
            // Neither operand's list is changed.
            var prefixList = prefix._list;
            var newList = new List<uint>(prefixList.Count);
            newList.AddRange(prefixList);
            _list = newList;
            _list.AddRange(suffix._list);
            CheckForNonEmpty();
        }

        /// <summary>
        /// Constructs an QualeliaSnmpOid that is `parentOid` + `leastIdItem`.
        /// </summary>
        /// <param name="parentOid">Ba, like for example "1.3.6.1.2.1.1"</param>
        /// <param name="leastIdItem">Say 4</param>
        public QualeliaSnmpOid(QualeliaSnmpOid parentOid, uint leastIdItem)
        {
            // Let the expected return value be 1.3.6.1.2.1.1.4
            var parentList = parentOid._list;
            // The capacity is exact, and the result always has at least one element, so no
            // emptiness check is made.
            var newList = new List<uint>(1 + parentList.Count);
            newList.AddRange(parentList);
            newList.Add(leastIdItem);
            _list = newList;
        }

        /// <summary>
        /// Internal constructor given a Lextm oid.
        /// </summary>
        /// <param name="lextmOid">Lextm oid.</param>
        internal QualeliaSnmpOid(ObjectIdentifier lextmOid)
            : this(lextmOid.ToNumerical())
        {
        }

        /// <summary>
        /// Guards the constructors that take arbitrary sequences; every other operation assumes at
        /// least one sub-id.
        /// </summary>
        private void CheckForNonEmpty()
        {
            if (_list.Count == 0)
            {
                throw new ArgumentException("Trying to create an empty OID");
            }
        }

        private static List<uint> StringToUint(string str)
        {
            if (str == null)
                throw new ArgumentNullException(nameof(str));
            if (string.IsNullOrWhiteSpace(str))
                throw new ArgumentException("Argument is empty or blank", nameof(str));
            // Splitting on '.' alone means "1.3." yields a trailing empty piece, which fails to
            // parse below.
            var splitStr = str.Split('.');
            var uintList = new List<uint>();
            foreach (var strItem in splitStr)
            {
                if (uint.TryParse(strItem, out var uintItem))
                {
                    uintList.Add(uintItem);
                }
                else
                {
                    // The first bad piece stops parsing; no partial OID is returned.
                    throw new ArgumentException("Parameter '" + strItem + "' is not of uint type", nameof(str));
                }
            }
            return uintList;
        }

        /// <summary>
        /// Built once from an array copy of the list and then reused, for the calls that need
        /// SharpSnmpLib's identifier type.
        /// </summary>
        internal ObjectIdentifier LextmOid
        {
            get
            {
                if (_lextmOid != null)
                {
                    return _lextmOid;
                }
                _lextmOid = new ObjectIdentifier(_list.ToArray());
                return _lextmOid;
            }
        }

        /// <summary>
        /// Tests whether the OID starts with the given prefix OID.
        /// Example: if <em>this</em> is <c>1.2.3.4.5.6.7</c>
        /// and the <paramref name="oidPrefix"/> OID is <c>1.2.3.4</c>, it returns true.
        /// </summary>
        /// <param name="oidPrefix">The prefix OID</param>
        /// <returns>True if the OID starts with the prefix OID, otherwise false</returns>
        public bool StartsWith(QualeliaSnmpOid oidPrefix)
        {
            // A prefix longer than this OID can never match. A prefix equal to the whole OID
            // passes the loop and returns true.
            if (_list.Count < oidPrefix.Count)
            {
                return false;
            }
            for (var index = 0; index < oidPrefix.Count; index++)
            {
                if (oidPrefix[index] != _list[index])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the given prefix from the beginning of the OID and
        /// returns the remaining as OID.
        /// If the OID does not start with the given prefix, null is returned.
        /// </summary>
        /// <param name="prefix">the OID prefix to remove</param>
        /// <returns>the OID part without the given prefix or null</returns>
        public QualeliaSnmpOid Split(QualeliaSnmpOid prefix)
        {
            // For 1.3.6.1.2 split by 1.3.6 the loop copies [1, 2]. When the prefix equals the
            // whole OID the copied list is empty, and the constructor then throws
            // ArgumentException instead of returning null.
            if (!StartsWith(prefix))
            {
                return null;
            }
            var split = new List<uint>();
            for (var index = prefix._list.Count; index < _list.Count; index++)
            {
                split.Add(_list[index]);
            }
            return new QualeliaSnmpOid(split);
        }

        /// <summary>
        /// Gets least significant sub-id.
        /// </summary>
        /// <remarks>For example, if oid is 1.2.3.4 then the least significant sub-id is 4.</remarks>
        /// <returns>Least significant sub-id.</returns>
        /// <exception cref="InvalidOperationException">For empty OID, it is not possible to get least significant sub-id.</exception>
        public uint GetLeastSignificantSubId()
        {
            // Constructors keep the list non-empty, so this guard only fires if that rule is
            // broken.
            if (Count < 1)
            {
                throw new InvalidOperationException("Cannot get least significant sub-id for an empty OID");
            }

            return _list[Count - 1];
        }

        /// <summary>
        /// Drops the last sub-id in place. It is used only on the copy made in GetParent, which is
        /// why it stays private: shortening a shared OID would invalidate its cached hash and
        /// SharpSnmpLib identifier.
        /// </summary>
        private void Shorten()
        {
            if (Count < 1)
            {
                return;
            }

            _list.RemoveAt(_list.Count - 1);
        }

        /// <summary>
        /// Constructs and returns the parent of the oid.
        /// Examples:
        /// <c>1.2.3</c> => <c>1.2</c>
        /// <c>1.2.3.4.5 => 1.2.3.4</c>
        /// NOTE: an OID of a single element can't have a parent.
        /// </summary>
        /// <returns>Parent of the oid; null, if we have reached the root.</returns>
        public QualeliaSnmpOid GetParent()
        {
            // A one-element OID has no parent, so the chain built by GetParents ends here.
            if (Count <= 1)
            {
                return null;
            }
            // The parent starts as a copy of this list, so this OID is not changed by Shorten.
            var parent = new QualeliaSnmpOid(_list);
            parent.Shorten();
            return parent;
        }

        /// <summary>
        /// Constructs and returns list of parents of the oid, excluding the single-element root.
        /// NOTE: an OID of a single element can't have a parent.
        /// </summary>
        /// <returns>Parents of the oid; empty list, if we have reached the root (or no parents).</returns>
        public List<QualeliaSnmpOid> GetParents()
        {
            var parents = new List<QualeliaSnmpOid>();
            var parent = GetParent();
            while (parent != null)
            {
                parents.Add(parent);
                parent = parent.GetParent();
            }

            parents.Reverse();
            return parents;
        }

        /// <summary>
        ///     Returns an array of <see cref="uint" />.
        /// </summary>
        /// <returns>Array of <see cref="uint" />.</returns>
        public uint[] ToNumerical()
        {
            // Returns a new array, so callers can change it without affecting this OID.
            return _list.ToArray();
        }

        /// <summary>
        ///     Returns a dot-separated string representation of the <see cref="QualeliaSnmpOid" />.
        /// </summary>
        /// <returns>Dot-separated string representation of this object ID.</returns>
        public override string ToString()
        {
            // Each sub-id gets a trailing dot and the last dot is trimmed: [1, 3, 6] becomes
            // "1.3.6." and then "1.3.6".
            return _list.Aggregate("", (current, u) => current + $"{u}.").TrimEnd('.');
        }

        /// <summary>
        ///     Defines the implicit conversion of an <see cref="QualeliaSnmpOid" /> to an array of <see cref="uint" />.
        /// </summary>
        /// <param name="oid">The OID to convert.</param>
        /// <returns>OID as an array of <see cref="uint" />.</returns>
        public static implicit operator uint[](QualeliaSnmpOid oid)
        {
            // Goes through ToNumerical, so the array is a copy; a null OID throws
            // NullReferenceException.
            return oid.ToNumerical();
        }

        /// <summary>
        ///     Defines the implicit conversion of uint[] to an <see cref="QualeliaSnmpOid" />.
        /// </summary>
        /// <param name="oidAsUints">The OID as an array of <see cref="uint" />.</param>
        /// <returns>OID as an <see cref="QualeliaSnmpOid" />.</returns>
        public static implicit operator QualeliaSnmpOid(uint[] oidAsUints)
        {
            // Uses the sequence constructor, so an empty array throws ArgumentException.
            return new QualeliaSnmpOid(oidAsUints);
        }

        /// <summary>
        ///     Defines the implicit conversion of string to an <see cref="QualeliaSnmpOid" />.
        /// </summary>
        /// <param name="oidAsString">The OID as a dot-separated string.</param>
        /// <returns>OID as an <see cref="QualeliaSnmpOid" />.</returns>
        public static implicit operator QualeliaSnmpOid(string oidAsString)
        {
            // Parsing errors surface here as the ArgumentException or ArgumentNullException thrown
            // by StringToUint.
            return new QualeliaSnmpOid(oidAsString);
        }

        /// <summary>
        ///     Add two oids together.
        /// </summary>
        /// <param name="oidPrefix">Prefix part.</param>
        /// <param name="oidSuffix">Suffix part.</param>
        /// <returns><see cref="QualeliaSnmpOid" /> that has the prefix and suffix combined.</returns>
        public static QualeliaSnmpOid operator +(QualeliaSnmpOid oidPrefix, QualeliaSnmpOid oidSuffix)
        {
            // Builds a new OID; neither operand is modified, so OIDs can be combined freely.
            return new QualeliaSnmpOid(oidPrefix, oidSuffix);
        }

        /// <summary>
        ///     Add an oid with a UInt32 to create a new oid.
        /// </summary>
        /// <param name="oidPrefix">Prefix part.</param>
        /// <param name="oidSuffix">Suffix part.</param>
        /// <returns><see cref="QualeliaSnmpOid" /> that has the prefix and suffix combined.</returns>
        public static QualeliaSnmpOid operator +(QualeliaSnmpOid oidPrefix, uint oidSuffix)
        {
            // Appends one sub-id, for example table OID 1.2.3 plus 1 gives entry OID 1.2.3.1.
            return new QualeliaSnmpOid(oidPrefix, oidSuffix);
        }

        /// <summary>
        ///     Add an oid with a dot-separated string to create a new oid.
        /// </summary>
        /// <param name="oidPrefix">Prefix part.</param>
        /// <param name="oidSuffix">Suffix part.</param>
        /// <returns><see cref="QualeliaSnmpOid" /> that has the prefix and suffix combined.</returns>
        public static QualeliaSnmpOid operator +(QualeliaSnmpOid oidPrefix, string oidSuffix)
        {
            return oidPrefix + (QualeliaSnmpOid) oidSuffix; //implicit operator to the rescue
        }

        /// <summary>
        ///     Subtracts the right operand from the left operand and returns the result.
        /// </summary>
        /// <param name="fullOid">The OID to subtract the prefix from.</param>
        /// <param name="oidPrefix">The prefix to subtract from the left operand. </param>
        /// <returns>OID containing the result of the subtraction. If the subtraction fails, null is returned.</returns>
        public static QualeliaSnmpOid operator -(QualeliaSnmpOid fullOid, QualeliaSnmpOid oidPrefix)
        {
            // Returns null when the right operand is not a prefix of the left, so callers must
            // check the result.
            return fullOid.Split(oidPrefix);
        }

        /// <summary>
        /// Weighted sum where the weight depends on position and length. For [1, 3]: index 1 adds 3
        /// * (7 + 2 - 1) = 24, index 0 adds 1 * (7 + 2 - 0) = 9, giving 33. Equal lists always give
        /// equal sums, which Equals relies on through CompareTo.
        /// </summary>
        private void CalculateHash()
        {
            _hashcode = 0;
            for (var index = _list.Count - 1; index >= 0; index--)
            {
                _hashcode += (int) _list[index]*(7 + _list.Count - index);
            }
            // 0 is reserved for "not computed", so a genuine sum of 0, for example for the OID 0,
            // is stored as 1 and cached like any other value.
            if (_hashcode == 0)
                _hashcode = 1;
        }

        /// <summary>
        ///     <inheritdoc />
        /// </summary>
        public override int GetHashCode()
        {
            // Computed lazily on first request and reused after that.
            if (_hashcode == 0) 
                CalculateHash();
            return _hashcode;
        }

        /// <summary>
        ///     <inheritdoc />
        /// </summary>
        public override bool Equals(object obj)
        {
            // A non-OID argument becomes null through the cast, and since this instance is not
            // null the result is false.
            return Equals(this, obj as QualeliaSnmpOid);
        }

        /// <summary>
        ///     <inheritdoc />
        /// </summary>
        public bool Equals(QualeliaSnmpOid other)
        {
            return Equals(this, other);
        }

        /// <summary>
        /// The operands are compared as object so that == here is a reference test and does not
        /// call the overloaded operator, which calls this method and would recurse. The same
        /// instance or two nulls are equal, one null is not, and otherwise equality means CompareTo
        /// returns 0, that is, same length and same sub-ids.
        /// </summary>
        private static bool Equals(IComparable<QualeliaSnmpOid> left, QualeliaSnmpOid right)
        {
            object l = left;
            object r = right;
            if (l == r)
            {
                return true;
            }
            if (l == null || r == null)
            {
                return false;
            }
            return left.CompareTo(right) == 0;
        }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns a number that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// A positive value means that is greater than the other object, 0 means equal and a negative shows the other object is greater.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>A value that indicates the relative order of the objects being compared.</returns>
        public int CompareTo(QualeliaSnmpOid other)
        {
            // The comparison operators < and > reach this with a null right operand and throw; a
            // null left operand throws NullReferenceException before getting here. Only == and !=
            // accept nulls.
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            // Lexicographic order: 1.3.6 against 1.3.7 returns -1 at the third sub-id. When one is
            // a prefix of the other the length difference decides, so 1.3 against 1.3.6 gives 2 -
            // 3 = -1 and the shorter sorts first. Only the sign of the result is meaningful.
            var min = _list.Count < other._list.Count ? _list.Count : other._list.Count;
            for (var i = 0; i < min; i++)
            {
                if (_list[i] > other._list[i])
                {
                    return 1;
                }
                if (_list[i] < other._list[i])
                {
                    return -1;
                }
            }
            return _list.Count - other._list.Count;
        }

        /// <summary>
        /// Checks if one object is equal to the other.
        /// </summary>
        /// <returns>Returns true if left is equal to right.</returns>
        public static bool operator ==(QualeliaSnmpOid left, QualeliaSnmpOid right)
        {
            // Routes to the private static Equals, so null operands are handled without throwing.
            return Equals(left, right);
        }

        /// <summary>
        /// Checks if one object is different from the other.
        /// </summary>
        /// <returns>Returns true if left is not equal to right.</returns>
        public static bool operator !=(QualeliaSnmpOid left, QualeliaSnmpOid right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Checks if one object is greater than the other based on <see cref="CompareTo(QualeliaSnmpOid)" />.
        /// </summary>
        /// <returns>Returns true if left is greater than right.</returns>
        public static bool operator >(QualeliaSnmpOid left, QualeliaSnmpOid right)
        {
            // Throws if either operand is null; see CompareTo.
            return left.CompareTo(right) > 0;
        }

        /// <summary>
        /// Checks if one object is smaller than the other based on <see cref="CompareTo(QualeliaSnmpOid)" />.
        /// </summary>
        /// <returns>Returns true if left is smaller than right.</returns>
        public static bool operator <(QualeliaSnmpOid left, QualeliaSnmpOid right)
        {
            // Throws if either operand is null; see CompareTo.
            return left.CompareTo(right) < 0;
        }
    }

    /// <summary>
    /// Metadata about a MIB or object identifier (OID).
    /// </summary>
    public class QualeliaSnmpOidMetadata
    {
        /// <summary>
        /// The OID.
        /// </summary>
        public QualeliaSnmpOid Oid { get; }

        /// <summary>
        /// Informational caption shown in the UI.
        /// </summary>
        public string GuiCaption { get; set; }

        /// <summary>
        /// The MIB name.
        /// </summary>
        public string MibName { get; set; }

        /// <summary>
        /// The MIB description.
        /// </summary>
        public string MibDescription { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="oid">Oid.</param>
        /// <param name="mibName">MIB name.</param>
        /// <param name="mibDescription">MIB description.</param>
        /// <param name="guiCaption">GUI caption.</param>
        public QualeliaSnmpOidMetadata(QualeliaSnmpOid oid, string mibName = null, string mibDescription = null, string guiCaption = null)
        {
            // The OID is stored as given, without a null check; the texts may be null and are
            // later printed as empty by ToString.
            Oid = oid;
            MibName = mibName;
            GuiCaption = guiCaption;
            MibDescription = mibDescription;
        }

        /// <summary>
        /// Clone constructor.
        /// </summary>
        /// <param name="md">MIB to copy.</param>
        public QualeliaSnmpOidMetadata(QualeliaSnmpOidMetadata md)
        {
            // Shallow copy: the OID instance is shared, and only the three strings can be changed
            // independently afterwards.
            Oid = md.Oid;
            MibName = md.MibName;
            GuiCaption = md.GuiCaption;
            MibDescription = md.MibDescription;
        }

        /// <summary>
        /// Wildcard for MIB description that means 'Unchanged'.
        /// </summary>
        public static char ParentWildcard => '~';

        /// <summary>
        /// <inheritdoc cref="object.ToString" />
        /// </summary>
        public override string ToString()
        {
            // Null parts concatenate as empty text, so metadata with only a name and caption
            // prints as "name, , caption".
            return MibName + ", " + MibDescription + ", " + GuiCaption;
        }
    }

    #endregion Object ID (OID) & MIB database
    
    /// <summary>
    /// Contains an qualelia SNMP user account.
    /// </summary>
    [Serializable]
    public record QualeliaSnmpUserAccount
    {
        /// <summary>
        /// SNMPv3 Username.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// The authentication password that is send to the agent.
        /// Not to be confused with the <see cref="EncryptionKey"/> that is used within the qualelia SNMP library for decrypting.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// A key used to encrypt a message.
        /// </summary>
        public string EncryptionKey { get; set; }

        /// <summary>
        /// Algorithm used for authorization.
        /// </summary>
        public QualeliaSnmpAuthenticationAlgorithm AuthAlgorithm { get; set; }

        /// <summary>
        /// Algorithm used for encryption.
        /// </summary>
        public QualeliaSnmpEncryptionAlgorithm EncrAlgorithm { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public QualeliaSnmpUserAccount()
        {
            
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="authAlg">Authentication algorithm</param>
        /// <param name="encryptionKey">Encryption key</param>
        /// <param name="encrAlg">Encryption algorithm</param>
        public QualeliaSnmpUserAccount(string username, string password, QualeliaSnmpAuthenticationAlgorithm authAlg, string encryptionKey, QualeliaSnmpEncryptionAlgorithm encrAlg)
        {
            // The constructor only assigns; no value is validated until CreatePrivacyProvider maps
            // the algorithms.
            Username = username;
            Password = password;
            EncryptionKey = encryptionKey;
            AuthAlgorithm = authAlg;
            EncrAlgorithm = encrAlg;
        }
        
        /// <summary>
        /// Builds a new provider from the current property values on every call, so changing the
        /// account affects only providers created afterwards.
        /// </summary>
        internal IPrivacyProvider CreatePrivacyProvider()
        {
            // The password feeds the authentication provider and the encryption key the privacy
            // provider; both are wrapped as OctetString as the SharpSnmpLib constructors require.
            return QualeliaSnmpPrivacyProviderFactory.Create(AuthAlgorithm, EncrAlgorithm, new OctetString(Password),
                new OctetString(EncryptionKey));
        }
    }

    /// <summary>
    /// Static class that creates privacy providers for SNMPv3 message.
    /// </summary>
    internal static class QualeliaSnmpPrivacyProviderFactory
    {
        /// <summary>
        ///  Creates a privacy provider that gets a password for authentication and a password or key for encryption.
        ///  The providers expect decrypted passwords.
        /// </summary>
        /// <param name="authAlg">The SNMP authentication algorithm.</param>
        /// <param name="encrAlg">The SNMP encryption algorithm.</param>
        /// <param name="password">The authentication password.</param>
        /// <param name="encrKey">The encryption key or, for <see cref="QualeliaSnmpEncryptionAlgorithm.None"/> the encryption password.</param>
        /// <returns>Created privacy provider.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Either the authentication or the encryption algorthm is not supported.</exception>
        public static IPrivacyProvider Create(QualeliaSnmpAuthenticationAlgorithm authAlg,
            QualeliaSnmpEncryptionAlgorithm encrAlg, OctetString password, OctetString encrKey)
        {
            // The authentication provider is chosen first because every privacy provider built
            // below wraps it.
            IAuthenticationProvider authProv;
            switch (authAlg)
            {
                case QualeliaSnmpAuthenticationAlgorithm.Sha:
                    authProv = new SHA1AuthenticationProvider(password);
                    break;
                case QualeliaSnmpAuthenticationAlgorithm.Md5:
                    authProv = new MD5AuthenticationProvider(password);
                    break;
                case QualeliaSnmpAuthenticationAlgorithm.Sha256:
                    authProv = new SHA256AuthenticationProvider(password);
                    break;
                case QualeliaSnmpAuthenticationAlgorithm.Sha384:
                    authProv = new SHA384AuthenticationProvider(password);
                    break;
                case QualeliaSnmpAuthenticationAlgorithm.Sha512:
                    authProv = new SHA512AuthenticationProvider(password);
                    break;
                // Any enum value outside these five throws before the encryption algorithm is
                // examined.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The encryption choice decides the outer provider type; each one receives the same
            // authentication provider.
            switch (encrAlg)
            {
                case QualeliaSnmpEncryptionAlgorithm.Des:
                    return new DESPrivacyProvider(encrKey, authProv);

                case QualeliaSnmpEncryptionAlgorithm.Aes128:
                    return new AESPrivacyProvider(encrKey, authProv);

                case QualeliaSnmpEncryptionAlgorithm.Aes192:
                    return new AES192PrivacyProvider(encrKey, authProv);

                case QualeliaSnmpEncryptionAlgorithm.Aes256:
                    return new AES256PrivacyProvider(encrKey, authProv);

                // With no encryption the key is ignored and only authentication is applied.
                case QualeliaSnmpEncryptionAlgorithm.None:
                    return new DefaultPrivacyProvider(authProv);

                // An unmapped encryption value throws ArgumentOutOfRangeException even though the
                // authentication provider was already built.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    ///     Typed table.
    /// </summary>
    internal class QualeliaSnmpTable : IComparable<QualeliaSnmpTable>
    {
        /// <summary>
        /// Owner in which every column, index and cell object of this table is created and from
        /// which rows are deleted; the table itself stores no values.
        /// </summary>
        private readonly QualeliaSnmp _qualeliaSnmp;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="qualeliaSnmp">qualelia SNMP.</param>
        /// <param name="oid">The OID of the table.</param>
        /// <param name="mibName">The MIB name of the table.</param>
        /// <param name="mibDescription">The MIB description of the table.</param>
        public QualeliaSnmpTable(QualeliaSnmp qualeliaSnmp, QualeliaSnmpOid oid, string mibName, string mibDescription)
        {
            // The owner is set first because the index column is created through it further down
            // in this constructor.
            _qualeliaSnmp = qualeliaSnmp;
            
            Oid = oid;
            EntryOid = Oid + 1;
            MibName = mibName;
            MibDescription = mibDescription;
            Columns = new List<QualeliaSnmpObjectBase>();

            // Create an index column that, even if it does not strictly need to be an own GROUP object with a value,
            // that value can be added to the qualelia SNMP metadata. This way, the MIB export to display column titles in the
            // statistics and to describe the metadata is more useful.
            var indexOid = EntryOid + 0;
            // The index column sits at sub-id 0 below the entry, for example 1.2.3.1.0, with type
            // Uint32 and a name of MibName plus "Index". It is kept separate from Columns, so
            // lookups over Columns never see it.
            IndexColumn = _qualeliaSnmp
                .CreateUserObject(indexOid, true, null, QualeliaSnmpValueType.Uint32, MibName + "Index", "Index for " + MibName, null, null, false);

            // Rows can only be counted from here on; CreateColumn refuses once this is above zero.
            RowCount = 0;
        }

        /// <summary>
        ///     Gets the table oid.
        /// </summary>
        public QualeliaSnmpOid Oid { get; }

        /// <summary>
        ///     Gets the entry's Oid.
        /// </summary>
        public QualeliaSnmpOid EntryOid { get; }

        /// <summary>
        ///     Gets the table's metadata.
        /// </summary>
        public string MibName { get; }

        /// <summary>
        ///     Gets the table's metadata.
        /// </summary>
        public string MibDescription { get; }

        /// <summary>
        /// Gets the list of columns in the table.
        /// </summary>
        public List<QualeliaSnmpObjectBase> Columns { get; }

        /// <summary>
        /// Gets the special column containing the index of the row.
        /// </summary>
        public QualeliaSnmpObjectBase IndexColumn { get; }

        /// <summary>
        /// Gets the current number of rows in the table.
        /// </summary>
        public int RowCount { get; private set; }

        /// <summary>
        /// Creates a column.
        /// </summary>
        /// <param name="columnId">Column id (least significant OID element).</param>
        /// <param name="mibName">MIB name of the column.</param>
        /// <param name="mibDescription">MIB description of the column.</param>
        /// <param name="valueType">Column's value type.</param>
        public void CreateColumn(uint columnId, string mibName, string mibDescription, QualeliaSnmpValueType valueType)
        {
            // Columns are told apart by their last sub-id, so a second column with the same id
            // throws ArgumentException. The index column is not in Columns and takes no part in
            // this check.
            if (Columns.Find(c => c.Oid.GetLeastSignificantSubId() == columnId) != null)
            {
                throw new ArgumentException($"A column with id {columnId} already exists.");
            }

            // Columns must all exist before the first row because CreateRow makes cells only for
            // columns present at that moment; a later column would leave earlier rows without a
            // cell. This throws a plain Exception, not an ArgumentException.
            if (RowCount != 0)
            {
                throw new Exception("A column can only be added to an empty table.");
            }

            var oid = EntryOid + columnId;
            var column = _qualeliaSnmp.CreateUserObject(oid, true, null, valueType, mibName, mibDescription, null, null, false);
            Columns.Add(column);
        }

        /// <summary>
        /// Creates a table row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colData">Data for the row.</param>
        /// <param name="handler">Handler to be invcoked when the value is requested.</param>
        /// <param name="tag">User tag.</param>
        public void CreateRow(uint rowIndex, Object[] colData, EventHandler<QualeliaSnmpObjectValueRequestedEventArgs> handler, object tag)
        {
            // Row index is also a column, but a special one
            var idColumnMetadata = _qualeliaSnmp.GetOidMetadata(IndexColumn.Oid);
            // The index cell is the index column OID plus the row index, for example 1.2.3.1.0.7
            // for row 7, and its value is the row index itself. The ?. operators pass null name
            // and description when no metadata is returned for the index column.
            _qualeliaSnmp.CreateUserObject(IndexColumn.Oid + rowIndex, true, rowIndex, IndexColumn.ValueType,
                idColumnMetadata?.MibName, idColumnMetadata?.MibDescription, null, null, true);

            // colData is matched to Columns by position. A null or shorter array leaves the
            // remaining cells with null data, and extra entries beyond the column count are
            // ignored.
            for (var index = 0; index < Columns.Count; index++)
            {
                object data = null;
                if ((colData != null) && (index < colData.Length))
                {
                    data = colData[index];
                }

                var column = Columns[index];
                // Cell OID is the column OID plus the row index: column 1.2.3.1.2 and row 7 give
                // 1.2.3.1.2.7.
                var oid = column.Oid + rowIndex;
                // Every cell of the row gets the same handler and tag and no name of its own.
                _qualeliaSnmp.CreateUserObject(oid, true, data, column.ValueType, null, null, handler, tag, true);
            }

            // Counts calls, not distinct indexes, so creating the same row index twice adds 2.
            RowCount++;
        }

        /// <summary>
        /// Removes all rows in the table.
        /// </summary>
        public void RemoveAllRows()
        {
            // All deletion is delegated to the owner under the table OID. The Columns list is left
            // as it is, and since RowCount returns to zero, CreateColumn is allowed again.
            _qualeliaSnmp.DeleteMultipleObjects(Oid);
            RowCount = 0;
        }

        /// <summary>
        /// Gets an <see cref="QualeliaSnmpObjectInfo" /> structure for the given OID.
        /// </summary>
        /// <param name="oid">The OID to look for in the table.</param>
        /// <returns>An <see cref="QualeliaSnmpObjectInfo" /> structure or null, if the OID is not in the table.</returns>
        public QualeliaSnmpObjectInfo GetObjectInfo(QualeliaSnmpOid oid)
        {
            // Is the OID equal to the table OID?
            if (oid == Oid)
            {
                // For a table named "myTable" this reports the type "SEQUENCE OF MyTableEntry",
                // built from GetEntryType and GetSyntaxString.
                return new QualeliaSnmpObjectInfo(oid)
                    { MibName = MibName, MibDescription = MibDescription, ValueType = QualeliaSnmpValueType.Unknown, MibDataType = GetSyntaxString(GetEntryType()) };
            }

            // Is the OID equal to the table Entry OID?
            if (oid == EntryOid)
            {
                // The entry gets the name "myTableEntry" and the type "MyTableEntry" for the same
                // table, with an empty description.
                return new QualeliaSnmpObjectInfo(oid)
                    { MibName = GetEntryName(), MibDescription = "", ValueType = QualeliaSnmpValueType.Unknown, MibDataType = GetEntryType() };
            }

            // Is the OID equal to a column OID?
            foreach (var item in Columns)
            {
                // Only column OIDs match; cell OIDs and the index column OID fall through to the
                // null result.
                if (item.Oid == oid)
                {
                    return new QualeliaSnmpObjectInfo(item);
                }
            }

            // The OID is elswhere.
            return null;
        }

        /// <summary>
        /// Appends "Entry" to the table name unchanged, for example "myTable" gives "myTableEntry".
        /// </summary>
        internal string GetEntryName()
        {
            return MibName + "Entry";
        }

        /// <summary>
        /// Upper-cases the first character, so "myTable" gives "MyTableEntry". An empty MibName
        /// makes the indexer throw IndexOutOfRangeException, and a null one throws
        /// NullReferenceException.
        /// </summary>
        internal string GetEntryType()
        {
            return char.ToUpper(MibName[0]) + MibName.Substring(1) + "Entry";
        }

        /// <summary>
        /// Prefixes "SEQUENCE OF ", the form used for the table object's data type in
        /// GetObjectInfo.
        /// </summary>
        internal static string GetSyntaxString(string entryType)
        {
            return "SEQUENCE OF " + entryType;
        }

        public int CompareTo(QualeliaSnmpTable other)
        {
            // Orders tables by their OIDs, using the lexicographic rule of
            // QualeliaSnmpOid.CompareTo.
            return this.Oid.CompareTo(other.Oid);
        }
    }

    /// <summary>
    ///     SNMP Trap class.
    /// </summary>
    public class QualeliaSnmpTrap : QualeliaSnmpNotificationBase
    {
        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="lib">qualelia SNMP.</param>
        public QualeliaSnmpTrap(QualeliaSnmp lib) : base(lib)
        {
        }

        /// <summary>
        ///     Sends the trap.
        /// </summary>
        /// <param name="requestId">Request Id.</param>
        /// <param name="oid">OID to send.</param>
        /// <param name="vars">Variables to send.</param>
        /// <param name="endPoint">Target IP end point.</param>
        /// <returns>Task of the send operation.</returns>
        protected override Task StartSend(int requestId, ObjectIdentifier oid, List<Variable> vars, IPEndPoint endPoint)
        {
            // The protocol version decides which message form is built; community, local address,
            // user and privacy provider all come from the base class.
            switch (ProtocolVersion)
            {
                case VersionCode.V1:
                    // Version 1 trap with the given OID as enterprise, the local address as agent,
                    // generic code LinkUp, specific code 0, and the library's system uptime as
                    // timestamp.
                    return new TrapV1Message(Lextm.SharpSnmpLib.VersionCode.V1, LocalIp, new OctetString(CommunityString), oid,
                        GenericCode.LinkUp, 0, Lib.ValueMib2SystemUpTime, vars).SendAsync(endPoint);
                case VersionCode.V2:
                    // Version 2 trap sent through Messenger, with the caller's request id and the
                    // community string.
                    return Messenger.SendTrapV2Async(requestId, Lextm.SharpSnmpLib.VersionCode.V2, endPoint, new OctetString(CommunityString),
                        oid, Lib.ValueMib2SystemUpTime, vars);
                case VersionCode.V3:
                    // Version 3 trap carrying the username and the inherited privacy provider,
                    // with message id 0, maximum message size 65507, a fixed engine id text, and
                    // engine boots and engine time both 0.
                    return new TrapV2Message(Lextm.SharpSnmpLib.VersionCode.V3, 0, requestId, new OctetString(User.Username), oid,
                        Lib.ValueMib2SystemUpTime, vars, PrivacyProvider, 65507, new OctetString("qualelia SNMP Engine"), 0, 0)
                        .SendAsync(endPoint);
                // Any other version value throws NotSupportedException instead of returning a
                // task.
                default:
                    throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Collection of QualeliaSnmpUtil constants and extension functions.
    /// </summary>
    internal static class QualeliaSnmpUtil
    {
        /// <summary>
        /// Represents a collection of bytes as a string in the format of "01 02 03 04 05" with bytes
        /// represented in hexadecimal format. Takes the decimal value of an input byte and formats it to hexadecimal.
        /// </summary>
        /// <param name="bytes">Collection of bytes to stringify</param>
        /// <returns>Hexadecimal string of the bytes.</returns>
        public static string ToHexString(this IEnumerable<byte> bytes)
        {
            // Each byte becomes two upper-case hex digits, so {1, 171} gives "01 AB"; null input
            // and an empty sequence both give "".
            if (bytes != null)
                return string.Join(" ", bytes.Select(x => string.Format("{0:X2}", x)));
            return "";
        }

        /// <summary>
        /// Represents a collection of bytes as a string in the format of "001 002 003 004 005" with bytes
        /// represented in decimal format.
        /// </summary>
        /// <param name="bytes">Collection of bytes to stringify</param>
        /// <returns>Decimal string of the bytes.</returns>
        public static string ToDecString(this IEnumerable<byte> bytes)
        {
            // Each byte is padded to three decimal digits, so {1, 171} gives "001 171"; null input
            // gives "".
            if (bytes != null)
                return string.Join(" ", bytes.Select(x => string.Format("{0:000}", x)));
            return "";
        }

        /// <summary>
        /// Represents a string in the format of "01 02 03 04 05" with bytes deserialized into a byte array.
        /// </summary>
        /// <param name="str">The string to convert to a byte</param>
        /// <returns>Parsed bytes.</returns>
        public static byte[] ParseToByteString(this string str)
        {
            // Null, empty or blank text gives an empty array rather than throwing.
            if (string.IsNullOrWhiteSpace(str))
                return Array.Empty<byte>();

            // Space, comma, semicolon and tab all separate bytes, and runs of them collapse, so
            // "01,ab  FF" gives three pieces. This accepts the output of ToHexString.
            var byteStrings = str.Split(new[] { ' ', ',', ';', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // One byte per piece, so the array length equals the number of pieces.
            var bytes = new byte[byteStrings.Length];

            for (int i = 0; i < byteStrings.Length; i++)
            {
                // Each piece is read as base 16, so "ab" and "AB" both give 171. Text that is not
                // hex throws FormatException, and a value above FF such as "100" throws
                // OverflowException.
                bytes[i] = Convert.ToByte(byteStrings[i], 16);
            }

            return bytes;
        }
    }
}
