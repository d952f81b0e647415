using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using qualelia.Logging;
using System.Runtime.InteropServices;

namespace qualelia.CaptureCAM.PlayerComponents
{
    /// <summary>
    /// Zoom state is kept on a relativeSize x relativeSize grid, independent of image resolution,
    /// and converted to image pixels only when a rectangle is requested. A zoom factor &lt;= 0
    /// means "not zoomed"; -1 is the sentinel used throughout.
    /// </summary>
    public unsafe class DisplayHandler : IDisposable
    {
        /// <summary>Initializes a new instance of <see cref="DisplayHandler"/>.</summary>
        /// <param name="player">Reference to the owning <see cref="CCPlayer"/>.</param>
        public DisplayHandler(CCPlayer player, CDSGraphManager* graph)
        {
            // The owner is required because nearly every calculation reads
            // parent.ImageWidth/ImageHeight and setters call back into parent.UpdateSize.
            if (player == null)
            {
                throw new Exception("Unreferenced CCPlayer passed in DisplayHandler ctor");
            }

            parent = player;
            this.graph = graph;

            // Create additional handlers.
            bKeepAR = true;
            // -1 marks zoom as disabled; every zoom check tests "> 0", so any non-positive value
            // has the same effect.
            zoomFactorH = -1;
            zoomFactorW = -1;
            zoomCenter = Tuple.Create(0.0, 0.0);

            imageAdj = new CImageAdjustment(player, graph);
            imageOverlay = new CImageOverlay(parent, graph);

            iRotation = 0;
            bFlip = false;
        }

        /// <summary>
        /// Only the overlay needs Destroy before Dispose, and it is nulled so a second Free skips
        /// it. After Free, parent is null, so any setter that calls parent.UpdateSize would throw.
        /// </summary>
        private void Free()
        {
            // Clean up additional handlers.
            if (imageOverlay != null)
            {
                imageOverlay.Destroy();
                if (imageOverlay as IDisposable != null)
                {
                    (imageOverlay as IDisposable).Dispose();
                }

                imageOverlay = null;
            }

            if (imageAdj as IDisposable != null)
            {
                (imageAdj as IDisposable).Dispose();
            }

            graph = null;
            parent = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            // Keeps this instance reachable until Dispose returns, so a finalizer cannot run while
            // Free is still releasing the native graph references.
            GC.KeepAlive(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Free();
            }
        }

        #region Members

        [MarshalAs(UnmanagedType.U1)]
        private bool bKeepAR = true;
        private Tuple<double, double> zoomCenter;
        private double zoomFactorW = -1.0;
        private double zoomFactorH = -1.0;
        private CImageAdjustment imageAdj = null;

        // Additional overlays/annotation.
        private CImageOverlay imageOverlay = null;

        [MarshalAs(UnmanagedType.U1)]
        private bool bFlip = false;
        private int iRotation = 0;

        private CCPlayer parent;
        private CDSGraphManager* graph;

        /// <summary>
        /// Grid size for zoom centres: with 10000 and a 640-pixel-wide image, pixel x=320 is stored
        /// as 5000. Changing it moves every stored zoomCenter.
        /// </summary>
        private double relativeSize = 10000.0;//used to keep zoom centrum. By default, use a 10000x10000 relative system, transform to actual image coordinates when needed

        #endregion

        #region Properties

        /// <summary>Gets or sets whether the aspect ratio of the original image should be
        /// kept.</summary>
        public bool KeepAspectRatio { get { return bKeepAR; } set { if (value != bKeepAR) { bKeepAR = value; parent.UpdateSize(); GC.KeepAlive(this); } } }

