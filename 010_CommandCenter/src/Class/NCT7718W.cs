/*
 * Holds one enum of two temperature IDs: LT is 0 and RT1 is 1.
 */
namespace CommandCenter.Class
{
    internal class NCT7718W
    {
        public enum TempID
        {
            LT = 0x00,
            RT1 = 0x01
        }
    }
}
