// Managed stand-in for the native DirectShow/Direct3D graph (CDSGraphManager) of the mixed assembly: a render
// thread takes frames from a source, decodes them with System.Drawing, paces them, paints them into the player's
// render target and calls the player back. ImagesSource and AviFileSource are the two local sources.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using qualelia.CaptureCAM.Data;
using qualelia.CaptureCAM.Filters;
using qualelia.CaptureCAM.Streaming;
using qualelia.CaptureCAM.Utility;

namespace qualelia.CaptureCAM.PlayerComponents
{
	internal sealed class GraphStandIn : IDisposable
	{
		private readonly CCPlayer player;
		private GCHandle handle;
		private readonly object sync = new object();
		private readonly AutoResetEvent wake = new AutoResetEvent(false);
		private INetworkSink source;
		private VideoFormat format;
		private bool replay, built;
		private Thread thread;
		private volatile bool stopping;
		private System.Threading.Timer watchdog;
		private Control target;
		private int invalidatePending;

		// play state: generation drops frames taken before a Goto/Flush; the anchor paces replay
		private bool reverse, paused, gotoPending, showOne, notifyPlaying, anchorNext, eos, lost;
		private double speed = 1;
		private int generation;
		private long anchorBegin;
		private readonly Stopwatch anchorTime = new Stopwatch();
		private DateTime lastArrival;
		private GraphStandIn master;

		// shown frame and painting
		private Bitmap frame, overlay, privacyMask;
		private long currentTimeCode;
		private Rectangle sourceRect;
		private int rotation;
		private bool flip, overlayShown;
		private Color overlayKey;
		private float overlayAlpha = 1, brightness, contrast = 1, hue, saturation = 1;
		private Size lastTargetSize;

		private int framesShown, framesDropped, fpsCount;
		private double fps;
		private readonly Stopwatch fpsTime = Stopwatch.StartNew();

		public GraphStandIn(CCPlayer player)
		{
			this.player = player;
			handle = GCHandle.Alloc(this);
		}

		public GraphStandIn(CCPlayer player, Guid subType, bool flag) : this(player)
		{
		}

		internal IntPtr Handle => GCHandle.ToIntPtr(handle);

		public static unsafe GraphStandIn From(CDSGraphManager* g) =>
			g == null || g->handle == IntPtr.Zero ? null : (GraphStandIn)GCHandle.FromIntPtr(g->handle).Target;

		public bool Build(INetworkSink source, VideoFormat format, bool replay)
		{
			if (source == null || format == null)
				return false;
			Destroy();
			lock (sync)
			{
				(source as ImagesSource)?.Start(player.GotoTimeCode);
				this.source = source;
				this.format = format;
				this.replay = replay;
				target = player.Controls.OfType<CCRenderTarget>().FirstOrDefault();
				reverse = paused = gotoPending = eos = lost = false;
				notifyPlaying = anchorNext = showOne = true;
				speed = source is LocalSource ? 0 : 1; // a local source shows its first frame and waits for the first Goto
				built = true;
			}
			return true;
		}

		public void Run()
		{
			if (!built || IsRunning)
				return;
			stopping = false;
			lastArrival = DateTime.UtcNow;
			if (!replay)
				watchdog = new System.Threading.Timer(CheckVideoLost, null, 1000, 1000);
			thread = new Thread(RenderLoop) { IsBackground = true, Name = "graph stand-in render thread" };
			thread.Start();
		}

		public void Stop()
		{
			Thread t = thread;
			if (t == null)
				return;
			stopping = true;
			source?.UnBlock();
			wake.Set();
			if (t != Thread.CurrentThread)
				t.Join(5000);
			watchdog?.Dispose();
			watchdog = null;
			thread = null;
		}

		/// <summary>Tears down the built pipeline; the object stays for the next Build.</summary>
		public void Destroy()
		{
			Stop();
			lock (sync)
			{
				if (source is LocalSource)
					source.Close();
				source = null;
				built = false;
				frame?.Dispose();
				frame = null;
				overlay?.Dispose();
				overlay = null;
				currentTimeCode = 0;
			}
			Invalidate();
		}

		public bool IsRunning => thread != null && thread.IsAlive;

		internal bool IsBuilt => built;

		public void Flush()
		{
			lock (sync)
			{
				generation++;
				notifyPlaying = showOne = anchorNext = true;
				eos = false;
			}
			wake.Set();
		}

