/*
 * Builds the lists of selectable CPU ratios, bus-clock values and GPU ratios for this CPU type by
 * appending ranges to lists the caller owns. The constructor keeps both service objects and asks
 * the CPU service for core and thread counts. The core count is needed before the CPU ratio table
 * is built, because it is passed on when the turbo limit is read. Each Build method appends
 * without clearing, so a reused list keeps its earlier entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace CommandCenter.CPU.Intel.SandyBridgeCPU_EP
{
    class SandyBridgeCPU_EP : CommandCenter.CPU.CPU
    {

        #region Constant Definition
        /// <summary>
        /// Register addresses named after Intel model-specific registers.
        /// </summary>
        const UInt32 CORE_THREAD_COUNT = 0x35;
        const UInt32 PLATFORM_INFO = 0xCE;
        const UInt32 FLEX_RATIO = 0x194;
        const UInt32 IA32_PERF_STS = 0x198;
        const UInt32 IA32_PERF_CTL = 0x199;
        const UInt32 IA32_THERM_STATUS = 0x19C;
        const UInt32 IA32_MISC_ENABLES = 0x1A0;
        const UInt32 IA32_TEMPERATURE_TARGET = 0x1A2;
        const UInt32 TURBO_RATIO_LIMIT = 0x1AD;
        const UInt32 IA32_PACKAGE_THERM_STATUS = 0x1B1;

        #endregion

        Class.Class_MSICPUService Class_MSICPUService = null;
        Class.Class_PELRAVELCommService Class_PELRAVELCommService = null;

        private int CoreNo = 0;
        private int ThreadNo = 0;

        public SandyBridgeCPU_EP(Class.Class_PELRAVELCommService PELRAVELCommService, Class.Class_MSICPUService MSICPUService)
        {
            Class_PELRAVELCommService = PELRAVELCommService;
            Class_MSICPUService = MSICPUService;

            // Fills CoreNo and ThreadNo by reference; they stay 0 if the service leaves them
            // unchanged.
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);
        }

        ~SandyBridgeCPU_EP()
        {

        }

        #region Public Method

        public override void BuildCPURatioTable(ref List<float> cpu_ratio, Boolean bIsP67)
        {
            int MaxMinNonTurboRatio = 0;
            int MinMinNonTurboRatio = 0;
            int MaxTurboRatio = 0;
            List<int> MaxTurboRatioList = new List<int>();
            Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxMinNonTurboRatio, ref MinMinNonTurboRatio);
            Class_MSICPUService.getCPUMaxTurboRatio((int)CoreNo, ref MaxTurboRatio, ref MaxTurboRatioList, true);

            // The range is inclusive: a minimum of 12 and a maximum turbo of 36 give 25
            // whole-number ratios.
            for (int i = MinMinNonTurboRatio; i <= MaxTurboRatio; i++)
                cpu_ratio.Add((float)i);
        }

        public override void BuildFSBTable(ref List<float> cpu_fsb)
        {
            // Goes from 90.0 to 120.0 inclusive in steps of 0.1, which gives 301 values.
            for (int i = 900; i <= 1200; i++)
                cpu_fsb.Add((float)i / 10);
        }

        public override void BuildGPURatioTable(ref List<int> ratio)
        {
            string cpu_name = "";
            string cpu_m = "";
            string cpu_c = "";
            Class_MSICPUService.getCPUInfo_Name(ref cpu_name, ref cpu_m, ref cpu_c);

            // Matches a substring of the model string. A model containing "2600" starts at 27 and
            // gives 34 values; any other model starts at 22 and gives 39 values.
            if (cpu_m.IndexOf("2600") != -1)
            {
                for (int i = 27; i <= 60; i++)
                {
                    ratio.Add(i);
                }
            }
            else
            {
                for (int i = 22; i <= 60; i++)
                {
                    ratio.Add(i);
                }
            }
        }
        #endregion
    }
}
