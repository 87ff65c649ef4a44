using System;
using System.Runtime.Serialization;

using QUALETRO.Types;

namespace QUALETRO.Device.Remoting.Types
{
	/// <summary>The <see cref="RemoteDeviceServer"/>'s <see cref="Information"/> has changed.</summary>
	[Serializable]
	[DataContract]
	// Can't make this class internal since its constructor is used in network serialization.
	public class InfoChangedEventArgs : EventArgs
	{
		/// <summary>Constructor.</summary>
		public InfoChangedEventArgs(Information info)
		{
			// Null is stored as given. On the receiving side Info and ArgTime come from the
			// stream, because the data contract serializer runs neither this constructor nor the
			// initializer.
			Info = info;
		}

		/// <summary>The <see cref="RemoteDeviceServer"/>'s acquired <see cref="QUALETRO.Types.Information"/>.</summary>
		[DataMember]
		public Information Info { get; private set; }

		/// <summary>The time at which the event was created.</summary>
		[DataMember]
		public DateTime ArgTime { get; private set; } = DateTime.UtcNow;
	}
}
