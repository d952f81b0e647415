using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using qualelia.CaptureCAM;
using qualelia.CaptureCAM.Utility;

namespace example
{
    /// <summary>003 config &lt;file&gt;: loads a server configuration, lists its cameras, renames the first, saves and shows the difference.</summary>
    internal static class Part003
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2 || args[0] != "config")
            {
                Console.Error.WriteLine("usage: example.exe 003 config <server configuration file> [new name of the first camera]");
                return 2;
            }
            // The product's keys are not in the repo: as host, hand in fresh random ones.
            Crypt.InitializeKeys(new Crypt.Keys
            {
                KeyAes256 = Random(32), KeyRijndael = Convert.ToBase64String(Random(16)), SaltRijndael = Random(16),
                KeyXor = Random(16), KeyXorCameraView = Random(16),
            });

            var config = VideoServerConfiguration.CreateDefaultConfiguration(true);
            config.LoadFromFile(args[1], true);
            Console.WriteLine($"{args[1]}: {config.Cameras.Count} camera(s){(config.ReadOnly ? ", read-only (other version)" : "")}");
            foreach (var cam in config.Cameras)
                Console.WriteLine($"  {cam.Id,-3} {cam.Name,-12} {cam.CamTypeText,-24} enabled={cam.Enabled} source={cam.Source?.GetType().Name} {cam.Source?.Width}x{cam.Source?.Height}");
            if (config.Cameras.Count == 0)
                return 0;

            var before = config.SerializeToXml(true, true);
            var first = config.Cameras[0];
            first.Name = args.Length > 2 ? args[2] : first.Name + " (edited)";
            var saved = Path.Combine(Path.GetTempPath(), "example003-" + Path.GetFileName(args[1]));
            config.SaveToFile(saved);
            Console.WriteLine($"camera {first.Id} renamed to \"{first.Name}\", saved to {saved}");

            var reloaded = VideoServerConfiguration.CreateDefaultConfiguration(true);
            reloaded.LoadFromFile(saved, true);
            var a = before.Split('\n');
            var b = reloaded.SerializeToXml(true, true).Split('\n');
            Console.WriteLine("difference (loaded file / saved file, passwords in clear):");
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                var x = i < a.Length ? a[i].TrimEnd() : null;
                var y = i < b.Length ? b[i].TrimEnd() : null;
                if (x == y) continue;
                if (x != null) Console.WriteLine("- " + x);
                if (y != null) Console.WriteLine("+ " + y);
            }
            Console.WriteLine($"first camera in the saved file: \"{reloaded.Cameras[0].Name}\"{(reloaded.ReadOnly ? " (read-only file written back unchanged)" : "")}");
            return 0;
        }

        private static byte[] Random(int n)
        {
            var bytes = new byte[n];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }
    }
}
