using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;

namespace QUALETRO.Device
{
    /// <summary>
    /// Converts the pipeline's settings and values to the XMSL structures and back. The managed
    /// enums that stand for native ones (user IOs, audio formats, pivot, flip) share their values.
    /// </summary>
    internal static class NativeConverters
    {
        #region Values

        public static NativeMethods.Xmsl_UserIoId ToNative(this InterfaceHardwareID id)
        {
            return (NativeMethods.Xmsl_UserIoId)(int)id;
        }

        public static NativeMethods.Xmsl_AudioFormat ToNative(this AudioSamplingFormat format)
        {
            return (NativeMethods.Xmsl_AudioFormat)(int)format;
        }

        public static AudioSamplingFormat ToManaged(this NativeMethods.Xmsl_AudioFormat format)
        {
            return (AudioSamplingFormat)(int)format;
        }

        public static NativeMethods.Xmsl_PixelFormat ToNative(this PixelFormat pixelFormat)
        {
            return (NativeMethods.Xmsl_PixelFormat)(int)pixelFormat;
        }

        public static PixelFormat ToManaged(this NativeMethods.Xmsl_PixelFormat pixelFormat)
        {
            return Enum.IsDefined(typeof(PixelFormat), (int)pixelFormat) ? (PixelFormat)(int)pixelFormat : PixelFormat.Unknown;
        }

        public static NativeMethods.Xmsl_ImageFileFormat ToNative(this ImageFileFormat format)
        {
            switch (format)
            {
                case ImageFileFormat.PNG: return NativeMethods.Xmsl_ImageFileFormat.PNG;
                case ImageFileFormat.JPEG: return NativeMethods.Xmsl_ImageFileFormat.JPEG;
                default: return NativeMethods.Xmsl_ImageFileFormat.Unknown;
            }
        }

        public static NativeMethods.Xmsl_Size ToNative(this Size size)
        {
            return new NativeMethods.Xmsl_Size { m_uiWidth = (uint)(size?.Width ?? 0), m_uiHeight = (uint)(size?.Height ?? 0) };
        }

        public static Size ToManaged(this NativeMethods.Xmsl_Size size)
        {
            return new Size { Width = (int)size.m_uiWidth, Height = (int)size.m_uiHeight };
        }

        public static NativeMethods.Xmsl_Rect ToNative(this Rectangle rectangle)
        {
            return new NativeMethods.Xmsl_Rect
            {
                m_oPos = new NativeMethods.Xmsl_Pos { m_iX = rectangle.Left, m_iY = rectangle.Top },
                m_oSize = new NativeMethods.Xmsl_Size { m_uiWidth = (uint)Math.Max(0, rectangle.GetWidth()), m_uiHeight = (uint)Math.Max(0, rectangle.GetHeight()) }
            };
        }

        public static NativeMethods.Xmsl_FrameRate ToNative(this FrameRate frameRate)
        {
            return new NativeMethods.Xmsl_FrameRate { m_uiNumerator = (uint)(frameRate?.Numerator ?? 0), m_uiDenominator = (uint)(frameRate?.Denominator ?? 1) };
        }

        public static NativeMethods.GOP ToNative(this GroupOfPictures gop)
        {
            return new NativeMethods.GOP { m_uiIFrameInterval = (uint)gop.IFrameInterval, m_uiPFrameInterval = (uint)gop.PFrameInterval };
        }

        public static NativeMethods.Xmsl_ArgbPixel ToNative(this ArgbPixel pixel)
        {
            return pixel == null ? new NativeMethods.Xmsl_ArgbPixel { Alpha = 0xFF }
                : new NativeMethods.Xmsl_ArgbPixel { Alpha = pixel.Alpha, Red = pixel.Red, Green = pixel.Green, Blue = pixel.Blue };
        }

