namespace qualelia.CaptureCAM.Data
{
    public enum VideoCodingType
    {
        H264,
        H265
    }
}
