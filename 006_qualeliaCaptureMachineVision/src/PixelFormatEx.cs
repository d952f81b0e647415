/*
 * Maps a PixelFormat flag set to its channel count by testing the color flags in order, so a
 * combined value such as Planar | RGB24 yields 3; a value without a known color flag throws
 * ArgumentException.
 */
using System;
using qualelia.Capture.MachineVision;

namespace qualelia.Capture.MachineVision
{
    public static class PixelFormatEx
    {
        public static int ToNumChannels(this PixelFormat format)
        {
            if (format.HasFlag(PixelFormat.Grayscale8))
                return 1;
            if (format.HasFlag(PixelFormat.BGR24) || format.HasFlag(PixelFormat.RGB24))
                return 3;
            if (format.HasFlag(PixelFormat.BGRA32))
                return 4;

            throw new ArgumentException("Invalid PixelFormat: " + format.ToString());
        }
    }
}