        public static SrtStatistics ToManaged(this NativeMethods.Xmsl_SrtStats stats)
        {
            return new SrtStatistics
            {
                Handle = stats.m_uiHandle, CurrentTimeStampMs = stats.m_uiCurrentTimeStampMs,
                AccumulatedTotalPackets = stats.m_uiAccumulatedTotalPackets, AccumulatedLossPackets = stats.m_uiAccumulatedLossPackets,
                AccumulatedRetransPackets = stats.m_uiAccumulatedRetransPackets, AccumulatedAckPackets = stats.m_uiAccumulatedAckPackets,
                AccumulatedNakPackets = stats.m_uiAccumulatedNakPackets, AccumulatedDropPackets = stats.m_uiAccumulatedDropPackets,
                AccumulatedSndDurationMs = stats.m_uiAccumulatedSndDurationMs,
                AccumulatedRcvUndecryptPackets = stats.m_uiAccumulatedRcvUndecryptPackets,
                AccumulatedFilterExtraPackets = stats.m_uiAccumulatedFilterExtraPackets,
                AccumulatedRcvFilterSupplyPackets = stats.m_uiAccumulatedRcvFilterSupplyPackets,
                AccumulatedRcvFilterLossPackets = stats.m_uiAccumulatedRcvFilterLossPackets,
                IntervalTotalPackets = stats.m_uiIntervalTotalPackets, IntervalLossPackets = stats.m_uiIntervalLossPackets,
                IntervalRetransPackets = stats.m_uiIntervalRetransPackets, IntervalAckPackets = stats.m_uiIntervalAckPackets,
                IntervalNakPackets = stats.m_uiIntervalNakPackets, IntervalDropPackets = stats.m_uiIntervalDropPackets,
                IntervalMbpsRate = stats.m_uiIntervalMbpsRate, IntervalSndDurationMs = stats.m_uiIntervalSndDurationMs,
                IntervalRcvUndecryptPackets = stats.m_uiIntervalRcvUndecryptPackets,
                IntervalFilterExtraPackets = stats.m_uiIntervalFilterExtraPackets,
                IntervalRcvFilterSupplyPackets = stats.m_uiIntervalRcvFilterSupplyPackets,
                IntervalRcvFilterLossPackets = stats.m_uiIntervalRcvFilterLossPackets,
                IntervalPktReorderDistance = stats.m_uiIntervalPktReorderDistance,
                IntervalRcvBelatedPackets = stats.m_uiIntervalRcvBelatedPackets, IntervalByteSndRcv = stats.m_uiIntervalByteSndRcv,
                IntervalByteRcvLoss = stats.m_uiIntervalByteRcvLoss, IntervalByteRetrans = stats.m_uiIntervalByteRetrans,
                InstantaneousPktSndPeriodMs = stats.m_uiInstantaneousPktSndPeriodMs,
                InstantaneousPktFlowWindow = stats.m_uiInstantaneousPktFlowWindow,
                InstantaneousPktCongestionWindow = stats.m_uiInstantaneousPktCongestionWindow,
                InstantaneousPktFlightSize = stats.m_uiInstantaneousPktFlightSize, InstantaneousRttms = stats.m_uiInstantaneousRttms,
                InstantaneousMbpsBandwidth = stats.m_uiInstantaneousMbpsBandwidth,
                InstantaneousAvailBufInBytes = stats.m_uiInstantaneousAvailBufInBytes,
                InstantaneousMbpsMaxBandwidth = stats.m_uiInstantaneousMbpsMaxBandwidth,
                InstantaneousMaxSegmentSizeInBytes = stats.m_uiInstantaneousMaxSegmentSizeInBytes,
                InstantaneousPktBuffer = stats.m_uiInstantaneousPktBuffer, InstantaneousPktBufferMs = stats.m_uiInstantaneousPktBufferMs,
                InstantaneousSendTsbPdDelayMs = stats.m_uiInstantaneousSendTsbPdDelayMs,
                InstantaneousRcvTsbPdDelayMs = stats.m_uiInstantaneousRcvTsbPdDelayMs,
                InstantaneousPktReorderTolerance = stats.m_uiInstantaneousPktReorderTolerance,
                InstantaneousPktRcvAvgBelatedTime = stats.m_uiInstantaneousPktRcvAvgBelatedTime
            };
        }

        #endregion

        #region Module parameters

        public static NativeMethods.Xmsl_CaptureParam ToNative(this VideoCaptureSettings settings, int portIndex)
        {
            var parameters = new NativeMethods.Xmsl_CaptureParam { m_uiPortIndex = (uint)portIndex, m_oPixFmt = settings.PixelFormat.ToNative() };
            parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Src_Capture;
            return parameters;
        }

