/*
 * Declares managed copies of a native media library's enumerations, bit-flag sets, two small
 * structs and two Cdecl callback signatures inside the partial NativeMethods class. Interop calls
 * can then pass and receive the same integer values and memory layouts as the native side. The
 * enum values are what crosses the boundary, not their names, so members must keep their numbers.
 * Several enums pin explicit values, and some alias one value under two names.
 */
using System;
using System.Runtime.InteropServices;

namespace QUALETRO.Device
{
	partial class NativeMethods
	{
		/// <summary>
		/// Each option is its own power of two so options can be OR-ed together; m_bSrtMode sits at
		/// bit 16 (65536), and no member uses bits 4 to 15.
		/// </summary>
		[Flags]
		public enum NetChannelServerOptions
		{
			m_bEnableMaQoS = 1,
			m_bEnableSecureNetwork = 2,
			m_bNoStreaming = 4,
			m_bNoAvEncryption = 8,
			m_bSrtMode = 65536
		}

		/// <summary>
		/// Each member marks one parameter as active, so a caller sets only the bits of the
		/// parameters it supplies, for example 8 | 16 = 24 for the HLS folder and duration.
		/// </summary>
		[Flags]
		public enum NetServerExActiveParams
		{
			m_bGetLatencyStat = 1,
			m_bMulticastOnly = 2,
			m_bRtmpTimeout = 4,
			m_bHlsFolder = 8,
			m_bHlsDuration = 16,
			m_bHlsCount = 32,
			m_bHlsMaster = 64
		}

		/// <summary>
		/// The values are powers of two but the enum has no [Flags], so a combination such as
		/// m_bEventCallback | m_bDisableVin prints as "3" from ToString rather than as member
		/// names.
		/// </summary>
		public enum SessionActiveParams
		{
			m_bEventCallback = 1,
			m_bDisableVin = 2,
			m_bDisableAin = 4,
			m_bDisableVout = 8,
			m_bDisableAout = 16
		}

		[Flags]
		public enum VideoContentInfoActiveParams
		{
			m_bVideoPresent = 1,
			m_bMode = 2,
			m_bPixelFormat = 4,
			m_bEncrypted = 8,
			m_bLowLatency = 16,
			/// <summary>
			/// m_bAll is 31, the OR of the five members above; a member added later is not part of
			/// it unless it is added here too.
			/// </summary>
			m_bAll = m_bLowLatency | m_bEncrypted | m_bPixelFormat | m_bMode | m_bVideoPresent
		}

		[Flags]
		public enum VideoEncodingActiveParams
		{
			/// <summary>
			/// Bits 0 through 16 each select one encoding field, from 1 up to 65536, with no gaps.
			/// </summary>
			m_bTargetBitRate = 1,
			m_bGop = 2,
			m_bRateCtl = 4,
			m_bProfile = 8,
			m_bLossless = 16,
			m_bCbr = 32,
			m_bMaxBitRate = 64,
			m_bDoubleSlices = 128,
			m_bForceSingleSlice = 256,
			m_bMaxLatency = 512,
			m_bUseAuxEncoder = 1024,
			m_bDisableForceIdr = 2048,
			m_bDisableAdaptativeScalingList = 4096,
			m_bForceCavlc = 8192,
			m_bMinimumLevel = 16384,
			m_bAvoidNetBlocking = 32768,
			m_bSynchronizeForceIdr = 65536
		}

		[Flags]
		public enum WriteFileParamFlags
		{
			/// <summary>
			/// A file writer can enable video and audio together as 1 | 2 = 3; the fragmented MP4
			/// bits (4, 8, 16) add to that mask.
			/// </summary>
			m_bEnableVideo = 1,
			m_bEnableAudio = 2,
			m_bFragmentedMP4 = 4,
			m_bFMP4EmptyMOOV = 8,
			m_bFMP4NonBlocking = 16
		}

		[Flags]
		public enum XWindowActiveParam
		{
			m_bWindowRect = 1,
			m_bForceCtrlQOverflow = 2
		}

		public enum Xmsl_AacProfile
		{
			XmslAacProfile_Lc,
			XmslAacProfile_Hev1,
			XmslAacProfile_Hev2,
			/// <summary>
			/// Named profiles count up from 0, while Unknown is pinned to -1 so it cannot clash
			/// with a real profile.
			/// </summary>
			XmslAacProfile_Unknown = -1
		}

		public enum Xmsl_AacQualityLevel
		{
			XmslAacQualityLevel_0,
			XmslAacQualityLevel_1,
			XmslAacQualityLevel_2,
			XmslAacQualityLevel_Unknown = -1
		}

		public enum Xmsl_AacStreamFormat
		{
			XmslAacStreamFormat_Raw,
			XmslAacStreamFormat_Adts,
			XmslAacStreamFormat_Unknown = -1
		}

