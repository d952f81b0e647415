/*
 * Encodes every image in a folder with an EncoderType.Nvidia encoder and writes out the frames it
 * collects. The first image fixes an even frame size. Each image is scaled to that size, copied
 * into one reused byte buffer, reordered from BGRA to RGBA and passed to EncodeFrame through a
 * pinned pointer. Before encoding, the run prints the version, the error for the Invalid type, and
 * Validate for an odd and then an even width; a failed Initialize ends the run. After
 * FlushBuffers, each collected frame is saved to its own file and the encoder is deleted through
 * the manager.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using qualelia.Capture;
using qualelia.Capture.Encoders;

namespace example
{
    /// <summary>008: &lt;images folder&gt; &lt;out folder&gt; — validates an NVIDIA configuration, encodes the
    /// images (RGBA, at the first image's size) on the device stand-in and writes the frames its output receives.</summary>
    internal static class Part008
    {
        /// <summary>The encoder's owner: prints the warnings, errors and losses it is told of.</summary>
        private class PrintingDevice : IEncOutputDevice
        {
            public void OnEncoderWarning(string message) => Console.WriteLine("device warning: " + message);
            public void OnEncoderError(string message) => Console.WriteLine("device error: " + message);
            public void OnEncoderLost() => Console.WriteLine("device: encoder lost");
        }

        /// <summary>
        /// Only Report prints; entering and leaving a context do nothing, so validation output is a
        /// flat list of messages.
        /// </summary>
        private class PrintingCallback : IWCFValidationCallback
        {
            public void Report(WCFValidationMessageType level, string message) => Console.WriteLine($"validation {level}: {message}");
            public void EnterContext(bool bShowAlways, string msg, int imageIndex) { }
            public void LeaveContext() { }
        }

        public static unsafe int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: example.exe 008 <images folder> <out folder>");
                return 2;
            }
            // Keeps files whose extension, taken in lower case, is one of five image types, and
            // sorts them by full path so frame order follows the names.
            var files = Directory.GetFiles(args[0]).Where(f => new[] { ".png", ".jpg", ".jpeg", ".bmp", ".gif" }
                .Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f).ToArray();
            if (files.Length == 0)
            {
                Console.Error.WriteLine("no images in " + args[0]);
                return 1;
            }
            Directory.CreateDirectory(args[1]);
            var manager = CEncoderManager.Instance;
            // The value packs two numbers: the bits above the lowest four are the major part and
            // the lowest four the minor, so 0x75 (117) prints as 7.5.
            Console.WriteLine("NVENC version " + (manager.GetNvVersion() >> 4) + "." + (manager.GetNvVersion() & 15));
            string error = null;
            // The encoder returned for the Invalid type is not kept; only the text it leaves in
            // error is printed.
            manager.CreateEncoder(EncoderType.Invalid, new PrintingDevice(), ref error);
            Console.WriteLine("create Invalid: " + error);
            var encoder = manager.CreateEncoder(EncoderType.Nvidia, new PrintingDevice(), ref error);

            int width, height;
            using (var first = Image.FromFile(files[0]))
            {
                // Clearing the lowest bit rounds down to an even size, and Math.Max keeps at least
                // 2: a width of 641 becomes 640, and a width of 1 becomes 0 and then 2.
                width = Math.Max(2, first.Width & ~1);
                height = Math.Max(2, first.Height & ~1);
            }
            // Width starts one above the even width, so the first Validate sees an odd width (641
            // for a 640 image) and the second sees the even one.
            var config = new EncoderConfig { EncType = EncoderType.Nvidia, InputFourCC = (int)FourCC.RGBA, Width = width + 1, Height = height,
                Bitrate = 4000000, BitrateControl = BitrateControlType.VBR };
            var callback = new PrintingCallback();
            Console.WriteLine($"validate {config.Width}x{config.Height}: {encoder.Validate(config, callback, ref error)}");
            config.Width = width;
            Console.WriteLine($"validate {config.Width}x{config.Height}: {encoder.Validate(config, callback, ref error)}");
            if (!encoder.Initialize(config, callback))
                return 1;
            Console.WriteLine($"initialized {encoder.EncType}, hardware {encoder.IsHWEncoder}, status {encoder.StatusCode}");

            // One buffer serves every frame, at 4 bytes per pixel with no row padding, because a
            // 32-bpp row is always width × 4 bytes.
            var rgba = new byte[width * height * 4];
            for (int n = 0; n < files.Length; n++)
            {
                using (var source = Image.FromFile(files[n]))
                using (var frame = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                {
                    // Giving a width and height scales any source size to the first image's frame
                    // size.
                    using (var g = Graphics.FromImage(frame))
                        g.DrawImage(source, 0, 0, width, height);
                    var data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    // One copy of the whole buffer works because the 32-bpp stride equals width ×
                    // 4, so the rows are contiguous; the copy happens before UnlockBits releases
                    // the bits.
                    Marshal.Copy(data.Scan0, rgba, 0, rgba.Length);
                    frame.UnlockBits(data);
                }
                // GDI+ keeps Format32bppArgb pixels in memory as B, G, R, A bytes; swapping bytes
                // 0 and 2 of each pixel gives the R, G, B, A order the config's RGBA FourCC names.
                for (int i = 0; i < rgba.Length; i += 4)
                {
                    var b = rgba[i];
                    rgba[i] = rgba[i + 2];
                    rgba[i + 2] = b;
                }
                // fixed pins rgba only for this statement, so the pointer is valid only during
                // EncodeFrame. Timestamps run 0, 40, 80, …, and the last argument is true for the
                // first frame only.
                fixed (byte* p = rgba)
                    Console.WriteLine($"encode {Path.GetFileName(files[n])}: {encoder.EncodeFrame(p, (ulong)n * 40, null, n == 0)}");
            }
            Console.WriteLine("flush: " + encoder.FlushBuffers(ref error));
            // The cast throws InvalidCastException unless CreateEncoder returned a CNvidiaEncoder.
            var frames = ((CNvidiaEncoder)encoder).Frames;
            for (int n = 0; n < frames.Count; n++)
            {
                // Names are zero-padded to three digits (frame_000.jpg, frame_001.jpg), so they
                // sort in frame order.
                var name = Path.Combine(args[1], $"frame_{n:D3}.jpg");
                File.WriteAllBytes(name, frames[n]);
                Console.WriteLine($"{name} {frames[n].Length} bytes");
            }
            manager.DeleteEncoder(encoder);
            // These print the text each encoder class gives for a fixed status code; they do not
            // depend on the encoding above.
            Console.WriteLine("status -13 (Intel): " + CIntelEncoder.MFXStatusToString(-13));
            Console.WriteLine("status 5 (NVIDIA): " + CNvidiaEncoder.NvStatusToString(5));
            return 0;
        }
    }
}
