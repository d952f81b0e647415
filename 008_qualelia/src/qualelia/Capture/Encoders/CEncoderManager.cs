/*
 * Lazily created single manager that builds a capture encoder of a requested type around an output
 * device, tears encoders down, and reads the NVIDIA encoder version from native code.
 * CreateEncoder reports a missing device or an unknown type through the errorMsg reference and a
 * null result instead of throwing.
 */
using System;
using qualelia.Capture.Utility;

namespace qualelia.Capture.Encoders;

public class CEncoderManager
	{
		public static CEncoderManager Instance
		{
			get
			{
				if (singleton == null)
				{
					singleton = new CEncoderManager();
				}
				return singleton;
			}
		}

		public unsafe CEncoder CreateEncoder(EncoderType encType, IEncOutputDevice ccam, ref string errorMsg)
		{
			if (ccam == null)
			{
				errorMsg = qualelia.Capture.Utility.Localizer.GetString("Enc_Error_InvalidCamSource");
				return null;
			}
			CEncoder result = encType switch
			{
				EncoderType.Intel_SDK => new CIntelEncoder(ccam),
				EncoderType.Nvidia => new CNvidiaEncoder(ccam),
				EncoderType.Dummy => new CDummyEncoder(ccam),
				_ => null,
			};
			// Null here can only come from the default arm, that is, an EncoderType value not
			// listed above.
			if (result == null)
			{
				errorMsg = qualelia.Capture.Utility.Localizer.GetString("Enc_Error_InvalidEncType");
				return null;
			}
			return result;
		}

		public unsafe void DeleteEncoder(CEncoder encoder)
		{
			if (encoder != null)
			{
				// Deinitialize runs before Dispose, so the native encoder is closed while the
				// objects it uses are still held.
				encoder.Deinitialize();
				IDisposable disposable = encoder as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		public unsafe int GetNvVersion()
		{
			int result = Module1.GetNvEncoderVersion();
			GC.KeepAlive(this);
			return result;
		}

		private CEncoderManager()
		{
		}

		static CEncoderManager()
		{
		}

		private static CEncoderManager singleton;
	}
