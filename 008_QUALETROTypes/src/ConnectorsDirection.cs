/*
 * Marks a connector as input or output, with 0 for unknown.
 */
namespace QUALETRO.Types;

public enum ConnectorsDirection
{
    Unknown = 0,

    Input = 1,

    Output = 2,
}
