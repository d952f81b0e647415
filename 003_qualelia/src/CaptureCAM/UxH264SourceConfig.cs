/*
 * Describes one analog input encoded to H.264: board and connector, video standard, bitrate
 * settings and picture adjustments. Setting VideoStandard or Decimation derives Width, Height and
 * FrameDuration, and the picture properties clamp their input to fixed ranges. SaveToXml and
 * LoadFromXml handle the version, then the base fields, then these fields in the same order.
 * IsSame compares all of them after the base check, and InitSource picks the first board/connector
 * pair not taken by another such camera.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
	/// <summary>
	/// Analog input configuration, 
	/// As with all classes descendant from CameraSourceConfig, 
	/// objects are immutable after ReadOnly has been set to true
	/// </summary>
	public class UxH264SourceConfig : CameraSourceConfig, IAnalogSource
	{
		private const int Version = 1;

		public int Board;
		public int Connector;
		protected string videoStandard;

		public string BitrateControl;
		public int AverageBitRate;
		public int MaximumBitRate;
		public int VideoQuality;

		private int brightness;
		private int contrast;
		private int saturation;
		private int decimation;

		#region constructors
		public UxH264SourceConfig()
		{
			// decimation is set before VideoStandard so that FrameDuration starts from a factor of
			// 1.
			decimation = 1;
			Board = 0;
			Connector = 0;
			VideoStandard = "PAL";
			BitrateControl = "CPQ";
			AverageBitRate = 1500;
			MaximumBitRate = 2000;
			VideoQuality = 30;
			GopSize = 30;
			Brightness = 0;
			Contrast = 100;
			Saturation = 100;
		}
		#endregion

		#region Properties
		public string VideoStandard
		{
			get { return videoStandard; }
			set
			{
				// Any value other than PAL or NTSC is ignored and leaves the standard and the
				// sizes unchanged.
				if (value == "PAL")
				{
					videoStandard = value;
					Width = 704;
					Height = 576;
					// Frame duration scales with decimation; for example, PAL at decimation 2
					// gives 800000.
					FrameDuration = 400000 * decimation;
				}
				else if (value == "NTSC")
				{
					videoStandard = value;
					Width = 704;
					Height = 488;
					FrameDuration = 333667 * decimation;
				}
			}
		}

		public int Brightness
		{
			get { return brightness; }
			// Clamps to the range -100 to 100; for example, 150 becomes 100.
			set { brightness = System.Math.Max(-100, System.Math.Min(100, value)); }
		}
		public int Contrast
		{
			get { return contrast; }
			set { contrast = System.Math.Max(0, System.Math.Min(200, value)); }
		}
		public int Saturation
		{
			get { return saturation; }
			set { saturation = System.Math.Max(0, System.Math.Min(200, value)); }
		}
		public int Decimation
		{
			get { return decimation; }
			set
			{
				// Clamps to the range 1 to 150 and recomputes FrameDuration for the current
				// standard; any standard other than NTSC uses the PAL base.
				decimation = System.Math.Max(1, System.Math.Min(150, value));
				if (videoStandard == "NTSC")
					FrameDuration = 333667 * decimation;
				else
					FrameDuration = 400000 * decimation;
			}
		}

		#endregion

		#region methods
		public override void SaveToXml(XmlWriter writer, bool useAesEncryption)
		{
			if (ReadOnly)
			{
				// Read-only configs write back the captured XML text instead of the current
				// fields.
				writer.WriteRaw(savedConfig);
				return;
			}
			XmlHelper.AddElement(writer, "Version", Version);


			// Base fields come between Version and the input fields, and LoadFromXml reads them in
			// the same order.
			base.SaveToXml(writer, useAesEncryption);

			XmlHelper.AddElement(writer, "Board", Board);
			XmlHelper.AddElement(writer, "Connector", Connector);
			XmlHelper.AddElement(writer, "VideoStandard", VideoStandard);
			XmlHelper.AddElement(writer, "BitrateControl", BitrateControl);
			XmlHelper.AddElement(writer, "AverageBitRate", AverageBitRate);
			XmlHelper.AddElement(writer, "MaximumBitRate", MaximumBitRate);
			XmlHelper.AddElement(writer, "VideoQuality", VideoQuality);
			XmlHelper.AddElement(writer, "Brightness", Brightness);
			XmlHelper.AddElement(writer, "Contrast", Contrast);
			XmlHelper.AddElement(writer, "Saturation", Saturation);
			XmlHelper.AddElement(writer, "Decimation", Decimation);
		}

		public override void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
		{
			int version = XmlHelper.LoadElementInt(root, "Version", 1);
			if (bIsReadOnly || version != Version)
			{
				ReadOnly = true;
				savedConfig = root.Serialize();
			}


			base.LoadFromXml(root, bIsReadOnly, useAesDecryption);

			Board = XmlHelper.LoadElementInt(root, "Board", Board);
			Connector = XmlHelper.LoadElementInt(root, "Connector", Connector);
			// Loaded before Decimation, whose setter then recomputes FrameDuration with the loaded
			// factor.
			VideoStandard = XmlHelper.LoadElementString(root, "VideoStandard", VideoStandard);
			BitrateControl = XmlHelper.LoadElementString(root, "BitrateControl", BitrateControl);
			AverageBitRate = XmlHelper.LoadElementInt(root, "AverageBitRate", AverageBitRate);
			MaximumBitRate = XmlHelper.LoadElementInt(root, "MaximumBitRate", MaximumBitRate);
			VideoQuality = XmlHelper.LoadElementInt(root, "VideoQuality", VideoQuality);
			// Stored values outside the property ranges are clamped on load.
			Brightness = XmlHelper.LoadElementInt(root, "Brightness", Brightness);
			Contrast = XmlHelper.LoadElementInt(root, "Contrast", Contrast);
			Saturation = XmlHelper.LoadElementInt(root, "Saturation", Saturation);
			Decimation = XmlHelper.LoadElementInt(root, "Decimation", Decimation);
		}

		public override uint GetColorFormat()
		{
			const uint c_FOURCC_AVC1 = 0x31435641;      // 'AVC1'

			return c_FOURCC_AVC1;
		}

		public override bool IsSame(CameraSourceConfig newConfig)
		{
			// quick test for class on save
			UxH264SourceConfig newAnaConfig = newConfig as UxH264SourceConfig;
			if (newAnaConfig == null) return false;
			if (!base.IsSame(newConfig)) return false;
			if (Board != newAnaConfig.Board) return false;
			if (Connector != newAnaConfig.Connector) return false;
			// This object's fields are compared with the other object's properties; the clamping
			// keeps both sides in the same range.
			if (videoStandard != newAnaConfig.VideoStandard) return false;
			if (BitrateControl != newAnaConfig.BitrateControl) return false;
			if (AverageBitRate != newAnaConfig.AverageBitRate) return false;
			if (MaximumBitRate != newAnaConfig.MaximumBitRate) return false;
			if (VideoQuality != newAnaConfig.VideoQuality) return false;
			if (brightness != newAnaConfig.Brightness) return false;
			if (contrast != newAnaConfig.Contrast) return false;
			if (saturation != newAnaConfig.Saturation) return false;
			if (decimation != newAnaConfig.Decimation) return false;
			return true;
		}

		#endregion
		/// <summary>
		/// Counts only cameras of type UxH264Analog whose source is this class when deciding which
		/// pairs are taken.
		/// </summary>
		public void InitSource(List<CameraConfig> cams)
		{
			//first initialize with a free combination of board - connector
			int board = 1;
			int conn = 1;
			List<int> used = new List<int>();
			if (cams != null)
			{

				foreach (CameraConfig cam in cams)
				{
					if (cam != null && cam.CamType == CameraType.UxH264Analog && cam.Source is UxH264SourceConfig)
					{
						UxH264SourceConfig source = cam.Source as UxH264SourceConfig;
						// Packs the board into the high byte and the connector into the low byte;
						// for example, board 1 with connector 3 gives 0x0103, which is 259.
						int v = ((source.Board & 0xFF) << 8) | (source.Connector & 0xFF);
						used.Add(v);
					}
				}
			}
			//set default 
			while (used.Contains(((board & 0xFF) << 8) | (conn & 0xFF)))
			{
				// Connectors run from 1 to 8 on each board before moving to the next board; for
				// example, if board 1 has connectors 1 to 8 taken, the result is board 2,
				// connector 1.
				if (conn > 7)
				{
					board++;
					conn = 1;
				}
				else
					conn++;
			}
			// Replaces the constructor's 0/0 defaults; the numbering here starts at 1.
			Board = board;
			Connector = conn;
		}
	}
}
