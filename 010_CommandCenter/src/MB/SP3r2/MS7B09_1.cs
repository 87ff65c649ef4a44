/*
 * Adapts one mainboard model to the Mainboard base class. It builds the lists of selectable
 * values, reads each item's current setting through SMBus byte reads, the ir35201 and pv3203
 * getVolReg calls, Super I/O channels or BIOS data, and writes a chosen list position back. The
 * constructor builds the tables on parallel threads. A list position always indexes both a value
 * list such as vt.Vol3 and, for raw-byte items, a ToSMBVal list holding the byte for the same
 * index. An empty SystemInfor label marks an item as absent, so buildTable, getVol and setVol all
 * skip it. Table integers are divided by 100000, so 125000 stands for 1.25.
 */
using CommandCenter.Class;
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.SP3r2
{
    /// <summary>
    /// Keeps the last reading of each item in base fields (m_Vol1, m_RefVol2 and so on), so getVol
    /// can return a cached value. Only calls with bHWAction true touch the hardware.
    /// </summary>
    internal class MS7B09_1 : Mainboard
    {
        /// <summary>
        /// Warning limits in the same integer units as the tables. IsWarningLevel and
        /// getWarningLevel compare table entries against the _Upper members. The FSB pair is cast
        /// to float and looked up in vt.FSB.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            /// <summary>
            /// 145000 is vt.Vol1 entry 45 (90000 + 44 × 1250 after the Auto entry at index 0), so
            /// entries from index 45 up are flagged by IsWarningLevel.
            /// </summary>
            Vol1_Upper = 145000,
            Vol1_Lower = 0,
            Vol2_Upper = 140000,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            /// <summary>
            /// No vt.Vol4 entry equals 198000. The ≥ test in IsWarningLevel therefore flags 200000
            /// and above, and getWarningLevel ranks entries against it with GetVoltageDiscount.
            /// </summary>
            Vol4_Upper = 198000,
            Vol4_Lower = 0,
            Vol5_Upper = 141000,
            Vol5_Lower = 0,
            Vol6_Upper = 141000,
            Vol6_Lower = 0,
            /// <summary>
            /// In the table from buildRefVolTable, 280000 pairs with byte 30 at index 156 (126
            /// upper-byte entries, then 250000 + 30 × 1000).
            /// </summary>
            RefVol_Upper = 280000,
            RefVol_Lower = 0,
            /// <summary>
            /// vt.DDRRef2 depends on the Vol6 reading, so where 61000 falls moves with it. For a
            /// 120000 reading it pairs with byte 130.
            /// </summary>
            RefVol2_Upper = 61000,
            RefVol2_Lower = 0,
            RefVol3_Upper = 61000,
            RefVol3_Lower = 0,
            RefVol4_Upper = 280000,
            RefVol4_Lower = 0,
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0,
            RefVol6_Upper = 61000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 61000,
            RefVol7_Lower = 0,
            RefVol8_Upper = 130000,
            RefVol8_Lower = 0,
            RefVol9_Upper = 280000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,
        }

        /// <summary>
        /// Device addresses (_SLV) and second arguments (_PORT) passed to ByteRead, ByteWrite and
        /// ir35201. The pv3203 calls take only an _SLV, cast to byte, with VOL5_2_SLV or VOL6_2_SLV
        /// chosen when newDRAM is true. Several members share a value, for example REFVOL1 to
        /// REFVOL3 all use 38 and differ only in PORT, which C# enums allow.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 16,
            VOL1_PORT = 0,
            VOL2_SLV = 18,
            VOL2_PORT = 0,
            VOL3_SLV = 255,
            VOL3_PORT = 255,
            VOL4_SLV = 32,
            VOL4_PORT = 3,
            VOL5_SLV = 66,
            VOL5_2_SLV = 44,
            VOL5_PORT = 1,
            VOL6_SLV = 68,
            VOL6_2_SLV = 46,
            VOL6_PORT = 1,
            REFVOL1_SLV = 38,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 38,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 38,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 40,
            REFVOL4_PORT = 3,
            REFVOL5_SLV = 255,
            REFVOL5_PORT = 255,
            REFVOL6_SLV = 40,
            REFVOL6_PORT = 1,
            REFVOL7_SLV = 40,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 1,
            REFVOL9_SLV = 32,
            REFVOL9_PORT = 2,
            REFVOL10_SLV = 255,
            REFVOL10_PORT = 255,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,

        }

        /// <summary>
        /// getVol(IGD_CLOCK) copies this into IGDRatio when the CMOS ratio is unusable. Text other
        /// than the localized Auto string and other than empty is parsed as a frequency once "MHz"
        /// is removed.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Set under thisLock by the first buildVolTable6 call, so later calls leave vt.Vol6 as it
        /// is.
        /// </summary>
        private bool bBuildVol6 = false;

        /// <summary>
        /// newDRAM is read before the tables are built; ir35201 is created after them.
        /// </summary>
        public MS7B09_1()
        {
            // setVol(VCOR) writes "on" to the VOL/CPU key of this config file, and getVol(VCOR)
            // reads that key to choose between a direct regulator read and the BIOS settings.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Covers item codes 0 through FAN_1B_CONTROL inclusive. buildTable falls through to
            // its default branch for codes it has no case for.
            int loopCount = (int)SYSTEMINFOR.FAN_1B_CONTROL + 1;
            // Each iteration logs the item name and then builds its table. Casting an int with no
            // matching SYSTEMINFOR member makes ToString return the bare number.
            Action<int> action = delegate (int VolType)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)VolType).ToString()), false);
                buildTable(VolType);
            };

            // Any word strictly between 0 and 0xFFFF sets newDRAM, while 0, 0xFFFF or a negative
            // result leave it false. It must be assigned before Parallel.For, because
            // buildRefVolTable2 and buildRefVolTable6 call getVol(VDDIO_MEM_S3), which picks the
            // pv3203 address from newDRAM.
            int SMBValue = Class_MSISMBService.WordOfBlockRead2(0x2C, 0x21);
            newDRAM = SMBValue > 0 && SMBValue < 0xFFFF;

            // Runs buildTable for every item code up to and including FAN_1B_CONTROL, the highest
            // case that builds a table, concurrently and blocks until all have finished. If any
            // call throws, the exceptions come out of this constructor wrapped in an
            // AggregateException. Each table list is written by a single iteration, except Vol6,
            // which is guarded by thisLock, and csFanCtl, which FAN_1A_CONTROL and FAN_1B_CONTROL
            // both add to without a lock.
            Parallel.For(0, loopCount, action);

            // Created only after the tables. The only getVol calls the build methods make are for
            // VDDIO_MEM_S3, which reads through pv3203, so nothing in the build reaches ir35201.
            ir35201 = new IR35201(Class_MSISMBService);

            nCPUtemp = 9;
            nNBtemp = 146;
            nSystemp2 = 148;

            // Set on the shared MOTHERBOARD_VARIABLE holder. This board exposes two DRAM voltage
            // items, VDDP and VDDIO_MEM_S3, labelled CH_A/B and CH_C/D in SystemInfor.
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;
        }

        /// <summary>
        /// Turns a 7-bit memory clock code into a ratio, returned through the ref argument, and a
        /// frequency scaled by blck and truncated to int. Codes using the 13333 factor compute
        /// (ratio × 26666 + 5) × blck / 10000; the others compute ratio × 20000 × blck / 10000.
        /// With blck 100, code 32 gives ratio 8 and (213328 + 5) × 100 / 10000 = 2133, and code 24
        /// gives ratio 8 and 1600.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int frequency = 0;
            uint t1 = 0;

            // Tries two addresses with two second arguments in turn and keeps the first read whose
            // low seven bits are nonzero. If all four reads are zero, t1 stays 0 and the default
            // case applies.
            t1 = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
            if (t1 == 0)
                t1 = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
            if (t1 == 0)
                t1 = Class_MSICPUService.READ_SMU(0x50200, 1) & 0x7F;
            if (t1 == 0)
                t1 = Class_MSICPUService.READ_SMU(0x150200, 1) & 0x7F;


            try
            {
                // Unknown codes, including 0, fall to default: ratio 8 with the 13333 factor, the
                // same result as code 32.
                switch (t1)
                {
                    case 20:
                        ratio = 5.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                    case 24:
                        ratio = 8.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 10000) * blck) / 10000.0);
                        break;
                    case 28:
                        ratio = 7.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                    case 32:
                        ratio = 8.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                    case 36:
                        ratio = 12.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 10000) * blck) / 10000.0);
                        break;
                    case 40:
                        ratio = 10.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                    case 44:
                        ratio = 11.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                    case 42:
                        ratio = 14.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 10000) * blck) / 10000.0);
                        break;
                    case 46:
                        ratio = 11.5;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                    case 48:
                        ratio = 16.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 10000) * blck) / 10000.0);
                        break;
                    case 50:
                        ratio = 12.5;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                    case 52:
                        ratio = 13.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                    case 54:
                        ratio = 18.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 10000) * blck) / 10000.0);
                        break;
                    case 56:
                        ratio = 14.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                    case 58:
                        ratio = 14.5;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                    case 60:
                        ratio = 20.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 10000) * blck) / 10000.0);
                        break;
                    default:
                        ratio = 8.0;
                        frequency = (int)System.Convert.ToDouble(((ratio * 2.0 * 13333 + 5) * blck) / 10000.0);
                        break;
                }
            }
            catch
            {
                // Any exception gives a frequency of 0. ratio has already been assigned by the
                // case, because it is set before the conversion.
                frequency = 0;
            }

            return frequency;
        }

        /// <summary>
        /// Fills csItem with the display strings of one table and returns the table's length, so a
        /// list position equals the table index used by getVol, setVol and IsWarningLevel. Values
        /// are divided by 100000 and printed with four decimals (125000 → "1.2500"). Where a case
        /// checks for -1, that entry shows the localized m_Auto text. Item numbers without a case
        /// return 0 with csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Cleared first, so Insert(j, ...) with j counting up from 0 always appends at the
            // end.
            csItem.Clear();
            int iRtn = 0;
            string strTemp;
            int j;
            switch (Vol)
            {
                case 0:
                    iRtn = vt.GPURatio.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0}", vt.GPURatio[j]);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 4:
                    // Multipliers print with two decimals, and FSB values (case 5) with one.
                    iRtn = vt.Multiplier.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.00}", vt.Multiplier[j]);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 5:
                    iRtn = vt.FSB.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0}", vt.FSB[j]);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 6:
                    iRtn = vt.Vol1.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        // -1 is the Auto entry that buildVolTable1 puts at index 0 and that
                        // getVolDefault returns as the VCOR default.
                        if (vt.Vol1[j] == -1)
                            strTemp = String.Format((string)Application.Current.FindResource("m_Auto"), new object[] { });
                        else
                            strTemp = string.Format("{0:0.0000}", (double)vt.Vol1[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 7:
                    iRtn = vt.Vol2.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        if (vt.Vol2[j] == -1)
                            strTemp = String.Format((string)Application.Current.FindResource("m_Auto"), new object[] { });
                        else
                            strTemp = string.Format("{0:0.0000}", (double)vt.Vol2[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 8:
                    iRtn = vt.Vol3.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0000}", (double)vt.Vol3[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 9:
                    iRtn = vt.Vol4.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        if (vt.Vol4[j] == -1)
                            strTemp = String.Format((string)Application.Current.FindResource("m_Auto"), new object[] { });
                        else
                            strTemp = string.Format("{0:0.0000}", (double)vt.Vol4[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 10:
                    iRtn = vt.Vol5.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0000}", (double)vt.Vol5[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 11:
                    iRtn = vt.Vol6.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0000}", (double)vt.Vol6[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 17:
                    iRtn = vt.DDRRef.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0000}", (double)vt.DDRRef[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 18:
                // Item numbers 18 and 19 both list vt.DDRRef2, and 22 and 23 both list vt.DDRRef6,
                // so each of those tables serves two items.
                case 19:
                    iRtn = vt.DDRRef2.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0000}", (double)vt.DDRRef2[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 20:
                    iRtn = vt.DDRRef4.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0000}", (double)vt.DDRRef4[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                // buildRefVolTable5 adds no entries to this list.
                case 21:
                    iRtn = vt.DDRRef5.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        if (vt.DDRRef5[j] == -1)
                            strTemp = String.Format((string)Application.Current.FindResource("m_Auto"), new object[] { });
                        else
                            strTemp = string.Format("{0:0.0000}", (double)vt.DDRRef5[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 22:
                case 23:
                    iRtn = vt.DDRRef6.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0000}", (double)vt.DDRRef6[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 24:
                    iRtn = vt.DDRRef8.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0000}", (double)vt.DDRRef8[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                case 25:
                    iRtn = vt.DDRRef9.Count();
                    for (j = 0; j < iRtn; j++)
                    {
                        strTemp = string.Format("{0:0.0000}", (double)vt.DDRRef9[j] / 100000);
                        csItem.Insert(j, strTemp);
                    }
                    break;

                // The six fan items all list csFanCtl, which buildTable fills for FAN_1A_CONTROL
                // and FAN_1B_CONTROL. iRtn is not set in this case, so the method returns 0 even
                // though csItem receives every entry.
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    for (j = 0; j < csFanCtl.Count; j++)
                        csItem.Insert(j, csFanCtl[j]);
                    break;

                case 1:
                case 2:
                case 3:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                default:
                    break;
            }
            

            return iRtn;
        }

        /// <summary>
        /// Returns one item's value as its stored integer divided by 100000, and sets pos1 to the
        /// value's index in the matching table, or -1 when it is not found. Hardware is read only
        /// when bHWAction is true and SystemInfor gives the item a label; otherwise the cached m_
        /// field is returned and pos1 stays 0. Raw-byte items look the byte up in a ToSMBVal list
        /// and take the value at the same index.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float rtn = 0;
            byte SMBVal = 0;

            // Starting at 0 keeps pos1 nonnegative when the hardware is skipped. buildRefVolTable2
            // and 6 index vt.Vol6 with it whenever it is not negative.
            pos1 = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.IGD_CLOCK:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.IGD_CLOCK) != ""))
                    {
                        try
                        {

                            int D0F0xE4_1014_IGPU_ratio = 0;
                            string IGDRatio = "";
                            // getCMOSFunc(2) supplies the GPU ratio. A result of 0x7F, or one not
                            // above 0, skips the ratio formula and uses the GPUEngine text or
                            // getIGDFrequency instead.
                            D0F0xE4_1014_IGPU_ratio = getCMOSFunc(2, ref IGDRatio, false);
                            // The string filled by getCMOSFunc is discarded and replaced by
                            // GPUEngine.
                            IGDRatio = GPUEngine;

                            if (D0F0xE4_1014_IGPU_ratio != 0x7F && D0F0xE4_1014_IGPU_ratio > 0)
                            {
                                uint[] cpuidRegs = new uint[] { 0, 0, 0, 0 };
                                // Uses CPUID leaf 1. EAX masked with 0xff0ff0 is compared with
                                // fixed signatures to set Name_String, which is 0 when none match.
                                Class_MSICPUService.CPUID(ref cpuidRegs, 1);

                                int Name_String = 0;
                                uint EDX = 0;
                                if (cpuidRegs != null)
                                    EDX = cpuidRegs[0] & 0xff0ff0;
                                if (EDX == 0x610F00)
                                    Name_String = 1;
                                else if (EDX == 0x610F30)
                                    Name_String = 2;
                                else if (EDX == 0x630F00 || EDX == 0x630F80)
                                    Name_String = 3;
                                else if (EDX == 0x700F00)
                                    Name_String = 4;
                                else
                                    Name_String = 0;

                                UInt32 FStatus = 0xC001400C;
                                // Takes bits 13 to 18 of the READ_SMU result at FStatus. The CPU
                                // clock is then (v + 16) × getCPUClock(true).
                                UInt32 v = (Class_MSICPUService.READ_SMU(FStatus, 0) >> 13) & 0x3F;

                                UInt32 PStateDiv = 0;
                                PStateDiv = ((Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25);

                                float cpuClockByMSR = (float)(v + 16) * (float)getCPUClock(true);

                                // The int cast applies to cpuClockByMSR before the multiply. The
                                // result is then rounded half up at the hundreds digit and divided
                                // by 100. With a clock of 3200 and ratio 32: 3200 × 10000 / 800 =
                                // 40000, giving 400; a temp of 40060 would become 401. VOLT_UNIT
                                // then scales it into m_GPUFrequency.
                                int temp = (int)cpuClockByMSR * 10000 / (D0F0xE4_1014_IGPU_ratio * 25);
                                if (temp % 100 >= 50)                       
                                    temp += 100;
                                temp /= 100;
                                m_GPUFrequency = temp * VOLT_UNIT;
                            }
                            else
                            {
                                // Both fallbacks multiply by 100000, so getVol's closing division
                                // by 100000 gives back the parsed or queried number.
                                if (!IGDRatio.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(IGDRatio))
                                {
                                    IGDRatio = IGDRatio.Replace("MHz", "");
                                    m_GPUFrequency = float.Parse(IGDRatio) * 100000f;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                            }
                        }
                        catch
                        {
                            // A parse failure or any exception from the hardware calls leaves 0.
                            m_GPUFrequency = 0;
                        }
                    }
                    rtn = m_GPUFrequency;         
                    break;

                case (int)SYSTEMINFOR.VCOR:
                    // The source depends on the VOL/CPU INI key. "on" means read the regulator at
                    // VOL1_SLV. Otherwise BIOS settings are read once, on the first call when
                    // MOTHERBOARD_VARIABLE.bSupportRaven is set, and later calls reuse m_Vol1.
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VCOR) != ""))
                    {
                        bool bNewRead = true;
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bNewRead gates the ×10 retry below. That retry is skipped once
                            // bFirstGetVol has been cleared.
                            bNewRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {                                   
                                    #region "Overclocking/CPU Core Voltage"                                    
                                    List<string> defaultValue = new List<string>();
                                    bool b21 = false;
                                    bool b22 = false;
                                    bool b23 = false;
                                    bool b24 = false;
                                    bool b25 = false;
                                    bool b26 = false;
                                    bool b27 = false;
                                    string strVCORDefault = "0";
                                    string strVCORMax = "0";
                                    string strVCORMin = "0";
                                    string strVCORX = "0";
                                    string strVCORX2 = "0";
                                    string strVCORX3 = "0";
                                    string strVCORX4 = "0";

                                    // Item 1 of "Override CPU Core Voltage" decides the path. When
                                    // its flag b24 comes back true, items 2 to 4 of that setting
                                    // are read; otherwise items 1 to 3 of "CPU Core Voltage" are
                                    // read. Each query is followed by a 50 or 100 ms pause, since
                                    // Join on the current thread just blocks for the timeout.
                                    strVCORX = Class_MSIBIOSDataService.GetBIOSC(ref defaultValue, "Override CPU Core Voltage", "Overclocking", ref b24, "", "", 1);
                                    Thread.CurrentThread.Join(50);

                                    if (b24)
                                    {
                                        strVCORX2 = Class_MSIBIOSDataService.GetBIOSC(ref defaultValue, "Override CPU Core Voltage", "Overclocking", ref b25, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);

                                        strVCORX3 = Class_MSIBIOSDataService.GetBIOSC(ref defaultValue, "Override CPU Core Voltage", "Overclocking", ref b26, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);

                                        strVCORX4 = Class_MSIBIOSDataService.GetBIOSC(ref defaultValue, "Override CPU Core Voltage", "Overclocking", ref b27, "false", "false", 4);
                                    }
                                    else
                                    {
                                        strVCORDefault = Class_MSIBIOSDataService.GetBIOSC(ref defaultValue, "CPU Core Voltage", "Overclocking", ref b21, "", "", 1);
                                        Thread.CurrentThread.Join(100);

                                        strVCORMax = Class_MSIBIOSDataService.GetBIOSC(ref defaultValue, "CPU Core Voltage", "Overclocking", ref b22, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);

                                        strVCORMin = Class_MSIBIOSDataService.GetBIOSC(ref defaultValue, "CPU Core Voltage", "Overclocking", ref b23, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);

                                    }

                                    // If any query set its flag, m_Vol1 takes the first string, in
                                    // the order Default, Max, Min, X, X2, X3, X4, that is neither
                                    // "0" nor "Auto", converted and multiplied by 10. Strings that
                                    // were never read keep "0" and are passed over. With no flag
                                    // set, or no such string, m_Vol1 becomes 0.
                                    if (b21 || b22 || b23 || b24 || b25 || b26 || b27)
                                    {
                                        if (!strVCORDefault.Equals("0") && !strVCORDefault.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVCORDefault) * 10;
                                        else if (!strVCORMax.Equals("0") && !strVCORMax.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVCORMax) * 10;
                                        else if (!strVCORMin.Equals("0") && !strVCORMin.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVCORMin) * 10;
                                        else if (!strVCORX.Equals("0") && !strVCORX.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVCORX) * 10;
                                        else if (!strVCORX2.Equals("0") && !strVCORX2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVCORX2) * 10;
                                        else if (!strVCORX3.Equals("0") && !strVCORX3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVCORX3) * 10;
                                        else if (!strVCORX4.Equals("0") && !strVCORX4.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVCORX4) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    #endregion

                                    // Cleared after the BIOS read, so later calls skip the queries
                                    // and return the cached m_Vol1.
                                    bFirstGetVol = false;
                                }
                                
                            }
                        }
                        else
                        {
                            // Register read through ir35201 at VOL1_SLV/VOL1_PORT. On this path
                            // bNewRead stays true.
                            m_Vol1 = ir35201.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);                           
                        }

                        pos1 = vt.Vol1.IndexOf(m_Vol1);

                        // A fresh positive value missing from the table is tried once more at ten
                        // times its size. A BIOS value converting to 1250 becomes 12500, misses,
                        // and then 125000 is found at index 29 (90000 + 28 × 1250). If that also
                        // misses, pos1 stays -1 and m_Vol1 keeps the enlarged value.
                        if (bNewRead && m_Vol1 > 0 && pos1 < 0)
                        {
                            m_Vol1 *= 10;
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                    }
                    rtn = m_Vol1;
                    break;

                case (int)SYSTEMINFOR.VSOC:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VSOC) != ""))
                    {
                        // Read through ir35201 on every hardware call, with no ×10 retry. pos1 is
                        // -1 when the reading is not a vt.Vol2 entry.
                        m_Vol2 = ir35201.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT);
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    rtn = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.VDD_18:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VDD_18) != ""))
                    {

                        // The byte is mapped back through vt.Vol3ToSMBVal. A 0 is treated as 128,
                        // which buildVolTable3 pairs with 105000. An unknown byte leaves pos1 at
                        // -1 and m_Vol3 unchanged.
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));


                        if (SMBVal == 0)
                            SMBVal = 128;

                        // IndexOf returns the first matching byte. The length check keeps pos1
                        // inside vt.Vol3, so the byte list and the value list must stay equal in
                        // length and in step.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    rtn = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.CLDO_VDDG_IOD:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CLDO_VDDG_IOD) != ""))
                    {

                        // Here the substitution runs the other way: 128 is read as 0.
                        // buildVolTable4 pairs 0 with 180000, which getVolDefault also uses as the
                        // default.
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        if (SMBVal == 128)
                            SMBVal = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    rtn = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.VDDP:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VDDP) != ""))
                    {
                        // The pv3203 reading is scaled by 100 into table units, then snapped to
                        // the vt.Vol5 entry with the smallest GetVoltageDiscount key. OrderBy is
                        // stable, so ties go to the earlier entry. Because m_Vol5 is then a table
                        // element, pos1 is a valid index. First() throws InvalidOperationException
                        // if vt.Vol5 is empty.
                        m_Vol5 = (long)pv3203.getVolReg(newDRAM ? (byte)DEVICE_SLAVE_ADDRESS.VOL5_2_SLV : (byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV) * 100;
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    rtn = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.VDDIO_MEM_S3:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VDDIO_MEM_S3) != ""))
                    {
                        // Same snapping against vt.Vol6. buildRefVolTable2 and buildRefVolTable6
                        // call this branch during construction, which is why they build vt.Vol6
                        // before calling it.
                        m_Vol6 = (long)pv3203.getVolReg(newDRAM ? (byte)DEVICE_SLAVE_ADDRESS.VOL6_2_SLV : (byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    rtn = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != ""))
                    {
                        // A read of 128 becomes 0, and setVol writes 0 whenever the table byte is
                        // 128. In vt.DDRRefToSMBVal, byte 0 sits at index 126 with 250000.
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        if (SMBVal == 128)
                            SMBVal = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    rtn = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHA_VREF:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DIMM_CHA_VREF) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                        // Here 0 is read as 128, the byte at which buildRefVolTable2 places half
                        // the Vol6 reading. setVol turns 128 back into 0 when writing.
                        if (SMBVal == 0)
                            SMBVal = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    rtn = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHB_VREF:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DIMM_CHB_VREF) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (SMBVal == 0)
                            SMBVal = 128;

                        // Reads the REFVOL3 register of the same device but maps it through the
                        // vt.DDRRef2 lists shared with CH_A.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    rtn = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHC_VREF:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DIMM_CHC_VREF) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        // For this item 64, rather than 128, is folded to 0. setVol writes the
                        // table byte unchanged.
                        if (SMBVal == 64)
                            SMBVal = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    rtn = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHD_VREF:
                    // No hardware read: the cached m_RefVol5 is returned and pos1 stays 0.
                    rtn = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHE_VREF:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DIMM_CHE_VREF) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (SMBVal == 0)
                            SMBVal = 128;

                        // CH_E and CH_F both map through vt.DDRRef6, whose byte-128 entry
                        // buildRefVolTable6 sets to half the Vol6 reading.
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    rtn = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHF_VREF:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DIMM_CHF_VREF) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));

                        if (SMBVal == 0)
                            SMBVal = 128;

                        // Reads the REFVOL7 register and looks it up in the same vt.DDRRef6 lists
                        // as CH_E.
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol7 = vt.DDRRef6[pos1];
                    }
                    rtn = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHA_CHB:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VPP_MEM_CHA_CHB) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                        // 128 is folded to 0. In vt.DDRRef8ToSMBVal, byte 0 is index 20 with
                        // 105000.
                        if (SMBVal == 128)
                            SMBVal = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    rtn = m_RefVol8;
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHC_CHD:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VPP_MEM_CHC_CHD) != ""))
                    {
                        SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));

                        // 128 is folded to 0. Byte 0 is index 2 with 250000 in the ten-entry
                        // DDRRef9 table.
                        if (SMBVal == 128)
                            SMBVal = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMBVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    rtn = m_RefVol9;
                    break;

                case (int)SYSTEMINFOR.SYS_12V:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYS_12V) != ""))
                    {
                        // Super I/O readings are multiplied by 100 here and divided by 100000 at
                        // the end, so the returned number is the raw reading over 1000. This item
                        // is read once, without a retry loop.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HARDWARE_MONITER.SYSTEM_12V);
                    }
                    rtn = m_HWVol1 * 100;
                    break;

                case (int)SYSTEMINFOR.SYS_5V:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYS_5V) != ""))
                    {
                        // Reads until a positive value comes back or seven attempts are made (i
                        // runs 0 to 6 and breaks after the seventh read), doubling each reading. A
                        // reading of 2500 returns 2500 × 2 × 100 / 100000 = 5.0.
                        int i = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HARDWARE_MONITER.SYSTEM_5V) * 2;
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (!(m_HWVol2 > 0));
                    }
                    rtn = m_HWVol2 * 100;
                    break;

                case (int)SYSTEMINFOR.SYS_3V:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.SYS_3V) != ""))
                    {
                        // Same seven-attempt loop and doubling as SYS_5V, on the SYSTEM_3V
                        // channel.
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HARDWARE_MONITER.SYSTEM_3V) * 2;
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (!(m_HWVol3 > 0));
                    }
                    rtn = m_HWVol3 * 100;
                    break;

                case (int)SYSTEMINFOR.CPU_12V:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_12V) != ""))
                    {
                        // Seven-attempt loop on the SYSTEM_3V channel without doubling. A zero
                        // after every attempt is returned as 0.
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HARDWARE_MONITER.SYSTEM_3V);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (!(m_HWVol4 > 0));
                    }
                    rtn = m_HWVol4 * 100;
                    break;

                case (int)SYSTEMINFOR.CPUVTT:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPUVTT) != ""))
                    {
                        // Seven-attempt loop on the SYSTEM_12V channel, doubled.
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HARDWARE_MONITER.SYSTEM_12V) * 2;
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (!(m_HWVol5 > 0));

                    }
                    rtn = m_HWVol5 * 100;
                    break;

                case (int)SYSTEMINFOR.MCH_C1DRVX:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.MCH_C1DRVX) != ""))
                    {
                        // MCH_C1DRVX and DRAMKEY both read the SYSTEM_1_8V channel with the
                        // seven-attempt loop and no doubling, each keeping its own cached field.
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HARDWARE_MONITER.SYSTEM_1_8V);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (!(m_HWVol6 > 0));
                    }
                    rtn = m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.DRAMKEY:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAMKEY) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)HARDWARE_MONITER.SYSTEM_1_8V);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (!(m_HWVol7 > 0));
                    }
                    rtn = m_HWVol7 * 100;
                    break;


                // These items have no reading here and return 0.
                case (int)SYSTEMINFOR.CPU_RATIO:
                case (int)SYSTEMINFOR.IGD_VOLTAGE:
                case (int)SYSTEMINFOR.DRAM_FREQUENCY:
                case (int)SYSTEMINFOR.CPU_PCIE:
                case (int)SYSTEMINFOR.CPU_TEMPERATURE:
                case (int)SYSTEMINFOR.MCH_TEMPERATURE:
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE:
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE2:
                case (int)SYSTEMINFOR.TR_TEMPERATURE:
                case (int)SYSTEMINFOR.TR_TEMPERATURE2:
                case (int)SYSTEMINFOR.VIN0:
                case (int)SYSTEMINFOR.VIN1:
                case (int)SYSTEMINFOR.VIN2:
                case (int)SYSTEMINFOR.VIN3:
                case (int)SYSTEMINFOR.VIN4:
                case (int)SYSTEMINFOR.VIN5:
                case (int)SYSTEMINFOR.VIN6:
                case (int)SYSTEMINFOR.VIN7:
                case (int)SYSTEMINFOR.FAN_1A:
                case (int)SYSTEMINFOR.FAN_1B:
                case (int)SYSTEMINFOR.FAN_2:
                case (int)SYSTEMINFOR.FAN_3:
                case (int)SYSTEMINFOR.FAN_4:
                case (int)SYSTEMINFOR.TARGET_SPEED:
                case (int)SYSTEMINFOR.DDR_THM_VALUE:
                case (int)SYSTEMINFOR.ENERGU_STAR:
                case (int)SYSTEMINFOR.ENERGY_WAKEONVGA:
                case (int)SYSTEMINFOR.HM_SUPPORT:
                case (int)SYSTEMINFOR.HM_VERSION:
                case (int)SYSTEMINFOR.HM_RELEASE_TYPE:
                case (int)SYSTEMINFOR.DDRControllerTemp1:
                case (int)SYSTEMINFOR.DDRControllerTemp2:
                case (int)SYSTEMINFOR.DDRControllerTemp3:
                case (int)SYSTEMINFOR.DDRControllerTemp4:
                default:
                    break;
            }

            // Every branch ends here. For example, an rtn of 121000 returns 1.21.
            float cVoltage = ((float)(rtn)) / 100000;
            return cVoltage;
        }

        /// <summary>
        /// Returns the index of an item's default entry, as a double, or -1 when the default is not
        /// in the table or the item has no case. VCOR and VSOC default to the Auto entry -1.
        /// Raw-byte items default to the index of byte 0 or 128, the bytes getVol folds readings
        /// to.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double rtn = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_RATIO:
                    // IndexOf gives -1 when the CPU's default ratio is missing from vt.Multiplier.
                    rtn = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;

                case (int)SYSTEMINFOR.VCOR:
                    rtn = vt.Vol1.IndexOf(-1);
                    break;

                case (int)SYSTEMINFOR.VSOC:
                    rtn = vt.Vol2.IndexOf(-1);
                    break;

                case (int)SYSTEMINFOR.VDD_18:
                    rtn = vt.Vol3ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.CLDO_VDDG_IOD:
                    rtn = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VDDP:
                    // A negative first entry means the table starts with an Auto entry, and -1 is
                    // looked up. Otherwise the default is 121000, which buildVolTable5 puts at
                    // index 13 (108000 + 13 × 1000). The table needs at least one entry for
                    // element 0 to exist.
                    long val = vt.Vol5[0] < 0 ? -1 : 121000;
                    rtn = vt.Vol5.IndexOf(val);
                    break;

                case (int)SYSTEMINFOR.VDDIO_MEM_S3:
                    long val1 = vt.Vol6[0] < 0 ? -1 : 121000;
                    rtn = vt.Vol6.IndexOf(val1);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    rtn = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DIMM_CHA_VREF:
                    rtn = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DIMM_CHB_VREF:
                    rtn = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DIMM_CHC_VREF:
                    rtn = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DIMM_CHD_VREF:
                    rtn = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DIMM_CHE_VREF:
                    // For CH_E and CH_F the default is byte 128, the entry where buildRefVolTable6
                    // places half the Vol6 reading.
                    rtn = vt.DDRRef6ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DIMM_CHF_VREF:
                    rtn = vt.DDRRef6ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHA_CHB:
                    rtn = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHC_CHD:
                    rtn = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                default:
                    break;
            }

            return rtn;
        }

        /// <summary>
        /// True when the entry at pos in the item's table reaches its _Upper limit. Most items use
        /// ≥, while VDDIO_MEM_S3, DIMM_CHC_VREF, DIMM_CHD_VREF and the two VPP_MEM items need the
        /// entry to exceed it. The Auto entry -1 never warns, and pos must be a valid index into
        /// that table.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bResult = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPU_RATIO:
                    break;

                case (int)SYSTEMINFOR.VCOR:
                    // With Vol1_Upper at 145000, index 45 (145000) warns and index 44 (143750)
                    // does not.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.VSOC:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.VDD_18:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.CLDO_VDDG_IOD:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.VDDP:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.VDDIO_MEM_S3:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHA_VREF:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHB_VREF:
                    // CH_B entries come from the shared vt.DDRRef2 list and are checked against
                    // RefVol3_Upper, which holds the same 61000 as RefVol2_Upper.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHC_VREF:
                    if (vt.DDRRef4[pos] > (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHD_VREF:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHE_VREF:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHF_VREF:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHA_CHB:
                    if (vt.DDRRef8[pos] > (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHC_CHD:
                    if (vt.DDRRef9[pos] > (int)VOLTAGE_THRESHOLD.RefVol9_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.IGD_CLOCK:
                case (int)SYSTEMINFOR.IGD_VOLTAGE:
                case (int)SYSTEMINFOR.DRAM_FREQUENCY:
                case (int)SYSTEMINFOR.CPU_PCIE:
                case (int)SYSTEMINFOR.CPU_TEMPERATURE:
                case (int)SYSTEMINFOR.MCH_TEMPERATURE:
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE:
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE2:
                case (int)SYSTEMINFOR.TR_TEMPERATURE:
                case (int)SYSTEMINFOR.TR_TEMPERATURE2:
                case (int)SYSTEMINFOR.VIN0:
                case (int)SYSTEMINFOR.VIN1:
                case (int)SYSTEMINFOR.VIN2:
                case (int)SYSTEMINFOR.VIN3:
                case (int)SYSTEMINFOR.VIN4:
                case (int)SYSTEMINFOR.VIN5:
                case (int)SYSTEMINFOR.VIN6:
                case (int)SYSTEMINFOR.VIN7:
                case (int)SYSTEMINFOR.FAN_1A:
                case (int)SYSTEMINFOR.FAN_1B:
                case (int)SYSTEMINFOR.FAN_2:
                case (int)SYSTEMINFOR.FAN_3:
                case (int)SYSTEMINFOR.FAN_4:
                case (int)SYSTEMINFOR.TARGET_SPEED:
                case (int)SYSTEMINFOR.DDR_THM_VALUE:
                case (int)SYSTEMINFOR.ENERGU_STAR:
                case (int)SYSTEMINFOR.ENERGY_WAKEONVGA:
                case (int)SYSTEMINFOR.HM_SUPPORT:
                case (int)SYSTEMINFOR.HM_VERSION:
                case (int)SYSTEMINFOR.HM_RELEASE_TYPE:
                case (int)SYSTEMINFOR.DDRControllerTemp1:
                case (int)SYSTEMINFOR.DDRControllerTemp2:
                case (int)SYSTEMINFOR.DDRControllerTemp3:
                case (int)SYSTEMINFOR.DDRControllerTemp4:
                default:
                    break;

            }

            return bResult;
        }


        /// <summary>
        /// Sets the index range shown without warning. minIndex is 0 and maxIndex is the index of
        /// the entry with the smallest GetVoltageDiscount key against the item's _Upper value. FSB
        /// instead looks up 100 and 110 directly. Items without a case leave both references
        /// unchanged. An empty table makes First() throw InvalidOperationException.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex , ref int maxIndex)
        {
            int IndexCiel;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // When 100.0 or 110.0 is missing from vt.FSB, the range falls back to the
                    // first or last index. An empty vt.FSB gives maxIndex -1.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;

                case (int)SYSTEMINFOR.VCOR:
                    // The chosen entry is cast to int before IndexOf, and the table values stay
                    // far inside int range. The -1 Auto entry can be chosen like any other entry
                    // if it ranks first.
                    IndexCiel = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.Vol1.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VSOC:
                    IndexCiel = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.Vol2.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VDD_18:
                    IndexCiel = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.Vol3.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CLDO_VDDG_IOD:
                    IndexCiel = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.Vol4.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VDDP:
                    IndexCiel = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.Vol5.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VDDIO_MEM_S3:
                    IndexCiel = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.Vol6.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    IndexCiel = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.DDRRef.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHA_VREF:
                    IndexCiel = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHB_VREF:
                    IndexCiel = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHC_VREF:
                    IndexCiel = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHD_VREF:
                    IndexCiel = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHE_VREF:
                    IndexCiel = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DIMM_CHF_VREF:
                    IndexCiel = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHA_CHB:
                    IndexCiel = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHC_CHD:
                    IndexCiel = (int)vt.DDRRef9.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol9_Upper, p)).First();
                    if (vt.DDRRef9.IndexOf(IndexCiel) > -1)
                        maxIndex = vt.DDRRef9.IndexOf(IndexCiel);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.IGD_CLOCK:
                case (int)SYSTEMINFOR.IGD_VOLTAGE:
                case (int)SYSTEMINFOR.DRAM_FREQUENCY:
                case (int)SYSTEMINFOR.CPU_PCIE:
                case (int)SYSTEMINFOR.CPU_RATIO:
                case (int)SYSTEMINFOR.CPU_TEMPERATURE:
                case (int)SYSTEMINFOR.MCH_TEMPERATURE:
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE:
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE2:
                case (int)SYSTEMINFOR.TR_TEMPERATURE:
                case (int)SYSTEMINFOR.TR_TEMPERATURE2:
                case (int)SYSTEMINFOR.VIN0:
                case (int)SYSTEMINFOR.VIN1:
                case (int)SYSTEMINFOR.VIN2:
                case (int)SYSTEMINFOR.VIN3:
                case (int)SYSTEMINFOR.VIN4:
                case (int)SYSTEMINFOR.VIN5:
                case (int)SYSTEMINFOR.VIN6:
                case (int)SYSTEMINFOR.VIN7:
                case (int)SYSTEMINFOR.FAN_1A:
                case (int)SYSTEMINFOR.FAN_1B:
                case (int)SYSTEMINFOR.FAN_2:
                case (int)SYSTEMINFOR.FAN_3:
                case (int)SYSTEMINFOR.FAN_4:
                case (int)SYSTEMINFOR.TARGET_SPEED:
                case (int)SYSTEMINFOR.DDR_THM_VALUE:
                case (int)SYSTEMINFOR.ENERGU_STAR:
                case (int)SYSTEMINFOR.ENERGY_WAKEONVGA:
                case (int)SYSTEMINFOR.HM_SUPPORT:
                case (int)SYSTEMINFOR.HM_VERSION:
                case (int)SYSTEMINFOR.HM_RELEASE_TYPE:
                case (int)SYSTEMINFOR.DDRControllerTemp1:
                case (int)SYSTEMINFOR.DDRControllerTemp2:
                case (int)SYSTEMINFOR.DDRControllerTemp3:
                case (int)SYSTEMINFOR.DDRControllerTemp4:
                default:
                    break;
            }


        }


        /// <summary>
        /// Adds the Auto entry -1 at index 0, then 90000 to 170000 in steps of 1250 (625 × j with j
        /// += 2), 66 entries in all. The loop stops only when i equals EndVal exactly, so the span
        /// must be a whole number of steps: 80000 / 1250 = 64.
        /// </summary>
        private void buildVolTable1()
        {
            long strVal = 90000;
            long EndVal = 170000;
            long i = 0;
            int j = 0;

            vt.Vol1.Add(-1);

            do
            {
                i = strVal + (625 * j);
                vt.Vol1.Add(i);
                j += 2;
            }
            while (i != EndVal);


        }

        /// <summary>
        /// Auto -1, then 80000 to 140000 in 1250 steps, 50 entries. 140000 = 80000 + 48 × 1250 is
        /// both Vol2_Upper and the last index, 49. As in buildVolTable1, the exact-equality stop
        /// needs EndVal on the step grid.
        /// </summary>
        private void buildVolTable2()
        {
            long strVal = 80000;
            long EndVal = 140000;
            long i = 0;
            int j = 0;

            vt.Vol2.Add(-1);

            do
            {
                i = strVal + (625 * j);
                vt.Vol2.Add(i);
                j += 2;
            }
            while (i != EndVal);
        }

        /// <summary>
        /// Pairs raw bytes with values in two runs. Bytes 20 down to 1 give 85000 to 104000: for i
        /// = 19, (−1 × 19000) / (−19) = 1000, so 86000. Bytes 128 to 203 give 105000 + (i − 128) ×
        /// 1000, ending at 180000. That makes 96 pairs, with byte 128, the default, at index 20.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 20; i >= 1; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // For i below 20 both (i − 20) and (1 − 20) are negative, so the integer quotient
                // is already positive and Math.Abs leaves it unchanged.
                vt.Vol3.Add(85000 + Math.Abs((i - 20) * (104000 - 85000) / (1 - 20)));
            }

            for (int i = 128; i <= 203; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(105000 + Math.Abs((i - 128) * (180000 - 105000) / (203 - 128)));
            }
        }

        /// <summary>
        /// Nine fixed pairs from 160000 to 240000 in 10000 steps. Byte 0 at index 2 is 180000, with
        /// bytes 148 and 138 below it and 10 to 60 above it.
        /// </summary>
        private void buildVolTable4()
        {
            vt.Vol4ToSMBVal.Add(148);
            vt.Vol4.Add(160000);
            vt.Vol4ToSMBVal.Add(138);
            vt.Vol4.Add(170000);
            vt.Vol4ToSMBVal.Add(0);
            vt.Vol4.Add(180000);
            vt.Vol4ToSMBVal.Add(10);
            vt.Vol4.Add(190000);
            vt.Vol4ToSMBVal.Add(20);
            vt.Vol4.Add(200000);
            vt.Vol4ToSMBVal.Add(30);
            vt.Vol4.Add(210000);
            vt.Vol4ToSMBVal.Add(40);
            vt.Vol4.Add(220000);
            vt.Vol4ToSMBVal.Add(50);
            vt.Vol4.Add(230000);
            vt.Vol4ToSMBVal.Add(60);
            vt.Vol4.Add(240000);
        }

        /// <summary>
        /// Picks the _2 regulator addresses for the DRAM CH_A/B and CH_C/D voltages. It is assigned
        /// in the constructor before the tables are built.
        /// </summary>
        private bool newDRAM = false;
        /// <summary>
        /// 108000 to 200000 in steps of 1000, 93 entries with no Auto entry. getVolDefault
        /// therefore picks 121000 at index 13, and setVol sends pv3203 the entry divided by 100
        /// (121000 → 1210).
        /// </summary>
        private void buildVolTable5()
        {
            long strVal = 108000;
            long EndVal = 200000;
            long i = 0;
            int j = 0;

            do
            {
                i = strVal + (1000 * j);
                vt.Vol5.Add(i);
                j++;
            }
            while (i != EndVal);
        }


        /// <summary>
        /// Guards vt.Vol6 and bBuildVol6 while the constructor's parallel iterations run.
        /// </summary>
        private readonly object thisLock = new object();

        /// <summary>
        /// Three callers can reach this: buildTable for VDDIO_MEM_S3, buildRefVolTable2 and
        /// buildRefVolTable6. All three can run on separate Parallel.For threads in the
        /// constructor. The lock plus bBuildVol6 fill Vol6 once instead of appending a second copy.
        /// </summary>
        private void buildVolTable6()
        {

            // The test and the set of bBuildVol6 both happen inside the lock. A thread that loses
            // the race waits until the winner has filled the whole list and then returns with it
            // complete, which buildRefVolTable2 and 6 rely on before reading vt.Vol6.
            lock (thisLock)
            {
                if (!bBuildVol6)
                {
                    bBuildVol6 = true;
                    #region "build voltage table 6"

                    long strVal = 108000;
                    long EndVal = 200000;
                    long i = 0;
                    int j = 0;

                    do
                    {
                        i = strVal + (1000 * j);
                        vt.Vol6.Add(i);
                        j++;
                    }
                    while (i != EndVal);
                    #endregion
                }
            }
           
        }

        /// <summary>
        /// Builds the table for one item code and is called once per code from the constructor's
        /// parallel loop. Each voltage case first checks SystemInfor, so an item with an empty
        /// label keeps an empty table.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // Code 0 builds the GPU ratio list that getVolCount(0) shows.
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    // The flag passed here is true only when the upper-cased BOARD_CODE equals one
                    // fixed board code.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.BOARD_CODE).ToUpper() == "Z68");
                    break;

                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.VCOR:
                    if (SystemInfor((int)SYSTEMINFOR.VCOR) != "")
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.VSOC:
                    if (SystemInfor((int)SYSTEMINFOR.VSOC) != "")
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.VDD_18:
                    if (SystemInfor((int)SYSTEMINFOR.VDD_18) != "")
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.CLDO_VDDG_IOD:
                    if (SystemInfor((int)SYSTEMINFOR.CLDO_VDDG_IOD) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.VDDP:
                    if (SystemInfor((int)SYSTEMINFOR.VDDP) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.VDDIO_MEM_S3:
                    if (SystemInfor((int)SYSTEMINFOR.VDDIO_MEM_S3) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.DIMM_CHA_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHA_VREF) != "")
                        buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.DIMM_CHB_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHB_VREF) != "")
                        buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.DIMM_CHC_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHC_VREF) != "")
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.DIMM_CHD_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHD_VREF) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.DIMM_CHE_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHE_VREF) != "")
                        buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.DIMM_CHF_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHF_VREF) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHA_CHB:
                    if (SystemInfor((int)SYSTEMINFOR.VPP_MEM_CHA_CHB) != "")
                        buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHC_CHD:
                    if (SystemInfor((int)SYSTEMINFOR.VPP_MEM_CHC_CHD) != "")
                        buildRefVolTable9();
                    break;

                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string strTemp;

                    // Fifty strings from "100 rpm" to "5000 rpm" in steps of 100 rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        strTemp = String.Format("{0} rpm", (i * 100));
                        csFanThreshold.Add(strTemp);
                    }
                    break;

                case (int)SYSTEMINFOR.FAN_1A_CONTROL:
                case (int)SYSTEMINFOR.FAN_1B_CONTROL:
                    // Each of the two fan-control codes adds the same four percentages. When both
                    // codes run, csFanCtl holds eight strings and getVolCount lists all eight.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                case (int)SYSTEMINFOR.IGD_VOLTAGE:
                case (int)SYSTEMINFOR.DRAM_FREQUENCY:
                case (int)SYSTEMINFOR.CPU_PCIE:
                case (int)SYSTEMINFOR.CPU_TEMPERATURE:
                case (int)SYSTEMINFOR.MCH_TEMPERATURE:
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE:
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE2:
                case (int)SYSTEMINFOR.TR_TEMPERATURE:
                case (int)SYSTEMINFOR.TR_TEMPERATURE2:
                case (int)SYSTEMINFOR.VIN0:
                case (int)SYSTEMINFOR.VIN1:
                case (int)SYSTEMINFOR.VIN2:
                case (int)SYSTEMINFOR.VIN3:
                case (int)SYSTEMINFOR.VIN4:
                case (int)SYSTEMINFOR.VIN5:
                case (int)SYSTEMINFOR.VIN6:
                case (int)SYSTEMINFOR.VIN7:
                case (int)SYSTEMINFOR.FAN_1A:
                case (int)SYSTEMINFOR.FAN_1B:
                case (int)SYSTEMINFOR.FAN_2:
                case (int)SYSTEMINFOR.FAN_3:
                case (int)SYSTEMINFOR.FAN_4:
                case (int)SYSTEMINFOR.TARGET_SPEED:
                case (int)SYSTEMINFOR.DDR_THM_VALUE:
                case (int)SYSTEMINFOR.SW_FUNCTION_INFO:
                case (int)SYSTEMINFOR.ENERGU_STAR:
                case (int)SYSTEMINFOR.ENERGY_WAKEONVGA:
                case (int)SYSTEMINFOR.HM_SUPPORT:
                case (int)SYSTEMINFOR.HM_VERSION:
                case (int)SYSTEMINFOR.HM_RELEASE_TYPE:
                case (int)SYSTEMINFOR.MCH_C1DRVX:
                case (int)SYSTEMINFOR.DRAM_38HDRVX:
                case (int)SYSTEMINFOR.CPU_12V:
                case (int)SYSTEMINFOR.CPU_X:
                case (int)SYSTEMINFOR.CPVDDC:
                case (int)SYSTEMINFOR.DDRControllerTemp1:
                case (int)SYSTEMINFOR.DDRControllerTemp2:
                case (int)SYSTEMINFOR.DDRControllerTemp3:
                case (int)SYSTEMINFOR.DDRControllerTemp4:
                default:
                    break;



            }
        }

        /// <summary>
        /// Bytes 254 down to 129 give 124000 + (254 − i) × 1000, up to 249000 (126 pairs). Bytes 0
        /// to 70 then give 250000 to 320000 in steps of 1000 (71 pairs). Byte 0 at index 126 is the
        /// default.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((124000) + Math.Abs((i - 254) * (249000 - 124000) / (129 - 254)));
            }

            for (int i = 0; i <= 70; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 70000 / 70));
            }
        }

        /// <summary>
        /// Builds the CH_A/CH_B reference table around half of the current VDDIO_MEM_S3 setting.
        /// The lower run, bytes r0Max down to 1, covers 12000 up to nStart − 500. The upper run,
        /// bytes 128 up to r1Max, covers nStart up to 123500. Both runs use 500 steps.
        /// </summary>
        private void buildRefVolTable2()
        {
            int vol6Pos = 0;
            // Must come before getVol, because its VDDIO_MEM_S3 branch calls First() on vt.Vol6.
            buildVolTable6();
            // bHWAction true forces a real pv3203 read, so the table follows the CH_C/D voltage in
            // effect at construction time.
            getVol((int)SYSTEMINFOR.VDDIO_MEM_S3, ref vol6Pos , true);
            // A reading of 120000 gives nStart 60000 and r0High 59500. If no position was found,
            // 60000 is used directly.
            long nStart = vol6Pos >= 0 ? vt.Vol6[vol6Pos] / 2 : 60000;

            long r0Low = 1;
            long r0High = (nStart) - 500;
            long r1Low = 128;
            long r1High = (nStart);
            // Cleared first, so another call replaces the table instead of extending it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // For nStart 60000, r0Max = 47500 / 500 + 1 = 96. Bytes 96 down to 1 then map to 12000
            // + (96 − i) × 500, ending at 59500.
            int r0Max = (int)((r0High - 12000) / 500) + 1;
            for (int i = r0Max; i >= r0Low; i--)
            {
                // Bytes above 127 are clamped to 127, which happens once nStart reaches 76000.
                // With a 200000 reading r0Max is 176, so positions for i from 176 down to 127 all
                // store byte 127, and getVol's IndexOf returns the first of them, the 12000 entry.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - r0Max) * (r0High - 12000) / (r0Low - r0Max)));
            }

            // r1Max = (123500 − nStart) / 500 + 128. For nStart 60000 that is 255, so bytes 128 to
            // 255 map 60000 to 123500 in 500 steps. Byte 255 is clamped to 254, so byte 254 is
            // stored twice.
            int r1Max = (int)((123500 - r1High) / 500) + (int)r1Low;
            for (int i = (int)r1Low; i <= r1Max; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(r1High + Math.Abs((i - r1Low) * (123500 - r1High) / (r1Max - r1Low)));
            }
        }

        /// <summary>
        /// A fixed version of the two-run layout. Bytes 96 down to 1 give 12000 to 59500, and bytes
        /// 128 to 255 give 60000 to 123500, both in 500 steps. A final 255 ↔ 123500 pair is then
        /// appended, so that pair appears twice (225 entries).
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (59500 - 12000) / (1 - 96)));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (123500 - 60000) / (255 - 128)));
            }
            vt.DDRRef3ToSMBVal.Add(255);
            vt.DDRRef3.Add(123500);
        }

        /// <summary>
        /// Same layout and values as buildRefVolTable: 197 pairs, with byte 0 at index 126 holding
        /// 250000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((124000) + Math.Abs((i - 254) * (249000 - 124000) / (129 - 254)));
            }

            for (int i = 0; i <= 70; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(250000 + Math.Abs(i * 70000 / 70));
            }
        }

        /// <summary>
        /// Adds no entries. getVol returns the cached m_RefVol5 and setVol does nothing for
        /// DIMM_CHD_VREF.
        /// </summary>
        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Same computation as buildRefVolTable2, but it writes vt.DDRRef6 and its byte list, which
        /// CH_E and CH_F share. It likewise builds vt.Vol6 first and reads the VDDIO_MEM_S3
        /// hardware during construction.
        /// </summary>
        private void buildRefVolTable6()
        {
            int vol6Pos = 0;
            buildVolTable6();
            getVol((int)SYSTEMINFOR.VDDIO_MEM_S3, ref vol6Pos , true);
            long nStart = vol6Pos >= 0 ? vt.Vol6[vol6Pos] / 2 : 60000;

            long r0Low = 1;
            long r0High = (nStart) - 500;
            long r1Low = 128;
            long r1High = (nStart);
            vt.DDRRef6ToSMBVal.Clear();
            vt.DDRRef6.Clear();

            int r0Max = (int)((r0High - 12000) / 500) + 1;
            for (int i = r0Max; i >= r0Low; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef6.Add(12000 + Math.Abs((i - r0Max) * (r0High - 12000) / (r0Low - r0Max)));
            }

            int r1Max = (int)((123500 - r1High) / 500) + (int)r1Low;
            for (int i = (int)r1Low; i <= r1Max; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef6.Add(r1High + Math.Abs((i - r1Low) * (123500 - r1High) / (r1Max - r1Low)));
            }
        }
        /// <summary>
        /// A half-density variant. Even bytes 96 down to 2 give 12000 to 59000, and even bytes 128
        /// to 254 give 60000 to 123000, both in 1000 steps. A final 255 ↔ 123500 pair ends the list
        /// (113 pairs).
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 96; i >= 1; i-=2)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(12000 + Math.Abs((i - 96) * (59500 - 12000) / (1 - 96)));
            }

            for (int i = 128; i <= 254; i+=2)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 128) * (123000 - 60000) / (254 - 128)));
            }
            vt.DDRRef7ToSMBVal.Add(255);
            vt.DDRRef7.Add(123500);
        }

        /// <summary>
        /// Bytes 148 down to 129 give 85000 to 104000, and bytes 0 to 75 give 105000 to 180000, all
        /// in 1000 steps, 96 pairs. RefVol8_Upper 130000 is byte 25 at index 45, and IsWarningLevel
        /// flags only entries above it.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 148; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((85000) + Math.Abs((i - 148) * (104000 - 85000) / (129 - 148)));
            }

            for (int i = 0; i <= 75; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(105000 + Math.Abs(i * 75000 / 75));
            }
        }

        /// <summary>
        /// Only ten pairs. Bytes 130 and 129 give 230000 and 240000, then bytes 0 to 7 give 250000
        /// to 320000 in steps of 10000 (i × 70000 / 7). RefVol9_Upper 280000 is byte 3, and entries
        /// above it warn.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 130; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((230000) + Math.Abs((i - 130) * (240000 - 230000) / (129 - 130)));
            }

            for (int i = 0; i <= 7; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(250000 + Math.Abs(i * 70000 / 7));
            }
        }

        /// <summary>
        /// Writes the table entry at pos for one item to its device. pos is a list position from
        /// getVolCount and must be a valid index into that item's table. Items with an empty
        /// SystemInfor label are skipped, but the VREF items set a Super I/O GPIO output before
        /// that check.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VCOR:
                    if (SystemInfor((int)SYSTEMINFOR.VCOR) != "")
                    {
                        // After the regulator write, VOL/CPU is set to "on", so from then on
                        // getVol reads the regulator instead of the BIOS settings.
                        ir35201.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case (int)SYSTEMINFOR.VSOC:
                    if (SystemInfor((int)SYSTEMINFOR.VSOC) != "")
                        ir35201.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)vt.Vol2[pos], (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT);
                    break;

                case (int)SYSTEMINFOR.VDD_18:
                    if (SystemInfor((int)SYSTEMINFOR.VDD_18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                          (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CLDO_VDDG_IOD:
                    if (SystemInfor((int)SYSTEMINFOR.CLDO_VDDG_IOD) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                          (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VDDP:
                    if (SystemInfor((int)SYSTEMINFOR.VDDP) != "")
                        pv3203.setVolReg(newDRAM ? (byte)DEVICE_SLAVE_ADDRESS.VOL5_2_SLV : (byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[pos] / 100);
                    break;

                case (int)SYSTEMINFOR.VDDIO_MEM_S3:
                    if (SystemInfor((int)SYSTEMINFOR.VDDIO_MEM_S3) != "")
                    pv3203.setVolReg(newDRAM ? (byte)DEVICE_SLAVE_ADDRESS.VOL6_2_SLV : (byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV,(int)vt.Vol6[pos] / 100);
                      
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    // The same fixed GPIO call precedes each VREF write and runs whether or not
                    // the item has a label.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // A table byte of 128 is sent as 0, matching the 0/128 folding that getVol
                    // applies when reading.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, 
                            vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DIMM_CHA_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHA_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, 
                            vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DIMM_CHB_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHB_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, 
                            vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DIMM_CHC_VREF:
                    // The byte is written unchanged. For this item getVol folds a read of 64 into
                    // 0.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHC_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                     break;

                case (int)SYSTEMINFOR.DIMM_CHD_VREF:
                    break;

                case (int)SYSTEMINFOR.DIMM_CHE_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHE_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, 
                            vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DIMM_CHF_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DIMM_CHF_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, 
                            vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHA_CHB:
                    // The VPP items write without the GPIO call.
                    if (SystemInfor((int)SYSTEMINFOR.VPP_MEM_CHA_CHB) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, 
                            vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHC_CHD:
                    if (SystemInfor((int)SYSTEMINFOR.VPP_MEM_CHC_CHD) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, 
                            vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns the label or flag text for an item code. An empty string is how the rest of the
        /// class recognises an unsupported item. Some codes return fixed vendor names or "1".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string rtn = "";
            byte Flag;

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_BRAND:
                    rtn = "AMD";
                    break;

                case (int)SYSTEMINFOR.BOARD_CODE:
                    rtn = sMB;
                    break;

                case (int)SYSTEMINFOR.CPU_MANUFACTURE:
                    rtn = "AMD";
                    break;

                case (int)SYSTEMINFOR.MC_MANUFACTURE:
                    rtn = sMB;
                    break;

                case (int)SYSTEMINFOR.SC_MANUFACTURE:
                    rtn = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.SUPERIO_NAME:
                    rtn = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.CPU_RATIO:
                    rtn = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.IGD_CLOCK:
                    break;

                case (int)SYSTEMINFOR.FSB:
                    rtn = "";
                    break;

                case (int)SYSTEMINFOR.VCOR:
                    rtn = "CPU Core voltage";
                    break;

                case (int)SYSTEMINFOR.VSOC:
                    rtn = "VDD__SOC Voltage";
                    break;

                case (int)SYSTEMINFOR.VDD_18:
                    break;

                case (int)SYSTEMINFOR.CLDO_VDDG_IOD:
                    rtn = "CPU 1P8 voltage";
                    break;

                case (int)SYSTEMINFOR.VDDP:
                    rtn = "DRAM CH_A/B (V)";
                    break;

                case (int)SYSTEMINFOR.VDDIO_MEM_S3:
                    rtn = "DRAM CH_C/D (V)";
                    break;

                case 16:
                    rtn = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    rtn = "DRAM VPP CH_A/B (V)";
                    break;

                case (int)SYSTEMINFOR.DIMM_CHA_VREF:
                    rtn = "DRAM VREF CH_A (V)";
                    break;

                case (int)SYSTEMINFOR.DIMM_CHB_VREF:
                    rtn = "DRAM VREF CH_B (V)";
                    break;

                case (int)SYSTEMINFOR.DIMM_CHC_VREF:
                    rtn = "DRAM VPP CH_C/D (V)";
                    break;

                case (int)SYSTEMINFOR.DIMM_CHD_VREF:
                    break;

                case (int)SYSTEMINFOR.DIMM_CHE_VREF:
                    rtn = "DRAM VREF CH_C (V)";
                    break;

                case (int)SYSTEMINFOR.DIMM_CHF_VREF:
                    rtn = "DRAM VREF CH_D (V)";
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHA_CHB:
                    rtn = "PROM Core voltage";
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHC_CHD:
                    rtn = "PROM PHY voltage";
                    break;

                case (int)SYSTEMINFOR.SYS_12V:
                    rtn = "VDD__SOC voltage";
                    break;

                case (int)SYSTEMINFOR.SYS_5V:
                    rtn = "DRAM CH_A/B voltage";
                    break;

                case (int)SYSTEMINFOR.SYS_3V:
                    rtn = "DRAM CH_C/D voltage";
                    break;

                case (int)SYSTEMINFOR.CPU_12V:
                    break;

                case (int)SYSTEMINFOR.CPUVTT:
                    break;

                case (int)SYSTEMINFOR.MCH_C1DRVX:
                    break;

                case (int)SYSTEMINFOR.DRAMKEY:
                    break;

                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    break;

                case 59:
                    rtn = "CPU fan 1";
                    break;

                case 60:
                    rtn = "PUMP fan 1";
                    break;

                case 61:
                    rtn = "SYS fan 1";
                    break;

                case 62:
                    rtn = "SYS fan 2";
                    break;

                case 63:
                    rtn = "SYS fan 3";
                    break;

                case 64:
                    rtn = "SYS fan 4";
                    break;

                case 70:
                    rtn = "1";
                    break;

                case 76:
                    rtn = "1";
                    break;

                case 77:
                    rtn = "1";
                    break;

                case (int)SYSTEMINFOR.CPU_TEMPERATURE:
                    rtn = "CPU";
                    break;

                case (int)SYSTEMINFOR.MCH_TEMPERATURE:
                    break;
                
                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE:
                    rtn = "System";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE2:
                    rtn = "MOS";
                    break;
                case (int)SYSTEMINFOR.CPU_X:
                    rtn = "PCH";
                    break;

                case (int)SYSTEMINFOR.HM_SUPPORT:
                    rtn = "Intel";
                    break;

                case (int)SYSTEMINFOR.HM_VERSION:
                    break;

                case (int)SYSTEMINFOR.HM_RELEASE_TYPE:
                    rtn = "Realtek";
                    break;

                case (int)SYSTEMINFOR.ENERGY_WAKEONVGA:
                    rtn = "1";
                    break;

                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    // Takes the top bit of the get_NewBios value: "1" when bit 7 is set, otherwise
                    // an empty string.
                    Flag = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    Flag >>= 7;
                    rtn = Flag == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.ADV5:
                    // Masks with 0x40 and shifts down to test bit 6 of the get_NewFlag value; the
                    // result is "1" when that bit is set.
                    Flag = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    Flag &= 0x40;
                    Flag >>= 6;
                    rtn = Flag == 1 ? "1" : "";
                    break;

                default:
                    break;
            }

            return rtn;
        }

        /// <summary>
        /// Gives localized display names through Application.Current.FindResource, which throws
        /// ResourceReferenceKeyNotFoundException for a missing key. The fans, code 16, MOS and PCH
        /// use fixed text, and codes without a case give an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string rtn = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_RATIO:
                    break;

                case (int)SYSTEMINFOR.VCOR:
                    rtn = (String)Application.Current.FindResource("m_CPUCore_V");                    
                    break;

                case (int)SYSTEMINFOR.VSOC:
                    rtn = (String)Application.Current.FindResource("m_VDDSOC_V");
                    break;

                case (int)SYSTEMINFOR.VDD_18:
                    break;

                case (int)SYSTEMINFOR.CLDO_VDDG_IOD:
                    rtn = (String)Application.Current.FindResource("m_CPU1P8_V");
                    break;

                case (int)SYSTEMINFOR.VDDP:
                    rtn = (String)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;

                case (int)SYSTEMINFOR.VDDIO_MEM_S3:
                    rtn = (String)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;

                case 16:
                    rtn = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    rtn = (String)Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;

                case (int)SYSTEMINFOR.DIMM_CHA_VREF:
                    rtn = (String)Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;


                case (int)SYSTEMINFOR.DIMM_CHB_VREF:
                    rtn = (String)Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;

                case (int)SYSTEMINFOR.DIMM_CHC_VREF:
                    rtn = (String)Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;

                case (int)SYSTEMINFOR.DIMM_CHD_VREF:
                    break;

                case (int)SYSTEMINFOR.DIMM_CHE_VREF:
                    rtn = (String)Application.Current.FindResource("m_DRAMVREF_C_V");
                    break;

                case (int)SYSTEMINFOR.DIMM_CHF_VREF:
                    rtn = (String)Application.Current.FindResource("m_DRAMVREF_D_V");
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHA_CHB:
                    rtn = (String)Application.Current.FindResource("m_PROMCore_V");
                    break;

                case (int)SYSTEMINFOR.VPP_MEM_CHC_CHD:
                    rtn = (String)Application.Current.FindResource("m_PROMPHY_V");
                    break;

                case (int)SYSTEMINFOR.SYS_12V:
                    rtn = (String)Application.Current.FindResource("m_VDDSOC_V");
                    break;

                case (int)SYSTEMINFOR.SYS_5V:
                    rtn = (String)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;

                case (int)SYSTEMINFOR.SYS_3V:
                    rtn = (String)Application.Current.FindResource("m_DRAMCH_C_D_V");                    
                    break;

                case (int)SYSTEMINFOR.CPU_12V:
                    break;

                case (int)SYSTEMINFOR.CPUVTT:
                    break;

                case (int)SYSTEMINFOR.MCH_C1DRVX:
                    break;

                case (int)SYSTEMINFOR.DRAMKEY:
                    break;

                case 59:
                    rtn = "CPU fan 1";
                    break;

                case 60:
                    rtn = "PUMP fan 1";
                    break;

                case 61:
                    rtn = "SYS fan 1";
                    break;

                case 62:
                    rtn = "SYS fan 2";
                    break;

                case 63:
                    rtn = "SYS fan 3";
                    break;

                case 64:
                    rtn = "SYS fan 4";
                    break;

                case (int)SYSTEMINFOR.CPU_TEMPERATURE:
                    rtn = (String)Application.Current.FindResource("m_CPU");                    
                    break;

                case (int)SYSTEMINFOR.MCH_TEMPERATURE:
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE:
                    rtn = (String)Application.Current.FindResource("m_SYS");                    
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE2:
                    rtn = "MOS";                    
                    break;
                case (int)SYSTEMINFOR.CPU_X:
                    rtn = "PCH";
                    break;

                default:
                    break;
            }

            return rtn;
        }


        /// <summary>
        /// Channel codes passed to hw_GetnVolt. Only SYSTEM_12V has an explicit value; the others
        /// follow as 17000001 to 17000003 by enum numbering.
        /// </summary>
        public enum HARDWARE_MONITER
        {
            SYSTEM_12V = 17000000,
            SYSTEM_5V,
            SYSTEM_3V,
            SYSTEM_1_8V
        }
    }
}
