/*
 * Implements the Mainboard overrides for one board. It reads and writes voltage settings over
 * SMBus, reads temperatures and monitor voltages through the Super I/O service, and derives DRAM
 * and integrated-GPU clocks from PCI config, SMU and CPUID reads. Most voltage settings are kept
 * in vt as two parallel lists: values in hundred-thousandths of a volt, and register codes at the
 * same index. getVol reads a code, finds its index in the code list and returns the value at that
 * index divided by 100000; setVol takes an index and writes the code stored there, so both lists
 * must be filled before either call. An empty string from SystemInfor switches an item off
 * throughout, and most reads keep their last good value in an m_ field that is returned when
 * bHWAction is false or the read is skipped.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;
using System.Windows;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Board model whose overrides all dispatch on one int id taken from the nested enums at the
    /// end of the class. Those enums start at 4300000, 4400000, 4500000, 4600000 and 4700000, so
    /// cases drawn from different enums can share one switch without colliding.
    /// </summary>
    class MS7B86_3 : Mainboard
    {
        /// <summary>
        /// Device address and register pairs for SMBus access: at each call site a *_SLV member is
        /// cast to byte as the device address and the matching *_PORT member as the register.
        /// Several members share a value, which C# enums allow, so only the pair read at a call
        /// site matters.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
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
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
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
        /// Warning limits in the same units as the vt value tables, hundred-thousandths of a volt,
        /// so 145000 is shown as 1.4500. IsWarningLevel compares table entries against the *_Upper
        /// members, and getWarningLevel turns *_Upper and *_Lower members into index bounds.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            Vol1_Upper = 145000,
            Vol1_Lower = 0,

            /// <summary>
            /// Vol2_Upper lies above the top VOL2 table value of 130000, so IsWarningLevel flags no
            /// VOL2 entry.
            /// </summary>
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
        /// The INI file opened here holds the VOL/CPU flag. setVol writes it after a direct VCore
        /// write, and getVol reads it to choose between the regulator registers and the BIOS as the
        /// VCore source.
        /// </summary>
        public MS7B86_3()
        {
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Calls buildTable for the ids 0 to 31 concurrently and logs each id through its
            // SYSTEMINFOR name. The bodies can overlap, so anything buildTable reaches for more
            // than one id must tolerate parallel calls, as buildVolTable4 does with its lock.
            Parallel.For(0, 32, delegate (int i) {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // The low four bits of the CPU fan mode choose the source index that getTemp passes to
            // hw_GetnVolt for the CPU reading: 0x2 selects 145 and 0x8 selects 9. Any other value
            // leaves nCPUtemp as it was, and only source 9 receives the per-CPU offsets in
            // getTemp.
            byte bi = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch (bi & 0xF)
            {
                case 0x2:
                    nCPUtemp = 145;
                    break;
                case 0x8:
                    nCPUtemp = 9;
                    break;
            }

            //Buid temperature table.
            nNBtemp = 146;
            // Fixed source indices read by getTemp for the NB item (labelled MOS) and the SYS2
            // item (labelled PCH).
            nSystemp2 = 148;
        }

        /// <summary>
        /// Read only by getVol's GPU frequency case, where it replaces the string filled by
        /// getCMOSFunc before the Auto/empty test.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Returns the cached reading for a TEMPERATURE_ITEM id. When bHWAction is true and
        /// SystemInfor gives that sensor a non-empty label, the cache is refreshed from hardware
        /// first. Ids outside the switch return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int temp = 0;
            switch (Temp)
            {
                case (int)TEMPERATURE_ITEM.CPU:
                    // The sensor is refreshed only when the caller asks for hardware access and
                    // the board labels this sensor; otherwise the stored m_CPUTemp is returned
                    // unchanged.
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.CPU_TEMPERATURE_VALUE) != "")
                        {
                            m_CPUTemp = (Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp));
                            // A reading of 0 or 0xFF is taken as no data, and the value is rebuilt
                            // as Tjmax minus the core reading from the CPU service.
                            if (m_CPUTemp == 0 || m_CPUTemp == 0xFF)
                                m_CPUTemp = (Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp());

                            // The CPU-name corrections apply only to a value just read. For the
                            // first name match with source 9, the reading is lowered by 20 when
                            // the TDP is 95 (except for one market name) or when a second listed
                            // market name matches; a reading of 70 becomes 50.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                            {
                                if (nCPUtemp == 9)
                                {
                                    if ((MOTHERBOARD_VARIABLE.CPUTDP == 95 && !m_CPU_MARKET_NAME.Contains("PRO 1700X")) || m_CPU_MARKET_NAME.Contains("1600X"))
                                        m_CPUTemp -= 20;
                                }
                            }
                            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                            {
                                // For the second name match the offset is 10, and it is applied
                                // only when the source is 9 and the TDP is 105.
                                if (nCPUtemp == 9)
                                {
                                    if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                        m_CPUTemp -= 10;
                                }
                            }
                            else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                            { 
                                // This branch tests CPU_Name rather than the real name and ignores
                                // the source index. It subtracts 10 at TDP 140 and 27 otherwise,
                                // so a reading of 80 becomes 70 or 53.
                                m_CPUTemp -= MOTHERBOARD_VARIABLE.CPUTDP == 140 ? 10 : 27;
                            }
                        }
                    // Assigned whether or not a refresh happened, so callers without hardware
                    // access get the last stored CPU value.
                    temp = m_CPUTemp;
                    break;
                case (int)TEMPERATURE_ITEM.CPU2:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.GPU_TEMPERATURE_VALUE) != "")
                        {
                            // Same 0/0xFF fallback as the CPU case, but read from source nCPUtemp2
                            // and with no per-CPU offsets.
                            m_CPUTemp2 = (Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2));
                            if (m_CPUTemp2 == 0 || m_CPUTemp2 == 0xFF)
                                m_CPUTemp2 = (Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp());
                        }
                    temp = m_CPUTemp2;
                    break;
                case (int)TEMPERATURE_ITEM.SYS:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.SYS_TEMPERATURE_VALUE) != "")
                        {
                            // A reading of 0xFF or more is rejected and the previous m_SYSTemp is
                            // kept, so a failed read repeats the last value instead of showing
                            // 255.
                            temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                            m_SYSTemp = (temp < 0xFF) ? temp : m_SYSTemp;
                        }
                    temp = m_SYSTemp;
                    break;
                case (int)TEMPERATURE_ITEM.NB:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.MOS_TEMPERATURE_VALUE) != "")
                        {
                            // Same acceptance rule: only a reading below 0xFF replaces the cached
                            // MOS value.
                            temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            m_NBTemp = (temp < 0xFF) ? temp : m_NBTemp;
                        }
                    temp = m_NBTemp;
                    break;
                case (int)TEMPERATURE_ITEM.SYS2:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.PCH_TEMPERATURE_VALUE) != "")
                        {
                            temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = (temp < 0xFF) ? temp : m_SYSTemp2;
                        }
                    temp = m_SYSTemp2;
                    break;
                case (int)TEMPERATURE_ITEM.SYS3:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.SYS_TEMPERATURE2_VALUE) != "")
                        {
                            // This sensor comes from hw7_GetTemperature channel 0 rather than
                            // hw_GetnVolt; channel 1 feeds SYS4 below.
                            temp = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                            m_SYSTemp3 = (temp < 0xFF) ? temp : m_SYSTemp3;
                        }
                    temp = m_SYSTemp3;
                    break;
                case (int)TEMPERATURE_ITEM.SYS4:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.SYS_TEMPERATURE3_VALUE) != "")
                        {
                            temp = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                            m_SYSTemp4 = (temp < 0xFF) ? temp : m_SYSTemp4;
                        }
                    temp = m_SYSTemp4;
                    break;
                case (int)TEMPERATURE_ITEM.SYS5:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.SYS_TEMPERATURE4_VALUE) != "")
                        {
                            temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = (temp < 0xFF) ? temp : m_SYSTemp5;
                        }
                    temp = m_SYSTemp5;
                    break;
                case (int)TEMPERATURE_ITEM.CPU_TICKS:
                    // These two ids return raw CPU service values, which are neither cached nor
                    // gated by bHWAction.
                    temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)TEMPERATURE_ITEM.CPU_TOTAL_TICKS:
                    temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return temp;
        }
        /// <summary>
        /// Returns the DRAM frequency, truncated to an int, and passes the chosen ratio out through
        /// the ref parameter. One CPU name takes a PCI-config path; every other name reads a ratio
        /// code from the SMU. Both paths map the code to a ratio through a fixed table and use one
        /// of two formulas: ratio * 2 * blck, or (ratio * 2 * 13333 + 5) * blck / 10000, which is
        /// about ratio * 2.667 * blck.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int _DRAMFrequency = 0;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] cpuid = new uint[4];
                // CPUID leaf 1 EAX is masked with 0xff0ff0. Four listed masked values give type 1
                // to 4 and any other value leaves type 0; only type 2 changes the register chosen
                // in the second read below.
                Class_MSICPUService.CPUID(ref cpuid, 0x00000001);
                int type = 0;
                uint Family = 0;
                if (cpuid != null)
                {
                    Family = cpuid[0] & 0xff0ff0;
                }

                if (Family == 0x610f00)
                    type = 1;
                else if (Family == 0x610f30)
                    type = 2;
                else if (Family == 0x630f00 || Family == 0x630f80)
                    type = 3;
                else if (Family == 0x700f00)
                    type = 4;

                uint val = 0;
                // The low three bits of this register are cleared and written back before the
                // ratio register is read. The branch below sets them again, to 1 or 3, when it
                // needs the second read.
                val = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10c, false);
                val = (uint)(val & 0x00f8);
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, val, false);
                uint temp = 0;
                temp = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x094, false);
                // Only the low five bits form the code matched by the switch below.
                temp = (uint)(temp & 0x1F);

                // A code of 0 triggers a second read. Type 2 sets the low bits to 1 and reads
                // offset 0x194; every other type sets 3 and reads 0x094 again, keeping only the
                // low five bits as before.
                if (temp == 0)      //CPU version is ES, temp = MSRC001_0064
                {
                    if (type == 2)       //static
                    {
                        val = (uint)(val | 1); //type 2 is static
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, val, false);
                        temp = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }
                    else
                    {
                        val = (uint)(val | 3);
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, val, false);
                        temp = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x094, false);
                    }

                    temp = (uint)(temp & 0x1F);
                }


                // Codes not listed leave _DRAMFrequency at 0 and ratio as the caller passed it. At
                // blck 100, code 0x12 gives ratio 8 and 8*2*10000*100/10000 = 1600, while code
                // 0x0A gives ratio 4 and (4*2*13333+5)*100/10000 = 1066.69, truncated to 1066.
                try
                {
                    switch (temp)
                    {
                        case 0x02:
                            ratio = 1;
                            _DRAMFrequency = (int)System.Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x06:
                            ratio = 4;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x0A:
                            ratio = 4;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0E:
                            ratio = 5;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x1A:
                            ratio = 8;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    _DRAMFrequency = 0;
                }
            }
            else
            {
                uint temp = 0;
                // The SMU value is read at 0x50200 first. If its low seven bits are 0 it is read
                // again at 0x150200, and a second 0 falls through to the default case.
                temp = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7f;
                if (temp == 0)
                    temp = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7f;

                // Unlike the PCI path, this switch has a default: ratio 8 in the 13333 form,
                // giving 2133 at blck 100. At the same blck, code 0x30 gives ratio 16 and 16*2*100
                // = 3200, and code 0x28 gives ratio 10 and 2666.
                try
                {
                    switch (temp)
                    {
                        case 0x14:
                            ratio = 5;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x18:
                            ratio = 8;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x1C:
                            ratio = 7;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x20:
                            ratio = 8;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x24:
                            ratio = 12;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x28:
                            ratio = 10;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2A:
                            ratio = 14;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x2B:
                            ratio = 10.75;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2C:
                            ratio = 11;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2D:
                            ratio = 15;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x2E:
                            ratio = 11.5;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x2F:
                            ratio = 11.75;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x30:
                            ratio = 16;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x33:
                            ratio = 17;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x34:
                            ratio = 13;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x36:
                            ratio = 18;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x38:
                            ratio = 14;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x39:
                            ratio = 19;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x3A:
                            ratio = 14.5;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3C:
                            ratio = 20;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x3F:
                            ratio = 21;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000) * blck / 10000);
                            break;
                        default:
                            ratio = 8;
                            _DRAMFrequency = (int)System.Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    // An exception here reports a frequency of 0, while ratio keeps whatever value
                    // the matching case had already set.
                    _DRAMFrequency = 0;
                }
            }
            return _DRAMFrequency;
        }


        /// <summary>
        /// Fills csItem with display strings for one setting's table and returns how many were
        /// written. Voltages are shown divided by 100000 with four decimals, so 125000 becomes
        /// 1.2500, and a -1 entry shows the localized Auto text. Ids without a table leave the list
        /// empty and return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // The list is cleared first, so each Insert(i, ...) at index i appends, and csItem
            // keeps the table's order and indices.
            csItem.Clear();
            int count = 0;
            string item;

            switch (Vol)
            {
                case (int)VOLT_ITEM.GFX_RATIO:
                    // The ratio, multiplier and FSB tables are printed as stored, with one or two
                    // decimals and no 100000 scaling.
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)VOLT_ITEM.MULTIPLIER:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)VOLT_ITEM.FSB:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)VOLT_ITEM.VOL1:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // -1 is the Auto entry that buildVolTable1 places at index 0; it has no
                        // numeric form, so the resource text is shown instead.
                        if (vt.Vol1[i] == -1)
                            item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.00);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)VOLT_ITEM.VOL2:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.00);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)VOLT_ITEM.VOL3:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.00);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)VOLT_ITEM.VOL4:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.00);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)VOLT_ITEM.VOL5:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.00);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)VOLT_ITEM.VOL6:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.00);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)VOLT_ITEM.REFVOL1:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.00);
                        csItem.Insert(i, item);
                    }
                    break;
                // Both DRAM VREF channels list the single DDRRef2 table, which buildRefVolTable2
                // rebuilds from the current DRAM voltage.
                case (int)VOLT_ITEM.REFVOL2:
                case (int)VOLT_ITEM.REFVOL3:
                    count = vt.DDRRef2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.00);
                        csItem.Insert(i, item);
                    }
                    break;
                // These reference items have no table of their own and list DDRRef, the table
                // built by buildRefVolTable.
                case (int)VOLT_ITEM.REFVOL4:
                case (int)VOLT_ITEM.REFVOL6:
                case (int)VOLT_ITEM.REFVOL7:
                case (int)VOLT_ITEM.REFVOL8:
                case (int)VOLT_ITEM.REFVOL9:
                case (int)VOLT_ITEM.REFVOL10:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        item = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.00);
                        csItem.Insert(i, item);
                    }
                    break;
                case (int)VOLT_ITEM.REFVOL5:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.00);
                        csItem.Insert(i, item);
                    }
                    break;
                
                case (int)VOLT_ITEM.FAN1_CTL_MODE:
                case (int)VOLT_ITEM.FAN2_CTL_MODE:
                case (int)VOLT_ITEM.FAN3_CTL_MODE:
                case (int)VOLT_ITEM.FAN4_CTL_MODE:
                case (int)VOLT_ITEM.FAN5_CTL_MODE:
                case (int)VOLT_ITEM.FAN6_CTL_MODE:
                    // The entries come from csFanCtl. count is not set on this path, so the method
                    // returns 0 while csItem holds the fan control strings.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                case (int)VOLT_ITEM.VOL4_2XMODE:
                case (int)VOLT_ITEM.TEMPERATURE:
                case (int)VOLT_ITEM.TEMPERATURE2:
                case (int)VOLT_ITEM.TEMPERATURE3:
                case (int)VOLT_ITEM.TEMPERATURE4:
                case (int)VOLT_ITEM.TEMPERATURE5:
                case (int)VOLT_ITEM.SMARTFAN:
                case (int)VOLT_ITEM.CPU_LEVEL_SPEED:
                case (int)VOLT_ITEM.SYSTEM_FAN_MODE:
                case (int)VOLT_ITEM.SYSTEM_FAN2_MODE:
                case (int)VOLT_ITEM.SYSTEM_FAN3_MODE:
                case (int)VOLT_ITEM.PUMP_FAN_MODE:
                default:
                    break;
            }
            return count;
        }

        /// <summary>
        /// Returns a setting's current value divided by 100000 and sets pos1 to that value's index
        /// in the setting's table, or to -1 when the code read has no entry. With bHWAction false
        /// or an empty SystemInfor label, the cached m_ value is returned and pos1 stays 0. The GPU
        /// frequency case uses a CPU_OC_ITEM id, whose range cannot clash with VOLT_ITEM ids.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float temp = 0;
            byte b = 0;
            string _cmos;
            int _cmos_val;

            switch (Vol)
            {
                case (int)CPU_OC_ITEM.ITEM_GPU_FREQUENCY:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.GPU_FREQUENCY) != "")
                        {
                            try
                            {
                                _cmos = "";
                                // A CMOS value that is neither 0 nor 0x7F selects the computed
                                // clock. Otherwise the code falls back to the stored engine
                                // string, and after that to the CPU service's IGD frequency.
                                _cmos_val = getCMOSFunc((int)CMOS_FUNC.READ, ref _cmos, false);
                                _cmos = GPUEngine;
                                if (_cmos_val != 0x7F && _cmos_val > 0)
                                {
                                    uint[] cpuid = new uint[4];
                                    Class_MSICPUService.CPUID(ref cpuid, 0x00000001);
                                    int type = 0;
                                    uint Family = 0;
                                    if (cpuid != null)
                                    {
                                        Family = cpuid[0] & 0xff0ff0;
                                    }

                                    if (Family == 0x610f00)
                                        type = 1;
                                    else if (Family == 0x610f30)
                                        type = 2;
                                    else if (Family == 0x630f00 || Family == 0x630f80)
                                        type = 3;
                                    else if (Family == 0x700f00)
                                        type = 4;
                                    else
                                        type = 0;

                                    uint msr1 = 0xC001400C;
                                    uint eax1 = Class_MSICPUService.READ_SMU(msr1, 0);
                                    // Bits 13 to 18 of this SMU read, plus 16, times the CPU clock
                                    // give memClk_tmp.
                                    uint dtdMemClk = (eax1 >> 13) & 0x3f;

                                    float memClk_tmp = (float)(dtdMemClk + 16) * (float)getCPUClock(true);


                                    uint msr2 = 0xC00160D8;   //Read dtdGfxClkDiv
                                    uint eax2 = Class_MSICPUService.READ_SMU(msr2, 0);
                                    eax2 = ((eax2 & 0xFE000000) >> 25);

                                    // Divides memClk_tmp by cmos*25 and rounds to the nearest
                                    // whole by working in hundredths. memClk_tmp 1600 with cmos 16
                                    // gives 16000000/400 = 40000; the remainder 0 is below 50, so
                                    // the result is 400. A result of 40060 would round up to 401.
                                    int multiplier = (int)memClk_tmp * 10000 / (_cmos_val * 25);
                                    if (!((int)multiplier % 100 < 50))
                                        multiplier += 100;

                                    multiplier /= 100;

                                    m_GPUFrequency = (multiplier) * VOLT_UNIT;
                                }
                                else if (!_cmos.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(_cmos))
                                {
                                    // A string such as '800MHz' has its unit removed and is scaled
                                    // by 100000, so the value returned after the final division is
                                    // 800.
                                    _cmos = _cmos.Replace("MHz", "");
                                    m_GPUFrequency = float.Parse(_cmos) * 100000;
                                }
                                else
                                    m_GPUFrequency = (Class_MSICPUService.getIGDFrequency()) * 100000;
                            }
                            catch
                            {
                                // Any failure in these reads or parses reports 0 rather than
                                // keeping the previous frequency.
                                m_GPUFrequency = 0;
                            }
                        }
                    temp = m_GPUFrequency;
                    break;
                case (int)VOLT_ITEM.VOL1:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.VOL1_VALUE) != "")
                        {
                                // The INI flag is turned on only by setVol after a direct VCore
                                // write. While it is on, the regulator registers are the source of
                                // VCore; otherwise the BIOS setup values are.
                                if (read_INI.IniReadValue("VOL", "CPU").Equals("on")) //Control by SMBUS
                                {
                                    b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x0))); //port 0x0
                                    // Bit 5 of register 0 is the bit SetVCore sets for a table
                                    // value and clears for Auto. When it is set, the code register
                                    // is looked up in Vol1ToSMBVal; when it is clear, the result
                                    // is the Auto entry -1.
                                    if ((b & 0x20) >> 5 == 1)
                                    {
                                        b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT)));
                                        // A code missing from Vol1ToSMBVal leaves pos1 at -1 and
                                        // m_Vol1 at its previous value.
                                        pos1 = vt.Vol1ToSMBVal.IndexOf((int)b);
                                        if (pos1 >= 0 && pos1 < (vt.Vol1.Count()))
                                            m_Vol1 = vt.Vol1[pos1];
                                    }
                                    else
                                    {
                                        m_Vol1 = -1;
                                        // Auto is found at index 0, where buildVolTable1 stores
                                        // it.
                                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                                    }
                                }
                                else
                                {
                                    // bBIOSRead records whether this is the first call. The extra
                                    // scaling below then applies only to a value just read from
                                    // the BIOS, never to one already scaled on an earlier call.
                                    bool bBIOSRead = bFirstGetVol;
                                    if (MOTHERBOARD_VARIABLE.bSupportRaven) {
                                        if (bFirstGetVol) {
                                            List<string> csBiosItem = new List<string>();
                                            bool vi = false, by = false, bz = false, b1 = false, b2 = false, b3 = false, b4 = false;
                                            string v1 = "0", v2 = "0", v3 = "0", v4 = "0", v5 = "0", v6 = "0", v7 = "0";

                                            // The override item is queried first. Only if it
                                            // reports present (b1) are its further entries read;
                                            // otherwise the plain core voltage item's three
                                            // entries are read instead. The Join calls block this
                                            // thread for 50 or 100 ms between BIOS queries.
                                            v4 = Class_MSIBIOSDataService.GetBIOSC(ref csBiosItem, "Override CPU Core Voltage", "Overclocking", ref b1, "", "", 1);
                                            Thread.CurrentThread.Join(50);
                                            if (b1)
                                            {
                                                v5 = Class_MSIBIOSDataService.GetBIOSC(ref csBiosItem, "Override CPU Core Voltage", "Overclocking", ref b2, "false", "false", 2);
                                                Thread.CurrentThread.Join(50);
                                                v6 = Class_MSIBIOSDataService.GetBIOSC(ref csBiosItem, "Override CPU Core Voltage", "Overclocking", ref b3, "false", "false", 3);
                                                Thread.CurrentThread.Join(50);
                                                v7 = Class_MSIBIOSDataService.GetBIOSC(ref csBiosItem, "Override CPU Core Voltage", "Overclocking", ref b4, "false", "false", 4);
                                            }
                                            else
                                            {
                                                v1 = Class_MSIBIOSDataService.GetBIOSC(ref csBiosItem, "CPU Core Voltage", "Overclocking", ref vi, "", "", 1);
                                                Thread.CurrentThread.Join(100);
                                                v2 = Class_MSIBIOSDataService.GetBIOSC(ref csBiosItem, "CPU Core Voltage", "Overclocking", ref by, "false", "false", 2);
                                                Thread.CurrentThread.Join(100);
                                                v3 = Class_MSIBIOSDataService.GetBIOSC(ref csBiosItem, "CPU Core Voltage", "Overclocking", ref bz, "false", "false", 3);
                                                Thread.CurrentThread.Join(100);
                                            }

                                            // The first string among v1 to v7 that is neither 0
                                            // nor Auto wins and is multiplied by 10. Strings that
                                            // were never queried stay 0 and are skipped, and when
                                            // nothing is present or usable the result is 0.
                                            if (vi || by || bz || b1 || b2 || b3 || b4)
                                            {
                                                if(!v1.Equals("0") && !v1.Equals("Auto"))
                                                    m_Vol1 = Class_LogMessage.StringToInt(v1) * 10;
                                                else if (!v2.Equals("0") && !v2.Equals("Auto"))
                                                    m_Vol1 = Class_LogMessage.StringToInt(v2) * 10;
                                                else if (!v3.Equals("0") && !v3.Equals("Auto"))
                                                    m_Vol1 = Class_LogMessage.StringToInt(v3) * 10;
                                                else if (!v4.Equals("0") && !v4.Equals("Auto"))
                                                    m_Vol1 = Class_LogMessage.StringToInt(v4) * 10;
                                                else if (!v5.Equals("0") && !v5.Equals("Auto"))
                                                    m_Vol1 = Class_LogMessage.StringToInt(v5) * 10;
                                                else if (!v6.Equals("0") && !v6.Equals("Auto"))
                                                    m_Vol1 = Class_LogMessage.StringToInt(v6) * 10;
                                                else if (!v7.Equals("0") && !v7.Equals("Auto"))
                                                    m_Vol1 = Class_LogMessage.StringToInt(v7) * 10;
                                                else
                                                    m_Vol1 = 0;
                                            }
                                            else m_Vol1 = 0;

                                            // Cleared so that later calls reuse m_Vol1 instead of
                                            // querying the BIOS again.
                                            bFirstGetVol = false;
                                        }
                                    }
                                    else m_Vol1 = -1;

                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                    // A first BIOS value that is positive but absent from the
                                    // table is scaled by 10 once more. If StringToInt gave 1250,
                                    // then 12500 misses and the retry finds 125000; if the retry
                                    // also misses, pos1 stays -1.
                                    if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                                    {
                                        m_Vol1 *= 10;
                                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                                    }
                                }
                        }

                    temp = m_Vol1;
                    break;
                case (int)VOLT_ITEM.VOL2:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.VOL2_VALUE) != "")
                        {
                                // Register 0x20 bit 5 plays the role for VOL2 that register 0 bit
                                // 5 plays for VOL1, matching SetNBVol. An unknown code leaves
                                // m_Vol2 unchanged and pos1 at -1.
                                b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20))); //port 0x20
                                if ((b & 0x20) >> 5 == 1)
                                {
                                    b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT)));
                                    pos1 = vt.Vol2ToSMBVal.IndexOf((int)b);
                                    if (pos1 >= 0 && pos1 < (vt.Vol2.Count()))
                                        m_Vol2 = vt.Vol2[pos1];
                                }
                                else
                                    m_Vol2 = -1;
                        }
                    temp = m_Vol2;
                    break;

                case (int)VOLT_ITEM.VOL3:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.VOL3_VALUE) != "")
                        {
                            b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT)));
                            // A read of 0x80 is looked up as code 0, the entry getVolDefault uses
                            // as the VOL3 default.
                            if (b == 0x80)
                                b = 0x0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf((int)b);
                            if (pos1 >= 0 && pos1 < (vt.Vol3.Count()))
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    temp = m_Vol3;
                    break;
                case (int)VOLT_ITEM.VOL4:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.VOL4_VALUE) != "")
                        {
                            b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT)));
                            // Code 0 has no entry in Vol4ToSMBVal, so it is looked up as 128, the
                            // first code of the upper range; its value 121000 is also the default
                            // getVolDefault picks.
                            if (b == 0x0)
                                b = 0x80;   //Auto
                            pos1 = vt.Vol4ToSMBVal.IndexOf((int)b);
                            if (pos1 >= 0 && pos1 < (vt.Vol4.Count()))
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    temp = m_Vol4;
                    break;
                case (int)VOLT_ITEM.VOL5:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.VOL5_VALUE) != "")
                        {
                            b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT)));
                            if (b == 0x80)
                                b = 0x0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf((int)b);
                            if (pos1 >= 0 && pos1 < (vt.Vol5.Count()))
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    temp = m_Vol5;
                    break;
                case (int)VOLT_ITEM.VOL6:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.VOL6_VALUE) != "")
                        {
                            // VOL6 has no code list. The index comes straight from hw_getVRAM and
                            // selects from Vol6, where index 200 holds 150000.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (pos1 >= 0 && pos1 < (vt.Vol6.Count()))
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    temp = m_Vol6;
                    break;
                case (int)VOLT_ITEM.REFVOL1:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.REF_VOL1_VALUE) != "")
                        {
                            b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT)));
                            if (b == 0x80)
                                b = 0x0;
                            // DDRRefToSMBVal has no code 128 (its ranges are 254 to 129 and 0 to
                            // 127), so a 0x80 read is taken as code 0, the 250000 entry.
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
                            if (pos1 >= 0 && pos1 < (vt.DDRRef.Count()))
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    temp = m_RefVol1;
                    break;
                case (int)VOLT_ITEM.REFVOL2:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.REF_VOL2_VALUE) != "")
                        {
                            b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT)));
                            // Code 0 is looked up as 128, the DDRRef2 code whose value is half the
                            // DRAM voltage (60500 at 121000). setVol writes 0x80 back as 0, so a
                            // round trip stays on that entry.
                            if (b == 0x0)
                                b = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)b);
                            if (pos1 >= 0 && pos1 < (vt.DDRRef2.Count()))
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    temp = m_RefVol2;
                    break;
                case (int)VOLT_ITEM.REFVOL3:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.REF_VOL3_VALUE) != "")
                        {
                            b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT)));
                            if (b == 0x0)
                                b = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)b);
                            if (pos1 >= 0 && pos1 < (vt.DDRRef2.Count()))
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    temp = m_RefVol3;
                    break;
                case (int)VOLT_ITEM.REFVOL4:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.REF_VOL4_VALUE) != "")
                        {
                            b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT)));
                            // After this mapping the lookup runs in DDRRefToSMBVal, so a register
                            // showing 0x40 is reported as the code 0 entry, 250000.
                            if (b == 0x40) //0x40 as "Auto"
                                b = 0x0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
                            if (pos1 >= 0 && pos1 < (vt.DDRRef.Count()))
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    temp = m_RefVol4;
                    break;
                case (int)VOLT_ITEM.REFVOL5:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.REF_VOL5_VALUE) != "")
                        {
                        }
                    temp = m_RefVol5;
                    break;
                case (int)VOLT_ITEM.REFVOL6:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.REF_VOL6_VALUE) != "")
                        {
                            b = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT)));
                            if (b == 0x40)
                                b = 0x0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
                            if (pos1 >= 0 && pos1 < (vt.DDRRef.Count()))
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    temp = m_RefVol6;
                    break;          

                /* Voltage Monitor */
                case (int)VOLT_ITEM.HW_VOL1:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.HW_VOL1_VALUE) != "")
                        {
                            // Monitor readings are multiplied by 100 before the final division by
                            // 100000, so a reading of 1200 returns 1.2. HW_VOL1 is read once, with
                            // no retry.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                        }
                    temp = (m_HWVol1 * 100);
                    break;
                case (int)VOLT_ITEM.HW_VOL2:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.HW_VOL2_VALUE) != "")
                        {
                            // Reads again while the value is 0 or negative, up to seven reads: the
                            // break fires after the read made with _hw_acc at 6. The doubling
                            // applies to every read, so a reading of 600 becomes 1200 and returns
                            // 1.2.
                            int _hw_acc = 0;
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                                if (_hw_acc > 5)
                                    break;
                                _hw_acc++;
                            }
                            while (m_HWVol2 <= 0);
                        }
                    temp = (m_HWVol2 * 100);
                    break;
                case (int)VOLT_ITEM.HW_VOL3:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.HW_VOL3_VALUE) != "")
                        {
                            // Same seven-read retry as HW_VOL2, but the reading is not doubled.
                            int _hw_acc = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c) ;
                                if (_hw_acc > 5)
                                    break;
                                _hw_acc++;
                            }
                            while (m_HWVol3 <= 0);
                        }

                    temp = (m_HWVol3 * 100);
                    break;
                case (int)VOLT_ITEM.HW_VOL4:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.HW_VOL4_VALUE) != "")
                        {
                            int _hw_acc = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a) ;
                                if (_hw_acc > 5)
                                    break;
                                _hw_acc++;
                            }
                            while (m_HWVol4 <= 0);
                        }
                    temp = (m_HWVol4 * 100);
                    break;
                case (int)VOLT_ITEM.HW_VOL5:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.HW_VOL5_VALUE) != "")
                        {
                            int _hw_acc = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c) * 2;
                                if (_hw_acc > 5)
                                    break;
                                _hw_acc++;
                            }
                            while (m_HWVol5 <= 0);
                        }
                    temp = (m_HWVol5 * 100);
                    break;
                case (int)VOLT_ITEM.HW_VOL6:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.HW_VOL6_VALUE) != "")
                        {
                            int _hw_acc = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86) ;
                                if (_hw_acc > 5)
                                    break;
                                _hw_acc++;
                            }
                            while (m_HWVol6 <= 0);
                        }
                    temp = (m_HWVol6 * 100);
                    break;
                case (int)VOLT_ITEM.HW_VOL7:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEM_INFOR.HW_VOL7_VALUE) != "")
                        {
                            int _hw_acc = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (_hw_acc > 5)
                                    break;
                                _hw_acc++;
                            }
                            while (m_HWVol7 <= 0);
                        }
                    temp = (m_HWVol7 * 100);
                    break;
            }
            // Every case leaves temp in hundred-thousandths, so this division yields volts (or MHz
            // for the GPU clock); ids without a case return 0.
            return temp / 100000.0f;
        }

        /// <summary>
        /// Returns, as a double, the table index of a setting's default entry, or -1 when the id
        /// has no case or the default is missing from the table. Some defaults are looked up by
        /// register code (0), others by value.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double index = -1;
            switch (Vol)
            {
                case (int)VOLT_ITEM.MULTIPLIER: //CPU Ratio
                    // The multiplier default is the CPU's own default ratio, looked up in the
                    // multiplier table by value.
                    index = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case (int)VOLT_ITEM.VOL1:
                    index = vt.Vol1.IndexOf(-1);
                    break;
                case (int)VOLT_ITEM.VOL2:
                    index = vt.Vol2.IndexOf(-1);
                    break;
                case (int)VOLT_ITEM.VOL3:
                    // Code 0 follows the first VOL3 range: it sits at index 20 (105000) in the
                    // default layout and at index 5 (90000) in the alternate one.
                    index = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLT_ITEM.VOL4:
                    // 121000 is the first entry of the upper VOL4 range, at index 41 after the 41
                    // lower entries.
                    index = vt.Vol4.IndexOf(121000);
                    break;
                case (int)VOLT_ITEM.VOL5:
                    // Code 0 sits at index 31, after the 31 codes from 159 down to 129, with value
                    // 120000.
                    index = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLT_ITEM.VOL6:
                    // Index 200 is where ((i - 200) * 400 + 90000) * 5 / 3 equals exactly 150000.
                    index = vt.Vol6.IndexOf(150000);
                    break;
                case (int)VOLT_ITEM.REFVOL1:
                    // Code 0 sits at index 126, after the 126 codes from 254 down to 129, with
                    // value 250000.
                    index = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VOLT_ITEM.REFVOL2:
                case (int)VOLT_ITEM.REFVOL3:
                    // The DDRRef2 table runs from 12000 to 123500 in steps of 500, so 60500 is
                    // found. Its index moves with the DRAM voltage used at build time; it is 97
                    // when that entry was 121000.
                    index = vt.DDRRef2.IndexOf(60500);
                    break;
                case (int)VOLT_ITEM.REFVOL4:
                case (int)VOLT_ITEM.REFVOL6:
                    index = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VOLT_ITEM.REFVOL5:
                    index = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return index;
        }
        /// <summary>
        /// Reports whether a table index holds a value at or above the setting's upper threshold.
        /// pos indexes the list directly, so it must be in range or the list indexer throws. Ids
        /// without a case, and the literal 5 that getWarningLevel treats as the FSB table, return
        /// false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool _value = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case (int)VOLT_ITEM.VOL1:
                    // VOL1 entries step by 1250 from 90000 at index 1, so index 45 (145000) is the
                    // first flagged entry; the Auto entry at index 0 never is.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        _value = true;
                    break;
                case (int)VOLT_ITEM.VOL2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        _value = true;
                    break;
                case (int)VOLT_ITEM.VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        _value = true;
                    break;
                case (int)VOLT_ITEM.VOL4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        _value = true;
                    break;
                case (int)VOLT_ITEM.VOL5:
                    // VOL5 and VOL6 use a strict comparison, so the entry equal to the limit is
                    // not flagged.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        _value = true;
                    break;
                case (int)VOLT_ITEM.VOL6:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        _value = true;
                    break;
                case (int)VOLT_ITEM.REFVOL1:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        _value = true;
                    break;
                case (int)VOLT_ITEM.REFVOL2:
                case (int)VOLT_ITEM.REFVOL3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        _value = true;
                    break;
                case (int)VOLT_ITEM.REFVOL4:
                    // REFVOL4 shares the DDRRef table and the RefVol_Upper limit with REFVOL1 but
                    // uses > instead of >=, so 280000 itself is flagged only for REFVOL1.
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        _value = true;
                    break;
                case (int)VOLT_ITEM.REFVOL5:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        _value = true;
                    break;
                case (int)VOLT_ITEM.REFVOL6:
                    // REFVOL6 is never flagged, whatever its index.
                    _value = false;
                    break;
            }
            return _value;
        }
        // 'Get the upper and low limit of voltage
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets the lowest and highest allowed indices for one setting. A bound is the table
            // entry whose GetVoltageDiscount key for the threshold sorts first; OrderBy is stable,
            // so ties go to the earlier entry. An empty table makes First throw, so the table must
            // be built before this call; ids without a case leave both indices unchanged.
            switch (Vtype)
            {
                case 5:
                    // FSB bounds are the positions of 100 and 110 when present, otherwise the
                    // first and last index.
                    minIndex = (vt.FSB.IndexOf(100) > -1)? vt.FSB.IndexOf(100) : 0;
                    maxIndex = (vt.FSB.IndexOf(110) > -1) ? vt.FSB.IndexOf(110) : (vt.FSB.Count() - 1); ;
                    break;
                case (int)VOLT_ITEM.VOL1:
                    bool floor = true;
                    // The chosen value is found again with IndexOf after the int cast, which
                    // returns its first position. Only VOL5 and VOL6 derive a lower bound; the
                    // other cases set minIndex to 0.
                    int voltage = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(voltage) > -1)
                    {
                        maxIndex = vt.Vol1.IndexOf(voltage);
                    }
                    else
                        maxIndex = 0;
                    floor = false;
                    minIndex = 0;
                    break;
                case (int)VOLT_ITEM.VOL2:
                    // VOL2 gets 0 for both bounds, with no table lookup.
                    floor = false;
                    maxIndex = 0;
                    floor = false;
                    minIndex = 0;
                    break;
                case (int)VOLT_ITEM.VOL3:
                    floor = true;
                    voltage = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(voltage) > -1)
                    {
                        maxIndex = vt.Vol3.IndexOf(voltage);
                    }
                    else
                        maxIndex = 0;
                    floor = false;
                    minIndex = 0;
                    break;
                case (int)VOLT_ITEM.VOL4:
                    floor = true;
                    voltage = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(voltage) > -1)
                    {
                        maxIndex = vt.Vol4.IndexOf(voltage);
                    }
                    else
                        maxIndex = 0;
                    floor = false;
                    minIndex = 0;
                    break;
                case (int)VOLT_ITEM.VOL5:
                    floor = true;
                    voltage = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(voltage) > -1)
                    {
                        maxIndex = vt.Vol5.IndexOf(voltage);
                    }
                    else
                        maxIndex = 0;

                    floor = true;
                    // VOL5 also derives minIndex from Vol5_Lower 81000, so its allowed range is
                    // bounded at both ends.
                    voltage = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(voltage) > -1)
                    {
                        minIndex = vt.Vol5.IndexOf(voltage);
                    }
                    else
                        minIndex = 0;
                    break;
                case (int)VOLT_ITEM.VOL6:
                    floor = true;
                    voltage = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(voltage) > -1)
                    {
                        maxIndex = vt.Vol6.IndexOf(voltage);
                    }
                    else
                        maxIndex = 0;

                    floor = true;
                    // VOL6 does the same with Vol6_Lower 110800.
                    voltage = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(voltage) > -1)
                    {
                        minIndex = vt.Vol6.IndexOf(voltage);
                    }
                    else
                        minIndex = 0;
                    break;
                case (int)VOLT_ITEM.REFVOL1:
                    floor = true;
                    voltage = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(voltage) > -1)
                    {
                        maxIndex = vt.DDRRef.IndexOf(voltage);
                    }
                    else
                        maxIndex = 0;
                    floor = false;
                    minIndex = 0;
                    break;
                case (int)VOLT_ITEM.REFVOL2:
                case (int)VOLT_ITEM.REFVOL3:
                    floor = true;
                    voltage = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(voltage) > -1)
                    {
                        maxIndex = vt.DDRRef2.IndexOf(voltage);
                    }
                    else
                        maxIndex = 0;
                    floor = false;
                    minIndex = 0;
                    break;
                case (int)VOLT_ITEM.REFVOL4:
                    floor = true;
                    // REFVOL4 is bounded in DDRRef with the same threshold as REFVOL1, so both
                    // items get the same maxIndex.
                    voltage = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(voltage) > -1)
                    {
                        maxIndex = vt.DDRRef.IndexOf(voltage);
                    }
                    else
                        maxIndex = 0;
                    floor = false;
                    minIndex = 0;
                    break;
                case (int)VOLT_ITEM.REFVOL5:
                    floor = true;
                    voltage = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(voltage) > -1)
                    {
                        maxIndex = vt.DDRRef5.IndexOf(voltage);
                    }
                    else
                        maxIndex = 0;
                    floor = false;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Set inside the lock the first time buildVolTable4 runs, so repeated or concurrent calls
        /// add the VOL4 entries only once.
        /// </summary>
        bool bBuildVol4 = false;
        /// <summary>
        /// Lock object used by buildVolTable4 alone.
        /// </summary>
        object thisLock = new object();
        /// <summary>
        /// Builds the VCore table. Index 0 is Auto (value -1, code 255); after it, codes 104 down
        /// to 0 in steps of 2 map linearly onto 90000 to 155000, giving 53 entries 1250 apart.
        /// SetVCore writes the code stored at a chosen index, and getVol maps a read code back to
        /// its index.
        /// </summary>
        void buildVolTable1()
        {
            long _startSMB_Range1 = 104;
            long _EndSMB_Range1 = 0;
            long _StartVol_Range1 = 90000;
            long _EndVol_Range1 = 155000; //1.55V

            vt.Vol1.Add(-1);  //Auto
            vt.Vol1ToSMBVal.Add(255);
            // Counting codes down makes the values rise with the index. Code 102 gives 90000 +
            // |(-2)*65000/(-104)| = 91250, and code 0 gives 155000.
            for (int _vol1 = (int)_startSMB_Range1; _vol1 >= (int)_EndSMB_Range1; _vol1 -= 2) //step 0x2
            {
                vt.Vol1ToSMBVal.Add((int)System.Convert.ToByte(_vol1));
                vt.Vol1.Add(_StartVol_Range1 + Math.Abs((_vol1 - _startSMB_Range1) * (_EndVol_Range1 - _StartVol_Range1) / (_EndSMB_Range1 - _startSMB_Range1)));
            }
        }
        /// <summary>
        /// Builds the NB/SoC table: Auto at index 0 (code 255), then codes 104 down to 40 in steps
        /// of 2 for 90000 to 130000, 33 entries 1250 apart.
        /// </summary>
        void buildVolTable2()
        {
            vt.Vol2.Add(-1);  //Auto
            vt.Vol2ToSMBVal.Add(255);
            for (int _vol2 = 104; _vol2 >= 40; _vol2 -= 2) //step 0x2
            {
                vt.Vol2ToSMBVal.Add((int)System.Convert.ToByte(_vol2));
                // Code 40 gives 90000 + |(-64)*40000/(-64)| = 130000, the top entry and the VOL2
                // maximum.
                vt.Vol2.Add(90000 + Math.Abs((_vol2 - 104) * (130000 - 90000) / (40 - 104)));
            }
        }

        /// <summary>
        /// Builds the VOL3 table from two linear ranges with a gap in the codes. By default, codes
        /// 148 down to 129 give 85000 to 104000 and codes 0 to 45 give 105000 to 150000, 1000 per
        /// code, 66 entries. For two of the CPU names checked, the ranges become codes 133 to 129
        /// for 85000 to 89000 and codes 0 to 60 for 90000 to 150000, still 66 entries.
        /// </summary>
        void buildVolTable3()
        {
            long _startSMB_Range1 = 148;
            long _EndSMB_Range1 = 129;
            long _StartVol_Range1 = 85000;
            long _EndVol_Range1 = 104000;
            long _StartSMB_Range2 = 0;
            long _EndSMB_Range2 = 45;
            long _StartVol_Range2 = 105000;
            long _EndVol_Range2 = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                _startSMB_Range1 = 133;
                _EndSMB_Range1 = 129;
                _StartVol_Range1 = 85000;
                _EndVol_Range1 = 89000;
                _StartSMB_Range2 = 0;
                _EndSMB_Range2 = 60;
                _StartVol_Range2 = 90000;
                _EndVol_Range2 = 150000;
            }

            // The first loop counts codes down so the values rise; Math.Abs makes the offset
            // positive. With the default range, code 140 gives 85000 + 8*19000/19 = 93000.
            for (int _vol3 = (int)_startSMB_Range1; _vol3 >= _EndSMB_Range1; _vol3--)
            {
                vt.Vol3ToSMBVal.Add(_vol3);
                vt.Vol3.Add(_StartVol_Range1 + Math.Abs((_vol3 - _startSMB_Range1) * (_EndVol_Range1 - _StartVol_Range1) / (_EndSMB_Range1 - _startSMB_Range1)));
            }

            for (int _vol3 = (int)_StartSMB_Range2; _vol3 <= _EndSMB_Range2; _vol3++)
            {
                vt.Vol3ToSMBVal.Add(_vol3);
                vt.Vol3.Add(_StartVol_Range2 + Math.Abs((_vol3 - _StartSMB_Range2) * (_EndVol_Range2 - _StartVol_Range2) / (_EndSMB_Range2 - _StartSMB_Range2)));
            }
        }
        /// <summary>
        /// Builds the DRAM voltage table. Codes 41 down to 1 give 80000 to 120000 at 1000 per code,
        /// then codes 128 to 207 give 121000 to 200000, 121 entries in all. Code 0 has no entry;
        /// getVol looks it up as 128.
        /// </summary>
        void buildVolTable4()
        {
            // The flag is tested and set inside the lock before filling, so a second caller waits
            // and then skips instead of appending a second copy of the 121 entries.
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    for (int _vol4 = 41; _vol4 >= 1; _vol4--)
                    {
                        vt.Vol4ToSMBVal.Add(_vol4);
                        vt.Vol4.Add(80000 + Math.Abs((_vol4 - 41) * (120000 - 80000) / (1 - 41)));
                    }

                    for (int _vol4 = 128; _vol4 <= 207; _vol4++)
                    {
                        vt.Vol4ToSMBVal.Add(_vol4);
                        // 79000 / 79 gives exactly 1000 per code, so code 207 gives 200000.
                        vt.Vol4.Add((121000) + Math.Abs((_vol4 - 128) * 79000 / 79));
                    }
                }
            }
        }
        /// <summary>
        /// Builds the VOL5 table from 159 entries. Codes 159 down to 129 cover 78600 to 118600 in
        /// steps of 40000/30, truncated per entry, so code 158 gives 79933. Codes 0 to 127 cover
        /// 120000 to 289300, so code 1 gives 121333, and code 0 sits at index 31.
        /// </summary>
        void buildVolTable5()
        {
            for (int _vol5 = 159; _vol5 >= 129; _vol5--)
            {
                vt.Vol5ToSMBVal.Add((int)System.Convert.ToByte(_vol5));
                vt.Vol5.Add(78600 + Math.Abs((_vol5 - 159) * (118600 - 78600) / (129 - 159)));
            }

            for (int _vol5 = 0; _vol5 <= 127; _vol5++)
            {
                vt.Vol5ToSMBVal.Add((int)System.Convert.ToByte(_vol5));
                vt.Vol5.Add(120000 + Math.Abs((_vol5 - 0) * (289300 - 120000) / (127 - 0)));
            }
        }

        /// <summary>
        /// Builds 508 VOL6 values with no code list. Index i gives ((i - 200) * 400 + 90000) * 5 /
        /// 3, truncated, so index 0 is 16666, index 200 is 150000 and index 507 is 354666.
        /// </summary>
        void buildVolTable6()
        {

            long _vol;
            for (int _vol6 = 0; _vol6 < 508; _vol6++)
            {
                _vol = ((_vol6 - 200) * 400 + 90000) * 5 / 3;
                vt.Vol6.Add(_vol);
            }
        }



        /// <summary>
        /// Dispatches a VOLT_ITEM id to the builder for its table, and builds a voltage table only
        /// when SystemInfor gives that setting a label. Builders append to shared lists, so running
        /// one twice doubles its entries unless it guards itself, as buildVolTable4 does, or clears
        /// first, as buildRefVolTable2 does.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)VOLT_ITEM.GFX_RATIO:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)VOLT_ITEM.MULTIPLIER:
                    // The flag passed is true only when the upper-cased board string equals the
                    // one model string compared here.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEM_INFOR.MAINBOARD).ToUpper() == "Z68");
                    break;
                case (int)VOLT_ITEM.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)VOLT_ITEM.VOL1:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL1_VALUE) != "")
                        buildVolTable1();
                    break;
                case (int)VOLT_ITEM.VOL2:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL2_VALUE) != "")
                        buildVolTable2();
                    break;
                case (int)VOLT_ITEM.VOL3:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL3_VALUE) != "")
                        buildVolTable3();
                    break;
                case (int)VOLT_ITEM.VOL4:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL4_VALUE) != "")
                        buildVolTable4();
                    break;
                case (int)VOLT_ITEM.VOL5:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL5_VALUE) != "")
                        buildVolTable5();
                    break;
                case (int)VOLT_ITEM.VOL6:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL6_VALUE) != "")
                        buildVolTable6();
                    break;
                case (int)VOLT_ITEM.REFVOL1:
                    if (SystemInfor((int)SYSTEM_INFOR.REF_VOL1_VALUE) != "")
                        buildRefVolTable();
                    break;
                case (int)VOLT_ITEM.REFVOL2:
                    if (SystemInfor((int)SYSTEM_INFOR.REF_VOL2_VALUE) != "")
                        buildRefVolTable2();
                    break;
                case (int)VOLT_ITEM.REFVOL3:
                    if (SystemInfor((int)SYSTEM_INFOR.REF_VOL3_VALUE) != "")
                        buildRefVolTable3();
                    break;
                case (int)VOLT_ITEM.REFVOL5:
                    if (SystemInfor((int)SYSTEM_INFOR.REF_VOL5_VALUE) != "")
                        buildRefVolTable5();
                    break;
                case (int)VOLT_ITEM.SYSTEM_FAN_THRESHOLD:
                    string _Threshold;
                    // Fills csFanThreshold with 50 strings, from '100 rpm' to '5000 rpm' in steps
                    // of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        _Threshold = i * 100 + " rpm";
                        csFanThreshold.Add(_Threshold);
                    }
                    break;
                case (int)VOLT_ITEM.FAN1_CTL_MODE:
                case (int)VOLT_ITEM.FAN2_CTL_MODE:
                    // Appends four control strings to csFanCtl; getVolCount lists this one shared
                    // list for every FAN*_CTL_MODE id.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)VOLT_ITEM.VOL4_2XMODE:
                case (int)VOLT_ITEM.SYSTEM_FAN_MODE:
                case (int)VOLT_ITEM.SYSTEM_FAN2_MODE:
                case (int)VOLT_ITEM.SYSTEM_FAN3_MODE:
                default:
                    break;
            }

        }

        /// <summary>
        /// Builds DDRRef: codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give
        /// 250000 to 377000, 1000 per code. That makes 254 entries with no code 128. getVolCount
        /// also lists this table for REFVOL4, REFVOL6 and REFVOL7 to REFVOL10.
        /// </summary>
        void buildRefVolTable()
        {
            //DRAM VPP 

            for (int _ref1 = 254; _ref1 >= 129; _ref1--)
            {
                vt.DDRRefToSMBVal.Add(_ref1);
                // Code 200 gives 124000 + |(-54)*125000/(-125)| = 178000.
                vt.DDRRef.Add(124000 + Math.Abs((_ref1 - 254) * (249000 - 124000) / (129 - 254)));
            }

            for (int _ref1 = 0; _ref1 <= 127; _ref1++)
            {
                vt.DDRRefToSMBVal.Add(_ref1);
                // Code 127 gives 250000 + 127*127000/127 = 377000, the top of the table.
                vt.DDRRef.Add(250000 + Math.Abs((_ref1 - 0) * (377000 - 250000) / (127 - 0)));
            }
        }
        /// <summary>
        /// Builds the DRAM VREF table around half the present DRAM voltage. Values from 12000 up to
        /// that half minus 500 take codes counting down to 1; values from that half up to 123500
        /// take codes from 128 upward, all 500 apart. Reading VOL4 through getVol with hardware
        /// access also refreshes m_Vol4.
        /// </summary>
        void buildRefVolTable2()
        {
            int pos = 0;
            // VOL4 and REFVOL2 are built on parallel threads, and Vol4 must be filled before it is
            // indexed below. buildVolTable4 checks the flag under its lock, so the table is
            // filled once whichever thread gets there first.
            buildVolTable4();
            getVol((int)VOLT_ITEM.VOL4, ref pos, true); //Update with the present value
            // A DRAM entry of 121000 gives 60500. A read code with no VOL4 entry gives pos -1 and
            // the fixed value 60000.
            long vol4_val = (pos >= 0) ? (vt.Vol4[pos] / 2) : 60000;

            long _startVol = 12000;
            long _endVol = vol4_val - 500;
            long _startSMBVol = 128;
            // _endSMBVol holds a voltage, the first value of the upper range, not a register code.
            long _endSMBVol = vol4_val;
            // Cleared first so that a rebuild replaces the table instead of appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With vol4_val 60500, _endVol is 60000, so (60000-12000)/500 + 1 = 97 entries, codes
            // 97 down to 1 for 12000 up to 60000. A half above 75500 produces more than 127 lower
            // entries, and the extra codes are clamped to 127.
            int _endSMBVol1 = (int)((_endVol - 12000) / 500) + 1;
            for (int i = _endSMBVol1; i >= 1; i--)
            {
                vt.DDRRef2ToSMBVal.Add(((i > 127) ? 127 : i));
                vt.DDRRef2.Add(_startVol + Math.Abs((i - _endSMBVol1) * (_endVol - _startVol) / (1 - _endSMBVol1)));
            }

            // In the same case, (123500-60500)/500 + 128 = 254, so codes 128 to 254 give 60500 to
            // 123500 in 127 entries; any code past 254 is clamped.
            int _endSMBVol2 = (int)((123500 - _endSMBVol) / 500) + (int)_startSMBVol;
            for (int i = (int)_startSMBVol; i <= _endSMBVol2; i++)
            {
                vt.DDRRef2ToSMBVal.Add((i > 254) ? 254 : i);
                vt.DDRRef2.Add(_endSMBVol + Math.Abs((i - _startSMBVol) * (123500 - _endSMBVol) / (_endSMBVol2 - _startSMBVol)));
            }
        }

        /// <summary>
        /// Fills the DDRRef3 lists: codes 96 down to 1 give 12000 to 59500, and codes 128 to 255
        /// give 60000 to 123500, 500 apart, 224 entries.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int _ref3 = 96; _ref3 >= 1; _ref3--)
            {
                vt.DDRRef3ToSMBVal.Add(_ref3);
                // Code 95 gives 12000 + |(-1)*47500/(-95)| = 12500, the second entry.
                vt.DDRRef3.Add(12000 + Math.Abs((_ref3 - 96) * (59500 - 12000) / (1 - 96)));
            }
            for (int _ref3 = 128; _ref3 <= 255; _ref3++)
            {
                vt.DDRRef3ToSMBVal.Add(_ref3);
                vt.DDRRef3.Add(60000 + Math.Abs((_ref3 - 128) * (123500 - 60000) / (255 - 128)));
            }
        }
        void buildRefVolTable5()
        {

        }

        /// <summary>
        /// Writes a VCore table index to the regulator. Register 0x53 gets 0x5A before the other
        /// writes and 0xFF after them. Bit 5 of register 0 is set for a table entry (pos &gt; 0)
        /// and cleared for Auto (pos 0), and the code register gets the table code, or 0x58 for
        /// Auto. getVol's VOL1 read tests the same bit 5.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A); //port = 0x53
            // The read-modify-write keeps the other bits of register 0; the mask 0xDF clears only
            // bit 5.
            byte b = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x0); //port 0x0
            if (pos > 0)
                b = (byte)(b | 0x20);
            else
                b = (byte)(b & 0xDF);

            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x0, b);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, (pos == 0) ? (byte)0x58 : (byte)vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);
        }
        /// <summary>
        /// Same sequence as SetVCore, for the NB/SoC regulator, with the Auto bit in register 0x20
        /// instead of register 0.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5A); //port = 0x53
            byte b = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20); //port 0x20
            if (pos > 0)
                b = (byte)(b | 0x20);
            else
                b = (byte)(b & 0xDF);

            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, b);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (pos == 0) ? (byte)0x58 : (byte)vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Writes the register code stored at table index pos for one setting, skipping settings
        /// that SystemInfor leaves unlabelled. pos indexes the code list directly, so it must be in
        /// range for that table.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VOLT_ITEM.VOL1:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL1_VALUE) != "")
                    {
                        SetVCore(pos);
                        // Turns the INI flag on so later getVol calls read VCore from the
                        // regulator instead of the BIOS.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)VOLT_ITEM.VOL2:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL2_VALUE) != "")
                        SetNBVol(pos);
                        
                    break;
                case (int)VOLT_ITEM.VOL3:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL3_VALUE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VOLT_ITEM.VOL4:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL4_VALUE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)VOLT_ITEM.VOL5:
                    if (SystemInfor((int)SYSTEM_INFOR.VOL5_VALUE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)VOLT_ITEM.VOL6:
                    break;
                case (int)VOLT_ITEM.REFVOL1:
                    // The GPIO call runs before the label test, so it happens even when no
                    // register is written.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // DDRRefToSMBVal holds no code 128, so this mapping leaves every REFVOL1 code
                    // unchanged.
                    if (SystemInfor((int)SYSTEM_INFOR.REF_VOL1_VALUE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRefToSMBVal[pos]);

                    break;
                case (int)VOLT_ITEM.REFVOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // DDRRef2's code 128 (60500 when the DRAM entry is 121000) is written as 0,
                    // and getVol reads 0 back as 128, so that entry survives a round trip.
                    if (SystemInfor((int)SYSTEM_INFOR.REF_VOL2_VALUE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);

                    break;
                case (int)VOLT_ITEM.REFVOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEM_INFOR.REF_VOL3_VALUE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? (byte)0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)VOLT_ITEM.REFVOL4:
                    if (SystemInfor((int)SYSTEM_INFOR.REF_VOL4_VALUE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VOLT_ITEM.REFVOL5:
                    break;
                case (int)VOLT_ITEM.REFVOL6:
                    if (SystemInfor((int)SYSTEM_INFOR.REF_VOL6_VALUE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;

            }
        }

        /// <summary>
        /// Returns a label or flag string for a SYSTEM_INFOR id. An empty string marks the item as
        /// unsupported on this board, and buildTable, getTemp, getVol and setVol use that as their
        /// gate. Most cases return fixed text; some depend on the CPU name, the board string or the
        /// OS text.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            String _value = "";
            byte e;
            switch (info)
            {
                case (int)SYSTEM_INFOR.AMD:
                    _value = "AMD";
                    break;
                case (int)SYSTEM_INFOR.MAINBOARD:
                    _value = sMB;
                    break;
                case (int)SYSTEM_INFOR.AMD_:
                    _value = "AMD";
                    break;
                case (int)SYSTEM_INFOR.MAINBOARD_:
                    _value = sMB;
                    break;
                case (int)SYSTEM_INFOR.Nuvoton:
                    _value = "Nuvoton";
                    break;
                case (int)SYSTEM_INFOR.SuperIO:
                    _value = GetSuperIO();
                    break;
                case (int)SYSTEM_INFOR.CPU_RATIO_VALUE:
                    // CPU ratio is offered only on the two 64-bit OS strings checked, and not for
                    // one CPU name or for boards whose string contains the listed chipset.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        _value = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEM_INFOR.BCLK_VALUE:
                    break;
                case (int)SYSTEM_INFOR.CORE_CLOCK_VALUE:
                    break;
                case (int)SYSTEM_INFOR.BASE_CLOCK_VALUE:
                    break;
                case (int)SYSTEM_INFOR.VOL1_VALUE:
                    _value = "CPU Core voltage";
                    break;
                case (int)SYSTEM_INFOR.VOL2_VALUE:
                    _value = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEM_INFOR.VOL3_VALUE:
                    // The VDDP item exists only for three CPU name matches; two of them also
                    // switch buildVolTable3 to its alternate layout.
                    _value = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "" ;
                    break;
                case (int)SYSTEM_INFOR.VOL4_VALUE:
                    _value = "DRAM voltage";
                    break;               
                case (int)SYSTEM_INFOR.VOL5_VALUE:
                    break;
                case (int)SYSTEM_INFOR.VOL6_VALUE:
                    break;
                case (int)SYSTEM_INFOR.RefVol1_VALUE:
                    _value = "DDR VREF";
                    break;
                case (int)SYSTEM_INFOR.REF_VOL1_VALUE:
                    _value = "DRAM VPP voltage";
                    break;
                case (int)SYSTEM_INFOR.REF_VOL2_VALUE:
                    _value = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEM_INFOR.REF_VOL3_VALUE:
                    _value = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEM_INFOR.REF_VOL4_VALUE:
                    break;
                case (int)SYSTEM_INFOR.REF_VOL5_VALUE:
                    break;
                case (int)SYSTEM_INFOR.REF_VOL6_VALUE:
                    break;
                case (int)SYSTEM_INFOR.HW_VOL1_VALUE:
                    break;
                case (int)SYSTEM_INFOR.HW_VOL2_VALUE:
                    _value = "DRAM voltage";
                    break;
                case (int)SYSTEM_INFOR.HW_VOL3_VALUE:
                    _value = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEM_INFOR.HW_VOL4_VALUE:
                    _value = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEM_INFOR.HW_VOL5_VALUE:
                    break;
                case (int)SYSTEM_INFOR.HW_VOL6_VALUE:
                    break;
                case (int)SYSTEM_INFOR.HW_VOL7_VALUE:
                    break;
                case (int)SYSTEM_INFOR.SYSTEM_FAN_THRESHOLD:
                    break;
                case (int)SYSTEM_INFOR.FAN1_CTL_MODE:
                    _value = "CPU fan 1";
                    break;
                case (int)SYSTEM_INFOR.PUMP_FAN1_CTL_MODE:
                    _value = "PUMP fan 1";
                    break;
                case (int)SYSTEM_INFOR.FAN3_CTL_MODE:
                    _value = "SYS fan 1";
                    break;
                case (int)SYSTEM_INFOR.FAN4_CTL_MODE:
                    _value = "SYS fan 2";
                    break;
                case (int)SYSTEM_INFOR.FAN5_CTL_MODE:
                    _value = "SYS fan 3";
                    break;
                case (int)SYSTEM_INFOR.FAN6_CTL_MODE:
                    _value = "SYS fan 4";
                    break;
                case (int)SYSTEM_INFOR.PUMP_FAN_CTL_MODE:
                    break;
                case (int)SYSTEM_INFOR.TEMPERATURE_VALUE:
                    _value = "1";
                    break;
                case (int)SYSTEM_INFOR.GPU_TEMPERATURE2_VALUE:
                    _value = "1";
                    break;
                case (int)SYSTEM_INFOR.CPU_TEMPERATURE2_VALUE:
                    _value = (!sMB.Contains("A320") && !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
                    break;
                case (int)SYSTEM_INFOR.SMARTFAN_VALUE:
                    break;
                case (int)SYSTEM_INFOR.CPU_TEMPERATURE_VALUE:
                    _value = "CPU";
                    break;
                case (int)SYSTEM_INFOR.GPU_TEMPERATURE_VALUE:
                    break;
                case (int)SYSTEM_INFOR.SYS_TEMPERATURE_VALUE:
                    _value = "System";
                    break;
                case (int)SYSTEM_INFOR.MOS_TEMPERATURE_VALUE:
                    _value = "MOS";
                    break;
                case (int)SYSTEM_INFOR.PCH_TEMPERATURE_VALUE:
                    _value = "PCH";
                    break;
                case (int)SYSTEM_INFOR.SYS_TEMPERATURE2_VALUE:
                    break;
                case (int)SYSTEM_INFOR.SYS_TEMPERATURE3_VALUE:
                    break;
                case (int)SYSTEM_INFOR.VENDOR_INTEL:
                    _value = "Intel";
                    break;
                case (int)SYSTEM_INFOR.INTEL_LAN_MANUFACTURER:
                    break;
                case (int)SYSTEM_INFOR.VENDOR_REALTEK:
                    _value = "Realtek";
                    break;
                case (int)SYSTEM_INFOR.VOL4_2XMODE_VALUE:
                    _value = "1";
                    break;
                case (int)SYSTEM_INFOR.NEW_BIOS_VALUE:
                    {
                        // Bit 7 of the new-BIOS value gives '1' when set and an empty string
                        // otherwise.
                        e = (byte)(Convert.ToByte(Class_PELRAVELCommService.get_NewBios()));
                        _value = ((e) & 0x80) >> 7 == 1 ? "1" : "";
                    }
                    break;
                case (int)SYSTEM_INFOR.NEW_FLAG_VALUE:
                    {
                        // Only bit 6 of the flag value is kept; when it is set the result is '1'.
                        e = (byte)(Convert.ToByte(Class_PELRAVELCommService.get_NewFlag()));
                        e = (byte)(e & 0x40);
                        _value = (e >> 6) == 1 ? "1" : "";
                    }
                    break;
            }
            return _value;
        }

        /// <summary>
        /// Returns the display name for a SYSTEM_INFOR id, mostly localized strings from the WPF
        /// application resources; FindResource throws if a key is missing. Fan, MOS and PCH names
        /// are fixed text, and ids without a name return an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            String _item = "";
            switch (info)
            {

                /* VOLTAGE CCONTROL */

                case (int)SYSTEM_INFOR.VOL1_VALUE:
                    _item = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEM_INFOR.VOL2_VALUE:
                    _item = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEM_INFOR.VOL3_VALUE:
                    _item = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEM_INFOR.VOL4_VALUE:
                    _item = (string)Application.Current.FindResource("m_DRAM_V");
                    break;          
                case (int)SYSTEM_INFOR.VOL5_VALUE:
                    break;
                case (int)SYSTEM_INFOR.VOL6_VALUE:
                    break;

                /* Ref Voltage CCONTROL */               
                case (int)SYSTEM_INFOR.REF_VOL1_VALUE:
                    _item = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)SYSTEM_INFOR.REF_VOL2_VALUE:
                    _item = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)SYSTEM_INFOR.REF_VOL3_VALUE:
                    _item = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)SYSTEM_INFOR.REF_VOL4_VALUE:
                    break;
                case (int)SYSTEM_INFOR.REF_VOL5_VALUE:
                    break;
                case (int)SYSTEM_INFOR.REF_VOL6_VALUE:
                    break;

                /* Monitor item */
                case (int)SYSTEM_INFOR.HW_VOL1_VALUE:
                    break;
                case (int)SYSTEM_INFOR.HW_VOL2_VALUE:
                    _item = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEM_INFOR.HW_VOL3_VALUE:
                    _item = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEM_INFOR.HW_VOL4_VALUE:
                    _item = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEM_INFOR.HW_VOL5_VALUE:
                    break;
                case (int)SYSTEM_INFOR.HW_VOL6_VALUE:
                    break;
                case (int)SYSTEM_INFOR.HW_VOL7_VALUE:
                    break;
                /* Smart fan */

                case (int)SYSTEM_INFOR.FAN1_CTL_MODE:
                    _item = "CPU fan 1";
                    break;
                case (int)SYSTEM_INFOR.PUMP_FAN1_CTL_MODE:
                    _item = "PUMP fan 1";
                    break;
                case (int)SYSTEM_INFOR.FAN3_CTL_MODE:
                    _item = "SYS fan 1";
                    break;
                case (int)SYSTEM_INFOR.FAN4_CTL_MODE:
                    _item = "SYS fan 2";
                    break;
                case (int)SYSTEM_INFOR.FAN5_CTL_MODE:
                    _item = "SYS fan 3";
                    break;
                case (int)SYSTEM_INFOR.FAN6_CTL_MODE:
                    _item = "SYS fan 4";
                    break;
                case (int)SYSTEM_INFOR.PUMP_FAN_CTL_MODE:
                    break;

                /* temperature */
                case (int)SYSTEM_INFOR.CPU_TEMPERATURE_VALUE:
                    _item = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEM_INFOR.GPU_TEMPERATURE_VALUE:
                    break;
                case (int)SYSTEM_INFOR.SYS_TEMPERATURE_VALUE:
                    _item = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEM_INFOR.MOS_TEMPERATURE_VALUE:
                    _item = "MOS";
                    break;
                case (int)SYSTEM_INFOR.PCH_TEMPERATURE_VALUE:
                    _item = "PCH";
                    break;
                case (int)SYSTEM_INFOR.SYS_TEMPERATURE2_VALUE:
                    break;
                case (int)SYSTEM_INFOR.SYS_TEMPERATURE3_VALUE:
                    break;

                case (int)SYSTEM_INFOR.CPU_RATIO_VALUE:
                case (int)SYSTEM_INFOR.BCLK_VALUE:
                case (int)SYSTEM_INFOR.CORE_CLOCK_VALUE:
                case (int)SYSTEM_INFOR.BASE_CLOCK_VALUE:
                case (int)SYSTEM_INFOR.RefVol1_VALUE:
                case (int)SYSTEM_INFOR.FSB_VALUE:
                case (int)SYSTEM_INFOR.SYSTEM_FAN_THRESHOLD:
                case (int)SYSTEM_INFOR.SMARTFAN_VALUE:
                case (int)SYSTEM_INFOR.VENDOR_INTEL:
                case (int)SYSTEM_INFOR.INTEL_LAN_MANUFACTURER:
                case (int)SYSTEM_INFOR.VENDOR_REALTEK:
                case (int)SYSTEM_INFOR.VOL4_2XMODE_VALUE:
                default:
                    break;
            }
            return _item;
        }
        /// <summary>
        /// Ids start at 4700000; READ is the function passed to getCMOSFunc in getVol's GPU
        /// frequency case.
        /// </summary>
        public enum CMOS_FUNC
        {
            READ = 4700000
        }
        /// <summary>
        /// Starts at 4600000 so ITEM_GPU_FREQUENCY can share getVol's switch with VOLT_ITEM ids.
        /// </summary>
        public enum CPU_OC_ITEM
        {
            ITEM_GPU_FREQUENCY = 4600000
        }
        /// <summary>
        /// Ids from 4500000 in declaration order, one for each getTemp case.
        /// </summary>
        public enum TEMPERATURE_ITEM
        {
            CPU = 4500000,
            CPU2,
            SYS,
            NB,
            SYS2,
            SYS3,
            SYS4,
            SYS5,
            CPU_TICKS,
            CPU_TOTAL_TICKS
        }
        /// <summary>
        /// Ids from 4400000 in declaration order; inserting a member shifts the value of every
        /// member after it.
        /// </summary>
        public enum SYSTEM_INFOR
        {
            REF_VOL1_VALUE = 4400000,
            REF_VOL2_VALUE,
            REF_VOL3_VALUE,
            REF_VOL4_VALUE,
            REF_VOL5_VALUE,
            REF_VOL6_VALUE,
            HW_VOL1_VALUE,
            HW_VOL2_VALUE,
            HW_VOL3_VALUE,
            HW_VOL4_VALUE,
            HW_VOL5_VALUE,
            HW_VOL6_VALUE,
            HW_VOL7_VALUE,
            MAINBOARD,
            VOL1_VALUE,
            VOL2_VALUE,
            VOL3_VALUE,
            VOL4_VALUE,
            VOL5_VALUE,
            VOL6_VALUE,
            CPU_TEMPERATURE_VALUE,
            AMD,
            AMD_,
            MAINBOARD_,
            Nuvoton,
            SuperIO,
            CPU_RATIO_VALUE,
            BCLK_VALUE,
            CORE_CLOCK_VALUE,
            BASE_CLOCK_VALUE,
            RefVol1_VALUE,
            SYSTEM_FAN_THRESHOLD,
            FAN1_CTL_MODE,
            PUMP_FAN1_CTL_MODE,
            FAN3_CTL_MODE,
            FAN4_CTL_MODE,
            FAN5_CTL_MODE,
            FAN6_CTL_MODE,
            PUMP_FAN_CTL_MODE,
            TEMPERATURE_VALUE,
            GPU_TEMPERATURE2_VALUE,
            CPU_TEMPERATURE2_VALUE,
            SMARTFAN_VALUE,
            GPU_TEMPERATURE_VALUE,
            SYS_TEMPERATURE_VALUE,
            MOS_TEMPERATURE_VALUE,
            PCH_TEMPERATURE_VALUE,
            SYS_TEMPERATURE2_VALUE,
            SYS_TEMPERATURE3_VALUE,
            VENDOR_INTEL,
            INTEL_LAN_MANUFACTURER,
            VENDOR_REALTEK,
            VOL4_2XMODE_VALUE,
            NEW_BIOS_VALUE,
            NEW_FLAG_VALUE,
            FSB_VALUE,
            SYS_TEMPERATURE4_VALUE,
            GPU_FREQUENCY
        }
        /// <summary>
        /// Ids from 4300000 in declaration order; the members after REFVOL6 are numbered by
        /// position, so a new member keeps existing values only when added at the end.
        /// </summary>
        public enum VOLT_ITEM
        {
            REFVOL1 = 4300000,
            REFVOL2,
            REFVOL3,
            REFVOL4,
            REFVOL5,
            REFVOL6,
            HW_VOL1,
            HW_VOL2,
            HW_VOL3,
            HW_VOL4,
            HW_VOL5,
            HW_VOL6,
            HW_VOL7,
            MULTIPLIER,
            VOL1,
            VOL2,
            VOL3,
            VOL4,
            VOL5,
            VOL6,
            GFX_RATIO,
            FSB,
            SYSTEM_FAN_THRESHOLD,
            FAN1_CTL_MODE,
            FAN2_CTL_MODE,
            VOL4_2XMODE,
            SYSTEM_FAN_MODE,
            SYSTEM_FAN2_MODE,
            SYSTEM_FAN3_MODE,
            REFVOL7,
            REFVOL8,
            REFVOL9,
            REFVOL10,
            FAN3_CTL_MODE,
            FAN4_CTL_MODE,
            FAN5_CTL_MODE,
            FAN6_CTL_MODE,
            TEMPERATURE,
            TEMPERATURE2,
            TEMPERATURE3,
            TEMPERATURE4,
            TEMPERATURE5,
            SMARTFAN,
            CPU_LEVEL_SPEED,
            PUMP_FAN_MODE
        }
    }
}
