/*
 * Converts between System.Drawing bitmaps and QualeliaVisionImage, turning the bitmap's
 * interleaved, stride-padded rows into the image's planar layout and back. Only 8-bit indexed
 * grayscale and 24-bit RGB are handled; other formats throw ArgumentException. Images made from
 * bitmaps come from a private ImagePool held by this class, not from ImagePool.Instance, so
 * disposing them returns them to that private pool. Bitmaps made in the other direction get a
 * grayscale palette built once in the static constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace qualelia.Capture.MachineVision.PluginLib
{
    public static class ImageHelper
    {
        /// <summary>
        /// Shared by every ConvertToQualeliaBitmap call; images taken here go back here when
        /// disposed.
        /// </summary>
        private static readonly ImagePool imagePool = new ImagePool();
        private static readonly System.Drawing.Imaging.ColorPalette grayscalePalette;

        static ImageHelper()
        {
            // A throwaway 8bpp indexed bitmap supplies the ColorPalette instance, since a palette
            // is obtained from a bitmap rather than constructed; each entry i is then set to
            // opaque gray (i, i, i), so index 0 is black and index 255 white.
            using (Bitmap bmp = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format8bppIndexed))
            {
                grayscalePalette = bmp.Palette;
                for (int i = 0; i < grayscalePalette.Entries.Length; ++i)
                    grayscalePalette.Entries[i] = Color.FromArgb(255, i, i, i);
            }
        }

        /// <summary>
        /// Converts a System.Drawing.Bitmap to an qualelia.Capture.MachineVision.PluginLib.QualeliaVisionImage
        /// </summary>
        /// <param name="bmp">Bitmap to read from</param>
        /// <returns>Converted QualeliaVisionImage</returns>
        public static QualeliaVisionImage ConvertToQualeliaBitmap(Bitmap bmp)
        {
            int width = bmp.Width;
            int height = bmp.Height;
            BitmapData bitmapData = null;
            try
            {
                // Rows are read from Scan0 and advanced by Stride because Stride can exceed width
                // times bytes per pixel; a 5-pixel-wide 24bpp row holds 15 bytes but its Stride is
                // padded to 16.
                bitmapData = bmp.LockBits(new Rectangle(0, 0, width, height),
                    ImageLockMode.ReadOnly, bmp.PixelFormat);

                IntPtr from = bitmapData.Scan0;

                switch (bmp.PixelFormat)
                {
                    case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                        QualeliaVisionImage rgbImage = imagePool.Take(width, height, QualeliaVisionImage.Formats.Rgb24Bpp);
                        byte[] data = rgbImage.GetImageData();

                        for (int i = 0; i < height; ++i)
                        {
                            int subOffset = 0;
                            for (int j = 0; j < width; j++)
                            {
                                // System.Drawing stores 24bpp pixels as blue, green, red, so the
                                // first byte goes to plane 2, the second to plane 1 and the third
                                // to plane 0, giving planes in R, G, B order; in a 4x2 image pixel
                                // (j, i) lands at j + 4i in plane 0, plus 8 or 16 for the later
                                // planes.
                                data[j + width * i + width * height * 2] = Marshal.ReadByte(from + subOffset);
                                subOffset++;
                                data[j + width * i + width * height] = Marshal.ReadByte(from + subOffset);
                                subOffset++;
                                data[j + width * i] = Marshal.ReadByte(from + subOffset);
                                subOffset++;
                            }
                            from += bitmapData.Stride;
                        }
                        return rgbImage;

                    case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                        QualeliaVisionImage grayscaleImage = imagePool.Take(width, height, QualeliaVisionImage.Formats.Grayscale8Bpp);
                        byte[] grayscaleData = grayscaleImage.GetImageData();
                        for (int i = 0; i < height; ++i)
                        {
                            // Palette indexes are copied directly as gray values; the bitmap's
                            // palette is not consulted, so a non-gray palette yields its raw
                            // indexes.
                            Marshal.Copy(from, grayscaleData, i * width, width);
                            from += bitmapData.Stride;
                        }
                        return grayscaleImage;

                    default:
                        throw new ArgumentException(@"The Bitmap format '" + bmp.PixelFormat + "'" +
                                                    @" is not supported. " +
                                                    "Supported formats are: " + System.Drawing.Imaging.PixelFormat.Format8bppIndexed +
                                                    ", " + System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                }
            }
            finally
            {
                // Runs after a successful copy and after the unsupported-format exception alike,
                // so the bitmap is not left locked.
                bmp.UnlockBits(bitmapData);
            }
        }

        /// <summary>
        /// Converts an qualelia.Capture.MachineVision.PluginLib.QualeliaVisionImage to a System.Drawing.Bitmap.
        /// </summary>
        /// <param name="qualeliaVisionImage">QualeliaVisionImage to read from</param>
        /// <returns>Converted Bitmap</returns>
        public static Bitmap ConvertToSystemBitmap(QualeliaVisionImage qualeliaVisionImage)
        {
            int width = qualeliaVisionImage.Width;
            int height = qualeliaVisionImage.Height;
            Bitmap bitmap;

            switch (qualeliaVisionImage.ImageFormat)
            {
                case QualeliaVisionImage.Formats.Grayscale8Bpp:
                    bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
                    // Without this assignment a new 8bpp bitmap keeps its default color palette
                    // and the bytes would not display as gray levels.
                    bitmap.Palette = bitmap.Palette = grayscalePalette;
                    break;

                case QualeliaVisionImage.Formats.Rgb24Bpp:
                    bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    break;

                default:
                    throw new ArgumentException("Not a supported image format.");
            }

            BitmapData bitmapData = null;

            try
            {
                bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.WriteOnly, bitmap.PixelFormat);


                byte[] data = qualeliaVisionImage.GetImageData();
                // Size of one plane; the green plane starts at planeOffset and the blue plane at
                // twice that.
                int planeOffset = width * height;

                IntPtr to = bitmapData.Scan0;
                if (qualeliaVisionImage.NumChannels == 1)
                {
                    for (int i = 0; i < height; ++i)
                    {
                        Marshal.Copy(data, width * i, to, width);
                        to += bitmapData.Stride;
                    }
                }
                else if (qualeliaVisionImage.NumChannels == 3)
                {
                    for (int j = 0; j < height; ++j)
                    {
                        int subOffset = 0;
                        for (int i = 0; i < width; ++i)
                        {
                            // The reverse of the read path: planes 2, 1 and 0 are written in that
                            // order so each bitmap pixel reads blue, green, red.
                            Marshal.WriteByte(to + subOffset, data[planeOffset * 2 + j * width + i]);
                            subOffset++;
                            Marshal.WriteByte(to + subOffset, data[planeOffset + j * width + i]);
                            subOffset++;
                            Marshal.WriteByte(to + subOffset, data[j * width + i]);
                            subOffset++;
                        }
                        to += bitmapData.Stride;
                    }//j
                }
            }
            finally
            {
                bitmap.UnlockBits(bitmapData);
            }

            return bitmap;
        }
    }
}
