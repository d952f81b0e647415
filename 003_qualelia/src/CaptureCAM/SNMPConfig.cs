/*
 * Holds SNMP settings (enable flag, port, community string, code page and a version 3 user with
 * credentials and algorithms) and their XML form. The user's username, password and encryption key
 * are written through cipher objects chosen by the AES flag, and LoadFromXml must use the matching
 * flag and cipher for each one. Read-only or version-mismatched nodes are preserved as raw XML, as
 * in the other configs. IsSame treats any two disabled configurations as equal.
 */
using renviMex;
using qualelia.CaptureCAM.Utility;
using System;
using System.Text;
using System.Xml;

namespace qualelia.CaptureCAM
{
    public class SNMPConfig
    {
        private const int Version = 1;

        private string savedConfig;

        public bool ReadOnly { get; private set; }

        public QualeliaSnmpUserAccount V3_User;
        public bool Enabled;
        public int PortNr;
        public string CommunityString;
        public int CodePage;

        public SNMPConfig()
        {
            ReadOnly = false;
            savedConfig = string.Empty;
            Enabled = false;
            PortNr = 1616;
            CommunityString = "public";
            V3_User = new QualeliaSnmpUserAccount("public", "12345678", QualeliaSnmpAuthenticationAlgorithm.Md5, "12345678", QualeliaSnmpEncryptionAlgorithm.Des);
            // The code page defaults to the runtime's Encoding.Default, so a fresh config can
            // carry a different value on different machines or runtimes.
            CodePage = Encoding.Default.CodePage;
        }

        public void EnableEditing()
        {
            ReadOnly = false;
        }

        public static void SaveToXml(XmlWriter writer, bool useAesEncryption, SNMPConfig config)
        {
            if (config.ReadOnly)
            {
                writer.WriteRaw(config.savedConfig);
                return;
            }
            writer.WriteStartElement("SNMPConfig");
            writer.AddElement("Version", Version);
            writer.AddElement("Enabled", config.Enabled);
            writer.AddElement("PortNr", config.PortNr);
            writer.AddElement("CodePage", config.CodePage);
            writer.AddElement("CommunityString", config.CommunityString);
            // The user fields go in a nested User element. The first WriteEndElement below closes
            // User and the second closes SNMPConfig.
            writer.WriteStartElement("User");
            writer.AddElementEncryptedString("Username", config.V3_User.Username, Cipher.GetAesOrNoOpCipher(useAesEncryption));
            writer.AddElementEncryptedString("Password", config.V3_User.Password, Cipher.GetXorAndAesCipher(useAesEncryption));
            writer.AddElementEncryptedString("EncryptionKey", config.V3_User.EncryptionKey, Cipher.GetXorAndAesCipher(useAesEncryption));
            writer.AddElement("AuthAlgorithm", (int)config.V3_User.AuthAlgorithm);
            writer.AddElement("EncrAlgorithm", (int)config.V3_User.EncrAlgorithm);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public static SNMPConfig LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
        {
            var config = new SNMPConfig();
            if (bIsReadOnly || root.LoadElementInt("Version", 1) != Version)
            {
                config.ReadOnly = true;
                config.savedConfig = XmlHelper.Serialize(root);
            }
            config.Enabled = root.LoadElementBool("Enabled", config.Enabled);
            config.PortNr = root.LoadElementInt("PortNr", config.PortNr);
            config.CodePage = root.LoadElementInt("CodePage", config.CodePage);
            config.CommunityString = root.LoadElementString("CommunityString", config.CommunityString);

            var userNode = root["User"];
            // When the User element is missing, V3_User becomes an account from the parameterless
            // constructor, not the account this class's constructor sets up, so such a load
            // differs from a fresh SNMPConfig.
            var user = new QualeliaSnmpUserAccount();
            if (userNode != null)
            {
                user.Username = userNode.LoadElementEncryptedString("Username", Cipher.GetAesOrNoOpCipher(useAesDecryption), string.Empty);
                user.Password = userNode.LoadElementEncryptedString("Password", Cipher.GetXorAndAesCipher(useAesDecryption), string.Empty);
                user.EncryptionKey = userNode.LoadElementEncryptedString("EncryptionKey", Cipher.GetXorAndAesCipher(useAesDecryption), string.Empty);
                // No fallback is passed for the algorithm values, so when they are absent their
                // value comes from LoadElementInt's own default.
                user.AuthAlgorithm = (QualeliaSnmpAuthenticationAlgorithm)userNode.LoadElementInt("AuthAlgorithm");
                user.EncrAlgorithm = (QualeliaSnmpEncryptionAlgorithm)userNode.LoadElementInt("EncrAlgorithm");
            }
            config.V3_User = user;
            return config;
        }

        public bool IsSame(SNMPConfig config)
        {
            if (config == null)
                return false;

            if (Enabled != config.Enabled)
                return false;

            // For example, two disabled configs with ports 1616 and 161 compare as the same; a
            // port difference only counts once Enabled is true on both.
            if (!Enabled)
                return true; //rest not relevant

            if (PortNr != config.PortNr ||
                !CommunityString.Equals(config.CommunityString) ||
                CodePage != config.CodePage)
                return false;

            // The two-argument string.Equals accepts null credentials on either side, unlike the
            // instance Equals used for CommunityString.
            return string.Equals(V3_User.Username, config.V3_User.Username) &&
                string.Equals(V3_User.Password, config.V3_User.Password) &&
                string.Equals(V3_User.EncryptionKey, config.V3_User.EncryptionKey) &&
                V3_User.EncrAlgorithm == config.V3_User.EncrAlgorithm &&
                V3_User.AuthAlgorithm == config.V3_User.AuthAlgorithm;
        }
    }
}
