using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Point = System.Drawing.Point;
using SizeF = System.Drawing.SizeF;

namespace qualelia.CaptureCAM.Filters.Encoder
{
	partial class GdiFrameDrawer
	{
		/// <summary>
		/// Draws the privacy mask over the frame and the timestamp caption in a black box.
		/// </summary>
		void DrawOverlay(Graphics g, long ts)
		{
			if (drawPrivacyMaskEnabled && privacyMaskBitmap != null)
				g.DrawImage(privacyMaskBitmap, 0, 0, outputWidth, outputHeight);

			if (drawTimestampEnabled)
			{
				string text = FormatTimestamp(ts);
				UpdateCurrentFontSize(text);
				Point position = (Point)currentFont.Position;
				SizeF box = (SizeF)currentFont.BackgroundBoxSize;
				g.FillRectangle(Brushes.Black, position.X, position.Y, box.Width + 2 * FontSettings.MarginInPixel, box.Height + 2 * FontSettings.MarginInPixel);
				g.DrawString(text, currentFont.Font, currentBrush, position.X + FontSettings.MarginInPixel, position.Y + FontSettings.MarginInPixel);
			}
		}

		/// <summary>
		/// position is in percent of the space the caption box leaves free; the box stays inside the image.
		/// </summary>
		Point CalculateTimestampPositionInPixel(string text, Point position, int w, int h, System.Drawing.Font font)
		{
			SizeF size;
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
				size = g.MeasureString(text, font);
			int boxW = (int)Math.Ceiling(size.Width) + 2 * FontSettings.MarginInPixel;
			int boxH = (int)Math.Ceiling(size.Height) + 2 * FontSettings.MarginInPixel;
			int x = Math.Max(0, Math.Min(position.X * (w - boxW) / 100, w - boxW));
			int y = Math.Max(0, Math.Min(position.Y * (h - boxH) / 100, h - boxH));
			return new Point(x, y);
		}

		/// <summary>
		/// src is 32 bpp BGRA of dst's size; flipX reverses the row order.
		/// </summary>
		unsafe void CopyToBitmap(byte* src, Bitmap dst, bool flipX)
		{
			BitmapData data = dst.LockBits(new Rectangle(0, 0, dst.Width, dst.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			try
			{
				int row = dst.Width * 4;
				for (int y = 0; y < dst.Height; y++)
				{
					byte* from = src + (long)(flipX ? dst.Height - 1 - y : y) * row;
					Buffer.MemoryCopy(from, (byte*)data.Scan0 + (long)y * data.Stride, row, row);
				}
			}
			finally
			{
				dst.UnlockBits(data);
			}
		}

		void CopyBitmapData(Bitmap src, Bitmap dst)
		{
			using (Graphics g = Graphics.FromImage(dst))
			{
				g.CompositingMode = CompositingMode.SourceCopy;
				g.DrawImage(src, 0, 0, dst.Width, dst.Height);
			}
		}
	}
}
