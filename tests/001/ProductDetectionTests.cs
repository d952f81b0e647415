/*
 * Seeds uninstall and service keys through Registry001 and checks what QualeliaSwVersionReader
 * reports, both for single-product lookups through TryGetProductVersion and IsProductInstalled and
 * for the full scan through CollectQualeliaSwVersions. The tests pin down which key wins when both
 * an Inno (_is1) key and an NSIS key exist, how component lists select sub-products, and how a
 * service's ImagePath leads to a version read from the named file. Each instance owns the keys it
 * seeds and deletes them on Dispose.
 */
using System;
using System.Linq;
using qualelia.Support.Collectors;
using qualelia.Support.Data.Software;
using Xunit;

namespace qualelia.Tests.Support001
{
    // The product detection API over uninstall and service keys seeded in Mono's registry.
    public class ProductDetectionTests : IDisposable
    {
        private readonly Registry001 reg = new Registry001();

        public void Dispose() => reg.Dispose();

        /// <summary>
        /// Turns a failed lookup into null, so theory rows can expect null for a product that is
        /// not found.
        /// </summary>
        private static string Version(SoftwareProduct product) =>
            QualeliaSwVersionReader.TryGetProductVersion(product, SoftwareBitness.Unspecified, out var version) ? version : null;

        /// <summary>
        /// Formats each collected entry as product, bitness and version, keeping the reader's
        /// order.
        /// </summary>
        private static string[] Collected() =>
            QualeliaSwVersionReader.CollectQualeliaSwVersions().Select(s => $"{s.Product} {s.Bitness} {s.Version}").ToArray();

        [Fact]
        public void Vision_SeededInnoKey_IsFoundAndCollected()
        {
            reg.Set(Registry001.Uninstall + "qualeliaVision_is1", "DisplayVersion", "8.1.0");

            Assert.True(QualeliaSwVersionReader.TryGetProductVersion(SoftwareProduct.Vision, SoftwareBitness.Unspecified, out var version));
            Assert.Equal("8.1.0", version);
            Assert.True(QualeliaSwVersionReader.IsProductInstalled(SoftwareProduct.Vision));
            // The Inno key alone yields one entry with Unspecified bitness.
            Assert.Equal(new[] { "Vision Unspecified 8.1.0" }, Collected());
        }

        [Fact]
        public void Capture_InnoComponents_SelectTheirProducts()
        {
            // The comma-separated Inno component list selects server and player; manager is not in
            // it.
            reg.Set(Registry001.Uninstall + "qualeliaCapture_is1", "DisplayVersion", "3.0",
                "Inno Setup: Selected Components", "ibacaptureserver,ibacaptureplayer");

            Assert.True(QualeliaSwVersionReader.IsProductInstalled(SoftwareProduct.CaptureServer));
            Assert.True(QualeliaSwVersionReader.IsProductInstalled(SoftwareProduct.CapturePlayer));
            Assert.False(QualeliaSwVersionReader.IsProductInstalled(SoftwareProduct.CaptureManager));
            // Entries come back with server before player.
            Assert.Equal(new[] { "CaptureServer Unspecified 3.0", "CapturePlayer Unspecified 3.0" }, Collected());
        }

        [Fact]
        public void NothingSeeded_NothingFound()
        {
            // With no keys seeded in this process's registry folder, no enum value counts as
            // installed; the product name labels any failing assertion.
            foreach (SoftwareProduct product in Enum.GetValues(typeof(SoftwareProduct)))
                Assert.False(QualeliaSwVersionReader.IsProductInstalled(product), product.ToString());
            Assert.Empty(Collected());
        }

        // null: no key; "": a key without DisplayVersion.
        [Theory]
        [InlineData("8.1.0", "7.0", "8.1.0")]
        [InlineData(null, "7.0", "7.0")]
        [InlineData("", "7.0", "7.0")]
        [InlineData("", null, null)]
        public void Uninstall_InnoKeyBeforeNsisKey_OnlyWithDisplayVersion(string inno, string nsis, string expected)
        {
            // The "" row creates the Inno key with only a DisplayName, which is passed over like a
            // missing key so that the NSIS DisplayVersion is used; with no version in either key,
            // the lookup fails.
            if (inno != null)
                reg.Set(Registry001.Uninstall + "qualeliaVision_is1", "DisplayName", "qualeliaVision");
            if (!string.IsNullOrEmpty(inno))
                reg.Set(Registry001.Uninstall + "qualeliaVision_is1", "DisplayVersion", inno);
            if (nsis != null)
                reg.Set(Registry001.Uninstall + "qualeliaVision", "DisplayVersion", nsis);

            Assert.Equal(expected, Version(SoftwareProduct.Vision));
        }

        [Fact]
        public void Components_InnoNeedsExactNames_NsisValueOne_NsisTriedWhenInnoSelectsNone()
        {
            // Neither ibacaptureserver\sub nor ibacapture equals a component name, so Inno selects
            // no product and the NSIS -CAM key decides.
            reg.Set(Registry001.Uninstall + "qualeliaCapture_is1", "DisplayVersion", "3.0",
                "Inno Setup: Selected Components", @"ibacaptureserver\sub,ibacapture");
            // NSIS components count when their value is one, whether as DWORD 1 or as the string
            // "1"; Player = 0 and an absent Encoder give no version.
            reg.Set(Registry001.Uninstall + "qualeliaCapture-CAM", "DisplayVersion", "2.0",
                "Server", 1, "Player", 0, "Manager", "1");

            Assert.Equal("2.0", Version(SoftwareProduct.CaptureServer));
            Assert.Null(Version(SoftwareProduct.CapturePlayer));
            Assert.Equal("2.0", Version(SoftwareProduct.CaptureManager));
            Assert.Null(Version(SoftwareProduct.CaptureEncoder));
        }

        [Theory]
        [InlineData("\"{0}\" -run", true)]
        [InlineData("{0}", true)]
        [InlineData("\"{0}.missing\" -run", false)]
        public void Service_CountsWhenImagePathNamesAFile_VersionFromTheFile(string imagePath, bool found)
        {
            string file = new Uri(typeof(ProductDetectionTests).Assembly.CodeBase).LocalPath;
            // ImagePath may be quoted and followed by arguments, or bare; a path naming no
            // existing file means the service does not count.
            reg.Set(@"SYSTEM\CurrentControlSet\services\qualeliaLicenseService", "ImagePath", string.Format(imagePath, file));

            Assert.Equal(found ? "1.0.0.0" : null, Version(SoftwareProduct.LicenseService));
            // A found service is also the only entry the full scan returns.
            Assert.Equal(found ? new[] { "LicenseService Unspecified 1.0.0.0" } : new string[0], Collected());
        }
    }
}