        public static NativeMethods.Xmsl_CompositorParam ToNative(this AVProcessorSettings settings)
        {
            var parameters = new NativeMethods.Xmsl_CompositorParam
            {
                m_oFrameSize = settings.FrameSize.ToNative(),
                m_oPixFmt = settings.PixelFormat.ToNative(),
                m_oFrameRate = settings.FrameRate.ToNative(),
                m_oBkColor = settings.BackgroundColor.ToNative()
            };
            parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Compositor;
            return parameters;
        }

        /// <summary>
        /// Files are named from the prefix and the start date; a limited duration starts a new file
        /// each time it is reached. The directory is set by the caller once the path is resolved.
        /// </summary>
        public static NativeMethods.Xmsl_WriteFileParam ToNative(this RecorderSettings settings, Size frameSize, PixelFormat pixelFormat)
        {
            var parameters = new NativeMethods.Xmsl_WriteFileParam
            {
                m_oFrameSize = frameSize.ToNative(),
                m_oPixFmt = pixelFormat.ToNative(),
                m_szDir = settings.RecordingPath ?? string.Empty,
                m_szBaseName = settings.FileNamePrefix ?? string.Empty,
                m_eDateFormat = NativeMethods.Xmsl_DateFormat.XmslDateFmt_Base,
                m_eFileFormat = settings.FileFormat == RecordingFileFormat.MOV ? NativeMethods.Xmsl_VideoFileFormat.XmslVidFileFmt_MOV
                    : NativeMethods.Xmsl_VideoFileFormat.XmslVidFileFmt_MP4,
                m_uiMaxTimeSecs = settings.LimitFileDuration ? (uint)settings.MaxFileDuration.TotalSeconds : 0,
                m_oFlags = settings.Fmp4Requested ? NativeMethods.WriteFileParamFlags.m_bFragmentedMP4 : 0
            };
            parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Dst_WriteFile;
            return parameters;
        }

        public static NativeMethods.Xmsl_NetServerParam ToNative(this MPEG2TSSettings settings, Size frameSize, PixelFormat pixelFormat,
            Dictionary<NetworkInterfaceId, string> interfaceNames)
        {
            var parameters = NetServer(settings, NativeMethods.Xmsl_NetProtocol.XmslProtocol_Ts, frameSize, pixelFormat, interfaceNames);
            SetDestination(ref parameters, settings.RoutingScheme == RoutingScheme.Multicast
                ? (settings.IsNetworkInterfaceIPv6 ? settings.IPv6MulticastAddress : settings.MulticastAddress)
                : (settings.IsNetworkInterfaceIPv6 ? settings.IPv6UnicastAddress : settings.UnicastAddress), settings.TimeToLive);
            if (settings.EnableSRT)
            {
                SetSrt(ref parameters, NativeMethods.Xmsl_SrtMode.XmslSrtMode_Caller, settings.Latency, settings.Encryption, settings.Passphrase);
            }
            return parameters;
        }

        public static NativeMethods.Xmsl_NetServerParam ToNative(this SRTSettings settings, Size frameSize, PixelFormat pixelFormat,
            Dictionary<NetworkInterfaceId, string> interfaceNames)
        {
            var parameters = NetServer(settings, NativeMethods.Xmsl_NetProtocol.XmslProtocol_Ts, frameSize, pixelFormat, interfaceNames);
            SetDestination(ref parameters, settings.RoutingScheme == RoutingScheme.Multicast ? settings.MulticastAddress
                : (settings.IsNetworkInterfaceIPv6 ? settings.IPv6UnicastAddress : settings.UnicastAddress), settings.TimeToLive);
            SetSrt(ref parameters, settings.SrtMode.ToNative(), settings.Latency, settings.Encryption, settings.Passphrase);
            return parameters;
        }

        public static NativeMethods.Xmsl_NetServerParam ToNative(this RTMPSettings settings, Size frameSize, PixelFormat pixelFormat,
            Dictionary<NetworkInterfaceId, string> interfaceNames, Credentials credentials)
        {
            var parameters = NetServer(settings, NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtmp, frameSize, pixelFormat, interfaceNames);
            parameters.m_szPath = settings.PathSuffix ?? string.Empty;
            parameters.m_bEnableRtmpPush = !string.IsNullOrEmpty(settings.PushLocation);
            parameters.m_szRtmpPushLocation = settings.PushLocation ?? string.Empty;
            SetCredentials(ref parameters, settings.UseAuthentication, credentials);
            return parameters;
        }

