using System;
using System.Collections.Generic;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
	/// <summary>
	/// This class contains all the functions that are needeed by the home made xml serializer
	/// </summary>
	public abstract class SACConfig
	{
		/// <summary>
		/// If the user does not own the pro-license only the SACRegistry section may be editable
		/// </summary>
		public bool ReadOnly { get; protected set; }
		/// <summary>
		/// Settings for reserved licenses. Only if the admin-license is present
		/// </summary>
		public bool EnableSingleRules;
		/// <summary>
		/// list of licenses
		/// </summary>
		public List<SACLicense> Licenses;

		// stores the section xml code as text
		protected string savedConfig;

		/// <summary>
		/// Constructor
		/// </summary>
		protected SACConfig()
		{
			EnableSingleRules = false;
			Licenses = new List<SACLicense>();
			ReadOnly = false;
			savedConfig = String.Empty;
		}



		//returns an license if security is enabled and client is found.
		//to improve speed the list should be sorted. 
		//licenses may specify regex patterns with + or *. Names with regex signs are search for later as a fallback
		protected SACLicense GetLicense(string clientName, List<SACLicense> licenses = null)
		{
			// With single rules off, no client ever gets a license, whatever the list holds.
			if (!EnableSingleRules) return null;
			if (licenses == null) licenses = Licenses;
			clientName = clientName.Split('\\')[0];
			// An exact case-insensitive name match always wins over any wildcard entry, wherever
			// it sits in the list.
			foreach (SACLicense lic in licenses)
			{
				if (String.Compare(lic.Name, clientName, true) == 0)
					return lic;
			}
			//check if one of the licenses isMatched by clientname 
			foreach (SACLicense lic in licenses)
			{
				if (!System.Text.RegularExpressions.Regex.IsMatch(lic.Name, @"[+*?]")) continue; //no special characters
				// Wildcards become lazy regex parts: "CAM*" becomes "^CAM.*?$" and matches
				// "cam12". The other regex characters in the name are escaped.
				string pattern = System.Text.RegularExpressions.Regex.Escape(lic.Name).Replace(@"\?", @".?");
				pattern = pattern.Replace(@"\+", @".+?");
				pattern = pattern.Replace(@"\*", @".*?");
				pattern = String.Format(@"^{0}$", pattern);
				if (System.Text.RegularExpressions.Regex.IsMatch(clientName, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
					return lic;
			}
			return null;
		}

		/// <summary>
		/// This function is called when the user enabled editing.
		/// </summary>
		public virtual void EnableEditing() { ReadOnly = false; }

		/// <summary>
		/// used to save this config to a file in Xml format
		/// </summary>
		/// <param name="fileName"></param>
		public void Save(string fileName)
		{
			// Writes over an existing file; the subclass writes its own elements inside one root
			// element named after the class.
			XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			writer.WriteStartElement(GetType().Name);
			InternalSaveToXml(writer);
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Flush();
			writer.Close();
		}

		/// <summary>
		/// used to load this config from a file in Xml format
		/// </summary>
		/// <param name="fileName"></param>
		public void Load(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			InternalLoadFromXml(doc.DocumentElement);
		}

		/// <summary>
		/// save this license to an xml stream
		/// </summary>
		/// <param name="xmlOut">XmlWriter that is streaming the xml</param>
		protected abstract void InternalSaveToXml(XmlWriter xmlOut);

		/// <summary>
		///  Load the licenses out of an XmlNode
		/// </summary>
		/// <param name="node">An XmlNode that points to the licencse element </param>
		protected abstract void InternalLoadFromXml(XmlNode node);

		/// <summary>
		/// Only to be used in a release. Tests if the config is the same. 
		/// </summary>
		/// <param name="config">The other config to perform a qaulity check on</param>
		/// <returns>True if the configs are the same</returns>
		public virtual bool IsSame(SACConfig config)
		{
			if (config == null) return false;
			if (EnableSingleRules != config.EnableSingleRules) return false;
			// Licenses are compared one by one by position, so the same licenses in another order
			// count as a different config.
			if (Licenses.Count != config.Licenses.Count) return false;
			for (int i = 0; i < Licenses.Count; i++)
				if (!Licenses[i].Equals(config.Licenses[i])) return false;
			return true;
		}


	}
}
