/*
 * Holds the DeepClone result of the given genlock settings; a clone of any other type becomes
 * null.
 */
using QUALETRO.Types;

namespace QUALETRO.Device;

public class GenlockStateChanged
{
    public GenlockStateChanged( GenlockSettings settings )
    {
        GenlockState = settings.DeepClone() as GenlockSettings;
    }

    public GenlockSettings GenlockState { get; private set; }
}
