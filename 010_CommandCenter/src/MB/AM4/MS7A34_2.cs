/*
 * Adapts the Mainboard base class to one board. It builds lookup tables that pair each selectable
 * voltage with the raw code a regulator expects, then reads the present setting back from SMBus
 * devices, PCI configuration space, SMU registers, the BIOS setting store or the Super I/O, and
 * writes new codes on request. The constructor fills the shared vt tables in parallel through
 * buildTable; getVolCount, getVolDefault, IsWarningLevel and getWarningLevel work on list
 * positions, and getVol and setVol translate between a position and the code on the bus. Voltages
 * are integers in 1/100000 V, so 125000 is 1.25 V, and an empty SystemInfor label makes the
 * builders, getVol and setVol skip that item.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Declares only GPUEngine itself; vt, the cached m_ readings, csFanCtl, csFanThreshold,
    /// read_INI, bFirstGetVol and nCPUtemp are inherited. A position passed in or out of the public
    /// methods indexes a vt value list and, at the same index, the matching ...ToSMBVal code list.
    /// This holds because each builder appends to both lists in the same pass.
    /// </summary>
    class MS7A34_2 : Mainboard
    {
        /// <summary>
        /// Bus addresses (_SLV) and register numbers (_PORT) that getVol passes to ByteRead.
        /// Members may repeat values, as C# enums allow, so VOL1 and VOL2 name one device with
        /// different registers. SetVCore, SetNBVol and setVol write through literal numbers equal
        /// to these pairs, so editing a member here changes where values are read but not where
        /// they are written.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            //Clock
            CLOCK_GEN = 0xD2,

            //Core SVI1
            VOL1_SLV = 0x40,
            /// <summary>
            /// getVol reads the Vol1 code from this register only after bit 5 of register 0x00 on
            /// the same device is found set; SetVCore writes its code to the same register number.
            /// </summary>
            VOL1_PORT = 0x13,

            //NB SVI2
            VOL2_SLV = 0x40,
            /// <summary>
            /// Counterpart of VOL1_PORT for Vol2. Its mode bit is read from register 0x20, and the
            /// code stored here carries the offset SetNBVol adds, which getVol removes again.
            /// </summary>
            VOL2_PORT = 0x32,

            /// <summary>
            /// Vol3 and Vol4 are two registers on one device; setVol writes them at the same
            /// numbers with codes from Vol3ToSMBVal and Vol4ToSMBVal.
            /// </summary>
            VOL3_SLV = 0x26,
            VOL3_PORT = 0x01,

            VOL4_SLV = 0x26,
            VOL4_PORT = 0x03,

            /// <summary>
            /// Holds the Vol5 code that getVol reads and setVol writes; the two use opposite
            /// substitutions between 0x00 and 0x80.
            /// </summary>
            VOL5_SLV = 0x50,
            VOL5_PORT = 0x02,

            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,

            //DRAM
            REFVOL1_SLV = 0x22,
            /// <summary>
            /// REFVOL1 to REFVOL4 use two registers on each of two devices, and all four map their
            /// codes through the shared DDRRef and DDRRefToSMBVal lists.
            /// </summary>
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
        /// Limits in the same 1/100000 V units as the vt tables, so Vol1_Upper 145000 means 1.45 V.
        /// IsWarningLevel compares a table entry with the _Upper members. getWarningLevel turns
        /// _Upper and, for some items, _Lower into list positions through GetVoltageDiscount.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,

            /// <summary>
            /// With the Vol1 table stepping by 1250, the first entry that reaches this limit is
            /// 145000 itself, at position 45, with Auto at 0 and 90000 + 44 × 1250 at 45.
            /// </summary>
            Vol1_Upper = 145000,
            Vol1_Lower = 0,

            Vol2_Upper = 999999,
            Vol2_Lower = 0,

            Vol3_Upper = 120000,
            Vol3_Lower = 0,

            Vol4_Upper = 146000,
            Vol4_Lower = 0,

            Vol5_Upper = 180700,
            /// <summary>
            /// Vol5 and Vol6 are the two Vol pairs whose lower bound is non-zero, and
            /// getWarningLevel uses those bounds to give them a minimum position as well as a
            /// maximum.
            /// </summary>
            Vol5_Lower = 81000,

            Vol6_Upper = 247100,
            Vol6_Lower = 110800,

            /// <summary>
            /// Shared by REFVOL1 to REFVOL4 in both warning methods, and REFVOL5 compares against
            /// RefVol_Upper too. Every DDRRef entry built by buildRefVolTable lies between 43500
            /// and 112500, below 990000, so IsWarningLevel flags none of their positions.
            /// </summary>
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
            RefVol10_Lower = 0,


        }

        /// <summary>
        /// Text of the GPU clock used by getVol when the CMOS GPU ratio is 0x7F or not positive. It
        /// may carry a "MHz" suffix, which getVol strips before parsing. It starts empty, and an
        /// empty value or the localized Auto word makes getVol ask getIGDFrequency instead.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Sets up the config reader, builds every table, and then adjusts nCPUtemp from the CPU
        /// fan mode. MOTHERBOARD_VARIABLE.CPU_Real_Name, cs_OS and sMB must already hold their
        /// values, because buildTable calls SystemInfor and several labels depend on them.
        /// </summary>
        public MS7A34_2()
        {
            // strWindir is joined to the relative folder with plain concatenation, so it must
            // already end with a path separator for the file to sit inside the Windows directory.
            // getVol reads the VOL/CPU key from this file and setVol writes it.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Runs buildTable for every SYSTEMINFOR value from 0 through 31 on pool threads, in no
            // fixed order, and returns only after all have finished. Items whose enum value lies
            // outside that range get no table here.
            Parallel.For(0, 32, i =>
            {
                // Casting i to SYSTEMINFOR logs the member name, or the bare number when no member
                // has that value.
                Class_LogMessage.WriteLog(string.Format(@"Motherboard check table : {0}", (SYSTEMINFOR)i));
                buildTable(i);
            });

            // Only the low four bits of the fan mode select a case. A low nibble of 2 sets
            // nCPUtemp to 145 and 8 sets it to 9; for example 0x12 gives 145. Any other value
            // leaves nCPUtemp as inherited.
            byte var = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank);
            switch ((byte)(var & 0x0f))
            {
                case 2:
                    nCPUtemp = 145;
                    break;
                case 8:
                    nCPUtemp = 9;
                    break;
            }
        }

        /// <summary>
        /// Works out the memory clock from a divider code and the base clock blck, and passes the
        /// matching ratio back through ratio. Each known code selects a ratio and one of two
        /// formulas: ratio × 2 × blck, or ((ratio × 2 × 13333) + 5) × blck / 10000, which is about
        /// 2.6667 × ratio × blck. The int cast truncates fractions, and the int is widened to float
        /// on return. An exception in either switch returns 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int ddrfreq = 0;
            uint[] cpuid;
            int idx;
            uint family;
            uint dbend, ndiv;
            // The PCI path is taken when CPU_Real_Name contains the first codename tested here;
            // every other CPU takes the SMU path below.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                cpuid = new uint[4];
                Class_MSICPUService.CPUID(ref cpuid,0x1);
                idx = 0;
                family = 0;
                if (cpuid != null)
                {
                    // The 0xFF0FF0 mask clears bits 0–3, 12–15 and 24–31 of CPUID leaf 1 EAX. It
                    // keeps the model and family fields in bits 4–11 and 16–23, so steppings of
                    // one model compare equal. Of the idx values, only 2 (masked value 0x610F30)
                    // changes the flow below.
                    family = (cpuid[0] & 0xFF0FF0);
                }
                if (family == 0x610F00) idx = 1;
                else if (family == 0x610F30) idx = 2;
                else if (family == 0x630F00 || family == 0x630F80) idx = 3;
                else if (family == 0x700F00) idx = 4;
                // Clears the low three bits of register 0x10C through readPCICFG(0x0, 1, 24, ...)
                // and writes it back before the divider is read. The value written stays in the
                // register after the method returns.
                dbend = Class_PELRAVELCommService.readPCICFG(0x0, 1, 24, 0x10C, false);
                dbend &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0x0, 1, 24, 0x10C, dbend);
                ndiv = 0;
                ndiv = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x094, false);
                ndiv &= 0x1F;
                // A zero divider field triggers one retry with low bits of 0x10C set. For idx 2
                // the bits are set to 1 and offset 0x194 is read; otherwise they are set to 3 and
                // offset 0x94 is read again. The retried value is masked to five bits the same
                // way, and a second zero matches no case.
                if (ndiv == 0)
                {
                    if (idx == 2)
                    {
                        dbend = dbend | 1;
                        Class_PELRAVELCommService.writePCICFG(0x0, 1, 24, 0x10C, dbend);
                        ndiv = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194);
                    }
                    else
                    {
                        dbend = dbend | 3;
                        Class_PELRAVELCommService.writePCICFG(0x0, 1, 24, 0x10C, dbend);
                        ndiv = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
                    }
                    ndiv &= 0x1F;
                }
                try
                {
                    // With blck 100, code 0x12 gives ratio 8 and 8 × 2 × 10000 × 100 / 10000 =
                    // 1600. Code 0x1A also gives ratio 8, but ((8 × 2 × 13333) + 5) × 100 / 10000
                    // = 2133.33, returned as 2133. A code not listed leaves ddrfreq at 0 and ratio
                    // as the caller passed it.
                    switch (ndiv)
                    {
                        case 0x2:
                            ratio = 1;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x4:
                            ratio = 2.5;
                            // Ratio 2.5 with blck 100 gives (66665 + 5) × 100 / 10000 = 666.7,
                            // truncated to 666.
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x6:
                            ratio = 4;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0xA:
                            ratio = 4;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0xE:
                            ratio = 5;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x1A:
                            ratio = 8;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                    }
                }
                catch { ddrfreq = 0; }
            }
            else
            {
                ndiv = 0;
                // Reads the divider from SMU address 0x00050200 and keeps seven bits, so the code
                // is 0–127. A zero result is retried once at 0x00150200.
                ndiv = Class_MSICPUService.READ_SMU(0x00050200, 0x00000000) & 0x7F;
                if (ndiv == 0)
                {
                    ndiv = Class_MSICPUService.READ_SMU(0x00150200, 0x00000000) & 0x7F;
                }
                try
                {
                    // Codes 20 to 63 map to ratios from 5 to 21; some use the plain formula and
                    // others the 13333 formula. With blck 100, code 40 gives ratio 10 and ((10 × 2
                    // × 13333) + 5) × 100 / 10000 = 2666.65, returned as 2666. Code 36 gives ratio
                    // 12 and 2400.
                    switch (ndiv)
                    {
                        case 20:
                            ratio = 5;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 24:
                            ratio = 8;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 28:
                            ratio = 7;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 32:
                            ratio = 8;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 36:
                            ratio = 12;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 40:
                            ratio = 10;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 41:
                            ratio = 10.25;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 42:
                            ratio = 14;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 43:
                            ratio = 10.75;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 44:
                            ratio = 11;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 45:
                            ratio = 15;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 46:
                            ratio = 11.5;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 47:
                            ratio = 11.75;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 48:
                            ratio = 16;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 49:
                            ratio = 12.25;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 50:
                            ratio = 12.5;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 51:
                            ratio = 17;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 52:
                            ratio = 13;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 53:
                            ratio = 13.25;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 54:
                            ratio = 18;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 55:
                            ratio = 13.75;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 56:
                            ratio = 14;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 57:
                            ratio = 19;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 58:
                            ratio = 14.5;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 59:
                            ratio = 14.75;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 60:
                            ratio = 20;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 61:
                            ratio = 15.25;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 62:
                            ratio = 15.5;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 63:
                            ratio = 21;
                            ddrfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        // Any code not listed falls here, including zero from both SMU reads, code
                        // 39 and anything above 63. It is treated as ratio 8 on the 13333 formula,
                        // so an unmatched code still yields a frequency rather than 0.
                        default:
                            ratio = 8;
                            ddrfreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                    }
                }
                catch { ddrfreq = 0; }
            }
            return ddrfreq;
        }

        /// <summary>
        /// Fills csItem with display strings for the options of one item and returns how many came
        /// from the vt table. csItem is cleared first, so a reused list never keeps old entries,
        /// and Insert at index i on a list that grows by one each pass acts as an append. Voltages
        /// print as volts with four decimals, so 91250 becomes "0.9125".
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            string sRatio;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.cb_GPURatio:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // GPU ratios and FSB values print with one decimal and CPU multipliers
                        // with two, so 8.25 shows as "8.25" and 100 as "100.0".
                        sRatio = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Ratio:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sRatio = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.cb_FSB:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sRatio = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol1:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string sVol;
                        // -1 is the Auto entry that buildVolTable1 places at position 0.
                        // FindResource returns the localized word for it, so the list shows that
                        // word instead of a number.
                        if (vt.Vol1[i] == -1)
                            sVol = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sVol = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol2:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string sVol;
                        if (vt.Vol2[i] == -1)
                            sVol = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sVol = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                // Vol3 to Vol6 and the shared DDRRef table have no -1 entry, so they are formatted
                // as numbers without the Auto check.
                case (int)SYSTEMINFOR.cb_Vol3:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string sVol;
                        sVol = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol4:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string sVol = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol5:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string sVol;
                        sVol = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol6:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string sVol;
                        sVol = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                // These REFVOL items share the DDRRef table. Once buildRefVolTable has run, each
                // returns the same 79 strings from "0.4350" to "1.1250"; while the table is empty,
                // count is 0.
                case (int)SYSTEMINFOR.REFVOL1:
                case (int)SYSTEMINFOR.REFVOL2:
                case (int)SYSTEMINFOR.REFVOL3:
                case (int)SYSTEMINFOR.REFVOL4:
                case (int)SYSTEMINFOR.REFVOL6:
                case (int)SYSTEMINFOR.REFVOL7:
                case (int)SYSTEMINFOR.REFVOL8:
                case (int)SYSTEMINFOR.REFVOL9:
                case (int)SYSTEMINFOR.REFVOL10:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string sVol = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, sVol);
                    }
                    break;
                // REFVOL5 reads its own DDRRef5 table, with the same Auto check as Vol1.
                case (int)SYSTEMINFOR.REFVOL5:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        string sVol;
                        if (vt.DDRRef5[i] == -1)
                            sVol = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sVol = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);

                        csItem.Insert(i, sVol);
                    }
                    break;
                // Fan items copy the csFanCtl percentages into csItem but leave count at 0, so the
                // return value does not include the strings added.
                case (int)SYSTEMINFOR.FAN1:
                case (int)SYSTEMINFOR.FAN2:
                case (int)SYSTEMINFOR.FAN3:
                case (int)SYSTEMINFOR.FAN4:
                case (int)SYSTEMINFOR.FAN5:
                case (int)SYSTEMINFOR.FAN6:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                // cb_Ratio1v and the CPU rail items listed below leave csItem empty and return 0.
                case (int)SYSTEMINFOR.cb_Ratio1v:
                    break;
                case (int)SYSTEMINFOR.VDDIO_MEM_S3:
                case (int)SYSTEMINFOR.CPU_VDD18:
                case (int)SYSTEMINFOR.VCPU_0:
                case (int)SYSTEMINFOR.VCPU_U:
                case (int)SYSTEMINFOR.CPU_VDDIO:
                case (int)SYSTEMINFOR.CPU_SOC:
                case (int)SYSTEMINFOR.CPU_VDDP:
                default:
                    break;
            }
            return count;
        }

        /// <summary>
        /// Returns the current value of one item in volts, or a clock for GFXVolatge, and sets pos1
        /// to its position in the vt table. With bHWAction false, or an empty SystemInfor label, no
        /// hardware is touched, the cached m_ field is returned and pos1 stays 0. A hardware code
        /// with no table match leaves the cached field unchanged and pos1 at -1.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float Voltage = 0;
            byte pci_data = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GFXVolatge:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GFXVolatge) != "" )
                    {
                        try
                        {
                            string sRatio = "";
                            // getCMOSFunc(2, ...) supplies the GPU ratio. A value of 0x7F, or 0 or
                            // below, sends control to the text and getIGDFrequency fallbacks; a
                            // positive ratio also rules out division by zero below.
                            int gpuratio = getCMOSFunc(2, ref sRatio, false);
                            sRatio = GPUEngine;
                            if (gpuratio != 0x7F && gpuratio > 0)
                            {
                                uint[] cpuid;
                                int idx;
                                uint family;
                                cpuid = new uint[4];
                                Class_MSICPUService.CPUID(ref cpuid, 0x1);
                                idx = 0;
                                family = 0;
                                if (cpuid != null)
                                {
                                    family = (cpuid[0] & 0xFF0FF0);
                                }
                                if (family == 0x610F00) idx = 1;
                                else if (family == 0x610F30) idx = 2;
                                else if (family == 0x630F00 || family == 0x630F80) idx = 3;
                                else if (family == 0x700F00) idx = 4;
                                else idx = 0;
                                uint dpcfg = 0xC001400C;
                                // The CPU clock is (div + 16) × getCPUClock(true), where div is
                                // bits 13–18 of the SMU value at 0xC001400C. For example, div 16
                                // with a clock of 100 gives 3200.
                                uint div = (Class_MSICPUService.READ_SMU(dpcfg, 0x00000000) >> 13) & 0x3F;
                                float clk = (float)(div + 16) * (float)getCPUClock(true);
                                uint dpfsten = 0;
                                dpfsten = (Class_MSICPUService.READ_SMU(0xC00160D8, 0x00000000) & 0xFE000000) >> 25;
                                // Computes clk × 4 / gpuratio rounded to the nearest whole number.
                                // clk × 10000 / (gpuratio × 25) keeps two extra digits, 50 or more
                                // in them adds one, and dividing by 100 drops them. Example: clk
                                // 3200 and ratio 30 give 32000000 / 750 = 42666; the remainder 66
                                // raises it to 42766, leaving 427. The float clk is truncated to
                                // int first.
                                int davanded = (int)clk * 10000 / (gpuratio * 25);
                                if (davanded % 100 >= 50) davanded += 100;
                                davanded = davanded / 100;
                                m_GPUFrequency = davanded * VOLT_UNIT;
                            }
                            else if (!sRatio.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(sRatio))
                            {
                                // A text value such as "1100MHz" loses its unit, parses to 1100,
                                // and is stored as 110000000, so the final division returns 1100.
                                // float.Parse follows the current culture, and a parse failure
                                // lands in the catch, which stores 0.
                                sRatio = sRatio.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(sRatio) * 100000;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch (Exception)
                        {
                            m_GPUFrequency = 0;
                        }
                    }

                    // Without a hardware read, the last computed m_GPUFrequency is returned
                    // through the common division at the end.
                    Voltage = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.cb_Vol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cb_Vol1) != "")
                    {
                        // Until setVol has written "on" under VOL/CPU, the core voltage comes from
                        // the BIOS settings or is shown as Auto. Once it is written, the value is
                        // read from the regulator over SMBus.
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            // Captures the first-call flag before bFirstGetVol is cleared below,
                            // so the ×10 retry further down runs only on the call that actually
                            // read the BIOS.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // The BIOS is queried once per instance. Later calls keep the
                                // cached m_Vol1 and go straight to the table lookup.
                                if (bFirstGetVol)
                                {
                                    List<string> csBIOSPath;
                                    bool bGet1, bGet2, bGet3, bDefault1, bOverride1, bOverride2, bOverride3;
                                    string sGet1, sGet2, sGet3, sOverride0, sOverride1, sOverride2, sOverride3;
                                    csBIOSPath = new List<string>();
                                    bGet1 = bGet2 = bGet3 = bDefault1 = bOverride1 = bOverride2 = bOverride3 = false;
                                    sGet1 = sGet2 = sGet3 = sOverride0 = sOverride1 = sOverride2 = sOverride3 = "0"; ;
                                    // The first override query decides which settings are read.
                                    // When bDefault1 comes back true, three more override queries
                                    // follow at indices 2–4; otherwise "CPU Core Voltage" is
                                    // queried at indices 1–3. Join with a timeout on the current
                                    // thread blocks it that many milliseconds, spacing the queries
                                    // 50 or 100 ms apart.
                                    sOverride0 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSPath, "Override CPU Core Voltage", "Overclocking", ref bDefault1, "" ,"", 1);
                                    Thread.CurrentThread.Join(50);
                                    if (bDefault1)
                                    {
                                        sOverride1 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSPath, "Override CPU Core Voltage", "Overclocking", ref bOverride1, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        sOverride2 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSPath, "Override CPU Core Voltage", "Overclocking", ref bOverride2, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        sOverride3 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSPath, "Override CPU Core Voltage", "Overclocking", ref bOverride3, "false", "false", 4);
                                    }
                                    else
                                    {
                                        sGet1 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSPath, "CPU Core Voltage", "Overclocking", ref bGet1, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        sGet2 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSPath, "CPU Core Voltage", "Overclocking", ref bGet2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        sGet3 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSPath, "CPU Core Voltage", "Overclocking", ref bGet3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }
                                    // The first string that is neither "0" nor "Auto" wins,
                                    // checked in the order sGet1 to sGet3, then sOverride0 to
                                    // sOverride3. Strings from queries not made keep their initial
                                    // "0" and are passed over. StringToInt × 10 gives the stored
                                    // value, so "1250" becomes 12500; if no query reports success,
                                    // m_Vol1 is 0.
                                    if (bGet1 || bGet2 || bGet3 || bDefault1 || bOverride1 || bOverride2 || bOverride3)
                                    {
                                        if (!sGet1.Equals("0") && !sGet1.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sGet1) * 10;
                                        else if (!sGet2.Equals("0") && !sGet2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sGet2) * 10;
                                        else if (!sGet3.Equals("0") && !sGet3.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sGet3) * 10;
                                        else if (!sOverride0.Equals("0") && !sOverride0.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride0) * 10;
                                        else if (!sOverride1.Equals("0") && !sOverride1.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride1) * 10;
                                        else if (!sOverride2.Equals("0") && !sOverride2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride2) * 10;
                                        else if (!sOverride3.Equals("0") && !sOverride3.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOverride3) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;

                            // A BIOS value that is one decade short of the table units is retried
                            // after multiplying by 10. Example: "1250" gives 12500, which is not
                            // in the table, then 125000, found at position 29 (Auto at 0, then
                            // 90000 + 28 × 1250). If neither matches, pos1 stays -1 and m_Vol1
                            // keeps the scaled value.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // SetVCore sets bit 5 of register 0x00 for any position above 0, and
                            // only then is the code in register 0x13 looked up. A clear bit is
                            // taken as Auto, which IndexOf(-1) finds at position 0 once the table
                            // is built.
                            pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                            if ((pci_data & 0x20) >> 5 == 1)
                            {
                                pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                pos1 = vt.Vol1ToSMBVal.IndexOf((int)pci_data);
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
                    // m_Vol1 is returned even when the lookup failed, so callers must check pos1
                    // for -1 before using it as an index.
                    Voltage = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.cb_Vol2:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.cb_Vol2) != "")
                        {
                            // Follows the SMBus path of Vol1 but with mode register 0x20 and value
                            // register 0x32. The code read back is shifted by +1 or -2 to undo the
                            // -1 or +2 that SetNBVol adds. Position 1 has code 103, is stored as
                            // 105 on the non-matching CPUs, and reads back as 103. When bit 5 is
                            // clear, m_Vol2 becomes -1 and pos1 stays 0, where Auto sits.
                            pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                            if ((pci_data & 0x20) >> 5 == 1)
                            {
                                pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
                                    pci_data++;
                                else
                                    pci_data -= 0x02;
                                pos1 = vt.Vol2ToSMBVal.IndexOf((int)pci_data);
                                if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                    m_Vol2 = vt.Vol2[pos1];
                            }
                            else
                            {
                                m_Vol2 = -1;
                            }
                        }
                        Voltage = m_Vol2;
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cb_Vol3) != "")
                    {
                        pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // A register value of 0x00 is read as code 0x80, the first code of the
                        // upper segment. getVolDefault reports the same code as the Vol3 default;
                        // it maps to 105000, or to 90000 with the alternative segments of
                        // buildVolTable3.
                        if (pci_data == 0x00) pci_data = 0x80;
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)pci_data);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Voltage = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.cb_Vol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cb_Vol4) != "")
                    {
                        pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // 0x00 is read as 0x80 (128), which buildVolTable4 maps to 136000 at
                        // position 56.
                        if (pci_data == 0x00) pci_data = 0x80;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)pci_data);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    Voltage = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.cb_Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cb_Vol5) != "")
                    {
                        pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // The substitution runs the other way here: 0x80 is read as 0x00.
                        // buildVolTable5 maps code 0x00 to 120000 at position 31, and
                        // getVolDefault returns that position as the default.
                        if (pci_data == 0x80)  pci_data = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)pci_data);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    Voltage = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.cb_Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cb_Vol6) != "")
                    {
                        // hw_getVRAM returns a position rather than a code, so it indexes Vol6
                        // directly. buildVolTable6 makes 508 entries, and a result outside 0–507
                        // leaves m_Vol6 unchanged while pos1 keeps that out-of-range value.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    Voltage = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                    {
                        pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // DDRRefToSMBVal jumps from code 63 to 65, so code 0x40 (64) has no entry
                        // and is read as 0x00. That gives 75000 at position 63.
                        if (pci_data == 0x40) pci_data = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)pci_data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                    {
                        pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (pci_data == 0x40) pci_data = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)pci_data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                    {
                        pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (pci_data == 0x40) pci_data = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)pci_data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                    {
                        pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (pci_data == 0x40) pci_data = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)pci_data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol4;
                    break;
                // REFVOL5 has no hardware read; the cached m_RefVol5 is returned and pos1 stays 0.
                case (int)SYSTEMINFOR.REFVOL5:
                    Voltage = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                    {
                        pci_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (pci_data == 0x40) pci_data = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)pci_data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.HWVol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol1) != "")
                    {
                        // A single read of Super I/O channel 139 with no retry. The × 100 here and
                        // the final ÷ 100000 together divide the channel value by 1000, so 1200
                        // returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    Voltage = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol2) != "")
                    {
                        // Retries while the reading is 0 or negative. Because the read comes
                        // before the acc check, at most seven reads are made (acc 0 through 6),
                        // and the last value is kept. The value is doubled, so a raw 600 returns
                        // 1.2.
                        int acc = 0;
                        do
                        {
                            m_HWVol2 = (Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2);
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol2 <= 0);
                    }
                    Voltage = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol3) != "")
                    {
                        int acc = 0;
                        do {
                            // Reads the same channel 139 as HWVol1, but with the retry loop.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol3 <= 0);
                    }
                    Voltage = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol4) != "")
                    {
                        int acc = 0;
                        do {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol4 <= 0);
                    }
                    Voltage = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol5) != "")
                    {
                        int acc = 0;
                        do {
                            // Doubled like HWVol2, from channel 140.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol5 <= 0);
                    }
                    Voltage = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol6) != "")
                    {
                        int acc = 0;
                        do {
                            // HWVol6 and HWVol7 both read channel 134, each into its own cached
                            // field.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 5)break;
                            acc++;
                        } while (m_HWVol6 <= 0);
                    }
                    Voltage = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HWVol7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol7) != "")
                    {
                        int acc = 0;
                        do {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 5) break;
                            acc++;
                        } while (m_HWVol7 <= 0);
                    }
                    Voltage = m_HWVol7 * 100;
                    break;
                case (int)SYSTEMINFOR.cb_FSB:
                case (int)SYSTEMINFOR.cb_Ratio:
                case (int)SYSTEMINFOR.cb_GPURatio:
                case (int)SYSTEMINFOR.cb_Ratio1v:
                case (int)SYSTEMINFOR.cb_SoC:
                default:
                    break;
            }
            // Every branch leaves Voltage in 1/100000 units, so one division serves them all. The
            // -1 Auto marker comes back as -0.00001.
            return Voltage / 100000;
        }

        /// <summary>
        /// Returns the table position of the default setting as a double. It returns -1 when the
        /// item has no case or the value is not in the table. Vol1 and Vol2 default to the Auto
        /// entry at position 0; Vol3 and Vol5 are found through their code lists, and Vol4 and Vol6
        /// through a voltage.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double iRet = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.cb_Ratio:
                    // The multiplier default is whatever CPU.GetCPUDefaultRatio returns, matched
                    // exactly against vt.Multiplier.
                    iRet = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case (int)SYSTEMINFOR.cb_Vol1:
                    iRet = vt.Vol1.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.cb_Vol2:
                    iRet = vt.Vol2.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.cb_Vol3:
                    iRet = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.cb_Vol4:
                    // 121000 is code 15 of buildVolTable4, at position 41.
                    iRet = vt.Vol4.IndexOf(121000);
                    break;
                case (int)SYSTEMINFOR.cb_Vol5:
                    iRet = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.cb_Vol6:
                    // 150000 is position 200 of buildVolTable6, since ((200 - 200) × 400 + 90000)
                    // × 5 / 3 = 150000.
                    iRet = vt.Vol6.IndexOf(150000);
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                case (int)SYSTEMINFOR.REFVOL2:
                case (int)SYSTEMINFOR.REFVOL3:
                case (int)SYSTEMINFOR.REFVOL4:
                case (int)SYSTEMINFOR.REFVOL6:
                    // Code 0x00 sits at position 63 of buildRefVolTable, with the value 75000.
                    iRet = vt.DDRRefToSMBVal.IndexOf((int)0x00);
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    iRet = vt.DDRRef5ToSMBVal.IndexOf((int)0x00);
                    break;
                default:
                    break;
            }
            return iRet;
        }

        /// <summary>
        /// Reports whether the option at position pos reaches the upper limit. Vol1 to Vol4 use
        /// at-or-above; Vol5, Vol6 and the reference items use strictly above. pos indexes the list
        /// with no range check, so it must come from the same table. For Vol1, position 45 is
        /// exactly 145000 and is flagged, while position 44 is 143750 and is not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bIsWarningLevel = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.cb_FSB:
                    break;
                case (int)SYSTEMINFOR.cb_Vol1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bIsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.cb_Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bIsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.cb_Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bIsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.cb_Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bIsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.cb_Vol5:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bIsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.cb_Vol6:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bIsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                case (int)SYSTEMINFOR.REFVOL2:
                case (int)SYSTEMINFOR.REFVOL3:
                case (int)SYSTEMINFOR.REFVOL4:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bIsWarningLevel = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bIsWarningLevel = true;
                    break;
                default:
                    bIsWarningLevel = false;
                    break;
            }
            return bIsWarningLevel;
        }

        /// <summary>
        /// Turns the limits into list positions: maxIndex from the _Upper value, and minIndex from
        /// _Lower or 0. The table is ordered by GetVoltageDiscount(limit, entry) and the first
        /// entry, the one with the smallest key, is taken; OrderBy is stable, so ties go to the
        /// earlier entry. First() throws InvalidOperationException on an empty table. Unlisted
        /// items leave both ref arguments as passed.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.cb_FSB:
                    // 100 and 110 are looked up by value; a missing value falls back to the first
                    // or the last position.
                    minIndex = (vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0);
                    maxIndex = (vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1);
                    break;
                case (int)SYSTEMINFOR.cb_Vol1:
                    {
                        bool bCPU = true;
                        int cpubasemv = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        if (vt.Vol1.IndexOf(cpubasemv) > -1)
                            maxIndex = vt.Vol1.IndexOf(cpubasemv);
                        else
                            maxIndex = 0;
                        bCPU = false;
                        minIndex = 0;
                    }
                    break;
                // Vol2 gets 0 for both ends; no range is derived from Vol2_Upper.
                case (int)SYSTEMINFOR.cb_Vol2:
                    {
                        bool bCPU = false;
                        maxIndex = 0;

                        bCPU = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol3:
                    {
                        bool bCPU = true;
                        int cpubasemv = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(cpubasemv) > -1)
                            maxIndex = vt.Vol3.IndexOf(cpubasemv);
                        else
                            maxIndex = 0;
                        bCPU = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol4:
                    {
                        bool bCPU = true;
                        int cpubasemv = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(cpubasemv) > -1)
                            maxIndex = vt.Vol4.IndexOf(cpubasemv);
                        else
                            maxIndex = 0;
                        bCPU = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol5:
                    {
                        bool bCPU = true;
                        int cpubasemv = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(cpubasemv) > -1)
                            maxIndex = vt.Vol5.IndexOf(cpubasemv);
                        else
                            maxIndex = 0;
                        bCPU = true;
                        // Vol5 derives minIndex from its _Lower limit in the same way as maxIndex,
                        // and Vol6 and the REFVOL1–4 group below do the same.
                        cpubasemv = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                        if (vt.Vol5.IndexOf(cpubasemv) > -1)
                            minIndex = vt.Vol5.IndexOf(cpubasemv);
                        else
                            minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol6:
                    {
                        bool bCPU = true;
                        int cpubasemv = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(cpubasemv) > -1)
                            maxIndex = vt.Vol6.IndexOf(cpubasemv);
                        else
                            maxIndex = 0;
                        bCPU = true;
                        cpubasemv = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                        if (vt.Vol6.IndexOf(cpubasemv) > -1)
                            minIndex = vt.Vol6.IndexOf(cpubasemv);
                        else
                            minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                case (int)SYSTEMINFOR.REFVOL2:
                case (int)SYSTEMINFOR.REFVOL3:
                case (int)SYSTEMINFOR.REFVOL4:
                    {
                        bool bCPU = true;
                        // REFVOL1 to REFVOL4 share one pair of positions, because they index the
                        // same DDRRef table.
                        int cpubasemv = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(cpubasemv) > -1)
                            maxIndex = vt.DDRRef.IndexOf(cpubasemv);
                        else
                            maxIndex = 0;
                        bCPU = true;
                        cpubasemv = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                        if (vt.DDRRef.IndexOf(cpubasemv) > -1)
                            minIndex = vt.DDRRef.IndexOf(cpubasemv);
                        else
                            minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    {
                        bool bCPU = true;
                        int cpubasemv = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(cpubasemv) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(cpubasemv);
                        else
                            maxIndex = 0;
                        bCPU = true;
                        cpubasemv = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(cpubasemv) > -1)
                            minIndex = vt.DDRRef5.IndexOf(cpubasemv);
                        else
                            minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Ratio:
                case (int)SYSTEMINFOR.cb_Ratio1v:
                case (int)SYSTEMINFOR.cb_GPURatio:
                case (int)SYSTEMINFOR.cb_SoC:
                default:
                    break;
            }
        }

        /// <summary>
        /// Appends the Auto entry (-1 with code 0xFF), then codes 104 down to 8 in steps of 2,
        /// mapped linearly from 90000 at code 104 to 150000 at code 8. That makes 49 codes plus
        /// Auto, 50 entries. Code 102 gives 90000 + |(-2 × 60000) / (-96)| = 91250, so each step
        /// adds 1250, and the division is exact for every code.
        /// </summary>
        private void buildVolTable1()
        {
            // threshold__up is the first code and the highest, and threshold__down the last;
            // mv_down pairs with code 104 and mv_up with code 8.
            long threshold__up = 104;
            long threshold__down = 8;
            long mv_down = 90000;
            long mv_up = 150000;
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);
            for (int idx = (int)threshold__up; idx >= threshold__down; idx -= 2)
            {
                // The byte cast leaves idx unchanged because it stays within 8–104.
                vt.Vol1ToSMBVal.Add((int)(byte)idx);
                vt.Vol1.Add((long)(mv_down + Math.Abs((idx - threshold__up) * (mv_up - mv_down) / (threshold__down - threshold__up))));
            }
        }

        /// <summary>
        /// Auto first, then codes 103 down to 39 in steps of 2 over 90000–130000. That makes 33
        /// codes plus Auto, 34 entries 1250 apart; code 101 gives 91250. SetNBVol shifts the code
        /// when writing, so the table holds unshifted codes.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);
            for (long idx = 103; idx >= 39; idx -= 2)
            {
                vt.Vol2ToSMBVal.Add((int)(byte)idx);
                vt.Vol2.Add((long)(90000 + Math.Abs((idx - 103) * (130000 - 90000) / (39 - 103) )));
            }
        }

        /// <summary>
        /// Two linear segments with a gap in the codes: 20 down to 1 for 85000–104000, and 128 up
        /// to 173 for 105000–150000, 1000 per code, 66 entries. When CPU_Real_Name contains either
        /// codename tested, the segments become 5 down to 1 (85000–89000) and 128 to 188
        /// (90000–150000), still 66 entries. Code 5 in the first set gives 85000 + |(-15 × 19000) /
        /// (-19)| = 100000.
        /// </summary>
        private void buildVolTable3()
        {
            long threshold1__down = 20;
            long threshold1__up = 1;
            long mv1_down = 85000;
            long mv1_up = 104000;
            long threshold2__down = 128;
            long threshold2__up = 173;
            long mv2_down = 105000;
            long mv2_up = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                threshold1__down = 5;
                threshold1__up = 1;
                mv1_down = 85000;
                mv1_up = 89000;
                threshold2__down = 128;
                threshold2__up = 188;
                mv2_down = 90000;
                mv2_up = 150000;
            }
            // Counting the first segment down puts its lowest voltage at position 0. Each voltage
            // span is a whole multiple of its code span, so no step is lost to truncation.
            for (int idx = (int)threshold1__down; idx >= threshold1__up; idx--)
            {
                vt.Vol3ToSMBVal.Add(idx);
                vt.Vol3.Add((long)(mv1_down + Math.Abs((idx - threshold1__down) * (mv1_up - mv1_down) / (threshold1__up - threshold1__down))));
            }
            for (int idx = (int)threshold2__down; idx <= threshold2__up; idx++)
            {
                vt.Vol3ToSMBVal.Add(idx);
                vt.Vol3.Add((long)(mv2_down + Math.Abs((idx - threshold2__down) * (mv2_up - mv2_down) / (threshold2__up - threshold2__down))));
            }
        }

        /// <summary>
        /// Codes 56 down to 1 cover 80000–135000 and codes 128–142 cover 136000–150000, 1000 apart
        /// throughout, 71 entries. Code 15 gives 80000 + 41 × 1000 = 121000 at position 41, the
        /// value getVolDefault looks for. Code 128 at position 56 gives 136000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int idx = 56; idx >= 1; idx--)
            {
                vt.Vol4ToSMBVal.Add(idx);
                vt.Vol4.Add((long)(80000 + Math.Abs((idx - 56) * (135000 - 80000) / (1 - 56))));
            }

            for (int idx = 128; idx <= 142; idx++)
            {
                vt.Vol4ToSMBVal.Add(idx);
                vt.Vol4.Add((long)(136000 + Math.Abs((idx - 128) * (150000 - 136000) / (142 - 128))));
            }
        }

        /// <summary>
        /// Codes 159 down to 129 span 78600–118600, and codes 0–127 span 120000–289300, 159
        /// entries. Integer division truncates each step: code 158 gives 78600 + 40000 / 30 =
        /// 79933, and code 1 gives 120000 + 169300 / 127 = 121333. The byte cast keeps every code
        /// from 0 to 159 unchanged.
        /// </summary>
        private void buildVolTable5()
        {
            for (int idx = 159; idx >= 129; idx--)
            {
                vt.Vol5ToSMBVal.Add((byte)idx);
                vt.Vol5.Add((long)(78600 + Math.Abs((idx - 159) * (118600 - 78600) / (129 - 159))));
            }
            for (int idx = 0; idx <= 127; idx++)
            {
                vt.Vol5ToSMBVal.Add((byte)idx);
                vt.Vol5.Add((long)(120000 + Math.Abs((idx) * (289300 - 120000) / (127))));
            }
        }

        /// <summary>
        /// Builds 508 values with no code list, because getVol reads Vol6 as a position from
        /// hw_getVRAM. Each value is ((idx - 200) × 400 + 90000) × 5 / 3: idx 0 gives 16666, idx
        /// 200 gives 150000, and idx 507 gives 354666. Neighbouring values differ by 666 or 667
        /// after truncation.
        /// </summary>
        private void buildVolTable6()
        {

            long mv;
            for (int idx = 0; idx < 508; idx++)
            {
                mv = ((idx - 200) * 400 + 90000) * 5 / 3;
                vt.Vol6.Add((long)(mv));
            }
        }

        /// <summary>
        /// Builds the table for one SYSTEMINFOR value; the constructor calls it once for each value
        /// from 0 to 31, concurrently. A voltage table is built only when SystemInfor returns a
        /// label, so unlabelled items keep empty lists and getVolCount returns 0 for them. REFVOL1
        /// builds the DDRRef table that the other DDRRef items read.
        /// </summary>
        void buildTable(int Vol)
        {
            string strText;
            int i;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.cb_GPURatio:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.cb_Ratio:
                    // The second argument is true only when the upper-cased board string equals
                    // one fixed model name.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor((int)SYSTEMINFOR.motherboard).ToUpper() == "Z68"));
                    break;
                case (int)SYSTEMINFOR.cb_FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.cb_Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol1) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.cb_Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol2) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.cb_Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol3) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.cb_Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol4) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.cb_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol5) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.cb_Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol6) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                        buildRefVolTable5();
                    break;
                // FAN1 and FAN2 each append the same four percentages, 100 down to 25, to
                // csFanCtl. getVolCount lists csFanCtl for all six fan items.
                case (int)SYSTEMINFOR.FAN1:
                case (int)SYSTEMINFOR.FAN2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.FAN_Speed:
                    // Fifty thresholds, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (i = 1; i <= 50; i++)
                    {
                        strText = i * 100 + " rpm";
                        csFanThreshold.Add(strText);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Codes 63 down to 0 span 43500–75000 at 500 per code; codes 65–79 then span 77500–112500
        /// at 2500 per code. That gives 79 entries, with code 64 left out. Code 0 gives 43500 +
        /// |(-63 × 31500) / (-63)| = 75000, the default at position 63.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int idx = 63; idx >= 0; idx--)
            {
                vt.DDRRefToSMBVal.Add((byte)idx);
                vt.DDRRef.Add((int)(435 * 100 + Math.Abs((idx - 63) * (750 * 100 - 435 * 100) / (-63))));
            }
            for (int idx = 65; idx <= 79; idx++)
            {
                vt.DDRRefToSMBVal.Add((byte)idx);
                vt.DDRRef.Add((int)(775 * 100 + Math.Abs((idx - 65) * (1125 * 100 - 775 * 100) / (79 - 65))));
            }
        }

        private void buildRefVolTable5()
        {
        }

        #region Set Voltage
        /// <summary>
        /// Programs the core rail on device 0x40. Position 0 (Auto) clears bit 5 of register 0x00
        /// and writes 0x58 to register 0x13 in place of the table's 0xFF; any other position sets
        /// bit 5 and writes the table code. Register 0x00 is read and rewritten, so its other bits
        /// are kept. Position 3 writes code 100, which getVol maps back to 92500 (0.925 V); pos is
        /// not range-checked.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A); //SVI1 Write Enable

            byte mi4calls = (byte)Class_MSISMBService.ByteRead(0x40, 0x00);
            if (pos > 0)
                mi4calls |= 0x20;
            else
                mi4calls &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x00, mi4calls);    //Offset mode enable/disable

            Class_MSISMBService.ByteWrite(0x40, 0x13, (pos == 0)? 0x58: vt.Vol1ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);    //SVI1 Read Enable
        }

        /// <summary>
        /// Uses the same sequence as SetVCore on mode register 0x20 and value register 0x32. The
        /// code is shifted by -1 when CPU_Real_Name contains the codename checked, and by +2
        /// otherwise; getVol's Vol2 path undoes the same shift. Position 1 has code 103 and writes
        /// 102 or 105. For position 0, tmpVol is computed from the 0xFF Auto code, but 0x58 is
        /// written in its place.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A); //SVI2 Write Enable

            byte mi4calls = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                mi4calls |= 0x20;
            else
                mi4calls &= 0xDF;
            int tmpVol = vt.Vol2ToSMBVal[pos] + ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? -1 : 2);
            Class_MSISMBService.ByteWrite(0x40, 0x20, mi4calls);    //Offset mode enable/disable

            Class_MSISMBService.ByteWrite(0x40, 0x32, (pos == 0) ? 0x58 : tmpVol);

            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);    //SVI2 Read Enable
        }

        /// <summary>
        /// Writes the code for position pos to the item's device when SystemInfor gives a label,
        /// with no range check on pos. The Vol1 branch also records VOL/CPU = on, after which
        /// getVol reads the core voltage from the regulator rather than the BIOS settings. Vol6 and
        /// REFVOL5 write nothing. The literal addresses equal the DEVICE_SLAVE_ADDRESS pairs that
        /// getVol reads.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.cb_Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol1) != "")
                    {
                        SetVCore(pos);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.cb_Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol2) != "")
                        SetNBVol(pos);
                    break;
                case (int)SYSTEMINFOR.cb_Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol3) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.cb_Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol4) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.cb_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.cb_Vol5) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.cb_Vol6:
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Returns a fixed label or flag for an item, with "1" or "" for flags. An empty string
        /// marks the item as absent, and buildTable, getVol and setVol check for that before
        /// touching tables or hardware. Several answers depend on CPU_Real_Name, cs_OS or sMB, so
        /// they can differ between boards handled by this class.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strRetuen = "";
            byte pci_data;
            switch (info)
            {
                case (int)SYSTEMINFOR.motherboardmodel:
                    strRetuen = "AMD";
                    break;
                case (int)SYSTEMINFOR.motherboard:
                    strRetuen = sMB;
                    break;
                case (int)SYSTEMINFOR.CPUVendor:
                    strRetuen = "AMD";
                    break;
                case (int)SYSTEMINFOR.CPUName:
                    strRetuen = sMB;
                    break;
                case (int)SYSTEMINFOR.CPUSensor:
                    strRetuen = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.Super_IO:
                    strRetuen = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.cb_Ratio:
                    // The ratio item has a label only when cs_OS names one of the two 64-bit
                    // Windows editions listed. Even then it stays empty for the first codename or
                    // for a board string containing the excluded model.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        strRetuen = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")|| sMB.Contains("A320") ? "" : "CPU Ratio");
                    break;
                case (int)SYSTEMINFOR.HD_AUDIO:
                case (int)SYSTEMINFOR.HD_AUDIO_RouteToCPU:
                case (int)SYSTEMINFOR.cb_FSB:
                case (int)SYSTEMINFOR.FSB:
                case (int)SYSTEMINFOR.BCLK:
                    break;
                case (int)SYSTEMINFOR.cb_Vol1:
                    strRetuen = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.cb_Vol2:
                    strRetuen = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.cb_Vol3:
                    // Vol3 has a label only for the three codenames tested, so on other CPUs
                    // buildVolTable3 is skipped and getVol and setVol leave the item alone.
                    strRetuen = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "");
                    break;
                case (int)SYSTEMINFOR.cb_Vol4:
                    strRetuen = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.cb_Vol5:
                    break;
                case (int)SYSTEMINFOR.cb_Vol6:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    strRetuen = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    break;
                case (int)SYSTEMINFOR.HWVol1:
                    break;
                case (int)SYSTEMINFOR.HWVol2:
                    strRetuen = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HWVol3:
                    strRetuen = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.HWVol4:
                    strRetuen = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "");
                    break;
                case (int)SYSTEMINFOR.HWVol5:
                    break;
                case (int)SYSTEMINFOR.HWVol6:
                    break;
                case (int)SYSTEMINFOR.HWVol7:
                    break;
                case (int)SYSTEMINFOR.FAN_Speed:
                    break;
                case (int)SYSTEMINFOR.FAN1:
                    strRetuen = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN2:
                    strRetuen = "PUMP fan 1" ;
                    break;
                case (int)SYSTEMINFOR.FAN3:
                    strRetuen = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN4:
                    strRetuen = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN5:
                    strRetuen = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN6:
                    strRetuen = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.FAN_Mode:
                    break;
                case (int)SYSTEMINFOR.CPUTemperature:
                    strRetuen = "1";
                    break;
                case (int)SYSTEMINFOR.CPUTemperature_Call:
                    strRetuen = "1";
                    break;
                case (int)SYSTEMINFOR.CPUTemperature_Calibration_Status:
                    // Empty for the excluded board string or the first codename, and "1"
                    // otherwise.
                    strRetuen = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ? "" : "1");
                    break;
                case (int)SYSTEMINFOR.MBTemperature:
                    break;
                case (int)SYSTEMINFOR.CPU:
                    strRetuen = "CPU";
                    break;
                case (int)SYSTEMINFOR.CPU_Overheated:
                    break;
                case (int)SYSTEMINFOR.MB:
                    strRetuen = "System";
                    break;
                case (int)SYSTEMINFOR.Anomaly:
                    strRetuen = "";
                    break;
                case (int)SYSTEMINFOR.Audio_RealTek:
                    strRetuen = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Audio_RealTek_Version:
                    break;
                case (int)SYSTEMINFOR.Lan_RealTek:
                    strRetuen = "Realtek";
                    break;
                case (int)SYSTEMINFOR.OCMode:
                    strRetuen = "1";
                    break;
                case (int)SYSTEMINFOR.LAST_MODE:
                    pci_data = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of the get_NewBios value gives "1" when set.
                    strRetuen = (pci_data >> 7 == 1 ? "1" : "");
                    break;
                case (int)SYSTEMINFOR.LASTFLAG:
                    pci_data = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 of get_NewFlag is kept, so 0x40 and 0xC0 both give "1".
                    pci_data &= 0x40;
                    strRetuen = (pci_data >> 6 == 1 ? "1" : "");
                    break;
                case (int)SYSTEMINFOR.SensorType:
                    break;
                case (int)SYSTEMINFOR.SensorPower:
                    break;
                case (int)SYSTEMINFOR.SensorPowerTable:
                    break;
                case (int)SYSTEMINFOR.SensorPowerEnableTable:
                    break;
                case (int)SYSTEMINFOR.CPU_MasterMode:
                    break;
                case (int)SYSTEMINFOR.CPU_Warning:
                    break;
                case (int)SYSTEMINFOR.Reset_Warning_CPU_Overheat:
                    break;
                case (int)SYSTEMINFOR.Fan_Control:
                    break;
                case (int)SYSTEMINFOR.Temperature_Thrshld:
                    break;
                case (int)SYSTEMINFOR.Reset_OC_Mode:
                    break;
                case (int)SYSTEMINFOR.Reset_EC:
                    break;
                case (int)SYSTEMINFOR.cb_Ratio1v:
                case (int)SYSTEMINFOR.cb_GPURatio:
                case (int)SYSTEMINFOR.cb_GPUFrequency:
                case (int)SYSTEMINFOR.cb_MEMORYFrequency:
                case (int)SYSTEMINFOR.OS:
                case (int)SYSTEMINFOR.cb_SoC:
                default:
                    break;
            }
            return strRetuen;
        }

        /// <summary>
        /// Gives display names for the items that SystemInfor labels. Voltage names come from
        /// application resources through FindResource, which throws when a key is missing; fan
        /// names are fixed English strings. Vol3 and HWVol4 get a name only for the same three
        /// codenames SystemInfor tests, and other items return "".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strRetuen = "" ;
            switch (info)
            {
                case (int)SYSTEMINFOR.cb_Vol1:
                    strRetuen = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.cb_Vol2:
                    strRetuen = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.cb_Vol3:
                    strRetuen = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V"):"");
                    break;
                case (int)SYSTEMINFOR.cb_Vol4:
                    strRetuen = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.cb_Vol5:
                    break;
                case (int)SYSTEMINFOR.cb_Vol6:
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    break;
                case (int)SYSTEMINFOR.HWVol1:
                    break;
                case (int)SYSTEMINFOR.HWVol2:
                    strRetuen = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HWVol3:
                    strRetuen = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.HWVol4:
                    strRetuen = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "");
                    break;
                case (int)SYSTEMINFOR.HWVol5:
                    break;
                case (int)SYSTEMINFOR.HWVol6:
                    break;
                case (int)SYSTEMINFOR.HWVol7:
                    break;
                case (int)SYSTEMINFOR.FAN1:
                    strRetuen = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN2:
                    strRetuen = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN3:
                    strRetuen = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN4:
                    strRetuen = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN5:
                    strRetuen = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN6:
                    strRetuen = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.FAN_Mode:
                    break;
                case (int)SYSTEMINFOR.CPU:
                    strRetuen = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.CPU_Overheated:
                    break;
                case (int)SYSTEMINFOR.MB:
                    strRetuen = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.Anomaly:
                    break;
                default:
                    break;
            }
            return strRetuen;
        }
    }
}
