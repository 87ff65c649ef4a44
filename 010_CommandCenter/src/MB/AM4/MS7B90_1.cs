/*
 * Handles one board's hardware monitoring and voltage tuning on top of the Mainboard base class.
 * The constructor fills the value tables in parallel. The get and set methods then translate
 * between those tables, raw SMB register bytes, Super I/O readings and CPU/SMU registers. Each
 * voltage table in vt is a pair of lists that share an index: a value list where 100000 stands for
 * 1.0, and a ...ToSMBVal list holding the byte that selects each value. getVol turns a register
 * byte into an index, and setVol turns an index back into a byte. SystemInfor returns an empty
 * string for items this board does not offer, and most build, read and write paths check it first;
 * readings are cached in m_ fields that the getters return when bHWAction is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Board-specific Mainboard subclass. vt, the m_ caches, read_INI, bFirstGetVol and sMB are not
    /// declared here, so they come from the base class and are shared with it. Every voltage value
    /// is an integer scaled so that 100000 means 1.0: getVol divides by 100000 and getVolCount
    /// formats value/100000.
    /// </summary>
    class MS7B90_1 : Mainboard
    {
        /// <summary>
        /// Text that getVol(1) parses as the GPU frequency when the CMOS divisor is unusable. It
        /// starts empty, and an empty or Auto value makes the frequency come from the IGD query
        /// instead.
        /// </summary>
        string GPUEngine = "";

        // --- ADDRESS ---
        enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// SMB slave addresses paired with register numbers: each _SLV member is passed as the
            /// device and the matching _PORT member as the register to ByteRead and ByteWrite.
            /// Several names share a value, which C# enums allow. For example, VOL1 and VOL2 both
            /// talk to slave 0x40, at registers 0x13 and 0x32.
            /// </summary>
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
            VOL6_SLV = 0xff,
            VOL6_PORT = 0xff,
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
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        /// <summary>
        /// Limits in the same 1/100000 units as the vt tables (FSB in its own table units).
        /// getWarningLevel looks up the table entry that sorts first by GetVoltageDiscount against
        /// these limits. IsWarningLevel repeats several of the same numbers as literals, so a
        /// change here does not reach it.
        /// </summary>
        enum VOLTAGE_THRESHOLD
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
        /// Guards bBuildVol4 so the DRAM voltage table is built once. buildTable runs on several
        /// threads from the constructor, and buildRefVolTable2 also requests this table.
        /// </summary>
        object thisLock = new object();
        /// <summary>
        /// Set inside the lock the first time buildVolTable4 runs. Later calls see true and add
        /// nothing, which keeps Vol4 and Vol4ToSMBVal free of duplicate entries.
        /// </summary>
        bool bBuildVol4 = false;

        /// <summary>
        /// Opens the config file, builds all tables, and then chooses which Super I/O source
        /// nCPUtemp reads, based on the CPU fan mode.
        /// </summary>
        public MS7B90_1()
        {
            // The path is MOTHERBOARD_VARIABLE.strWindir plus a fixed relative path. getVol(6) and
            // setVol(6) read and write the VOL/CPU flag in this file.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Runs buildTable for 0 through 31 (the upper bound 32 is exclusive) on pool threads,
            // in no fixed order, logging each step by its SYSTEMINFOR name; the call returns only
            // after every iteration ends. Items 9 and 18 both need the DRAM table, which is why
            // buildVolTable4 is guarded by thisLock and bBuildVol4. Item 18 also performs a live
            // DRAM read while building.
            Parallel.For(0, 32, i => { Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false); buildTable(i); });

            byte fanMode;

            fanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            // Only the low four bits of the mode byte choose the case. 2 selects source 145 and 8
            // selects source 9 for the CPU temperature; any other mode leaves nCPUtemp as it was.
            // For example, a mode byte of 0x12 masks to 2.
            switch ((byte)(fanMode & 0x0f))
            {
                default:
                    break;
                case 2:
                    nCPUtemp = 145;
                    break;
                case 8:
                    // getTemp applies its first two CPU temperature offsets only when nCPUtemp is
                    // 9, so only fan mode 8 enables them.
                    nCPUtemp = 9;
                    break;
            }

            // Fixed Super I/O sources used by getTemp: nNBtemp for code 83 and nSystemp2 for code
            // 84.
            nNBtemp = 146;
            nSystemp2 = 148;
        }

        /// <summary>
        /// Returns a temperature for the item code in Temp. For codes 81-87 and 93, hardware is
        /// read only when bHWAction is true and SystemInfor reports the item; the result is stored
        /// in an m_ field, and that cached field is what gets returned. Calls with bHWAction false
        /// therefore yield the last reading. Codes 94 and 95 always query the CPU directly, and any
        /// other code returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int i = 0;
            switch (Temp)
            {
                case 81: //CPU Temp
                    if (bHWAction)
                    {
                        if (SystemInfor(81) != "")
                        {
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                            // A raw 0 or 0xff counts as no reading. It is replaced by
                            // getCPUCoreTempTjmax() minus getCPUCoreTemp(): a Tjmax of 100 and a
                            // core value of 40 give 60. The offsets below then apply to whichever
                            // value was kept.
                            if (m_CPUTemp == 0 | m_CPUTemp == 0xff)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();

                            //CPU Temp Offset
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                            {
                                // Offsets depend on the CPU_Real_Name substring and the TDP. The
                                // first two name branches apply them only when the temperature
                                // comes from source 9.
                                if (nCPUtemp == 9)
                                {
                                    // Subtracts 20 when the TDP is 95 and the market name lacks
                                    // the excluded model string, or whenever the market name
                                    // carries the other listed model string. For example, a
                                    // reading of 70 becomes 50.
                                    if (((MOTHERBOARD_VARIABLE.CPUTDP == 95) && (!m_CPU_MARKET_NAME.Contains("PRO 1700X"))) || (m_CPU_MARKET_NAME.Contains("1600X")))
                                    {
                                        m_CPUTemp -= 20;
                                    }
                                }
                            }
                            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                            {
                                if (nCPUtemp == 9)
                                {
                                    // Only a TDP of exactly 105 triggers the 10-degree offset in
                                    // this branch.
                                    if (((MOTHERBOARD_VARIABLE.CPUTDP == 105)))
                                    {
                                        m_CPUTemp -= 10;
                                    }
                                }
                            }
                            else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                            {
                                // This CPU_Name match applies whatever the source: 10 is
                                // subtracted at TDP 140 and 27 at any other TDP, so 80 becomes 70
                                // or 53.
                                m_CPUTemp -= MOTHERBOARD_VARIABLE.CPUTDP == 140 ? 10 : 27;
                            }
                        }
                    }
                    // Reached whether or not a read happened, so callers with bHWAction false get
                    // the cached m_CPUTemp.
                    i = m_CPUTemp;
                    break;
                case 93: //CPU Temp2
                    if(bHWAction)
                    {
                        if (SystemInfor(93) != "")
                        {
                            m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                            // Same 0/0xff fallback as code 81, but no offsets follow.
                            if (m_CPUTemp2 == 0 | m_CPUTemp2 == 0xff)
                                m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    i = m_CPUTemp2;
                    break;
                case 82: //SYS Temp
                    if (bHWAction)
                    {
                        if (SystemInfor(82) != "")
                        {
                            // Readings of 255 or more are dropped and the previous m_SYSTemp is
                            // kept, so a single read of 255 does not replace a good cached value.
                            // The local i is then overwritten by the cache below.
                            i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                            m_SYSTemp = i < 255 ? i : m_SYSTemp;
                        }
                    }
                    i = m_SYSTemp;
                    break;
                case 83: //MOS Temp
                    if (bHWAction)
                    {
                        if (SystemInfor(83) != "")
                        {
                            // Same 255 filter, reading source 146 as set in the constructor.
                            i = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            m_NBTemp = i < 255 ? i : m_NBTemp;
                        }
                    }
                    i = m_NBTemp;
                    break;
                case 84: //PCH Temp
                    if (bHWAction)
                    {
                        if (SystemInfor(84) != "")
                        {
                            // Same 255 filter on source 148.
                            i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = i < 255 ? i : m_SYSTemp2;
                        }
                    }
                    i = m_SYSTemp2;
                    break;
                case 85:
                    if (bHWAction)
                    {
                        if (SystemInfor(85) != "")
                        {
                            // Codes 85 and 86 use the hw7 temperature reader with indices 0 and 1
                            // instead of hw_GetnVolt, with the same 255 filter.
                            i = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                            m_SYSTemp3 = i < 255 ? i : m_SYSTemp3;
                        }
                    }
                    i = m_SYSTemp3;
                    break;
                case 86:
                    if (bHWAction)
                    {
                        if (SystemInfor(86) != "")
                        {
                            i = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                            m_SYSTemp4 = i < 255 ? i : m_SYSTemp4;
                        }
                    }
                    i = m_SYSTemp4;
                    break;
                case 87:
                    if (bHWAction)
                    {
                        if (SystemInfor(87) != "")
                        {
                            i = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = i < 255 ? i : m_SYSTemp5;
                        }
                    }
                    i = m_SYSTemp5;
                    break;
                case 94:
                    // Codes 94 and 95 ignore bHWAction and the caches and return the live core
                    // temperature and Tjmax.
                    i = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    i = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return i;
        }

        /// <summary>
        /// Returns a memory clock computed from a speed code and the base clock blck, and writes
        /// the chosen multiplier to ratio. When CPU_Real_Name matches the first branch's family
        /// string, the code comes from PCI configuration registers; otherwise it comes from SMU
        /// registers. Each case uses one of two formulas: ratio*2*blck, or
        /// (ratio*2*13333+5)*blck/10000, which is about ratio*2*blck*4/3. The result is truncated
        /// to an int before being returned as a float.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int i = 0;

            if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] regs = new uint[4];
                // CPUID leaf 1 fills regs. Masking regs[0] with 0xff0ff0 keeps only the compared
                // bits, so 0x610f31 masks to 0x610f30 and selects model 2.
                Class_MSICPUService.CPUID(ref regs, 0x1);
                int model = 0;
                UInt32 c = 0;
                if (regs != null)
                {
                    c = regs[0] & 0xff0ff0;
                }

                // model stays 0 for any other signature; only model 2 takes a different retry path
                // below.
                if (c == 0x610f00)
                    model = 1;
                else if (c == 0x610f30)
                    model = 2;
                else if (c == 0x630f00 || c == 0x630f80)
                    model = 3;
                else if (c == 0x700f00)
                    model = 4;

                UInt32 val = 0;

                // The low three bits of this register are cleared (mask 0xf8) and written back
                // before the code register is read. val keeps this masked value for the retry
                // writes below.
                val = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10c, false);
                val &= 0xf8u;
                Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10c, val, false);
                UInt32 dct_cfg148 = 0;
                // Only the low five bits of the second register form the speed code.
                dct_cfg148 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                dct_cfg148 &= 0x1f;

                // A zero code triggers one retry. Model 2 sets bit 0 in the first register and
                // reads offset 0x194; any other model sets bits 0 and 1 and reads offset 0x94
                // again.
                if (dct_cfg148 == 0)
                {
                    if (model == 2)
                    {
                        val |= 1u;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10c, val, false);
                        dct_cfg148 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x194, false);
                    }
                    else
                    {
                        val |= 0x3u;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10c, val, false);
                        dct_cfg148 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                    }
                    // The retry result is masked the same way. If it is still 0, the switch falls
                    // to default, i stays 0 and ratio is left as the caller passed it.
                    dct_cfg148 &= 0x1f;
                }
                try
                {
                    // Example with blck 100: code 0x2 gives ratio 1 and 1*2*100 = 200. Code 0x4
                    // gives ratio 2.5 and (2.5*2*13333+5)*100/10000 = 666.7, truncated to 666.
                    switch (dct_cfg148)
                    {
                        case 0x2:
                            ratio = 1 * 1;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x4:
                            ratio = (double)(1 * 2.5);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x6:
                            ratio = 2 * 2;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0xA:
                            ratio = 2 * 2;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0xE:
                            ratio = (double)(2 * 2.5);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x12:
                            ratio = 2 * 4;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x16:
                            ratio = (double)(2 * 3.5);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x19:
                            ratio = (double)(2 * 5.25);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x1A:
                            ratio = (double)(2 * 4);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x1F:
                            ratio = 3 * 4;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        // Unlisted codes leave i at 0 and ratio untouched in this branch, unlike
                        // the SMU branch, which has a fallback.
                        default:
                            break;
                    }
                }
                catch
                {
                    // Any exception raised while converting gives a frequency of 0.
                    i = 0;
                }
            }
            else
            {
                UInt32 dct_cfg148 = 0;
                // The low seven bits of the first SMU address give the code. A zero there falls
                // back to the second address, masked the same way.
                dct_cfg148 = Class_MSICPUService.READ_SMU(0x00050200, 0);
                dct_cfg148 &= 0x7f;

                if (dct_cfg148 == 0)
                {
                    dct_cfg148 = Class_MSICPUService.READ_SMU(0x00150200, 0);
                    dct_cfg148 &= 0x7f;
                }

                try
                {
                    // Among the listed codes, multiples of 3 use ratio = code/3 with the plain
                    // formula, and the rest use ratio = code/4 with the 13333 formula. Since
                    // 13333/10000 is about 4/3, both give roughly code*2*blck/3. At blck 100, 0x30
                    // (48) gives 16*2*100 = 3200, and 0x20 (32) gives (8*2*13333+5)*100/10000 =
                    // 2133.
                    switch (dct_cfg148)
                    {
                        case 0x14://20
                            ratio = 2 * 2.5;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x18://24
                            ratio = 2 * 4;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x1C://28
                            ratio = 2 * 3.5;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x20://32
                            ratio = 2 * 4;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x24://36
                            ratio = 2 * 6;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x28://40
                            ratio = 2 * 5;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x29://41
                            ratio = (double)(2 * 5.125);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x2A://42
                            ratio = (double)(2 * 7);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x2B://43
                            ratio = (double)(2 * 5.375);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x2C://44
                            ratio = (double)(2 * 5.5);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x2D://45
                            ratio = (double)(2 * 7.5);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x2E://46
                            ratio = (double)(2 * 5.75);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x2F://47
                            ratio = (double)(2 * 5.875);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x30://48
                            ratio = 2 * 8;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x31://49
                            ratio = (double)(2 * 6.125);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x32://50
                            ratio = (double)(2 * 6.25);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x33://51
                            ratio = (double)(2 * 8.5);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x34://52
                            ratio = (double)(2 * 6.5);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x35://53
                            ratio = (double)(2 * 6.625);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x36://54
                            ratio = (double)(2 * 9);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x37:
                            ratio = (double)(2 * 6.875);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x38://56
                            ratio = (double)(2 * 7);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x39://57
                            ratio = (double)(2 * 9.5);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x3A://58
                            ratio = (double)(2 * 7.25);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x3B://59
                            ratio = (double)(2 * 7.375);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x3C://60
                            ratio = 10 * 2;
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        case 0x3D://61
                            ratio = (double)(2 * 7.625);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x3E://62
                            ratio = (double)(2 * 7.75);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                        case 0x3F://63
                            ratio = (double)(2 * 10.5);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 10000 * blck) / 10000));
                            break;
                        default:
                            // Any unlisted code, including a second zero read, is treated like
                            // 0x20: ratio 8, which gives about 2133 at blck 100.
                            ratio = (double)(2 * 4);
                            i = (int)Convert.ToDouble((double)((ratio * 2 * 13333 + 5) * blck / 10000));
                            break;
                    }
                }
                catch
                {
                    i = 0;
                }
            }
            return i;
        }

        /// <summary>
        /// Refills csItem with display strings for table Vol and returns the number of table
        /// entries. csItem is cleared first, so an unknown Vol leaves it empty and returns 0.
        /// Formatting uses the current culture, so the decimal separator follows the user's locale.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int i = 0;
            string strItem;
            switch (Vol)
            {
                case 0:
                    // GPU ratio, multiplier and FSB entries are already in display units and are
                    // only formatted; a multiplier of 36.5 shows as 36.50.
                    i = vt.GPURatio.Count<int>();
                    for (int z = 0; z < i; z++)
                    {
                        strItem = string.Format("{0:0.0}", vt.GPURatio[z]);
                        // Insert at z on a cleared list appends in table order, so each string's
                        // index matches its table index.
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 4:
                    i = vt.Multiplier.Count<float>();
                    for (int z = 0; z < i; z++)
                    {
                        strItem = string.Format("{0:0.00}", vt.Multiplier[z]);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 5:
                    i = vt.FSB.Count<float>();
                    for (int z = 0; z < i; z++)
                    {
                        strItem = string.Format("{0:0.0}", vt.FSB[z]);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 6:
                    i = vt.Vol1.Count<long>();
                    for (int z = 0; z < i; z++)
                    {
                        // -1 marks the Auto entry that buildVolTable1 and buildVolTable2 place at
                        // index 0, shown with the localized Auto text. Other entries are divided
                        // by 100000, so 125000 shows as 1.2500.
                        if (vt.Vol1[z] == -1)
                            strItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = string.Format("{0:0.0000}", ((double)vt.Vol1[z]) / 100000);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 7:
                    i = vt.Vol2.Count<long>();
                    for (int z = 0; z < i; z++)
                    {
                        if (vt.Vol2[z] == -1)
                            strItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = string.Format("{0:0.0000}", ((double)vt.Vol2[z]) / 100000);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 8:
                    i = vt.Vol3.Count<long>();
                    for (int z = 0; z < i; z++)
                    {
                        strItem = string.Format("{0:0.0000}", ((double)vt.Vol3[z]) / 100000);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 9:
                    i = vt.Vol4.Count<long>();
                    for (int z = 0; z < i; z++)
                    {
                        strItem = string.Format("{0:0.0000}", ((double)vt.Vol4[z]) / 100000);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 10:
                    i = vt.Vol5.Count<long>();
                    for (int z = 0; z < i; z++)
                    {
                        strItem = string.Format("{0:0.0000}", ((double)vt.Vol5[z]) / 100000);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 11:
                    i = vt.Vol6.Count<long>();
                    for (int z = 0; z < i; z++)
                    {
                        strItem = string.Format("{0:0.0000}", ((double)vt.Vol6[z]) / 100000);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 17:
                    i = vt.DDRRef.Count<long>();
                    for (int z = 0; z < i; z++)
                    {
                        strItem = string.Format("{0:0.0000}", ((double)vt.DDRRef[z]) / 100000);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 18:
                // Items 18 and 19 both list DDRRef2, as getVol and setVol also use DDRRef2 for
                // both.
                case 19:
                    i = vt.DDRRef2.Count<long>();
                    for (int z = 0; z < i; z++)
                    {
                        strItem = string.Format("{0:0.0000}", ((double)vt.DDRRef2[z]) / 100000);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 20:
                // These items all share the DDRRef list with item 17.
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    i = vt.DDRRef.Count<long>();
                    for (int z = 0; z < i; z++)
                    {
                        strItem = string.Format("{0:0.0000}", ((double)vt.DDRRef[z]) / 100000);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 21:
                    i = vt.DDRRef5.Count<long>();
                    for (int z = 0; z < i; z++)
                    {
                        if (vt.DDRRef5[z] == -1)
                            strItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = string.Format("{0:0.0000}", ((double)vt.DDRRef5[z]) / 100000);
                        csItem.Insert(z, strItem);
                    }
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    // Fan-control items copy csFanCtl but leave i at 0, so the return value is 0
                    // even when csItem has entries.
                    for (int z = 0; z < csFanCtl.Count; z++)
                        csItem.Insert(z, csFanCtl[z]);
                    break;
            }
            return i;
        }
        /// <summary>
        /// Returns the value for item Vol as a float in whole units (the stored integer divided by
        /// 100000). It sets pos1 to that value's index in its vt table, or -1 when the code read
        /// from hardware is not in the table; such a miss leaves the cached m_ value unchanged.
        /// pos1 starts at 0, so paths that skip the read report index 0. Hardware is read only when
        /// bHWAction is true and SystemInfor reports the item.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float i = 0;

            byte c = 0;
            switch (Vol)
            {
                case 1: //GPU Frequency
                    if (bHWAction)
                    {
                        if (SystemInfor(1) != "")
                        {
                            try
                            {
                                string GPUText = "";
                                // getCMOSFunc(2) supplies the divisor dMaxGPU. A value of 0x7f, or
                                // 0 or below, makes the code skip the SMU computation and try the
                                // text and IGD fallbacks.
                                int dMaxGPU = getCMOSFunc(2, ref GPUText, false);
                                GPUText = GPUEngine;
                                if (dMaxGPU != 0x7f && dMaxGPU > 0)
                                {
                                    uint[] regs = new uint[4];
                                    Class_MSICPUService.CPUID(ref regs, 0x1);

                                    int model = 0;
                                    UInt32 c4 = 0;
                                    if (regs != null)
                                    {
                                        c4 = regs[0] & 0xff0ff0;
                                    }

                                    if (c4 == 0x610f00)
                                        model = 1;
                                    else if (c4 == 0x610f30)
                                        model = 2;
                                    else if (c4 == 0x630f00 || c4 == 0x630f80)
                                        model = 3;
                                    else if (c4 == 0x700f00)
                                        model = 4;
                                    else
                                        model = 0;

                                    uint g = 0;
                                    // Bits 13-18 of the SMU value (shift 13, mask 0x3f) plus 16
                                    // form the multiplier g. A field of 16 gives g = 32, and with
                                    // getCPUClock at 100, dGPU is 3200.
                                    uint FID = Class_MSICPUService.READ_SMU(0xC001400C, 0);
                                    g = (FID >> 13) & 0x3f;
                                    g = (g + (uint)16) * 1;
                                    float dGPU = (float)(g) * (float)getCPUClock(true);
                                    uint g1 = 0;
                                    g1 = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xfe000000) >> 25;
                                    // (int) binds to dGPU alone, so its fraction is dropped before
                                    // the integer math. The value is scaled by 10000, divided by
                                    // dMaxGPU*25, and rounded half-up at the last two digits. With
                                    // dGPU 3200 and dMaxGPU 3: 32000000/75 = 426666; the remainder
                                    // 66 is at least 50, so 100 is added; 426766/100 = 4267.
                                    int val = (int)dGPU * 10000 / (dMaxGPU * 25);
                                    if ((val % 100) >= 50)
                                        val += 100;
                                    val = val / 100;
                                    m_GPUFrequency = val * VOLT_UNIT;
                                }
                                else if ((!GPUText.Equals((string)Application.Current.FindResource("m_Auto"))) && (!string.IsNullOrEmpty(GPUText)))
                                {
                                    // The text path strips MHz and scales by 100000, so the final
                                    // division returns the number in the text: "800 MHz" becomes
                                    // 80000000 and getVol returns 800. float.Parse accepts the
                                    // leftover trailing space, and an unparsable text lands in the
                                    // catch.
                                    GPUText = GPUText.Replace("MHz", "");
                                    m_GPUFrequency = float.Parse(GPUText) * 100000;
                                }
                                else
                                    m_GPUFrequency = (float)Class_MSICPUService.getIGDFrequency() * 100000;
                            }
                            catch
                            {
                                // Any failure in the three paths reports 0.
                                m_GPUFrequency = 0;
                            }
                        }
                    }
                    i = m_GPUFrequency;
                    break;
                case 6://CPU Vcore Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(6) != "")
                        {

                            // Until setVol(6) has written "on" to VOL/CPU, the core voltage comes
                            // from BIOS setting strings rather than the regulator registers.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // bBIOSRead captures bFirstGetVol before the block below clears
                                // it. As a result, the extra ×10 lookup further down runs only on
                                // the call that actually read the BIOS.
                                bool bBIOSRead = bFirstGetVol;
                                if (MOTHERBOARD_VARIABLE.bSupportRaven)
                                {

                                    // The BIOS strings are fetched only once; later calls reuse
                                    // m_Vol1 as stored.
                                    if (bFirstGetVol)
                                    {
                                        List<string> nlist = new List<string>();
                                        bool bExis_auto = false;
                                        bool bExis_auto1 = false;
                                        bool bExis_auto2 = false;
                                        bool bExis_auto3 = false;
                                        bool bExis_auto4 = false;
                                        bool bExis_auto5 = false;
                                        bool bExis_auto6 = false;
                                        string t2 = "0";
                                        string t3 = "0";
                                        string t4 = "0";
                                        string t5 = "0";
                                        string t6 = "0";
                                        string t7 = "0";
                                        string t8 = "0";

                                        // The override setting is queried first. Join with a
                                        // timeout on the current thread simply blocks that long,
                                        // spacing the queries 50 ms apart.
                                        t5 = Class_MSIBIOSDataService.GetBIOSC(ref nlist, "Override CPU Core Voltage", "Overclocking", ref @bExis_auto3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        // If the override query sets its flag, its entries for the
                                        // trailing arguments 2, 3 and 4 are read into t6-t8.
                                        // Otherwise the plain core voltage setting is read three
                                        // times into t2-t4 with 100 ms gaps. Strings that are not
                                        // fetched stay "0".
                                        if (@bExis_auto3)
                                        {
                                            t6 = Class_MSIBIOSDataService.GetBIOSC(ref nlist, "Override CPU Core Voltage", "Overclocking", ref @bExis_auto4, "false", "false", 2);
                                            System.Threading.Thread.CurrentThread.Join(50);
                                            t7 = Class_MSIBIOSDataService.GetBIOSC(ref nlist, "Override CPU Core Voltage", "Overclocking", ref @bExis_auto5, "false", "false", 3);
                                            System.Threading.Thread.CurrentThread.Join(50);
                                            t8 = Class_MSIBIOSDataService.GetBIOSC(ref nlist, "Override CPU Core Voltage", "Overclocking", ref @bExis_auto6, "false", "false", 4);
                                        }
                                        else
                                        {
                                            t2 = Class_MSIBIOSDataService.GetBIOSC(ref nlist, "CPU Core Voltage", "Overclocking", ref bExis_auto);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                            t3 = Class_MSIBIOSDataService.GetBIOSC(ref nlist, "CPU Core Voltage", "Overclocking", ref bExis_auto1, "false", "false", 2);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                            t4 = Class_MSIBIOSDataService.GetBIOSC(ref nlist, "CPU Core Voltage", "Overclocking", ref bExis_auto2, "false", "false", 3);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                        }

                                        // If no query set its flag, the voltage is 0. Otherwise
                                        // the first of t2 to t8 that is neither "0" nor "Auto"
                                        // wins, converted by StringToInt and multiplied by 10. If
                                        // all of them are "0" or "Auto", the result is also 0.
                                        if (bExis_auto | bExis_auto1 | bExis_auto2 | bExis_auto3 | bExis_auto4 | bExis_auto5 | bExis_auto6)
                                        {
                                            if ((!t2.Equals("0")) && (!t2.Equals("Auto")))
                                                m_Vol1 = Class_LogMessage.StringToInt(t2) * 10;
                                            else if ((!t3.Equals("0")) && (!t3.Equals("Auto")))
                                                m_Vol1 = Class_LogMessage.StringToInt(t3) * 10;
                                            else if ((!t4.Equals("0")) && (!t4.Equals("Auto")))
                                                m_Vol1 = Class_LogMessage.StringToInt(t4) * 10;
                                            else if ((!t5.Equals("0")) && (!t5.Equals("Auto")))
                                                m_Vol1 = Class_LogMessage.StringToInt(t5) * 10;
                                            else if ((!t6.Equals("0")) && (!t6.Equals("Auto")))
                                                m_Vol1 = Class_LogMessage.StringToInt(t6) * 10;
                                            else if ((!t7.Equals("0")) && (!t7.Equals("Auto")))
                                                m_Vol1 = Class_LogMessage.StringToInt(t7) * 10;
                                            else if ((!t8.Equals("0")) && (!t8.Equals("Auto")))
                                                m_Vol1 = Class_LogMessage.StringToInt(t8) * 10;
                                            else
                                                m_Vol1 = 0;
                                        }
                                        else
                                        {
                                            m_Vol1 = 0;
                                        }
                                        bFirstGetVol = false;
                                    }
                                }
                                else
                                    m_Vol1 = -1;

                                // Without the MOTHERBOARD_VARIABLE support flag, m_Vol1 is -1
                                // (Auto), which is index 0. A BIOS value that is positive but
                                // missing from Vol1 is scaled by 10 once more and looked up again.
                                // If StringToInt yields 1250, 12500 is not found, but 125000 is
                                // found at index 29 (Auto, then 90000 plus 28 steps of 1250).
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                if (bBIOSRead && (m_Vol1 > 0) && (pos1 < 0))
                                {
                                    m_Vol1 *= 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                            else
                            {
                                // Bit 5 of register 0x00 is the flag that SetVCore sets for any
                                // position above 0, so a set bit means a programmed value rather
                                // than Auto. The test overwrites c with the masked byte.
                                c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                                if ((c = (byte)(c & 0x20u)) >> 5 == 1)
                                {
                                    // The port byte is mapped back through Vol1ToSMBVal. A byte
                                    // not in the list gives pos1 = -1 and leaves m_Vol1 as it was.
                                    c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                    pos1 = vt.Vol1ToSMBVal.IndexOf(c);
                                    if ((pos1 >= 0) & (pos1 < vt.Vol1.Count<long>())) m_Vol1 = vt.Vol1[pos1];
                                }
                                else
                                {
                                    // A clear bit 5 reports Auto: -1, whose index is 0.
                                    m_Vol1 = -1;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                        }
                    }
                    i = m_Vol1;
                    break;
                case 7://CPU NB/SoC Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            // Same scheme as the core voltage on the same slave, with the flag in
                            // register 0x20 as SetNBVol writes it. This item never consults the
                            // BIOS or the config flag.
                            c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                            if ((c = (byte)(c & 0x20u)) >> 5 == 1)
                            {
                                c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                                pos1 = vt.Vol2ToSMBVal.IndexOf(c);
                                if ((pos1 >= 0) & (pos1 < vt.Vol2.Count<long>())) m_Vol2 = vt.Vol2[pos1];
                            }
                            else
                                m_Vol2 = -1;
                        }
                    }
                    i = m_Vol2;
                    break;
                case 8://CPUVDDP Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            // 0x80 is folded to 0 before the lookup. Vol3ToSMBVal holds a high run
                            // starting at 0x81 and a run from 0 upward, so 0x80 is not in it. Code
                            // 0 is the 105000 entry (90000 in the alternate family table) that
                            // getVolDefault treats as the default.
                            c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            if (c == 0x80)
                                c = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(c);
                            if ((pos1 >= 0) & (pos1 < vt.Vol3.Count<long>())) m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    i = m_Vol3;
                    break;
                case 9://DDR Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {
                            // The reverse fold: Vol4ToSMBVal holds 1 to 0x29 and 0x80 to 0xcf but
                            // not 0. A read of 0 is therefore treated as 0x80, the 121000 entry
                            // that getVolDefault uses.
                            c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (c == 0)
                                c = 0x80;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(c);
                            if ((pos1 >= 0) & (pos1 < vt.Vol4.Count<long>())) m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    i = m_Vol4;
                    break;
                case 10://VRAM Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            // Same 0x80-to-0 fold; in Vol5, code 0 is the 120000 entry.
                            c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (c == 0x80)
                                c = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(c);
                            if ((pos1 >= 0) & (pos1 < vt.Vol5.Count<long>())) m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    i = m_Vol5;
                    break;
                case 11://Vga core Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {
                            // hw_getVRAM already returns a table index rather than a register
                            // byte. Index 200, for example, is the 150000 entry of Vol6.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if ((pos1 >= 0) & (pos1 < vt.Vol6.Count<long>())) m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    i = m_Vol6;
                    break;
                case 17://DDR REFVOL Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            // DDRRef holds codes 0xfe to 0x81 and 0 to 0x7f, so 0x80 is folded to
                            // 0, the 250000 entry.
                            c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (c == 0x80)
                                c = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(c);
                            if ((pos1 >= 0) & (pos1 < vt.DDRRef.Count<long>())) m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    i = m_RefVol1;
                    break;
                case 18://REFVOL 2
                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            // DDRRef2 puts its midpoint at code 128, which setVol writes to the
                            // chip as 0. A read of 0 is therefore folded back to 0x80.
                            c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (c == 0x00)
                                c = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(c);
                            if ((pos1 >= 0) & (pos1 < vt.DDRRef2.Count<long>())) m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    i = m_RefVol2;
                    break;
                case 19://REFVOL 3
                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (c == 0x00)
                                c = 0x80;
                            // REFVOL 3 is looked up in the same DDRRef2 list as REFVOL 2.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(c);
                            if ((pos1 >= 0) & (pos1 < vt.DDRRef2.Count<long>())) m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    i = m_RefVol3;
                    break;
                case 20://+3V
                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            // For this item, 0x40 is folded to 0 before the DDRRef lookup.
                            c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (c == 0x40)
                                c = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(c);
                            if ((pos1 >= 0) & (pos1 < vt.DDRRef.Count<long>())) m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    i = m_RefVol4;
                    break;
                case 21://+5V
                    if (bHWAction)
                    {
                        if (SystemInfor(21) != "")
                        {
                        }
                    }
                    i = m_RefVol5;
                    break;
                case 22://+3V SB
                    if (bHWAction)
                    {
                        if (SystemInfor(22) != "")
                        {
                            // Same 0x40 fold and DDRRef lookup as +3V, on the REFVOL6 pair.
                            c = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (c == 0x40)
                                c = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(c);
                            if ((pos1 >= 0) & (pos1 < vt.DDRRef.Count<long>())) m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }
                    i = m_RefVol6;
                    break;
                case 42:
                    if (bHWAction)
                    {
                        if (SystemInfor(42) != "")
                        {
                            // Codes 42-48 read Super I/O voltage sources directly. The reading is
                            // multiplied by 100 below and divided by 100000 at the return, so a
                            // reading of 1200 comes back as 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                    }
                    i = m_HWVol1 * 100;
                    break;
                case 43://DRAM Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(43) != "")
                        {
                            // Retries while the reading is 0 or negative. Each pass makes one
                            // read, and the break after the seventh read (count already 6) stops
                            // the loop. A dead source costs at most seven reads and keeps the last
                            // value.
                            int count = 0;
                            do
                            {
                                // This item's reading is doubled before it is stored.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                if (count > 5)
                                    break;
                                count++;
                            }
                            while (m_HWVol2 <= 0);
                        }
                    }
                    i = m_HWVol2 * 100;
                    break;
                case 44://CPU NB/SoC Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(44) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                                if (count > 5)
                                    break;
                                count++;
                            }
                            while (m_HWVol3 <= 0);
                        }
                    }
                    i = m_HWVol3 * 100;
                    break;
                case 45://CPUVDDP Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(45) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                if (count > 5)
                                    break;
                                count++;
                            }
                            while (m_HWVol4 <= 0);
                        }
                    }
                    i = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction)
                    {
                        if (SystemInfor(46) != "")
                        {
                            int count = 0;
                            do
                            {
                                // Same source 140 as code 44, but doubled.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                                if (count > 5)
                                    break;
                                count++;
                            }
                            while (m_HWVol5 <= 0);
                        }
                    }
                    i = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction)
                    {
                        if (SystemInfor(47) != "")
                        {
                            int count = 0;
                            do
                            {
                                // Codes 47 and 48 both read source 134 into separate caches.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (count > 5)
                                    break;
                                count++;
                            }
                            while (m_HWVol6 <= 0);
                        }
                    }
                    i = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction)
                    {
                        if (SystemInfor(48) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (count > 5)
                                    break;
                                count++;
                            }
                            while (m_HWVol7 <= 0);
                        }
                    }
                    i = m_HWVol7 * 100;
                    break;
            }
            // Integer-valued totals are divided as floats, so 125000 gives 1.25 and an Auto -1
            // gives -0.00001.
            return (i / 100000);
        }
        /// <summary>
        /// Returns the index of table Vol's default entry as a double, or -1 when that entry is
        /// missing or Vol has no case. Some defaults are found by value and some by register code 0
        /// in the ...ToSMBVal list. For item 17, code 0 comes after the 126 codes 0xfe to 0x81, so
        /// the result is 126.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double volt = -1;
            switch (Vol)
            {
                case 4: //CPU Ratio
                    // The CPU object's default ratio must equal a multiplier table value exactly;
                    // otherwise the result is -1.
                    volt = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6://CPU Core Voltage
                    volt = vt.Vol1.IndexOf(-1);
                    break;
                case 7://CPU NB/SOC Voltage
                    volt = vt.Vol2.IndexOf(-1);
                    break;
                case 8://CPUVDDP Voltage
                    // Found by code: 0 is the 105000 entry in the default table and the 90000
                    // entry in the alternate family table.
                    volt = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9://DRAM Voltage
                    // 121000 is the first entry of the upper DRAM run, code 0x80.
                    volt = vt.Vol4.IndexOf(121000);
                    break;
                case 10://VRAM Voltage
                    // VRAM defaults to code 0, the 120000 entry.
                    volt = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11://Vga core Voltage
                    // 150000 is entry 200 of the Vol6 table.
                    volt = vt.Vol6.IndexOf(150000);
                    break;
                case 17://DDR REFVOL Voltage
                    volt = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18://REFVOL 2
                case 19://REFVOL 3
                    // 60500 is the DDRRef2 midpoint only if the DRAM reading was 121000 when the
                    // table was built. With another reading, IndexOf may land on a different point
                    // or find none.
                    volt = vt.DDRRef2.IndexOf(60500);
                    break;
                case 20://+3V
                    // +3V and +3V SB default to DDRRef code 0 (250000), as item 17 does.
                    volt = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21://+5V
                    volt = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                case 22://+3V SB
                    volt = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
            }
            return volt;
        }
        /// <summary>
        /// Tells whether the entry at pos of table Vtype is at or above a fixed limit. pos must be
        /// a valid index for that table, since the list indexer fails otherwise. The limits are
        /// literals equal to the VOLTAGE_THRESHOLD uppers; most items use &gt;=, while 10, 11, 20
        /// and 21 use &gt;. Items 5 and 22, and unknown types, return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRun = false;
            switch (Vtype)
            {
                case 5://FSB
                    break;
                case 6://CPU Core Voltage
                    // With 1250 steps from 90000, the first flagged Vol1 entry is 145000 itself,
                    // at index 45.
                    if (vt.Vol1[pos] >= 145000)
                        bRun = true;
                    break;
                case 7://CPU NB/SOC Voltage
                    if (vt.Vol2[pos] >= 999999)
                        bRun = true;
                    break;
                case 8://CPUVDDP Voltage
                    if (vt.Vol3[pos] >= 120000)
                        bRun = true;
                    break;
                case 9://DRAM Voltage
                    if (vt.Vol4[pos] >= 146000)
                        bRun = true;
                    break;
                case 10://VRAM Voltage
                    if (vt.Vol5[pos] > 180700)
                        bRun = true;
                    break;
                case 11://Vga core Voltage
                    if (vt.Vol6[pos] > 247100)
                        bRun = true;
                    break;
                case 17://DDR REFVOL Voltage
                    if (vt.DDRRef[pos] >= 280000)
                        bRun = true;
                    break;
                case 18://REFVOL 2
                case 19://REFVOL 3
                    if (vt.DDRRef2[pos] >= 60500)
                        bRun = true;
                    break;
                case 20://+3V
                    if (vt.DDRRef[pos] > 280000)
                        bRun = true;
                    break;
                case 21://+5V
                    if (vt.DDRRef5[pos] > 280000)
                        bRun = true;
                    break;
                case 22:
                    bRun = false;
                    break;
            }
            return bRun;
        }
        /// <summary>
        /// Sets minIndex and maxIndex to the range of table indexes between the lower and upper
        /// limits; types without a case leave both unchanged. For most voltages minIndex is 0 and
        /// maxIndex is the index of the entry that sorts first by GetVoltageDiscount against the
        /// upper limit, or 0 when that lookup fails.
        /// </summary>
        public override void  getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int cpu_index = 0;
            switch (Vtype)
            {
                case 5://FSB
                    // FSB uses direct lookups of 100 and 110. When a value is absent, the range
                    // widens to the whole table (0 and Count-1).
                    minIndex = (vt.FSB.IndexOf(100) > -1) ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = (vt.FSB.IndexOf(110) > -1) ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1;
                    break;
                case 6://CPU Core Voltage
                    // OrderBy is stable, so among entries with equal keys the earlier one comes
                    // first; First throws on an empty table. The chosen value is cast to int and
                    // searched again with IndexOf to get its position.
                    cpu_index = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(cpu_index) > -1)
                        maxIndex = vt.Vol1.IndexOf(cpu_index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7://CPU NB/SOC Voltage
                    // NB/SoC gets the fixed range 0 to 0.
                    maxIndex = 0;                    
                    minIndex = 0;
                    break;
                case 8://CPUVDDP Voltage
                    cpu_index = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(cpu_index) > -1)
                        maxIndex = vt.Vol3.IndexOf(cpu_index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9://DRAM Voltage
                    cpu_index = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(cpu_index) > -1)
                        maxIndex = vt.Vol4.IndexOf(cpu_index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10://VRAM Voltage
                    cpu_index = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(cpu_index) > -1)
                        maxIndex = vt.Vol5.IndexOf(cpu_index);
                    else
                        maxIndex = 0;
                    // VRAM and Vga core also take minIndex from their lower limits (81000 and
                    // 110800). They are the only items with a nonzero lower bound.
                    cpu_index = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(cpu_index) > -1)
                        minIndex = vt.Vol5.IndexOf(cpu_index);
                    else
                        minIndex = 0;
                    break;
                case 11://Vga core Voltage
                    cpu_index = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(cpu_index) > -1)
                        maxIndex = vt.Vol6.IndexOf(cpu_index);
                    else
                        maxIndex = 0;
                    cpu_index = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(cpu_index) > -1)
                        minIndex = vt.Vol6.IndexOf(cpu_index);
                    else
                        minIndex = 0;
                    break;
                case 17://DRAM VREF Voltage
                    // DRAM VREF, +3V and +5V all use the 280000 RefVol_Upper limit, +5V against
                    // its own DDRRef5 list.
                    cpu_index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(cpu_index) > -1)
                        maxIndex = vt.DDRRef.IndexOf(cpu_index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18://REFVOL 2
                case 19://REFVOL 3
                    cpu_index = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(cpu_index) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(cpu_index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20://+3V
                    cpu_index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(cpu_index) > -1)
                        maxIndex = vt.DDRRef.IndexOf(cpu_index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 21://+5V
                    cpu_index = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(cpu_index) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(cpu_index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Fills Vol1 and Vol1ToSMBVal in step. Codes 0x68 down to 0 in steps of 2 map linearly
        /// from 90000 to 155000, 1250 per step. For code 0x66: |(0x66-0x68)*65000/(0-0x68)| =
        /// 130000/104 = 1250, giving 91250. The multiplication happens before the division, so each
        /// value is truncated only once.
        /// </summary>
        private void buildVolTable1()
        {
            const long max = 0x68;
            const long min = 0x00;
            const long max_value = 155000;
            const long min_value = 90000;
            vt.Vol1.Add(-1);
            // The Auto entry (-1 with code 0xff) goes into both lists first, so every later index
            // lines up between value and code.
            vt.Vol1ToSMBVal.Add(0xff);
            for (int i = (int)max; i >= (int)min; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(min_value + Math.Abs((i - max) * (max_value - min_value) / (min - max)));
            }
        }
        /// <summary>
        /// Same layout for Vol2: Auto first, then codes 104 down to 40 by 2, mapping 90000 to
        /// 130000 at 40000*2/64 = 1250 per step, 33 entries after Auto.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xff);
            const long max = 104;
            const long min = 40;
            const long max_value = 130000;
            const long min_value = 90000;
            for (int i = (int)max; i >= (int)min; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(min_value + Math.Abs((i - max) * (max_value - min_value) / (min - max)));
            }
        }
        /// <summary>
        /// Builds Vol3 in two runs: codes 0x94 down to 0x81 for 85000 to 104000, then codes 0 up to
        /// 0x2D for 105000 to 150000, 1000 per code in both. When CPU_Real_Name contains either
        /// alternate family string, the runs become 0x85 to 0x81 for 85000 to 89000, and 0 to 0x3C
        /// for 90000 to 150000. max1 holds the starting code 0 and min_value1 the top value. The
        /// name is tested at build time.
        /// </summary>
        private void buildVolTable3()
        {            
            long max = 0x94;
            long min = 0x81;
            long max_value = 104000;
            long min_value = 85000;

            long max1 = 0x00;
            long min1 = 0x2D;
            long max_value1 = 105000;
            long min_value1 = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                max = 0x85;
                min = 0x81;
                max_value = 89000;
                min_value = 85000;
                max1 = 0x00;
                min1 = 0x3C;
                max_value1 = 90000;
                min_value1 = 150000;
            }

            for (int i = (int)max; i >= (int)min; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(min_value + Math.Abs((i - max) * (max_value - min_value) / (min - max)));
            }

            // The second run counts codes upward from 0, so code 1 is the 106000 entry in the
            // default table.
            for (int i = (int)max1; i <= (int)min1; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(max_value1 + Math.Abs((i - max1) * (min_value1 - max_value1) / (min1 - max1)));
            }
        }
        /// <summary>
        /// Builds the DRAM table once under thisLock. Codes 0x29 down to 1 give 80000 to 120000 in
        /// 1000 steps (41 entries), then codes 0x80 to 0xcf give 121000 to 200000 in 1000 steps (80
        /// entries). Re-entering the lock from buildRefVolTable2 on the same thread is allowed,
        /// because a C# lock is reentrant.
        /// </summary>
        private void buildVolTable4()
        {
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    const int max = 0x29;
                    const int min = 0x01;
                    const int max_value = 120000;
                    const int min_value = 80000;
                    for (int i = max; i >= min; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(min_value + Math.Abs((i - max) * (max_value - min_value) / (min - max)));
                    }

                    const int max1 = 0xcf;
                    const int min1 = 0x80;
                    const int max_value1 = 200000;
                    const int min_value1 = 121000;
                    for (int i = min1; i <= max1; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(min_value1 + Math.Abs((i - min1) * (max_value1 - min_value1) / (max1 - min1)));
                    }
                }
            }
        }
        /// <summary>
        /// VRAM table: codes 0x9f down to 0x81 map to 78600 to 118600 at 40000/30 per code,
        /// truncated, so 0x9e gives 79933. Codes 0 to 127 then map to 120000 to 289300 at
        /// 169300/127 per code, so code 1 gives 121333.
        /// </summary>
        private void buildVolTable5()
        {
            const int max = 0x9f;
            const int min = 0x81;
            const long max_value = 118600;
            const long min_value = 78600;
            for (int i = max; i >= min; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(min_value + Math.Abs((i - max) * (max_value - min_value) / (min - max)));
            }

            const int max1 = 0;
            const int min1 = 127;
            const long max_value1 = 120000;
            const long min_value1 = 289300;
            for (int i = max1; i <= min1; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(max_value1 + Math.Abs((i - max1) * (min_value1 - max_value1) / (min1 - max1)));
            }
        }
        /// <summary>
        /// The Vga core table has 508 entries and no code list, because getVol takes its index
        /// straight from hw_getVRAM. Each entry is ((i-200)*400+90000)*5/3 in integer math, so i=0
        /// gives 16666, i=200 gives 150000, and each step adds about 666.
        /// </summary>
        private void buildVolTable6()
        {
            const int max = 508;
            for (int i = 0; i < max; i++)
            {
                long iii = (long)(((i - 200) * 400 + 90000) * 5 / 3);
                vt.Vol6.Add(iii);
            }
        }

        /// <summary>
        /// Init list item
        /// </summary>
        /// <param name="Vol"></param>
        private void buildTable(int Vol)
        {
            // Dispatches one item number to its table builder. It runs on several threads at once
            // from the constructor, so each case touches only its own lists except the shared DRAM
            // table, which is locked.
            switch (Vol)
            {
                case 0://GPU Ratio
                    // The CPU object fills the GPU ratio, multiplier and FSB lists through ref,
                    // writing straight into vt.
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 4://CPU Ratio
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
                    break;
                case 5://CPU Freq
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6://CPU Core Voltage
                    // Voltage tables are built only for items SystemInfor reports; an unsupported
                    // item gets no entries from here.
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 7://CPU NB/SOC Voltage
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 8://CPUVDDP Voltage
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 9://DRAM Voltage
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 10://VRAM Voltage
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 11://Vga core Voltage
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17://DDR REFVOL Voltage
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 18://REFVOL 2
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case 19://REFVOL 3
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case 21://+5V
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case 33:
                    // Fan threshold choices run from 100 rpm to 5000 rpm in steps of 100, giving
                    // 50 strings.
                    string strItem;
                    for (int z = 1; z <= 50; z++)
                    {
                        strItem = z * 100 + " rpm";
                        csFanThreshold.Add(strItem);
                    }
                    break;
                case 59://Fan control
                case 60:
                    // Cases 59 and 60 share this body. Each call appends all four duty strings
                    // again, because csFanCtl is not cleared here.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// DDRRef: codes 0xfe down to 0x81 give 124000 to 249000, then codes 0 to 0x7f give 250000
        /// to 377000, 1000 per code in both runs and 254 entries in all. Code 0x80 has no entry,
        /// which is why getVol folds a read of 0x80 to 0.
        /// </summary>
        private void buildRefVolTable()
        {
            const int max = 0xfe;
            const int min = 0x81;

            const int max1 = 0x7f;
            const int min1 = 0x00;
            const long max_value1 = 250000;
            const long min_value1 = 377000;

            const long max_value = 124000;
            const long min_value = 249000;

            for (int i = max; i >= min; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(max_value + Math.Abs((i - max) * (min_value - max_value) / (min - max)));
            }
            for (int i = min1; i <= max1; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(max_value1 + Math.Abs(i * (min_value1 - max_value1) / (max1 - min1)));
            }
        }
        /// <summary>
        /// Builds DDRRef2 around half the current DRAM voltage. Codes max_pos down to 1 run from
        /// 12000 up to half minus 500, then codes 128 up to max_pos2 run from the half up to
        /// 123500, 500 per code. With a DRAM reading of 121000 the half is 60500: max_pos =
        /// (60000-12000)/500+1 = 97, max_pos2 = (123500-60500)/500+128 = 254, and code 128 at index
        /// 97 holds 60500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            lock (thisLock)
            {
                if (!bBuildVol4)
                    buildVolTable4();
            }
            // If the read value is not in Vol4, pos is -1 and 60000 is used as the midpoint. If
            // getVol skips the read because item 9 is unsupported, pos stays 0 (the 80000 entry),
            // which gives a midpoint of 40000.
            getVol(9, ref pos, true);
            long half_dram = pos >= 0 ? vt.Vol4[pos] / 2 : 60000;
            const int min = 1;
            const int mid = 128;
            const long min_value = 12000;
            const long max_value = 123500;
            long mid_value = half_dram;
            const long step = 500;
            // low_value is the top of the lower run, one 500 step below the midpoint, so the two
            // runs meet without repeating the midpoint.
            long low_value = mid_value - step;

            // Both lists are cleared first, so a rebuild replaces the entries instead of appending
            // to them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            int max_pos = (int)((low_value - min_value) / step) + 1;
            for (int i = max_pos; i >= min; i--)
            {
                // Codes are capped at 127 in the lower run and 254 in the upper run. A very high
                // or very low midpoint can therefore give several entries the same code.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(min_value + Math.Abs((i - max_pos) * (low_value - min_value) / (min - max_pos)));
            }

            int max_pos2 = (int)((max_value - mid_value) / step) + (int)mid;
            for (int i = (int)mid; i <= max_pos2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(mid_value + Math.Abs((i - mid) * (max_value - mid_value) / (max_pos2 - mid)));
            }
        }
        /// <summary>
        /// Fills DDRRef3: codes 0x60 down to 1 give 12000 to 59500, and codes 0x80 up to 0xff give
        /// 60000 to 123500, 500 per code. Here min and max hold each run's start and end codes. The
        /// loop variable is an int, so the run up to 0xff ends at 256 instead of wrapping a byte.
        /// </summary>
        private void buildRefVolTable3()
        {
            byte min = 0x60;
            byte max = 0x01;
            long max_value = 59500;
            long min_value = 12000;
            for (int i = min; i >= max; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(min_value + Math.Abs((i - min) * (max_value - min_value) / (max - min)));
            }
            min = 0x80;
            max = 0xff;
            max_value = 60000;
            min_value = 123500;
            for (int i = min; i <= max; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(max_value + Math.Abs((i - min) * (min_value - max_value) / (max - min)));
            }
        }
        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Programs the core voltage regulator for table index pos. It writes 0x5A to register
        /// 0x53, sets bit 5 of register 0x00 for any pos above 0 (or clears it with mask 0xDF for
        /// pos 0), writes the output code, and finally writes 0xff to register 0x53. getVol(6)
        /// reads bit 5 back to tell a programmed value from Auto.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);
            byte c = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            if (pos > 0)
                c |= (1 << 5);
            else
                c &= 0xDF;
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, c);
            // Index 0 is the Auto entry, whose code is 0xff, so 0x58 is written instead; in
            // Vol1ToSMBVal, 0x58 is the 100000 entry. Any other pos must be a valid index into
            // Vol1ToSMBVal.
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xff);
        }
        /// <summary>
        /// Same sequence for the NB/SoC output, with the flag in register 0x20. In Vol2ToSMBVal,
        /// 0x58 is also the 100000 entry.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5A);
            byte c = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                c |= (1 << 5);
            else
                c &= 0xDF;
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, c);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xff);
        }
        /// <summary>
        /// Writes table index pos of item Vol to hardware. Items that SystemInfor does not report
        /// write nothing, and items 11 and 21 have no write. pos is used directly as a list index,
        /// so it must be in range for that item's code list.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6://CPU Core Voltage
                    if (SystemInfor(6) != "")
                    {
                        SetVCore(pos);
                        // Marking VOL/CPU as "on" makes getVol(6) read the regulator registers
                        // from then on instead of the BIOS strings.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7://CPU NB/SOC Voltage
                    if (SystemInfor(7) != "")
                        SetNBVol(pos);
                    break;
                case 8://CPUVDDP Voltage
                    // Vol3 to Vol5 write the code byte straight to the port register, with no flag
                    // bit and no 0x53 bracket writes, unlike SetVCore and SetNBVol.
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9://DRAM Voltage
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10://VRAM Voltage
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11://Vga core Voltage
                    break;
                case 17://DDR REFVOL Voltage
                    // The Super I/O GPIO call comes before the support check, so it runs even for
                    // an unsupported item.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18://REFVOL 2
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // The DDRRef2 midpoint code 128 is written as 0, and getVol folds a read of 0
                    // back to 0x80, so the value round-trips.
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19://REFVOL 3
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20://+3V
                    // +3V and +3V SB write DDRRef codes without the 128 adjustment.
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21://+5V
                    break;
                case 22://+3V SB
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }
        /// <summary>
        /// Answers capability and identity queries by SYSTEMINFOR code. An empty string means the
        /// item is absent on this board, and the other methods use that as their support test.
        /// Several answers depend on the CPU name, the board string sMB or the OS string at call
        /// time.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte b;
            switch (info)
            {
                case (int)SYSTEMINFOR.SYSINFO_PROCESSOR_VENDOR:
                    str = "AMD";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MOTHERBOARD_MANUFACTURER:
                    // Manufacturer and model both return the inherited sMB string.
                    str = sMB;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VGA_VENDOR:
                    str = "AMD";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MODEL:
                    str = sMB;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SUPER_IO:
                    str = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SUPER_IO_MODEL_NAME:
                    str = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_RATIO_CTRL:
                    // CPU ratio control is offered only on the two listed 64-bit Windows versions.
                    // It is withheld when the CPU name or board string matches the excluded
                    // values.
                    if(MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_BASECLOCK_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_FREQ_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GFX_FREQ_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYSTEM_BUSS_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCIE_FREQ_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MEMORY_RATIO_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MEMORY_BASECLOCK_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MEMORY_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_CORE_VOLT_CTRL:
                    str = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_IMCIO_VOLT_CTRL:
                    str = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_2ND_IMCIO_VOLT_CTRL:
                    // This item, and SP slot 4 below, exist only when CPU_Real_Name contains one
                    // of the three listed family strings.
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DRAM_VOLT_CTRL:
                    str = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GFX_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_PLL_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DDR1_VREF_BASECLOCK_CTRL:
                    str = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DDR2_VREF_BASECLOCK_CTRL:
                    str = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DDR3_VREF_BASECLOCK_CTRL:
                    str = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DDR4_VREF_BASECLOCK_CTRL:
                    str = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_SPREAD_SPECTRUM_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VID_EXPERT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_BUS_PICADDINGC_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_VRM_FREQ_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_EIST_RATIO_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_C1E_CLOCK_RATIO_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_CORE_DYNAMIC_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_3DPROFILE_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT1_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT2_VOLT_CTRL:
                    str = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT3_VOLT_CTRL:
                    str = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT4_VOLT_CTRL:
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT5_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT6_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT7_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_SPEED_THRESHOLD_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    str = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PUMP_FAN_MODE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS1_FAN_MODE:
                    str = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS2_FAN_MODE:
                    str = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS3_FAN_MODE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS4_FAN_MODE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_HALT_X_FAN_MODE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_COM_VERSON:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_DRAM_OVERVOLT_SUPPORTED:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT7_OVERVOLT_SUPPORTED:
                    str = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_SPEED_THRESHOLD_SUPPORTED:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VGA_FAN_SPEED_THRESHOLD_SUPPORTED:
                    str = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MOS_TEMPERTURE:
                    str = "System";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PWM_TEMPERTURE:
                    str = "MOS";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DIMM_TEMPERTURE:
                    str = "PCH";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VDDSOC_TEMPERTURE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VIN4_TEMPERTURE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_BASEBOARD_MANUFACTURER:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_2ND_THERMAL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VGA_MODEL:
                    str = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_AMD_SPD_COMM_OK:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_NEW_BIOS_MODE:
                    // The mode is on when bit 7 of the byte (0x80) is set.
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = (b >> 7 == 1) ? "1" : "";//0x80
                    break;
                case (int)SYSTEMINFOR.SYSINFO_NEW_BIOS_FLAG:
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 is isolated before the shift, so the other bits cannot affect the
                    // test.
                    b &= (1 << 6);
                    str = (b >> 6 == 1) ? "1" : "";//0x40
                    break;
            }
            return str;
        }
        /// <summary>
        /// Returns the display label for an overclocking item, or an empty string for items with no
        /// label. Most labels are localized strings from Application.Current.FindResource, which
        /// throws when a key is missing. The VDDP entries follow the same CPU-name rule as
        /// SystemInfor.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU_CORE_VOLT_CTRL:
                    str = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_IMCIO_VOLT_CTRL:
                    str = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_2ND_IMCIO_VOLT_CTRL:
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DRAM_VOLT_CTRL:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_GFX_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_PLL_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DDR2_VREF_BASECLOCK_CTRL:
                    str = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DDR3_VREF_BASECLOCK_CTRL:
                    str = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DDR4_VREF_BASECLOCK_CTRL:
                    str = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_SPREAD_SPECTRUM_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VID_EXPERT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_BUS_PICADDINGC_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_VRM_FREQ_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_EIST_RATIO_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_C1E_CLOCK_RATIO_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_CORE_DYNAMIC_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_3DPROFILE_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT1_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT2_VOLT_CTRL:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT3_VOLT_CTRL:
                    str = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT4_VOLT_CTRL:
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT5_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT6_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SP_SLOT7_VOLT_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_SPEED_THRESHOLD_CTRL:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPU_FAN_MODE:
                    str = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PUMP_FAN_MODE:
                    str = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS1_FAN_MODE:
                    str = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS2_FAN_MODE:
                    str = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS3_FAN_MODE:
                    str = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SYS4_FAN_MODE:
                    str = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_HALT_X_FAN_MODE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VGA_FAN_SPEED_THRESHOLD_SUPPORTED:
                    str = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_MOS_TEMPERTURE:
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PWM_TEMPERTURE:
                    str = "MOS";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_DIMM_TEMPERTURE:
                    str = "PCH";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VDDSOC_TEMPERTURE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_VIN4_TEMPERTURE:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_2ND_THERMAL:
                    break;
            }
            return str;
        }
    }
}