        /// <summary>Gets the zoom center, expressed in image coordinates.</summary>
        /// <returns>Returns a point that defines the zoom center coordinates in the
        /// image coordinate system.</returns>
        /// <remarks>Note: The point defined by this property is not updated when the
        /// image size changes (e.g., when the aspect ratio is changed), but keeps its
        /// original values.</remarks>
        public Point ZoomCenter
        {
            get
            {
                // The stored centre is in grid units, so it is converted back (through the rotation
                // and flip when zoomed) before being returned in image pixels.
                Tuple<double, double> rect = CalculateZoomCenter();
                Tuple<int, int> roundedRect = Tuple.Create((int)(rect.Item1), (int)(rect.Item2));

                Point result = new Point(roundedRect.Item1, roundedRect.Item2);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>Gets the horizontal zoom factor.</summary>
        /// <returns>Returns the horizontal zoom factor which is a ratio between the
        /// width of the original image and the width of the zoomed image.</returns>
        public double ZoomFactorW
        {
            get
            {
                // Stored factors are in unrotated image orientation (SetZoom swaps them on
                // 90/270), so they are swapped back here to match what the viewer sees. Abs hides
                // the -1 "off" sentinel, which reads as 1.
                double value = (iRotation == 90 || iRotation == 270) ? zoomFactorH : zoomFactorW;
                double result = Math.Abs(value);
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>Gets the vertical zoom factor.</summary>
        /// <returns>Returns the vertical zoom factor which is a ratio between the height
        /// of the original image and the height of the zoomed image.</returns>
        public double ZoomFactorH
        {
            get
            {
                double value = (iRotation == 90 || iRotation == 270) ? zoomFactorW : zoomFactorH;
                double result = Math.Abs(value);
                GC.KeepAlive(this);
                return result;
            }
        }

        #endregion

        #region Methods

        /// <summary>Activates zooming and defines the zoom rectangle.</summary>
        /// <param name="zoomCenter">Specifies the zoom center coordinates in the
        /// coordinate system defined by <see cref="DisplayRenderTarget"/>.</param>
        /// <param name="zoomFactorW">Specifies the horizontal zoom factor which is a
        /// ratio between the width of the original image and the width of the zoomed
        /// image.</param>
        /// <param name="zoomFactorH">Specifies the vertical zoom factor which is a ratio
        /// between the height of the original imgae and the height of the zoomed image.
        /// </param>
        /// <remarks>Note: Zoom rectangle is expressed in the coordinate system defined by
        /// <see cref="DisplayRenderTarget"/>. This method calculates an internal
        /// rectangle to display based on the given control, zoom center and zoom factors.
        /// This means, it shows what is expected at the time of calling (but not later
        /// after resizing the control).</remarks>
        public void SetZoom(Point zoomCenter, double zoomFactorW, double zoomFactorH)
        {
            // Update zoom parameters.
            // If zoomFactor is 1, then disable zooming, which is a bit faster.
            this.zoomFactorW = zoomFactorW == 1.0 ? -1.0 : zoomFactorW;
            this.zoomFactorH = zoomFactorH == 1.0 ? -1.0 : zoomFactorH;

            // Calculate image/control scaling factors.
            double imageWidth = parent.ImageWidth;
            double imageHeight = parent.ImageHeight;

            if (iRotation == 90 || iRotation == 270)
            {
                double temp;
                temp = imageWidth;
                imageWidth = imageHeight;
                imageHeight = temp;
                temp = this.zoomFactorW;
                this.zoomFactorW = this.zoomFactorH;
                this.zoomFactorH = temp;
            }
          

            // Converts the screen-oriented centre to grid units. On 90/270 the width and height
            // were swapped above, so X is divided by the displayed width. Example: X=100 on a
            // 400-wide view gives 2500.
            double centerX = (double)zoomCenter.X / imageWidth * relativeSize;
            double centerY = (double)zoomCenter.Y / imageHeight * relativeSize;

            // The clamp below keeps a zoom window of size relativeSize/factor fully inside the
            // grid. With factor 2 the half-width is 2500, so a centre of 1000 becomes 2500.
            if (this.zoomFactorW > 0 || this.zoomFactorH > 0)
            {
                if (parent.Format != null)
                {
                    //ensure that zoom center is not to close to the borders
                    double widthBy2 = relativeSize / ZoomFactorW * 0.5;
                    double heightBy2 = relativeSize / ZoomFactorH * 0.5;
                    if ((int)(centerX - widthBy2) < 0)
                    {
                        centerX = widthBy2;
                    }
                    if ((int)(widthBy2 + centerX) > relativeSize)
                    {
                        centerX = relativeSize - widthBy2;
                    }
                    if ((int)(centerY - heightBy2) < 0)
                    {
                        centerY = heightBy2;
                    }
                    if ((int)(heightBy2 + centerY) > relativeSize)
                    {
                        centerY = relativeSize - heightBy2;
                    }
                    // The clamped centre is still in screen orientation. It is mapped into
                    // unrotated image orientation while staying on the grid (no scaling in either
                    // direction).
                    this.zoomCenter = TransformScreenToImageCoords(Tuple.Create(centerX, centerY), false, false);

                }
                else
                {
                    this.zoomCenter = Tuple.Create(centerX, centerY);
                }
            }
            else
            {
                this.zoomCenter = Tuple.Create(centerX, centerY);
            }

            // The result is discarded. This call only serves to re-clamp zoomCenter when the
            // window would go past the grid edge.
            CalculateDisplayRectangle();

            parent.UpdateGraphWindowPosition();
            parent.UpdateSize();
            GC.KeepAlive(this);
        }

        /// <summary>Returns the display rectangle within the <see cref="GraphManager"/>'s
        /// processed image data that should be displayed considering the
        /// <see cref="ZoomFactorW"/>, <see cref="ZoomFactorH"/> and
        /// <see cref="ZoomCenter"/> properties.</summary>
        /// <param name="srcRect">Specifies the source rectangle in the media
        /// <see cref="GraphManager"/>'s processed  image data, which is used to check
        /// whether the desired zoom factors and zoom center allow to fully fill this
        /// rectangle.</param>
        /// <returns>Returns the rectangle in the image coordinate system (defined by the
        /// <see cref="GraphManager"/> or the underlying video data) that should be
        /// displayed to reflect the zoom factors and zoom center chosen.</returns>
        public Rectangle GetDisplayRectangle(Rectangle srcRect)
        {
            //first, take PI transformations into account
            Tuple<double, double, double, double> rect = GetDisplayRectangleInternal(srcRect);
            Tuple<int, int, int, int> roundedRect = Tuple.Create((int)(rect.Item1), (int)(rect.Item2), (int)(rect.Item3), (int)(rect.Item4));

            Rectangle result = new Rectangle(new Point(roundedRect.Item1, roundedRect.Item2), new Size(roundedRect.Item3, roundedRect.Item4));

            GC.KeepAlive(this);
            return result;
        }

        /// <summary>Gets the zoom rectangle.</summary>
        /// <param name="srcRect">Specifies the source rectangle in the media
        /// <see cref="GraphManager"/>'s processed  image data, which is used to check
        /// whether the desired zoom factors and zoom center allow to fully fill this
        /// rectangle.</param>
        /// <returns>Returns the zoom rectangle in overlay's window coordinate
        /// system.</returns>
        /// <remarks>Note: This zoom rectangle is expressed in the coordinate system
        /// defined by <see cref="DisplayRenderTarget"/>. This method calculates a
        /// rectangle to display based on the given control, zoom center and zoom factors.
        /// This means, it shows what is expected at the calling time (but not later after
        /// resizing the control).</remarks>
        public Tuple<double, double, double, double> GetZoomRectangle(Rectangle srcRect)
        {
            var calculatedRect = CalculateZoomRectangle();
            // Expansion needs a non-empty target rectangle. Without zoom, the full image is
            // returned unchanged.
            if (!srcRect.IsEmpty && (zoomFactorW > 0 || zoomFactorH > 0))
            {
                return ExpandRectangle(calculatedRect, srcRect, true);
            }
            return calculatedRect;
        }

        #endregion
        /// <summary>Gets a reference to the image adjustment.</summary>
        public CImageAdjustment ImageAdjustment
        {
            get { return imageAdj; }
        }

        /// <summary>Sets/gets the rotation of the display.</summary>
        public int Rotation
        {
            get { return iRotation; }
            set {
                // The native video mode is pushed before the window is repositioned, so the layout
                // uses the new rotation. If graph was removed, only the managed state changes.
                iRotation = value;
                if (graph != null)
                    Module1.VideoMode(graph, value, bFlip);
                parent.UpdateGraphWindowPosition();
                parent.UpdateSize();
                GC.KeepAlive(this); }
        }

        /// <summary>Sets/gets the flip mode of the display.</summary>
        public bool Flip
        {
            get { return bFlip; }
            set
            {
                bFlip = value;
                if (graph != null)
                    Module1.VideoMode(graph, iRotation, value);
                parent.UpdateGraphWindowPosition();
                parent.UpdateSize();
                GC.KeepAlive(this);
            }
        }

        /// <summary>Gets a reference to the image overlay component.</summary>
        public CImageOverlay ImageOverlay { get { return imageOverlay; } }

        /// <summary>Returns whether the display is currently zoomed, i.e. whether a
        /// valid zoom factor and center point are set.</summary>
        internal bool IsZoomed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return zoomFactorW > 0 || zoomFactorH > 0; }
        }

        /// <summary>
        /// Fits the format (or the zoom rectangle, if bConsiderZoom) inside srcRect, centred along
        /// the axis that has spare room. Example: 800x600 target with a 1920x1080 format gives
        /// 800x450 at Y+75.
        /// </summary>
        internal Rectangle MaintainAspectRatio(Rectangle srcRect, VideoFormat format, [MarshalAs(UnmanagedType.U1)] bool bConsiderZoom)
        {
            Rectangle rect = srcRect;

            // Avoid unnecessary calculations when no format defined.
            if (format == null)
            {
                // With no format, the aspect ratio is unknown, so the target is used as-is.
                return srcRect;
            }

            double formatWidth = format.Width;
            double formatHeight = format.Height;

            var zoomRect = Tuple.Create(0.0, 0.0, 0.0, 0.0);

            if (bConsiderZoom)
            {
                // Calculate zoom rectangle respecting zoom factor and center.
                zoomRect = GetZoomRectangle(srcRect);
                formatWidth = zoomRect.Item3;
                formatHeight = zoomRect.Item4;
            }

            double xScale = (double)srcRect.Width / formatWidth;
            double yScale = (double)srcRect.Height / formatHeight;
            if (xScale <= yScale)
            {
                double yHeightD = srcRect.Width * (formatHeight / formatWidth);

                int yHeight = (int)(yHeightD);
                int yPos = (srcRect.Height - yHeight) / 2;

                int xWidth = srcRect.Width;
                int xPos = srcRect.X;

                rect.Size = new Size(xWidth, yHeight);
                rect.Location = new Point(xPos, srcRect.Y + yPos);
 
            }
            else
            {
                double xWidthD = srcRect.Height * (formatWidth / formatHeight);

                int xWidth = (int)(xWidthD);
                int xPos = (srcRect.Width - xWidth) / 2;

                int yHeight = srcRect.Height;
                int yPos = srcRect.Y;

                rect.Size = new Size(xWidth, yHeight);
                rect.Location = new Point(srcRect.X + xPos, yPos);
            }

            // The minimum of 2 pixels keeps the size valid when the target is tiny or the zoom
            // rectangle is degenerate.
            rect.Width = Math.Max(2, rect.Width);
            rect.Height = Math.Max(2, rect.Height);

            GC.KeepAlive(this);
            return rect;
        }

        /// <summary>
        /// Unlike SetZoom, the centre is taken as already in grid units and unrotated orientation,
        /// with no border clamp or transform. Only CalculateDisplayRectangle trims it afterwards.
        /// </summary>
        internal void SetRelativeZoom(Point zoomCenter, double zoomFactorW, double zoomFactorH)
        {
            this.zoomFactorW = zoomFactorW == 1.0 ? -1.0 : zoomFactorW;
            this.zoomFactorH = zoomFactorH == 1.0 ? -1.0 : zoomFactorH;
            this.zoomCenter = Tuple.Create((double)zoomCenter.X, (double)zoomCenter.Y);
            CalculateDisplayRectangle();

            parent.UpdateGraphWindowPosition();
            parent.UpdateSize();
            GC.KeepAlive(this);
        }

        /// <summary>Calculates the display rectangle that should be shown in the media
        /// window according to the current control, zoom center and zoom factor settings
        /// and according to the underlying <see cref="VideoFormat"/> data.</summary>
        private Tuple<double, double, double, double> CalculateDisplayRectangle()
        {
            // Get data for calculation.
            double imageWidth = parent.ImageWidth;
            double imageHeight = parent.ImageHeight;

            // Calculate display rectangle to show based on media source data first.
            if (zoomFactorW > 0 || zoomFactorH > 0)
            {
                double xCenter = zoomCenter.Item1;
                double yCenter = zoomCenter.Item2;

                bool modified = false;

                // Window size in grid units, for example factor 4 gives a width of 2500. Abs makes
                // sure a -1 on one axis gives a full-size axis while the other axis is zoomed.
                double relativeWidth = relativeSize / Math.Abs(zoomFactorW);
                double xHalf = relativeWidth * 0.5;
                if (xHalf + xCenter > relativeSize)
                {
                    xCenter = relativeSize - xHalf;
                    modified = true;
                }

                double xSrc = xCenter - xHalf;
                if (xSrc < 0)
                {
                    xSrc = 0;
                    xCenter = xHalf;
                    modified = true;
                }
                double relativeHeight = relativeSize / Math.Abs(zoomFactorH);
                double yHalf = relativeHeight * 0.5;
                if (yHalf + yCenter > relativeSize)
                {
                    yCenter = relativeSize - yHalf;
                    modified = true;
                }

                double ySrc = yCenter - yHalf;
                if (ySrc < 0)
                {
                    ySrc = 0;
                    yCenter = yHalf;
                    modified = true;
                }
                // The clamped centre is written back, so a later ZoomCenter read reports the
                // position that is actually shown.
                if (modified)
                    zoomCenter = Tuple.Create(xCenter, yCenter);

                // These are the window's top-left corner converted to image pixels, despite the
                // Max names.
                double xMax = xSrc / relativeSize * imageWidth;
                double yMax = ySrc / relativeSize * imageHeight;

                double relativeToImageFactorWidth = relativeWidth / relativeSize * imageWidth;
                double relativeToImageFactorHeight = relativeHeight / relativeSize * imageHeight;
                
                relativeToImageFactorWidth = Math.Max(2, relativeToImageFactorWidth);
                relativeToImageFactorHeight = Math.Max(2, relativeToImageFactorHeight);
                return Tuple.Create(xMax, yMax, relativeToImageFactorWidth, relativeToImageFactorHeight);
            }

            return Tuple.Create(0.0, 0.0, imageWidth, imageHeight);
        }

        /// <summary>Calcualtes the zoom rectangle based on zoom factor, zoom center and 
        /// the displayed image.</summary>
        /// <returns>Returns the Rectangle showing the zoomed image.</returns>
        private Tuple<double, double, double, double> CalculateZoomRectangle()
        {
            double imageWidth = parent.ImageWidth;
            double imageHeight = parent.ImageHeight;

            if (iRotation == 90 || iRotation == 270)
            {
                //swap width and height
                double temp = imageWidth;
                imageWidth = imageHeight;
                imageHeight = temp;
            }

            if (zoomFactorW > 0 || zoomFactorH > 0)
            {
                var zoomPt = CalculateZoomCenter();

                double xCenter = zoomPt.Item1;
                double yCenter = zoomPt.Item2;

                double xSrc = imageWidth / ZoomFactorW;
                double ySrc = imageHeight / ZoomFactorH;

                double xMax = xCenter - xSrc * 0.5;

                if (xMax < 0)
                {
                    xMax = 0;
                }

                double yMax = yCenter - ySrc * 0.5;

                if (yMax < 0)
                {
                    yMax = 0d;
                }

                xSrc = Math.Max(2, xSrc);
                ySrc = Math.Max(2, ySrc);
                return Tuple.Create(xMax, yMax, xSrc, ySrc);
            }

            return Tuple.Create(0.0, 0.0, imageWidth, imageHeight);
        }

        /// <summary>Calculates the zoom center point.</summary>
        /// <returns>Returns the point defining the zoom center coordinates in the overlay
        /// window's coordinate system.</returns>
        private Tuple<double, double> CalculateZoomCenter()
        {
            if (zoomFactorW > 0 || zoomFactorH > 0)
            {
                // Consider PI transformations.
                var returnValue = TransformImageToScreenCoords(zoomCenter, false, true);
                return returnValue;
            }

            // Without zoom the centre is kept in screen orientation on the grid, so only scaling
            // to displayed pixels is needed.
            double displayWidth = (iRotation == 90 || iRotation == 270) ? parent.ImageHeight : parent.ImageWidth;
            double displayHeight = (iRotation == 90 || iRotation == 270) ? parent.ImageWidth : parent.ImageHeight;
            return Tuple.Create(zoomCenter.Item1 / relativeSize * displayWidth, zoomCenter.Item2 / relativeSize * displayHeight);
        }

        /// <summary>
        /// Grows a zoom rectangle so its aspect ratio matches srcRect, using extra image area on
        /// the short axis, clamped to the image and shifted inward when one edge hits a border.
        /// With bScreenCoordinates, the corners are mapped to image space first and the result is
        /// mapped back.
        /// </summary>
        private Tuple<double, double, double, double> ExpandRectangle(Tuple<double, double, double, double> toExpand, Rectangle srcRect, [MarshalAs(UnmanagedType.U1)] bool bScreenCoordinates)
        {
            var xMin = toExpand.Item1;
            var yMin = toExpand.Item2;
            var xSrc = toExpand.Item3;
            var ySrc = toExpand.Item4;
            // Keep AR to calculate rectangle.
            double xMax, yMax;
            double imageWidth = parent.ImageWidth;
            double imageHeight = parent.ImageHeight;
            Tuple<double, double> xMinMaxScreen;
            Tuple<double, double> xMaxMaxScreen;
            Tuple<double, double> xMinMinScreen;
            Tuple<double, double> xMaxMinScreen;
            double srcRectWidth = (double)srcRect.Width;
            double srcRectHeight = (double)srcRect.Height;
            if (bScreenCoordinates)
            {
                // find image coordinates of the 4 extremes of the zoom rectangle
                xMinMinScreen = TransformScreenToImageCoords(Tuple.Create(xMin, yMin), true, true);
                xMaxMinScreen = TransformScreenToImageCoords(Tuple.Create(xMin + xSrc - 1, yMin), true, true);
                xMinMaxScreen = TransformScreenToImageCoords(Tuple.Create(xMin, yMin + ySrc - 1), true, true);
                xMaxMaxScreen = TransformScreenToImageCoords(Tuple.Create(xMin + xSrc - 1, yMin + ySrc - 1), true, true);

                // new extremes:
                xMax = Math.Max(Math.Max(Math.Max(xMinMaxScreen.Item1, xMaxMaxScreen.Item1), xMinMinScreen.Item1), xMaxMinScreen.Item1);
                xMin = Math.Min(Math.Min(Math.Min(xMinMaxScreen.Item1, xMinMinScreen.Item1), xMaxMaxScreen.Item1), xMaxMinScreen.Item1);

                yMax = Math.Max(Math.Max(Math.Max(xMinMaxScreen.Item2, xMaxMaxScreen.Item2), xMinMinScreen.Item2), xMaxMinScreen.Item2);

                yMin = Math.Min(Math.Min(Math.Min(xMinMaxScreen.Item2, xMinMinScreen.Item2), xMaxMaxScreen.Item2), xMaxMinScreen.Item2);

                // The -1 on the far corners and the +1 here treat max as an inclusive pixel index, as
                // on the way back.
                xSrc = xMax - xMin + 1;
                ySrc = yMax - yMin + 1;
            }

            if (iRotation == 90 || iRotation == 270)
            {
                //swap width and height first
                srcRectWidth = srcRect.Height;
                srcRectHeight = srcRect.Width;
            }

            double dXProportion = srcRectWidth / xSrc;
            double dYProportion = srcRectHeight / ySrc;

            if (dXProportion <= dYProportion)
            {
                // Target height expressed in image units at the x scale. Example: an 800x600
                // target with a 400-wide zoom gives a scale of 2 and a half-extent of 150.
                double dHalfExtent = srcRectHeight * 0.5 / dXProportion;
                double dCenter = ySrc * 0.5 + yMin;
                double dMax = dCenter + dHalfExtent;
                yMax = Math.Min(dMax, imageHeight);
                double dMin = dCenter - dHalfExtent;
                yMin = Math.Max(dMin, 0);
                // The bottom was clipped at 0, so the overflow |dMin| is added at the top instead,
                // keeping the requested extent where the image allows it.
                if (yMin == 0 && dMin != 0)//check for clamping
                {
                    if (yMax != imageHeight)
                    {
                        //extent in y-direction can be increased
                        dHalfExtent = Math.Abs(dMin);
                        yMax = Math.Min(yMax + dHalfExtent, imageHeight);
                    }
                }
                else if (yMax == imageHeight)
                {
                    //check for clamping
                    //extent in y-direction can be increased
                    if (dMax != imageHeight && yMin != 0)
                        yMin = Math.Max(yMin - (dMax - imageHeight), 0);
                }
                ySrc = yMax - yMin;
            }
            else
            {
                double dHalfExtent = srcRectWidth * 0.5 / dYProportion;
                double dCenter = xSrc * 0.5 + xMin;
                double dMax = dCenter + dHalfExtent;
                xMax = Math.Min(dMax, imageWidth);
                double dMin = dCenter - dHalfExtent;
                xMin = Math.Max(dMin, 0);
                if (xMin == 0 && dMin != 0)//check for clamping
                {
                    if (xMax != imageWidth)
                    {
                        //extent in x-direction can be increased
                        dHalfExtent = Math.Abs(dMin);
                        xMax = Math.Min(xMax + dHalfExtent, imageWidth);
                    }
                }
                else if (xMax == imageWidth)
                {
                    //check for clamping
                    //extent in x-direction can be increased
                    if (dMax != imageWidth && xMin != 0)
                        xMin = Math.Max(xMin - (dMax - imageWidth), 0);
                }
                xSrc = xMax - xMin;
            }

            if (bScreenCoordinates)
            {

                xMinMinScreen = TransformImageToScreenCoords(Tuple.Create(xMin, yMin), true, true);
                double temp = xSrc + xMin - 1;
                xMaxMinScreen = TransformImageToScreenCoords(Tuple.Create(temp, yMin), true, true);
                temp = ySrc + yMin - 1;
                xMinMaxScreen = TransformImageToScreenCoords(Tuple.Create(xMin, temp), true, true);
                xMaxMaxScreen = TransformImageToScreenCoords(Tuple.Create(xSrc + xMin - 1, temp), true, true);

                //get bounding rect of 4 points in screen coordinates and convert back to rectangle

                xMax = Math.Max(Math.Max(Math.Max(xMinMaxScreen.Item1, xMaxMaxScreen.Item1), xMinMinScreen.Item1), xMaxMinScreen.Item1);
                xMin = Math.Min(Math.Min(Math.Min(xMinMaxScreen.Item1, xMinMinScreen.Item1), xMaxMaxScreen.Item1), xMaxMinScreen.Item1);

                yMax = Math.Max(Math.Max(Math.Max(xMinMaxScreen.Item2, xMaxMaxScreen.Item2), xMinMinScreen.Item2), xMaxMinScreen.Item2);

                yMin = Math.Min(Math.Min(Math.Min(xMinMaxScreen.Item2, xMinMinScreen.Item2), xMaxMaxScreen.Item2), xMaxMinScreen.Item2);

                xSrc = xMax - xMin + 1;
                ySrc = yMax - yMin + 1;
            }

            return Tuple.Create(xMin, yMin, xSrc, ySrc);
        }
        #region PI transformation methods.

        /// <summary>
        /// Same as GetZoomRectangle, but in image coordinates with no screen transforms, for
        /// choosing the source region to render.
        /// </summary>
        private Tuple<double, double, double, double> GetDisplayRectangleInternal(Rectangle srcRect)
        { // Consider PI transformations.
            var returnValue = CalculateDisplayRectangle();
            if (!(zoomFactorW > 0 || zoomFactorH > 0))
            {
                // We are done here if we didnt have zoom in that case as we can return out answer as is and not worry about the srcRect
                return returnValue;
            }

            return ExpandRectangle(returnValue, srcRect, false);
        }

        /// <summary>Transforms a point from overlay window's coordinate system to video
        /// source image coordinate system.</summary>
        /// <param name="screenCoords">Specifies point to transform expressed in overlay
        /// window's coordinate system.</param>
        /// <param name="bScale">Specifies whether to scale a point to absolute image
        /// size.</param>
        /// <param name="bUndoScaling">Specifies whether to undo point scaling after
        /// applying PI rotation and flipping (however, with respect to rotation
        /// angle).</param>
        /// <returns>Returns point in real coordinates.</returns>
        /// <remarks>bScale == true can transform a 10000x10000 grid to a pixel based
        /// grid.</remarks>
        private Tuple<double, double> TransformScreenToImageCoords(Tuple<double, double> screenCoords, [MarshalAs(UnmanagedType.U1)] bool bScale, [MarshalAs(UnmanagedType.U1)] bool bUndoScaling)
        {
            double x = screenCoords.Item1;
            double y = screenCoords.Item2;
            int rotation = iRotation;
            bool bPIFlip = bFlip;

            // Revert the scaling if necessari.
            double imageWidth = parent.ImageWidth;
            double imageHeight = parent.ImageHeight;

            // Input is in displayed pixels. On 90/270 the displayed width is the image height,
            // hence the swapped divisors.
            if (bScale)
            {
                double relSize = relativeSize;
                if (rotation == 90 || rotation == 270)
                {
                    //swap width and height first
                    x = x / imageHeight * relSize;
                    y = y / imageWidth * relSize;
                }
                else
                {
                    x = x / imageWidth * relSize;
                    y = y / imageHeight * relSize;
                }
            }

            // Revert the rotation angle if necessary.
            if (rotation != 0)
            {
                var offsetX = relativeSize * 0.5;
                var offsetY = relativeSize * 0.5;

                // Remove the offset that is caused by center of the rectangle!
                x = x - offsetX;
                y = y - offsetY;

                // Rotate the image rectangle.
                switch (rotation)
                {
                    case 90:
                        {
                            double dummy = x;
                            x = -y;
                            y = dummy;
                            break;
                        }

                    case 270:
                        {
                            double dummy = x;
                            x = y;
                            y = -dummy;
                            break;
                        }

                    default:
                        {
                            x = x * -1;
                            y = y * -1;
                            break;
                        }
                }

                // Flip is undone after the rotation because the forward transform applies it
                // before rotating. Keep this order mirrored with TransformImageToScreenCoords, or
                // round trips will drift.
                if (bPIFlip)
                {
                    if (rotation != 180)
                    {
                        y = y * -1;
                    }
                    else
                    {
                        x = x * -1;
                    }
                }

                // Re-add the center offset here! Otherwise the image will be moved a bit.
                x = x + offsetX;
                y = y + offsetY;
            }
            else if (bPIFlip)
            {
                // Without rotation, flip mirrors the image horizontally only. This mirroring is
                // its own inverse, so both directions use the same formula.
                x = relativeSize - x;
            }

            // Undo center related modifications if necessary.
            if (bUndoScaling)
            {
                // The result is unrotated image orientation, so it is scaled by the unswapped
                // image dimensions.
                double relSize = relativeSize;
                x = x / relSize * imageWidth;
                y = y / relSize * imageHeight;
            }

            return Tuple.Create(x, y);
        }

        /// <summary>Transforms a point from video source image coordinate system
        /// to overlay window's coordinate system.</summary>
        /// <param name="imageCoords">Specifies the point to be transformed expressed in
        /// the image coordinate system.</param>
        /// <param name="bScale">Specifies whether to scale a point to absolute image
        /// size.</param>
        /// <param name="bUndoScaling">Specifies whether to undo point scaling after
        /// applying PI rotation and flipping (however, with respect to rotation
        /// angle).</param>
        /// <returns>Returns point in screen coordinates.</returns>
        /// <remarks>bScale == true can transform a 10000x10000 grid to a pixel based
        /// grid.</remarks>
        private Tuple<double, double> TransformImageToScreenCoords(Tuple<double, double> imageCoords, [MarshalAs(UnmanagedType.U1)] bool bScale, [MarshalAs(UnmanagedType.U1)] bool bUndoScaling)
        {
            double x = imageCoords.Item1;
            double y = imageCoords.Item2;
            int rotation = iRotation;
            bool bPIFlip = bFlip;

            // Apply scaling if necessary.
            double imageWidth = parent.ImageWidth;
            double imageHeight = parent.ImageHeight;

            // Input is in unrotated image pixels, so no swap is needed here. The swap happens on
            // the way out instead.
            if (bScale)
            {
                double relativeToImageFactorWidth = relativeSize;
                x = x / imageWidth * relativeToImageFactorWidth;
                y = y / imageHeight * relativeToImageFactorWidth;
            }

            // Apply rotation angle.
            if (rotation != 0)
            {
                var halfwayYAndX = relativeSize * 0.5;
                var offsetX = halfwayYAndX;
                var offsetY = halfwayYAndX;

                // Remove the offset that is caused by center of the rectangle!
                x = x - offsetX;
                y = y - offsetY;

                // Flip comes before rotation here, the inverse of the screen-to-image order.
                if (bPIFlip)
                {
                    if (rotation != 180)
                    {
                        y = y * -1;
                    }
                    else
                    {
                        x = x * -1;
                    }
                }

                // Swap, invert and re-apply correct values for x and y.
                switch (rotation)
                {
                    case 90:
                        {
                            double dummy = x;
                            x = y;
                            y = -dummy;
                            break;
                        }

                    case 270:
                        {
                            double dummy = x;
                            x = -y;
                            y = dummy;
                            break;
                        }

                    default:
                        {
                            x = x * -1;
                            y = y * -1;
                            break;
                        }
                }

                // Add again the offset that was caused by center of the rectangle!
                x = offsetX + x;
                y = offsetY + y;
            }
            else if (bPIFlip)
            {
                x = relativeSize - x;
            }

            // Undo scaling if necessary.
            if (bUndoScaling)
            {
                double tmp;
                // Output is in displayed orientation, so on 90/270 the displayed width is the
                // image height.
                if (rotation == 90 || rotation == 270)
                {
                    //swap width and height
                    tmp = imageWidth;
                    imageWidth = imageHeight;
                    imageHeight = tmp;
                }
                double relativeToImageFactorWidth = relativeSize;
                x = x / relativeToImageFactorWidth * imageWidth;
                y = y / relativeToImageFactorWidth * imageHeight;
            }
            return Tuple.Create(x, y);
        }

        #endregion
    }
}
