using System.Xml;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM
{
	/// <summary>
	/// Live and replay streaming settings, kept frozen with their raw XML in the same way as the
	/// camera source records.
	/// </summary>
	public class CameraStreamConfig : ICCConfiguration
	{
		public const int DefaultReplayStreamPortNr = 24950;
		public const int DefaultLiveStreamPortNr = 25950;

		private const int Version = 1;

		public void EnableEditing()
		{
			ReadOnly = false;
		}

		private string savedConfig;
		public bool ReadOnly { get; private set; }

		protected bool bEnable;

		public string LiveMulticastAddress;
		public int LiveMulticastPortNr;
		public string LiveMulticastLocalAddress;
		public int ReplayStreamPortNr; // Optris and Emb Vision only
		public int LiveStreamPortNr; // Optris and Emb Vision only

		public CameraStreamConfig()
		{
			ReadOnly = false;
			savedConfig = string.Empty;

			EnableLiveMulticast = false;
			LiveMulticastAddress = "";
			LiveMulticastPortNr = 0;
			LiveMulticastLocalAddress = "";
			ReplayStreamPortNr = DefaultReplayStreamPortNr;
			// The live port default is stored negated (-25950); the sign is kept as it is through
			// save and load.
			LiveStreamPortNr = -DefaultLiveStreamPortNr;
		}


		public bool EnableLiveMulticast
		{
			// Multicast only counts as enabled when an address is set as well, and that combined
			// value is what gets saved and compared.
			get { return bEnable && !string.IsNullOrEmpty(LiveMulticastAddress); }
			set { bEnable = value; }
		}

		#region methods
		public void SaveToXml(XmlWriter writer, bool useAesEncryption)
		{
			if (ReadOnly)
			{
				writer.WriteRaw(savedConfig);
				return;
			}

			XmlHelper.AddElement(writer, "Version", Version);

			XmlHelper.AddElement(writer, "EnableLiveMulticast", EnableLiveMulticast);
			XmlHelper.AddElement(writer, "LiveMulticastAddress", LiveMulticastAddress);
			XmlHelper.AddElement(writer, "LiveMulticastPortNr", LiveMulticastPortNr);
			XmlHelper.AddElement(writer, "LiveMulticastLocalAddress", LiveMulticastLocalAddress);
			XmlHelper.AddElement(writer, "ReplayStreamPortNr", ReplayStreamPortNr);
			XmlHelper.AddElement(writer, "LiveStreamPortNr", LiveStreamPortNr);
		}

		public void LoadFromXml(XmlNode root, bool bIsReadOnly, bool useAesDecryption)
		{
			int version = XmlHelper.LoadElementInt(root, "Version", 1);
			if (bIsReadOnly || version != Version)
			{
				ReadOnly = true;
				savedConfig = root.Serialize();
			}

			EnableLiveMulticast = XmlHelper.LoadElementBool(root, "EnableLiveMulticast", EnableLiveMulticast);
			LiveMulticastAddress = XmlHelper.LoadElementString(root, "LiveMulticastAddress", LiveMulticastAddress);

			LiveMulticastPortNr = XmlHelper.LoadElementInt(root, "LiveMulticastPortNr", LiveMulticastPortNr);
			LiveMulticastLocalAddress = XmlHelper.LoadElementString(root, "LiveMulticastLocalAddress", LiveMulticastLocalAddress);
			ReplayStreamPortNr = XmlHelper.LoadElementInt(root, "ReplayStreamPortNr", ReplayStreamPortNr);
			LiveStreamPortNr = XmlHelper.LoadElementInt(root, "LiveStreamPortNr", LiveStreamPortNr);
		}

		//for some reason values that are tested here (like multicast address) with an unequal test result in the camera being recreated while this is not done with values
		//that use .Equals; to prevent this we test in the following way:
		//also: not sure whether we should also check some of the properties below, but not good to take any risks at this moment
		public bool IsSame(CameraStreamConfig newConfig)
		{
			if (LiveStreamPortNr != newConfig.LiveStreamPortNr) return false;
			if (ReplayStreamPortNr != newConfig.ReplayStreamPortNr) return false;
			if (LiveMulticastPortNr != newConfig.LiveMulticastPortNr) return false;
			if (LiveMulticastLocalAddress != newConfig.LiveMulticastLocalAddress) return false;
			if (LiveMulticastAddress != newConfig.LiveMulticastAddress) return false;
			// This compares the effective flag, so enabling it without an address counts as no
			// change.
			if (EnableLiveMulticast != newConfig.EnableLiveMulticast) return false;
			return true;
		}
		#endregion
	}
}
