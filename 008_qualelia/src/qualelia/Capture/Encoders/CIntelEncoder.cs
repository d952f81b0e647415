/*
 * Wraps a native encoding pipeline behind the CEncoder contract, holding raw pointers to the
 * pipeline, its input parameters, an encoder object and a logger. EncodeFrame forwards each frame
 * to the pipeline. If the device is lost or fails, it resets and re-initializes the pipeline with
 * the stored input parameters and then retries once. Deinitialize flushes and then closes the
 * pipeline, and Cleanup, run by Dispose, deinitializes before freeing each native object.
 * MFXStatusToString turns native status codes into localized text, and GC.KeepAlive(this) after
 * native calls keeps the object from being collected while those calls run.
 */
using qualelia.Capture;
using qualelia.Capture.Utility;
using qualelia.CaptureCAM.Utility;
using System;

namespace qualelia.Capture.Encoders
{
	internal partial class CIntelEncoder : CEncoder, System.IDisposable
	{
		/// <summary>
		/// Input parameters that EncodeFrame reuses to re-initialize the pipeline after a device
		/// loss or failure.
		/// </summary>
		private unsafe sInputParams* pIntelInputParams;

		/// <summary>
		/// Native pipeline that every encode, flush, close and hardware query goes through; Cleanup
		/// destroys it before deleting it.
		/// </summary>
		private unsafe CEncodingPipeline* pIntelPipeline;

		private unsafe IUnsafeIntelEncoderBase* pUnmanagedEnc;

		private unsafe CIntelLogger* pIntelLogger;

		/// <summary>
		/// Deinitialize runs first so the pipeline is flushed and closed while it is still
		/// allocated. Each pointer is then freed and set to null, so its block is not freed a
		/// second time.
		/// </summary>
		private unsafe void Cleanup()
		{
			Deinitialize();
			CEncodingPipeline* ptr = pIntelPipeline;
			if (ptr != null)
			{
				Module1.CEncodingPipeline_Destroy(ptr);
				Module1.delete(ptr, 656uL);
				pIntelPipeline = null;
			}
			IUnsafeIntelEncoderBase* ptr3 = pUnmanagedEnc;
			if (ptr3 != null)
			{
				Module1.delete(ptr3, 16uL);
				pUnmanagedEnc = null;
			}
			sInputParams* ptr4 = pIntelInputParams;
			if (ptr4 != null)
			{
				Module1.delete(ptr4, 40uL);
				pIntelInputParams = null;
			}
			CIntelLogger* ptr5 = pIntelLogger;
			if (ptr5 != null)
			{
				Module1.delete(ptr5, 8uL);
				pIntelLogger = null;
			}
		}

