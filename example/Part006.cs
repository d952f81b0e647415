/*
 * Reads a picture, redraws it into a 24-bpp RGB bitmap and converts that into a planar vision
 * image. It resizes the image bilinearly, converts the result back to a system bitmap and saves it
 * as PNG. The reference count is printed before and after the images are released.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using qualelia.Capture.MachineVision;
using qualelia.Capture.MachineVision.PluginLib;

namespace example
{
    /// <summary>006: reads a picture into a planar image, resizes it bilinearly and saves it as PNG.</summary>
    internal static class Part006
    {
        public static int Run(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: example.exe 006 <in.png> <out.png> <width> <height>");
                return 2;
            }
            // int.Parse throws on a width or height that is not a number.
            int width = int.Parse(args[2]), height = int.Parse(args[3]);

            // ConvertToQualeliaBitmap takes 24-bpp RGB and 8-bpp indexed bitmaps only.
            QualeliaVisionImage image;
            using (var input = Image.FromFile(args[0]))
            using (var rgb = new Bitmap(input.Width, input.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                // Passing the size explicitly draws the input at its pixel size, whatever its
                // resolution.
                using (var g = Graphics.FromImage(rgb))
                    g.DrawImage(input, 0, 0, input.Width, input.Height);
                // The converted image is kept after the using block disposes the input and the RGB
                // bitmap.
                image = ImageHelper.ConvertToQualeliaBitmap(rgb);
            }
            Console.WriteLine($"in:  {image.Width}x{image.Height} {image.PixelFormat}, {image.NumChannels} planes, {image.GetImageData().Length} bytes");

            var resized = (QualeliaVisionImage)image.Resize(width, height, InterpolationMode.Bilinear);
            using (var output = ImageHelper.ConvertToSystemBitmap(resized))
                output.Save(args[1], ImageFormat.Png);
            Console.WriteLine($"out: {resized.Width}x{resized.Height} -> {args[1]}");

            Console.WriteLine($"before Release: RefCount={resized.RefCount} IsInitialized={resized.IsInitialized()}");
            resized.Release();
            Console.WriteLine($"after Release:  RefCount={resized.RefCount} IsInitialized={resized.IsInitialized()}");
            // When Resize returns the same instance, that instance was already released above, so
            // it is not released a second time.
            if (!ReferenceEquals(resized, image))
                image.Release();
            return 0;
        }
    }
}
