/*
 * Builds the voltage, ratio and fan tables for one board and translates between table positions,
 * SMBus register codes and displayed values. The constructor fills the shared `vt` lists through
 * buildTable. getVolCount, getVol, getVolDefault, IsWarningLevel and getWarningLevel then read
 * those lists by index, and setVol writes the code at a chosen index back to the device.
 * SystemInfor returns an empty string for any item the board does not offer. buildTable, getVol
 * and setVol check that result before touching tables or hardware, so an item with no label is
 * never built, read or written.
 */
#pragma warning disable 108,114
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.MB.AM4 {
	
	
	/// <summary>
	/// Class MS7A34_1.
	/// </summary>
	internal class MS7A34_1 : Mainboard {
		
		/// <summary>
		/// Upper and lower bounds in the same units as the `vt` voltage lists (divide by 100000 for
		/// display, so 145000 shows as 1.4500). IsWarningLevel and getWarningLevel use literals
		/// with these same values rather than the enum members.
		/// </summary>
		private enum VOLTAGE_THRESHOLD : int {
			
			FSB_Upper = 110,
			
			FSB_Lower = 100,
			
			Vol1_Upper = 145000,
			
			Vol1_Lower = 0,
			
			Vol2_Upper = 999999,
			
			Vol2_Lower = 0,
			
			Vol3_Upper = 120000,
			
			Vol3_Lower = 0,
			
			Vol4_Upper = 146000,
			
			Vol4_Lower = 0,
			
			Vol5_Upper = 180700,
			
			Vol5_Lower = 81000,
			
			Vol6_Upper = 247100,
			
			Vol6_Lower = 110800,
			
			RefVol_Upper = 990000,
			
			RefVol_Lower = 10000,
			
			RefVol2_Upper = 81000,
			
			RefVol2_Lower = 0,
			
			RefVol3_Upper = 81000,
			
			RefVol3_Lower = 0,
			
			RefVol4_Upper = 131000,
			
			RefVol4_Lower = 0,
			
			RefVol5_Upper = 136000,
			
			RefVol5_Lower = 0,
			
			RefVol6_Upper = 131000,
			
			RefVol6_Lower = 0,
			
			RefVol7_Upper = 121000,
			
			RefVol7_Lower = 0,
			
			RefVol8_Upper = 131000,
			
			RefVol8_Lower = 0,
			
			RefVol9_Upper = 116000,
			
			RefVol9_Lower = 0,
			
			RefVol10_Upper = 350000,
			
			RefVol10_Lower = 0,
		}

		/// <summary>
		/// Device and register pairs for each adjustable voltage. The numbers match the literal
		/// arguments given to ByteRead and ByteWrite in getVol and setVol, for example 64 and 19
		/// for the core voltage. C# allows two members to share a value, as VOL1_SLV and VOL2_SLV
		/// do. The 255/255 pairs match the ByteRead(byte.MaxValue, byte.MaxValue) call in case 22.
		/// </summary>
		private enum DEVICE_SLAVE_ADDRESS : int {
			
			CLOCK_GEN = 210,
			
			VOL1_SLV = 64,
			
			VOL1_PORT = 19,
			
			VOL2_SLV = 64,
			
			VOL2_PORT = 50,
			
			VOL3_SLV = 38,
			
			VOL3_PORT = 1,
			
			VOL4_SLV = 38,
			
			VOL4_PORT = 3,
			
			VOL5_SLV = 80,
			
			VOL5_PORT = 2,
			
			VOL6_SLV = 255,
			
			VOL6_PORT = 255,
			
			REFVOL1_SLV = 34,
			
			REFVOL1_PORT = 2,
			
			REFVOL2_SLV = 34,
			
			REFVOL2_PORT = 3,
			
			REFVOL3_SLV = 36,
			
			REFVOL3_PORT = 1,
			
			REFVOL4_SLV = 36,
			
			REFVOL4_PORT = 2,
			
			REFVOL5_SLV = 32,
			
			REFVOL5_PORT = 3,
			
			REFVOL6_SLV = 255,
			
			REFVOL6_PORT = 255,
			
			REFVOL7_SLV = 38,
			
			REFVOL7_PORT = 2,
			
			REFVOL8_SLV = 32,
			
			REFVOL8_PORT = 3,
			
			REFVOL9_SLV = 42,
			
			REFVOL9_PORT = 3,
			
			REFVOL10_SLV = 38,
			
			REFVOL10_PORT = 1,
			
			HW_MONITOR2 = 92,
			
			HW_MONITOR3 = 90,
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MS7A34_1"/> class.
		/// </summary>
		public MS7A34_1() {
			// The flag file holds the "VOL"/"CPU" key. setVol writes it once the core voltage has
			// been set, and getVol reads it to choose between BIOS and SMBus as the source.
			read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
			byte fanMode;
			// Each index from 0 to 31 is built at most once and on its own thread. Each buildTable
			// case fills a different `vt` list, so the parallel calls never append to the same
			// list. The log lines can appear in any order.
			System.Threading.Tasks.Parallel.For(0, 32, delegate(int i)
			{
				Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
				buildTable(i);
			});
			// Only the low four bits of the CPU fan bank's mode are used. A mode of 2 or 8 sets
			// nCPUtemp to 145 or 9, and any other mode leaves nCPUtemp as it was.
			fanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
			fanMode &= 15;
			switch (fanMode) {
			case 2:
				nCPUtemp = 145;
				break;
			case 8:
				nCPUtemp = 9;
				break;
			}
		}


		/// <summary>
		/// getVol case 1 uses this text in place of the engine string that getCMOSFunc returns. An
		/// empty value, or the localized Auto text, makes it fall back to getIGDFrequency.
		/// </summary>
		private string GPUEngine = "";

		/// <summary>
		/// Gets the DRAM frequency.
		/// </summary>
		/// <param name="ratio">The ratio.</param>
		/// <param name="blck">The BLCK.</param>
		/// <returns>System.Single.</returns>
		public override float GetDRAMFrequency(ref double ratio, double blck) {
			// Returns the memory clock in MHz-like units and overwrites `ratio` with the
			// multiplier for the detected memory code. Each code uses one of two formulas. The
			// "×10000" form gives ratio×2×blck, so code 24 at blck 100 gives 8×2×100 = 1600. The
			// "×13333+5" form gives about ratio×2.6666×blck, so ratio 5 gives (133330+5)×100/10000
			// = 1333.35, truncated to 1333.
			int DRAMClock = 0;
			// Only this branch reads the memory code through PCI configuration registers. The
			// other branch reads it from SMU addresses.
			if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) {
				uint[] CpuIDInfo = new uint[4];
				Class_MSICPUService.CPUID(ref CpuIDInfo, 1u);
				int cpuModel = 0;
				uint cpuSignature = 0u;
				if (CpuIDInfo != null) {
					// The masked CPUID leaf 1 signature picks cpuModel 1 to 4, or 0 for no match.
					// On this path only cpuModel 2 changes behaviour, by choosing the offset read
					// after the selector write.
					cpuSignature = (CpuIDInfo[0] & 16715760);
				}
				if (cpuSignature == 6360832) {
					cpuModel = 1;
				}
				else if (cpuSignature == 6360880) {
					cpuModel = 2;
				}
				else if (cpuSignature == 6491904 || cpuSignature == 6492032) {
					cpuModel = 3;
				}
				else if (cpuSignature == 7343872) {
					cpuModel = 4;
				}
				// Clears the low three selector bits of the register read with (0, 1, 24, 268) and
				// writes it back before the first memory-code read. This puts the selector at 0
				// for that read.
				uint pciValue = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 268, false);
				pciValue &= 0xF8u;
				Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, pciValue, false);
				uint memClock = 0u;
				memClock = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
				memClock &= 31u;
				// A zero code means the first selection gave nothing. The selector is set to 1
				// with offset 404 for cpuModel 2, otherwise to 3 with offset 148, and the five-bit
				// code is read again.
				if (memClock == 0) {
					if (cpuModel == 2) {
						pciValue |= 1u;
						Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, pciValue, false);
						memClock = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 404, false);
					}
					else {
						pciValue |= 3u;
						Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, pciValue, false);
						memClock = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
					}
					memClock &= 31u;
				}
				try {
					// Codes not listed here leave DRAMClock at 0 and `ratio` unchanged, because
					// this switch has no default.
					switch (memClock) {
					case 2u:
						ratio = 1.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 4u:
						ratio = 2.5;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 6u:
						ratio = 4.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 10u:
						ratio = 4.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 14u:
						ratio = 5.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 18u:
						ratio = 8.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 22u:
						ratio = 7.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 25u:
						ratio = 10.5;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 26u:
						ratio = 8.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 31u:
						ratio = 12.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					}
				}
				catch {
					DRAMClock = 0;
				}
			}
			else {
				uint memClock = 0u;
				// Takes the low seven bits at the first SMU address, and uses the second address
				// only when those bits are zero.
				memClock = (Class_MSICPUService.READ_SMU(328192u, 0) & 0x7Fu);
				if (memClock == 0) {
					memClock = (Class_MSICPUService.READ_SMU(1376768u, 0) & 0x7Fu);
				}
				try {
					switch (memClock) {
					case 20u:
						ratio = 5.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 24u:
						ratio = 8.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 28u:
						ratio = 7.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 32u:
						ratio = 8.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 36u:
						ratio = 12.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 40u:
						ratio = 10.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 41u:
						ratio = 10.25;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 42u:
						ratio = 14.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 43u:
						ratio = 10.75;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 44u:
						ratio = 11.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 45u:
						ratio = 15.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 46u:
						ratio = 11.5;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 47u:
						ratio = 11.75;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 48u:
						ratio = 16.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 49u:
						ratio = 12.25;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 50u:
						ratio = 12.5;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 51u:
						ratio = 17.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 52u:
						ratio = 13.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 53u:
						ratio = 13.25;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 54u:
						ratio = 18.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 55u:
						ratio = 13.75;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 56u:
						ratio = 14.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 57u:
						ratio = 19.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 58u:
						ratio = 14.5;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 59u:
						ratio = 14.75;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 60u:
						ratio = 20.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					case 61u:
						ratio = 15.25;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 62u:
						ratio = 15.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					case 63u:
						ratio = 21.0;
						DRAMClock = (int)System.Convert.ToDouble(ratio * 2.0 * 10000.0 * blck / 10000.0);
						break;
					// Unlisted codes, including 0 when both SMU reads return zero, fall back to
					// ratio 8 with the thirds formula. At blck 100 that gives (213328+5)×100/10000
					// = 2133.
					default:
						ratio = 8.0;
						DRAMClock = (int)System.Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
						break;
					}
				}
				catch {
					DRAMClock = 0;
				}
			}
			return DRAMClock;
		}

		/// <summary>
		/// Gets the size of the vol count.
		/// </summary>
		/// <param name="Vol">The volume.</param>
		/// <param name="csItem">The cs item.</param>
		/// <returns>System.Int32.</returns>
		public override int getVolCount(int Vol, ref List<string> csItem) {
			// Rebuilds `csItem` as the display strings for one item's table, in table order, so
			// index i of `csItem` matches index i of the `vt` list. Voltage entries are divided by
			// 100000 and shown with four decimals, so 91250 becomes "0.9125". The entry -1 becomes
			// the localized Auto text.
			csItem.Clear();
			int count = 0;
			switch (Vol) {
			case 0:
				// The value returned is the table length, or 0 for items not listed.
				count = Enumerable.Count<int>(vt.GPURatio);
				for (int i = 0; i < count; i++) {
					string item = string.Format("{0:0.0}", vt.GPURatio[i]);
					csItem.Insert(i, item);
				}
				break;
			case 4:
				count = Enumerable.Count<float>(vt.Multiplier);
				for (int i = 0; i < count; i++) {
					string item = string.Format("{0:0.00}", vt.Multiplier[i]);
					csItem.Insert(i, item);
				}
				break;
			case 5:
				count = Enumerable.Count<float>(vt.FSB);
				for (int i = 0; i < count; i++) {
					string item = string.Format("{0:0.0}", vt.FSB[i]);
					csItem.Insert(i, item);
				}
				break;
			case 6:
				count = Enumerable.Count<long>(vt.Vol1);
				for (int i = 0; i < count; i++) {
					string item;
					if (vt.Vol1[i] == -1) {
						item = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
					}
					else {
						item = string.Format("{0:0.0000}", (double)vt.Vol1[i] / 100000.0);
					}
					csItem.Insert(i, item);
				}
				break;
			case 7:
				count = Enumerable.Count<long>(vt.Vol2);
				for (int i = 0; i < count; i++) {
					string item;
					if (vt.Vol2[i] == -1) {
						item = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
					}
					else {
						item = string.Format("{0:0.0000}", (double)vt.Vol2[i] / 100000.0);
					}
					csItem.Insert(i, item);
				}
				break;
			case 8:
				count = Enumerable.Count<long>(vt.Vol3);
				for (int i = 0; i < count; i++) {
					string item = string.Format("{0:0.0000}", (double)vt.Vol3[i] / 100000.0);
					csItem.Insert(i, item);
				}
				break;
			case 9:
				count = Enumerable.Count<long>(vt.Vol4);
				for (int i = 0; i < count; i++) {
					string item = string.Format("{0:0.0000}", (double)vt.Vol4[i] / 100000.0);
					csItem.Insert(i, item);
				}
				break;
			case 10:
				count = Enumerable.Count<long>(vt.Vol5);
				for (int i = 0; i < count; i++) {
					string item = string.Format("{0:0.0000}", (double)vt.Vol5[i] / 100000.0);
					csItem.Insert(i, item);
				}
				break;
			case 11:
				count = Enumerable.Count<long>(vt.Vol6);
				for (int i = 0; i < count; i++) {
					string item = string.Format("{0:0.0000}", (double)vt.Vol6[i] / 100000.0);
					csItem.Insert(i, item);
				}
				break;
			// All DDR reference items share one table, so they get identical lists.
			case 17:
			case 18:
			case 19:
			case 20:
			case 22:
			case 23:
			case 24:
			case 25:
			case 26:
				count = Enumerable.Count<long>(vt.DDRRef);
				for (int i = 0; i < count; i++) {
					string item = string.Format("{0:0.0000}", (double)vt.DDRRef[i] / 100000.0);
					csItem.Insert(i, item);
				}
				break;
			case 21:
				count = Enumerable.Count<long>(vt.DDRRef5);
				for (int i = 0; i < count; i++) {
					string item;
					if (vt.DDRRef5[i] == -1) {
						item = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
					}
					else {
						item = string.Format("{0:0.0000}", (double)vt.DDRRef5[i] / 100000.0);
					}
					csItem.Insert(i, item);
				}
				break;
			// The fan items copy `csFanCtl` but do not update `count`, so the method returns 0 for
			// them while `csItem` holds the fan percentages.
			case 59:
			case 60:
			case 61:
			case 62:
			case 63:
			case 64:
				for (int i = 0; i < csFanCtl.Count; i++) {
					csItem.Insert(i, csFanCtl[i]);
				}
				break;
			}
			return count;
		}

		/// <summary>
		/// Gets the vol.
		/// </summary>
		/// <param name="Vol">The volume.</param>
		/// <param name="pos1">The pos1.</param>
		/// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
		/// <returns>System.Single.</returns>
		public override float getVol(int Vol, ref int pos1, bool bHWAction = false) {
			// Returns the current value of one item divided by 100000 and sets `pos1` to its index
			// in the item's table. The hardware is read only when `bHWAction` is true and
			// SystemInfor offers the item. Otherwise the cached m_ field is returned and `pos1`
			// stays 0. A raw code missing from the code list leaves `pos1` at -1 and keeps the
			// previous cached value.
			pos1 = 0;
			float result = 0f;
			switch (Vol) {
			case 1:
				if (bHWAction && SystemInfor(1) != "") {
					try {
						string engine = "";
						int cmosValue = getCMOSFunc(2, ref engine, false);
						engine = GPUEngine;
						// A CMOS value of 127, or of 0 or less, means no ratio is set, so the
						// frequency comes from the stored engine text or from getIGDFrequency. Any
						// other value is used as the divisor below.
						if (cmosValue == 127 || cmosValue <= 0) {
							if (!engine.Equals((string)System.Windows.Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(engine)) {
								engine = engine.Replace("MHz", "");
								m_GPUFrequency = float.Parse(engine) * 100000f;
							}
							else {
								m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
							}
						}
						else {
							uint[] CpuIDInfo = new uint[4];
							Class_MSICPUService.CPUID(ref CpuIDInfo, 1u);
							int cpuModel = 0;
							uint cpuSignature = 0u;
							if (CpuIDInfo != null) {
								cpuSignature = (CpuIDInfo[0] & 16715760u);
							}
							if (cpuSignature == 6360832) {
								cpuModel = 1;
							}
							else if (cpuSignature == 6360880) {
								cpuModel = 2;
							}
							else if (cpuSignature == 6491904 || cpuSignature == 6492032) {
								cpuModel = 3;
							}
							else if (cpuSignature == 7343872) {
								cpuModel = 4;
							}
							else {
								cpuModel = 0;
							}
							uint smuAddress = 3221307404u;
							uint gpuRatio = Class_MSICPUService.READ_SMU(smuAddress, 0) >> 13 & 0x3F;
							float gpuClock = (float)(gpuRatio + 16u) * (float)getCPUClock(true);
							uint gpuDivider = 0u;
							gpuDivider = ((Class_MSICPUService.READ_SMU(3221315800u, 0) & 0xFE000000u) >> 25);
							// Rounds to the nearest hundred before dividing by 100. For example,
							// 10049 becomes 100 and 10050 becomes (10050+100)/100 = 101. The
							// result is then scaled by VOLT_UNIT.
							int frequency = (int)gpuClock * 10000 / (cmosValue * 25);
							if (frequency % 100 >= 50) {
								frequency += 100;
							}
							frequency /= 100;
							m_GPUFrequency = (float)frequency * VOLT_UNIT;
						}
					}
					catch {
						m_GPUFrequency = 0f;
					}
				}
				result = m_GPUFrequency;
				break;
			case 6:
				if (bHWAction && SystemInfor(6) != "") {
					// Until setVol has marked the core voltage as "on", the value comes from BIOS
					// setup data on boards with bSupportRaven, or is -1 (Auto) on other boards.
					// After that mark, it is read back from the SMBus registers that SetVCore
					// writes.
					if (!read_INI.IniReadValue("VOL", "CPU").Equals("on")) {
						// Captured before bFirstGetVol is cleared, so the ×10 retry below runs
						// only on the call that actually read the BIOS. Later calls reuse the
						// cached m_Vol1.
						bool bBIOSRead = bFirstGetVol;
						if (MOTHERBOARD_VARIABLE.bSupportRaven) {
							if (bFirstGetVol) {
								List<string> csAllItem = new List<string>();
								bool bCore1 = false;
								bool bCore2 = false;
								bool bCore3 = false;
								bool bOverride = false;
								bool bOverride2 = false;
								bool bOverride3 = false;
								bool bOverride4 = false;
								string sCore1 = "0";
								string sCore2 = "0";
								string sCore3 = "0";
								string sOverride1 = "0";
								string sOverride2 = "0";
								string sOverride3 = "0";
								string sOverride4 = "0";
								// Each GetBIOSC call is separated by a short blocking wait,
								// because Join on the current thread only times out. The
								// "Override" entries are read when the first one reports a hit,
								// otherwise the three plain core voltage entries are read.
								sOverride1 = Class_MSIBIOSDataService.GetBIOSC(ref csAllItem, "Override CPU Core Voltage", "Overclocking", ref bOverride, "", "", 1);
								System.Threading.Thread.CurrentThread.Join(50);
								if (bOverride) {
									sOverride2 = Class_MSIBIOSDataService.GetBIOSC(ref csAllItem, "Override CPU Core Voltage", "Overclocking", ref bOverride2, "false", "false", 2);
									System.Threading.Thread.CurrentThread.Join(50);
									sOverride3 = Class_MSIBIOSDataService.GetBIOSC(ref csAllItem, "Override CPU Core Voltage", "Overclocking", ref bOverride3, "false", "false", 3);
									System.Threading.Thread.CurrentThread.Join(50);
									sOverride4 = Class_MSIBIOSDataService.GetBIOSC(ref csAllItem, "Override CPU Core Voltage", "Overclocking", ref bOverride4, "false", "false", 4);
								}
								else {
									sCore1 = Class_MSIBIOSDataService.GetBIOSC(ref csAllItem, "CPU Core Voltage", "Overclocking", ref bCore1, "", "", 1);
									System.Threading.Thread.CurrentThread.Join(100);
									sCore2 = Class_MSIBIOSDataService.GetBIOSC(ref csAllItem, "CPU Core Voltage", "Overclocking", ref bCore2, "false", "false", 2);
									System.Threading.Thread.CurrentThread.Join(100);
									sCore3 = Class_MSIBIOSDataService.GetBIOSC(ref csAllItem, "CPU Core Voltage", "Overclocking", ref bCore3, "false", "false", 3);
									System.Threading.Thread.CurrentThread.Join(100);
								}
								// The first string that is neither "0" nor "Auto" is used, in the
								// order plain core 1 to 3 and then override 1 to 4. Strings that
								// were never read keep their "0" and are skipped.
								if (bCore1 || bCore2 || bCore3 || bOverride || bOverride2 || bOverride3 || bOverride4) {
									if (!sCore1.Equals("0") && !sCore1.Equals("Auto")) {
										m_Vol1 = (long)Class_LogMessage.StringToInt(sCore1) * 10L;
									}
									else if (!sCore2.Equals("0") && !sCore2.Equals("Auto")) {
										m_Vol1 = (long)Class_LogMessage.StringToInt(sCore2) * 10L;
									}
									else if (!sCore3.Equals("0") && !sCore3.Equals("Auto")) {
										m_Vol1 = (long)Class_LogMessage.StringToInt(sCore3) * 10L;
									}
									else if (!sOverride1.Equals("0") && !sOverride1.Equals("Auto")) {
										m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride1) * 10L;
									}
									else if (!sOverride2.Equals("0") && !sOverride2.Equals("Auto")) {
										m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride2) * 10L;
									}
									else if (!sOverride3.Equals("0") && !sOverride3.Equals("Auto")) {
										m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride3) * 10L;
									}
									else if (!sOverride4.Equals("0") && !sOverride4.Equals("Auto")) {
										m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride4) * 10L;
									}
									else {
										m_Vol1 = 0L;
									}
								}
								else {
									m_Vol1 = 0L;
								}
								bFirstGetVol = false;
							}
						}
						else {
							m_Vol1 = -1L;
						}
						pos1 = vt.Vol1.IndexOf(m_Vol1);
						// BIOS values may come at a tenth of table scale. A parsed 1250 becomes
						// 12500 and is not in the table, so it is multiplied again to 125000,
						// which is Vol1 index 28 (90000 + 27×1250, after the Auto entry).
						if (bBIOSRead && m_Vol1 > 0L && pos1 < 0) {
							m_Vol1 *= 10L;
							pos1 = vt.Vol1.IndexOf(m_Vol1);
						}
					}
					else {
						// Bit 5 of register 0 is the enable bit that SetVCore sets for a non-zero
						// position. When it is clear, the item reports Auto (-1, index 0).
						byte b = System.Convert.ToByte(Class_MSISMBService.ByteRead(64, 0));
						b = (byte)(b & 0x20u);
						if (b >> 5 == 1) {
							b = System.Convert.ToByte(Class_MSISMBService.ByteRead(64, 19));
							pos1 = vt.Vol1ToSMBVal.IndexOf((int)b);
							if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.Vol1)) {
								m_Vol1 = vt.Vol1[pos1];
							}
						}
						else {
							m_Vol1 = -1L;
							pos1 = vt.Vol1.IndexOf(m_Vol1);
						}
					}
				}
				result = m_Vol1;
				break;
			case 7:
				if (bHWAction && SystemInfor(7) != "") {
					byte b = System.Convert.ToByte(Class_MSISMBService.ByteRead(64, 32));
					b = (byte)(b & 0x20u);
					if (b >> 5 == 1) {
						// Reverses the offset SetNBVol adds when writing: SetNBVol writes code−1
						// here and reading adds 1, or it writes code+2 and reading subtracts 2.
						// For example, table code 80 is written as 82 and read back as 80.
						b = System.Convert.ToByte(Class_MSISMBService.ByteRead(64, 50));
						if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) {
							b++;
						}
						else {
							b -= 2;
						}
						pos1 = vt.Vol2ToSMBVal.IndexOf((int)b);
						if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.Vol2)) {
							m_Vol2 = vt.Vol2[pos1];
						}
					}
					else {
						m_Vol2 = -1L;
					}
				}
				result = m_Vol2;
				break;
			case 8:
				if (bHWAction && SystemInfor(8) != "") {
					byte b = System.Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
					// A raw 0 is treated as 128, the first code of the upper segment of the Vol3
					// table, because the table has no code 0.
					if (b == 0) {
						b = 128;
					}
					pos1 = vt.Vol3ToSMBVal.IndexOf((int)b);
					if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.Vol3)) {
						m_Vol3 = vt.Vol3[pos1];
					}
				}
				result = m_Vol3;
				break;
			case 9:
				if (bHWAction && SystemInfor(9) != "") {
					byte b = System.Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
					if (b == 0) {
						b = 128;
					}
					pos1 = vt.Vol4ToSMBVal.IndexOf((int)b);
					if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.Vol4)) {
						m_Vol4 = vt.Vol4[pos1];
					}
				}
				result = m_Vol4;
				break;
			case 10:
				if (bHWAction && SystemInfor(10) != "") {
					byte b = System.Convert.ToByte(Class_MSISMBService.ByteRead(80, 2));
					// A raw 128 is treated as 0, the code of the default entry getVolDefault picks
					// for this item (120000).
					if (b == 128) {
						b = 0;
					}
					pos1 = vt.Vol5ToSMBVal.IndexOf((int)b);
					if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.Vol5)) {
						m_Vol5 = vt.Vol5[pos1];
					}
				}
				result = m_Vol5;
				break;
			case 11:
				if (bHWAction && SystemInfor(11) != "") {
					pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
					if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.Vol6)) {
						m_Vol6 = vt.Vol6[pos1];
					}
				}
				result = m_Vol6;
				break;
			case 17:
				if (bHWAction && SystemInfor(17) != "") {
					byte b = System.Convert.ToByte(Class_MSISMBService.ByteRead(34, 2));
					// A raw 64 maps to code 0, because buildRefVolTable skips 64 and code 0 is the
					// default position (75000).
					if (b == 64) {
						b = 0;
					}
					pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
					if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.DDRRef)) {
						m_RefVol1 = vt.DDRRef[pos1];
					}
				}
				result = m_RefVol1;
				break;
			case 18:
				if (bHWAction && SystemInfor(18) != "") {
					byte b = System.Convert.ToByte(Class_MSISMBService.ByteRead(34, 3));
					if (b == 64) {
						b = 0;
					}
					pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
					if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.DDRRef)) {
						m_RefVol2 = vt.DDRRef[pos1];
					}
				}
				result = m_RefVol2;
				break;
			case 19:
				if (bHWAction && SystemInfor(19) != "") {
					byte b = System.Convert.ToByte(Class_MSISMBService.ByteRead(36, 1));
					if (b == 64) {
						b = 0;
					}
					pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
					if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.DDRRef)) {
						m_RefVol3 = vt.DDRRef[pos1];
					}
				}
				result = m_RefVol3;
				break;
			case 20:
				if (bHWAction && SystemInfor(20) != "") {
					byte b = System.Convert.ToByte(Class_MSISMBService.ByteRead(36, 2));
					if (b == 64) {
						b = 0;
					}
					pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
					if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.DDRRef)) {
						m_RefVol4 = vt.DDRRef[pos1];
					}
				}
				result = m_RefVol4;
				break;
			// Nothing is read for this item, so the cached m_RefVol5 is returned.
			case 21:
				result = m_RefVol5;
				break;
			case 22:
				if (bHWAction && SystemInfor(22) != "") {
					byte b = System.Convert.ToByte(Class_MSISMBService.ByteRead(byte.MaxValue, byte.MaxValue));
					if (b == 64) {
						b = 0;
					}
					pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
					if (pos1 >= 0 && pos1 < Enumerable.Count<long>(vt.DDRRef)) {
						m_RefVol6 = vt.DDRRef[pos1];
					}
				}
				result = m_RefVol6;
				break;
			case 42:
				if (bHWAction && SystemInfor(42) != "") {
					// Monitor channel readings are multiplied by 100 here and divided by 100000 on
					// return, so the net scaling is a division by 1000. This case makes a single
					// read with no retry.
					m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
				}
				result = m_HWVol1 * 100f;
				break;
			case 43:
				if (bHWAction && SystemInfor(43) != "") {
					// Reads the channel again while the result is 0 or less, up to seven reads in
					// all: retry 0 to 6, stopping after the read at retry 6. Channels 141 and 140
					// are doubled before the check.
					int retry = 0;
					do {
						m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2f;
						if (retry > 5) {
							break;
						}
						retry++;
					}
					while (m_HWVol2 <= 0f);
				}
				result = m_HWVol2 * 100f;
				break;
			case 44:
				if (bHWAction && SystemInfor(44) != "") {
					int retry = 0;
					do {
						m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
						if (retry > 5) {
							break;
						}
						retry++;
					}
					while (m_HWVol3 <= 0f);
				}
				result = m_HWVol3 * 100f;
				break;
			case 45:
				if (bHWAction && SystemInfor(45) != "") {
					int retry = 0;
					do {
						m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
						if (retry > 5) {
							break;
						}
						retry++;
					}
					while (m_HWVol4 <= 0f);
				}
				result = m_HWVol4 * 100f;
				break;
			case 46:
				if (bHWAction && SystemInfor(46) != "") {
					int retry = 0;
					do {
						m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2f;
						if (retry > 5) {
							break;
						}
						retry++;
					}
					while (m_HWVol5 <= 0f);
				}
				result = m_HWVol5 * 100f;
				break;
			case 47:
				if (bHWAction && SystemInfor(47) != "") {
					int retry = 0;
					do {
						m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
						if (retry > 5) {
							break;
						}
						retry++;
					}
					while (m_HWVol6 <= 0f);
				}
				result = m_HWVol6 * 100f;
				break;
			case 48:
				if (bHWAction && SystemInfor(48) != "") {
					int retry = 0;
					do {
						m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
						if (retry > 5) {
							break;
						}
						retry++;
					}
					while (m_HWVol7 <= 0f);
				}
				result = m_HWVol7 * 100f;
				break;
			}
			return result / 100000f;
		}

		/// <summary>
		/// Gets the default volume.
		/// </summary>
		/// <param name="Vol">The volume.</param>
		/// <returns>System.Double.</returns>
		public override double getVolDefault(int Vol) {
			// Returns the table index of the item's default setting as a double, or -1 when the
			// default is not in the table or the item is not listed. Vol4's 121000 sits at index
			// 41, from code 15 (80000 + (56−15)×1000). Vol6's 150000 is index 200.
			double index = -1.0;
			switch (Vol) {
			case 4:
				index = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
				break;
			case 6:
				index = vt.Vol1.IndexOf(-1L);
				break;
			case 7:
				index = vt.Vol2.IndexOf(-1L);
				break;
			case 8:
				index = vt.Vol3ToSMBVal.IndexOf(128);
				break;
			case 9:
				index = vt.Vol4.IndexOf(121000L);
				break;
			case 10:
				index = vt.Vol5ToSMBVal.IndexOf(0);
				break;
			case 11:
				index = vt.Vol6.IndexOf(150000L);
				break;
			case 17:
			case 18:
			case 19:
			case 20:
			case 22:
				index = vt.DDRRefToSMBVal.IndexOf(0);
				break;
			case 21:
				index = vt.DDRRef5ToSMBVal.IndexOf(0);
				break;
			}
			return index;
		}

		/// <summary>
		/// Determines whether [is warning level] [the specified position].
		/// </summary>
		/// <param name="pos">The position.</param>
		/// <param name="Vtype">The volume type.</param>
		/// <returns><c>true</c> if [is warning level] [the specified position]; otherwise, <c>false</c>.</returns>
		public override bool IsWarningLevel(int pos, int Vtype) {
			// Flags a table position above the item's upper bound. Vol1 to Vol4 use "at or above"
			// and the others use "strictly above". Vol1 index 45 holds 145000 and is flagged,
			// while the Auto entry (-1) never is. `pos` must be inside the list, or the indexer
			// throws.
			bool result = false;
			switch (Vtype) {
			case 5:
				break;
			case 6:
				if (vt.Vol1[pos] >= 145000L) {
					result = true;
				}
				break;
			case 7:
				if (vt.Vol2[pos] >= 999999L) {
					result = true;
				}
				break;
			case 8:
				if (vt.Vol3[pos] >= 120000L) {
					result = true;
				}
				break;
			case 9:
				if (vt.Vol4[pos] >= 146000L) {
					result = true;
				}
				break;
			case 10:
				if (vt.Vol5[pos] > 180700L) {
					result = true;
				}
				break;
			case 11:
				if (vt.Vol6[pos] > 247100L) {
					result = true;
				}
				break;
			case 17:
			case 18:
			case 19:
			case 20:
				if (vt.DDRRef[pos] > 990000L) {
					result = true;
				}
				break;
			case 21:
				if (vt.DDRRef5[pos] > 990000L) {
					result = true;
				}
				break;
			case 22:
				result = false;
				break;
			}
			return result;
		}

		/// <summary>
		/// Gets the warning level.
		/// </summary>
		/// <param name="Vtype">The volume type.</param>
		/// <param name="minIndex">Index of the minimum.</param>
		/// <param name="maxIndex">Index of the maximum.</param>
		public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex) {
			// Sets the index range shown without warning for an item. The list entry whose
			// GetVoltageDiscount against the bound sorts first is taken. OrderBy is stable, so on
			// ties the earlier entry wins, and an empty list makes First throw. An index that is
			// not found falls back to 0.
			switch (Vtype) {
			case 5:
				// FSB bounds are exact values: the index of 100 (or 0) and the index of 110 (or
				// the last index).
				minIndex = ((vt.FSB.IndexOf(100f) <= -1) ? 0 : vt.FSB.IndexOf(100f));
				maxIndex = ((vt.FSB.IndexOf(110f) > -1) ? vt.FSB.IndexOf(110f) : (vt.FSB.Count - 1));
				break;
			case 6: {
				int nearest = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(145000L, p)).First();
				maxIndex = ((vt.Vol1.IndexOf(nearest) <= -1) ? 0 : vt.Vol1.IndexOf(nearest));
				minIndex = 0;
				break;
			}
			case 7:
				maxIndex = 0;
				minIndex = 0;
				break;
			case 8: {
				int nearest = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000L, p)).First();
				maxIndex = ((vt.Vol3.IndexOf(nearest) <= -1) ? 0 : vt.Vol3.IndexOf(nearest));
				minIndex = 0;
				break;
			}
			case 9: {
				int nearest = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(146000L, p)).First();
				maxIndex = ((vt.Vol4.IndexOf(nearest) <= -1) ? 0 : vt.Vol4.IndexOf(nearest));
				minIndex = 0;
				break;
			}
			case 10: {
				int nearest = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(180700L, p)).First();
				maxIndex = ((vt.Vol5.IndexOf(nearest) <= -1) ? 0 : vt.Vol5.IndexOf(nearest));
				nearest = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(81000L, p)).First();
				minIndex = ((vt.Vol5.IndexOf(nearest) <= -1) ? 0 : vt.Vol5.IndexOf(nearest));
				break;
			}
			case 11: {
				int nearest = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(247100L, p)).First();
				maxIndex = ((vt.Vol6.IndexOf(nearest) <= -1) ? 0 : vt.Vol6.IndexOf(nearest));
				nearest = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(110800L, p)).First();
				minIndex = ((vt.Vol6.IndexOf(nearest) <= -1) ? 0 : vt.Vol6.IndexOf(nearest));
				break;
			}
			case 17:
			case 18:
			case 19:
			case 20: {
				int nearest = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(990000L, p)).First();
				maxIndex = ((vt.DDRRef.IndexOf(nearest) <= -1) ? 0 : vt.DDRRef.IndexOf(nearest));
				nearest = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(10000L, p)).First();
				minIndex = ((vt.DDRRef.IndexOf(nearest) <= -1) ? 0 : vt.DDRRef.IndexOf(nearest));
				break;
			}
			case 21: {
				int nearest = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000L, p)).First();
				maxIndex = ((vt.DDRRef5.IndexOf(nearest) <= -1) ? 0 : vt.DDRRef5.IndexOf(nearest));
				nearest = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000L, p)).First();
				minIndex = ((vt.DDRRef5.IndexOf(nearest) <= -1) ? 0 : vt.DDRRef5.IndexOf(nearest));
				break;
			}
			}
		}

		/// <summary>
		/// Vol1 starts with the Auto entry (-1, code 255), followed by codes 104 down to 8 in steps
		/// of 2, each 1250 higher than the last. Code 104 gives 90000, 102 gives 91250, and 8 gives
		/// 150000, for 50 entries in all.
		/// </summary>
		private void buildVolTable1() {
			long smbStart = 104L;
			long smbEnd = 8L;
			long volStart = 90000L;
			long volEnd = 150000L;
			vt.Vol1.Add(-1L);
			vt.Vol1ToSMBVal.Add(255);
			for (int i = (int)smbStart; i >= (int)smbEnd; i -= 2) {
				vt.Vol1ToSMBVal.Add((int)(byte)i);
				vt.Vol1.Add(volStart + System.Math.Abs((long)(i - smbStart) * (volEnd - volStart) / (smbEnd - smbStart)));
			}
		}

		/// <summary>
		/// Same pattern for Vol2: Auto at code 255, then codes 104 down to 40 in steps of 2 at 1250
		/// per step. Code 104 gives 90000 and code 40 gives 130000, for 34 entries.
		/// </summary>
		private void buildVolTable2() {
			vt.Vol2.Add(-1L);
			vt.Vol2ToSMBVal.Add(255);
			for (int i = 104; i >= 40; i += -2) {
				vt.Vol2ToSMBVal.Add((int)(byte)i);
				vt.Vol2.Add(90000L + System.Math.Abs((i - 104L) * 40000L / -64L));
			}
		}

		/// <summary>
		/// Builds two linear segments in 1000 steps. By default codes 20 down to 1 give 85000 to
		/// 104000, and codes 128 to 173 give 105000 to 150000. For the CPU names tested here the
		/// segments are 5 down to 1 (85000 to 89000) and 128 to 188 (90000 to 150000).
		/// </summary>
		private void buildVolTable3() {
			long smbStart1 = 20L;
			long smbEnd1 = 1L;
			long volStart1 = 85000L;
			long volEnd1 = 104000L;
			long smbStart2 = 128L;
			long smbEnd2 = 173L;
			long volStart2 = 105000L;
			long volEnd2 = 150000L;
			if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) {
				smbStart1 = 5L;
				smbEnd1 = 1L;
				volStart1 = 85000L;
				volEnd1 = 89000L;
				smbStart2 = 128L;
				smbEnd2 = 188L;
				volStart2 = 90000L;
				volEnd2 = 150000L;
			}
			for (int j = (int)smbStart1; j >= (int)smbEnd1; j--) {
				vt.Vol3ToSMBVal.Add(j);
				vt.Vol3.Add(volStart1 + System.Math.Abs((long)(j - smbStart1) * (volEnd1 - volStart1) / (smbEnd1 - smbStart1)));
			}
			for (int k = (int)smbStart2; k <= (int)smbEnd2; k++) {
				vt.Vol3ToSMBVal.Add(k);
				vt.Vol3.Add(volStart2 + System.Math.Abs((long)(k - smbStart2) * (volEnd2 - volStart2) / (smbEnd2 - smbStart2)));
			}
		}

		private void buildVolTable4() {
			// Codes 56 down to 1 give 80000 to 135000, with code i mapping to 80000 + (56−i)×1000.
			// Codes 128 to 142 then give 136000 to 150000.
			for (int i = 56; i >= 1; i--) {
				vt.Vol4ToSMBVal.Add(i);
				vt.Vol4.Add(80000L + System.Math.Abs((long)(i - 56) * 55000L / -55));
			}
			for (int j = 128; j <= 142; j++) {
				vt.Vol4ToSMBVal.Add(j);
				vt.Vol4.Add(136000L + System.Math.Abs((long)(j - 128) * 14000L / 14));
			}
		}

		private void buildVolTable5() {
			// Codes 159 down to 129 step by 40000/30 with truncation, so code 158 gives 79933 and
			// code 129 gives 118600. Codes 0 to 127 then give 120000 up to 289300, and code 1
			// gives 121333.
			for (int i = 159; i >= 129; i--) {
				vt.Vol5ToSMBVal.Add((int)(byte)i);
				vt.Vol5.Add(78600L + System.Math.Abs((long)(i - 159) * 40000L / -30));
			}
			for (int j = 0; j <= 127; j++) {
				vt.Vol5ToSMBVal.Add((int)(byte)j);
				vt.Vol5.Add(120000L + System.Math.Abs(j * 169300L / 127L));
			}
		}

		private void buildVolTable6() {
			// No code list is built here, because getVol takes the index straight from hw_getVRAM.
			// Index i maps to ((i−200)×400+90000)×5/3 in integer arithmetic: index 200 gives
			// 150000, index 0 gives 16666 and index 507 gives 354666.
			for (int i = 0; i < 508; i++) {
				long item = ((i - 200) * 400 + 90000) * 5 / 3;
				vt.Vol6.Add(item);
			}
		}

		/// <summary>
		/// Builds the table.
		/// </summary>
		/// <param name="Vol">The volume.</param>
		private void buildTable(int Vol) {
			// Fills the table for one item index. Voltage tables are built only when SystemInfor
			// offers the item, so `vt` lists for hidden items stay empty. Index 4 passes whether
			// the board name is "Z68" to the ratio table builder.
			switch (Vol) {
			case 0:
				CPU.BuildGPURatioTable(ref vt.GPURatio);
				break;
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
				break;
			case 5:
				CPU.BuildFSBTable(ref vt.FSB);
				break;
			case 6:
				if (SystemInfor(6) != "") {
					buildVolTable1();
				}
				break;
			case 7:
				if (SystemInfor(7) != "") {
					buildVolTable2();
				}
				break;
			case 8:
				if (SystemInfor(8) != "") {
					buildVolTable3();
				}
				break;
			case 9:
				if (SystemInfor(9) != "") {
					buildVolTable4();
				}
				break;
			case 10:
				if (SystemInfor(10) != "") {
					buildVolTable5();
				}
				break;
			case 11:
				if (SystemInfor(11) != "") {
					buildVolTable6();
				}
				break;
			case 12:
				break;
			case 13:
				break;
			case 14:
				break;
			case 15:
				break;
			case 16:
				break;
			case 17:
				if (SystemInfor(17) != "") {
					buildRefVolTable();
				}
				break;
			case 21:
				if (SystemInfor(21) != "") {
					buildRefVolTable5();
				}
				break;
			case 33: {
				// Fifty threshold labels from "100 rpm" to "5000 rpm" in steps of 100.
				for (int i = 1; i <= 50; i++) {
					string item = (i * 100).ToString() + " rpm";
					csFanThreshold.Add(item);
				}
				break;
			}
			case 59:
			case 60:
				csFanCtl.Add("100");
				csFanCtl.Add("75");
				csFanCtl.Add("50");
				csFanCtl.Add("25");
				break;
			}
		}
		
		/// <summary>
		/// Builds the reference volume table.
		/// </summary>
		private void buildRefVolTable() {
			// Codes 63 down to 0 give 43500 to 75000 in steps of 500. Code 64 is skipped, and
			// codes 65 to 79 give 77500 to 112500 in steps of 2500, for 79 entries in all.
			for (int i = 63; i >= 0L; i--) {
				vt.DDRRefToSMBVal.Add((int)(byte)i);
				vt.DDRRef.Add(43500L + System.Math.Abs((long)(i - 63) * 31500L / -63));
			}
			for (int j = 65; j <= 79L; j++) {
				vt.DDRRefToSMBVal.Add((int)(byte)j);
				vt.DDRRef.Add(77500L + System.Math.Abs((long)(j - 65) * 35000L / 14));
			}
		}

		/// <summary>
		/// Builds the reference volume table5.
		/// </summary>
		private void buildRefVolTable5() {
		}
		
		/// <summary>
		/// Sets the v core.
		/// </summary>
		/// <param name="pos">The position.</param>
		public void SetVCore(int pos) {
			// The write of 90 to register 83 before the change and of 255 after it brackets every
			// write to this device. Bit 5 of register 0 is set for positive positions and cleared
			// otherwise. Register 19 gets the table code, or 88 when `pos` is 0 (Auto).
			Class_MSISMBService.ByteWrite(64, 83, 90);
			byte b = (byte)Class_MSISMBService.ByteRead(64, 0);
			b = ((pos <= 0) ? ((byte)(b & 0xDF)) : ((byte)(b | 0x20)));
			Class_MSISMBService.ByteWrite(64, 0, b);
			Class_MSISMBService.ByteWrite(64, 19, (pos == 0) ? 88 : vt.Vol1ToSMBVal[pos]);
			Class_MSISMBService.ByteWrite(64, 83, 255);
		}

		/// <summary>
		/// Sets the n b volume.
		/// </summary>
		/// <param name="pos">The position.</param>
		public void SetNBVol(int pos) {
			Class_MSISMBService.ByteWrite(64, 83, 90);
			byte b = (byte)Class_MSISMBService.ByteRead(64, 32);
			b = ((pos <= 0) ? ((byte)(b & 0xDF)) : ((byte)(b | 0x20)));
			// Shifts the Vol2 code by −1 or +2 depending on the CPU name, the inverse of the
			// adjustment getVol makes when reading register 50. The sum is computed even for
			// position 0, but then 88 is written instead.
			int smbValue = vt.Vol2ToSMBVal[pos] + (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ? (-1) : 2);
			Class_MSISMBService.ByteWrite(64, 32, b);
			Class_MSISMBService.ByteWrite(64, 50, (pos == 0) ? 88 : smbValue);
			Class_MSISMBService.ByteWrite(64, 83, 255);
		}
		
		/// <summary>
		/// Sets the volume.
		/// </summary>
		/// <param name="Vol">The volume.</param>
		/// <param name="pos">The position.</param>
		public override void setVol(int Vol, int pos) {
			// Writes the code stored at `pos` in the item's code list to its register. `pos` must
			// index that list, or the indexer throws. Items that SystemInfor does not offer, and
			// items 11 and 21, write nothing.
			switch (Vol) {
			case 6:
				if (SystemInfor(6) != "") {
					SetVCore(pos);
					// Marks the core voltage as user-set, so that later getVol calls read it back
					// from SMBus instead of the BIOS.
					read_INI.IniWriteValue("VOL", "CPU", "on");
				}
				break;
			case 7:
				if (SystemInfor(7) != "") {
					SetNBVol(pos);
				}
				break;
			case 8:
				if (SystemInfor(8) != "") {
					Class_MSISMBService.ByteWrite(38, 1, vt.Vol3ToSMBVal[pos]);
				}
				break;
			case 9:
				if (SystemInfor(9) != "") {
					Class_MSISMBService.ByteWrite(38, 3, vt.Vol4ToSMBVal[pos]);
				}
				break;
			case 10:
				if (SystemInfor(10) != "") {
					Class_MSISMBService.ByteWrite(80, 2, vt.Vol5ToSMBVal[pos]);
				}
				break;
			case 11:
				break;
			case 17:
				if (SystemInfor(17) != "") {
					Class_MSISMBService.ByteWrite(34, 2, vt.DDRRefToSMBVal[pos]);
				}
				break;
			case 18:
				if (SystemInfor(18) != "") {
					Class_MSISMBService.ByteWrite(34, 3, vt.DDRRefToSMBVal[pos]);
				}
				break;
			case 19:
				if (SystemInfor(19) != "") {
					Class_MSISMBService.ByteWrite(36, 1, vt.DDRRefToSMBVal[pos]);
				}
				break;
			case 20:
				if (SystemInfor(20) != "") {
					Class_MSISMBService.ByteWrite(36, 2, vt.DDRRefToSMBVal[pos]);
				}
				break;
			case 21:
				break;
			case 22:
				if (SystemInfor(22) != "") {
					Class_MSISMBService.ByteWrite(byte.MaxValue, byte.MaxValue, vt.DDRRefToSMBVal[pos]);
				}
				break;
			}
		}
		
		/// <summary>
		/// Systems the infor.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="index">The index.</param>
		/// <returns>System.String.</returns>
		public override string SystemInfor(int info, int index = 0) {
			// Returns the label for an item index, or an empty string when the board does not
			// offer the item. The gating in buildTable, getVol and setVol depends on that empty
			// string, so adding a label here enables building, reading and writing that item.
			string result = "";
			switch (info) {
			case 100:
				result = "AMD";
				break;
			case 101:
				result = sMB;
				break;
			case 102:
				result = "AMD";
				break;
			case 103:
				result = sMB;
				break;
			case 104:
				result = "Nuvoton";
				break;
			case 105:
				result = GetSuperIO();
				break;
			case 4:
				// The CPU ratio item is offered only when the OS name contains one of the two
				// listed 64-bit strings and neither the CPU-name test nor the "A320" board test
				// matches.
				if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit")) {
					result = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
				}
				break;
			case 1:
				break;
			case 2:
				break;
			case 5:
				break;
			case 36:
				break;
			case 39:
				break;
			case 6:
				result = "CPU Core voltage";
				break;
			case 7:
				result = "CPU NB/Soc voltage";
				break;
			case 8:
				result = ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "");
				break;
			case 9:
				result = "DRAM voltage";
				break;
			case 10:
				break;
			case 11:
				break;
			case 16:
				result = "DDR VREF";
				break;
			case 17:
				break;
			case 18:
				break;
			case 19:
				break;
			case 20:
				break;
			case 21:
				break;
			case 22:
				break;
			case 42:
				break;
			case 43:
				result = "DRAM voltage";
				break;
			case 44:
				result = "CPU NB/Soc voltage";
				break;
			case 45:
				result = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
				break;
			case 46:
				break;
			case 47:
				break;
			case 48:
				break;
			case 33:
				break;
			case 59:
				result = "CPU fan 1";
				break;
			case 60:
				result = "PUMP fan 1";
				break;
			case 61:
				result = "SYS fan 1";
				break;
			case 62:
				result = "SYS fan 2";
				break;
			case 63:
				result = "SYS fan 3";
				break;
			case 64:
				result = "SYS fan 4";
				break;
			case 65:
				break;
			case 70:
				result = "1";
				break;
			case 76:
				result = "1";
				break;
			case 77:
				result = ((sMB.Contains("X370") || sMB.Contains("B350")) && !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
				break;
			case 79:
				break;
			case 81:
				result = "CPU";
				break;
			case 93:
				break;
			case 82:
				result = "System";
				break;
			case 83:
				result = "";
				break;
			case 96:
				result = "Realtek";
				break;
			case 97:
				break;
			case 99:
				result = "Realtek";
				break;
			case 109:
				result = "1";
				break;
			case 111: {
				// "1" when bit 7 of get_NewBios is set; 110 below does the same for bit 6 of
				// get_NewFlag, so a value of 0xC0 turns on both items.
				byte b = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
				result = ((b >> 7 == 1) ? "1" : "");
				break;
			}
			case 110: {
				byte b = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
				b = (byte)(b & 0x40u);
				result = ((b >> 6 == 1) ? "1" : "");
				break;
			}
			case 3:
				break;
			case 12:
				break;
			case 13:
				break;
			case 14:
				break;
			case 15:
				break;
			case 23:
				break;
			case 24:
				break;
			case 25:
				break;
			case 26:
				break;
			case 27:
				break;
			case 28:
				break;
			case 29:
				break;
			case 30:
				break;
			case 31:
				break;
			case 32:
				break;
			case 34:
				break;
			case 35:
				break;
			case 37:
				break;
			case 38:
				break;
			case 40:
				break;
			case 41:
				break;
			case 49:
				break;
			case 50:
				break;
			case 51:
				break;
			case 52:
				break;
			case 53:
				break;
			case 54:
				break;
			case 55:
				break;
			case 56:
				break;
			case 57:
				break;
			case 58:
				break;
			case 78:
				break;
			case 80:
				break;
			case 84:
				break;
			case 85:
				break;
			case 86:
				break;
			case 87:
				break;
			case 88:
				break;
			case 89:
				break;
			case 90:
				break;
			case 91:
				break;
			case 92:
				break;
			case 94:
				break;
			case 95:
				break;
			case 98:
				break;
			case 106:
				break;
			case 107:
				break;
			case 108:
				break;
			}
			return result;
		}

		/// <summary>
		/// Gets the display name of the overclocking or hardware monitor item.
		/// </summary>
		/// <param name="info">The information.</param>
		/// <returns>The item name, or an empty string if the item is not shown.</returns>
		public override string OC_HW_Item(int info) {
			// Returns localized names for the voltage and monitor items through FindResource,
			// which throws if a key is missing from the application's resources. Fan and several
			// other names are fixed text. Item indices not listed return an empty string.
			string result = "";
			switch (info) {
			case 6:
				result = (string)System.Windows.Application.Current.FindResource("m_CPUCore_V");
				break;
			case 7:
				result = (string)System.Windows.Application.Current.FindResource("m_CPUNB_Soc");
				break;
			case 8:
				result = ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)System.Windows.Application.Current.FindResource("m_CPUVDDP_V") : "");
				break;
			case 9:
				result = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
				break;
			case 10:
				break;
			case 11:
				break;
			case 17:
				break;
			case 18:
				break;
			case 19:
				break;
			case 20:
				break;
			case 21:
				break;
			case 22:
				break;
			case 23:
				break;
			case 42:
				break;
			case 43:
				result = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
				break;
			case 44:
				result = (string)System.Windows.Application.Current.FindResource("m_CPUNB_Soc");
				break;
			case 45:
				result = ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)System.Windows.Application.Current.FindResource("m_CPUVDDP_V") : "");
				break;
			case 46:
				break;
			case 47:
				break;
			case 48:
				break;
			case 59:
				result = "CPU fan 1";
				break;
			case 60:
				result = "PUMP fan 1";
				break;
			case 61:
				result = "SYS fan 1";
				break;
			case 62:
				result = "SYS fan 2";
				break;
			case 63:
				result = "SYS fan 3";
				break;
			case 64:
				result = "SYS fan 4";
				break;
			case 65:
				break;
			case 81:
				result = (string)System.Windows.Application.Current.FindResource("m_CPU");
				break;
			case 93:
				break;
			case 82:
				result = (string)System.Windows.Application.Current.FindResource("m_SYS");
				break;
			case 83:
				break;
			}
			return result;
		}
	}
}
