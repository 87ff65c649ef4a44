/*
 * Rotation amounts whose numeric values equal the angle in degrees.
 */
namespace QUALETRO.Types
{
    public enum Pivot
    {
        None = 0,
        By90Degrees = 90,
        By180Degrees = 180,
        By270Degrees = 270
    }
}
