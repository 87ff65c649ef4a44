/*
 * Runs one motherboard's tuning and monitoring. It builds an option table for each setting, reads
 * temperatures, voltages and the DRAM clock from Super I/O sensors, SMBus registers, voltage
 * regulators and CPU SMU registers, and writes chosen voltages back. Each setting has an integer
 * code, and SystemInfor turns a code into a label. An empty label means the board lacks that
 * setting, and it gates most table builds, reads and writes. The constructor detects the DRAM
 * regulator variant and fills the shared vt tables in parallel. After that, getVolCount, getVol,
 * getVolDefault, IsWarningLevel, getWarningLevel and setVol all work in list positions of those
 * tables. Voltages are stored as integers in units of 1/100000 V (120000 is 1.2 V). Hardware is
 * touched only when bHWAction is true; otherwise the cached m_ value is returned.
 */
using CommandCenter.Class;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using CommandCenter.UPI;

namespace CommandCenter.MB.SP3r2
{
    /// <summary>
    /// Works through members that are not declared in this class: the vt tables, the m_ caches,
    /// read_INI, ir35201, pv3203, csFanCtl and the service classes. The constructor must finish
    /// filling vt before any per-code method indexes into it, because those methods index the lists
    /// directly and throw on an out-of-range position.
    /// </summary>
    class MS7B92_1 : Mainboard
    {
        /// <summary>
        /// SMBus slave address and port pairs, one pair per regulator. The methods below use the
        /// same numbers as literals rather than these names; for example, getVol and setVol code 9
        /// use 0x20/0x03, like VOL4. The VOL5_2 and VOL6_2 addresses are the ones chosen when
        /// newDRAM is true.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x10,
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x12,
            VOL2_PORT = 0x00,
            VOL3_SLV = 0xff,
            VOL3_PORT = 0xff,
            VOL4_SLV = 0x20,
            VOL4_PORT = 0x03,
            VOL5_SLV = 0x42,
            VOL5_2_SLV = 0x2C,
            VOL5_PORT = 0x01,
            VOL6_SLV = 0x44,
            VOL6_2_SLV = 0x2E,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x26,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x03,
            REFVOL5_SLV = 0xff,
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 0x28,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x28,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x01,
            REFVOL9_SLV = 0x20,
            REFVOL9_PORT = 0x02,
            REFVOL10_SLV = 0xff,
            REFVOL10_PORT = 0xff,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        /// <summary>
        /// Upper warning limits, in the same 1/100000 V units as the vt voltage lists (145000 is
        /// 1.45 V). The FSB pair is compared against FSB table values rather than voltages.
        /// IsWarningLevel compares a table entry against an Upper value, and getWarningLevel turns
        /// an Upper value into a list index.
        /// </summary>
        enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 110,
            FSB_Lower = 100,

            Vol1_Upper = 145000,
            Vol1_Lower = 0,

            Vol2_Upper = 140000,
            Vol2_Lower = 0,

            Vol3_Upper = 120000,
            Vol3_Lower = 0,

            Vol4_Upper = 198000,
            Vol4_Lower = 0,

            Vol5_Upper = 141000,
            Vol5_Lower = 0,

            Vol6_Upper = 141000,
            Vol6_Lower = 0,

