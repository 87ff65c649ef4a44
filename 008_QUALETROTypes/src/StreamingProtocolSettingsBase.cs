using System;
using System.Globalization;
using System.Runtime.Serialization;

using ServiceStack;

namespace QUALETRO.Types
{
	/// <summary>
	/// Base class for a streaming module.
	/// </summary>
	[Serializable]
	[DataContract]
	public abstract class StreamingProtocolSettingsBase : IEquatable<StreamingProtocolSettingsBase>, IDeepCloneable
	{
		/// <summary>
		/// Not serialized and not part of Equals, yet DeepClone still copies it.
		/// </summary>
		[IgnoreDataMember]
		public ActionButtonID ActionButtonID { get; set; } = ActionButtonID.None;
		/// <summary>
		/// Gets or sets the protocol the streaming module uses.
		/// </summary>
		[DataMember]
		[ApiAllowableValues(nameof(Protocol), "RTSP", "RTMP", "MPEG2TS", "SRT", "RTP", "HLS")]
		public StreamingProtocol Protocol { get; set; }

		/// <summary>
		/// Gets or sets the user action.
		/// </summary>
		[DataMember]
		[ApiAllowableValues(nameof(UserAction), "Start", "Stop")]
		public UserAction UserAction { get; set; }

		/// <summary>
		/// Gets or sets the module's base port used to determine stream's destination port.
		/// </summary>
		[DataMember]
		public int BasePort { get; set; }

		/// <summary>
		/// Amount of open ports to reserve for this streaming module. This amount grows up on top of the BasePort
		/// </summary>
		[DataMember(IsRequired = false)]
		public int BasePortRangeToReserve { get; protected set; }

		/// <summary>
		/// Gets or sets the module's friendly name.
		/// </summary>
		[DataMember]
		public string FriendlyName { get; set; }

		/// <summary>
		/// Gets or sets the network interface the streamer will use.
		/// </summary>
		[DataMember]
		[ApiAllowableValues(nameof(NetworkInterface), typeof(NetworkInterfaceId))]
		public NetworkInterfaceId NetworkInterface { get; set; }

		/// <summary>
		/// Gets or sets whether to use the IPv6 network interface or IPv4.
		/// </summary>
		[IgnoreDataMember]
		public bool IsNetworkInterfaceIPv6 { get; set; } = false;

		/// <summary>
		/// Gets or sets the stream source address which the streamer will connect to.
		/// </summary>
		[DataMember(IsRequired = false)]
		[ApiMember(Description = "Used on an input stream to indicate the stream source to connect to (RTSP)")]
		public string StreamSourceAddress { get; set; }

        [DataMember]
        [ApiMember(Description = "Bitfield for selecting the sdi audio channel pairs. Each bit set to '1' enables the audio channel starting from channel 1 at the first bit. 0x03 would be channel 1 and 2. SRT and MPEG2TS support more that 1 pair. The values listed are all the pairs that are available to be used and can be combined together. Values are as follows 0x03, 0x0C, 0x30, 0xC0, 0x300, 0xC00, 0x3000, 0xC000, default 0x03")]
		public int AudioPairSelected { get; set; }  = 0x03;

		/// <summary>
		/// Initializes a new instance of the <see cref="StreamingProtocolSettingsBase"/> class.
		/// </summary>
		protected StreamingProtocolSettingsBase()
		{
			// These are the defaults every protocol starts from. Subclass constructors run after
			// this one, so they can override Protocol and BasePortRangeToReserve.
			BasePort = 15000;
			BasePortRangeToReserve = 1;
			UserAction = UserAction.Start;
			NetworkInterface = NetworkInterfaceId.Lan1;

			FriendlyName = string.Empty;

			StreamSourceAddress = string.Empty;

			IsNetworkInterfaceIPv6 = false;
		}

		/// <summary>
		/// Determines whether two streaming protocol settings objects have the same value. Handles
		/// null values but they are not considered equal to anything else.
		/// </summary>
		/// <param name="left">Left side of operator.</param>
		/// <param name="right">Right side of operator.</param>
		/// <returns>Tru if the two objects have the same value; false otherwise.</returns>
		public static bool operator ==(StreamingProtocolSettingsBase left, StreamingProtocolSettingsBase right)
		{
			// Checking the reference first makes two nulls equal without calling Equals.
			if (ReferenceEquals(left, right))
			{
				return true;
			}

			if ((left is null) || (right is null))
			{
				return false;
			}

			return left.Equals(right);
		}

