/*
 * Exposes one board's tunable voltages, ratios, temperatures, sensor voltages, fan choices and
 * item labels through Mainboard overrides. The constructor fills the vt step tables, and this
 * class's VCCIN list, in parallel through buildTable. getVol decodes a register, CPU mailbox or
 * sensor reading, snaps it onto a table entry and reports that index through pos1; setVol turns an
 * index from the same table back into a register code or mailbox write. Voltages are integers in
 * 1/100000 V, so 120000 is 1.2 V. SystemInfor returns an empty string for items the board lacks,
 * and that string gates building, reading and writing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Most getters read hardware only when bHWAction is true and otherwise return the m_* field
    /// cached by the last read. Unqualified COMMONFR, VOLTFREQTYPE, outport and PCIFREG names
    /// resolve to the enums declared at the end of this class, which hide inherited types of the
    /// same name. Mainboard-qualified names reach the base class's enums.
    /// </summary>
    class MS7A91_1 : Mainboard
    {
        /// <summary>
        /// Pairs of device address (_SLV) and register (_PORT) passed to
        /// Class_MSISMBService.ByteRead and ByteWrite. C# allows duplicate enum values, and several
        /// pairs share one address with different registers: 0x2A carries REFVOL1 (3), REFVOL10 (1)
        /// and ST_V6 (2). 0x28 carries REFVOL2 (3), VREF_C (1) and VREF_D (2). 0x24 carries REFVOL6
        /// (3), REFVOL7 (2) and REFVOL9 (1). 0x26 carries REFVOL3 (2) and REFVOL4 (3).
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// VOL1_PORT 0xE3 takes the voltage code. The flag register 0xE5 is read in getVol by
            /// its literal and written in setVol as VOL1_PORT + 2, which is the same register.
            /// Register 0x58 on this address holds the step-size flag that buildCoreTable,
            /// buildSVIDTable, getVol and setVol all read.
            /// </summary>
            VOL1_SLV = 0xE0,
            VOL1_PORT = 0xE3,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            /// <summary>
            /// VOL4 shares address 0xEA with REFVOL8. VOL4 puts its flag in 0xE4 + 1 and REFVOL8 in
            /// 0xE3 + 2, so both use register 0xE5, each under its own COMMONFR mask. Both also
            /// take a step flag from 0x58. setVol's read-modify-write of 0xE5 therefore leaves the
            /// bits outside the written rail's mask as they were read.
            /// </summary>
            VOL4_SLV = 0xEA,
            VOL4_PORT = 0xE4,
            /// <summary>
            /// The VOL5 and VOL6 address values, 0x42 and 0x44, are the same numbers that getVol
            /// passes to pv3203.getVolReg. setVol passes them as the address to pv3203's write
            /// methods.
            /// </summary>
            VOL5_SLV = 0x42,
            VOL5_PORT = 0x01,
            VOL6_SLV = 0x44,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x2A,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x26,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x26,
            REFVOL4_PORT = 0x03,
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x24,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x24,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0xEA,
            REFVOL8_PORT = 0xE3,
            REFVOL9_SLV = 0x24,
            REFVOL9_PORT = 0x01,
            REFVOL10_SLV = 0x2A,
            REFVOL10_PORT = 0x01,
            VREF_C_SLV = 0x28,
            VREF_C_PORT = 0x01,
            VREF_D_SLV = 0x28,
            VREF_D_PORT = 0x02,
            ST_V6_SLV = 0x2A,
            ST_V6_PORT = 0x02,
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Upper alert limits in the same 1/100000 V units as the vt tables; for example,
        /// Vol2_Upper 130000 is 1.3 V. IsWarningLevel flags an entry at or above its limit, and
        /// getWarningLevel turns the limit into a table index. Every _Lower member is 0, which
        /// getWarningLevel treats as "lowest index".
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Compared directly with vt.FSB entries. IsWarningLevel alerts strictly outside
            /// 97..103. getWarningLevel looks up the literals 97.0f and 103.0f instead of these
            /// members.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// 230000 is 2.3 V. IsWarningLevel and getWarningLevel write this limit as 2300 * 100
            /// and use 1300 * 100 when the CPU name contains "KabyLake".
            /// </summary>
            Vol1_Upper = 230000,
            Vol1_Lower = 0,

            Vol2_Upper = 130000,
            Vol2_Lower = 0,

            Vol3_Upper = 120000,
            Vol3_Lower = 0,

            Vol4_Upper = 120000,
            Vol4_Lower = 0,

            Vol5_Upper = 141000,
            Vol5_Lower = 0,

            Vol6_Upper = 141000,
            Vol6_Lower = 0,

            /// <summary>
            /// 2.81 V, checked against DDRRef and DDRRef2, whose upper run built by
            /// buildRefVolTable reaches 377000.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0,


            RefVol2_Upper = 281000,
            RefVol2_Lower = 0,


            /// <summary>
            /// 0.65 V. In the DDRRef3/DDRRef4 layout the exact value 65000 sits at index 106, which
            /// is register code 138.
            /// </summary>
            RefVol3_Upper = 65000,
            RefVol3_Lower = 0,


            RefVol4_Upper = 65000,
            RefVol4_Lower = 0,


            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,


            RefVol6_Upper = 131000,
            RefVol6_Lower = 0,


            RefVol7_Upper = 131000,
            RefVol7_Lower = 0,


            RefVol8_Upper = 120000,
            RefVol8_Lower = 0,


            RefVol9_Upper = 131000,
            RefVol9_Lower = 0,


            RefVol10_Upper = 121000,
            RefVol10_Lower = 0,


            /// <summary>
            /// IsWarningLevel checks iVolOffset1 and iVolOffset2 against VolOffset2_Upper, and
            /// getWarningLevel checks them against VolOffset1_Upper. Both are 5000, so the two
            /// methods agree.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0,


            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,


            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0,


            /// <summary>
            /// VolOffset4_Upper (20000) also serves iVolOffset5 and iVolOffset6 in IsWarningLevel
            /// and getWarningLevel.
            /// </summary>
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0,


            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,


            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0,
        }

        //VCCIN voltage (Motherboard) to SMBus value

        private List<int> VCCINToSMBVal = new List<int>();
        //VCCIN voltage

        public List<long> VCCIN = new List<long>();

        /// <summary>
        /// Builds every table before any getter or setter can index into it. Table kinds are keyed
        /// by integer, and each buildTable case fills its own vt list.
        /// </summary>
        public MS7A91_1()
            : base()
        {
            // Logs each integer under its Mainboard.SYSTEMINFOR name, which only labels the log
            // line. The same integer then goes to buildTable, which interprets it as a
            // Mainboard.VOLTFREQTYPE value.
            Action<int> act = delegate (int i)
                {
                    Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}",((Mainboard.SYSTEMINFOR)i).ToString()));
                    buildTable(i);
                };
            // Parallel.For returns only after all 32 iterations finish, so the tables are complete
            // when the constructor returns. Only table kinds whose Mainboard.VOLTFREQTYPE value
            // lies in 0..31 can be reached this way.
            Parallel.For(0, 32, act);
            // Set once, after table building, for code outside this class that reads
            // MOTHERBOARD_VARIABLE.
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;
        }
        /// <summary>
        /// Hands fan control to Class_PELRAVELSuperIOService.hw_setnAutoFan5 and keeps no state of
        /// its own.
        /// </summary>
        public override void setAutoFan()
        {

            Class_PELRAVELSuperIOService.hw_setnAutoFan5();
        }

        /// <summary>
        /// Returns the Super I/O service's own result unchanged.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd5();
        }

        /// <summary>
        /// Returns the CPU input voltage in volts. A hardware read tries the Super I/O sensor first
        /// and falls back to an MSR value when the sensor gives less than 0.5 V.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // The loop reads at iTry 0 through 6 and breaks after the seventh read, so a
                // sensor stuck at zero or below costs seven reads before the fallback.
                int iTry = 0;
                do
                {
                    // On CPU names containing "SkyLake" the reading comes from
                    // hw6_GetVINVoltage(12) divided by 1000. Otherwise the R_NUVO_VSEN_CPU reading
                    // is doubled before the division, so a raw 900 gives 1.8.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(12) / 1000.0f;
                    else
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Mainboard.COMMONFR.R_NUVO_VSEN_CPU) * 2 / 1000.0f;

                    if (iTry > 5) break;
                    iTry++;
                } while (m_CPUSensorVolt <= 0);

                // Below 0.5 V the sensor value is discarded and the EDX half of MSR 0x198 is
                // divided by 8192, so EDX 8192 gives 1.0 V and EDX 10240 gives 1.25 V.
                if (m_CPUSensorVolt < 0.5f)
                {
                    UInt32 eax = 0, edx = 0;
                    eax = Class_PELRAVELCommService.readMSR(0x198, ref edx);
                    m_CPUSensorVolt = edx / 8192.0f;
                }
            }
            // Without bHWAction this is the value cached by the last hardware read.
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Same seven-read retry as getCPUSensorVolt, with no fallback source: a reading that stays
        /// at zero or below is cached and returned as is.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTry = 0;
                do
                {
                    // The raw value is divided by 1000 and doubled, so a raw 1650 reports 3.3 V.
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Mainboard.COMMONFR.R_NUVO_SEN_3V3) / 1000.0f * 2.0f;
                    if (iTry > 5) break;
                    iTry++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// Same retry pattern as get33SensorVolt for the R_NUVO_SEN_5V input.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTry = 0;
                do
                {
                    // The raw value is divided by 1000 and multiplied by 5, so a raw 1000 reports
                    // 5.0 V.
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Mainboard.COMMONFR.R_NUVO_SEN_5V) / 1000.0f * 5.0f;
                    if (iTry > 5) break;
                    iTry++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Same retry pattern for the R_NUVO_SEN_12V input.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iTry = 0;
                do
                {
                    // The raw value is divided by 1000 and multiplied by 12, so a raw 1000 reports
                    // 12.0 V.
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Mainboard.COMMONFR.R_NUVO_SEN_12V) / 1000.0f * 12.0f;
                    if (iTry > 5) break;
                    iTry++;
                } while (m_12SensorVolt <= 0);
            }

            return m_12SensorVolt;
        }

        /// <summary>
        /// Returns the temperature for one SYSTEMINFOR sensor ID. Board sensors are read only when
        /// bHWAction is set and SystemInfor gives the sensor a label; otherwise the cached m_*
        /// value is returned. An unknown ID returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iTemp = 0;
            switch (Temp)
            {
                // The CPU sensor is read through the Super I/O channel held in nCPUtemp.
                case (int)Mainboard.SYSTEMINFOR.iTSEN_CPU:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iTSEN_CPU) != "")
                        {
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                            // A raw 0 or exactly 0xFF is replaced by getCPUCoreTempTjmax minus
                            // getCPUCoreTemp from the CPU service. For example, 100 and 60 give
                            // 40.
                            if (m_CPUTemp == 0 || m_CPUTemp == 0xFF)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    iTemp = m_CPUTemp;
                    break;
                // For every board sensor below, a reading of 255 or more is dropped and the
                // previous cached value is kept, so one bad read does not reach the caller.
                case (int)Mainboard.SYSTEMINFOR.iTSEN_SYS:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iTSEN_SYS) != "")
                        {
                            // The sensor ID and the channel field differ in name here: the
                            // iTSEN_SYS sensor reads nSystemp and caches into m_SYSTemp.
                            iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                            m_SYSTemp = iTemp < 255 ? iTemp : (int)m_SYSTemp;
                        }
                    iTemp = m_SYSTemp;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_EXS:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iTSEN_EXS) != "")
                        {
                            iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            m_NBTemp = iTemp < 255 ? iTemp : (int)m_NBTemp;
                        }
                    iTemp = m_NBTemp;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_MOS:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iTSEN_MOS) != "")
                        {
                            iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = iTemp < 255 ? iTemp : (int)m_SYSTemp2;
                        }
                    iTemp = m_SYSTemp2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_PCH:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iTSEN_PCH) != "")
                        {
                            iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                            m_SYSTemp3 = iTemp < 255 ? iTemp : (int)m_SYSTemp3;
                        }
                    iTemp = m_SYSTemp3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_PCIE1:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iTSEN_PCIE1) != "")
                        {
                            iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                            m_SYSTemp4 = iTemp < 255 ? iTemp : (int)m_SYSTemp4;
                        }
                    iTemp = m_SYSTemp4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_PCIE3:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iTSEN_PCIE3) != "")
                        {
                            iTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = iTemp < 255 ? iTemp : (int)m_SYSTemp5;
                        }
                    iTemp = m_SYSTemp5;
                    break;

                // The M.2 sensors are read through hw2_GetTemperature rather than hw_GetnVolt.
                // M2_1 uses R_HW_TSEN1, M2_2 uses R_HW_TSEN3 and M2_3 uses R_HW_TSEN2, in that
                // order.
                case (int)Mainboard.SYSTEMINFOR.iTSEN_M2_1:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iTSEN_M2_1) != "")
                        {
                            iTemp = Class_PELRAVELSuperIOService.hw2_GetTemperature((int)Mainboard.COMMONFR.R_HW_TSEN1);
                            m_SYSTemp6 = iTemp < 255 ? iTemp : (int)m_SYSTemp6;
                        }
                    iTemp = m_SYSTemp6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_M2_2:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iTSEN_M2_2) != "")
                        {
                            iTemp = Class_PELRAVELSuperIOService.hw2_GetTemperature((int)Mainboard.COMMONFR.R_HW_TSEN3);
                            m_SYSTemp7 = iTemp < 255 ? iTemp : (int)m_SYSTemp7;
                        }
                    iTemp = m_SYSTemp7;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_M2_3:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iTSEN_M2_3) != "")
                        {
                            iTemp = Class_PELRAVELSuperIOService.hw2_GetTemperature((int)Mainboard.COMMONFR.R_HW_TSEN2);
                            m_SYSTemp8 = iTemp < 255 ? iTemp : (int)m_SYSTemp8;
                        }
                    iTemp = m_SYSTemp8;
                    break;
                // These two IDs ignore bHWAction and the SystemInfor gate and query the CPU
                // service on every call.
                case (int)Mainboard.SYSTEMINFOR.iCPU_Temp:
                    iTemp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPU_TEMP_MAX:
                    iTemp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            // Sensor cases whose gate fails still return their cached value, because iTemp is
            // reassigned from the cache after the if.
            return iTemp;
        }

        /// <summary>
        /// Returns the DRAM clock as a float and writes the raw ratio field to ratio. The result is
        /// ratio-derived units scaled by blck / 10000, truncated to a whole number by the uint
        /// cast.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            var eax = 0U;
            var edx = 0U;
            int registerValue;

            // On CPU names containing "SkyLake" or "Cascade Lake" the ratio comes from PCI
            // configuration space; other CPUs read it from two memory-mapped bytes.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ||
                MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake"))
            {
                int dimmIdx = 0, MemHaltStat;
                // Bits 8–15 of the first read become dimmIdx, the first argument of the second
                // readPCICFG. For example, 0x1A00 gives dimmIdx 26.
                edx = Class_PELRAVELCommService.readPCICFG(0, 2, 8, (int)PCIFREG.HASWELL_transMemCTL, false);
                dimmIdx = (int)(edx & 0xff00) >> 8;

                // Bits 8–11 of this value form MemHaltStat, which picks the formula below. The low
                // 6 bits are the ratio.
                eax = Class_PELRAVELCommService.readPCICFG(dimmIdx, 1, 30, 0x98, true);
                MemHaltStat = (int)(eax & 0xf00) >> 8;
                eax = (eax & 0x3F);
                ratio = eax;


                // With MemHaltStat 0, ratio 16 and blck 100: (16*13333+5)*100/10000 = 2133.33,
                // truncated to 2133. With a non-zero MemHaltStat the result is ratio*blck, so 16
                // gives 1600.
                if (MemHaltStat == 0)
                    eax = (uint)Convert.ToDouble((eax * 13333 + 5) * blck / 10000);
                else
                    eax = (uint)Convert.ToDouble(((eax) * 10000) * blck / 10000);
            }
            else
            {
                // The second byte, edx2, is added to twice the masked ratio. The COMMONFR.Bit4
                // mask shifted right by 4 selects the formula.
                eax = (byte)Class_PELRAVELCommService.readMemory((uint)COMMONFR.MMIO_HASWELL_DRAMCLK4);
                byte edx2 = (byte)Class_PELRAVELCommService.readMemory((uint)COMMONFR.MMIO_HASWELL_DRAMCLK4 + 1);

                registerValue = (int)(eax & (uint)COMMONFR.Bit4) >> 4;
                eax = (eax & (uint)COMMONFR.Bit0toBit3);
                ratio = eax;

                // With ratio 8, edx2 0, blck 100 and registerValue 0: (16*13333+5)*100/10000
                // truncates to 2133. Otherwise the result is 16*blck = 1600.
                if (registerValue == 0)
                    eax = (uint)Convert.ToDouble((((eax * 2) + edx2) * 13333 + 5) * blck / 10000);
                else
                    eax = (uint)Convert.ToDouble((((eax * 2) + edx2) * 10000) * blck / 10000);
            }
            
            // The uint already holds a whole number, so the float result has no fraction.
            return (float)eax;

        }

        /// <summary>
        /// Reads one item selected by Vol, a COMMONFR member of this class, and returns it divided
        /// by 100000 as a float. pos1 receives the matching index into the vt table that
        /// getVolCount lists. pos1 stays 0 when nothing is read and is -1 when a lookup finds no
        /// entry. When bHWAction is false, or SystemInfor gives the item an empty label, the cached
        /// m_* value is returned. Many cases snap a decoded voltage onto the table with
        /// OrderBy(GetVoltageDiscount).First(). First() throws on an empty table, and OrderBy is
        /// stable, so tied entries keep list order.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float vol, tmpVol;
            byte registerVal1, registerVal2, tmp;
            List<string> vItem = new List<string>();
            string itemSel = "";
            bool defineRatio = false;

            // pos1 and vol are reset so that a case whose gate fails reports index 0. An unknown
            // Vol returns 0.0.
            pos1 = 0;
            vol = 0.0f;
            switch (Vol)
            {
                // The ring ratio is reported as a table index rather than a ratio. vol is set to
                // pos1 at the end of the case, so the return value is pos1 / 100000.
                case (int)COMMONFR.Ring_Ratio:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRing_Ratio) != "")
                        {
                            // A non-blank "Ring" entry in the "VOL" section of the INI file wins
                            // over the BIOS value. It is parsed with Convert.ToInt16, which throws
                            // on text that is not a whole number; only the BIOS path below catches
                            // parse failures.
                            itemSel = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(itemSel))
                            {
                                // Without an INI entry, the BIOS data service is asked for "Ring
                                // Ratio". defineRatio reports whether a value exists; an undefined
                                // value becomes -1, the value getVolCount shows as Auto in
                                // vt.RingRatio.
                                itemSel = Class_MSIBIOSDataService.GetBIOS(ref vItem, "Ring Ratio", ref defineRatio);

                                if (!defineRatio)
                                    vol = -1.0f;
                                else
                                {
                                    try
                                    {
                                        // Any exception from StringToInt is caught and also
                                        // becomes -1, so a malformed BIOS string reads as Auto
                                        // instead of failing the call.
                                        vol = Class_LogMessage.StringToInt(itemSel);
                                    }
                                    catch (Exception)
                                    {
                                        vol = -1.0f;
                                    }

                                }
                            }
                            else
                                vol = Convert.ToInt16(itemSel);

                            // IndexOf matches the float exactly, so -1 finds the Auto entry and a
                            // ratio missing from the table gives -1.
                            pos1 = vt.RingRatio.IndexOf(vol);
                        }

                    vol = pos1;
                    break;

                case (int)COMMONFR.VCCIN_Voltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPU_Core_Voltage) != "")
                        {
                            // The code byte comes from 0xE3 and the flag byte from 0xE5 on the
                            // VOL1 device. tmp is the flag byte masked with COMMONFR.Bit7 and
                            // shifted right by 7.
                            registerVal1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            registerVal2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)0xE5);
                            tmp = (byte)((registerVal2 & (int)COMMONFR.Bit7) >> 7);

                            // The step flag from register 0x58, masked with COMMONFR.Bit1 and
                            // shifted right by 1. buildCoreTable, buildSVIDTable and setVol read
                            // the same flag.
                            byte intVID_DEC = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
                            intVID_DEC = (byte)((intVID_DEC & (int)COMMONFR.Bit1) >> 1);

                            // Fine decode: (code*10 + tmp*5)*100, so code 180 with tmp 0 is 180000
                            // (1.8 V) and with tmp 1 is 180500. Coarse decode doubles both terms,
                            // so code 90 with tmp 0 is also 180000.
                            if (intVID_DEC == 0)
                                m_Vol1 = (registerVal1 * 10 + tmp * 5) * 100;
                            else
                                m_Vol1 = (registerVal1 * 20 + tmp * 10) * 100;

                            // A zero code means no fixed value is set. On CPU names containing
                            // "SkyLake" it becomes 190000, which triggers the mailbox lookup
                            // below; on other CPUs it becomes -1, the Auto entry that
                            // buildCoreTable puts at index 0.
                            m_Vol1 = (m_Vol1 == 0) ? (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 1900 * 100 : -1) : m_Vol1;

                            // Snaps the decoded value onto vt.Vol1 so that pos1 and m_Vol1
                            // describe the same entry. The bounds check guards the assignment
                            // against a -1 index.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = (int)vt.Vol1[pos1];

                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            {
                                // After snapping, 190000 marks the case where the regulator
                                // register carries no fixed value. The voltage is then taken from
                                // the CPU mailbox through getSVIDOffset.
                                if (m_Vol1 == 190000)
                                {
                                    m_Vol1 = getSVIDOffset();

                                    // getSVIDOffset returns a code in 1229..3112, which indexes
                                    // Vol1ToSMBVal. VCCIN at the same index holds the voltage. For
                                    // example, the clamp value 1843 is index 614 and VCCIN[614] =
                                    // 120000 + 614*184000/1883 = 179997.
                                    pos1 = vt.Vol1ToSMBVal.IndexOf((int)m_Vol1);


                                    if (pos1 >= 0 && pos1 < VCCIN.Count())
                                        m_Vol1 = VCCIN[pos1];

                                    // Rounds up to the table step: 179997 becomes 180000 with
                                    // either the 500 or the 1000 step, so the value matches a
                                    // vt.Vol1 entry.
                                    if (intVID_DEC == 0)
                                    {
                                        m_Vol1 = (int)(Math.Ceiling((float)m_Vol1 / 500) * 500);
                                    }
                                    else
                                    {
                                        m_Vol1 = (int)(Math.Ceiling((float)m_Vol1 / 1000) * 1000);
                                    }

                                    // Only mailbox code 1229 (index 0, VCCIN 120000) ends here. It
                                    // is mapped back to 190000, the value getVolDefault uses as
                                    // the default on CPUs whose name lacks "KabyLake".
                                    if (m_Vol1 == 120000) m_Vol1 = 190000;


                                    // Snaps again because VCCIN values are not all table entries.
                                    // The final pos1 is the index the caller receives.
                                    pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                                    if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                        m_Vol1 = vt.Vol1[pos1];
                                }
                            }
                        }
                    }
                    vol = m_Vol1;
                    break;

                case (int)COMMONFR.CPU_Core_Voltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPU_Core_Voltage1) != "")
                        {
                            // getVCoreOffset returns -1 for an unset mailbox value or a voltage
                            // such as 120000 for mailbox code 1229. The snap then finds the
                            // matching vt.Vol2 entry, -1 at index 0 or 80000 + 100*n.
                            m_Vol2 = getVCoreOffset();

                            pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    vol = m_Vol2;
                    break;

                case (int)COMMONFR.Ring_Voltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRing_Voltage) != "")
                        {
                            // On CPU names without "KabyLake" the ring voltage comes from
                            // getRingOffset and is snapped like the core voltage.
                            if (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            {
                                m_Vol3 = getRingOffset();
                                pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());

                                if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                    m_Vol3 = vt.Vol3[pos1];
                            }
                            else
                            {
                                // On CPU names containing "KabyLake" the ST_V6 register byte is
                                // looked up directly in Vol3ToSMBVal. A code missing from that
                                // list, such as 120, leaves pos1 at -1 and m_Vol3 unchanged.
                                registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.ST_V6_SLV, (int)DEVICE_SLAVE_ADDRESS.ST_V6_PORT));

                                pos1 = vt.Vol3ToSMBVal.IndexOf((int)registerVal1);
                                if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                    m_Vol3 = vt.Vol3[pos1];
                            }
                        }
                    }
                    vol = m_Vol3;
                    break;

                case (int)COMMONFR.IO_Voltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iIO_Voltage) != "")
                        {
                            // The IO rail uses the VOL4 device: code from 0xE4 and flag byte from
                            // 0xE5 under the COMMONFR.Bit6 mask shifted by 6.
                            registerVal1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT);
                            registerVal2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)0xE5);
                            tmp = (byte)((registerVal2 & (int)COMMONFR.Bit6) >> 6);

                            // This rail's step flag is register 0x58 masked with COMMONFR.Bit0,
                            // without a shift; buildVolTable4 and setVol read it the same way.
                            byte intVID_DEC = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
                            intVID_DEC = (byte)(intVID_DEC & (int)COMMONFR.Bit0);

                            if (intVID_DEC == 0)
                                m_Vol4 = (registerVal1 * 10 + tmp * 5) * 100;
                            else
                                m_Vol4 = (registerVal1 * 20 + tmp * 10) * 100;


                            // A zero code maps to -1, the Auto entry at index 0 of vt.Vol4. Any
                            // other code gets a fixed offset added that setVol subtracts before
                            // writing.
                            if (m_Vol4 == 0)
                            {
                                m_Vol4 = -1;
                            }
                            else
                            {
                                // The offset is 2000 on CPU names containing "SkyLake" and 1000
                                // otherwise. For example, code 95 with fine step and tmp 0 is
                                // 95000 + 1000 = 96000 (0.96 V).
                                m_Vol4 = m_Vol4 + (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000);
                            }

                            pos1 = vt.Vol4.IndexOf((int)vt.Vol4.OrderBy(p => GetVoltageDiscount(m_Vol4, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    vol = m_Vol4;
                    break;

                case (int)COMMONFR.DRAM_CH_A_B:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iDRAM_CH_A_B) != "")
                        {
                            // getVolReg is given 0x42, the same number as VOL5_SLV. Its result,
                            // scaled by 100, goes into table units.
                            m_Vol5 = (pv3203.getVolReg(0x42)) * 100;
                            // m_Vol5 itself is replaced by the snapped entry, and pos1 is found by
                            // value afterwards, so both always agree here.
                            m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                            pos1 = vt.Vol5.IndexOf(m_Vol5);

                        }
                    }
                    vol = m_Vol5;
                    break;

                case (int)COMMONFR.DRAM_CH_C_D:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iDRAM_CH_C_D) != "")
                        {
                            // Same as the CH_A/B case for address 0x44.
                            m_Vol6 = (pv3203.getVolReg(0x44)) * 100;
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                    }
                    vol = m_Vol6;
                    break;
                case (int)COMMONFR.CPUCHA_CHB_DRAM_VREF:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUCH_A_B_DRAM_VREF) != "")
                        {
                            // The register byte is the table key: its position in DDRRefToSMBVal
                            // is also its position in vt.DDRRef. Code 0 is index 126, which is
                            // 250000 (2.5 V); code 128 is not in the list and leaves the cache
                            // unchanged.
                            registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)registerVal1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    vol = m_RefVol1;
                    break;
                case (int)COMMONFR.CPUCHC_CHD_DRAM_VREF:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUCH_C_D_DRAM_VREF) != "")
                        {
                            registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)registerVal1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    vol = m_RefVol2;
                    break;
                case (int)COMMONFR.CPUCHA_CHB_DRAM_VREF2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iDRAM_VREF_CH_A_B) != "")
                        {
                            // On CPU names containing "KabyLake" this reference comes from VREF_C
                            // instead of REFVOL3. Both use the DDRRef3 layout, so code 0 is index
                            // 96 (0.6 V).
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT));
                            else
                                registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                            pos1 = vt.DDRRef3ToSMBVal.IndexOf((int)registerVal1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                                m_RefVol3 = vt.DDRRef3[pos1];
                        }
                    }
                    vol = m_RefVol3;
                    break;
                case (int)COMMONFR.CPUCHC_CHD_DRAM_VREF2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iDRAM_VREF_CH_C_D) != "")
                        {
                            // Same register choice as the CH_A/B case, between VREF_D and REFVOL4.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT));
                            else
                                registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)registerVal1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    vol = m_RefVol4;
                    break;
                case (int)COMMONFR.GT_OL_DRAM_VREF:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPU_GT_OL_DRAM_VREF) != "")
                        {
                            // getGTOffset's value is snapped onto vt.DDRRef5, which
                            // buildRefVolTable5 builds like vt.Vol2: -1 followed by 80000 + 100*n.
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    vol = m_RefVol5;
                    break;
                case (int)COMMONFR.PLL_DRAM_VREF:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iPLL_A_B_DRAM_VREF) != "")
                        {
                            // The register choice is keyed on "SkyLake" here, not "KabyLake". On
                            // SkyLake names buildRefVolTable6 lays the table out like DDRRef3, so
                            // a VREF_C byte looks up the same way.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT));
                            else
                                registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)registerVal1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    vol = m_RefVol6;
                    break;
                case (int)COMMONFR.PLL_OC_DRAM_VREF:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)COMMONFR.PLL_OC_DRAM_VREF) != "")
                        {
                            // Same as the PLL case, using VREF_D on CPU names containing "SkyLake"
                            // and REFVOL7 otherwise.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT));
                            else
                                registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)registerVal1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    vol = m_RefVol7;
                    break;
                case (int)COMMONFR.CPU_SA_Voltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPU_SA_Voltage) != "")
                        {
                            // The SA rail decodes like VCCIN on the REFVOL8 device: code from
                            // 0xE3, flag from 0xE5 and step flag from 0x58 under the COMMONFR.Bit1
                            // mask.
                            registerVal1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT);
                            registerVal2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)0xE5);
                            tmp = (byte)((registerVal2 & (int)COMMONFR.Bit7) >> 7);

                            byte intVID_DEC = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
                            intVID_DEC = (byte)((intVID_DEC & (int)COMMONFR.Bit1) >> 1);

                            if (intVID_DEC == 0)
                                m_RefVol8 = (registerVal1 * 10 + tmp * 5) * 100;
                            else
                                m_RefVol8 = (registerVal1 * 20 + tmp * 10) * 100;

                            // Zero maps to -1, the Auto entry at index 0 of vt.DDRRef8. Any other
                            // value gets 5000 added on CPU names containing "SkyLake" and 3000
                            // otherwise; setVol subtracts the same amount.
                            if (m_RefVol8 == 0)
                            {
                                m_RefVol8 = -1;
                            }
                            else
                            {
                                m_RefVol8 = m_RefVol8 + (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000);
                            }

                            pos1 = vt.DDRRef8.IndexOf((int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(m_RefVol8, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    vol = m_RefVol8;
                    break;
                case (int)COMMONFR.PCH_Voltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iPCH_Voltage) != "")
                        {
                            // A lookup by register byte. Codes outside the two runs built by
                            // buildRefVolTable9 (168..129 and 0..100) give -1 and keep the cached
                            // value.
                            registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));

                            pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)registerVal1);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = (int)vt.DDRRef9[pos1];

                        }
                    }
                    vol = m_RefVol9;
                    break;
                case (int)COMMONFR.CPUAUX_Voltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUAUX_Voltage) != "")
                        {
                            registerVal1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                            // A zero byte is treated as 0x80, which DDRRef10ToSMBVal holds at
                            // index 40 (1.0 V). getVolDefault uses the same 0x80 as the default,
                            // and 0 itself is not in the list.
                            if (registerVal1 == 0)
                                registerVal1 = 0x80;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)registerVal1);

                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count)
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    vol = m_RefVol10;
                    break;

                case (int)COMMONFR.CPUVCCIN_Voltage_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVCCIN_Voltage_Offset) != "")
                        {
                            // Each offset case reads through getVolOffset at its own outport
                            // address. The result is looked up exactly, not snapped, so only
                            // multiples of 100 from 0 to 99000 give an index.
                            m_VolOffset1 = getVolOffset((int)outport.OffsetVCCINAUXV_addr);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);

                        }
                    }
                    vol = m_VolOffset1;
                    break;
                case (int)COMMONFR.CPU_Core_Voltage_Offset2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPU_Core_Voltage_Offset2) != "")
                        {
                            m_VolOffset2 = getVolOffset((int)outport.OffsetCOREv2_addr);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);

                        }
                    }
                    vol = m_VolOffset2;
                    break;
                case (int)COMMONFR.Ring_Voltage_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRing_Voltage_Offset) != "")
                        {
                            m_VolOffset3 = getVolOffset((int)outport.OffsetRINGv_addr);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);

                        }
                    }
                    vol = m_VolOffset3;
                    break;
                case (int)COMMONFR.Uncore_Voltage_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iUncore_Voltage_Offset) != "")
                        {
                            m_VolOffset4 = getVolOffset((int)outport.OffsetUNCOREv_addr);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);

                        }
                    }
                    vol = m_VolOffset4;
                    break;

                case (int)COMMONFR.CPUIO_Voltage_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUIO_Voltage_Offset) != "")
                        {
                            m_VolOffset5 = getVolOffset((int)outport.OffsetIOv_addr);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);

                        }
                    }
                    vol = m_VolOffset5;
                    break;

                case (int)COMMONFR.CPUST_Voltage_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUST_Voltage_Offset) != "")
                        {
                            m_VolOffset6 = getVolOffset((int)outport.OffsetST_addr);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);

                        }
                    }
                    vol = m_VolOffset6;
                    break;
                
                case (int)COMMONFR.iHW_MB_CPU_VOLT:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iHW_MB_CPU_VOLT) != "")
                        {
                            // Unlike the monitor cases below, this reading has no retry loop. The
                            // raw reading is doubled, and after ×100 and /100000 a raw 600 returns
                            // 1.2.
                            m_HWVol1 = (Class_PELRAVELSuperIOService.hw_GetnVolt((int)Mainboard.COMMONFR.R_NUVO_VSEN_CPU) * 2);
                        }
                    }

                    vol = m_HWVol1 * 100;

                    break;

                case (int)COMMONFR.iHW_MB_VCCIN_VOLT:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iHW_MB_VCCIN_VOLT) != "")
                        {
                            // Same seven-read retry as getCPUSensorVolt. A value still at zero or
                            // below after the seventh read is kept.
                            int iTry = 0;
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(13);
                                if (iTry > 5) break;
                                iTry++;
                            } while (m_HWVol2 <= 0);
                        }
                    }

                    // Multiplying by 100 and then dividing by 100000 at the end returns the raw
                    // sensor value divided by 1000.
                    vol = m_HWVol2 * 100;

                    break;

                case (int)COMMONFR.iHW_MB_IO_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iHW_MB_IO_VOLT) != "")
                        {
                            int iTry = 0;
                            do
                            {
                                // The IO monitor doubles the raw reading before scaling, like the
                                // CPU channel above.
                                m_HWVol3 = (Class_PELRAVELSuperIOService.hw_GetnVolt((int)Mainboard.COMMONFR.R_NUVO_VSEN_IO) * 2);
                                if (iTry > 5) break;
                                iTry++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    vol = m_HWVol3 * 100;
                    break;
                case (int)COMMONFR.iHW_MB_DRAM_AB_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iHW_MB_DRAM_AB_VOLT) != "")
                        {
                            int iTry = 0;
                            do
                            {
                                m_HWVol4 = (Class_PELRAVELSuperIOService.hw_GetnVolt((int)Mainboard.COMMONFR.R_NUVO_VSEN_DRAM_V1) * 2);
                                if (iTry > 5) break;
                                iTry++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case (int)COMMONFR.iHW_MB_DRAM_CD_VOLT:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iHW_MB_DRAM_CD_VOLT) != "")
                        {
                            int iTry = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(14);
                                if (iTry > 5) break;
                                iTry++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    vol = m_HWVol5 * 100;
                    break;
                case (int)COMMONFR.iHW_MB_SA_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iHW_MB_SA_VOLT) != "")
                        {
                            int iTry = 0;
                            do
                            {
                                // The SA reading is halved before scaling, so a raw 1700 returns
                                // 0.85.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(10) / 2.0f;
                                if (iTry > 5) break;
                                iTry++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    vol = m_HWVol6 * 100;
                    break;
                case (int)COMMONFR.iHW_MB_RING_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iHW_MB_RING_VOLT) != "")
                        {
                            int iTry = 0;
                            do
                            {
                                // This channel is not scaled before storage. The extra ×1000 below
                                // cancels the /1000 of the common path, so the stored reading is
                                // returned unchanged.
                                m_HWVol7 = (Class_PELRAVELSuperIOService.hw_GetnVolt((int)Mainboard.COMMONFR.R_NUVO_VSEN_CPU_GFX) );
                                if (iTry > 5) break;
                                iTry++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    vol = m_HWVol7 *1000 * 100;
                    break;
            }
            // One common conversion for all cases: for example, 120000 becomes 1.2f.
            float tmpF = (vol / 100000.0f);
                
            return tmpF;
        }

        /// <summary>
        /// Returns the index in the item's table that counts as its default, or -1 for an unknown
        /// item or a value missing from the table. Where a table starts with the -1 Auto entry, the
        /// default becomes that entry at index 0. Reading [0] needs a non-empty table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            switch (Vol)
            {
                // The first RingRatio entry is the default.
                case (int)COMMONFR.Ring_Ratio:
                    value = 0;
                    break;

                case (int)COMMONFR.CPU_Ratio:
                    int ratio, pos;

                    ratio = pos = 0;
                    // The maximum non-turbo ratio from the CPU service, as returned through the
                    // first reference, is located in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref ratio, ref pos);
                    value = vt.Multiplier.IndexOf(ratio);

                    break;
                case (int)COMMONFR.GT_Ratio:
                    // Reads the current GT ratio from memory only when SystemInfor(1) is
                    // non-empty. Otherwise the default stays -1.
                    if (SystemInfor(1) != "")
                    {
                        int eax = 0;
                        eax = Class_PELRAVELCommService.readMemory((uint)COMMONFR.MMIO_HASWELL_GT_RATIO);

                        value = Convert.ToDouble(vt.GPURatio.IndexOf(eax));
                    }

                    break;

                case (int)COMMONFR.VCCIN_Voltage:

                    // On CPU names without "KabyLake", buildSVIDTable starts at 120000 with no
                    // Auto entry, so 190000 is index 140 with the 500 step or 70 with the 1000
                    // step. On "KabyLake" names buildCoreTable puts -1 first, so the default
                    // becomes Auto at index 0.
                    Int64 uVol = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 120000 : 190000;
                    if (vt.Vol1[0] < 0) uVol = -1;
                    value = vt.Vol1.IndexOf(uVol);
                    break;

                case (int)COMMONFR.CPU_Core_Voltage:
                    long defaultVal = 120000;
                    // buildVolTable2 starts vt.Vol2 with -1, so the default resolves to the Auto
                    // entry at index 0.
                    if (vt.Vol2[0] < 0) defaultVal = -1;
                    value = vt.Vol2.IndexOf(defaultVal);
                    break;

                case (int)COMMONFR.Ring_Voltage:

                    if (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        defaultVal = 120000;
                        if (vt.Vol3[0] < 0) defaultVal = -1;
                        // On "KabyLake" names register code 0 is the default. It follows the 40
                        // codes 168..129 in Vol3ToSMBVal, so it is index 40, which is 100000 (1.0
                        // V).
                        value = vt.Vol3.IndexOf(defaultVal);
                    }
                    else
                        value = vt.Vol3ToSMBVal.IndexOf(0);

                    break;

                case (int)COMMONFR.IO_Voltage:

                    defaultVal = 1 * 100 * 1000;
                    // buildVolTable4 puts -1 first, so the 100000 default is replaced by the Auto
                    // entry.
                    if (vt.Vol4[0] < 0) defaultVal = -1;

                    value = vt.Vol4.IndexOf(defaultVal);
                    break;

                case (int)COMMONFR.DRAM_CH_A_B:
                    defaultVal = 120000;
                    if (vt.Vol5[0] < 0) defaultVal = -1;
                    // vt.Vol5 has no Auto entry and runs from 60000 in steps of 1000, so 120000 is
                    // index 60.
                    value = vt.Vol5.IndexOf(defaultVal);
                    break;

                case (int)COMMONFR.DRAM_CH_C_D:
                    defaultVal = 120000;
                    if (vt.Vol6[0] < 0) defaultVal = -1;
                    value = vt.Vol6.IndexOf(defaultVal);
                    break;
                case (int)COMMONFR.CPUCHA_CHB_DRAM_VREF:
                    // Register code 0 is the default for every table keyed by register byte. Here
                    // it is index 126, which is 250000.
                    value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)COMMONFR.CPUCHC_CHD_DRAM_VREF:
                    value = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)COMMONFR.CPUCHA_CHB_DRAM_VREF2:
                    // In the DDRRef3 layout code 0 ends the first run of 97 codes, so it is index
                    // 96, which is 60000.
                    value = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)COMMONFR.CPUCHC_CHD_DRAM_VREF2:
                    value = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)COMMONFR.GT_OL_DRAM_VREF:
                    defaultVal = 1 * 100 * 1000;
                    if (vt.DDRRef5[0] < 0) defaultVal = -1;
                    value = vt.DDRRef5.IndexOf(defaultVal);
                    break;
                case (int)COMMONFR.PLL_DRAM_VREF:
                    // Code 0 is index 40 (100000) when buildRefVolTable6 used the 168..129 layout,
                    // and index 96 (60000) in its "SkyLake" layout.
                    value = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)COMMONFR.PLL_OC_DRAM_VREF:
                    // Code 0 is index 60 (120000) after the 188..129 run of 60 codes, and index 96
                    // in the "SkyLake" layout.
                    value = vt.DDRRef7ToSMBVal.IndexOf(0);

                    break;
                case (int)COMMONFR.CPU_SA_Voltage:
                    defaultVal = 85000;
                    if (vt.DDRRef8[0] < 0) defaultVal = -1;
                    // vt.DDRRef8 starts with -1, so the 85000 default becomes the Auto entry at
                    // index 0.
                    value = vt.DDRRef8.IndexOf(defaultVal);
                    break;
                case (int)COMMONFR.PCH_Voltage:
                    value = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)COMMONFR.CPUAUX_Voltage:
                    // 0x80 is index 40 in DDRRef10ToSMBVal, which is 100000.
                    value = vt.DDRRef10ToSMBVal.IndexOf(0x80);
                    break;
                case (int)COMMONFR.CPUVCCIN_Voltage_Offset:
                case (int)COMMONFR.CPU_Core_Voltage_Offset2:
                case (int)COMMONFR.Ring_Voltage_Offset:
                case (int)COMMONFR.Uncore_Voltage_Offset:
                case (int)COMMONFR.CPUIO_Voltage_Offset:
                case (int)COMMONFR.CPUST_Voltage_Offset:
                    // All six offset items share VolOffset2's layout, where 0 is index 0. Each
                    // offset table built here has the same 0..99000 layout.
                    value = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Fills csItem with one display string per table entry, in table order, and returns the
        /// entry count. Voltages use four decimals (120000 becomes "1.2000"), ratios use one, and
        /// -1 entries show the "m_Auto" resource text.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // csItem is cleared first, so an unknown Vol leaves it empty and returns 0.
            csItem.Clear();
            int iSize = 0;
            string strTmp;
            switch (Vol)
            {
                case (int)COMMONFR.GT_Ratio:
                    iSize = vt.GPURatio.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strTmp);
                    }
                    break;

                case (int)COMMONFR.Ring_Ratio:
                    iSize = vt.RingRatio.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        // The "m_Auto" lookup uses WPF FindResource, which throws when the key is
                        // missing from the application's resources.
                        if (vt.RingRatio[i] == -1)
                            strTmp = (string)Application.Current.FindResource("m_Auto");
                        else
                            strTmp = string.Format("{0:0.0}", vt.RingRatio[i]);

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.CPU_Ratio:
                    iSize = vt.Multiplier.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, strTmp);
                    }
                    break;
                case (int)COMMONFR.CPU_FSB:
                    iSize = vt.FSB.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strTmp);
                    }


                    break;

                case (int)COMMONFR.VCCIN_Voltage:
                    iSize = vt.Vol1.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            strTmp = string.Format("{0}", (string)Application.Current.FindResource("m_Auto"));
                        else
                            strTmp = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);

                        csItem.Insert(i, strTmp);
                    }

                    break;

                case (int)COMMONFR.CPU_Core_Voltage:
                    iSize = vt.Vol2.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            strTmp = string.Format("{0}", (string)Application.Current.FindResource("m_Auto"));
                        else
                            strTmp = string.Format("{0:0.0000}", (vt.Vol2[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;

                case (int)COMMONFR.Ring_Voltage:
                    iSize = vt.Vol3.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            strTmp = string.Format("{0}", (string)Application.Current.FindResource("m_Auto"), (vt.Vol3[i] / 100000.0));
                        else
                            strTmp = string.Format("{0:0.0000}", (vt.Vol3[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;

                case (int)COMMONFR.IO_Voltage:
                    iSize = vt.Vol4.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            strTmp = string.Format("{0}", (string)Application.Current.FindResource("m_Auto"));
                        else
                            strTmp = string.Format("{0:0.0000}", (vt.Vol4[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;

                case (int)COMMONFR.DRAM_CH_A_B:
                    iSize = vt.Vol5.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        if (vt.Vol5[i] == -1)
                            strTmp = string.Format("{0}", (string)Application.Current.FindResource("m_Auto"), (vt.Vol5[i] / 100000.0));
                        else
                            strTmp = string.Format("{0:0.0000}", (vt.Vol5[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;

                case (int)COMMONFR.DRAM_CH_C_D:
                    iSize = vt.Vol6.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        if (vt.Vol6[i] == -1)
                            strTmp = string.Format("{0}", (string)Application.Current.FindResource("m_Auto"), (vt.Vol6[i] / 100000.0));
                        else
                            strTmp = string.Format("{0:0.0000}", (vt.Vol6[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.CPUCHA_CHB_DRAM_VREF:

                    iSize = vt.DDRRef.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        // DDRRef lists hold no -1 entries, so every row is formatted as a number.
                        strTmp = string.Format("{0:0.0000}", (vt.DDRRef[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.CPUCHC_CHD_DRAM_VREF:
                    iSize = vt.DDRRef2.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0000}", (vt.DDRRef2[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.CPUCHA_CHB_DRAM_VREF2:
                    iSize = vt.DDRRef3.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0000}", (vt.DDRRef3[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.CPUCHC_CHD_DRAM_VREF2:
                    iSize = vt.DDRRef4.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0000}", (vt.DDRRef4[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.GT_OL_DRAM_VREF:
                    iSize = vt.DDRRef5.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            strTmp = string.Format("{0}", (string)Application.Current.FindResource("m_Auto"));
                        else
                            strTmp = string.Format("{0:0.0000}", (vt.DDRRef5[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.PLL_DRAM_VREF:
                    iSize = vt.DDRRef6.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0000}", (vt.DDRRef6[i] / 100000.0));
                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.PLL_OC_DRAM_VREF:

                    iSize = vt.DDRRef7.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0000}", (vt.DDRRef7[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.CPU_SA_Voltage:
                    iSize = vt.DDRRef8.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        if (vt.DDRRef8[i] == -1)
                            strTmp = string.Format("{0}", (string)Application.Current.FindResource("m_Auto"));
                        else
                            strTmp = string.Format("{0:0.0000}", (vt.DDRRef8[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.PCH_Voltage:

                    iSize = vt.DDRRef9.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0000}", (vt.DDRRef9[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.CPUAUX_Voltage:

                    iSize = vt.DDRRef10.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0000}", (vt.DDRRef10[i] / 100000.0));

                        csItem.Insert(i, strTmp);
                    }

                    break;
                case (int)COMMONFR.CPUVCCIN_Voltage_Offset:
                case (int)COMMONFR.CPU_Core_Voltage_Offset2:
                case (int)COMMONFR.Ring_Voltage_Offset:
                case (int)COMMONFR.Uncore_Voltage_Offset:
                case (int)COMMONFR.CPUIO_Voltage_Offset:
                case (int)COMMONFR.CPUST_Voltage_Offset:
                    // All six offset items list VolOffset1, which has the same 991 entries as the
                    // other offset tables.
                    iSize = vt.VolOffset1.Count();

                    for (int i = 0; i < iSize; i++)
                    {
                        strTmp = string.Format("{0:0.0000}", (vt.VolOffset1[i] / 100000.0));
                        csItem.Insert(i, strTmp);
                    }
                    break;
                case (int)COMMONFR.CPU_Fan_Threshold:
                    // The fan cases copy prebuilt strings but do not update iSize, so they return
                    // 0 and their count is only in csItem.Count.
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)COMMONFR.CPU_Fan_Ctl:
                case (int)COMMONFR.PUMP_Fan_Ctl:
                case (int)COMMONFR.SYS_Fan_Ctl:
                case (int)COMMONFR.SYS2_Fan_Ctl:
                case (int)COMMONFR.SYS3_Fan_Ctl:
                case (int)COMMONFR.SYS4_Fan_Ctl:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            // For the table cases this equals csItem.Count.
            return iSize;
        }

        /// <summary>
        /// Reads mailbox item 18 and clamps it into the code range of Vol1ToSMBVal. Values below
        /// 1229 become 1843, values above 3112 become 3112, and values in between pass through.
        /// </summary>
        public override Int64 getSVIDOffset()
        {
            long value = 0;
            int reg1FH = 0;


            Class_MSICPUService.getMailBoxData(18, 0, ref reg1FH);
            // For example, 1000 gives 1843, 2500 gives 2500 and 4000 gives 3112. getVol then maps
            // the code to a voltage through the VCCIN list.
            value = (reg1FH < 1229 ? 1843 : reg1FH > 3112 ? 3112 : reg1FH);

            return value;
        }

        /// <summary>
        /// Converts mailbox item 16 into table units. Zero means unset and returns -1; any other
        /// value is clamped to 819..1843 and treated as volts × 1024.
        /// </summary>
        public override Int64 getVCoreOffset()
        {
            long iVol = 0;
            int reg1FH = 0;
            Class_MSICPUService.getMailBoxData(16, 0, ref reg1FH);

            // The clamp bounds 819 and 1843 correspond to 80000 and 180000 after conversion.
            iVol = (reg1FH == 0 ? -1 : (reg1FH < 819 ? 819 : reg1FH > 1843 ? 1843 : reg1FH));

            if (iVol >= 0)
            {
                // Code 1229 is 1.2001953125 V. (12001.95 + 5) / 10 truncates to 1200 mV, and ×100
                // gives 120000.
                double Vcore_offset_Volt = Convert.ToDouble(iVol) / 1024.0;
                iVol = (int)(((Vcore_offset_Volt * 10000.0) + 5) / 10.0);

            }

            // The -1 sentinel skips both scalings, so getVol can snap it onto the Auto entry.
            if (iVol >= 0)
                iVol = iVol * 100;
            return iVol;
        }

        /// <summary>
        /// Reports whether the table entry at pos is in the alert range for table kind Vtype, using
        /// strict bounds for FSB and "at or above" elsewhere. pos must be a valid index, and -1
        /// Auto entries never alert.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isAlertLevel = false;
            switch (Vtype)
            {
                case (int)Mainboard.VOLTFREQTYPE.iFSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        isAlertLevel = true;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol1:
                    // On CPU names containing "KabyLake" the VCCIN table holds core voltages, so
                    // the limit drops to 130000 from 230000.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        if (vt.Vol1[pos] >= 1300 * 100)
                            isAlertLevel = true;
                    }
                    else
                    {
                        if (vt.Vol1[pos] >= 2300 * 100)
                            isAlertLevel = true;
                    }
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper )
                        isAlertLevel = true;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol3:
                    // On CPU names containing "SkyLake" the Vol3 limit is Vol3_Upper (120000);
                    // elsewhere it is 131000.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper )
                            isAlertLevel = true;
                    }
                    else
                    {
                        if (vt.Vol3[pos] >= 1310 * 100)
                            isAlertLevel = true;
                    }
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        isAlertLevel = true;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        isAlertLevel = true;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        isAlertLevel = true;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        isAlertLevel = true;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        isAlertLevel = true;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol3:
                    if (vt.DDRRef3[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        isAlertLevel = true;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        isAlertLevel = true;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        isAlertLevel = true;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol6:
                    // On CPU names containing "SkyLake" this table holds a DRAM reference from the
                    // DDRRef3 layout, so the limit is 65000 instead of RefVol6_Upper.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef6[pos] >= 650 * 100)
                            isAlertLevel = true;
                    }
                    else
                    {
                        if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                            isAlertLevel = true;
                    }
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol7:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef7[pos] >= 650 * 100)
                            isAlertLevel = true;
                    }
                    else
                    {
                        if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                            isAlertLevel = true;
                    }
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        isAlertLevel = true;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol9:
                    if (vt.DDRRef9[pos] >= (int)VOLTAGE_THRESHOLD.RefVol9_Upper)
                        isAlertLevel = true;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol10:
                    if (vt.DDRRef10[pos] >= (int)VOLTAGE_THRESHOLD.RefVol10_Upper)
                        isAlertLevel = true;
                    break;
                // iVolOffset1 and iVolOffset2 share VolOffset2 and its 5000 limit, which is entry
                // 50.
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset1:
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        isAlertLevel = true;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        isAlertLevel = true;
                    break;
                // Offsets 4 to 6 are all checked against VolOffset4 and 20000, which is entry 200.
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset4:
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset5:
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        isAlertLevel = true;
                    break;
            }
            
            return isAlertLevel;
        }

        /// <summary>
        /// Returns through minIndex and maxIndex the index range that stays below the alert limit.
        /// The upper bound is the entry GetVoltageDiscount ranks first against the limit. A lower
        /// limit of 0 leaves minIndex at 0.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strTmp;
            int iTmp;
            switch (Vtype)
            {
                case (int)Mainboard.VOLTFREQTYPE.iFSB:
                    // IndexOf needs an exact float match. If 97.0f or 103.0f is not in the table,
                    // the bounds fall back to the first and last entries.
                    minIndex = vt.FSB.IndexOf(97.0f) > -1 ? vt.FSB.IndexOf(97.0f) : 0;
                    maxIndex = vt.FSB.IndexOf(103.0f) > -1 ? vt.FSB.IndexOf(103.0f) : (vt.FSB.Count - 1);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol1:
                    int uVolUpper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 1300 * 100 : 2300 * 100;
                    int uVolLower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (int)VOLTAGE_THRESHOLD.Vol1_Lower : (int)0;
                    if (uVolUpper != 999999)
                    {
                        // The chosen entry makes a round trip through string and double before
                        // IndexOf. With the non-"KabyLake" 500 step, 230000 is found at index 220.
                        strTmp = vt.Vol1.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First().ToString();

                        iTmp = (int)Convert.ToDouble(strTmp);

                        maxIndex = vt.Vol1.IndexOf(iTmp) > -1 ? vt.Vol1.IndexOf(iTmp) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    // uVolLower is 0 on both CPU branches, so minIndex ends at 0.
                    if (uVolLower != 0)
                    {
                        iTmp = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(uVolLower, p)).First();

                        minIndex = vt.Vol1.IndexOf(iTmp) > -1 ? vt.Vol1.IndexOf(iTmp) : 0;
                    }
                    else
                    {
                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol2:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.Vol2_Upper ;
                    uVolLower = 0;

                    // With vt.Vol2 at -1 plus 80000 + 100*n, the 130000 limit is index 501 if
                    // GetVoltageDiscount ranks the exact entry first.
                    iTmp = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();


                    maxIndex = vt.Vol2.IndexOf(iTmp) > -1 ? vt.Vol2.IndexOf(iTmp) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol3:
                    // The upper limit is 131000 on "KabyLake" names and Vol3_Upper (120000)
                    // otherwise. Both lower limits are 0.
                    uVolUpper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 1310 * 100 : (int)VOLTAGE_THRESHOLD.Vol3_Upper;
                    uVolLower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (int)VOLTAGE_THRESHOLD.Vol3_Lower : (int)VOLTAGE_THRESHOLD.Vol2_Lower;

                    if (uVolUpper != 999999)
                    {
                        iTmp = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                        maxIndex = vt.Vol3.IndexOf(iTmp) > -1 ? vt.Vol3.IndexOf(iTmp) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    if (uVolLower != 0)
                    {
                        iTmp = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(uVolLower, p)).First();

                        minIndex = vt.Vol3.IndexOf(iTmp) > -1 ? vt.Vol3.IndexOf(iTmp) : 0;
                    }
                    else
                    {
                        minIndex = 0;
                    }

                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol4:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.Vol4_Upper ;
                    uVolLower = 0;

                    iTmp = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();


                    maxIndex = vt.Vol4.IndexOf(iTmp) > -1 ? vt.Vol4.IndexOf(iTmp) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol5:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.Vol5_Upper ;
                    uVolLower = 0;


                    iTmp = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.Vol5.IndexOf(iTmp) > -1 ? vt.Vol5.IndexOf(iTmp) : 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol6:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.Vol6_Upper;
                    uVolLower = 0;


                    iTmp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.Vol6.IndexOf(iTmp) > -1 ? vt.Vol6.IndexOf(iTmp) : 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.RefVol_Upper ;
                    uVolLower = 0;

                    iTmp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.DDRRef.IndexOf(iTmp) > -1 ? vt.DDRRef.IndexOf(iTmp) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol2:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.RefVol2_Upper ;
                    uVolLower = 0;


                    iTmp = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.DDRRef2.IndexOf(iTmp) > -1 ? vt.DDRRef2.IndexOf(iTmp) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol3:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.RefVol3_Upper ;
                    uVolLower = 0;


                    // 65000 is an exact entry at index 106 (code 138) in the DDRRef3 layout.
                    iTmp = (int)vt.DDRRef3.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.DDRRef3.IndexOf(iTmp) > -1 ? vt.DDRRef3.IndexOf(iTmp) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol4:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.RefVol4_Upper ;
                    uVolLower = 0;


                    iTmp = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.DDRRef4.IndexOf(iTmp) > -1 ? vt.DDRRef4.IndexOf(iTmp) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol5:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.RefVol5_Upper ;
                    uVolLower = 0;

                    iTmp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.DDRRef5.IndexOf(iTmp) > -1 ? vt.DDRRef5.IndexOf(iTmp) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol6:
                    // On CPU names containing "SkyLake" the limit is 65000, matching the
                    // DDRRef3-style layout that buildRefVolTable6 builds there. Elsewhere it is
                    // RefVol6_Upper.
                    uVolUpper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 650 * 100 : (int)VOLTAGE_THRESHOLD.RefVol6_Upper ;
                    uVolLower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol6_Lower : (int)0;
                    if (uVolUpper != 999999)
                    {
                        iTmp = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                        maxIndex = vt.DDRRef6.IndexOf(iTmp) > -1 ? vt.DDRRef6.IndexOf(iTmp) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    if (uVolLower != 0)
                    {
                        iTmp = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(uVolLower, p)).First();

                        minIndex = vt.DDRRef6.IndexOf(iTmp) > -1 ? vt.DDRRef6.IndexOf(iTmp) : 0;
                    }
                    else
                    {
                        minIndex = 0;
                    }
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol7:
                    uVolUpper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 650 * 100 : (int)VOLTAGE_THRESHOLD.RefVol7_Upper ;
                    uVolLower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol7_Lower : (int)0;
                    if (uVolUpper != 999999)
                    {
                        iTmp = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                        maxIndex = vt.DDRRef7.IndexOf(iTmp) > -1 ? vt.DDRRef7.IndexOf(iTmp) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    if (uVolLower != 0)
                    {
                        iTmp = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(uVolLower, p)).First();

                        minIndex = vt.DDRRef7.IndexOf(iTmp) > -1 ? vt.DDRRef7.IndexOf(iTmp) : 0;
                    }
                    else
                    {
                        minIndex = 0;
                    }
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol8:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.RefVol8_Upper;
                    uVolLower = 0;

                    iTmp = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.DDRRef8.IndexOf(iTmp) > -1 ? vt.DDRRef8.IndexOf(iTmp) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol9:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.RefVol9_Upper ;
                    uVolLower = 0;

                    iTmp = (int)vt.DDRRef9.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.DDRRef9.IndexOf(iTmp) > -1 ? vt.DDRRef9.IndexOf(iTmp) : 0;
                    minIndex = 0;

                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol10:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.RefVol10_Upper ;
                    uVolLower = 0;

                    iTmp = (int)vt.DDRRef10.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.DDRRef10.IndexOf(iTmp) > -1 ? vt.DDRRef10.IndexOf(iTmp) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset1:
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset2:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.VolOffset1_Upper ;
                    uVolLower = 0;

                    iTmp = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    // The offset cases fall back to the last index, unlike the voltage cases,
                    // which fall back to 0. VolOffset1_Upper 5000 is entry 50.
                    maxIndex = vt.VolOffset1.IndexOf(iTmp) > -1 ? vt.VolOffset1.IndexOf(iTmp) : vt.VolOffset1.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset3:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.VolOffset3_Upper;
                    uVolLower = 0;

                    iTmp = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    maxIndex = vt.VolOffset3.IndexOf(iTmp) > -1 ? vt.VolOffset3.IndexOf(iTmp) : vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset4:
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset5:
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset6:
                    uVolUpper = (int)VOLTAGE_THRESHOLD.VolOffset4_Upper ;
                    uVolLower = 0;

                    iTmp = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(uVolUpper, p)).First();

                    // The shared 20000 limit is entry 200 of the 0..99000 offset layout.
                    maxIndex = vt.VolOffset4.IndexOf(iTmp) > -1 ? vt.VolOffset4.IndexOf(iTmp) : vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
            }
            
        }

        /// <summary>
        /// Builds the VCCIN table used when the CPU name contains "KabyLake": -1 for Auto, then
        /// 60000 up to 210000 in steps of the regulator's resolution.
        /// </summary>
        private void buildCoreTable()
        {
            byte registerVal1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)0x58);


            // The same step flag that getVol and setVol read, so the table steps match the
            // register's decode.
            registerVal1 = (byte)((registerVal1 & (int)COMMONFR.Bit1) >> 1);

            // The 500 step yields 301 voltages and the 1000 step yields 151. Both divide 150000,
            // so the loop reaches iMaxVol exactly and ends.
            int iIncNum = registerVal1 == 0 ? 500 : 1000;
            long iVol = 0;
            long iMaxVol = 210000;
            long iMinVol = (long)(0.6 * 100.0 * 1000.0);
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                iVol = iMinVol + (iIncNum * (i));
                vt.Vol1.Add(iVol);
                i++;
            } while (iVol != iMaxVol);
        }

        /// <summary>
        /// Builds the VCCIN table used on CPU names without "KabyLake": 120000 up to 304000 with no
        /// Auto entry. getVolDefault relies on that when it looks up 190000.
        /// </summary>
        private void buildSVIDTable()
        {
            byte registerVal1;
            registerVal1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)0x58);
            registerVal1 = (byte)((registerVal1 & (int)COMMONFR.Bit1) >> 1);

            int iIncNum = registerVal1 == 0 ? 500 : 1000;
            long iVol = 0;
            long iMaxVol = 304000;
            long iMinVol = (long)(1.2 * 100.0 * 1000.0);
            int i = 0;
            // The 500 step gives 369 entries and the 1000 step gives 185. The loop exits only when
            // it hits 304000 exactly, which both steps do.
            do
            {
                iVol = iMinVol + (iIncNum * (i));
                vt.Vol1.Add(iVol);
                i++;
            } while (iVol != iMaxVol);
        }

        /// <summary>
        /// Fills vt.Vol1ToSMBVal and VCCIN in step, so one index links a mailbox code to its
        /// voltage for getVol.
        /// </summary>
        private void buidSVIDMailboxTable()
        {
            // Codes run 1229..3112 over 1884 entries. Integer division spreads 120000..304000
            // across them, so index 1883 is exactly 304000 and index 614 is 179997.
            int rank1B = 1229;
            long defaultVcore = (long)(1.20f * 100.0 * 1000.0);
            //VCCIN voltage to other voltage value
            for (long i = 0; i <= 1883; i++)
            {
                vt.Vol1ToSMBVal.Add((int)(rank1B + i));
                VCCIN.Add((long)(defaultVcore + Math.Abs(i * (304000 - defaultVcore) / 1883)));
            }
        }

        /// <summary>
        /// The CPU name picks the table layout. The mailbox pairs are built only on CPU names
        /// without "KabyLake", which is also where getVol uses them.
        /// </summary>
        private void buildVolTable1()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                buildCoreTable();
            else
            {
                buildSVIDTable();
                buidSVIDMailboxTable();
            }
        }

        private void buildVolTable2()
        {
            // On "KabyLake" names SystemInfor gives this item an empty label and no table is
            // built.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
            {
                return;
            }
            long maxIndex = 1300;
            long minIndex = 0;


            long maxVol = (long)(2.10 * 100.0 * 1000.0);
            long minVol = (long)(0.8 * 100.0 * 1000.0);

            // -1 in both lists keeps index 0 as Auto and keeps the code list aligned with the
            // voltages.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (long i = minIndex; i <= maxIndex; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                // 130000 / 1300 divides exactly, so entry n+1 is 80000 + 100*n, from 80000 to
                // 210000.
                vt.Vol2.Add((long)(minVol + Math.Abs(i * (maxVol - minVol) / maxIndex)));
            }
        }

        private void buildVolTable3()
        {
            long maxIndex;
            long minIndex;
            long maxVol;
            long minVol;

            // On "KabyLake" names the table follows the ST_V6 register's two code runs instead of
            // mailbox steps.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
            {
                maxIndex = 168;
                minIndex = 129;
                maxVol = (long)(0.6 * 100.0 * 1000.0);
                minVol = (long)(0.99 * 100.0 * 1000.0);

                for (long i = maxIndex; i >= minIndex; i--)
                {
                    vt.Vol3ToSMBVal.Add((int)i);
                    // Codes 168 down to 129 map to 60000 + (168 - code)*1000, so 168 is 0.60 V and
                    // 129 is 0.99 V.
                    vt.Vol3.Add((long)(maxVol + Math.Abs((i - maxIndex) * (minVol - maxVol) / (minIndex - maxIndex))));
                }

                maxIndex = 100;
                minIndex = 0;
                maxVol = (long)(1.0 * 100.0 * 1000.0);
                minVol = (long)(2.0 * 100.0 * 1000.0);

                for (long i = minIndex; i <= maxIndex; i++)
                {
                    vt.Vol3ToSMBVal.Add((int)i);
                    // Codes 0..100 map to 100000 + 1000*code, from 1.00 V to 2.00 V. Codes
                    // 101..128 and above 168 have no entry.
                    vt.Vol3.Add((long)(maxVol + Math.Abs((i) * (maxVol - minVol) / (maxIndex))));
                }
            }
            else
            {
                // Elsewhere the ring table has the same Auto-plus-mailbox layout as vt.Vol2.
                maxIndex = 1300;
                minIndex = 0;
                maxVol = (long)(2.10 * 100.0 * 1000.0);
                minVol = (long)(0.8 * 100.0 * 1000.0);

                vt.Vol3.Add(-1);
                vt.Vol3ToSMBVal.Add(-1);
                for (long i = minIndex; i <= maxIndex; i++)
                {
                    vt.Vol3ToSMBVal.Add((int)i);
                    vt.Vol3.Add((long)(minVol + Math.Abs(i * (maxVol - minVol) / maxIndex)));
                }
            }
        }

        private void buildVolTable4()
        {
            byte registerVal1;
            // The IO rail's step flag is masked from register 0x58 without a shift, matching the
            // reads in getVol and setVol.
            registerVal1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)0x58);
            registerVal1 = (byte)(registerVal1 & (int)COMMONFR.Bit0);

            int iIncNum = registerVal1 == 0 ? 500 : 1000;
            long iVol = 0;
            // From 80000 up to 200000 after the Auto entry. The 500 step gives 241 voltages and
            // the 1000 step gives 121.
            long iMaxVol = (long)((1.0 + 1.0) * 100.0 * 1000.0);
            long iMinVol = (long)(0.8 * 100.0 * 1000.0);
            int i = 0;
            vt.Vol4.Add(-1);
            do
            {
                iVol = iMinVol + (iIncNum * (i));
                vt.Vol4.Add(iVol);
                i++;
            } while (iVol != iMaxVol);
        }

        private void buildVolTable5()
        {
            // On "KabyLake" names no CH_A/B table is built; SystemInfor gives the item no label
            // there.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            long iVol = 0;
            long iMaxVol = (long)((0.6 + 1.4) * 100.0 * 1000.0);
            long iMinVol = (long)(0.6 * 100.0 * 1000.0);
            int i = 0;
            // Entries start at 60000 and rise by 1000 until the loop reaches iMaxVol exactly.
            // There is no Auto entry, so getVolDefault finds 120000 at index 60.
            do
            {
                iVol = iMinVol + (1000 * (i));
                vt.Vol5.Add(iVol);
                i++;
            } while (iVol != iMaxVol);
        }

        /// <summary>
        /// Same layout as buildVolTable5, without the CPU-name check.
        /// </summary>
        private void buildVolTable6()
        {
            long iVol = 0;
            long iMaxVol = (long)((0.6 + 1.4) * 100.0 * 1000.0);
            long iMinVol = (long)(0.6 * 100.0 * 1000.0);
            int i = 0;
            do
            {
                iVol = iMinVol + (1000 * (i));
                vt.Vol6.Add(iVol);
                i++;
            } while (iVol != iMaxVol);
        }

        private void buildVolOffsetTable1()
        {
            // The bound 0.99 * 1000 is 990.0, so the loop runs 991 times. Code i pairs with offset
            // i*100, from 0 to 99000.
            for (int i = 0; i <= 0.99 * 1000; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Same 991-entry layout as buildVolOffsetTable1; the next four builders repeat it for
        /// their own lists.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 0.99 * 1000; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 0.99 * 1000; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 0.99 * 1000; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 0.99 * 1000; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 0.99 * 1000; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Builds the table for one Mainboard.VOLTFREQTYPE kind. The constructor calls it once per
        /// integer concurrently, and each case appends only to its own vt list, apart from the
        /// shared fan lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Mainboard.VOLTFREQTYPE.iGT_Ratio:
                    // The ratio tables are built only when still empty, so a list already filled
                    // elsewhere is not appended twice.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRing_Ratio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iCPU_Ratio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iFSB:
                    // The FSB table has no emptiness check and is rebuilt on every call with this
                    // kind.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol1:
                    // Voltage tables are built only for items SystemInfor labels, so a table whose
                    // label is empty for the current CPU name stays empty.
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol1) != "")
                        buildVolTable1();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol2:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol2) != "")
                        buildVolTable2();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol3:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol3) != "")
                        buildVolTable3();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol4:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol4) != "")
                        buildVolTable4();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol5:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol5) != "")
                        buildVolTable5();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol6:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol6) != "")
                        buildVolTable6();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol) != "")
                        buildRefVolTable();
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol2:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol2) != "")
                        buildRefVolTable2();
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol3:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol3) != "")
                        buildRefVolTable3();
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol4:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol4) != "")
                        buildRefVolTable4();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol5:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol5) != "")
                        buildRefVolTable5();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol6:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol6) != "")
                        buildRefVolTable6();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol7:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol7) != "")
                        buildRefVolTable7();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol8:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol8) != "")
                        buildRefVolTable8();
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol9:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol9) != "")
                        buildRefVolTable9();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol10:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol10) != "")
                        buildRefVolTable10();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset1:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset2:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset3:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset4:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset5:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset6:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iCPU_FAN_T:
                    string strTmp;
                    // Fifty threshold labels from "100 rpm" to "5000 rpm" in steps of 100;
                    // getVolCount copies them for CPU_Fan_Threshold.
                    for (int i = 1; i <= 50; i++)
                    {
                        strTmp = string.Format("{0}{1}", i * 100, " rpm");
                        csFanThreshold.Add(strTmp);
                    }

                    break;

                // Each of these two kinds appends the same four duty labels to csFanCtl.
                case (int)Mainboard.VOLTFREQTYPE.iCPU_FAN_C:
                case (int)Mainboard.VOLTFREQTYPE.iPUMP_FAN_C:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Builds the DRAM VPP CH_A/B table from two register code runs, returning without entries
        /// on CPU names containing "KabyLake".
        /// </summary>
        private void buildRefVolTable()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            long maxIndex = 254;
            long minIndex = 129;

            long maxVol = 124000;
            long minVol = 249000;

            for (long i = maxIndex; i >= minIndex; i--)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                // Codes 254 down to 129 (126 entries) map to 124000 + (254 - code)*1000, so 254 is
                // 1.24 V and 129 is 2.49 V.
                vt.DDRRef.Add((long)(maxVol + Math.Abs((i - maxIndex) * (minVol - maxVol) / (minIndex - maxIndex))));
            }

            maxIndex = 127;
            minIndex = 0;

            maxVol = 377000;
            minVol = 250000;

            for (long i = minIndex; i <= maxIndex; i++)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                // Codes 0..127 map to 250000 + 1000*code, from 2.50 V to 3.77 V. Code 128 and code
                // 255 have no entry.
                vt.DDRRef.Add((long)(minVol + Math.Abs((i) * (maxVol - minVol) / (maxIndex - minIndex))));
            }
        }

        /// <summary>
        /// Same two-run layout as buildRefVolTable, built regardless of CPU name.
        /// </summary>
        private void buildRefVolTable2()
        {
            long maxIndex = 254;
            long minIndex = 129;

            long maxVol = 124000;
            long minVol = 249000;

            for (long i = maxIndex; i >= minIndex; i--)
            {
                vt.DDRRef2ToSMBVal.Add((int)i);
                vt.DDRRef2.Add((long)(maxVol + Math.Abs((i - maxIndex) * (minVol - maxVol) / (minIndex - maxIndex))));
            }

            maxIndex = 127;
            minIndex = 0;

            maxVol = 377000;
            minVol = 250000;

            for (long i = minIndex; i <= maxIndex; i++)
            {
                vt.DDRRef2ToSMBVal.Add((int)i);
                vt.DDRRef2.Add((long)(minVol + Math.Abs((i) * (maxVol - minVol) / (maxIndex - minIndex))));
            }
        }

        /// <summary>
        /// Builds the DRAM VREF table. Codes are stored after a cast to byte, and there is no Auto
        /// entry.
        /// </summary>
        private void buildRefVolTable3()
        {
            int addIndex = 500;

            int maxIndex = 96;
            for (long i = maxIndex; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                // Codes 96 down to 0 map to 12000 + (96 - code)*500, so 96 is 0.12 V and 0 is 0.60
                // V.
                vt.DDRRef3.Add(12000 + ((96 - i) * addIndex));
            }

            maxIndex = 255;
            for (long i = 129; i <= maxIndex; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                // Codes 129..255 map to 60500 + (code - 129)*500, up to 123500. Codes 97..128 have
                // no entry, so reading one in getVol leaves the cache unchanged.
                vt.DDRRef3.Add(60500 + ((i - 129) * addIndex));
            }
        }

        /// <summary>
        /// Same layout as buildRefVolTable3 for the CH_D/CH_B reference.
        /// </summary>
        private void buildRefVolTable4()
        {
            int addIndex = 500;

            int maxIndex = 96;
            for (long i = maxIndex; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(12000 + ((96 - i) * addIndex));
            }

            maxIndex = 255;
            for (long i = 129; i <= maxIndex; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(60500 + ((i - 129) * addIndex));
            }
        }

        private void buildRefVolTable5()
        {
            long maxIndex = 1300;
            long minIndex = 0;
            long maxVol = (long)(2.10 * 100.0 * 1000.0);
            long minVol = (long)(0.8 * 100.0 * 1000.0);
            // Starts with the Auto entry, then follows the vt.Vol2 mailbox layout of 80000 +
            // 100*n.
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);

            for (long i = minIndex; i <= maxIndex; i++)
            {
                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add((long)(minVol + Math.Abs(i * (maxVol - minVol) / maxIndex)));
            }
        }

        private void buildRefVolTable6()
        {
            long maxIndex;
            long minIndex;
            long maxVol;
            long minVol;

            // On "SkyLake" names this item is a DRAM VREF and reuses the DDRRef3 layout. setVol
            // therefore takes codes from DDRRef3ToSMBVal for it at the same index.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int addIndex = 500;

                maxIndex = 96;
                for (long i = maxIndex; i >= 0; i--)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(12000 + ((96 - i) * addIndex));
                }

                maxIndex = 255;
                for (long i = 129; i <= maxIndex; i++)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(60500 + ((i - 129) * addIndex));
                }
            }
            else
            {
                maxIndex = 168;
                minIndex = 129;

                maxVol = (long)(0.6 * 100.0 * 1000.0);
                minVol = (long)(0.99 * 100.0 * 1000.0);

                for (long i = maxIndex; i >= minIndex; i--)
                {
                    vt.DDRRef6ToSMBVal.Add((int)i);
                    // Elsewhere it has the same two runs as the "KabyLake" ring table: codes
                    // 168..129 for 0.60–0.99 V and 0..100 for 1.00–2.00 V.
                    vt.DDRRef6.Add(maxVol + Math.Abs((i - maxIndex) * (minVol - maxVol) / (minIndex - maxIndex)));
                }

                maxIndex = 100;
                minIndex = 0;
                maxVol = (long)(1.0 * 100.0 * 1000.0);
                minVol = (long)(2.0 * 100.0 * 1000.0);

                for (long i = minIndex; i <= maxIndex; i++)
                {
                    vt.DDRRef6ToSMBVal.Add((int)i);
                    vt.DDRRef6.Add(maxVol + Math.Abs((i) * (maxVol - minVol) / (maxIndex)));
                }
            }
        }

        private void buildRefVolTable7()
        {
            long maxIndex;
            long minIndex;
            long maxVol;
            long minVol;

            // The "SkyLake" branch mirrors buildRefVolTable6 and matches setVol's use of
            // DDRRef4ToSMBVal there.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int addIndex = 500;

                maxIndex = 96;
                for (long i = maxIndex; i >= 0; i--)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(12000 + ((96 - i) * addIndex));
                }

                maxIndex = 255;
                for (long i = 129; i <= maxIndex; i++)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(60500 + ((i - 129) * addIndex));
                }
            }
            else
            {
                maxIndex = 188;
                minIndex = 129;

                maxVol = (long)(0.6 * 100.0 * 1000.0);
                minVol = (long)(1.19 * 100.0 * 1000.0);

                for (long i = maxIndex; i >= minIndex; i--)
                {
                    vt.DDRRef7ToSMBVal.Add((int)i);
                    // Codes 188 down to 129 (60 entries) map to 60000 + (188 - code)*1000, so 188
                    // is 0.60 V and 129 is 1.19 V.
                    vt.DDRRef7.Add(maxVol + Math.Abs((i - maxIndex) * (minVol - maxVol) / (minIndex - maxIndex)));
                }

                maxIndex = 80;
                minIndex = 0;
                maxVol = (long)(1.20 * 100.0 * 1000.0);
                minVol = (long)(2.0 * 100.0 * 1000.0);

                for (long i = minIndex; i <= maxIndex; i++)
                {
                    vt.DDRRef7ToSMBVal.Add((int)i);
                    // Codes 0..80 map to 120000 + 1000*code, from 1.20 V to 2.00 V, so code 0 at
                    // index 60 is 1.20 V.
                    vt.DDRRef7.Add(maxVol + Math.Abs((i) * (maxVol - minVol) / (maxIndex)));
                }
            }
        }

        private void buildRefVolTable8()
        {
            byte registerVal1;

            // The SA rail's step flag, taken from register 0x58 of the REFVOL8 device the same way
            // getVol and setVol take it.
            registerVal1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)0x58);
            registerVal1 = (byte)((registerVal1 & (int)COMMONFR.Bit1) >> 1);


            int iIncNum = registerVal1 == 0 ? 500 : 1000;
            long iVol = 0;
            long iMaxVol = 200000;
            long iMinVol = (long)(0.8 * 100.0 * 1000.0);
            int i = 0;
            // Auto first, then 80000 up to 200000 in 500 or 1000 steps.
            vt.DDRRef8.Add(-1);
            do
            {
                iVol = iMinVol + (iIncNum * (i));

                vt.DDRRef8.Add(iVol);
                i++;
            } while (iVol != iMaxVol);
        }

        private void buildRefVolTable9()
        {
            // On "SkyLake" names no ST table is built, matching SystemInfor's empty label for that
            // item there.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                return;
            long maxIndex = 168;
            long minIndex = 129;

            long maxVol = (long)(0.6 * 100.0 * 1000.0);
            long minVol = (long)(0.99 * 100.0 * 1000.0);

            // The same two runs as the "KabyLake" ring table, keyed by the REFVOL9 register byte.
            for (long i = maxIndex; i >= minIndex; i--)
            {
                vt.DDRRef9ToSMBVal.Add((int)i);
                vt.DDRRef9.Add((long)(maxVol + Math.Abs((i - maxIndex) * (minVol - maxVol) / (minIndex - maxIndex))));
            }

            maxIndex = 100;
            minIndex = 0;
            maxVol = (long)(1.0 * 100.0 * 1000.0);
            minVol = (long)(2.0 * 100.0 * 1000.0);

            for (long i = minIndex; i <= maxIndex; i++)
            {
                vt.DDRRef9ToSMBVal.Add((int)i);
                vt.DDRRef9.Add((long)(maxVol + Math.Abs((i) * (maxVol - minVol) / (maxIndex))));
            }
        }

        private void buildRefVolTable10()
        {
            int maxIndex = 40;
            int minIndex = 1;

            long maxVol = (long)(0.6 * 100.0 * 1000.0);
            long minVol = (long)(0.99 * 100.0 * 1000.0);

            for (long i = maxIndex; i >= minIndex; i--)
            {
                vt.DDRRef10ToSMBVal.Add((int)i);
                // Codes 40 down to 1 map to 60000 + (40 - code)*1000, from 0.60 V to 0.99 V. Code
                // 0 is absent, which is why getVol rereads a zero byte as 0x80.
                vt.DDRRef10.Add((long)(maxVol + Math.Abs((i - maxIndex) * (minVol - maxVol) / (minIndex - maxIndex))));
            }

            maxIndex = 228;
            minIndex = 128;
            maxVol = (long)(1.0 * 100.0 * 1000.0);
            minVol = (long)(2.0 * 100.0 * 1000.0);

            for (long i = 128; i <= maxIndex; i++)
            {
                vt.DDRRef10ToSMBVal.Add((int)i);
                // Codes 128..228 map to 100000 + 1000*(code - 128), so 0x80 is 1.00 V and 228 is
                // 2.00 V.
                vt.DDRRef10.Add((long)(maxVol + Math.Abs((i - minIndex) * (maxVol - minVol) / (maxIndex - minIndex))));
            }
        }

        /// <summary>
        /// Applies table entry pos of the item selected by Vol, a Mainboard.VOLTFREQTYPE value. pos
        /// must index the item's table; an out-of-range pos throws from the list indexer. Most
        /// items are written only when SystemInfor labels them.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            byte registerTmp, tmp, registerVal4;
            bool tBit;
            switch (Vol)
            {
                case (int)Mainboard.VOLTFREQTYPE.iRing_Ratio:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRing_Ratio) != "")
                        setRingMutilper((int)vt.RingRatio[pos]);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol1:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol1) != "")
                    {
                        // On "SkyLake" names the mailbox SVID write happens first, and the
                        // register write below still runs.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            setSVIDVol((int)vt.Vol1[pos]);

                        byte intVID_DEC = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
                        intVID_DEC = (byte)((intVID_DEC & (int)COMMONFR.Bit1) >> 1);

                        int iVOLTAGE2SMB = (int)vt.Vol1[pos];
                        // Positive voltages are encoded into a code byte and a flag. The -1 Auto
                        // entry takes the else branch, which writes code 0 and clears the flag;
                        // getVol decodes 0 as Auto or the SVID path.
                        if (iVOLTAGE2SMB > 0)
                        {
                            tBit = false;
                            // The /100 turns table units into the scale of getVol's decode, where
                            // one code step is 10 (fine) or 20 (coarse).
                            iVOLTAGE2SMB = iVOLTAGE2SMB / 100;

                            registerTmp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2);
                            tmp = 0;
                            if (intVID_DEC == 0)
                            {
                                // Fine step: an odd value means a half step. 180500 becomes 1805,
                                // the Bit7 mask is set, and 1800/10 = 180 is written. getVol
                                // decodes (180*10 + 5)*100 = 180500 when the flag reads back as 1.
                                tBit = (iVOLTAGE2SMB % 2) == 1;

                                if (tBit == true)
                                {
                                    iVOLTAGE2SMB = iVOLTAGE2SMB - 5;
                                    registerTmp = (byte)(registerTmp | (int)COMMONFR.Bit7);
                                }
                                else
                                    registerTmp = (byte)(registerTmp & (~(int)COMMONFR.Bit7));

                                // The code byte is capped at 255.
                                tmp = (byte)Math.Min(iVOLTAGE2SMB / 10, 255);


                            }
                            else
                            {
                                // Coarse step: a remainder of 10 modulo 20 means a half step.
                                // 181000 becomes 1810, the flag is set, and 1800/20 = 90 is
                                // written.
                                tBit = (iVOLTAGE2SMB % 20) == 10;

                                if (tBit == true)
                                {
                                    iVOLTAGE2SMB = iVOLTAGE2SMB - 10;
                                    registerTmp = (byte)(registerTmp | (int)COMMONFR.Bit7);
                                }
                                else
                                    registerTmp = (byte)(registerTmp & (~(int)COMMONFR.Bit7));

                                tmp = (byte)(iVOLTAGE2SMB / 20);
                            }

                            // The code register is written before the flag register, and the flag
                            // register keeps its other bits as read.
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, tmp);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2, registerTmp);

                        }
                        else
                        {
                            // The Auto path clears only the Bit7 mask, so the other bits read from
                            // the flag register are kept.
                            registerVal4 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2);
                            registerVal4 = (byte)(registerVal4 & (~(int)COMMONFR.Bit7));

                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2, registerVal4);

                        }
                    }
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol2:
                    // The core voltage goes to the CPU mailbox through setVol1. The Auto entry -1
                    // is sent as code 0.
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol2) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol3:
                    // The register used depends on the CPU name.
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol3) != "")
                    {
                        // Outside KabyLake the voltage goes through the mailbox via setRingVol;
                        // KabyLake writes the register code from Vol3ToSMBVal directly.
                        if (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            setRingVol((int)vt.Vol3[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.ST_V6_SLV, (int)DEVICE_SLAVE_ADDRESS.ST_V6_PORT, (Int32)vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol4:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol4) != "")
                    {
                        // The IO rail's step flag, masked without a shift like in getVol.
                        registerVal4 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)0x58);
                        registerVal4 = (byte)(registerVal4 & (int)COMMONFR.Bit0);

                        int iVOLTAGE2SMB = (int)vt.Vol4[pos];

                        if (iVOLTAGE2SMB > 0)
                        {
                            // Removes the offset getVol added, 2000 on "SkyLake" names and 1000
                            // otherwise, so 96000 goes back to 95000 before encoding.
                            iVOLTAGE2SMB = iVOLTAGE2SMB - (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000);

                            tBit = false;
                            iVOLTAGE2SMB = iVOLTAGE2SMB / 100;
                            registerTmp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 1);
                            tmp = 0;

                            if (registerVal4 == 0)
                            {
                                // Same half-step rule as VCCIN but with the Bit6 mask: 95000
                                // becomes 950, which is even, so the flag is cleared and 95 is
                                // written.
                                tBit = (iVOLTAGE2SMB % 2) == 1;

                                if (tBit == true)
                                {
                                    iVOLTAGE2SMB = iVOLTAGE2SMB - 5;
                                    registerTmp = (byte)(registerTmp | (int)COMMONFR.Bit6);
                                }
                                else
                                    registerTmp = (byte)(registerTmp & (~(int)COMMONFR.Bit6));

                                tmp = (byte)(iVOLTAGE2SMB / 10);
                            }
                            else
                            {
                                tBit = (iVOLTAGE2SMB % 20) == 10;

                                if (tBit == true)
                                {
                                    iVOLTAGE2SMB = iVOLTAGE2SMB - 10;
                                    registerTmp = (byte)(registerTmp | (int)COMMONFR.Bit6);
                                }
                                else
                                    registerTmp = (byte)(registerTmp & (~(int)COMMONFR.Bit6));

                                tmp = (byte)(iVOLTAGE2SMB / 20);
                            }

                            // The code goes to 0xE4 and the flag byte to 0xE5, the register getVol
                            // reads.
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, tmp);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 1, registerTmp);
                        }
                        else
                        {
                            // Auto writes code 0, which getVol maps back to -1, and clears the
                            // Bit6 mask.
                            registerVal4 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 1);
                            registerVal4 = (byte)(registerVal4 & (~(int)COMMONFR.Bit6));

                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 1, registerVal4);

                        }

                    }
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol5:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol5) != "")
                    {
                        int tmpVol = 0;
                        // The current index comes back through tmpVol. Since getVol resets its
                        // pos1 to 0 first, a case that does not set it leaves the ramp starting
                        // from index 0.
                        getVol((int)Mainboard.VOLTFREQTYPE.iVol5, ref tmpVol, true);
                        // The DRAM rail is moved in steps of at most 5 table indices. vt.Vol5
                        // steps by 1000, so each write changes the setting by at most 0.05 V.
                        if (pos >= tmpVol)
                        {
                            do
                            {
                                // Ramping up from index 60 to 72 writes 65, 70 and then 72. If pos
                                // already equals the start, the do loop still writes once.
                                tmpVol = pos > (tmpVol + 5) ? tmpVol + 5 : pos;

                                // The written value is the table entry divided by 100, so 120000
                                // is sent as 1200. The write method depends on whether the CPU
                                // name contains "KabyLake".
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[tmpVol] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[tmpVol] / 100);
                            } while (pos != tmpVol);
                        }
                        else
                        {
                            do
                            {
                                // Ramping down from 72 to 60 writes 67, 62 and then 60.
                                tmpVol = pos < (tmpVol - 5) ? tmpVol - 5 : pos;
                                
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[tmpVol] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[tmpVol] / 100);
                            } while (pos != tmpVol);
                        }
                    }
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol6:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVol6) != "")
                    {
                        int tmpVol = 0;
                        // Same five-index ramp as CH_A/B, on the VOL6 address.
                        getVol((int)Mainboard.VOLTFREQTYPE.iVol6, ref tmpVol, true);
                        if (pos >= tmpVol)
                        {
                            do
                            {
                                tmpVol = pos > (tmpVol + 5) ? tmpVol + 5 : pos;
                                
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[tmpVol] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[tmpVol] / 100);
                            } while (pos != tmpVol);
                        }
                        else
                        {
                            do
                            {
                                tmpVol = pos < (tmpVol - 5) ? tmpVol - 5 : pos;
                                
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[tmpVol] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[tmpVol] / 100);
                            } while (pos != tmpVol);
                        }
                    }
                    break;
     
         

                case (int)Mainboard.VOLTFREQTYPE.iRefVol:
                    // This GPIO call runs before the SystemInfor gate, so it happens even when the
                    // VPP write itself is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Codes come from DDRRef3ToSMBVal. The register is VREF_C on "KabyLake" names
                    // and REFVOL3 otherwise, mirroring getVol.
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol3) != "")
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);

                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol4:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol4) != "")
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol5:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol6:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol6) != "")
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);

                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol7:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol7) != "")
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);

                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol8:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol8) != "")
                    {
                        registerTmp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)0x58);
                        registerTmp = (byte)((registerTmp & (int)COMMONFR.Bit1) >> 1);

                        int iMV = (int)vt.DDRRef8[pos];
                        if (iMV > 0)
                        {
                            // Removes the 5000 or 3000 offset that getVol adds for this rail
                            // before encoding.
                            iMV = iMV - (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000);

                            tBit = false;
                            iMV = iMV / 100;
                            registerVal4 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT + 2);

                            tmp = 0;

                            if (registerTmp == 0)
                            {
                                // The same half-step encoding as VCCIN. 85000 - 3000 = 82000
                                // becomes 820, which is even, so the flag is cleared and 82 is
                                // written on the fine step.
                                tBit = (iMV % 2) == 1;

                                if (tBit == true)
                                {
                                    iMV = iMV - 5;
                                    registerVal4 = (byte)(registerVal4 | (int)COMMONFR.Bit7);
                                }
                                else
                                    registerVal4 = (byte)(registerVal4 & (~(int)COMMONFR.Bit7));

                                tmp = (byte)(iMV / 10);
                            }
                            else
                            {
                                tBit = (iMV % 20) == 10;

                                if (tBit == true)
                                {
                                    iMV = iMV - 10;
                                    registerVal4 = (byte)(registerVal4 | (int)COMMONFR.Bit7);
                                }
                                else
                                    registerVal4 = (byte)(registerVal4 & (~(int)COMMONFR.Bit7));

                                tmp = (byte)(iMV / 20);
                            }

                            // The code register is written before the flag register, as in the
                            // other rails.
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, tmp);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT + 2, registerVal4);

                        }
                        else
                        {
                            // Auto writes code 0, which getVol turns back into -1.
                            registerVal4 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT + 2);
                            registerVal4 = (byte)(registerVal4 & (~(int)COMMONFR.Bit7));

                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT + 2, registerVal4);

                        }
                    }
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol9:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol10:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iRefVol10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset1:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset1) != "")
                        setVolOffset((int)outport.OffsetVCCINAUXV_addr, (int)vt.VolOffset1[pos]);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset2:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset2) != "")
                        setVolOffset((int)outport.OffsetCOREv2_addr, (int)vt.VolOffset2[pos]);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset3:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset3) != "")
                        setVolOffset((int)outport.OffsetRINGv_addr, (int)vt.VolOffset3[pos]);
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset4:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset4) != "")
                        setVolOffset((int)outport.OffsetUNCOREv_addr, (int)vt.VolOffset4[pos]);
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVolOffset5:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset5) != "")
                        setVolOffset((int)outport.OffsetIOv_addr, (int)vt.VolOffset5[pos]);
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVolOffset6:
                    if (SystemInfor((int)Mainboard.VOLTFREQTYPE.iVolOffset6) != "")
                        setVolOffset((int)outport.OffsetST_addr, (int)vt.VolOffset6[pos]);

                    break;
            }
        }

        /// <summary>
        /// Despite its name, the argument is a voltage in table units, sent as mailbox item 0x11,
        /// sub-item 0. Negative values, such as the Auto -1, are sent as 0.
        /// </summary>
        public override void setVol1(int pos)
        {
            // Code = ((V*1024)/10000 + 5)/10 in integer steps, so 120000 gives 12288, then 12293,
            // then 1229. getVCoreOffset turns 1229 back into 120000.
            Class_MSICPUService.setMailBoxData((int)0x11, 0, ((pos < 0) ? 0 : (((pos * 1024) / 10000) + 5) / 10), false);
        }

        public override void setRingVol(int Vol)
        {
            // Same conversion as setVol1, on sub-item 2. 100000 becomes 1024.
            Class_MSICPUService.setMailBoxData((int)0x11, 2, ((Vol < 0) ? 0 : (((Vol * 1024) / 10000) + 5) / 10), false);
        }

        public override void setGTVol(int Vol)
        {
            // Same conversion on sub-item 1.
            Class_MSICPUService.setMailBoxData((int)0x11, 1, ((Vol < 0) ? 0 : (((Vol * 1024) / 10000) + 5) / 10), false);
        }

        /// <summary>
        /// Returns a label or flag string for an item ID, or "" when the board does not offer the
        /// item. Other methods test this string against "" to decide whether to build, read or
        /// write. C# rejects duplicate case constants, so every ID below is distinct.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string szSI = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.iIntelVendorID:
                    szSI = "Intel";
                    break;

                case (int)SYSTEMINFOR.iIMCVendorID:
                    szSI = sMB;
                    break;

                case (int)SYSTEMINFOR.iPCHLANVendorID:
                    szSI = "Intel";
                    break;

                case (int)SYSTEMINFOR.iInternalGraphicVendorID:
                    szSI = sMB;
                    break;

                case (int)SYSTEMINFOR.iSuperIOVender:
                    szSI = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.iSuperIODevice:
                    szSI = GetSuperIO();
                    break;

                case (int)VOLTFREQTYPE.iRing_Ratio:
                    // The ring ratio is offered only while CPU.LockMailBox() returns false.
                    szSI = (( CPU.LockMailBox()) ? "" : "Ring Ratio");
                    break;

                case (int)VOLTFREQTYPE.iCPU_Ratio:
                    // The CPU ratio is offered only when CPU.BoolKsku() returns true.
                    szSI = (( CPU.BoolKsku()) ? "CPU Ratio" : "");
                    break;

                case 2:
                    szSI = "1";
                    break;

                case (int)VOLTFREQTYPE.iCPU_FSB:
                    szSI = "Base Clock (MHz)";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iCPU_B_Clock:
                    szSI = "1";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVol1:
                    // The label changes with the CPU name because the same item reads a different
                    // rail on "KabyLake" names.
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "CPU Core voltage" : "VCCIN voltage";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVol2:
                    // An empty label on "KabyLake" names is what stops buildTable and getVol from
                    // touching the core mailbox item there.
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "CPU Core voltage";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVol3:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "ST V6 voltage" : "Ring voltage";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVol4:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "IO voltage" : "IO voltage";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVol5:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "DRAM CH_A/B (V)";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVol6:
                    szSI = "DRAM CH_C/D (V)";
                    break;

                case 16:
                    szSI = "DDR VREF";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "DRAM VPP CH_A/B (V)";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol2:
                    szSI = "DRAM VPP CH_C/D (V)";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol3:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "DRAM VREF CH_C (V)" : "DRAM VREF CH_A (V)";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol4:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "DRAM VREF CH_D (V)" : "DRAM VREF CH_B (V)";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol5:
                    // Always empty, so the GT table and the GT mailbox write are never enabled on
                    // this board.
                    szSI = "";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol6:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? "DRAM VREF CH_C (V)" : "PLL voltage";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol7:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? "DRAM VREF CH_D (V)" : "PLL OC voltage";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol8:
                    szSI = "SA voltage";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol9:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? "" : "ST voltage";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol10:
                    szSI = "PCH voltage";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVolOffset1:
                    szSI = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage offset";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVolOffset2:
                    szSI = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage offset";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVolOffset3:
                    // Offsets 3, 5 and 6 always have empty labels, so their tables are never built
                    // and setVol never writes them.
                    szSI = "";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVolOffset4:
                    szSI = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Uncore voltage offset";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVolOffset5:
                    szSI = "";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iVolOffset6:
                    szSI = "";
                    break;
                // The hardware-monitor IDs receive these labels in this order.
                case (int)Mainboard.COMMONFR.iHW_MB_CPU_VOLT:
                    szSI = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "VCCIN voltage";
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_VCCIN_VOLT:
                    szSI = "IO voltage";
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_IO_VOLT:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "DRAM CH_A/B voltage";
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_DRAM_AB_VOLT:
                    szSI = "DRAM CH_C/D voltage";
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_DRAM_CD_VOLT:
                    szSI = "SA voltage";
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_SA_VOLT:
                    szSI = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_RING_VOLT:
                    szSI = "";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iCPU_FAN_T:
                    szSI = "";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iCPU_FAN_C:
                    szSI = "CPU fan 1";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iPUMP_FAN_C:
                    szSI = "PUMP fan 1";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iSYS_FAN_C:
                    szSI = "SYS fan 1";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iSYS2_FAN_C:
                    szSI = "SYS fan 2";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iSYS3_FAN_C:
                    szSI = "SYS fan 3";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iSYS4_FAN_C:
                    szSI = "SYS fan 4";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iEXS_FAN_C:
                    szSI = "EXS fan 1";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iEXS2_FAN_C:
                    szSI = "EXS fan 2";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iEXS3_FAN_C:
                    szSI = "EXS fan 3";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iEXS4_FAN_C:
                    szSI = "EXS fan 4";
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iGT_OC_EN:
                    szSI = "1";
                    break;
                case 76:
                    szSI = "1";
                    break;
                case 77:
                    szSI = "1";
                    break;
                case 109:
                    szSI = "1";
                    break;
                // Temperature sensor IDs receive these labels in this order; getTemp reads only
                // sensors with a non-empty label.
                case (int)Mainboard.SYSTEMINFOR.iTSEN_CPU:
                    szSI = "CPU";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_CPU_T:
                    szSI = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_SYS:
                    szSI = "System";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_EXS:
                    szSI = "MOS";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_MOS:
                    szSI = "PCH";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_PCH:
                    szSI = "PCIE 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_PCIE1:
                    szSI = "PCIE 3";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_PCIE3:
                    szSI = "T SEN";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_M2_1:
                    szSI = "M.2 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_M2_2:
                    szSI = "M.2 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_M2_3:
                    szSI = "M.2 3";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIntelUsb3Vender:
                    szSI = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIntelUsb3Device:
                    szSI = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iNUVOAudioVender:
                    szSI = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iOpWorkOnOff:
                    // Bit 7 of the byte returned by get_NewBios decides the flag.
                    byte newCode = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    szSI = ((newCode >> 7) == 1) ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iOpWorkOnOff2:

                    byte newFlag = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 of get_NewFlag is tested after masking with 0x40, so 0x40 gives "1"
                    // and 0x3F gives "".
                    newFlag = (byte)(newFlag & 0x40);
                    szSI = ((newFlag >> 6) == 1) ? "1" : "";
                    break;
            }
            return szSI;
        }

        /// <summary>
        /// Returns the localized display name for an item, or "" where the item is hidden.
        /// Localized names come through WPF FindResource, which throws when a key is missing.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string szSI = "";
            switch (info)
            {
                case (int)Mainboard.VOLTFREQTYPE.iRing_Ratio:
                    // Hidden under the same LockMailBox condition that SystemInfor uses.
                    szSI = ((CPU.LockMailBox() == true) ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio"));
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol1:
                    // The resource key follows the same CPU-name test as SystemInfor, so the
                    // displayed name matches the rail being read.
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? (string)Application.Current.FindResource("m_CPUCore_V")
                        : (string)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol2:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol3:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? (string)Application.Current.FindResource("m_STV6_V")
                        : (string)Application.Current.FindResource("m_Ring_V");
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol4:
                    szSI = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol5:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? ""
                        : (string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVol6:
                    szSI = (string)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? ""
                        : (string)Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol2:
                    szSI = (string)Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol3:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? (string)Application.Current.FindResource("m_DRAMVREF_C_V") : (string)Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol4:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? (string)Application.Current.FindResource("m_DRAMVREF_D_V") : (string)Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol6:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? (string)Application.Current.FindResource("m_DRAMVREF_C_V") : (string)Application.Current.FindResource("m_PLL_V");
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol7:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? (string)Application.Current.FindResource("m_DRAMVREF_D_V") : (string)Application.Current.FindResource("m_PLLOC_V");
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol8:
                    szSI = (string)Application.Current.FindResource("m_SA_V");
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iRefVol9:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? "" : (string)Application.Current.FindResource("m_ST_V");
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iRefVol10:
                    szSI = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset1:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_CPUCore_V_O");
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset2:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_Ring_V_O");
                    break;
                case (int)Mainboard.VOLTFREQTYPE.iVolOffset4:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_UnCore_V_O");
                    break;

                case (int)Mainboard.COMMONFR.iHW_MB_CPU_VOLT:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_VCCIN_VOLT:
                    szSI = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_IO_VOLT:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_DRAM_AB_VOLT:
                    szSI = (string)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_DRAM_CD_VOLT:
                    szSI = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)Mainboard.COMMONFR.iHW_MB_SA_VOLT:
                    szSI = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_Ring_V");
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iCPU_FAN_C:
                    szSI = "CPU fan 1";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iPUMP_FAN_C:
                    szSI = "PUMP fan 1";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iSYS_FAN_C:
                    szSI = "SYS fan 1";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iSYS2_FAN_C:
                    szSI = "SYS fan 2";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iSYS3_FAN_C:
                    szSI = "SYS fan 3";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iSYS4_FAN_C:
                    szSI = "SYS fan 4";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iEXS_FAN_C:
                    szSI = "EXS fan 1";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iEXS2_FAN_C:
                    szSI = "EXS fan 2";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iEXS3_FAN_C:
                    szSI = "EXS fan 3";
                    break;

                case (int)Mainboard.VOLTFREQTYPE.iEXS4_FAN_C:
                    szSI = "EXS fan 4";
                    break;
                // Only the CPU and SYS sensor names are localized; the other sensor names are
                // fixed strings.
                case (int)Mainboard.SYSTEMINFOR.iTSEN_CPU:
                    szSI = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_CPU_T:
                    szSI = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_SYS:
                    szSI = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_EXS:
                    szSI = "MOS";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_MOS:
                    szSI = "PCH";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_PCH:
                    szSI = "PCIE 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_PCIE1:
                    szSI = "PCIE 3";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_PCIE3:
                    szSI = "T SEN";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_M2_1:
                    szSI = "M.2 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_M2_2:
                    szSI = "M.2 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iTSEN_M2_3:
                    szSI = "M.2 3";
                    break;
            }
            return szSI;
        }
        /// <summary>
        /// Its value is passed as the register argument of the first readPCICFG call in
        /// GetDRAMFrequency.
        /// </summary>
        public enum PCIFREG
        {
            HASWELL_transMemCTL = 19900000
        }
        /// <summary>
        /// Starts at 19800000 so these keys stay clear of the other enums declared here.
        /// SystemInfor switches on them unqualified.
        /// </summary>
        public enum VOLTFREQTYPE
        {
            iRing_Ratio = 19800000,
            iCPU_Ratio,
            iCPU_FSB
        }
        /// <summary>
        /// Consecutive keys from 19700000 for getVolOffset and setVolOffset. Each of the six
        /// offsets has its own key.
        /// </summary>
        public enum outport
        {
            OffsetVCCINAUXV_addr = 19700000,
            OffsetCOREv2_addr,
            OffsetRINGv_addr,
            OffsetUNCOREv_addr,
            OffsetIOv_addr,
            OffsetST_addr
        }
        /// <summary>
        /// Members run consecutively from 19600000. They select cases in getVol, getVolDefault and
        /// getVolCount. Some members also serve as masks (the Bit members) or memory addresses (the
        /// MMIO members) in register arithmetic.
        /// </summary>
        public enum COMMONFR
        {
            iHW_MB_IO_VOLT = 19600000,
            iHW_MB_DRAM_AB_VOLT,
            iHW_MB_DRAM_CD_VOLT,
            iHW_MB_SA_VOLT,
            iHW_MB_RING_VOLT,
            Ring_Ratio,
            CPU_Ratio,
            GT_Ratio,
            MMIO_HASWELL_GT_RATIO,
            VCCIN_Voltage,
            CPU_Core_Voltage,
            Ring_Voltage,
            IO_Voltage,
            DRAM_CH_A_B,
            DRAM_CH_C_D,
            CPUCHA_CHB_DRAM_VREF,
            CPUCHC_CHD_DRAM_VREF,
            CPUCHA_CHB_DRAM_VREF2,
            CPUCHC_CHD_DRAM_VREF2,
            GT_OL_DRAM_VREF,
            PLL_DRAM_VREF,
            PLL_OC_DRAM_VREF,
            CPU_SA_Voltage,
            PCH_Voltage,
            CPUAUX_Voltage,
            CPUVCCIN_Voltage_Offset,
            CPU_Core_Voltage_Offset2,
            Ring_Voltage_Offset,
            Uncore_Voltage_Offset,
            CPUIO_Voltage_Offset,
            CPUST_Voltage_Offset,
            CPU_FSB,
            CPU_Fan_Threshold,
            CPU_Fan_Ctl,
            PUMP_Fan_Ctl,
            SYS_Fan_Ctl,
            SYS2_Fan_Ctl,
            SYS3_Fan_Ctl,
            SYS4_Fan_Ctl,
            Bit1,
            Bit0,
            Bit7,
            Bit6,
            MMIO_HASWELL_DRAMCLK4,
            Bit4,
            Bit0toBit3,
            iHW_MB_CPU_VOLT,
            iHW_MB_VCCIN_VOLT
        }
    }
}
