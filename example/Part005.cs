/*
 * Writes a few icons and an image strip into a folder, the current folder by default, and prints
 * their sizes. It then prints the language flags for three cultures and one colour value. Images
 * are saved as PNG through Save, and one icon is written as an .ico file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using qualelia;

namespace example
{
    /// <summary>005: writes a few icons and the HD tree strip to a folder, prints sizes, flags and a colour.</summary>
    internal static class Part005
    {
        public static int Run(string[] args)
        {
            var outDir = args.Length > 0 ? args[0] : ".";
            Directory.CreateDirectory(outDir);
            // Save disposes each image after writing it, so the images are created inline and not
            // kept.
            Save(outDir, "StarOrange_20.png", Icons.Gui.All.Images.StarOrange(20));
            Save(outDir, "StarOrange_12_scaled.png", Icons.Gui.All.Images.StarOrange(12, MiraToScalingModes.ScaleToRequestedSize));
            // Both the icon and the file stream are disposed when the block ends, after the size
            // has been printed.
            using (var icon = Icons.Gui.All.Ico.CircleCrossFilledRed())
            using (var file = File.Create(Path.Combine(outDir, "CircleCrossFilledRed.ico")))
            {
                icon.Save(file);
                Console.WriteLine($"CircleCrossFilledRed.ico {icon.Width}x{icon.Height}");
            }
            Save(outDir, "qualelia_hd_tree_images.png", Icons.Gui.Strips.QualeliaHdTreeImages.Image);
            foreach (var name in new[] { "de", "en-GB", "nl" })
            {
                var flag = Icons.Utility.GetLanguageFlag(new CultureInfo(name), 24);
                // A culture without a flag gives null, which is printed as "none".
                Console.WriteLine($"flag {name}: " + (flag == null ? "none" : $"{flag.Width}x{flag.Height}"));
            }
            Console.WriteLine("Colors.Blue(128) = " + Colors.Blue(128));
            return 0;
        }

        private static void Save(string dir, string name, Image image)
        {
            // Disposing the image here makes Save the owner of every image passed in.
            using (image)
            {
                image.Save(Path.Combine(dir, name), ImageFormat.Png);
                Console.WriteLine($"{name} {image.Width}x{image.Height}");
            }
        }
    }
}
