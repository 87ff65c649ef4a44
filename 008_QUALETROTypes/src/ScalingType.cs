/*
 * How a source is placed in its destination: unscaled at the top left or centre, or scaled in
 * several ways.
 */
namespace QUALETRO.Types
{
    public enum ScalingType
    {
        NoScalingAtTopLeft = 0,

        NoScalingAtCenter = 1,

        ScaleToFitDestination = 2,

        ScaleToFillButKeepContentAspectRatio = 3,

        ScaleToFitAllContent = 4,
        Pillarbox = 5,
    }
}
