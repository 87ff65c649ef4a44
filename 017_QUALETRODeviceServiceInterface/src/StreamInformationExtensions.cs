/*
 * Maps private stream descriptions to their DTO types. The stream mapper calls the HDCP mapper for
 * each list entry, which calls the stream-ID-type mapper; scalar fields are assigned directly.
 */
using System.Linq;
using QUALETRO.WebServiceModel.Private;
using QUALETRO.Device.Remoting.Types;

namespace QUALETRO.Device.ServiceInterface
{
	public static class StreamInformationExtensions
    {
		public static StreamInformation ToDTO(this StreamPrivateInformation streamInfo)
		{
			// A null HDCPInformationList stays null rather than becoming an empty array.
			return new StreamInformation
			{
				Uri = streamInfo.Uri,
				IsHDCP = streamInfo.IsHDCP,
				HDCPInformationList = streamInfo.HDCPInformationList?.Select(p => p.ToDTO()).ToArray(),
				NetChannelPort = streamInfo.NetChannelPort,
				IsLowLatency = streamInfo.IsLowLatency
			};
		}

		public static HDCPInformation ToDTO(this PrivateHDCPInformation hdcpInfo)
		{
			// A null StreamIDType maps to null instead of being converted.
			return new HDCPInformation
			{
				PortIndex = hdcpInfo.PortIndex,
				ModuleId = hdcpInfo.ModuleId,
				HDCPVersion = hdcpInfo.HDCPVersion,
				StreamIDType = hdcpInfo.StreamIDType?.ToDTO()
			};
		}

		public static HDCPStreamIDType ToDTO(this PrivateHDCPStreamIDType streamIDType)
		{
			return new HDCPStreamIDType
			{
				Type = streamIDType.Type
			};
		}
    }
}