        public static NativeMethods.Xmsl_NetServerParam ToNative(this RTPSettings settings, Size frameSize, PixelFormat pixelFormat,
            Dictionary<NetworkInterfaceId, string> interfaceNames)
        {
            var parameters = NetServer(settings, NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtp, frameSize, pixelFormat, interfaceNames);
            SetDestination(ref parameters, settings.RoutingScheme == RoutingScheme.Multicast
                ? (settings.IsNetworkInterfaceIPv6 ? settings.IPv6MulticastAddress : settings.MulticastAddress)
                : (settings.IsNetworkInterfaceIPv6 ? settings.IPv6UnicastAddress : settings.UnicastAddress), settings.TimeToLive);
            return parameters;
        }

        public static NativeMethods.Xmsl_NetServerParam ToNative(this RTSPSettings settings, Size frameSize, PixelFormat pixelFormat,
            Dictionary<NetworkInterfaceId, string> interfaceNames, Credentials credentials)
        {
            var parameters = NetServer(settings, NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtsp, frameSize, pixelFormat, interfaceNames);
            parameters.m_uiRtspPort = (ushort)settings.RTSPPort;
            parameters.m_szPath = settings.PathSuffix ?? string.Empty;
            if (settings.RoutingScheme == RoutingScheme.Multicast)
            {
                SetDestination(ref parameters, settings.IsNetworkInterfaceIPv6 ? settings.IPv6MulticastAddress : settings.MulticastAddress,
                    settings.MulticastTimeToLive);
            }
            SetCredentials(ref parameters, credentials != null, credentials);
            return parameters;
        }

        /// <summary>Talkback is served over RTSP as an RTSP stream is, with no sign-in.</summary>
        public static NativeMethods.Xmsl_NetServerParam ToNative(this TalkbackStreamSettings settings, Size frameSize, PixelFormat pixelFormat,
            Dictionary<NetworkInterfaceId, string> interfaceNames)
        {
            var parameters = NetServer(settings, NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtsp, frameSize, pixelFormat, interfaceNames);
            parameters.m_uiRtspPort = (ushort)settings.RTSPPort;
            parameters.m_szPath = settings.PathSuffix ?? string.Empty;
            if (settings.RoutingScheme == RoutingScheme.Multicast)
            {
                SetDestination(ref parameters, settings.IsNetworkInterfaceIPv6 ? settings.IPv6MulticastAddress : settings.MulticastAddress,
                    settings.MulticastTimeToLive);
            }
            return parameters;
        }

        /// <summary>The playlist files go under the HLS folder with the master playlist's name.</summary>
        public static NativeMethods.Xmsl_NetServerParam ToNative(this HLSSettings settings, Size frameSize, PixelFormat pixelFormat,
            Dictionary<NetworkInterfaceId, string> interfaceNames)
        {
            var parameters = NetServer(settings, NativeMethods.Xmsl_NetProtocol.XmslProtocol_Hls, frameSize, pixelFormat, interfaceNames);
            parameters.m_szPath = settings.HlsMaster ?? string.Empty;
            return parameters;
        }

        static NativeMethods.Xmsl_NetServerParam NetServer(StreamingProtocolSettingsBase settings, NativeMethods.Xmsl_NetProtocol protocol,
            Size frameSize, PixelFormat pixelFormat, Dictionary<NetworkInterfaceId, string> interfaceNames)
        {
            string interfaceName = null;
            interfaceNames?.TryGetValue(settings.NetworkInterface, out interfaceName);
            var parameters = new NativeMethods.Xmsl_NetServerParam
            {
                m_oFrameSize = frameSize.ToNative(),
                m_oPixFmt = pixelFormat.ToNative(),
                m_eProtocol = protocol,
                m_uiBasePort = (ushort)settings.BasePort,
                m_szPath = string.Empty,
                m_auiMcastAddr = new byte[4],
                m_szNetInterface = interfaceName ?? string.Empty,
                m_szRtmpPushLocation = string.Empty,
                m_szUserName = string.Empty,
                m_szPassword = string.Empty,
                m_szSrtPassphrase = string.Empty,
                m_bUseIPv6 = settings.IsNetworkInterfaceIPv6,
                m_auiMcastAddrIPv6 = new ushort[8],
                m_szLongPath = string.Empty
            };
            parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Dst_NetServer;
            return parameters;
        }

