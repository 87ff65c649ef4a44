using System;
using System.Runtime.Serialization;

using QUALETRO.Types;

namespace QUALETRO.Device.Remoting.Types
{
	/// <summary>Log messages in the <see cref="RemoteDeviceServer"/>'s log have changed.</summary>
	[Serializable]
	[DataContract]
	// Can't make this class internal since its constructor is used in network serialization.
	public class LogChangedEventArgs : EventArgs
	{
		/// <summary>Constructor.</summary>
		public LogChangedEventArgs(LogMessage logMessage)
		{
			// Null is stored as given. Received instances are filled from the stream rather than
			// through this constructor.
			LogMessage = logMessage;
		}

		/// <summary>The new <see cref="QUALETRO.Types.LogMessage"/>.</summary>
		[DataMember]
		public LogMessage LogMessage { get; private set; }
	}
}
