/*
 * Checks helpers that compute values from their input: compression and serialization, zip entries,
 * HTTP authorization hashes, rate and size formatting, statistics, axis ticks, caption formats,
 * command-line language, enum converters, image handling and byte comparison. Number formatting
 * runs through Invariant, which swaps the thread culture for the call and restores it, so the
 * expected strings use a dot as decimal separator. Each test builds its own data, and files it
 * writes go to unique temporary names that are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using qualelia.Capture;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.Utility;
using qualelia.CaptureCAM.Utility.Export;
using Xunit;

namespace qualelia.Tests.Utility009
{
    /// <summary>Values computed from input: culture and converters.</summary>
    public class UtilityTests
    {
        /// <summary>
        /// The converter attribute lets TypeDescriptor.GetConverter find EnumDescriptionConverter;
        /// Nice1 has a Description and Plain has none, which covers both branches.
        /// </summary>
        [TypeConverter(typeof(EnumDescriptionConverter))]
        public enum Shade { [Description("Nice")] Nice1, Plain }

        /// <summary>
        /// Restores the thread's culture in finally, so a failing call does not leave the invariant
        /// culture on the test thread.
        /// </summary>
        private static T Invariant<T>(Func<T> call)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try { return call(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Theory]
        [InlineData("x")]
        [InlineData("Grüße € <Rois/>")]
        public void StringCompressor_GzipBase64RoundTrip(string text)
        {
            var packed = StringCompressor.Compress(text);
            // The packed text is Base64 of gzip data, whose stream starts with the header bytes
            // 0x1f 0x8b.
            Assert.Equal(new byte[] { 0x1f, 0x8b }, Convert.FromBase64String(packed).Take(2));
            Assert.Equal(text, StringCompressor.Decompress(packed));
        }

        [Fact]
        public void Compression_BytesAndEdges_Serializer_Zip()
        {
            var data = Encoding.ASCII.GetBytes(new string('a', 1000));
            var packed = StringCompressor.Compress(data);
            // 1000 identical bytes pack below 100, which shows the byte overload really
            // compresses.
            Assert.True(packed.Length < 100);
            Assert.Equal(data, StringCompressor.Decompress(packed));
            // null gives null and an empty string gives an empty string; text that is not Base64
            // decompresses to null rather than throwing.
            Assert.Null(StringCompressor.Compress((string)null));
            Assert.Equal("", StringCompressor.Compress(""));
            Assert.Null(StringCompressor.Decompress("not base64!"));

            Assert.Equal(new[] { true }, (bool[])ObjectSerializer.ByteArrayToObject(ObjectSerializer.ObjectToByteArray(new[] { true })));
            // Serializing null gives null rather than an empty array.
            Assert.Null(ObjectSerializer.ObjectToByteArray(null));

            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
                var zip = new MemoryStream();
                // leaveOpen is true because disposing the archive writes its directory into the
                // stream, which must then still be readable below.
                using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                {
                    archive.AddEntry("a.txt", "hi");
                    archive.AddEntry("b.bin", new byte[] { 9, 8 });
                    // AddFile uses the file's name without its folder as the entry name, as the
                    // Read below shows.
                    archive.AddFile(file);
                }
                zip.Position = 0;
                using (var archive = new ZipArchive(zip, ZipArchiveMode.Read))
                {
                    string Read(string name)
                    {
                        // Code page 28591 maps each byte to the char of the same value, so the
                        // binary entries compare as strings.
                        using (var s = new StreamReader(archive.GetEntry(name).Open(), Encoding.GetEncoding(28591)))
                            return s.ReadToEnd();
                    }
                    Assert.Equal("hi", Read("a.txt"));
                    Assert.Equal("\u0009\u0008", Read("b.bin"));
                    Assert.Equal("\u0001\u0002\u0003", Read(Path.GetFileName(file)));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void HttpAuthorization_Rfc2617Sample_BasicAndPasswordDigest()
        {
            // Basic is Base64 of "a:b", which is "YTpi".
            Assert.Equal("YTpi", HTTPAuthorization.ComputeAuthBasicResponse("a", "b"));
            // With nonce count, client nonce and qop the digest covers them; without them the
            // shorter call gives a different hash.
            Assert.Equal("6629fae49393a05397450978507c4ef1", HTTPAuthorization.ComputeAuthDigestResponse("Mufasa", "Circle Of Life",
                "testrealm@host.com", "GET", "/dir/index.html", "dcd98b7102dd2f0e8b11d0f600bfb0c093", "00000001", "0a4f113b", "auth"));
            Assert.Equal("670fd8c2df070c60b045671b8b24ff02", HTTPAuthorization.ComputeAuthDigestResponse("Mufasa", "Circle Of Life",
                "testrealm@host.com", "GET", "/dir/index.html", "dcd98b7102dd2f0e8b11d0f600bfb0c093"));
            // WS-Security: Base64(SHA-1(nonce + created + secret)).
            Assert.Equal("5QSxUes9j1Hj7+m+x+0En+2dQcI=", HTTPAuthorization.ComputePasswordDigest(
                Encoding.ASCII.GetBytes("pw"), new byte[] { 1, 2, 3 }, "2024-01-01T00:00:00Z"));
        }

        [Fact]
        public void RatesAndSizes_PickUnits()
        {
            // Rates step by 1000: 1500 B/s prints as 1.50 KB/s, in bits 1500 * 8 / 1000 = 12.00
            // Kbps, and with "kib" 12000 / 1024 = 11.7 at one decimal; NaN shows 0 B/s and the
            // unknown unit "x" falls back to the default form.
            Assert.Equal(new[] { "1.50 KB/s", "12.00 Kbps", "11.7 Kibps", "999.00 B/s", "0 B/s", "1.50 KB/s" }, Invariant(() => new[]
            {
                new BitRateEx(1500).ToString(), new BitRateEx(1500).ToString(true), new BitRateEx(1500).ToString(1, "kib"),
                new BitRateEx(999).ToString(), new BitRateEx(float.NaN).ToString(), new BitRateEx(1500).ToString(3, "x"),
            }));
            // Sizes step by 1024: 1500 / 1024 = 1.46 KB, in bits 12000 / 1024 = 11.72 Kb, and 2 *
            // 1024 * 1024 = 2.00 MB; the unknown unit "zz" falls back to the default form, which
            // ignores the 0 decimals asked for.
            Assert.Equal(new[] { "1.46 KB", "11.72 Kb", "2.00 MB", "12.00 Byte" }, Invariant(() => new[]
            {
                new FileSizeEx(1500).ToString(), new FileSizeEx(1500).ToString(true),
                new FileSizeEx(2 * 1024 * 1024.0).ToString(), new FileSizeEx(12).ToString(0, "zz"),
            }));

            // With a 200 ms window the rate is NaN before any sample, 500 bytes / 0.2 s = 2500 B/s
            // after one, and 0 once 300 ms have passed and the sample has left the window.
            var calculator = new BitrateCalculator(TimeSpan.FromMilliseconds(200));
            Assert.True(float.IsNaN(calculator.BitrateEx.Bps));
            calculator.Add(500);
            Assert.Equal(2500f, calculator.BitrateEx.Bps); // one sample is spread over the whole window
            Thread.Sleep(300);
            Assert.Equal(0f, calculator.BitrateEx.Bps);
        }

        [Fact]
        public void Statistics_MeanStdDevAndMovingAverage()
        {
            var stats = new StdDevCalculator();
            foreach (var v in new double[] { 2, 4, 4, 4, 5, 5, 7, 9 })
                stats.AddValue(v);
            Assert.Equal(5, stats.Mean, 9);
            Assert.Equal(2, stats.StdDev, 9);

            // Window of 3 starting with a zero: (0+1)/2 = 0.5, (0+1+2)/3 = 1, then (1+2+3)/3 = 2
            // and (2+3+4)/3 = 3.
            var average = new MovingAverage(3);
            var seen = new[] { 1d, 2, 3, 4 }.Select(v => { average.AddValue(v); return average.AverageValue; }).ToArray();
            Assert.Equal(new[] { 0.5, 1, 2, 3 }, seen); // the seeded 0 counts until the window is full
        }

        [Theory]
        [InlineData(0, 37, 8, "0 °C", "5 °C", "35 °C")]
        [InlineData(37, 0, 8, "0 °C", "5 °C", "35 °C")]
        [InlineData(0, 20, 9, "0.0 °C", "2.5 °C", "20.0 °C")]
        [InlineData(0, 120, 13, "0 °C", "10 °C", "120 °C")]
        [InlineData(12, 98, 8, "20 °C", "30 °C", "90 °C")]
        public void AxisTicks_RoundSteps(double min, double max, int count, string first, string second, string last)
        {
            List<ScaleTick> ticks = null;
            double percentage = 0;
            int start = 0;
            // 0..37 gives step 5 from 0 to 35 in 8 ticks, and swapped bounds give the same; 0..20
            // needs step 2.5, so labels get one decimal; 12..98 starts at 20, the first multiple
            // of 10 above 12, and ends at 90.
            Assert.True(Invariant(() => AxisCalculator.CalculateTicks(min, max, "°C", out ticks, out percentage, out start)));
            var labels = ticks.Select(t => t.LabelText).ToArray();
            Assert.Equal(new[] { first, second, last }, new[] { labels[0], labels[1], labels[count - 1] });
            Assert.Equal(count, labels.Length);
            // percentage is one step as a fraction of the range, 5 / 37 in the first case.
            Assert.Equal((ticks[1].Value - ticks[0].Value) / Math.Abs(max - min), percentage, 5);
            // start is the first tick counted in steps, 20 / 10 = 2 for 12..98 and 0 when the axis
            // starts at zero.
            Assert.Equal(Math.Round(ticks[0].Value / (ticks[1].Value - ticks[0].Value)), start);
        }

        [Fact]
        public void AxisTicks_ZeroRangeGivesNone_LabelsStayInside()
        {
            // Equal bounds give false and leave ticks null.
            Assert.False(AxisCalculator.CalculateTicks(5, 5, "V", out var ticks, out _, out _));
            Assert.Null(ticks);
            // A label 40 wide is centred on the position, 160 - 20 = 140, and held within 0..380
            // when the flag is false (5 gives 0, 410 gives 380); with true, 10 - 20 = -10 is left
            // as it is.
            Assert.Equal(new[] { 0, 380, 140, -10 }, new[]
            {
                AxisCalculator.CalcLabelPos(5, 40, 420, false), AxisCalculator.CalcLabelPos(410, 40, 420, false),
                AxisCalculator.CalcLabelPos(160, 40, 420, false), AxisCalculator.CalcLabelPos(10, 40, 420, true),
            });
        }

        [Theory]
        [InlineData("<CameraName> <dt:MM/dd/yyyy hh:mm:ss.ff tt>", "Cam1 {0}", "MM/dd/yyyy hh:mm:ss.ff tt")]
        [InlineData("{x} <dt:HH> <dt:mm>", "{{x}} {0} <dt:mm>", "HH")]
        [InlineData("plain <CameraName>", "plain Cam1", "")]
        public void CaptionFormat_NameThenDateToken(string format, string composite, string dateFormat)
        {
            var parser = new TimestampFormatParser();
            // The camera name is inserted first; then the first dt token becomes {0} and its
            // pattern is returned, literal braces are doubled for string formatting, later dt
            // tokens stay as text, and with no dt token the format is empty.
            var filled = parser.InsertVariable(format, TimestampFormatParser.SupportedVariable.SourceName, "Cam1");
            var formats = parser.ExtractDateTimeFormats(filled);
            Assert.Equal(Tuple.Create(composite, dateFormat), formats);
            Assert.Equal("", parser.InsertVariable(null, TimestampFormatParser.SupportedVariable.SourceName, "x"));
            // null format gives "", and a null value removes the token, leaving " a".
            Assert.Equal(" a", parser.InsertVariable("<CameraName> a", TimestampFormatParser.SupportedVariable.SourceName, null));
        }

        [Theory]
        [InlineData(new[] { "x", "/lang:DE" }, "de-DE")]
        [InlineData(new[] { "/LANG:en" }, "en-US")]
        [InlineData(new[] { "/LANG:fr-CA" }, "fr-CA")]
        [InlineData(new[] { "de" }, "")]
        [InlineData(new[] { "/LANG:" }, "")]
        public void Language_FromCommandLine(string[] args, string expected)
        {
            // SetupLanguage also sets the process-wide default UI culture, so both are saved here
            // and put back in finally.
            var ui = Thread.CurrentThread.CurrentUICulture;
            var defaultUi = CultureInfo.DefaultThreadCurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                // The switch matches in any case; a bare language code expands (DE to de-DE, en to
                // en-US), a full name is kept, and an argument without the switch or with an empty
                // value leaves the invariant culture, whose Name is "".
                LanguageHelper.SetupLanguage(args);
                Assert.Equal(expected, Thread.CurrentThread.CurrentUICulture.Name);
                // The process default follows the thread culture only when a language was set;
                // otherwise it stays as it was.
                Assert.Equal(expected == "" ? defaultUi : Thread.CurrentThread.CurrentUICulture, CultureInfo.DefaultThreadCurrentUICulture);
                // A null argument returns false.
                Assert.False(LanguageHelper.SetupLanguage((string)null));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ui;
                CultureInfo.DefaultThreadCurrentUICulture = defaultUi;
            }
        }

        [Fact]
        public void DescriptionConverter_AndDateFormats()
        {
            Assert.Equal("Nice", EnumDescriptionConverter.EnumToString(Shade.Nice1));
            Assert.Equal("Plain", EnumDescriptionConverter.EnumToString(Shade.Plain));
            var converter = TypeDescriptor.GetConverter(typeof(Shade));
            Assert.Equal(Shade.Nice1, converter.ConvertFrom("Nice"));
            Assert.Equal(Shade.Plain, converter.ConvertFrom("Plain"));
            // ConvertFrom maps a description back to its member, falls back to the member name,
            // and returns an unknown string unchanged.
            Assert.Equal("other", converter.ConvertFrom("other"));
            // This assembly has no Properties resources, so only the names are compared.
            var localized = new EnumLocalizedDescriptionConverter(typeof(Shade));
            Assert.Equal(Shade.Plain, localized.ConvertFrom("Plain"));
            Assert.Equal("Plain", localized.ConvertTo("Plain", typeof(string)));

            // The player format is the normal one with milliseconds after the seconds.
            Assert.Equal(Formats.DateTimeFormat.Replace("ss", "ss.fff"), Formats.DateTimeFormatPlayer);
            var day = new DateTime(2024, 5, 6, 12, 0, 0);
            Assert.StartsWith(day.FormatDate(), day.ToString(Formats.DateTimeFormat));
        }

        [Fact]
        public void Images_SaveMergeCompare()
        {
            var path = Path.Combine(Path.GetTempPath(), "i009_" + Guid.NewGuid().ToString("N") + ".bmp");
            try
            {
                byte[] png;
                using (var source = new Bitmap(4, 3))
                using (var stream = new MemoryStream())
                {
                    source.SetPixel(1, 1, Color.Red);
                    source.Save(stream, ImageFormat.Png);
                    png = stream.ToArray();
                }
                // SaveBmp decodes the PNG and writes a bitmap file keeping its size and the red
                // pixel.
                Assert.True(png.SaveBmp(path));
                using (var saved = new Bitmap(path))
                {
                    Assert.Equal(new Size(4, 3), saved.Size);
                    Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(1, 1).ToArgb());
                }
                // null or undecodable bytes return false and write no file.
                Assert.False(((byte[])null).SaveBmp(path + "x"));
                Assert.False(new byte[] { 1, 2 }.SaveBmp(path + "x"));
                Assert.False(File.Exists(path + "x"));
            }
            finally
            {
                File.Delete(path);
            }

            using (var under = new Bitmap(4, 2))
            using (var over = new Bitmap(2, 3))
            {
                using (var g = Graphics.FromImage(under)) g.Clear(Color.Red);
                using (var g = Graphics.FromImage(over)) g.Clear(Color.Blue);
                using (var merged = (Bitmap)ImageMerger.MergeImages(under, over))
                {
                    // The merged image takes the larger width and height, 4 x 3.
                    Assert.Equal(new Size(4, 3), merged.Size);
                    // over is drawn at the origin on top, so (1,1) is blue, (3,1) shows under's
                    // red, and (3,2), covered by neither, stays transparent.
                    Assert.Equal(Color.Blue.ToArgb(), merged.GetPixel(1, 1).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), merged.GetPixel(3, 1).ToArgb());
                    Assert.Equal(0, merged.GetPixel(3, 2).A);
                }
            }
        }

        [Theory]
        [InlineData(new byte[] { 1, 2, 3 }, new byte[] { 1, 2, 3 }, true)]
        [InlineData(new byte[] { 1, 2, 3 }, new byte[] { 1, 2, 4 }, false)]
        [InlineData(new byte[] { 1, 2 }, new byte[] { 1, 2, 3 }, false)]
        [InlineData(new byte[0], new byte[0], true)]
        [InlineData(null, new byte[0], false)]
        [InlineData(null, null, true)]
        public void CompareArray_ThroughMemcmp(byte[] a, byte[] b, bool equal)
        {
            // Arrays of different length are unequal, two empty arrays are equal, and null equals
            // only null.
            Assert.Equal(equal, a.CompareArray(b));
        }
    }
}
