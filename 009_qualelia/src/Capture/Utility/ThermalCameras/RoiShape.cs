/*
 * RoiShape values for thermal cameras; Rectangle, 0, is the only member.
 */
namespace qualelia.Capture.Utility.ThermalCameras
{
	public enum RoiShape
	{
		Rectangle = 0
	}
}
