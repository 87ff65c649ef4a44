using System;
using System.Runtime.Serialization;

using QUALETRO.Types;

namespace QUALETRO.Device.Remoting.Types
{
	/// <summary>The <see cref="RemoteDeviceServer"/>'s <see cref="Settings"/> have been changed.</summary>
	[Serializable]
	[DataContract]
	// Can't make this class internal since its constructor is used in network serialization.
	public class SettingsChangedEventArgs : EventArgs
	{
		/// <summary>Constructor.</summary>
		public SettingsChangedEventArgs(Settings settings)
		{
			// Null is stored as given. The data contract serializer does not run this constructor,
			// so a received instance gets its Settings from the stream.
			Settings = settings;
		}

		/// <summary>The <see cref="RemoteDeviceServer"/>'s <see cref="Settings"/>.</summary>
		[DataMember]
		public Settings Settings { get; private set; }

		/// <summary>The time at which the event was created.</summary>
		[DataMember]
		public DateTime ArgTime { get; private set; } = DateTime.UtcNow;
	}
}
