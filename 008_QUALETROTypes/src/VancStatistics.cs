/*
 * Serializable snapshot of VANC packet details: line number, timestamp, DID and SDID. The packets
 * sit in a fixed array under a handle, and both types copy themselves field by field for deep
 * cloning.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{

	[Serializable]
	[DataContract]
	public class VancPacket : IDeepCloneable
	{
		[DataMember]
		public UInt64 LineNumber;
		[DataMember]
		public UInt64 CurrentTimeStampMs;
		[DataMember]
		public UInt64 DID;
		[DataMember]
		public UInt64 SDID;
		public object DeepClone()
		{
			return new VancPacket {
				LineNumber = LineNumber,
				CurrentTimeStampMs = CurrentTimeStampMs,
				DID = DID,
				SDID = SDID
			};
		}
	}
	[Serializable]
	[DataContract]
	public class VancStatistics : IDeepCloneable
	{
		[DataMember]
		public UInt64 Handle;
		/// <summary>
		/// Holds 50 slots by default, and any slot may stay null.
		/// </summary>
		[DataMember]
		public VancPacket[] PacketArray = new VancPacket[50];
		public object DeepClone()
		{
			// The copy keeps the source array length and leaves null slots null, so positions in
			// the array are preserved.
			var packetArray = new VancPacket[PacketArray.Length];
			for (int i = 0; i < PacketArray.Length; i++)
			{
				if (PacketArray[i] == null)
				{
					continue;
				}
				packetArray[i] = new VancPacket { LineNumber = PacketArray[i].LineNumber, CurrentTimeStampMs = PacketArray[i].CurrentTimeStampMs, SDID = PacketArray[i].SDID, DID = PacketArray[i].DID };
			}
			return new VancStatistics { Handle = Handle, PacketArray = packetArray };
		}
	}
}
