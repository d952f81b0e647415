using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using qualelia.Capture.Encoders;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.Data;
using qualelia.CaptureCAM.PlayerComponents;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM.Filters.Encoder
{
	internal partial class EncoderWrapper
	{
		MjpegAviWriter output;

		/// <summary>
		/// Sets up the encoder from the export profile and the source format, the frame drawers and the processing
		/// thread, which writes each encoded frame to output.
		/// </summary>
		internal bool Start(EncoderFilterParams p, MjpegAviWriter output, Bitmap privacyMask, ref string error)
		{
			EncodingProfile profile = p.EncodingProfile;
			VideoFormat source = p.SourceVideoFormat;
			EncoderConfig config = new EncoderConfig();
			config.EncType = profile.Encoder == EncoderType.Invalid ? EncoderType.Dummy : profile.Encoder;
			int width = profile.Width > 0 ? profile.Width : source.Width;
			int height = profile.Height > 0 ? profile.Height : profile.Width > 0 ? (int)((long)width * source.Height / source.Width) : source.Height;
			config.Width = width & ~1;
			config.Height = height & ~1;
			config.Framerate = profile.Framerate > 0 ? profile.Framerate : 10000000.0 / source.FrameDuration;
			config.GOPSize = profile.GopSize > 0 ? profile.GopSize : source.GopSize;
			if (profile.Bitrate > 0)
				config.Bitrate = profile.Bitrate;
			config.InputFourCC = (int)FourCC.RGBA;

			encoder = CEncoderManager.Instance.CreateEncoder(config.EncType, this, ref error);
			if (encoder == null || !encoder.Validate(config, null, ref error) || !encoder.Initialize(config, null))
			{
				if (string.IsNullOrEmpty(error))
					error = "Encoder " + config.EncType + " could not be initialized";
				return false;
			}

			encoderConfig = config;
			encoderParams = p;
			frameDuration = (int)source.FrameDuration;
			endTimestamp = p.EndTimestamp;
			this.output = output;

			for (int i = 0; i < 3; i++)
			{
				GdiFrameDrawer drawer = new GdiFrameDrawer(p, config);
				if (p.DrawPrivacyMaskEnabled)
					drawer.SetPrivacyMask(new Bitmap(privacyMask));
				frameDrawers.Add(drawer);
				freeFrameDrawersPool.Add(drawer);
			}
			noRecordsFrameDrawer = new GdiFrameDrawer(p, config);
			frameDrawers.Add(noRecordsFrameDrawer);

			avgFramesPerSecond = new MovingAverage(25);
			avgBytesPerSecond = new MovingAverage(25);
			cts = new CancellationTokenSource();

			status.EncType = config.EncType;
			status.Code = EncoderStatus.StatusCode.Running;
			imageProcessingThread = new Thread(ProcessFrames) { IsBackground = true, Name = "export encoder thread" };
			imageProcessingThread.Start();
			return true;
		}

		/// <summary>An image frame is drawn (caption, mask) on a free drawer now and encoded by the processing thread.</summary>
		internal unsafe bool DeliverFrame(FrameInfo info, byte* bgra32)
		{
			if (info.Type != FrameType.NoRecords)
			{
				GdiFrameDrawer drawer;
				try
				{
					drawer = freeFrameDrawersPool.Take(cts.Token);
				}
				catch (OperationCanceledException)
				{
					return false;
				}
				drawer.SetInputImage(info.Start, bgra32);
				drawer.DoImageProcessing();
				processingQueue.Add(drawer);
			}
			return AnnounceFrame(info);
		}

		unsafe void ProcessFrames()
		{
			FrameType prevType = FrameType.Unknown;
			Stopwatch sw = Stopwatch.StartNew();
			try
			{
				foreach (FrameInfo info in announcedFrames.GetConsumingEnumerable(cts.Token))
				{
					if (info.Type == FrameType.NoRecords)
					{
						ProcessNoRecordsFrame(info, &prevType, sw);
						continue;
					}
					GdiFrameDrawer drawer = processingQueue.Take();
					byte* processed = drawer.GetProcessedOutput(); // null: the drawer has logged why
					if (processed != null && EncodeFrame(processed, drawer.Timestamp, info.IsFirstFrame || prevType != FrameType.CCFT_Image, &prevType, sw))
						status.CurrentTimestamp = (ulong)info.Start;
					drawer.ReleaseOutputBufferLock();
					sw.Restart();
					freeFrameDrawersPool.Add(drawer);
				}
				// the stream ended
				status.CurrentTimestamp = (ulong)endTimestamp;
			}
			catch (OperationCanceledException)
			{
			}
			status.Code = EncoderStatus.StatusCode.Stopped;
		}
	}
}
