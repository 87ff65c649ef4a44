using System;
using System.Globalization;
using System.Runtime.Serialization;
namespace QUALETRO.Types
{
	/// <summary>
	/// Talkback stream served over RTSP. It defaults to multicast and reserves four ports above
	/// BasePort.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TalkbackStreamSettings : StreamingProtocolSettingsBase, IEquatable<TalkbackStreamSettings>, IDeepCloneable
	{
		/// <summary>
		/// This is the port GetStreamURL puts in the URL, separate from BasePort.
		/// </summary>
		public const int DefaultRTSPPort = 3049;

		public TalkbackStreamSettings()
		{
			Protocol = StreamingProtocol.RTSP;

			RTSPPort = DefaultRTSPPort;
			RoutingScheme = RoutingScheme.Multicast;
			MulticastAddress = "224.30.20.10";
			IPv6MulticastAddress = "ff05::30:20:10";		//https://datatracker.ietf.org/doc/html/rfc5771.html#section-4.2.5.1
			MulticastTimeToLive = 16;
			// Replaces the base default of 1, which the base constructor has already set.
			BasePortRangeToReserve = 4;
		}

		[DataMember]
		public int RTSPPort { get; set; }

		/// <summary>
		/// Gets or sets the stream path suffix.
		/// </summary>
		[DataMember]
		public string PathSuffix { get; set; }

		/// <summary>
		/// Gets or sets the routing scheme used.
		/// </summary>
		[DataMember]
		public RoutingScheme RoutingScheme { get; set; }

		/// <summary>
		/// Gets or sets the multicast address.
		/// </summary>
		[DataMember]
		public string MulticastAddress { get; set; }

		/// <summary>
		/// Gets or sets the IPv6 multicast address. This is used if IsNetworkInterfaceIPv6 is true.
		/// </summary>
		/// <remarks>
		/// This value needs to be public since it is serialized.
		/// </remarks>
		[DataMember(IsRequired = false)]
		public string IPv6MulticastAddress { get; set; }

		/// <summary>
		/// Gets or sets multicast TTL (Time To Live) value.
		/// </summary>
		[DataMember]
		public int MulticastTimeToLive { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether multicast packets are excluded from the network interface.
		/// </summary>
		[DataMember]
		public bool IsMulticastExclusive { get; set; }

		/// <summary>
		/// Determines whether two encoder settings objects have the same value. Handles
		/// null values but they are not considered equal to anything else.
		/// </summary>
		/// <param name="left">Left side of operator.</param>
		/// <param name="right">Right side of operator.</param>
		/// <returns>Tru if the two objects have the same value; false otherwise.</returns>
		public static bool operator ==(TalkbackStreamSettings left, TalkbackStreamSettings right)
		{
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
		/// Determines whether two encoder settings objects have different values. Handles
		/// null values but they are not considered equal to anything else.
		/// </summary>
		/// <param name="left">Left side of operator.</param>
		/// <param name="right">Right side of operator.</param>
		/// <returns>True if the two objects have different values; false otherwise.</returns>
		public static bool operator !=(TalkbackStreamSettings left, TalkbackStreamSettings right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Returns a value indicating whether this instance is equal to the specified
		/// <see cref="TalkbackStreamSettings"/>.
		/// </summary>
		/// <param name="obj">A System.Object value to compare to this instance.</param>
		/// <returns>
		/// A <see cref="bool"/> value having true if obj has the same value as this
		/// instance, and false otherwise.
		/// </returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as TalkbackStreamSettings);
		}

		/// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
		/// </summary>
		/// <param name="other">The object to compare with the current object.</param>
		/// <returns>A <see cref="bool"/> value having true if the specified object is equal to the current object; otherwise, false.</returns>
		public bool Equals(TalkbackStreamSettings other)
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
				return false;
			}

			// Check values
			var result =
					base.Equals(other) &&
					RoutingScheme == other.RoutingScheme &&
					RTSPPort == other.RTSPPort &&
					PathSuffix == other.PathSuffix;

			// Multicast fields count only under multicast, so two unicast settings with different
			// multicast addresses are equal. Under multicast, both the IPv4 and IPv6 addresses are
			// compared whatever IsNetworkInterfaceIPv6 says.
			if (result && RoutingScheme == RoutingScheme.Multicast)
			{
				result =
					MulticastAddress == other.MulticastAddress &&
					IPv6MulticastAddress == other.IPv6MulticastAddress &&
					MulticastTimeToLive == other.MulticastTimeToLive &&
					IsMulticastExclusive == other.IsMulticastExclusive;	
			}
			return result;
		}

		/// <summary>
		/// Calculates the hash code for the instance.
		/// </summary>
		/// <returns>
		/// A <see cref="int"/> value representing the hash code for this instance.
		/// </returns>
		public override int GetHashCode()
		{
			// Starting from the base hash brings the base fields into it.
			int hashCode = base.GetHashCode();
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode += RTSPPort.GetHashCode();
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode += PathSuffix?.GetHashCode() ?? 0;
			hashCode = (hashCode << 2) | (hashCode >> 30);

			hashCode += RoutingScheme.GetHashCode(); // Enum

			// Matches Equals: multicast fields are hashed only under multicast, so unicast objects
			// that Equals treats as equal hash alike.
			if (RoutingScheme == RoutingScheme.Multicast)
			{
				hashCode = (hashCode << 2) | (hashCode >> 30);
				// Only the address in use is hashed. Equals compares both, so equal objects still
				// get the same hash.
				if (IsNetworkInterfaceIPv6)
				{
					hashCode += IPv6MulticastAddress?.GetHashCode() ?? 0;
				}
				else
				{
					hashCode += MulticastAddress?.GetHashCode() ?? 0;
				}
				hashCode = (hashCode << 2) | (hashCode >> 30);
				hashCode += MulticastTimeToLive.GetHashCode();
				hashCode = (hashCode << 2) | (hashCode >> 30);
				hashCode += IsMulticastExclusive.GetHashCode();
			}
			else
			{
				// 2 * 3 = 6 and 32 - 6 = 26, a single larger mixing step on the non-multicast
				// path.
				hashCode = (hashCode << 2 * 3) | (hashCode >> 32 - (2 * 3));
			}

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
			var localized =
				base.ToString() +
				string.Format(
					CultureInfo.InvariantCulture,
					" RTSP Port: {0}, Path suffix = {1}, Routing scheme: {2}",
					RTSPPort,
					string.IsNullOrWhiteSpace(PathSuffix) ? "none" : PathSuffix,
					RoutingScheme);

			// Multicast details, with the address for the interface's IP version, appear only
			// under multicast.
			if (RoutingScheme == RoutingScheme.Multicast)
			{
				if (IsNetworkInterfaceIPv6)
				{
					localized += ", Multicast address = " + (string.IsNullOrWhiteSpace(IPv6MulticastAddress) ? "none" : IPv6MulticastAddress);
				}
				else
				{
					localized += ", Multicast address = " + (string.IsNullOrWhiteSpace(MulticastAddress) ? "none" : MulticastAddress);
				}
				localized += ", Multicast TTL = " + MulticastTimeToLive.ToString();
				localized += ", Prevent unicast = " + IsMulticastExclusive.ToString();
			}

			return localized;
		}

        /// <summary>
        /// Starting from a new TalkbackStreamSettings keeps the derived type, then base and own
        /// fields are copied.
        /// </summary>
        public override object DeepClone()
        {
			return DeepClone(new TalkbackStreamSettings());
        }

		/// <summary>
		/// Used to create a deep clone of the object.
		/// </summary>
		/// <param name="obj">Object to be cloned.</param>
		/// <returns>Cloned object.</returns>
		protected TalkbackStreamSettings DeepClone(TalkbackStreamSettings obj)
		{
			if (obj is null)
			{
				return null;
			}
			// Base fields are copied first, then this type's own.
			base.DeepClone(obj);
			obj.RoutingScheme = RoutingScheme;
			obj.RTSPPort = RTSPPort;
			obj.PathSuffix = PathSuffix;
			// Multicast fields are copied even under unicast, so switching the clone back to
			// multicast restores them.
			obj.MulticastAddress = MulticastAddress;
			obj.IPv6MulticastAddress = IPv6MulticastAddress;
			obj.MulticastTimeToLive = MulticastTimeToLive;
			obj.IsMulticastExclusive = IsMulticastExclusive;
			return obj;
		}

        public override string GetStreamURL(string unitAddress)
        {
			if (!string.IsNullOrWhiteSpace(unitAddress))
			{
				if (unitAddress.Contains(":"))
				{
					return $"rtsp://[{unitAddress}]:{RTSPPort.ToString()}/{PathSuffix}";
				}
				else
				{
					return $"rtsp://{unitAddress}:{RTSPPort.ToString()}/{PathSuffix}";
				}
			}
			else
			{
				return string.Empty;
			}
		}
    }
}
