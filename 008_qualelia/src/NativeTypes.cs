// Status codes and native object types of the Intel Media SDK pipeline and the NVENC encoder.
// The objects are opaque to managed code; the parameter blocks carry the picture geometry the
// encoder was set up with.

internal enum mfxStatus
{
	MFX_ERR_NONE = 0,
	MFX_ERR_UNSUPPORTED = -3,
	MFX_ERR_NOT_INITIALIZED = -8,
	MFX_ERR_DEVICE_LOST = -13,
	MFX_ERR_DEVICE_FAILED = -17
}

internal enum _NVENCSTATUS
{
	NV_ENC_SUCCESS = 0,
	NV_ENC_ERR_NO_ENCODE_DEVICE = 1,
	NV_ENC_ERR_DEVICE_NOT_EXIST = 5,
	NV_ENC_ERR_ENCODER_NOT_INITIALIZED = 11
}

internal struct sInputParams { public int Width; public int Height; public int FourCC; }
internal struct CEncodingPipeline { }
internal struct IUnsafeIntelEncoderBase { }
internal struct CIntelLogger { }
internal struct _EncodeConfig { public int Width; public int Height; public int FourCC; }
internal struct CUnsafeLocalMemNvEncoder { }
internal struct CUnsafeSharedMemNvEncoder { }
internal struct INvBufferAllocator { }
internal struct INvFrameSink { }
internal struct CNvEncoder { }
internal struct CNvidiaLogger { }
