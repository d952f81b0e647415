/*
 * Stands in as an encoder that accepts every configuration and frame without producing output.
 * Validation, encoding and flushing all report success, and deinitialization does nothing. It
 * reports itself as a software encoder, and only Initialize keeps any state, replacing the base
 * class's default config.
 */
using qualelia.Capture;

namespace qualelia.Capture.Encoders
{
	internal class CDummyEncoder : CEncoder
	{
		public CDummyEncoder(IEncOutputDevice ccam): base(ccam)
		{
		}

		public override bool IsHWEncoder => false;

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Validate(EncoderConfig encConfig, IWCFValidationCallback cb, ref string errormsg)
		{
			return true;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Initialize(EncoderConfig encConfig, IWCFValidationCallback cb)
		{
			// Replacing the default config built by the base constructor makes EncType and Config
			// reflect what the caller passed.
			config = new EncoderConfig(encConfig);
			return true;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override unsafe bool EncodeFrame(void* pBuffer, ulong timeStamp, void* pBufferUV, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool forceKeyFrame)
		{
			return true;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool FlushBuffers(ref string errorMsg)
		{
			return true;
		}

		public override void Deinitialize()
		{
		}
	}
}
