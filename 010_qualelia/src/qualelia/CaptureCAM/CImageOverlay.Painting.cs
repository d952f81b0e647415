using System.Drawing;
using System.Drawing.Imaging;
using qualelia.CaptureCAM.PlayerComponents;

namespace qualelia.CaptureCAM
{
    public partial class CImageOverlay
    {
        public unsafe Graphics BeginPaint()
        {
            tagRECT r;
            _BeginPaint(&r, player);
            int width = r.right - r.left;
            int height = r.bottom - r.top;
            if (width <= 0 || height <= 0)
                return null;
            if (overlayBitmap == null || overlayBitmap.Width != width || overlayBitmap.Height != height)
            {
                Destroy();
                overlayBitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                overlayGraphics = Graphics.FromImage(overlayBitmap);
            }
            return overlayGraphics;
        }

        private unsafe void _EndPaint(CCPlayer player, Bitmap overlay, CRect* dirty)
        {
            GraphStandIn.From(pGraph)?.SetOverlay(overlay == null ? null : new Bitmap(overlay), cKeyColor, fAlpha);
            Module1.GraphRefreshDisplay(pGraph, true, true);
        }
    }
}
