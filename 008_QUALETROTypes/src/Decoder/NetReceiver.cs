/*
 * Models a network receiver module, generic over its protocol settings, plus a static helper that
 * works on receivers in a pipeline without knowing the settings type. The module exposes its
 * settings' Uri, its downstream Out module, and a FriendlyName that the helpers read as the string
 * form of another module's Guid, linking a receiver to its streamer. Because the helpers take
 * IModule, each one tests the closed generic types for RTSP, MPEG2-TS, SRT, Talkback and RTP in
 * turn, and the set each helper handles differs. Other helpers walk the receiver, AVDecoder,
 * VideoSource and LocalVideoOut chain in either direction, or read downstream modules for output
 * mode and frame rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUALETRO.Types;
using System.Runtime.Serialization;
using System.Globalization;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Net Receiver that receives a stream from network
    /// </summary>
    [DataContract, Serializable]
    public class NetReceiver<TProtocolSettings> : ModuleBase<TProtocolSettings>, IOutModule where TProtocolSettings: NetReceiverSettingsBase, IGetUri, new()
    {
        /// <summary>
        /// Sets FriendlyName to Guid.Empty in the hyphenated "D" format, so a new instance never
        /// has a null name and new Guid can parse it.
        /// </summary>
        public NetReceiver() : base()
        {
            this.FriendlyName = Guid.Empty.ToString();
        }

        /// <summary>
        /// Net Receiver output.
        /// </summary>
        [DataMember]
        public IModule Out { get; set; }

        [DataMember]
        public String FriendlyName { get; set; }

        /// <summary>
        /// Reads through Settings, so Settings must be non-null; the IGetUri constraint on
        /// TProtocolSettings is what makes Uri available.
        /// </summary>
        public Uri Uri => this.Settings.Uri;

        public static bool operator ==(NetReceiver<TProtocolSettings> left, NetReceiver<TProtocolSettings> right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (left is null || right is null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(NetReceiver<TProtocolSettings> left, NetReceiver<TProtocolSettings> right)
        {
            return !(left == right);
        }

        public override bool Equals(Object obj)
        {
            return this.Equals(obj as NetReceiver<TProtocolSettings>);
        }

        /// <summary>
        /// This overrides the module-level comparison: after the null, reference and exact runtime
        /// type checks it hands over to the typed Equals, whose cast cannot fail at that point.
        /// </summary>
        public override bool Equals(IModule other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            return this.Equals(other as NetReceiver<TProtocolSettings>);
        }

        public bool Equals(NetReceiver<TProtocolSettings> other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // The Out link is not part of equality; base.Equals decides the shared module state
            // and only FriendlyName is added here.
            return base.Equals(other) &&
                this.FriendlyName == other.FriendlyName;
        }

        public override Int32 GetHashCode()
        {
            var retVal = base.GetHashCode();
            // Null or whitespace names add 0 instead of calling GetHashCode on a null string; the
            // same shift-and-add step used by the settings classes extends base.GetHashCode().
            retVal = (retVal << 2 | retVal >> (32 - 2)) + (String.IsNullOrWhiteSpace(this.FriendlyName) ? 0 : this.FriendlyName.GetHashCode());
            return retVal;
        }

        public override String ToString()
        {
            // Appends to the base description; an empty name or an unconnected Out prints as
            // "None", and Out is shown only by its ModuleID.
            return base.ToString() + string.Format(CultureInfo.InvariantCulture, ", NetReceiver Name: {0} Output : {1}",
                String.IsNullOrWhiteSpace(this.FriendlyName) ? "None" : this.FriendlyName,
                this.Out?.ModuleID.ToString() ?? "None"
                );
        }

        public override object DeepClone()
        {
            return DeepClone(new NetReceiver<TProtocolSettings>());
        }

        /// <summary>
        /// Only the Out side connects. Exact type equality means subclasses of AVDecoder or of the
        /// two streamer types are rejected, and both In and any other endpoint return false.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch(endPoint)
            {
                case ModuleEndpoint.Out:
                    return moduleType == typeof(AVDecoder) || moduleType == typeof(Streamer<SRTSettings>) || moduleType == typeof(Streamer<MPEG2TSSettings>);
                case ModuleEndpoint.In:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// base.DeepClone copies the module state first; Out is not assigned here, so the clone's
        /// Out link is whatever the base copy produces.
        /// </summary>
        protected NetReceiver<TProtocolSettings> DeepClone(NetReceiver<TProtocolSettings> obj)
        {
            if (obj == null)
            {
                return null;
            }

            base.DeepClone(obj);
            obj.FriendlyName = this.FriendlyName;
            return obj;
        }
    }

    public static class NetReceiverHelper
    {
        /// <summary>
        /// From the input net receiver and the pipeline, gives the corresponding streamer
        /// </summary>
        public static IModule GetCorrespondingStreamerModule(IModule netReceiver, Pipeline curentPipeline)
        {
            // A null module returns null before any type test.
            if (netReceiver == default(IModule))
            {
                return default(IModule);
            }
            // FriendlyName is parsed as the streamer's Guid. new Guid throws ArgumentNullException
            // on null and FormatException on text that is not a Guid. Talkback receivers and all
            // other modules fall through to a null result.
            if (netReceiver is NetReceiver<NetReceiverSettingsRTSP> rtspReceiver)
            {
                return curentPipeline.GetModule(new Guid(rtspReceiver.FriendlyName));
            }
            if (netReceiver is NetReceiver<NetReceiverSettingsMP2TS> mp2tsReceiver)
            {
                return curentPipeline.GetModule(new Guid(mp2tsReceiver.FriendlyName));
            }
            if (netReceiver is NetReceiver<NetReceiverSettingsSRT> srtReceiver)
            {
                return curentPipeline.GetModule(new Guid(srtReceiver.FriendlyName));
            }
            if (netReceiver is NetReceiver<NetReceiverSettingsRTP> rtpReceiver)
            {
                return curentPipeline.GetModule(new Guid(rtpReceiver.FriendlyName));
            }
            return default;
        }

        /// <summary>
        /// Returns the settings of any of the five receiver types as the common base type, and null
        /// for anything else, null input included.
        /// </summary>
        public static NetReceiverSettingsBase GetNetReceiverSettingsBase(IModule netReceiver)
        {
            if (netReceiver is NetReceiver<NetReceiverSettingsRTSP> rtspReceiver)
            {
                return (NetReceiverSettingsBase) rtspReceiver.Settings;
            }
            if (netReceiver is NetReceiver<NetReceiverSettingsMP2TS> mp2tsReceiver)
            {
                return (NetReceiverSettingsBase) mp2tsReceiver.Settings;
            }
            if (netReceiver is NetReceiver<NetReceiverSettingsSRT> srtReceiver)
            {
                return (NetReceiverSettingsBase) srtReceiver.Settings;
            }
            if (netReceiver is NetReceiver<NetReceiverSettingsRTP> rtpReceiver)
            {
                return (NetReceiverSettingsBase) rtpReceiver.Settings;
            }
            if (netReceiver is NetReceiver<NetReceiverSettingsTalkback> talkbackReceiver)
            {
                return (NetReceiverSettingsBase) talkbackReceiver.Settings;
            }
            return null;
        }

        /// <summary>
        /// From the input stream (which normally is the output of the decoder) and the pipeline, returns the net receiver from which the input stream comes from
        /// </summary>
        public static IModule GetCorrespondingNetReceiver(IModule inputStream, Pipeline currentPipeline)
        {
            if (inputStream == null)
            {
                return null;
            }
            // Candidates come from Pipeline.IsANetReceiverModule, and the first whose FriendlyName
            // equals the input's ModuleID formatted with "N" wins, that is, 32 lowercase hex
            // digits without hyphens. The string match is ordinal and exact, so a name stored in
            // hyphenated form, like the constructor default, never matches here even though it
            // parses to the same Guid.
            var potentialNetReceivers = currentPipeline.Modules.Where(m => Pipeline.IsANetReceiverModule(m));
            foreach (var potentialNetReceiver in potentialNetReceivers)
            {
                string friendlyName = GetNetReceiverFriendlyName(potentialNetReceiver);
                if (friendlyName.Equals(inputStream.ModuleID.ToString("N")))
                {
                    return potentialNetReceiver;
                }
            }
            return null;
        }
        
        /// <summary>
        /// From the receiver module, returns the name of the stream
        /// </summary>
        public static string GetNetReceiverFriendlyName(IModule receiver)
        {
            // At most one of these casts succeeds because they are distinct closed generic types,
            // and the ?? chain picks it; a receiver with a null name also falls through to
            // string.Empty, so the result is never null.
            NetReceiver<NetReceiverSettingsRTSP> project = receiver as NetReceiver<NetReceiverSettingsRTSP>;
            NetReceiver<NetReceiverSettingsMP2TS> mpegtsProject = receiver as NetReceiver<NetReceiverSettingsMP2TS>;
            NetReceiver<NetReceiverSettingsSRT> srtProject = receiver as NetReceiver<NetReceiverSettingsSRT>;
            NetReceiver<NetReceiverSettingsTalkback> talkbackProject = receiver as NetReceiver<NetReceiverSettingsTalkback>;
            NetReceiver<NetReceiverSettingsRTP> rtpProject = receiver as NetReceiver<NetReceiverSettingsRTP>;
            return project?.FriendlyName ?? mpegtsProject?.FriendlyName ?? srtProject?.FriendlyName ?? talkbackProject?.FriendlyName ?? rtpProject?.FriendlyName ?? string.Empty;
        }

        /// <summary>
        /// From the receiver module, returns the stream address
        /// </summary>
        public static string GetNetReceiverStreamAddress(IModule receiver)
        {
            NetReceiver<NetReceiverSettingsRTSP> project = receiver as NetReceiver<NetReceiverSettingsRTSP>;
            NetReceiver<NetReceiverSettingsMP2TS> mpegtsProject = receiver as NetReceiver<NetReceiverSettingsMP2TS>;
            NetReceiver<NetReceiverSettingsSRT> srtProject = receiver as NetReceiver<NetReceiverSettingsSRT>;
            NetReceiver<NetReceiverSettingsTalkback> talkbackProject = receiver as NetReceiver<NetReceiverSettingsTalkback>;
            NetReceiver<NetReceiverSettingsRTP> rtpProject = receiver as NetReceiver<NetReceiverSettingsRTP>;
            // SRT receivers report their UnicastAddress string rather than a Uri, while the other
            // four format Settings.Uri; any module that is not one of the five types yields
            // string.Empty.
            return project?.Settings.Uri.ToString() ?? mpegtsProject?.Settings.Uri.ToString() ?? srtProject?.Settings.UnicastAddress ?? talkbackProject?.Settings.Uri.ToString() ?? rtpProject?.Settings.Uri.ToString() ?? string.Empty;
        }

        public static UserAction GetNetReceiverUserAction(IModule receiver)
        {
            NetReceiver<NetReceiverSettingsRTSP> project = receiver as NetReceiver<NetReceiverSettingsRTSP>;
            NetReceiver<NetReceiverSettingsMP2TS> mpegtsProject = receiver as NetReceiver<NetReceiverSettingsMP2TS>;
            NetReceiver<NetReceiverSettingsSRT> srtProject = receiver as NetReceiver<NetReceiverSettingsSRT>;
            NetReceiver<NetReceiverSettingsTalkback> talkbackProject = receiver as NetReceiver<NetReceiverSettingsTalkback>;
            NetReceiver<NetReceiverSettingsRTP> rtpProject = receiver as NetReceiver<NetReceiverSettingsRTP>;
            // Each term is a nullable UserAction because of ?., so the chain takes the matching
            // receiver's value and returns Stop for any other module.
            UserAction retVal = project?.Settings.UserAction ?? mpegtsProject?.Settings.UserAction ?? srtProject?.Settings.UserAction ?? talkbackProject?.Settings.UserAction ??
                rtpProject?.Settings.UserAction ?? UserAction.Stop;
            return retVal;
        }

        /// <summary>
        /// Scans downstreamModules in list order, and the first LocalVideoOut or streamer decides
        /// the result. A list holding an SRT streamer with EnableAncillary false before a
        /// LocalVideoOut yields AudioAndVideo. Streamers report AudioVideoAndVanc when ancillary
        /// data is enabled, and None means no such module was found.
        /// </summary>
        public static OutputCombination GetAssociatedVideoOutputCombination(IModule receiver, List<IModule> downstreamModules)
        {
            // Search for video streams
            foreach (IModule module in downstreamModules)
            {
                if (module is LocalVideoOut localVideoOut)
                {
                    // The module which has a local video (most likely LocalVideoOut) is found directly return its configuration
                    return localVideoOut.Settings.OutputMode;
                }

                if (module is Streamer<SRTSettings>)
                {
                    // Network streamers can produce video streams which has the same output configuration as input. But result depends on the in/out settings of the module
                    OutputCombination retVal = OutputCombination.AudioVideoAndVanc;
                    if (!((Streamer<SRTSettings>)module).Settings.EnableAncillary)
                    {
                        retVal = OutputCombination.AudioAndVideo;
                    }
                    return retVal;
                }

                if (module is Streamer<MPEG2TSSettings>)
                {
                    // Network streamers can produce video streams which has the same output configuration as input. But result depends on the in/out settings of the module
                    OutputCombination retVal = OutputCombination.AudioVideoAndVanc;
                    if (!((Streamer<MPEG2TSSettings>)module).Settings.EnableAncillary)
                    {
                        retVal = OutputCombination.AudioAndVideo;
                    }
                    return retVal;
                }
            }

            return OutputCombination.None;
        }

        public static FrameRate GetAssociatedVideoOutputFrameRate(List<IModule> downstreamModules)
        {
            // Get the frame rate of the new pipeline of the currently selected received stream
            LocalVideoOut localVideoOut = downstreamModules.FirstOrDefault(m => m is LocalVideoOut) as LocalVideoOut;
            if (localVideoOut != default(LocalVideoOut))
            {
                VideoParameters newVideoParameters = LocalVideoOutHelper.GetVideoParameterFromString(localVideoOut.Settings.ForcedVideoOutMode);
                return newVideoParameters.Mode.FrameRate;
            }
            return default;
        }

        /// <summary>
        /// Adds one to ExpectedMaxBitRate on the receiver's own Settings object, so every holder of
        /// that module sees the change, and returns the protocol matching the receiver type.
        /// Talkback receivers and non-receivers both return the initial RTSP value. The ref
        /// parameter is never reassigned. The bitrate is a uint, so at its maximum the increment
        /// wraps to 0 unless checked arithmetic is enabled.
        /// </summary>
        public static StreamingProtocol ForceModificationForUpdate(ref IModule receiverModule)
        {
            // HACK Modify the TS paramaters by incrementing the expected bitrate
            // Because, SVSystemController accept the TS parameter modifications only when there are COMPLETE modifications
            StreamingProtocol retVal = StreamingProtocol.RTSP;
            if (receiverModule is NetReceiver<NetReceiverSettingsRTSP>)
            {
                ((NetReceiver<NetReceiverSettingsRTSP>)receiverModule).Settings.ExpectedMaxBitRate++;
            }
            else if (receiverModule is NetReceiver<NetReceiverSettingsMP2TS>)
            {
                retVal = StreamingProtocol.MPEG2TS;
                ((NetReceiver<NetReceiverSettingsMP2TS>)receiverModule).Settings.ExpectedMaxBitRate++;
            }
            else if (receiverModule is NetReceiver<NetReceiverSettingsSRT>)
            {
                retVal = StreamingProtocol.SRT;
                ((NetReceiver<NetReceiverSettingsSRT>)receiverModule).Settings.ExpectedMaxBitRate++;
            }
            else if (receiverModule is NetReceiver<NetReceiverSettingsTalkback>)
            {
                // The protocol is left unchanged since a talkback is not a receiver. Just an SRT
                ((NetReceiver<NetReceiverSettingsTalkback>)receiverModule).Settings.ExpectedMaxBitRate++;
            }
            else if (receiverModule is NetReceiver<NetReceiverSettingsRTP>)
            {
                retVal = StreamingProtocol.RTP;
                ((NetReceiver<NetReceiverSettingsRTP>)receiverModule).Settings.ExpectedMaxBitRate++;
            }
            return retVal;
        }

        /// <summary>
        /// Tests MP2TS first, then RTP, RTSP, SRT and Talkback; any other module, null included,
        /// gets the generic "NetReceiver".
        /// </summary>
        public static string GetNetReceiverType(IModule module)
        {
            if (module is NetReceiver<NetReceiverSettingsMP2TS>)
            {
                return "NetReceiverMP2TS";
            }
            else if (module is NetReceiver<NetReceiverSettingsRTP>)
            {
                return "NetReceiverRTP";
            }
            else if (module is NetReceiver<NetReceiverSettingsRTSP>)
            {
                return "NetReceiverRTSP";
            }
            else if (module is NetReceiver<NetReceiverSettingsSRT>)
            {
                return "NetReceiverSRT";
            }
            else if (module is NetReceiver<NetReceiverSettingsTalkback>)
            {
                return "NetReceiverTalkback";
            }
            return "NetReceiver";
        }

        public static LocalVideoOut GetAssociatedLocalVideoOut(IModule module)
        {
            // Walks from the receiver to its Out AVDecoder, takes the first VideoSource among the
            // decoder's Outs, and returns that source's Out as a LocalVideoOut; any null or
            // differently typed link along the way gives null.
            return ((module as IOutModule)?.Out as AVDecoder)?.Outs.FirstOrDefault(m => m is VideoSource) is VideoSource videoSource ? videoSource.Out as LocalVideoOut : default;
        }

        public static IOutModule GetNetReceiverFromLocalVideoOut(LocalVideoOut localVideoOut)
        {
            // Reverse of GetAssociatedLocalVideoOut through the In links. It returns whatever
            // IOutModule feeds the decoder, which need not be a NetReceiver, or null if a link is
            // null or of another type.
            return ((localVideoOut?.In as VideoSource)?.In as AVDecoder)?.In as IOutModule;
        }

        public static bool IsNetReceiver(IModule module)
        {
            // Only these five closed types count as receivers; a NetReceiver built on any other
            // settings type returns false.
            return module is NetReceiver<NetReceiverSettingsRTSP> || module is NetReceiver<NetReceiverSettingsMP2TS> || module is NetReceiver<NetReceiverSettingsSRT> || module is NetReceiver<NetReceiverSettingsTalkback> || module is NetReceiver<NetReceiverSettingsRTP>;
        }
    }
}
