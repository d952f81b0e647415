/*
 * Lists the kinds of video frame, each with a fixed number.
 */
namespace qualelia.CaptureCAM.Data
{
    public enum FrameType
    {
        Unknown = 0,
        I = 1,
        NoRecords = 2,
        CCCmd = 3,
        CCFT_Image = 4,
        P = 5
    }
}
