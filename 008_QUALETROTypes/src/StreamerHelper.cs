/*
 * Helpers that sort pipeline modules by the concrete Streamer<T> settings type and read
 * protocol-specific values from them: the unicast flag, the base settings, the address, the port
 * range, the friendly name and the type name. Each method tests a module against a fixed list of
 * settings types in turn and falls back to a default (false, null, empty string, zero ports,
 * Guid.Empty text, or "Streamer") when none matches. IsConnectionTaken joins GetStreamingPortRange
 * and GetStreamingAddress to find two streamers that would share ports and address.
 * IsAncillaryAvailable walks a module's input links back through its encoder and AVProcessor to an
 * SDI capture, then uses IsAncConversionValid to compare frame rates.
 */
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUALETRO.Types
{
    public static class StreamerHelper
    {
		/// <summary>
		/// Matches Streamer&lt;&gt; built with any type argument, so it also accepts settings types
		/// that the other methods here do not list.
		/// </summary>
		public static bool IsAStreamerModule(IModule module)
		{
            return module.GetType().IsGenericType && module.GetType().IsConstructedGenericType && module.GetType().GetGenericTypeDefinition() == typeof(Streamer<>);
		}

        public static bool IsStreamUnicast(IModule module)
        {
            // SRT counts as unicast whatever its settings hold. RTMP and HLS always count as not
            // unicast, and RTP, RTSP and MPEG2TS follow their RoutingScheme.
            if (module is Streamer<SRTSettings>)
            {
                return true;
            }
            else if (module is Streamer<RTPSettings> s1)
            {
                return s1.Settings.RoutingScheme == RoutingScheme.Unicast;
            }
            else if (module is Streamer<RTMPSettings>)
            {
                return false;
            }
            else if (module is Streamer<RTSPSettings> s2)
            {
                return s2.Settings.RoutingScheme == RoutingScheme.Unicast;
            }
            else if (module is Streamer<MPEG2TSSettings> s3)
            {
                return s3.Settings.RoutingScheme == RoutingScheme.Unicast;
            }
            else if (module is Streamer<HLSSettings>)
            {
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the module's Settings typed as the common base. Talkback streamers are included,
        /// and any other module gives null.
        /// </summary>
        public static StreamingProtocolSettingsBase GetBaseSettings(IModule streamer)
        {
            if (streamer is Streamer<MPEG2TSSettings> s1)
            {
                return s1.Settings;
            }
            else if (streamer is Streamer<SRTSettings> s2)
            {
                return s2.Settings;
            }
            else if (streamer is Streamer<RTPSettings> s3)
            {
                return s3.Settings;
            }
            else if (streamer is Streamer<RTMPSettings> s4)
            {
                return s4.Settings;
            }
            else if (streamer is Streamer<RTSPSettings> s5)
            {
                return s5.Settings;
            }
            else if (streamer is Streamer<HLSSettings> hlsSettings)
            {
                return hlsSettings.Settings;
            }
            else if (streamer is Streamer<TalkbackStreamSettings> tbsSettings)
            {
                return tbsSettings.Settings;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// SRT always reports UnicastAddress, and RTSP unicast reports StreamSourceAddress rather
        /// than a unicast field. Streamer types not matched below (HLS, talkback) give an empty
        /// string.
        /// </summary>
        public static string GetStreamingAddress(IModule streamer)
        {
            string defaultAddress = string.Empty;
            if (streamer is Streamer<SRTSettings> s1)
            {
                return s1.Settings.UnicastAddress;
            }
            else if (streamer is Streamer<RTPSettings> s2)
            {
                if (s2.Settings.RoutingScheme == RoutingScheme.Unicast)
                {
                    return s2.Settings.UnicastAddress;
                }
                else
                {
                    return s2.Settings.MulticastAddress;
                }
            }
            else if (streamer is Streamer<RTMPSettings> s3)
            {
                // Turns a null settings object or a null push location into an empty string.
                if (s3.Settings?.PushLocation == null)
                {
                    return string.Empty;
                }
                else
                {
                    return s3.Settings.PushLocation;
                }
            }
            else if (streamer is Streamer<RTSPSettings> s4)
            {
                if (s4.Settings.RoutingScheme == RoutingScheme.Unicast)
                {
                    return s4.Settings.StreamSourceAddress;
                }
                else
                {
                    return s4.Settings.MulticastAddress;
                }
            }
            else if (streamer is Streamer<MPEG2TSSettings> s5)
            {
                if (s5.Settings.RoutingScheme == RoutingScheme.Unicast)
                {
                    return s5.Settings.UnicastAddress;
                }
                else
                {
                    return s5.Settings.MulticastAddress;
                }
            }
            else
            {
                return defaultAddress;
            }
        }

        /// <summary>
        /// Two streamers collide only when their inclusive port ranges overlap, neither range is
        /// zero, and their address strings match exactly. Example: an SRT and an RTP unicast
        /// streamer both on BasePort 15000 with the same UnicastAddress give true. Two HLS
        /// streamers on one port also give true, because both addresses come back empty.
        /// </summary>
        public static bool IsConnectionTaken(IModule firstStreamer, IModule secondStreamer)
        {
            int firstMinPort = 0, firstMaxPort = 0;
            int secondMinPort = 0, secondMaxPort = 0;
            GetStreamingPortRange(firstStreamer, ref firstMinPort, ref firstMaxPort);
            GetStreamingPortRange(secondStreamer, ref secondMinPort, ref secondMaxPort);
            // A zero bound means GetStreamingPortRange found no range (an RTSP unicast streamer, a
            // talkback streamer or an unknown module), and that rules out any collision.
            if (firstMinPort <= secondMaxPort && secondMinPort <= firstMaxPort && firstMinPort != 0 && firstMaxPort != 0 && secondMinPort != 0 && secondMaxPort != 0)
            {
                // Maps a null address to empty so that Equals below can be called without a null
                // check.
                var firstIP = GetStreamingAddress(firstStreamer) == null ? string.Empty : GetStreamingAddress(firstStreamer);
                var secondIP = GetStreamingAddress(secondStreamer) == null ? string.Empty : GetStreamingAddress(secondStreamer);
                if (firstIP.Equals(secondIP))
                { return true; }
                else
                { return false; }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Both bounds are reset to 0 first, so a module that matches no branch reports no range.
        /// </summary>
        public static void GetStreamingPortRange(IModule streamer, ref int minPort, ref int maxPort)
        {
            minPort = maxPort = 0;

            if (streamer is Streamer<RTSPSettings> rtspStreamer)
            {
                // Only RTSP multicast reserves a span; RTSP unicast leaves the range at 0.
                if (rtspStreamer.Settings.RoutingScheme == RoutingScheme.Multicast)
                {
                    minPort = rtspStreamer.Settings.BasePort;
                    // With the defaults BasePort 15000 and BasePortRangeToReserve 1, the range is
                    // 15000..15002 inclusive.
                    maxPort = minPort + rtspStreamer.Settings.BasePortRangeToReserve + 1;
                }
            }
            else if (streamer is Streamer<RTMPSettings> rtmpStreamer)
            {
                // The remaining protocols claim just their single BasePort.
                maxPort = minPort = rtmpStreamer.Settings.BasePort;
            }
            else if (streamer is Streamer<SRTSettings> srtStreamer)
            {
                maxPort = minPort = srtStreamer.Settings.BasePort;
            }
            else if (streamer is Streamer<MPEG2TSSettings> mpeg2tsStreamer)
            {
                maxPort = minPort = mpeg2tsStreamer.Settings.BasePort;
            }
            else if (streamer is Streamer<RTPSettings> rtpStreamer)
            {
                maxPort = minPort = rtpStreamer.Settings.BasePort;
            }
            else if (streamer is Streamer<HLSSettings> hlsStreamer)
            {
                maxPort = minPort = hlsStreamer.Settings.BasePort;
            }
        }

        /// <summary>
        /// Extension method. A null module, or a type without a branch here (RTMP, talkback),
        /// yields Guid.Empty as text, "00000000-0000-0000-0000-000000000000".
        /// </summary>
        public static string GetStreamerFriendlyName(this IModule streamerModule)
        {
            if(streamerModule == null)
            { return Guid.Empty.ToString(); }
            if (streamerModule is Streamer<RTSPSettings> s1)
            {
                return s1.Settings.FriendlyName;
            }
            else if (streamerModule is Streamer<MPEG2TSSettings> s2)
            {
                return s2.Settings.FriendlyName;
            }
            else if (streamerModule is Streamer<SRTSettings> s3)
            {
                return s3.Settings.FriendlyName;
            }
            else if (streamerModule is Streamer<RTPSettings> s4)
            {
                return s4.Settings.FriendlyName;
            }
            else if (streamerModule is Streamer<HLSSettings> s5)
            {
                return s5.Settings.FriendlyName;
            }
            else
            {
                return Guid.Empty.ToString();
            }
        }

        /// <summary>
        /// Ancillary data is reported as available when the streamer's input is an Encoder whose
        /// input is an AVProcessor. That processor must either follow single-source settings or
        /// have exactly one VideoProcessorSource input whose capture's SDI input mode converts
        /// validly to the processor frame rate. Every other shape gives false.
        /// </summary>
        public static bool IsAncillaryAvailable(this IModule streamerModule, Pipeline pipeline, InputInformation[] info)
        {
            var parentEncoder = pipeline.Modules.FirstOrDefault(m => m is Encoder encoder && encoder.ModuleID == (streamerModule as IInModule).In?.ModuleID) as Encoder;
            if (parentEncoder != null)
            {
                var parentProcessor = pipeline.Modules.FirstOrDefault(m => m is AVProcessor processor && processor.ModuleID == parentEncoder?.In?.ModuleID) as AVProcessor;
                if (parentProcessor != null)
                {
                    if (parentProcessor.Settings.FollowSingleSourceSettings)
                    {
                        return true;
                    }
                    else
                    {
                        // A processor fed by several capture sources has no single input mode to
                        // check, so it falls through to false.
                        var linkedCaptures = new List<IModule>(parentProcessor.Ins.Where(m => m is VideoProcessorSource));
                        if (linkedCaptures?.Count == 1)
                        {
                            var videoProcessorSource = linkedCaptures.First() as VideoProcessorSource;
                            var videoCapture = videoProcessorSource.In as VideoCapture;
                            // The input information is matched to the capture by port index. The
                            // mode compared is the detected SDI video mode, not the capture
                            // settings.
                            var parameters = info.FirstOrDefault(m => m.PortIndex == videoCapture.PortIndex) as SdiInputInformation;
                            // Only the frame rate matters for the check, so a VideoMode is built
                            // from the processor frame rate alone.
                            var deviceMode = new VideoMode { FrameRate = parentProcessor.Settings.FrameRate };
                            var returnCond = IsAncConversionValid(parameters.VideoParameters?.Mode, deviceMode);
                            return returnCond;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A missing mode on either side is treated as valid. Otherwise the integer frame rates
        /// must be equal, or one must be double or half the other.
        /// </summary>
        public static bool IsAncConversionValid(VideoMode sourceMode, VideoMode dstMode)
        {
            if (sourceMode == null || dstMode == null)
                return true;
            var inputFR = sourceMode.FrameRate.AsInt();
            var outputFR = dstMode.FrameRate.AsInt();
            if ((inputFR == outputFR) ||
                (inputFR == outputFR * 2) ||
                (inputFR == outputFR / 2))
            {
                return true;
            }
            else if ((inputFR + 1 == (outputFR + 1) * 2) ||
                     (inputFR + 1 == (outputFR + 1) / 2))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Any streamer whose settings type is not listed here, including HLS, gets the generic
        /// "Streamer" name.
        /// </summary>
        public static string GetStreamerType(IModule module)
        {
            if (module is Streamer<SRTSettings>)
            {
                return "StreamerSRT";
            }
            else if (module is Streamer<MPEG2TSSettings>)
            {
                return "StreamerMPEG2TS";
            }
            else if (module is Streamer<RTSPSettings>)
            {
                return "StreamerRTSP";
            }
            else if (module is Streamer<RTPSettings>)
            {
                return "StreamerRTP";
            }
            else if (module is Streamer<TalkbackStreamSettings>)
            {
                return "StreamerTalkback";
            }
            else if (module is Streamer<RTMPSettings>)
            {
                return "StreamerRTMP";
            }
            else
            {
                return "Streamer";
            }
        }
    }
}
