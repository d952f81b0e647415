/*
 * Bitrate mode choices VBR, ABR and MBR, numbered zero to two.
 */
namespace qualelia.CaptureCAM
{
    public enum VapixBitrateMode
    {
        VBR = 0,
        ABR = 1,
        MBR = 2,
    }
}
