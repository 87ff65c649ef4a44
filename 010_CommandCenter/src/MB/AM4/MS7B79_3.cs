/*
 * Drives one board's overclocking and monitoring items. It builds lookup tables that pair each
 * selectable setting with the raw code a voltage regulator register expects, reads current values
 * back from SMBus devices, the Super I/O chip, CPU registers and BIOS settings, and writes new
 * codes when a table position is chosen. Every feature is addressed by a SELECT_ITEM code, and an
 * empty string from SystemInfor for a code marks that feature as absent, which gates table
 * building, reads and writes alike. Positions returned by the reading methods index the same
 * tables the writing and warning methods use. Voltages are integers in units of 10 µV (100000 per
 * volt) and become volts only when formatted or returned, while readings are cached in fields so
 * calls without hardware access return the last value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.ServiceProcess;

using CommandCenter.Class;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Implements the shared Mainboard contract for this board. The builders below always append to
    /// a value list in vt and to its matching ...ToSMBVal code list together, so index k of one
    /// pairs with index k of the other, and values rise with the index.
    /// </summary>
    class MS7B79_3 : Mainboard
    {
        #region Field

        /// <summary>
        /// Text read by the GPU clock path in getVol. When it is neither empty nor the localized
        /// Auto text, its number, with any "MHz" removed, becomes the GPU frequency.
        /// </summary>
        string GPUEngine = "";
        /// <summary>
        /// Set once under thisLock so the DRAM voltage table is appended only once, even though
        /// both buildTable and buildRefVolTable2 call buildVolTable4, possibly from parallel
        /// constructor iterations.
        /// </summary>
        bool bBuildVol4 = false;
        /// <summary>
        /// Guards bBuildVol4. The check and the set must happen inside the same lock so two threads
        /// cannot both see false and both append.
        /// </summary>
        object thisLock = new object();

        #region Enum

            /// <summary>
            /// SMBus addresses of the regulator devices and the register each setting lives in. The
            /// _SLV and _PORT members of a pair are passed together to the SMBus byte read and
            /// write calls. C# allows the repeated values, so members such as VOL1_SLV and VOL2_SLV
            /// are equal as numbers.
            /// </summary>
            enum DEVICE_SLAVE_ADDRESS
            {
                //SMBus Device Slave Address
                CLOCK_GEN = 0xD2,
                /// <summary>
                /// getVol, SetVCore and SetNBVol address device 0x40 with a literal and take only
                /// the port value from these two pairs.
                /// </summary>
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

                /// <summary>
                /// Each trailing number is the listed address shifted right by one bit (0x28
                /// &gt;&gt; 1 = 0x14). The calls pass the shifted-left form given here.
                /// </summary>
                REFVOL1_SLV = 0x28,//0x14,
                REFVOL1_PORT = 0x03,

                REFVOL2_SLV = 0x28,//0x14,
                REFVOL2_PORT = 0x01,

                REFVOL3_SLV = 0x28,//0x14,
                REFVOL3_PORT = 0x02,

                REFVOL4_SLV = 0x24,//0x12,
                REFVOL4_PORT = 0x02,

                REFVOL5_SLV = 0x20,//0x10,
                REFVOL5_PORT = 0x03,

                /// <summary>
                /// REFVOL6 is the pair setVol writes for the DQ_VOLT_B item.
                /// </summary>
                REFVOL6_SLV = 0xff,
                REFVOL6_PORT = 0xff,

                REFVOL7_SLV = 0x26,//0x13,
                REFVOL7_PORT = 0x02,

                REFVOL8_SLV = 0x20,//0x10,
                REFVOL8_PORT = 0x03,

                REFVOL9_SLV = 0x2A,//0x15,
                REFVOL9_PORT = 0x03,

                REFVOL10_SLV = 0x26,//0x13,
                REFVOL10_PORT = 0x01,

                HW_MONITOR2 = 0x5c,
                HW_MONITOR3 = 0x5A,
            };

            /// <summary>
            /// Limits in the same integer units as the tables, so Vol1_Upper 145000 is 1.45 V.
            /// IsWarningLevel compares table entries with the _Upper values, and getWarningLevel
            /// turns limits into table indices. Entries written as 0x00 are zero lower bounds.
            /// </summary>
            enum VOLTAGE_THRESHOLD
            {
                //100% threshold
                FSB_Upper = 110,        FSB_Lower = 100,

                Vol1_Upper = 145000,    Vol1_Lower = 0x00,

                Vol2_Upper = 999999,    Vol2_Lower = 0x00,

                Vol3_Upper = 120000,    Vol3_Lower = 0x00,

                Vol4_Upper = 146000,    Vol4_Lower = 0x00,

                /// <summary>
                /// Besides FSB, these two pairs are the only ones whose _Lower value
                /// getWarningLevel uses to set minIndex.
                /// </summary>
                Vol5_Upper = 180700,     Vol5_Lower = 81000,

                Vol6_Upper = 247100,     Vol6_Lower = 110800,

                /// <summary>
                /// Shared upper limit for DDR_VPP_1ST, EF_VREF and DQ_VOLT_A. The value 280000 is
                /// 2.80 V.
                /// </summary>
                RefVol_Upper = 280000,  RefVol_Lower = 0x00,

                /// <summary>
                /// Upper limit for both channel VREF items. For a 1.20 V DRAM reading,
                /// buildRefVolTable2 centres its table on 60000, and 60500 is the first 500-unit
                /// step above that.
                /// </summary>
                RefVol2_Upper = 60500,    RefVol2_Lower = 0x00,

                RefVol3_Upper = 60500,    RefVol3_Lower = 0x00,

                RefVol4_Upper = 131000,    RefVol4_Lower = 0x00,

                RefVol5_Upper = 136000,    RefVol5_Lower = 0x00,

                RefVol6_Upper = 131000,    RefVol6_Lower = 0x00,

                RefVol7_Upper = 121000,    RefVol7_Lower = 0x00,

                RefVol8_Upper = 131000,    RefVol8_Lower = 0x00,

                RefVol9_Upper = 116000,    RefVol9_Lower = 0x00,

                RefVol10_Upper = 350000,     RefVol10_Lower = 0x00
            };


        #endregion Enum
        #endregion Field
        #region Constructors

        /// <summary>
        /// Loads the settings file first, because getVol and setVol read and write its VOL/CPU
        /// flag. It then builds the tables and chooses the temperature channels.
        /// </summary>
        public MS7B79_3()
        {
            // The file name is appended straight to strWindir, so that value must end with a path
            // separator for the file to land under it.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            #region BuildTable
            // Runs buildTable for indices 0 through 31 concurrently. Anything reached from here
            // that appends to a shared list from more than one iteration needs its own locking, as
            // buildVolTable4 has.
            Parallel.For(0, 32, i =>
            {
                // Logs each index under its SYSTEMINFOR name before building it. Because
                // iterations run in parallel, the log order is not fixed.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()),false);
                buildTable(i);
            });
             
            #endregion BuildTable

            // The low nibble of the CPU fan mode picks which Super I/O channel getTemp reads for
            // the CPU temperature. The high nibble is ignored.
            byte get = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            var temp = (byte)(get & 0x0F);
            switch (temp)
            {
                // Mode 0x02 reads channel 0x91 and mode 0x08 reads channel 0x09, the only channel
                // for which getTemp applies its first two per-family offsets. Any other nibble
                // leaves nCPUtemp at the value it already had.
                case 0x02:
                    {
                        nCPUtemp = (int)(0x91);
                        break;
                    }
                case 0x08:
                    {
                        nCPUtemp = (int)(0x09);
                        break;
                    }
            }
            // The NB sensor (labelled MOS) and the second system sensor use fixed channels
            // whatever the fan mode.
            nNBtemp = (int)(0x92);
            nSystemp2 = (int)(0x94);
        }

        #endregion Constructors

        #region Override

        #region "Temp"

        /// <summary>
        /// Returns a temperature for the item code in Temp. With bHWAction true and the item
        /// labelled by SystemInfor, it reads the sensor and updates that item's cached field.
        /// Otherwise it returns the cached value, which is whatever the last hardware read left, or
        /// the field's initial value. Codes 94 and 95 always read live CPU values, and unknown
        /// codes return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int ret = 0;

            switch (Temp)
            {
                case ((int)Class.SELECT_ITEM.CPU):
                    //CPU
                    if (bHWAction)
                    {
                        // An empty label skips the read, and the cached value is returned
                        // unchanged.
                        if (SystemInfor((int)Class.SELECT_ITEM.CPU, 0) != "")
                        {
                            // A reading of 0 or 255 is treated as no data, and the value becomes
                            // Tjmax minus the core reading: Tjmax 95 and core 40 give 55.
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                            if (m_CPUTemp == 0 || m_CPUTemp == 255)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();

                            // The first two family corrections apply only while nCPUtemp is
                            // channel 0x09. The first takes 20 off, and the second takes 10 off
                            // when the TDP is 105.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                            {
                                if (nCPUtemp == 0x09)
                                {
                                    // C# binds && tighter than ||, so this reads as (TDP 95 and
                                    // not the first market name) or the second market name. A CPU
                                    // matching the second name therefore loses 20 at any TDP.
                                    // Example: TDP 95, another name, reading 70 gives 50.
                                    if (MOTHERBOARD_VARIABLE.CPUTDP == 95 && !m_CPU_MARKET_NAME.Contains("PRO 1700X") || m_CPU_MARKET_NAME.Contains("1600X"))
                                        m_CPUTemp -= 20;
                                }
                            }
                            else if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                            {                        
                                if (nCPUtemp == 0x09)
                                {
                                    if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                        m_CPUTemp -= 10;
                                }
                            }
                            else if(MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                            {
                                // This third branch does not depend on the channel. TDP 140 takes
                                // off 10, and any other TDP takes off 27, so a TDP of 65 turns 60
                                // into 33.
                                m_CPUTemp -= (MOTHERBOARD_VARIABLE.CPUTDP == 140) ? 10 : 27;
                            }
                        }
                    }
                    // The cache holds the already corrected value. A later call without bHWAction
                    // returns it as is, without correcting it again.
                    ret = m_CPUTemp;
                    break;
                case ((int)Class.SELECT_ITEM.CPU2):
                    //CPU 2
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.CPU2, 0) != "")
                        {
                            // SystemInfor gives CPU2 no label, so in this class the read is
                            // skipped and the cached value is returned.
                            m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                            if (m_CPUTemp2 == 0 || m_CPUTemp2 == 255)
                                m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    ret = m_CPUTemp2;
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM):
                    //SYSTEM
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.SYSTEM, 0) != "")
                        {
                            // Unlike the CPU cases, a reading of 255 or above is discarded and the
                            // previous cached value kept, while 0 is accepted. ret is only scratch
                            // here and is replaced by the cached field after the block.
                            ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                            m_SYSTemp = (ret < 255) ? ret : m_SYSTemp;
                        }
                    }
                    ret = m_SYSTemp;
                    break;
                case ((int)Class.SELECT_ITEM.NB):
                    //NB
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.NB, 0) != "")
                        {
                            // Reads the fixed channel 0x92 set in the constructor.
                            ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            m_NBTemp = (ret < 255) ? ret : m_NBTemp;
                        }
                    }
                    ret = m_NBTemp;
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM2):
                    //SYSTEM 2
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.SYSTEM2, 0) != "")
                        {
                            // Reads the fixed channel 0x94 set in the constructor.
                            ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = (ret < 255) ? ret : m_SYSTemp2;
                        }
                    }
                    ret = m_SYSTemp2;
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM3):
                    //SYSTEM 3
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.SYSTEM3, 0) != "")
                        {
                            // The third and fourth system temperatures come from a separate sensor
                            // accessor indexed 0 and 1. SystemInfor returns an empty label for
                            // both, so in this class these reads are skipped.
                            ret = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                            m_SYSTemp3 = (ret < 255) ? ret : m_SYSTemp3;
                        }
                    }
                    ret = m_SYSTemp3;
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM4):
                    //SYSTEM 4
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.SYSTEM4, 0) != "")
                        {
                            ret = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                            m_SYSTemp4 = (ret < 255) ? ret : m_SYSTemp4;
                        }
                    }
                    ret = m_SYSTemp4;
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM5):
                    //SYSTEM 5
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.SYSTEM5, 0) != "")
                        {
                            // SYSTEM5 has no case in SystemInfor, so its empty label keeps this
                            // read from running.
                            ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = (ret < 255) ? ret : m_SYSTemp5;
                        }
                    }
                    ret = m_SYSTemp5;
                    break;
                // These plain integer codes lie outside the SELECT_ITEM range. They give direct
                // CPU readings with no caching and no bHWAction check.
                case 94:
                    //CPU core temperature.
                    ret = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    //CPU Tjmax.
                    ret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return ret;
        }

        #endregion "Temp"
        #region "AC/DC Load-line"
        #endregion "AC/DC Load-line"
        #region "DRAM Frequency"

        /// <summary>
        /// Works out the memory ratio from CPU registers, stores it in ratio and returns a
        /// frequency derived from it and blck. Whole ratios use ratio × 2 × blck, and the others
        /// use (ratio × 2 × 13333 + 5) × blck / 10000, truncated to int. Example: ratio 16 with
        /// blck 100 gives 3200, and ratio 8 in the second form gives (213328 + 5) × 100 / 10000 =
        /// 2133.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int Frequency = 0;
            // One CPU family reads its memory clock code through PCI configuration registers.
            // Every other CPU uses the SMU path in the else branch.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] p = new uint[4];        //EAX, EBX, ECX, EDX
                Class_MSICPUService.CPUID(ref p, 1);

                int cpu = 0;
                uint CPUModel = 0x0;

                if (p != null)
                {
                    // Masking off the low four bits drops the stepping from CPUID leaf 1 EAX, so
                    // one comparison covers every stepping of a model.
                    CPUModel = p[0] & 0xFFFFF0;
                }

                // Of these values, only 2 changes the behaviour below, choosing the selector value
                // and the register used by the zero-code retry.
                if (CPUModel == 0x60F00) cpu = 1;   //BR-E1
                else if (CPUModel == 0x60F10) cpu = 2;   //BR-A1
                else if (CPUModel == 0x62F00 || CPUModel == 0x62F20) cpu = 3; //BR-B1
                else if (CPUModel == 0x700F00) cpu = 4; //Stoney-Ridge

                uint tmp;

                // Clears the low three bits of register 0x10C and writes it back before reading
                // 0x094, so that read is made with those selector bits at zero.
                tmp = Class_PELRAVELCommService.readPCICFG(0, ((uint)1), ((uint)24), ((uint)(0x10C)), false);
                tmp = tmp & 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, ((uint)1), ((uint)24), ((uint)(0x10C)), tmp, false);

                var reg = (uint)0;
                reg = Class_PELRAVELCommService.readPCICFG(0, ((uint)2), ((uint)24), ((uint)(0x094)), false);
                // Only the low five bits carry the clock code matched by the switch.
                reg = reg & 0x1F;
                // A zero code triggers one retry. The selector bits are set to 1 before reading
                // 0x194 for cpu 2, or to 3 before reading 0x094 otherwise, and each write must
                // come before its read. The selector is not put back afterwards.
                if (reg == 0)
                {
                    if (cpu == 2)
                    {
                        tmp |= 1;   //DCT#1, MemPstate#0
                        Class_PELRAVELCommService.writePCICFG(0, ((uint)1), ((uint)24), ((uint)(0x10C)), tmp, false);
                        reg = Class_PELRAVELCommService.readPCICFG(0, ((uint)2), ((uint)24), ((uint)(0x194)), false);
                    }
                    else
                    {
                        tmp |= 3;   //DCT#1, MemPstate#1
                        Class_PELRAVELCommService.writePCICFG(0, ((uint)1), ((uint)24), ((uint)(0x10C)), tmp, false);
                        reg = Class_PELRAVELCommService.readPCICFG(0, ((uint)2), ((uint)24), ((uint)(0x094)), false);
                    }
                    reg = reg & 0x1F;
                }

                try
                {
                    // Codes not listed leave Frequency at 0 and ratio at the caller's value.
                    // Example: code 0x12 gives ratio 8, and with blck 100, 8 × 2 × 100 = 1600.
                    switch (reg)
                    {
                        // Whole-ratio form: ratio 1 with blck 100 gives 200.
                        case 0x02: ratio = 1e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        // Example: ratio 2.5 with blck 100 gives (66665 + 5) × 100 / 10000 = 666
                        // after truncation.
                        case 0x04: ratio = 2.5e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333d + 5.0d) * blck / 10000.0d); break;
                        case 0x06: ratio = 4.0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x0A: ratio = 4.0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0d) * blck / 10000.0); break;
                        case 0x0E: ratio = 5.0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0d) * blck / 10000.0); break;
                        case 0x12: ratio = 8.0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0 * blck) / 10000.0); break;
                        case 0x16: ratio = 7.0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x19: ratio = 10.50e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x1A: ratio = 8.0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x1F: ratio = 12.0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                    }
                }
                catch
                {
                    Frequency = 0;
                }
            }
            else
            {
                uint tmp;
                tmp = 0;

                // Reads the memory clock code from SMU address 0x50200 and keeps the low seven
                // bits. If that is zero, the code comes from 0x150600 instead.
                tmp = Class_MSICPUService.READ_SMU(0x50200, 0);
                tmp &= 0x7F;
                    
                if (tmp == 0)
                    tmp = Class_MSICPUService.READ_SMU (0x150600, 0) & 0x7F;

                try
                {
                    // Unlike the first path, an unknown code falls to a default of ratio 8 in the
                    // fractional form, so this path returns a non-zero frequency whenever blck is
                    // large enough. Examples: code 0x24 with blck 100 gives 12 × 2 × 100 = 2400,
                    // and code 0x29 gives (273326.5 + 5) × 100 / 10000 = 2733.
                    switch (tmp)
                    {
                        case 0x14: ratio = 5e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x18: ratio = 8e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x1C: ratio = 7e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x20: ratio = 8e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x24: ratio = 12e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x28: ratio = 10e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x29: ratio = 10.25e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x2A: ratio = 14e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x2B: ratio = 10.75e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x2C: ratio = 11e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x2D: ratio = 15e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x2E: ratio = 11.50e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x2F: ratio = 11.75e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x30: ratio = 16e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x31: ratio = 12.25e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x32: ratio = 12.50e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x33: ratio = 17e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x34: ratio = 13e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x35: ratio = 13.25e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x36: ratio = 18e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x37: ratio = 13.75e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x38: ratio = 14e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x39: ratio = 19e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x3A: ratio = 14.50e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x3B: ratio = 14.75e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x3C: ratio = 20e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        case 0x3D: ratio = 15.25e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x3E: ratio = 15.5d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333 + 5.0) * blck / 10000.0); break;
                        case 0x3F: ratio = 21e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 10000.0d * blck) / 10000.0d); break;
                        default: ratio = 8e0d; Frequency = (int)Convert.ToDouble((ratio * 2.0d * 13333d + 5.0d) * blck / 10000.0d); break;
                    }
                }
                catch
                {
                    Frequency = 0;
                }
            }

            return Frequency;
        }

        #endregion "DRAM Frequency"
        #region "Voltage"
        /// <summary>
        /// Fills csItem with the display strings for an item's choices, one per table index in
        /// table order, and returns how many there are. csItem is cleared first so it never keeps
        /// entries from an earlier item. Voltages appear as value / 100000 with four decimals
        /// (121000 becomes "1.2100"), and -1 entries appear as the localized Auto text. Items
        /// without a case return 0 with an empty list.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;

            string CKItem;
            switch (Vol)
            {
                case ((int)Class.SELECT_ITEM.GPU_FREQ):
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        CKItem = string.Format("{0:0.0}", vt.GPURatio[i]);
                        // Inserting at i into a list that already holds i entries appends, so
                        // csItem order matches table order.
                        csItem.Insert(i, CKItem);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.CPUFREQ):
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        CKItem = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.FSB):
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        CKItem = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.CPU_VOLT):
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // -1 is the Auto entry that buildVolTable1 and buildVolTable2 place at
                        // index 0. Its text comes from application resources, so
                        // Application.Current must be available on this call.
                        if (vt.Vol1[i] == -1)
                            CKItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            CKItem = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.NB_VOLT):
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            CKItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            CKItem = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_CK):
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        CKItem = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_VOLT):
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        CKItem = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT):
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        CKItem = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.VDDG_IOD_VOLT):
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        CKItem = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VPP_1ST):
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        CKItem = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                // Both channel VREF items list the same DDRRef2 choices.
                case ((int)Class.SELECT_ITEM.AB_VREF):
                case ((int)Class.SELECT_ITEM.CD_VREF):
                    count = vt.DDRRef2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        CKItem = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                // These six items have no table of their own here and list the DDRRef choices.
                case ((int)Class.SELECT_ITEM.EF_VREF):
                case ((int)Class.SELECT_ITEM.DQ_VOLT_B):
                case ((int)Class.SELECT_ITEM.DDR_VREF_3RD):
                case ((int)Class.SELECT_ITEM.DDR_VTT):
                case ((int)Class.SELECT_ITEM.DRAM_VOLT_2N2T):
                case ((int)Class.SELECT_ITEM.DRAM_VOLT_ADD):
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        CKItem = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_A):
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            CKItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            CKItem = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, CKItem);
                    }
                    break;
                // Fan items list the csFanCtl strings as they are, but count stays 0, so for them
                // the return value does not reflect csItem's length.
                case ((int)Class.SELECT_ITEM.CFAN1):
                case ((int)Class.SELECT_ITEM.CFAN2):
                case ((int)Class.SELECT_ITEM.CFAN3):
                case ((int)Class.SELECT_ITEM.CFAN4):
                case ((int)Class.SELECT_ITEM.CFAN5):
                case ((int)Class.SELECT_ITEM.CFAN6):
                    {
                        for (int i = 0; i < csFanCtl.Count; i++)
                            csItem.Insert(i, csFanCtl[i]);
                        break;
                    }
            }
            return count;
        }

        /// <summary>
        /// Returns an item's current setting in volts, or the GPU frequency, and passes its table
        /// index back through pos1. With bHWAction true and a label from SystemInfor, it reads
        /// hardware and refreshes the cached m_ field. Otherwise it returns the cached field.
        /// Cached values are in table units, so the final division by 100000 turns 121000 into
        /// 1.21. pos1 starts at 0 and ends at -1 when a read code has no table entry, in which case
        /// the cached value keeps its earlier content.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float HW_Vol = 0;
            byte tt = 0;
            string strGPUEngineClk;
            switch (Vol)
            {
                case ((int)Class.SELECT_ITEM.GPUFREQ):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.GPUFREQ, 0) != "")
                        {
                            try
                            {
                                strGPUEngineClk = "";
                                int div;
                                // getCMOSFunc with selector 2 yields a divider. A value of 0x7F,
                                // or anything not positive, skips the calculation and falls back
                                // first to the GPUEngine text and then to the driver-reported
                                // frequency.
                                div = getCMOSFunc(2, ref strGPUEngineClk, false);

                                strGPUEngineClk = GPUEngine;
                                //AMD CalculateClock
                                if (div != 0x7F && div > 0)
                                {
                                    uint[] p = new uint[4];        //EAX, EBX, ECX, EDX
                                    Class_MSICPUService.CPUID(ref p, 1);
                                    int cpu = 0;
                                    uint CPUModel = 0x0;
                                    if (p != null)
                                    {
                                        CPUModel = p[0] & 0xFFF0F0;
                                    }
                                    if (CPUModel == 0x60F00) cpu = 1;   //BR-E1
                                    else if (CPUModel == 0x60F10) cpu = 2;   //BR-A1
                                    else if (CPUModel == 0x62F00 || CPUModel == 0x62F20) cpu = 3; //BR-B1
                                    else if (CPUModel == 0x700F00) cpu = 4; //Stoney- Ridge
                                    else cpu = 0;

                                    uint nbloc = 0xC001400C;
                                    uint bitmap = 0;
                                    // Bits 13 to 18 of SMU register 0xC001400C, plus 16,
                                    // multiplied by the CPU clock give STS.
                                    uint nbloc1 = (Class_MSICPUService.READ_SMU(nbloc, 0) >> 13) & 0x3F;
                                    float STS = (nbloc1 + 0x10) * (float)getCPUClock(true);

                                    bitmap = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 0x19;

                                    // n is STS × 10000 / (div × 25), and the next lines round it
                                    // to the nearest hundred before dividing by 100. Example: bits
                                    // value 16, CPU clock 100 and div 8 give STS 3200 and n =
                                    // 32000000 / 200 = 160000, which becomes 1600.
                                    int n = ((int)STS * 10000) / (div * 25);

                                    // Rounds half up: 123456 becomes 1235, while 123449 stays at
                                    // 1234.
                                    if (n % 100 >= 50)
                                        n += 100;
                                    n /= 100;

                                    // The result is scaled by the base class's VOLT_UNIT before
                                    // the shared division by 100000 at the end of the method.
                                    m_GPUFrequency = (n) * VOLT_UNIT;
                                }
                                else if (!strGPUEngineClk.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(strGPUEngineClk))
                                {
                                    // Text such as "1200MHz" becomes 1200 × 100000, which the
                                    // final division returns as 1200. Text that float.Parse cannot
                                    // read lands in the catch and gives 0.
                                    strGPUEngineClk = strGPUEngineClk.Replace("MHz", "");
                                    m_GPUFrequency = float.Parse(strGPUEngineClk) * 100000;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                            }
                            catch
                            {
                                m_GPUFrequency = 0;
                            }
                        }
                    }
                    HW_Vol = m_GPUFrequency;
                    break;
                case ((int)Class.SELECT_ITEM.CPU_VOLT):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.CPU_VOLT, 0) != "")
                        {
                            // setVol writes the VOL/CPU flag after a CPU voltage write. While the
                            // flag is not "on", the value comes from BIOS settings or Auto. Once
                            // it is on, the regulator itself is read.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // Captured before bFirstGetVol is cleared, so the ×10 retry below
                                // can run only on the call that did the BIOS read.
                                bool bBIOSRead = bFirstGetVol;
                                // Without the platform flag the value is always Auto (-1). With
                                // it, the BIOS is queried only on the first call, and later calls
                                // reuse m_Vol1.
                                if (MOTHERBOARD_VARIABLE.bSupportRaven)
                                {
                                    if (bFirstGetVol)
                                    {
                                        // Scratch list handed to every BIOS query in this block.
                                        List<string> csItem = new List<string>();
                                        bool bCPUOverrideVolt = false;
                                        bool bCPUOverrideVolt1 = false;
                                        bool bCPUOverrideVolt2 = false;
                                        bool bOverride_Override_Voltage = false;
                                        bool bOverride_Override_Voltage1 = false;
                                        bool bOverride_Override_Voltage2 = false;
                                        bool bOverride_Override_Voltage3 = false;

                                        string strCPUVoltOverride = "0";
                                        string strCPUVoltOverride1 = "0"; 
                                        string strCPUVoltOverride2 = "0";          
                                        string strOverride_Override_Voltage = "0";
                                        string strOverride_Override_Voltage1 = "0";
                                        string strOverride_Override_Voltage2 = "0";
                                        string strOverride_Override_Voltage3 = "0";
                                        // The bool returned with the override setting decides
                                        // which group of BIOS entries is read: indices 2 to 4 of
                                        // the override setting, or indices 1 to 3 of the plain
                                        // core voltage setting. Strings for entries not read stay
                                        // "0".
                                        strOverride_Override_Voltage = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOverride_Override_Voltage, "", "", 1);
                                        // Joining the current thread with a timeout blocks it for
                                        // that long, so this acts as a 50 ms pause between
                                        // queries. The plain branch waits 100 ms.
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        if (bOverride_Override_Voltage)
                                        {
                                            strOverride_Override_Voltage1 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOverride_Override_Voltage1, "false", "false", 2);
                                            System.Threading.Thread.CurrentThread.Join(50);
                                            strOverride_Override_Voltage2 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOverride_Override_Voltage2, "false", "false", 3);
                                            System.Threading.Thread.CurrentThread.Join(50);
                                            strOverride_Override_Voltage3 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOverride_Override_Voltage3, "false", "false", 4);
                                        }
                                        else
                                        {
                                            strCPUVoltOverride = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bCPUOverrideVolt, "", "", 1);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                            strCPUVoltOverride1 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bCPUOverrideVolt1, "false", "false", 2);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                            strCPUVoltOverride2 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bCPUOverrideVolt2, "false", "false", 3);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                        }
                                        // The first string that is neither "0" nor "Auto" wins,
                                        // plain core voltage entries before override entries, and
                                        // it is multiplied by 10 into table units. If none
                                        // qualifies, or no entry was reported, m_Vol1 becomes 0,
                                        // which has no table entry, so pos1 ends at -1.
                                        if (bCPUOverrideVolt || bCPUOverrideVolt1 || bCPUOverrideVolt2 || bOverride_Override_Voltage || bOverride_Override_Voltage1 || bOverride_Override_Voltage2 || bOverride_Override_Voltage3)
                                        {
                                            if (!strCPUVoltOverride.Equals("0") && !strCPUVoltOverride.Equals("Auto"))
                                                m_Vol1 = ((long)Class_LogMessage.StringToInt(strCPUVoltOverride)) * 10;
                                            else if (!strCPUVoltOverride1.Equals("0") && !strCPUVoltOverride1.Equals("Auto"))
                                                m_Vol1 = ((long)Class_LogMessage.StringToInt(strCPUVoltOverride1)) * 10;
                                            else if (!strCPUVoltOverride2.Equals("0") && !strCPUVoltOverride2.Equals("Auto"))
                                                m_Vol1 = ((long)Class_LogMessage.StringToInt(strCPUVoltOverride2)) * 10;
                                            else if (!strOverride_Override_Voltage.Equals("0") && !strOverride_Override_Voltage.Equals("Auto"))
                                                m_Vol1 = ((long)Class_LogMessage.StringToInt(strOverride_Override_Voltage)) * 10;
                                            else if (!strOverride_Override_Voltage1.Equals("0") && !strOverride_Override_Voltage1.Equals("Auto"))
                                                m_Vol1 = ((long)Class_LogMessage.StringToInt(strOverride_Override_Voltage1)) * 10;
                                            else if (!strOverride_Override_Voltage2.Equals("0") && !strOverride_Override_Voltage2.Equals("Auto"))
                                                m_Vol1 = ((long)Class_LogMessage.StringToInt(strOverride_Override_Voltage2)) * 10;
                                            else if (!strOverride_Override_Voltage3.Equals("0") && !strOverride_Override_Voltage3.Equals("Auto"))
                                                m_Vol1 = ((long)Class_LogMessage.StringToInt(strOverride_Override_Voltage3)) * 10;
                                            else
                                                m_Vol1 = 0;
                                        }
                                        else
                                            m_Vol1 = 0;

                                        // Cleared after the first attempt, so later calls keep
                                        // m_Vol1 even when this read found nothing.
                                        bFirstGetVol = false;
                                    }
                                }
                                else
                                    m_Vol1 = -1;

                                // A BIOS value not found in the table is tried once more
                                // multiplied by 10. Example: a string giving 1250 becomes 12500,
                                // which is not found, then 125000, found at index 29 (Auto at 0,
                                // then 90000 + 1250 × 28).
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                if (bBIOSRead && m_Vol1>0 && pos1<0)
                                {
                                    m_Vol1 = (long)m_Vol1 * 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                            else
                            {
                                // Bit 5 of register 0 on device 0x40 is the bit SetVCore sets for
                                // any position above 0. When it is clear, the setting reads as
                                // Auto and pos1 is the Auto index.
                                tt = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x00));

                                if ((tt & 0x20) >> 5 == 1)
                                {
                                    tt = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                    // The register code is looked up in Vol1ToSMBVal, whose
                                    // indices match Vol1, and the voltage at that position becomes
                                    // m_Vol1. An unknown code leaves pos1 at -1 and m_Vol1
                                    // unchanged.
                                    pos1 = vt.Vol1ToSMBVal.IndexOf(tt);
                                    if (pos1 >= 0 && pos1 < vt.Vol1.Count())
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
                    HW_Vol = m_Vol1;
                    break;
                case ((int)Class.SELECT_ITEM.NB_VOLT):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.NB_VOLT, 0) != "")
                        {
                            // Follows the CPU voltage scheme with control register 0x20 and
                            // VOL2_PORT, the pair SetNBVol writes. When bit 5 is clear, m_Vol2
                            // becomes Auto and pos1 stays at its starting 0, which is the Auto
                            // index.
                            tt = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));

                            if ((tt & 0x20) >> 5 == 1)
                            {
                                tt = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                                pos1 = vt.Vol2ToSMBVal.IndexOf(tt);
                                if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                    m_Vol2 = vt.Vol2[pos1];
                            }
                            else
                                m_Vol2 = -1;
                        }
                    }
                    HW_Vol = m_Vol2;
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_CK):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.DRAM_CK, 0) != "")
                        {
                            tt = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // The tables have no 0x80 entry, so 0x80 is read as code 0. Code 0 is
                            // the first entry of the second segment: 1.05 V in the default table,
                            // or 0.90 V in the alternate one.
                            if (tt == 0x80)
                                tt = 0;
                            // Example: code 0x93 is index 1 of the default table, 86000 (0.86 V).
                            pos1 = vt.Vol3ToSMBVal.IndexOf(tt);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    HW_Vol = m_Vol3;
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_VOLT):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.DRAM_VOLT, 0) != "")
                        {
                            tt = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                            // A read of 0 is taken as code 0x80, which buildVolTable4 maps to
                            // 121000 (1.21 V) at index 41. getVolDefault uses the same entry.
                            if (tt == 0)
                                tt = 128;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(tt);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    HW_Vol = m_Vol4;
                    break;
                case ((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT, 0) != "")
                        {
                            tt = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            // 0x80 is read as 0, and code 0 is index 31 of the Vol5 table, 120000.
                            if (tt == 0x80)
                                tt = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(tt);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    HW_Vol = m_Vol5;
                    break;
                case ((int)Class.SELECT_ITEM.VDDG_IOD_VOLT):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.VDDG_IOD_VOLT, 0) != "")
                        {
                            // The Super I/O value is used as the table index itself, because Vol6
                            // has no code list.
                            pos1 = (int)Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    HW_Vol = m_Vol6;
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VPP_1ST):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.DDR_VPP_1ST, 0) != "")
                        {
                            tt = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            // 0x80 is read as 0, matching setVol, which writes 0 in place of 0x80.
                            // Code 0 is index 126 of DDRRef, 250000 (2.50 V).
                            if (tt == 0x80)
                                tt = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(tt);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    HW_Vol = m_RefVol1;
                    break;
                case ((int)Class.SELECT_ITEM.AB_VREF):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.AB_VREF, 0) != "")
                        {
                            tt = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            // This is the reverse of setVol's mapping. The device's 0 stands for
                            // table code 0x80, the entry buildRefVolTable2 places at half the DRAM
                            // voltage.
                            if (tt == 0)
                                tt = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(tt);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    HW_Vol = m_RefVol2;
                    break;
                case ((int)Class.SELECT_ITEM.CD_VREF):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.CD_VREF, 0) != "")
                        {
                            tt = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            // Same mapping as channel A, looked up in the shared DDRRef2 lists.
                            if (tt == 0)
                                tt = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(tt);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    HW_Vol = m_RefVol3;
                    break;
                case ((int)Class.SELECT_ITEM.EF_VREF):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.EF_VREF, 0) != "")
                        {
                            tt = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            // 0x40 is read as code 0, which sits at index 126 of DDRRef.
                            if (tt == 0x40)
                                tt = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(tt);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    HW_Vol = m_RefVol4;
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_A):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.DQ_VOLT_A, 0) != "")
                        {
                        }
                    }
                    HW_Vol = m_RefVol5;
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_B):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.DQ_VOLT_B, 0) != "")
                        {
                            tt = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                            if (tt == 0x40)
                                tt = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(tt);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }
                    HW_Vol = m_RefVol6;
                    break;
                case ((int)Class.SELECT_ITEM.CPU1P8):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.CPU1P8, 0) != "")
                        {
                            // The reading is multiplied by 100 and later divided by 100000, so a
                            // raw 1800 is returned as 1.8.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                    }
                    HW_Vol = m_HWVol1 * 100.0f;
                    break;
                case ((int)Class.SELECT_ITEM.CPU_VDD):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.CPU_VDD, 0) != "")
                        {
                            int i = 0;
                            // Reads up to seven times and stops at the first positive value. The
                            // reading is doubled before the check, so a raw 600 becomes 1200 and
                            // is returned as 1.2. If every read is 0 or below, the last one is
                            // kept.
                            do
                            {
                                m_HWVol2 = (Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2);

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol2 <= 0);
                        }
                    }
                    HW_Vol = m_HWVol2 * 100.0f;
                    break;
                case ((int)Class.SELECT_ITEM.CPU_NB):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.CPU_NB, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Same retry without doubling, so a raw 900 is returned as 0.9.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol3 <= 0);
                        }
                    }
                    HW_Vol = m_HWVol3 * 100.0f;
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VDD_1):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.DDR_VDD_1, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Same seven-read retry on another channel, without doubling.
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol4 <= 0);
                        }
                    }
                    HW_Vol = m_HWVol4 * 100.0f;
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VDD_2):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.DDR_VDD_2, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Same retry as the CPU_VDD case, doubling the reading from the
                                // channel the CPU_NB case reads.
                                m_HWVol5 = (Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2);

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol5 <= 0);
                        }
                    }
                    HW_Vol = m_HWVol5 * 100.0f;
                    break;
                case ((int)Class.SELECT_ITEM.P7V):
                    if (bHWAction)
                    {
                        // SystemInfor returns an empty label for this item and for P3V, so both
                        // reads are skipped and the cached values are returned.
                        if (SystemInfor((int)Class.SELECT_ITEM.P7V, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol6 <= 0);
                        }
                    }
                    HW_Vol = m_HWVol6 * 100.0f;
                    break;
                case ((int)Class.SELECT_ITEM.P3V):
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.P3V, 0) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            }
                            while (m_HWVol7 <= 0);
                        }
                    }
                    HW_Vol = m_HWVol7 * 100.0f;
                    break;
                // Frequency items are not read here, so the method returns 0 for them.
                case ((int)Class.SELECT_ITEM.CPUFREQ):
                    break;
                case ((int)Class.SELECT_ITEM.FSB):
                    break;
            }
            return HW_Vol / 100000f;
        }

        /// <summary>
        /// Returns the table index of an item's default setting as a double. It returns -1 when the
        /// item has no case or the default is not in the table. Some defaults are looked up by
        /// value (121000, 150000, 60500) and others by code 0 in the code list. Example: DRAM_VOLT
        /// gives index 41, and VDDG_IOD_VOLT gives index 200, because (0 × 400 + 90000) × 5 / 3 =
        /// 150000.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1d;
            switch (Vol)
            {                
                case ((int)Class.SELECT_ITEM.CPUFREQ):
                    // CPU.GetCPUDefaultRatio must return a value equal to a Multiplier entry, or
                    // the result is -1.
                    ret = (double)vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case ((int)Class.SELECT_ITEM.CPU_VOLT):
                    // The Auto entry is index 0 in both the CPU and NB tables.
                    ret = (double)vt.Vol1.IndexOf(-1);
                    break;
                case ((int)Class.SELECT_ITEM.NB_VOLT):
                    ret = (double)vt.Vol2.IndexOf(-1);
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_CK):  //dram CK
                    // Code 0 is index 20 of the default Vol3 table (1.05 V) and index 5 of the
                    // alternate one (0.90 V).
                    ret = (double)vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_VOLT):  //dram App
                    ret = (double)vt.Vol4.IndexOf(121000);
                    break;
                case ((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT): 
                    // Code 0 is index 31, 120000 (1.20 V).
                    ret = (double)vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case ((int)Class.SELECT_ITEM.VDDG_IOD_VOLT): 
                    ret = (double)vt.Vol6.IndexOf(150000);
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VPP_1ST):
                    // Code 0 is index 126, 250000 (2.50 V). The EF_VREF and DQ_VOLT_B cases below
                    // resolve to the same index.
                    ret = (double)vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case ((int)Class.SELECT_ITEM.AB_VREF)://DRAM channel A vref
                case ((int)Class.SELECT_ITEM.CD_VREF)://DRAM channel B vref
                    // Depends on buildRefVolTable2 having produced 60500. For a 1.20 V DRAM
                    // reading that is index 97, one step above the 60000 midpoint at index 96.
                    ret = (double)vt.DDRRef2.IndexOf(60500);
                    break;
                case ((int)Class.SELECT_ITEM.EF_VREF):
                case ((int)Class.SELECT_ITEM.DQ_VOLT_B):
                    ret = (double)vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_A):
                    ret = (double)vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Tells whether table position pos is at or above the item's upper limit. The CLDO, VDDG,
        /// EF_VREF and DQ_VOLT_A cases compare strictly. pos must be a valid index into that item's
        /// table. Example: CPU_VOLT index 45 holds 145000, equal to Vol1_Upper, so it warns, while
        /// index 44 (143750) does not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;
            switch (Vtype)
            {               
                case ((int)Class.SELECT_ITEM.FSB):
                    break;
                case ((int)Class.SELECT_ITEM.CPU_VOLT):
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;
                case ((int)Class.SELECT_ITEM.NB_VOLT):
                    // Vol2_Upper 999999 is above every Vol2 entry, which are at most 130000, so
                    // this case never warns.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_CK):
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_VOLT):
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;
                case ((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT):
                    // Example: index 76 holds 120000 + 45 × 169300 / 127 = 179988 and does not
                    // warn. Index 77 holds 181321 and does.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;
                case ((int)Class.SELECT_ITEM.VDDG_IOD_VOLT):
                    // Example: index 345 holds 246666 and does not warn. Index 346 holds 247333
                    // and does.
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VPP_1ST):
                    // 280000 is index 156, the 126 lower entries followed by 250000 + 1000 × 30.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case ((int)Class.SELECT_ITEM.AB_VREF)://DRAM channel A vref
                case ((int)Class.SELECT_ITEM.CD_VREF)://DRAM channel B vref
                    // For a table centred on 60000, every index from 97 upward warns.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bRet = true;
                    break;
                case ((int)Class.SELECT_ITEM.EF_VREF):
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_A):
                    if(vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_B):
                    // This item never warns.
                    bRet = false;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Turns an item's limits into table indices, passed back through minIndex and maxIndex.
        /// For most items, maxIndex is the index of the entry that comes first when the table is
        /// ordered by GetVoltageDiscount against the upper limit, and minIndex is 0. OrderBy is
        /// stable, so ties go to the earlier index. First throws on an empty table, and items
        /// without a case leave both outputs as the caller set them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {              
                case ((int)Class.SELECT_ITEM.FSB):
                    {
                        // FSB uses exact matches. minIndex is the index of 100, or 0 if absent,
                        // and maxIndex is the index of 110, or the last index if absent.
                        minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                        maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.CPU_VOLT):
                    {
                        bool Break = true;
                        // The chosen entry comes from the table itself, and IndexOf returns the
                        // first position holding that value.
                        int vol1V_Upper = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol1_Upper), p)).First();
                        if (vt.Vol1.IndexOf(vol1V_Upper) > -1)
                            maxIndex = vt.Vol1.IndexOf(vol1V_Upper);
                        else
                            maxIndex = 0;

                        Break = false;
                        minIndex = 0;
                    }
                    break;
                case ((int)Class.SELECT_ITEM.NB_VOLT):
                    {
                        // For the NB voltage both outputs are set to 0.
                        bool Break = false;
                        maxIndex = 0;

                        Break = false;
                        minIndex = 0;
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_CK):
                    {
                        bool Break = true;
                        int vol3V_Upper = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol3_Upper), p)).First();
                        if (vt.Vol3.IndexOf(vol3V_Upper) > -1)
                            maxIndex = vt.Vol3.IndexOf(vol3V_Upper);
                        else
                            maxIndex = 0;

                        Break = false;
                        minIndex = 0;
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_VOLT):
                    {
                        bool Break = true;
                        int vol4V_Upper = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol4_Upper), p)).First();
                        if (vt.Vol4.IndexOf(vol4V_Upper) > -1)
                            maxIndex = vt.Vol4.IndexOf(vol4V_Upper);
                        else
                            maxIndex = 0;

                        Break = false;
                        minIndex = 0;
                    }
                    break;
                case ((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT):
                    {
                        bool Break = true;
                        int vol5V_Upper = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol5_Upper), p)).First();
                        if (vt.Vol5.IndexOf(vol5V_Upper) > -1)
                            maxIndex = vt.Vol5.IndexOf(vol5V_Upper);
                        else
                            maxIndex = 0;

                        // CLDO and VDDG also derive minIndex from their non-zero lower limits,
                        // 81000 and 110800, in the same way as maxIndex.
                        Break = true;
                        int vol5V_Lower = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol5_Lower), p)).First();
                        if (vt.Vol5.IndexOf(vol5V_Lower) > -1)
                            minIndex = vt.Vol5.IndexOf(vol5V_Lower);
                        else
                            minIndex = 0;
                    }
                    break;
                case ((int)Class.SELECT_ITEM.VDDG_IOD_VOLT):
                    {
                        bool Break = true;
                        int vol6V_Upper = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol6_Upper), p)).First();
                        if (vt.Vol6.IndexOf(vol6V_Upper) > -1)
                            maxIndex = vt.Vol6.IndexOf(vol6V_Upper);
                        else
                            maxIndex = 0;

                        Break = true;
                        int vol6V_Lower = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol6_Lower), p)).First();
                        if (vt.Vol6.IndexOf(vol6V_Lower) > -1)
                            minIndex = vt.Vol6.IndexOf(vol6V_Lower);
                        else
                            minIndex = 0;
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VPP_1ST):
                    {
                        bool Break = true;
                        int refvol1V_Upper = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol_Upper), p)).First();
                        if (vt.DDRRef.IndexOf(refvol1V_Upper) > -1)
                            maxIndex = vt.DDRRef.IndexOf(refvol1V_Upper);
                        else
                            maxIndex = 0;
                        Break = false;
                        minIndex = 0;
                    }
                    break;
                case ((int)Class.SELECT_ITEM.AB_VREF)://DRAM channel A vref
                case ((int)Class.SELECT_ITEM.CD_VREF)://DRAM channel B vref
                    {
                        bool Break = true;
                        int vol7V_Upper = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol2_Upper), p)).First();
                        if (vt.DDRRef2.IndexOf(vol7V_Upper) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(vol7V_Upper);
                        else
                            maxIndex = 0;
                        Break = false;
                        minIndex = 0;
                    }
                    break;
                case ((int)Class.SELECT_ITEM.EF_VREF):
                    {
                        bool Break = true;
                        int vol8V_Upper = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol_Upper), p)).First();
                        if (vt.DDRRef.IndexOf(vol8V_Upper) > -1)
                            maxIndex = vt.DDRRef.IndexOf(vol8V_Upper);
                        else
                            maxIndex = 0;
                        Break = false;
                        minIndex = 0;
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_A):
                    {
                        bool Break = true;
                        int refvol5V_Upper = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol_Upper), p)).First();
                        if (vt.DDRRef5.IndexOf(refvol5V_Upper) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(refvol5V_Upper);
                        else
                            maxIndex = 0;
                        Break = false;
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the CPU core voltage table. Index 0 is Auto (-1, paired with code 255), followed
        /// by codes 0x68 down to 0x00 in steps of 2, mapped linearly from 90000 to 155000. Each
        /// 2-code step is 1250 units, so code 0x66 gives 91250 and code 0x00 gives 155000, 54
        /// entries in all.
        /// </summary>
        private void buildVolTable1()
        {
            byte iStart = 0x68;
            byte iEnd = 0x00;
            long value_start = 90000;
            long value_end = 155000;

            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(255);
            // i is an int, so counting down to iEnd 0 ends at -2 without the byte wrapping around.
            for (int i = iStart; i >= iEnd; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // value_start + |(i − iStart) × (value_end − value_start) / (iEnd − iStart)| is
                // computed per entry with integer division, so truncation does not accumulate. For
                // i = 0x66 this gives (−2 × 65000) / (−104) = 1250. Math.Abs lets the same formula
                // serve descending code runs.
                vt.Vol1.Add((value_start + Math.Abs((i - iStart) * (value_end - value_start) / (iEnd - iStart))));
            }
        }

        /// <summary>
        /// Same layout for the NB/SoC voltage: Auto first, then codes 0x68 down to 0x28 by 2 over
        /// 90000 to 130000. That is 1250 units per step and 34 entries.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);
            for (int i = 0x68; i >= 0x28; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90_000 + Math.Abs((i - 0x68) * (130_000 - 90_000) / (0x28 - 0x68)));
            }            
        }
        /// <summary>
        /// Builds a two-segment table. Codes 0x94 down to 0x81 give 85000 to 104000, and codes 0x00
        /// up to 0x2D give 105000 to 150000, at 1000 units per code, 66 entries. For the two
        /// families tested below, the segments become 0x85 to 0x81 (85000 to 89000) and 0x00 to
        /// 0x3C (90000 to 150000), also 66 entries.
        /// </summary>
        private void buildVolTable3()
        {
            {
                //SOC die VDD
                byte iStart = 0x94;
                byte iEnd = 0x81;
                long value_start = 85_000;
                long value_end = 104000;

                byte iStart1 = 0x00;
                byte iEnd1 = 0x2d;
                long value_start1 = 105_000;
                long value_end1 = 150000;
                // CPU_Real_Name is read when the table is built, so a later change to it does not
                // alter the ranges.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                {
                    iStart = 0x85;
                    iEnd = 0x81;
                    value_start = 85_000;
                    value_end = 89000;

                    iStart1 = 0x00;
                    iEnd1 = 0x3C;
                    value_start1 = 90_000;
                    value_end1 = 150000;
                }

                // The descending code run comes first so that indices follow rising voltage, with
                // index 0 the lowest value.
                for (int i = iStart; i >= iEnd; i--)
                {
                    vt.Vol3ToSMBVal.Add(i);
                    vt.Vol3.Add((value_start + Math.Abs((i - iStart) * (value_end - value_start) / (iEnd - iStart))));
                }

                for (int i = iStart1; i <= iEnd1; i++)
                {
                    vt.Vol3ToSMBVal.Add(i);
                    vt.Vol3.Add((value_start1 + Math.Abs((i - iStart1) * (value_end1 - value_start1) / (iEnd1 - iStart1))));
                }
            }
        }
        /// <summary>
        /// Builds the DRAM voltage table once. Codes 0x29 down to 0x01 give 80000 to 120000, and
        /// codes 0x80 up to 0xCF give 121000 to 200000, both at 1000 units per code, 121 entries.
        /// Code 0x80 (1.21 V) is index 41.
        /// </summary>
        private void buildVolTable4()
        {
            // Both the check and the appends happen inside the lock, so a second caller waits and
            // then finds the flag already set.
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    {
                        bBuildVol4 = true;

                        byte iStart = 0x29;
                        byte iEnd = 0x01;
                        long value_start = 80000;
                        long value_end = 120000;
                        for (int i = iStart; i >= iEnd; i--)
                        {
                            vt.Vol4ToSMBVal.Add(i);
                            vt.Vol4.Add((value_start + Math.Abs((i - iStart) * (value_end - value_start) / (iEnd - iStart))));
                        }
                    }
                    {
                        byte iStart = 0x80;
                        byte iEnd = 0xCF;
                        long value_start = 121_000;
                        long value_end = 200000;
                        // The ascending codes from 0x80 continue the rising values, 0x80 giving
                        // 121000 and 0xCF giving 200000.
                        for (int i = iStart; i <= iEnd; i++)
                        {
                            vt.Vol4ToSMBVal.Add(i);
                            vt.Vol4.Add((value_start + Math.Abs((i - iStart) * (value_end - value_start) / (iEnd - iStart))));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a 159-entry table. Codes 0x9F down to 0x81 spread 78600 to 118600, and codes 0x00
        /// up to 0x7F spread 120000 to 289300. Steps are uneven after truncation: code 0x9E gives
        /// 78600 + 40000 / 30 = 79933, and code 0x01 gives 120000 + 169300 / 127 = 121333.
        /// </summary>
        private void buildVolTable5()
        {
            {
                byte iStart = 0x9F;
                byte iEnd = 0x81;
                long value_start = 78600;
                long value_end = 118600;
                for (int i = iStart; i >= iEnd; i--)
                {
                    vt.Vol5ToSMBVal.Add((byte)i);
                    vt.Vol5.Add((value_start + Math.Abs((i - iStart) * (value_end - value_start) / (iEnd - iStart))));
                }
            }

            {
                byte iStart = 0x00;
                byte iEnd = 0x7F;
                long value_start = 120000;
                long value_end = 289300;
                for (int i = iStart; i <= iEnd; i++)
                {
                    vt.Vol5ToSMBVal.Add((byte)i);
                    vt.Vol5.Add((value_start + Math.Abs((i - iStart) * (value_end - value_start) / (iEnd - iStart))));
                }
            }
        }
        /// <summary>
        /// Builds 508 values with no code list. Index i gives ((i − 200) × 400 + 90000) × 5 / 3, so
        /// index 0 gives 16666, index 200 gives 150000 and index 507 gives 354666. getVol uses the
        /// Super I/O value directly as this index.
        /// </summary>
        private void buildVolTable6()
        {
            {
                long newValue;
                for (int i = 0; i < 0x1fc; i++)
                {
                    newValue = ((((i - 200) * 400L)  + 90000L) * 5)/3;
                    vt.Vol6.Add((newValue));
                }
            }
        }
        /// <summary>
        /// Builds the table or fixed list for one item code, skipping voltage items that
        /// SystemInfor reports without a label. It is called from the constructor's parallel loop,
        /// and apart from the DRAM voltage table the vt lists are appended without locking.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case ((int)Class.SELECT_ITEM.GPU_FREQ):
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case ((int)Class.SELECT_ITEM.CPUFREQ):
                    // Tells the ratio builder whether the upper-cased board name from
                    // SystemInfor(101) equals the checked string.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor(101, 0).ToUpper() == "Z68"));
                    break;
                case ((int)Class.SELECT_ITEM.FSB):
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case ((int)Class.SELECT_ITEM.CPU_VOLT):
                    if (SystemInfor((int)Class.SELECT_ITEM.CPU_VOLT, 0) != "") buildVolTable1();
                    break;
                case ((int)Class.SELECT_ITEM.NB_VOLT):
                    if (SystemInfor((int)Class.SELECT_ITEM.NB_VOLT, 0) != "") buildVolTable2();
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_CK):
                    if (SystemInfor((int)Class.SELECT_ITEM.DRAM_CK,0) != "") buildVolTable3();
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_VOLT):
                    if (SystemInfor((int)Class.SELECT_ITEM.DRAM_VOLT,0) != "") buildVolTable4();
                    break;
                case ((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT):
                    if (SystemInfor((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT, 0) != "") buildVolTable5();
                    break;
                case ((int)Class.SELECT_ITEM.VDDG_IOD_VOLT):
                    if (SystemInfor((int)Class.SELECT_ITEM.VDDG_IOD_VOLT, 0) != "") buildVolTable6();
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VPP_1ST):
                    if (SystemInfor((int)Class.SELECT_ITEM.DDR_VPP_1ST,0) != "") buildRefVolTable();
                    break;
                case ((int)Class.SELECT_ITEM.AB_VREF):
                    if (SystemInfor((int)Class.SELECT_ITEM.AB_VREF,0) != "") buildRefVolTable2();
                    break;
                case ((int)Class.SELECT_ITEM.CD_VREF):
                    if (SystemInfor((int)Class.SELECT_ITEM.CD_VREF,0) != "") buildRefVolTable3();
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_A):
                    if (SystemInfor((int)Class.SELECT_ITEM.DQ_VOLT_A,0) != "") buildRefVolTable5();
                    break;
                case ((int)Class.SELECT_ITEM.FAN_SPEED):
                    {
                        string CKItem;
                        // Fan threshold choices from 100 to 5000 rpm in steps of 100, 50 entries.
                        for (int i = 1; i <= 50; i++)
                        {
                            CKItem = (i * 100) + " rpm";
                            csFanThreshold.Add(CKItem);
                        }
                    }
                    break;
                case ((int)Class.SELECT_ITEM.CFAN1):
                case ((int)Class.SELECT_ITEM.CFAN2):
                    {
                        // Percentages that getVolCount lists for every fan item.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the DRAM VPP table. Codes 0xFE down to 0x81 give 124000 to 249000, and codes 0x00
        /// up to 0x7F give 250000 to 377000, 1000 units per code in both, 254 entries. There is no
        /// 0x80 entry, which is why getVol reads 0x80 as code 0. Code 0 sits at index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // Example: code 0xFD gives 124000 + 125000 / 125 = 125000.
                vt.DDRRef.Add((124000 + Math.Abs((i - 0xFE) * (249000 - 124000) / (0x81 - 0xFE))));
            }
            for (int i = 0; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                // Here the formula reduces to 250000 + 1000 × i, so code 0x10 gives 266000.
                vt.DDRRef.Add((250000 + Math.Abs((i) * (127000 - 0) / (0x7F - 0))));
            }
        }

        /// <summary>
        /// Builds the channel VREF table around half the DRAM voltage read at build time, so its
        /// range follows the current DRAM setting. The DRAM table is built first and the hardware
        /// is then read through getVol. The index read selects the DRAM value, or 60000 is used
        /// when the reading has no table entry. Both lists are cleared first, so a rebuild replaces
        /// earlier entries.
        /// </summary>
        private void buildRefVolTable2()
        {
            int cur_val = 0;
            // Ensures Vol4 exists before getVol indexes it. The lock inside makes this harmless if
            // buildTable has already built it.
            buildVolTable4();
            getVol((int)Class.SELECT_ITEM.DRAM_VOLT, ref cur_val, true);

            // Example: a DRAM reading of 120000 (1.20 V) gives startVol 60000.
            long startVol = (cur_val >= 0) ? vt.Vol4[cur_val] / 2 : 60000;

            long iStart = 0x01;
            long value_start = (startVol) - 500;
            long value_end = 12000;

            var iStart1 = 0x80;
            var value_start1 = (startVol);
            var value_end1 = 123500;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Lower segment: 500-unit steps from 12000 up to startVol − 500. With startVol 60000,
            // maxCount = (59500 − 12000) / 500 + 1 = 96, so codes 96 down to 1 carry 12000 up to
            // 59500.
            int maxCount = ((int)(value_start - value_end) / 500)+1;         
            for (var i = maxCount; i >= iStart; i--)
            {
                // Codes above 0x7F are clamped, which happens from startVol 76000 upward. Several
                // entries then share code 0x7F, and IndexOf on that code finds the first of them.
                vt.DDRRef2ToSMBVal.Add(((i) > 0x7F)?0x7F:(int)i);
                vt.DDRRef2.Add((value_end + Math.Abs((i - maxCount) * (value_start - value_end) / (iStart - maxCount))));
            }

            // Upper segment: codes from 0x80, one per 500 units from startVol up to 123500. With
            // startVol 60000, maxCount = 63500 / 500 + 128 = 255, giving codes 0x80 to 0xFE plus a
            // final entry clamped to 0xFE. From startVol 124000 upward, maxCount falls below 0x80
            // and this loop adds nothing.
            maxCount = ((int)(value_end1 - value_start1) / 500) + (int)iStart1;
            for (var i = iStart1; i <= maxCount; i++)
            {
                vt.DDRRef2ToSMBVal.Add(((i) > 0xFE) ? 0xFE : (int)i);
                vt.DDRRef2.Add((value_start1 + Math.Abs((i-iStart1) * (value_end1 - value_start1) / (maxCount - iStart1))));
            }         
        }

        /// <summary>
        /// Fills the DDRRef3 lists with a fixed split. Codes 0x60 down to 0x01 cover 12000 to
        /// 59500, and codes 0x80 up to 0xFF cover 60000 to 123500, 500 units per code, 224 entries.
        /// </summary>
        private void buildRefVolTable3()
        {
            {
                var iStart = 0x60;
                var iEnd = 0x01;
                var value_start = 12000;
                var value_end = 59500;
                for (var i = iStart; i >= iEnd; i--)
                {
                    vt.DDRRef3ToSMBVal.Add(i);
                    vt.DDRRef3.Add((value_start + Math.Abs((i - iStart) * (value_end - value_start) / (iEnd - iStart))));
                }
            }

            {
                var iStart = 0x80;
                var iEnd = 0xFF;
                var value_start = 60000;
                var value_end = 123500;
                for (var i = iStart; i <= iEnd; i++)
                {
                    vt.DDRRef3ToSMBVal.Add(i);
                    vt.DDRRef3.Add((value_start + Math.Abs((i - iStart) * (value_end - value_start) / (iEnd - iStart))));
                }
            }
        }

        private void buildRefVolTable5()
        {
        }

        #endregion "Voltage"
        #region "SystemInformation" 

        /// <summary>
        /// Writes a CPU voltage table position to device 0x40. Position 0, the Auto entry, clears
        /// bit 5 of register 0 and writes 0x58 in place of its table code 255. Any other position
        /// sets bit 5 and writes Vol1ToSMBVal[pos]. getVol reads bit 5 back to tell Auto from a set
        /// value.
        /// </summary>
        public void SetVCore(int pos)
        {
            // The 0x5A write to register 0x53 here and the 0xFF write at the end bracket the
            // update, in the same order as SetNBVol.
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            // Read-modify-write keeps the other bits of register 0 as they were.
            byte tt = (byte) Class_MSISMBService.ByteRead(0x40, 0x00);
            if (pos > 0)
                tt |= 0x20;
            else
                tt &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x00, tt);
            Class_MSISMBService.ByteWrite(0x40, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, (pos == 0) ? 0x58 :  vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);                       
        }

        /// <summary>
        /// Same bracketed sequence for the NB/SoC voltage, using control register 0x20 and
        /// VOL2_PORT.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte tt = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                tt |= 0x20;
            else
                tt &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x20, tt);
            Class_MSISMBService.ByteWrite(0x40, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (pos == 0) ? 0x58 :  vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }   

        /// <summary>
        /// Writes table position pos for an item to its device, using the code list that pairs with
        /// the table getVolCount listed. pos must be a valid index into that list. Items without a
        /// label from SystemInfor are skipped.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case ((int)Class.SELECT_ITEM.CPU_VOLT):                    
                    if (SystemInfor((int)Class.SELECT_ITEM.CPU_VOLT, 0) != "")
                    {                        
                        SetVCore(pos);
                        // Marks the CPU voltage as set, so from then on getVol reads it back from
                        // the regulator instead of from BIOS settings.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case ((int)Class.SELECT_ITEM.NB_VOLT):
                    if (SystemInfor((int)Class.SELECT_ITEM.NB_VOLT, 0) != "") SetNBVol(pos);
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_CK):
                    {
                        // pos indexes the code list directly, so index 20 of the default table
                        // writes code 0x00.
                        if (SystemInfor((int)Class.SELECT_ITEM.DRAM_CK, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_VOLT):
                    {
                        // Index 41 writes code 0x80, the 1.21 V entry.
                        if (SystemInfor((int)Class.SELECT_ITEM.DRAM_VOLT, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT):
                    {
                        if (SystemInfor((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case ((int)Class.SELECT_ITEM.VDDG_IOD_VOLT):
                    {
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VPP_1ST):
                    // The GPIO output is set before the write and whether or not the item has a
                    // label.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0, -1, -1, -1);
                    // Code 0x80 is sent as 0, the inverse of getVol's mapping.
                    if (SystemInfor((int)Class.SELECT_ITEM.DDR_VPP_1ST, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case ((int)Class.SELECT_ITEM.AB_VREF)://DRAM channel A vref
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)Class.SELECT_ITEM.AB_VREF,0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case ((int)Class.SELECT_ITEM.CD_VREF)://DRAM channel B vref
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)Class.SELECT_ITEM.CD_VREF, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case ((int)Class.SELECT_ITEM.EF_VREF):
                    // EF_VREF writes its code as is, with no 0x80 mapping and no GPIO step.
                    if (SystemInfor((int)Class.SELECT_ITEM.EF_VREF, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_A):
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_B):
                    if (SystemInfor((int)Class.SELECT_ITEM.DQ_VOLT_B, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns the label for an item code, or an empty string when this board lacks the item.
        /// Most other methods treat the empty string as a reason to skip. Codes 96 to 111 return
        /// fixed identification strings, the board name or flag bits, with "1" meaning set.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            byte temp;
            switch (info)
            {
                case 100:
                    ret = "AMD";
                    break;
                // Codes 101 and 103 both return the board name held in sMB.
                case 101:
                    ret = this.sMB;
                    break;
                case 102:
                    ret = "AMD";
                    break;
                case 103:
                    ret = this.sMB;
                    break;
                case 104:
                    ret = "Nuvoton";
                    break;
                case 105:
                    ret = GetSuperIO();
                    break;
                case ((int)Class.SELECT_ITEM.CPUFREQ):
                    {
                        // CPU ratio control is offered only on the two OS strings checked, and not
                        // for the first CPU family or the second board-name check.
                        if ((MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))){
                            ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                        }
                    }
                    break;
                case ((int)Class.SELECT_ITEM.GPUFREQ):
                    break;
                case ((int)Class.SELECT_ITEM.FSB):
                    break;
                case ((int)Class.SELECT_ITEM.CPU_VOLT)://CPU voltage 1
                    ret = "CPU Core voltage";
                    break;
                case ((int)Class.SELECT_ITEM.NB_VOLT)://NB voltage 2
                    ret = "CPU NB/Soc voltage";
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_CK):
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_VOLT):
                    ret = "DRAM voltage";
                    break;
                case ((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT)://CLDO VDDP
                    break;
                case ((int)Class.SELECT_ITEM.VDDG_IOD_VOLT)://VDDG IOD
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VREF):
                    ret = "DDR VREF";
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VPP_1ST):
                    ret = "DRAM VPP voltage";
                    break;
                case ((int)Class.SELECT_ITEM.AB_VREF)://DRAM channel A vref
                    ret = "DRAM CH__A VREF (V)";
                    break;
                case ((int)Class.SELECT_ITEM.CD_VREF)://DRAM channel B vref
                    ret = "DRAM CH__B VREF (V)";
                    break;
                case ((int)Class.SELECT_ITEM.EF_VREF):
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_A):
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_B):
                    break;
                case ((int)Class.SELECT_ITEM.CPU1P8):
                    break;
                // The CPU_VDD item carries the DRAM voltage label here and in OC_HW_Item.
                case ((int)Class.SELECT_ITEM.CPU_VDD):
                    ret = "DRAM voltage";
                    break;
                case ((int)Class.SELECT_ITEM.CPU_NB):
                    ret = "CPU NB/Soc voltage";
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VDD_1):
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VDD_2):
                    break;
                case ((int)Class.SELECT_ITEM.P7V):
                    break;
                case ((int)Class.SELECT_ITEM.P3V):
                    break;
                case ((int)Class.SELECT_ITEM.FAN_SPEED):
                    break;
                case ((int)Class.SELECT_ITEM.CFAN1):
                    ret = "CPU fan 1";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN2):
                    ret = "PUMP fan 1";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN3):
                    ret = "SYS fan 1";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN4):
                    ret = "SYS fan 2";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN5):
                    ret = "SYS fan 3";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN6):
                    ret = "SYS fan 4";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN7):
                    break;
                // These two items are always reported as supported.
                case ((int)Class.SELECT_ITEM.AUTO_TUNNING):
                    ret = "1";
                    break;
                case ((int)Class.SELECT_ITEM.PERFORMANCE):
                    ret = "1";
                    break;
                case ((int)Class.SELECT_ITEM.HWMON_VID):
                    // The hardware-monitor VID item is offered unless the board-name check or the
                    // CPU-family check matches.
                    ret = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case ((int)Class.SELECT_ITEM.GRAPH):
                    break;
                case ((int)Class.SELECT_ITEM.CPU):
                    ret = "CPU";
                    break;
                case ((int)Class.SELECT_ITEM.CPU2):
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM):
                    ret = "System";
                    break;
                case ((int)Class.SELECT_ITEM.NB):
                    ret = "MOS";
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM2):
                    ret = "PCH";
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM3):
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM4):
                    break;
                case 96:
                    ret = "Intel";
                    break;
                case 99:
                    ret = "Realtek";
                    break;
                case 109:
                    ret = "1";
                    break;
                case 111:  // new bios
                    // The high bit of the byte decides this flag: 0x80 gives "1" and 0x7F gives
                    // "".
                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = (temp >> 7) == 0x01 ? "1" : "";
                    break;
                case 110: // new Flag
                    // Only bit 6 counts: 0x40 or 0xC0 give "1", while 0x80 gives "".
                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    temp &= 0x40;
                    ret = (temp >> 6) == 0x01 ? "1" : "";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns the display name for an item, mostly from localized application resources, and
        /// an empty string for items with no case or no name here. Its conditions follow
        /// SystemInfor, including the CPU-family test on the VDDP entries. FindResource throws when
        /// a key is not present, so every key used must exist in the resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string ret = "";
            switch (info)
            {
                case ((int)Class.SELECT_ITEM.CPU_VOLT):
                    ret = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case ((int)Class.SELECT_ITEM.NB_VOLT):
                    ret = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_CK):
                    {
                        ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : ""; 
                    }
                    break;
                case ((int)Class.SELECT_ITEM.DRAM_VOLT):
                    {
                        ret = (string)Application.Current.FindResource("m_DRAM_V");
                    }
                    break;
                case ((int)Class.SELECT_ITEM.CLDO_VDDP_VOLT):
                    break;
                case ((int)Class.SELECT_ITEM.VDDG_IOD_VOLT)://VDDG IOD
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VPP_1ST):
                    ret = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case ((int)Class.SELECT_ITEM.AB_VREF)://DRAM channel A vref
                    ret = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case ((int)Class.SELECT_ITEM.CD_VREF)://DRAM channel B vref
                    ret = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case ((int)Class.SELECT_ITEM.EF_VREF):
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_A):
                    break;
                case ((int)Class.SELECT_ITEM.DQ_VOLT_B):
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VREF_3RD):
                    break;
                case ((int)Class.SELECT_ITEM.CPU1P8):
                    break;
                case ((int)Class.SELECT_ITEM.CPU_VDD):
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case ((int)Class.SELECT_ITEM.CPU_NB):
                    ret = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VDD_1):
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case ((int)Class.SELECT_ITEM.DDR_VDD_2):
                    break;
                case ((int)Class.SELECT_ITEM.P7V):
                    break;
                case ((int)Class.SELECT_ITEM.P3V):
                    break;
                case ((int)Class.SELECT_ITEM.CFAN1):
                    ret = "CPU fan 1";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN2):
                    ret = "PUMP fan 1";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN3):
                    ret = "SYS fan 1";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN4):
                    ret = "SYS fan 2";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN5):
                    ret = "SYS fan 3";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN6):
                    ret = "SYS fan 4";
                    break;
                case ((int)Class.SELECT_ITEM.CFAN7):
                    break;
                case ((int)Class.SELECT_ITEM.CPU):
                    ret = (string)Application.Current.FindResource("m_CPU");
                    break;
                case ((int)Class.SELECT_ITEM.CPU2):
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM):
                    ret = (string)Application.Current.FindResource("m_SYS");
                    break;
                case ((int)Class.SELECT_ITEM.NB):
                    ret = "MOS";
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM2):
                    ret = "PCH";
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM3):
                    break;
                case ((int)Class.SELECT_ITEM.SYSTEM4):
                    break;
            }
            return ret;
        }

        #endregion "SystemInformation"
        #region "Enum"

        #endregion "Enum"
        #endregion

    }
}

namespace CommandCenter.Class
{
    /// <summary>
    /// Item codes shared by all these methods. Values run consecutively from 31900000, so inserting
    /// a member shifts every later code. The plain numbers used elsewhere, such as 94, 95 and 96 to
    /// 111, lie outside this range.
    /// </summary>
    public enum SELECT_ITEM
    {
        CPU1P8 = 31900000,
        CPU_VDD,
        CPU_NB,
        DDR_VDD_1,
        DDR_VDD_2,
        P7V,
        P3V,
        CPUFREQ,
        FSB,
        CPU_VOLT,
        NB_VOLT,
        DRAM_CK,
        DRAM_VOLT,
        CLDO_VDDP_VOLT,
        VDDG_IOD_VOLT,
        DDR_VPP_1ST,
        AB_VREF,
        CD_VREF,
        EF_VREF,
        DQ_VOLT_B,
        DQ_VOLT_A,
        GPU_FREQ,
        FAN_SPEED,
        CFAN1,
        CFAN2,
        GPUFREQ,
        CPU,
        DDR_VREF,
        CFAN3,
        CFAN4,
        CFAN5,
        CFAN6,
        CFAN7,
        AUTO_TUNNING,
        PERFORMANCE,
        HWMON_VID,
        GRAPH,
        CPU2,
        SYSTEM,
        NB,
        SYSTEM2,
        SYSTEM3,
        SYSTEM4,
        DDR_VREF_3RD,
        SYSTEM5,
        DDR_VTT,
        DRAM_VOLT_2N2T,
        DRAM_VOLT_ADD
    }
}
