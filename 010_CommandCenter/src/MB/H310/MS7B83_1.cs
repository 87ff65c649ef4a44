/*
 * Reads and sets this board's voltages, ratios, temperatures and fan settings through lookup
 * tables that pair each selectable value with the raw code a device expects. The constructor opens
 * the settings file, fills the tables in parallel for item ids 0 through 31, clears bit 3 in two
 * fan-mode registers and sets sensor addresses. SystemInfor acts as the gate throughout: an empty
 * string marks an item unsupported, and buildTable, getTemp, getVol and setVol skip hardware
 * access for it. Tables live in vt as value lists with parallel ...ToSMBVal code lists sharing
 * each index, so getVol turns a register byte into an index and setVol turns an index back into a
 * byte. Voltages are held in units of 10 µV (100000 is 1 V), and getVol divides by 100000 to
 * return volts. A table must be built before any method indexes it, which is why the constructor
 * builds them before anything else runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommandCenter.Class;
using CommandCenter.MB;


namespace CommandCenter.MB.H310
{
    /// <summary>
    /// The class declares no fields of its own, so vt, read_INI, CPU, sMB, pv3203, the m_ caches
    /// and the n... sensor addresses are all inherited Mainboard state that these overrides fill
    /// and read.
    /// </summary>
    class MS7B83_1 : Mainboard
    {
        /// <summary>
        /// read_INI is assigned first because getVol and setVol use it, and the tables are built
        /// next because getVol, setVol, getVolDefault and the warning helpers index into them; the
        /// fan registers and sensor addresses are set last.
        /// </summary>
        public MS7B83_1()
        {
            int ltemp, ltemp2;

            // Settings file under the directory held in strWindir; getVol reads the VOL/Ring,
            // VOL/CPU and VOL/GPU keys from it, and setVol writes "on" to VOL/CPU and VOL/GPU
            // after applying a core or GT voltage.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Runs buildTable for ids 0 through 31 (the upper bound of Parallel.For is exclusive)
            // on pool threads in no fixed order; each id fills its own vt lists, ids without a
            // case in buildTable do nothing, and items whose enum value is 32 or more are not
            // built here.
            System.Threading.Tasks.Parallel.For(0, 32, (i) =>
            {
                // Casting an int with no matching SYSTEMINFOR member still works; ToString then
                // yields the plain number, so every id gets a log line.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // HW Monitor Setting
            ltemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5D);
            // Reads the fan-mode registers 0x5D and 0x5E, with 0 as the first argument, so the
            // update below can keep their other bits.
            ltemp2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5E);
            // Masking with 0xF7 clears only bit 3 (value 8) and keeps the rest: 0x2C becomes 0x24,
            // while 0x24 stays 0x24.
            ltemp = (ltemp & 0xF7);
            ltemp2 = (ltemp2 & 0xF7);
           
            // Writes the masked values back; because they come from the reads above, this
            // read-modify-write changes nothing but bit 3 of each register.
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5D, ltemp);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5E, ltemp2);
            // Only getTemp's CPU2 branch reads nCPUtemp2, passing it to hw_GetnVolt.
            nCPUtemp2 = 0x92; //  pGet_TMPIN3  (0x92) 		 ;Byte 146, CPU diode (intel's first defined CPU temperature)
            nSysFan1 = 0xC0;//   pGet_FANIN1  (0xC0) 		 ;Byte192, FANIN 1
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 63;
        }

        #region Mainboard method implementation
        /// <summary>
        /// Returns the temperature for sensor id Temp. With bHWAction false it only returns the
        /// cached m_ value from the last hardware read; with it true, and when SystemInfor gives a
        /// non-empty label for that id, it reads the sensor first and updates the cache. Core1 and
        /// TjMax always query the CPU service, and any other id returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // i serves as the raw reading and as the return value; every branch finishes by
            // overwriting it with the cache or a fresh query.
            int i = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPU:
                    {
                        // SystemInfor returns "CPU" for this id, so the gate depends only on
                        // bHWAction.
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU, 0) != ""))
                        {
                            // A raw 0 or 0xFF from the channel at nCPUtemp is taken as no reading
                            // and replaced by the CPU service values.
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                            // Fallback trace: if getCPUCoreTempTjmax gives 100 and getCPUCoreTemp
                            // gives 35, the cache becomes 100 - 35 = 65.
                            if ((m_CPUTemp == 0) || (m_CPUTemp == 0xff))
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                        // The cache is returned even when the hardware read was skipped, so
                        // callers see the last stored value, or the starting value of m_CPUTemp
                        // before any read.
                        i = m_CPUTemp;
                        break;
                    }
                case (int)SYSTEMINFOR.SYS:
                    {
                        // SystemInfor returns "System" for SYS, so this read runs whenever
                        // bHWAction is true.
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYS, 0) != ""))
                        {
                            // The system sensor comes from hw7_GetTemperature(0), while the other
                            // board sensors use hw_GetnVolt with an address field.
                            i = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                            // Readings of 255 or more are treated as invalid and the previous
                            // cache is kept: 41 replaces the cache, while 255 leaves an earlier 40
                            // in place.
                            m_SYSTemp = (i < 255) ? i : m_SYSTemp;
                        }
                        i = m_SYSTemp;
                        break;
                    }
                case (int)SYSTEMINFOR.CPU2:
                    {
                        // Same shape as the CPU branch but through nCPUtemp2 (0x92, set in the
                        // constructor) and m_CPUTemp2; SystemInfor gives "CPU socket" here, so the
                        // read runs whenever bHWAction is true.
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU2, 0) != ""))
                        {
                            m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                            if ((m_CPUTemp2 == 0) || (m_CPUTemp2 == 0xff))
                                m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                        i = m_CPUTemp2;
                        break;
                    }
                case (int)SYSTEMINFOR.NB:
                    {
                        // SystemInfor returns "" for NB, so this read never runs and NB reports
                        // its cached m_NBTemp.
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.NB, 0) != ""))
                        {
                            i = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            m_NBTemp = (i < 255) ? i : m_NBTemp;
                        }
                        i = m_NBTemp;
                        break;
                    }
                case (int)SYSTEMINFOR.SYS2:
                    {
                        // SystemInfor has no case for SYS2 through SYS5, so it returns "" for them
                        // and these four branches only return their caches; they use the same 255
                        // filter as SYS.
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYS2, 0) != ""))
                        {
                            i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = (i < 255) ? i : m_SYSTemp2;
                        }
                        i = m_SYSTemp2;
                        break;
                    }
                case (int)SYSTEMINFOR.SYS3:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYS3, 0) != ""))
                        {
                            i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                            m_SYSTemp3 = (i < 255) ? i : m_SYSTemp3;
                        }
                        i = m_SYSTemp3;
                        break;
                    }
                case (int)SYSTEMINFOR.SYS4:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYS4, 0) != ""))
                        {
                            i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                            m_SYSTemp4 = (i < 255) ? i : m_SYSTemp4;
                        }
                        i = m_SYSTemp4;
                        break;
                    }
                case (int)SYSTEMINFOR.SYS5:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYS5, 0) != ""))
                        {
                            i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = (i < 255) ? i : m_SYSTemp5;
                        }
                        i = m_SYSTemp5;
                        break;
                    }
                case (int)SYSTEMINFOR.Core1:
                    {
                        // Core1 and TjMax skip both the gate and the cache and query the CPU
                        // service on every call, whatever bHWAction is.
                        i = Class_MSICPUService.getCPUCoreTemp();
                        break;
                    }
                case (int)SYSTEMINFOR.TjMax:
                    {
                        i = Class_MSICPUService.getCPUCoreTempTjmax();
                        break;
                    }
                default:
                    {
                        // Any other id yields 0 rather than an exception.
                        i = 0;
                        break;
                    }
            }
            return i;
        }

        /// <summary>
        /// Returns the setting for item Vol in volts and its table index through pos1. With
        /// bHWAction false nothing is read: pos1 is 0 and the result is the cached m_ value scaled
        /// to volts. With it true and the item enabled by SystemInfor, the branch reads its source
        /// (settings file, BIOS data, SMBus register, pv3203 or super I/O), finds the matching vt
        /// entry, updates the cache and sets pos1 to that index, or -1 when the raw code is not in
        /// the table. An id with no case returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result;
            int pos;
            // Holds the SMBus byte; Convert.ToByte throws OverflowException if ByteRead returns a
            // value outside 0–255.
            byte tempConvert = 0;
            // Scratch list passed by ref to GetBIOS and GetBIOSC; only the returned string and val
            // are used afterwards.
            List<string> CPUCoreListStr = new List<string>();
            string strValue = "";
            // Set by GetBIOS and GetBIOSC to report whether the named BIOS item was found.
            bool val = false;

            // pos1 starts at 0 so callers get index 0, not a value left from their own variable,
            // whenever the hardware branch is skipped.
            pos1 = 0;

            result = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        // SystemInfor gives "" for RingRatio when CPU.LockMailBox() is true, which
                        // disables this read.
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.RingRatio, 0) != ""))
                        {
                            // A non-blank Ring value in the settings file takes priority over the
                            // BIOS data.
                            strValue = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(strValue))
                            {
                                // Falls back to the BIOS item "Ring Ratio"; when it is not found,
                                // or its text makes StringToInt throw, result becomes -1.
                                strValue = Class_MSIBIOSDataService.GetBIOS(ref CPUCoreListStr, "Ring Ratio",ref val);
                                if (val)
                                {
                                    try
                                    {
                                        result = Class_LogMessage.StringToInt(strValue);
                                    }
                                    catch (Exception)
                                    {
                                        result = -1;
                                    }
                                }
                                else
                                {
                                    result = -1;
                                }
                            }
                            else
                            {
                                // Convert.ToInt16 throws FormatException or OverflowException for
                                // text that is not a 16-bit number, and nothing here catches it,
                                // so such a settings value reaches the caller as an exception.
                                result = Convert.ToInt16(strValue);
                            }

                            // Looks the ratio up in the ring ratio table; the -1 failure marker,
                            // or any ratio not listed, gives pos1 = -1.
                            pos1 = vt.RingRatio.IndexOf(result);
                        }
                        // RingRatio returns the index, not the ratio, and it still goes through
                        // the division at the end: index 5 comes back as 0.00005, so the usable
                        // value is pos1.
                        result = pos1;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCoreVol:
                    {
                        // SystemInfor enables CPUCoreVol only when sMB contains "Z3".
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPUCoreVol, 0) != ""))
                        {
                            // Until setVol has written "on" to VOL/CPU the value comes from the
                            // BIOS data; once it has, this branch skips the BIOS data and takes
                            // getVCoreOffset directly.
                            if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                            {
                                strValue = Class_MSIBIOSDataService.GetBIOS(ref CPUCoreListStr, "CPU Core Voltage", ref val);
                                // Second lookup through GetBIOSC, using the item name with a
                                // trailing space and the "Overclocking" group, for when the plain
                                // name is not found.
                                if (!val)
                                    strValue = Class_MSIBIOSDataService.GetBIOSC(ref CPUCoreListStr, "CPU Core Voltage ", "Overclocking", ref val);
                                
                                if (val)
                                {
                                    try
                                    {
                                        long offset = Class_LogMessage.StringToInt(strValue);
                                        // The BIOS number is scaled by 100 into table units: 1250
                                        // becomes 125000, which the final division returns as
                                        // 1.25. Zero, negative numbers, parse errors and a missing
                                        // item all fall back to getVCoreOffset.
                                        m_Vol1 = offset > 0 ? offset * 100 : getVCoreOffset();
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
                                m_Vol1 = getVCoreOffset();                                                                                    

                           // Snaps the value to a table entry: entries are ordered by
                           // GetVoltageDiscount against m_Vol1, the first is taken and its index
                           // found. First() throws on an empty list, but buildTable builds Vol1
                           // under the same SystemInfor check, so the list has entries whenever
                           // this runs.
                           pos1 = vt.Vol1.IndexOf((from p in vt.Vol1 orderby GetVoltageDiscount(m_Vol1, (long)p) select p).First());
                            // With a found entry m_Vol1 becomes exactly that table value, so the
                            // cache always holds a selectable step.
                            if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                                m_Vol1 = vt.Vol1[pos1];
                            
                        }
                        result = m_Vol1;
                        break;
                    }
                case (int)SYSTEMINFOR.MCH:
                    {
                        // SystemInfor returns "" for MCH, so this register read never runs and the
                        // cached m_Vol2 is returned.
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.MCH, 0) != ""))
                        {
                            // The pv3203 register value times 100 gives table units, the inverse
                            // of the division by 100 that setVol applies when writing.
                            m_Vol2 = pv3203.getVolReg(32) * 100;
                            // Unlike the core branch, the snapped table value is stored before its
                            // index is looked up.
                            m_Vol2 = (from p in vt.Vol2 orderby GetVoltageDiscount(m_Vol2, (long)p) select p).First();
                            pos1 = vt.Vol2.IndexOf(m_Vol2);
                        }
                        result = m_Vol2;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIO:
                    {
                        // SystemInfor returns "" for CPUIO, so this read is skipped and the cache
                        // is returned.
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPUIO, 0) != ""))
                        {
                            // Register 2 at SMBus address 32 (0x20) holds the code; Vol3ToSMBVal
                            // lists 163 down to 129 and 0 up to 105 but not 128, so 128 is read as
                            // 0.
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(32, 2));
                            if (tempConvert == 128)
                                tempConvert = 0;
                            // Trace: code 140 sits at index 163 - 140 = 23, which holds 83000
                            // (0.83 V); code 0 sits at index 35, which holds 95000 (0.95 V). An
                            // unlisted code gives pos = -1 and leaves m_Vol3 unchanged.
                            pos = vt.Vol3ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.Vol3.Count()))
                                m_Vol3 = vt.Vol3[pos];

                            // pos1 reports the raw lookup result, so callers see -1 for a code
                            // outside the table.
                            pos1 = pos;
                        }

                        result = m_Vol3;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMemVTT:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPUMemVTT, 0) != ""))
                        {
                            // CPUMemVTT is disabled by SystemInfor; it would read address 42
                            // (0x2A), register 2, where code 0 maps to Vol4 index 40, 100000 (1.0
                            // V).
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(42, 2));
                            if (tempConvert == 128)
                                tempConvert = 0;
                            pos = vt.Vol4ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.Vol4.Count()))
                                m_Vol4 = vt.Vol4[pos];

                            pos1 = pos;
                        }
                        result = m_Vol4;
                        break;
                    }
                case (int)SYSTEMINFOR.PCH:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.PCH, 0) != ""))
                        {
                            // PCH is disabled by SystemInfor; it would read address 38 (0x26),
                            // register 3, where code 0 maps to Vol5 index 60, 120000 (1.2 V).
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                            if (tempConvert == 128)
                                tempConvert = 0;
                            pos = vt.Vol5ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.Vol5.Count()))
                                m_Vol5 = vt.Vol5[pos];

                            pos1 = pos;
                        }
                        result = m_Vol5;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVol:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAMVol, 0) != ""))
                        {
                            // DRAMVol is enabled ("DRAM voltage") and reads address 38 (0x26),
                            // register 1. Trace in Vol6: code 20 is at index 60 + 20 = 80 and
                            // holds 140000 (1.40 V); code 150 is at index 38 and holds 98000 (0.98
                            // V).
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                            if (tempConvert == 128)
                                tempConvert = 0;
                            // setVol and buildRefVolTable2 call this branch with bHWAction true to
                            // learn the current index from pos1.
                            pos = vt.Vol6ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.Vol6.Count()))
                                m_Vol6 = vt.Vol6[pos];

                            pos1 = pos;
                        }
                        result = m_Vol6;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFCA_AB:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAMVREFCA_AB, 0) != ""))
                        {
                            // DRAMVREFCA_AB (address 40 / 0x28, register 3) is disabled by
                            // SystemInfor; in DDRRef, code 0 maps to index 126, 250000 (2.50 V).
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                            if (tempConvert == 128)
                                tempConvert = 0;
                            pos = vt.DDRRefToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.DDRRef.Count()))
                                m_RefVol1 = vt.DDRRef[pos];

                            pos1 = pos;
                        }
                        result = m_RefVol1;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_A:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAMVREFDQ_A, 0) != ""))
                        {
                            // DRAMVREFDQ_A and DRAMVREFDQ_B (address 40, registers 1 and 2) are
                            // disabled by SystemInfor.
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                            // The mapping runs the other way here: DDRRef2ToSMBVal has codes up to
                            // 127 and from 128 up but no 0, so a 0 read is looked up as 128.
                            // setVol writes code 128 as 0, so the round trip agrees.
                            if (tempConvert == 0)
                                tempConvert = 128;
                            pos = vt.DDRRef2ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.DDRRef2.Count()))
                                m_RefVol2 = vt.DDRRef2[pos];

                            pos1 = pos;
                        }
                        result = m_RefVol2;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_B:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAMVREFDQ_B, 0) != ""))
                        {
                            // Channel B reads through the DDRRef2 lists that buildRefVolTable2
                            // fills, with its own cache m_RefVol3.
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                            if (tempConvert == 0)
                                tempConvert = 128;
                            pos = vt.DDRRef2ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.DDRRef2.Count()))
                                m_RefVol3 = vt.DDRRef2[pos];

                            pos1 = pos;
                        }
                        result = m_RefVol3;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVTT:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAMVTT, 0) != ""))
                        {
                            // DRAMVTT (address 42, register 1) is disabled by SystemInfor; in
                            // DDRRef4, code 0 maps to index 40, 100000 (1.0 V).
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(42, 1));
                            if (tempConvert == 128)
                                tempConvert = 0;
                            pos = vt.DDRRef4ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.DDRRef4.Count()))
                                m_RefVol4 = vt.DDRRef4[pos];

                            pos1 = pos;
                        }
                        result = m_RefVol4;
                        break;
                    }
                case (int)SYSTEMINFOR.GTCoreVol:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.GTCoreVol, 0) != ""))
                        {
                            // Same flow as the CPUCoreVol branch, using the VOL/GPU key, the "CPU
                            // GT Voltage" BIOS item, getGTOffset as the fallback and DDRRef5 as
                            // the table; enabled only when sMB contains "Z3".
                            if (read_INI.IniReadValue("VOL", "GPU").Equals("on") == false)
                            {
                                strValue = Class_MSIBIOSDataService.GetBIOS(ref CPUCoreListStr, "CPU GT Voltage", ref val);
                                // This GetBIOSC call passes an extra "false" argument that the
                                // core-voltage lookup does not pass.
                                if (!val)
                                    strValue = Class_MSIBIOSDataService.GetBIOSC(ref CPUCoreListStr, "CPU GT Voltage ", "Overclocking", ref val,"false");
                                
                                if (val)
                                {
                                    try
                                    {
                                        long offset = Class_LogMessage.StringToInt(strValue);
                                        // Trace: a BIOS value of 1100 becomes 110000, returned as
                                        // 1.10; zero or a failed lookup falls back to getGTOffset.
                                        m_RefVol5 = offset > 0 ? offset * 100 : getGTOffset();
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
                                m_RefVol5 = getGTOffset();                                                                             

                            // DDRRef5 has the Vol1 layout (a -1 entry, then 0.60–1.52 V in 5 mV
                            // steps), so snapping works as in the core branch.
                            pos1 = vt.DDRRef5.IndexOf((from p in vt.DDRRef5 orderby GetVoltageDiscount(m_RefVol5, (long)p) select p).First());
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                        result = m_RefVol5;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2ODT:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAM1_2ODT, 0) != ""))
                        {
                            // DRAM1_2ODT (address 42, register 3) is disabled by SystemInfor.
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                            if (tempConvert == 128)
                                tempConvert = 0;
                            pos = vt.DDRRef6ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.DDRRef6.Count()))
                                m_RefVol6 = vt.DDRRef6[pos];

                            pos1 = pos;
                        }
                        result = m_RefVol6;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4ODT:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAM3_4ODT, 0) != ""))
                        {
                            // DRAM3_4ODT is enabled (SystemInfor labels it "PCH voltage") and
                            // reads address 38, register 2; DDRRef7ToSMBVal holds only 128 to 163,
                            // so a 0 read is looked up as 128.
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                            // Trace: code 128 is index 0 and holds 105000 (1.05 V); code 140 is
                            // index 12 and holds 117000 (1.17 V).
                            if (tempConvert == 0)
                                tempConvert = 128;
                            pos = vt.DDRRef7ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.DDRRef7.Count()))
                                m_RefVol7 = vt.DDRRef7[pos];

                            pos1 = pos;
                        }
                        result = m_RefVol7;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2LOWTE:
                    {
                        // DRAM1_2LOWTE (address 32, register 3), DRAM3_4LOWTE and
                        // DRAMSenseAmpFloat are all disabled by SystemInfor, so these three only
                        // return their caches.
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAM1_2LOWTE, 0) != ""))
                        {
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(32, 3));
                            if (tempConvert == 128)
                                tempConvert = 0;
                            pos = vt.DDRRef8ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.DDRRef8.Count()))
                                m_RefVol8 = vt.DDRRef8[pos];

                            pos1 = pos;
                        }
                        result = m_RefVol8;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4LOWTE:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAM3_4LOWTE, 0) != ""))
                        {
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                            if (tempConvert == 128)
                                tempConvert = 0;
                            pos = vt.DDRRef9ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.DDRRef9.Count()))
                                m_RefVol9 = vt.DDRRef9[pos];

                            pos1 = pos;
                        }
                        result = m_RefVol9;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMSenseAmpFloat:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAMSenseAmpFloat, 0) != ""))
                        {
                            tempConvert = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                            if (tempConvert == 128)
                                tempConvert = 0;
                            pos = vt.DDRRef10ToSMBVal.IndexOf(tempConvert);
                            if ((pos >= 0) && (pos < vt.DDRRef10.Count()))
                                m_RefVol10 = vt.DDRRef10[pos];

                            pos1 = pos;
                        }
                        result = m_RefVol10;
                        break;
                    }
                case (int)SYSTEMINFOR.VddqControl:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VddqControl, 0) != ""))
                        {
                            // HCR-2003
                            // OS: 5h D[7-0]: DDRVDDQ  0mV/10.0mV
                            //HS: 05h    D[7-0] : DDRVDDQ 0mV/10.0mV
                            m_VolOffset1 = getVolOffset((int)VOLOFFSET_TYPE.VddqControl);
                            // Offset values come from getVolOffset keyed by a VOLOFFSET_TYPE
                            // member; VolOffset1 entry k equals k * 100, so a reading of 5000
                            // gives pos1 = 50, and a value that is not a multiple of 100 or
                            // exceeds 99000 gives -1.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                        result = m_VolOffset1;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMCMDVoltage:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAMCMDVoltage, 0) != ""))
                        {
                            // SystemInfor returns "" for all six offset items, so none of these
                            // getVolOffset reads run.
                            m_VolOffset2 = getVolOffset((int)VOLOFFSET_TYPE.DRAMCMDVoltage);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                        result = m_VolOffset2;
                        break;
                    }
                case (int)SYSTEMINFOR.CPULLCVoltage:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPULLCVoltage, 0) != ""))
                        {
                            m_VolOffset3 = getVolOffset((int)VOLOFFSET_TYPE.CPULLCVoltage);
                            // Each offset branch uses its own table, VolOffset1 to VolOffset6, all
                            // with the same layout, so a reading of 12000 gives index 120 in any
                            // of them.
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                        result = m_VolOffset3;
                        break;
                    }
                case (int)SYSTEMINFOR.MCCVoltage:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.MCCVoltage, 0) != ""))
                        {
                            m_VolOffset4 = getVolOffset((int)VOLOFFSET_TYPE.MCCVoltage);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                        result = m_VolOffset4;
                        break;
                    }
                case (int)SYSTEMINFOR.CWVVoltage:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CWVVoltage, 0) != ""))
                        {
                            m_VolOffset5 = getVolOffset((int)VOLOFFSET_TYPE.CWVVoltage);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                        result = m_VolOffset5;
                        break;
                    }
                case (int)SYSTEMINFOR.RingDownBinVoltage:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.RingDownBinVoltage, 0) != ""))
                        {
                            m_VolOffset6 = getVolOffset((int)VOLOFFSET_TYPE.RingDownBinVoltage);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                        result = m_VolOffset6;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCore:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPUVCore, 0) != ""))
                        {
                            // The super I/O voltage items are all disabled by SystemInfor and
                            // return their caches. The raw value times 100 and then divided by
                            // 100000 is raw / 1000, so a raw 1200 returns 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                        result = m_HWVol1 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCCIN:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPUVCCIN, 0) != ""))
                        {
                            // Retry loop: it keeps reading while the value is 0 or negative, at
                            // most seven reads (loop 0 through 6); after that the last value is
                            // kept even if it is not positive.
                            int loop = 0;
                            do
                            {
                                // The raw reading is doubled before scaling, so a raw 900 returns
                                // 1.8.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (loop > 5)
                                {
                                    break;
                                }
                                loop++;
                            } while (m_HWVol2 <= 0);
                        }
                        // A reading still at 0 after seven tries returns 0.
                        result = m_HWVol2 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.CPU3_3V:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU3_3V, 0) != ""))
                        {
                            int loop = 0;
                            do
                            {
                                // Same seven-read retry on channel 0x86, without doubling.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (loop > 5)
                                {
                                    break;
                                }
                                loop++;
                            } while (m_HWVol3 <= 0);
                        }
                        result = m_HWVol3 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.VBAT:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VBAT, 0) != ""))
                        {
                            int loop = 0;
                            do
                            {
                                // VBAT uses the same retry on channel 0x8A.
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (loop > 5)
                                {
                                    break;
                                }
                                loop++;
                            } while (m_HWVol4 <= 0);
                        }
                        result = m_HWVol4 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.CPU1_8V:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU1_8V, 0) != ""))
                        {
                            int loop = 0;
                            do
                            {
                                // Channel 0x8C, same retry.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (loop > 5)
                                {
                                    break;
                                }
                                loop++;
                            } while (m_HWVol5 <= 0);
                        }
                        result = m_HWVol5 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.CPU5VDetect:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU5VDetect, 0) != ""))
                        {
                            int loop = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (loop > 5)
                                {
                                    break;
                                }
                                loop++;
                            }
                            while (m_HWVol6 <= 0);
                        }
                        result = m_HWVol6 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.VDIMM:
                    {
                        if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VDIMM, 0) != ""))
                        {
                            int loop = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (loop > 5)
                                {
                                    break;
                                }
                                loop++;
                            }
                            while (m_HWVol7 <= 0);
                        }
                        result = m_HWVol7 * 100;
                        break;
                    }
            }

            // Converts table units to volts: 125000 becomes 1.25, and an offset of 5000 becomes
            // 0.05.
            float finalRetult = result / 100000;            
            return finalRetult;            
        }

        /// <summary>
        /// Returns, as a double, the table index of an item's default setting so a caller can
        /// select it; -1 for ids with no case or when the default value is not in the table. Only
        /// the ratio and GPU cases touch hardware or the CPU service.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double m_DefaultValue = -1;
             switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        // The ring ratio default is always index 0 of RingRatio.
                        m_DefaultValue = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMutilper:
                    {
                        int minRatio = 0, maxRatio = 0;
                        // Fills minRatio and maxRatio from the CPU service; the default is the
                        // position of the minimum non-turbo ratio in the multiplier table.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref minRatio, ref maxRatio);
                        m_DefaultValue = vt.Multiplier.IndexOf(minRatio);
                        break;
                    }
                case (int)SYSTEMINFOR.GPUFreq:
                    {
                        // baseClk always yields "1", so this branch always runs; it reads a value
                        // from a fixed physical address and looks it up in GPURatio.
                        if (SystemInfor((int)SYSTEMINFOR.baseClk) != "")
                        {
                            int tempData = 0;
                            tempData = Class_PELRAVELCommService.readMemory((uint)(0xFED15998));
                            m_DefaultValue = Convert.ToDouble(vt.GPURatio.IndexOf(tempData));
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCoreVol:
                    {
                        // 120000 is 1.20 V, but buildVolTable1 always places -1 at index 0, so
                        // with a built table defaultVal becomes -1 and the result is index 0;
                        // vt.Vol1[0] throws ArgumentOutOfRangeException if Vol1 was never built.
                        long defaultVal = 120000;
                        if (vt.Vol1[0] < 0)
                            defaultVal = -1;
                        m_DefaultValue = vt.Vol1.IndexOf(defaultVal);
                        break;
                    }
                case (int)SYSTEMINFOR.MCH:
                    {
                        // Vol2 starts at 60000, so 105000 (1.05 V) is looked up and found at
                        // (105000 - 60000) / 1000 = 45.
                        long defaultVal = 105000;
                        if (vt.Vol2[0] < 0)
                            defaultVal = -1;
                        m_DefaultValue = vt.Vol2.IndexOf(defaultVal);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIO:
                    {
                        // The SMBus items default to the index of code 0: for CPUIO that is index
                        // 35, which holds 0.95 V.
                        m_DefaultValue = vt.Vol3ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMemVTT:
                    {
                        m_DefaultValue = vt.Vol4ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.PCH:
                    {
                        m_DefaultValue = vt.Vol5ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVol:
                    {
                        m_DefaultValue = vt.Vol6ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFCA_AB:
                    {
                        m_DefaultValue =vt.DDRRefToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_A:
                case (int)SYSTEMINFOR.DRAMVREFDQ_B:
                    {
                        // The DQ code list has no 0, so the default is code 128; with the table
                        // built for a 1.2 V DRAM reading that is index 96, 0.60 V.
                        m_DefaultValue =vt.DDRRef2ToSMBVal.IndexOf(128);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVTT:
                    {
                        m_DefaultValue = vt.DDRRef4ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.GTCoreVol:
                    {
                        long defaultVal = 100000;
                        // Same -1 rule as CPUCoreVol: DDRRef5 starts with -1, so the default
                        // resolves to index 0.
                        if (vt.DDRRef5[0] < 0)
                            defaultVal = -1;
                        m_DefaultValue = vt.DDRRef5.IndexOf(defaultVal);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2ODT:
                    {
                        m_DefaultValue = vt.DDRRef6ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4ODT:
                    {
                        // DDRRef7ToSMBVal starts at 128, so the default is index 0, 1.05 V.
                        m_DefaultValue = vt.DDRRef7ToSMBVal.IndexOf(128);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2LOWTE:
                    {
                        m_DefaultValue = vt.DDRRef8ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4LOWTE:
                    {
                        m_DefaultValue = vt.DDRRef9ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMSenseAmpFloat:
                    {
                        m_DefaultValue = vt.DDRRef10ToSMBVal.IndexOf(0);
                        break;
                    }
                case (int)SYSTEMINFOR.VddqControl:
                case (int)SYSTEMINFOR.DRAMCMDVoltage:
                case (int)SYSTEMINFOR.CPULLCVoltage:
                case (int)SYSTEMINFOR.MCCVoltage:
                case (int)SYSTEMINFOR.CWVVoltage:
                case (int)SYSTEMINFOR.RingDownBinVoltage:
                    {
                        // All six offset items take their default from VolOffset2; every offset
                        // table has 0 at index 0, so each resolves to index 0.
                        m_DefaultValue = vt.VolOffset2.IndexOf(0);
                        break;
                    }
            }
            // ids without a case, such as FSB or the temperature sensors, return the initial -1.
            return m_DefaultValue;
        }

        /// <summary>
        /// Returns true when the table value at pos reaches the item's upper limit in
        /// VOLTAGE_THRESHOLD; for FSB it is true outside the 97–103 band. Ids without a case,
        /// including DRAM3_4LOWTE and DRAMSenseAmpFloat, return false. pos must be a valid index of
        /// that table or the list indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    {
                        // FSB uses strict bounds on both sides: 97 and 103 themselves are not
                        // warnings, 96 and 104 are.
                        if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCoreVol:
                    {
                        // Trace: Vol1[153] is 136000 (index 0 is the -1 entry, then 60000 + 500 *
                        // 152), so pos 153 and above warn; the -1 entry never warns.
                        if ((vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.MCH:
                    {
                        // Vol2 warns from 121000, which is index 61.
                        if ((vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIO:
                    {
                        if ((vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMemVTT:
                    {
                        if ((vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.PCH:
                    {
                        if ((vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVol:
                    {
                        if ((vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFCA_AB:
                    {
                        if ((vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_A:
                case (int)SYSTEMINFOR.DRAMVREFDQ_B:
                    {
                        if ((vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVTT:
                    {
                        if ((vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.GTCoreVol:
                    {
                        if ((vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2ODT:
                    {
                        if ((vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4ODT:
                    {
                        if ((vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2LOWTE:
                    {
                        if ((vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.VddqControl:
                case (int)SYSTEMINFOR.DRAMCMDVoltage:
                    {
                        // VddqControl and DRAMCMDVoltage share VolOffset2 and its 5000 limit, so
                        // they warn from index 50.
                        if ((vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.CPULLCVoltage:
                    {
                        if ((vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper))
                            result = true;
                        break;
                    }
                case (int)SYSTEMINFOR.MCCVoltage:
                case (int)SYSTEMINFOR.CWVVoltage:
                case (int)SYSTEMINFOR.RingDownBinVoltage:
                    {
                        // The MCC, CWV and ring offsets share VolOffset4 and its 20000 limit, so
                        // they warn from index 200.
                        if ((vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper))
                            result = true;
                        break;
                    }
            }
            return result;
        }
        /// <summary>
        /// Reports through maxIndex the index of the table entry that GetVoltageDiscount ranks
        /// first against the item's upper limit, and sets minIndex to 0 for every voltage item. For
        /// ids with no case both ref values stay as the caller passed them. Each table must be
        /// built, since First() throws InvalidOperationException on an empty sequence.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strTest = "";
            int maxvalue, maxvalue3, maxvalue5, FSB_Max, FSB_Min, maxvalue10, maxvalue12, maxvalue13, maxvalue15, maxvalue18,
                maxvalue21;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    {
                        // Exact lookups: when 97 or 103 is missing from the FSB table, the band
                        // widens to index 0 or to the last index.
                        FSB_Min = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower);
                        minIndex = FSB_Min > -1 ? FSB_Min : 0;
                        FSB_Max = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper);
                        maxIndex = FSB_Max > -1 ? FSB_Max : (vt.FSB.Count - 1);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCoreVol:
                    {
                        bool results = true;
                        // The selected entry is turned into a string, parsed as a double and cast
                        // to int before the index search; for whole table values this yields the
                        // same number, so 136000 gives index 153.
                        strTest = (from p in vt.Vol1 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, (long)p) select p).First().ToString();
                        maxvalue = (int)Convert.ToDouble(strTest);
                        // When the chosen value is not found, maxIndex falls back to 0 for these
                        // voltage items.
                        if (vt.Vol1.IndexOf(maxvalue) > -1)
                            maxIndex = vt.Vol1.IndexOf(maxvalue);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.MCH:
                    {
                        bool results = true;
                        strTest = (from p in vt.Vol2 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, (long)p) select p).First().ToString();
                        maxvalue = (int)Convert.ToDouble(strTest);
                        if (vt.Vol2.IndexOf(maxvalue) > -1)
                            maxIndex = vt.Vol2.IndexOf(maxvalue);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIO:
                    {
                        bool results = true;
                        // Vol3 holds 116000 exactly, at index 35 + 21 = 56.
                        strTest = (from p in vt.Vol3 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, (long)p) select p).First().ToString();
                        maxvalue3 = (int)Convert.ToDouble(strTest);
                        if (vt.Vol3.IndexOf(maxvalue3) > -1)
                            maxIndex = vt.Vol3.IndexOf(maxvalue3);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMemVTT:
                    {
                        bool results = true;
                        // Vol4 holds 131000 exactly, at index 40 + 31 = 71.
                        strTest = (from p in vt.Vol4 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, (long)p) select p).First().ToString();
                        maxvalue5 = (int)Convert.ToDouble(strTest);
                        if (vt.Vol4.IndexOf(maxvalue5) > -1)
                            maxIndex = vt.Vol4.IndexOf(maxvalue5);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.PCH:
                    {
                        bool results = true;
                        // Vol5 holds 131000 exactly, at index 60 + 11 = 71.
                        strTest = (from p in vt.Vol5 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, (long)p) select p).First().ToString();
                        maxvalue10 = (int)Convert.ToDouble(strTest);
                        if (vt.Vol5.IndexOf(maxvalue10) > -1)
                            maxIndex = vt.Vol5.IndexOf(maxvalue10);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVol:
                    {
                        bool results = true;
                        // Vol6 holds 146000 exactly, at index 60 + 26 = 86.
                        strTest = (from p in vt.Vol6 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, (long)p) select p).First().ToString();
                        maxvalue13 = (int)Convert.ToDouble(strTest);
                        if (vt.Vol6.IndexOf(maxvalue13) > -1)
                            maxIndex = vt.Vol6.IndexOf(maxvalue13);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFCA_AB:
                    {
                        bool results = true;
                        // DDRRef holds 281000 exactly, at index 126 + 31 = 157.
                        strTest = (from p in vt.DDRRef orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, (long)p) select p).First().ToString();
                        maxvalue15 = (int)Convert.ToDouble(strTest);
                        if (vt.DDRRef.IndexOf(maxvalue15) > -1)
                            maxIndex = vt.DDRRef.IndexOf(maxvalue15);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_A:
                case (int)SYSTEMINFOR.DRAMVREFDQ_B:
                    {
                        bool results = true;
                        // With the 1.2 V layout of DDRRef2, 81000 is the entry at index 96 + 42 =
                        // 138.
                        strTest = (from p in vt.DDRRef2 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, (long)p) select p).First().ToString();
                        maxvalue18 = (int)Convert.ToDouble(strTest);
                        if (vt.DDRRef2.IndexOf(maxvalue18) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(maxvalue18);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVTT:
                    {
                        bool results = true;
                        // DDRRef4 has the Vol4 layout, so 131000 is again index 71.
                        strTest = (from p in vt.DDRRef4 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, (long)p) select p).First().ToString();
                        maxvalue21 = (int)Convert.ToDouble(strTest);
                        if (vt.DDRRef4.IndexOf(maxvalue21) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(maxvalue21);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.GTCoreVol:
                    {
                        bool results = true;
                        // DDRRef5 has the Vol1 layout, so 136000 is index 153.
                        strTest = (from p in vt.DDRRef5 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, (long)p) select p).First().ToString();
                        int iTemp = (int)Convert.ToDouble(strTest);
                        if (vt.DDRRef5.IndexOf(iTemp) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(iTemp);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2ODT:
                    {
                        bool results = true;
                        // DDRRef6 has the Vol4 layout, so 131000 is index 71.
                        strTest = (from p in vt.DDRRef6 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, (long)p) select p).First().ToString();
                        maxvalue12 = (int)Convert.ToDouble(strTest);
                        if (vt.DDRRef6.IndexOf(maxvalue12) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(maxvalue12);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4ODT:
                    {
                        bool results = true;
                        // DDRRef7 holds 121000 at index 16 (code 144).
                        strTest = (from p in vt.DDRRef7 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, (long)p) select p).First().ToString();
                        maxvalue12 = (int)Convert.ToDouble(strTest);
                        if (vt.DDRRef7.IndexOf(maxvalue12) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(maxvalue12);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2LOWTE:
                    {
                        bool results = true;
                        // DDRRef8 has the Vol4 layout, so 131000 is index 71.
                        strTest = (from p in vt.DDRRef8 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, (long)p) select p).First().ToString();
                        maxvalue12 = (int)Convert.ToDouble(strTest);
                        if (vt.DDRRef8.IndexOf(maxvalue12) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(maxvalue12);
                        else
                            maxIndex = 0;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.VddqControl:
                case (int)SYSTEMINFOR.DRAMCMDVoltage:
                    {
                        bool results = true;
                        // VddqControl and DRAMCMDVoltage are measured against VolOffset1 with a
                        // 5000 limit, giving index 50; a value not found falls back to the last
                        // index rather than 0.
                        strTest = (from p in vt.VolOffset1 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, (long)p) select p).First().ToString();
                        maxvalue = (int)Convert.ToDouble(strTest);
                        if (vt.VolOffset1.IndexOf(maxvalue) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(maxvalue);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.CPULLCVoltage:
                    {
                        bool results = true;
                        // VolOffset3 holds 10000 at index 100.
                        strTest = (from p in vt.VolOffset3 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, (long)p) select p).First().ToString();
                        maxvalue3 = (int)Convert.ToDouble(strTest);
                        if (vt.VolOffset3.IndexOf(maxvalue3) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(maxvalue3);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        results = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.MCCVoltage:
                case (int)SYSTEMINFOR.CWVVoltage:
                case (int)SYSTEMINFOR.RingDownBinVoltage:
                    {
                        bool results = true;
                        // VolOffset4 holds 20000 at index 200.
                        strTest = (from p in vt.VolOffset4 orderby GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, (long)p) select p).First().ToString();
                        maxvalue5 = (int)Convert.ToDouble(strTest);
                        if (vt.VolOffset4.IndexOf(maxvalue5) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(maxvalue5);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        results = false;

                        minIndex = 0;
                        break;
                    }
            }
        }
        #endregion

        #region BuildVolTable
        /// <summary>
        /// Fills Vol1 with a -1 entry at index 0, then 60000 to 152000 in steps of 500, 186 entries
        /// in all; index k (k &gt;= 1) holds 60000 + 500 * (k - 1).
        /// </summary>
        void buildVolTable1()
        {
            //0.6V~1.52V step 5mV
            long s_value = 60000;
            long e_value = 152000;
            long step_value = 0;
            int index = 0;

            //HCR-1016
            //Intel Vendor will need to remove the 600 x 5 mV steps
            //from the table to prevent users from setting the CPU Core Voltage to 600mV or below.
            vt.Vol1.Add(-1);
            // The loop stops only when step_value equals e_value exactly, so e_value must be
            // s_value plus a whole number of steps; (152000 - 60000) / 500 = 184 steps does.
            do
            {
                // Index 0 of the loop gives 60000 and index 184 gives 152000, which ends it.
                step_value = s_value + (500 * index);
                vt.Vol1.Add(step_value);
                index++;
            } while (step_value != e_value);
        }
        /// <summary>
        /// Vol2 runs from 60000 to 200000 in steps of 1000, 141 entries without a -1 entry; it has
        /// no code list because MCH is written through pv3203 with the value itself.
        /// </summary>
        void buildVolTable2()
        {
            long s_value = 60000;
            long e_value = 200000;
            long step_value = 0;
            int index = 0;

            do
            {
                // 60000 + 1000 * 140 = 200000 ends the loop.
                step_value = s_value + (1000 * index);
                vt.Vol2.Add(step_value);
                index++;
            } while (step_value != e_value);


        }
        /// <summary>
        /// Vol3 with its parallel code list: codes 163 down to 129 give 0.60–0.94 V, then codes 0
        /// to 105 give 0.95–2.00 V, 141 entries rising by 1000 (10 mV) each.
        /// </summary>
        void buildVolTable3()
        {
            // HCR-2002
            // 0.6V ~ 0.94V, 0.95V ~ 2.0V step 0.01V
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // (i - 163) * 34000 / (129 - 163) reduces to (163 - i) * 1000, and the long
                // literal keeps the product 64-bit; code 129 gives 60000 + 34000 = 94000.
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000L / (129 - 163)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // i * 105000 / 105 is i * 1000, so code 105 gives 200000 (2.00 V).
                vt.Vol3.Add(95000 + Math.Abs(i * 105000L / 105));
            }
        }
        /// <summary>
        /// Vol4: codes 168 down to 129 give 0.60–0.99 V at index 168 - code, then codes 0 to 100
        /// give 1.00–2.00 V at index 40 + code.
        /// </summary>
        void buildVolTable4()
        {
            //HCR-1015
            //0.6V ~ 0.99V, 1.0V ~ 2.0V step 0.01V
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                // Code 150 sits at index 18 and gives 60000 + 18000 = 78000 (0.78 V).
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000L / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                // Code 55 sits at index 95 and gives 155000 (1.55 V).
                vt.Vol4.Add(100000 + Math.Abs(i * 100000L / 100));
            }
        }
        /// <summary>
        /// Vol5: codes 188 down to 129 give 0.60–1.19 V, then codes 0 to 30 give 1.20–1.50 V; 91
        /// entries.
        /// </summary>
        void buildVolTable5()
        {
            //HCR-1030
            //0.6V ~ 1.19V, 1.2V ~ 1.5V step 0.01V
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                // Code 160 sits at index 28 and gives 88000 (0.88 V).
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000L / (129 - 188)));
            }
            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                // Code 30 gives 150000, the last entry at index 90.
                vt.Vol5.Add(120000 + Math.Abs(i * 30000L / 30));
            }
        }
        /// <summary>
        /// Vol6: codes 188 down to 129 give 0.60–1.19 V, then codes 0 to 100 give 1.20–2.20 V; 161
        /// entries with code 0 at index 60.
        /// </summary>
        void buildVolTable6()
        {
            // HCR-1022/ HCR 2015
            //0.6V ~ 1.19V, 1.2V ~ 2.2V step 0.01V
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * 59000L / (129 - 188)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                // Code 100 sits at index 160 and gives 220000 (2.20 V), the largest DRAM voltage
                // in the table.
                vt.Vol6.Add(120000 + Math.Abs(i * 100000L / 100));
            }

        }
        /// <summary>
        /// Offset tables 1 to 6 share one layout: 991 entries where the code equals the index and
        /// the value is index * 100, so index 50 holds 5000 and index 990 holds 99000.
        /// </summary>
        void buildVolOffsetTable1()
        {
            // HCR-2003
            // OS: 5h D[7-0]: DDRVDDQ  0mV/10.0mV
            //HS: 05h    D[7-0]: DDRVDDQ 0mV/ 10.0mV
            for (int i = 0; i <= 990; i++)
            {
                // Because the code list is the index itself, a code never differs from its
                // position.
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        void buildVolOffsetTable2()
        {
            //  OS: 1Ah D[7-0]:DRAM CMD Drive-down mV 0mV/ 10.0mV
            // HS: 0Ah D[7-0]: DRAM CMD Drive-down mV 0mV/10.0mV
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        void buildVolOffsetTable3()
        {
            // OS: 13h D[7-0]:CPU LLCDrive-Down mV 0.0mV/10.0mV
            // HS : 13h    D[7-0] : CPU LLC Drive-Down mV 0mV/10.0mV
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        void buildVolOffsetTable4()
        {
            // OS: 27h D[7-0]:MCC Drive-Down mV 0.0mV/10.0mV
            // 28h D[7-0]:CWV Drive-Down mV 0.0mV/10.0mV
            // 29h D[7-0]:RING Drive-Down mV 0.0mV/10.0mV
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        void buildVolOffsetTable5()
        {
            // OS: 27h D[7-0]:MCC Drive-Down mV 0.0mV/10.0mV
            // 28h D[7-0]:CWV Drive-Down mV 0.0mV/10.0mV
            // 29h D[7-0]:RING Drive-Down mV 0.0mV/10.0mV
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        void buildVolOffsetTable6()
        {
            // OS: 27h D[7-0]:MCC Drive-Down mV 0.0mV/10.0mV
            // 28h D[7-0]:CWV Drive-Down mV 0.0mV/10.0mV
            // 29h D[7-0]:RING Drive-Down mV 0.0mV/10.0mV
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        /// <summary>
        /// Builds the lookup table for one item id and is called once per id from the constructor's
        /// parallel loop. The CPU ratio tables are built only when empty, but the voltage builders
        /// append without clearing, so a second call for the same id would add the entries again.
        /// Voltage tables are built only for items SystemInfor enables.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                //GPUFreq Control
                case (int)SYSTEMINFOR.GPUFreq:
                    {
                        // The CPU object fills GPURatio by ref; the Count check skips it when it
                        // already has entries.
                        if (vt.GPURatio.Count == 0)
                            CPU.BuildGPURatioTable(ref vt.GPURatio);
                        break;
                    }
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        if (vt.RingRatio.Count == 0)
                            CPU.BuildRingRatioTable(ref vt.RingRatio);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMutilper:
                    {
                        if (vt.Multiplier.Count == 0)
                            CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                        break;
                    }
                case (int)SYSTEMINFOR.FSB:
                    {
                        // FSB has no empty check, so BuildFSBTable runs on every call for this id.
                        CPU.BuildFSBTable(ref vt.FSB);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCoreVol:
                    {
                        // Vol1 is built only when sMB contains "Z3", matching the gate getVol and
                        // setVol test later.
                        if (SystemInfor((int)SYSTEMINFOR.CPUCoreVol) != "")
                            buildVolTable1();
                        break;
                    }
                case (int)SYSTEMINFOR.MCH:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MCH) != "")
                            buildVolTable2();
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIO:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUIO) != "")
                            buildVolTable3();
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMemVTT:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUMemVTT) != "")
                            buildVolTable4();
                        break;
                    }
                case (int)SYSTEMINFOR.PCH:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PCH) != "")
                            buildVolTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVol:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMVol) != "")
                            buildVolTable6();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFCA_AB:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMVREFCA_AB) != "")
                            buildRefVolTable();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_A:
                    {
                        // Only DQ_A builds the DDRRef2 lists, and buildRefVolTable2 clears them
                        // first.
                        if (SystemInfor((int)SYSTEMINFOR.DRAMVREFDQ_A) != "")
                            buildRefVolTable2();
                        break;
                    }
                // buildRefVolTable3 fills DDRRef3 and DDRRef3ToSMBVal.
                case (int)SYSTEMINFOR.DRAMVREFDQ_B:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMVREFDQ_B) != "")
                            buildRefVolTable3();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVTT:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMVTT) != "")
                            buildRefVolTable4();
                        break;
                    }
                case (int)SYSTEMINFOR.GTCoreVol:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GTCoreVol) != "")
                            buildRefVolTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2ODT:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM1_2ODT) != "")
                            buildRefVolTable6();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4ODT:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM3_4ODT) != "")
                            buildRefVolTable7();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2LOWTE:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM1_2LOWTE) != "")
                            buildRefVolTable8();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4LOWTE:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM3_4LOWTE) != "")
                            buildRefVolTable9();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMSenseAmpFloat:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMSenseAmpFloat) != "")
                            buildRefVolTable10();
                        break;
                    }
                case (int)SYSTEMINFOR.VddqControl:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VddqControl) != "")
                            buildVolOffsetTable1();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMCMDVoltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMCMDVoltage) != "")
                            buildVolOffsetTable2();
                        break;
                    }
                case (int)SYSTEMINFOR.CPULLCVoltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPULLCVoltage) != "")
                            buildVolOffsetTable3();
                        break;
                    }
                case (int)SYSTEMINFOR.MCCVoltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MCCVoltage) != "")
                            buildVolOffsetTable4();
                        break;
                    }
                case (int)SYSTEMINFOR.CWVVoltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CWVVoltage) != "")
                            buildVolOffsetTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.RingDownBinVoltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RingDownBinVoltage) != "")
                            buildVolOffsetTable6();
                        break;
                    }
                // HW Monitor
                case (int)SYSTEMINFOR.CPUSmartFanMode:
                    {
                        // Fan threshold list of 50 labels from "100 rpm" to "5000 rpm" in steps of
                        // 100; this case does not check SystemInfor.
                        string strCur;
                        // Fan
                        for (int i = 1; i <= 50; i++)
                        {
                            // i = 7 gives "700 rpm".
                            strCur = (i * 100).ToString() + " rpm";
                            csFanThreshold.Add(strCur);
                        }
                        break;
                    }
                // Both ids share this case and each call appends the four percentages, so building
                // both ids adds them twice to csFanCtl.
                case (int)SYSTEMINFOR.CPUFAN1:
                case (int)SYSTEMINFOR.CPUFAN1SpeedControl:
                    {
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                    }
            }
        }
        #endregion

        #region BIOS data file
        /// <summary>
        /// DDRRef: codes 254 down to 129 give 124000 + (254 - code) * 1000, then codes 0 to 127
        /// give 250000 to 377000; 254 entries with code 0 at index 126.
        /// </summary>
        void buildRefVolTable()
        {
            //HCR-1002
            //1.24V ~ 2.48V, 2.5V ~ 3.77V step 0.01V

            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // Code 200 sits at index 54 and gives 124000 + 54000 = 178000.
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000L / (129 - 254)));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                // Code 127 sits at index 253 and gives 377000.
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000L / 127));
            }
        }
        /// <summary>
        /// Builds the DQ reference table from the present DRAM voltage: range 1 runs from 0.12 V up
        /// to half the DRAM voltage minus 5 mV in 5 mV steps on codes counting down to 1, and range
        /// 2 runs from half the DRAM voltage up to 1.235 V in 5 mV steps on codes counting up from
        /// 128.
        /// </summary>
        void buildRefVolTable2()
        {


            int data = 0;
            // Reads the current DRAM voltage index through getVol with hardware access; data is -1
            // when the register code is not in Vol6, including when Vol6 is still empty.
            getVol((int)SYSTEMINFOR.DRAMVol, ref data, true);
            // Half the DRAM voltage: 1.2 V (index 60, 120000) gives 60000, and an unknown code
            // also gives 60000, the same as a 1.2 V reading.
            long vDDRVoltage_max = data >= 0 ? vt.Vol6[data] / 2 : 60000;

            long s_range1_voltage = 1;
            // Range 1 ends one 5 mV step below where range 2 starts: 60000 - 500 = 59500.
            long e_range1_voltage = vDDRVoltage_max - 500;

            long s_range2_voltage = 128;
            long e_range2_voltage = vDDRVoltage_max;


            // Clearing first lets the table be rebuilt for a different DRAM voltage without
            // duplicate entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            //HCR-2004 and 2007

            //HCR-2024
            //OS : 50h D[ 7 - 0]: VddqControl * 0.5 /  0mV/ 10.0mV    -->DDRREF DQ
            //HS: 32h    D[7 - 0]: VddqControl * 0.5 /  0mV/ 10.0mV

            //The voltage table refer OS code BSOD App note H310 Z390 Volt page 49-50
            int totalSmbVal1 = (int)((e_range1_voltage - 12000) / 500) + 1;
            int tempSmbVal = totalSmbVal1;
            // Trace for 60000: totalSmbVal1 = (59500 - 12000) / 500 + 1 = 96, so codes 96 down to
            // 1 map to 12000 + (96 - code) * 500, from 12000 (0.12 V) up to 59500.
            for (int i = tempSmbVal; i >= s_range1_voltage; i--)
            {
                // Codes are capped at 127 so range 1 never reaches the range-2 codes; the cap
                // applies from a DRAM voltage of 1.52 V up, and 2.2 V gives 196 codes of which all
                // above 127 are written as 127.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // Entries are added with voltage rising as the code falls, so the value list stays
                // in increasing order across both ranges.
                vt.DDRRef2.Add(12000 + Math.Abs((i - totalSmbVal1) * (e_range1_voltage - 12000) / (s_range1_voltage - totalSmbVal1)));
            }

            // Trace for 60000: totalSmbVal2 = (123500 - 60000) / 500 + 128 = 255, so codes 128 to
            // 255 map to 60000 + (code - 128) * 500, ending at 123500.
            int totalSmbVal2 = (int)((123500 - e_range2_voltage) / 500) + (int)s_range2_voltage;
            tempSmbVal = (int)s_range2_voltage;

            for (int i = (int)s_range2_voltage; i <= totalSmbVal2; i++)
            {
                // The 254 cap makes code 255 write as 254, the same code as the entry before it.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                // The divisor totalSmbVal2 - tempSmbVal would be zero only if half the DRAM
                // voltage were 123500; Vol6 tops out at 220000, giving 110000, so it stays
                // positive.
                vt.DDRRef2.Add(e_range2_voltage + Math.Abs((i - tempSmbVal) * (123500 - e_range2_voltage) / (totalSmbVal2 - tempSmbVal)));
            }

        }
        /// <summary>
        /// DDRRef3 has the layout buildRefVolTable2 produces for a 1.2 V DRAM reading: codes 96
        /// down to 1 for 0.12–0.595 V, then codes 128 to 255 for 0.60–1.235 V.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                // Code 1 sits at index 95 and gives 12000 + 95 * 500 = 59500.
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500L / (1 - 96)));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                // Code 255 sits at index 223 and gives 60000 + 63500 = 123500.
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500L / 127));
            }
        }
        /// <summary>
        /// DDRRef4 uses the Vol4 layout: codes 168 down to 129 for 0.60–0.99 V, then codes 0 to 100
        /// for 1.00–2.00 V.
        /// </summary>
        void buildRefVolTable4()
        {
            //HCR-1014
            //0.6V ~ 0.99V, 1.0V ~ 2.0V step 0.01V
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000L / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * 100000L / 100));
            }
        }
        /// <summary>
        /// DDRRef5 repeats the Vol1 layout and serves as the GT voltage table; it has no code list
        /// because setGTVol takes the value itself.
        /// </summary>
        void buildRefVolTable5()
        {
            //from 0.6V to 1.52V step 5mV
            long s_value = 60000;
            long e_value = 152000;
            long step_value = 0;
            int index = 0;


            // Index 0 is -1, so getVolDefault's GTCoreVol case picks index 0 whenever the table is
            // built.
            vt.DDRRef5.Add(-1);
            //HCR-1016
            //Intel Vendor will need to remove the 600 x 5 mV steps
            //from the table to prevent users from setting the CPU Core Voltage to 600mV
            do
            {
                step_value = s_value + (500 * index);
                vt.DDRRef5.Add(step_value);
                index++;
            } while (step_value != e_value);
        }
        /// <summary>
        /// DDRRef6 uses the same layout as DDRRef4.
        /// </summary>
        void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000L / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * 100000L / 100));
            }

        }
        /// <summary>
        /// DDRRef7: codes 128 to 163 for 1.05–1.40 V, 36 entries, with code = index + 128.
        /// </summary>
        void buildRefVolTable7()
        {
            //1.05 ~ 1.4V step 0.01V
            for (int i = 128; i <= 163; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                // (i - 128) * 35000 / 35 is (i - 128) * 1000, so code 163 gives 140000.
                vt.DDRRef7.Add(105000 + Math.Abs((i - 128) * 35000L / 35));

            }

        }
        void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                // Dividing by -39 is (129 - 168) written out, so DDRRef8 matches the DDRRef4
                // layout.
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000L / -39));

            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * (100000L) / 100));
            }
        }
        /// <summary>
        /// DDRRef9 repeats the Vol3 layout.
        /// </summary>
        void buildRefVolTable9()
        {
            //0.6 ~ 0.94V, 0.95V ~ 2.0V step 10mV
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * 34000L / (129 - 163)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * (105000L) / 105));
            }
        }
        /// <summary>
        /// DDRRef10: codes 138 down to 129 give 320000 + (138 - code) * 1000 (3.20–3.29 V), then
        /// codes 0 to 80 give 3.30–4.10 V; int arithmetic suffices since the largest product, 80 *
        /// 80000, is 6400000.
        /// </summary>
        void buildRefVolTable10()
        {
            // HCR-1031
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * (9000) / -9));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                // Code 80 sits at index 90 and gives 410000.
                vt.DDRRef10.Add(330000 + Math.Abs(i * (80000) / 80));
            }
        }

        #endregion

        /// <summary>
        /// Applies the table entry at pos for item Vol. Most items are skipped unless SystemInfor
        /// enables them; enabled ones go to the CPU object, pv3203, setVol1 and setRingVol,
        /// setGTVol, setVolOffset, or an SMBus byte write through the item's code list. pos must be
        /// a valid index into that table, and ids with no case do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        // The ring ratio value itself, not its index, goes to setRingMutilper.
                        if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                            setRingMutilper(vt.RingRatio[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCoreVol:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUCoreVol) != "")
                        {
                            // The same core value drives both setVol1 and setRingVol; index 0
                            // passes the -1 entry.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            // Marks the core voltage as set here, so the next getVol takes
                            // getVCoreOffset instead of the BIOS item.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.MCH:
                    {
                        // Inverse of getVol's MCH read: 105000 is sent as 1050.
                        if (SystemInfor((int)SYSTEMINFOR.MCH) != "")
                            pv3203.setVolReg(32, (int)vt.Vol2[pos] / 100);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIO:
                    {
                        // Code 128 is written as 0, the inverse of the read mapping; Vol3ToSMBVal
                        // has no 128, so here the code passes unchanged.
                        if (SystemInfor((int)SYSTEMINFOR.CPUIO) != "")
                            Class_MSISMBService.ByteWrite(32, 2, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMemVTT:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUMemVTT) != "")
                            Class_MSISMBService.ByteWrite(42, 2, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.PCH:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PCH) != "")
                            Class_MSISMBService.ByteWrite(38, 3, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVol:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMVol) != "")
                        {

                            // The DRAM voltage is moved in steps of at most five table entries
                            // from the current one, writing each intermediate code.
                            int data = 0;
                            getVol((int)SYSTEMINFOR.DRAMVol, ref data, true);
                            // When the current code is unknown (-1) the start is set to pos, so a
                            // single write goes straight to the target.
                            if (data < 0)
                                data = pos;
                            int dataIndex = data;
                            if (pos >= dataIndex)
                            {
                                for (; ; )
                                {
                                    // Trace upward from index 60 (1.20 V) to 72: writes indices
                                    // 65, 70 and 72, that is codes 5, 10 and 12; if pos already
                                    // equals the start, one write of that code happens.
                                    dataIndex = pos > dataIndex + 5 ? dataIndex + 5 : pos;
                                    // Each intermediate write uses the same 128-to-0 mapping as
                                    // the other SMBus writes.
                                    Class_MSISMBService.ByteWrite(38, 1, vt.Vol6ToSMBVal[dataIndex] == 128 ? 0 : vt.Vol6ToSMBVal[dataIndex]);
                                    if (pos == dataIndex)
                                        break;

                                }
                            }
                            else
                            {
                                for (; ; )
                                {
                                    // Trace downward from index 72 to 60: writes indices 67, 62
                                    // and 60. Each loop ends only when dataIndex reaches pos,
                                    // which every step moves towards.
                                    dataIndex = pos < dataIndex - 5 ? dataIndex - 5 : pos;
                                    Class_MSISMBService.ByteWrite(38, 1, vt.Vol6ToSMBVal[dataIndex] == 128 ? 0 : vt.Vol6ToSMBVal[dataIndex]);
                                    if (pos == dataIndex)
                                        break;

                                }
                            }
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFCA_AB:
                    {
                        // The GPIO call runs before the SystemInfor check, so it happens even
                        // though these VREF items are disabled.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (SystemInfor((int)SYSTEMINFOR.DRAMVREFCA_AB) != "")
                            Class_MSISMBService.ByteWrite(40, 3, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_A:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        // DQ_A and DQ_B write through DDRRef2ToSMBVal; its code 128 goes out as 0,
                        // matching getVol's 0-to-128 read.
                        if (SystemInfor((int)SYSTEMINFOR.DRAMVREFDQ_A) != "")
                            Class_MSISMBService.ByteWrite(40, 1, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_B:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (SystemInfor((int)SYSTEMINFOR.DRAMVREFDQ_B) != "")
                            Class_MSISMBService.ByteWrite(40, 2, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVTT:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMVTT) != "")
                            Class_MSISMBService.ByteWrite(42, 1, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.GTCoreVol:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GTCoreVol) != "")
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            // As with the core voltage, VOL/GPU = "on" makes getVol use
                            // getGTOffset afterwards.
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2ODT:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM1_2ODT) != "")
                            Class_MSISMBService.ByteWrite(42, 3, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4ODT:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM3_4ODT) != "")
                            Class_MSISMBService.ByteWrite(38, 2, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2LOWTE:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM1_2LOWTE) != "")
                            Class_MSISMBService.ByteWrite(32, 3, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4LOWTE:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM3_4LOWTE) != "")
                            Class_MSISMBService.ByteWrite(42, 3, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMSenseAmpFloat:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMSenseAmpFloat) != "")
                            Class_MSISMBService.ByteWrite(38, 1, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.VddqControl:
                    {
                        // Offsets are passed as the table value (index * 100) together with the
                        // VOLOFFSET_TYPE code.
                        if (SystemInfor((int)SYSTEMINFOR.VddqControl) != "")
                            setVolOffset((int)VOLOFFSET_TYPE.VddqControl, (int)vt.VolOffset1[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMCMDVoltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAMCMDVoltage) != "")
                            setVolOffset((int)VOLOFFSET_TYPE.DRAMCMDVoltage, (int)vt.VolOffset2[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPULLCVoltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPULLCVoltage) != "")
                            setVolOffset((int)VOLOFFSET_TYPE.CPULLCVoltage, (int)vt.VolOffset3[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.MCCVoltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MCCVoltage) != "")
                            setVolOffset((int)VOLOFFSET_TYPE.MCCVoltage, (int)vt.VolOffset4[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CWVVoltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CWVVoltage) != "")
                            setVolOffset((int)VOLOFFSET_TYPE.CWVVoltage, (int)vt.VolOffset5[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.RingDownBinVoltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RingDownBinVoltage) != "")
                            setVolOffset((int)VOLOFFSET_TYPE.RingDownBinVoltage, (int)vt.VolOffset6[pos]);
                        break;
                    }
            }
        }
        /// <summary>
        /// Returns a label or flag for an item id; an empty string means the item is unavailable,
        /// and the other methods test that before building, reading or writing. Some answers depend
        /// on runtime state: sMB containing "Z3" enables FSB, the core and GT voltages and voltage
        /// control, CPU.LockMailBox() disables the ring ratio, and two flags come from single bits
        /// of values read through the comm service.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            // Ids without a case return "", which the gates treat as unsupported, as with SYS2 to
            // SYS5.
            string result = "";
            byte temp;
            switch (info)
            {
                case (int)SYSTEMINFOR.MotherboardBrand:
                    {
                        result = "Intel";
                        break;
                    }
                case (int)SYSTEMINFOR.MotherboardModel:
                    {
                        result = sMB;
                        break;
                    }
                case (int)SYSTEMINFOR.ProcessorBrand:
                    {
                        result = "Intel";
                        break;
                    }
                case (int)SYSTEMINFOR.ProcessorType:
                    {
                        result = sMB;
                        break;
                    }
                case (int)SYSTEMINFOR.BIOSChipset:
                    {
                        result = "Nuvoton";
                        break;
                    }
                case (int)SYSTEMINFOR.HWMonitor:
                    {
                        result = GetSuperIO();
                        break;
                    }
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        // The mailbox state is queried on each call rather than cached.
                        result = this.CPU.LockMailBox() == true ? "" : "Ring Ratio";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMutilper:
                    {
                        result = "CPU Ratio";
                        break;
                    }
                case (int)SYSTEMINFOR.GPUFreq:
                    {
                        result = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.baseClk:
                    {
                        result = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.FSB:
                    {
                        // buildTable builds the FSB table whatever this label is.
                        result = sMB.Contains("Z3") == true ? "Base Clock (MHz)" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.SystemDownRate:
                    {
                        result = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUPCIeSpeed:
                    {
                        result = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCoreVol:
                    {
                        // CPU core and GT voltage are offered only when sMB contains "Z3";
                        // otherwise their tables are not built and their reads and writes are
                        // skipped.
                        result = sMB.Contains("Z3") == true ? "CPU Core voltage" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.MCH:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIO:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMemVTT:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.PCH:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVol:
                    {
                        // DRAMVol is one of the few SMBus items enabled, so its table, reads and
                        // ramped writes are active.
                        result = "DRAM voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFCA_AB:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_A:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_B:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVTT:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DDRREFInitValue:
                    {
                        result = "DDR VREF";
                        break;
                    }
                case (int)SYSTEMINFOR.GTCoreVol:
                    {
                        result = sMB.Contains("Z3") == true ? "GT voltage" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2ODT:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4ODT:
                    {
                        // DRAM3_4ODT returns "PCH voltage", so its getVol and setVol branches are
                        // active with the DDRRef7 table.
                        result = "PCH voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2LOWTE:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4LOWTE:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMSenseAmpFloat:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.VddqControl:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMCMDVoltage:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPULLCVoltage:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.MCCVoltage:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CWVVoltage:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.RingDownBinVoltage:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCore:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCCIN:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU3_3V:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.VBAT:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU1_8V:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU5VDetect:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.VDIMM:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUSmartFanMode:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUFAN1:
                    {
                        result = "CPU fan 1";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUFAN1SpeedControl:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN1:
                    {
                        result = "SYS fan 1";
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN1SpeedControl:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.PUMPFAN1SpeedMinimum:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.PUMPFAN1SpeedMaximum:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.EnableCPUFanAndAIOPump:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.PUMPFAN1:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.Power_Saver:
                    {
                        result = "1";
                        break;
                    }

                case (int)SYSTEMINFOR.Voltage_Control:
                    {
                        // Voltage_Control follows the same model check as the core and GT
                        // voltages.
                        result = sMB.Contains("Z3") == true ? "1" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.Rapid_Storage_Technology:
                    {
                        // RSTeOption the RST is available if the storage devices' state is not 1. RST to 1 and they can not use RST                        
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU2:
                    {
                        result = "CPU socket";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU:
                    {
                        result = "CPU";
                        break;
                    }
                case (int)SYSTEMINFOR.SYS:
                    {
                        result = "System";
                        break;
                    }
                case (int)SYSTEMINFOR.NB:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.Intel_GOP_Driver:
                    {
                        result = "Intel";
                        break;
                    }
                case (int)SYSTEMINFOR.ResetCMOS:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.RealtekULtraWi_Fi:
                    {
                        result = "Realtek";
                        break;
                    }
                case (int)SYSTEMINFOR.OverClock:
                    {
                        result = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.OverClockCapability:
                    {
                        // Convert.ToByte throws if the value does not fit 0–255.
                        temp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        // Shifting right by 7 leaves only bit 7, so 0x85 gives 1 and "1", while
                        // 0x7F gives 0 and "".
                        result = temp >> 7 == 1 ? "1" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.SmartFan5:
                    {
                        // 8
                        // 9   0 : "NUVOTON"
                        // 9   1 : "ITE"
                        temp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masking with 0x40 and shifting by 6 tests bit 6 alone: 0x4C gives "1",
                        // 0x0C gives "".
                        temp = (byte)(temp & 0x40);
                        result = temp >> 6 == 1 ? "1" : "";
                        break;
                    }
            }
            // Every path returns a non-null string, so callers can compare with "" directly.
            return result;
        }
        /// <summary>
        /// Returns the display text for an item, taking translated text from the WPF application
        /// resources where a key is used; FindResource throws if the key is missing. The ring, core
        /// and GT entries follow the same checks as SystemInfor, so an item hidden there also gets
        /// "" here.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        // Mirrors SystemInfor's mailbox check, so the text is empty while the ring
                        // ratio is locked.
                        result = this.CPU.LockMailBox() == true ? "" : (string)Application.Current.FindResource("m_Ringratio");
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCoreVol:
                    {
                        result = sMB.Contains("Z3") == true ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                        break;
                    }
                case (int)SYSTEMINFOR.MCH:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIO:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMemVTT:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.PCH:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVol:
                    {
                        // The keys are resolved through Application.Current, so this needs a
                        // running WPF application.
                        result = (string)Application.Current.FindResource("m_DRAM_V");
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFCA_AB:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_A:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVREFDQ_B:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMVTT:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DDRREFInitValue:
                    {
                        result = "DDR VREF";
                        break;
                    }
                case (int)SYSTEMINFOR.GTCoreVol:
                    {
                        result = sMB.Contains("Z3") == true ? (string)Application.Current.FindResource("m_GT_V") : "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2ODT:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4ODT:
                    {
                        // DRAM3_4ODT shows the PCH voltage text here too, matching SystemInfor.
                        result = (string)Application.Current.FindResource("m_PCH_V");
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM1_2LOWTE:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM3_4LOWTE:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAMSenseAmpFloat:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCore:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCCIN:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU3_3V:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.VBAT:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU1_8V:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU5VDetect:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.VDIMM:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUFAN1:
                    {
                        result = "CPU fan 1";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUFAN1SpeedControl:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN1:
                    {
                        result = "SYS fan 1";
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFAN1SpeedControl:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU2:
                    {
                        result = "CPU socket";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU:
                    {
                        result = "CPU core";
                        break;
                    }
                case (int)SYSTEMINFOR.SYS:
                    {
                        // SYS uses a translated text, while CPU and CPU2 use fixed strings.
                        result = (string)Application.Current.FindResource("m_SYS");
                        break;
                    }
                case (int)SYSTEMINFOR.NB:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.FSB:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.SystemDownRate:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMutilper:
                    {
                        result = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPUPCIeSpeed:
                    {
                        result = "";
                        break;
                    }
                // Unlisted ids get "" rather than an exception.
                default:
                    {
                        result = "";
                        break;
                    }
            }
            return result;
        }

        #region enum
        /// <summary>
        /// Address and register pairs for the voltage devices; the decimal SMBus arguments in
        /// getVol and setVol equal these values (0x20 = 32, 0x26 = 38, 0x28 = 40, 0x2A = 42), so
        /// CPUIO's (32, 2) matches VOL3_SLV and VOL3_PORT, and DRAMVol's (38, 1) matches VOL6.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2
          ,
            VOL1_SLV = 0x80
          , // 83h Bit 0-7 new value(mV):  900 ~1300,1301 ~ 1520
            VOL1_PORT = 0x00
          ,

            /// <summary>
            /// C# allows members with equal values, so VOL2_SLV, VOL3_SLV and REFVOL8_SLV are all
            /// 0x20 and compare equal, and Enum.ToString on such a value may return any of their
            /// names.
            /// </summary>
            VOL2_SLV = 0x20
          , // 08h Bit 0-7 new value(mV):  600 ~ 1350
            VOL2_PORT = 0x01
          ,

            VOL3_SLV = 0x20
          , // 81h Bit 0-7 new value(mV):  0.6 ~ 1.25, 1.26~1.80v
            VOL3_PORT = 0x02
          ,

            VOL4_SLV = 0x2A
          , // 02h Bit 0-7 new value(mV):  0.6 ~ 1.25, 1.26~1.80v
            VOL4_PORT = 0x02
          ,

            VOL5_SLV = 0x26
          , // 83h Bit 0-7  new value(mV):  0.6 ~ 1.25, 1.26~1.80v
            VOL5_PORT = 0x03
          ,

            VOL6_SLV = 0x26
          , // 1Ah Bit 0-7  new value(mV):  1100 ~1500, 1501 ~ 1800
            VOL6_PORT = 0x01
          ,

            REFVOL1_SLV = 0x28
          , // 0Dh Bit 0-7  new value(mV) 0.6 ~ 1.25, 1.25 ~ 2.5
            REFVOL1_PORT = 0x03
          ,

            REFVOL2_SLV = 0x28
          , // 09h Bit 0-7  new value(mV)  0.6 ~ 1.25, 1.25 ~ 2.5
            REFVOL2_PORT = 0x01
          ,

            REFVOL3_SLV = 0x28
          , // 0ah Bit 0-7  new value(mV)  0.6 ~ 1.25, 1.25 ~ 2.5
            REFVOL3_PORT = 0x02
          ,

            REFVOL4_SLV = 0x2A
          , // 03h Bit 0-7  new value(mV)  0.6 ~ 1.25, 1.25 ~ 2.5
            REFVOL4_PORT = 0x01
          ,

            REFVOL5_SLV = 0x80
          , // 05h Bit 0-7  new value(mV) 900 ~1300,1301 ~1520
            REFVOL5_PORT = 0x01
          ,

            REFVOL6_SLV = 0x2A
          , // 19h Bit 0-7  new value(mV)  600 ~ 1350,  1351 ~ 1800
            REFVOL6_PORT = 0x03
          ,

            REFVOL7_SLV = 0x26
          , // 19h Bit 0-7  new value(mV) 0.6 ~ 1.25, 1.26 ~1.80v
            REFVOL7_PORT = 0x02
          ,

            REFVOL8_SLV = 0x20
          , // 18h Bit 0-7  new value(mV) 0.6 ~ 1.25, 1.26 ~1.80v
            REFVOL8_PORT = 0x03
          ,

            REFVOL9_SLV = 0x2A
          , // 17h Bit 0-7  new value(mV) 0.6 ~ 1.25, 1.26 ~ 1.80v
            REFVOL9_PORT = 0x03
          ,

            REFVOL10_SLV = 0x26
          , // 17h Bit 0-7  new value(mV) 600 ~ 1025, 1051 ~ 1300
            REFVOL10_PORT = 0x01
          ,

            // H310 Hw monitor slave to check ecc function.
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        };

        /// <summary>
        /// Warning limits in the table units (100000 = 1 V), except FSB, which is compared with FSB
        /// table entries directly; IsWarningLevel and getWarningLevel read the _Upper members and
        /// FSB_Lower.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// 97 and 103 bound the FSB band that does not warn.
            /// </summary>
            FSB_Upper = 103
          ,
            FSB_Lower = 97
          ,

            /// <summary>
            /// 136000 is 1.36 V, Vol1 index 153.
            /// </summary>
            Vol1_Upper = 136000
          ,
            Vol1_Lower = 0
          ,

            Vol2_Upper = 121000
          ,
            Vol2_Lower = 0
          ,

            Vol3_Upper = 116000
          ,
            Vol3_Lower = 0
          ,

            Vol4_Upper = 131000
          ,
            Vol4_Lower = 0
          ,

            Vol5_Upper = 131000
          ,
            Vol5_Lower = 0
          ,

            /// <summary>
            /// 146000 is 1.46 V, Vol6 index 86.
            /// </summary>
            Vol6_Upper = 146000
          ,
            Vol6_Lower = 0
          ,

            RefVol_Upper = 281000
          ,
            RefVol_Lower = 0
          ,

            /// <summary>
            /// 81000 is 0.81 V, index 138 in the 1.2 V layout of DDRRef2.
            /// </summary>
            RefVol2_Upper = 81000
          ,
            RefVol2_Lower = 0
          ,

            RefVol3_Upper = 81000
          ,
            RefVol3_Lower = 0
          ,

            RefVol4_Upper = 131000
          ,
            RefVol4_Lower = 0
          ,

            RefVol5_Upper = 136000
          ,
            RefVol5_Lower = 0
          ,

            RefVol6_Upper = 131000
          ,
            RefVol6_Lower = 0
          ,

            RefVol7_Upper = 121000
          ,
            RefVol7_Lower = 0
          ,

            RefVol8_Upper = 131000
          ,
            RefVol8_Lower = 0
          ,

            RefVol9_Upper = 116000
          ,
            RefVol9_Lower = 0
          ,

            RefVol10_Upper = 350000
          ,
            RefVol10_Lower = 0
          ,

            /// <summary>
            /// Offset limits: 5000 is index 50 in any offset table, 10000 is index 100 and 20000 is
            /// index 200.
            /// </summary>
            VolOffset1_Upper = 5000
          ,
            VolOffset1_Lower = 0
          ,

            VolOffset2_Upper = 5000
          ,
            VolOffset2_Lower = 0
          ,

            VolOffset3_Upper = 10000
          ,
            VolOffset3_Lower = 0
          ,

            VolOffset4_Upper = 20000
          ,
            VolOffset4_Lower = 0
          ,

            VolOffset5_Upper = 20000
          ,
            VolOffset5_Lower = 0
          ,

            VolOffset6_Upper = 20000
          ,
            VolOffset6_Lower = 0
        };
        #endregion
        /// <summary>
        /// Public nested enum passed as int to getVolOffset and setVolOffset; members after the
        /// first take consecutive values, so DRAMCMDVoltage is 14400001 and RingDownBinVoltage is
        /// 14400005.
        /// </summary>
        public enum VOLOFFSET_TYPE
        {
            VddqControl = 14400000,
            DRAMCMDVoltage,
            CPULLCVoltage,
            MCCVoltage,
            CWVVoltage,
            RingDownBinVoltage
        }
    }
}
