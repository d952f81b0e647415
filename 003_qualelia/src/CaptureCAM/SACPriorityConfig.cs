using System;
using System.Collections.Generic;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
	/// <summary>
	/// This contains all the settings about priorities
	/// </summary>
	public class SACPriorityConfig : SACConfig
	{
		private const int Version = 1;


		//returns an SACPriorityLicense if security is enabled and client is found.
		//to improve speed the list should be sorted. 
		/// <summary>
		/// Utility function for the priorityhandler
		/// </summary>
		/// <param name="clientName"></param>
		/// <returns></returns>
		public SACPriorityLicense GetPriorityLicense(String clientName, List<SACLicense> licenses = null)
		{
			// A match that is not a SACPriorityLicense comes back as null.
			return GetLicense(clientName, licenses) as SACPriorityLicense;
		}

		/// <summary>
		///  used to save this config to an xml stream
		/// </summary>
		/// <param name="xmlOut"></param>
		protected override void InternalSaveToXml(XmlWriter xmlOut)
		{
			XmlHelper.AddElement(xmlOut, "Version", Version);
			XmlHelper.AddElement(xmlOut, "EnableClientDefinedPriorities", EnableSingleRules);
			xmlOut.WriteStartElement("ClientDefinedPriorities");
			foreach (SACLicense lc in Licenses)
			{
				xmlOut.WriteStartElement("Client");
				lc.SaveToXml(xmlOut);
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
			// Clearing before loading means licenses already in memory never mix with the loaded
			// ones.
			EnableSingleRules = XmlHelper.LoadElementBool(node, "EnableClientDefinedPriorities", EnableSingleRules);
			Licenses.Clear();
			XmlNode licensesNode = node["ClientDefinedPriorities"];
			if (licensesNode != null)
			{
				// Every child node is read as a license, whatever its element name.
				foreach (XmlNode priorityLicenseNode in licensesNode.ChildNodes)
				{
					SACPriorityLicense pl = new SACPriorityLicense();
					pl.LoadFromXml(priorityLicenseNode);
					Licenses.Add(pl);
				}
			}
		}

		/// <summary>
		/// used to load a config from an xml node
		/// </summary>
		/// <param name="node"></param>
		/// <param name="bIsReadOnly"></param>
		/// <returns></returns>
		public static SACPriorityConfig LoadFromXml(XmlNode node, bool bIsReadOnly)
		{
			SACPriorityConfig config = new SACPriorityConfig();
			// A missing Version counts as 1. Any other version makes the config read-only and
			// keeps the raw XML so it can be written back unchanged.
			if (bIsReadOnly || XmlHelper.LoadElementInt(node, "Version", 1) != Version)
			{
				config.ReadOnly = true;
				config.savedConfig = XmlHelper.Serialize(node);
			}
			// The values are still parsed while read-only, so they can be shown even though saving
			// writes the raw XML.
			config.InternalLoadFromXml(node);
			return config;
		}

		/// <summary>
		/// used to save a config to an xmlstreamwriter
		/// </summary>
		/// <param name="xmlOut"></param>
		/// <param name="config"></param>
		/// <param name="elementName"></param>
		public static void SaveToXml(XmlWriter xmlOut, SACPriorityConfig config, string elementName)
		{
			if (config.ReadOnly)
			{
				// The saved raw XML already contains its own outer element, so elementName is
				// ignored on this path.
				xmlOut.WriteRaw(config.savedConfig);
				return;
			}
			xmlOut.WriteStartElement(elementName);
			config.InternalSaveToXml(xmlOut);
			xmlOut.WriteEndElement();
		}


	}
}
