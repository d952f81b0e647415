/*
 * Holds the default storage settings for cameras (root path, volume size and protected size, each
 * with a unit) and converts them to and from XML. LoadFromXml fills a fresh instance. When the
 * caller asks for read-only, or when the stored Version differs from 2, it also keeps the node's
 * serialized XML, and SaveToXml then writes that text back unchanged instead of the fields until
 * EnableEditing clears the flag. A node with no Version element reads as 1, so it counts as a
 * different version and is preserved. IsSame compares only the five settings and ignores the
 * read-only state.
 */
using qualelia.CaptureCAM.Utility;
using System;
using System.Xml;

namespace qualelia.CaptureCAM
{
    public class GeneralCameraConfig
    {
        /// <summary>
        /// The parameterless constructor uses this as DefaultRootPath, so it is also the load
        /// fallback when the DefaultRootPath element is absent.
        /// </summary>
        public static readonly string DefaultRoot = @"D:\CAPTURESTORAGE";

        private const int Version = 2;
        /// <summary>
        /// LoadFromXml sets this together with ReadOnly, and the copy constructor copies it.
        /// SaveToXml writes it raw while ReadOnly is true.
        /// </summary>
        private string savedConfig;
        public bool ReadOnly { get; private set; }

        public string DefaultRootPath;
        public double DefaultVolumeSize = StorageUtils.DefaultVolumeSizeFallback;
        public StorageDataUnit DefaultVolumeUnit = StorageUtils.DefaultVolumeUnitFallback;
        public double DefaultProtectedSize = StorageUtils.DefaultProtectedSizeFallback;
        public StorageDataUnit DefaultProtectedUnit = StorageUtils.DefaultProtectedUnitFallback;

        public GeneralCameraConfig()
        {
            DefaultRootPath = DefaultRoot;
            ReadOnly = false;
            savedConfig = string.Empty;
        }

        /// <summary>
        /// Member-wise copy that includes the read-only flag and the preserved XML, so a copy of a
        /// read-only config saves the same raw text.
        /// </summary>
        public GeneralCameraConfig(GeneralCameraConfig config)
        {
            DefaultRootPath = config.DefaultRootPath;
            ReadOnly = config.ReadOnly;
            savedConfig = config.savedConfig;
            DefaultVolumeSize = config.DefaultVolumeSize;
            DefaultVolumeUnit = config.DefaultVolumeUnit;
            DefaultProtectedSize = config.DefaultProtectedSize;
            DefaultProtectedUnit = config.DefaultProtectedUnit;
        }

        #region Methods

        public void EnableEditing()
        {
            ReadOnly = false;
        }

        public static void SaveToXml(XmlWriter xmlOut, GeneralCameraConfig config)
        {
            if (config.ReadOnly)
            {
                xmlOut.WriteRaw(config.savedConfig);
                return;
            }
            xmlOut.WriteStartElement("GeneralCameraConfig");
            xmlOut.AddElement("Version", Version);
            xmlOut.AddElement("DefaultRootPath", config.DefaultRootPath);
            xmlOut.AddElement("DefaultVolumeSize", config.DefaultVolumeSize);
            xmlOut.AddElement("DefaultVolumeUnit", (int)config.DefaultVolumeUnit);
            xmlOut.AddElement("DefaultProtectedSize", config.DefaultProtectedSize);
            xmlOut.AddElement("DefaultProtectedUnit", (int)config.DefaultProtectedUnit);
            xmlOut.WriteEndElement();
        }

        public static GeneralCameraConfig LoadFromXml(XmlNode node, bool bIsReadOnly)
        {
            var config = new GeneralCameraConfig();
            // The read-only branch does not skip the loads below, so the fields still reflect the
            // node's values for display or comparison.
            if (bIsReadOnly || node.LoadElementInt("Version", 1) != Version)
            {
                config.ReadOnly = true;
                config.savedConfig = XmlHelper.Serialize(node);
            }
            config.DefaultRootPath = node.LoadElementString("DefaultRootPath", config.DefaultRootPath);
            config.DefaultVolumeSize = node.LoadElementDouble("DefaultVolumeSize", StorageUtils.DefaultVolumeSizeFallback);
            config.DefaultVolumeUnit = (StorageDataUnit)node.LoadElementInt("DefaultVolumeUnit", (int)StorageUtils.DefaultVolumeUnitFallback);
            config.DefaultProtectedSize = node.LoadElementDouble("DefaultProtectedSize", StorageUtils.DefaultProtectedSizeFallback);
            config.DefaultProtectedUnit = (StorageDataUnit)node.LoadElementInt("DefaultProtectedUnit", (int)StorageUtils.DefaultProtectedUnitFallback);
            return config;
        }

        public bool IsSame(GeneralCameraConfig other)
        {
            if (other == null)
                return false;
            else
            {
                return DefaultRootPath.Equals(other.DefaultRootPath) &&
                    DefaultVolumeSize == other.DefaultVolumeSize &&
                    DefaultVolumeUnit.Equals(other.DefaultVolumeUnit) &&
                    DefaultProtectedSize == other.DefaultProtectedSize &&
                    DefaultProtectedUnit.Equals(other.DefaultProtectedUnit);
            }
        }

        #endregion
    }
}
