/*
 * Event data that carries the encoder information given to its constructor; it cannot be
 * reassigned from outside.
 */
using QUALETRO.Types;
using System;

namespace QUALETRO.Device
{
	public class AudioSettingsOverrideEventArgs : EventArgs
	{
		public AudioSettingsOverrideEventArgs(EncoderInformation encoderInfo)
		{
			EncoderInfo = encoderInfo;
		}

		public EncoderInformation EncoderInfo { get; private set; }
	}
}
