/*
 * Describes one export encoding profile: output size, codec, encoder, bitrate, framerate, GOP
 * size, quality and a set of disabled camera IDs. SaveToXml and LoadFromXml write and read it as
 * one element. Codec and Encoder are stored by enum name, and SdkImplementation is stored as an
 * int. IsSame and Clone cover every field, including the ID set. ToStringList turns the values
 * into display strings, with -1 shown as Auto or Original. ToString joins those strings with
 * localized labels.
 */
using qualelia.Capture.Encoders;
using qualelia.CaptureCAM.Properties;
using qualelia.CaptureCAM.Utility;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace qualelia.CaptureCAM
{
    public class EncodingProfile : IXmlSerializable
    {
        /// <summary>
        /// ExportConfig matches child node names against this value to find profiles when loading.
        /// </summary>
        public static string XML_NODE_NAME = "EncodingProfile";

        public string Name = string.Empty;
        /// <summary>
        /// -1 in Width, Height, Bitrate, Framerate or GopSize means no explicit value. ToStringList
        /// shows it as Auto or Original.
        /// </summary>
        public int Width = -1;
        public int Height = -1;
        public Codec Codec;
        public EncoderType Encoder = EncoderType.Intel_SDK;
        public SdkImplementation SdkImplementation;
        public int Bitrate = 2048;
        public int Framerate = -1;
        public int GopSize = -1;
        public int Quality = 10;
        /// <summary>
        /// The property has only a getter, so its contents are replaced with Clear and UnionWith,
        /// never by assigning a new set.
        /// </summary>
        public HashSet<int> DisabledCameraIDs { get; } = new HashSet<int>();

        public string XmlNodeName => XML_NODE_NAME;

        public void SaveToXml(XmlWriter xmlOut, bool useAesEncryption)
        {
            xmlOut.WriteStartElement(XmlNodeName);
            XmlHelper.AddElement(xmlOut, "Name", this.Name);
            XmlHelper.AddElement(xmlOut, "Width", this.Width);
            XmlHelper.AddElement(xmlOut, "Height", this.Height);
            // Codec and Encoder are written as enum names, and LoadFromXml parses them back with
            // Enum.TryParse.
            XmlHelper.AddElement(xmlOut, "Codec", this.Codec.ToString());
            XmlHelper.AddElement(xmlOut, "Encoder", this.Encoder.ToString());
            XmlHelper.AddElement(xmlOut, "Bitrate", this.Bitrate);
            XmlHelper.AddElement(xmlOut, "Framerate", this.Framerate);
            XmlHelper.AddElement(xmlOut, "GopSize", this.GopSize);
            XmlHelper.AddElement(xmlOut, "Quality", this.Quality);
            // SdkImplementation is stored as its integer value, and LoadFromXml casts the number
            // back without a range check.
            XmlHelper.AddElement(xmlOut, "SdkImplementation", (int)this.SdkImplementation);
            // The IDs are sorted before writing, so the output does not depend on set order: {7,
            // 3} is written as "3", "7".
            XmlHelper.AddElement(xmlOut, "DisabledCameraIDs", this.DisabledCameraIDs.OrderBy(x => x).Select(x => x.ToString()).ToList());
            xmlOut.WriteEndElement();
        }

        public void LoadFromXml(XmlNode node, bool isReadOnly, bool useAesDecryption)
        {
            // A null node leaves every field as it was.
            if (node == null)
                return;
            // These reads pass no default value, unlike the Codec and Encoder reads below.
            this.Name = XmlHelper.LoadElementString(node, "Name");
            this.Width = XmlHelper.LoadElementInt(node, "Width");
            this.Height = XmlHelper.LoadElementInt(node, "Height");
            this.Bitrate = XmlHelper.LoadElementInt(node, "Bitrate");
            this.Framerate = XmlHelper.LoadElementInt(node, "Framerate");
            this.GopSize = XmlHelper.LoadElementInt(node, "GopSize");
            this.Quality = XmlHelper.LoadElementInt(node, "Quality");
            // 0 is passed as the default, and the resulting int is cast to the enum.
            this.SdkImplementation = (SdkImplementation)XmlHelper.LoadElementInt(node, "SdkImplementation", 0);

            // Text that is not an integer maps to -1, and the Remove below drops it. ["3", "x",
            // "3"] gives {3}, and a stored "-1" is dropped as well.
            this.DisabledCameraIDs.Clear();
            this.DisabledCameraIDs.UnionWith(XmlHelper.LoadElementStringList(node, "DisabledCameraIDs").Select(x => { int id; return int.TryParse(x, out id) ? id : -1; }));
            this.DisabledCameraIDs.Remove(-1);

            Codec codec;
            // The current Codec name is the default text. If parsing fails, Codec keeps its value.
            // Enum.TryParse also accepts numeric text.
            if (System.Enum.TryParse(XmlHelper.LoadElementString(node, "Codec", this.Codec.ToString()), out codec))
                this.Codec = codec;

            EncoderType encoderType;
            if (System.Enum.TryParse(XmlHelper.LoadElementString(node, "Encoder", this.Encoder.ToString()), out encoderType))
                this.Encoder = encoderType;
        }

        public bool IsSame(EncodingProfile other)
        {
            if (other == null)
                return false;
            // SetEquals ignores order, so {3, 7} equals {7, 3}.
            if (!other.DisabledCameraIDs.SetEquals(this.DisabledCameraIDs))
                return false;
            return
                Name == other.Name &&
                Width == other.Width &&
                Height == other.Height &&
                Codec == other.Codec &&
                Encoder == other.Encoder &&
                Bitrate == other.Bitrate &&
                Framerate == other.Framerate &&
                GopSize == other.GopSize &&
                Quality == other.Quality &&
                SdkImplementation == other.SdkImplementation;
        }

        /// <summary>
        /// DisabledCameraIDs has no setter, so the clone gets its own set. It is filled item by
        /// item below rather than sharing the source set.
        /// </summary>
        public EncodingProfile Clone()
        {
            var ret = new EncodingProfile()
            {
                Name = Name,
                Width = Width,
                Height = Height,
                Codec = Codec,
                Encoder = Encoder,
                Bitrate = Bitrate,
                Framerate = Framerate,
                GopSize = GopSize,
                Quality = Quality,
                SdkImplementation = SdkImplementation
            };
            foreach (int item in DisabledCameraIDs)
            {
                ret.DisabledCameraIDs.Add(item);
            }
            return ret;
        }

        public override string ToString()
        {
            // The list order is name, width, height, encoder, codec and so on. Codec is shown
            // before Encoder here by reading index 4 and then 3. Index 8, the quality, is appended
            // without a label.
            var isStrings = ToStringList();
            return
                Properties.Resources.Name + ": " + isStrings[0] + "  " +
                Properties.Resources.Width + ": " + isStrings[1] + "  " +
                Properties.Resources.Height + ": " + isStrings[2] + "  " +
                Properties.Resources.Codec + ": " + isStrings[4] + "  " +
                Properties.Resources.Encoder + ": " + isStrings[3] + "  " +
                Properties.Resources.Bitrate + ": " + isStrings[5] + "  " +
                Properties.Resources.Framerate + ": " + isStrings[6] + "  " +
                "GOP: " + isStrings[7] + "  " + isStrings[8];
        }

        public List<string> ToStringList()
        {
            var isWidthString = Width.ToString();
            var isHeightString = Height.ToString();

            // If both sides are -1, both show Original. If only one side is -1, that side shows
            // Auto. For example, 1920 by -1 shows "1920" and Auto.
            if (Width == -1 && Height == -1)
            {
                isWidthString = isHeightString = Resources.ExportSettingOriginal;
            }
            else if (Width == -1)
            {
                isWidthString = Resources.ExportSettingAuto;
            }
            else if (Height == -1)
            {
                isHeightString = Resources.ExportSettingAuto;
            }

            // Encoder shows Auto at the enum's default (zero) value. A Bitrate of -1 shows Auto,
            // and a Framerate or GopSize of -1 shows Original. Framerate and Quality use the
            // invariant culture.
            return new List<string>
                {
                    Name,
                    isWidthString, 
                    isHeightString,
                    (Encoder == default(EncoderType) ? Resources.ExportSettingAuto : Encoder.ToString()),
                    ((Codec == Codec.AUTO) ? Resources.ExportSettingAuto : Codec.ToString()),
                    Bitrate == -1 ? Resources.ExportSettingAuto : Bitrate.ToString(),
                    Framerate == -1 ? Resources.ExportSettingOriginal : Framerate.ToString(CultureInfo.InvariantCulture),
                    GopSize == -1 ? Resources.ExportSettingOriginal : GopSize.ToString(),
                    Quality.ToString(CultureInfo.InvariantCulture),
                };
        }
    }
}
