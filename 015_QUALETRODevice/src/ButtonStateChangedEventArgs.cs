/*
 * Event data for a button changing state: which button, whether it is now pressed, and the
 * TimeSpan given for its previous state.
 */
using QUALETRO.Types;
using System;

namespace QUALETRO.Device
{
	public class ButtonStateChangedEventArgs : EventArgs
	{
		public ButtonStateChangedEventArgs(InterfaceHardwareID buttonID, bool isPressed, TimeSpan previousStateDuration)
		{
			ButtonID = buttonID;
			IsPressed = isPressed;
			PreviousStateDuration = previousStateDuration;
		}

		public InterfaceHardwareID ButtonID { get; private set; }

		public bool IsPressed { get; private set; }

		public TimeSpan PreviousStateDuration { get; private set; }
	}
}
