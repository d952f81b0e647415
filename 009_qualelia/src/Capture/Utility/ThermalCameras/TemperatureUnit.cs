/*
 * Units a thermal-camera temperature can use, numbered 0 to 2.
 */
namespace qualelia.Capture.Utility.ThermalCameras
{
	public enum TemperatureUnit
	{
		Celsius = 0,
		Fahrenheit = 1,
		Kelvin = 2
	}
}