        static void SetDestination(ref NativeMethods.Xmsl_NetServerParam parameters, string address, int timeToLive)
        {
            parameters.m_uiMcastTTL = (byte)Math.Max(0, Math.Min(255, timeToLive));
            SetAddress(address, ref parameters.m_auiMcastAddr, parameters.m_auiMcastAddrIPv6);
        }

        /// <summary>An IPv4 address goes in the 4 bytes, an IPv6 one in the 8 words; a name or nothing leaves both empty.</summary>
        static void SetAddress(string address, ref byte[] ipv4Address, ushort[] ipv6Address)
        {
            if (!IPAddress.TryParse(address ?? string.Empty, out IPAddress ipAddress))
            {
                return;
            }
            byte[] bytes = ipAddress.GetAddressBytes();
            if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
            {
                for (int i = 0; i < 8; i++)
                {
                    ipv6Address[i] = (ushort)(bytes[2 * i] << 8 | bytes[2 * i + 1]);
                }
            }
            else
            {
                ipv4Address = bytes;
            }
        }

        public static NativeMethods.Xmsl_SrtMode ToNative(this SrtProtocolType mode)
        {
            switch (mode)
            {
                case SrtProtocolType.Caller: return NativeMethods.Xmsl_SrtMode.XmslSrtMode_Caller;
                case SrtProtocolType.Rendezvous: return NativeMethods.Xmsl_SrtMode.XmslSrtMode_Rendezvous;
                default: return NativeMethods.Xmsl_SrtMode.XmslSrtMode_Listener;
            }
        }

        static void SetSrt(ref NativeMethods.Xmsl_NetServerParam parameters, NativeMethods.Xmsl_SrtMode mode, int latency, AES encryption, string passphrase)
        {
            parameters.m_bEnableSrt = true;
            parameters.m_eSrtMode = mode;
            parameters.m_uiNetChannelOptions |= NativeMethods.NetChannelServerOptions.m_bSrtMode;
            parameters.m_uiSrtLatencyMsec = (uint)Math.Max(0, latency);
            parameters.m_uiSrtKeyLength = (uint)encryption;
            parameters.m_szSrtPassphrase = encryption == AES.NoAES ? string.Empty : passphrase ?? string.Empty;
        }

        static void SetCredentials(ref NativeMethods.Xmsl_NetServerParam parameters, bool useAuthentication, Credentials credentials)
        {
            parameters.m_bEnableAuthentication = useAuthentication && credentials != null;
            if (parameters.m_bEnableAuthentication)
            {
                parameters.m_szUserName = credentials.UserName ?? string.Empty;
                parameters.m_szPassword = credentials.Password ?? string.Empty;
            }
        }

        /// <summary>
        /// The receiver's protocol, address, port, interface and bit rate; SRT goes as a transport
        /// stream with its mode, latency and passphrase.
        /// </summary>
        public static NativeMethods.Xmsl_NetClientParam ToNative(this NetReceiverSettingsBase settings, Dictionary<NetworkInterfaceId, string> interfaceNames)
        {
            string interfaceName = null;
            interfaceNames?.TryGetValue(settings.NetworkInterface, out interfaceName);
            var parameters = new NativeMethods.Xmsl_NetClientParam
            {
                m_szUrl = (settings as IGetUri)?.Uri?.ToString() ?? string.Empty,
                m_uiBasePort = (ushort)settings.BasePort,
                m_auiMcastAddr = new byte[4],
                m_szNetInterface = interfaceName ?? string.Empty,
                m_uiMaxBitRate = settings.ExpectedMaxBitRate,
                m_szSrtPassphrase = string.Empty,
                m_bUseIPv6 = settings.UseIPv6,
                m_auiMcastAddrIPv6 = new ushort[8]
            };
            parameters.m_oParamHdr.m_eType = NativeMethods.Xmsl_ModuleType.Src_NetClient;

            string multicastAddress = null;
            switch (settings)
            {
                case NetReceiverSettingsRTP rtp:
                    parameters.m_eProtocol = NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtp;
                    parameters.m_uiRtpAudioPort = (ushort)rtp.AudioPort;
                    multicastAddress = rtp.RoutingScheme == RoutingScheme.Multicast ? rtp.MulticastAddress : null;
                    break;
                case NetReceiverSettingsMP2TS mp2ts:
                    parameters.m_eProtocol = NativeMethods.Xmsl_NetProtocol.XmslProtocol_Ts;
                    multicastAddress = mp2ts.RoutingScheme == RoutingScheme.Multicast ? mp2ts.MulticastAddress : null;
                    break;
                case NetReceiverSettingsSRT srt:
                    parameters.m_eProtocol = NativeMethods.Xmsl_NetProtocol.XmslProtocol_Ts;
                    parameters.m_bEnableSrt = true;
                    parameters.m_uiNetChannelOptions |= NativeMethods.NetChannelClientOptions.m_bSrtMode;
                    parameters.m_uiSrtLatencyMsec = (uint)Math.Max(0, srt.Latency);
                    parameters.m_uiSrtKeyLength = srt.EncryptionKeyLength;
                    parameters.m_szSrtPassphrase = srt.EncryptionKeyLength == 0 ? string.Empty : srt.Passphrase ?? string.Empty;
                    parameters.m_eSrtMode = srt.SrtMode.ToNative();
                    break;
                case NetReceiverSettingsRTSP rtsp:
                    parameters.m_eProtocol = NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtsp;
                    multicastAddress = rtsp.RoutingScheme == RoutingScheme.Multicast ? rtsp.MulticastAddress : null;
                    break;
                default:
                    // Talkback is an RTSP stream of audio.
                    parameters.m_eProtocol = NativeMethods.Xmsl_NetProtocol.XmslProtocol_Rtsp;
                    break;
            }

            SetAddress(multicastAddress, ref parameters.m_auiMcastAddr, parameters.m_auiMcastAddrIPv6);
            return parameters;
        }

