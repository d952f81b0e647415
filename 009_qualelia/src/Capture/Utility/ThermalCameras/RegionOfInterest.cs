using qualelia.CaptureCAM.Utility;
using System.Drawing;
using System.Xml;

namespace qualelia.Capture.Utility.ThermalCameras
{
	public class RegionOfInterest : IXmlSerializable
	{
		#region Properties

        /// <summary>
        /// Gets or sets the name of the roi. This only acts as a description and is not used to identify a roi.
        /// </summary>
        [XmlSerialized(0, nameof(Name), "")]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// The first number in XmlSerialized looks like the member order, so a new property would
        /// take the next free number.
        /// </summary>
        [XmlSerialized(1, nameof(Shape), null)]
		public RoiShape Shape { get; set; }

        /// <summary>
        /// Gets or sets the rectangle located in the image.
        /// </summary>
        [XmlSerialized(2, nameof(Rect), null)]
		public RectangleF Rect { get; set; } = RectangleF.Empty;

        /// <summary>
        /// Gets or sets the normalized rectangle located in the image. Every value is between 0 and 1. Using the <see cref="NormalizedRect"/> instead of <see cref="Rect"/> is prioritized.
        /// </summary>
        [XmlSerialized(3, nameof(NormalizedRect), null)]
		public RectangleF NormalizedRect { get; set; } = RectangleF.Empty;

		// default values as used by Optris
		[XmlSerialized(4, nameof(Emissivity), "-1")]
		public double Emissivity { get; set; } = -1;
		/// <summary>
		/// -1 and -1000 follow the Optris defaults named above, and appear to mark values not set
		/// in the file.
		/// </summary>
		[XmlSerialized(5, nameof(Transmissivity), "-1")]
		public double Transmissivity { get; set; } = -1;
		[XmlSerialized(6, nameof(AmbientTemperature), "-1000")]
		public double AmbientTemperature { get; set; } = -1000;

		[XmlSerialized(7, nameof(IsShowGraphEnabled), "true")]
		public bool IsShowGraphEnabled { get; set; } = true;
		[XmlSerialized(8, nameof(IsShowColdSpotEnabled), null)]
		public bool IsShowColdSpotEnabled { get; set; }
		[XmlSerialized(9, nameof(IsShowHotSpotEnabled), null)]
		public bool IsShowHotSpotEnabled { get; set; }
		/// <summary>
		/// The parser sets this to true only when at least one of value, mode or name is shown.
		/// </summary>
		[XmlSerialized(10, nameof(IsShowRoiInfoEnabled), null)]
		public bool IsShowRoiInfoEnabled { get; set; }
		[XmlSerialized(11, nameof(RoiInfoAlignment), null)]
		public ContentAlignment RoiInfoAlignment { get; set; } = ContentAlignment.TopCenter;

        /// <summary>
        /// Gets or sets a unique identifier which has to be set from external.
        /// </summary>
        public int UniqueId { get; set; } = -1;

        /// <summary>
        /// Gets or sets the point of the absolute maximal value inside the <see cref="Rect"/>.
        /// </summary>
        public ThermalDataPoint TempMax { get; set; }

        /// <summary>
        /// Gets or sets the point of the absolute minimal value inside the <see cref="Rect"/>.
        /// </summary>
        public ThermalDataPoint TempMin { get; set; }

        /// <summary>
        /// Gets or sets the point of the average value inside the <see cref="Rect"/>.
        /// </summary>
        public ThermalDataPoint TempAvg { get; set; }
        #endregion

        #region IXmlSerializable interface implementation
        /// <summary>
        /// The element name is taken from the class name, so renaming the class changes the saved
        /// XML.
        /// </summary>
        public string XmlNodeName => nameof(RegionOfInterest);
		/// <summary>
		/// Only members with XmlSerialized are written; UniqueId and the temperature points are not
		/// stored.
		/// </summary>
		public void SaveToXml(XmlWriter writer, bool useAesEncryption)
		{
			XmlHelper.SaveMembersWithAttribute(this, writer);
		}

		public void LoadFromXml(XmlNode node, bool isReadOnly, bool useAesDecryption)
		{
			XmlHelper.LoadMembersWithAttribute(this, node);
		}
		#endregion
	}
}
