/*
 * Tests the planar image type, its pool and its conversions to and from GDI+ bitmaps.
 * QualeliaVisionImage stores each channel as a full plane, one after another, and hands out
 * unmanaged plane pointers that are paired with FreeHandles. It is reference counted: releasing at
 * a count of one disposes it, unless it came from ImagePool, where it is reset and kept for reuse.
 * ImageHelper moves interleaved bitmaps into and out of the planar layout. ImagePool.Instance is a
 * static singleton, so the pool test gives back everything it takes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using qualelia.Capture.MachineVision;
using qualelia.Capture.MachineVision.PluginLib;
using Xunit;
using Formats = qualelia.Capture.MachineVision.PluginLib.QualeliaVisionImage.Formats;
using GdiFormat = System.Drawing.Imaging.PixelFormat;

namespace qualelia.Tests.MachineVision006
{
    public class MachineVisionTests
    {
        /// <summary>
        /// Builds a 4×2 RGB image whose 24 bytes are 0..23, so each value is its own offset:
        /// channel 0 holds 0–7, channel 1 holds 8–15 and channel 2 holds 16–23.
        /// </summary>
        private static QualeliaVisionImage Rgb4x2() =>
            new QualeliaVisionImage(4, 2, Formats.Rgb24Bpp, Enumerable.Range(0, 24).Select(i => (byte)i).ToArray());

        [Fact]
        public void PlanarImage_StoresChannelsAsPlanes_AndCountsReferences()
        {
            // 640 × 480 × 3 channels = 921600 bytes, with no padding per row or per plane.
            Assert.Equal(921600, new QualeliaVisionImage(640, 480, Formats.Rgb24Bpp).GetImageData().Length);

            var image = new QualeliaVisionImage(10, 4, Formats.Rgb24Bpp);
            // SetPixel takes x, y, channel and value. Channel 2 lies after two planes of 10 × 4 =
            // 40 bytes, row 1 adds 10 and column 2 adds 2, giving offset 92.
            image.SetPixel(2, 1, 2, 7);
            Assert.Equal(7, image.GetImageData()[2 * 40 + 1 * 10 + 2]);
            Assert.Equal(7, image.GetPixel(2, 1, 2));
            Assert.Equal(PixelFormat.Planar | PixelFormat.RGB24, image.PixelFormat);

            // The pointers stay readable until FreeHandles, which the ReadByte check below relies
            // on.
            var ptrs = image.GetImagePointers(out var type, out var w, out var h);
            Assert.Equal(("byte", 10, 4), (type, w, h));
            // Plane starts are 40 bytes apart (one width × height plane each) inside a single
            // block.
            Assert.Equal(new long[] { 0, 40, 80 }, ptrs.Select(p => (long)p - (long)ptrs[0]));
            // Offset 12 in the third plane is row 1, column 2 (1 × 10 + 2), where the 7 was
            // written.
            Assert.Equal(7, Marshal.ReadByte(ptrs[2], 12));
            image.FreeHandles();

            // Clone gives a separate array with the same content.
            var clone = (QualeliaVisionImage)image.Clone();
            Assert.NotSame(image.GetImageData(), clone.GetImageData());
            Assert.Equal(image.GetImageData(), clone.GetImageData());
            var target = new QualeliaVisionImage(10, 4, Formats.Rgb24Bpp);
            // CopyTo fills an existing image of the same size and format.
            image.CopyTo(target);
            Assert.Equal(7, target.GetPixel(2, 1, 2));

            // A new image starts at a count of one, so AddRef returns 2. The first Release brings
            // it back to 1, and the second disposes it, after which GetImageData gives null.
            Assert.Equal(2, image.AddRef());
            image.Release();
            Assert.False(image.IsDisposed);
            image.Release();
            Assert.True(image.IsDisposed);
            Assert.Null(image.GetImageData());
        }

        [Fact]
        public void GrayImages_GiveThreeEqualPointers_AndCompose3StacksThem()
        {
            // Three 2×2 gray images filled with 1, 2 and 3 respectively.
            var planes = Enumerable.Range(1, 3).Select(v =>
                new QualeliaVisionImage(2, 2, Formats.Grayscale8Bpp, Enumerable.Repeat((byte)v, 4).ToArray())).ToArray();
            // A single-channel image still returns three pointers, and all of them point at its
            // one plane.
            var ptrs = planes[0].GetImagePointers(out _, out _, out _);
            Assert.True(ptrs.All(p => p == ptrs[0]));
            planes[0].FreeHandles();

            // Compose3 stacks the receiver and the two arguments as the first, second and third
            // planes in that order, giving four 1s, then 2s, then 3s. A plane of a different width
            // (3 instead of 2) is refused with ArgumentException.
            var rgb = (QualeliaVisionImage)planes[0].Compose3(planes[1], planes[2]);
            Assert.Equal(Formats.Rgb24Bpp, rgb.ImageFormat);
            Assert.Equal(new byte[] { 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3 }, rgb.GetImageData());
            Assert.Throws<ArgumentException>(() => planes[0].Compose3(planes[1], new QualeliaVisionImage(3, 2, Formats.Grayscale8Bpp)));
        }

        [Fact]
        public void ImageFromPointer_CopiesTheBytes()
        {
            // The array is pinned so its address can be handed in. Changing source[0] afterwards
            // leaves the image as it was, which shows the constructor copied the four bytes.
            var source = new byte[] { 5, 6, 7, 8 };
            var handle = GCHandle.Alloc(source, GCHandleType.Pinned);
            try
            {
                var image = new QualeliaVisionImage(2, 2, Formats.Grayscale8Bpp, handle.AddrOfPinnedObject());
                source[0] = 0;
                Assert.Equal(new byte[] { 5, 6, 7, 8 }, image.GetImageData());
            }
            finally { handle.Free(); }
        }

        /// <summary>
        /// The count comes from the channel flag (RGB24 and BGR give 3, Gray8 gives 1, BGRA32 gives
        /// 4), and adding Planar does not change it. Planar alone carries no count and throws
        /// ArgumentException.
        /// </summary>
        [Theory]
        [InlineData(PixelFormat.Planar | PixelFormat.RGB24, 3)]
        [InlineData(PixelFormat.Planar | PixelFormat.Gray8, 1)]
        [InlineData(PixelFormat.BGR, 3)]
        [InlineData(PixelFormat.BGRA32, 4)]
        [InlineData(PixelFormat.Planar, -1)]
        public void ToNumChannels_ReadsTheChannelFlag(PixelFormat format, int channels)
        {
            // A negative expected count marks the case that must throw.
            if (channels < 0)
                Assert.Throws<ArgumentException>(() => format.ToNumChannels());
            else
                Assert.Equal(channels, format.ToNumChannels());
        }

        /// <summary>
        /// Halving the 0..23 image to 2×1: nearest neighbour keeps columns 0 and 2 of row 0 in each
        /// plane (0, 2 / 8, 10 / 16, 18), while bilinear and bicubic give 0, 1 / 8, 9 / 16, 17.
        /// </summary>
        [Theory]
        [InlineData(InterpolationMode.NearestNeighbor, new byte[] { 0, 2, 8, 10, 16, 18 })]
        [InlineData(InterpolationMode.Bilinear, new byte[] { 0, 1, 8, 9, 16, 17 })]
        [InlineData(InterpolationMode.Bicubic, new byte[] { 0, 1, 8, 9, 16, 17 })]
        [InlineData(InterpolationMode.Weighted, new byte[] { 0, 0, 0, 0, 0, 0 })]
        public void Resize_Rgb4x2To2x1(InterpolationMode mode, byte[] expected)
        {
            var image = Rgb4x2();
            // A fixed timestamp checks that Resize copies TimeStamp to the result.
            image.TimeStamp = new DateTime(2020, 1, 2);
            var resized = (QualeliaVisionImage)image.Resize(2, 1, mode);
            Assert.Equal(expected, resized.GetImageData());
            Assert.Equal(image.TimeStamp, resized.TimeStamp);
        }

        [Theory]
        [InlineData(InterpolationMode.Nearest, new byte[] { 0, 2 })]
        [InlineData(InterpolationMode.Bilinear, new byte[] { 0, 1 })]
        public void Resize_Gray4x2To2x1(InterpolationMode mode, byte[] expected)
        {
            // A single 8-byte plane, 0..7. Nearest keeps columns 0 and 2 of row 0, and bilinear
            // gives 0 and 1.
            var image = new QualeliaVisionImage(4, 2, Formats.Grayscale8Bpp, Enumerable.Range(0, 8).Select(i => (byte)i).ToArray());
            Assert.Equal(expected, ((QualeliaVisionImage)image.Resize(2, 1, mode)).GetImageData());
        }

        [Fact]
        public void Resize_ToSameSize_ReturnsTheSameObject()
        {
            var image = Rgb4x2();
            // Resizing to the current size returns the receiver itself, so the result shares its
            // reference count.
            Assert.Same(image, image.Resize(4, 2, InterpolationMode.Bilinear));
        }

        [Fact]
        public void Pool_ReusesReleasedImages_AndRefusesForeignOnes()
        {
            // The shared singleton is used, so the test releases everything it takes by the end.
            var pool = ImagePool.Instance;
            // A pooled image reports IsInitialized while taken. Releasing it at a count of one
            // returns it to the pool: the flag clears, but the count stays 1 and the object is not
            // disposed.
            var image = pool.Take(7, 3, Formats.Rgb24Bpp);
            Assert.True(image.IsInitialized());
            image.Release();
            Assert.False(image.IsInitialized());
            Assert.Equal(1, image.RefCount);
            Assert.False(image.IsDisposed);
            // Taking the same width, height and format again hands back the very same object.
            Assert.Same(image, pool.Take(7, 3, Formats.Rgb24Bpp));

            // The pool knows the resized result and reports it as taken until it is released.
            var resized = (QualeliaVisionImage)image.Resize(3, 1, InterpolationMode.Nearest);
            Assert.True(pool.CheckIsImageTaken(resized));
            resized.Release();
            Assert.False(pool.CheckIsImageTaken(resized));

            // Both calls throw InvalidOperationException for images the pool never handed out,
            // whether or not the pool holds others of that size (7×3 here, 9×9 below).
            var foreign = new QualeliaVisionImage(7, 3, Formats.Rgb24Bpp);
            Assert.Throws<InvalidOperationException>(() => pool.ReturnImage(foreign));
            Assert.Throws<InvalidOperationException>(() => pool.CheckIsImageTaken(new QualeliaVisionImage(9, 9, Formats.Rgb24Bpp)));
            // Returns the retaken image to the singleton.
            image.Release();
        }

        [Fact]
        public void PoolDispose_FreesTakenImages()
        {
            // A private pool, so disposing it leaves the singleton alone.
            var pool = new ImagePool();
            var image = pool.Take(2, 2, Formats.Grayscale8Bpp);
            // Disposing the pool disposes images still out on loan, and their data becomes null.
            pool.Dispose();
            Assert.True(image.IsDisposed);
            Assert.Null(image.GetImageData());
        }

        [Fact]
        public void Bitmap24_RoundTrip_PutsRgbIntoPlanes()
        {
            using (var bmp = new Bitmap(4, 2, GdiFormat.Format24bppRgb))
            {
                // Pixel (x, y) gets red x+4y, green x+4y+8 and blue x+4y+16, so the planar buffer
                // after conversion reads 0..23 in order.
                for (int y = 0; y < 2; y++)
                    for (int x = 0; x < 4; x++)
                        bmp.SetPixel(x, y, Color.FromArgb(x + 4 * y, x + 4 * y + 8, x + 4 * y + 16));
                var image = ImageHelper.ConvertToQualeliaBitmap(bmp);
                Assert.Equal(Formats.Rgb24Bpp, image.ImageFormat);
                Assert.Equal(Enumerable.Range(0, 24).Select(i => (byte)i), image.GetImageData());
                // Pixel (1, 0) reads 1, 9 and 17 in channels 0, 1 and 2, so red is the first plane
                // and the channel is GetPixel's last argument.
                Assert.Equal((1, 9, 17), (image.GetPixel(1, 0, 0), image.GetPixel(1, 0, 1), image.GetPixel(1, 0, 2)));

                // Converting back yields 24-bit RGB that matches the original at every pixel.
                using (var back = ImageHelper.ConvertToSystemBitmap(image))
                {
                    Assert.Equal(GdiFormat.Format24bppRgb, back.PixelFormat);
                    for (int y = 0; y < 2; y++)
                        for (int x = 0; x < 4; x++)
                            Assert.Equal(bmp.GetPixel(x, y).ToArgb(), back.GetPixel(x, y).ToArgb());
                }
                // Gives up the reference the conversion handed out.
                image.Release();
            }
        }

        [Fact]
        public void Bitmap8Indexed_RoundTrip_KeepsBytesAndGetsGrayPalette()
        {
            var bytes = new byte[] { 0, 10, 20, 30, 40, 50, 60, 255 };
            using (var bmp = new Bitmap(4, 2, GdiFormat.Format8bppIndexed))
            {
                // Rows are written separately because Stride can exceed the 4-byte width, so row 1
                // starts at Scan0 + Stride.
                var data = bmp.LockBits(new Rectangle(0, 0, 4, 2), System.Drawing.Imaging.ImageLockMode.WriteOnly, bmp.PixelFormat);
                Marshal.Copy(bytes, 0, data.Scan0, 4);
                Marshal.Copy(bytes, 4, data.Scan0 + data.Stride, 4);
                bmp.UnlockBits(data);

                var image = ImageHelper.ConvertToQualeliaBitmap(bmp);
                // An 8-bit indexed bitmap is read as one gray plane with its index bytes
                // unchanged.
                Assert.Equal(PixelFormat.Planar | PixelFormat.Grayscale8, image.PixelFormat);
                Assert.Equal(bytes, image.GetImageData());
                using (var back = ImageHelper.ConvertToSystemBitmap(image))
                {
                    Assert.Equal(GdiFormat.Format8bppIndexed, back.PixelFormat);
                    // The bitmap made on the way back gets a gray palette, where entry 30 is
                    // opaque gray 30.
                    Assert.Equal(Color.FromArgb(255, 30, 30, 30), back.Palette.Entries[30]);
                    var read = back.LockBits(new Rectangle(0, 0, 4, 2), System.Drawing.Imaging.ImageLockMode.ReadOnly, back.PixelFormat);
                    var row = new byte[4];
                    // Only row 1 is read back, again from Scan0 + Stride, and it must equal the
                    // last four bytes.
                    Marshal.Copy(read.Scan0 + read.Stride, row, 0, 4);
                    back.UnlockBits(read);
                    Assert.Equal(bytes.Skip(4), row);
                }
                image.Release();
            }
        }

        [Fact]
        public void Bitmap32Argb_IsRefused()
        {
            // Conversion refuses a 32-bit ARGB bitmap with ArgumentException.
            using (var bmp = new Bitmap(2, 2, GdiFormat.Format32bppArgb))
                Assert.Throws<ArgumentException>(() => ImageHelper.ConvertToQualeliaBitmap(bmp));
        }
    }
}
