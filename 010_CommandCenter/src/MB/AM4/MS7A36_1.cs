/*
 * Board-specific hardware control for one AM4 mainboard: it builds lookup tables that pair SMBus
 * register codes with voltages, reads the current voltages, clocks and sensor values, and writes a
 * chosen table position back to a voltage regulator over SMBus. The constructor fills the tables
 * once through buildTable, and getVolCount, getVol, getVolDefault, IsWarningLevel, getWarningLevel
 * and setVol then address entries by position, so one position indexes both a value list and its
 * matching ToSMBVal code list. SystemInfor returns an empty string for items this class does not
 * handle, and most paths check it before touching hardware. Voltages are kept as integers scaled
 * by 100000 and divided back when formatted or returned. Setting the core voltage stores a flag in
 * an INI file, and from then on core-voltage reads come from the regulator instead of BIOS
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Management;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Fields used below but not declared here (vt, read_INI, sMB, CPU, csFanCtl, csFanThreshold,
    /// the m_ cached values, bFirstGetVol and the fan fields) are inherited, so the tables and
    /// cached readings are shared state for every override in this class.
    /// </summary>
    class MS7A36_1 : Mainboard
    {
        #region smb variable

        /// <summary>
        /// Each voltage channel is a pair: a _SLV member gives the SMBus slave address and the
        /// matching _PORT member gives the register on that device. Several channels share one
        /// slave address (VOL1 and VOL2 both use 0x40, VOL3 and VOL4 both use 0x26), which C#
        /// allows for enum members. getVol reads through these pairs and setVol writes through
        /// them.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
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
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Warning limits in the same scaled units as the voltage tables, so 145000 here is shown
        /// to the user as 1.4500. The FSB pair is cast to float and looked up directly in the FSB
        /// table. IsWarningLevel compares table entries only with the Upper members, while
        /// getWarningLevel uses both Upper and Lower to find boundary positions.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,            
            FSB_Lower = 100,

            /// <summary>
            /// With the Vol1 step of 1250 this value falls exactly on a table entry (90000 + 44 ×
            /// 1250). Counting the Auto entry at index 0, that entry is position 45, and
            /// IsWarningLevel flags it and every position after it.
            /// </summary>
            Vol1_Upper = 145000,
            Vol1_Lower = 0000,
            /// <summary>
            /// This is larger than the biggest Vol2 entry, which is 130000, so IsWarningLevel never
            /// flags a Vol2 position.
            /// </summary>
            Vol2_Upper = 999999,
            Vol2_Lower = 0000,
            Vol3_Upper = 120000,
            Vol3_Lower = 0000,
            Vol4_Upper = 146000,
            Vol4_Lower = 0000,
            Vol5_Upper = 180700,
            Vol5_Lower = 81000,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,

            RefVol_Upper = 990000,
            RefVol_Lower = 10000,
            RefVol2_Upper = 81000,
            RefVol2_Lower = 000,
            RefVol3_Upper = 81000,
            RefVol3_Lower = 000,
            RefVol4_Upper = 131000,
            RefVol4_Lower = 000,
            RefVol5_Upper = 136000,
            RefVol5_Lower = 000,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 000,
            RefVol7_Upper = 121000,
            RefVol7_Lower = 000,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 000,
            RefVol9_Upper = 116000,
            RefVol9_Lower = 000,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 000,
        }
        #endregion

        /// <summary>
        /// Text of an integrated-GPU clock read by getVol case 1. When it is empty or equals the
        /// localized Auto string, the frequency comes from getIGDFrequency instead of being parsed
        /// from this text.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Builds every lookup table and sets the fan and temperature fields for this board. The
        /// tables must exist before any get/set method runs, because those methods only index into
        /// them.
        /// </summary>
        public MS7A36_1()
        {
            byte fan = 0;

            // The INI file opened here holds the [VOL] CPU key. setVol writes "on" to it, and
            // getVol case 6 checks it to decide whether the core voltage comes from BIOS settings
            // or from the regulator.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Indexes 0 through 31 are built in parallel, in no fixed order and on pool threads.
            // Each index fills its own lists, so no table may depend on another one being built
            // first.
            Parallel.For(0, 32,
                i =>
                {
                    Class_LogMessage.WriteLog("Motherboard check table : " + ((SYSTEMINFOR)i).ToString(), false);
                    buildTable(i);
                });

            // Only the low nibble of the CPU fan mode is tested. Mode 0x02 and mode 0x08 each
            // select a different nCPUtemp value, and any other mode leaves nCPUtemp at its
            // inherited value.
            fan = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0x00);
            switch (fan & 0x0F)
            {
                case 0x02:
                    nCPUtemp = 145;
                    break;
                case 0x08:
                    nCPUtemp = 9;
                    break;
            }
            // The system fan fields are fixed for this board whatever the fan mode read above was.
            nSystemp = 146;
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 63;
        }

        /// <summary>
        /// Returns the memory clock as an integer converted to float and sets ratio to the memory
        /// ratio. Bristol CPUs read the ratio field from PCI configuration space of bus 0, device
        /// 0x18; other CPUs read it from SMU registers. The 5-bit (Bristol) or 7-bit (other) field
        /// selects a case, and each case uses one of two formulas scaled by blck. An unknown field
        /// on Bristol returns 0 and leaves ratio as the caller passed it. An unknown field on other
        /// CPUs falls back to ratio 8. Any exception returns 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int cpuRefratio = 0;
            uint[] info;
            int cpu_type = 0;
            uint cpu_model;
            uint udata;
            uint dctratio;

            // CPU_Real_Name is matched by substring, so any name containing "Bristol" takes this
            // PCI path.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                info = new uint[4];
                Class_MSICPUService.CPUID(ref info, 1);
                cpu_type = 0;
                cpu_model = 0;
                if (info != null)
                {
                    // Masking CPUID leaf 1 EAX with 0xFF0FF0 keeps the family and model bits and
                    // drops the stepping and reserved nibbles, so 0x610F31 becomes 0x610F30 and
                    // gives cpu_type 2.
                    cpu_model = info[0] & 0xFF0FF0;
                }

                // Of these types, only type 2 changes the behaviour below: it selects a different
                // select value and register offset for the fallback read.
                if (cpu_model == 0x610F00)
                    cpu_type = 1;
                else if (cpu_model == 0x610F30)
                    cpu_type = 2;
                else if (cpu_model == 0x630F00 || cpu_model == 0x630f80)
                    cpu_type = 3;
                else if (cpu_model == 0x700F00)
                    cpu_type = 4;

                // The low three bits of function 1 register 0x10C are cleared and written back
                // before function 2 register 0x94 is read. That read therefore always happens with
                // those select bits at zero.
                udata = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10C, false);
                udata &= 0xf8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, udata, false);
                dctratio = 0;
                dctratio = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                dctratio &= 0x1f;
                // A zero field means the first read gave nothing. The select bits are set to 1 for
                // cpu_type 2 or to 3 for every other type, and the read is repeated: from offset
                // 0x194 for type 2, or 0x94 again for the rest. The result is masked to 5 bits
                // again.
                if (dctratio == 0)
                {
                    if (cpu_type == 2)
                    {
                        udata |= 1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, udata, false);
                        dctratio = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x194, false);
                    }
                    else
                    {
                        udata |= 3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, udata, false);
                        dctratio = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                    }
                    dctratio &= 0x1F;
                }

                try
                {
                    // Two formulas are used. The "even" cases compute ratio × 2 × blck, so case
                    // 0x06 with blck 100 gives 4 × 2 × 100 = 800. The other cases use the integer
                    // 800000 / 60 = 13333, so the result is slightly lower than ratio × 2 × blck.
                    switch (dctratio)
                    {
                        case 0x02:
                            ratio = 1;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            // Worked example with blck 100: 2.5 × 2 × 13333 = 66665, plus 5 is
                            // 66670, times 100 divided by 10000 is 666.7, and the int cast
                            // truncates it to 666.
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x06:
                            ratio = 4;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x0A:
                            ratio = 4;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x0E:
                            ratio = 5;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x1a:
                            ratio = 8;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        // ratio is not assigned here, so the caller's ratio value survives an
                        // unrecognized Bristol field.
                        default:
                            cpuRefratio = 0;
                            break;
                    }
                }
                catch
                {
                    cpuRefratio = 0;
                }
            }
            else
            {
                dctratio = 0;
                // The 7-bit field is read from SMU address 0x50200 first. Only when it is zero is
                // the address 0x150200 tried.
                dctratio = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                if (dctratio == 0)
                    dctratio = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;

                try
                {
                    switch (dctratio)
                    {
                        case 0x14:
                            ratio = 5;
                            // 8000000 / 600 is also integer division and gives the same 13333 as
                            // 800000 / 60, so this case matches the other non-even cases. With
                            // blck 100 and ratio 5 it gives 1333.
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (8000000 / 600) + 5) * blck) / 10000);
                            break;
                        case 0x18:
                            ratio = 8;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x1c:
                            ratio = 7;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x20:
                            ratio = 8;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x24:
                            ratio = 12;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x28:
                            ratio = 10;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x2a:
                            ratio = 14;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x2b:
                            ratio = 10.75;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x2c:
                            ratio = 11;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x2d:
                            ratio = 15;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x2e:
                            ratio = 11.5;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x2f:
                            ratio = 11.75;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x30:
                            ratio = 16;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x33:
                            ratio = 17;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x34:
                            ratio = 13;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x36:
                            ratio = 18;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x38:
                            ratio = 14;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x39:
                            ratio = 19;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x3a:
                            ratio = 14.5;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x3c:
                            ratio = 20;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x3d:
                            ratio = 15.25;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x3e:
                            ratio = 15;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                        case 0x3f:
                            ratio = 21;
                            cpuRefratio = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        // An unlisted non-Bristol field still produces a value. It uses ratio 8
                        // with the 13333 formula, so blck 100 gives (8 × 2 × 13333 + 5) × 100 /
                        // 10000 = 2133.33, truncated to 2133.
                        default:
                            ratio = 8;
                            cpuRefratio = (int)Convert.ToDouble(((ratio * 2 * (800000 / 60) + 5) * blck) / 10000);
                            break;
                    }
                }
                catch
                {
                    cpuRefratio = 0;
                }
            }

            // cpuRefratio is an int, so the float that is returned never has a fractional part.
            return cpuRefratio;
        }

        /// <summary>
        /// Fills csItem with the display strings for one item's table and returns the number of
        /// table entries. Index i of csItem lines up with index i of the table, so a list selection
        /// can be passed straight to setVol or compared with the pos1 that getVol reports. Unknown
        /// items return 0 and leave csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // The list is cleared first, so each Insert(i, ...) below lands at the end and behaves
            // like Add.
            csItem.Clear();

            int nCount = 0;
            string str = "";
            // Ratio and FSB tables are formatted as they are stored. Voltage tables are divided by
            // 100000, so the entry 121000 shows as "1.2100".
            switch (Vol)
            {
                case 0:
                    nCount = vt.GPURatio.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case 4:
                    nCount = vt.Multiplier.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Add(str);
                    }
                    break;
                case 5:
                    nCount = vt.FSB.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Add(str);
                    }
                    break;
                case 6:
                    nCount = vt.Vol1.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // A stored -1 marks the Auto entry. It is shown with the localized
                        // "m_Auto" resource instead of a number. FindResource throws if that key
                        // is missing.
                        if (vt.Vol1[i] == -1) str = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else str = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 7:
                    nCount = vt.Vol2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.Vol2[i] == -1) str = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else str = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 8:
                    nCount = vt.Vol3.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 9:
                    nCount = vt.Vol4.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 10:
                    nCount = vt.Vol5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 11:
                    nCount = vt.Vol6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                // All of these items share the single DDRRef table, so they always show the same
                // choices.
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case 21:
                    nCount = vt.DDRRef5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1) str = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else str = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                // Fan items copy the four percentage strings built in buildTable. nCount is not
                // updated for them, so the method returns 0 even though csItem holds those
                // entries.
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                default:
                    break;
            }

            return nCount;
        }

        /// <summary>
        /// Returns one current value divided by 100000, and sets pos1 to that value's table
        /// position when a table applies. With bHWAction false no hardware is read: the cached m_
        /// field for the item is returned and pos1 stays 0. With bHWAction true the value is read
        /// fresh and cached. If the read code is not found in its table, the cached value stays
        /// unchanged and pos1 becomes -1.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset first, so items that never look up a table report position 0.
            pos1 = 0;
            float curValue = 0;
            byte data = 0;
            string str;
            int memClock;
            uint[] info = new uint[4];
            int cpumodel;
            uint cpumod;
            uint busspeedctr;
            float busspeedcore;
            uint xcorefiddiv;

            int tmpVal;

            bool auto1, auto2, auto3, auto6, auto7, auto8, auto9;
            string strVal1, strVal2, strVal3, strVal6, strVal7, strVal8, strVal9;

            switch (Vol)
            {
                // Case 1 computes an integrated-GPU frequency into m_GPUFrequency. Any exception
                // along the way stores 0 instead.
                case 1:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(1) != "")
                            {
                                try
                                {
                                    str = "";
                                    // getCMOSFunc item 2 supplies a memory clock code. The values
                                    // 0 and 0x7F skip the SMU calculation and use the text or
                                    // driver fallback instead.
                                    memClock = getCMOSFunc(2, ref str);
                                    str = GPUEngine;

                                    if (memClock > 0 && memClock != 0x7F)
                                    {
                                        info = new uint[4];
                                        Class_MSICPUService.CPUID(ref info, 1);
                                        cpumodel = 0;
                                        cpumod = 0;
                                        if (info != null)
                                        {
                                            cpumod = info[0] & 0xFF0FF0;
                                        }

                                        if (cpumod == 0x610F00)
                                            cpumodel = 1;
                                        else if (cpumod == 0x610F30)
                                            cpumodel = 2;
                                        else if (cpumod == 0x630F00 || cpumod == 0x630F80)
                                            cpumodel = 3;
                                        else if (cpumod == 0x700F00)
                                            cpumodel = 4;
                                        else
                                            cpumodel = 0;

                                        // Bits 13 to 18 of the SMU register are extracted, and
                                        // 0x10 is added to them before multiplying by the CPU
                                        // clock. A field of 0x14 gives (20 + 16) ×
                                        // getCPUClock(true).
                                        busspeedctr = Class_MSICPUService.READ_SMU(0xC001400C, 0);
                                        busspeedctr = (busspeedctr >> 13) & 0x3F;
                                        busspeedcore = (busspeedctr + 0x10) * (float)getCPUClock(true);

                                        xcorefiddiv = 0;
                                        xcorefiddiv = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;

                                        // The quotient is kept with two extra decimal digits and
                                        // then rounded half up. With busspeedcore 3700 and
                                        // memClock 45, 37000000 / 1125 = 32888. Its last two
                                        // digits, 88, are at least 50, so 100 is added, and
                                        // dividing by 100 gives 329.
                                        tmpVal = (int)(((int)busspeedcore * 10000) / (int)(memClock * 25));
                                        if ((tmpVal % 100) >= 50)
                                            tmpVal += 100;

                                        tmpVal /= 100;

                                        // The rounded value is scaled by Mainboard.VOLT_UNIT. The
                                        // final division by 100000 at the end of the method turns
                                        // it back into the display value.
                                        m_GPUFrequency = tmpVal * Mainboard.VOLT_UNIT;
                                    }
                                    else
                                    {
                                        // A text value such as "1100MHz" has the unit removed and
                                        // is parsed to 1100, then stored as 1100 × 100000. Empty
                                        // text or the Auto text uses getIGDFrequency instead. A
                                        // text value that cannot be parsed as a number throws and
                                        // leads to 0.
                                        if (!str.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(str))
                                        {
                                            str = str.Replace("MHz", "");
                                            m_GPUFrequency = float.Parse(str) * 100000;
                                        }
                                        else
                                            m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                                    }
                                }
                                catch
                                {
                                    m_GPUFrequency = 0;
                                }
                            }
                        }
                        curValue = m_GPUFrequency;
                    }
                    break;
                // The core voltage has two sources. Until setVol has written [VOL] CPU=on, it
                // comes from BIOS settings (on Raven-capable systems) or is reported as Auto.
                // After that, it is read back from the regulator at VOL1_SLV.
                case 6://cpu voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(6) != "")
                        {
                            if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                            {
                                // bFirstGetVol is copied before the BIOS block clears it, so the
                                // lookup retry after the block still knows whether this call just
                                // read the BIOS.
                                bool bBIOSRead = bFirstGetVol;
                                // On systems without bSupportRaven, m_Vol1 becomes -1 (Auto), and
                                // the IndexOf below then returns position 0.
                                if (MOTHERBOARD_VARIABLE.bSupportRaven == true)
                                {
                                    // BIOS settings are queried only on the first call. Later
                                    // calls reuse the m_Vol1 that this first call stored.
                                    if (bFirstGetVol == true)
                                    {
                                        List<string> csBuf = new List<string>();

                                        auto1 = false; auto2 = false; auto3 = false; auto6 = false; auto7 = false; auto8 = false; auto9 = false;
                                        strVal1 = "0";
                                        strVal2 = "0";
                                        strVal3 = "0";
                                        strVal6 = "0";
                                        strVal7 = "0";
                                        strVal8 = "0";
                                        strVal9 = "0";

                                        // Slot 1 of the override setting decides which group is
                                        // queried. If it reports auto6, slots 2 to 4 of the
                                        // override setting are read. Otherwise slots 1 to 3 of the
                                        // plain core-voltage setting are read.
                                        strVal6 = Class_MSIBIOSDataService.GetBIOSC(ref csBuf, "Override CPU Core Voltage", "Overclocking", ref auto6, "", "", 1);
                                        // Join on the current thread with a timeout only waits out
                                        // that time, which spaces the successive BIOS queries 50
                                        // ms apart (100 ms in the other group).
                                        Thread.CurrentThread.Join(50);
                                        if (auto6)
                                        {
                                            strVal7 = Class_MSIBIOSDataService.GetBIOSC(ref csBuf, "Override CPU Core Voltage", "Overclocking", ref auto7, "false", "false", 2);
                                            Thread.CurrentThread.Join(50);
                                            strVal8 = Class_MSIBIOSDataService.GetBIOSC(ref csBuf, "Override CPU Core Voltage", "Overclocking", ref auto8, "false", "false", 3);
                                            Thread.CurrentThread.Join(50);
                                            strVal9 = Class_MSIBIOSDataService.GetBIOSC(ref csBuf, "Override CPU Core Voltage", "Overclocking", ref auto9, "false", "false", 4);
                                        }
                                        else
                                        {
                                            strVal1 = Class_MSIBIOSDataService.GetBIOSC(ref csBuf, "CPU Core Voltage", "Overclocking", ref auto1, "", "", 1);
                                            Thread.CurrentThread.Join(100);
                                            strVal2 = Class_MSIBIOSDataService.GetBIOSC(ref csBuf, "CPU Core Voltage", "Overclocking", ref auto2, "false", "false", 2);
                                            Thread.CurrentThread.Join(100);
                                            strVal3 = Class_MSIBIOSDataService.GetBIOSC(ref csBuf, "CPU Core Voltage", "Overclocking", ref auto3, "false", "false", 3);
                                            Thread.CurrentThread.Join(100);
                                        }

                                        // The value is taken only when at least one auto flag came
                                        // back true. The first string that is neither "0" nor
                                        // "Auto", checked in the order 1, 2, 3, 6, 7, 8, 9, is
                                        // converted and multiplied by 10. If every flag is false
                                        // or every string is empty of a value, the result is 0.
                                        if (auto1 == true || auto2 == true || auto3 == true ||
                                            auto6 == true || auto7 == true || auto8 == true || auto9 == true)
                                        {
                                            if (strVal1.Equals("0") == false && strVal1.Equals("Auto") == false)
                                                m_Vol1 = (Int64)Class_LogMessage.StringToInt(strVal1) * 10;
                                            else if (strVal2.Equals("0") == false && strVal2.Equals("Auto") == false)
                                                m_Vol1 = (Int64)Class_LogMessage.StringToInt(strVal2) * 10;
                                            else if (strVal3.Equals("0") == false && strVal3.Equals("Auto") == false)
                                                m_Vol1 = (Int64)Class_LogMessage.StringToInt(strVal3) * 10;
                                            else if (strVal6.Equals("0") == false && strVal6.Equals("Auto") == false)
                                                m_Vol1 = (Int64)Class_LogMessage.StringToInt(strVal6) * 10;
                                            else if (strVal7.Equals("0") == false && strVal7.Equals("Auto") == false)
                                                m_Vol1 = (Int64)Class_LogMessage.StringToInt(strVal7) * 10;
                                            else if (strVal8.Equals("0") == false && strVal8.Equals("Auto") == false)
                                                m_Vol1 = (Int64)Class_LogMessage.StringToInt(strVal8) * 10;
                                            else if (strVal9.Equals("0") == false && strVal9.Equals("Auto") == false)
                                                m_Vol1 = (Int64)Class_LogMessage.StringToInt(strVal9) * 10;
                                            else
                                                m_Vol1 = 0;
                                        }
                                        else
                                        {
                                            m_Vol1 = 0;
                                        }
                                        // Clearing the flag here keeps later calls from querying
                                        // the BIOS again, even when the value found was 0.
                                        bFirstGetVol = false;
                                    }
                                }
                                else
                                    m_Vol1 = -1;

                                // A BIOS value that misses the table gets one more try at ten
                                // times its size. If StringToInt turns "1200" into 1200, the first
                                // lookup of 12000 fails and 120000 is found at position 25.
                                // Because m_Vol1 itself is multiplied, later calls find it
                                // directly without the retry.
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                                {
                                    m_Vol1 *= 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                            else
                            {
                                // Bit 5 of register 0 on the core regulator is the override flag
                                // that SetVCore sets or clears. When it is set, register 0x13
                                // holds a code that is mapped back to a voltage through
                                // Vol1ToSMBVal.
                                data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                                // The assignment inside the condition keeps only bit 5 in data,
                                // and shifting right by 5 tests it. The value of data after this
                                // test is not used.
                                if ((data = (byte)(data & 0x20)) >> 5 == 0x01)
                                {
                                    data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                    pos1 = vt.Vol1ToSMBVal.IndexOf(data);
                                    // The range check keeps a code found in Vol1ToSMBVal from
                                    // indexing past the end of Vol1. The two lists are built in
                                    // step, so a valid code always has a matching voltage.
                                    if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                        m_Vol1 = vt.Vol1[pos1];
                                }
                                else
                                {
                                    // With the override bit clear, the core voltage is reported as
                                    // Auto, and pos1 becomes the index of -1, which is 0.
                                    m_Vol1 = -1;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                        }
                    }
                    curValue = m_Vol1;
                    break;
                case 7:
                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            // This works like the core voltage case, but the override flag is bit
                            // 5 of register 0x20 and the code is read from register 0x32. When the
                            // bit is clear, pos1 stays at its reset value 0, which is the Auto
                            // entry of Vol2.
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                            if ((data = (byte)(data & 0x20)) >> 5 == 0x01)
                            {
                                data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                                pos1 = vt.Vol2ToSMBVal.IndexOf(data);
                                if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                    m_Vol2 = vt.Vol2[pos1];
                            }
                            else
                                m_Vol2 = -1;
                        }
                    }
                    curValue = m_Vol2;

                    break;
                case 8:
                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // A raw 0 is not in Vol3ToSMBVal. It is treated as code 128, which is
                            // the first code of the upper range and also the entry getVolDefault
                            // reports as the default.
                            if (data == 0) data = 128;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(data);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    curValue = m_Vol3;

                    break;
                case 9:
                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // Code 128 (0x80) lies between the two Vol4 ranges and is not in the
                            // table. It is mapped to code 0, whose entry is 136000.
                            if (data == 128) data = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(data);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    curValue = m_Vol4;

                    break;
                case 10:
                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            // Like Vol4, code 128 is not in Vol5ToSMBVal and is mapped to 0. Code
                            // 0 is the entry for 120000 at position 31.
                            if (data == 128) data = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(data);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count)
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    curValue = m_Vol5;

                    break;
                case 11:
                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {
                            // The Super I/O returns a position directly instead of a register
                            // code. The range check keeps it inside the 508-entry Vol6 table.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    curValue = m_Vol6;

                    break;
                case 17:
                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            // Code 0x40 is the gap between the two DDRRef ranges and is not in the
                            // table. It is mapped to code 0 (75000, position 63), the same entry
                            // getVolDefault returns for these items.
                            if (data == 0x40)
                                data = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    curValue = m_RefVol1;

                    break;
                case 18:
                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (data == 0x40)
                                data = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    }
                    curValue = m_RefVol2;

                    break;
                case 19:
                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (data == 0x40)
                                data = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    }
                    curValue = m_RefVol3;

                    break;
                case 20:
                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (data == 0x40)
                                data = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    curValue = m_RefVol4;

                    break;
                case 21:
                    if (bHWAction)
                    {
                        if (SystemInfor(21) != "")
                        {
                        }
                    }
                    // No hardware is read for this item, so only the cached m_RefVol5 is returned.
                    curValue = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction)
                    {
                        if (SystemInfor(22) != "")
                        {
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (data == 0x40)
                                data = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }
                    curValue = m_RefVol6;

                    break;
                case 42:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(42) != "")
                                m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                        curValue = m_HWVol1 * 100;
                    }
                    break;
                case 43:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(43) != "")
                            {
                                int acc = 0;
                                // The read is retried while the result is not positive. The break
                                // fires only once acc is above 5, so at most seven reads happen,
                                // and the last value read is kept even if it is still zero or
                                // negative.
                                do
                                {
                                    // This channel's reading is doubled before it is cached,
                                    // unlike the other Super I/O channels.
                                    m_HWVol2 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D)) * 2;
                                    if (acc > 5)
                                    {
                                        break;
                                    }
                                    acc++;
                                } while (m_HWVol2 <= 0);
                            }

                        }
                        curValue = m_HWVol2 * 100;
                    }
                    break;
                case 44:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(44) != "")
                            {
                                int acc = 0;
                                do
                                {
                                    m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                    if (acc > 5)
                                    {
                                        break;
                                    }
                                    acc++;
                                } while (m_HWVol3 <= 0);
                            }

                        }
                        curValue = m_HWVol3 * 100;
                    }
                    break;
                case 45:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(45) != "")
                            {
                                int acc = 0;
                                do
                                {
                                    m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                    if (acc > 5)
                                    {
                                        break;
                                    }
                                    acc++;
                                } while (m_HWVol4 <= 0);
                            }

                        }
                        curValue = m_HWVol4 * 100;
                    }
                    break;
                case 46:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(46) != "")
                            {
                                int acc = 0;
                                do
                                {
                                    m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                    if (acc > 5)
                                    {
                                        break;
                                    }
                                    acc++;
                                } while (m_HWVol5 <= 0);
                            }

                        }
                        curValue = m_HWVol5 * 100;
                    }
                    break;
                case 47:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(47) != "")
                            {
                                int acc = 0;
                                do {
                                    m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (acc > 5)
                                    {
                                        break;
                                    }
                                    acc++;
                                } while (m_HWVol6 <= 0);
                            }

                        }
                        curValue = m_HWVol6 * 100;
                    }
                    break;
                case 48:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(48) != "")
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
                        curValue = m_HWVol7 * 100;
                    }
                    break;
                default:
                    break;
            }
            // Every branch ends here. Table voltages like 120000 come back as 1.2, and cached
            // Super I/O readings come back divided by 1000.
            return curValue / 100000;
        }

        /// <summary>
        /// Returns, as a double, the table position of each item's default setting, for use as a
        /// reset target. An item it does not handle returns -1, and so does a lookup that finds
        /// nothing.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double curValue = -1;

            switch (Vol)
            {
                case 4:
                    // This is the position of the CPU's default ratio in the multiplier table, or
                    // -1 if that exact value is not listed.
                    curValue = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    // Position 0 holds the Auto entry (-1) in both Vol1 and Vol2, so their default
                    // is Auto.
                    curValue = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    curValue = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    // This looks up code 128, not a voltage. It is position 20 in the normal Vol3
                    // table and position 5 in the Raven/Picasso one, because the lower range has
                    // 20 or 5 entries ahead of it.
                    curValue = vt.Vol3ToSMBVal.IndexOf(128);
                    break;
                case 9:
                    // 121000 comes from register code 143 (0x8F) in the first Vol4 range, which
                    // gives position 41.
                    curValue = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    // Code 0 follows the 31 codes from 0x9F down to 0x81, so the Vol5 default is
                    // position 31 (120000).
                    curValue = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    // Vol6 entry 200 is ((200 − 200) × 400 + 90000) × 5 / 3 = 150000, so this
                    // returns 200.
                    curValue = vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                    // Code 0 is the last of the 64 descending codes from 0x3F to 0, which gives
                    // position 63 (75000).
                    curValue = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21:
                    curValue = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                default:
                    break;
            }

            return curValue;
        }

        /// <summary>
        /// Tells whether the entry at pos is at or above the upper limit for its item. Items 6 to 9
        /// use "&gt;=", while 10, 11 and 17 to 21 use a strict "&gt;". The Auto entry -1 never
        /// warns. Items 5 and 22, and any item not listed, return false. pos must be a valid index
        /// of the item's table.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRes = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRes = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRes = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRes = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRes = true;
                    break;
                case 10:
                    // The comparison is strict here, so an entry exactly equal to Vol5_Upper does
                    // not warn. With the 1333 step that table does not hit 180700 exactly anyway.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRes = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRes = true;
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRes = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRes = true;
                    break;
                case 22:
                    bRes = false;
                    break;
            }
            return bRes;
        }

        /// <summary>
        /// Gives the table positions that mark the warning band for an item. maxIndex is found from
        /// the Upper limit and minIndex from the Lower limit, each as the table entry ordered first
        /// by GetVoltageDiscount against that limit. OrderBy is stable, so on a tie the earlier
        /// entry wins. First() throws on an empty table, so the table must already be built. Items
        /// that are not listed leave both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // The FSB limits are looked up as exact float values. A missing lower limit
                    // falls back to position 0 and a missing upper limit falls back to the last
                    // position.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:
                    // Only the upper bound is searched for Vol1, Vol3 and Vol4, and minIndex is
                    // fixed at 0. The IndexOf check protects against the int cast turning the
                    // chosen entry into a value the list does not contain.
                    int temp = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(temp) > -1)
                        maxIndex = vt.Vol1.IndexOf(temp);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7:
                    // Vol2 has no warning band: both positions are 0, which matches IsWarningLevel
                    // never flagging Vol2.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    int temp2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(temp2) > -1)
                        maxIndex = vt.Vol3.IndexOf(temp2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    int temp3 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(temp3) > -1)
                        maxIndex = vt.Vol4.IndexOf(temp3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    int temp4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(temp4) > -1)
                        maxIndex = vt.Vol5.IndexOf(temp4);
                    else
                        maxIndex = 0;

                    // Vol5 and Vol6 also have a lower bound. Their minIndex is the entry ordered
                    // first against the Lower limit, for example 81000 for Vol5.
                    int temp5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(temp5) > -1)
                        minIndex = vt.Vol5.IndexOf(temp5);
                    else
                        minIndex = 0;
                    break;
                case 11:
                    int temp6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(temp6) > -1)
                        maxIndex = vt.Vol6.IndexOf(temp6);
                    else
                        maxIndex = 0;

                    int temp7 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(temp7) > -1)
                        minIndex = vt.Vol6.IndexOf(temp7);
                    else
                        minIndex = 0;
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                    int temp8 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(temp8) > -1)
                        maxIndex = vt.DDRRef.IndexOf(temp8);
                    else
                        maxIndex = 0;

                    int temp9 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef.IndexOf(temp9) > -1)
                        minIndex = vt.DDRRef.IndexOf(temp9);
                    else
                        minIndex = 0;
                    break;
                case 21:
                    int temp10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(temp10) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(temp10);
                    else
                        maxIndex = 0;

                    int temp11 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(temp11) > -1)
                        minIndex = vt.DDRRef5.IndexOf(temp11);
                    else
                        minIndex = 0;
                    break;
                default:
                    break;
            }
        }
        #region Private method
        /// <summary>
        /// Builds the core-voltage table. Position 0 is Auto (-1, with placeholder code 255). It is
        /// followed by codes 104 down to 8 in steps of 2, which is 49 entries. The voltage grows by
        /// 1250 per entry: code 102 gives 90000 + |−2 × 60000 / 96| = 91250, and code 8 gives
        /// 150000.
        /// </summary>
        private void buildVolTable1()
        {
            long high = 104;
            long low = 8;
            long minVal = 90000;
            long maxVal = 150000;

            // The Auto entry must stay first. getVol, getVolDefault and SetVCore all treat
            // position 0 as Auto.
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(255);
            for (int i = (int)high; i >= low; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // Math.Abs turns the negative offset of descending codes into an increasing
                // voltage. The integer division is exact here, because each step of 2 codes adds
                // exactly 1250.
                vt.Vol1.Add(minVal + Math.Abs(((i - high) * (maxVal - minVal)) / (high - low)));
            }
        }

        /// <summary>
        /// Builds the SoC/NB table. Auto is at position 0, followed by codes 0x68 down to 0x28 in
        /// steps of 2, which is 33 entries. Each entry adds 1250 to 90000, so code 0x28 gives 90000
        /// + 64 × 40000 / 64 = 130000.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);
            for (int i = 0x68; i >= 0x28; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                // The divisor 64 and the base code 104 (0x68) are the span and the start of the
                // loop above. If the loop bounds change, these constants must change with them.
                vt.Vol2.Add(90000 + Math.Abs(((i - 104) * 40000) / (-64)));
            }
        }

        /// <summary>
        /// Builds Vol3 in two ranges, stepping 1000 per code. Codes 20 down to 1 map to 85000
        /// through 104000, and codes 0x80 up to 0xAD map to 105000 through 150000. There are 66
        /// entries, and code 0 is not in the table.
        /// </summary>
        private void buildVolTable3()
        {
            long mid1 = 20;
            long end1 = 1;
            long min1 = 85000;
            long max1 = 104000;

            long mid2 = 0x80;
            long end2 = 0xAD;
            long min2 = 105000;
            long max2 = 150000;

            // Raven and Picasso CPUs get a shorter lower range instead: codes 5 down to 1 give
            // 85000 to 89000, and codes 0x80 to 0xBC give 90000 to 150000. Both layouts step 1000
            // per code.
            if ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")))
            {
                mid1 = 5;
                end1 = 0x01;
                min1 = 85000;
                max1 = 89000;

                mid2 = 0x80;
                end2 = 128 + 60;
                min2 = 90000;
                max2 = 150000;
            }

            for (int i = (int)mid1; i >= end1; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // (i − mid1) / (end1 − mid1) runs from 0 at mid1 to 1 at end1, so code 20 gives
                // 85000 and code 1 gives 85000 + 19000 = 104000.
                vt.Vol3.Add(min1 + Math.Abs(((i - mid1) * (max1 - min1)) / (end1 - mid1)));
            }
            for (int i = (int)mid2; i <= end2; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // The upper range starts at code 128. That is why getVol maps a raw 0 to 128 and
                // getVolDefault looks for 128.
                vt.Vol3.Add(min2 + Math.Abs(((i - mid2) * (max2 - min2)) / (end2 - mid2)));
            }
        }

        /// <summary>
        /// Builds the DRAM voltage table in two code ranges. Codes 0xB8 down to 0x81 give 80000 to
        /// 135000 in steps of 1000, and codes 0 to 0x0E give 136000 to 150000. The codes from 0x0F
        /// to 0x80 are not in the table.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0xB8; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                // (184 − i) × 1000 is added to 80000, so 0xB8 (184) gives 80000 and 0x8F (143)
                // gives 121000, the default used by getVolDefault.
                vt.Vol4.Add(80000 + Math.Abs(((i - 184) * 55000) / (-55)));
            }
            for (int i = 0x00; i <= 0x0E; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                // i × 14000 / 14 is just i × 1000, so code 0x0E gives 150000.
                vt.Vol4.Add(136000 + Math.Abs((i * 14000) / 14));
            }
        }

        /// <summary>
        /// Builds Vol5 in two ranges of 31 and 128 codes. The division truncates, so the steps are
        /// uneven: code 0x9E gives 78600 + 40000 / 30 = 79933, and code 0x81 gives 118600.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0x9F; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(78600 + Math.Abs(((i - 159) * 40000) / (-30)));
            }
            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // Codes 0 to 0x7F span 120000 to 289300. Code 1 gives 120000 + 169300 / 127 =
                // 121333, truncated.
                vt.Vol5.Add(120000 + Math.Abs((i * 169300) / 127));
            }
        }

        /// <summary>
        /// Builds 508 Vol6 entries that are indexed by position directly, with no code list.
        /// Position 200 gives 150000, position 0 gives 16666 and position 507 gives 354666.
        /// </summary>
        private void buildVolTable6()
        {
            long temp;
            for (int i = 0x00; i < 508; i++)
            {
                // The 400L literal makes the product a long before × 5 and / 3 truncate.
                temp = ((i - 200) * 400L + 90000) * 5 / 3;
                vt.Vol6.Add(temp);
            }
        }

        /// <summary>
        /// Fills the table for one item index. Voltage tables are built only when SystemInfor
        /// reports the item. Indexes with no case, or with an empty case, add nothing. The
        /// constructor calls this for indexes 0 through 31 from parallel threads.
        /// </summary>
        private void buildTable(int Vol)
        {
            string str;
            switch (Vol)
            {
                case 0:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    // The board name from SystemInfor(101) is compared in upper case with "Z68",
                    // and the result is passed as a flag to the CPU ratio table builder.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
                    break;
                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    if (SystemInfor(6) != "") buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor(7) != "") buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor(8) != "") buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor(9) != "") buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor(10) != "") buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor(11) != "") buildVolTable6();
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    break;
                case 17:
                    if (SystemInfor(17) != "") buildRefVolTable();
                    break;
                case 21:
                    if (SystemInfor(21) != "") buildRefVolTable5();
                    break;
                case 33:
                    {
                        // The fan threshold list gets 50 labels from "100 rpm" to "5000 rpm" in
                        // steps of 100.
                        for (int i = 1; i <= 50; i++)
                        {
                            str = string.Concat(i * 100, " rpm");
                            csFanThreshold.Add(str);
                        }
                    }
                    break;
                // These four percentages are what getVolCount copies for fan items 59 to 64.
                case 59://100,75,50,25 options
                case 60://100,75,50,25 options
                    {
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the DDRRef table shared by items 17 to 22. Codes 0x3F down to 0 give 43500 to
        /// 75000 in steps of 500, and codes 0x41 to 0x4F give 77500 to 112500 in steps of 2500.
        /// Code 0x40 is left out, and getVol maps it to 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0x3F; i >= 0x00; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // The offset is (63 − i) × 500, so code 0x3F gives 43500 and code 0 gives 75000.
                vt.DDRRef.Add(43500 + Math.Abs(((i - 0x3F) * 31500) / (-0x3F)));
            }
            for (int i = 0x41; i <= 0x4F; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // The offset is (i − 65) × 35000 / 14 = (i − 65) × 2500, so 0x41 gives 77500 and
                // 0x4F gives 112500.
                vt.DDRRef.Add(77500 + Math.Abs(((i - 0x41) * 35000) / (0x4F - 0x41)));
            }
        }

        private void buildRefVolTable5()
        {
        }

        #endregion

        #region Hardware I2C operations
        /// <summary>
        /// Writes a core-voltage table position to the regulator. The sequence starts with 0x5A and
        /// ends with 0xFF written to register 0x53, so every write of this change happens between
        /// the two. Then bit 5 of register 0 is set for a fixed value or cleared for Auto, and the
        /// code goes to register 0x13. getVol case 6 reads the same bit and register back.
        /// </summary>
        public void SetVCore(int pos)
        {
            int vcore_slaveAddress = (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV;
            int vcore_command = 0X13;

            Class_MSISMBService.ByteWrite(vcore_slaveAddress, 0x53, 0x5A);

            // Register 0 is read and changed instead of overwritten, so only bit 5 changes: 0x20
            // sets it and 0xDF clears it.
            byte data = (byte)Class_MSISMBService.ByteRead(vcore_slaveAddress, 0x00);
            if (pos > 0)
                data |= 0x20;
            else
                data &= 0xDF;
            Class_MSISMBService.ByteWrite(vcore_slaveAddress, 0x00, data);
            // Position 0 is the Auto entry, whose stored code 255 is never written. The fixed 0x58
            // goes out instead. Position 25 writes code 56, which is 120000 in Vol1.
            Class_MSISMBService.ByteWrite(vcore_slaveAddress, vcore_command, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[pos]);

            // The closing write to register 0x53 must run after the voltage code. Without it the
            // bracketing sequence started above is left open.
            Class_MSISMBService.ByteWrite(vcore_slaveAddress, 0x53, 0xFF);
        }

        /// <summary>
        /// Does the same as SetVCore for the SoC/NB regulator, but bit 5 lives in register 0x20 and
        /// the code goes to register 0x32. Position 0 again clears the bit and writes 0x58.
        /// </summary>
        public void SetNBVol(int pos)
        {
            int vcore_slaveAddress = (int)DEVICE_SLAVE_ADDRESS.VOL2_SLV;
            int vcore_command = 0X32;

            Class_MSISMBService.ByteWrite(vcore_slaveAddress, 0x53, 0x5A);

            byte data = (byte)Class_MSISMBService.ByteRead(vcore_slaveAddress, 0x20);
            if (pos > 0)
                data |= 0x20;
            else
                data &= 0xDF;
            Class_MSISMBService.ByteWrite(vcore_slaveAddress, 0x20, data);
            Class_MSISMBService.ByteWrite(vcore_slaveAddress, vcore_command, (pos == 0) ? 0x58 : vt.Vol2ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite(vcore_slaveAddress, 0x53, 0xFF);
        }
        #endregion

        /// <summary>
        /// Applies a table position to hardware for one item. Voltage items write the code at
        /// vt.&lt;table&gt;ToSMBVal[pos] to their slave and register. pos must be a valid index, or
        /// the list indexer throws. Items 11 and 21, and any unlisted item, do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    {
                        if (SystemInfor(6) != "")
                        {
                            SetVCore(pos);
                            // The flag is written after every core-voltage write, including Auto.
                            // From then on getVol case 6 reads the regulator instead of the BIOS
                            // settings.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                        break;
                    }
                case 7:
                    {
                        if (SystemInfor(7) != "")
                            SetNBVol(pos);
                        break;
                    }
                case 8:
                    // Vol3 to Vol5 and DDRRef are written without an override bit, so the value
                    // takes effect just from the code register.
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    break;
                case 17:
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 19:
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:
                    break;
                case 22:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for an item index, or an empty string when this class does not
        /// handle the item. Callers throughout this class use "" to mean "skip", so an item only
        /// gets a table, a read or a write when its case returns non-empty text. Cases 100 to 105
        /// give vendor and board strings, and sMB is the board name.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strInfor = "";
            byte RegData;

            switch (info)
            {
                case 100:
                    strInfor = "AMD";
                    break;
                case 101:
                    strInfor = sMB;
                    break;
                case 102:
                    strInfor = "AMD";
                    break;
                case 103:
                    strInfor = sMB;
                    break;
                case 104:
                    strInfor = "Nuvoton";
                    break;
                case 105:
                    strInfor = GetSuperIO();
                    break;

                case 4: //cpu ratio
                    // The CPU ratio item is offered only on 64-bit Windows 10 or Windows 7. Even
                    // there it is hidden for Bristol CPUs and for A320 boards.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                    {
                        strInfor = ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") == true || sMB.Contains("A320")) ? "" : "CPU Ratio");
                    }
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 5:
                    break;
                case 36: //MEMCLK
                    break;
                case 39: //ddr ratio
                    break;
                case 6: //v core
                    strInfor = "CPU Core voltage";
                    break;
                case 7: //nb voltage
                    strInfor = "CPU NB/Soc voltage";
                    break;
                case 8: //cpu voltage
                    {
                        // This item is non-empty only for Bristol, Raven or Picasso CPUs. Because
                        // buildTable checks this, the Vol3 table is empty on other CPUs.
                        strInfor = ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "");
                    }
                    break;
                case 9:
                    strInfor = "DRAM voltage";
                    break;
                case 10:
                    break;
                case 11: 
                    break;
                case 16: //ddr vref
                    strInfor = "DDR VREF";
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    break;
                case 22:
                    break;
                case 42:
                    break;
                case 43:
                    break;
                case 44:
                    strInfor = "CPU NB/Soc voltage";
                    break;
                case 45:
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;

                case 33:
                    break;
                case 59:
                    strInfor = "CPU fan 1";
                    break;
                case 60:
                    break;
                case 61:
                    strInfor = "SYS fan 1";
                    break;
                case 62:
                    break;
                case 63:
                    break;
                case 64:
                    break;
                case 65:
                    break;

                case 70:
                    strInfor = "1";
                    break;
                case 76:
                    strInfor = "1";
                    break;
                case 77:
                    strInfor = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case 79:
                    break;
                case 81:
                    strInfor = "CPU";
                    break;
                case 93:
                    break;
                case 82:
                    strInfor = "System";
                    break;
                case 83:
                    strInfor = "";
                    break;
                case 96:
                    strInfor = "Realtek";
                    break;
                case 97:
                    break;
                case 99:
                    strInfor = "Realtek";
                    break;
                case 109:
                    strInfor = "1";
                    break;
                case 111:
                    //PELRAVEL new bios check
                    RegData = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strInfor = (RegData >> 7 == 1) ? "1" : "";
                    break;
                case 110:
                    //bios unlock flag
                    RegData = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 is isolated first, so (RegData >> 6) is 1 exactly when that bit is
                    // set.
                    RegData = (byte)(RegData & 0x40); //BIT6
                    strInfor = (RegData >> 6 == 1) ? "1" : "";
                    break;

                default:
                    break;
            }

            return strInfor;            
        }

        /// <summary>
        /// Returns the localized display name of a hardware or overclocking item, or "" for items
        /// with no label. Most names come from application resources, and FindResource throws if a
        /// key is missing. The fan names are fixed English strings. Item 8 is named only for
        /// Bristol, Raven or Picasso CPUs, the same condition SystemInfor uses.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strInfor = "";

            switch (info)
            {
                case 6: //v core
                    // Items 7 and 44 both use the m_CPUNB_Soc resource, so the two items show the
                    // same name.
                    strInfor = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case 7: //nb voltage
                    strInfor = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 8: //cpu voltage
                    strInfor = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 9:
                    strInfor = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 10:
                    break;
                case 11: 
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    break;
                case 22:
                    break;
                case 23:
                    break;
                case 42:
                    break;
                case 43:
                    break;
                case 44:
                    strInfor = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 45:
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;

                case 59:
                    strInfor = "CPU fan 1";
                    break;
                case 60:
                    break;
                case 61:
                    strInfor = "SYS fan 1";
                    break;
                case 62:
                    break;
                case 63:
                    break;
                case 64:
                    break;
                case 65:
                    break;

                case 81:
                    strInfor = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 93:
                    break;
                case 82:
                    strInfor = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    break;
            }

            return strInfor;
        }
    }
}
