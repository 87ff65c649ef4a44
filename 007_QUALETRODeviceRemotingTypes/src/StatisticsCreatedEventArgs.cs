using System;
using System.Runtime.Serialization;

using QUALETRO.Types;

namespace QUALETRO.Device.Remoting.Types
{
	/// <summary>A new <see cref="Statistics"/> snapshot has been acquired.</summary>
	[Serializable]
	[DataContract]
	// Can't make this class internal since its constructor is used in network serialization.
	public class StatisticsCreatedEventArgs : EventArgs
	{
		/// <summary>Constructor.</summary>
		public StatisticsCreatedEventArgs(Statistics statistics)
		{
			// Null is stored as given. On deserialization Statistics is read from the stream, not
			// set through this constructor.
			Statistics = statistics;
		}

		/// <summary>The <see cref="RemoteDeviceServer"/>'s acquired <see cref="Statistics"/> snapshot.</summary>
		[DataMember]
		public Statistics Statistics { get; private set; }
	}
}
