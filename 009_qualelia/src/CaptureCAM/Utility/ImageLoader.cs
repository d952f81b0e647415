using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Windows;

namespace qualelia.CaptureCAM.Utility
{
    public static class ImageLoader
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct BLENDFUNCTION
        {
            public BLENDFUNCTION(byte op, byte flags, byte alpha, byte format)
            {
                BlendOp = op;
                BlendFlags = flags;
                SourceConstantAlpha = alpha;
                AlphaFormat = format;
            }
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }
        public enum BitmapCompressionMode : uint
        {
            BI_RGB = 0,
            BI_RLE8 = 1,
            BI_RLE4 = 2,
            BI_BITFIELDS = 3,
            BI_JPEG = 4,
            BI_PNG = 5
        }
        [StructLayout(LayoutKind.Sequential)]
        public class BITMAPINFO
        {
            public Int32 biSize;
            public Int32 biWidth;
            public Int32 biHeight;
            public Int16 biPlanes;
            public Int16 biBitCount;
            public Int32 biCompression;
            public Int32 biSizeImage;
            public Int32 biXPelsPerMeter;
            public Int32 biYPelsPerMeter;
            public Int32 biClrUsed;
            public Int32 biClrImportant;
            public byte bmiColors_rgbBlue;
            public byte bmiColors_rgbGreen;
            public byte bmiColors_rgbRed;
            public byte bmiColors_rgbReserved;
        }                
        //If function fails, the return value is NULL
        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern IntPtr CreateCompatibleDC([In] IntPtr hdc);
        //If the selected object is not a region and the function succeeds, the return value is the handle of the object being replaced. 
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject([In] IntPtr hdc, [In] IntPtr hgdiobj);

        private const int AC_SRC_OVER = 0;
        private const int AC_SRC_ALPHA = 1;
        [DllImport("gdi32.dll", EntryPoint = "GdiAlphaBlend")]
        public static extern bool AlphaBlend(IntPtr hdcDest, int nXOriginDest, int nYOriginDest,
            int nWidthDest, int nHeightDest,
            IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc,
            BLENDFUNCTION blendFunction);
        //if the function fails, the return value is NULL        
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDIBSection(
             IntPtr hdc, //handle to device context     
             [In] ref BITMAPINFO pbmi,
             uint pila,  //color data type indicator: RGB values or palette indices
             out IntPtr ppvBits, //pointer to variable to receive a pointer to the bitmap's bit values            
             IntPtr hSection, //optional handle to a file mapping object        
             uint dwOffset);    
        //if the function succeeds, the return value is nonzero if the handle is nonzero
        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC([In] IntPtr hdc);
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject([In] IntPtr hObject);
        /// <summary>
        /// Save an image in bitmap format
        /// </summary>
        /// <param name="bytes">image in bytes</param>
        /// <param name="location">full path where to save including filename</param>
        /// <returns>True on success, false if failure</returns>
        public static bool SaveBmp(this byte[] bytes, string location)
        {            
            try
            {
                if (bytes == null)
                {
                    throw new Exception("No bytes passed");
                }

                using (System.IO.MemoryStream byteStream = new System.IO.MemoryStream(bytes))
                {
                    using (System.Drawing.Image img = Image.FromStream(byteStream))
                    {
                        img.Save(location, ImageFormat.Bmp);
                        byteStream.Close();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.HandleSilent("ImageLoader GetBmp");
                return false;
            }
        }
        public static Bitmap ConvertWithAlphaBlend(this Image img)
        {
            Bitmap bmp1 = new Bitmap(img);
            //define destination image
            Bitmap bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);            

            Graphics gfxDummyImage = Graphics.FromHwnd(IntPtr.Zero);
            IntPtr hdcImage = gfxDummyImage.GetHdc();

            BITMAPINFO BMI = new BITMAPINFO();
            BMI.biSize = Marshal.SizeOf(BMI);
            BMI.biWidth = 32;
            BMI.biHeight = 32;
            BMI.biPlanes = 1;
            BMI.biBitCount = 32;
            BMI.biCompression = (int)BitmapCompressionMode.BI_RGB;

            IntPtr PTR;
            IntPtr hDib = CreateDIBSection(hdcImage, ref BMI, /*DIB_RGB_COLORS*/0, out PTR, IntPtr.Zero, 0);

            Graphics gfxImage = Graphics.FromImage(bmp);
            IntPtr hdcDest = gfxImage.GetHdc();
            IntPtr hdcSrc = CreateCompatibleDC(hdcDest);
            IntPtr hBitmap1 = bmp1.GetHbitmap();
            IntPtr hOldBitmap = SelectObject(hdcSrc, hBitmap1);
            BLENDFUNCTION blend = new BLENDFUNCTION(AC_SRC_OVER, 0, 255, AC_SRC_ALPHA);
            AlphaBlend(hdcDest, 0, 0, img.Width, img.Height, hdcSrc, 0, 0, img.Width, img.Height, blend);
            SelectObject(hdcSrc, hOldBitmap);
            DeleteDC(hdcSrc);
            DeleteObject(hBitmap1);
            bmp1.Dispose();
            if (hDib != IntPtr.Zero)
            {
                DeleteObject(hDib);
            }
            gfxDummyImage.ReleaseHdc();
            gfxDummyImage.Dispose();
            gfxImage.ReleaseHdc(hdcDest);
            gfxImage.Dispose();
            return bmp;
        }
        #region Resource extractions
        public static System.Drawing.Icon GetExtractedIcon(string filePath)
        {
            return Icon.ExtractAssociatedIcon(filePath);
        }
        #endregion
    }
}
