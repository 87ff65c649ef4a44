/*
 * Acts as the board-specific backend behind the Mainboard base class: it reports temperatures, fan
 * readings, voltage settings and the memory clock, and writes voltage settings over SMBus. The
 * constructor fills the lookup tables in vt concurrently; each value list (Vol1, Vol4, DDRRef and
 * so on, in units of 1/100000 V) is index-aligned with a matching ...ToSMBVal list that holds the
 * raw code for the same step. getVolCount turns a value list into display strings, getVol reads a
 * raw code and finds its index with IndexOf, and setVol turns an index back into a code and writes
 * it; getVolDefault, IsWarningLevel and getWarningLevel answer with indexes into the same lists.
 * SystemInfor labels gate reads, writes and table builds, and an empty string makes an item count
 * as absent. Readings are cached in m_ fields and refreshed only when bHWAction is true, while
 * Class_HWMonitor supplies the integer item codes that every switch here uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Threading.Tasks;


namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Maps the Class_HWMonitor item codes onto this board's devices. Voltage values in vt are
    /// longs in 1/100000 V, so 125000 is shown as "1.2500" and returned by getVol as 1.25. In Vol1
    /// and Vol2, -1 marks the Auto entry, which the builders add first, at index 0.
    /// </summary>
    class MS7C02_1 : Mainboard
    {
        /// <summary>
        /// Warning thresholds, in the same 1/100000 V units as the vt value lists, except FSB_Upper
        /// and FSB_Lower, which are matched directly against vt.FSB entries. IsWarningLevel
        /// compares table entries with the _Upper values, and getWarningLevel turns thresholds into
        /// table indexes. Vol5_Lower and Vol6_Lower are the only lower bounds that getWarningLevel
        /// turns into a minimum index.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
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
            RefVol10_Lower = 0
        }

        /// <summary>
        /// SMBus device addresses (_SLV) paired with the register numbers (_PORT) passed as the
        /// second argument to Class_MSISMBService.ByteRead and ByteWrite. C# lets enum members
        /// share a value, so VOL1_SLV and VOL2_SLV are both 0x40: the same device is reached
        /// through different registers. Casting a member to int yields only the number.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,

            /* Voltage Device Address */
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
            VOL6_SLV = 0xff,
            VOL6_PORT = 0xff,
            /* Voltage Device Address */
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
            REFVOL6_SLV = 0xff,
            REFVOL6_PORT = 0xff,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2a,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a
        };
        /// <summary>
        /// Text that getVol uses as the second GPU clock source when the CMOS divisor is unusable.
        /// It starts empty, and while it stays empty that path falls through to getIGDFrequency().
        /// </summary>
        string GPUEngine = "";
        /// <summary>
        /// Set inside the thisLock block so that buildVolTable4 fills Vol4 and Vol4ToSMBVal on its
        /// first call only. The DRAM voltage build and buildRefVolTable2 both call it, and both can
        /// run at the same time from the constructor's parallel loop.
        /// </summary>
        bool bBuildVol4 = false;
        /// <summary>
        /// Guards bBuildVol4 and the Vol4 appends. A thread that waits on the lock returns only
        /// after the other thread has finished the whole table, so its caller can index Vol4 right
        /// away.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// Builds all tables first and then picks the temperature sources. The order matters:
        /// getVol, setVol and the warning methods index the vt lists directly, and those lists are
        /// empty until buildTable has filled them.
        /// </summary>
        public MS7C02_1()
        {
            // The INI file holds the [VOL] CPU key. setVol writes it as "on", and getVol checks it
            // to choose between the BIOS values and the SMBus readback for the core voltage.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Runs buildTable for item codes 0 to 31 on pool threads; in Class_HWMonitor that
            // range spans TYPE_REF_VOLTAGE2 (0) to TYPE_VDDG (31). The cases fill different vt
            // lists, except that code 0 (through buildRefVolTable2) and code 29 (DRAM voltage)
            // both reach buildVolTable4, which is why that method locks. The iterations finish in
            // no fixed order, and the log line casts the code to SYSTEMINFOR only to print a name.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });
            // Only the low nibble of the CPU fan mode picks the CPU temperature source. A value of
            // 2 selects 0x91 and 8 selects 0x09; any other value leaves nCPUtemp unchanged.
            // getTemp applies its Summit and Pinnacle offsets only when the source is 0x09.
            byte nCPUFanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank);
            switch (nCPUFanMode & (byte)0x0f)
            {
                case 2:
                    nCPUtemp = 0x91;
                    break;
                case 8:
                    nCPUtemp = 0x09;
                    break;
            }
            // Fixed sources that getTemp passes to hw_GetnVolt: nNBtemp for TEMP_PCIE and
            // nSystemp2 for TEMP_PCH.
            nNBtemp = 0x92;
            nSystemp2 = 0x94;
        }
        /// <summary>
        /// Returns one temperature by item code. With bHWAction false it returns the cached m_
        /// field from the last hardware read. With bHWAction true it first refreshes that field,
        /// but only if the matching SystemInfor label is non-empty. TEMP_CPU_CORE0 and TEMP_TJMAX
        /// ignore bHWAction and are read live every time, and an unknown code returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int temp = 0;
            switch (Temp)
            {
                /* CPU Temprture */
                case Class.Class_HWMonitor.TEMP_CPU:
                    if (bHWAction)
                    {
                        // An empty label marks the sensor as absent, so m_CPUTemp keeps the value
                        // it already held.
                        if (SystemInfor((int)SYSTEMINFOR.SI_TEMPERATURE_CPU) != "")
                        {
                            m_CPUTemp = (int)Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                            // Readings of 0 and 255 are treated as no reading. The value then
                            // comes from the CPU service as Tjmax minus getCPUCoreTemp(); for
                            // example, 95 and 30 give 65.
                            if ((m_CPUTemp == 0) || (m_CPUTemp == 255))
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                            // Per-family offsets on the reading. The branches are tested in order,
                            // so only the first matching family applies. Example: with a real name
                            // containing "Summit", source 0x09 and a market name containing
                            // "1600X", a reading of 60 becomes 40 whatever the TDP; a TDP of 95
                            // also subtracts 20 unless the market name contains "PRO 1700X". With
                            // "Pinnacle", source 0x09 and a TDP of 105, 60 becomes 50.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                            {
                                if (nCPUtemp == 0x09)
                                {
                                    if ((MOTHERBOARD_VARIABLE.CPUTDP == 95 && !m_CPU_MARKET_NAME.Contains("PRO 1700X")) || m_CPU_MARKET_NAME.Contains("1600X"))
                                        m_CPUTemp -= 20;
                                }
                            }
                            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                            {
                                if (nCPUtemp == 0x09)
                                {
                                    if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                        m_CPUTemp -= 10;
                                }
                            }
                            else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                            {
                                m_CPUTemp -= MOTHERBOARD_VARIABLE.CPUTDP == 140 ? 10 : 27;
                            }
                        }
                    }
                    temp = m_CPUTemp;
                    break;
                case Class.Class_HWMonitor.TEMP_CPU2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SI_TEMPERATURE_CPU2) != "")
                        {
                            m_CPUTemp2 = (int)Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                            if ((m_CPUTemp2 == 0) || (m_CPUTemp2 == 255))
                                m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    temp = m_CPUTemp2;
                    break;
                case Class.Class_HWMonitor.TEMP_SYS:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SI_TEMPERATURE_SYS) != "")
                        {
                            // The reading is cut to a byte, and 0xFF is not stored, so a 0xFF
                            // reading keeps showing the previous m_SYSTemp. The PCIe, PCH, VRM and
                            // SYS2 sensors below follow the same pattern with their own fields.
                            byte temp_sys = (byte)Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                            m_SYSTemp = temp_sys < 0xff ? temp_sys : m_SYSTemp;
                        }
                    }
                    temp = m_SYSTemp;
                    break;
                case Class.Class_HWMonitor.TEMP_PCIE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SI_TEMPERATURE_PCIE) != "")
                        {
                            byte temp_pcie = (byte)Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            m_NBTemp = temp_pcie < 0xff ? temp_pcie : m_NBTemp;
                        }
                    }
                    temp = m_NBTemp;
                    break;
                case Class.Class_HWMonitor.TEMP_PCH:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SI_TEMPERATURE_PCH) != "")
                        {
                            byte temp_pch = (byte)Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = temp_pch < 0xff ? temp_pch : m_SYSTemp2;
                        }
                    }
                    temp = m_SYSTemp2;
                    break;
                case Class.Class_HWMonitor.TEMP_PCIE2:
                    if (bHWAction)
                    {
                        // TEMP_PCIE2 and TEMP_PCH2 are gated by the SI_TEMPERATURE_VRM1 and
                        // SI_TEMPERATURE_VRM2 labels. They read through hw7_GetTemperature with
                        // arguments 0 and 1 instead of hw_GetnVolt.
                        if (SystemInfor((int)SYSTEMINFOR.SI_TEMPERATURE_VRM1) != "")
                        {
                            byte temp_vrm1 = (byte)Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                            m_SYSTemp3 = temp_vrm1 < 0xff ? temp_vrm1 : m_SYSTemp3;
                        }
                    }
                    temp = m_SYSTemp3;
                    break;
                case Class.Class_HWMonitor.TEMP_PCH2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SI_TEMPERATURE_VRM2) != "")
                        {
                            byte temp_vrm2 = (byte)Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                            m_SYSTemp4 = temp_vrm2 < 0xff ? temp_vrm2 : m_SYSTemp4;
                        }
                    }
                    temp = m_SYSTemp4;
                    break;
                case Class.Class_HWMonitor.TEMP_SYS2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SI_TEMPERATURE_SYS2) != "")
                        {
                            byte temp_sys2 = (byte)Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = temp_sys2 < 0xff ? temp_sys2 : m_SYSTemp5;
                        }
                    }
                    temp = m_SYSTemp5;
                    break;
                // Both values come straight from the CPU service on every call, with no caching
                // and no SystemInfor gate.
                case Class.Class_HWMonitor.TEMP_CPU_CORE0:
                    temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case Class.Class_HWMonitor.TEMP_TJMAX:
                    temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return temp;
        }
        /// <summary>
        /// Derives the memory clock from the CPU's memory clock code and the base clock blck, and
        /// also returns the multiplier through ratio. The Bristol branch reads the code from PCI
        /// configuration space; every other CPU reads it from the SMU. Each code maps to a ratio
        /// and to one of two formulas. A code missing from the Bristol table leaves ratio untouched
        /// and returns 0, and any exception inside either switch also returns 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int Frequency = 0;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] regs = new uint[4];
                uint cpuId = 0;
                int cpuGen = 0;
                // CPUID leaf 1. Masking EAX with 0x0FF0FF0 keeps the family and model fields and
                // drops the stepping, so 0x610F30 matches every stepping of that part. If regs is
                // null, cpuId stays 0 and cpuGen stays 0. Of the cpuGen values, only 2 changes
                // what is read below.
                Class_MSICPUService.CPUID(ref regs, 0x1);
                if (regs != null)
                {
                    cpuId = regs[0] & 0x0FF0FF0;
                }
                if (cpuId == 0x610F00)
                {
                    cpuGen = 1;
                }
                else if (cpuId == 0x610F30)
                {
                    cpuGen = 2;
                }
                else if (cpuId == 0x630F00 || cpuId == 0x630F80)
                {
                    cpuGen = 3;
                }
                else if (cpuId == 0x700F00)
                {
                    cpuGen = 4;
                }
                // Reads the register at readPCICFG(0, 1, 24, 0x10C), masks it and writes it back.
                // The & 0xF8 keeps only bits 3 to 7 of the value read. Bits 0 to 2 are then set to
                // 1 or 3 before the fallback reads, and each write is made before the read from
                // the second function that follows it.
                uint data32 = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C);
                data32 &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, data32);
                uint cpuFids = 0;
                // The low five bits are the memory clock code. A zero code triggers one retry:
                // cpuGen 2 sets bit 0 of the 0x10C value and reads offset 0x194, while every other
                // generation sets bits 0 and 1 and reads 0x094 again. The retry result is masked
                // to five bits the same way.
                cpuFids = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x094) & 0x1f;
                if (cpuFids == 0x0)
                {
                    if (cpuGen == 2)
                    {
                        data32 |= 0x000001;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, data32);
                        cpuFids = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194);
                    }
                    else
                    {
                        data32 |= 0x000003;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, data32);
                        cpuFids = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x094);
                    }
                    cpuFids &= 0x1f;
                }
                try
                {
                    switch (cpuFids)
                    {
                        case 0x2:
                            ratio = 1;
                            // Form A with ratio 1: blck 100 gives 200.
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x4:
                            ratio = 2.5;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x6:
                            ratio = 4;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0xA:
                            ratio = 4;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0xE:
                            ratio = 5;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x1A:
                            ratio = 8;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                    }
                }
                catch
                { Frequency = 0; }
            }
            else /* AMD RYZEN */
            {
                // Reads the code from SMU address 0x50200 and keeps its low seven bits; a zero
                // result falls back to address 0x150200. Any code not listed, including zero from
                // both reads, lands in default.
                uint cpuFids = 0;
                cpuFids = Class_MSICPUService.READ_SMU(0x50200) & 0x7F;
                if (cpuFids == 0x0)
                {
                    cpuFids = Class_MSICPUService.READ_SMU(0x150200) & 0x7F;
                }
                try
                {
                    switch (cpuFids)
                    {
                        case 0x14:
                            ratio = 5;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x18:
                            ratio = 8;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x1C:
                            ratio = 7;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x20:
                            ratio = 8;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        // Form A: ratio 12 at blck 100 gives 12 * 2 * 100 = 2400.
                        case 0x24:
                            ratio = 12;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x28:
                            ratio = 10;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2A:
                            ratio = 14;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x2B:
                            ratio = 10.75;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2C:
                            ratio = 11;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2D:
                            ratio = 15;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x2E:
                            ratio = 11.5;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2F:
                            ratio = 11.75;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x30:
                            ratio = 16;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x33:
                            ratio = 17;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x34:
                            ratio = 13;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x36:
                            ratio = 18;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75; ;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x38:
                            ratio = 14;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x39:
                            ratio = 19;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x3A:
                            ratio = 14.5;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3C:
                            ratio = 20;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3F:
                            ratio = 21;
                            Frequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        // An unlisted code is reported as ratio 8 with form B, which gives (213328
                        // + 5) * 100 / 10000 = 2133 at blck 100.
                        default:
                            ratio = 8;
                            Frequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                { Frequency = 0; }
            }
            return Frequency;
        }
        /// <summary>
        /// Fills csItem with display strings for one item's table and returns how many it wrote.
        /// csItem is cleared first, and Insert(i, ...) with a rising i appends in table order, so
        /// csItem[i] matches the table index i that getVol and setVol use. Codes with an empty case
        /// leave csItem empty and return 0. string.Format uses the current culture, so the decimal
        /// separator can differ between systems.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            String strV;
            switch (Vol)
            {
                case Class.Class_HWMonitor.TYPE_GPUCLK:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // GPU ratios show one decimal, CPU multipliers two (for example "36.00"),
                        // and FSB entries one.
                        strV = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_CPUCLK:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        strV = String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_FSB:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        strV = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_VID:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // -1 is the Auto entry and is shown with the localized m_Auto resource;
                        // FindResource throws if that key is missing from the application
                        // resources. Other entries are divided by 100000.0, so 125000 becomes
                        // "1.2500".
                        if (vt.Vol1[i] == -1)
                            strV = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strV = string.Format("{0:0.0000}", (vt.Vol1[i] / 100000.0));
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_NB_CPU_VID:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            strV = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strV = string.Format("{0:0.0000}", (vt.Vol2[i] / 100000.0));
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        strV = string.Format("{0:0.0000}", (vt.Vol3[i] / 100000.0));
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        strV = string.Format("{0:0.0000}", (vt.Vol4[i] / 100000.0));
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        strV = string.Format("{0:0.0000}", (vt.Vol5[i] / 100000.0));
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_VDDG:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        strV = string.Format("{0:0.0000}", (vt.Vol6[i] / 100000.0));
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        strV = string.Format("{0:0.0000}", (vt.DDRRef[i] / 100000.0));
                        csItem.Insert(i, strV);
                    }
                    break;
                // Both DRAM channels share the DDRRef2 table, so index i means the same voltage
                // for A and B. Likewise, TYPE_REF_VOLTAGE4 and TYPE_REF_VOLTAGE6 to 10 below reuse
                // DDRRef.
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE2:
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE3:
                    count = vt.DDRRef2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        strV = string.Format("{0:0.0000}", (vt.DDRRef2[i] / 100000.0));
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE4:
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE6:
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE7:
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE8:
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE9:
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE10:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        strV = string.Format("{0:0.0000}", (vt.DDRRef[i] / 100000.0));
                        csItem.Insert(i, strV);
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE5:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            strV = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strV = string.Format("{0:0.0000}", (vt.DDRRef5[i] / 100000.0));
                        csItem.Insert(i, strV);
                    }
                    break;
                /* FAN Control */
                case Class.Class_HWMonitor.TYPE_FANOUT1:
                case Class.Class_HWMonitor.TYPE_FANOUT2:
                case Class.Class_HWMonitor.TYPE_FANOUT3:
                case Class.Class_HWMonitor.TYPE_FANOUT4:
                case Class.Class_HWMonitor.TYPE_FANOUT5:
                case Class.Class_HWMonitor.TYPE_FANOUT6:
                    // Fan outputs copy the shared csFanCtl strings ("100" down to "25"), but count
                    // is not updated, so the method returns 0 for them. The number of entries is
                    // available from csItem.Count.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                case Class.Class_HWMonitor.TYPE_NA:
                    break;
                case Class.Class_HWMonitor.TYPE_OPERATION:
                    break;

                case Class.Class_HWMonitor.TYPE_DRAM_TIMING_FINE:
                    break;
                case Class.Class_HWMonitor.TYPE_TRFC:
                    break;
                case Class.Class_HWMonitor.TYPE_DATA_DRIVE:
                    break;
                case Class.Class_HWMonitor.TYPE_CTRL_DRIVE:
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE1:
                    break;
            }
            return count;
        }
        /// <summary>
        /// Reads one setting or sensor by item code and returns val / 100000, so table values come
        /// back in volts. pos1 is reset to 0, then set to the table index found for the raw code,
        /// or -1 when IndexOf finds nothing. It stays 0 when the label is empty, when bHWAction is
        /// false, or when the case does no lookup. With bHWAction false, every case returns its
        /// cached m_ field without touching hardware.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float val = 0;
            byte volVal = 0x00;
            switch (Vol)
            {
                case Class.Class_HWMonitor.TYPE_GPUCLK:
                    if (bHWAction)
                    {
                        // Uses three sources in order: a divisor from getCMOSFunc, then the
                        // GPUEngine text, then getIGDFrequency(). Any exception on the way, such
                        // as a parse failure, stores 0.
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_GPUCLK) != "")
                        {
                            try
                            {
                                string szValue = "";
                                // The return value of getCMOSFunc is the divisor i; 127 and values
                                // of 0 or below skip the calculation. The szValue it fills is
                                // overwritten right away with GPUEngine.
                                int i = getCMOSFunc(2, ref szValue);
                                szValue = GPUEngine;
                                if ((i != 127) && (i > 0))
                                {
                                    uint[] regs = new uint[4];
                                    Class_MSICPUService.CPUID(ref regs, 0x1);
                                    int cpuGen = 0;
                                    uint cpuId = 0;
                                    if (regs != null)
                                    {
                                        cpuId = regs[0x0] & 0x0FF0FF0;
                                    }
                                    if (cpuId == 0x610F00)
                                    {
                                        cpuGen = 1;
                                    }
                                    else if (cpuId == 0x610F30)
                                    {
                                        cpuGen = 2;
                                    }
                                    else if (cpuId == 0x630F00 || cpuId == 0x630F80)
                                    {
                                        cpuGen = 3;
                                    }
                                    else if (cpuId == 0x700F00)
                                    {
                                        cpuGen = 4;
                                    }
                                    else cpuGen = 0;

                                    // The VCO frequency is bits 13 to 18 of the SMU value at
                                    // 0xC001400C, plus 16, times the CPU clock. A field of 32 with
                                    // a clock of 100 gives 48 * 100 = 4800.
                                    uint msrAddress = 0xC001400C;
                                    uint msrValue = (Class_MSICPUService.READ_SMU(msrAddress) >> 13) & 0x3F;
                                    float fVcoFreq = (msrValue + 0x10) * (float)getCPUClock(true);

                                    uint divisorCtrlTemp = 0;

                                    divisorCtrlTemp = (Class_MSICPUService.READ_SMU(0xC00160D8) & 0xFE000000) >> 25;

                                    // Divides by i * 25 at a scale of 100 and rounds half up. With
                                    // 4800 and i = 7: 48000000 / 175 = 274285; the remainder 85 is
                                    // at least 50, so 100 is added, and 274385 / 100 gives 2743,
                                    // which is 4800 * 4 / 7 = 2742.86 rounded. The int cast
                                    // applies to fVcoFreq before the multiply, so its fraction is
                                    // dropped first.
                                    int temp = (int)fVcoFreq * 10000 / (i * 25);
                                    if (temp % 100 >= 50) /* Round */
                                        temp += 100;
                                    temp /= 100;
                                    m_GPUFrequency = temp * VOLT_UNIT;
                                }
                                else if ((szValue != (string)Application.Current.FindResource("m_Auto")) && (szValue != ""))
                                {
                                    szValue = szValue.Replace("MHz", "");
                                    m_GPUFrequency = float.Parse(szValue) * 100000;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                            }
                            catch { m_GPUFrequency = (float)0.0; }
                        }
                    }
                    val = m_GPUFrequency;
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_VID:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_CPU_VID) != "")
                        {
                            // Until setVol has written "on" to [VOL] CPU, the core voltage comes
                            // from the BIOS values when MOTHERBOARD_VARIABLE.bSupportRaven is set,
                            // and is Auto otherwise. Once the key is "on", the value is read back
                            // from device VOL1_SLV over SMBus.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // Captured before bFirstGetVol is cleared, so the times-10 retry
                                // below knows whether this call's m_Vol1 came from the BIOS.
                                bool bBIOSRead = bFirstGetVol;
                                if (MOTHERBOARD_VARIABLE.bSupportRaven)
                                {
                                    if (bFirstGetVol)
                                    {
                                        List<String> csTemp = new List<String>();
                                        bool bVal = false, bVal1 = false, bVal2 = false, bVal3 = false, bVal4 = false, bVal5 = false, bVal6 = false;
                                        string szValue1 = "0", szValue2 ="0", szValue3 = "0", szValue4 ="0", szValue5 ="0", szValue6 ="0", szValue7 = "0";
                                        // Asks the BIOS data service for the "Override CPU Core
                                        // Voltage" item first. If that sets bVal3, slots 2 to 4 of
                                        // the override are read too; otherwise slots 1 to 3 of
                                        // "CPU Core Voltage" are read. Strings that are not read
                                        // stay "0", which the chain below skips.
                                        szValue4 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bVal3, "", "", 1);
                                        // A thread joining itself with a timeout cannot finish
                                        // first, so this simply blocks for 50 ms. The BIOS path
                                        // therefore holds up the caller for about 150 ms, or 300
                                        // ms in the other branch with its 100 ms waits.
                                        Thread.CurrentThread.Join(50);
                                        if (bVal3)
                                        {
                                            szValue5 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bVal4, "false", "false", 2);
                                            Thread.CurrentThread.Join(50);
                                            szValue6 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bVal5, "false", "false", 3);
                                            Thread.CurrentThread.Join(50);
                                            szValue7 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bVal6, "false", "false", 4);
                                        }
                                        else
                                        {
                                            szValue1 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref bVal, "", "", 1);
                                            Thread.CurrentThread.Join(100);
                                            szValue2 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref bVal1, "false", "false", 2);
                                            Thread.CurrentThread.Join(100);
                                            szValue3 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref bVal2, "false", "false", 3);
                                            Thread.CurrentThread.Join(100);
                                        }
                                        // When any read reported success, the first value from
                                        // szValue1 to szValue7 that is neither "0" nor "Auto" is
                                        // taken times 10. If none qualifies, or no read succeeded,
                                        // m_Vol1 is 0, which matches no Vol1 entry and leaves pos1
                                        // at -1.
                                        if (bVal || bVal1 || bVal2 || bVal3 || bVal4 || bVal5 || bVal6)
                                        {
                                            if (!szValue1.Equals("0") && !szValue1.Equals("Auto"))
                                                m_Vol1 = (Class_LogMessage.StringToInt(szValue1) * 10);
                                            else if (!szValue2.Equals("0") && !szValue2.Equals("Auto"))
                                                m_Vol1 = (Class_LogMessage.StringToInt(szValue2) * 10);
                                            else if (!szValue3.Equals("0") && !szValue3.Equals("Auto"))
                                                m_Vol1 = (Class_LogMessage.StringToInt(szValue3) * 10);
                                            else if (!szValue4.Equals("0") && !szValue4.Equals("Auto"))
                                                m_Vol1 = (Class_LogMessage.StringToInt(szValue4) * 10);
                                            else if (!szValue5.Equals("0") && !szValue5.Equals("Auto"))
                                                m_Vol1 = (Class_LogMessage.StringToInt(szValue5) * 10);
                                            else if (!szValue6.Equals("0") && !szValue6.Equals("Auto"))
                                                m_Vol1 = (Class_LogMessage.StringToInt(szValue6) * 10);
                                            else if (!szValue7.Equals("0") && !szValue7.Equals("Auto"))
                                                m_Vol1 = (Class_LogMessage.StringToInt(szValue7) * 10);
                                            else
                                                m_Vol1 = 0;
                                        }
                                        else
                                            m_Vol1 = 0;
                                        // Cleared so the slow BIOS path runs once per object.
                                        // Later calls keep the cached m_Vol1 and only repeat the
                                        // lookup.
                                        bFirstGetVol = false;
                                    }
                                }
                                else
                                    m_Vol1 = -1;

                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                // A BIOS value read on this call that misses the table is scaled
                                // by 10 once more. If StringToInt returns 1250, the first step
                                // gives 12500, which is not in Vol1; 125000 is then found at index
                                // 29 (90000 plus 28 steps of 1250).
                                if (bBIOSRead && (m_Vol1 > 0) && (pos1 < 0))
                                {
                                    m_Vol1 *= 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                            else
                            {
                                // Bit 5 of register 0x00 on VOL1_SLV tells whether a manual value
                                // is active: SetVCore sets it for pos > 0 and clears it for Auto.
                                // When it is set, register VOL1_PORT holds the code, which is
                                // looked up in Vol1ToSMBVal; for example, 0x30 (48) is index 29,
                                // 125000. A code not in the table leaves m_Vol1 unchanged and pos1
                                // at -1.
                                volVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                                volVal &= 0x20;
                                if ((volVal >> 5) == 0x01)
                                {
                                    volVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                    pos1 = vt.Vol1ToSMBVal.IndexOf(volVal);
                                    if ((pos1 >= 0) && (pos1 < vt.Vol1.Count()))
                                        m_Vol1 = vt.Vol1[pos1];
                                }
                                else
                                {
                                    m_Vol1 = -1;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                        }
                    }
                    val = m_Vol1;
                    break;
                case Class.Class_HWMonitor.TYPE_NB_CPU_VID:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_NB_CPU_VID) != "")
                        {
                            // Uses the same bit-5 scheme as the core voltage, but in register 0x20
                            // of VOL2_SLV. Vol2 index k (k ≥ 1) pairs code 104 - 2 * (k - 1) with
                            // the value 90000 + 1250 * (k - 1).
                            volVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                            volVal &= 0x20;
                            if ((volVal >> 5) == 0x01)
                            {
                                volVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                                pos1 = vt.Vol2ToSMBVal.IndexOf(volVal);
                                if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                                    m_Vol2 = vt.Vol2[pos1];
                            }
                            else
                                m_Vol2 = -1;
                        }
                    }
                    val = m_Vol2;
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05) != "")
                        {
                            volVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // A read of 0x80 is looked up as 0x00. Code 0 is the default VDDP
                            // entry: 105000, or 90000 when the real CPU name contains Raven or
                            // Picasso.
                            if (volVal == 0x80)
                                volVal = 0x00;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(volVal);
                            if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    val = m_Vol3;
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE) != "")
                        {
                            volVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // Here the remap goes the other way: a read of 0x00 is looked up as
                            // 0x80 (128), which is index 41, 121000, the default that
                            // getVolDefault reports. setVol writes code 128 unchanged for that
                            // index.
                            if (volVal == 0x00)
                                volVal = 0x80;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(volVal);
                            if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    val = m_Vol4;
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE) != "")
                        {
                            volVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (volVal == 0x80)
                                volVal = 0x00;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(volVal);
                            if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    val = m_Vol5;
                    break;
                case Class.Class_HWMonitor.TYPE_VDDG:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_VDDG) != "")
                        {
                            // hw_getVRAM returns the index itself rather than a raw code, so it is
                            // used directly as the Vol6 position. A value outside 0 to
                            // Vol6.Count() - 1 leaves m_Vol6 unchanged but still lands in pos1.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    val = m_Vol6;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE) != "")
                        {
                            // A read of 0x80 is looked up as 0x00, which is DDRRef index 126,
                            // 250000.
                            volVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (volVal == 0x80)
                                volVal = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(volVal);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    val = m_RefVol1;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE2) != "")
                        {
                            // A read of 0x00 is looked up as 0x80, the code that setVol turns into
                            // 0 when writing. Code 128 always stands for half the DRAM voltage
                            // read at startup, so with 121000 it is index 97, 60500.
                            volVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (volVal == 0x00)
                                volVal = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(volVal);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    val = m_RefVol2;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE3) != "")
                        {
                            volVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (volVal == 0x00)
                                volVal = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(volVal);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    val = m_RefVol3;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE4) != "")
                        {
                            volVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            // TYPE_REF_VOLTAGE4 and TYPE_REF_VOLTAGE6 look up a read of 0x40 as
                            // 0x00 in DDRRef; code 0 is index 126, 250000.
                            if (volVal == 0x40)
                                volVal = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(volVal);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    val = m_RefVol4;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE5:
                    if (bHWAction)
                    {
                        // No read is made for TYPE_REF_VOLTAGE5, so the cached m_RefVol5 is
                        // returned as it is.
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE5) != "")
                        {
                        }
                    }
                    val = m_RefVol5;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE6) != "")
                        {
                            volVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (volVal == 0x40)
                                volVal = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(volVal);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }
                    val = m_RefVol6;
                    break;
                /* HWMONITOR */
                case Class.Class_HWMonitor.TYPE_CPUFANSPEED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_CPUFANSPEED) != "")
                        {
                            // The fan items scale their raw reading by 100 before the shared
                            // division by 100000, so the caller receives the reading divided by
                            // 1000.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                        }
                    }
                    val = m_HWVol1 * 100f;
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFANSPEED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_SYSFANSPEED) != "")
                        {
                            // Retries while the reading is 0 or less, for at most seven reads. acc
                            // runs from 0 to 6, and the read at acc 6 breaks out whatever it
                            // returned, so a channel that keeps reading 0 costs seven reads and
                            // stores 0.
                            int acc = 0;
                            do
                            {
                                // This reading and the TYPE_SYSFANSPEEDD3 reading are doubled
                                // before scaling. TYPE_WATERPUMPSPEED reads the same source 0x8c
                                // as TYPE_SYSFANSPEEDD3 but without the doubling.
                                // TYPE_SYSFAN4SPEED and TYPE_SYSFAN5SPEED both read 0x86.
                                m_HWVol2 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2f;
                                if (acc > 5)
                                {
                                    break;
                                }
                                acc++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    val = m_HWVol2 * 100f;
                    break;
                case Class.Class_HWMonitor.TYPE_WATERPUMPSPEED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_WATERPUMPSPEED) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                                if (acc > 5)
                                {
                                    break;
                                }
                                acc++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    val = m_HWVol3 * 100f;
                    break;
                case Class.Class_HWMonitor.TYPE_EXTFANSPEED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_EXTFANSPEED) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                                if (acc > 5)
                                {
                                    break;
                                }
                                acc++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    val = m_HWVol4 * 100f;
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFANSPEEDD3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_SYSFANSPEEDD3) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol5 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c) * 2f;
                                if (acc > 5)
                                {
                                    break;
                                }
                                acc++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    val = m_HWVol5 * 100f;
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFAN4SPEED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_SYSFAN4SPEED) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (acc > 5)
                                {
                                    break;
                                }
                                acc++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    val = m_HWVol6 * 100f;
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFAN5SPEED:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.Class_HWMonitor.TYPE_SYSFAN5SPEED) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (acc > 5)
                                {
                                    break;
                                }
                                acc++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    val = m_HWVol7 * 100f;
                    break;
                // Threshold and timing items have no reading here; val stays 0, so they return 0.
                case Class.Class_HWMonitor.TYPE_CPUFANTHRESHOLD:
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFANTHRESHOLD:
                    break;
                case Class.Class_HWMonitor.TYPE_WATERPUMPTHRESHOLD:
                    break;
                case Class.Class_HWMonitor.TYPE_EXTFANTHRESHOLD:
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFAND3THRESHOLD:
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFAN4THRESHOLD:
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFAN5THRESHOLD:
                    break;

                case Class.Class_HWMonitor.TYPE_NA:
                    break;
                case Class.Class_HWMonitor.TYPE_OPERATION:
                    break;

                case Class.Class_HWMonitor.TYPE_DRAM_TIMING_FINE:
                    break;
                case Class.Class_HWMonitor.TYPE_TRFC:
                    break;
                case Class.Class_HWMonitor.TYPE_DATA_DRIVE:
                    break;
                case Class.Class_HWMonitor.TYPE_CTRL_DRIVE:
                    break;
            }
            // One scaling for every case: 145000 returns 1.45, Auto (-1) returns -0.00001, and an
            // unread 0 returns 0.
            return ((float)val / 100000f);
        }
        /// <summary>
        /// Returns the default position as an index into the item's table, or -1 when the type is
        /// not handled or the default value is missing from the table. The value is a double only
        /// to fit the override; every path stores an int index or -1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double val = -1;
            switch (Vol)
            {
                case Class.Class_HWMonitor.TYPE_CPUCLK:
                    // Index of the CPU's default ratio in Multiplier, the list that
                    // CPU.BuildCPURatioTable filled.
                    val = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_VID:
                    // Auto is the default for both CPU voltages. buildVolTable1 and buildVolTable2
                    // add -1 first, so this is 0 once those tables are built and -1 while they are
                    // empty.
                    val = vt.Vol1.IndexOf(-1L);
                    break;
                case Class.Class_HWMonitor.TYPE_NB_CPU_VID:
                    val = vt.Vol2.IndexOf(-1L);
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05:
                    // Looked up by raw code 0 rather than by value, so the default follows the CPU
                    // family: index 20 (105000) normally, or index 5 (90000) when the name
                    // contains Raven or Picasso.
                    val = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE:
                    // 121000 is the first entry of the second Vol4 segment: index 41, raw code
                    // 128.
                    val = vt.Vol4.IndexOf(121000);
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE:
                    // Code 0 in Vol5ToSMBVal is index 31, 120000, the first entry of its second
                    // segment.
                    val = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case Class.Class_HWMonitor.TYPE_VDDG:
                    // 150000 is Vol6 index 200, where i - 200 is zero: 90000 * 5 / 3 = 150000.
                    val = vt.Vol6.IndexOf(150000);
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE:
                    val = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE2:
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE3:
                    // DDRRef2 holds 12000 to 123500 in steps of 500 whatever the DRAM voltage, so
                    // 60500 is always index 97; only the raw code behind that index changes.
                    val = vt.DDRRef2.IndexOf(60500);
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE4:
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE6:
                    val = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE5:
                    // Code 0 in DDRRef5ToSMBVal; buildRefVolTable5 adds no entries to that list.
                    val = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return val;
        }
        /// <summary>
        /// Tells whether table index pos of an item is at or above its warning threshold. pos must
        /// be a valid index of that table, since the indexer is used without a range check.
        /// TYPE_FSB and unhandled types return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bVal = false;
            switch (Vtype)
            {
                case Class.Class_HWMonitor.TYPE_FSB:
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_VID:
                    // Vol1 warns from 145000 (1.45 V) up, which is index 45 onward; the Auto entry
                    // -1 at index 0 never warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bVal = true;
                    break;
                case Class.Class_HWMonitor.TYPE_NB_CPU_VID:
                    // The literal equals Vol2_Upper. Vol2 tops out at 130000, so no Vol2 entry
                    // reaches it.
                    if (vt.Vol2[pos] >= 999999)
                        bVal = true;
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bVal = true;
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bVal = true;
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE:
                    // An entry warns when it is above 180700, which also puts it above Vol5_Lower.
                    // Code 45 gives 120000 + 45 * 169300 / 127 = 179988 and does not warn; code 46
                    // gives 181321 and does.
                    if ((vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper) && (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Lower))
                        bVal = true;
                    break;
                case Class.Class_HWMonitor.TYPE_VDDG:
                    // ((i - 200) * 400 + 90000) * 5 / 3 first passes 247100 at index 346 (247333);
                    // index 345 gives 246666.
                    if ((vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper) && (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Lower))
                        bVal = true;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE:
                    // DDRRef warns from 280000, which is code 30 at index 156.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bVal = true;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE2:
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE3:
                    // Warns from index 97 (60500) up, because DDRRef2 runs from 12000 to 123500 in
                    // steps of 500.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bVal = true;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE4:
                    // Strictly above 280000 here, so warnings start at index 157, one step later
                    // than for TYPE_REF_VOLTAGE.
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bVal = true;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE5:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bVal = true;
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE6:
                    // TYPE_REF_VOLTAGE6 never warns.
                    bVal = false;
                    break;
            }
            return bVal;
        }
        /// <summary>
        /// Returns the warning range as table indexes through minIndex and maxIndex. For each
        /// voltage, the LINQ query orders the whole table by GetVoltageDiscount(threshold, entry),
        /// takes the first entry, and maps that value back to its index with IndexOf. minIndex is 0
        /// except for DRAM CHA and VDDG, which run the same search on their _Lower threshold. Types
        /// not listed leave both refs as the caller passed them, and First() throws
        /// InvalidOperationException on an empty table.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int index;
            switch (Vtype)
            {
                case Class.Class_HWMonitor.TYPE_FSB:
                    // FSB uses exact matches: the index of 100 as the minimum (or 0 if missing)
                    // and the index of 110 as the maximum (or the last index if missing).
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_VID:
                    {
                        // The chosen value is cast to int before IndexOf; every entry in these
                        // tables fits in an int. Vol1 itself holds 145000, at index 45.
                        index = (int)(from p in vt.Vol1 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p) select p).First();
                        if (vt.Vol1.IndexOf(index) > -1)
                            maxIndex = (vt.Vol1.IndexOf(index));
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_NB_CPU_VID:
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05:
                    {
                        // Vol3_Upper (120000) is index 35 in both layouts: 105000 + 15 * 1000
                        // after 20 upper-segment entries, or 90000 + 30 * 1000 after 5.
                        index = (int)(from p in vt.Vol3 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p) select p).First();
                        if (vt.Vol3.IndexOf(index) > -1)
                            maxIndex = (vt.Vol3.IndexOf(index));
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE:
                    {
                        // 146000 is Vol4 index 66, which is code 153.
                        index = (int)(from p in vt.Vol4 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p) select p).First();
                        if (vt.Vol4.IndexOf(index) > -1)
                            maxIndex = (vt.Vol4.IndexOf(index));
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE:
                    {
                        // Vol5_Lower (81000) is not in Vol5: it lies between 79933 (index 1, code
                        // 158) and 81266 (index 2, code 157), so the minimum index depends on how
                        // GetVoltageDiscount ranks those two.
                        index = (int)(from p in vt.Vol5 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p) select p).First();
                        if (vt.Vol5.IndexOf(index) > -1)
                            maxIndex = (vt.Vol5.IndexOf(index));
                        else
                            maxIndex = 0;
                        index = (int)(from p in vt.Vol5 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p) select p).First();
                        if (vt.Vol5.IndexOf(index) > -1)
                            minIndex = (vt.Vol5.IndexOf(index));
                        else
                            minIndex = 0;
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_VDDG:
                    {
                        // Neither Vol6 threshold appears exactly: 247100 lies between 246666
                        // (index 345) and 247333 (index 346), and 110800 lies between 110666
                        // (index 141) and 111333 (index 142).
                        index = (int)(from p in vt.Vol6 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p) select p).First();
                        if (vt.Vol6.IndexOf(index) > -1)
                            maxIndex = (vt.Vol6.IndexOf(index));
                        else
                            maxIndex = 0;
                        index = (int)(from p in vt.Vol6 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p) select p).First();
                        if (vt.Vol6.IndexOf(index) > -1)
                            minIndex = (vt.Vol6.IndexOf(index));
                        else
                            minIndex = 0;
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE:
                    {
                        // 280000 is index 156 in DDRRef.
                        index = (int)(from p in vt.DDRRef orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                        if (vt.DDRRef.IndexOf(index) > -1)
                            maxIndex = (vt.DDRRef.IndexOf(index));
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE2:
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE3:
                    {
                        // 60500 is index 97 in DDRRef2.
                        index = (int)(from p in vt.DDRRef2 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p) select p).First();
                        if (vt.DDRRef2.IndexOf(index) > -1)
                            maxIndex = (vt.DDRRef2.IndexOf(index));
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE4:
                    {
                        index = (int)(from p in vt.DDRRef orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                        if (vt.DDRRef.IndexOf(index) > -1)
                            maxIndex = (vt.DDRRef.IndexOf(index));
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE5:
                    {
                        index = (int)(from p in vt.DDRRef5 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                        if (vt.DDRRef5.IndexOf(index) > -1)
                            maxIndex = (vt.DDRRef5.IndexOf(index));
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
            }
        }
        /// <summary>
        /// Vol1 starts with the Auto pair (-1, 0xFF), then maps codes 104 down to 0, in steps of 2,
        /// linearly onto 90000 to 155000: 53 steps of 1250, 54 entries in all. Code 102 gives 90000
        /// + |(-2) * 65000 / (-104)| = 91250, and code 0 gives 155000. The arithmetic is done in
        /// long, and each step divides exactly.
        /// </summary>
        void buildVolTable1()
        {
            long vo;
            long vh = 104;
            long vl = 0;
            long vlo = 90000;
            long vlt = 155000;
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xff);
            for (int i = (int)vh; i >= (int)vl; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vo = (vlo + Math.Abs((i - vh) * (vlt - vlo) / (vl - vh)));
                vt.Vol1.Add(vo);
            }
        }
        /// <summary>
        /// Same scheme as Vol1, with codes 104 down to 40 and values 90000 to 130000. That gives 33
        /// steps of 1250 (80000 / 64 per pair of codes) plus Auto, 34 entries in all.
        /// </summary>
        void buildVolTable2()
        {
            long vo;
            long vh = 104;
            long vl = 40;
            long vlo = 90000;
            long vlt = 130000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xff);
            for (int i = (int)vh; i >= (int)vl; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vo = (vlo + Math.Abs((i - vh) * (vlt - vlo) / (vl - vh)));
                vt.Vol2.Add(vo);
            }
        }
        /// <summary>
        /// Two segments, whose shape depends on whether the real CPU name contains Raven or
        /// Picasso. Otherwise, codes 148 down to 129 give 85000 to 104000 in steps of 1000 (20
        /// entries), then codes 0 to 45 give 105000 to 150000 (46 entries). With Raven or Picasso,
        /// codes 133 down to 129 give 85000 to 89000 (5 entries), then codes 0 to 60 give 90000 to
        /// 150000 (61 entries).
        /// </summary>
        void buildVolTable3()
        {
            long vh = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? 133 : 148;
            long vhm = 129;
            long vho = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? 85000 : 85000;
            long vhmt = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? 89000 : 104000;

            long vl = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? 0 : 0;
            long vlm = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? 60 : 45;
            long vlo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? 90000 : 105000;
            long vlt = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? 150000 : 150000;
            long vo;
            // The first segment counts codes downward while values rise; the second counts codes
            // upward from 0.
            for (int i = (int)vh; i >= (int)vhm; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vo = (vho + System.Math.Abs((i - vh) * (vhmt - vho) / (vhm - vh)));
                vt.Vol3.Add(vo);
            }
            for (int i = (int)vl; i <= (int)vlm; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vo = (vlo + System.Math.Abs((i - vl) * (vlt - vlo) / (vlm - vl)));
                vt.Vol3.Add(vo);
            }
        }
        /// <summary>
        /// Fills Vol4 once, under the lock. Codes 41 down to 1 give 80000 to 120000 in steps of
        /// 1000 (41 entries), and codes 128 to 207 give 121000 to 200000 (80 entries), 121 in all.
        /// Codes 42 to 127 have no entry, so getVol finds no index for them.
        /// </summary>
        void buildVolTable4()
        {
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    for (int i = 41; i >= 1; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add((80000 + Math.Abs((i - 41) * (120000 - 80000) / (1 - 41))));
                    }
                    for (int i = 128; i <= 207; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add((121000 + Math.Abs((i - 128) * (200000 - 121000) / (207 - 128))));
                    }
                }
            }
        }
        /// <summary>
        /// Codes 159 down to 129 cover 78600 to 118600 (31 entries), and codes 0 to 127 cover
        /// 120000 to 289300 (128 entries). The steps are not whole numbers, so integer division
        /// truncates: code 158 gives 78600 + 40000 / 30 = 79933, and code 1 gives 120000 + 169300 /
        /// 127 = 121333.
        /// </summary>
        void buildVolTable5()
        {
            for (int i = 159; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add((78600 + Math.Abs((i - 159) * (118600 - 78600) / (129 - 159))));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add((120000 + Math.Abs((i) * (289300 - 120000) / (127))));
            }
        }
        /// <summary>
        /// Builds 508 entries with no code list. Entry i is ((i - 200) * 400 + 90000) * 5 / 3 in
        /// long arithmetic, so index 0 is 16666, index 200 is 150000 and index 507 is 354666.
        /// Truncation makes the steps alternate between 666 and 667. getVol uses the result of
        /// hw_getVRAM directly as an index into this list.
        /// </summary>
        void buildVolTable6()
        {
            long vo;
            for (int i = 0; i < 508; i++)
            {
                vo = ((i - 200) * 400L + 90000L) * 5 / 3;
                vt.Vol6.Add(vo);
            }
        }
        /// <summary>
        /// Builds one vt table or string list for an item code. It is called only from the
        /// constructor's parallel loop, so different cases can run at the same time. Voltage tables
        /// are built only when SystemInfor gives the item a label; for example, the VDDP table is
        /// built only for Bristol, Raven or Picasso names.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case Class.Class_HWMonitor.TYPE_GPUCLK:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case Class.Class_HWMonitor.TYPE_CPUCLK:
                    // The flag passed to BuildCPURatioTable is whether SI_MARKETNAME_CPU, which
                    // SystemInfor answers with sMB, equals "Z68" after ToUpper.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.SI_MARKETNAME_CPU).ToUpper() == "Z68");
                    break;
                case Class.Class_HWMonitor.TYPE_FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_VID:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_CPU_VID) != "")
                        buildVolTable1();
                    break;
                case Class.Class_HWMonitor.TYPE_NB_CPU_VID:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_NB_CPU_VID) != "")
                        buildVolTable2();
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05) != "")
                        buildVolTable3();
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE) != "")
                        buildVolTable4();
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE) != "")
                        buildVolTable5();
                    break;
                case Class.Class_HWMonitor.TYPE_VDDG:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_VDDG) != "")
                        buildVolTable6();
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE) != "")
                        buildRefVolTable();
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE2:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE2) != "")
                        buildRefVolTable2();
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE3:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE3) != "")
                        buildRefVolTable3();
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE5:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE5) != "")
                        buildRefVolTable5();
                    break;
                case Class.Class_HWMonitor.TYPE_CPUFANTHRESHOLD:
                    // Adds "100 rpm" to "5000 rpm" to csFanThreshold in steps of 100 rpm, 50
                    // strings.
                    for (int i = 1; i <= 50; i++)
                        csFanThreshold.Add(i * 100 + " rpm");
                    break;
                // Both fan output codes add the same four duty strings to the shared csFanCtl list
                // that getVolCount copies out.
                case Class.Class_HWMonitor.TYPE_FANOUT1:
                case Class.Class_HWMonitor.TYPE_FANOUT2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Writes the core voltage: pos 0 selects Auto, and any other pos selects the code at
        /// Vol1ToSMBVal[pos]. Bit 5 of register 0x00 is set for a manual value and cleared with
        /// &amp; 0xDF for Auto, and getVol reads that same bit to decide whether to look the code
        /// up. Register 0x53 of device 0x40 gets 0x5A before the writes and 0xFF after them.
        /// Example: pos 29 sets bit 5 and writes 0x30, which getVol maps back to 125000.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5a);
            byte volVal = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            if (pos > 0)
                volVal |= 0x20;
            else
                volVal &= 0xDF;					// Auto:0x58
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, volVal);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[pos]);       // Auto:0x58
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xff);
        }
        /// <summary>
        /// Same sequence for the NB/SoC voltage on VOL2_SLV, with the mode bit in register 0x20. A
        /// pos k &gt; 0 writes code 104 - 2 * (k - 1).
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5a);
            byte volVal = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                volVal |= 0x20;
            else
                volVal &= 0xDF;					// Auto:0x58
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, volVal);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (pos == 0) ? 0x58 : vt.Vol2ToSMBVal[pos]);       // Auto:0x58
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xff);
        }

        /// <summary>
        /// Writes table index pos of an item as its raw code; pos must be a valid index of that
        /// item's code list. Only CPU_VID and NB_CPU_VID have an Auto position. The other items
        /// write the code at pos directly, except that reference voltages 1 to 3 send a code of 128
        /// as 0.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case Class.Class_HWMonitor.TYPE_CPU_VID:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_CPU_VID) != "")
                    {
                        SetVCore(pos);
                        // Marks the core voltage as set by this tool. From then on getVol uses the
                        // SMBus readback instead of the BIOS values, including in later runs,
                        // because the flag is kept in the INI file.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case Class.Class_HWMonitor.TYPE_NB_CPU_VID:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_NB_CPU_VID) != "")
                        SetNBVol(pos);
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case Class.Class_HWMonitor.TYPE_VDDG:
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE:
                    // hw_setOutputGPIO(1, 3, 1) runs before the label check, so it happens even
                    // when the item has no label. The same call comes before TYPE_REF_VOLTAGE2 and
                    // TYPE_REF_VOLTAGE3.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 1);
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 1);
                    // Code 128 is written as 0, and getVol reads 0 back as 0x80, so the round trip
                    // keeps the index. With DRAM at 121000, index 97 (60500) has code 128, is
                    // written as 0, and reads back as index 97.
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 1);
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE4:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE5:
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE6:
                    if (SystemInfor((int)Class.Class_HWMonitor.TYPE_REF_VOLTAGE6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }
        /// <summary>
        /// Builds DDRRef. Codes 254 down to 129 give 124000 to 249000 (126 entries), then codes 0
        /// to 127 give 250000 to 377000 (128 entries), each step 1000. Code 0 sits at index 126,
        /// the getVolDefault position, and code 128 has no entry.
        /// </summary>
        void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((124000 + Math.Abs((i - 254) * (249000 - 124000) / (129 - 254))));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((250000 + Math.Abs((i) * (377000 - 250000) / (127))));
            }
        }
        /// <summary>
        /// Builds the DRAM channel reference table around half the present DRAM voltage. The Vol4
        /// entry found by the hardware read is halved to give the center vh, or vh is 60000 if the
        /// read found no entry. For every Vol4 entry, the values run from 12000 to 123500 in steps
        /// of 500 (224 entries); only the code mapping moves with vh: code 128 is vh, code 128 + n
        /// is vh + 500n, and code n is vh - 500n. Because this runs only from the constructor, the
        /// codes reflect the DRAM voltage at startup.
        /// </summary>
        void buildRefVolTable2()
        {
            int index = 0;
            // Needed even though item code 29 also builds Vol4: the constructor's loop runs both
            // concurrently, and the lock in buildVolTable4 makes this call wait until the table is
            // complete.
            buildVolTable4();
            // Reads the DRAM voltage from hardware (bHWAction is true), so the constructor
            // performs an SMBus read here. index receives the Vol4 position, or -1 when the raw
            // code is not in the table.
            getVol(Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE, ref index, true);
            long vo;
            long vh;
            long vho = 123500;
            long vhm = 128;
            long vl = 1;
            long vlo = (index >= 0) ? (vt.Vol4[index] / 2) : 60000;
            long vlt;
            vlt = vlo - 500;
            vh = vlo;
            // Clearing first makes this build self-contained, so each call produces one complete
            // table instead of appending to an old one.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Worked with DRAM at 121000: vlo = vh = 60500 and vlt = 60000, so iStart = (60000 -
            // 12000) / 500 + 1 = 97, and codes 97 down to 1 give 12000 to 60000.
            int iStart = (int)((vlt - 12000) / 500) + 1;
            int i;
            for (i = iStart; i >= vl; i--)
            {
                // Codes above 127 are clamped. DRAM at 200000 gives iStart 176, so 49 entries
                // share code 127.
                vt.DDRRef2ToSMBVal.Add(i>127?127:i);
                vo = (12000 + Math.Abs((i - iStart) * (vlt - 12000) / (vl - iStart)));
                vt.DDRRef2.Add(vo);
            }
            // In the same example, iMax = (123500 - 60500) / 500 + 128 = 254, so codes 128 to 254
            // give 60500 to 123500. A DRAM voltage of 120000 or less pushes iMax past 254, and
            // those codes are clamped to 254.
            int iMax = (int)((vho - vh) / 500) + (int)vhm;

            for (i = (int)vhm; i <= iMax; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vo = (vh + Math.Abs((i - vhm) * (vho - vh) / (iMax - vhm)));
                vt.DDRRef2.Add(vo);
            }
        }
        /// <summary>
        /// Fills DDRRef3: codes 96 down to 1 give 12000 to 59500, and codes 128 to 255 give 60000
        /// to 123500, both in steps of 500 (224 entries). The getVol, setVol and getVolCount cases
        /// for TYPE_REF_VOLTAGE3 use DDRRef2, not this list.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((12000 + Math.Abs((i - 96) * (59500 - 12000) / (1 - 96))));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((60000 + Math.Abs((i - 128) * (123500 - 60000) / (255 - 128))));
            }
        }
        void buildRefVolTable5()
        {
        }
		/// <summary>
		/// Answers an info code with a label or setting string; "" means not supported, and the
		/// other methods use that as their gate. The switch mixes SYSTEMINFOR members with
		/// Class_HWMonitor constants, so each SYSTEMINFOR value used here must differ from every
		/// constant used as a case label, or the switch no longer compiles. The index parameter is
		/// not read.
		/// </summary>
		public override string SystemInfor(int info, int index = 0)
		{
            string val = "";
			switch (info)
			{
                case (int)SYSTEMINFOR.SI_MANUFACTURER_CPU:
                    val = "AMD";
                    break;
                case (int)SYSTEMINFOR.SI_MARKETNAME_CPU:
                    val = sMB;
                    break;
                case (int)SYSTEMINFOR.SI_MANUFACTURER_MB:
                    val = "AMD";
                    break;
                case (int)SYSTEMINFOR.SI_MARKETNAME_MB:
                    val = sMB;
                    break;
                case (int)SYSTEMINFOR.SI_MANUFACTURER_SUPERIO:
                    val = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SI_MARKETNAME_SUPERIO:
                    val = GetSuperIO();
                    break;
                case Class.Class_HWMonitor.TYPE_CPUCLK:
                    // The CPU ratio item is offered only when cs_OS names 64-bit Windows 10 or
                    // Windows 7, and even then not for Bristol CPUs or for boards whose name
                    // contains A320.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        val = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320"))?"":"CPU Ratio";
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_TYPE:
                    break;
                case Class.Class_HWMonitor.TYPE_HEATSINK_TYPE:
                    break;
                case Class.Class_HWMonitor.TYPE_FSB:
                    break;

                case Class.Class_HWMonitor.TYPE_OC_SETTING:
                    break;
                case Class.Class_HWMonitor.TYPE_OC_LOCK:
                    break;

                case Class.Class_HWMonitor.TYPE_CPU_VID:
                    val = "CPU Core voltage";
                    break;
                case Class.Class_HWMonitor.TYPE_NB_CPU_VID:
                    val = "CPU NB/Soc voltage";
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05:
                    // The VDDP item exists only for Bristol, Raven or Picasso names; the empty
                    // label elsewhere also stops its table from being built and its reads and
                    // writes from happening.
                    val = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")|| MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "" ;
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE:
                    val = "DRAM voltage";
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE:
                    break;
                case Class.Class_HWMonitor.TYPE_VDDG:
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE:
                    val = "DRAM VPP voltage";
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE1:
                    val = "DDR VREF";
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE2:
                    val = "DRAM CH__A VREF (V)";
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE3:
                    val = "DRAM CH__B VREF (V)";
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE4:
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE5:
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE6:
                    break;
                case Class.Class_HWMonitor.TYPE_CPUFANSPEED:
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFANSPEED:
                    val = "DRAM voltage";
                    break;
                case Class.Class_HWMonitor.TYPE_WATERPUMPSPEED:
                    val = "CPU NB/Soc voltage";
                    break;
                case Class.Class_HWMonitor.TYPE_EXTFANSPEED:
                    val = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFANSPEEDD3:
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFAN4SPEED:
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFAN5SPEED:
                    break;
                case Class.Class_HWMonitor.TYPE_CPUFANTHRESHOLD:
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT1:
                    val = "CPU fan 1";
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT2:
                    val = "PUMP fan 1";
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT3:
                    val = "SYS fan 1";
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT4:
                    val = "SYS fan 2";
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT5:
                    val = "SYS fan 3";
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT6:
                    val = "SYS fan 4";
                    break;

                // TYPE_NA and TYPE_Control answer "1" as a flag value rather than a caption.
                case Class.Class_HWMonitor.TYPE_NA:
                    val = "1";
                    break;
                case Class.Class_HWMonitor.TYPE_OPERATION:
                    break;
                case Class.Class_HWMonitor.TYPE_Control:
                    val = "1";
                    break;
                // 77 is the value of Class_HWMonitor.TYPE_TRRDL. This case answers "1" except on
                // boards whose name contains A320 or on Bristol CPUs.
                case 77:
                    val = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;

                case Class.Class_HWMonitor.TYPE_LANGUAGE:
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_CPU:
                    val = "CPU";
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_CPU2:
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_SYS:
                    val = "System";
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_PCIE:
                    val = "MOS";
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_PCH:
                    val = "PCH";
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_PCIE2:
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_PCH2:
                    break;

                case Class.Class_HWMonitor.TYPE_TEMPERATURE_MANUFACTURE_MB:
                    val = "Intel";
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_MANUFACTURE_SUPERIO:
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_MANUFACTURE_NIC:
                    val = "Realtek";
                    break;

                case Class.Class_HWMonitor.TYPE_NEW_FLAG_A:
                    break;
                case Class.Class_HWMonitor.TYPE_NEW_FLAG_B:
                    val = "1";
                    break;

                case Class.Class_HWMonitor.TYPE_TEMPERATURE_MANUFACTURE_CHIPSET:
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_MANUFACTURE_CHIPSET2:
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_MANUFACTURE_CHIPSET3:
                    break;

                case Class.Class_HWMonitor.TYPE_USBC_VENDOR:
                    break;

                case Class.Class_HWMonitor.TYPE_NEW_FLAG_BIOS_NEW:
                    // Answers "1" when bit 7 of the byte from get_NewBios is set.
                    byte newFlag = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    val = ((newFlag >> 7) == 0x1) ? "1" : "";
                    break;
                case Class.Class_HWMonitor.TYPE_NEW_FLAG_A_NEW:
                    // Only bit 6 of get_NewFlag is kept, so "1" means that bit is set.
                    newFlag = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    newFlag &= 0x40;
                    val = ((newFlag >> 6) == 0x1) ? "1" : "";
                    break;
            }
			return val;
		}
		/// <summary>
		/// Returns the UI caption for an item, mostly localized through FindResource, which throws
		/// if the key is missing; "" means the item gets no caption. The DRAM timing codes all
		/// return "".
		/// </summary>
		public override string OC_HW_Item(int info)
		{
            string val = "";
			switch (info)
			{
                case Class.Class_HWMonitor.TYPE_GPUCLK:
                    break;
                case Class.Class_HWMonitor.TYPE_FSB:
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_VID:
                    val = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case Class.Class_HWMonitor.TYPE_NB_CPU_VID:
                    val = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case Class.Class_HWMonitor.TYPE_CPU_PLLSOC_CLDO_VDDP_1P05:
                    val = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_VOLTAGE:
                    val = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case Class.Class_HWMonitor.TYPE_DRAM_CHA_VOLTAGE:
                    break;
                case Class.Class_HWMonitor.TYPE_VDDG:
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE:
                    val = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE1:
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE2:
                    val = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE3:
                    val = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE4:
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE5:
                    break;
                case Class.Class_HWMonitor.TYPE_REF_VOLTAGE6:
                    break;
                case Class.Class_HWMonitor.TYPE_CPUFANSPEED:
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFANSPEED:
                    val = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case Class.Class_HWMonitor.TYPE_WATERPUMPSPEED:
                    val = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case Class.Class_HWMonitor.TYPE_EXTFANSPEED:
                    val = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFANSPEEDD3:
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFAN4SPEED:
                    break;
                case Class.Class_HWMonitor.TYPE_SYSFAN5SPEED:
                    break;
                case Class.Class_HWMonitor.TYPE_CPUFANTHRESHOLD:
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT1:
                    val = "CPU fan 1";
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT2:
                    val = "PUMP fan 1";
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT3:
                    val = "SYS fan 1";
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT4:
                    val = "SYS fan 2";
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT5:
                    val = "SYS fan 3";
                    break;
                case Class.Class_HWMonitor.TYPE_FANOUT6:
                    val = "SYS fan 4";
                    break;
                case Class.Class_HWMonitor.TYPE_LANGUAGE:
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_CPU:
                    val = (string)Application.Current.FindResource("m_CPU");
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_CPU2:
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_SYS:
                    val = (string)Application.Current.FindResource("m_SYS");
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_PCIE:
                    val = "MOS";
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_PCH:
                    val = "PCH";
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_PCIE2:
                    break;
                case Class.Class_HWMonitor.TYPE_TEMPERATURE_PCH2:
                    break;

                case Class.Class_HWMonitor.TYPE_DRAM_TIMING_FINE:
                    break;
                case Class.Class_HWMonitor.TYPE_TRCDRD:
                    break;
                case Class.Class_HWMonitor.TYPE_TRCDWR:
                    break;
                case Class.Class_HWMonitor.TYPE_TWL:
                    break;
                case Class.Class_HWMonitor.TYPE_TRP:
                    break;
                case Class.Class_HWMonitor.TYPE_TCL:
                    break;
                case Class.Class_HWMonitor.TYPE_TRAS:
                    break;
                case Class.Class_HWMonitor.TYPE_TRC:
                    break;
                case Class.Class_HWMonitor.TYPE_TRRDS:
                    break;
                case Class.Class_HWMonitor.TYPE_TRRDL:
                    break;
                case Class.Class_HWMonitor.TYPE_TFAW:
                    break;
                case Class.Class_HWMonitor.TYPE_TWTRS:
                    break;
                case Class.Class_HWMonitor.TYPE_TWTRL:
                    break;
                case Class.Class_HWMonitor.TYPE_TWTR_PAL:
                    break;
                case Class.Class_HWMonitor.TYPE_TRDRD_SCL:
                    break;
                case Class.Class_HWMonitor.TYPE_TRDWR:
                    break;
                case Class.Class_HWMonitor.TYPE_TRFC:
                    break;
                case Class.Class_HWMonitor.TYPE_TRPPB:
                    break;
                case Class.Class_HWMonitor.TYPE_TRDPDEN:
                    break;
                case Class.Class_HWMonitor.TYPE_TWRPDEN:
                    break;
                case Class.Class_HWMonitor.TYPE_TRCPAGE:
                    break;
                case Class.Class_HWMonitor.TYPE_TCKE:
                    break;
                case Class.Class_HWMonitor.TYPE_TCWL:
                    break;
                case Class.Class_HWMonitor.TYPE_TCKESR:
                    break;
                case Class.Class_HWMonitor.TYPE_TPD:
                    break;
                case Class.Class_HWMonitor.TYPE_TCSH:
                    break;
                case Class.Class_HWMonitor.TYPE_TXP:
                    break;
                case Class.Class_HWMonitor.TYPE_TXPDLL:
                    break;
                case Class.Class_HWMonitor.TYPE_TSTAG:
                    break;
                case Class.Class_HWMonitor.TYPE_TCSL:
                    break;
                case Class.Class_HWMonitor.TYPE_TCCDL:
                    break;
                case Class.Class_HWMonitor.TYPE_TRTP:
                    break;
                case Class.Class_HWMonitor.TYPE_TWRRD_SCL:
                    break;
                case Class.Class_HWMonitor.TYPE_TWRRD:
                    break;
                case Class.Class_HWMonitor.TYPE_TRSC:
                    break;
                case Class.Class_HWMonitor.TYPE_TCPDED:
                    break;
                case Class.Class_HWMonitor.TYPE_TCPDED1:
                    break;
                case Class.Class_HWMonitor.TYPE_TPDED:
                    break;
                case Class.Class_HWMonitor.TYPE_TDLLK:
                    break;
                case Class.Class_HWMonitor.TYPE_TZQOPER:
                    break;
                case Class.Class_HWMonitor.TYPE_TSR:
                    break;
                case Class.Class_HWMonitor.TYPE_TZQCAL:
                    break;
                case Class.Class_HWMonitor.TYPE_TZQCS:
                    break;
                case Class.Class_HWMonitor.TYPE_TZQCSPAUSE:
                    break;
                case Class.Class_HWMonitor.TYPE_TMPD:
                    break;
                case Class.Class_HWMonitor.TYPE_TMPDPAUSE:
                    break;
                case Class.Class_HWMonitor.TYPE_TMRR:
                    break;
                case Class.Class_HWMonitor.TYPE_TMOD:
                    break;
                case Class.Class_HWMonitor.TYPE_TMPRR:
                    break;
                case Class.Class_HWMonitor.TYPE_TMPDPSMIN:
                    break;
                case Class.Class_HWMonitor.TYPE_TMOD_PSMIN:
                    break;
                case Class.Class_HWMonitor.TYPE_TMRR_PSMIN:
                    break;
                case Class.Class_HWMonitor.TYPE_TWPST:
                    break;
                case Class.Class_HWMonitor.TYPE_TWPRE:
                    break;
                case Class.Class_HWMonitor.TYPE_TRDDATA:
                    break;
                case Class.Class_HWMonitor.TYPE_TRDDLTA:
                    break;
                case Class.Class_HWMonitor.TYPE_TIACM:
                    break;
                case Class.Class_HWMonitor.TYPE_TSR_WIN:
                    break;
                case Class.Class_HWMonitor.TYPE_TSR_WIN_PAU:
                    break;
                case Class.Class_HWMonitor.TYPE_TAMD:
                    break;
                case Class.Class_HWMonitor.TYPE_TBC4OTF:
                    break;
                case Class.Class_HWMonitor.TYPE_TBC4WR:
                    break;
                case Class.Class_HWMonitor.TYPE_TBC4RD:
                    break;
                case Class.Class_HWMonitor.TYPE_TABCPRE_DIS:
                    break;
                case Class.Class_HWMonitor.TYPE_TABCPRE_EN:
                    break;
                case Class.Class_HWMonitor.TYPE_TSREXIT:
                    break;
                case Class.Class_HWMonitor.TYPE_TPDMRD:
                    break;
                case Class.Class_HWMonitor.TYPE_TPDMRD_ODT:
                    break;
                case Class.Class_HWMonitor.TYPE_TGEARDN:
                    break;
                case Class.Class_HWMonitor.TYPE_TCPCSH_SR:
                    break;
                case Class.Class_HWMonitor.TYPE_tRTCKE:
                    break;
                case Class.Class_HWMonitor.TYPE_TSR_WIN3_3:
                    break;
                case Class.Class_HWMonitor.TYPE_TSR_WIN3_4:
                    break;
                case Class.Class_HWMonitor.TYPE_TVRCW_ON:
                    break;
                case Class.Class_HWMonitor.TYPE_TVRCW_OFF:
                    break;
                case Class.Class_HWMonitor.TYPE_TMRWP_ADV:
                    break;
                case Class.Class_HWMonitor.TYPE_tLTMOD:
                    break;
                case Class.Class_HWMonitor.TYPE_tLTMODD:
                    break;
                case Class.Class_HWMonitor.TYPE_tLTMRR:
                    break;
                case Class.Class_HWMonitor.TYPE_TWREA:
                    break;
                case Class.Class_HWMonitor.TYPE_TVRCGDS:
                    break;
                case Class.Class_HWMonitor.TYPE_TVRCGDE:
                    break;
                case Class.Class_HWMonitor.TYPE_TMRD_PDA:
                    break;
                case Class.Class_HWMonitor.TYPE_TMRD_PDAPAUSE:
                    break;
                case Class.Class_HWMonitor.TYPE_TWSOT:
                    break;
                case Class.Class_HWMonitor.TYPE_TMRD_NEW:
                    break;
                case Class.Class_HWMonitor.TYPE_TSOT_WIN:
                    break;
                case Class.Class_HWMonitor.TYPE_tLTMRR_PAUSE:
                    break;
                case Class.Class_HWMonitor.TYPE_TMRR_SINGLE:
                    break;
                case Class.Class_HWMonitor.TYPE_TRFC2:
                    break;
                case Class.Class_HWMonitor.TYPE_TRFC4:
                    break;
                case Class.Class_HWMonitor.TYPE_TDQSCK_LOW:
                    break;
                case Class.Class_HWMonitor.TYPE_TDQSCK_HIGH:
                    break;
                case Class.Class_HWMonitor.TYPE_TDQSCK_WIN:
                    break;
                case Class.Class_HWMonitor.TYPE_TADR_SETUP:
                    break;
                case Class.Class_HWMonitor.TYPE_TADR_HOLD:
                    break;
                case Class.Class_HWMonitor.TYPE_TADR_WIN:
                    break;
                case Class.Class_HWMonitor.TYPE_TMRR_NEW:
                    break;
                case Class.Class_HWMonitor.TYPE_TMRD_NEW2:
                    break;
                case Class.Class_HWMonitor.TYPE_TODTON_MRW:
                    break;
                case Class.Class_HWMonitor.TYPE_TODTOFF_MRW:
                    break;
                case Class.Class_HWMonitor.TYPE_TODTUPD:
                    break;
                case Class.Class_HWMonitor.TYPE_TODTUPD_MIN:
                    break;

                case Class.Class_HWMonitor.TYPE_NEW_FLAG_A:
                    break;
                case Class.Class_HWMonitor.TYPE_NEW_FLAG_B:
                    break;
            }
			return val;
		}
    }
}

