/*
 * Checks a set of small utilities against fixed inputs: natural string ordering, formatting of
 * bytes, binary, time spans and rectangles, word wrapping, a moving average, load and write-speed
 * measures, the XML and discovery handling of system metadata, and the share mode of a file
 * writer. The timing checks sleep on the test thread and assert on ranges wide enough for
 * scheduler jitter.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using qualelia.Utilities;
using qualelia.Utilities.Diagnostics;
using qualelia.Utilities.FileBuffer;
using Xunit;

namespace qualelia.Tests.Utilities012
{
    [Collection("012")]
    public class UtilityTests
    {
        [Theory]
        [InlineData("file2", "file10")]
        [InlineData("007", "07")]
        [InlineData("07", "7")]
        [InlineData("-x", "a")]
        public void NumericComparer_SortsNaturally(string lower, string higher)
        {
            // Digit runs compare by value, so 2 sorts before 10, and among equal values the one
            // with more leading zeros comes first; the object overload, called with the arguments
            // swapped, must agree.
            Assert.True(StringNumericComparer.Compare(lower, higher) < 0);
            Assert.True(new StringNumericComparer().Compare((object)higher, lower) > 0);
        }

        [Fact]
        public void TextFormatting()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Invariant culture fixes the decimal point in results such as "1.5 KB".
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                // 1536 / 1024 gives 1.5 KB with one decimal, 2 << 30 bytes gives 2.0 GB, and 512
                // stays below the first unit, so no suffix is added.
                Assert.Equal("1.5 KB", qualelia.Utilities.TextFormatting.FormatBytes(1536, 1));
                Assert.Equal("2.0 GB", qualelia.Utilities.TextFormatting.FormatBytes(2UL << 30, 1));
                Assert.Equal("512", qualelia.Utilities.TextFormatting.FormatBytes(512, 1));
                // The value 5 as one byte prints as two groups of four bits, each followed by a
                // space.
                Assert.Equal("0000 0101 ", qualelia.Utilities.TextFormatting.FormatBinary(5, 1));
                // Hours do not roll over into days, a negative span prints as "?", and the
                // optional argument sets the number of digits after the seconds.
                Assert.Equal("26:30:00", TimeSpan.FromHours(26.5).FormatHms());
                Assert.Equal("?", TimeSpan.FromSeconds(-1).FormatHms());
                Assert.Equal("0:00:12.34", TimeSpan.FromMilliseconds(12345).FormatHms(2));
                Assert.Equal("10;20;300;200", new Rectangle(10, 20, 300, 200).ToSemicolonString());
                // Lines break at a space so each fits in the width, a word longer than the width
                // is split hard, and an existing "\n" becomes Environment.NewLine.
                Assert.Equal("aaa bbb" + Environment.NewLine + "ccc", "aaa bbb ccc".WrapText(7));
                Assert.Equal("abcd" + Environment.NewLine + "ef", "abcdef".WrapText(4));
                Assert.Equal("a" + Environment.NewLine + "b", "a\nb".WrapText(10));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MovingAverage_AndLoad()
        {
            var average = new MovingAverageCalculator(3);
            // With a window of three, the results are 10, then (10+20)/2 = 15, (10+20+30)/3 = 20,
            // and (20+30+40)/3 = 30 once 10 has dropped out.
            Assert.Equal(new[] { 10f, 15f, 20f, 30f }, new[] { average.Add(10), average.Add(20), average.Add(30), average.Add(40) });

            var load = new LoadMeasure();
            load.Update();
            load.BeginLoad();
            Thread.Sleep(150);
            load.EndLoad();
            Thread.Sleep(150);
            load.Update();
            // The load was busy for about 150 ms of the roughly 300 ms between the two Update
            // calls, so it should come out near 50.
            Assert.InRange(load.ActualLoad, 35, 65);

            var collector = new FileBufferPerformanceCollector();
            collector.Update();
            collector.AddToBytesWritten(2048);
            Thread.Sleep(1000);
            collector.Update();
            // 2048 bytes over about one second reads as about 2, which matches counting in units
            // of 1024 bytes per second; the lower bound allows for a longer interval.
            Assert.InRange(collector.ActSpeed, 1.5, 2.05);
        }

        [Fact]
        public void SystemMetaData_XmlRoundTrip_LimitsAndDiscovery()
        {
            var meta = new SystemMetaData { Alias = new string('a', 200), Location = "hall", Description = "desc" };
            // Setting Alias clips it to 128 characters.
            Assert.Equal(128, meta.Alias.Length);
            var doc = new XmlDocument();
            var root = doc.CreateElement("Root");
            doc.AppendChild(root);
            meta.SaveToXml(doc, root);
            var loaded = new SystemMetaData();
            loaded.LoadFromXml(root);
            Assert.Equal((meta.Alias, "hall", "desc"), (loaded.Alias, loaded.Location, loaded.Description));
            var properties = new Hashtable();
            // The first call on an empty table returns true; a second call into the same table
            // returns false.
            Assert.True(loaded.WriteToDiscovery(properties));
            Assert.False(loaded.WriteToDiscovery(properties));
            // An empty alias for localhost falls back to the machine name; a non-empty alias is
            // returned as given.
            Assert.Equal(Environment.MachineName, SystemMetaData.GetDisplayName("localhost", ""));
            Assert.Equal("alias", SystemMetaData.GetDisplayName("localhost", "alias"));
        }

        [Fact]
        public void SafeFileStream_WriterSharesRead()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (var writer = SafeFileStream.CreateWriter(file, Encoding.UTF8))
                {
                    writer.Write("text");
                    // This open only succeeds if the writer, which is still open, shares the file
                    // for reading.
                    using (var reader = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        Assert.True(reader.CanRead);
                }
                Assert.Equal("text", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