		public override unsafe bool IsHWEncoder
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				bool result = Module1.CEncodingPipeline_bHW(pIntelPipeline);
				System.GC.KeepAlive(this);
				return result;
			}
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool Validate(EncoderConfig encConfig, IWCFValidationCallback cb, ref string errormsg)
		{
			// Checks run in order and stop at the first failure, which sets errormsg and reports
			// it through ReportSafe. Input must be NV12, YUY2 or RGBA, and width and height must
			// be nonzero and even: 1280x720 passes, while 1281x720 fails the width check.
			errormsg = string.Empty;
			if ((encConfig.InputFourCC != (int)FourCC.NV12) & (encConfig.InputFourCC != (int)FourCC.YUY2) && (encConfig.InputFourCC != (int)FourCC.RGBA))
			{
				errormsg = Localizer.GetString("Enc_Err_InvalidInputFourCC");
				CEncoder.ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				System.GC.KeepAlive(this);
				return false;
			}
			int width = encConfig.Width;
			if (width == 0)
			{
				errormsg = Localizer.Format("Enc_Error_ZeroWidth", 0);
				CEncoder.ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				System.GC.KeepAlive(this);
				return false;
			}
			int height = encConfig.Height;
			if (height == 0)
			{
				errormsg = Localizer.Format("Enc_Error_ZeroHeight", 0);
				CEncoder.ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				System.GC.KeepAlive(this);
				return false;
			}
			if (width % 2 != 0)
			{
				errormsg = Localizer.Format("Enc_Error_InvalidWidth", width, 2);
				CEncoder.ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				System.GC.KeepAlive(this);
				return false;
			}
			if (height % 2 != 0)
			{
				errormsg = Localizer.Format("Enc_Error_InvalidHeight", height, 2);
				CEncoder.ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				System.GC.KeepAlive(this);
				return false;
			}
			// Clamps the requested bitrate to a range that depends on pixel count. For 1920x1080,
			// pixelCount is 2,073,600, so the bitrate is kept between 49 and 12,441,600. This is the only
			// setting Validate changes in encConfig.
			ulong pixelCount = (ulong)(height * width);
			encConfig.Bitrate = Math.Min((int)(pixelCount * 6000uL / 1000uL), Math.Max((int)(pixelCount * 12uL / 500uL / 1000uL), encConfig.Bitrate));
			// The bitrate clamp above has already been written into encConfig even when this check
			// fails.
			if (encConfig.BitrateControl == BitrateControlType.Invalid)
			{
				errormsg = Localizer.GetString("Enc_Error_InvalidBitrateControl");
				CEncoder.ReportSafe(cb, WCFValidationMessageType.Error, errormsg);
				System.GC.KeepAlive(this);
				return false;
			}
			return true;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override unsafe bool EncodeFrame(void* pBuffer, ulong timeStamp, void* pBufferUV, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool forceKeyFrame)
		{
			global::mfxStatus mfxStatus = Module1.CEncodingPipeline_EncodeFrame(pIntelPipeline, (byte*)pBuffer, timeStamp, (byte*)pBufferUV, forceKeyFrame);
			// statusCode keeps the first attempt's status; the retry result below only decides the
			// return value.
			statusCode = (int)mfxStatus;
			// Only device loss or device failure triggers recovery. The output device gets a
			// warning, the pipeline is reset and re-initialized from pIntelInputParams, and the
			// frame is encoded once more. A failed reset or init is reported as an error and ends
			// the call with false.
			if (mfxStatus == global::mfxStatus.MFX_ERR_DEVICE_LOST || mfxStatus == global::mfxStatus.MFX_ERR_DEVICE_FAILED)
			{
				outputDevice.OnEncoderWarning(MFXStatusToString((int)mfxStatus));
				global::mfxStatus mfxStatus2 = Module1.CEncodingPipeline__ResetIntel(pIntelPipeline);
				if (mfxStatus2 != 0)
				{
					outputDevice.OnEncoderError(MFXStatusToString((int)mfxStatus2));
					System.GC.KeepAlive(this);
					return false;
				}
				global::mfxStatus mfxStatus3 = Module1.CEncodingPipeline__Init(pIntelPipeline, pIntelInputParams);
				if (mfxStatus3 != 0)
				{
					outputDevice.OnEncoderError(MFXStatusToString((int)mfxStatus3));
					System.GC.KeepAlive(this);
					return false;
				}
				mfxStatus = Module1.CEncodingPipeline_EncodeFrame(pIntelPipeline, (byte*)pBuffer, timeStamp, (byte*)pBufferUV, forceKeyFrame);
			}
			System.GC.KeepAlive(this);
			// Any status other than MFX_ERR_NONE, including after the retry, returns false without
			// notifying the output device.
			return mfxStatus == global::mfxStatus.MFX_ERR_NONE;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override unsafe bool FlushBuffers(ref string errorMsg)
		{
			errorMsg = "";
			global::mfxStatus mfxStatus = Module1.CEncodingPipeline_FlushIntel(pIntelPipeline);
			statusCode = (int)mfxStatus;
			// A pipeline that was never initialized counts as flushed, so Deinitialize and Cleanup
			// can run on an encoder that never started.
			if (mfxStatus != 0 && mfxStatus != global::mfxStatus.MFX_ERR_NOT_INITIALIZED)
			{
				errorMsg = MFXStatusToString((int)mfxStatus);
				System.GC.KeepAlive(this);
				return false;
			}
			return true;
		}

		public override unsafe void Deinitialize()
		{
			string errorMsg = "";
			// A flush failure is only logged, and closing goes ahead regardless.
			if (!FlushBuffers(ref errorMsg))
			{
				qualelia.CaptureCAM.Utility.CCLogger.DebugFormat("Error flushing Intel encoder pipeline: {0}", errorMsg);
			}
			global::mfxStatus mfxStatus = Module1.CEncodingPipeline_closeIntel(pIntelPipeline);
			statusCode = (int)mfxStatus;
			// A not-initialized result on close is silent. Other nonzero codes are logged at debug
			// level and never reach the caller.
			if (mfxStatus != global::mfxStatus.MFX_ERR_NOT_INITIALIZED)
			{
				if (mfxStatus != 0)
				{
					qualelia.CaptureCAM.Utility.CCLogger.DebugFormat("Error closing Intel encoder pipeline: {0}", MFXStatusToString((int)mfxStatus));
				}
				System.GC.KeepAlive(this);
			}
		}

		public static string MFXStatusToString(int status)
		{
			// Every message is wrapped in the Enc_MFX_Prefix format, and a status with no case is
			// formatted through Enc_MFX_Unknown with its raw number.
			return status switch
			{
				-10000 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_MoreDataSubmitTask")), 
				-24 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_NotImplemented")), 
				-23 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_ResourceMapped")), 
				-22 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_ReallocSurface")), 
				-21 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_GpuHang")), 
				-18 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_MoreBitstream")), 
				-17 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_DeviceFailed")), 
				-16 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_UndefinedBehavior")), 
				-15 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_InvalidVideoParam")), 
				-14 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_IncompatibleVideoParam")), 
				-13 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_DeviceLost")), 
				-12 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_Aborted")), 
				-11 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_MoreSurface")), 
				-10 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_MoreData")), 
				-9 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_NotFound")), 
				-8 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_NotInitialized")), 
				-7 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_LockMemory")), 
				-6 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_InvalidHandle")), 
				-5 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_NotEnoughBuffer")), 
				-4 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_MemoryAlloc")), 
				-3 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_Unsupported")), 
				-2 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_NullPtr")), 
				-1 => Localizer.Format("Enc_MFX_Prefix", Localizer.GetString("Enc_MFX_Err_Unknown")), 
				_ => Localizer.Format("Enc_MFX_Prefix", Localizer.Format("Enc_MFX_Unknown", status)), 
			};
		}

		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// Native memory is released only on this path, when disposing is true.
			if (disposing)
			{
				Cleanup();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			// SuppressFinalize tells the runtime that no finalization is needed once cleanup has
			// run.
			System.GC.SuppressFinalize(this);
			System.GC.KeepAlive(this);
		}
	}
}
