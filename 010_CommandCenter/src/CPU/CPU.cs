using System.Collections.Generic;
using System.Windows;
using CommandCenter.Common;

namespace CommandCenter.CPU
{
    /// <summary>
    /// Base for processor-specific table builders; every member is an empty virtual, so an
    /// unoverridden build leaves the passed list unchanged, LockMailBox and BoolKsku report
    /// false, the default ratio and GPU frequency read 0 and the chipset name is empty.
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
        public virtual void BuildCPURatioTable(ref List<float> cpu_ratio, bool bIsP67 = false) { }
        public virtual void BuildRingRatioTable(ref List<float> cpu_ratio) { }
        public virtual void BuildFSBTable(ref List<float> cpu_fsb) { }
        public virtual void BuildIGDFrequencyTable(ref List<float> igd_frequency, ref List<byte> igd_val) { }
        public virtual bool LockMailBox() { return false; }
        public virtual bool BoolKsku() { return false; }
        public virtual float GetCPUDefaultRatio() { return 0; }
        public virtual float getGPUFrequency() { return 0; }
        public virtual string GetNBChip() { return ""; }

        /// <summary>
        /// Appends min, min + step, ... up to max; nothing when step is not positive or max is
        /// below min. Counting in steps avoids float drift.
        /// </summary>
        protected static void AddRange(List<float> table, float min, float max, float step)
        {
            if (step <= 0 || max < min) return;
            int count = (int)System.Math.Round((max - min) / step);
            for (int i = 0; i <= count; i++)
                table.Add(min + i * step);
        }
    }
}
