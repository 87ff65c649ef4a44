/*
 * Implements the Mainboard overrides for one board model: it reports temperatures, DRAM and
 * integrated-GPU frequencies, and reads and writes voltages through SMBus registers, Super I/O
 * sensors and BIOS settings. The constructor builds lookup tables through buildTable. After that,
 * each voltage is handled as an index into a pair of lists in vt. One list holds the value scaled
 * by 100000 (90000 is shown as 0.9000), and the other holds the raw register code at the same
 * index. getVolCount turns a value list into display strings, getVol maps a register code back to
 * an index and value, setVol writes the code at a chosen index, and getVolDefault, IsWarningLevel
 * and getWarningLevel pick indexes in the same lists. SystemInfor returns a non-empty string for
 * each item the board exposes, and many readers and table builders check it before touching
 * hardware.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Ink;
using CommandCenter.Class;

#endregion

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// The vt tables, the m_ caches, read_INI, csFanCtl, csFanThreshold, bFirstGetVol, sMB and the
    /// sensor indexes are inherited from Mainboard or its bases, because this class does not
    /// declare them.
    /// </summary>
    internal class MS7B87_1 : Mainboard
    {
        /// <summary>
        /// Set once the DRAM lists are filled. buildVolTable4 checks and sets it inside the lock.
        /// </summary>
        private bool bBuildVol4;
        /// <summary>
        /// Replaces the string that getCMOSFunc returns in getVol case 1. While GPUEngine stays
        /// empty, that case falls back to getIGDFrequency whenever no usable ratio is set.
        /// </summary>
        private string GPUEngine = "";
        
        /// <summary>
        /// Order matters here: read_INI must exist before getVol's core-voltage path reads the
        /// VOL/CPU flag, and the vt tables must be filled before any index into them is used.
        /// </summary>
        public MS7B87_1()
        {
            // This config file holds the VOL/CPU flag. setVol writes it, and getVol reads it to
            // choose between BIOS values and SMBus register reads for the core voltage.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Parallel.For returns only after all 32 iterations have finished. The iterations run
            // concurrently and in no fixed order, so any table builder that another builder also
            // calls must guard itself, as buildVolTable4 does.
            Parallel.For(0, 32, i =>
            {
                // The loop index is cast to SYSTEMINFOR only to give the log line a readable name.
                // WriteLog is called from several threads at once.
                Class_LogMessage.WriteLog("Motherboard check table : " + ((SYSTEMINFOR) i), false);
                buildTable(i);
            });
            // The low four bits of the CPU fan bank's mode byte choose the sensor index for the
            // CPU temperature: 0x2 selects 0x91 and 0x8 selects 0x9, and any other value leaves
            // nCPUtemp as inherited. getTemp applies its family offsets only when 0x09 was chosen
            // here.
            byte temp = (byte) Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch ((byte) (temp & 0xF))
            {
                case 0x2:
                    nCPUtemp = 0x91;
                    break;
                case 0x8:
                    nCPUtemp = 0x9;
                    break;
            }
            // The NB and second system sensor indexes are fixed and do not depend on the fan mode
            // read above.
            nNBtemp = 0x92;
            nSystemp2 = 0x94;
        }

        /// <summary>
        /// Pairs of SMBus device address and register for each rail. The same numbers appear as
        /// literals in getVol and setVol: 0x40/0x13 is the core-voltage code register used by
        /// SetVCore, 0x26/0x3 is DRAM voltage, and 0x28 with registers 0x3, 0x1 and 0x2 holds the
        /// memory items.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x40,
            VOL1_PORT = 0x13,
            VOL2_SLV = 0x40,
            VOL2_PORT = 0x32,
            VOL3_SLV = 0x26,
            VOL3_PORT = 0x1,
            VOL4_SLV = 0x26,
            VOL4_PORT = 0x3,
            VOL5_SLV = 0x50,
            VOL5_PORT = 0x2,
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,
            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x2,
            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x3,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x1,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Limits on the same 100000 scale as the vt voltage lists, so 145000 is shown as 1.4500.
        /// IsWarningLevel and getWarningLevel repeat these numbers as literals, and FSB 100/110
        /// matches the HCLK window in getWarningLevel.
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
            RefVol_Upper = 280000,
            RefVol_Lower = 0,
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
        /// Returns the cached temperature for sensor number Temp. Only when bHWAction is true and
        /// SystemInfor reports the item does it refresh the cache from hardware first, so calls
        /// with bHWAction false just return the last stored value. Case labels mix hex and decimal,
        /// and each SystemInfor argument equals its case label in decimal (0x52 is 82, 0x5D is 93).
        /// An unknown sensor number returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            var DefTemp = 0;
            switch (Temp)
            {
                case 81:
                    if (bHWAction && SystemInfor(81) != "")
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        // A raw 0 or 255 counts as no reading, so the value falls back to Tjmax
                        // minus the core temperature reported by the CPU service.
                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        // The if/else-if chain applies at most one family offset. The first two
                        // offsets also require the sensor index 0x09 that the constructor picks
                        // for fan mode 0x8.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                        {
                            if (nCPUtemp == 0x09)
                            {
                                // && binds tighter than ||, so this reads as (TDP 95 and not the
                                // excluded market name) or (market name contains the second
                                // substring). Either case lowers the reading by 20.
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 95 && !m_CPU_MARKET_NAME.Contains("PRO 1700X") || m_CPU_MARKET_NAME.Contains("1600X"))
                                    m_CPUTemp -= 20;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                        {
                            if (nCPUtemp == 0x09)
                            {
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 105) 
                                    m_CPUTemp -= 10;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                        {
                            // Every CPU whose CPU_Name equals this socket string gets an offset:
                            // 10 at TDP 140 and 27 at any other TDP, whatever sensor index is in
                            // use.
                            m_CPUTemp -= (MOTHERBOARD_VARIABLE.CPUTDP == 140) ? 10 : 27;
                        }
                    }
                    DefTemp = m_CPUTemp;
                    break;
                // The second CPU sensor uses the same 0/255 fallback to Tjmax minus core
                // temperature, but no family offsets.
                case 0x5D:
                    if (bHWAction && SystemInfor(93) != "")
                    {
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == 255)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    DefTemp = m_CPUTemp2;
                    break;
                case 0x52:
                    if (bHWAction && SystemInfor(82) != "")
                    {
                        DefTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        // A raw 255 counts as invalid and leaves the cache unchanged; any smaller
                        // value replaces it. The case then returns the cache either way, so the
                        // raw DefTemp is never returned directly.
                        m_SYSTemp = DefTemp < 255 ? DefTemp : m_SYSTemp;
                    }
                    DefTemp = m_SYSTemp;
                    break;
                case 0x53:
                    if (bHWAction && SystemInfor(83) != "")
                    {
                        DefTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = DefTemp < 255 ? DefTemp : m_NBTemp;
                    }
                    DefTemp = m_NBTemp;
                    break;
                case 0x54:
                    if (bHWAction && SystemInfor(84) != "")
                    {
                        DefTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = DefTemp < 255 ? DefTemp : m_SYSTemp2;
                    }
                    DefTemp = m_SYSTemp2;
                    break;
                case 0x55:
                    if (bHWAction && SystemInfor(85) != "")
                    {
                        // This sensor and the next come from hw7_GetTemperature channels 0 and 1
                        // instead of hw_GetnVolt, with the same 255 rejection.
                        DefTemp = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp3 = DefTemp < 255 ? DefTemp : m_SYSTemp3;
                    }
                    DefTemp = m_SYSTemp3;
                    break;
                case 0x56:
                    if (bHWAction && SystemInfor(86) != "")
                    {
                        DefTemp = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                        m_SYSTemp4 = DefTemp < 255 ? DefTemp : m_SYSTemp4;
                    }
                    DefTemp = m_SYSTemp4;
                    break;
                case 0x57:
                    if (bHWAction && SystemInfor(87) != "")
                    {
                        DefTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = DefTemp < 255 ? DefTemp : m_SYSTemp5;
                    }
                    DefTemp = m_SYSTemp5;
                    break;
                // These two cases query the CPU service on every call, with no bHWAction gate and
                // no cache.
                case 0x5E:
                    DefTemp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 0x5F:
                    DefTemp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return DefTemp;
        }

        /// <summary>
        /// Returns the memory data rate as a whole number (0 for an unlisted code or an exception)
        /// and writes the chosen multiplier into ratio. Two formulas are used: ratio*2*blck, and
        /// (ratio*2*13333+5)*blck/10000, which is about 2.6666*ratio*blck. With blck 100, ratio 8
        /// gives 1600 in the first form and 2133 in the second. The CPU name decides whether the
        /// code comes from PCI configuration space or from an SMU register.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int memfreq = 0;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // This reads CPUID leaf 1. Masking EAX with 0xFF0FF0 keeps the model, family and
                // extended-model fields and the low nibble of extended family, and drops stepping
                // and processor type. The result maps to model 1 to 4, or 0 when nothing matches;
                // only model 2 changes the path below.
                uint[] cpuid = new uint[4];
                Class_MSICPUService.CPUID(ref cpuid, 1);
                int model = 0;
                uint stepping = 0;
                // cpuid is passed by ref and may be replaced. The null check leaves stepping at 0,
                // which matches no model, so model stays 0.
                if (cpuid != null)
                {
                    stepping = cpuid[0] & 0xFF0FF0;
                }
                if(stepping == 0x610F00)
                    model = 1; 
                else if(stepping == 0x610F30)
                    model = 2;
                else if (stepping == 0x630F00 || stepping == 0x630F80)
                    model = 3;
                else if(stepping == 0x700F00)
                    model = 4;
                uint bus = 0, dev = 1;
                uint buff = 0;

                // Register 0x10C is read, its low three bits are cleared, and it is written back
                // before 0x094 is read from the next device number. The low five bits of that read
                // are the code the switch looks up.
                buff = Class_PELRAVELCommService.readPCICFG(bus, dev + 0, 0x18, 0x10C, false);
                buff &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(bus, dev + 0, 0x18, 0x10C, buff, false);
                uint divFID = 0;
                divFID = Class_PELRAVELCommService.readPCICFG(bus, dev + 1, 0x18, 0x094, false);
                divFID &= 0x01F;
                // A zero code triggers a second attempt. The low bits of 0x10C are set (bit 0 for
                // model 2, bits 0 and 1 otherwise), and the code is re-read from 0x194 for model 2
                // or 0x094 otherwise, then masked to five bits again.
                if (divFID == 0)
                {
                    if (model == 2)
                    {
                        buff |= 1;
                        Class_PELRAVELCommService.writePCICFG(bus, dev, 0x18, 0x10C, buff, false);
                        divFID = Class_PELRAVELCommService.readPCICFG(bus, dev + 1, 0x18, 0x194, false);
                    }
                    else
                    {
                        buff |= 0x3;
                        Class_PELRAVELCommService.writePCICFG(bus, dev, 0x18, 0x10C, buff, false);
                        divFID = Class_PELRAVELCommService.readPCICFG(bus, dev + 1, 0x18, 0x094, false);
                    }
                    divFID &= 0x01F;
                }
                try
                {
                    // Codes not listed leave ratio unchanged and memfreq at 0. Example with blck
                    // 100: code 18 gives ratio 8 and 8*2*100 = 1600; code 10 gives ratio 4 and
                    // (4*2*13333+5)*100/10000 = 1066.69, truncated to 1066.
                    switch (divFID)
                    {
                        case 2:
                            ratio = 1;
                            // Each formula is evaluated in double and cast to int, which drops the
                            // fraction instead of rounding.
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 4:
                            ratio = 2.5;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 6:
                            ratio = 4;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 10:
                            ratio = 4;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 14:
                            ratio = 5;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 18:
                            ratio = 8;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 22:
                            ratio = 7;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 25:
                            ratio = 10.5;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 26:
                            ratio = 8;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 31:
                            ratio = 12;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    // Any exception in a formula leaves memfreq at 0, though ratio may already
                    // have been changed.
                    memfreq = 0;
                }
            }
            else
            {
                uint buff = 0;

                // The SMU register carries the code in its low seven bits. When the first address
                // yields 0, the second address is read instead.
                buff = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                if (buff == 0) buff = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                try
                {
                    // Unlike the other branch, unlisted codes fall to a default of ratio 8 in the
                    // second form, which is 2133 at blck 100. Example: code 48 gives ratio 16 and
                    // 16*2*100 = 3200; code 40 gives ratio 10 and (10*2*13333+5)*100/10000 =
                    // 2666.65, truncated to 2666.
                    switch (buff)
                    {
                        case 20:
                            ratio = 5;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 24:
                            ratio = 8;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 28:
                            ratio = 7;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 32:
                            ratio = 8;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 36:
                            ratio = 12;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 40:
                            ratio = 10;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 41:
                            ratio = 10.25;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 42:
                            ratio = 14;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 43:
                            ratio = 10.75;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 44:
                            ratio = 11;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 45:
                            ratio = 15;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 46:
                            ratio = 11.5;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 47:
                            ratio = 11.75;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 48:
                            ratio = 16;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 49:
                            ratio = 12.25;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 50:
                            ratio = 12.5;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 51:
                            ratio = 17;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 52:
                            ratio = 13;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 53:
                            ratio = 13.25;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 54:
                            ratio = 18;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 55:
                            ratio = 13.75;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 56:
                            ratio = 14;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 57:
                            ratio = 19;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 58:
                            ratio = 14.5;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 59:
                            ratio = 14.75;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 60:
                            ratio = 20;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 61:
                            ratio = 15.25;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 62:
                            ratio = 15.5;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 63:
                            ratio = 21;
                            memfreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        default:
                            ratio = 8;
                            memfreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    // As in the other branch, an exception returns 0 and may leave ratio already
                    // updated.
                    memfreq = 0;
                }
            }
            return memfreq;
        }

        /// <summary>
        /// Refills csItem with one display string per entry of the list chosen by Vol and returns
        /// that list's length. csItem is cleared first, so its old contents are lost. Positions in
        /// csItem match indexes in the vt list, which lets a selected position be passed straight
        /// to setVol as pos. A Vol value with no case leaves csItem empty and returns 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int ItemCount = 0;
            switch (Vol)
            {
                case 0:
                    string Item;
                    ItemCount = vt.GPURatio.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        // GPU ratios and FSB use one decimal place; CPU multipliers use two.
                        Item = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_MULTIPLER:
                    ItemCount = vt.Multiplier.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        Item = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_HCLK:
                    ItemCount = vt.FSB.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        Item = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_CPUVcore:
                    ItemCount = vt.Vol1.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        // -1 is the auto entry that buildVolTable1 puts at index 0, and it is
                        // shown as the localized m_Auto resource. Other values are divided by
                        // 100000 and shown with four decimals, so 91250 becomes 0.9125.
                        if(vt.Vol1[i] == -1) Item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else    Item = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_CPUNBVcore:
                    ItemCount = vt.Vol2.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        if(vt.Vol2[i] == -1) Item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else   Item = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_CPUVDDPVoltage:
                    ItemCount = vt.Vol3.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        Item = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_DRAMVoltage:
                    ItemCount = vt.Vol4.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        Item = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_VTT_VDDG_CCD_Voltage:
                    ItemCount = vt.Vol5.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        Item = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_VTT_VDDG_IOD_Voltage:
                    ItemCount = vt.Vol6.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        Item = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_VPP_MEM_CTRL_VOLTAGE:
                    ItemCount = vt.DDRRef.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        Item = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_MEM_CHA_A_VREF:
                // Both channel-A reference items list DDRRef2, which buildRefVolTable2 builds
                // around half the DRAM voltage.
                case cMbCmd.DEF_MEM_CHA_B_VREF:
                    ItemCount = vt.DDRRef2.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        Item = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, Item);
                    }
                    break;
                // All of these items show the same DDRRef entries as DEF_VPP_MEM_CTRL_VOLTAGE.
                case cMbCmd.DEF_TERMINATION_RESISTANCE:
                case cMbCmd.DEF_MEM_CHD_A_VREF:
                case cMbCmd.DEF_MEM_CHB_A_VREF:
                case cMbCmd.DEF_MEM_CHB_B_VREF:
                case cMbCmd.DEF_MEM_CHC_A_VREF:
                case cMbCmd.DEF_MEM_CHC_B_VREF:
                    ItemCount = vt.DDRRef.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        Item = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_VDDNB_VDD_Voltage:
                    ItemCount = vt.DDRRef5.Count();
                    for (var i = 0; i < ItemCount; i++)
                    {
                        if(vt.DDRRef5[i] == -1) Item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else  Item = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, Item);
                    }
                    break;
                case cMbCmd.DEF_CPU_Y_Fan_Control:
                case cMbCmd.DEF_CPU_Y_Fan_Speed:
                case cMbCmd.DEF_SYS_1_Fan_Control:
                case cMbCmd.DEF_SYS_2_Fan_Control:
                case cMbCmd.DEF_SYS_3_Fan_Control:
                case cMbCmd.DEF_SYS_4_Fan_Control:
                    // Every fan-control item copies the percentage strings that buildTable stored
                    // in csFanCtl.
                    for (var i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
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

            return ItemCount;
        }

        /// <summary>
        /// Returns the current value of item Vol divided by 100000 and sets pos1 to the matching
        /// index in that item's vt list. pos1 is reset to 0 first and stays 0 for items with no
        /// table lookup. It becomes -1 when a register code is missing from the table, and in that
        /// case the cache keeps its older value. The hardware is read only when bHWAction is true
        /// and SystemInfor reports the item; otherwise the cached m_ value is returned.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float DefVal = 0;
            byte buff = 0;
            switch (Vol)
            {
                case 1:
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            var strMaxRatio = "";
                            // getCMOSFunc supplies a GPU ratio. A value of 127, or 0 or below,
                            // means no fixed ratio, and the frequency then comes from a string or
                            // from getIGDFrequency.
                            var Ratio = this.getCMOSFunc(2, ref strMaxRatio);
                            strMaxRatio = GPUEngine;
                            if (Ratio != 127 && Ratio > 0)
                            {
                                var buffer = new uint[4];
                                Class_MSICPUService.CPUID(ref buffer, 1);
                                var model = 0;
                                uint i = 0;
                                if (buffer != null)
                                {
                                    i = buffer[0] & 0xFF0FF0;
                                }
                                if (i == 0x610F00)
                                    model = 1;
                                else if (i == 0x610F30)
                                    model = 2;
                                else if (i == 0x630F00 || i == 0x630F80)
                                    model = 3;
                                else if (i == 0x700F00)
                                    model = 4;
                                else
                                    model = 0;
                                uint reg;
                                uint MemPstate = Class_MSICPUService.READ_SMU(0xC001400C, 0);
                                uint rbuff;
                                // Bits 13 to 18 of the SMU value form a divider, and the base
                                // frequency is (divider + 16) times the CPU clock. Example:
                                // divider 16 with clock 100 gives 3200.
                                uint divFID = (MemPstate >> 13) & 0x3F;
                                float BaseFreq = (divFID + 0x10) * (float)getCPUClock(true);
                                reg = Class_MSICPUService.READ_SMU(0xC00160D8, 0);
                                rbuff = (reg & 0xFE000000) >> 25;
                                // The frequency is BaseFreq*100/(Ratio*25), computed 100 times
                                // larger so the last two digits can be rounded by hand. With
                                // BaseFreq 3200 and Ratio 30, 32000000/750 = 42666; the remainder
                                // 66 is at least 50, so 100 is added, and dividing by 100 gives
                                // 427.
                                int sFreq = (int)BaseFreq * 10000 / (Ratio * 25);
                                if (sFreq % 100 >= 50)
                                    sFreq += 100;
                                sFreq /= 100;
                                m_GPUFrequency = sFreq * VOLT_UNIT;
                            }
                            else if (!strMaxRatio.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(strMaxRatio))
                            {
                                // A string such as "450MHz" becomes 450*100000, so getVol's final
                                // division returns 450. float.Parse uses the current culture, and
                                // a non-numeric string throws into the catch below.
                                strMaxRatio = strMaxRatio.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(strMaxRatio) * 100000;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            // Any failure on this path, including a parse error, reports 0.
                            m_GPUFrequency = 0;
                        }
                    }
                    DefVal = m_GPUFrequency;
                    break;
                case cMbCmd.VOL_CPUVcore:
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // Until setVol has written the core voltage once, which stores VOL/CPU =
                        // on, the value comes from BIOS settings. After that it is read back from
                        // the regulator registers on device 0x40.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // This records whether this is the first read before the BIOS block
                            // clears bFirstGetVol. The x10 retry below uses it, so a later call
                            // never rescales the cached value again.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // BIOS settings are queried only on the first call, and later
                                // calls reuse m_Vol1. Without the bSupportRaven flag the value is
                                // -1, the auto entry at index 0.
                                if (bFirstGetVol)
                                {
                                    var DebugMessage = new List<string>();
                                    var bResult1 = false;
                                    var bResult2 = false;
                                    var bResult3 = false;
                                    var bResult4 = false;
                                    var bResult5 = false;
                                    var bResult6 = false;
                                    var bResult7 = false;
                                    var strResult1 = "0";
                                    var strResult2 = "0";
                                    var strResult3 = "0";
                                    var strResult4 = "0";
                                    var strResult5 = "0";
                                    var strResult6 = "0";
                                    var strResult7 = "0";
                                    // The override setting is tried first. If it is found, it is
                                    // read again with extra arguments 2, 3 and 4; otherwise the
                                    // plain core-voltage setting is read with none, 2 and 3. A
                                    // thread that joins itself only waits out the timeout, so each
                                    // Join pauses 50 or 100 ms between queries.
                                    strResult4 = Class_MSIBIOSDataService.GetBIOSC(ref DebugMessage, "Override CPU Core Voltage", "Overclocking", ref bResult4);
                                    Thread.CurrentThread.Join(50);
                                    if (bResult4)
                                    {
                                        strResult5 = Class_MSIBIOSDataService.GetBIOSC(ref DebugMessage, "Override CPU Core Voltage", "Overclocking", ref bResult5, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        strResult6 = Class_MSIBIOSDataService.GetBIOSC(ref DebugMessage, "Override CPU Core Voltage", "Overclocking", ref bResult6, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        strResult7 = Class_MSIBIOSDataService.GetBIOSC(ref DebugMessage, "Override CPU Core Voltage", "Overclocking", ref bResult7, "false", "false", 4);
                                    }
                                    else
                                    {
                                        strResult1 = Class_MSIBIOSDataService.GetBIOSC(ref DebugMessage, "CPU Core Voltage", "Overclocking", ref bResult1);
                                        Thread.CurrentThread.Join(100);
                                        strResult2 = Class_MSIBIOSDataService.GetBIOSC(ref DebugMessage, "CPU Core Voltage", "Overclocking", ref bResult2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        strResult3 = Class_MSIBIOSDataService.GetBIOSC(ref DebugMessage, "CPU Core Voltage", "Overclocking", ref bResult3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }
                                    // The first result that is neither "0" nor "Auto", checked
                                    // from 1 to 7, is parsed and multiplied by 10. If none
                                    // qualifies, or no query succeeded, m_Vol1 is 0. Results that
                                    // were never queried keep their "0" start value and are
                                    // therefore skipped.
                                    if (bResult1 || bResult2 || bResult3 || bResult4 || bResult5 || bResult6 || bResult7)
                                    {
                                        if (!strResult1.Equals("0") && !strResult1.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strResult1) * 10;
                                        else if (!strResult2.Equals("0") && !strResult2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strResult2) * 10;
                                        else if (!strResult3.Equals("0") && !strResult3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strResult3) * 10;
                                        else if (!strResult4.Equals("0") && !strResult4.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strResult4) * 10;
                                        else if (!strResult5.Equals("0") && !strResult5.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strResult5) * 10;
                                        else if (!strResult6.Equals("0") && !strResult6.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strResult6) * 10;
                                        else if (!strResult7.Equals("0") && !strResult7.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strResult7) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;
                                    // Clearing this flag sends every later call straight to the
                                    // table lookup with the cached m_Vol1.
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;
                            // If the BIOS value is not in Vol1 on the first read, it is multiplied
                            // by 10 once more and looked up again. Example: if StringToInt gave
                            // 1250, then 12500 is missing, but 125000 is entry 29, register code
                            // 48.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0 on device 0x40 is the bit SetVCore sets for any
                            // pos above 0. When it is set, register 0x13 holds the code, which is
                            // mapped through Vol1ToSMBVal back to an index and value. Example:
                            // setVol with pos 2 writes code 102, and reading 102 here gives index
                            // 2 and 91250, returned as 0.9125.
                            buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0));
                            // The assignment inside the condition leaves buff holding only the
                            // masked bit, which is then shifted down to 0 or 1.
                            if (((buff = (byte)(buff & 0x20))>> 5) == 1)
                            {
                                buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(buff);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // With the bit clear, the value is the auto entry, and pos1
                                // becomes its index 0.
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    DefVal = m_Vol1;
                    break;
                case cMbCmd.VOL_CPUNBVcore:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Same scheme as the core voltage, with the bit in register 0x20 and the
                        // code in 0x32, matching SetNBVol. This item has no BIOS path and no
                        // config flag.
                        buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                        if (((buff = (byte)(buff & 0x20))>> 5) == 1)
                        {
                            buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(buff);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            m_Vol2 = -1;
                    }
                    DefVal = m_Vol2;
                    break;
                case cMbCmd.VOL_CPUVDDPVoltage:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        // A register value of 0x80 is folded to 0, the code of the table's middle
                        // entry: 105000 at index 20, or 90000 at index 5 with the alternate table.
                        buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x1));
                        if (buff == 0x80) buff = 0x00;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(buff);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    DefVal = m_Vol3;
                    break;
                case cMbCmd.VOL_DRAMVoltage:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        // 0x80 is folded to 0 here too. Code 0 in Vol4 is 121000 at index 41, the
                        // entry getVolDefault looks for.
                        buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x3));
                        if (buff == 0x80) buff = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(buff);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    DefVal = m_Vol4;
                    break;
                case cMbCmd.VOL_VTT_VDDG_CCD_Voltage:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Code 0 in Vol5 is 120000 at index 31, the start of its second segment
                        // and the entry getVolDefault selects.
                        buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x2));
                        if (buff == 0x80) buff = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(buff);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    DefVal = m_Vol5;
                    break;
                case cMbCmd.VOL_VTT_VDDG_IOD_Voltage:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // hw_getVRAM's result is used directly as the Vol6 index, with only a
                        // range check. Index 200 is 150000, the default in getVolDefault.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    DefVal = m_Vol6;
                    break;
                case cMbCmd.VOL_VPP_MEM_CTRL_VOLTAGE:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        // After 0x80 is folded to 0, this code is entry 126 of DDRRef, which is
                        // 250000.
                        buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x3));
                        if (buff == 0x80) buff = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(buff);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    DefVal = m_RefVol1;
                    break;
                case cMbCmd.VOL_MEM_CHA_A_VREF:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        // Here the folding runs the other way: a register 0 becomes 0x80, the code
                        // buildRefVolTable2 gives the first Tv0 entry. setVol writes 0x80 back as
                        // 0, so a value written and read back lands on the same index.
                        buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x1));
                        if (buff == 0x00) buff = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(buff);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    DefVal = m_RefVol2;
                    break;
                case cMbCmd.VOL_MEM_CHA_B_VREF:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x2));
                        if (buff == 0x00) buff = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(buff);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    DefVal = m_RefVol3;
                    break;
                case cMbCmd.VOL_TERMINATION_RESISTANCE:
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        // For this register 0x40 is folded to 0, matching DDRRef code 0 at index
                        // 126.
                        buff = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x2));
                        if (buff == 0x40) buff = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(buff);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    DefVal = m_RefVol4;
                    break;
                case cMbCmd.VOL_VDDNB_VDD_Voltage:
                    if (bHWAction && SystemInfor(21) != "")
                    {
                    }
                    DefVal = m_RefVol5;
                    break;
                case cMbCmd.VOL_MEM_CHB_A_VREF:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        buff = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (buff == 0x40) buff = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(buff);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    DefVal = m_RefVol6;
                    break;
                case cMbCmd.VOL_Status_DDRVPP:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    // Status readings are multiplied by 100 here and divided by 100000 on return,
                    // so a raw reading r comes back as r/1000.
                    DefVal = m_HWVol1 * 100;
                    break;
                case cMbCmd.VOL_Status_DRAM:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // The read repeats while the result is 0 or below, at most seven times
                        // (acc 0 to 6), and whatever the last read gave is kept. This reading is
                        // doubled before scaling, so a raw value r returns as r/500.
                        int acc = 0;
                        do 
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2f;
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol2 <= 0);
                    }
                    DefVal = m_HWVol2 * 100;
                    break;
                case cMbCmd.VOL_Status_CPUNBSOC:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol3 <= 0);
                    }
                    DefVal = m_HWVol3 * 100;
                    break;
                case cMbCmd.VOL_Status_VDDP:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol4 <= 0);
                    }
                    DefVal = m_HWVol4 * 100;
                    break;
                case cMbCmd.VOL_Status_DDRVTT:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int acc = 0;
                        do
                        {
                            // Reads the same sensor index as the NB/SOC status and doubles it, so
                            // r returns as r/500.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2f;
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol5 <= 0);
                    }
                    DefVal = m_HWVol5 * 100;
                    break;
                case cMbCmd.VOL_Status_CPUVcore:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol6 <= 0);
                    }
                    DefVal = m_HWVol6 * 100;
                    break;
                case cMbCmd.VOL_Status_GT:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int acc = 0;
                        do  
                        {
                            // Reads the same sensor index as the core-voltage status above.
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol7 <= 0);
                    }
                    DefVal = m_HWVol7 * 100;
                    break;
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
            // The division matches the 100000 scale of the vt lists, so a cached 91250 returns
            // 0.9125.
            return DefVal / 100000;
        }

        /// <summary>
        /// Returns, as a double, the index of each item's default entry, or -1 when the item has no
        /// case or its value is missing from the list. Some cases search the value list and others
        /// the code list; both work because the two lists share indexes. Example: code 0 in
        /// Vol5ToSMBVal is index 31, which is 120000 in Vol5.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double DefVal = -1;
            switch (Vol)
            {
                case cMbCmd.DEF_MULTIPLER:
                    // The CPU's default ratio must equal a Multiplier entry exactly, or the result
                    // is -1.
                    DefVal = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case cMbCmd.VOL_CPUVcore:
                    // This is index 0, the auto entry that buildVolTable1 and buildVolTable2 add
                    // before their loops.
                    DefVal = vt.Vol1.IndexOf(-1);
                    break;
                case cMbCmd.VOL_CPUNBVcore:
                    DefVal = vt.Vol2.IndexOf(-1);
                    break;
                case cMbCmd.VOL_CPUVDDPVoltage:
                    DefVal = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case cMbCmd.VOL_DRAMVoltage:
                    DefVal = vt.Vol4.IndexOf(121000);
                    break;
                case cMbCmd.VOL_VTT_VDDG_CCD_Voltage:
                    DefVal = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case cMbCmd.VOL_VTT_VDDG_IOD_Voltage:
                    DefVal = vt.Vol6.IndexOf(150000);
                    break;
                case cMbCmd.VOL_VPP_MEM_CTRL_VOLTAGE:
                    DefVal = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case cMbCmd.VOL_MEM_CHA_A_VREF:
                case cMbCmd.VOL_MEM_CHA_B_VREF:
                    // With a DRAM voltage of 121000 when the table was built, 60500 is the first
                    // Tv0 entry, at index 97.
                    DefVal = vt.DDRRef2.IndexOf(60500);
                    break;
                case cMbCmd.VOL_TERMINATION_RESISTANCE:
                case cMbCmd.VOL_MEM_CHB_A_VREF:
                    DefVal = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case cMbCmd.VOL_VDDNB_VDD_Voltage:
                    DefVal = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
            }
            return DefVal;
        }

        /// <summary>
        /// Returns true when the entry at pos in the item's list reaches its limit; pos must be a
        /// valid index of that list. Six checks use &gt;= and four use &gt;, so an entry exactly at
        /// the limit warns only for the &gt;= items. Example: Vol4 entry 66, code 25, is 146000 and
        /// is the first DRAM entry that warns. Items without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            var WarningLevel = false;
            switch (Vtype)
            {
                case cMbCmd.DEF_HCLK:
                    break;
                case cMbCmd.DEF_CPUVcore:
                    // The auto entry -1 at index 0 never reaches the limit.
                    if (vt.Vol1[pos] >= 145000) WarningLevel = true;
                    break;
                case cMbCmd.DEF_CPUNBVcore:
                    // Every Vol2 entry is at most 130000, so this check stays false for the whole
                    // table.
                    if (vt.Vol2[pos] >= 999999) WarningLevel = true;
                    break;
                case cMbCmd.DEF_CPUVDDPVoltage:
                    if (vt.Vol3[pos] >= 120000) WarningLevel = true;
                    break;
                case cMbCmd.DEF_DRAMVoltage:
                    if (vt.Vol4[pos] >= 146000) WarningLevel = true;
                    break;
                case cMbCmd.DEF_VTT_VDDG_CCD_Voltage:
                    if (vt.Vol5[pos] > 180700) WarningLevel = true;
                    break;
                case cMbCmd.DEF_VTT_VDDG_IOD_Voltage:
                    if (vt.Vol6[pos] > 247100) WarningLevel = true;
                    break;
                case cMbCmd.DEF_VPP_MEM_CTRL_VOLTAGE:
                    if (vt.DDRRef[pos] >= 280000) WarningLevel = true;
                    break;
                case cMbCmd.DEF_MEM_CHA_A_VREF:
                case cMbCmd.DEF_MEM_CHA_B_VREF:
                    if (vt.DDRRef2[pos] >= 60500) WarningLevel = true;
                    break;
                case cMbCmd.DEF_TERMINATION_RESISTANCE:
                    if (vt.DDRRef[pos] > 280000) WarningLevel = true;
                    break;
                case cMbCmd.DEF_VDDNB_VDD_Voltage:
                    if (vt.DDRRef5[pos] > 280000) WarningLevel = true;
                    break;
                case cMbCmd.DEF_MEM_CHD_A_VREF:
                    WarningLevel = false;
                    break;
            }
            return WarningLevel;
        }

        /// <summary>
        /// Writes a window of list indexes for item Vtype. For voltages, maxIndex is the entry
        /// GetVoltageDiscount ranks lowest against the item's upper limit, and minIndex is 0,
        /// except for the two VDDG items, where a lower limit is ranked the same way. Items without
        /// a case leave both ref arguments unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Despite the Min prefix, these are the upper limits from VOLTAGE_THRESHOLD. The
            // exceptions are MinVTT_Vol2 and MinVTT_Vol4, which are the lower ones.
            const int MinCPUVol = 145000;
            const int MinCPUVDDPVol = 120000;
            const int MinDRAMVol = 146000;
            const int MinVTT_Vol1 = 180700;
            const int MinVTT_Vol2 = 81000;
            const int MinVTT_Vol3 = 247100;
            const int MinVTT_Vol4 = 110800;
            const int MinVPP_MEM_Vol = 280000;
            const int MinMEM_A_Vol = 60500;
            const int MinTermin_Vol = 280000;
            const int MinVDD_NB_Vol = 280000;

            switch (Vtype)
            {
                case cMbCmd.DEF_HCLK:
                    // Falls back to the first and last FSB entries when 100 or 110 is not in the
                    // table.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1;
                    break;
                case cMbCmd.DEF_CPUVcore:
                    minIndex = 0;
                    // OrderBy is a stable sort, so among entries tied on GetVoltageDiscount the
                    // earliest wins; First throws InvalidOperationException on an empty list. The
                    // element comes from the same list, so IndexOf finds its first position. pos
                    // is declared in this section, but a switch block is one scope, so later
                    // sections assign and reuse it.
                    var pos = vt.Vol1.OrderBy(p => GetVoltageDiscount(MinCPUVol, p)).First();
                    if (vt.Vol1.IndexOf(pos) > -1) maxIndex = vt.Vol1.IndexOf(pos);
                    else maxIndex = 0;
                    break;
                case cMbCmd.DEF_CPUNBVcore:
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case cMbCmd.DEF_CPUVDDPVoltage:
                    minIndex = 0;
                    pos = vt.Vol3.OrderBy(p => GetVoltageDiscount(MinCPUVDDPVol, p)).First();
                    if (vt.Vol3.IndexOf(pos) > -1) maxIndex = vt.Vol3.IndexOf(pos);
                    else maxIndex = 0;
                    break;
                case cMbCmd.DEF_DRAMVoltage:
                    minIndex = 0;
                    pos = vt.Vol4.OrderBy(p => GetVoltageDiscount(MinDRAMVol, p)).First();
                    if (vt.Vol4.IndexOf(pos) > -1) maxIndex = vt.Vol4.IndexOf(pos);
                    else maxIndex = 0;
                    break;
                case cMbCmd.DEF_VTT_VDDG_CCD_Voltage:
                    minIndex = 0;
                    pos = vt.Vol5.OrderBy(p => GetVoltageDiscount(MinVTT_Vol1, p)).First();
                    if (vt.Vol5.IndexOf(pos) > -1) maxIndex = vt.Vol5.IndexOf(pos);
                    else maxIndex = 0;
                    // The VDDG items are the only ones with a non-zero lower bound: a second
                    // ranking against 81000 overwrites the minIndex of 0 set above.
                    pos = vt.Vol5.OrderBy(p => GetVoltageDiscount(MinVTT_Vol2, p)).First();
                    if (vt.Vol5.IndexOf(pos) > -1) minIndex = vt.Vol5.IndexOf(pos);
                    else minIndex = 0;
                    break;
                case cMbCmd.DEF_VTT_VDDG_IOD_Voltage:
                    minIndex = 0;
                    pos = vt.Vol6.OrderBy(p => GetVoltageDiscount(MinVTT_Vol3, p)).First();
                    if (vt.Vol6.IndexOf(pos) > -1) maxIndex = vt.Vol6.IndexOf(pos);
                    else maxIndex = 0;
                    pos = vt.Vol6.OrderBy(p => GetVoltageDiscount(MinVTT_Vol4, p)).First();
                    if (vt.Vol6.IndexOf(pos) > -1) minIndex = vt.Vol6.IndexOf(pos);
                    else minIndex = 0;
                    break;
                case cMbCmd.DEF_VPP_MEM_CTRL_VOLTAGE:
                    minIndex = 0;
                    pos = vt.DDRRef.OrderBy(p => GetVoltageDiscount(MinVPP_MEM_Vol, p)).First();
                    if (vt.DDRRef.IndexOf(pos) > -1) maxIndex = vt.DDRRef.IndexOf(pos);
                    else maxIndex = 0;
                    break;
                case cMbCmd.DEF_MEM_CHA_A_VREF:
                case cMbCmd.DEF_MEM_CHA_B_VREF:
                    minIndex = 0;
                    pos = vt.DDRRef2.OrderBy(p => GetVoltageDiscount(MinMEM_A_Vol, p)).First();
                    if (vt.DDRRef2.IndexOf(pos) > -1) maxIndex = vt.DDRRef2.IndexOf(pos);
                    else maxIndex = 0;
                    break;
                case cMbCmd.DEF_TERMINATION_RESISTANCE:
                    minIndex = 0;
                    pos = vt.DDRRef.OrderBy(p => GetVoltageDiscount(MinTermin_Vol, p)).First();
                    if (vt.DDRRef.IndexOf(pos) > -1) maxIndex = vt.DDRRef.IndexOf(pos);
                    else maxIndex = 0;
                    break;
                case cMbCmd.DEF_VDDNB_VDD_Voltage:
                    minIndex = 0;
                    pos = vt.DDRRef5.OrderBy(p => GetVoltageDiscount(MinVDD_NB_Vol, p)).First();
                    if (vt.DDRRef5.IndexOf(pos) > -1) maxIndex = vt.DDRRef5.IndexOf(pos);
                    else maxIndex = 0;
                    break;
            }
        }

        #region Table

        /// <summary>
        /// Builds Vol1 and its code list. Index 0 is auto (-1, code 0xFF), then codes 104 down to 0
        /// in steps of 2 map linearly onto 90000 to 155000. Each step adds 65000/52 = 1250, so code
        /// 102 is 91250 and code 0 is 155000, giving 54 entries in all.
        /// </summary>
        private void buildVolTable1()
        {
            const long Vmax = 104;
            const long Vmin = 000;
            const long Vmax2 = 90000;
            // Despite the names, Vmax2 is the value at code Vmax and Vmin2 the value at code Vmin.
            // Math.Abs makes the value rise as the code falls.
            const long Vmin2 = 155000;
            var i = Vmax;
            // The auto entry goes first in both lists so that index 0 means auto for
            // getVolDefault, getVol and SetVCore.
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);
            for (i = Vmax; i >= Vmin; i -= 2)
            {
                // The code list and the value list are appended in step, so one index always
                // selects a code and its value.
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(Vmax2 + Math.Abs((i - Vmax) * (Vmin2 - Vmax2) / (Vmin - Vmax)));
            }
        }

        /// <summary>
        /// After the same auto entry, codes 104 down to 40 in steps of 2 map onto 90000 to 130000
        /// in steps of 40000/32 = 1250, giving 34 entries.
        /// </summary>
        private void buildVolTable2()
        {
            const long Vmax = 104;
            const long Vmin = 40;
            const long Vmax2 = 90000;
            const long Vmin2 = 130000;
            var i = Vmax;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);
            for (i = Vmax; i >= Vmin; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(Vmax2 + Math.Abs((i - Vmax) * (Vmin2 - Vmax2) / (Vmin - Vmax)));
            }
        }

        /// <summary>
        /// Two segments with a 1000 step: codes 148 down to 129 give 85000 to 104000 (indexes 0 to
        /// 19), then codes 0 to 45 give 105000 to 150000. For the CPU names tested below, the first
        /// segment shrinks to codes 133 to 129 (85000 to 89000) and the second runs from 0 to 60
        /// starting at 90000, so code 0 lands at index 5 instead of 20.
        /// </summary>
        private void buildVolTable3()
        {
            long Vmax = 148;
            long Vmin = 129;
            long Vmax2 = 85000;
            long Vmin2 = 104000;
            var Vmax3 = 0;
            long Vmin3 = 45;
            long Vmax4 = 105000;
            const long Vmin4 = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                Vmax = 133;
                Vmin = 129;
                Vmax2 = 85000;
                Vmin2 = 89000;
                Vmax3 = 0;
                Vmin3 = 60;
                Vmax4 = 90000;
            }
            // Integer division is exact in both segments because each range divides evenly, for
            // example 19000/19 and 45000/45.
            for (var i = (int)Vmax; i >= Vmin; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(Vmax2 + Math.Abs((i - Vmax) * (Vmin2 - Vmax2) / (Vmin - Vmax)));
            }
            for (var i = Vmax3; i <= Vmin3; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(Vmax4 + Math.Abs((i - Vmax3) * (Vmin4 - Vmax4) / (Vmin3 - Vmax3)));
            }
        }

        /// <summary>
        /// Codes 169 down to 129 give 80000 to 120000, then codes 0 to 79 give 121000 to 200000,
        /// both in steps of 1000. That makes 121 entries, with code 0 at index 41.
        /// </summary>
        private void buildVolTable4()
        {
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    const long Vmax = 169;
                    const long Vmin = 129;
                    const long Vmax2 = 80000;
                    const long Vmin2 = 120000;

                    var i = (int)Vmax;
                    for (i = (int)Vmax; i >= Vmin; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(Vmax2 + Math.Abs((i - Vmax) * (Vmin2 - Vmax2) / (Vmin - Vmax)));
                    }

                    const long Vmax11 = 0;
                    const long Vmin3 = 79;
                    const long Vmax3 = 121000;
                    const long Vmin4 = 200000;
                    // The second segment continues the first without a gap: code 129 is 120000 and
                    // code 0 is 121000.
                    for (i = (int)Vmax11; i <= Vmin3; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(Vmax3 + Math.Abs(i * (Vmin4 - Vmax3) / Vmin3));
                    }
                }
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this lock object exists before
        /// Parallel.For starts calling buildVolTable4.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// Codes 159 down to 129 give 78600 to 118600, and codes 0 to 127 give 120000 to 289300.
        /// Neither step divides evenly, so integer division truncates: code 158 is 78600 + 40000/30
        /// = 79933 and code 1 is 120000 + 169300/127 = 121333. Code 0 sits at index 31.
        /// </summary>
        private void buildVolTable5()
        {
            const long Vmax = 159;
            const long Vmin = 129;
            const long Vmax2 = 78600;
            const long Vmin2 = 118600;
            var i = Vmax;

            for (i = Vmax; i >= Vmin; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(Vmax2 + Math.Abs((i - Vmax) * (Vmin2 - Vmax2) / (Vmin - Vmax)));
            }
            const long Vmax3 = 0;
            const long Vmin3 = 127;
            const long Vmax4 = 120000;
            const long Vmin4 = 289300;
            for (i = Vmax3; i <= Vmin3; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(Vmax4 + Math.Abs(i * (Vmin4 - Vmax4) / Vmin3));
            }
        }

        /// <summary>
        /// Vol6 has no code list; each value is a function of its index, ((i - 200)*400 +
        /// 90000)*5/3, truncated. Index 0 is 16666, index 200 is 150000, index 201 is 150666 and
        /// the last, index 507, is 354666.
        /// </summary>
        private void buildVolTable6()
        {
            const int Vmax = 508;
            const int Vmin = 0;
            const long Vmax2 = 90000;
            var i = Vmax;
            long buff;
            for (i = Vmin; i < Vmax; i++)
            {
                buff = ((i - 200) * 400 + Vmax2) * 5 / 3;
                vt.Vol6.Add(buff);
            }
        }

        /// <summary>
        /// Fills the table for one item number. The constructor calls this for 0 to 31 from several
        /// threads. Each voltage table is built only if SystemInfor reports its item, and its lists
        /// stay empty otherwise.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // The GPU ratio, multiplier and FSB tables are filled by the CPU object
                    // through ref, not by this class.
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case cMbCmd.DEF_MULTIPLER:
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
                    break;

                case cMbCmd.DEF_HCLK:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case cMbCmd.VOL_CPUVcore:
                    // The SystemInfor keys 6 to 11, 17 to 19 and 21 that gate each table are the
                    // same numbers getVol checks before reading that item.
                    if (SystemInfor(6) != "") buildVolTable1();
                    break;

                case cMbCmd.VOL_CPUNBVcore:
                    if (SystemInfor(7) != "") buildVolTable2();
                    break;

                case cMbCmd.VOL_CPUVDDPVoltage:
                    if (SystemInfor(8) != "") buildVolTable3();
                    break;

                case cMbCmd.VOL_DRAMVoltage:
                    if (SystemInfor(9) != "") buildVolTable4();
                    break;

                case cMbCmd.VOL_VTT_VDDG_CCD_Voltage:
                    if (SystemInfor(10) != "") buildVolTable5();
                    break;

                case cMbCmd.VOL_VTT_VDDG_IOD_Voltage:
                    if (SystemInfor(11) != "") buildVolTable6();
                    break;

                case cMbCmd.VOL_VPP_MEM_CTRL_VOLTAGE:
                    if (SystemInfor(17) != "") buildRefVolTable();
                    break;

                case cMbCmd.VOL_MEM_CHA_A_VREF:
                    if (SystemInfor(18) != "") buildRefVolTable2();
                    break;

                case cMbCmd.VOL_MEM_CHA_B_VREF:
                    if (SystemInfor(19) != "") buildRefVolTable3();
                    break;

                case cMbCmd.VOL_VDDNB_VDD_Voltage:
                    if (SystemInfor(21) != "") buildRefVolTable5();
                    break;

                case cMbCmd.HW_ITEM_FanThreshold:
                {
                    // Adds 50 threshold strings, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        var Item = i * 100 + " rpm";
                        csFanThreshold.Add(Item);
                    }
                }
                    break;

                // Both CPU fan items fill one shared list of four percentages, 100 down to 25,
                // which getVolCount copies for every fan-control item.
                case cMbCmd.DEF_CPU_Y_Fan_Control:
                case cMbCmd.DEF_CPU_Y_Fan_Speed:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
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
                case 20:
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000,
        /// both in steps of 1000. That makes 254 entries, with code 0 at index 126 (250000) and the
        /// 280000 warning starting at index 156, code 30.
        /// </summary>
        private void buildRefVolTable()
        {
            long Vmax = 254;
            long Vmin = 129;
            long Vmax2 = 124000;
            long Vmin2 = 249000;
            var i = Vmax;
            for (i = Vmax; i >= Vmin; i--)
            {
                vt.DDRRefToSMBVal.Add((int) i);
                vt.DDRRef.Add(Vmax2 + Math.Abs((i - Vmax) * (Vmin2 - Vmax2) / (Vmin - Vmax)));
            }
            Vmax = 0;
            Vmin = 127;
            Vmax2 = 250000;
            Vmin2 = 377000;
            for (i = Vmax; i <= Vmin; i++)
            {
                vt.DDRRefToSMBVal.Add((int) i);
                vt.DDRRef.Add(Vmax2 + Math.Abs((i - Vmax) * (Vmin2 - Vmax2) / (Vmin - Vmax)));
            }
        }

        private void buildRefVolTable2()
        {
            // Receives the DRAM entry index from getVol. getVol resets it to 0 first, so it stays
            // 0 when the DRAM item is not enabled.
            var Vol4 = 0;
            // buildTable runs on several threads, so the DRAM table may not exist yet.
            // buildVolTable4 checks the flag under the lock, so the lists are filled only once.
            buildVolTable4();
            // This reads the DRAM register, so the split point of this table depends on the DRAM
            // voltage at build time.
            getVol(cMbCmd.VOL_DRAMVoltage, ref Vol4, true);
            // Half the current DRAM voltage sets where the two segments meet; an unknown register
            // code (index -1) falls back to 60000. Example: DRAM 121000 at index 41 gives DefTest
            // 60500.
            var DefTest = Vol4 >= 0 ? vt.Vol4[Vol4] / 2 : 60000;

            // Start Ti0
            long startTi0 = 1;
            // End Ti0
            long endTi0 = DefTest - 500;

            // Start Tv0
            long startTv0 = 128;
            // End Tv0
            long endTv0 = DefTest;

            // Clearing first lets the table be rebuilt without duplicate entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Ti0
            var i = (int)((endTi0 - 12000)/ 500) + 1;
            // With DefTest 60500, endTi0 is 60000 and i = (60000 - 12000)/500 + 1 = 97. Codes 97
            // down to 1 therefore give 12000 to 60000 in steps of 500. Any code above 0x7F is
            // capped at 0x7F.
            for (int a = i; a >= startTi0; a--)
            {
                vt.DDRRef2ToSMBVal.Add(a > 0x7F ? 0x7F : a);
                vt.DDRRef2.Add(12000 + Math.Abs((a - i) * (endTi0 - 12000) / (startTi0 - i)));
            }
            // Tv0
            var j = (int)((123500 - endTv0) / 500) + (int)startTv0;
            // Continuing the example, j = (123500 - 60500)/500 + 128 = 254, so codes 128 to 254
            // give 60500 to 123500 in steps of 500. That makes 224 entries in total, and code 128
            // at index 97 is DefTest itself.
            for (int a = (int)startTv0; a <= j; a++)
            {
                vt.DDRRef2ToSMBVal.Add(a > 254 ? 254 : a);
                vt.DDRRef2.Add(endTv0 + Math.Abs((a - startTv0) * (123500 - endTv0) / (j - startTv0)));
            }
        }

        /// <summary>
        /// Fills DDRRef3 with two segments in steps of 500: codes 96 down to 1 give 12000 to 59500,
        /// and codes 128 to 255 give 60000 to 123500, 224 entries. Unlike buildRefVolTable2, the
        /// split does not depend on the DRAM voltage.
        /// </summary>
        private void buildRefVolTable3()
        {
            long Vmax = 96;
            long Vmin = 1;
            long Vmax2 = 12000;
            long Vmin2 = 59500;
            for (var i = Vmax; i >= Vmin; i--)
            {
                vt.DDRRef3ToSMBVal.Add((int)i);
                vt.DDRRef3.Add(Vmax2 + Math.Abs((i - Vmax) * (Vmin2 - Vmax2) / (Vmin - Vmax)));
            }
            Vmax = 128;
            Vmin = 255;
            Vmax2 = 60000;
            Vmin2 = 123500;
            for (var i = Vmax; i <= Vmin; i++)
            {
                vt.DDRRef3ToSMBVal.Add((int)i);
                vt.DDRRef3.Add(Vmax2 + Math.Abs((i - Vmax) * (Vmin2 - Vmax2) / (Vmin - Vmax)));
            }
        }

        private void buildRefVolTable5()
        {
        }

        #endregion

        #region Voltage

        /// <summary>
        /// Writes 0x5A to register 0x53 of device 0x40 before changing anything and 0xFF after, so
        /// the two writes bracket the update. pos 0, the auto entry, clears bit 5 of register 0;
        /// any other pos sets it. getVol reads that bit back to tell the two cases apart.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte buff = (byte)Class_MSISMBService.ByteRead(0x40, 0x0);
            // The read-modify-write keeps the other bits of register 0 intact, and the mask 0xDF
            // clears only bit 5.
            if (pos > 0) buff |= 0x20;
            else buff &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x0, buff);
            // For pos 0 the fixed code 0x58 is written in place of the table's 0xFF entry.
            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence as SetVCore, with the bit in register 0x20 and the code in register 0x32,
        /// which getVol reads back for the NB/SOC item.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte buff = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0) buff |= 0x20;
            else buff &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x20, buff);
            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Writes the register code at index pos of the item's code list, so pos must be an index
        /// into that list, such as a position from getVolCount or a pos1 from getVol. Core-voltage
        /// writes also store VOL/CPU = on, which switches getVol from BIOS values to register reads
        /// from then on. Items without a write path do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case cMbCmd.VOL_CPUVcore:
                    if (SystemInfor(6) != "")
                    {
                        SetVCore(pos);
                        // The flag goes into the config file that read_INI points to, which getVol
                        // consults on every core-voltage read.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case cMbCmd.VOL_CPUNBVcore:
                    if (SystemInfor(7) != "") SetNBVol(pos);
                    break;

                case cMbCmd.VOL_CPUVDDPVoltage:
                    // These writes put the code straight into the device register, with no enable
                    // bit, and getVol reads the same register back.
                    if (SystemInfor(8) != "") Class_MSISMBService.ByteWrite(0x26, 0x1, vt.Vol3ToSMBVal[pos]);
                    break;

                case cMbCmd.VOL_DRAMVoltage:
                    if (SystemInfor(9) != "") Class_MSISMBService.ByteWrite(0x26, 0x3, vt.Vol4ToSMBVal[pos]);
                    break;

                case cMbCmd.VOL_VTT_VDDG_CCD_Voltage:
                    if (SystemInfor(10) != "") Class_MSISMBService.ByteWrite(0x50, 0x2, vt.Vol5ToSMBVal[pos]);
                    break;

                case cMbCmd.VOL_VTT_VDDG_IOD_Voltage:
                    break;

                case cMbCmd.VOL_VPP_MEM_CTRL_VOLTAGE:
                    // Each of the three memory items first drives a Super I/O GPIO output with
                    // fixed arguments. This runs before the SystemInfor check, so it happens even
                    // when the item is not enabled.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // A code of 0x80 is written as 0. For the two channel-A reference items this
                    // is the inverse of getVol mapping a register 0 to 0x80.
                    if (SystemInfor(17) != "") Class_MSISMBService.ByteWrite(0x28, 0x3, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case cMbCmd.VOL_MEM_CHA_A_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "") Class_MSISMBService.ByteWrite(0x28, 0x1, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case cMbCmd.VOL_MEM_CHA_B_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "") Class_MSISMBService.ByteWrite(0x28, 0x2, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case cMbCmd.VOL_TERMINATION_RESISTANCE:
                    if (SystemInfor(20) != "") Class_MSISMBService.ByteWrite(0x24, 0x2, vt.DDRRefToSMBVal[pos]);
                    break;

                case cMbCmd.VOL_VDDNB_VDD_Voltage:
                    break;

                case cMbCmd.VOL_MEM_CHB_A_VREF:
                    if (SystemInfor(22) != "") Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Returns a label or flag string for item info; an empty string means the board does not
        /// expose the item, and many callers test only for non-empty. Items 100 to 105 return fixed
        /// vendor strings, the board name sMB, or the Super I/O name.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            var strBuff = "";
            byte buff = 0;
            switch (info)
            {
                case 100:
                    strBuff = "AMD";
                    break;
                case 101:
                    strBuff = sMB;
                    break;
                case 102:
                    strBuff = "AMD";
                    break;
                case 103:
                    strBuff = sMB;
                    break;
                case 104:
                    strBuff = "Nuvoton";
                    break;
                case 105:
                    strBuff = GetSuperIO();
                    break;
                case cMbCmd.DEF_MULTIPLER:
                    // CPU ratio control is offered only on the two 64-bit Windows editions matched
                    // by substring, and never for the CPU name or board name excluded in the
                    // condition.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        strBuff = (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) && !sMB.Contains("A320")? "CPU Ratio":"";
                    break;
                case cMbCmd.DEF_CPU_Reference:
                    break;
                case cMbCmd.DEF_HCLK_Nosiy:
                    break;
                case cMbCmd.DEF_HCLK:
                    break;
                case cMbCmd.DEF_HCLK_Manual:
                    break;
                case cMbCmd.DEF_DIMM_Support:
                    break;
                case cMbCmd.VOL_CPUVcore:
                    strBuff = "CPU Core voltage";
                    break;
                case cMbCmd.VOL_CPUNBVcore:
                    strBuff = "CPU NB/Soc voltage";
                    break;
                case cMbCmd.VOL_CPUVDDPVoltage:
                    // The VDDP item is non-empty only when CPU_Real_Name contains one of the three
                    // listed substrings.
                    strBuff = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case cMbCmd.VOL_DRAMVoltage:
                    strBuff = "DRAM voltage";
                    break;
                case cMbCmd.VOL_VTT_VDDG_CCD_Voltage:
                    break;
                case cMbCmd.VOL_VTT_VDDG_IOD_Voltage:
                    break;
                case cMbCmd.VOL_REFERENCE:
                    strBuff = "DDR VREF";
                    break;
                case cMbCmd.VOL_VPP_MEM_CTRL_VOLTAGE:
                    break;
                case cMbCmd.VOL_MEM_CHA_A_VREF:
                    break;
                case cMbCmd.VOL_MEM_CHA_B_VREF:
                    break;
                case cMbCmd.VOL_TERMINATION_RESISTANCE:
                    break;
                case cMbCmd.VOL_VDDNB_VDD_Voltage:
                    break;
                case cMbCmd.VOL_MEM_CHB_A_VREF:
                    break;
                case cMbCmd.VOL_Status_DDRVPP:
                    break;
                case cMbCmd.VOL_Status_DRAM:
                    strBuff = "DRAM voltage";
                    break;
                case cMbCmd.VOL_Status_CPUNBSOC:
                    strBuff = "CPU NB/Soc voltage";
                    break;
                case cMbCmd.VOL_Status_VDDP:
                    strBuff = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case cMbCmd.VOL_Status_DDRVTT:
                    break;
                case cMbCmd.VOL_Status_CPUVcore:
                    break;
                case cMbCmd.VOL_Status_GT:
                    break;
                case cMbCmd.HW_ITEM_FanThreshold:
                    break;
                case cMbCmd.DEF_CPU_Y_Fan_Control:
                    strBuff = "CPU fan 1";
                    break;
                case cMbCmd.DEF_CPU_Y_Fan_Speed:
                    break;
                case cMbCmd.DEF_SYS_1_Fan_Control:
                    strBuff = "SYS fan 1";
                    break;
                case cMbCmd.DEF_SYS_2_Fan_Control:
                    strBuff = "SYS fan 2";
                    break;
                case cMbCmd.DEF_SYS_3_Fan_Control:
                    break;
                case cMbCmd.DEF_SYS_4_Fan_Control:
                    break;
                case cMbCmd.DEF_SYS_5_Fan_Control:
                    break;
                case cMbCmd.DEF_Thermal_Critical:
                    strBuff = "1";
                    break;
                case cMbCmd.DEF_CPU_SB_Key2:
                    strBuff = "1";
                    break;
                case cMbCmd.DEF_LongRUN:
                    // Enabled unless the board name or CPU name matches one of the excluded
                    // substrings.
                    strBuff = (!sMB.Contains("A320") && !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
                    break;
                case cMbCmd.DEF_Option_II:
                    break;
                case cMbCmd.HW_TEMP_CPU:
                    strBuff = "CPU";
                    break;
                case cMbCmd.HW_TEMP_T_JMax:
                    break;
                case cMbCmd.HW_TEMP_SYSTEM:
                    strBuff = "System";
                    break;
                case cMbCmd.HW_TEMP_NB_SOC:
                    strBuff = "MOS";
                    break;
                case cMbCmd.HW_TEMP_PCIE:
                    strBuff = "PCH";
                    break;
                case cMbCmd.HW_TEMP_SECONDARY:
                    break;
                case cMbCmd.HW_TEMP_TERTIARY:
                    break;
                case cMbCmd.DEF_LAN_Chip:
                    strBuff = "Intel";
                    break;
                case cMbCmd.DEF_LAN_2_Chip:
                    break;
                case cMbCmd.DEF_Audio_Chip:
                    strBuff = "Realtek";
                    break;
                case cMbCmd.DEF_theamGuardII_support:
                    strBuff = "1";
                    break;
                case cMbCmd.DEF_CF_Value:
                    // Bit 7 of get_NewBios decides this flag. Convert.ToByte throws
                    // OverflowException if the value is outside 0 to 255.
                    buff = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strBuff = (buff >> 7) == 1 ? "1" : "";
                    break;
                case cMbCmd.DEF_BasicIO_CF_Value:
                    // Only bit 6 of get_NewFlag is kept, so the shift yields exactly 0 or 1.
                    buff = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    buff &= 0x40;
                    strBuff = (buff >> 6) == 1 ? "1" : "";
                    break;
            }
            return strBuff;
        }

        /// <summary>
        /// Returns the display label for item info, taken from WPF application resources or from
        /// fixed text; FindResource throws if a key is missing. Items without a case return an
        /// empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            var Item = "";
            switch (info)
            {
                case cMbCmd.VOL_CPUVcore:
                    Item = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case cMbCmd.VOL_CPUNBVcore:
                    Item = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case cMbCmd.VOL_CPUVDDPVoltage:
                    // The VDDP label uses the same CPU-name test as SystemInfor, so the label and
                    // the item's availability stay in step.
                    Item = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case cMbCmd.VOL_DRAMVoltage:
                    Item = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case cMbCmd.VOL_VTT_VDDG_CCD_Voltage:
                    break;
                case cMbCmd.VOL_VTT_VDDG_IOD_Voltage:
                    break;
                case cMbCmd.VOL_VPP_MEM_CTRL_VOLTAGE:
                    Item = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case cMbCmd.VOL_MEM_CHA_A_VREF:
                    Item = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case cMbCmd.VOL_MEM_CHA_B_VREF:
                    Item = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case cMbCmd.VOL_TERMINATION_RESISTANCE:
                    break;
                case cMbCmd.VOL_VDDNB_VDD_Voltage:
                    break;
                case cMbCmd.VOL_MEM_CHB_A_VREF:
                    break;
                case cMbCmd.VOL_REFERENCE:
                    break;
                case cMbCmd.VOL_Status_DDRVPP:
                    break;
                case cMbCmd.VOL_Status_DRAM:
                    Item = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case cMbCmd.VOL_Status_CPUNBSOC:
                    Item = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case cMbCmd.VOL_Status_VDDP:
                    Item = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case cMbCmd.VOL_Status_DDRVTT:
                    break;
                case cMbCmd.VOL_Status_CPUVcore:
                    break;
                case cMbCmd.VOL_Status_GT:
                    break;
                case cMbCmd.DEF_CPU_Y_Fan_Control:
                    Item = "CPU fan 1";
                    break;
                case cMbCmd.DEF_CPU_Y_Fan_Speed:
                    Item = "PUMP fan 1";
                    break;
                case cMbCmd.DEF_SYS_1_Fan_Control:
                    Item = "SYS fan 1";
                    break;
                case cMbCmd.DEF_SYS_2_Fan_Control:
                    Item = "SYS fan 2";
                    break;
                case cMbCmd.DEF_SYS_3_Fan_Control:
                    Item = "SYS fan 3";
                    break;
                case cMbCmd.DEF_SYS_4_Fan_Control:
                    Item = "SYS fan 4";
                    break;
                case cMbCmd.DEF_SYS_5_Fan_Control:
                    break;
                case cMbCmd.HW_TEMP_CPU:
                    Item = (string)Application.Current.FindResource("m_CPU");
                    break;
                case cMbCmd.HW_TEMP_T_JMax:
                    break;
                case cMbCmd.HW_TEMP_SYSTEM:
                    Item = (string)Application.Current.FindResource("m_SYS");
                    break;
                case cMbCmd.HW_TEMP_NB_SOC:
                    Item = "MOS";
                    break;
                case cMbCmd.HW_TEMP_PCIE:
                    Item = "PCH";
                    break;
                case cMbCmd.HW_TEMP_SECONDARY:
                    break;
                case cMbCmd.HW_TEMP_TERTIARY:
                    break;
                case cMbCmd.DEF_Iecptal2:
                    break;
                case cMbCmd.DEF_Ecptal4:
                    break;
                case cMbCmd.DEF_Ecptal6:
                    break;
                case cMbCmd.DEF_Ecptal7A:
                    break;
                case cMbCmd.DEF_Ecptal7Aa:
                    break;
                case cMbCmd.DEF_Ecptal7Ao:
                    break;
                case cMbCmd.DEF_Ecptal8:
                    break;
                case cMbCmd.DEF_EOPTAI2AA:
                    break;
                case cMbCmd.DEF_EOPTAI2AC:
                    break;
                case cMbCmd.DEF_EOPTAI2AD:
                    break;
                case cMbCmd.DEF_EOPTAI2AE:
                    break;
                case cMbCmd.DEF_EOPTAI1C:
                    break;
                case cMbCmd.DEF_EOPTAI1E:
                    break;
                case cMbCmd.DEF_PCITAW:
                    break;
                case cMbCmd.DEF_PCITBW:
                    break;
                case cMbCmd.DEF_PCITEW:
                    break;
            }
            return Item;
        }
        /// <summary>
        /// Item numbers used as case labels throughout this class. They start at 5000000, above the
        /// small literal item numbers (0 to 16, 20, 81 to 105) that share the same switches, and
        /// each value is distinct, as case labels require. Lists and warnings are keyed by DEF_
        /// constants, while getVol, setVol and getVolDefault use the VOL_ constant for the same
        /// rail; DEF_CPUVcore and VOL_CPUVcore both reach Vol1.
        /// </summary>
        public static class cMbCmd
        {
            public const int VOL_Status_CPUNBSOC = 5000000;
            public const int VOL_Status_VDDP = 5000001;
            public const int VOL_Status_DDRVTT = 5000002;
            public const int VOL_Status_CPUVcore = 5000003;
            public const int VOL_Status_GT = 5000004;
            public const int DEF_MULTIPLER = 5000005;
            public const int VOL_CPUVcore = 5000006;
            public const int VOL_CPUNBVcore = 5000007;
            public const int VOL_CPUVDDPVoltage = 5000008;
            public const int VOL_DRAMVoltage = 5000009;
            public const int VOL_VTT_VDDG_CCD_Voltage = 5000010;
            public const int VOL_VTT_VDDG_IOD_Voltage = 5000011;
            public const int VOL_VPP_MEM_CTRL_VOLTAGE = 5000012;
            public const int VOL_MEM_CHA_A_VREF = 5000013;
            public const int VOL_MEM_CHA_B_VREF = 5000014;
            public const int VOL_TERMINATION_RESISTANCE = 5000015;
            public const int VOL_MEM_CHB_A_VREF = 5000016;
            public const int VOL_VDDNB_VDD_Voltage = 5000017;
            public const int DEF_HCLK = 5000018;
            public const int DEF_CPUVcore = 5000019;
            public const int DEF_CPUNBVcore = 5000020;
            public const int DEF_CPUVDDPVoltage = 5000021;
            public const int DEF_DRAMVoltage = 5000022;
            public const int DEF_VTT_VDDG_CCD_Voltage = 5000023;
            public const int DEF_VTT_VDDG_IOD_Voltage = 5000024;
            public const int DEF_VPP_MEM_CTRL_VOLTAGE = 5000025;
            public const int DEF_MEM_CHA_A_VREF = 5000026;
            public const int DEF_MEM_CHA_B_VREF = 5000027;
            public const int DEF_TERMINATION_RESISTANCE = 5000028;
            public const int DEF_VDDNB_VDD_Voltage = 5000029;
            public const int DEF_MEM_CHD_A_VREF = 5000030;
            public const int HW_ITEM_FanThreshold = 5000031;
            public const int DEF_CPU_Y_Fan_Control = 5000032;
            public const int DEF_CPU_Y_Fan_Speed = 5000033;
            public const int DEF_CPU_Reference = 5000034;
            public const int DEF_HCLK_Nosiy = 5000035;
            public const int DEF_HCLK_Manual = 5000036;
            public const int DEF_DIMM_Support = 5000037;
            public const int VOL_REFERENCE = 5000038;
            public const int VOL_Status_DDRVPP = 5000039;
            public const int VOL_Status_DRAM = 5000040;
            public const int DEF_SYS_1_Fan_Control = 5000041;
            public const int DEF_SYS_2_Fan_Control = 5000042;
            public const int DEF_SYS_3_Fan_Control = 5000043;
            public const int DEF_SYS_4_Fan_Control = 5000044;
            public const int DEF_SYS_5_Fan_Control = 5000045;
            public const int DEF_Thermal_Critical = 5000046;
            public const int DEF_CPU_SB_Key2 = 5000047;
            public const int DEF_LongRUN = 5000048;
            public const int DEF_Option_II = 5000049;
            public const int HW_TEMP_CPU = 5000050;
            public const int HW_TEMP_T_JMax = 5000051;
            public const int HW_TEMP_SYSTEM = 5000052;
            public const int HW_TEMP_NB_SOC = 5000053;
            public const int HW_TEMP_PCIE = 5000054;
            public const int HW_TEMP_SECONDARY = 5000055;
            public const int HW_TEMP_TERTIARY = 5000056;
            public const int DEF_LAN_Chip = 5000057;
            public const int DEF_LAN_2_Chip = 5000058;
            public const int DEF_Audio_Chip = 5000059;
            public const int DEF_theamGuardII_support = 5000060;
            public const int DEF_CF_Value = 5000061;
            public const int DEF_BasicIO_CF_Value = 5000062;
            public const int DEF_Iecptal2 = 5000063;
            public const int DEF_Ecptal4 = 5000064;
            public const int DEF_Ecptal6 = 5000065;
            public const int DEF_Ecptal7A = 5000066;
            public const int DEF_Ecptal7Aa = 5000067;
            public const int DEF_Ecptal7Ao = 5000068;
            public const int DEF_Ecptal8 = 5000069;
            public const int DEF_EOPTAI2AA = 5000070;
            public const int DEF_EOPTAI2AC = 5000071;
            public const int DEF_EOPTAI2AD = 5000072;
            public const int DEF_EOPTAI2AE = 5000073;
            public const int DEF_EOPTAI1C = 5000074;
            public const int DEF_EOPTAI1E = 5000075;
            public const int DEF_PCITAW = 5000076;
            public const int DEF_PCITBW = 5000077;
            public const int DEF_PCITEW = 5000078;
            public const int DEF_MEM_CHB_A_VREF = 5000079;
            public const int DEF_MEM_CHB_B_VREF = 5000080;
            public const int DEF_MEM_CHC_A_VREF = 5000081;
            public const int DEF_MEM_CHC_B_VREF = 5000082;
        }
    }
}
