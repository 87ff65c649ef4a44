/*
 * Carries VANC statistics for one module handle as event data, and ToString returns the
 * statistics' own text.
 */
using QUALETRO.Types;

namespace QUALETRO.Device
{
    public class VancStatisticsEventArgs : XMSLModuleEventArgs
    {
        public VancStatisticsEventArgs(ulong moduleHandle, VancStatistics vancStats) : base(moduleHandle) { VancStatistics = vancStats; }

        public VancStatistics VancStatistics { get; private set; }

        public override string ToString()
        {
            string strVanc = VancStatistics.ToString();

            return strVanc;
        }
    }
}
