/*
 * Turns raw frame buffers, or no-record placeholders, into 32-bit bitmaps at the encoder's output
 * size with a timestamp overlay drawn on top. For each frame, the caller sets an input
 * (SetInputImage or SetNoRecordFrame), then calls DoImageProcessing, then GetProcessedOutput, and
 * finally ReleaseOutputBufferLock. outputBitmap points at whichever buffer was drawn on, and
 * outputBufferBitmapData is non-null exactly while that bitmap is locked. Timestamp fonts are
 * sized to fit a share of the frame height and are cached by text length, so a new measurement is
 * needed only when the text length changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using qualelia.Capture.Encoders;
using qualelia.CaptureCAM.Data;
using qualelia.CaptureCAM.Utility;
using qualelia.CaptureCAM.Utility.Export;
using qualelia.Logging;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using SizeF = System.Drawing.SizeF;

namespace qualelia.CaptureCAM.Filters.Encoder
{
	/// <summary>
	/// This class draws a single frame from Bitmaps.
	/// </summary>
	partial class GdiFrameDrawer : IDisposable
	{
		public long Timestamp;
		Bitmap inputBuffer;
		Bitmap processingBuffer;
		/// <summary>
		/// Refers to inputBuffer or processingBuffer, whichever DoImageProcessing last drew on; it
		/// is not a separate allocation.
		/// </summary>
		Bitmap outputBitmap;

		/// <summary>
		/// Non-null only while outputBitmap is locked by GetProcessedOutput.
		/// </summary>
		BitmapData outputBufferBitmapData;

		Bitmap privacyMaskBitmap;
		/// <summary>
		/// Set only to a resized copy that this drawer created, so it can be disposed when the mask
		/// is replaced.
		/// </summary>
		Bitmap ownedPrivacyMask;
		Brush currentBrush;
		FontSettings currentFont;
		/// <summary>
		/// Keyed by timestamp text length; texts of equal length share one font size and position.
		/// </summary>
		Dictionary<int, FontSettings> fontCache;
		int prevTimestampLength;
		/// <summary>
		/// Composite format that receives the formatted date as argument 0, or the literal text
		/// when no date format exists.
		/// </summary>
		string dateTimeText;
		string dateTimeFormat;

		/// <summary>
		/// Placeholder image, built once and redrawn only when the no-records type changes.
		/// </summary>
		Bitmap noRecordsLayer;
		NoRecordsType lastNoRecordsType;
		string lastNoRecordsMessageText;
		bool isNoRecordFrame;

		EncodingOverlaySettings overlaySettings;

		int inputWidth;
		int inputHeight;
		int outputWidth;
		int outputHeight;

		bool drawTimestampEnabled;
		bool drawPrivacyMaskEnabled;
		bool flipInputImageXAxis;

		/// <summary>
		/// constructor to be called before processing image
		/// </summary>
		public GdiFrameDrawer(EncoderFilterParams encoderFilterParams, EncoderConfig encoderConfig)
		{
			inputWidth = encoderFilterParams.SourceVideoFormat.Width;
			inputHeight = encoderFilterParams.SourceVideoFormat.Height;
			outputWidth = encoderConfig.Width;
			outputHeight = encoderConfig.Height;

			overlaySettings = encoderFilterParams.OverlaySettings;
			drawTimestampEnabled = encoderFilterParams.DrawTimestampEnabled;
			drawPrivacyMaskEnabled = encoderFilterParams.DrawPrivacyMaskEnabled;

			inputBuffer = new Bitmap(inputWidth, inputHeight);
			processingBuffer = new Bitmap(outputWidth, outputHeight);

			fontCache = new Dictionary<int, FontSettings>();
			TimestampFormatParser timestampFormatParser = new TimestampFormatParser();
			// The camera name is inserted into the format first, then the date/time part is split
			// from the surrounding text.
			string timestampStringFormatWithSourceName = timestampFormatParser.InsertVariable(encoderFilterParams.OverlaySettings.TimestampStringFormat,
				TimestampFormatParser.SupportedVariable.SourceName, encoderFilterParams.CameraName);
			var formatParts = timestampFormatParser.ExtractDateTimeFormats(timestampStringFormatWithSourceName);
			dateTimeText = formatParts.Item1;
			dateTimeFormat = formatParts.Item2;

			try
			{
				// If the configured colour cannot be used, the brush falls back to red so drawing
				// still works.
				currentBrush = new SolidBrush(encoderFilterParams.OverlaySettings.TimestampColor);
			}
			catch (Exception e)
			{
				qualeliaLogger.LogFormat(Level.Exception, "GdiFrameDrawer error: {0}", e);
				Color errorColor = Color.Red;
				currentBrush = new SolidBrush(errorColor);
			}

			DateTime now = DateTime.Now;
			// Sizes a font from the current time so that currentFont exists before the first
			// frame; BlankBitmap relies on it.
			string timestampText = FormatTimestamp(CCTimeConverter.ConvertToTimestamp(now));
			UpdateCurrentFontSize(timestampText);

			flipInputImageXAxis = encoderFilterParams.FlipInputImageXAxis;
		}

		void ReleaseResources()
		{
			if (outputBufferBitmapData != null)
			{
				outputBitmap.UnlockBits(outputBufferBitmapData);
			}

			if (inputBuffer != null)
			{
				inputBuffer.Dispose();
			}

			if (processingBuffer != null)
			{
				processingBuffer.Dispose();
			}

			if (noRecordsLayer != null)
			{
				noRecordsLayer.Dispose();
			}

			if (privacyMaskBitmap != null)
			{
				privacyMaskBitmap.Dispose();
			}

			if (currentBrush != null)
			{
				currentBrush.Dispose();
			}

			foreach (FontSettings cachedFont in fontCache.Values)
			{
				cachedFont.Font?.Dispose();
			}

			GC.KeepAlive(this);
		}

		/// <summary>
		/// to be called first each frame, unwraps unsafe pointer and puts in Bitmap inputBuffer
		/// </summary>
		public unsafe void SetInputImage(long timestamp, byte* pBuffer)
		{

			this.Timestamp = timestamp;
			isNoRecordFrame = false;

			// Drops any lock from a previous GetProcessedOutput before the buffer is overwritten.
			if (outputBufferBitmapData != null)
			{
				outputBitmap.UnlockBits(outputBufferBitmapData);
				outputBufferBitmapData = null;
			}

			CopyToBitmap(pBuffer, inputBuffer, flipInputImageXAxis);

			GC.KeepAlive(this);
		}

		public void SetNoRecordFrame(long timestamp, FrameInfo noRecordsFrameInfo)
		{

			this.Timestamp = timestamp;
			isNoRecordFrame = true;
			ReleaseOutputBufferLock();
			NoRecordsType noRecordsType = noRecordsFrameInfo.NoRecordsType;
			string noRecordsMessageText = noRecordsFrameInfo.Message;
			string displayText = "No data available";

			// The layer always shows the fixed "No data available" text, not the frame's own
			// message.
			if (noRecordsLayer == null)
			{
				Bitmap noRecordsLayer = new Bitmap(outputWidth, outputHeight, PixelFormat.Format32bppArgb);
				this.noRecordsLayer = noRecordsLayer;

				BlankBitmap(noRecordsLayer, displayText);
			}
			else if (lastNoRecordsType != noRecordsType)
			{
				BlankBitmap(noRecordsLayer, displayText);
			}

			// The placeholder goes into processingBuffer, which DoImageProcessing then uses as
			// output without resizing.
			CopyBitmapData(noRecordsLayer, processingBuffer);

			lastNoRecordsMessageText = noRecordsMessageText;
			lastNoRecordsType = noRecordsType;
		}

		public void DoImageProcessing()
		{
			Graphics processingBufferGraphics = null;
			try
			{
				// There are three cases: a real frame of a different size is scaled into
				// processingBuffer, a no-record frame reuses processingBuffer as it is, and a real
				// frame of the same size is drawn on directly in inputBuffer.
				if ((inputWidth != outputWidth || inputHeight != outputHeight) && isNoRecordFrame == false)
				{
					processingBufferGraphics = Graphics.FromImage(processingBuffer);
					processingBufferGraphics.SmoothingMode = SmoothingMode.None;
					processingBufferGraphics.InterpolationMode = InterpolationMode.Bilinear;
					processingBufferGraphics.PixelOffsetMode = PixelOffsetMode.None;

					this.ResizeBitmap(inputBuffer, processingBufferGraphics);
					this.outputBitmap = processingBuffer;
				}
				else
				{
					if (isNoRecordFrame)
					{
						// Do not copy inputBuffer on nonexisting frame, but use processingBuffer which is loaded with message
						processingBufferGraphics = Graphics.FromImage(processingBuffer);
						processingBufferGraphics.SmoothingMode = SmoothingMode.None;
						processingBufferGraphics.InterpolationMode = InterpolationMode.Bilinear;
						processingBufferGraphics.PixelOffsetMode = PixelOffsetMode.None;

						this.outputBitmap = processingBuffer;
					}
					else
					{
						processingBufferGraphics = Graphics.FromImage(inputBuffer);
						processingBufferGraphics.SmoothingMode = SmoothingMode.None;
						processingBufferGraphics.InterpolationMode = InterpolationMode.Bilinear;
						processingBufferGraphics.PixelOffsetMode = PixelOffsetMode.None;

						this.outputBitmap = inputBuffer;
					}
				}

				// The overlay is drawn on whichever buffer became outputBitmap; failures are only
				// logged, which leaves the frame without an overlay.
				this.DrawOverlay(processingBufferGraphics, Timestamp);
			}
			catch (Exception e)
			{
				qualeliaLogger.LogFormat(Level.Exception, "GdiFrameDrawer error: {0}", e);
			}
			finally
			{
				processingBufferGraphics?.Dispose();
			}

			GC.KeepAlive(this);
		}

		/// <summary>
		/// to be called after drawing for obtaining the output image as an unsafe pointer
		/// </summary>
		public unsafe byte* GetProcessedOutput()
		{
			try
			{
				// With 32bppArgb each row is exactly width*4 bytes, so the pointer covers
				// width*height*4 contiguous bytes. The pointer stays valid only until the lock is
				// released.
				outputBufferBitmapData = outputBitmap.LockBits(new Rectangle(0, 0, outputBitmap.Width, outputBitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				byte* ptr = (byte*)outputBufferBitmapData.Scan0.ToPointer();

				GC.KeepAlive(this);
				return ptr;
			}
			catch (Exception e)
			{
				qualeliaLogger.LogFormat(Level.Exception, "GdiFrameDrawer error: {0}", e);
				// A null result means the bitmap could not be locked.
				return null;
			}
		}

		public void ReleaseOutputBufferLock()
		{
			if (outputBufferBitmapData != null)
			{
				outputBitmap.UnlockBits(outputBufferBitmapData);
				outputBufferBitmapData = null;
			}
		}

		/// <summary>
		/// set new bitmap ready to draw on frame
		/// </summary>
		public void SetPrivacyMask(Bitmap privacyMask)
		{
			if (ownedPrivacyMask != null)
			{
				ownedPrivacyMask.Dispose();
				ownedPrivacyMask = null;
			}
			// A mask of a different size is scaled to the output size with high-quality settings
			// into a copy that this drawer owns; a matching mask is used as it is.
			if (privacyMask.Width != outputWidth || privacyMask.Height != outputHeight)
			{
				Bitmap privacyMaskResized = new Bitmap(outputWidth, outputHeight);

				Graphics privacyMaskResizedGraphics = Graphics.FromImage(privacyMaskResized);
				privacyMaskResizedGraphics.SmoothingMode = SmoothingMode.HighQuality;
				privacyMaskResizedGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				privacyMaskResizedGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
				privacyMaskResizedGraphics.DrawImage(privacyMask, 0, 0, outputWidth, outputHeight);
				privacyMaskResizedGraphics.Dispose();

				GC.KeepAlive(this);

				privacyMaskBitmap = privacyMaskResized;
				ownedPrivacyMask = privacyMaskResized;
			}
			else
			{
				privacyMaskBitmap = privacyMask;
			}
		}

		string FormatTimestamp(long timestamp)
		{
			// With no date format, the text is static and the timestamp is ignored.
			if (string.IsNullOrEmpty(dateTimeFormat))
			{
				GC.KeepAlive(this);
				return dateTimeText;
			}

			DateTime dateTime = CCTimeConverter.ConvertToLocal(timestamp);
			// Invariant culture keeps the text stable across system locales.
			string dateStr = dateTime.ToString(dateTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
			string result = string.Format(dateTimeText, dateStr);
			GC.KeepAlive(this);
			return result;
		}

		Tuple<System.Drawing.Font, SizeF> CalculateTimestampFontSize(string fullTimestampText, string fontName, int normalizedFontSize, int imageWidth, int imageHeight)
		{
			// The size setting is clamped to 1..100 and becomes a share of the image height: 50
			// allows text up to 5% of 1080, which is 54 px.
			double fontHeightProportion = Math.Min(Math.Max(normalizedFontSize, 1), 100) * 0.001;

			System.Drawing.Font bestFont;
			string fontNameRef = fontName;

			Graphics measureGraphics = null;
			Bitmap measureBitmap = null;

			/// Some hard-coded values that make no sense, but define the system behavior
			int bestFontHeight = 14; // lower limit of the display system (qualeliaAnalyzer could do smaller fonts with zoom)
			SizeF bestFontSize = new SizeF();

			try
			{
				measureBitmap = new Bitmap(imageWidth, imageHeight);
				measureGraphics = Graphics.FromImage(measureBitmap);

				int candidateFontPixelSize;
				System.Drawing.Font candidateFont = null;

				// Increment the candidate font size continuously trying to fit the full text inside the defined proportion of the height/width of the image
				for (candidateFontPixelSize = 14; candidateFontPixelSize < Math.Max(imageHeight, 15); candidateFontPixelSize++)
				{
					// format the candidate font
					try
					{
						candidateFont = new System.Drawing.Font(fontNameRef, candidateFontPixelSize, FontStyle.Regular, GraphicsUnit.Pixel);
					}
					catch(Exception e)
					{
						qualeliaLogger.LogFormat(Level.Exception, "GdiFrameDrawer error: {0}", e);
						// The fallback font name also carries into the later iterations and into
						// the returned font.
						fontNameRef = "Courier New";
						candidateFont = new System.Drawing.Font(fontNameRef, candidateFontPixelSize, FontStyle.Regular, GraphicsUnit.Pixel);
					}

					// measure the size occupied by the string with the default font
					var candidateSize = measureGraphics.MeasureString(fullTimestampText, candidateFont);
					candidateFont.Dispose();

					// check if the size boundaries are respected. If they are not, break the loop and uses the last throubled size one less than the broken one.
					if (candidateSize.Height / imageHeight > fontHeightProportion
							|| candidateSize.Width + 2 * FontSettings.MarginInPixel > imageWidth)
					{
						// On a 1080-pixel frame at 5%, if 55 px is the first size measuring over
						// 54 px tall, the result is 54 px; it is never below 14.
						bestFontHeight = Math.Max(14, candidateFontPixelSize - 1);
						break;
					}
				}

				bestFont = new System.Drawing.Font(fontNameRef, bestFontHeight, FontStyle.Regular, GraphicsUnit.Pixel);

				bestFontSize = measureGraphics.MeasureString(fullTimestampText, bestFont);
				bestFont.Dispose();
			}
			finally
			{
				measureGraphics?.Dispose();
				measureBitmap?.Dispose();
			}

			GC.KeepAlive(this);
			/// recreate the resulting font. Result is the information required for a position calculation (font size, position in the image, background box size)
			SizeF result;
			result = bestFontSize;
			// The measuring font has already been disposed, so a fresh font of the chosen size is
			// returned together with its measured size.
			return new Tuple<System.Drawing.Font, SizeF>(new System.Drawing.Font(fontNameRef, bestFontHeight, FontStyle.Regular,
				GraphicsUnit.Pixel), result);
		}

		void UpdateCurrentFontSize(string fullTimestampText)
		{
			int timestampLength = fullTimestampText.Length;
			// prevTimestampLength starts at 0, so an empty text never triggers sizing.
			if (timestampLength != prevTimestampLength)
			{
				// only update font if the length of the timestamp has changed
				prevTimestampLength = timestampLength;
				FontSettings newFont = null;

				// try to use cached font first
				if (!fontCache.TryGetValue(timestampLength, out newFont))
				{
					newFont = new FontSettings();

					// determine required font size
					var fontSettings = overlaySettings;
					var calculateTimestampFontSizeResult = this.CalculateTimestampFontSize(fullTimestampText, fontSettings.TimestampFontName, fontSettings.TimestampFontSize, outputWidth, outputHeight);
					newFont.Font = calculateTimestampFontSizeResult.Item1;
					newFont.BackgroundBoxSize = calculateTimestampFontSizeResult.Item2;

					// determine font position based on position enum
					newFont.Position = this.CalculateTimestampPositionInPixel(fullTimestampText, overlaySettings.TimestampPosition, outputWidth, outputHeight, newFont.Font);

					// store font in cache
					fontCache[timestampLength] = newFont;
				}

				currentFont = newFont;
			}
		}

		/// <summary>
		/// Fill the input bitmap with zero values (black) to create an empty layer image
		/// </summary>
		void BlankBitmap(Bitmap bmp, string message)
		{
			Graphics g = null;
			try
			{
				g = Graphics.FromImage(bmp);
				g.SmoothingMode = SmoothingMode.None;
				g.InterpolationMode = InterpolationMode.Bilinear;
				g.PixelOffsetMode = PixelOffsetMode.None;

				g.FillRectangle(Brushes.Black, 0, 0, bmp.Width, bmp.Height);

				StringFormat format = new StringFormat();
				format.LineAlignment = StringAlignment.Center;
				format.Alignment = StringAlignment.Center;
				RectangleF rect = new RectangleF(0, 0, bmp.Width, bmp.Height);
				// The message uses the timestamp font and brush, so the constructor's font sizing
				// must have run first.
				g.DrawString(message, currentFont.Font, currentBrush, rect, format);
			}
			catch (Exception e)
			{
				qualeliaLogger.LogFormat(Level.Exception, "GdiFrameDrawer error: {0}", e);
			}
			finally
			{
				g?.Dispose();
			}

			GC.KeepAlive(this);
		}

		void ResizeBitmap(Bitmap inputBitmap, Graphics outputGraphics)
		{
			// Scales the whole input to the output size; the aspect ratio is not preserved.
			outputGraphics.DrawImage(inputBitmap, 0, 0, outputWidth, outputHeight);

			GC.KeepAlive(this);
		}


		class FontSettings
		{
			public const int MarginInPixel = 3;
			public System.Drawing.Font Font;
			/// <summary>
			/// The stored values are boxed and must be unboxed to their original type when read.
			/// </summary>
			public System.ValueType BackgroundBoxSize;	//SizeF
			public System.ValueType Position;			//Point
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);

			GC.KeepAlive(this);
		}
		/// <summary>
		/// Only the disposing path releases anything; there is no separate unmanaged cleanup here.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}
	}
}
