/*
 * Base for plugin settings that save, load and validate themselves as XML; Name is the defining
 * assembly's name with every "Plugin" removed, so an assembly named "CameraPlugin" gives "Camera".
 */
using System.Collections.Generic;
using System.Xml;

namespace qualelia.Capture.MachineVision.PluginLib
{
    public abstract class PluginSettings
    {
        protected PluginSettings()
        {
            Name = GetType().Assembly.GetName().Name.Replace("Plugin", string.Empty);
        }

        public string Name { get; }

        public abstract void SaveToXml(XmlWriter xmlOut);

        public abstract void LoadFromXml(XmlNode node);
        
        public abstract IEnumerable<PluginMessage> ValidateSettings();

        public abstract int GetChecksum();

        /// <summary>
        /// Returns the inner text of the first child element called name, or defaultValue when
        /// there is none.
        /// </summary>
        protected string LoadElementString(XmlNode pParent, string name, string defaultValue)
        {
            string Result = defaultValue;
            XmlNode node = pParent[name];
            if (node != null)
                Result = node.InnerText;
            return Result;
        }
    }
}
