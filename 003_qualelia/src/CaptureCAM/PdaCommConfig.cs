/*
 * Keeps the network settings for the PDA link together with its signal-to-camera table, and moves
 * them into and out of a PdaComm XML element through two static methods. LoadFromXml builds a new
 * object from the constructor defaults and overwrites only the elements present in the node. It
 * marks the object read-only when asked, or when Version differs from 1, and SaveToXml then writes
 * the captured node back untouched. IsSame compares only the listen port, the TCP flag and the
 * signal table.
 */
using System;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
	public class PdaCommConfig
	{
		private const int Version = 1;
		private string savedConfig;

		public int ListenPortNr;
		public bool UseTcpForData;
		public string DiscoveryAddress;
		public int DiscoveryPortNr;
		public string DebugAddress;
		public int DebugPortNr;
		public PdaSignalConfig SignalAssignments;

		public bool ReadOnly { get; private set; }

		public PdaCommConfig()
		{
			ReadOnly = false;
			savedConfig = String.Empty;

			ListenPortNr = 9120;
			UseTcpForData = false;
			DiscoveryAddress = "238.23.7.78";
			DiscoveryPortNr = 2378;
			DebugAddress = "";
			DebugPortNr = 6000;
			SignalAssignments = new PdaSignalConfig();
		}
		public void EnableEditing()
		{
			ReadOnly = false;
		}

		#region methods
		public static void SaveToXml(XmlWriter writer, PdaCommConfig config)
		{
			if (config.ReadOnly)
			{
				// No PdaComm wrapper is written around this text; it is whatever node LoadFromXml
				// serialized.
				writer.WriteRaw(config.savedConfig);
				return;
			}
			writer.WriteStartElement("PdaComm");

			XmlHelper.AddElement(writer, "Version", Version);
			XmlHelper.AddElement(writer, "ListenPort", config.ListenPortNr);
			XmlHelper.AddElement(writer, "UseTcpForData", config.UseTcpForData);
			XmlHelper.AddElement(writer, "DiscoveryAddress", config.DiscoveryAddress);
			XmlHelper.AddElement(writer, "DiscoveryPort", config.DiscoveryPortNr);
			XmlHelper.AddElement(writer, "DebugAddress", config.DebugAddress);
			XmlHelper.AddElement(writer, "DebugPort", config.DebugPortNr);

			// The signal table is written inside the PdaComm element, so LoadFromXml finds it as a
			// child of the same node.
			config.SignalAssignments.SaveToXml(writer);

			writer.WriteEndElement();
		}

		public static PdaCommConfig LoadFromXml(XmlNode root, bool bIsReadOnly)
		{
			PdaCommConfig ret = new PdaCommConfig();
			int version = XmlHelper.LoadElementInt(root, "Version", 1);

			if (bIsReadOnly || version != Version)
			{
				ret.ReadOnly = true;
				ret.savedConfig = root.Serialize();
			}

			ret.ListenPortNr = XmlHelper.LoadElementInt(root, "ListenPort", ret.ListenPortNr);
			ret.UseTcpForData = XmlHelper.LoadElementBool(root, "UseTcpForData", ret.UseTcpForData);
			ret.DiscoveryAddress = XmlHelper.LoadElementString(root, "DiscoveryAddress", ret.DiscoveryAddress);
			ret.DiscoveryPortNr = XmlHelper.LoadElementInt(root, "DiscoveryPort", ret.DiscoveryPortNr);
			ret.DebugAddress = XmlHelper.LoadElementString(root, "DebugAddress", ret.DebugAddress);
			ret.DebugPortNr = XmlHelper.LoadElementInt(root, "DebugPort", ret.DebugPortNr);

			// Searches root for a PDASignalAssignment child; without one, the empty default table
			// is kept.
			ret.SignalAssignments.LoadFromXml(root);

			return ret;
		}

		public bool IsSame(PdaCommConfig other)
		{
			if (other == null)
			{
				return false;
			}
			if (SignalAssignments == null && other.SignalAssignments != null)
			{
				return false;
			}
			// The discovery and debug addresses and ports are not compared, so configs that differ
			// only in those report as the same.
			return (ListenPortNr == other.ListenPortNr &&
				UseTcpForData == other.UseTcpForData &&
				SignalAssignments.IsSame(other.SignalAssignments));

		}
		#endregion
	}
}
