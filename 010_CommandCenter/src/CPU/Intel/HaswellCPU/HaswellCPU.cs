using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CommandCenter.CPU.Intel.HaswellCPU
{
    /// <summary>
    /// Haswell and Haswell Refresh tables: ratios come from the processor's own limits (lowest ratio up to the highest turbo
    /// ratio, ring up to its set limit); base clock and graphics ranges from the values the CPU
    /// service stored at start.
    /// </summary>
    class HaswellCPU : CPU
    {
        private Class.Class_MSICPUService Class_MSICPUService = null;

        private Class.Class_PELRAVELCommService Class_PELRAVELCommService = null;

        public HaswellCPU(Class.Class_PELRAVELCommService PELRAVELCommService, Class.Class_MSICPUService MSICPUService)
        {
            this.Class_PELRAVELCommService = PELRAVELCommService;
            this.Class_MSICPUService = MSICPUService;
        }

        private float Default(string Name)
        {
            float value = 0;
            Class_MSICPUService.GetDefaultValue(Name, ref value);
            return value;
        }

        public override void BuildCPURatioTable(ref List<float> cpu_ratio, bool bIsP67)
        {
            int nMaxRatio = 0, nMinRatio = 0, nMaxTurboRatio = 0;
            List<int> aListCoreMaxTurboRatio = new List<int>();
            Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMaxRatio, ref nMinRatio);
            Class_MSICPUService.getCPUMaxTurboRatio(Class_MSICPUService.getCoreNum(), ref nMaxTurboRatio, ref aListCoreMaxTurboRatio, true);
            AddRange(cpu_ratio, nMinRatio, Math.Max(nMaxRatio, nMaxTurboRatio), 1);
        }

        public override void BuildRingRatioTable(ref List<float> cpu_ratio)
        {
            int nMaxRatio = 0, nMinRatio = 0;
            Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMaxRatio, ref nMinRatio);
            float fMaxRing = Class_MSICPUService.GetRingsetMutilper();
            AddRange(cpu_ratio, nMinRatio, fMaxRing > 0 ? fMaxRing : nMaxRatio, 1);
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

        /// <summary>
        /// The maximum non-turbo ratio, the one the board starts at.
        /// </summary>
        public override float GetCPUDefaultRatio()
        {
            int nMaxRatio = 0, nMinRatio = 0;
            Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMaxRatio, ref nMinRatio);
            return nMaxRatio;
        }

        /// <summary>
        /// True for the unlocked parts, whose model number ends in K (such as i7-4770K).
        /// </summary>
        public override bool BoolKsku()
        {
            string sID = "", sMarketName = "", sName = "";
            Class_MSICPUService.getCPUInfo_Name(ref sID, ref sMarketName, ref sName);
            return Regex.IsMatch(sMarketName, @"-\d{4,5}K");
        }

        public override float getGPUFrequency()
        {
            return Class_MSICPUService.getIGDFrequency();
        }

        /// <summary>
        /// The chipset the Comm service was told about (SystemInfor/NBChip in PELRAVELComm.cfg).
        /// </summary>
        public override string GetNBChip()
        {
            return new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg").IniReadValue("SystemInfor", "NBChip");
        }
    }
}
