/*
 * Prepares the Intel pipeline for encoding. The first Initialize allocates zeroed unmanaged
 * blocks. Every call then rewrites width, height and FourCC in the parameter block and passes the
 * pipeline and parameters to Module1's init.
 */
using System.Runtime.InteropServices;
using qualelia.Capture.Utility;

namespace qualelia.Capture.Encoders
{
	internal partial class CIntelEncoder
	{
		public CIntelEncoder(IEncOutputDevice ccam) : base(ccam)
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Initialize(EncoderConfig encConfig, IWCFValidationCallback cb)
		{
			config = new EncoderConfig(encConfig);
			// The blocks are allocated only while the pipeline pointer is null, so a repeat
			// Initialize reuses them.
			if (pIntelPipeline == null)
			{
				pIntelPipeline = (CEncodingPipeline*)Alloc(656);
				pUnmanagedEnc = (IUnsafeIntelEncoderBase*)Alloc(16);
				pIntelInputParams = (sInputParams*)Alloc(40);
				pIntelLogger = (CIntelLogger*)Alloc(8);
			}
			pIntelInputParams->Width = config.Width;
			pIntelInputParams->Height = config.Height;
			pIntelInputParams->FourCC = config.InputFourCC;
			global::mfxStatus st = Module1.CEncodingPipeline__Init(pIntelPipeline, pIntelInputParams);
			statusCode = (int)st;
			// Any nonzero status fails, including positive ones; statusCode holds it either way.
			if (st != 0)
			{
				ReportSafe(cb, WCFValidationMessageType.Error, MFXStatusToString((int)st));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Zero-fills each AllocHGlobal byte; Module1.delete frees it with FreeHGlobal.
		/// </summary>
		internal static unsafe void* Alloc(int size)
		{
			byte* p = (byte*)Marshal.AllocHGlobal(size);
			for (int i = 0; i < size; i++)
			{
				p[i] = 0;
			}
			return p;
		}

		/// <summary>The JPEG frames the stand-in device has handed to this encoder's output.</summary>
		internal unsafe System.Collections.Generic.List<byte[]> Frames => Module1.Frames((System.IntPtr)pIntelPipeline);
	}
}
