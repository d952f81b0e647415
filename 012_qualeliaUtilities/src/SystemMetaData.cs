using System;
using System.Collections;
using System.Xml;

namespace qualelia.Utilities
{
    [Serializable]
    public class SystemMetaData
    {
        private string alias = string.Empty;
        private string location = string.Empty;
        private string description = string.Empty;

        public const int MaxCharacters = 128;
        public const int MaxCharactersDescription = 1024;

        public SystemMetaData()
        {
            Reset();
        }

        public string Alias
        {
            get { return alias; }
            set
            {
                // The value must not be null, since Length is read first; a longer string keeps
                // only its first 128 characters.
                if (value.Length > MaxCharacters)
                    alias = value.Substring(0, MaxCharacters);
                else
                    alias = value;
            }
        }
        public string Location
        {
            get { return location; }
            set
            {
                // Same rule as Alias: not null, cut to 128 characters.
                if (value.Length > MaxCharacters)
                    location = value.Substring(0, MaxCharacters);
                else
                    location = value;
            }
        }
        public string Description
        {
            get { return description; }
            set
            {
                // Descriptions get the larger 1024-character limit; null is not accepted.
                if (value.Length > MaxCharactersDescription)
                    description = value.Substring(0, MaxCharactersDescription);
                else
                    description = value;
            }
        }

        public void Reset()
        {
            alias = string.Empty;
            location = string.Empty;
            description = string.Empty;
        }

        /// <summary>
        /// True only when all three fields are null or empty.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(alias) &&
                                      string.IsNullOrEmpty(location) &&
                                      string.IsNullOrEmpty(description);

        public static string GetDisplayName(string serverName, string alias)
        {
            // A non-empty alias always wins, e.g. alias "Lab" with server "srv01" shows "Lab".
            if (alias != null && alias.Length > 0)
                return alias;
            
            if (serverName != null)
            {
                if (serverName.Equals("localhost", StringComparison.OrdinalIgnoreCase) || serverName == "127.0.0.1")
                    return Environment.MachineName;
                
                return serverName;
            }
            
            // No alias and no server name give an empty string, not null.
            return string.Empty;
        }

        public string GetDisplayName(string serverName)
        {
            return GetDisplayName(serverName, alias);
        }

        public void SaveToXml(XmlDocument pDoc, XmlElement e)
        {
            // Adds one SystemMetaData child under e, holding Alias, Location and Description
            // elements.
            XmlElement nMDModule = pDoc.CreateElement("SystemMetaData");
            e.AppendChild(nMDModule);
            XmlHelperWithoutSignalId.AddElement(nMDModule, "Alias", alias);
            XmlHelperWithoutSignalId.AddElement(nMDModule, "Location", location);
            XmlHelperWithoutSignalId.AddElement(nMDModule, "Description", description);
        }
        public void LoadFromXml(XmlNode n)
        {
            XmlElement nMDModule = n["SystemMetaData"];
            // Without a SystemMetaData child nothing changes, so the current values stay.
            if (nMDModule == null)
                return;

            // The current value is passed as the fallback, and the assignment goes through the
            // setter, so loaded text is cut to length too.
            Alias = XmlHelperWithoutSignalId.LoadElementString(nMDModule, "Alias", Alias);
            Location = XmlHelperWithoutSignalId.LoadElementString(nMDModule, "Location", Location);
            Description = XmlHelperWithoutSignalId.LoadElementString(nMDModule, "Description", Description);
        }

        public bool WriteToDiscovery(IDictionary properties)
        {
            bool bDiff = false;
            // The fields are never null, so an entry that comes back null or is not a string
            // always counts as a change and is overwritten.
            if ((properties["Alias"] as string) != Alias)
            {
                bDiff = true;
                properties["Alias"] = alias;
            }
            if ((properties["Location"] as string) != Location)
            {
                bDiff = true;
                properties["Location"] = location;
            }
            if ((properties["Description"] as string) != Description)
            {
                bDiff = true;
                properties["Description"] = description;
            }
            // True when at least one of the three entries was written.
            return bDiff;
        }
        public void ReadFromDiscovery(IDictionary properties)
        {
            // Missing or non-string entries become empty strings, and the setters cut any
            // over-long text.
            Alias = properties["Alias"] as string ?? string.Empty;
            Location = properties["Location"] as string ?? string.Empty;
            Description = properties["Description"] as string ?? string.Empty;
        }

    }
}
