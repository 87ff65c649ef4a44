/*
 * Provides the voltage, clock and label tables for one mainboard model, and reads and writes the
 * hardware registers behind them. The constructor builds the lookup tables in parallel through
 * buildTable. Each voltage table pairs a list of display values (the value × 100000) with a list
 * of raw register codes at the same indices. getVol reads a register over SMBus, from the Super
 * I/O chip, through SMU reads or from BIOS settings, and maps the code back to a table index.
 * setVol writes the code stored at a chosen index, while getVolCount, getVolDefault,
 * IsWarningLevel and getWarningLevel give the UI the formatted entries, the default index and the
 * warning range for those same indices. SystemInfor returns a label per item, and buildTable,
 * getVol and setVol treat an empty label as "not supported".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Threading.Tasks;

namespace CommandCenter.MB.AM4
{        
    /// <summary>
    /// Keeps the last value read for each item in the inherited m_* fields, so a getVol call
    /// without bHWAction returns whatever the last hardware read left there. The lists in vt are
    /// filled by the constructor. An index into them is the common currency of getVolCount, getVol,
    /// setVol, getVolDefault and the two warning methods.
    /// </summary>
    class MS7B08_1 : Mainboard
    {        
        /// <summary>
        /// Text form of the GPU clock that getVol uses when the CMOS multiplier is not usable. A
        /// value such as "1200MHz" has the suffix stripped and is parsed as a number; empty text or
        /// the localized Auto text skip this source.
        /// </summary>
        string GPUEngine = "";
        /// <summary>
        /// Set inside the lock by the first buildVolTable4 call, so the DRAM table is appended only
        /// once. Both the DRAM_voltage case of buildTable and buildRefVolTable2 request it from
        /// parallel loop iterations.
        /// </summary>
        bool bBuildVol4 = false;
        /// <summary>
        /// Lock object taken by buildVolTable4 around the check and set of bBuildVol4 and the
        /// filling of the DRAM lists, so a second caller waits until the table is complete.
        /// </summary>
        object thisLock = new Object();
        
        /// <summary>
        /// Opens the INI settings file, builds the tables, then reads the CPU fan mode from the
        /// Super I/O chip. read_INI is assigned before the tables are built and is later used by
        /// getVol and setVol for the VOL/CPU switch.
        /// </summary>
        public MS7B08_1()
        {
            byte tempCPU;
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Runs buildTable for ids 0 through 31 on thread-pool threads, so the cases run in no
            // fixed order and possibly at the same time. Parallel.For returns only after every
            // iteration has finished, so every table exists once the constructor goes on. Each
            // case fills its own lists, with two exceptions: buildRefVolTable2 also needs the DRAM
            // table, which is why buildVolTable4 locks, and CPUFAN1 and CPUFAN2 both append to
            // csFanCtl.
            Parallel.For(0, 32, i =>
            {
                // The id is cast to SYSTEMINFOR only for the log text. An id with no enum member
                // prints as its number.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);                
            }); //end task

            // Only the low four bits of the fan mode byte for the CPU fan bank decide nCPUtemp: 2
            // gives 145, 8 gives 9, and any other value leaves nCPUtemp as it was.
            tempCPU = (byte)(Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0));
            switch ((byte)((tempCPU) & 0x0f))
            {
                case 2:
                    {
                        nCPUtemp = 145;
                        break;
                    } // end case
                case 8:
                    {
                        nCPUtemp = 9;
                        break;
                    } // end case
            } // end switch
        }

        /// <summary>
        /// Returns a memory clock computed from a ratio code and blck, and also hands the ratio
        /// back through the ref parameter. Each code uses one of two formulas, truncated to int:
        /// ratio × 2 × blck, or (ratio × 2 × 13333 + 5) × blck / 10000. With blck 100 and ratio 8,
        /// the first gives 1600 and the second gives 2133 (213328 + 5 = 213333, × 100 / 10000 =
        /// 2133.33). In the PCI branch an unknown code leaves ratio unchanged and returns 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int clock = 0;
            // CPU names that contain this string take the PCI configuration path below; every
            // other CPU name reads the ratio code through READ_SMU.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] outdata = new uint[4];
                // CPUID leaf 1 returns the processor signature in outdata[0]. The mask keeps
                // selected signature bits, and the result is compared with five fixed values to
                // set Bristol_Type, which stays 0 when none match.
                Class_MSICPUService.CPUID(ref outdata, 0x00000001);
                int Bristol_Type = 0;
                uint Bristol_RelName = 0;
                if (outdata != null)
                {
                    Bristol_RelName = outdata[0] & 0xFF0FF0;
                }

                // Of the types set here, only 2 changes the path below: after a zero first read it
                // selects register 0x194 instead of 0x94.
                if (Bristol_RelName == 0x610F00) Bristol_Type = 1;
                else if (Bristol_RelName == 0x610F30) Bristol_Type = 2;
                else if (Bristol_RelName == 0x630F00 || Bristol_RelName == 0x630F80) Bristol_Type = 3;
                else if (Bristol_RelName == 0x700F00) Bristol_Type = 4;
                /////////////////////////////////////////////////////////////////
                uint regValue = Class_PELRAVELCommService.readPCICFG(0, 1, (byte)24, 0x10c, false);                
                // Register 0x10c is reduced to bits 3 to 7 and written back before the ratio read.
                // Every call in this branch therefore changes hardware state: the low three bits
                // end up 0, or 1 or 3 if the retry below runs.
                regValue &= 0xf8u;                
                Class_PELRAVELCommService.writePCICFG(0, 1, (byte)24, 0x10c, regValue, false);
                uint regValue2 = 0;
                // The ratio code is the low five bits of register 0x94 at the (0, 2, 24) target. A
                // result of 0 triggers a second attempt after bits are set in 0x10c.
                regValue2 = Class_PELRAVELCommService.readPCICFG(0, 2, (byte)24, 0x94, false);                
                regValue2 &= 0x1f;
                // Retry path: type 2 sets bit 0 of 0x10c and reads 0x194, and every other type
                // sets bits 0 and 1 and reads 0x94 again. Both results are masked to five bits; if
                // the code is still missing from the switch, clock stays 0.
                if (regValue2 == 0)
                {
                    if (Bristol_Type == 2)
                    {
                        regValue |= 0x01u;//InterLeave
                        Class_PELRAVELCommService.writePCICFG(0, 1, (byte)24, 0x10c, regValue, false);
                        regValue2 = Class_PELRAVELCommService.readPCICFG(0, 2, (byte)24, 0x194, false);
                    }
                    else //Other
                    {
                        regValue |= 0x03u;//InterLeave
                        Class_PELRAVELCommService.writePCICFG(0, 1, (byte)24, 0x10c, regValue, false);                                                
                        regValue2 = Class_PELRAVELCommService.readPCICFG(0, 2, (byte)24, 0x94, false);
                    }
                    regValue2 &= 0x1f;                    
                }

                try
                {
                    // Codes map to fixed ratios. For example, 0x12 gives ratio 8 by the plain
                    // formula (1600 at blck 100), and 0x0A gives ratio 4 by the 13333 formula:
                    // 106664 + 5 = 106669, × 100 / 10000 = 1066.69, so 1066. The switch has no
                    // default, so an unlisted code keeps clock at 0 and ratio as the caller passed
                    // it.
                    switch (regValue2)
                    {
                        case 0x02:
                            ratio = 1.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x04:
                            ratio = 2.5; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x06:
                            ratio = 4.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x0A:
                            ratio = 4.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x0E:
                            ratio = 5.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x12:
                            ratio = 8.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x16:
                            ratio = 7.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x19:
                            ratio = 10.5; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x1A:
                            ratio = 8.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x1F:
                            ratio = 12.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                    }
                }
                catch { clock = 0; }
            }
            else
            {
                uint u32Value = 0;
                // The SMU read at 0x50200 is masked to seven bits, and a zero result falls back to
                // the read at 0x150200, masked the same way.
                u32Value = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7f;
                if (u32Value == 0x00)
                {
                    u32Value = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7f;
                }
                try
                {
                    // Unlike the PCI branch, this switch has a default: an unlisted code gives
                    // ratio 8 by the 13333 formula, 2133 at blck 100, instead of 0. Code 0x24
                    // gives ratio 12 and 2400 at blck 100. Code 0x29 gives ratio 10.25: 10.25 × 2
                    // × 13333 = 273326.5, + 5 = 273331.5, × 100 / 10000 = 2733.3, so 2733.
                    switch (u32Value)
                    {
                        case 0x14:
                            ratio = 5.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x18:
                            ratio = 8.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x1C:
                            ratio = 7.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x20:
                            ratio = 8.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x24:
                            ratio = 12.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x28:
                            ratio = 10.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x29:
                            ratio = 10.25; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x2A:
                            ratio = 14.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x2B:
                            ratio = 10.75; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x2C:
                            ratio = 11.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x2D:
                            ratio = 15.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x2E:
                            ratio = 11.5; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x2F:
                            ratio = 11.75; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x30:
                            ratio = 16.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x31:
                            ratio = 12.25; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x32:
                            ratio = 12.5; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x33:
                            ratio = 17.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x34:
                            ratio = 13.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x35:
                            ratio = 13.25; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x36:
                            ratio = 18.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x37:
                            ratio = 13.75; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x38:
                            ratio = 14.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x39:
                            ratio = 19.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x3A:
                            ratio = 14.5; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x3B:
                            ratio = 14.75; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;                        
                        case 0x3C:
                            ratio = 20.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        case 0x3D:
                            ratio = 15.25; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x3E:
                            ratio = 15.5; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                        case 0x3F:
                            ratio = 21.0; clock = (int)Convert.ToDouble(ratio * 2.0 * 1.0e4 * blck / 10000); break;
                        default:
                            ratio = 8.0; clock = (int)Convert.ToDouble((ratio * 2.0 * 1.3333e4 + 5) * blck / 10000); break;
                    }
                }
                catch { clock = 0; }
            }

            // The clock is computed as an int and returned as float. 0 means the PCI branch met an
            // unknown code or an exception was caught in either branch.
            return clock;
        }
        
        /// <summary>
        /// Fills csItem with one display string per table entry for item Vol and returns how many
        /// entries were added. Vol here is a raw number (0, 0x04 to 0x1a, 0x3b to 0x40), not a
        /// SYSTEMINFOR member as in the other methods. Voltage entries are shown divided by 100000
        /// with four decimals, so 121000 becomes "1.2100".
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {                        
            // csItem is emptied first, so an unknown Vol and the empty cases 0x0c to 0x10 leave it
            // empty and return 0. Insert at index i on the cleared list is the same as appending.
            csItem.Clear();
            int count = 0;
            string msg;
            switch (Vol)
            {
                case 0:
                    {
                        // GPU Ratio
                        count = vt.GPURatio.Count();
                        for (int i = 0; i < count; i++)
                        {
                            // GPU ratios are shown with one decimal, so 12.5 prints as "12.5" and
                            // 12 prints as "12.0".
                            msg = $"{vt.GPURatio[i]:0.0}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x04:
                    {
                        // CPU Ratio
                        count = vt.Multiplier.Count();
                        for (int i = 0; i < count; i++)
                        {
                            // Multipliers keep two decimals, so 36.25 prints as "36.25" and 36
                            // prints as "36.00".
                            msg = $"{vt.Multiplier[i]:0.00}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x05:
                    {
                        // CPU Base Clock
                        count = vt.FSB.Count();
                        for (int i = 0; i < count; i++)
                        {
                            msg = $"{vt.FSB[i]:0.0}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x06:
                    {
                        // Vcore V
                        count = vt.Vol1.Count;
                        for (int i = 0; i < count; i++)
                        {                            
                            // An entry of -1 is the Auto slot that buildVolTable1 puts at index 0
                            // and is shown as the localized m_Auto text. Every other entry is
                            // divided by 100000, so 125000 shows as "1.2500".
                            if (vt.Vol1[i] == -1)
                                msg = string.Format((string)Application.Current.FindResource("m_Auto"));
                            else
                                msg = $"{(vt.Vol1[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x07:
                    {
                        // CPU NB/Soc V
                        count = vt.Vol2.Count;
                        for (int i = 0; i < count; i++)
                        {                            
                            // Same Auto handling for the NB/SoC table, whose index 0 also holds
                            // -1.
                            if (vt.Vol2[i] == -1)
                                msg = string.Format((string)Application.Current.FindResource("m_Auto"));
                            else
                                msg = $"{(vt.Vol2[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x08:
                    {
                        // CPU VDDP V
                        count = vt.Vol3.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // The VDDP table has no Auto entry, and its values step by 1000, so
                            // neighbouring entries differ by 0.0100 on screen.
                            msg = $"{(vt.Vol3[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x09:
                    {
                        // DRAM V
                        count = vt.Vol4.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // The DRAM list from buildVolTable4 runs from 80000 to 135000 and then
                            // from 136000 to 150000, shown as "0.8000" up to "1.5000".
                            msg = $"{(vt.Vol4[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x0a:
                    {
                        // VCCSA
                        count = vt.Vol5.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // Values come from buildVolTable5, where each step is truncated by
                            // integer division; the entry 79933, for example, shows as "0.7993".
                            msg = $"{(vt.Vol5[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x0b:
                    {
                        // VGA V
                        count = vt.Vol6.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // VGA entries come from buildVolTable6; index 200 holds 150000 and
                            // shows as "1.5000".
                            msg = $"{(vt.Vol6[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x0c:
                    {
                        break;
                    } // end case
                case 0x0d:
                    {
                        break;
                    } // end case
                case 0x0e:
                    {
                        break;
                    } // end case
                case 0x0f:
                    {
                        break;
                    } // end case
                case 0x10:
                    {
                        break;
                    } // end case
                case 0x11:
                    {
                        // DDR VREF (V)
                        count = vt.DDRRef.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // DDRRef values run from 124000 to 377000 and show as "1.2400" to
                            // "3.7700".
                            msg = $"{(vt.DDRRef[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case  
                case 0x12:
                    {
                        // DRAM CH__A VREF (V)
                        count = vt.DDRRef2.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // Ids 0x12 and 0x13 both list DDRRef2, the table that
                            // buildRefVolTable2 derives from the measured DRAM voltage, so both
                            // channels offer the same choices.
                            msg = $"{(vt.DDRRef2[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case 
                case 0x13:
                    {
                        // DRAM CH__B VREF (V)
                        count = vt.DDRRef2.Count;
                        for (int i = 0; i < count; i++)
                        {
                            msg = $"{(vt.DDRRef2[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x14:
                    {
                        // DRAM D_VREF (V)
                        count = vt.DDRRef.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // D_VREF shares the DDRRef list with 0x11, 0x16 and 0x17 to 0x1a, so
                            // these ids all show the same entries.
                            msg = $"{(vt.DDRRef[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case   
                case 0x15:
                    {
                        // VDIMM VREF (V)
                        count = vt.DDRRef5.Count;
                        for (int i = 0; i < count; i++)
                        {
                            // DDRRef5 is checked for the -1 Auto value like Vol1.
                            // buildRefVolTable5 adds no entries to it.
                            if (vt.DDRRef5[i] == -1)
                                msg = string.Format((string)Application.Current.FindResource("m_Auto"));
                            else
                                msg = $"{(vt.DDRRef5[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case  
                case 0x16:
                    {                        
                        // DRAM VPP V
                        count = vt.DDRRef.Count;
                        for (int i = 0; i < count; i++)
                        {
                            msg = $"{(vt.DDRRef[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case  
                case 0x17:
                case 0x18:
                case 0x19:
                case 0x1a:
                    {
                        // Ids 0x17 to 0x1a fall through to one body that lists DDRRef again.
                        count = vt.DDRRef.Count;
                        for (int i = 0; i < count; i++)
                        {
                            msg = $"{(vt.DDRRef[i] / 100000.0):0.0000}";
                            csItem.Insert(i, msg);
                        }// end for
                        break;
                    } // end case
                case 0x3b:
                case 0x3c:
                case 0x3d:
                case 0x3e:
                case 0x3f:
                case 0x40:
                    {
                        // Fan ids copy csFanCtl, to which buildTable adds "100", "75", "50" and
                        // "25" for each fan case. count is not updated here, so the return value
                        // stays 0 and the entries exist only in csItem.
                        for (int i = 0; i < csFanCtl.Count; i++)
                            csItem.Insert(i, csFanCtl[i]);
                        break;
                    }//end case
            } // end switch
            return count;
        }
                                               
        /// <summary>
        /// Returns the current value of item Vol divided by 100000 and sets pos1 to its index in
        /// the matching table. Hardware is read only when bHWAction is true and SystemInfor gives
        /// Vol a non-empty label. Otherwise the cached m_* field from an earlier read is returned
        /// and pos1 stays 0. After a read, pos1 is -1 when the raw code is not in the code table,
        /// and the cached value is then left unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float result = 0.0f;
            byte tempValue = 0;
            
            switch (Vol)
            {
                // m_GPUFrequency comes from the first usable of three sources: a valid CMOS
                // multiplier, the GPUEngine text, then getIGDFrequency. Any exception sets it to
                // 0.
                case (int)SYSTEMINFOR.GPU_Engine:
                    {
                        /// GPU Model :
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_Engine) != "")
                        {
                            try
                            {
                                string str = "";
                                // getCMOSFunc returns the multiplier, and 0x7F or a value of 0 or
                                // below counts as not set. The text it writes into str is replaced
                                // by GPUEngine on the next line.
                                int nMultipliter = getCMOSFunc((int)CMOS.GetGPUMultipliter, ref str, false);
                                str = GPUEngine;
                                if (nMultipliter != 0x7F && nMultipliter > 0)
                                {
                                    uint[] outdata = new uint[4];
                                    Class_MSICPUService.CPUID(ref outdata, 0x00000001);
                                    int Bristol_Type = 0;
                                    uint Bristol_RelName = 0;
                                    if (outdata != null)
                                    {
                                        Bristol_RelName = outdata[0] & 0xFF0FF0;
                                    }

                                    if (Bristol_RelName == 0x610F00) Bristol_Type = 1;
                                    else if (Bristol_RelName == 0x610F30) Bristol_Type = 2;
                                    else if (Bristol_RelName == 0x630F00 || Bristol_RelName == 0x630F80) Bristol_Type = 3;
                                    else if (Bristol_RelName == 0x700F00) Bristol_Type = 4;
                                    else Bristol_Type = 0;
                                    uint iGPUReg = 0xC001400C;
                                    uint temp = Class_MSICPUService.READ_SMU(iGPUReg, 0);
                                    // DIVID is (the six-bit field at bits 13 to 18 of the SMU
                                    // value + 16) × getCPUClock(true). A field of 0 and a clock of
                                    // 100 give 16 × 100 = 1600.
                                    uint DIVID = (uint)(((float)((temp >> 13) & 0x3f) + 16) * ((float)getCPUClock(true)));

                                    uint Sendback = 0;
                                    Sendback = ((Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25);
                                    // FullData is DIVID × 100 / (nMultipliter × 25), carried with
                                    // two extra digits and then rounded half up. DIVID 1600 and
                                    // nMultipliter 4 give 160000, remainder 0, so 1600. A raw
                                    // 160050 would become 1601. The result is scaled by VOLT_UNIT
                                    // before it is stored.
                                    int FullData = (int)DIVID * 10000 / (nMultipliter * 25);
                                    if ((FullData % 100) >= 50) FullData += 100;
                                    FullData /= 100;
                                    this.m_GPUFrequency = ((float)FullData) * VOLT_UNIT;

                                }
                                else if (!str.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(str))
                                {
                                    // Text such as "1200MHz" becomes 1200 × 100000, which the
                                    // final division turns back into 1200. float.Parse throws on
                                    // text that is not a number, which lands in the catch and
                                    // gives 0.
                                    str = str.Replace("MHz", "");
                                    this.m_GPUFrequency = float.Parse(str) * 100000f;
                                }
                                else
                                {
                                    // Last source, scaled by 100000 the same way, so getVol
                                    // returns the plain value from getIGDFrequency.
                                    this.m_GPUFrequency = ((float)(Class_MSICPUService.getIGDFrequency())) * 100000f;
                                }
                            }
                            catch { this.m_GPUFrequency = 0f; };
                        }                        
                        result = this.m_GPUFrequency;
                        break;
                    } // end                         
                // The core voltage has two sources, chosen by the VOL/CPU entry in the INI file.
                // Until setVol writes "on" there, the value comes from BIOS settings on the first
                // call only, and later calls reuse m_Vol1. Once the entry is "on", each call reads
                // the regulator over SMBus.
                case (int)SYSTEMINFOR.CPU_Core_voltage: // VCore
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Core_voltage) != "")
                        {
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // bBIOSRead remembers whether this call did the BIOS read, because
                                // bFirstGetVol is cleared before the table lookup below needs that
                                // answer.
                                bool bBIOSRead = bFirstGetVol;
                                // When bSupportRaven is false, the else below sets m_Vol1 to -1,
                                // the Auto entry at index 0 of Vol1.
                                if (MOTHERBOARD_VARIABLE.bSupportRaven)
                                {
                                    
                                    if (this.bFirstGetVol)
                                    {
                                        List<string> csInfo = new List<string>();
                                        Boolean bFlag1 = false;
                                        Boolean bFlag2 = false;
                                        Boolean bFlag3 = false;
                                        Boolean bOverride = false;
                                        Boolean bOverride1 = false;
                                        Boolean bOverride2 = false;
                                        Boolean bOverride3 = false;                                        
                                        string sVcore = "0"; string sVcoreA = "0"; string sVcoreB = "0"; string sVcore2 = "0"; string sVcoreA2 = "0"; string sVcoreB2 = "0"; string sVcoreC2 = "0";

                                        // The override item is read first. If its flag comes back
                                        // set, entries 2 to 4 of the override item are read;
                                        // otherwise entries 1 to 3 of the plain core voltage item
                                        // are read. Each GetBIOSC call is followed by Join on the
                                        // current thread, which blocks it for 50 or 100 ms.
                                        sVcore2 = Class_MSIBIOSDataService.GetBIOSC(ref csInfo, "Override CPU Core Voltage", "Overclocking", ref bOverride, "", "", 1);
                                        Thread.CurrentThread.Join(50);
                                        if (bOverride)
                                        {
                                            sVcoreA2 = Class_MSIBIOSDataService.GetBIOSC(ref csInfo, "Override CPU Core Voltage", "Overclocking", ref bOverride1, "false", "false", 2);
                                            Thread.CurrentThread.Join(50);
                                            sVcoreB2 = Class_MSIBIOSDataService.GetBIOSC(ref csInfo, "Override CPU Core Voltage", "Overclocking", ref bOverride2, "false", "false", 3);
                                            Thread.CurrentThread.Join(50);
                                            sVcoreC2 = Class_MSIBIOSDataService.GetBIOSC(ref csInfo, "Override CPU Core Voltage", "Overclocking", ref bOverride3, "false", "false", 4);
                                        }
                                        else
                                        {
                                            /* Read BIOS True then Get Data */
                                            sVcore = Class_MSIBIOSDataService.GetBIOSC(ref csInfo, "CPU Core Voltage", "Overclocking", ref bFlag1, "", "", 1);
                                            Thread.CurrentThread.Join(100);
                                            sVcoreA = Class_MSIBIOSDataService.GetBIOSC(ref csInfo, "CPU Core Voltage", "Overclocking", ref bFlag2, "false", "false", 2);
                                            Thread.CurrentThread.Join(100);
                                            sVcoreB = Class_MSIBIOSDataService.GetBIOSC(ref csInfo, "CPU Core Voltage", "Overclocking", ref bFlag3, "false", "false", 3);
                                            Thread.CurrentThread.Join(100);
                                        }
                                        // The first string that is neither "0" nor "Auto" is used,
                                        // tested in this order: plain entries 1 to 3, then
                                        // override entries 1 to 4. It is converted with
                                        // StringToInt and multiplied by 10. If no flag was set or
                                        // no string qualifies, m_Vol1 becomes 0, which is not a
                                        // Vol1 entry, so pos1 ends at -1.
                                        if (bFlag1 || bFlag2 || bFlag3 || bOverride || bOverride1 || bOverride2 || bOverride3)
                                        {                                            
                                            if (!sVcore.Equals("0") && !sVcore.Equals("Auto")) this.m_Vol1 = ((long)Class_LogMessage.StringToInt(sVcore)) * 10;
                                            else if (!sVcoreA.Equals("0") && !sVcoreA.Equals("Auto")) this.m_Vol1 = ((long)Class_LogMessage.StringToInt(sVcoreA)) * 10;
                                            else if (!sVcoreB.Equals("0") && !sVcoreB.Equals("Auto")) this.m_Vol1 = ((long)Class_LogMessage.StringToInt(sVcoreB)) * 10;
                                            else if (!sVcore2.Equals("0") && !sVcore2.Equals("Auto")) this.m_Vol1 = ((long)Class_LogMessage.StringToInt(sVcore2)) * 10;
                                            else if (!sVcoreA2.Equals("0") && !sVcoreA2.Equals("Auto")) this.m_Vol1 = ((long)Class_LogMessage.StringToInt(sVcoreA2)) * 10;
                                            else if (!sVcoreB2.Equals("0") && !sVcoreB2.Equals("Auto")) this.m_Vol1 = ((long)Class_LogMessage.StringToInt(sVcoreB2)) * 10;
                                            else if (!sVcoreC2.Equals("0") && !sVcoreC2.Equals("Auto")) this.m_Vol1 = ((long)Class_LogMessage.StringToInt(sVcoreC2)) * 10;
                                            else  this.m_Vol1 = 0;
                                        }
                                        else this.m_Vol1 = 0;                                        
                                        // Clearing the flag makes later calls skip the BIOS reads
                                        // and reuse m_Vol1.
                                        this.bFirstGetVol = false;                                        
                                    }
                                }
                                else this.m_Vol1 = -1;
                                // If the BIOS value × 10 is not a table entry, one further × 10 is
                                // tried, but only on the call that did the BIOS read. For example,
                                // "1250" gives 12500, which Vol1 lacks, and then 125000, found at
                                // index 29. Later calls start from the already scaled m_Vol1.
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                if (bBIOSRead && this.m_Vol1 > 0 && pos1 < 0)
                                {
                                    this.m_Vol1 *= 10;
                                    pos1 = this.vt.Vol1.IndexOf(m_Vol1);
                                }
                  
                            }
                            else
                            {
                                // Bit 5 of register 0 on the core regulator slave is the mode bit
                                // that SetVCore sets for a table voltage and clears for Auto. &=
                                // 0x20 followed by >> 5 yields 1 exactly when that bit is set, and
                                // then the code in VOL1_PORT is looked up in Vol1ToSMBVal.
                                tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                                if (((tempValue &= 0x20) >> 5) == 1)
                                {

                                    tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                    pos1 = vt.Vol1ToSMBVal.IndexOf(tempValue);
                                    if (pos1 >= 0 && pos1 < (vt.Vol1.Count()))
                                        this.m_Vol1 = vt.Vol1[pos1];
                                }
                                else
                                {
                                    // A clear mode bit means Auto: m_Vol1 becomes -1 and pos1
                                    // becomes its index, 0.
                                    this.m_Vol1 = -1;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }//end if
                            }
                        }
                        result = this.m_Vol1;
                        break;
                    } //end case
                // Same scheme as the SMBus core path, but on register 0x20 and VOL2_PORT, the
                // registers SetNBVol writes. A code missing from Vol2ToSMBVal leaves m_Vol2
                // unchanged and pos1 at -1.
                case (int)SYSTEMINFOR.CPU_NB_Soc_voltage: // VCore2
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_NB_Soc_voltage) != "")
                        {
                            tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                            if (((tempValue &= 0x20) >> 5) == 1)
                            {
                                tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                                pos1 = vt.Vol2ToSMBVal.IndexOf(tempValue);
                                if (pos1 >= 0 && pos1 < (this.vt.Vol2.Count()))
                                    this.m_Vol2 = this.vt.Vol2[pos1];
                            }
                            else this.m_Vol2 = -1;
                        }
                        result = this.m_Vol2;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_VDDP_voltage: // VCore3
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VDDP_voltage) != "")
                        {
                            // A raw 0 is treated as code 128, the first code of the upper VDDP
                            // range. That code sits at index 20 (105000) in the default table and
                            // at index 5 (90000) in the alternate one.
                            tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            if (tempValue == 0) tempValue = 128;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(tempValue);
                            if (pos1 >= 0 && pos1 < (this.vt.Vol3.Count()))
                                this.m_Vol3 = this.vt.Vol3[pos1];
                        }
                        result = this.m_Vol3;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_voltage: // VCore4
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_voltage) != "")
                        {
                            // A raw 0 is read as code 128, which buildVolTable4 places at index 56
                            // with value 136000.
                            tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (tempValue == 0) tempValue = 128;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(tempValue);
                            if (pos1 >= 0 && pos1 < (this.vt.Vol4.Count()))
                                this.m_Vol4 = this.vt.Vol4[pos1];
                        }
                        result = this.m_Vol4;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VccSA: // VCore5
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccSA) != "")
                        {
                            // VccSA maps a raw 0x80 to 0, the code for 120000 at index 31 of Vol5.
                            tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (tempValue == 0x80) tempValue = 0x00;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(tempValue);
                            if (pos1 >= 0 && pos1 < (this.vt.Vol5.Count()))
                                this.m_Vol5 = this.vt.Vol5[pos1];
                        }
                        result = this.m_Vol5;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VGA: // VCore6
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VGA) != "")
                        {
                            // hw_getVRAM's return value is used directly as the index into Vol6,
                            // with no code table; index 200 is 150000.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (pos1 >= 0 && pos1 < (this.vt.Vol6.Count()))
                                this.m_Vol6 = this.vt.Vol6[pos1];
                        }
                        result = this.m_Vol6;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DDRREF:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF) != "")
                        {
                            // A raw 128 is mapped to 0, the code for 250000 at index 126 of
                            // DDRRef. The DDRREF code list has no code 128.
                            tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (tempValue == 128) tempValue = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(tempValue);
                            if (pos1 >= 0 && pos1 < (this.vt.DDRRef.Count()))
                                this.m_RefVol1 = this.vt.DDRRef[pos1];
                        }
                        result = this.m_RefVol1;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_CHA_VREF:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_CHA_VREF) != "")
                        {
                            // With DRAM at 120000, the channel table holds code 128 for the 60000
                            // centre entry at index 96. setVol writes 0 for code 0x80, so a 0 read
                            // back is mapped to 128 and the lookup finds that entry again.
                            tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (tempValue == 0) tempValue = 128;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(tempValue);
                            if (pos1 >= 0 && pos1 < (this.vt.DDRRef2.Count()))
                                this.m_RefVol2 = this.vt.DDRRef2[pos1];
                        }
                        result = this.m_RefVol2;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_CHB_VREF:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_CHB_VREF) != "")
                        {
                            // Channel B reads register 0x02 of the same slave as channel A and
                            // uses the same DDRRef2 tables, so the same 0-to-128 mapping applies.
                            tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x02));
                            if (tempValue == 0) tempValue = 128;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(tempValue);
                            if (pos1 >= 0 && pos1 < (this.vt.DDRRef2.Count()))
                                this.m_RefVol3 = this.vt.DDRRef2[pos1];
                        }
                        result = this.m_RefVol3;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_DVREF:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_DVREF) != "")
                        {
                            // DVREF reads register 0x02 of REFVOL4_SLV, maps 64 to 0 and looks the
                            // code up in the DDRRef code list.
                            tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x02));
                            if (tempValue == 64) tempValue = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(tempValue);
                            if (pos1 >= 0 && pos1 < (this.vt.DDRRef.Count()))
                                this.m_RefVol4 = this.vt.DDRRef[pos1];
                        }
                        result = this.m_RefVol4;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VDIMM_VREF:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDIMM_VREF) != "")
                        {
                        }
                        result = this.m_RefVol5;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_VPP:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VPP) != "")
                        {
                            // REFVOL6 has both its slave and register values set to 0xFF. The read
                            // maps 64 to 0 before the DDRRef lookup, as DVREF does.
                            tempValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (tempValue == 64) tempValue = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(tempValue);
                            if (pos1 >= 0 && pos1 < (this.vt.DDRRef.Count()))
                                this.m_RefVol6 = this.vt.DDRRef[pos1];
                        }
                        result = this.m_RefVol6;
                        break;
                    } //end case
                #region HWMonitor
                // The monitor cases below return the Super I/O reading × 100 / 100000, which is
                // the reading / 1000, so a reading of 1200 comes back as 1.2. This case reads
                // channel 0x8B once, with no retry.
                case (int)SYSTEMINFOR.CPU_Vcore_Temp:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Vcore_Temp) != "")
                        {
                            this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                        result = this.m_HWVol1 * 100f;
                        break;
                    } // end                 
                case (int)SYSTEMINFOR.VSEN1_1_5_NB_4:
                    {
                        // Reads again while the value is 0 or below. Reads happen at count 0
                        // through 6, at most seven, and the last value is kept even if it is still
                        // not positive. This channel's reading is doubled before it is stored.
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VSEN1_1_5_NB_4) != "")
                        {                            
                            int count = 0;
                            do
                            {
                                this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (this.m_HWVol2 <= 0);                                                        
                        }
                        result = this.m_HWVol2 * 100f;
                        break;
                    } // end                 
                case (int)SYSTEMINFOR.VSEN0_1_2_DIMM_0:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VSEN0_1_2_DIMM_0) != "")
                        {
                            int count = 0;
                            do
                            {
                                // Channel 0x8C is stored as read here and doubled for
                                // VSEN0_1_2_DIMM_1 below, so the two ids report the same input at
                                // different scales.
                                this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (this.m_HWVol3 <= 0);
                        }
                        result = this.m_HWVol3 * 100f;
                        break;
                    } // end                 
                case (int)SYSTEMINFOR.VSEN2_2_9_SOC_0:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VSEN2_2_9_SOC_0) != "")
                        {                            
                            int count = 0;
                            do
                            {
                                // Channel 0x8A, with the same seven-read retry and no scaling.
                                this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (this.m_HWVol4 <= 0);                                                        
                        }
                        result = this.m_HWVol4 * 100f;
                        break;
                    } // end     
                case (int)SYSTEMINFOR.VSEN0_1_2_DIMM_1: //DRAM_V
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VSEN0_1_2_DIMM_1) != "")
                        {
                            int count = 0;
                            do
                            {
                                this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (this.m_HWVol5 <= 0);
                        }
                        result = this.m_HWVol5 * 100f;
                        break;
                    } // end                 
                case (int)SYSTEMINFOR.OTHER_VSEN1:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.OTHER_VSEN1) != "")
                        {
                            int count = 0;
                            do
                            {
                                // OTHER_VSEN1 and OTHER_CPUVDDP both read channel 0x86, each into
                                // its own cache field.
                                this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (this.m_HWVol6 <= 0);
                        }
                        result = this.m_HWVol6 * 100f;
                        break;
                    } // end 
                case (int)SYSTEMINFOR.OTHER_CPUVDDP:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.OTHER_CPUVDDP) != "")
                        {                           
                            int count = 0;
                            do
                            {
                                this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (this.m_HWVol7 <= 0);
                        }
                        result = this.m_HWVol7 * 100f;
                        break;
                    } // end 
                #endregion
                //-----------------------------------------------------------------
                case (int)SYSTEMINFOR.FSB:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.multi:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.Frequency:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.Speed:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.SetFSBDefault:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.SetMultDefault:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.SetCoreDefault:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.SetNBDefault:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.SetSOCDefault:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.SetDRAMDefault:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.FSB1:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.multi1:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.Frequency1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.Speed1:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.SetFSBDefault1:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.SetMultDefault1:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.SetCoreDefault1:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.SetNBDefault1:
                    {                        
                        break;
                    }                                
                case (int)SYSTEMINFOR.Bus_Clock:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.MB_SENSOR1:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.PCH_CHIP1:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.VSENS11:
                    {                        
                        break;
                    }
            }
            // Cached values are stored as the value × 100000, so m_Vol4 = 121000 returns 1.21.
            return result / 100000f;
        }

        /// <summary>
        /// Returns the table index of Vol's default setting as a double, or -1 when Vol has no case
        /// or the default is not in its list. Some cases search the value list and others the code
        /// list. The DRAM default is the value 121000 (index 41), VGA's is the value 150000 (index
        /// 200) and the channel VREFs' is the value 60500. VDDP's default is code 128, and VccSA
        /// and the DDR reference items default to code 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {                        
            double msg = -1f;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_Ratio: // CPU_Frequency
                    {
                        // The default ratio from CPU.GetCPUDefaultRatio is matched against
                        // Multiplier by equality, so a ratio that is not exactly in the list gives
                        // -1.
                        msg = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_Core_voltage: // VCore
                    {
                        // The -1 Auto entry sits at index 0 of both Vol1 and Vol2, so both
                        // defaults are index 0 once the tables are built.
                        msg = vt.Vol1.IndexOf((long)-1);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_NB_Soc_voltage: // VCore2
                    {
                        msg = vt.Vol2.IndexOf((long)-1);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_VDDP_voltage: // VCore3
                    {
                        // Code 128 is index 20 in the default VDDP table and index 5 in the
                        // alternate one.
                        msg = vt.Vol3ToSMBVal.IndexOf(128);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_voltage: // VCore4                         
                    {
                        msg = vt.Vol4.IndexOf(121000);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VccSA: // VCore5
                    {
                        msg = vt.Vol5ToSMBVal.IndexOf(0);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VGA: // VCore6
                    {
                        msg = vt.Vol6.IndexOf(150000);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DDRREF:
                    {
                        msg = vt.DDRRefToSMBVal.IndexOf(0);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_CHA_VREF:
                case (int)SYSTEMINFOR.DRAM_CHB_VREF:
                    {
                        // With DRAM at 120000, the channel table holds 60500 at index 97, code
                        // 129.
                        msg = vt.DDRRef2.IndexOf(60500);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_DVREF:
                    {
                        msg = vt.DDRRefToSMBVal.IndexOf(0);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VDIMM_VREF:
                    {
                        // buildRefVolTable5 adds no entries to DDRRef5ToSMBVal.
                        msg = vt.DDRRef5ToSMBVal.IndexOf(0);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_VPP:
                    {
                        msg = vt.DDRRefToSMBVal.IndexOf(0);
                        break;
                    } //end case
                 
            } // end switch
            return msg;
        }

        /// <summary>
        /// Tells whether the entry at index pos of Vtype's table is at or over the upper threshold.
        /// pos must be a valid index of that table, or the List indexer throws
        /// ArgumentOutOfRangeException. Most cases use &gt;=, but VccSA, VGA, DRAM_DVREF and
        /// VDIMM_VREF use &gt;, so an entry exactly at the limit warns only in the first group.
        /// CPU_FSB, DRAM_VPP and ids without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPU_FSB: //Base Clock
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Core_voltage: // VCore                    
                    {
                        // The nine Vol1 entries from 145000 to 155000 (codes 16 down to 0) warn;
                        // the -1 Auto entry does not.
                        if (this.vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                            result = true;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_NB_Soc_voltage: // VCore2  
                    {
                        // Vol2 tops out at 130000, below Vol2_Upper, so this is false for every
                        // entry of the table buildVolTable2 builds.
                        if (this.vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                            result = true;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_VDDP_voltage: // VCore3  
                    {
                        if (this.vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                            result = true;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_voltage: // VCore4  
                    {
                        // Entries from 146000 to 150000, the last five of Vol4 (codes 138 to 142),
                        // warn.
                        if (this.vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                            result = true;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VccSA: // VCore5  
                    {
                        if (this.vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                            result = true;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VGA: // VCore6  
                    {
                        if (this.vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                            result = true;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DDRREF:
                    {
                        // DDRRef entries from 280000 upward warn; 280000 is code 30.
                        if (this.vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                            result = true;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_CHA_VREF:
                case (int)SYSTEMINFOR.DRAM_CHB_VREF:
                    {
                        // Entries from 60500 upward warn. With DRAM at 120000 that is index 97
                        // onward: the whole upper range except the 60000 centre.
                        if (this.vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                            result = true;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_DVREF:
                    {
                        if (this.vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                            result = true;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VDIMM_VREF:
                    {
                        if (this.vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                            result = true;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_VPP:
                    {
                        result = false;
                        break;
                    } //end case

            } // end switch
            return result;
        }
        /// <summary>
        /// Sets minIndex and maxIndex to the table indices the UI treats as warning bounds for
        /// Vtype. For most voltage items, maxIndex is the index of the value that sorts first by
        /// GetVoltageDiscount against the upper threshold, and minIndex is 0. VccSA and VGA also
        /// derive minIndex from their lower thresholds, and NB/SoC sets both to 0. Ids with no case
        /// leave both arguments as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {            
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPU_FSB: //Base Clock
                    {
                        // FSB bounds are found by exact float match on the thresholds 100 and 110.
                        // A missing bound falls back to the first or last index.
                        minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                        maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Core_voltage: // VCore                    
                    {
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMaxVal;
                        // OrderBy is a stable sort, so when several values tie on
                        // GetVoltageDiscount the earliest table entry wins. First throws
                        // InvalidOperationException if the table is empty, for example when its
                        // build step was skipped.
                        var v = (from vol in vt.Vol1 
                         orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, vol) 
                        select vol)
                            .First();
                        // The chosen value is cast to int and searched again with IndexOf, so the
                        // index of its first occurrence is used. In Vol1, the -1 Auto entry takes
                        // part in the ordering like any other value.
                        nGuiMaxVal = (int)v;
                        if (vt.Vol1.IndexOf(nGuiMaxVal) > -1)
                            maxIndex = vt.Vol1.IndexOf(nGuiMaxVal);
                        else
                            maxIndex = 0;
                        ///////////////////////////////////////////////////////////////////                        
                        minIndex = 0;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_NB_Soc_voltage: // VCore2  
                    {
                        // NB/SoC has no warning range: both bounds are 0.
                        maxIndex = 0;
                        minIndex = 0;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_VDDP_voltage: // VCore3  
                    {
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMaxVal;                        
                        // Same selection against Vol3_Upper, 120000. That value is code 143 at
                        // index 35 in the default table and code 158, also at index 35, in the
                        // alternate one.
                        var v = (from vol in vt.Vol3
                                 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, vol)
                                 select vol)
                            .First();
                        nGuiMaxVal = (int)v;
                        if (vt.Vol3.IndexOf(nGuiMaxVal) > -1)
                            maxIndex = vt.Vol3.IndexOf(nGuiMaxVal);
                        else
                            maxIndex = 0;
                        ///////////////////////////////////////////////////////////////////
                        minIndex = 0;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_voltage: // VCore4  
                    {
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMaxVal;
                        // Vol4_Upper, 146000, is an exact entry: index 66, code 138.
                        var v = (from vol in vt.Vol4
                                 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, vol)
                                 select vol)
                            .First();
                        nGuiMaxVal = (int)v;
                        if (vt.Vol4.IndexOf(nGuiMaxVal) > -1)
                            maxIndex = vt.Vol4.IndexOf(nGuiMaxVal);
                        else
                            maxIndex = 0;
                        ///////////////////////////////////////////////////////////////////
                        minIndex = 0;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VccSA: // VCore5
                    {
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMaxVal;
                        // Vol5_Upper 180700 and Vol5_Lower 81000 are not exact entries, because
                        // Vol5 steps by about 1333 in each range. The bounds are whichever values
                        // GetVoltageDiscount ranks first.
                        var v = (from vol in vt.Vol5
                                 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, vol)
                                 select vol)
                           .First();
                        nGuiMaxVal = (int)v;
                        if (vt.Vol5.IndexOf(nGuiMaxVal) > -1)
                            maxIndex = vt.Vol5.IndexOf(nGuiMaxVal);
                        else
                            maxIndex = 0;
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMinVal;
                        var v2 = (from vol in vt.Vol5
                                  orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, vol)
                                 select vol)
                           .First();
                        nGuiMinVal = (int)v2;
                        if (vt.Vol5.IndexOf(nGuiMinVal) > -1)
                            minIndex = vt.Vol5.IndexOf(nGuiMinVal);
                        else
                            minIndex = 0;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VGA: // VCore6
                    {                        
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMaxVal;
                        // Vol6 steps by 666 or 667 (400 × 5 / 3, truncated), so 247100 and 110800
                        // are not exact entries either.
                        var v = (from vol in vt.Vol6
                                 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, vol)
                                 select vol)
                           .First();
                        nGuiMaxVal = (int)v;
                        if (vt.Vol6.IndexOf(nGuiMaxVal) > -1)
                            maxIndex = vt.Vol6.IndexOf(nGuiMaxVal);
                        else
                            maxIndex = 0;
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMinVal;
                        var v2 = (from vol in vt.Vol6
                                  orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, vol)
                                 select vol)
                           .First();
                        nGuiMinVal = (int)v2;
                        if (vt.Vol6.IndexOf(nGuiMinVal) > -1)
                            minIndex = vt.Vol6.IndexOf(nGuiMinVal);
                        else
                            minIndex = 0;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DDRREF:
                    {
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMaxVal;
                        // DDRREF here and DRAM_DVREF below both rank DDRRef against RefVol_Upper.
                        // 280000 is an exact entry at index 156, code 30.
                        var v = (from vol in vt.DDRRef
                                 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, vol)
                                 select vol)
                           .First();
                        nGuiMaxVal = (int)v;
                        if (vt.DDRRef.IndexOf(nGuiMaxVal) > -1)
                            maxIndex = vt.DDRRef.IndexOf(nGuiMaxVal);
                        else
                            maxIndex = 0;

                        ///////////////////////////////////////////////////////////////////
                        minIndex = 0;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_CHA_VREF:
                case (int)SYSTEMINFOR.DRAM_CHB_VREF:
                    {
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMaxVal;
                        // Channels A and B share these bounds. With DRAM at 120000, RefVol2_Upper
                        // 60500 is the exact entry at index 97.
                        var v = (from vol in vt.DDRRef2
                                 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, vol)
                                 select vol)
                          .First();
                        nGuiMaxVal = (int)v;
                        if (vt.DDRRef2.IndexOf(nGuiMaxVal) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(nGuiMaxVal);
                        else
                            maxIndex = 0;
                        ///////////////////////////////////////////////////////////////////                        
                        minIndex = 0;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_DVREF:
                    {                        
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMaxVal;
                        var v = (from vol in vt.DDRRef
                                 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, vol)
                                 select vol)
                          .First();
                        nGuiMaxVal = (int)v;
                        if (vt.DDRRef.IndexOf(nGuiMaxVal) > -1)
                            maxIndex = vt.DDRRef.IndexOf(nGuiMaxVal);
                        else
                            maxIndex = 0;
                        ///////////////////////////////////////////////////////////////////
                        minIndex = 0;
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VDIMM_VREF:
                    {                        
                        //(AGL+AGM)////////////////////////////////////////////////////////                        
                        int nGuiMaxVal;
                        var v = (from vol in vt.DDRRef5
                                 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, vol)
                                 select vol)
                          .First();
                        nGuiMaxVal = (int)v;
                        if (vt.DDRRef5.IndexOf(nGuiMaxVal) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(nGuiMaxVal);
                        else
                            maxIndex = 0;
                        ///////////////////////////////////////////////////////////////////
                        minIndex = 0;
                        break;
                    } //end case                                
            } // end switch
        }
        
        /// <summary>
        /// Builds the core voltage table: codes 0x68 down to VOLTAGE_THRESHOLD.Vol1_Lower in steps
        /// of 2, each mapped linearly from 90000 to 155000. With Vol1_Lower at 0 that gives 53
        /// codes, value = 90000 + (104 − code) × 625: code 0x68 gives 90000, code 48 gives 125000
        /// and code 0 gives 155000. Changing Vol1_Lower changes both the length and the slope of
        /// the table.
        /// </summary>
        private void buildVolTable1()
        {   
            long VID_start = 0x68, VID_end = (int)VOLTAGE_THRESHOLD.Vol1_Lower, V_start = 90000, V_end = 155000;
            // Index 0 is the Auto slot: value -1 with code 0xFF. SetVCore writes 88 for pos 0, so
            // code 0xFF is not written to the regulator.
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);
            // The loop runs while i >= VID_end. Both i − VID_start and VID_end − VID_start are
            // zero or negative, so the quotient is not negative and Math.Abs leaves it unchanged.
            for (int i = (int)VID_start; !(i < VID_end); i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(V_start + Math.Abs((((i - VID_start) * (V_end - V_start)) / (VID_end - VID_start))));
            }
        } //end function

        /// <summary>
        /// Builds the NB/SoC table the same way: the -1 Auto entry with code 0xFF first, then codes
        /// 0x68 down to 0x28 in steps of 2. Each value is 90000 + (104 − code) × 625, which gives
        /// 33 entries from 90000 to 130000 for SetNBVol to write by index.
        /// </summary>
        private void buildVolTable2()
        {            
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);
            for (int i = 0x68; !(i < 0x28); i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000 + Math.Abs(((i - 0x68) * 40000 / -64)));
            }
        } //end function

        /// <summary>
        /// Builds the VDDP table in two ranges with steps of 1000 and no Auto slot. By default,
        /// codes 20 down to 1 give 85000 to 104000 and codes 128 to 0xAD give 105000 to 150000.
        /// When the CPU name contains either of the two strings tested below, codes 5 to 1 give
        /// 85000 to 89000 and codes 128 to 0xBC give 90000 to 150000.
        /// </summary>
        private void buildVolTable3()
        {            
            long Lower = 1, Higher = 0x14, V_start = 85000, V_end = 104000, VID_Higher = 128, VID_Lower = 0xAD, V_Lower1 = 105000, V_Higher1 = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            { //Ver 1.0
                Higher = 5; Lower = 1; V_start = 85000; V_end = 89000; VID_Higher = 128; VID_Lower = 0xBC; V_Lower1 = 90000; V_Higher1 = 150000;
            }
            // Lower range: value = V_start + (Higher − i) × (V_end − V_start) / (Higher − Lower).
            // With the default numbers, code 20 gives 85000 and code 1 gives 104000.
            for (int i = (int)Higher; !(i < Lower); i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(V_start + Math.Abs(((i - Higher) * (V_end - V_start)) / (Lower - Higher)));
            }            
            // Upper range starts at code 128, the code getVol substitutes for a raw 0 and
            // getVolDefault looks for.
            for (int i = (int)VID_Higher; !(i > VID_Lower); i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(V_Lower1 + Math.Abs(((i - VID_Higher) * (V_Higher1 - V_Lower1)) / (VID_Lower - VID_Higher)));
            }
        } //end function

        /// <summary>
        /// Builds the DRAM table: codes 56 down to 1 give 80000 to 135000 in steps of 1000, then
        /// codes 128 to 142 give 136000 to 150000, 71 entries in all. Inside the lock, a call after
        /// the first returns without adding. Both buildTable and buildRefVolTable2 call this from
        /// parallel iterations, and appending twice would duplicate every entry.
        /// </summary>
        private void buildVolTable4()
        {            
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    for (int i = 56; !(i < 1); i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        // value = 80000 + (56 − i) × 55000 / 55, so code 56 is 80000, and code 15
                        // is 121000 at index 41, the value getVolDefault looks for.
                        vt.Vol4.Add(80000 + Math.Abs((i - 0x38) * (135000 - 80000) / (1 - 56)));
                    }
                    for (int i = 0x80; !(i > 142); i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        // value = 136000 + (i − 128) × 1000, so code 128 at index 56 is 136000 and
                        // code 142 is 150000.
                        vt.Vol4.Add(136000 + Math.Abs((i - 0x80) * (150000 - 136000) / (142 - 128)));
                    }
                }
            }
        } //end function

        /// <summary>
        /// Builds the VccSA table: codes 159 down to 129 spread 78600 to 118600, then codes 0 to
        /// 127 spread 120000 to 289300. Integer division truncates each step: code 158 gives 78600
        /// + 40000 / 30 = 79933, and code 1 gives 120000 + 169300 / 127 = 121333. Code 0 (120000)
        /// sits at index 31.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 159; !(i < 129); i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(78600 + Math.Abs((i - 159) * (118600 - 78600) / (129 - 159)));
            }

            for (int i = 0x00; !(i > 127); i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(120000 + Math.Abs((i * (289300 - 120000) / 127)));
            }
        } //end function

        /// <summary>
        /// Builds the VGA value list with no code table: 508 entries with value ((i − 200) × 400 +
        /// 90000) × 5 / 3. Index 0 is 16666, index 200 is 150000 and index 507 is 354666. getVol
        /// uses the index from hw_getVRAM directly.
        /// </summary>
        private void buildVolTable6()
        {
            long tempValue;
            for (int i = 0; i < 508; i++)
            {
                tempValue = (((i - 200) * 400L + 90000) * 5) / 3;
                vt.Vol6.Add(tempValue);
            }
        } //end funtion

        /// <summary>
        /// Builds the lists for one item id; the constructor calls it once for each id from 0 to
        /// 31, in parallel. Voltage tables are built only when SystemInfor returns a label for the
        /// id, so an unsupported item keeps empty lists. The ratio, FSB, fan and threshold lists
        /// are filled without that check.
        /// </summary>
        private void buildTable(int Vol)
        {
            
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_Ratio:
                    {
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                        break;
                    } // end 
                case (int)SYSTEMINFOR.CPU_Ratio:
                    {
                        // The second argument is true only when the board name returned by
                        // SystemInfor(MBName), upper-cased, equals the fixed string tested here.
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, (SystemInfor((int)SYSTEMINFOR.MBName).ToUpper() == "Z68"));
                        break;
                    } // end 
                case (int)SYSTEMINFOR.CPU_FSB:
                    {
                        this.CPU.BuildFSBTable(ref this.vt.FSB);
                        break;
                    } // end 

                case (int)SYSTEMINFOR.CPU_Core_voltage: // VCore 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_Core_voltage) != "")
                            this.buildVolTable1();
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_NB_Soc_voltage: // VCore2
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_NB_Soc_voltage) != "")
                            this.buildVolTable2();
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_VDDP_voltage: // VCore3
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VDDP_voltage) != "")
                            this.buildVolTable3();
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_voltage: // VCore4
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_voltage) != "")
                            this.buildVolTable4();
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VccSA: // VCore5
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VccSA) != "")
                            this.buildVolTable5();
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VGA: // VCore6
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VGA) != "")
                            this.buildVolTable6();
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DDRREF:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDRREF) != "")
                            this.buildRefVolTable();
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_CHA_VREF:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_CHA_VREF) != "")
                            this.buildRefVolTable2();
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_CHB_VREF:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_CHB_VREF) != "")
                            this.buildRefVolTable3();
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VDIMM_VREF:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VDIMM_VREF) != "")
                            this.buildRefVolTable5();
                        break;
                    } //end case
                #region HWMonitor
                case (int)SYSTEMINFOR.CPU_Vcore_Temp:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.MB_SENSOR1:
                case (int)SYSTEMINFOR.PCH_CHIP1: //SYSFAN_Control
                case (int)SYSTEMINFOR.VSENS11:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.VSEN1_1_5_NB_4: //DRAM_V
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.VSEN0_1_2_DIMM_0:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.VSEN2_2_9_SOC_0:
                    {
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VSEN0_1_2_DIMM_1: //DRAM_V 
                    {
                        break;
                    } //end case 
                case (int)SYSTEMINFOR.OTHER_CPUVDDP:
                    {                        
                        break;
                    }
                #endregion

                // Fills csFanThreshold with 50 entries, from "100 rpm" to "5000 rpm" in steps of
                // 100.
                case (int)SYSTEMINFOR.Thredhold_fsb:
                    {
                        string msg;
                        for (int i = 1; i <= 50; i++)
                        {
                            msg = (i * 100).ToString() + " rpm";
                            csFanThreshold.Add(msg);
                        }
                        break;
                    } //end case
                // CPUFAN1 and CPUFAN2 each append the same four duty values, so csFanCtl ends with
                // eight entries when both ids are built. getVolCount copies the whole list for
                // every fan id.
                case (int)SYSTEMINFOR.CPUFAN1:
                    {
                        this.csFanCtl.Add("100");
                        this.csFanCtl.Add("75");
                        this.csFanCtl.Add("50");
                        this.csFanCtl.Add("25");
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPUFAN2:
                    {
                        this.csFanCtl.Add("100");
                        this.csFanCtl.Add("75");
                        this.csFanCtl.Add("50");
                        this.csFanCtl.Add("25");
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_FSB1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.multi1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.Speed1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.SetFSBDefault1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.SetMultDefault1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.SetCoreDefault1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.SetNBDefault1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.CPUTemp_NTCFAN1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_FSB2:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.Bus_Clock:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.MB_SENSOR2:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.Core1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.CHASFAN1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.SetCoreDefault2:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.HD_NTCFAN1:
                    {
                        break;
                    }
            } // end switch
        } //end function

        #region Voltage SMBUS Table
        /// <summary>
        /// Builds the DDRREF table in steps of 1000: codes 254 down to 129 give 124000 to 249000,
        /// then codes 0 to 127 give 250000 to 377000. That is 254 entries with no code 128; code 0
        /// is at index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xFE; !(i < 0x81); i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 0xFE) * 125000 / (129 - 254)));
            }
            for (int i = 0x00; !(i > 127); i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i * (377000 - 250000) / 127)));
            }

        } //end function

        private void buildRefVolTable2()
        {            
            // This table needs Vol4 before it can look up the DRAM voltage. It may run on another
            // thread at the same time as the DRAM_voltage case of buildTable, so buildVolTable4
            // takes the lock and checks the flag itself.
            this.buildVolTable4();

            // The DRAM voltage is read from hardware, so the channel tables follow the DRAM
            // setting at the moment this runs.
            int Vpos = 0;
            getVol((int)SYSTEMINFOR.DRAM_voltage, ref Vpos, true); //bool bHWAction = true                                           
            // vdd_temp is half the DRAM voltage entry, or 60000 when the DRAM code is not in the
            // table and Vpos comes back -1. With DRAM at 120000 this gives vdd_temp 60000,
            // maxvref_start 59500 and center_start 60000.
            long vdd_temp = Vpos >= 0 ? vt.Vol4[Vpos] / 2 : 60000;
            long vtt_temp = 1, maxvref_start = vdd_temp - 500, vtt_temp_if_vdd_negvalue = 128, center_start = vdd_temp;
            // Both lists are cleared first, so calling this again rebuilds them for the current
            // DRAM voltage instead of appending.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // maxval = (59500 − 12000) / 500 + 1 = 96 in the example. Codes 96 down to 1 give
            // 12000 to 59500 in steps of 500, and any code above 127 is stored as 127.
            int maxval = (int)((maxvref_start - 12000) / 500) + 1;
            for (int i = maxval; !(i < vtt_temp); i--)
            {
                if (i > 127)
                    vt.DDRRef2ToSMBVal.Add(127);
                else
                    vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - maxval) * (maxvref_start - 12000) / (vtt_temp - maxval)));
            }
            // maxval2 = (123500 − 60000) / 500 + 128 = 255, and codes 128 to 255 give 60000 to
            // 123500. Any code above 254 is stored as 254, so in the example the last two entries,
            // 123000 and 123500, both carry code 254. A read of 254 then maps to the first of
            // them.
            int maxval2 = (int)((123500 - center_start) / 500) + (int)vtt_temp_if_vdd_negvalue;
            for (int i = (int)vtt_temp_if_vdd_negvalue; !(i > maxval2); i++)
            {
                if (i > 254)
                    vt.DDRRef2ToSMBVal.Add(254);
                else
                    vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(center_start + Math.Abs((i - vtt_temp_if_vdd_negvalue) * (123500 - center_start) / (maxval2 - vtt_temp_if_vdd_negvalue)));
            }
        }

        /// <summary>
        /// Fills the DDRRef3 lists with fixed numbers in the layout buildRefVolTable2 produces for
        /// a DRAM voltage of 120000. Codes 96 down to 1 give 12000 to 59500 and codes 128 to 255
        /// give 60000 to 123500, all in steps of 500, with no clamping of codes.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 0x60; !(i < 0x01); i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 0x60) * (59500 - 12000) / (1 - 96)));
            }
            for (int i = 0x80; !(i > 255); i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (123500 - 60000) / (255 - 128)));
            }

        }

        private void buildRefVolTable5()
        {            
        }

        #endregion

        /// <summary>
        /// Switches the core regulator between Auto and a table voltage. Register 0x53 of slave 64
        /// (0x40, VOL1_SLV) gets 0x5A before the changes and 255 after them. pos 0 clears bit 5 of
        /// register 0 and writes 88 to register 0x13. Any other pos sets bit 5 and writes
        /// Vol1ToSMBVal[pos], so pos 29 writes code 48 for 125000. getVol tests the same bit to
        /// report Auto.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(64, 0x53, 0x5A);
            byte t = (byte)Class_MSISMBService.ByteRead(64, 0);
            if (pos > 0) t |= 0x20;
            else t &= 0xDF;
            Class_MSISMBService.ByteWrite(64, 0, t);
            Class_MSISMBService.ByteWrite(64, 0x13, pos == 0 ? 88 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(64, 0x53, 255);
        }

        /// <summary>
        /// Same sequence for the NB/SoC rail: the mode bit is bit 5 of register 0x20 and the code
        /// goes to register 0x32 (VOL2_PORT), the registers getVol reads for CPU_NB_Soc_voltage.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(64, 0x53, 0x5A);
            byte t = (byte)Class_MSISMBService.ByteRead(64, 0x20);
            if (pos > 0) t |= 0x20;
            else t &= 0xDF;
            Class_MSISMBService.ByteWrite(64, 0x20, t);
            Class_MSISMBService.ByteWrite(64, 0x32, pos == 0 ? 88 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(64, 0x53, 255);
        }

        /// <summary>
        /// Writes the register code at index pos of the item's code table. pos is an index as used
        /// by getVolCount and getVol, not a voltage, and an index outside the table throws. A write
        /// is skipped when SystemInfor gives the item no label. VGA, VDIMM_VREF and the monitor,
        /// fan and clock ids write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_Core_voltage: // VCore                    
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_Core_voltage) != "")
                        {
                            this.SetVCore(pos);
                            // Writing "on" to the INI entry makes later getVol calls read the core
                            // voltage over SMBus instead of from BIOS settings.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_NB_Soc_voltage: // VCore2  
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_NB_Soc_voltage) != "")
                            this.SetNBVol(pos);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CPU_VDDP_voltage: // VCore3  
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VDDP_voltage) != "")
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_voltage: // VCore 4
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_voltage) != "")
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VccSA: // VCore5 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VccSA) != "")
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VGA: // VCore6 
                    {
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DDRREF:
                    {
                        // hw_setOutputGPIO(1, 3, 0, -1, -1, -1) is called before the label check
                        // for each of the three DRAM reference items, so it runs even when the
                        // label is empty.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        // A table code of 0x80 is written as 0; the getVol channel cases map a 0
                        // read back to 128, so the index survives the round trip.
                        if (SystemInfor((int)SYSTEMINFOR.DDRREF) != "")
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_CHA_VREF:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_CHA_VREF) != "")
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_CHB_VREF:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        // Channel B writes register 0x02 of REFVOL2_SLV, the same register getVol
                        // reads for DRAM_CHB_VREF.
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_CHB_VREF) != "")
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_DVREF:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_DVREF) != "")
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x02, vt.DDRRefToSMBVal[pos]);
                        break;
                    } //end case
                case (int)SYSTEMINFOR.VDIMM_VREF:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VDIMM_VREF) != "")
                        {
                        }
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DRAM_VPP:
                    {
                        // DRAM_VPP writes the DDRRef code to the REFVOL6 slave and register, both
                        // 0xFF in DEVICE_SLAVE_ADDRESS.
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VPP) != "")
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]); //DRAM_VPP                        
                        break;
                    } //end case
                #region HWMonitor
                case (int)SYSTEMINFOR.CPU_Vcore_Temp:
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.MB_SENSOR1:
                case (int)SYSTEMINFOR.PCH_CHIP1: //SYSFAN_Control
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.VSEN1_1_5_NB_4: //DRAM_V 
                    {                        
                        break;
                    }
                case (int)SYSTEMINFOR.OTHER_CPUVDDP:
                    {                        
                        break;
                    }
                #endregion                                 
                case (int)SYSTEMINFOR.CPUFAN1:
                    {
                        
                        break;
                    } //end case

                case (int)SYSTEMINFOR.FSB1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.multi1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.Speed1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.SetFSBDefault1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.SetMultDefault1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.SetCoreDefault1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.SetNBDefault1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.CPUTemp_NTCFAN1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_FSB2:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.Bus_Clock:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.MB_SENSOR2:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.Core1:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.SetCoreDefault2:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.HD_NTCFAN1:
                    {
                        break;
                    }
            } // end switch                                      
        } //end function

        /// <summary>
        /// Returns a fixed label or flag text for an item id; ids with no case return "". A
        /// non-empty result doubles as the "supported" test in buildTable, getVol and setVol.
        /// Returning "" here therefore hides an item, stops its table from being built and keeps
        /// its registers from being read or written.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {                        
            string msg = "";
            byte t;
            switch (info)
            {
                // The manufacturer, monitor brand, audio vendor and LAN vendor cases return fixed
                // strings with no hardware check.
                case (int)SYSTEMINFOR.CPUManu:
                    {
                        msg = "AMD";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.MBName: // MBName                    
                    {
                        msg = this.sMB;
                        break;
                    } // end case
                case (int)SYSTEMINFOR.CPUName:
                    {
                        msg = "AMD";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.MBName1: // MBName1
                    {
                        msg = this.sMB;
                        break;
                    } // end case
                #region HWMonitor
                case (int)SYSTEMINFOR.HWMBrand: // HWMBrand
                    {                        
                        msg = "Nuvoton";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.HWMModel: //HWMModel
                    {
                        msg = this.GetSuperIO();                        
                        break;
                    } // end case
                #endregion
                case (int)SYSTEMINFOR.SetCPURatio:
                    {
                        // CPU ratio control is offered only for the two OS strings tested, and not
                        // for the CPU name or board string excluded in the inner test.
                        if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                            msg = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || this.sMB.Contains("A320")) ? "" : "CPU Ratio";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.CPU_Core_voltage:
                    {
                        msg = "CPU Core voltage";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.CPU_NB_Soc_voltage:
                    {
                        msg = "CPU NB/Soc voltage";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.CPU_VDDP_voltage:
                    {
                        // VDDP is labelled only for the three CPU name strings tested. For other
                        // CPUs the empty label also keeps buildVolTable3 from running.
                        msg = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.DRAM_voltage:
                    {
                        msg = "DRAM voltage";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.DDR_VREF:
                    {
                        msg = "DDR VREF";
                        break;
                    } // end case
                // The DDRREF id is labelled as the VPP voltage here, and OC_HW_Item does the same;
                // its table is the one from buildRefVolTable.
                case (int)SYSTEMINFOR.DDRREF:
                    {
                        msg = "DRAM VPP voltage";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.DRAM_CHA_VREF:
                    {
                        msg = "DRAM CH__A VREF (V)";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.DRAM_CHB_VREF:
                    {
                        msg = "DRAM CH__B VREF (V)";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.VSEN1_1_5_NB_4:
                    {
                        msg = "DRAM voltage";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.VSEN2_2_9_SOC_0:
                    {
                        msg = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.CPUFAN1:
                    {
                        msg = "CPU fan 1";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.CPUFAN2:
                    {
                        msg = "PUMP fan 1";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.CHASFAN1:
                    {
                        msg = "SYS fan 1";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.CHASFAN2:
                    {
                        msg = "SYS fan 2";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.CHASFAN3:
                    {
                        msg = "SYS fan 3";
                        break;
                    } // end case
                case (int)SYSTEMINFOR.CHASFAN4:
                    {
                        msg = "SYS fan 4";
                        break;
                    } // end case
                // Flag-style items return "1" for yes and "" for no.
                case (int)SYSTEMINFOR.Fan_Mode:
                    {
                        msg = "1";
                        break;
                    } //end case              
                case (int)SYSTEMINFOR.MB_Voltage_Control:
                    {
                        break;
                    } //end case
                case (int)SYSTEMINFOR.OC_UI:
                    {
                        msg = "1";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.OS_Ver:
                    {
                        msg = !(this.sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.MB_ALC:
                    {
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CC_CPUFan1Name: //CC_FanControl
                    {
                        msg = "CPU";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.FanMode1:
                    {
                        break;
                    } //end case                                                                                      
                case (int)SYSTEMINFOR.CC_Fan2Name: //CC_FanControl
                    {
                        msg = "System";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.USBBrand1:
                    {
                        msg = "";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.MB_ALC1_Vendor:
                    {
                        msg = "Intel";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.USBBrand2:
                    {
                        break;
                    } //end case
                case (int)SYSTEMINFOR.LAN_Brand:
                    {
                        msg = "Realtek";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.BCLK_Support: //MB Support Voltage Control
                    {
                        msg = "1";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.DualBIOS:
                    {
                        // Dual BIOS is reported when bit 7 of get_NewBios is set, so any value
                        // from 0x80 to 0xFF gives "1".
                        t = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        msg = ((t = (byte)((t & 0x80))) >> 7 == 1) ? "1" : "";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.ExponenandAssembly:
                    {
                        // The flag is bit 6 of get_NewFlag: 0x45 gives "1" and 0x05 gives "".
                        t = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        t &= 0x40;
                        msg = ((t = (byte)((t & 0x40))) >> 6 == 1) ? "1" : "";
                        break;
                    } //end case
                default:
                    break;
            } // end switch            
            return msg;
        }

        /// <summary>
        /// Returns the localized display name for an overclocking or monitor item through
        /// Application.Current.FindResource, or a fixed or empty string. An empty result hides the
        /// item, and the VDDP names follow the same CPU-name test as SystemInfor. FindResource
        /// throws ResourceReferenceKeyNotFoundException if a key is missing from the application
        /// resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {            
            string msg = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_Core_voltage: // VCore                                        
                    msg = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.CPU_NB_Soc_voltage: // VCore2                                        
                    msg = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.CPU_VDDP_voltage: // VCore3                                        
                    msg = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.DRAM_voltage: // VCore4                                        
                    msg = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.VccSA: // VCore5                                        
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.VGA: // VCore6                                        
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.DDRREF:
                    msg = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_CHA_VREF:
                    msg = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_CHB_VREF:
                    msg = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_DVREF:
                    break;
                case (int)SYSTEMINFOR.VDIMM_VREF:
                    break;
                case (int)SYSTEMINFOR.DRAM_VPP:
                    break;
                #region HWMonitor
                case (int)SYSTEMINFOR.CPU_Vcore_Temp:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.VSEN1_1_5_NB_4:  //DRAM_V
                    msg = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.VSEN0_1_2_DIMM_0:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.VSEN2_2_9_SOC_0:
                    msg = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break; //end case
                #endregion
                case (int)SYSTEMINFOR.CPUFAN1: //CPU Fan 1                    
                    {
                        msg = "CPU fan 1";
                        break;
                    } //end case                                
                case (int)SYSTEMINFOR.CPUFAN2:
                    {
                        msg = "PUMP fan 1";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CHASFAN1: //SYS Fan 1                    
                    {
                        msg = "SYS fan 1";
                        break;
                    } //end case                                                                                          
                case (int)SYSTEMINFOR.CHASFAN2:
                    {
                        msg = "SYS fan 2";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CHASFAN3:
                    {
                        msg = "SYS fan 3";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CHASFAN4:
                    {
                        msg = "SYS fan 4";
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CC_CPUFan1Name: // CC_ForozenPage CPU Fan 1                   
                    {
                        msg = (string)Application.Current.FindResource("m_CPU");
                        break;
                    } //end case
                case (int)SYSTEMINFOR.Weak_CPU_Core_voltage:
                    break;
                case (int)SYSTEMINFOR.Weak_PCIE_voltage:
                    break;
                case (int)SYSTEMINFOR.CC_FAN2_SYSFan:
                    {
                        msg = (string)Application.Current.FindResource("m_SYS");
                        break;
                    } //end case
                case (int)SYSTEMINFOR.CC_Temp:
                    {
                        msg = "";
                        break;
                    } //end case 
            } // end switch
            return msg;
        }

        /// <summary>
        /// Pairs of SMBus slave address and register for each regulator. VOL1 and VOL2 share slave
        /// 0x40, which SetVCore and SetNBVol address as the literal 64, and VOL3 and VOL4 share
        /// 0x26. DRAM_CHB_VREF uses REFVOL2_SLV with register 0x02 given as a literal.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x40,
            VOL1_PORT = 0x13,
            VOL2_SLV = 0x40,
            VOL2_PORT = 0x32,
            VOL3_SLV = 0x26,
            VOL3_PORT = 0x01,
            VOL4_SLV = 0x26,
            VOL4_PORT = 0x03,
            VOL5_SLV = 0x50,
            VOL5_PORT = 0x02,
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x03,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Limits in the same units as the voltage tables (the value × 100000), so Vol4_Upper
        /// 146000 is 1.46 on screen. The FSB limits are cast to float to match the FSB list.
        /// Vol1_Lower also sets the last code of buildVolTable1, so changing it changes that table
        /// as well as the bounds.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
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
            RefVol_Upper = 280000,
            RefVol_Lower = 0,
            RefVol2_Upper = 60500,
            RefVol2_Lower = 0,
            RefVol3_Upper = 60500,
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
        /// Item id passed to getCMOSFunc when getVol reads the GPU multiplier.
        /// </summary>
        public enum CMOS
        {
            GetGPUMultipliter = 3200000
        }
    }//end class
} // end name space
