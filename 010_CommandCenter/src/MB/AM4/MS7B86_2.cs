/*
 * Describes one AMD mainboard to the rest of the program: it builds tables that pair voltages with
 * the raw codes the SMBus regulators take, reads and writes those regulators, reads temperatures
 * from the Super I/O chip and CPU services, and derives the DRAM clock from PCI or SMU registers.
 * buildVolTable1 to 5 and buildRefVolTable, 2 and 3 each fill a value list and a matching ToSMBVal
 * list in step, so one position indexes both; voltages are in units of 1/100000 V, with -1
 * standing for Auto. SystemInfor works as the feature gate: an empty label stops building, reading
 * and writing for that item. getTemp and getVol touch hardware only when bHWAction is true and the
 * label is non-empty, apart from the two TjMax cases; otherwise they return the value cached in an
 * m_ field.
 */
using System;
using System.Linq;
using System.Windows;
using CommandCenter.Class;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Fills the vt tables, csFanCtl and csFanThreshold, which are not declared here and so come
    /// from Mainboard. setVol, SetVCore and SetNBVol index the ToSMBVal lists directly with pos and
    /// do no range check, so a pos must come from the list that getVolCount showed for the same
    /// type.
    /// </summary>
    internal class MS7B86_2 : Mainboard
    {
        /// <summary>
        /// Opens the INI file, calls buildTable for every index from 0 to 31, then picks the sensor
        /// indexes that getTemp passes to hw_GetnVolt.
        /// </summary>
        public MS7B86_2()
        {
            // setVol writes VOL/CPU=on into this file after it sets VCore, and getVol reads that
            // key to choose between reading VCore back from the regulator and taking it from the
            // BIOS settings.
            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Parallel.For may run the 32 calls on several threads at once and returns only after
            // every call has finished, so the code after it never runs while a buildTable call is
            // still going.
            System.Threading.Tasks.Parallel.For(0, 32, i =>
            {
                // The index is cast to SYSTEMINFOR for the log, so the log shows that enum's
                // member name for the number, or the bare number when SYSTEMINFOR has no such
                // member.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
                this.buildTable(i);
            });
            // Only the low nibble of the CPU fan bank's mode is tested. A mode of 0x38 masks to
            // 0x8 and selects sensor 0x9, a low nibble of 0x2 selects 0x91, and any other value
            // leaves nCPUtemp as Mainboard set it. getTemp later checks for 0x9 to decide whether
            // the Summit and Pinnacle offsets apply.
            switch (Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0) & 0xF)
            {
                case 0x2:
                    this.nCPUtemp = 0x91;
                    break;
                case 0x8:
                    this.nCPUtemp = 0x9;
                    break;
            }
            // These two sensor indexes are set whatever the fan mode is: getTemp reads nNBtemp for
            // the MOS label and nSystemp2 for the PCH label.
            this.nNBtemp = 0x92;
            this.nSystemp2 = 0x94;
        }
        /// <summary>
        /// Read by getVol's IGPU_CLK case in place of the BIOS text. An empty value or the
        /// localized Auto string leads to getIGDFrequency, and any other value is parsed as a
        /// figure in MHz.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// SMBus slave addresses, each paired with a register number for one regulator. Several
        /// names share a value (VOL1_SLV and VOL2_SLV are both 0x40), which C# enums allow. getVol
        /// casts members to int for ByteRead, while SetVCore, SetNBVol and setVol write to the same
        /// address and register pairs given as literals.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS : int
        {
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
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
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
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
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
        /// Warning bounds in the same 1/100000 V units as the tables (FSB in the units of vt.FSB).
        /// getWarningLevel turns each bound into a list index. IsWarningLevel repeats the upper
        /// values as literals, so a change here does not reach IsWarningLevel. Vol2_Upper at 999999
        /// lies above every entry buildVolTable2 makes, which ends at 130000.
        /// </summary>
        enum VOLTAGE_THRESHOLD : int
        {
            /// <summary>
            /// getWarningLevel casts these to float and looks them up in vt.FSB by exact match.
            /// </summary>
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
        /// Set under thisLock once the Vol4 lists are being filled, so they fill only once.
        /// </summary>
        bool bBuildVol4 = false;
        /// <summary>
        /// Guards only bBuildVol4 and the Vol4 appends in buildVolTable4; the other table builders
        /// take no lock.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// Returns a temperature for a TEMP_TYPE value. When bHWAction is true and the matching
        /// command has a non-empty SystemInfor label, the sensor is read and stored in the case's
        /// m_ field; otherwise the stored value is returned as it is. An unknown Temp returns 0. On
        /// this board SystemInfor gives empty strings for EXTTEMP, SYS3TEMP, SYS4TEMP and SYS5TEMP,
        /// so those cases only return their stored values.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int output = 0;
            switch (Temp)
            {
                case (int)TEMP_TYPE.CPU:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.CPUTEMP, 0).Equals(""))
                    {
                        this.m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nCPUtemp);
                        // 0 and 0xFF count as no reading. The fallback subtracts getCPUCoreTemp
                        // from getCPUCoreTempTjmax, and the offsets below are then applied to that
                        // result too.
                        if (this.m_CPUTemp == 0 || this.m_CPUTemp == 0xFF)
                            this.m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        // The offsets depend on CPU_Real_Name, and for Summit and Pinnacle only
                        // when nCPUtemp is 0x9, that is, when the constructor saw fan mode 0x8.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                        {
                            if (this.nCPUtemp == 0x9)
                            {
                                // A Summit part with CPUTDP 95 whose market name lacks "PRO
                                // 1700X", or any part named 1600X, loses 20: a reading of 70 is
                                // reported as 50.
                                if ((MOTHERBOARD_VARIABLE.CPUTDP == 95 && !this.m_CPU_MARKET_NAME.Contains("PRO 1700X")) || this.m_CPU_MARKET_NAME.Contains("1600X"))
                                    this.m_CPUTemp -= 20;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                        {
                            if (this.nCPUtemp == 0x9)
                            {
                                // Pinnacle parts lose 10 only at a TDP of 105, so 65 becomes 55;
                                // other TDPs are left unchanged.
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                    this.m_CPUTemp -= 10;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                        {
                            // SP3r2 is matched on CPU_Name rather than CPU_Real_Name and has no
                            // nCPUtemp check. A 140 W part loses 10 and every other part 27, so a
                            // reading of 60 becomes 50 or 33.
                            this.m_CPUTemp -= MOTHERBOARD_VARIABLE.CPUTDP == 140 ? 10 : 27;
                        }

                    }
                    output = this.m_CPUTemp;
                    break;
                case (int)TEMP_TYPE.EXT1:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.EXTTEMP, 0).Equals(""))
                    {
                        // Uses nCPUtemp2 with the same 0/0xFF fallback as the CPU case, but
                        // applies no offsets.
                        this.m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nCPUtemp2);
                        if (this.m_CPUTemp2 == 0 || this.m_CPUTemp2 == 0xFF)
                            this.m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    output = this.m_CPUTemp2;
                    break;
                case (int)TEMP_TYPE.System:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.SYSTEMP, 0).Equals(""))
                    {
                        int tempValue = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp);
                        // A reading of 0xFF or above keeps the previous m_SYSTemp, so a failed
                        // read repeats the last stored value instead of showing 255.
                        this.m_SYSTemp = (tempValue < 0xFF) ? tempValue : this.m_SYSTemp;
                    }
                    output = this.m_SYSTemp;
                    break;
                case (int)TEMP_TYPE.NB:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.MOSTEMP, 0).Equals(""))
                    {
                        int tempValue = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nNBtemp);
                        this.m_NBTemp = (tempValue < 0xFF) ? tempValue : this.m_NBTemp;
                    }
                    output = this.m_NBTemp;
                    break;
                case (int)TEMP_TYPE.System2:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.SYS2TEMP, 0).Equals(""))
                    {
                        int tempValue = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp2);
                        this.m_SYSTemp2 = (tempValue < 0xFF) ? tempValue : this.m_SYSTemp2;
                    }
                    output = this.m_SYSTemp2;
                    break;
                case (int)TEMP_TYPE.System3:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.SYS3TEMP, 0).Equals(""))
                    {
                        // System3 and System4 come from hw7_GetTemperature channels 0 and 1 rather
                        // than hw_GetnVolt, with the same 0xFF rule.
                        int tempValue = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        this.m_SYSTemp3 = (tempValue < 0xFF) ? tempValue : this.m_SYSTemp3;
                    }
                    output = this.m_SYSTemp3;
                    break;
                case (int)TEMP_TYPE.System4:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.SYS4TEMP, 0).Equals(""))
                    {
                        int tempValue = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                        this.m_SYSTemp4 = (tempValue < 0xFF) ? tempValue : this.m_SYSTemp4;
                    }
                    output = this.m_SYSTemp4;
                    break;
                case (int)TEMP_TYPE.System5:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.SYS5TEMP, 0).Equals(""))
                    {
                        int tempValue = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp5);
                        this.m_SYSTemp5 = (tempValue < 0xFF) ? tempValue : this.m_SYSTemp5;
                    }
                    output = this.m_SYSTemp5;
                    break;
                // These two cases skip the bHWAction and label checks and always call the CPU
                // service: TjMax returns getCPUCoreTemp and TjmaxTemp returns getCPUCoreTempTjmax.
                case (int)TEMP_TYPE.TjMax:
                    output = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)TEMP_TYPE.TjmaxTemp:
                    output = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return output;
        }
        /// <summary>
        /// Reads the memory clock code and turns it into a ratio and a frequency. Bristol CPUs are
        /// read through PCI configuration registers, and all others through SMU address 0x50200, or
        /// 0x150200 as a fallback. ratio is written only when a case matches. freq is truncated to
        /// int, returned as float, and set to 0 if anything in the switch throws.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int freq = 0;
            // Each case below uses one of two formulas: ratio*2*blck, or
            // (ratio*2*13333+5)*blck/10000, where the factor 13333 scales the ratio by about 4/3.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] registers = new uint[4];
                Class_MSICPUService.CPUID(ref registers, 1);
                uint cpuid = 0;
                int family = 0;
                if (registers != null)
                {
                    // CPUID leaf 1: the mask 0xFF0FF0 keeps the model, the family, the extended
                    // model and the low four bits of the extended family, and drops the stepping
                    // and processor type, so different steppings compare equal below. Of the
                    // family codes, only family 2 changes behaviour here.
                    cpuid = registers[0] & 0xFF0FF0;
                }
                if (cpuid == 0x610F00)
                    family = 1;//Bristol A1
                else if (cpuid == 0x610F30)
                    family = 2;//Bristol B1
                else if (cpuid == 0x630F00 || cpuid == 0x630F80)
                    family = 3;//Bristol E1
                else if (cpuid == 0x700F00)
                    family = 4;//Brown Stone
                else
                    family = 0;//unknown
                // The read value is masked with 0xF8, which clears its low three bits (and
                // anything above bit 7), and is written back before the first clock read. The
                // retry below then sets bit 0 (family 2) or bits 0 and 1 (other families) in the
                // same register.
                uint odwdt = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10C);
                odwdt &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, odwdt);
                uint mclk_tmp = 0;
                // The clock code is the low five bits of register 0x094 on the second function
                // number.
                mclk_tmp = Class_PELRAVELCommService.readPCICFG(0, 0x2, 0x18, 0x094);
                mclk_tmp &= 0x1F;
                // On a zero code the select bits in 0x10C are changed and the code is read again,
                // from 0x194 for family 2 and from 0x094 for every other family, then masked to
                // five bits again.
                if (mclk_tmp == 0)
                {
                    if (family == 0x2)
                    {
                        odwdt |= 0x1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, odwdt);
                        mclk_tmp = Class_PELRAVELCommService.readPCICFG(0, 0x2, 0x18, 0x194);
                    }
                    else
                    {
                        odwdt |= 0x3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, odwdt);
                        mclk_tmp = Class_PELRAVELCommService.readPCICFG(0, 0x2, 0x18, 0x094);
                    }
                    mclk_tmp &= 0x1F;
                }
                try
                {
                    // A code not listed here leaves freq at 0 and ratio at whatever the caller
                    // passed in.
                    switch (mclk_tmp)
                    {
                        case 0x02:
                            {
                                ratio = 1.0;
                                // ratio*2*10000*blck/10000 reduces to ratio*2*blck: code 0x02 at
                                // blck 100 gives 200.
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x04:
                            {
                                ratio = 2.5;
                                // At blck 100: 2.5*2*13333 = 66665, plus 5 is 66670, times 100
                                // over 10000 is 666.7, and the cast truncates that to 666.
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x06:
                            {
                                ratio = 4.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x0A:
                            {
                                ratio = 4.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x0E:
                            {
                                ratio = 5.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x12:
                            {
                                ratio = 8.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x16:
                            {
                                ratio = 7.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x19:
                            {
                                ratio = 10.5;
                                // 10.5*2*100 at blck 100 gives 2100, which uses the plain formula
                                // even though the ratio is fractional.
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x1A:
                            {
                                ratio = 8.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x1F:
                            {
                                ratio = 12.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                    }
                }
                catch
                {
                    // Any exception thrown in the switch gives a frequency of 0; ratio may already
                    // hold the matched value.
                    freq = 0;
                }
            }
            else
            {
                uint mclk_tmp = 0;
                // The code is the low seven bits of SMU register 0x50200. A zero there leads to a
                // read of 0x150200 in its place.
                mclk_tmp = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                if (mclk_tmp == 0)
                    mclk_tmp = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                try
                {
                    // Codes 0x14 to 0x24 step by four, and from 0x28 they step by one. Every third
                    // code from 0x2A (0x2A, 0x2D, 0x30 and so on) carries a whole ratio on the
                    // plain formula, and the codes between carry quarter steps on the 13333
                    // formula. Because 14 equals 10.5 times 4/3, frequency still rises about 66.7
                    // per code at blck 100: 0x29 gives 2733, 0x2A gives 2800 and 0x2B gives 2866.
                    switch (mclk_tmp)
                    {
                        case 0x14:
                            {
                                ratio = 5.0;
                                // At blck 100: 5*2*13333+5 = 133335, times 100 over 10000 is
                                // 1333.35, truncated to 1333.
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x18:
                            {
                                ratio = 8.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x1C:
                            {
                                ratio = 7.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x20:
                            {
                                ratio = 8.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x24:
                            {
                                ratio = 12.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x28:
                            {
                                ratio = 10.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x29:
                            {
                                ratio = 10.25;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x2A:
                            {
                                ratio = 14.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x2B:
                            {
                                ratio = 10.75;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x2C:
                            {
                                ratio = 11.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x2D:
                            {
                                ratio = 15.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x2E:
                            {
                                ratio = 11.5;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x2F:
                            {
                                ratio = 11.75;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x30:
                            {
                                ratio = 16.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x31:
                            {
                                // At blck 100: 12.25*2*13333+5 = 326663.5, times 100 over 10000 is
                                // 3266.6, truncated to 3266.
                                ratio = 12.25;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x32:
                            {
                                ratio = 12.5;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x33:
                            {
                                ratio = 17.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x34:
                            {
                                ratio = 13.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x35:
                            {
                                ratio = 13.25;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x36:
                            {
                                ratio = 18.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x37:
                            {
                                ratio = 13.75;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x38:
                            {
                                ratio = 14.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x39:
                            {
                                ratio = 19.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x3A:
                            {
                                ratio = 14.5;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x3B:
                            {
                                ratio = 14.75;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x3C:
                            {
                                ratio = 20.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x3D:
                            {
                                ratio = 15.25;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x3E:
                            {
                                ratio = 15.5;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                        case 0x3F:
                            {
                                ratio = 21.0;
                                freq = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                                break;
                            }
                        // Any unlisted code, including a zero from both SMU reads, is treated as
                        // ratio 8 on the 13333 formula, which gives 2133 at blck 100.
                        default:
                            {
                                ratio = 8.0;
                                freq = (int)System.Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck / 10000));
                                break;
                            }
                    }
                }
                catch
                {
                    freq = 0;
                }
            }
            return freq;
        }
        /// <summary>
        /// Fills csItem with the display strings for one table and returns how many entries it has.
        /// Each position in csItem matches the same position in the vt list, which is what getVol's
        /// pos1 and setVol's pos rely on. An unknown type returns 0 and leaves csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref System.Collections.Generic.List<string> csItem)
        {
            // Cleared first, so repeated calls replace the list instead of adding to it.
            csItem.Clear();
            int count = 0;
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.IGPU_Ratio:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // GPU ratios are shown with one decimal, multipliers with two and FSB
                        // values with one.
                        string element = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.Multiplier:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.FrontSideBus:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage1:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element;
                        // -1 is the Auto entry that buildVolTable1 puts at index 0, and it is
                        // shown as the localized m_Auto text. Other entries are divided by 100000,
                        // so 125000 is shown as 1.2500.
                        if (vt.Vol1[i] == -1L)
                            element = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            element = string.Format("{0:0.0000}", vt.Vol1[i] / 100000d);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage2:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element;
                        if (vt.Vol2[i] == -1L)
                            element = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            element = string.Format("{0:0.0000}", vt.Vol2[i] / 100000d);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage3:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // Vol3 to Vol6 and the DDRRef lists hold no -1 entry, so they are
                        // formatted without the Auto check.
                        string element = string.Format("{0:0.0000}", vt.Vol3[i] / 100000d);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage4:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element = string.Format("{0:0.0000}", vt.Vol4[i] / 100000d);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage5:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element = string.Format("{0:0.0000}", vt.Vol5[i] / 100000d);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage6:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element = string.Format("{0:0.0000}", vt.Vol6[i] / 100000d);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000d);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt2:
                case (int)VOLTAGE_TYPE.DDRRVolt3:
                    // DDRRVolt3 shows the DDRRef2 list, as DDRRVolt2 does; getVol and setVol also
                    // use DDRRef2ToSMBVal for both channels, so positions agree.
                    count = vt.DDRRef2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000d);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt4:
                case (int)VOLTAGE_TYPE.DDRRVolt6:
                case (int)VOLTAGE_TYPE.DDRRVolt7:
                case (int)VOLTAGE_TYPE.DDRRVolt8:
                case (int)VOLTAGE_TYPE.DDRRVolt9:
                case (int)VOLTAGE_TYPE.DDRRVolt10:
                    // These types have no builder case of their own in buildTable and show the
                    // DDRRef list that the DDRRVolt case fills.
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000d);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt5:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string element;
                        // DDRRef5 gets the same Auto check as Vol1; buildRefVolTable5 adds nothing
                        // to it.
                        if (vt.DDRRef5[i] == -1L)
                            element = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            element = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000d);
                        csItem.Insert(i, element);
                    }
                    break;
                case (int)VOLTAGE_TYPE.FAN_SPEED1:
                case (int)VOLTAGE_TYPE.FAN_SPEED2:
                case (int)VOLTAGE_TYPE.FAN_SPEED3:
                case (int)VOLTAGE_TYPE.FAN_SPEED4:
                case (int)VOLTAGE_TYPE.FAN_SPEED5:
                case (int)VOLTAGE_TYPE.FAN_SPEED6:
                    // Fan speed types copy csFanCtl, but count is not set in these cases, so the
                    // return value is 0 while csItem holds the entries.
                    for (int i = 0; i < this.csFanCtl.Count; i++)
                        csItem.Insert(i, this.csFanCtl[i]);
                    break;
                default:
                    break;
            }
            return count;
        }
        /// <summary>
        /// Returns the present value of one item divided by 100000, so table entries come back in
        /// volts and the Auto entry -1 as -0.00001. pos1 is set to the value's index in the
        /// matching vt list; it stays 0 when no lookup is done and becomes -1 when the hardware
        /// code is not in the table. Without bHWAction or with an empty label, the cached m_ value
        /// is returned.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0, which is also the Auto index in Vol1 and Vol2, so a path that
            // makes no lookup reports the first entry.
            pos1 = 0;
            float num = 0;
            byte tmp_vol = 0;
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.IGPU_CLK:
                    // SystemInfor returns empty for IGPU_CLK on this board, so this block is
                    // skipped and the stored m_GPUFrequency is returned.
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.IGPU_CLK, 0).Equals(""))
                    {
                        try
                        {
                            int GPUClock;
                            string selctedRatio = "";
                            // A GT_UPCLK status above 0 and other than 0x7F selects the
                            // fixed-frequency path. The text result is then replaced by GPUEngine,
                            // which the later branches test.
                            int status_gt_upclk = this.getCMOSFunc((int)BIOS_FUNC_NODE.GT_UPCLK_TXT, ref selctedRatio, false);
                            selctedRatio = this.GPUEngine;
                            if (status_gt_upclk != 0x7F && status_gt_upclk > 0)//fixed GPU frequency
                            {
                                #region CPU Family
                                uint[] registers = new uint[4];
                                Class_MSICPUService.CPUID(ref registers, 1);
                                int family = 0;
                                uint cpuid = 0;
                                if (registers != null)
                                {
                                    cpuid = registers[0] & 0xFF0FF0;
                                }
                                if (cpuid == 0x610F00)
                                    family = 1;//Bristol A1
                                else if (cpuid == 0x610F30)
                                    family = 2;//Bristol B1
                                else if (cpuid == 0x630F00 || cpuid == 0x630F80)
                                    family = 3;//Bristol E1
                                else if (cpuid == 0x700F00)
                                    family = 4;//Brown Stone
                                else
                                    family = 0;//unknown
                                #endregion

                                uint GpuPllOff;
                                GpuPllOff = 0xC001400C;
                                // Bits 13 to 18 of the SMU value at 0xC001400C form a six-bit
                                // field. The field plus 16 is multiplied by getCPUClock(true) to
                                // give GPUClock.
                                GpuPllOff = Class_MSICPUService.READ_SMU(GpuPllOff, 0);
                                GpuPllOff >>= 13;
                                GpuPllOff &= 0x3F;
                                GPUClock = (int)((GpuPllOff + 16) * (float)getCPUClock(true));
                                uint GPUDFS = 0;
                                GPUDFS = Class_MSICPUService.READ_SMU(0xC00160D8, 0);
                                GPUDFS &= 0xFE000000;
                                GPUDFS >>= 25;
                                // Divides by status*25 and rounds to whole hundredths. With
                                // GPUClock 3000 and status 7: 30000000/175 = 171428, the remainder
                                // 28 is under 50, so 171428/100 gives 1714. A remainder of 50 or
                                // more adds 100 first, which rounds up.
                                int GPUClock2 = GPUClock * 10000 / (status_gt_upclk * 25);
                                if ((GPUClock2 % 100) >= 50)
                                    GPUClock2 += 100;
                                GPUClock2 /= 100;
                                this.m_GPUFrequency = GPUClock2 * VOLT_UNIT;
                            }
                            else if (!selctedRatio.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(selctedRatio))
                            {
                                // "MHz" is removed and the number scaled by 100000, so "1200MHz"
                                // is stored as 120000000 and returned as 1200. A string that
                                // float.Parse cannot read lands in the catch and stores 0.
                                selctedRatio = selctedRatio.Replace("MHz", "");
                                this.m_GPUFrequency = float.Parse(selctedRatio) * 100000;
                            }
                            else
                            {
                                this.m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                            }
                        }
                        catch
                        {
                            // Any failure in the three paths stores 0, so the next cached read
                            // also returns 0 until a good read.
                            this.m_GPUFrequency = 0;
                        }
                    }
                    num = this.m_GPUFrequency;
                    break;
                case (int)VOLTAGE_TYPE.Voltage1:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.VCORE, 0).Equals(""))
                    {
                        // Until setVol has written VCore, the value comes from the BIOS settings
                        // (Raven-capable systems) or is reported as Auto. After setVol writes
                        // VOL/CPU=on, the value is read back from the regulator.
                        if (this.read_INI.IniReadValue("VOL", "CPU").Equals("on")==false)
                        {
                            // bBIOSRead records whether this call makes the BIOS query, so the x10
                            // retry below applies only to a value read just now and never to a
                            // cached one.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // The BIOS is queried only on the first call. bFirstGetVol is then
                                // cleared, and later calls keep the m_Vol1 found here.
                                if (this.bFirstGetVol)
                                {
                                    System.Collections.Generic.List<string> strData = new System.Collections.Generic.List<string>();
                                    bool isdt = false, ist_1 = false, ist_2 = false, istmp_1 = false, istmp_2 = false, istmp_3 = false, istmp_4 = false;
                                    string tmp = "0", tmp_1 = "0", tmp_2 = "0", tmp_3 = "0", tmp_3_1 = "0", tmp_3_2 = "0", tmp_3_3 = "0";
                                    // "Override CPU Core Voltage" is tried first. If its first
                                    // item is found, items 2 to 4 are fetched from it; otherwise
                                    // items 1 to 3 of "CPU Core Voltage" are fetched.
                                    tmp_3 = Class_MSIBIOSDataService.GetBIOSC(ref strData, "Override CPU Core Voltage", "Overclocking", ref istmp_2, "", "", 1);
                                    // A thread joining itself can never see itself end, so Join
                                    // with a timeout simply blocks for that many milliseconds
                                    // between BIOS queries.
                                    System.Threading.Thread.CurrentThread.Join(50);

                                    if (istmp_2)
                                    {
                                        tmp_3_1 = Class_MSIBIOSDataService.GetBIOSC(ref strData, "Override CPU Core Voltage", "Overclocking", ref istmp_3, "false","false",2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        tmp_3_2 = Class_MSIBIOSDataService.GetBIOSC(ref strData, "Override CPU Core Voltage", "Overclocking", ref istmp_4, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        tmp_3_3 = Class_MSIBIOSDataService.GetBIOSC(ref strData, "Override CPU Core Voltage", "Overclocking", ref isdt, "false", "false", 4);
                                    }
                                    else
                                    {
                                        tmp = Class_MSIBIOSDataService.GetBIOSC(ref strData, "CPU Core Voltage", "Overclocking", ref ist_1, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        tmp_1 = Class_MSIBIOSDataService.GetBIOSC(ref strData, "CPU Core Voltage", "Overclocking", ref ist_2, "false","false",2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        tmp_2 = Class_MSIBIOSDataService.GetBIOSC(ref strData, "CPU Core Voltage", "Overclocking", ref istmp_1, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }

                                    // If any lookup reported success, the first string that is
                                    // neither "0" nor "Auto" wins, in the order tmp, tmp_1, tmp_2,
                                    // tmp_3, tmp_3_1, tmp_3_2, tmp_3_3, and is converted and
                                    // multiplied by 10. Strings that were never fetched keep their
                                    // initial "0" and are passed over. No usable string gives 0.
                                    if (ist_1 || ist_2 || istmp_1||isdt||istmp_2||istmp_3||istmp_4)
                                    {
                                        if (!tmp.Equals("0") && !tmp.Equals("Auto"))
                                            this.m_Vol1 = Class_LogMessage.StringToInt(tmp) * 10L;
                                        else if (!tmp_1.Equals("0") && !tmp_1.Equals("Auto"))
                                            this.m_Vol1 = Class_LogMessage.StringToInt(tmp_1) * 10L;
                                        else if (!tmp_2.Equals("0") && !tmp_2.Equals("Auto"))
                                            this.m_Vol1 = Class_LogMessage.StringToInt(tmp_2) * 10L;
                                        else if (!tmp_3.Equals("0") && !tmp_3.Equals("Auto"))
                                            this.m_Vol1 = Class_LogMessage.StringToInt(tmp_3) * 10L;
                                        else if (!tmp_3_1.Equals("0") && !tmp_3_1.Equals("Auto"))
                                            this.m_Vol1 = Class_LogMessage.StringToInt(tmp_3_1) * 10L;
                                        else if (!tmp_3_2.Equals("0") && !tmp_3_2.Equals("Auto"))
                                            this.m_Vol1 = Class_LogMessage.StringToInt(tmp_3_2) * 10L;
                                        else if (!tmp_3_3.Equals("0") && !tmp_3_3.Equals("Auto"))
                                            this.m_Vol1 = Class_LogMessage.StringToInt(tmp_3_3) * 10L;
                                        else
                                            this.m_Vol1 = 0;
                                    }
                                    else
                                        this.m_Vol1 = 0;
                                    this.bFirstGetVol = false;
                                }
                            }
                            else
                                this.m_Vol1 = -1L;
                            pos1 = this.vt.Vol1.IndexOf(this.m_Vol1);
                            // A fresh BIOS value that is positive but not in Vol1 is scaled by 10
                            // once more and looked up again. For example, 12500 is absent, while
                            // 125000 is the entry for code 48, at index 29, so pos1 becomes 29.
                            if (bBIOSRead && this.m_Vol1 > 0 && pos1 < 0)
                            {
                                this.m_Vol1 *= 10;
                                pos1 = this.vt.Vol1.IndexOf(this.m_Vol1);
                            }
                        }
                        else
                        {
                            // Register 0 of slave 0x40 is the control byte that SetVCore writes.
                            // Bit 5 set means a manual code sits in register 0x13 (19), which is
                            // looked up in Vol1ToSMBVal. If the code is not in the table, pos1 is
                            // -1 and m_Vol1 keeps its previous value.
                            tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0));
                            if (((tmp_vol = (byte)(tmp_vol & 32)) >> 5) == 1)
                            {
                                tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 19));
                                pos1 = this.vt.Vol1ToSMBVal.IndexOf(tmp_vol);
                                if (pos1 >= 0 && pos1 < this.vt.Vol1.Count())
                                    this.m_Vol1 = this.vt.Vol1[pos1];
                            }
                            else
                            {
                                // Bit 5 clear means Auto: m_Vol1 becomes -1 and pos1 its index, 0.
                                this.m_Vol1 = -1;
                                pos1 = this.vt.Vol1.IndexOf(this.m_Vol1);
                            }
                        }

                    }
                    num = this.m_Vol1;
                    break;
                case (int)VOLTAGE_TYPE.Voltage2:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.VNBSOC, 0).Equals(""))
                    {
                        // Reads the SoC rail the way SetNBVol writes it: control bit 5 in register
                        // 0x20 and the code in register 0x32. If the bit is clear, m_Vol2 becomes
                        // -1 and pos1 stays 0, the Auto index.
                        tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                        if (((tmp_vol = (byte)(tmp_vol & 32)) >> 5) == 1)
                        {
                            tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x32));
                            pos1 = this.vt.Vol2ToSMBVal.IndexOf(tmp_vol);
                            if (pos1 >= 0 && pos1 < this.vt.Vol2.Count())
                                this.m_Vol2 = this.vt.Vol2[pos1];
                        }
                        else
                            this.m_Vol2 = -1;
                    }
                    num = this.m_Vol2;
                    break;
                case (int)VOLTAGE_TYPE.Voltage3:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.VDDP, 0).Equals(""))
                    {
                        tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x01));
                        // 0x80 is not in Vol3ToSMBVal, so it is folded to 0. buildVolTable3 maps
                        // code 0 to 105000 (90000 on Raven or Picasso), and getVolDefault reports
                        // that code as the default.
                        if (tmp_vol == 0x80)
                            tmp_vol = 0x00;
                        pos1 = this.vt.Vol3ToSMBVal.IndexOf(tmp_vol);
                        if (pos1 >= 0 && pos1 < this.vt.Vol3.Count())
                            this.m_Vol3 = this.vt.Vol3[pos1];
                    }

                    num = this.m_Vol3;
                    break;
                case (int)VOLTAGE_TYPE.Voltage4:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.VDDR, 0).Equals(""))
                    {
                        tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x03));
                        // For this rail, 0 is not in Vol4ToSMBVal and is folded to 0x80 (128), the
                        // code for 121000, which getVolDefault also treats as the default.
                        if (tmp_vol == 0x00)
                            tmp_vol = 0x80;
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf(tmp_vol);
                        if (pos1 >= 0 && pos1 < this.vt.Vol4.Count())
                            this.m_Vol4 = this.vt.Vol4[pos1];
                    }
                    num = this.m_Vol4;
                    break;
                case (int)VOLTAGE_TYPE.Voltage5:
                    // SystemInfor returns empty for ExtVCore, so this block is skipped and only
                    // the stored m_Vol5 is returned.
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.ExtVCore, 0).Equals(""))
                    {
                        tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x02));
                        if (tmp_vol == 0x80)
                            tmp_vol = 0x00;
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf(tmp_vol);
                        if (pos1 >= 0 && pos1 < this.vt.Vol5.Count())
                            this.m_Vol5 = this.vt.Vol5[pos1];
                    }
                    num = this.m_Vol5;
                    break;
                case (int)VOLTAGE_TYPE.Voltage6:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.VRAM, 0).Equals(""))
                    {
                        // The VRAM label is empty too. If the block did run, hw_getVRAM's result
                        // would be used directly as the index into Vol6, which has no code list.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < this.vt.Vol6.Count())
                            this.m_Vol6 = this.vt.Vol6[pos1];
                    }
                    num = this.m_Vol6;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt://DRAM_VPP
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.DDRREFV, 0).Equals(""))
                    {
                        // DRAM VPP: 0x80 is folded to 0, which buildRefVolTable maps to 250000 and
                        // getVolDefault picks as the default.
                        tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (tmp_vol == 0x80)
                            tmp_vol = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(tmp_vol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol1 = this.vt.DDRRef[pos1];
                    }
                    num = this.m_RefVol1;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt2:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.DDRREF2V, 0).Equals(""))
                    {
                        tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // setVol writes code 0x80 as 0 for the VREF channels, so a read of 0 is
                        // turned back into 0x80 here to find DDRRef2ToSMBVal's entry 128 again.
                        if (tmp_vol == 0x00)
                            tmp_vol = 0x80;
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf(tmp_vol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef2.Count())
                            this.m_RefVol2 = this.vt.DDRRef2[pos1];
                    }
                    num = this.m_RefVol2;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt3:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.DDRREF3V, 0).Equals(""))
                    {
                        // Channel B reads register 0x02 (REFVOL3_PORT) on the same slave as
                        // channel A and shares the DDRRef2 tables with it.
                        tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (tmp_vol == 0x00)
                            tmp_vol = 0x80;
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf(tmp_vol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef2.Count())
                            this.m_RefVol3 = this.vt.DDRRef2[pos1];
                    }
                    num = this.m_RefVol3;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt4:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.DDRREF4V, 0).Equals(""))
                    {
                        tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // SystemInfor returns empty for DDRREF4V, so this read is skipped. If it
                        // ran, 0x40 would be folded to 0 before the DDRRef lookup.
                        if (tmp_vol == 0x40)
                            tmp_vol = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(tmp_vol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol4 = this.vt.DDRRef[pos1];
                    }
                    num = this.m_RefVol4;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt5:
                    // Nothing is read for this type; the stored m_RefVol5 is returned as it is.
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.DDRREF5V, 0).Equals(""))
                    {
                    }
                    num = this.m_RefVol5;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt6:
                    if (bHWAction && !this.SystemInfor((int)COMMAND_Type.DDRREF6V, 0).Equals(""))
                    {
                        // SystemInfor returns empty for DDRREF6V, so this 0xFF, 0xFF read does not
                        // run.
                        tmp_vol = System.Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (tmp_vol == 0x40)
                            tmp_vol = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(tmp_vol);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol6 = this.vt.DDRRef[pos1];
                    }
                    num = this.m_RefVol6;
                    break;
                // These numeric cases read Super I/O channels directly and pass the same number to
                // SystemInfor as their gate. The value is multiplied by 100 and later divided by
                // 100000, so a reading of 1200 returns 1.2.
                case 42:
                    if (bHWAction && !this.SystemInfor(42, 0).Equals(""))
                    {
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    num = this.m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && !this.SystemInfor(43, 0).Equals(""))
                    {
                        int acc = 0;
                        // Reads until the value is positive, at most seven times. acc is checked
                        // after each read, so the seventh read (acc 6) ends the loop whatever it
                        // returns.
                        do
                        {
                            // 43 and 46 double the raw reading. 44 and 46 read the same channel
                            // 0x8C, so 46 reports twice what 44 reads, and 47 and 48 both read
                            // channel 134.
                            this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (this.m_HWVol2 <= 0);
                    }
                    num = this.m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && !this.SystemInfor(44, 0).Equals(""))
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (this.m_HWVol3 <= 0);
                    }
                    num = this.m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && !this.SystemInfor(45, 0).Equals(""))
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (this.m_HWVol4 <= 0);
                    }
                    num = this.m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && !this.SystemInfor(46, 0).Equals(""))
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (this.m_HWVol5 <= 0);
                    }
                    num = this.m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && !this.SystemInfor(47, 0).Equals(""))
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (this.m_HWVol6 <= 0);
                    }
                    num = this.m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && !this.SystemInfor(48, 0).Equals(""))
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (this.m_HWVol7 <= 0);
                    }
                    num = this.m_HWVol7 * 100;
                    break;
                default:
                    break;
            }
            // The single division by 100000 serves every case, so each value is stored already
            // scaled: table voltages, IGPU frequency times 100000, and Super I/O readings times
            // 100.
            return num / 100000;
        }
        /// <summary>
        /// Returns the list index of the default setting as a double. It is -1 when the type has no
        /// case here or when the default value is not in the list.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double selectedIndex = -1;
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.Multiplier:
                    // The CPU's default ratio is cast to float and matched exactly against
                    // vt.Multiplier.
                    selectedIndex = this.vt.Multiplier.IndexOf((float)this.CPU.GetCPUDefaultRatio());
                    break;
                case (int)VOLTAGE_TYPE.Voltage1:
                    // Auto (-1) sits at index 0 in both Vol1 and Vol2.
                    selectedIndex = this.vt.Vol1.IndexOf(-1L);
                    break;
                case (int)VOLTAGE_TYPE.Voltage2:
                    selectedIndex = this.vt.Vol2.IndexOf(-1L);
                    break;
                case (int)VOLTAGE_TYPE.Voltage3:
                    // Vol3's default is looked up by code 0, not by voltage. The position is also
                    // right for Vol3 because the two lists are filled in step.
                    selectedIndex = this.vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.Voltage4:
                    // 121000 is code 128, the first entry after the 41 entries for codes 41 down
                    // to 1, so this returns 41.
                    selectedIndex = this.vt.Vol4.IndexOf(121000);
                    break;
                case (int)VOLTAGE_TYPE.Voltage5:
                    selectedIndex = this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.Voltage6:
                    // 150000 is the entry for i = 200 in buildVolTable6, so this returns 200.
                    selectedIndex = this.vt.Vol6.IndexOf(150000);
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt:
                    // Code 0 is the first entry after the 126 entries for codes 254 down to 129,
                    // so this returns 126, the entry for 250000.
                    selectedIndex = this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt2:
                case (int)VOLTAGE_TYPE.DDRRVolt3:
                    // 60500 is found only when one of buildRefVolTable2's segments contains it;
                    // with MaxVolt 60000 it is the entry for code 129.
                    selectedIndex = this.vt.DDRRef2.IndexOf(60500);
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt4:
                case (int)VOLTAGE_TYPE.DDRRVolt6:
                    selectedIndex = this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt5:
                    // buildRefVolTable5 adds nothing, so this finds code 0 only if DDRRef5ToSMBVal
                    // was filled outside this class.
                    selectedIndex = this.vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return selectedIndex;
        }
        /// <summary>
        /// Returns true when the entry at pos has reached or passed the type's upper bound. pos is
        /// not range-checked. The test is strict (&gt;) for Vol5, Vol6, DDRRVolt4 and DDRRVolt5 and
        /// inclusive (&gt;=) for the other checked types; FrontSideBus, DDRRVolt6 and types without
        /// a case never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case (int)VOLTAGE_TYPE.FrontSideBus:
                    break;
                case (int)VOLTAGE_TYPE.Voltage1:
                    // Vol1 reaches 145000 at code 16, so that entry and those after it (codes 14
                    // down to 0) warn; the Auto entry -1 never does.
                    if (this.vt.Vol1[pos] >= 145000)
                        result = true;
                    break;
                case (int)VOLTAGE_TYPE.Voltage2:
                    // No entry built by buildVolTable2 exceeds 130000, so this test does not pass
                    // for that table.
                    if (this.vt.Vol2[pos] >= 999999)
                        result = true;
                    break;
                case (int)VOLTAGE_TYPE.Voltage3:
                    if (this.vt.Vol3[pos] >= 120000)
                        result = true;
                    break;
                case (int)VOLTAGE_TYPE.Voltage4:
                    // 146000 is code 153 in Vol4, so codes 153 to 207 warn.
                    if (this.vt.Vol4[pos] >= 146000)
                        result = true;
                    break;
                case (int)VOLTAGE_TYPE.Voltage5:
                    if (this.vt.Vol5[pos] > 180700)
                        result = true;
                    break;
                case (int)VOLTAGE_TYPE.Voltage6:
                    if (this.vt.Vol6[pos] > 247100)
                        result = true;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt:
                    // 280000 is code 30 in DDRRef, so codes 30 to 127 warn.
                    if (this.vt.DDRRef[pos] >= 280000)
                        result = true;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt2:
                case (int)VOLTAGE_TYPE.DDRRVolt3:
                    // With MaxVolt 60000, 60500 is code 129, so every entry from code 129 up
                    // warns.
                    if (this.vt.DDRRef2[pos] >= 60500)
                        result = true;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt4:
                    // DDRRVolt4 uses the strict test on the same DDRRef list, so warnings start
                    // one entry later, at 281000 (code 31).
                    if (this.vt.DDRRef[pos] > 280000)
                        result = true;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt5:
                    if (this.vt.DDRRef5[pos] > 280000)
                        result = true;
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt6:
                    result = false;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Sets minIndex and maxIndex to the list positions that bound the warning range. For each
        /// table type, the upper index is the entry that sorts first by GetVoltageDiscount against
        /// the upper threshold, or 0 if IndexOf cannot find it. Lower bounds are 0 except for Vol5
        /// and Vol6, which use their Lower thresholds the same way, and FSB, which uses exact
        /// matches. Types without a case leave both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)VOLTAGE_TYPE.FrontSideBus:
                    // FSB is matched exactly; a missing 100 or 110 falls back to the first or the
                    // last index.
                    minIndex = this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : this.vt.FSB.Count - 1;
                    break;
                case (int)VOLTAGE_TYPE.Voltage1:
                    #region Upper
                    {
                        bool utag = true;
                        // OrderBy sorts the whole list and First takes its head, so an empty list,
                        // for example one whose builder was skipped by an empty label, throws
                        // InvalidOperationException.
                        int BioX = (int)this.vt.Vol1.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        if (this.vt.Vol1.IndexOf(BioX) > -1)
                            maxIndex = this.vt.Vol1.IndexOf(BioX);
                        else
                            maxIndex = 0;
                        #endregion
                        #region Lower
                        utag = false;
                        minIndex = 0;
                        #endregion
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage2:
                    #region Upper
                    {
                        bool utag = false;
                        // Vol2 gets 0 for both bounds without consulting the table.
                        maxIndex = 0;
                    }
                    #endregion
                    #region Lower
                    {
                        bool utag = false;
                        minIndex = 0;
                    }
                    #endregion
                    break;
                case (int)VOLTAGE_TYPE.Voltage3:
                    #region Upper
                    {
                        bool utag = true;
                        int BioX = (int)this.vt.Vol3.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (this.vt.Vol3.IndexOf(BioX) > -1)
                            maxIndex = this.vt.Vol3.IndexOf(BioX);
                        else
                            maxIndex = 0;
                        #endregion
                        #region Lower
                        utag = false;
                        minIndex = 0;
                        #endregion
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage4:
                    #region Upper
                    {
                        bool utag = true;
                        int BioX = (int)this.vt.Vol4.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (this.vt.Vol4.IndexOf(BioX) > -1)
                            maxIndex = this.vt.Vol4.IndexOf(BioX);
                        else
                            maxIndex = 0;
                        #endregion
                        #region Lower
                        utag = false;
                        minIndex = 0;
                        #endregion
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage5:
                    #region Upper
                    {
                        bool utag = true;
                        int BioX = (int)this.vt.Vol5.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (this.vt.Vol5.IndexOf(BioX) > -1)
                            maxIndex = this.vt.Vol5.IndexOf(BioX);
                        else
                            maxIndex = 0;
                        #endregion
                        #region Lower
                        utag = true;
                        // Vol5 and Vol6 also take their lower index from GetVoltageDiscount,
                        // against Vol5_Lower (81000) and Vol6_Lower (110800).
                        int BioX1 = (int)this.vt.Vol5.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                        if (this.vt.Vol5.IndexOf(BioX1) > -1)
                            minIndex = this.vt.Vol5.IndexOf(BioX1);
                        else
                            minIndex = 0;
                        #endregion
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage6:
                    #region Upper
                    {
                        bool utag = true;
                        int BioX = (int)this.vt.Vol6.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (this.vt.Vol6.IndexOf(BioX) > -1)
                            maxIndex = this.vt.Vol6.IndexOf(BioX);
                        else
                            maxIndex = 0;
                        #endregion
                        #region Lower
                        utag = true;
                        int BioX1 = (int)this.vt.Vol6.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                        if (this.vt.Vol6.IndexOf(BioX1) > -1)
                            minIndex = this.vt.Vol6.IndexOf(BioX1);
                        else
                            minIndex = 0;
                        #endregion
                    }
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt:
                    #region Upper
                    {
                        bool utag = true;
                        int BioX = (int)this.vt.DDRRef.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (this.vt.DDRRef.IndexOf(BioX) > -1)
                            maxIndex = this.vt.DDRRef.IndexOf(BioX);
                        else
                            maxIndex = 0;
                        #endregion
                        #region Lower
                        utag = false;
                        minIndex = 0;
                        #endregion
                    }
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt2:
                case (int)VOLTAGE_TYPE.DDRRVolt3:
                    #region Upper
                    {
                        bool utag = true;
                        // Both VREF channels are measured against RefVol2_Upper (60500) in
                        // DDRRef2.
                        int BioX = (int)this.vt.DDRRef2.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (this.vt.DDRRef2.IndexOf(BioX) > -1)
                            maxIndex = this.vt.DDRRef2.IndexOf(BioX);
                        else
                            maxIndex = 0;
                        #endregion
                        #region Lower
                        utag = false;
                        minIndex = 0;
                        #endregion
                    }
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt4:
                    #region Upper
                    {
                        bool utag = true;
                        // DDRRVolt4 and DDRRVolt5 are measured against RefVol_Upper (280000), as
                        // DDRRVolt is.
                        int BioX = (int)this.vt.DDRRef.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (this.vt.DDRRef.IndexOf(BioX) > -1)
                            maxIndex = this.vt.DDRRef.IndexOf(BioX);
                        else
                            maxIndex = 0;
                        #endregion
                        #region Lower
                        utag = false;
                        minIndex = 0;
                        #endregion
                    }
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt5:
                    #region Upper
                    {
                        bool utag = true;
                        int BioX = (int)this.vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (this.vt.DDRRef5.IndexOf(BioX) > -1)
                            maxIndex = this.vt.DDRRef5.IndexOf(BioX);
                        else
                            maxIndex = 0;
                        #endregion
                        #region Lower
                        utag = false;
                        minIndex = 0;
                        #endregion
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Builds the VCore table. Index 0 is Auto (-1, code 0xFF), followed by codes 104 down to 0
        /// in steps of 2, mapped linearly from 90000 at code 104 to 155000 at code 0. The formula
        /// comes to 90000 + (104 - i) * 625 with integer division, giving 53 coded entries plus
        /// Auto.
        /// </summary>
        private void buildVolTable1()
        {
            #region Up
            long Up = 104;
            long Low = 0;
            long UpValue = 90000;
            long LowVale = 155000;
            this.vt.Vol1.Add(-1);
            // SetVCore writes 0x58 for index 0 instead of this 0xFF, and getVol detects Auto from
            // bit 5, not from this code.
            this.vt.Vol1ToSMBVal.Add(0xFF);
            for (int i = (int)Up; i >= Low; i -= 2)
            {
                this.vt.Vol1ToSMBVal.Add((byte)i);
                // Code 48: (48 - 104) * 65000 / -104 = 35000, so the entry is 125000.
                this.vt.Vol1.Add(UpValue + Math.Abs(((i - Up) * (LowVale - UpValue)) / (Low - Up)));
            }
            #endregion
        }
        /// <summary>
        /// Builds the SoC table: Auto at index 0, then codes 104 down to 40 in steps of 2, each
        /// 90000 + (104 - i) * 625, ending at 130000 for code 40. The -64 is Low minus Up written
        /// out.
        /// </summary>
        private void buildVolTable2()
        {
            #region Up
            this.vt.Vol2.Add(-1);
            this.vt.Vol2ToSMBVal.Add(0xFF);
            for (int i = 104; i >= 40; i -= 2)
            {
                this.vt.Vol2ToSMBVal.Add((byte)i);
                this.vt.Vol2.Add(90000L + Math.Abs(((i - 104) * 40000L) / -64));
            }
            #endregion
        }
        /// <summary>
        /// Builds the VDDP table from two segments, each in 1000 steps: codes 148 down to 129 for
        /// 85000 to 104000, then codes 0 to 45 for 105000 to 150000.
        /// </summary>
        private void buildVolTable3()
        {
            #region Up
            long Up = 148;
            long Low = 129;
            long UpValue = 85000;
            long LowVale = 104000;

            long Up2 = 0;
            long Low2 = 45;
            long UpValue2 = 105000;
            long LowVale2 = 150000;

            // On Raven or Picasso the segments become codes 133 down to 129 for 85000 to 89000 and
            // codes 0 to 60 for 90000 to 150000, so code 130 is 88000 and code 0 is 90000.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                Up = 133;
                Low = 129;
                UpValue = 85000;
                LowVale = 89000;

                Up2 = 0;
                Low2 = 60;
                UpValue2 = (long)90000;
                LowVale2 = 150000;
            }
            for (int i = (int)Up; i >= Low; i -= 1)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(UpValue + Math.Abs(((i - Up) * (LowVale - UpValue)) / (Low - Up)));
            }
            for (int i = (int)Up2; i <= Low2; i += 1)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(UpValue2 + Math.Abs(((i - Up2) * (LowVale2 - UpValue2)) / (Low2 - Up2)));
            }

            #endregion
        }
        /// <summary>
        /// Builds the DRAM voltage table. It is called both from buildTable and from
        /// buildRefVolTable2; the lock and flag turn the second call into a no-op.
        /// </summary>
        private void buildVolTable4()
        {
            #region Up
            lock (this.thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    int Up = 41;
                    int Low = 1;
                    long UpValue = 80000;
                    long LowVale = 120000;
                    // Codes 41 down to 1 give 80000 to 120000, 1000 per code, so code 11 is
                    // 110000.
                    for (int i = Up; i >= Low; i--)
                    {
                        this.vt.Vol4ToSMBVal.Add(i);
                        this.vt.Vol4.Add(UpValue + Math.Abs(((i - Up) * (LowVale - UpValue)) / (Low - Up)));
                    }
                    #region Low
                    Up = 128;
                    Low = 207;
                    UpValue = 121000;
                    LowVale = 200000;
                    // Codes 128 to 207 give 121000 to 200000. Codes 0 and 42 to 127 are not in the
                    // table, which is why getVol folds a read of 0 to 128.
                    for (int i = Up; i <= Low; i++)
                    {
                        this.vt.Vol4ToSMBVal.Add(i);
                        this.vt.Vol4.Add(UpValue + Math.Abs(((i - Up) * (LowVale - UpValue)) / (Low - Up)));
                    }
                    #endregion
                }
            }
            #endregion
        }
        /// <summary>
        /// Builds the Vol5 table from two segments. Low - 159 equals Low - Up here.
        /// </summary>
        private void buildVolTable5()
        {
            #region Up
            int Up = 159;
            int Low = 129;
            long UpValue = 78600;
            long LowVale = 118600;
            for (int i = Up; i >= Low; i--)
            {
                this.vt.Vol5ToSMBVal.Add((byte)i);
                // 40000/30 does not divide evenly, so entries are truncated: code 158 gives 78600
                // + 1333 = 79933.
                this.vt.Vol5.Add(UpValue + Math.Abs(((i - Up) * (LowVale - UpValue)) / (Low - 159)));
            }
            #endregion
            #region Low
            Up = 0;
            Low = 127;
            UpValue = 120000;
            LowVale = 289300;
            for (int i = Up; i <= Low; i++)
            {
                this.vt.Vol5ToSMBVal.Add((byte)i);
                // 169300/127 is not whole either: code 1 gives 121333 and code 127 gives exactly
                // 289300.
                this.vt.Vol5.Add(UpValue + Math.Abs(((i - Up) * (LowVale - UpValue)) / (Low)));
            }
            #endregion
        }
        /// <summary>
        /// Builds 508 Vol6 entries with no code list: each index i maps to ((i - 200) * 400 +
        /// 90000) * 5 / 3, truncated.
        /// </summary>
        private void buildVolTable6()
        {
            #region Up
            long volt;
            for (int i = 0; i < 508; i++)
            {
                // Index 0 gives 16666, index 200 gives 150000, and index 507 gives 354666.
                volt = ((i - 200) * 400 + 90000L) * 5 / 3;
                this.vt.Vol6.Add(volt);
            }

            #endregion

        }

        /// <summary>
        /// Fills one table chosen by VOLTAGE_TYPE. Each voltage case is gated on the same
        /// SystemInfor label that getVol and setVol check, so an empty label leaves the list empty.
        /// It may run on several threads at once.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.IGPU_Ratio:
                    this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    break;
                case (int)VOLTAGE_TYPE.Multiplier:
                    // The second argument is true only when MB_INFO, upper-cased, is exactly
                    // "Z68".
                    this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, this.SystemInfor((int)SYSTEMINFOR.MB_INFO, 0).ToUpper() == "Z68");
                    break;
                case (int)VOLTAGE_TYPE.FrontSideBus:
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;
                case (int)VOLTAGE_TYPE.Voltage1:
                    if (!this.SystemInfor((int)COMMAND_Type.VCORE, 0).Equals(""))
                        this.buildVolTable1();
                    break;
                case (int)VOLTAGE_TYPE.Voltage2:
                    if (!this.SystemInfor((int)COMMAND_Type.VNBSOC, 0).Equals(""))
                        this.buildVolTable2();
                    break;
                case (int)VOLTAGE_TYPE.Voltage3:
                    if (!this.SystemInfor((int)COMMAND_Type.VDDP, 0).Equals(""))
                        this.buildVolTable3();
                    break;
                case (int)VOLTAGE_TYPE.Voltage4:
                    if (!this.SystemInfor((int)COMMAND_Type.VDDR, 0).Equals(""))
                        this.buildVolTable4();
                    break;
                case (int)VOLTAGE_TYPE.Voltage5:
                    if (!this.SystemInfor((int)COMMAND_Type.ExtVCore, 0).Equals(""))
                        this.buildVolTable5();
                    break;
                case (int)VOLTAGE_TYPE.Voltage6:
                    if (!this.SystemInfor((int)COMMAND_Type.VRAM, 0).Equals(""))
                        this.buildVolTable6();
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt:
                    if (!this.SystemInfor((int)COMMAND_Type.DDRREFV, 0).Equals(""))
                        this.buildRefVolTable();
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt2:
                    if (!this.SystemInfor((int)COMMAND_Type.DDRREF2V, 0).Equals(""))
                        this.buildRefVolTable2();
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt3:
                    if (!this.SystemInfor((int)COMMAND_Type.DDRREF3V, 0).Equals(""))
                        this.buildRefVolTable3();
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt5:
                    if (!this.SystemInfor((int)COMMAND_Type.DDRREF5V, 0).Equals(""))
                        this.buildRefVolTable5();
                    break;
                case (int)VOLTAGE_TYPE.Fan_Threshold:
                    string tmp;
                    // Labels from "100 rpm" to "5000 rpm" in steps of 100, 50 entries.
                    for (int i = 1; i <= 50; i++)
                    {
                        tmp = i * 100 + " rpm";
                        this.csFanThreshold.Add(tmp);
                    }
                    break;
                case (int)VOLTAGE_TYPE.FAN_SPEED1:
                case (int)VOLTAGE_TYPE.FAN_SPEED2:
                    // FAN_SPEED1 and FAN_SPEED2 both append these four entries, so running both
                    // leaves each percentage twice in csFanCtl, in the order 100, 75, 50, 25.
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Builds the DRAM VPP table: codes 254 down to 129 give 124000 to 249000, and codes 0 to
        /// 127 give 250000 to 377000, both in steps of 1000. Code 128 is not included, so setVol's
        /// 0x80 substitution never changes a value from this list.
        /// </summary>
        private void buildRefVolTable()
        {
            #region Up
            int Up = 254;
            int Low = 129;
            long UpValue = 124000;
            long LowVale = 125000 + UpValue;
            for (int i = Up; i >= Low; i--)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                // (i - 254) * 125000 / -125 equals (254 - i) * 1000: code 200 gives 178000.
                this.vt.DDRRef.Add(UpValue + Math.Abs(((i - Up) * (LowVale - UpValue)) / (Low - Up)));
            }
            #endregion

            #region Up
            Up = 0;
            Low = 127;
            UpValue = 250000;
            LowVale = 377000;
            for (int i = Up; i <= Low; i++)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                // Dividing by Low alone works because Up is 0: code 5 gives 250000 + 5 * 1000 =
                // 255000.
                this.vt.DDRRef.Add(UpValue + Math.Abs(((i - Up) * (LowVale - UpValue)) / (Low)));
            }
            #endregion
        }
        /// <summary>
        /// Builds the channel VREF table around half the present DRAM voltage, so it reads Vol4
        /// from the hardware while it builds.
        /// </summary>
        private void buildRefVolTable2()
        {
            #region Up
            int buk = 0;
            // buildTable runs the tables in parallel, so the Vol4 table may not exist yet when
            // this method needs getVol. buildVolTable4 tests its flag under its lock, so the
            // table is filled once whichever thread gets there first.
            this.buildVolTable4();
            // getVol leaves buk at -1 when the regulator's code is not in Vol4ToSMBVal, and -1
            // selects the 60000 default.
            this.getVol((int)VOLTAGE_TYPE.Voltage4, ref buk, true);
            // MaxVolt is half the DRAM entry: 120000 gives 60000.
            long MaxVolt = buk >= 0 ? this.vt.Vol4[buk] / 2 : 60000;

            long LowVale = 1;
            long LowVale2 = MaxVolt - 500;
            long Up = 128;
            long UpValue = MaxVolt;
            this.vt.DDRRef2ToSMBVal.Clear();
            this.vt.DDRRef2.Clear();
            // buk1 is the number of 500 steps from 12000 to MaxVolt - 500, plus one. With MaxVolt
            // 60000: LowVale2 is 59500, so buk1 = 95 + 1 = 96, and codes 96 down to 1 give 12000 +
            // (96 - i) * 500, ending at 59500.
            int buk1 = (int)((LowVale2 - 12000L) / 500) + 1;
            for (int i = buk1; i >= LowVale; i--)
            {
                // Codes above 127 are clamped, which starts at MaxVolt 76000 (buk1 128). Clamped
                // entries share code 127, and getVol's IndexOf finds the first of them.
                this.vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                this.vt.DDRRef2.Add(12000L + Math.Abs(((i - buk1) * (LowVale2 - 12000L)) / ((long)(LowVale) - buk1)));
            }
            #endregion
            #region Low
            int buk2 = 123500;
            // buk3 is the last code of the upper segment, 500 steps from MaxVolt up to 123500
            // above code 128. With MaxVolt 60000, buk3 = 127 + 128 = 255, and codes 128 to 255
            // give 60000 + (i - 128) * 500.
            int buk3 = (int)((buk2 - UpValue) / 500) + (int)Up;
            for (int i = (int)Up; i <= buk3; i++)
            {
                // Code 255 is stored as 254, so at MaxVolt 60000 the last two entries both carry
                // 254, and a read of 254 resolves to the first of them.
                this.vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                this.vt.DDRRef2.Add(UpValue + Math.Abs(((i - Up) * (buk2 - UpValue)) / (buk3 - Up)));
            }
            #endregion
        }
        /// <summary>
        /// Builds a fixed VREF table: codes 96 down to 1 give 12000 to 59500 and codes 128 to 255
        /// give 60000 to 123500, both in 500 steps. This is the layout buildRefVolTable2 produces
        /// at MaxVolt 60000, but without clamping 255. It fills DDRRef3 and DDRRef3ToSMBVal.
        /// </summary>
        private void buildRefVolTable3()
        {
            #region Up
            int Up = 96;
            int Low = 1;
            long UpValue = 12000;
            long LowVale = 59500;
            for (int i = Up; i >= Low; i--)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(UpValue + Math.Abs(((i - Up) * (LowVale - UpValue)) / (Low - Up)));
            }
            #endregion

            #region Low
            Up = 128;
            Low = 255;
            UpValue = 60000;
            LowVale = 123500;
            for (int i = Up; i <= Low; i++)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(UpValue + Math.Abs(((i - Up) * (LowVale - UpValue)) / (Low - Up)));
            }
            #endregion
        }
        private void buildRefVolTable5()
        {
        }
        /// <summary>
        /// Writes a VCore position to the regulator at slave 0x40. pos 0 (Auto) clears bit 5 of
        /// control register 0 and writes code 0x58, which buildVolTable1 maps to 100000. Any other
        /// pos sets bit 5 and writes Vol1ToSMBVal[pos] to register 0x13. getVol's Voltage1 case
        /// reads the same bit and register back.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);//unlock smbbus register
            // Read, modify, write keeps the other bits of register 0; 0xDF clears only bit 5.
            byte status = (byte)Class_MSISMBService.ByteRead(0x40, 0x00);
            if (pos > 0)
                status |= 0x20;
            else
                status &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x00, status);
            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 0x58 : (this.vt.Vol1ToSMBVal[pos]));
            // The writes to registers 0 and 0x13 sit between the 0x5A and 0xFF writes to register
            // 0x53.
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);

        }
        /// <summary>
        /// Does the same for the SoC rail: control register 0x20, value register 0x32, and 0x58 for
        /// Auto, which is 100000 in Vol2's mapping too. getVol's Voltage2 case reads these
        /// registers back.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);//unlock smbbus register
            byte status = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                status |= 0x20;
            else
                status &= 0xDF;

            Class_MSISMBService.ByteWrite(0x40, 0x20, status);
            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 0x58 : (this.vt.Vol2ToSMBVal[pos]));
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Writes position pos to the hardware for one item, gated on its SystemInfor label. pos
        /// indexes the ToSMBVal list directly. Voltage6 and DDRRVolt5 write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.Voltage1:
                    if (!this.SystemInfor((int)COMMAND_Type.VCORE, 0).Equals(""))
                    {
                        this.SetVCore(pos);
                        // After this write getVol reads VCore back from the regulator instead of
                        // the BIOS settings; nothing in this class sets the key back.
                        this.read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)VOLTAGE_TYPE.Voltage2:
                    if (!this.SystemInfor((int)COMMAND_Type.VNBSOC, 0).Equals(""))
                        this.SetNBVol(pos);
                    break;
                case (int)VOLTAGE_TYPE.Voltage3:
                    if (!this.SystemInfor((int)COMMAND_Type.VDDP, 0).Equals(""))
                        Class_MSISMBService.ByteWrite(0x26, 0x01, this.vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Voltage4:
                    if (!this.SystemInfor((int)COMMAND_Type.VDDR, 0).Equals(""))
                        Class_MSISMBService.ByteWrite(0x26, 0x03, this.vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Voltage5:
                    if (!this.SystemInfor((int)COMMAND_Type.ExtVCore, 0).Equals(""))
                        Class_MSISMBService.ByteWrite(0x50, 0x02, this.vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Voltage6:
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt:
                    // The GPIO call comes before the label check, so it runs even when the DRAM
                    // VPP label is empty.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 3, 0, -1, -1, -1);
                    if (!this.SystemInfor((int)COMMAND_Type.DDRREFV, 0).Equals(""))
                        Class_MSISMBService.ByteWrite(0x28, 0x03, this.vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 3, 0, -1, -1, -1);
                    if (!this.SystemInfor((int)COMMAND_Type.DDRREF2V, 0).Equals(""))
                        Class_MSISMBService.ByteWrite(0x28, 0x01, this.vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : this.vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 3, 0, -1, -1, -1);
                    if (!this.SystemInfor((int)COMMAND_Type.DDRREF3V, 0).Equals(""))
                        Class_MSISMBService.ByteWrite(0x28, 0x02, this.vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : this.vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt4:
                    // SystemInfor returns empty for DDRREF4V and DDRREF6V, so neither this write
                    // nor the 0xFF, 0xFF write below runs.
                    if (!this.SystemInfor((int)COMMAND_Type.DDRREF4V, 0).Equals(""))
                        Class_MSISMBService.ByteWrite(0x24, 0x02, this.vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt5:
                    break;
                case (int)VOLTAGE_TYPE.DDRRVolt6:
                    if (!this.SystemInfor((int)COMMAND_Type.DDRREF6V, 0).Equals(""))
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, this.vt.DDRRefToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a SYSTEMINFOR or COMMAND_Type value to a string. getTemp, getVol, buildTable and
        /// setVol treat an empty result as the item being absent. Values without a case return an
        /// empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string output = "";
            byte status;
            // The switch mixes two enums, and C# requires case constants to be distinct, so no
            // SYSTEMINFOR value may equal a COMMAND_Type value (those start at 4000000).
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VENDOR:
                    output = "AMD";
                    break;
                case (int)SYSTEMINFOR.MB_INFO:
                    output = this.sMB;
                    break;
                case (int)SYSTEMINFOR.CPU:
                    output = "AMD";
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD:
                    output = this.sMB;
                    break;
                case (int)SYSTEMINFOR.RW:
                    output = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SuperIO:
                    output = this.GetSuperIO();
                    break;
                case (int)COMMAND_Type.Multiplier:
                    // "CPU Ratio" appears only when the OS string contains "Windows 10 64-bit" or
                    // "Windows 7 64-bit" and the CPU is not Bristol and the board is not A320;
                    // otherwise the result is empty.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        output = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || this.sMB.Contains("A320") ? "" : "CPU Ratio";
                    break;
                case (int)COMMAND_Type.IGPU_CLK:
                    break;
                case (int)COMMAND_Type.VCORE:
                    output = "CPU Core voltage";
                    break;
                case (int)COMMAND_Type.VNBSOC:
                    output = "CPU NB/Soc voltage";
                    break;
                case (int)COMMAND_Type.VDDP:
                    // This gate also decides whether buildVolTable3 runs and whether getVol and
                    // setVol touch the VDDP regulator.
                    output = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
                    break;
                case (int)COMMAND_Type.VDDR:
                    output = "DRAM voltage";
                    break;
                case (int)COMMAND_Type.ExtVCore:
                    break;
                case (int)COMMAND_Type.VRAM:
                    break;
                case (int)COMMAND_Type.DDRVREF:
                    output = "DDR VREF";
                    break;
                case (int)COMMAND_Type.DDRREFV:
                    output = "DRAM VPP voltage";
                    break;
                case (int)COMMAND_Type.DDRREF2V:
                    output = "DRAM CH__A VREF (V)";
                    break;
                case (int)COMMAND_Type.DDRREF3V:
                    output = "DRAM CH__B VREF (V)";
                    break;
                case (int)COMMAND_Type.DDRREF4V:
                    break;
                case (int)COMMAND_Type.DDRREF5V:
                    break;
                case (int)COMMAND_Type.DDRREF6V:
                    break;
                case (int)COMMAND_Type.DDRSetHigh:
                    output = "DRAM voltage";
                    break;
                case (int)COMMAND_Type.VSOCSetHigh:
                    output = "CPU NB/Soc voltage";
                    break;
                case (int)COMMAND_Type.VDDPSetHigh:
                    output = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN1:
                    output = "CPU fan 1";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN2:
                    output = "PUMP fan 1";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN3:
                    output = "SYS fan 1";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN4:
                    output = "SYS fan 2";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN5:
                    output = "SYS fan 3";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN6:
                    output = "SYS fan 4";
                    break;
                case (int)COMMAND_Type.PCA9560_Control_Type:
                    break;
                case (int)COMMAND_Type.FAN_Control:
                    output = "1";
                    break;
                case (int)COMMAND_Type.DRAM_Timing:
                    output = "1";
                    break;
                case (int)COMMAND_Type.Core_Ratio:
                    // Core ratio is offered unless the board is A320 or the CPU is Bristol.
                    output = !(this.sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
                    break;
                case (int)COMMAND_Type.CPUTEMP:
                    output = "CPU";
                    break;
                case (int)COMMAND_Type.EXTTEMP:
                    break;
                case (int)COMMAND_Type.SYSTEMP:
                    output = "System";
                    break;
                case (int)COMMAND_Type.MOSTEMP:
                    output = "MOS";
                    break;
                case (int)COMMAND_Type.SYS2TEMP:
                    output = "PCH";
                    break;
                case (int)COMMAND_Type.SYS3TEMP:
                    break;
                case (int)COMMAND_Type.SYS4TEMP:
                    break;
                case (int)SYSTEMINFOR.LAN:
                    output = "Intel";
                    break;
                case (int)SYSTEMINFOR.AUDIO:
                    output = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SMBUS:
                    output = "1";
                    break;
                case (int)SYSTEMINFOR.NEW_BIOS:
                    status = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Only bit 7 matters: any status of 0x80 or above gives "1".
                    output = (status >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEW_FLAG:
                    status = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 is kept: 0x40 gives "1" and 0xBF gives an empty string.
                    status &= 0x40;
                    output = (status >> 6) == 1 ? "1" : "";
                    break;
            }
            return output;
        }
        /// <summary>
        /// Returns localized labels for the voltage and temperature items. Fan names, MOS and PCH
        /// are literal strings, and many command types return an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string output = "";
            switch (info)
            {
                case (int)COMMAND_Type.VCORE:
                    output = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)COMMAND_Type.VNBSOC:
                    output = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)COMMAND_Type.VDDP:
                    // Uses the same CPU check as SystemInfor, so the label and the VDDP table
                    // appear together.
                    output = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)COMMAND_Type.VDDR:
                    output = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)COMMAND_Type.ExtVCore:
                    break;
                case (int)COMMAND_Type.VRAM:
                    break;
                case (int)COMMAND_Type.DDRREFV:
                    output = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)COMMAND_Type.DDRREF2V:
                    output = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)COMMAND_Type.DDRREF3V:
                    output = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)COMMAND_Type.DDRREF4V:
                    break;
                case (int)COMMAND_Type.DDRREF5V:
                    break;
                case (int)COMMAND_Type.DDRREF6V:
                    break;
                case (int)COMMAND_Type.DDRREF7V:
                    break;
                case (int)COMMAND_Type.ADDR_A12V:
                    break;
                case (int)COMMAND_Type.CH_A_B:
                    break;
                case (int)COMMAND_Type.CH_C_D:
                    break;
                case (int)COMMAND_Type.DRAM_VDDQ_2:
                    break;
                case (int)COMMAND_Type.DDRSetHigh:
                    output = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)COMMAND_Type.VSOCSetHigh:
                    output = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)COMMAND_Type.VDDPSetHigh:
                    output = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)COMMAND_Type.VDDRSetHigh:
                    break;
                case (int)COMMAND_Type.CH_BSetHigh:
                    break;
                case (int)COMMAND_Type.ADDR_A12SetHigh:
                    break;
                case (int)COMMAND_Type.CPUClock:
                    break;
                case (int)COMMAND_Type.CPU_VID:
                    break;
                case (int)COMMAND_Type.CPU_Overvoltage:
                    break;
                case (int)COMMAND_Type.CPU_IccMax:
                    break;
                case (int)COMMAND_Type.CPU_PPTCPU2:
                    break;
                case (int)COMMAND_Type.PMW_LowerBITS:
                    break;
                case (int)COMMAND_Type.PMW_BITS6_8:
                    break;
                case (int)COMMAND_Type.PMW_HighBits:
                    break;
                case (int)COMMAND_Type.QPICLD_VIDOK_TO:
                    break;
                case (int)COMMAND_Type.QPICLD_GO_DELAY:
                    break;
                case (int)COMMAND_Type.DMI_AND_CPU:
                    break;
                case (int)COMMAND_Type.CPUVID5x6:
                    break;
                case (int)COMMAND_Type.BCLK_and_PEG_Slew_Rate:
                    break;
                case (int)COMMAND_Type.SCLK_HDD_VTT_Auto:
                    break;
                case (int)COMMAND_Type.SCLK_HDD_VTT_Fixed:
                    break;
                case (int)COMMAND_Type.Fan_Thrshold_Auto:
                    break;
                case (int)COMMAND_Type.Fan_Thrshold_Fixed:
                    break;
                case (int)COMMAND_Type.CPU_Internal_OverVoltage:
                    output = "";
                    break;
                case (int)COMMAND_Type.CPUFan_Thrshold_Auto:
                    break;
                case (int)COMMAND_Type.CPUFan_Thrshold_Fixed:
                    break;
                case (int)COMMAND_Type.CPUFan_Sensor_Speed:
                    break;
                case (int)COMMAND_Type.CPUFan_Sensor_DutyCycle:
                    break;
                case (int)COMMAND_Type.CPUCorePhase:
                    break;
                case (int)COMMAND_Type.VRFanIndex:
                    break;
                case (int)COMMAND_Type.DDRVTTOffsetToSuperio:
                    break;
                case (int)COMMAND_Type.GFXLinkRate:
                    break;
                case (int)COMMAND_Type.GFXLinkWidth:
                    break;
                case (int)COMMAND_Type.GFXLinkWidthController:
                    break;
                case (int)COMMAND_Type.Fan_Speed_Lock:
                    break;
                case (int)COMMAND_Type.CPU_Fan_Speed_Lock:
                    break;
                case (int)COMMAND_Type.PCA9560_FAN1:
                    output = "CPU fan 1";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN2:
                    output = "PUMP fan 1";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN3:
                    output = "SYS fan 1";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN4:
                    output = "SYS fan 2";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN5:
                    output = "SYS fan 3";
                    break;
                case (int)COMMAND_Type.PCA9560_FAN6:
                    output = "SYS fan 4";
                    break;
                case (int)COMMAND_Type.PCA9560_Control_Type:
                    break;
                case (int)COMMAND_Type.LoadLine:
                    break;
                case (int)COMMAND_Type.CPUTEMP:
                    output = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)COMMAND_Type.EXTTEMP:
                    break;
                case (int)COMMAND_Type.SYSTEMP:
                    output = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)COMMAND_Type.MOSTEMP:
                    output = "MOS";
                    break;
                case (int)COMMAND_Type.SYS2TEMP:
                    output = "PCH";
                    break;
                case (int)COMMAND_Type.SYS3TEMP:
                    break;
                case (int)COMMAND_Type.SYS4TEMP:
                    break;
                case (int)COMMAND_Type.MOS_Power_Saving:
                    break;
                case (int)COMMAND_Type.DDRREF8V:
                    break;
                case (int)COMMAND_Type.DDRREF9V:
                    break;
                case (int)COMMAND_Type.DDRREF10V:
                    break;
                case (int)COMMAND_Type.DDRREF11V:
                    break;
                case (int)COMMAND_Type.DDRREF12V:
                    break;
                case (int)COMMAND_Type.DDRREF13V:
                    break;
                case (int)COMMAND_Type.DRAM_Compensate_n_Ohms:
                    break;
                case (int)COMMAND_Type.SYS5TEMP:
                    break;
                default:
                    break;
            }
            return output;
        }

        /// <summary>
        /// Passed to getCMOSFunc in getVol's IGPU_CLK case. The four enums here start at different
        /// millions (3900000, 4000000, 4100000, 4200000), and each has well under 100000 members,
        /// so their values never overlap when handed around as int.
        /// </summary>
        public enum BIOS_FUNC_NODE
        {
            GT_UPCLK_TXT = 4200000
        }
        /// <summary>
        /// getTemp's cases are exactly these members, counting up from 4100000.
        /// </summary>
        public enum TEMP_TYPE
        {
            CPU = 4100000,
            EXT1,
            System,
            NB,
            System2,
            System3,
            System4,
            System5,
            TjMax,
            TjmaxTemp
        }
        /// <summary>
        /// Used as plain int in SystemInfor, OC_HW_Item and the label checks of the other methods.
        /// </summary>
        public enum COMMAND_Type
        {
            DDRREF2V = 4000000,
            DDRREF3V,
            DDRREF4V,
            DDRREF5V,
            DDRREF6V,
            CPUTEMP,
            VCORE,
            VNBSOC,
            VDDP,
            VDDR,
            ExtVCore,
            VRAM,
            DDRREFV,
            EXTTEMP,
            SYSTEMP,
            Multiplier,
            IGPU_CLK,
            DDRVREF,
            DDRSetHigh,
            VSOCSetHigh,
            VDDPSetHigh,
            PCA9560_FAN1,
            PCA9560_FAN2,
            PCA9560_FAN3,
            PCA9560_FAN4,
            PCA9560_FAN5,
            MOSTEMP,
            PCA9560_FAN6,
            PCA9560_Control_Type,
            FAN_Control,
            DRAM_Timing,
            Core_Ratio,
            SYS2TEMP,
            SYS3TEMP,
            SYS4TEMP,
            DDRREF7V,
            ADDR_A12V,
            CH_A_B,
            CH_C_D,
            DRAM_VDDQ_2,
            VDDRSetHigh,
            CH_BSetHigh,
            ADDR_A12SetHigh,
            CPUClock,
            CPU_VID,
            CPU_Overvoltage,
            CPU_IccMax,
            CPU_PPTCPU2,
            PMW_LowerBITS,
            PMW_BITS6_8,
            PMW_HighBits,
            QPICLD_VIDOK_TO,
            QPICLD_GO_DELAY,
            DMI_AND_CPU,
            CPUVID5x6,
            BCLK_and_PEG_Slew_Rate,
            SCLK_HDD_VTT_Auto,
            SCLK_HDD_VTT_Fixed,
            Fan_Thrshold_Auto,
            Fan_Thrshold_Fixed,
            CPU_Internal_OverVoltage,
            CPUFan_Thrshold_Auto,
            CPUFan_Thrshold_Fixed,
            CPUFan_Sensor_Speed,
            CPUFan_Sensor_DutyCycle,
            CPUCorePhase,
            VRFanIndex,
            DDRVTTOffsetToSuperio,
            GFXLinkRate,
            GFXLinkWidth,
            GFXLinkWidthController,
            Fan_Speed_Lock,
            CPU_Fan_Speed_Lock,
            LoadLine,
            MOS_Power_Saving,
            DDRREF8V,
            DDRREF9V,
            DDRREF10V,
            DDRREF11V,
            DDRREF12V,
            DDRREF13V,
            DRAM_Compensate_n_Ohms,
            SYS5TEMP
        }
        /// <summary>
        /// buildTable, getVolCount, getVol, getVolDefault, setVol and the warning methods switch on
        /// these values.
        /// </summary>
        public enum VOLTAGE_TYPE
        {
            DDRRVolt2 = 3900000,
            DDRRVolt3,
            DDRRVolt4,
            DDRRVolt5,
            DDRRVolt6,
            Multiplier,
            Voltage1,
            Voltage2,
            Voltage3,
            Voltage4,
            Voltage5,
            Voltage6,
            DDRRVolt,
            FrontSideBus,
            IGPU_Ratio,
            Fan_Threshold,
            FAN_SPEED1,
            FAN_SPEED2,
            DDRRVolt7,
            DDRRVolt8,
            DDRRVolt9,
            DDRRVolt10,
            FAN_SPEED3,
            FAN_SPEED4,
            FAN_SPEED5,
            FAN_SPEED6,
            IGPU_CLK
        }
    }
}
