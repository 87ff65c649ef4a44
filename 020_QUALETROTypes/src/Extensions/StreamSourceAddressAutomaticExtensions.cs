using System;
using System.Collections.Generic;
using System.Linq;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Extensions
{
	/// <summary>
	/// Defines the enhanced behaviors for manipulating automatic address within
	/// a RTP/RTSP Packetizer or a RTSP Source.
	/// </summary>
	public static class StreamSourceAddressAutomaticExtensions
	{
		/// <summary>
		/// Filters an PacketizerBaseSettings or RtspSourceSettingsBase.Address
		/// and converts it from 'automatic' to an actual IP or DNS address.
		/// </summary>
		public static string AutoIPFilter( this string address, NetworkInterfaceId lanId, IEnumerable<Uri> uris, params EthernetInterfaceInformation[] interfaces )
		{
			UriHostNameType? uriHostName = null;
			// Only the two automatic markers are resolved; any other address, null included, is
			// returned unchanged.
			if ( address == StreamSourceAddressAutomatic.Ipv4 )
				uriHostName = UriHostNameType.IPv4;
			else if ( address == StreamSourceAddressAutomatic.Ipv6 )
				uriHostName = UriHostNameType.IPv6;

			if ( uriHostName != null )
			{
				var dnsUri = uris.Where( p => p.HostNameType == UriHostNameType.Dns ).FirstOrDefault();
				// On Lan1 the first DNS-named URI wins over a NIC address, whichever IP family was
				// requested.
				if ( ( lanId == NetworkInterfaceId.Lan1 ) && ( dnsUri != null ) )
					return dnsUri.Host;
				else
					return FetchAutoAdressFromNics( lanId, interfaces, uriHostName.Value );
			}
			else
			{
				// return the original address if it is not automatic
				return address;
			}
		}

		public static string FetchAutoAdressFromNics( NetworkInterfaceId lanId, EthernetInterfaceInformation[] interfaces, UriHostNameType uriHostName )
		{
			EthernetInterfaceInformation xmlData = interfaces.Where( p => p.InterfaceId == lanId ).FirstOrDefault();
			switch ( uriHostName )
			{
				case UriHostNameType.IPv4:
					return xmlData.Ipv4Address;
				case UriHostNameType.IPv6:
					// filter link-local address
					string address = xmlData.Ipv6Addresses.Find( x => !IsIPv6LinkLocalAddress( x ) );
					if ( String.IsNullOrWhiteSpace( address ) )
					{
						// fallback only to the link-local address
						address = xmlData.Ipv6Addresses.Find( x => IsIPv6LinkLocalAddress( x ) );
					}
					// Null when the interface lists no IPv6 address at all.
					return address;
			}
			return null;
		}

		private static bool IsIPv6LinkLocalAddress( string address )
		{
			// Brackets are trimmed so a URI-style "[fe80::1]" also matches. The prefixes fe8 to
			// feb span the fe80::/10 link-local range.
			address = address.TrimStart( '[' ).TrimEnd( ']' ).ToLower();
			return address.Substring( 0, 3 ) == "fe8" ||
				   address.Substring( 0, 3 ) == "fe9" ||
				   address.Substring( 0, 3 ) == "fea" ||
				   address.Substring( 0, 3 ) == "feb";
		}
	}
}
