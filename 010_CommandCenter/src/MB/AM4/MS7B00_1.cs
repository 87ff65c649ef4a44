/*
 * Exposes one board's tunable voltages and clock readouts to the rest of the program. It builds
 * lookup tables that pair each selectable setting with the raw code a regulator chip takes over
 * SMBus, reads live codes back into table positions, writes chosen positions out, and reports
 * labels, defaults and warning bounds. The constructor fills the tables in parallel through
 * buildTable, and later calls index into the shared vt lists, so a position from getVol or
 * getVolDefault only means something against the list getVolCount formats for the same item.
 * Voltages are held as integers where 100000 equals 1 V and are divided only on output.
 * SystemInfor also acts as the on/off switch: an item whose label is empty gets no table, no
 * hardware read and no SMBus write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;
using System.Windows;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Overrides the Mainboard members for one board: table building, value readout and write-back,
    /// defaults, warning ranges and the label strings that decide which items are active.
    /// </summary>
    class MS7B00_1 : Mainboard
    {
        /// <summary>
        /// Read by getVol as the GPU clock string when getCMOSFunc gives no usable position; while
        /// it is empty, getVol skips the string-parse path and asks getIGDFrequency instead.
        /// </summary>
        private string GPUEngine = "" ;
        /// <summary>
        /// Set once buildVolTable4 has filled Vol4 and Vol4ToSMBVal. That method is reached both
        /// from buildTable for SI_CPUVDD and from buildRefVolTable2, possibly on two Parallel.For
        /// workers at once, and this flag, tested under thisLock, stops the second caller from
        /// appending a second copy of the table.
        /// </summary>
        private bool bBuildVol4 = false;
        /// <summary>
        /// Lock object that guards bBuildVol4 and the Vol4 lists while buildVolTable4 fills them.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// SMBus slave addresses and register numbers for the regulator chips, paired as _SLV and
        /// _PORT. Several names share a value, which C# allows; converting a number back to this
        /// enum yields only one of those names, so the code always casts the other way, from name
        /// to int.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x40, VOL1_PORT = 0x13,
            VOL2_SLV = 0x40, VOL2_PORT = 0x32,
            VOL3_SLV = 0x26, VOL3_PORT = 0x01,
            VOL4_SLV = 0x26, VOL4_PORT = 0x03,
            VOL5_SLV = 0x50, VOL5_PORT = 0x02,
            VOL6_SLV = 0xFF, VOL6_PORT = 0xFF,

            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x24, REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x20, REFVOL5_PORT = 0x03,
            REFVOL6_SLV = 0xFF, REFVOL6_PORT = 0xFF,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A, REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26, REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits in the same integer units as the vt voltage lists, where 100000 is 1 V,
        /// so Vol1_Upper 145000 is 1.45 V. IsWarningLevel compares single entries with the upper
        /// values, and getWarningLevel turns upper and lower values into list positions.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {

            /// <summary>
            /// getWarningLevel casts these to float and looks them up by exact value in vt.FSB, so
            /// they take effect only if that list holds 100 and 110 exactly; otherwise the bounds
            /// fall back to the ends of the list.
            /// </summary>
            FSB_Upper = 110, FSB_Lower = 100,           // 100 Mhz

            Vol1_Upper = 145000, Vol1_Lower = 0,        // 1.45 V
            /// <summary>
            /// The CPU NB table built by buildVolTable2 ends at 130000, so this limit lies above
            /// every entry and IsWarningLevel cannot flag a CPU NB position.
            /// </summary>
            Vol2_Upper = 999999, Vol2_Lower = 0,        // 9.99999 V
            Vol3_Upper = 120000, Vol3_Lower = 0,      // 1.2 V
            Vol4_Upper = 146000, Vol4_Lower = 0,        // 1.46 V
            /// <summary>
            /// VDDG is one of the two items with a lower limit as well; getWarningLevel uses 81000
            /// to find minIndex.
            /// </summary>
            Vol5_Upper = 180700, Vol5_Lower = 81000,        // 1.807 V
            /// <summary>
            /// DRAM is the other item with a lower limit; 110800 is used to find minIndex in the
            /// Vol6 list.
            /// </summary>
            Vol6_Upper = 247100, Vol6_Lower = 110800,       // 2.471 V

            /// <summary>
            /// Shared upper limit for the VDD reference, the CH_B item and the STDDRREF item; in
            /// the DDRRef list 280000 sits at code 30 of the upper run, position 156.
            /// </summary>
            RefVol_Upper = 280000, RefVol_Lower = 0,        // 2.8 V
            /// <summary>
            /// Used for both DDRRef2 items (VDDR and CH_A), whose list is rebuilt around half the
            /// live CPU VDD value.
            /// </summary>
            RefVol2_Upper = 60500, RefVol2_Lower = 0,       // 0.605 V
            RefVol3_Upper = 60500, RefVol3_Lower = 0,       // 0.605 V
            RefVol4_Upper = 131000, RefVol4_Lower = 0,        // 1.31 V
            RefVol5_Upper = 136000, RefVol5_Lower = 0,        // 1.36 V
            RefVol6_Upper = 131000, RefVol6_Lower = 0,        // 1.31 V
            RefVol7_Upper = 121000, RefVol7_Lower = 0,       //1.21
            RefVol8_Upper = 131000, RefVol8_Lower = 0, //1.31
            RefVol9_Upper = 116000, RefVol9_Lower = 0,//1.16
            RefVol10_Upper = 350000, RefVol10_Lower = 0, //3.50
        }


        /// <summary>
        /// Loads the settings file, builds every item table, then reads a fan-mode byte to set the
        /// CPU temperature offset.
        /// </summary>
        public MS7B00_1()
        {


            byte val;
            // Settings file under the Windows directory; getVol checks its VOL/CPU key to choose
            // between BIOS and chip readout, and setVol sets that key to on after writing Vcore.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Runs buildTable for item numbers 0 to 31 at once, each cast to SYSTEMINFOR only for
            // the log line; item numbers 32 and up get no table here. Parallel.For returns only
            // after every iteration has finished, so the fan-mode read below and any later call
            // see finished tables. Because workers run together, buildRefVolTable2 cannot count on
            // the CPU VDD worker having finished and builds that table itself, which is why
            // buildVolTable4 is guarded.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // CPU temperature offset 
            val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            // Only the low nibble of the fan-mode byte is tested: 0x02 sets nCPUtemp to 145 and
            // 0x08 sets it to 9; any other nibble, for example 0x05, leaves nCPUtemp as it was.
            switch ((byte)(val & 0x0F))
            {
                case 0x02: nCPUtemp = 145; break;
                case 0x08: nCPUtemp = 0x09; break;
            }
        }

        /// <summary>
        /// Returns the memory clock as an integer and reports the multiplier through ratio. A
        /// CPU-name test picks between a PCI-configuration path and an SMU path; both end in a
        /// switch that maps a raw code to a ratio and scales it by blck, using ratio*2*blck for
        /// whole-step codes and (ratio*2*13333+5)*blck/10000 for the others, with the fraction cut
        /// off by the int cast. An unmatched code returns 0 on the first path and takes the ratio 8
        /// default on the second.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // Stays 0 unless a switch case assigns it, which is the result callers see for an
            // unknown code on the PCI path.
            int dram = 0;
            uint[] cpu_info;

            {

                uint XMP = 0;
                uint val = 0;

                // CPU_Real_Name containing this family string selects the PCI-configuration path;
                // every other name uses the SMU path further down.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
                {

                    cpu_info = new uint[4];
                    Class_MSICPUService.CPUID(ref cpu_info, 1);				/* Function 1: Processor and Processor Feature Identifiers */

                    int model = 0;
                    uint cpu_val = 0;
                    // The 0xFF0FF0 mask applied to the first returned CPUID word keeps the model,
                    // family and low extended-family and extended-model bits and drops the
                    // stepping and processor-type bits, so different steppings of one part compare
                    // equal.
                    if (cpu_info != null)
                        cpu_val = cpu_info[0] & 0xFF0FF0;

                    // Only model 2 changes behaviour below, by selecting offset 0x194 instead of
                    // 148 for the retry; models 1, 3, 4 and 0 for an unknown signature all take
                    // the same branch.
                    if (cpu_val == 0x610F00) model = 1;
                    else if (cpu_val == 0x610F30) model = 2;
                    else if (cpu_val == 0x630F00 || cpu_val == 0x630F80) model = 3;
                    else if (cpu_val == 0x700F00) model = 4;


                    // Reads the selector dword at offset 0x10c and keeps only bits 3 to 7, so the
                    // low three bits and everything above bit 7 become zero, then writes it back
                    // before the code read at offset 148 so that read sees the cleared selector.
                    XMP = Class_PELRAVELCommService.readPCICFG(0x00, 0x01, 24, 0x10c, false);
                    XMP = XMP & 0xF8;
                    Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 24, 0x10c, XMP, false);
                    val = 0;
                    // The low five bits of this read are the code the switch decodes; zero means
                    // no code came back with the cleared selector, so the block below tries again
                    // with a selector value.
                    val = (uint)Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 24, 148, false);
                    val = val & 0x1F;
                    // On a zero code the selector's low bits are set to 1 for model 2 or to 3
                    // otherwise and written back, and the code is read again, from offset 0x194
                    // for model 2 and from 148 otherwise. If it is still zero no case matches and
                    // dram stays 0.
                    if (val == 0x00)
                    {
                        if (model == 0x02)
                        {

                            XMP = XMP | 0x01;
                            Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 24, 0x10c, XMP, false);
                            val = (uint)Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 24, 0x194, false);
                        }
                        else
                        {
                            XMP = XMP | 0x03;
                            Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 24, 0x10c, XMP, false);
                            val = (uint)Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 24, 148, false);
                        }
                        // The retry result is masked to five bits again so it can be compared with
                        // the same case labels as the first read.
                        val = val & 0x1F;
                    }

                    try
                    {
                        // Worked examples with blck 100: code 0x12 gives ratio 8 and
                        // 8*2*10000*100/10000 = 1600; code 0x0E gives ratio 5 and
                        // (5*2*13333+5)*100/10000 = 1333.35, cut to 1333. An unlisted code such as
                        // 0x03 leaves ratio as the caller passed it and returns 0.
                        switch (val)
                        {

                            case 0x02: ratio = 1; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x04: ratio = 2.5; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x06: ratio = 4; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x0A: ratio = 4; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x0E: ratio = 5; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x12: ratio = 8; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x16: ratio = 7; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x19: ratio = 10.5; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x1A: ratio = 8; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x1F: ratio = 12; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                        }
                    }
                    catch
                    {
                        // Any exception while computing returns 0; ratio may already hold the
                        // value the case assigned before the division.
                        dram = 0;
                    }
                }
                else
                {
                    val = 0;

                    // The SMU register at 0x00050200 is read first and, when its low seven bits
                    // are zero, the one at 0x00150200; the surviving seven-bit code picks the
                    // ratio.
                    val = Class_MSICPUService.READ_SMU(0x00050200, 0) & 0x7F;
                    if (val == 0)
                        val = Class_MSICPUService.READ_SMU(0x00150200, 0) & 0x7F;
                    try
                    {
                        // Examples with blck 100: code 0x30 gives ratio 16 and 3200; code 0x2E
                        // gives ratio 11.5 and (11.5*2*13333+5)*100/10000 = 3066.64, cut to 3066.
                        // Any unlisted code, zero included, takes the default ratio 8 and
                        // (213328+5)*100/10000 = 2133.
                        switch (val)
                        {
                            case 0x14: ratio = 5; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x18: ratio = 8; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x1C: ratio = 7; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x20: ratio = 8; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x24: ratio = 12; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x28: ratio = 10; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x29: ratio = 10.25; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x2A: ratio = 14; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x2B: ratio = 10.75; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x2C: ratio = 11; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x2D: ratio = 15; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x2E: ratio = 11.5; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x2F: ratio = 11.75; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x30: ratio = 16; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x31: ratio = 12.25; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x32: ratio = 12.50; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x33: ratio = 17; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x34: ratio = 13; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x35: ratio = 13.25; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x36: ratio = 18; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x37: ratio = 13.75; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x38: ratio = 14.0; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x39: ratio = 19; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x3A: ratio = 14.5; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x3B: ratio = 14.75; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x3C: ratio = 20; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            case 0x3D: ratio = 15.25; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x3E: ratio = 15.5; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                            case 0x3F: ratio = 21; dram = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000); break;
                            default: ratio = 8; dram = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        }
                    }
                    catch
                    {
                        // Any exception in the SMU path returns 0, with ratio possibly already set
                        // by the matched case.
                        dram = 0;
                    }
                }
            }

            return dram;
        }

        /// <summary>
        /// Replaces the contents of csItem with display strings for item Vol, one per entry of the
        /// matching vt list, and returns that list's length, or 0 when the item has no list. The
        /// strings line up by index with the positions getVol, getVolDefault, IsWarningLevel and
        /// setVol use, so the order must match the vt list exactly.
        /// </summary>
        public override int getVolCount(int Vol, ref List<String> csItem)
        {
            // Cleared first so a reused list never keeps strings from an earlier item; Insert(i,
            // ...) then behaves as an append because i always equals the current count.
            csItem.Clear();
            int ArrayCount = 0;
            string strVol;

            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.SI_GPUEENGINE:
                    // GPU ratios are shown with one decimal.
                    ArrayCount = vt.GPURatio.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        strVol = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPURATIO:            // CPU Ratio
                    // CPU ratios are shown with two decimals, unlike the one-decimal GPU and base
                    // clock strings.
                    ArrayCount = vt.Multiplier.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        strVol = String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_BCLKFREQUENCY:           // Base Clock
                    // Base clock entries are shown with one decimal; getWarningLevel looks 100 and
                    // 110 up in this same list.
                    ArrayCount = vt.FSB.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        strVol = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVCORE:            // CPU Vcore
                    ArrayCount = vt.Vol1.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        // Entry -1 is the automatic setting and shows the localized m_Auto string;
                        // the others are divided by 100000 and shown to four decimals, so 91250
                        // appears as 0.9125.
                        if (vt.Vol1[i] == -1)
                            strVol = String.Format(Application.Current.FindResource("m_Auto").ToString());
                        else
                            strVol = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUNBVOL:                //  CPU NB Vol
                    ArrayCount = vt.Vol2.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        // CPU NB uses the same -1 marker for its automatic entry at position 0.
                        if (vt.Vol2[i] == -1)
                            strVol = String.Format(Application.Current.FindResource("m_Auto").ToString());
                        else
                            strVol = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDP:                    // VDDP
                    ArrayCount = vt.Vol3.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        // VDDP has no automatic entry; every position is a voltage, 0.8500 at
                        // position 0 in both builds of the table.
                        strVol = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVDD:            // CPU VDD 
                    ArrayCount = vt.Vol4.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        // CPU VDD strings run from 0.8000 to 1.5000 in 0.0100 steps, one per Vol4
                        // entry.
                        strVol = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDG:                // VDDG 
                    ArrayCount = vt.Vol5.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        // VDDG values come from truncated integer steps, so neighbours differ by
                        // 0.0133 rather than a round amount.
                        strVol = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DRAMVOL:         //  DRAM Vol 
                    ArrayCount = vt.Vol6.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        // DRAM strings come from the 508-entry Vol6 list, which has no code list
                        // behind it.
                        strVol = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRVOLTAGE:          // VDD Reference
                    ArrayCount = vt.DDRRef.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        // VDD reference strings run 1.2400 to 2.4900 and then 2.5000 to 3.7700,
                        // one per DDRRef entry.
                        strVol = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRREVOLTAGE:    // VDDR Reference
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_A_VOLTAGE:   //  DRAM CH_A Reference Vol
                    // The two reference items share the DDRRef2 list, which buildRefVolTable2
                    // builds around half the live CPU VDD value, so these strings depend on the
                    // CPU VDD setting read when that builder ran.
                    ArrayCount = vt.DDRRef2.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_B_VOLTAGE:       //  DRAM CH_B Reference Vol
                case (int)Mainboard.SYSTEMINFOR.SI_CAB_A23_VOL:         // Vref CA A2 Voltage
                case (int)Mainboard.SYSTEMINFOR.SI_MVDDG_DRAM_VOL:      // MVDDG  DRAM Vol
                case (int)Mainboard.SYSTEMINFOR.SI_CAB_B23_VOL:         // Vref CA B2 Voltage
                case (int)Mainboard.SYSTEMINFOR.SI_CAB_UNION:           // Vref CA Voltage
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVDDR:
                    // These six items all borrow the DDRRef list built for SI_DDRVOLTAGE; none of
                    // them has a list of its own in this class.
                    ArrayCount = vt.DDRRef.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        strVol = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, strVol);
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.SI_STDDRREF:
                    ArrayCount = vt.DDRRef5.Count();
                    for (int i = 0; i < ArrayCount; i++)
                    {
                        // The STDDRREF list marks its automatic entry with -1L, shown as the
                        // localized m_Auto string.
                        if (vt.DDRRef5[i] == -1L)
                            strVol = String.Format(Application.Current.FindResource("m_Auto").ToString());
                        else
                            strVol = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, strVol);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUTHRESHOLD:        // CPU Threshold
                case (int)Mainboard.SYSTEMINFOR.SI_PUMPFANCTL:          // Pump Fan Threshold
                case (int)Mainboard.SYSTEMINFOR.SI_FANTHRESHOLD1:
                case (int)Mainboard.SYSTEMINFOR.SI_FANTHRESHOLD2:
                case (int)Mainboard.SYSTEMINFOR.SI_FANTHRESHOLD3:
                case (int)Mainboard.SYSTEMINFOR.SI_FANTHRESHOLD4:
                    // Fan items copy the csFanCtl percentage strings that buildTable added.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                // Items with nothing to select leave csItem empty and return 0.
                case (int)Mainboard.SYSTEMINFOR.SI_GPUENGINE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DRAMFREQUENCY:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVTT:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_XMPVERTYPE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_REVISION:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_SYSVOLTAGE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_3VSTBVOLTAGE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_MEMEXTMODE:
                    break;

            }

            return ArrayCount;
        }

        /// <summary>
        /// Returns the current value of item Vol in volts and sets pos1 to its position in the
        /// item's vt list. With bHWAction true and a non-empty SystemInfor label the value is
        /// fetched from the chip, the BIOS or a sensor and cached in the matching m_ field;
        /// otherwise the cached field is returned untouched, so callers can refresh a display
        /// without touching hardware. When a hardware code has no table entry pos1 becomes -1 and
        /// the cached field keeps its earlier value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 stays 0 for items that do no lookup, which points at the first list entry
            // rather than signalling that nothing was found.
            pos1 = 0;
            float val = 00;
            byte SMBRead = 0x00;

            switch (Vol)
            {
                // The GPU clock is refreshed only when bHWAction is set and the item has a label;
                // otherwise the cached m_GPUFrequency is returned.
                case (int)Mainboard.SYSTEMINFOR.SI_GPUENGINE:
                    // check internal gen
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_GPUENGINE) != "")
                    {
                        // get gpu frequency
                        try
                        {
                            string Strgpu = "";

                            // getCMOSFunc returns a position for selector 2; 0x7F or a value of 0
                            // or below sends the code to the string and IGD fallbacks. The string
                            // it writes into Strgpu is replaced by GPUEngine on the next line.
                            int pos = getCMOSFunc(2, ref Strgpu, false);

                            Strgpu = GPUEngine;

                            if (pos != 0x7F && pos > 0)
                            {
                                uint[] cpu_info = new uint[4];
                                Class_MSICPUService.CPUID(ref cpu_info, 1u);

                                int model = 0;
                                uint cpu_val = 0;
                                if (cpu_info != null)
                                {
                                    cpu_val = cpu_info[0] & 0xFF0FF0u;
                                }

                                if (cpu_val == 0x0610F00u) model = 1;
                                else if (cpu_val == 0x0610F30u) model = 2;
                                else if (cpu_val == 0x0630F00u || cpu_val == 0x0630F80u) model = 3;
                                else if (cpu_val == 0x0700F00u) model = 4;
                                else model = 0;

                                uint msr = 0xC001400Cu;
                                // Bits 13 to 18 of the SMU value at 0xC001400C give result, and
                                // (result + 16) times getCPUClock(true) is the clock used below;
                                // with result 44 and a clock of 100 this is 6000.
                                uint result = (Class_MSICPUService.READ_SMU(msr, 0) >> 13) & 0x3F;
                                float fFrequency = Convert.ToSingle(result + 0x10) * (float)getCPUClock(true);
                                uint fid = 0;
                                fid = (uint)((Class_MSICPUService.READ_SMU(0xC00160D8u, 0) & 0xFE000000u) >> 25);

                                // The cast drops the clock's fraction before the multiply. iData
                                // is then rounded to the nearest hundred and divided by 100: clock
                                // 6000 and pos 8 give 60000000/200 = 300000, remainder 0, so iData
                                // becomes 3000, while 12350 would become 124 and 12345 would
                                // become 123.
                                int iData = (int)fFrequency * 10000 / (pos * 25);    // Memory x 25
                                if (!((iData % 100) < 50))
                                    iData += 100;

                                iData = iData / 100;
                                // Stored as iData times VOLT_UNIT; the final return divides by
                                // 100000 like every other branch.
                                m_GPUFrequency = (float)(iData * VOLT_UNIT);
                            }
                            else if (!Strgpu.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(Strgpu))
                            {
                                // A stored string such as "1100MHz" loses its unit, parses as 1100
                                // and is kept as 110000000, the same scaling the IGD branch uses.
                                // float.Parse follows the current culture, so the decimal
                                // separator must match it.
                                Strgpu = Strgpu.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(Strgpu) * 100000;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            // Any exception, a failed parse included, caches 0 as the GPU clock.
                            m_GPUFrequency = 0;
                        }
                    }
                    val = m_GPUFrequency;
                    break;

                case (int)Mainboard.SYSTEMINFOR.SI_CPUVCORE:            // CPU Vcore
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CPUVCORE)!= "")
                    {
                        // Until setVol has stored on under VOL/CPU, the Vcore value comes from
                        // BIOS settings; once setVol has written Vcore and set the key, the chip's
                        // own registers are read instead.
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            // Captured before bFirstGetVol is cleared below, so the scale-up retry
                            // after the lookup runs only on the call that actually read the BIOS,
                            // not on later calls that reuse the already scaled m_Vol1.
                            bool bBIOSRead = bFirstGetVol;
                            // When MOTHERBOARD_VARIABLE.bSupportRaven is false the BIOS is not
                            // queried and m_Vol1 becomes -1, the automatic entry at position 0.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // BIOS items are fetched only on the first call; bFirstGetVol is
                                // cleared at the end of this block, so later calls return the
                                // m_Vol1 found then.
                                if (bFirstGetVol == true)
                                {
                                    List<string> csOCItem = new List<string>();

                                    bool mulride, mul1, mul2, MulSt, MulSt1, MulSt2, MulSt3;
                                    mulride = mul1 = mul2 = MulSt = MulSt1 = MulSt2 = MulSt3 = false;

                                    string str1, str2, str3, str4, str10, str20, str30, str40;
                                    str1 = str2 = str3 = str4 = str10 = str20 = str30 = str40 = "0";
                                    // Each GetBIOSC call returns one string and sets its bool when
                                    // the item was found; the calls differ in the setting name and
                                    // in their last argument, 1 to 4. The override setting is
                                    // asked first, and only if it is found are three more entries
                                    // of it fetched; otherwise three entries of the plain
                                    // core-voltage setting are fetched instead.
                                    str4 = Class_MSIBIOSDataService.GetBIOSC(ref csOCItem, "Override CPU Core Voltage", "Overclocking", ref MulSt, "", "", 1);
                                    // Join on the current thread with a timeout can never see that
                                    // thread end, so it acts as a 50 ms pause between BIOS
                                    // queries; the plain branch pauses 100 ms instead.
                                    Thread.CurrentThread.Join(50);
                                    if (MulSt == true)
                                    {
                                        str40 = Class_MSIBIOSDataService.GetBIOSC(ref csOCItem, "Override CPU Core Voltage", "Overclocking", ref MulSt1, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        str30 = Class_MSIBIOSDataService.GetBIOSC(ref csOCItem, "Override CPU Core Voltage", "Overclocking", ref MulSt2, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        str2 = Class_MSIBIOSDataService.GetBIOSC(ref csOCItem, "Override CPU Core Voltage", "Overclocking", ref MulSt3, "false", "false", 4);
                                    }
                                    else
                                    {
                                        str1 = Class_MSIBIOSDataService.GetBIOSC(ref csOCItem, "CPU Core Voltage", "Overclocking", ref mulride, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        str10 = Class_MSIBIOSDataService.GetBIOSC(ref csOCItem, "CPU Core Voltage", "Overclocking", ref mul1, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        str20 = Class_MSIBIOSDataService.GetBIOSC(ref csOCItem, "CPU Core Voltage", "Overclocking", ref mul2, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }


                                    // If any query succeeded, the first string that is neither "0"
                                    // nor "Auto" wins, in the order str1, str10, str20, str4,
                                    // str40, str30, str2, and StringToInt's result is multiplied
                                    // by 10. All seven start as "0", so strings that were never
                                    // queried are skipped. If none qualifies, or nothing was
                                    // found, m_Vol1 becomes 0, which matches no table entry and
                                    // leaves pos1 at -1.
                                    if (mulride == true || mul1 == true || mul2 == true || MulSt == true || MulSt1 == true || MulSt2 == true || MulSt3 == true)
                                    {

                                        if (!str1.Equals("0") && !str1.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(str1) * 10;
                                        else if (!str10.Equals("0") && !str10.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(str10) * 10;
                                        else if (!str20.Equals("0") && !str20.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(str20) * 10;
                                        else if (!str4.Equals("0") && !str4.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(str4) * 10;
                                        else if (!str40.Equals("0") && !str40.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(str40) * 10;
                                        else if (!str30.Equals("0") && !str30.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(str30) * 10;
                                        else if (!str2.Equals("0") && !str2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(str2) * 10;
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

                            // Looks the value up by exact match in Vol1; -1 finds the automatic
                            // entry at position 0.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);


                            // A BIOS value that misses the table on the reading call is scaled by
                            // 10 once more and looked up again. Example: the string 1250 becomes
                            // 12500, which is absent, then 125000, which sits at position 29 (the
                            // automatic entry plus 28 steps of 1250 above 90000). If the second
                            // lookup also misses, pos1 stays -1.
                            if (bBIOSRead && (m_Vol1 > 0) && (pos1 < 0))
                            {
                                m_Vol1 *= 10; //System Mode change lost 1 Digit on BIOS setting value
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0 on the VOL1 chip is the flag SetVCore sets for a
                            // manual value and clears for the automatic one. When set, the
                            // VOL1_PORT code is mapped back through Vol1ToSMBVal; when clear, the
                            // automatic entry at position 0 is reported.
                            SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0));
                            SMBRead &= 0x20;
                            if ((SMBRead >> 5) == 1)
                            {
                                SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(SMBRead);

                                // The bounds check keeps an unknown code from indexing Vol1; in
                                // that case m_Vol1 keeps its earlier value and pos1 is -1.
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

                    // Vcore is returned from the cache whether or not a read happened above.
                    val = m_Vol1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUNBVOL:                //  CPU NB Vol

                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CPUNBVOL) != "")
                    {
                        // CPU NB keeps its manual flag in register 32, where Vcore uses register
                        // 0, matching SetNBVol. A cleared bit reports -1 and, unlike the Vcore
                        // branch, leaves pos1 at 0, which is also the automatic entry's position.
                        SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 32));
                        SMBRead &= 0x20;
                        if ((SMBRead >> 5) == 1)
                        {
                            SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(SMBRead);

                            if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            m_Vol2 = -1;
                    }

                    val = m_Vol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDP:                    // VDDP
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_VDDP) != "")
                    {
                        // A raw 0 is looked up as 128 because the VDDP table has no code 0 and 128
                        // opens its upper run, so a zero read reports that run's first entry:
                        // 105000 (1.05 V) normally, 90000 under the other CPU-name branch of
                        // buildVolTable3.
                        SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (SMBRead == 0)
                            SMBRead = 128;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(SMBRead);

                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    val = m_Vol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVDD:            // CPU VDD 
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CPUVDD) != "")
                    {
                        // Same substitution for CPU VDD: Vol4 codes run 0x38 down to 1 and then
                        // 0x80 to 0x8E, so a zero read becomes 128 and reports 136000 (1.36 V).
                        SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (SMBRead == 0)
                            SMBRead = 128;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMBRead);

                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    val = m_Vol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDG:                // VDDG 
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_VDDG) != "")
                    {
                        // 0x80 is not among the VDDG codes (0x9F down to 0x81, then 0 to 0x7F), so
                        // it is looked up as 0x00, the 120000 entry at position 31.
                        SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (SMBRead == 0x80)
                            SMBRead = 0x00;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(SMBRead);

                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    val = m_Vol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DRAMVOL:         // DRAM Voltage
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DRAMVOL) != "")
                    {
                        // hw_getVRAM returns a list position that is used directly as an index
                        // into Vol6; an out-of-range value leaves m_Vol6 unchanged but is still
                        // handed back in pos1.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    val = m_Vol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRVOLTAGE:          // VDD Reference
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDRVOLTAGE) != "")
                    {
                        // DDRRef codes run 254 down to 129 and then 0 to 127, with no 128, so a
                        // read of 0x80 is treated as 0x00, which maps to 250000 (2.5 V) at
                        // position 126.
                        SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (SMBRead == 0x80)
                            SMBRead = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBRead);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    val = m_RefVol1;
                    break;

                case (int)Mainboard.SYSTEMINFOR.SI_DDRREVOLTAGE:    // VDDR Reference
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDRREVOLTAGE) != "")
                    {
                        // DDRRef2 has no code 0, so a zero read is looked up as 128, the midpoint
                        // entry buildRefVolTable2 sets to half the CPU VDD value. setVol turns
                        // code 128 back into 0 when writing, so a written midpoint reads back at
                        // the same position.
                        SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (SMBRead == 0)
                            SMBRead = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBRead);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    val = m_RefVol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_A_VOLTAGE:       //  DRAM CH_A Reference Vol
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDR_A_VOLTAGE) != "")
                    {
                        // Reads the REFVOL3 chip but decodes through the same DDRRef2 lists as the
                        // VDDR reference, with the same 0-to-128 substitution.
                        SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (SMBRead == 0)
                            SMBRead = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBRead);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    val = m_RefVol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_B_VOLTAGE:       //  DRAM CH_B Reference Vol
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDR_B_VOLTAGE) != "")
                    {
                        // A 0x40 read from the REFVOL4 chip is looked up as 0x00, position 126 of
                        // the DDRRef codes.
                        SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (SMBRead == 0x40)
                            SMBRead = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBRead);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol4 = vt.DDRRef[pos1];
                    }

                    val = m_RefVol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_STDDRREF:
                    // Never read from hardware here; returns whatever m_RefVol5 already holds.
                    val = m_RefVol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CAB_A23_VOL:         // Vref CA A2 Voltage
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CAB_A23_VOL) != "")
                    {
                        // Uses the REFVOL6 address pair and decodes through the DDRRef lists with
                        // 0x40 treated as 0x00, as the CH_B item does.
                        SMBRead = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (SMBRead == 0x40)
                            SMBRead = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBRead);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol6 = vt.DDRRef[pos1];
                    }

                    val = m_RefVol6;
                    break;

                case (int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE6:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE6) != "")
                    {
                        // Sensor channel 139 is cached as returned. The value is multiplied by 100
                        // here and divided by 100000 on return, a net division by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139) ;
                    }

                    val = m_HWVol1 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE7:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE7) != "")
                    {
                        // Reads channel 141 and doubles it, retrying while the result is not
                        // positive. k is tested after each read, so at most seven reads happen (k
                        // from 0 to 6) and the last reading is kept even if it is 0 or negative.
                        int k = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if(k > 5)
                            {
                                break; 
                            }
                            k++;
                        } while (m_HWVol2 <= 0);
                    }

                    val = m_HWVol2 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE8:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE8) != "")
                    {
                        int k = 0;
                        do
                        {
                            // Channel 140 without doubling, with the same seven-read retry.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (k > 5)
                            {
                                break;
                            }
                            k++;
                        } while (m_HWVol3 <= 0);


                    }

                    val = m_HWVol3 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE9:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE9) != "")
                    {
                        int k = 0;
                        do
                        {
                            // Channel 138, cached as read after at most seven attempts.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (k > 5)
                            {
                                break;
                            }
                            k++;
                        } while (m_HWVol4 <= 0);

                    }
                    val = m_HWVol4 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE10:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE10) != "")
                    {
                        int k = 0;
                        do
                        {
                            // Channel 140 doubled, the same channel SI_HW_VOLTAGE8 reads without
                            // doubling.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                            if (k > 5)
                            {
                                break;
                            }
                            k++;
                        } while (m_HWVol5 <= 0);

                    }

                    val = m_HWVol5 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE11:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE11) != "")
                    {
                        int k = 0;
                        do
                        {
                            // Channel 134 with the seven-read retry; SI_HW_VOLTAGE12 reads the
                            // same channel into its own cache field.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (k > 5)
                            {
                                break;
                            }
                            k++;
                        } while (m_HWVol6 <= 0);
                    }

                    val = m_HWVol6 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE12:
                    if (bHWAction == true && SystemInfor((int)Mainboard.SYSTEMINFOR.SI_HW_VOLTAGE12) != "")
                    {
                        int k = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (k > 5)
                            {
                                break;
                            }
                            k++;
                        } while (m_HWVol7 <= 0);

                    }

                    val = m_HWVol7 * 100;
                    break;
                // Items with no readout leave val at 0 and return 0 with pos1 at 0.
                case (int)Mainboard.SYSTEMINFOR.SI_DRAMFREQUENCY:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVTT:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPURATIO:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_BCLKFREQUENCY:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_XMPVERTYPE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_REVISION:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_SYSVOLTAGE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_3VSTBVOLTAGE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_MEMEXTMODE:
                    break;
            }

            // Every branch keeps its value in units where 100000 is 1 V, so this division yields
            // volts: 91250 returns 0.9125, and the automatic marker -1 returns -0.00001, which
            // callers must treat as automatic rather than as a voltage.
            return val / 100000;
        }

        /// <summary>
        /// Returns, as a double, the position of the item's default entry in its vt list, or -1
        /// when the item has no case here or the entry is missing. Traced through the builders:
        /// Vcore and CPU NB give 0, the automatic entry; VDDP gives 20 normally; CPU VDD gives 41;
        /// VDDG 31; DRAM 200; the VDD reference 126.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double CPUNBVol = -1;

            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.SI_CPURATIO:            // CPU Ratio
                    // The CPU's default ratio is looked up by exact value in Multiplier; a ratio
                    // the table lacks gives -1.
                    CPUNBVol = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVCORE:            // CPU Vcore
                    // -1 is the automatic marker that buildVolTable1 puts first, so this returns
                    // 0.
                    CPUNBVol = vt.Vol1.IndexOf(-1);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUNBVOL:            //  CPU NB Vol
                    CPUNBVol = vt.Vol2.IndexOf(-1);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDP:                    // VDDP
                    // Looked up by code 0x80 rather than by voltage, so the default follows
                    // whatever voltage that code carries: position 20 (105000) normally, position
                    // 5 (90000) under the other CPU-name branch.
                    CPUNBVol = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVDD:            // CPU VDD 
                    // 121000 is 80000 plus 41 steps of 1000, code 0x0F, position 41.
                    CPUNBVol = vt.Vol4.IndexOf(121000);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDG:                // VDDG 
                    // Code 0 follows the 31 entries for codes 0x9F to 0x81, so the default is
                    // position 31 with 120000.
                    CPUNBVol = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DRAMVOL:         // DRAM Voltage
                    // 150000 is entry 200 of buildVolTable6, where ((200-200)*400+90000)*5/3 =
                    // 150000.
                    CPUNBVol = vt.Vol6.IndexOf(150000);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRVOLTAGE:          // VDD Reference
                    // Code 0 follows the 126 entries for codes 254 to 129, giving position 126 and
                    // 250000.
                    CPUNBVol = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRREVOLTAGE:    // VDDR Reference
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_A_VOLTAGE:       //  DRAM CH_A Reference Vol
                    // 60500 exists only when the DDRRef2 midpoint is at most 60500, that is when
                    // the CPU VDD value read at build time is at most 121000. With a 60000
                    // midpoint the low run holds 96 entries and 60500 is position 97; otherwise -1
                    // can result.
                    CPUNBVol = vt.DDRRef2.IndexOf(60500);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_B_VOLTAGE:       //  DRAM CH_B Reference Vol
                case (int)Mainboard.SYSTEMINFOR.SI_CAB_A23_VOL:         // Vref CA A2 Voltage
                    // Both items share the DDRRef code list, so code 0 again gives position 126.
                    CPUNBVol = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_STDDRREF:
                    // Gives -1 when DDRRef5ToSMBVal holds no code 0.
                    CPUNBVol = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
            }

            return CPUNBVol;
        }

        /// <summary>
        /// Tells whether position pos of the item's vt list reaches its upper limit. pos must be a
        /// valid index for that list or the List indexer throws ArgumentOutOfRangeException; items
        /// without a case never warn. Example: Vcore position 45 holds 90000 + 44*1250 = 145000,
        /// equal to Vol1_Upper, so it warns, while position 44 (143750) does not.
        /// </summary>
        override public Boolean IsWarningLevel(int pos, int Vtype)
        {
            Boolean bWarning = false;


            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.SI_BCLKFREQUENCY:           // Base Clock
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVCORE:            // CPU Vcore
                    // The automatic entry -1 at position 0 lies below every limit and never warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUNBVOL:                    //  CPU NB Vol
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDP:                    // VDDP
                    // VDDP warns from 120000 upward, which in the normal table is code 143,
                    // position 35.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVDD:            // CPU VDD 
                    // CPU VDD warns from 146000 upward, code 0x8A in the upper run.
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDG:                    // VDDG 
                    // VDDG, DRAM, CH_B and the STDDRREF item use a strict greater-than, so an
                    // entry exactly equal to the limit does not warn, unlike the other items.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DRAMVOL:         // DRAM Voltage
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRVOLTAGE:          // VDD Reference
                    // VDD reference entries from 280000 (code 30, position 156) upward warn.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRREVOLTAGE:    // VDDR Reference
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_A_VOLTAGE:       //  DRAM CH_A Reference Vol
                    // Both DDRRef2 items compare against 60500, so with a 60000 midpoint positions
                    // 97 and above warn.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_B_VOLTAGE:       //  DRAM CH_B Reference Vol
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_STDDRREF:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CAB_A23_VOL:         // Vref CA A2 Voltage
                    // The CAB item never warns, whatever position is passed.
                    bWarning = false;
                    break;
            }

            return bWarning;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to positions bounding the normal range of the item's list.
        /// For most voltages maxIndex is the entry that comes first when the list is ordered by
        /// GetVoltageDiscount against the upper limit, and minIndex is 0; VDDG and DRAM also derive
        /// minIndex from their lower limits, CPU NB gets 0 for both, and items without a case leave
        /// both arguments untouched.
        /// </summary>
        override public void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.SI_BCLKFREQUENCY:           // Base Clock
                    // IndexOf needs an exact float match; a missing 100 gives 0 and a missing 110
                    // gives the last position.
                    minIndex = vt.FSB.IndexOf((float)((int)VOLTAGE_THRESHOLD.FSB_Lower)) > -1 ? vt.FSB.IndexOf((float)((int)VOLTAGE_THRESHOLD.FSB_Lower)) : 0;
                    maxIndex = vt.FSB.IndexOf((float)((int)VOLTAGE_THRESHOLD.FSB_Upper)) > -1 ? vt.FSB.IndexOf((float)((int)VOLTAGE_THRESHOLD.FSB_Upper)) : vt.FSB.Count - 1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVCORE:            // CPU Vcore
                    {
                        // OrderBy is a stable sort, so when two entries produce the same key the
                        // earlier one in the list is chosen; First throws
                        // InvalidOperationException if the table was never built and is empty.
                        var _index = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        // _index was taken from the list, so IndexOf returns the first position
                        // holding that value.
                        if (vt.Vol1.IndexOf(_index) > -1)
                            maxIndex = vt.Vol1.IndexOf(_index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUNBVOL:                    //  CPU NB Vol
                    {
                        // CPU NB gets no range here: both bounds are position 0, the automatic
                        // entry.
                        maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDP:                // VDDP
                    {
                        // VDDP's upper bound is keyed on 120000 with minIndex at the list start.
                        var _index = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(_index) > -1)
                            maxIndex = vt.Vol3.IndexOf(_index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVDD:          // CPU VDD 
                    {
                        var _index = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(_index) > -1)
                            maxIndex = vt.Vol4.IndexOf(_index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDG:                // VDDG 
                    {
                        var _index = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(_index) > -1)
                            maxIndex = vt.Vol5.IndexOf(_index);
                        else
                            maxIndex = 0;
                        // The lower bound is found the same way, keyed on 81000 instead of the
                        // upper limit.
                        _index = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                        if (vt.Vol5.IndexOf(_index) > -1)
                            minIndex = vt.Vol5.IndexOf(_index);
                        else
                            minIndex = 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DRAMVOL:         // DRAM Voltage
                    {
                        var _index = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(_index) > -1)
                            maxIndex = vt.Vol6.IndexOf(_index);
                        else
                            maxIndex = 0;
                        // DRAM's lower bound is keyed on 110800 against the 508-entry Vol6 list.
                        _index = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                        if (vt.Vol6.IndexOf(_index) > -1)
                            minIndex = vt.Vol6.IndexOf(_index);
                        else
                            minIndex = 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRVOLTAGE:          // VDD Reference
                    {
                        // The VDD reference bound is keyed on RefVol_Upper, 280000.
                        var _index = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(_index) > -1)
                            maxIndex = vt.DDRRef.IndexOf(_index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRREVOLTAGE:    // VDDR Reference
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_A_VOLTAGE:   //  DRAM CH_A Reference Vol
                    {
                        // Keyed on 60500 against DDRRef2, so the result moves whenever
                        // buildRefVolTable2 has rebuilt that list around a different midpoint.
                        var _index = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(_index) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(_index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_B_VOLTAGE:   //  DRAM CH_B Reference Vol
                    {
                        // CH_B uses the DDRRef list and the same limit as the VDD reference, so it
                        // yields the same bounds.
                        var _index = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(_index) > -1)
                            maxIndex = vt.DDRRef.IndexOf(_index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_STDDRREF:
                    {
                        // Keyed on RefVol_Upper against DDRRef5; First throws if that list is
                        // empty.
                        var _index = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(_index) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(_index);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds Vcore: position 0 is the automatic entry (-1, code 0xFF), followed by codes 0x68
        /// down to 0x00 in steps of 2, each mapped linearly from 90000 to 155000. Each step is
        /// 65000*2/104 = 1250, so code 0x68 is 90000, 0x66 is 91250 and 0x00 is 155000, 54 entries
        /// in all. getVol and setVol index both lists by the same position, so they must stay the
        /// same length.
        /// </summary>
        void buildVolTable1()
        {
            // CPU Vcore
            long StartHexVal = 0x68;
            // With the end code 0 and end voltage 155000, the divisor StartHexVal2 - StartHexVal
            // is -104.
            long StartHexVal2 = 0x00;

            long StartVol = 90000; // CPU VID [V]

            long EndVol = 155000;// CPU VID [V]

            // The automatic entry goes first so that position 0 means automatic for getVolCount,
            // getVolDefault, getVol and SetVCore.
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);

            // (i - StartHexVal) and (StartHexVal2 - StartHexVal) are both zero or negative, so the
            // quotient rises from 0 to 65000 as i falls from 0x68 to 0.
            for (int i = (int)StartHexVal; i >= (int)StartHexVal2; i = i - 2)
            {
                vt.Vol1ToSMBVal.Add((byte)(i));
                vt.Vol1.Add(StartVol + Math.Abs(((i - StartHexVal) * (EndVol - StartVol) / (StartHexVal2 - StartHexVal))));
            }

        }

        /// <summary>
        /// CPU NB: the automatic entry, then codes 0x68 down to 40 in steps of 2, each 40000*2/64 =
        /// 1250 higher, so 0x68 is 90000 and 40 is 130000, 34 entries with the automatic one.
        /// </summary>
        void buildVolTable2()
        {
            // CPU NB Vol
            vt.Vol2.Add(-1);
            // Code 0xFF is paired with -1 so the two lists stay aligned; SetNBVol writes 0x58
            // instead for position 0.
            vt.Vol2ToSMBVal.Add(0xFF);

            {
                long i = 0x68;
                for (; i >= 40; i = i - 2)
                {
                    vt.Vol2ToSMBVal.Add((byte)(i));
                    vt.Vol2.Add(90000 + Math.Abs(((i - 0x68) * (40000) / (40 - 104))));
                }
            }
        }

        /// <summary>
        /// VDDP is two linear runs in steps of 1000. Normally codes 20 down to 1 give 85000 to
        /// 104000 and codes 128 to 173 give 105000 to 150000; when CPU_Real_Name matches either
        /// name tested, codes 5 down to 1 give 85000 to 89000 and codes 128 to 188 give 90000 to
        /// 150000. Both layouts hold 66 entries.
        /// </summary>
        void buildVolTable3()
        {
            long StartHexVal = 0x14;
            long StartHexVal2 = 1;
            long StartVol = 85000; // VDDP
            long EndVol = 104000;
            long EndHexVal = 128;
            long EndHexVal2 = 173;
            long EndVol2 = 105000;
            long Vol1 = 150000;

            // The alternate layout moves the split between the runs so more of the table lies in
            // the upper code range.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                StartHexVal = 0x05;
                StartHexVal2 = 1;
                StartVol = 85000; // VDDP
                EndVol = 89000;

                EndHexVal = 128;
                EndHexVal2 = 188;
                EndVol2 = 90000;
                Vol1 = 150000;
            }

            // Example for the first run: code 19 gives 85000 + |(-1)*19000/(-19)| = 86000.
            for (int i = (int)StartHexVal; i >= (int)StartHexVal2; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(StartVol + Math.Abs(((i - StartHexVal) * (EndVol - StartVol) / (StartHexVal2 - StartHexVal))));
            }
            // Example for the upper run: code 130 gives 105000 + 2*45000/45 = 107000 in the normal
            // layout.
            for (int i = (int)EndHexVal; i <= (int)EndHexVal2; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(EndVol2 + Math.Abs(((i - EndHexVal) * (Vol1 - EndVol2) / (EndHexVal2 - EndHexVal))));
            }
        }

        /// <summary>
        /// CPU VDD: codes 0x38 down to 1 give 80000 to 135000 in steps of 1000, then codes 0x80 to
        /// 0x8E give 136000 to 150000, 71 entries in all. Monitor.Enter with lockTaken and the
        /// finally block release the lock even if an Add throws.
        /// </summary>
        void buildVolTable4()
        {
            // Monitor CPU VDD
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this.thisLock, ref lockTaken);
                // Checked and set inside the lock, so when buildTable and buildRefVolTable2 reach
                // this together only the first fills the lists and the second returns at once.
                if (bBuildVol4 == false)
                {
                    bBuildVol4 = true;
                    for (int i = 0x38; i >= 0x01; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        // The divisor is 0 - 55, so code 0x37 gives 80000 + |(-1)*55000/(-55)| =
                        // 81000.
                        vt.Vol4.Add(80000 + Math.Abs(((i - 0x38) * (55000) / (0 - 55))));
                    }
                    for (int i = 0x80; i <= 0x8E; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        // Code 0x81 gives 136000 + 14000/14 = 137000.
                        vt.Vol4.Add(136000 + Math.Abs(((i - 0x80) * (150000 - 136000) / (0x8E - 0x80))));
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(this.thisLock);
            }
        }

        /// <summary>
        /// VDDG: codes 0x9F down to 0x81 give 78600 to 118600 and codes 0 to 0x7F give 120000 to
        /// 289300, 159 entries. The steps are not whole numbers, so integer division truncates each
        /// value: code 0x9E gives 78600 + 40000/30 = 79933 and code 1 gives 120000 + 169300/127 =
        /// 121333.
        /// </summary>
        void buildVolTable5()
        {
            // Monitor VDDG CCD
            for (int i = 0x9f; i >= (int)0x81; i--)
            {
                // Codes are cast to byte so they compare directly with the byte getVol reads over
                // SMBus.
                vt.Vol5ToSMBVal.Add((byte)(i));
                vt.Vol5.Add(78600 + Math.Abs(((i - 0x9f) * (78600 - 118600) / (0x81 - 0x9f))));
            }
            for (int i = 0x00; i <= (int)0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)(i));
                vt.Vol5.Add(120000 + Math.Abs(((i - 0x00) * (289300 - 120000) / (0x7F - 0))));
            }

        }

        /// <summary>
        /// DRAM: 508 values with no code list, because getVol takes the position straight from
        /// hw_getVRAM. Entry i is ((i-200)*400+90000)*5/3 with integer division: entry 0 is 16666,
        /// entry 200 is 150000 and entry 507 is 354666, about 667 apart.
        /// </summary>
        void buildVolTable6()
        {
            // Monitor DRAM_PG
            long AddNum;

            for (int i = 0; i <= 507; i++)
            {
                AddNum = (((i - 200) * 400 + 90000) * 5) / 3;
                vt.Vol6.Add(AddNum);
            }
        }


        // Build data 
        void buildTable(int Vol)
        {
            int i;

            // Builds the table for one item number; the constructor calls it once for each number
            // 0 to 31 from parallel workers. Voltage tables are built only when SystemInfor gives
            // the item a label, while the ratio, GPU ratio and FSB tables come from this.CPU.
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.SI_GPUEENGINE:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPURATIO:            // CPU Ratio
                    // The CPU ratio builder is told whether the upper-cased SI_SYSMODEL string
                    // equals the fixed model string compared here.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)Mainboard.SYSTEMINFOR.SI_SYSMODEL).ToUpper() == "Z68");
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_BCLKFREQUENCY:           // Base Clock
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVCORE:            // CPU Vcore
                    // Vcore's label is a fixed non-empty string, so its table is always built.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CPUVCORE) != "")
                        buildVolTable1();
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUNBVOL:                //  CPU NB Vol
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CPUNBVOL) != "")
                        buildVolTable2();
                    break;

                case (int)Mainboard.SYSTEMINFOR.SI_VDDP:                    // VDDP
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_VDDP) != "")
                        buildVolTable3();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVDD:            // CPU VDD 
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CPUVDD) != "")
                        buildVolTable4();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDG:                // VDDG 
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_VDDG) != "")
                        buildVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DRAMVOL:         // DRAM Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DRAMVOL) != "")
                        buildVolTable6();
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRVOLTAGE:          // VDD Reference
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDRVOLTAGE) != "")
                        buildRefVolTable();
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRREVOLTAGE:    // VDDR Reference
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDRREVOLTAGE) != "")
                        buildRefVolTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_A_VOLTAGE:       //  DRAM CH_A Reference Vol
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDR_A_VOLTAGE) != "")
                        buildRefVolTable3();
                    break;

                case (int)Mainboard.SYSTEMINFOR.SI_STDDRREF:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_STDDRREF) != "")
                        buildRefVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_SIMULTANEOUSFAN:
                    string sStr;
                    // Fan threshold list: 50 strings from "100 rpm" to "5000 rpm" in steps of 100.
                    for (i = 1; i <= 50; i++)
                    {
                        sStr = (i * 100) + " rpm";
                        csFanThreshold.Add(sStr);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUTHRESHOLD:        // CPU Threshold
                case (int)Mainboard.SYSTEMINFOR.SI_PUMPFANCTL:          // Pump Fan Threshold
                    // The percentage strings 100, 75, 50 and 25 that getVolCount hands out for
                    // every fan item; both fan item numbers listed here append them.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_GPUENGINE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DRAMFREQUENCY:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVTT:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_XMPVERTYPE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_REVISION:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_SYSVOLTAGE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_3VSTBVOLTAGE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_MEMEXTMODE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_B_VOLTAGE:
                    break;

            }
        }

        /// <summary>
        /// VDD reference: codes 254 down to 129 give 124000 to 249000 and codes 0 to 127 give
        /// 250000 to 377000, both in steps of 1000, 254 entries; code 128 has no entry. Example:
        /// code 253 gives 124000 + |(-1)*125000/(-125)| = 125000.
        /// </summary>
        void buildRefVolTable()
        {
            long StartHexVal = 254;
            long StartHexVal2 = 129;

            long StartVol = 124000; // CPU VID [V]

            long EndVol = 250000;// CPU VID [V]


            for (int i = (int)StartHexVal; i >= (int)StartHexVal2; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)(i));
                vt.DDRRef.Add(StartVol + Math.Abs(((i - StartHexVal) * (249000 - StartVol) / (StartHexVal2 - StartHexVal))));
            }
            // The upper run starts from EndVol, 1000 above the lower run's last entry at code 129.
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)(i));
                vt.DDRRef.Add(EndVol + Math.Abs(((i - 0) * (377000 - EndVol) / (127 - 0))));
            }
        }

        /// <summary>
        /// Builds the VDDR and CH_A reference table around half the live CPU VDD value. Below the
        /// midpoint, codes count down from MaxLoopTimes to 1 over 12000 to midpoint minus 500; from
        /// code 128 upward, values climb from the midpoint to 123500, all in steps of 500.
        /// </summary>
        void buildRefVolTable2()
        {
            // Adjust DDR Vddp value follow DRAM voltage
            int Vol = 0;
            // getVol below indexes vt.Vol4, and this builder can run before or alongside the CPU
            // VDD worker, so it builds that table itself; the flag in buildVolTable4 stops the two
            // from both filling it.
            buildVolTable4();
            // bHWAction true forces a real chip read; SI_CPUVDD has a label, so the read happens
            // and Vol receives the position, or -1 for an unmapped code.
            getVol((int)Mainboard.SYSTEMINFOR.SI_CPUVDD, ref Vol, true);
            // Example: chip code 0x10 maps to 120000, giving a midpoint of 60000; an unmapped code
            // falls back to 60000 as well.
            long SMBValue = (Vol >= 0) ? (vt.Vol4[Vol] / 2) : 60000;
            long StartHexVal = 0x1;
            long StartHexVal2 = SMBValue - 500;

            long LowEnd = 128;
            long LowStart = 12000;
            long HighEnd = 123500;
            long HighStart = SMBValue;
            // Clearing first makes the builder repeatable: calling it again after CPU VDD changes
            // replaces the table instead of appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With midpoint 60000: StartHexVal2 is 59500 and (59500-12000)/500 + 1 = 96, so codes
            // 96 down to 1 carry 12000, 12500 and so on up to 59500.
            int MaxLoopTimes = (int)((double)(StartHexVal2 - LowStart) / 500) + 1;
            for (int i = MaxLoopTimes; i >= StartHexVal; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(LowStart + Math.Abs(((i - MaxLoopTimes) * (StartHexVal2 - LowStart) / (StartHexVal - MaxLoopTimes))));
            }
            // With midpoint 60000: (123500-60000)/500 + 128 = 255, so codes 128 to 255 carry 60000
            // to 123500 in steps of 500.
            MaxLoopTimes = (int)((double)(HighEnd - HighStart) / 500) + (int)LowEnd;
            for (int i = (int)LowEnd; i <= MaxLoopTimes; i++)
            {
                // Codes above 254 are stored as 254; with a 60000 midpoint the last two entries
                // share code 254, and getVol's IndexOf returns the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(HighStart + Math.Abs(((i - LowEnd) * (HighEnd - HighStart) / (MaxLoopTimes - LowEnd))));
            }
        }

        /// <summary>
        /// Fixed form of the same layout in DDRRef3: codes 0x60 down to 1 give 12000 to 59500 and
        /// codes 0x80 to 0xFF give 60000 to 123500, all in steps of 500.
        /// </summary>
        void buildRefVolTable3()
        {
            long StartHexVal = 0x60;
            long StartHexVal2 = 0x1;
            long StartVol = 12000;
            long EndVol = 59500;

            long EndHexVal = 0x80;
            long EndHexVal2 = 0xFF;
            long EndVol2 = 60000;
            // Works out to 127*63500/127 + 60000 = 123500, the top of the upper run.
            long Vol1 = (((0xFF - 0x80) * (123500 - 60000)) / (0xFF - 0x80)) + 60000;


            for (int i = (int)StartHexVal; i >= (int)StartHexVal2; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(StartVol + Math.Abs(((i - StartHexVal) * (EndVol - StartVol) / (StartHexVal2 - StartHexVal))));
            }
            for (int i = (int)EndHexVal; i <= (int)EndHexVal2; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(EndVol2 + Math.Abs(((i - EndHexVal) * (Vol1 - EndVol2) / (EndHexVal2 - EndHexVal))));
            }

        }

        void buildRefVolTable5()
        {
        }



        /// <summary>
        /// Writes Vcore position pos to the VOL1 chip. Register 83 gets 90 before the other
        /// accesses and 255 after them. Bit 5 of register 0 is set for a manual position and
        /// cleared for pos 0, the automatic entry, which is the flag getVol tests when reading
        /// back. For pos 0 the code written is 0x58, which the table maps to 100000 (1.0 V);
        /// otherwise Vol1ToSMBVal[pos] is written.
        /// </summary>
        public void SetVCore(int pos)
        {
            // set paging 
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 83, 90);
            // The flag byte is read back first so only bit 5 changes; 0xDF clears that bit and
            // keeps the other seven.
            byte SMBRead = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
            if (pos > 0)
                SMBRead |= 0x20;
            else
                SMBRead &= 0xDF;
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0, SMBRead);
            // set voltage
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[pos]);
            // disable paging 
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 83, 255);
        }

        /// <summary>
        /// Same sequence as SetVCore on the VOL2 chip, with the manual flag in register 32 and the
        /// code in VOL2_PORT; pos 0 writes 0x58, which the NB table maps to 100000.
        /// </summary>
        public void SetNBVol(int pos)
        {
            // set paging 
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 83, 90);
            byte SMBRead = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 32);
            if (pos > 0)
                SMBRead |= 0x20;
            else
                SMBRead &= 0xDF;
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 32, SMBRead);
            // set voltage
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (pos == 0) ? 0x58 : vt.Vol2ToSMBVal[pos]);
            // disable paging 
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 83, 255);
        }

        /// <summary>
        /// Writes position pos of item Vol's list to its regulator; pos must be a valid index for
        /// that list or the indexer throws. Items whose label is empty skip the SMBus write, and
        /// the DRAM and STDDRREF items write nothing.
        /// </summary>
        override public void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVCORE:            // CPU Vcore
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CPUVCORE) != "")
                        {
                            SetVCore(pos);
                            // Marks Vcore as written by this tool, so getVol reads the chip from
                            // then on instead of the BIOS.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUNBVOL:            //  CPU NB Vol
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CPUNBVOL) != "")
                    {
                        SetNBVol(pos);
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.SI_VDDP:                    // VDDP
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_VDDP) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CPUVDD:            // CPU VDD 
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CPUVDD) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_VDDG:                // VDDG 
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_VDDG) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DRAMVOL:         // DRAM Voltage
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDRVOLTAGE:          // VDD Reference
                    // The GPIO call runs before the label test for the three reference items, so
                    // it happens even when the write below is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDRVOLTAGE) != "")
                    {
                        // Code 128 is written as 0; DDRRef codes never include 128, so this item
                        // writes its code as stored.
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                    }
                    break;

                case (int)Mainboard.SYSTEMINFOR.SI_DDRREVOLTAGE:    // VDDR Reference
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Code 128 is the DDRRef2 midpoint and is written as 0, and getVol maps a read
                    // of 0 back to 128, so the midpoint reads back at the same position.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDRREVOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_A_VOLTAGE:       //  DRAM CH_A Reference Vol
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDR_A_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_DDR_B_VOLTAGE:       //  DRAM CH_B Reference Vol
                    // CH_B writes its DDRRef code unchanged to the REFVOL4 chip.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_DDR_B_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_STDDRREF:       
                    break;
                case (int)Mainboard.SYSTEMINFOR.SI_CAB_A23_VOL:         // Vref CA A2 Voltage
                    // Writes through the REFVOL6 address pair using the DDRRef code at pos.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SI_CAB_A23_VOL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns the label or flag string for item info. A non-empty result is also what enables
        /// an item in buildTable, getVol and setVol, so giving an item a label here switches on its
        /// table, hardware read and write; items without a case, or with an empty case, return an
        /// empty string.
        /// </summary>
        override public string SystemInfor(int info, int index = 0)
        {
            string strval = "";

            switch (info)
            {

                case (int)SYSTEMINFOR.SI_SYSCHIPSETLOGO:
                    strval = "AMD";
                    break;
                case (int)SYSTEMINFOR.SI_SYSMODEL:
                    // Both the system model and the CPU model report the board string sMB.
                    strval = sMB;
                    break;
                case (int)SYSTEMINFOR.SI_CPU1LOGO:
                    strval = "AMD";
                    break;
                case (int)SYSTEMINFOR.SI_CPUMODEL:
                    strval = sMB;
                    break;
                case (int)SYSTEMINFOR.SI_MONITORLOGO:
                    strval = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SI_SUPERIOMODEL:
                    // The monitor chip model comes from GetSuperIO rather than a fixed string.
                    strval = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.SI_CPURATIO:

                    // The ratio item is offered only when cs_OS names one of the two 64-bit
                    // systems tested and neither the first CPU-name string nor the board-name
                    // string tested here matches.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        strval = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.SI_GPUENGINE:
                    break;
                case (int)SYSTEMINFOR.SI_DRAMFREQUENCY:
                    break;
                case (int)SYSTEMINFOR.SI_BCLKFREQUENCY:
                    break;
                case (int)SYSTEMINFOR.SI_CPUVCORE_USED:
                    break;
                case (int)SYSTEMINFOR.SI_CPUNB_USED:
                    break;

                case (int)SYSTEMINFOR.SI_CPUVCORE:
                    strval = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.SI_CPUNBVOL:
                    strval = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.SI_VDDP:
                    // VDDP has a label, and so a table and hardware access, only for the three
                    // CPU-name matches tested.
                    strval = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")
                           || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                           || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SI_CPUVDD:
                    // SI_CPUVDD carries the DRAM voltage label, so the CPU VDD table, reads and
                    // writes are presented to the user as DRAM voltage.
                    strval = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.SI_VDDG:
                    break;
                case (int)SYSTEMINFOR.SI_DRAMVOL:
                    break;
                case (int)SYSTEMINFOR.SI_MEMEXTMODE:
                    strval = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.SI_DDRVOLTAGE:
                    strval = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.SI_DDRREVOLTAGE:
                    strval = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.SI_DDR_A_VOLTAGE:
                    strval = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.SI_DDR_B_VOLTAGE: break;
                case (int)SYSTEMINFOR.SI_STDDRREF: break;
                case (int)SYSTEMINFOR.SI_CAB_A23_VOL: break;

                case (int)SYSTEMINFOR.SI_HW_VOLTAGE6: break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE7:
                    // The sensor reading on channel 141, doubled in getVol, also carries the DRAM
                    // voltage label.
                    strval = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE8: break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE9:
                    strval = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")
                           || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                           || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE10: break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE11: break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE12: break;

                case (int)SYSTEMINFOR.SI_SIMULTANEOUSFAN:break;
                case (int)SYSTEMINFOR.SI_CPUTHRESHOLD:
                    strval = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SI_PUMPFANCTL:
                    strval = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.SI_FANTHRESHOLD1:
                    {

                        strval = "SYS fan 1";


                    }
                    break;
                case (int)SYSTEMINFOR.SI_FANTHRESHOLD2:
                    {
                        strval = "SYS fan 2";
                    }
                    break;
                case (int)SYSTEMINFOR.SI_FANTHRESHOLD3:
                    {
                        strval = "SYS fan 3";
                    }
                    break;
                case (int)SYSTEMINFOR.SI_FANTHRESHOLD4:
                    {
                        strval = "SYS fan 4";
                    }
                    break;
                case (int)SYSTEMINFOR.SI_NOZZLEFANCTL: break;

                // Flag items use "1" for supported and an empty string for not supported.
                case (int)SYSTEMINFOR.SI_OCPROFILE: strval = "1"; break;
                case (int)SYSTEMINFOR.SI_LOCKFREQUENCY: strval = "1"; break;
                // RAM timing is hidden when either the board-name string or the first CPU-name
                // string matches.
                case (int)SYSTEMINFOR.SI_RAMTIMING: strval = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1"; break;
                case (int)SYSTEMINFOR.SI_X15G2_SUPPORT: break;

                case (int)SYSTEMINFOR.SI_CPUTHRESHOLD2: strval = "CPU"; break;
                case (int)SYSTEMINFOR.SI_T_VRMS: break;
                case (int)SYSTEMINFOR.SI_CPUTHRESHOLD2_OCTOOL: strval = "System"; break;
                case (int)SYSTEMINFOR.SI_WARNING: strval = ""; break;

                case (int)SYSTEMINFOR.SI_INSTLOGO: strval = "Intel"; break;
                case (int)SYSTEMINFOR.SI_INSTCONNECT: break;
                case (int)SYSTEMINFOR.SI_REALLOGO: strval = "Realtek"; break;

                case (int)SYSTEMINFOR.SI_DDR3200: strval = "1"; break;
                case (int)SYSTEMINFOR.SI_NEW_SUPPORT: {
                        // Only bit 7 of the get_NewBios value is tested; Convert.ToByte throws if
                        // that value does not fit in a byte.
                        byte val1 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        strval = ((val1 >> 7) == 1) ? "1" : "";
                    }
                    break;
                case (int)SYSTEMINFOR.SI_NEW_FLAG_SUPPORT: {
                        // Only bit 6 of the get_NewFlag value decides the flag, after masking with
                        // 0x40.
                        byte val1 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        val1 &= 0x40;
                        strval = ((val1 >> 6) == 1) ? "1" : "";
                    }
                    break;

                // No Use table
                case (int)SYSTEMINFOR.SI_CPUVTT: break;
                case (int)SYSTEMINFOR.SI_XMPVERTYPE: break;
                case (int)SYSTEMINFOR.SI_REVISION: break;
                case (int)SYSTEMINFOR.SI_SYSVOLTAGE: break;
                case (int)SYSTEMINFOR.SI_3VSTBVOLTAGE: break;
                case (int)SYSTEMINFOR.SI_MVDDG_DRAM_VOL: break;
                case (int)SYSTEMINFOR.SI_CAB_B23_VOL: break;
                case (int)SYSTEMINFOR.SI_CAB_UNION: break;
                case (int)SYSTEMINFOR.SI_CPUVDDR: break;
                case (int)SYSTEMINFOR.SI_DIMMSIMGPRO: break;
                case (int)SYSTEMINFOR.SI_BIOSREVISION: break;
                case (int)SYSTEMINFOR.SI_BIOSRELEASEDATE: break;
                case (int)SYSTEMINFOR.SI_ECREVISION: break;
                case (int)SYSTEMINFOR.SI_CPUBASEVCORE: break;
                case (int)SYSTEMINFOR.SI_CPUOCVCORE: break;
                case (int)SYSTEMINFOR.SI_CPUBASENBVCORE: break;
                case (int)SYSTEMINFOR.SI_CPUOCNBVCORE: break;
                case (int)SYSTEMINFOR.SI_VT: break;
                case (int)SYSTEMINFOR.SI_POWERONTIME: break;
                case (int)SYSTEMINFOR.SI_ENHANCEDGRAPHICS: break;
                case (int)SYSTEMINFOR.SI_OCGENIETUNE: break;
                case (int)SYSTEMINFOR.SI_PHYSCALMEMORY: break;
                case (int)SYSTEMINFOR.SI_NBVCORE: break;
                case (int)SYSTEMINFOR.SI_DRAMFREQUENCY2: break;
                case (int)SYSTEMINFOR.SI_CELERATYLIMIT: break;
                case (int)SYSTEMINFOR.SI_FSB_400: break;
                case (int)SYSTEMINFOR.SI_FSB_533: break;
                case (int)SYSTEMINFOR.SI_FSB_800: break;
                case (int)SYSTEMINFOR.SI_CPUENGINE: break;
                case (int)SYSTEMINFOR.SI_ECO_MODE: break;
          
            }

            return strval;
        }

        /// <summary>
        /// Localized display names for overclocking items, taken from application resources;
        /// FindResource throws if a key is missing, and the string cast throws if the resource is
        /// not a string. An empty string marks an item with no display name.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strval = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.SI_CPUVCORE:
                    strval = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.SI_CPUNBVOL:
                    strval = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.SI_VDDP:
                    // Uses the same three CPU-name tests as SystemInfor, so the VDDP name appears
                    // exactly when that item is enabled.
                    strval = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ?
                        (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.SI_CPUVDD:
                    strval = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.SI_VDDG:
                    break;
                case (int)SYSTEMINFOR.SI_DRAMVOL:
                    break;
                case (int)SYSTEMINFOR.SI_DDRVOLTAGE:
                    strval = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)SYSTEMINFOR.SI_DDRREVOLTAGE:
                    strval = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)SYSTEMINFOR.SI_DDR_A_VOLTAGE:
                    strval = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)SYSTEMINFOR.SI_DDR_B_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SI_STDDRREF:
                    break;
                case (int)SYSTEMINFOR.SI_CAB_A23_VOL:
                    break;
                case (int)SYSTEMINFOR.SI_MVDDG_DRAM_VOL:
                    break;

                case (int)SYSTEMINFOR.SI_HW_VOLTAGE6:
                    break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE7:
                    strval = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE8:
                    break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE9:
                    strval = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ?
                        (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE10:
                    break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE11:
                    break;
                case (int)SYSTEMINFOR.SI_HW_VOLTAGE12:
                    break;

                case (int)SYSTEMINFOR.SI_CPUTHRESHOLD:
                    strval = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SI_PUMPFANCTL:
                    strval = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.SI_FANTHRESHOLD1:
                    strval = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SI_FANTHRESHOLD2:
                    strval = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SI_FANTHRESHOLD3:
                    strval = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SI_FANTHRESHOLD4:
                    strval = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.SI_NOZZLEFANCTL:
                    break;

                case (int)SYSTEMINFOR.SI_CPUTHRESHOLD2:
                    strval = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.SI_T_VRMS:
                    break;
                case (int)SYSTEMINFOR.SI_CPUTHRESHOLD2_OCTOOL:
                    strval = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.SI_WARNING:
                    break;
            }

            return strval;
        }
    }
}
