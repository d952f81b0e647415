/*
 * Exercises Profiler, which stores typed settings as named entries in sections under one base key
 * per instance. xunit builds a new class instance for each test, so each test gets a Profiler
 * under a fresh random name, and Dispose removes that whole base key afterwards. The tests fix the
 * stored form of each type, the listing and deleting of sections and entries, and how the
 * process-wide cache started by StartCaching is keyed and cleared.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using qualelia.Utilities;
using Xunit;

namespace qualelia.Tests.Utilities012
{
    // Mono keeps HKCU in ~/.mono/registry; each test works under a key of its own and deletes it.
    [Collection("012")]
    public class ProfilerTests : IDisposable
    {
        private readonly Profiler profiler = new Profiler("test-" + Guid.NewGuid().ToString("N"), true);

        /// <summary>
        /// An empty section name addresses the base key itself, as GetKeyNames("") below shows by
        /// listing the sections directly under it.
        /// </summary>
        public void Dispose() => profiler.Delete("");

        [Fact]
        public void Values_RoundTrip_InTheirStoredForms()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // German culture uses a comma as decimal separator, so the "1.5" expected further down
            // shows that doubles are stored independently of the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                profiler.WriteProfileInt("S", "Int", 42);
                profiler.WriteProfileUInt64("S", "U64", ulong.MaxValue);
                profiler.WriteProfileBool("S", "Bool", true);
                profiler.WriteProfileColor("S", "Color", Color.Red);
                profiler.WriteProfileSize("S", "Size", new Size(3, 4));
                profiler.WriteProfileString("S", "String", "text");
                profiler.WriteProfileMultiString("S", "Multi", new[] { "a", "b" });
                profiler.WriteProfileDouble("S", "Double", 1.5);
                using (var font = new Font(FontFamily.GenericSansSerif, 9f))
                    profiler.WriteProfileFont("S", "Font", font);

                // Read without a conversion, the int comes back typed as an int and not as a
                // string.
                Assert.IsType<int>(profiler.ReadProfileObject("S", "Int", null));
                Assert.Equal(42, profiler.ReadProfileInt("S", "Int", 0));
                Assert.Equal(ulong.MaxValue, profiler.ReadProfileUInt64("S", "U64", 0));
                // Booleans are stored as the text "1", not as "True".
                Assert.Equal("1", profiler.ReadProfileString("S", "Bool", ""));
                Assert.True(profiler.ReadProfileBool("S", "Bool", false));
                // Colors are stored as eight hex digits of their ARGB value.
                Assert.Equal("FFFF0000", profiler.ReadProfileString("S", "Color", ""));
                // The read side is compared by ToArgb because Color equality also compares whether
                // a color is a named one, and Color.Red is.
                Assert.Equal(Color.Red.ToArgb(), profiler.ReadProfileColor("S", "Color", Color.Empty).ToArgb());
                Assert.Equal(new Size(3, 4), profiler.ReadProfileSize("S", "Size", Size.Empty));
                Assert.Equal("text", profiler.ReadProfileString("S", "String", ""));
                Assert.Equal(new[] { "a", "b" }, profiler.ReadProfileMultiString("S", "Multi"));
                Assert.Equal("1.5", profiler.ReadProfileString("S", "Double", ""));
                Assert.Equal(1.5, profiler.ReadProfileDouble("S", "Double", 0));
                // Writing a font also writes a second entry with the suffix _invariant, whose text
                // ends in ";invariant"; the font rebuilt from the entries keeps its 9-point size.
                Assert.EndsWith(";invariant", profiler.ReadProfileString("S", "Font_invariant", ""));
                using (var font = profiler.ReadProfileFont("S", "Font", null))
                    Assert.Equal(9f, font.Size);
                Assert.Equal(7, profiler.ReadProfileInt("S", "Missing", 7));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Names_ListWhatWasWritten_DeleteValueRemovesOne()
        {
            profiler.WriteProfileInt("A", "x", 1);
            profiler.WriteProfileInt("A", "y", 2);
            profiler.WriteProfileInt("B", "z", 3);
            // Only the two sections A and B sit directly under the base key; the entries x, y and
            // z are not counted.
            Assert.Equal(2, profiler.GetKeyNames("").Length);
            Assert.Equal(2, profiler.GetValueNames("A").Length);
            profiler.DeleteValue("A", "x");
            Assert.Equal(new[] { "y" }, profiler.GetValueNames("A"));
        }

        [Fact]
        public void Caching_DeleteOfASection_DropsItsCachedValues()
        {
            // The cache is process-wide, so the finally block turns it off even when an assertion
            // fails, and later tests read uncached values.
            Profiler.StartCaching();
            try
            {
                profiler.WriteProfileString("Gone", "v", "cached");
                profiler.WriteProfileString("Kept", "v", "kept");
                Assert.Equal("cached", profiler.ReadProfileString("Gone", "v", "default"));
                profiler.Delete("Gone");
                // Deleting the section also drops its cached entry, so the default comes back
                // instead of "cached", while the sibling section keeps its value.
                Assert.Equal("default", profiler.ReadProfileString("Gone", "v", "default"));
                Assert.Equal("kept", profiler.ReadProfileString("Kept", "v", "default"));

                // Another base key caches its own value for the same section and entry.
                var other = new Profiler("test-" + Guid.NewGuid().ToString("N"), true);
                other.WriteProfileString("Kept", "v", "other");
                Assert.Equal(("kept", "other"), (profiler.ReadProfileString("Kept", "v", ""), other.ReadProfileString("Kept", "v", "")));
                // Dispose only removes the first profiler's key, so the second one is deleted here
                // by hand.
                other.Delete("");
            }
            finally
            {
                Profiler.StopCaching();
            }
        }
    }
}