            RefVol_Upper = 280000,
            RefVol_Lower = 0,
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
        /// Text of a user-set GPU clock with an optional "MHz" suffix. getVol code 1 parses it only
        /// when the CMOS multiplier is unusable and the text is neither empty nor the localized
        /// Auto label. While it stays empty, the driver-reported IGD frequency is used instead.
        /// </summary>
        private string GPUEngine = "";
	    /// <summary>
	    /// Ensures vt.Vol6 is filled only once. buildTable indexes 11, 18 and 22 can each reach
	    /// buildVolTable6 from different parallel workers, and without this flag the list would get
	    /// its 93 entries appended more than once. The flag is read and set only while thisLock is
	    /// held.
	    /// </summary>
	    private bool bBuildVol6 = false;
	    /// <summary>
	    /// Selects which regulator addresses hold the two DRAM channel voltages. When true, codes
	    /// 10 and 11 use 0x2C and 0x2E; when false, they use 0x42 and 0x44. It is set once in the
	    /// constructor, and both getVol and setVol depend on it, so reads and writes always go to
	    /// the same device.
	    /// </summary>
	    private bool newDRAM = false;
        /// <summary>
        /// Lock object that serializes buildVolTable6. A second caller blocks until the first has
        /// appended every Vol6 entry, then sees bBuildVol6 already set and returns, so callers that
        /// read Vol6 afterwards always see a complete list.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// Sets up helpers and sensor indexes, probes the DRAM regulator variant, then builds every
        /// option table before returning. The probe must come first, because table builds 18 and 22
        /// read the DRAM channel voltage through getVol, which uses newDRAM to pick the regulator
        /// address.
        /// </summary>
        public MS7B92_1()
        {
            // The INI file under the Windows directory holds the VOL/CPU flag. setVol code 6
            // writes that flag, and getVol code 6 reads it to decide between a BIOS read and a
            // regulator read.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // The regulator helper for codes 6 and 7 (registers 0x10 and 0x12). It reaches the
            // device through the SMBus service passed in here.
            ir35201 = new IR35201(Class_MSISMBService);

            // Sensor indexes for the Super I/O reads in getTemp: nCPUtemp for code 81, nNBtemp for
            // code 83 and nSystemp2 for code 84.
            nCPUtemp = 0x9;
            nNBtemp = 0x92;
            nSystemp2 = 0x94;
            nSysFan8Type = 0x00;
            nSysFan8 = 0x12;
            nSysFan8_Speed = 0x62;
            // Marks the board as having two separate DRAM voltage rails, matching codes 10 and 11
            // (channels A/B and C/D).
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;

            // Word read at SMBus address 0x2C, command 0x21. This is the address that codes 10 and
            // 11 use for channel A/B when newDRAM is true.
            int data = Class_MSISMBService.WordOfBlockRead2(0x2C, 0x21);
            
            // Strict bounds on both sides: 0x1234 gives true, while 0 or 0xFFFF gives false, which
            // keeps the 0x42/0x44 addresses.
            newDRAM = data > 0x00 && data < 0xFFFF;
            // The upper bound is exclusive, so indexes 0 through 31 run concurrently and
            // Parallel.For returns only after all of them finish. Each index fills its own vt
            // lists, except that Vol6 may be requested by three indexes at once, which is why
            // buildVolTable6 locks. Log lines can appear in any order.
            Parallel.For(0x00, 0x20, i =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Returns a temperature for sensor code Temp. With bHWAction false, or when SystemInfor
        /// has no label for the code, it returns the cached m_ value without touching hardware.
        /// Codes 94 and 95 always read the CPU service directly, and any unlisted code returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                case 81:
                    if (bHWAction && (SystemInfor(81, 0) != ""))
                    {
                        // Super I/O reading for the CPU. A result of 0 or 255 triggers the
                        // fallback of Tjmax minus the core reading from the CPU service.
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        if (m_CPUTemp == 0 || m_CPUTemp == 255) m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        // The offset applies to both the sensor path and the fallback path. For
                        // example, a reading of 60 with CPUTDP 180 is stored as 33, and with
                        // CPUTDP 140 it is stored as 50.
                        m_CPUTemp -= MOTHERBOARD_VARIABLE.CPUTDP == 140 ? 10 : 27;
                    }
                    result = m_CPUTemp;
                    break;
                case 93:
                    if (bHWAction && (SystemInfor(93, 0) != ""))
                    {
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
			            // The second CPU sensor uses the same 0/255 fallback as code 81, but no
			            // TDP offset is subtracted.
			            if (m_CPUTemp2 == 0 || m_CPUTemp2 == 255) m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    result = m_CPUTemp2;
                    break;
                case 82:
                    if (bHWAction && (SystemInfor(82, 0) != ""))
                    {
                        // The raw value goes through result first. A reading of 255 or more leaves
                        // the previous m_SYSTemp in place, so a failed read shows the last good
                        // value rather than 255.
                        result = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        m_SYSTemp = (result < 255) ? result : m_SYSTemp;
                    }
                    result = m_SYSTemp;
                    break;
                case 83:
                    if (bHWAction && (SystemInfor(83, 0) != ""))
                    {
                        result = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = (result < 255) ? result : m_NBTemp;
                    }
                    result = m_NBTemp;
                    break;
                case 84:
                    if (bHWAction && (SystemInfor(84, 0) != ""))
                    {
                        result = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = (result < 255) ? result : m_SYSTemp2;
                    }
                    result = m_SYSTemp2;
                    break;
                case 85:
                    if (bHWAction && (SystemInfor(85, 0) != ""))
                    {
                        // Codes 85 to 87 read channels 1 to 3 through hw6_GetTemperature. Codes 88
                        // and 89 read channels 0 and 1 through hw7_GetTemperature. All of them
                        // apply the same keep-last-value-on-255 rule.
                        result = Class_PELRAVELSuperIOService.hw6_GetTemperature(1);
                        m_SYSTemp3 = (result < 255) ? result : m_SYSTemp3;
                    }
                    result = m_SYSTemp3;
                    break;
                case 86:
                    if (bHWAction && (SystemInfor(86, 0) != ""))
                    {
                        result = Class_PELRAVELSuperIOService.hw6_GetTemperature(2);
                        m_SYSTemp4 = (result < 255) ? result : m_SYSTemp4;
                    }
                    result = m_SYSTemp4;
                    break;
                case 87:
                    if (bHWAction && (SystemInfor(87, 0) != ""))
                    {
                        result = Class_PELRAVELSuperIOService.hw6_GetTemperature(3);
                        m_SYSTemp5 = (result < 255) ? result : m_SYSTemp5;
                    }
                    result = m_SYSTemp5;
                    break;
                case 88:
                    if (bHWAction && (SystemInfor(88, 0) != ""))
                    {
		                result = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
		                m_SYSTemp6 = (result < 255) ? result : m_SYSTemp6;
		            }
		            result = m_SYSTemp6;
                    break;
                case 89:
                    if (bHWAction && (SystemInfor(89, 0) != ""))
                    {
		                result = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
		                m_SYSTemp7 = (result < 255) ? result : m_SYSTemp7;
		            }
		            result = m_SYSTemp7;
                    break;
                case 90:
                    if (bHWAction && (SystemInfor(90, 0) != ""))
                    {
                        // Codes 90 to 92 read channels 1 to 3 of hw2_GetTemperature.
                        result = Class_PELRAVELSuperIOService.hw2_GetTemperature(1);
                        m_SYSTemp8 = (result < 255) ? result : m_SYSTemp8;
                        // Besides the 255 rule, a cached value from 192 to 207 inclusive is
                        // replaced with 0. For example, 200 becomes 0 while 191 and 208 pass
                        // through unchanged.
                        if (m_SYSTemp8 >= 192 && m_SYSTemp8 <= 207) m_SYSTemp8 = 0;
                    }
                    result = m_SYSTemp8;
                    break;
                case 91:
                    if (bHWAction && (SystemInfor(91, 0) != ""))
                    {
		                result = Class_PELRAVELSuperIOService.hw2_GetTemperature(2);
		                m_SYSTemp9 = (result < 255) ? result : m_SYSTemp9;
                        if (m_SYSTemp9 >= 192 && m_SYSTemp9 <= 207) m_SYSTemp9 = 0;
		            }
		            result = m_SYSTemp9;
                    break;
                case 92:
                    if (bHWAction && (SystemInfor(89, 0) != ""))
                    {
                        result = Class_PELRAVELSuperIOService.hw2_GetTemperature(3);
                        m_SYSTemp10 = (result < 255) ? result : m_SYSTemp10;
                        if (m_SYSTemp10 >= 192 && m_SYSTemp10 <= 207) m_SYSTemp10 = 0;
		            }
		            result = m_SYSTemp10;
                    break;
                case 94:
                    // Codes 94 and 95 bypass the cache and the SystemInfor check, and read the CPU
                    // service on every call.
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reads a memory clock code from the SMU and returns the DRAM frequency for base clock
        /// blck. It also reports the chosen ratio through the ref parameter. The result is
        /// truncated to an integer before it is returned as a float.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int result = 0;
            uint value = 0;

            // Only the low 7 bits hold the code. A zero tries the next source in turn: address
            // 0x50200 then 0x150200 with argument 0, then both again with argument 1. The first
            // nonzero value wins.
            value = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7f;
            if (value == 0) value = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7f;

            if (value == 0) value = Class_MSICPUService.READ_SMU(0x50200, 1) & 0x7f;
            if (value == 0) value = Class_MSICPUService.READ_SMU(0x150200, 1) & 0x7f;

            try
            {
                // Codes use one of two formulas. One is ratio*2*13333+5 scaled by blck/10000. The
                // other is ratio*2*10000 scaled the same way, which reduces to ratio*2*blck. The
                // ratio itself can be fractional, as in codes 46, 50 and 58.
                switch (value)
                {
                    case 20:
                        ratio = 5;
                        // Worked example with blck 100: (5*2*13333+5)*100/10000 = 1333.35,
                        // truncated to 1333.
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 24:
                        ratio = 8;
                        // Worked example with blck 100: 8*2*10000*100/10000 = 1600. Code 32 also
                        // uses ratio 8 but the other formula, and gives 2133.
                        result = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000));
                        break;
                    case 28:
                        ratio = 7;
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 32:
                        ratio = 8;
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 36:
                        ratio = 12;
                        result = (int)(Convert.ToDouble((ratio * 2 * 10000) * blck / 10000));
                        break;
                    case 40:
                        ratio = 10;
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 44:
                        ratio = 11;
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 42:
                        ratio = 14;
                        result = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000));
                        break;
                    case 46:
                        ratio = 11.5;
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 48:
                        ratio = 16;
                        result = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000));
                        break;
                    case 50:
                        ratio = 12.5;
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 52:
                        ratio = 13;
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 54:
                        ratio = 18;
                        result = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000));
                        break;
                    case 56:
                        ratio = 14;
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 58:
                        ratio = 14.5;
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                    case 60:
                        ratio = 20;
                        result = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000));
                        break;
                    // Any unlisted code, including 0 when all four reads returned 0, is treated as
                    // ratio 8 on the 13333 formula, which gives 2133 at blck 100.
                    default:
                        ratio = 8;
                        result = (int)(Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000));
                        break;
                }
            }
            catch
            {
                // Any exception during the conversion makes the method return 0. In that case
                // ratio keeps whatever value was assigned before the exception.
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Fills csItem with the display strings for setting code Vol and returns how many entries
        /// it added. Voltage entries are scaled from 1/100000 V units to volts with four decimals.
        /// Codes with no table, and unlisted codes, return 0 with csItem left empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
		    // csItem is cleared first, so Insert(i, ...) at increasing i simply appends, and
		    // position i in csItem matches position i in the vt list.
		    csItem.Clear();
            int nCount = 0;
            string strItems = "";

            switch (Vol)
            {
                case 0:
                    nCount = vt.GPURatio.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // GPU ratios use one decimal place. Multipliers (code 4) use two, and FSB
                        // values (code 5) use one.
                        strItems = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    nCount = vt.Multiplier.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        strItems = String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 5:
                    nCount = vt.FSB.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        strItems = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 6:
                    nCount = vt.Vol1.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // The -1 entry that buildVolTable1 puts at position 0 is shown as the
                        // localized Auto text. FindResource throws if the m_Auto key is missing
                        // from the application resources.
                        if (vt.Vol1[i] == -1)
                            strItems = String.Format(Application.Current.FindResource("m_Auto").ToString());
                        else
                            strItems = String.Format("{0:0.0000}", ((double)vt.Vol1[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 7:
                    nCount = vt.Vol2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            strItems = String.Format(Application.Current.FindResource("m_Auto").ToString());
                        else
                            strItems = String.Format("{0:0.0000}", ((double)vt.Vol2[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 8:
                    nCount = vt.Vol3.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // Vol3 is formatted without the Auto check; that table is built without a
                        // -1 entry.
                        strItems = String.Format("{0:0.0000}", ((double)vt.Vol3[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 9:
                    nCount = vt.Vol4.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            strItems = String.Format(Application.Current.FindResource("m_Auto").ToString());
                        else
                            strItems = String.Format("{0:0.0000}", ((double)vt.Vol4[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 10:
                    nCount = vt.Vol5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        strItems = String.Format("{0:0.0000}", ((double)vt.Vol5[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 11:
                    nCount = vt.Vol6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        strItems = String.Format("{0:0.0000}", ((double)vt.Vol6[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 17:
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        strItems = String.Format("{0:0.0000}", ((double)vt.DDRRef[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 18:
                // Codes 18 and 19 share the DDRRef2 list, because both VREF channels use the same
                // table built by buildRefVolTable2.
                case 19:
                    nCount = vt.DDRRef2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        strItems = String.Format("{0:0.0000}", ((double)vt.DDRRef2[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 20:
                    nCount = vt.DDRRef4.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        strItems = String.Format("{0:0.0000}", ((double)vt.DDRRef4[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 21:
                    nCount = vt.DDRRef5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            strItems = String.Format(Application.Current.FindResource("m_Auto").ToString());
                        else
                            strItems = String.Format("{0:0.0000}", ((double)vt.DDRRef5[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 22:
                // Codes 22 and 23 share DDRRef6, the list that buildRefVolTable6 builds.
                case 23:
                    nCount = vt.DDRRef6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        strItems = String.Format("{0:0.0000}", ((double)vt.DDRRef6[i] / 100000));
                        csItem.Insert(i, strItems);
                    }
                    break;
                case 24:
			        nCount = vt.DDRRef8.Count();
			        for(int i = 0; i < nCount; i ++) {
				        strItems = String.Format("{0:0.0000}", ((double)vt.DDRRef8[i] / 100000));
                        csItem.Insert(i, strItems);
			        }
			        break;
		        case 25:
			        nCount = vt.DDRRef9.Count();
			        for(int i = 0; i < nCount; i ++) {
				        strItems = String.Format("{0:0.0000}", ((double)vt.DDRRef9[i] / 100000));
                        csItem.Insert(i, strItems);
			        }
			        break;

                // The fan codes copy csFanCtl into csItem, but nCount is not set on this path, so
                // the return value is 0 while csItem holds the fan entries.
                case 59: case 60: case 61: case 62: case 63: case 64:
				    for(int i = 0; i < csFanCtl.Count; i ++)
					    csItem.Insert(i, csFanCtl[i]);
				    break;

                case 26: break;
                case 27: break;
                case 28: break;
                case 29: break;
                case 30: break;
                case 31: break;
                case 32: break;
            }
            // For table codes this equals the list length, which is the number of valid positions
            // for setVol and IsWarningLevel.
            return nCount;
        }

        /// <summary>
        /// Returns the current value for setting code Vol in volts (the stored units divided by
        /// 100000). When the read is done, pos1 reports the matching position in the code's vt
        /// list, or -1 if there is no match. With bHWAction false, only the cached m_ value is
        /// converted and pos1 stays 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset on every call, so codes that do not set it, and calls without a
            // hardware read, report position 0.
            pos1 = 0;
            float result = 0;
            byte data = 0;
            switch (Vol)
            {
                case 1:
                    if (bHWAction && (SystemInfor(1, 0) != ""))
                    {
                        try
                        {
                            string ce = "";
                            // The CMOS multiplier drives the calculated GPU clock. The value 0x7f,
                            // zero and negative values all send the code to the text or driver
                            // fallback below.
                            int mulValue = getCMOSFunc(0x2, ref ce, false);
                            // getCMOSFunc may write into ce through its ref parameter, but ce is
                            // overwritten with GPUEngine before it is used.
                            ce = GPUEngine;
                            if (mulValue != 0x7f && mulValue > 0)
                            {
                                //cpuid
                                uint[] rCPUID = new uint[4];
                                // Reads CPUID leaf 1 into rCPUID. Element 0 holds the processor
                                // signature.
                                Class_MSICPUService.CPUID(ref rCPUID, 1);
                                int nType = 0;
                                uint cpuSignature = 0;
                                if (rCPUID != null)
                                {
                                    // The mask clears the low four stepping bits, so signatures
                                    // that differ only in stepping give the same value.
                                    cpuSignature = rCPUID[0] & 0xFF0FF0;
                                }
                                // Four signature groups map to nType 1 to 4, and any other
                                // signature maps to 0.
                                if (cpuSignature == 0x610F00)
                                    nType = 1;
                                else if (cpuSignature == 0x610F30)
                                    nType = 2;
                                else if (cpuSignature == 0x630F00 || cpuSignature == 0x630F80)
                                    nType = 3;
                                else if (cpuSignature == 0x700F00)
                                    nType = 4;
                                else
                                    nType = 0;

                                uint GMCLKCURRENT;
                                uint FDD_COC_FID;
                                float FDD;

                                // The shift happens before the mask, so this is the 6-bit field at
                                // bits 13 to 18 of the SMU value.
                                GMCLKCURRENT = Class_MSICPUService.READ_SMU(0xC001400C, 0) >> 13 & 0x3F;
                                // Adding 16 to that field and multiplying by the CPU clock gives
                                // FDD. For example, a field of 4 at clock 100 gives 2000.
                                FDD = (GMCLKCURRENT + 16) * (float)getCPUClock(true);

                                FDD_COC_FID = 0;
                                // Bits 25 to 31 of the second SMU value form a 7-bit field.
                                FDD_COC_FID = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;

                                // FDD is truncated to int before the multiplication. The two
                                // following steps round to the nearest whole number. Example: FDD
                                // 2000 with mulValue 30 gives 20000000/750 = 26666; the remainder
                                // 66 is at least 50, so 100 is added, and 26766/100 = 267. With
                                // mulValue 40 it gives exactly 200.
                                int tempf = (int)FDD * 10000 / (mulValue * 25);
                                if (!(tempf % 100 < 50))
                                    tempf = tempf + 100;
                                tempf = tempf / 100;

                                // The rounded clock is scaled by VOLT_UNIT into the same stored
                                // units as the voltages, so the final division by 100000 turns it
                                // back.
                                m_GPUFrequency = (tempf * VOLT_UNIT);
                            }
                            else
                            {
                                // The "MHz" suffix is removed before float.Parse. Text that still
                                // fails to parse throws into the catch below, which sets the
                                // frequency to 0.
                                if (!ce.Equals(Application.Current.FindResource("m_Auto")) && !String.IsNullOrEmpty(ce))
                                {
                                    ce = ce.Replace("MHz","");
                                    m_GPUFrequency = float.Parse(ce) * 100000;
                                }
                                else
                                    m_GPUFrequency = (float)Class_MSICPUService.getIGDFrequency()*100000;
                            }
                        }
                        catch
                        {
                            // Any failure along these paths reports 0 instead of leaving the old
                            // cached frequency.
                            m_GPUFrequency = 0;
                        }
                    }
                    result = m_GPUFrequency;
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    if (bHWAction && (SystemInfor(6, 0) != ""))
                    {
                        bool bNewRead = true;
                        // Anything other than "on", including an empty or missing value, takes the
                        // BIOS branch. setVol code 6 writes "on", and from then on the regulator
                        // register is read instead.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // A ×10 rescale is allowed below only on the very call that reads the
                            // BIOS settings. Later calls on this branch keep the previous m_Vol1
                            // unchanged.
                            bNewRead = bFirstGetVol;
                            // Without bSupportRaven, this branch never updates m_Vol1, so it keeps
                            // its earlier value.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> csTemp = new List<string>();
                                    bool bvid = false, bvcc = false, bvcb = false,
                                        bvvi = false, bvvp = false, bOverridevdd = false,
                                        bVDDIO_MEM = false;
                                    string vid = "0", vcc = "0", vcb = "0",
                                        DP0 = "0", DP1 = "0", SPD_demonstration = "0",
                                        _voltage;

                                    // Reads the override setting first. bOverridevdd reports
                                    // whether the BIOS item exists, and that decides which group
                                    // of three follow-up reads is done.
                                    _voltage = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bOverridevdd, "", "", 1);
                                    // Joining the current thread with a timeout simply waits about
                                    // 50 ms (100 ms in the other group) between consecutive BIOS
                                    // reads.
                                    Thread.CurrentThread.Join(50);
                                    if (bOverridevdd)
                                    {
                                        DP0 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bvvi, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        DP1 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bvvp, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        SPD_demonstration = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bVDDIO_MEM, "false", "false", 4);
                                    }
                                    else
                                    {
                                        vid = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref bvid, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        vcc = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref bvcc, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        vcb = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref bvcb, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }
                                    // If none of the BIOS items was found, the voltage is taken as
                                    // 0.
                                    if(bvid || bvcc || bvcb || bvvi || bvvp || bOverridevdd || bVDDIO_MEM)
                                    {
                                        // Fixed priority order: vid, vcc, vcb, the override value,
                                        // DP0, DP1, then SPD_demonstration. The first one that is
                                        // neither "0" nor "Auto" is used. Strings never read in
                                        // this call keep their "0" initial value and are skipped.
                                        if (!vid.Equals("0") && !vid.Equals("Auto"))
                                        {
                                            // StringToInt's result is multiplied by 10. If that
                                            // still misses the table, the check after this block
                                            // multiplies by 10 again.
                                            m_Vol1 = Class_LogMessage.StringToInt(vid) * 10;
                                        }
                                        else if (!vcc.Equals("0") && !vcc.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(vcc) * 10;
                                        }
                                        else if (!vcb.Equals("0") && !vcb.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(vcb) * 10;
                                        }
                                        else if (!_voltage.Equals("0") && !_voltage.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(_voltage) * 10;
                                        }
                                        else if (!DP0.Equals("0") && !DP0.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(DP0) * 10;
                                        }
                                        else if (!DP1.Equals("0") && !DP1.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(DP1) * 10;
                                        }
                                        else if (!SPD_demonstration.Equals("0") && !SPD_demonstration.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(SPD_demonstration) * 10;
                                        }
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    // Cleared after the first BIOS read, so later calls on this
                                    // branch skip the BIOS reads and reuse the cached m_Vol1.
                                    bFirstGetVol = false;
                                }
                            }
                        }
                        else
                        {
                            // Register 0x10 of the IR35201 holds the value that setVol code 6
                            // writes.
                            m_Vol1 = ir35201.getVolReg(0x10, 0);
                        }
                        // Worked example: 120000 is (120000-90000)/1250 = 24 steps above the first
                        // value, so it sits at position 25 after the -1 Auto entry.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                        // If the value is not found, it is tried once more at ten times the size.
                        // For example, 12000 misses, 120000 is found at position 25. If that also
                        // misses, pos1 stays -1.
                        if (bNewRead && m_Vol1 > 0 && pos1 < 0)
                        {
                            m_Vol1 = m_Vol1 * 10;
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        
                    }
                    result = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && (SystemInfor(7, 0) != ""))
                    {
                        // The value in register 0x12 is looked up in Vol2 as it is, with no
                        // rescaling; a miss leaves pos1 at -1.
                        m_Vol2 = ir35201.getVolReg(0x12, 0);
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }	
                    result = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && (SystemInfor(8, 0) != ""))
                    {
                        // A raw 0 is treated as 128, which is where the second segment of
                        // Vol3ToSMBVal starts (105000).
                        data = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (data == 0) data = 128;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(data);
                        // m_Vol3 changes only when the byte matches a table entry. An unknown byte
                        // leaves the old value in place and pos1 at -1.
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && (SystemInfor(9, 0) != ""))
                    {
                        // The opposite mapping to code 8: a raw 128 is treated as 0, the Vol4
                        // default entry (180000).
                        data = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                        if (data == 128) data = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && (SystemInfor(10, 0) != ""))
                    {
                        // The regulator value is multiplied by 100 into stored units. For example,
                        // 1210 becomes 121000. setVol divides by 100 before writing.
                        m_Vol5 = (long)pv3203.getVolReg((newDRAM) ? (byte)0x2C : (byte)0x42) * 100;
                        // The reading is snapped to the Vol5 entry with the lowest
                        // GetVoltageDiscount score. OrderBy is stable, so ties go to the earlier
                        // entry. The list must not be empty, because First throws on an empty
                        // sequence.
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    result = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && (SystemInfor(11, 0) != ""))
                    {
                        m_Vol6 = (long)pv3203.getVolReg((newDRAM) ? (byte)0x2E : (byte)0x44) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    result = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && (SystemInfor(17, 0) != ""))
                    {
                        // For codes 17, 20, 24 and 25, a raw 128 (or 64 for code 20) is treated as
                        // 0, the default position in those tables.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (data == 128) data = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && (SystemInfor(18, 0) != ""))
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        // For codes 18, 19, 22 and 23, a raw 0 is treated as 128. In the tables
                        // built by buildRefVolTable2 and buildRefVolTable6, that entry holds half
                        // the channel C/D voltage. setVol writes 128 back as 0.
                        if (data == 0) data = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && (SystemInfor(19, 0) != ""))
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (data == 0) data = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && (SystemInfor(20, 0) != ""))
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                        if (data == 64) data = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && (SystemInfor(21, 0) != ""))
                    {
                    }
                    // Code 21 has no hardware read, so it always returns the cached m_RefVol5.
                    result = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && (SystemInfor(22, 0) != ""))
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        if (data == 0) data = 128;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && (SystemInfor(23, 0) != ""))
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (data == 0) data = 128;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol7 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol7;
                    break;
                case 24:
			        if(bHWAction && (SystemInfor(24,0) != "")) {
				        data = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01)); 
				        if(data == 128) data = 0;
				        pos1 = vt.DDRRef8ToSMBVal.IndexOf(data);	
				        if(pos1 >= 0 && pos1 < vt.DDRRef8.Count())				m_RefVol8 = vt.DDRRef8[pos1];
			        }								result = m_RefVol8;
			        break;
		        case 25:
			        if(bHWAction && (SystemInfor(25,0) != "")) {
				        data = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02)); 
				        if(data == 128) data = 0;
				        pos1 = vt.DDRRef9ToSMBVal.IndexOf(data);	
				        if(pos1 >= 0 && pos1 < vt.DDRRef9.Count())				m_RefVol9 = vt.DDRRef9[pos1];
			        }								result = m_RefVol9;
                    break;
                case 42:
                    if (bHWAction && (SystemInfor(42, 0) != ""))
                    {
                        // Direct Super I/O voltage inputs are returned as reading*100, so after
                        // the final division they equal reading/1000. For example, 1250 gives
                        // 1.25.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                    }
                    result = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && (SystemInfor(43, 0) != ""))
                    {
                        // Retries while the reading is 0 or negative. Counting the first read, at
                        // most seven reads are made (i from 0 to 6) before giving up with the last
                        // reading.
                        int i = 0;
                        do
                        {
                            // This input is doubled before scaling: a reading of 600 becomes 1200,
                            // which is 1.2 after the final division.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    result = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && (SystemInfor(44, 0) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) * 2;

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    result = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && (SystemInfor(45, 0) != ""))
                    {
                        int i = 0;
                        do
                        {
                            // Same input channel as code 44, but without the doubling.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    result = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && (SystemInfor(46, 0) != ""))
                    {
                        int i = 0;
                        do
                        {
                            // Codes 46 to 48 take their values from MCU input channels 1, 0 and 2,
                            // with the same retry rule.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(1);

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    result = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && (SystemInfor(47, 0) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(0);

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    result = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && (SystemInfor(48, 0) != ""))
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(2);

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    result = m_HWVol7 * 100;
                    break;
            }

            // Every code shares this single conversion from stored units to volts. For example,
            // 121000 becomes 1.21, and codes that did nothing return 0.
            result /= 100000;

            return result;
        }

        /// <summary>
        /// Returns the list position of the default entry for setting code Vol, as a double, so
        /// callers index vt with it. The result is -1 when the code has no default or when the
        /// default value is not in its list.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double defalutVol = -1;
            switch (Vol)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    // Uses the CPU's default ratio as reported by the CPU class, found by value in
                    // the multiplier table.
                    defalutVol = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 5:
                    break;
                case 6:
                    // Position 0, because buildVolTable1 adds the -1 Auto entry first.
                    defalutVol = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    defalutVol = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    // The default is the first entry of the 128 segment: position 20, which is
                    // 105000 or 1.05 V.
                    defalutVol = vt.Vol3ToSMBVal.IndexOf(128);
                    break;
                case 9:
                    // SMB value 0 is the third fixed entry: position 2, which is 180000 or 1.8 V.
                    defalutVol = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
			        // Worked example: (121000-108000)/1000 = 13, so the default is position 13. If
			        // the list starts with a negative Auto entry, that entry's position is
			        // returned instead.
			        long match_value = 121000;

			        if(vt.Vol5[0] < 0)					                
				        match_value = -1;

			        defalutVol = vt.Vol5.IndexOf(match_value);					                
			        break;
		        case 11:
			        long match_value2 = 121000;

			        if(vt.Vol6[0] < 0)					                
				        match_value2 = -1;

			        defalutVol = vt.Vol6.IndexOf(match_value2);					                
                    break;
                case 17:
                    // In the DDRRef table, SMB 0 follows the 126 entries for 254 down to 129, so
                    // the default is position 126 (250000, 2.5 V).
                    defalutVol = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                    // The 128 entry follows the low segment, so its position depends on the
                    // channel C/D voltage that was read while the table was built.
                    defalutVol = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 19:
                    defalutVol = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 20:
                    defalutVol = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:
                    // buildRefVolTable5 adds nothing, so this finds no match and returns -1.
                    defalutVol = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                case 22:
			        defalutVol = vt.DDRRef6ToSMBVal.IndexOf(128);
			        break;
		        case 23:
			        defalutVol = vt.DDRRef6ToSMBVal.IndexOf(128);
			        break;
		        case 24:
			        // SMB 0 follows the 20 entries for 148 down to 129, so the default is position
			        // 20 (105000 for DDRRef8, 250000 for DDRRef9).
			        defalutVol = vt.DDRRef8ToSMBVal.IndexOf(0);
			        break;
                case 25:
                    defalutVol = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
            }
            return defalutVol;
        }

        /// <summary>
        /// Returns true when the table entry at pos for setting code Vtype reaches its upper limit.
        /// pos must be a valid position in that code's list, or indexing throws. Unlisted codes,
        /// and code 5, return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    // The comparison is inclusive. For example, Vol1 entry 145000 (position 45)
                    // already warns, and 143750 does not.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
				        bWarning = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
				        bWarning = true;
			        break;
                case 8:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
				        bWarning = true;
			        break;
                case 9:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
				        bWarning = true;
			        break;
                case 10:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
				        bWarning = true;
			        break;
                case 11:
                    // Vol6 and the codes 20, 21, 24 and 25 compare strictly, so an entry exactly
                    // at the limit does not warn.
                    if (vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper)
				        bWarning = true;
			        break;
                case 17:
			        if(vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)                    
				        bWarning = true; 
			        break;
		        case 18:
			        // Codes 18 and 19 share the DDRRef2 list, so a given pos means the same
			        // voltage for both channels.
			        if(vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)                    
				        bWarning = true; 
			        break;
		        case 19:
			        if(vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)                    
				        bWarning = true; 
			        break;
		        case 20:
			        if(vt.DDRRef4[pos] > (long)VOLTAGE_THRESHOLD.RefVol4_Upper)                    
				        bWarning = true; 
			        break;
		        case 21:
			        if(vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol5_Upper)                    
				        bWarning = true; 
			        break;
		        case 22:
			        if(vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)                    
				        bWarning = true; 
			        break;
		        case 23:
			        if(vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)                    
				        bWarning = true; 
			        break;
		        case 24:
			        if(vt.DDRRef8[pos] > (long)VOLTAGE_THRESHOLD.RefVol8_Upper)                    
				        bWarning = true; 
			        break;
		        case 25:
                    if (vt.DDRRef9[pos] > (long)VOLTAGE_THRESHOLD.RefVol9_Upper)                
				        bWarning = true; 
			        break;
            }

            return bWarning;
        }
        /// <summary>
        /// Sets the position range within which a setting is considered safe. minIndex is always 0
        /// except for FSB. maxIndex is the entry closest to the upper limit by GetVoltageDiscount
        /// score, or 0 if the lookup misses. Unlisted codes leave both ref values unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:	//FSB
                    // Looks up the FSB limits by value. If 100 is missing, minIndex falls back to
                    // 0; if 110 is missing, maxIndex falls back to the last position.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                case 6: //Vol1
                    bool bWarning = true;
			        int match_value;
					
			        // Ranks every Vol1 entry against 145000 and takes the best, with ties going to
			        // the earlier entry. 145000 itself is present at position 45. The cast to int
			        // does not lose anything for these magnitudes.
			        match_value = (int)vt.Vol1.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First ();

                    // The IndexOf check guards the assignment, but a value taken from the list is
                    // normally found; the 0 fallback only matters if the round trip through int
                    // changes the value.
                    if (vt.Vol1.IndexOf(match_value) > -1)
                        maxIndex = vt.Vol1.IndexOf(match_value);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
                    break;
                case 7: //Vol2
                    bWarning = true;
			        int match_vol2 = (int)vt.Vol2.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First ();

                    if (vt.Vol2.IndexOf(match_vol2) > -1)
                        maxIndex = vt.Vol2.IndexOf(match_vol2);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 8: //Vol3
                    bWarning = true;
			        int match_vol3 = (int)vt.Vol3.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First ();

                    if (vt.Vol3.IndexOf(match_vol3) > -1)
                        maxIndex = vt.Vol3.IndexOf(match_vol3);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 9: //Vol4
                    bWarning = true;
			        int match_vol4 = (int)vt.Vol4.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First ();

                    if (vt.Vol4.IndexOf(match_vol4) > -1)
                        maxIndex = vt.Vol4.IndexOf(match_vol4);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 10: //Vol5
                    bWarning = true;
			        int match_vol5 = (int)vt.Vol5.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First ();

                    if (vt.Vol5.IndexOf(match_vol5) > -1)
                        maxIndex = vt.Vol5.IndexOf(match_vol5);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 11: //Vol6
                    bWarning = true;
			        int match_vol6 = (int)vt.Vol6.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First ();

                    if (vt.Vol6.IndexOf(match_vol6) > -1)
                        maxIndex = vt.Vol6.IndexOf(match_vol6);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 17:
			        bWarning = true;
			        int match_ref1 = (int)vt.DDRRef.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First ();

                    if (vt.DDRRef.IndexOf(match_ref1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(match_ref1);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 18:
			        bWarning = true;
			        int match_ref2 = (int)vt.DDRRef2.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First ();

                    if (vt.DDRRef2.IndexOf(match_ref2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(match_ref2);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 19:
			        bWarning = true;
			        int match_ref3 = (int)vt.DDRRef2.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First ();

                    if (vt.DDRRef2.IndexOf(match_ref3) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(match_ref3);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 20:
			        bWarning = true;
			        int match_ref4 = (int)vt.DDRRef4.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First ();

                    if (vt.DDRRef4.IndexOf(match_ref4) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(match_ref4);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 21:
			        bWarning = true;
			        int match_ref5 = (int)vt.DDRRef5.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First ();

                    if (vt.DDRRef5.IndexOf(match_ref5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(match_ref5);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 22:
			        bWarning = true;
			        int match_ref6 = (int)vt.DDRRef6.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First ();

                    if (vt.DDRRef6.IndexOf(match_ref6) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(match_ref6);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 23:
			        bWarning = true;
			        int match_ref7 = (int)vt.DDRRef6.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First ();

                    if (vt.DDRRef6.IndexOf(match_ref7) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(match_ref7);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 24:
			        bWarning = true;
			        int match_ref8 = (int)vt.DDRRef8.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First ();

                    if (vt.DDRRef8.IndexOf(match_ref8) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(match_ref8);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
                case 25:
			        bWarning = true;
			        int match_ref9 = (int)vt.DDRRef9.OrderBy (p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol9_Upper, p)).First ();

                    if (vt.DDRRef9.IndexOf(match_ref9) > -1)
                        maxIndex = vt.DDRRef9.IndexOf(match_ref9);
                    else
                        maxIndex = 0;
				
				    bWarning = false;

                    minIndex = 0;
			        break;
            }
        }
        /// <summary>
        /// Fills Vol1 with the -1 Auto entry, then 90000 to 170000 in steps of 1250, giving 66
        /// entries in total.
        /// </summary>
        private void buildVolTable1()
        {
            long start = 90000;
            long end = 170000;

            long voltage = 0;
            int volCount = 0;

            vt.Vol1.Add(-1);
            do
            {
                // volCount grows by 2 while the factor stays 625, so each step is 1250. For
                // example, the second value is 91250.
                voltage = start + (625) * volCount;

                // The loop stops only when the value equals end exactly. end minus start must be a
                // whole multiple of 1250, or the loop never ends (80000/1250 = 64 here).
                vt.Vol1.Add(voltage);
                volCount = volCount + 2;

            } while (voltage != end);
        }
        /// <summary>
        /// Same scheme as Vol1: the -1 Auto entry, then 80000 to 140000 in steps of 1250, which is
        /// 48 steps and 50 entries in total.
        /// </summary>
        private void buildVolTable2()
        {
            long start = 80000;
            long end = 140000;

            long voltage = 0;
            int volCount = 0;

            vt.Vol2.Add(-1);
            do
            {
                voltage = start + (625) * volCount;

                vt.Vol2.Add(voltage);
                volCount = volCount + 2;

            } while (voltage != end);
        }

        /// <summary>
        /// Builds Vol3 and its parallel SMB byte list, entry for entry. The same position in both
        /// lists links a voltage to the byte that getVol matches and setVol writes.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 20; i >= 1; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Integer arithmetic gives exactly 1000 per step: (i-20)*19000/-19 = (20-i)*1000.
                // So byte 20 maps to 85000 and byte 1 maps to 104000.
                vt.Vol3.Add((long)(85000 + Math.Abs(((i - 20) * (long)(105000 - 86000) / -19))));
            }

            for (int i = 128; i <= 203; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Byte 128 maps to 105000 and each byte above adds 1000, up to byte 203 at 180000.
                // Together with the first segment that makes 96 entries.
                vt.Vol3.Add((long)(105000 + Math.Abs(((i - 128) * (long)(180000 - 105000) / 75)))); //75 units in total
            }
        }
        /// <summary>
        /// Nine fixed byte-to-voltage pairs, from 160000 to 240000 in steps of 10000. Bytes 148 and
        /// 138 sit below the default byte 0, and bytes 10 to 60 sit above it.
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
        /// 108000 to 200000 in steps of 1000, giving 93 entries with no Auto entry. The loop stops
        /// only on an exact hit of end, so end minus start must stay a multiple of 1000.
        /// </summary>
        private void buildVolTable5()
        {
            long start = 108000;
            long end = 200000;

            long voltage = 0;
            int volCount = 0;

            do
            {
				voltage = start + (1000) * volCount;

                vt.Vol5.Add(voltage);
                volCount++;

            } while (voltage != end);
        }
        /// <summary>
        /// Same values as Vol5. This table is read by buildRefVolTable2 and buildRefVolTable6 as
        /// well as by code 11, so several parallel builders may call it.
        /// </summary>
        private void buildVolTable6()
        {
		    // Both the check and the set of bBuildVol6 happen inside the lock. A caller that
		    // arrives while another is building waits here, then finds the list already complete.
		    lock (thisLock)
		    {
			    if(!bBuildVol6) {
				    bBuildVol6 = true;
                    long start = 108000;
                    long end = 200000;

				    long voltage = 0;
				    int volCount = 0;

				    do
				    {
                        voltage = start + (1000) * volCount;

					    vt.Vol6.Add(voltage);
					    volCount++;

				    } while (voltage != end);
			    }
		    }
        }

        /// <summary>
        /// Builds the vt list or lists for one setting code. Voltage codes are built only when
        /// SystemInfor has a label for them, so getVolCount returns 0 for unsupported codes. Codes
        /// without a case add nothing.
        /// </summary>
        private void buildTable(int Vol) 
        {
            switch (Vol)
            {
                case 0:
                    // Ratio, multiplier and FSB tables come from the CPU class and are built
                    // regardless of SystemInfor.
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    // The flag is true only when the board name from SystemInfor(101) matches
                    // "Z68" ignoring case.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101, 0).ToUpper() == "Z68");
                    break;
                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
					if(SystemInfor(6,0) != "")
						buildVolTable1();
                    break;
                case 7:
					if(SystemInfor(7,0) != "")
                        buildVolTable2();
                    break;
                case 8:
					if(SystemInfor(8,0) != "")
                        buildVolTable3();
                    break;
                case 9:
					if(SystemInfor(9,0) != "")
                        buildVolTable4();
                    break;
                case 10:
					if(SystemInfor(10,0) != "")
                        buildVolTable5();
                    break;
                case 11:
					if(SystemInfor(11,0) != "")
                        buildVolTable6();
                    break;
                case 17:
					if(SystemInfor(17,0) != "")
                        buildRefVolTable();
                    break;
                case 18:
					if(SystemInfor(18,0) != "")
                        buildRefVolTable2();
                    break;
                case 19:
					if(SystemInfor(19,0) != "")
                        buildRefVolTable3();
                    break;
                case 20:
					if(SystemInfor(20,0) != "")
                        buildRefVolTable4();
                    break;
                case 21:
					if(SystemInfor(21,0) != "")
                        buildRefVolTable5();
                    break;
                case 22:
					if(SystemInfor(22,0) != "")
                        buildRefVolTable6();
                    break;
                case 23:
					if(SystemInfor(23,0) != "")
                        buildRefVolTable7();
                    break;
                case 24:
					if(SystemInfor(24,0) != "")
                        buildRefVolTable8();
                    break;
                case 25:
					if(SystemInfor(25,0) != "")
                        buildRefVolTable9();
                    break;
                case 33:
				    string rpmText;
				    // Produces 50 threshold strings, from "100 rpm" to "5000 rpm" in steps of 100.
				    for (int i = 1; i <= 50; i++) {
					    rpmText = i * 100 + " rpm";
					    csFanThreshold.Add(rpmText);
				    }
				    break;
                // Four duty choices, from 100 down to 25. getVolCount copies them for fan codes 59
                // to 64.
                case 59: case 60:
				    csFanCtl.Add("100");
				    csFanCtl.Add("75");
				    csFanCtl.Add("50");
				    csFanCtl.Add("25");
				    break;
                case 26: break;
                case 27: break;
                case 28: break;
                case 29: break;
                case 30: break;
                case 31: break;
                case 32: break;
            }
        }
        /// <summary>
        /// Two segments: SMB bytes 254 down to 129, then 0 to 70. Byte 128 is not in the list, so
        /// getVol maps a raw 128 to the default byte 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // The step is exactly 1000: byte 254 gives 124000 and byte 129 gives 249000, which
                // is 126 entries.
                vt.DDRRef.Add((long)(124000 + Math.Abs(((i - 254) * (long)(249000 - 124000) / -125))));
            }
            for (int i = 0; i <= 70; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                // Byte 0 gives 250000 and byte 70 gives 320000, which adds 71 entries after
                // position 125.
                vt.DDRRef.Add((long)(250000 + Math.Abs((i * (long)(320000 - 250000) / 70))));
            }
        }
        /// <summary>
        /// Builds the VREF table around half the channel C/D voltage. The lower segment uses bytes
        /// counting down to 1, and the upper segment uses bytes counting up from 128, with 500 per
        /// byte in both.
        /// </summary>
        private void buildRefVolTable2()
        {
		    int index1 = 0;
		    // Vol6 must be complete before getVol code 11 can snap and index into it, so the build
		    // (or the wait on thisLock) comes first.
		    buildVolTable6();
		    // This is a live regulator read during construction. It also updates m_Vol6, and
		    // index1 becomes the position of the snapped value.
		    getVol (11, ref index1, true);
		    // Worked example: a channel voltage of 120000 gives a centre of 60000. The 60000
		    // fallback is used if the position is negative.
		    long V1_12_val_mV = index1 >= 0 ? vt.Vol6 [index1]/2 : 60000;

		    long central_index11 = 1;
		    long central_index11_value = V1_12_val_mV - 500;

		    long central_index12 = 128;
		    long central_index12_value = V1_12_val_mV;
				
		    // The lists are cleared first, so a repeat call rebuilds them instead of appending a
		    // second copy.
		    vt.DDRRef2ToSMBVal.Clear ();
		    vt.DDRRef2.Clear ();
				
		    // Worked example with centre 60000: the lower top is 59500, and maxdiv =
		    // (59500-12000)/500 + 1 = 96. Bytes 96 down to 1 then map to 12000 through 59500, 500
		    // apart. maxdiv must stay above 1, or the division in the loop below divides by zero.
		    int maxdiv = (int)((central_index11_value - 12000) / 500) + 1;

		    for (int i = maxdiv; i >= central_index11; i--) {
			    // Bytes are capped at 127, so this segment never writes a byte value from the
			    // upper segment.
			    vt.DDRRef2ToSMBVal.Add (i > 127 ? 127 : i);
			    vt.DDRRef2.Add (12000 + Math.Abs ((i - maxdiv) * (long)(central_index11_value - 12000) / (long)(central_index11 - maxdiv)));
		    }

		    // Worked example with centre 60000: mindiv = (123500-60000)/500 + 128 = 255. Bytes 128
		    // to 255 then map to 60000 through 123500.
		    int mindiv = (int)((123500 - central_index12_value) / 500) + (int)central_index12;
		    for (int i = (int)central_index12; i <= mindiv; i++) {
			    // The cap at 254 makes the last two entries share byte 254. Because IndexOf
			    // returns the first match, reading byte 254 reports 123000 rather than 123500.
			    vt.DDRRef2ToSMBVal.Add (i > 254 ? 254 : i);
			    vt.DDRRef2.Add (central_index12_value + Math.Abs ((i - central_index12) * (long)(123500 - central_index12_value) / (long)(mindiv - central_index12)));
		    }
        }
        /// <summary>
        /// Fills the DDRRef3 lists with fixed values: bytes 96 down to 1 give 12000 to 59500, and
        /// bytes 128 to 255 give 60000 to 123500, both at 500 per byte.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)(12000 + Math.Abs(((i - 96) * (long)(59500 - 12000) / -95))));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)(60000 + Math.Abs(((i - 128) * (long)(123500 - 60000) / 127))));
            }

            // Appends one more byte-255 entry at 123500 after the loop has already added byte 255.
            // IndexOf finds the earlier one.
            vt.DDRRef3ToSMBVal.Add(255);
            vt.DDRRef3.Add(123500);
        }
        /// <summary>
        /// Same two segments and values as buildRefVolTable, written into the DDRRef4 lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)(124000 + Math.Abs(((i - 254) * (long)(249000 - 124000) / -125))));
            }
            for (int i = 0; i <= 70; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)(250000 + Math.Abs((i * (long)(320000 - 250000) / 70))));
            }
        }
        /// <summary>
        /// Adds no entries, so the DDRRef5 lists stay empty; SystemInfor(21) is empty, so
        /// buildTable does not call this anyway.
        /// </summary>
        private void buildRefVolTable5()
        {

        }
        /// <summary>
        /// Same centre-based scheme as buildRefVolTable2, built from the same channel C/D reading
        /// but written into the DDRRef6 lists used by codes 22 and 23.
        /// </summary>
        private void buildRefVolTable6()
        {
		    int index1 = 0;
		    buildVolTable6();
		    getVol (11, ref index1, true);
		    long V1_12_val_mV = index1 >= 0 ? vt.Vol6 [index1] / 2 : 60000;

		    long central_index22 = 1;
		    long central_index22_value = V1_12_val_mV - 500;

		    long central_index21 = 128;
		    long central_index21_value = V1_12_val_mV;
				
		    vt.DDRRef6ToSMBVal.Clear ();
		    vt.DDRRef6.Clear ();
				
		    int maxdiv = (int)((central_index22_value - 12000) / 500) + 1;

		    for (int i = maxdiv; i >= central_index22; i--) {
			    vt.DDRRef6ToSMBVal.Add (i > 127 ? 127 : i);
			    vt.DDRRef6.Add (12000 + Math.Abs ((i - maxdiv) * (long)(central_index22_value - 12000) / (long)(central_index22 - maxdiv)));
		    }

		    int mindiv = (int)((123500 - central_index21_value) / 500) + (int)central_index21;
		    for (int i = (int)central_index21; i <= mindiv; i++) {
			    vt.DDRRef6ToSMBVal.Add (i > 254 ? 254 : i);
			    vt.DDRRef6.Add (central_index21_value + Math.Abs ((i - central_index21) * (long)(123500 - central_index21_value) / (long)(mindiv - central_index21)));
		    }
        }
        private void buildRefVolTable7()
        {
            // Every other byte, from 96 down to 2, gives 48 entries using the 500-per-byte
            // formula. For example, byte 94 maps to 13000.
            for (int i = 96; i >= 1; i -= 2)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)(12000 + Math.Abs(((i - 96) * (long)(59500 - 12000) / -95))));
            }

            for (int i = 128; i <= 254; i += 2)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                // Bytes 128 to 254 in steps of 2 map to 60000 through 123000, with
                // (123000-60000)/126 = 500 per byte.
                vt.DDRRef7.Add((long)(60000 + Math.Abs(((i - 128) * (long)(123000 - 60000) / 126))));
            }

            // Byte 255 closes the table at 123500, which the step-of-2 loop does not reach.
            vt.DDRRef7ToSMBVal.Add(255);
            vt.DDRRef7.Add(123500);
        }
        /// <summary>
        /// Bytes 148 down to 129 give 85000 to 104000, and bytes 0 to 75 give 105000 to 180000.
        /// Both segments step by exactly 1000.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 148; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)(85000 + Math.Abs(((i - 148) * (long)(104000 - 85000) / -19))));
            }
            for (int i = 0; i <= 75; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)(105000 + Math.Abs((i * (long)(180000 - 105000) / 75))));
            }
        }
        /// <summary>
        /// Bytes 148 down to 129 give 230000 to 249000, and bytes 0 to 70 give 250000 to 320000.
        /// This is the same upper segment as DDRRef and DDRRef4.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 148; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((long)(230000 + Math.Abs(((i - 148) * (long)(249000 - 230000) / -19))));
            }
            for (int i = 0; i <= 70; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((long)(250000 + Math.Abs((i * (long)(320000 - 250000) / 70))));
            }
        }
		
        /// <summary>
        /// Writes the table entry at pos for setting code Vol to its device. pos must be a valid
        /// position in that code's list. Most codes write only when SystemInfor has a label for
        /// them, and codes 21 and unlisted codes do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
				    if(SystemInfor(6,0) != ""){
					    // The stored value from Vol1 goes straight to register 0x10, with no unit
					    // conversion.
					    ir35201.setVolReg(0x10, (int)vt.Vol1[pos], 0);
					    // Records that the CPU voltage was set here, which makes later getVol code
					    // 6 calls read register 0x10 instead of the BIOS values.
					    read_INI.IniWriteValue("VOL", "CPU", "on");
				    }
                    break;
                case 7:
				    if(SystemInfor(7,0) != "")	
					    ir35201.setVolReg(0x12, (int)vt.Vol2[pos], 0);
				    break;
                case 8:
				    if(SystemInfor(8,0) != "")	
					    Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.Vol3ToSMBVal[pos]);
				    break;
                case 9:
				    if(SystemInfor(9,0) != "")	
					    Class_MSISMBService.ByteWrite(0x20, 0x03, vt.Vol4ToSMBVal[pos]);
				    break;
                case 10:
				    if(SystemInfor(10,0) != "")	
					    pv3203.setVolReg((newDRAM) ? (byte)0x2C : (byte)0x42, (int)vt.Vol5[pos] / 100);
				    break;
                case 11:
				    if(SystemInfor(11,0) != "")	
					    pv3203.setVolReg((newDRAM) ? (byte)0x2E : (byte)0x44, (int)vt.Vol6[pos] / 100);
				    break;
                case 17:
				    // The GPIO output is set on every call for codes 17 to 20, 22 and 23, before
				    // and independent of the SystemInfor check.
				    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);
				    if(SystemInfor(17,0) != "")	
					    Class_MSISMBService.ByteWrite(0x26, 0x03, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
				    break;
                case 18:
				    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);
				    if(SystemInfor(18,0) != "")	
					    Class_MSISMBService.ByteWrite(0x26, 0x01, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
				    break;
                case 19:
				    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);
				    if(SystemInfor(19,0) != "")	
					    Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
				    break;
                case 20:
				    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);
				    if(SystemInfor(20,0) != "")	
					    Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRef4ToSMBVal[pos]);
				    break;
                case 21:
				    break;
                case 22:
				    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);
				    if(SystemInfor(22,0) != "")	
					    Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
				    break;
                case 23:
				    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);
				    if(SystemInfor(23,0) != "")	
					    Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
				    break;
                case 24:
				    if(SystemInfor(24,0) != "")	
					    Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
				    break;
                case 25:
				    if(SystemInfor(25,0) != "")	
					    Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

            }
        }

        /// <summary>
        /// Maps a code to a label; an empty result means unsupported, and that is what the
        /// SystemInfor checks elsewhere test. Codes 100 to 105 and 96 to 99 return fixed vendor,
        /// board and chip strings. Codes 70, 76, 77 and 109 return "1" as a flag. Unlisted codes
        /// return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
		    byte NewFlag = 0, NewBios = 0;
            switch (info)
            {
                case 100:
                    result = "AMD";
                    break;
                case 101:
                    // The board name sMB is returned for codes 101 and 103; buildTable code 4
                    // compares it against "Z68".
                    result = sMB;
                    break;
                case 102:
                    result = "AMD";
                    break;
                case 103:
                    result = sMB;
                    break;
                case 104:
                    result = "Nuvoton";
                    break;
                case 105:
                    result = GetSuperIO();
                    break;

                case 4:
                    result = "CPU Ratio";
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
                    result = "CPU Core voltage";
                    break;
                case 7:
                    result = "VDD__SOC Voltage";
                    break;
                case 8:
                    break;
                case 9:
                    result = "CPU 1P8 voltage";
                    break;
                case 10:
                    result = "DRAM CH_A/B (V)";
                    break;
                case 11:
                    result = "DRAM CH_C/D (V)";
                    break;
                case 16:
                    result = "DDR VREF";
                    break;
                case 17:
                    result = "DRAM VPP CH_A/B (V)";
                    break;
                case 18:
                    result = "DRAM VREF CH_A (V)";
                    break;
                case 19:
                    result = "DRAM VREF CH_B (V)";
                    break;
                case 20:
                    result = "DRAM VPP CH_C/D (V)";
                    break;
                case 21:
                    break;
                case 22:
                    result = "DRAM VREF CH_C (V)";
                    break;
                case 23:
                    result = "DRAM VREF CH_D (V)";
                    break;
                case 24:
                    result = "PROM Core voltage";
                    break;
                case 25:
                    result = "PROM PHY voltage";
                    break;
                case 42:
                    result = "VDD__SOC voltage";
                    break;
                case 43:
                    result = "DRAM CH_A/B voltage";
                    break;
                case 44:
                    result = "DRAM CH_C/D voltage";
                    break;
                case 45:
                    break;
                case 46:
                    result = "CPU 1P8 voltage";
                    break;
                case 47:
                    result = "PROM Core voltage";
                    break;
                case 48:
                    result = "PROM PHY voltage";
                    break;

                case 33:
                    break;
                case 59:
                    result = "CPU fan 1";
                    break;
                case 60:
                    result = "PUMP fan 1";
                    break;
                case 61:
                    result = "SYS fan 1";
                    break;
                case 62:
                    result = "SYS fan 2";
                    break;
                case 63:
                    result = "SYS fan 3";
                    break;
                case 64:
                    result = "SYS fan 4";
                    break;
                case 65:
                    result = "SYS fan 5";
                    break;
                case 66:
                    result = "EXT fan 1";
                    break;
                case 67:
                    result = "EXT fan 2";
                    break;
                case 68:
                    result = "EXT fan 3";
                    break;
                case 70:
                    result = "1";
                    break;
                case 76:
                    result = "1";
                    break;
                case 77:
                    result = "1";
                    break;
                case 79:
                    break;

                case 81:
                    result = "CPU";
                    break;
                case 93:
                    break;
                case 82:
                    result = "System";
                    break;
                case 83:
                    result = "MOS";
                    break;
                case 84:
                    result = "PCH";
                    break;
                case 85:
                    result = "M.2 1";
                    break;
                case 86:
                    result = "M.2 2";
                    break;
                case 87:
                    result = "M.2 3";
                    break;
                case 88:
                    result = "PCIE 1";
                    break;
                case 89:
                    result = "PCIE 4";
                    break;
                case 90:
                    result = "T SEN 1";
                    break;
                case 91:
                    result = "T SEN 2";
                    break;
                case 92:
                    result = "T SEN 3";
                    break;
                case 96:
                    result = "Intel";
                    break;
                case 97:
                    result = "Intel";
                    break;
                case 99:
                    result = "Realtek";
                    break;

                case 109:
                    result = "1";
                    break;
                case 111:
				    // Convert.ToByte throws OverflowException if the service returns a value
				    // outside 0 to 255.
				    NewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
				    // Only bit 7 matters. For example, 0x80 or above gives "1", and anything lower
				    // gives an empty string.
				    result = ((NewBios >> 7) == 1) ? "1" : "";
                    break;
			    /* [SP3r2] NewFlag(SMBus) */
                case 110:
				    NewFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
				    // Keeps only bit 6. For example, 0x4A masks to 0x40, shifts to 1 and gives
				    // "1", while 0x3F gives an empty string.
				    NewFlag &= 0x40;
				    result = ((NewFlag >> 6) == 1) ? "1" : "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns the display name for a setting or sensor code. Most names come from localized
        /// resources by key, and a few are fixed strings. Unlisted codes return an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";
            switch (info)
            {
                case 6:
                    // FindResource throws if the key is not found in the application resources, so
                    // any key added here must also exist in the resource dictionaries.
                    result = Application.Current.FindResource("m_CPUCore_V").ToString();
                    break;
                case 7:
                    result = Application.Current.FindResource("m_VDDSOC_V").ToString();
                    break;
                case 8:
                    break;
                case 9:
                    result = Application.Current.FindResource("m_CPU1P8_V").ToString();
                    break;
                case 10:
                    result = Application.Current.FindResource("m_DRAMCH_A_B_V").ToString();
                    break;
                case 11:
                    result = Application.Current.FindResource("m_DRAMCH_C_D_V").ToString();
                    break;
                case 16:
                    result = "DDR VREF";
                    break;
                case 17:
                    result = Application.Current.FindResource("m_DRAMVPPCH_A_B_V").ToString();
                    break;
                case 18:
                    result = Application.Current.FindResource("m_DRAMVREF_A_V").ToString();
                    break;
                case 19:
                    result = Application.Current.FindResource("m_DRAMVREF_B_V").ToString();
                    break;
                case 20:
                    result = Application.Current.FindResource("m_DRAMVPPCH_C_D_V").ToString();
                    break;
                case 21:
                    break;
                case 22:
                    result = Application.Current.FindResource("m_DRAMVREF_C_V").ToString();
                    break;
                case 23:
                    result = Application.Current.FindResource("m_DRAMVREF_D_V").ToString();
                    break;
                case 24:
                    result = Application.Current.FindResource("m_PROMCore_V").ToString();
                    break;
                case 25:
                    result = Application.Current.FindResource("m_PROMPHY_V").ToString();
                    break;
                case 42:
                    result = Application.Current.FindResource("m_VDDSOC_V").ToString();
                    break;
                case 43:
                    result = Application.Current.FindResource("m_DRAMCH_A_B_V").ToString();
                    break;
                case 44:
                    result = Application.Current.FindResource("m_DRAMCH_C_D_V").ToString();
                    break;
                case 45:
                    break;
                case 46:
                    result = Application.Current.FindResource("m_CPU1P8_V").ToString();
                    break;
                case 47:
                    result = Application.Current.FindResource("m_PROMCore_V").ToString();
                    break;
                case 48:
                    result = Application.Current.FindResource("m_PROMPHY_V").ToString();
                    break;

                case 59:
                    result = "CPU fan 1";
                    break;
                case 60:
                    result = "PUMP fan 1";
                    break;
                case 61:
                    result = "SYS fan 1";
                    break;
                case 62:
                    result = "SYS fan 2";
                    break;
                case 63:
                    result = "SYS fan 3";
                    break;
                case 64:
                    result = "SYS fan 4";
                    break;
                case 65:
                    result = "SYS fan 5";
                    break;
                case 66:
                    result = "EXT fan 1";
                    break;
                case 67:
                    result = "EXT fan 2";
                    break;
                case 68:
                    result = "EXT fan 3";
                    break;

                case 81:
                    result = Application.Current.FindResource("m_CPU").ToString();
                    break;
                case 93:
                    break;
                case 82:
                    result = Application.Current.FindResource("m_SYS").ToString();
                    break;
                case 83:
                    result = "MOS";
                    break;
                case 84:
                    result = "PCH";
                    break;
                case 85:
                    result = "M.2 1";
                    break;
                case 86:
                    result = "M.2 2";
                    break;
                case 87:
                    result = "M.2 3";
                    break;
                case 88:
                    result = "PCIE 1";
                    break;
                case 89:
                    result = "PCIE 4";
                    break;
                case 90:
                    result = "T SEN 1";
                    break;
                case 91:
                    result = "T SEN 2";
                    break;
                case 92:
                    result = "T SEN 3";
                    break;
            }
            return result;
        }

    }
}
