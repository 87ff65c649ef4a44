/*
 * Converts raw register codes from the board's voltage devices into voltage, clock and label
 * values for the UI, and writes chosen values back. The constructor runs buildTable for item
 * numbers 0 to 31 in parallel. This fills voltage lists, in units of 100000 per volt, and most of
 * them get a raw-code list that shares each index. getVol reads a device, finds the index of the
 * code it read and caches the value in an m_ field. setVol writes the code stored at a chosen
 * index, and getVolCount, getVolDefault, IsWarningLevel and getWarningLevel all work on those same
 * indexes. An empty SystemInfor label marks an item as unsupported and skips most of its work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using CommandCenter.UPI;
using System.Management;
using System.Windows;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// The voltage lists used by these methods are filled once by the constructor. IsWarningLevel
    /// and getWarningLevel index them without checking whether the item is supported. An item whose
    /// SystemInfor label is empty never gets its list built, so these two methods should only be
    /// called for items that have a label.
    /// </summary>
    class MS7A35_1 : Mainboard
    {
        /// <summary>
        /// Used only as a text fallback in the IGPU frequency branch of getVol. There it is parsed
        /// after "MHz" is removed, but only when it is neither empty nor the localized Auto string.
        /// While it stays empty, that branch falls through to the CPU service's own frequency
        /// reading.
        /// </summary>
        private string GPUEngine = "";
        // voltage
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Each _SLV and _PORT pair is passed together as device address and register to
            /// Class_MSISMBService.ByteRead and ByteWrite, or to the ir35201 getVolReg and
            /// setVolReg calls. Several members share a numeric value, which C# allows. Since the
            /// code only ever casts them to int, this has no effect.
            /// </summary>
            CLOCK_GEN = 0xd2,
            VOL1_SLV = 0x10, VOL1_PORT = 0x00,
            VOL2_SLV = 0x10, VOL2_PORT = 0x01,
            VOL3_SLV = 0x26, VOL3_PORT = 0x01,
            VOL4_SLV = 0x26, VOL4_PORT = 0x03,
            VOL5_SLV = 0x26, VOL5_PORT = 0x02,
            VOL6_SLV = 0xFF, VOL6_PORT = 0xFF,
            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x24, REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x20, REFVOL5_PORT = 0x03,
            REFVOL6_SLV = 0x20, REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x20, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x02,
            REFVOL9_SLV = 0x2A, REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26, REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// IsWarningLevel compares list entries against the _Upper members, and getWarningLevel
        /// searches each list for the entry ranked nearest to them. FSB_Lower and FSB_Upper are
        /// looked up as exact FSB entries. Vol6_Lower is the only voltage _Lower member that any
        /// method reads.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            // cpu voltage
            FSB_Upper = 110,
            FSB_Lower = 100,
            /// <summary>
            /// Uses the same units as the voltage lists, 100000 per volt. So 150000 is the entry
            /// that getVolCount displays as "1.5000".
            /// </summary>
            Vol1_Upper = 150000,
            Vol1_Lower = 0,
            Vol2_Upper = 140000,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            Vol4_Upper = 146000,
            Vol4_Lower = 0,
            Vol5_Upper = 198000,
            Vol5_Lower = 0,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,

            // memory voltage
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
            RefVol6_Upper = 130000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 280000,
            RefVol7_Lower = 0,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0,
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0
        }



        /// <summary>
        /// Serializes buildVolTable4. The constructor builds tables in parallel, and the
        /// RW_DIMM_A_VREF build calls buildVolTable4 as well. Without the lock, two threads could
        /// append the Vol4 lists at the same time or append them twice.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// Set to true only after both Vol4 lists are complete, and read under thisLock.
        /// buildRefVolTable2 also tests it outside the lock, as a quick way to skip the call.
        /// </summary>
        private bool bBuildVol4 = false;


        /// <summary>
        /// Runs in a fixed order: open the config file, build every supported table, create the
        /// ir35201 helper, then pick nCPUtemp from the CPU fan mode. ir35201 is created only after
        /// the tables are built, so no code run from buildTable may use it. The DRAM read inside
        /// buildRefVolTable2 goes straight to Class_MSISMBService for this reason.
        /// </summary>
        public MS7A35_1()
        {
            // The file holds the VOL/CPU key. setVol writes "on" there after it sets the core
            // voltage, and getVol checks the key to choose between a register read and a read of
            // the BIOS settings.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Each index from 0 to 31 is cast to SYSTEMINFOR and passed to buildTable. Only items
            // whose numeric value falls below 32 get a table here, and indexes without a case in
            // buildTable do nothing. The iterations run concurrently in no fixed order, which is
            // why shared lists need the lock used in buildVolTable4.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Wraps the SMBus service. getVol and setVol use it only for the core and SoC voltage
            // registers (VOL1 and VOL2), which store values rather than codes.
            ir35201 = new IR35201(Class_MSISMBService);
            byte b = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            // Only the low four bits of the mode byte are compared. CUST selects 145 and AUTO
            // selects 9. Any other mode leaves nCPUtemp at whatever value it already had.
            switch ((byte)(b & 0x0F))
            {
                case (int)Class_PELRAVELSuperIOService.FAN_MODE.CUST:
                    nCPUtemp = 145;
                    break;
                case (int)Class_PELRAVELSuperIOService.FAN_MODE.AUTO:
                    nCPUtemp = 9;
                    break;
            }
        }

        /// <summary>
        /// Returns the memory frequency as a whole number converted to float, and reports through
        /// ratio the multiplier the selected case used. One branch is chosen by a CPU-name check
        /// and reads PCI configuration space, matching the result against bristol_MemClk. Every
        /// other CPU is handled by the second branch, which reads through READ_SMU and matches
        /// Zen_MemClk. Each case uses one of two formulas. The first is ratio*2*10000*blck/10000,
        /// which reduces to ratio*2*blck. The second is (ratio*2*13333+5)*blck/10000, which is
        /// about ratio*2.667*blck.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // Stays 0 if the first branch's switch matches no case (that switch has no default) or
            // if an exception is caught.
            int mem_frq = 0;
            {
                
                // this is for bristol
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
                {
                    uint[] tmp;
                    tmp = new uint[4];
                    // Reads CPUID leaf 1. The mask 0xFF0FF0 clears the stepping nibble and bits 12
                    // to 15 of EAX, keeping the family and model fields that the revision checks
                    // compare. If no known value matches, type stays 0, and 0 is not a member of
                    // bristol_CPU_REV.
                    Class_MSICPUService.CPUID(ref tmp, 1);
                    int type = 0;
                    uint stepping = 0;
                    // If the service left tmp null, stepping stays 0 and the revision resolves to
                    // 0.
                    if(tmp != null)
                        stepping = tmp[0] & 0xFF0FF0;
                    if (stepping == 0x610F00) // A0
                        type = (int)bristol_CPU_REV.A0;
                    else if (stepping == 0x610F30) // A1
                        type = (int)bristol_CPU_REV.A1;
                    else if (stepping == 0x630F00 || stepping == 0x630F80)
                        type = (int)bristol_CPU_REV.B0;
                    else if (stepping == 0x700F00)
                        type = (int)bristol_CPU_REV.B1;
                    else
                        type = 0;

                    // Reads the configuration value and keeps only bits 3 to 7 (mask 0xF8), which
                    // clears bits 0 to 2 and everything above bit 7. It then writes the value
                    // back. Bits 0 and 1 therefore start cleared before the selection below, so
                    // each later write sets exactly the bits that branch ORs in. For example, a
                    // read of 0x1FF becomes 0xF8.
                    uint ret = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10C, false);
                    uint ret2;
                    
                    ret = ret & 0xF8;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, ret, false);
                    ret2 = 0;

                    ret2 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);         //read MemPstateDef0
                    // Keeps the low five bits, so ret2 is between 0 and 31 when it reaches the
                    // switch.
                    ret2 &= 0x1F;
                    
                    if (ret2== 0) // first check 0x94 ,if value is 0, then to check 0x194
                    {
                        // Revision A1 sets only bit 0 of the selector and rereads offset 0x194.
                        // Every other revision sets bits 0 and 1 and rereads offset 0x94. Either
                        // way, the second read is masked to five bits again.
                        if (type == (int)bristol_CPU_REV.A1)
                        {
                            ret = ret | 1;
                            Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, ret, false);
                            ret2 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x194, false);
                        }
                        else
                        {
                            ret = ret | (1 << 1) | (1 << 0);
                            Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, ret, false);
                            ret2 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                        }
                        ret2 &= 0x1F;
                           
                    }
                    
                    // Any exception from the formulas resets mem_frq to 0. A case that was already
                    // matched has still updated ratio by then.
                    try
                    {
                        switch (ret2) // get bit 0 ~ 4 (mem_Clk)
                        {
                            case (int)bristol_MemClk.mclk533:
                                ratio = 1;
                                // Uses the 10000 form. With ratio 1 and blck 100 this gives
                                // 1*2*10000*100/10000 = 200.
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                                break;
                            case (int)bristol_MemClk.mclk667:
                                ratio = 2.5;
                                // Uses the 13333 form. With ratio 2.5 and blck 100 this gives
                                // (2.5*2*13333+5)*100/10000 = 666.7, and the int cast truncates it
                                // to 666.
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)bristol_MemClk.mclk800:
                                ratio = 4;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)bristol_MemClk.mclk1067:
                                ratio = 4;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)bristol_MemClk.mclk1333:
                                ratio = 5;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)bristol_MemClk.mclk1600:
                                ratio = 8;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)bristol_MemClk.mclk1867:
                                ratio = 7;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)bristol_MemClk.mclk2133:
                                ratio = 10.5;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)bristol_MemClk.mclk2167:
                                ratio = 8;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)bristol_MemClk.mclk2400:
                                ratio = 12;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                        }
                    }
                    catch
                    {
                        mem_frq = 0;
                    }
                }
                else
                {
                    uint ret2 = 0;
                    // Reads the clock field through READ_SMU and keeps its low seven bits (0 to
                    // 127). A zero result means nothing was found, so the second address is tried
                    // before the switch.
                    ret2 = Class_MSICPUService.READ_SMU(0x00050340, 0);
                    ret2 &= 0x7F;
                    if (ret2 == 0)
                    {
                        ret2 = Class_MSICPUService.READ_SMU(0x00150340, 0);
                        ret2 &= 0x7F;
                    }

                    try
                    {
                        // Unlike the first branch, this switch has a default. Any value not listed
                        // still produces a frequency, using ratio 8.
                        switch (ret2)
                        {
                            case (int)Zen_MemClk.mclk1000:
                                ratio = 5;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk1200:
                                ratio = 8;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk1400:
                                ratio = 7;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk1600:
                                ratio = 8;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk1800:
                                ratio = 12;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2000:
                                ratio = 10;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2050:
                                ratio = 10.25;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2133:
                                ratio = 14;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2150:
                                ratio = 10.75;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2200:
                                ratio = 11;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2250:
                                ratio = 15;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2300:
                                ratio = 11.5;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2350:
                                ratio = 11.75;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2400:
                                ratio = 16;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2450:
                                ratio = 12.25;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2500:
                                ratio = 12.5;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2550:
                                ratio = 17;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2600:
                                ratio = 13;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2650:
                                ratio = 13.25;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2700:
                                ratio = 18;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2750:
                                ratio = 13.75;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2800:
                                ratio = 14;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2850:
                                ratio = 19;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2900:
                                ratio = 14.5;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk2950:
                                ratio = 14.75;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk3000:
                                ratio = 20;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk3050:
                                ratio = 15.25;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk3100:
                                ratio = 15;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                            case (int)Zen_MemClk.mclk3150:
                                ratio = 21;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            default:
                                // With ratio 8 and blck 100 this gives (8*2*13333+5)*100/10000 =
                                // 2133.33, which is truncated to 2133.
                                ratio = 8;
                                mem_frq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                                break;
                        }
                    }
                    catch
                    {
                        mem_frq = 0;
                    }
                }


            }
            // The block above has no condition of its own and only scopes the two branches. The
            // int result is widened to float here.
            return mem_frq;
        }


        #region "voltage table"

        /// <summary>
        /// Fills csItem with one display string per entry of the item's list, in list order, so a
        /// string's position equals the index that getVol, setVol and getVolDefault use. The return
        /// value is the list length. For the fan target items, count is never set, so the method
        /// returns 0 even though csItem holds the csFanCtl strings. Items without a case leave
        /// csItem empty and also return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clears first so that each call replaces the caller's list rather than adding to it.
            // The Insert calls that follow always insert at the end.
            csItem.Clear();
            int count = 0;
            string item = "";
            switch (Vol)
            {
                #region "GPURatio"
                case (int)SYSTEMINFOR.RW_GPuRatio:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                #endregion

                #region "FSB PCIEReg will clone FSB table"
                case (int)SYSTEMINFOR.R_BCLK:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                #endregion

                #region "CPU Ratio"
                case (int)SYSTEMINFOR.R_CPURatio:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // Multipliers are shown with two decimals, while the GPU ratio and FSB
                        // lists use one.
                        item = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                #endregion

                #region "CPU core voltage and other voltage"
                case (int)SYSTEMINFOR.RW_CPU_VID:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // An entry of -1 is the Auto choice and is shown as the localized "m_Auto"
                        // string. Any other entry is divided by 100000 and shown with four
                        // decimals, so 90000 becomes "0.9000" and 125000 becomes "1.2500".
                        if (vt.Vol1[i] == -1)
                            item = string.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)SYSTEMINFOR.RW_CPUNB_VID:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            item = string.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)SYSTEMINFOR.RW_CPUVDDP_V:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)SYSTEMINFOR.RW_DRAM_VOLTAGE:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            item = string.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)SYSTEMINFOR.RW_CPU_1P8_V:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                #endregion

                #region "DIMM_VPP_V"
                case (int)SYSTEMINFOR.RW_DIMM_VPP_V:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                #endregion

                #region "Mem Ref voltage"
                // RW_REF_DIMM and R_DIMM_REF_V list the same DDRRef entries, so an index means the
                // same voltage for both items.
                case (int)SYSTEMINFOR.RW_REF_DIMM:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                // Both DRAM channel VREF items display the DDRRef2 list. That list is rebuilt from
                // the DRAM voltage read at startup, as described in buildRefVolTable2.
                case (int)SYSTEMINFOR.RW_DIMM_A_VREF:
                case (int)SYSTEMINFOR.RW_DIMM_B_VREF:
                    count = vt.DDRRef2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)SYSTEMINFOR.R_DIMM_REF_V:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)SYSTEMINFOR.RW_MEM_LDO_CTL:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            item = string.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                #endregion

                #region "CPU1_SOC_VID (PROM Core voltage)"
                case (int)SYSTEMINFOR.RW_CPUV1_SOC_VID:
                    count = vt.DDRRef6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                #endregion

                #region "CPU2_SOC_VID (PROM PHY voltage)"
                case (int)SYSTEMINFOR.RW_CPUV2_SOC_VID:
                    count = vt.DDRRef7.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                #endregion

                #region "fans"
                case (int)SYSTEMINFOR.RW_SMSF1_TARGET:
                case (int)SYSTEMINFOR.RW_SMSF2_TARGET:
                case (int)SYSTEMINFOR.RW_SMSF3_TARGET:
                case (int)SYSTEMINFOR.RW_SMSF4_TARGET:
                case (int)SYSTEMINFOR.RW_SMSF5_TARGET:
                case (int)SYSTEMINFOR.RW_SMSF6_TARGET:
                    // All six fan target items share the csFanCtl strings that buildTable created,
                    // which are percentages from "100" down.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                #endregion
            }
            return count;
        }
        /// <summary>
        /// Returns the item's value divided by 100000, so a cached 125000 comes back as 1.25. If
        /// bHWAction is false, or the item's SystemInfor label is empty, no device is touched, pos1
        /// stays 0 and the cached m_ field is returned. Otherwise the device is read and the cache
        /// updated. For list-backed items pos1 becomes the index of the code or value that was
        /// read, or -1 if it is not in the list. In that case the cache keeps its previous value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Reset so that cached reads and items that are not list-backed report index 0.
            pos1 = 0;
            float ret = 0;
            byte data = 0;
            int acc;
            switch (Vol)
            {
                #region "IGPU Frequency"
                // Takes the GPU frequency from the first source that works, in this order: the
                // BIOS item AMD_GPU_CLK (when it is above 0 and not 127), then the GPUEngine text,
                // then the CPU service's IGD reading. Any exception sets the value to 0. The
                // result is stored scaled by 100000, so the final division returns the frequency
                // in the units of the source.
                case (int)SYSTEMINFOR.RW_IGPU_FRQ:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_IGPU_FRQ) != "")
                    {
                        try
                        {
                            string str = "";
                            // The reference string filled by getCMOSFunc is discarded right away,
                            // because str is overwritten with GPUEngine for the text fallback.
                            int Clk = getCMOSFunc((int)BIOS_ITEM.AMD_GPU_CLK, ref str, false);
                            str = GPUEngine;
                            if (Clk != 127 && Clk > 0)
                            {
                                uint[] b;
                                int type = 0;
                                uint stepping = 0;
                                b = new uint[4];
                                Class_MSICPUService.CPUID(ref b, 1);
                                if (b != null)
                                    stepping = b[0] & 0xFF0FF0;
                                if (stepping == 0x610F00)
                                    type = (int)bristol_CPU_REV.A0;
                                else if (stepping == 0x610F30)
                                    type = (int)bristol_CPU_REV.A1;
                                else if (stepping == 0x630F00 || stepping == 0x630F80)
                                    type = (int)bristol_CPU_REV.B0;
                                else if (stepping == 0x700F00)
                                    type = (int)bristol_CPU_REV.B1;
                                else
                                    type = 0;

                                uint reg = 0xC001400C;
                                // Bits 13 to 18 of the READ_SMU value are extracted, 0x10 is
                                // added, and the sum is multiplied by the CPU clock from
                                // getCPUClock(true).
                                uint CpuDfsId = (Class_MSICPUService.READ_SMU(reg, 0) >> 13) & 0x3F;
                                float CurClock = (CpuDfsId + 0x10) * (float)this.getCPUClock(true);

                                uint shift = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFF000000) >> 25;

                                // The cast applies to CurClock before the multiplication, so the
                                // fraction is dropped first. The quotient carries two extra
                                // decimal digits, which the next lines round half up and then
                                // remove. For example, 12355 has remainder 55, which is 50 or
                                // more, so 100 is added and 12455/100 gives 124. For 12345 the
                                // remainder is 45, so it becomes 123. Clk is at least 1 in this
                                // branch, so the divisor Clk*25 is never zero.
                                int clock = (int)CurClock*10000/(Clk*25);
                                if (clock % 100 >= 50)
                                    clock = clock + 100;
                                clock = clock / 100;
                                m_GPUFrequency = clock * VOLT_UNIT;
                            }
                            else if (!str.Equals((string)App.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(str))
                            {
                                // For "1200MHz" the text becomes 1200 and is stored as 120000000.
                                // getVol then returns 1200 after its final division by 100000.
                                str = str.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(str) * 100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    ret = m_GPUFrequency;
                    break;
                #endregion

                #region "CPU_CORE_V (CPU_V1_VID)"
                // The core voltage has two sources. Once setVol has written the VOL/CPU key as
                // "on", the value comes from the ir35201 register. Before that, the value comes
                // from BIOS settings, and only when bSupportRaven is set and this is the first
                // hardware read (bFirstGetVol). In every other case m_Vol1 keeps its cached value,
                // and only pos1 is recomputed.
                case (int)SYSTEMINFOR.RW_CPU_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_CPU_VID) != "")
                    {
                        bool bNewRead = true;
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bNewRead holds the value bFirstGetVol had before this call, because
                            // the BIOS block clears that flag. On the register path bNewRead is
                            // always true.
                            bNewRead = bFirstGetVol;

                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> csItem = new List<string>();

                                    bool bavailableA = false;
                                    bool bavailableM = false;
                                    bool bavailableL = false;
                                    bool availableOS = false;
                                    bool availableAS = false;
                                    bool availableMS = false;
                                    bool availableLS = false;
                                    string dataO = "0";
                                    string dataA = "0";
                                    string dataM = "0";
                                    string dataL = "0";
                                    string dataAS = "0";
                                    string dataMS = "0";
                                    string dataLS = "0";




                                    // The override setting is read first and in both cases. Its
                                    // availability decides which group of settings is read next,
                                    // and its value (dataO) stays in the precedence chain below.
                                    dataO = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref availableOS, "", "", 1);
                                    // Joining the current thread with a timeout can never succeed,
                                    // because a thread cannot end while it waits on itself. The
                                    // call therefore just blocks for 50 ms between BIOS queries,
                                    // and the other branch waits 100 ms.
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    if (availableOS) //Override CPU Core Voltage
                                    {
                                        dataAS = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref availableAS, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        dataMS = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref availableMS, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        dataLS = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref availableLS, "false", "false", 4);
                                    }
                                    else
                                    {
                                        // When there is no override, the plain core voltage
                                        // setting is queried with the selectors 1, 2 and 3. Its
                                        // availability flags also count in the test below.
                                        dataA = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bavailableA, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        dataM = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bavailableM, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        dataL = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bavailableL, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }

                                    // Takes the first value that is neither "0" nor "Auto", in
                                    // this order: dataA, dataM, dataL, dataO, dataAS, dataMS,
                                    // dataLS. The chosen value is multiplied by 10. For example,
                                    // if dataA is "Auto" and StringToInt turns dataM "13750" into
                                    // 13750, m_Vol1 becomes 137500, which is an entry of Vol1. If
                                    // nothing qualifies, or no setting is available at all, m_Vol1
                                    // becomes 0.
                                    if (bavailableA || bavailableM || bavailableL || availableOS || availableAS || availableMS || availableLS)
                                    {

                                        if (!dataA.Equals("0") && !dataA.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(dataA) * 10;
                                        else if (!dataM.Equals("0") && !dataM.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(dataM) * 10;
                                        else if (!dataL.Equals("0") && !dataL.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(dataL) * 10;
                                        else if (!dataO.Equals("0") && !dataO.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(dataO) * 10;
                                        else if (!dataAS.Equals("0") && !dataAS.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(dataAS) * 10;
                                        else if (!dataMS.Equals("0") && !dataMS.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(dataMS) * 10;
                                        else if (!dataLS.Equals("0") && !dataLS.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(dataLS) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    // Cleared so that the slow BIOS queries and their sleeps run
                                    // at most once while this flag stays false.
                                    bFirstGetVol = false;
                                }
                            }
                        }
                        else
                        {                            
                            m_Vol1 = ir35201.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        
                        // pos1 is -1 when the value is not an exact entry, including 0 from a
                        // failed BIOS read.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);

                        // A value missing from the list is retried once at ten times its size. For
                        // example, 12500 is not an entry, but 125000 is. Vol1 holds -1 at index 0,
                        // then 90000 plus 1250 per index, so 125000 is at index 29.
                        if (bNewRead && m_Vol1 > 0 && pos1 < 0)
                        {

                            m_Vol1 *= 10;
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                    }
                    ret = m_Vol1;
                    break;
                #endregion

                #region "SOC_VID (CPUNB_VID and CPU_1P8_V)"
                case (int)SYSTEMINFOR.RW_CPUNB_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_CPUNB_VID) != "")
                    {
                                // The SoC value comes straight from the ir35201 register and is
                                // matched against Vol2 as a value, not as a code. A result missing
                                // from Vol2 still replaces the cache, and pos1 becomes -1.
                                m_Vol2 = ir35201.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT);

                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    ret = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.RW_CPUVDDP_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_CPUVDDP_V) != "")
                    {
                        // The VDDP device reports code 0 for what the list stores as 0x80. Mapping
                        // 0 to 0x80 makes a raw 0 resolve to the 0x80 entry, which is 105000 (1.05
                        // V) in the default layout. That entry is also what getVolDefault reports.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (data == 0)
                            data = 0x80;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    ret = m_Vol3;
                    break;
                #endregion

                #region "DRAM"
                case (int)SYSTEMINFOR.RW_DRAM_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_DRAM_VOLTAGE) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // The same 0-to-0x80 mapping as for VDDP. In the DRAM list, code 0x80 is
                        // the entry 136000, at index 56.
                        if (data == 0)
                            data = 0x80;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    ret = m_Vol4;
                    break;
                #endregion

                #region "CPU1P8"
                case (int)SYSTEMINFOR.RW_CPU_1P8_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_CPU_1P8_V) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // In the opposite direction from VDDP and DRAM, a reported code 128 is
                        // treated as 0. Code 0 is the Vol5 entry 180000 at index 20, which is also
                        // the default.
                        if (data == 128)
                            data = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];

                    }
                    ret = m_Vol5;
                    break;
                #endregion

                #region "DIMM_VPP_V"
                case (int)SYSTEMINFOR.RW_DIMM_VPP_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_DIMM_VPP_V) != "")
                    {
                        // hw_getVRAM's result is used directly as an index into Vol6. For this
                        // reason Vol6 has no raw-code list, and any result outside 0 to 507 leaves
                        // the cache unchanged.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    ret = m_Vol6;
                    break;
                #endregion

                #region "DRAMREF"
                case (int)SYSTEMINFOR.RW_REF_DIMM:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_REF_DIMM) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // A reported 128 is treated as code 0. In DDRRef, code 0 is 250000 at
                        // index 126, which is also the default.
                        if (data == 128)
                            data = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.RW_DIMM_A_VREF:                
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_DIMM_A_VREF) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // Both DRAM channel VREF reads map code 0 to 0x80 and look it up in the
                        // shared DDRRef2 lists. With a DRAM voltage of 1.2 V, code 0x80 is the
                        // entry 60000, half of the DRAM value.
                        if (data == 0)
                            data = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_B_VREF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_DIMM_B_VREF) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (data == 0)
                            data = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.R_DIMM_REF_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.R_DIMM_REF_V) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // This device's code 0x40 is treated as 0 before the lookup in the DDRRef
                        // lists, which it shares with RW_REF_DIMM.
                        if (data == 0x40)
                            data = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol4;
                    break;

                // Returns only the cached m_RefVol5; no device is read for this item, and pos1
                // stays 0.
                case (int)SYSTEMINFOR.RW_MEM_LDO_CTL:
                    ret = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.RW_CPUV1_SOC_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_CPUV1_SOC_VID) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // The PROM core read maps 128 to code 0, which is the DDRRef6 entry 105000
                        // at index 20.
                        if (data == 128)
                            data = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    ret = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.RW_CPUV2_SOC_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RW_CPUV2_SOC_VID) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // The PROM PHY read maps 128 to code 0, which is the DDRRef7 entry 250000
                        // at index 2.
                        if (data == 128)
                            data = 0;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    ret = m_RefVol7;
                    break;
                #endregion 

                #region "restore"
                case (int)SYSTEMINFOR.R_CPU1_CORE_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.R_CPU1_CORE_V) != "")
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    // m_HWVol1 is scaled by 100 here and divided by 100000 at the end, so the
                    // method returns the raw reading divided by 1000. A reading of 1200 returns
                    // 1.2.
                    ret = m_HWVol1 * 100;
                    break;
                #endregion

                #region "hw voltage"
                case (int)SYSTEMINFOR.R_DRAM_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.R_DRAM_V) != "")
                    {
                        acc = 0;
                        // Reads up to seven times and stops at the first result above zero. If
                        // every read gives zero or less, the last result is kept. The DRAM reading
                        // is doubled, so a raw 600 becomes 1200 and the method returns 1.2.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol2 <= 0);
                    }
                    ret = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.R_CPU2_SOC_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.R_CPU2_SOC_V) != "")
                    {
                        acc = 0;
                        do
                        {
                            // Reads the same monitor input (0x8C) as R_SYS_1P8_V but without
                            // doubling it. The same up-to-seven-reads retry applies.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol3 <= 0);
                    }
                    ret = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.R_CPU_VDDP_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.R_CPU_VDDP_V) != "")
                    {
                        acc = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol4 <= 0);
                    }
                    ret = m_HWVol4 * 100;
                    break;

                case (int)SYSTEMINFOR.R_SYS_1P8_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.R_SYS_1P8_V) != "")
                    {
                        acc = 0;
                        do
                        {
                            // Shares input 0x8C with R_CPU2_SOC_V and reports twice that reading.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol5 <= 0);
                    }
                    ret = m_HWVol5 * 100;
                    break;

                case (int)SYSTEMINFOR.R_PROM_CORE_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.R_PROM_CORE_V) != "")
                    {
                        acc = 0;
                        do
                        {
                            // R_PROM_CORE_V and R_PROM_PHY_V both read monitor input 0x86, each
                            // with the same retry loop.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol6 <= 0);
                    }
                    ret = m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.R_PROM_PHY_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.R_PROM_PHY_V) != "")
                    {
                        acc = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol7 <= 0);

                    }
                    ret = m_HWVol7 * 100;
                    break;
                    #endregion

            }
          
            // Every case stores its value in units of 100000 per volt (the IGPU case uses the
            // frequency scaled by 100000). This single division turns all of them into the
            // returned unit.
            return ret/100000;
        }
        /// <summary>
        /// Returns the index of the item's default entry in the same list that getVolCount
        /// displays, or -1 when the item has no case or the default is missing from the list. Each
        /// default is found with IndexOf, either on the voltage value or on the raw code.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                #region "CPU Ratio"
                case (int)SYSTEMINFOR.R_CPURatio:
                    // -1 if the CPU's default ratio is not an exact entry of Multiplier.
                    pos = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                #endregion

                #region "CPU_CORE_V (CPU_V1_VID)"
                case (int)SYSTEMINFOR.RW_CPU_VID:
                    // The default is the Auto entry, which sits at index 0 of Vol1 and Vol2.
                    pos = vt.Vol1.IndexOf(-1);
                    break;
                #endregion

                #region "SOC_VID (CPUNB_VID and CPU_1P8_V)"
                case (int)SYSTEMINFOR.RW_CPUNB_VID:
                    pos = vt.Vol2.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.RW_CPUVDDP_V:
                    // Looks up the code, not the voltage. In the default layout, code 0x80 is at
                    // index 20 (105000). In the narrower layout chosen for two CPU names, it is at
                    // index 5 (90000).
                    pos = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                #endregion

                #region "DRAM"
                case (int)SYSTEMINFOR.RW_DRAM_VOLTAGE:
                    // 1210000/10 is 121000, which is 80000 + 1000*41, so the DRAM default is index
                    // 41 (code 15).
                    pos = vt.Vol4.IndexOf(1210000 / 10);
                    break;
                #endregion

                #region "CPU1P8"
                case (int)SYSTEMINFOR.RW_CPU_1P8_V:
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                #endregion

                #region "DIMM_VPP_V"
                case (int)SYSTEMINFOR.RW_DIMM_VPP_V:
                    // Vol6 reaches 150000 at i = 200, because (0*400+90000)*5/3 = 150000.
                    pos = vt.Vol6.IndexOf(1500000 / 10);
                    break;
                #endregion

                #region "DRAMREF"
                case (int)SYSTEMINFOR.RW_REF_DIMM:
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.RW_DIMM_A_VREF:
                    // Both DRAM channel VREF defaults look up 60500. With a DRAM voltage of 1.2 V,
                    // the rebuilt DDRRef2 holds 60500 at index 97. If the DRAM reading shifts the
                    // table so that 60500 is not an entry, the result is -1.
                    pos = vt.DDRRef2.IndexOf(60500);
                    break;

                case (int)SYSTEMINFOR.RW_DIMM_B_VREF:
                    pos = vt.DDRRef2.IndexOf(60500);
                    break;

                case (int)SYSTEMINFOR.R_DIMM_REF_V:
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.RW_MEM_LDO_CTL:
                    pos = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.RW_CPUV1_SOC_VID:
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.RW_CPUV2_SOC_VID:
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                #endregion
            }

            return pos;
        }
        /// <summary>
        /// Returns true when the entry at pos is at or above the item's _Upper threshold. For
        /// DIMM_VPP, R_DIMM_REF_V and the LDO and PROM items, the entry must be strictly above it.
        /// pos is not range-checked, so it must come from the same list. Because the Auto entry is
        /// -1, it never warns, and R_BCLK never warns either.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool IsWarningLevel = false;
            switch (Vtype)
            {
                #region "CPU Ratio"
                case (int)SYSTEMINFOR.R_BCLK:
                    break;
                #endregion

                #region "CPU"
                case (int)SYSTEMINFOR.RW_CPU_VID:
                    // For example, Vol1 index 49 is 90000 + 1250*48 = 150000, which equals
                    // Vol1_Upper and so warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RW_CPUNB_VID:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RW_CPUVDDP_V:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RW_DRAM_VOLTAGE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RW_CPU_1P8_V:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_VPP_V:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        IsWarningLevel = true;
                    break;
                #endregion

                #region "memory"
                case (int)SYSTEMINFOR.RW_REF_DIMM:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_A_VREF:
                case (int)SYSTEMINFOR.RW_DIMM_B_VREF:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.R_DIMM_REF_V:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RW_MEM_LDO_CTL:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RW_CPUV1_SOC_VID:
                    if (vt.DDRRef6[pos] > (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.RW_CPUV2_SOC_VID:
                    if (vt.DDRRef7[pos] > (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        IsWarningLevel = true;
                    break;
                #endregion
            }

            return IsWarningLevel;
        }
        /// <summary>
        /// Sets the index range the UI treats as normal for an item. For most items minIndex is 0,
        /// and maxIndex is the index of the list entry ranked lowest by GetVoltageDiscount against
        /// the _Upper threshold. Items without a case leave both references untouched. A list that
        /// is empty because its item is unsupported makes First() throw InvalidOperationException.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int voltageLV;
            int mid;
            switch (Vtype)
            {
                #region "FSB"
                case (int)SYSTEMINFOR.R_BCLK:
                    // FSB bounds are exact lookups of 100 and 110. A missing value widens the
                    // range to the first or last entry.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                #endregion
                
                #region "CPU"
                case (int)SYSTEMINFOR.RW_CPU_VID:
                    mid = (int)VOLTAGE_THRESHOLD.Vol1_Upper;
                    // OrderBy is a stable sort, so when several entries rank equally, the first
                    // one in list order wins. The entry is then cast and looked up again to get
                    // its index, and the index falls back to 0 if the lookup fails.
                    voltageLV = (int)(from p in vt.Vol1 orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.Vol1.IndexOf(voltageLV) > -1 ? vt.Vol1.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RW_CPUNB_VID:
                    mid = (int)VOLTAGE_THRESHOLD.Vol2_Upper;
                    voltageLV = (int)(from p in vt.Vol2 orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.Vol2.IndexOf(voltageLV) > -1 ? vt.Vol2.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RW_CPUVDDP_V:
                    mid = (int)VOLTAGE_THRESHOLD.Vol3_Upper;
                    voltageLV = (int)(from p in vt.Vol3 orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.Vol3.IndexOf(voltageLV) > -1 ? vt.Vol3.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RW_DRAM_VOLTAGE:
                    mid = (int)VOLTAGE_THRESHOLD.Vol4_Upper;
                    voltageLV = (int)(from p in vt.Vol4 orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.Vol4.IndexOf(voltageLV) > -1 ? vt.Vol4.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RW_CPU_1P8_V:
                    mid = (int)VOLTAGE_THRESHOLD.Vol5_Upper;
                    voltageLV = (int)(from p in vt.Vol5 orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.Vol5.IndexOf(voltageLV) > -1 ? vt.Vol5.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                    #endregion

                #region "CHIPSET"
                // DIMM_VPP is the only voltage item whose lower bound also comes from a threshold.
                // It uses Vol6_Lower (110800) the same way as the upper bound, instead of starting
                // at 0.
                case (int)SYSTEMINFOR.RW_DIMM_VPP_V:
                    mid = (int)VOLTAGE_THRESHOLD.Vol6_Upper;
                    voltageLV = (int)(from p in vt.Vol6 orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.Vol6.IndexOf(voltageLV) > -1 ? vt.Vol6.IndexOf(voltageLV) : 0;

                    mid = (int)VOLTAGE_THRESHOLD.Vol6_Lower;
                    voltageLV = (int)(from p in vt.Vol6 orderby GetVoltageDiscount(mid, p) select p).First();
                    minIndex = vt.Vol6.IndexOf(voltageLV) > -1 ? vt.Vol6.IndexOf(voltageLV) : 0;
                    break;
                #endregion

                #region "memory"
                case (int)SYSTEMINFOR.RW_REF_DIMM:
                    mid = (int)VOLTAGE_THRESHOLD.RefVol_Upper;
                    voltageLV = (int)(from p in vt.DDRRef orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.DDRRef.IndexOf(voltageLV) > -1 ? vt.DDRRef.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_A_VREF:
                case (int)SYSTEMINFOR.RW_DIMM_B_VREF:
                    mid = (int)VOLTAGE_THRESHOLD.RefVol2_Upper;
                    voltageLV = (int)(from p in vt.DDRRef2 orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.DDRRef2.IndexOf(voltageLV) > -1 ? vt.DDRRef2.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.R_DIMM_REF_V:
                    mid = (int)VOLTAGE_THRESHOLD.RefVol_Upper;
                    voltageLV = (int)(from p in vt.DDRRef orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.DDRRef.IndexOf(voltageLV) > -1 ? vt.DDRRef.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RW_MEM_LDO_CTL:
                    // The LDO item ranks its list against RefVol_Upper rather than its own
                    // numbered threshold.
                    mid = (int)VOLTAGE_THRESHOLD.RefVol_Upper;
                    voltageLV = (int)(from p in vt.DDRRef5 orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.DDRRef5.IndexOf(voltageLV) > -1 ? vt.DDRRef5.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RW_CPUV1_SOC_VID:
                    mid = (int)VOLTAGE_THRESHOLD.RefVol6_Upper;
                    voltageLV = (int)(from p in vt.DDRRef6 orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.DDRRef6.IndexOf(voltageLV) > -1 ? vt.DDRRef6.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RW_CPUV2_SOC_VID:
                    mid = (int)VOLTAGE_THRESHOLD.RefVol7_Upper;
                    voltageLV = (int)(from p in vt.DDRRef7 orderby GetVoltageDiscount(mid, p) select p).First();
                    maxIndex = vt.DDRRef7.IndexOf(voltageLV) > -1 ? vt.DDRRef7.IndexOf(voltageLV) : 0;
                    minIndex = 0;
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Builds -1 (Auto) followed by 90000 to 170000 in steps of 1250, which makes 66 entries,
        /// with 170000 at index 65. The loop stops only when vol equals Upper exactly. The span
        /// 80000 is 64 steps of 1250, so changing either bound to one that is not a multiple of
        /// 1250 away would never end the loop.
        /// </summary>
        void buildVolTable1()
        {
            long Lower = 90000;
            long Upper = 170000;
            long vol = 0;
            int count = 0;
            vt.Vol1.Add(-1);
            
            do
            {
                vol = Lower + 625 * count;
                vt.Vol1.Add(vol);
                // count grows by 2 while the factor is 625, so each step adds 1250, or 0.0125 V.
                count+= 2;
            }  while (vol != Upper);
        }
        /// <summary>
        /// Same scheme as the core list: -1, then 90000 to 150000 in 1250 steps, 50 entries in all.
        /// The loop also needs the span (60000, or 48 steps) to be an exact multiple of 1250 to
        /// end.
        /// </summary>
        void buildVolTable2()
        {
            long Lower = 90000;
            long Upper = 150000;
            long vol = 0;
            int count = 0;
            vt.Vol2.Add(-1);
            
            do
            {
                vol = Lower + 625 * count;
                vt.Vol2.Add(vol);
                count+= 2;
            } while (vol != Upper);
        }
        /// <summary>
        /// Builds two code ranges that step 1000 per code. In the default layout, codes 20 down to
        /// 1 map to 85000 to 104000, and codes 0x80 to 0xAD map to 105000 to 150000, 66 entries in
        /// all. Each voltage is computed by linear interpolation between the range's end values,
        /// and Math.Abs makes the descending first range come out positive.
        /// </summary>
        void buildVolTable3()
        {
            long ZeroS = 20;
            long EndP = 1;
            long StartS = 0x80;

            long ZeroVid = 85000;
            long EndVid = 104000;
            long EndNVid = 0xAD;
            long EndPVid = 105000;
            long EndPNVid = 150000;
            
            // Two CPU name matches switch to a narrower first range. Codes 5 down to 1 map to
            // 85000 to 89000, and codes 0x80 to 0xBC map to 90000 to 150000, still 66 entries.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                ZeroS = 5;
                EndP = 1;
                StartS = 0x80;

                ZeroVid = 85000;
                EndVid = 89000;
                EndNVid = 0xBC;
                EndPVid = 90000;
                EndPNVid = 150000;
            }
           
            int i = (int)ZeroS;
            for (; i >= EndP; --i)
            {
                vt.Vol3ToSMBVal.Add(i);
                // For example, with the default values, code 10 gives |(10-20)*19000/(1-20)| =
                // 10000, which is 95000. Code 1 gives 104000.
                vt.Vol3.Add(ZeroVid + Math.Abs((i - ZeroS) * (EndVid - ZeroVid) / (EndP  - ZeroS)));
            }

            i = (int)StartS;
            for (; i <= EndNVid; ++i)
            {
                vt.Vol3ToSMBVal.Add(i);
                // For example, code 150 gives 105000 + 22*45000/45 = 127000.
                vt.Vol3.Add(EndPVid + Math.Abs((i - StartS) * (EndPNVid - EndPVid) / (EndNVid - StartS)));
            }
        }
        /// <summary>
        /// Fills the DRAM lists once, under thisLock. Codes 56 down to 1 map to 80000 to 135000,
        /// and codes 0x80 to 0xC0 map to 136000 to 200000, 1000 per code and 121 entries in all. A
        /// second caller waits for the first to finish and then finds bBuildVol4 already set.
        /// </summary>
        void buildVolTable4()
        {
            
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    long ZeroVid = 80000;
                    long StartVid = 0x80;
                    long EndNVid = 0xC0;
                    long EndPVid = 136000;
                    long EndPNVid = 200000;

                    int i = 56;
                    for (; i >= 1; --i)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        // (i-56)*55000/(-55) is 1000*(56-i), so code 15 at index 41 is 121000, the
                        // DRAM default.
                        vt.Vol4.Add(ZeroVid + Math.Abs((i - 56) * 55000 / (-55)));
                    }

                    i = 0x80;
                    for (; i <= 0xC0; ++i)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(EndPVid + Math.Abs((i - StartVid) * (EndPNVid - EndPVid) / (EndNVid - StartVid)));
                    }

                    bBuildVol4 = true;
                }
            }
        }
        /// <summary>
        /// Codes 0x94 down to 0x81 map to 160000 to 179000 (indexes 0 to 19). Codes 0 to 60 map to
        /// 180000 to 240000 (indexes 20 to 80).
        /// </summary>
        void buildVolTable5()
        {
            int i = 0x94;
            for (; i >= 0x81; --i)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(160000 + Math.Abs(((i - 0x94) * 19000 / (-19))));
            }
            i = 0;
            for (; i <= 60; ++i)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(180000 + Math.Abs(i * 60000 / 60));
            }
        }
        /// <summary>
        /// Builds 508 values with no raw-code list, because getVol uses the device's index
        /// directly. Each value is the linear step ((i-200)*400+90000) scaled by 5/3 in integer
        /// arithmetic. i = 0 gives 16666, i = 200 gives 150000, and i = 507 gives 354666.
        /// </summary>
        void buildVolTable6()
        {
            long vol;
            for (int i = 0; i < 508; i++)
            {
                vol = (i - 200) * 400 + 90000;
                vol = vol * 5 / 3;
                vt.Vol6.Add(vol);
            }
        }

        /// <summary>
        /// Builds the list for one item number and is called concurrently from the constructor.
        /// Voltage lists are built only when SystemInfor gives the item a label, so unsupported
        /// items keep empty lists. Each case appends without clearing first, except
        /// buildRefVolTable2, so calling the same case again would duplicate entries.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                #region "GPURatio and PCIETable will clone GPURatio table"
                case (int)SYSTEMINFOR.RW_GPuRatio:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                #endregion

                #region "FSB PCIEReg will clone FSB table"
                case (int)SYSTEMINFOR.R_BCLK:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                #endregion

                #region "CPU Ratio"
				case (int)SYSTEMINFOR.R_CPURatio:
                    // The second argument is true only when the board name, upper-cased, equals
                    // "Z68".
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.M_MBName).ToUpper() == "Z68");
                    break;
                #endregion

                #region "CPU core voltage and other voltage"
                case (int)SYSTEMINFOR.RW_CPU_VID:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPU_VID) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.RW_CPUNB_VID:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPUNB_VID) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.RW_CPUVDDP_V:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPUVDDP_V) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.RW_DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RW_DRAM_VOLTAGE) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.RW_CPU_1P8_V:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPU_1P8_V) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_VPP_V:
                    if (SystemInfor((int)SYSTEMINFOR.RW_DIMM_VPP_V) != "")
                        buildVolTable6();
                    break;
                #endregion

                #region "Mem Ref voltage"
                case (int)SYSTEMINFOR.RW_REF_DIMM:
                    if (SystemInfor((int)SYSTEMINFOR.RW_REF_DIMM) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_A_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.RW_DIMM_A_VREF) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_B_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.RW_DIMM_B_VREF) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.RW_MEM_LDO_CTL:
                    if (SystemInfor((int)SYSTEMINFOR.RW_MEM_LDO_CTL) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.RW_CPUV1_SOC_VID:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPUV1_SOC_VID) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.RW_CPUV2_SOC_VID:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPUV2_SOC_VID) != "")
                        buildRefVolTable7();
                    break;
                #endregion


                #region "fans"
                case (int)SYSTEMINFOR.R_FAN1_THRESHOLD:
                    string item;
                    // Adds 50 threshold strings from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        item = (i * 100) + " rpm";
                        csFanThreshold.Add(item);
                    }
                    break;
                case (int)SYSTEMINFOR.RW_SMSF1_TARGET:
                case (int)SYSTEMINFOR.RW_SMSF2_TARGET:
                    // Appends "100", "75", "50" and "25". Each of the two cases that reach this
                    // loop appends all four.
                    for (int i = 0; i < 4; i++)
                        csFanCtl.Add("" + (100 - (i * 25)));

                    break;
                    #endregion

            }
        }

        /// <summary>
        /// Codes 0xFE down to 0x81 map to 124000 to 249000 (indexes 0 to 125), and codes 0 to 50
        /// map to 250000 to 300000 (indexes 126 to 176), 1000 per code. R_DIMM_REF_V shares these
        /// lists.
        /// </summary>
        void buildRefVolTable()
        {            
            int i = 0xFE;
            for (;i >=0x81; --i)
            {

                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs(((i-0xFE) * 125000 / (-125))));
            }

            
            i = 0;
            for (; i <= 50; ++i)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 50000 / 50));
            }
        }
        /// <summary>
        /// Builds the DRAM channel VREF lists around half of the DRAM voltage that is live at build
        /// time, so the lists depend on a hardware read made during construction. Codes count down
        /// from a top code to 1 for voltages from 12000 up to 500 below that half. Codes from 0x80
        /// upward then cover the half up to 123500, both in steps of 500.
        /// </summary>
        void buildRefVolTable2()
        {
            // get vddq from vol 9
            int pos = 0;
            // If another thread is still building the Vol4 lists, buildVolTable4 blocks on the
            // lock until that build ends. This guarantees that Vol4ToSMBVal is complete before
            // getVol searches it.
            if (!bBuildVol4)
                buildVolTable4();
            // A hardware read through Class_MSISMBService that also refreshes the m_Vol4 cache. If
            // the code is not found, pos is -1, and Upper falls back to 120000/2, which is 60000.
            getVol((int)SYSTEMINFOR.RW_DRAM_VOLTAGE, ref pos, true);
            
            // Compute new table
            long Upper = (pos >= 0) ? vt.Vol4[pos] / 2 : 120000 / 2;
            long Lower = 1; 
            long StartVid1 = 12000;
            long EndVid1 = Upper - 500;
            long StartVid2 = 0x80;
            long EndVid2 = Upper;

            // Cleared first, so that this builder alone can run again without duplicating entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With Upper 60000, EndVid1 is 59500 and i = 47500/500 + 1 = 96. Codes 96 down to 1
            // then give 12000 up to 59500 at 500 per code, filling indexes 0 to 95.
            int i = (int)(EndVid1 - StartVid1) / 500 + 1;
            for (int j = i; j >= Lower; --j)
            {
                // A higher DRAM voltage pushes the top code past 127. Any code above 127 is stored
                // as 127, so several entries can share that code, and a lookup by code returns the
                // first of them.
                vt.DDRRef2ToSMBVal.Add(((j > 127) ? 127 : j));
                vt.DDRRef2.Add(StartVid1 + Math.Abs((j - i) * (EndVid1 - StartVid1) / (Lower - i)));
            }

            // With EndVid2 60000, end = 63500/500 + 128 = 255. Codes 128 to 255 give 60000 up to
            // 123500, so code 128 (index 96) is 60000 and code 129 is 60500.
            int end = (int)(123500 - EndVid2) /  500 + (int)StartVid2;
            for (int j = (int)StartVid2; j <= end; ++j)
            {
                // Code 255 is stored as 254, so the last two entries share code 254.
                vt.DDRRef2ToSMBVal.Add((j > 254) ? 254 : j);
                vt.DDRRef2.Add((int)EndVid2 + Math.Abs((j - StartVid2) * (123500 - EndVid2) / (end - StartVid2)));
            }
        }
        /// <summary>
        /// Fills the DDRRef3 lists with the same shape that DDRRef2 has at a DRAM voltage of 1.2 V,
        /// but with fixed values. Codes 0x60 down to 1 map to 12000 to 59500, and codes 0x80 to
        /// 0xFF map to 60000 to 123500, 500 per code.
        /// </summary>
        void buildRefVolTable3()
        {
            int i = 0x60;

            for (; i >= 0x1; --i)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs(((i - 0x60) * 47500 / (-95))));
            }

            i = 0x80;
            for (; i <= 0xFF; ++i)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs(((i - 128) * 63500 / 127)));
            }
        }
        void buildRefVolTable5()
        {
        }
        /// <summary>
        /// Codes 148 down to 0x81 map to 85000 to 104000 (indexes 0 to 19), and codes 0 to 45 map
        /// to 105000 to 150000, 1000 per code.
        /// </summary>
        void buildRefVolTable6()
        {
            int i = 148;
            for (; i >= 0x81; --i)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(85000 + Math.Abs(((i - 148) * 19000 / (-19))));
            }

            i = 0;
            for (; i <= 45; ++i)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(105000 + Math.Abs(i * 45000 / 45));
            }
        }
        /// <summary>
        /// Codes 130 and 129 map to 230000 and 240000, and codes 0 to 5 map to 250000 to 300000 in
        /// steps of 10000, 8 entries in all.
        /// </summary>
        void buildRefVolTable7()
        {
            int i = 130;
            for (; i >= 0x81; --i)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(230000 + Math.Abs((i - 130) * 10000 / (-1)));
            }

            i = 0;
            for (; i <= 5; ++i)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(250000 + Math.Abs(i * 50000 / 5));
            }
        }

        /// <summary>
        /// Writes the setting at list index pos for an item. pos is not range-checked, so it must
        /// be an index into the item's list as shown by getVolCount. Each write happens only when
        /// the item has a SystemInfor label, except the GPIO calls before the reference writes.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch(Vol)
            {
                #region "cpu voltage"
                case (int)SYSTEMINFOR.RW_CPU_VID:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPU_VID) != "")
                    {
                        // Vol1 has no code list, so the list value itself is sent to the register.
                        // Index 0 therefore sends -1, the Auto entry.
                        ir35201.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        // After this, getVol reads the core voltage back from the ir35201 register
                        // instead of from BIOS settings.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                #endregion

                #region "Chipset voltage"
                case (int)SYSTEMINFOR.RW_CPUNB_VID:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPUNB_VID) != "")
                        ir35201.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)vt.Vol2[pos], (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT);
                    break;
                case (int)SYSTEMINFOR.RW_CPUVDDP_V:
                    // The VDDP, DRAM and 1P8 writes send the stored code as it is, with no
                    // translation. The 0-to-0x80 mapping happens only when these items are read.
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPUVDDP_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RW_DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RW_DRAM_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RW_CPU_1P8_V:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPU_1P8_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                #endregion

                #region "DRAM Ref voltage"
                case (int)SYSTEMINFOR.RW_REF_DIMM:

                    // Runs before the support check, so the GPIO call happens even when this item
                    // has no label.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);//lock GPIO

                    if (SystemInfor((int)SYSTEMINFOR.RW_REF_DIMM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] != 128 ? vt.DDRRefToSMBVal[pos] : 0);
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_A_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);//lock GPIO
                    // Only the DDRRef2 lists contain code 128 (the 60000 entry at a 1.2 V DRAM
                    // reading), and it is written as 0. This is the inverse of getVol, which reads
                    // a 0 from this device as 0x80.
                    if (SystemInfor((int)SYSTEMINFOR.RW_DIMM_A_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] != 128 ? vt.DDRRef2ToSMBVal[pos] : 0);
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_B_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);//lock GPIO
                    if (SystemInfor((int)SYSTEMINFOR.RW_DIMM_B_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] != 128 ? vt.DDRRef2ToSMBVal[pos] : 0);
                    break;
                case (int)SYSTEMINFOR.R_DIMM_REF_V:
                    // The code is written unchanged. The read path maps this device's 0x40 to 0,
                    // but there is no matching translation on write.
                    if (SystemInfor((int)SYSTEMINFOR.R_DIMM_REF_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RW_CPUV1_SOC_VID:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPUV1_SOC_VID) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] != 128 ? vt.DDRRef6ToSMBVal[pos] : 0);
                    break;

                #endregion


                case (int)SYSTEMINFOR.RW_CPUV2_SOC_VID:
                    if (SystemInfor((int)SYSTEMINFOR.RW_CPUV2_SOC_VID) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] != 128 ? vt.DDRRef7ToSMBVal[pos] : 0);
                    break;
            }
        }
        #endregion

        #region "System Infor"
        /// <summary>
        /// Returns a fixed label, vendor string or "1" flag for an item, and an empty string for
        /// any item with no case. Many methods treat the empty string as "unsupported": buildTable
        /// skips the item's list, and getVol and setVol skip its hardware access. A new item
        /// therefore needs a label here before its other cases take effect.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            byte data = 0;
            switch (info)
            {
                case (int)SYSTEMINFOR.M_BIOSVendor:
                    ret = "AMD";
                    break;
                case (int)SYSTEMINFOR.M_MBName:
                   ret= sMB;
                    break;
                case (int)SYSTEMINFOR.M_CPUVendor:
                    ret = "AMD";
                    break;
                case (int)SYSTEMINFOR.M_CPUName:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.M_SuperIO:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.M_SuperIOname:
                    ret = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.R_CPURatio:
                    // The ratio item gets a label only when the OS string contains one of the two
                    // listed 64-bit versions. It is also left empty when the CPU name or board
                    // name matches the excluded ones.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320"))
                            ? "" : "CPU Ratio";
                    break;

                #region "Normal RW"
                case (int)SYSTEMINFOR.RW_CPU_VID:
                    ret = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.RW_CPUNB_VID:
                    ret = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.RW_CPUVDDP_V:
                    // The VDDP label, which also allows its list to be built and its device to be
                    // read, is given only for three CPU name matches.
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.RW_DRAM_VOLTAGE:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.RW_CPU_1P8_V:
                    ret = "CPU 1P8 voltage";
                    break;
                case (int)SYSTEMINFOR.RW_DDR_V_IO:
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.RW_REF_DIMM:
                    ret = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_A_VREF:
                    ret = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_B_VREF:
                    ret = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.RW_CPUV1_SOC_VID:
                    ret = "PROM Core voltage";
                    break;
                case (int)SYSTEMINFOR.RW_CPUV2_SOC_VID:
                    ret = "PROM PHY voltage";
                    break;
                #endregion

                #region "Power Related"
                case (int)SYSTEMINFOR.R_DRAM_V:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.R_CPU2_SOC_V:
                    ret = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.R_CPU_VDDP_V:
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? "CPU VDDP voltage" : "";
                    break;
                #endregion

                #region "fan"
                case (int)SYSTEMINFOR.R_CPU_FAN1:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.R_WATERPUMP_FAN1:
                    ret = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.R_SYS_FAN1:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.R_SYS_FAN2:
                    ret = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.R_SYS_FAN3:
                    ret = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.R_SYS_FAN4:
                    ret = "SYS fan 4";
                    break;
                #endregion

                case (int)SYSTEMINFOR.R_SUPPORT_SMART_FAN:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.R_SUPPORT_FAN_TUNE:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.R_SUPPORT_OC:
                    // The OC support flag is "1" unless the board name or CPU name matches the
                    // excluded values.
                    ret = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case (int)SYSTEMINFOR.R_CPU_TEMP:
                    ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.R_SYSTEM_TEMP:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.M_LANVendor:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.M_AudioVendor:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.R_SUPPORT_DRAM_INFO:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.R_NEW_BIOS:
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Only bit 7 of the byte is tested. Shifting a byte right by 7 leaves just
                    // that bit, so 0x80 and above give "1".
                    ret = (data >> 7 == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.R_NEW_FLAG:
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6, so the shift yields 1 exactly when that bit is set. For
                    // example, 0x41 gives "1" and 0x3F gives "".
                    data &= 0x40;
                    ret = (data >> 6 == 1) ? "1" : "";
                    break;
            }

            return ret;
        }
        /// <summary>
        /// Returns the localized label for an item from the application resources, or a fixed
        /// English name for fans, or "" for items with no case. FindResource throws when a key is
        /// missing. VDDP still depends on the same CPU name matches as in SystemInfor.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string ret = "";


            switch (info)
            {
                case (int)SYSTEMINFOR.RW_CPU_VID:
                    ret = (string)App.Current.FindResource("m_CPUCore_V");// "CPU core voltage";
                    break;
                case (int)SYSTEMINFOR.RW_CPUNB_VID:
                    ret = (string)App.Current.FindResource("m_CPUNB_Soc");// "CPU NB/soc voltage";
                    break;
                case (int)SYSTEMINFOR.RW_CPUVDDP_V:
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? (string)App.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.RW_DRAM_VOLTAGE:
                    ret = (string)App.Current.FindResource("m_DRAM_V");// "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.RW_CPU_1P8_V:
                    ret = (string)App.Current.FindResource("m_CPU1P8_V");// "CPU 1P8 voltage";
                    break;
                case (int)SYSTEMINFOR.RW_REF_DIMM:
                    ret = (string)App.Current.FindResource("m_DRAMVPP_V");// "DIMM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_A_VREF:
                    ret = (string)App.Current.FindResource("m_DRAM_A_VREF_V");// "DRAM A VREF voltage";
                    break;
                case (int)SYSTEMINFOR.RW_DIMM_B_VREF:
                    ret = (string)App.Current.FindResource("m_DRAM_B_VREF_V");// "DRAM B VREF voltage";
                    break;
                case (int)SYSTEMINFOR.RW_CPUV1_SOC_VID:
                    ret = (string)App.Current.FindResource("m_PROMCore_V");// "PROM Core voltage";
                    break;
                case (int)SYSTEMINFOR.RW_CPUV2_SOC_VID:
                    ret = (string)App.Current.FindResource("m_PROMPHY_V");// "PROM PHY voltage"
                    break;

                case (int)SYSTEMINFOR.R_DRAM_V:
                    ret = (string)App.Current.FindResource("m_DRAM_V");// "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.R_CPU2_SOC_V:
                    ret = (string)App.Current.FindResource("m_CPUNB_Soc");// "CPU NB/soc voltage";
                    break;
                case (int)SYSTEMINFOR.R_CPU_VDDP_V:
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? (string)App.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                #region "fan"
                case (int)SYSTEMINFOR.R_CPU_FAN1:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.R_WATERPUMP_FAN1:
                    ret = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.R_SYS_FAN1:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.R_SYS_FAN2:
                    ret = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.R_SYS_FAN3:
                    ret = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.R_SYS_FAN4:
                    ret = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.R_CPU_TEMP:
                    ret = (string)App.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.R_SYSTEM_TEMP:
                    ret = (string)App.Current.FindResource("m_SYS");
                    break;
                    #endregion
            }

            return ret;
        }
        #endregion
        /// <summary>
        /// getVol passes this value to getCMOSFunc as the item that supplies the GPU clock.
        /// </summary>
        public enum BIOS_ITEM
        {
            AMD_GPU_CLK = 1800000
        }
        /// <summary>
        /// Members after the first take consecutive values, so mclk1200 is 1700001 and mclk3150,
        /// the 29th member, is 1700028.
        /// </summary>
        public enum Zen_MemClk
        {
            mclk1000 = 1700000,
            mclk1200,
            mclk1400,
            mclk1600,
            mclk1800,
            mclk2000,
            mclk2050,
            mclk2133,
            mclk2150,
            mclk2200,
            mclk2250,
            mclk2300,
            mclk2350,
            mclk2400,
            mclk2450,
            mclk2500,
            mclk2550,
            mclk2600,
            mclk2650,
            mclk2700,
            mclk2750,
            mclk2800,
            mclk2850,
            mclk2900,
            mclk2950,
            mclk3000,
            mclk3050,
            mclk3100,
            mclk3150
        }
        /// <summary>
        /// Consecutive values from 1600000, so mclk2400, the tenth member, is 1600009.
        /// </summary>
        public enum bristol_MemClk
        {
            mclk533 = 1600000,
            mclk667,
            mclk800,
            mclk1067,
            mclk1333,
            mclk1600,
            mclk1867,
            mclk2133,
            mclk2167,
            mclk2400
        }
        /// <summary>
        /// A0 to B1 are 1400000 to 1400003. An unknown revision is stored as 0, which matches none
        /// of them.
        /// </summary>
        public enum bristol_CPU_REV
        {
            A0 = 1400000,
            A1,
            B0,
            B1
        }
    }
}