		[Flags]
		public enum Xmsl_AudioFlags
		{
			m_bEnableAudioHistogram = 1,
			m_bForceFailsafeFormat = 2
		}

		[Flags]
		public enum Xmsl_AudioFormat
		{
			XmslAudioFormat_None = 0,
			XmslAudioFormat_16BitStereo22050Hz = 1,
			XmslAudioFormat_16BitStereo24000Hz = 2,
			XmslAudioFormat_16BitStereo32000Hz = 4,
			XmslAudioFormat_16BitStereo44100Hz = 8,
			XmslAudioFormat_16BitStereo48000Hz = 16,
			XmslAudioFormat_16BitStereo88200Hz = 32,
			XmslAudioFormat_16BitStereo96000Hz = 64,
			XmslAudioFormat_16BitStereo176400Hz = 128,
			XmslAudioFormat_16BitStereo192000Hz = 256,
			/// <summary>No audio is produced by the module.</summary>
			NoAudio = XmslAudioFormat_None,
			/// <summary>The module produces silence when its input has no audio.</summary>
			Failsafe = 512
		}

		public enum Xmsl_AudioGlitchType
		{
			XmslAudioGlitch_Xrun,
			XmslAudioGlitch_SamplesDropped
		}

		public enum Xmsl_AudioIoType
		{
			XmslAudioIoType_Digital,
			XmslAudioIoType_Analog
		}

		public enum Xmsl_Charmap
		{
			MicrosoftUnicode,
			AppleUnicodeVer20
		}

		public enum Xmsl_ColorKeyOperation
		{
			XmslColKeyOp_Normal,
			XmslColKeyOp_Opaque,
			XmslColKeyOp_Invisible
		}

		public enum Xmsl_ColorSpace
		{
			XmslColSpace_Bt709,
			XmslColSpace_Bt709FullRange
		}

		public enum Xmsl_DateFormat
		{
			XmslDateFmt_None,
			XmslDateFmt_Base,
			XmslDateFmt_CSharp
		}

		public enum Xmsl_EncodeLevel
		{
			/// <summary>
			/// Levels are coded as major times 100 plus minor times 10, so level 4.1 is 410;
			/// XmslEncLevel_1b has no explicit value and follows 100, so it is 101.
			/// </summary>
			XmslEncLevel_1 = 100,
			XmslEncLevel_1b,
			XmslEncLevel_1_1 = 110,
			XmslEncLevel_1_2 = 120,
			XmslEncLevel_1_3 = 130,
			XmslEncLevel_2 = 200,
			XmslEncLevel_2_1 = 210,
			XmslEncLevel_2_2 = 220,
			XmslEncLevel_3 = 300,
			XmslEncLevel_3_1 = 310,
			XmslEncLevel_3_2 = 320,
			XmslEncLevel_4 = 400,
			XmslEncLevel_4_1 = 410,
			XmslEncLevel_4_2 = 420,
			XmslEncLevel_5 = 500,
			XmslEncLevel_5_1 = 510,
			XmslEncLevel_5_2 = 520,
			XmslEncLevel_Invalid = -1
		}

		public enum Xmsl_EncodeMode
		{
			XmslEncMode_Manual,
			XmslEncMode_RateCtlLowLatency,
			XmslEncMode_RateCtlDesktop,
			XmslEncMode_RateCtlHiQuality
		}

		public enum Xmsl_EncodeProfile
		{
			XmslEncProfile_Baseline,
			XmslEncProfile_Main,
			XmslEncProfile_High,
			XmslEncProfile_High10,
			XmslEncProfile_High422,
			XmslEncProfile_High444,
			XmslEncProfile_Cavlc444Intra
		}

		/// <summary>
		/// Members have no explicit values, so each event ID is its position from 0; inserting a
		/// member in the middle would shift every later ID.
		/// </summary>
		public enum Xmsl_Event
		{
			XmslEvent_StoppedOnFailure,
			XmslEvent_StoppedOnEos,
			XmslEvent_NetServerReady,
			XmslEvent_WrFileClosed,
			XmslEvent_VideoInModeChanged,
			XmslEvent_EndTransitIn,
			XmslEvent_EndTransitOut,
			XmslEvent_NetClientSkipFrame,
			XmslEvent_AudioInModeChanged,
			XmslEvent_LatencyStat,
			XmslEvent_WrFileOpened,
			XmslEvent_ButtonStateChanged,
			XmslEvent_LcdScrollLooped,
			XmslEvent_EncQpMaxSaturated,
			XmslEvent_MonitorHotPlugDetected,
			XmslEvent_NewContentKey,
			XmslEvent_AudioGlitch,
			XmslEvent_FrameSkipped,
			XmslEvent_FileFragmentSkipped,
			XmslEvent_NetServerReadyLongUrl
		}

