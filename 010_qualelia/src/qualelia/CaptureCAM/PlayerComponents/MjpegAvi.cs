// The export container, written and read without any outside program: an AVI with one MJPEG video stream, the
// frame duration as its time scale and the first frame's Begin in the INFO list (ICRD).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace qualelia.CaptureCAM.PlayerComponents
{
	internal sealed class MjpegAviWriter
	{
		/// <summary>
		/// Fixed byte length of the ICRD text. The time string is zero-padded to it, so the header
		/// block keeps the same length on every write.
		/// </summary>
		private const int IcrdSize = 32;
		private static readonly ImageCodecInfo JpegCodec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
		private readonly FileStream file;
		private readonly BinaryWriter writer;
		/// <summary>
		/// One entry per frame: the offset of its 00dc chunk header from the movi fourcc, and the
		/// JPEG byte count without padding. Close turns these into idx1.
		/// </summary>
		private readonly List<KeyValuePair<long, int>> index = new List<KeyValuePair<long, int>>();
		private readonly long frameDuration;
		private long moviStart;

		public int Width, Height;

		/// <summary>Begin of the first frame (100 ns), written at Close.</summary>
		public long Begin;

		public MjpegAviWriter(string path, int width, int height, long frameDuration, long begin)
		{
			Width = width;
			Height = height;
			this.frameDuration = frameDuration;
			Begin = begin;
			file = new FileStream(path, FileMode.Create, FileAccess.Write);
			writer = new BinaryWriter(file);
			// Headers are written first with zero frames, so frames follow the movi fourcc. Close
			// rewrites them in place, which relies on every header field having a fixed size.
			WriteHeaders(0);
		}

		public int FrameCount => index.Count;

		public void WriteFrame(byte[] jpeg, int offset, int count)
		{
			index.Add(new KeyValuePair<long, int>(file.Position - moviStart, count));
			Chunk("00dc", count);
			writer.Write(jpeg, offset, count);
			// RIFF chunks are word-aligned, so an odd-length JPEG gets one zero byte that the
			// chunk size leaves out. The reader skips it with size & 1.
			if ((count & 1) != 0)
				writer.Write((byte)0);
		}

		/// <summary>A 32 bpp BGRA frame, JPEG quality 90.</summary>
		public unsafe void WriteFrame(byte* bgra32, int w, int h)
		{
			// Only the size given with the last frame reaches the header, because Close writes
			// Width and Height once.
			Width = w;
			Height = h;
			// Wraps the caller's pixels with stride w * 4, and the alpha byte is ignored. The
			// pointer must stay valid until Save returns.
			using (Bitmap bmp = new Bitmap(w, h, w * 4, PixelFormat.Format32bppRgb, (IntPtr)bgra32))
			using (MemoryStream ms = new MemoryStream())
			using (EncoderParameters ep = new EncoderParameters(1))
			{
				ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 90L);
				bmp.Save(ms, JpegCodec, ep);
				// GetBuffer can be longer than the data written, so ms.Length bounds the frame.
				WriteFrame(ms.GetBuffer(), 0, (int)ms.Length);
			}
		}

		/// <summary>Writes idx1 and patches the sizes and counts.</summary>
		public void Close()
		{
			long moviEnd = file.Position;
			// Each idx1 entry is 16 bytes: id, flags 0x10 (key frame), offset and size. Three
			// frames give a 48-byte chunk.
			Chunk("idx1", index.Count * 16);
			foreach (KeyValuePair<long, int> entry in index)
			{
				writer.Write(Encoding.ASCII.GetBytes("00dc"));
				writer.Write(0x10);
				writer.Write((int)entry.Key);
				writer.Write(entry.Value);
			}
			long end = file.Position;
			file.Position = 0;
			// The RIFF size leaves out the 8-byte RIFF header. The rewrite carries the final frame
			// count and the last frame size.
			WriteHeaders(end - 8);
			file.Position = moviStart - 4;
			// The movi LIST size runs from the movi fourcc to the end of the last frame, before
			// idx1. WriteHeaders left it as 0.
			writer.Write((int)(moviEnd - moviStart));
			writer.Close();
		}

		private void Chunk(string id, int size)
		{
			writer.Write(Encoding.ASCII.GetBytes(id));
			writer.Write(size);
		}

		private void WriteHeaders(long riffSize)
		{
			int n = index.Count;
			Chunk("RIFF", (int)riffSize);
			writer.Write(Encoding.ASCII.GetBytes("AVI "));
			Chunk("LIST", 4 + 8 + 56 + 12 + 8 + 56 + 8 + 40);
			writer.Write(Encoding.ASCII.GetBytes("hdrl"));
			Chunk("avih", 56);
			// avih holds microseconds per frame (100 ns units divided by 10, so 400000 gives
			// 40000), flag 0x10 for an index, the frame count, one stream, and width and height at
			// byte 32.
			foreach (int v in new[] { (int)(frameDuration / 10), 0, 0, 0x10, n, 0, 1, 0, Width, Height, 0, 0, 0, 0 })
				writer.Write(v);
			Chunk("LIST", 4 + 8 + 56 + 8 + 40);
			writer.Write(Encoding.ASCII.GetBytes("strl"));
			Chunk("strh", 56);
			writer.Write(Encoding.ASCII.GetBytes("vidsMJPG"));
			// After vidsMJPG, rate / scale is the frame rate: scale 400000 with rate 10000000
			// gives 25 per second. The length is the frame count.
			foreach (int v in new[] { 0, 0, 0, (int)frameDuration, 10000000, 0, n, 0, -1, 0, 0, 0 })
				writer.Write(v);
			Chunk("strf", 40);
			writer.Write(40);
			writer.Write(Width);
			writer.Write(Height);
			writer.Write((short)1);
			writer.Write((short)24);
			writer.Write(Encoding.ASCII.GetBytes("MJPG"));
			foreach (int v in new[] { Width * Height * 3, 0, 0, 0, 0 })
				writer.Write(v);
			Chunk("LIST", 4 + 8 + IcrdSize);
			writer.Write(Encoding.ASCII.GetBytes("INFO"));
			Chunk("ICRD", IcrdSize);
			byte[] text = new byte[IcrdSize];
			Encoding.ASCII.GetBytes(CCTimeConverter.ConvertToUtc(Begin).ToString("o", CultureInfo.InvariantCulture)).CopyTo(text, 0);
			writer.Write(text);
			Chunk("LIST", 0);
			writer.Write(Encoding.ASCII.GetBytes("movi"));
			// Base of every idx1 offset and of the movi LIST size.
			moviStart = file.Position - 4;
		}
	}

	internal sealed class MjpegAviReader : IDisposable
	{
		public const uint MJPG = 0x47504A4D;
		private readonly FileStream file;
		private readonly BinaryReader reader;
		private readonly List<KeyValuePair<long, int>> frames = new List<KeyValuePair<long, int>>();

		public int Width, Height;
		public long FrameDuration, Begin;

		public MjpegAviReader(string path)
		{
			file = File.OpenRead(path);
			reader = new BinaryReader(file);
			// Needs RIFF, a non-negative size and the AVI form type. The walk then covers the
			// whole file length, not the RIFF size.
			if (Id() != "RIFF" || reader.ReadInt32() < 0 || Id() != "AVI ")
				throw new InvalidDataException(path + " is not an AVI file");
			Walk(file.Length);
		}

		public int FrameCount => frames.Count;

		public byte[] ReadFrame(int i)
		{
			// Setting the position and reading must not interleave between threads that share the
			// one stream.
			lock (file)
			{
				file.Position = frames[i].Key;
				return reader.ReadBytes(frames[i].Value);
			}
		}

		public void Dispose() => reader.Close();

		private string Id() => Encoding.ASCII.GetString(reader.ReadBytes(4));

		/// <summary>Reads the chunks up to end, descending into the lists.</summary>
		private void Walk(long end)
		{
			// A chunk header needs 8 bytes, so a shorter tail ends the walk.
			while (file.Position + 8 <= end)
			{
				string id = Id();
				int size = reader.ReadInt32();
				long start = file.Position;
				if (id == "LIST")
				{
					// Skips the list type (hdrl, strl, INFO or movi) and walks the list body.
					Id();
					Walk(start + size);
				}
				else if (id == "avih")
				{
					file.Position = start + 32;
					Width = reader.ReadInt32();
					Height = reader.ReadInt32();
				}
				else if (id == "strh")
				{
					file.Position = start + 20;
					long scale = reader.ReadUInt32(), rate = reader.ReadUInt32();
					// Converts back to 100 ns per frame: scale 400000 with rate 10000000 gives
					// 400000.
					FrameDuration = scale * 10000000 / rate;
				}
				else if (id == "ICRD")
				{
					// Drops the zero padding of the 32-byte field.
					string text = Encoding.ASCII.GetString(reader.ReadBytes(size)).TrimEnd('\0');
					Begin = CCTimeConverter.ConvertToTimestamp(DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
				}
				else if (id == "00dc")
					frames.Add(new KeyValuePair<long, int>(start, size));
				// Steps past the data and its pad byte, whether or not the chunk was read.
				file.Position = start + size + (size & 1);
			}
		}
	}
}
