/*
 * Holds the settings of a network thermal camera and moves them to and from XML, building on the
 * base thermal config for the shared fields. SaveToXml writes this class's elements, then the
 * operation-mode collection in its own child element, then the base fields. LoadFromXml reads the
 * same names back and uses the current values as defaults for missing elements. A version 1
 * document is first mapped by UpgradeConfigToV2 and then read as version 2. Read-only documents,
 * or documents of another version, are kept as raw XML and written back unchanged. IsSame checks
 * fields one by one and then compares the full XML.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using qualelia.Capture.Configs.ThermalCameras.Optris;
using qualelia.Capture.Utility.ThermalCameras;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
	public class OptrisThermalConfig : BaseThermalConfig, INetworkCameraConfig
	{
		/// <summary>
		/// Written as the Version element; a loaded document with another version, after any V1
		/// upgrade, is kept read-only and saved back as it was.
		/// </summary>
		private const int Version = 2;

		public ConnectionInterface ConnectionInterface { get; set; } = ConnectionInterface.TL;
		public string CameraAddress { get; set; } = "192.168.0.101";
		public int CameraPortNr { get; set; } = 50101;
		public string AddressScheme { get; set; } = Uri.UriSchemeHttp;

		public string OptrisOverlayXml { get; set; } = string.Empty;

		public OptrisOperationModeCollection OperationModes { get; set; } = new OptrisOperationModeCollection();
		public double Transmissivity { get; set; } = 1.0;
		public double AmbientTemp { get; set; } = -1000; // use camera default
		public int ColorPaletteIndex { get; set; } = 5;
		public int PaletteScalingMethodIndex { get; set; } = 3;
		public int ManualPaletteTempMax { get; set; } = 50;

		public OptrisThermalConfig()
		{
			//set default to %AppData%\Imager\Cali, if the directory exists
			string defaultCaliDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				"Imager", "Cali");
			// Only an existing folder is used; otherwise CalibFilesDirectory stays null until it
			// is loaded.
			if (Directory.Exists(defaultCaliDir))
			{
				CalibFilesDirectory = defaultCaliDir;
			}
		}

		#region INetworkCameraConfig implementation
		public ulong SerialNumber { get; set; }
		/// <summary>
		/// Address and PortNr are the interface's names for CameraAddress and CameraPortNr; both
		/// pairs share one storage.
		/// </summary>
		public string Address { get => CameraAddress; set => CameraAddress = value; }
		public int PortNr { get => CameraPortNr; set => CameraPortNr = value; }
		/// <summary>
		/// UserName and Password are neither written nor read by the XML methods of this class.
		/// </summary>
		public string UserName { get; set; }
		public string Password { get; set; }
		#endregion

		public string CalibFilesDirectory { get; set; }
		public int ManualPaletteTempMin { get; set; }


		#region overrides

		public string XmlNodeName => "OptrisThermalSourceConfig";

		public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
		{
			// In read-only mode the XML captured by LoadFromXml is emitted as it is, and none of
			// the current property values are written.
			if (ReadOnly)
			{
				writer.WriteRaw(savedConfig);
				return;
			}

			XmlHelper.AddElement(writer, "Version", Version);

			XmlHelper.AddElement(writer, "ConnectionInterface", (int) ConnectionInterface);
			// The serial and the doubles use the invariant culture, so the saved text parses the
			// same under any locale; for example, 0.95 is never written as 0,95.
			XmlHelper.AddElement(writer, "DeviceSerial", SerialNumber.ToString(CultureInfo.InvariantCulture));
			XmlHelper.AddElement(writer, "Address", CameraAddress);
			XmlHelper.AddElement(writer, "PortNr", CameraPortNr);

			XmlHelper.AddElement(writer, "OptrisLayout", OptrisOverlayXml);

			XmlHelper.AddElement(writer, "CalibFilesDirectory", CalibFilesDirectory);
			XmlHelper.AddElement(writer, "Transmissivity", Transmissivity.ToString(System.Globalization.CultureInfo.InvariantCulture));
			XmlHelper.AddElement(writer, "AmbientTemp", AmbientTemp.ToString(System.Globalization.CultureInfo.InvariantCulture));
			XmlHelper.AddElement(writer, "ColorPaletteIndex", ColorPaletteIndex);
			XmlHelper.AddElement(writer, "PaletteScalingMethodIndex", PaletteScalingMethodIndex);
			XmlHelper.AddElement(writer, "ManualPaletteTempMin", ManualPaletteTempMin);
			XmlHelper.AddElement(writer, "ManualPaletteTempMax", ManualPaletteTempMax);

			// The collection writes its content inside a child element named by its own
			// XmlNodeName; LoadFromXml looks for that same child.
			writer.WriteStartElement(OperationModes.XmlNodeName);
			OperationModes.SaveToXml(writer, false);
			writer.WriteEndElement();

			// Base fields are written after the camera-specific ones.
			base.SaveToXml(writer, useAesEncryption);
		}


		public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
		{
			// A missing Version element counts as version 1 and so goes through the upgrade.
			int version = XmlHelper.LoadElementInt(root, "Version", 1);
			//handle upgrade from V1 to V2; approach: same as with other upgrades in this app:
			//read V1 data, and store config in original struct so that unchanged config will be saved again
			//after loading, make sure config is upgraded to V2 and remains to V2

			if (version == 1)
			{
				UpgradeConfigToV2(root, bIsReadOnly, useAesDecryption);
				// Setting version to 2 here means an upgraded document becomes read-only only when
				// the caller asks for it, so the next save writes the V2 format.
				version = 2;
			}

			if (bIsReadOnly || version != Version)
			{
				ReadOnly = true;
				// The raw XML is captured before any value is read, but the properties below are
				// still loaded so that the object reflects the document.
				savedConfig = root.Serialize();
			}

			// A missing ConnectionInterface element resets it to TL instead of keeping the current
			// value, unlike the other fields.
			ConnectionInterface = (ConnectionInterface) XmlHelper.LoadElementInt(root, "ConnectionInterface", (int) ConnectionInterface.TL);
			SerialNumber = XmlHelper.LoadElementUInt64(root, "DeviceSerial", SerialNumber);
			CameraAddress = XmlHelper.LoadElementString(root, "Address", CameraAddress);
			CameraPortNr = XmlHelper.LoadElementInt(root, "PortNr", CameraPortNr);

			OptrisOverlayXml = XmlHelper.LoadElementString(root, "OptrisLayout", OptrisOverlayXml);

			CalibFilesDirectory = XmlHelper.LoadElementString(root, "CalibFilesDirectory", CalibFilesDirectory);
			Transmissivity = XmlHelper.LoadElementDouble(root, "Transmissivity", Transmissivity);
			AmbientTemp = XmlHelper.LoadElementDouble(root, "AmbientTemp", AmbientTemp);
			ColorPaletteIndex = XmlHelper.LoadElementInt(root, "ColorPaletteIndex", ColorPaletteIndex);
			PaletteScalingMethodIndex = XmlHelper.LoadElementInt(root, "PaletteScalingMethodIndex", PaletteScalingMethodIndex);

			ManualPaletteTempMin = XmlHelper.LoadElementInt(root, "ManualPaletteTempMin", ManualPaletteTempMin);
			ManualPaletteTempMax = XmlHelper.LoadElementInt(root, "ManualPaletteTempMax", ManualPaletteTempMax);

			// Without the child element, the existing collection is kept.
			if (root[OperationModes.XmlNodeName] != null)
			{
				OperationModes.LoadFromXml(root[OperationModes.XmlNodeName], bIsReadOnly, useAesDecryption);
			}

			// Base fields are read last from the same root, matching the save order.
			base.LoadFromXml(root, bIsReadOnly, useAesDecryption);
		}


		/// <summary>
		/// Maps a version 1 document onto the current properties. Shared thermal settings come from
		/// an optional EmbeddedVisionConfig child through the base loader, the flat V1 elements
		/// follow, and the old overlay XML string is parsed into RoiLayout. Errors in the embedded
		/// part and in the layout conversion are logged and skipped, so the rest still loads.
		/// </summary>
		public void UpgradeConfigToV2(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
		{
			try
			{
				// upgrade properties from embedded vision camera
				if (root["EmbeddedVisionConfig"] != null)
				{
					base.LoadFromXml(root["EmbeddedVisionConfig"], bIsReadOnly, useAesDecryption);
				}

				// Places the input port right after the output port; for example, output 5000
				// gives input 5001. This also runs when the embedded node is absent.
				PdaInputPort = PdaOutputPort + 1;
			}
			catch (Exception ex)
			{
				qualeliaLogger.Log(ex);
			}

			ConnectionInterface = (ConnectionInterface) XmlHelper.LoadElementInt(root, "ConnectionInterface", (int) ConnectionInterface.TL);
			SerialNumber = XmlHelper.LoadElementUInt64(root, "DeviceSerial", SerialNumber);
			Address = XmlHelper.LoadElementString(root, "Address", Address);
			PortNr = XmlHelper.LoadElementInt(root, "PortNr", PortNr);

			CalibFilesDirectory = XmlHelper.LoadElementString(root, "CalibFilesDirectory", CalibFilesDirectory);
			// Emissivity is read only here; LoadFromXml in this class does not read it directly.
			Emissivity = XmlHelper.LoadElementDouble(root, "Emissivity", Emissivity);
			Transmissivity = XmlHelper.LoadElementDouble(root, "Transmissivity", Transmissivity);
			AmbientTemp = XmlHelper.LoadElementDouble(root, "AmbientTemp", AmbientTemp);
			ColorPaletteIndex = XmlHelper.LoadElementInt(root, "ColorPaletteIndex", ColorPaletteIndex);
			PaletteScalingMethodIndex = XmlHelper.LoadElementInt(root, "PaletteScalingMethodIndex", PaletteScalingMethodIndex);

			// V2 -> roi layout class is directly save part of config
			string oldFormatXml = XmlHelper.LoadElementString(root, "OptrisLayout", OptrisOverlayXml);
			// An empty overlay string leaves RoiLayout unchanged.
			if (!string.IsNullOrEmpty(oldFormatXml))
			{
				try
				{
					RoiLayout layout = OptrisLayoutXmlParser.LoadXmlString(oldFormatXml);
					// The parsed layout is turned into its XML form and loaded into the existing
					// RoiLayout object.
					XmlHelper.FromXmlString(RoiLayout, layout.ToXmlString(), bIsReadOnly, useAesDecryption);
				}
				catch (Exception ex)
				{
					qualeliaLogger.Log(ex);
				}
			}
		}

		public override bool IsSame(CameraSourceConfig newConfig)
		{
			// quick test for class on save
			OptrisThermalConfig newOptrisConfig = newConfig as OptrisThermalConfig;
			// A null argument and a config of another type both fail the as-cast and count as
			// different.
			if (newOptrisConfig == null) return false;
			if (ReferenceEquals(this, newConfig)) return true;

			if (!base.IsSame(newConfig)) return false;

			// Doubles count as equal when they differ by less than 0.01; for example,
			// transmissivity 0.95 and 0.955 match, while 0.95 and 0.97 do not.
			if (ConnectionInterface != newOptrisConfig.ConnectionInterface ||
				CameraAddress != newOptrisConfig.CameraAddress ||
				CameraPortNr != newOptrisConfig.CameraPortNr ||
				SerialNumber != newOptrisConfig.SerialNumber ||
				OptrisOverlayXml != newOptrisConfig.OptrisOverlayXml ||
				!(Math.Abs(Transmissivity - newOptrisConfig.Transmissivity) < 0.01) ||
				!(Math.Abs(AmbientTemp - newOptrisConfig.AmbientTemp) < 0.01) ||
				ColorPaletteIndex != newOptrisConfig.ColorPaletteIndex ||
				PaletteScalingMethodIndex != newOptrisConfig.PaletteScalingMethodIndex)
			{
				return false;
			}

			// test RoiLayout, OperationModes
			return ToXmlString() == newConfig.ToXmlString();
		}
		#endregion
	}
}
