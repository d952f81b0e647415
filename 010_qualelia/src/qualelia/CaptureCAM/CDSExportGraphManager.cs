// Stands in for the native DirectShow export graph of the mixed assembly: a worker takes the frames of a time range
// from the export replay sink or a local AVI and writes them to an MJPEG-AVI, unchanged or, with transcoding,
// through EncoderWrapper (timestamp caption, privacy mask, encoder).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using qualelia.CaptureCAM.Data;
using qualelia.CaptureCAM.Filters;
using qualelia.CaptureCAM.Filters.Encoder;
using qualelia.CaptureCAM.PlayerComponents;
using qualelia.CaptureCAM.Streaming;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;

namespace qualelia.CaptureCAM
{
	public class CDSExportGraphManager : IDisposable
	{
		private readonly CCPlayer player;
		private readonly object stopLock = new object();
		private INetworkSink source;
		private VideoExportParams exportParams;
		private MjpegAviWriter writer;
		private EncoderWrapper encoder;
		private Thread worker;
		private volatile bool running, stopRequested;
		private long begin, end, current;

		public CDSExportGraphManager(CCPlayer player)
		{
			this.player = player;
		}

		internal bool Build(INetworkSink source, VideoExportParams p, Bitmap privacyMask)
		{
			Destroy();
			begin = CCTimeConverter.ConvertToTimestamp(p.BeginDateTime);
			end = CCTimeConverter.ConvertToTimestamp(p.EndDateTime);
			VideoFormat f = p.SourceVideoFormat;
			try
			{
				writer = new MjpegAviWriter(p.ExportFilePath, f.Width, f.Height, f.FrameDuration, begin);
				if (p.TranscodingEnabled)
				{
					EncoderFilterParams ep = new EncoderFilterParams
					{
						DrawTimestampEnabled = p.DrawTimestampEnabled,
						NoRecordEncodingEnabled = p.NoRecordEncodingEnabled,
						DrawPrivacyMaskEnabled = p.HasPrivacyMask && privacyMask != null,
						CameraName = p.CameraName,
						SourceVideoFormat = f,
						OverlaySettings = p.ExportConfig.OverlaySettings,
						EncodingProfile = p.EncodingProfile,
						EndTimestamp = end,
						FlipInputImageXAxis = false,
					};
					string error = null;
					encoder = new EncoderWrapper();
					if (!encoder.Start(ep, writer, privacyMask, ref error))
						throw new InvalidOperationException("encoder not started: " + error);
				}
			}
			catch (Exception ex)
			{
				CCLogger.LogFormat(Level.Exception, "Export graph of {0} not built: {1}", player, ex.Message);
				Destroy();
				return false;
			}
			(source as LocalSource)?.Seek(begin, false);
			this.source = source;
			exportParams = p;
			current = 0;
			stopRequested = false;
			running = true;
			worker = new Thread(Work) { IsBackground = true, Name = "export graph stand-in" };
			worker.Start();
			return true;
		}

		/// <summary>True from Build until Stop or a failure; reaching the end does not end it.</summary>
		public bool isRunning() => running;

		/// <summary>Begin of the last frame written; End after the end.</summary>
		public long CurrentTimestamp() => Interlocked.Read(ref current);

		public EncoderStatus QueryEncoderStatus() => encoder?.GetEncoderStatus();

		public void Stop()
		{
			lock (stopLock)
			{
				stopRequested = true;
				if (worker != null && worker != Thread.CurrentThread)
					worker.Join();
				worker = null;
				encoder?.Stop();
				writer?.Close();
				writer = null;
				running = false;
			}
		}

		public void Destroy()
		{
			Stop();
			encoder?.Dispose();
			encoder = null;
			if (source is LocalSource)
				source.Close();
			source = null;
		}

		public void Dispose() => Destroy();

		private unsafe void Work()
		{
			bool first = true;
			VideoFormat f = exportParams.SourceVideoFormat;
			try
			{
				CVideoFrame frame;
				while (!stopRequested && (frame = NextFrame()) != null)
				{
					try
					{
						if (frame.Begin >= end)
							break;
						if (frame.Begin < begin || frame.Type == FrameType.CCCmd || exportParams.KeyFramesOnlyEnabled && frame.Type != FrameType.I && frame.Type != FrameType.NoRecords)
							continue;
						if (frame.Type == FrameType.NoRecords)
						{
							CNoRecordsVideoFrame noRecords = frame as CNoRecordsVideoFrame;
							encoder?.DeliverFrame(new FrameInfo { Start = frame.Begin, Stop = frame.End, Type = FrameType.NoRecords, NoRecordsType = noRecords?.NoRecType ?? NoRecordsType.NoData, Message = noRecords?.ErrorMessage }, null);
							continue;
						}
						if (first)
							writer.Begin = frame.Begin;
						if (encoder == null)
							writer.WriteFrame(frame.Data, frame.DataOffset, frame.DataSize);
						else
							using (MemoryStream ms = new MemoryStream(frame.Data, frame.DataOffset, frame.DataSize))
							using (Image img = Image.FromStream(ms))
							using (Bitmap bmp = new Bitmap(f.Width, f.Height, PixelFormat.Format32bppArgb))
							{
								using (Graphics g = Graphics.FromImage(bmp))
									g.DrawImage(img, 0, 0, f.Width, f.Height);
								BitmapData data = bmp.LockBits(new Rectangle(0, 0, f.Width, f.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
								try
								{
									encoder.DeliverFrame(new FrameInfo { Start = frame.Begin, Stop = frame.End, Type = FrameType.CCFT_Image, IsFirstFrame = first }, (byte*)data.Scan0);
								}
								finally
								{
									bmp.UnlockBits(data);
								}
							}
						first = false;
						Interlocked.Exchange(ref current, frame.Begin);
					}
					finally
					{
						frame.Release();
					}
				}
				if (!stopRequested)
				{
					encoder?.AnnounceEndOfStream();
					Interlocked.Exchange(ref current, end);
				}
			}
			catch (Exception ex)
			{
				CCLogger.LogFormat(Level.Exception, "Export of {0} failed: {1}", player, ex.Message);
				running = false;
			}
		}

		/// <summary>The next frame; null at the end of the source or on Stop.</summary>
		private CVideoFrame NextFrame()
		{
			if (!(source is CReplayStreamSink sink))
				return source.GetNextFrame();
			CVideoFrame frame;
			while ((frame = sink.GetNextFrame(true)) == null && !sink.IsEos && !stopRequested)
				Thread.Sleep(10);
			return frame;
		}
	}
}
