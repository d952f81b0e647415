/*
 * Unit tests for QualeliaSnmpOid arithmetic, ordering and parsing, for QualeliaSnmpMibGenerator's
 * name and description helpers, and for the byte-string extension methods. Only the
 * name-resolution test creates a library instance, and none of these tests starts an agent or runs
 * net-snmp tools.
 */
using System;
using renviMex;
using Xunit;

namespace qualelia.Tests.RenviMex002
{
    /// <summary>The OID type, the MIB naming helpers and the byte-string helpers (internal, through InternalsVisibleTo).</summary>
    [Collection("002")]
    public class OidTests
    {
        [Fact]
        public void Oid_AppendsSubtractsAndOrders()
        {
            // + with a uint appends one sub-id, and + with text appends all of its sub-ids.
            Assert.Equal("1.3.6.1.2", (new QualeliaSnmpOid("1.3.6.1") + 2u).ToString());
            Assert.Equal("1.3.6.1.2.1", (new QualeliaSnmpOid("1.3.6.1") + "2.1").ToString());
            // - removes a leading prefix; it gives null when the right side is not a prefix, as
            // 1.4 is not for 1.3.6.1.2.
            Assert.Equal("1.2", ((QualeliaSnmpOid)"1.3.6.1.2" - "1.3.6").ToString());
            Assert.Null((QualeliaSnmpOid)"1.3.6.1.2" - "1.4");
            Assert.True((QualeliaSnmpOid)"1.3" < "1.3.6");
            Assert.True((QualeliaSnmpOid)"1.3.7" > "1.3.6.1");
            // Text and uint[] convert implicitly. Equal sub-ids give equal OIDs with equal hash
            // codes, while a longer OID or null is unequal.
            QualeliaSnmpOid a = "1.3.6", b = new uint[] { 1, 3, 6 };
            Assert.True(a == b && a.Equals((object)b) && a.GetHashCode() == b.GetHashCode());
            Assert.False(a == (QualeliaSnmpOid)"1.3.6.0" || a == null);
            // GetParents lists the proper prefixes from shortest to longest, without the OID
            // itself.
            Assert.Equal(new QualeliaSnmpOid[] { "1", "1.3" }, a.GetParents());
            // A one-sub-id OID has no parent.
            Assert.Null(new QualeliaSnmpOid(1).GetParent());
        }

        [Theory]
        [InlineData("1.3.")]
        [InlineData(" ")]
        [InlineData("1.x.3")]
        [InlineData("1.-3")]
        public void Oid_RejectsTextThatIsNotDottedUints(string text)
        {
            // Empty sub-ids, blank text, letters and signs are all refused.
            Assert.Throws<ArgumentException>(() => new QualeliaSnmpOid(text));
        }

        [Fact]
        public void Oid_RejectsEmptyLists()
        {
            Assert.Throws<ArgumentException>(() => new QualeliaSnmpOid(new uint[0]));
            // Splitting 1.3 by all of itself would leave no sub-ids, which is refused like an
            // empty array.
            Assert.Throws<ArgumentException>(() => ((QualeliaSnmpOid)"1.3").Split("1.3"));
        }

        /// <summary>
        /// Everything before the first letter is dropped, and so is every later space, hyphen and
        /// underscore. The first letter is lowercased and inner capitals stay. A name with no
        /// letters gives an empty string.
        /// </summary>
        [Theory]
        [InlineData("12 fsDTerror", "fsDTerror")]
        [InlineData("Frame rate", "framerate")]
        [InlineData("a-b_c", "abc")]
        [InlineData("123", "")]
        public void NormalizeObjectName_DropsLeadingNonLettersAndOtherSigns(string name, string expected)
        {
            Assert.Equal(expected, QualeliaSnmpMibGenerator.NormalizeObjectName(name));
        }

        [Fact]
        public void MibNames_ResolveTheWildcardFromTheParentName()
        {
            using (var lib = new QualeliaSnmp(QualeliaSnmpProductId.Capture))
            {
                var specific = lib.OidQualeliaProductSpecific;
                // '~' takes the parent's MIB name, 'capture', and appends the rest with its first
                // letter capitalised. A name without '~' only gets its first letter lowercased,
                // and null stays null.
                Assert.Equal("captureStatus", QualeliaSnmpMibGenerator.CheckMibNameAndResolveWildcard(lib, specific + 1, "~status"));
                Assert.Equal("status", QualeliaSnmpMibGenerator.CheckMibNameAndResolveWildcard(lib, specific + 1, "Status"));
                Assert.Null(QualeliaSnmpMibGenerator.CheckMibNameAndResolveWildcard(lib, specific + 1, null));
                // The parent of specific.7.1 is specific.7, which has no name, so the wildcard
                // cannot be resolved.
                Assert.Throws<InvalidOperationException>(() => QualeliaSnmpMibGenerator.CheckMibNameAndResolveWildcard(lib, specific + "7.1", "~x"));
                // Names must start with a letter and may not contain spaces.
                Assert.Throws<FormatException>(() => QualeliaSnmpMibGenerator.CheckMibNameAndResolveWildcard(lib, specific + 1, "~1st"));
                Assert.Throws<FormatException>(() => QualeliaSnmpMibGenerator.CheckMibNameAndResolveWildcard(lib, specific + 1, "a b"));
                // Double quotes become single quotes, since a MIB DESCRIPTION is itself enclosed
                // in double quotes.
                Assert.Equal("a 'b'", QualeliaSnmpMibGenerator.NormalizeObjectDescription("a \"b\""));
            }
        }

        [Fact]
        public void ByteStrings_PrintAsHexOrDecimal_AndParseBack()
        {
            var bytes = new byte[] { 1, 171 };
            // Hex uses two upper-case digits per byte and decimal uses three zero-padded digits,
            // both separated by spaces.
            Assert.Equal("01 AB", bytes.ToHexString());
            Assert.Equal("001 171", bytes.ToDecString());
            // Parsing reads hex groups split by commas or runs of spaces in either case, so
            // printed text reads back the same.
            Assert.Equal(new byte[] { 1, 171, 255 }, "01,ab  FF".ParseToByteString());
            Assert.Equal(bytes, bytes.ToHexString().ParseToByteString());
            Assert.Empty(" ".ParseToByteString());
            // The group is read as hex 100, which is 256 and does not fit in a byte.
            Assert.Throws<OverflowException>(() => "100".ParseToByteString());
            Assert.Throws<FormatException>(() => "zz".ParseToByteString());
        }
    }
}
