/*
 * Five numbered coloring palettes, valued 0 to 4 in declaration order.
 */
namespace qualelia.Capture.Configs.ThermalCameras.Land
{
    public enum LandColoringPalette
    {
        Palette1,
        Palette2,
        Palette3,
        Palette4,
        Palette5
    }
}
