/*
 * Event data holding one I/O index and its enabled state, both fixed at construction.
 */
namespace QUALETRO.Device;

public class GPIOStateChanged : EventArgs
{
	public GPIOStateChanged( uint ioIndex, bool isEnabled )
	{
		IoIndex = ioIndex;
		IsEnabled = isEnabled;
	}

	public uint IoIndex { get; private set; }
	public bool IsEnabled { get; private set; }
}
