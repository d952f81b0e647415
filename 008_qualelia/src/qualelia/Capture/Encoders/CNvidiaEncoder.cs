/*
 * Wraps the NVIDIA hardware encoder: it validates a configuration, pushes frames to a native
 * encoder through Module1 calls, and flushes and closes that encoder again. An integer state,
 * changed with Interlocked operations, gates teardown, so Deinitialize only proceeds from 2 or 4,
 * holds 3 while flushing and closing, and then returns to 0. Native calls store their status in
 * statusCode, and NvStatusToString turns status numbers into localized text.
 * CEncoderManager.DeleteEncoder calls Deinitialize before Dispose, which releases the native
 * objects.
 */
using System;
using System.Threading;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.Utility;
using qualelia.Logging;

namespace qualelia.Capture.Encoders;

unsafe internal partial class CNvidiaEncoder : CEncoder, IDisposable
	{
		/// <summary>
		/// Wraps a localized message in the Enc_NV_Prefix format; 1 through 25 each select their
		/// own text key, while 0 or any other number falls back to the generic text, so status 10
		/// yields the prefixed out-of-memory text and 99 the generic one.
		/// </summary>
		public static string NvStatusToString(int status)
		{
			switch (status)
			{
			case 1:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_NoDevice"));
			case 2:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_UnsupportedDevice"));
			case 3:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_InvalidEncDevice"));
			case 4:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_InvalidDevice"));
			case 5:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_NotExist"));
			case 6:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_InvalidPtr"));
			case 7:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_InvalidEvent"));
			case 8:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_InvalidParam"));
			case 9:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_InvalidCall"));
			case 10:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_OutOfMemory"));
			case 11:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_NotInitialized"));
			case 12:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_UnsupportedParam"));
			case 13:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_LockBusy"));
			case 14:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_NotEnoughBuffer"));
			case 15:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_InvalidVersion"));
			case 16:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_MapFailed"));
			case 17:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_NeedMoreInput"));
			case 18:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_EncBusy"));
			case 19:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_EventNotRegistered"));
			case 20:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_Generic"));
			case 21:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_IncompClientKey"));
			case 22:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_Unimplemented"));
			case 23:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_ResRegistrationFailed"));
			case 24:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_ResNotRegistered"));
			case 25:
				return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_ResNotMapped"));
			}
			return Localizer.Format("Enc_NV_Prefix", Localizer.GetString("Enc_NV_Err_Generic"));
		}

		public override bool IsHWEncoder => true;

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure, which puts a localized
		/// message in errormsg and also sends it through the callback; true comes back with
		/// errormsg left empty.
		/// </summary>
		public override bool Validate(EncoderConfig encConfig, IWCFValidationCallback cb, ref string errormsg)
		{
			errormsg = string.Empty;
			// Only NV12, RGBA and I444 input formats are accepted.
			if (encConfig.InputFourCC != (int)FourCC.NV12 && encConfig.InputFourCC != (int)FourCC.RGBA && encConfig.InputFourCC != (int)FourCC.I444)
			{
				errormsg = Localizer.GetString("Enc_Err_InvalidInputFourCC");
				ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				return false;
			}
			int width = encConfig.Width;
			if (width == 0)
			{
				errormsg = Localizer.Format("Enc_Error_ZeroWidth", 0);
				ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				return false;
			}
			int height = encConfig.Height;
			if (height == 0)
			{
				errormsg = Localizer.Format("Enc_Error_ZeroHeight", 0);
				ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				return false;
			}
			// Both dimensions must be even, so width 1921 fails here with 2 passed as the divisor,
			// while 1920 passes.
			if (width % 2 != 0)
			{
				errormsg = Localizer.Format("Enc_Error_InvalidWidth", width, 2);
				ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				return false;
			}
			if (height % 2 != 0)
			{
				errormsg = Localizer.Format("Enc_Error_InvalidHeight", height, 2);
				ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				return false;
			}
			// Both low-latency presets are rejected whatever the other settings are.
			if (encConfig.NvidiaPreset == NvPreset.LowLatencyHP || encConfig.NvidiaPreset == NvPreset.LowLatencyHQ)
			{
				errormsg = Localizer.GetString("Enc_Error_UnsupportedPreset");
				ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				return false;
			}
			// Bitrate is compared with the maximum bitrate only for a customized preset with
			// VBRConstrained. Other combinations skip the check, and equal values pass.
			if (encConfig.NvidiaCustomizedPreset && encConfig.BitrateControl == BitrateControlType.VBRConstrained)
			{
				int bitrate = encConfig.Bitrate;
				int nvidiaMaxBitrate = encConfig.NvidiaMaxBitrate;
				if (bitrate > nvidiaMaxBitrate)
				{
					errormsg = Localizer.GetString("Enc_Error_InvalidBitrates");
					ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Encodes one frame; pBufferUV is not passed to the native call. When the native side
		/// reports the device no longer exists, it warns the output device, flushes, closes and
		/// reinitializes the encoder with the stored parameters, then retries the frame once; a
		/// failed reinitialization is reported as an encoder error and gives false.
		/// </summary>
		public override bool EncodeFrame(void* pBuffer, ulong timeStamp, void* pBufferUV, bool forceKeyFrame)
		{
			_NVENCSTATUS nvencstatus = Module1.EncodeNvFrame(pNvEncoder, pBuffer, timeStamp, forceKeyFrame);
			// statusCode keeps the first attempt's status; a retry's status only decides the
			// return value.
			statusCode = (int)nvencstatus;
			if (nvencstatus == _NVENCSTATUS.NV_ENC_ERR_DEVICE_NOT_EXIST)
			{
				outputDevice.OnEncoderWarning(NvStatusToString((int)_NVENCSTATUS.NV_ENC_ERR_DEVICE_NOT_EXIST));
				Module1.FlushNvEncoder(pNvEncoder);
				Module1.CloseNvEncoder(pNvEncoder);
				_NVENCSTATUS nvencstatus2 = Module1.InitializeNvEncoder(pNvEncoder, pInputParams, pUnmanagedEnc, pSink);
				if (nvencstatus2 != _NVENCSTATUS.NV_ENC_SUCCESS)
				{
					outputDevice.OnEncoderError(NvStatusToString((int)nvencstatus2));
					return false;
				}
				nvencstatus = Module1.EncodeNvFrame(pNvEncoder, pBuffer, timeStamp, forceKeyFrame);
			}
			return nvencstatus == _NVENCSTATUS.NV_ENC_SUCCESS;
		}

		/// <summary>
		/// Counts as success without flushing when there is no native encoder or state is 0 or 4;
		/// after a flush, an encoder that reports not being initialized also counts as success, and
		/// any other status fills errorMsg.
		/// </summary>
		public override bool FlushBuffers(ref string errorMsg)
		{
			errorMsg = "";
			CNvEncoder* ptr = pNvEncoder;
			if (ptr != null)
			{
				int currentState = state;
				if (currentState != 0 && currentState != 4)
				{
					_NVENCSTATUS nvencstatus = Module1.FlushNvEncoder(pNvEncoder);
					statusCode = (int)nvencstatus;
					switch (nvencstatus)
					{
					case _NVENCSTATUS.NV_ENC_SUCCESS:
					case _NVENCSTATUS.NV_ENC_ERR_ENCODER_NOT_INITIALIZED:
						return true;
					default:
						errorMsg = NvStatusToString((int)nvencstatus);
						return false;
					}
				}
			}
			return true;
		}

		public override void Deinitialize()
		{
			// Atomically moves state from 2 or from 4 to 3; from any other value, including 3
			// during a teardown in progress, it returns at once, so repeated or concurrent calls
			// close the native encoder only once.
			if (Interlocked.CompareExchange(ref state, 3, 2) != 2 && Interlocked.CompareExchange(ref state, 3, 4) != 4)
			{
				return;
			}
			string flushError = "";
			// State is already 3 here, so the flush runs even when teardown started from 4; a
			// flush failure is only logged and closing still goes ahead.
			if (!FlushBuffers(ref flushError))
			{
				CCLogger.LogFormat(Level.Exception, "Error flushing NVIDIA encoder: {0}", flushError);
			}
			_NVENCSTATUS nvencstatus = Module1.CloseNvEncoder(pNvEncoder);
			statusCode = (int)nvencstatus;
			switch (nvencstatus)
			{
			case _NVENCSTATUS.NV_ENC_SUCCESS:
			case _NVENCSTATUS.NV_ENC_ERR_ENCODER_NOT_INITIALIZED:
				break;
			default:
				CCLogger.LogFormat(Level.Exception, "Error closing NVIDIA encoder: {0}", NvStatusToString((int)nvencstatus));
				break;
			}
			// State returns to 0 whatever the close status was, so any later Deinitialize returns
			// early.
			Interlocked.Exchange(ref state, 0);
		}

		/// <summary>
		/// Only the disposing path releases the native objects; with disposing false nothing is
		/// freed.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseNativeEncoder();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Lifecycle value read by Deinitialize and FlushBuffers: 2 and 4 allow teardown, 3 marks
		/// teardown in progress, and 0 and 4 skip flushing.
		/// </summary>
		private int state;

		private int iDisposed;

		/// <summary>
		/// Parameters, allocator and sink are kept so that EncodeFrame can reinitialize the encoder
		/// after the device is lost.
		/// </summary>
		private _EncodeConfig* pInputParams;

		private CUnsafeLocalMemNvEncoder* pUnsafeLocal;

		private CUnsafeSharedMemNvEncoder* pUnsafeShared;

		private INvBufferAllocator* pUnmanagedEnc;

		private INvFrameSink* pSink;

		/// <summary>
		/// Handle passed to every Module1 encoder call; FlushBuffers treats null as nothing to
		/// flush.
		/// </summary>
		private CNvEncoder* pNvEncoder;

		private CNvidiaLogger* pNvLogger;
	}
