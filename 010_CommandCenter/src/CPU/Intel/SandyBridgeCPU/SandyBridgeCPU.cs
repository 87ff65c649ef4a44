/*
 * Builds the choice lists for this CPU type: whole CPU ratios from the non-turbo ratio up to the
 * maximum turbo ratio reported by the CPU service, a fixed bus-frequency list, and a graphics
 * ratio list whose lower bound depends on the processor brand string. Both services come in
 * through the constructor and are kept for later calls. Each build method appends to the list the
 * caller passes in and never clears it, so a list that is reused must be emptied first.
 */
using System;
using System.Collections.Generic;

namespace CommandCenter.CPU.Intel.SandyBridgeCPU
{
    class SandyBridgeCPU: CPU
    {
        private const UInt32 CORE_THREAD_COUNT = 0x35;

        private const UInt32 PLATFORM_INFO = 0xCE;

        private const UInt32 FLEX_RATIO = 0x194;

        private const UInt32 IA32_PERF_STS = 0x198;

        private const UInt32 IA32_PERF_CTL = 0x199;

        private const UInt32 IA32_THERM_STATUS = 0x19C;

        private const UInt32 IA32_MISC_ENABLES = 0x1A0;

        private const UInt32 IA32_TEMPERATURE_TARGET = 0x1A2;

        private const UInt32 TURBO_RATIO_LIMIT = 0x1AD;

        private const UInt32 IA32_PACKAGE_THERM_STATUS = 0x1B1;

        private Class.Class_MSICPUService Class_MSICPUService = null;

        private Class.Class_PELRAVELCommService Class_PELRAVELCommService = null;

        public SandyBridgeCPU(Class.Class_PELRAVELCommService PELRAVELCommService, Class.Class_MSICPUService MSICPUService)
        {
            this.Class_PELRAVELCommService = PELRAVELCommService;
            this.Class_MSICPUService = MSICPUService;
        }

        ~SandyBridgeCPU()
        {
            
        }

        /// <summary>
        /// Adds every whole ratio from nNonTurboRatio to nMaxTurboRatio inclusive, as Single. For
        /// example, non-turbo 34 and maximum turbo 38 give 34, 35, 36, 37 and 38. Only these two
        /// bounds drive the loop, and bIsP67 plays no part in the result. If the maximum is below
        /// the non-turbo ratio, nothing is added.
        /// </summary>
        public override void BuildCPURatioTable(ref System.Collections.Generic.List<System.Single> cpu_ratio, bool bIsP67)
        {
            Int32 nMinRatio = 0;
            Int32 nNonTurboRatio = 0;

            Int32 nMaxTurboRatio = 0;

            List<Int32> aListCoreMaxTurboRatio = new List<int>();

            Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMinRatio, ref nNonTurboRatio);

            Class_MSICPUService.getCPUMaxTurboRatio(Class_MSICPUService.getCoreNum(), ref nMaxTurboRatio, ref aListCoreMaxTurboRatio, true);

            for (Int32 i = nNonTurboRatio; i <= nMaxTurboRatio; i++)
                cpu_ratio.Add((Single)i);
        }

        /// <summary>
        /// Adds 301 values from 90.0 to 120.0 in steps of 0.1. Each integer from 900 to 1200 is
        /// divided by 10 as Single, so 905 becomes 90.5.
        /// </summary>
        public override void BuildFSBTable(ref System.Collections.Generic.List<System.Single> cpu_fsb)
        {
            for (Int32 i = 900; i <= 1200; i++ )
                cpu_fsb.Add(((Single)i) / 10);
        }

        /// <summary>
        /// The lower bound comes only from the brand string. If "2600" appears anywhere in it, the
        /// list is 27 to 60 (34 values); otherwise it is 22 to 60 (39 values). The upper bound is
        /// 60 either way, and the name and caption do not affect the choice.
        /// </summary>
        public override void BuildGPURatioTable(ref System.Collections.Generic.List<System.Int32> ratio)
        {
            String aProcName = "";
            String aProcBrand = "";
            String aCaption = "";

            Class_MSICPUService.getCPUInfo_Name(ref aProcName, ref aProcBrand, ref aCaption);

            if (aProcBrand.IndexOf("2600") != -1)
            {
                for (Int32 i = 27; i <= 60; i++)
                    ratio.Add(i);
            }
            else
            {
                for (Int32 i = 22; i <= 60; i++)
                    ratio.Add(i);
            }
        }

    }
}
