/*
 * Implements one mainboard model on top of the Mainboard base. The constructor builds a table for
 * each SYSTEMINFOR index from 0 to 31, pairing display voltages with the raw register codes sent
 * through Class_MSISMBService, and also fills the fan-duty, threshold and ratio lists. getVolCount
 * turns a table into display strings, getVol reads the live register and maps its code back to a
 * table index and value, and setVol writes the code stored at a chosen index. SystemInfor labels
 * act as the feature switch: an empty label marks an item as unsupported, and the build, read and
 * write paths all skip it. Voltages are held as integers in 1/100000 V, so 125000 is shown as
 * 1.2500.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Model-specific subclass of Mainboard. Its tables live in inherited fields and are filled
    /// once by the constructor. Every later call (getVolCount, getVol, setVol, getVolDefault,
    /// getWarningLevel) indexes into those tables, so a position returned by one of these methods
    /// only means something against the same table the others use.
    /// </summary>
    internal class MS7A38_3 : Mainboard
    {
        #region Value

        /// <summary>
        /// getVol's iGPU_Frequency branch copies this field into setMode right after getCMOSFunc
        /// fills setMode, so this value decides whether that branch takes the parse-the-text path.
        /// It is private and nothing in this class assigns it, so it keeps its initial value.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Device addresses and register numbers passed to Class_MSISMBService, used as _SLV/_PORT
        /// pairs: the _SLV member is the first argument to ByteRead/ByteWrite and the _PORT member
        /// is the register. Several members share a value (VOL1_SLV and VOL2_SLV are both 0x40;
        /// VOL3_SLV and VOL4_SLV are both 0x26), which C# enums allow. Members are only ever cast
        /// to Byte, so the duplicates cause no ambiguity at the call sites.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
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
            HW_MONITOR3 = 0x5a
        }

        /// <summary>
        /// Limits in the same 1/100000 V units as the voltage tables, so Vol1_Upper 145000 displays
        /// as 1.4500. FSB_Upper and FSB_Lower equal the BCLK entries 110 and 100. IsWarningLevel
        /// compares a table entry against the _Upper value, and getWarningLevel ranks table entries
        /// against these limits with GetVoltageDiscount. Vol2_Upper (999999) lies above every entry
        /// buildVolTable2 produces, since that table tops out at 130000.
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
            RefVol_Upper = 990000,
            RefVol_Lower = 10000,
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
            RefVol10_Lower = 0
        }

        #endregion Value

        #region Constructor

        /// <summary>
        /// Builds all tables, then adjusts nCPUtemp from the CPU fan mode. read_INI must be set
        /// before getVol or setVol run, because their CPU_Vol paths read and write the VOL/CPU key
        /// through it.
        /// </summary>
        public MS7A38_3()
        {
            // The INI acts here only as a flag store. setVol writes VOL/CPU = on after a manual
            // Vcore write, and getVol checks that flag to choose between BIOS-derived values and
            // reading the voltage controller.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Calls buildTable for the integers 0 to 31, each cast to SYSTEMINFOR. The calls run
            // concurrently and in no fixed order, so the log lines can appear in any order. Only
            // SYSTEMINFOR values below 32 are built by this loop; a buildTable case for a larger
            // value is not reached from here.
            Parallel.For(0, 32, (i) =>
            {

                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                this.buildTable(i);
            });

            // Reads the fan mode for nCPUFan_Bank and keeps its low byte. The switch tests only
            // the low nibble, so 0x12 and 0x02 take the same case. Low nibble 0x02 sets nCPUtemp
            // to 145 and 0x08 sets it to 9; any other nibble leaves nCPUtemp at its inherited
            // value.
            var bank = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(this.nCPUFan_Bank);

            switch (bank & 0x0F)
            {
                case 0x02:
                    nCPUtemp = 145;
                    break;
                case 0x08:
                    nCPUtemp = 9;
                    break;
            }
        }

        #endregion Constructor

        #region Device Related

        /// <summary>
        /// Returns the memory frequency and passes the matching ratio back through ratio. When
        /// CPU_Real_Name contains the first family name tested, the code comes from PCI
        /// configuration registers as 5 bits; otherwise it comes from the SMU as 7 bits. Each code
        /// maps to a ratio and one of two formulas: ratio × 2 × blck, or (ratio × 2 × 13333 + 5) ×
        /// blck / 10000, truncated to int. With blck 100 and ratio 8, the first gives 1600 and the
        /// second gives 2133.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int m_DRAMFrequency = 0;
            // This branch identifies the CPU variant from CPUID, then reads the memory-clock code
            // from PCI configuration space instead of the SMU.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] cpuID = new uint[4];
                Class_MSICPUService.CPUID(ref cpuID, 0x00000001);
                int bristolmode = 0;
                uint processorid = 0;
                if (cpuID != null)
                {
                    // Masking the first word returned for CPUID leaf 1 with 0xFF0FF0 keeps bits
                    // 4–11 and 16–23 and drops bits 0–3 and 12–15. Processors that differ only in
                    // the dropped bits therefore compare equal below. If cpuID comes back null,
                    // processorid stays 0 and bristolmode stays 0.
                    processorid = cpuID[0] & 0xFF0FF0;
                }


                // Maps the masked signature to bristolmode: 0x610f00 gives 1, 0x610f30 gives 2,
                // 0x630f00 or 0x630f80 gives 3, 0x700f00 gives 4, and anything else leaves 0. Only
                // the value 2 changes behaviour below, where it picks register 0x194 over 0x94 on
                // the retry.
                if (processorid == 0x610f00) bristolmode = 1;
                else if (processorid == 0x610f30) bristolmode = 2;
                else if ((processorid == 0x630f00) || (processorid == 0x630f80)) bristolmode = 3;
                else if (processorid == 0x700f00) bristolmode = 4;


                uint temp_0000;
                // Reads register 0x10C at PCI location (0, 1, 24), keeps only bits 3–7 (the 0xF8
                // mask also clears everything above bit 7), and writes it back, so bits 0–2 are
                // zero before the code register is read. The masked value stays in temp_0000 and
                // is reused by the retry below.
                temp_0000 = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C, false);
                temp_0000 &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, temp_0000, false);
                uint temp_0001 = 0;

                // Reads register 0x94 at location (0, 2, 24) and keeps the low 5 bits. That gives
                // a code from 0 to 31, which picks the case in the switch below.
                temp_0001 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                temp_0001 &= 0x1F;



                // A zero code triggers one retry. Bits are set in register 0x10C (0x01 when
                // bristolmode is 2, 0x03 otherwise), then the code is read again, from 0x194 when
                // bristolmode is 2 or from 0x94 otherwise, and masked to 5 bits. If the retry also
                // yields 0, no case matches and the method returns 0.
                if (temp_0001 == 0)
                {
                    if (bristolmode == 2)
                    {
                        temp_0000 |= 0x01;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, temp_0000, false);
                        temp_0001 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }
                    else
                    {
                        temp_0000 |= 0x03;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, temp_0000, false);
                        temp_0001 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                    }

                    temp_0001 &= 0x1F;
                }

                try
                {
                    // An unlisted code falls to default, which leaves ratio as the caller passed
                    // it and returns 0. Example: code 0x12 sets ratio 8 and, with blck 100,
                    // returns 8 × 2 × 100 = 1600. Code 0x0E sets ratio 5 and returns (10 × 13333 +
                    // 5) × 100 / 10000 = 1333.35, truncated to 1333.
                    switch (temp_0001)
                    {
                        case 0x02:
                            ratio = 1;
                            // ratio × 2 × 10000 × blck / 10000 reduces to ratio × 2 × blck,
                            // because the two 10000 factors cancel.
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            // Example of the 13333 form: ratio 2.5 and blck 100 give (66665 + 5) ×
                            // 100 / 10000 = 666.7, and the Int32 cast truncates that to 666.
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x06:
                            ratio = 4;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x0A:
                            ratio = 4;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x0E:
                            ratio = 5;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x1A:
                            ratio = 8;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    // Any exception inside the switch yields 0. ratio may already hold the new
                    // value by then, since each case assigns it before computing the frequency.
                    m_DRAMFrequency = 0;
                }
            }
            else
            {
                uint temp_0001 = 0;


                // Reads SMU address 0x50200 with second argument 0 and keeps the low 7 bits (0 to
                // 127). A zero result is retried once at 0x150200. If that also gives 0, the
                // switch falls to its default case.
                temp_0001 = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;

                if (temp_0001 == 0)
                    temp_0001 = Class_MSICPUService.READ_SMU((uint)0x150200, 0) & 0x7F;

                try
                {
                    // Unlike the PCI branch, an unlisted code here still produces a value: default
                    // sets ratio 8 and uses the 13333 form, which gives 2133 at blck 100 ((16 ×
                    // 13333 + 5) × 100 / 10000 = 2133.33). Example of a listed code: 0x30 sets
                    // ratio 16 and uses the plain form, giving 16 × 2 × 100 = 3200.
                    switch (temp_0001)
                    {
                        case 0x14:
                            ratio = 5;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x18:
                            ratio = 8;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x1C:
                            ratio = 7;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x20:
                            ratio = 8;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x24:
                            ratio = 12;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x28:
                            ratio = 10;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2A:
                            ratio = 14;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x2B:
                            ratio = 10.75;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2C:
                            ratio = 11;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2D:
                            ratio = 15;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x2E:
                            ratio = 11.5;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2F:
                            ratio = 11.75;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x30:
                            ratio = 16;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x33:
                            ratio = 17;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x34:
                            ratio = 13;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x36:
                            ratio = 18;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x38:
                            ratio = 14;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x39:
                            ratio = 19;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x3A:
                            ratio = 14.5;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3C:
                            ratio = 20;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3F:
                            ratio = 21;
                            m_DRAMFrequency = (Int32)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        default:
                            ratio = 8;
                            m_DRAMFrequency = (Int32)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    m_DRAMFrequency = 0;
                }
            }
            return m_DRAMFrequency;
        }

        /// <summary>
        /// Fills csItem with the display strings for one setting and returns the size of the table
        /// behind it. csItem is cleared first, so the caller's previous contents are lost even for
        /// settings that add nothing. Entries are inserted in table order, so index i in csItem
        /// matches index i in the vt list and in its ToSMBVal list where one exists. That shared
        /// index is what setVol takes and what getVol returns through pos1.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();

            int Size = 0;
            string tempValue = "";

            // Settings with no case here, and the cases that only break, leave csItem empty and
            // return 0.
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.GPU_All_Ratio:
                    Size = vt.GPURatio.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        tempValue = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, tempValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Ratio:
                    Size = vt.Multiplier.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        tempValue = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, tempValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.BCLK:
                    Size = vt.FSB.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        tempValue = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, tempValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Vol:
                    Size = vt.Vol1.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        // -1 is the Auto entry that buildVolTable1 places at index 0, and it is
                        // shown as the localized m_Auto resource. Application.FindResource throws
                        // if that key is absent from the resources. Other values are divided by
                        // 100000.0, so 125000 becomes "1.2500".
                        if (vt.Vol1[i] == -1)
                            tempValue = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            tempValue = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);

                        csItem.Insert(i, tempValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_Vol:
                    Size = vt.Vol2.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            tempValue = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            tempValue = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);

                        csItem.Insert(i, tempValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDD_Vol:
                    Size = vt.Vol3.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        tempValue = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, tempValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.ChipSet_Vol:
                    Size = vt.Vol4.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        tempValue = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, tempValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_Vol:
                    Size = vt.Vol5.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        tempValue = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, tempValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_Vol:
                    Size = vt.Vol6.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        tempValue = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, tempValue);
                    }
                    break;
                // All nine reference items read vt.DDRRef, so they show the same 79 entries from
                // buildRefVolTable, "0.4350" through "1.1250". That list is built only under
                // CPU_DIMM_Vol, so if CPU_DIMM_Vol has an empty label, every one of these cases
                // returns 0.
                case (int) Mainboard.SYSTEMINFOR.CPU_DIMM_Vol:
                case (int) Mainboard.SYSTEMINFOR.CPU_ClBLT_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_Vol:
                case (int)Mainboard.SYSTEMINFOR.DDR_Vref:
                case (int)Mainboard.SYSTEMINFOR.MCH_Vtt:
                case (int)Mainboard.SYSTEMINFOR.Ext_HT_Core_Voltage:
                case (int) Mainboard.SYSTEMINFOR.DIMM_Channel_A1_Vref:
                case (int) Mainboard.SYSTEMINFOR.DIMM_Channel_B1_Vref:
                case (int)Mainboard.SYSTEMINFOR.DIMM_Channel_B2_Vref:
                    Size = vt.DDRRef.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        tempValue = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, tempValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iGPU_Vol:
                    Size = vt.DDRRef5.Count();
                    for (int i = 0; i < Size; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            tempValue = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            tempValue = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);

                        csItem.Insert(i, tempValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iGPU_Frequency:
                    break;
                // Each fan case copies csFanCtl into csItem. buildTable fills csFanCtl with "100",
                // "75", "50", "25" in that order.
                case (int)Mainboard.SYSTEMINFOR.CPU_Fan_1:
                    for (int i = 0; i < this.csFanCtl.Count; i++)
                        csItem.Insert(i, this.csFanCtl[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Fan_2:
                    for (int i = 0; i < this.csFanCtl.Count; i++)
                        csItem.Insert(i, this.csFanCtl[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYS_Peripheral_Fan_1:
                    for (int i = 0; i < this.csFanCtl.Count; i++)
                        csItem.Insert(i, this.csFanCtl[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYS_Peripheral_Fan_2:
                    for (int i = 0; i < this.csFanCtl.Count; i++)
                        csItem.Insert(i, this.csFanCtl[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYS_Peripheral_Fan_3:
                    for (int i = 0; i < this.csFanCtl.Count; i++)
                        csItem.Insert(i, this.csFanCtl[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYS_Peripheral_Fan_4:
                    for (int i = 0; i < this.csFanCtl.Count; i++)
                        csItem.Insert(i, this.csFanCtl[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.BIOS_Flashback:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_1:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_3:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_4:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_5:
                    break;
            }
            return Size;
        }

        /// <summary>
        /// Returns the current value of one setting in volts, which is the stored 1/100000 V figure
        /// divided by 100000. pos1 receives the table index that matched, so a caller can select
        /// that entry. Hardware is read only when bHWAction is true and SystemInfor gives the item
        /// a non-empty label; otherwise the cached m_ field is returned, so the cached values start
        /// out as whatever the base holds until a call with true refreshes them.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0, and several paths leave it there: cached reads, the NB_Vol Auto
            // branch and the HW_ readouts. It can also come back as -1 when IndexOf finds no
            // match. A 0 can therefore mean either the first entry or that nothing was looked up.
            pos1 = 0;
            Single value = 0;
            byte SMBValue = 0;

            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.iGPU_Frequency:
                    // m_GPUFrequency has three sources, tried in order. The first is a computed
                    // clock, used when getCMOSFunc returns a value other than 0x7F that is above
                    // 0. The second is a number parsed from setMode, and the third is
                    // getIGDFrequency. Any exception in these steps sets the value to 0.
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.iGPU_Frequency) != "")
                    {
                        try
                        {
                            string setMode = "";

                            // getCMOSFunc fills setMode and returns bTemp, but the next line
                            // overwrites setMode with GPUEngine. Only bTemp from this call is used
                            // afterwards.
                            int bTemp = getCMOSFunc((int)Mainboard.MSIOCTLACTION.iGPU_Change, ref setMode);

                            setMode = GPUEngine;

                            if (bTemp != 0x7f && bTemp > 0)
                            {
                                uint[] cpuID = new uint[4];
                                Class_MSICPUService.CPUID(ref cpuID, 0x00000001);
                                int bristolmode = 0;
                                uint processorid = 0;

                                if (cpuID != null)
                                {
                                    processorid = cpuID[0] & 0xFF0FF0;
                                }

                                if (processorid == 0x610f00) bristolmode = 1;
                                else if (processorid == 0x610f30) bristolmode = 2;
                                else if ((processorid == 0x630f00) || (processorid == 0x630f80)) bristolmode = 3;
                                else if (processorid == 0x700f00) bristolmode = 4;
                                else bristolmode = 0;

                                uint apuReg00_0 = 0xC001400C;
                                // Takes bits 13–18 of SMU register 0xC001400C (shift right by 13,
                                // mask with 0x3F) and adds 0x10 to form a multiplier; that
                                // multiplier times getCPUClock(true) gives tempIGPUFrequency. For
                                // example, a field value of 0x20 gives a multiplier of 0x30, which
                                // is 48.
                                uint apuReg00_1 = Class_MSICPUService.READ_SMU(apuReg00_0) >> (13) & 0x3f;
                                float tempIGPUFrequency = (float)(apuReg00_1 + 0x10) * (float)getCPUClock(true);


                                uint apuReg02_0 = 0;
                                {
                                    apuReg02_0 = (Class_MSICPUService.READ_SMU(0xC00160D8) & 0xFE000000) >> 25;
                                }
                                // Computes q = (int)tempIGPUFrequency × 10000 / (bTemp × 25) in
                                // integer math and adds 100 when q's last two digits are 50 or
                                // more. The next line divides by 100, so the result is q / 100
                                // rounded half up: q = 12345 gives 123, while q = 12367 becomes
                                // 12467 / 100 = 124. The int cast drops any fraction of
                                // tempIGPUFrequency first.
                                int gfxClock = ((((int)tempIGPUFrequency * 10000) / (bTemp * 25)) % 100 < 50) ? (((int)tempIGPUFrequency * 10000) / (bTemp * 25)) : ((((int)tempIGPUFrequency * 10000) / (bTemp * 25)) + 100);

                                gfxClock /= 100;
                                // VOLT_UNIT scales the whole-number clock into the stored form.
                                // The final division by 100000 at the end of getVol then applies
                                // to it, as it does to every other value.
                                m_GPUFrequency = (float)gfxClock * VOLT_UNIT;
                            }
                            else if (!setMode.Equals((string)System.Windows.Application.Current.FindResource("m_Auto")) && !String.IsNullOrEmpty(setMode))
                            {
                                // Text such as "800MHz" loses its unit and is scaled by 100000, so
                                // getVol's final division returns 800. float.Parse uses the
                                // current culture and throws on text it cannot read, and the catch
                                // below turns that into 0.
                                setMode = setMode.Replace("MHz", "");
                                m_GPUFrequency = (float.Parse(setMode)) * 100000;
                            }
                            else
                                m_GPUFrequency = (float)Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            m_GPUFrequency = (float)0.00;
                        }
                    }

                    value = m_GPUFrequency;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Vol) != "")
                    {

                        // If VOL/CPU in the INI is not "on", meaning setVol has recorded no manual
                        // Vcore write, the value comes from the BIOS settings or is -1 (Auto). If
                        // it is "on", the voltage controller itself is read.
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            // bBIOSRead records, before bFirstGetVol is cleared below, whether
                            // this call performs the BIOS read. It gates the ×10 retry further
                            // down, so that retry happens only on the reading call. Later calls
                            // reuse m_Vol1 as that call left it, including any ×10 already
                            // applied.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // The BIOS settings are read only while bFirstGetVol is true, and
                                // the flag is cleared after the read. When bSupportRaven is false,
                                // m_Vol1 becomes -1, which is index 0 in vt.Vol1.
                                if (bFirstGetVol == true)
                                {
                                    #region 7A38 Vcore Get Rule

                                    List<string> csTemp = new List<string>();
                                    bool isV6Protocol6 = false;
                                    bool isV6Protocol21 = false;
                                    bool isV6Protocol35 = false;
                                    bool isStd = false;
                                    string UnitStd = "0";
                                    string Unit6 = "0";
                                    string Unit21 = "0";
                                    string Unit9 = "0";
                                    string Unit18 = "0";
                                    string Unit27 = "0";
                                    string Unit36 = "0";

                                    //1.OC CPU Core Voltage [Override CPU Core Voltage]
                                    Unit9 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref isStd, "", "", 1);
                                    // Thread.CurrentThread.Join with a timeout blocks the calling
                                    // thread for that many milliseconds. With the pauses here, the
                                    // override path stalls for about 150 ms and the normal path
                                    // for about 350 ms, so the first CPU_Vol read is slow.
                                    Thread.CurrentThread.Join(50);
                                    // The first query's isStd result picks the path. When it is
                                    // true, items 2–4 of the override setting are read into
                                    // Unit18, Unit27 and Unit36. When it is false, items 1–3 of
                                    // the plain setting are read into UnitStd, Unit6 and Unit21.
                                    // Each call reports through its own ref flag, and all seven
                                    // strings start as "0".
                                    if (isStd == true) //Override mode
                                    {
                                        Unit18 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref isV6Protocol6, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        Unit27 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref isV6Protocol21, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        Unit36 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref isV6Protocol35, "false", "false", 4);
                                    }
                                    else //normal mode
                                    {
                                        UnitStd = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref isStd, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        Unit6 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref isV6Protocol6, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        Unit21 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref isV6Protocol21, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }

                                    //2.new CPU Core Voltage by BIOSCfg
                                    if (isStd == true || isV6Protocol6 == true || isV6Protocol21 == true || isV6Protocol35 == true)
                                    {
                                        // Takes the first string that is neither "0" nor "Auto",
                                        // checking UnitStd, Unit6, Unit21, Unit9, Unit18, Unit27
                                        // and Unit36 in that order, converts it with StringToInt
                                        // and multiplies by 10. On the override path the first
                                        // three stay "0", so Unit9 is used if it was set. If no
                                        // string qualifies, or no flag was set, m_Vol1 is 0; 0 is
                                        // not in vt.Vol1, so pos1 becomes -1.
                                        if (!UnitStd.Equals("0") && !UnitStd.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(UnitStd) * 10;
                                        else if (!Unit6.Equals("0") && !Unit6.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(Unit6) * 10;
                                        else if (!Unit21.Equals("0") && !Unit21.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(Unit21) * 10;

                                        else if (!Unit9.Equals("0") && !Unit9.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(Unit9) * 10;
                                        else if (!Unit18.Equals("0") && !Unit18.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(Unit18) * 10;
                                        else if (!Unit27.Equals("0") && !Unit27.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(Unit27) * 10;
                                        else if (!Unit36.Equals("0") && !Unit36.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(Unit36) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    #endregion
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;

                            // Looks the value up in vt.Vol1. On the BIOS-reading call, a positive
                            // value with no match is multiplied by 10 once more and looked up
                            // again. For example, if StringToInt returns 1250, the value becomes
                            // 12500, misses, then becomes 125000 and matches index 29 (90000 + 28
                            // × 1250, counting after the Auto entry at 0). m_Vol1 keeps the extra
                            // ×10 even when the second lookup also misses.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Manual mode reads register 0x00 of VOL1_SLV and tests bit 5 (0x20).
                            // SetVCore sets that bit for any pos above 0 and clears it for pos 0.
                            // A set bit means a fixed code sits in VOL1_PORT; that code is looked
                            // up in vt.Vol1ToSMBVal, and the same index in vt.Vol1 gives the
                            // voltage. A clear bit is reported as Auto: -1 at index 0.
                            SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                            // The assignment inside the condition leaves SMBValue holding only the
                            // masked bit, so the test is (value & 0x20) >> 5 == 1. SMBValue is
                            // then read again from the register before it is used.
                            if ((SMBValue = (Byte)(SMBValue & 0x20)) >> 5 == 1)
                            {
                                SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(SMBValue);
                                // A code with no table match gives pos1 = -1 and fails this bounds
                                // check, so m_Vol1 keeps its previous value.
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                {
                                    m_Vol1 = vt.Vol1[pos1];
                                }
                            }
                            else
                            {
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }

                    value = m_Vol1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.NB_Vol) != "")
                    {
                        // NB uses the same scheme as Vcore on the same device address: the bit-5
                        // flag lives in register 0x20 and the code in VOL2_PORT. In the Auto
                        // branch m_Vol2 becomes -1 and pos1 stays 0, which is also the Auto index
                        // in vt.Vol2.
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                        if ((SMBValue = (Byte)(SMBValue & 0x20)) >> 5 == 1)
                        {
                            SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            {
                                m_Vol2 = vt.Vol2[pos1];
                            }
                        }
                        else
                        {
                            m_Vol2 = -1;
                        }
                    }

                    value = m_Vol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDD_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VDD_Vol) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // A raw 0 is treated as 0x80 before the lookup. buildVolTable3 never
                        // stores code 0, and 0x80 is the first code of its upper range: 105000 by
                        // default, or 90000 for the other CPU family list. getVolDefault also
                        // picks 0x80 as the default.
                        if (SMBValue == 0)
                            SMBValue = 0x80;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                        {
                            m_Vol3 = vt.Vol3[pos1];
                        }
                    }

                    value = m_Vol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.ChipSet_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.ChipSet_Vol) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Same 0 to 0x80 substitution as VDD. In the table built by
                        // buildVolTable4, code 0x80 maps to 136000.
                        if (SMBValue == 0)
                            SMBValue = 0x80;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                        {
                            m_Vol4 = vt.Vol4[pos1];
                        }
                    }

                    value = m_Vol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_Vol) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // A raw 128 (0x80) is read as 0 before the lookup. buildVolTable5 stores
                        // codes 0x81–0x9F and 0x00–0x7F but not 0x80, and code 0 maps to 120000,
                        // the entry getVolDefault names.
                        if (SMBValue == 128)
                            SMBValue = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                        {
                            m_Vol5 = vt.Vol5[pos1];
                        }
                    }

                    value = m_Vol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.GPU_Vol) != "")
                    {
                        // The value returned by hw_getVRAM is used directly as the index into
                        // vt.Vol6, with no code table in between. In buildVolTable6, index 200
                        // holds 150000. An out-of-range result leaves m_Vol6 unchanged but is
                        // still returned in pos1.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                        {
                            m_Vol6 = vt.Vol6[pos1];
                        }
                    }

                    value = m_Vol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // buildRefVolTable skips code 64 (0x40), so a raw 0x40 is read as code 0,
                        // which maps to 75000 at index 63. The other reference reads below use the
                        // same table and the same substitution, each with its own device and
                        // register pair.
                        if (SMBValue == 0x40)
                            SMBValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }

                    value = m_RefVol1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_ClBLT_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_ClBLT_Vol) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (SMBValue == 0x40)
                            SMBValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }

                    value = m_RefVol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VDDP_Vol) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (SMBValue == 0x40)
                            SMBValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }

                    value = m_RefVol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_Vref:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_Vref) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (SMBValue == 0x40)
                            SMBValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }

                    value = m_RefVol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iGPU_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.iGPU_Vol) != "")
                    {
                    }

                    value = m_RefVol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MCH_Vtt:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.MCH_Vtt) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (SMBValue == 0x40)
                            SMBValue = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }

                    value = m_RefVol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.BIOS_Flashback:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Vcore1V:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.Vcore1V) != "")
                    {
                        // Vcore1V is read once from hw_GetnVolt(0x8B), with no retry loop like the
                        // HW_ cases below have.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    value = m_HWVol1 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_DRAM_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_DRAM_Vol) != "")
                    {

                        int j = 0;
                        // Reads until hw_GetnVolt returns a positive value, at most seven times: j
                        // runs 0 to 6, and the break fires after the read once j exceeds 5. If
                        // every read is zero or negative, the last reading is kept. The DRAM
                        // reading is doubled before it is stored, so a raw 600 becomes 1200, which
                        // getVol returns as 1200 × 100 / 100000 = 1.2.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (j > 5)
                            {
                                break;
                            }

                            j++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    value = m_HWVol2 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_NB_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_NB_Vol) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (j > 5)
                            {
                                 break;
                            }

                            j++;
                        }
                        while (m_HWVol3 <= 0);
                    }

                    value = m_HWVol3 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VDDP_Vol:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_VDDP_Vol) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (j > 5)
                            {
                                 break;
                            }

                            j++;
                        }
                        while (m_HWVol4 <= 0);
                    }

                    value = m_HWVol4 * 100;
                    break;
                case (int) Mainboard.SYSTEMINFOR.HW_Vol5:
                    if (bHWAction == true && SystemInfor((int) Mainboard.SYSTEMINFOR.HW_Vol5) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (j > 5)
                            {
                                 break;
                            }

                            j++;
                        }
                        while (m_HWVol5 <= 0);
                    }

                    value = m_HWVol5 * 100;
                    break;
                case (int) Mainboard.SYSTEMINFOR.HW_Vol6:
                    if (bHWAction == true && SystemInfor((int) Mainboard.SYSTEMINFOR.HW_Vol6) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (j > 5)
                            {
                                break;
                            }

                            j++;
                        }
                        while (m_HWVol6 <= 0);
                    }

                    value = m_HWVol6 * 100;
                    break;
                case (int) Mainboard.SYSTEMINFOR.HW_Vol7:
                    if (bHWAction == true && SystemInfor((int) Mainboard.SYSTEMINFOR.HW_Vol7) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (j > 5)
                            {
                                break;
                            }

                            j++;
                        }
                        while (m_HWVol7 <= 0);
                    }

                    value = m_HWVol7 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_1_Mode:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_2_Mode:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_3_Mode:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_4_Mode:
                    break;
                case (int)Mainboard.SYSTEMINFOR.ScanMB:
                    break;
            }

            // Every case ends with this division. A table value comes back in volts (125000
            // becomes 1.25), the Auto marker -1 comes back as -0.00001, and 0 means nothing has
            // been read or cached.
            return value / 100000;
        }

        /// <summary>
        /// Returns, as a double, the table index of each setting's default entry, or -1 when the
        /// setting has no default here or the value is missing from its table. The indexes line up
        /// with getVolCount's list. With the tables built in this class: CPU_Vol and NB_Vol give 0
        /// (Auto); CPU_VDD_Vol gives 20 (105000) or 5 (90000), depending on CPU family; ChipSet_Vol
        /// gives 41 (121000); DRAM_Vol gives 31 (120000); GPU_Vol gives 200 (150000); and the
        /// reference voltages give 63 (75000).
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;

            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.CPU_Ratio:
                    // The CPU's default ratio is looked up by value in vt.Multiplier, and a ratio
                    // absent from the table gives -1.
                    value = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case (int)Mainboard.SYSTEMINFOR.Sys_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Cool_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.BCLK:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Bus_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Vol:
                    value = vt.Vol1.IndexOf(-1);
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_Vol:
                    value = vt.Vol2.IndexOf(-1);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDD_Vol:
                    // CPU_VDD_Vol, DRAM_Vol and the reference items search the code lists instead
                    // of the voltage lists. Because the two lists are paired by index, the
                    // resulting position is also valid for the voltage list.
                    value = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.SYSTEMINFOR.ChipSet_Vol:
                    value = vt.Vol4.IndexOf(121000);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_Vol:
                    value = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_Vol:
                    value = vt.Vol6.IndexOf(150000);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_ClBLT_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_Vol:
                case (int)Mainboard.SYSTEMINFOR.DDR_Vref:
                case (int)Mainboard.SYSTEMINFOR.MCH_Vtt:
                    value = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iGPU_Vol:
                    value = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
            }

            return value;
        }

        /// <summary>
        /// Reports whether the entry at pos has reached the upper limit for its setting. pos must
        /// be a valid index into that setting's table. CPU_Vol, NB_Vol, CPU_VDD_Vol and ChipSet_Vol
        /// warn at or above the limit (&gt;=), while DRAM_Vol, GPU_Vol and the reference items warn
        /// only above it (&gt;). Example: in vt.Vol1, index 45 holds 145000 and warns, while index
        /// 44 holds 143750 and does not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool value = false;

            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.CPU_Ratio:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Sys_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Cool_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.BCLK:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Bus_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Vol:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        value = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_Vol:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        value = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDD_Vol:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        value = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.ChipSet_Vol:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        value = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_Vol:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        value = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_Vol:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        value = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_ClBLT_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_Vol:
                case (int)Mainboard.SYSTEMINFOR.DDR_Vref:
                    // These four items share vt.DDRRef, whose highest entry is 112500, well below
                    // RefVol_Upper (990000). With the table built here, they do not warn.
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        value = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iGPU_Vol:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        value = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MCH_Vtt:
                    value = false;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Returns through minIndex and maxIndex the index range for a setting; settings without a
        /// case leave both as the caller passed them. For a voltage table, maxIndex is the index of
        /// the entry ranked first when the table is ordered by GetVoltageDiscount(limit, entry);
        /// minIndex is found the same way where a lower limit is used, and is 0 otherwise. OrderBy
        /// is a stable sort, so ties keep table order, and IndexOf returns the first occurrence.
        /// First() throws InvalidOperationException on an empty table, for example when buildTable
        /// skipped an unlabelled item.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.CPU_Ratio:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Sys_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Cool_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.BCLK:
                    // BCLK uses the fixed values 100 and 110 in vt.FSB. If either value is
                    // missing, the range opens to the first or last entry respectively.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count() - 1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.Bus_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Vol:

                    {
                        // CPU_Vol, CPU_VDD_Vol and ChipSet_Vol take only maxIndex from their
                        // _Upper limit and fix minIndex at 0. NB_Vol sets both to 0.
                        var i = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();

                        if (vt.Vol1.IndexOf(i) > -1)
                            maxIndex = vt.Vol1.IndexOf(i);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }

                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_Vol:
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDD_Vol:
                    {
                        var i = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                        if (vt.Vol3.IndexOf(i) > -1)
                            maxIndex = vt.Vol3.IndexOf(i);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }

                    break;
                case (int)Mainboard.SYSTEMINFOR.ChipSet_Vol:
                    {
                        var i = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                        if (vt.Vol4.IndexOf(i) > -1)
                            maxIndex = vt.Vol4.IndexOf(i);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_Vol:
                    {
                        var i = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                        if (vt.Vol5.IndexOf(i) > -1)
                            maxIndex = vt.Vol5.IndexOf(i);
                        else
                            maxIndex = 0;

                        // DRAM_Vol and GPU_Vol also take minIndex from their _Lower limits (81000
                        // and 110800), ranked the same way as the upper bound.
                        i = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();

                        if (vt.Vol5.IndexOf(i) > -1)
                            minIndex = vt.Vol5.IndexOf(i);
                        else
                            minIndex = 0;

                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_Vol:
                    {
                        var i = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                        if (vt.Vol6.IndexOf(i) > -1)
                            maxIndex = vt.Vol6.IndexOf(i);
                        else
                            maxIndex = 0;

                        i = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();

                        if (vt.Vol6.IndexOf(i) > -1)
                            minIndex = vt.Vol6.IndexOf(i);
                        else
                            minIndex = 0;

                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_ClBLT_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_Vol:
                case (int)Mainboard.SYSTEMINFOR.DDR_Vref:
                    {
                        var i = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                        if (vt.DDRRef.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef.IndexOf(i);
                        else
                            maxIndex = 0;

                        i = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();

                        if (vt.DDRRef.IndexOf(i) > -1)
                            minIndex = vt.DDRRef.IndexOf(i);
                        else
                            minIndex = 0;

                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iGPU_Vol:
                    {
                        var i = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                        if (vt.DDRRef5.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(i);
                        else
                            maxIndex = 0;

                        i = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                        if (vt.DDRRef5.IndexOf(i) > -1)
                            minIndex = vt.DDRRef5.IndexOf(i);
                        else
                            minIndex = 0;
                    }
                    break;
            }
        }


        /// <summary>
        /// Builds the Vcore table. Index 0 is Auto (-1, paired with code 0xFF); after it come codes
        /// 0x68 down to 0x08 in steps of 2, which is 49 codes and 50 entries in all. Voltage rises
        /// linearly from 90000 at 0x68 to 150000 at 0x08, by 1250 per step of 2. Example: code 0x58
        /// is 16 below 0x68 and gives 90000 + 16 × 60000 / 96 = 100000 (1.0000). The two lists must
        /// keep the same length and order, because SetVCore writes vt.Vol1ToSMBVal[pos].
        /// </summary>
        private void buildVolTable1()
        {
            long start = 0x68;
            long end = 0x08;

            long startVol = 90000;
            long endVol = 150000;

            // The Auto entry must stay at index 0, because SetVCore handles pos 0 separately and
            // getVolDefault looks for -1.
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);

            for (int i = (int)start; i >= (int)end; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // Math.Abs makes the sign of (end − start) irrelevant. Each code's offset from
                // start is scaled by 60000 / 96 in 64-bit integer math, and since every offset is
                // even, each entry is an exact multiple of 1250.
                vt.Vol1.Add(startVol + Math.Abs((i - start) * (endVol - startVol) / (end - start)));
            }
        }

        /// <summary>
        /// NB table: Auto at index 0, then codes 0x68 down to 0x28 in steps of 2 (33 codes), mapped
        /// linearly from 90000 to 130000 in steps of 1250. Example: 0x48 is 0x20 below 0x68 and
        /// gives 90000 + 32 × 40000 / 64 = 110000.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);
            for (int i = (int) 0x68; i >= 0x28; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000 + Math.Abs(((Int64)i - 0x68) * 40000 / -0x40));
            }
        }

        /// <summary>
        /// VDD table in two code ranges: a low range that counts down and a high range that counts
        /// up from 0x80, with voltage stepping by 1000 across the seam. By default, 0x14 gives
        /// 85000 and 0x01 gives 104000, then 0x80 gives 105000 and 0xAD gives 150000, for 66
        /// entries. Code 0 is never stored, which is why getVol reads a 0 as 0x80.
        /// </summary>
        private void buildVolTable3()
        {
            long start = 0x14;
            long end = 0x01;

            long startVol = 85000;
            long endVol = 104000;

            // MidVol and MidEnd hold codes while midVol and midEnd hold voltages; the names differ
            // only in letter case.
            long MidVol = 0x80;
            long MidEnd = 0xAD;

            long midVol = 105000;
            long midEnd = 150000;

            // If either of the two name tests on CPU_Real_Name matches, a narrower low range and a
            // wider high range are used: 0x05 gives 85000 and 0x01 gives 89000, then 0x80 gives
            // 90000 and 0xBC gives 150000, still 66 entries. Any other name keeps the defaults set
            // above.
            if ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")))
            {
                start = 0x05;
                end = 0x01;

                startVol = 85000;
                endVol = 89000;

                MidVol = 0x80;
                MidEnd = 0xBC;

                midVol = 90000;
                midEnd = 150000;
            }

            // Low range: voltage = startVol + |(code − start) × (endVol − startVol) / (end −
            // start)|. With the defaults, code 0x0A gives 85000 + 10 × 19000 / 19 = 95000.
            for (int i = (int)start; i >= (int)end; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(startVol + Math.Abs(((Int64)i - start) * (endVol - startVol) / (end - start)));
            }

            // High range, the same linear rule starting from MidVol and midVol. With the defaults,
            // 0x90 gives 105000 + 16 × 45000 / 45 = 121000.
            for (int i = (int)MidVol; i <= (int)MidEnd; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(midVol + Math.Abs(((Int64)i - MidVol) * (midEnd - midVol) / (MidEnd - MidVol)));
            }
        }

        /// <summary>
        /// ChipSet table, which SystemInfor labels as DRAM voltage. Codes 0x38 down to 0x01 map to
        /// 80000 up to 135000 in steps of 1000, then codes 0x80 to 0x8E map to 136000 up to 150000,
        /// for 71 entries. Example: code 0x0F is 41 below 0x38 and gives 80000 + 41 × 55000 / 55 =
        /// 121000, the default getVolDefault finds at index 41. As in the VDD table, code 0 is
        /// absent and getVol reads it as 0x80.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0x38; i >= 0x01; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(80000 + Math.Abs(((Int64)i - 0x38) * 55000 / -0x37));
            }

            for (int i = 0x80; i <= 0x8E; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(136000 + Math.Abs(((Int64)i - 0x80) * 14000 / 0x0E));
            }
        }

        /// <summary>
        /// DRAM_Vol table. Codes 0x9F down to 0x81 (31 entries) rise from 78600 to 118600, then
        /// codes 0x00 to 0x7F (128 entries) rise from 120000 to 289300. Integer division truncates
        /// each entry: code 0x9E gives 78600 + 40000 / 30 = 79933, and code 0x01 gives 120000 +
        /// 169300 / 127 = 121333. Code 0x80 is not stored, which is why getVol reads it as 0.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0x9F; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(78600 + Math.Abs(((Int64)i - 0x9F) * 40000 / -0x1E));
            }

            for (int i = 0; i <= 0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(120000 + Math.Abs(((Int64)i) * 169300 / 127));
            }
        }

        /// <summary>
        /// GPU_Vol has no code list; the index is the value read from hw_getVRAM. Entry i is ((i −
        /// 200) × 400 + 90000) × 5 / 3 in int math, so i = 200 gives 150000, i = 0 gives 16666 and
        /// i = 507 gives 354666. Because of truncation, neighbouring entries differ by 666 or 667.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                long value = ((((i - 200) * 400) + 90000) * 5) / 3;
                vt.Vol6.Add(value);
            }
        }

        /// <summary>
        /// Fills the table or list for one SYSTEMINFOR value; the constructor calls it for 0–31.
        /// Voltage tables are built only when SystemInfor gives the item a non-empty label, so an
        /// unlabelled item keeps an empty table and getVolCount returns 0 for it. Only CPU_DIMM_Vol
        /// builds vt.DDRRef, which the other reference items also read.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (Int32)Mainboard.SYSTEMINFOR.iGPU_All_Ratio:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.CPU_Ratio:
                    // The second argument is true only when the model name, upper-cased, is
                    // exactly "Z68", so the value of sMB decides it.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, this.SystemInfor((Int32)Mainboard.SYSTEMINFOR.MotherBoard_Model_Name).ToUpper() == "Z68");
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.BCLK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.CPU_Vol:
                    if (SystemInfor((Int32)Mainboard.SYSTEMINFOR.CPU_Vol) != "")
                    {
                        buildVolTable1();
                    }
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.NB_Vol:
                    if (SystemInfor((Int32)Mainboard.SYSTEMINFOR.NB_Vol) != "")
                    {
                        buildVolTable2();
                    }
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.CPU_VDD_Vol:
                    if (SystemInfor((Int32)Mainboard.SYSTEMINFOR.CPU_VDD_Vol) != "")
                    {
                        buildVolTable3();
                    }
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.ChipSet_Vol:
                    if (SystemInfor((Int32)Mainboard.SYSTEMINFOR.ChipSet_Vol) != "")
                    {
                        buildVolTable4();
                    }
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.DRAM_Vol:
                    if (SystemInfor((Int32)Mainboard.SYSTEMINFOR.DRAM_Vol) != "")
                    {
                        buildVolTable5();
                    }
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.GPU_Vol:
                    if (SystemInfor((Int32)Mainboard.SYSTEMINFOR.GPU_Vol) != "")
                    {
                        buildVolTable6();
                    }
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol:
                    if (SystemInfor((Int32)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol) != "")
                    {
                        buildRefVolTable();
                    }
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.iGPU_Vol:
                    if (SystemInfor((Int32)Mainboard.SYSTEMINFOR.iGPU_Vol) != "")
                    {
                        buildRefVolTable5();
                    }
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.iGPU_Frequency:
                    break;
                // Both fan values fall through to the same four duty strings. csFanCtl therefore
                // receives those four entries once for each of the two values that the
                // constructor's loop reaches.
                case (Int32)Mainboard.SYSTEMINFOR.CPU_Fan_1:
                case (Int32)Mainboard.SYSTEMINFOR.CPU_Fan_2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.Fan_Threshold:
                    // Fifty thresholds from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int index = 1; index <= 50; index++)
                    {
                        string value = index * 100 + " rpm";
                        this.csFanThreshold.Add(value);
                    }
                    break;
            }
        }

        #region Device Action

        /// <summary>
        /// Shared reference-voltage table. Codes 63 down to 0 map to 43500 up to 75000 in steps of
        /// 500, then codes 65 to 79 map to 77500 up to 112500 in steps of 2500, for 79 entries.
        /// Code 64 (0x40) is skipped, which is why getVol reads 0x40 as 0. Example: code 79 gives
        /// 77500 + 14 × 35000 / 14 = 112500.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs(((Int64)i - 63) * 31500 / -63));
            }

            for (int i = 65; i <= 79; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs(((Int64)i - 65) * 35000 / 14));
            }
        }

        private void buildRefVolTable5()
        {

        }

        /// <summary>
        /// Writes a Vcore table index to the controller. pos 0 (Auto) clears bit 5 of register 0x00
        /// and writes 0x58 to VOL1_PORT; any other pos sets bit 5 and writes vt.Vol1ToSMBVal[pos].
        /// getVol tests bit 5 to tell Auto from a fixed code, so the flag and the code write must
        /// stay in step. pos must lie within the table.
        /// </summary>
        public void SetVCore(int pos)
        {
            // All controller writes happen between writing 0x5A and then 0xFF to register 0x53 of
            // device 0x40, the same address as VOL1_SLV. Keep that order, and put any new writes
            // to this controller inside the pair.
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);

            byte temp = (Byte)Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            // Register 0x00 is read, modified and written back, so only bit 5 changes; 0xDF is
            // every bit except 0x20.
            if (pos > 0)
                temp |= 0x20;
            else
                temp &= 0xDF;
            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, temp);

            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, pos == 0 ? (byte)0x58 : vt.Vol1ToSMBVal[pos]);


            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence as SetVCore, applied to NB: the bit-5 flag lives in register 0x20 instead
        /// of 0x00, the code goes to VOL2_PORT, and pos 0 again writes 0x58 with the flag cleared.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);

            byte temp = (Byte)Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                temp |= 0x20;
            else
                temp &= 0xDF;
            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, temp);

            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, pos == 0 ? (byte)0x58 : vt.Vol2ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Applies a table index to hardware for one setting, only when SystemInfor gives the item
        /// a label. pos indexes the code list built for that setting, the same index that
        /// getVolCount and getVol use. Only CPU_Vol records anything in the INI, so only Vcore
        /// switches getVol over to reading the controller afterwards. GPU_Vol and iGPU_Vol write
        /// nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.CPU_Vol:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_Vol) != "")
                    {
                        SetVCore(pos);
                        // Written after SetVCore, so the flag is set only once the register writes
                        // have returned without throwing.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_Vol:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.NB_Vol) != "")
                        SetNBVol(pos);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDD_Vol:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VDD_Vol) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.ChipSet_Vol:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.ChipSet_Vol) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_Vol:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_Vol) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_ClBLT_Vol:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_ClBLT_Vol) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_Vol:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_VDDP_Vol) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.DDR_Vref:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DDR_Vref) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iGPU_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.MCH_Vtt:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.MCH_Vtt) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        #endregion

        #region Info
        /// <summary>
        /// Returns a fixed label or flag for each item. An empty string means unsupported, and
        /// buildTable, getVol and setVol all rely on that to decide whether to act. Several results
        /// depend on CPU_Real_Name or the sMB model string, so they change with the installed CPU
        /// and the board name. Items with no case return an empty string, and index is not read.
        /// </summary>
        public override string SystemInfor(int info, Int32 index = 0)
        {
            string value = "";

            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.CPU_Company:
                    value = "AMD";
                    break;
                case (int)Mainboard.SYSTEMINFOR.MotherBoard_Model_Name:
                    value = this.sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.ChipSet_Company:
                    value = "AMD";
                    break;
                case (int)Mainboard.SYSTEMINFOR.ChipSet_Model_Name:
                    value = this.sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SuperIO:
                    value = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SuperIO_Model_Name:
                    value = this.GetSuperIO();
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Ratio:
                    // CPU Ratio is offered only when cs_OS contains one of the two 64-bit OS
                    // strings and neither the CPU-name test nor the board-name test matches.
                    // Otherwise the label stays empty.
                    if ((MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit")))
                        value = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Sys_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_Cool_Vol:
                case (int)Mainboard.SYSTEMINFOR.Bus_Vol:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Vol:
                    value = "CPU Core voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_Vol:
                    value = "CPU NB/Soc voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDD_Vol:
                    // VDD is offered only when CPU_Real_Name contains one of the three family
                    // names tested. For any other CPU the empty label stops buildTable from
                    // calling buildVolTable3, so VDD has no table.
                    value = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.ChipSet_Vol:
                    value = "DRAM voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_Vol:
                case (int)Mainboard.SYSTEMINFOR.GPU_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol:
                break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_Vref:
                    value = "DDR VREF";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_ClBLT_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_VDDP_Vol:
                case (int)Mainboard.SYSTEMINFOR.DDR_Vref:
                case (int)Mainboard.SYSTEMINFOR.MCH_Vtt:
                case (int)Mainboard.SYSTEMINFOR.DIMM_Channel_A1_Vref:
                case (int)Mainboard.SYSTEMINFOR.DIMM_Channel_B1_Vref:
                case (int)Mainboard.SYSTEMINFOR.DIMM_Channel_B2_Vref:
                case (int)Mainboard.SYSTEMINFOR.iGPU_Vol:
                case (int)Mainboard.SYSTEMINFOR.Vcore1V:
                case (int)Mainboard.SYSTEMINFOR.iGPU_Frequency:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_DRAM_Vol:
                    value = "DRAM voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_NB_Vol:
                    value = "CPU NB/Soc voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VDDP_Vol:
                    value = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_Vol5:
                case (int)Mainboard.SYSTEMINFOR.HW_Vol6:
                case (int)Mainboard.SYSTEMINFOR.HW_Vol7:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Fan_1:
                    value = "CPU fan 1";
                    break;
                case (Int32)Mainboard.SYSTEMINFOR.Fan_Threshold:
                case (Int32)Mainboard.SYSTEMINFOR.CPU_Fan_2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYS_Peripheral_Fan_1:
                    value = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYS_Peripheral_Fan_2:
                    value = "SYS fan 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_1:
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_2:
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_3:
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_4:
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_5:
                case (int)Mainboard.SYSTEMINFOR.ScanMB:
                    break;
                case (int)Mainboard.SYSTEMINFOR.USB_PS2_Enable:
                    value = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.XHCI:
                    value = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.TPM:
                    value = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Thermal_Workload:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Filter_Type_2:
                    value = "CPU";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Filter_Type_8:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Filter_Type_1:
                    value = "System";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Key_Animal:
                    value = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Realtek_Audio_Codec:
                    value = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Realtek_2x2_Lan:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Realtek_1x1_Lan:
                    value = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.EC:
                    value = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.New_BIOS_Flashback:
                    byte tmpValue;
                    // get_NewBios's value is converted to a byte and its top bit decides the
                    // result: values of 0x80 and above give "1". Convert.ToByte throws if the
                    // value cannot be converted to a byte.
                    tmpValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = ((tmpValue >> 7) == 1) ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Flashback_32_Mb:
                    byte switchFlag;
                    // Only bit 6 (0x40) of get_NewFlag is kept, so "1" means that bit is set.
                    switchFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    switchFlag &= (0x40);
                    value = ((switchFlag >> 6) == 1) ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.MEMORY_MANUAL:
                case (int)Mainboard.SYSTEMINFOR.MEMORY_AUTO:
                case (int)Mainboard.SYSTEMINFOR.Ks_Characteristic:
                case (int)Mainboard.SYSTEMINFOR.Stepping:
                case (int)Mainboard.SYSTEMINFOR.tCL:
                case (int)Mainboard.SYSTEMINFOR.tRCD:
                case (int)Mainboard.SYSTEMINFOR.tRP:
                case (int)Mainboard.SYSTEMINFOR.tRAS:
                case (int)Mainboard.SYSTEMINFOR.MIN_tRC:
                case (int)Mainboard.SYSTEMINFOR.Refresh_Period:
                case (int)Mainboard.SYSTEMINFOR.SPD:
                case (int)Mainboard.SYSTEMINFOR.tFAW:
                case (int)Mainboard.SYSTEMINFOR.tWR:
                case (int)Mainboard.SYSTEMINFOR.tCWL:
                case (int)Mainboard.SYSTEMINFOR.tWTR:
                case (int)Mainboard.SYSTEMINFOR.tRRDs:
                case (int)Mainboard.SYSTEMINFOR.Turn_On_Profile_settings:
                case (int)Mainboard.SYSTEMINFOR.tRTP:
                case (int)Mainboard.SYSTEMINFOR.Adv_influences_tREFI_Multiplier:
                case (int)Mainboard.SYSTEMINFOR.VDD_SPD:
                case (int)Mainboard.SYSTEMINFOR.tRRDl:
                case (int)Mainboard.SYSTEMINFOR.tRFC1:
                case (int)Mainboard.SYSTEMINFOR.tRFC2:
                case (int)Mainboard.SYSTEMINFOR.tRFC4:
                case (int)Mainboard.SYSTEMINFOR.Temp_controlled_Refresh:
                case (int)Mainboard.SYSTEMINFOR.Maximum_Activate_count:
                case (int)Mainboard.SYSTEMINFOR.tCKE:
                case (int)Mainboard.SYSTEMINFOR.MEMORY_DDR_5:
                    break;
            }

            return value;
        }

        /// <summary>
        /// Returns an item's display name, mostly from localized application resources, or an empty
        /// string for items without a name here. The VDDP entries apply the same CPU-name test as
        /// SystemInfor. Application.FindResource throws ResourceReferenceKeyNotFoundException if a
        /// key such as m_CPUCore_V is missing.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string value = "";

            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.CPU_Vol:
                    value = (string)System.Windows.Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_Vol:
                    value = (string)System.Windows.Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_VDD_Vol:
                    value = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ?
                        (string)System.Windows.Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.ChipSet_Vol:
                    value = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.DRAM_Vol:
                case (int)Mainboard.SYSTEMINFOR.GPU_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_DIMM_Vol:
                case (int)Mainboard.SYSTEMINFOR.CPU_ClBLT_Vol:
                case (int)Mainboard.SYSTEMINFOR.DDR_Vref:
                case (int)Mainboard.SYSTEMINFOR.MCH_Vtt:
                case (int)Mainboard.SYSTEMINFOR.iGPU_Vol:
                case (int)Mainboard.SYSTEMINFOR.Ext_HT_Core_Voltage:
                case (int)Mainboard.SYSTEMINFOR.Vcore1V:
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_DRAM_Vol:
                    value = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_NB_Vol:
                    value = (string)System.Windows.Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VDDP_Vol:
                    value = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ?
                        (string)System.Windows.Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_Vol5:
                case (int)Mainboard.SYSTEMINFOR.HW_Vol6:
                case (int)Mainboard.SYSTEMINFOR.HW_Vol7:
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Fan_1:
                    value = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_Fan_2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYS_Peripheral_Fan_1:
                    value = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SYS_Peripheral_Fan_2:
                    value = "SYS fan 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_1:
                case (int)Mainboard.SYSTEMINFOR.Smart_Fan_2:
                case (int)Mainboard.SYSTEMINFOR.Filter_Type_7:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Filter_Type_2:
                    value = (string)System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case (int)Mainboard.SYSTEMINFOR.Filter_Type_8:
                    break;
                case (int)Mainboard.SYSTEMINFOR.Filter_Type_1:
                    value = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case (int)Mainboard.SYSTEMINFOR.Key_Animal:
                    break;
            }

            return value;
        }
        #endregion

        #endregion
    }
}
