/*
 * Builds lookup tables for one board that link table positions, voltage values and raw device
 * codes, then uses them to read, default, range-check and write CPU, memory and chipset voltages.
 * The constructor fills the tables in parallel through buildTable, where each voltage table is
 * gated by a non-empty SystemInfor label, and then sets fan register fields. getVol reads hardware
 * only when bHWAction is set and caches the result in an m_ field; setVol goes the other way, from
 * a position to a device write. getVolDefault, IsWarningLevel and getWarningLevel only look values
 * up in those tables, so each needs its list filled first. In the table scale, 100000 equals 1.0
 * in getVol's result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Windows;
using CommandCenter.Class;

namespace CommandCenter.MB.B150{
    class MS7996_1 : Mainboard{
        /// <summary>
        /// Fills the lookup tables before any fan field is set. It loads the settings file, probes
        /// isl95858 once, then runs buildTable over a range of SYSTEMINFOR indices. getVol, setVol
        /// and the warning methods index into the lists filled here, so a list whose build was
        /// skipped stays empty for them.
        /// </summary>
        public MS7996_1()
        {
            // setVol sets the CPU and GPU keys of this file's VOL section to "on" after a manual
            // write. getVol checks those keys to choose between the BIOS setting and the live
            // offset reading.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Probed once and never refreshed. When true, getVol and setVol handle the CPU core
            // voltage and VCCGT_RING through isl95858 register calls instead of the BIOS setting
            // and the setVol1 or setGTVol path.
            bSupportISL = isl95858.CheckSupport(0x80, 0);

            // Parallel.For treats nEnd as exclusive, so buildTable receives every integer from the
            // GPU_RANGE_START value up to 27. Any index that matches no case in buildTable does
            // nothing.
            int nStrart= Convert.ToInt32(SYSTEMINFOR.GPU_RANGE_START), nEnd = 28;
            Action<int> action = (i) =>
                {
                    // Casting i to SYSTEMINFOR makes the log show the member name for each index,
                    // or the bare number when no member has that value.
                    Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                    buildTable(i);
                };
            // Iterations run concurrently in no fixed order, so nothing here decides which table
            // is built first.
            Parallel.For(nStrart, nEnd, action);

            // Parallel.For returns only after every iteration has finished, so these
            // board-specific register numbers are assigned after all tables are built.
            nSystemp = 0x92;
            //重新分配系統風扇暫存器位址
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            // Each system fan gets a register number and a separate bank number, set in pairs:
            // nSysFan1 with nSysFan1_Bank and nSysFan2 with nSysFan2_Bank.
            nSysFan1_Bank = 0x01;
            nSysFan2_Bank = 0x03;

            //重新分配系統風扇暫存器位址(Speed)
            nSysFan1_Speed = 0x01;
            nSysFan2_Speed = 0x11;

            //Default Basic Screen: System Fan 1, System Fan 2
            nDefaultSysFan_1 = 0x00;
            nDefaultSysFan_2 = 0x12;

            //Default Fan Speed Page: System Fan Speed 1, System Fan Speed 2
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
        }
        
        /// <summary>
        /// Hands automatic fan control to hw_setnAutoFan4. setAutoFanEnd below calls the paired
        /// hw_SetnAutoFanEnd4 and passes on its boolean result.
        /// </summary>
        public override void setAutoFan()
        {
            this.Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        public override bool setAutoFanEnd()
        {
            return this.Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        /// <summary>
        /// Returns the setting chosen by Vol as its stored value divided by 100000 and reports its
        /// table position through pos1. Hardware is read only when bHWAction is true and
        /// SystemInfor gives a non-empty string for Vol. Otherwise the value last cached in the
        /// matching m_ field comes back unchanged. A Vol that no case handles returns 0. For
        /// example, a cached m_Vol2 of 105000 returns 1.05.
        /// </summary>
        public override float getVol(int Vol,ref int pos1,bool bHWAction=false)
        {
            float fVol=0;
            byte nSmbVal;
            // pos1 is set to 0 up front, so a closed gate or an unhandled Vol reports position 0.
            // A reading whose value is missing from its table reports -1 from IndexOf instead.
            pos1 = 0;
            string tempReg = "";
            List<string> recvBuffer = new List<string>();
            bool bstatus = false;
            switch (Vol)
            {                
                //getVol(3)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_RING_RATIO:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_RING_RATIO)) != "")
                    {
                        float fRing = getRingsetMutilper(true);
                        // A ring multiplier of 0 or 83 is looked up as -1. Such readings land on
                        // whatever vt.RingRatio entry holds -1, or give -1 if no entry does.
                        float fSet = (fRing == 0f || fRing == 83f) ? (-1f) : fRing;
                        pos1 = vt.RingRatio.IndexOf(fSet);
                    }
                    // Here the result is the position, not the ratio: position 12 returns 12 /
                    // 100000 = 0.00012. The ratio itself is only reachable as the vt.RingRatio
                    // entry at pos1.
                    fVol = pos1;
                    break;
                //getVol(6)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE)) != "")
                    {
                        // The isl95858 path takes the register value as read and needs an exact
                        // match in vt.Vol1. A value off the 500-step grid gives pos1 = -1, and
                        // m_Vol1 keeps the raw reading.
                        if (bSupportISL)
                        {
                            //hw3: vol1 = 128, hw4: vol1 = 129
                            m_Vol1 = isl95858.getVolReg(0x80, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // After setVol writes the core voltage it stores "on" under VOL/CPU.
                            // From then on this BIOS read is skipped and getVCoreOffset supplies
                            // the value.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // GetBIOSC returns the setting as text and sets bstatus. The text
                                // is parsed only when bstatus comes back true.
                                tempReg = Class_MSIBIOSDataService.GetBIOSC(ref recvBuffer, "CPU Core Voltage ", @"Overclocking", ref bstatus, @"false", "", 1);

                                //4.100.0.32 - when 1.6v expected to see 1600, not 16
                                if (bstatus)
                                {
                                    int temp;
                                    try
                                    {
                                        temp = (int)Class_LogMessage.StringToInt(tempReg);
                                        // A positive BIOS value is scaled by 100 to the table
                                        // scale. If StringToInt yields 1600, m_Vol1 becomes 160000
                                        // and the method returns 1.6. A zero or negative value
                                        // falls back to getVCoreOffset.
                                        m_Vol1 = temp > 0 ? temp * 100 : getVCoreOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        // A parse failure also falls back to getVCoreOffset. Every
                                        // branch of this path therefore leaves a value in m_Vol1
                                        // before the table lookup.
                                        m_Vol1 = getVCoreOffset();
                                    }                                    
                                }
                                else
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = getVCoreOffset();

                            //10B440PM lvl - 1/2 bin - CPU Core Voltage=1600 while 1.614V expected
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            //10B440PM lvl - 1/2 bin - 1.594V to set with 1.603V bios
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    // On the non-isl95858 path, m_Vol1 has already been replaced by the vt.Vol1
                    // entry with the smallest GetVoltageDiscount against the reading. OrderBy is
                    // stable, so ties keep the earlier entry, and First needs vt.Vol1 to be
                    // non-empty. The returned value is therefore a table step, not the raw
                    // reading.
                    fVol = m_Vol1;
                    break;
                //getVol(7)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE)) != "")
                    {
                        // Reads one byte from a device address and register through the SMB
                        // service. Convert.ToByte throws when the result does not convert to a
                        // byte, and nothing in getVol catches that exception.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x01));
                        // Device codes 0 and 128 stand for the same setting here. setVol writes 0
                        // where vt.Vol2ToSMBVal holds 128, and this line turns a read 0 back into
                        // 128, because the list holds 128 and no 0. A raw 128 is found at position
                        // 45 with value 105000, so getVol returns 1.05.
                        if (nSmbVal == 0) nSmbVal = 128;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(nSmbVal);
                        // IndexOf gives -1 for a code outside the table. The range check then
                        // keeps the previously cached m_Vol2 instead of indexing out of range,
                        // while pos1 still reports -1.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count) m_Vol2 = vt.Vol2[pos1];
                    }
                    fVol = m_Vol2;
                    break;
                //getVol(8)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE)) != "")
                    {
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x02));
                        // This is the reverse folding of the VCCSA case: vt.Vol3ToSMBVal holds 0
                        // and no 128, so a raw 128 is read as 0. Code 0 sits at position 35 with
                        // value 95000, and code 5 at position 40 with 100000, returning 1.0.
                        if (nSmbVal == 128) nSmbVal = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count) m_Vol3 = vt.Vol3[pos1];
                    }
                    fVol = m_Vol3;
                    break;
                //getVol(9)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE)) != "")
                    {
                        // Same 128-to-0 folding as the GT case. In vt.Vol4, code 0 is position 40
                        // with 100000, and code 168 is position 0 with 60000.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x02));
                        if (nSmbVal == 128) nSmbVal = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count) m_Vol4 = vt.Vol4[pos1];
                    }
                    fVol = m_Vol4;
                    break;
                //getVol(10)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE)) != "")
                    {
                        // vt.Vol5ToSMBVal starts with codes 188 down to 129 (60000 to 119000),
                        // then codes 0 to 80 (120000 to 200000). Code 0 is position 60.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03));
                        if (nSmbVal == 128) nSmbVal = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count) m_Vol5 = vt.Vol5[pos1];
                    }
                    fVol = m_Vol5;
                    break;
                //getVol(11)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE)) != "")
                    {
                        // vt.Vol6 has the same upper codes as vt.Vol5 but stops at code 40, value
                        // 160000, giving 101 entries. A raw code from 41 to 127 is not found, so
                        // pos1 becomes -1.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x01));
                        if (nSmbVal == 128) nSmbVal = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count) m_Vol6 = vt.Vol6[pos1];
                    }
                    fVol = m_Vol6;
                    break;
                //getVol(13)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_A:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_A)) != "")
                    {
                        // vt.DDRRef spans codes 254 down to 129 (124000 to 249000) and codes 0 to
                        // 127 (250000 to 377000). Code 0 is position 126.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03));
                        if (nSmbVal == 128) nSmbVal = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fVol = m_RefVol1;
                    break;
                //getVol(14)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B)) != "")
                    {
                        // buildRefVolTable2 builds vt.DDRRef2 from the DRAM voltage, so the
                        // position found here depends on the DRAM setting at build time. As with
                        // VCCSA, a read 0 becomes 128 because the list holds 128 and no 0.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01));
                        if (nSmbVal == 0) nSmbVal = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol2;
                    break;
                //getVol(15)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B1:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B1)) != "")
                    {
                        // VREF_B1 reads a different register on the same device address as VREF_B
                        // and shares vt.DDRRef2 with it. It caches its own result in m_RefVol3.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x02));
                        if (nSmbVal == 0) nSmbVal = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol3;
                    break;
                //getVol(16)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B2:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B2)) != "")
                    {
                        // vt.DDRRef4 has the same layout as vt.Vol4: code 0 is position 40, value
                        // 100000.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01));
                        if (nSmbVal == 128) nSmbVal = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fVol = m_RefVol4;
                    break;
                //getVol(17)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING)) != "")
                    {
                        // Mirrors the CPU core case for vt.DDRRef5, whose layout copies vt.Vol1
                        // (-1, then 60000 to 155000 in 500 steps). isl95858 register 1 is read
                        // instead of 0. The VOL/GPU key and getGTOffset take the place of VOL/CPU
                        // and getVCoreOffset.
                        if (bSupportISL)
                        {
                            //hw3: vol1 = 128, hw4: vol1 = 129
                            m_RefVol5 = isl95858.getVolReg(0x80, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                tempReg = Class_MSIBIOSDataService.GetBIOSC(ref recvBuffer, "CPU GT Voltage ", @"Overclocking", ref bstatus, @"false", "", 1);

                                if (bstatus)
                                {
                                    int temp;
                                    try
                                    {
                                        temp = (int)Class_LogMessage.StringToInt(tempReg);
                                        // Same scaling as the core voltage: if StringToInt yields
                                        // 1000, m_RefVol5 becomes 100000, returned as 1.0.
                                        m_RefVol5 = temp > 0 ? temp * 100 : getGTOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }          
                                }
                                else
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                                m_RefVol5 = getGTOffset();

                            // Snaps m_RefVol5 to the vt.DDRRef5 entry with the smallest
                            // GetVoltageDiscount. First throws if the list is empty.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    fVol = m_RefVol5;
                    break;
                //getVol(18)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING2:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING2)) != "")
                    {
                        // vt.DDRRef6 copies the vt.Vol4 layout, so code 0 is position 40, value
                        // 100000.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x03));
                        if (nSmbVal == 128) nSmbVal = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fVol = m_RefVol6;
                    break;
                //getVol(19)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCIO:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCIO)) != "")
                    {
                        // vt.DDRRef7 holds codes 40 down to 1 and 128 to 228, so, like VCCSA, it
                        // folds a read 0 into 128. Code 128 is position 40, value 100000.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02));
                        if (nSmbVal == 0) nSmbVal = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fVol = m_RefVol7;
                    break;
                //getVol(20)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCSFR:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCSFR)) != "")
                    {
                        // vt.DDRRef8 again copies vt.Vol4: codes 168 down to 129, then codes 0 to
                        // 100.
                        nSmbVal = Convert.ToByte(this.Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03));
                        if (nSmbVal == 128) nSmbVal = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(nSmbVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fVol = m_RefVol8;
                    break;
                //getVol(23)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE_OFFSET)) != "")
                    {
                        // getVolOffset takes a rail number: 0 for CPU core, 1 for GT, 2 for VCCSA,
                        // 3 for VCCIO, 4 for VCCST and 5 for DRAM. setVol passes the same numbers
                        // to setVolOffset, so a written offset reads back in its own case.
                        m_VolOffset1 = getVolOffset(0);
                        // Offset tables hold i * 100 at position i, so an offset of 2500 is
                        // position 25. The int cast truncates, and any value off the 100 grid or
                        // above 99000 gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fVol = m_VolOffset1;
                    break;
                //getVol(24)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE_OFFSET)) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fVol = m_VolOffset2;
                    break;
                //getVol(25)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE_OFFSET)) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fVol = m_VolOffset3;
                    break;
                //getVol(26)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE_OFFSET)) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fVol = m_VolOffset4;
                    break;
                //getVol(27)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE_OFFSET)) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fVol = m_VolOffset5;
                    break;
                //getVol(28)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE_OFFSET)) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fVol = m_VolOffset6;
                    break;
                //getVol(38)
                case (int)VOLTAGE_INDEX.MONITOR_VIN0:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.MONITOR_VIN0)) != "")
                    {
                        // VIN0 is read once with no retry, unlike VIN1 to VIN6.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    fVol = (m_HWVol1 * 100);
                    break;
                //getVol(39)
                case (int)VOLTAGE_INDEX.MONITOR_VIN1:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.MONITOR_VIN1)) != "")
                    {
                        // Retries while the reading is zero or negative. The limit check follows
                        // each read, so at most seven reads happen (nTryTime 0 to 6), and the last
                        // reading is kept even if it is still not positive.
                        int nTryTime = 0;
                        do
                        {
                            // VIN1 and VIN4 double the reading before caching it, so m_HWVol2
                            // already holds the doubled value.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                            if (nTryTime > 5)
                                break;

                            nTryTime++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    // Monitor readings are multiplied by 100 here and divided by 100000 at the
                    // end, a net division by 1000: a cached 3300 returns 3.3.
                    fVol = (m_HWVol2 * 100);
                    break;
                //getVol(40)
                case (int)VOLTAGE_INDEX.MONITOR_VIN2:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.MONITOR_VIN2)) != "")
                    {
                        int nTryTime = 0;
                        do
                        {
                            // VIN2, VIN5 and VIN6 pass the same register, 0x86, to hw_GetnVolt,
                            // and each caches into its own m_HWVol field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nTryTime > 5)
                                break;

                            nTryTime++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    fVol = (m_HWVol3 * 100);
                    break;
                //getVol(41)
                case (int)VOLTAGE_INDEX.MONITOR_VIN3:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.MONITOR_VIN3)) != "")
                    {
                        int nTryTime = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (nTryTime > 5)
                                break;

                            nTryTime++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    fVol = (m_HWVol4 * 100);
                    break;
                //getVol(42)
                case (int)VOLTAGE_INDEX.MONITOR_VIN4:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.MONITOR_VIN4)) != "")
                    {
                        int nTryTime = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (nTryTime > 5)
                                break;

                            nTryTime++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    fVol = (m_HWVol5 * 100);
                    break;
                //getVol(43)
                case (int)VOLTAGE_INDEX.MONITOR_VIN5:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.MONITOR_VIN5)) != "")
                    {
                        int nTryTime = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nTryTime > 5)
                                break;

                            nTryTime++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    fVol = (m_HWVol6 * 100);
                    break;
                //getVol(44)
                case (int)VOLTAGE_INDEX.MONITOR_VIN6:
                    if (bHWAction && SystemInfor(Convert.ToInt32(VOLTAGE_INDEX.MONITOR_VIN6)) != "")
                    {
                        int nTryTime = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nTryTime > 5)
                                break;

                            nTryTime++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    fVol = (m_HWVol7 * 100);
                    break;        
            }
            // Every case ends here. fVol stays 0 for a Vol value that no case handles.
            float val = fVol / 100000;            
            return val;
        }
        /// <summary>
        /// Returns the position of the default setting in Vol's table as a double. It returns -1
        /// when Vol is not handled or the default is missing from the table. No m_ cache is
        /// changed, and only the ratio cases read hardware.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos1 = -1;

            switch (Vol)
            {
                //getVolDefault(3)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_RING_RATIO:
                    float default3 = 0;
                    default3 = getDefaultRingMutilper();
                    // Integer parts 0 and 83 give position 0. Any other multiplier is truncated
                    // before the lookup, so 42.7 searches for 42.
                    if ((int)default3 == 0 || (int)default3 == 83)
                    {
                        pos1 = 0;
                    }
                    else
                    {
                        pos1 = vt.RingRatio.IndexOf((int)default3);
                    }
                    break;

                //getVolDefault(4)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_RATIO:
                    int max = 0, min = 0;
                    // The default CPU ratio position is that of the max value filled in by
                    // getCPUMaxMinNonTurboRatio.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);
                    pos1 = vt.Multiplier.IndexOf(max);
                    break;

                //getVolDefault(0)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GRAPHIC_RATIO:
                    if (SystemInfor(1) != "")
                    {
                        int current = 0;
                        //GPU frequency readback
                        current = (int)this.Class_PELRAVELCommService.readMemory(0xFED15998);
                        // The value read from memory is looked up unchanged in vt.GPURatio. A
                        // value not in the list gives -1, and a closed SystemInfor(1) gate leaves
                        // -1 as well.
                        pos1 = Convert.ToDouble(vt.GPURatio.IndexOf(current));
                    }
                    break;

                //getVolDefault(6)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE:
                    long default6 = 120000;
                    // buildVolTable1 puts -1 at position 0, so with that table the default becomes
                    // -1 and the result is position 0. That is not the 120000 entry, which sits at
                    // position 121 (1 + (120000 - 60000) / 500). Vol1[0] throws if the table is
                    // empty.
                    if (vt.Vol1[0] < 0) default6 = -1;
                    pos1 = vt.Vol1.IndexOf(default6);
                    break;

                //getVolDefault(7)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE:
                    // Code 0x80 is the 0/128 setting. In vt.Vol2ToSMBVal it follows the 45 codes
                    // 45 down to 1, so the default is position 45, value 105000.
                    pos1 = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;

                //getVolDefault(8)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE:
                    // Code 0 follows the 35 codes 163 down to 129, giving position 35, value
                    // 95000.
                    pos1 = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;

                //getVolDefault(9)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE:
                    // Code 0 is position 40, after codes 168 down to 129, value 100000.
                    pos1 = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;

                //getVolDefault(10)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE:
                    // Code 0 is position 60, after codes 188 down to 129, value 120000.
                    pos1 = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;

                //getVolDefault(11)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE:
                   // Also position 60 and 120000, since vt.Vol6 begins with the same codes as
                   // vt.Vol5.
                   pos1 = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;

                //getVolDefault(13)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_A:
                    // Code 0 is position 126, after codes 254 down to 129, value 250000.
                    pos1 = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;

                //getVolDefault(14)
                //getVolDefault(15)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B1:
                    // Code 128 comes right after the first run of buildRefVolTable2, and its value
                    // is half the DRAM voltage. With DRAM at 120000 that is position 96, value
                    // 60000.
                    pos1 = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;

                //getVolDefault(16)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B2:
                    // Position 40 in vt.DDRRef4, value 100000.
                    pos1 = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;

                //getVolDefault(17)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING:
                    long default17 = 100000;
                    // As with vt.Vol1, the leading -1 makes the default position 0.
                    if (vt.DDRRef5[0] < 0) default17 = -1;
                    pos1 = vt.DDRRef5.IndexOf(default17);
                    break;

                //getVolDefault(18)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING2:
                    // Position 40 in vt.DDRRef6, value 100000.
                    pos1 = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;

                //getVolDefault(19)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCIO:
                    // Code 0x80 in vt.DDRRef7 follows codes 40 down to 1, so the default is
                    // position 40, value 100000.
                    pos1 = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;

                //getVolDefault(20)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCSFR:
                    // Position 40 in vt.DDRRef8, value 100000.
                    pos1 = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;

                //getVolDefault(23)
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE_OFFSET:
                    // Every offset case searches vt.VolOffset2, which holds i * 100 at position i,
                    // so offset 0 is position 0. If vt.VolOffset2 was not built, -1 comes back.
                    pos1 = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos1;
        }
        /// <summary>
        /// Reports whether the table entry at pos for Vtype is at or above its upper threshold; for
        /// FSB, whether it lies outside 97 to 103. pos must be a valid position in that list or the
        /// indexer throws. An unhandled Vtype returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isWarningLevel = false;

            switch (Vtype)
            {
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_FSB:
                    // The bounds are compared as floats, so an FSB entry of 103.5 warns and 103
                    // does not.
                    if ((vt.FSB[pos] > Convert.ToSingle((int)VOLTAGE_THRESHOLD.FSB_Upper)
                        || vt.FSB[pos] < Convert.ToSingle((int)VOLTAGE_THRESHOLD.FSB_Lower))) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE:
                    // 136000 is position 153 in vt.Vol1 (1 + (136000 - 60000) / 500), so positions
                    // 153 and above warn.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE:
                    // 121000 sits at position 61 of vt.Vol2 (45 + 16), so positions 61 and above
                    // warn.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE:
                    // 116000 is position 56 of vt.Vol3 (35 + 21).
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE:
                    // 131000 is position 71 of vt.Vol4 (40 + 31).
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE:
                    // 131000 is position 71 of vt.Vol5 (60 + 11).
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE:
                    // 141000 is position 81 of vt.Vol6 (60 + 21).
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_A:
                    // 281000 is position 157 of vt.DDRRef (126 + 31).
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B1:
                    // vt.DDRRef2 depends on the DRAM voltage at build time. With DRAM at 120000,
                    // 81000 is position 96 + 42 = 138.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B2:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING:
                    // vt.DDRRef5 matches vt.Vol1, so 136000 is again position 153.
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING2:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCIO:
                    // 121000 is position 61 of vt.DDRRef7 (40 + 21).
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCSFR:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE_OFFSET:
                    // Both offset types test vt.VolOffset2 against 5000, which is position 50
                    // because offsets are i * 100.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE_OFFSET:
                    // 10000 is position 100 of vt.VolOffset3.
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper) isWarningLevel = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE_OFFSET:
                    // The three remaining offset types use vt.VolOffset4 and 20000, which is
                    // position 200.
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper) isWarningLevel = true;
                    break;
            }
            return isWarningLevel;
        }
        /// <summary>
        /// Fills minIndex and maxIndex with the positions that bound the normal range for Vtype.
        /// maxIndex is the position picked for the upper threshold. minIndex is the lower threshold
        /// value used directly as a position, which is 0 for every voltage. Unhandled Vtypes leave
        /// both arguments unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_FSB:
                    // The FSB bounds are looked up exactly, as 97f and 103f. When a bound is
                    // missing, the range opens to the first or last position.
                    minIndex = vt.FSB.IndexOf(Convert.ToSingle((int)VOLTAGE_THRESHOLD.FSB_Lower)) > -1 ? vt.FSB.IndexOf(Convert.ToSingle((int)VOLTAGE_THRESHOLD.FSB_Lower)) : 0;
                    maxIndex = vt.FSB.IndexOf(Convert.ToSingle((int)VOLTAGE_THRESHOLD.FSB_Upper))>-1 ? vt.FSB.IndexOf(Convert.ToSingle((int)VOLTAGE_THRESHOLD.FSB_Upper)):vt.FSB.Count-1;
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE:
                    {
                        // Picks the vt.Vol1 entry with the smallest GetVoltageDiscount against
                        // 136000, then round-trips it through a string and a double to an int for
                        // IndexOf. If the chosen entry is 136000 itself, maxIndex becomes 153.
                        string result = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        // If the chosen value cannot be found again, the voltage cases set
                        // maxIndex to 0, while the offset cases below set it to the last position.
                        if ((vt.Vol1.IndexOf(nResult) > -1)) maxIndex = vt.Vol1.IndexOf(nResult); else maxIndex = 0;

                        // Vol1_Lower is 0, so the minimum is position 0, which in vt.Vol1 holds
                        // -1.
                        minIndex = (int)VOLTAGE_THRESHOLD.Vol1_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE:
                    {
                        string result = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.Vol2.IndexOf(nResult) > -1)) maxIndex = vt.Vol2.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.Vol2_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE:
                    {
                        string result = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.Vol3.IndexOf(nResult) > -1)) maxIndex = vt.Vol3.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.Vol3_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE:
                    {
                        string result = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.Vol4.IndexOf(nResult) > -1)) maxIndex = vt.Vol4.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.Vol4_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE:
                    {
                        string result = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.Vol5.IndexOf(nResult) > -1)) maxIndex = vt.Vol5.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.Vol5_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE:
                    {
                        string result = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.Vol6.IndexOf(nResult) > -1)) maxIndex = vt.Vol6.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.Vol6_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_A:
                    {
                        string result = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.DDRRef.IndexOf(nResult) > -1)) maxIndex = vt.DDRRef.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B1:
                    {
                        string result = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.DDRRef2.IndexOf(nResult) > -1)) maxIndex = vt.DDRRef2.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol2_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B2:
                    {
                        string result = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.DDRRef4.IndexOf(nResult) > -1)) maxIndex = vt.DDRRef4.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol4_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING:
                    {
                        string result = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.DDRRef5.IndexOf(nResult) > -1)) maxIndex = vt.DDRRef5.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol5_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING2:
                    {
                        string result = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.DDRRef6.IndexOf(nResult) > -1)) maxIndex = vt.DDRRef6.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol6_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCIO:
                    {
                        string result = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.DDRRef7.IndexOf(nResult) > -1)) maxIndex = vt.DDRRef7.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol7_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCSFR:
                    {
                        string result = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.DDRRef8.IndexOf(nResult) > -1)) maxIndex = vt.DDRRef8.IndexOf(nResult); else maxIndex = 0;

                        minIndex = (int)VOLTAGE_THRESHOLD.RefVol8_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE_OFFSET:
                    {
                        // The CPU core and VCCSA offsets search vt.VolOffset1 with the VolOffset2
                        // threshold. The lists share the i * 100 layout, so 5000 gives position
                        // 50.
                        string result = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.VolOffset1.IndexOf(nResult) > -1)) maxIndex = vt.VolOffset1.IndexOf(nResult); else maxIndex = vt.VolOffset1.Count - 1;

                        minIndex = (int)VOLTAGE_THRESHOLD.VolOffset2_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE_OFFSET:
                    {
                        // 10000 gives position 100 in vt.VolOffset3. A miss falls back to the last
                        // position, 990.
                        string result = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.VolOffset3.IndexOf(nResult) > -1)) maxIndex = vt.VolOffset3.IndexOf(nResult); else maxIndex = vt.VolOffset3.Count - 1;

                        minIndex = (int)VOLTAGE_THRESHOLD.VolOffset3_Lower;
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE_OFFSET:
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE_OFFSET:
                    {
                        // 20000 gives position 200 in vt.VolOffset4.
                        string result = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                        int nResult = (int)Convert.ToDouble(result);
                        if ((vt.VolOffset4.IndexOf(nResult) > -1)) maxIndex = vt.VolOffset4.IndexOf(nResult); else maxIndex = vt.VolOffset4.Count - 1;

                        minIndex = (int)VOLTAGE_THRESHOLD.VolOffset4_Lower;
                    }
                    break;
            }
        }

        //CPU_Core_Voltage
        private void buildVolTable1()
        {
            // Fills vt.Vol1 with -1 at position 0, followed by 60000 to 155000 in steps of 500,
            // 192 entries in all. The loop stops only on exact equality with endVol1, so endVol1 -
            // temp has to stay a multiple of 500 or the loop never ends.
            long temp = 60000;
            long endVol1 = 155000;
            long out_value = 0;
            int i = 0;

            // This -1 entry is what getVolDefault finds as the CPU core default and what
            // IsWarningLevel sees at position 0.
            vt.Vol1.Add(-1);
            do
            {
                out_value = temp + 500 * i;
                vt.Vol1.Add(out_value);
                i++;
            } while (out_value != endVol1);       
        }
        //VCCSA_VOLTAGE
        private void buildVolTable2()
        {
            // Fills vt.Vol2ToSMBVal and vt.Vol2 side by side, so one position links a device code
            // to a value. Codes 45 down to 1 give 60000 to 104000, and codes 128 to 223 give
            // 105000 to 200000, 1000 per step, 141 entries.
            int StartPos = 45;
            while (!(StartPos < 1))
            {
                vt.Vol2ToSMBVal.Add(StartPos);
                // (StartPos - 45) * 44000 / -44 divides exactly, 1000 per code: code 10 gives
                // 60000 + 35000 = 95000.
                vt.Vol2.Add(60000 + Math.Abs((StartPos - 45) * 44000 / (1 - 45)));
                StartPos = StartPos - 1;
            }

            StartPos = (128);
            while (!(StartPos > 223))
            {
                vt.Vol2ToSMBVal.Add(StartPos);
                // This is 105000 + ((StartPos - 128) * 10000) / 10: code 140 gives 105000 + 12000
                // = 117000.
                vt.Vol2.Add(1050000 / 10 + Math.Abs((StartPos - 128) * 950000 / (223 - 128)) / 10);
                StartPos = StartPos + 1;
            }
        }
        //GT_VOLTAGE
        private void buildVolTable3()
        {
            int i;
            // Codes 163 down to 129 map to 60000 to 94000, and codes 0 to 105 map to 95000 to
            // 200000, 1000 per code, 141 entries. Code 10 at position 45 is 105000.
            i = 163;
            while (!(i < 129))
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(600000 / 10 + Math.Abs((i - 163) * 340000 / (129 - 163)) / 10);
                i = i - 1;
            }
            i = 0;
            while (!(i > 105))
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(950000 / 10 + Math.Abs(i * 1050000 / (105)) / 10);
                i = i + 1;
            }
        }
        //VCCIO_VOLTAGE
        private void buildVolTable4()
        {
            int i;
            // Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to
            // 200000, 1000 per code, 141 entries.
            i = 168;
            while (!(i < 129))
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(600000 / 10 + Math.Abs((i - 168) * 390000 / (129 - 168)) / 10);
                i = i - 1;
            }
            i = 0;
            while (!(i > 100))
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(1000000 / 10 + Math.Abs(i * 1000000 / 100) / 10);
                i = i + 1;
            }            
        }
        //VCCST_VOLTAGE
        private void buildVolTable5()
        {
             int i;
                // Codes 188 down to 129 give 60000 to 119000, then codes 0 to 80 give 120000 to
                // 200000, 141 entries.
                i = 188;
                while (!(i < 129))
                {
                    vt.Vol5ToSMBVal.Add(i);
                    vt.Vol5.Add(600000 / 10 + Math.Abs((i - 188) * 590000 / (129 - 188)) / 10);
                    i = i - 1;
                }
                i = 0;
                while (!(i > 80))
                {
                    vt.Vol5ToSMBVal.Add(i);
                    vt.Vol5.Add(1200000 / 10 + Math.Abs(i * 800000 / (80)) / 10);
                    i = i + 1;
                }
        }
        //DRAM_VOLTAGE
        private void buildVolTable6()
        {
            int i;
            // Same upper codes as the VCCST table, then codes 0 to 40 give 120000 to 160000, 101
            // entries. setVol ramps through these positions at most five at a time.
            i = 188;
            while (!(i < 129))
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(600000 / 10 + Math.Abs((i - 188) * 590000 / (129 - 188)) / 10);
                i = i - 1;
            }
            i = 0;
            while (!(i > 40))
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(1200000 / 10 + Math.Abs(i * 400000 / (40)) / 10);
                i = i + 1;
            }
        }
        /// <summary>
        /// Each offset table has 991 entries: position i holds code i and value i * 100, from 0 to
        /// 99000, so position and code coincide.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 10 * 10);
            }
        }
        //VCCSA_VOLTAGE_OFFSET
        private void buildVolOffsetTable2()
        {
            // Same layout as vt.VolOffset1. getVolDefault and IsWarningLevel read this list for
            // several offset types.
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 10 * 10);
            }
        }
        //GT_VOLTAGE_OFFSET
        private void buildVolOffsetTable3()
        {
            // Same 0 to 99000 layout, looked up by the GT offset case of getVol.
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 10 * 10);
            }
        }
        //VCCIO_VOLTAGE_OFFSET
        private void buildVolOffsetTable4()
        {
            // Same layout. IsWarningLevel and getWarningLevel use this list for the VCCIO, VCCST
            // and DRAM offsets.
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 10 * 10);
            }
        }
        //VCCST_VOLTAGE_OFFSET
        private void buildVolOffsetTable5()
        {
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 10 * 10);
            }
        }
        // DRAM VOLTAGE OFFSET
        private void buildVolOffsetTable6()
        {
            for (int i = 0; !(i > 990); i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 10 * 10);
            }
        }
        /// <summary>
        /// Fills the tables for one SYSTEMINFOR index and runs concurrently from the constructor.
        /// Ratio tables come from the CPU object and are built only when empty. Voltage and offset
        /// tables are built only when SystemInfor returns a non-empty label for their range index.
        /// In this class that label exists for VOL6 and REFVOL7, and for VOL1 and REFVOL5 only when
        /// sMB contains "Z1". The other range indices get an empty string, so their build methods
        /// are not called from here.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                //getGraphicRatio()
                case (int)SYSTEMINFOR.GPU_RANGE_START:
                    // The Count check keeps an already filled list from being appended to again
                    // when the same index reaches buildTable more than once.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                 
                //getRingRatio()
                case (int)SYSTEMINFOR.RING_RANGE_START:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;               
                 
                //getCPURatio()
                case (int)SYSTEMINFOR.CPU_RANGE_START:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)SYSTEMINFOR.BCLK_RANGE_START:
                    // Unlike the ratio tables, vt.FSB is passed to BuildFSBTable without a Count
                    // check.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
               
                //getVol1()
                case (int)SYSTEMINFOR.VOL1_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1_RANGE_START) != "") buildVolTable1();
                    break;
                //getVol2()
                case (int)SYSTEMINFOR.VOL2_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2_RANGE_START) != "") buildVolTable2();
                    break;
                //getVol3()
                case (int)SYSTEMINFOR.VOL3_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3_RANGE_START) != "") buildVolTable3();
                    break;
                //getVol4()
                case (int)SYSTEMINFOR.VOL4_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4_RANGE_START) != "") buildVolTable4();
                    break;
                //getVol5()
                case (int)SYSTEMINFOR.VOL5_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5_RANGE_START) != "") buildVolTable5();
                    break;
                //getVol6()
                case (int)SYSTEMINFOR.VOL6_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6_RANGE_START) != "") buildVolTable6();
                    break;                
    
                //getRef1()
                case (int)SYSTEMINFOR.REFVOL1_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1_RANGE_START) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.REFVOL2_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2_RANGE_START) != "") buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.REFVOL3_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3_RANGE_START) != "") buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.REFVOL4_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4_RANGE_START) != "") buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.REFVOL5_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5_RANGE_START) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.REFVOL6_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6_RANGE_START) != "") buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL7_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7_RANGE_START) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.REFVOL8_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8_RANGE_START) != "") buildRefVolTable8();
                    break;
                //getVol1Offset()
                case (int)SYSTEMINFOR.VOL1_OFFSET_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1_OFFSET_RANGE_START) != "") buildVolOffsetTable1();
                    break;
                //getVol2Offset()
                case (int)SYSTEMINFOR.VOL2_OFFSET_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2_OFFSET_RANGE_START) != "") buildVolOffsetTable2();
                    break;
                //getVol3Offset()
                case (int)SYSTEMINFOR.VOL3_OFFSET_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3_OFFSET_RANGE_START) != "") buildVolOffsetTable3();
                    break;
                //getVol4Offset()
                case (int)SYSTEMINFOR.VOL4_OFFSET_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4_OFFSET_RANGE_START) != "") buildVolOffsetTable4();
                    break;
                //getVol5Offset()
                case (int)SYSTEMINFOR.VOL5_OFFSET_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5_OFFSET_RANGE_START) != "") buildVolOffsetTable5();
                    break;
                //getVol6Offset()
                case (int)SYSTEMINFOR.VOL6_OFFSET_RANGE_START:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6_OFFSET_RANGE_START) != "") buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD_RANGE_START:
                    string strTemperature;
                    // Adds 50 labels to csFanThreshold, "100 rpm" through "5000 rpm" in steps of
                    // 100.
                    for (int tmp = 1; !(tmp > 50); tmp++)
                    {
                        strTemperature = (tmp*100) + " rpm";

                        csFanThreshold.Add(strTemperature);
                    }
                    break;
                // START and END share this body, so each of the two indices that reaches
                // buildTable adds the four duty labels 100, 75, 50 and 25 to csFanCtl.
                case (int)SYSTEMINFOR.FAN_CTLMODE_RANGE_START:
                case (int)SYSTEMINFOR.FAN_CTLMODE_RANGE_END:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;



                //getCurrentC0State()
                case (int)SYSTEMINFOR.C0STATE_RANGE_START:
                    // These indices are accepted and do nothing.
                    break;
                //getMaxFSB()
                case (int)SYSTEMINFOR.MAXSID_RANGE_START:
                    break;
                //getMaxTjmax()
                case (int)SYSTEMINFOR.MAXTJMAX_RANGE_START:
                    break;
                //getAllMALFunctions()
                case (int)SYSTEMINFOR.MAL_RANGE_START:
                    break;
                    //getVddQOffsetVoltage()
                case (int)SYSTEMINFOR.VDDQ_OFFSET_RANGE_START:
                    break;

            }
        }
        /// <summary>
        /// vt.DDRRef pairs codes 254 down to 129 with 124000 to 249000, and codes 0 to 127 with
        /// 250000 to 377000, 1000 per code, 254 entries. Code 0 sits at position 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int i;
            i = 254;
            while (!(i < 129))
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(1240000 / 10 + Math.Abs((i - 254) * 1250000 / (129 - 254)) / 10);
                i = i - 1;
            }
            i = 0;
            while (!(i > 127))
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(2500000 / 10 + Math.Abs(i * 1270000 / (127)) / 10);
                i = i + 1;
            }
        }
        /// <summary>
        /// Rebuilds vt.DDRRef2 around half the current DRAM voltage, in steps of 500. Codes
        /// counting down to 1 cover 12000 up to 500 below that midpoint, and codes from 128 upward
        /// cover the midpoint up to 123500. It reads the DRAM setting through getVol with bHWAction
        /// true, so it reads hardware and updates m_Vol6.
        /// </summary>
        private void buildRefVolTable2()
        {
            int outvalue = 0;
            getVol((int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE, ref outvalue, true);

            // With DRAM at position 60 (120000), the midpoint b is 60000. A -1 position also uses
            // 60000. A closed gate in getVol leaves outvalue at 0, giving vt.Vol6[0] / 2 = 30000.
            long valueupper = (outvalue >= 0) ? vt.Vol6[outvalue] / 2 : 60000;
            long c = 1;                        
            long a = valueupper - 500;
            long d = 128;            
            long b = valueupper;

            // Cleared first because the table follows the live DRAM setting, so each call replaces
            // the previous contents instead of appending to them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // previous is the code for the lowest value: with a = 59500 it is (59500 - 12000) /
            // 500 + 1 = 96. The loop then runs codes 96 down to 1 with values 12000 + (96 - i) *
            // 500, ending at 59500.
            int previous=(int)((a - 12000) / 500) + 1;
            int i = previous;
            while (!(i < c))
            {                
                // Codes are capped at 127, which starts once a reaches 75500 (DRAM of 152000 or
                // more). The capped positions then share code 127.
                vt.DDRRef2ToSMBVal.Add((i > 127) ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - previous) * (a - 12000) / (c - previous)));
                i = i - 1;
            }

            // after is the last code: with b = 60000 it is (123500 - 60000) / 500 + 128 = 255.
            int after = +((int)((123500 - b) / 500))+(int)d;
            i = (int)d;

            while (!(i > after))
            {                
                // Codes above 254 are capped. With b = 60000, code 255 is stored as 254 beside the
                // real 254, holding 123500 and 123000 respectively.
                vt.DDRRef2ToSMBVal.Add((i > 254) ? 254 : i);
                vt.DDRRef2.Add(b + Math.Abs((i - d) * (123500 - b) / (after - d)));
                i = i + 1;
            }
        }
        /// <summary>
        /// vt.DDRRef3 uses codes 96 down to 1 for 12000 to 59500, and codes 128 to 255 for 60000 to
        /// 123500, 500 per code, 224 entries. This matches what buildRefVolTable2 produces for a
        /// DRAM setting of 120000, but without the cap at 254.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i;
            i = 96;
            while (!(i < 1))
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / (1 - 96)));
                i = i - 1;
            }
            i = 128;
            while (!(i > 255))
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
                i = i + 1;
            }
        }
        /// <summary>
        /// Same codes and values as vt.Vol4: 168 down to 129 for 60000 to 99000, then 0 to 100 for
        /// 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i;
            i = 168;
            while (!(i < 129))
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(600000 / 10 + Math.Abs((i - 168) * 390000 / (129 - 168)) / 10);
                i = i - 1;
            }
            i = 0;
            while (!(i > 100))
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(1000000 / 10 + Math.Abs(i * 1000000 / 100) / 10);
                i = i + 1;
            }
        }
        /// <summary>
        /// Same as buildVolTable1 but for vt.DDRRef5: -1, then 60000 to 155000 in steps of 500. It
        /// likewise stops only on reaching 155000 exactly.
        /// </summary>
        private void buildRefVolTable5()
        {
            long temp = 60000;
            long endVol1 = 155000;
            long out_value = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                out_value = temp + 500 * i;
                vt.DDRRef5.Add(out_value);
                i++;
            } while (out_value != endVol1);
        }
        /// <summary>
        /// Same layout as vt.Vol4 again, this time for vt.DDRRef6.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i;
            i = 168;
            while (!(i < 129))
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(600000 / 10 + Math.Abs((i - 168) * 390000 / (129 - 168)) / 10);
                i = i - 1;
            }
            i = 0;
            while (!(i > 100))
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(1000000 / 10 + Math.Abs(i * 1000000 / 100) / 10);
                i = i + 1;
            }
        }
        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000, 141
        /// entries. The list holds 128 and no 0, which is why getVol turns a read 0 into 128.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i;
            i = 40;
            while (!(i < 1))
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(600000 / 10 + Math.Abs((i - 40) * 390000 / (1 - 40)) / 10);
                i = i - 1;
            }
            i = (0x80);
            while (!(i > 228))
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(1000000 / 10 + Math.Abs((i - 128) * 1000000 / (100)) / 10);
                i = i + 1;
            }
        }
        /// <summary>
        /// vt.DDRRef8 copies the vt.Vol4 layout.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i;
            i = 168;
            while (!(i < 129))
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(600000 / 10 + Math.Abs((i - 168) * 390000 / (129 - 168)) / 10);
                i = i - 1;
            }
            i = 0;
            while (!(i > 100))
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(1000000 / 10 + Math.Abs(i * 1000000 / 100) / 10);
                i = i + 1;
            }
        }
    
        /// <summary>
        /// Writes the setting at table position pos for Vol. Most cases send the stored device code
        /// through the SMB service. The ring, core and GT cases use helper setters or isl95858, and
        /// the offsets use setVolOffset. pos must be valid for the list or the indexer throws. Each
        /// write waits for a non-empty SystemInfor answer for Vol, but the hw_setOutputGPIO calls
        /// in the VREF_A, VREF_B and VREF_B1 cases run before that check.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {

                /**************************************************
                function Name: set_Int_Volt(pos)
                Description:
                1. manual ring mutilper to set the data on  vt.RingRatio[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_RING_RATIO:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                /**************************************************
                function Name: set_VCoreOffset(pos)
                Description:
                1. manual vcore voltage to set the data on  vt.Vol1[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE) != "")
                    {
                        // The 128 written here equals the 0x80 that getVol passes to getVolReg,
                        // and rail 0 matches too. The vt.Vol1 value is sent unchanged.
                        if (bSupportISL)
                        {
                            //hw3: vol1 = 128, hw4: vol1 = 129
                            isl95858.setVolReg(128, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // setVol1 and setRingVol both receive the same core voltage value.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            // Marks VOL/CPU as "on" so that later getVol calls skip the BIOS
                            // setting and read getVCoreOffset.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                /**************************************************
                function Name: setVccSaOffset(pos)
                Description:
                1. manual vccia voltage to set the data on  vt.Vol2[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x01, (vt.Vol2ToSMBVal[pos] == 128) ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;

                /**************************************************
                function Name: set_IGPreq_Volt(pos)
                Description:
                1. manual igp voltage to set the data on  vt.Vol3[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x02, (vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                /**************************************************
                function Name: set_VCCIO_Volt(pos)
                Description:
                1. manual VCCIO voltage to set the data on  vt.Vol4[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x02, (vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                /**************************************************
                function Name: set_VCCST_Volt_R(pos)
                Description:
                1. manual VCCST_R voltage to set the data on  vt.Vol5[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03, vt.Vol5ToSMBVal[pos] == (128) ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                /**************************************************
                function Name: setDRAMVol(pos)
                Description:
                1. manual DRAM voltage to set the data on  vt.Vol6[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE) != "")
                        {
                            // Changes the DRAM voltage gradually. The current position comes from
                            // getVol, then codes are written at most five positions apart until
                            // pos is reached. If the current code is missing from the table,
                            // outValue is -1 and is replaced by pos, so only the target is
                            // written.
                            int outValue = 0;
                            getVol((int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE, ref outValue, true);
                            if (outValue < 0) outValue = pos;

                            // When pos equals the current position, this branch writes it once and
                            // stops.
                            if (pos >= outValue)
                            {
                                while (true)
                                {
                                    // Upward example: from position 60 to 72, the writes go to 65,
                                    // 70 and then 72.
                                    outValue = ((pos > outValue + 5) ? outValue + 5 : pos);

                                    this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x01, ((vt.Vol6ToSMBVal[outValue]) == 128) ? 0 : vt.Vol6ToSMBVal[outValue]);
                                    if (pos == outValue)
                                        break;
                                }
                            }
                            else
                            {
                                while (true)
                                {
                                    // Downward example: from position 72 to 60, the writes go to
                                    // 67, 62 and then 60.
                                    outValue = ((pos < outValue - 5) ? outValue - 5 : pos);

                                    this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x01, (vt.Vol6ToSMBVal[outValue] == 128) ? 0 : vt.Vol6ToSMBVal[outValue]);
                                    if ((pos == outValue))
                                        break;
                                }
                            }
                        }
                    break;

                /**************************************************
                function Name: setRefVol(pos)
                Description:
                1. manual VREF voltage to set the data on  vt.DDRRef[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_A:
                    // This GPIO call runs before the SystemInfor check, so it happens even when
                    // the VREF write below is skipped. The same call comes first in the VREF_B and
                    // VREF_B1 cases.
                    this.Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)0x01, (int)3, (int)0, (int)(-1), (int)(-1), (int)(-1));
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_A) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                /**************************************************
                function Name: setRefVol2(pos)
                Description:
                1. manual VREF voltage2 to set the data on  vt.DDRRef2[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B:
                    this.Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)0x01, (int)3, (int)0, (int)(-1), (int)(-1), (int)(-1));
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                /**************************************************
                function Name: setRefVol3(pos)
                Description:
                1. manual VREF voltage3 to set the data on  vt.DDRRef2[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B1:
                    this.Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)0x01, (int)3, (int)0, (int)(-1), (int)(-1), (int)(-1));
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B1) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x02, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    // VREF_B1 takes its code from vt.DDRRef2ToSMBVal, like VREF_B, but writes it
                    // to register 0x02 instead of 0x01 on the same address.
                    break;

                /**************************************************
                function Name: setRefVol4(pos)
                Description:
                1. manual VREF voltage4 to set the data on  vt.DDRRef4[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B2:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_DDR_VREF_B2) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01, (vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                /**************************************************
                function Name: setRefVol5(pos)
                Description:
                1. manual VREF voltage5 to set the data on  vt.DDRRef5[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING) != "")
                    {
                        if (bSupportISL)
                        {
                            //hw3: vol1 = 128, hw4: vol1 = 129
                            isl95858.setVolReg(128, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            // Mirrors the core voltage path: setGTVol receives the vt.DDRRef5
                            // value, and VOL/GPU is set to "on", which makes getVol use
                            // getGTOffset from then on.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;

                /**************************************************
                function Name: setRefVol6(pos)
                Description:
                1. manual VREF voltage6 to set the data on  vt.DDRRef6[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING2:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCGT_RING2) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x03, (vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                /**************************************************
                function Name: setRefVol7(pos)
                Description:
                1. manual VREF voltage7 to set the data on  vt.DDRRef7[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCIO:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCIO) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02, (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                /**************************************************
                function Name: setRefVol8(pos)
                Description:
                1. manual VREF voltage8 to set the data on  vt.DDRRef8[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCSFR:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_PCH_VCCSFR) != "")
                        this.Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03, (vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                /**************************************************
                function Name: setVol1Offset(pos)
                Description:
                1. manual vcore voltage offset to set the data on  vt.VolOffset1[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_CPU_CORE_VOLTAGE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                /**************************************************
                function Name: setVol2Offset(pos)
                Description:
                1. manual vcca voltage offset to set the data on  vt.VolOffset2[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE_OFFSET:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCSA_VOLTAGE_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                /**************************************************
                function Name: setVol3Offset(pos)
                Description:
                1. manual igpreq voltage offset to set the data on  vt.VolOffset3[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE_OFFSET:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_GT_VOLTAGE_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                /**************************************************
                function Name: setVol4Offset(pos)
                Description:
                1. manual vccio voltage offset to set the data on  vt.VolOffset4[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCIO_VOLTAGE_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                /**************************************************
                function Name: setVol5Offset(pos)
                Description: CPU step
                1. manual VCCST voltage r offset to set the data on  vt.VolOffset5[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE_OFFSET:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_VCCST_VOLTAGE_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                /**************************************************
                function Name: setVol6Offset(pos)
                Description:
                1. manual DRAM voltage offset to set the data on  vt.VolOffset6[pos]
                Input:
                None
                Return:
                pos - position, use for text box
                ***************************************************/
                case (int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE_OFFSET:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLTAGE_INDEX_DRAM_VOLTAGE_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Answers board queries with a string: a name, a label, or "1" as a flag, with an empty
        /// string meaning not available. buildTable, getVol and setVol treat an empty answer as
        /// unsupported and skip the work. Only CLOCKGEN_TYPE, DOCKING and
        /// HIDDEN_VCCIO_VOLTAGE_OFFSET read anything at run time; the "Z1" cases depend on sMB.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sOut = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_NAME:
                    sOut = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_NAME:
                    sOut = sMB;
                    break;
                case (int)SYSTEMINFOR.CHIPSET_NAME:
                    sOut = "Intel";
                    break;

                case (int)SYSTEMINFOR.SMBUS_CTL_NAME:
                    sOut = sMB;
                    break;

                case (int)SYSTEMINFOR.HW_MONITOR_NAME:
                    sOut = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR_TYPE:
                    sOut = "NCT5563D";
                    break;


                case (int)SYSTEMINFOR.CLOCKGEN_TYPE:
                    // Returns no label when LockMailBox returns true. Otherwise "Ring Ratio"
                    // appears when the last vt.Multiplier entry equals 83f. vt.Multiplier must be
                    // non-empty, because Count - 1 on an empty list is -1 and the indexer throws.
                    if (this.CPU.LockMailBox())
                        sOut = "";
                    else
                        sOut = vt.Multiplier[vt.Multiplier.Count - 1].Equals(System.Convert.ToSingle(83)) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.MULTI_TYPE:
                    sOut = ("CPU Ratio");
                    break;
                case (int)SYSTEMINFOR.CPT_HIDDEN_TYPE:
                    sOut = "1";
                    break;
                case (int)SYSTEMINFOR.CFL_HIDDEN_TYPE:
                    sOut = "1";
                    break;
                case (int)SYSTEMINFOR.VOL_RANGE_START:
                    break;

                case (int)SYSTEMINFOR.HIDDEN_VCCSA_VOLTAGE:
                    sOut = "1";
                    break;

                case (int)SYSTEMINFOR.HIDDEN_GT_VOLTAGE:
                    sOut = "1";
                    break;
                case (int)SYSTEMINFOR.VOL1_RANGE_START:
                    // Whether sMB contains "Z1" decides if the CPU core voltage, REFVOL5 and USB3B
                    // entries get a value. Otherwise they are empty.
                    sOut = sMB.Contains("Z1") ? (("CPU Core voltage")) : "";
                    break;
                case (int)SYSTEMINFOR.VOL2_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.VOL3_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.VOL4_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.VOL5_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.VOL6_RANGE_START:
                    // This label is non-empty, so buildTable fills the DRAM table. REFVOL7 below
                    // also has a label.
                    sOut = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.MAXTJMAX_RANGE_START:
                    // MAXTJMAX_RANGE_START returns a label here, while buildTable does nothing for
                    // that index.
                    sOut = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REFVOL1_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.REFVOL2_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.REFVOL3_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.REFVOL4_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.REFVOL5_RANGE_START:
                    sOut =sMB.Contains("Z1") ?  ("GT voltage") : "";
                    break;
                case (int)SYSTEMINFOR.REFVOL6_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.REFVOL7_RANGE_START:
                    sOut = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL8_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.VOL1_OFFSET_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.VOL2_OFFSET_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.VOL3_OFFSET_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.VOL4_OFFSET_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.VOL5_OFFSET_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.VOL6_OFFSET_RANGE_START:
                    break;                

                case (int)SYSTEMINFOR.MONITOR_VIN0:
                    break;
                case (int)SYSTEMINFOR.MONITOR_VIN1:
                    break;
                case (int)SYSTEMINFOR.MONITOR_VIN2:
                    break;
                case (int)SYSTEMINFOR.MONITOR_VIN3:
                    break;
                case (int)SYSTEMINFOR.MONITOR_VIN4:
                    break;
                case (int)SYSTEMINFOR.MONITOR_VIN5:
                    break;
                case (int)SYSTEMINFOR.MONITOR_VIN6:
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.FAN_CTLMODE_RANGE_START:
                    sOut = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTLMODE_RANGE_END:
                    break;
                case (int)SYSTEMINFOR.FAN_TEMPERATURE_RANGE_START:
                    sOut = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_TEMPERATURE_RANGE_END:
                    break;


                case (int)SYSTEMINFOR.FAN_HIDDEN_THRESHOLD_RANGE_START:
                    break;
                case (int)SYSTEMINFOR.FAN_HIDDEN_SPEED_RANGE_START:
                    break;


                case (int)SYSTEMINFOR.USB3A:
                    sOut = "1";
                    break;
                case (int)SYSTEMINFOR.USB3B:
                    sOut = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.USB2_BIOS:
                    sOut = "1";
                    break;
                case (int)SYSTEMINFOR.SENSOR_READ_CPU_TEMP:
                    sOut = "CPU";
                    break;
                case (int)SYSTEMINFOR.SENSOR_READ_BOARD_TEMP:
                    sOut = "System";
                    break;
                case (int)SYSTEMINFOR.SENSOR_READ_LILY_TEMP:
                    sOut = " ";
                    break;
                case (int)SYSTEMINFOR.SENSOR_READ_CHIPSET:
                    sOut = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SENSOR_READ_SOUTH:
                    sOut = "Realtek";
                    break;

                case (int)SYSTEMINFOR.DOCKING:
                    {
                        // Bit 7 of the byte from get_NewBios selects "1": 0x85 >> 7 is 1, and 0x05
                        // >> 7 is 0. Convert.ToByte throws if the value does not fit a byte.
                        int i_temp = System.Convert.ToByte(this.Class_PELRAVELCommService.get_NewBios());
                        sOut = (i_temp >> 7 == 1) ? "1" : "";
                    }
                    break;
                case (int)SYSTEMINFOR.HIDDEN_VCCIO_VOLTAGE_OFFSET:
                    {
                        // Masks bit 6 before shifting, so 0xC0 gives 0x40 >> 6 = 1 and "1", while
                        // 0x80 gives 0 and an empty string.
                        int i_temp = System.Convert.ToByte(this.Class_PELRAVELCommService.get_NewFlag());
                        i_temp &= 0x40;
                        sOut = (i_temp >> 6 == 1) ? "1" : "";
                    }
                    break;
            }
            return sOut;
        }
        /// <summary>
        /// Device addresses paired with register numbers for the SMB service. Several members share
        /// values (VOL2_SLV and VOL3_SLV are both 0x20; REFVOL1 to REFVOL3 are all 0x28), so
        /// converting a number back gives no unique member name. Each PORT value matches the
        /// register literal used with its SLV address, except VREF_B1, which uses REFVOL2_SLV with
        /// 0x02, the REFVOL3_PORT value on the same address.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2, //210
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2a,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2a,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2a,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };
        /// <summary>
        /// Thresholds in the tables' own scale, where 100000 is 1.0 in getVol's result. FSB bounds
        /// are compared with vt.FSB entries as floats. IsWarningLevel compares Upper values with
        /// &gt;=, and getWarningLevel searches for them. Lower values are used directly as minimum
        /// positions, so they must stay valid list positions.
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
            Vol6_Upper = 141000,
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
          
        };
        /// <summary>
        /// Vol codes passed as int to getVol, setVol, getVolDefault, IsWarningLevel and
        /// getWarningLevel. Members count up from 10100000 in declaration order, so RING_RATIO is
        /// 10100001, CPU_CORE_VOLTAGE 10100003 and FSB 10100030. Inserting or reordering members
        /// changes these numbers.
        /// </summary>
        public enum VOLTAGE_INDEX
        {
            VOLTAGE_INDEX_DRAM_VOLTAGE = 10100000,
            VOLTAGE_INDEX_RING_RATIO,
            VOLTAGE_INDEX_VCCSA_VOLTAGE,
            VOLTAGE_INDEX_CPU_CORE_VOLTAGE,
            VOLTAGE_INDEX_GT_VOLTAGE,
            VOLTAGE_INDEX_VCCIO_VOLTAGE,
            VOLTAGE_INDEX_VCCST_VOLTAGE,
            VOLTAGE_INDEX_DDR_VREF_A,
            VOLTAGE_INDEX_DDR_VREF_B,
            VOLTAGE_INDEX_DDR_VREF_B1,
            VOLTAGE_INDEX_DDR_VREF_B2,
            VOLTAGE_INDEX_VCCGT_RING,
            VOLTAGE_INDEX_VCCGT_RING2,
            VOLTAGE_INDEX_PCH_VCCIO,
            VOLTAGE_INDEX_PCH_VCCSFR,
            VOLTAGE_INDEX_CPU_CORE_VOLTAGE_OFFSET,
            VOLTAGE_INDEX_VCCSA_VOLTAGE_OFFSET,
            VOLTAGE_INDEX_GT_VOLTAGE_OFFSET,
            VOLTAGE_INDEX_VCCIO_VOLTAGE_OFFSET,
            VOLTAGE_INDEX_VCCST_VOLTAGE_OFFSET,
            VOLTAGE_INDEX_DRAM_VOLTAGE_OFFSET,
            MONITOR_VIN0,
            MONITOR_VIN1,
            MONITOR_VIN2,
            MONITOR_VIN3,
            MONITOR_VIN4,
            MONITOR_VIN5,
            MONITOR_VIN6,
            VOLTAGE_INDEX_CPU_RATIO,
            VOLTAGE_INDEX_GRAPHIC_RATIO,
            VOLTAGE_INDEX_FSB
        }
    }    
}
