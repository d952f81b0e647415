/*
 * An in-memory image stored planar in one byte array: for RGB the red, green and blue planes of
 * width times height bytes follow each other, for grayscale there is a single plane. It offers
 * pixel access, pinning for native code, composing three images into one, nearest-neighbour and
 * bilinear resizing, cloning and copying. Lifetime combines IDisposable with a manual reference
 * count: AddRef and Release adjust refCount and the last Release disposes, which drops the pixel
 * array and unpins it. ImagePool's wrapper overrides Dispose(bool), Clone and Resize to recycle
 * buffers instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using qualelia.Capture.MachineVision.PluginLib;

namespace qualelia.Capture.MachineVision.PluginLib
{
    public class QualeliaVisionImage : IMVImage
    {
        public DateTime TimeStamp { get; set; }
        public enum Formats { Grayscale8Bpp, Rgb24Bpp }

        /// <summary>
        /// Read directly by derived classes; Dispose(true) sets it to null.
        /// </summary>
        protected byte[] pixelData;
        /// <summary>
        /// Pins pixelData while native code uses the pointers from GetImagePointers; unallocated
        /// until the first call.
        /// </summary>
        private GCHandle gcHandlePixelData;
        public Formats ImageFormat { get; }
        public PixelFormat PixelFormat { get; protected set; }
        public int Width { get; }
        public int Height { get; }
        public int NumChannels { get; }

        /// <summary>
        /// The given array is used as-is, without copying or a length check, and is expected to
        /// hold width times height times NumChannels bytes; an unknown format leaves PixelFormat
        /// unset and then throws from GetNumOfChannels.
        /// </summary>
        public QualeliaVisionImage(int width, int height, Formats format, byte[] pixelData)
        {
            Width = width;
            Height = height;
            ImageFormat = format;
            switch (ImageFormat)
            {
                case Formats.Grayscale8Bpp:
                    PixelFormat = PixelFormat.Planar | PixelFormat.Grayscale8;
                    break;
                case Formats.Rgb24Bpp:
                    PixelFormat = PixelFormat.Planar | PixelFormat.RGB24;
                    break;
            }

            NumChannels = GetNumOfChannels(format);
            this.pixelData = pixelData;

        }


        /// <summary>
        /// Allocates a zero-filled buffer; 640x480 RGB gives 921,600 bytes.
        /// </summary>
        public QualeliaVisionImage(int width, int height, Formats format)
            :this(width, height, format, null)
        {
            pixelData = new byte[width * height * NumChannels];

        }

        public QualeliaVisionImage(int width, int height, Formats format, IntPtr intPtr)
            :this(width, height, format)
        {
            // Copies width times height times NumChannels bytes from native memory, so the source
            // has to be laid out planar as well.
            Marshal.Copy(intPtr, pixelData, 0, width * height * NumChannels);
        }

        public object GetObject()
        {
            return this;
        }

        public virtual bool IsInitialized()
        {
            return true;
        }

        public virtual byte[] GetImageData()
        {
            return pixelData;
        }

        public virtual byte GetPixel(int x, int y, int channel)
        {
            // Planar addressing adds a plane offset of channel times Width times Height to the row
            // offset; in a 4x3 image pixel (1, 2) of channel 1 is at 8 + 1 + 12 = 21.
            return pixelData[Width * y + x + channel * Width * Height];
        }

        public virtual void SetPixel(int x, int y, int channel, byte value)
        {
            pixelData[Width * y + x + channel * Width * Height] = value;
        }

        public virtual IntPtr[] GetImagePointers(out string type, out int width, out int height)
        {
            type = "byte";
            width = Width;
            height = Height;

            // The array is pinned once and stays pinned until FreeHandles or disposal, so repeated
            // calls return the same addresses and the garbage collector cannot move the buffer
            // while native code reads it.
            gcHandlePixelData = gcHandlePixelData.IsAllocated ? gcHandlePixelData : GCHandle.Alloc(pixelData, GCHandleType.Pinned);

            // Three pointers are returned in every case; for grayscale all of them point at the
            // single plane, for RGB entries 1 and 2 move ahead one and two planes, 307,200 and
            // 614,400 bytes for 640x480.
            IntPtr[] imageData = new IntPtr[3];
            imageData[0] = gcHandlePixelData.AddrOfPinnedObject();
            imageData[1] = imageData[0];
            imageData[2] = imageData[0];

            for (int i = 1; i < NumChannels; i++)
            {
                imageData[i] = (IntPtr)imageData[0] + i * width * height;
            }

            return imageData;
        }

        public void FreeHandles()
        {
            if (gcHandlePixelData.IsAllocated)
            {
                gcHandlePixelData.Free();
            }
        }

        public virtual IMVImage Compose3(IMVImage image2, IMVImage image3)
        {
            // Both arguments must be QualeliaVisionImage, otherwise the cast throws
            // InvalidCastException.
            QualeliaVisionImage ibaimage2 = (QualeliaVisionImage)image2;
            QualeliaVisionImage ibaimage3 = (QualeliaVisionImage)image3;

            if (Width != ibaimage2.Width || Height != ibaimage2.Height ||
                Width != ibaimage3.Width || Height != ibaimage3.Height)
                throw new ArgumentException("Compose3 can not be performed on images with different sizes.");

            int numPixels = Width * Height;

            byte[] newImageData = new byte[numPixels * 3];

            // Create new byte array to store three images.
            Buffer.BlockCopy(pixelData, 0, newImageData, 0, numPixels);
            // Only the first numPixels bytes of each source are read, so an RGB input contributes
            // just its red plane; the receiver becomes red, image2 green and image3 blue.
            Buffer.BlockCopy(ibaimage2.GetImageData(), 0, newImageData, numPixels, numPixels);
            Buffer.BlockCopy(ibaimage3.GetImageData(), 0, newImageData, numPixels * 2, numPixels);

            // The result is a new unpooled image with a default timestamp.
            return new QualeliaVisionImage(Width, Height, Formats.Rgb24Bpp, newImageData);
        }


        public virtual IMVImage Resize(int newWidth, int newHeight, InterpolationMode interpolation)
        {
            // Returns this instance, not a copy, when the size already matches.
            if (Width == newWidth && Height == newHeight)
                return this;

            QualeliaVisionImage newImage = new QualeliaVisionImage(newWidth, newHeight, ImageFormat);
            newImage.TimeStamp = TimeStamp;

            ResizeInternal(newWidth, newHeight, interpolation, pixelData, newImage.GetImageData());
            return newImage;
        }

        // Calculates number of channels of the image using the Formats enum.
        private int GetNumOfChannels(Formats format)
        {
            switch (format)
            {
                case Formats.Grayscale8Bpp: return 1;
                case Formats.Rgb24Bpp: return 3;
                default: throw new ArgumentOutOfRangeException(nameof(format), format, "Not a supported qualelia image format.");
            }
        }

        /// <summary>
        /// Each destination pixel is computed from the unchanged source; Bicubic is served by the
        /// bilinear routine, any other interpolation value leaves the destination untouched, and
        /// the default branch is reached only for an unknown format.
        /// </summary>
        protected virtual void ResizeInternal(int newWidth, int newHeight, InterpolationMode interpolation, Span<byte> sourceData, Span<byte> destinationArray)
        {
            switch (ImageFormat)
            {
                case Formats.Grayscale8Bpp:
                    if (interpolation == InterpolationMode.NearestNeighbor)
                        Resize8BppNN(sourceData, Width, Height, destinationArray, newWidth, newHeight);
                    else if(interpolation == InterpolationMode.Bilinear || interpolation == InterpolationMode.Bicubic)
                        Resize8BppBilinear(sourceData, Width, Height, destinationArray, newWidth, newHeight);

                    break;

                case Formats.Rgb24Bpp:
                    if (interpolation == InterpolationMode.NearestNeighbor)
                        Resize24BppNN(sourceData, Width, Height, destinationArray, newWidth, newHeight);
                    else if(interpolation == InterpolationMode.Bilinear || interpolation == InterpolationMode.Bicubic)
                        Resize24BppBilinear(sourceData, Width, Height, destinationArray, newWidth, newHeight);

                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(interpolation), interpolation, "Not a supported interpolation setting for qualeliaVision images.");
            }
        }

        /*
         * Simple nearest neighbour resizing for 8bpp grayscale images.
         */
        private void Resize8BppNN(Span<byte> sourceData, int width, int height, Span<byte> destinationData, int newWidth, int newHeight)
        {
            // Dirty fix as current implementation crashes with width = newWidth and height = newHeight
            if (width == newWidth && height == newHeight)
            {
                sourceData.CopyTo(destinationData);
                return;
            }

            // The scale maps destination to source coordinates by truncation; shrinking from 4 to
            // 2 wide gives xScale 2, so destination x 1 reads source x 2.
            double xScale = width / (double)newWidth;
            double yScale = height / (double)newHeight;

            for (int y = 0; y < newHeight; y++)
            {
                for (int x = 0; x < newWidth; x++)
                {
                    double xValue = (int)(x * xScale);
                    double yValue = (int)(y * yScale);
                    destinationData[y * newWidth + x] = sourceData[(int)(yValue * width + xValue)];
                }
            }
        }

        /*
         * Simple bilinear resizing for 8bpp grayscale images.
         */
        private void Resize8BppBilinear(Span<byte> sourceData, int width, int height, Span<byte> destinationData, int newWidth, int newHeight)
        {
            // Dirty fix as current implementation crashes with width = newWidth and height = newHeight
            if (width == newWidth && height == newHeight)
            {
                sourceData.CopyTo(destinationData);
                return;
            }

            int a, b, c, d, x, y, index;

            // Dividing width minus 1 by newWidth keeps x at most width minus 2, so the neighbours
            // at index + 1 and index + width + 1 stay inside the image; from 4 to 2 wide, xRatio
            // is 1.5 and destination column 1 takes source column 1 with weight 0.5 toward column
            // 2.
            double xRatio = ((double)(width - 1)) / newWidth;
            double yRatio = ((double)(height - 1)) / newHeight;
            double xDiff, yDiff;
            byte blue;

            int offset = 0;
            for (int i = 0; i < newHeight; i++)
            {
                for (int j = 0; j < newWidth; j++)
                {
                    x = (int)(xRatio * j);
                    y = (int)(yRatio * i);
                    xDiff = (xRatio * j) - x;
                    yDiff = (yRatio * i) - y;
                    index = (y * width + x);
                    a = sourceData[index];
                    b = sourceData[index + 1];
                    c = sourceData[index + width];
                    d = sourceData[index + width + 1];

                    // blue element
                    // Yb = Ab(1-w)(1-h) + Bb(w)(1-h) + Cb(h)(1-w) + Db(wh)
                    blue = (byte)(a * (1 - xDiff) * (1 - yDiff) + b * xDiff * (1 - yDiff) +
                                c * yDiff * (1 - xDiff) + d * (xDiff * yDiff));
                    // The four weights add up to 1, so the sum stays between 0 and 255 and the
                    // cast truncates without wrapping; offset walks the destination row by row.
                    destinationData[offset++] = (byte)(blue); ;
                }
            }
        }

        /*
         * Simple nearest neighbour resizing for 24bpp RGB images.
         */
        private void Resize24BppNN(Span<byte> sourceData, int width, int height, Span<byte> destinationData, int newWidth, int newHeight)
        {
            // Dirty fix as current implementation crashes with width = newWidth and height = newHeight
            if (width == newWidth && height == newHeight)
            {
                sourceData.CopyTo(destinationData);
                return;
            }

            double xScale = width / (double)newWidth;
            double yScale = height / (double)newHeight;

            // Because of the planar pixel format the arrangement of the image is different.
            for (int y = 0; y < newHeight; y++)
            {
                for (int x = 0; x < newWidth; x++)
                {
                    double xValue = (int)(x * xScale);
                    double yValue = (int)(y * yScale);
                    // The same source position is read in all three planes, shifting the source by
                    // width times height and the destination by newWidth times newHeight for each
                    // plane.
                    destinationData[y * newWidth + x] = sourceData[(int)(yValue * width + xValue)];
                    destinationData[y * newWidth + x + newWidth * newHeight] = sourceData[(int)(yValue * width + xValue + width * height)];
                    destinationData[y * newWidth + x + newWidth * newHeight * 2] = sourceData[(int)(yValue * width + xValue + width * height * 2)];
                }
            }
        }

        /*
         * Simple bilinear resizing for 24bpp RGB images.
         */
        private void Resize24BppBilinear(Span<byte> sourceData, int width, int height, Span<byte> destinationData, int newWidth, int newHeight)
        {
            // Dirty fix as current implementation crashes with width = newWidth and height = newHeight
            if (width == newWidth && height == newHeight)
            {
                sourceData.CopyTo(destinationData);
                return;
            }

            int a, b, c, d, x, y, index;

            double xRatio = ((double)(width - 1)) / newWidth;
            double yRatio = ((double)(height - 1)) / newHeight;
            double xDiff, yDiff;
            byte blue;

            int offset = 0;
            for (int i = 0; i < newHeight; i++)
            {
                for (int j = 0; j < newWidth; j++)
                {
                    x = (int)(xRatio * j);
                    y = (int)(yRatio * i);
                    for (int k = 0; k < 3; k++)
                    {
                        xDiff = (xRatio * j) - x;
                        yDiff = (yRatio * i) - y;
                        // k selects the plane: the index moves by a whole source plane and the
                        // result goes to the same pixel offset in destination plane k.
                        index = (y * width + width * height * k + x);
                        a = sourceData[index];
                        b = sourceData[index + 1];
                        c = sourceData[index + width];
                        d = sourceData[index + width + 1];

                        // blue element
                        // Yb = Ab(1-w)(1-h) + Bb(w)(1-h) + Cb(h)(1-w) + Db(wh)
                        blue = (byte)(a * (1 - xDiff) * (1 - yDiff) + b * xDiff * (1 - yDiff) +
                                    c * yDiff * (1 - xDiff) + d * (xDiff * yDiff));
                        destinationData[offset + newWidth * newHeight * k] = (byte)(blue);
                    }

                    // offset counts destination pixels, not bytes, because each pixel is written
                    // into three planes.
                    offset++;
                }
            }
        }

        public virtual IMVImage Clone()
        {
            QualeliaVisionImage newImage = new QualeliaVisionImage(Width, Height, ImageFormat);
            // Copies the whole buffer into a new unpooled image of the same size and format.
            Buffer.BlockCopy(pixelData, 0, newImage.GetImageData(), 0, pixelData.Length);
            newImage.TimeStamp = TimeStamp;
            return newImage;
        }

        /// <summary>
        ///     Overwrites the image data of the input image based on the internal data.
        /// </summary>
        /// <param name="targetImage">The image to overwrite.</param>
        public virtual void CopyTo(IMVImage targetImage)
        {
            // The target must be a QualeliaVisionImage holding at least pixelData.Length bytes.
            QualeliaVisionImage newImage = targetImage as QualeliaVisionImage;
            // Only pixelData.Length bytes are written, so a larger target keeps its trailing
            // bytes; the timestamp is copied along with the pixels.
            Buffer.BlockCopy(pixelData, 0, newImage.GetImageData(), 0, pixelData.Length);
            targetImage.TimeStamp = TimeStamp;
        }

        #region Dispose    
        /// <summary>
        /// Starts at 1 for the creator's reference; Interlocked keeps concurrent AddRef and Release
        /// calls consistent.
        /// </summary>
        protected int refCount = 1;
        public int RefCount { get { return refCount; } }
        public bool IsDisposed { get; private set; }

        public int AddRef()
        {
            return Interlocked.Increment(ref refCount);
        }

        public void Release()
        {
            // Disposal runs once the count reaches zero; later Releases push it below zero, and in
            // this class the IsDisposed check turns the extra Dispose calls into no-ops.
            if (Interlocked.Decrement(ref refCount) <= 0)
                Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated calls no-ops.
            if (IsDisposed)
                return;

            IsDisposed = true;

            // Only an explicit Dispose drops the array reference, and the finalizer leaves it
            // alone, but the pinned handle is freed in both cases so the buffer can be collected.
            if (disposing)
                pixelData = null;

            refCount = 0;

            FreeHandles();
            GC.SuppressFinalize(this);
        }

        ~QualeliaVisionImage()
        {
            Dispose(false);
        }
        #endregion
    }
}
