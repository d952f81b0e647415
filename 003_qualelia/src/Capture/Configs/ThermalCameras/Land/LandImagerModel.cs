/*
 * Imager models with explicit, non-consecutive integer codes, so a value must be looked up, not
 * inferred from position.
 */
namespace qualelia.Capture.Configs.ThermalCameras.Land
{
    public enum LandImagerModel : int
    {
        ARC = 1,
        NIR = 2,
        NIR640 = 3,
        SDS640 = 10,
        NIR2K = 30,
        NIR656 = 31,
        MWIR640 = 40,
        MWIRB640 = 41,
        MWIRSDS= 42,
        LWIR640 = 50
    }
}
