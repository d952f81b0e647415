/*
 * Pins down how the Icons accessors and the Colors helpers behave, using xUnit tests. Bitmap
 * accessors snap a requested size to a standard size unless they are told to scale exactly, and
 * .ico accessors come out at 32 pixels. Image strips split into 16-pixel cells, and every named
 * index falls inside the strip. Language flags resolve only for some cultures, and colour helpers
 * keep their RGB while treating out-of-range alpha as opaque. The last test walks every nested
 * type of Icons by reflection, invokes each tagged accessor and counts the distinct resource
 * identifiers.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using qualelia;
using qualelia.Attributes;
using Xunit;

namespace qualelia.Tests.Icons005
{
    public class IconsTests
    {
        /// <summary>
        /// In the default mode, 20 maps to 24 and 48 maps to 64. Requests of zero or below come
        /// back as 16 rather than throwing.
        /// </summary>
        [Theory]
        [InlineData(20, 24)]
        [InlineData(48, 64)]
        [InlineData(0, 16)]
        [InlineData(-5, 16)]
        public void GuiImage_TakesNearestStandardSize_TiesGoUp(int requested, int expected)
        {
            // Only the edge length is passed, so the default scaling mode applies.
            using (var image = Icons.Gui.All.Images.StarOrange(requested))
                Assert.Equal(new Size(expected, expected), image.Size);
        }

        [Fact]
        public void GuiImage_ScalesToRequestedSize_AndRejectsZero()
        {
            // ScaleToRequestedSize keeps 12 exactly instead of snapping it to a standard size.
            using (var image = Icons.Gui.All.Images.StarOrange(12, MiraToScalingModes.ScaleToRequestedSize))
                Assert.Equal(new Size(12, 12), image.Size);
            // The enum overload takes a named resolution, and Huge yields 64 pixels.
            using (var image = Icons.Gui.All.Images.StarOrange(MiraToStandardResolutions.Huge))
                Assert.Equal(new Size(64, 64), image.Size);
            // Zero is refused with ArgumentException only in exact-scaling mode; the theory above
            // shows the default mode turns it into 16. The check uses a second accessor, Search.
            Assert.Throws<ArgumentException>(() => Icons.Gui.All.Images.Search(0, MiraToScalingModes.ScaleToRequestedSize));
        }

        [Fact]
        public void GuiAndTrayIcons_Are32Pixels()
        {
            // Ico accessors take no size and return 32-pixel icons for both Gui and SystemTray,
            // while the tray's Images accessor still honours an int size such as 24.
            using (var icon = Icons.Gui.All.Ico.CircleCrossFilledRed())
                Assert.Equal(new Size(32, 32), icon.Size);
            using (var icon = Icons.SystemTray.Ico.QualeliaCapture())
                Assert.Equal(new Size(32, 32), icon.Size);
            using (var image = Icons.SystemTray.Images.QualeliaAnalyzer(24))
                Assert.Equal(new Size(24, 24), image.Size);
        }

        /// <summary>
        /// Each strip type exposes a static Image property plus integer constants naming its cells.
        /// Cutting the image into 16-pixel squares must give exactly the listed count, and every
        /// constant must be an index below it.
        /// </summary>
        [Theory]
        [InlineData(typeof(Icons.Gui.Strips.QualeliaHdTreeImages), 37)]
        [InlineData(typeof(Icons.Gui.Strips.QualeliaPdaArchiverTreeImages), 61)]
        [InlineData(typeof(Icons.Gui.Strips.QualeliaPdaModuleImages), 356)]
        [InlineData(typeof(Icons.Gui.Strips.QualeliaPdaXPactTreeImages), 1)]
        public void ImageStrip_HoldsEveryIndexedImage(Type strip, int count)
        {
            // The property is static, so GetValue receives null as its target.
            var image = (Image)strip.GetProperty("Image").GetValue(null);
            using (var list = new ImageList { ImageSize = new Size(16, 16) })
            {
                // AddStrip cuts the image by the list's 16-pixel width, so 37 cells means a strip
                // 37 × 16 = 592 pixels wide.
                list.Images.AddStrip(image);
                Assert.Equal(count, list.Images.Count);
                // IsLiteral keeps only const fields. The field name is the failure message, so an
                // out-of-range index is reported by name.
                foreach (var field in strip.GetFields().Where(f => f.IsLiteral))
                    Assert.True((int)field.GetValue(null) < count, field.Name);
            }
        }

        [Theory]
        [InlineData("de")]
        [InlineData("en-GB")]
        [InlineData("pt-PT")]
        [InlineData("zh-TW")]
        public void LanguageFlag_ForKnownLanguages(string culture)
        {
            // Region-specific cultures such as en-GB resolve as well, and Medium comes out at 24
            // pixels.
            using (var flag = Icons.Utility.GetLanguageFlag(new CultureInfo(culture), MiraToStandardResolutions.Medium))
                Assert.Equal(new Size(24, 24), flag.Size);
        }

        [Fact]
        public void LanguageFlag_UnknownIsNull_NullCultureThrows()
        {
            // Cultures without a flag, including the invariant culture, give null rather than an
            // image, so callers must check the result.
            Assert.Null(Icons.Utility.GetLanguageFlag(new CultureInfo("nl"), 16));
            Assert.Null(Icons.Utility.GetLanguageFlag(CultureInfo.InvariantCulture, 16));
            // A null culture is not guarded and surfaces as NullReferenceException.
            Assert.Throws<NullReferenceException>(() => Icons.Utility.GetLanguageFlag(null, 16));
        }

        [Fact]
        public void Colors_KeepRgb_AndFallBackToOpaque()
        {
            // Alpha 128 passes through unchanged while the RGB stays fixed. Values outside 0–255,
            // such as 300 or -1, become fully opaque rather than being clamped to the nearest
            // bound.
            Assert.Equal(Color.FromArgb(128, 139, 180, 218), Colors.Blue(128));
            Assert.Equal(Color.FromArgb(255, 139, 180, 218), Colors.Blue(300));
            Assert.Equal(Color.FromArgb(255, 139, 180, 218), Colors.Blue(-1));
            // Without an argument, Green is opaque.
            Assert.Equal(Color.FromArgb(255, 0, 115, 68), Colors.Green());
        }

        /// <summary>
        /// Walks the whole nested type tree of Icons, because accessors sit in classes several
        /// levels deep.
        /// </summary>
        [Fact]
        public void EveryAttributedAccessor_LoadsItsEmbeddedResource()
        {
            var ids = new System.Collections.Generic.HashSet<string>();
            foreach (var type in AllNested(typeof(Icons)))
            foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                // Only methods tagged with IconFileNameIdentifierAttribute are counted or loaded.
                var attribute = method.GetCustomAttribute<IconFileNameIdentifierAttribute>();
                if (attribute == null) continue;
                // The HashSet collapses duplicates, so accessors that share an identifier count
                // once.
                ids.Add(attribute.IconFileNameIdentifier);
                var parameters = method.GetParameters();
                // Parameterless accessors return Icon. Overloads taking only the resolution enum
                // return Image for every enum value, with the width equal to the value's number,
                // so the enum values are pixel sizes. Other overloads are counted but not invoked.
                if (parameters.Length == 0)
                    using (var icon = (Icon)method.Invoke(null, null))
                        Assert.Equal(32, icon.Width);
                else if (parameters.Length == 1 && parameters[0].ParameterType == typeof(MiraToStandardResolutions))
                    foreach (MiraToStandardResolutions size in Enum.GetValues(typeof(MiraToStandardResolutions)))
                        using (var image = (Image)method.Invoke(null, new object[] { size }))
                            Assert.Equal((int)size, image.Width);
            }
            // Adding or removing a tagged resource identifier changes this total of 735.
            Assert.Equal(735, ids.Count);
        }

        /// <summary>
        /// Yields depth-first, each type before its nested types. GetNestedTypes without flags
        /// returns public nested types only.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Type> AllNested(Type type)
        {
            yield return type;
            foreach (var nested in type.GetNestedTypes())
            foreach (var inner in AllNested(nested))
                yield return inner;
        }
    }
}
