/*
 * Holds the HALCON debug-server switch, password and port, and reads and writes them as XML
 * elements. The password is decrypted when loaded and encrypted when saved, so the field holds the
 * plain value.
 */
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.Capture.MachineVision
{
    public class DebugSettings  
    {
        public bool Enabled = false;
        public string Password = string.Empty;
        public int Port = 57786;

        public DebugSettings() { }
        
        public DebugSettings(XmlNode node)
        {
            // A null node keeps the field defaults. This is what an absent DebugConfiguration
            // element produces.
            if (node == null)
                return;

            Enabled = XmlHelper.LoadElementBool(node, "Enabled", Enabled);
            
            string encryptedPassword = XmlHelper.LoadElementString(node, "Password", string.Empty);
            if (!string.IsNullOrWhiteSpace(encryptedPassword))
            {
                Password = encryptedPassword.DecryptAtomicParameter();
            }
            
            Port = XmlHelper.LoadElementInt(node, "Port", Port);
        }
        
        public void SaveToXml(XmlWriter xmlOut)
        {
            xmlOut.WriteElementString("Enabled", Enabled ? "1" : "0");
            // A blank password is written unchanged, which matches the load path: it skips
            // decryption for blank values.
            xmlOut.WriteElementString("Password", string.IsNullOrWhiteSpace(Password) ? Password : Password.EncryptAtomicParameter());
            xmlOut.WriteElementString("Port", Port.ToString());
        }
        
        public int GetChecksum()
        {
            return (Enabled.ToString() + Password + Port).GetHashCode();
        }
    }
}
