/*
 * Holds overlay settings for a player's render target: a key colour that defaults to black and an
 * alpha between 0 and 1. ApplyProperties pushes the alpha to the native graph and Disable resets
 * it, both only when a renderer has been chosen. Destroy releases the drawing bitmap and its
 * Graphics.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace qualelia.CaptureCAM
{
    public partial class CImageOverlay
    {
        private CCPlayer player;
        private Bitmap overlayBitmap;
        private Graphics overlayGraphics;
		private Color cKeyColor;
		private float fAlpha;
        private unsafe CDSGraphManager * pGraph;

        public unsafe CImageOverlay(CCPlayer playerParam, void * pGraph)
		{
			player = playerParam;
			this.pGraph = (CDSGraphManager*)pGraph;

			cKeyColor = System.Drawing.Color.Black;
			fAlpha = 1.0f;
			overlayBitmap = null;
			overlayGraphics = null;
		}

		public Color KeyColor
		{ 
			get { return cKeyColor; } 
			set { cKeyColor = value; }
		}

		public float Alpha
		{ 
			get { return fAlpha; } 
			// Values outside 0 to 1 are ignored and the previous alpha is kept.
			set { if( value <= 1.0f && value >= 0.0f )fAlpha = value; }
		}

        public unsafe void ApplyProperties()
		{
            if (Module1.IsThereChosenRenderer(pGraph))
            {
                Module1.SetGraphAlpha(pGraph, fAlpha);
            }
            GC.KeepAlive(this);
		}

		unsafe internal void EndPaint(CRect* pDirtyRect)
		{
			_EndPaint(player, overlayBitmap, pDirtyRect);
		}

        public unsafe void EndPaint()
        {
            // Passes no dirty rectangle, unlike the internal overload.
            _EndPaint(player, overlayBitmap, null);
        }

        public unsafe void Disable()
		{
            if (Module1.IsThereChosenRenderer(pGraph))
            {
                Module1.ResetGraphAlpha(pGraph);
            }
            GC.KeepAlive(this);
		}

		internal void Destroy()
		{
			// The Graphics is disposed before the bitmap, and both fields are nulled so that a
			// second call does nothing.
			if( overlayGraphics != null )
			{
				overlayGraphics.Dispose();
                overlayGraphics = null;
			}
			
			if( overlayBitmap != null )
			{
				overlayBitmap.Dispose();
                overlayBitmap = null;
			}
		}
        
        private unsafe tagRECT* _BeginPaint(tagRECT* c, CCPlayer player)
        {
			IntPtr hwnd = player.RenderTargetHandle;
            // Fills the caller-supplied rectangle with the client area of the player's render
            // target window and returns the same pointer.
            Module1.GetClientRect((HWND__*)hwnd.ToPointer(), c);

            GC.KeepAlive(this);
            return c;
        }
    }
}
