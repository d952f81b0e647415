/*
 * Creates and releases the unmanaged blocks behind an NVIDIA encoder. Initialize allocates zeroed
 * blocks once, writes the picture geometry into the parameter block on every call, and hands the
 * encoder, parameters, allocator and sink to Module1.InitializeNvEncoder. The sink pointer is the
 * key the encoded frames are filed under. ReleaseNativeEncoder later frees each of those blocks
 * through Module1.delete.
 */
using System.Threading;
using qualelia.Capture.Utility;

namespace qualelia.Capture.Encoders
{
	unsafe internal partial class CNvidiaEncoder
	{
		public CNvidiaEncoder(IEncOutputDevice ccam) : base(ccam)
		{
		}

		public override bool Initialize(EncoderConfig encConfig, IWCFValidationCallback cb)
		{
			config = new EncoderConfig(encConfig);
			// The allocation is guarded by pNvEncoder alone. The shared or local choice is
			// therefore fixed by the first Initialize's config, and later calls keep it.
			if (pNvEncoder == null)
			{
				pInputParams = (_EncodeConfig*)CIntelEncoder.Alloc(sizeof(_EncodeConfig));
				pNvEncoder = (CNvEncoder*)CIntelEncoder.Alloc(sizeof(CNvEncoder));
				pSink = (INvFrameSink*)CIntelEncoder.Alloc(sizeof(INvFrameSink));
				pNvLogger = (CNvidiaLogger*)CIntelEncoder.Alloc(sizeof(CNvidiaLogger));
				if (config.UseSharedMemory)
				{
					pUnsafeShared = (CUnsafeSharedMemNvEncoder*)CIntelEncoder.Alloc(sizeof(CUnsafeSharedMemNvEncoder));
					// pUnmanagedEnc only aliases one of the two blocks and owns nothing itself.
					pUnmanagedEnc = (INvBufferAllocator*)pUnsafeShared;
				}
				else
				{
					pUnsafeLocal = (CUnsafeLocalMemNvEncoder*)CIntelEncoder.Alloc(sizeof(CUnsafeLocalMemNvEncoder));
					pUnmanagedEnc = (INvBufferAllocator*)pUnsafeLocal;
				}
			}
			pInputParams->Width = config.Width;
			pInputParams->Height = config.Height;
			pInputParams->FourCC = config.InputFourCC;
			_NVENCSTATUS st = Module1.InitializeNvEncoder(pNvEncoder, pInputParams, pUnmanagedEnc, pSink);
			statusCode = (int)st;
			// state becomes 2 only on success; failures leave it unchanged and report the status
			// text.
			if (st == _NVENCSTATUS.NV_ENC_SUCCESS)
			{
				Interlocked.Exchange(ref state, 2);
				return true;
			}
			ReportSafe(cb, WCFValidationMessageType.Error, NvStatusToString((int)st));
			return false;
		}

		private void ReleaseNativeEncoder()
		{
			// The exchange lets only the first call continue, so repeated or concurrent releases
			// never free a block twice.
			if (Interlocked.Exchange(ref iDisposed, 1) != 0)
			{
				return;
			}
			// Deinitialize runs while the parameter, encoder and sink blocks are still allocated.
			Deinitialize();
			if (pInputParams != null) { Module1.delete(pInputParams, (ulong)sizeof(_EncodeConfig)); pInputParams = null; }
			if (pNvEncoder != null) { Module1.delete(pNvEncoder, (ulong)sizeof(CNvEncoder)); pNvEncoder = null; }
			if (pSink != null) { Module1.delete(pSink, (ulong)sizeof(INvFrameSink)); pSink = null; }
			if (pNvLogger != null) { Module1.delete(pNvLogger, (ulong)sizeof(CNvidiaLogger)); pNvLogger = null; }
			if (pUnsafeShared != null) { Module1.delete(pUnsafeShared, (ulong)sizeof(CUnsafeSharedMemNvEncoder)); pUnsafeShared = null; }
			if (pUnsafeLocal != null) { Module1.delete(pUnsafeLocal, (ulong)sizeof(CUnsafeLocalMemNvEncoder)); pUnsafeLocal = null; }
			// This pointer is cleared without a delete because its block was already freed through
			// pUnsafeShared or pUnsafeLocal.
			pUnmanagedEnc = null;
		}

		/// <summary>The JPEG frames the stand-in device has handed to this encoder's output.</summary>
		internal unsafe System.Collections.Generic.List<byte[]> Frames => Module1.Frames((System.IntPtr)pSink);
	}
}
