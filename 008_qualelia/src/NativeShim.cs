// Stand-in for the native Intel Media SDK encoding pipeline and the NVIDIA NVENC encoder, which this
// machine does not have. It is a plain managed device: initialisation, flush and close succeed, no
// device loss is ever reported, and each frame handed to EncodeFrame goes on, as a JPEG of its
// picture, to the output the encoder was set up with (the INvFrameSink for NVIDIA, the pipeline's
// output for Intel).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

internal static unsafe class Module1
{
	// encoder or pipeline -> (its parameter block, its output)
	private static readonly Dictionary<IntPtr, KeyValuePair<IntPtr, IntPtr>> setups = new Dictionary<IntPtr, KeyValuePair<IntPtr, IntPtr>>();

	private static readonly Dictionary<IntPtr, List<byte[]>> outputs = new Dictionary<IntPtr, List<byte[]>>();

	/// <summary>The JPEG frames an output has received since it was set up.</summary>
	internal static List<byte[]> Frames(IntPtr output)
	{
		lock (setups)
		{
			return outputs.TryGetValue(output, out List<byte[]> list) ? list : new List<byte[]>();
		}
	}

	public static void delete(void* p, ulong size)
	{
		if (p != null)
		{
			Marshal.FreeHGlobal((IntPtr)p);
		}
	}

	// NvEncodeAPIGetMaxSupportedVersion form: (major << 4) | minor, here 11.1
	public static int GetNvEncoderVersion() => (11 << 4) | 1;

	public static _NVENCSTATUS InitializeNvEncoder(CNvEncoder* enc, _EncodeConfig* p, INvBufferAllocator* alloc, INvFrameSink* sink)
	{
		SetUp((IntPtr)enc, (IntPtr)p, (IntPtr)sink);
		return _NVENCSTATUS.NV_ENC_SUCCESS;
	}

	public static _NVENCSTATUS EncodeNvFrame(CNvEncoder* enc, void* buffer, ulong timestamp, bool forceKeyFrame)
	{
		Encode((IntPtr)enc, (byte*)buffer, null);
		return _NVENCSTATUS.NV_ENC_SUCCESS;
	}

	public static _NVENCSTATUS FlushNvEncoder(CNvEncoder* enc) => _NVENCSTATUS.NV_ENC_SUCCESS;

	public static _NVENCSTATUS CloseNvEncoder(CNvEncoder* enc) => _NVENCSTATUS.NV_ENC_SUCCESS;

	public static void CEncodingPipeline_Destroy(CEncodingPipeline* pipe)
	{
	}

	public static mfxStatus CEncodingPipeline__Init(CEncodingPipeline* pipe, sInputParams* p)
	{
		SetUp((IntPtr)pipe, (IntPtr)p, (IntPtr)pipe);
		return mfxStatus.MFX_ERR_NONE;
	}

	public static mfxStatus CEncodingPipeline_EncodeFrame(CEncodingPipeline* pipe, byte* y, ulong timestamp, byte* uv, bool forceKeyFrame)
	{
		Encode((IntPtr)pipe, y, uv);
		return mfxStatus.MFX_ERR_NONE;
	}

	public static mfxStatus CEncodingPipeline_FlushIntel(CEncodingPipeline* pipe) => mfxStatus.MFX_ERR_NONE;

	public static mfxStatus CEncodingPipeline_closeIntel(CEncodingPipeline* pipe) => mfxStatus.MFX_ERR_NONE;

	public static mfxStatus CEncodingPipeline__ResetIntel(CEncodingPipeline* pipe) => mfxStatus.MFX_ERR_NONE;

	public static bool CEncodingPipeline_bHW(CEncodingPipeline* pipe) => false;

	private static void SetUp(IntPtr enc, IntPtr p, IntPtr output)
	{
		lock (setups)
		{
			setups[enc] = new KeyValuePair<IntPtr, IntPtr>(p, output);
			outputs[output] = new List<byte[]>();
		}
	}

	// The parameter block starts with width, height and FourCC (sInputParams and _EncodeConfig alike).
	private static void Encode(IntPtr enc, byte* y, byte* uv)
	{
		KeyValuePair<IntPtr, IntPtr> setup;
		lock (setups)
		{
			setup = setups[enc];
		}
		int* p = (int*)setup.Key;
		int w = p[0], h = p[1], fourCC = p[2];
		if (uv == null)
		{
			uv = y + w * h;
		}
		using (Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb))
		{
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			for (int row = 0; row < h; row++)
			{
				byte* dst = (byte*)data.Scan0 + row * data.Stride;
				for (int x = 0; x < w; x++, dst += 3)
				{
					int i = row * w + x;
					if (fourCC == 1094862674) // RGBA: R, G, B, A
					{
						dst[2] = y[i * 4]; dst[1] = y[i * 4 + 1]; dst[0] = y[i * 4 + 2];
						continue;
					}
					int Y, U, V;
					if (fourCC == 844715353) // YUY2: Y0 U Y1 V
					{
						byte* q = y + (i & ~1) * 2;
						Y = y[i * 2]; U = q[1]; V = q[3];
					}
					else if (fourCC == 875836489) // I444: Y, U, V planes
					{
						Y = y[i]; U = uv[i]; V = uv[w * h + i];
					}
					else // NV12: Y plane, then interleaved UV at half resolution
					{
						byte* q = uv + (row / 2) * w + (x & ~1);
						Y = y[i]; U = q[0]; V = q[1];
					}
					dst[2] = Clamp(Y + 1.402 * (V - 128));
					dst[1] = Clamp(Y - 0.344 * (U - 128) - 0.714 * (V - 128));
					dst[0] = Clamp(Y + 1.772 * (U - 128));
				}
			}
			bmp.UnlockBits(data);
			using (MemoryStream ms = new MemoryStream())
			{
				bmp.Save(ms, ImageFormat.Jpeg);
				lock (setups)
				{
					outputs[setup.Value].Add(ms.ToArray());
				}
			}
		}
	}

	private static byte Clamp(double v) => (byte)(v < 0 ? 0 : v > 255 ? 255 : v);
}
