/*
 * Eleven thermal camera coloring palettes, numbered from 0 in declaration order, so reordering
 * changes their values.
 */
namespace qualelia.Capture.Configs.ThermalCameras.Optris
{
    public enum OptrisColoringPalette
    {
        AlarmBlue,
        AlarmBlueHi,
        GrayBW,
        GrayWB,
        AlarmGreen,
        Iron,
        IronHi,
        Medical,
        Rainbow,
        RainbowHi,
        AlarmRed
    }
}
