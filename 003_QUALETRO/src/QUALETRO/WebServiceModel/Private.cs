using System;
using System.Collections.Generic;
using ServiceStack;
using ServiceStack.DataAnnotations;

namespace QUALETRO.WebServiceModel.Private
{
	/// <summary>
	/// The streams the device sends, with their HDCP state, for the units that receive them.
	/// </summary>
	[Route("/api/streams", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetStreamsRequest : IReturn<GetStreamsResponse>
	{
	}

	public class GetStreamsResponse
	{
		public int GlobalDeviceNetChannelPort { get; set; }
		public List<StreamInformation> Streams { get; set; }
	}

	public class StreamInformation
	{
		public Uri Uri { get; set; }
		public bool IsHDCP { get; set; }
		public HDCPInformation[] HDCPInformationList { get; set; }
		public ushort NetChannelPort { get; set; }
		public bool IsLowLatency { get; set; }
	}

	public class HDCPInformation
	{
		public int PortIndex { get; set; }
		public Guid ModuleId { get; set; }
		public string HDCPVersion { get; set; }
		public HDCPStreamIDType StreamIDType { get; set; }
	}

	public class HDCPStreamIDType
	{
		public int Type { get; set; }
	}
}
