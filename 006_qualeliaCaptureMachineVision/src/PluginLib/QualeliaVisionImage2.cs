using System;

namespace qualelia.Capture.MachineVision.PluginLib
{
    /// <summary>
    /// A planar image with a zeroed buffer of its own, made from a PixelFormat (Gray8 or Rgb24).
    /// </summary>
    public class QualeliaVisionImage2 : QualeliaVisionImage
    {
        public QualeliaVisionImage2(int width, int height, PixelFormat format)
            : base(width, height, ToFormats(format))
        {
        }

        private static Formats ToFormats(PixelFormat format)
        {
            switch (format)
            {
                case PixelFormat.Gray8: return Formats.Grayscale8Bpp;
                case PixelFormat.Rgb24: return Formats.Rgb24Bpp;
                default: throw new ArgumentException("Not a supported qualelia image format: " + format, nameof(format));
            }
        }
    }
}
