/*
 * Holds a host name with its last known IP addresses, plus a flag that starts false and marks a
 * recent IP change.
 */
namespace QUALETRO.Device
{
	public class UnicastHostNameToIPInfo
	{
		public UnicastHostNameToIPInfo(string hostName, string[] ipAddresse)
		{
			LastKnownIPAddresses = ipAddresse;
			IPRecentlyChanged = false;
			DnsAddress = hostName;
		}

		public string DnsAddress { get; set; }

		public string[] LastKnownIPAddresses { get; set; }

		public bool IPRecentlyChanged { get; set; }
	}
}
