using System;
using System.Collections.Generic;
using System.Xml;
using System.Net;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
	/// <summary>
	/// This contains the settings about reserved licenses
	/// </summary>
	public class SACReservedLicenseConfig : SACExtendedConfig
	{
		private const int Version = 1;


		//returns an license if security is enabled and client is found.
		//to improve speed the list should be sorted. 
		/// <summary>
		/// Returns an SACReservedLicense if security is enabled and client is found.
		/// </summary>
		/// <param name="clientName"></param>
		/// <returns></returns>
		public SACReservedLicense GetReservedLicense(String clientName, List<SACLicense> licenses = null)
		{
			return GetLicense(clientName, licenses) as SACReservedLicense;
		}

		/// <summary>
		/// Gets all the licenses of the given type the server should try. 
		/// </summary>
		/// <returns></returns>
		public List<SACReservedLicense> GetReservedLicenses(ReservedLicenseType type)
		{
			if (!EnableSingleRules)
				return new List<SACReservedLicense>();
			List<SACReservedLicense> ret = new List<SACReservedLicense>();
			foreach (SACLicense lic in Licenses)
			{
				if (!(lic is SACReservedLicense))
					throw (new Exception("Invalid license type"));
				SACReservedLicense resLic = lic as SACReservedLicense;
				// Types without a case add nothing, so they give an empty list.
				switch (type)
				{
					case ReservedLicenseType.PDAConn:
						if (resLic.PDALicense)
							ret.Add(resLic);
						break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Tests the client address if the client is allowed to connect. 
		/// </summary>
		/// <param name="client">The client IPAddress</param>
		/// <returns>true if it can connect</returns>
		public bool IsClientAllowed(IPAddress client)
		{
			if (!EnableRangeRules) //no rule present
				return true;
			// With range rules on and no ranges, every client is refused.
			return (GetEnclosingNetworkRange(client) != null); //try to find an enclosing network range
		}

		/// <summary>
		/// used to save this config to an xml stream
		/// </summary>
		/// <param name="xmlOut"></param>
		protected override void InternalSaveToXml(XmlWriter xmlOut)
		{
			XmlHelper.AddElement(xmlOut, "Version", Version);
			XmlHelper.AddElement(xmlOut, "EnableReservedLicenses", EnableSingleRules);
			xmlOut.WriteStartElement("ReservedLicenses");
			foreach (SACLicense lc in Licenses)
			{
				xmlOut.WriteStartElement("License");
				lc.SaveToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			xmlOut.WriteEndElement();
			XmlHelper.AddElement(xmlOut, "EnableAllowedClients", EnableRangeRules);
			xmlOut.WriteStartElement("AllowedClients");
			foreach (SACNetworkRange rc in Ranges)
			{
				xmlOut.WriteStartElement("AllowedClient");
				rc.SaveToXml(xmlOut);
				xmlOut.WriteEndElement();
			}
			xmlOut.WriteEndElement();
		}

		/// <summary>
		/// used to load this config from an Xml node
		/// </summary>
		/// <param name="node"></param>
		protected override void InternalLoadFromXml(XmlNode node)
		{
			EnableSingleRules = XmlHelper.LoadElementBool(node, "EnableReservedLicenses", EnableSingleRules);
			Licenses.Clear();
			XmlNode licensesNode = node["ReservedLicenses"];
			if (licensesNode != null)
			{
				foreach (XmlNode resLicenseNode in licensesNode.ChildNodes)
				{
					SACReservedLicense rl = new SACReservedLicense();
					rl.LoadFromXml(resLicenseNode);
					Licenses.Add(rl);
				}
			}
			EnableRangeRules = XmlHelper.LoadElementBool(node, "EnableAllowedClients", EnableRangeRules);
			Ranges.Clear();
			XmlNode rangesNode = node["AllowedClients"];
			if (rangesNode != null)
			{
				foreach (XmlNode rangeNode in rangesNode.ChildNodes)
				{
					SACNetworkRange sr = new SACNetworkRange();
					sr.LoadFromXml(rangeNode);
					Ranges.Add(sr);
				}
			}
		}

		/// <summary>
		/// used to save this config to an Xml stream writer
		/// </summary>
		/// <param name="xmlOut"></param>
		/// <param name="config"></param>
		public static void SaveToXml(XmlWriter xmlOut, SACReservedLicenseConfig config)
		{
			if (config.ReadOnly)
			{
				// The saved XML holds its own outer element; only its content is written here.
				XmlDocument savedDoc = new XmlDocument();
				savedDoc.LoadXml(config.savedConfig);
				xmlOut.WriteRaw(savedDoc.DocumentElement.InnerXml);
				return;
			}

			// Unlike the priority config, this writes no outer element; the caller must open and
			// close it.
			config.InternalSaveToXml(xmlOut);
		}


		/// <summary>
		/// Used to create a config from an xml node
		/// </summary>
		/// <param name="node"></param>
		/// <param name="bIsReadOnly"></param>
		/// <returns></returns>
		public static SACReservedLicenseConfig LoadFromXml(XmlNode node, bool bIsReadOnly)
		{
			SACReservedLicenseConfig config = new SACReservedLicenseConfig();
			// A missing Version counts as 1. A mismatch keeps the raw XML so it is saved back
			// unchanged.
			if (bIsReadOnly || XmlHelper.LoadElementInt(node, "Version", 1) != Version)
			{
				config.ReadOnly = true;
				config.savedConfig = XmlHelper.Serialize(node);
			}
			config.InternalLoadFromXml(node);
			return config;
		}

	}
}
