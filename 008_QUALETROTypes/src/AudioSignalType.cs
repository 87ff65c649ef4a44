/*
 * Chooses an audio signal type, with zero standing for Disabled.
 */
namespace QUALETRO.Types;

public enum AudioSignalType
{
    Disabled = 0,
    Analog = 1,
    Digital = 2,
}
