using System;
using System.Collections.Generic;

namespace CommandCenter.CPU.AMD.AM3.AM3CPU
{
    /// <summary>
    /// AM3 tables: the ratio, base clock and graphics ranges and the default ratio come from the values
    /// the CPU service stored at start; the chipset is the one the board named.
    /// </summary>
    class AM3CPU : CPU
    {
        private Class.Class_MSICPUService Class_MSICPUService = null;

        private Class.Class_PELRAVELCommService Class_PELRAVELCommService = null;

        private string sMBID = "";
        private string sMBVer = "";
        private string sChipset = "";

        public AM3CPU(Class.Class_PELRAVELCommService PELRAVELCommService, Class.Class_MSICPUService MSICPUService, string MBID, string MBVer, string Chipset)
        {
            this.Class_PELRAVELCommService = PELRAVELCommService;
            this.Class_MSICPUService = MSICPUService;
            this.sMBID = MBID;
            this.sMBVer = MBVer;
            this.sChipset = Chipset;
        }

        private float Default(string Name)
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue(Name, ref value);
            return value;
        }

        /// <summary>
        /// Ratios in the service's step (quarter steps on the parts that have them).
        /// </summary>
        public override void BuildCPURatioTable(ref List<float> cpu_ratio, bool bIsP67)
        {
            float step = Default("CPURatioStep");
            AddRange(cpu_ratio, Default("CPURatioMin"), Default("CPURatioMax"), step > 0 ? step : 1);
        }

        public override void BuildFSBTable(ref List<float> cpu_fsb)
        {
            AddRange(cpu_fsb, Default("FSBMin"), Default("FSBMax"), 0.1f);
        }

        public override void BuildGPURatioTable(ref List<int> ratio)
        {
            for (int i = (int)Default("GPURatioMin"); i <= (int)Default("GPURatioMax") && i > 0; i++)
                ratio.Add(i);
        }

        public override float GetCPUDefaultRatio()
        {
            return Default("GetCPUsetMutilper");
        }

        public override float getGPUFrequency()
        {
            return Class_MSICPUService.getIGDFrequency();
        }

        public override string GetNBChip()
        {
            return sChipset;
        }
    }
}