		public void Goto(long ts, bool reverse, double speed)
		{
			lock (sync)
			{
				(source as LocalSource)?.Seek(ts, reverse);
				this.reverse = reverse;
				this.speed = speed;
				generation++;
				gotoPending = notifyPlaying = showOne = anchorNext = true;
				eos = false;
			}
			wake.Set();
		}

		public void SetSpeed(bool reverse, double speed)
		{
			lock (sync)
			{
				if (reverse != this.reverse && currentTimeCode != 0 && source is LocalSource local)
				{
					local.Seek(currentTimeCode + (reverse ? -1 : 1) * format.FrameDuration, reverse);
					generation++;
					eos = false;
				}
				this.reverse = reverse;
				this.speed = speed;
				SetAnchor(currentTimeCode);
			}
			wake.Set();
		}

		public void Pause(bool pause)
		{
			lock (sync)
			{
				paused = pause;
				SetAnchor(currentTimeCode);
			}
			wake.Set();
		}

		public long CurrentTimeCode => Interlocked.Read(ref currentTimeCode);

		/// <summary>Begin of the frame next to the shown one in the play direction; 0 when unknown.</summary>
		public long SeekTimeCode
		{
			get
			{
				long current = CurrentTimeCode;
				VideoFormat f = format;
				return current == 0 || f == null ? 0 : current + (player.IsReversePlay ? -1 : 1) * f.FrameDuration;
			}
		}

		public void SetSourceRectangle(Rectangle rect)
		{
			lock (sync)
				sourceRect = rect;
			Invalidate();
			Post(player.OnRedrawOverlay);
		}

		public void SetVideoMode(int rotation, bool flip)
		{
			lock (sync)
			{
				this.rotation = rotation;
				this.flip = flip;
			}
			Invalidate();
		}

		public void SetOverlay(Bitmap overlay, Color key, float alpha)
		{
			lock (sync)
			{
				this.overlay?.Dispose();
				this.overlay = overlay;
				overlayKey = key;
				overlayAlpha = alpha;
				overlayShown = overlay != null;
			}
			Invalidate();
		}

		internal void ShowOverlay(bool shown, float alpha)
		{
			lock (sync)
			{
				overlayShown = shown;
				if (shown)
					overlayAlpha = alpha;
			}
			Invalidate();
		}

		/// <summary>The graph owns the mask; null clears it.</summary>
		internal Bitmap PrivacyMask
		{
			get { return privacyMask; }
			set
			{
				lock (sync)
					privacyMask = value;
				Invalidate();
			}
		}

		/// <summary>ProcAmp values: 1 brightness, 2 contrast, 4 hue, 8 saturation.</summary>
		internal void SetImageAdjustment(uint prop, float v)
		{
			lock (sync)
			{
				switch (prop)
				{
					case 1: brightness = v; break;
					case 2: contrast = v; break;
					case 4: hue = v; break;
					case 8: saturation = v; break;
				}
			}
			Invalidate();
		}

		public void AttachSlave(GraphStandIn slave)
		{
			if (slave != null && slave != this)
				slave.master = this;
		}

		public void DetachFromMaster()
		{
			master = null;
			lock (sync)
				anchorNext = true;
		}

		public int FramesShown => framesShown;

		public int FramesDropped => framesDropped;

		public double Fps => fps;

		public void ResetCounters()
		{
			framesShown = framesDropped = fpsCount = 0;
			fps = 0;
			fpsTime.Restart();
		}

		internal void Refresh() => Invalidate();

		/// <summary>A copy of the shown frame with the privacy mask applied; null before the first frame.</summary>
		internal Bitmap GetCurrentImage()
		{
			lock (sync)
				return frame == null ? null : Compose(false);
		}

		public void Paint(Graphics g, Rectangle rect)
		{
			bool resized;
			lock (sync)
			{
				resized = rect.Size != lastTargetSize;
				lastTargetSize = rect.Size;
				if (frame == null)
					g.FillRectangle(Brushes.Black, rect);
				else
					using (Bitmap view = Compose(true))
					{
						g.InterpolationMode = InterpolationMode.Bilinear;
						g.DrawImage(view, rect);
					}
				if (overlay != null && overlayShown)
					using (ImageAttributes ia = new ImageAttributes())
					{
						ia.SetColorKey(overlayKey, overlayKey);
						ia.SetColorMatrix(new ColorMatrix { Matrix33 = overlayAlpha });
						g.DrawImage(overlay, rect, 0, 0, overlay.Width, overlay.Height, GraphicsUnit.Pixel, ia);
					}
			}
			if (resized)
				Post(player.OnRedrawOverlay);
		}

