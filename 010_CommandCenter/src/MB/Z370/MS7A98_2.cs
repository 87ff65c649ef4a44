/*
 * Controls and monitors one mainboard model. It builds lookup tables that pair each adjustable
 * voltage with the raw register codes written by ByteWrite, reads sensors through the Super I/O
 * service, and answers the label queries the rest of the program uses to decide which items to
 * show. The constructor reads board straps first, then fills the tables in parallel through
 * buildTable, and only then reads the DRAM frequency used for defaults. getVol, setVol,
 * getVolDefault, IsWarningLevel and getWarningLevel all work in table indexes, so one position
 * names the same entry in a value list and in its matching code list. Hardware access is gated on
 * SystemInfor returning a non-empty string for the item, and values are scaled so that getVol
 * divides by 100000 (120000 reads back as 1.2).
 */
using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.MB.Z370;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z370
{
    /// <summary>
    /// Overrides Mainboard members. The cached m_ readings, the vt tables, sMB, pv3203 and read_INI
    /// used here are not declared in this class, so they come from Mainboard. Each getter stores
    /// its last reading in an m_ field, so a call without bHWAction returns the cached value and
    /// does not touch hardware.
    /// </summary>
    class MS7A98_2 : Mainboard
    {
        #region Interface supperclass method

        /// <summary>
        /// Cleared when GPIO GPP_G.G_21 reads true. While it is false, SystemInfor and OC_HW_Item
        /// return empty strings for the PLL and ST V6 items, and buildTable skips their tables
        /// because it checks the same SystemInfor result.
        /// </summary>
        bool bSeparate = false;
        /// <summary>
        /// True when hw_getGPIO(8, 0) returns 1. It selects the second register layout in
        /// buildVolTable3, 4 and 5 and in buildRefVolTable9, so it has to be set before the
        /// constructor starts the parallel table build.
        /// </summary>
        bool bGP80 = false;
        /// <summary>
        /// Set under thisLock when Vol6 is filled, so buildVolTable6 fills it only once.
        /// </summary>
        bool bBuildVol6 = false;
        /// <summary>
        /// True when register 0x24 at address 0xE0 reads 0 or 0xFF. Core voltage reads and writes
        /// then go to VOL1_2_SLV instead of VOL1_SLV. VOL1_SLV is the same number as 0xE0.
        /// </summary>
        bool newVCore = false;
        /// <summary>
        /// DRAM frequency, taken once at the end of the constructor. getVolDefault compares it with
        /// 2290 for the SA default and with 2300 for the IO default. It is still 0 while the tables
        /// are being built.
        /// </summary>
        float fdramfreq = 0;
        /// <summary>
        /// Lock for bBuildVol6 and for filling Vol6. buildVolTable6 can be entered from two
        /// parallel buildTable calls: directly for I_VOL_DRAM, and through buildRefVolTable2 for
        /// I_VOL_REF_CPU_DQ_A.
        /// </summary>
        object thisLock = new Object();

        /// <summary>
        /// The order of steps matters. The strap flags bGP80, bSeparate and newVCore are read first
        /// because the table builders and the SystemInfor gates depend on them. The tables are
        /// built next, and fdramfreq is read last.
        /// </summary>
        public MS7A98_2()
        {
            int RegValue;
            int RegNew;
            double CPUFreqNonTurbo;
            // Read-modify-write that sets bit 7 of Super I/O register 0x2A and leaves the other
            // bits as they were; for example 0x15 becomes 0x95.
            RegValue = Class_PELRAVELSuperIOService.hw_ReadSuperIO(0x2A);
            RegNew = RegValue | 128;
            Class_PELRAVELSuperIOService.hw_WriteSuperIO(0x2A, RegNew);
            int iGP80 = Class_PELRAVELSuperIOService.hw_getGPIO(8, 0);
            bGP80 = iGP80 == 1;
            // When G_21 reads true, bSeparate is false, so PLL voltage and ST V6 voltage are
            // reported as unsupported.
            if (Class_PELRAVELCommService.GetIntelGPIO(CommandCenter.Class.Class_PELRAVELCommService.GPP_G.G_21) == true) bSeparate = false; else bSeparate = true;
            byte byteValue = (byte)Class_MSISMBService.ByteRead(0xE0, 0x24);
            if (byteValue == 0 || byteValue == 0xff)  newVCore = true; else newVCore = false;
            int start = 0;
            int total = 32;
            // Runs buildTable for indexes 0 to 31 at the same time. Start is inclusive and total
            // is exclusive, so there are 32 calls. Each index is cast to SYSTEMINFOR only to print
            // its name in the log. Each builder appends to its own vt lists; Vol6 is the one list
            // two indexes can reach, and thisLock covers it.
            Action<int> action = (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()));
                buildTable(i);
            };
            // Parallel.For returns only after every call has finished, so the tables are complete
            // before the DRAM frequency is read. An exception thrown by any builder comes out here
            // as an AggregateException and stops construction.
            Parallel.For(start, total, action);
            CPUFreqNonTurbo = 0;
            // GetDRAMFrequency fills CPUFreqNonTurbo through the ref argument; only the returned
            // DRAM frequency is kept, narrowed to float.
            fdramfreq = (float)GetDRAMFrequency(ref CPUFreqNonTurbo, getCPUClock(true));
        }

        /// <summary>
        /// With bHWAction it reads channel 128 and scales by 96/8 and then 1/10000; for example raw
        /// 100 gives 100/8*96/10000 = 0.12. Without bHWAction it returns the cached
        /// m_CPUSensorVolt.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int nTryTime = 0;

                // Readings that are not positive are retried. After six such readings, the seventh
                // pass sets the value to 1 whatever it read, so the loop runs at most seven times.
                do
                {
                    m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(128) / 8f * 96) / 10000f;
                    if (nTryTime > 5)
                    {
                        m_CPUSensorVolt = 1;
                        break;
                    }
                    nTryTime++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;

        }

        /// <summary>
        /// Returns a temperature for one SYSTEMINFOR item, or 0 for an item without a case. A fresh
        /// read happens only with bHWAction and when SystemInfor names the item. CPU core
        /// temperature and Tjmax skip the cache and are read from the CPU service on every call.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int nTemp = 0;


            switch (Temp)
            {
                case (int)SYSTEMINFOR.I_SYS_TEMP1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_SYS_TEMP1) != "")
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        // A CPU reading of exactly 0 or 255 falls back to Tjmax minus the core
                        // temperature value; for example 100 and 35 give 65. Any other reading is
                        // stored as it is.
                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                            m_CPUTemp = (int)Class_MSICPUService.getCPUCoreTempTjmax() - (int)Class_MSICPUService.getCPUCoreTemp();
                    }
                    nTemp = m_CPUTemp;
                    break;

                case (int)SYSTEMINFOR.I_PCH_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_PCH_TEMP) != "")
                    {
                        nTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        // A reading of 255 or more is dropped and the previous cached value is
                        // kept. The cases below follow the same rule.
                        m_SYSTemp = nTemp < 255 ? nTemp : m_SYSTemp;
                    }
                    nTemp = m_SYSTemp;
                    break;

                case (int)SYSTEMINFOR.I_MOS_TEMP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_MOS_TEMP) != "")
                    {
                        nTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = nTemp < 255 ? nTemp : m_NBTemp;
                    }
                    nTemp = m_NBTemp;
                    break;

                case (int)SYSTEMINFOR.I_SYS_TEMP2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_SYS_TEMP2) != "")
                    {
                        nTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = nTemp < 255 ? nTemp : m_SYSTemp2;
                    }
                    nTemp = m_SYSTemp2;
                    break;

                case (int)SYSTEMINFOR.I_PCIEX1_TEMP:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_PCIEX1_TEMP) != "")
                    {
                        // The PCIE 1, PCIE 4 and M.2 sensors use hw_GetOtherVINVoltage inputs 3, 5
                        // and 4 instead of hw_GetnVolt channels.
                        nTemp = Class_PELRAVELSuperIOService.hw_GetOtherVINVoltage(3);
                        m_SYSTemp3 = nTemp < 255 ? nTemp : m_SYSTemp3;
                    }

                    nTemp = m_SYSTemp3;
                    break;

                case (int)SYSTEMINFOR.I_PCIEX4_TEMP:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_PCIEX4_TEMP) != "")
                    {
                        nTemp = Class_PELRAVELSuperIOService.hw_GetOtherVINVoltage(5);
                        m_SYSTemp4 = nTemp < 255 ? nTemp : m_SYSTemp4;
                    }
                    nTemp = m_SYSTemp4;
                    break;

                case (int)SYSTEMINFOR.I_M2_TEMP:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_M2_TEMP) != "")
                    {
                        nTemp = Class_PELRAVELSuperIOService.hw_GetOtherVINVoltage(4);
                        m_SYSTemp5 = nTemp < 255 ? nTemp : m_SYSTemp5;
                    }

                    nTemp = m_SYSTemp5;
                    break;

                case (int)SYSTEMINFOR.I_T_SEN1:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_T_SEN1) != "")
                    {
                        // T SEN 1 to 3 read fixed hw_GetnVolt channels 146, 147 and 148.
                        nTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(146);
                        m_SYSTemp6 = nTemp < 255 ? nTemp : m_SYSTemp6;
                    }

                    nTemp = m_SYSTemp6;
                    break;

                case (int)SYSTEMINFOR.I_T_SEN2:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_T_SEN2) != "")
                    {
                        nTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(147);
                        m_SYSTemp7 = nTemp < 255 ? nTemp : m_SYSTemp7;
                    }

                    nTemp = m_SYSTemp7;
                    break;

                case (int)SYSTEMINFOR.I_T_SEN3:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_T_SEN3) != "")
                    {
                        nTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(148);
                        m_SYSTemp8 = nTemp < 255 ? nTemp : m_SYSTemp8;
                    }

                    nTemp = m_SYSTemp8;
                    break;

                case (int)SYSTEMINFOR.I_CPU_TEMP:

                    // Read on every call, even when bHWAction is false.
                    nTemp = (int)Class_MSICPUService.getCPUCoreTemp();
                    break;

                case (int)SYSTEMINFOR.I_CPU_TJMAX:

                    nTemp = (int)Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return nTemp;
        }

        /// <summary>
        /// Returns the item's value divided by 100000 and sets pos1 to the value's index in the
        /// item's table. pos1 starts at 0 and changes only on a fresh read, so a cached answer
        /// comes back with pos1 at 0. In the register-code cases, a fresh read whose code is not in
        /// the table sets pos1 to -1 and keeps the previous cached value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {

            float nVol = 0; //輸出電壓
            byte sval = 0; //SMBVal
            // BIOS is a scratch list for GetBIOS, and bFind reports whether the setting was found.
            List<string> BIOS = new List<string>();
            string strRingRatio = "";
            bool bFind = false;
            pos1 = 0;
            switch (Vol)
            {
                case (int)INFORMATION_ITEM.VOL_RING:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_RING) != "")
                    {
                        #region "VOL_RING"
                        // An INI value in section VOL, key Ring, takes priority. If it is blank,
                        // the BIOS setting "Ring Ratio" is used, and -1 stands in when that
                        // setting is missing or fails to parse.
                        strRingRatio = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strRingRatio))
                        {
                            strRingRatio = Class_MSIBIOSDataService.GetBIOS(ref BIOS, "Ring Ratio", ref bFind);
                            if (bFind)
                            {
                                try
                                {
                                    nVol = Class_LogMessage.StringToInt(strRingRatio);
                                }
                                catch (Exception) //不明原因 有些板子會跳出Format Exception 故加try
                                {
                                    nVol = -1;
                                }
                            }
                            else
                            {
                                nVol = -1;
                            }
                        }
                        else
                        {
                            // Convert.ToInt16 throws FormatException for non-numeric text and
                            // OverflowException for numbers outside -32768 to 32767.
                            nVol = Convert.ToInt16(strRingRatio);
                        }

                        // pos1 is the ratio's index in RingRatio, or -1 if it is absent. The
                        // index, not the ratio, is what gets divided on return; for example index
                        // 12 returns 0.00012.
                        pos1 = vt.RingRatio.IndexOf(nVol);
                        #endregion
                    }
                    nVol = pos1;
                    break;

                case (int)INFORMATION_ITEM.VOL_CORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_CORE) != "")
                    {
                        #region VOL_V1
                        int rVID, rVID2;

                        // Core voltage is split over two registers. The VID register gives whole
                        // steps of 10, and bit 7 of register 0xE5 adds a half step of 5; the sum
                        // is then multiplied by 100.
                        rVID = Class_MSISMBService.ByteRead(newVCore ? (int)DEVICE_SLAVE_ADDRESS.VOL1_2_SLV : (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        rVID2 = Class_MSISMBService.ByteRead(newVCore ? (int)DEVICE_SLAVE_ADDRESS.VOL1_2_SLV : (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);

                        // Example: VID 120 with bit 7 set gives (1200 + 5) * 100 = 120500, which
                        // is returned as 1.205. VID 120 with bit 7 clear gives 120000.
                        m_Vol1 = (((rVID & 0xFF) * 10 + ((rVID2 & 0x80) >> 7) * 5) * 100);
                        // A zero reading becomes -1, which is also the first entry buildVolTable1
                        // puts in Vol1; setVol writes VID 0 for that entry, so the round trip
                        // holds.
                        m_Vol1 = m_Vol1 == 0 ? -1 : m_Vol1;
                        // Snaps the reading to the Vol1 entry with the smallest GetVoltageDiscount
                        // key. OrderBy is stable, so ties go to the earlier entry. IndexOf then
                        // gives that entry's position, and the same entry becomes the cached
                        // value.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                        #endregion
                    }
                    nVol = m_Vol1;
                    break;
                case (int)INFORMATION_ITEM.VOL_SA:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_SA) != "")
                    {
                        #region VOL_V2
                        // Register 68 of pv3203 is multiplied by 100 to undo the division by 100
                        // that setVol applies when writing it. The result then snaps to Vol2 the
                        // same way as the core voltage. VOL2_SLV has the same number, 68.
                        m_Vol2 = pv3203.getVolReg(68) * 100;
                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                        #endregion
                    }
                    nVol = m_Vol2;
                    break;

                case (int)INFORMATION_ITEM.VOL_IO:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_IO) != "")
                    {
                        #region V3
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));

                        // A register code of 0x80 is treated as 0 before the lookup. Vol3 has no
                        // 0x80 code, so a read of 0x80 resolves to the code-0 entry.
                        if (sval == 0x80)
                            sval = 0;

                        // Vol3ToSMBVal holds register codes and Vol3 holds voltages at the same
                        // index. For example code 0 is index 35, 95000, in the default layout, and
                        // index 65, 125000, when bGP80 is set.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                        #endregion
                    }
                    nVol = m_Vol3;
                    break;

                case (int)INFORMATION_ITEM.VOL_PLL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_PLL) != "")
                    {
                        #region V4
                        //20181218 0x2a port 3 --> port2
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x02));

                        if (sval == 0x80)
                            sval = 0;

                        // In Vol4, code 0 maps to 100000 in the default layout and to 140000 when
                        // bGP80 is set.
                        pos1 = vt.Vol4ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                        #endregion
                    }
                    nVol = m_Vol4;
                    break;

                case (int)INFORMATION_ITEM.VOL_PLL_OC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_PLL_OC) != "")
                    {
                        #region V5
                        //20181218 0x26 port 2 --> port 3
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));

                        if (sval == 0x80)
                            sval = 0;

                        // Vol5 uses the same layout as Vol4, so code 0 also maps to 100000, or to
                        // 140000 with bGP80.
                        pos1 = vt.Vol5ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                        #endregion
                    }
                    nVol = m_Vol5;
                    break;

                case (int)INFORMATION_ITEM.VOL_DRAM:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_DRAM) != "")
                    {
                        #region V6                        

                        // DRAM voltage comes from register 66 of pv3203, multiplied by 100, and
                        // snaps to Vol6. buildRefVolTable2 calls this case to center the DQ VREF
                        // tables on the current DRAM voltage.
                        m_Vol6 = pv3203.getVolReg(66) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                        #endregion
                    }
                    nVol = m_Vol6;
                    break;

                case (int)INFORMATION_ITEM.VOL_REF_VPP_CPU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_REF_VPP_CPU) != "")
                    {
                        #region "VOL_REF_VPP_CPU"
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));

                        if (sval == 0x80)
                            sval = 0;

                        // In DDRRef, code 0 is index 126, which is 250000; codes 254 down to 129
                        // cover 124000 to 249000.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                        #endregion
                    }
                    nVol = m_RefVol1;

                    break;

                case (int)INFORMATION_ITEM.VOL_REF_CPU_DQ_A:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_A) != "")
                    {
                        #region "VOL_REF_CPU_DQ_A"
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));

                        // Here the mapping runs the other way: a read of 0 becomes 0x80.
                        // DDRRef2ToSMBVal holds 128 for its half-DRAM entry and setVol writes 0
                        // for that code. For example, with DRAM at 120000 a read of 0 resolves to
                        // 60000.
                        if (sval == 0)
                            sval = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                        #endregion
                    }
                    nVol = m_RefVol2;

                    break;

                case (int)INFORMATION_ITEM.VOL_REF_CPU_DQ_B:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_B) != "")
                    {
                        #region "VOL_REF_CPU_DQ_B"
                        // Channel B uses register 2 of the same device and looks its code up in
                        // DDRRef2, the same table as channel A.
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));

                        if (sval == 0)
                            sval = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                        #endregion
                    }
                    nVol = m_RefVol3;

                    break;

                case (int)INFORMATION_ITEM.VOL_REF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_REF) != "")
                    {
                        #region "VOL_REF"
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x01));

                        if (sval == 0x80)
                            sval = 0;

                        // In DDRRef4, code 0 maps to 105000, index 45, and codes 173 down to 129
                        // cover 60000 to 104000.
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                        #endregion
                    }
                    nVol = m_RefVol4;

                    break;
                case (int)INFORMATION_ITEM.VOL_GT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_GT) != "")
                    {
                        #region V_V5
                        int rVID, rVID2;

                        // Uses the same two-register split as the core voltage, but the half step
                        // is bit 6 (0x40) of register 0xE5 on REFVOL5_SLV. For example VID 100
                        // with bit 6 clear is 100000.
                        rVID = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        rVID2 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 0xE5);
                        m_RefVol5 = (((rVID & 0xFF) * 10 + ((rVID2 & 0x40) >> 6) * 5) * 100);
                        m_RefVol5 = m_RefVol5 == 0 ? -1 : m_RefVol5;

                        // Snaps to DDRRef5, which has the same layout as Vol1, including the
                        // leading -1 that a zero reading maps to.
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                        #endregion
                    }
                    nVol = m_RefVol5;

                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_1) != "")
                    {
                        #region V_V6
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));

                        if (sval == 0x80)
                            sval = 0;

                        // DDRRef6 has the DDRRef4 layout, so code 0 resolves to 105000.
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                        #endregion
                    }
                    nVol = m_RefVol6;
                    break;

                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_2) != "")
                    {
                        #region V_V7
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));

                        if (sval == 0x80)
                            sval = 0;

                        // In DDRRef7, code 0 resolves to 100000, and codes 168 down to 129 cover
                        // 60000 to 99000; DDRRef8 below uses the same layout.
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                        #endregion
                    }
                    nVol = m_RefVol7;
                    break;

                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_3) != "")
                    {
                        #region V_V8
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));

                        if (sval == 0x80)
                            sval = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                        #endregion
                    }
                    nVol = m_RefVol8;
                    break;

                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_4) != "")
                    {
                        #region V_V9
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x03));

                        if (sval == 0x80)
                            sval = 0;

                        // DDRRef9 follows bGP80: code 0 is 95000 by default and 140000 with the
                        // strap set.
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                        #endregion
                    }
                    nVol = m_RefVol9;
                    break;

                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_5) != "")
                    {
                        #region V_V10
                        sval = System.Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));

                        if (sval == 0x80)
                            sval = 0;

                        // In DDRRef10, code 0 is 330000 and codes 138 down to 129 cover 320000 to
                        // 329000.
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(sval);

                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                        #endregion
                    }
                    nVol = m_RefVol10;
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_CORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_CORE) != "")
                    {
                        // getVolOffset and setVolOffset take an index that does not follow the
                        // enum order: core 0, ring 1, GT 2, SA 3, IO 4, CLR SA 5. getVol and
                        // setVol use the same pairing. pos1 is the offset's place in a 0 to 99000
                        // table, that is, value / 100.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    nVol = m_VolOffset1;
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_GT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_GT) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    nVol = m_VolOffset2;
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_RING:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_RING) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    nVol = m_VolOffset3;
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_SA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_SA) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    nVol = m_VolOffset4;
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_IO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_IO) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    nVol = m_VolOffset5;
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_CLR_SA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_CLR_SA) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    nVol = m_VolOffset6;
                    break;
                #region Recently Added
                case (int)INFORMATION_ITEM.VOL_OFFSET_BCLK:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_PCIE) != "")
                    {
                        // These monitor-only items read raw Super I/O channels without a table, so
                        // pos1 stays 0. The value is multiplied by 100 here and divided by 100000
                        // on return, which is raw / 1000; for example 1200 reads as 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    nVol = m_HWVol1 * 100;
                    break;
                case (int)INFORMATION_ITEM.VOL_OFFSET_PCIE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_VIN5) != "")
                    {
                        // Up to seven reads while the result is not positive. Unlike
                        // getCPUSensorVolt, the last reading is kept even if it is still zero or
                        // negative.
                        int tryTime = 0;

                        do
                        {
                            // Channel 141 is doubled before scaling, so a raw 600 reports 1.2. The
                            // two hw_GetOtherVINVoltage cases below double in the same way.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (tryTime > 5)
                            {
                                break;
                            }
                            tryTime++;
                        } while (m_HWVol2 <= 0);

                    }
                    nVol = m_HWVol2 * 100;
                    break;
                case (int)INFORMATION_ITEM.VOL_VIN5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_VIN6) != "")
                    {
                        int tryTime = 0;

                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetOtherVINVoltage(0) * 2;
                            if (tryTime > 5)
                            {
                                break;
                            }
                            tryTime++;
                        } while (m_HWVol3 <= 0);

                    }
                    nVol = m_HWVol3 * 100;
                    break;

                case (int)INFORMATION_ITEM.VOL_VIN6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_VCCIO) != "")
                    {
                        int tryTime = 0;

                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetOtherVINVoltage(1) * 2;
                            if (tryTime > 5)
                            {
                                break;
                            }
                            tryTime++;
                        } while (m_HWVol4 <= 0);

                    }
                    nVol = m_HWVol4 * 100;
                    break;
                case (int)INFORMATION_ITEM.VOL_VCCIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_VCCST) != "")
                    {
                        int tryTime = 0;

                        do
                        {
                            // Channel 140 is used without doubling. VOL_VCCST and VOL_PCH below
                            // both read channel 134.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (tryTime > 5)
                            {
                                break;
                            }
                            tryTime++;
                        } while (m_HWVol5 <= 0);

                    }
                    nVol = m_HWVol5 * 100;
                    break;
                case (int)INFORMATION_ITEM.VOL_VCCST:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_VCCSA) != "")
                    {
                        int tryTime = 0;

                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (tryTime > 5)
                            {
                                break;
                            }
                            tryTime++;
                        } while (m_HWVol6 <= 0);

                    }
                    nVol = m_HWVol6 * 100;
                    break;
                case (int)INFORMATION_ITEM.VOL_PCH:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.I_VOL_PCH) != "")
                    {
                        int tryTime = 0;

                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (tryTime > 5)
                            {
                                break;
                            }
                            tryTime++;
                        } while (m_HWVol7 <= 0);

                    }
                    nVol = m_HWVol7 * 100;
                    break;
                    #endregion
            }

            // nVol is float and the divisor is cast to float, so fractions are kept; for example
            // 120500 / 100000 gives 1.205.
            return (float)(nVol / (float)100000);
        }

        /// <summary>
        /// Returns the table index of the item's default value, or -1 for an item without a case or
        /// a value not in the table. INTERNAL_GRAPHIC_CTL also stays -1 when SystemInfor does not
        /// name it. Because the result is an index, it compares directly with the pos1 from getVol.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double dRetVal = -1;
            switch (Vol)
            {
                case (int)INFORMATION_ITEM.VOL_RING:
                    // The ring ratio default is index 0.
                    dRetVal = 0.0;
                    break;

                case (int)INFORMATION_ITEM.FSB:
                    int maxRatio = 0, minRatio = 0;
                    // The default CPU ratio is the highest non-turbo ratio, located in the
                    // Multiplier table.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    dRetVal = vt.Multiplier.IndexOf(maxRatio);
                    break;

                case (int)INFORMATION_ITEM.INTERNAL_GRAPHIC_CTL:
                    if (SystemInfor((int)SYSTEMINFOR.I_INTERNAL_GRAPHIC_CTL) != "")
                    {
                        int usRatioIndex = 0;
                        // Reads the value at this fixed memory address and looks it up in
                        // GPURatio.
                        usRatioIndex = (int)Class_PELRAVELCommService.readMemory(0xFED15998);
                        dRetVal = Convert.ToDouble(vt.GPURatio.IndexOf(usRatioIndex));
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_CORE:
                    {
                        long defvalue = 120000;

                        // buildVolTable1 always puts -1 first, so once Vol1 is built this test
                        // holds and the default becomes index 0, the -1 entry. Without the test,
                        // 120000 would be index 121.
                        if (vt.Vol1[0] == -1) defvalue = -1;
                        dRetVal = vt.Vol1.IndexOf(defvalue);
                    }
                    break;
                case (int)INFORMATION_ITEM.VOL_SA:
                    {
                        // The SA default depends on the cached DRAM frequency: above 2290 it is
                        // 115000, index 55 in Vol2; otherwise it is 105000, index 45. Vol2 does
                        // not start with -1, so the test below does not change the result for a
                        // built table.
                        long defvalue = fdramfreq > 2290f ? 115000 : 105000;
                        if (vt.Vol2[0] == -1) defvalue = -1;
                        dRetVal = vt.Vol2.IndexOf(defvalue);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_IO:
                    // The IO default is 110000 from 2300 up, which is index 50 in either Vol3
                    // layout. Below 2300 it is the entry with code 0: index 35 (95000) by default,
                    // or index 65 (125000) with bGP80.
                    if (fdramfreq >= 2300f)
                        dRetVal = vt.Vol3.IndexOf(110000);
                    else
                        dRetVal = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case (int)INFORMATION_ITEM.VOL_PLL:
                    // The default is the code-0 entry: index 40 (100000) by default, or index 80
                    // (140000) with bGP80.
                    dRetVal = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)INFORMATION_ITEM.VOL_PLL_OC:
                    // bNewCPU selects 130000 (index 70) or 120000 (index 60). Vol5 runs from 60000
                    // to 200000 in steps of 1000 in both layouts, so these indexes do not depend
                    // on bGP80.
                    dRetVal = vt.Vol5.IndexOf(((MOTHERBOARD_VARIABLE.bNewCPU) ? 130000L : 120000L));
                    break;
                case (int)INFORMATION_ITEM.VOL_DRAM:
                    {
                        long defvalue = 120000;
                        // Vol6 starts at 60000 with no -1, so this resolves to 120000, index 60.
                        if (vt.Vol6[0] == -1) defvalue = -1;
                        dRetVal = vt.Vol6.IndexOf(defvalue);
                    }
                    break;
                case (int)INFORMATION_ITEM.VOL_REF_VPP_CPU:
                    // The VPP default is the code-0 entry, index 126, which is 250000.
                    dRetVal = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)INFORMATION_ITEM.VOL_REF_CPU_DQ_A:
                    // Both channels default to 60000. With DRAM at 120000, that is index 96, the
                    // first entry of the upper run, whose code is 128.
                    dRetVal = vt.DDRRef2.IndexOf(60000);
                    break;
                case (int)INFORMATION_ITEM.VOL_REF_CPU_DQ_B:
                    dRetVal = vt.DDRRef2.IndexOf(60000);
                    break;
                case (int)INFORMATION_ITEM.VOL_REF:
                    // The ST default is code 0, index 45 in DDRRef4, which is 105000.
                    dRetVal = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)INFORMATION_ITEM.VOL_GT:
                    {
                        long defvalue = 100000;
                        // DDRRef5 begins with -1 like Vol1, so the default resolves to index 0.
                        if (vt.DDRRef5[0] == -1) defvalue = -1;
                        dRetVal = vt.DDRRef5.IndexOf(defvalue);
                    }
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_1:
                    // Each default below is the entry with code 0: index 45 (105000) in DDRRef6,
                    // index 40 (100000) in DDRRef7 and DDRRef8, index 35 or, with bGP80, 80 in
                    // DDRRef9, and index 10 (330000) in DDRRef10.
                    dRetVal = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_2:
                    dRetVal = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_3:
                    dRetVal = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_4:
                    dRetVal = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_5:
                    dRetVal = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)INFORMATION_ITEM.VOL_OFFSET_CORE:
                case (int)INFORMATION_ITEM.VOL_OFFSET_GT:
                case (int)INFORMATION_ITEM.VOL_OFFSET_RING:
                case (int)INFORMATION_ITEM.VOL_OFFSET_SA:
                case (int)INFORMATION_ITEM.VOL_OFFSET_IO:
                case (int)INFORMATION_ITEM.VOL_OFFSET_CLR_SA:
                    // All six offset items take the index of offset 0 in VolOffset2.
                    dRetVal = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return dRetVal;
        }

        /// <summary>
        /// Reports whether the table entry at pos reaches the item's upper threshold; FSB also
        /// warns below its lower bound. pos must be a valid index into that item's table, or the
        /// list indexer throws. Items without a case, such as VOL_RING_VCCIN_4 and _5, never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isWarningLevel = false;
            switch (Vtype)
            {
                case (int)INFORMATION_ITEM.FSB:
                    // FSB warns outside 97 to 103, compared against the vt.FSB entry itself.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        isWarningLevel = true;
                    break;

                case (int)INFORMATION_ITEM.VOL_CORE:
                    // Vol1 entries from 136000 up warn, which is index 153 onward: (136000 -
                    // 60000) / 500 + 1 for the leading -1.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) isWarningLevel = true;
                    break;

                case (int)INFORMATION_ITEM.VOL_SA:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_IO:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_PLL:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_PLL_OC:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_DRAM:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_REF_VPP_CPU:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_REF_CPU_DQ_A:
                case (int)INFORMATION_ITEM.VOL_REF_CPU_DQ_B:
                    // Both DQ channels share DDRRef2 and RefVol2_Upper (81000). The half-DRAM
                    // point moves with the DRAM voltage, so the warning index moves with it.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_REF:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_GT:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_1:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_2:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_3:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_OFFSET_CORE:
                case (int)INFORMATION_ITEM.VOL_OFFSET_GT:
                    // The core and GT offsets are both checked in VolOffset2, where 5000 is index
                    // 50. SA, IO and CLR SA are checked below in VolOffset4 against 20000, index
                    // 200.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_OFFSET_RING:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) isWarningLevel = true;
                    break;
                case (int)INFORMATION_ITEM.VOL_OFFSET_SA:
                case (int)INFORMATION_ITEM.VOL_OFFSET_IO:
                case (int)INFORMATION_ITEM.VOL_OFFSET_CLR_SA:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) isWarningLevel = true;
                    break;
            }
            return isWarningLevel;
        }

        /// <summary>
        /// Sets minIndex and maxIndex, the index range up to each item's upper threshold. For
        /// voltages, minIndex is 0 and maxIndex is the entry with the smallest GetVoltageDiscount
        /// key against the threshold. Items without a case leave both ref arguments as the caller
        /// passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strValue;
            int index1;
            int index2;
            int index3;
            int index4;
            int index5;
            int index6;
            int index7;
            int index8;
            int index9;
            int index10;
            int index11;
            int index12;
            int index13;
            bool bIsDefault;
            int index15;

            switch (Vtype)
            {
                case (int)INFORMATION_ITEM.FSB:

                    // The FSB range runs from the index of the lower bound to the index of the
                    // upper bound. A bound missing from the table falls back to the first or last
                    // index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;

                    break;

                case (int)INFORMATION_ITEM.VOL_CORE:

                    bIsDefault = true;
                    // The Vol1 pick is converted to a string and back through double before the
                    // int cast; for whole numbers this gives the same value as the direct cast
                    // used in the other cases.
                    strValue = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    index1 = (int)Convert.ToDouble(strValue);

                    // The picked value comes from Vol1 itself and fits an int, so IndexOf finds
                    // it; the fallback to 0 applies only if no match is found.
                    if (vt.Vol1.IndexOf(index1) > -1)
                        maxIndex = vt.Vol1.IndexOf(index1);
                    else
                        maxIndex = 0;

                    bIsDefault = false;
                    minIndex = 0;

                    break;

                case (int)INFORMATION_ITEM.VOL_SA:

                    bIsDefault = true;
                    // For reference, Vol2_Upper 121000 is itself entry 61 of Vol2.
                    index2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(index2) > -1)
                        maxIndex = vt.Vol2.IndexOf(index2);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;

                    break;
                case (int)INFORMATION_ITEM.VOL_IO:

                    bIsDefault = true;
                    // Vol3_Upper 116000 is entry 56 in either Vol3 layout, because both run from
                    // 60000 in steps of 1000.
                    index3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(index3) > -1)
                        maxIndex = vt.Vol3.IndexOf(index3);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;

                    break;

                case (int)INFORMATION_ITEM.VOL_PLL:

                    bIsDefault = true;
                    index4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(index4) > -1)
                        maxIndex = vt.Vol4.IndexOf(index4);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;
                    break;
                case (int)INFORMATION_ITEM.VOL_PLL_OC:

                    bIsDefault = true;
                    index5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(index5) > -1)
                        maxIndex = vt.Vol5.IndexOf(index5);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;

                    break;
                case (int)INFORMATION_ITEM.VOL_DRAM:

                    bIsDefault = true;
                    index6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(index6) > -1)
                        maxIndex = vt.Vol6.IndexOf(index6);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;

                    break;
                case (int)INFORMATION_ITEM.VOL_REF_VPP_CPU:

                    bIsDefault = true;
                    // RefVol_Upper 281000 is entry 157 of DDRRef: 126 high-code entries, then
                    // 250000 + 31 * 1000.
                    index7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(index7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index7);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;

                    break;
                case (int)INFORMATION_ITEM.VOL_REF_CPU_DQ_A:
                case (int)INFORMATION_ITEM.VOL_REF_CPU_DQ_B:
                    bIsDefault = true;
                    // Both DQ channels use DDRRef2, whose contents depend on the DRAM voltage at
                    // the time of the last rebuild.
                    index8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(index8) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(index8);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;

                    break;
                case (int)INFORMATION_ITEM.VOL_REF:

                    bIsDefault = true;
                    index9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(index9) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(index9);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;

                    break;
                case (int)INFORMATION_ITEM.VOL_GT:
                    bIsDefault = true;
                    // RefVol5_Upper 136000 is entry 153 of DDRRef5, the same position as in Vol1.
                    index10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(index10) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index10);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;

                    break;

                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_1:
                    bIsDefault = true;
                    // RefVol6_Upper 131000 is entry 71 of DDRRef6: 45 high-code entries, then
                    // 105000 + 26 * 1000.
                    index11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(index11) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(index11);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_2:
                    bIsDefault = true;
                    // RefVol7_Upper 121000 is entry 61 of DDRRef7: 40 high-code entries, then
                    // 100000 + 21 * 1000.
                    index12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(index12) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(index12);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_3:
                    bIsDefault = true;
                    // RefVol8_Upper 131000 is entry 71 of DDRRef8: 40 high-code entries, then
                    // 100000 + 31 * 1000.
                    index13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(index13) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(index13);
                    else
                        maxIndex = 0;
                    bIsDefault = false;
                    minIndex = 0;
                    break;
                case (int)INFORMATION_ITEM.VOL_OFFSET_CORE:
                case (int)INFORMATION_ITEM.VOL_OFFSET_GT:
                    bIsDefault = true;
                    // The core and GT ranges come from VolOffset1 and VolOffset1_Upper (5000,
                    // index 50), while IsWarningLevel checks them in VolOffset2; both tables hold
                    // the same values. If nothing matches, maxIndex falls back to the last index
                    // rather than to 0.
                    index15 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    if (vt.VolOffset1.IndexOf(index15) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(index15);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    bIsDefault = false;
                    minIndex = 0;
                    break;
                case (int)INFORMATION_ITEM.VOL_OFFSET_RING:
                    bIsDefault = true;
                    index15 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(index15) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(index15);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    bIsDefault = false;
                    minIndex = 0;
                    break;
                case (int)INFORMATION_ITEM.VOL_OFFSET_SA:
                case (int)INFORMATION_ITEM.VOL_OFFSET_IO:
                case (int)INFORMATION_ITEM.VOL_OFFSET_CLR_SA:
                    bIsDefault = true;
                    // VolOffset4_Upper 20000 is index 200 in the 0 to 99000 table.
                    index15 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(index15) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(index15);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    bIsDefault = false;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with a leading -1 followed by 60000 to 215500 in steps of 500, 313 entries in
        /// all. The loop stops only when value equals endVol, so endVol must be reachable from
        /// startVol in whole steps or the loop never ends.
        /// </summary>
        private void buildVolTable1()
        {
            long startVol = 60000;
            long endVol = 215500;
            long value = 0;
            int step = 0;
            vt.Vol1.Add(-1);
            do
            {
                value = startVol + 500 * step;
                vt.Vol1.Add(value);
                step++;
            } while (value != endVol);
        }

        /// <summary>
        /// Fills Vol2 with 60000 to 200000 in steps of 1000, 141 entries, with no -1 marker. The
        /// same rule holds: endVol must lie on a whole step.
        /// </summary>
        private void buildVolTable2()
        {
            long startVol = 60000;
            long endVol = 200000;
            long value = 0;
            int step = 0;
            do
            {
                value = startVol + 1000 * step;
                vt.Vol2.Add(value);
                step++;
            } while (value != endVol);
        }

        /// <summary>
        /// Builds Vol3 and its code list in two runs. Codes counting down from smbHigh to 129 map
        /// linearly onto volLow to volHigh, then codes 0 to smbEnd map onto volStart to volEnd.
        /// Both layouts give 141 entries from 60000 to 200000 in steps of 1000. bGP80 only moves
        /// the point where codes switch runs, to 124000/125000 instead of 94000/95000.
        /// </summary>
        private void buildVolTable3()
        {
            long smbHigh = 163;
            long smbLow = 129;
            long volLow = 60000;
            long volHigh = 94000;
            long smbStart = 0;
            long smbEnd = 105;
            long volStart = 95000;
            long volEnd = 200000;
            if (bGP80)
            {
                smbHigh = 193;
                volHigh = 124000;
                smbEnd = 75;
                volStart = 125000;
            }

            for (int smb = (int)smbHigh; smb >= smbLow; smb--)
            {
                vt.Vol3ToSMBVal.Add(smb);
                // Default example: (smb - 163) * 34000 / (129 - 163) equals (163 - smb) * 1000, so
                // code 163 gives 60000 and code 129 gives 94000. Multiplying before dividing keeps
                // the integer math exact when the spans divide evenly.
                vt.Vol3.Add(volLow + Math.Abs((smb - smbHigh) * (volHigh - volLow) / (smbLow - smbHigh)));
            }

            for (int smb = (int)smbStart; smb <= smbEnd; smb++)
            {
                vt.Vol3ToSMBVal.Add(smb);
                // Code 0 gives volStart and code smbEnd gives volEnd; for example, in the default
                // layout code 10 is 95000 + 10 * 105000 / 105 = 105000.
                vt.Vol3.Add(volStart + Math.Abs((smb - smbStart) * (volEnd - volStart) / (smbEnd - smbStart)));
            }
        }

        /// <summary>
        /// Uses the scheme of buildVolTable3. By default, codes 168 to 129 give 60000 to 99000 and
        /// codes 0 to 100 give 100000 to 200000. With bGP80, codes 208 to 129 give 60000 to 139000
        /// and codes 0 to 60 give 140000 to 200000. Both layouts have 141 entries.
        /// </summary>
        private void buildVolTable4()
        {
            long smbHigh = 168;
            long smbLow = 129;
            long volLow = 60000;
            long volHigh = 99000;
            long smbStart = 0;
            long smbEnd = 100;
            long volStart = 100000;
            long volEnd = 200000;
            if (bGP80)
            {
                smbHigh = 208;
                volHigh = 139000;
                smbEnd = 60;
                volStart = 140000;
            }

            for (int smb = (int)smbHigh; smb >= smbLow; smb--)
            {
                vt.Vol4ToSMBVal.Add(smb);
                vt.Vol4.Add(volLow + Math.Abs((smb - smbHigh) * (volHigh - volLow) / (smbLow - smbHigh)));
            }

            for (int smb = (int)smbStart; smb <= smbEnd; smb++)
            {
                vt.Vol4ToSMBVal.Add(smb);
                vt.Vol4.Add(volStart + Math.Abs((smb - smbStart) * (volEnd - volStart) / (smbEnd - smbStart)));
            }
        }

        /// <summary>
        /// Same values and codes as buildVolTable4, stored in Vol5 and Vol5ToSMBVal.
        /// </summary>
        private void buildVolTable5()
        {
            long smbHigh = 168;
            long smbLow = 129;
            long volLow = 60000;
            long volHigh = 99000;
            long smbStart = 0;
            long smbEnd = 100;
            long volStart = 100000;
            long volEnd = 200000;
            if (bGP80)
            {
                smbHigh = 208;
                volHigh = 139000;
                smbEnd = 60;
                volStart = 140000;
            }

            for (int smb = (int)smbHigh; smb >= smbLow; smb--)
            {
                vt.Vol5ToSMBVal.Add(smb);
                vt.Vol5.Add(volLow + Math.Abs((smb - smbHigh) * (volHigh - volLow) / (smbLow - smbHigh)));
            }

            for (int smb = (int)smbStart; smb <= smbEnd; smb++)
            {
                vt.Vol5ToSMBVal.Add(smb);
                vt.Vol5.Add(volStart + Math.Abs((smb - smbStart) * (volEnd - volStart) / (smbEnd - smbStart)));
            }
        }

        /// <summary>
        /// Fills Vol6 with 60000 to 180000 in steps of 1000, 121 entries. The check and the fill
        /// both run inside the lock, so a second caller waits and then finds the list complete
        /// rather than half built.
        /// </summary>
        private void buildVolTable6()
        {
            lock (thisLock)
            {
                if (!bBuildVol6)
                {
                    bBuildVol6 = true;
                    long startVol = 60000;
                    long endVol = 180000;
                    long value = 0;
                    int step = 0;
                    do
                    {
                        value = startVol + 1000 * step;
                        vt.Vol6.Add(value);
                        step++;
                    } while (value != endVol);
                }
            }
        }

        /// <summary>
        /// Fills a code list with 0 to 990 and a value list with code * 100, 991 entries, so an
        /// offset of 25000 sits at index 250. The other five offset tables below have the same
        /// shape.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset1ToSMBVal.Add(smb);
                vt.VolOffset1.Add(smb * 100L);
            }
        }

        /// <summary>
        /// VolOffset2 is the table that getVolDefault and IsWarningLevel use for the core and GT
        /// offsets.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset2ToSMBVal.Add(smb);
                vt.VolOffset2.Add(smb * 100L);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset3ToSMBVal.Add(smb);
                vt.VolOffset3.Add(smb * 100L);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset4ToSMBVal.Add(smb);
                vt.VolOffset4.Add(smb * 100L);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset5ToSMBVal.Add(smb);
                vt.VolOffset5.Add(smb * 100L);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset6ToSMBVal.Add(smb);
                vt.VolOffset6.Add(smb * 100L);
            }
        }

        /// <summary>
        /// Builds the table for one item index; the constructor calls it once per index, in
        /// parallel. A voltage table is built only when SystemInfor names its item, so hidden items
        /// keep empty tables, and getVol finds no entry for them.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)INFORMATION_ITEM.INTERNAL_GRAPHIC_CTL:
                    // The ratio tables are built only when empty, so a repeat call adds nothing.
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING:
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.I_FSB:
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.I_OVERCLOCK:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.I_VOL_CORE:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_CORE) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.I_VOL_SA:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_SA) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.I_VOL_IO:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_IO) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.I_VOL_PLL:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_PLL) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.I_VOL_PLL_OC:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_PLL_OC) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.I_VOL_DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_DRAM) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF_VPP_CPU:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_REF_VPP_CPU) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_A:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_A) != "") buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_B:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_B) != "") buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_REF) != "") buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.I_VOL_GT:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_GT) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_1:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_1) != "") buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_2:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_2) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_3:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_3) != "") buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_4:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_4) != "") buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_5:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_5) != "") buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_CORE:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_CORE) != "") buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_GT:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_GT) != "") buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_RING:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_RING) != "") buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_SA:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_SA) != "") buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_IO:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_IO) != "") buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_CLR_SA:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_CLR_SA) != "") buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.I_FAN_THRESHOLD:
                    // Adds 50 labels from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int rpm = 1; rpm <= 50; rpm++)
                    {
                        csFanThreshold.Add((rpm * 100) + " rpm");
                    }
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_CPU_FAN:
                case (int)SYSTEMINFOR.I_T_EXTERNAL_WATER_FAN:
                    // The fan control choices 100, 75, 50 and 25 are added in that order. Both fan
                    // items use the shared csFanCtl list.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// DDRRef: codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to
        /// 377000, 254 entries in steps of 1000. For example code 200 is 124000 + 54 * 1000 =
        /// 178000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int smb = 254; smb >= 129; smb--)
            {
                vt.DDRRefToSMBVal.Add(smb);
                vt.DDRRef.Add(124000 + Math.Abs((smb - 254L) * 125000 / -125));
            }

            for (int smb = 0; smb <= 127; smb++)
            {
                vt.DDRRefToSMBVal.Add(smb);
                vt.DDRRef.Add(250000 + Math.Abs(smb * 127000L / 127));
            }
        }

        /// <summary>
        /// Rebuilds the DQ VREF table around half the current DRAM voltage, which becomes code 128.
        /// The lower run counts codes down to 1 and spans 12000 up to half-DRAM minus 500. The
        /// upper run counts codes up from 128 and spans half-DRAM to 123500, every step 500. Both
        /// lists are cleared first so setVol can rerun this after changing the DRAM voltage.
        /// </summary>
        private void buildRefVolTable2()
        {
            int dramIndex = 0;
            // This runs under Parallel.For from buildTable and also from setVol, so Vol6 may not
            // be built yet. buildVolTable6 checks the flag under the lock.
            buildVolTable6();
            getVol((int)INFORMATION_ITEM.VOL_DRAM, ref dramIndex, true);

            // Worked example: a Vol6 entry of 120000 gives halfDram 60000 and lowEnd 59500. If
            // dramIndex were negative, 60000 would be used directly.
            long halfDram = dramIndex >= 0 ? vt.Vol6[dramIndex] / 2 : 60000;
            long lowEnd = halfDram - 500;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // In the example, lowCount = (59500 - 12000) / 500 + 1 = 96, so codes 96 down to 1
            // give 12000 up to 59500.
            int lowCount = (int)((lowEnd - 12000) / 500) + 1;
            for (int smb = lowCount; smb >= 1; smb--)
            {
                // Codes above 127 are clamped to 127. This happens once halfDram reaches 76000
                // (lowCount over 127). The clamped entries then share one code, and IndexOf on
                // that code returns the first of them, the lowest voltage.
                vt.DDRRef2ToSMBVal.Add(smb > 127 ? 127 : smb);
                vt.DDRRef2.Add(12000 + Math.Abs((smb - lowCount) * (lowEnd - 12000) / (1L - lowCount)));
            }

            // In the example, highEnd = (123500 - 60000) / 500 + 128 = 255, so codes 128 to 255
            // give 60000 to 123500, and code 255 is stored as 254 by the clamp below.
            int highEnd = (int)((123500 - halfDram) / 500) + 128;
            for (int smb = 128; smb <= highEnd; smb++)
            {
                vt.DDRRef2ToSMBVal.Add(smb > 254 ? 254 : smb);
                // The step is 500 per code when the span divides evenly; for example, with
                // halfDram 60000, code 130 gives 61000.
                vt.DDRRef2.Add(halfDram + Math.Abs((smb - 128L) * (123500 - halfDram) / (highEnd - 128L)));
            }
        }

        /// <summary>
        /// Fills DDRRef3 with the fixed layout that buildRefVolTable2 produces for DRAM 120000,
        /// except that code 255 is kept unclamped: codes 96 to 1 give 12000 to 59500, and codes 128
        /// to 255 give 60000 to 123500.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int smb = 96; smb >= 1; smb--)
            {
                vt.DDRRef3ToSMBVal.Add(smb);
                vt.DDRRef3.Add(12000 + Math.Abs((smb - 96L) * 47500 / -95));
            }

            for (int smb = 128; smb <= 255; smb++)
            {
                vt.DDRRef3ToSMBVal.Add(smb);
                vt.DDRRef3.Add(60000 + Math.Abs((smb - 128L) * 63500 / 127));
            }
        }

        /// <summary>
        /// Codes 173 down to 129 give 60000 to 104000, and codes 0 to 95 give 105000 to 200000; 141
        /// entries in steps of 1000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int smb = 173; smb >= 129; smb--)
            {
                vt.DDRRef4ToSMBVal.Add(smb);
                vt.DDRRef4.Add(60000 + Math.Abs((smb - 173L) * 44000 / -44));
            }

            for (int smb = 0; smb <= 95; smb++)
            {
                vt.DDRRef4ToSMBVal.Add(smb);
                vt.DDRRef4.Add(105000 + Math.Abs(smb * 95000L / 95));
            }
        }

        /// <summary>
        /// Same values as buildVolTable1: a leading -1, then 60000 to 215500 in steps of 500. The
        /// loop ends only when value hits endVol exactly.
        /// </summary>
        private void buildRefVolTable5()
        {
            long startVol = 60000;
            long endVol = 215500;
            long value = 0;
            int step = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                value = startVol + 500 * step;
                vt.DDRRef5.Add(value);
                step++;
            } while (value != endVol);
        }

        /// <summary>
        /// Same values and codes as buildRefVolTable4, stored in DDRRef6.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int smb = 173; smb >= 129; smb--)
            {
                vt.DDRRef6ToSMBVal.Add(smb);
                vt.DDRRef6.Add(60000 + Math.Abs((smb - 173L) * 44000 / -44));
            }

            for (int smb = 0; smb <= 95; smb++)
            {
                vt.DDRRef6ToSMBVal.Add(smb);
                vt.DDRRef6.Add(105000 + Math.Abs(smb * 95000L / 95));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000; 141
        /// entries.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int smb = 168; smb >= 129; smb--)
            {
                vt.DDRRef7ToSMBVal.Add(smb);
                vt.DDRRef7.Add(60000 + Math.Abs((smb - 168L) * 39000 / -39));
            }

            for (int smb = 0; smb <= 100; smb++)
            {
                vt.DDRRef7ToSMBVal.Add(smb);
                vt.DDRRef7.Add(100000 + Math.Abs(smb * 100000L / 100));
            }
        }

        /// <summary>
        /// Same values and codes as buildRefVolTable7, stored in DDRRef8.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int smb = 168; smb >= 129; smb--)
            {
                vt.DDRRef8ToSMBVal.Add(smb);
                vt.DDRRef8.Add(60000 + Math.Abs((smb - 168L) * 39000 / -39));
            }

            for (int smb = 0; smb <= 100; smb++)
            {
                vt.DDRRef8ToSMBVal.Add(smb);
                vt.DDRRef8.Add(100000 + Math.Abs(smb * 100000L / 100));
            }
        }

        /// <summary>
        /// The default layout matches buildVolTable3. With bGP80 it switches to the strapped layout
        /// of buildVolTable4: codes 208 to 129 give 60000 to 139000, and codes 0 to 60 give 140000
        /// to 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            long smbHigh = 163;
            long smbLow = 129;
            long volLow = 60000;
            long volHigh = 94000;
            long smbStart = 0;
            long smbEnd = 105;
            long volStart = 95000;
            long volEnd = 200000;
            if (bGP80)
            {
                smbHigh = 208;
                volHigh = 139000;
                smbEnd = 60;
                volStart = 140000;
            }

            for (int smb = (int)smbHigh; smb >= smbLow; smb--)
            {
                vt.DDRRef9ToSMBVal.Add(smb);
                vt.DDRRef9.Add(volLow + Math.Abs((smb - smbHigh) * (volHigh - volLow) / (smbLow - smbHigh)));
            }

            for (int smb = (int)smbStart; smb <= smbEnd; smb++)
            {
                vt.DDRRef9ToSMBVal.Add(smb);
                vt.DDRRef9.Add(volStart + Math.Abs((smb - smbStart) * (volEnd - volStart) / (smbEnd - smbStart)));
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000; 91
        /// entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int smb = 138; smb >= 129; smb--)
            {
                vt.DDRRef10ToSMBVal.Add(smb);
                vt.DDRRef10.Add(320000 + Math.Abs((smb - 138L) * 9000 / -9));
            }

            for (int smb = 0; smb <= 80; smb++)
            {
                vt.DDRRef10ToSMBVal.Add(smb);
                vt.DDRRef10.Add(330000 + Math.Abs(smb * 80000L / 80));
            }
        }

        /// <summary>
        /// Writes the table entry at pos to hardware. pos must index the item's table, and nothing
        /// is written when SystemInfor does not name the item. Among the code tables, only DDRRef2
        /// contains code 0x80 (its half-DRAM entry); it is written as 0, and getVol maps a read of
        /// 0 back to 0x80.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int nVal;
            bool bIsOdd;
            int nBytes;
            switch (Vol)
            {
                case (int)INFORMATION_ITEM.VOL_RING:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING) != "")
                    {
                        // The ring ratio is passed as the ratio value itself, not as an index.
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case (int)INFORMATION_ITEM.VOL_CORE:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_CORE) != "")
                    {
                        nVal = (int)vt.Vol1[pos];
                        if (nVal > 0)
                        {
                            // This reverses the getVol decoding. value / 100 counts units of 5; an
                            // odd count means a half step, so 5 is removed and bit 7 of register
                            // 0xE5 is set, otherwise bit 7 is cleared. For example 120500 becomes
                            // 1205 (odd), so VID 120 is written with bit 7 set; 121000 becomes
                            // 1210, so VID 121 is written with bit 7 clear.
                            nVal = nVal / 100;
                            bIsOdd = (nVal % 2 == 1);
                            // Register 0xE5 is read first so that only bit 7 changes. The VOL_GT
                            // case uses bit 6 of register 0xE5 on REFVOL5_SLV, which is the same
                            // number as VOL1_SLV.
                            nBytes = Class_MSISMBService.ByteRead(newVCore ? (int)DEVICE_SLAVE_ADDRESS.VOL1_2_SLV : (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);

                            if (bIsOdd)
                            {
                                nVal = nVal - 5;
                                nBytes = nBytes | 0x80;
                            }
                            else
                            {
                                nBytes = nBytes & 0x7F;
                            }

                            int nByte1 = nVal / 10;
                            Class_MSISMBService.ByteWrite(newVCore ? (int)DEVICE_SLAVE_ADDRESS.VOL1_2_SLV : (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, nByte1);
                            Class_MSISMBService.ByteWrite(newVCore ? (int)DEVICE_SLAVE_ADDRESS.VOL1_2_SLV : (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, nBytes);
                        }
                        else
                        {
                            // The -1 entry, or any non-positive value, writes VID 0 and clears bit
                            // 7; getVol reads that back as -1.
                            nBytes = Class_MSISMBService.ByteRead(newVCore ? (int)DEVICE_SLAVE_ADDRESS.VOL1_2_SLV : (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            nBytes = nBytes & 0x7F;
                            Class_MSISMBService.ByteWrite(newVCore ? (int)DEVICE_SLAVE_ADDRESS.VOL1_2_SLV : (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, 0);
                            Class_MSISMBService.ByteWrite(newVCore ? (int)DEVICE_SLAVE_ADDRESS.VOL1_2_SLV : (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, nBytes);
                        }
                    }
                    break;
                case (int)INFORMATION_ITEM.VOL_SA:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_SA) != "")
                    {
                        // Register 68 takes the table value divided by 100, so 105000 writes 1050;
                        // getVol multiplies by 100 on the way back.
                        pv3203.setVolReg(68, (int)vt.Vol2[pos] / 100);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_IO:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_IO) != "")
                    {
                        // Sends the code at pos to device 0x20, register 2; for example,
                        // default-layout index 35 writes 0, which is 95000.
                        Class_MSISMBService.ByteWrite(0x20, 0x02, (vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : vt.Vol3ToSMBVal[pos]);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_PLL:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_PLL) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 0x02, (vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : vt.Vol4ToSMBVal[pos]);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_PLL_OC:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_PLL_OC) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x03, (vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : vt.Vol5ToSMBVal[pos]);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_DRAM) != "")
                    {
                        //Parameter 1
                        int ref_vol2 = 0;
                        // Before the DRAM voltage changes, the raw codes of both DQ VREF registers
                        // are turned into voltages using the table for the old DRAM voltage. A raw
                        // 0 is not in DDRRef2ToSMBVal, so m_RefVol2 keeps its old value, and the
                        // ref_vol2 != 0 test below skips restoring that channel.
                        ref_vol2 = (int)System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        int ref_vol2Index = vt.DDRRef2ToSMBVal.IndexOf(ref_vol2);

                        if (ref_vol2Index >= 0 && ref_vol2Index < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[ref_vol2Index];

                        //Parameter 2
                        int ref_vol3 = 0;
                        ref_vol3 = (int)System.Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));

                        int ref_vol3Index = vt.DDRRef2ToSMBVal.IndexOf(ref_vol3);

                        if (ref_vol3Index >= 0 && ref_vol3Index < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[ref_vol3Index];

                        int currentindex = 0;

                        // currentindex becomes the Vol6 index of the voltage now in register 66.
                        getVol(Vol, ref currentindex, true); //current DRAM

                        // Moves toward pos by at most 5 entries (5000, which is 0.05 after
                        // scaling) per write. For example, from index 20 to 32 it writes 25, 30
                        // and then 32; from 32 down to 20 it writes 27, 22 and then 20. When pos
                        // already equals currentindex, one write of the same value is made.
                        if (pos >= currentindex)
                        {
                            do
                            {
                                currentindex = pos > currentindex + 5 ? currentindex + 5 : pos;

                                pv3203.setVolReg(66, (int)vt.Vol6[currentindex] / 100);
                            } while (pos != currentindex);
                        }
                        else
                        {
                            do
                            {
                                currentindex = pos < currentindex - 5 ? currentindex - 5 : pos;

                                pv3203.setVolReg(66, (int)vt.Vol6[currentindex] / 100);
                            } while (pos != currentindex);
                        }

                        #region 20181215
                        // Rebuilds DDRRef2 around the new DRAM voltage; its getVol call reads
                        // register 66 again. Then, for each channel with a nonzero raw code, it
                        // finds the saved voltage in the new table and rewrites that channel's
                        // code. For example, a VREF of 61000 was code 130 under DRAM 120000 and
                        // becomes code 128 under DRAM 122000.
                        buildRefVolTable2();

                        if (ref_vol2 != 0)
                        {
                            var ref_vol2Index2 = vt.DDRRef2.IndexOf(m_RefVol2);
                            setVol((int)INFORMATION_ITEM.VOL_REF_CPU_DQ_A, ref_vol2Index2);
                        }

                        if (ref_vol3 != 0)
                        {
                            var ref_vol3Index2 = vt.DDRRef2.IndexOf(m_RefVol3);
                            setVol((int)INFORMATION_ITEM.VOL_REF_CPU_DQ_B, ref_vol3Index2);
                        }
                        #endregion
                    }
                    break;
                case (int)INFORMATION_ITEM.VOL_REF_VPP_CPU:
                    // GPIO output (1, 3) is driven to 0 before each VPP or DQ VREF write, even
                    // when the item is not named.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_REF_VPP_CPU) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x28, 0x03, (vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_REF_CPU_DQ_A:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_A) != "")
                    {
                        // Channel A is register 1 and channel B is register 2 of device 0x28, and
                        // both take codes from DDRRef2ToSMBVal.
                        Class_MSISMBService.ByteWrite(0x28, 0x01, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case (int)INFORMATION_ITEM.VOL_REF_CPU_DQ_B:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_B) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x28, 0x02, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case (int)INFORMATION_ITEM.VOL_REF:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_REF) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 0x01, (vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_GT:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_GT) != "")
                    {
                        nVal = (int)vt.DDRRef5[pos];
                        if (nVal > 0)
                        {
                            // GT uses the same half-step encoding as the core voltage but with bit
                            // 6: 0x40 sets it and 0xBF clears it. For example 100500 becomes 1005
                            // (odd), so VID 100 is written with bit 6 set.
                            nVal = nVal / 100;
                            bIsOdd = (nVal % 2 == 1);
                            nBytes = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 0xE5);

                            if (bIsOdd)
                            {
                                nVal = nVal - 5;
                                nBytes = nBytes | 0x40;
                            }
                            else
                            {
                                nBytes = nBytes & 0xBF;
                            }

                            int nByte1 = nVal / 10;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT, nByte1);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 0xE5, nBytes);
                        }
                        else
                        {
                            // A non-positive entry writes VID 0 and clears bit 6; getVol reads
                            // that back as -1.
                            nBytes = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 0xE5);
                            nBytes = nBytes & 0xBF;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 0xE5, nBytes);
                        }
                    }
                    break;
                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_1:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_1) != "")
                    {
                        // The VCCIN writes use the same addresses getVol reads: 0x20/1, 0x26/2,
                        // 0x20/3, 0x2a/3 and 0x26/1 for items 1 to 5.
                        Class_MSISMBService.ByteWrite(0x20, 0x01, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_2:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_2) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x02, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_3:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_3) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 0x03, (vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_4:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_4) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 0x03, (vt.DDRRef9ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_RING_VCCIN_5:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_RING_VCCIN_5) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x01, (vt.DDRRef10ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    }
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_CORE:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_CORE) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_GT:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_GT) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_RING:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_RING) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_SA:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_SA) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_IO:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_IO) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)INFORMATION_ITEM.VOL_OFFSET_CLR_SA:
                    if (SystemInfor((int)SYSTEMINFOR.I_VOL_OFFSET_CLR_SA) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or a "1" flag for an item; an empty string means the item is
        /// unsupported, and every hardware path in this class tests for that first. Items without a
        /// case also return empty. Some answers depend on runtime state: ring on CPU.LockMailBox(),
        /// core voltage, base clock and memory start on sMB containing "Z3", and PLL and ST V6 on
        /// bSeparate.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sRet = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.I_SENSOR_NAME:
                    sRet = "Intel";
                    break;

                case (int)SYSTEMINFOR.I_MB_NAME:
                    sRet = sMB;
                    break;

                case (int)SYSTEMINFOR.I_HW_MONITOR1:
                    sRet = "Intel";
                    break;

                case (int)SYSTEMINFOR.I_HW_MONITOR2:
                    sRet = sMB;
                    break;

                case (int)SYSTEMINFOR.I_HW_MONITOR3:
                    sRet = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.I_SUPERIO_NAME:
                    sRet = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.I_VOL_RING:
                    // A locked CPU mailbox hides the ring ratio item, and the ring table is then
                    // never built.
                    sRet = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;

                case (int)SYSTEMINFOR.I_FSB:
                    sRet = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.I_INTERNAL_GRAPHIC_CTL:
                    // "1" is a support flag for items that have no label here.
                    sRet = "1";
                    break;
                case (int)SYSTEMINFOR.I_EXTERNAL_GRAPHIC_CTL:
                    sRet = "1";
                    break;

                case (int)SYSTEMINFOR.I_OVERCLOCK:
                    sRet = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_MAIN:
                    sRet = "1";
                    break;
                case (int)SYSTEMINFOR.I_VOL_CPU_NB:
                    sRet = "1";
                    break;
                case (int)SYSTEMINFOR.I_VOL_CORE:
                    sRet = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_SA:
                    sRet = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_IO:
                    sRet = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_PLL:
                    sRet = bSeparate ? "PLL voltage" : "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_PLL_OC:
                    sRet = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_DRAM:
                    sRet = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_DDR_VREF:
                    sRet = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF_VPP_CPU:
                    sRet = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_A:
                    sRet = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_B:
                    sRet = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF:
                    sRet = "ST voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_GT:
                    sRet = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_1:
                    sRet = bSeparate ? "ST V6 voltage" : "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_2:
                    sRet = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_3:
                    sRet = "PCH CLK voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_4:
                    sRet = "DMI voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_5:
                    sRet = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_CORE:
                    sRet = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_GT:
                    sRet = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_RING:
                    sRet = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_SA:
                    sRet = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_IO:
                    sRet = "";
                    break;
                #region Recently Added
                case (int)SYSTEMINFOR.I_VOL_OFFSET_BCLK:
                    sRet = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_PCIE:
                    sRet = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_VIN5:
                    sRet = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_VIN6:
                        sRet = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_VCCIO:
                        sRet = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_VCCST:
                        sRet = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.I_VOL_VCCSA:
                    sRet = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_PCH:
                    sRet = "";
                    break;
                #endregion
                case (int)SYSTEMINFOR.I_T_EXTERNAL_CPU_FAN:
                    sRet = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_WATER_FAN:
                    sRet = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN1:
                    sRet = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN2:
                    sRet = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN3:
                    sRet = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN4:
                    sRet = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN5:
                    sRet = "SYS fan 5";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN6:
                    sRet = "SYS fan 6";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN7:
                    sRet = "SYS fan 7";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN8:
                    sRet = "SYS fan 8";
                    break;
                case (int)SYSTEMINFOR.I_MEMORY_FREQ:
                    sRet = "1";
                    break;
                case (int)SYSTEMINFOR.I_MEMORY_TIMINGS:
                    sRet = "1";
                    break;
                case (int)SYSTEMINFOR.I_MEM_START:
                    sRet = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.I_PINGPONG:
                    sRet = "";
                    break;
                case (int)SYSTEMINFOR.I_SYS_TEMP1:
                    sRet = "CPU";
                    break;
                case (int)SYSTEMINFOR.I_PCH_TEMP:
                    sRet = "System";
                    break;
                case (int)SYSTEMINFOR.I_MOS_TEMP:
                    sRet = "MOS";
                    break;
                case (int)SYSTEMINFOR.I_SYS_TEMP2:
                    sRet = "PCH";
                    break;
                case (int)SYSTEMINFOR.I_PCIEX1_TEMP:
                    sRet = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.I_PCIEX4_TEMP:
                    sRet = "PCIE 4";
                    break;
                case (int)SYSTEMINFOR.I_M2_TEMP:
                    sRet = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.I_T_SEN1:
                    sRet = "T SEN 1";
                    break;
                case (int)SYSTEMINFOR.I_T_SEN2:
                    sRet = "T SEN 2";
                    break;
                case (int)SYSTEMINFOR.I_T_SEN3:
                    sRet = "T SEN 3";
                    break;
                case (int)SYSTEMINFOR.I_SENSOR_DESCRIPTION1:
                    sRet = "Intel";
                    break;
                case (int)SYSTEMINFOR.I_SENSOR_DESCRIPTION2:
                    sRet = "Intel";
                    break;
                case (int)SYSTEMINFOR.I_SENSOR_DESCRIPTION3:
                    sRet = "Intel";
                    break;

                case (int)SYSTEMINFOR.I_SENSOR_DESCRIPTION4:
                    sRet = "Realtek";
                    break;
                case (int)SYSTEMINFOR.I_SUPPLIED_NEWER_BIOS:
                    sRet = "1";
                    break;
                case (int)SYSTEMINFOR.I_SUPPLIED_NEW_BIOS:
                    byte sFlag2 = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of the new BIOS value decides support; for example 0x80 gives "1" and
                    // 0x7F gives an empty string.
                    sRet = (sFlag2 >> 7 == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.I_ENABLE_Z370_NEW_BIOS_OFFSET_VOLTAGE:
                    byte sFlag = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 and shifts it down, so 0x40 or 0xC0 give "1" and 0x80 gives an
                    // empty string.
                    sFlag &= 0x40;
                    sRet = (sFlag >> 6 == 1) ? "1" : "";
                    break;
            }

            return sRet;
        }

        /// <summary>
        /// Returns localized labels for the overclocking items, with text looked up by resource
        /// key. The ring, core, PLL and ST V6 items use the same conditions as SystemInfor.
        /// FindResource throws ResourceReferenceKeyNotFoundException when a key is missing, and
        /// Application.Current must exist. Fans and most temperatures use fixed text.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string retstr = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.I_VOL_RING:
                    retstr = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.I_VOL_CORE:
                    retstr = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_SA:
                    retstr = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_IO:
                    retstr = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_PLL:
                    retstr = bSeparate ? (string)Application.Current.FindResource("m_PLL_V") : "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_PLL_OC:
                    retstr = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_DRAM:
                    retstr = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF_VPP_CPU:
                    retstr = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_A:
                    retstr = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF_CPU_DQ_B:
                    retstr = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_REF:
                    retstr = (string)Application.Current.FindResource("m_ST_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_GT:
                    retstr = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_1:
                    retstr = bSeparate ? (string)Application.Current.FindResource("m_STV6_V") : "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_2:
                    retstr = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_3:
                    retstr = (string)Application.Current.FindResource("m_PCHCLK_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_4:
                    retstr = (string)Application.Current.FindResource("m_DMI_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_RING_VCCIN_5:
                    retstr = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_CORE:
                    retstr = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_GT:
                    retstr = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_RING:
                    retstr = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_SA:
                    retstr = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_IO:
                    retstr = "";
                    break;
                #region Recently Added
                case (int)SYSTEMINFOR.I_VOL_OFFSET_BCLK:
                    retstr = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_OFFSET_PCIE:
                    retstr = "";
                    break;
                case (int)SYSTEMINFOR.I_VOL_VIN5:
                    retstr = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.I_VOL_VIN6:
                        retstr = (string)Application.Current.FindResource("m_IO_V");
                    break;
                 case (int)SYSTEMINFOR.I_VOL_VCCIO:
                        retstr = (string)Application.Current.FindResource("m_SA_V");
                    break;
                 case (int)SYSTEMINFOR.I_VOL_VCCST:
                        retstr = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                 case (int)SYSTEMINFOR.I_VOL_VCCSA:
                    retstr = ""; 
                    break;
                 case (int)SYSTEMINFOR.I_VOL_PCH:
                    retstr = "";
                    break;
                #endregion
                case (int)SYSTEMINFOR.I_T_EXTERNAL_CPU_FAN:
                    retstr = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_WATER_FAN:
                    retstr = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN1:
                    retstr = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN2:
                    retstr = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN3:
                    retstr = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN4:
                    retstr = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN5:
                    retstr = "SYS fan 5";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN6:
                    retstr = "SYS fan 6";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN7:
                    retstr = "SYS fan 7";
                    break;
                case (int)SYSTEMINFOR.I_T_EXTERNAL_SYS_FAN8:
                    retstr = "SYS fan 8";
                    break;
                #region "Temp"
                case (int)SYSTEMINFOR.I_SYS_TEMP1:
                    retstr = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.I_PCH_TEMP:
                    retstr = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.I_MOS_TEMP:
                    retstr = "MOS";
                    break;
                case (int)SYSTEMINFOR.I_SYS_TEMP2:
                    retstr = "PCH";
                    break;
                case (int)SYSTEMINFOR.I_PCIEX1_TEMP:
                    retstr = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.I_PCIEX4_TEMP:
                    retstr = "PCIE 4";
                    break;
                case (int)SYSTEMINFOR.I_M2_TEMP:
                    retstr = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.I_T_SEN1:
                    retstr = "T SEN 1";
                    break;
                case (int)SYSTEMINFOR.I_T_SEN2:
                    retstr = "T SEN 2";
                    break;
                case (int)SYSTEMINFOR.I_T_SEN3:
                    retstr = "T SEN 3";
                    break;
                    #endregion
            }

            return retstr;
        }

        #endregion

        /// <summary>
        /// SMB addresses and register numbers. Code here names VOL1_SLV, VOL1_2_SLV, VOL1_PORT and
        /// the REFVOL5 pair. The other members carry the same numbers as the literals in getVol and
        /// setVol; for example VOL3_SLV 32 and VOL3_PORT 2 match ByteRead(0x20, 0x02), and VOL6_SLV
        /// 66 matches register 66 of pv3203.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 224,
            VOL1_2_SLV = 64,
            VOL1_PORT = 227,
            VOL2_SLV = 68,
            VOL2_PORT = 1,
            VOL3_SLV = 32,
            VOL3_PORT = 2,
            VOL4_SLV = 42,
            VOL4_PORT = 2,
            VOL5_SLV = 38,
            VOL5_PORT = 3,
            VOL6_SLV = 66,
            VOL6_PORT = 1,
            REFVOL1_SLV = 40,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 42,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 224,
            REFVOL5_PORT = 228,
            REFVOL6_SLV = 32,
            REFVOL6_PORT = 1,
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
        /// Upper warning bounds in table units, where 136000 reads as 1.36 after scaling. The FSB
        /// bounds compare directly with vt.FSB entries.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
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
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0,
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
        /// Item ids passed as ints to getVol, setVol, getVolDefault and the warning methods. Only
        /// FSB has an explicit value and the rest count up by one, so VOL_CORE is 22300001,
        /// VOL_RING 22300022 and VOL_PCH 22300031. Inserting or reordering members renumbers
        /// everything after them.
        /// </summary>
        public enum INFORMATION_ITEM
        {
            FSB = 22300000,
            VOL_CORE,
            VOL_SA,
            VOL_IO,
            VOL_PLL,
            VOL_PLL_OC,
            VOL_DRAM,
            VOL_REF_VPP_CPU,
            VOL_REF_CPU_DQ_A,
            VOL_REF_CPU_DQ_B,
            VOL_REF,
            VOL_GT,
            VOL_RING_VCCIN_1,
            VOL_RING_VCCIN_2,
            VOL_RING_VCCIN_3,
            VOL_OFFSET_CORE,
            VOL_OFFSET_GT,
            VOL_OFFSET_RING,
            VOL_OFFSET_SA,
            VOL_OFFSET_IO,
            VOL_OFFSET_CLR_SA,
            INTERNAL_GRAPHIC_CTL,
            VOL_RING,
            VOL_RING_VCCIN_4,
            VOL_RING_VCCIN_5,
            VOL_OFFSET_BCLK,
            VOL_OFFSET_PCIE,
            VOL_VIN5,
            VOL_VIN6,
            VOL_VCCIO,
            VOL_VCCST,
            VOL_PCH
        }
    }
}
