/*
 * Carries SRT statistics for one module handle as event data, and ToString returns the statistics'
 * own text.
 */
using QUALETRO.Types;

namespace QUALETRO.Device
{
    public class SrtStatisticsEventArgs : XMSLModuleEventArgs
    {
        public SrtStatisticsEventArgs(ulong moduleHandle, SrtStatistics srtStats) : base(moduleHandle) { SrtStatistics = srtStats; }

        public SrtStatistics SrtStatistics { get; private set; }

        public override string ToString()
        {
            string strVanc = SrtStatistics.ToString();

            return strVanc;
        }
    }
}
