namespace QUALETRO.Device
{
    using System;
    using System.Runtime.InteropServices;
    using QUALETRO.Types;

    /// <summary>
    /// Entry points of the native XMSL / LBoard library (XmslTypes.h) and the types only they use.
    /// </summary>
    internal partial class NativeMethods
    {
        /// <summary>
        /// One library holds the XMSL and the LBoard entry points (libxmsl.so on the device).
        /// </summary>
        const string XmslLibrary = "xmsl";

        public const int MAX_SERVER_URL = 512;
        public const int MAX_SDP = 2048;

        #region Flag enums

        [Flags]
        public enum ModLinkVideoActiveParams : uint
        {
            m_bSrcRect = 0x1,
            m_bDstRect = 0x2,
            m_bClipRect = 0x4,
            m_bScaleType = 0x8,
            m_bFpsDivisor = 0x10,
            m_bTransparency = 0x20,
            m_bPivot = 0x40,
            m_bFlip = 0x80,
            m_bH264Encoding = 0x100,
            m_bZOrder = 0x200,
            m_bSyncGroupId = 0x400,
            m_bProcAmp = 0x800,
            m_bColorKey = 0x1000,
            m_bSrcTransparency = 0x2000,
            m_bMaster = 0x4000,
            m_bNoTransitOutOnDisconnect = 0x8000
        }

        [Flags]
        public enum ModLinkAudioActiveParams : uint
        {
            m_bEncodingParam = 0x1,
            m_bSyncGroupId = 0x2,
            m_bLowLatencyVout = 0x4
        }

        [Flags]
        public enum AudioEncodingActiveParams : uint
        {
            m_bBitRate = 0x1,
            m_bProfile = 0x2,
            m_bStreamFormat = 0x4,
            m_bQualityLevel = 0x8,
            m_bUseTns = 0x10,
            m_bMaxLatency = 0x20
        }

        [Flags]
        public enum DynEncodingActiveParams : uint
        {
            m_bTargetBitRate = 0x1,
            m_bGop = 0x2,
            m_bRateCtl = 0x4
        }

        [Flags]
        public enum DisplayExActiveParams : uint
        {
            m_bResyncDisplay = 0x1
        }

        [Flags]
        public enum CompositorExActiveParams : uint
        {
            m_bLowLatency = 0x1
        }

        [Flags]
        public enum AudioCaptureExActiveParams : uint
        {
            m_bSilenceFailsafe = 0x1
        }

        [Flags]
        public enum NetChannelClientOptions : uint
        {
            m_bNone = 0,
            m_bSecureNetwork = 0x1,
            m_bSrtMode = 0x10000
        }

        [Flags]
        public enum LBoardInfoFlags : uint
        {
            bIsHdcpCapable = 0x1,
            bIsHdcpEnabled = 0x2
        }

        public enum AutoRestartBehavior
        {
            AutoRestart_Off,
            AutoRestart_On,
            AutoRestart_LastState
        }

        /// <summary>
        /// Identifiers of the LBoard_CustomCall requests, each with its own state struct.
        /// </summary>
        public enum LBoard_CustomCallId : uint
        {
            SetWakeOnLanEnableState = 1,
            SetPowerDownButtonEnableState = 2,
            SetAutoRestartBehaviorState = 3
        }

        #endregion

        #region Structures

        public struct LBoard_Info
        {
            /// <summary>Set to the size of the struct before the call.</summary>
            public uint uiSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szProductName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szSerialNumber;
            public LBoardInfoFlags boardInfoFlags;
            public LBoard_Date oPInSReleaseDate;
        }

        public struct Xmsl_AudioVolumeInfo
        {
            public uint m_uiCurVolume;
            /// <summary>Hundredths of a dB.</summary>
            public int m_iCurVolumeGainDb;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bMuted;
        }

        public struct Xmsl_FontFace
        {
            public uint m_uiIndex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string m_szFamilyName;
            public Xmsl_FontStyle m_eStyle;
        }

        public struct Xmsl_ModuleStats
        {
            public ulong m_uiTimeUsec;
            public ulong m_uiBufferCount;
            public ulong m_uiByteCount;
            /// <summary>The SRT link of a net server or client in SRT mode; its handle is 0 when there is none.</summary>
            public Xmsl_SrtStats m_oSrtStats;
        }

