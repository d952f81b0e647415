/*
 * Exercises the attribute-driven XML persistence helpers and the region-layout parser with xUnit.
 * The two small settings types, M and N, hand saving and loading to XmlHelper. XmlHelper writes
 * each [XmlSerialized] member as an element named by its attribute. The tests check element order,
 * culture-independent number text, fallbacks for unparsable values, null results for broken input,
 * and nesting. Further tests call the node extension methods directly, then run layout XML through
 * the parser and a RoiLayout round trip using a temporary file that the finally block deletes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using qualelia.Capture.Utility.ThermalCameras;
using qualelia.CaptureCAM.Utility;
using Xunit;

namespace qualelia.Tests.Utility009
{
    /// <summary>A settings object the way 003's configs are written: members marked [XmlSerialized].</summary>
    public class M : IXmlSerializable
    {
        /// <summary>
        /// The index given to XmlSerialized matches the order the elements appear in the expected
        /// output: Flag, Num, R, D.
        /// </summary>
        [XmlSerialized(0)] public bool Flag { get; set; } = true;
        [XmlSerialized(1)] public int Num { get; set; } = 7;
        /// <summary>
        /// The second argument replaces the element name, so this rectangle is written as &lt;R&gt;
        /// holding X,Y,Width,Height separated by commas.
        /// </summary>
        [XmlSerialized(2, "R")] public RectangleF Rect { get; set; } = new RectangleF(0.5f, 1, 2.25f, 3);
        /// <summary>
        /// The third argument is fallback text: the theory below expects 5 when the stored text
        /// does not parse, while an absent D element leaves the property at 0.
        /// </summary>
        [XmlSerialized(3, "D", "5")] public int Defaulted { get; set; }

        public string XmlNodeName => "M";
        public void SaveToXml(XmlWriter writer, bool useAesEncryption) => XmlHelper.SaveMembersWithAttribute(this, writer);
        public void LoadFromXml(XmlNode node, bool isReadOnly, bool useAesDecryption) => XmlHelper.LoadMembersWithAttribute(this, node);
        /// <summary>
        /// Condenses the state for comparisons; only X of the rectangle is included, formatted
        /// invariantly so the string is the same under any thread culture.
        /// </summary>
        public override string ToString() => $"{Flag}|{Num}|{Rect.X.ToString(CultureInfo.InvariantCulture)}|{Defaulted}";
    }

    /// <summary>
    /// Byte-based, so the nested round trip covers an enum whose underlying type is not int.
    /// </summary>
    public enum Small : byte { A, B }

    /// <summary>Holds an M as a nested member, and an enum that is not int-based.</summary>
    public class N : IXmlSerializable
    {
        /// <summary>
        /// Saved under its own M element inside N's element; the round trip in the first test
        /// restores it through N.
        /// </summary>
        [XmlSerialized(0, "M")] public M Inner { get; set; } = new M();
        [XmlSerialized(1, "E")] public Small E { get; set; }

        public string XmlNodeName => "N";
        public void SaveToXml(XmlWriter writer, bool useAesEncryption) => XmlHelper.SaveMembersWithAttribute(this, writer);
        public void LoadFromXml(XmlNode node, bool isReadOnly, bool useAesDecryption) => XmlHelper.LoadMembersWithAttribute(this, node);
    }

    public class XmlTests
    {
        /// <summary>
        /// One UserRect object whose rectangle is read as centre 0.5,0.5 with size 0.2 by 0.4; the
        /// parser test expects the top-left corner at 0.5 - 0.1 = 0.4 and 0.5 - 0.2 = 0.3.
        /// </summary>
        private const string Layout = "<Objects><Obj><Name>R1</Name><Mode>UserRect</Mode><MRectF><X>0.5</X><Y>0.5</Y><Width>0.2</Width><Height>0.4</Height></MRectF></Obj></Objects>";

        [Fact]
        public void ToXmlString_WritesMembersInOrder_InvariantCulture_AndFromXmlStringRestoresThem()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as decimal separator, so a culture-dependent writer
            // would produce 0,5 and break the expected text; the finally block restores the
            // thread's culture for later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Flag is written as 1 rather than True, each level is indented two spaces under a
                // Document root, and line endings are normalized so the comparison does not depend
                // on the platform newline.
                Assert.Equal("<Document>\n  <M>\n    <Flag>1</Flag>\n    <Num>7</Num>\n    <R>0.5,1,2.25,3</R>\n    <D>0</D>\n  </M>\n</Document>",
                    new M().ToXmlString().Replace("\r\n", "\n"));
                var saved = new M { Flag = false, Num = -3, Rect = new RectangleF(1.5f, 2, 3, 4), Defaulted = 9 };
                // The state must survive a save-load cycle, a Clone, and an XML declaration plus
                // comment placed before the document.
                Assert.Equal(saved.ToString(), new M().FromXmlString(saved.ToXmlString(), false, false).ToString());
                Assert.Equal(saved.ToString(), saved.Clone().ToString());
                Assert.Equal(saved.ToString(), new M().FromXmlString("<?xml version=\"1.0\"?><!-- c -->" + saved.ToXmlString(), false, false).ToString());
                var nested = new N().FromXmlString(new N { Inner = saved, E = Small.B }.ToXmlString(), false, false);
                Assert.Equal((saved.ToString(), Small.B), (nested.Inner.ToString(), nested.E));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Rows: unparsable D falls back to 5 while unparsable Num keeps 7; "true" is accepted, an
        /// empty Num and a two-number R change nothing; 0 reads as false; a doubled M wrapper still
        /// yields Num 3.
        /// </summary>
        [Theory]
        [InlineData("<M><D>abc</D><Num>abc</Num></M>", "True|7|0.5|5")]
        [InlineData("<M><Flag>true</Flag><Num></Num><R>1,2</R></M>", "True|7|0.5|0")]
        [InlineData("<M><Flag>0</Flag><R>4,1,1,1</R></M>", "False|7|4|0")]
        [InlineData("<M><M><Num>3</Num></M></M>", "True|3|0.5|0")]
        public void FromXmlString_UsesDefaultValueOnlyForUnparsableText(string xml, string expected)
        {
            // Each case is wrapped in the same Document root that ToXmlString writes.
            Assert.Equal(expected, new M().FromXmlString("<Document>" + xml + "</Document>", false, false).ToString());
        }

        [Fact]
        public void FromXmlString_EmptyOrBrokenText_GivesNull()
        {
            // Empty and truncated text both give null rather than throwing, and a null M
            // serializes to an empty string.
            Assert.Null(new M().FromXmlString("", false, false));
            Assert.Null(new M().FromXmlString("<M><Num>", false, false));
            Assert.Equal("", ((M)null).ToXmlString());
        }

        [Fact]
        public void ExtensionForms_WriteAndReadElementsAndAttributes()
        {
            var doc = new XmlDocument();
            doc.LoadXml(new M().ToXmlString());
            // ToXmlString places M under a Document root, so the node is reached through both
            // element names.
            XmlNode m = doc["Document"]["M"];
            Assert.Equal(7, m.LoadElementInt("Num", 0));
            Assert.Equal(-1, m.LoadElementInt("Missing", -1));
            Assert.True(m.LoadElementBool("Flag", false));
            Assert.Equal(new RectangleF(0.5f, 1, 2.25f, 3), m.LoadElementRectF("R", RectangleF.Empty));

            var root = doc.CreateElement("Root");
            // A null string is written as an empty element; reading it back gives the empty
            // string, not the default "d".
            root.AddElement("S", (string)null);
            // Lists are joined with semicolons and byte arrays become uppercase hex pairs, so 10
            // and 255 give 0AFF.
            root.AddElement("L", new List<int> { 1, 2 });
            root.AddElement("B", new byte[] { 10, 255 });
            root.AddAttribute("a", 3);
            Assert.Equal("<Root a=\"3\"><S></S><L>1;2</L><B>0AFF</B></Root>", root.OuterXml);
            Assert.Equal("", root.LoadElementString("S", "d"));
            Assert.Equal(new[] { 1, 2 }, root.LoadElementIntList("L"));
            Assert.Equal(new byte[] { 10, 255 }, root.LoadElementByteArray("B", null));
            Assert.Equal(3, root.LoadAttributeInt("a", 0));
            // Serialize indents its output, so only the first line, which carries the attribute,
            // is compared.
            Assert.Equal("<Root a=\"3\">", root.Serialize().Split('\n')[0].TrimEnd('\r'));
            // Expected to return the line of the second text that differs from the first, here the
            // L line with its indentation.
            Assert.Equal("  <L>1;2</L>", XmlHelper.GetDiff("<x>\n  <L>1</L>", "<x>\n  <L>1;2</L>"));
        }

        [Fact]
        public void OptrisLayout_UserRectBecomesRoi_WithCentreMovedToTopLeft()
        {
            // Single also requires that exactly one region is produced.
            var roi = OptrisLayoutXmlParser.LoadXmlString(Layout).Single();
            Assert.Equal("R1", roi.Name);
            Assert.Equal(RoiShape.Rectangle, roi.Shape);
            // Rounded to five places because float arithmetic such as 0.5 - 0.1 is not exact.
            Assert.Equal(new[] { 0.4f, 0.3f, 0.2f, 0.4f }, new[] { roi.NormalizedRect.X, roi.NormalizedRect.Y, roi.NormalizedRect.Width, roi.NormalizedRect.Height }.Select(v => (float)Math.Round(v, 5)));
            // With no show flags in the XML, info display is on with top-centre alignment.
            Assert.True(roi.IsShowRoiInfoEnabled);
            Assert.Equal(ContentAlignment.TopCenter, roi.RoiInfoAlignment);
        }

        /// <summary>
        /// A Spot object and an object without MRectF yield nothing; an MRectF without Mode yields
        /// one region, hidden in the third row and shown with MeasureAreaNameLoc as alignment in
        /// the fourth.
        /// </summary>
        [Theory]
        [InlineData("<Mode>Spot</Mode><MRectF/>", 0, false, ContentAlignment.TopCenter)]
        [InlineData("<Name>no rect</Name>", 0, false, ContentAlignment.TopCenter)]
        [InlineData("<MRectF/><ShowValue>0</ShowValue><ShowMode>false</ShowMode><GraphProps><ShowName>2</ShowName></GraphProps>", 1, false, ContentAlignment.TopCenter)]
        [InlineData("<MRectF/><MeasureAreaNameLoc>BottomLeft</MeasureAreaNameLoc><GraphProps><ShowName>0</ShowName></GraphProps><ShowMode>True</ShowMode>", 1, true, ContentAlignment.BottomLeft)]
        public void OptrisLayout_ModesAndShowFlags(string obj, int count, bool shown, ContentAlignment alignment)
        {
            // Wrapped in an extra Layout root, unlike the Layout constant, so both nestings are
            // expected to parse.
            var rois = OptrisLayoutXmlParser.LoadXmlString("<Layout><Objects><Obj>" + obj + "</Obj></Objects></Layout>");
            Assert.Equal(count, rois.Count);
            if (count == 1)
            {
                Assert.Equal(shown, rois[0].IsShowRoiInfoEnabled);
                Assert.Equal(alignment, rois[0].RoiInfoAlignment);
            }
        }

        [Fact]
        public void RoiLayout_RoundTripsRoisAndTheStoredLayoutFile()
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, Layout);
                var layout = OptrisLayoutXmlParser.LoadFile(file);
                // RoiFileXml is set by hand; the round trip then checks it is kept verbatim along
                // with each region's XML and a changed emissivity.
                layout.RoiFileXml = Layout;
                layout[0].Emissivity = 0.95;
                var back = new RoiLayout().FromXmlString(layout.ToXmlString(), false, false);
                Assert.Equal(Layout, back.RoiFileXml);
                Assert.Equal(layout.Select(r => r.ToXmlString()), back.Select(r => r.ToXmlString()));
                Assert.Equal(0.95, back[0].Emissivity);
                // A file without the expected structure yields an empty layout rather than an
                // exception.
                File.WriteAllText(file, "<Other/>");
                Assert.Empty(OptrisLayoutXmlParser.LoadFile(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