        public static NativeMethods.Xmsl_VideoParameters ToNative(this VideoParameters parameters)
        {
            var native = new NativeMethods.Xmsl_VideoParameters
            {
                m_uiPixelClock = (uint)parameters.PixelClock,
                m_uiHorzFrontPorch = (uint)parameters.HorizontalFrontPorch,
                m_uiHorzBackPorch = (uint)parameters.HorizontalBackPorch,
                m_uiHorzSync = (uint)parameters.HorizontalSync,
                m_uiVertFrontPorch = (uint)parameters.VerticalFrontPorch,
                m_uiVertBackPorch = (uint)parameters.VerticalBackPorch,
                m_uiVertSync = (uint)parameters.VerticalSync,
                m_bHorzSyncPolarity = parameters.HorizontalSyncPolarity,
                m_bVertSyncPolarity = parameters.VerticalSyncPolarity
            };
            native.m_oMode.m_oFrameSize = parameters.Mode.FrameSize.ToNative();
            native.m_oMode.m_oFrameRate = parameters.Mode.FrameRate.ToNative();
            native.m_oMode.m_bInterlaced = parameters.Mode.IsInterlaced;
            return native;
        }

        #endregion

        #region Link parameters

        /// <summary>
        /// Sets the H.264 encoding of a video link from the encoder's settings. On an optimal
        /// encoder pipeline (the capture feeds the encoder unchanged) no scaling, pivot or flip is
        /// asked of the link.
        /// </summary>
        public static void UpdateLinkParameters(ref NativeMethods.Xmsl_ModLinkVideoParam link, EncoderVideoSettings video, bool optimalEncoderPipeline)
        {
            link.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Video;
            if (!optimalEncoderPipeline)
            {
                if (video.UseFrameSize && video.FrameSize != null)
                {
                    link.m_oDstRect = new NativeMethods.Xmsl_Rect { m_oSize = video.FrameSize.ToNative() };
                    link.m_eScaleType = (NativeMethods.Xmsl_ScaleType)(int)video.ScalingType;
                    link.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bDstRect | NativeMethods.ModLinkVideoActiveParams.m_bScaleType;
                }
                if (video.Pivot != Pivot.None)
                {
                    link.m_ePivot = (NativeMethods.Xmsl_Pivot)(int)video.Pivot;
                    link.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bPivot;
                }
                if (video.Flip != Flip.None)
                {
                    link.m_eFlip = (NativeMethods.Xmsl_Flip)(int)video.Flip;
                    link.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bFlip;
                }
            }
            if (video.FrameRateDivider > 1)
            {
                link.m_uiFpsDivisor = (uint)video.FrameRateDivider;
                link.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bFpsDivisor;
            }

            var encoding = new NativeMethods.Xmsl_EncodingParam
            {
                m_uiActiveParams = NativeMethods.VideoEncodingActiveParams.m_bTargetBitRate | NativeMethods.VideoEncodingActiveParams.m_bProfile,
                m_uiTargetBitRate = (uint)Math.Max(0, video.TargetBitrate),
                m_eProfile = (NativeMethods.Xmsl_EncodeProfile)(int)video.Profile
            };
            if (video.GOP != null)
            {
                encoding.m_oGop = video.GOP.ToNative();
                encoding.m_uiActiveParams |= NativeMethods.VideoEncodingActiveParams.m_bGop;
            }
            if (video.RateControl != null)
            {
                encoding.m_oRateCtl = new NativeMethods.RateControl
                {
                    m_eMode = video.RateControl.Mode == VideoEncodingMode.RateControlDesktop ? NativeMethods.Xmsl_EncodeMode.XmslEncMode_RateCtlDesktop
                        : video.RateControl.Mode == VideoEncodingMode.RateControlHighQuality ? NativeMethods.Xmsl_EncodeMode.XmslEncMode_RateCtlHiQuality
                        : video.RateControl.Mode == VideoEncodingMode.Undefined ? NativeMethods.Xmsl_EncodeMode.XmslEncMode_Manual
                        : NativeMethods.Xmsl_EncodeMode.XmslEncMode_RateCtlLowLatency,
                    m_uiQpMin = (uint)Math.Max(0, video.RateControl.QPMin),
                    m_uiQpMax = (uint)Math.Max(0, video.RateControl.QPMax),
                    m_bSkipFrame = video.RateControl.AllowFrameSkipping,
                    m_uiMaxBitRate = (uint)Math.Max(0, video.RateControl.MaxBitrate)
                };
                encoding.m_uiActiveParams |= NativeMethods.VideoEncodingActiveParams.m_bRateCtl;
                if (video.RateControl.UseConstantBitrate)
                {
                    encoding.m_uiActiveParams |= NativeMethods.VideoEncodingActiveParams.m_bCbr;
                }
            }
            if (video.UseLosslessEncoding)
            {
                encoding.m_uiActiveParams |= NativeMethods.VideoEncodingActiveParams.m_bLossless;
            }
            if (video.ForceCAVLC)
            {
                encoding.m_uiActiveParams |= NativeMethods.VideoEncodingActiveParams.m_bForceCavlc;
            }
            link.m_oH264Encoding = encoding;
            link.m_uiActiveParams |= NativeMethods.ModLinkVideoActiveParams.m_bH264Encoding;
        }

