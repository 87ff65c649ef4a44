/*
 * Restores saved tuning settings from "key = value" text and applies them through the hardware
 * object mb. The CPU-voltage, DRAM-voltage, GPU and S3 loaders read a caller-supplied stream to
 * its end and close it, store values in the shared CurrentSetting array, then find each voltage
 * slot by scanning label indexes 7 to 23 and call mb.setVol. LoadCPU3, LoadDRAM and LoadGPU also
 * move on-screen controls, and once a voltage is applied they call Ad_Voltage.ResetVoltage; the S3
 * loaders update fewer or no controls. LoadFanValue and LoadFanValue2 read fixed fan files into
 * shared fan fields, then apply either a smart curve or a manual step. bPressStatus[2] suppresses
 * the DRAM or GPU part of a load, and a GPU ratio change sets brebootPC.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Timers;
using System.IO;

namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Reads a CPU voltage index and, unless bPressStatus[2] is set, two DRAM voltage indexes
        /// from the stream. It applies them through mb.setVol and mirrors them on the CPU voltage
        /// dial and the DRAM scrollers. Every value is stored in CurrentSetting as a truncated
        /// integer index, not as a voltage.
        /// </summary>
        private void LoadCPU3(Stream st)
        {
            // Becomes true once any voltage has been pushed to mb, so that Ad_Voltage is refreshed
            // only when something changed.
            bool bSet = false;
            // Records whether at least one DRAM line was read, so DRAM slots are not overwritten
            // with stale CurrentSetting values when the file has none.
            bool bdSet = false;

            String line;
            String SearchStr;
            String tempStr;

            // Encoding.Default is the system's current code page, so the text must be saved in the
            // same encoding. Closing this reader at the end of the loop also closes the caller's
            // stream.
            StreamReader sr = new StreamReader(st, Encoding.Default);

            while ((line = sr.ReadLine()) != null)
            {
                #region CPU Vol
                // 處理掃瞄行工作
                if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CPUVol))) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CPUVol));
                    tempStr = line.Replace(SearchStr, "");

                    CurrentSetting[(int)MainItem.CPUVol] = (int)Convert.ToDouble(tempStr);
                }
                #endregion				
                #region DRAM Vol
                // With bPressStatus[2] set, DRAM lines are ignored completely and bdSet stays
                // false, so the DRAM apply step below is skipped.
                if (!bPressStatus[2])
                {
                    if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol))) > -1)
                    {
                        bdSet = true;
                        SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol));
                        tempStr = line.Replace(SearchStr, "");

                        CurrentSetting[(int)MainItem.DRAMVol] = (int)Convert.ToDouble(tempStr);
                    }
                    // This is a separate if, not an else, so one line can match both keys if one
                    // description contains the other.
                    if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2))) > -1)
                    {
                        bdSet = true;
                        SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2));
                        tempStr = line.Replace(SearchStr, "");

                        CurrentSetting[(int)MainItem.DRAMVol2] = (int)Convert.ToDouble(tempStr);
                    }
                }
                #endregion
            }
            // Closing here, after the loop, means the whole stream has been read before any
            // hardware call is made.
            sr.Close();

            #region Category Setting
            {
                String bufStr = "";

                // The label searched for depends on whether SystemInfor(128, 0) equals a fixed
                // literal. The two labels differ, so a wrong label leaves bar_index at -1 and the
                // CPU voltage is silently not applied.
                if (mb.SystemInfor(128, 0) == "AMD")
                    bufStr = "CPU Voltage";
                else
                    bufStr = "CPU Core Voltage";

                int bar_index = -1;
                // Linear scan of the 17 label slots 7 through 23. The first slot whose text equals
                // the label wins, and later duplicates are ignored.
                for (int i = 7; i <= 23; i++)
                {
                    if (bufStr == mb.SystemInfor(i, 0))
                    {
                        // Got it
                        bar_index = i;
                        break;
                    }
                }
                // -1 marks "label not found". No slot below 7 can be returned, so any other value
                // is a real slot.
                if (bar_index != -1)
                {

                    // The stored value is passed as an index into the slot's list of choices, not
                    // as a voltage in volts.
                    mb.setVol(bar_index, (int)CurrentSetting[(int)MainItem.CPUVol]);

                    List<String> volText = new List<string>();
                    mb.getVolCount(bar_index, ref volText);
                    // volText holds the slot's choice strings. The same index selects the text
                    // shown on the dial, and an "Auto" entry shows as 0. For example, index 3 with
                    // volText[3] = "1.250" sets the dial to 1.25. An index outside volText throws
                    // ArgumentOutOfRangeException.
                    manualcircle_CPUVoltage.SetValue(volText[(int)CurrentSetting[(int)MainItem.CPUVol]] == "Auto" ? 0 : Convert.ToDouble(volText[(int)CurrentSetting[(int)MainItem.CPUVol]]), true);
                    bSet = true;
                }
            }
            // Runs only when DRAM lines were both allowed and actually read.
            if (!bPressStatus[2] && bdSet)
            {

                #region DRAM Voltage
                // Nested conditional: if SystemInfor(129, 0) contains the first fixed substring,
                // the first channel-pair label is used; if it contains the second, the alternative
                // label is used; otherwise the single "DRAM Voltage" label is used.
                String volStr = mb.SystemInfor(129, 0).IndexOf("X79") != -1 ? "DDR CH_A/B Voltage" : (mb.SystemInfor(129, 0).IndexOf("X99") != -1 ? "DRAM CH_A/B (V)" : "DRAM Voltage");
                // Here 0 is the "not found" sentinel, which is safe because the scan starts at 7.
                int bar_index = 0;
                for (int i = 7; i <= 23; i++)
                {
                    if (volStr == mb.SystemInfor(i, 0))
                    {
                        // Got it
                        bar_index = i;
                        break;
                    }
                }
                // The DRAM index is applied to the hardware slot and also mirrored on the first
                // DRAM scroller.
                if (bar_index > 0)
                {
                    mb.setVol(bar_index, (int)CurrentSetting[(int)MainItem.DRAMVol]);
                    scrollnumber2_DRAM_Voltage.SetIndexValue((int)CurrentSetting[(int)MainItem.DRAMVol]);
                    bSet = true;
                }
                // A second DRAM slot exists only on boards whose SystemInfor(129, 0) contains one
                // of the two substrings above. It receives DRAMVol2 and drives the second
                // scroller.
                if (mb.SystemInfor(129, 0).IndexOf("X79") != -1 || mb.SystemInfor(129, 0).IndexOf("X99") != -1)
                {
                    String bufStr = mb.SystemInfor(129, 0).IndexOf("X99") != -1 ? "DRAM CH_C/D (V)" : "DDR CH_C/D Voltage";
                    int bar_index2 = 0;
                    for (int i = 7; i <= 23; i++)
                    {
                        if (bufStr == mb.SystemInfor(i, 0))
                        {
                            // Got it
                            bar_index2 = i;
                            break;
                        }
                    }
                    if (bar_index2 > 0)
                    {
                        mb.setVol(bar_index2, (int)CurrentSetting[(int)MainItem.DRAMVol2]);
                        scrollnumber2_DRAM_2_Voltage.SetIndexValue((int)CurrentSetting[(int)MainItem.DRAMVol2]);
                        bSet = true;
                    }
                }

                #endregion
            }
#endregion
            // ResetVoltage is called only when Ad_Voltage exists and at least one setVol call
            // succeeded.
            if (bSet)
            {
                if (Ad_Voltage != null)
                    Ad_Voltage.ResetVoltage();
            }
        }

        /// <summary>
        /// Reads both DRAM voltage indexes unconditionally and, unless bPressStatus[2] is set, the
        /// GPU voltage and GPU ratio indexes. It applies the DRAM values, then the GPU values, and
        /// a GPU ratio that differs from the current CMOS value is written and flags a reboot.
        /// </summary>
        private void LoadDRAM(Stream st)
        {
            bool bSet = false;
            bool bdSet = false;

            String line;
            String SearchStr;
            String tempStr;

            StreamReader sr = new StreamReader(st, Encoding.Default);
            // -1 is a sentinel meaning "no GPU ratio in this file". It has to be set before
            // reading so that a value left from an earlier load is not applied again.
            CurrentSetting[(int)MainItem.GPURatio] = -1;
            // 從檔案中 讀出一行
            while ((line = sr.ReadLine()) != null)
            {
                #region DRAM Vol
                // DRAM keys are read whatever bPressStatus[2] holds; only the GPU block below is
                // gated.
                if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol))) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol));
                    tempStr = line.Replace(SearchStr, "");

                    //伏特
                    CurrentSetting[(int)MainItem.DRAMVol] = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2))) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2));
                    tempStr = line.Replace(SearchStr, "");

                    CurrentSetting[(int)MainItem.DRAMVol2] = (int)Convert.ToDouble(tempStr);
                }
                #endregion
                // bdSet here tracks GPU lines rather than DRAM lines, and it controls whether the
                // GPU apply step runs.
                if (!bPressStatus[2])
                {
                    #region STR VGA
                    if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.GPUVol))) > -1)
                    {
                        bdSet = true;
                        SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.GPUVol));
                        tempStr = line.Replace(SearchStr, "");

                        CurrentSetting[(int)MainItem.GPUVol] = (int)Convert.ToDouble(tempStr);
                    }
                    if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.GPURatio))) > -1)
                    {
                        bdSet = true;
                        SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.GPURatio));
                        tempStr = line.Replace(SearchStr, "");

                        //伏特
                        CurrentSetting[(int)MainItem.GPURatio] = (int)Convert.ToDouble(tempStr);
                    }
                    #endregion
                }
               
            }
            sr.Close();

            #region DRAM Voltage
            {
                // Same label selection as in LoadCPU3. The DRAM values are applied here even if
                // the file held no DRAM line, in which case the current CurrentSetting entries are
                // reused.
                String bufStr = mb.SystemInfor(129, 0).IndexOf("X79") != -1 ? "DDR CH_A/B Voltage" : (mb.SystemInfor(129, 0).IndexOf("X99") != -1 ? "DRAM CH_A/B (V)" : "DRAM Voltage");
                int bar_index = 0;
                for (int i = 7; i <= 23; i++)
                {
                    if (bufStr == mb.SystemInfor(i, 0))
                    {
                        // Got it
                        bar_index = i;
                        break;
                    }
                }
                if (bar_index > 0)
                {
                    mb.setVol(bar_index, (int)CurrentSetting[(int)MainItem.DRAMVol]);
                    scrollnumber2_DRAM_Voltage.SetIndexValue((int)CurrentSetting[(int)MainItem.DRAMVol]);
                    bSet = true;
                }
                if (mb.SystemInfor(129, 0).IndexOf("X79") != -1 || mb.SystemInfor(129, 0).IndexOf("X99") != -1)
                {
                    String bufStr2 = mb.SystemInfor(129, 0).IndexOf("X99") != -1 ? "DRAM CH_C/D (V)" : "DDR CH_C/D Voltage";
                    int bar_index2 = 0;
                    for (int i = 7; i <= 23; i++)
                    {
                        if (bufStr2 == mb.SystemInfor(i, 0))
                        {
                            // Got it
                            bar_index2 = i;
                            break;
                        }
                    }
                    if (bar_index2 > 0)
                    {
                        mb.setVol(bar_index2, (int)CurrentSetting[(int)MainItem.DRAMVol2]);
                        scrollnumber2_DRAM_2_Voltage.SetIndexValue((int)CurrentSetting[(int)MainItem.DRAMVol2]);
                        bSet = true;
                    }
                }

                #region STRGPU
                // GPU settings are applied only if GPU lines were read and bPressStatus[2] is
                // clear.
                if (!bPressStatus[2] && bdSet)
                {
                    #region GPU Vol, GPU Ratio
                        {
                            // The GPU voltage slot is found by the fixed label "GT Voltage". If no
                            // slot carries it, bar_index3 stays -1 and only the ratio step can
                            // run.
                            String bufStr3 = "GT Voltage";
                            int bar_index3 = -1;
                            for (int i = 7; i <= 23; i++)
                            {
                                if (bufStr3 == mb.SystemInfor(i, 0))
                                {
                                    // Got it
                                    bar_index3 = i;
                                    break;
                                }
                            }
                        if ( bar_index3 != -1)
					    {
						    mb.setVol(bar_index3, (int)CurrentSetting[(int)MainItem.GPUVol]);
						    scrollnumber2_GPU_Voltage.SetIndexValue( (int)CurrentSetting[(int)MainItem.GPUVol] );
						    bSet = true;
					    }
				    }
				    // Still -1 when the file had no GPU ratio line or the GPU block was skipped
				    // during reading, so the CMOS value is left untouched.
				    if (CurrentSetting[(int)MainItem.GPURatio] != -1)
				    {
					    String strT = "";
					    List<String> volText = new List<string>();
					    // The choice list for slot 0 lists ratio strings; the stored GPURatio
					    // value is an index into it.
					    mb.getVolCount(0, ref volText);
					    int nRaioT = 0;
					    // getCMOSFunc(2, …) returns the ratio currently stored in CMOS as a byte.
					    byte ratio = mb.getCMOSFunc(2,ref strT,true);
					    // A byte of 0 falls back to the default index from getVolDefault(0).
					    // Otherwise the byte is formatted with one decimal, e.g. 12 becomes
					    // "12.0", and its position in volText becomes the current index; if the
					    // text is absent, IndexOf gives -1.
					    if (ratio == 0)
						    nRaioT = (int)mb.getVolDefault(0);
					    else
						    nRaioT = volText.IndexOf(ratio.ToString("F1"));
					    // A write happens only when the saved index differs from the current one,
					    // so reloading an unchanged ratio neither touches CMOS nor asks for a
					    // reboot. A current index of -1 always differs from a saved index of 0 or
					    // more.
					    if( CurrentSetting[(int)MainItem.GPURatio] != nRaioT)
					    {
						    // The choice text is parsed and cast to byte; for example, volText[5]
						    // = "15.0" writes 15. The cast truncates any fractional part.
						    mb.setCMOSFunc(2, (byte)Convert.ToDouble(volText[(int)CurrentSetting[(int)MainItem.GPURatio]]));
						    // A CMOS ratio change is recorded in brebootPC rather than acted on
						    // here.
						    brebootPC = true;
					    }
				    }
                    #endregion
                }
                #endregion
            }
            #endregion
            // Refreshes Ad_Voltage if a DRAM or GPU voltage was applied.
            if (bSet)
            {
                if (Ad_Voltage != null)
                    Ad_Voltage.ResetVoltage();
            }
        }

        /// <summary>
        /// Reads the GPU voltage and ratio indexes from the stream and applies them exactly as the
        /// GPU block of LoadDRAM does, but without the bPressStatus[2] check or the bdSet
        /// condition.
        /// </summary>
        private void LoadGPU(Stream st)
        {
            String line;
            String SearchStr;
            String tempStr;

            StreamReader sr = new StreamReader(st, Encoding.Default);
            // Resets the ratio to the "absent" sentinel, as in LoadDRAM, so a file without a ratio
            // line leaves CMOS alone.
            CurrentSetting[(int)MainItem.GPURatio] = -1;
            // 從檔案中 讀出一行
            while ((line = sr.ReadLine()) != null)
            {
                #region STR VGA
                // Unlike LoadDRAM, there is no flag for whether a GPU voltage line was seen, so
                // the voltage step below runs even when the file had none.
                if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.GPUVol))) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.GPUVol));
                    tempStr = line.Replace(SearchStr, "");

                    //伏特
                    CurrentSetting[(int)MainItem.GPUVol] = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.GPURatio))) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.GPURatio));
                    tempStr = line.Replace(SearchStr, "");

                    //伏特
                    CurrentSetting[(int)MainItem.GPURatio] = (int)Convert.ToDouble(tempStr);
                }
                #endregion				
            }
            sr.Close();
            #region STRGPU
            {
                #region GPU Vol, GPU Ratio
                {
                    String bufStr = "GT Voltage";
                    int bar_index = -1;
                    for (int i = 7; i <= 23; i++)
                    {
                        if (bufStr == mb.SystemInfor(i, 0))
                        {
                            // Got it
                            bar_index = i;
                            break;
                        }
                    }
					// When the slot is found, the voltage is applied, the scroller is moved and
					// Ad_Voltage is refreshed directly, rather than through a bSet flag.
					if ( bar_index != -1)
					{
						mb.setVol(bar_index, (int)CurrentSetting[(int)MainItem.GPUVol]);
						scrollnumber2_GPU_Voltage.SetIndexValue( (int)CurrentSetting[(int)MainItem.GPUVol] );
                        if (Ad_Voltage != null)
						Ad_Voltage.ResetVoltage();
					}
				}
				if (CurrentSetting[(int)MainItem.GPURatio] != -1)
				{
					String strT = "";
					List<String> volText = new List<string>();
					mb.getVolCount(0, ref volText);
					int nRaioT;
					// Same comparison as in LoadDRAM: the current CMOS ratio is turned into an
					// index into volText, with 0 mapped to the default index.
					byte ratio = mb.getCMOSFunc(2,ref strT,true);
					if (ratio == 0)
						nRaioT = (int)mb.getVolDefault(0);
					else
						nRaioT = volText.IndexOf(ratio.ToString("F1"));
					if( CurrentSetting[(int)MainItem.GPURatio] != nRaioT)
					{
						// A differing saved index is written as its parsed choice value and marks
						// that a reboot is needed.
						mb.setCMOSFunc(2, (byte)Convert.ToDouble(volText[(int)CurrentSetting[(int)MainItem.GPURatio]]));
						brebootPC = true;
					}
				}
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Loads the first fan's settings from a fixed file on the C: drive into the shared
        /// Fan*Value fields. When bsmart is true it sets the smart-fan curve on screen and in
        /// hardware; otherwise it sets the manual dial and a fixed speed step. Fields whose key is
        /// missing from the file keep their previous values.
        /// </summary>
        private void LoadFanValue(bool bsmart)
        {
            String line;
            String SearchStr;
            String tempStr;

            // Opening by path throws if the file or folder is missing, because nothing here checks
            // for it first.
            StreamReader sr = new StreamReader("C:\\PELRAVEL\\Command Center\\CPUFanValue.mw", Encoding.Default);
            // 從檔案中 讀出一行
            while ((line = sr.ReadLine()) != null)
            {
                // Keys include the " =" but not the following space; Trim removes spaces around
                // the number, so "CPU Manual Mode = 75" yields 75.
                if (line.IndexOf("CPU Manual Mode =") > -1)
                {
                    tempStr = line.Replace("CPU Manual Mode =", "").Trim();
                    FanSpeedValue = (int)Convert.ToDouble(tempStr);
                }
                // The keys without "s" and the "s" keys do not contain one another ("Mode
                // MinSpeed" never appears inside "Mode sMinSpeed"), so each line sets at most one
                // field.
                if (line.IndexOf("CPU Smart Mode MinSpeed =") > -1)
                {
                    tempStr = line.Replace("CPU Smart Mode MinSpeed =", "").Trim();
                    FanMinSpeedValue = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU Smart Mode sMinSpeed =") > -1)
                {
                    tempStr = line.Replace("CPU Smart Mode sMinSpeed =", "").Trim();
                    FansMinSpeedValue = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU Smart Mode MaxSpeed =") > -1)
                {
                    tempStr = line.Replace("CPU Smart Mode MaxSpeed =", "").Trim();
                    FanMaxSpeedValue = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU Smart Mode sMaxSpeed =") > -1)
                {
                    tempStr = line.Replace("CPU Smart Mode sMaxSpeed =", "").Trim();
                    FansMaxSpeedValue = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU Smart Mode LowTemp =") > -1)
                {
                    tempStr = line.Replace("CPU Smart Mode LowTemp =", "").Trim();
                    FanLowTempValue = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU Smart Mode sLowTemp =") > -1)
                {
                    tempStr = line.Replace("CPU Smart Mode sLowTemp =", "").Trim();
                    FansLowTempValue = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU Smart Mode sHighTemp =") > -1)
                {
                    tempStr = line.Replace("CPU Smart Mode sHighTemp =", "").Trim();
                    FansHighTempValue = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU Smart Mode HighTemp =") > -1)
                {
                    tempStr = line.Replace("CPU Smart Mode HighTemp =", "").Trim();
                    FanHighTempValue = (int)Convert.ToDouble(tempStr);
                }

            }
            sr.Close();

            // Smart mode always sets the low and high curve points. The inner "s" points are used
            // only on boards with four-point curves.
            if (bsmart)
            {
                sSmartFanControl.SetPositionForMinValue(FanLowTempValue, FanMinSpeedValue, "CPU", false, false);
                sSmartFanControl.SetPositionForMaxValue(FanHighTempValue, FanMaxSpeedValue, "CPU", false, false);
                // In four-point mode, setFanTempControl2 takes the speeds ordered min, inner min,
                // inner max, max, then the temperatures ordered low, inner low, inner high, high.
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                {
                    sSmartFanControl.SetPositionForMin_2Value(FansLowTempValue, FansMinSpeedValue, "CPU", false, false);
                    sSmartFanControl.SetPositionForMax_2Value(FansHighTempValue, FansMaxSpeedValue, "CPU", false, false);
                    mb.setFanTempControl2(53, FanMinSpeedValue, FansMinSpeedValue, FansMaxSpeedValue, FanMaxSpeedValue, FanLowTempValue, FansLowTempValue, FansHighTempValue, FanHighTempValue, false);
                }
                else
                { 
                    // Two-point mode passes only the outer speeds and temperatures; the inner "s"
                    // values that were read are not sent to the hardware.
                    mb.setFanTempControl(53, FanMinSpeedValue, FanMaxSpeedValue, FanLowTempValue, FanHighTempValue, false);
                }
            }
            else
            {
                // The dial shows the raw saved value, even if it is not one of the four steps
                // below.
                manualcircle_CPUFan.SetValue(FanSpeedValue, true);
                // Only 100, 75, 50 and 25 map to their own speed steps.
                switch (FanSpeedValue)
                {
                    case 100:
                        mb.setFanControl(53, (int)CaseFan.fullSpeed);
                        break;
                    case 75:
                        mb.setFanControl(53, (int)CaseFan.threequarteSpeed);
                        break;
                    case 50:
                        mb.setFanControl(53, (int)CaseFan.halfSpeed);
                        break;
                    case 25:
                        mb.setFanControl(53, (int)CaseFan.quarterSpeed);
                        break;
                    // Any other manual value, such as 60, drives this fan at full speed.
                    default:
                        mb.setFanControl(53, (int)CaseFan.fullSpeed);
                        break;
                }
            }

        }

        /// <summary>
        /// Same procedure as LoadFanValue for the second fan: it reads its own fixed file with
        /// "CPU2" keys into the *2 fields and drives sSmartFanControl2, manualcircle_CPUFan2 and
        /// fan id 54.
        /// </summary>
        private void LoadFanValue2(bool bsmart)
        {
            String line;
            String SearchStr;
            String tempStr;

            StreamReader sr = new StreamReader("C:\\PELRAVEL\\Command Center\\CPU2FanValue.mw", Encoding.Default);
            // 從檔案中 讀出一行
            while ((line = sr.ReadLine()) != null)
            {
                // The "CPU2 …" keys cannot match the first fan's file, and the first fan's "CPU …"
                // keys are not looked for here, so the two files stay separate.
                if (line.IndexOf("CPU2 Manual Mode =") > -1)
                {
                    tempStr = line.Replace("CPU2 Manual Mode =", "").Trim();
                    FanSpeedValue2 = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU2 Smart Mode MinSpeed =") > -1)
                {
                    tempStr = line.Replace("CPU2 Smart Mode MinSpeed =", "").Trim();
                    FanMinSpeedValue2 = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU2 Smart Mode sMinSpeed =") > -1)
                {
                    tempStr = line.Replace("CPU2 Smart Mode sMinSpeed =", "").Trim();
                    FansMinSpeedValue2 = (int)Convert.ToDouble(tempStr);
                }

                if (line.IndexOf("CPU2 Smart Mode sMaxSpeed =") > -1)
                {
                    tempStr = line.Replace("CPU2 Smart Mode sMaxSpeed =", "").Trim();
                    FansMaxSpeedValue2 = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU2 Smart Mode MaxSpeed =") > -1)
                {
                    tempStr = line.Replace("CPU2 Smart Mode MaxSpeed =", "").Trim();
                    FanMaxSpeedValue2 = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU2 Smart Mode LowTemp =") > -1)
                {
                    tempStr = line.Replace("CPU2 Smart Mode LowTemp =", "").Trim();
                    FanLowTempValue2 = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU2 Smart Mode sLowTemp =") > -1)
                {
                    tempStr = line.Replace("CPU2 Smart Mode sLowTemp =", "").Trim();
                    FansLowTempValue2 = (int)Convert.ToDouble(tempStr);
                }
                if (line.IndexOf("CPU2 Smart Mode sHighTemp =") > -1)
                {
                    tempStr = line.Replace("CPU2 Smart Mode sHighTemp =", "").Trim();
                    FansHighTempValue2 = (int)Convert.ToDouble(tempStr);
                }

                if (line.IndexOf("CPU2 Smart Mode HighTemp =") > -1)
                {
                    tempStr = line.Replace("CPU2 Smart Mode HighTemp =", "").Trim();
                    FanHighTempValue2 = (int)Convert.ToDouble(tempStr);
                }
            }
            sr.Close();

            if (bsmart)
            {

                sSmartFanControl2.SetPositionForMinValue(FanLowTempValue2, FanMinSpeedValue2, "CPU", false, false);
                sSmartFanControl2.SetPositionForMaxValue(FanHighTempValue2, FanMaxSpeedValue2, "CPU", false, false);
                // The four-point choice depends on the same board flag as for the first fan.
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                {
                    sSmartFanControl2.SetPositionForMin_2Value(FansLowTempValue2, FansMinSpeedValue2, "CPU", false, false);
                    sSmartFanControl2.SetPositionForMax_2Value(FansHighTempValue2, FansMaxSpeedValue2, "CPU", false, false);
                    mb.setFanTempControl2(54, FanMinSpeedValue2, FansMinSpeedValue2, FansMaxSpeedValue2, FanMaxSpeedValue2, FanLowTempValue2, FansLowTempValue2, FansHighTempValue2, FanHighTempValue2, false);
                }
                else
                { 
                    mb.setFanTempControl(54, FanMinSpeedValue2, FanMaxSpeedValue2, FanLowTempValue2, FanHighTempValue2, false);
                }
            }
            else
            {
                manualcircle_CPUFan2.SetValue(FanSpeedValue2, true);
                switch (FanSpeedValue2)
                {
                    case 100:
                        mb.setFanControl(54, (int)CaseFan.fullSpeed);
                        break;
                    case 75:
                        mb.setFanControl(54, (int)CaseFan.threequarteSpeed);
                        break;
                    case 50:
                        mb.setFanControl(54, (int)CaseFan.halfSpeed);
                        break;
                    case 25:
                        mb.setFanControl(54, (int)CaseFan.quarterSpeed);
                        break;
                    // Unlike the first fan, a manual value outside 100/75/50/25 sets this fan to
                    // the quarter speed step.
                    default:
                        mb.setFanControl(54, (int)CaseFan.quarterSpeed);
                        break;
                }
            }
        }

        /// <summary>
        /// Restores per-core CPU ratios, the select-all flag and the base clock from the stream,
        /// updating cpuFreq's ratio labels while reading. It then applies the base clock and ratios
        /// to mb, using the scroller controls' current values for the base clock and the common
        /// ratio.
        /// </summary>
        void LoadS3CPU1(Stream st)
        {
            bool bSet = false;

            String line;
            String SearchStr;
            String tempStr;

            StreamReader sr = new StreamReader(st, Encoding.Default);

            while ((line = sr.ReadLine()) != null)
            {

                // 處理掃瞄行工作
                #region CPU Ratio
                if (line.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio10)) > -1)
                {
                    // Matching uses the bare description with no " = ", in an else-if chain, so if
                    // one description is contained in another the longer one must be tested first.
                    // CoreRaio10 is tested before CoreRaio1 for this reason.
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CoreRaio10));
                    tempStr = line.Replace(SearchStr, "");
                    // Ratios keep their fraction here (float), unlike the voltage indexes
                    // elsewhere, so "35.5" is stored as 35.5.
                    CurrentSetting[(int)MainItem.CoreRaio10] = (float)Convert.ToDouble(tempStr);
                    // The label shows "x" plus one decimal, e.g. 42 is shown as "x42.0".
                    cpuFreq.Set_CoreRatioText((int)MainItem.CoreRaio10, String.Format("x{0}", CurrentSetting[(int)MainItem.CoreRaio10].ToString("0.0")));
                }
                else if (line.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio1)) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CoreRaio1));
                    tempStr = line.Replace(SearchStr, "");
                    CurrentSetting[(int)MainItem.CoreRaio1] = (float)Convert.ToDouble(tempStr);
                    cpuFreq.Set_CoreRatioText((int)MainItem.CoreRaio1, String.Format("x{0}", CurrentSetting[(int)MainItem.CoreRaio1].ToString("0.0")));
                }
                else if (line.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio2)) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CoreRaio2));
                    tempStr = line.Replace(SearchStr, "");
                    CurrentSetting[(int)MainItem.CoreRaio2] = (float)Convert.ToDouble(tempStr);
                    cpuFreq.Set_CoreRatioText((int)MainItem.CoreRaio2, String.Format("x{0}", CurrentSetting[(int)MainItem.CoreRaio2].ToString("0.0")));
                }
                else if (line.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio3)) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CoreRaio3));
                    tempStr = line.Replace(SearchStr, "");
                    CurrentSetting[(int)MainItem.CoreRaio3] = (float)Convert.ToDouble(tempStr);
                    cpuFreq.Set_CoreRatioText((int)MainItem.CoreRaio3, String.Format("x{0}", CurrentSetting[(int)MainItem.CoreRaio3].ToString("0.0")));
                }
                else if (line.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio4)) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CoreRaio4));
                    tempStr = line.Replace(SearchStr, "");
                    CurrentSetting[(int)MainItem.CoreRaio4] = (float)Convert.ToDouble(tempStr);
                    cpuFreq.Set_CoreRatioText((int)MainItem.CoreRaio4, String.Format("x{0}", CurrentSetting[(int)MainItem.CoreRaio4].ToString("0.0")));
                }
                else if (line.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio5)) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CoreRaio5));
                    tempStr = line.Replace(SearchStr, "");
                    CurrentSetting[(int)MainItem.CoreRaio5] = (float)Convert.ToDouble(tempStr);
                    cpuFreq.Set_CoreRatioText((int)MainItem.CoreRaio5, String.Format("x{0}", CurrentSetting[(int)MainItem.CoreRaio5].ToString("0.0")));
                }
                else if (line.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio6)) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CoreRaio6));
                    tempStr = line.Replace(SearchStr, "");
                    CurrentSetting[(int)MainItem.CoreRaio6] = (float)Convert.ToDouble(tempStr);
                    cpuFreq.Set_CoreRatioText((int)MainItem.CoreRaio6, String.Format("x{0}", CurrentSetting[(int)MainItem.CoreRaio6].ToString("0.0")));
                }
                else if (line.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio7)) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CoreRaio7));
                    tempStr = line.Replace(SearchStr, "");
                    CurrentSetting[(int)MainItem.CoreRaio7] = (float)Convert.ToDouble(tempStr);
                    cpuFreq.Set_CoreRatioText((int)MainItem.CoreRaio7, String.Format("x{0}", CurrentSetting[(int)MainItem.CoreRaio7].ToString("0.0")));
                }
                else if (line.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio8)) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CoreRaio8));
                    tempStr = line.Replace(SearchStr, "");
                    CurrentSetting[(int)MainItem.CoreRaio8] = (float)Convert.ToDouble(tempStr);
                    cpuFreq.Set_CoreRatioText((int)MainItem.CoreRaio8, String.Format("x{0}", CurrentSetting[(int)MainItem.CoreRaio8].ToString("0.0")));
                }
                else if (line.IndexOf(MainItemAttribute.GetEnumDescription(MainItem.CoreRaio9)) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CoreRaio9));
                    tempStr = line.Replace(SearchStr, "");
                    CurrentSetting[(int)MainItem.CoreRaio9] = (float)Convert.ToDouble(tempStr);
                    cpuFreq.Set_CoreRatioText((int)MainItem.CoreRaio9, String.Format("x{0}", CurrentSetting[(int)MainItem.CoreRaio9].ToString("0.0")));
                }

                else if (line.IndexOf("Select All = ") > -1)
                {
                    tempStr = line.Replace("Select All = ", "");
                    // Any value above 0 turns select-all on; 0 or a negative value turns it off.
                    cpuFreq.bSelectAllChk = (int)Convert.ToDouble(tempStr) > 0 ? true : false;
                }


                #endregion
                else if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.BaseClock))) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.BaseClock));
                    tempStr = line.Replace(SearchStr, "");
                    int bClock = 0;
                    // The saved text is not used. CurrentSetting[BaseClock] receives the integer
                    // GetValue writes back through its ref argument, i.e. what the base-clock
                    // scroller currently holds.
                    String text = scrollnumber_Baseclk.GetValue(ref bClock);


                    CurrentSetting[(int)MainItem.BaseClock] = bClock;
                }

            }
            sr.Close();

            // A non-empty SystemInfor(6, 0) is taken as permission to set the base clock. The
            // clock is the scroller's text converted to double, so text that is not a number
            // throws.
            if (mb.SystemInfor(6, 0) != "")
            {
                int bClock = 0;
                String text = scrollnumber_Baseclk.GetValue(ref bClock);

                mb.setCPUClock((double)Convert.ToDouble(text), "");
            }

            // Ratios are applied only when SystemInfor(5, 0) is non-empty.
            if (mb.SystemInfor(5, 0) != "")
            {
                int bRatio = 0;
                String text = scrollnumber_Ratio.GetValue(ref bRatio);

                // With select-all on, one ratio is applied to all cores; otherwise each core gets
                // its own value from CurrentSetting.
                if (cpuFreq.bSelectAllChk) //true
                {
                    var INI_Setting = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
                    // When CPU_Name is exactly "HasWell", even select-all sends the per-core list,
                    // built from CurrentSetting entries 0 to CoreNo - 1.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                    {
                        List<float> inCPUmultipar = new List<float>();
                        for (int i = 0; i < CoreNo; i++)
                        {
                            inCPUmultipar.Add(CurrentSetting[i]);
                        }
                        mb.setCoreCPUMutilper(inCPUmultipar);

                        List<String> BufString = new List<String>();
                        mb.getVolCount(5, ref BufString);
                    }
                    else
                    {
                        // Other CPUs get the scroller's ratio as one multiplier. The first CoreNo
                        // entries of CurrentSetting are then overwritten with its truncated value,
                        // e.g. "35.5" stores 35 in each.
                        mb.setCPUMutilper((float)Convert.ToDouble(text), true);
                        for (int i = 0; i < CoreNo; i++)
                        {
                            CurrentSetting[i] = (int)Convert.ToDouble(text);
                        }
                    }

                    // When SystemInfor(128, 0) equals the same fixed literal used for voltage
                    // labels, CMOS function 4 is also set to 0 in select-all mode.
                    if (mb.SystemInfor(128, 0) == "AMD")
                    {
                        mb.setCMOSFunc(4, 0);
                    }

                }
                else
                {
                    // Per-core mode relies on the first CoreNo entries of CurrentSetting holding
                    // the per-core ratios read above.
                    List<float> inCPUmultipar = new List<float>();
                    for (int i = 0; i < CoreNo; i++)
                    {
                        inCPUmultipar.Add(CurrentSetting[i]);
                    }
                    mb.setCoreCPUMutilper(inCPUmultipar);
                }
            }
        }

        /// <summary>
        /// Reads only the CPU voltage index and applies it through mb.setVol using the same label
        /// search as LoadCPU3. No on-screen control or Ad_Voltage is updated.
        /// </summary>
        void LoadS3CPU3(Stream st)
        {
            bool bSet = false;
            bool bdSet = false;

            String line;
            String SearchStr;
            String tempStr;

            StreamReader sr = new StreamReader(st, Encoding.Default);

            while ((line = sr.ReadLine()) != null)
            {
                #region CPU Vol
                // 處理掃瞄行工作
                if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CPUVol))) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.CPUVol));
                    tempStr = line.Replace(SearchStr, "");
                    // A file without this key leaves CurrentSetting unchanged, and that existing
                    // value is still applied below.
                    CurrentSetting[(int)MainItem.CPUVol] = (int)Convert.ToDouble(tempStr);
                }
                #endregion
            }
            sr.Close();

            #region Category Setting
            {
                String bufStr;

                // Label choice matches LoadCPU3; if neither label is among slots 7 to 23, nothing
                // is applied.
                if (mb.SystemInfor(128, 0) == "AMD")
                    bufStr = "CPU Voltage";
                else
                    bufStr = "CPU Core Voltage";

                int bar_index = -1;
                for (int i = 7; i <= 23; i++)
                {
                    if (bufStr == mb.SystemInfor(i, 0))
                    {
                        // Got it
                        bar_index = i;
                        break;
                    }
                }
                if (bar_index != -1)
                {

                    mb.setVol(bar_index, (int)CurrentSetting[(int)MainItem.CPUVol]);

                    List<String> volText = new List<string>();
                    // The choice list is fetched but not used to update any control in this
                    // method.
                    mb.getVolCount(bar_index, ref volText);
                }
            }
            #endregion
        }

        /// <summary>
        /// Reads both DRAM voltage indexes and applies them to their slots with the same label
        /// logic as LoadDRAM. No scroller, GPU setting or Ad_Voltage is touched.
        /// </summary>
        void LoadS3DRAM(Stream st)
        {
            bool bSet = false;
            bool bdSet = false;

            String line;
            String SearchStr;
            String tempStr;

            StreamReader sr = new StreamReader(st, Encoding.Default);

            // The GPU ratio is still reset to the "absent" sentinel, although this method reads no
            // GPU keys.
            CurrentSetting[(int)MainItem.GPURatio] = -1;


            // 從檔案中 讀出一行
            while ((line = sr.ReadLine()) != null)
            {
                #region DRAM Vol
                // DRAM keys are read regardless of bPressStatus[2]; this method does not check
                // that flag.
                if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol))) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol));
                    tempStr = line.Replace(SearchStr, "");

                    CurrentSetting[(int)MainItem.DRAMVol] = (int)Convert.ToDouble(tempStr);
                }
                #endregion				
                #region DRAM Vol 2
                if (line.IndexOf(String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2))) > -1)
                {
                    SearchStr = String.Format("{0:s} = ", MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2));
                    tempStr = line.Replace(SearchStr, "");

                    CurrentSetting[(int)MainItem.DRAMVol2] = (int)Convert.ToDouble(tempStr);
                }
                #endregion
            }
            sr.Close();

            #region DRAM Voltage
            {
                String bufStr = mb.SystemInfor(129, 0).IndexOf("X79") != -1 ? "DDR CH_A/B Voltage" : (mb.SystemInfor(129, 0).IndexOf("X99") != -1 ? "DRAM CH_A/B (V)" : "DRAM Voltage");
                int bar_index = 0;
                for (int i = 7; i <= 23; i++)
                {
                    if (bufStr == mb.SystemInfor(i, 0))
                    {
                        // Got it
                        bar_index = i;
                        break;
                    }
                }
                // The first DRAM slot is written whenever its label is found, even if the stream
                // had no DRAM line.
                if (bar_index > 0)
                {
                    mb.setVol(bar_index, (int)CurrentSetting[(int)MainItem.DRAMVol]);
                }
                // The second channel pair is applied only on boards whose SystemInfor(129, 0)
                // contains one of the two fixed substrings, as in LoadDRAM.
                if (mb.SystemInfor(129, 0).IndexOf("X79") != -1 || mb.SystemInfor(129, 0).IndexOf("X99") != -1)
                { 
                    String bufStr2 = mb.SystemInfor(129, 0).IndexOf("X99") != -1 ? "DRAM CH_C/D (V)" : "DDR CH_C/D Voltage";
                    int bar_index2 = 0;
                    for (int i = 7; i <= 23; i++)
                    {
                        if (bufStr2 == mb.SystemInfor(i, 0))
                        {
                            // Got it
                            bar_index2 = i;
                            break;
                        }
                    }
                    if (bar_index2 > 0)
                    {
                        mb.setVol(bar_index2, (int)CurrentSetting[(int)MainItem.DRAMVol2]);
                    }
                }
            }
            #endregion
        }
    }
}
