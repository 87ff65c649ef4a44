using ServiceStack;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
	/// <summary>
	/// represents a connector on the connection box
	/// </summary>
	[DataContract]
	[System.Serializable]
	public class Connectors
	{
		/// <summary>
		/// index of the connector on the box
		/// </summary>
		[DataMember]
		public int PortIndex { get; set; }

		/// <summary>
		/// whether the connector is an input or ouput
		/// </summary>
		[DataMember]
		[ApiAllowableValues("Direction", typeof(ConnectorsDirection))]
		public ConnectorsDirection Direction { get; set; }

		/// <summary>
		/// type of connector
		/// </summary>
		[DataMember]
		[ApiAllowableValues("Type", typeof(ConnectorsType))]
		public ConnectorsType Type { get; set; }
	}
}
