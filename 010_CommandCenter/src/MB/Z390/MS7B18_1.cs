/*
 * Describes one mainboard model to the overclocking front end: it builds lookup tables of
 * selectable voltages, ratios and fan settings, then reads and writes hardware through the SMB,
 * Super I/O, BIOS data and CPU services that the Mainboard base supplies. Each adjustable item is
 * a position in a vt list, and most voltage lists have a twin list of raw register bytes at the
 * same index. getVol and setVol translate between a hardware register value and that index, and
 * getVolDefault, IsWarningLevel and getWarningLevel give the UI a default index and a warning
 * range. SystemInfor decides which items exist: an empty string means unsupported, and nearly
 * every table build, read and write checks it first. The constructor must build the tables before
 * any getVol or setVol call, because both index straight into them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Threading.Tasks;
using System.Linq;
using static CommandCenter.MOTHERBOARD_VARIABLE;
using CommandCenter.UPI;

namespace CommandCenter.MB.Z390
{
    /// <summary>
    /// Board-specific Mainboard subclass. It keeps the last value read for each item in the
    /// inherited m_Vol*, m_RefVol*, m_VolOffset* and m_HWVol* fields, so a getVol call without
    /// bHWAction returns the cached value and does not touch the hardware.
    /// </summary>
    class MS7B18_1 : Mainboard
    {
        /// <summary>
        /// Device addresses and register numbers, kept in *_SLV / *_PORT pairs and cast to int for
        /// each bus call. Enum members may share a value, so VOL2_SLV and VOL3_SLV are one device
        /// reached through different ports. Items whose port is 0xFF (VOL1 and REFVOL5) are never
        /// passed to ByteRead or ByteWrite. They go through the up9506 helper, which takes only the
        /// address.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,                //SMBAdrress
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0x20,                //SMBAdrress
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,                //SMBAdrress
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A,                //SMBAdrress
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,                //SMBAdrress
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,                //SMBAdrress
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,             //SMBAdrress
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,             //SMBAdrress
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,             //SMBAdrress
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A,             //SMBAdrress
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x8A,             //SMBAdrress
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x2A,             //SMBAdrress
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,             //SMBAdrress
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,             //SMBAdrress
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A,             //SMBAdrress
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,             //SMBAdrress
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,            
        }

        /// <summary>
        /// Limits in the same scaled integers as the vt voltage tables, where getVol divides by
        /// 100000, so 136000 stands for 1.36. Only the FSB pair uses its lower bound. For voltages,
        /// IsWarningLevel and getWarningLevel read only the *_Upper members, and every *_Lower
        /// member is zero.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB limits are compared with vt.FSB entries directly. A value above 103 or below 97
            /// is flagged, and getWarningLevel looks up the exact floats 97 and 103 to bound the
            /// range.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// Vol1_Upper 136000 lands on Vol1 index 153, because the table starts with a -1 entry
            /// and then steps 500 up from 60000: (136000 - 60000) / 500 + 1 = 153.
            /// </summary>
            Vol1_Upper = 136000,
            Vol1_Lower = 0,
            Vol2_Upper = 121000,
            Vol2_Lower = 0,
            Vol3_Upper = 116000,
            Vol3_Lower = 0,
            Vol4_Upper = 131000,
            Vol4_Lower = 0,
            Vol5_Upper = 131000,
            Vol5_Lower = 0,
            Vol6_Upper = 146000,
            Vol6_Lower = 0,
            /// <summary>
            /// RefVol_Upper 281000 falls in the second segment of the DDRRef table, at val 31 and
            /// index 126 + 31 = 157.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0,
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
            /// <summary>
            /// Offset limits are compared with the VolOffset tables, which go up in steps of 100.
            /// So 5000 is index 50, 10000 is index 100 and 20000 is index 200.
            /// </summary>
            VolOffset1_Upper=5000,
            VolOffset1_Lower=0,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0,
        }

        /// <summary>
        /// Loads the configuration file, builds every lookup table and creates the
        /// voltage-controller helper. The fan fields are also set here, so all of these are ready
        /// before the first getVol or setVol call.
        /// </summary>
        public MS7B18_1()
        {
            // The INI file read here is what getVol checks for a "Ring" override in the "VOL"
            // section, before it asks the BIOS data service.
            read_INI = new Class.Class_INI(strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            int ith = 0x00;
            // Runs buildTable for every SYSTEMINFOR index from 0 to 0x1F, logging each index
            // first. The indexes run in parallel, so each table must be built by a single index.
            // buildRefVolTable2 can only read DRAM_V safely if the Vol6 tables are already filled,
            // and the loop gives no such order.
            Parallel.For(ith, 0x20, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);

            });
            // up9506 is created after the table loop, so no table builder may use it. getVol and
            // setVol reach CPU_V and GT_V only through this helper.
            up9506 = new uP9506(Class_MSISMBService);

            // Register numbers and default values for system fans 1, 2 and 4, assigned in
            // base-class fields that the fan logic outside this file reads. Each fan line sets
            // five fields: the channel, bank, speed register, default setting and default speed.
            nSysFan1 = 0xCA; nSysFan1_Bank = 0x0A; nSysFan1_Speed = 0x17; nDefaultSysFan_1 = 0x2D; nDefaultSysFanSpeed_1 = 0x44;
            nSysFan2 = 0xC4; nSysFan2_Bank = 0x03; nSysFan2_Speed = 0x11; nDefaultSysFan_2 = 0x12; nDefaultSysFanSpeed_2 = 0x41;
            nSysFan4 = 0xC6; nSysFan4_Bank = 0x08; nSysFan4_Speed = 0x13; nDefaultSysFan_4 = 0x1B; nDefaultSysFanSpeed_4 = 0x42;
        }

        /// <summary>
        /// Returns the current value of the item Vol as a float, scaled by 1/100000, and sets pos1
        /// to its index in the matching vt table. With bHWAction true and the item supported, it
        /// reads the hardware and refreshes the cached field. Otherwise it only returns the cache.
        /// pos1 is -1 when the value read is not in the table, and stays 0 when there was no
        /// hardware read.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float lstVol = 0;
            byte RegValue = 0;
            List<string> VOLIDInfo = new List<string>();            
            String sTemp = "";
            bool isSuccess = false;
            // pos1 is reset to 0 before the switch, so items that skip the hardware read, and
            // unknown Vol codes, report index 0. An unknown code also returns 0.
            pos1 = 0;

            switch (Vol)
            {
                case (int)ItemPos.RingRatio:
                    // SystemInfor returns "" for RingRatio while CPU.LockMailBox() is true, so a
                    // locked CPU gives index 0 and no read.
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.RingRatio)) != "")
                    {
                        // A non-blank INI value takes priority over the BIOS. Convert.ToInt16
                        // throws on a non-numeric entry, so a malformed config value surfaces as
                        // an exception rather than as -1.
                        sTemp = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sTemp))
                        {
                            // Asks the BIOS data service for "Ring Ratio". If the call fails or
                            // the text cannot be parsed, lstVol becomes -1, and the IndexOf below
                            // then gives pos1 = -1.
                            sTemp = Class_MSIBIOSDataService.GetBIOS(ref VOLIDInfo, "Ring Ratio", ref isSuccess);
                            if (isSuccess)
                            {
                                try
                                {
                                    lstVol = Class_LogMessage.StringToInt(sTemp);
                                }
                                catch (Exception)
                                {
                                    lstVol = -1;
                                }
                            }
                            else
                                lstVol = -1;
                        }
                        else
                        {
                            lstVol = Convert.ToInt16(sTemp);
                        }

                        // RingRatio holds floats, so the ratio is cast before the exact match. A
                        // ratio of 40 finds the index where 40f is stored, and any value missing
                        // from the table gives -1.
                        pos1 = vt.RingRatio.IndexOf((float)lstVol);
                    }
                    // For RingRatio the result is the index, not the ratio. After the common
                    // scaling at the end, an index of 30 returns 0.0003f, so callers that want the
                    // position should read pos1.
                    lstVol = pos1;
                    break;

                case (int)ItemPos.CPU_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.CPU_V)) != "")
                    {
                        // CPU core voltage comes from the up9506 helper at VOL1_SLV, in the same
                        // scale as the Vol1 table.
                        m_Vol1 = up9506.getVCoreVoltage(((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV));

                        // Snaps the reading to the Vol1 entry that GetVoltageDiscount ranks lowest
                        // against it, then stores that table value. OrderBy().First() throws if
                        // Vol1 is empty, but Vol1 is built whenever this branch's SystemInfor
                        // check passes, since buildTable uses the same check.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if(pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }                     
                        lstVol = m_Vol1;
                    break;

                case (int)ItemPos.SA_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.SA_V)) != "")
                    {
                        // SA voltage is one register byte that is looked up in Vol2ToSMBVal. A raw
                        // 0 is treated as 0x80 (128), because that table holds 1–45 and 128–223
                        // but no 0. So 0 reads as index 45, which is 105000, or 1.05 after
                        // scaling.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL2_PORT)));
                        if (RegValue == 0)
                            RegValue = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    lstVol = m_Vol2;
                    break;

                case (int)ItemPos.IO_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.IO_V)) != "")
                    {
                        // IO voltage reverses the SA rule: Vol3ToSMBVal holds 163–129 and 0–105
                        // but no 128, so a raw 0x80 is folded to 0. That gives index 35, which is
                        // 95000.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL3_PORT)));
                        if (RegValue == 0x80)
                            RegValue = 0x0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    lstVol = m_Vol3;                    
                    break;

                case (int)ItemPos.VCCST_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.VccST_V)) != "")
                    {
                        // VCCST uses the same folding as IO voltage against Vol4ToSMBVal (168–129,
                        // then 0–100). A raw 0x80 becomes 0, which is index 40, or 100000.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT)));
                        if (RegValue == 0x80)
                            RegValue = 0x0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    lstVol = m_Vol4;
                    break;

                case (int)ItemPos.PLLOC_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.PLLOC_V)) != "")
                    {
                        // PLL OC voltage folds 0x80 to 0 against Vol5ToSMBVal (188–129, then
                        // 0–30). Raw 0 is index 60, or 120000, and raw 10 is index 70, or 130000.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL5_PORT)));

                        if (RegValue == 0x80)
                            RegValue = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    lstVol = m_Vol5;
                    break;

                case (int)ItemPos.DRAM_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.DRAM_V)) != "")
                    {
                        // DRAM voltage folds raw 0 to 0x80 because Vol6ToSMBVal holds 60–1 and
                        // 128–228. So 0 reads as index 60, which is 120000, or 1.20. setVol's ramp
                        // and buildRefVolTable2 both call this case to find the current DRAM
                        // index.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL6_PORT)));
                        if (RegValue == 0x00)
                            RegValue = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    lstVol = m_Vol6;
                    break;

                case (int)ItemPos.DDRVREF:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.DDRREF1)) != "")
                    {
                        // DDR VREF folds 0x80 to 0 against DDRRefToSMBVal (254–129, then 0–127).
                        // Raw 0 maps to index 126, which is 250000.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT)));
                        if (RegValue == 0x80)
                            RegValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    
                    lstVol = m_RefVol1;
                    break;

                case (int)ItemPos.DDRCTRLREF:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.DDRREF2)) != "")
                    {
                        // Folds raw 0 to 0x80, which buildRefVolTable2 always puts at the first
                        // index of its upper segment. That index is 96 when DRAM is 120000, so
                        // DDR_V is 60000.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT)));
                        if (RegValue == 0x00)
                            RegValue = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    
                    lstVol = m_RefVol2;
                    break;

                case (int)ItemPos.DDRDATAREF:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.DDRREF3)) != "")
                    {
                        // Reads REFVOL3 but resolves the byte through DDRRef2ToSMBVal and DDRRef2,
                        // the tables buildRefVolTable2 fills. getVolDefault, IsWarningLevel and
                        // setVol use those same tables for this item.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT)));
                        if (RegValue == 0x00)
                            RegValue = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    lstVol = m_RefVol3;
                    break;

                case (int)ItemPos.DDR0CKEVREF:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.DDRREF4)) != "")
                    {
                        // Folds 0x80 to 0 against DDRRef4ToSMBVal, which has the same 168–129 /
                        // 0–100 layout as Vol4. Raw 0 maps to 100000.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT)));
                        if (RegValue == 0x80)
                            RegValue = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];

                    }
                    
                    lstVol = m_RefVol4;
                    break;
                case (int)ItemPos.GT_V:                 //8A
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.GT_V)) != "")
                    {
                        // GT voltage is read through up9506 at REFVOL5_SLV and snapped to the
                        // closest DDRRef5 entry in the same way as CPU_V. That table also starts
                        // with a -1 entry.
                        m_RefVol5 = up9506.getGPUVoltage(((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV));
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];


                    }
                    
                    lstVol = m_RefVol5;
                    break;

                case (int)ItemPos.PCH_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.PCH_V)) != "")
                    {
                        // PCH voltage uses the Vol4-style layout in DDRRef6ToSMBVal, with 0x80
                        // folded to 0.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT)));
                        if (RegValue == 0x80)
                            RegValue = 0x00;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    
                    lstVol = m_RefVol6;
                    break;

                case (int)ItemPos.MCXR_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.MC_v)) != "")
                    {
                        // Folds raw 0 to 0x80 because DDRRef7ToSMBVal copies the SA layout (45–1,
                        // 128–223). Raw 0 therefore reads as 105000.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT)));
                        if (RegValue == 0x00)
                            RegValue = 0x80;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    
                    lstVol = m_RefVol7;
                    break;

                case (int)ItemPos.VPPDDRAB_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.VPPDDRAB_V)) != "")
                    {
                        // Folds 0x80 to 0 against DDRRef8ToSMBVal (173–129, then 0–95). Raw 0 maps
                        // to index 45, which is 105000.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT)));
                        if (RegValue == 0x80)
                            RegValue = 0x00;
                       
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    
                    lstVol = m_RefVol8;
                    break;

                case (int)ItemPos.VDDQAB_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.VDDQAB_V)) != "")
                    {
                        // Uses the IO-voltage layout (163–129, 0–105) in DDRRef9ToSMBVal, with
                        // 0x80 folded to 0.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT)));
                        if (RegValue == 0x80)
                            RegValue = 0x00;
                        
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }                    
                    lstVol = m_RefVol9;
                    break;

                case (int)ItemPos.VPPDDRCD_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.VPPDDRCD_V)) != "")
                    {
                        // Folds 0x80 to 0 against DDRRef10ToSMBVal (138–129, then 0–80). Raw 0
                        // maps to index 10, which is 330000.
                        RegValue = Convert.ToByte(Class_MSISMBService.ByteRead(((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT)));
                        if (RegValue == 0x80)
                            RegValue = 0x00;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(RegValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }                    
                    lstVol = m_RefVol10;
                    break;

                case (int)ItemPos.CPUVTT_VOFF:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.CPUVTT_VOFF)) != "")
                    {
                        // Offsets come from getVolOffset using channel numbers 0, 2, 1, 3, 4 and 5
                        // for CPUVTT, GT, PCH, PLLOC, DRAM and SA. setVol uses the same numbers.
                        // The index is an exact match in a table that goes up in steps of 100, so
                        // an offset of 2500 is index 25.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    lstVol = m_VolOffset1;
                    break;

                case (int)ItemPos.GT_VOFF:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.GT_VOFF)) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    lstVol = m_VolOffset2;
                    break;
                case (int)ItemPos.PCH_VOFF:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.PCH_VOFF)) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    lstVol = m_VolOffset3;
                    break;
                case (int)ItemPos.PLLOC_VOFF:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.PLLOC_VOFF)) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    lstVol = m_VolOffset4;
                    break;

                case (int)ItemPos.DRAM_VOFF:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.DRAM_VOFF)) != "")
                    {
                    m_VolOffset5 = getVolOffset(4);
                    pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                }
                lstVol = m_VolOffset5;
                    break;
                case (int)ItemPos.SA_VOFF:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.SA_VOFF)) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    lstVol = m_VolOffset6;
                    break;

                case (int)ItemPos.HW_Item_CPU_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.HW_Item_CPU_V)) != "")
                    {
                        // Monitor readings come from the Super I/O service by a fixed channel code
                        // and are cached as floats. This item has no label in SystemInfor, so it
                        // is skipped unless that changes.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    lstVol = m_HWVol1 * 100.0f;
                    break;

                case (int)ItemPos.HW_Item_DRAM_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.HW_Item_DRAM_V)) != "")
                    {
                        // Retries while the reading is zero or negative. The check comes after
                        // each read, so at most seven reads happen (readCount 0 to 6) before the
                        // last value is kept, even if it is still not positive.
                        int readCount = 0;
                        do
                        {
                            // This channel's reading is doubled before caching. A raw 0.6 becomes
                            // 1.2, and the returned value is 1.2 × 100 / 100000.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (readCount > 5)
                            {
                                break;
                            }
                            readCount++;
                        } while (m_HWVol2 <= 0);
                    }
                    // Multiplying by 100 here and dividing by 100000 at the end scales a monitor
                    // reading by 1/1000 in total.
                    lstVol = m_HWVol2 * 100.0f;
                    break;

                case (int)ItemPos.HW_Item_DRAM_IO_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.HW_Item_DRAM_IO_V)) != "")
                    {
                        int readCount = 0;
                        do
                        {
                            // The DRAM IO, NB and system DRAM monitor items all read channel 0x86,
                            // so they report the same value with separate caches.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (readCount > 5)
                            {
                                break;
                            }
                            readCount++;
                        } while (m_HWVol3 <= 0);
                }
                    lstVol = m_HWVol3 * 100.0f;
                    break;

                case (int)ItemPos.HW_Item_CPU_SA_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.HW_Item_CPU_SA_V)) != "")
                    {
                        int readCount = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (readCount > 5)
                            {
                                break;
                            }
                            readCount++;
                        } while (m_HWVol4 <= 0);
                }
                    lstVol = m_HWVol4 * 100.0f;
                    break;

                case (int)ItemPos.HW_Item_PCH_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.HW_Item_PCH_V)) != "")
                    {
                        int readCount = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (readCount > 5)
                            {
                                break;
                            }
                            readCount++;
                        } while (m_HWVol5 <= 0);
                    }
                    lstVol = m_HWVol5 * 100.0f;
                    break;

                case (int)ItemPos.HW_Item_CPU_NB_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.HW_Item_CPU_NB_V)) != "")
                    {
                        int readCount = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (readCount > 5)
                            {
                                break;
                            }
                            readCount++;
                        } while (m_HWVol6 <= 0);
                    }
                    lstVol = m_HWVol6 * 100.0f;
                    break;

                case (int)ItemPos.HW_Item_SYSTEM_DRAM_V:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.HW_Item_SYSTEM_DRAM_V)) != "")
                    {
                        int readCount = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (readCount > 5)
                            {
                                break;
                            }
                            readCount++;
                        } while (m_HWVol7 <= 0);
                    }
                    lstVol = m_HWVol7 * 100.0f;
                    break;
            }
            // Common exit: every case leaves its value in table units, and dividing by 100000
            // turns 120000 into 1.2f.
            float val = lstVol / 100000.0f;
            return val;
        }


        /// <summary>
        /// Returns the default for an item as an index into its vt table, not as a voltage. The
        /// result is -1 for items with no case here and for defaults missing from the table,
        /// because List.IndexOf returns -1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double lstVol = -1;

            switch (Vol)
            {
                case (int)ItemPos.RingRatio:
                    // RingRatio's default is index 0, the first entry of the ratio table.
                    lstVol = 0;
                    break;

                case (int)ItemPos.CPURatio:                    
                    int max = 0;
                    int min = 0;
                    // The CPU service returns the maximum and minimum non-turbo ratios, and the
                    // default is the position of the maximum in the multiplier table.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);                    
                    lstVol = vt.Multiplier.IndexOf(max);
                    
                    break;

                /* OC2.0 */
                case (int)ItemPos.GT_MULTI:
                    if (SystemInfor(((int)SYSTEMINFOR.GT_MULTI)) != "")
                    {                        
                        int gtvalue = 0;
                            // Reads a 32-bit value from a fixed physical address through the
                            // communication service and uses it as the GPU ratio to look up. A
                            // value that is not in GPURatio gives -1.
                            gtvalue = Class_PELRAVELCommService.readMemory(0xFED15998);

                        lstVol = Convert.ToDouble(vt.GPURatio.IndexOf(gtvalue));
                    }
                    break;

                case (int)ItemPos.CPU_V:                    
                    long defLV1 = (long)120000;
                    // buildVolTable1 always puts -1 at index 0, so this branch runs whenever the
                    // table exists. The default then becomes -1 and the index 0, which is the -1
                    // entry.
                    if (vt.Vol1[0] < 0)
                        defLV1 = -1;
                    lstVol = vt.Vol1.IndexOf(defLV1);
                    break;

                case (int)ItemPos.SA_V:                    
                    // Register 128 is index 45 in Vol2ToSMBVal, which is 105000. The long is cast
                    // back to int because the register lists hold ints.
                    long defLV2 = (long)128;
                    lstVol = vt.Vol2ToSMBVal.IndexOf((int)defLV2);
                    break;

                case (int)ItemPos.IO_V:
                    // Register 0 sits after the 35 entries from 163 down to 129, so the default is
                    // index 35, which is 95000.
                    long defLV3 = (long)0;
                    lstVol = vt.Vol3ToSMBVal.IndexOf((int)defLV3); 
                    break;

                case (int)ItemPos.VCCST_V:
                    // Register 0 follows the 40 entries from 168 down to 129, giving index 40,
                    // which is 100000.
                    long defLV4 = (long)0;
                    lstVol = vt.Vol4ToSMBVal.IndexOf((int)defLV4); 
                    break;

                case (int)ItemPos.PLLOC_V:
                    // Unlike the neighbouring cases, this one searches the voltage list Vol5
                    // itself. 120000 is index 60 and 130000, chosen when bNewCPU is set, is index
                    // 70.
                    long defLV5 = bNewCPU ? (long)130000 : (long)120000;
                    lstVol = vt.Vol5.IndexOf(defLV5); 
                    break;

                case (int)ItemPos.DRAM_V:                    
                    // Register 128 is index 60 in Vol6ToSMBVal, which is 120000.
                    long defLV6 = (long)128;
                    lstVol = vt.Vol6ToSMBVal.IndexOf((int)defLV6); 
                    break;

                case (int)ItemPos.DDRVREF:
                    // Register 0 follows 126 entries from 254 down to 129, so the default is index
                    // 126, which is 250000.
                    long defLV7 = (long)0;
                    lstVol = vt.DDRRefToSMBVal.IndexOf((int)defLV7);
                    break;

                case (int)ItemPos.DDRCTRLREF:
                    // Register 128 is the start of buildRefVolTable2's upper segment. When the
                    // DRAM read was 120000, that is index 96 and value 60000.
                    long defLV8 = (long)128;
                    lstVol = vt.DDRRef2ToSMBVal.IndexOf((int)defLV8); 
                    break;

                case (int)ItemPos.DDRDATAREF:
                    long defLV9 = (long)128;
                    lstVol = vt.DDRRef2ToSMBVal.IndexOf((int)defLV9); 
                    break;

                case (int)ItemPos.DDR0CKEVREF:
                    long defLV10 = (long)0;
                    lstVol = vt.DDRRef4ToSMBVal.IndexOf((int)defLV10);
                    break;

                case (int)ItemPos.GT_V:           //8A                    
                    // DDRRef5 also starts with -1, so this branch makes the default -1 and the
                    // index 0, as for CPU_V.
                    long defLV11 = (long)100000;
                    if (vt.DDRRef5[0] < 0)
                        defLV11 = -1;
                    lstVol = vt.DDRRef5.IndexOf(defLV11); 
                    break;

                case (int)ItemPos.PCH_V:
                    long defLV12 = (long)0;
                    lstVol = vt.DDRRef6ToSMBVal.IndexOf((int)defLV12); 
                    break;

                case (int)ItemPos.MCXR_V:
                    long defLV13 = (long)128;
                    lstVol = vt.DDRRef7ToSMBVal.IndexOf((int)defLV13); 
                    break;

                case (int)ItemPos.VPPDDRAB_V:
                    long defLV14 = (long)0;
                    lstVol = vt.DDRRef8ToSMBVal.IndexOf((int)defLV14);
                    break;

                case (int)ItemPos.VDDQAB_V:
                    long defLV15 = (long)0;
                    lstVol = vt.DDRRef9ToSMBVal.IndexOf((int)defLV15); 
                    break;

                case (int)ItemPos.VPPDDRCD_V:
                    long defLV16 = (long)0;
                    lstVol = vt.DDRRef10ToSMBVal.IndexOf((int)defLV16);
                    break;

                case (int)ItemPos.CPUVTT_VOFF:    

                    // Each offset item takes the position of 0 in VolOffset2. All offset tables
                    // start at 0, so the default is index 0.
                    lstVol = vt.VolOffset2.IndexOf(0);
                    break;

                case (int)ItemPos.GT_VOFF:
                    lstVol = vt.VolOffset2.IndexOf(0);
                    break;

                case (int)ItemPos.PCH_VOFF:
                    lstVol = vt.VolOffset2.IndexOf(0);
                    break;

                case (int)ItemPos.PLLOC_VOFF:
                    lstVol = vt.VolOffset2.IndexOf(0);
                    break;

                case (int)ItemPos.DRAM_VOFF:
                    lstVol = vt.VolOffset2.IndexOf(0);
                    break;

                case (int)ItemPos.SA_VOFF:
                    lstVol = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return lstVol;
        }

      
        /// <summary>
        /// Reports whether the table value at pos reaches the warning limit for item Vtype. pos is
        /// used unchecked, so it must be a valid index for the table the case reads, or the list
        /// indexer throws. Items with no case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool retVal = false;
            switch (Vtype)
            {
                case (int)ItemPos.CPUOC:
                // FSB is the only item checked on both sides. 96 or 104 warns, while 97 through
                // 103 does not.
                if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        retVal = true;
                    break;
                case (int)ItemPos.CPU_V:
                    // Voltages warn at or above the upper limit. Vol1 index 153 (136000) warns and
                    // index 152 (135500) does not.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        retVal = true;                    
                    break;
                case (int)ItemPos.SA_V:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        retVal = true;                    
                    break;
                case (int)ItemPos.IO_V:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        retVal = true;                    
                    break;
                case (int)ItemPos.VCCST_V:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.PLLOC_V:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.DRAM_V:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.DDRVREF:
                    // DDRRef is in the 250000+ range, so this item's limit of 281000 is much
                    // higher than the others.
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.DDRCTRLREF:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.DDRDATAREF:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.DDR0CKEVREF:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.GT_V:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.PCH_V:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.MCXR_V:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.VPPDDRAB_V:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.CPUVTT_VOFF:
                    // The offset cases read VolOffset2, VolOffset3 and VolOffset4 as the code
                    // shows. Those tables are the same (0, 100, …, 99000), so any one of them
                    // gives the value at pos. Offsets warn from 5000, 10000 or 20000 depending on
                    // the limit.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.GT_VOFF:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.PCH_VOFF:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.PLLOC_VOFF:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.DRAM_VOFF:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset5_Upper)
                        retVal = true;
                    break;
                case (int)ItemPos.SA_VOFF:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset6_Upper)
                        retVal = true;
                    break;
            }

            return retVal;
        }
        
        /// <summary>
        /// Sets the index range the UI may show as safe for item Vtype. For voltages, minIndex is
        /// always 0 and maxIndex is the table entry that GetVoltageDiscount ranks closest to the
        /// upper limit. For FSB both ends come from exact lookups. Unknown items leave both ref
        /// values as they were.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string sTemp;
            int POS1, POS2, POS3, POS4, POS5, POS6, POS7, POS8, POS9, POS10, POS11, POS12, POS13, POS14;
            int POS20, POS21, POS22;
            switch (Vtype)
            {

                case (int)ItemPos.CPUOC:
                    // Uses the exact floats 97 and 103 when they are in vt.FSB, and otherwise
                    // falls back to the first or last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                case (int)ItemPos.CPU_V:
                    {
                        bool defIndex = true;

                        // Picks the Vol1 entry that GetVoltageDiscount ranks lowest against
                        // 136000, and converts it through a string and double to an int so IndexOf
                        // can search for it. With 500-step entries, 136000 itself exists and
                        // resolves to index 153.
                        sTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        POS1 = (int)Convert.ToDouble(sTemp);

                        // If the chosen value cannot be found again, maxIndex falls back to 0, so
                        // the whole range counts as past the limit.
                        if (vt.Vol1.IndexOf(POS1) > -1)
                            maxIndex = vt.Vol1.IndexOf(POS1);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        // minIndex is always 0, since every voltage Lower limit is zero.
                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.SA_V:
                    {
                        bool defIndex = true;

                        sTemp = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                        POS2 = (int)Convert.ToDouble(sTemp);

                        if (vt.Vol2.IndexOf(POS2) > -1)
                            maxIndex = vt.Vol2.IndexOf(POS2);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.IO_V:
                    {
                        bool defIndex = true;

                        sTemp = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                        POS3 = (int)Convert.ToDouble(sTemp);

                        if (vt.Vol3.IndexOf(POS3) > -1)
                            maxIndex = vt.Vol3.IndexOf(POS3);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.VCCST_V:
                    {
                        bool defIndex = true;

                        sTemp = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                        POS4 = (int)Convert.ToDouble(sTemp);

                        if (vt.Vol4.IndexOf(POS4) > -1)
                            maxIndex = vt.Vol4.IndexOf(POS4);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.PLLOC_V:
                    {
                        bool defIndex = true;

                        sTemp = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                        POS5 = (int)Convert.ToDouble(sTemp);

                        if (vt.Vol5.IndexOf(POS5) > -1)
                            maxIndex = vt.Vol5.IndexOf(POS5);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.DRAM_V:
                    {
                        bool defIndex = true;

                        sTemp = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                        POS6 = (int)Convert.ToDouble(sTemp);

                        if (vt.Vol6.IndexOf(POS6) > -1)
                            maxIndex = vt.Vol6.IndexOf(POS6);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.DDRVREF:
                    {
                        bool defIndex = true;

                        sTemp = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                        POS7 = (int)Convert.ToDouble(sTemp);

                        if (vt.DDRRef.IndexOf(POS7) > -1)
                            maxIndex = vt.DDRRef.IndexOf(POS7);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.DDRCTRLREF:
                    {
                        bool defIndex = true;

                        sTemp = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                        POS8 = (int)Convert.ToDouble(sTemp);

                        if (vt.DDRRef2.IndexOf(POS8) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(POS8);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.DDRDATAREF:
                    {
                        bool defIndex = true;

                        sTemp = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First().ToString();
                        POS9 = (int)Convert.ToDouble(sTemp);

                        if (vt.DDRRef2.IndexOf(POS9) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(POS9);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.DDR0CKEVREF:
                    {
                        bool defIndex = true;

                        sTemp = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                        POS10 = (int)Convert.ToDouble(sTemp);

                        if (vt.DDRRef4.IndexOf(POS10) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(POS10);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.GT_V:
                    {
                        bool defIndex = true;

                        sTemp = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                        POS11 = (int)Convert.ToDouble(sTemp);

                        if (vt.DDRRef5.IndexOf(POS11) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(POS11);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;

                    }
                    break;
                case (int)ItemPos.PCH_V:
                    {
                        bool defIndex = true;

                        sTemp = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                        POS12 = (int)Convert.ToDouble(sTemp);

                        if (vt.DDRRef6.IndexOf(POS12) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(POS12);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.MCXR_V:
                    {
                        bool defIndex = true;

                        sTemp = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                        POS13 = (int)Convert.ToDouble(sTemp);

                        if (vt.DDRRef7.IndexOf(POS13) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(POS13);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.VPPDDRAB_V:
                    {
                        bool defIndex = true;

                        sTemp = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                        POS14 = (int)Convert.ToDouble(sTemp);

                        if (vt.DDRRef8.IndexOf(POS14) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(POS14);
                        else
                            maxIndex = 0;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                // CPUVTT and GT offsets share one case that is bounded by VolOffset1 and the 5000
                // limit. That gives maxIndex 50.
                case (int)ItemPos.CPUVTT_VOFF:
                case (int)ItemPos.GT_VOFF:
                    {
                        bool defIndex = true;

                        sTemp = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                        POS20 = (int)Convert.ToDouble(sTemp);

                        // Unlike the voltage cases, an offset lookup that fails falls back to the
                        // last index rather than 0.
                        if (vt.VolOffset1.IndexOf(POS20) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(POS20);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.PCH_VOFF:
                    {
                        bool defIndex = true;

                        sTemp = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                        POS21 = (int)Convert.ToDouble(sTemp);

                        if (vt.VolOffset3.IndexOf(POS21) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(POS21);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
                case (int)ItemPos.PLLOC_VOFF:
                case (int)ItemPos.DRAM_VOFF:
                case (int)ItemPos.SA_VOFF:
                    {
                        bool defIndex = true;

                        // PLLOC, DRAM and SA offsets share the VolOffset4 bound at 20000, which is
                        // index 200.
                        sTemp = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                        POS22 = (int)Convert.ToDouble(sTemp);

                        if (vt.VolOffset4.IndexOf(POS22) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(POS22);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;

                        defIndex = false;

                        minIndex = 0;
                    }
                    break;
            }
        }
          
        /// <summary>
        /// Builds the CPU core voltage list: a -1 entry, then 60000 to 152000 in steps of 500, for
        /// 186 entries. There is no register twin, because setVol sends the value itself to up9506.
        /// </summary>
        void buildVolTable1()
        {
            long width = 60000;
            long height = 152000;

            long lstVol = 0;
            int ith = 0;

            // The leading -1 entry is what getVolDefault tests with Vol1[0] < 0.
            vt.Vol1.Add(-1);

            do
            {
                // The loop stops on exact equality with height. That works only because (152000 -
                // 60000) is a multiple of 500. A width or step that does not divide evenly would
                // never match and would loop forever.
                lstVol = width + 500 * ith;
                vt.Vol1.Add(lstVol);
                ith++;
            }
            while (lstVol != height);
            
        }
       
        /// <summary>
        /// Builds SA voltage in two segments that share an index. Registers 45 down to 1 give 60000
        /// to 104000, and registers 128 to 223 give 105000 to 200000, each step worth 1000. That
        /// makes 141 entries.
        /// </summary>
        void buildVolTable2()
        {
            int val;

            for (val = 45; val >= 1; val--)
            {
                vt.Vol2ToSMBVal.Add(val);
                // Integer form of a line through the segment end points. For val 44: (44 - 45) ×
                // 44000 / (1 - 45) = 1000, so the entry is 61000. Math.Abs keeps the offset
                // positive while val counts down.
                vt.Vol2.Add(60000 + Math.Abs(((val - 45) * (104000 - 60000) / (1 - 45))));
            }

            for (val = 128; val <= 223; val++)
            {
                vt.Vol2ToSMBVal.Add(val);
                // In the upper segment, 95000 / 95 makes each register step worth 1000. Register
                // 128 is 105000 and register 223 is 200000.
                vt.Vol2.Add(105000 + Math.Abs(((val - 128) * (200000 - 105000) / (223 - 128))));
            }
        }
        /// <summary>
        /// IO voltage: registers 163 down to 129 give 60000 to 94000, and registers 0 to 105 give
        /// 95000 to 200000. That is 141 entries, with register 0 at index 35.
        /// </summary>
        void buildVolTable3()
        {
            int val;

            for (val = 163; val >= 129; val--)
            {
                vt.Vol3ToSMBVal.Add(val);
                vt.Vol3.Add(60000 + Math.Abs(((val - 163) * (94000 - 60000) / (129 - 163))));
            }

            for (val = 0; val <= 105; val++)
            {
                vt.Vol3ToSMBVal.Add(val);
                vt.Vol3.Add(95000 + Math.Abs((val - 0) * (200000 - 95000) / (105 - 0)));
            }
        }

        /// <summary>
        /// VCCST voltage: registers 168 down to 129 give 60000 to 99000, and registers 0 to 100
        /// give 100000 to 200000. That is 141 entries, with register 0 at index 40.
        /// </summary>
        void buildVolTable4()
        {
            int val;

            for (val = 168; val >= 129; val--)
            {
                vt.Vol4ToSMBVal.Add(val);
                vt.Vol4.Add(60000 + Math.Abs(((val - 168) * (99000 - 60000) / (129 - 168))));
            }

            for (val = 0; val <= 100; val++)
            {
                vt.Vol4ToSMBVal.Add(val);
                vt.Vol4.Add(100000 + Math.Abs((val - 0) * (200000 - 100000) / (100 - 0)));
            }
        }

        /// <summary>
        /// PLL OC voltage: registers 188 down to 129 give 60000 to 119000, and registers 0 to 30
        /// give 120000 to 150000. That is 91 entries, so register 10 (130000) is index 70.
        /// </summary>
        void buildVolTable5()
        {
            int val;

            for (val = 188; val >= 129; val--)
            {
                vt.Vol5ToSMBVal.Add(val);
                vt.Vol5.Add(60000 + Math.Abs(((val - 188) * (119000 - 60000) / (129 - 188))));
            }

            for (val = 0; val <= 30; val++)
            {
                vt.Vol5ToSMBVal.Add(val);
                vt.Vol5.Add(120000 + Math.Abs((val - 0) * (150000 - 120000) / (30 - 0)));
            }
        }

        /// <summary>
        /// DRAM voltage: registers 60 down to 1 give 60000 to 119000, and registers 128 to 228 give
        /// 120000 to 220000. That is 161 entries, with register 128 at index 60.
        /// </summary>
        void buildVolTable6()
        {
            int val;

            for (val = 60; val >= 1; val--)
            {
                vt.Vol6ToSMBVal.Add(val);
                vt.Vol6.Add(60000 + Math.Abs(((val - 60) * (119000 - 60000) / (1 - 60))));
            }

            for (val = 128; val <= 228; val++)
            {
                vt.Vol6ToSMBVal.Add(val);
                vt.Vol6.Add(120000 + Math.Abs(((val - 128) * (220000 - 120000) / (228 - 128))));
            }
        }

        /// <summary>
        /// Offset tables have 991 entries. The register value equals the index and the offset is
        /// index × 100, so index 25 is 2500 and index 990 is 99000. The other five offset builders
        /// produce the same tables.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int val = 0; val <= 990; val++)
            {
                vt.VolOffset1ToSMBVal.Add(val);
                vt.VolOffset1.Add(val * 100);
            }
        }
        void buildVolOffsetTable2()
        {
            for (int val = 0; val <= 990; val++)
            {
                vt.VolOffset2ToSMBVal.Add(val);
                vt.VolOffset2.Add(val * 100);
            }
        }
        void buildVolOffsetTable3()
        {
            for (int val = 0; val <= 990; val++)
            {
                vt.VolOffset3ToSMBVal.Add(val);
                vt.VolOffset3.Add(val * 100);
            }
        }

        void buildVolOffsetTable4()
        {
            for (int val = 0; val <= 990; val++)
            {
                vt.VolOffset4ToSMBVal.Add(val);
                vt.VolOffset4.Add(val * 100);
            }
        }

        void buildVolOffsetTable5()
        {
            for (int val = 0; val <= 990; val++)
            {
                vt.VolOffset5ToSMBVal.Add(val);
                vt.VolOffset5.Add(val * 100);
            }
        }

        void buildVolOffsetTable6()
        {
            for (int val = 0; val <= 990; val++)
            {
                vt.VolOffset6ToSMBVal.Add(val);
                vt.VolOffset6.Add(val * 100);
            }
        }
        /// <summary>
        /// Fills the vt table or UI list for one SYSTEMINFOR index. It is called once for each
        /// index from the constructor's parallel loop, and unknown indexes do nothing.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GT_MULTI:
                    // The CPU-derived ratio tables are filled only while empty, so a second call
                    // leaves them alone. The FSB case below has no such check and adds again on
                    // each call.
                    if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.RingRatio:
                    if (vt.RingRatio.Count == 0) this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.CPU_V:
                    // Each voltage table is built only when SystemInfor gives a label. This is the
                    // same check getVol and setVol make before they index the table.
                    if (SystemInfor(((int)SYSTEMINFOR.CPU_V)) != "")
                        buildVolTable1();                    
                    break;

                case (int)SYSTEMINFOR.SA_V:
                    if (SystemInfor(((int)SYSTEMINFOR.SA_V)) != "")
                      buildVolTable2();
                        break;

                case (int)SYSTEMINFOR.IO_V:
                    if (SystemInfor(((int)SYSTEMINFOR.IO_V)) != "")
                    buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.VccST_V:
                    if (SystemInfor(((int)SYSTEMINFOR.VccST_V)) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.PLLOC_V:
                    if (SystemInfor(((int)SYSTEMINFOR.PLLOC_V)) != "")
                       buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    if (SystemInfor(((int)SYSTEMINFOR.DRAM_V)) != "")
                        buildVolTable6();
                            break;

                case (int)SYSTEMINFOR.DDRREF1:
                    // SystemInfor returns "" for DDRREF1 through DDRREF4, PCH_V, VDDQAB_V,
                    // VPPDDRCD_V and every *_VOFF item. So this case and those below build
                    // nothing, and the matching getVol and setVol branches stay inactive for this
                    // board.
                    if (SystemInfor(((int)SYSTEMINFOR.DDRREF1)) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.DDRREF2:
                    if (SystemInfor(((int)SYSTEMINFOR.DDRREF2)) != "")
                        buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.DDRREF3:
                    if (SystemInfor(((int)SYSTEMINFOR.DDRREF3)) != "")
                        buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.DDRREF4:
                    if (SystemInfor(((int)SYSTEMINFOR.DDRREF4)) != "")
                    buildRefVolTable4();
                break;
                

                case (int)SYSTEMINFOR.GT_V:
                    if (SystemInfor(((int)SYSTEMINFOR.GT_V)) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.PCH_V:
                    if (SystemInfor(((int)SYSTEMINFOR.PCH_V)) != "")
                        buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.MC_v:
                    if (SystemInfor(((int)SYSTEMINFOR.MC_v)) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.VPPDDRAB_V:
                    if (SystemInfor(((int)SYSTEMINFOR.VPPDDRAB_V)) != "")
                        buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.VDDQAB_V:
                    if (SystemInfor(((int)SYSTEMINFOR.VDDQAB_V)) != "")
                        buildRefVolTable9();
                    break;

                case (int)SYSTEMINFOR.VPPDDRCD_V:
                    if (SystemInfor(((int)SYSTEMINFOR.VPPDDRCD_V)) != "")
                        buildRefVolTable10();
                    break;

                case (int)SYSTEMINFOR.CPUVTT_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.CPUVTT_VOFF)) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.GT_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.GT_VOFF)) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.PCH_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.PCH_VOFF)) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.PLLOC_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.PLLOC_VOFF)) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.DRAM_VOFF)) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.SA_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.SA_VOFF)) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.System_Fan_Threashold:
                    // Fan threshold choices run from "100 rpm" to "5000 rpm" in steps of 100, 50
                    // strings in all.
                    for (int i = 1; i <= 50; i++)
                    {
                        string strRPM = (i * 100) + " rpm";
                        csFanThreshold.Add(strRPM);                        
                    }
                    break;

                case ((int)SYSTEMINFOR.CPU_SPEED):
                case ((int)SYSTEMINFOR.System_SPEED):
                    // Fan duty choices are added in the order 100, 75, 50, 25. Both speed indexes
                    // append to the same csFanCtl list.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;                

            }
        }
        /// <summary>
        /// DDR VREF: registers 254 down to 129 give 124000 to 249000, and registers 0 to 127 give
        /// 250000 to 377000. Each register step is 1000, for 254 entries.
        /// </summary>
        void buildRefVolTable()
        {
            int val;

            for (val = 254; val >= 129; val--)
            {
                vt.DDRRefToSMBVal.Add(val);
                vt.DDRRef.Add(124000 + Math.Abs(((val - 254) * (249000 - 124000) / (129 - 254))));
            }

            for (val = 0; val <= 127; val++)
            {
                vt.DDRRefToSMBVal.Add(val);
                vt.DDRRef.Add(250000 + Math.Abs(((val - 0) * (377000 - 250000) / (127 - 0))));
            }
        }
        /// <summary>
        /// Rebuilds the DDR CTRL reference table around half the current DRAM voltage. The lower
        /// segment runs from 12000 up to just below that midpoint, and the upper segment from the
        /// midpoint to 123500, with 500 per step. The table depends on a live DRAM read, so it must
        /// run after the Vol6 tables exist.
        /// </summary>
        void buildRefVolTable2()
        {
            int tmpIndex = 0;
            long DDR_V,
                Curpoint,
                RefPoint,
                NewRefPoint,
                NewFirstPoint;

            // Reads DRAM voltage from hardware only to get its Vol6 index. If the read does not
            // match the table (index -1), DDR_V falls back to 60000.
            getVol((int)ItemPos.DRAM_V, ref tmpIndex, true);
            // Worked case: a DRAM reading of 120000 is Vol6 index 60, so DDR_V = 60000. That gives
            // Curpoint 59500 and NewFirstPoint 60000.
            DDR_V = tmpIndex >= 0 ? vt.Vol6[tmpIndex] / 2 : 60000;

            RefPoint = 1;
            Curpoint = DDR_V - 500;
            NewRefPoint = 128;
            NewFirstPoint = DDR_V;            

            // Both lists are cleared first so a rebuild replaces the old table. They must stay the
            // same length, because readers pair them by index.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            
            // Number of 500-steps from 12000 to Curpoint, plus one. With Curpoint 59500: (59500 -
            // 12000) / 500 + 1 = 96.
            int tmp1 = (int)((Curpoint - 12000) / 500) + 1;
            var val = tmp1;

            for (; val >= RefPoint; val--)
            {
                // Register values count down from tmp1 to 1 and are capped at 0x7F. With DDR_V
                // 60000 the cap is never reached, since tmp1 is 96. Entry values run from 12000 at
                // val 96 to 59500 at val 1.
                vt.DDRRef2ToSMBVal.Add(val > 0x7F ? 0x7F : val);
                vt.DDRRef2.Add(12000 + Math.Abs(((val - tmp1) * (Curpoint - 12000) / (RefPoint - tmp1))));
            }
           
            // Upper segment end register: (123500 - 60000) / 500 + 128 = 255 for DDR_V 60000.
            // Registers 128 to 255 then step from 60000 to 123500 by 500.
            int tmp2 = (int)((123500 - NewFirstPoint) / 500) + (int)NewRefPoint;
            val = (int)NewRefPoint;

            for (; val <= tmp2; val++)
            {
                // Registers above 0xFE are written as 0xFE, so with tmp2 = 255 the last two
                // entries share register 0xFE. A reverse lookup of 0xFE finds the first of them,
                // 123000.
                vt.DDRRef2ToSMBVal.Add(val > 0xFE ? 0xFE : val);
                vt.DDRRef2.Add(NewFirstPoint + Math.Abs(((val - NewRefPoint) * (123500 - NewFirstPoint) / (tmp2 - NewRefPoint))));
            }
        }        

        /// <summary>
        /// Fixed version of the DDR CTRL layout: registers 96 down to 1 give 12000 to 59500, and
        /// registers 128 to 255 give 60000 to 123500, in steps of 500 and with no clamping. No code
        /// in this class reads DDRRef3 back.
        /// </summary>
        void buildRefVolTable3()
        {
            int val;

            for (val = 96; val >= 1; val--)
            {
                vt.DDRRef3ToSMBVal.Add(val);
                vt.DDRRef3.Add(12000 + Math.Abs(((val - 96) * (59500 - 12000) / (1 - 96))));
            }

            for (val = 128; val <= 255; val++)
            {
                vt.DDRRef3ToSMBVal.Add(val);
                vt.DDRRef3.Add(60000 + Math.Abs(((val - 128) * (123500 - 60000) / (255 - 128))));
            }
        }

        /// <summary>
        /// Same layout as Vol4: registers 168 down to 129 give 60000 to 99000, and registers 0 to
        /// 100 give 100000 to 200000.
        /// </summary>
        void buildRefVolTable4()
        {
            int val;

            for (val = 168; val >= 129; val--)
            {
                vt.DDRRef4ToSMBVal.Add(val);
                vt.DDRRef4.Add(60000 + Math.Abs(((val - 168) * (99000 - 60000) / (129 - 168))));
            }

            for (val = 0; val <= 100; val++)
            {
                vt.DDRRef4ToSMBVal.Add(val);
                vt.DDRRef4.Add(100000 + Math.Abs((val - 0) * (200000 - 100000) / (100 - 0)));
            }
        }

        /// <summary>
        /// GT voltage list, like Vol1: a -1 entry, then 60000 to 172000 in steps of 500, for 226
        /// entries. 100000 is index 81. The loop also ends on exact equality with height.
        /// </summary>
        void buildRefVolTable5()
        {
            int width = 60000;
            int height = 172000;
            int lstVol = 0;
            int ith = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                lstVol = width + 500 * ith;                
                vt.DDRRef5.Add(lstVol);
                ith++;
            }
            while (lstVol != height);
        }

        /// <summary>
        /// Same layout as Vol4, in the PCH tables.
        /// </summary>
        void buildRefVolTable6()
        {
            int val;

            for (val = 168; val >= 129; val--)
            {
                vt.DDRRef6ToSMBVal.Add(val);
                vt.DDRRef6.Add(60000 + Math.Abs(((val - 168) * (99000 - 60000) / (129 - 168))));
            }

            for (val = 0; val <= 100; val++)
            {
                vt.DDRRef6ToSMBVal.Add(val);
                vt.DDRRef6.Add(100000 + Math.Abs((val - 0) * (200000 - 100000) / (100 - 0)));
            }
        }
        /// <summary>
        /// Same layout as Vol2: registers 45 down to 1 give 60000 to 104000, and registers 128 to
        /// 223 give 105000 to 200000.
        /// </summary>
        void buildRefVolTable7()
        {
            int val;

            for (val = 45; val >= 1; val--)
            {
                vt.DDRRef7ToSMBVal.Add(val);
                vt.DDRRef7.Add(60000 + Math.Abs(((val - 45) * (104000 - 60000) / (1 - 45))));
            }

            for (val = 128; val <= 223; val++)
            {
                vt.DDRRef7ToSMBVal.Add(val);
                vt.DDRRef7.Add(105000 + Math.Abs(((val - 128) * (200000 - 105000) / (223 - 128))));
            }
        }

        /// <summary>
        /// Registers 173 down to 129 give 60000 to 104000, and registers 0 to 95 give 105000 to
        /// 200000. Each step is 1000, for 141 entries.
        /// </summary>
        void buildRefVolTable8()
        {
            int val;

            for (val = 173; val >= 129; val--)
            {
                vt.DDRRef8ToSMBVal.Add(val);
                vt.DDRRef8.Add(60000 + Math.Abs(((val - 173) * (104000 - 60000) / (129 - 173))));
            }

            for (val = 0; val <= 95; val++)
            {
                vt.DDRRef8ToSMBVal.Add(val);
                vt.DDRRef8.Add(105000 + Math.Abs((val - 0) * (200000 - 105000) / (95 - 0)));
            }
        }

        /// <summary>
        /// Same layout as Vol3: registers 163 down to 129 give 60000 to 94000, and registers 0 to
        /// 105 give 95000 to 200000.
        /// </summary>
        void buildRefVolTable9()
        {
            int val;

            for (val = 163; val >= 129; val--)
            {
                vt.DDRRef9ToSMBVal.Add(val);
                vt.DDRRef9.Add(60000 + Math.Abs(((val - 163) * (94000 - 60000) / (129 - 163))));
            }

            for (val = 0; val <= 105; val++)
            {
                vt.DDRRef9ToSMBVal.Add(val);
                vt.DDRRef9.Add(95000 + Math.Abs((val - 0) * (200000 - 95000) / (105 - 0)));
            }
        }

        /// <summary>
        /// Registers 138 down to 129 give 320000 to 329000, and registers 0 to 80 give 330000 to
        /// 410000. That is 91 entries, with register 0 at index 10.
        /// </summary>
        void buildRefVolTable10()
        {
            int val;

            for (val = 138; val >= 129; val--)
            {
                vt.DDRRef10ToSMBVal.Add(val);
                vt.DDRRef10.Add(320000 + Math.Abs(((val - 138) * (329000 - 320000) / (129 - 138))));
            }

            for (val = 0; val <= 80; val++)
            {
                vt.DDRRef10ToSMBVal.Add(val);
                vt.DDRRef10.Add(330000 + Math.Abs((val - 0) * (410000 - 330000) / (80 - 0)));
            }
        } 
    
        /// <summary>
        /// Applies the table entry at index pos to the hardware for item Vol. pos must be valid for
        /// the table the case uses, or the list indexer throws. Register writes reverse getVol's
        /// folding so that the same byte is written back as read. Unknown items do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)ItemPos.RingRatio:
                    if (SystemInfor(((int)SYSTEMINFOR.RingRatio)) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                    
                
                case (int)ItemPos.CPU_V:
                    if (SystemInfor(((int)SYSTEMINFOR.CPU_V)) != "")
                    {
                        // CPU core voltage goes to up9506 as the table value itself, narrowed to
                        // int. The -1 entry at index 0 is passed through unchanged.
                        int CPU_Voltage = (int)vt.Vol1[pos];                        
                        up9506.setVCore(((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV), CPU_Voltage);
                    }
                    break;

                case (int)ItemPos.SA_V:
                    if (SystemInfor(((int)SYSTEMINFOR.SA_V)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL2_PORT), (vt.Vol2ToSMBVal[pos] == 0 ? 0x80 : vt.Vol2ToSMBVal[pos]));                    
                    break;

                case (int)ItemPos.IO_V:
                    if (SystemInfor(((int)SYSTEMINFOR.IO_V)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL3_PORT), (vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]));
                    break;

                case (int)ItemPos.VCCST_V:
                    if (SystemInfor(((int)SYSTEMINFOR.VccST_V)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT), (vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]));
                    break;

                case (int)ItemPos.PLLOC_V:
                    if (SystemInfor(((int)SYSTEMINFOR.PLLOC_V)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL5_PORT), (vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]));
                    break;                

                case (int)ItemPos.DRAM_V:
                    if (SystemInfor(((int)SYSTEMINFOR.DRAM_V)) != "")
                    {
                        int voltage = 0;
                        // Reads the current DRAM index from hardware so the change can be made in
                        // steps rather than one jump. If the reading is not in the table, voltage
                        // becomes pos and the loop below writes once.
                        getVol((int)ItemPos.DRAM_V, ref voltage, true);                        
                        if (voltage < 0)
                            voltage = pos;
                        if (pos >= voltage)
                        {
                            //change step
                            while (true)
                            {
                                // Steps up at most five indexes per write and stops on pos. From
                                // index 10 to 22 it writes 15, then 20, then 22. Each index is
                                // 1000, so each write changes the value by at most 5000.
                                voltage = pos > voltage + 0x05 ? voltage + 0x05 : pos;                                
                                // Register 128 (the 120000 entry) is written as 0, the reverse of
                                // getVol mapping a read of 0 to 128.
                                Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL6_PORT), (vt.Vol6ToSMBVal[voltage] == 0x80 ? 0 : vt.Vol6ToSMBVal[voltage]));
                                if (pos == voltage)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Same ramp downward: from 22 to 10 it writes 17, 12, then 10.
                                voltage = pos < voltage - 0x05 ? voltage - 0x05 : pos;
                                Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV), ((int)DEVICE_SLAVE_ADDRESS.VOL6_PORT), (vt.Vol6ToSMBVal[voltage] == 0x80 ? 0 : vt.Vol6ToSMBVal[voltage]));
                                if (pos == voltage)
                                {
                                    break;
                                }
                            }
                        }                        
                    }
                    break;

                case (int)ItemPos.DDRVREF:
                    // Sets a Super I/O GPIO output with fixed arguments before the reference
                    // write. This runs even when the item is unsupported and nothing is written to
                    // the bus.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(((int)SYSTEMINFOR.DDRREF1)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT), (vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]));
                    break;

                case (int)ItemPos.DDRCTRLREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(((int)SYSTEMINFOR.DDRREF2)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT), (vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;

                case (int)ItemPos.DDRDATAREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(((int)SYSTEMINFOR.DDRREF3)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT), (vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;

                case (int)ItemPos.DDR0CKEVREF:
                    if (SystemInfor(((int)SYSTEMINFOR.DDRREF4)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT), (vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    break;

                case (int)ItemPos.GT_V:
                    if (SystemInfor(((int)SYSTEMINFOR.GT_V)) != "")
                    {
                        // GT voltage is sent as the DDRRef5 value itself through up9506, like
                        // CPU_V.
                        int GT_V = (int)vt.DDRRef5[pos];
                        up9506.setVccGT(((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV), GT_V);
                        
                    }
                    break;

                case (int)ItemPos.PCH_V:
                    if (SystemInfor(((int)SYSTEMINFOR.PCH_V)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT), (vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]));
                    break;

                case (int)ItemPos.MCXR_V:
                    if (SystemInfor(((int)SYSTEMINFOR.MC_v)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT), (vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    break;

                case (int)ItemPos.VPPDDRAB_V:
                    if (SystemInfor(((int)SYSTEMINFOR.VPPDDRAB_V)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT), (vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    break;

                case (int)ItemPos.VDDQAB_V:
                    if (SystemInfor(((int)SYSTEMINFOR.VDDQAB_V)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT), (vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]));
                    break;

                case (int)ItemPos.VPPDDRCD_V:
                    if (SystemInfor(((int)SYSTEMINFOR.VPPDDRCD_V)) != "")
                        Class_MSISMBService.ByteWrite(((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV), ((int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT), (vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]));
                    break;

                case (int)ItemPos.CPUVTT_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.CPUVTT_VOFF)) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)ItemPos.GT_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.GT_VOFF)) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)ItemPos.PCH_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.PCH_VOFF)) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)ItemPos.PLLOC_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.PLLOC_VOFF)) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)ItemPos.DRAM_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.DRAM_VOFF)) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)ItemPos.SA_VOFF:
                    if (SystemInfor(((int)SYSTEMINFOR.SA_VOFF)) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
                
        /// <summary>
        /// Returns a label or flag for each SYSTEMINFOR index. A non-empty string marks the item as
        /// present on this board, and buildTable, getVol and setVol check for that. The index
        /// argument is not used, and indexes with no case return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sysinfor = "";
            byte strTmp = 0;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_TYPE:
                    sysinfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.CHIPSET_INFO:
                    sysinfor = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_VENDOR:
                    sysinfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.MAINBOARD_VENDOR:
                    sysinfor = sMB;
                    break;
                case (int)SYSTEMINFOR.MAINBOARD_INDEX:
                    sysinfor = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SUPERIO_VENDOR:
                    sysinfor = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    // The ring item disappears while CPU.LockMailBox() is true. This one check
                    // hides it from buildTable, getVol and setVol as well.
                    sysinfor = (CPU.LockMailBox() ? "" : "Ring Ratio");
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    sysinfor = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GT_MULTI:
                    sysinfor = "1";
                    break;
                case (int)SYSTEMINFOR.GT_RATION:
                    sysinfor = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // Base clock, CPU core voltage, GT voltage and OptiFan support exist only when
                    // the board string sMB contains "Z3".
                    sysinfor = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.MemoryRatio:
                    sysinfor = "1";
                    break;
                case (int)SYSTEMINFOR.MemoryTiming:
                    sysinfor = "1";
                    break;
                case (int) SYSTEMINFOR.CPU_V:
                    sysinfor = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    sysinfor = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    sysinfor = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.VccST_V:
                    // Cases that only break leave the string empty, so those items are
                    // unsupported, and their tables and hardware paths stay unused.
                    break;
                case (int)SYSTEMINFOR.PLLOC_V:
                    sysinfor = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    sysinfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDRVREF:
                    sysinfor = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                    break;
                case (int)SYSTEMINFOR.DDRREF2:
                    break;
                case (int)SYSTEMINFOR.DDRREF3:
                    break;
                case (int)SYSTEMINFOR.DDRREF4:
                    break;
                case (int)SYSTEMINFOR.GT_V:
                    sysinfor = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    break;
                case (int)SYSTEMINFOR.MC_v:
                    sysinfor = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.VPPDDRAB_V:
                    sysinfor = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.VDDQAB_V:
                    break;
                case (int)SYSTEMINFOR.VPPDDRCD_V:
                    break;
                case (int)SYSTEMINFOR.CPUVTT_VOFF:
                    break;
                case (int)SYSTEMINFOR.GT_VOFF:
                    break;
                case (int)SYSTEMINFOR.PCH_VOFF:
                    break;
                case (int)SYSTEMINFOR.PLLOC_VOFF:
                    break;
                case (int)SYSTEMINFOR.DRAM_VOFF:
                    break;
                case (int)SYSTEMINFOR.SA_VOFF:
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPU_V:
                    break;
                case (int)SYSTEMINFOR.HW_Item_DRAM_V:
                    sysinfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_DRAM_IO_V:
                    sysinfor = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPU_SA_V:
                    sysinfor = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_PCH_V:
                    sysinfor = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPU_NB_V:
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYSTEM_DRAM_V:
                    break;
                case (int)SYSTEMINFOR.System_Fan_Threashold:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_1:
                    sysinfor = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PUMP_FAN_1:
                    sysinfor = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.System_FAN_1:
                    sysinfor = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.System_FAN_2:
                    sysinfor = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.System_FAN_3:
                    sysinfor = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.System_FAN_4:
                    sysinfor = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.System_FAN_5:
                    sysinfor = "SYS fan 5";
                    break;
                case (int)SYSTEMINFOR.CPU_SPEED:
                    sysinfor = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_OPT_FAN:
                    sysinfor = "1";
                    break;
                case (int)SYSTEMINFOR.OptiFanSupport:
                    sysinfor = (sMB.Contains("Z3")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.System_OPT_SS_FAN:
                    sysinfor = "";
                    break;
                case (int)SYSTEMINFOR.CPU_temp:
                    sysinfor = "CPU";
                    break;
                case (int)SYSTEMINFOR.CPUSOCKET_temp:
                    sysinfor = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.System_temp:
                    sysinfor = "System";
                    break;
                case (int)SYSTEMINFOR.MOS_temp:
                    sysinfor = "MOS";
                    break;
                case (int)SYSTEMINFOR.A_XMP_support:
                    break;
                case (int)SYSTEMINFOR.ECC_Support:
                    sysinfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.Memory_Information_index:
                    break;
                case (int)SYSTEMINFOR.LAN_ITEM:
                    sysinfor = "Realtek";
                    break;
                case (int)SYSTEMINFOR.OC_Market:
                    sysinfor = "1";
                    break;
                case ((int)SYSTEMINFOR.LowPowerMode_Support):
                    // Low power mode is enabled only when bit 7 of the byte is set. Shifting right
                    // by 7 leaves just that bit, so 0x80 through 0xFF give "1".
                    strTmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sysinfor = ((strTmp >> 7) == 1) ? "1" : "";
                    break;
                case ((int)SYSTEMINFOR.NV_FRBEnable):
                    strTmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6 (0x40) and shifts it down. 0x40 or 0xC0 give "1", and 0x80
                    // gives "".
                    strTmp = (byte)(strTmp & 0x40);
                    sysinfor = ((strTmp >> 6) == 1) ? "1" : "";
                    break;
            }

            return sysinfor;
        }

        /// <summary>
        /// Returns the display label for an OC or monitor item, mostly through WPF resource keys.
        /// The conditions match SystemInfor: the ring label depends on the mailbox lock, and the
        /// CPU core and GT labels on "Z3". FindResource throws if a key is missing from the
        /// application's resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string sysinfor = "";
            
            switch (info)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    sysinfor = (CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio"));
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    sysinfor = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.SA_V:
                    sysinfor = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.IO_V:
                    sysinfor = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.VccST_V:
                    break;
                case (int)SYSTEMINFOR.PLLOC_V:
                    sysinfor = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    sysinfor = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.DDRVREF:
                    // DDR VREF is the only voltage label given as a literal string rather than a
                    // resource lookup.
                    sysinfor = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                    break;
                case (int)SYSTEMINFOR.DDRREF2:
                    break;
                case (int)SYSTEMINFOR.DDRREF3:
                    break;
                case (int)SYSTEMINFOR.DDRREF4:
                    break;
                case (int)SYSTEMINFOR.GT_V:
                    sysinfor = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    break;
                case (int)SYSTEMINFOR.MC_v:
                    sysinfor = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.VPPDDRAB_V:
                    sysinfor = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.VDDQAB_V:
                    break;
                case (int)SYSTEMINFOR.VPPDDRCD_V:
                    break;
                case (int)SYSTEMINFOR.CPUVTT_VOFF:
                    break;
                case (int)SYSTEMINFOR.GT_VOFF:
                    break;
                case (int)SYSTEMINFOR.PCH_VOFF:
                    break;
                case (int)SYSTEMINFOR.PLLOC_VOFF:
                    break;

                case (int)SYSTEMINFOR.DRAM_VOFF:
                    break;
                case (int)SYSTEMINFOR.SA_VOFF:
                    break;

                case (int)SYSTEMINFOR.HW_Item_CPU_V:
                    break;
                case (int)SYSTEMINFOR.HW_Item_DRAM_V:
                    sysinfor = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_DRAM_IO_V:
                    sysinfor = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPU_SA_V:
                    sysinfor = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_PCH_V:
                    sysinfor = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HW_Item_CPU_NB_V:
                    break;
                case (int)SYSTEMINFOR.HW_Item_SYSTEM_DRAM_V:
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_1:
                    sysinfor = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PUMP_FAN_1:
                    sysinfor = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.System_FAN_1:
                    sysinfor = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.System_FAN_2:
                    sysinfor = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.System_FAN_3:
                    sysinfor = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.System_FAN_4:
                    sysinfor = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.System_FAN_5:
                    sysinfor = "SYS fan 5";
                    break;
                case (int)SYSTEMINFOR.CPU_temp:
                    // The temperature and fan labels are fixed English text. Only the system
                    // temperature label comes from resources.
                    sysinfor = "CPU core";
                    break;
                case (int)SYSTEMINFOR.CPUSOCKET_temp:
                    sysinfor = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.System_temp:
                    sysinfor = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.MOS_temp:
                    sysinfor = "MOS";
                    break;
                    
                case (int)SYSTEMINFOR.GT_MULTI:
                    break;
                case (int)SYSTEMINFOR.GT_RATION:
                    break;
                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.MemoryRatio:
                    break;
                case (int)SYSTEMINFOR.MemoryTiming:
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    break;

                case (int)SYSTEMINFOR.CPU_VENDOR:
                    break;
                case (int)SYSTEMINFOR.MAINBOARD_VENDOR:
                    break;
                case (int)SYSTEMINFOR.MAINBOARD_INDEX:
                    break;
                case (int)SYSTEMINFOR.SUPERIO_VENDOR:
                    break;
                case (int)SYSTEMINFOR.CPU_TYPE:
                    break;
                case (int)SYSTEMINFOR.OptiFanSupport:
                    break;
                case (int)SYSTEMINFOR.A_XMP_support:
                    break;
                case (int)SYSTEMINFOR.ECC_Support:
                    break;
                case (int)SYSTEMINFOR.CPU_SPEED:
                    break;
                case (int)SYSTEMINFOR.CPU_OPT_FAN:
                    break;
                case (int)SYSTEMINFOR.System_OPT_SS_FAN:
                    break;
                case (int)SYSTEMINFOR.System_SPEED:
                    break;
                case (int)SYSTEMINFOR.Memory_Information_index:
                    break;
                case (int)SYSTEMINFOR.System_Fan_Threashold:
                    break;
                case (int)SYSTEMINFOR.LAN_ITEM:
                    break;
                case (int)SYSTEMINFOR.OC_Market:
                    break;
                case (int)SYSTEMINFOR.CHIPSET_INFO:
                    break;
                case (int)SYSTEMINFOR.AMD_TDC_Support:
                    break;
                case (int)SYSTEMINFOR.XMP_Setting_Item:
                    break;
                case (int)SYSTEMINFOR.Voltage_Setting_Item:
                    break;
                case (int)SYSTEMINFOR.Easy_Turbo_Item:
                    break;
                case (int)SYSTEMINFOR.Memory_Timing_Eenable:
                    break;
                case (int)SYSTEMINFOR.PCIE_Generation:
                    break;
                case (int)SYSTEMINFOR.MemoryInfo_Item_1:
                    break;
                case (int)SYSTEMINFOR.MemoryInfo_Item_2:
                    break;
                case (int)SYSTEMINFOR.LowPowerMode_Support:
                    break;
            }
            return sysinfor;
        }
        /// <summary>
        /// Item codes for getVol, setVol, getVolDefault and the warning methods. The codes are
        /// separate from SYSTEMINFOR, so each case converts between the two. Numbering starts at
        /// 23900000 and counts up in declaration order, so inserting a member renumbers every code
        /// after it.
        /// </summary>
        public enum ItemPos
        {
            DDRVREF = 23900000,
            DDRCTRLREF,
            DDRDATAREF,
            DDR0CKEVREF,
            GT_V,
            PCH_V,
            MCXR_V,
            VPPDDRAB_V,
            CPUVTT_VOFF,
            GT_VOFF,
            PCH_VOFF,
            PLLOC_VOFF,
            DRAM_VOFF,
            SA_VOFF,
            RingRatio,
            DRAM_V,
            CPU_V,
            SA_V,
            IO_V,
            VCCST_V,
            PLLOC_V,
            VDDQAB_V,
            VPPDDRCD_V,
            HW_Item_CPU_V,
            HW_Item_DRAM_V,
            HW_Item_DRAM_IO_V,
            HW_Item_CPU_SA_V,
            HW_Item_PCH_V,
            HW_Item_CPU_NB_V,
            HW_Item_SYSTEM_DRAM_V,
            CPURatio,
            GT_MULTI,
            CPUOC
        }
    }
}
