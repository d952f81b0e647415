/*
 * Recycles QualeliaVisionImage buffers keyed by width, height and format so repeated captures
 * reuse pixel arrays instead of allocating new ones. Take hands out an idle pooled image or
 * creates a new ImageWrapper; disposing a wrapper calls ReturnImage, which puts it back into the
 * idle set for its key. All state is guarded by one lock. Once the bytes allocated by the pool
 * exceed 256 MiB, Take returns plain, unpooled images for keys that have no idle image.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace qualelia.Capture.MachineVision.PluginLib
{
    public class ImagePool : IDisposable
    {
        public static ImagePool Instance { get; } = new ImagePool();

        /// <summary>
        /// Idle images per key; an image that has been taken is absent from its set until it is
        /// returned.
        /// </summary>
        private readonly Dictionary<(int width, int height, QualeliaVisionImage.Formats format), HashSet<ImageWrapper>> pool = new Dictionary<(int width, int height, QualeliaVisionImage.Formats format), HashSet<ImageWrapper>>();

        /// <summary>
        /// Every wrapper this pool created, idle or taken; ReturnImage checks membership here and
        /// Dispose walks it.
        /// </summary>
        private readonly HashSet<ImageWrapper> allImagesHashSet = new HashSet<ImageWrapper>();
        private readonly object instanceLock = new object();

        private const long MAX_SIZE_IN_BYTES = 256 * 1024 * 1024;
        /// <summary>
        /// Sum of the pixel array lengths of all wrappers created; it never decreases because
        /// returned images stay allocated. A 1920x1080 RGB image adds 6,220,800 bytes.
        /// </summary>
        private long currentSizeInBytes = 0;

        private class ImageWrapper : QualeliaVisionImage
        {
            private readonly ImagePool imagePool;
            public ImageWrapper(int width, int height, Formats format, ImagePool imagePool) 
                : base(width, height, format)
            {
                this.imagePool = imagePool;
            }

            /// <summary>
            /// A wrapper reports itself initialized only while it is out of the pool, so a holder
            /// of a reference to an already returned image sees false.
            /// </summary>
            public override bool IsInitialized()
            {
                return imagePool.CheckIsImageTaken(this);
            }

            protected override void Dispose(bool disposing)
            {
                // Disposal does not free the buffer: it resets the reference count to 1, matching
                // a freshly created image, and hands the wrapper back to the pool; IsDisposed
                // stays false.
                refCount = 1;
                imagePool.ReturnImage(this);
            }

            public void FinalDispose() // disposes this iimage without returning it to the image pool
            {
                base.Dispose(disposing: true);
            }

            public override IMVImage Clone()
            {
                // Clones and resized copies are taken from the pool as well, so once the size
                // limit is hit they may be plain images.
                QualeliaVisionImage newImage = imagePool.Take(Width, Height, ImageFormat);
                newImage.TimeStamp = TimeStamp;
                this.CopyTo(newImage);
                return newImage;
            }

            public override IMVImage Resize(int newWidth, int newHeight, InterpolationMode interpolation)
            {
                // The result and the source are then one object, and disposing either returns it
                // to the pool.
                if (Width == newWidth && Height == newHeight)
                    return this;

                QualeliaVisionImage newImage = imagePool.Take(newWidth, newHeight, ImageFormat);
                newImage.TimeStamp = TimeStamp;

                ResizeInternal(newWidth, newHeight, interpolation, pixelData, newImage.GetImageData());
                return newImage;
            }
        }

        public void ReturnImage(QualeliaVisionImage image)
        {
            ImageWrapper imageWrapper = image as ImageWrapper;
            lock (instanceLock)
            {
                // Check that the image is of ImageWrapper type and we actually own it
                if (imageWrapper == null || !allImagesHashSet.Contains<QualeliaVisionImage>(image))
                    throw new InvalidOperationException("Image does not belong to this image pool.");
                // Clearing the timestamp keeps an old capture time from reaching the next Take.
                image.TimeStamp = default;
                pool[(image.Width, image.Height, image.ImageFormat)].Add(imageWrapper);
            }
        }

        public QualeliaVisionImage Take(int width, int height, QualeliaVisionImage.Formats format)
        {
            (int width, int height, QualeliaVisionImage.Formats format) key = (width, height, format);
            ImageWrapper imageToReturn;
            lock (instanceLock)
            {
                if (!pool.TryGetValue(key, out var queue))
                {
                    queue = new HashSet<ImageWrapper>();
                    pool[key] = queue;
                }

                if (queue.Any())
                {
                    // Take an image from the pool
                    imageToReturn = queue.First();
                    queue.Remove(imageToReturn);
                }
                else if(currentSizeInBytes > MAX_SIZE_IN_BYTES)
                {
                    // This image has no pool link: disposing it frees it normally, and ReturnImage
                    // would reject it.
                    return new QualeliaVisionImage(width, height, format);
                }
                else
                {
                    // Create the image
                    imageToReturn = new ImageWrapper(width, height, format, this);
                    allImagesHashSet.Add(imageToReturn);
                    currentSizeInBytes += imageToReturn.GetImageData().Length;
                }
            }
            return imageToReturn;
        }

        public bool CheckIsImageTaken(QualeliaVisionImage image)
        {
            lock (instanceLock)
            {
                if (pool.TryGetValue((image.Width, image.Height, image.ImageFormat), out var queue))
                    return !queue.Contains<QualeliaVisionImage>(image);
            }
            throw new InvalidOperationException("Image does not belong to this image pool.");
        }

        public void Dispose()
        {
            lock (instanceLock)
            {
                // Frees every wrapper's buffer, including images still taken, which are left with
                // null pixel data.
                foreach (var image in allImagesHashSet)
                    image.FinalDispose();
            }
            GC.SuppressFinalize(this);
        }

        ~ImagePool()
        {
            Dispose();
        }
    }
}
