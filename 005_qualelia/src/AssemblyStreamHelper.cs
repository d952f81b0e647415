using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using Size = System.Drawing.Size;

namespace qualelia
{
    /// <summary>
    /// Loads icons and PNGs embedded as manifest resources in this assembly; resource names combine
    /// the default namespace, the folder and the file name, so renaming a folder or file breaks the
    /// lookup.
    /// </summary>
    internal class AssemblyStreamHelper
    {
        /// <summary>
        /// Placeholder {0} is the caller's file name; PNG paths add {1}, the pixel size, e.g.
        /// "qualelia.Icons.save_24.png".
        /// </summary>
        private const string _guiIconsPath = @"qualelia.Icons.{0}.ico";
        private const string _guiImagePath = @"qualelia.Icons.{0}_{1}.png";
        private const string _systemTrayImagePath = @"qualelia.SystemTray.{0}_{1}.png";
        private const string _systemTrayIconPath = @"qualelia.SystemTray.{0}.ico";
        private const string _guiImageStripsPath = @"qualelia.ImageStrips.{0}.png";

        internal static Icon GetGuiIcon(string fileName) => GetIcon(_guiIconsPath, fileName);
        internal static Image GetGuiImage(string fileName, int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
            => GetImage(_guiImagePath, fileName, size, scalingMode);
        /// <summary>
        /// Image strips are loaded at their stored size; no size selection or scaling applies.
        /// </summary>
        internal static Image GetGuiImageStrip(string fileName)
        {
            var path = string.Format(_guiImageStripsPath, fileName);
            // GetManifestResourceStream returns null for an unknown resource name, and the Bitmap
            // constructor then throws instead of returning null.
            return new Bitmap(typeof(AssemblyStreamHelper).Assembly.GetManifestResourceStream(path));
        }

        internal static Icon GetSystemTrayIcon(string fileName) => GetIcon(_systemTrayIconPath, fileName);
        internal static Image GetSystemTrayImage(string fileName, int size, MiraToScalingModes scalingMode = MiraToScalingModes.NearestAvailableSize)
            => GetImage(_systemTrayImagePath, fileName, size, scalingMode);

        private static Icon GetIcon(string iconPath, string fileName)
        {
            var path = string.Format(iconPath, fileName);
            return new Icon(typeof(AssemblyStreamHelper).Assembly.GetManifestResourceStream(path));
        }

        private static Image GetImage(string imagePath, string fileName, int size, MiraToScalingModes scalingMode)
        {
            // The resource is always chosen by the nearest standard size, even when the result is
            // then scaled to the exact requested size.
            var nearestAvailablePngIconSize = GetNearestAvailableImageSize(size);
            var path = string.Format(imagePath, fileName, nearestAvailablePngIconSize);
            var unscaledImage = new Bitmap(typeof(AssemblyStreamHelper).Assembly.GetManifestResourceStream(path));
            
            switch (scalingMode)
            {
                case MiraToScalingModes.NearestAvailableSize:
                    return unscaledImage;
                case MiraToScalingModes.ScaleToRequestedSize:
                    // Checked only in this mode; a zero or negative size with NearestAvailableSize
                    // still resolves to 16 px.
                    if (size <= 0) throw new ArgumentException("The size must not be zero or negative.", nameof(size));
                    var givenSize = new Size(size, size);
                    // Returning the loaded bitmap as is avoids a needless resample when the stored
                    // size already matches.
                    if (unscaledImage.Size == givenSize) return unscaledImage;

                    // Scale the bitmap to the requested size
                    var targetBitmap = ScaleImage(unscaledImage, givenSize);

                    // The source bitmap is released only after scaling, since ScaleImage reads
                    // from it; the caller owns the returned bitmap.
                    unscaledImage.Dispose();
                    return targetBitmap;
                default:
                    return unscaledImage;
            }
        }

        /// <summary>
        /// Gets the nearest allowed icon size to the provided size. The highest value will be used if two numbers are equally close.
        /// <para>For instance, any size from 20px to 27px will use 24px and so on.</para>
        /// <para>See <see cref="MiraToStandardResolutions"/> for a list of allowed icon sizes.</para>
        /// </summary>
        /// <param name="size">Any number in pixels</param>
        /// <returns>One of the <see cref="MiraToStandardResolutions"/></returns>
        private static int GetNearestAvailableImageSize(int size)
        {
            // Exact standard sizes skip the LINQ search below.
            switch (size)
            {
                case (int)MiraToStandardResolutions.Small:
                case (int)MiraToStandardResolutions.Medium:
                case (int)MiraToStandardResolutions.Large:
                case (int)MiraToStandardResolutions.Huge:
                    return size;
                default:
                    // Ties go to the larger size: 20 is 4 from both 16 and 24, so 24 is chosen; 48
                    // is 16 from both 32 and 64, so 64 is chosen. Negative input picks 16.
                    return Enum.GetValues(typeof(MiraToStandardResolutions))
                                .Cast<int>()
                                .OrderBy(enumValue => Math.Abs(size - enumValue))
                                .ThenByDescending(enumValue => enumValue)
                                .First(); // Get the first element; this is the element with the lowest distance to the given size and the highest value.
            }
        }

        /// <summary>
        /// Scale an image to the given newSize.
        /// </summary>
        /// <param name="originalImage">The original image to scale.</param>
        /// <param name="newSize">The wanted size for the new image.</param>
        /// <returns>The scaled image</returns>
        private static Image ScaleImage(Image originalImage, Size newSize)
        {
            // Create a new bitmap with given size which contains a 32bit RGBA color palette (RGB + alpha)
            var targetBitmap = new Bitmap(newSize.Width, newSize.Height, PixelFormat.Format32bppArgb);
            // Set the resolution of the new image to the desktop resolution
            targetBitmap.SetResolution(96, 96);

            // Only the Graphics object is disposed here; the bitmap is returned to the caller, who
            // must dispose it.
            using (var graphics = Graphics.FromImage(targetBitmap))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // Drawing into the full target rectangle stretches the source to fill it, so a
                // non-square source would be distorted.
                graphics.DrawImage(originalImage, new Rectangle(0, 0, newSize.Width, newSize.Height));
                return targetBitmap;
            }
        }
    }
}