		public void Dispose()
		{
			Destroy();
			if (handle.IsAllocated)
				handle.Free();
		}

		private void SetAnchor(long begin)
		{
			anchorBegin = begin;
			anchorTime.Restart();
			anchorNext = begin == 0;
		}

		/// <summary>The view: source rectangle, image adjustment, privacy mask, rotation/flip; else the whole frame with the mask.</summary>
		private Bitmap Compose(bool view)
		{
			Rectangle full = new Rectangle(Point.Empty, frame.Size);
			Rectangle r = view ? Rectangle.Intersect(sourceRect, full) : full;
			if (r.Width <= 0 || r.Height <= 0)
				r = full;
			Bitmap bmp = new Bitmap(r.Width, r.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bmp))
			using (ImageAttributes ia = view ? Adjustment() : null)
			{
				g.DrawImage(frame, new Rectangle(0, 0, r.Width, r.Height), r.X, r.Y, r.Width, r.Height, GraphicsUnit.Pixel, ia);
				if (privacyMask != null)
					g.DrawImage(privacyMask, new Rectangle(-r.X, -r.Y, full.Width, full.Height));
			}
			if (view && (rotation != 0 || flip))
			{
				// libgdiplus leaves a bitmap that a Graphics has drawn into unflipped; its clone turns
				Bitmap turned = (Bitmap)bmp.Clone();
				bmp.Dispose();
				bmp = turned;
				bmp.RotateFlip((RotateFlipType)(rotation / 90 % 4 + (flip ? 4 : 0)));
			}
			return bmp;
		}

		/// <summary>Brightness adds v/255, contrast scales around mid-grey, then saturation and hue rotation.</summary>
		private ImageAttributes Adjustment()
		{
			if (brightness == 0 && contrast == 1 && hue == 0 && saturation == 1)
				return null;
			float t = 0.5f * (1 - contrast) + brightness / 255f;
			float[,] m = Identity();
			for (int i = 0; i < 3; i++)
			{
				m[i, i] = contrast;
				m[4, i] = t;
			}
			float[] lum = { 0.3086f, 0.6094f, 0.0820f };
			float[,] s = Identity();
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					s[i, j] = (1 - saturation) * lum[i] + (i == j ? saturation : 0);
			double a = hue * Math.PI / 180;
			float c = (float)Math.Cos(a), n = (float)Math.Sin(a);
			float[,] h = Identity(), rot =
			{
				{ 0.213f + c * 0.787f - n * 0.213f, 0.715f - c * 0.715f - n * 0.715f, 0.072f - c * 0.072f + n * 0.928f },
				{ 0.213f - c * 0.213f + n * 0.143f, 0.715f + c * 0.285f + n * 0.140f, 0.072f - c * 0.072f - n * 0.283f },
				{ 0.213f - c * 0.213f - n * 0.787f, 0.715f - c * 0.715f + n * 0.715f, 0.072f + c * 0.928f + n * 0.072f },
			};
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
					h[i, j] = rot[j, i];
			m = Multiply(Multiply(m, s), h);
			ImageAttributes ia = new ImageAttributes();
			ia.SetColorMatrix(new ColorMatrix(Enumerable.Range(0, 5).Select(i => Enumerable.Range(0, 5).Select(j => m[i, j]).ToArray()).ToArray()));
			return ia;
		}

		private static float[,] Identity()
		{
			float[,] m = new float[5, 5];
			for (int i = 0; i < 5; i++)
				m[i, i] = 1;
			return m;
		}

		private static float[,] Multiply(float[,] a, float[,] b)
		{
			float[,] m = new float[5, 5];
			for (int i = 0; i < 5; i++)
				for (int j = 0; j < 5; j++)
					for (int k = 0; k < 5; k++)
						m[i, j] += a[i, k] * b[k, j];
			return m;
		}

