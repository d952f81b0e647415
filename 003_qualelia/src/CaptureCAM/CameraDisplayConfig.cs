/*
 * Holds how one camera's picture is shown: rotation, flip, color adjustments, zoom and a privacy
 * mask. The fields can be serialized as a data contract, and they can also be written to and read
 * from plain XML elements, which CameraConfig wraps in a DisplaySettings element. As in
 * CameraConfig, a read-only load or a version other than 3 keeps the raw XML, and SaveToXml writes
 * it back unchanged.
 */
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM
{
    [DataContract]
    #region version history
    // 3: added EncryptedCameraPassword
    // 2: split up for multi cam, added support for RTSP cam type
    // 1: initial version
    #endregion
    public class CameraDisplayConfig : ICCConfiguration
    {
        #region XML version
        private const int Version = 3;
        #endregion
        public bool ReadOnly { get; set; }
        protected string savedConfig;

        #region Properties
        [DataMember] public int Rotation;
        [DataMember] public bool Flip;
        [DataMember] public double Contrast;
        [DataMember] public double Brightness;
        [DataMember] public double Saturation;
        [DataMember] public double Hue;
        [DataMember] public System.Drawing.Point ZoomCenter;
        [DataMember] public double ZoomFactor;
        /// <summary>
        /// A negative value means not set, and the constructor uses -1. Because the field itself is
        /// the data member, the data contract form carries the raw value, so -1 can be serialized.
        /// </summary>
        [DataMember]
        private double zoomFactorH;
        /// <summary>
        /// The first read of an unset value stores ZoomFactor, and after that it no longer follows
        /// ZoomFactor. With ZoomFactor 2, the first read gives 2, and a later ZoomFactor of 3 still
        /// leaves 2.
        /// </summary>
        public double ZoomFactorH
        {
            get
            {
                if (zoomFactorH < 0)
                    zoomFactorH = ZoomFactor;
                return zoomFactorH;
            }
            set
            {
                zoomFactorH = value;
            }
        }
        [DataMember] public bool Enabled;
        [DataMember] public bool PrivacyMaskEnabled;
        private string privacyMask;
        [DataMember] public string PrivacyMask
        {
            get => privacyMask;
            // Null is stored as an empty string.
            set => privacyMask = value ?? "";
        }
        /// <summary>
        /// Needs both the flag and a non-empty mask.
        /// </summary>
        public bool IsPrivacyMaskEnabled => PrivacyMaskEnabled && !string.IsNullOrEmpty(PrivacyMask);
        #endregion

        public CameraDisplayConfig()
        {
            ReadOnly = false;
            savedConfig = string.Empty;
            ZoomCenter = System.Drawing.Point.Empty;
            ZoomFactor = 1.0;
            zoomFactorH = -1;
            Rotation = 0;
            Flip = false;
            Contrast = 0;
            Brightness = 0;
            Saturation = 0;
            Hue = 0;
            Enabled = true;
            PrivacyMaskEnabled = false;
            PrivacyMask = "";
        }

        public virtual void EnableEditing()
        {
            ReadOnly = false;
        }

        /// <summary>
        /// Writes bare elements with no enclosing element. ZoomFactorH goes through its getter, so
        /// an unset value is saved as ZoomFactor.
        /// </summary>
        public void SaveToXml(System.Xml.XmlWriter writer, bool useAesEncryption)
        {
            if (ReadOnly)
            {
                writer.WriteRaw(savedConfig);
                return;
            }

            Utility.XmlHelper.AddElement(writer, "Version", Version);
            Utility.XmlHelper.AddElement(writer, "Rotation", Rotation);
            Utility.XmlHelper.AddElement(writer, "Flip", Flip);
            Utility.XmlHelper.AddElement(writer, "Contrast", Contrast);
            Utility.XmlHelper.AddElement(writer, "Brightness", Brightness);
            Utility.XmlHelper.AddElement(writer, "Saturation", Saturation);
            Utility.XmlHelper.AddElement(writer, "Hue", Hue);
            Utility.XmlHelper.AddElement(writer, "ZoomCenter", ZoomCenter);
            Utility.XmlHelper.AddElement(writer, "ZoomFactor", ZoomFactor);
            Utility.XmlHelper.AddElement(writer, "ZoomFactorH", ZoomFactorH);
            Utility.XmlHelper.AddElement(writer, "Enabled", Enabled);
            Utility.XmlHelper.AddElement(writer, "PrivacyMaskEnabled", PrivacyMaskEnabled);
            Utility.XmlHelper.AddElement(writer, "PrivacyMask", PrivacyMask);
        }

        public void LoadFromXml(System.Xml.XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            // A missing Version reads as 2, so XML without it becomes read-only. When the load is
            // editable and the version matches, ReadOnly keeps its earlier value.
            if (bIsReadOnly || Utility.XmlHelper.LoadElementInt(root, "Version", 2) != Version)
            {
                ReadOnly = true;
                savedConfig = Utility.XmlHelper.Serialize(root);
            }

            Rotation = Utility.XmlHelper.LoadElementInt(root, "Rotation", Rotation);
            Flip = Utility.XmlHelper.LoadElementBool(root, "Flip", Flip);
            Contrast = Utility.XmlHelper.LoadElementDouble(root, "Contrast", Contrast);
            Brightness = Utility.XmlHelper.LoadElementDouble(root, "Brightness", Brightness);
            Saturation = Utility.XmlHelper.LoadElementDouble(root, "Saturation", Saturation);
            Hue = Utility.XmlHelper.LoadElementDouble(root, "Hue", Hue);
            ZoomCenter = Utility.XmlHelper.LoadElementPoint(root, "ZoomCenter", ZoomCenter);
            ZoomFactor = Utility.XmlHelper.LoadElementDouble(root, "ZoomFactor", ZoomFactor);
            // Uses the ZoomFactor just loaded as the default, so XML without ZoomFactorH gets
            // ZoomFactor's value. This line must stay after the ZoomFactor line.
            ZoomFactorH = Utility.XmlHelper.LoadElementDouble(root, "ZoomFactorH", ZoomFactor);
            Enabled = Utility.XmlHelper.LoadElementBool(root, "Enabled", Enabled);
            PrivacyMaskEnabled = Utility.XmlHelper.LoadElementBool(root, "PrivacyMaskEnabled", PrivacyMaskEnabled);
            PrivacyMask = Utility.XmlHelper.LoadElementString(root, "PrivacyMask", PrivacyMask);
        }

        /// <summary>
        /// Doubles are compared exactly. ReadOnly and savedConfig are not compared. Reading
        /// ZoomFactorH on either side may store ZoomFactor into a field that was unset.
        /// </summary>
        public virtual bool IsSame(CameraDisplayConfig newConfig)
        {
            return Rotation == newConfig.Rotation &&
                Flip == newConfig.Flip &&
                Contrast == newConfig.Contrast &&
                Brightness == newConfig.Brightness &&
                Saturation == newConfig.Saturation &&
                Hue == newConfig.Hue &&
                ZoomCenter == newConfig.ZoomCenter &&
                ZoomFactor == newConfig.ZoomFactor &&
                ZoomFactorH == newConfig.ZoomFactorH &&
                Enabled == newConfig.Enabled &&
                PrivacyMaskEnabled == newConfig.PrivacyMaskEnabled &&
                PrivacyMask == newConfig.PrivacyMask;
        }
    }
}
