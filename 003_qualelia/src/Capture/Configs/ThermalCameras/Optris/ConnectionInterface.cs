/*
 * Connection interface choices for a thermal camera config; TL is the only member.
 */
namespace qualelia.Capture.Configs.ThermalCameras.Optris
{
    public enum ConnectionInterface
    {
        TL = 0
    }
}
