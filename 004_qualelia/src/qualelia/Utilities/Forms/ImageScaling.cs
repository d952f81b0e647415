/*
 * Stretches an image to an exact size without keeping its aspect ratio.
 */
using System.Drawing;

namespace qualelia.Utilities.Forms
{
    public static class ImageScaling
    {
        public static Image ScaleImage(Image image, Size targetSize)
        {
            // The 32-bit ARGB format keeps transparency. The caller owns the new bitmap, and the
            // source image is not disposed.
            var resized = new Bitmap(targetSize.Width, targetSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (var graphics = Graphics.FromImage(resized))
            {
                graphics.DrawImage(image, 0, 0, resized.Width, resized.Height);
                return resized;
            }
        }
    }
}