		private void RenderLoop()
		{
			INetworkSink src = source;
			CReplayStreamSink replaySink = src as CReplayStreamSink;
			while (!stopping)
			{
				int gen;
				CVideoFrame f;
				lock (sync)
				{
					gen = generation;
					f = src is LocalSource ? src.GetNextFrame() : null;
				}
				if (src is LocalSource)
				{
					if (f == null)
					{
						if (showOne || !paused && Math.Abs(speed) >= 1e-6) // a held last frame is no end yet
							EndOfStream();
						wake.WaitOne();
						continue;
					}
				}
				else if (replaySink != null)
				{
					f = replaySink.GetNextFrame(true);
					if (f == null)
					{
						if (replaySink.IsEos)
							EndOfStream();
						Thread.Sleep(10);
						continue;
					}
				}
				else if ((f = src.GetNextFrame()) == null)
				{
					if (!stopping)
						Thread.Sleep(10);
					continue;
				}
				lastArrival = DateTime.UtcNow;
				lost = false;
				eos = false;
				Bitmap bmp = Decode(f, out long begin);
				if (bmp == null)
					continue;
				if (!replay && paused || !WaitUntilDue(begin, gen))
				{
					bmp.Dispose();
					framesDropped++;
					continue;
				}
				Show(bmp, begin, gen);
			}
		}

		/// <summary>Decodes an I/P frame and releases it; other frame types go to the player.</summary>
		private Bitmap Decode(CVideoFrame f, out long begin)
		{
			begin = f.Begin;
			Bitmap bmp = null;
			try
			{
				if (f.Type == FrameType.CCCmd)
				{
					VideoFormat newFormat = VideoFormat.FromByteArray(f.Data);
					long time = f.Begin;
					Post(() => player.SetNewFormat(newFormat, time));
				}
				else if (f.Type == FrameType.NoRecords)
				{
					CNoRecordsVideoFrame noRecords = f as CNoRecordsVideoFrame;
					NoRecordsType type = noRecords?.NoRecType ?? NoRecordsType.NoData;
					string message = noRecords?.ErrorMessage;
					notifyPlaying = true;
					Post(() => player.OnVideoNoRecordsWithMessage(type, message));
				}
				else
					using (MemoryStream ms = new MemoryStream(f.Data, f.DataOffset, f.DataSize))
					using (Image img = Image.FromStream(ms))
						bmp = new Bitmap(img);
			}
			catch (OutOfMemoryException)
			{
				Post(player.OnOutOfMemory);
			}
			catch (Exception ex)
			{
				CCLogger.LogFormat(qualelia.Logging.Level.Warning, "Frame at {0} could not be decoded: {1}", begin, ex.Message);
			}
			f.Release();
			return bmp;
		}

		/// <summary>Waits for the frame's turn: live at once, a slave after its master, replay by the Begin distance ÷ |speed|.</summary>
		private bool WaitUntilDue(long begin, int gen)
		{
			while (!stopping && gen == generation)
			{
				long due;
				bool lagging = false;
				GraphStandIn m = master;
				lock (sync)
				{
					if (m != null && m.built)
						due = (reverse ? m.CurrentTimeCode <= begin : m.CurrentTimeCode >= begin) ? 0 : 10;
					else if (!replay || showOne || anchorNext)
						due = 0;
					else if (paused || Math.Abs(speed) < 1e-6)
						due = 100;
					else
					{
						due = (long)(Math.Abs(begin - anchorBegin) / 10000.0 / Math.Abs(speed)) - anchorTime.ElapsedMilliseconds;
						lagging = due < -1000;
						if (lagging)
							anchorNext = true;
					}
				}
				if (lagging)
					unsafe
					{
						long* p = (long*)Module1.@new(8);
						*p = CurrentTimeCode;
						player.OnVideoLagging(p);
					}
				if (due <= 0)
					return true;
				wake.WaitOne((int)Math.Min(due, 100));
			}
			return false;
		}

		private void Show(Bitmap bmp, long begin, int gen)
		{
			bool gotoDone, playing;
			lock (sync)
			{
				if (stopping || gen != generation)
				{
					bmp.Dispose();
					return;
				}
				frame?.Dispose();
				frame = bmp;
				Interlocked.Exchange(ref currentTimeCode, begin);
				if (anchorNext || showOne)
				{
					anchorBegin = begin;
					anchorTime.Restart();
					anchorNext = false;
				}
				showOne = false;
				gotoDone = gotoPending;
				playing = notifyPlaying;
				gotoPending = notifyPlaying = false;
				framesShown++;
				fpsCount++;
				if (fpsTime.ElapsedMilliseconds >= 1000)
				{
					fps = fpsCount * 1000.0 / fpsTime.ElapsedMilliseconds;
					fpsCount = 0;
					fpsTime.Restart();
				}
			}
			if (gotoDone)
				player.OnGotoComplete();
			if (playing)
				Post(player.OnVideoPlaying);
			int w = bmp.Width, h = bmp.Height;
			if (w != format.Width || h != format.Height)
				Post(() => player.OnImageSizeChanged(w, h));
			Invalidate();
		}

