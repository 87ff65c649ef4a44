/*
 * Adapts the shared Mainboard interface to one board model by building lookup tables for each
 * selectable voltage, ratio and offset, then reading and writing hardware through those tables.
 * The constructor fills the shared vt lists on parallel workers through buildTable. Later getVol,
 * setVol, getVolDefault, IsWarningLevel and getWarningLevel calls all work in table positions
 * (pos) into those lists. A raw code read over SMBus is found in a ...ToSMBVal list, and its
 * position selects the value in the matching value list; writes go the other way. SystemInfor
 * returns a non-empty string for each feature the board exposes, and the sensor reads and most
 * table builds and writes are gated on that string. Voltage table entries are integers that getVol
 * divides by 100000, so 120000 is returned as 1.2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CommandCenter.MB.H310 
{
    /// <summary>
    /// Board-specific Mainboard subclass. The inherited fields (vt, read_INI, pv3203, CPU, the m_
    /// caches and the sensor register numbers) are shared by every method here. The caches keep the
    /// last good reading, so a call with bHWAction false returns the cached value without touching
    /// hardware.
    /// </summary>
    class MS7B33_1 : Mainboard
    {
        /// <summary>
        /// Each rail has a pair of members: _SLV is passed as the SMBus slave and _PORT as the port
        /// or command to ByteRead and ByteWrite. Several rails share a slave and differ only by
        /// port. Duplicate values are legal in a C# enum, and the members are only ever used
        /// through an (Int32) cast, so the shared numbers never collide.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0,
            VOL2_SLV = 0x20,
            VOL2_PORT = 1,
            VOL3_SLV = 0x20,
            VOL3_PORT = 2,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 3,
            VOL6_SLV = 0x26,
            VOL6_PORT = 1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Limits are in the same integer units as the matching vt table entries, so Vol1_Upper
        /// 136000 compares directly with a Vol1 entry and would be shown by getVol as 1.36. FSB
        /// bounds are in the units of the FSB table that the CPU object builds. IsWarningLevel
        /// tests the voltage entries with &gt;= against _Upper, and tests FSB against both bounds.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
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
        /// Construction order matters: read_INI must exist before any getVol call, and the tables
        /// must be filled before any index-based method runs.
        /// </summary>
        public MS7B33_1()
        {
            // The INI file lives under the Windows directory prefix held in MOTHERBOARD_VARIABLE.
            // getVol reads its "VOL" section, and setVol writes "on" flags into that section.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Each worker logs the table id it is about to build and then runs buildTable for that
            // id.
            Action<int> action = delegate(int i)
            {
                Class_LogMessage.WriteLog(string.Format(
                    "Motherboard check table : {0}",
                     ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            };
            // Parallel.For runs ids 0 through 31 inclusive in no fixed order, so tables are built
            // concurrently. Any buildTable case whose SYSTEMINFOR value falls outside 0–31 is
            // never reached from here.
            System.Threading.Tasks.Parallel.For(0, 32, action);

            // Reads two Super I/O fan-mode registers on bank 0 so that a single bit can be changed
            // while the other bits are written back unchanged.
            int nResult = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5d);
            int nResult2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5e);
            // Masking with 0xF7 clears bit 3 and keeps the other seven bits. For example, a read
            // of 0x5A (bit 3 set) becomes 0x52 before the write-back.
            nResult &= 0xF7;
            nResult2 &= 0xF7;
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5d, nResult);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5e, nResult2);

            // Sets the register for the second CPU temperature (read in getTemp's M_CPUTEMP2 case)
            // and fixed settings for the first system fan. The other sensor register fields, such
            // as nCPUtemp and nNBtemp, come from the base class.
            nCPUtemp2 = 0x92;
            nSysFan1 = 0xc0;
            nSysFan1_Bank = 1; nSysFan1_Speed = 1; nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 63;
        }
        #region protect function
        /// <summary>
        /// Returns a temperature for one SYSTEMINFOR sensor id. When bHWAction is true and
        /// SystemInfor reports the sensor, it reads hardware and refreshes the matching m_ cache.
        /// Otherwise, or after a rejected reading, it returns the cached value. Unknown ids return
        /// 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            Int32 iValue = 0;

            switch (Temp)
            {
                // For both CPU sensors, a Super I/O reading of 0 or 0xff is treated as invalid and
                // replaced by getCPUCoreTempTjmax() minus getCPUCoreTemp(). For example, 100 and
                // 35 give 65.
                case (Int32)SYSTEMINFOR.M_CPUTEMP://81                 
                    if (bHWAction && (SystemInfor(81) != ""))
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);

                        if (m_CPUTemp == 0 || m_CPUTemp == 0xff)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    iValue = m_CPUTemp;
                    break;
                case (Int32)SYSTEMINFOR.M_CPUTEMP2://93
                    if (bHWAction && (SystemInfor(93) != ""))
                    {
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == 0xff)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    iValue = m_CPUTemp2; break;
                // The system sensors read through hw7_GetTemperature or hw_GetnVolt and accept
                // only values below 0xff; a value of 0xff or more leaves the previous cache in
                // place. Unlike the CPU cases, a 0 reading is accepted.
                case (Int32)SYSTEMINFOR.M_SYSTEMP:
                    if (bHWAction && (SystemInfor(82) != ""))
                    {
                        iValue = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp = iValue < 0xff ? iValue : m_SYSTemp;
                    }
                    iValue = m_SYSTemp;
                    break;
                case (Int32)SYSTEMINFOR.M_NBTEMP://83
                    if (bHWAction && (SystemInfor(83) != ""))
                    {
                        iValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = iValue < 0xff ? iValue : m_NBTemp;
                    }
                    iValue = m_NBTemp; break;
                case (Int32)SYSTEMINFOR.M_SYSTEMP2://84
                    if (bHWAction && (SystemInfor(84) != ""))
                    {
                        iValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = iValue < 0xff ? iValue : m_SYSTemp2;
                    }
                    iValue = m_SYSTemp2; break;
                case (Int32)SYSTEMINFOR.M_SYSTEMP3://85
                    if (bHWAction && (SystemInfor(85) != ""))
                    {
                        iValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                        m_SYSTemp3 = iValue < 0xff ? iValue : m_SYSTemp3;
                    }
                    iValue = m_SYSTemp3; break;
                case (Int32)SYSTEMINFOR.M_SYSTEMP4://86
                    if (bHWAction && (SystemInfor(86) != ""))
                    {
                        iValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                        m_SYSTemp4 = iValue < 0xff ? iValue : m_SYSTemp4;
                    }
                    iValue = m_SYSTemp4; break;
                case (Int32)SYSTEMINFOR.M_SYSTEMP5://87
                    if (bHWAction && (SystemInfor(87) != ""))
                    {
                        iValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = iValue < 0xff ? iValue : m_SYSTemp5;
                    }
                    iValue = m_SYSTemp5; break;
                // These two ids go straight to the CPU service on every call. They are not gated
                // by bHWAction or SystemInfor, and nothing is cached.
                case (Int32)SYSTEMINFOR.M_TJMAXTEMP:
                    iValue = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (Int32)SYSTEMINFOR.M_DTSTEMP:
                    iValue = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }



            return iValue;
        }
        /// <summary>
        /// Returns a setting's current value divided by 100000 and sets pos1 to its index in the
        /// matching vt table. pos1 is reset to 0 first, so a call without bHWAction, or for an
        /// ungated id, reports index 0. A code that is not in the table gives pos1 -1, and the
        /// value falls back to the last cached one. Unknown ids return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fValue = 0;
            byte sVal;
            List<string> Corrupt = new List<string>();
            string sValue = "";
            bool if_Success = false;

            pos1 = 0;
            
            
            switch (Vol)
            {
                // Ring ratio: the INI "Ring" value wins over the BIOS setting, and a BIOS miss or
                // parse failure gives -1. Convert.ToInt16 on a non-numeric INI value throws out of
                // this method, because only the BIOS branch is wrapped in try.
                case 3:
                    if (bHWAction && (SystemInfor(3) != ""))
                    {
                        sValue = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sValue))
                        {
                            sValue = Class_MSIBIOSDataService.GetBIOS(ref Corrupt, "Ring Ratio", ref if_Success);
                            if (if_Success)
                            {
                                try
                                {
                                    fValue = (float)Class_LogMessage.StringToInt(sValue);
                                }
                                catch (Exception) { fValue = -1; }
                            }
                            else
                                fValue = -1;
                        }
                        else
                            fValue = Convert.ToInt16(sValue);

                        // pos1 becomes the ratio's index in RingRatio; IndexOf gives -1 for -1 or
                        // for any ratio not in the table.
                        pos1 = vt.RingRatio.IndexOf(fValue);
                    }
                    // Here the result is the index, not the ratio, so the value returned is
                    // pos1/100000, and pos1 carries the useful answer. For example, index 12
                    // returns 0.00012.
                    fValue = pos1;
                    break;
                // Core voltage. Once setVol has written "on" under VOL/CPU, the BIOS is no longer
                // asked and getVCoreOffset supplies the value.
                case 6:
                    if (bHWAction && (SystemInfor(6) != ""))
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // First asks for the plain setting name; on failure, retries with
                            // GetBIOSC using a name with a trailing space inside the
                            // "Overclocking" group.
                            sValue = Class_MSIBIOSDataService.GetBIOS(ref Corrupt, "CPU Core Voltage", ref if_Success);
                            if (!if_Success)
                                sValue = Class_MSIBIOSDataService.GetBIOSC(
                                    ref Corrupt, "CPU Core Voltage ", "Overclocking", ref if_Success, "");
                            
                            if (if_Success)
                            {
                                try
                                {
                                    int nRead = (int)Class_LogMessage.StringToInt(sValue);
                                    // The BIOS number is scaled by 100 into table units; zero,
                                    // negative or unparsable input falls back to getVCoreOffset.
                                    // For example, 1205 becomes 120500.
                                    m_Vol1 = nRead > 0 ? nRead * 100 : getVCoreOffset();
                                }
                                catch (Exception) { m_Vol1 = getVCoreOffset(); }
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = getVCoreOffset();
                        
                        
                        // Snaps the raw value to the table entry with the smallest
                        // GetVoltageDiscount. OrderBy is stable, so ties go to the earlier entry.
                        // Tracing 120500: Vol1 holds -1 at index 0, then 60000 + 500·(k-1) at
                        // index k, so it lands on index 122. First() throws if Vol1 is empty.
                        pos1 = vt.Vol1.IndexOf(
                            (Int32)vt.Vol1.
                                OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        // Replaces the raw reading with the snapped table value, so the cache and
                        // the returned value always match a selectable entry.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    fValue = m_Vol1;
                    break;
                // Reads register 0x20 through pv3203 and scales it by 100, which is the inverse of
                // the division by 100 in setVol's M_VOL2 case. The value is then snapped to Vol2
                // the same way as the core voltage.
                case 7:
                    if (bHWAction && (SystemInfor(7) != ""))
                    {
                        m_Vol2 = pv3203.getVolReg(0x20) * 100;
                        
                        m_Vol2 = vt.Vol2.
                                OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    fValue = m_Vol2;
                    break;
                // SMBus rail: one byte is read from the slave and port pair, mapped from code to
                // index through Vol3ToSMBVal, and the index picks the value from Vol3. The two
                // lists are filled in lockstep by buildVolTable3, so equal positions always
                // correspond.
                case 8:
                    if (bHWAction && (SystemInfor(8) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL3_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                        // A read of 0x80 is folded to 0, the code for the first step of the upper
                        // segment. Vol3's codes (163..129 and 0..105) never include 0x80, so
                        // without this fold the lookup would give -1.
                        if (sVal == 0x80)
                            sVal = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(sVal);

                        // The bounds check keeps the old m_Vol3 when the code is unknown (pos1
                        // -1), and the caller still sees pos1 -1. Cases 9, 10, 11, 17, 20, 22, 24,
                        // 25 and 26 repeat this exact pattern with their own slave, port and table
                        // pair.
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];                        
                    }
                    fValue = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && (SystemInfor(9) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL4_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        if (sVal == 0x80)
                            sVal = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fValue = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && (SystemInfor(10) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL5_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        if (sVal == 0x80)
                            sVal = 0;
                        
                        pos1 = vt.Vol5ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count)
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fValue = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && (SystemInfor(11) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL6_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.VOL6_PORT));

                        if (sVal == 0x80)
                            sVal = 0;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fValue = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && (SystemInfor(17) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        if (sVal == 0x80)
                            sVal = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fValue = m_RefVol1;
                    break;
                // Cases 18, 19 and 23 fold the other way: a read of 0 becomes 0x80. Their tables
                // contain code 0x80 (128) but not 0. setVol writes 0 whenever a table code is
                // 0x80, so the same position reads back.
                case 18:
                    if (bHWAction && (SystemInfor(18) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                        if (sVal == 0)
                            sVal = 0x80;
                        
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fValue = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && (SystemInfor(19) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (sVal == 0)
                            sVal = 0x80;

                        // Reads through the DDRRef2 code and value lists, the same pair that
                        // setVol's M_REF_VOL3 case writes from, so a position set there reads back
                        // here.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fValue = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && (SystemInfor(20) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        if (sVal == 0x80)
                            sVal = 0;
                        
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count)
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fValue = m_RefVol4;
                    break;
                // GT voltage mirrors case 6, using the VOL/GPU INI flag, the "CPU GT Voltage" BIOS
                // setting, the getGTOffset fallback and the DDRRef5 table. DDRRef5 has the same
                // layout as Vol1: -1, then 60000 to 152000 in steps of 500.
                case 21:
                    if (bHWAction && (SystemInfor(21) != ""))
                    {
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            sValue = Class_MSIBIOSDataService.GetBIOS(ref Corrupt, "CPU GT Voltage", ref if_Success);
                            if (!if_Success)
                                sValue = Class_MSIBIOSDataService.GetBIOSC(
                                    ref Corrupt, "CPU GT Voltage ", "Overclocking", ref if_Success, "false");

                            if (if_Success)
                            {
                                try
                                {
                                    int nRead = (int)Class_LogMessage.StringToInt(sValue);
                                    m_RefVol5 = nRead > 0 ? nRead * 100 : getGTOffset();
                                }
                                catch (Exception) { m_RefVol5 = getGTOffset(); }
                            }
                            else
                                m_RefVol5 = getGTOffset();
                        }
                        else
                            m_RefVol5 = getGTOffset();

                        pos1 = vt.DDRRef5.IndexOf(
                            (Int32)vt.DDRRef5.
                                OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fValue = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && (SystemInfor(22) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (sVal == 0x80)
                            sVal = 0;
                        
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fValue = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && (SystemInfor(23) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));

                        if (sVal == 0)
                            sVal = 0x80;
                        
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fValue = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction && (SystemInfor(24) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                        if (sVal == 0x80)
                            sVal = 0;
                        
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count)
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fValue = m_RefVol8;
                    break;
                case 25:
                    if (bHWAction && (SystemInfor(25) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));

                        if (sVal == 0x80)
                            sVal = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count)
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    fValue = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && (SystemInfor(26) != ""))
                    {
                        sVal = Convert.ToByte(
                            Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));

                        if (sVal == 0x80)
                            sVal = 0;
                        
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(sVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count)
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    fValue = m_RefVol10;
                    break;
                // Offset channels 27–32 pass offset numbers 0, 2, 1, 3, 4 and 5 to getVolOffset,
                // and setVol uses the same mapping. The values sit in 100-unit steps, so the index
                // is value/100; 5000 gives pos1 50.
                case 27:
                    if (bHWAction && (SystemInfor(27) != ""))
                    {
                        m_VolOffset1 = getVolOffset(0);

                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fValue = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && (SystemInfor(28) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fValue = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && (SystemInfor(29) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fValue = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && (SystemInfor(30) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fValue = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && (SystemInfor(31) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fValue = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && (SystemInfor(32) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fValue = m_VolOffset6;
                    break;
                // Super I/O voltage readings are scaled by 100 here and then divided by 100000 at
                // the end, so the net result is raw/1000. For example, 1200 returns 1.2. Case 42
                // reads once with no retry.
                case 42:
                    if (bHWAction && (SystemInfor(42) != ""))
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    fValue = m_HWVol1 * 100; break;
                case 43:
                    if (bHWAction && (SystemInfor(43) != ""))
                    {
                        // Retry loop: it stops at the first positive reading or after the read
                        // made at i = 6, so there are at most seven reads. If none is positive,
                        // the last reading, 0 or negative, is kept.
                        for (int i = 0; ; i++)
                        {
                            // Cases 43 and 46 double the register value before caching. For
                            // example, a raw 600 is cached as 1200 and returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2F;
                            if (i > 5)
                                break;
                            if (m_HWVol2 > 0)
                                break;
                        } ;
                    }
                    fValue = m_HWVol2 * 100; break;
                case 44:
                    if (bHWAction && (SystemInfor(44) != ""))
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            if (m_HWVol3 > 0)
                                break;
                        } ;
                    }
                     fValue = m_HWVol3 * 100; break;
                case 45:
                    if (bHWAction && (SystemInfor(45) != ""))
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (i > 5)
                                break;
                            if (m_HWVol4 > 0)
                                break;
                        } ;
                    }
                    fValue = m_HWVol4 * 100; break;
                case 46:
                    if (bHWAction && (SystemInfor(46) != ""))
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2F;
                            if (i > 5)
                                break;
                            if (m_HWVol5 > 0)
                                break;
                        } ;
                    }
                     fValue = m_HWVol5 * 100; break;
                case 47:
                    if (bHWAction && (SystemInfor(47) != ""))
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            if (m_HWVol6 > 0)
                                break;
                        } ;
                    }
                    fValue = m_HWVol6 * 100; break;
                case 48:
                    if (bHWAction && (SystemInfor(48) != ""))
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            if (m_HWVol7 > 0)
                                break;
                        } ;
                    }
                    fValue = m_HWVol7 * 100; break;
                default: break;
            }



            return fValue / 100000;
        }
        /// <summary>
        /// Returns the table index of a setting's default, as a double, or -1 for ids without a
        /// default. It reads only the tables (plus the CPU ratio and one memory read in cases 4 and
        /// 0), so the tables must already be built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double fValue = -1;
            switch (Vol)
            {
                case 3:
                    fValue = 0;
                    break;
                // The default CPU multiplier is the maximum non-turbo ratio reported by the CPU
                // service, given as its position in Multiplier; -1 if it is absent.
                case 4:
                    int iMax = 0, iMin = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMax, ref iMin);
                    fValue = vt.Multiplier.IndexOf(iMax);
                    break;
                // Only when SystemInfor(1) is non-empty: a value is read from a fixed physical
                // memory address and located in GPURatio. Otherwise the result stays -1.
                case 0:
                    if (SystemInfor(1) != "")
                    {
                        int pos = 0;
                        pos = Class_PELRAVELCommService.readMemory(0xFED15998);
                        fValue = Convert.ToDouble(vt.GPURatio.IndexOf(pos));
                    }
                    break;
                // If the first Vol1 entry is negative, the default is the index of -1.
                // buildVolTable1 always puts -1 first, so this yields 0 and 120000 is used only
                // for other table layouts. Indexing [0] throws on an empty table.
                case 6:
                    long tmp = 0x1D4C0L;//120000L
                    if (vt.Vol1[0] < 0)
                        tmp = -1L;

                    fValue = vt.Vol1.IndexOf(tmp);
                    break;
                // Vol2 starts at 60000, so the 105000 branch applies: (105000 − 60000) / 1000 =
                // index 45.
                case 7:
                    long tmp2 = 105000L;
                    if (vt.Vol2[0] < 0)
                        tmp2 = -1L;

                    fValue = vt.Vol2.IndexOf(tmp2);

                    break;
                // The SMBus rails default to the position of code 0. For Vol3 that is index 35,
                // the first upper-segment entry of 95000.
                case 8:
                    fValue = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    fValue = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    fValue = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    fValue = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 17:
                    fValue = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                // The three rails that fold 0 into 0x80 use 0x80 as their default code. In DDRRef2
                // that is the first high-segment entry, whose value is the computed centre, and in
                // DDRRef7 it is index 0 (105000).
                case 18:
                    fValue = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 19:
                    fValue = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 20:
                    fValue = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                // Same rule as case 6: DDRRef5 begins with -1, so the default index is 0.
                case 21:
                    long temp3 = 0x186A0;//100000L;
                    if (vt.DDRRef5[0] < 0)
                        temp3 = -1L;

                    fValue = vt.DDRRef5.IndexOf(temp3);
                    break;
                case 22:
                    fValue = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case 23:
                    fValue = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case 24:
                    fValue = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case 25:
                    fValue = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case 26:
                    fValue = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                // All six offset channels take their default from VolOffset2's position of 0,
                // which is index 0. Every offset table has the same layout, so the index is the
                // same for each.
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    fValue = vt.VolOffset2.IndexOf(0);
                    break;

                default: break;
            }

           

            return fValue;
        }

        /// <summary>
        /// Reports whether the table entry at pos meets or exceeds the rail's upper threshold, or,
        /// for FSB, lies outside 97–103. pos is not range-checked, so an invalid index throws
        /// ArgumentOutOfRangeException. Unknown types return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case 5:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                // Vol1 index 153 holds 136000 and is the first flagged index. The -1 entry at
                // index 0 is never flagged.
                case 6:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case 18:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case 19:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        result = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        result = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                       result = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        result = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        result = true;
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        result = true;
                    break;
                // Channels 27 and 28 test VolOffset2 against 5000 (index 50 and above). Channel 29
                // uses 10000, and 30–32 test VolOffset4 against 20000.
                case 27:
                case 28:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        result = true;
                    break;
                case 29:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case 30:
                case 31:
                case 32:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;                
                default:
                    break;
            }
            return result;
        }
        /// <summary>
        /// Gives the selectable index range for a rail's warning display. minIndex is 0 except for
        /// FSB, and maxIndex is the index of the entry that GetVoltageDiscount ranks nearest the
        /// upper threshold. if_Success is set and cleared but never read, and the method only
        /// writes the two ref parameters.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string tmp; Int32 i2Value, i3Value, i4Value, i5Value, i6Value,
                i7Value, i8Value, i9Value, i10Value, i11Value, i12Value,
                i13Value, i14Value, i15Value, i16Value, i18Value;
            bool if_Success = true;
            switch (Vtype)
            {
                case 5:
                    // For FSB, both bounds are looked up by exact value. A missing 97 gives
                    // minIndex 0 and a missing 103 gives the last index, so the whole table
                    // becomes the range.
                    minIndex = vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:if_Success = true;
                    // The chosen Vol1 entry goes through a string and back to an int before the
                    // index lookup. With a 136000 threshold it lands on index 153.
                    tmp = vt.Vol1.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    i2Value = (Int32)Convert.ToDouble(tmp);
                    maxIndex = vt.Vol1.IndexOf(i2Value) > -1 ? vt.Vol1.IndexOf(i2Value) : 0;
                    if_Success = false;
                    minIndex = 0;
                    break;
                // Example for Vol2: a threshold of 121000 matches (121000 − 60000) / 1000 = index
                // 61. When the chosen value is not found, maxIndex falls back to 0.
                case 7:if_Success = true;
                    i3Value = (Int32)vt.Vol2.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(i3Value) > -1 ? vt.Vol2.IndexOf(i3Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 8:if_Success = true;
                    i4Value = (Int32)vt.Vol3.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(i4Value) > -1 ? vt.Vol3.IndexOf(i4Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 9:if_Success = true;
                    i5Value = (Int32)vt.Vol4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = vt.Vol4.IndexOf(i5Value) > -1 ? vt.Vol4.IndexOf(i5Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 10:if_Success = true;
                    i6Value = (Int32)vt.Vol5.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(i6Value) > -1 ? vt.Vol5.IndexOf(i6Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 11: if_Success = true;
                    i7Value = (Int32)vt.Vol6.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(i7Value) > -1 ? vt.Vol6.IndexOf(i7Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 17:if_Success = true;
                    i8Value = (Int32)vt.DDRRef.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(i8Value) > -1 ? vt.DDRRef.IndexOf(i8Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 18:case 19:if_Success = true;
                    i9Value = (Int32)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(i9Value) > -1 ? vt.DDRRef2.IndexOf(i9Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 20:if_Success = true;
                    i10Value = (Int32)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    maxIndex = vt.DDRRef4.IndexOf(i10Value) > -1 ? vt.DDRRef4.IndexOf(i10Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 21:if_Success = true;
                    i11Value = (Int32)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(i11Value) > -1 ? vt.DDRRef5.IndexOf(i11Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 22:if_Success = true;
                    i12Value = (Int32)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    maxIndex = vt.DDRRef6.IndexOf(i12Value) > -1 ? vt.DDRRef6.IndexOf(i12Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 23: if_Success = true;
                    i13Value = (Int32)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    maxIndex = vt.DDRRef7.IndexOf(i13Value) > -1 ? vt.DDRRef7.IndexOf(i13Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 24:if_Success = true;
                    i14Value = (Int32)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    maxIndex = vt.DDRRef8.IndexOf(i14Value) > -1 ? vt.DDRRef8.IndexOf(i14Value) : 0;
                    if_Success = false; minIndex = 0;
                    break;
                case 27:
                // The offset cases fall back to the last index instead of 0 when nothing is found.
                // The thresholds map to indices 50 (5000), 100 (10000) and 200 (20000).
                case 28:if_Success = true;
                    i15Value = (Int32)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    maxIndex = vt.VolOffset1.IndexOf(i15Value) > -1 ? vt.VolOffset1.IndexOf(i15Value) : vt.VolOffset1.Count - 1;
                    if_Success = false; minIndex = 0;
                    break;
                case 29:if_Success = true;
                    i16Value = (Int32)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = vt.VolOffset3.IndexOf(i16Value) > -1 ? vt.VolOffset3.IndexOf(i16Value) : vt.VolOffset3.Count - 1;
                    if_Success = false; minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:if_Success = true;
                    i18Value = (Int32)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = vt.VolOffset4.IndexOf(i18Value) > -1 ? vt.VolOffset4.IndexOf(i18Value) : vt.VolOffset4.Count - 1;
                    if_Success = false; minIndex = 0;
                    break;
                default:
                    break;
            }           
        }
        #endregion protect function

        /// <summary>
        /// Builds the core voltage list as a leading -1 followed by 60000..152000 in steps of 500,
        /// 186 entries in all. The position of an entry is its index everywhere else.
        /// </summary>
        private void buildVolTable1()
        {
            int iUpperLimit = 152000,
                iLowerLimit = 60000;
            Int64 iTemp = 0, i = 0;
            vt.Vol1.Add(-1);

            // The loop ends only when iTemp exactly equals the upper limit, so the span between
            // the limits must be an exact multiple of the step or the loop never stops.
            do
            {
                iTemp = iLowerLimit + (500 * i);
                vt.Vol1.Add(iTemp);
                i++;
            } while (iTemp != iUpperLimit);
        }

        /// <summary>
        /// Vol2 runs 60000..200000 in steps of 1000, 141 entries, with no -1 entry. getVol and
        /// setVol convert it through pv3203 rather than an SMBus code list.
        /// </summary>
        private void buildVolTable2()
        {
            Int64 iUpperLimit = 200000,
                iLowerLimit = 60000;
            Int64 iTemp = 0, i = 0;
            do
            {
                iTemp = iLowerLimit + (1000 * i);
                vt.Vol2.Add(iTemp);
                i++;
            } while (iTemp != iUpperLimit);
        }

        /// <summary>
        /// Two segments in lockstep: codes 163 down to 129 give 60000..94000, since 60000 + (163 −
        /// i)·1000, and codes 0..105 give 95000..200000. The values rise while the codes wrap, and
        /// the code list is the only link between the two.
        /// </summary>
        private void buildVolTable3()
        {
            Int32 i2Index;
            // Integer arithmetic is exact because the numerator is always a multiple of the
            // divisor: at i = 150, (−13 · 34000) / −34 = 13000, giving 73000.
            for (i2Index = 163; i2Index >= 129 ; i2Index--)
            {
                vt.Vol3ToSMBVal.Add(i2Index);
                vt.Vol3.Add(60000 + Math.Abs((i2Index - 163) * (94000 - 60000) / (129 - 163)));
            }
            for (i2Index = 0; i2Index <= 105; i2Index++)
            {
                vt.Vol3ToSMBVal.Add(i2Index);
                vt.Vol3.Add(95000 + Math.Abs(i2Index * (105000) / (105)));
            }
        }

        /// <summary>
        /// Codes 168..129 give 60000..99000 and codes 0..100 give 100000..200000, 141 entries.
        /// buildRefVolTable4, 6 and 8 build identical layouts for their own lists.
        /// </summary>
        private void buildVolTable4()
        {
            Int32 i2Index;
            for (i2Index = 168; i2Index >= 129; i2Index--)
            {
                vt.Vol4ToSMBVal.Add(i2Index);
                vt.Vol4.Add(60000 + Math.Abs((i2Index - 168) * (99000 - 60000) / (129 - 168)));
            }
            for (i2Index = 0; i2Index <= 100; i2Index++)
            {
                vt.Vol4ToSMBVal.Add(i2Index);
                vt.Vol4.Add(100000 + Math.Abs(i2Index * (100000) / (100)));
            }
        }

        /// <summary>
        /// Codes 188..129 give 60000..119000 and codes 0..80 give 120000..200000, 141 entries.
        /// </summary>
        private void buildVolTable5()
        {
            Int32 i2Index;
            for (i2Index = 188; i2Index >= 129; i2Index--)
            {
                vt.Vol5ToSMBVal.Add(i2Index);
                vt.Vol5.Add(60000 + Math.Abs((i2Index - 188) * (119000 - 60000) / (129 - 188)));
            }
            for (i2Index = 0; i2Index <= 80; i2Index++)
            {
                vt.Vol5ToSMBVal.Add(i2Index);
                vt.Vol5.Add(120000 + Math.Abs(i2Index * 80000 / 80));
            }
        }

        /// <summary>
        /// Same lower segment as Vol5, but the upper segment runs codes 0..100 to 220000, giving
        /// 161 entries. buildRefVolTable2 and setVol's stepped write both read this table.
        /// </summary>
        private void buildVolTable6()
        {
            Int32 i2Index;
            for (i2Index = 188; i2Index >= 129; i2Index--)
            {
                vt.Vol6ToSMBVal.Add(i2Index);
                vt.Vol6.Add(60000 + Math.Abs((i2Index - 188) * (119000 - 60000) / (129 - 188)));
            }
            for (i2Index = 0; i2Index <= 100; i2Index++)
            {
                vt.Vol6ToSMBVal.Add(i2Index);
                vt.Vol6.Add(120000 + Math.Abs(i2Index * 100000 / 100));
            }
        }

        /// <summary>
        /// Offset tables map code i to value i·100 for i from 0 to 990, 991 entries in which code,
        /// index and value/100 are all equal. The six builders differ only in the target lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (Int32 i2Index = 0; i2Index <= 990; i2Index++)
            {
                vt.VolOffset1ToSMBVal.Add(i2Index);
                vt.VolOffset1.Add(i2Index * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (Int32 i2Index = 0; i2Index <= 990; i2Index++)
            {
                vt.VolOffset2ToSMBVal.Add(i2Index);
                vt.VolOffset2.Add(i2Index * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (Int32 i2Index = 0; i2Index <= 990; i2Index++)
            {
                vt.VolOffset3ToSMBVal.Add(i2Index);
                vt.VolOffset3.Add(i2Index * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (Int32 i2Index = 0; i2Index <= 990; i2Index++)
            {
                vt.VolOffset4ToSMBVal.Add(i2Index);
                vt.VolOffset4.Add(i2Index * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (Int32 i2Index = 0; i2Index <= 990; i2Index++)
            {
                vt.VolOffset5ToSMBVal.Add(i2Index);
                vt.VolOffset5.Add(i2Index * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (Int32 i2Index = 0; i2Index <= 990; i2Index++)
            {
                vt.VolOffset6ToSMBVal.Add(i2Index);
                vt.VolOffset6.Add(i2Index * 100);
            }
        }

        /// <summary>
        /// Fills the table or list for one SYSTEMINFOR id. It is called concurrently from the
        /// constructor, and each case touches only its own lists. Voltage tables are built only
        /// when SystemInfor reports the rail, so ungated getVolDefault or getWarningLevel calls on
        /// a rail this board hides would see an empty list.
        /// </summary>
        private void buildTable(int Vol)
        {

            switch (Vol)
            {
                // The ratio tables are built by the CPU object and only when empty, so a repeated
                // call keeps the existing list. The FSB table is handed over on every call.
                case (Int32)SYSTEMINFOR.M_GPURATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (Int32)SYSTEMINFOR.M_RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (Int32)SYSTEMINFOR.M_CPURATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (Int32)SYSTEMINFOR.M_FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (Int32)SYSTEMINFOR.M_VOL1://Core
                    if (SystemInfor(6) != "")
                    {
                        this.buildVolTable1();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOL2://Ring
                    if (SystemInfor(7) != "")
                    {
                        this.buildVolTable2();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOL3://System Agent
                    if (SystemInfor(8) != "")
                    {
                        this.buildVolTable3();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOL4://GT
                    if (SystemInfor(9) != "")
                    {
                        this.buildVolTable4();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOL5://PCH
                    if (SystemInfor(10) != "")
                    {
                        this.buildVolTable5();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOL6://DRAM
                    if (SystemInfor(11) != "")
                    {
                        this.buildVolTable6();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL1:
                    if (SystemInfor(17) != "")
                    {
                        this.buildRefVolTable();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL2:
                    if (SystemInfor(18) != "")
                    {

                        this.buildRefVolTable2();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL3:
                    if (SystemInfor(19) != "")
                    {
                        this.buildRefVolTable3();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL4:
                    if (SystemInfor(20) != "")
                    { this.buildRefVolTable4(); }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL5:
                    if (SystemInfor(21) != "")
                    {

                        this.buildRefVolTable5();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL6:
                    if (SystemInfor(22) != "")
                    {

                        this.buildRefVolTable6();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL7:
                    if (SystemInfor(23) != "")
                    {
                        this.buildRefVolTable7();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL8:
                    if (SystemInfor(24) != "")
                    {
                        this.buildRefVolTable8();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL9:
                    if (SystemInfor(25) != "")
                    {
                        this.buildRefVolTable9();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL10:
                    if (SystemInfor(26) != "")
                    {
                        this.buildRefVolTable10();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOLOFFSET:
                    if (SystemInfor(27) != "")
                    {
                        this.buildVolOffsetTable1();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOLOFFSET2:
                    if (SystemInfor(28) != "")
                    {
                        this.buildVolOffsetTable2();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOLOFFSET3:
                    if (SystemInfor(29) != "")
                    {
                        this.buildVolOffsetTable3();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOLOFFSET4:
                    if (SystemInfor(30) != "")
                    {
                        this.buildVolOffsetTable4();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOLOFFSET5:
                    if (SystemInfor(31) != "")
                    {
                        this.buildVolOffsetTable5();
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_VOLOFFSET6:
                    if (SystemInfor(32) != "")
                    {
                        this.buildVolOffsetTable6();
                    }
                    break;
                // Adds the 50 labels "100 rpm" to "5000 rpm" in 100 rpm steps.
                case (Int32)SYSTEMINFOR.M_FAN://Fan Control Step Up
                    for (int i = 1; i <= 50; i++)
                    {
                        string tmp = (i * 100) + " rpm";
                        this.csFanThreshold.Add(tmp);
                    }
                    break;
                // Both fan-info ids append the same four duty values without clearing first, so
                // each time either case runs, four more entries are added.
                case (Int32)SYSTEMINFOR.M_CTL_SYSFAN_INFO://Fan Control Values
                case (Int32)SYSTEMINFOR.M_CTL_CPUFAN_INFO:
                        this.csFanCtl.Add("100");
                        this.csFanCtl.Add("75");
                        this.csFanCtl.Add("50");
                        this.csFanCtl.Add("25");
                    break;               
                default: break;
            }
        }

        /// <summary>
        /// Codes 254..129 give 124000..249000 and codes 0..127 give 250000..377000, in steps of
        /// 1000, 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            Int32 i2Index;
            for (i2Index = 254 ; i2Index >= 129; i2Index--)
            {
                vt.DDRRefToSMBVal.Add(i2Index);
                vt.DDRRef.Add(124000 + Math.Abs((i2Index - 254) * (249000 - 124000) / (129 - 254)));
            }
            for (i2Index = 0; i2Index <= 127; i2Index++)
            {
                vt.DDRRefToSMBVal.Add(i2Index);
                vt.DDRRef.Add(250000 + Math.Abs(i2Index * 127000 / 127));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around a centre taken from the live M_VOL6 reading. A code of 128 maps to
        /// that centre, lower codes descend from just below it, and the list is cleared first so a
        /// rebuild replaces it. The result depends on Vol6 already existing and on the hardware at
        /// build time.
        /// </summary>
        private void buildRefVolTable2()
        {
            Int32 indexOfNexusVol = 0;
            // getVol returns the Vol6 index through the ref argument, and only that index is used
            // here.
            getVol((Int32)SYSTEMINFOR.M_VOL6, ref indexOfNexusVol, true);
            // The centre is half the Vol6 value at that index; an unknown code (-1) uses 60000.
            // For example, Vol6 index 60 (120000) gives a centre of 60000, and index 0 (60000)
            // gives 30000.
            Int64 iCenter = indexOfNexusVol < 0 ? 60000 : vt.Vol6[indexOfNexusVol]/2;
            Int64 iLowValueIndex = 1;
            Int64 iLowValue = iCenter - 500;
            Int64 iHighValueIndex = 128;
            Int64 iHighValue = iCenter;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            //low value
            Int32 hPos = (Int32)((iLowValue - 12000) / 500) + 1;
            // hPos is the top code of the low segment. With centre 60000, the low value is 59500
            // and hPos = (59500 − 12000) / 500 + 1 = 96, so codes 96 down to 1 map to 12000..59500
            // in steps of 500.
            Int32 i2Index = hPos;
            for (; i2Index >= iLowValueIndex; i2Index--)
            {
                // Codes above 127 are clamped to 127, which happens when the centre is high enough
                // to push hPos past 127. Several entries then share code 127, and IndexOf in
                // getVol finds the first of them.
                vt.DDRRef2ToSMBVal.Add(i2Index > 127 ? 127 : i2Index);
                vt.DDRRef2.Add(12000 + Math.Abs((i2Index - hPos) * (iLowValue - 12000) / (iLowValueIndex - hPos)));
            }
            //high value
            
            Int32 nPos = (Int32)((123500 - iHighValue) / 500) + (Int32)iHighValueIndex;
            // With centre 60000, nPos = (123500 − 60000) / 500 + 128 = 255, so codes 128..255 map
            // to 60000..123500 in steps of 500, giving 224 entries in total.
            for (i2Index = (Int32)iHighValueIndex; i2Index <= nPos; i2Index++)
            {
                // Clamping to 254 makes that final code 255 a second entry with code 254. getVol's
                // IndexOf then returns the earlier of the two.
                vt.DDRRef2ToSMBVal.Add(i2Index > 254 ? 254 : i2Index);
                vt.DDRRef2.Add(iHighValue + Math.Abs((i2Index - iHighValueIndex) * (123500 - (int)iHighValue) / (nPos - iHighValueIndex)));
            }
        }

        /// <summary>
        /// Fixed layout identical to DDRRef2 at a centre of 60000: codes 96..1 give 12000..59500
        /// and codes 128..255 give 60000..123500, all in steps of 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            Int32 i2Index;
            for (i2Index = 96 ; i2Index >= 1; i2Index--)
            {
                vt.DDRRef3ToSMBVal.Add(i2Index);
                vt.DDRRef3.Add(12000 + Math.Abs((i2Index - 96) * (59500 - 12000) / (1 - 96)));
            }
            for (i2Index = 128; i2Index <= 255; i2Index++)
            {
                vt.DDRRef3ToSMBVal.Add(i2Index);
                vt.DDRRef3.Add(60000 + Math.Abs((i2Index - 128) * (123500 - 60000) / (255 - 128)));
            }
        }

        private void buildRefVolTable4()
        {
            Int32 i2Index;
            for (i2Index = 168; i2Index >= 129; i2Index--)
            {
                vt.DDRRef4ToSMBVal.Add(i2Index);
                vt.DDRRef4.Add(60000 + Math.Abs((i2Index - 168) * (99000 - 60000) / (129 - 168)));
            }
            for (i2Index = 0; i2Index <= 100; i2Index++)
            {
                vt.DDRRef4ToSMBVal.Add(i2Index);
                vt.DDRRef4.Add(100000 + Math.Abs(i2Index * (100000) / (100)));
            }
        }

        /// <summary>
        /// Same layout as Vol1: a leading -1, then 60000..152000 in steps of 500. getVolDefault
        /// relies on the -1 at index 0 for the GT default.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 iUpperLimit = 152000,
                iLowerLimit = 60000;
            Int64 iTemp = 0, i = 0;
            vt.DDRRef5.Add(-1);

            do
            {
                iTemp = iLowerLimit + (500 * i);
                vt.DDRRef5.Add(iTemp);
                i++;
            } while (iTemp != iUpperLimit);
        }

        private void buildRefVolTable6()
        {
            Int32 i2Index;
            for (i2Index = 168; i2Index >= 129; i2Index--)
            {
                vt.DDRRef6ToSMBVal.Add(i2Index);
                vt.DDRRef6.Add(60000 + Math.Abs((i2Index - 168) * (99000 - 60000) / (129 - 168)));
            }
            for (i2Index = 0; i2Index <= 100; i2Index++)
            {
                vt.DDRRef6ToSMBVal.Add(i2Index);
                vt.DDRRef6.Add(100000 + Math.Abs(i2Index * (100000) / (100)));
            }
        }

        /// <summary>
        /// A single segment: codes 128..163 give 105000..140000 in steps of 1000, 36 entries. It
        /// has no code 0, which is why getVol folds a read of 0 into 0x80.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (Int32 i2Index = 128; i2Index <= 163; i2Index++)
            {
                vt.DDRRef7ToSMBVal.Add(i2Index);
                vt.DDRRef7.Add(105000 + Math.Abs((i2Index - 128) * (140000 - 105000) / (163 - 128)));
            }
        }

        private void buildRefVolTable8()
        {
            Int32 i2Index;
            for (i2Index = 168; i2Index >= 129; i2Index--)
            {
                vt.DDRRef8ToSMBVal.Add(i2Index);
                vt.DDRRef8.Add(60000 + Math.Abs((i2Index - 168) * (99000 - 60000) / (129 - 168)));
            }
            for (i2Index = 0; i2Index <= 100; i2Index++)
            {
                vt.DDRRef8ToSMBVal.Add(i2Index);
                vt.DDRRef8.Add(100000 + Math.Abs(i2Index * (100000) / (100)));
            }
        }

        /// <summary>
        /// Same layout as Vol3: codes 163..129 give 60000..94000 and codes 0..105 give
        /// 95000..200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            Int32 i2Index;
            for (i2Index = 163; i2Index >= 129; i2Index--)
            {
                vt.DDRRef9ToSMBVal.Add(i2Index);
                vt.DDRRef9.Add(60000 + Math.Abs((i2Index - 163) * (94000 - 60000) / (129 - 163)));
            }
            for (i2Index = 0; i2Index <= 105; i2Index++)
            {
                vt.DDRRef9ToSMBVal.Add(i2Index);
                vt.DDRRef9.Add(95000 + Math.Abs(i2Index * (105000) / (105)));
            }
        }

        /// <summary>
        /// Codes 138..129 give 320000..329000 (9000 / 9 = 1000 per code) and codes 0..80 give
        /// 330000..410000, 91 entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            Int32 i2Index;
            for (i2Index = 138; i2Index >= 129; i2Index--)
            {
                vt.DDRRef10ToSMBVal.Add(i2Index);
                vt.DDRRef10.Add(320000 + Math.Abs((i2Index - 138) * 9000 / (129 - 138)));
            }
            for (i2Index = 0; i2Index <= 80; i2Index++)
            {
                vt.DDRRef10ToSMBVal.Add(i2Index);
                vt.DDRRef10.Add(330000 + Math.Abs(i2Index * 80000 / 80));
            }
        }
      
        /// <summary>
        /// Applies the entry at table position pos for one rail. pos is not range-checked, so a bad
        /// index throws before any write. SMBus rails write the code at pos, and 0x80 is written as
        /// 0 to match getVol's folding.
        /// </summary>
        public override void setVol(int Vol, Int32 pos)
        {
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.M_RING_RATIO:
                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                // Both the core and ring voltage setters get the same value. Index 0 passes the
                // table's -1 through.
                case (Int32)SYSTEMINFOR.M_VOL1://Core
                    if (SystemInfor(6) != "")
                    {
                        
                        setVol1((Int32)vt.Vol1[pos]);
                        setRingVol((Int32)vt.Vol1[pos]);

                        // The "on" flag makes getVol's core case skip the BIOS value and read
                        // getVCoreOffset from then on.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                // Divides by 100 to undo getVol's scaling; for example, entry 105000 writes 1050
                // to register 0x20.
                case (Int32)SYSTEMINFOR.M_VOL2:
                    if (SystemInfor(7) != "")
                        pv3203.setVolReg(0x20, (int)vt.Vol2[pos] / 100);
                    break;
                case (Int32)SYSTEMINFOR.M_VOL3:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL3_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_VOL4:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL4_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_VOL5:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL5_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                // The DRAM rail is moved toward the target in jumps of at most five table
                // positions, writing the code at each stop. The do-while writes at least once even
                // when the target equals the current position.
                case (Int32)SYSTEMINFOR.M_VOL6:
                    if (SystemInfor(11) != "")
                    {
                        // The current position comes from a live getVol read. An unknown code
                        // gives -1, which takes the upward branch and first writes index 4 (or
                        // pos, if pos is smaller).
                        int nCurPos = 0;
                        getVol((Int32)SYSTEMINFOR.M_VOL6, ref nCurPos, true);
                        if (pos >= nCurPos)
                        {
                            do
                            {
                                // Worked trace upward: from 60 to 72, the codes written are those
                                // at 65, 70 and 72. The descending branch mirrors this, stepping
                                // down by five until pos.
                                nCurPos = pos > nCurPos + 5 ? nCurPos + 5 : pos;
                                Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL6_SLV
                                    , (Int32)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[nCurPos] == 0x80 ? 0 : vt.Vol6ToSMBVal[nCurPos]);
                            } while (pos != nCurPos);
                        }
                        else
                        {
                            do
                            {
                                nCurPos = pos < nCurPos - 5 ? nCurPos - 5 : pos;
                                Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VOL6_SLV
                                    , (Int32)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[nCurPos] == 0x80 ? 0 : vt.Vol6ToSMBVal[nCurPos]);
                            } while (pos != nCurPos);
                        }
                    }


                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL1:
                    // The Super I/O GPIO call runs before the SystemInfor check, so it happens for
                    // these three ids even when the SMBus write is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                // The REF_VOL3 write takes its code from DDRRef2ToSMBVal, the same list getVol
                // case 19 reads back through.
                case (Int32)SYSTEMINFOR.M_REF_VOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL4:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                // Sets the GT voltage from DDRRef5 and records "on", so later getVol calls for id
                // 21 use getGTOffset instead of the BIOS.
                case (Int32)SYSTEMINFOR.M_REF_VOL5:
                    if (SystemInfor(21) != "")
                    {
                        setGTVol((int)vt.DDRRef5[pos]);

                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL6:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL7:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL8:
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL9:
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL10:
                    if (SystemInfor(26) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV
                            , (Int32)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                // Offset writes use the same channel mapping as getVol (0, 2, 1, 3, 4, 5), so each
                // id reads back the channel it writes.
                case (Int32)SYSTEMINFOR.M_VOLOFFSET:
                    if (SystemInfor(27) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);                       
                    break;
                case (Int32)SYSTEMINFOR.M_VOLOFFSET2:
                    if (SystemInfor(28) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_VOLOFFSET3:
                    if (SystemInfor(29) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_VOLOFFSET4:
                    if (SystemInfor(30) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case  (Int32)SYSTEMINFOR.M_VOLOFFSET5:
                    if (SystemInfor(31) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (Int32)SYSTEMINFOR.M_VOLOFFSET6:
                    if (SystemInfor(32) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default: break;
            }


        }

        /// <summary>
        /// Returns a label or "1" for each feature this board exposes and "" for any it does not.
        /// The other methods test only for non-empty, so the text itself matters only for display.
        /// Several features depend on the model string sMB containing "Z3".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string tmp = "";
            byte model_name;
            switch (info)
            {
                case (Int32)SYSTEMINFOR.M_CPU_VENDOR:
                    tmp = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.M_CPU_NAME:
                    tmp = this.sMB;
                    break;
                case (Int32)SYSTEMINFOR.M_CHIP_VENDOR:
                    tmp = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.M_CHIP_NAME:
                    tmp = this.sMB;
                    break;
                case (Int32)SYSTEMINFOR.M_SIO_VENDOR:
                    tmp = "Nuvoton";
                    break;
                case (Int32)SYSTEMINFOR.M_SIO_NAME:
                    tmp = GetSuperIO();
                    break;
                // Ring ratio is offered only while the CPU mailbox is not locked. LockMailBox is
                // queried on every call, so the answer can change at run time.
                case (Int32)SYSTEMINFOR.M_RING_RATIO:
                    tmp = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (Int32)SYSTEMINFOR.M_CPURATIO:
                    tmp = "CPU Ratio"; //CPU
                    break;
                case (Int32)SYSTEMINFOR.M_CPUOCRATIO://CPU OC
                case (Int32)SYSTEMINFOR.M_PL1Ratio://CPU
                    tmp = "1";
                    break;
                case (Int32)SYSTEMINFOR.M_FSB:
                    tmp = this.sMB.Contains("Z3")? "Base Clock (MHz)" : "";
                    break;
                case (Int32)SYSTEMINFOR.M_GPURATIO:
                    tmp = "1";
                    break;
                case (Int32)SYSTEMINFOR.M_GPUDYTURBO://GPU
                    tmp = "1";
                    break;
                case (Int32)SYSTEMINFOR.M_VOL1:
                    tmp = this.sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (Int32)SYSTEMINFOR.M_VOL2:
                case (Int32)SYSTEMINFOR.M_VOL3:
                case (Int32)SYSTEMINFOR.M_VOL4:
                case (Int32)SYSTEMINFOR.M_VOL5:
                    break;
                case (Int32)SYSTEMINFOR.M_VOL6:
                    tmp = "DRAM voltage";
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL:
                    tmp = "DDR VREF";
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL1:
                case (Int32)SYSTEMINFOR.M_REF_VOL2:
                case (Int32)SYSTEMINFOR.M_REF_VOL3:
                case (Int32)SYSTEMINFOR.M_REF_VOL4:
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL5:
                    tmp = this.sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL6:
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL7://PCH Voltage
                    tmp = "PCH voltage";
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL8:
                case (Int32)SYSTEMINFOR.M_REF_VOL9:
                case (Int32)SYSTEMINFOR.M_REF_VOL10:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET2:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET3:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET4:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET5:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET6:
                case (Int32)SYSTEMINFOR.M_HW_VOL1:
                case (Int32)SYSTEMINFOR.M_HW_VOL2:
                case (Int32)SYSTEMINFOR.M_HW_VOL3:
                case (Int32)SYSTEMINFOR.M_HW_VOL4:
                case (Int32)SYSTEMINFOR.M_HW_VOL5:
                case (Int32)SYSTEMINFOR.M_HW_VOL6:
                case (Int32)SYSTEMINFOR.M_HW_VOL7:
                    break;
                case (Int32)SYSTEMINFOR.M_FAN:
                    break;
                case (Int32)SYSTEMINFOR.M_CPUFAN1:
                    tmp = "CPU fan 1";
                    break;
                case (Int32)SYSTEMINFOR.M_CPUFAN2:
                    break;
                case (Int32)SYSTEMINFOR.M_SYSFAN1:
                    tmp = "SYS fan 1";
                    break;
                case (Int32)SYSTEMINFOR.M_SYSFAN2:
                case (Int32)SYSTEMINFOR.M_SYSFAN3:
                case (Int32)SYSTEMINFOR.M_SYSFAN4:
                case (Int32)SYSTEMINFOR.M_SYSFAN5:
                    break;
                case (Int32)SYSTEMINFOR.M_TJMAXTEMP:
                    break;
                case (Int32)SYSTEMINFOR.M_TURBORATIO://turbo
                    tmp = "1";
                    break;
                case (Int32)SYSTEMINFOR.M_TURBORATIO_18://avx2 ratio
                    tmp = this.sMB.Contains("Z3") ? "1" : "";
                    break;
                case (Int32)SYSTEMINFOR.M_CTL_SYSFAN_LIST:
                case (Int32)SYSTEMINFOR.M_SYSFAN_LIST_SPEED:
                    tmp = "";
                    break;
                case (Int32)SYSTEMINFOR.M_CPUTEMP:
                    tmp = "CPU";
                    break;
                case (Int32)SYSTEMINFOR.M_CPUTEMP2:
                    tmp = "CPU socket";
                    break;
                case (Int32)SYSTEMINFOR.M_SYSTEMP://sys temp
                    tmp = "System";
                    break;
                case (Int32)SYSTEMINFOR.M_NBTEMP:
                case (Int32)SYSTEMINFOR.M_SYSTEMP2:
                case (Int32)SYSTEMINFOR.M_SYSTEMP3:
                case (Int32)SYSTEMINFOR.M_SYSTEMP4:
                case (Int32)SYSTEMINFOR.M_SYSTEMP5:
                case (Int32)SYSTEMINFOR.M_DTSTEMP:
                    break;
                case (Int32)SYSTEMINFOR.M_CTL_NAME:
                    tmp = "Realtek";
                    break;
                case (Int32)SYSTEMINFOR.M_ECVersion:
                    break;
                case (Int32)SYSTEMINFOR.M_CTL_AUDIO_CODER:
                    tmp = "Realtek";
                    break;
                case (Int32)SYSTEMINFOR.M_WARNING:
                case (Int32)SYSTEMINFOR.M_LNH_BANKCONFIG:
                    tmp = "1";
                    break;
                // Only the top bit of the byte from get_NewBios matters: for a byte, >> 7 is 1
                // exactly when bit 7 is set. For example, 0x80 gives "1" and 0x7F gives "".
                case (Int32)SYSTEMINFOR.M_Win10Backlighting:
                    model_name = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    tmp = ((model_name >> 7) == 1) ? "1" : "";//bit[7]
                    break;
                // Masks bit 6 (0x40) from get_NewFlag and shifts it down, so 0x40 and 0xC0 both
                // give "1" and 0x3F gives "".
                case (Int32)SYSTEMINFOR.M_LNH_FORCEREC:
                    model_name = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    model_name = Convert.ToByte(model_name & 0x40);
                    tmp = ((model_name >> 6) == 1) ? "1" : "";//bit[6]
                    break;
                default: break;
            }

            return tmp;
        }
    
        /// <summary>
        /// Mirrors SystemInfor's choice of which items are shown, but returns display text, mostly
        /// looked up from WPF application resources. FindResource throws when a key is missing, and
        /// the (string) cast throws if the resource is not a string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string tmp = "";
            switch (info)
            {
                case (Int32)SYSTEMINFOR.M_RING_RATIO:
                    // Uses the same mailbox lock as SystemInfor, so the two methods agree on
                    // whether ring ratio appears.
                    tmp = this.CPU.LockMailBox() ? "" : (string)(Application.Current.FindResource("m_Ringratio"));
                    break;
                case (Int32)SYSTEMINFOR.M_VOL1:
                    tmp = this.sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (Int32)SYSTEMINFOR.M_VOL2:
                case (Int32)SYSTEMINFOR.M_VOL3:
                case (Int32)SYSTEMINFOR.M_VOL4:
                case (Int32)SYSTEMINFOR.M_VOL5:
                    break;
                case (Int32)SYSTEMINFOR.M_VOL6:
                    tmp = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL:
                    tmp = "DDR VREF";
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL1:
                case (Int32)SYSTEMINFOR.M_REF_VOL2:
                case (Int32)SYSTEMINFOR.M_REF_VOL3:
                case (Int32)SYSTEMINFOR.M_REF_VOL4:
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL5:
                    tmp = this.sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL6:
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL7://PCH Voltage
                    tmp = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (Int32)SYSTEMINFOR.M_REF_VOL8:
                case (Int32)SYSTEMINFOR.M_REF_VOL9:
                case (Int32)SYSTEMINFOR.M_REF_VOL10:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET2:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET3:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET4:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET5:
                case (Int32)SYSTEMINFOR.M_VOLOFFSET6:
                case (Int32)SYSTEMINFOR.M_HW_VOL1:
                case (Int32)SYSTEMINFOR.M_HW_VOL2:
                case (Int32)SYSTEMINFOR.M_HW_VOL3:
                case (Int32)SYSTEMINFOR.M_HW_VOL4:
                case (Int32)SYSTEMINFOR.M_HW_VOL5:
                case (Int32)SYSTEMINFOR.M_HW_VOL6:
                case (Int32)SYSTEMINFOR.M_HW_VOL7:
                    break;
                case (Int32)SYSTEMINFOR.M_CPUFAN1:
                    tmp = "CPU fan 1";
                    break;
                case (Int32)SYSTEMINFOR.M_CPUFAN2:
                    break;
                case (Int32)SYSTEMINFOR.M_SYSFAN1:
                    tmp = "SYS fan 1";
                    break;
                case (Int32)SYSTEMINFOR.M_SYSFAN2:
                case (Int32)SYSTEMINFOR.M_SYSFAN3:
                case (Int32)SYSTEMINFOR.M_SYSFAN4:
                case (Int32)SYSTEMINFOR.M_SYSFAN5:
                    break;
                case (Int32)SYSTEMINFOR.M_CPUTEMP:
                    tmp = "CPU core";
                    break;
                case (Int32)SYSTEMINFOR.M_CPUTEMP2:
                    tmp = "CPU socket";
                    break;
                case (Int32)SYSTEMINFOR.M_SYSTEMP:
                    tmp = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (Int32)SYSTEMINFOR.M_NBTEMP:
                case (Int32)SYSTEMINFOR.M_SYSTEMP2:
                case (Int32)SYSTEMINFOR.M_SYSTEMP3:
                case (Int32)SYSTEMINFOR.M_SYSTEMP4:
                case (Int32)SYSTEMINFOR.M_SYSTEMP5:
                    break;
                case (Int32)SYSTEMINFOR.M_CPURATIO:
                case (Int32)SYSTEMINFOR.M_CPUOCRATIO:
                case (Int32)SYSTEMINFOR.M_PL1Ratio:
                case (Int32)SYSTEMINFOR.M_FSB:
                case (Int32)SYSTEMINFOR.M_GPURATIO:
                case (Int32)SYSTEMINFOR.M_GPUDYTURBO:
                case (Int32)SYSTEMINFOR.M_TURBORATIO:
                case (Int32)SYSTEMINFOR.M_TURBORATIO_18:
                case (Int32)SYSTEMINFOR.M_CPU_VENDOR:
                case (Int32)SYSTEMINFOR.M_CPU_NAME:
                case (Int32)SYSTEMINFOR.M_CHIP_VENDOR:
                case (Int32)SYSTEMINFOR.M_CHIP_NAME:
                case (Int32)SYSTEMINFOR.M_SIO_VENDOR:
                case (Int32)SYSTEMINFOR.M_SIO_NAME:
                case (Int32)SYSTEMINFOR.M_CTL_SYSFAN_LIST:
                case (Int32)SYSTEMINFOR.M_SYSFAN_LIST_SPEED:
                case (Int32)SYSTEMINFOR.M_FAN:
                case (Int32)SYSTEMINFOR.M_TJMAXTEMP:
                case (Int32)SYSTEMINFOR.M_DTSTEMP:
                case (Int32)SYSTEMINFOR.M_CTL_NAME:
                case (Int32)SYSTEMINFOR.M_CTL_AUDIO_CODER:
                case (Int32)SYSTEMINFOR.M_WARNING:
                case (Int32)SYSTEMINFOR.M_LNH_BANKCONFIG:
                case (Int32)SYSTEMINFOR.M_ECVersion:
                    break;
                default: break;
            }
            return tmp;

        }
       
    }
}