        /// <summary>Sets the AAC encoding of an audio link; the input's port index groups it with that input's video.</summary>
        public static void UpdateLinkParameters(ref NativeMethods.Xmsl_ModLinkAudioParam link, EncoderAudioSettings audio, int portIndex)
        {
            link.m_oHdr.m_eType = NativeMethods.Xmsl_MediaType.XmslMediaType_Audio;
            link.m_oEncodingParam = new NativeMethods.Xmsl_AudioEncodingParam
            {
                m_uiActiveParams = NativeMethods.AudioEncodingActiveParams.m_bBitRate | NativeMethods.AudioEncodingActiveParams.m_bProfile
                    | NativeMethods.AudioEncodingActiveParams.m_bStreamFormat | NativeMethods.AudioEncodingActiveParams.m_bQualityLevel
                    | NativeMethods.AudioEncodingActiveParams.m_bUseTns,
                m_uiBitRate = (uint)Math.Max(0, audio.Bitrate),
                m_eProfile = (NativeMethods.Xmsl_AacProfile)(int)audio.Profile,
                m_eStreamFormat = audio.StreamFormat == AACStreamFormat.Raw ? NativeMethods.Xmsl_AacStreamFormat.XmslAacStreamFormat_Raw
                    : NativeMethods.Xmsl_AacStreamFormat.XmslAacStreamFormat_Adts,
                m_eQualityLevel = (NativeMethods.Xmsl_AacQualityLevel)(int)audio.QualityLevel,
                m_bUseTns = audio.UseTemporalNoiseShaping
            };
            link.m_uiSyncGroupId = (uint)Math.Max(0, portIndex);
            link.m_uiActiveParams |= NativeMethods.ModLinkAudioActiveParams.m_bEncodingParam | NativeMethods.ModLinkAudioActiveParams.m_bSyncGroupId;
        }

        #endregion
    }
}
