/*
 * Numbers connection states consecutively from None at 0 to Fallback at 12, with Unknown at 7.
 */
namespace QUALETRO.Types;

public enum ConnectionState
{
    None = 0,

    Connecting = 1,

    Connected = 2,

    Degraded = 3,

    Disconnected = 4,

    FailSafe = 5,

    NoInput = 6,
    Unknown = 7,
    Vallid = 8,
    Unattempted = 9,
    ToBeInvaliddated = 10,
    ToBeDeleted = 11,
    Fallback = 12,
}
