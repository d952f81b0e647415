/*
 * Holds one temperature value with its position in normalized image coordinates; every property
 * stays settable.
 */
namespace qualelia.Capture.Utility.ThermalCameras
{
	public class ThermalDataPoint
	{
		public ThermalDataPoint(double normalizedX, double normalizedY, double temp)
		{
			NormalizedX = normalizedX;
			NormalizedY = normalizedY;
			Temp = temp;
		}

		public double NormalizedX { get; set; }
		public double NormalizedY { get; set; }
		public double Temp { get; set; }
	}
}
