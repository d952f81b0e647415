namespace qualelia.Capture.MachineVision
{
    /// <summary>
    /// Each format has a bit of its own; 007 and 011 read the same members under the alias names.
    /// </summary>
    [System.Flags]
    public enum PixelFormat
    {
        None = 0,
        Grayscale8 = 1,
        RGB24 = 2,
        BGR24 = 4,
        BGRA32 = 8,
        Planar = 0x100,
        Gray8 = Grayscale8,
        Rgb24 = RGB24,
        BGR = BGR24,
    }

    public enum InterpolationMode
    {
        Invalid = 0,
        NearestNeighbor = 1,
        Nearest = NearestNeighbor,
        Bilinear = 2,
        Bicubic = 3,
        Constant = 4,
        Weighted = 5,
    }
}
