/*
 * Defines the contract every capture encoder implements: validate a config, initialize, encode
 * frames from raw buffers, flush and deinitialize. Results are returned as single-byte booleans
 * for native callers. The class holds the output device, the active config and the last status
 * code a subclass records. ReportSafe sends a validation message either to a caller-supplied
 * callback or, when none is given, to the shared logger.
 */
using qualelia.Capture;
using qualelia.Capture.Utility;

namespace qualelia.Capture.Encoders
{
	public abstract class CEncoder
	{
		protected IEncOutputDevice outputDevice;

		protected EncoderConfig config;

		protected int statusCode;

		public abstract bool IsHWEncoder
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public abstract bool Validate(EncoderConfig encConfig, IWCFValidationCallback cb, ref string errormsg);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public abstract bool Initialize(EncoderConfig encConfig, IWCFValidationCallback cb);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public abstract unsafe bool EncodeFrame(void* pBuffer, ulong timeStamp, void* pBufferUV, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool forceKeyFrame);

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public abstract bool FlushBuffers(ref string errorMsg);

		public abstract void Deinitialize();

		public CEncoder(IEncOutputDevice ccam)
		{
			outputDevice = ccam;
			// Ensures EncType and Config never read a null config before a subclass's Initialize
			// replaces it.
			config = new EncoderConfig();
		}

		public EncoderType EncType => config.EncType;

		public EncoderConfig Config => config;

		public int StatusCode => statusCode;

		public static void ReportSafe(IWCFValidationCallback callback, WCFValidationMessageType level, string message)
		{
			if (callback != null)
			{
				// When a callback is present the message goes only there; if Report throws, the
				// exception is swallowed and the message is not logged either.
				try
				{
					callback.Report(level, message);
					return;
				}
				catch (System.Exception)
				{
					return;
				}
			}
			// Error maps to the logger's Exception level, and a level outside these three cases is
			// dropped silently.
			switch (level)
			{
			case WCFValidationMessageType.Info:
				qualelia.CaptureCAM.Utility.CCLogger.Log(qualelia.Logging.Level.Info, message);
				break;
			case WCFValidationMessageType.Warning:
				qualelia.CaptureCAM.Utility.CCLogger.Log(qualelia.Logging.Level.Warning, message);
				break;
			case WCFValidationMessageType.Error:
				qualelia.CaptureCAM.Utility.CCLogger.Log(qualelia.Logging.Level.Exception, message);
				break;
			}
		}
	}
}
