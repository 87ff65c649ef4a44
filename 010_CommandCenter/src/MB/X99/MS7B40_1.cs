/*
 * Board-specific Mainboard overrides that build lists of selectable ratios and voltages, read the
 * live setting from hardware and report it as a position in those lists, and write a chosen
 * position back. One integer item id links the members: the same id picks the case in buildTable,
 * getVol, getVolDefault, getVolCount, IsWarningLevel, getWarningLevel and setVol. buildTable,
 * getVol and setVol only touch hardware for an id when SystemInfor(id, 0) is non-empty. The
 * constructor has to fill the lists first, since reads and writes exchange indexes into them.
 * Voltage entries are integers where 100000 shows as 1.0000 and -1 marks an Auto entry, and
 * hardware is reached through SMBus byte reads and writes, CPU mailbox calls and Super I/O sensor
 * reads, with the CPU family name choosing between register layouts.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Lists live in vt and in VCCIN, and the m_ fields hold the last value read. The sensor
    /// getters and getVol (apart from case 3) return that cached value untouched when bHWAction is
    /// false, so a value is only fresh after a call with true.
    /// </summary>
    internal class MS7B40_1 : Mainboard
    {
        #region MS-7A18

        /// <summary>
        /// Pairs of device address (_SLV) and register (_PORT) for each item. The methods below
        /// pass the same numbers as literals, for example 0xE0/0xE3 in getVol and setVol case 6,
        /// 0xEA/0xE4 in case 9 and 0xEA/0xE3 in case 24, so editing a value here alone changes no
        /// hardware access.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0xE0,
            VOL1_PORT = 0xE3,

            /// <summary>
            /// 0xFF fills the pairs for VOL2, VOL3 and REFVOL5. Items 7, 8 and 21 go through CPU
            /// mailbox calls (getVCoreOffset, getRingOffset, getGTOffset and the matching setters)
            /// instead of SMBus registers.
            /// </summary>
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,

            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,

            VOL4_SLV = 0xEA,
            VOL4_PORT = 0xE4,

            /// <summary>
            /// 0x42 and 0x44 are also the register arguments handed to pv3203 in getVol and setVol
            /// cases 10 and 11.
            /// </summary>
            VOL5_SLV = 0x42,
            VOL5_PORT = 0x01,

            VOL6_SLV = 0x44,
            VOL6_PORT = 0x01,

            /// <summary>
            /// These pairs match the literal reads and writes: 0x2A/3 and 0x28/3 for items 17 and
            /// 18, 0x26/2 and 0x26/3 for items 19 and 20 outside KabyLake, 0x24/3, 0x24/2 and
            /// 0x24/1 for items 22, 23 and 25 outside SkyLake, and 0x2A/1 for item 26.
            /// </summary>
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

            /// <summary>
            /// Device 0x28 registers 1 and 2 are where items 19 and 20 are read and written under
            /// KabyLake, and items 22 and 23 under SkyLake.
            /// </summary>
            VREF_C_SLV = 0x28,
            VREF_C_PORT = 0x01,

            VREF_D_SLV = 0x28,
            VREF_D_PORT = 0x02,

            CPU_PHASE = 0x8A,

            POWER_METER = 0xB4,

            POWERGEN = 0x00,

            HW_MONITOR2 = 0x5C,

            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Limits in the same 100000-per-unit scale as the voltage lists. IsWarningLevel and
        /// getWarningLevel use the upper values as inline literals rather than reading this enum,
        /// so a change must also be made in those methods. Every lower bound is zero, which matches
        /// those methods setting minIndex to 0.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Base clock range 97..103. IsWarningLevel flags vt.FSB entries outside it, and
            /// getWarningLevel looks for these exact entries in vt.FSB.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// 230000 is the non-KabyLake limit for item 6; under KabyLake both warning methods use
            /// 130000 instead.
            /// </summary>
            Vol1_Upper = 230000,
            Vol1_Lower = 000000,

            Vol2_Upper = 130000,
            Vol2_Lower = 000000,

            Vol3_Upper = 120000,
            Vol3_Lower = 000000,

            Vol4_Upper = 120000,
            Vol4_Lower = 000000,

            Vol5_Upper = 141000,
            Vol5_Lower = 000000,

            Vol6_Upper = 141000,
            Vol6_Lower = 000000,

            RefVol_Upper = 281000,
            RefVol_Lower = 000000,

            RefVol2_Upper = 281000,
            RefVol2_Lower = 000000,

            /// <summary>
            /// 65000 is also the SkyLake limit for items 22 and 23, whose SkyLake tables share the
            /// layout of vt.DDRRef3.
            /// </summary>
            RefVol3_Upper = 65000,
            RefVol3_Lower = 000000,

            RefVol4_Upper = 65000,
            RefVol4_Lower = 000000,

            RefVol5_Upper = 120000,
            RefVol5_Lower = 000000,

            RefVol6_Upper = 131000,
            RefVol6_Lower = 000000,

            RefVol7_Upper = 131000,
            RefVol7_Lower = 000000,

            RefVol8_Upper = 120000,
            RefVol8_Lower = 000000,

            RefVol9_Upper = 131000,
            RefVol9_Lower = 000000,

            RefVol10_Upper = 121000,
            RefVol10_Lower = 000000,

            /// <summary>
            /// IsWarningLevel applies these through vt.VolOffset2 for items 27 and 28,
            /// vt.VolOffset3 for 29 and vt.VolOffset4 for 30 to 32. Every offset table is built
            /// with the same values 0..99000, so a position means the same in each.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 000000,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 000000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 000000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 000000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 000000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 000000
        }

        #endregion

        #region MS-7B45

        private List<int> VCCINToSMBVal = new List<int>();

        /// <summary>
        /// SVID voltages parallel to vt.Vol1ToSMBVal: entry k belongs to mailbox value 1229 + k. It
        /// is filled only on the non-KabyLake path of buildVolTable1, and getVol case 6 reads it
        /// under SkyLake.
        /// </summary>
        public List<long> VCCIN = new List<long>();

        /// <summary>
        /// After construction a list exists only for items that buildTable chose to build; items
        /// whose SystemInfor id is empty keep empty lists, so setVol and the warning methods should
        /// only receive positions for built items. An exception thrown inside any buildTable call
        /// surfaces from Parallel.For as an AggregateException.
        /// </summary>
        public MS7B40_1()
        {
            // Builds tables 0..60 concurrently, so the order in which they fill is not fixed. The
            // upper bound is exclusive, so one is added to 60, the highest buildTable case. Each
            // index writes its own lists, except 59 and 60, which both add to csFanCtl.
            Parallel.For(0, 60 + 1, i =>
            {
                // The cast to SYSTEMINFOR only names the index in the log; an index with no enum
                // member prints as its number.
                Class_LogMessage.WriteLog(
                    string.Format("Motherboard check table : {0}", ((SYSTEMINFOR) i)),
                    false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Passes the request straight to hw_setnAutoFan4 with no check of the result;
        /// setAutoFanEnd calls the matching hw_SetnAutoFanEnd4.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Returns whatever hw_SetnAutoFanEnd4 reports, with no retry.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// With bHWAction true it polls the sensor until a positive value appears or seven reads
        /// have been made, then falls back to an MSR value when the result is under 0.5; with false
        /// it returns the cached m_CPUSensorVolt.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                var num = 0;
                // num is checked after each read and the loop exits once num passes 5, so reads
                // happen with num 0 through 6, seven at most. A positive reading ends the loop
                // earlier.
                do
                {

                    // SkyLake reads input 12 through hw6_GetVINVoltage scaled by 1/1000. Other
                    // CPUs read hw_GetnVolt(128), doubled and then scaled, so a raw 600 gives 1.2.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //skylake
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(12)/1000f;
                    else
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(128)*2f/1000f;
                    if (num > 5)
                    {
                        break;
                    }
                    num++;
                } while (m_CPUSensorVolt <= 0f);

                // Covers both a sensor that never gave a positive value and a low reading. Only
                // the high dword of MSR 0x198 is used, divided by 8192: a high value of 9830 gives
                // about 1.2.
                if (m_CPUSensorVolt < 0.5f)
                {
                    uint low;
                    var high = low = 0u;
                    low = Class_PELRAVELCommService.readMSR(0x198u, ref high);
                    m_CPUSensorVolt = high/8192f;
                }
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Same seven-read retry as getCPUSensorVolt; input 131 is scaled by 2/1000, so a raw 1650
        /// yields 3.3. There is no fallback, so a sensor stuck at zero returns 0.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                var num = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(131)/1000f*2f;
                    if (num > 5)
                    {
                        break;
                    }
                    num++;
                } while (m_33SensorVolt <= 0f);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// Input 129 is scaled by 5/1000, so raw 1000 gives 5.0. Retries and caching follow
        /// get33SensorVolt.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                var num = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(129)/1000f*5f;
                    if (num > 5)
                    {
                        break;
                    }
                    num++;
                } while (m_5SensorVolt <= 0f);
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Input 132 is scaled by 12/1000, so raw 1000 gives 12.0. Retries and caching follow
        /// get33SensorVolt.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                var num = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(132)/1000f*12f;
                    if (num > 5)
                    {
                        break;
                    }
                    num++;
                } while (m_12SensorVolt <= 0f);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Reads the memory ratio field and returns a frequency derived from it and blck, writing
        /// the raw ratio field to ratio. The CPU name chooses between two PCI configuration reads
        /// and two memory-mapped bytes. In each path one bit selects between a factor of 13333
        /// (with 5 added before multiplying by blck) and a flat 10000, and the uint conversion
        /// truncates the result to a whole number.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            var address = 0u;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ||
                MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake"))
            {
                var bus = 0;
                // The first configuration read supplies a bus number in bits 8..15, which becomes
                // the first argument of the second read at offset 0x98.
                address = Class_PELRAVELCommService.readPCICFG(0, 2, 8, 0xCCu, false);
                bus = (int) ((address & 0xFF00) >> 8);
                address = Class_PELRAVELCommService.readPCICFG(bus, 1, 30, 0x98u, true);
                // Bits 8..11 pick the multiplier; bits 0..5 are the ratio reported back through
                // ratio.
                var multiplierField = (int) ((address & 0xF00) >> 8);
                address = address & 0x3F;
                ratio = (int) address;
                // Field 0 with ratio 24 and blck 100: (24*13333 + 5)*100/10000 = 3199.97, stored
                // as 3199. A non-zero field gives 24*10000*100/10000 = 2400.
                if (multiplierField == 0)
                    address = (uint) Convert.ToDouble(((address*13333) + 5)*blck/10000.0);
                else
                    address = (uint) Convert.ToDouble((address*0x2710)*blck/10000.0);
            }
            else
            {
                // The first byte carries the ratio in its low nibble and the multiplier select in
                // bit 4; the second byte is added after the ratio is doubled.
                address = (byte) Class_PELRAVELCommService.readMemory(0xFED15E00);
                var secondByte = (byte) Class_PELRAVELCommService.readMemory(0xFED15E01);
                var multiplierBit = (int) ((address & 0x10) >> 4);
                address = address & 15;
                ratio = (int) address;
                // Low nibble 12, select bit 0 and second byte 0 with blck 100: (24*13333 +
                // 5)*100/10000 = 3199.97, stored as 3199. ratio receives the nibble, not the
                // doubled value.
                if (multiplierBit == 0)
                    address = (uint) Convert.ToDouble((((address*2) + secondByte)*13333 + 5)*blck/10000.0);
                else
                    address = (uint) Convert.ToDouble(((address*2) + secondByte)*0x2710*blck/10000.0);
            }
            return address;
        }

        /// <summary>
        /// Returns the current setting for item Vol divided by 100000 and writes its list position
        /// to pos1. With bHWAction true and the item enabled in SystemInfor, the value is read from
        /// hardware, matched against the item's list and cached in an m_ field. Otherwise the
        /// cached field is returned and pos1 stays 0. Items without a case return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float address = 0;
            byte smbCode = 0;
            var list = new List<string>();
            var str = "";
            var flag = false;
            switch (Vol)
            {
                // Ring ratio item: the ratio is only used to find a position, and that position is
                // what the case reports.
                case 3:
                    if (bHWAction && (SystemInfor(3, 0) != ""))
                    {
                        // An INI value under section VOL, key Ring, takes precedence over the
                        // BIOS. A non-numeric INI value makes Convert.ToInt16 throw, because only
                        // the BIOS parse sits inside the try.
                        if (
                            string.IsNullOrWhiteSpace(
                                str = read_INI.IniReadValue("VOL", "Ring"))
                            )
                        {
                            str = Class_MSIBIOSDataService.GetBIOS(ref list, "Ring Ratio", ref flag);
                            // The BIOS path yields -1 when GetBIOS reports failure through flag or
                            // when StringToInt throws.
                            if (flag)
                                try
                                {
                                    address = Class_LogMessage.StringToInt(str);
                                }
                                catch (Exception)
                                {
                                    address = -1;
                                }
                            else
                                address = -1;
                        }
                        else
                            address = Convert.ToInt16(str);

                        // pos1 is the ratio's position in vt.RingRatio, or -1 when the value is
                        // not in the list.
                        pos1 = vt.RingRatio.IndexOf(address);
                    }
                    // Unlike the other cases this one returns the position rather than the ratio,
                    // so the float returned is pos1/100000 and callers read pos1.
                    address = pos1;
                    break;
                // CPU core voltage comes from a VID byte in register 0xE3, a half-step flag in bit
                // 7 of 0xE5 and a step-size flag in bit 1 of 0x58, all on device 0xE0. setVol case
                // 6 writes the same registers with the inverse of this arithmetic.
                case 6:
                    if (bHWAction && (SystemInfor(6, 0) != ""))
                    {
                        var vidByte = (byte) Class_MSISMBService.ByteRead(0xE0, 0xE3);
                        var halfStepRegister = (byte) Class_MSISMBService.ByteRead(0xE0, 0xE5);
                        var halfStepBit = (byte) ((halfStepRegister & 0x80) >> 7);
                        var stepMode = (byte) Class_MSISMBService.ByteRead(0xE0, 0x58);
                        stepMode = (byte) ((stepMode & 2) >> 1);
                        // Step flag 0 gives 10 per VID unit plus 5 for the half step, then times
                        // 100: VID 120 with the half bit set is (1200 + 5)*100 = 120500, shown as
                        // 1.2050. Step flag 1 doubles both terms, so VID 60 without the half bit
                        // is 120000.
                        if (stepMode == 0)
                            m_Vol1 = ((vidByte*10) + (halfStepBit*5))*100;
                        else
                            m_Vol1 = ((vidByte*20) + (halfStepBit*10))*100;

                        // A VID of zero becomes 190000 under SkyLake, the value the block below
                        // tests for before turning to the SVID mailbox. On other CPUs it becomes
                        // -1, which buildCoreTable puts at the head of vt.Vol1.
                        m_Vol1 = m_Vol1 == 0 ? MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 190000 : -1 :
                        m_Vol1;
                        // Snaps the reading to the vt.Vol1 entry that GetVoltageDiscount ranks
                        // first against it, then takes that entry's position. First() throws
                        // InvalidOperationException on an empty list.
                        pos1 =
                            vt.Vol1.IndexOf(
                                (int)
                                    vt.Vol1.OrderBy(p => GetVoltageDiscount((int) m_Vol1, (int) p)).First());

                        if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                            m_Vol1 = vt.Vol1[pos1];

                        // Under SkyLake a 190000 result is replaced by the SVID mailbox value.
                        // getSVIDOffset's value is looked up in vt.Vol1ToSMBVal, the same position
                        // is read from VCCIN, rounded up to the current step and snapped to
                        // vt.Vol1 again.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //SkyLake
                        {
                            if (m_Vol1 == 190000)
                            {
                                m_Vol1 = getSVIDOffset();
                                // Mailbox value 2000 sits at position 771, and VCCIN[771] = 120000
                                // + 771*184000/1883 = 195339.
                                pos1 = vt.Vol1ToSMBVal.IndexOf((int) m_Vol1);
                                if ((pos1 >= 0) && (pos1 < VCCIN.Count()))
                                    m_Vol1 = VCCIN[pos1];
                                // Rounds up to the 500 or 1000 step that buildSVIDTable used, so
                                // 195339 becomes 195500 and can match a list entry exactly.
                                if (stepMode == 0)
                                    m_Vol1 = (int) (Math.Ceiling(Convert.ToDouble(m_Vol1/500.0))*500.0);
                                else
                                    m_Vol1 = (int) (Math.Ceiling(Convert.ToDouble(m_Vol1/1000.0))*1000.0);
                                // VCCIN[0] is 120000 (mailbox 1229); that bottom value is shown as
                                // 190000 instead, the same figure getVolDefault picks for
                                // non-KabyLake CPUs.
                                if (m_Vol1 == 120000)
                                    m_Vol1 = 190000;
                                pos1 =
                                    vt.Vol1.IndexOf(
                                        (int)
                                            vt.Vol1.OrderBy(p => GetVoltageDiscount((int) m_Vol1, (int) p))
                                                .First());
                                if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    address = m_Vol1;
                    break;
                // Core offset from the CPU mailbox: getVCoreOffset returns -1 or a value in
                // 80000..180000, which is snapped to vt.Vol2. SystemInfor(7, 0) is empty, so this
                // branch is skipped and the cached m_Vol2 is returned.
                case 7:
                    if (bHWAction && (SystemInfor(7, 0) != ""))
                    {
                        m_Vol2 = getVCoreOffset();
                        pos1 =
                            vt.Vol2.IndexOf(
                                (int)
                                    vt.Vol2.OrderBy(p => GetVoltageDiscount((int) m_Vol2, (int) p)).First());

                        if ((pos1 >= 0) && (pos1 < vt.Vol2.Count))
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    address = m_Vol2;
                    break;
                // getRingOffset's result is snapped to vt.Vol3 in the same way; SystemInfor(8, 0)
                // is empty, so only m_Vol3 comes back.
                case 8:
                    if (bHWAction && (SystemInfor(8, 0) != ""))
                    {
                        m_Vol3 = getRingOffset();
                        pos1 =
                            vt.Vol3.IndexOf(
                                (int)
                                    vt.Vol3.OrderBy(p => GetVoltageDiscount((int) m_Vol3, (int) p)).First());

                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count))
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    address = m_Vol3;
                    break;
                // IO voltage on device 0xEA uses VID register 0xE4, half step in bit 6 of 0xE5 and
                // step size in bit 0 of 0x58. Item 24 shares device 0xEA but uses 0xE3, bit 7 and
                // bit 1 instead.
                case 9:
                    if (bHWAction && (SystemInfor(9, 0) != ""))
                    {
                        var vidByte = (byte) Class_MSISMBService.ByteRead(0xEA, 0xE4);
                        var halfStepRegister = (byte) Class_MSISMBService.ByteRead(0xEA, 0xE5);
                        var halfStepBit = (byte) ((halfStepRegister & 0x40) >> 6);
                        var stepMode = (byte) Class_MSISMBService.ByteRead(0xEA, 0x58);
                        stepMode = (byte) (stepMode & 1);
                        if (stepMode == 0)
                            m_Vol4 = ((vidByte*10) + (halfStepBit*5))*100;
                        else
                            m_Vol4 = ((vidByte*20) + (halfStepBit*10))*100;
                        // A zero VID maps to -1, the Auto entry at the front of vt.Vol4. Otherwise
                        // a fixed 2000 (SkyLake) or 1000 is added, and setVol case 9 subtracts the
                        // same amount before encoding.
                        if (m_Vol4 == 0)
                        {
                            m_Vol4 = -1;
                        }
                        else
                        {
                            // Step flag 0, VID 95 and half bit set on a non-SkyLake CPU: (950 +
                            // 5)*100 + 1000 = 96500, shown as 0.9650.
                            m_Vol4 = m_Vol4 + (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000);
                        }

                        pos1 =
                            vt.Vol4.IndexOf(
                                (int)
                                    vt.Vol4.OrderBy(p => GetVoltageDiscount((int) m_Vol4, (int) p)).First());

                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count))
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    address = m_Vol4;
                    break;
                // The pv3203 register 0x42 value is multiplied by 100 to reach the list scale, so
                // 1200 becomes 120000; setVol case 10 divides by 100 when writing. SystemInfor(10,
                // 0) is empty, so the read is skipped and m_Vol5 is returned.
                case 10:
                    if (bHWAction && (SystemInfor(10, 0) != ""))
                    {
                        m_Vol5 = pv3203.getVolReg(0x42)*100;

                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount((int) m_Vol5, (int) p)).First();

                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    address = m_Vol5;
                    break;
                // DRAM voltage uses register 0x44 with the same scale as case 10: a register value
                // of 1350 becomes 135000, shown as 1.3500.
                case 11:
                    if (bHWAction && (SystemInfor(11, 0) != ""))
                    {
                        m_Vol6 = pv3203.getVolReg(0x44)*100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount((int) m_Vol6, (int) p)).First();

                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    address = m_Vol6;
                    break;
                // Items 17 to 20, 22, 23, 25 and 26 read one SMBus byte and look it up in the
                // item's ToSMBVal list; the same position in the value list gives the voltage. A
                // byte missing from the list leaves pos1 at -1 and the cached value unchanged.
                // SystemInfor(17, 0) is empty, so this case only returns m_RefVol1.
                case 17:
                    if (bHWAction && (SystemInfor(17, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        pos1 = vt.DDRRefToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    address = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && (SystemInfor(18, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    address = m_RefVol2;
                    break;
                // KabyLake reads device 0x28 register 1 and other CPUs device 0x26 register 2,
                // both decoded with vt.DDRRef3ToSMBVal. Code 0x60 is position 0 and 12000; code
                // 0x00 is position 96 and 60000.
                case 19:
                    if (bHWAction && (SystemInfor(19, 0) != ""))
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                            smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        else
                            smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef3.Count()))
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    address = m_RefVol3;
                    break;
                // Mirrors case 19 with register 2 on KabyLake and register 3 of device 0x26
                // elsewhere, decoded through vt.DDRRef4ToSMBVal.
                case 20:
                    if (bHWAction && (SystemInfor(20, 0) != ""))
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                            smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        else
                            smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    address = m_RefVol4;
                    break;
                // Value from getGTOffset, snapped to vt.DDRRef5, which has the same -1 then
                // 80000..210000 layout as vt.Vol2. SystemInfor(21, 0) is empty, so only the cached
                // m_RefVol5 comes back.
                case 21:
                    if (bHWAction && (SystemInfor(21, 0) != ""))
                    {
                        m_RefVol5 = getGTOffset();
                        pos1 =
                            vt.DDRRef5.IndexOf(
                                (int)
                                    vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int) m_RefVol5, (int) p))
                                        .First());

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    address = m_RefVol5;
                    break;
                // Under SkyLake this reads device 0x28 register 1 and decodes it with
                // vt.DDRRef6ToSMBVal, whose SkyLake layout equals vt.DDRRef3's. setVol case 22
                // writes this register from vt.DDRRef3ToSMBVal, so the two SkyLake layouts must
                // stay identical. Other CPUs use device 0x24 register 3.
                case 22:
                    if (bHWAction && (SystemInfor(22, 0) != ""))
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //SkyLake
                            smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        else
                            smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 3));

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    address = m_RefVol6;
                    break;
                // Same as case 22 with register 2: SkyLake reads device 0x28 and decodes with the
                // DDRRef3-shaped vt.DDRRef7ToSMBVal; other CPUs read device 0x24.
                case 23:
                    if (bHWAction && (SystemInfor(23, 0) != ""))
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //SkyLake
                            smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        else
                            smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 2));

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    address = m_RefVol7;
                    break;
                // Same encoding as case 6, but on device 0xEA with VID in 0xE3 and the step flag
                // in bit 1 of 0x58. Zero maps to -1, and otherwise 5000 (SkyLake) or 3000 is
                // added.
                case 24:
                    if (bHWAction && (SystemInfor(24, 0) != ""))
                    {
                        var vidByte = (byte) Class_MSISMBService.ByteRead(0xEA, 0xE3);
                        var halfStepRegister = (byte) Class_MSISMBService.ByteRead(0xEA, 0xE5);
                        var halfStepBit = (byte) ((halfStepRegister & 0x80) >> 7);
                        var stepMode = (byte) Class_MSISMBService.ByteRead(0xEA, 0x58);
                        stepMode = (byte) ((stepMode & 2) >> 1);
                        if (stepMode == 0)
                            m_RefVol8 = ((vidByte*10) + (halfStepBit*5))*100;
                        else
                            m_RefVol8 = ((vidByte*20) + (halfStepBit*10))*100;
                        if (m_RefVol8 == 0)
                        {
                            m_RefVol8 = -1;
                        }
                        else
                        {
                            // Step flag 1, VID 40 and half bit clear on SkyLake: 40*20*100 + 5000
                            // = 85000, shown as 0.8500.
                            m_RefVol8 = m_RefVol8 + (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000);
                        }

                        pos1 =
                            vt.DDRRef8.IndexOf(
                                (int)
                                    vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int) m_RefVol8, (int) p))
                                        .First());

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    address = m_RefVol8;
                    break;
                // Device 0x24 register 1 decoded through vt.DDRRef9ToSMBVal. Under SkyLake
                // buildRefVolTable9 adds no entries, so the lookup gives -1 and m_RefVol9 is kept.
                case 25:
                    if (bHWAction && (SystemInfor(25, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 1));
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef9.Count()))
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    address = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && (SystemInfor(26, 0) != ""))
                    {
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                        // vt.DDRRef10ToSMBVal holds 0x28 down to 1 and 0x80 up to 0xE4 but not 0,
                        // so a zero byte is treated as 0x80: position 40 and 100000, which is also
                        // the getVolDefault choice.
                        if (smbCode == 0)
                            smbCode = 0x80;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef10.Count()))
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    address = m_RefVol10;
                    break;
                // Items 27 to 32 ask getVolOffset for indexes 0, 2, 1, 3, 4 and 5 in that order,
                // and setVol uses the same mapping for setVolOffset, so the two must change
                // together. No snapping is done, so a value off the 100 grid gives pos1 -1.
                // SystemInfor returns empty for all six ids, so each only returns its cached
                // value.
                case 27:
                    if (bHWAction && (SystemInfor(27, 0) != ""))
                    {
                        m_VolOffset1 = getVolOffset(0);
                        pos1 =
                            vt.VolOffset1.IndexOf((int) m_VolOffset1);
                    }
                    address = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && (SystemInfor(28, 0) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 =
                            vt.VolOffset2.IndexOf((int) m_VolOffset2);
                    }
                    address = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && (SystemInfor(29, 0) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 =
                            vt.VolOffset3.IndexOf((int) m_VolOffset3);
                    }
                    address = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && (SystemInfor(30, 0) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 =
                            vt.VolOffset4.IndexOf((int) m_VolOffset4);
                    }
                    address = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && (SystemInfor(31, 0) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 =
                            vt.VolOffset5.IndexOf((int) m_VolOffset5);
                    }
                    address = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && (SystemInfor(32, 0) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 =
                            vt.VolOffset6.IndexOf((int) m_VolOffset6);
                    }
                    address = m_VolOffset6;
                    break;
                // Cases 42 to 48 return direct sensor readings: the reading times 100 is divided
                // by 100000 at the end, so a doubled hw_GetnVolt(128) of 1200 returns 1.2. This
                // case reads once without a retry, and SystemInfor(42, 0) is empty.
                case 42:
                    if (bHWAction && (SystemInfor(42, 0) != ""))
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(128)*2f;
                    }
                    address = m_HWVol1*100f;
                    break;
                case 43:
                    // Up to seven reads until a positive value, as in getCPUSensorVolt. pos1 is
                    // not set for the sensor cases.
                    if (bHWAction && (SystemInfor(43, 0) != ""))
                    {
                        var retry = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(13);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        } while (m_HWVol2 <= 0f);
                    }
                    address = m_HWVol2*100f;
                    break;
                case 44:
                    if (bHWAction && (SystemInfor(44, 0) != ""))
                    {
                        var retry = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(141)*2f;
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        } while (m_HWVol3 <= 0f);
                    }
                    address = m_HWVol3*100f;
                    break;
                case 45:
                    if (bHWAction && (SystemInfor(45, 0) != ""))
                    {
                        var retry = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(140)*2f;
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        } while (m_HWVol4 <= 0f);
                    }
                    address = m_HWVol4*100f;
                    break;
                case 46:
                    if (bHWAction && (SystemInfor(46, 0) != ""))
                    {
                        var retry = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(14);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        } while (m_HWVol5 <= 0f);
                    }
                    address = m_HWVol5*100f;
                    break;
                case 47:
                    if (bHWAction && (SystemInfor(47, 0) != ""))
                    {
                        var retry = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(10)/2f;
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        } while (m_HWVol6 <= 0f);
                    }
                    address = m_HWVol6*100f;
                    break;
                // Scaled by 100000 rather than 100, so the returned value equals the raw reading.
                case 48:
                    if (bHWAction && (SystemInfor(48, 0) != ""))
                    {
                        var retry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (retry > 5)
                            {
                                break;
                            }
                            retry++;
                        } while (m_HWVol7 <= 0f);
                    }
                    address = m_HWVol7*100000f;
                    break;
            }
            // Every case lands here; items with no case return 0 and leave pos1 at 0.
            var re = address/100000;
            return re;
        }

        /// <summary>
        /// Returns the list position of the item's default setting, or -1 for an item with no case.
        /// Voltage cases look for a fixed value, or for -1 when the list starts with the Auto
        /// entry, and SMBus-coded items look up a fixed code in their ToSMBVal list.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double num = -1;
            switch (Vol)
            {
                // Ring ratio default is position 0, the first vt.RingRatio entry.
                case 3:
                    num = 0;
                    break;
                // Looks up the CPU's maximum non-turbo ratio in vt.Multiplier; a ratio missing
                // from the list yields -1.
                case 4:
                    var maxRatio = 0;
                    var minRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    num = (int) vt.Multiplier.IndexOf(maxRatio);
                    break;
                // SystemInfor(1, 0) is empty, so this case returns -1.
                case 0:
                    if (SystemInfor(1, 0) != "")
                    {
                        var p = 0;
                        p = (int) Class_PELRAVELCommService.readMemory(0xFED15998);

                        num = Convert.ToDouble(vt.GPURatio.IndexOf(p));
                    }
                    break;
                // On the SVID table vt.Vol1[0] is 120000, so 190000 is sought: position 140 with a
                // 500 step or 70 with a 1000 step. On KabyLake vt.Vol1[0] is -1, so -1 is sought
                // instead of 120000 and position 0 comes back. vt.Vol1[0] throws on an empty list.
                case 6:
                    long index =
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")
                            ? 120000 //KabyLake
                            : 190000;
                    if (vt.Vol1[0] < 0)
                        index = -1;
                    num = vt.Vol1.IndexOf(index);
                    break;
                case 7:
                    // vt.Vol2, vt.Vol3, vt.Vol4, vt.DDRRef5 and vt.DDRRef8 are all built with a
                    // leading -1, so for them the lookup is for -1 and the default is position 0;
                    // the fixed value only matters for a list that starts with a real voltage.
                    long vol2Default = 120000;
                    if (vt.Vol2[0] < 0)
                        vol2Default = -1;
                    num = vt.Vol2.IndexOf(vol2Default);
                    break;
                case 8:
                    long vol3Default = 120000;
                    if (vt.Vol3[0] < 0)
                        vol3Default = -1;

                    num = vt.Vol3.IndexOf(vol3Default);
                    break;
                case 9:
                    long index2 = 100000;
                    if (vt.Vol4[0] < 0)
                        index2 = -1;
                    num = vt.Vol4.IndexOf(index2);
                    break;
                case 10:
                    // vt.Vol5 and vt.Vol6 start at 60000 with no Auto entry, so 120000 is position
                    // 60.
                    long vol5Default = 120000;
                    if (vt.Vol5[0] < 0)
                        vol5Default = -1;

                    num = vt.Vol5.IndexOf(vol5Default);
                    break;
                case 11:
                    long vol6Default = 120000;
                    if (vt.Vol6[0] < 0)
                        vol6Default = -1;

                    num = vt.Vol6.IndexOf(vol6Default);
                    break;
                // vt.DDRRefToSMBVal lists codes 0xFE..0x81 first (126 codes), so code 0 is
                // position 126 and reads as 250000.
                case 17:
                    num = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                    num = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                // Code 0 is position 96 of the item 19 and 20 tables, value 60000.
                case 19:
                    num = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case 20:
                    num = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:
                    long ref5Default = 100000;
                    if (vt.DDRRef5[0] < 0)
                        ref5Default = -1;
                    num = vt.DDRRef5.IndexOf(ref5Default);
                    break;
                // Outside SkyLake, code 0 is position 40 (after codes 0xA8..0x81) with value
                // 100000. Under SkyLake the table follows the DDRRef3 layout and code 0 is
                // position 96.
                case 22:
                    num = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                // Outside SkyLake, code 0 follows the 60 codes 0xBC..0x81 and reads as 120000;
                // under SkyLake it is position 96 as in case 22.
                case 23:
                    num = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case 24:
                    long ref8Default = 85000;
                    if (vt.DDRRef8[0] < 0)
                        ref8Default = -1;

                    num = vt.DDRRef8.IndexOf(ref8Default);
                    break;
                case 25:
                    num = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    num = vt.DDRRef10ToSMBVal.IndexOf(0x80);
                    break;
                // All six offset items look up 0 in vt.VolOffset2, which is position 0 in every
                // offset table since each starts at 0; an unbuilt vt.VolOffset2 gives -1.
                case 27:
                    num = vt.VolOffset2.IndexOf(0);
                    break;
                case 28:
                    num = vt.VolOffset2.IndexOf(0);
                    break;
                case 29:
                    num = vt.VolOffset2.IndexOf(0);
                    break;
                case 30:
                    num = vt.VolOffset2.IndexOf(0);
                    break;
                case 31:
                    num = vt.VolOffset2.IndexOf(0);
                    break;
                case 32:
                    num = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return num;
        }

        /// <summary>
        /// Fills csItem with display strings for the item's list and returns the list length.
        /// Voltage entries are shown as value/100000 to four decimals and -1 entries as the
        /// localized m_Auto text; FindResource throws if that key is missing.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            var num = 0;
            // Cleared first so the inserts below start from index 0; Insert at i on a list of
            // length i appends.
            csItem.Clear();
            switch (Vol)
            {
                case 0:
                    num = vt.GPURatio.Count();
                    for (var i = 0; i < num; i++)
                    {
                        // Ratio and clock lists use one decimal, so 35 becomes "35.0".
                        var item = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 3:
                    num = vt.RingRatio.Count();
                    for (var j = 0; j < num; j++)
                    {
                        string item;
                        if (vt.RingRatio[j] == -1)
                            item = (string) System.Windows.Application.Current.FindResource("m_Auto");
                        else
                            item = string.Format("{0:0.0}", vt.RingRatio[j]);
                        csItem.Insert(j, item);
                    }
                    break;
                case 4:
                    num = vt.Multiplier.Count();
                    for (var k = 0; k < num; k++)
                    {
                        var item = string.Format("{0:0.0}", vt.Multiplier[k]);
                        csItem.Insert(k, item);
                    }
                    break;
                case 5:
                    num = vt.FSB.Count();
                    for (var m = 0; m < num; m++)
                    {
                        var item = string.Format("{0:0.0}", vt.FSB[m]);
                        csItem.Insert(m, item);
                    }
                    break;
                // 120500 is shown as 1.2050; the Auto entry at position 0 keeps the indexes of
                // csItem and vt.Vol1 aligned.
                case 6:
                    num = vt.Vol1.Count();
                    for (var n = 0; n < num; n++)
                    {
                        string item;
                        if (vt.Vol1[n] == -1)
                            item = string.Format((string) System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.Vol1[n]/100000d);
                        csItem.Insert(n, item);
                    }
                    break;
                case 7:
                    num = vt.Vol2.Count();
                    for (var i = 0; i < num; i++)
                    {
                        string item;
                        if (vt.Vol2[i] == -1)
                            item = string.Format((string) System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.Vol2[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                case 8:
                    num = vt.Vol3.Count();
                    for (var i = 0; i < num; i++)
                    {
                        // The extra argument only appears in the text if the m_Auto resource
                        // contains a {0} placeholder; otherwise the result equals the other Auto
                        // cases.
                        string item;
                        if (vt.Vol3[i] == -1)
                            item = string.Format((string) System.Windows.Application.Current.FindResource("m_Auto"),
                                vt.Vol3[i]/100000d);
                        else
                            item = string.Format("{0:0.0000}", vt.Vol3[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                case 9:
                    num = vt.Vol4.Count();
                    for (var i = 0; i < num; i++)
                    {
                        string item;
                        if (vt.Vol4[i] == -1)
                            item = string.Format((string) System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.Vol4[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                case 10:
                    num = vt.Vol5.Count();
                    for (var i = 0; i < num; i++)
                    {
                        string item;
                        if (vt.Vol5[i] == -1)
                            item = string.Format((string) System.Windows.Application.Current.FindResource("m_Auto"),
                                vt.Vol5[i]/100000d);
                        else
                            item = string.Format("{0:0.0000}", vt.Vol5[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                case 11:
                    num = vt.Vol6.Count();
                    for (var i = 0; i < num; i++)
                    {
                        string item;
                        if (vt.Vol6[i] == -1)
                            item = string.Format((string) System.Windows.Application.Current.FindResource("m_Auto"),
                                vt.Vol6[i]/100000d);
                        else
                            item = string.Format("{0:0.0000}", vt.Vol6[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                case 17:
                    num = vt.DDRRef.Count();
                    for (var q = 0; q < num; q++)
                    {
                        var item = string.Format("{0:0.0000}", vt.DDRRef[q]/100000d);
                        csItem.Insert(q, item);
                    }
                    break;
                case 18:
                    num = vt.DDRRef2.Count();
                    for (var r = 0; r < num; r++)
                    {
                        var item = string.Format("{0:0.0000}", vt.DDRRef2[r]/100000d);
                        csItem.Insert(r, item);
                    }
                    break;
                case 19:
                    num = vt.DDRRef3.Count();
                    for (var s = 0; s < num; s++)
                    {
                        var item = string.Format("{0:0.0000}", vt.DDRRef3[s]/100000d);
                        csItem.Insert(s, item);
                    }
                    break;
                case 20:
                    num = vt.DDRRef4.Count();
                    for (var t = 0; t < num; t++)
                    {
                        var item = string.Format("{0:0.0000}", vt.DDRRef4[t]/100000d);
                        csItem.Insert(t, item);
                    }
                    break;
                case 21:
                    num = vt.DDRRef5.Count();
                    for (var i = 0; i < num; i++)
                    {
                        string item;
                        if (vt.DDRRef5[i] == -1)
                            item = string.Format((string) System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.DDRRef5[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                case 22:
                    num = vt.DDRRef6.Count();
                    for (var i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.0000}", vt.DDRRef6[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                case 23:
                    num = vt.DDRRef7.Count();
                    for (var i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.0000}", vt.DDRRef7[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                case 24:
                    num = vt.DDRRef8.Count();
                    for (var i = 0; i < num; i++)
                    {
                        string item;
                        if (vt.DDRRef8[i] == -1)
                            item = string.Format((string) System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            item = string.Format("{0:0.0000}", vt.DDRRef8[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                case 25:
                    num = vt.DDRRef9.Count();
                    for (var i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.0000}", vt.DDRRef9[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                case 26:
                    num = vt.DDRRef10.Count();
                    for (var i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.0000}", vt.DDRRef10[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                // All six offset items list vt.VolOffset1, which holds the same 0..99000 values as
                // the other offset tables; an unbuilt vt.VolOffset1 gives zero items.
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    num = vt.VolOffset1.Count();
                    for (var i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.0000}", vt.VolOffset1[i]/100000d);
                        csItem.Insert(i, item);
                    }
                    break;
                // num stays 0 for the fan cases, so the return value does not give the count;
                // csItem holds the 50 threshold strings.
                case 33:
                    for (var i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                // csFanCtl receives four strings from each of buildTable cases 59 and 60, so eight
                // entries are listed, in whatever order the parallel build produced.
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    for (var i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return num;
        }

        /// <summary>
        /// Reads mailbox item 0x12 and clamps it to 1229..3112, the range of vt.Vol1ToSMBVal. A
        /// value below 1229, including 0 when the call leaves strVal untouched, becomes 1843 rather
        /// than 1229; through VCCIN 1843 maps to 179997, which getVol rounds up to 180000.
        /// </summary>
        public override long getSVIDOffset()
        {
            long num = 0;
            var strVal = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref strVal);
            num = strVal < 1229 ? 1843 : strVal > 3112 ? 3112 : strVal;
            return num;
        }

        /// <summary>
        /// Reads mailbox item 0x10 and turns it into the list scale: 0 returns -1, and anything
        /// else is clamped to 819..1843, divided by 1024, rounded to three decimals and multiplied
        /// by 100000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long num = 0;
            var strVal = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref strVal);
            num = strVal == 0 ? -1 : strVal < 819 ? 819 : strVal > 1843 ? 1843 : strVal;
            if (num >= 0)
            {
                // 1229 gives 1229/1024 = 1.20020; (12001.95 + 5)/10 = 1200.7 truncates to 1200,
                // returned as 120000. The clamp limits give 80000 and 180000.
                var valus = Convert.ToDouble(num)/1024;
                num = (int) (((valus*10000) + 5)/10);
            }
            // -1 passes through unscaled, so getVol snaps it to the Auto entry of vt.Vol2.
            return num >= 0 ? num*100 : num;
        }

        /// <summary>
        /// True when the list entry at pos reaches the item's upper limit, or lies outside 97..103
        /// for the base clock. pos must be a valid index into a built list, or the indexer throws.
        /// getWarningLevel uses the same limits, so keep the two in step.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            var flag = false;
            switch (Vtype)
            {
                case 5:
                    if ((vt.FSB[pos] > 103f) || (vt.FSB[pos] < 97f))
                        flag = true;
                    break;
                // The KabyLake core table ends at 210000, so its 130000 limit flags the upper part
                // of it; the SVID table runs 120000..304000 and is limited at 230000.
                case 6:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                    {
                        if (vt.Vol1[pos] >= 130000)
                            flag = true;
                    }
                    else
                    {
                        if (vt.Vol1[pos] >= 230000)
                            flag = true;
                    }
                    break;
                case 7:
                    if (vt.Vol2[pos] >= 130000)
                        flag = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= 120000)
                        flag = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= 120000)
                        flag = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= 141000)
                        flag = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= 141000)
                        flag = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= 281000)
                        flag = true;
                    break;
                case 18:
                    if (vt.DDRRef2[pos] >= 281000)
                        flag = true;
                    break;
                case 19:
                    if (vt.DDRRef3[pos] >= 65000)
                        flag = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= 65000)
                        flag = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= 120000)
                        flag = true;
                    break;
                // The SkyLake limit of 65000 belongs with the DDRRef3-shaped table these items use
                // there; other CPUs use 131000.
                case 22:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //SkyLake
                    {
                        if (vt.DDRRef6[pos] >= 65000)
                            flag = true;
                    }
                    else
                    {
                        if (vt.DDRRef6[pos] >= 131000)
                            flag = true;
                    }

                    break;
                case 23:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //SkyLake
                    {
                        if (vt.DDRRef7[pos] >= 65000)
                            flag = true;
                    }
                    else
                    {
                        if (vt.DDRRef7[pos] >= 131000)
                            flag = true;
                    }
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= 120000)
                        flag = true;
                    break;
                case 25:
                    if (vt.DDRRef9[pos] >= 131000)
                        flag = true;
                    break;
                case 26:
                    if (vt.DDRRef10[pos] >= 121000)
                        flag = true;
                    break;
                // Items 27 and 28 index vt.VolOffset2, 29 vt.VolOffset3 and 30 to 32
                // vt.VolOffset4; the offset tables hold identical values, so pos maps to pos*100
                // in each.
                case 27:
                case 28:
                    if (vt.VolOffset2[pos] >= 5000)
                        flag = true;
                    break;
                case 29:
                    if (vt.VolOffset3[pos] >= 10000)
                        flag = true;
                    break;
                case 30:
                case 31:
                case 32:
                    if (vt.VolOffset4[pos] >= 20000)
                        flag = true;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Gives the range of list positions up to the warning limit: minIndex is the start of the
        /// range and maxIndex the entry GetVoltageDiscount ranks first against the upper limit.
        /// Items with no case leave both references unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // Exact matches only; when 97 or 103 is missing, the range widens to the list
                    // ends.
                    minIndex = vt.FSB.IndexOf(97f) > -1 ? vt.FSB.IndexOf(97f) : 0;
                    maxIndex = vt.FSB.IndexOf(103f) > -1 ? vt.FSB.IndexOf(103f) : vt.FSB.Count - 1;
                    break;
                case 6:
                    {
                        // lower is 0 on both branches, so only the upper limit differs by CPU
                        // family.
                        var upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 130000 : 230000;
                        var lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 000000 : 000000;

                        // An upper of 999999 would give maxIndex 0; neither literal above equals
                        // it.
                        if (upper == 999999)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            var strTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount(upper, (int) p)).First().ToString();
                            var num = (int) Convert.ToDouble(strTemp);
                            if (vt.Vol1.IndexOf(num) > -1)
                                maxIndex = vt.Vol1.IndexOf(num);
                            else
                                maxIndex = 0;
                        }
                        // A zero lower bound leaves minIndex at the list start instead of
                        // searching for it.
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            var num = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(lower, (int)p)).First();
                            if (vt.Vol1.IndexOf(num) > -1)
                                minIndex = vt.Vol1.IndexOf(num);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case 7:
                    {
                        // 130000 is entry 501 of vt.Vol2: one Auto entry plus (130000 - 80000)/100
                        // steps.
                        const int upper = 130000;
                        var num = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.Vol2.IndexOf(num) > -1)
                            maxIndex = vt.Vol2.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 8:
                    {
                        const int upper = 120000;
                        var num = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.Vol3.IndexOf(num) > -1)
                            maxIndex = vt.Vol3.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 9:
                    {
                        const int upper = 120000;
                        var num = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.Vol4.IndexOf(num) > -1)
                            maxIndex = vt.Vol4.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 10:
                    {
                        const int upper = 141000;
                        var num = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.Vol5.IndexOf(num) > -1)
                            maxIndex = vt.Vol5.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 11:
                    {
                        const int upper = 141000;
                        var num = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.Vol6.IndexOf(num) > -1)
                            maxIndex = vt.Vol6.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 17:
                    {
                        // 281000 is entry 157 of vt.DDRRef: 250000 sits at 126 and each later code
                        // adds 1000.
                        const int upper = 281000;
                        var num = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.DDRRef.IndexOf(num) > -1)
                            maxIndex = vt.DDRRef.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 18:
                    {
                        const int upper = 281000;
                        var num = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.DDRRef2.IndexOf(num) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 19:
                    {
                        // 65000 lies in the second run of the item 19 and 20 tables: 60500 is
                        // position 97, so 65000 is position 106.
                        const int upper = 65000;
                        var num = (int)vt.DDRRef3.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.DDRRef3.IndexOf(num) > -1)
                            maxIndex = vt.DDRRef3.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 20:
                    {
                        const int upper = 65000;
                        var num = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.DDRRef4.IndexOf(num) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 21:
                    {
                        const int upper = 120000;
                        var num = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.DDRRef5.IndexOf(num) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 22:
                    {
                        var upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 65000 : 131000;
                        var lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 000000 : 000000;

                        if (upper == 999999)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            var num = (int) vt.DDRRef6.OrderBy(p => GetVoltageDiscount(upper, (int) p)).First();
                            if (vt.DDRRef6.IndexOf(num) > -1)
                                maxIndex = vt.DDRRef6.IndexOf(num);
                            else
                                maxIndex = 0;
                        }

                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            var num = (int) vt.DDRRef6.OrderBy(p => GetVoltageDiscount(lower, (int) p)).First();
                            if (vt.DDRRef6.IndexOf(num) > -1)
                                minIndex = vt.DDRRef6.IndexOf(num);
                            else
                                minIndex = 0;
                        }

                    }

                    break;
                case 23:
                    {
                        var upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 65000 : 131000;
                        var lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 000000 : 000000;

                        if (upper == 999999)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            var num = (int) vt.DDRRef7.OrderBy(p => GetVoltageDiscount(upper, (int) p)).First();
                            if (vt.DDRRef7.IndexOf(num) > -1)
                                maxIndex = vt.DDRRef7.IndexOf(num);
                            else
                                maxIndex = 0;
                        }

                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            var num = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(lower, (int)p)).First();
                            if (vt.DDRRef7.IndexOf(num) > -1)
                                minIndex = vt.DDRRef7.IndexOf(num);
                            else
                                minIndex = 0;
                        }

                    }

                    break;
                case 24:
                    {
                        const int upper = 120000;
                        var num = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.DDRRef8.IndexOf(num) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 25:
                    {
                        const int upper = 131000;
                        var num = (int)vt.DDRRef9.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.DDRRef9.IndexOf(num) > -1)
                            maxIndex = vt.DDRRef9.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 26:
                    {
                        const int upper = 121000;
                        var num = (int)vt.DDRRef10.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.DDRRef10.IndexOf(num) > -1)
                            maxIndex = vt.DDRRef10.IndexOf(num);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case 27:
                case 28:
                    {
                        const int upper = 5000;
                        // If the ranked entry is missing, the offset cases fall back to the last
                        // position instead of 0, so the whole list counts as allowed.
                        var num = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.VolOffset1.IndexOf(num) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(num);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                    }

                    minIndex = 0;
                    break;
                case 29:
                    {
                        const int upper = 10000;
                        var num = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.VolOffset3.IndexOf(num) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(num);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                    }

                    minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:
                    {
                        const int upper = 20000;
                        var num = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(upper, (int)p)).First();
                        if (vt.VolOffset4.IndexOf(num) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(num);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                    }

                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// KabyLake core table: -1 for Auto, then 60000 to 210000 in steps set by bit 1 of register
        /// 0x58 on device 0xE0 (500 when clear, 1000 when set). That is 302 entries with step 500
        /// or 152 with step 1000.
        /// </summary>
        private void buildCoreTable()
        {
            var stepMode = (byte) Class_MSISMBService.ByteRead(0xE0, 0x58);
            stepMode = (byte) ((stepMode & 2) >> 1);
            long step = stepMode == 0 ? 500 : 1000;

            long start = 60000;
            long end = 210000;
            long entry = 0;
            var stepIndex = 0;
            vt.Vol1.Add(-1);
            // The loop stops only when an entry equals end exactly, so end minus start must be a
            // multiple of step; every range in these builders is.
            do
            {
                entry = start + (step*stepIndex);
                vt.Vol1.Add(entry);
                stepIndex++;
            } while (entry != end);
        }

        /// <summary>
        /// Non-KabyLake core table: 120000 to 304000 with the same step flag and no Auto entry, 369
        /// entries at step 500 or 185 at 1000. vt.Vol1[0] is therefore 120000, which is how
        /// getVolDefault tells this table from the KabyLake one.
        /// </summary>
        private void buildSVIDTable()
        {
            var stepMode = (byte) Class_MSISMBService.ByteRead(0xE0, 0x58);
            stepMode = (byte) ((stepMode & 2) >> 1);
            long step = stepMode == 0 ? 500 : 1000;

            long start = 120000;
            long end = 304000;
            long entry = 0;
            var stepIndex = 0;
            do
            {
                entry = start + (step*stepIndex);
                vt.Vol1.Add(entry);
                stepIndex++;
            } while (entry != end);
        }

        /// <summary>
        /// Maps each mailbox value 1229..3112 (1884 values) linearly onto 120000..304000 in VCCIN,
        /// truncating. 1229 gives 120000, 3112 gives 304000 and 2000 gives 195339.
        /// </summary>
        private void buidSVIDMailboxTable()
        {
            for (var i = 1229; i <= 3112; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                VCCIN.Add(120000 + Math.Abs(((i - 1229)*184000)/1883));
            }
        }

        /// <summary>
        /// KabyLake gets the VID-based core table; every other CPU gets the SVID table plus the
        /// mailbox mapping that getVol case 6 uses.
        /// </summary>
        private void buildVolTable1()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                buildCoreTable();
            else
            {
                buildSVIDTable();
                buidSVIDMailboxTable();
            }
        }

        /// <summary>
        /// Offset table for item 7, empty under KabyLake: -1 then 80000 + i*100 for i 0..1300, so
        /// 80000..210000, with vt.Vol2ToSMBVal holding -1 then i at the same positions. buildTable
        /// does not call it while SystemInfor(7, 0) is empty.
        /// </summary>
        private void buildVolTable2()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                return;

            long stepCount = 1300;
            long end = 210000;


            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (var i = 0; i <= stepCount; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i*130000)/1300 is exactly i*100, so i = 400 gives 120000.
                vt.Vol2.Add(80000 + Math.Abs((i*(end - 80000))/stepCount)); //80mv~210mv
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2 for item 8, also skipped under KabyLake.
        /// </summary>
        private void buildVolTable3()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                return;


            long stepCount = 1300;
            long end = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (var i = 0; i <= stepCount; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs((i*(end - 80000))/stepCount)); //80mv~210mv
            }
        }

        /// <summary>
        /// IO voltage table: -1 then 80000..200000, stepping by 500 or 1000 according to bit 0 of
        /// 0x58 on device 0xEA, the same bit getVol and setVol case 9 read.
        /// </summary>
        private void buildVolTable4()
        {
            var stepMode = (byte) Class_MSISMBService.ByteRead(0xEA, 0x58);
            stepMode = (byte) (stepMode & 1);
            long step = stepMode == 0 ? 500 : 1000;

            long start = 80000;
            long end = 200000;
            long entry = 0;
            var stepIndex = 0;
            vt.Vol4.Add(-1);
            do
            {
                entry = start + (step*stepIndex);
                vt.Vol4.Add(entry);
                stepIndex++;
            } while (entry != end);
        }

        /// <summary>
        /// vt.Vol5 runs 60000..200000 in steps of 1000 (141 entries, no Auto entry); nothing is
        /// built under KabyLake.
        /// </summary>
        private void buildVolTable5()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                return;

            long start = 60000;
            long end = 200000;
            long entry = 0;
            var stepIndex = 0;
            do
            {
                entry = start + (1000*stepIndex);
                vt.Vol5.Add(entry);
                stepIndex++;
            } while (entry != end);
        }

        /// <summary>
        /// vt.Vol6 has the same 141 entries as vt.Vol5 but is built on every CPU, so item 11
        /// positions run 0..140.
        /// </summary>
        private void buildVolTable6()
        {
            long start = 60000;
            long end = 200000;
            long entry = 0;
            var stepIndex = 0;
            do
            {
                entry = start + (1000*stepIndex);
                vt.Vol6.Add(entry);
                stepIndex++;
            } while (entry != end);
        }

        /// <summary>
        /// Code i and value i*100 for i 0..990, so every offset list is 0..99000 and the position
        /// equals the code. The six offset builders differ only in which vt pair they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (var i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i*100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (var i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i*100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (var i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i*100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (var i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i*100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (var i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i*100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (var i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i*100);
            }
        }

        /// <summary>
        /// Builds the list for one item id; the constructor calls it for 0..60 in parallel. Voltage
        /// items are built only when SystemInfor(id, 0) is non-empty, and ids without a case build
        /// nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // The CPU tables are only built into an empty list, so a second call does not
                    // append a second copy.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 5:
                    // Unlike cases 0, 3 and 4, this has no empty-list check before the build.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    if (SystemInfor(6, 0) != "")
                        buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor(7, 0) != "")
                        buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor(8, 0) != "")
                        buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor(9, 0) != "")
                        buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor(10, 0) != "")
                        buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor(11, 0) != "")
                        buildVolTable6();
                    break;
                case 17:
                    if (SystemInfor(17, 0) != "")
                        buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor(18, 0) != "")
                        buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor(19, 0) != "")
                        buildRefVolTable3();
                    break;
                case 20:
                    if (SystemInfor(20, 0) != "")
                        buildRefVolTable4();
                    break;
                case 21:
                    if (SystemInfor(21, 0) != "")
                        buildRefVolTable5();
                    break;
                case 22:
                    if (SystemInfor(22, 0) != "")
                        buildRefVolTable6();
                    break;
                case 23:
                    if (SystemInfor(23, 0) != "")
                        buildRefVolTable7();
                    break;
                case 24:
                    if (SystemInfor(24, 0) != "")
                        buildRefVolTable8();
                    break;
                case 25:
                    if (SystemInfor(25, 0) != "")
                        buildRefVolTable9();
                    break;
                case 26:
                    if (SystemInfor(26, 0) != "")
                        buildRefVolTable10();
                    break;
                case 27:
                    if (SystemInfor(27, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case 28:
                    if (SystemInfor(28, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case 29:
                    if (SystemInfor(29, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case 30:
                    if (SystemInfor(30, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case 31:
                    if (SystemInfor(31, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case 32:
                    if (SystemInfor(32, 0) != "")
                        buildVolOffsetTable6();
                    break;
                case 33:
                    // Fifty thresholds from "100 rpm" to "5000 rpm"; the concatenation turns i*100
                    // into text.
                    for (var i = 1; i <= 50; i++)
                    {
                        var s = i*100 + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                case 59:
                case 60:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // These ids build nothing, the same as ids in 34..58 that have no case.
                case 1:
                case 2:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    break;
            }
        }

        /// <summary>
        /// vt.DDRRef pairs SMBus codes with values in two runs: codes 0xFE down to 0x81 map to
        /// 124000..249000, then codes 0..0x7F map to 250000..377000, each 1000 apart. Nothing is
        /// built under KabyLake.
        /// </summary>
        private void buildRefVolTable()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                return;

            for (var i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // (i - 0xFE)*125000/(0x81 - 0xFE) divides by -125, so the term is (0xFE - i)*1000;
                // code 0xFE gives 124000 and 0x81 gives 249000.
                vt.DDRRef.Add(124000 + Math.Abs((i - 0xFE)*125000/(0x81 - 0xFE)));
                //1,24 + (i - 0xFE) * 1.25 / (-125)
            }
            for (var i = 0; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                // i*127000/0x7F is exactly i*1000, so code 0x10 gives 266000.
                vt.DDRRef.Add(250000 + Math.Abs(i*127000/0x7F));
                //2,5 + (i) * 1.27 / 127
            }
        }

        /// <summary>
        /// Same two runs as buildRefVolTable, but built on every CPU.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (var i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 0xFE)*125000/(0x81 - 0xFE)));
                //1,24 + (i - 0xFE) * 1.25 / (-125)
            }
            for (var i = 0; i <= 0x7F; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs(i*127000/0x7F));
                //2,5 + (i) * 1.27 / 127
            }
        }

        /// <summary>
        /// Codes 0x60 down to 0 map to 12000..60000 and codes 0x81..0xFF to 60500..123500, each 500
        /// apart, 224 entries in all; code 0x80 has no entry.
        /// </summary>
        private void buildRefVolTable3()
        {
            const int num = 500;
            for (var i = 0x60; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte) i);
                vt.DDRRef3.Add(12000 + ((0x60 - i)*num));
            }
            for (var j = 0x81; j <= 0xFF; j++)
            {
                vt.DDRRef3ToSMBVal.Add((byte) j);
                vt.DDRRef3.Add(60500 + ((j - 0x81)*num));
            }
        }

        private void buildRefVolTable4()
        {
            const int num = 500;
            for (var i = 0x60; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte) i);
                vt.DDRRef4.Add(12000 + ((0x60 - i)*num));
            }
            for (var j = 0x81; j <= 0xFF; j++)
            {
                vt.DDRRef4ToSMBVal.Add((byte) j);
                vt.DDRRef4.Add(60500 + ((j - 0x81)*num));
            }
        }

        /// <summary>
        /// Same -1 then 80000..210000 layout as buildVolTable2, used for item 21.
        /// </summary>
        private void buildRefVolTable5()
        {
            long stepCount = 1300;
            long end = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (var i = 0; i <= stepCount; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs((i*(end - 80000))/stepCount)); //80mv~210mv
            }
        }

        /// <summary>
        /// SkyLake uses the 224-entry layout of buildRefVolTable3. Other CPUs get codes 0xA8 down
        /// to 0x81 mapped to 60000..99000, then codes 0..0x7F to 100000..227000, 1000 apart.
        /// </summary>
        private void buildRefVolTable6()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //SkyLake
            {
                const int num = 500;
                for (var i = 0x60; i >= 0; i--)
                {
                    vt.DDRRef6ToSMBVal.Add((byte) i);
                    vt.DDRRef6.Add(12000 + ((0x60 - i)*num));
                }
                for (var j = 0x81; j <= 0xFF; j++)
                {
                    vt.DDRRef6ToSMBVal.Add((byte) j);
                    vt.DDRRef6.Add(60500 + ((j - 0x81)*num));
                }
            }
            else
            {
                for (var i = 0xA8; i >= 0x81; i--)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(60000 + Math.Abs(((i - 0xA8)*39000)/(0x81 - 0xA8)));
                    //6,0 + (i - 0xA8) * 0.39 / (-39)
                }
                for (var j = 0; j <= 0x7F; j++)
                {
                    vt.DDRRef6ToSMBVal.Add(j);
                    vt.DDRRef6.Add(100000 + Math.Abs((j * 127000) / 0x7F));
                    //1,0 + j * 1.27 / 127
                }
            }
        }

        /// <summary>
        /// SkyLake again uses the buildRefVolTable3 layout. Other CPUs get codes 0xBC down to 0x81
        /// mapped to 60000..119000, then codes 0..0x7F to 120000..247000.
        /// </summary>
        private void buildRefVolTable7()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //SkyLake
            {
                const int num = 500;
                for (var i = 0x60; i >= 0; i--)
                {
                    vt.DDRRef7ToSMBVal.Add((byte) i);
                    vt.DDRRef7.Add(12000 + ((0x60 - i)*num));
                }
                for (var j = 0x81; j <= 0xFF; j++)
                {
                    vt.DDRRef7ToSMBVal.Add((byte) j);
                    vt.DDRRef7.Add(60500 + ((j - 0x81)*num));
                }
            }
            else
            {
                for (var i = 0xBC; i >= 0x81; i--)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(60000 + Math.Abs(((i - 0xBC)*59000)/(0x81 - 0xBC)));
                    //6,0 + (i - 0xBC) * 0.59 / (-59)
                }
                for (var j = 0; j <= 0x7F; j++)
                {
                    vt.DDRRef7ToSMBVal.Add(j);
                    vt.DDRRef7.Add(120000 + Math.Abs((j * 127000) / 0x7F));
                    //1,2 + j * 1.27 / 127
                }
            }
        }

        /// <summary>
        /// Item 24 table: -1 then 80000..200000, with the step taken from bit 1 of 0x58 on device
        /// 0xEA, unlike buildVolTable4 which reads bit 0 of that register; getVol and setVol case
        /// 24 read bit 1 as well.
        /// </summary>
        private void buildRefVolTable8()
        {
            var stepMode = (byte) Class_MSISMBService.ByteRead(0xEA, 0x58);
            stepMode = (byte) ((stepMode & 2) >> 1);
            long step = stepMode == 0 ? 500 : 1000;

            long start = 80000;
            long end = 200000;
            long entry = 0;
            var stepIndex = 0;
            vt.DDRRef8.Add(-1);
            do
            {
                entry = start + (step*stepIndex);
                vt.DDRRef8.Add(entry);
                stepIndex++;
            } while (entry != end);
        }

        /// <summary>
        /// Nothing is built under SkyLake. Other CPUs get codes 0xA8 down to 0x81 mapped to
        /// 60000..99000, then codes 0..100 to 100000..200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //SkyLake
                return;

            for (var i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs(((i - 0xA8)*39000)/(0x81 - 0xA8)));
                //6,0 + (i - 0xA8) * 0.39 / (-39)
            }
            for (var j = 0; j <= 100; j++)
            {
                vt.DDRRef9ToSMBVal.Add(j);
                vt.DDRRef9.Add(100000 + Math.Abs((j*100000)/100));
                //1,0 + j * 1
            }
        }

        /// <summary>
        /// Codes 0x28 down to 1 give 60000..99000 and codes 0x80..0xE4 give 100000..200000. Code 0
        /// has no entry, which is why getVol case 26 reads a zero byte as 0x80.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (var i = 0x28; i >= 1; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                // (i - 0x28)*39000/(1 - 0x28) divides by -39, so code 0x10 gives 60000 + 24*1000 =
                // 84000.
                vt.DDRRef10.Add(60000 + Math.Abs(((i - 0x28)*39000)/(1 - 0x28)));
                //6,0 + (i - 0x28) * 0.39 / (-39)
            }
            for (var j = 0x80; j <= 0xE4; j++)
            {
                vt.DDRRef10ToSMBVal.Add(j);
                vt.DDRRef10.Add(100000 + Math.Abs(((j - 0x80)*100000)/100));
                //1,0 + (j - 0x80) * 1
            }
        }

        /// <summary>
        /// Writes the list entry at pos for item Vol to hardware, so pos must index a built list.
        /// Voltage items write only when SystemInfor(Vol, 0) is non-empty, and cases 17 to 20 set a
        /// Super I/O GPIO output first regardless.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                // Passes the ratio value, not the position, to setRingMutilper.
                case 3:
                    if (SystemInfor(3, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6:
                    if (SystemInfor(6, 0) != "")
                    {
                        // SkyLake also sends the value through setSVIDVol, and the VID registers
                        // below are written on every CPU.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) setSVIDVol((int) vt.Vol1[pos]);
                        var stepMode = (byte) Class_MSISMBService.ByteRead(0xE0, 0x58);
                        stepMode = (byte) ((stepMode & 2) >> 1);
                        var voltage = (int) vt.Vol1[pos];
                        // The -1 Auto entry takes the else branch, which writes VID 0 and clears
                        // the half-step bit; getVol reads that zero back as -1, or as 190000 on
                        // SkyLake before the SVID lookup.
                        if (voltage > 0)
                        {
                            var halfStep = false;
                            // After dividing by 100, a whole VID step is 10 (or 20) and a half
                            // step adds 5 (or 10).
                            voltage /= 100;
                            var halfStepRegister = (byte) Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            byte vidByte = 0;
                            if (stepMode == 0)
                            {
                                // With step flag 0 every whole-step value ends in 0 and every half
                                // step in 5, so an odd value marks a half step. 120500 becomes
                                // 1205, which is odd, so 5 is removed, bit 7 is set and VID
                                // 1200/10 = 120 is written.
                                halfStep = (voltage%2) == 1;
                                if (halfStep)
                                {
                                    voltage -= 5;
                                    halfStepRegister = (byte) (halfStepRegister | 0x80);
                                }
                                else
                                    halfStepRegister = (byte) (halfStepRegister & 0x7F);
                                // Math.Min keeps the VID within a byte; the other encoders here
                                // cast without that limit.
                                vidByte = (byte) Math.Min(voltage/10, 255);
                            }
                            else
                            {
                                // With step flag 1 a half step leaves a remainder of 10 modulo 20:
                                // 121000 becomes 1210, so 10 is removed, bit 7 is set and VID 60
                                // is written, which getVol reads back as 121000.
                                halfStep = (voltage%20) == 10;
                                if (halfStep)
                                {
                                    voltage -= 10;
                                    halfStepRegister = (byte) (halfStepRegister | 0x80);
                                }
                                else
                                    halfStepRegister = (byte) (halfStepRegister & 0x7F);
                                vidByte = (byte) (voltage/20);
                            }
                            // The VID byte is written before the half-step register, and 0xE5
                            // keeps its other bits because it was read and masked rather than
                            // rebuilt.
                            Class_MSISMBService.ByteWrite(0xE0, 0xE3, vidByte);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, halfStepRegister);
                        }
                        else
                        {
                            // Auto writes VID 0 with bit 7 cleared; the other bits of 0xE5 are
                            // preserved.
                            var halfStepRegister = (byte) Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            halfStepRegister = (byte) (halfStepRegister & 0x7F);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE3, 0);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, halfStepRegister);
                        }
                    }
                    break;
                case 7:
                    // setVol1's parameter receives the vt.Vol2 voltage, or -1 for Auto, which
                    // setVol1 sends as 0.
                    if (SystemInfor(7, 0) != "")
                        setVol1((int) vt.Vol2[pos]);
                    break;
                case 8:
                    if (SystemInfor(8, 0) != "")
                        setRingVol((int) vt.Vol3[pos]);
                    break;
                case 9:
                    if (SystemInfor(9, 0) != "")
                    {
                        var stepMode = (byte) Class_MSISMBService.ByteRead(0xEA, 0x58);
                        stepMode = (byte) (stepMode & 1);
                        var voltage = (int) vt.Vol4[pos];
                        if (voltage > 0)
                        {
                            // Removes the offset getVol case 9 added: 96500 on a non-SkyLake CPU
                            // becomes 95500, then 955, a half step, so VID 95 is written with bit
                            // 6 set.
                            voltage -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000;
                            var halfStep = false;
                            voltage /= 100;
                            var halfStepRegister = (byte) Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            byte vidByte = 0;
                            if (stepMode == 0)
                            {
                                halfStep = (voltage%2) == 1;
                                if (halfStep)
                                {
                                    voltage -= 5;
                                    halfStepRegister = (byte) (halfStepRegister | 0x40);
                                }
                                else
                                    halfStepRegister = (byte) (halfStepRegister & 0xBF);
                                vidByte = (byte) (voltage/10);
                            }
                            else
                            {
                                halfStep = (voltage%20) == 10;
                                if (halfStep)
                                {
                                    voltage -= 10;
                                    halfStepRegister = (byte) (halfStepRegister | 0x40);
                                }
                                else
                                    halfStepRegister = (byte) (halfStepRegister & 0xBF);
                                vidByte = (byte) (voltage/20);
                            }
                            Class_MSISMBService.ByteWrite(0xEA, 0xE4, vidByte);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, halfStepRegister);
                        }
                        else
                        {
                            var halfStepRegister = (byte) Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            halfStepRegister = (byte) (halfStepRegister & 0xBF);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE4, 0);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, halfStepRegister);
                        }
                    }
                    break;
                case 10:
                    if (SystemInfor(10, 0) != "")
                    {
                        // Moves register 0x42 toward the target in steps of at most five list
                        // positions, starting from the position getVol reads back and writing each
                        // intermediate entry; from position 60 to 72 the writes are for 65, 70 and
                        // 72. The same ramp runs downward when the target is lower.
                        var currIndex = 0;
                        getVol(10, ref currIndex, true);
                        if (pos >= currIndex)
                        {
                            while (true)
                            {
                                currIndex = pos > currIndex + 5 ? currIndex + 5 : pos;
                                // KabyLake and other CPUs use different pv3203 write calls; both
                                // take the entry divided by 100, the inverse of getVol's multiply.
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                                    pv3203.setVolReg(0x42, (int) vt.Vol5[currIndex]/100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x42, (int) vt.Vol5[currIndex]/100);

                                if (pos == currIndex)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                currIndex = pos < currIndex - 5 ? currIndex - 5 : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                                    pv3203.setVolReg(0x42, (int) vt.Vol5[currIndex]/100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x42, (int) vt.Vol5[currIndex]/100);

                                if (pos == currIndex)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case 11:
                    if (SystemInfor(11, 0) != "")
                    {
                        var currIndex = 0;
                        // Same ramp as case 10, on register 0x44; positions run 0..140 in vt.Vol6.
                        getVol(11, ref currIndex, true);
                        if (pos >= currIndex)
                        {
                            while (true)
                            {
                                currIndex = pos > currIndex + 5 ? currIndex + 5 : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                                    pv3203.setVolReg(0x44, (int) vt.Vol6[currIndex]/100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x44, (int) vt.Vol6[currIndex]/100);
                                if (pos == currIndex)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                currIndex = pos < currIndex - 5 ? currIndex - 5 : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                                    pv3203.setVolReg(0x44, (int) vt.Vol6[currIndex]/100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x44, (int) vt.Vol6[currIndex]/100);
                                if (pos == currIndex)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case 17:
                    // This GPIO call runs whether or not the item is enabled, and always before
                    // the register write.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 3, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19, 0) != "")
                    {
                        // Writes the same register that getVol case 19 reads for each CPU family,
                        // using the code at pos.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                            Class_MSISMBService.ByteWrite(0x28, 1, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x26, 2, vt.DDRRef3ToSMBVal[pos]);
                    }
                    break;
                case 20:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(20, 0) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) //KabyLake
                            Class_MSISMBService.ByteWrite(0x28, 2, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x26, 3, vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                case 21:
                    if (SystemInfor(21, 0) != "")
                        setGTVol((int) vt.DDRRef5[pos]);
                    break;
                case 22:
                    if (SystemInfor(22, 0) != "")
                    {
                        // SkyLake writes vt.DDRRef3ToSMBVal[pos]; under SkyLake vt.DDRRef6 has the
                        // same layout, so pos selects the same code that getVol decodes with
                        // vt.DDRRef6ToSMBVal.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //SkyLake
                            Class_MSISMBService.ByteWrite(0x28, 1, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x24, 3, vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case 23:
                    if (SystemInfor(23, 0) != "")
                    {
                        // SkyLake writes vt.DDRRef4ToSMBVal[pos], which lines up with the
                        // DDRRef3-shaped vt.DDRRef7 that getVol case 23 decodes with.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) //SkyLake
                            Class_MSISMBService.ByteWrite(0x28, 2, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x24, 2, vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case 24:
                    if (SystemInfor(24, 0) != "")
                    {
                        var stepMode = (byte) Class_MSISMBService.ByteRead(0xEA, 0x58);
                        stepMode = (byte) ((stepMode & 2) >> 1);
                        var voltage = (int) vt.DDRRef8[pos];
                        if (voltage > 0)
                        {
                            // Removes the 5000 or 3000 added by getVol case 24 before encoding:
                            // 85000 on SkyLake becomes 80000, then 800, which with step flag 1 is
                            // VID 40 and no half step.
                            voltage -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000;
                            var halfStep = false;
                            voltage /= 100;
                            var halfStepRegister = (byte) Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            byte vidByte = 0;
                            if (stepMode == 0)
                            {
                                halfStep = (voltage%2) == 1;
                                if (halfStep)
                                {
                                    voltage -= 5;
                                    halfStepRegister = (byte) (halfStepRegister | 0x80);
                                }
                                else
                                    halfStepRegister = (byte) (halfStepRegister & 0x7F);
                                vidByte = (byte) (voltage/10);
                            }
                            else
                            {
                                halfStep = (voltage%20) == 10;
                                if (halfStep)
                                {
                                    voltage -= 10;
                                    halfStepRegister = (byte) (halfStepRegister | 0x80);
                                }
                                else
                                    halfStepRegister = (byte) (halfStepRegister & 0x7F);
                                vidByte = (byte) (voltage/20);
                            }
                            Class_MSISMBService.ByteWrite(0xEA, 0xE3, vidByte);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, halfStepRegister);
                        }
                        else
                        {
                            var halfStepRegister = (byte) Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            halfStepRegister = (byte) (halfStepRegister & 0x7F);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE3, 0);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, halfStepRegister);
                        }
                    }
                    break;
                case 25:
                    if (SystemInfor(25, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 1, vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 26:
                    // Codes come from the same position in vt.DDRRef10ToSMBVal, so code 0 is never
                    // written; position 40 writes 0x80.
                    if (SystemInfor(26, 0) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 1, vt.DDRRef10ToSMBVal[pos]);
                    break;
                case 27:
                    // Offset indexes 0, 2, 1, 3, 4 and 5 for items 27 to 32 mirror getVol.
                    // SystemInfor returns empty for all six ids, so none of these writes run.
                    if (SystemInfor(27, 0) != "")
                        setVolOffset(0, (int) vt.VolOffset1[pos]);
                    break;
                case 28:
                    if (SystemInfor(28, 0) != "")
                        setVolOffset(2, (int) vt.VolOffset2[pos]);
                    break;
                case 29:
                    if (SystemInfor(29, 0) != "")
                        setVolOffset(1, (int) vt.VolOffset3[pos]);
                    break;
                case 30:
                    if (SystemInfor(30, 0) != "")
                        setVolOffset(3, (int) vt.VolOffset4[pos]);
                    break;
                case 31:
                    if (SystemInfor(31, 0) != "")
                        setVolOffset(4, (int) vt.VolOffset5[pos]);
                    break;
                case 32:
                    if (SystemInfor(32, 0) != "")
                        setVolOffset(5, (int) vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Encodes a voltage for mailbox item 0x11, index 0, as V*1024/10000, plus 5, divided by
        /// 10, in integer steps. 120000 gives 12288, then 12293/10 = 1229, which getVCoreOffset
        /// decodes back to 120000. A negative value sends 0, which getVCoreOffset returns as -1.
        /// </summary>
        public override void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : ((pos*0x400/10000) + 5)/10, false);
        }

        /// <summary>
        /// Same encoding as setVol1 with mailbox index 2; the largest list value, 210000, gives
        /// 215040000 before division, well inside int.
        /// </summary>
        public override void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : ((Vol*0x400/10000) + 5)/10, false);
        }

        /// <summary>
        /// Same encoding with mailbox index 1; setVol case 21 is its caller here.
        /// </summary>
        public override void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : ((Vol*0x400/10000) + 5)/10, false);
        }

        /// <summary>
        /// Maps an id to a label or flag. An empty result disables the item for buildTable, getVol
        /// and setVol, so changing a case here switches hardware access on or off. Any id without a
        /// case returns empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            var str = "";
            switch (info)
            {
                case 100:
                    str = "Intel";
                    break;
                case 0x65:
                    str = sMB;
                    break;
                case 0x66:
                    str = "Intel";
                    break;
                case 0x67:
                    str = sMB;
                    break;
                case 0x68:
                    str = "Nuvoton";
                    break;
                case 0x69:
                    str = GetSuperIO();
                    break;
                // Ring ratio is offered only while CPU.LockMailBox() is false.
                case 3:
                    str = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case 4:
                    // CPU ratio is offered only when CPU.BoolKsku() is true.
                    str = CPU.BoolKsku() ? "CPU Ratio" : "";
                    break;
                case 1:
                    break;
                case 2:
                    str = "1";
                    break;
                case 5:
                    str = "Base Clock (MHz)";
                    break;
                case 0x24:
                    str = "1";
                    break;
                case 0x27:
                    break;
                case 6:
                    str = "CPU Core voltage";
                    break;
                // Ids 7, 8, 10, 17, 21, 27 to 32, 42, 44, 47 and 48 return empty, either by break
                // or by an explicit "", so their tables are not built and getVol and setVol skip
                // their hardware calls.
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    str = "IO voltage";
                    break;
                case 10:
                    break;
                case 11:
                    str = "DRAM voltage";
                    break;
                // 0x10 returns a label, but buildTable does nothing for id 16 and getVol and
                // setVol have no case for it.
                case 0x10:
                    str = "DDR VREF";
                    break;
                case 0x11:
                    break;
                case 0x12:
                    str = "DRAM VPP voltage";
                    break;
                case 0x13:
                    str = "DRAM VREF CH_A (V)";
                    break;
                case 20:
                    str = "DRAM VREF CH_B (V)";
                    break;
                case 0x15:
                    break;
                case 0x16:
                    str = "PLL voltage";
                    break;
                case 0x17:
                    str = "PLL OC voltage";
                    break;
                case 0x18:
                    str = "SA voltage";
                    break;
                case 0x19:
                    str = "ST voltage";
                    break;
                case 0x1a:
                    str = "PCH voltage";
                    break;
                case 0x1b:
                    str = "";
                    break;
                case 0x1c:
                    str = "";
                    break;
                case 0x1d:
                    break;
                case 30:
                    str = "";
                    break;
                case 0x1f:
                    break;
                case 0x20:
                    break;
                case 0x2a:
                    break;
                case 0x2b:
                    str = "IO voltage";
                    break;
                case 0x2c:
                    break;
                case 0x2d:
                    str = "DRAM voltage";
                    break;
                case 0x2e:
                    str = "SA voltage";
                    break;
                case 0x2f:
                    break;
                case 0x30:
                    break;
                case 0x21:
                    break;
                case 0x3b:
                    str = "CPU fan 1";
                    break;
                case 60:
                    str = "PUMP fan 1";
                    break;
                case 0x3d:
                    str = "SYS fan 1";
                    break;
                case 0x3e:
                    str = "SYS fan 2";
                    break;
                case 0x3f:
                    str = "SYS fan 3";
                    break;
                case 0x40:
                    break;
                case 70:
                    str = "1";
                    break;
                case 0x4c:
                    str = "1";
                    break;
                case 0x4d:
                    str = "1";
                    break;
                case 0x6d:
                    str = "1";
                    break;
                case 0x51:
                    str = "CPU";
                    break;
                case 0x5d:
                    break;
                case 0x52:
                    str = "System";
                    break;
                case 0x53:
                    str = "MOS";
                    break;
                case 0x54:
                    str = "PCH";
                    break;
                case 0x55:
                    str = "PCIE 1";
                    break;
                case 0x56:
                    str = "M.2 1";
                    break;
                case 0x57:
                    str = "M.2 2";
                    break;
                case 0x60:
                    str = "Intel";
                    break;
                case 0x61:
                    break;
                case 0x63:
                    str = "Realtek";
                    break;
                // Sets "1" only when bit 7 of the get_NewBios value is set.
                case 111:
                    var strVal = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = (strVal >> 7) == 1 ? "1" : "";
                    break;
                // Keeps only bit 6 of get_NewFlag and shifts it down, so "1" means that bit is
                // set.
                case 0x6e:
                    var newFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    newFlag = (byte) (newFlag & 0x40);
                    str = (newFlag >> 6) == 1 ? "1" : "";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Gives the localized caption for an id through FindResource, or fixed text for fans and
        /// some sensors; ids with no caption return empty. No method in this class reads
        /// OC_HW_Item, so its result does not gate hardware access here.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            var str = "";
            switch (info)
            {
                // Uses the same CPU.LockMailBox() test as SystemInfor case 3, so the ring ratio
                // caption and the item are hidden together.
                case 3:
                    str = CPU.LockMailBox()
                        ? ""
                        : (string) System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case 6:
                    str = (string) System.Windows.Application.Current.FindResource("m_CPUCore_V");
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    str = (string) System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case 10:
                    break;
                case 11:
                    str = (string) System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case 0x11:
                    break;
                case 0x12:
                    str = (string) System.Windows.Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case 0x13:
                    str = (string) System.Windows.Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;
                case 20:
                    str = (string) System.Windows.Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;
                case 0x15:
                    break;
                case 0x16:
                    str = (string) System.Windows.Application.Current.FindResource("m_PLL_V");
                    break;
                case 0x17:
                    str = (string) System.Windows.Application.Current.FindResource("m_PLLOC_V");
                    break;
                case 0x18:
                    str = (string) System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case 0x19:
                    str = (string) System.Windows.Application.Current.FindResource("m_ST_V");
                    break;
                case 0x1a:
                    str = (string) System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case 0x1b:
                    break;
                case 0x1c:
                    break;
                case 0x1d:
                    break;
                case 30:
                    break;
                case 0x1f:
                    break;
                case 0x20:
                    break;
                case 0x2a:
                    break;
                case 0x2b:
                    str = (string) System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case 0x2c:
                    break;
                case 0x2d:
                    str = (string) System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case 0x2e:
                    str = (string) System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case 0x2f:
                    break;
                case 0x30:
                    break;
                case 0x3b:
                    // Fan names are fixed text rather than resources, matching the strings
                    // SystemInfor returns for the same ids.
                    str = "CPU fan 1";
                    break;
                case 60:
                    str = "PUMP fan 1";
                    break;
                case 0x3d:
                    str = "SYS fan 1";
                    break;
                case 0x3e:
                    str = "SYS fan 2";
                    break;
                case 0x3f:
                    str = "SYS fan 3";
                    break;
                case 0x40:
                    break;
                case 0x51:
                    str = (string) System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case 0x5d:
                    break;
                case 0x52:
                    str = (string) System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case 0x53:
                    str = "MOS";
                    break;
                case 0x54:
                    str = "PCH";
                    break;
                case 0x55:
                    str = "PCIE 1";
                    break;
                case 0x56:
                    str = "M.2 1";
                    break;
                case 0x57:
                    str = "M.2 2";
                    break;
                // The ids from here on return empty, the same as ids with no case.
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
                case 0x10:
                    break;
                case 0x21:
                    break;
                case 0x22:
                    break;
                case 0x23:
                    break;
                case 0x24:
                    break;
                case 0x25:
                    break;
                case 0x26:
                    break;
                case 0x27:
                    break;
                case 40:
                    break;
                case 0x29:
                    break;
                case 0x31:
                    break;
                case 50:
                    break;
                case 0x33:
                    break;
                case 0x34:
                    break;
                case 0x35:
                    break;
                case 0x36:
                    break;
                case 0x37:
                    break;
                case 0x38:
                    break;
                case 0x39:
                    break;
                case 0x3a:
                    break;
                case 0x41:
                    break;
                case 0x42:
                    break;
                case 0x43:
                    break;
                case 0x44:
                    break;
                case 0x45:
                    break;
                case 70:
                    break;
                case 0x47:
                    break;
                case 0x48:
                    break;
                case 0x49:
                    break;
                case 0x4a:
                    break;
                case 0x4b:
                    break;
                case 0x4c:
                    break;
                case 0x4d:
                    break;
                case 0x4e:
                    break;
                case 0x4f:
                    break;
                case 80:
                    break;
            }
            return str;
        }
        #endregion
    }
}
