using System.Collections.Generic;

namespace QUALETRO.Types
{
	/// <summary>
	/// Looks up addresses and names of the unit's network interfaces by interface id.
	/// </summary>
	public interface IUnitNetwork
	{
		string GetUnitAddress(NetworkInterfaceId interfaceId);
		string GetFullyQualifiedDomainName(NetworkInterfaceId interfaceId);

		/// <summary>
		/// Returns the list of Unit Network Interface ids and their corresponding names.
		/// </summary>
		/// <returns>Dictionary of interface ids and their corresponding interface names</returns>
		Dictionary<NetworkInterfaceId, string> GetNetworkInterfaceId();
	}
}
