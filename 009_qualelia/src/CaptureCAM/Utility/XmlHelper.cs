using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using qualelia.Logging;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// Helper class for saving and loading a structure from/to an xml stream
    /// </summary>
    public static class XmlHelper
    {
        public static NumberFormatInfo NumberFormat;

        static XmlHelper()
        {
            // This is a shared mutable instance used for every double write and read here. It has
            // a "." decimal and no group separator, so the text does not depend on the user's
            // culture. Changing it affects files that were already saved.
            NumberFormat = new NumberFormatInfo()
            {
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = string.Empty
            };
        }

        /// <summary>
        /// creates a node with the given value
        /// </summary>
        /// <param name="pParent">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static XmlNode AddElement(this XmlNode pParent, string name, List<string> val)
        {
            return AddElement(pParent, name, JoinStringList(val));
        }

        /// <summary>
        /// creates a node with the given value
        /// </summary>
        /// <param name="pParent">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static XmlNode AddElement(this XmlNode pParent, string name, List<int> val)
        {
            return AddElement(pParent, name, JoinIntList(val));
        }

        /// <summary>
        /// creates a node with the given byte array value, represented by hex-values
        /// </summary>
        /// <param name="pParent">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static XmlNode AddElement(this XmlNode pParent, string name, byte[] val)
        {
            // Each byte becomes two uppercase hex digits, so { 10, 255 } is written as "0AFF".
            StringBuilder sb = new StringBuilder(val.Length * 2);
            for (int i = 0; i < val.Length; ++i)
                sb.Append(val[i].ToString("X2"));

            return AddElement(pParent, name, sb.ToString());
        }

        /// <summary>
        /// creates a node with the given value
        /// </summary>
        /// <param name="pParent">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static XmlNode AddElement(this XmlNode pParent, string name, string val)
        {
            XmlElement node = pParent.OwnerDocument.CreateElement(name);

            // Null is stored as an empty element, so on load it comes back as "" and not as null.
            node.InnerText = val ?? "";

            pParent.AppendChild(node);
            return node;
        }

        /// <summary>
        /// creates a node
        /// </summary>
        /// <param name="pParent">parent node</param>
        /// <param name="name">name of the node</param>
        public static XmlNode AddElement(this XmlNode pParent, string name)
        {
            XmlElement node = pParent.OwnerDocument.CreateElement(name);

            pParent.AppendChild(node);
            return node;
        }

        /// <summary>
        /// creates an attribute with the given value
        /// </summary>
        /// <param name="pParent">parent node</param>
        /// <param name="name">name of the attribute</param>
        /// <param name="val">value of the attribute</param>
        public static XmlAttribute AddAttribute(this XmlNode pParent, string name, string val)
        {
            XmlAttribute attribute = pParent.OwnerDocument.CreateAttribute(name);

            attribute.InnerText = val;

            // This needs pParent to be an element. For other node types Attributes is null.
            pParent.Attributes.Append(attribute);
            return attribute;
        }

        public static XmlAttribute AddAttribute(this XmlNode pParent, string name, bool val)
        {
            // Writes "True" or "False". Only LoadAttributeBoolString reads this form back.
            // LoadAttributeBool expects a number and throws on it.
            return AddAttribute(pParent, name, val.ToString());
        }

        public static XmlAttribute AddAttribute(this XmlNode pParent, string name, int val)
        {
            return AddAttribute(pParent, name, val.ToString());
        }

        public static XmlAttribute AddAttribute(this XmlNode pParent, string name, uint val)
        {
            return AddAttribute(pParent, name, val.ToString());
        }

        /// <summary>
        /// creates a node with the given bool value
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, bool val)
        {
            // Bools are written as "1" and "0". LoadElementBool treats every other integer as
            // false, and text that is not a number as the default.
            xmlOut.WriteElementString(name, (val) ? "1" : "0");
        }

        /// <summary>
        /// creates a node with the given int value
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, int val)
        {
            xmlOut.WriteElementString(name, val.ToString());
        }

        /// <summary>
        /// creates a node with the given double value
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, double val)
        {
            // Written with NumberFormat and read back by LoadElementDouble with the same format.
            // The generic path uses InvariantCulture instead, which gives the same separator.
            xmlOut.WriteElementString(name, val.ToString(NumberFormat));
        }

        /// <summary>
        /// creates a node with the given long value
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, long val)
        {
            xmlOut.WriteElementString(name, val.ToString());
        }

        /// <summary>
        /// creates a node with the given color value
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, Color val)
        {
            // ToArgb packs alpha into the top byte. For example, opaque red is FFFF0000, which as
            // an int is negative. LoadElementColor parses it back with HexNumber into the same
            // bits.
            xmlOut.WriteElementString(name, val.ToArgb().ToString("X8"));
        }

        /// <summary>
        /// creates a node with the given string value
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, string val)
        {
            xmlOut.WriteElementString(name, val);
        }

        /// <summary>
        /// creates a node with the given timespan value
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, TimeSpan val)
        {
            // Stored as raw ticks of 100 ns each, so 1 second is written as 10000000.
            xmlOut.WriteElementString(name, val.Ticks.ToString());
        }

        /// <summary>
        /// creates a node with the given point
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, Point val)
        {
            PointConverter pc = new PointConverter();
            // The invariant conversion uses a fixed list separator, so LoadElementPoint reads it
            // back regardless of the user's culture.
            xmlOut.WriteElementString(name, pc.ConvertToInvariantString(val));
        }

        /// <summary>
        /// creates a node with the given rectangleF
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, RectangleF val)
        {
            // Values are joined in invariant culture with commas, in the order X, Y, Width,
            // Height. ParsedValue splits them back in that same order.
            string valueString = string.Format(
                CultureInfo.InvariantCulture,
                "{0},{1},{2},{3}",
                val.X,
                val.Y,
                val.Width,
                val.Height);
            xmlOut.WriteElementString(name, valueString);
        }

        /// <summary>
        /// creates a node with the given list
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, System.Collections.Generic.List<bool> val)
        {
            xmlOut.WriteElementString(name, JoinBoolList(val));
        }

        /// <summary>
        /// creates a node with the given list
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, System.Collections.Generic.List<string> val)
        {
            xmlOut.WriteElementString(name, JoinStringList(val));
        }

        /// <summary>
        /// creates a node with the given font
        /// </summary>
        /// <param name="xmlOut">parent node</param>
        /// <param name="name">name of the node</param>
        /// <param name="val">text of the node</param>
        public static void AddElement(this XmlWriter xmlOut, string name, Font val)
        {
            FontConverter fontConverter = new FontConverter();
            // The invariant string carries the name, size and style. LoadElementFont falls back to
            // the default if this text cannot be converted back.
            xmlOut.WriteElementString(name, fontConverter.ConvertToInvariantString(val));
        }

        /// <summary>
        /// Parses a bool-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the bool-value</param>
        /// <returns>the bool-value or false if not found</returns>
        public static bool LoadElementBool(this XmlNode pParent, string name)
        {
            return LoadElementBool(pParent, name, false);
        }

        /// <summary>
        /// Parses a bool-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the bool-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the bool-value or defaultValue if not found</returns>
        public static bool LoadElementBool(this XmlNode pParent, string name, bool defaultValue)
        {
            bool retVal = defaultValue;
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                if (Int32.TryParse(childNode.InnerText, out var value))
                {
                    retVal = value == 1;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses a int-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the int-value</param>
        /// <returns>the int-value or 0 if not found</returns>
        public static int LoadElementInt(this XmlNode pParent, string name)
        {
            return LoadElementInt(pParent, name, 0);
        }

        /// <summary>
        /// Parses a int-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the int-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the int-value or defaultValue if not found</returns>
        public static int LoadElementInt(this XmlNode pParent, string name, int defaultValue)
        {
            int retVal = defaultValue;
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                if (Int32.TryParse(childNode.InnerText, out var value))
                {
                    retVal = value;
                }
            }
            return retVal;
        }

        public static uint LoadElementUInt32(this XmlNode pParent, string name, uint defaultValue)
        {
            uint retVal = defaultValue;
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                if (uint.TryParse(childNode.InnerText, out var value))
                {
                    retVal = value;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses a int-value (hex) from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the int-value (base 16)</param>
        /// <returns>the int-value or 0 if not found</returns>
        public static int LoadElementHexInt(this XmlNode pParent, string name)
        {
            return LoadElementHexInt(pParent, name, 0);
        }

        /// <summary>
        /// Parses a int-value (hex) from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the int-value (base 16)</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the int-value or defaultValue if not found</returns>
        public static int LoadElementHexInt(this XmlNode pParent, string name, int defaultValue)
        {
            int retVal = defaultValue;
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                // HexNumber expects no "0x" prefix. Eight digits with the top bit set come back as
                // a negative int.
                if (int.TryParse(childNode.InnerText, NumberStyles.HexNumber, NumberFormat, out var value))
                {
                    retVal = value;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses a double-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the double-value</param>
        /// <returns>the double-value or 0 if not found</returns>
        public static double LoadElementDouble(this XmlNode pParent, string name)
        {
            return LoadElementDouble(pParent, name, 0);
        }

        /// <summary>
        /// Parses a double-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the double-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the double-value or defaultValue if not found</returns>
        public static double LoadElementDouble(this XmlNode pParent, string name, double defaultValue)
        {
            double retVal = defaultValue;
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                // NumberStyles.Any with an empty group separator accepts signs, exponents and
                // currency symbols. Unparsable text keeps the default.
                if (Double.TryParse(childNode.InnerText, NumberStyles.Any, NumberFormat, out var value))
                {
                    retVal = value;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses a color-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the color-value</param>
        /// <param name="defColor">the default color</param>
        /// <returns>the color-value or defColor if not found or an error occured</returns>
        public static Color LoadElementColor(this XmlNode pParent, string name, Color defColor)
        {
            Color retVal = defColor;
            // An empty name reads the parent node itself instead of a child. Any parse error
            // leaves defColor in place.
            XmlNode childNode = name.Length > 0 ? pParent[name] : pParent;
            if (childNode != null)
            {
                try
                {
                    // Int32.Parse with HexNumber accepts all eight digits even when the top bit is
                    // set, so fully opaque colours round-trip.
                    retVal = Color.FromArgb(
                        Int32.Parse(childNode.InnerText, NumberStyles.HexNumber));
                }
                catch (Exception)
                {
                    //nothing to do
                }
            }

            return retVal;
        }

        /// <summary>
        /// Parses a font-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the font-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the font-value or defaultValue if not found or defaultValue if an error occured</returns>
        public static Font LoadElementFont(this XmlNode pParent, string name, Font defaultValue)
        {
            Font retVal = defaultValue;
            XmlNode childNode = name.Length > 0 ? pParent[name] : pParent;
            if (childNode != null)
            {
                try
                {
                    FontConverter fc = new FontConverter();
                    retVal = (Font)fc.ConvertFromInvariantString(childNode.InnerText);
                }
                catch (Exception)
                {
                    //nothing to do
                }
            }

            return retVal;
        }

        /// <summary>
        /// Parses a short-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the short-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the short-value or defaultValue if not found</returns>
        public static short LoadElementInt16(this XmlNode pParent, string name, short defaultValue)
        {
            short retVal = defaultValue;
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                if (Int16.TryParse(childNode.InnerText, out var value))
                {
                    retVal = value;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses a ushort-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the ushort-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the ushort-value or defaultValue if not found</returns>
        public static ushort LoadElementUInt16(this XmlNode pParent, string name, ushort defaultValue)
        {
            ushort retVal = defaultValue;
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                if (UInt16.TryParse(childNode.InnerText, out var value))
                {
                    retVal = value;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses a long-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the long-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the long-value or defaultValue if not found</returns>
        public static long LoadElementInt64(this XmlNode pParent, string name, long defaultValue)
        {
            long retVal = defaultValue;
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                if (Int64.TryParse(childNode.InnerText, out var value))
                {
                    retVal = value;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses a ulong-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the ulong-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the ulong-value or defaultValue if not found</returns>
        public static ulong LoadElementUInt64(this XmlNode pParent, string name, ulong defaultValue)
        {
            ulong retVal = defaultValue;
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                if (UInt64.TryParse(childNode.InnerText, out var value))
                {
                    retVal = value;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses a string-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the string-value</param>
        /// <returns>the string-value or empty string if not found</returns>
        public static string LoadElementString(this XmlNode pParent, string name)
        {
            return LoadElementString(pParent, name, String.Empty);
        }

        /// <summary>
        /// Parses a string-value from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the string-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the string-value or defaultValue if not found</returns>
        public static string LoadElementString(this XmlNode pParent, string name, string defaultValue)
        {
            string retVal = defaultValue;
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                retVal = childNode.InnerText;
            }
            return retVal;
        }

        /// <summary>
        /// Parses a List of strings from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the string list</param>
        /// <param name="name">name of the child node with the string list</param>
        /// <returns>the string list or empty list if not found</returns>
        public static List<string> LoadElementStringList(this XmlNode pParent, string name)
        {
            var strList = "";
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                strList = childNode.InnerText;
            }

            return SplitStringList(strList);
        }

        public static List<bool> LoadElementBoolList(this XmlNode pParent, string name)
        {
            var strList = "";
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                strList = childNode.InnerText;
            }

            return SplitBoolList(strList);
        }

        public static List<string> LoadChildElementsAsStringList(this XmlNode pParent)
        {
            var strList = new List<string>();
            // This reads every child node, including comments and text nodes, not only elements.
            foreach (XmlNode node in pParent)
            {
                strList.Add(node.InnerText);
            }

            return strList;
        }

        public static List<int> LoadElementIntList(this XmlNode pParent, string name)
        {
            var strList = "";
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                strList = childNode.InnerText;
            }
            return SplitIntList(strList);
        }

        /// <summary>
        /// Parses a timespan from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the timespan-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the time-value or defaultValue if not found</returns>
        public static TimeSpan LoadElementTimeSpan(this XmlNode pParent, string name, TimeSpan defaultValue)
        {
            // TimeSpan is a value type, so this is just a copy of defaultValue.
            TimeSpan retVal = new TimeSpan(defaultValue.Ticks);
            XmlNode childNode = pParent[name];

            if (childNode != null)
            {
                if (Int64.TryParse(childNode.InnerText, out var val))
                {
                    retVal = TimeSpan.FromTicks(val);
                }
            }
            return retVal;
        }

        public static byte[] LoadElementByteArray(this XmlNode pParent, string name, byte[] defaultValue)
        {
            string text = "";

            XmlNode childNode = pParent[name];
            if (childNode != null)
            {
                text = childNode.InnerText;
            }

            // A missing node and empty text both return defaultValue itself, not a copy of it.
            if (String.IsNullOrEmpty(text))
            {
                return defaultValue;
            }

            // An odd trailing character is dropped. A pair that is not hex leaves a 0 byte at that
            // position instead of failing the whole read.
            int l = text.Length / 2;
            byte[] result = new byte[l];

            for (int i = 0; i < l; ++i)
            {
                if (byte.TryParse(text.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture,
                    out var b))
                {
                    result[i] = b;
                }
            }

            return result;
        }

        /// <summary>
        /// Parses a point from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the point-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the point-value or defaultValue if not found</returns>
        public static Point LoadElementPoint(this XmlNode pParent, string name, Point defaultValue)
        {
            Point retVal = defaultValue;
            XmlNode childNode = pParent[name];
            if (childNode != null)
            {
                try
                {
                    PointConverter pc = new PointConverter();
                    retVal = (Point)pc.ConvertFromInvariantString(childNode.InnerText);
                }
                catch (Exception)
                {
                    //nothing todo
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses a Rectangle from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the rectangle-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the rectangle-value or defaultValue if not found</returns>
        public static Rectangle LoadElementRect(this XmlNode pParent, string name, Rectangle defaultValue)
        {
            Rectangle retVal = defaultValue;
            XmlNode childNode = pParent[name];
            if (childNode != null)
            {
                try
                {
                    RectangleConverter pc = new RectangleConverter();
                    retVal = (Rectangle)pc.ConvertFromInvariantString(childNode.InnerText);
                }
                catch (Exception)
                {
                    //nothing todo
                }
            }
            return retVal;
        }

        /// <summary>
        /// Parses a RectangleF from the given node
        /// </summary>
        /// <param name="pParent">parent node which contains the child with the value</param>
        /// <param name="name">name of the child node with the rectangle-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the rectangle-value or defaultValue if not found</returns>
        public static RectangleF LoadElementRectF(this XmlNode pParent, string name, RectangleF defaultValue)
        {
            RectangleF retVal = defaultValue;
            XmlNode childNode = pParent[name];
            if (childNode != null)
            {
                try
                {
                    // Reads the invariant "x,y,w,h" text that AddElement(…, RectangleF) writes.
                    float[] v = childNode.InnerText.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                    retVal = new RectangleF(v[0], v[1], v[2], v[3]);
                }
                catch (Exception)
                {
                    //nothing todo
                }
            }
            return retVal;
        }

        public static Guid LoadElementGUID(this XmlNode pParent, string name, Guid defaultValue)
        {
            Guid retVal = defaultValue;
            XmlNode childNode = pParent[name];
            if (childNode != null)
            {
                // TryParse overwrites retVal even when it fails, so present but unparsable text
                // yields Guid.Empty, not defaultValue.
                Guid.TryParse(childNode.InnerText, out retVal);
            }

            return retVal;
        }

        public static T LoadElementEnum<T>(this XmlNode pParent, string name, T defaultValue)
            where T : struct, Enum
        {
            T retVal = defaultValue;

            var node = pParent[name];
            // The match is case-sensitive. Numeric text is also accepted, including numbers that
            // match no defined member.
            if (node is { InnerText: { } } && Enum.TryParse(node.InnerText, false, out T result))
            {
                retVal = result;
            }

            return retVal;
        }

        /// <summary>
        /// Parses a bool-value from the given node
        /// </summary>
        /// <param name="pParent">node which contains the attribute with the bool-value</param>
        /// <param name="name">name of the attribute with the bool-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the boolean value or defaultValue</returns>
        public static bool LoadAttributeBool(this XmlNode pParent, string name, bool defaultValue)
        {
            bool retVal = defaultValue;
            XmlAttribute attribute = pParent.Attributes[name];
            if (attribute != null)
            {
                // Unlike the element readers, the attribute readers call Parse, so a malformed
                // value throws instead of falling back to defaultValue.
                retVal = Int32.Parse(attribute.Value) == 1;
            }

            return retVal;
        }

        public static bool LoadAttributeBoolString(this XmlNode pParent, string name, bool defaultValue)
        {
            bool retVal = defaultValue;
            XmlAttribute attribute = pParent.Attributes[name];
            if (attribute != null)
            {
                // This expects "True"/"False" text as written by AddAttribute with a bool. The
                // bool-as-"1" form from LoadAttributeBool would throw here.
                retVal = Boolean.Parse(attribute.Value);
            }

            return retVal;
        }

        /// <summary>
        /// Parses a int-value from the given node
        /// </summary>
        /// <param name="pParent">node which contains the attribute with the int-value</param>
        /// <param name="name">name of the attribute with the int-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the int value or defaultValue</returns>
        public static int LoadAttributeInt(this XmlNode pParent, string name, int defaultValue)
        {
            int retVal = defaultValue;
            XmlAttribute attribute = pParent.Attributes[name];
            if (attribute != null)
            {
                retVal = Int32.Parse(attribute.Value);
            }

            return retVal;
        }

        public static uint LoadAttributeUInt32(this XmlNode pParent, string name, uint defaultValue)
        {
            uint retVal = defaultValue;
            XmlAttribute attribute = pParent.Attributes[name];
            if (attribute != null)
            {
                retVal = UInt32.Parse(attribute.Value);
            }

            return retVal;
        }

        /// <summary>
        /// Parses a double-value from the given node
        /// </summary>
        /// <param name="pParent">node which contains the attribute with the double-value</param>
        /// <param name="name">name of the attribute with the double-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the double value or defaultValue</returns>
        public static double LoadAttributeDouble(this XmlNode pParent, string name, double defaultValue)
        {
            double retVal = defaultValue;
            XmlAttribute attribute = pParent.Attributes[name];
            if (attribute != null)
            {
                retVal = Double.Parse(attribute.Value, NumberFormat);
            }

            return retVal;
        }

        /// <summary>
        /// Parses a long-value from the given node
        /// </summary>
        /// <param name="pParent">node which contains the attribute with the long-value</param>
        /// <param name="name">name of the attribute with the long-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the long value or defaultValue</returns>
        public static long LoadAttributeInt64(this XmlNode pParent, string name, long defaultValue)
        {
            long retVal = defaultValue;
            XmlAttribute attribute = pParent.Attributes[name];
            if (attribute != null)
            {
                retVal = Int64.Parse(attribute.Value);
            }

            return retVal;
        }

        /// <summary>
        /// Parses a string-value from the given node
        /// </summary>
        /// <param name="pParent">node which contains the attribute with the string-value</param>
        /// <param name="name">name of the attribute with the string-value</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the string value or defaultValue</returns>
        public static string LoadAttributeString(this XmlNode pParent, string name, string defaultValue)
        {
            string retVal = defaultValue;
            XmlAttribute attribute = pParent.Attributes[name];
            if (attribute != null)
            {
                retVal = attribute.Value;
            }

            return retVal;
        }

        /// <summary>
        /// joins a list of strings to one single string with the delemiter ';'
        /// </summary>
        /// <param name="val">list of strings</param>
        /// <returns>string which contains all elements of the list</returns>
        private static string JoinStringList(System.Collections.Generic.List<string> val)
        {
            StringBuilder sb = new StringBuilder();
            // Items are joined with ";" without escaping, so an item that contains ";" is split
            // into several items on load. An empty list and a list holding one empty string both
            // become "".
            if (val.Count > 0)
            {
                sb.Append(val[0]);
                for (int i = 1; i < val.Count; ++i)
                    sb.Append(";" + val[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// joins a list of objects to one single string with the delemiter ';'
        /// </summary>
        /// <param name="val">list of objects</param>
        /// <returns>string which contains all elements of the list</returns>
        private static string JoinObjectList(System.Collections.Generic.List<object> val)
        {
            List<string> stringList = new List<string>();
            foreach (var obj in val)
            {
                // Bools become "True"/"False", which SplitBoolList parses. Ints use the current
                // culture's ToString.
                stringList.Add(obj.ToString());
            }
            return JoinStringList(stringList);
        }

        /// <summary>
        /// joins a list of ints to one single string with the delemiter ';'
        /// </summary>
        /// <param name="val">list of ints</param>
        /// <returns>string which contains all elements of the list</returns>
        private static string JoinIntList(System.Collections.Generic.List<int> val)
        {
            return JoinObjectList(val.Cast<object>().ToList());
        }

        /// <summary>
        /// joins a list of booleans to one single string with the delemiter ';'
        /// </summary>
        /// <param name="val">list of booleans</param>
        /// <returns>string which contains all elements of the list</returns>
        private static string JoinBoolList(System.Collections.Generic.List<bool> val)
        {
            return JoinObjectList(val.Cast<object>().ToList());
        }

        /// <summary>
        /// splits the given string in a string list
        /// </summary>
        /// <param name="val">the string to split</param>
        /// <returns>a list of strings</returns>
        private static System.Collections.Generic.List<string> SplitStringList(string val)
        {
            // Empty or null text gives an empty list, not a list with one empty string.
            if (String.IsNullOrEmpty(val)) return new System.Collections.Generic.List<string>();
            return new System.Collections.Generic.List<string>(val.Split(';'));
        }

        /// <summary>
        /// splits the given string in a list of integers
        /// </summary>
        /// <param name="val">the string to split</param>
        /// <returns>a list of integers</returns>
        private static List<int> SplitIntList(string val)
        {
            List<string> strList = SplitStringList(val);
            List<int> intList = new List<int>();

            foreach (string str in strList)
            {
                // Empty or unparsable items are skipped rather than failing, so the result can be
                // shorter than the stored list.
                if (str.Length > 0 && int.TryParse(str, out var intVal))
                {
                    intList.Add(intVal);
                }
            }
            return intList;
        }

        private static List<bool> SplitBoolList(string val)
        {
            List<string> strList = SplitStringList(val);
            List<bool> boolList = new List<bool>();

            foreach (string str in strList)
            {
                // Items that are not "True"/"False" (case-insensitive, surrounding whitespace
                // allowed) are silently skipped.
                if (str.Length > 0 && Boolean.TryParse(str, out var boolVal))
                {
                    boolList.Add(boolVal);
                }
            }
            return boolList;
        }

        /// <summary>
        /// computes the string which is inside the second, but not inside the first
        /// string. The contained string must also contain the given string.
        /// </summary>
        /// <param name="xmlText1">The original xml string.</param>
        /// <param name="xmlText2">The modified xml string.</param>
        /// <param name="requiredSubstring">
        /// The string that must be contained in a xml element
        /// (located in the first or second xml string) in order to perform
        /// a comparison
        /// </param>
        /// <returns>The diff of string one and two.</returns>
        public static string GetDiff(string xmlText1, string xmlText2, string requiredSubstring = "")
        {
            // This compares line by line as plain text, so the same element with different
            // indentation or attribute order counts as changed. Lines are appended without a
            // newline between them.
            var xmlText1Lines = xmlText1.Split('\n');
            var xmlText2Lines = xmlText2.Split('\n');

            var xmlText1Set = new HashSet<string>(xmlText1Lines);

            var sb = new StringBuilder();

            foreach (var line in xmlText2Lines)
            {
                // With the default empty requiredSubstring, every line contains it, so the result
                // is just the lines of the second text that are missing from the first.
                if (line.Contains(requiredSubstring))
                {
                    if (!xmlText1Set.Contains(line))
                    {
                        sb.Append(line);
                    }
                }
                else
                {
                    // we can't say whether we need to save that
                    sb.Append(line);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Converts an <see cref="XmlNode"/> including its child nodes and attributes
        /// to an indented xml string.
        /// </summary>
        /// <param name="node">The <see cref="XmlNode"/> to serialize.</param>
        /// <returns>The serialized xml string.</returns>
        /// <remarks>Source: http://stackoverflow.com/questions/344046/how-do-i-convert-an-xmlnode-to-a-string</remarks>
        public static string Serialize(this XmlNode node)
        {
            if (node == null)
            {
                return string.Empty;
            }

            using (var stringWriter = new StringWriter())
            using (var xmlTextWriter = new XmlTextWriter(stringWriter))
            {
                // The XmlWriter created below wraps this writer. Its Indent setting and the
                // Formatting value both shape the indentation. The Encoding setting has no effect
                // on a string target.
                xmlTextWriter.Formatting = Formatting.Indented;
                var xmlSettings = new XmlWriterSettings()
                {
                    Encoding = Encoding.UTF8,
                    Indent = true
                };
                var writer = XmlWriter.Create(xmlTextWriter, xmlSettings);
                node.WriteTo(writer);
                // Closing the outer writer flushes what the wrapping XmlWriter has handed down so
                // far. The wrapping writer itself is never disposed.
                xmlTextWriter.Close();
                return stringWriter.ToString();
            }
        }

        public static string ToXmlString(this IXmlSerializable obj)
        {
            if (obj == null) return string.Empty;

            try
            {
                using var stringWriter = new StringWriter();
                using var xmlTextWriter = new XmlTextWriter(stringWriter);
                xmlTextWriter.Formatting = Formatting.Indented;
                var xmlSettings = new XmlWriterSettings()
                {
                    Encoding = Encoding.UTF8,
                    Indent = true,
                };
                using var xmlWriter = XmlWriter.Create(xmlTextWriter, xmlSettings);
                // The output has the shape <Document><XmlNodeName>…</XmlNodeName></Document>.
                // FromXmlString strips both wrapper levels again.
                xmlWriter.WriteStartElement("Document");
                xmlWriter.WriteStartElement(obj.XmlNodeName);
                obj.SaveToXml(xmlWriter, false);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                // The inner XmlWriter is only disposed after this return expression is evaluated,
                // so the last buffered output may not yet be in stringWriter at this point.
                return stringWriter.ToString();
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex);
            }
            // Returns null after a logged failure, but an empty string for a null object. Callers
            // therefore cannot treat these two cases the same way.
            return null;
        }

        public static IXmlSerializable FromXmlString(this IXmlSerializable obj,
            string xmlString, bool readOnly, bool useAesDecryption)
        {
            try
            {
                // The return is inside the try, so an empty string gives null without logging. Any
                // parse or load failure is logged and also gives null, and obj may already be
                // partly loaded when that happens.
                if (string.IsNullOrEmpty(xmlString)) return null;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlString);
                var node = xmlDoc as XmlNode;

                // LoadXml always yields a document node, so loading starts from its root element,
                // past any XML declaration or leading comment.
                if (xmlDoc.NodeType == XmlNodeType.Document)
                    node = xmlDoc.DocumentElement;

                // Two wrapper levels are peeled here: a "Document" element as written by
                // ToXmlString, or an element already named after the object. Only the first child
                // is taken, so any sibling after it is ignored.
                if (node.Name == "Document" ||
                    node.Name == obj.XmlNodeName)
                    node = node.FirstChild;

                //when the connection xml string was loaded through CC, it could be that the root name is repeated
                while (node.Name == obj.XmlNodeName && node?.FirstChild?.Name == obj.XmlNodeName)
                    node = node.FirstChild;

                obj.LoadFromXml(node, readOnly, useAesDecryption);
                return obj;
            }
            catch (Exception ex)
            {
                qualeliaLogger.Log(ex);
            }
            return null;
        }

        public static T FromXmlString<T>(this T obj,
            string xmlString, bool readOnly, bool useAesDecryption) where T : class, IXmlSerializable
        {
            // Returns null if loading failed. The object that is returned is obj itself, filled in
            // place, not a new copy.
            var retVal = (obj as IXmlSerializable)?.FromXmlString(xmlString, readOnly, useAesDecryption);
            return retVal as T;
        }

        public static T Clone<T>(this T obj) where T : class, IXmlSerializable, new()
        {
            // Copies by round-tripping through XML, so only state that SaveToXml writes and
            // LoadFromXml reads survives. A failed save or load yields null.
            return new T().FromXmlString<T>(obj.ToXmlString(), false, false);
        }

        /// <summary>
        /// saves classes containing members
        /// with the XmlSerialized-attribute in order
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="writer"></param>
        public static void SaveMembersWithAttribute(IXmlSerializable obj, XmlWriter writer)
        {
            // Writes every field and property, public or not, that carries XmlSerialized, in
            // ascending OrderNr. Auto-property backing fields have no such attribute, so only the
            // property itself is written.
            foreach (var memberInformations in
                from f in
                        obj.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                            .Union<MemberInfo>(
                                obj.GetType().GetProperties(BindingFlags.NonPublic | BindingFlags.Instance |
                                                            BindingFlags.Public))
                select new MemberInfoPair<MemberInfo, XmlSerialized>(f, f.GetCustomAttribute<XmlSerialized>())
                    into x
                    where x.Attribute != null
                    orderby x.Attribute.OrderNr
                    select x)
            {
                object value = memberInformations.Member.MemberType == MemberTypes.Field
                    ? (memberInformations.Member as FieldInfo)?.GetValue(obj)
                    : (memberInformations.Member as PropertyInfo)?.GetValue(obj);

                Type type = memberInformations.Member.MemberType == MemberTypes.Field
                    ? (memberInformations.Member as FieldInfo)?.FieldType
                    : (memberInformations.Member as PropertyInfo)?.PropertyType;

                // A member whose declared type implements IXmlSerializable is written as a nested
                // element; other members go on to the generic writer below.
                if (typeof(IXmlSerializable).IsAssignableFrom(type))
                {
                    IXmlSerializable child = value as IXmlSerializable;

                    if (child != null)
                    {
                        writer.WriteStartElement(child.XmlNodeName);
                        SaveMembersWithAttribute(child, writer);
                        writer.WriteEndElement();
                        // A nested object becomes an element named after its own XmlNodeName, not
                        // after the attribute's Name. LoadMembersWithAttribute looks it up by that
                        // same XmlNodeName.
                        continue;
                    }
                }

                // A null nested object falls through to here and becomes an empty element under
                // the attribute name.
                AddElement(writer, memberInformations.Attribute.Name, value, type);
            }
        }

        /// <summary>
        /// parses an object with the attribute to read
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="node"></param>
        public static void LoadMembersWithAttribute(IXmlSerializable obj, XmlNode node)
        {
            // Both the field and the property query go through Union, so a member reached twice by
            // reflection is processed once. OrderNr decides the sequence, and it matches the order
            // used when saving.
            foreach (var memberInformations in
                from f in
                        obj.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                            .Select(x => x as MemberInfo)
                            .Union(obj.GetType().GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))
                select new MemberInfoPair<MemberInfo, XmlSerialized>(f, f.GetCustomAttribute<XmlSerialized>())
                    into x
                    where x.Attribute != null
                    orderby x.Attribute.OrderNr
                    select x)
            {
                XmlNode childNode = node[memberInformations.Attribute.Name];
                string xmlValue = String.Empty;

                if (childNode != null)
                {
                    xmlValue = childNode.InnerText;
                }

                // An absent or empty element leaves the member untouched. The attribute's
                // DefaultValue is therefore only used when the text is present but does not parse,
                // not when it is missing.
                if (!string.IsNullOrEmpty(xmlValue))
                {
                    string defaultValueString = memberInformations.Attribute.DefaultValue;

                    Type type = memberInformations.Member.MemberType == MemberTypes.Field
                        ? (memberInformations.Member as FieldInfo).FieldType
                        : (memberInformations.Member as PropertyInfo).PropertyType;
                    
                    // Uses the same assignability test as SaveMembersWithAttribute. Activator.CreateInstance
                    // cannot build an interface, and in that case the next line fails on null.
                    if (typeof(IXmlSerializable).IsAssignableFrom(type))
                    {
                        IXmlSerializable childToCreate = Activator.CreateInstance(type) as IXmlSerializable;
                        XmlNode childNodeOfInterest = node[childToCreate.XmlNodeName];
                        if (childNodeOfInterest != null)
                        {
                            LoadMembersWithAttribute(childToCreate, childNodeOfInterest);
                            if (memberInformations.Member.MemberType == MemberTypes.Field)
                                (memberInformations.Member as FieldInfo).SetValue(obj, childToCreate);
                            else
                                (memberInformations.Member as PropertyInfo).SetValue(obj, childToCreate);
                        }
                    }
                    else
                    {
                        // A null result means neither the text nor the default parsed, and the
                        // member keeps its current value. A type not handled by ParsedValue throws
                        // NotSupportedException, which is not caught here.
                        object value = ParsedValue(xmlValue, type, defaultValueString);

                        if (value != null)
                        {
                            if (memberInformations.Member.MemberType == MemberTypes.Field)
                            {
                                (memberInformations.Member as FieldInfo).SetValue(obj, value);
                            }
                            else
                            {
                                (memberInformations.Member as PropertyInfo).SetValue(obj, value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses text into the given type. If the text fails to parse, the default string is tried
        /// next. Returns null when both fail, or when a nullable type meets empty text. Unknown
        /// types throw NotSupportedException.
        /// </summary>
        private static object ParsedValue(string innerText, Type type, string defaultValue)
        {
            object retVal = null;

            if (type == null) return null;

            Type typeUnderlying = Nullable.GetUnderlyingType(type);
            if (typeUnderlying != null)
            {
                if (string.IsNullOrEmpty(innerText))
                {
                    // nothing left to do - return default of type (null)
                    return null;
                }

                type = typeUnderlying;
            }

            if (type != null)
            {
                if (type == typeof(int))
                {
                    if (int.TryParse(innerText, out int ival) || int.TryParse(defaultValue, out ival))
                        retVal = ival;
                }
                else if (type == typeof(uint))
                {
                    if (uint.TryParse(innerText, out uint uival) || uint.TryParse(defaultValue, out uival))
                        retVal = uival;
                }
                else if (type == typeof(double))
                {
                    if (double.TryParse(innerText, NumberStyles.Any, CultureInfo.InvariantCulture,
                                out double val)
                            || double.TryParse(defaultValue, NumberStyles.Any, CultureInfo.InvariantCulture,
                                out val))
                        retVal = val;
                }
                else if (type == typeof(long))
                {
                    if (long.TryParse(innerText, out long lval) || long.TryParse(defaultValue, out lval))
                        retVal = lval;
                }
                else if (type == typeof(ulong))
                {
                    if (ulong.TryParse(innerText, out ulong ulval) || ulong.TryParse(defaultValue, out ulval))
                        retVal = ulval;
                }
                else if (type == typeof(short))
                {
                    if (short.TryParse(innerText, out short shval) || short.TryParse(defaultValue, out shval))
                        retVal = shval;
                }
                else if (type == typeof(ushort))
                {
                    if (ushort.TryParse(innerText, out ushort ushval) || ushort.TryParse(defaultValue, out ushval))
                        retVal = ushval;
                }
                else if (type == typeof(bool))
                {
                    // Bool accepts only "1" or "0", the form the generic writer produces. "true"
                    // or any other text gives null, and defaultValue is not consulted.
                    if (innerText == "1")
                        retVal = true;
                    else if (innerText == "0")
                        retVal = false;
                }
                else if (type == typeof(string))
                {
                    retVal = innerText;
                }
                else if (type.IsEnum)
                {
                    // Enums are stored as their integer value, so renumbering enum members changes
                    // what saved files mean. Enum.ToObject accepts numbers that match no defined
                    // member.
                    if (int.TryParse(innerText, out int enumVal) || int.TryParse(defaultValue, out enumVal))
                        retVal = Enum.ToObject(type, enumVal);
                }
                else if (type == typeof(RectangleF))
                {
                    // Expects the four comma-separated invariant floats written by the RectangleF
                    // AddElement. Too few parts or bad numbers are logged and give null, leaving
                    // the member unchanged.
                    try
                    {
                        var strVals = innerText.Split(',');
                        retVal = new RectangleF(
                            float.Parse(strVals[0], CultureInfo.InvariantCulture),
                            float.Parse(strVals[1], CultureInfo.InvariantCulture),
                            float.Parse(strVals[2], CultureInfo.InvariantCulture),
                            float.Parse(strVals[3], CultureInfo.InvariantCulture)
                        );
                    }
                    catch (Exception ex)
                    {
                        qualeliaLogger.Logger.Log(ex);
                    }
                }
                else
                {
                    throw new NotSupportedException();
                }
            }

            return retVal;
        }

        private static void AddElement(XmlWriter writer, string name, object val, Type type)
        {
            if (type == null) return;

            // Null of any type, nullable or not, is written as an empty element. On load that
            // empty text leaves the member unchanged.
            if (val == null)
            {
                writer.WriteElementString(name, String.Empty);
                return;
            }

            string xmlValue;

            Type typeUnderlying = Nullable.GetUnderlyingType(type);
            if (typeUnderlying != null)
            {
                // A boxed Nullable<T> with a value boxes as T, so after this the value is handled
                // like the plain underlying type.
                val = Convert.ChangeType(val, typeUnderlying);
                type = typeUnderlying;
            }

            if (type != null)
            {
                if (type == typeof(double))
                {
                    xmlValue = ((double)val).ToString(CultureInfo.InvariantCulture);
                }
                else if (type == typeof(int) || type == typeof(uint) || type == typeof(long) ||
                         type == typeof(ulong) || type == typeof(short) || type == typeof(ushort))
                {
                    xmlValue = val.ToString();
                }
                else if (type == typeof(bool))
                {
                    xmlValue = ((bool)val) ? "1" : "0";
                }
                else if (type == typeof(string))
                {
                    xmlValue = val as string;
                }
                else if (type == typeof(RectangleF))
                {
                    AddElement(writer, name, (RectangleF)val);
                    return;
                }
                else if (type.IsEnum)
                {
                    // Converted rather than unboxed, so enums of any underlying type are written
                    // as their integer value.
                    AddElement(writer, name, Convert.ToInt32(val));
                    return;
                }
                else
                {
                    // The message uses the runtime type of the value, which can differ from the
                    // declared member type that was tested.
                    throw new NotSupportedException(val.GetType().ToString());
                }
                
                writer.WriteElementString(name, xmlValue);
            }
        }
    }
}
