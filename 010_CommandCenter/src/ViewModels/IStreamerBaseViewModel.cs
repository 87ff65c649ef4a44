using CommandCenter.Data;
using QUALETRO.Types;
using System.Collections.Generic;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes the network client view model.
    /// </summary>
    public interface IStreamerBaseViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the minimum time to live value for a multicast streamer.
        /// </summary>
        /// <value>The minimum time to live.</value>
        int MinTimeToLive { get; }

        /// <summary>
        /// Gets the maximum time to live value for a multicast streamer.
        /// </summary>
        /// <value>The maximum time to live.</value>
        int MaxTimeToLive { get; }

        /// <summary>
        /// Gets the minimum streaming base port.
        /// </summary>
        /// <value>The minimum base port.</value>
        int MinStreamingBasePort { get; }

        /// <summary>
        /// Gets the minimum RTSP steaming base port.
        /// </summary>
        /// <value>The minimum RTP base port.</value>
        int MinRTPStreamingBasePort { get; }

        /// <summary>
        /// Gets the minimum RTSP steaming base port.
        /// </summary>
        /// <value>The minimum RTSP base port.</value>
        int MinTalkbackBasePort { get; }

        /// <summary>
        /// Gets the maximum streaming base port.
        /// </summary>
        /// <value>The maximum base port.</value>
        int MaxStreamingBasePort { get; }

        /// <summary>
        /// Gets the max RTSP streaming base port.
        /// </summary>
        /// <value>
        /// The maximum RTSP base port.
        /// </value>
        int MaxRTPStreamingBasePort { get; }

        /// <summary>
        /// Gets the granularity of the streaming base port (number of substreams).
        /// </summary>
        /// <value>The granularity of the streaming base port.</value>
        int StreamingBasePortGranularity { get; }

        /// <summary>
        /// Gets the RTSP base port granularity.
        /// </summary>
        /// <value>
        /// The streaming RTSP base port granularity.
        /// </value>
        int StreamingRTSPBasePortGranularity { get; }

        /// <summary>
        /// Gets the RTP base port granularity.
        /// </summary>
        /// <value>
        /// The streaming RTP base port granularity.
        /// </value>
        int StreamingRTPBasePortGranularity { get; }

        /// <summary>
        /// Gets the path suffix maximum length.
        /// </summary>
        /// <value>The path suffix maximum length.</value>
        int PathSuffixMaxLength { get; }

        /// <summary>
        /// Gets the path suffix maximum length for RTMP.
        /// </summary>
        /// <value>
        /// The maximum size of the path suffix.
        /// </value>
        int PathSuffixRTMPMaxLength { get; }

        /// <summary>
        /// Gets or sets the base settings for the protocol settings.
        /// </summary>
        /// <value>The settings base.</value>
        StreamingProtocolSettingsBase SettingsBase { get; set; }

        /// <summary>
        /// Gets the protocol.
        /// </summary>
        /// <value>The protocol.</value>
        StreamingProtocol Protocol { get; }

        /// <summary>
        /// Gets the available action buttons.
        /// </summary>
        /// <value>The available action buttons.</value>
        List<ActionButtonID> AvailableActionButtons { get; }

        /// <summary>
        /// Gets or sets the base port.
        /// </summary>
        /// <value>The base port.</value>
        int BasePort { get; set; }

        /// <summary>
        /// Gets or sets the name of the friendly.
        /// </summary>
        /// <value>The name of the friendly.</value>
        string FriendlyName { get; set; }

        /// <summary>
        /// Gets or sets the user action.
        /// </summary>
        /// <value>The user action.</value>
        UserAction UserAction { get; set; }

        /// <summary>
        /// Gets or sets the action button.
        /// </summary>
        /// <value>The action button.</value>
        ActionButtonID ActionButton { get; set; }

        /// <summary>
        /// Gets or sets the invalid properties.
        /// </summary>
        /// <value>The invalid properties.</value>
        InvalidPropertyForStreamers InvalidProperties { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [enable routing scheme control].
        /// </summary>
        /// <value>
        /// <c>true</c> if [enable routing scheme control]; otherwise, <c>false</c>.
        /// </value>
        bool EnableRoutingSchemeControl { get; set; }
        /// <summary>
        /// Every streamer has these members. IsDummyStreamer is read-only and marks a streamer
        /// instance that is flagged as a dummy.
        /// </summary>
        bool IsEnabled { get; set; }
        bool AnalogAudioEnabled { get; }
        /// <summary>
        /// SelectedNetworkInterface is typed as the concrete NetworkInterfaceViewModel, not the
        /// INetworkInterfaceViewModel interface.
        /// </summary>
        NetworkInterfaceViewModel SelectedNetworkInterface { get; set; }
        bool IsDummyStreamer { get; }
    }
}