        /// <summary>Counters of one SRT link: totals since it opened, the last interval and the current values.</summary>
        public struct Xmsl_SrtStats
        {
            public ulong m_uiHandle;
            public ulong m_uiCurrentTimeStampMs;
            public ulong m_uiAccumulatedTotalPackets;
            public ulong m_uiAccumulatedLossPackets;
            public ulong m_uiAccumulatedRetransPackets;
            public ulong m_uiAccumulatedAckPackets;
            public ulong m_uiAccumulatedNakPackets;
            public ulong m_uiAccumulatedDropPackets;
            public ulong m_uiAccumulatedSndDurationMs;
            public ulong m_uiAccumulatedRcvUndecryptPackets;
            public ulong m_uiAccumulatedFilterExtraPackets;
            public ulong m_uiAccumulatedRcvFilterSupplyPackets;
            public ulong m_uiAccumulatedRcvFilterLossPackets;
            public ulong m_uiIntervalTotalPackets;
            public ulong m_uiIntervalLossPackets;
            public ulong m_uiIntervalRetransPackets;
            public ulong m_uiIntervalAckPackets;
            public ulong m_uiIntervalNakPackets;
            public ulong m_uiIntervalDropPackets;
            public ulong m_uiIntervalMbpsRate;
            public ulong m_uiIntervalSndDurationMs;
            public ulong m_uiIntervalRcvUndecryptPackets;
            public ulong m_uiIntervalFilterExtraPackets;
            public ulong m_uiIntervalRcvFilterSupplyPackets;
            public ulong m_uiIntervalRcvFilterLossPackets;
            public ulong m_uiIntervalPktReorderDistance;
            public ulong m_uiIntervalRcvBelatedPackets;
            public ulong m_uiIntervalByteSndRcv;
            public ulong m_uiIntervalByteRcvLoss;
            public ulong m_uiIntervalByteRetrans;
            public ulong m_uiInstantaneousPktSndPeriodMs;
            public ulong m_uiInstantaneousPktFlowWindow;
            public ulong m_uiInstantaneousPktCongestionWindow;
            public ulong m_uiInstantaneousPktFlightSize;
            public ulong m_uiInstantaneousRttms;
            public ulong m_uiInstantaneousMbpsBandwidth;
            public ulong m_uiInstantaneousAvailBufInBytes;
            public ulong m_uiInstantaneousMbpsMaxBandwidth;
            public ulong m_uiInstantaneousMaxSegmentSizeInBytes;
            public ulong m_uiInstantaneousPktBuffer;
            public ulong m_uiInstantaneousPktBufferMs;
            public ulong m_uiInstantaneousSendTsbPdDelayMs;
            public ulong m_uiInstantaneousRcvTsbPdDelayMs;
            public ulong m_uiInstantaneousPktReorderTolerance;
            public ulong m_uiInstantaneousPktRcvAvgBelatedTime;
        }

        public struct Xmsl_SessionParam
        {
            public SessionActiveParams m_uiActiveParams;
            public Xmsl_EventNotifyCb m_pfnEventNotify;
            public IntPtr m_pvUserData;
        }

        /// <summary>Event data of XmslEvent_ButtonStateChanged.</summary>
        public struct Xmsl_ButtonStateChangedEvent
        {
            public Xmsl_UserIoId m_eButtonId;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bIsPressed;
            public ulong m_uiPreviousStateDurationUsec;
        }

        /// <summary>Event data of XmslEvent_WrFileOpened and XmslEvent_WrFileClosed.</summary>
        public struct Xmsl_WrFileEvent
        {
            public ulong m_hModule;
            public ulong m_uiDurationUsec;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string m_szFilePath;
        }

        /// <summary>Event data of XmslEvent_VideoInModeChanged and XmslEvent_AudioInModeChanged.</summary>
        public struct Xmsl_InModeChangedEvent
        {
            public uint m_uiPortIndex;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bSignalPresent;
        }

        /// <summary>Event data of XmslEvent_MonitorHotPlugDetected.</summary>
        public struct Xmsl_MonitorHotPlugEvent
        {
            public uint m_uiPortIndex;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bIsPlugged;
            [MarshalAs(UnmanagedType.Bool)]
            public bool m_bIsOnBoard;
        }

        #endregion

        #region Session and device

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern Xmsl_Version Xmsl_GetVersion();

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_OpenSession(uint uiDeviceIndex, ref Xmsl_SessionParam poParam, out IntPtr phSession);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CloseSession(IntPtr hSession);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetDeviceInfo(IntPtr hSession, ref Xmsl_DeviceInfo poInfo);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetThermometerValue(IntPtr hSession, uint uiThermometerId, out int piMilliCelsius);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetVideoInputParameters(IntPtr hSession, uint uiPortIndex, ref Xmsl_VideoParameters poParams);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetAudioInputParameters(IntPtr hSession, uint uiPortIndex, ref Xmsl_AudioParameters poParams);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetIoInfo(IntPtr hSession, Xmsl_IoInfoType eType, uint uiPortIndex, out Xmsl_AudioIoType peIoType, out Xmsl_AudioFormat peFormats);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetAudioVolumeRange(IntPtr hSession, [MarshalAs(UnmanagedType.Bool)] bool bInput, uint uiPortIndex,
            out uint puiMin, out uint puiMax, out int piMinDb, out int piMaxDb);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode LBoard_OpenDevice(uint uiDeviceIndex, out IntPtr phDevice);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode LBoard_CloseDevice(IntPtr hDevice);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode LBoard_GetBoardInformation(IntPtr hDevice, ref LBoard_Info poInfo);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode LBoard_CustomCall(IntPtr hDevice, LBoard_CustomCallId eCallId, ref LBoard_CustomCall_WakeOnLanEnableState poState, uint uiSize);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode LBoard_CustomCall(IntPtr hDevice, LBoard_CustomCallId eCallId, ref LBoard_CustomCall_PowerDownButtonEnableState poState, uint uiSize);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode LBoard_CustomCall(IntPtr hDevice, LBoard_CustomCallId eCallId, ref LBoard_CustomCall_AutoRestartBehaviorState poState, uint uiSize);

