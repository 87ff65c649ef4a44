using System.Collections.Generic;
using System.Windows;
using CommandCenter.Common;

namespace CommandCenter.CPU
{
    /// <summary>
    /// Base for processor-specific table builders; every member is an empty virtual, so an
    /// unoverridden build leaves the passed list unchanged, and LockMailBox and BoolKsku report
    /// false.
    /// </summary>
    public class CPU
    {
        #region 構造函數
        public CPU()
        { }

        ~CPU()
        { }
        #endregion
        public virtual void BuildGPURatioTable(ref List<int> ratio) { }
        public virtual void BuildCPURatioTable(ref List<float> cpu_ratio, bool bIsP67) { }
        public virtual void BuildRingRatioTable(ref List<float> cpu_ratio) { }
        public virtual void BuildFSBTable(ref List<float> cpu_fsb) { }
        public virtual void BuildIGDFrequencyTable(ref List<float> igd_frequency, ref List<byte> igd_val) { }
        public virtual bool LockMailBox() { return false; }
        public virtual bool BoolKsku() { return false; }
    }
}
