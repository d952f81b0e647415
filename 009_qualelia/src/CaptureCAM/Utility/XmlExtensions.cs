/*
 * Writes a child element holding the cipher's encryption of a string, with null treated as empty.
 * Reads one back decrypted, and returns the caller's default when that child is missing.
 */
using System.Xml;

namespace qualelia.CaptureCAM.Utility
{
    /// <summary>
    /// Elements whose text is passed through a Cipher.
    /// </summary>
    public static class XmlExtensions
    {
        public static void AddElementEncryptedString(this XmlWriter writer, string name, string value, Cipher cipher)
        {
            writer.WriteElementString(name, cipher.Encrypt(value ?? string.Empty));
        }

        public static string LoadElementEncryptedString(this XmlNode node, string name, Cipher cipher, string defaultValue)
        {
            XmlNode child = node[name];
            return child != null ? cipher.Decrypt(child.InnerText) : defaultValue;
        }
    }
}
