/*
 * Adapts the generic Mainboard contract to one AM4 board. It builds lookup tables of selectable
 * ratios and voltages, reads live values from the voltage regulator, SMBus, SMU registers, PCI
 * configuration space and Super I/O, and writes chosen settings back. The constructor fills the
 * inherited vt tables through buildTable, and every later call works by table index. getVolCount
 * turns a table into display strings, getVol maps a hardware reading to an index and a value,
 * setVol writes the entry at an index, and the warning methods compare entries with
 * VOLTAGE_THRESHOLD. Voltage values are stored multiplied by 100000, so 125000 is shown as 1.2500.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using CommandCenter.Class;
using CommandCenter.UPI;

using System.Threading.Tasks;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Keeps almost all of its state in inherited members: the vt tables, the cached m_ readings,
    /// read_INI and up9505. Its own fields are only GPUEngine, bBuildVol4 and thisLock. A voltage
    /// item is offered only when SystemInfor returns a non-empty label for it, and buildTable,
    /// getVol and setVol all check that label before touching hardware or tables.
    /// </summary>
    class MS7B84_2 : Mainboard
    {
        /// <summary>
        /// Warning bounds in the same scaled units as the vt voltage tables, apart from the FSB
        /// pair, which are plain MHz numbers. IsWarningLevel compares a table entry with an Upper
        /// member. getWarningLevel turns Upper and Lower members into table indexes by picking the
        /// entry with the smallest GetVoltageDiscount score against the bound.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 110, // 110 Mhz.
            FSB_Lower = 100, // 100 Mhz.

            // CPU core Voltage
            Vol1_Upper = 145000, // 1.450
            Vol1_Lower = 0, // 0.00V

            // CPU NB/SOC Voltage
            Vol2_Upper = 999999,
            Vol2_Lower = 0,

            // CPU VDDP voltage
            Vol3_Upper = 120000, // 1.200
            Vol3_Lower = 0,

            // DRAM voltage
            Vol4_Upper = 146000, // 1.460
            Vol4_Lower = 0,

            // CPU 1.8V voltage
            Vol5_Upper = 198000,    // 1.98
            Vol5_Lower = 0,

            /// <summary>
            /// CPU_VREG_V is the one single-rail voltage whose warning range uses both members.
            /// getWarningLevel maps each bound to a Vol6 index, and IsWarningLevel flags only
            /// entries strictly above 247100.
            /// </summary>
            Vol6_Upper = 247100, // 2.471
            Vol6_Lower = 110800, // 1.108
           
            /// <summary>
            /// Shared bounds for the four DDR VREF address and command channels and for the DDRRef5
            /// table. The DDRRef entries that buildRefVolTable produces span 43500 to 112500 in
            /// these same units.
            /// </summary>
            RefVol_Upper = 990000,
            RefVol_Lower = 10000,

            RefVol2_Upper = 81000, // 0.81 x 1.8 = 1.458v
            RefVol2_Lower = 0, // 0.00 x 1.8 = 0.000v

            RefVol3_Upper = 81000,  // 0.81 x 1.8 = 1.458v
            RefVol3_Lower = 0, // 0.00 x 1.8 = 0.000v

            RefVol4_Upper = 131000, // 1.31 x 1.8 = 2.358v
            RefVol4_Lower = 0, // 0.00 x 1.8 = 0.000v

            RefVol5_Upper = 136000, // 1.36 x 1.8 = 2.448v
            RefVol5_Lower = 0, // 0.00 x 1.8 = 0.000v

            RefVol6_Upper = 131000, // 1.31 x 1.8 = 2.358v
            RefVol6_Lower = 0, // 0.00 x 1.8 = 0.000v

            RefVol7_Upper = 121000, // 1.21 x 1.8 = 2.178v
            RefVol7_Lower = 0, // 0.00 x 1.8 = 0.000v

            RefVol8_Upper = 131000, // 1.31 x 1.8 = 2.358v
            RefVol8_Lower = 0, // 0.00 x 1.8 = 0.000v

            RefVol9_Upper = 116000, // 1.16 x 1.8 = 2.088v
            RefVol9_Lower = 0, // 0.00 x 1.8 = 0.000v

            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,
        };

        /// <summary>
        /// SMBus slave address and register pairs, cast to byte at each use. C# enums allow several
        /// members with one value, so for example VOL1_SLV and VOL2_SLV name the same device. The
        /// VDDP, DRAM and 1.8 V paths in getVol and setVol pass the decimal slave 38, which equals
        /// 0x26, the VOL3, VOL4 and VOL5 slave, with the matching register numbers.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,  // 210

            /// <summary>
            /// The VCore and NB/SOC regulator. SetVCore and SetNBVol use only the _SLV member and
            /// pass their own register numbers. setVol and getVol reach the same device through
            /// up9505 with 138 or 0x8A, both equal to this value.
            /// </summary>
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,

            VOL2_SLV = 0x8A,
            VOL2_PORT = 0xFF,

            VOL3_SLV = 0x26,
            VOL3_PORT = 0x01,

            VOL4_SLV = 0x26,
            VOL4_PORT = 0x03,

            VOL5_SLV = 0x26,
            VOL5_PORT = 0x02,

            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,

            /// <summary>
            /// DDR VREF channels one to four and channel six are read in getVol and written in
            /// setVol through these slave and register pairs.
            /// </summary>
            REFVOL1_SLV = 0x22,
            REFVOL1_PORT = 0x02,

            REFVOL2_SLV = 0x22,
            REFVOL2_PORT = 0x03,

            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x01,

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
            HW_MONITOR3 = 0x5A
        }
        /// <summary>
        /// The order of steps matters. read_INI and up9505 must exist before getVol or setVol run,
        /// and the tables must be filled before getVolCount, getVol or setVol index into them.
        /// Parallel.For runs buildTable for indexes 0 through 31, possibly several at once, and
        /// returns only after all of them have finished. As a result, SYSTEMINFOR members whose
        /// numeric value is 32 or more never get a table from this constructor, and the log lines
        /// can appear in any order.
        /// </summary>
        public MS7B84_2()
        {            
            // The config file holds the VOL/CPU flag. setVol writes that flag, and getVol checks
            // it to decide whether VCore comes from BIOS settings or straight from the regulator.
            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // The regulator helper wraps the SMBus service. All VCore and NB/SOC reads and writes
            // in this class go through it.
            this.up9505 = new uP9505(Class_MSISMBService);

            Parallel.For(0, 32, (int i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Only the low nibble of the CPU fan mode byte picks the CPU temperature source. For
            // example, a raw 0x32 masks to 0x02 and selects 145, and 0x08 selects 9. Any other
            // nibble leaves nCPUtemp unchanged.
            byte iFanSourceByte = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            byte iFanSource = (byte)(iFanSourceByte & 0x0F);
            switch (iFanSource)
            {
                case 0x02:
                    nCPUtemp = 145;
                    break;
                case 0x08:
                    nCPUtemp = 9;
                    break;
                default: break;
            }

            // Fixed channel settings for the system temperature and the first system fan, held in
            // base-class fields.
            nSystemp = 146;

            // System fan
            nSysFan1 = 192;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;

            // These defaults are stored for the first system fan; 0x3F is its default speed value.
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 0x3F;
        }




        /// <summary>
        /// Holds the GPU engine clock text. getVol copies it over its local string of the same name
        /// after calling getCMOSFunc. The text is parsed as a MHz figure only when it is non-empty
        /// and differs from the localized Auto text.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Returns a memory clock figure derived from blck and reports the matching multiplier
        /// through ratio. When CPU_Real_Name matches the first branch's name, the clock code comes
        /// from PCI configuration space; otherwise it comes from SMU registers. Two formulas are
        /// used: ratio * 2 * blck, and (ratio * 2 * 13333 + 5) * blck / 10000, which is roughly
        /// ratio * 2.6667 * blck. For example, with blck 100 code 0x18 gives 1600 and code 0x14
        /// gives 1333, half the speed named in each case comment.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int tRate = 0;

            // Bristol Ridge CPU
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // EAX of CPUID leaf 1 masked with 0xFF0FF0 keeps the model, family and extended
                // model fields and the low extended-family nibble. It drops the stepping and bits
                // 12 to 15, so every stepping of a part gives the same mask.
                uint[] m_CPUID = new uint[4];
                Class_MSICPUService.CPUID(ref m_CPUID, 1);
                int CPU_QCLK_state = 0;
                uint cpuid_mask;
                cpuid_mask = 0;
                if (m_CPUID != null)
                {
                    cpuid_mask = m_CPUID[0] & 0xFF0FF0;
                }
                // Masks other than the four listed leave the state at 0. In the retry below, state
                // 0 takes the same path as states 1, 3 and 4; only state 2 differs.
                if (cpuid_mask == 0x610F00) CPU_QCLK_state = 1;
                else if (cpuid_mask == 0x610F30) CPU_QCLK_state = 2;
                else if (cpuid_mask == 0x630F00 || cpuid_mask == 0x630F80) CPU_QCLK_state = 3;
                else if (cpuid_mask == 0x700F00) CPU_QCLK_state = 4;

                uint temp = 0;

                // Register 0x10C of device 24 function 1 is written back with its low three bits
                // cleared before the memory clock is read. The first read therefore always sees
                // the selection made by those bits being zero. The retry below sets some of those
                // bits again.
                temp = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C, false);
                temp = temp & 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, temp, false);


                uint Bank0_MemClkFreq = 0;

                // The low five bits of function 2 register 0x94 hold the clock code that the
                // switch below decodes.
                Bank0_MemClkFreq = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                Bank0_MemClkFreq = Bank0_MemClkFreq & 0x1F;

                // A zero code triggers one retry. State 2 sets bit 0 of the select register and
                // reads offset 0x194. Every other state sets bits 0 and 1 and rereads 0x94. temp
                // still holds the masked value here, so each OR starts from cleared low bits.
                if (Bank0_MemClkFreq == 0)
                {
                    // try again bank 1
                    if (CPU_QCLK_state == 2)
                    {
                        temp = temp | 0x1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, temp, false);
                        Bank0_MemClkFreq = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }
                    else
                    {
                        temp = temp | 0x3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, temp, false);
                        Bank0_MemClkFreq = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                    }
                    Bank0_MemClkFreq = Bank0_MemClkFreq & 0x1F;
                }

                
                // Each case sets both ratio and the clock. When the code matches no case, ratio
                // stays as the caller passed it and the result stays 0. Example: code 0x0A with
                // blck 100 gives (4 * 2 * 13333 + 5) * 100 / 10000 = 1066.69, which truncates to
                // 1066.
                try
                {
                    switch (Bank0_MemClkFreq)
                    {
                        case 0x02:  // 800
                            ratio = 1.0;
                            // With blck 100 this gives 1.0 * 2 * 10000 * 100 / 10000 = 200. The
                            // int cast truncates any fraction that a non-round blck produces.
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x04:  // 1333
                            ratio = 2.5;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x06:  // 1600
                            ratio = 4;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x0A:  // 2133
                            ratio = 4;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0E:  // 2666
                            ratio = 5;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x12:  // 3200
                            ratio = 8;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x16:  // 3733
                            ratio = 7;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x19:  // 4200  
                            ratio = 10.5;
                            // Fractional ratios also work with the whole-multiple formula: 10.5 *
                            // 2 * 100 = 2100 for blck 100.
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x1A:  // 4266
                            ratio = 8; 
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x1F:  // 4800
                            ratio = 12;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    tRate = 0;
                }
            }
            else
            {
                uint temp;

                temp = 0;
                // The low seven bits of SMU address 0x050200 give the clock code. If that reads
                // zero, the second address 0x150200 is tried once.
                temp = Class_MSICPUService.READ_SMU(0x050200, 0) & 0x7F;
                if (temp == 0)
                    temp = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;


                try
                {
                    // Each ratio is paired with its formula, so a ratio change without the
                    // matching formula change shifts the result. Example with blck 100: 0x29 uses
                    // ratio 10.25 and the thirds formula, giving 2733, while 0x2A uses ratio 14
                    // and the whole formula, giving 2800.
                    switch (temp)
                    {
                        case 0x14:  // 2666
                            ratio = 5;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x18:  // 3200
                            ratio = 8;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x1C:  // 3733
                            ratio = 7;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x20:  // 4266
                            ratio = 8;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x24:  // 4800
                            ratio = 12;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x28:  // 5333
                            ratio = 10;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x29:  // 5400
                            ratio = 10.25;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2A:  // 5600
                            ratio = 14;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x2B:  // 5733
                            ratio = 10.75;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2C:  // 5866
                            ratio = 11;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2D:  // 6000 
                            ratio = 15;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x2E:  // 6133
                            ratio = 11.5;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2F:  // 6266
                            ratio = 11.75;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x30:  // 6400
                            ratio = 16;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x31:  // 6533
                            ratio = 12.25;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x32:  // 6666
                            ratio = 12.5;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x33:  // 6800
                            ratio = 17;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x34:  // 6933
                            ratio = 13;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x35:  // 7066
                            ratio = 13.25;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x36:  // 7200
                            ratio = 18;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x37:  // 7333
                            ratio = 13.75;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x38:  // 7466
                            ratio = 14;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x39:  // 7600
                            ratio = 19;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x3A:  // 7733
                            ratio = 14.5;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3B:  // 7866
                            ratio = 14.75;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3C:  // 8000
                            ratio = 20;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x3D:  // 8133
                            ratio = 15.25;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3E:  // 8266
                            ratio = 15.5;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3F:  // 8400 
                            ratio = 21;
                            tRate = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        // Unlike the other branch, an unknown code here does not return 0. It
                        // reports ratio 8 and (8 * 2 * 13333 + 5) * blck / 10000, which is 2133
                        // for blck 100.
                        default: 
                            ratio = 8;
                            tRate = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    tRate = 0;
                }
            }

            // tRate is an int widened to float, so the result is always a whole number.
            return tRate;
        }

        // Bulid Table
        private void buildTable(int Vol)
        {
            // Called once per SYSTEMINFOR index from the constructor. Voltage tables are built
            // only when SystemInfor gives that item a label. With the labels in this class, VCore,
            // NB/SOC and DRAM tables are always built, VDDP depends on the CPU name check, and the
            // 1.8 V, VREG and VREF tables are not built. Ratio and FSB tables are filled by the
            // CPU object without a label check.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_Ratio:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    // The flag passed to the CPU object is true only when the Main_PN name,
                    // upper-cased, equals that fixed board string exactly.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)Mainboard.SYSTEMINFOR.Main_PN).ToUpper() == "Z68");
                    break;
                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VCore:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCore).Length > 0)
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.CPU_NB_SOC_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V).Length > 0)
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.CPU_VDDP_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VDDP_V).Length > 0)
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_V).Length > 0)
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_1P8_V).Length > 0)
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.CPU_VREG_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VREG_V).Length > 0)
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_ADDR_CHA:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA).Length > 0)
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_VDDP_VDDG:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_VDDP_VDDG).Length > 0)
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                    // Fifty threshold strings, from 100 rpm to 5000 rpm in steps of 100.
                    for (int i = 1; i <= 50; i++)
                        csFanThreshold.Add((i * 100).ToString() + " rpm");
                    break;
                // CPUFanSpeed and PCH_Fan both append to the single csFanCtl list, in descending
                // order. getVolCount copies that list for every fan item.
                case (int)SYSTEMINFOR.CPUFanSpeed:
                case (int)SYSTEMINFOR.PCH_Fan:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Rebuilds csItem from the table behind Vol and returns the table size, so list index i
        /// always matches the table index i used by getVol and setVol. Values are divided by 100000
        /// and printed with four decimals; for example, 125000 becomes 1.2500. Fan items copy
        /// csFanCtl but return 0, so their entries are only visible through csItem. Any other Vol
        /// clears csItem and returns 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iCount = 0;
            string strItem = "";
            switch (Vol)
            {
                // Ratio and FSB tables hold plain numbers and are printed unscaled, with one or
                // two decimals.
                case (int)Mainboard.SYSTEMINFOR.GPU_Ratio:
                    iCount = this.vt.GPURatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        strItem = string.Format("{0:0.0}", this.vt.GPURatio[i]);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPURatio:
                    iCount = this.vt.Multiplier.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        strItem = string.Format("{0:0.00}", this.vt.Multiplier[i]);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FSB:
                    iCount = this.vt.FSB.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        strItem = string.Format("{0:0.0}", this.vt.FSB[i]);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCore:
                    iCount = this.vt.Vol1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // Only the VCore, NB/SOC and DDRRef5 cases check for the -1 marker and
                        // show the localized Auto text in its place. The other tables are printed
                        // as numbers without that check.
                        if (this.vt.Vol1[i] == -1)
                            strItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = string.Format("{0:0.0000}", this.vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V:
                    iCount = this.vt.Vol2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (this.vt.Vol2[i] == -1)
                            strItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = string.Format("{0:0.0000}", this.vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_V:
                    iCount = this.vt.Vol3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        strItem = string.Format("{0:0.0000}", this.vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_V:
                    iCount = this.vt.Vol4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        strItem = string.Format("{0:0.0000}", this.vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_1P8_V:
                    iCount = this.vt.Vol5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        strItem = string.Format("{0:0.0000}", this.vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VREG_V:
                    iCount = this.vt.Vol6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        strItem = string.Format("{0:0.0000}", this.vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;
                // Nine VREF items share the single DDRRef table, so they always show the same
                // choices. Five of them also have a read path in getVol and a write path in
                // setVol.
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHA:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHB:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHB:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_DATA_VDDG_CHA:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CPU_INTF:
                case (int)Mainboard.SYSTEMINFOR.V_1P8_DDR:
                case (int)Mainboard.SYSTEMINFOR.DDR1_VREF:
                case (int)Mainboard.SYSTEMINFOR.V_1P35_DDR:
                    iCount = this.vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        strItem = string.Format("{0:0.0000}", this.vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_VDDP_VDDG:
                    iCount = this.vt.DDRRef5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (this.vt.DDRRef5[i] == -1)
                            strItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = string.Format("{0:0.0000}", this.vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUFanSpeed:
                case (int)Mainboard.SYSTEMINFOR.PCH_Fan:
                case (int)Mainboard.SYSTEMINFOR.SystemFan1:
                case (int)Mainboard.SYSTEMINFOR.SystemFan2:
                case (int)Mainboard.SYSTEMINFOR.SystemFan3:
                case (int)Mainboard.SYSTEMINFOR.SystemFan4:
                    // Fan entries come from csFanCtl, which buildTable fills.
                    for (int i = 0; i < this.csFanCtl.Count; i++)
                        csItem.Insert(i, this.csFanCtl[i]);
                    break;
            }

            return iCount;
        }

        /// <summary>
        /// Returns one item's current value divided by 100000. It sets pos1 to 0 first and then to
        /// the IndexOf result of a lookup, which can be -1 when a reading matches no entry. When
        /// bHWAction is false, no hardware is touched and the cached m_ field from the last
        /// hardware read is returned. Most register branches read a raw code, remap the one code
        /// that has no table entry, find that code in the ToSMBVal list and take the value at the
        /// same index.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float matchValue = 0;
            byte SMBVal = 0x00;
            int iRetry = 0;

            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.GPUCLOCK:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.GPUCLOCK) != "")
                    {
                        try
                        {
                            // The local string is passed to getCMOSFunc by reference and then
                            // replaced with the GPUEngine field, so the tests below see the
                            // field's value.
                            string GPUEngine = "";
                            int cmp = getCMOSFunc(2, ref GPUEngine, false);
                            GPUEngine = this.GPUEngine;
                            // A CMOS value of 0x7F, or below 1, skips the FID calculation.
                            // Otherwise the FID is bits 13 to 18 of the SMU register, offset by
                            // 0x10 and multiplied by the CPU clock, then divided by cmp * 25 and
                            // rounded. Example: FID 32 with a clock of 100 gives 4800. With cmp 8,
                            // 4800 * 10000 / 200 = 240000, and 240000 / 100 = 2400 is then
                            // multiplied by VOLT_UNIT.
                            if (cmp != 0x7F && cmp > 0)
                            {
                                uint[] m_CPUID = new uint[4];
                                Class_MSICPUService.CPUID(ref m_CPUID, 1);
                                int CPU_QCLK_state = 0;
                                uint cpuid_mask;
                                cpuid_mask = 0;
                                if (m_CPUID != null)
                                {
                                    cpuid_mask = m_CPUID[0] & 0xFF0FF0;
                                }
                                if (cpuid_mask == 0x610F00) CPU_QCLK_state = 1;
                                else if (cpuid_mask == 0x610F30) CPU_QCLK_state = 2;
                                else if (cpuid_mask == 0x630F00 || cpuid_mask == 0x630F80) CPU_QCLK_state = 3;
                                else if (cpuid_mask == 0x700F00) CPU_QCLK_state = 4;

                                uint reg_apu_frac = 0xC001400C;
                                uint FID = (Class_MSICPUService.READ_SMU(reg_apu_frac, 0) >> 13) & 0x3F;

                                float FIDMhz = (FID + 0x10) * (float)getCPUClock(true);
                                uint ForceFid = 0;

                                ForceFid = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;

                                // The int cast applies to FIDMhz alone, before the multiplication.
                                // Any fraction is dropped, and the rest of the calculation is
                                // integer arithmetic.
                                int iNEW_Freq = (int)FIDMhz * 10000 / (cmp * 25);

                                // Adds 100 when the last two digits are 50 or more, then drops
                                // them, which rounds to the nearest unit. For example, 240060
                                // becomes 2401.
                                if ((iNEW_Freq % 100) >= 50) iNEW_Freq += 100;
                                iNEW_Freq = iNEW_Freq / 100;
                                m_GPUFrequency = iNEW_Freq * VOLT_UNIT;
                            }
                            else if (!GPUEngine.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(GPUEngine))
                            {
                                // Strips the MHz suffix and scales by 100000. Text that does not
                                // parse throws, and the catch below turns that into 0.
                                GPUEngine = GPUEngine.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(GPUEngine) * 100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                        }
                        catch
                        {
                            // A failure in any of the three paths reports 0 instead of
                            // propagating.
                            m_GPUFrequency = 0;
                        }
                    }
                    matchValue = m_GPUFrequency;
                    break;
                // VCore has two sources. While the VOL/CPU config flag is not on: if Raven support
                // is set, the value comes from BIOS settings on the first call and is reused on
                // later calls; without Raven support it is -1 for Auto. Once setVol has written
                // the flag, every call reads the regulator directly.
                case (int)Mainboard.SYSTEMINFOR.VCore:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.VCore).Length > 0)
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            bool bRyzenBios = false;
                            // Records whether this call is the one that queries the BIOS. Only
                            // that call may retry the lookup with the value multiplied by ten.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if(bFirstGetVol)
                                {
                                    List<string> csList = new List<string>();
                                    bool bOSupport = false;
                                    bool bOSupport2 = false;
                                    bool bOSupport3 = false;
                                    bool bOSupport4 = false;
                                    bool bOSupport5 = false;
                                    bool bOSupport6 = false;
                                    bool bOSupport7 = false;

                                    string gcVal = "0";
                                    string gcVal2 = "0";
                                    string gcVal3 = "0";
                                    string gcVal4 = "0";
                                    string gcVal5 = "0";
                                    string gcVal6 = "0";
                                    string gcVal7 = "0";

                                    // The override setting is queried first. If the BIOS reports
                                    // it as supported, three further variants with indexes 2 to 4
                                    // are read. Otherwise the plain core voltage setting is read
                                    // with indexes 1 to 3. Join on the current thread with a
                                    // timeout just waits that long, leaving 50 or 100 ms gaps
                                    // between queries. Values that are not fetched stay at "0".
                                    gcVal4 = Class_MSIBIOSDataService.GetBIOSC(ref csList, "Override CPU Core Voltage", "Overclocking", ref bOSupport4, "", "", 1);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    if (bOSupport4)
                                    {
                                        gcVal5 = Class_MSIBIOSDataService.GetBIOSC(ref csList, "Override CPU Core Voltage", "Overclocking", ref bOSupport5, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        gcVal6 = Class_MSIBIOSDataService.GetBIOSC(ref csList, "Override CPU Core Voltage", "Overclocking", ref bOSupport6, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        gcVal7 = Class_MSIBIOSDataService.GetBIOSC(ref csList, "Override CPU Core Voltage", "Overclocking", ref bOSupport7, "false", "false", 4);
                                    }
                                    else
                                    {
                                        gcVal = Class_MSIBIOSDataService.GetBIOSC(ref csList, "CPU Core Voltage", "Overclocking", ref bOSupport, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        gcVal2 = Class_MSIBIOSDataService.GetBIOSC(ref csList, "CPU Core Voltage", "Overclocking", ref bOSupport2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        gcVal3 = Class_MSIBIOSDataService.GetBIOSC(ref csList, "CPU Core Voltage", "Overclocking", ref bOSupport3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }
                                    // The first result that is neither "0" nor "Auto" wins,
                                    // checked in order from gcVal to gcVal7, and is multiplied by
                                    // 10. If the setting is supported but every value is "0" or
                                    // "Auto", the regulator is read instead and the result is
                                    // snapped to the table.
                                    if (bOSupport || bOSupport2 || bOSupport3 || bOSupport4 || bOSupport5 || bOSupport6 || bOSupport7)
                                    {
                                        if (!gcVal.Equals("0") && !gcVal.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(gcVal) * 10L;
                                        else if (!gcVal2.Equals("0") && !gcVal2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(gcVal2) * 10L;
                                        else if (!gcVal3.Equals("0") && !gcVal3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(gcVal3) * 10L;
                                        else if (!gcVal4.Equals("0") && !gcVal4.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(gcVal4) * 10L;
                                        else if (!gcVal5.Equals("0") && !gcVal5.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(gcVal5) * 10L;
                                        else if (!gcVal6.Equals("0") && !gcVal6.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(gcVal6) * 10L;
                                        else if (!gcVal7.Equals("0") && !gcVal7.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(gcVal7) * 10L;
                                        else
                                            m_Vol1 = 0;

                                        if (m_Vol1 == 0) // If BIOS no value.
                                        {
                                            m_Vol1 = up9505.getVCoreVoltage(0x8A); // UP9505P@0x8A 
                                            bRyzenBios = true;
                                            
                                        }
                                    }
                                    else
                                    {
                                        // With no supported BIOS setting, the regulator is read. A
                                        // zero or negative reading becomes 0, and because Vol1 has
                                        // no 0 entry, pos1 ends up as -1.
                                        m_Vol1 = up9505.getVCoreVoltage(0x8A); // UP9505P@0x8A 
                                        if (m_Vol1 <= 0)
                                        {
                                            m_Vol1 = 0;
                                        }
                                        else
                                        {
                                            bRyzenBios = true;
                                        }
                                    }

                                    // Cleared so that later calls reuse m_Vol1 without querying
                                    // the BIOS again.
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;

                            if (bRyzenBios)
                            {
                                // Snaps the reading to the Vol1 entry with the smallest
                                // GetVoltageDiscount score and stores that entry, so the returned
                                // value is always one of the listed choices.
                                pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // BIOS values are looked up exactly. If the first lookup misses,
                                // the value is tried once more multiplied by ten. For example,
                                // 12500 becomes 125000, which is Vol1 index 29: the Auto entry at
                                // 0 plus 28 steps of 1250 above 90000.
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                if (bBIOSRead && (m_Vol1 > 0) && (pos1 < 0))
                                {
                                    m_Vol1 = m_Vol1 * 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                        }
                        else
                        {
                            // After setVol has set the flag, the regulator is the only source, and
                            // its reading is snapped to the table just as in the BIOS fallback.
                            m_Vol1 = up9505.getVCoreVoltage(0x8A);
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }

                    matchValue = m_Vol1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V).Length > 0)
                    {
                        // NB/SOC has no BIOS path. Each hardware read takes the regulator value
                        // and snaps it to the best-scoring Vol2 entry.
                        m_Vol2 = up9505.getNBVoltage(0x8A);
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    matchValue = m_Vol2;
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_V:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VDDP_V).Length > 0)
                    {
                        // Register 1 of slave 38 (0x26) holds the VDDP code. Code 0 has no
                        // Vol3ToSMBVal entry, so it is read as 0x80. That code is index 20 in the
                        // default table (value 105000) and index 5 in the alternate table (value
                        // 90000).
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                        if (SMBVal == 0x00)
                            SMBVal = 0x80;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    matchValue = m_Vol3;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DRAM_V:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_V).Length > 0)
                    {
                        // Register 3 of slave 0x26 holds the DRAM code. 0x80 is not among the Vol4
                        // codes, which run down from 170 or 171 to 129 and then up from 0. It is
                        // therefore treated as 0, the first code of the second segment, which maps
                        // to 122000 by default or 123000 with the alternate constants.
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                        if (SMBVal == 0x80)
                            SMBVal = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    matchValue = m_Vol4;
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_1P8_V:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_1P8_V).Length > 0)
                    {
                        // Register 2 of slave 0x26 holds the 1.8 V code. 0x80 is remapped to 0,
                        // the first code after 148 to 129, which maps to 180000.
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                        if (SMBVal == 0x80)
                            SMBVal = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    matchValue = m_Vol5;
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_VREG_V:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VREG_V).Length > 0)
                    {
                        // The Super I/O returns a position rather than a register code. After the
                        // range check it is used directly as the Vol6 index.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    matchValue = m_Vol6;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA).Length > 0)
                    {
                        // Each VREF channel reads its own slave and register pair. Code 0x40 (64)
                        // is the one gap between the DDRRef code ranges 63 to 0 and 65 to 79, so
                        // it is read as 0, which is index 63 with value 75000.
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        if (SMBVal == 0x40)
                            SMBVal = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol1 = this.vt.DDRRef[pos1];
                    }
                    matchValue = this.m_RefVol1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHA:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHA).Length > 0)
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                        if (SMBVal == 0x40)
                            SMBVal = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol2 = this.vt.DDRRef[pos1];
                    }
                    matchValue = this.m_RefVol2;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHB:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHB).Length > 0)
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (SMBVal == 0x40)
                            SMBVal = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol3 = this.vt.DDRRef[pos1];
                    }
                    matchValue = this.m_RefVol3;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHB:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHB).Length > 0)
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        if (SMBVal == 0x40)
                            SMBVal = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol4 = this.vt.DDRRef[pos1];
                    }
                    matchValue = this.m_RefVol4;
                    break;
                     
                // No hardware read happens here; the cached m_RefVol5 is returned.
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_VDDP_VDDG:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_VDDP_VDDG).Length > 0)
                    {
                    }
                    matchValue = this.m_RefVol5;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_DATA_VDDG_CHA:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_DATA_VDDG_CHA).Length > 0)
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (SMBVal == 0x40)
                            SMBVal = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(SMBVal);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol6 = this.vt.DDRRef[pos1];
                    }
                    matchValue = this.m_RefVol6;
                    break;

                // The temperature-style readings are multiplied by 100 before the shared division
                // by 100000, so each one is returned as the raw reading divided by 1000.
                case (int)Mainboard.SYSTEMINFOR.CPUTemperature:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.CPUTemperature).Length > 0)
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    matchValue = m_HWVol1 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MotherboardTemperature:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.MotherboardTemperature).Length > 0)
                    {
                        iRetry = 0;
                        // Retries while the reading is zero or negative, with at most seven reads:
                        // the break fires after the seventh read, once iRetry has reached 6. The
                        // last reading is kept even when it is still not positive.
                        do
                        {
                            // The reading is doubled before the loop test, so the retry condition
                            // checks the doubled value.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (iRetry > 5)
                                break;
                            iRetry++;
                        } while (m_HWVol2 <= 0);
                    }
                    matchValue = m_HWVol2 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MotherboardTemperature_Second:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.MotherboardTemperature_Second).Length > 0)
                    {
                        iRetry = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (iRetry > 5)
                                break;
                            iRetry++;
                        } while (m_HWVol3 <= 0);
                    }
                    matchValue = m_HWVol3 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.RAMTemperature:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.RAMTemperature).Length > 0)
                    {
                        iRetry = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (iRetry > 5)
                                break;
                            iRetry++;
                        } while (m_HWVol4 <= 0);
                    }
                    matchValue = m_HWVol4 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOS_Temperature:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.MOS_Temperature).Length > 0)
                    {
                        iRetry = 0;
                        do
                        {
                            // Reads channel 140, the same channel as
                            // MotherboardTemperature_Second. PCH_Temperature and T_SENSOR_2
                            // likewise both read channel 134.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (iRetry > 5)
                                break;
                            iRetry++;
                        } while (m_HWVol5 <= 0);
                    }
                    matchValue = m_HWVol5 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH_Temperature:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.PCH_Temperature).Length > 0)
                    {
                        iRetry = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (iRetry > 5)
                                break;
                            iRetry++;
                        } while (m_HWVol6 <= 0);
                    }
                    matchValue = m_HWVol6 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.T_SENSOR_2:
                    if (bHWAction && this.SystemInfor((int)Mainboard.SYSTEMINFOR.T_SENSOR_2).Length > 0)
                    {
                        iRetry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (iRetry > 5)
                                break;
                            iRetry++;
                        } while (m_HWVol7 <= 0);
                    }
                    matchValue = m_HWVol7 * 100;
                    break;
                default:
                    break;
            }
             
            // Every branch shares this final scaling; for example, a VCore value of 125000 returns
            // 1.25f.
            float matchValue_1 = matchValue / 100000f;
            return matchValue_1;
        }

        /// <summary>
        /// Returns the table index of each item's default as a double, or -1 when the item is not
        /// handled or the default is absent. For the tables built here the defaults are: VCore and
        /// NB/SOC at index 0 (Auto), VDDP at 20 (5 with the alternate constants), DRAM at 41, 1.8 V
        /// at 20, VREG at 200 and the DDR VREF channels at 63.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double dVolDef = -1;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.CPURatio:
                    dVolDef = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCore:
                    // -1 is the Auto entry that the build methods insert first.
                    dVolDef = vt.Vol1.IndexOf(-1);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V:
                    dVolDef = vt.Vol2.IndexOf(-1);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_V:
                    // VDDP and 1.8 V defaults are found by register code, while DRAM and VREG
                    // defaults are found by value.
                    dVolDef = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_V:
                    // 121000 is code 129 in the default DRAM table and code 130 in the alternate
                    // table, and both sit at index 41.
                    dVolDef = vt.Vol4.IndexOf(121000);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_1P8_V:
                    dVolDef = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VREG_V:
                    // 150000 is Vol6 index 200, where the (i - 200) term in buildVolTable6 is
                    // zero.
                    dVolDef = vt.Vol6.IndexOf(150000);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHA:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHB:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHB:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_DATA_VDDG_CHA:
                    // Code 0 is index 63 in DDRRefToSMBVal, and its value is 75000.
                    dVolDef = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_VDDP_VDDG:
                    dVolDef = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
            }
            return dVolDef;
        }

        /// <summary>
        /// Returns true when the entry at pos reaches the item's upper bound: &gt;= for VCore,
        /// NB/SOC, VDDP and DRAM, and strictly &gt; for the rest. FSB, the VDDG data channel and
        /// unlisted items always return false. pos is used as a list index without a check, so it
        /// must lie inside the table. Example: VCore index 45 holds 145000 and is the first flagged
        /// entry.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.FSB:
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCore:
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper) ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_V:
                     if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_V:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_1P8_V:
                    // From here on the bound is exclusive, so an entry equal to the upper value is
                    // not flagged.
                    if (vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VREG_V:
                    if (vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHA:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHB:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHB:
                    if (vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_VDDP_VDDG:
                    if (vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_DATA_VDDG_CHA:
                    ret = false;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Sets the index range that counts as normal. For most voltages minIndex is 0 and maxIndex
        /// is the entry with the smallest GetVoltageDiscount score against the upper bound.
        /// OrderBy(...).First() throws on an empty list, so a table must be built before its case
        /// is requested. Unlisted items leave both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.FSB:
                    // 100 and 110 are literals equal to FSB_Lower and FSB_Upper, so changing the
                    // enum does not move this range. When either value is missing from the FSB
                    // table, that end falls back to the first or last index.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCore:
                    // The chosen entry is cast to int and looked up again with IndexOf, which
                    // returns its first occurrence in Vol1.
                    int pos3 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    maxIndex = vt.Vol1.IndexOf(pos3) > -1 ? vt.Vol1.IndexOf(pos3) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V:
                    // NB/SOC reports a range of zero to zero.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_V:
                    // VDDP, DRAM and 1.8 V each take their maximum from their own upper bound:
                    // 120000, 146000 and 198000.
                    int pos1 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(pos1) > -1 ? vt.Vol3.IndexOf(pos1) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_V:
                    int pos2 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = vt.Vol4.IndexOf(pos2) > -1 ? vt.Vol4.IndexOf(pos2) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_1P8_V:
                    int pos4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(pos4) > -1 ? vt.Vol5.IndexOf(pos4) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VREG_V:
                    int pos5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(pos5) > -1 ? vt.Vol6.IndexOf(pos5) : 0;

                    // VREG also derives minIndex from Vol6_Lower, so both ends of its range come
                    // from the thresholds.
                    int pos6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    minIndex = vt.Vol6.IndexOf(pos6) > -1 ? vt.Vol6.IndexOf(pos6) : 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHA:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHB:
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHB:
                    // The four VREF address and command channels share the DDRRef table and the
                    // RefVol bounds, and each end is chosen by the same smallest-score rule.
                    int pos7 = (int)this.vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = this.vt.DDRRef.IndexOf(pos7) > -1 ? this.vt.DDRRef.IndexOf(pos7) : 0;

                    int pos8 = (int)this.vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    minIndex = this.vt.DDRRef.IndexOf(pos8) > -1 ? this.vt.DDRRef.IndexOf(pos8) : 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_VDDP_VDDG:
                    int pos9 = (int)this.vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = this.vt.DDRRef5.IndexOf(pos9) > -1 ? this.vt.DDRRef5.IndexOf(pos9) : 0;

                    int pos10 = (int)this.vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    minIndex = this.vt.DDRRef5.IndexOf(pos10) > -1 ? this.vt.DDRRef5.IndexOf(pos10) : 0;
                    break;
            }
            return;
        }
              
        /// <summary>
        /// Fills Vol1 with the -1 Auto marker followed by values from 90000 to 150000 in steps of
        /// 1250 (625 times an even i). That gives 49 values and 50 entries in all. The loop stops
        /// only when tmpVol equals the end value exactly, so both bounds must lie on the 1250 grid.
        /// </summary>
        private void buildVolTable1() // VCore
        {
            long vol_up = 90000;
            long vol_low = 150000;
            long tmpVol = 0;

            int i = 0;

            // Putting the marker first lets getVolDefault find it at index 0 and makes getVolCount
            // show Auto as the first choice.
            vt.Vol1.Add(-1);

            do
            {
                // 0.90000 + 0.00625 * i
                tmpVol = vol_up + 625 * i;
                vt.Vol1.Add(tmpVol);
                i = i + 2;
            } while (tmpVol != vol_low);
        }

        /// <summary>
        /// Uses the same scheme as buildVolTable1, from 90000 to 130000: the Auto marker plus 33
        /// values, 34 entries in all.
        /// </summary>
        private void buildVolTable2()
        {
            long vol_up = 90000;
            long vol_low = 130000;
            long tmpVol = 0;

            int i = 0;

            vt.Vol2.Add(-1);

            do
            {
                // 0.90000 + 0.00625 * i
                tmpVol = vol_up + 625 * i;
                vt.Vol2.Add(tmpVol);
                i = i + 2;
            } while (tmpVol != vol_low);
        }

        // For VDDP VDD
        private void buildVolTable3()
        {
            long A = 20;       /* SMB Value */
            long B = 1;       /* SMB Value */
            long C = 85000;
            long E = 104000;
            long F = 128;        /* SMB Value */
            long H = 173;      /* SMB Value */
            long I = 105000;
            long M = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                A = 5;       /* SMB Value */
                B = 1;       /* SMB Value */
                C = 85000;
                E = 89000;
                F = 128;        /* SMB Value */
                H = 188;      /* SMB Value */
                I = 90000;
                M = 150000;
            }

            for (int i = (int)A; i >= B; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // The multiplication runs before the long division, so the steps are exact
                // whenever the value span divides evenly by the code span, as it does for both
                // constant sets.
                vt.Vol3.Add(C + Math.Abs((i - A) * (E - C) / (B - A)));
            }

            for (int i = (int)F; i <= H; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(I + Math.Abs((i - F) * (M - I) / (H - F)));
            }
        }

        /// <summary>
        /// Guards buildVolTable4 and is set under thisLock, so the DRAM lists are appended only
        /// once even if buildTable reaches that case twice or from two threads.
        /// </summary>
        private bool bBuildVol4 = false;
        /// <summary>
        /// Lock object used only by buildVolTable4.
        /// </summary>
        private Object thisLock = new Object();
        // For Memory Voltage Length changed
        private void buildVolTable4()
        {
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;

                    // Default constants: codes 170 to 129 give 80000 to 121000 and codes 0 to 78
                    // give 122000 to 200000, at 1000 per code, 121 entries. The alternate set
                    // shifts the codes by one, so 171 to 129 give 80000 to 122000 and 0 to 77 give
                    // 123000 to 200000, again 121 entries.
                    long A = 170;       /* SMB Value */
                    long B = 129;       /* SMB Value */
                    long C = 80000;
                    long E = 121000;
                    long F = 0;        /* SMB Value */
                    long H = 78;      /* SMB Value */
                    long I = 122000;
                    long M = 200000;

                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                    {
                        A = 171;       /* SMB Value */
                        B = 129;       /* SMB Value */
                        C = 80000;
                        E = 122000;
                        F = 0;        /* SMB Value */
                        H = 77;      /* SMB Value */
                        I = 123000;
                        M = 200000;
                    }

                    for (int i = (int)A; i >= B; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(C + Math.Abs((i - A) * (E - C) / (B - A)));
                    }

                    for (int i = (int)F; i <= H; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(I + Math.Abs((i - F) * (M - I) / (H - F)));
                    }
                }
            }
        }

        // For 1P8
        private void buildVolTable5()
        {
            // Codes 148 down to 129 give 160000 to 179000, and codes 0 to 60 give 180000 to
            // 240000, at 1000 per code, 81 entries. The codes are stored as bytes.
            for (int i = 148; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // For codes below 148 both factors are negative, so the offset is positive. For
                // example, code 140 gives (-8 * 19000) / -19 = 8000, a value of 168000.
                vt.Vol5.Add(160000 + Math.Abs((i - 148) * 19000 / (129 - 148)));
            }
            for (int i = 0; i <= 60; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);

                // The (i - 0) and (60 - 0) terms reduce this to 180000 + 1000 * i, so code 60
                // gives 240000.
                vt.Vol5.Add(180000 + Math.Abs((i - 0) * (240000 - 180000) / (60 - 0)));
            }
        }

        // For VReg
        private void buildVolTable6()
        {
            // Builds 508 entries indexed by the Super I/O position. Each entry is ((i - 200) * 400
            // + 90000) * 5 / 3 with integer division; for example, i = 0 gives 16666, i = 200
            // gives 150000 and i = 507 gives 354666.
            for (int i = 0; i < 508; i++)
            {
                long voltage = ((i - 200) * 400L + 90000) * 5 / 3;
                
                vt.Vol6.Add(voltage);
            }
        }

        /// <summary>
        /// Codes 63 down to 0 give 43500 to 75000 in steps of 500, and codes 65 to 79 give 77500 to
        /// 112500 in steps of 2500, 79 entries in all. Code 64 is left out, which is why getVol
        /// treats a read of 0x40 as 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);

                // Example: code 10 gives 43500 + (-53 * 31500) / -63 = 43500 + 26500 = 70000.
                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * 31500 / (0 - 63)));
            }
            for (int i = 65; i <= 79; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);

                // Example: code 70 gives 77500 + 5 * 35000 / 14 = 90000.
                vt.DDRRef.Add(77500 + Math.Abs((i - 65) * 35000 / (79 - 65)));
            }
        }

        /// <summary>
        /// Adds nothing, so DDRRef5 and its code list receive no entries from this class.
        /// </summary>
        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes a VCore code straight to the regulator at VOL1_SLV. 0x5A is written to register
        /// 0x53 before the change and 0xFF after it. Register 0x00 is read back and rewritten with
        /// bit 5 (0x20) set for any pos above 0, or cleared with mask 0xDF for pos 0. setVol
        /// reaches VCore through up9505 instead.
        /// </summary>
        public void SetVCore(int pos) // 0x8A
        {
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);
            byte VoltageAddr = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            if (pos > 0)
                VoltageAddr |= 0x20;
            else
                VoltageAddr &= 0xDF;

            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, VoltageAddr);
            // pos 0 writes the fixed code 0x58; any other pos writes the code at that index of
            // Vol1ToSMBVal.
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x13, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);
        }
        /// <summary>
        /// Runs the same sequence as SetVCore on the same slave, using register 0x20 for the bit-5
        /// flag and register 0x32 for the code, taken from Vol2ToSMBVal or 0x58 for pos 0.
        /// </summary>
        public void SetNBVol(int pos) // 0x8A
        {
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5A);
            byte VoltageAddr = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                VoltageAddr |= 0x20;
            else
                VoltageAddr &= 0xDF;
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, VoltageAddr);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x32, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Writes the table entry at pos for one item, and only when SystemInfor labels that item.
        /// pos must be a valid index for that table. Register-based items write the code from the
        /// matching ToSMBVal list to the same slave and register that getVol reads, so the next
        /// hardware read finds the same index. VREG and VDDP_VDDG write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.VCore:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VCore).Length > 0)
                    {
                        // The table value is cast to int and passed to the regulator helper at 138
                        // (0x8A). At index 0 this is the -1 Auto marker.
                        int v1 = (int)vt.Vol1[pos];
                        up9505.setVCore(138, v1);
                        // Marks VCore as set by this tool in the config file. From then on, getVol
                        // ignores BIOS settings and reads the regulator.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V).Length > 0)
                    {
                        int v2 = (int)vt.Vol2[pos];
                        up9505.setNB(138, v2);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VDDP_V).Length > 0)
                        Class_MSISMBService.ByteWrite(38, 1, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_V).Length > 0)
                        Class_MSISMBService.ByteWrite(38, 3, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_1P8_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_1P8_V).Length > 0)
                        Class_MSISMBService.ByteWrite(38, 2, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VREG_V:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA).Length > 0)
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHA:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHA).Length > 0)
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHB:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHB).Length > 0)
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHB:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHB).Length > 0)
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_VDDP_VDDG:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_DATA_VDDG_CHA:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_VREF_DATA_VDDG_CHA).Length > 0)
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }
        
        /// <summary>
        /// Returns a label or flag for one item. An empty string means the item is not offered, and
        /// buildTable, getVol and setVol skip any voltage item that gets one. Several answers
        /// depend on CPU_Real_Name, the OS string or the board name sMB.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string gptinfo = "";
            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.CPU_Vendor:
                    gptinfo = "AMD";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Main_PN:
                    // Main_PN and BIOS_VENDER both return sMB; buildTable also compares this name
                    // when building the ratio table.
                    gptinfo = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH:
                    gptinfo = "AMD";
                    break;
                case (int)Mainboard.SYSTEMINFOR.BIOS_VENDER:
                    gptinfo = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON:
                    gptinfo = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SUPER_IO:
                    gptinfo = GetSuperIO();
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPURatio:
                    // CPU Ratio is offered only on 64-bit Windows 10 or Windows 7, and not when
                    // the CPU name or board name matches the excluded strings; all other cases
                    // return an empty string.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") ||
                        MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                    {
                        gptinfo = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || (sMB.Contains("A320"))) ? "" : "CPU Ratio";
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPUCLOCK:
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_VCore:
                    break;
                case (int)Mainboard.SYSTEMINFOR.FSB:
                    break;
                case (int)Mainboard.SYSTEMINFOR.VCore:
                    gptinfo = "CPU Core voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V:
                    gptinfo = "CPU NB/Soc voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_V:
                    // The VDDP label, and with it the VDDP table and its read and write paths,
                    // exists only for the three CPU names checked here.
                    gptinfo = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")) || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))) ? "CPU VDDP voltage" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_V:
                    gptinfo = "DRAM voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_1P8_V:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VREG_V:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF:
                    gptinfo = "DDR VREF";
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHA:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHB:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHB:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_VDDP_VDDG:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_DATA_VDDG_CHA:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUTemperature:
                    break;
                case (int)Mainboard.SYSTEMINFOR.MotherboardTemperature:
                    break;
                case (int)Mainboard.SYSTEMINFOR.MotherboardTemperature_Second:
                    break;
                case (int)Mainboard.SYSTEMINFOR.RAMTemperature:
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOS_Temperature:
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH_Temperature:
                    break;
                case (int)Mainboard.SYSTEMINFOR.T_SENSOR_2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_FAN:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUFanSpeed:
                    gptinfo = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH_Fan:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SystemFan1:
                    gptinfo = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SystemFan2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SystemFan3:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SystemFan4:
                    break;
                case (int)Mainboard.SYSTEMINFOR.VRMTemperature_Main:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SELECT_USB_DESCRIPTION:
                    // These items return the string "1" rather than a text label.
                    gptinfo = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SMART_FAN:
                    gptinfo = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CHASSIS_TYPE:
                    // The chassis item follows the same board and CPU name exclusions as CPU
                    // Ratio.
                    gptinfo = (sMB.Contains("A320") || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))) ? "" : "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON_VCC_35VSB:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON_AVCC:
                    gptinfo = "CPU";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON_VCC2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON_AVCC_1:
                    gptinfo = "System";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON_VCC2_1:
                    gptinfo = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.AUDIO:
                    gptinfo = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.INTERNAL_USB_POWER:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYSTEM_LOAD_USB:
                    gptinfo = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.AC_PWR_CONNECTION:
                    gptinfo = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.BIOS_Mode:
                    // Bit 7 of the BIOS byte is shifted down and masked. For example, 0x80 yields
                    // "1" and 0x7F yields an empty string.
                    byte uefi_bit = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    uefi_bit = (byte)((byte)(uefi_bit >> 7) & 0x01);
                    gptinfo = (uefi_bit == 1) ? "1"  : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON2_Type:
                    // Masking with 0x40 and shifting by 6 isolates bit 6, so for example 0x40 or
                    // 0xC0 yields "1" and 0x3F yields an empty string.
                    byte iMon = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    iMon &= 0x40;
                    gptinfo = (((byte)(iMon >> 6) & 0x01) == 1) ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_Eng_Clock:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUCLOCK:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_HTT:
                    break;
                case (int)Mainboard.SYSTEMINFOR.NBCLOCK:
                    break;
                case (int)Mainboard.SYSTEMINFOR.MemoryClk:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CPU_INTF:
                    break;
                case (int)Mainboard.SYSTEMINFOR.V_1P8_DDR:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR1_VREF:
                    break;
                case (int)Mainboard.SYSTEMINFOR.V_1P35_DDR:
                    break;
                default:
                    break;
            }
            return gptinfo;
        }

        /// <summary>
        /// Returns display names for overclocking and hardware-monitor items. Most come from the
        /// application's resource dictionary, so they follow the UI language, and FindResource
        /// throws when a key is missing. Fan names are fixed English strings, and unlisted items
        /// give an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string gptinfo = "";
            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.VCore:
                    gptinfo = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_NB_SOC_V:
                    gptinfo = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_V:
                    // VDDP gets a name under the same CPU name rule that SystemInfor applies.
                    gptinfo = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")) || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_V:
                    gptinfo = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_1P8_V:
                    gptinfo = (string)Application.Current.FindResource("m_CPU1P8_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VREG_V:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHA:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHA:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_ADDR_CHB:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CMD_CHB:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_VDDP_VDDG:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_DATA_VDDG_CHA:
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_CPU_INTF:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUTemperature:
                    break;
                case (int)Mainboard.SYSTEMINFOR.MotherboardTemperature:
                    break;
                case (int)Mainboard.SYSTEMINFOR.MotherboardTemperature_Second:
                    break;
                case (int)Mainboard.SYSTEMINFOR.RAMTemperature:
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOS_Temperature:
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH_Temperature:
                    break;
                case (int)Mainboard.SYSTEMINFOR.T_SENSOR_2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUFanSpeed:
                    gptinfo = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.PCH_Fan:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SystemFan1:
                    gptinfo = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SystemFan2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SystemFan3:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SystemFan4:
                    break;
                case (int)Mainboard.SYSTEMINFOR.VRMTemperature_Main:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON_AVCC:
                    gptinfo = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON_VCC2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON_AVCC_1:
                    gptinfo = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)Mainboard.SYSTEMINFOR.HWMON_VCC2_1:
                    break;
            }
            return gptinfo;
        }
    }
}