		private void EndOfStream()
		{
			if (eos)
				return;
			eos = notifyPlaying = true;
			Post(() => player.OnVideoNoRecords(NoRecordsType.EndOfStreamReached));
		}

		private void CheckVideoLost(object state)
		{
			if (!lost && DateTime.UtcNow - lastArrival > TimeSpan.FromSeconds(5))
			{
				lost = notifyPlaying = true;
				Post(player.OnVideoLost);
			}
		}

		private void Post(Action action)
		{
			try
			{
				if (player.IsHandleCreated && !player.IsDisposed)
					player.BeginInvoke(action);
			}
			catch (InvalidOperationException)
			{
			}
		}

		private void Invalidate()
		{
			Control t = target;
			if (t == null || Interlocked.Exchange(ref invalidatePending, 1) == 1)
				return;
			try
			{
				t.BeginInvoke(new Action(() =>
				{
					invalidatePending = 0;
					t.Invalidate();
				}));
			}
			catch (InvalidOperationException)
			{
				invalidatePending = 0;
			}
		}
	}

	/// <summary>A local recording for Replay: Count frames, frame i at First + i × FrameDuration.</summary>
	internal abstract class LocalSource : INetworkSink
	{
		protected long first;
		private int next;
		private bool reverse;

		public VideoFormat Format { get; protected set; }

		protected abstract int Count { get; }

		protected abstract byte[] Read(int i);

		/// <summary>Before the first frame → the first; past the last → end of stream.</summary>
		public void Seek(long ts, bool reverse)
		{
			this.reverse = reverse;
			long i = (long)Math.Floor((ts - first) / (double)Format.FrameDuration);
			next = i < 0 ? 0 : (int)Math.Min(i, Count);
		}

		public CVideoFrame GetNextFrame()
		{
			if (next < 0 || next >= Count)
				return null;
			int i = next;
			next += reverse ? -1 : 1;
			long begin = first + i * Format.FrameDuration;
			return new CVideoFrame(Read(i), FrameType.I) { Begin = begin, End = begin + Format.FrameDuration };
		}

		public void UnBlock() { }

		public void ClearBuffer() { }

		public void KeepAlive() { }

		public virtual void Close() { }
	}

	/// <summary>The images of a folder (jpg, png, bmp) in name order, 400000 apart from the player's goto time.</summary>
	internal sealed class ImagesSource : LocalSource
	{
		private static readonly string[] Extensions = { ".jpg", ".jpeg", ".png", ".bmp" };
		private readonly List<StillImage> images;

		public ImagesSource(string folder)
		{
			images = (Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0])
				.Where(f => Extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
				.OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => new StillImage { SourceFilename = f }).ToList();
			if (images.Count > 0)
				using (Image img = Image.FromFile(images[0].SourceFilename))
					Format = new VideoFormat { Width = img.Width, Height = img.Height, FrameDuration = 400000, ColorFormat = MjpegAviReader.MJPG, GopSize = 1 };
		}

		internal void Start(long t0)
		{
			first = t0;
			for (int i = 0; i < images.Count; i++)
				images[i].Timestamp = t0 + i * Format.FrameDuration;
		}

		protected override int Count => images.Count;

		protected override byte[] Read(int i) => File.ReadAllBytes(images[i].SourceFilename);
	}

	/// <summary>An MJPEG-AVI written by MjpegAviWriter (an export).</summary>
	internal sealed class AviFileSource : LocalSource
	{
		private readonly MjpegAviReader reader;

		public AviFileSource(string path)
		{
			reader = new MjpegAviReader(path);
			first = reader.Begin;
			Format = new VideoFormat { Width = reader.Width, Height = reader.Height, FrameDuration = reader.FrameDuration, ColorFormat = MjpegAviReader.MJPG, GopSize = 1 };
		}

		protected override int Count => reader.FrameCount;

		protected override byte[] Read(int i) => reader.ReadFrame(i);

		public override void Close() => reader.Dispose();
	}
}
