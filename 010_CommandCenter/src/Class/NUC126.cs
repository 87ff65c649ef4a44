/*
 * Holds one enum: four voltage inputs at 0 to 3, then four sensors at 4 to 7.
 */
namespace CommandCenter.Class
{
    class NUC126
    {
        public enum MCUVINTemp
        {
            MCUVIN1 = 0x00,
            MCUVIN2 = 0x01,
            MCUVIN3 = 0x02,
            MCUVIN4 = 0x03,
            MCUSensor1 = 0x04,
            MCUSensor2 = 0x05,
            MCUSensor3 = 0x06,
            MCUSensor4 = 0x07
        }
    }
}
