/*
 * Feeds frames to a native encoder and reports its progress. AnnounceFrame queues incoming
 * FrameInfo items, and each processed image goes through EncodeFrame, which updates the shared
 * EncoderStatus counters and moving-average rates. Gaps without recordings are filled by
 * ProcessNoRecordsFrame, which draws placeholder frames at a fixed spacing with a dedicated
 * GdiFrameDrawer. Stop shuts down in a set order: it closes both queues, joins
 * imageProcessingThread, flushes the encoder and briefly waits for the counters to match, then
 * deinitializes the encoder and cancels the token.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Threading;
using qualelia.Capture.Encoders;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.Data;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM.Filters.Encoder
{
	/// <summary>
	/// Wrapper around the native encoder filter
	/// </summary>
	internal partial class EncoderWrapper : ILocalEncOutputDevice, IDisposable
	{
		/// <summary>
		/// AnnounceFrame and AnnounceEndOfStream use this token without a null check, so it must be
		/// set before they run; Stop does nothing while it is null or already cancelled, so
		/// repeated Stop calls are harmless.
		/// </summary>
		CancellationTokenSource cts;
		Thread imageProcessingThread;

		unsafe CEncoderFilter* encoderFilter;
		unsafe CEncoderOutputPin* encoderFilterOutputPin;
		CEncoder encoder;

		EncoderConfig encoderConfig;
		EncoderFilterParams encoderParams;
		EncoderStatus status;

		MovingAverage avgFramesPerSecond;
		MovingAverage avgBytesPerSecond;

		/// <summary>
		/// Filled by AnnounceFrame and closed to further adding by AnnounceEndOfStream.
		/// </summary>
		readonly BlockingCollection<FrameInfo> announcedFrames;

		// helper classes
		List<GdiFrameDrawer> frameDrawers;
		readonly System.Collections.Concurrent.BlockingCollection<GdiFrameDrawer> freeFrameDrawersPool;
		readonly System.Collections.Concurrent.BlockingCollection<GdiFrameDrawer> processingQueue;

		GdiFrameDrawer noRecordsFrameDrawer;
		byte[] privacyMaskData;
		Bitmap privacyMaskBitmap;

		/// <summary>
		/// Spacing between synthesized no-record timestamps; it must be positive for the
		/// ProcessNoRecordsFrame loop to advance.
		/// </summary>
		int frameDuration;
		/// <summary>
		/// Upper bound for generated timestamps when greater than zero; zero or less means no
		/// bound.
		/// </summary>
		long endTimestamp;


		public EncoderWrapper()
		{
			frameDrawers = new List<GdiFrameDrawer>();
			freeFrameDrawersPool = new BlockingCollection<GdiFrameDrawer>();
			processingQueue = new BlockingCollection<GdiFrameDrawer>();
			announcedFrames = new BlockingCollection<FrameInfo>();
			status = new EncoderStatus();
		}

		void ReleaseResources()
		{
			// Stop runs first so the queues are closed and the processing thread is joined before
			// the queues are disposed.
			Stop();
			freeFrameDrawersPool?.Dispose();
			processingQueue?.Dispose();
			announcedFrames?.Dispose();
			foreach (GdiFrameDrawer frameDrawer in frameDrawers)
			{
				frameDrawer?.Dispose();
			}
			(encoder as IDisposable)?.Dispose();
			cts?.Dispose();
			
			// Keeps this object reachable up to this point; most methods here end with the same
			// call.
			GC.KeepAlive(this);
		}

		#region ILocalEncOutputDevice implementation

		public bool AnnounceFrame(FrameInfo frameInfo)
		{
			try
			{
				// The collection has no bound, so Add does not wait. A cancelled token is
				// swallowed and still reports true, while an add after CompleteAdding reaches the
				// general handler, is logged and reports false.
				this.announcedFrames.Add(frameInfo, cts.Token);
			}
			catch (OperationCanceledException)
			{
			}
			catch (Exception ex)
			{
				CCLogger.LogFormat(qualelia.Logging.Level.Exception, "Encoder frame announce error: {0}", ex);
				return false;
			}

			GC.KeepAlive(this);
			return true;
		}

		public virtual void OnEncoderWarning(string message)
		{
			CCLogger.LogFormat(qualelia.Logging.Level.Warning, "Encoder warning received: {0}", message);

			GC.KeepAlive(this);
		}

		public virtual void OnEncoderError(string message)
		{
			CCLogger.LogFormat(qualelia.Logging.Level.Exception, "Encoder error received: {0}", message);
			Stop();
		}

		public virtual void OnEncoderLost()
		{
			CCLogger.Log(qualelia.Logging.Level.Exception, "Encoder connection lost. Terminating encoding");
			Stop();
		}

		#endregion

		public void Stop()
		{
			// The token is cancelled last because AnnounceEndOfStream returns early once
			// cancellation is requested.
			if (cts != null && !cts.IsCancellationRequested)
			{
				AnnounceEndOfStream();
				encoder.Deinitialize();
				cts.Cancel();
			}

			GC.KeepAlive(this);
		}

		public void AnnounceEndOfStream()
		{
			if (cts.IsCancellationRequested)
			{
				GC.KeepAlive(this);
				return;
			}

			if (!announcedFrames.IsAddingCompleted) { announcedFrames.CompleteAdding(); }
			if (!processingQueue.IsAddingCompleted) { processingQueue.CompleteAdding(); }

			// Waits for the processing thread without a timeout.
			imageProcessingThread.Join();

			if (encoder != null)
			{
				string err = "";
				encoder.FlushBuffers(ref err);

				Stopwatch flushingTimeout = Stopwatch.StartNew();
				// Polls every 50 ms until the counters agree or about 2 s have passed, then
				// continues either way.
				while (status.ReceivedFramesCount != status.ProcessedFramesCount)
				{
					Thread.Sleep(50);
					if (flushingTimeout.Elapsed.TotalMilliseconds > 2000)
					{
						// Process did not react in Time
						break;
					}
				}
			}

			GC.KeepAlive(this);
		}

		public EncoderConfig GetEncoderConfig()
		{
			return encoderConfig;
		}

		public EncoderStatus GetEncoderStatus()
		{
			return status;
		}

		private int MapIntToDifferentRange(int value, int range1Min, int range1Max, int range2Min, int rage2Max)
		{
			// The arithmetic is integer, so the quotient is truncated before rounding: 50 mapped
			// from 0..100 to 0..255 gives 12750 / 100 = 127.
			int result = (int)Math.Round((double)(((value - range1Min) * (rage2Max - range2Min)) / (range1Max - range1Min) + range2Min));
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Fills the time span of frameInfo with placeholder frames; when that is disabled, it only
		/// flushes and advances the reported timestamp.
		/// </summary>
		unsafe private void ProcessNoRecordsFrame(FrameInfo frameInfo, qualelia.CaptureCAM.Data.FrameType* prevFrameType, Stopwatch sw)
		{
			if (!encoderParams.NoRecordEncodingEnabled)
			{
				string err = "";
				encoder.FlushBuffers(ref err);

				// For example, endTimestamp 500 and Stop 800 report 500, and endTimestamp 0
				// reports 800.
				long endTs = endTimestamp;
				long lastTimestamp;
				if (endTs > 0)
				{
					lastTimestamp = Math.Min(endTs, frameInfo.Stop);
				}
				else
				{
					lastTimestamp = frameInfo.Stop;
				}

				status.CurrentTimestamp = (ulong)lastTimestamp;

				return;
			}

			long currentFrameTimestamp = frameInfo.Start;

			// Start 0, Stop 100 and frameDuration 40 encode frames at 0, 40 and 80; Stop is
			// inclusive.
			while (currentFrameTimestamp <= frameInfo.Stop)
			{
				if (cts.IsCancellationRequested)
				{
					break;
				}

				if (endTimestamp > 0 && currentFrameTimestamp > endTimestamp)
				{
					break;
				}

				noRecordsFrameDrawer.SetNoRecordFrame(currentFrameTimestamp, frameInfo);
				noRecordsFrameDrawer.DoImageProcessing();

				// The tail is marked undefined unless the previous encoded frame was an image.
				int tailUndefined = (*prevFrameType == qualelia.CaptureCAM.Data.FrameType.CCFT_Image) ? 0 : 1;
				EncodeFrame(noRecordsFrameDrawer.GetProcessedOutput(), noRecordsFrameDrawer.Timestamp, tailUndefined != 0, prevFrameType, sw);

				noRecordsFrameDrawer.ReleaseOutputBufferLock();

				// Restarting here makes the next rate sample measure the time since this frame.
				sw.Restart();

				currentFrameTimestamp += frameDuration;
			}

			GC.KeepAlive(this);
		}

		/// <summary>
		/// Encodes one processed frame; a frame the encoder takes is written to the output and counted.
		/// </summary>
		unsafe bool EncodeFrame(byte* processed, long timestamp, bool tailUndefined, qualelia.CaptureCAM.Data.FrameType* prevFrameType, Stopwatch sw)
		{
			bool encResult = encoder.EncodeFrame(processed, (ulong)timestamp, null, tailUndefined);

			if (encResult)
			{
				*prevFrameType = qualelia.CaptureCAM.Data.FrameType.CCFT_Image;
				output?.WriteFrame(processed, encoderConfig.Width, encoderConfig.Height);
				// Both counters rise together here, and AnnounceEndOfStream waits for them to be
				// equal.
				status.ReceivedFramesCount++;
				status.ProcessedFramesCount++;
				// TimeSpan ticks are 100 ns, so 1e7 converts to per-second values: a 1920x1080
				// frame (8,294,400 bytes) after 400,000 ticks gives 207,360,000 bytes/s and 25
				// frames/s.
				avgBytesPerSecond.AddValue((double)(encoderConfig.Height * encoderConfig.Width * 4) / sw.Elapsed.Ticks * 10000000.0);
				avgFramesPerSecond.AddValue(1.0 / sw.Elapsed.Ticks * 10000000.0);
				status.AvgProcessedBytesPerSecond = avgBytesPerSecond.AverageValue;
				status.AvgProcessedFramesPerSecond = avgFramesPerSecond.AverageValue;
			}
			else
			{
				CCLogger.LogFormat(qualelia.Logging.Level.Warning, "Encoder rejected frame ({0})", encoder.StatusCode);
			}
			return encResult;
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
