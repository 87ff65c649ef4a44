/*
 * Implements a Mainboard subclass for one board. It builds lookup tables that map voltage settings
 * to register codes, reads temperatures, voltages and memory and graphics clocks from the sensor,
 * register-bus and CPU services, and writes chosen voltages back. The constructor builds the
 * tables for item numbers 0 to 31 in parallel through buildTable, then creates the ir35201 helper.
 * Each value list and its code list share indices, so getVolCount, getVol, getVolDefault,
 * IsWarningLevel, getWarningLevel and setVol all work in the same table positions. Values are
 * scaled so that dividing by 100000 gives the displayed number. SystemInfor acts as the feature
 * gate: hardware is read or written only for items whose label it returns nonempty, and otherwise
 * the last value stored in an m_ field is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CommandCenter.Class;

namespace CommandCenter.MB.AM4
{
    class MS7B78_1 : Mainboard
    {
        /// <summary>
        /// Warning thresholds in the same scaled units as the voltage tables, so 145000 is shown as
        /// 1.4500. IsWarningLevel and getWarningLevel cast these members to int. The FSB pair
        /// matches the literals 100 and 110 that getWarningLevel looks up in the FSB table.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            /// <summary>
            /// Vol1_Upper flags 145000 and above. The Vol1 table steps by 1250 from 90000, so index
            /// 45 is the first entry that reaches it.
            /// </summary>
            Vol1_Upper = 145000,
            Vol1_Lower = 0,
            /// <summary>
            /// Vol2_Upper lies above the largest Vol2 entry built here (130000), so IsWarningLevel
            /// never flags an NB/Soc position.
            /// </summary>
            Vol2_Upper = 999999,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            Vol4_Upper = 146000,
            Vol4_Lower = 0,
            /// <summary>
            /// Vol5 and Vol6 are the only pairs whose Lower value is used. getWarningLevel derives
            /// a nonzero minIndex from them for those two items.
            /// </summary>
            Vol5_Upper = 180700,
            Vol5_Lower = 81000,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,
            RefVol_Upper = 280000,
            RefVol_Lower = 0,
            /// <summary>
            /// RefVol2_Upper has the same value as the 60500 literal that IsWarningLevel and
            /// getVolDefault use for the DRAM VREF tables.
            /// </summary>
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
        /// Slave and register pairs that are passed together as the first two arguments of ByteRead
        /// and ByteWrite. Several members share a value (VOL1_SLV and VOL2_SLV are both 0x10, and
        /// the 0xFF entries repeat), which C# allows. The code only casts members out to int, so
        /// the duplicates never need to be told apart.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,                    //210, Slave address for clock
            VOL1_SLV = 0x10, VOL1_PORT = 0x00,    //16, Address for CPU core
            VOL2_SLV = 0x10, VOL2_PORT = 0x01,    //16, Address for NB/SOC
            VOL3_SLV = 0x26, VOL3_PORT = 0x01,    //38, Address for VDDP
            VOL4_SLV = 0x26, VOL4_PORT = 0x03,    //38, Address for DRAM
            VOL5_SLV = 0x50, VOL5_PORT = 0x02,    //80, Address for VTERM
            VOL6_SLV = 0xFF, VOL6_PORT = 0xFF,    //255
            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,//40
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,//40
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,//40
            REFVOL4_SLV = 0x24, REFVOL4_PORT = 0x02,//36
            REFVOL5_SLV = 0x20, REFVOL5_PORT = 0x03,//32
            REFVOL6_SLV = 0xFF, REFVOL6_PORT = 0xFF,//255
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,//38
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,//32
            REFVOL9_SLV = 0x2A, REFVOL9_PORT = 0x03,//42
            REFVOL10_SLV = 0x26, REFVOL10_PORT = 0x01,//38
            HW_MONITOR2 = 0x5C,//92
            HW_MONITOR3 = 0x5A//90
        };

        /// <summary>
        /// Text that the tGfxFreq branch of getVol parses when getCMOSFunc gives no usable count. A
        /// trailing "MHz" is stripped before float.Parse, and an empty value falls through to
        /// getIGDFrequency.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Set inside the lock by the first buildVolTable4 run, so the DRAM table is filled once.
        /// Both buildTable(tDRAMVol) and buildRefVolTable2 can ask for it from parallel constructor
        /// iterations.
        /// </summary>
        private bool bBuildVol4 = false;
        /// <summary>
        /// Monitor object that guards bBuildVol4 and the two Vol4 lists.
        /// </summary>
        private object thisLock = new object();

        public MS7B78_1()
        {
            // Opens the settings file whose VOL/CPU key getVol and setVol use to choose how the
            // CPU core voltage is read.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Builds the lookup tables for item numbers 0 to 31 concurrently; each iteration logs
            // the item name and calls buildTable. Parallel.For returns only after every iteration
            // has finished, so the tables are complete before the rest of the constructor runs.
            // The DRAM table is requested by two of these builders, which is why it is filled
            // under a lock.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog("Motherboard check table : " + ((SYSTEMINFOR)i).ToString(), false);
                buildTable(i);
            });

            // Created after the parallel table build, so nothing reached from buildTable may use
            // ir35201. The DRAM read that buildRefVolTable2 performs goes through ByteRead
            // instead.
            ir35201 = new UPI.IR35201(Class_MSISMBService);

            // The low four bits of the CPU fan mode choose the sensor index that getTemp later
            // passes to hw_GetnVolt for the CPU temperature. Mode 2 selects 145 and mode 8 selects
            // 9; any other mode keeps the inherited nCPUtemp. The first two CPU-name corrections
            // in getTemp apply only when the index is 9.
            byte bMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch ((byte)(bMode & 0xF))
            {
                case 2:
                    nCPUtemp = 145;
                    break;
                case 8:
                    nCPUtemp = 9;
                    break;
            }
            // Fixed sensor indices for the MOS and PCH readings in getTemp.
            nNBtemp = 146;
            nSystemp2 = 148;
        }

        /// <summary>
        /// Returns the temperature for the SYSTEMINFOR item in Temp. A sensor is read only when
        /// bHWAction is true and SystemInfor gives the item a nonempty label. Otherwise the last
        /// stored m_ value is returned, which is the field's initial value before any read. Items
        /// with no case return 0, while tCPUCore and tTjMax are read from the CPU service on every
        /// call.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int Result = 0;
            switch (Temp)
            {
                case (int)SYSTEMINFOR.tCPU:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tCPU, 0) != ""))
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        // A reading of 0 or 255 counts as a failed sensor read. The fallback is
                        // getCPUCoreTempTjmax() minus getCPUCoreTemp(), and the corrections below
                        // apply to either source.
                        if ((m_CPUTemp == 0) || (m_CPUTemp == 255))
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();

                        // Corrections keyed on the CPU name strings. For the first name with
                        // sensor index 9, the value drops by 20 when the TDP is 95 and the
                        // excluded market name is absent, or when the other listed market name is
                        // present, so a raw 60 becomes 40. The second name drops 10 at TDP 105
                        // with index 9. The CPU_Name branch subtracts 10 at TDP 140 and 27
                        // otherwise, whatever the sensor index.
                        if ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit")))
                        {
                            if(nCPUtemp == 9)
                            {
                                if (((MOTHERBOARD_VARIABLE.CPUTDP == 95) && (!(m_CPU_MARKET_NAME.Contains("PRO 1700X")))) || (m_CPU_MARKET_NAME.Contains("1600X")))
                                    m_CPUTemp -= 20;
                            }
                        }
                        else if ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle")))
                        {
                            if(nCPUtemp == 9)
                            {
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                    m_CPUTemp -= 10;
                            }
                        }
                        else if ((MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2")))
                        {
                            if (MOTHERBOARD_VARIABLE.CPUTDP == 140)
                                m_CPUTemp -= 10;
                            else
                                m_CPUTemp -= 27;
                        }
                    }
                    Result = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.tCPU2:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tCPU2, 0) != ""))
                    {
                        // tCPU2 uses the same 0/255 fallback with its own index nCPUtemp2 but
                        // applies no corrections.
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if ((m_CPUTemp2 == 0) || (m_CPUTemp2 == 255))
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    Result = m_CPUTemp2;
                    break;
                case (int)SYSTEMINFOR.tSystem:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tSystem, 0) != ""))
                    {
                        // These sensors accept any reading below 255, including 0, and otherwise
                        // keep the previous value. Unlike the CPU case, there is no fallback
                        // source.
                        Result = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        m_SYSTemp = (Result < 255) ? Result : m_SYSTemp;
                    }
                    Result = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.tMOS:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tMOS, 0) != ""))
                    {
                        Result = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = (Result < 255) ? Result : m_NBTemp;
                    }
                    Result = m_NBTemp;
                    break;
                case (int)SYSTEMINFOR.tPCH:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tPCH, 0) != ""))
                    {
                        Result = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = (Result < 255) ? Result : m_SYSTemp2;
                    }
                    Result = m_SYSTemp2;
                    break;
                case (int)SYSTEMINFOR.tM2_1:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tM2_1, 0) != ""))
                    {
                        // The two M.2/PCIE items use hw7_GetTemperature with channels 0 and 1
                        // rather than a hw_GetnVolt index. SystemInfor labels channel 0 as "PCIE
                        // 1" and channel 1 as "M.2 1".
                        Result = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp3 = (Result < 255) ? Result : m_SYSTemp3;
                    }
                    Result = m_SYSTemp3;
                    break;
                case (int)SYSTEMINFOR.tM2_2:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tM2_2, 0) != ""))
                    {
                        Result = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                        m_SYSTemp4 = (Result < 255) ? Result : m_SYSTemp4;
                    }
                    Result = m_SYSTemp4;
                    break;
                case (int)SYSTEMINFOR.tPCIE1:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tPCIE1, 0) != ""))
                    {
                        Result = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = (Result < 255) ? Result : m_SYSTemp5;
                    }
                    Result = m_SYSTemp5;
                    break;
                case (int)SYSTEMINFOR.tCPUCore:
                    // These two pass straight through to the CPU service and ignore both bHWAction
                    // and the label gate.
                    Result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.tTjMax:
                    Result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Decodes the memory clock code into a ratio, returned through the ref parameter, and a
        /// clock computed from blck. Some codes use ratio * 2 * blck; the others use (ratio * 2 *
        /// 13333 + 5) * blck / 10000, truncated to int. With blck 100, ratio 12 on the first
        /// formula gives 2400, and ratio 8 on the second gives (213328 + 5) * 100 / 10000 = 2133.
        /// Any exception sets the clock to 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int clock = 0;

            // One CPU name string takes the PCI configuration path; every other CPU reads the code
            // from the SMU.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // The CPUID result for argument 1 is masked and matched against four values to
                // pick model 1 to 4. Anything else, including a null array, leaves model 0. Only
                // model 2 changes the path below.
                uint[] CPUIDStr = new uint[4];
                Class_MSICPUService.CPUID(ref CPUIDStr, 1);
                int model = 0;
                uint sig = 0;
                if (CPUIDStr != null)
                {
                    sig = (CPUIDStr[0] & 0xFF0FF0);
                }
                if (sig == 0x610F00)
                    model = 1;
                else if (sig == 0x610F30)
                    model = 2;
                else if ((sig == 0x630F00) || (sig == 0x630F80))
                    model = 3;
                else if (sig == 0x700F00)
                    model = 4;

                // Clears the low three bits of the 0x10C register and writes it back before
                // reading the 0x94 register. The low five bits of that register are the clock
                // code.
                uint read5 = Class_PELRAVELCommService.readPCICFG(0x0, 0x01, 0x18, 0x10C, false);
                read5 = read5 & 0xF8;
                Class_PELRAVELCommService.writePCICFG(0x0, 0x01, 0x18, 0x10C, read5, false);
                uint read1 = 0;
                read1 = Class_PELRAVELCommService.readPCICFG(0x0, 0x2, 0x18, 0x94, false);
                read1 = read1 & 0x1F;
                // A zero code triggers one retry. Model 2 sets bit 0 of 0x10C and reads 0x194;
                // every other model sets bits 0 and 1 and reads 0x94 again. The 0x10C register
                // keeps the last value written here.
                if (read1 == 0)
                {
                    if (model == 2)
                    {
                        read5 |= 0x1;
                        Class_PELRAVELCommService.writePCICFG(0x0, 0x01, 0x18, 0x10C, read5, false);
                        read1 = Class_PELRAVELCommService.readPCICFG(0x0, 0x2, 0x18, 0x194, false);
                    }
                    else
                    {
                        read5 |= 0x3;
                        Class_PELRAVELCommService.writePCICFG(0x0, 0x01, 0x18, 0x10C, read5, false);
                        read1 = Class_PELRAVELCommService.readPCICFG(0x0, 0x2, 0x18, 0x94, false);
                    }
                    read1 = read1 & 0x1F;
                }
                try
                {
                    // A code that isn't listed leaves clock at 0 and ratio unchanged. For example,
                    // code 0x0E gives ratio 5, and at blck 100 the clock is (133330 + 5) * 100 /
                    // 10000 = 1333.
                    switch (read1)
                    {
                        case 0x02:
                            ratio = 1;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x06:
                            ratio = 4;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x0A:
                            ratio = 4;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x0E:
                            ratio = 5;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x1A:
                            ratio = 8;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                    }
                }
                catch
                {
                    clock = 0;
                }
            }
            else
            {
                uint read1 = 0;
                // The low seven bits of the SMU value at 0x50200 hold the code. A zero result is
                // retried at 0x150200.
                read1 = Class_MSICPUService.READ_SMU(0x50200, (int)__CORES.CORE0);
                read1 = read1 & 0x7F;
                if (read1 == 0x00)
                    read1 = Class_MSICPUService.READ_SMU(0x150200, (int)__CORES.CORE0) & 0x7F;

                try
                {
                    // Unlike the branch above, an unlisted code falls to the default: ratio 8 on
                    // the 13333 formula, so this path returns 2133 at blck 100 rather than 0. For
                    // example, code 0x24 gives ratio 12 and 12 * 2 * 100 = 2400.
                    switch (read1)
                    {
                        case 0x14:
                            ratio = 5;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x18:
                            ratio = 8;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x1C:
                            ratio = 7;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x20:
                            ratio = 8;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x24:
                            ratio = 12;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x28:
                            ratio = 10;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2A:
                            ratio = 14;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x2B:
                            ratio = 10.75;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2C:
                            ratio = 11;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2D:
                            ratio = 15;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x2E:
                            ratio = 11.5;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2F:
                            ratio = 11.75;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x30:
                            ratio = 16;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x33:
                            ratio = 17;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x34:
                            ratio = 13;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x36:
                            ratio = 18;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x38:
                            ratio = 14;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x39:
                            ratio = 19;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x3A:
                            ratio = 14.5;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3C:
                            ratio = 20;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3F:
                            ratio = 21;
                            clock = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        default:
                            ratio = 8;
                            clock = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                    }
                }
                catch
                {
                    clock = 0;
                }
            }
            return clock;
        }

        /// <summary>
        /// Fills csItem with display strings for the item's table and returns how many were added.
        /// csItem is cleared first, so string i always matches table index i: the same index getVol
        /// returns in pos1 and setVol accepts. Items with no case, the four empty cases and items
        /// whose table was never built give 0 and an empty list.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int Result = 0;
            string ss;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.iGfxFreq:
                    Result = vt.GPURatio.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        // GPU ratios and FSB values are shown with one decimal place, CPU
                        // multipliers with two.
                        ss = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, ss);
                    }

                    break;
                case (int)SYSTEMINFOR.tCPURatio:
                    Result = vt.Multiplier.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        ss = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, ss);
                    }

                    break;
                case (int)SYSTEMINFOR.tFSB:
                    Result = vt.FSB.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        ss = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, ss);
                    }
                    break;
                case (int)SYSTEMINFOR.tCPUVol:      //CPU core voltage
                    Result = vt.Vol1.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        // A -1 entry is the Auto choice and shows the localized m_Auto text. Real
                        // entries are divided by 100000 and shown with four decimals, so 91250
                        // becomes 0.9125.
                        if (vt.Vol1[i] == -1)
                            ss = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            ss = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, ss);
                    }

                    break;
                case (int)SYSTEMINFOR.tNBVol:      //CPU NB/Soc voltage
                    Result = vt.Vol2.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            ss = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            ss = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, ss);
                    }

                    break;
                case (int)SYSTEMINFOR.tSBVol:      //CPU VDDP voltage
                    Result = vt.Vol3.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        ss = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, ss);
                    }
                    break;
                case (int)SYSTEMINFOR.tDRAMVol:      //DRAM voltage
                    Result = vt.Vol4.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        ss = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, ss);
                    }

                    break;
                case (int)SYSTEMINFOR.tVTermVol:
                    Result = vt.Vol5.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        ss = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, ss);
                    }

                    break;
                case (int)SYSTEMINFOR.tVGFXVol:
                    Result = vt.Vol6.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        ss = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, ss);
                    }

                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVol:
                    Result = vt.DDRRef.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        ss = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, ss);
                    }
                    break;
                case (int)SYSTEMINFOR.tAVCCIOVol:
                case (int)SYSTEMINFOR.tGTevdd10Vol:
                    // Both DRAM VREF channels list DDRRef2, so they offer the same choices, built
                    // around the DRAM voltage read during construction.
                    Result = vt.DDRRef2.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        ss = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, ss);
                    }

                    break;
                case (int)SYSTEMINFOR.tDDReferenceVol:
                case (int)SYSTEMINFOR.tGTVol:
                case (int)SYSTEMINFOR.tVNNVol:
                case (int)SYSTEMINFOR.tProcHot:
                case (int)SYSTEMINFOR.tVTermVol3:
                case (int)SYSTEMINFOR.tVTermVol4:
                    // These items reuse the DRAM VPP list DDRRef, so their choices match those of
                    // tDRAMVPPVol.
                    Result = vt.DDRRef.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        ss = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, ss);
                    }
                    break;
                case (int)SYSTEMINFOR.tAUXIO3Vol:
                    Result = vt.DDRRef5.Count();
                    for (int i = 0; i < Result; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            ss = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            ss = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, ss);
                    }
                    break;
                case (int)SYSTEMINFOR.bCPUFan:
                case (int)SYSTEMINFOR.bPumpFan:
                case (int)SYSTEMINFOR.bSYS1:
                case (int)SYSTEMINFOR.bSYS2:
                case (int)SYSTEMINFOR.bSYS3:
                case (int)SYSTEMINFOR.bSYS4:
                    // Fan items copy csFanCtl, the duty choices added by buildTable. Result stays
                    // 0 for them, so callers get the choices only through csItem.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);

                    break;
                case (int)SYSTEMINFOR.tGfxFreq:
                    break;
                case (int)SYSTEMINFOR.tGfxFreq2:
                    break;
                case (int)SYSTEMINFOR.tBCLK:
                    break;
                case (int)SYSTEMINFOR.tDDRVREFVol:
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Returns the item's current value divided by 100000 and sets pos1 to its table index.
        /// pos1 starts at 0 and becomes -1 when a reading is not in its table. For the byte-code
        /// items such a reading leaves the stored m_ value unchanged, so the returned value may be
        /// the previous one. As in getTemp, hardware is touched only when bHWAction is true and
        /// SystemInfor gives a nonempty label.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float Result = 0;
            byte bvalue = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.tGfxFreq:         //GPU Freq
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tGfxFreq, 0) != ""))
                    {
                        try
                        {
                            string GPUF = "";
                            // getCMOSFunc supplies the count ii for tGfxFreq2. Its text output is
                            // not used, because GPUF is reset to GPUEngine on the next line.
                            int ii = getCMOSFunc((int)SYSTEMINFOR.tGfxFreq2, ref GPUF, false);
                            GPUF = GPUEngine;
                            // Any positive count except 127 takes the SMU path. GfxFreq is the Fid
                            // field (bits 13 to 18 of 0xC001400C) plus 16, times
                            // getCPUClock(true). That is scaled by 10000 / (ii * 25), then rounded
                            // to the nearest hundred and divided by 100, giving about 4 * GfxFreq
                            // / ii. For example, GfxFreq 3200 with ii = 3 gives 426666; 100 is
                            // added because 66 >= 50, and dividing by 100 gives 4267.
                            if ((ii != 127) && (ii > 0))
                            {
                                uint[] CPUIDStr = new uint[4];
                                Class_MSICPUService.CPUID(ref CPUIDStr, 1);
                                int model = 0;
                                uint sig = 0;
                                if (CPUIDStr != null)
                                {
                                    sig = (CPUIDStr[0] & 0xFF0FF0);
                                }
                                if (sig == 0x610F00)
                                    model = 1;
                                else if (sig == 0x610F30)
                                    model = 2;
                                else if ((sig == 0x630F00) || (sig == 0x630F80))
                                    model = 3;
                                else if (sig == 0x700F00)
                                    model = 4;
                                else
                                    model = 0;
                                uint Reg = (uint)0xC001400C;
                                uint Fid = (Class_MSICPUService.READ_SMU(Reg, (int)__CORES.CORE0) >> 13) & 0x3F;
                                float GfxFreq = (float)(Fid + 0x10) * (float)getCPUClock(true);
                                uint Did = 0;
                                Did = (Class_MSICPUService.READ_SMU((uint)0xC00160D8, (int)__CORES.CORE0) & (uint)0xFE000000) >> 25;
                                int intval = (int)GfxFreq * 10000 / (ii * 25);
                                if ((intval % 100) >= 50) intval += 100;
                                intval = intval / 100;
                                m_GPUFrequency = intval * VOLT_UNIT;
                            }
                            else if ((!(GPUF.Equals((string)Application.Current.FindResource("m_Auto")))) && (!(string.IsNullOrEmpty(GPUF))))
                            {
                                GPUF = GPUF.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(GPUF) * 100000;
                            }
                            else
                            {
                                // The last fallback uses getIGDFrequency. Both text and fallback
                                // values are multiplied by 100000, so the division at the end of
                                // getVol returns the plain number.
                                m_GPUFrequency = (float)Class_MSICPUService.getIGDFrequency() * 100000;
                            }
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    Result = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.tCPUVol:         //CPU Vcore
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tCPUVol, 0) != ""))
                    {
                        // bNewRead gates the unit correction below. It is true on the ir35201
                        // path, and on the settings path only while bFirstGetVol is still set.
                        bool bNewRead = true;
                        // setVol writes "on" to the VOL/CPU key after a CPU voltage is set. Until
                        // then the value comes from the GetBIOSC items, read once on the first
                        // call and only when MOTHERBOARD_VARIABLE.bSupportRaven is set; later
                        // calls reuse m_Vol1.
                        if (!(read_INI.IniReadValue("VOL", "CPU").Equals("on")))
                        {
                            bNewRead = bFirstGetVol;
                            if ((MOTHERBOARD_VARIABLE.bSupportRaven))
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> cslist = new List<string>();
                                    bool bStatus1 = false;
                                    bool bStatus2 = false;
                                    bool bStatus3 = false;
                                    bool bStatus4 = false;
                                    bool bStatus5 = false;
                                    bool bStatus6 = false;
                                    bool bStatus7 = false;
                                    string s1 = "0";
                                    string s2 = "0";
                                    string s3 = "0";
                                    string s4 = "0";
                                    string s5 = "0";
                                    string s6 = "0";
                                    string s7 = "0";
                                    //Override CPU Core Voltage/Vcore Offset Mode Sign/Vcore Offset/Vcore Mode
                                    s4 = Class_MSIBIOSDataService.GetBIOSC(ref cslist, "Override CPU Core Voltage", "Overclocking", ref bStatus4, "", "", 1);
                                    // Joining the current thread with a timeout can never complete
                                    // early, so this blocks the thread for 50 ms between GetBIOSC
                                    // calls.
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    //Update variables when Override BIOS existed
                                    if (bStatus4)
                                    {
                                        // Fields 2 to 4 of the override item are read only when
                                        // field 1 reported success. Otherwise fields 1 to 3 of the
                                        // plain item are read, with 100 ms pauses.
                                        s5 = Class_MSIBIOSDataService.GetBIOSC(ref cslist, "Override CPU Core Voltage", "Overclocking", ref bStatus5, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        s6 = Class_MSIBIOSDataService.GetBIOSC(ref cslist, "Override CPU Core Voltage", "Overclocking", ref bStatus6, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        s7 = Class_MSIBIOSDataService.GetBIOSC(ref cslist, "Override CPU Core Voltage", "Overclocking", ref bStatus7, "false", "false", 4);
                                    }
                                    else
                                    {
                                        s1 = Class_MSIBIOSDataService.GetBIOSC(ref cslist, "CPU Core Voltage", "Overclocking", ref bStatus1, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        s2 = Class_MSIBIOSDataService.GetBIOSC(ref cslist, "CPU Core Voltage", "Overclocking", ref bStatus2, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        s3 = Class_MSIBIOSDataService.GetBIOSC(ref cslist, "CPU Core Voltage", "Overclocking", ref bStatus3, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }
                                    // The first of s1 to s7 that is neither "0" nor "Auto" wins
                                    // and is multiplied by 10. On the override path s1 to s3 stay
                                    // "0", so s4 is the first candidate there. If no read
                                    // succeeded or no string qualifies, m_Vol1 becomes 0.
                                    if ((bStatus1) || (bStatus2) || (bStatus3) || (bStatus4) || (bStatus5) || (bStatus6) || (bStatus7))
                                    {
                                        if ((!s1.Equals("0")) && (!s1.Equals("Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(s1) * 10;
                                        else if ((!s2.Equals("0")) && (!s2.Equals("Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(s2) * 10;
                                        else if ((!s3.Equals("0")) && (!s3.Equals("Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(s3) * 10;
                                        else if ((!s4.Equals("0")) && (!s4.Equals("Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(s4) * 10;
                                        else if ((!s5.Equals("0")) && (!s5.Equals("Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(s5) * 10;
                                        else if ((!s6.Equals("0")) && (!s6.Equals("Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(s6) * 10;
                                        else if ((!s7.Equals("0")) && (!s7.Equals("Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(s7) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    // Cleared whether or not a value was found, so later calls
                                    // skip this block.
                                    bFirstGetVol = false;
                                }
                            }
                        }
                        else//use IR35201 get Vcore
                        {
                            // Reads the live value through ir35201, passing 0x10 and the VOL1
                            // port.
                            m_Vol1 = ir35201.getVolReg(0x10, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        // Unit correction: a positive value missing from Vol1 is multiplied by 10
                        // once and looked up again. For example, if StringToInt yields 1250, the
                        // value above is 12500, which is not in the table; 125000 is, at index 29
                        // (90000 + 1250 * 28). If the second lookup also fails, pos1 stays -1 and
                        // m_Vol1 keeps the scaled value.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                        if (bNewRead && (m_Vol1 > 0) && (pos1 < 0))//Prevent unit error
                        {
                            m_Vol1 *= 10;
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                    }
                    Result = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.tNBVol:         //CPU NB/Soc
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tNBVol, 0) != ""))
                    {
                        // NB/Soc is read through ir35201 on each call. pos1 is -1 when the value
                        // is not one of the Vol2 entries.
                        m_Vol2 = ir35201.getVolReg(0x10, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT);
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    Result = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.tSBVol:         //CPU VDDP
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tSBVol, 0) != ""))
                    {
                        // Byte-code items read the register, normalize the code, and map it
                        // through the code list to the value at the same index. 0x80 is folded to
                        // 0 because the Vol3 code list contains 0 but not 0x80; code 0 is the
                        // 105000 entry, or 90000 in the alternate table.
                        bvalue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (bvalue == 0x80) bvalue = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bvalue);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Result = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.tDRAMVol:         //DRAM Vol
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tDRAMVol, 0) != ""))
                    {
                        bvalue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // The DRAM code list has no 0 (its low run is 0x29 down to 1), so a read
                        // of 0 is taken as 0x80. That is the 121000 entry at index 41, which
                        // getVolDefault also reports.
                        if (bvalue == 0x00) bvalue = 0x80;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bvalue);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    Result = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.tVTermVol:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tVTermVol, 0) != ""))
                    {
                        bvalue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // As with VDDP, 0x80 becomes code 0, the 120000 entry at index 31.
                        if (bvalue == 0x80) bvalue = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bvalue);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    Result = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.tVGFXVol:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tVGFXVol, 0) != ""))
                    {
                        // hw_getVRAM returns the position directly, and it is used as a Vol6 index
                        // when it is in range. Position 200 is the 150000 entry.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];

                    }
                    Result = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVol:         //DRAM VPP
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tDRAMVPPVol, 0) != ""))
                    {
                        bvalue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // 0x80 becomes code 0, the 250000 entry at index 126 of DDRRef.
                        if (bvalue == 0x80) bvalue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Result = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.tAVCCIOVol:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tAVCCIOVol, 0) != ""))
                    {
                        bvalue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // A read of 0 maps to 0x80, the first code of the upper DDRRef2 run, whose
                        // value is half the DRAM voltage read when the table was built. setVol
                        // writes 0x80 as 0, so a write followed by a read lands on the same entry.
                        if (bvalue == 0x00) bvalue = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    Result = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.tGTevdd10Vol:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tGTevdd10Vol, 0) != ""))
                    {
                        // Channel B reads its own register but shares DDRRef2 and its code list
                        // with channel A, so the same code maps to the same value.
                        bvalue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (bvalue == 0x00) bvalue = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    Result = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.tDDReferenceVol:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tDDReferenceVol, 0) != ""))
                    {
                        bvalue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // Here 0x40 is the read that is folded to 0 before the DDRRef lookup.
                        if (bvalue == 0x40) bvalue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    Result = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.tAUXIO3Vol:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tAUXIO3Vol, 0) != ""))
                    { }
                    Result = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.tGTVol:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tGTVol, 0) != ""))
                    {
                        bvalue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (bvalue == 0x40) bvalue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bvalue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    Result = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.tCPUVolHW:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tCPUVolHW, 0) != ""))
                    {
                        // Monitor readings are raw sensor values times 100, so after the final
                        // division by 100000 getVol returns raw / 1000. A raw 1200 gives 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    Result = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.tDRAMVolHW:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tDRAMVolHW, 0) != ""))
                    {
                        int i;
                        // Reads up to seven times (i = 0 to 6) until the reading is positive; if
                        // every read is 0, the last one is kept. DRAM and VTerm double the raw
                        // value, so a raw 600 returns 600 * 2 * 100 / 100000 = 1.2.
                        for (i = 0; ; i++)
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            if (m_HWVol2 > 0)
                            {
                                break;
                            }
                        }
                    }
                    Result = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.tNBVolHW:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tNBVolHW, 0) != ""))
                    {
                        int i;
                        for (i = 0; ; i++)
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (i > 5)
                            {
                                break;
                            }
                            if (m_HWVol3 > 0)
                            {
                                break;
                            }
                        }
                    }
                    Result = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.tSBVolHW:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tSBVolHW, 0) != ""))
                    {
                        int i;
                        for (i = 0; ; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (i > 5)
                            {
                                break;
                            }
                            if (m_HWVol4 > 0)
                            {
                                break;
                            }
                        }
                    }
                    Result = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.tVTermVolHW:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tVTermVolHW, 0) != ""))
                    {
                        int i;
                        for (i = 0; ; i++)
                        {
                            // VTerm reads the same sensor index as NB/Soc (140) but doubles it.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            if (m_HWVol5 > 0)
                            {
                                break;
                            }
                        }
                    }
                    Result = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.tVGFXVolHW:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tVGFXVolHW, 0) != ""))
                    {
                        int i;
                        for (i = 0; ; i++)
                        {
                            // The graphics and VPP monitor items share sensor index 134.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                            {
                                break;
                            }
                            if (m_HWVol6 > 0)
                            {
                                break;
                            }
                        }
                    }
                    Result = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVolHW:
                    if ((bHWAction) && (SystemInfor((int)SYSTEMINFOR.tDRAMVPPVolHW, 0) != ""))
                    {
                        int i;
                        for (i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                            {
                                break;
                            }
                            if (m_HWVol7 > 0)
                            {
                                break;
                            }
                        }
                    }
                    Result = m_HWVol7 * 100;
                    break;
                case (int)SYSTEMINFOR.tGfxFreq2:
                    break;
                case (int)SYSTEMINFOR.tBCLK:
                    break;
                case (int)SYSTEMINFOR.tCPURatio:
                    break;
                case (int)SYSTEMINFOR.tFSB:
                    break;
                case (int)SYSTEMINFOR.tDDRVREFVol:
                    break;

            }

            // This is float division, so a stored 121000 comes back as 1.21.
            return Result / 100000;
        }

        /// <summary>
        /// Returns the table index of each item's default choice as a double, or -1 when the item
        /// has no case or the value is not in its list. With the tables built here, CPU and NB/Soc
        /// default to index 0 (Auto) and VDDP to code 0 (index 20, or 5 for the alternate table).
        /// DRAM defaults to 121000 (index 41), VTerm to code 0 (index 31), the graphics item to
        /// 150000 (index 200) and DRAM VPP to code 0 (index 126).
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double Result = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.tCPURatio:
                    // The CPU ratio default is the table position of the CPU's default multiplier,
                    // or -1 if that multiplier is missing from the table.
                    Result = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case (int)SYSTEMINFOR.tCPUVol:
                    Result = vt.Vol1.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.tNBVol:
                    Result = vt.Vol2.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.tSBVol:
                    Result = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.tDRAMVol:
                    Result = vt.Vol4.IndexOf(121000);
                    break;
                case (int)SYSTEMINFOR.tVTermVol:
                    Result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.tVGFXVol:
                    Result = vt.Vol6.IndexOf(150000);
                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVol:
                    Result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.tAVCCIOVol:
                case (int)SYSTEMINFOR.tGTevdd10Vol:
                    // The DRAM VREF default is the first DDRRef2 entry equal to 60500. With a DRAM
                    // reading of 121000 that is the first entry of the upper run, at index 97.
                    Result = vt.DDRRef2.IndexOf(60500);
                    break;
                case (int)SYSTEMINFOR.tDDReferenceVol:
                case (int)SYSTEMINFOR.tGTVol:
                    Result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.tAUXIO3Vol:
                    Result = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Reports whether table position pos of item Vtype is at its warning level. pos must be a
        /// valid index of that item's list, since it is used without a range check. Most items
        /// compare with &gt;=, but VTerm, the graphics item, tDDReferenceVol and tAUXIO3Vol use
        /// &gt;, so a value exactly at the threshold does not warn for them. FSB, tGTVol and items
        /// with no case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool res = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.tFSB:
                    break;
                case (int)SYSTEMINFOR.tCPUVol:
                    // For example, index 45 of Vol1 is 90000 + 1250 * 44 = 145000, the first index
                    // that warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) res = true;
                    break;
                case (int)SYSTEMINFOR.tNBVol:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) res = true;
                    break;
                case (int)SYSTEMINFOR.tSBVol:
                    // VDDP warns from 120000; in the default table that is code 15, at index 35.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) res = true;
                    break;
                case (int)SYSTEMINFOR.tDRAMVol:
                    // DRAM warns from 146000, which is code 0x99 at index 66.
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) res = true;
                    break;
                case (int)SYSTEMINFOR.tVTermVol:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper) res = true;
                    break;
                case (int)SYSTEMINFOR.tVGFXVol:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper) res = true;
                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVol:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) res = true;
                    break;
                case (int)SYSTEMINFOR.tAVCCIOVol:
                case (int)SYSTEMINFOR.tGTevdd10Vol:
                    // Every DDRRef2 entry of 60500 or more warns, including the entry that
                    // getVolDefault looks up.
                    if (vt.DDRRef2[pos] >= 60500) res = true;
                    break;
                case (int)SYSTEMINFOR.tDDReferenceVol:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) res = true;
                    break;
                case (int)SYSTEMINFOR.tAUXIO3Vol:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) res = true;
                    break;
                case (int)SYSTEMINFOR.tGTVol:
                    res = false;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Sets the range of table indices treated as normal for an item. For most voltages,
        /// minIndex is 0 and maxIndex is the position of the entry that comes first when the list
        /// is ordered by GetVoltageDiscount against the upper threshold. OrderBy is stable, so ties
        /// go to the earlier entry. First throws on an empty list, so the item's table must have
        /// been built. Items with no case leave both ref values untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.tFSB:
                    // FSB uses exact matches for 100 and 110, falling back to the first and last
                    // positions when either is absent.
                    minIndex = (vt.FSB.IndexOf((float)100) > -1) ? (vt.FSB.IndexOf((float)100)) : (0);
                    maxIndex = (vt.FSB.IndexOf((float)110) > -1) ? (vt.FSB.IndexOf((float)110)) : (vt.FSB.Count - 1);
                    break;
                case (int)SYSTEMINFOR.tCPUVol:
                    bool bWarn1 = true;
                    // The chosen entry is cast to int and searched again with IndexOf, which
                    // returns its first occurrence. If that lookup fails, maxIndex becomes 0.
                    int iRes1 = (int)vt.Vol1.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p1)).First();
                    if (vt.Vol1.IndexOf(iRes1) > -1) maxIndex = vt.Vol1.IndexOf(iRes1); else maxIndex = 0;

                    bWarn1 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.tNBVol:
                    // NB/Soc has no range: both indices are 0.
                    bool bWarn2 = false;
                    maxIndex = 0;
                    bWarn2 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.tSBVol:
                    bool bWarn3 = true;
                    int iRes3 = (int)vt.Vol3.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p1)).First();
                    if (vt.Vol3.IndexOf(iRes3) > -1) maxIndex = vt.Vol3.IndexOf(iRes3); else maxIndex = 0;

                    bWarn3 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.tDRAMVol:
                    bool bWarn4 = true;
                    int iRes4 = (int)vt.Vol4.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p1)).First();
                    if (vt.Vol4.IndexOf(iRes4) > -1) maxIndex = vt.Vol4.IndexOf(iRes4); else maxIndex = 0;
                    bWarn4 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.tVTermVol:
                    bool bWarn51 = true;
                    // VTerm and the graphics item also derive minIndex from their Lower thresholds
                    // (81000 and 110800). They are the only items here with a nonzero lower bound.
                    int iRes51 = (int)vt.Vol5.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p1)).First();
                    if (vt.Vol5.IndexOf(iRes51) > -1) maxIndex = vt.Vol5.IndexOf(iRes51); else maxIndex = 0;

                    bWarn51 = true;
                    int iRes52 = (int)vt.Vol5.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p1)).First();
                    if (vt.Vol5.IndexOf(iRes52) > -1) minIndex = vt.Vol5.IndexOf(iRes52); else minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.tVGFXVol:
                    bool bWarn6 = true;
                    int iRes6 = (int)vt.Vol6.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p1)).First();
                    if (vt.Vol6.IndexOf(iRes6) > -1) maxIndex = vt.Vol6.IndexOf(iRes6); else maxIndex = 0;

                    bWarn6 = true;
                    int iRes62 = (int)vt.Vol6.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p1)).First();
                    if (vt.Vol6.IndexOf(iRes62) > -1) minIndex = vt.Vol6.IndexOf(iRes62); else minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVol:
                    bool bWarn9 = true;
                    int iRes9 = (int)vt.DDRRef.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p1)).First();
                    if (vt.DDRRef.IndexOf(iRes9) > -1) maxIndex = vt.DDRRef.IndexOf(iRes9); else maxIndex = 0;

                    bWarn9 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.tAVCCIOVol:
                case (int)SYSTEMINFOR.tGTevdd10Vol:
                    bool bWarn10 = true;
                    // Both DRAM VREF channels search DDRRef2, which was built from the DRAM
                    // voltage, so maxIndex depends on the reading taken during construction.
                    int iRes10 = (int)vt.DDRRef2.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p1)).First();
                    if (vt.DDRRef2.IndexOf(iRes10) > -1) maxIndex = vt.DDRRef2.IndexOf(iRes10); else maxIndex = 0;

                    bWarn10 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.tDDReferenceVol:
                    bool bWarn11 = true;
                    int iRes11 = (int)vt.DDRRef.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p1)).First();
                    if (vt.DDRRef.IndexOf(iRes11) > -1) maxIndex = vt.DDRRef.IndexOf(iRes11); else maxIndex = 0;

                    bWarn11 = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.tAUXIO3Vol:
                    bool bWarn13 = true;
                    int iRes13 = (int)vt.DDRRef5.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p1)).First();
                    if (vt.DDRRef5.IndexOf(iRes13) > -1) maxIndex = vt.DDRRef5.IndexOf(iRes13); else maxIndex = 0;

                    bWarn13 = false;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with an Auto entry (-1), then 90000, 91250, and so on up to 200000. Each step
        /// adds 625 per code with the code advancing by 2, giving 89 values plus Auto, 90 entries.
        /// The loop stops only when Vcurr equals Vmax exactly, so Vmax - 90000 must stay a multiple
        /// of 1250.
        /// </summary>
        private void buildVolTable1()
        {
            long Vmax = 200000;

            long Vcurr = 0;
            int SMBVal = 0;

            vt.Vol1.Add(-1);
            do
            {
                // For example, code 20 gives 90000 + 625 * 20 = 102500, shown as 1.0250.
                Vcurr = 90000 + 625 * SMBVal;
                vt.Vol1.Add(Vcurr);
                SMBVal += 2;
            }
            while (Vcurr != Vmax);
        }

        /// <summary>
        /// Fills Vol2 with Auto (-1, code 255), then codes 0x68 down to 0x28 in steps of 2, 33
        /// entries, where lower codes give higher values. 0x68 gives 90000, each step adds 1250,
        /// and 0x28 gives 130000. SetNBVol relies on index 0 being the 255 placeholder and writes
        /// 0x58 in its place.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);
            for (int SMBVal = 0x68; SMBVal >= 0x28; SMBVal -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)SMBVal);
                // For example, code 0x60 is 8 below 0x68, so the value is 90000 + 8 * 40000 / 64 =
                // 95000.
                vt.Vol2.Add(90000 + Math.Abs((SMBVal - 0x68) * 40000L / -64));
            }
        }

        /// <summary>
        /// Builds the VDDP table in two runs. By default, codes 0x94 down to 0x81 give 85000 to
        /// 104000 (1000 per code, 20 entries), then codes 0 to 0x2D give 105000 to 150000 (46
        /// entries). For the two listed CPU names, the first run is 0x85 down to 0x81 (85000 to
        /// 89000) and the second is 0 to 0x3C (90000 to 150000). Each formula multiplies before
        /// dividing in long, so the 1000 steps are exact.
        /// </summary>
        private void buildVolTable3()//Lower value makes higher voltage
        {
            long VmaxCode = 0x94;
            long VminCode = 0x81;
            long Vmax = 85000;
            long Vmin = 104000;

            long VmaxCode2 = 0;
            long VminCode2 = 0x2D;
            long VmaxV2 = 105000;
            long VminV2 = 150000;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")))
            {
                VmaxCode = 0x85;
                VminCode = 0x81;
                Vmax = 85000;
                Vmin = 89000;
                VmaxCode2 = 0;
                VminCode2 = 0x3C;
                VmaxV2 = 90000;
                VminV2 = 150000;
            }

            for (int SMBVal = (int)VmaxCode; SMBVal >= VminCode; SMBVal--)
            {
                vt.Vol3ToSMBVal.Add(SMBVal);
                // For example, code 0x90 is 4 codes below 0x94, giving 85000 + 4 * 19000 / 19 =
                // 89000.
                vt.Vol3.Add((int)(Vmax + Math.Abs(((long)SMBVal - VmaxCode) * (Vmin - Vmax) / (VminCode - VmaxCode))));
            }
            for (int SMBVal = (int)VmaxCode2; SMBVal <= VminCode2; SMBVal++)
            {
                vt.Vol3ToSMBVal.Add(SMBVal);
                vt.Vol3.Add((int)(VmaxV2 + Math.Abs(((long)SMBVal - VmaxCode2) * (VminV2 - VmaxV2) / (VminCode2 - VmaxCode2))));
            }
        }

        /// <summary>
        /// Builds the DRAM table once, under thisLock. Codes 0x29 down to 1 give 80000 to 120000 in
        /// 1000 steps, then 0x80 to 0xCF give 121000 to 200000, 121 entries in all. Monitor.Enter
        /// with the ref flag, together with the finally block, releases the lock only if it was
        /// taken.
        /// </summary>
        private void buildVolTable4()
        {
            bool bLock = false;
            try
            {
                System.Threading.Monitor.Enter(thisLock, ref bLock);

                if (!(bBuildVol4))
                {
                    bBuildVol4 = true;

                    for (int SMBVal = 0x29; SMBVal >= 0x01; SMBVal--)
                    {
                        // For example, code 0x20 is 9 below 0x29, giving 80000 + 9 * 40000 / 40 =
                        // 89000.
                        vt.Vol4.Add(80000 + Math.Abs((SMBVal - 0x29) * 40000L / -40));
                        vt.Vol4ToSMBVal.Add(SMBVal);
                    }
                    for (int SMBVal = 0x80; SMBVal <= 0xCF; SMBVal++)
                    {
                        // For example, code 0x8A is 10 above 0x80, giving 121000 + 10 * 79000 / 79
                        // = 131000.
                        vt.Vol4.Add(121000 + Math.Abs((SMBVal - 0x80) * 79000L / 79));
                        vt.Vol4ToSMBVal.Add(SMBVal);
                    }
                }
            }
            finally
            {
                if (bLock)
                    System.Threading.Monitor.Exit(thisLock);
            }
        }

        /// <summary>
        /// Builds the VTerm table. Codes 0x9F down to 0x81 rise from 78600 by 40000 / 30 per code,
        /// truncated after multiplying, so 0x9E gives 79933 and 0x81 gives 118600. Codes 0 to 0x7F
        /// then give 120000 to 289300, with code 1 giving 121333. That is 159 entries in all.
        /// </summary>
        private void buildVolTable5()//Lower value makes higher voltage
        {
            for (int SMBVal = 0x9F; SMBVal >= 0x81; SMBVal--)
            {
                vt.Vol5ToSMBVal.Add((byte)SMBVal);
                vt.Vol5.Add(78600 + Math.Abs((SMBVal - 0x9F) * 40000L / -30));
            }

            for (int SMBVal = 0x00; SMBVal <= 0x7F; SMBVal++)
            {
                vt.Vol5ToSMBVal.Add((byte)SMBVal);
                vt.Vol5.Add(120000 + Math.Abs(SMBVal * 169300L / 127));
            }
        }

        /// <summary>
        /// Fills Vol6 with 508 values for positions 0 to 0x1FB and no code list, since getVol takes
        /// the position straight from hw_getVRAM. Each value is ((pos - 200) * 400 + 90000) * 5 /
        /// 3: position 200 gives 150000, position 0 gives 16666 and 0x1FB gives 354666.
        /// </summary>
        private void buildVolTable6()
        {
            for (int SMBVal = 0x00; SMBVal < 0x1fc; SMBVal++)
            {
                long Vol = (((SMBVal - 0xC8) * 400L + 90000) * 5) / 3;
                vt.Vol6.Add(Vol);
            }
        }

        /// <summary>
        /// Builds the table for one item number and is called from the constructor's Parallel.For.
        /// Each voltage builder runs only when SystemInfor gives the item a nonempty label, so
        /// unsupported items keep empty lists and getVolCount returns 0 for them. Ratio, GPU ratio
        /// and FSB tables come from the CPU object.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.iGfxFreq:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.tCPURatio:
                    // The flag is true only when SystemInfor(MBChipMode), upper-cased, equals the
                    // literal here.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.MBChipMode, 0).ToUpper() == "Z68");
                    break;
                case (int)SYSTEMINFOR.tFSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.tCPUVol:
                    if (SystemInfor((int)SYSTEMINFOR.tCPUVol, 0) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.tNBVol:
                    if (SystemInfor((int)SYSTEMINFOR.tNBVol, 0) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.tSBVol:
                    if (SystemInfor((int)SYSTEMINFOR.tSBVol, 0) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.tDRAMVol:
                    if (SystemInfor((int)SYSTEMINFOR.tDRAMVol, 0) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.tVTermVol:
                    if (SystemInfor((int)SYSTEMINFOR.tVTermVol, 0) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.tVGFXVol:
                    if (SystemInfor((int)SYSTEMINFOR.tVGFXVol, 0) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVol:
                    if (SystemInfor((int)SYSTEMINFOR.tDRAMVPPVol, 0) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.tAVCCIOVol:
                    // The DRAM VREF builder runs inside the parallel loop and reads the DRAM
                    // voltage, so it depends on buildVolTable4 and on a live register read.
                    if (SystemInfor((int)SYSTEMINFOR.tAVCCIOVol, 0) != "") buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.tGTevdd10Vol:
                    if (SystemInfor((int)SYSTEMINFOR.tGTevdd10Vol, 0) != "") buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.tAUXIO3Vol:
                    if (SystemInfor((int)SYSTEMINFOR.tAUXIO3Vol, 0) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.tcbFanthreshold:
                    string ss;
                    // Fan speed threshold choices: 50 strings from 100 rpm to 5000 rpm in steps of
                    // 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        ss = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(ss);
                    }
                    break;
                case (int)SYSTEMINFOR.bCPUFan:
                case (int)SYSTEMINFOR.bPumpFan:
                    // Fan duty choices, listed from 100 down to 25. getVolCount copies them for
                    // every fan item.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.tGfxFreq:
                    break;
                case (int)SYSTEMINFOR.tGfxFreq2:
                    break;
                case (int)SYSTEMINFOR.tBCLK:
                    break;
                case (int)SYSTEMINFOR.tDDRVREFVol:
                    break;
                case (int)SYSTEMINFOR.tDDReferenceVol:
                    break;
            }
        }

        /// <summary>
        /// Builds DDRRef for DRAM VPP. Codes 0xFE down to 0x81 give 124000 to 249000 in 1000 steps
        /// (126 entries), then codes 0 to 0x7F give 250000 to 377000 (128 entries). Code 0, at
        /// index 126, is the default that getVolDefault reports. There is no 0x80 code, which is
        /// why getVol folds a read of 0x80 to 0.
        /// </summary>
        private void buildRefVolTable()
        {

            for (int SMBVal = 0xFE; SMBVal >= 0x81; SMBVal--)
            {
                vt.DDRRefToSMBVal.Add(SMBVal);
                // For example, code 0xF0 is 14 below 0xFE, giving 124000 + 14 * 1000 = 138000.
                vt.DDRRef.Add((124000 + Math.Abs((SMBVal - 0xFE) * 125000L / -125)));
            }
            for (int SMBVal = 0x00; SMBVal <= 0x7F; SMBVal++)
            {
                vt.DDRRefToSMBVal.Add(SMBVal);
                vt.DDRRef.Add((250000 + Math.Abs(SMBVal * 127000L / 127)));
            }
        }

        /// <summary>
        /// Builds the DRAM VREF table around half the DRAM voltage read now. The lower run covers
        /// 12000 up to that half minus 500, and the upper run goes from the half up to 123500, both
        /// in steps of about 500. With DRAM at 121000, tempVal is 60500 and begin_ = (60000 -
        /// 12000) / 500 + 1 = 97, so codes 97 down to 1 give 12000 to 60000. Then end_ = (123500 -
        /// 60500) / 500 + 128 = 254, so codes 0x80 to 0xFE give 60500 to 123500, 224 entries in
        /// all.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            if (!(bBuildVol4)) buildVolTable4();
            // Reads the DRAM voltage with bHWAction true. If the byte is not in the Vol4 code
            // list, pos is -1 and 60000 is used as the half value.
            getVol((int)SYSTEMINFOR.tDRAMVol, ref pos, true);
            long tempVal = pos >= 0 ? vt.Vol4[pos] / 2 : 60000;
            long Vmaxpos = 1;
            long Vmaxval = tempVal - 500;
            long Vminpos = 0x80;
            long Vminval = tempVal;

            // Both lists are cleared, so a second call replaces the table rather than appending to
            // it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            int begin_ = (int)((Vmaxval - 12000) / 500) + 1;

            for (int SMBVal = begin_; SMBVal >= Vmaxpos; SMBVal--)
            {
                // Codes are capped at 0x7F here and at 0xFE below. For a high DRAM voltage several
                // entries then share a capped code, and getVol's IndexOf finds only the first of
                // them. begin_ must stay above 1 and end_ above 0x80, because each run divides by
                // its span.
                vt.DDRRef2ToSMBVal.Add(SMBVal > 0x7F ? 0x7F : SMBVal);
                // For example, in the 121000 case, code 50 is 47 below begin_, giving 12000 + 47 *
                // 48000 / 96 = 35500.
                vt.DDRRef2.Add(12000 + Math.Abs((SMBVal - begin_) * (Vmaxval - 12000) / (Vmaxpos - begin_)));
            }
            int end_ = (int)((123500 - Vminval) / 500) + (int)Vminpos;
            for (int SMBVal = (int)Vminpos; SMBVal <= end_; SMBVal++)
            {
                vt.DDRRef2ToSMBVal.Add(SMBVal > 0xFE ? 0xFE : SMBVal);
                // For example, code 0x90 is 16 above 0x80, giving 60500 + 16 * 63000 / 126 =
                // 68500.
                vt.DDRRef2.Add(Vminval + Math.Abs((SMBVal - Vminpos) * (123500 - Vminval) / (end_ - Vminpos)));
            }
        }

        /// <summary>
        /// Fills DDRRef3 and its code list. Codes 0x60 down to 1 give 12000 to 59500 in 500 steps
        /// (47500 / 95), and codes 0x80 to 0xFF give 60000 to 123500 (63500 / 127 = 500 per code).
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int SMBVal = 0x60; SMBVal >= 0x01; SMBVal--)
            {
                vt.DDRRef3ToSMBVal.Add(SMBVal);
                vt.DDRRef3.Add((12000 + Math.Abs((SMBVal - 0x60) * 47500L / -95)));
            }
            for (int SMBVal = 0x80; SMBVal <= 0xFF; SMBVal++)
            {
                vt.DDRRef3ToSMBVal.Add(SMBVal);
                vt.DDRRef3.Add((60000 + Math.Abs((SMBVal - 0x80) * 63500L / 127)));
            }
        }

        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes a CPU core voltage code directly with ByteWrite. The sequence is bracketed by
        /// writing 0x5a and then 0xff to register 0x53. In between, bit 0x20 of the VOL1 port
        /// register is set for any pos above 0 and cleared for pos 0, with the 0xDF mask keeping
        /// the other bits. Register 0x13 then gets 0x58 for pos 0, or the code at
        /// Vol1ToSMBVal[pos]. setVol uses ir35201 for this item instead.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5a);
            byte b = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
            if (pos > 0)
                b = (byte)(b | 0x20);
            else
                b = (byte)(b & 0xDF);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, b);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x13, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xff);
        }

        /// <summary>
        /// Same sequence for NB/Soc on the same 0x10 device, using register 0x20 for the 0x20 bit
        /// and register 0x32 for the code. pos 0 is the Auto entry, whose code list slot holds 255,
        /// so 0x58 is written in its place.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5a);
            byte b = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                b = (byte)(b | 0x20);
            else
                b = (byte)(b & 0xDF);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, b);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x32, (pos == 0) ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xff);
        }

        /// <summary>
        /// Applies the choice at table index pos to the hardware, so pos must be valid for the
        /// item's list. Each write is gated by a nonempty SystemInfor label. The three DRAM
        /// VPP/VREF items call hw_setOutputGPIO before that check, so the GPIO call happens even
        /// when the write is skipped. tVGFXVol, tAUXIO3Vol and items with no case do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.tCPUVol:         //CPU Vol
                    if ((SystemInfor((int)SYSTEMINFOR.tCPUVol, 0) != ""))
                    {
                        // Passes the table value itself rather than a code to ir35201; the Auto
                        // entry passes -1. It then marks VOL/CPU as "on", so from then on getVol
                        // reads the core voltage through ir35201 instead of the GetBIOSC items.
                        ir35201.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.tNBVol:         //CPU NB/SOC Vol
                    if ((SystemInfor((int)SYSTEMINFOR.tNBVol, 0) != ""))
                    {
                        ir35201.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)vt.Vol2[pos], (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT);
                    }
                    break;
                case (int)SYSTEMINFOR.tSBVol:         //CPU VDDP
                    if ((SystemInfor((int)SYSTEMINFOR.tSBVol, 0) != ""))
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.tDRAMVol:         //DRAM Vol
                    if ((SystemInfor((int)SYSTEMINFOR.tDRAMVol, 0) != ""))
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.tVTermVol:      //DRAM VTerm
                    if ((SystemInfor((int)SYSTEMINFOR.tVTermVol, 0) != ""))
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.tVGFXVol:
                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVol:      //DRAM VPP
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // A 0x80 code is written as 0. For the VREF items, getVol reverses this by
                    // reading 0 back as 0x80.
                    if (((SystemInfor((int)SYSTEMINFOR.tDRAMVPPVol, 0) != "")))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.tAVCCIOVol:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (((SystemInfor((int)SYSTEMINFOR.tAVCCIOVol, 0) != "")))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.tGTevdd10Vol:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (((SystemInfor((int)SYSTEMINFOR.tGTevdd10Vol, 0) != "")))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.tDDReferenceVol:
                    if (((SystemInfor((int)SYSTEMINFOR.tDDReferenceVol, 0) != "")))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.tAUXIO3Vol:
                    break;
                case (int)SYSTEMINFOR.tGTVol:
                    if (((SystemInfor((int)SYSTEMINFOR.tGTVol, 0) != "")))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns the label or flag for an item. An empty string means the item is unsupported on
        /// this board, which makes the other methods skip table builds and hardware access. Most
        /// values are constants; a few depend on the CPU name, the board string sMB or the OS
        /// string, and two come from flag bits. Items with no case return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = ""; byte bvalue;

            switch (info)
            {
                case (int)SYSTEMINFOR.MBChipVendor:
                    str = "AMD";
                    break;
                case (int)SYSTEMINFOR.MBChipMode:
                    // The chip mode for both board and CPU is the sMB board string.
                    str = sMB;
                    break;
                case (int)SYSTEMINFOR.CPUChipVendor:  
                    str = "AMD";
                    break;
                case (int)SYSTEMINFOR.CPUChipMode:  
                    str = sMB;
                    break;
                case (int)SYSTEMINFOR.SIOChipVendor:  
                    str = @"Nuvoton"; break;
                case (int)SYSTEMINFOR.SIOChipMode:  
                    str = GetSuperIO(); break;

                case (int)SYSTEMINFOR.tCPURatio:
                    // CPU ratio control requires an OS string containing one of the two listed
                    // 64-bit names. It is withheld for the listed CPU name and board string, and
                    // any other OS string leaves the label empty.
                    if ((MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit")) || (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit")))
                        str = (!(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320"))) ? "CPU Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.tGfxFreq:
                    break;
                case (int)SYSTEMINFOR.tGfxFreq2:
                    break;
                case (int)SYSTEMINFOR.tFSB:
                    break;
                case (int)SYSTEMINFOR.tCPUVol:
                    str = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.tNBVol:
                    str = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.tSBVol:
                    // VDDP is offered only for the three listed CPU names, the same condition
                    // OC_HW_Item checks.
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.tDRAMVol:
                    str = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.tVTermVol:
                    break;
                case (int)SYSTEMINFOR.tVGFXVol:

                    break;
                case (int)SYSTEMINFOR.tDDRVREFVol:
                    str = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVol:
                    str = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.tAVCCIOVol:
                    str = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.tGTevdd10Vol:
                    str = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.tDDReferenceVol:
                    break;
                case (int)SYSTEMINFOR.tAUXIO3Vol:
                    break;
                case (int)SYSTEMINFOR.tGTVol:
                    break;
                case (int)SYSTEMINFOR.tCPUVolHW:
                    break;
                case (int)SYSTEMINFOR.tDRAMVolHW:
                    str = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.tNBVolHW:
                    str = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.tSBVolHW:
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.tVTermVolHW:
                    break;
                case (int)SYSTEMINFOR.tVGFXVolHW:
                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVolHW:
                    break;
                case (int)SYSTEMINFOR.tcbFanthreshold:
                    break;
                case (int)SYSTEMINFOR.bCPUFan:
                    str = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.bPumpFan:
                    str = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.bSYS1:
                    str = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.bSYS2:
                    str = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.bSYS3:
                    str = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.bSYS4:
                    str = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.iMemMode:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.bAdvMemMode:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.bAdvCPUCtrl:
                    str = (!(sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.tCPU:
                    str = "CPU";
                    break;
                case (int)SYSTEMINFOR.tCPU2:
                    break;
                case (int)SYSTEMINFOR.tSystem:
                    str = "System";
                    break;
                case (int)SYSTEMINFOR.tMOS:
                    str = "MOS";
                    break;
                case (int)SYSTEMINFOR.tPCH:
                    str = "PCH";
                    break;
                case (int)SYSTEMINFOR.tM2_1:
                    str = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.tM2_2:
                    str = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.BUSChipVendor:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.BUSChipMode:
                    break;
                case (int)SYSTEMINFOR.TOOLChipMode:
                    str = "Realtek";
                    break;
                case (int)SYSTEMINFOR.bFlexible:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.tMenu:
                    // Bit 7 of get_NewBios enables the menu item. Convert.ToByte throws
                    // OverflowException if the value does not fit in a byte, and that exception
                    // reaches the caller.
                    bvalue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = ((bvalue >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.bBIOSC2:
                    bvalue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 of get_NewFlag matters: masking with 0x40 and shifting right by 6
                    // yields 1 exactly when that bit is set.
                    bvalue &= 0x40;
                    str = ((bvalue >> 6) == 1) ? "1" : "";
                    break;
            }

            return str;
        }

        /// <summary>
        /// Returns the display name for an item. Voltage names and some temperature names come from
        /// WPF resources by key; fan names and the other sensor names are fixed text. FindResource
        /// throws when a key is missing and needs Application.Current, so this must run inside the
        /// WPF application. As in SystemInfor, an empty result means there is no label.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.tCPUVol:
                    str = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.tNBVol:
                    str = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.tSBVol:
                    // VDDP uses the same three-name condition as SystemInfor, so the label and the
                    // feature gate agree.
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.tDRAMVol:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.tVTermVol:
                    break;
                case (int)SYSTEMINFOR.tVGFXVol:

                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVol:
                    str = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)SYSTEMINFOR.tAVCCIOVol:
                    str = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)SYSTEMINFOR.tGTevdd10Vol:
                    str = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)SYSTEMINFOR.tDDReferenceVol:
                    break;
                case (int)SYSTEMINFOR.tAUXIO3Vol:
                    break;
                case (int)SYSTEMINFOR.tGTVol:
                    break;
                case (int)SYSTEMINFOR.tVNNVol:
                    break;
                case (int)SYSTEMINFOR.tCPUVolHW:
                    break;
                case (int)SYSTEMINFOR.tDRAMVolHW:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.tNBVolHW:
                    str = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.tSBVolHW:
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.tVTermVolHW:
                    break;
                case (int)SYSTEMINFOR.tVGFXVolHW:
                    break;
                case (int)SYSTEMINFOR.tDRAMVPPVolHW:
                    break;
                case (int)SYSTEMINFOR.bCPUFan:
                    str = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.bPumpFan:
                    str = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.bSYS1:
                    str = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.bSYS2:
                    str = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.bSYS3:
                    str = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.bSYS4:
                    str = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.tCPU:
                    str = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.tCPU2:
                    break;
                case (int)SYSTEMINFOR.tSystem:
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.tMOS:
                    str = "MOS";
                    break;
                case (int)SYSTEMINFOR.tPCH:
                    str = "PCH";
                    break;
                case (int)SYSTEMINFOR.tM2_1:
                    str = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.tM2_2:
                    str = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.tDDRVREFVol:
                    break;
                case (int)SYSTEMINFOR.tPCIE1:
                    break;
                case (int)SYSTEMINFOR.tPCIE2:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Value passed as the core argument to every READ_SMU call in this class.
        /// </summary>
        public enum __CORES
        {
            CORE0 = 3600000
        }
    }
}