		/// <summary>
		/// Determines whether two streaming protocol settings objects have different values. Handles
		/// null values but they are not considered equal to anything else.
		/// </summary>
		/// <param name="left">Left side of operator.</param>
		/// <param name="right">Right side of operator.</param>
		/// <returns>True if the two objects have different values; false otherwise.</returns>
		public static bool operator !=(StreamingProtocolSettingsBase left, StreamingProtocolSettingsBase right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Same mapping as StreamerHelper.GetBaseSettings. A null module or an unlisted type gives
		/// null.
		/// </summary>
		public static StreamingProtocolSettingsBase GetStreamBaseSettings(IModule module)
		{
			var mpeg2TSProcessor = module as Streamer<MPEG2TSSettings>;
			var srtProcessor = module as Streamer<SRTSettings>;
			var rtmpProcessor = module as Streamer<RTMPSettings>;
			var rtpProcessor = module as Streamer<RTPSettings>;
			var rtspProcessor = module as Streamer<RTSPSettings>;
			var talkbackProcessor = module as Streamer<TalkbackStreamSettings>;
			var hlsProcessor = module as Streamer<HLSSettings>;
			if (mpeg2TSProcessor != null)
			{
				return mpeg2TSProcessor.Settings;
			}
			else if (srtProcessor != null)
			{
				return srtProcessor.Settings;
			}
			else if (rtmpProcessor != null)
			{
				return rtmpProcessor.Settings;
			}
			else if (rtpProcessor != null)
			{
				return rtpProcessor.Settings;
			}
			else if (rtspProcessor != null)
			{
				return rtspProcessor.Settings;
			}
			else if (talkbackProcessor != null)
			{
				return talkbackProcessor.Settings;
			}
			else if (hlsProcessor != null)
			{
				return hlsProcessor.Settings;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a value indicating whether this instance is equal to the specified
		/// <see cref="StreamingProtocolSettingsBase"/>.
		/// </summary>
		/// <param name="obj">A System.Object value to compare to this instance.</param>
		/// <returns>
		/// A <see cref="bool"/> value having true if obj has the same value as this
		/// instance, and false otherwise.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as StreamingProtocolSettingsBase);
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
		/// </summary>
		/// <param name="other">The object to compare with the current object.</param>
		/// <returns>
		/// A <see cref="bool"/> value having true if the specified object is equal to the
		/// current object, otherwise false.
		/// </returns>
		public bool Equals(StreamingProtocolSettingsBase other)
		{
			// Check for a null instance.
			if (other is null)
			{
				return false;
			}

			// Check for same instance.
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Types must match.
			if (GetType() != other.GetType())
			{
				// Settings of different protocol types are never equal, even when every base field
				// matches.
				return false;
			}

			// Check values
			return
				Protocol == other.Protocol &&
				UserAction == other.UserAction &&
				BasePort == other.BasePort &&
				BasePortRangeToReserve == other.BasePortRangeToReserve &&
				FriendlyName == other.FriendlyName &&
				NetworkInterface == other.NetworkInterface &&
				IsNetworkInterfaceIPv6 == other.IsNetworkInterfaceIPv6 &&
				StreamSourceAddress == other.StreamSourceAddress &&
				AudioPairSelected == other.AudioPairSelected;
		}

		/// <summary>
		/// Calculates the hash code for the instance.
		/// </summary>
		/// <returns>
		/// A <see cref="int"/> value representing the hash code for this instance.
		/// </returns>
		public override int GetHashCode()
		{
			// Roll the bits of each increasing the "randomness" of the bits in the integer.
			int hashCode = Protocol.GetHashCode();
			// Mixes the running value before each field is added, so a field's contribution
			// depends on its position.
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode += UserAction.GetHashCode();
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode += BasePort.GetHashCode();
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode += BasePortRangeToReserve.GetHashCode();
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode += FriendlyName?.GetHashCode() ?? 0;
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode += NetworkInterface.GetHashCode(); // Enum
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode += IsNetworkInterfaceIPv6.GetHashCode();
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode = hashCode + StreamSourceAddress?.GetHashCode() ?? 0;
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode += AudioPairSelected.GetHashCode();

			return hashCode;
		}

		/// <summary>
		/// Returns a human-readable string representing the instance.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents the instance.
		/// </returns>
		public override string ToString()
		{
			// Invariant culture keeps the text the same whatever the device locale.
			return string.Format(
				CultureInfo.InvariantCulture,
				"Protocol = {0}, User action = {1}, Action button ID = {6}, Base port = {2}, reserving {7} port(s), Friendly name = {3}, Network interface = {4}, IP address = {5}, AudioPair Selected = {6}",
				Protocol,
				UserAction,
				BasePort,
				string.IsNullOrWhiteSpace(FriendlyName) ? "none" : FriendlyName,
				NetworkInterface,
				StreamSourceAddress,
				ActionButtonID,
				BasePortRangeToReserve,
				AudioPairSelected);
		}
		
		/// <summary>
		/// Used to create a deep clone of the object.
		/// </summary>
		/// <param name="obj">Object to be cloned.</param>
		/// <returns>Cloned object.</returns>
		protected StreamingProtocolSettingsBase DeepClone(StreamingProtocolSettingsBase obj)
		{
			// Copies this instance's base fields into obj, which the subclass has created. Returns
			// obj so the subclass can go on to copy its own fields, and a null target gives null.
			if(obj is null)
			{
				return null;
			}

			obj.Protocol = Protocol;
			obj.UserAction = UserAction;
			obj.ActionButtonID = ActionButtonID;
			obj.BasePort = BasePort;
			obj.BasePortRangeToReserve = BasePortRangeToReserve;
			obj.FriendlyName = FriendlyName;
			obj.NetworkInterface = NetworkInterface;
			obj.IsNetworkInterfaceIPv6 = IsNetworkInterfaceIPv6;
			obj.StreamSourceAddress = StreamSourceAddress;
			obj.AudioPairSelected = AudioPairSelected;
			return obj;
		}

		/// <summary>
		/// Each protocol returns a new instance of its own type, so the clone passes the type check
		/// in Equals.
		/// </summary>
		public abstract object DeepClone();

		/// <summary>
		/// The URL format depends on the protocol. The talkback version returns an empty string for
		/// a blank unit address.
		/// </summary>
		public abstract string GetStreamURL(string unitAddress);
	}
}
