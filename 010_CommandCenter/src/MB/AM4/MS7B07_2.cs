/*
 * Specializes the Mainboard base class for one board. It builds lookup tables that pair SMBus
 * register codes with voltages in units of 0.00001 V, reads current settings back from SMBus
 * registers, BIOS setup data, PCI configuration space, SMU registers and Super I/O sensors, and
 * writes new settings by table position. The constructor fills the tables once, in parallel,
 * through buildTable. getVolCount turns a table into display strings, getVol maps a register
 * reading back to a table position, and setVol writes the register code stored at a chosen
 * position. SystemInfor acts as the feature switch: most paths build, read or write an item only
 * when it returns a non-empty string for that index. The shared vt tables, the cached m_ fields
 * and the VOL/CPU flag in the INI file are the state these methods pass between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Items are addressed by integer indexes that every method below shares. For example, 6 is the
    /// CPU core voltage, 9 the DRAM voltage and 17-22 the reference voltages, as the case labels
    /// show. A position returned for one item is an index into that item's vt list.
    /// </summary>
    class MS7B07_2 : Mainboard
    {
        /// <summary>
        /// Pairs each adjustable item with an SMBus slave address and register (port). The same
        /// pairs appear as literals in getVol and setVol: VOL1 0x40/0x13 is the CPU core register,
        /// VOL2 0x40/0x32 NB/SOC, VOL4 0x26/0x03 DRAM and REFVOL1 0x22/0x02 DDR_REF. C# allows enum
        /// members to share a value, which is why slave numbers repeat.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x40, VOL1_PORT = 0x13,
            VOL2_SLV = 0x40, VOL2_PORT = 0x32,
            VOL3_SLV = 0x26, VOL3_PORT = 0x01,
            VOL4_SLV = 0x26, VOL4_PORT = 0x03,
            VOL5_SLV = 0x50, VOL5_PORT = 0x02,
            VOL6_SLV = 0xFF, VOL6_PORT = 0xFF,
            REFVOL1_SLV = 0x22, REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x22, REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x24, REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x24, REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x20, REFVOL5_PORT = 0x03,
            /// <summary>
            /// 0xFF/0xFF is the same pair that case 22 of getVol and setVol addresses.
            /// </summary>
            REFVOL6_SLV = 0xFF, REFVOL6_PORT = 0xFF,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A, REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26, REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Warning limits in the same 0.00001 V units as the voltage tables (145000 = 1.45 V); FSB
        /// is compared against FSB table entries as plain numbers. IsWarningLevel and
        /// getWarningLevel repeat these numbers as literals, so a limit changed here must also be
        /// changed there.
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
            /// <summary>
            /// C# has no octal literals, so the leading zero is ignored: 081000 is 81000, i.e. 0.81
            /// V.
            /// </summary>
            RefVol2_Upper = 081000,
            RefVol2_Lower = 0000,
            RefVol3_Upper = 081000,
            RefVol3_Lower = 0000,
            RefVol4_Upper = 131000,
            RefVol4_Lower = 0000,
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0000,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0000,
            RefVol7_Upper = 121000,
            RefVol7_Lower = 0000,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0000,
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0000,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0000
        };

        /// <summary>
        /// Text that getVol case 1 uses in place of the text returned by getCMOSFunc. When it is
        /// empty and the SMU branch is not taken, that case falls through to the
        /// integrated-graphics frequency query.
        /// </summary>
        private String GPUEngine = "";
        ///////////////////////////////////////////////////////////////

        public MS7B07_2()
            : base()
        { 
            Byte bVal = 0;

            // This INI file holds the VOL/CPU flag that setVol writes and that getVol case 6 reads
            // to choose its source.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Builds tables 0-31 concurrently, so their order is not fixed. This works because
            // each index in that range fills a different vt list, or nothing. A new case that
            // shares a list with another case in this range would have two threads appending to it
            // at once. Indexes above 31, such as the fan lists 33, 59 and 60, are not built by
            // this loop.
            Parallel.For(0, 32, (int i) =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i)), false);
                buildTable(i);
            });

            // Reads the CPU fan mode for bank nCPUFan_Bank from the Super I/O after the tables are
            // built.
            bVal = (Byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0x00);

            // Only the low nibble is tested. Codes other than 0x02 and 0x08 leave nCPUtemp at
            // whatever the base class set.
            switch( bVal & 0x0F )
            { 
                case 0x02:
                    nCPUtemp = 145;
                    break;

                case 0x08:
                    nCPUtemp = 9;
                    break;
            }


        }

        /// <summary>
        /// Returns the memory frequency as a whole number and passes the chosen ratio back through
        /// ratio. Ratios on the 100-step scale use ratio × 2 × blck. The 133.33-step scale uses
        /// (ratio × 2 × 13333 + 5) × blck / 10000, truncated. The code selecting the ratio comes
        /// from PCI configuration space on Bristol CPUs and from SMU registers otherwise.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int nFrequency = 0;
            UInt32[] eax_reg;
            int nFlag = 0;
            UInt32 uRet = 0;
            UInt32 uRet1 = 0;

            // Bristol path: check the CPUID signature, then read the memory clock code from PCI
            // configuration space.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                eax_reg = new UInt32[4];
                // CPUID leaf 1 returns the signature in EAX. Masking with 0xFF0FF0 keeps the
                // model, family and low extended model/family bits and drops the stepping, so
                // every stepping of a part matches the same constant.
                Class_MSICPUService.CPUID(ref eax_reg, 0x01);
                nFlag = 0;
                UInt32 uTmps = 0;
                if (eax_reg != null)
                    uTmps = (UInt32)(eax_reg[0] & 0xFF0FF0);
                // Of the four flags, only nFlag 2 changes anything below: it selects register 404
                // instead of 148 for the retry read.
                if (uTmps == 0x610F00)
                    nFlag = 1;
                else if (uTmps == 0x610F30)
                    nFlag = 2;
                else if (uTmps == 0x630F00 || uTmps == 0x630F80)
                    nFlag = 3;
                else if (uTmps == 0x700F00)

                    nFlag = 4;

                // Clears the low three bits of the register at 0x100 + 12 and writes it back
                // before the code at 148 is read, so that read sees the register with those bits
                // cleared.
                uRet = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x100 + 12, false);
                uRet &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x100 + 12, uRet, false);
                uRet1 = 0;
                uRet1 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                // Only the low five bits form the code matched below, so codes range 0-31.
                uRet1 &= 0x1F;
                // A zero code triggers one retry. The low bits are set to 1 for nFlag 2 (then 404
                // is read) or to 3 otherwise (then 148 is read again). The register is rewritten
                // and the new code is masked the same way. A second zero matches no case and
                // returns 0.
                if( uRet1 == 0 )
                {
                    if (nFlag == 2)
                    {
                        uRet |= 1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x100 + 12, uRet, false);
                        uRet1 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 404, false);
                    }
                    else
                    {
                        uRet |= 3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x100 + 12, uRet, false);
                        uRet1 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                    }
                    uRet1 &= 0x1F;
                }

                // This switch has no default, so a code not listed leaves nFrequency at 0 and
                // ratio unchanged.
                try
                {
                    switch ( uRet1 )
                    {

                        case 2:
                            ratio = 1;
                            // The × 10000 and / 10000 cancel, so this is ratio × 2 × blck; with
                            // blck 100 that gives 200 here.
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        // With blck 100: (2.5 × 2 × 13333 + 5) × 100 / 10000 = 666.7, truncated to
                        // 666. Code 18 on the other scale gives 8 × 2 × 100 = 1600.
                        case 4:
                            ratio = 2.5;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 6:
                            ratio = 4;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 10:
                            ratio = 4;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 14:
                            ratio = 5;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 18:
                            ratio = 8;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 22:
                            ratio = 7;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 25:
                            ratio = 10.5;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 26:
                            ratio = 8;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 31:
                            ratio = 12;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    nFrequency = 0;
                }
            }
            else
            {

                // Other CPUs: the code comes from SMU register 0x50200, or from 0x150200 when the
                // first reads zero. Both values are masked to seven bits (0-127).
                uRet1 = 0;
                uRet1 = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7f;
                if (uRet1 == 0)
                    uRet1 = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7f;

                try
                {
                    // Unlisted codes, including a second zero, take the default ratio 8 on the
                    // 133.33 scale: (8 × 2 × 13333 + 5) × 100 / 10000 = 2133.33, giving 2133 at
                    // blck 100.
                    switch (uRet1)
                    {
                        case 20:
                            ratio = 5;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 24:
                            ratio = 8;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 28:
                            ratio = 7;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 32:
                            ratio = 8;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 36:
                            ratio = 12;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 40:
                            ratio = 10;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        // Quarter ratios keep their fraction. At blck 100, (10.25 × 2 × 13333 + 5)
                        // × 100 / 10000 = 2733.3, giving 2733.
                        case 41:
                            ratio = 10.25;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 42:
                            ratio = 14;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 43:
                            ratio = 10.75;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 44:
                            ratio = 11;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 45:
                            ratio = 15;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 46:
                            ratio = 11.5;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 47:
                            ratio = 11.75;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 48:
                            ratio = 16;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 49:
                            ratio = 12.25;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 50:
                            ratio = 12.5;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 51:
                            ratio = 17;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 52:
                            ratio = 13;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 53:
                            ratio = 13.25;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 54:
                            ratio = 18;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 55:
                            ratio = 13.75;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 56:
                            ratio = 14;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 57:
                            ratio = 19;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 58:
                            ratio = 14.5;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 59:
                            ratio = 14.75;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 60:
                            ratio = 20;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 61:
                            ratio = 15.25;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 62:
                            ratio = 15.5;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;

                        case 63:
                            ratio = 21;
                            nFrequency = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        default:
                            ratio = 8;
                            nFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    nFrequency = 0;
                }
            }

            // The return type is float, but the value was already truncated to an int.
            return nFrequency;
          }


        /// <summary>
        /// Replaces csItem's contents with display strings for item Vol's table and returns the
        /// table length. Strings follow table order, so position i in csItem is the pos index that
        /// getVol, setVol, IsWarningLevel and getVolDefault use. Voltages appear in volts with four
        /// decimals (145000 → "1.4500"); the -1 entry appears as the localized Auto text.
        /// </summary>
        public override int getVolCount(int Vol, ref List<String> csItem)
        {
            csItem.Clear();
            int nItemCount = 0;

            string sTemp;

            switch (Vol)
            {
                case 0://GPU Ratio
                    // GPU ratios are shown with one decimal, CPU multipliers with two.
                    nItemCount = vt.GPURatio.Count();

                    for (int i = 0; i < nItemCount; i++)
                    {
                        sTemp = String.Format("{0:0.0}", vt.GPURatio[i]);
                        // Insert at i on the just-cleared list appends in order, the same as Add.
                        csItem.Insert(i, sTemp);
                    }
                    break;

                case 4: // CPU Ratio

                    {
                        nItemCount = vt.Multiplier.Count();
                        for (int i = 0; i < nItemCount; i++)
                        {
                            sTemp = String.Format("{0:0.00}", vt.Multiplier[i]);
                            csItem.Insert(i, sTemp);
                        }
                    }
                    break;

                case 5: // FSB
                    {
                        nItemCount = vt.FSB.Count();
                        for (int i = 0; i < nItemCount; i++)
                        {
                            sTemp = String.Format("{0:0.0}", vt.FSB[i]);
                            csItem.Insert(i, sTemp);
                        }
                    }
                    break;

                case 6: // CPU
                    {
                        nItemCount = vt.Vol1.Count();
                        for (int i = 0; i < nItemCount; i++)
                        {
                            // buildVolTable1 puts -1 at index 0 to stand for Auto. It is shown as
                            // the m_Auto resource string; FindResource throws if that key is
                            // missing.
                            if (vt.Vol1[i] == -1)
                                sTemp = String.Format((String)App.Current.FindResource("m_Auto"));
                            else
                                sTemp = String.Format("{0:0.0000}", (double)(vt.Vol1[i]) / 100000);

                            csItem.Insert(i, sTemp);
                        }
                    }
                    break;

                case 7: // CPU NB/SOC
                    {
                        nItemCount = vt.Vol2.Count();
                        for (int i = 0; i < nItemCount; i++)
                        {

                            if (vt.Vol2[i] == -1)
                                sTemp = String.Format((String)App.Current.FindResource("m_Auto"));
                            else
                                sTemp = String.Format("{0:0.0000}", (double)(vt.Vol2[i]) / 100000);
                            csItem.Insert(i, sTemp);
                        }
                    }
                    break;

                case 8: // CPU VDDP/Cldo0 
                    {
                        nItemCount = vt.Vol3.Count();
                        for (int i = 0; i < nItemCount; i++)
                        {
                            // Unlike Vol1 and Vol2, buildVolTable3 adds no -1 entry, so every row
                            // here is a voltage.
                            sTemp = String.Format("{0:0.0000}", (double)(vt.Vol3[i]) / 100000);
                            csItem.Insert(i, sTemp);
                        }
                    }
                    break;

                case 9: // DRAM 
                    {
                        nItemCount = vt.Vol4.Count();
                        for (int i = 0; i < nItemCount; i++)
                        {
                            sTemp = String.Format("{0:0.0000}", (double)(vt.Vol4[i]) / 100000);
                            csItem.Insert(i, sTemp);
                        }
                    }
                    break;

                case 10: // GPU
                    {
                        nItemCount = vt.Vol5.Count();
                        for (int i = 0; i < nItemCount; i++)
                        {
                            sTemp = String.Format("{0:0.0000}", (double)(vt.Vol5[i]) / 100000);
                            csItem.Insert(i, sTemp);
                        }
                    }
                    break;

                case 11: // GPU VCC
                    {
                        nItemCount = vt.Vol6.Count();
                        for (int i = 0; i < nItemCount; i++)
                        {
                            sTemp = String.Format("{0:0.0000}", (double)(vt.Vol6[i]) / 100000);
                            csItem.Insert(i, sTemp);
                        }
                    }
                    break;

                // These reference items share the one DDRRef table, so a given position is the
                // same voltage for each of them.
                case 17:// DDR Ref
                case 18:
                case 19:
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    {
                        nItemCount = vt.DDRRef.Count();
                        for (int i = 0; i < nItemCount; i++)
                        {
                            sTemp = String.Format("{0:0.0000}", (double)(vt.DDRRef[i]) / 100000);
                            csItem.Insert(i, sTemp);
                        }
                    }
                    break;

                case 21: // GPUDDR_REF
                    {
                        nItemCount = vt.DDRRef5.Count();
                        for (int i = 0; i < nItemCount; i++)
                        {
                            // DDRRef5 entries of -1 are also shown as Auto, as with Vol1 and Vol2.
                            if (vt.DDRRef5[i] == -1)
                                sTemp = String.Format((String)App.Current.FindResource("m_Auto"));
                            else
                                sTemp = String.Format("{0:0.0000}", (double)(vt.DDRRef5[i]) / 100000);

                            csItem.Insert(i, sTemp);
                        }
                    }
                    break;

                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    {
                        // For fan items nItemCount is not set, so the returned count stays 0; the
                        // csFanCtl strings reach the caller only through csItem.
                        for (int i = 0; i < csFanCtl.Count; i++)
                            csItem.Insert(i, csFanCtl[i]);
                    }
                    break;
                // Indexes 1-3 and 12-16 have no list here; they return 0 and leave csItem empty.
                case 1:
                    break;
                case 2:
                    break;
                case 3:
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
            }

            return nItemCount;
        }

        /// <summary>
        /// Returns item Vol's current value divided by 100000, so table voltages come back in volts
        /// and -1 (Auto) comes back as -0.00001. Hardware is read only when bHWAction is true and
        /// SystemInfor labels the item; otherwise the cached m_ field is returned. When a reading
        /// is looked up, pos1 gets its table index, or -1 if the reading is not in the table, in
        /// which case the cached value is kept.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, Boolean bHWAction = false)
        {
                pos1 = 0;

                Single f_Return = 0;
                Byte bVal = 0;
 

                switch (Vol)
                {
                    case 1: // GPU Frequency
                        // GPU frequency: taken from the SMU when getCMOSFunc(2) returns a value
                        // above 0 other than 0x7F; otherwise from GPUEngine text or the
                        // integrated-graphics query.
                        if (bHWAction && SystemInfor(1, 0) != "")
                        {
                            try
                            {
                               string TempText = "";
                                // The text filled in by getCMOSFunc is replaced by GPUEngine on
                                // the next line, so only the returned nVOL comes from this call.
                                int nVOL = getCMOSFunc(2, ref TempText, false);
                                TempText = GPUEngine;
                                if (nVOL != 0x7F && nVOL > 0 )
                                {
                                    uint[] eax_reg = new uint[4];
                                    Class_MSICPUService.CPUID(ref eax_reg, 0x01);

                                    int nFlag = 0;
                                    uint uTmps = 0;

                                    if (eax_reg != null)
                                    {
                                       uTmps = (uint)(eax_reg[0] & 0xFF0FF0);
                                    }

                                    if (uTmps == 0x610F00)
                                        nFlag = 1;

                                    else if (uTmps == 0x610F30)

                                        nFlag = 2;

                                    else if (uTmps == 0x630F00 || uTmps == 0x630F80)

                                        nFlag = 3;

                                    else if (uTmps == 0x700F00)

                                        nFlag = 4;

                                    uint cnst = 0xC001400C;
                                    // Takes bits 13-18 of SMU register 0xC001400C (0-63), adds 16
                                    // and multiplies by getCPUClock(true) to get avgiGPUFreq.
                                    uint dataOut = (Class_MSICPUService.READ_SMU(cnst, 0) >> 13) & 63;
                                    float avgiGPUFreq = (dataOut + 16) * (float)getCPUClock(true);
                                    uint gpuFID = 0;
                                    gpuFID = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;



                                    // Rounds avgiGPUFreq × 100 / (nVOL × 25) to the nearest whole
                                    // number with integer math. Example: avgiGPUFreq 3300 and nVOL
                                    // 7 give 33000000 / 175 = 188571. The remainder 71 is at least
                                    // 50, so 100 is added, and / 100 yields 1886. The cast to int
                                    // happens before the × 10000.
                                    int test = (int)avgiGPUFreq * 10000 / (nVOL * 25);
                                    if ((test % 100) >= 50)
                                        test = test + 100;
                                    test = test / 100;

                                    m_GPUFrequency = test * VOLT_UNIT;


                                }
                                else if (!TempText.Equals(((String)App.Current.FindResource("m_Auto"))) && !string.IsNullOrEmpty(TempText))
                                {
                                    TempText = TempText.Replace("MHz", "");
                                    // Text such as "1200MHz" becomes 1200 × 100000, which the
                                    // final division by 100000 turns back into 1200.
                                    m_GPUFrequency = float.Parse(TempText) * 100000;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                            }
                            catch
                            {
                                // Any exception in this block zeroes the cached frequency, so the
                                // method returns 0 for item 1.
                                m_GPUFrequency = 0;
                            }
                        }
                        f_Return = m_GPUFrequency;
                        break;

                    case 6: // CPU Core Voltage
                        if (bHWAction && SystemInfor(6, 0) != "")
                        {
                            // Until setVol has set VOL/CPU to "on", the core value comes from BIOS
                            // setup data, and only on Raven-capable systems. After that it is read
                            // back from SMBus slave 0x40.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // Records whether this call does the BIOS read. bFirstGetVol is
                                // cleared below, but the × 10 retry further down depends on it.
                                bool bBIOSRead = bFirstGetVol;
                                if (MOTHERBOARD_VARIABLE.bSupportRaven)
                                {
                                    if (bFirstGetVol)
                                    {

                                        List<string> cs_Item = new List<string>();
                                        Boolean bAuto1 = false, bAuto2 = false, bAuto3 = false;
                                        Boolean bManualOn = false, bManual1 = false, bManual2 = false, bManual3 = false;
                                        string csVol1 = "0", csVol2 = "0", csVol3 = "0";
                                        string csVol4 = "0", csVol5 = "0", csVol6 = "0", csVol7 = "0";

                                        // The first query of the Override setting sets bManualOn.
                                        // In manual mode values 2-4 of that setting are read;
                                        // otherwise values 1-3 of the plain CPU Core Voltage
                                        // setting. Thread.CurrentThread.Join(ms) on the calling
                                        // thread waits that long, spacing the BIOS queries.
                                        csVol4 = Class_MSIBIOSDataService.GetBIOSC(ref cs_Item, "Override CPU Core Voltage", "Overclocking", ref bManualOn, "", "", 1);
                                        Thread.CurrentThread.Join(50);

                                        if (bManualOn)
                                        {
                                            /*Read boot value and string.*/
                                            csVol5 = Class_MSIBIOSDataService.GetBIOSC(ref cs_Item, "Override CPU Core Voltage", "Overclocking", ref bManual1, "false", "false", 2);
                                            Thread.CurrentThread.Join(50);
                                            csVol6 = Class_MSIBIOSDataService.GetBIOSC(ref cs_Item, "Override CPU Core Voltage", "Overclocking", ref bManual2, "false", "false", 3);
                                            Thread.CurrentThread.Join(50);
                                            csVol7 = Class_MSIBIOSDataService.GetBIOSC(ref cs_Item, "Override CPU Core Voltage", "Overclocking", ref bManual3, "false", "false", 4);
                                        }
                                        else
                                        {
                                            csVol1 = Class_MSIBIOSDataService.GetBIOSC(ref cs_Item, "CPU Core Voltage", "Overclocking", ref bAuto1, "", "", 1);
                                            Thread.CurrentThread.Join(100);
                                            csVol2 = Class_MSIBIOSDataService.GetBIOSC(ref cs_Item, "CPU Core Voltage", "Overclocking", ref bAuto2, "false", "false", 2);
                                            Thread.CurrentThread.Join(100);
                                            csVol3 = Class_MSIBIOSDataService.GetBIOSC(ref cs_Item, "CPU Core Voltage", "Overclocking", ref bAuto3, "false", "false", 3);
                                            Thread.CurrentThread.Join(100);
                                        }

                                        // If any query set its flag, the first string among
                                        // csVol1-csVol7 that is neither "0" nor "Auto" is
                                        // converted and multiplied by 10. Unread strings keep
                                        // their "0" start value and are skipped, so this order
                                        // decides which value wins. No usable string gives 0.
                                        if (bAuto1 || bAuto2 || bAuto3 || bManualOn || bManual1 || bManual2 || bManual3)
                                        {
                                            if (!csVol1.Equals("0") && !csVol1.Equals("Auto"))
                                                m_Vol1 = (long)Class_LogMessage.StringToInt(csVol1) * 10;
                                            else if (!csVol2.Equals("0") && !csVol2.Equals("Auto"))
                                                m_Vol1 = (long)Class_LogMessage.StringToInt(csVol2) * 10;
                                            else if (!csVol3.Equals("0") && !csVol3.Equals("Auto"))
                                                m_Vol1 = (long)Class_LogMessage.StringToInt(csVol3) * 10;
                                            else if (!csVol4.Equals("0") && !csVol4.Equals("Auto"))
                                                m_Vol1 = (long)Class_LogMessage.StringToInt(csVol4) * 10;
                                            else if (!csVol5.Equals("0") && !csVol5.Equals("Auto"))
                                                m_Vol1 = (long)Class_LogMessage.StringToInt(csVol5) * 10;
                                            else if (!csVol6.Equals("0") && !csVol6.Equals("Auto"))
                                                m_Vol1 = (long)Class_LogMessage.StringToInt(csVol6) * 10;
                                            else if (!csVol7.Equals("0") && !csVol7.Equals("Auto"))
                                                m_Vol1 = (long)Class_LogMessage.StringToInt(csVol7) * 10;
                                            else
                                                m_Vol1 = 0;
                                        }
                                        else
                                            m_Vol1 = 0;
                                        // Once cleared, later calls keep the cached m_Vol1 and do
                                        // not query the BIOS again.
                                        bFirstGetVol = false;
                                    }
                                }
                                else
                                    m_Vol1 = -1;

                                // A BIOS value not found in Vol1 gets one more × 10. If
                                // StringToInt gives 1350, 13500 is not in the table but 135000 is,
                                // at index 37 (code 0x20). The retry runs only on the call that
                                // read the BIOS.
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                                {
                                    m_Vol1 *= 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                            else
                            {
                                // Bit 5 of register 0 is the bit that SetVCore sets for any pos
                                // above 0 and clears for pos 0. When it is clear, the value is
                                // reported as Auto (-1) at index 0.
                                bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0));
                                if (((bVal & 0x20) >> 5) == 1)
                                {
                                    bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                    // Maps the register code back through Vol1ToSMBVal. Both lists
                                    // were filled in lockstep, so the same index selects the
                                    // voltage.
                                    pos1 = vt.Vol1ToSMBVal.IndexOf(bVal);

                                    if ((pos1 >= 0) && (pos1 < vt.Vol1.Count()))
                                        m_Vol1 = vt.Vol1.ElementAt(pos1);
                                }
                                else
                                {
                                    m_Vol1 = -1;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                        }
                        f_Return = m_Vol1;
                        break;

                    case 7: // CPU NB/SOC Voltage

                        if (bHWAction && SystemInfor(7, 0) != "")
                        {
                            // Same scheme as the core voltage, on registers 0x20 and 0x32 written
                            // by SetNBVol. The else branch leaves pos1 at 0, which is the -1 entry
                            // of Vol2.
                            bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                            if (((bVal & 0x20) >> 5) == 1)
                            {
                                bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                                pos1 = vt.Vol2ToSMBVal.IndexOf(bVal);

                                if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                                    m_Vol2 = vt.Vol2.ElementAt(pos1);
                            }
                            else
                                m_Vol2 = -1;
                        }
                        f_Return = m_Vol2;
                        break;

                    case 8: // CPU VDDP voltage

                        if (bHWAction && SystemInfor(8, 0) != "")
                        {
                            // A zero reading is treated as 0x80 because 0 is not in Vol3ToSMBVal.
                            // 0x80 is the first code of its upper segment (105000, or 90000 on
                            // Raven/Picasso), and getVolDefault uses the same 0x80 as the default.
                            bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));

                            if (bVal == 0)
                            {
                                bVal = 0x80;
                            }

                            pos1 = vt.Vol3ToSMBVal.IndexOf(bVal);
                            if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                              m_Vol3 = vt.Vol3.ElementAt(pos1);
                        }
                        f_Return = m_Vol3;
                        break;

                    case 9: // DRAM Voltage

                        if (bHWAction && SystemInfor(9, 0) != "")
                        {
                            // 0x80 is not a code in Vol4ToSMBVal, so a 0x80 reading is treated as
                            // 0, the first code of the upper segment (136000, 1.36 V).
                            bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                            if (bVal == 0x80)
                            {
                                bVal = 0;
                            }
                            pos1 = vt.Vol4ToSMBVal.IndexOf(bVal);
                            if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                                m_Vol4 = vt.Vol4.ElementAt(pos1);
                        }
                        f_Return = m_Vol4;
                        break;

                    case 10:// NB
                    if (bHWAction && SystemInfor(10, 0) != "")
                    {
                        // Same rule for Vol5: a 0x80 reading becomes code 0, which maps to 120000
                        // at index 31.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x2));
                        if (bVal == 0x80)
                        {
                            bVal = 0;
                        }
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bVal);
                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                            m_Vol5 = vt.Vol5.ElementAt(pos1);
                    }
                    f_Return = m_Vol5;
                    break;

                    case 11:// VRAM
                    if (bHWAction && SystemInfor(11, 0) != "")
                    {
                        // hw_getVRAM's result is used directly as the Vol6 index; index 200 holds
                        // 150000 (1.5 V).
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                            m_Vol6 = vt.Vol6.ElementAt(pos1);
                    }
                    f_Return = m_Vol6;
                    break;

                    case 17:// DDR_REF
                    if (bHWAction && SystemInfor(17, 0) != "")
                    {
                        // 0x40 lies between the two DDRRef code ranges (0x00-0x3F and 0x41-0x4F).
                        // It is treated as 0, which maps to 75000 at index 63.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 2));
                        if (bVal == 0x40)
                        {
                            bVal = 0;
                        }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef.ElementAt(pos1);
                    }
                    f_Return = m_RefVol1;
                    break;

                    case 18:// DDR_B_REF
                    if (bHWAction && SystemInfor(18, 0) != "")
                    {
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 3));
                        if (bVal == 0x40)
                        {
                            bVal = 0;
                        }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol2 = vt.DDRRef.ElementAt(pos1);
                    }
                    f_Return = m_RefVol2;
                    break;

                    case 19:// MC_REF 
                    if (bHWAction && SystemInfor(19, 0) != "")
                    {
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 1));
                        if (bVal == 0x40)
                        {
                            bVal = 0;
                        }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol3 = vt.DDRRef.ElementAt(pos1);
                    }
                    f_Return = m_RefVol3;
                    break;

                    case 20:// SR_REF 
                    if (bHWAction && SystemInfor(20, 0) != "")
                    {
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 2));
                        if (bVal == 0x40)
                        {
                            bVal = 0;
                        }

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol4 = vt.DDRRef.ElementAt(pos1);
                    }
                    f_Return = m_RefVol4;
                    break;

                    case 21:// GPUDDR_REF
                    // No read is made for GPUDDR_REF; the cached m_RefVol5 is returned as it is.
                    if (bHWAction && SystemInfor(21, 0) != "")
                    {
                    }
                    f_Return = m_RefVol5;
                    break;

                    case 22:// DDR_REF_VREF 
                    if (bHWAction && SystemInfor(22, 0) != "")
                    {
                        // SystemInfor(22) returns an empty string in this class, so this read is
                        // skipped.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (bVal == 0x40)
                        {
                            bVal = 0;
                        }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol6 = vt.DDRRef.ElementAt(pos1);
                    }
                    f_Return = m_RefVol6;
                    break;
                    case 42: // Hardware current CPU core volt
                    if (bHWAction && SystemInfor(42, 0) != "")
                    {
                        // Sensor readings are scaled by 100 before the shared / 100000, so the
                        // result is the raw reading divided by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    f_Return = m_HWVol1 * 100;
                    break;

                    case 43: // Hardware current DRAM volt
                    if (bHWAction && SystemInfor(43, 0) != "")
                    {
                        // Retries while the reading is zero or negative, up to seven reads in all
                        // (acc 0-6), and keeps the last reading. The DRAM reading is doubled
                        // before the check.
                        Int32 acc = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if(acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol2 <= 0);
                    }
                    f_Return = m_HWVol2 * 100;
                    break;

                    case 44: // Hardware current CPU NB
                    if (bHWAction && SystemInfor(44, 0) != "")
                    {
                        Int32 acc = 0;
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
                    f_Return = m_HWVol3 * 100;
                    break;

                    case 45: // Hardware current CPU VDDP
                    if (bHWAction && SystemInfor(45, 0) != "")
                    {
                        Int32 acc = 0;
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
                    f_Return = m_HWVol4 * 100;
                    break;

                    case 46: // Hardware current GPU NB
                    if (bHWAction && SystemInfor(46, 0) != "")
                    {
                        Int32 acc = 0;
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
                    f_Return = m_HWVol5 * 100;
                    break;

                    case 47: // Hardware current SOC
                    if (bHWAction && SystemInfor(47, 0) != "")
                    {
                        Int32 acc = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol6 <= 0);
                    }
                    f_Return = m_HWVol6 * 100;
                    break;

                    case 48: // Hardware current CPU VDDIO
                    if (bHWAction && SystemInfor(48, 0) != "")
                    {
                        Int32 acc = 0;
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
                    f_Return = m_HWVol7 * 100;
                    break;

                    // These indexes have no readback and return 0.
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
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

                }

                // The division applies to every case, including the GPU frequency and the hardware
                // monitor readings.
                return f_Return / 100000;

        }

        /// <summary>
        /// Returns the table position of each item's default, not the voltage, as a Double. It
        /// returns -1 for unlisted indexes or when the default is missing from the table. Defaults
        /// are found by value (DRAM 121000 at index 41, GPU 150000 at index 200), by the -1 Auto
        /// entry (index 0 for CPU and NB/SOC), or by register code (0x80 for VDDP, 0 for NB at 31
        /// and DDR refs at 63).
        /// </summary>
        public override Double getVolDefault(int Vol)
        {
            //  Vol = 4 : CPU Ratio
            //  Vol = 6 : CPU_Vol
            //  Vol = 7 : CPU_NB_Vol
            //  Vol = 8 : CPU_VDDP
            //  Vol = 9 : DRAM
            //  Vol = 10 : NB
            //  Vol = 11 : GPU_Vol
            //  Vol = 17 : DRAM_Ref_Ch
            //  Vol = 18 : CPU_NB_Ref
            //  Vol = 19 : DRAM_Ref_Cfg
            //  Vol = 20 : CPU_NB_Ref_Ch
            //  Vol = 21 : GPUDDR_REF
            //  Vol = 22 : DDR_REF_VTT

            Double nDefaultVol = -1;
            switch (Vol)
            {
                case 4:
                    // Multiplier is searched for the CPU's default ratio; a ratio not in the table
                    // gives -1.
                    nDefaultVol = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;

                case 6: // CPU_Vol
                    nDefaultVol = vt.Vol1.IndexOf(-1);
                    break;

                case 7: // CPU_NB_Vol
                    nDefaultVol = vt.Vol2.IndexOf(-1);
                    break;

                case 8: // CPU_VDDP
                    nDefaultVol = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;

                case 9: // DRAM Voltage
                    nDefaultVol = vt.Vol4.IndexOf(1210 * 100);
                    break;

                case 10: // NB
                    nDefaultVol = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case 11: // GPU_Vol
                    nDefaultVol = vt.Vol6.IndexOf(1500 * 100);
                    break;

                case 17: // DDR_REF_CH_VREF_DQ
                case 18: // CPU_REF_VREF_DQ 
                case 19: // DDR_REF_CFG_CA  
                case 20: // CPU_NB_REF_CH   
                case 22: // DDR_REF_VTT     
                    nDefaultVol = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case 21: // GPUDDR_REF
                    nDefaultVol = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;

            }
            return nDefaultVol;
        }

        /// <summary>
        /// Tells whether the table entry at pos reaches the warning limit for item Vtype; the
        /// limits match VOLTAGE_THRESHOLD. Items 6-9 use &gt;= and the others use &gt;, so 180700
        /// exactly does not warn for item 10. Items 5 and 22 return false for any pos. pos must be
        /// a valid index into the item's table.
        /// </summary>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            //  Vol = 5 : FSB
            //  Vol = 6 : CPU_Vol
            //  Vol = 7 : CPU_NB_Vol
            //  Vol = 8 : CPU_VDDP
            //  Vol = 9 : DRAM
            //  Vol = 10 : NB
            //  Vol = 11 : GPU_Vol
            //  Vol = 17 : DRAM_Ref_Ch
            //  Vol = 18 : CPU_NB_Ref
            //  Vol = 19 : DRAM_Ref_Cfg
            //  Vol = 20 : CPU_NB_Ref_Ch
            //  Vol = 21 : GPUDDR_REF
            //  Vol = 22 : DDR_REF_VTT

            Boolean bTrue = false;

            switch (Vtype)
            {
                case 5: // FSB
                    break;

                case 6: // CPU
                    // With Vol1's 1250 steps, 145000 is at index 45, so positions 45-49 warn.
                    if (vt.Vol1[pos] >= 145000)
                        bTrue = true;
                    break;

                case 7: // CPU NB/SOC
                    if (vt.Vol2[pos] >= 999999)
                        bTrue = true;
                    break;

                case 8: // CPU 10NM Cldo
                    if (vt.Vol3[pos] >= 120000)
                        bTrue = true;
                    break;

                case 9: // DRAM 
                    if (vt.Vol4[pos] >= 146000)
                        bTrue = true;
                    break;

                case 10: // GPU
                    if (vt.Vol5[pos] > 180700)
                        bTrue = true;
                    break;

                case 11: // GPU VCC
                    if (vt.Vol6[pos] > 247100)
                        bTrue = true;
                    break;

                case 17: // DDR REF_CH_VREF_DQ
                case 18: // CPU_NB_REF  CPU RECH_DQ
                case 19: // DRAM_REF_CFG MCREF CFGCA
                case 20: // CPU_NB_REF_CH SRREFCH
                    if (vt.DDRRef[pos] > 990000)
                        bTrue = true;
                    break;

                case 21: // DDR_REF   GPUDDR_REF
                    if (vt.DDRRef5[pos] > 990000)
                        bTrue = true;
                    break;

                case 22:
                    break;
            }

            return bTrue;
        }

        /// <summary>
        /// Gives the position range for Vtype's limits. Each bound is the index of the entry ranked
        /// lowest by GetVoltageDiscount against the limit; OrderBy is stable, so on ties the
        /// earliest entry wins. An empty table makes First() throw InvalidOperationException.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            //  Vol = 5 : FSB
            //  Vol = 6 : CPU_Vol
            //  Vol = 7 : CPU_NB_Vol
            //  Vol = 8 : CPU_VDDP
            //  Vol = 9 : DRAM
            //  Vol = 10 : NB
            //  Vol = 11 : GPU_Vol
            //  Vol = 17 : DRAM_Ref_Ch
            //  Vol = 18 : CPU_NB_Ref
            //  Vol = 19 : DRAM_Ref_Cfg
            //  Vol = 20 : CPU_NB_Ref_Ch
            //  Vol = 21 : GPUDDR_REF
            //  Vol = 22 : DDR_REF_VTT

            switch (Vtype)
            {
                case 5: // FSB
                    // FSB looks for the exact entries 100 and 110 and falls back to the whole
                    // table (0 and Count - 1) when either is missing.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1;
                    break;

                case 6: // CPU
                    {
                        maxIndex = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(145000, p)).First()) > -1 ? vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(145000, p)).First()) : 0;
                        // Only the upper bound is searched here; minIndex 0 is the start of the
                        // table, which for the CPU is the Auto entry.
                        minIndex = 0;
                    }
                    break;
                case 7: // CPU NB/SOC
                    {
                        maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 8: // CPU 10NM Cldo
                    {
                        maxIndex = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First()) > -1 ? vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First()) : 0;
                        minIndex = 0;
                    }
                    break;

                case 9: // DRAM 
                    {
                        maxIndex = vt.Vol4.IndexOf(vt.Vol4.OrderBy(p => GetVoltageDiscount(146000, p)).First()) > -1 ? vt.Vol4.IndexOf(vt.Vol4.OrderBy(p => GetVoltageDiscount(146000, p)).First()) : 0;
                        minIndex = 0;
                    }
                    break;

                case 10: // GPU
                    {
                        maxIndex = vt.Vol5.IndexOf(vt.Vol5.OrderBy(p => GetVoltageDiscount(180700, p)).First()) > -1 ? vt.Vol5.IndexOf(vt.Vol5.OrderBy(p => GetVoltageDiscount(180700, p)).First()) : 0;
                        // Item 10 searches both ends, against 180700 above and 81000 below.
                        minIndex = vt.Vol5.IndexOf(vt.Vol5.OrderBy(p => GetVoltageDiscount(81000, p)).First()) > -1 ? vt.Vol5.IndexOf(vt.Vol5.OrderBy(p => GetVoltageDiscount(81000, p)).First()) : 0;

                    }
                    break;

                case 11: // GPU VCC
                    {
                        maxIndex = vt.Vol6.IndexOf(vt.Vol6.OrderBy(p => GetVoltageDiscount(247100, p)).First()) > -1 ? vt.Vol6.IndexOf(vt.Vol6.OrderBy(p => GetVoltageDiscount(247100, p)).First()) : 0;
                        minIndex = vt.Vol6.IndexOf(vt.Vol6.OrderBy(p => GetVoltageDiscount(110800, p)).First()) > -1 ? vt.Vol6.IndexOf(vt.Vol6.OrderBy(p => GetVoltageDiscount(110800, p)).First()) : 0;
                    }
                    break;

                case 17: // DDR REF_CH_VREF_DQ
                case 18: // CPU_NB_REF  CPU RECH_DQ
                case 19: // DRAM_REF_CFG MCREF CFGCA
                case 20: // CPU_NB_REF_CH SRREFCH
                    {
                        maxIndex = vt.DDRRef.IndexOf(vt.DDRRef.OrderBy(p => GetVoltageDiscount(990000, p)).First()) > -1 ? vt.DDRRef.IndexOf(vt.DDRRef.OrderBy(p => GetVoltageDiscount(990000, p)).First()) : 0;
                        // The reference items use 10000 as the lower limit and 990000 as the upper
                        // limit.
                        minIndex = vt.DDRRef.IndexOf(vt.DDRRef.OrderBy(p => GetVoltageDiscount(10000, p)).First()) > -1 ? vt.DDRRef.IndexOf(vt.DDRRef.OrderBy(p => GetVoltageDiscount(10000, p)).First()) : 0;
                    }
                    break;

                case 21: // DDR_REF   GPUDDR_REF
                    {
                        maxIndex = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First()) > -1 ? vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First()) : 0;
                        minIndex = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First()) > -1 ? vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First()) : 0;
                    }
                    break;

                case 22:
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 and Vol1ToSMBVal in lockstep. Index 0 is Auto (code 0xFF, value -1), then
        /// codes 0x68 down to 0x08 in steps of 2 map linearly onto 90000-150000. Each step adds
        /// 60000 × 2 / 96 = 1250: 0x68 → 90000, 0x66 → 91250, 0x08 → 150000; 50 entries in all.
        /// </summary>
        private void buildVolTable1()// CPU
        {
            long nStart = 0x68L;
            long nEnd = 0x08L;
            long nVolStart = 90000L;
            long nVolEnd = 150000L;

            vt.Vol1ToSMBVal.Add(0xFF);
            vt.Vol1.Add(-1);


            for (int i = (int)nStart; i >= nEnd; i = i - 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // (i - nStart) and (nEnd - nStart) are both non-positive, so the quotient is
                // already non-negative; integer division is exact here because each step is 1250.
                vt.Vol1.Add(nVolStart + Math.Abs((i - nStart) * (nVolEnd - nVolStart) / (nEnd - nStart)));

            }


        }

        /// <summary>
        /// Same layout for CPU NB/SOC: Auto first, then codes 0x68 down to 0x28 by 2, at 1250 per
        /// step from 90000 to 130000; 34 entries.
        /// </summary>
        private void buildVolTable2()// CPU_NB
        {

            vt.Vol2ToSMBVal.Add(0xFF);
            vt.Vol2.Add(-1);


            for (int i = 0x68; i >= 0x28; i = i - 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000L + (Math.Abs((i - (long)0x68) * 40000 / (-64))));
            }


        }

        /// <summary>
        /// Two segments at 1000 per code. Default: codes 20 down to 1 give 85000-104000, then
        /// 0x80-173 give 105000-150000 (66 entries). On Raven/Picasso: codes 5 down to 1 give
        /// 85000-89000, then 0x80-188 give 90000-150000 (also 66 entries). Codes 0 and 21-0x7F are
        /// absent.
        /// </summary>
        private void buildVolTable3()// CPU_VDDP
        {

            long nStart = 20;
            long nEnd = 1;
            long nVolStart = 85000L;
            long nVolEnd = 104000L;

            long nStart1 = 0x80;
            long nEnd1 = 173;
            long nVolStart1 = 105000L;
            long nVolEnd1 = 150000L;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {

                nStart = 5;
                nEnd = 1;
                nVolStart = 85000L;
                nVolEnd = 89000L;

                nStart1 = 0x80;
                nEnd1 = 188;
                nVolStart1 = 90000L;
                nVolEnd1 = 150000L;
            }

            for (int i = (int)nStart; i >= nEnd; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(nVolStart + Math.Abs((i - nStart) * (nVolEnd - nVolStart) / (nEnd - nStart)));
            }

            for (int i = (int)nStart1; i <= nEnd1; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(nVolStart1 + (Math.Abs((i - nStart1)) * (nVolEnd1 - nVolStart1) / (nEnd1 - nStart1)));
            }
        }

        /// <summary>
        /// Codes 0xB8 (184) down to 129 give 80000-135000 at 1000 per code (56 entries), then codes
        /// 0-14 give 136000-150000 (15 entries). 0x80 is not a code, which is why getVol maps a
        /// 0x80 reading to 0.
        /// </summary>
        private void buildVolTable4() // DRAM
        {

            long nStart1 = 0xB8;
            long nEnd1 = 129;
            long nVolStart1 = 80000L;
            long nVolEnd1 = 135000L;

            long nStart2 = 0x0;
            long nEnd2 = 14;
            long nVolStart2 = 136000L;
            long nVolEnd2 = 150000L;

            for (int i = (int)nStart1; i >= nEnd1; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(nVolStart1 + Math.Abs((i - nStart1) * (nVolEnd1 - nVolStart1) / (nEnd1 - nStart1)));
            }

            for (int i = (int)nStart2; i <= nEnd2; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(nVolStart2 + (Math.Abs((i - nStart2)) * (nVolEnd2 - nVolStart2) / (nEnd2 - nStart2)));
            }
        }

        /// <summary>
        /// Codes 0x9F down to 129 spread 40000 over 30 steps with truncation: 158 → 78600 + 1333 =
        /// 79933, 129 → 118600. Codes 0-127 then spread 169300 over 127 steps: 1 → 121333, 127 →
        /// 289300. 159 entries.
        /// </summary>
        private void buildVolTable5()
        {
            long nStart1 = 0x9F;
            long nEnd1 = 129;
            long nVolStart1 = 78600L;
            long nVolEnd1 = 118600L;

            long nStart2 = 0x0;
            long nEnd2 = 127;
            long nVolStart2 = 120000L;
            long nVolEnd2 = 289300L;

            for (int i = (int)nStart1; i >= nEnd1; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(nVolStart1 + Math.Abs((i - nStart1) * (nVolEnd1 - nVolStart1) / (nEnd1 - nStart1)));
            }

            for (int i = (int)nStart2; i <= nEnd2; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(nVolStart2 + (Math.Abs((i - nStart2)) * (nVolEnd2 - nVolStart2) / (nEnd2 - nStart2)));
            }
        }

        /// <summary>
        /// Builds 508 values with no register-code list, since getVol uses hw_getVRAM's result as
        /// the index. The arithmetic is done in long before being stored: i = 0 → 50000 × 5 / 3 =
        /// 16666, i = 200 → 150000, i = 507 → 1064000 / 3 = 354666.
        /// </summary>
        private void buildVolTable6()
        {
            double nTemp;

            for (Int32 i = 0; i < 508; i++)
            {
                nTemp = (90000 + ((i - 200) * 400L)) * 5L / 3L;
                vt.Vol6.Add((long)nTemp);
            }
        }

        /// <summary>
        /// Builds the list for one item index. Voltage tables are built only when SystemInfor
        /// labels the item, so items that this class leaves blank (10, 11, 17, 21) get no table
        /// from here.
        /// </summary>
        private void buildTable(int Vol)
        {
            String s;

            switch (Vol)
            {
                case 0:// GPU Drvier
                    this.CPU.BuildGPURatioTable( ref vt.GPURatio );
                    break;

                case 1:// Dummy
                    break;


                case 2:// Dummy
                    break;


                case 3:// Dummy
                    break;
                    
                
                case 4: // CPU_Ratio
                    // The flag is true when SystemInfor(101), the sMB string, upper-cases to
                    // "Z68".
                    this.CPU.BuildCPURatioTable( ref vt.Multiplier, SystemInfor(101, 0).ToUpper() == "Z68");
                    break;

                case 5:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case 6: // CPU
                    if (SystemInfor(6, 0) != "")
                        buildVolTable1();
                    break;

                case 7: // CPU_NB/SOC
                    if (SystemInfor(7, 0) != "")
                        buildVolTable2();
                    break;

                case 8: //CPU_10NM_CLDO
                    if (SystemInfor(8, 0) != "")
                        buildVolTable3();
                    break;

                case 9: //DRAM
                    if (SystemInfor(9, 0) != "")
                        buildVolTable4();
                    break;

                case 10: // NB
                    if (SystemInfor(10, 0) != "")
                        buildVolTable5();
                    break;

                case 11: // VRAM
                    if (SystemInfor(11, 0) != "")
                        buildVolTable6();
                    break;

                case 17:// DDR_REF
                    if (SystemInfor(17, 0) != "")
                        buildRefVolTable();
                    break;

                case 18:// CPU_NB_REF
                    break;

                case 19: // DDR_REF2
                    break;

                case 20: // CPU_NB_REF2
                    break;

                case 21: // GPUDDR_REF
                    if (SystemInfor(21, 0) != "")
                        buildRefVolTable5();
                    break;

                case 33: // Fan threshold setting
                    // Threshold choices run from 100 rpm to 5000 rpm in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        s = ((Int32)(i * 100)).ToString() + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;

                case 59:  // Fan ctrl
                case 60:
                    {
                        // Cases 59 and 60 share this branch, and each call appends all four
                        // percentages.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// Codes 0x3F down to 0 give 43500-75000 at 500 per code (64 entries). Code 0x40 is left
        /// out. Codes 0x41-0x4F give 77500-112500 at 2500 per code (15 entries).
        /// </summary>
        private void buildRefVolTable() //DDR REF
        {
            for (Int32 i = 0x3F; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + (Math.Abs(((long)i - 0x3F) * 31500 / (-0x3F))));
            }

            for (Int32 i = 0x41; i <= 0x4F; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + (Math.Abs(((long)i - 0x41) * (77500-42500) / (14))));
            }
        }


        private void buildRefVolTable5() // GPUDDR
        {
        }

        /// <summary>
        /// Writes the CPU core setting for table position pos. Bit 5 of register 0 is set for any
        /// pos above 0 and cleared for pos 0 (Auto). Register 0x13 then gets the position's code,
        /// or 0x58 for pos 0. Every access sits between writing 0x5A and then 0xFF to register
        /// 0x53. getVol case 6 reads the same bit and register back.
        /// </summary>
        public void SetVCore(int pos)
        {
            Byte bVal = 0;

            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5a);
            bVal = (Byte)Class_MSISMBService.ByteRead(0x40, 0);

            // 0xDF is ~0x20, so only bit 5 is cleared and the other bits are written back
            // unchanged.
            if (pos > 0)
                bVal |= 0x20;
            else
                bVal &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0, bVal);

            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence as SetVCore, on register 0x20 for the bit and 0x32 for the code, again
        /// with 0x58 for pos 0.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Byte bVal = 0;
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            bVal = (Byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                bVal |= 0x20;
            else
                bVal &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x20, bVal);

            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Applies table position pos to item Vol by writing that position's register code over
        /// SMBus. pos must be an index into the list getVolCount produced for the item. Items 11
        /// and 21 and unlisted indexes do nothing, and each write is skipped when SystemInfor gives
        /// no label.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            //        Vol = 1
            //        Vol = 2
            //        Vol = 3
            //        Vol = 4 CPU Ratio
            //        Vol = 5 FSB
            //        Vol = 6 CPU
            //        Vol = 7 NB
            //        Vol = 8 VDDP
            //        Vol = 9 DRAM Volt  
            //        Vol = 10 Memory VDDIO/NB
            //        Vol = 11 GPU
            switch (Vol)
            {
                case 6: // CPU_VOL
                    if (SystemInfor(6, 0) != "")
                    {
                        SetVCore(pos);
                        // Setting VOL/CPU to "on" makes later getVol(6) calls read the SMBus
                        // registers instead of the BIOS values.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7: // CPU_NB_VOL
                    if (SystemInfor(7, 0) != "")
                        SetNBVol(pos);
                    break;
                case 8: // CPU_VDDP
                    if (SystemInfor(8, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 1, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9: // DRAM
                    if (SystemInfor(9, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10: // NB
                    if (SystemInfor(10, 0) != "")
                        Class_MSISMBService.ByteWrite(0x50, 2, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11: // GPUVCORE
                    break;
                case 17: // DDR_REF
                    if (SystemInfor(17, 0) != "")
                        Class_MSISMBService.ByteWrite(0x22, 2, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18: // CPU_NB_REF
                    if (SystemInfor(18, 0) != "")
                        Class_MSISMBService.ByteWrite(0x22, 3, vt.DDRRefToSMBVal[pos]);
                    break;
                case 19: // DDR_REF2
                    if (SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 1, vt.DDRRefToSMBVal[pos]);
                    break;
                case 20: // CPU_NB_REF2
                    if (SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 2, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:
                    break;
                case 22: // DDR_REF_VTT
                    if (SystemInfor(22, 0) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        #region System Information
        /// <summary>
        /// Answers string queries by index; an empty string means the item is absent, and this
        /// class tests != "" wherever it checks support. A first switch handles the component names
        /// 100-105. The second switch covers the other indexes, and any index it does not set
        /// returns empty.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {

            String sTemp = "";
            Byte bVal;

            // 100-199
            switch (info)
            {
                case 100:// get EEPROM model name
                    sTemp = "AMD";
                    break;

                case 101: // Get the SMBus model name
                    // sMB is the same board string checked for "A320" below.
                    sTemp = this.sMB;
                    break;

                case 102:// Get EEPROM model name
                    sTemp = "AMD";
                    break;

                case 103:// Get the SMBus model name
                    sTemp = this.sMB;
                    break;

                case 104:// Get the SuperIO model name
                    sTemp = "Nuvoton";
                    break;

                case 105:// Get the SuperIO model name
                    sTemp = GetSuperIO();
                    break;
            }


            switch (info)
            {
                case 4:
                    // CPU ratio is offered only when cs_OS contains the 64-bit Windows 10 or
                    // Windows 7 text, and not for Bristol CPUs or A320 boards. Any other OS leaves
                    // it empty.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") ||
                        MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                    {
                        sTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    }
                    break;

                case 1:
                    break;

                case 2:
                    break;

                case 5:
                    break;

                case 36:
                    break;

                case 39:
                    break;

                case 6:
                    sTemp = "CPU Core voltage";
                    break;

                case 7:
                    sTemp = "CPU NB/Soc voltage";
                    break;

                case 8:
                    // VDDP is labelled only for Bristol, Raven and Picasso CPU names. This also
                    // gates buildVolTable3, getVol(8) and setVol(8).
                    sTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || 
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))? "CPU VDDP voltage" : "";
                    break;
                case 9://9 DRAM
                    sTemp = "DRAM voltage";
                    break;

                case 10:
                    break;

                case 11:
                    break;


                case 16:
                    sTemp = "DDR VREF";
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

                case 42: // hw monitor
                    // Index 42 is blank, so getVol(42) returns its cached reading without touching
                    // the sensor.
                    break;

                case 43:
                    sTemp = "DRAM voltage";
                    break;

                case 44:
                    sTemp = "CPU NB/Soc voltage";
                    break;

                case 45:
                    sTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || 
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))? "CPU VDDP voltage" : "";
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
                    sTemp = "CPU fan 1";
                    break;

                case 60:
                    break;

                case 61:
                    sTemp = "SYS fan 1";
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
                    sTemp = "1";
                    break;

                case 76:
                    sTemp = "1";
                    break;
                case 77:
                    // Returns "1" except on A320 boards or Bristol CPUs.
                    sTemp = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case 79:
                    break;

                case 81:
                    sTemp = "CPU";
                    break;

                case 93:
                    break;

                case 82:
                    sTemp = "System";
                    break;

                case 83:
                    sTemp = "";
                    break;

                case 96:// RT Driver attach
                    sTemp = "Realtek";
                    break;

                case 97:// RT Driver attach
                    break;

                case 99:// RT Driver installed
                    sTemp = "Realtek";
                    break;

                case 109:// Logo
                    break;

                case 111:// ebt updatae
                    // Bit 7 of get_NewBios decides: values 0x80-0xFF give "1", lower values give
                    // empty.
                    bVal = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sTemp = (bVal >> 7) == 1 ? "1" : "";
                    break;

                case 110:// Rebar
                    bVal = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 of get_NewFlag decides: 0xC5 & 0x40 = 0x40, shifted right by 6 gives
                    // 1, so "1".
                    bVal = (byte)(bVal & 0x40);
                    sTemp = (bVal >> 6) == 1 ? "1" : "";
                    break;

                case 3:
                    break;

                case 12:
                    break;

                case 13:
                    break;

                case 14:
                    break;

                case 15:
                    break;

                case 23:
                    break;

                case 24:
                    break;

                case 25:
                    break;

                case 26:
                    break;

                case 27:
                    break;

                case 28:
                    break;

                case 29:
                    break;

                case 30:
                    break;

                case 31:
                    break;

                case 32:
                    break;

                case 34:
                    break;

                case 35:
                    break;

                case 37:
                    break;

                case 38:
                    break;

                case 40:
                    break;

                case 41:
                    break;

                case 49:
                    break;

                case 50:
                    break;

                case 51:
                    break;

                case 52:
                    break;

                case 53:
                    break;

                case 54:
                    break;

                case 55:
                    break;

                case 56:
                    break;

                case 57:
                    break;

                case 58:
                    break;
                case 78:
                    break;

                case 80:
                    break;

                case 84:
                    break;

                case 85:
                    break;

                case 86:
                    break;

                case 87:
                    break;

                case 88:
                    break;

                case 89:
                    break;

                case 90:
                    break;

                case 91:
                    break;

                case 92:
                    break;

                case 94:
                    break;

                case 95:
                    break;

                case 98:
                    break;

                case 106:
                    break;

                case 107:
                    break;

                case 108:
                    break;
            }


            return sTemp;
        }
        #endregion


        /// <summary>
        /// Returns localized labels for the overclocking and hardware monitor items, using the same
        /// indexes and the same CPU-name rule for VDDP as SystemInfor. Fan names are fixed English
        /// text, and unlisted indexes return empty. FindResource throws if a key is missing from
        /// the application resources.
        /// </summary>
        public override String OC_HW_Item(int info)
        {
            String sTemp = "";

            switch (info)
            {
                case 6:
                    sTemp = (((String)App.Current.FindResource("m_CPUCore_V")));
                    break;
                case 7:
                    sTemp = (((String)App.Current.FindResource("m_CPUNB_Soc")));
                    break;

                case 8: //cpu ddp
                    sTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || 
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (((String)App.Current.FindResource("m_CPUVDDP_V"))) : "";
                    break;
                case 9://9 DRAM
                    sTemp = (((String)App.Current.FindResource("m_DRAM_V")));
                    break;

                case 10:
                    break;

                case 11:
                    break;


                case 16:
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

                case 42: // hw monitor
                    break;

                case 43:
                    sTemp = (((String)App.Current.FindResource("m_DRAM_V")));
                    break;

                case 44:
                    sTemp = (((String)App.Current.FindResource("m_CPUNB_Soc")));
                    break;

                case 45:
                    sTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || 
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (((String)App.Current.FindResource("m_CPUVDDP_V"))) : "";
                    break;

                case 46:
                    break;

                case 47:
                    break;

                case 48:
                    break;

                case 59:
                    sTemp = "CPU fan 1";
                    break;

                case 60:
                    break;

                case 61:
                    sTemp = "SYS fan 1";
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
                    sTemp = (((String)App.Current.FindResource("m_CPU")));
                    break;

                case 93:
                    break;

                case 82:
                    sTemp = (((String)App.Current.FindResource("m_SYS")));
                    break;

                case 83:
                    break;
            }

            return sTemp;
        }

      
    }
}
