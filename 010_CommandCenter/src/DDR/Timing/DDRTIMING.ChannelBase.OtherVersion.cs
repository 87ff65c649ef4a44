using System;

namespace CommandCenter.DDR.Timing
{
    public partial class DDRTIMING
    {
        /// <summary>
        /// DDR Channel 0 Memory Base Address
        /// </summary>
        private const uint Channel_0_MemoryBase = 0xFED0F400;
        /// <summary>
        /// DDR Channel 1 Memory Base Address
        /// </summary>
        private const uint Channel_1_MemoryBase = 0xFED0F800;
    }
}
