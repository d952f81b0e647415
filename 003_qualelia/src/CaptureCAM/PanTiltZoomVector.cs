/*
 * Carries a pan, tilt and zoom position as a data contract: x and y with a pan-tilt space name,
 * and z with a zoom space name.
 */
using System.ServiceModel;
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM
{
	[System.Runtime.Serialization.DataContractAttribute()]
	public class PanTiltZoomVector
	{
		/// <summary>
		/// Coordinates start at 0; both space names stay null until set.
		/// </summary>
		public PanTiltZoomVector()
		{
			x = 0.0f;
			y = 0.0f;
			z = 0.0f;
		}
		[System.Runtime.Serialization.DataMemberAttribute()]
		public float x;

		[System.Runtime.Serialization.DataMemberAttribute()]
		public float y;
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string pantilt_space;

		[System.Runtime.Serialization.DataMemberAttribute()]
		public float z;

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string zoom_space;
	}
}
