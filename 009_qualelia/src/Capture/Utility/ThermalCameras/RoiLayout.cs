/*
 * Holds a collection of regions of interest stored under a Rois element, together with the raw ROI
 * file XML kept in compressed form. RoiFileXml compresses on set and decompresses on every get.
 * Saving writes RoiFileXml before the collection; loading reads it back with the current value as
 * fallback.
 */
using qualelia.CaptureCAM.Utility;
using System.Collections.Generic;
using System.Xml;

namespace qualelia.Capture.Utility.ThermalCameras
{
	public class RoiLayout : SerializableCollection<RegionOfInterest>
	{
		private string compressedRoiXmlFile = string.Empty;
		private const string collectionXmlName = "Rois";

		public RoiLayout() : base(collectionXmlName)
		{
		}
		public RoiLayout(List<RegionOfInterest> collection) : base(collectionXmlName, collection)
		{
		}

		public string RoiFileXml
		{
			// The decompression runs again on each read, so a caller that reads it repeatedly
			// should keep the result.
			get { return StringCompressor.Decompress(compressedRoiXmlFile); }
			// A null value reaches Compress, and what happens then depends on StringCompressor.Compress.
			set { compressedRoiXmlFile = StringCompressor.Compress(value); }
		}


		public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
		{
			writer.AddElement("RoiFileXml", compressedRoiXmlFile);
			writer.WriteStartElement(collectionXmlName);
			base.SaveToXml(writer, useAesEncryption);
			writer.WriteEndElement();
		}

		public override void LoadFromXml(XmlNode node, bool isReadOnly, bool useAesDecryption)
		{
			// The field holds compressed text, so the value read from the XML is stored without
			// decompressing.
			compressedRoiXmlFile = node.LoadElementString("RoiFileXml", compressedRoiXmlFile);
			// Without a Rois element the collection is not loaded and any existing items are left
			// as they are.
			if (node[collectionXmlName] != null)
			{
				base.LoadFromXml(node[collectionXmlName], isReadOnly, useAesDecryption);
			}
		}
	}
}
