/*
 * Shows a CCPlayer in a window that runs without a message loop; every wait goes through Wait,
 * which pumps events so the player can paint. A folder or .avi source is replayed through the
 * server names "(images)" or "(file)", and a file can also be exported for its first five seconds
 * and replayed. Any other first argument goes to RunServer, which logs in, shows live and then
 * replays. Play, Show and FirstFrame set ServerAddress, SourceName, ReplaySpeed or GotoTimeCode
 * before writing Command, and Screenshot grabs the window from the screen after each step.
 * CCPlayer.Initialize comes before the player is made, and Uninitialize comes after it is
 * disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using qualelia.CaptureCAM;

namespace example
{
    /// <summary>
    /// 010: a window with a CCPlayer replaying an images folder "(images)" or an MJPEG-AVI "(file)", a screenshot
    /// after 3 s; with --export out.avi the first 5 s of a file are exported and the export is played back.
    /// With a server address and a camera id instead: login, live view, then replay at the chosen time, each with a screenshot.
    /// </summary>
    internal static class Part010
    {
        public static int Run(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: example.exe 010 <images folder|file.avi> [--export out.avi]\n" +
                    "       example.exe 010 <server address> <camera id> [user password] [replay time, e.g. 2024-05-01T12:00:02Z]");
                return 2;
            }
            // Any first argument that is neither an existing folder nor a name ending in .avi goes
            // to server mode; an .avi path that does not exist still stays in file mode.
            if (!Directory.Exists(args[0]) && !args[0].EndsWith(".avi", StringComparison.OrdinalIgnoreCase))
                return RunServer(args);
            string source = Path.GetFullPath(args[0]);
            int e = Array.IndexOf(args, "--export");
            // --export with nothing after it is ignored: for "a.avi --export", e is 1 and e + 1 is
            // not below 2, so export stays null.
            string export = e >= 0 && e + 1 < args.Length ? Path.GetFullPath(args[e + 1]) : null;
            bool isFile = source.EndsWith(".avi", StringComparison.OrdinalIgnoreCase);
            if (export != null && !isFile)
            {
                Console.Error.WriteLine("--export needs a (file) source, an .avi");
                return 2;
            }

            CCPlayer.Initialize(new CCPlayerInitializationSettings { LogFilePath = Path.GetTempPath(), LogFileName = "example010.log" });
            int result = 0;
            using (var form = new Form { Text = "010 player", ClientSize = new Size(640, 480) })
            using (var player = new CCPlayer { Dock = DockStyle.Fill })
            {
                form.Controls.Add(player);
                form.Show();
                player.StatusChanged += (s, a) => Console.WriteLine($"status {player.Status}");
                Play(player, isFile ? "(file)" : "(images)", source);
                // FrameDuration is treated as 100-ns units: a value of 400000 prints as 40 ms. The
                // export range below uses the same units.
                Console.WriteLine($"format {player.ImageWidth}x{player.ImageHeight}, frame {player.FrameDuration / 10000} ms, at {CCTimeConverter.ConvertToLocalString(player.CurrentTimeCode)}");
                Screenshot(form, "player010.png");

                if (export != null)
                {
                    // The export starts at the paused first frame and covers 50000000 units of 100
                    // ns, that is 5 s.
                    long begin = FirstFrame(player);
                    var progress = new Progress();
                    if (!player.Export(export, begin, begin + 50000000L, progress))
                        return 1;
                    // Waits up to 60 s, pumping events, until Finished has set Message;
                    // FileInfo.Length throws if no file was written.
                    Wait(() => progress.Message != null, 60000);
                    Console.WriteLine($"export: {progress.Message}, {new FileInfo(export).Length} bytes");
                    if (!progress.Success)
                        return 1;
                    // The export is replayed in the same player, and only a Playing status after
                    // that makes the result 0.
                    Play(player, "(file)", export);
                    Console.WriteLine($"export plays: {player.Status}, at {CCTimeConverter.ConvertToLocalString(player.CurrentTimeCode)}");
                    Screenshot(form, "export010.png");
                    result = player.Status == CCPlayerStatus.Playing ? 0 : 1;
                }
                // Stop and PrepareDispose run before the using blocks dispose the player and the
                // form.
                player.Command = CCPlayerCommand.Stop;
                player.PrepareDispose();
            }
            CCPlayer.Uninitialize();
            return result;
        }

        /// <summary>Server mode: logs in, shows live, then replays from the chosen time (default: the recording's start).</summary>
        private static int RunServer(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: example.exe 010 <server address> <camera id> [user password] [replay time]");
                return 2;
            }
            // An odd argument count means the last argument is the replay time: 3 arguments
            // (address, camera, time) or 5 (with user and password). The time is parsed in the
            // invariant culture and adjusted to UTC, so a time ending in Z is not shifted to local
            // time. With 2 or 4 arguments, replayAt is 0.
            long replayAt = args.Length % 2 == 1 ? CCTimeConverter.ConvertToTimestamp(DateTime.Parse(args[args.Length - 1],
                System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal)) : 0;
            CCPlayer.Initialize(new CCPlayerInitializationSettings { LogFilePath = Path.GetTempPath(), LogFileName = "example010.log" });
            bool live, replay;
            using (var form = new Form { Text = "010 player: " + args[0] + " camera " + args[1], ClientSize = new Size(640, 480) })
            using (var player = new CCPlayer { Dock = DockStyle.Fill })
            {
                form.Controls.Add(player);
                form.Show();
                player.StatusChanged += (s, a) => Console.WriteLine($"status {player.Status}");
                player.ServerAddress = args[0];
                player.SourceName = args[1];
                // Login is set only when both user and password are given; with 3 arguments, the
                // third is read as the replay time, not as a user.
                if (args.Length >= 4)
                    player.SetLogin(args[2], args[3]);
                live = Show(form, player, CCPlayerCommand.Live, "live010.png");
                player.GotoTimeCode = replayAt; // before the recording: replay starts at its first frame
                player.ReplaySpeed = 100;
                // Live and replay both run; the exit code is 0 only if both reached Playing.
                replay = Show(form, player, CCPlayerCommand.Replay, "replay010.png");
                player.Command = CCPlayerCommand.Stop;
                player.PrepareDispose();
            }
            CCPlayer.Uninitialize();
            return live && replay ? 0 : 1;
        }

        /// <summary>Runs the command for 3 s, prints what the player shows and saves a screenshot.</summary>
        private static bool Show(Form form, CCPlayer player, CCPlayerCommand command, string screenshot)
        {
            player.Command = command;
            // Waits up to 15 s for Playing or AccessDenied, whichever comes first, then always 3 s
            // more before the error text and screenshot are taken.
            Wait(() => player.Status == CCPlayerStatus.Playing || player.Status == CCPlayerStatus.AccessDenied, 15000);
            Wait(() => false, 3000);
            Image image = null;
            string error = null;
            // The error text is read in every case but printed only when the player is not
            // Playing.
            player.GetErrorImageAndText(ref image, ref error);
            bool playing = player.Status == CCPlayerStatus.Playing;
            Console.WriteLine(playing
                ? $"{command}: {player.ImageWidth}x{player.ImageHeight}, at {CCTimeConverter.ConvertToLocalString(player.CurrentTimeCode)}" +
                  (command == CCPlayerCommand.Live ? $", stream {player.CurrentLiveStream} of {player.LiveStreams?.Length}" : "")
                : $"{command}: {player.Status}, {error}");
            Screenshot(form, screenshot);
            return playing;
        }

        /// <summary>Replays the source from its first frame and lets it run for 3 s.</summary>
        private static void Play(CCPlayer player, string server, string source)
        {
            // Run calls Play twice on one player, so each call stops whatever is running before
            // the server name and source change.
            player.Command = CCPlayerCommand.Stop;
            player.ServerAddress = server;
            player.SourceName = source;
            player.ReplaySpeed = 100;
            if (server == "(file)")
                player.GotoTimeCode = 0; // before the file's first frame: replay starts at it
            player.Command = CCPlayerCommand.Replay;
            Wait(() => player.Status == CCPlayerStatus.Playing, 5000);
            Wait(() => false, 3000);
        }

        /// <summary>The first frame's time: paused, a goto before the file's start shows it.</summary>
        private static long FirstFrame(CCPlayer player)
        {
            // Speed 0 keeps the player paused. The 500 ms pump gives the goto time before
            // CurrentTimeCode is read.
            player.ReplaySpeed = 0;
            player.GotoTimeCode = 0;
            Wait(() => false, 500);
            return player.CurrentTimeCode;
        }

        private static void Screenshot(Form form, string name)
        {
            using (var bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
            {
                using (var g = Graphics.FromImage(bitmap))
                    g.CopyFromScreen(form.PointToScreen(Point.Empty), Point.Empty, form.ClientSize);
                // The name is relative, so the file goes to the current directory; its full path
                // is printed.
                bitmap.Save(name, ImageFormat.Png);
            }
            Console.WriteLine("screenshot " + Path.GetFullPath(name));
        }

        private static void Wait(Func<bool> done, int ms)
        {
            // Checks done before each 20 ms sleep and returns once it is true or the time is up,
            // so () => false makes a plain pump of ms milliseconds. DoEvents keeps the form
            // painting because nothing else runs a message loop here.
            var end = DateTime.UtcNow.AddMilliseconds(ms);
            while (!done() && DateTime.UtcNow < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private sealed class Progress : ICCExportProgress
        {
            /// <summary>
            /// Message is volatile and written after Success in Finished, so once the waiting loop
            /// sees it non-null, the Success value written just before is visible too.
            /// </summary>
            public volatile string Message;
            public bool Success;

            public bool UpdateProgress(double pos, long timestamp)
            {
                // P0 prints pos as a whole percentage: 0.25 prints as 25 %.
                Console.WriteLine($"export {pos:P0}");
                return true;
            }

            public void Finished(bool bSuccess, string message)
            {
                Success = bSuccess;
                Message = message;
            }
        }
    }
}
