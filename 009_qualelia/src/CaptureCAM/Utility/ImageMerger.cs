/*
 * Draws img, then imgOverlay on top, both at the origin, onto a new bitmap as wide and as tall as
 * the larger of the two. Any area not covered stays transparent, and the caller owns the result.
 */
using System;
using System.Linq;
using System.Drawing;

namespace qualelia.CaptureCAM.Utility
{
    public static class ImageMerger
    {
        public static Image MergeImages(Image img, Image imgOverlay)
        {
            int w = Math.Max(img.Width, imgOverlay.Width);
            int h = Math.Max(img.Height, imgOverlay.Height);

            Bitmap bmp = new Bitmap(w, h);            
            using (Graphics gfx = Graphics.FromImage(bmp))
            {
                gfx.DrawImage(img, new Point(0, 0));
                gfx.DrawImage(imgOverlay, new Point(0, 0));
            }
            return bmp;
        }
    }
}