        #endregion

        #region Modules

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_CaptureParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_AudioCaptureParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_AudioPlaybackParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_NetClientParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_ReadFileParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_DrawingParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_DisplayParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_XWindowParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_XDisplayParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_NetServerParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_WriteFileParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_ExternalParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_ExternalAudioParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_CreateModule(IntPtr hSession, ref Xmsl_CompositorParam poParam, out ulong phModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_DestroyModule(ulong hModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_SetModuleParamEx(ulong hModule, ref Xmsl_NetServerParamExTyped poParamEx);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_SetModuleParamEx(ulong hModule, ref Xmsl_DisplayParamExTyped poParamEx);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_SetModuleParamEx(ulong hModule, ref Xmsl_CompositorParamExTyped poParamEx);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_SetModuleParamEx(ulong hModule, ref Xmsl_AudioCaptureParamExTyped poParamEx);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_ConnectModule(ulong hSrcModule, ulong hDstModule, uint uiDstInputIndex, ref Xmsl_ModLinkVideoParam poLinkParam, IntPtr pvReserved);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_ConnectModule(ulong hSrcModule, ulong hDstModule, uint uiDstInputIndex, ref Xmsl_ModLinkAudioParam poLinkParam, IntPtr pvReserved);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_DisconnectModule(ulong hSrcModule, ulong hDstModule, uint uiDstInputIndex);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_StartSource(ulong hModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_StopSource(ulong hModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetModuleStats(ulong hModule, ref Xmsl_ModuleStats poStats);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetVideoFrameInfo(ulong hModule, ref Xmsl_Size poFrameSize, ref Xmsl_FrameRate poFrameRate, ref Xmsl_PixelFormat pePixelFormat);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetAudioParameters(ulong hModule, ref Xmsl_AudioParameters poParams);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern LowLevelReturnCode Xmsl_WriteNextFrameToImageFile(ulong hModule, string szFilePath, Xmsl_ImageFileFormat eFormat, [MarshalAs(UnmanagedType.Bool)] bool bWaitForCompletion);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint Xmsl_GetWriteFrameWaitingCount(ulong hModule);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetXWindowScreenSize(uint uiDisplayIndex, uint uiScreenIndex, out Xmsl_Size poScreenSize);

        #endregion

        #region Drawing

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_DrawSolidRectangle(ulong hModule, ref Xmsl_Rect poRect, ref Xmsl_ArgbPixel poColor);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_DrawSolidRectangleEx(ulong hModule, ref Xmsl_Rect poRect, ref Xmsl_ArgbPixel poColor, ref Xmsl_ArgbPixel poBorderColor);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern LowLevelReturnCode Xmsl_DrawText(ulong hModule, string szText, uint uiTextHeight, ref Xmsl_Pos poScreenPos, ref Xmsl_ArgbPixel poColor,
            ref Xmsl_Rect poScreenMask, [MarshalAs(UnmanagedType.Bool)] bool bAntiAliasing);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern LowLevelReturnCode Xmsl_GetTextSize(ulong hModule, string szText, uint uiTextHeight, ref Xmsl_Size poTextSize, ref Xmsl_Pos poTextOffset,
            ref Xmsl_Pos poStringOffset);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_EnumerateFontFaces(ulong hModule, uint uiIndex, ref Xmsl_FontFace poFontFace);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_SelectFontFace(ulong hModule, ref Xmsl_FontFace poFontFace);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_FlushDrawing(ulong hModule);

        #endregion

        #region Audio

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_GetAudioVolume(IntPtr hSession, [MarshalAs(UnmanagedType.Bool)] bool bInput, uint uiPortIndex, ref Xmsl_AudioVolumeInfo poInfo);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_SetAudioVolume(IntPtr hSession, [MarshalAs(UnmanagedType.Bool)] bool bInput, uint uiPortIndex, uint uiVolume);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_MuteAudio(IntPtr hSession, [MarshalAs(UnmanagedType.Bool)] bool bInput, uint uiPortIndex, [MarshalAs(UnmanagedType.Bool)] bool bMute);

        #endregion

        #region User IO

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_IsUserIoAvailable(IntPtr hSession, Xmsl_UserIoId eUserIoId);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_EnableUserLcd(IntPtr hSession, Xmsl_UserIoId eUserIoId, [MarshalAs(UnmanagedType.Bool)] bool bEnable);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern LowLevelReturnCode Xmsl_SetUserLcdText(IntPtr hSession, Xmsl_UserIoId eUserIoId, uint uiLine, string szText, uint uiLength);

        [DllImport(XmslLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern LowLevelReturnCode Xmsl_SetUserLedState(IntPtr hSession, Xmsl_UserIoId eUserIoId, uint uiPeriodMs, uint uiOnTimeMs, [MarshalAs(UnmanagedType.Bool)] bool bRepeat);

        #endregion
    }
}
