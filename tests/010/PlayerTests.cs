/*
 * Runs a real player control inside a shown WinForms form and checks what it draws and reports.
 * The player is fed temporary folders of generated PNGs through the "(images)" server address.
 * Host builds the form, pumps the message loop with Application.DoEvents until a condition holds
 * or a timeout passes, and offers pixel helpers that capture the render target and compare colours
 * within a tolerance. Most tests create a Host in a using block so that Dispose stops and releases
 * the player, then call Replay, which sets the source and waits for Playing. Each generated
 * frame's colour encodes its index, so assertions can tell which frame is on screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;
using ColorMap = qualelia.CaptureCAM.ColorMap;
using Xunit;

namespace qualelia.Tests.Player010
{
    /// <summary>A player in a shown Form on an images folder; the UI thread is pumped while waiting.</summary>
    internal sealed class Host : IDisposable
    {
        /// <summary>
        /// Static, so every Host in the process shares one log directory, made unique per run by
        /// the GUID; the lifecycle test checks that files appear in it.
        /// </summary>
        public static readonly string LogDir = Path.Combine(Path.GetTempPath(), "player010_" + Guid.NewGuid().ToString("N"));
        public readonly Form Form;
        public readonly CCPlayer Player;

        public Host(int width, int height, CCPlayer player = null)
        {
            Utility009.Paths009.Ensure(); // 009 caches its data roots at the first use
            // Runs for every Host, including the second one in the synchronization test; only the
            // lifecycle test calls Uninitialize afterwards.
            CCPlayer.Initialize(new CCPlayerInitializationSettings { LogFilePath = LogDir, LogFileName = "player010" });
            Player = player ?? new CCPlayer();
            // The player's bounds equal the form's client size, so the video fills the form and
            // shot coordinates match form coordinates.
            Player.Bounds = new Rectangle(0, 0, width, height);
            Form = new Form { ClientSize = new Size(width, height), StartPosition = FormStartPosition.Manual, Location = Point.Empty };
            Form.Controls.Add(Player);
            Form.Show();
            // A condition that is never true turns Pump into a 100 ms wait that still processes
            // messages, so handles are created and the first paint happens before any test step.
            Pump(() => false, 100);
        }

        /// <summary>
        /// Polls done about every 10 ms while processing UI messages, until it returns true or the
        /// deadline passes. A final DoEvents and a fresh call to done mean that a condition which
        /// became true in the last slice still counts. The return value is what callers assert on;
        /// with done always false, the method is just a message-pumping delay that returns false.
        /// </summary>
        public static bool Pump(Func<bool> done, int ms = 3000)
        {
            var until = DateTime.UtcNow.AddMilliseconds(ms);
            while (!done() && DateTime.UtcNow < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
            return done();
        }

        /// <summary>Folder of one-colour PNGs (or drawn by paint), named in play order.</summary>
        public static string Images(int count, int width, int height, Action<Graphics, int> paint)
        {
            // Files are named img00, img01 and so on, and the two-digit format keeps name order
            // equal to play order for up to 100 images; for example, i = 3 gives img03.png. Each
            // bitmap and its Graphics are disposed before the next frame is drawn.
            string dir = Path.Combine(Path.GetTempPath(), "images010_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < count; i++)
                using (var bmp = new Bitmap(width, height))
                {
                    using (var g = Graphics.FromImage(bmp))
                        paint(g, i);
                    bmp.Save(Path.Combine(dir, $"img{i:00}.png"), ImageFormat.Png);
                }
            return dir;
        }

        /// <summary>
        /// Frame i gets R = 20 + 20i and G = 220 − 20i, so i = 0 gives (20,220,90) and i = 1 gives
        /// (40,200,90). Neighbouring frames differ by 20 per channel, far more than Near's
        /// tolerance of 6. Both channels stay within 0..255 only for i from 0 to 11.
        /// </summary>
        public static Color Colour(int i) => Color.FromArgb(20 + i * 20, 220 - i * 20, 90);

        public static string Plain(int count, int width = 320, int height = 240) =>
            Images(count, width, height, (g, i) => g.Clear(Colour(i)));

        /// <summary>Replays the folder (paused when speed is 0) and waits for Playing.</summary>
        public void Replay(string folder, double speed = 0)
        {
            // The speed is set before the command, so a speed of 0 starts replay paused on the
            // first frame.
            Player.ReplaySpeed = speed;
            Player.ServerAddress = "(images)";
            Player.SourceName = folder;
            Player.Command = CCPlayerCommand.Replay;
            // Waits up to Pump's default 3 seconds; a nonzero CurrentTimeCode shows that a frame
            // has actually arrived, not just that the status changed.
            Assert.True(Pump(() => Player.Status == CCPlayerStatus.Playing && Player.CurrentTimeCode != 0), "not playing");
        }

        /// <summary>What the render target shows: its paint drawn into a bitmap.</summary>
        public Bitmap Shot()
        {
            // Pumps 150 ms first so that pending frames and paints land. Single requires exactly
            // one CCRenderTarget child. The caller owns and disposes the returned bitmap.
            Pump(() => false, 150);
            var target = Player.Controls.OfType<CCRenderTarget>().Single();
            var bmp = new Bitmap(target.Width, target.Height);
            target.DrawToBitmap(bmp, new Rectangle(Point.Empty, target.Size));
            return bmp;
        }

        /// <summary>
        /// Compares R, G and B separately and ignores alpha; (20,220,90) against (25,216,90) is
        /// near at the default tolerance of 6.
        /// </summary>
        public static bool Near(Color a, Color b, int tolerance = 6) =>
            Math.Abs(a.R - b.R) <= tolerance && Math.Abs(a.G - b.G) <= tolerance && Math.Abs(a.B - b.B) <= tolerance;

        /// <summary>Pixel at a fraction of the bitmap's size.</summary>
        public static Color At(Bitmap bmp, double x, double y) => bmp.GetPixel((int)(x * (bmp.Width - 1)), (int)(y * (bmp.Height - 1)));

        /// <summary>
        /// The right and bottom edges are clipped to the bitmap; the left and top edges are used as
        /// given. At's fractions are scaled by size − 1, so on 320×240, (0.5, 0.5) reads pixel
        /// (159, 119) and 1.0 reads the last column.
        /// </summary>
        public static int Count(Bitmap bmp, Rectangle r, Func<Color, bool> match)
        {
            int n = 0;
            for (int y = r.Top; y < Math.Min(r.Bottom, bmp.Height); y++)
                for (int x = r.Left; x < Math.Min(r.Right, bmp.Width); x++)
                    if (match(bmp.GetPixel(x, y)))
                        n++;
            return n;
        }

        /// <summary>
        /// Generated video frames can never count as yellow, because R + G is always 240 in
        /// Colour(i), so both channels cannot exceed 180; only drawn text or markers in yellow
        /// match.
        /// </summary>
        public static bool Yellow(Color c) => c.R > 180 && c.G > 180 && c.B < 100;

        public void Dispose()
        {
            // Playback is stopped before the control is disposed, and the form, which still
            // contains the player, is disposed last.
            Player.Command = CCPlayerCommand.Stop;
            Player.Dispose();
            Form.Dispose();
        }
    }

    [Collection("010")]
    public class PlayerTests
    {
        /// <summary>
        /// The logger is closed before Host initializes the player, so the final check that LogDir
        /// holds files depends on logging started within this test. With no source set, the player
        /// is expected to report "No connection" with a 100×100 error image, be Stopped with a Stop
        /// command, and paint black.
        /// </summary>
        [Fact]
        public void Lifecycle_ShowsNoConnectionOnBlack_KeepsProperties_LogsAndDisposesCleanly()
        {
            CCLogger.Close();
            using (var host = new Host(640, 480))
            {
                var p = host.Player;
                Image image = null;
                string text = null;
                p.GetErrorImageAndText(ref image, ref text);
                Assert.Equal("No connection", text);
                Assert.Equal(new Size(100, 100), image.Size);
                Assert.Equal((CCPlayerStatus.Stopped, CCPlayerCommand.Stop), (p.Status, p.Command));
                Assert.NotEqual(Guid.Empty, p.Id);
                Assert.Equal("\\", p.ToString());
                p.SetProperty("a", 1);
                Assert.Equal(1, p.GetProperty("a"));
                using (var shot = new Bitmap(640, 480))
                {
                    p.DrawToBitmap(shot, new Rectangle(0, 0, 640, 480));
                    Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(5, 5).ToArgb());
                }
                Assert.NotEmpty(Directory.GetFiles(Host.LogDir));
            }
            // A second player, built with the true argument outside any form, is created and
            // disposed before Uninitialize ends the shared initialization.
            new CCPlayer(true).Dispose();
            CCPlayer.Uninitialize();
        }

        /// <summary>
        /// The handlers are attached before Replay, so its own speed, command and status changes
        /// are recorded too.
        /// </summary>
        [Fact]
        public void ImagesReplay_PlaysSeeksChangesSpeedAndDirection_EndsWithEos_StopShowsNoConnection()
        {
            using (var host = new Host(320, 240))
            {
                var p = host.Player;
                var events = new List<string>();
                p.StatusChanged += (s, e) => events.Add("status");
                p.StatusChangedEx += (s, e) => events.Add("statusEx:" + e.Status);
                p.CommandChanged += (s, e) => events.Add("command:" + e.Command);
                p.VideoFormatChanged += (s, e) => events.Add("format");
                p.SpeedChanged += (s, e) => events.Add("speed");
                p.CommandCompleted += (s, e) => events.Add("completed");
                p.EosReached += (s, e) => events.Add("eos");

                host.Replay(Host.Plain(10));
                long t0 = p.CurrentTimeCode;
                // A paused replay starts where GotoTimeCode points. A FrameDuration of 400000
                // corresponds to the 40 ms per frame mentioned below, so one frame step is 400000
                // time-code units.
                Assert.Equal(p.GotoTimeCode, t0);
                Assert.Equal((320, 240, 400000L), (p.ImageWidth, p.ImageHeight, p.FrameDuration));
                Assert.Equal((320, 240), (p.Format.Width, p.Format.Height));
                using (var shot = host.Shot())
                    Assert.True(Host.Near(Host.Colour(0), Host.At(shot, 0.5, 0.5)));
                Assert.Contains("command:Replay", events);
                Assert.Contains("statusEx:Playing", events);
                Assert.Contains("format", events);

                // Seek(1) steps one frame forward, to t0 + 400000, and the shown colour switches
                // to Colour(1); a CommandCompleted event is expected to follow.
                p.Seek(1);
                Assert.True(Host.Pump(() => p.CurrentTimeCode == t0 + 400000));
                using (var shot = host.Shot())
                    Assert.True(Host.Near(Host.Colour(1), Host.At(shot, 0.5, 0.5)));
                Assert.True(Host.Pump(() => events.Contains("completed")));

                // half speed: a frame every 80 ms instead of FrameDuration's 40 ms
                p.ReplaySpeed = 50;
                // Waiting until frame 2 makes sure the new speed has taken effect before timing
                // starts. Three frames at 80 ms each is 240 ms, which the 180–400 ms window allows
                // for scheduling jitter.
                Assert.True(Host.Pump(() => p.CurrentTimeCode >= t0 + 2 * 400000));
                var sw = System.Diagnostics.Stopwatch.StartNew();
                long from = p.CurrentTimeCode;
                Assert.True(Host.Pump(() => p.CurrentTimeCode >= from + 3 * 400000));
                Assert.InRange(sw.ElapsedMilliseconds, 180, 400);

                // At −100 the time code must go backwards yet stay above t0, proving reverse play
                // without reaching the start.
                p.ReplaySpeed = -100;
                long back = p.CurrentTimeCode;
                Assert.True(Host.Pump(() => p.CurrentTimeCode < back && p.CurrentTimeCode > t0));

                p.ReplaySpeed = 400;
                // The folder holds 10 frames, so the last time is t0 + 9 × 400000. Jumping to
                // frame 8 at 4× speed runs past it, which raises EosReached and leaves the status
                // at NoRecords.
                p.GotoTimeCode = t0 + 8 * 400000;
                Assert.True(Host.Pump(() => events.Contains("eos") && p.Status == CCPlayerStatus.NoRecords));
                Assert.Equal(t0 + 9 * 400000, p.CurrentTimeCode);
                // The four speed events come from the speeds set in this test: 0 in Replay, then
                // 50, −100 and 400.
                Assert.Equal(4, events.Count(e => e == "speed"));

                p.Command = CCPlayerCommand.Stop;
                Assert.True(Host.Pump(() => p.Status == CCPlayerStatus.Stopped));
                Image image = null;
                string text = null;
                p.GetErrorImageAndText(ref image, ref text);
                Assert.Equal("No connection", text);
            }
        }

        /// <summary>
        /// For a 1920×1080 frame in an 800×600 control with the aspect ratio kept, the scale is
        /// 800/1920, so the height is 450 and the top is (600 − 450)/2 = 75, giving (0,75,800,450).
        /// The lime rectangle covers x 480–1440 and y 270–810 in image pixels.
        /// </summary>
        [Fact]
        public void Geometry_FitsTheFormat_ZoomsRotatesAndFlips()
        {
            // left half red, right half blue, the centre quarter green
            string folder = Host.Images(2, 1920, 1080, (g, i) =>
            {
                g.FillRectangle(Brushes.Red, 0, 0, 960, 1080);
                g.FillRectangle(Brushes.Blue, 960, 0, 960, 1080);
                g.FillRectangle(Brushes.Lime, 480, 270, 960, 540);
            });
            using (var host = new Host(800, 600))
            {
                var p = host.Player;
                host.Replay(folder);
                Assert.True(p.KeepAspectRatio);
                Assert.Equal(new Rectangle(0, 75, 800, 450), p.VideoBounds);
                Assert.True(Host.Pump(() => p.DisplayBounds == p.VideoBounds));
                // Each call takes a new shot, so it reflects the settings applied just before it.
                Func<double, double, Color> at = (x, y) => { using (var shot = host.Shot()) return Host.At(shot, x, y); };
                Assert.Equal(new[] { Color.Red, Color.Lime, Color.Blue }.Select(c => c.ToArgb()), new[] { at(0.05, 0.5), at(0.5, 0.5), at(0.95, 0.5) }.Select(c => c.ToArgb()));

                // Zooming 2× around the image centre (960,540) shows a 960×540 region spanning x
                // 480–1440, which is exactly the lime area, so both side edges of the shot read
                // lime.
                p.SetZoom(new Point(960, 540), 2, 2);
                Assert.Equal((2.0, 2.0), (p.ZoomFactorW, p.ZoomFactorH));
                Assert.True(Host.Near(Color.Lime, at(0.03, 0.5)) && Host.Near(Color.Lime, at(0.97, 0.5)), "zoom " + at(0.03, 0.5) + at(0.97, 0.5) + p.DisplayBounds);
                p.SetZoom(new Point(960, 540), 1, 1);

                // After a 90° turn, the red left half is expected at the top and the blue right
                // half at the bottom. Rotation is reset before Flip so that the mirror is checked
                // on its own, with red and blue swapping sides.
                p.Rotation = 90;
                Assert.True(Host.Near(Color.Red, at(0.5, 0.03)) && Host.Near(Color.Blue, at(0.5, 0.97)), "rotation " + at(0.5, 0.03) + at(0.5, 0.97) + p.DisplayBounds);
                p.Rotation = 0;
                p.Flip = true;
                Assert.True(Host.Near(Color.Blue, at(0.05, 0.5)) && Host.Near(Color.Red, at(0.95, 0.5)), "flip " + at(0.05, 0.5) + at(0.95, 0.5));
            }
        }

        /// <summary>
        /// The frame is a uniform grey of 128. Setting brightness to 2 reads back as 1, so values
        /// above 1 are clamped. The asserted ranges fit a rise of about 100 per unit of brightness:
        /// about 228 at 1 and about 178 at 0.5.
        /// </summary>
        [Fact]
        public void ImageAdjustment_ClampsValues_AndBrightnessLightensThePicture()
        {
            using (var host = new Host(320, 240))
            {
                var p = host.Player;
                host.Replay(Host.Images(2, 320, 240, (g, i) => g.Clear(Color.FromArgb(128, 128, 128))));
                Func<int> grey = () => { using (var shot = host.Shot()) return Host.At(shot, 0.5, 0.5).R; };
                Assert.InRange(grey(), 126, 130);
                p.ImageAdjustment.Brightness.Value = 2;
                Assert.Equal(1f, p.ImageAdjustment.Brightness.Value);
                Assert.InRange(grey(), 224, 232);
                p.ImageAdjustment.Brightness.Value = 0.5f;
                Assert.InRange(grey(), 174, 182);
            }
        }

        /// <summary>
        /// The box probe at (35,35) lies inside the red square drawn from 10 to 60. The yellow
        /// probe counts debug-text pixels in the top-left 200×80 area.
        /// </summary>
        [Fact]
        public void Overlay_ShowsWhatIsPainted_DebugInfoIsRenewedEverySecond_ResizeAsksForARedraw()
        {
            using (var host = new Host(320, 240))
            {
                var p = host.Player;
                host.Replay(Host.Plain(3));
                Color video = Host.Colour(0);
                Func<Color> box = () => { using (var shot = host.Shot()) return shot.GetPixel(35, 35); };
                Func<int> yellow = () => { using (var shot = host.Shot()) return Host.Count(shot, new Rectangle(0, 0, 200, 80), Host.Yellow); };

                Graphics g = p.ImageOverlay.BeginPaint();
                // The overlay graphics span the whole 320×240 control, so overlay coordinates
                // equal control pixels.
                Assert.Equal(new SizeF(320, 240), g.VisibleClipBounds.Size);
                g.Clear(p.ImageOverlay.KeyColor);
                g.FillRectangle(Brushes.Red, 10, 10, 50, 50);
                // EndPaint and ApplyProperties are both called before the red square is expected
                // on screen; Disable then brings the plain video colour back at the same spot.
                p.ImageOverlay.EndPaint();
                p.ImageOverlay.ApplyProperties();
                Assert.Equal(Color.Red.ToArgb(), box().ToArgb());
                p.ImageOverlay.Disable();
                Assert.True(Host.Near(video, box()));

                p.ToggleShowDebugInfo();
                Assert.True(yellow() > 20, "debug text");
                // The lines after the format's FourCC (fps, frames, status, time) are drawn too.
                using (var shot = host.Shot())
                    Assert.True(Host.Count(shot, new Rectangle(0, 80, 320, 80), Host.Yellow) > 20, "lines after the FourCC");
                // Disable removes the debug text at once, but while debug info stays toggled on it
                // is expected back within 1.8 s, which is the renewal the test name sets at every
                // second. Toggling debug info off clears it for good.
                p.ImageOverlay.Disable();
                Assert.Equal(0, yellow());
                Assert.True(Host.Pump(() => yellow() > 20, 1800), "renewed");
                p.ToggleShowDebugInfo();
                Assert.Equal(0, yellow());

                bool redraw = false;
                p.RedrawOverlay += (s, e) => redraw = true;
                // Resizing the control is expected to raise RedrawOverlay.
                p.Size = new Size(300, 200);
                Assert.True(Host.Pump(() => redraw), "redraw");
            }
        }

        /// <summary>
        /// Before any replay, GetCurrentImage returns null. The mask is a new 32-bit ARGB bitmap,
        /// which starts fully transparent, with only its left half painted black. Both the snapshot
        /// and the rendered shot must show black at x 0.25 and the video colour at 0.75, so the
        /// mask applies to both paths. Passing null removes the mask.
        /// </summary>
        [Fact]
        public void Snapshot_IsTheShownImage_WithThePrivacyMaskOverIt()
        {
            using (var host = new Host(320, 240))
            using (var mask = new Bitmap(320, 240))
            {
                var p = host.Player;
                Assert.Null(p.GetCurrentImage());
                host.Replay(Host.Plain(3));
                Color video = Host.Colour(0);
                using (var image = p.GetCurrentImage())
                {
                    Assert.Equal(new Size(320, 240), image.Size);
                    Assert.True(new[] { image.GetPixel(0, 0), image.GetPixel(160, 120), image.GetPixel(319, 239) }.All(c => c.ToArgb() == video.ToArgb()));
                }
                using (var g = Graphics.FromImage(mask))
                    g.FillRectangle(Brushes.Black, 0, 0, 160, 240);
                p.ForcePrivacyMask(mask);
                Assert.True(p.HasPrivacyMask());
                using (var image = p.GetCurrentImage())
                using (var shot = host.Shot())
                    foreach (var bmp in new[] { image, shot })
                        Assert.Equal((Color.Black.ToArgb(), video.ToArgb()), (Host.At(bmp, 0.25, 0.5).ToArgb(), Host.At(bmp, 0.75, 0.5).ToArgb()));
                p.ForcePrivacyMask(null);
                Assert.False(p.HasPrivacyMask());
                using (var image = p.GetCurrentImage())
                    Assert.Equal(video.ToArgb(), Host.At(image, 0.25, 0.5).ToArgb());
            }
        }

        [Fact]
        public void EmbeddedPlayer_RefusesAnUnknownFormat_DrawsTheErrorImage_AndPlays()
        {
            // An output colour format built from the integer 7 is expected to make the constructor
            // throw ArgumentException.
            Assert.Throws<ArgumentException>(() => new EmbeddedPlayer(new EmbeddedPlayer.InitParams { OutputColorFormat = (EmbeddedPlayer.InitParams.ColorFormat)7 }));
            using (var host = new Host(320, 240, new EmbeddedPlayer()))
            {
                using (var error = ((EmbeddedPlayer)host.Player).GetErrorImage(640, 480))
                {
                    Assert.Equal(new Size(640, 480), error.Size);
                    // The 640×480 error image is expected to have no yellow in its top half, and
                    // yellow text in the band from y 240 to 280.
                    Assert.Equal(0, Host.Count(error, new Rectangle(0, 0, 640, 240), Host.Yellow));
                    Assert.True(Host.Count(error, new Rectangle(0, 240, 640, 40), Host.Yellow) > 20);
                }
                host.Replay(Host.Plain(3));
                using (var shot = host.Shot())
                    Assert.True(Host.Near(Host.Colour(0), Host.At(shot, 0.5, 0.5)));
            }
        }

        [Fact]
        public void Synchronization_MasterLeads_FollowerKeepsItsTimeAndSpeed_UntilTheGroupIsLeft()
        {
            using (var a = new Host(160, 120))
            using (var b = new Host(160, 120))
            {
                CCPlayer pa = a.Player, pb = b.Player;
                int updatesA = 0, updatesB = 0;
                pa.SynchronizationUpdated += (s, e) => updatesA++;
                pb.SynchronizationUpdated += (s, e) => updatesB++;
                foreach (var p in new[] { pa, pb })
                {
                    p.ReplaySpeed = 0;
                    p.ServerAddress = "(images)";
                    p.SourceName = Host.Plain(10);
                    p.GotoTimeCode = pa.GotoTimeCode;
                }
                long t0 = pa.GotoTimeCode;
                pb.PreferredSynchronizationMaster = pa.Id;
                Assert.Equal(pa.Id, pa.PreferredSynchronizationMaster);

                pa.Command = CCPlayerCommand.Replay;
                Assert.True(Host.Pump(() => pb.Status == CCPlayerStatus.Playing && pa.IsSynchronizationMaster && updatesA > 0 && updatesB > 0));
                Assert.False(pb.IsSynchronizationMaster);

                pa.GotoTimeCode = t0 + 5 * 400000;
                Assert.True(Host.Pump(() => pa.CurrentTimeCode == t0 + 5 * 400000 && Math.Abs(pb.CurrentTimeCode - pa.CurrentTimeCode) <= 400000));
                pa.ReplaySpeed = 200;
                Assert.True(Host.Pump(() => pb.ReplaySpeed == 200));

                pb.PreferredSynchronizationMaster = Guid.Empty;
                Assert.Equal((Guid.Empty, Guid.Empty, false), (pa.PreferredSynchronizationMaster, pb.PreferredSynchronizationMaster, pa.IsSynchronizationMaster));
            }
        }

        /// <summary>
        /// Key 40 is red and key 20 is blue, so the larger key in red must appear near the top (y
        /// 40) and blue near the bottom (y 260). The private ticks field is read by reflection, and
        /// a larger Position for 20 means it is placed lower. Passing a mapping with the same
        /// ValidationTime must not trigger a paint within 200 ms. At a height of 60, some ticks are
        /// hidden, and two draws in a row must hide the same ones.
        /// </summary>
        [Fact]
        public void ColorMapLegend_PutsTheLargestKeyOnTop_AndRepaintsOnlyForANewMapping()
        {
            using (var form = new Form { ClientSize = new Size(100, 300) })
            using (var legend = new CColorMapLegend { Bounds = new Rectangle(0, 0, 70, 300) })
            {
                form.Controls.Add(legend);
                form.Show();
                int paints = 0;
                legend.Paint += (s, e) => paints++;
                Func<long, ColorMappings> mapping = time => new ColorMappings
                {
                    ValidationTime = time,
                    Mappings = new List<ColorMap> { new ColorMap { Key = 40, ColorCodeRgb = Color.Red.ToArgb() }, new ColorMap { Key = 20, ColorCodeRgb = Color.Blue.ToArgb() } }
                };
                legend.UpdateMapping(mapping(1));
                Host.Pump(() => paints > 0, 1000);
                using (var bmp = new Bitmap(70, 300))
                {
                    legend.DrawToBitmap(bmp, new Rectangle(0, 0, 70, 300));
                    Color top = bmp.GetPixel(10, 40), bottom = bmp.GetPixel(10, 260);
                    Assert.True(top.R > 200 && top.B < 60, "top " + top);
                    Assert.True(bottom.B > 200 && bottom.R < 60, "bottom " + bottom);
                }
                var ticks = (List<ScaleTick>)typeof(CColorMapLegend).GetField("ticks", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(legend);
                Assert.True(ticks.Single(t => t.Value == 20).Position > ticks.Single(t => t.Value == 40).Position);

                int before = paints;
                legend.UpdateMapping(mapping(1));
                Host.Pump(() => false, 200);
                Assert.Equal(before, paints);

                // Too short for every label: every n-th tick shows, the same ones on each repaint.
                legend.Height = 60;
                using (var bmp = new Bitmap(70, 60))
                {
                    legend.DrawToBitmap(bmp, new Rectangle(0, 0, 70, 60));
                    var shown = ticks.Select(t => t.ShowTick).ToArray();
                    Assert.Contains(false, shown);
                    legend.DrawToBitmap(bmp, new Rectangle(0, 0, 70, 60));
                    Assert.Equal(shown, ticks.Select(t => t.ShowTick));
                }
            }
        }
    }
}
