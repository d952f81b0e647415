/*
 * Models server-wide settings (an alias, a remote-configuration switch and a nested access-log
 * block) and their XML form. GeneralServerConfig.SaveToXml writes its own elements and then calls
 * AccessLogConfig.SaveToXml to emit the nested block. LoadFromXml reads the nested block only if
 * an AccessLogConfig child exists. Both classes pass on one AES flag that picks the ciphers for
 * the stored username and password, so loading must use the same setting the XML was written with.
 * As in the other configs, a read-only or version-mismatched node is kept as raw XML and rewritten
 * unchanged.
 */
using qualelia.CaptureCAM.Utility;
using System;
using System.Xml;

namespace qualelia.CaptureCAM
{
    public class AccessLogConfig
    {
        /// <summary>
        /// SaveToXml writes this element name, and GeneralServerConfig.LoadFromXml uses it to find
        /// the child node.
        /// </summary>
        internal const string RootElement = "AccessLogConfig";

        public AccessLogFormat Format;

        public int RetentionPeriod;

        public bool UseAlternativePath;

        public string AlternativePath;

        public string Username;

        public string Password;

        /// <summary>
        /// LoadFromXml passes the current field values as defaults for missing elements, so these
        /// values are also its fallbacks.
        /// </summary>
        public AccessLogConfig()
        {
            Format = AccessLogFormat.Default;
            RetentionPeriod = 30;
            UseAlternativePath = false;
            AlternativePath = Username = Password = string.Empty;
        }

        internal AccessLogConfig(AccessLogConfig config)
        {
            Format = config.Format;
            RetentionPeriod = config.RetentionPeriod;
            UseAlternativePath = config.UseAlternativePath;
            AlternativePath = config.AlternativePath;
            Username = config.Username;
            Password = config.Password;
        }

        public void SaveToXml(XmlWriter xmlOut, bool useAesEncryption)
        {
            xmlOut.WriteStartElement(RootElement);
            xmlOut.AddElement("Format", (int)Format);
            xmlOut.AddElement("RetentionPeriod", RetentionPeriod);
            xmlOut.AddElement("UseAlternativePath", UseAlternativePath);
            xmlOut.AddElement("AlternativePath", AlternativePath);
            // Username and password go through different cipher factories, both chosen by the same
            // flag. LoadFromXml must pick the same factory for each element to read it back.
            xmlOut.AddElementEncryptedString("Username", Username, Cipher.GetAesOrNoOpCipher(useAesEncryption));
            xmlOut.AddElementEncryptedString("Password", Password, Cipher.GetXorAndAesCipher(useAesEncryption));
            xmlOut.WriteEndElement();
        }

        /// <summary>
        /// A missing element leaves its field as it was. Loading into a new instance therefore
        /// gives the constructor defaults for absent entries, while loading into an existing one
        /// keeps that instance's values.
        /// </summary>
        public void LoadFromXml(XmlNode node, bool useAesDecryption)
        {
            Format = (AccessLogFormat)node.LoadElementInt("Format", (int)Format);
            RetentionPeriod = node.LoadElementInt("RetentionPeriod", RetentionPeriod);
            UseAlternativePath = node.LoadElementBool("UseAlternativePath", UseAlternativePath);
            AlternativePath = node.LoadElementString("AlternativePath", AlternativePath);
            Username = node.LoadElementEncryptedString("Username", Cipher.GetAesOrNoOpCipher(useAesDecryption), Username);
            Password = node.LoadElementEncryptedString("Password", Cipher.GetXorAndAesCipher(useAesDecryption), Password);
        }

        /// <summary>
        /// Compares field by field; strings compare by value through the string == operator.
        /// </summary>
        public bool IsSame(AccessLogConfig other)
        {
            if (other == null)
                return false;

            if (Format != other.Format)
                return false;
            if (RetentionPeriod != other.RetentionPeriod)
                return false;
            if (UseAlternativePath != other.UseAlternativePath)
                return false;
            if (AlternativePath != other.AlternativePath)
                return false;
            if (Username != other.Username)
                return false;
            if (Password != other.Password)
                return false;
            return true;
        }
    }

    public class GeneralServerConfig
    {
        private const int Version = 1;

        private string savedConfig;

        public bool ReadOnly { get; private set; }

        public string ServerAlias { get; set; }

        public bool EnableRemoteConfiguration;
        public AccessLogConfig AccessLogConfiguration;

        public GeneralServerConfig()
        {
            ReadOnly = false;
            savedConfig = string.Empty;
            ServerAlias = string.Empty;
            EnableRemoteConfiguration = true;
            AccessLogConfiguration = new AccessLogConfig();
        }

        public GeneralServerConfig(GeneralServerConfig config)
        {
            ReadOnly = config.ReadOnly;
            savedConfig = config.savedConfig;
            ServerAlias = config.ServerAlias;
            EnableRemoteConfiguration = config.EnableRemoteConfiguration;
            // Copies the access-log block into a new instance, so edits to the copy do not change
            // the source.
            AccessLogConfiguration = new AccessLogConfig(config.AccessLogConfiguration);
        }

        #region Methods

        public void EnableEditing()
        {
            ReadOnly = false;
        }

        public static void SaveToXml(XmlWriter xmlOut, bool useAesEncryption, GeneralServerConfig config)
        {
            if (config.ReadOnly)
            {
                xmlOut.WriteRaw(config.savedConfig);
                return;
            }
            xmlOut.WriteStartElement("GeneralServerConfig");
            xmlOut.AddElement("Version", Version);
            xmlOut.AddElement("EnableRemoteConfiguration", config.EnableRemoteConfiguration);
            xmlOut.AddElement("ServerAlias", config.ServerAlias);
            config.AccessLogConfiguration.SaveToXml(xmlOut, useAesEncryption);
            xmlOut.WriteEndElement();
        }

        public static GeneralServerConfig LoadFromXml(XmlNode node, bool bIsReadOnly, bool useAesDecryption)
        {
            var config = new GeneralServerConfig();
            // Version defaults to 1 when absent, which matches the current Version, so a node
            // without it stays editable unless bIsReadOnly is set.
            if (bIsReadOnly || node.LoadElementInt("Version", 1) != Version)
            {
                config.ReadOnly = true;
                config.savedConfig = XmlHelper.Serialize(node);
            }
            config.EnableRemoteConfiguration = node.LoadElementBool("EnableRemoteConfiguration", config.EnableRemoteConfiguration);
            config.ServerAlias = node.LoadElementString("ServerAlias", config.ServerAlias);
            // XmlNode's indexer returns the first child element with this name, or null. When it
            // is null, the constructor's default access-log settings remain.
            var accessLogConfigurationNode = node[AccessLogConfig.RootElement];
            if (accessLogConfigurationNode != null)
                config.AccessLogConfiguration.LoadFromXml(accessLogConfigurationNode, useAesDecryption);
            return config;
        }

        public bool IsSame(GeneralServerConfig other)
        {
            if (other == null)
                return false;
            else
            {
                // Hands the nested comparison to AccessLogConfig.IsSame, which returns false when
                // the other side's block is null.
                return  EnableRemoteConfiguration.Equals(other.EnableRemoteConfiguration) &&
                    AccessLogConfiguration.IsSame(other.AccessLogConfiguration) &&
                    ServerAlias == other.ServerAlias;
            }
        }

        #endregion
    }
}
