using Utilities.Device;
using QUALETRO.Types;
using System;
using System.Reflection;
using log4net;


namespace QUALETRO.Device
{
	/// <summary>
	/// Periodic snapshotting based on link to ext module
	/// </summary>
	public class PeriodicSnapshot : IDisposable
	{
		#region Data members

		static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));

		#endregion

		/// <summary>
		/// Zero means no external module exists; Stop relies on this.
		/// </summary>
		ulong externalModuleHandle;
		/// <summary>
		/// The native side holds only a function pointer, so this field keeps the delegate from
		/// being collected while the module lives.
		/// </summary>
		NativeMethods.Xmsl_NextBufferCb lowLevelCallbackDelegate;  //Keeping this delegate alive
		NativeMethods.Xmsl_ImageFileFormat nativeImageFileFormat = NativeMethods.Xmsl_ImageFileFormat.Unknown;
		string filePath;


		/// <summary>
		/// Update the image file periodically (every 'timePeriod')
		/// Note: If write is still busy from the previous snapshot then new snapshot is discarded
		/// </summary>
		public Result Start(IntPtr sessionHandle, ulong sourceModuleHandle, string imageFilePath, ImageFileFormat imageFileFormat,
			uint snapshotWidth, TimeSpan timePeriod)
		{
			// Any earlier module is destroyed first, so a restart never leaves two modules writing
			// the same file.
			Stop();

			if (sessionHandle == IntPtr.Zero || sourceModuleHandle == 0 || (imageFileFormat != ImageFileFormat.PNG && imageFileFormat != ImageFileFormat.JPEG)
				|| snapshotWidth == 0 || timePeriod.Milliseconds < 0)
			{
				return new Result(ResultValue.InvalidParameters);
			}

			filePath = imageFilePath;
			nativeImageFileFormat = NativeConverters.ToNative(imageFileFormat);

			//Get source frame's parameters
			NativeMethods.Xmsl_Size sourceFrameSize = new NativeMethods.Xmsl_Size();
			NativeMethods.Xmsl_FrameRate sourceFrameRate = new NativeMethods.Xmsl_FrameRate();
			NativeMethods.Xmsl_PixelFormat sourcePixelFormat = NativeMethods.Xmsl_PixelFormat.XmslPixFmt_YUV420_8;

			LowLevelReturnCode lowLevelResult = NativeMethods.Xmsl_GetVideoFrameInfo(
				sourceModuleHandle,
				ref sourceFrameSize, ref sourceFrameRate, ref sourcePixelFormat);

			if (lowLevelResult == LowLevelReturnCode.Ok)
			{
				//Resize frame, keeping aspect ratio the same. (Don't exceed initial dimensions).
				var frameWidth = Math.Min(snapshotWidth, sourceFrameSize.m_uiWidth);
				// Height keeps the source aspect ratio and is at least 1. Example: 1920x1080
				// source at width 480 gives 480x270.
				var frameHeight = Math.Max(1, (frameWidth * sourceFrameSize.m_uiHeight) / sourceFrameSize.m_uiWidth);
				NativeMethods.Xmsl_Size trimmedFrameSize = new NativeMethods.Xmsl_Size(frameWidth, frameHeight);

				//Create external module to forward captured buffers
				lowLevelCallbackDelegate = LowLevelNextBufferCallback;  //Keep to prevent garbage collection
				NativeMethods.Xmsl_ExternalParam externalParam = new NativeMethods.Xmsl_ExternalParam()
				{
					m_oParamHdr = new NativeMethods.Xmsl_ModuleParamHdr()
					{
						m_eType = NativeMethods.Xmsl_ModuleType.Dst_External,
						m_pvPrivateData = IntPtr.Zero
					},

					m_oFrameRate = sourceFrameRate,
					m_oFrameSize = trimmedFrameSize,
					m_oPixelFormatAndColorSpace = NativeMethods.CombinePixelFormatAndColorSpace(
						NativeMethods.Xmsl_PixelFormat.XmslPixFmt_ARGB_8,
						NativeMethods.Xmsl_ColorSpace.XmslColSpace_Bt709)
					,
					m_pfnNextBufferCb = lowLevelCallbackDelegate
				};
				lowLevelResult = NativeMethods.Xmsl_CreateModule(sessionHandle, ref externalParam, out externalModuleHandle);

				if (lowLevelResult == LowLevelReturnCode.Ok)
				{

					//Connect to source module (video mode and frame rate fps divider are to allow slowing down the snapshot rate)
					ulong divisor = (((ulong)timePeriod.TotalMilliseconds) * sourceFrameRate.m_uiNumerator) / (sourceFrameRate.m_uiDenominator * 1000ul);
					NativeMethods.Xmsl_ModLinkVideoParam modLinkVideoParam = new NativeMethods.Xmsl_ModLinkVideoParam()
					{
						m_oHdr = new NativeMethods.Xmsl_ModLinkParamHdr()
						{
							m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Video,
						},
						m_uiActiveParams =
							NativeMethods.ModLinkVideoActiveParams.m_bScaleType |
							NativeMethods.ModLinkVideoActiveParams.m_bFpsDivisor,
						m_eScaleType = NativeMethods.Xmsl_ScaleType.XmslScType_Fit,
						m_uiFpsDivisor = Math.Max(1u, (uint)divisor)
					};
					lowLevelResult = NativeMethods.Xmsl_ConnectModule(sourceModuleHandle, externalModuleHandle, 0, ref modLinkVideoParam, IntPtr.Zero);
				}
			}
			// Logged on every path after validation, including failures from either native call.
			Log.Info($"PeriodicSnapshot: Start({sourceModuleHandle}, {imageFilePath}, {imageFileFormat}, {snapshotWidth}, {timePeriod}) returned {lowLevelResult}.");

			return new Result(lowLevelResult == LowLevelReturnCode.Ok ? ResultValue.Success : ResultValue.LowLevelFailed);
		}

		public void Stop()
		{
			if (externalModuleHandle != 0)
			{
				NativeMethods.Xmsl_DestroyModule(externalModuleHandle);
				externalModuleHandle = 0;
			}
		}

		#region IDisposable implementation

		public void Dispose()
		{
			Stop();
		}

		#endregion

		/// <summary>
		/// Runs on a native thread for each captured buffer; writes a snapshot only when no write
		/// is pending.
		/// </summary>
		private IntPtr LowLevelNextBufferCallback(IntPtr pvUserData, IntPtr hBuffer, IntPtr puiTsUsec, bool bEos)
		{
			if (hBuffer != IntPtr.Zero && !bEos)
			{
				//Prevent clogging of pipeline (e.g. we are still writing and do not other frame)
				if (NativeMethods.Xmsl_GetWriteFrameWaitingCount(externalModuleHandle) == 0)
				{
					NativeMethods.Xmsl_WriteNextFrameToImageFile(externalModuleHandle, filePath, nativeImageFileFormat, false);
				}
				else
				{
					Log.Info($"PeriodicSnapshot: Previous snapshot not completed. Skip buffer...");
				}
			}

			// The input handle is always returned, even when the buffer is skipped or marks end of
			// stream.
			return hBuffer; //Tell the driver to automatically dispose of the buffer by passing back the input buffer handle
		}
	}
}
