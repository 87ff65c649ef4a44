/*
 * Supplies the board-specific answers that the Mainboard base expects: which tuning and monitoring
 * items exist, how each voltage is read and written, and how the memory clock is computed. The
 * constructor builds lookup tables in vt in parallel. Each voltage list is paired index-for-index
 * with a ...ToSMBVal list of raw register codes, so one index names a UI position, a display value
 * and a register code at once. getVolCount turns a table into display strings, getVol reads the
 * hardware (or returns the cached m_ field when bHWAction is false) and maps the raw code back to
 * a position, and setVol writes the code at a chosen position over SMBus. SystemInfor returns an
 * empty string for an absent item, and most reads, writes and table builds test that first, so an
 * item made non-empty there also needs its table built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Windows;
using System.ServiceProcess;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Apart from GPUEngine, the fields it uses (vt, the m_ caches, read_INI, csFanCtl,
    /// bFirstGetVol, nCPUtemp) come from Mainboard. The paired vt lists must keep equal lengths and
    /// matching order, because every method here moves between them by index alone.
    /// </summary>
    class MS7B36_1 : Mainboard
    {
        /// <summary>
        /// Slave address and register pairs for each regulator. getVol and setVol write the same
        /// numbers as literals instead of using these members, for example 0x40/0x13 for VOL1 and
        /// 0x40/0x32 for VOL2. Several members share a value, such as VOL1_SLV and VOL2_SLV both
        /// being 0x40, so converting a value back to a name does not give a unique member.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,       //Clock generator                   //Gen4

            VOL1_SLV = 0x40,        //CPU_VDD 64                        //Gen3
            VOL1_PORT = 0x13,       //19

            VOL2_SLV = 0x40,        //NB_VDD
            VOL2_PORT = 0x32,       //50

            VOL3_SLV = 0x26,        //NB_VDDP
            VOL3_PORT = 0x01,       //1

            VOL4_SLV = 0x26,        //DVOC                              //Gen2
            VOL4_PORT = 0x03,       //3

            VOL5_SLV = 0x50,        //CPU_VDDP
            VOL5_PORT = 0x02,       //2

            VOL6_SLV = 0xFF,        //VDDGFX                            Gen1
            VOL6_PORT = 0xFF,	    //255

            REFVOL1_SLV = 0x22,     //DDR_C_VREF                        //Gen3
            REFVOL1_PORT = 0x02,    //2

            REFVOL2_SLV = 0x22,     //DDR_D_VREF                        //Gen3
            REFVOL2_PORT = 0x03,    //3

            REFVOL3_SLV = 0x24,     //DDR_A_VREF                        //Gen3
            REFVOL3_PORT = 0x01,    //1

            REFVOL4_SLV = 0x24,     //DDR_B_VREF                        //Gen3
            REFVOL4_PORT = 0x02,    //2

            REFVOL5_SLV = 0x20,     //VDD1P8D                           //Gen1
            REFVOL5_PORT = 0x03,    //3  

            REFVOL6_SLV = 0xFF,     //0xFF,                             //Gen 1
            REFVOL6_PORT = 0xFF,    //0xFF

            REFVOL7_SLV = 0x26,     //VNNAZ                             //Gen 3
            REFVOL7_PORT = 0x02,    //2

            REFVOL8_SLV = 0x20,     //VDD125_S5                         //Gen 1
            REFVOL8_PORT = 0x03,    //3

            REFVOL9_SLV = 0x2A,     //VCC1P8S3                         //Gen 2
            REFVOL9_PORT = 0x03,    //3

            REFVOL10_SLV = 0x26,     //VCC_SOCHOST
            REFVOL10_PORT = 0x01,     //1

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Limits in the same units as the vt voltage tables, where the shown value is entry /
        /// 100000; Vol1_Upper 145000 appears as 1.4500. IsWarningLevel and getWarningLevel read
        /// them. FSB_Lower and FSB_Upper equal the 100 and 110 literals used in the FSB case of
        /// getWarningLevel.
        /// </summary>
        enum VOLTAGE_THRESHOLD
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
            RefVol10_Lower = 0,
        }

        /// <summary>
        /// Read by the GFX case of getVol as a text frequency when the CMOS engine value gives no
        /// usable clock; "MHz" is stripped from it before parsing.
        /// </summary>
        string GPUEngine = "";
        /// <summary>
        /// Loads the INI file, builds the vt tables and fan lists, then sets nCPUtemp from the CPU
        /// fan's mode. The tables must exist before any getVolCount, getVol or setVol call, since
        /// those methods index into them directly.
        /// </summary>
        public MS7B36_1()
        {
            byte nFanMode;
            // read_INI has to be set before getVol and setVol case 6 run, because both read or
            // write the VOL/CPU key in this file.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Each iteration logs its index as a SYSTEMINFOR name and builds the matching table;
            // the SystemInfor checks inside buildTable decide whether anything is added.
            Action<int> action = (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            };
            // Indices 0–31 run concurrently with no locking. That works because, within this
            // range, each buildTable case fills its own vt list or lists; case 17 alone fills
            // DDRRef, which items 18–20 and 22 then share. A new case that writes to a list
            // another case also writes must not be added to this loop without locking.
            Parallel.For(0, 32, action);

            nFanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);

            // Only the low four bits of the mode are tested. 0x02 gives 145 and 0x08 gives 9; a
            // mode of 0x12 also masks to 0x02 and gives 145. Any other nibble leaves nCPUtemp as
            // it was.
            switch ((byte)(nFanMode & 0xF))
            {
                case 0x02:
                    nCPUtemp = 145;
                    break;
                case 0x08:
                    nCPUtemp = 9;
                    break;
            }
        }

        #region 取得硬件參數

        /// <summary>
        /// Returns the memory data rate as an int and reports the multiplier through ratio, using a
        /// code read from hardware. Two formulas appear. The plain one is ratio × 2 × blck. The
        /// other is (ratio × 2 × 13333 + 5) × blck / 10000, about 4/3 of the plain one. With blck
        /// 100, ratio 4 on the plain formula gives 800, and ratio 5 on the other gives 133335 × 100
        /// / 10000 = 1333.35, which the int cast truncates to 1333.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int DDRFrequency = 0;
            uint tmp0;

            // The first CPU-name family reads the clock code from PCI configuration space of
            // device 24. Every other CPU reads it through READ_SMU in the else branch.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] regval = new uint[4];

                // CPUID leaf 1. The masked value is compared with fixed patterns; only model 2
                // changes the path below.
                Class_MSICPUService.CPUID(ref regval, 1);
                int model = 0;
                uint ebx = 0;
                if (regval != null)
                    ebx = regval[0] & 0xFF0FF0;
                // model stays 0 when no pattern matches, and 0 takes the same path as models 1, 3
                // and 4.
                if (ebx == 0x610F00)
                    model = 1;
                else if (ebx == 0x610F30)
                    model = 2;
                else if (ebx == 0x630F00 || ebx == 0x630F80)
                    model = 3;
                else if (ebx == 0x700F00)
                    model = 4;

                // Register 0x10C of function 1 is masked with 0xF8 and written back. This keeps
                // only bits 3–7, so bits 0–2 (and everything above bit 7) start at zero before
                // function 2 is read.
                uint tmp1 = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C, false);
                tmp1 &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, tmp1, false);

                tmp0 = 0;
                // The low five bits are the clock code matched by the switch below. A 0 means no
                // code was found, so the select bits are set and the read is repeated.
                tmp0 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                tmp0 &= 0x1F;
                if (tmp0 == 0)
                {
                    // Model 2 sets bit 0 and reads register 0x194. The other models set bits 0 and
                    // 1 and read 0x94 again. Either result is masked back to five bits.
                    if (model == 2)
                    {
                        tmp1 |= 1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, tmp1, false);
                        tmp0 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }
                    else
                    {
                        tmp1 |= 3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, tmp1, false);
                        tmp0 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                    }
                    tmp0 &= 0x1F;
                }

                // A code with no case leaves DDRFrequency at 0 and ratio at whatever the caller
                // passed in. An exception inside the switch also yields 0.
                try
                {
                    switch (tmp0)
                    {
                        // Plain formula: at blck 100, ratio 1 gives 1 × 2 × 100 = 200.
                        case 0x02: ratio = 1; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x04: ratio = 2.5; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x06: ratio = 4; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x0A: ratio = 4; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x0E: ratio = 5; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x12: ratio = 8; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x16: ratio = 7; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x19: ratio = 10.5; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x1A: ratio = 8; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        // Highest code in this branch: at blck 100, ratio 12 gives 2400.
                        case 0x1F: ratio = 12; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                    }
                }
                catch
                {
                    DDRFrequency = 0;
                }
            }
            else
            {
                // The low seven bits of the SMU value form the code. If it reads 0, the second
                // address is tried once; a second 0 falls through to the default case.
                tmp0 = 0;
                tmp0 = Class_MSICPUService.READ_SMU(0x00050200, 0) & 0x7F;

                if (tmp0 == 0)
                    tmp0 = Class_MSICPUService.READ_SMU(0x00150200, 0) & 0x7F;

                try
                {
                    switch (tmp0)
                    {
                        // At blck 100: (5 × 2 × 13333 + 5) × 100 / 10000 = 1333.35, so 1333.
                        case 0x14: ratio = 5; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x18: ratio = 8; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x1c: ratio = 7; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x20: ratio = 8; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x24: ratio = 12; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x28: ratio = 10; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x29: ratio = 10.25; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x2a: ratio = 14; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x2b: ratio = 10.75; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x2c: ratio = 11; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x2d: ratio = 15; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x2e: ratio = 11.5; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x2f: ratio = 11.75; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        // Plain formula: at blck 100, ratio 16 gives 3200.
                        case 0x30: ratio = 16; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x31: ratio = 12.25; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x32: ratio = 12.5; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x33: ratio = 17; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x34: ratio = 13; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x35: ratio = 13.25; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x36: ratio = 18; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x37: ratio = 13.75; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x38: ratio = 14; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x39: ratio = 19; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x3a: ratio = 14.5; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x3b: ratio = 14.75; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x3c: ratio = 20; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x3d: ratio = 15.25; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x3e: ratio = 15.5; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                        case 0x3f: ratio = 21; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000); break;
                        // Any other code, including 0 after both reads, is treated as ratio 8 on
                        // the 13333 formula: (213328 + 5) × 100 / 10000 = 2133.33, so 2133 at blck
                        // 100. Unlike the first branch, ratio is therefore always set here.
                        default: ratio = 8; DDRFrequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000); break;
                    }
                }
                catch
                {
                    DDRFrequency = 0;
                }
            }

            return DDRFrequency;
        }

        #endregion

        #region Voltage

        /// <summary>
        /// Fills csItem with one display string per entry of the table chosen by Vol and returns
        /// the entry count. Vol uses the same numbering as getVol, setVol and buildTable. Voltage
        /// entries are divided by 100000 and shown with four decimals, so 91250 becomes "0.9125". A
        /// Vol with no case returns 0 and leaves csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clearing first makes each Insert(i, …) below act as an append at positions 0, 1, 2,
            // and so on. A position in csItem is therefore the same index that setVol later
            // receives.
            csItem.Clear();
            int varCount = 0;
            string str;
            switch (Vol)
            {
                case 0:
                    varCount = vt.GPURatio.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        str = String.Format("{0:0.0}", vt.GPURatio[i]);
                        // GPU ratios use one decimal, multipliers use two, and FSB uses one; none
                        // of these has an automatic entry.
                        csItem.Insert(i, str);
                    }
                    break;
                case 4:
                    varCount = vt.Multiplier.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        str = String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case 5:
                    varCount = vt.FSB.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        str = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case 6:
                    varCount = vt.Vol1.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        // -1 is the automatic entry that buildVolTable1 and buildVolTable2 place
                        // at index 0. It is shown as the localized m_Auto resource, which must
                        // exist or FindResource throws.
                        if (vt.Vol1[i] == -1)
                            str = String.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            str = String.Format("{0:0.0000}", vt.Vol1[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 7:
                    varCount = vt.Vol2.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            str = String.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            str = String.Format("{0:0.0000}", vt.Vol2[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 8:
                    varCount = vt.Vol3.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol3[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 9:
                    varCount = vt.Vol4.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol4[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 10:
                    varCount = vt.Vol5.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol5[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 11:
                    varCount = vt.Vol6.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol6[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                // These items all list the single DDRRef table, so their choices are identical;
                // only setVol and getVol tell them apart by register.
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    varCount = vt.DDRRef.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 21:
                    varCount = vt.DDRRef5.Count();
                    for (int i = 0; i < varCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            str = String.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            str = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;

                // Fan-control items copy csFanCtl. varCount is not set in this branch, so the
                // method returns 0 for them even though csItem holds the four entries.
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return varCount;
        }

        /// <summary>
        /// Returns the value of item Vol divided by 100000. For table-backed items it also returns
        /// the table position in pos1: 0 when no read happens, and -1 when a read code is missing
        /// from the table. When bHWAction is false, or SystemInfor reports the item as absent, no
        /// hardware is touched and the cached m_ field is returned as is.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0. Callers that skip the hardware read therefore get position 0,
            // which for Vol1 and Vol2 is the automatic entry.
            pos1 = 0;
            float Voltage = 0;
            byte tmp = 0;
            string str = "";
            int iEngineClock;
            uint[] regval = new uint[4];
            int model;
            uint eax;
            uint i, data3;
            float dVal1;
            uint gfx;
            int mClockSpeed;
            List<string> csItem = new List<string>();
            bool Override, Default, CBS, OVCRaven, OVCHawk, OVCCzn, OVCBal;
            string v, v2, v3, v1max, v2max, v3max, v1min;

            // Most register cases share one pattern: read the raw code, remap any code that has no
            // table entry, look it up in the ...ToSMBVal list, and copy the same index from the
            // value list into the cache.
            switch (Vol)
            {
                // Computes the GPU clock from SMU data and the CMOS engine value. It falls back to
                // the GPUEngine text, and then to getIGDFrequency. Any exception stores 0.
                case 1:                                                                     //GFX
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            str = "";
                            // iEngineClock becomes a divisor below. The values 127, 0 and anything
                            // negative skip the calculation and go to the fallbacks.
                            iEngineClock = getCMOSFunc(2, ref str, false);
                            // str is overwritten here, so the text fallback parses GPUEngine
                            // rather than anything getCMOSFunc put into str.
                            str = GPUEngine;
                            if (iEngineClock != 127 && iEngineClock > 0)
                            {
                                Class_MSICPUService.CPUID(ref regval, 1);
                                model = 0;
                                eax = 0;
                                if (regval != null)
                                    eax = regval[0] & 0xFF0FF0;
                                if (eax == 0x610F00)
                                    model = 1;
                                else if (eax == 0x610F30)
                                    model = 2;
                                else if (eax == 0x630F00 || eax == 0x630F80)
                                    model = 3;
                                else if (eax == 0x700F00)
                                    model = 4;

                                else
                                    model = 0;

                                // Only model and eax feed the CPUID comparison above; the SMU
                                // reads that follow give the clock.
                                gfx = 0xC001400C;
                                i = Class_MSICPUService.READ_SMU(gfx, 0) >> 13;

                                i &= 0x3F;
                                // Bits 13–18 of the SMU value, plus 16, multiply the CPU clock.
                                // With a field of 24 and getCPUClock 100, dVal1 = 40 × 100 = 4000.
                                dVal1 = (i + 16) * (float)getCPUClock(true);

                                data3 = 0;
                                data3 = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xfe000000) >> 25;

                                // The cast applies to dVal1 before the multiply. Continuing the
                                // example with iEngineClock 7: 4000 × 10000 / 175 = 228571 in
                                // integer division.
                                mClockSpeed = (int)dVal1 * 10000 / (iEngineClock * 25);

                                // Rounds to the nearest hundred before two digits are dropped.
                                // 228571 leaves remainder 71, so it becomes 228671, and dividing
                                // by 100 gives 2286.
                                if ((mClockSpeed % 100) >= 50)
                                    mClockSpeed += 100;

                                mClockSpeed /= 100;
                                // The result is scaled by VOLT_UNIT, and the common division by
                                // 100000 at the end of getVol applies to it as well.
                                m_GPUFrequency = mClockSpeed * VOLT_UNIT;
                            }
                            else if (!str.Equals((String)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(str))
                            {
                                // Text fallback: "800MHz" becomes 800 and is stored as 80000000,
                                // so the method returns 800. Text that does not parse throws and
                                // lands in the catch.
                                str = str.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(str) * 100000;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            // A parse or service failure stores 0 instead of keeping the previous
                            // value.
                            m_GPUFrequency = 0;
                        }
                    }
                    // Without a hardware read, the cached m_GPUFrequency is returned unchanged.
                    Voltage = m_GPUFrequency;
                    break;
                // The value has two sources. While the INI key VOL/CPU is not "on", it comes from
                // BIOS settings and is read only once. After setVol has written this rail, it
                // comes from the regulator registers.
                case 6:  //CPU_Core_V                                                          //Gen 3
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // Captured before bFirstGetVol is cleared below. The ×10 retry further
                            // down therefore runs only on the call that actually queried the BIOS.
                            bool bBIOSRead = bFirstGetVol;
                            // Without bSupportRaven the BIOS is not consulted, and the rail is
                            // reported as automatic: -1, at index 0.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // On later calls with bSupportRaven set, this block is skipped and
                                // m_Vol1 keeps the value found the first time.
                                if (bFirstGetVol)
                                {
                                    csItem = new List<string>();
                                    CBS = false;
                                    Override = false;
                                    Default = false;
                                    OVCBal = false;
                                    OVCRaven = false;
                                    OVCHawk = false;
                                    OVCCzn = false;
                                    v = "0";
                                    v2 = "0";
                                    v3 = "0";
                                    v1max = "0";
                                    v2max = "0";
                                    v3max = "0";
                                    v1min = "0";

                                    // Each GetBIOSC call asks for one setting by name with a
                                    // different index and reports through its ref flag. The first
                                    // call's flag (CBS) decides which group of queries follows.
                                    v1max = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref CBS, "", "", 1);
                                    // Join with a timeout on the current thread cannot finish
                                    // early, so it simply blocks for about 50 ms between BIOS
                                    // queries.
                                    Thread.CurrentThread.Join(50);
                                    // When CBS is set, only the four override values are read and
                                    // v, v2 and v3 stay "0". Otherwise only v, v2 and v3 are read,
                                    // and the override values stay "0".
                                    if (CBS)
                                    {
                                        v2max = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref OVCBal, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        v3max = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref OVCRaven, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        v1min = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref OVCHawk, "false", "false", 4);
                                    }
                                    else
                                    {
                                        v = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref Override, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        v2 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref Default, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        v3 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref OVCCzn, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }

                                    // The first value that is neither "0" nor "Auto" wins, in the
                                    // order v, v2, v3, v1max, v2max, v3max, v1min, and it is
                                    // multiplied by 10 into table units. If no flag is set, or
                                    // every value is "0" or "Auto", m_Vol1 becomes 0. Since 0 is
                                    // not in Vol1, pos1 ends up -1.
                                    if (Override || Default || OVCCzn || CBS || OVCBal || OVCRaven || OVCHawk)
                                    {
                                        if (!v.Equals("0") && !v.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(v) * 10;
                                        else if (!v2.Equals("0") && !v2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(v2) * 10;
                                        else if (!v3.Equals("0") && !v3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(v3) * 10;
                                        else if (!v1max.Equals("0") && !v1max.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(v1max) * 10;
                                        else if (!v2max.Equals("0") && !v2max.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(v2max) * 10;
                                        else if (!v3max.Equals("0") && !v3max.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(v3max) * 10;
                                        else if (!v1min.Equals("0") && !v1min.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(v1min) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    // Clearing the flag makes later calls reuse m_Vol1 instead of
                                    // querying the BIOS again.
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;

                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            // The BIOS value may need one more factor of ten. If StringToInt
                            // yields 1250, m_Vol1 is 12500, which is not in the table. ×10 gives
                            // 125000 = 90000 + 28 × 1250, which is index 29 of Vol1.
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0 on slave 0x40 is the flag that SetVCore sets for
                            // a manual position and clears for position 0. The &= also leaves tmp
                            // holding only that bit.
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0));
                            if ((tmp &= 0x20) >> 5 == 1)
                            {
                                // Register 0x13 holds the code written by SetVCore. Its index in
                                // Vol1ToSMBVal is also the index of the value in Vol1. A code
                                // missing from the table leaves pos1 at -1 and m_Vol1 unchanged.
                                tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(tmp);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // Automatic: -1 sits at index 0 of Vol1, so pos1 becomes 0.
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    Voltage = m_Vol1;
                    break;
                // Follows the register path of case 6, but uses bit 5 of register 0x20 as the flag
                // and register 0x32 for the code, the same registers SetNBVol writes. When the
                // flag is clear, m_Vol2 is -1 and pos1 stays 0.
                case 7:  //CPU_NB_Soc                                                        //Gen 3
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                        if ((tmp &= 0x20) >> 5 == 1)
                        {
                            // A code missing from Vol2ToSMBVal leaves pos1 at -1 and keeps the
                            // previous m_Vol2.
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(tmp);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            m_Vol2 = -1;
                    }
                    Voltage = m_Vol2;
                    break;
                case 8:  //CPU_Voldp
                    if (bHWAction && SystemInfor(8) != "")                                 //Gen 3  
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        // A raw 0 is read as 0x80 (128), the first code of the upper range in
                        // buildVolTable3. It maps to index 20 and 105000 with the default table,
                        // or to index 5 and 90000 with the alternate table.
                        if (tmp == 0) tmp = 0x80;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Voltage = m_Vol3;
                    break;
                case 9:  //DRAM                                                                  //Gen 2
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        // A raw 0 becomes 0x80 = 128, the first code of the upper range in
                        // buildVolTable4, which gives index 56 and 136000.
                        if (tmp == 0) tmp = 0x80;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    Voltage = m_Vol4;

                    break;
                case 10: //VDDP_Host                                                              //Gen 3
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x02));
                        // Here 0x80 is treated as 0, the first code of the second range in
                        // buildVolTable5, which gives index 31 and 120000.
                        if (tmp == 0x80) tmp = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    Voltage = m_Vol5;
                    break;
                case 11: //Vdgfx
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // hw_getVRAM returns a position used directly as a Vol6 index. A value
                        // outside 0–507 leaves m_Vol6 unchanged, with that out-of-range value
                        // still reported in pos1.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    Voltage = m_Vol6;
                    break;
                case 17: //DDR C VREF
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x02));
                        // 0x40 is not a code in DDRRefToSMBVal, whose ranges are 0–63 and 65–79.
                        // It is read as 0 instead, which is index 63 and 75000. Cases 18–20 apply
                        // the same rule to their own registers.
                        if (tmp == 0x40) tmp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol1;
                    break;
                case 18: //DDR D VREF
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x03));
                        if (tmp == 0x40) tmp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol2;
                    break;
                case 19: //DDR A VREF
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                        if (tmp == 0x40) tmp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol3;
                    break;
                case 20: //DDR B VREF
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        if (tmp == 0x40) tmp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol4;
                    break;
                // No hardware read: returns the cached m_RefVol5, and pos1 stays 0.
                case 21: //DDR5 VREF
                    Voltage = m_RefVol5;
                    break;
                case 22: //VNNAZ
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (tmp == 0x40) tmp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    Voltage = m_RefVol6;
                    break;

                // Monitor readings come from hw_GetnVolt by sensor index. Multiplying by 100 here
                // and dividing by 100000 on return turns a reading of 1200 into 1.2. This case
                // reads once, with no retry.
                case 42: //CPU_Core_V                                                         Gen 3
                    {
                        if (bHWAction && SystemInfor(42) != "")
                        {
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                        Voltage = m_HWVol1 * 100;
                    }
                    break;
                case 43:  //DRAM_NB
                    {
                        if (bHWAction && SystemInfor(43) != "")                    //Gen 2
                        {
                            // Retries while the reading is 0 or negative. The loop reads, breaks
                            // once iRetry exceeds 5, and otherwise increments, so there are at
                            // most seven reads. The last reading is kept even if it is still 0 or
                            // below.
                            int iRetry = 0;
                            do
                            {
                                // The reading is doubled on every attempt, so a sensor value of
                                // 600 returns 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                if (iRetry > 5) break;
                                iRetry++;
                            } while (m_HWVol2 <= 0);
                        }
                        // Without a hardware read, the previous m_HWVol2 is scaled and returned.
                        Voltage = m_HWVol2 * 100;
                    }
                    break;
                case 44:  //ACDC_NB
                    {
                        if (bHWAction && SystemInfor(44) != "")       //Gen 3
                        {
                            int iRetry = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                                if (iRetry > 5) break;
                                iRetry++;
                            } while (m_HWVol3 <= 0);
                        }
                        Voltage = m_HWVol3 * 100;
                    }
                    break;
                case 45:   //VDDP_HOST
                    {
                        if (bHWAction && SystemInfor(45) != "")      //Gen 3
                        {
                            int iRetry = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                if (iRetry > 5) break;
                                iRetry++;
                            } while (m_HWVol4 <= 0);
                        }
                        Voltage = m_HWVol4 * 100;
                    }
                    break;
                case 46:  //AVCC/DVOC
                    {
                        if (bHWAction && SystemInfor(46) != "") //Gen 2
                        {
                            int iRetry = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                                if (iRetry > 5) break;
                                iRetry++;
                            } while (m_HWVol5 <= 0);
                        }
                        Voltage = m_HWVol5 * 100;
                    }
                    break;
                // Cases 47 and 48 read the same sensor index, 134, into different caches.
                case 47:  //+12
                    {
                        if (bHWAction && SystemInfor(47) != "")
                        {
                            int iRetry = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (iRetry > 5) break;
                                iRetry++;
                            } while (m_HWVol6 <= 0);
                        }
                        Voltage = m_HWVol6 * 100;
                    }
                    break;
                case 48:  //virtual 1P8 S5
                    {
                        if (bHWAction && SystemInfor(48) != "")
                        {
                            int iRetry = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (iRetry > 5) break;
                                iRetry++;
                            } while (m_HWVol7 <= 0);
                        }
                        Voltage = m_HWVol7 * 100;
                    }
                    break;
            }
            // Every case stores into Voltage on the same 1/100000 scale, so this division gives
            // the displayed value. A Vol with no case returns 0.
            return Voltage / 100000f;
        }
        #region Vol default

        /// <summary>
        /// Returns the table position of each item's default setting, as a double. It returns -1
        /// when Vol has no case or the default value is not in its table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double var = -1;
            switch (Vol)
            {
                case 4: //CPU_Ratio                         
                    // The position of the CPU's default ratio in Multiplier, or -1 if that ratio
                    // is not listed.
                    var = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6: //CPU_Core_V                        
                    // The automatic entry -1 is at index 0 of Vol1, and of Vol2 below.
                    var = vt.Vol1.IndexOf(-1);
                    break;
                case 7: //CPU_NB_Soc                        
                    var = vt.Vol2.IndexOf(-1);
                    break;
                case 8: //CPU_Voldp
                    // Code 0x80 is index 20 with the default table and index 5 with the alternate
                    // one, the same position getVol reports for a raw 0.
                    var = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case 9: //DRAM
                    // 121000 = 80000 + 1000 × 41, so this is index 41, which holds code 15.
                    var = vt.Vol4.IndexOf(121000);
                    break;
                case 10://VDDP_Host
                    // Code 0 starts the second range of Vol5ToSMBVal: index 31, value 120000.
                    var = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11: //Vdgfx
                    // buildVolTable6 produces 150000 at i = 200, so the result is 200.
                    var = vt.Vol6.IndexOf(150000);
                    break;
                case 17: //DDR C VREF
                case 18: //DDR D VREF
                case 19: //DDR A VREF
                case 20: //DDR B VREF
                case 22://VNNAZ
                    // Code 0 is index 63, value 75000, in the shared DDRRef table.
                    var = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21://DDR5 VREF
                    // buildRefVolTable5 adds no entries to this list, and IndexOf on an empty list
                    // gives -1.
                    var = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return var;
        }
        #endregion

        /// <summary>
        /// Reports whether the entry at pos in item Vtype's table is at or above its upper limit.
        /// pos must be a valid index for that table, or the list indexer throws. FSB (5), item 22
        /// and any Vtype with no case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool IsGreatThanStdLevel = false;

            switch (Vtype)
            {
                case 5:  //FSB
                    #region

                    #endregion
                    break;
                case 6:  //CPU Vcore
                    #region
                    // A strict < is used here. Vol1 has 145000 at index 45, and that entry warns;
                    // 143750 just below it does not. The automatic entry -1 never warns.
                    if (vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        IsGreatThanStdLevel = false;
                    else
                        IsGreatThanStdLevel = true;
                    #endregion
                    break;
                case 7:  //CPU NB VCore
                    #region
                    if (vt.Vol2[pos] < (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        IsGreatThanStdLevel = false;
                    else
                        IsGreatThanStdLevel = true;
                    #endregion
                    break;
                case 8:  //CPU VDDP_V
                    #region
                    if (vt.Vol3[pos] < (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        IsGreatThanStdLevel = false;
                    else
                        IsGreatThanStdLevel = true;
                    #endregion
                    break;
                case 9:  //DRAM V
                    #region
                    if (vt.Vol4[pos] < (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        IsGreatThanStdLevel = false;
                    else
                        IsGreatThanStdLevel = true;
                    #endregion
                    break;
                case 10:  //CPU NB VDDP_Host
                    #region
                    // From here on <= is used, so an entry equal to the limit does not warn.
                    // Vol5's top entry, 289300, is above 180700 and does warn.
                    if (vt.Vol5[pos] <= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        IsGreatThanStdLevel = false;
                    else
                        IsGreatThanStdLevel = true;
                    #endregion
                    break;
                case 11:  //Vdgfx
                    #region
                    if (vt.Vol6[pos] <= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        IsGreatThanStdLevel = false;
                    else
                        IsGreatThanStdLevel = true;
                    #endregion
                    break;
                case 17:  //DRAM Ref1 V
                case 18:  //DRAM Ref2 V
                case 19:  //DRAM Ref3 V
                case 20:  //DRAM Ref4 V
                    #region
                    // RefVol_Upper 990000 is above every DDRRef entry, whose largest is 112500, so
                    // these items return false for any valid pos.
                    if (vt.DDRRef[pos] <= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsGreatThanStdLevel = false;
                    else
                        IsGreatThanStdLevel = true;
                    #endregion
                    break;
                case 21:  //DDR5 Ref
                    #region
                    if (vt.DDRRef5[pos] <= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsGreatThanStdLevel = false;
                    else
                        IsGreatThanStdLevel = true;
                    #endregion
                    break;
                case 22:
                    IsGreatThanStdLevel = false;
                    break;
            }
            return IsGreatThanStdLevel;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to table positions that bound the recommended range. For each
        /// limit it sorts the table by GetVoltageDiscount(limit, entry), takes the first entry and
        /// looks up its index. OrderBy is stable, so entries with equal keys keep table order.
        /// First() throws InvalidOperationException when the table is empty. A Vtype with no case
        /// leaves both refs as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int new_value;
            switch (Vtype)
            {
                case 5:  //FSB
                    #region
                    // 100 and 110 are looked up directly. If either is missing, the bound falls
                    // back to the ends of the table, 0 or Count − 1.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1;
                    #endregion
                    break;
                case 6:  //CPU Vcore
                    #region
                    // The Vol1 table starts with -1, which takes part in the sort like any other
                    // entry.
                    new_value = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, (int)p)).First();
                    if (vt.Vol1.IndexOf(new_value) > -1) maxIndex = vt.Vol1.IndexOf(new_value);
                    else
                        maxIndex = 0;

                    // Vcore gets no lower bound. minIndex 0 is the automatic entry.
                    minIndex = 0;
                    #endregion
                    break;
                case 7:  //NB VCore
                    #region
                    // NB voltage reports no range; both bounds are 0.
                    maxIndex = 0;
                    minIndex = 0;
                    #endregion
                    break;
                case 8:  //CPU VDDP_V
                    #region
                    maxIndex = 0;
                    // maxIndex is preset to 0, so it stays 0 if the chosen value is somehow not
                    // found again.
                    new_value = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, (int)p)).First();
                    if (vt.Vol3.IndexOf(new_value) > -1) maxIndex = vt.Vol3.IndexOf(new_value);

                    minIndex = 0;
                    #endregion
                    break;
                case 9:  //DRAM
                    #region
                    maxIndex = 0;
                    new_value = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, (int)p)).First();
                    if (vt.Vol4.IndexOf(new_value) > -1) maxIndex = vt.Vol4.IndexOf(new_value);

                    minIndex = 0;
                    #endregion
                    break;
                case 10:  //CPU NB VDDP_Host
                    #region
                    maxIndex = 0;
                    new_value = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, (int)p)).First();
                    if (vt.Vol5.IndexOf(new_value) > -1) maxIndex = vt.Vol5.IndexOf(new_value);

                    minIndex = 0;
                    // Only Vol5, Vol6 and the DDR tables get a lower bound from a threshold. The
                    // other items keep minIndex 0.
                    new_value = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, (int)p)).First();
                    if (vt.Vol5.IndexOf(new_value) > -1) minIndex = vt.Vol5.IndexOf(new_value);
                    #endregion
                    break;
                case 11:  //Vdgfx
                    #region
                    maxIndex = 0;
                    new_value = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, (int)p)).First();
                    if (vt.Vol6.IndexOf(new_value) > -1) maxIndex = vt.Vol6.IndexOf(new_value);

                    minIndex = 0;
                    new_value = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, (int)p)).First();
                    if (vt.Vol6.IndexOf(new_value) > -1) minIndex = vt.Vol6.IndexOf(new_value);
                    #endregion
                    break;
                case 17:  //DRAM Ref1 V
                case 18:  //DRAM Ref2 V
                case 19:  //DRAM Ref3 V
                case 20:  //DRAM Ref4 V
                    #region
                    maxIndex = 0;
                    // All DDR VREF items share DDRRef, so they get the same bounds.
                    new_value = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    if (vt.DDRRef.IndexOf(new_value) > -1) maxIndex = vt.DDRRef.IndexOf(new_value);

                    minIndex = 0;
                    new_value = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, (int)p)).First();
                    if (vt.DDRRef.IndexOf(new_value) > -1) minIndex = vt.DDRRef.IndexOf(new_value);
                    #endregion
                    break;
                case 21:  //DDR5 Ref
                    #region
                    maxIndex = 0;
                    new_value = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    if (vt.DDRRef5.IndexOf(new_value) > -1) maxIndex = vt.DDRRef5.IndexOf(new_value);

                    minIndex = 0;
                    new_value = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    if (vt.DDRRef5.IndexOf(new_value) > -1) minIndex = vt.DDRRef5.IndexOf(new_value);
                    #endregion
                    break;
            }
        }

        #endregion

        #region table
        /// <summary>
        /// Builds Vol1 as an automatic entry followed by 49 interpolated entries. Codes 104 down to
        /// 8, in steps of 2, map onto 90000..150000. The long arithmetic truncates each value: code
        /// 102 gives 90000 + 120000 / 96 = 91250, and code 8 gives 150000. So index = 1 + (104 −
        /// code) / 2.
        /// </summary>
        private void buildVolTable1()
        {
            long from = 104, to = 8, f1 = 90000, t1 = 150000;
            // Index 0 is the automatic entry. Its code 0xFF is never written, because SetVCore
            // writes 0x58 for position 0.
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add((byte)0xff);
            for (int u = (int)from; u >= (int)to; u -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)u);
                // (u − from) and (to − from) are both negative, so the quotient is positive;
                // Math.Abs keeps the step added rather than subtracted.
                vt.Vol1.Add(f1 + Math.Abs((u - from) * (t1 - f1) / (to - from)));
            }
        }

        /// <summary>
        /// An automatic entry, then codes 104 down to 40 in steps of 2 (33 entries) over
        /// 90000..140000, in int arithmetic. Code 102 gives 90000 + 100000 / 64 = 91562 after
        /// truncation; code 40 gives 140000.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add((byte)0xff);
            for (int u = 104; u >= 40; u -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)u);
                vt.Vol2.Add(90000 + Math.Abs((u - 104) * (140000 - 90000) / (40 - 104)));
            }
        }

        /// <summary>
        /// Two ranges share one table. First come codes counting down from 'from' to 1 over f1..t1,
        /// then codes from refR up to toR over fR1..tR1. Default: 20..1 becomes 85000..104000 in
        /// steps of 1000, then 128..173 becomes 105000..150000.
        /// </summary>
        private void buildVolTable3()
        {
            long from = 20, to = 1, f1 = 85000, t1 = 104000;
            long refR = 128, toR = 173, fR1 = 105000, tR1 = 150000;
            // For the alternate CPU names: 5..1 becomes 85000..89000, and 128..188 becomes
            // 90000..150000. Both layouts have 66 entries, but the same index maps to different
            // voltages.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                from = 5; to = 1; f1 = 85000; t1 = 89000;
                refR = 128; toR = 188; fR1 = 90000; tR1 = 150000;
            }
            for (int u = (int)from; u >= (int)to; u--)
            {
                vt.Vol3ToSMBVal.Add(u);
                vt.Vol3.Add(f1 + Math.Abs((u - from) * (t1 - f1) / (to - from)));
            }

            // The upper range starts at code 128, which is why getVol reads a raw 0 as 0x80.
            for (int u = (int)refR; u <= (int)toR; u++)
            {
                vt.Vol3ToSMBVal.Add(u);
                vt.Vol3.Add(fR1 + Math.Abs((u - refR) * (tR1 - fR1) / (toR - refR)));
            }
        }

        private void buildVolTable4()
        {
            // Codes 56 down to 1 give 80000..135000, at 1000 per code, so code 15 gives 121000.
            // Index 55 holds code 1.
            for (int u = 56; u >= 1; u--)
            {
                vt.Vol4ToSMBVal.Add(u);
                vt.Vol4.Add(80000 + Math.Abs((u - 56) * (135000 - 80000) / (1 - 56)));
            }

            // Codes 128..142 give 136000..150000 in steps of 1000. The table has 71 entries, and
            // index 56 holds code 128.
            for (int u = 128; u <= 142; u++)
            {
                vt.Vol4ToSMBVal.Add(u);
                vt.Vol4.Add(136000 + Math.Abs((u - 128) * (150000 - 136000) / (142 - 128)));
            }
        }

        private void buildVolTable5()
        {
            // Codes 159 down to 129 give 78600..118600 in steps of 40000 / 30, truncated, so code
            // 158 gives 79933. These are the 31 entries at indices 0–30.
            for (int u = 159; u >= 129; u--)
            {
                vt.Vol5ToSMBVal.Add((byte)u);
                vt.Vol5.Add(78600 + Math.Abs((u - 159) * (118600 - 78600) / (129 - 159)));
            }

            // Codes 0..127 give 120000..289300. Code 1 gives 120000 + 169300 / 127 = 121333. Code
            // 0 sits at index 31, and the table has 159 entries.
            for (int u = 0; u <= 127; u++)
            {
                vt.Vol5ToSMBVal.Add((byte)u);
                vt.Vol5.Add(120000 + Math.Abs(u * (289300 - 120000) / 127));
            }
        }

        //Vdgfx 
        private void buildVolTable6()
        {
            // Vol6 has no code list; the position itself is what getVol reads and compares.
            long f;
            for (int i = 0; i < 508; i++)
            {
                // Long division per entry: i = 0 gives 50000 / 3 = 16666, i = 200 gives 150000,
                // and i = 507 gives 1064000 / 3 = 354666.
                f = (((i - 200) * 400 + 90000) * 5) / 3;
                vt.Vol6.Add(f);
            }
        }

        /// <summary>
        /// Fills the table or list for one item number. Voltage tables are built only when
        /// SystemInfor reports the item, and that check runs inside the parallel constructor loop.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    #region
                    // CPU fills GPURatio, Multiplier and FSB through ref, so each call writes only
                    // its own list.
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    #endregion
                    break;
                case 1:
                    #region
                    #endregion
                    break;
                case 2:
                    #region
                    #endregion
                    break;
                case 3:
                    break;
                case 4:
                    #region
                    // The flag passed in is true only when SystemInfor(101), upper-cased, equals
                    // one fixed board name.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
                    #endregion
                    break;
                case 5:
                    #region
                    CPU.BuildFSBTable(ref vt.FSB);
                    #endregion
                    break;
                case 6:
                    #region
                    // If SystemInfor(6) is empty, Vol1 stays empty. getVolCount then returns 0,
                    // and setVol and getVol skip the item through the same check.
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    #endregion
                    break;
                case 7:
                    #region
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    #endregion
                    break;
                case 8:
                    #region
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    #endregion
                    break;
                case 9:
                    #region
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    #endregion
                    break;
                case 10:
                    #region
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    #endregion
                    break;
                case 11:
                    #region
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    #endregion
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
                // Only this case builds DDRRef. Items 18–20 and 22 have no case here and reuse its
                // table, so DDRRef is filled only when SystemInfor(17) is non-empty.
                case 17:
                    #region
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    #endregion
                    break;
                // buildRefVolTable5 adds nothing, so DDRRef5 and DDRRef5ToSMBVal get no entries
                // from this case.
                case 21:
                    #region
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    #endregion
                    break;
                // Thresholds from 100 to 5000 rpm in steps of 100, giving 50 entries.
                case 33:
                    #region
                    for (int i = 01; i <= 50; i++)
                    {
                        String _s = i * 100 + " rpm";
                        csFanThreshold.Add(_s);
                    }
                    #endregion
                    break;
                // Four labels in descending order, 100, 75, 50 and 25, which getVolCount copies
                // for fan items 59–64.
                case 59:
                case 60:
                    #region
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    #endregion
                    break;
            }
        }
        //DDR C/D/A/B Vref /VNNAZ
        private void buildRefVolTable()
        {
            // Codes 63 down to 0 give 43500..75000 in steps of 500, so code 0 is 75000 at index
            // 63.
            for (int u = 63; u >= 0; u--)
            {
                vt.DDRRefToSMBVal.Add((byte)u);
                vt.DDRRef.Add(43500 + Math.Abs((u - 63) * (75000 - 43500) / (0 - 63)));
            }

            // Codes 65..79 give 77500..112500 in steps of 2500, for 79 entries in total. Code 64
            // (0x40) is absent, which is why getVol reads it as 0.
            for (int u = 65; u <= 79; u++)
            {
                vt.DDRRefToSMBVal.Add((byte)u);
                vt.DDRRef.Add(77500 + Math.Abs((u - 65) * (112500 - 77500) / (79 - 65)));
            }
        }
        //DDR5 Vref
        private void buildRefVolTable5()
        {
        }
        #endregion

        #region Set
        /// <summary>
        /// Writes CPU core voltage position pos to slave 0x40. Bit 5 of register 0 is set for a
        /// manual position and cleared for position 0. Register 0x13 then gets the code from
        /// Vol1ToSMBVal, or 0x58 for position 0. pos must lie between 0 and Count − 1; otherwise
        /// the list indexer throws after register 0 has already been written.
        /// </summary>
        public void SetVCore(Int32 pos)
        {
            // The sequence is enclosed by writing 0x5A to register 0x53 first and 0xFF last; keep
            // the other writes between these two.
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte tmp;

            // A read-modify-write, so only bit 5 of register 0 changes.
            tmp = (byte)Class_MSISMBService.ByteRead(0x40, 0);

            if (pos > 0)
                tmp |= 0x20;
            else
                tmp &= 0xFF - 0x20;

            Class_MSISMBService.ByteWrite(0x40, 0, tmp);
            // Position 29 writes code 104 − 2 × 28 = 48, which getVol case 6 maps back to 125000.
            Class_MSISMBService.ByteWrite(0x40, 0x13, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[(int)pos]); // CPU Vcore voltage

            // Closes the sequence opened by the first 0x53 write.
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// The same sequence as SetVCore, using register 0x20 for the bit-5 flag and 0x32 for the
        /// code from Vol2ToSMBVal. Position 0 writes 0x58 and clears the flag, which getVol case 7
        /// reads back as -1.
        /// </summary>
        public void SetNBVol(Int32 pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte tmp;

            // A read-modify-write of register 0x20, so only bit 5 changes.
            tmp = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                tmp |= 0x20;
            else
                tmp &= 0xFF - 0x20;

            Class_MSISMBService.ByteWrite(0x40, 0x20, tmp);
            Class_MSISMBService.ByteWrite(0x40, 0x32, (pos == 0) ? 0x58 : vt.Vol2ToSMBVal[(int)pos]); // NB Voltage
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Writes the code at position pos of the item's ...ToSMBVal list. pos is the index given
        /// out by getVolCount or getVol and is not range-checked here, so an out-of-range value
        /// throws. Items 11 and 21 write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6: //CPU_Core_V
                    if (SystemInfor(6) != "")
                    {
                        SetVCore(pos);
                        // Once this key is "on", getVol case 6 reads the regulator registers
                        // instead of BIOS settings.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7: //CPU_NB_Soc
                    if (SystemInfor(7) != "")
                        SetNBVol(pos);
                    break;
                case 8: //CPU_VDDP
                    // These codes are written as they are, with no flag bit; getVol case 8 reads
                    // the same register back.
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[(int)pos]);
                    break;
                case 9: //CPU_VDD18
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[(int)pos]);
                    break;
                case 10: //VDDP_Host
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x02, vt.Vol5ToSMBVal[(int)pos]);
                    break;
                // Vdgfx has a table but no write path, so a choice for it is not applied to
                // hardware.
                case 11://Vdgfx
                    break;
                // All four DDR VREF items index the shared DDRRef code list and differ only in
                // slave and register.
                case 17://DDR C/D VREF
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x02, vt.DDRRefToSMBVal[(int)pos]);
                    break;
                case 18://DDR C/D VREF
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x03, vt.DDRRefToSMBVal[(int)pos]);
                    break;
                case 19://DDR A/B VREF
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[(int)pos]);
                    break;
                case 20://DDR A/B VREF
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[(int)pos]);
                    break;
                case 21://DDR5 VREF
                    break;
                case 22://VNNAZ
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[(int)pos]);
                    break;
            }
        }
        #endregion

        #region SystemInfor
        /// <summary>
        /// Returns a label or flag for each SYSTEMINFOR item. An empty string means the item is
        /// absent, and the methods above test for "" before building tables or touching hardware.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_NAME_SYSWARNING:
                    str = "AMD";
                    break;
                case (int)SYSTEMINFOR.MB_NAME_SYSWARNING:
                    str = sMB;
                    break;

                case (int)SYSTEMINFOR.CPU_NAME:
                    str = "AMD";
                    break;
                case (int)SYSTEMINFOR.MB_NAME:
                    str = sMB;
                    break;
                case (int)SYSTEMINFOR.SUPERIO_NAME_SYSWARNING:
                    str = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SUPERIO_NAME:
                    str = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.CPU_Ratio:
                    #region
                    // CPU ratio is offered only when the OS string contains one of the two listed
                    // 64-bit names and neither the CPU-name exclusion nor the board-name exclusion
                    // matches.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.GFX:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    #region

                    #endregion
                    break;
                case (int)SYSTEMINFOR.FSB:
                    #region
                    #endregion
                    break;

                case (int)SYSTEMINFOR.CPU_Core_V:
                    #region
                    str = "CPU Core voltage";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CPU_NB_Soc:
                    #region
                    str = "CPU NB/Soc voltage";
                    #endregion
                    break;
                // VDDP is listed only for the three CPU names checked here; OC_HW_Item applies the
                // same test.
                case (int)SYSTEMINFOR.CPU_VDDP:
                    #region
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CPU_VDD18:
                    #region
                    str = "DRAM voltage";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CPU_VDDP_Host:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Vdgfx:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    #region
                    str = "DDR VREF";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.DDR_C_VREF:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.DDR_D_VREF:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.DDR_A_VREF:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.DDR_B_VREF:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.DDR5_VREF:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.VNNAZ_VREF:
                    #region
                    #endregion
                    break;

                case (int)SYSTEMINFOR.CPU_Core_HWV:
                    #region
                    #endregion
                    break;
                // CPU_NB_Soc_HWV is labelled DRAM voltage and CPU_NB_ACDC_HWV is labelled NB/Soc
                // voltage. OC_HW_Item uses the same pairing.
                case (int)SYSTEMINFOR.CPU_NB_Soc_HWV:
                    #region
                    str = "DRAM voltage";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CPU_NB_ACDC_HWV:
                    #region
                    str = "CPU NB/Soc voltage";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CPU_VDDP_Host_HWV:
                    #region
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CPU_Vdgfx_HWV:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.P12V:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.vir_1P8_S5:
                    #region
                    #endregion
                    break;

                case (int)SYSTEMINFOR.CH_SysFan_Temp1:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CH_CPUFan_1:
                    #region
                    str = "CPU fan 1";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CH_SystemFan_1:
                    #region
                    str = "PUMP fan 1";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CH_SystemFan_2:
                    #region
                    str = "SYS fan 1";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CH_SystemFan_3:
                    #region
                    str = "SYS fan 2";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CH_SystemFan_4:
                    #region
                    str = "SYS fan 3";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CH_SystemFan_5:
                    #region
                    str = "SYS fan 4";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CH_SystemFan_6:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.CH_SystemFan_7:
                    #region
                    #endregion
                    break;

                case (int)SYSTEMINFOR.CH_Pump_Temp1:
                    #region
                    str = "1";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.PUMP_Fan1:
                    #region
                    str = "1";
                    #endregion
                    break;
                // Excluded by the same board-name and CPU-name tests as CPU_Ratio.
                case (int)SYSTEMINFOR.PUMP_Fan2:
                    #region
                    str = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    #endregion
                    break;

                case (int)SYSTEMINFOR.Temp_CPU:
                    #region
                    str = "CPU";
                    #endregion
                    break;

                case (int)SYSTEMINFOR.Temp_CPUPackage:
                    #region
                    #endregion
                    break;

                case (int)SYSTEMINFOR.Temp_SYS:
                    #region
                    str = "System";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Temp_SYS2:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Temp_Pump:
                    #region

                    #endregion
                    break;

                case (int)SYSTEMINFOR.Audio_Vendor:
                    #region
                    str = "Realtek";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Audio_No:
                    #region
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Lan_Vendor:
                    #region
                    str = "Realtek";
                    #endregion
                    break;

                case (int)SYSTEMINFOR.NB_Fan_Exist:
                    #region
                    str = "1";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.Get_Dual_Bios:
                    #region
                    // Only bit 7 is tested, since shifting a byte right by 7 leaves just that bit.
                    byte newBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = (newBios >> 7 == 1) ? "1" : "";
                    #endregion
                    break;
                case (int)SYSTEMINFOR.OC_SCENE_FUNC:
                    #region
                    byte ocSceneFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 is masked first, so the shift gives 1 only when that bit is set.
                    ocSceneFlag = (byte)(ocSceneFlag & 0x40);
                    str = (ocSceneFlag >> 6 == 1) ? "1" : "";
                    #endregion
                    break;
            }
            return str;
        }
        #endregion

        #region OC_HW_Item
        /// <summary>
        /// Maps HARDWARE_OBJECT values to display labels, most of them from application resources;
        /// an empty string hides the item. FindResource throws when a key is missing, so every key
        /// used here must exist in the application's resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch (info)
            {
                case (int)HARDWARE_OBJECT.Vcore:
                    #region
                    str = (string)Application.Current.FindResource("m_CPUCore_V");
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.NB_Soc:
                    #region
                    str = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    #endregion
                    break;
                // Uses the same three-name CPU test as SystemInfor for CPU_VDDP.
                case (int)HARDWARE_OBJECT.CPU_VDDP:
                    #region
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.VDD18:
                    #region
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.VDDP_Host:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.Vdgfx:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.DDR_A_VREF:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.DDR_B_VREF:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.DDR_C_VREF:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.DDR_D_VREF:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.DDR_VREF:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.GFX:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.CPU_Core_V:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.CPU_NB_Soc:
                    #region
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.CPU_NB_ACDC:
                    #region
                    str = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.CPU_VDDP_Host:
                    #region
                    str = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.CH_Fan1_Speed:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.CPU_Fan1_Speed:
                    #region
                    str = "CPU fan 1";
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.PUMP_Fan1_Speed:
                    #region
                    str = "PUMP fan 1";
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.SYS_Fan1_Speed:
                    #region
                    str = "SYS fan 1";
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.SYS_Fan2_Speed:
                    #region
                    str = "SYS fan 2";
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.SYS_Fan3_Speed:
                    #region
                    str = "SYS fan 3";
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.SYS_Fan4_Speed:
                    #region
                    str = "SYS fan 4";
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.PUMP_Fan2_Speed:
                    #region

                    #endregion
                    break;

                case (int)HARDWARE_OBJECT.CPU_Temp:
                    #region
                    str = (string)Application.Current.FindResource("m_CPU");
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.PUMP_Temp:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.SYS_Temp:
                    #region
                    str = (string)Application.Current.FindResource("m_SYS");
                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.SYS2_Temp:
                    #region

                    #endregion
                    break;
                case (int)HARDWARE_OBJECT.SYSTEM_Vol:
                    #region

                    #endregion
                    break;
            }
            return str;
        }
        #endregion
        /// <summary>
        /// Values start at 3300000 and count up by one in declaration order, so SYSTEM_Vol is
        /// 3300028. Inserting or reordering members shifts every value after that point.
        /// </summary>
        public enum HARDWARE_OBJECT
        {
            Vcore = 3300000,
            NB_Soc,
            CPU_VDDP,
            VDD18,
            VDDP_Host,
            Vdgfx,
            DDR_A_VREF,
            DDR_B_VREF,
            DDR_C_VREF,
            DDR_D_VREF,
            DDR_VREF,
            GFX,
            CPU_Core_V,
            CPU_NB_Soc,
            CPU_NB_ACDC,
            CPU_VDDP_Host,
            CH_Fan1_Speed,
            CPU_Fan1_Speed,
            PUMP_Fan1_Speed,
            SYS_Fan1_Speed,
            SYS_Fan2_Speed,
            SYS_Fan3_Speed,
            SYS_Fan4_Speed,
            PUMP_Fan2_Speed,
            CPU_Temp,
            PUMP_Temp,
            SYS_Temp,
            SYS2_Temp,
            SYSTEM_Vol
        }
    }
}