namespace CommandCenter.Class
{
    /// <summary>
    /// Integer codes for every item. The constants run from 0 to 180, one per constant with no
    /// value repeated, which lets them share one switch as case labels. The TEMP_ codes are
    /// interleaved with the TYPE_ codes rather than grouped.
    /// </summary>
    public static class Class_HWMonitor
    {
        /// <summary>
        /// Codes 0 to 31 are the ones the MS7C02_1 constructor passes to buildTable, so renumbering
        /// a constant moves it into or out of that build.
        /// </summary>
        public const int TYPE_REF_VOLTAGE2 = 0;
        public const int TYPE_REF_VOLTAGE3 = 1;
        public const int TYPE_REF_VOLTAGE4 = 2;
        public const int TYPE_REF_VOLTAGE5 = 3;
        public const int TYPE_REF_VOLTAGE6 = 4;
        public const int TYPE_CPUFANSPEED = 5;
        public const int TYPE_SYSFANSPEED = 6;
        public const int TYPE_WATERPUMPSPEED = 7;
        public const int TYPE_EXTFANSPEED = 8;
        public const int TYPE_SYSFANSPEEDD3 = 9;
        public const int TYPE_SYSFAN4SPEED = 10;
        public const int TYPE_SYSFAN5SPEED = 11;
        public const int TYPE_CPUFANTHRESHOLD = 12;
        public const int TYPE_SYSFANTHRESHOLD = 13;
        public const int TYPE_WATERPUMPTHRESHOLD = 14;
        public const int TYPE_EXTFANTHRESHOLD = 15;
        public const int TYPE_SYSFAND3THRESHOLD = 16;
        public const int TYPE_SYSFAN4THRESHOLD = 17;
        public const int TYPE_SYSFAN5THRESHOLD = 18;
        public const int TYPE_NA = 19;
        public const int TYPE_OPERATION = 20;
        public const int TYPE_DRAM_TIMING_FINE = 21;
        public const int TYPE_TRFC = 22;
        public const int TYPE_DATA_DRIVE = 23;
        public const int TYPE_CTRL_DRIVE = 24;
        public const int TYPE_CPUCLK = 25;
        public const int TYPE_CPU_VID = 26;
        public const int TYPE_NB_CPU_VID = 27;
        public const int TYPE_CPU_PLLSOC_CLDO_VDDP_1P05 = 28;
        public const int TYPE_DRAM_VOLTAGE = 29;
        public const int TYPE_DRAM_CHA_VOLTAGE = 30;
        public const int TYPE_VDDG = 31;
        public const int TYPE_REF_VOLTAGE = 32;
        public const int TYPE_FSB = 33;
        public const int TEMP_CPU = 34;
        public const int TYPE_GPUCLK = 35;
        public const int TYPE_FANOUT1 = 36;
        public const int TYPE_FANOUT2 = 37;
        public const int TYPE_CPU_TYPE = 38;
        public const int TYPE_HEATSINK_TYPE = 39;
        public const int TYPE_OC_SETTING = 40;
        public const int TYPE_OC_LOCK = 41;
        public const int TEMP_CPU2 = 42;
        public const int TYPE_REF_VOLTAGE1 = 43;
        public const int TYPE_FANOUT3 = 44;
        public const int TYPE_FANOUT4 = 45;
        public const int TYPE_FANOUT5 = 46;
        public const int TYPE_FANOUT6 = 47;
        public const int TYPE_Control = 48;
        public const int TYPE_LANGUAGE = 49;
        public const int TYPE_TEMPERATURE_CPU = 50;
        public const int TYPE_TEMPERATURE_CPU2 = 51;
        public const int TYPE_TEMPERATURE_SYS = 52;
        public const int TYPE_TEMPERATURE_PCIE = 53;
        public const int TYPE_TEMPERATURE_PCH = 54;
        public const int TYPE_TEMPERATURE_PCIE2 = 55;
        public const int TYPE_TEMPERATURE_PCH2 = 56;
        public const int TYPE_TEMPERATURE_MANUFACTURE_MB = 57;
        public const int TYPE_TEMPERATURE_MANUFACTURE_SUPERIO = 58;
        public const int TYPE_TEMPERATURE_MANUFACTURE_NIC = 59;
        public const int TYPE_NEW_FLAG_A = 60;
        public const int TYPE_NEW_FLAG_B = 61;
        public const int TYPE_TEMPERATURE_MANUFACTURE_CHIPSET = 62;
        public const int TYPE_TEMPERATURE_MANUFACTURE_CHIPSET2 = 63;
        public const int TYPE_TEMPERATURE_MANUFACTURE_CHIPSET3 = 64;
        public const int TYPE_USBC_VENDOR = 65;
        public const int TYPE_NEW_FLAG_BIOS_NEW = 66;
        public const int TYPE_NEW_FLAG_A_NEW = 67;
        public const int TEMP_SYS = 68;
        public const int TYPE_TRCDRD = 69;
        public const int TYPE_TRCDWR = 70;
        public const int TYPE_TWL = 71;
        public const int TYPE_TRP = 72;
        public const int TYPE_TCL = 73;
        public const int TYPE_TRAS = 74;
        public const int TYPE_TRC = 75;
        public const int TYPE_TRRDS = 76;
        public const int TYPE_TRRDL = 77;
        public const int TYPE_TFAW = 78;
        public const int TEMP_PCIE = 79;
        public const int TYPE_TWTRS = 80;
        public const int TYPE_TWTRL = 81;
        public const int TYPE_TWTR_PAL = 82;
        public const int TYPE_TRDRD_SCL = 83;
        public const int TYPE_TRDWR = 84;
        public const int TYPE_TRPPB = 85;
        public const int TYPE_TRDPDEN = 86;
        public const int TYPE_TWRPDEN = 87;
        public const int TYPE_TRCPAGE = 88;
        public const int TYPE_TCKE = 89;
        public const int TYPE_TCWL = 90;
        public const int TYPE_TCKESR = 91;
        public const int TYPE_TPD = 92;
        public const int TYPE_TCSH = 93;
        public const int TYPE_TXP = 94;
        public const int TYPE_TXPDLL = 95;
        public const int TYPE_TSTAG = 96;
        public const int TYPE_TCSL = 97;
        public const int TYPE_TCCDL = 98;
        public const int TYPE_TRTP = 99;
        public const int TYPE_TWRRD_SCL = 100;
        public const int TYPE_TWRRD = 101;
        public const int TYPE_TRSC = 102;
        public const int TYPE_TCPDED = 103;
        public const int TYPE_TCPDED1 = 104;
        public const int TYPE_TPDED = 105;
        public const int TYPE_TDLLK = 106;
        public const int TYPE_TZQOPER = 107;
        public const int TYPE_TSR = 108;
        public const int TYPE_TZQCAL = 109;
        public const int TYPE_TZQCS = 110;
        public const int TYPE_TZQCSPAUSE = 111;
        public const int TYPE_TMPD = 112;
        public const int TYPE_TMPDPAUSE = 113;
        public const int TYPE_TMRR = 114;
        public const int TYPE_TMOD = 115;
        public const int TYPE_TMPRR = 116;
        public const int TYPE_TMPDPSMIN = 117;
        public const int TYPE_TMOD_PSMIN = 118;
        public const int TYPE_TMRR_PSMIN = 119;
        public const int TYPE_TWPST = 120;
        public const int TYPE_TWPRE = 121;
        public const int TYPE_TRDDATA = 122;
        public const int TYPE_TRDDLTA = 123;
        public const int TYPE_TIACM = 124;
        public const int TYPE_TSR_WIN = 125;
        public const int TYPE_TSR_WIN_PAU = 126;
        public const int TYPE_TAMD = 127;
        public const int TYPE_TBC4OTF = 128;
        public const int TYPE_TBC4WR = 129;
        public const int TYPE_TBC4RD = 130;
        public const int TYPE_TABCPRE_DIS = 131;
        public const int TYPE_TABCPRE_EN = 132;
        public const int TYPE_TSREXIT = 133;
        public const int TEMP_PCH = 134;
        public const int TYPE_TPDMRD = 135;
        public const int TYPE_TPDMRD_ODT = 136;
        public const int TYPE_TGEARDN = 137;
        public const int TYPE_TCPCSH_SR = 138;
        public const int TYPE_tRTCKE = 139;
        public const int TYPE_TSR_WIN3_3 = 140;
        public const int TYPE_TSR_WIN3_4 = 141;
        public const int TYPE_TVRCW_ON = 142;
        public const int TYPE_TVRCW_OFF = 143;
        public const int TYPE_TMRWP_ADV = 144;
        public const int TYPE_tLTMOD = 145;
        public const int TYPE_tLTMODD = 146;
        public const int TYPE_tLTMRR = 147;
        public const int TYPE_TWREA = 148;
        public const int TYPE_TVRCGDS = 149;
        public const int TYPE_TVRCGDE = 150;
        public const int TYPE_TMRD_PDA = 151;
        public const int TYPE_TMRD_PDAPAUSE = 152;
        public const int TYPE_TWSOT = 153;
        public const int TYPE_TMRD_NEW = 154;
        public const int TYPE_TSOT_WIN = 155;
        public const int TYPE_tLTMRR_PAUSE = 156;
        public const int TYPE_TMRR_SINGLE = 157;
        public const int TYPE_TRFC2 = 158;
        public const int TYPE_TRFC4 = 159;
        public const int TYPE_TDQSCK_LOW = 160;
        public const int TYPE_TDQSCK_HIGH = 161;
        public const int TYPE_TDQSCK_WIN = 162;
        public const int TYPE_TADR_SETUP = 163;
        public const int TYPE_TADR_HOLD = 164;
        public const int TYPE_TADR_WIN = 165;
        public const int TYPE_TMRR_NEW = 166;
        public const int TYPE_TMRD_NEW2 = 167;
        public const int TYPE_TODTON_MRW = 168;
        public const int TYPE_TODTOFF_MRW = 169;
        public const int TYPE_TODTUPD = 170;
        public const int TYPE_TODTUPD_MIN = 171;
        public const int TEMP_PCIE2 = 172;
        public const int TEMP_PCH2 = 173;
        public const int TEMP_SYS2 = 174;
        /// <summary>
        /// getTemp reads TEMP_CPU_CORE0 and TEMP_TJMAX live on every call, without caching or a
        /// label check.
        /// </summary>
        public const int TEMP_CPU_CORE0 = 175;
        public const int TEMP_TJMAX = 176;
        public const int TYPE_REF_VOLTAGE7 = 177;
        public const int TYPE_REF_VOLTAGE8 = 178;
        public const int TYPE_REF_VOLTAGE9 = 179;
        public const int TYPE_REF_VOLTAGE10 = 180;
    }
}
