/*
 * Fills the voltage, clock, ratio and per-core frequency slots of the shared block from the board
 * object sMB in one pass, then marks the pass as finished. Each slot is written only when its
 * probe succeeds: a positive reading for the fixed rails, a non-empty SystemInfor string for the
 * named rails and clocks, and the CPUCore count for the per-core frequencies. A written slot gets
 * a display name, a units string, a printf-style format, the reading, a group (1 for voltages, 2
 * for clocks, ratios and frequencies) and a fixed ID. The vendor string from SystemInfor(100,0)
 * decides how the integrated GPU frequency is read and whether per-core frequencies are gathered
 * at all. The completion flag binit7end is set last, after the log line.
 */
using System;
using System.Windows;
using CommandCenter.Class;
using CommandCenter.MB;
using System.ServiceProcess;
using System.Xml.XPath;
using System.Net.NetworkInformation;

namespace CommandCenter.SharedMemory
{
    internal partial class SharedMemory
    {
        /// <summary>
        /// Runs its steps in a fixed order: fixed rails, named rails, the PLL slot, base clock and
        /// ratios, GPU frequency, then per-core frequencies. It returns nothing and reports
        /// completion only through binit7end. No slot is cleared here, so a slot whose probe fails
        /// keeps whatever it held before this call.
        /// </summary>
        private void TD_INIT_Other()
		{
			// CoreIndex is passed by ref to getVol. The slot blocks reset it to 0 before each call so
			// one reading does not feed the next.
			int CoreIndex = 0;
			// The rail is read twice, once for the > 0 test and again for fData, so the stored
			// value comes from the second reading. A first reading of 0 or any negative value
			// leaves the whole slot untouched.
			if (this.sMB.getCPUSensorVolt(true) > 0f)
			{
				// The label depends only on whether SystemInfor(49,0) equals the string "1". Any
				// other result, including an empty string, gives "VCore".
				this.gpSharedBlock.CPUSensorVolt.szSrcName = ((this.sMB.SystemInfor(49,0) == "1") ? "VCCIN" : "VCore");
				this.gpSharedBlock.CPUSensorVolt.szSrcUnits = "V";
				this.gpSharedBlock.CPUSensorVolt.szRecommendedFormat = "%.3f";
				this.gpSharedBlock.CPUSensorVolt.fData = this.sMB.getCPUSensorVolt(true);
				// Group 1 holds every voltage slot in this method. IDs 42 to 45 go to the four
				// fixed rails in the order CPU, 3.3 V, 5 V, 12 V.
				this.gpSharedBlock.CPUSensorVolt.dwGroup = 1u;
				this.gpSharedBlock.CPUSensorVolt.dwID = 42u;
			}
			// Same probe-then-read pattern as the CPU rail, but with a fixed label. The 5 V and 12
			// V blocks below repeat it.
			if (this.sMB.get33SensorVolt(true) > 0f)
			{
				this.gpSharedBlock.V33SensorVolt.szSrcName = "3.3 V";
				this.gpSharedBlock.V33SensorVolt.szSrcUnits = "V";
				this.gpSharedBlock.V33SensorVolt.szRecommendedFormat = "%.3f";
				this.gpSharedBlock.V33SensorVolt.fData = this.sMB.get33SensorVolt(true);
				this.gpSharedBlock.V33SensorVolt.dwGroup = 1u;
				this.gpSharedBlock.V33SensorVolt.dwID = 43u;
			}
			if (this.sMB.get5SensorVolt(true) > 0f)
			{
				this.gpSharedBlock.V5SensorVolt.szSrcName = "5 V";
				this.gpSharedBlock.V5SensorVolt.szSrcUnits = "V";
				this.gpSharedBlock.V5SensorVolt.szRecommendedFormat = "%.3f";
				this.gpSharedBlock.V5SensorVolt.fData = this.sMB.get5SensorVolt(true);
				this.gpSharedBlock.V5SensorVolt.dwGroup = 1u;
				this.gpSharedBlock.V5SensorVolt.dwID = 44u;
			}
			if (this.sMB.get12SensorVolt(true) > 0f)
			{
				this.gpSharedBlock.V12SensorVolt.szSrcName = "12 V";
				this.gpSharedBlock.V12SensorVolt.szSrcUnits = "V";
				this.gpSharedBlock.V12SensorVolt.szRecommendedFormat = "%.3f";
				this.gpSharedBlock.V12SensorVolt.fData = this.sMB.get12SensorVolt(true);
				this.gpSharedBlock.V12SensorVolt.dwGroup = 1u;
				this.gpSharedBlock.V12SensorVolt.dwID = 45u;
			}
			// The named rails use selectors 42 to 48. A non-empty SystemInfor string both enables
			// the slot and becomes its label, and the same selector is passed to getVol to fetch
			// the value. Unlike the fixed rails, the reading is stored even when it is 0, as long
			// as the name is present.
			if (this.sMB.SystemInfor(42,0) != "")
			{
				this.gpSharedBlock.HMVol1.szSrcName = this.sMB.SystemInfor(42,0);
				// A label containing the substring "GPU" anywhere is replaced by the fixed text
				// "iGPU Voltage"; any other label is kept as returned. Only this first named rail
				// gets the rename.
				if (this.gpSharedBlock.HMVol1.szSrcName.IndexOf("GPU") != -1)
				{
					this.gpSharedBlock.HMVol1.szSrcName = "iGPU Voltage";
				}
				this.gpSharedBlock.HMVol1.szSrcUnits = "V";
				// In printf terms "%2.3f" asks for three decimals with a minimum width of two, so
				// 1.05 formats as 1.050.
				this.gpSharedBlock.HMVol1.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
				// The third argument is false for every rail read here, while the non-Intel GPU
				// frequency read below passes true to the same method.
				float reading = this.sMB.getVol(42, ref CoreIndex, false);
				this.gpSharedBlock.HMVol1.fData = reading;
				this.gpSharedBlock.HMVol1.dwGroup = 1u;
				// IDs 57 to 63 follow the selector order 42 to 48, so selector s maps to ID s +
				// 15. For example, HMVol4 uses selector 45 and ID 60.
				this.gpSharedBlock.HMVol1.dwID = 57u;
			}
			// Rails 2 to 7 repeat the first named-rail block without the GPU rename, each
			// resetting CoreIndex before its own getVol call.
			if (this.sMB.SystemInfor(43,0) != "")
			{
				this.gpSharedBlock.HMVol2.szSrcName = this.sMB.SystemInfor(43,0);
				this.gpSharedBlock.HMVol2.szSrcUnits = "V";
				this.gpSharedBlock.HMVol2.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
				float reading = this.sMB.getVol(43, ref CoreIndex, false);
				this.gpSharedBlock.HMVol2.fData = reading;
				this.gpSharedBlock.HMVol2.dwGroup = 1u;
				this.gpSharedBlock.HMVol2.dwID = 58u;
			}
			if (this.sMB.SystemInfor(44,0) != "")
			{
				this.gpSharedBlock.HMVol3.szSrcName = this.sMB.SystemInfor(44,0);
				this.gpSharedBlock.HMVol3.szSrcUnits = "V";
				this.gpSharedBlock.HMVol3.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
				float reading = this.sMB.getVol(44, ref CoreIndex, false);
				this.gpSharedBlock.HMVol3.fData = reading;
				this.gpSharedBlock.HMVol3.dwGroup = 1u;
				this.gpSharedBlock.HMVol3.dwID = 59u;
			}
			if (this.sMB.SystemInfor(45,0) != "")
			{
				this.gpSharedBlock.HMVol4.szSrcName = this.sMB.SystemInfor(45,0);
				this.gpSharedBlock.HMVol4.szSrcUnits = "V";
				this.gpSharedBlock.HMVol4.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
				float reading = this.sMB.getVol(45, ref CoreIndex, false);
				this.gpSharedBlock.HMVol4.fData = reading;
				this.gpSharedBlock.HMVol4.dwGroup = 1u;
				this.gpSharedBlock.HMVol4.dwID = 60u;
			}
			if (this.sMB.SystemInfor(46,0) != "")
			{
				this.gpSharedBlock.HMVol5.szSrcName = this.sMB.SystemInfor(46,0);
				this.gpSharedBlock.HMVol5.szSrcUnits = "V";
				this.gpSharedBlock.HMVol5.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
				float reading = this.sMB.getVol(46, ref CoreIndex, false);
				this.gpSharedBlock.HMVol5.fData = reading;
				this.gpSharedBlock.HMVol5.dwGroup = 1u;
				this.gpSharedBlock.HMVol5.dwID = 61u;
			}
			if (this.sMB.SystemInfor(47,0) != "")
			{
				this.gpSharedBlock.HMVol6.szSrcName = this.sMB.SystemInfor(47,0);
				this.gpSharedBlock.HMVol6.szSrcUnits = "V";
				this.gpSharedBlock.HMVol6.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
				float reading = this.sMB.getVol(47, ref CoreIndex, false);
				this.gpSharedBlock.HMVol6.fData = reading;
				this.gpSharedBlock.HMVol6.dwGroup = 1u;
				this.gpSharedBlock.HMVol6.dwID = 62u;
			}
			if (this.sMB.SystemInfor(48,0) != "")
			{
				this.gpSharedBlock.HMVol7.szSrcName = this.sMB.SystemInfor(48,0);
				this.gpSharedBlock.HMVol7.szSrcUnits = "V";
				this.gpSharedBlock.HMVol7.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
				float reading = this.sMB.getVol(48, ref CoreIndex, false);
				this.gpSharedBlock.HMVol7.fData = reading;
				this.gpSharedBlock.HMVol7.dwGroup = 1u;
				this.gpSharedBlock.HMVol7.dwID = 63u;
			}

			// The PLL slot reuses selector 47, the same source as HMVol6, and is filled only when
			// that label contains "PLL". Its value is read again through getVol rather than copied
			// from HMVol6, and it gets its own ID 64. If selector 47 returns an empty string,
			// IndexOf gives -1 and the block is skipped.
			if (this.sMB.SystemInfor(47,0).IndexOf("PLL") != -1)
			{
				this.gpSharedBlock.CPUPLL.szSrcName = this.sMB.SystemInfor(47,0);
				this.gpSharedBlock.CPUPLL.szSrcUnits = "V";
				this.gpSharedBlock.CPUPLL.szRecommendedFormat = "%2.3f";
				float reading = this.sMB.getVol(47, ref CoreIndex, false);
				this.gpSharedBlock.CPUPLL.fData = reading;
				this.gpSharedBlock.CPUPLL.dwGroup = 1u;
				this.gpSharedBlock.CPUPLL.dwID = 64u;
			}

			// Selector 5 only gates this slot; the label is fixed. The value comes from
			// getCPUClock(true), cast to float and shown with "%.1f", so 99.76 prints as 99.8.
			if (this.sMB.SystemInfor(5,0) != "")
			{
				this.gpSharedBlock.BCLK.szSrcName = "Base Clock";
				this.gpSharedBlock.BCLK.szSrcUnits = "MHz";
				this.gpSharedBlock.BCLK.szRecommendedFormat = "%.1f";
				this.gpSharedBlock.BCLK.fData = (float)this.sMB.getCPUClock(true);
				this.gpSharedBlock.BCLK.dwGroup = 2u;
				// Group 2 collects the clock-type slots: base clock 65, core ratio 66, ring ratio
				// 67, per-core frequencies 68 to 99 and the GPU frequency 100.
				this.gpSharedBlock.BCLK.dwID = 65u;
			}
			// The label is taken directly from SystemInfor(4,0). The value has no units and uses
			// "%.0f", so 45.0 prints as 45.
			if (this.sMB.SystemInfor(4,0) != "")
			{
				this.gpSharedBlock.MCPURatio.szSrcName = this.sMB.SystemInfor(4,0);
				this.gpSharedBlock.MCPURatio.szSrcUnits = "";
				this.gpSharedBlock.MCPURatio.szRecommendedFormat = "%.0f";
				this.gpSharedBlock.MCPURatio.fData = this.sMB.getCPUMutilper(true);
				this.gpSharedBlock.MCPURatio.dwGroup = 2u;
				this.gpSharedBlock.MCPURatio.dwID = 66u;
			}
			// The ring ratio follows the same pattern, using selector 3 for the label and
			// getRingMutilper for the value.
			if (this.sMB.SystemInfor(3,0) != "")
			{
				this.gpSharedBlock.MRingRatio.szSrcName = this.sMB.SystemInfor(3,0);
				this.gpSharedBlock.MRingRatio.szSrcUnits = "";
				this.gpSharedBlock.MRingRatio.szRecommendedFormat = "%.0f";
				this.gpSharedBlock.MRingRatio.fData = this.sMB.getRingMutilper(true);
				this.gpSharedBlock.MRingRatio.dwGroup = 2u;
				this.gpSharedBlock.MRingRatio.dwID = 67u;
			}
			// The GPU frequency slot is gated on SystemInfor(1,0) being non-empty and then split
			// on the vendor string. Only the exact text "Intel" takes the first branch; every
			// other value, including "AMD" and an empty string, takes the second.
			if (this.sMB.SystemInfor(1,0) != "")
			{
				if (this.sMB.SystemInfor(100,0) == "Intel")
				{
					// On the Intel path the slot is written only when the field fGPUFreq is
					// positive. The stored value is fetched from CPU.getGPUFrequency(), not copied
					// from fGPUFreq, so the test and the value come from separate reads.
					if(this.fGPUFreq > 0)
					{
						this.gpSharedBlock.GPUFrequency.szSrcName = "IGPU Frequency";
						this.gpSharedBlock.GPUFrequency.szSrcUnits = "MHz";
						this.gpSharedBlock.GPUFrequency.szRecommendedFormat = "%.1f";
						CoreIndex = 0;
						this.gpSharedBlock.GPUFrequency.fData = 
							(float)this.sMB.CPU.getGPUFrequency();
						this.gpSharedBlock.GPUFrequency.dwGroup = 2u;
						this.gpSharedBlock.GPUFrequency.dwID = 100u;
					}
				}else{
					this.gpSharedBlock.GPUFrequency.szSrcName = "IGPU Frequency";
					this.gpSharedBlock.GPUFrequency.szSrcUnits = "MHz";
					this.gpSharedBlock.GPUFrequency.szRecommendedFormat = "%.1f";
					CoreIndex = 0;
					// The non-Intel path reads through getVol with selector 1 and true as the
					// third argument, after CoreIndex is reset to 0. Both paths use the same
					// label, units, format and ID 100, so the slot looks the same whichever path
					// filled it.
					this.gpSharedBlock.GPUFrequency.fData = 
						(float)this.sMB.getVol(1, ref CoreIndex, true);
					this.gpSharedBlock.GPUFrequency.dwGroup = 2u;
					this.gpSharedBlock.GPUFrequency.dwID = 100u;
				}
			}
			// Per-core frequencies are gathered for every vendor string except the exact text
			// "AMD". An "Intel" result, an empty string or any other text all enter this block.
			if (this.sMB.SystemInfor(100, 0) != "AMD")
			{
				// A null field skips the clear. A non-empty old list is emptied before the field
				// is pointed at the new list returned below.
				if(GetCurrentCoreFrequency != null)
					if(GetCurrentCoreFrequency.Count > 0)
						GetCurrentCoreFrequency.Clear();
				// CPUCore is passed as the requested count. The same field then decides how many
				// slots read from the returned list, so elements 0 up to CPUCore - 1 are used,
				// with at most 32 slots available.
				GetCurrentCoreFrequency = 
					this.sMB.GetCurrentCoreFrequency(this.CPUCore);
				// The tests are independent ifs with rising thresholds, so CPUCore = n fills slots
				// 0 to n - 1. For example, 6 fills CPUCoreFrequency_0 to _5 with IDs 68 to 73,
				// while a CPUCore of 0 or below fills none. Slot k gets ID 68 + k, the label "CPU
				// Core k Frequency" and element k of the list.
				if(CPUCore >= 1){
					this.gpSharedBlock.CPUCoreFrequency_0.szSrcName = "CPU Core 0 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_0.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_0.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_0.fData = (float)GetCurrentCoreFrequency[0];
					this.gpSharedBlock.CPUCoreFrequency_0.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_0.dwID = 68u;
				}
				if(CPUCore >= 2){
					this.gpSharedBlock.CPUCoreFrequency_1.szSrcName = "CPU Core 1 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_1.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_1.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_1.fData = (float)GetCurrentCoreFrequency[1];
					this.gpSharedBlock.CPUCoreFrequency_1.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_1.dwID = 69u;
				}
				if(CPUCore >= 3){
					this.gpSharedBlock.CPUCoreFrequency_2.szSrcName = "CPU Core 2 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_2.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_2.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_2.fData = (float)GetCurrentCoreFrequency[2];
					this.gpSharedBlock.CPUCoreFrequency_2.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_2.dwID = 70u;
				}
				if(CPUCore >= 4){
					this.gpSharedBlock.CPUCoreFrequency_3.szSrcName = "CPU Core 3 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_3.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_3.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_3.fData = (float)GetCurrentCoreFrequency[3];
					this.gpSharedBlock.CPUCoreFrequency_3.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_3.dwID = 71u;
				}
				if(CPUCore >= 5){
					this.gpSharedBlock.CPUCoreFrequency_4.szSrcName = "CPU Core 4 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_4.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_4.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_4.fData = (float)GetCurrentCoreFrequency[4];
					this.gpSharedBlock.CPUCoreFrequency_4.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_4.dwID = 72u;
				}
				if(CPUCore >= 6){
					this.gpSharedBlock.CPUCoreFrequency_5.szSrcName = "CPU Core 5 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_5.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_5.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_5.fData = (float)GetCurrentCoreFrequency[5];
					this.gpSharedBlock.CPUCoreFrequency_5.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_5.dwID = 73u;
				}
				if(CPUCore >= 7){
					this.gpSharedBlock.CPUCoreFrequency_6.szSrcName = "CPU Core 6 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_6.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_6.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_6.fData = (float)GetCurrentCoreFrequency[6];
					this.gpSharedBlock.CPUCoreFrequency_6.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_6.dwID = 74u;
				}
				if(CPUCore >= 8){
					this.gpSharedBlock.CPUCoreFrequency_7.szSrcName = "CPU Core 7 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_7.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_7.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_7.fData = (float)GetCurrentCoreFrequency[7];
					this.gpSharedBlock.CPUCoreFrequency_7.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_7.dwID = 75u;
				}
				if(CPUCore >= 9){
					this.gpSharedBlock.CPUCoreFrequency_8.szSrcName = "CPU Core 8 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_8.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_8.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_8.fData = (float)GetCurrentCoreFrequency[8];
					this.gpSharedBlock.CPUCoreFrequency_8.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_8.dwID = 76u;
				}
				if(CPUCore >= 10){
					this.gpSharedBlock.CPUCoreFrequency_9.szSrcName = "CPU Core 9 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_9.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_9.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_9.fData = (float)GetCurrentCoreFrequency[9];
					this.gpSharedBlock.CPUCoreFrequency_9.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_9.dwID = 77u;
				}
				if(CPUCore >= 11){
					this.gpSharedBlock.CPUCoreFrequency_10.szSrcName = "CPU Core 10 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_10.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_10.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_10.fData = (float)GetCurrentCoreFrequency[10];
					this.gpSharedBlock.CPUCoreFrequency_10.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_10.dwID = 78u;
				}
				if(CPUCore >= 12){
					this.gpSharedBlock.CPUCoreFrequency_11.szSrcName = "CPU Core 11 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_11.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_11.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_11.fData = (float)GetCurrentCoreFrequency[11];
					this.gpSharedBlock.CPUCoreFrequency_11.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_11.dwID = 79u;
				}
				if(CPUCore >= 13){
					this.gpSharedBlock.CPUCoreFrequency_12.szSrcName = "CPU Core 12 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_12.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_12.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_12.fData = (float)GetCurrentCoreFrequency[12];
					this.gpSharedBlock.CPUCoreFrequency_12.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_12.dwID = 80u;
				}
				if(CPUCore >= 14){
					this.gpSharedBlock.CPUCoreFrequency_13.szSrcName = "CPU Core 13 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_13.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_13.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_13.fData = (float)GetCurrentCoreFrequency[13];
					this.gpSharedBlock.CPUCoreFrequency_13.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_13.dwID = 81u;
				}
				if(CPUCore >= 15){
					this.gpSharedBlock.CPUCoreFrequency_14.szSrcName = "CPU Core 14 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_14.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_14.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_14.fData = (float)GetCurrentCoreFrequency[14];
					this.gpSharedBlock.CPUCoreFrequency_14.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_14.dwID = 82u;
				}
				if(CPUCore >= 16){
					this.gpSharedBlock.CPUCoreFrequency_15.szSrcName = "CPU Core 15 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_15.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_15.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_15.fData = (float)GetCurrentCoreFrequency[15];
					this.gpSharedBlock.CPUCoreFrequency_15.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_15.dwID = 83u;
				}
				if(CPUCore >= 17){
					this.gpSharedBlock.CPUCoreFrequency_16.szSrcName = "CPU Core 16 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_16.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_16.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_16.fData = (float)GetCurrentCoreFrequency[16];
					this.gpSharedBlock.CPUCoreFrequency_16.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_16.dwID = 84u;
				}
				if(CPUCore >= 18){
					this.gpSharedBlock.CPUCoreFrequency_17.szSrcName = "CPU Core 17 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_17.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_17.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_17.fData = (float)GetCurrentCoreFrequency[17];
					this.gpSharedBlock.CPUCoreFrequency_17.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_17.dwID = 85u;
				}
				if(CPUCore >= 19){
					this.gpSharedBlock.CPUCoreFrequency_18.szSrcName = "CPU Core 18 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_18.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_18.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_18.fData = (float)GetCurrentCoreFrequency[18];
					this.gpSharedBlock.CPUCoreFrequency_18.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_18.dwID = 86u;
				}
				if(CPUCore >= 20){
					this.gpSharedBlock.CPUCoreFrequency_19.szSrcName = "CPU Core 19 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_19.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_19.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_19.fData = (float)GetCurrentCoreFrequency[19];
					this.gpSharedBlock.CPUCoreFrequency_19.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_19.dwID = 87u;
				}
				if(CPUCore >= 21){
					this.gpSharedBlock.CPUCoreFrequency_20.szSrcName = "CPU Core 20 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_20.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_20.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_20.fData = (float)GetCurrentCoreFrequency[20];
					this.gpSharedBlock.CPUCoreFrequency_20.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_20.dwID = 88u;
				}
				if(CPUCore >= 22){
					this.gpSharedBlock.CPUCoreFrequency_21.szSrcName = "CPU Core 21 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_21.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_21.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_21.fData = (float)GetCurrentCoreFrequency[21];
					this.gpSharedBlock.CPUCoreFrequency_21.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_21.dwID = 89u;
				}
				if(CPUCore >= 23){
					this.gpSharedBlock.CPUCoreFrequency_22.szSrcName = "CPU Core 22 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_22.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_22.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_22.fData = (float)GetCurrentCoreFrequency[22];
					this.gpSharedBlock.CPUCoreFrequency_22.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_22.dwID = 90u;
				}
				if(CPUCore >= 24){
					this.gpSharedBlock.CPUCoreFrequency_23.szSrcName = "CPU Core 23 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_23.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_23.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_23.fData = (float)GetCurrentCoreFrequency[23];
					this.gpSharedBlock.CPUCoreFrequency_23.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_23.dwID = 91u;
				}
				if(CPUCore >= 25){
					this.gpSharedBlock.CPUCoreFrequency_24.szSrcName = "CPU Core 24 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_24.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_24.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_24.fData = (float)GetCurrentCoreFrequency[24];
					this.gpSharedBlock.CPUCoreFrequency_24.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_24.dwID = 92u;
				}
				if(CPUCore >= 26){
					this.gpSharedBlock.CPUCoreFrequency_25.szSrcName = "CPU Core 25 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_25.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_25.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_25.fData = (float)GetCurrentCoreFrequency[25];
					this.gpSharedBlock.CPUCoreFrequency_25.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_25.dwID = 93u;
				}
				if(CPUCore >= 27){
					this.gpSharedBlock.CPUCoreFrequency_26.szSrcName = "CPU Core 26 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_26.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_26.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_26.fData = (float)GetCurrentCoreFrequency[26];
					this.gpSharedBlock.CPUCoreFrequency_26.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_26.dwID = 94u;
				}
				if(CPUCore >= 28){
					this.gpSharedBlock.CPUCoreFrequency_27.szSrcName = "CPU Core 27 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_27.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_27.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_27.fData = (float)GetCurrentCoreFrequency[27];
					this.gpSharedBlock.CPUCoreFrequency_27.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_27.dwID = 95u;
				}
				if(CPUCore >= 29){
					this.gpSharedBlock.CPUCoreFrequency_28.szSrcName = "CPU Core 28 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_28.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_28.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_28.fData = (float)GetCurrentCoreFrequency[28];
					this.gpSharedBlock.CPUCoreFrequency_28.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_28.dwID = 96u;
				}
				if(CPUCore >= 30){
					this.gpSharedBlock.CPUCoreFrequency_29.szSrcName = "CPU Core 29 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_29.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_29.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_29.fData = (float)GetCurrentCoreFrequency[29];
					this.gpSharedBlock.CPUCoreFrequency_29.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_29.dwID = 97u;
				}
				if(CPUCore >= 31){
					this.gpSharedBlock.CPUCoreFrequency_30.szSrcName = "CPU Core 30 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_30.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_30.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_30.fData = (float)GetCurrentCoreFrequency[30];
					this.gpSharedBlock.CPUCoreFrequency_30.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_30.dwID = 98u;
				}
				// The last slot covers core 31 with ID 99. A CPUCore above 32 still fills only
				// these 32 slots, and list elements past index 31 are not copied.
				if(CPUCore >= 32){
					this.gpSharedBlock.CPUCoreFrequency_31.szSrcName = "CPU Core 31 Frequency";
					this.gpSharedBlock.CPUCoreFrequency_31.szSrcUnits = "MHz";
					this.gpSharedBlock.CPUCoreFrequency_31.szRecommendedFormat = "%.1f";
					this.gpSharedBlock.CPUCoreFrequency_31.fData = (float)GetCurrentCoreFrequency[31];
					this.gpSharedBlock.CPUCoreFrequency_31.dwGroup = 2u;
					this.gpSharedBlock.CPUCoreFrequency_31.dwID = 99u;
				}
			}
			
			// Written after every slot step has run. An exception in any earlier step skips both
			// this log line and the flag below.
			Class_LogMessage.WriteLog("SaredMemory-Other-ok", false);
			// This method sets binit7end as its final step, so the flag becomes true only once the
			// whole pass has completed without throwing.
			this.binit7end = true;
		}
    }
}
