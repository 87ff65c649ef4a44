/*
 * Turns hardware register codes into voltage, ratio and fan values for one mainboard model, and
 * turns chosen values back into codes. The constructor builds paired lists in vt for each item: a
 * code list and a voltage list, where the same position holds a code and its voltage.
 * SystemInfor's label acts as the on/off switch, and an empty string makes every other method skip
 * that item. getVol reads the live value from SMBus, the hardware monitor, the BIOS or the
 * regulator object, then reports a list position and the value divided by 100000. setVol takes a
 * position and writes the matching code or value, while getVolDefault, IsWarningLevel and
 * getWarningLevel work only on positions in those lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using System.Threading.Tasks;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// Board-specific subclass of Mainboard. vt, read_INI, bSupportISL, sMB, CPU and the m_ cached
    /// values are not declared here, so they come from the base class and are shared by every
    /// method below.
    /// </summary>
    class MS7982_4 : Mainboard
    {    
        /// <summary>
        /// Each SMBus rail is addressed by a _SLV and _PORT pair, passed as device and port to
        /// ByteRead and ByteWrite. C# lets enum members share a value, so several names hold the
        /// same number (VOL2_SLV and VOL3_SLV are both 0x20). Every use in this class casts a
        /// member to a number and never prints its name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80, VOL1_PORT = 0x00,
            VOL2_SLV = 0x20, VOL2_PORT = 0x01,
            VOL3_SLV = 0x20, VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A, VOL4_PORT = 0x02,
            VOL5_SLV = 0x26, VOL5_PORT = 0x03,
            VOL6_SLV = 0x26, VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A, REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80, REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A, REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Warning limits in the same units as the vt voltage lists, where 100000 comes back from
        /// getVol as 1.0; the FSB pair is compared directly with vt.FSB entries. Only the FSB pair
        /// uses its lower bound: every voltage check in IsWarningLevel tests the upper bound alone,
        /// with &gt;=.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103, FSB_Lower = 97,

            /// <summary>
            /// Example: Vol1_Upper 136000 sits at Vol1 position 153. Position 0 holds the -1 entry,
            /// and 60000 + 500 × 152 = 136000, so IsWarningLevel flags Vol1 positions 153 and
            /// above.
            /// </summary>
            Vol1_Upper = 136000, Vol1_Lower = 0,
            Vol2_Upper = 121000, Vol2_Lower = 0,
            Vol3_Upper = 116000, Vol3_Lower = 0,
            Vol4_Upper = 131000, Vol4_Lower = 0,
            Vol5_Upper = 131000, Vol5_Lower = 0,
            Vol6_Upper = 180000, Vol6_Lower = 0,

            /// <summary>
            /// RefVol_Upper 281000 is DDRRef position 157, which holds code 31, because 250000 + 31
            /// × 1000 lands after the 126 lower-side entries.
            /// </summary>
            RefVol_Upper = 281000, RefVol_Lower = 0,
            /// <summary>
            /// DDRRef2 is built at run time, so the position of 81000 varies. With
            /// buildRefVolTable2's 60000 fallback it is position 138 with code 170: 96 lower
            /// entries plus (81000 - 60000) / 500 = 42.
            /// </summary>
            RefVol2_Upper = 81000, RefVol2_Lower = 0,
            RefVol3_Upper = 81000, RefVol3_Lower = 0,
            RefVol4_Upper = 131000, RefVol4_Lower = 0,
            RefVol5_Upper = 136000, RefVol5_Lower = 0,
            RefVol6_Upper = 131000, RefVol6_Lower = 0,
            RefVol7_Upper = 121000, RefVol7_Lower = 0,
            RefVol8_Upper = 131000, RefVol8_Lower = 0,

            /// <summary>
            /// The offset lists run from 0 to 99000 in steps of 100, so 5000, 10000 and 20000 sit
            /// at positions 50, 100 and 200.
            /// </summary>
            VolOffset1_Upper = 5000, VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000, VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0,
        }

        /// <summary>
        /// Sets read_INI and bSupportISL before any table is built and the fan fields only after
        /// Parallel.For returns. Parallel.For blocks until every index has finished, so all lists
        /// are complete when the constructor ends.
        /// </summary>
        public MS7982_4()
        {
            // The configuration file path is the Windows-directory string from
            // MOTHERBOARD_VARIABLE plus a fixed subpath. getVol reads, and setVol writes, the
            // VOL/CPU and VOL/GPU "on" flags kept in it.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // CheckSupport is probed with 128, the same 0x80 that getVol and setVol pass to
            // getVolReg and setVolReg. When it returns true, the core and GT items go through that
            // object, not through BIOS reads, setVol1 or setGTVol.
            bSupportISL = isl95858.CheckSupport(128, 0);
          
            // Runs buildTable for indices 0 through 27 inclusive on worker threads, casting each
            // index to SYSTEMINFOR only for the log text. A SYSTEMINFOR item whose value is 28 or
            // more gets no table from this loop.
            Parallel.For(0, 28, i =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}",((CommandCenter.MB.Mainboard.SYSTEMINFOR)i).ToString()));     
                buildTable(i);
            });

            // Per-fan settings for system fans 1 and 2, assigned once after the tables exist; the
            // numbers are used as given.
            nSysFan1 = 192;
            nSysFan2 = 196;

            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;

            nSysFan1_Speed = 1;
            nSysFan2_Speed = 17;

            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = (byte)18;

            nDefaultSysFanSpeed_1 = (byte)54;
            nDefaultSysFanSpeed_2 = (byte)56;
        }

        /// <summary>
        /// Passes straight through to hw_setnAutoFan4 with no arguments; no field of this class
        /// changes.
        /// </summary>
        public override void setAutoFan()
        {
            //Monitoring + Smart Fan
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Returns whatever hw_SetnAutoFanEnd4 reports, with no retry or state change here.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Reads item Vol and returns its value divided by 100000, while pos1 receives the matching
        /// position in that item's vt list, or -1 when the live reading has no entry. A live read
        /// happens only when bHWAction is true and SystemInfor gives the item a non-empty label.
        /// Otherwise the cached m_ field from the last live read is returned and pos1 stays 0. A
        /// Vol value with no case returns 0 with pos1 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fTempVol = 0.0f;
            byte index = 0;

            // GetBIOSC fills listBIOSVol and bIsGetSuccess; only the returned string and the
            // success flag are used below.
            List<String> listBIOSVol = new List<String>();
            string strBIOSValue = "";
            bool bIsGetSuccess = false;

            // Resetting pos1 first means a call that skips the live read still reports position 0,
            // not the caller's old value.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_RING_RATIO:
                    // A ring multiplier of 0 or 83 from getRingsetMutilper(true) is replaced by -1
                    // before the lookup. pos1 then becomes RingRatio's index of -1, or -1 if the
                    // list holds none.
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_RING_RATIO) != "")
                    {
                        var temp = getRingsetMutilper(true);
                        float ringRatio = (temp == 0 || temp == 83) ? -1 : temp;

                        pos1 = vt.RingRatio.IndexOf(ringRatio);
                    }
                    // For this item the returned float is the position itself over 100000
                    // (position 5 returns 0.00005), so callers wanting the ratio use pos1.
                    fTempVol = pos1;
                    break;
                case (int)SYSTEMINFOR.VOL_1:
                    //核心電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_1) != "")
                    {
                        // With the regulator the raw value is taken as is and looked up exactly. A
                        // value not in Vol1 gives pos1 -1, and m_Vol1 keeps the unsnapped value.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg(0x80, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // The BIOS setting is tried only while the VOL/CPU flag is not "on".
                            // setVol's non-regulator VOL_1 path writes that flag, and from then on
                            // this branch always uses getVCoreOffset.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                strBIOSValue = Class_MSIBIOSDataService.GetBIOSC(ref listBIOSVol, "CPU Core Voltage ", "Overclocking", ref bIsGetSuccess);
                                if (bIsGetSuccess)
                                {
                                    try
                                    {
                                        // The BIOS string is parsed and scaled by 100, so 1200
                                        // becomes 120000 (1.2 after the final division). A zero or
                                        // negative result, a failed GetBIOSC or any exception from
                                        // parsing falls back to getVCoreOffset.
                                        int nBIOSV = (int)Class_LogMessage.StringToInt(strBIOSValue);
                                        m_Vol1 = (nBIOSV > 0) ? nBIOSV * 100 : getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }
                            else
                                m_Vol1 = getVCoreOffset();

                            // Snaps the value to the Vol1 entry that GetVoltageDiscount ranks
                            // first against it. OrderBy is stable, so ties keep the earlier entry,
                            // and First throws if Vol1 is empty. m_Vol1 then takes that entry, so
                            // in this branch the cached and returned value are a table value.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
        
                    }
                    fTempVol = m_Vol1;

                    break;
                case (int)SYSTEMINFOR.VOL_2:
                    //SA電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_2) != "")
                    {
                        // Reads the raw byte at the rail's device and port. Where the table uses
                        // 128 for a zero register, a read of 0 becomes 128, which is Vol2ToSMBVal
                        // position 50 (110000, returned as 1.1). setVol sends code 0x80 as 0, the
                        // inverse step.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        index = ((index == 0x00) ? (byte)128 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)index);
                        // A code not in Vol2ToSMBVal gives pos1 -1 and leaves m_Vol2 as it was
                        // from the last successful read.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];

                    }
                    fTempVol = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VOL_3:
                    //IO電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_3) != "")
                    {
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // These rails map a raw 0x80 to 0 instead, since Vol3's code list holds no
                        // 128. Example: raw 0 matches position 35, 95000, returned as 0.95.
                        index = ((index == 0x80) ? (byte)0x00 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fTempVol = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VOL_4:
                    //PLL Voltage電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_4) != "")
                    {
                        // Raw 0, or 0x80 after the remap, is Vol4 position 40 with 100000; codes
                        // 168 down to 129 cover 60000 to 99000.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        index = ((index == 0x80) ? (byte)0x00 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fTempVol = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VOL_5:
                    //DRAM電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_5) != "")
                    {
                        // Raw 0 is Vol5 position 15 with 150000; codes 143 down to 129 cover
                        // 135000 to 149000.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        index = ((index == 0x80) ? (byte)0x00 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fTempVol = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VOL_6:
                    //CLDO電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_6) != "")
                    {
                        // Uses the same 0-to-128 remap as Vol2. Code 128 is Vol6 position 15 with
                        // 150000, while codes 15 down to 1 cover 135000 up to 149000.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        index = ((index == 0x00) ? (byte)128 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fTempVol = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.VOL_7: //Reference 01
                    //Ch1 Reference 1
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_7) != "")
                    {
                        // Raw 0 is DDRRef position 126 with 250000; codes 254 down to 129 give
                        // 124000 up to 249000.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        index = ((index == 0x80) ? (byte)0x00 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fTempVol = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.VOL_8: //Reference 02
                    //Ch1 Reference 2
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_8) != "")
                    {
                        // The DDRRef2 lists are built from a live reading in buildRefVolTable2, so
                        // the voltage a code stands for depends on the board state when the tables
                        // were built.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        index = ((index == 0x00) ? (byte)128 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fTempVol = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.VOL_9: //Reference 03
                    //Ch2 Reference 1
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_9) != "")
                    {
                        // Uses the same DDRRef2 lists and 0-to-128 remap as the previous item and
                        // caches the result in m_RefVol3.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        index = ((index == 0x00) ? (byte)128 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fTempVol = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.VOL_10: //Reference 04
                    //Ch2 Reference 2
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_10) != "")
                    {
                        // DDRRef4 has the same shape as Vol4, so raw 0 is position 40 with 100000.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        index = (index == 0x80) ? (byte)0x00 : index;

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fTempVol = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.VOL_11: //Reference 05
                    //GT電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_11) != "")
                    {
                        // Follows the core-voltage path with regulator plane 1, the VOL/GPU flag,
                        // the BIOS item for GT voltage and getGTOffset as the fallback.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg(0x80, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                strBIOSValue = Class_MSIBIOSDataService.GetBIOSC(ref listBIOSVol, "CPU GT Voltage ", "Overclocking", ref bIsGetSuccess);
                                if (bIsGetSuccess)
                                {
                                    try
                                    {
                                        int nBIOSV = (int)Class_LogMessage.StringToInt(strBIOSValue);
                                        m_RefVol5 = (nBIOSV > 0) ? nBIOSV * 100 : getGTOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                            }
                            else
                                m_RefVol5 = getGTOffset();

                            // Snaps to the DDRRef5 entry that GetVoltageDiscount ranks first. Ties
                            // keep the earlier entry, and First throws on an empty list.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    fTempVol = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.VOL_12: //Reference 06
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_12) != "")
                    {
                        // DDRRef6, DDRRef7 and DDRRef8 share Vol4's shape, so in each of them raw
                        // 0 is position 40 with 100000.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        index = ((index == 0x80) ? (byte)0x00 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fTempVol = m_RefVol6;

                    break;
                case (int)SYSTEMINFOR.VOL_13: //Reference 07
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_13) != "")
                    {
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        index = ((index == 0x80) ? (byte)0x00 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fTempVol = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.VOL_14: //Reference 08
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_14) != "")
                    {
                        index = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        index = ((index == 0x80) ? (byte)0x00 : index);

                        //根據真實暫存器的對應表, 轉換成電壓值
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fTempVol = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.VOL_17:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_17) != "")
                    {
                        // Offset items map to getVolOffset planes 0, 2, 1, 3, 4 and 5 for VOL_17
                        // to VOL_22. setVol uses the same plane for each item, so both switches
                        // must change together. Only a multiple of 100 from 0 to 99000 has a
                        // position; anything else gives pos1 -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fTempVol = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VOL_18:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_18) != "")
                    {
                        // Plane 2 belongs to VOL_18 and plane 1 to VOL_19, so the plane numbers do
                        // not follow the item order.
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fTempVol = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VOL_19:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_19) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fTempVol = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VOL_20:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_20) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fTempVol = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VOL_21:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_21) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fTempVol = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VOL_22:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_22) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fTempVol = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.VOL_26:  //HW CPU核心電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_26) != "")
                    {
                        // One monitor read with no retry. The result is multiplied by 100 here and
                        // divided by 100000 at the end, so the returned value is the raw reading
                        // divided by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    fTempVol = m_HWVol1 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.VOL_27:  //HW SA電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_27) != "")
                    {
                        // Retries while the reading is zero or negative. valueSpecial runs from 0
                        // to 6, so there are at most seven reads, and the seventh is kept even if
                        // it is still not positive. The reading is doubled before the test.
                        int valueSpecial;
                        valueSpecial = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (valueSpecial > 5)
                            {
                                break;
                            }
                            valueSpecial++;
                        } while (m_HWVol2 <= 0.0f);
                    }
                    fTempVol = m_HWVol2 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.VOL_28: //HW IO電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_28) != "")
                    {
                        // Same seven-read retry without doubling. VOL_31 and VOL_32 call
                        // hw_GetnVolt with the same argument 134 but keep their results in
                        // separate fields.
                        int valueSpecial;
                        valueSpecial = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (valueSpecial > 5)
                            {
                                break;
                            }
                            valueSpecial++;
                        } while (m_HWVol3 <= 0.0f);
                    }
                    fTempVol = m_HWVol3 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.VOL_29: //HW GT電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_29) != "")
                    {
                        int valueSpecial;
                        valueSpecial = 0;
                        do
                        {
                            // Same retry pattern with argument 138 and no doubling; the cached
                            // m_HWVol4 keeps the last of up to seven reads.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (valueSpecial > 5)
                            {
                                break;
                            }
                            valueSpecial++;
                        } while (m_HWVol4 <= 0.0f);
                    }
                    fTempVol = m_HWVol4 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.VOL_30:  //HW DDR電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_30) != "")
                    {
                        int valueSpecial;
                        valueSpecial = 0;
                        do
                        {
                            // Doubled like VOL_27 before the positive test and before scaling; a
                            // raw 0.6 gives 1.2, stored as 120 and returned as 0.0012.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                            if (valueSpecial > 5)
                            {
                                break;
                            }
                            valueSpecial++;
                        } while (m_HWVol5 <= 0.0f);
                    }
                    fTempVol = m_HWVol5 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.VOL_31:  //HW PCH電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_31) != "")
                    {
                        int valueSpecial;
                        valueSpecial = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (valueSpecial > 5)
                            {
                                break;
                            }
                            valueSpecial++;
                        } while (m_HWVol6 <= 0.0f);
                    }
                    fTempVol = m_HWVol6 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.VOL_32:  //HW ST PLL電壓
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.VOL_32) != "")
                    {
                        int valueSpecial;
                        valueSpecial = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (valueSpecial > 5)
                            {
                                break;
                            }
                            valueSpecial++;
                        } while (m_HWVol7 <= 0.0f);
                    }
                    fTempVol = m_HWVol7 * 100.0f;
                    break;
            }

            // All items are scaled down by the same 100000 here. For table items, 100000 returns
            // 1.0; for the monitor items, the earlier × 100 gives a net division by 1000.
            float fValue = fTempVol / 100000;

            return fValue;

        }
        /// <summary>
        /// Returns the position of each item's default in its vt list as a double, or -1 for a Vol
        /// with no case. For the SMBus rails the default is a register code looked up in the code
        /// list, so the position depends on the table shape. Apart from getDefaultRingMutilper, the
        /// CPU service and readMemory, the cases only search lists.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            //找出預設值在陣列中的index
            double fTempValue = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_RING_RATIO:
                    float m_Multiper3 = 0;
                    m_Multiper3 = getDefaultRingMutilper();
                    // A default ring multiplier of 0 or 83 is reported as position 0 without a
                    // lookup; any other value is truncated to int and searched in RingRatio.
                    if ((int)m_Multiper3 == 0 || (int)m_Multiper3 == 83)
                    {
                        fTempValue = 0;
                    }
                    else
                    {
                        fTempValue = vt.RingRatio.IndexOf((int)m_Multiper3);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_RATIO:

                    int nMul1 = 0, nMul2 = 0;
                    // Only the first of the two ratios that getCPUMaxMinNonTurboRatio fills is
                    // used; a value missing from Multiplier gives -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMul1, ref nMul2);
                    fTempValue = vt.Multiplier.IndexOf(nMul1);

                    break;
                case (int)SYSTEMINFOR.VOL_GPU_RATIO:
                    // SystemInfor(1) returns "1" in this class, so the memory read runs whenever
                    // this case is reached. The value read must appear in GPURatio or the result
                    // is -1.
                    if (SystemInfor(1) != "")
                    {
                        int gpuratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        fTempValue = Convert.ToDouble(vt.GPURatio.IndexOf(gpuratio));
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_1:
                    long iTempCPUVol1 = -1;

                    //Default Value
                    iTempCPUVol1 = 120000;
                    // buildVolTable1 puts -1 at position 0, so this test is true whenever that
                    // table was built, and the default resolves to position 0 rather than 120000's
                    // position 121. Vol1 must not be empty or the indexer throws.
                    if (vt.Vol1[0] < 0)
                        iTempCPUVol1 = -1;

                    fTempValue = vt.Vol1.IndexOf(iTempCPUVol1);

                    break;
                case (int)SYSTEMINFOR.VOL_2:
                    //Default Value
                    //1.10V
                    int iTempCPUSAVol2 = 0x80;
                    // Code 0x80 is Vol2 position 50, the 110000 entry; getVol maps a raw 0 to this
                    // same code.
                    fTempValue = vt.Vol2ToSMBVal.IndexOf(iTempCPUSAVol2);

                    break;
                case (int)SYSTEMINFOR.VOL_3: //IO電壓
                    int iTempCPUIOVol3 = 0x00;
                    // Code 0 is Vol3 position 35 (95000).
                    fTempValue = vt.Vol3ToSMBVal.IndexOf(iTempCPUIOVol3);

                    break;
                case (int)SYSTEMINFOR.VOL_4:
                    int iTempCPUPLLVol4 = 0x00;
                    // Code 0 is Vol4 position 40 (100000).
                    fTempValue = vt.Vol4ToSMBVal.IndexOf(iTempCPUPLLVol4);

                    break;
                case (int)SYSTEMINFOR.VOL_5:
                    int iTempCPUDRAMVol5 = 0x00;
                    // Code 0 is Vol5 position 15 (150000).
                    fTempValue = vt.Vol5ToSMBVal.IndexOf(iTempCPUDRAMVol5);

                    break;
                case (int)SYSTEMINFOR.VOL_6:
                    int iTempCLDOVol6 = 0x80;

                    // Code 0x80 is Vol6 position 15 (150000), the code getVol produces from a raw
                    // 0.
                    fTempValue = vt.Vol6ToSMBVal.IndexOf(iTempCLDOVol6);

                    break;
                case (int)SYSTEMINFOR.VOL_7: //Reference 01                            
                    int iTempReference1Vol1061 = 0x00;
                    // Code 0 is DDRRef position 126 (250000).
                    fTempValue = vt.DDRRefToSMBVal.IndexOf(iTempReference1Vol1061);

                    break;
                case (int)SYSTEMINFOR.VOL_8: //Reference 02
                    int iTempReference2Vol1066 = 0x80;
                    // Code 128 is the first upper-side entry of DDRRef2, so its position equals
                    // the lower side's length; with the 60000 fallback that is 96.
                    fTempValue = vt.DDRRef2ToSMBVal.IndexOf(iTempReference2Vol1066);
                    break;
                case (int)SYSTEMINFOR.VOL_9: //Reference 03                            
                    int iTempReference3Vol1218 = 0x80;
                    fTempValue = vt.DDRRef2ToSMBVal.IndexOf(iTempReference3Vol1218);

                    break;
                case (int)SYSTEMINFOR.VOL_10: //Reference 04
                    int iTempReference4Vol1221 = 0x00;
                    // Code 0 is DDRRef4 position 40 (100000).
                    fTempValue = vt.DDRRef4ToSMBVal.IndexOf(iTempReference4Vol1221);
                    break;
                case (int)SYSTEMINFOR.VOL_11: //Reference 05
                    long iTempGTVol = 100000;
                    // DDRRef5 also starts with -1, so this takes the same path as the core default
                    // and resolves to position 0.
                    if (vt.DDRRef5[0] < 0)
                        iTempGTVol = -1;

                    fTempValue = vt.DDRRef5.IndexOf(iTempGTVol);

                    break;
                case (int)SYSTEMINFOR.VOL_12: //Reference 06
                    int iTempReference6Vol5721 = 0x00;
                    // Code 0 is position 40 in DDRRef6, DDRRef7 and DDRRef8 alike.
                    fTempValue = vt.DDRRef6ToSMBVal.IndexOf(iTempReference6Vol5721);
                    break;
                case (int)SYSTEMINFOR.VOL_13: //Reference 07
                    int iTempReference7Vol7335 = 0x00;
                    fTempValue = vt.DDRRef7ToSMBVal.IndexOf(iTempReference7Vol7335);
                    break;
                case (int)SYSTEMINFOR.VOL_14: //Reference 08
                    int iTempReference8Vol9032 = 0x00;
                    fTempValue = vt.DDRRef8ToSMBVal.IndexOf(iTempReference8Vol9032);
                    break;

                case (int)SYSTEMINFOR.VOL_17:
                case (int)SYSTEMINFOR.VOL_18:                
                case (int)SYSTEMINFOR.VOL_19:                
                case (int)SYSTEMINFOR.VOL_20:                
                case (int)SYSTEMINFOR.VOL_21:                
                case (int)SYSTEMINFOR.VOL_22:
                    // All six offset items use VolOffset2's position of 0, which is position 0 in
                    // every offset list as built.
                    fTempValue = vt.VolOffset2.IndexOf(0);  
                    break;
            }
            return fTempValue;
        }
        /// <summary>
        /// Returns true when the entry at pos in Vtype's list is at or above its upper threshold.
        /// For Vtype 5 it returns true when the FSB entry lies outside 97 to 103. Vtype is a plain
        /// number here, not a SYSTEMINFOR cast, and unlisted values return false. pos must be a
        /// valid index into the chosen list, otherwise the indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bState = false; 
            switch(Vtype)
            {
                case 5:
                    // FSB bounds are exclusive: 97 and 103 themselves do not warn, and 96.9 or
                    // 103.1 do.
                    if(vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bState = true;
                    break;
                case 6:
                     // Vol1 position 153 holds 136000, so it and every later position warn; the -1
                     // entry at position 0 never does.
                     if(vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bState = true;
                    break;
                 case 7:
                    // Vol2 first reaches 121000 at code 139, which is position 61 (50 lower-side
                    // entries plus 11).
                    if(vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bState = true;
                    break;
                case 8:
                    if(vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bState = true;
                    break;
                case 9:
                    if(vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bState = true;
                    break;
                case 10:
                    if(vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bState = true;
                    break;
                case 11:
                    if(vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bState = true;
                    break;
                case 13:
                    // DDRRef warns from position 157 (281000) upward, covering the top of the
                    // 0-to-127 code range.
                    if(vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bState = true;
                    break;
                case 14:
                    if(vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bState = true;
                    break;
                case 15:
                    if(vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bState = true;
                    break;
                 case 16:
                    if(vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bState = true;
                    break;
                case 17:
                    if(vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bState = true;
                    break;
                case 18:
                    if(vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bState = true;
                    break;
                case 19:
                    if(vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bState = true;
                    break;
                case 20:
                    if(vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bState = true;
                    break;
                case 23:
                case 24:
                    // Offset positions 50, 100 and 200 are the first to warn for VolOffset2,
                    // VolOffset3 and VolOffset4 respectively.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bState = true;
                    break;
                case 25:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bState = true;
                    break;
                case 26:
                case 27:
                case 28:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bState = true;
                    break;
            }

            return bState;
        }
        /// <summary>
        /// Gives the position range below each warning limit. minIndex is 0 for every voltage type,
        /// and maxIndex is the position of the entry GetVoltageDiscount ranks first against the
        /// upper threshold. Vtype values with no case leave both ref arguments exactly as the
        /// caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch(Vtype)
            {
                case 5:
                    // Looks up the threshold values 97 and 103 exactly, as floats. If either is
                    // absent from FSB, the range falls back to the first or the last position.
                    minIndex = (vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count-1;

                    break;
                case 6:
                    {             
                        string str =  vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        int nValue = (int)Convert.ToDouble(str);
                        // If the chosen value is not found, a voltage type falls back to maxIndex
                        // 0, while the offset types below fall back to the last position.
                        if(vt.Vol1.IndexOf(nValue) > -1)
                            maxIndex = vt.Vol1.IndexOf(nValue);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        
                    }
                    break;
                case 7:
                    {
                        // Same pattern as Vtype 6: rank Vol2 by GetVoltageDiscount against 121000
                        // and report the winner's position as maxIndex.
                        int value = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if(vt.Vol2.IndexOf(value) > -1)
                            maxIndex = vt.Vol2.IndexOf(value);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                 case 8:
                    {   
                        int value = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                         if(vt.Vol3.IndexOf(value) > -1)
                            maxIndex = vt.Vol3.IndexOf(value);
                         else
                             maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 9:
                    {
              
                        int value = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                     if(vt.Vol4.IndexOf(value) > -1)
                            maxIndex = vt.Vol4.IndexOf(value);
                     else
                         maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 10:
                    {             
                        int value = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if(vt.Vol5.IndexOf(value) > -1)
                            maxIndex = vt.Vol5.IndexOf(value);
                         else
                             maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 11:
                    {          
                        int value = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if(vt.Vol6.IndexOf(value) > -1)
                            maxIndex = vt.Vol6.IndexOf(value);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 13:
                    { 
                       
                        int value = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                     if(vt.DDRRef.IndexOf(value) > -1)
                            maxIndex = vt.DDRRef.IndexOf(value);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 14:
                case 15:
                    {
              
                        // Vtype 14 and 15 both search DDRRef2, whose content depends on the live
                        // reading taken when it was built.
                        int value = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                     if(vt.DDRRef2.IndexOf(value) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(value);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 16:
                    {
                        
                        int value = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                     if(vt.DDRRef4.IndexOf(value) > -1) 
                            maxIndex = vt.DDRRef4.IndexOf(value);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 17:
                    {
                        int value = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                     if(vt.DDRRef5.IndexOf(value) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(value);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 18:
                    {
                        int value = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                     if(vt.DDRRef6.IndexOf(value) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(value);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 19:
                    {
                        int value = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                     if(vt.DDRRef7.IndexOf(value) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(value);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 20:
                    {
                        int value = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                     if(vt.DDRRef8.IndexOf(value) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(value);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;

                case 23:
                case 24:
                    {
                        // Vtype 23 and 24 search VolOffset1 against VolOffset1_Upper. Every offset
                        // list is built the same way (0 to 99000 in steps of 100), so the position
                        // matches the VolOffset2 entry IsWarningLevel checks.
                        int value = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(value) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(value);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case 25:
                    {
                        int value = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(value) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(value);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                    }
                    break;                   
                case 26:
                case 27:
                case 28:
                    {
                        // Vtype 26 to 28 share VolOffset4 and its 20000 limit, matching the three
                        // cases IsWarningLevel groups the same way.
                        int value = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(value) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(value);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }
                    break;
            }          
        }
        /// <summary>
        /// Fills Vol1 with a -1 entry followed by 60000 to 155000 in steps of 500, 192 entries in
        /// all. The loop stops only on an exact hit of MaxVol, so MaxVol minus DefaultVol must stay
        /// a multiple of 500. No code list is built, because the core item is read and written by
        /// value.
        /// </summary>
        private void buildVolTable1()
        {
            long DefaultVol = 60000;
            long MaxVol = 155000;
            long tempValue = 0;
            int i = 0;
            // The -1 entry at position 0 is what getVolDefault's negative-first test sees.
            vt.Vol1.Add(-1);
            do
            {
                tempValue = DefaultVol + 500 * i;
                vt.Vol1.Add(tempValue);
                i++;

            } while (tempValue != MaxVol);
        }
        /// <summary>
        /// Builds Vol2ToSMBVal and Vol2 side by side, so each position pairs a code with a voltage.
        /// Codes 50 down to 1 give 60000 up to 109000, then codes 128 to 218 give 110000 to 200000,
        /// both in 1000 steps, for 141 positions.
        /// </summary>
        private void buildVolTable2()
        {
            int i = 50;
            while (i >= 1)
            {
                vt.Vol2ToSMBVal.Add(i);
                // For i = 40, (40 - 50) × 49000 / -49 = 10000, so code 40 is 70000. The
                // multiplication comes before the integer division, so each step is exactly 1000.
                vt.Vol2.Add((int)(60000 + Math.Abs((i - 50) * 49000 / (1 - 50))));
                i--;
            }

            i = 128;
            for (; i <= 218; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // For i = 139, (139 - 128) × 90000 / 90 = 11000, so code 139 is 121000, the first
                // Vol2 entry at the warning limit.
                vt.Vol2.Add((int)(110000 + Math.Abs((i - 128) * 90000 / (218 - 128))));
            }

        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000,
        /// each step 1000, for 141 positions. No 128 code is present, which is why getVol turns a
        /// raw 0x80 into 0.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;
            while (i >= 129)
            {
                vt.Vol3ToSMBVal.Add(i);
                // For i = 150, (150 - 163) × 34000 / -34 = 13000, so code 150 is 73000.
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / (129 - 163)));
                i--;
            }

            i = 0;
            for (; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / (105 - 0)));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000, for
        /// 141 positions with code 0 at position 40. buildRefVolTable4, 6, 7 and 8 produce this
        /// same shape.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;
            while (i >= 129)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((int)(60000 + Math.Abs((i - 168) * 39000 / (129 - 168))));
                i--;
            }

            i = 0;
           
            for (; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((int)(100000 + Math.Abs(i * 100000 / (100 - 0))));
            }
        }
        /// <summary>
        /// Codes 143 down to 129 give 135000 to 149000, and codes 0 to 30 give 150000 to 180000,
        /// for 46 positions.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 143;
            while (i >= 129)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((int)(135000 + Math.Abs((i - 143) * 14000 / (129 - 143))));
                i--;
            }

            i = 0;
            for (; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((int)(150000 + Math.Abs(i * 30000 / (30 - 0))));
            }
        }
        /// <summary>
        /// Codes 15 down to 1 give 135000 to 149000, and codes 128 to 158 give 150000 to 180000,
        /// for 46 positions. Code 128 is what getVol makes from a raw 0, and setVol sends it back
        /// as 0.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 15;
            while (i >= 1)
            {
                vt.Vol6ToSMBVal.Add(i);
                // For i = 10, (10 - 15) × 14000 / -14 = 5000, so code 10 is 140000.
                vt.Vol6.Add((int)(135000 + Math.Abs((i - 15) * 14000 / (1 - 15))));
                i--;
            }

            i = 128;
          
            for (; i <= 158; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((int)(150000 + Math.Abs((i - 128) * 30000 / (158 - 128))));
            }
        }

        /// <summary>
        /// Codes 0 to 990 map to offsets 0 to 99000 in steps of 100, for 991 positions. setVol
        /// passes the value at a position to setVolOffset, so these values are what reach the
        /// hardware.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Feeds VOL_18, which getVol and setVol route through offset plane 2.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        /// <summary>
        /// Feeds VOL_19, routed through offset plane 1.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        /// <summary>
        /// Feeds VOL_20, routed through offset plane 3; IsWarningLevel checks this list for Vtype
        /// 26 to 28.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        /// <summary>
        /// Feeds VOL_21, routed through offset plane 4.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        /// <summary>
        /// Feeds VOL_22, routed through offset plane 5.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Called once per index from the constructor's Parallel.For, so different cases run at the
        /// same time on different lists. Ratio tables are filled through the CPU object only while
        /// still empty. Voltage tables are filled only when SystemInfor gives a non-empty label,
        /// the same test getVol and setVol apply, so unsupported items keep empty lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_GPU_RATIO:
                    
                    if(vt.GPURatio.Count == 0)
                       this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.VOL_RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_RATIO:
                    if(vt.Multiplier.Count == 0)
                    {
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true); 
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_FSB:
                    // The FSB table is built with no emptiness check, unlike the ratio tables
                    // above.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOL_1:
                     if (SystemInfor((int)SYSTEMINFOR.VOL_1) != "") buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.VOL_2:
                     if (SystemInfor((int)SYSTEMINFOR.VOL_2) != "") buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.VOL_3: //IO電壓
                    if (SystemInfor((int)SYSTEMINFOR.VOL_3) != "") buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.VOL_4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_4) != "") buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.VOL_5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_5) != "") buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.VOL_6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_6) != "") buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.VOL_7: //Reference 01
                    if (SystemInfor((int)SYSTEMINFOR.VOL_7) != "") buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.VOL_8: //Reference 02
                    // Unlike the other builders, this one calls getVol, so building it performs a
                    // live hardware read.
                    if (SystemInfor((int)SYSTEMINFOR.VOL_8) != "") buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.VOL_9: //Reference 03
                    if (SystemInfor((int)SYSTEMINFOR.VOL_9) != "") buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.VOL_10: //Reference 04
                    if (SystemInfor((int)SYSTEMINFOR.VOL_10) != "") buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.VOL_11: //Reference 05
                    if (SystemInfor((int)SYSTEMINFOR.VOL_11) != "") buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.VOL_12: //Reference 06
                    if (SystemInfor((int)SYSTEMINFOR.VOL_12) != "") buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.VOL_13: //Reference 07
                    if (SystemInfor((int)SYSTEMINFOR.VOL_13) != "") buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.VOL_14: //Reference 08
                    if (SystemInfor((int)SYSTEMINFOR.VOL_14) != "") buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.VOL_17:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_17) != "") buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOL_18:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_18) != "") buildVolOffsetTable2();
                    break;                
                case (int)SYSTEMINFOR.VOL_19:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_19) != "") buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOL_20:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_20) != "") buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOL_21:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_21) != "") buildVolOffsetTable5();
                    break;                
                case (int)SYSTEMINFOR.VOL_22:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_22) != "") buildVolOffsetTable6();
                    break;

                // Adds labels from "100 rpm" to "5000 rpm" in 100 rpm steps, 50 entries.
                case 29: //Fan Threshold
                    {
                        string strTemp;
                        for (int i = 1; i <= 50; i++)
                        {
                            strTemp = String.Format("{0} rpm", i * 100);
                            csFanThreshold.Add(strTemp);
                        }
                    }
                    break;
                
                // Fan1Mode and Fan4Mode append the same four labels, so csFanCtl grows by four
                // each time either case runs.
                case (int)SYSTEMINFOR.Fan1Mode:
                case (int)SYSTEMINFOR.Fan4Mode:
                    {
                        //Internal HW
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;               
                // These values, and any other value, build nothing.
                case 1: //CPUVID
                case 2: //PCHVID
                case 12://VTTDDR
                case 21:
                case 22:
                default:
                    break;
            }
        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000,
        /// all in 1000 steps. That makes 254 positions, with code 0 at position 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            while (i >= 129)
            {
                vt.DDRRefToSMBVal.Add(i);
                // For i = 200, (200 - 254) × 125000 / -125 = 54000, so code 200 is 178000.
                vt.DDRRef.Add((int)(124000 + Math.Abs((i - 254) * 125000 / (129 - 254))));
                i--;
            }
            i = 0;
            for (; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }

        /// <summary>
        /// Centres the table on a live reading instead of fixed numbers. The position getVol
        /// reports for item 11 indexes vt.Vol6, half of that voltage becomes the split point, and a
        /// negative position falls back to 60000. Both lists are cleared first, so calling it again
        /// rebuilds them rather than appending.
        /// </summary>
        private void buildRefVolTable2()
        {
            int base_vol2 = 0;
            getVol(11, ref base_vol2, true);
            // A Vol6 entry of 150000 gives a split of 75000. Because getVol's position starts at
            // 0, Vol6 must hold that position or the indexer throws.
            long init_ref2_limit = base_vol2 >= 0 ? vt.Vol6[base_vol2] / 2 : 60000;

            long minV_x10 = 1;
            // limitHigh is the top of the lower side, one 500 step below the split. K is the first
            // upper-side code, and minV_x10 is the last lower-side code.
            long limitHigh = init_ref2_limit - 500, K = 128, limitVol = init_ref2_limit;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            //lower side: codes counting down to 1, from 120mV up to one step below the base
            int one_side_length = (int)((limitHigh - 12000) / 500) + 1;
            // With the 60000 fallback, one_side_length is (59500 - 12000) / 500 + 1 = 96, so codes
            // 96 down to 1 map to 12000 up to 59500. If limitHigh is within 499 of 12000, the
            // length is 1 and the divisor below is zero, which throws DivideByZeroException.
            int i = one_side_length;
            for (; i >= minV_x10; i--)
            {
                // Codes above 127 are clamped to 127, which happens once the split reaches 76000.
                // Several entries then share code 127, and a read of 127 finds the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - one_side_length) * (limitHigh - 12000) / (minV_x10 - one_side_length)));
            }

            //upper side: codes counting up from 128, from the base up to 1.235V
            int p = (int)((123500 - limitVol) / 500) + (int)K;
            // p is the last upper-side code. With the fallback it is (123500 - 60000) / 500 + 128
            // = 255, so codes 128 to 255 map to 60000 up to 123500 in 500 steps. A split from
            // 123001 to 123999 makes p equal K, and the divisor becomes zero.
            i = (int)K;
            for (; i <= p; i++)
            {
                // Codes above 254 are clamped, so with the fallback the last entry (code 255) is
                // stored as 254, the same code as the entry before it.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(limitVol + Math.Abs((i - K) * (123500 - limitVol) / (p - K)));
            }
        }

        /// <summary>
        /// Fills the DDRRef3 lists. Codes 96 down to 1 give 12000 to 59500 and codes 128 to 255
        /// give 60000 to 123500, in 500 steps, without the clamping used in buildRefVolTable2.
        /// </summary>
        private void buildRefVolTable3()

        {
            int i = 96;
            while (i >= 1)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((int)(12000 + Math.Abs((i - 96) * 47500 / (1 - 96))));
                i--;
            }
            i = 128;
            for (; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((int)(60000 + Math.Abs((i - 128) * 63500 / (255 - 128))));
            }
        }

        /// <summary>
        /// Same codes and voltages as buildVolTable4, written to the DDRRef4 lists; code 0 is
        /// position 40.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 168;
            while (i >= 129)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((int)(60000 + Math.Abs((i - 168) * 39000 / (129 - 168))));
                i--;
            }
            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((int)(100000 + Math.Abs(i * 100000 / (100 - 0))));
            }
        }

        /// <summary>
        /// Same -1 entry and 60000-to-155000 range in steps of 500 as buildVolTable1. The GT item
        /// is read and written by value, so there is no code list.
        /// </summary>
        private void buildRefVolTable5()
        {
            long base_volt = 60000;
            long max_volt = 155000;
            long tempValue = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                tempValue = base_volt + 500 * i;
                vt.DDRRef5.Add(tempValue);
                i++;

            } while (tempValue != max_volt);
        }

        /// <summary>
        /// Same shape as buildVolTable4, written to the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 168;
            while (i >= 129)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((int)(60000 + Math.Abs((i - 168) * 39000 / (129 - 168))));
                i--;
            }
            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((int)(100000 + Math.Abs(i * 100000 / (100 - 0))));
            }
        }
        /// <summary>
        /// Same shape as buildVolTable4, written to the DDRRef7 lists.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 168;
            while (i >= 129)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((int)(60000 + Math.Abs((i - 168) * 39000 / (129 - 168))));
                i--;
            }
            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((int)((100000 + Math.Abs(i * 100000 / (100 - 0)))));
            }
        }
        /// <summary>
        /// Same shape as buildVolTable4, written to the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 168;
            while (i >= 129)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((int)(60000 + Math.Abs((i - 168) * 39000 / (129 - 168))));
                i--;
            }
            for (i=0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((int)(100000 + Math.Abs(i * 100000 / (100 - 0))));
            }
        }


        /// <summary>
        /// Writes the value at position pos of the item's list. SMBus rails send the code at pos,
        /// with code 0x80 sent as 0, so getVol's read remap for Vol2, Vol6 and the DDRRef2 items
        /// returns the same position. The other rails' code lists hold no 128, so the remap leaves
        /// their codes unchanged. pos must be inside the list or the indexer throws.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_RING_RATIO:

                    if (SystemInfor((int)SYSTEMINFOR.VOL_RING_RATIO) != "")
                    {
                        // Passes the ratio value at pos, not the position, to setRingMutilper.
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_1) != "")
                    {
                        // Regulator plane 0 receives the voltage value itself; it is not converted
                        // to a code here.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // Without the regulator, the same value goes to setVol1 and
                            // setRingVol. The VOL/CPU flag then becomes "on", so later getVol
                            // calls use getVCoreOffset instead of the BIOS value.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_2:
                    // Position 50 holds code 128, which is sent as 0. getVol reads 0 back as 128,
                    // which is position 50 again.
                    if (SystemInfor((int)SYSTEMINFOR.VOL_2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_3) != "")                    
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.Vol3ToSMBVal[pos]);
                    
                    break;
                case (int)SYSTEMINFOR.VOL_4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_4) != "")                    
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.Vol4ToSMBVal[pos]);

                    break;
                case (int)SYSTEMINFOR.VOL_5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_5) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.Vol5ToSMBVal[pos]);

                    break;
                case (int)SYSTEMINFOR.VOL_6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_6) != "")
                    {
                        // Moves toward the target at most five positions per write, starting from
                        // the position getVol reports for item 11. A negative start means no
                        // matching code, and the value jumps straight to pos in one write.
                        int currentValue = 0;
                        getVol(11, ref currentValue, true);
                        if (currentValue < 0) currentValue = pos;
                        if (pos >= currentValue)
                        {
                            while (true)
                            {
                                // Upward example: start 10 and target 22 writes positions 15, 20
                                // and 22. When pos equals the start, a single write of pos is
                                // made.
                                currentValue = (pos > (currentValue + 5)) ? (currentValue + 5) : pos;

                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[currentValue] == 0x80) ? (byte)0x00 : (byte)vt.Vol6ToSMBVal[currentValue]);
                                if (pos == currentValue)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {

                                // Downward example: start 22 and target 10 writes positions 17, 12
                                // and 10.
                                currentValue = (pos < (currentValue - 5)) ? (currentValue - 5) : pos;


                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[currentValue] == 0x80) ? (byte)0x00 : (byte)vt.Vol6ToSMBVal[currentValue]);
                                if (pos == currentValue)
                                    break;
                            }

                        }
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_7: //Reference 01
                    // This output call runs before the SystemInfor check, so it happens even when
                    // the item's label is empty; VOL_8 and VOL_9 make the same call.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                
                    if (SystemInfor((int)SYSTEMINFOR.VOL_7) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)(vt.DDRRefToSMBVal[pos]));

                    break;

                case (int)SYSTEMINFOR.VOL_8: //Reference 02
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                
                    if (SystemInfor((int)SYSTEMINFOR.VOL_8) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);

                    break;
                case (int)SYSTEMINFOR.VOL_9: //Reference 03

                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Writes through the DDRRef2 code list at the REFVOL3 address and port, the
                    // same lists getVol reads for this item.
                    if (SystemInfor((int)SYSTEMINFOR.VOL_9) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);

                    break;

                case (int)SYSTEMINFOR.VOL_10: //Reference 04   

                    if (SystemInfor((int)SYSTEMINFOR.VOL_10) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef4ToSMBVal[pos]);

                    break;

                case (int)SYSTEMINFOR.VOL_11: //Reference 05
                    if (SystemInfor((int)SYSTEMINFOR.VOL_11) != "")
                    {
                        // Regulator plane 1, or setGTVol plus the VOL/GPU flag, mirroring the read
                        // path getVol takes for this item.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_12: //Reference 06

                    if (SystemInfor((int)SYSTEMINFOR.VOL_12) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL_13: //Reference 07

                    if (SystemInfor((int)SYSTEMINFOR.VOL_13) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL_14: //Reference 08

                    if (SystemInfor((int)SYSTEMINFOR.VOL_14) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;


                case (int)SYSTEMINFOR.VOL_17:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_17) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_18:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_18) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_19:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_19) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_20:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_20) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_21:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_21) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_22:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_22) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns the display label for an item, or an empty string for items this board does not
        /// show. Every other method here uses the empty string as the item's on/off switch. Several
        /// labels depend on sMB containing "Z1", so base clock, core voltage and GT voltage appear
        /// only on such boards.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String strSystemInfo = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CHIP_BRAND:
                    strSystemInfo = "Intel";
                    break;
                case (int)SYSTEMINFOR.BRAND:
                    strSystemInfo = sMB;
                    break;

                case (int)SYSTEMINFOR.CPU_CHIP_BRAND:
                    strSystemInfo = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_BRAND:
                    strSystemInfo = sMB;
                    break;
                case (int)SYSTEMINFOR.FAN_CHIPSET:
                    strSystemInfo = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.FAN_CHIPSET2:
                    strSystemInfo = "NCT6793D";
                    break;

                case (int)SYSTEMINFOR.VOL_RING_RATIO:
                    // Empty while CPU.LockMailBox() is true. Otherwise the label appears only when
                    // the last Multiplier entry is 83, so Multiplier must already be filled or the
                    // Count - 1 index throws.
                    strSystemInfo = CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1] == 83f ? "Ring Ratio" : "");
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_RATIO:
                    strSystemInfo = CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;

                // The literal cases 1, 2, 32 and 35 return "1" unconditionally; getVolDefault
                // relies on case 1.
                case 1:
                    strSystemInfo = "1";
                    break;
                case 32:
                    strSystemInfo = "1";
                    break;

                case 2:
                    strSystemInfo = "1";
                    break;
                case (int)SYSTEMINFOR.VOL_FSB:
                    // Tested against sMB on every call, so the label follows whatever string sMB
                    // holds at that moment.
                    if (sMB.Contains("Z1"))
                        strSystemInfo = "Base Clock (MHz)";
                    else
                        strSystemInfo = "";
                    break;
                case 35:
                    strSystemInfo = "1";
                    break;

                case (int)SYSTEMINFOR.VOL_1:
                    if (sMB.Contains("Z1"))
                        strSystemInfo = "CPU Core voltage";
                    else
                        strSystemInfo = "";
                    break;


                case (int)SYSTEMINFOR.VOL_2:
                    strSystemInfo = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_3:
                    strSystemInfo = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_4:
                    // An empty label here keeps the Vol4 table unbuilt and makes getVol and setVol
                    // skip the item.
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_5:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_6:
                    strSystemInfo = "DRAM voltage";
                    break;
                case 12:
                    strSystemInfo = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.VOL_7:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_8:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_9:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_10:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_11:
                    if (sMB.Contains("Z1"))
                        strSystemInfo = "GT voltage";
                    else
                        strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_12:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_13:
                    strSystemInfo = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_14:
                    strSystemInfo = "ST PLL Voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_17:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_18:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_19:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_20:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_21:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_22:
                    strSystemInfo = "";
                    break;

                case (int)SYSTEMINFOR.VOL_26:  //HW核心電壓
                    strSystemInfo = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_27: //HW PVDD電壓
                    strSystemInfo = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_28: //HW IO電壓
                    strSystemInfo = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_29: //HW GT電壓
                    strSystemInfo = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_30:  //HW DDR電壓
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_31:  //HW PCH電壓
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.VOL_32:  //HW ST PLL電壓
                    strSystemInfo = "";
                    break;

                case (int)SYSTEMINFOR.BCLK_THRESHOLD:
                    strSystemInfo = "";
                    break;

                case (int)SYSTEMINFOR.Fan1Mode:
                    strSystemInfo = "CPU fan 1";
                    break;
                // Returns an empty string, although buildTable still appends fan labels for this
                // mode.
                case (int)SYSTEMINFOR.Fan4Mode:                    
                    break;

                case (int)SYSTEMINFOR.CircuitFakeFan1:
                    strSystemInfo = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.CircuitFakeFan2:
                    strSystemInfo = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.CircuitFakeFan3:
                    strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.CircuitFakeFan4:
                    strSystemInfo = "";
                    break;

                case (int)SYSTEMINFOR.BIOS_FIX_Turbo:
                    strSystemInfo = "1";
                    break;

                case (int)SYSTEMINFOR.BIOS_FIX_Bclk:
                    if (sMB.Contains("Z1"))
                        strSystemInfo = "1";
                    else
                        strSystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.BIOS_FIX_Power:
                    strSystemInfo = "1";
                    break;

                case 63:
                    strSystemInfo = "CPU";
                    break;
                case 64:
                    strSystemInfo = "System";
                    break;
                case 65:
                    strSystemInfo = "";
                    break;
                case 68:
                    strSystemInfo = "Realtek";
                    break;
                case 70:
                    strSystemInfo = "Realtek";
                    break;


                case (int)SYSTEMINFOR.BIOS_Mode:
                    {
                        // Bit 7 of the byte from get_NewBios sets the flag: 0x80 or above gives
                        // "1", and anything lower gives an empty string.
                        byte iTempValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        strSystemInfo = (iTempValue >> 7) == 0x01 ? "1" : ""; //"OC Mode";
                    }
                    break;
                case (int)SYSTEMINFOR.OC_NewFlag:
                    {
                        byte tempbios;
                        // Masking with 64 keeps only bit 6, so the shift gives 1 exactly when that
                        // bit is set. 0x40 and 0xC0 give "1", while 0x80 gives an empty string.
                        tempbios = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        tempbios &= 64;
                        strSystemInfo  = (tempbios >> 6) == 0x01 ? "1" : "";
                    }
                    break;

                // Any item not listed, including unknown numbers, returns an empty string and so
                // counts as unsupported.
                default:
                    break;
            }

            return strSystemInfo;
        }
    }
}
