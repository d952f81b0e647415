/*
 * Stand-in for the HALCON .NET engine (MVTec halcondotnet): iconic objects and byte images as
 * 007 calls them. Plain managed code written from those calls, no HALCON operators: an image is
 * one to three byte planes in unmanaged memory (valid until Dispose) plus its creation time.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;

namespace HalconDotNet
{
    public class HObject : IDisposable
    {
        public virtual bool IsInitialized() => false;

        /// <summary>A copy that the stand-in engine keeps or hands out.</summary>
        internal virtual HObject Copy() => new HObject();

        public virtual void Dispose() { }
    }

    public class HImage : HObject
    {
        private IntPtr[] planes = new IntPtr[0];
        private int width, height;
        internal DateTime Time { get; private set; }

        internal HImage() { }

        public HImage(string type, int width, int height)
        {
            // Any type but byte is refused here, while HALCON also creates images of other pixel
            // types such as uint2 or real.
            if (type != "byte")
                throw new ArgumentException("Only byte images are supported: " + type);
            Init(width, height, 1, DateTime.Now);
            for (int i = 0; i < width * height; i++)
                Marshal.WriteByte(planes[0], i, 0);
        }

        public HImage(string type, int width, int height, IntPtr pixels) : this(type, width, height)
        {
            var bytes = new byte[width * height];
            Marshal.Copy(pixels, bytes, 0, bytes.Length);
            Marshal.Copy(bytes, 0, planes[0], bytes.Length);
        }

        public HImage(string fileName)
        {
            // The file is decoded by System.Drawing rather than by HALCON's read_image, so only
            // formats that GDI+ reads will load, and any image that is not 8-bit indexed becomes
            // three byte planes.
            using (var bmp = new Bitmap(fileName))
            {
                bool gray = bmp.PixelFormat == PixelFormat.Format8bppIndexed;
                Init(bmp.Width, bmp.Height, gray ? 1 : 3, DateTime.Now);
                var data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly,
                    gray ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb);
                try
                {
                    var row = new byte[data.Stride];
                    var plane = new byte[planes.Length, width];
                    for (int y = 0; y < height; y++)
                    {
                        Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                        for (int x = 0; x < width; x++)
                        {
                            if (gray)
                                Marshal.WriteByte(planes[0], y * width + x, row[x]);
                            else
                                for (int c = 0; c < 3; c++) // Bitmap rows are B,G,R; planes are R,G,B
                                    Marshal.WriteByte(planes[c], y * width + x, row[x * 3 + 2 - c]);
                        }
                    }
                }
                finally { bmp.UnlockBits(data); }
            }
        }

        private void Init(int w, int h, int channels, DateTime time)
        {
            width = w;
            height = h;
            Time = time;
            planes = Enumerable.Range(0, channels).Select(_ => Marshal.AllocHGlobal(Math.Max(1, w * h))).ToArray();
        }

        private static HImage FromPlanes(int w, int h, DateTime time, params Func<int, byte>[] pixel)
        {
            var image = new HImage();
            image.Init(w, h, pixel.Length, time);
            for (int c = 0; c < pixel.Length; c++)
                for (int i = 0; i < w * h; i++)
                    Marshal.WriteByte(image.planes[c], i, pixel[c](i));
            return image;
        }

        private byte At(int c, int x, int y) => Marshal.ReadByte(planes[c], y * width + x);

        public override bool IsInitialized() => planes.Length > 0;

        internal override HObject Copy() => Clone();

        public void GetImageSize(out int width, out int height)
        {
            width = this.width;
            height = this.height;
        }

        public HTuple CountChannels() => new HTuple(planes.Length);

        public HImage Clone()
        {
            if (!IsInitialized())
                return new HImage();
            return FromPlanes(width, height, Time, planes.Select(p => (Func<int, byte>)(i => Marshal.ReadByte(p, i))).ToArray());
        }

        public IntPtr GetImagePointer1(out string type, out int width, out int height)
        {
            type = "byte";
            width = this.width;
            height = this.height;
            return planes[0];
        }

        public void GetImagePointer3(out IntPtr red, out IntPtr green, out IntPtr blue, out string type, out int width, out int height)
        {
            if (planes.Length != 3)
                throw new HDevEngineException(1302, "Wrong number of channels");
            red = planes[0];
            green = planes[1];
            blue = planes[2];
            type = "byte";
            width = this.width;
            height = this.height;
        }

        /// <summary>
        /// Only the first plane of each image is read, and the three image sizes are not compared,
        /// whereas HALCON's compose3 fails on images of different sizes.
        /// </summary>
        public HImage Compose3(HImage image2, HImage image3)
        {
            var sources = new[] { this, image2, image3 };
            return FromPlanes(width, height, Time, sources.Select(s => (Func<int, byte>)(i => Marshal.ReadByte(s.planes[0], i))).ToArray());
        }

        public HImage ZoomImageSize(int width, int height, string interpolation)
        {
            double sx = (double)this.width / width, sy = (double)this.height / height;
            Func<int, Func<int, byte>> sample;
            // Here 'constant' is sampled as nearest neighbour and 'weighted' as bilinear, and
            // 'bicubic' is refused, while in HALCON these are distinct interpolation modes and
            // 'bicubic' is accepted.
            switch (interpolation)
            {
                case "nearest_neighbor":
                case "constant":
                    sample = c => i => At(c, Math.Min(this.width - 1, (int)(i % width * sx)), Math.Min(this.height - 1, (int)(i / width * sy)));
                    break;
                case "bilinear":
                case "weighted":
                    sample = c => i =>
                    {
                        double fx = Math.Max(0, (i % width + 0.5) * sx - 0.5), fy = Math.Max(0, (i / width + 0.5) * sy - 0.5);
                        int x0 = Math.Min(this.width - 1, (int)fx), y0 = Math.Min(this.height - 1, (int)fy);
                        int x1 = Math.Min(this.width - 1, x0 + 1), y1 = Math.Min(this.height - 1, y0 + 1);
                        double ax = fx - x0, ay = fy - y0;
                        double top = At(c, x0, y0) * (1 - ax) + At(c, x1, y0) * ax;
                        double bottom = At(c, x0, y1) * (1 - ax) + At(c, x1, y1) * ax;
                        return (byte)Math.Round(top * (1 - ay) + bottom * ay);
                    };
                    break;
                default:
                    throw new ArgumentException("Wrong interpolation: " + interpolation);
            }
            return FromPlanes(width, height, Time, Enumerable.Range(0, planes.Length).Select(sample).ToArray());
        }

        public override void Dispose()
        {
            foreach (var p in planes)
                Marshal.FreeHGlobal(p);
            planes = new IntPtr[0];
        }
    }

    public static class HOperatorSet
    {
        public static void GetImageTime(HObject image, out HTuple mSecond, out HTuple second, out HTuple minute, out HTuple hour,
            out HTuple day, out HTuple yDay, out HTuple month, out HTuple year)
        {
            var t = ((HImage)image).Time;
            mSecond = t.Millisecond; second = t.Second; minute = t.Minute; hour = t.Hour;
            day = t.Day; yDay = t.DayOfYear; month = t.Month; year = t.Year;
        }
    }
}