		/// <summary>
		/// Native code calls this with the Cdecl convention; the event data arrives as a raw
		/// pointer that the handler must marshal itself, and the delegate instance must stay
		/// referenced while native code can still call it.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void Xmsl_EventNotifyCb(IntPtr hSession, Xmsl_Event eEventID, IntPtr poEventData, IntPtr pvUserData);

		public enum Xmsl_Flip
		{
			XmslFlip_None,
			XmslFlip_Horizontal,
			XmslFlip_Vertical,
			/// <summary>
			/// BothAxis is 3, the same number as Horizontal (1) OR Vertical (2).
			/// </summary>
			XmslFlip_BothAxis = 3
		}

		public enum Xmsl_FontStyle
		{
			Regular,
			Bold,
			Italic,
			BoldItalic,
			/// <summary>
			/// XmslFontStyle_Regular is an alias of Regular, so both names stand for 0.
			/// </summary>
			XmslFontStyle_Regular = Regular
		}

		public enum Xmsl_ImageFileFormat
		{
			PNG,
			JPEG,
			Unknown = -1
		}

		public enum Xmsl_IoInfoType
		{
			XmslIoInfoType_AudioIn,
			XmslIoInfoType_AudioOut
		}

		public enum Xmsl_MediaType
		{
			XmslMediaType_Audio,
			XmslMediaType_Video
		}

		/// <summary>
		/// Holds only the media type, which the link parameter header carries to tell audio from
		/// video.
		/// </summary>
		public struct Xmsl_ModLinkParamHdr
		{
			public Xmsl_MediaType m_eType;
		}

		public enum Xmsl_ModuleType
		{
			Src_Capture,
			Src_NetClient,
			Src_ReadFile,
			Src_Drawing,
			Dst_Display,
			Dst_NetServer,
			Dst_WriteFile,
			Dst_External,
			Compositor,
			Src_External,
			Src_AudioCapture,
			Dst_AudioPlayback,
			Dst_XWindow,
			Src_XDisplay,
			Src_ExternalAudio,
			Dst_ExternalAudio
		}

		public enum Xmsl_NetProtocol
		{
			XmslProtocol_Rtsp,
			XmslProtocol_Rtmp,
			XmslProtocol_Rtp,
			XmslProtocol_Ts,
			XmslProtocol_RtspNetChannel,
			XmslProtocol_RtpNetChannel,
			XmslProtocol_Hls,
			XmslProtocol_TsNetChannel
		}

		/// <summary>
		/// The end-of-stream flag is marshalled as a 4-byte Win32 BOOL because of
		/// UnmanagedType.Bool, not as a 1-byte C# bool.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate IntPtr Xmsl_NextBufferCb(IntPtr pvUserData, IntPtr hBuffer, IntPtr puiTsUsec, [MarshalAs(UnmanagedType.Bool)] bool bEos);

		public enum Xmsl_Pivot
		{
			/// <summary>
			/// Each value is the rotation in degrees, so it can be used directly as an angle.
			/// </summary>
			XmslPivot_None = 0,
			XmslPivot_90 = 90,
			XmslPivot_180 = 180,
			XmslPivot_270 = 270
		}

		public enum Xmsl_PixelFormat
		{
			/// <summary>
			/// Unknown comes first at -1, so XmslPixFmt_YUV420_8 takes 0 and later formats count up
			/// from there; XmslPixFmt_Unknown repeats -1.
			/// </summary>
			Unknown = -1,
			XmslPixFmt_YUV420_8,
			XmslPixFmt_YUV422_8,
			XmslPixFmt_YUV444_8,
			XmslPixFmt_YUV420_10,
			XmslPixFmt_YUV422_10,
			XmslPixFmt_YUV444_10,
			XmslPixFmt_ARGB_8,
			XmslPixFmt_ARGB_10,
			XmslPixFmt_YUV400_8,
			XmslPixFmt_YUV400_10,
			XmslPixFmt_YUV444_8_2_Planes,
			XmslPixFmt_YUV444_10_2_Planes,
			XmslPixFmt_YUV422_8_1_Plane,
			XmslPixFmt_AYUV444_8_1_Plane,
			XmslPixFmt_RGB_8_3_Planes,
			XmslPixFmt_RGB_10_3_Planes,
			XmslPixFmt_ABGR_8,
			XmslPixFmt_Unknown = -1
		}

		public enum Xmsl_PowerState
		{
			XmslPowerState_On,
			XmslPowerState_Blanked,
			XmslPowerState_Standby,
			XmslPowerState_Suspend,
			XmslPowerState_Off,
			XmslPowerState_Unknown = -1
		}

