/*
 * Drives a board's voltage, ratio and fan settings through per-setting lookup tables in vt, most
 * of which pair a value list with a register-byte list at the same index. The constructor builds
 * the tables. getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel then work in table
 * positions: a chosen position becomes a register or value write, and a read becomes a position
 * and a cached value. SystemInfor gates the settings, with an empty string hiding one. INI keys
 * record when the tool itself has written the CPU, GT or DRAM voltage, and that changes where
 * later reads get their value.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// Board-specific Mainboard subclass. Table values are integers that getVol divides by 100000
    /// before returning, so an entry of 120000 comes back as 1.2. The VOLTAGE_THRESHOLD members use
    /// the same scale.
    /// </summary>
    class MS7972_2 : Mainboard
    {
        /// <summary>
        /// read_INI and bSupportISL are set before any table is built. Some builders call getVol,
        /// and getVol reads both fields.
        /// </summary>
        public MS7972_2()
        {
            // Int to INI setting class
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Decides, for Vol1 and DDRRef5, whether getVol and setVol use isl95858 registers or
            // the BIOS, INI and offset path. The arguments 128 and 0 are the same numbers as
            // VOL1_SLV and VOL1_PORT below.
            bSupportISL = this.isl95858.CheckSupport(128, 0);

            // Build Table
            int NumOps = 28;
            // Runs buildTable for every SYSTEMINFOR value from 0 to 27, since the upper bound of
            // Parallel.For is exclusive. Iterations may run concurrently and finish in any order,
            // and their log lines may interleave.
            Parallel.For(0, NumOps, i =>
            {
                // Enum.ToString gives the member name, or just the number for an index with no
                // matching member.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            }
            );
 
            // Fan channel constants are stored for the Mainboard base class and are not read
            // elsewhere in this file.
            nSysFan1 = 192;
            nSysFan2 = 196;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 17;
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;
            nDefaultSysFanSpeed_1 = 54;
            nDefaultSysFanSpeed_2 = 56;
        }
        /// <summary>
        /// setAutoFan and setAutoFanEnd only forward to the super I/O service's "4" auto-fan calls.
        /// setAutoFanEnd returns the service's result unchanged.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        public override bool setAutoFanEnd()
        {
           return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        /// <summary>
        /// Returns a setting's value divided by 100000 and reports its table index through pos1.
        /// When bHWAction is false, or SystemInfor hides the setting, no hardware is touched: pos1
        /// stays 0 and the cached m_ field is returned. When bHWAction is true, the value is read
        /// and mapped to an index, and the cache changes only when that index is inside the table.
        /// A value missing from the table leaves pos1 at -1 and keeps the old cache. Types the
        /// switch does not handle return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float nReturnValue = 0;
            byte bValueRead = 0x00;
            List<string> outStrList = new List<string>();
            // strGetBIOs, outStrList and bSuccess are shared by the BIOS lookups in the Vol1, Vol6
            // and DDRRef5 cases. bSuccess stays false unless GetBIOSC sets it.
            string strGetBIOs = "";
            bool bSuccess = false;

            // pos1 is reset first, so every path out of the switch reports a defined index: 0 when
            // nothing is looked up, or -1 from a failed IndexOf.
            pos1 = 0;
            switch (Vol)
            {
                // In this case nReturnValue becomes the index itself, not a value, and it still
                // passes through the final division by 100000.
                case (int)SYSTEMINFOR.RingRatio:        //3
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                    {
                        // A multiplier of 0 or 83 is looked up as -1 instead. getVolDefault
                        // handles the same two values specially by returning position 0.
                        float m_RingRatio = getRingsetMutilper();
                        //correct ring ratio here
                        m_RingRatio = (m_RingRatio == 0 || m_RingRatio == 83) ? -1 : m_RingRatio;
                        pos1 = vt.RingRatio.IndexOf(m_RingRatio);
                    }
                    nReturnValue = pos1;
                    break;
                case (int)SYSTEMINFOR.Vol1:             //6
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        // With ISL support the register value is used unchanged and must match a
                        // table entry exactly. On a miss pos1 is -1, but m_Vol1 still holds the
                        // raw read and is returned.
                        if (bSupportISL)
                        {
                            m_Vol1 = this.isl95858.getVolReg(128, 0);
                            // Get the voltage
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // setVol writes VOL/CPU as "on" after it sets the core voltage. Until
                            // that happens, the BIOS setup value is tried first. Once the key is
                            // "on", the BIOS is skipped and getVCoreOffset is read directly.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                //- Try to get from BIOS
                                strGetBIOs = Class_MSIBIOSDataService.GetBIOSC(ref outStrList, "CPU Core Voltage ", "Overclocking", ref bSuccess);
                                if (bSuccess == true)
                                {
                                    try
                                    {
                                        // The BIOS figure is multiplied by 100 to reach table
                                        // scale: a parsed 1200 becomes 120000, which returns as
                                        // 1.2. A zero or negative parse falls back to
                                        // getVCoreOffset, and so does any exception thrown while
                                        // parsing.
                                        int nBiosVlue = (int)Class_LogMessage.StringToInt(strGetBIOs);
                                        m_Vol1 = nBiosVlue > 0 ? nBiosVlue * 100 : getVCoreOffset();
                                    }
                                    catch (Exception)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                            {
                                m_Vol1 = getVCoreOffset();
                            }

                            // Get the voltage
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // The line above takes the entry that GetVoltageDiscount ranks lowest
                            // against m_Vol1, so a value between steps lands on a table entry.
                            // OrderBy is stable, so ties go to the earlier entry. First() throws
                            // when vt.Vol1 is empty. m_Vol1 is then snapped to that entry.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            {
                                m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    nReturnValue = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.Vol2:             //7
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                    {
                        // Register 0 is read as 128 because the Vol2 register list holds 128 and
                        // not 0; setVol reverses this by writing 0 for 128. Example: a read of 0
                        // maps to index 46, whose value is 106000, so the call returns 1.06.
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        bValueRead = bValueRead == 0 ? ((byte)128) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                        {
                            m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    nReturnValue = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.Vol3:             //8
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                    {
                        // Here the alias runs the other way: 128 is read as 0, because the Vol3
                        // register list holds 129 to 163 and 0 to 105 but not 128. A read of 0
                        // gives index 35 and 95000, returned as 0.95.
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        bValueRead = bValueRead == 128 ? ((byte)0) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                        {
                            m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    nReturnValue = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.Vol4:             //9
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                    {
                        // Same 128-to-0 alias as Vol3. In the Vol4 table, register 0 sits at index
                        // 40 with value 100000.
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        bValueRead = bValueRead == 128 ? ((byte)0) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                        {
                            m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    nReturnValue = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.Vol5:             //10
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                    {
                        // In the Vol5 table, register 0 sits at index 60 with value 120000.
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        bValueRead = bValueRead == 128 ? ((byte)0) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                        {
                            m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    nReturnValue = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.Vol6:             //11
                    // The INI key VOL/DRAM picks one of three sources. When it is blank, the BIOS
                    // setup value is tried first. When it is "1_35", register 143 is assumed. Any
                    // other value reads the live SMBus register. setVol writes "1_35" after
                    // stepping one entry past 143, so that path reports 143's entry rather than
                    // the byte actually present.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        int nBiosVlue = 0;
                        if (string.IsNullOrWhiteSpace(read_INI.IniReadValue("VOL", "DRAM")))
                        {
                            //- Try to get from BIOS
                            strGetBIOs = Class_MSIBIOSDataService.GetBIOSC(ref outStrList, "DRAM Voltage ", "Overclocking", ref bSuccess);
                            if (bSuccess == true)
                            {
                                try
                                {
                                    nBiosVlue = (int)Class_LogMessage.StringToInt(strGetBIOs);
                                    // A BIOS value of 0 or less becomes 120000. This path searches
                                    // the Vol6 value list, not the register list, and needs an
                                    // exact hit. A value between steps leaves pos1 at -1 and
                                    // m_Vol6 unchanged.
                                    nBiosVlue = nBiosVlue > 0 ? nBiosVlue * 100 : 120000;
                                    // Get the voltage
                                    pos1 = vt.Vol6.IndexOf(nBiosVlue);
                                }
                                catch (Exception)
                                {
                                    // When parsing throws, the live register is read instead, with
                                    // 0 aliased to 128 as in the other Vol6 reads.
                                    bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                                    bValueRead = bValueRead == 0 ? ((byte)128) : bValueRead;                        //converting to reg.
                                    // Get the voltage
                                    pos1 = vt.Vol6ToSMBVal.IndexOf((int)bValueRead);
                                }
                            }
                            else
                            {
                                bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                                bValueRead = bValueRead == 0 ? ((byte)128) : bValueRead;                        //converting to reg.
                                // Get the voltage
                                pos1 = vt.Vol6ToSMBVal.IndexOf((int)bValueRead);
                            }
                        }
                        else
                        {
                            if (read_INI.IniReadValue("VOL", "DRAM").Equals("1_35"))
                            {
                                // Register 143 is index 75 of the Vol6 table: 60 lower-range
                                // entries, then 120000 plus 1000 per step from register 128, so
                                // 135000.
                                bValueRead = 143;
                                // Get the voltage
                                pos1 = vt.Vol6ToSMBVal.IndexOf((int)bValueRead);
                            }
                            else
                            {
                                bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                                bValueRead = bValueRead == 0 ? ((byte)128) : bValueRead;                        //converting to reg.
                                // Get the voltage
                                pos1 = vt.Vol6ToSMBVal.IndexOf((int)bValueRead);
                            }
                        }

                        // The bounds check also rejects pos1 == -1, so a miss on any of the three
                        // paths keeps the previous m_Vol6.
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                        {
                            m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    nReturnValue = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DDRRef:           //13
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef) != "")
                    {
                        // The DDRRef register list has no 128, so 128 is read as 0. Register 0 is
                        // index 126 with value 250000.
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        bValueRead = bValueRead == 128 ? ((byte)0) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    nReturnValue = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDRRef2:          //14
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                    {
                        // The DDRRef2 register list does include 128, so a read of 0 becomes 128,
                        // the first entry of its high range.
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        bValueRead = bValueRead == 0 ? ((byte)128) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    nReturnValue = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DDRRef3:          //15
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                    {
                        // DDRRef3 reads its own slave and port but maps the byte through the
                        // DDRRef2 lists. setVol, getVolDefault and both warning methods use those
                        // same lists for this setting.
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        bValueRead = bValueRead == 0 ? ((byte)128) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    nReturnValue = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDRRef4:          //16
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                    {
                        // DDRRef4 has the same layout as Vol4: register 0 is index 40 with value
                        // 100000.
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        bValueRead = bValueRead == 128 ? ((byte)0) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                        {
                            m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    nReturnValue = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DDRRef5:          //17
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                    {
                        // Mirrors Vol1. With ISL support it reads index 1 on the same device.
                        // Without it, the BIOS "CPU GT Voltage " entry is used until setVol writes
                        // VOL/GPU as "on". getGTOffset is the fallback for every failure.
                        if (bSupportISL)
                        {
                            m_RefVol5 = this.isl95858.getVolReg(128, 1);
                            // Get the voltage
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                //- Try to get from BIOS
                                strGetBIOs = Class_MSIBIOSDataService.GetBIOSC(ref outStrList, "CPU GT Voltage ", "Overclocking", ref bSuccess);
                                if (bSuccess == true)
                                {
                                    try
                                    {
                                        int nBiosVlue = (int)Class_LogMessage.StringToInt(strGetBIOs);
                                        m_RefVol5 = nBiosVlue > 0 ? nBiosVlue * 100 : getGTOffset();
                                    }
                                    catch (Exception)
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
                            {
                                m_RefVol5 = getGTOffset();
                            }

                            // Get the voltage
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            // As with Vol1, the line above snaps m_RefVol5 to the entry
                            // GetVoltageDiscount ranks closest to what was read.
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            {
                                m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }
                    nReturnValue = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DDRRef6:          //18
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef6) != "")
                    {
                        // DDRRef6, DDRRef7 and DDRRef8 all use the Vol4 table layout and the
                        // 128-to-0 alias, so register 0 maps to index 40 and 100000. Each has its
                        // own slave and port.
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        bValueRead = bValueRead == 128 ? ((byte)0) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                        {
                            m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    nReturnValue = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.DDRRef7:          //19
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef7) != "")
                    {
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        bValueRead = bValueRead == 128 ? ((byte)0) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                        {
                            m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    nReturnValue = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.DDRRef8:          //20
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef8) != "")
                    {
                        bValueRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        bValueRead = bValueRead == 128 ? ((byte)0) : bValueRead;                        //converting to reg.
                        // Get the voltage
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)bValueRead);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                        {
                            m_RefVol8 = vt.DDRRef8[pos1];
                        } 
                    }
                    nReturnValue = m_RefVol8;
                    break;
                // The channel passed to getVolOffset does not follow the setting number:
                // VolOffset2 uses 2, VolOffset3 uses 1, and the rest use their number minus one,
                // the same order setVol writes with. The value is cast to int for lookup, so it is
                // found only if it is a multiple of 100 from 0 to 99000.
                case (int)SYSTEMINFOR.VolOffset1:       //23
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        // Get the voltage
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    nReturnValue = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VolOffset2:       //24
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                    {
                        // Get the voltage
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    nReturnValue = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:       //25
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                    {
                        // Get the voltage
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    nReturnValue = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:       //26
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                    {
                        // Get the voltage
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    nReturnValue = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VolOffset5:       //27
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                    {
                        // Get the voltage
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    nReturnValue = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VolOffset6:       //28
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                    {
                        // Get the voltage
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    nReturnValue = m_VolOffset6;
                    break;
                // Monitor readings are not table lookups and pos1 stays 0. The raw value is
                // multiplied by 100, and the final division by 100000 then returns the raw value
                // divided by 1000: a raw 1200 returns 1.2.
                case (int)SYSTEMINFOR.HWVol1:           //38
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol1) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    nReturnValue = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol2:           //39
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol2) != "")
                    {
                        // Retries while the reading is zero or negative. The counter is tested
                        // before it is incremented, so there are at most seven reads (counter 0 to
                        // 6), and the last read is kept even if none was positive. This channel's
                        // reading is doubled before caching.
                        int nRepeatTime = 0;
                        while (true)
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (nRepeatTime > 5)
                            {
                                break;
                            }
                            nRepeatTime++;
                            if (m_HWVol2 > 0)
                            {
                                break;
                            }
                        }
                    }
                    nReturnValue = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol3:           //40
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol3) != "")
                    {
                        // Same retry pattern, without doubling. HWVol6 and HWVol7 read the same
                        // monitor channel as this case.
                        int nRepeatTime = 0;
                        while (true)
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (nRepeatTime > 5)
                            {
                                break;
                            }
                            nRepeatTime++;
                            if (m_HWVol3 > 0)
                            {
                                break;
                            }
                        }
                    }
                    nReturnValue = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol4:           //41
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol4) != "")
                    {
                        int nRepeatTime = 0;
                        while (true)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (nRepeatTime > 5)
                            {
                                break;
                            }
                            nRepeatTime++;
                            if (m_HWVol4 > 0)
                            {
                                break;
                            }
                        }
                    }
                    nReturnValue = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol5:           //42
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol5) != "")
                    {
                        int nRepeatTime = 0;
                        while (true)
                        {
                            // Doubled like HWVol2, with the same seven-read retry.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                            if (nRepeatTime > 5)
                            {
                                break;
                            }
                            nRepeatTime++;
                            if (m_HWVol5 > 0)
                            {
                                break;
                            }
                        }
                    }
                    nReturnValue = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol6:           //43
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol6) != "")
                    {
                        int nRepeatTime = 0;
                        while (true)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (nRepeatTime > 5)
                            {
                                break;
                            }
                            nRepeatTime++;
                            if (m_HWVol6 > 0)
                            {
                                break;
                            }
                        }
                    }
                    nReturnValue = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol7:           //44
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol7) != "")
                    {
                        int nRepeatTime = 0;
                        while (true)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (nRepeatTime > 5)
                            {
                                break;
                            }
                            nRepeatTime++;
                            if (m_HWVol7 > 0)
                            {
                                break;
                            }
                        }
                    }
                    nReturnValue = m_HWVol7 * 100;
                    break;
            }

            // Every case ends here, so table-scale values come back in whole units: 135000 becomes
            // 1.35.
            float nReturn = (nReturnValue / 100000);
            return nReturn;
        }
        /// <summary>
        /// Returns the table index of a setting's default as a double. It returns -1 for types the
        /// switch does not handle, and also whenever the IndexOf lookup misses.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double dretn = -1;
            switch (Vol)
            {
                // A default ring multiplier of 0 or 83 gives position 0 directly. Any other value
                // is truncated before lookup, so 42.5 searches for 42.
                case (int)SYSTEMINFOR.RingRatio:    //3
                    float nVol = 0;
                    nVol = getDefaultRingMutilper();
                    if ((int)nVol == 0 || (int)nVol == 83)
                    {
                        dretn = 0;
                    }
                    else
                    {
                        dretn = vt.RingRatio.IndexOf((float)(int)nVol);
                    }
                    break;
                // The default CPU ratio is the index of the maximum non-turbo ratio in the
                // multiplier table.
                case (int)SYSTEMINFOR.CPURatio:     //4
                    int nCPUMaxRatio = 0, nCPUMinRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nCPUMaxRatio, ref nCPUMinRatio);
                    dretn = vt.Multiplier.IndexOf((float)nCPUMaxRatio);
                    break;
                case (int)SYSTEMINFOR.GPURatio:     //0
                    // Gated on the Background_Color label, not GPURatio's own. It reads a fixed
                    // physical memory address and looks that value up in the GPURatio table; when
                    // the gate is empty the result stays -1.
                    if (SystemInfor((int)SYSTEMINFOR.Background_Color) != "")
                    {
                        int nVal = 0;
                        nVal = Class_PELRAVELCommService.readMemory(0xFED15998u);
                        dretn = Convert.ToDouble(vt.GPURatio.IndexOf(nVal));
                    }
                    break;
                case (int)SYSTEMINFOR.Vol1:         //6
                    long m_defVol1 = 120000;
                    // With the table from buildVolTable1 the first entry is -1, so the default
                    // becomes -1 and its index is 0. A table starting non-negative would search
                    // for 120000 instead. Indexing [0] throws when the table is empty.
                    if (vt.Vol1[0] < 0)
                    {
                        m_defVol1 = -1;
                    }
                    dretn = vt.Vol1.IndexOf(m_defVol1);
                    break;
                // Register-based defaults are the index of the byte that a read of 0 maps to, or
                // that setVol writes as 0. For Vol2 that is 128, at index 46 with value 106000.
                case (int)SYSTEMINFOR.Vol2:         //7
                    dretn = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                // Vol3, Vol4 and Vol5 default to register 0, which is index 35, 40 and 60 with
                // values 95000, 100000 and 120000.
                case (int)SYSTEMINFOR.Vol3:			//8
                    dretn = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Vol4:         //9
                    dretn = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Vol5:         //10
                    dretn = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                // Register 128 is index 60, value 120000. setVol falls back to this index when the
                // current DRAM level is not found in the table.
                case (int)SYSTEMINFOR.Vol6:         //11
                    dretn = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                // Register 0 of the DDRRef table is index 126, value 250000.
                case (int)SYSTEMINFOR.DDRRef:       //13
                    dretn = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                // Both look up 128 in the DDRRef2 register list, the start of its high range. The
                // index depends on the DRAM level when that list was built: it is 96 when Vol6
                // read 120000.
                case (int)SYSTEMINFOR.DDRRef2:      //14
                    dretn = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DDRRef3:      //15
                    dretn = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DDRRef4:      //16
                    dretn = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDRRef5:      //17
                    long m_defRef5 = 100000;
                    // Same rule as Vol1: buildRefVolTable5 puts -1 first, so the default is -1 at
                    // index 0. Otherwise 100000 would be searched.
                    if (vt.DDRRef5[0] < 0)
                    {
                        m_defRef5 = -1;
                    }
                    dretn = vt.DDRRef5.IndexOf(m_defRef5);
                    break;
                case (int)SYSTEMINFOR.DDRRef6:      //18;
                    dretn = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDRRef7:      //19;
                    dretn = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDRRef8:      //20
                    dretn = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                // All six offsets take the VolOffset2 index of value 0. Every offset table starts
                // at 0, so that index is 0.
                case (int)SYSTEMINFOR.VolOffset1:   //23
                case (int)SYSTEMINFOR.VolOffset2:   //24
                case (int)SYSTEMINFOR.VolOffset3:   //25
                case (int)SYSTEMINFOR.VolOffset4:   //26;
                case (int)SYSTEMINFOR.VolOffset5:   //27;
                case (int)SYSTEMINFOR.VolOffset6:   //28;
                    dretn = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return dretn;
        }
        //! Warining
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Reports whether position pos for setting Vtype is at or above its upper threshold.
            // FSB instead warns outside its lower and upper pair. pos indexes the value list
            // directly, so an index outside the table throws ArgumentOutOfRangeException.
            // Thresholds use table scale, so Vol1 warns from 136000. CPURatio and unlisted types
            // return false.
            bool bretn = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPURatio:
                    break;
                case (int)SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                // DDRRef2 and DDRRef3 share the DDRRef2 list and the 81000 threshold.
                case (int)SYSTEMINFOR.DDRRef3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.DDRRef8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bretn = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bretn = true;
                    break;
                // The last three offsets share the VolOffset4 list and the 20000 threshold. 20000
                // is index 200 in a table that runs from 0 to 99000 in steps of 100.
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bretn = true;
                    break;
            }
            return bretn;
        }
        /// <summary>
        /// Sets the index range to treat as normal for Vtype; minIndex is 0 except for FSB.
        /// maxIndex is the entry GetVoltageDiscount ranks lowest against the upper threshold,
        /// round-tripped through a string and a double to int, then passed to IndexOf. On a miss,
        /// voltage settings fall back to 0 and offsets to the last index. CPURatio and unlisted
        /// types leave both ref values untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strValue;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPURatio:
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // FSB needs exact matches of the two threshold values in the float table. A
                    // missing lower bound gives index 0, and a missing upper bound gives the last
                    // index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > (-1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > (-1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // First() throws InvalidOperationException on an empty table. buildTable fills
                    // vt.Vol1 only when SystemInfor shows Vol1, so this case needs that label. The
                    // int cast drops any fraction, which these whole-number tables never have.
                    strValue = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int nVolt1 = (int)Convert.ToDouble(strValue);

                    if (vt.Vol1.IndexOf(nVolt1) > (-1))
                        maxIndex = vt.Vol1.IndexOf(nVolt1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    strValue = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    int nVolt2 = (int)Convert.ToDouble(strValue);

                    if (vt.Vol2.IndexOf(nVolt2) > (-1))
                        maxIndex = vt.Vol2.IndexOf(nVolt2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    strValue = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    int nVolt3 = (int)Convert.ToDouble(strValue);

                    if (vt.Vol3.IndexOf(nVolt3) > (-1))
                        maxIndex = vt.Vol3.IndexOf(nVolt3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    strValue = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    int nVolt4 = (int)Convert.ToDouble(strValue);

                    if (vt.Vol4.IndexOf(nVolt4) > (-1))
                        maxIndex = vt.Vol4.IndexOf(nVolt4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    strValue = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    int nVolt5 = (int)Convert.ToDouble(strValue);

                    if (vt.Vol5.IndexOf(nVolt5) > (-1))
                        maxIndex = vt.Vol5.IndexOf(nVolt5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    strValue = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    int nVolt6 = (int)Convert.ToDouble(strValue);

                    if (vt.Vol6.IndexOf(nVolt6) > (-1))
                        maxIndex = vt.Vol6.IndexOf(nVolt6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    strValue = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    int nRefVol = (int)Convert.ToDouble(strValue);

                    if (vt.DDRRef.IndexOf(nRefVol) > (-1))
                        maxIndex = vt.DDRRef.IndexOf(nRefVol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                case (int)SYSTEMINFOR.DDRRef3:
                    // Both use the DDRRef2 list with the 81000 threshold. When that list was built
                    // from a 120000 DRAM level, 81000 is an entry at index 138 (96 + 42 steps of
                    // 500 from 60000).
                    strValue = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    int nRefVol2 = (int)Convert.ToDouble(strValue);

                    if (vt.DDRRef2.IndexOf(nRefVol2) > (-1))
                        maxIndex = vt.DDRRef2.IndexOf(nRefVol2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    strValue = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    int nRefVol4 = (int)Convert.ToDouble(strValue);

                    if (vt.DDRRef4.IndexOf(nRefVol4) > (-1))
                        maxIndex = vt.DDRRef4.IndexOf(nRefVol4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    strValue = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    int nRefVol5 = (int)Convert.ToDouble(strValue);

                    if (vt.DDRRef5.IndexOf(nRefVol5) > (-1))
                        maxIndex = vt.DDRRef5.IndexOf(nRefVol5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    strValue = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    int nRefVol6 = (int)Convert.ToDouble(strValue);

                    if (vt.DDRRef6.IndexOf(nRefVol6) > (-1))
                        maxIndex = vt.DDRRef6.IndexOf(nRefVol6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef7:
                    strValue = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    int nRefVol7 = (int)Convert.ToDouble(strValue);

                    if (vt.DDRRef7.IndexOf(nRefVol7) > (-1))
                        maxIndex = vt.DDRRef7.IndexOf(nRefVol7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRRef8:
                    strValue = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    int nRefVol8 = (int)Convert.ToDouble(strValue);

                    if (vt.DDRRef8.IndexOf(nRefVol8) > (-1))
                        maxIndex = vt.DDRRef8.IndexOf(nRefVol8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                // VolOffset1 and VolOffset2 search the VolOffset1 list against 5000, which is an
                // entry at index 50. A miss gives the last index, 990, not 0 as in the voltage
                // cases.
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    strValue = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First().ToString();
                    int nVolOffset2 = (int)Convert.ToDouble(strValue);
                    
                    if (vt.VolOffset1.IndexOf(nVolOffset2) > (-1))
                        maxIndex = vt.VolOffset1.IndexOf(nVolOffset2);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    // The threshold of 10000 is index 100 in the VolOffset3 table.
                    strValue = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    int nVolOffset3 = (int)Convert.ToDouble(strValue);

                    if (vt.VolOffset3.IndexOf(nVolOffset3) > (-1))
                        maxIndex = vt.VolOffset3.IndexOf(nVolOffset3);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // The three offsets share the VolOffset4 list; the threshold of 20000 is index
                    // 200.
                    strValue = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    int nVolOffset4 = (int)Convert.ToDouble(strValue);

                    if (vt.VolOffset4.IndexOf(nVolOffset4) > (-1))
                        maxIndex = vt.VolOffset4.IndexOf(nVolOffset4);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Builds a value-only table: -1 first, then 60000 to 155000 in steps of 500, 192 entries
        /// in all. There is no register list, because Vol1 is written as a value through isl95858
        /// or setVol1. 0500 is decimal 500, as C# has no octal literals. The do-while stops only on
        /// an exact match, so nMaxVAL - nMinVAL must stay a multiple of 500.
        /// </summary>
        private void buildVolTable1()
        {
            long nMinVAL = 60000, nMaxVAL = 155000;
            long nIVal = 0, j = 0;
            vt.Vol1.Add(-1);
            do
            {
                nIVal = nMinVAL + (0500 * j);
                vt.Vol1.Add(nIVal);
                j++;
            } while (nIVal != nMaxVAL);
        }
        /// <summary>
        /// Pairs each register byte with a value at the same index. Registers 46 down to 1 give
        /// 60000 up to 105000: 45000 / -45 is -1000, and Math.Abs removes the sign. Registers 128
        /// to 222 give 106000 to 200000, 141 entries in all. Register 0 is absent, which is why
        /// reads alias 0 to 128.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 46; i >= (int)1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + Math.Abs(((i - 46L) * (45000L / -45L))));
            }
            for (int i = 128; i <= (int)222; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(106000 + Math.Abs(((i - 128L) * (94000L / 94L))));
            }
        }
        /// <summary>
        /// Registers 163 down to 129 give 60000 to 94000, then 0 to 105 give 95000 to 200000. The
        /// product is formed before dividing by -34, so each step is exactly 1000.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs(((i - (long)163) * (long)34000 / -34)));
            }
            for (int i = 0; i <= (int)(105); i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((((long)i) * 105000 / 105)));
            }
        }
        /// <summary>
        /// Registers 168 down to 129 give 60000 to 99000, and 0 to 100 give 100000 to 200000, 141
        /// entries. The DDRRef4, 6, 7 and 8 builders produce the same layout.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs(((i - (long)168) * (long)39000) / -39));
            }
            for (int i = 0; i <= (int)(100); i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((((long)i) * (long)100000) / 100));
            }
        }
        /// <summary>
        /// Registers 188 down to 129 give 60000 to 119000 (indexes 0 to 59), then 0 to 80 give
        /// 120000 to 200000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs(((i - (long)188) * (long)59000) / -59));
            }
            for (int i = 0; i <= (int)(80); i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((((long)i) * (long)80000) / 80));
            }
        }
        /// <summary>
        /// Registers 60 down to 1 give 60000 to 119000 (indexes 0 to 59), then 128 to 168 give
        /// 120000 to 160000 (indexes 60 to 100). setVol's five-step ramp and its check for register
        /// 143 at index 75 walk this order.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs(((i - 60L) * (long)59000) / -59));
            }
            for (int i = 128; i <= (int)(168); i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(((i - (long)128) * (long)40000) / 40));
            }
        }
        /// <summary>
        /// Offset tables hold 991 entries, value i * 100 at index i, so 0 to 99000. The five
        /// builders below are identical, each filling its own pair of lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100L);
            }
        }
        /// <summary>
        /// Fills the table for one setting. The ratio tables are built by the CPU object only while
        /// still empty, and FSB is always rebuilt. Each voltage or offset table is built only when
        /// SystemInfor shows the setting, so hidden settings keep empty lists. The voltage and
        /// offset builders append without clearing, except buildRefVolTable2, so a repeat call for
        /// the same setting adds duplicate entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDRRef7:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef7) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.DDRRef8:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef8) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                // Threshold labels from 100 rpm to 5000 rpm in steps of 100, 50 entries.
                case (int)SYSTEMINFOR.FSBFan:           //29
                    string sstr = "";
                    for (int i = 1; i <= 50; i++)
                    {
                        sstr = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(sstr);
                    }
                    break;
                // Both fan-control cases append the same four percentage strings to the shared
                // csFanCtl list.
                case (int)SYSTEMINFOR.SYS_FAN1_CTL:     //52
                case (int)SYSTEMINFOR.SYS_FAN2_CTL:     //53
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // Settings that need no table.
                case (int)SYSTEMINFOR.Background_Color: //1
                case (int)SYSTEMINFOR.RAM_Result:       //2
                case (int)SYSTEMINFOR.RefPerformance:   //12;
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                case (int)SYSTEMINFOR.DRAM_FREQUENCY:
                    break;
            }
        }
        /// <summary>
        /// Registers 254 down to 129 give 124000 to 249000, and 0 to 127 give 250000 to 377000, 254
        /// entries. 125000 / -125 is -1000 in int arithmetic; the second loop steps by a long 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs(((i - 254) * (125000 / -125))));
            }
            for (int i = 0; i <= (int)(127); i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(((i) * (long)(127000 / 127))));
            }
        }
        /// <summary>
        /// Sets the split between the two ranges from the current DRAM voltage: it reads Vol6 from
        /// hardware, so vt.Vol6 and read_INI must be ready. Half the DRAM value starts the high
        /// range. Example with Vol6 at 120000: the midpoint is 60000 and TotalSize is 96. Registers
        /// 96 down to 1 then give 12000 to 59500, and 128 to 255 give 60000 to 123500. Bytes are
        /// clamped to 127 and 254.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            getVol((int)SYSTEMINFOR.Vol6, ref pos, true);
            // A failed Vol6 lookup (pos -1) falls back to 60000, the same midpoint a 120000 DRAM
            // level gives.
            long NormalTop = pos >= 0 ? vt.Vol6[pos] / 2 : 60000;
            long NormalMinumLimit = 1;
            long NormalTopLimit = NormalTop - 500;
            long HighTopLimit = 128;
            long HighTopVol = NormalTop;

            // Both lists are cleared so a rebuild replaces the old entries instead of appending
            // after them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // The number of 500 steps from 12000 to NormalTopLimit, plus one. It is both the first
            // register and the divisor that makes each step 500: NormalMinumLimit - TotalSize is
            // negative, and Math.Abs restores the sign.
            int TotalSize = (int)(((NormalTopLimit - 12000) / 500) + 1);
            int MinVolStart = TotalSize;
            for (int i = MinVolStart; NormalMinumLimit <= (long)i; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs(((i - TotalSize) * (NormalTopLimit - 12000)) / (NormalMinumLimit - TotalSize)));
            }
            // The upper bound is HighTopLimit plus the number of 500 steps from the midpoint to
            // 123500, so a 60000 midpoint gives 255. The value divisor is that same step count,
            // keeping each step at 500. Bytes above 254 are written as 254, so the last two
            // entries share a byte.
            for (int i = (int)HighTopLimit; i <= ((int)(((123500 - HighTopVol) / 500) + HighTopLimit)); i++)//High Setting
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(HighTopVol + Math.Abs(((i - (long)HighTopLimit) * ((long)123500 - HighTopVol) / ((((int)(((123500 - HighTopVol) / 500) + HighTopLimit)) - (long)HighTopLimit)))));
            }
        }
        /// <summary>
        /// Fixed layout equal to buildRefVolTable2's result for a 60000 midpoint, except that
        /// register 255 is kept unclamped. Registers 96 down to 1 give 12000 to 59500, and 128 to
        /// 255 give 60000 to 123500.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs(((i - 96L) * (47500L / -95L))));
            }
            for (int i = 128; i <= (int)(255); i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs(((i - (long)128) * 63500 / 127)));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable4: register 0 is index 40, value 100000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs(((i - (long)168) * (long)39000 / -39)));
            }
            for (int i = 0; i <= (int)(100); i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((((long)i) * (long)100000 / 100)));
            }
        }
        /// <summary>
        /// Same as buildVolTable1: -1 first, then 60000 to 155000 in steps of 500. DDRRef5 is
        /// written as a value through isl95858 or setGTVol, so it has no register list.
        /// </summary>
        private void buildRefVolTable5()
        {
            long nMinVAL = 60000, nMaxVAL = 155000;
            long nIVal = 0, j = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                nIVal = nMinVAL + (0500 * j);
                vt.DDRRef5.Add(nIVal);

                j++;
            } while (nIVal != nMaxVAL);
        }
        /// <summary>
        /// buildRefVolTable6, 7 and 8 repeat buildRefVolTable4, each filling its own pair of lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs(((i - (long)168) * (long)39000 / -39)));
            }
            for (int i = 0; i <= (int)(100); i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((((long)i) * (long)100000 / 100)));
            }
        }
        private void buildRefVolTable7()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs(((i - (long)168) * (long)39000 / -39)));
            }
            for (int i = 0; i <= (int)(100); i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((((long)i) * (long)100000 / 100)));
            }
        }
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs(((i - (long)168) * (long)39000 / -39)));
            }
            for (int i = 0; i <= (int)(100); i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((((long)i) * (long)100000 / 100)));
            }
        }
        /// <summary>
        /// Applies table position pos to setting Vol. pos indexes the lists directly, so it must
        /// come from the same table; an out-of-range pos throws. Most cases write the paired
        /// register byte over SMBus, turning 128 into 0 to undo the read alias. Vol1 and DDRRef5
        /// write values and mark the INI. Vol6 moves in steps.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:    //3
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol1:         //6
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        if (bSupportISL)
                        {
                            // Writes the value itself, not a register byte, to device 128 at index
                            // 0.
                            this.isl95858.setVolReg(128, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // Without ISL, the core value goes to both setVol1 and setRingVol.
                            // VOL/CPU is then marked "on", so later getVol calls stop taking the
                            // BIOS setup value.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol2:         //7
                    // 128 is sent as 0, the inverse of the read alias. The Vol3, Vol4 and Vol5
                    // register lists never contain 128, so their bytes are written unchanged.
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (int)(vt.Vol2ToSMBVal[pos] == 128 ? 0x00 : vt.Vol2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.Vol3:			//8
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (int)(vt.Vol3ToSMBVal[pos] == 128 ? 0x00 : vt.Vol3ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.Vol4:         //9
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (int)(vt.Vol4ToSMBVal[pos] == 128 ? 0x00 : vt.Vol4ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.Vol5:         //10
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (int)(vt.Vol5ToSMBVal[pos] == 128 ? 0x00 : vt.Vol5ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.Vol6:         //11
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        int nPos = 0;
                        int nTotalsteps = 5;
                        // Reads the current DRAM level from hardware to find the starting index.
                        // When it is not in the table, the default index 60 (120000) is used.
                        getVol((int)SYSTEMINFOR.Vol6, ref nPos, true);
                        if (nPos < 0)
                            nPos = (int)getVolDefault((int)SYSTEMINFOR.Vol6);
                        int nVol = nPos;
                        // Moves toward pos by at most nTotalsteps (5) indexes per write, writing
                        // each intermediate register. Example: going from index 60 to 75 writes
                        // indexes 65, 70 and 75, that is 125000, 130000 and 135000. Each loop ends
                        // when nVol reaches pos.
                        if (pos >= nVol)
                        {

                            while (true)
                            {
                                nVol = pos > (nVol + nTotalsteps) ? (nVol + nTotalsteps) : pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (int)(vt.Vol6ToSMBVal[nVol] == 128 ? 0x00 : vt.Vol6ToSMBVal[nVol]));
                                if (pos == nVol)
                                    break;
                            }
                        }
                        else
                        {
                            // The downward ramp mirrors the upward one, stepping down five indexes
                            // at a time until pos.
                            while (true)
                            {
                                nVol = pos < (nVol - nTotalsteps) ? (nVol - nTotalsteps) : pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (int)(vt.Vol6ToSMBVal[nVol] == 128 ? 0x00 : vt.Vol6ToSMBVal[nVol]));
                                if (pos == nVol)
                                    break;
                            }
                        }
                        // After landing on register 143 (index 75), it waits one second on the
                        // calling thread and reads the monitored DRAM voltage. Below 1.33, the
                        // next entry (register 144, 136000) is written and VOL/DRAM becomes
                        // "1_35", so getVol then reports 143's value. Otherwise, and for every
                        // other target, VOL/DRAM becomes "on" and getVol reads the live register.
                        if (vt.Vol6ToSMBVal[nVol] == 143)
                        {
                            Thread.CurrentThread.Join(1000);
                            // pos is reused as the ref argument and reset to 0 by getVol; it is
                            // not read again afterwards.
                            float fVal = getVol((int)SYSTEMINFOR.HWVol2, ref pos, true);
                            if (fVal.CompareTo(1.33f) < 0)
                            {
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[nVol + 1] == 128 ? 0x00 : vt.Vol6ToSMBVal[nVol + 1]);
                                read_INI.IniWriteValue("VOL", "DRAM", "1_35");
                            }
                            else
                            {
                                read_INI.IniWriteValue("VOL", "DRAM", "on");
                            }
                        }
                        else
                        {
                            read_INI.IniWriteValue("VOL", "DRAM", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef:       //13
                    // The GPIO output is set before the label check, so it runs even when the
                    // setting is hidden. The same call comes first in DDRRef2 and DDRRef3.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (int)(vt.DDRRefToSMBVal[pos] == 128 ? 0x00 : vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.DDRRef2:      //14
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (int)(vt.DDRRef2ToSMBVal[pos] == 128 ? 0x00 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.DDRRef3:      //15
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Writes DDRRef3's slave and port with a byte from the DDRRef2 list, the same
                    // lists getVol uses for this setting.
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (int)(vt.DDRRef2ToSMBVal[pos] == 128 ? 0x00 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.DDRRef4:      //16
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (int)(vt.DDRRef4ToSMBVal[pos] == 128 ? 0x00 : vt.DDRRef4ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.DDRRef5:      //17
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                    {
                        // Same split as Vol1: ISL device 128 at index 1, or setGTVol followed by
                        // marking VOL/GPU as "on".
                        if (bSupportISL)
                        {
                            this.isl95858.setVolReg(128, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }                        
                    }
                    break;
                case (int)SYSTEMINFOR.DDRRef6:      //18
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (int)(vt.DDRRef6ToSMBVal[pos] == 128 ? 0x00 : vt.DDRRef6ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.DDRRef7:       //19
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (int)(vt.DDRRef7ToSMBVal[pos] == 128 ? 0x00 : vt.DDRRef7ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.DDRRef8:      //20
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef8) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (int)(vt.DDRRef8ToSMBVal[pos] == 128 ? 0x00 : vt.DDRRef8ToSMBVal[pos]));
                    }
                    break;
                // Offsets are written as values, not register bytes, using the same channel order
                // as getVol: setting 2 goes to channel 2 and setting 3 to channel 1.
                case (int)SYSTEMINFOR.VolOffset1:   //23
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.VolOffset2:   //24
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset3:   //25
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset4:   //26
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset5:   //27
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset6:   //28
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns a display label or a "1" flag for a setting, or an empty string to hide it. The
        /// empty result gates other methods: buildTable skips the table, getVol returns the cache
        /// without reading, and setVol writes nothing. Several labels depend on whether sMB
        /// contains "Z1". Types without a case return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string telinfor = "";
            byte bretn;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_NAME:
                    telinfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_NAME:
                    telinfor = sMB;
                    break;
                case (int)SYSTEMINFOR.BIOS_NAME:
                    telinfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.BIOS_VER:
                    telinfor = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_IC_NAME:
                    telinfor = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.CPU_IC_ID:
                    telinfor = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    // Shown only when the CPU mailbox is not locked and the last multiplier entry
                    // equals 83. Reading that last entry throws if vt.Multiplier is empty.
                    telinfor = (!this.CPU.LockMailBox() && (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f))) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    telinfor = !this.CPU.LockMailBox() ? "CPU Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.Background_Color:  //1
                    telinfor = "1";
                    break;
                case (int)SYSTEMINFOR.RAM_Result:       //2
                    telinfor = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // Base clock, core voltage, GT voltage and the DRAM phase flag are all shown
                    // only for model strings containing "Z1".
                    telinfor = (sMB.Contains("Z1")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    telinfor = "1";
                    break;
                case (int)SYSTEMINFOR.DRAM_FREQUENCY:
                    telinfor = "1";
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    telinfor = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    telinfor = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    telinfor = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    telinfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.RefPerformance:   //12;
                    telinfor = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRRef:
                    break;
                case (int)SYSTEMINFOR.DDRRef2:
                    break;
                case (int)SYSTEMINFOR.DDRRef3:
                    break;
                case (int)SYSTEMINFOR.DDRRef4:
                    break;
                case (int)SYSTEMINFOR.DDRRef5:
                    telinfor = (sMB.Contains("Z1")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DDRRef6:
                    break;
                case (int)SYSTEMINFOR.DDRRef7:
                    telinfor = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.DDRRef8:
                    telinfor = "ST PLL Voltage";
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    break;
                case (int)SYSTEMINFOR.HWVol1:
                    telinfor = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HWVol2:
                    telinfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HWVol3:
                    telinfor = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HWVol4:
                    telinfor = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HWVol5:
                case (int)SYSTEMINFOR.HWVol6:
                case (int)SYSTEMINFOR.HWVol7:
                    break;
                case (int)SYSTEMINFOR.FSBFan:           //29
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1:
                    telinfor = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_OPT_FAN1:
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    telinfor = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    telinfor = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.CaseOpen:
                    break;
                case (int)SYSTEMINFOR.NumPhase_CPU:
                    telinfor = "1";
                    break;
                case (int)SYSTEMINFOR.NumPhase_DRAM:
                    telinfor = (sMB.Contains("Z1")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.FAN_Choose:
                    telinfor = "1";
                    break;
                case (int)SYSTEMINFOR.SK1_Temp_Label:
                    telinfor = "CPU";
                    break;
                case (int)SYSTEMINFOR.SK2_Temp_Label:
                    telinfor = "System";
                    break;
                case (int)SYSTEMINFOR.SK3_Temp_Label:
                    telinfor = "";
                    break;
                case (int)SYSTEMINFOR.LAN_Chip_Name:
                    telinfor = "Realtek";
                    break;
                case (int)SYSTEMINFOR.LAN_MAC_Address:
                    telinfor = "Realtek";
                    break;
                case (int)SYSTEMINFOR.DIMM_Presence:            //81
                    // The flag is "1" only when the top bit (0x80) of the byte from get_NewBios is
                    // set.
                    bretn = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    telinfor =  (bretn >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.Support_Refresh:          //80
                    // Bit 6 (0x40) is masked and shifted down, so the flag is "1" only when that
                    // bit is set.
                    bretn = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bretn &= 0x40;
                    telinfor = (bretn >> 6) == 1 ? "1" : "";
                    break;
            }
            return telinfor;
        }
        #region Define field
        /// <summary>
        /// Slave and port pairs that are always passed together to ByteRead and ByteWrite, each
        /// *_SLV with the *_PORT of the same name. Several settings share a slave and differ only
        /// by port, so the slave alone does not identify a setting. VOL1 and REFVOL5 hold 128 with
        /// ports 0 and 1, the numbers the isl95858 calls pass as literals.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 128,
            VOL1_PORT = 0,
            VOL2_SLV = 32,
            VOL2_PORT = 1,
            VOL3_SLV = 32,
            VOL3_PORT = 2,
            VOL4_SLV = 42,
            VOL4_PORT = 2,
            VOL5_SLV = 38,
            VOL5_PORT = 3,
            VOL6_SLV = 38,
            VOL6_PORT = 1,
            REFVOL1_SLV = 40,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 42,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 128,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 42,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning thresholds in table scale: value divided by 100000 gives volts, and FSB is in
        /// MHz. IsWarningLevel and getWarningLevel compare against the _Upper members, and FSB also
        /// uses FSB_Lower. The FSB bounds take effect in getWarningLevel only if they appear
        /// exactly in the FSB table; otherwise it falls back to the table ends.
        /// </summary>
        enum VOLTAGE_THRESHOLD : int
        {
            // * Base clock\FSB Warning value
            FSB_Upper = 103,                // * FSB_upper-limit= 103MHz,
            FSB_Lower = 97,                 // * FSB_lower-limit= 97MHz,

            // * VCore Warning value
            Vol1_Upper = 136000,            // * Vol1_upper-limit= 1.36v,
            Vol1_Lower = 0,                 // * Vol1_lower-limit= 0v,

            // System Agent Voltage
            Vol2_Upper = 121000,            // * Vol2_upper-limit= 1.21v,
            Vol2_Lower = 0,                 // * Vol2_lower-limit= 0v,

            // Vccio Voltage
            Vol3_Upper = 116000,            // * Vol3_upper-limit= 1.16v,
            Vol3_Lower = 0,                 // * Vol3_lower-limit= 0v,

            Vol4_Upper = 131000,            // * Vol4_upper-limit= 1.31v,
            Vol4_Lower = 0,                 // * Vol4_lower-limit= 0v,

            Vol5_Upper = 131000,            // * Vol5_upper-limit= 1.31v,
            Vol5_Lower = 0,                 // * Vol5_lower-limit= 0v,

            // Vdram\DDR4 Voltage
            Vol6_Upper = 141000,            // * Vol6_upper-limit= 1.41v,
            Vol6_Lower = 0,                 // * Vol6_lower-limit= 0v,

            // VREF Warning value
            RefVol_Upper = 281000,          // * RefVol_Upper-limit= 2.81v,
            RefVol_Lower = 0,               // * RefVol_Lower-limit= 0v,


            RefVol2_Upper = 81000,          // * RefVol2_upper-limit= 0.81v,
            RefVol2_Lower = 0,              // * RefVol2_lower-limit= 0v,

            RefVol3_Upper = 81000,          // * RefVol3_upper-limit= 0.81v,
            RefVol3_Lower = 0,              // * RefVol3_lower-limit= 0v,

            RefVol4_Upper = 131000,         // * RefVol4_upper-limit= 1.31v,
            RefVol4_Lower = 0,              // * RefVol4_lower-limit= 0V,

            RefVol5_Upper = 136000,         // * RefVol5_upper-limit= 1.36v,
            RefVol5_Lower = 0,              // * RefVol5_lower-limit= 0v

            RefVol6_Upper = 131000,         // * RefVol6_upper-limit= 1.31v,
            RefVol6_Lower = 0,              // * RefVol6_lower-limit= 0V,

            RefVol7_Upper = 121000,         // * RefVol7_upper-limit= 1.21v,
            RefVol7_Lower = 0,              // * RefVol7_lower-limit= 0v,

            RefVol8_Upper = 131000,         // * RefVol8_upper-limit= 1.31v,
            RefVol8_Lower = 0,              // * RefVol8_lower-limit= 0v,

            // VOLOffset Warning value
            VolOffset1_Upper = 5000,        // * VolOffset1_Upper-limit= 0.05v,
            VolOffset1_Lower = 0,           // * VolOffset1_Lower-limit= 0v,

            VolOffset2_Upper = 5000,        // * VolOffset2_Upper-limit= 0.05v,
            VolOffset2_Lower = 0,           // * VolOffset2_Lower-limit= 0v,

            VolOffset3_Upper = 10000,       // * VolOffset3_Upper-limit= 0.1v,
            VolOffset3_Lower = 0,           // * VolOffset3_Lower-limit= 0v,

            VolOffset4_Upper = 20000,       // * VolOffset4_Upper-limit= 0.2v,
            VolOffset4_Lower = 0,           // * VolOffset4_Lower-limit= 0v,

            VolOffset5_Upper = 20000,       // * VolOffset5_Upper-limit= 0.2v,
            VolOffset5_Lower = 0,           // * VolOffset5_Lower-limit= 0v,

            VolOffset6_Upper = 20000,       // * VolOffset6_Upper-limit= 0.2v,
            VolOffset6_Lower = 0,           // * VolOffset6_Lower-limit= 0v,
        }
        #endregion
    }
}
