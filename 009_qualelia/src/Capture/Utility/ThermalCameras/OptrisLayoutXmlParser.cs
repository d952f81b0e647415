/*
 * Builds a RoiLayout from Optris layout XML, read either from a file or from a string. Both entry
 * points locate the first Objects element and hand it to ParseInternal. Errors while loading the
 * XML are not caught, but errors raised during parsing are logged, and the regions collected
 * before the failure are still returned. Each child that has an MRectF element and a mode of
 * UserRect or no mode becomes a rectangular RegionOfInterest. The rectangle is shifted from centre
 * to top-left, and the three Optris show flags decide whether region info is displayed.
 */
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace qualelia.Capture.Utility.ThermalCameras
{
	public static class OptrisLayoutXmlParser
	{
		public static qualelia.Capture.Utility.ThermalCameras.RoiLayout LoadFile(string filePath)
		{
			var xmlDoc = new XmlDocument();
			xmlDoc.Load(filePath);
			// The // path matches an Objects element at any depth; without one, an empty layout is
			// returned instead of an error.
			if (xmlDoc.SelectSingleNode("//Objects") == null)
				return new qualelia.Capture.Utility.ThermalCameras.RoiLayout();
			return ParseInternal(xmlDoc.SelectSingleNode("//Objects"));
		}

		public static qualelia.Capture.Utility.ThermalCameras.RoiLayout LoadXmlString(string layoutXml)
		{
			var xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(layoutXml);
			if (xmlDoc.SelectSingleNode("//Objects") == null)
				return new qualelia.Capture.Utility.ThermalCameras.RoiLayout();
			return ParseInternal(xmlDoc.SelectSingleNode("//Objects"));
		}

		private static qualelia.Capture.Utility.ThermalCameras.RoiLayout ParseInternal(XmlNode xmlDoc)
		{
			var roiList = new List<RegionOfInterest>();
			try
			{
				// Only direct children are examined, and children without MRectF are skipped
				// silently.
				foreach (XmlNode node in xmlDoc.ChildNodes)
				{
					var normRect = node["MRectF"];
					if (normRect == null)
						continue;
					var roi = new RegionOfInterest();
					roi.Name = node.LoadElementString("Name");
					var mode = node.LoadElementString("Mode");

					// Children with any other mode are skipped, so only rectangles reach the
					// layout.
					if (mode == "UserRect" || string.IsNullOrEmpty(mode))
					{
						roi.Shape = RoiShape.Rectangle;
						var roiInfoPos = node.LoadElementString("MeasureAreaNameLoc");
						ContentAlignment parsed;
						// Only accepts a ContentAlignment member name or number; otherwise
						// RoiInfoAlignment keeps its TopCenter default.
						if (!string.IsNullOrEmpty(roiInfoPos) && Enum.TryParse(roiInfoPos, out parsed))
							roi.RoiInfoAlignment = parsed;

                        // for optris xml files the normalized rect starts in the middle 
                        // and there is no difference between x and y being normalized or in pixel coordinates thus we need to adjust it to top-left too.
						double.TryParse(normRect["X"]?.InnerXml, NumberStyles.Any, CultureInfo.InvariantCulture, out double x_mid);
						double.TryParse(normRect["Y"]?.InnerXml, NumberStyles.Any, CultureInfo.InvariantCulture, out double y_mid);
						double.TryParse(normRect["Width"]?.InnerXml, NumberStyles.Any, CultureInfo.InvariantCulture, out double w);
						double.TryParse(normRect["Height"]?.InnerXml, NumberStyles.Any, CultureInfo.InvariantCulture, out double h);
						// A missing or unparsable coordinate reads as 0; example: X=0.5, Y=0.5,
						// Width=0.2, Height=0.4 gives top-left (0.4, 0.3) with size 0.2 by 0.4.
						roi.NormalizedRect = new RectangleF((float)(x_mid-w/2), (float)(y_mid-h/2), (float)w, (float)h);
						var showValue = LoadElementOptrisBool(node, "ShowValue");
						var showMode = LoadElementOptrisBool(node, "ShowMode");
						// Without a GraphProps element the name counts as shown, so region info
						// stays enabled.
						var showName = true;
						var graphProps = node["GraphProps"];
						if (graphProps != null)
							showName = LoadElementOptrisBool(graphProps, "ShowName");
						// at least one option has to be selected, otherwise hide it
						roi.IsShowRoiInfoEnabled = showValue || showMode || showName;
						roiList.Add(roi);
					}
				}
			}
			catch (Exception ex)
			{
				qualeliaLogger.Log(ex);
			}
			return new qualelia.Capture.Utility.ThermalCameras.RoiLayout(roiList);
		}

		/// <summary>
		/// Accepts Optris integer flags, where only 1 means true, and the words true or false in
		/// any case; missing or other text reads as false.
		/// </summary>
		private static bool LoadElementOptrisBool(XmlNode node, string name)
		{
			string str = node.LoadElementString(name);
			int val;
			if (Int32.TryParse(str, out val))
				return val == 1; // 1 = true
			bool b;
			if (bool.TryParse(str, out b))
				return b;
			return false;
		}
	}
}
