using CommandCenter.Class;

namespace CommandCenter.UPI
{
    /// <summary>
    /// Voltage regulator rails on the SMBus, one device per rail at the slave address the board
    /// passes (0x20, 0x42, 0x44, ...). The set point is a word in millivolts, the unit the boards
    /// scale by 100 into their 10 µV tables; it sits under the PMBus VOUT_COMMAND code.
    /// </summary>
    public class PV3203
    {
        private const int VOUT_COMMAND = 0x21;

        private Class_MSISMBService Class_MSISMBService = null;

        public PV3203(Class_MSISMBService MSISMBService)
        {
            Class_MSISMBService = MSISMBService;
        }

        /// <summary>
        /// The set point of the rail at slave, in millivolts.
        /// </summary>
        public int getVolReg(int slave)
        {
            return Class_MSISMBService.WordOfBlockRead(slave, VOUT_COMMAND);
        }

        /// <summary>
        /// Sets the rail at slave to mV millivolts.
        /// </summary>
        public void setVolReg(int slave, int mV)
        {
            Class_MSISMBService.WordOfBlockWrite(slave, VOUT_COMMAND, mV);
        }

        /// <summary>
        /// The same write through the SMBus service's second word-write path, which the boards
        /// use with Skylake-X and every CPU but KabyLake.
        /// </summary>
        public void setSkyLake_X_VolReg(int slave, int mV)
        {
            Class_MSISMBService.WordOfBlockWrite2(slave, VOUT_COMMAND, mV);
        }
    }
}
