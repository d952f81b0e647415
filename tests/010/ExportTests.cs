/*
 * Drives a CCPlayer hosted in a real WinForms Form against generated MJPEG AVI files to check
 * replay, seeking and export. FilePlayerHost builds the form and writes AVIs in which frame i is a
 * solid ColorOf(i). It polls with Until, which pumps messages so player events and status changes
 * can be processed while the test thread waits. ExportProgress records what an export reports;
 * each export test waits for a final message and for IsExporting to clear, then reads the output
 * back with MjpegAviReader. The last test checks the packed and planar pixel converters on a
 * three-pixel buffer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using qualelia.Capture.Encoders;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.PlayerComponents;
using qualelia.CaptureCAM.Utility;
using Xunit;

namespace qualelia.Tests.Player010
{
    /// <summary>A Form with a CCPlayer, the way a host shows it; Until pumps the messages while waiting.</summary>
    internal sealed class FilePlayerHost : IDisposable
    {
        /// <summary>
        /// Timestamp of the first frame in every generated AVI; tests address frames as Start plus
        /// a whole number of Duration steps.
        /// </summary>
        public static readonly long Start = CCTimeConverter.ConvertToTimestamp(new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc));
        public const long Duration = 400000;
        private readonly Form form;
        public readonly CCPlayer Player;

        public FilePlayerHost(string avi)
        {
            Utility009.Paths009.Ensure(); // 009 caches its data roots at the first use
            // Each host calls Initialize before creating its player, and the log goes to the temp
            // directory.
            CCPlayer.Initialize(new CCPlayerInitializationSettings { LogFilePath = Path.GetTempPath(), LogFileName = "tests010.log" });
            form = new Form { ClientSize = new Size(320, 240) };
            Player = new CCPlayer { Dock = DockStyle.Fill, ServerAddress = "(file)", SourceName = avi };
            form.Controls.Add(Player);
            form.Show();
        }

        /// <summary>
        /// Polls done every 5 ms while DoEvents processes queued window messages, and calls done
        /// once more after the deadline so a condition met at the last moment still counts.
        /// </summary>
        public static bool Until(Func<bool> done, int ms = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(ms);
            while (!done() && DateTime.UtcNow < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            return done();
        }

        /// <summary>
        /// Red is i*5 mod 256, green its complement, blue fixed at 128: frame 17 gives (85, 170,
        /// 128).
        /// </summary>
        public static Color ColorOf(int i) => Color.FromArgb(i * 5 % 256, 255 - i * 5 % 256, 128);

        /// <summary>
        /// A fresh GUID per call keeps files from separate tests apart.
        /// </summary>
        public static string TempAvi() => Path.Combine(Path.GetTempPath(), "010-" + Guid.NewGuid().ToString("N") + ".avi");

        /// <summary>An MJPEG-AVI from Start on, frame i one colour, ColorOf(i).</summary>
        public static string MakeAvi(int frames, int width, int height)
        {
            string path = TempAvi();
            // Frames are written at a fixed Duration from Start, so the replay test expects frame
            // i at Start + i * Duration.
            var writer = new MjpegAviWriter(path, width, height, Duration, Start);
            for (int i = 0; i < frames; i++)
                using (var bmp = new Bitmap(width, height))
                using (var ms = new MemoryStream())
                {
                    using (var g = Graphics.FromImage(bmp))
                        g.Clear(ColorOf(i));
                    // Each frame is a JPEG of a uniformly cleared bitmap; lossy compression is why
                    // colours are compared with AssertNear rather than exactly.
                    bmp.Save(ms, ImageFormat.Jpeg);
                    writer.WriteFrame(ms.ToArray(), 0, (int)ms.Length);
                }
            writer.Close();
            return path;
        }

        /// <summary>
        /// Each channel must differ by less than 12.
        /// </summary>
        public static void AssertNear(Color expected, Color actual) =>
            Assert.True(Math.Abs(expected.R - actual.R) < 12 && Math.Abs(expected.G - actual.G) < 12 && Math.Abs(expected.B - actual.B) < 12, $"{expected} != {actual}");

        /// <summary>
        /// PrepareDispose is called before Dispose, and the player is disposed before the form that
        /// contains it.
        /// </summary>
        public void Dispose()
        {
            Player.PrepareDispose();
            Player.Dispose();
            form.Dispose();
        }
    }

    internal sealed class ExportProgress : ICCExportProgress
    {
        /// <summary>
        /// Writes are locked on the list itself; the tests read it only after the export has
        /// reported its end.
        /// </summary>
        public readonly List<double> Positions = new List<double>();
        public bool Cancel;
        /// <summary>
        /// Volatile because Until reads it on the test thread while Finished sets it; a non-null
        /// Message is how the tests detect that an export ended.
        /// </summary>
        public volatile string Message;
        public bool Success;

        public bool UpdateProgress(double pos, long timestamp)
        {
            lock (Positions)
                Positions.Add(pos);
            // Returning false asks the export to stop, so with Cancel set every report requests
            // cancellation.
            return !Cancel;
        }

        public void Finished(bool bSuccess, string message)
        {
            Success = bSuccess;
            Message = message;
        }
    }

    /// <summary>
    /// Tests in one xUnit collection do not run in parallel with each other, so only one player
    /// test is active at a time.
    /// </summary>
    [Collection("010")]
    public class ExportTests
    {
        private static readonly long S = FilePlayerHost.Start, D = FilePlayerHost.Duration;

        [Fact]
        public void Replay_OfAnMjpegAvi_HasTheFilesFormat_ShowsItsFramesInOrder_ThenEndOfStream()
        {
            string avi = FilePlayerHost.MakeAvi(50, 160, 120);
            using (var host = new FilePlayerHost(avi))
            {
                var p = host.Player;
                bool eos = false;
                p.EosReached += (s, e) => eos = true;
                // Setting GotoTimeCode before Replay starts playback at the first frame.
                p.GotoTimeCode = S;
                p.Command = CCPlayerCommand.Replay;
                var seen = new List<long>();
                // Records each distinct non-zero time code as it changes until EosReached fires;
                // because sampling is by polling, frames can be missed.
                FilePlayerHost.Until(() =>
                {
                    long t = p.CurrentTimeCode;
                    if (t != 0 && (seen.Count == 0 || seen[seen.Count - 1] != t))
                        seen.Add(t);
                    return eos;
                });

                Assert.True(eos);
                // At end of stream the status is NoRecords, and the file's own width, height and
                // frame duration are reported.
                Assert.Equal(CCPlayerStatus.NoRecords, p.Status);
                Assert.Equal((160, 120, D), (p.ImageWidth, p.ImageHeight, p.FrameDuration));
                Assert.Equal(S, seen[0]);
                Assert.Equal(S + 49 * D, seen[seen.Count - 1]);
                // Every step must be a positive multiple of D, so frames may be skipped but never
                // repeated or shown out of order; at least half of the 50 must be observed.
                Assert.All(seen.Zip(seen.Skip(1), (a, b) => b - a), step => Assert.True(step > 0 && step % D == 0));
                Assert.True(seen.Count >= 25, $"{seen.Count} of 50 frames seen");

                // paused, a goto shows that frame
                p.ReplaySpeed = 0;
                p.GotoTimeCode = S + 17 * D;
                // Status returns to Playing even with speed 0, once the requested frame is
                // current.
                Assert.True(FilePlayerHost.Until(() => p.Status == CCPlayerStatus.Playing && p.CurrentTimeCode == S + 17 * D));
                // Frame 17 should appear as about (85, 170, 128) at the centre of the 160x120
                // image.
                using (var image = p.GetCurrentImage())
                    FilePlayerHost.AssertNear(FilePlayerHost.ColorOf(17), image.GetPixel(80, 60));
            }
        }

        [Fact]
        public void Export_OfATimeRangeOfAFile_CopiesItsFrames_RisesToOne_AndSucceeds()
        {
            string avi = FilePlayerHost.MakeAvi(50, 160, 120), file = FilePlayerHost.TempAvi();
            using (var host = new FilePlayerHost(avi))
            {
                var p = host.Player;
                var progress = new ExportProgress();
                // Returns true once the export has started; the outcome arrives later through
                // Finished. The range S+10D to S+30D yields frames 10 to 29, twenty in all, so the
                // end time is exclusive.
                Assert.True(p.Export(file, S + 10 * D, S + 30 * D, progress));
                // Waits up to 20 seconds for both the final message and the player leaving the
                // exporting state.
                Assert.True(FilePlayerHost.Until(() => progress.Message != null && !p.IsExporting, 20000));

                Assert.True(progress.Success);
                Assert.Equal(Localizer.GetString("ExportDoneSuccess"), progress.Message);
                // Progress ends at exactly 1.0 and never decreases.
                Assert.Equal(1.0, progress.Positions.Last());
                Assert.Equal(progress.Positions.OrderBy(x => x), progress.Positions);
                using (var source = new MjpegAviReader(avi))
                using (var export = new MjpegAviReader(file))
                {
                    Assert.Equal((20, S + 10 * D, D, 160, 120), (export.FrameCount, export.Begin, export.FrameDuration, export.Width, export.Height));
                    for (int i = 0; i < 20; i++)
                        Assert.Equal(source.ReadFrame(10 + i), export.ReadFrame(i));
                }
                // A refused export leaves nothing exporting.
                Assert.False(p.Export("", S, S + 5 * D, new ExportProgress()));
                Assert.False(p.IsExporting);
            }
        }

        [Fact]
        public void Export_Transcoded_DrawsEachFramesTimestampCaptionTopLeft()
        {
            string avi = FilePlayerHost.MakeAvi(20, 320, 240), file = FilePlayerHost.TempAvi();
            using (var host = new FilePlayerHost(avi))
            {
                // A transcoded export with a timestamp overlay over the first 10 frames.
                var vep = new VideoExportParams
                {
                    BeginDateTime = CCTimeConverter.ConvertToLocal(S),
                    EndDateTime = CCTimeConverter.ConvertToLocal(S + 10 * D),
                    ExportFilePath = file,
                    TranscodingEnabled = true,
                    DrawTimestampEnabled = true,
                };
                // The output of the Dummy encoder is still read back with MjpegAviReader below.
                vep.EncodingProfile.Encoder = EncoderType.Dummy;
                // The caption combines the camera name with the time, including hundredths of a
                // second.
                vep.ExportConfig.OverlaySettings.TimestampStringFormat = "<CameraName> <dt:HH:mm:ss.ff>";
                var progress = new ExportProgress();
                Assert.True(host.Player.Export(vep, progress));
                Assert.True(FilePlayerHost.Until(() => progress.Message != null && !host.Player.IsExporting, 20000));
                Assert.True(progress.Success, progress.Message);

                using (var export = new MjpegAviReader(file))
                {
                    Assert.Equal(10, export.FrameCount);
                    var captions = new List<int[]>();
                    for (int i = 0; i < 2; i++)
                        using (var frame = new Bitmap(new MemoryStream(export.ReadFrame(i))))
                        {
                            // Scans row 1 left to right for the first bright pixel: the caption
                            // box is dark, so this is where the box ends and the frame colour
                            // begins. ColorOf(0) and ColorOf(1) both have green near 255 and are
                            // bright enough.
                            int boxRight = Enumerable.Range(0, 320).First(x => frame.GetPixel(x, 1).GetBrightness() > 0.2f);
                            Assert.InRange(boxRight, 40, 300);
                            // To the right of the box and far below it, the frame keeps its source
                            // colour.
                            FilePlayerHost.AssertNear(FilePlayerHost.ColorOf(i), frame.GetPixel(boxRight + 5, 5));
                            FilePlayerHost.AssertNear(FilePlayerHost.ColorOf(i), frame.GetPixel(160, 200));
                            // Maps each pixel of the top 20 rows left of boxRight to 0 or 1 by
                            // whether red is at least 128, giving a bit pattern of the caption.
                            int[] caption = (from y in Enumerable.Range(0, 20) from x in Enumerable.Range(0, boxRight) select frame.GetPixel(x, y).R / 128).ToArray();
                            Assert.Contains(1, caption); // white text in the black box
                            captions.Add(caption);
                        }
                    Assert.NotEqual(captions[0], captions[1]); // each frame's own time
                }
            }
        }

        [Theory]
        [InlineData(EncoderType.Dummy, true, "ExportCancelled")]
        [InlineData(EncoderType.Intel_SDK, false, "ExportFailedNotStarted")]
        public void Export_CancelledOrRefusedByItsEncoder_FailsWithItsMessage(EncoderType encoder, bool cancel, string message)
        {
            // The cancelled run uses 250 frames at 640x480, giving its export a long range to stop
            // within; the refused run needs only 10.
            string avi = FilePlayerHost.MakeAvi(cancel ? 250 : 10, 640, 480), file = FilePlayerHost.TempAvi();
            using (var host = new FilePlayerHost(avi))
            {
                bool deleted = false;
                host.Player.ExportFileDeleted += (s, e) => deleted = true;
                var vep = new VideoExportParams
                {
                    BeginDateTime = CCTimeConverter.ConvertToLocal(S),
                    EndDateTime = CCTimeConverter.ConvertToLocal(S + 250 * D),
                    ExportFilePath = file,
                    TranscodingEnabled = true,
                };
                vep.EncodingProfile.Encoder = encoder;
                var progress = new ExportProgress { Cancel = cancel };
                Assert.True(host.Player.Export(vep, progress));
                // For the cancelled run, ExportFileDeleted must also have fired before the wait
                // ends; for the refused run, deleted stays false, matching cancel.
                Assert.True(FilePlayerHost.Until(() => progress.Message != null && !host.Player.IsExporting && deleted == cancel, 20000));

                Assert.False(progress.Success);
                Assert.Equal(Localizer.GetString(message), progress.Message);
                // A cancelled export removes its file, while the file is expected to remain after
                // a refusal.
                Assert.Equal(!cancel, File.Exists(file));
            }
        }

        [Fact]
        public unsafe void PixelLayouts_ConvertBetweenPackedAndPlanar_WithOpaqueAlpha()
        {
            // The test requires that neither class reports AVX2 support.
            Assert.False(GeneralUtilities.IsAvx2Supported || ColorConverterHw.IsAvx2Supported);
            // Three BGRA pixels; their alpha bytes 40, 80 and 120 are dropped or replaced by 255
            // in every output.
            byte[] bgra = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120 };
            byte[] r = new byte[3], g = new byte[3], b = new byte[3], r2 = new byte[3], g2 = new byte[3], b2 = new byte[3];
            byte[] back = new byte[12], bgr = new byte[9], fromBgr = new byte[12];
            // Pins all buffers so the raw pointers stay valid during the calls; each call converts
            // 3 pixels.
            fixed (byte* pBgra = bgra, pR = r, pG = g, pB = b, pR2 = r2, pG2 = g2, pB2 = b2, pBack = back, pBgr = bgr, pFromBgr = fromBgr)
            {
                ColorConverterHw.PackedBGRAToPlanarRGB(pBgra, pR, pG, pB, 3);
                ColorConverterHw.PlanarRGBToPackedBGRA(pR, pG, pB, pBack, 3);
                ColorConverterHw.PackedBGRAToPackedBGR(pBgra, pBgr, 3);
                ColorConverterHw.PackedBGRToPackedBGRA(pBgr, pFromBgr, 3);
                ColorConverterHw.PackedBGRToPlanarRGB(pBgr, pR2, pG2, pB2, 3);
            }
            // Planar R takes byte 2 of each pixel (30, 70, 110), G byte 1 and B byte 0.
            Assert.Equal(new byte[][] { new byte[] { 30, 70, 110 }, new byte[] { 20, 60, 100 }, new byte[] { 10, 50, 90 } }, new[] { r, g, b });
            Assert.Equal(new byte[] { 10, 20, 30, 50, 60, 70, 90, 100, 110 }, bgr);
            byte[] opaque = { 10, 20, 30, 255, 50, 60, 70, 255, 90, 100, 110, 255 };
            // Converting back to BGRA sets alpha to 255 rather than restoring the source alpha.
            Assert.Equal(opaque, back);
            Assert.Equal(opaque, fromBgr);
            // Going through BGR gives the same planes as converting from BGRA directly.
            Assert.Equal(new[] { r, g, b }, new[] { r2, g2, b2 });
        }
    }
}
