/*
 * Declares TagPage's six page tags and SPECIAL_MB_TYPE's two board types.
 */
namespace CommandCenter
{
    public enum TagPage
    {
        CPU1,
        CPU2,
        CPU3,
        DRAM,
        GPU,
        OCGenie
    }
    public enum SPECIAL_MB_TYPE
    {
        Common,
        Gaming_Series,
    }
}
