/*
 * Serializable data-contract types describing the streams of a device: a list carries one
 * device-wide net channel port plus per-stream entries, and each entry holds a Uri, an HDCP flag,
 * optional per-module HDCP details, its own net channel port and a low-latency flag.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Device.Remoting.Types
{
	[Serializable]
	[DataContract]
	public class PrivateHDCPStreamIDType
	{ 
		[DataMember]
		public int Type { get; set; }
	}

	[Serializable]
	[DataContract]
	public class PrivateHDCPInformation
	{
		[DataMember]
		public int PortIndex { get; set; }

		[DataMember]
		public Guid ModuleId { get; set; }

		[DataMember]
		public string HDCPVersion { get; set; }

		[DataMember]
		public PrivateHDCPStreamIDType StreamIDType { get; set; }
	}
	[Serializable]
	[DataContract]
	public class StreamPrivateInformation
	{
		[DataMember]
		public Uri Uri { get; set; }

		[DataMember]
		public bool IsHDCP { get; set; }

		/// <summary>
		/// A null array is left out of serialized output, and a missing one deserializes as null,
		/// so readers must handle null.
		/// </summary>
		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public PrivateHDCPInformation[] HDCPInformationList { get; set; }

		[DataMember]
		public ushort NetChannelPort { get; set; }

		[DataMember]
		public bool IsLowLatency { get; set; }
	}

	[Serializable]
	[DataContract]
	public class StreamPrivateInformationList
	{
		[DataMember]
		public int GlobalDeviceNetChannelPort { get; set; }

		[DataMember]
		public System.Collections.Generic.IEnumerable<StreamPrivateInformation> StreamsPrivateInformation { get; set; }
	}
}
