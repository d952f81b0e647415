namespace qualelia.CaptureCAM.Data
{
    /// <summary>
    /// Takes a frame back when its last reference is released.
    /// </summary>
    public interface IVideoFramePool
    {
        void Free(CVideoFrame frame);
    }
}
