/*
 * The mirror axes; BothAxis is 3, the two single-axis values combined bitwise.
 */
namespace QUALETRO.Types
{
    public enum Flip
    {
        None         = 0,
        
        Horizontal   = 1,
        
        Vertical     = 2,
        
        BothAxis     = Horizontal | Vertical,
    }
}
