/*
 * Carries out one of three commands, picked by the first argument and the argument count. config
 * fills the crypt keys with fresh random bytes, loads a server configuration and prints its
 * cameras, then renames the first camera. It saves the result to the temp folder, reloads that
 * copy and prints a line-by-line comparison of the two XML forms. camera checks the login on an
 * Axis camera and prints its capabilities and PTZ state. login shows the login dialog, logs in at
 * the server and lists the user's camera rights by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;

namespace example
{
    /// <summary>003 config &lt;file&gt;: loads a server configuration, lists its cameras, renames the first, saves and shows the difference;
    /// 003 camera &lt;url&gt; &lt;user&gt; &lt;password&gt;: logs in to an Axis camera and prints its capabilities and PTZ position;
    /// 003 login &lt;host&gt;: opens the login dialog against a capture server, logs in there and lists the user's rights.</summary>
    internal static class Part003
    {
        public static int Run(string[] args)
        {
            // The commands are matched by exact argument count, so "camera url user", without a
            // password, falls through to the usage text.
            if (args.Length == 4 && args[0] == "camera")
                return Camera(args[1], args[2], args[3]);
            if (args.Length == 2 && args[0] == "login")
                return Login(args[1]);
            // config needs at least a file, takes an optional new name as args[2], and ignores any
            // further arguments.
            if (args.Length < 2 || args[0] != "config")
            {
                Console.Error.WriteLine("usage: example.exe 003 config <server configuration file> [new name of the first camera]");
                Console.Error.WriteLine("       example.exe 003 camera <url> <user> <password>");
                Console.Error.WriteLine("       example.exe 003 login <capture server host>");
                return 2;
            }
            // The product's keys are not in the repo: as host, hand in fresh random ones.
            Crypt.InitializeKeys(new Crypt.Keys
            {
                KeyAes256 = Random(32), KeyRijndael = Convert.ToBase64String(Random(16)), SaltRijndael = Random(16),
                KeyXor = Random(16), KeyXorCameraView = Random(16),
            });

            // A default configuration is created and then filled by LoadFromFile.
            var config = VideoServerConfiguration.CreateDefaultConfiguration(true);
            config.LoadFromFile(args[1], true);
            Console.WriteLine($"{args[1]}: {config.Cameras.Count} camera(s){(config.ReadOnly ? ", read-only (other version)" : "")}");
            foreach (var cam in config.Cameras)
                Console.WriteLine($"  {cam.Id,-3} {cam.Name,-12} {cam.CamTypeText,-24} enabled={cam.Enabled} source={cam.Source?.GetType().Name} {cam.Source?.Width}x{cam.Source?.Height}");
            // With no cameras there is nothing to rename, so the run ends successfully here.
            if (config.Cameras.Count == 0)
                return 0;

            // The XML is taken before the rename, so the new name shows up in the comparison
            // below.
            var before = config.SerializeToXml(true, true);
            var first = config.Cameras[0];
            // Without args[2], " (edited)" is appended to the current name, so "Gate" becomes
            // "Gate (edited)".
            first.Name = args.Length > 2 ? args[2] : first.Name + " (edited)";
            // The copy goes to the temp folder with a prefix, so the input file itself is never
            // overwritten.
            var saved = Path.Combine(Path.GetTempPath(), "example003-" + Path.GetFileName(args[1]));
            config.SaveToFile(saved);
            Console.WriteLine($"camera {first.Id} renamed to \"{first.Name}\", saved to {saved}");

            // The saved file is loaded again, so the comparison shows what the file really holds,
            // not what is in memory.
            var reloaded = VideoServerConfiguration.CreateDefaultConfiguration(true);
            reloaded.LoadFromFile(saved, true);
            // Lines are compared by position only: one line inserted early makes every later line
            // show as changed.
            var a = before.Split('\n');
            var b = reloaded.SerializeToXml(true, true).Split('\n');
            Console.WriteLine("difference (loaded file / saved file, passwords in clear):");
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                // TrimEnd removes the \r left by splitting CRLF text and any trailing blanks, and
                // a line past the end of the shorter text becomes null, so only the longer side is
                // printed.
                var x = i < a.Length ? a[i].TrimEnd() : null;
                var y = i < b.Length ? b[i].TrimEnd() : null;
                if (x == y) continue;
                if (x != null) Console.WriteLine("- " + x);
                if (y != null) Console.WriteLine("+ " + y);
            }
            Console.WriteLine($"first camera in the saved file: \"{reloaded.Cameras[0].Name}\"{(reloaded.ReadOnly ? " (read-only file written back unchanged)" : "")}");
            return 0;
        }

        /// <summary>003 camera &lt;url&gt; &lt;user&gt; &lt;password&gt;: logs in to an Axis camera, prints its capabilities and PTZ position.</summary>
        private static int Camera(string url, string user, string password)
        {
            var uri = new Uri(url.Contains("://") ? url : "http://" + url);
            var axis = new AxisSourceConfig { AddressScheme = uri.Scheme, Address = uri.Host, PortNr = uri.Port, UserName = user, Password = password, DisablePTZ = false };
            var login = axis.CheckLogin();
            // LoginFailed tells a refused login apart from an address where no camera answered.
            if (!login.Success)
            {
                Console.Error.WriteLine($"{axis.FullAddress}: " + (login.LoginFailed ? $"login refused for user \"{user}\" (wrong user name or password)" : "no camera answers there"));
                return 1;
            }
            // The default values are loaded only after the login succeeded, and the capabilities
            // are read after them.
            axis.LoadDefaultValues();
            var caps = axis.Capabilities;
            Console.WriteLine($"{axis.FullAddress}: logged in as {user}");
            Console.WriteLine($"  model        {caps.CameraModel}");
            Console.WriteLine($"  firmware     {caps.CameraFirmwareString} ({caps.Firmware})");
            Console.WriteLine($"  cameras      {caps.CamerasAvailable}");
            Console.WriteLine($"  formats      {caps.AvailableCodingFormats}");
            Console.WriteLine($"  resolutions  {string.Join(", ", axis.AvailableResolutions)}");
            Console.WriteLine($"  rotations    {caps.AvailableRotations}");
            Console.WriteLine($"  ABR / MBR    {(caps.SupportsABR ? "yes" : "no")} / {(caps.SupportsMBR ? "yes" : "no")}");
            Console.WriteLine($"  PTZ          {(axis.PtzSupported ? "yes" : "no")}");
            if (!axis.PtzSupported)
                return 0;
            var pos = axis.PtzStatus.position;
            Console.WriteLine($"  PTZ position pan {pos.x:0.###}, tilt {pos.y:0.###} (-1..1), zoom {pos.z:0.###} (0..1)");
            // A null preset list is replaced by an empty one so that the loop simply prints
            // nothing.
            var presets = axis.PtzGetPresets() ?? new PTZPreset[0];
            // With no home preset, home?.Number is null and no preset is marked as home.
            var home = axis.GetHomePreset();
            foreach (var preset in presets)
                Console.WriteLine($"  preset {preset.token,-4} \"{preset.Name}\" at pan {preset.position.x:0.###}, tilt {preset.position.y:0.###}, zoom {preset.position.z:0.###}{(preset.Number == home?.Number ? " (home)" : "")}");
            return 0;
        }

        /// <summary>003 login &lt;host&gt;: as CCPlayer.DoLogin, shows LoginForm; then logs in at the server and lists the user's rights from its users list.</summary>
        private static int Login(string host)
        {
            LoginData data;
            using (var form = new LoginForm(host))
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    Console.WriteLine("login cancelled");
                    return 1;
                }
                // LoginData is copied out before the form is disposed.
                data = form.LoginData;
            }
            // A local account leaves the dialog without a server call; the server checks the password here.
            var client = new CCUserManagementClient(host);
            // The finally block closes the client on every exit, including the early returns and
            // any exception.
            try
            {
                var result = client.LoginV4(data);
                if (!result.Successful)
                {
                    Console.Error.WriteLine($"{host}: login refused for \"{data}\": {result.Message}");
                    return 1;
                }
                Console.WriteLine($"{host}: logged in as {data}");
                if (!client.IsUserManagementOn())
                {
                    Console.WriteLine("  user management is off: every right is granted");
                    return 0;
                }
                // The server's user list arrives as XML and is parsed before the user is looked up
                // by name.
                var user = CCSecurityManager.LoadFromXml(client.GetListOfUsers()).GetLocalUser(data.UserName);
                if (user == null)
                {
                    Console.WriteLine("  not in the server's user list (it leaves out the administrator, who holds every right)");
                    return 0;
                }
                // Maps each constant value of RightId to its field name, and GroupBy keeps only
                // the first name where two constants share a value.
                var names = typeof(RightId).GetFields().Where(f => f.IsLiteral).GroupBy(f => (uint)f.GetValue(null)).ToDictionary(g => g.Key, g => g.First().Name);
                // Rights that apply to no camera are skipped, and the rest are printed in order of
                // their id.
                foreach (var right in user.UserRights.Where(r => r.CamRightAppliesTo != CCUserCamerasRights.CameraRightsApply.None).OrderBy(r => r.RightID))
                {
                    string where = right.CamRightAppliesTo == CCUserCamerasRights.CameraRightsApply.All ? "all cameras" : "camera(s) " + string.Join(", ", right.AllowedCamerasList);
                    // An id without a constant name is printed in hex, so 26 prints as 0x1A,
                    // padded to 22 characters.
                    Console.WriteLine($"  {(names.TryGetValue(right.RightID, out var name) ? name : "0x" + right.RightID.ToString("X")),-22} {where}");
                }
                return 0;
            }
            finally
            {
                client.SafeClose();
            }
        }

        /// <summary>
        /// Fills n bytes from a cryptographic random generator, so each config run uses new keys.
        /// </summary>
        private static byte[] Random(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }
    }
}
