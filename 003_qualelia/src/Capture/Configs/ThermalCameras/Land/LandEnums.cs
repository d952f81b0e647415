/*
 * Zero-based option enums for imager type and for IP addressing mode.
 */
namespace qualelia.Capture.Configs.ThermalCameras.Land
{
    public enum ImagerType
    {
        Infrared = 0,
        Visible = 1,
    }

    public enum IPMode
    {
        Static = 0,
        Dhcp = 1,
    }
}
