/*
 * Holds the timestamp overlay settings: color, font name and size, position and format string.
 * SaveToXml writes them into one element and stores the color as ColorConverter text. LoadFromXml
 * builds a fresh instance, so the field initializers act as defaults, and parses the color back.
 * IsSame compares all five fields, and Clone and CopyTo copy them. ExportConfig loads into a
 * temporary instance and then copies it into its own instance with CopyTo.
 */
using qualelia.CaptureCAM.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Xml;

namespace qualelia.CaptureCAM
{
    public class EncodingOverlaySettings
    {
        public const string XML_NODE_NAME = "EncodingOverlaySettings";

        /// <summary>
        /// TimestampFontName takes the first entry of this list, so a new instance starts with
        /// "Courier New".
        /// </summary>
        public static readonly List<string> SupportedFonts = new List<string> { "Courier New", "Consolas", "Lucida Console" };
        /// <summary>
        /// ExportConfig's default constructor replaces this format with one built from the current
        /// UI culture's first general date/time pattern.
        /// </summary>
        public const string TIMESTAMP_FORMAT_DEFAULT = "<CameraName> <dt:MM/dd/yyyy hh:mm:ss.ff tt>";

        public Color TimestampColor = Color.White;
        public string TimestampFontName = SupportedFonts.FirstOrDefault();
        public string TimestampStringFormat = TIMESTAMP_FORMAT_DEFAULT;
        public Point TimestampPosition = new Point(0, 0);
        public int TimestampFontSize = 10;

        public static void SaveToXml(XmlWriter xmlOut, EncodingOverlaySettings config)
        {
            xmlOut.WriteStartElement(XML_NODE_NAME);
            XmlHelper.AddElement(xmlOut, "TimestampPosition", config.TimestampPosition);
            // The color is written as ColorConverter text, for example Color.White becomes
            // "White", and LoadFromXml turns it back with ConvertFromString.
            ColorConverter colorConvert = new ColorConverter();
            var timestampColorStr = colorConvert.ConvertToString(config.TimestampColor);
            XmlHelper.AddElement(xmlOut, "TimestampColor", timestampColorStr);
            XmlHelper.AddElement(xmlOut, "TimestampFontName", config.TimestampFontName);
            XmlHelper.AddElement(xmlOut, "TimestampFontSize", config.TimestampFontSize);
            XmlHelper.AddElement(xmlOut, "TimestampStringFormat", config.TimestampStringFormat);
            xmlOut.WriteEndElement();
        }

        public static EncodingOverlaySettings LoadFromXml(XmlNode node)
        {
            // A new instance is the starting point, so each read below passes the field's
            // initializer value as its default.
            EncodingOverlaySettings isRet = new EncodingOverlaySettings();

            isRet.TimestampPosition = XmlHelper.LoadElementPoint(node, "TimestampPosition", isRet.TimestampPosition);

            // The default color is first turned into text and passed as the default string. Text
            // that ConvertFromString cannot parse throws, and the catch keeps the color White.
            try
            {
                var tsColor = XmlHelper.LoadElementString(node, "TimestampColor", new ColorConverter().ConvertToString(isRet.TimestampColor));
                isRet.TimestampColor = (Color)new ColorConverter().ConvertFromString(tsColor);
            }
            catch { /* if converting fails, just leave the default value */ }
            isRet.TimestampFontName = XmlHelper.LoadElementString(node, "TimestampFontName", isRet.TimestampFontName);
            isRet.TimestampFontSize = XmlHelper.LoadElementInt(node, "TimestampFontSize", isRet.TimestampFontSize);
            isRet.TimestampStringFormat = XmlHelper.LoadElementString(node, "TimestampStringFormat", isRet.TimestampStringFormat);

            return isRet;
        }

        /// <summary>Tests if the settings are the same</summary>
        /// <param name="other">The other settings to perform a qaulity check on</param>
        /// <returns>True if the settings are the same</returns>
        public bool IsSame(EncodingOverlaySettings other)
        {
            // A null argument counts as different rather than throwing.
            if (other == null) return false;
            if (TimestampPosition != other.TimestampPosition) return false;
            // Color equality in System.Drawing also compares name and known-color state, so
            // Color.White and an ARGB color with the same channel values count as different here.
            if (TimestampColor != other.TimestampColor) return false;
            if (TimestampFontName != other.TimestampFontName) return false;
            if (TimestampFontSize != other.TimestampFontSize) return false;
            if (TimestampStringFormat != other.TimestampStringFormat) return false;
            return true;
        }

        public EncodingOverlaySettings Clone()
        {
            EncodingOverlaySettings isRes = new EncodingOverlaySettings();
            // Clone goes through CopyTo, so both always copy the same five fields.
            CopyTo(isRes);

            return isRes;
        }

        public void CopyTo(EncodingOverlaySettings settings)
        {
            // CopyTo overwrites every field on the target. Point and Color are value types and
            // strings are immutable, so later edits to either object do not reach the other.
            settings.TimestampPosition = this.TimestampPosition;
            settings.TimestampColor = this.TimestampColor;
            settings.TimestampFontName = this.TimestampFontName;
            settings.TimestampFontSize = this.TimestampFontSize;
            settings.TimestampStringFormat = this.TimestampStringFormat;
        }
    }
}