		public enum Xmsl_ScaleType
		{
			XmslScType_NoScCorner,
			XmslScType_NoScCenter,
			XmslScType_Fit,
			XmslScType_Fill,
			XmslScType_LetterBox
		}

		public enum Xmsl_SrtMode
		{
			XmslSrtMode_None,
			XmslSrtMode_Listener,
			XmslSrtMode_Caller,
			XmslSrtMode_Rendezvous,
			/// <summary>
			/// These two names are aliases: ModeDefault equals None (0) and ConnMode_Pull equals
			/// Caller (2).
			/// </summary>
			XmslSrt_ModeDefault = XmslSrtMode_None,
			XmslSrtConnMode_Pull = XmslSrtMode_Caller
		}

		public enum Xmsl_SubDeviceType
		{
			XmslSubDevType_Invalid,
			XmslSubDevType_Sv2Chip,
			XmslSubDevType_Fpga,
			XmslSubDevType_Unknown
		}

		public enum Xmsl_UserIoId
		{
			/// <summary>
			/// IDs sit in blocks of 1024 that match Xmsl_UserIoType; for example Button2 is 2048 +
			/// 2 = 2050.
			/// </summary>
			XmslUserIoId_Undefined = 0,
			XmslUserIoId_ButtonLed0 = 1024,
			XmslUserIoId_ButtonLed1,
			XmslUserIoId_ButtonLed2,
			XmslUserIoId_ButtonLed3,
			XmslUserIoId_ButtonLed4,
			XmslUserIoId_ButtonLed5,
			XmslUserIoId_ButtonBackLight,
			XmslUserIoId_Button0 = 2048,
			XmslUserIoId_Button1,
			XmslUserIoId_Button2,
			XmslUserIoId_Button3,
			XmslUserIoId_Button4,
			XmslUserIoId_Button5,
			XmslUserIoId_Lcd0 = 3072
		}

		public enum Xmsl_UserIoType
		{
			XmslUserIoType_Undefined = 0,
			XmslUserIoType_Led = 1024,
			XmslUserIoType_Button = 2048,
			XmslUserIoType_Lcd = 3072,
			/// <summary>
			/// The mask 64512 is 0xFC00 and keeps bits 10 to 15, so an ID ANDed with it gives its
			/// type; for example 2050 &amp; 64512 = 2048, which is Button.
			/// </summary>
			XmslUserIoType_Mask = 64512
		}

		/// <summary>
		/// Pack = 1 with sequential layout keeps the fields back to back in 4 bytes: the 2-byte
		/// build, then minor, then major, so reordering the fields changes what is read.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Xmsl_Version
		{
			public UInt16 m_uiBuild;
			public byte m_uiMinor;
			public byte m_uiMajor;
		}

		public enum Xmsl_VideoFileFormat
		{
			/// <summary>
			/// RAW follows the explicit -1 and so is 0, with MP4 at 1 and MOV at 2.
			/// </summary>
			Unknown = -1,
			XmslVidFileFmt_RAW,
			XmslVidFileFmt_MP4,
			XmslVidFileFmt_MOV
		}

		public enum Xmsl_VideoTransitEffect
		{
			XmslVte_None,
			XmslVte_Fade,
			XmslVte_SlideRight,
			XmslVte_SlideLeft,
			XmslVte_SlideUp,
			XmslVte_SlideDown,
			XmslVte_SlideRightUp,
			XmslVte_SlideRightDown,
			XmslVte_SlideLeftUp,
			XmslVte_SlideLeftDown,
			XmslVte_WipeRight,
			XmslVte_WipeLeft,
			XmslVte_WipeUp,
			XmslVte_WipeDown,
			XmslVte_WipeRightUp,
			XmslVte_WipeRightDown,
			XmslVte_WipeLeftUp,
			XmslVte_WipeLeftDown,
			XmslVte_WipeCenterIn,
			XmslVte_WipeCenterOut,
			XmslVte_WipeSplitHorz,
			XmslVte_WipeSplitVert,
			XmslVte_WipeSplitCenter,
			XmslVte_WipeMergeHorz,
			XmslVte_WipeMergeVert,
			XmslVte_WipeMergeCenter,
			XmslVte_ZoomCenter,
			XmslVte_ZoomRightUp,
			XmslVte_ZoomRightDown,
			XmslVte_ZoomLeftUp,
			XmslVte_ZoomLeftDown
		}

		public enum Xmsl_VideoTransitEffectExt
		{
			XmslVteExt_None,
			XmslVteExt_WipeMulti2,
			XmslVteExt_WipeMulti3,
			XmslVteExt_WipeMulti4
		}

		public enum Xmsl_VoutType
		{
			XmslVoutType_Display,
			XmslVoutType_VinPasstrough,
			XmslVoutType_OnBoard
		}
	}
}
