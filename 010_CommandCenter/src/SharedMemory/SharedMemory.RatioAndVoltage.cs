/*
 * Fills the shared-memory block with overclocking controls (OC Genie switch, base clock, CPU
 * ratio, ring ratio, GT ratio) and six voltage rails, using data read from the motherboard object
 * sMB. Each entry gets a display name, units, a printf-style format, min/max limits, a 2080-float
 * value table, current and default selections, and a group and ID. TD_INIT_RATIO fills the ratio
 * entries and sets binit2end at its end. TD_INIT_VOL fills the voltage entries and sets binit3end
 * at its end. An entry is written only when sMB reports a non-empty name for it or, for voltages,
 * a non-empty table; otherwise its fields keep whatever they held before. For base clock, CPU
 * ratio and GT ratio, dwData and dwCurrentData hold positions in SrcAlldata rather than the raw
 * values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.MemoryMappedFiles;
using CommandCenter.MB;
using CommandCenter.Class;
using Microsoft.Win32;
namespace CommandCenter.SharedMemory
{
	internal partial class SharedMemory
	{
		/// <summary>
		/// Runs five independent guarded blocks in a fixed order: OC Genie (ID 0), base clock (1),
		/// CPU ratio (2), ring ratio (3) and GT ratio (4). A block whose guard fails is skipped
		/// without affecting the others, and binit2end is set at the end either way.
		/// </summary>
		private void TD_INIT_RATIO()
		{
			// The OC Genie table holds only the values 0 and 1, so dwData is both the table index
			// and the on/off value.
			if (this.sMB.SystemInfor(115, 0) != "")
			{
				this.gpSharedBlock.OCGenie.szSrcName = "OC Genie";
				this.gpSharedBlock.OCGenie.dwMinLimit = 0u;
				this.gpSharedBlock.OCGenie.dwMaxLimit = 1u;
				this.gpSharedBlock.OCGenie.SrcAlldata = new float[2080];
				this.gpSharedBlock.OCGenie.SrcAlldata[0] = 0f;
				this.gpSharedBlock.OCGenie.SrcAlldata[1] = 1f;
				// The result of this call is used directly only on the non-AMD BIOS route when the
				// button operation is not "Disabled". On the CMOS route it is replaced by the
				// parsed CMOS value.
				bool isOCGenie = this.sMB.checkOCGenie(true);
				string buttonOperation = "";
				string genieMode = "";
				string bIOS = "";
				// On AMD, both chipset branches read the "OC Genie" BIOS item, and only the exact
				// text "Enabled" gives 1.
				if (this.sMB.SystemInfor(128, 0) == "AMD")
				{
                    if (this.sMB.SystemInfor(129, 0).IndexOf("Hudson") != -1 || this.sMB.SystemInfor(129, 0).IndexOf("A8") != -1 || this.sMB.SystemInfor(129, 0).IndexOf("A7") != -1 || this.sMB.SystemInfor(129, 0).IndexOf("A5") != -1)
					{
                        bool bMainboard = false;
						bIOS  = this.sMB.GetBIOS("OC Genie", ref bMainboard);
                        this.gpSharedBlock.OCGenie.dwData = ((bIOS == "Enabled") ? 1u : 0u);
						this.gpSharedBlock.OCGenie.dwCurrentData = this.gpSharedBlock.OCGenie.dwData;
					}
					else
					{
						string ocGenieSetting = "";
                        bool bMainboard = false;
                        ocGenieSetting = this.sMB.GetBIOS("OC Genie", ref bMainboard);
                        this.gpSharedBlock.OCGenie.dwData = ((ocGenieSetting == "Enabled") ? 1u : 0u);
						this.gpSharedBlock.OCGenie.dwCurrentData = this.gpSharedBlock.OCGenie.dwData;
					}
				}
				else
				{
					// An empty SystemInfor(140) selects the BIOS-item route; any other value
					// selects the CMOS route.
					if (this.sMB.SystemInfor(140, 0) == "")
					{
						string biosValue = "";
                        bool bMainboard = false;
                        // bMainboard chooses between names. When it comes back true, this item's
                        // text is used; otherwise "OC Genie Function Control" is read instead.
                        biosValue = this.sMB.GetBIOS("OC Genie Button Operation",ref bMainboard);
                        if (bMainboard)
                            buttonOperation = biosValue;
                        else
						    buttonOperation = this.sMB.GetBIOS("OC Genie Function Control", ref bMainboard);
						// With the button operation "Disabled", the state comes from the mode
						// item. "OCGenieII Mode", or "Mode 2" from the fallback item, gives 1, and
						// any other text gives 0.
						if (buttonOperation == "Disabled")
						{
                            biosValue = this.sMB.GetBIOS("BIOS mode for AP", ref bMainboard);
                            if (bMainboard)
                            {
                                genieMode = biosValue;
                                this.gpSharedBlock.OCGenie.dwData = ((genieMode == "OCGenieII Mode") ? 1U : 0U);
                            }
                            else
                            {
                                genieMode = this.sMB.GetBIOS("OC Genie Switch", ref bMainboard);
                                this.gpSharedBlock.OCGenie.dwData = ((genieMode == "Mode 2") ? 1U : 0U);
                            }
							this.gpSharedBlock.OCGenie.dwCurrentData = this.gpSharedBlock.OCGenie.dwData;
						}
						else
						{
							this.gpSharedBlock.OCGenie.dwData = (isOCGenie ? 1u : 0u);
							this.gpSharedBlock.OCGenie.dwCurrentData = this.gpSharedBlock.OCGenie.dwData;
						}
					}
					else
					{
						string cmosText = "";
						if (this.sMB.getCMOSFunc(5, ref cmosText, true) > 0)
						{
							isOCGenie = ((int)Convert.ToDouble(cmosText) > 0);
							this.gpSharedBlock.OCGenie.dwData = (isOCGenie ? 1u : 0u);
							this.gpSharedBlock.OCGenie.dwCurrentData = this.gpSharedBlock.OCGenie.dwData;
						}
					}
				}
				// Every entry in this file uses group 1 when filled, with IDs 0 to 10 in order. A
				// default of 0 means off.
				this.gpSharedBlock.OCGenie.dwGroup = 1u;
				this.gpSharedBlock.OCGenie.dwID = 0u;
				this.gpSharedBlock.OCGenie.dwDefault = 0u;
                Class_LogMessage.WriteLog("SaredMemory-OC Genie-ok", false);
			}
			if (this.sMB.SystemInfor(6, 0) != "")
			{
				// The " (MHz)" suffix is removed from the name because the unit is stored
				// separately in szSrcUnits.
				this.gpSharedBlock.BaseClock.szSrcName = this.sMB.SystemInfor(6, 0).Replace(" (MHz)", "");
				this.gpSharedBlock.BaseClock.szSrcUnits = "MHz";
				this.gpSharedBlock.BaseClock.szRecommendedFormat = "%.1f";
				this.gpSharedBlock.BaseClock.dwMinLimit = 0u;
				this.gpSharedBlock.BaseClock.dwMaxLimit = (uint)(this.sMB.vt.FSB.Count - 1);
				bool bMainboard = false;
				List<string> baseClockOptions = new List<string>();
				string baseClock;
                string bIOS2;
                // The "CPU Base Clock (MHz)" item is read first, with "CPU Base Frequency [10kHz]"
                // as the fallback. The resulting text is compared only on the X79 path; the other
                // path overwrites baseClock.
                bIOS2 = this.sMB.GetBIOSC(ref baseClockOptions, "CPU Base Clock (MHz)", "Overclocking", ref bMainboard, "", "");
                if (bMainboard)
                    baseClock = bIOS2;
                else
                {
                    baseClock = this.sMB.GetBIOSC(ref baseClockOptions, "CPU Base Frequency [10kHz]", "Overclocking", ref bMainboard, "", "");
                }
				this.gpSharedBlock.BaseClock.SrcAlldata = new float[2080];
				// The table is copied only when it fits in the 2080 slots. Otherwise only slot 0
				// is written, and it is already zero in the new array.
				if (2080 >= this.sMB.vt.FSB.Count)
				{
					for (int i = 0; i < this.sMB.vt.FSB.Count; i++)
					{
						// On X79 each clock is truncated to a whole number before it is stored,
						// for example 100.3 becomes 100. On any chipset, negative entries become
						// 0.
						if (this.sMB.SystemInfor(129, 0) == "Intel X79 Express" || this.sMB.SystemInfor(129, 0) == "X79")
							this.gpSharedBlock.BaseClock.SrcAlldata[i] = ((int)this.sMB.vt.FSB[i] < 0) ? 0f : ((int)this.sMB.vt.FSB[i]);
						else
							this.gpSharedBlock.BaseClock.SrcAlldata[i] = ((this.sMB.vt.FSB[i] < 0f) ? 0f : this.sMB.vt.FSB[i]);
						// The default is the position of the entry exactly equal to 100.0. If
						// several match, the last one wins; if none match, dwDefault keeps its
						// earlier value.
						if ((double)this.sMB.vt.FSB[i] == 100.0)
						{
							this.gpSharedBlock.BaseClock.dwDefault = (uint)i;
						}
						if (this.sMB.SystemInfor(129, 0) == "Intel X79 Express" || this.sMB.SystemInfor(129, 0) == "X79")
						{
							// On X79, "Auto" selects index 0. Otherwise the BIOS number is
							// compared with each entry, and the measured clock is tried only where
							// the BIOS number differs. The loop never breaks, so the last matching
							// position is the one kept.
							if (baseClock == "Auto")
							{
								this.gpSharedBlock.BaseClock.dwData = 0u;
								this.gpSharedBlock.BaseClock.dwCurrentData = this.gpSharedBlock.BaseClock.dwData;
							}
							else
							{
								if (Convert.ToDouble(baseClock).CompareTo((double)this.sMB.vt.FSB[i]) == 0)
								{
									this.gpSharedBlock.BaseClock.dwData = (uint)i;
									this.gpSharedBlock.BaseClock.dwCurrentData = this.gpSharedBlock.BaseClock.dwData;
								}
								else
								{
									if (this.sMB.getCPUClock(false).CompareTo((double)this.sMB.vt.FSB[i]) == 0)
									{
										this.gpSharedBlock.BaseClock.dwData = (uint)i;
										this.gpSharedBlock.BaseClock.dwCurrentData = this.gpSharedBlock.BaseClock.dwData;
									}
								}
							}
						}
						else
						{
							// Outside X79, the measured clock and each table entry are both
							// rounded to one decimal through text and then compared. For example,
							// a measured 99.96 becomes "100.0" and matches a table entry of 100.0.
							baseClock = this.sMB.getCPUClock(false).ToString("0.0");
							string fsbText = this.sMB.vt.FSB[i].ToString("0.0");
							if (Convert.ToDouble(baseClock).CompareTo(Convert.ToDouble(fsbText)) == 0)
							{
								this.gpSharedBlock.BaseClock.dwData = (uint)i;
								this.gpSharedBlock.BaseClock.dwCurrentData = this.gpSharedBlock.BaseClock.dwData;
							}
						}
					}
				}
				else
				{
					this.gpSharedBlock.BaseClock.SrcAlldata[0] = 0f;
				}
				this.gpSharedBlock.BaseClock.dwGroup = 1u;
				this.gpSharedBlock.BaseClock.dwID = 1u;
                Class_LogMessage.WriteLog("SaredMemory-BCLK-ok", false);
			}
			if (this.sMB.SystemInfor(5, 0) != "")
			{
				this.gpSharedBlock.CPURatio.szSrcName = this.sMB.SystemInfor(5, 0);
				this.gpSharedBlock.CPURatio.szSrcUnits = "";
				this.gpSharedBlock.CPURatio.szRecommendedFormat = "%.1f";
				// Both limits are the first and last multipliers minus 1, because SrcAlldata
				// stores ratio r at index r-1. For example, multipliers 8 to 50 give limits 7 to
				// 49.
				this.gpSharedBlock.CPURatio.dwMinLimit = (uint)this.sMB.vt.Multiplier[0] - 1u;
				this.gpSharedBlock.CPURatio.dwMaxLimit = (uint)(this.sMB.vt.Multiplier[this.sMB.vt.Multiplier.Count - 1] - 1f);
				List<int> turboRatios = new List<int>();
				if (this.sMB.SystemInfor(128, 0) == "Intel")
				{
					// turboRatios is filled only on Intel. The turboRatios[0] reads below assume it is
					// non-empty, which holds only when the call filled it.
					this.sMB.getCPUMaxTurboRatio_CoreRatioLimit(ref turboRatios, false, true);
				}
				// The running multiplier becomes dwData, while configuredRatio becomes
				// dwCurrentData.
				double runningRatio = this.sMB.getCPUMutilper(true);
				double configuredRatio = 0.0;
				if (!MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") && !MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
				{
                    // A set multiplier below the lowest table entry is treated as unset, and the
                    // first value from turboRatios is used instead.
                    configuredRatio = ((this.sMB.getCPUsetMutilper(false) >= this.sMB.vt.Multiplier[0]) ? this.sMB.getCPUsetMutilper(false) : ((turboRatios.Count > 0) ? (double)turboRatios[0] : runningRatio));
				}
				else
				{
					// Haswell and Haswell-EP use the first turbo ratio regardless of the set
					// multiplier.
					configuredRatio = turboRatios[0];
				}
				bool ratioInOS = false;
				string cmosText = "";
				// On Intel, whether the ratio can be adjusted in the OS comes from the "Adjust CPU
				// Ratio in OS" BIOS item on Sandy Bridge when that item exists, and otherwise from
				// CMOS function 1 returning a positive count. When adjustment is off on a
				// non-Haswell CPU, the configured ratio is replaced by the multiplier at the
				// default index from getVolDefault(5).
				if (this.sMB.SystemInfor(128, 0) == "Intel")
				{
					string cpuId = "";
					string marketName = "";
					string cpuName = "";
					this.Class_MSICPUService.getCPUInfo_Name(ref cpuId, ref marketName, ref cpuName);
					if (cpuName.IndexOf("Sandy Bridge") != -1)
					{
						string adjustRatioInOS = "";
                        bool bMainboard = false;
                        adjustRatioInOS = this.sMB.GetBIOS("Adjust CPU Ratio in OS",ref bMainboard);
                        if (bMainboard)
                        {
                            ratioInOS = (adjustRatioInOS == "Enabled");
                        }
                        else
                        {
                            ratioInOS = (this.sMB.getCMOSFunc(1, ref cmosText, false) > 0);
                        }
					}
					else
					{
						ratioInOS = (this.sMB.getCMOSFunc(1, ref cmosText, false) > 0);
					}
					if (!MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") && !MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
					{
						if (!ratioInOS)
						{
							configuredRatio = (double)this.sMB.vt.Multiplier[(int)this.sMB.getVolDefault(5)];
						}
					}
				}
				this.gpSharedBlock.CPURatio.SrcAlldata = new float[2080];
				// The guard checks the multiplier count, but the loop always fills a fixed run of
				// 80 ratios, 1 through 80. Slot k therefore holds k+1; for example, ratio 36 sits
				// at index 35.
				if (2080 >= this.sMB.vt.Multiplier.Count)
				{
					for (int i = 1; i <= 80; i++)
					{
						this.gpSharedBlock.CPURatio.SrcAlldata[i - 1] = (float)i;
					}
					// Outside Haswell, the default is the multiplier at getVolDefault(5) minus 1.
					// On Haswell it is the first default turbo ratio minus 1, read into a float
					// list on AMD and an int list otherwise.
					if (!MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") && !MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
					{
						this.gpSharedBlock.CPURatio.dwDefault = (uint)(this.sMB.vt.Multiplier[(int)this.sMB.getVolDefault(5)] - 1f);
					}
					else
					{
						if (this.sMB.SystemInfor(128, 0) == "AMD")
						{
							List<float> defaultTurboRatios = new List<float>();
							this.sMB.getDefaultCPUTurboRatio(ref defaultTurboRatios);
							this.gpSharedBlock.CPURatio.dwDefault = (uint)(defaultTurboRatios[0] - 1f);
						}
						else
						{
							List<int> defaultTurboRatios = new List<int>();
							this.sMB.getDefaultCPUTurboRatio(ref defaultTurboRatios);
							this.gpSharedBlock.CPURatio.dwDefault = (uint)(defaultTurboRatios[0] - 1);
						}
					}
					// Subtracting 1 turns a ratio into its table index, and the uint cast
					// truncates any fraction. For example, 42.0 gives 41 and 42.5 also gives 41.
					this.gpSharedBlock.CPURatio.dwCurrentData = (uint)(configuredRatio - 1.0);
					this.gpSharedBlock.CPURatio.dwData = (uint)(runningRatio - 1.0);
				}
				else
				{
					this.gpSharedBlock.CPURatio.SrcAlldata[0] = 0f;
				}
				this.gpSharedBlock.CPURatio.dwGroup = 1u;
				this.gpSharedBlock.CPURatio.dwID = 2u;
                Class_LogMessage.WriteLog("SaredMemory-Ratio-ok", false);
			}
			// value receives getVol output. It is reset to 0 before the ring block and again
			// before the GT block.
			int value = 0;
			if (this.sMB.SystemInfor(4, 0) != "")
			{
				this.gpSharedBlock.RingRatio.szSrcName = this.sMB.SystemInfor(4, 0);
				this.gpSharedBlock.RingRatio.szSrcUnits = "";
				this.gpSharedBlock.RingRatio.szRecommendedFormat = "%.1f";
				this.gpSharedBlock.RingRatio.dwMinLimit = 0u;
				this.gpSharedBlock.RingRatio.dwMaxLimit = (uint)(this.sMB.vt.RingRatio.Count - 1);
				this.gpSharedBlock.RingRatio.SrcAlldata = new float[2080];
				if (2080 >= this.sMB.vt.RingRatio.Count)
				{
					for (int i = 0; i < this.sMB.vt.RingRatio.Count; i++)
					{
						// Negative ring ratios are stored as 0.
						this.gpSharedBlock.RingRatio.SrcAlldata[i] = ((this.sMB.vt.RingRatio[i] < 0f) ? 0f : this.sMB.vt.RingRatio[i]);
					}
				}
				else
				{
					this.gpSharedBlock.RingRatio.SrcAlldata[0] = 0f;
				}
				// Only the value returned through the ref parameter is used, stored as both data
				// and current data. The method's return value is discarded.
				this.sMB.getVol(4, ref value, true);
				this.gpSharedBlock.RingRatio.dwData = (uint)value;
				this.gpSharedBlock.RingRatio.dwCurrentData = (uint)value;
				this.gpSharedBlock.RingRatio.dwGroup = 1u;
				this.gpSharedBlock.RingRatio.dwID = 3u;
				this.gpSharedBlock.RingRatio.dwDefault = (uint)this.sMB.getVolDefault(4);
                Class_LogMessage.WriteLog("SaredMemory-RingRatio-ok", false);
			}
			value = 0;
			// The GT ratio entry is filled only on Intel, and only when getVol(1) returns a
			// non-zero frequency. A zero frequency instead sets the GPUFrequency group to 0 and
			// leaves GPURatio untouched.
			if (this.sMB.SystemInfor(1, 0) != "")
			{
				if (this.sMB.SystemInfor(128, 0) == "Intel")
				{
					this.gpSharedBlock.GPUFrequency.fData = this.sMB.getVol(1, ref value, true);
					if (this.gpSharedBlock.GPUFrequency.fData != 0f)
					{
						this.gpSharedBlock.GPURatio.szSrcName = "GT Ratio";
						this.gpSharedBlock.GPURatio.szRecommendedFormat = "%.0f";
						this.gpSharedBlock.GPURatio.dwMinLimit = 0u;
						this.gpSharedBlock.GPURatio.dwMaxLimit = (uint)(this.sMB.vt.GPURatio.Count - 1);
						this.gpSharedBlock.GPURatio.SrcAlldata = new float[2080];
						// Unlike the other tables, this copy has no 2080-slot guard.
						for (int i = 0; i < this.sMB.vt.GPURatio.Count; i++)
						{
							this.gpSharedBlock.GPURatio.SrcAlldata[i] = ((this.sMB.vt.GPURatio[i] < 0) ? 0 : this.sMB.vt.GPURatio[i]);
						}
						int num3 = 0;
						float gpuRatio = 0;
						// With an empty SystemInfor(139) on Haswell, or with any non-empty value,
						// the ratio comes from CMOS function 2. A result of 0, or one below the
						// first item from getVolCount(0), is replaced by the ratio at the default
						// index. For example, if the first item is "6" and CMOS returns 3, the
						// default ratio is used.
						if (this.sMB.SystemInfor(139, 0) == "")
						{
							if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
							{
								List<string> gpuRatioItems = new List<string>();
								this.sMB.getVolCount(0, ref gpuRatioItems);
								string cmosText = "";
								gpuRatio = this.sMB.getCMOSFunc(2, ref cmosText, true);
								if (gpuRatio == 0.0)
								{
									gpuRatio = (float)this.sMB.vt.GPURatio[(int)this.sMB.getVolDefault(0)];
								}
								gpuRatio = ((gpuRatio < (float)Convert.ToDouble(gpuRatioItems[0])) ? ((float)this.sMB.vt.GPURatio[(int)this.sMB.getVolDefault(0)]) : gpuRatio);
							}
							else
							{
								bool bMainboard = false;
								string biosGTRatio = this.sMB.GetBIOS("GT Ratio", ref bMainboard);
								// This BIOS value is parsed, with non-numeric text read as 0. The
								// CMOS reading is used only when the BIOS has no such item, and 0
								// falls back to the ratio at the default index.
								double gtRatio;
								gpuRatio = double.TryParse(biosGTRatio, out gtRatio) ? (float)gtRatio : 0f;
								string cmosText = "";
								if (!bMainboard) gpuRatio = this.sMB.getCMOSFunc(2, ref cmosText, true);
								if (gpuRatio == 0.0) gpuRatio = (float)this.sMB.vt.GPURatio[(int)this.sMB.getVolDefault(0)];
							}
						}
						else
						{
							List<string> gpuRatioItems = new List<string>();
							this.sMB.getVolCount(0, ref gpuRatioItems);
							string cmosText = "";
							gpuRatio = this.sMB.getCMOSFunc(2, ref cmosText, true);
							if (gpuRatio == 0.0)
							{
								gpuRatio = (float)this.sMB.vt.GPURatio[(int)this.sMB.getVolDefault(0)];
							}
							gpuRatio = ((gpuRatio < (float)Convert.ToDouble(gpuRatioItems[0])) ? ((float)this.sMB.vt.GPURatio[(int)this.sMB.getVolDefault(0)]) : gpuRatio);
						}
						// The ratio is matched by exact equality against each table entry, and the
						// last match wins. With no match, dwData and dwCurrentData keep their
						// earlier values.
						for (int i = 0; i < this.sMB.vt.GPURatio.Count; i++)
						{
							if ((double)gpuRatio == (double)this.sMB.vt.GPURatio[i])
							{
								this.gpSharedBlock.GPURatio.dwData = (uint)i;
								this.gpSharedBlock.GPURatio.dwCurrentData = this.gpSharedBlock.GPURatio.dwData;
							}
						}
						int volDefault = (int)this.sMB.getVolDefault(0);
						this.gpSharedBlock.GPURatio.dwGroup = 1u;
						this.gpSharedBlock.GPURatio.dwID = 4u;
						this.gpSharedBlock.GPURatio.dwDefault = (uint)volDefault;
					}
					else
					{
						this.gpSharedBlock.GPUFrequency.dwGroup = 0u;
					}
				}
                // This log line is written whenever SystemInfor(1) is non-empty, including on
                // non-Intel systems where nothing was filled.
                Class_LogMessage.WriteLog("SaredMemory-GPUFreq-ok", false);
			}
            // Set last, after every ratio block above has run.
            binit2end = true;
		}

		/// <summary>
		/// Fills six voltage entries with the same pattern. Rail n (1 to 6) uses name, getVol and
		/// getVolDefault code n+6 and ID n+4. A rail is written only when its table in sMB.vt is
		/// non-empty.
		/// </summary>
		private void TD_INIT_VOL()
		{
			int value = 0;
			if (this.sMB.vt.Vol1.Count > 0)
			{
				// The " (V)" suffix is removed from the name because the unit is stored separately
				// in szSrcUnits.
				this.gpSharedBlock.Vol1.szSrcName = this.sMB.SystemInfor(7, 0).Replace(" (V)", "");
				this.gpSharedBlock.Vol1.szSrcUnits = "V";
				this.gpSharedBlock.Vol1.szRecommendedFormat = "%2.4f";
				this.gpSharedBlock.Vol1.dwMinLimit = 0u;
				this.gpSharedBlock.Vol1.dwMaxLimit = (uint)(this.sMB.vt.Vol1.Count - 1);
				this.gpSharedBlock.Vol1.SrcAlldata = new float[2080];
				if (2080 >= this.sMB.vt.Vol1.Count)
				{
					for (int i = 0; i < this.sMB.vt.Vol1.Count; i++)
					{
						// Table entries are in units of 1/100000 V, so 120000 becomes 1.2 V. Rails
						// 1 and 2 turn anything at or below -1 V into -1, so -150000 gives -1
						// while -50000 stays -0.5. Rails 3 to 6 instead turn any negative value
						// into 0.
						this.gpSharedBlock.Vol1.SrcAlldata[i] = ((this.sMB.vt.Vol1[i] / 100000f <= -1f) ? -1f : (this.sMB.vt.Vol1[i] / 100000f));
					}
				}
				else
				{
					this.gpSharedBlock.Vol1.SrcAlldata[0] = 0f;
				}
				// getVol writes the current selection into value, which is stored as both dwData
				// and dwCurrentData. The method's return value is not used.
				this.sMB.getVol(7, ref value, true);
				this.gpSharedBlock.Vol1.dwData = (uint)value;
				this.gpSharedBlock.Vol1.dwCurrentData = (uint)value;
				this.gpSharedBlock.Vol1.dwGroup = 1u;
				this.gpSharedBlock.Vol1.dwID = 5u;
				this.gpSharedBlock.Vol1.dwDefault = (uint)this.sMB.getVolDefault(7);
			}
			value = 0;
			if (this.sMB.vt.Vol2.Count > 0)
			{
				this.gpSharedBlock.Vol2.szSrcName = this.sMB.SystemInfor(8, 0).Replace(" (V)", "");
				this.gpSharedBlock.Vol2.szSrcUnits = "V";
				this.gpSharedBlock.Vol2.szRecommendedFormat = "%2.4f";
				this.gpSharedBlock.Vol2.dwMinLimit = 0u;
				this.gpSharedBlock.Vol2.dwMaxLimit = (uint)(this.sMB.vt.Vol2.Count - 1);
				this.gpSharedBlock.Vol2.SrcAlldata = new float[2080];
				if (2080 >= this.sMB.vt.Vol2.Count)
				{
					for (int i = 0; i < this.sMB.vt.Vol2.Count; i++)
					{
						this.gpSharedBlock.Vol2.SrcAlldata[i] = ((this.sMB.vt.Vol2[i] / 100000f <= -1f) ? -1f : (this.sMB.vt.Vol2[i] / 100000f));
					}
				}
				else
				{
					this.gpSharedBlock.Vol2.SrcAlldata[0] = 0f;
				}
				this.sMB.getVol(8, ref value, true);
				this.gpSharedBlock.Vol2.dwData = (uint)value;
				this.gpSharedBlock.Vol2.dwCurrentData = (uint)value;
				this.gpSharedBlock.Vol2.dwGroup = 1u;
				this.gpSharedBlock.Vol2.dwID = 6u;
				this.gpSharedBlock.Vol2.dwDefault = (uint)this.sMB.getVolDefault(8);
			}
			value = 0;
			if (this.sMB.vt.Vol3.Count > 0)
			{
				this.gpSharedBlock.Vol3.szSrcName = this.sMB.SystemInfor(9, 0).Replace(" (V)", "");
				this.gpSharedBlock.Vol3.szSrcUnits = "V";
				this.gpSharedBlock.Vol3.szRecommendedFormat = "%2.4f";
				this.gpSharedBlock.Vol3.dwMinLimit = 0u;
				this.gpSharedBlock.Vol3.dwMaxLimit = (uint)(this.sMB.vt.Vol3.Count - 1);
				this.gpSharedBlock.Vol3.SrcAlldata = new float[2080];
				if (2080 >= this.sMB.vt.Vol3.Count)
				{
					for (int i = 0; i < this.sMB.vt.Vol3.Count; i++)
					{
						// Unlike rails 1 and 2, negatives here are clamped to 0 rather than to -1.
						this.gpSharedBlock.Vol3.SrcAlldata[i] = ((this.sMB.vt.Vol3[i] / 100000f < 0f) ? 0f : (this.sMB.vt.Vol3[i] / 100000f));
					}
				}
				else
				{
					this.gpSharedBlock.Vol3.SrcAlldata[0] = 0f;
				}
				this.sMB.getVol(9, ref value, true);
				this.gpSharedBlock.Vol3.dwData = (uint)value;
				this.gpSharedBlock.Vol3.dwCurrentData = (uint)value;
				this.gpSharedBlock.Vol3.dwGroup = 1u;
				this.gpSharedBlock.Vol3.dwID = 7u;
				this.gpSharedBlock.Vol3.dwDefault = (uint)this.sMB.getVolDefault(9);
			}
			value = 0;
			if (this.sMB.vt.Vol4.Count > 0)
			{
				this.gpSharedBlock.Vol4.szSrcName = this.sMB.SystemInfor(10, 0).Replace(" (V)", "");
				this.gpSharedBlock.Vol4.szSrcUnits = "V";
				this.gpSharedBlock.Vol4.szRecommendedFormat = "%2.4f";
				this.gpSharedBlock.Vol4.dwMinLimit = 0u;
				this.gpSharedBlock.Vol4.dwMaxLimit = (uint)(this.sMB.vt.Vol4.Count - 1);
				this.gpSharedBlock.Vol4.SrcAlldata = new float[2080];
				if (2080 >= this.sMB.vt.Vol4.Count)
				{
					for (int i = 0; i < this.sMB.vt.Vol4.Count; i++)
					{
						this.gpSharedBlock.Vol4.SrcAlldata[i] = ((this.sMB.vt.Vol4[i] / 100000f < 0f) ? 0f : (this.sMB.vt.Vol4[i] / 100000f));
					}
				}
				else
				{
					this.gpSharedBlock.Vol4.SrcAlldata[0] = 0f;
				}
				this.sMB.getVol(10, ref value, true);
				this.gpSharedBlock.Vol4.dwData = (uint)value;
				this.gpSharedBlock.Vol4.dwCurrentData = (uint)value;
				this.gpSharedBlock.Vol4.dwGroup = 1u;
				this.gpSharedBlock.Vol4.dwID = 8u;
				this.gpSharedBlock.Vol4.dwDefault = (uint)this.sMB.getVolDefault(10);
			}
			value = 0;
			if (this.sMB.vt.Vol5.Count > 0)
			{
				this.gpSharedBlock.Vol5.szSrcName = this.sMB.SystemInfor(11, 0).Replace(" (V)", "");
				this.gpSharedBlock.Vol5.szSrcUnits = "V";
				this.gpSharedBlock.Vol5.szRecommendedFormat = "%2.4f";
				this.gpSharedBlock.Vol5.dwMinLimit = 0u;
				this.gpSharedBlock.Vol5.dwMaxLimit = (uint)(this.sMB.vt.Vol5.Count - 1);
				this.gpSharedBlock.Vol5.SrcAlldata = new float[2080];
				if (2080 >= this.sMB.vt.Vol5.Count)
				{
					for (int i = 0; i < this.sMB.vt.Vol5.Count; i++)
					{
						this.gpSharedBlock.Vol5.SrcAlldata[i] = ((this.sMB.vt.Vol5[i] / 100000f < 0f) ? 0f : (this.sMB.vt.Vol5[i] / 100000f));
					}
				}
				else
				{
					this.gpSharedBlock.Vol5.SrcAlldata[0] = 0f;
				}
				this.sMB.getVol(11, ref value, true);
				this.gpSharedBlock.Vol5.dwData = (uint)value;
				this.gpSharedBlock.Vol5.dwCurrentData = (uint)value;
				this.gpSharedBlock.Vol5.dwGroup = 1u;
				this.gpSharedBlock.Vol5.dwID = 9u;
				this.gpSharedBlock.Vol5.dwDefault = (uint)this.sMB.getVolDefault(11);
			}
			value = 0;
			if (this.sMB.vt.Vol6.Count > 0)
			{
				this.gpSharedBlock.Vol6.szSrcName = this.sMB.SystemInfor(12, 0).Replace(" (V)", "");
				this.gpSharedBlock.Vol6.szSrcUnits = "V";
				this.gpSharedBlock.Vol6.szRecommendedFormat = "%2.4f";
				this.gpSharedBlock.Vol6.dwMinLimit = 0u;
				this.gpSharedBlock.Vol6.dwMaxLimit = (uint)(this.sMB.vt.Vol6.Count - 1);
				this.gpSharedBlock.Vol6.SrcAlldata = new float[2080];
				if (2080 >= this.sMB.vt.Vol6.Count)
				{
					for (int i = 0; i < this.sMB.vt.Vol6.Count; i++)
					{
						this.gpSharedBlock.Vol6.SrcAlldata[i] = ((this.sMB.vt.Vol6[i] / 100000f < 0f) ? 0f : (this.sMB.vt.Vol6[i] / 100000f));
					}
				}
				else
				{
					this.gpSharedBlock.Vol6.SrcAlldata[0] = 0f;
				}
				this.sMB.getVol(12, ref value, true);
				this.gpSharedBlock.Vol6.dwData = (uint)value;
				this.gpSharedBlock.Vol6.dwCurrentData = (uint)value;
				this.gpSharedBlock.Vol6.dwGroup = 1u;
				this.gpSharedBlock.Vol6.dwID = 10u;
				this.gpSharedBlock.Vol6.dwDefault = (uint)this.sMB.getVolDefault(12);
			}
            Class_LogMessage.WriteLog("SaredMemory-Vol-ok", false);
            // Set after the voltage log line, whether or not any rail had a table.
            binit3end = true;
		}
	}
}
