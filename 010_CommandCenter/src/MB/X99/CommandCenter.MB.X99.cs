/*
 * Board-specific tuning and monitoring logic for one mainboard class. It builds per-item value
 * tables, reads current settings from SMBus registers, CPU mailbox data, PCI configuration space,
 * physical memory and Super I/O sensors, matches each reading to a table entry, and writes a
 * chosen entry back to hardware. The tables in vt are filled through buildTable from the
 * constructor. getVol, getVolDefault, getVolCount, IsWarningLevel, getWarningLevel and setVol all
 * address an item by list position, so one position means the same entry in each of them.
 * SystemInfor returns an empty string for items not offered for the detected CPU name, and most
 * table builds, reads and writes check it first. Voltage entries are integers scaled by 100000, so
 * 120000 is shown as 1.2000, and -1 is shown as the localized m_Auto text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Mainboard subclass whose behaviour turns on substrings of
    /// MOTHERBOARD_VARIABLE.CPU_Real_Name: the tests for "SkyLake", "KabyLake" and "Cascade Lake"
    /// choose registers, table layouts, offsets and labels. A CPU name matching none of them takes
    /// every else branch. The name is read at each call rather than cached, so a later change to
    /// CPU_Real_Name changes behaviour for the next call but not the tables already built.
    /// </summary>
    internal class MS7A95_1 : Mainboard
    {
        private List<int> VCCINToSMBVal = new List<int>();
        /// <summary>
        /// Voltage for each mailbox code held at the same index in vt.Vol1ToSMBVal, filled by
        /// buidSVIDMailboxTable. getVol finds a code's index in vt.Vol1ToSMBVal and reads VCCIN at
        /// that index, so both lists must grow together and stay aligned.
        /// </summary>
        public List<long> VCCIN = new List<long>() { };

        /// <summary>
        /// Builds the item tables, then sets fixed board values. Construction must finish before
        /// any getter or setter uses vt, because every position-based method indexes the lists
        /// built here.
        /// </summary>
        public MS7A95_1()
        {
            // Runs buildTable for indices 0 through 31 and logs the SYSTEMINFOR name of each
            // index. Parallel.For may run the iterations concurrently and in any order, so no
            // table build may rely on another having run first.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            // Fixed values written into the inherited nSystemp3, nSystemp4 and nSystemp5 fields
            // for this board. This class does not read them again.
            nSystemp3 = 148;
            nSystemp4 = 147;
            nSystemp5 = 146;

            // State shared through MOTHERBOARD_VARIABLE. Setting it here affects every reader of
            // that flag once this board object exists.
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;
        }
        /// <summary>
        /// Delegates to hw_setnAutoFan4 and changes no state in this class. setAutoFanEnd is the
        /// paired call.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Returns the Super I/O service's own success flag unchanged.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// With bHWAction false, returns the cached m_CPUSensorVolt without bus access, so callers
        /// get the last hardware reading. With bHWAction true, it samples the sensor, caches the
        /// result and returns it. A result still below 0.5 after sampling is replaced by an
        /// MSR-based value.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // The body runs with count 0 through 6 and breaks after the seventh sample. A
                // sensor that keeps returning zero or a negative value therefore costs seven reads
                // instead of looping forever, while the first positive sample ends the loop at
                // once.
                int count = 0;
                do
                {
                    // The source depends on the CPU name. With "SkyLake", the
                    // hw6_GetVINVoltage(12) reading is divided by 1000. Otherwise the
                    // hw_GetnVolt(128) reading is doubled first; for example, a raw 600 gives
                    // 600*2/1000 = 1.2.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(12) / 1000.0f;
                    else
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2 / 1000.0f;
                    if (count > 5)
                        break;
                    count++;
                } while (m_CPUSensorVolt <= 0);
                // Low readings, including the non-positive case left after seven tries, are
                // replaced by the value read through readMSR(408) divided by 8192. For example, a
                // raw 9830 gives about 1.2.
                if (m_CPUSensorVolt < 0.5f)
                {
                    uint err_code = 0;
                    uint pVolt = 0;
                    err_code = Class_PELRAVELCommService.readMSR(408, ref pVolt);
                    m_CPUSensorVolt = (float)(pVolt) / 8192.0f;
                }
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Same sampling rule as getCPUSensorVolt: at most seven samples, stopping at the first
        /// positive one. The channel 131 reading in thousandths is doubled, so 1650 gives 3.3.
        /// There is no fallback source, so a sensor stuck at zero leaves 0 cached.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    m_33SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(131) / 1000.0f) * 2.0f;
                    if (count > 5)
                        break;
                    count++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// The channel 129 reading is divided by 1000 and scaled by 5, so a raw 1000 gives 5.0.
        /// Sampling and caching follow get33SensorVolt.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    m_5SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(129) / 1000.0f) * 5.0f;
                    if (count > 5)
                        break;
                    count++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// The channel 132 reading is divided by 1000 and scaled by 12, so 1000 gives 12.0 and 1010
        /// gives 12.12. Sampling and caching follow get33SensorVolt.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    m_12SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(132) / 1000.0f) * 12.0f;
                    if (count > 5)
                        break;
                    count++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Writes the raw ratio field to ratio and returns a frequency built from that field and
        /// blck. In both register sources, a flag field picks either a 13333/10000 step or a
        /// 10000/10000 step. The result is truncated to an unsigned integer before being returned
        /// as float.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint ret = 0;
            uint device = 0;
            int nB;

            // For these CPU names, the first configuration read supplies bits 8..15, which become
            // the first argument of the second readPCICFG call, so the two reads must stay in this
            // order.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake"))
            {
                nB = 0;
                device = Class_PELRAVELCommService.readPCICFG(0, 2, 8, 0xCC, false);
                nB = ((int)device & 0xFF00) >> 8;
                ret = Class_PELRAVELCommService.readPCICFG(nB, 1, 0x1E, 0x98, true);
                // nB is reused. From here it holds bits 8..11 of the second read, which select the
                // multiplier step, while the low 6 bits are kept as the ratio.
                nB = (int)(ret & 0xF00) >> 8;
                ret &= 0x3F;
                ratio = ret;
                // Worked example: ret 24, blck 100, nB 0 gives (24*13333+5)*100/10000 = 3199.97,
                // cast to 3199. With nB non-zero it gives 24*10000*100/10000 = 2400.
                if (nB == 0)
                    ret = (uint)Convert.ToDouble((ret * 13333 + 5) * blck / 10000);
                else
                    ret = (uint)Convert.ToDouble(ret * 10000 * blck / 10000);
            }
            else
            {
                // Two bytes are read from fixed physical addresses. The first holds the ratio in
                // its low 4 bits and the step flag in bit 4. The second, n, is added to twice the
                // ratio in the frequency formula.
                ret = (byte)Class_PELRAVELCommService.readMemory(0xFED31800);
                byte n = (byte)Class_PELRAVELCommService.readMemory(0xFED31801);
                nB = (int)(ret & 0x10) >> 4;
                ret &= 0x0F;
                // ratio receives only the low nibble, while the frequency below uses ret*2+n. The
                // reported ratio is therefore not the same number that feeds the frequency.
                ratio = ret;
                // Worked example: ret 12, n 0, blck 100, flag clear gives (24*13333+5)*100/10000 =
                // 3199.97, returned as 3199. With the flag set it gives 24*10000*100/10000 = 2400.
                if (nB == 0)
                    ret = (uint)Convert.ToDouble((((ret * 2) + n) * 13333 + 5) * blck / 10000);
                else
                    ret = (uint)Convert.ToDouble(((ret * 2) + n) * 10000 * blck / 10000);
            }
            // The uint is widened to float on return; the fraction dropped by the earlier cast is
            // not recovered.
            return ret;
        }

        /// <summary>
        /// Returns the item's current value divided by 100000 and sets pos1 to its table position.
        /// With bHWAction false, or with the item hidden by SystemInfor, no hardware is touched:
        /// the cached m_ field is returned and pos1 stays 0. With bHWAction true, the value is
        /// read, matched to the item's table and cached, so later calls without bHWAction return
        /// it.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float ret = 0;
            byte data = 0;
            List<string> csItm = new List<string>();
            string hID = "";
            bool bRet = false;

            // pos1 is reset first, so a path that finds no table position reports 0. Paths that
            // end in IndexOf can still set it to -1 when a value is not in the table.
            pos1 = 0;
            switch (Vol)
            {
                // Unlike the voltage cases, ret ends up holding the table position pos1, not a
                // value, so this item returns its index divided by 100000.
                case RING_VOLTAGE:
                    {
                        if (bHWAction && SystemInfor(RING_VOLTAGE) != "")
                        {
                            // Lookup order: a non-blank "Ring" key in the VOL section of the INI
                            // file wins, and only a blank or whitespace value leads to the BIOS
                            // "Ring Ratio" item. A BIOS miss or an unparsable BIOS value becomes
                            // -1. A non-numeric INI value makes Convert.ToInt16 throw, because
                            // that branch has no try block.
                            hID = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(hID) == true)
                            {
                                hID = Class_MSIBIOSDataService.GetBIOS(ref csItm, "Ring Ratio", ref bRet);

                                if (bRet == true)
                                {
                                    try
                                    {
                                        ret = Class_LogMessage.StringToInt(hID);
                                    }
                                    catch (Exception) { ret = -1; }
                                }
                                else
                                    ret = -1;
                            }
                            else
                                ret = Convert.ToInt16(hID);

                            // IndexOf gives -1 when the ratio is absent from vt.RingRatio. A -1
                            // ratio finds an entry only if the list holds -1, which getVolCount
                            // shows as the m_Auto text.
                            pos1 = vt.RingRatio.IndexOf(ret);
                        }

                        // With bHWAction false, pos1 is still 0 here, so the result is 0.
                        ret = pos1;
                        break;
                    }
                case CPU_VOLTAGE_0:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_0) != "")
                        {
                            // Three reads from the VOL1 device: the step count, bit 7 of the
                            // register two above it as a half step, and bit 1 of register 0x58 as
                            // the step-size flag. setVol for CPU_VOLTAGE_0 writes the same two
                            // registers with the inverse encoding, so both sides must change
                            // together.
                            data = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                            byte dataExt = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2));
                            byte dataExt2 = (byte)((dataExt & 0x80) >> 7);
                            byte mask = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
                            mask = (byte)((mask & 0x02) >> 1);
                            // Worked example with flag 0: data 120 and half-step bit 1 give
                            // (1200+5)*100 = 120500, shown as 1.2050. With flag 1, data 60 and bit
                            // 1 give (1200+10)*100 = 121000.
                            if (mask == 0)
                                m_Vol1 = (data * 10 + dataExt2 * 5) * 100;
                            else
                                m_Vol1 = (data * 20 + dataExt2 * 10) * 100;
                            // A zero register means no fixed value. With "SkyLake" in the name it
                            // becomes 190000, which leads into the mailbox path below; otherwise
                            // it becomes -1, the m_Auto entry.
                            m_Vol1 = m_Vol1 == 0 ? MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 190000 : -1 : m_Vol1;
                            // OrderBy is stable, so entries with equal GetVoltageDiscount scores
                            // resolve to the earliest one. The chosen entry's position becomes
                            // pos1, and First requires vt.Vol1 to be non-empty.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                                m_Vol1 = vt.Vol1[pos1];

                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            {
                                // 190000 here comes from the zero-register rule above or from an
                                // actual 190000 reading. In either case the value is then taken
                                // from the CPU mailbox instead of the register.
                                if (m_Vol1 == 190000)
                                {
                                    // Worked example: getSVIDOffset returns 1843, whose index in
                                    // vt.Vol1ToSMBVal is 1843-1229 = 614. VCCIN[614] is 120000 +
                                    // 614*184000/1883 = 179997 by integer division, which rounds
                                    // up to 180000 at step 500. If the code is missing from the
                                    // list, m_Vol1 keeps the raw mailbox code and the rounding
                                    // acts on that.
                                    m_Vol1 = getSVIDOffset();
                                    pos1 = vt.Vol1ToSMBVal.IndexOf((int)m_Vol1);
                                    if ((pos1 >= 0) && (pos1 < VCCIN.Count()))
                                        m_Vol1 = VCCIN[pos1];
                                    // Rounding up uses the same step that buildSVIDTable chose
                                    // from the same flag bit. A value inside 120000..304000
                                    // therefore lands on a value the table contains.
                                    if (mask == 0)
                                    {
                                        m_Vol1 = (int)(Math.Ceiling(m_Vol1 / 500.0) * 500.0); //Ceiling
                                    }
                                    else
                                    {
                                        m_Vol1 = (int)(Math.Ceiling(m_Vol1 / 1000.0) * 1000.0); //Ceiling
                                    }
                                        
                                    // A mailbox code of exactly 1229 maps to VCCIN[0] = 120000,
                                    // and that result is turned back into 190000.
                                    if (m_Vol1 == 120000)
                                        m_Vol1 = 190000;
                            
                                    // The second match puts the rounded value on a table entry and
                                    // moves pos1 to that entry's position.
                                    pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                    if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                                        m_Vol1 = vt.Vol1[pos1];
                                }
                            }
                        }
                        ret = m_Vol1;
                        break;
                    }
                case CPU_VOLTAGE_1:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_1) != "")
                        {
                            // getVCoreOffset gives -1 for a zero mailbox value, matching the
                            // leading -1 entry of vt.Vol2. Any other value is a multiple of 100
                            // within 80000..180000, inside the table's 80000..210000 range.
                            m_Vol2 = getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol2.Count))
                                m_Vol2 = vt.Vol2[pos1];
                        }

                        ret = m_Vol2;
                        break;
                    }
                case CPU_VOLTAGE_2:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_2) != "")
                        {
                            // The value from getRingOffset is matched against vt.Vol3, which
                            // buildVolTable3 lays out as -1 followed by 80000..210000 in steps of
                            // 100.
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol3.Count))
                                m_Vol3 = vt.Vol3[pos1];
                        }
                        ret = m_Vol3;
                        break;
                    }
                case CPU_VOLTAGE_3:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_3) != "")
                        {
                            // VOL4 device: the half step is bit 6 of the next register and the
                            // step-size flag is bit 0 of register 0x58, whereas VOL1 uses bit 7
                            // and bit 1. The register at VOL4_PORT+1 is the one whose bit 7
                            // carries the CPU_VOLTAGE_18 half step, so each setter changes only
                            // its own bit there.
                            data = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            byte dataExt = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VOL4_PORT + 1));
                            byte dataExt2 = (byte)((dataExt & 0x40) >> 6);
                            byte mask = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
                            mask &= 0x01;
                            if (mask == 0)
                                m_Vol4 = (data * 10 + dataExt2 * 5) * 100;
                            else
                                m_Vol4 = (data * 20 + dataExt2 * 10) * 100;
                            // Zero maps to -1 (m_Auto). Otherwise a fixed 2000 or 1000 is added by
                            // CPU name; for example, data 95, no half step and flag 0 give 95000 +
                            // 1000 = 96000. setVol subtracts the same amount before encoding.
                            if (m_Vol4 == 0)
                            {
                                m_Vol4 = -1;
                            }
                            else
                            {
                                m_Vol4 += MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000;
                            }

                            // Matching happens after the offset is added, so the -1 case lands on
                            // the table's leading -1 entry.
                            pos1 = vt.Vol4.IndexOf(vt.Vol4.OrderBy(p => GetVoltageDiscount(m_Vol4, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol4.Count))
                                m_Vol4 = vt.Vol4[pos1];
                        }
                        ret = m_Vol4;
                        break;
                    }
                case CPU_VOLTAGE_4:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_4) != "")
                        {
                            // getVolReg's result is multiplied by 100 to reach table units, so
                            // 1200 becomes 120000; setVol divides by 100 for the inverse. Here the
                            // cached value becomes the matched table entry itself, and pos1
                            // becomes its index.
                            m_Vol5 = pv3203.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV) * 100;
                            m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                            pos1 = vt.Vol5.IndexOf(m_Vol5);
                        }
                        ret = m_Vol5;
                        break;
                    }
                case CPU_VOLTAGE_5:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_5) != "")
                        {
                            // Same as CPU_VOLTAGE_4 but on the VOL6 device, matched against
                            // vt.Vol6 (60000..200000 in steps of 1000).
                            m_Vol6 = pv3203.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV) * 100;
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                        ret = m_Vol6;
                        break;
                    }
                case CPU_VOLTAGE_11:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_11) != "")
                        {
                            // The register byte is treated as a code. Its position in
                            // vt.DDRRefToSMBVal picks the voltage at the same position in
                            // vt.DDRRef. A code missing from the table, 128 or 255 here, gives
                            // pos1 -1 and leaves m_RefVol1 at its previous value.
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                        ret = m_RefVol1;
                        break;
                    }
                case CPU_VOLTAGE_12:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_12) != "")
                        {
                            // Same code lookup on the REFVOL2 device, using vt.DDRRef2ToSMBVal,
                            // which has the same code layout as the first table.
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL2_PORT)));
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(data);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                        ret = m_RefVol2;
                        break;
                    }
                case CPU_VOLTAGE_13:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_13) != "")
                        {
                            // The register source depends on the CPU name, but the lookup uses the
                            // DDRRef3 pair either way. Codes 97..128 are absent from that table
                            // and give pos1 -1.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VREF_C_PORT)));
                            else
                                data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL3_PORT)));
                            pos1 = vt.DDRRef3ToSMBVal.IndexOf(data);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef3.Count()))
                                m_RefVol3 = vt.DDRRef3[pos1];
                        }
                        ret = m_RefVol3;
                        break;
                    }
                case CPU_VOLTAGE_14:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_14) != "")
                        {
                            // Same pattern as CPU_VOLTAGE_13: the VREF_D register, or the register
                            // one above REFVOL3_PORT, resolved through vt.DDRRef4ToSMBVal.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VREF_D_PORT)));
                            else
                                data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL3_PORT + 1)));
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(data);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                        ret = m_RefVol4;
                        break;
                    }
                case CPU_VOLTAGE_15:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_15) != "")
                        {
                            // The value from getGTOffset is matched against vt.DDRRef5, which
                            // buildRefVolTable5 lays out as -1 followed by 80000..210000 in steps
                            // of 100.
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                        ret = m_RefVol5;
                        break;
                    }
                case CPU_VOLTAGE_16:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_16) != "")
                        {
                            // The "SkyLake" test picks the register source here, and
                            // buildRefVolTable6 uses the same test to pick the layout of
                            // vt.DDRRef6ToSMBVal, so a reading is decoded with the matching code
                            // set.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VREF_C_PORT)));
                            else
                                data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL6_PORT)));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(data);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                        ret = m_RefVol6;
                        break;
                    }
                case CPU_VOLTAGE_17:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_17) != "")
                        {
                            // Same as CPU_VOLTAGE_16 for the second register, decoded through
                            // vt.DDRRef7ToSMBVal, whose layout also follows the "SkyLake" test.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VREF_D_PORT)));
                            else
                                data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL7_PORT)));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(data);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                        ret = m_RefVol7;
                        break;
                    }
                case CPU_VOLTAGE_18:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_18) != "")
                        {
                            // Same two-register encoding and bit-1 flag of register 0x58 as
                            // CPU_VOLTAGE_0, but on the device shared with CPU_VOLTAGE_3.
                            // REFVOL8_PORT+2 is the register whose bit 6 belongs to CPU_VOLTAGE_3,
                            // and this item uses bit 7.
                            data = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            byte dataExt = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL8_PORT + 2));
                            byte dataExt2 = (byte)((dataExt & 0x80) >> 7);
                            byte mask = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
                            mask = (byte)((mask & 0x02) >> 1);
                            if (mask == 0)
                                m_RefVol8 = (data * 10 + dataExt2 * 5) * 100;
                            else
                                m_RefVol8 = (data * 20 + dataExt2 * 10) * 100;
                            // Zero maps to -1. Otherwise 5000 or 3000 is added by CPU name; for
                            // example, data 85, flag 0 and no half step give 85000 + 3000 = 88000.
                            if (m_RefVol8 == 0)
                            {
                                m_RefVol8 = -1;
                            }
                            else
                            {
                                m_RefVol8 += MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000;
                            }

                            // Matching happens after the offset, so a -1 reading lands on the
                            // leading -1 entry of vt.DDRRef8.
                            pos1 = vt.DDRRef8.IndexOf(vt.DDRRef8.OrderBy(p => GetVoltageDiscount(m_RefVol8, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }

                        ret = m_RefVol8;
                        break;
                    }
                case CPU_VOLTAGE_19:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_19) != "")
                        {
                            // Plain code lookup on the REFVOL9 device. vt.DDRRef9ToSMBVal holds
                            // codes 168..129 and 0..100, and other codes give pos1 -1.
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL9_PORT)));
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(data);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef9.Count()))
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }
                        ret = m_RefVol9;
                        break;
                    }
                case CPU_VOLTAGE_20:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_20) != "")
                        {
                            data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL10_PORT)));
                            // A zero code is not in vt.DDRRef10ToSMBVal (1..40 and 128..228), so
                            // it is read as 128. That is the code for 100000, which getVolDefault
                            // also treats as the default.
                            if (data == 0)
                                data = 128;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(data);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef10.Count()))
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                        ret = m_RefVol10;
                        break;
                    }
                case CPU_VOLTAGE_21:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_21) != "")
                        {
                            // The argument is a channel number for getVolOffset. setVol uses the
                            // same number for each item (21 to 0, 22 to 2, 23 to 1, 24 to 3, 25 to
                            // 4, 26 to 5), so the two mappings must change together. IndexOf needs
                            // an exact match here, unlike the matched voltage cases.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                        }
                        ret = m_VolOffset1;
                        break;
                    }
                case CPU_VOLTAGE_22:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_22) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                        }
                        ret = m_VolOffset2;
                        break;
                    }
                case CPU_VOLTAGE_23:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_23) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                        }
                        ret = m_VolOffset3;
                        break;
                    }
                case CPU_VOLTAGE_24:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_24) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                        }
                        ret = m_VolOffset4;
                        break;
                    }
                case CPU_VOLTAGE_25:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_25) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                        }
                        ret = m_VolOffset5;
                        break;
                    }
                case CPU_VOLTAGE_26:
                    {
                        if (bHWAction && SystemInfor(CPU_VOLTAGE_26) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                        }
                        ret = m_VolOffset6;
                        break;
                    }
                case BOARD_VOLTAGE_0:
                    {
                        if (bHWAction && SystemInfor(BOARD_VOLTAGE_0) != "")
                        {
                            // Channel 0x80 is doubled. ret is multiplied by 100 here and divided
                            // by 100000 at the end, so a raw 600 gives 1200*100/100000 = 1.2, the
                            // same scaling as the non-"SkyLake" branch of getCPUSensorVolt.
                            m_HWVol1 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x80)) * 2;
                        }
                        ret = m_HWVol1 * 100;
                        break;
                    }
                case BOARD_VOLTAGE_1:
                    {
                        if (bHWAction && SystemInfor(BOARD_VOLTAGE_1) != "")
                        {
                            int count = 0;
                            do
                            {
                                // Same seven-sample retry as the sensor getters. The VIN reading
                                // is scaled by 100/100000, so it is treated as thousandths: 1050
                                // gives 1.05.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(13);
                                if (count > 5)
                                    break;
                                count++;
                            } while (m_HWVol2 <= 0);
                        }
                        ret = m_HWVol2 * 100;
                        break;
                    }
                case BOARD_VOLTAGE_2:
                    {
                        if (bHWAction && SystemInfor(BOARD_VOLTAGE_2) != "")
                        {
                            int count = 0;
                            do
                            {
                                // Channel 0x8D is doubled and then scaled like BOARD_VOLTAGE_0, so
                                // a raw 600 gives 1.2.
                                m_HWVol3 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D)) * 2;
                                if (count > 5)
                                    break;
                                count++;
                            } while (m_HWVol3 <= 0);
                        }
                        ret = m_HWVol3 * 100;
                        break;
                    }
                case BOARD_VOLTAGE_3:
                    {
                        if (bHWAction && SystemInfor(BOARD_VOLTAGE_3) != "")
                        {
                            int count = 0;
                            do
                            {
                                // Channel 0x8C, with the same doubling and retry as
                                // BOARD_VOLTAGE_2.
                                m_HWVol4 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C)) * 2;
                                if (count > 5)
                                    break;
                                count++;
                            } while (m_HWVol4 <= 0);
                        }
                        ret = m_HWVol4 * 100;
                        break;
                    }
                case BOARD_VOLTAGE_4:
                    {
                        if (bHWAction && SystemInfor(BOARD_VOLTAGE_4) != "")
                        {
                            int count = 0;
                            do
                            {
                                // The hw6_GetVINVoltage(14) reading, scaled like BOARD_VOLTAGE_1.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(14);
                                if (count > 5)
                                    break;
                                count++;
                            } while (m_HWVol5 <= 0);
                        }
                        ret = m_HWVol5 * 100;
                        break;
                    }
                case BOARD_VOLTAGE_5:
                    {
                        if (bHWAction && SystemInfor(BOARD_VOLTAGE_5) != "")
                        {
                            int count = 0;
                            do
                            {
                                // Halved before scaling, so a raw 2400 gives 1200 and a result of
                                // 1.2.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(10) / 2.0f;
                                if (count > 5)
                                    break;
                                count++;
                            } while (m_HWVol6 <= 0);
                        }
                        ret = m_HWVol6 * 100;
                        break;
                    }
                case BOARD_VOLTAGE_6:
                    {
                        if (bHWAction && SystemInfor(BOARD_VOLTAGE_6) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5)
                                    break;
                                count++;
                            } while (m_HWVol7 <= 0);
                        }
                        // Multiplied by 100000 here and divided by 100000 below, so this item
                        // returns the raw reading unscaled.
                        ret = m_HWVol7 * 100000;
                        break;
                    }
                // Unknown keys leave ret and pos1 at 0, so they return 0 instead of failing.
                default:

                    break;
            }

            // All branches meet here: voltage items return table units over 100000, and RING
            // returns its index over 100000.
            float result = ret / 100000.0f;
            return result;
        }

        /// <summary>
        /// Returns the table position of each item's default entry. The result is -1 for keys
        /// without a case and when IndexOf misses. Tables that start with -1 use that m_Auto entry
        /// as the default.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                case RING_VOLTAGE:
                    // The ring default is position 0, whatever vt.RingRatio holds there.
                    result = 0;
                    break;
                case CPU_CORE_RATIO:
                    // The default is the position in vt.Multiplier of the maximum non-turbo ratio
                    // reported by the CPU service, or -1 if that ratio is not listed.
                    int nMax = 0;
                    int nMin = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMax, ref nMin);
                    result = vt.Multiplier.IndexOf(nMax);
                    break;
                case CPU_GRAPHICS:
                    if (SystemInfor(CPU_GRAPHICS_FREQ) != "")
                    {
                        int GPURatio = 0;
                        // The byte at a fixed physical address is looked up as a ratio in
                        // vt.GPURatio, and an absent value yields -1.
                        GPURatio = Class_PELRAVELCommService.readMemory(0xFED31398);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(GPURatio));
                    }
                    break;
                case CPU_VOLTAGE_0:
                    // Worked example: buildCoreTable puts -1 first, so vcore becomes -1 and the
                    // default is position 0. The SVID table starts at 120000, so the default is
                    // 190000 at position (190000-120000)/500 = 140 with step 500, or 70 with step
                    // 1000.
                    long vcore = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 120000 : 190000;
                    if (vt.Vol1[0] < 0)
                        vcore = -1;
                    result = vt.Vol1.IndexOf(vcore);
                    break;
                case CPU_VOLTAGE_1:
                    // vt.Vol2, Vol3, Vol4, DDRRef5 and DDRRef8 all begin with -1, so these cases
                    // return position 0. The fixed values apply only if a table is built without
                    // that leading entry.
                    long voffset1 = 120000;
                    if (vt.Vol2[0] < 0)
                        voffset1 = -1;
                    result = vt.Vol2.IndexOf(voffset1);
                    break;
                case CPU_VOLTAGE_2:
                    long voffset2 = 120000;
                    if (vt.Vol3[0] < 0)
                        voffset2 = -1;
                    result = vt.Vol3.IndexOf(voffset2);
                    break;
                case CPU_VOLTAGE_3:
                    long vio = 100000;
                    if (vt.Vol4[0] < 0)
                        vio = -1;
                    result = vt.Vol4.IndexOf(vio);
                    break;
                case CPU_VOLTAGE_4:
                    // vt.Vol5 and vt.Vol6 have no -1 entry, so the default is 120000 at position
                    // (120000-60000)/1000 = 60.
                    long vone = 120000;
                    if (vt.Vol5[0] < 0)
                        vone = -1;
                    result = vt.Vol5.IndexOf(vone);
                    break;
                case CPU_VOLTAGE_5:
                    long vtwo = 120000;
                    if (vt.Vol6[0] < 0)
                        vtwo = -1;
                    result = vt.Vol6.IndexOf(vtwo);
                    break;
                case CPU_VOLTAGE_11:
                    // For code-indexed tables the default is the entry for code 0. That is
                    // position 126 (250000) for DDRRef and DDRRef2, and 96 (60000) for DDRRef3,
                    // DDRRef4 and the "SkyLake" layouts of DDRRef6 and DDRRef7. Elsewhere it is 40
                    // (100000) for DDRRef6 and DDRRef9, and 60 (120000) for DDRRef7.
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case CPU_VOLTAGE_12:
                    result = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case CPU_VOLTAGE_13:
                    result = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case CPU_VOLTAGE_14:
                    result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case CPU_VOLTAGE_15:
                    long gtvCore = 100000;
                    if (vt.DDRRef5[0] < 0)
                        gtvCore = -1;
                    result = vt.DDRRef5.IndexOf(gtvCore);
                    break;
                case CPU_VOLTAGE_16:
                    result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case CPU_VOLTAGE_17:
                    result = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case CPU_VOLTAGE_18:
                    long raden = 85000;
                    if (vt.DDRRef8[0] < 0)
                        raden = -1;
                    result = vt.DDRRef8.IndexOf(raden);
                    break;
                case CPU_VOLTAGE_19:
                    result = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case CPU_VOLTAGE_20:
                    // Code 0 is absent from this table, so the default is code 128 at position 40
                    // (100000), matching the zero-to-128 rule in getVol.
                    result = vt.DDRRef10ToSMBVal.IndexOf(128);
                    break;
                case CPU_VOLTAGE_21:
                case CPU_VOLTAGE_22:
                case CPU_VOLTAGE_23:
                case CPU_VOLTAGE_24:
                case CPU_VOLTAGE_25:
                case CPU_VOLTAGE_26:
                    // All six offset items take their default from vt.VolOffset2. It has the same
                    // 0..99000 layout as the other offset tables, with 0 at position 0.
                    result = vt.VolOffset2.IndexOf(0);
                    break;

            }
            return result;
        }

        /// <summary>
        /// Clears csItem, fills it with display strings in table order and returns the entry count.
        /// Each string's index equals the table position that getVol, setVol and the warning
        /// methods use. Ratios get one decimal, voltages are divided by 100000 and shown with four
        /// decimals, and -1 entries show the m_Auto resource.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iCount = 0;
            string sStr;
            switch (Vol)
            {
                case CPU_GRAPHICS:
                    iCount = vt.GPURatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0}", vt.GPURatio[i]);
                        // Inserting at i into a list just cleared appends, so the string order
                        // follows the table order exactly.
                        csItem.Insert(i, sStr);
                    }
                    break;
                case RING_VOLTAGE:
                    iCount = vt.RingRatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // The m_Auto key must exist in the application resources, or FindResource
                        // throws.
                        if (vt.RingRatio[i] == -1)
                            sStr = (string)Application.Current.FindResource("m_Auto");
                        else
                            sStr = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_CORE_RATIO:
                    iCount = vt.Multiplier.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sStr);
                    }
                    break;
                case BASE_CLOCK:
                    iCount = vt.FSB.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_0:
                    iCount = vt.Vol1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            sStr = string.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            sStr = string.Format("{0:0.0000}", (vt.Vol1[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_1:
                    iCount = vt.Vol2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sStr = string.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            sStr = string.Format("{0:0.0000}", (vt.Vol2[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_2:
                    iCount = vt.Vol3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            sStr = string.Format((String)Application.Current.FindResource("m_Auto"), vt.Vol3[i] / 100000.0);
                        else
                            sStr = string.Format("{0:0.0000}", (vt.Vol3[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_3:
                    iCount = vt.Vol4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            sStr = string.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            sStr = string.Format("{0:0.0000}", (vt.Vol4[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_4:
                    iCount = vt.Vol5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol5[i] == -1)
                            sStr = string.Format((String)Application.Current.FindResource("m_Auto"), vt.Vol5[i] / 100000.0);
                        else
                            sStr = string.Format("{0:0.0000}", (vt.Vol5[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_5:
                    iCount = vt.Vol6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol6[i] == -1)
                            sStr = string.Format((String)Application.Current.FindResource("m_Auto"), vt.Vol6[i] / 100000.0);
                        else
                            sStr = string.Format("{0:0.0000}", (vt.Vol6[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_11:
                    iCount = vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0000}", (vt.DDRRef[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_12:
                    iCount = vt.DDRRef2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0000}", (vt.DDRRef2[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_13:
                    iCount = vt.DDRRef3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0000}", (vt.DDRRef3[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_14:
                    iCount = vt.DDRRef4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0000}", (vt.DDRRef4[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_15:
                    iCount = vt.DDRRef5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sStr = string.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            sStr = string.Format("{0:0.0000}", (vt.DDRRef5[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_16:
                    iCount = vt.DDRRef6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0000}", (vt.DDRRef6[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_17:
                    iCount = vt.DDRRef7.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0000}", (vt.DDRRef7[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_18:
                    iCount = vt.DDRRef8.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef8[i] == -1)
                            sStr = string.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            sStr = string.Format("{0:0.0000}", (vt.DDRRef8[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_19:
                    iCount = vt.DDRRef9.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0000}", (vt.DDRRef9[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_20:
                    iCount = vt.DDRRef10.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0000}", (vt.DDRRef10[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;
                case CPU_VOLTAGE_21:
                case CPU_VOLTAGE_22:
                case CPU_VOLTAGE_23:
                case CPU_VOLTAGE_24:
                case CPU_VOLTAGE_25:
                case CPU_VOLTAGE_26:
                    // All six offset items list vt.VolOffset1: 991 strings from 0.0000 to 0.9900.
                    iCount = vt.VolOffset1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        sStr = string.Format("{0:0.0000}", (vt.VolOffset1[i] / 100000.0));
                        csItem.Insert(i, sStr);
                    }
                    break;

                // The fan branches copy lists built by buildTable but leave iCount unchanged.
                case FAN_SPEED_TH:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;

                case CPU_FAN_SPEED:
                case PUMP_FAN_SPEED:
                case FAN4_SPEED:
                case FAN5_SPEED:
                case FAN6_SPEED:
                case FAN7_SPEED:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;

            }

            return iCount;
        }

        /// <summary>
        /// Reads mailbox item 18 and clamps it: below 1229 gives 1843, above 3112 gives 3112, and
        /// anything else is kept. The result therefore always lies within the 1229..3112 codes of
        /// vt.Vol1ToSMBVal; for example, 0 gives 1843, 2000 stays 2000 and 5000 gives 3112.
        /// </summary>
        public override long getSVIDOffset()
        {
            long result = 0;
            int vid = 0;
            Class_MSICPUService.getMailBoxData(18, 0, ref vid);
            result = (vid < 1229) ? 1843 : ((vid > 3112) ? 3112 : vid);
            return result;
        }

        /// <summary>
        /// Reads mailbox item 16. Zero becomes -1 (m_Auto), and other values are clamped to
        /// 819..1843 and converted to table units. It is the inverse of setVol1's formula.
        /// </summary>
        public override long getVCoreOffset()
        {
            long result = 0;
            int voffset = 0;
            Class_MSICPUService.getMailBoxData(16, 0, ref voffset);
            result = (voffset == 0) ? -1 : ((voffset < 819) ? 819 : ((voffset > 1843) ? 1843 : voffset));
            if (result >= 0)
            {
                // Worked example: 1024 gives tmp 1.0, then (10000+5)/10 = 1000.5, truncated to
                // 1000 and returned as 100000. 819 gives 800 and 80000, and 1843 gives 1800 and
                // 180000, all multiples of 100 that exist in vt.Vol2.
                double tmp = Convert.ToDouble(result) / 1024;
                result = (int)(((tmp * 10000) + 5) / 10);
            }
            return (result >= 0) ? result * 100 : result;
        }

        /// <summary>
        /// True when the entry at pos reaches the item's warning threshold, at or above the upper
        /// value, or outside the range for FSB. pos must be a valid index for the item's table, or
        /// the list indexer throws. -1 entries are below every threshold, so m_Auto never warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case BASE_CLOCK:
                    // FSB warns only strictly outside 97..103: an entry of exactly 103 does not
                    // warn, while 103.5 does.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case CPU_VOLTAGE_0:
                    // With "KabyLake" the upper threshold is 130000, so any entry from 1.3000 up
                    // warns. Otherwise Vol1_Upper applies.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        if (vt.Vol1[pos] >= 1300 * 100)
                            result = true;
                    }
                    else
                    {
                        if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                            result = true;
                    }
                    break;
                case CPU_VOLTAGE_1:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_2:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_3:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_4:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_5:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_11:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_12:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_13:
                    if (vt.DDRRef3[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_14:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_15:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_16:
                    // With "SkyLake" these items warn from 65000, matching the 12000..123500 code
                    // layout. Otherwise they warn from 131000.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef6[pos] >= 65000)
                            result = true;
                    }
                    else
                    {
                        if (vt.DDRRef6[pos] >= 131000)
                            result = true;
                    }
                    break;
                case CPU_VOLTAGE_17:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef7[pos] >= 65000)
                            result = true;
                    }
                    else
                    {
                        if (vt.DDRRef7[pos] >= 131000)
                            result = true;
                    }
                    break;
                case CPU_VOLTAGE_18:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_19:
                    if (vt.DDRRef9[pos] >= (long)VOLTAGE_THRESHOLD.RefVol9_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_20:
                    if (vt.DDRRef10[pos] >= (long)VOLTAGE_THRESHOLD.RefVol10_Upper)
                        result = true;
                    break;
                // Items 21 and 22 share vt.VolOffset2 and its threshold, and items 24..26 share
                // vt.VolOffset4. Since entries are i*100, the first warning positions are 50
                // (5000), 100 (10000) for item 23, and 200 (20000).
                case CPU_VOLTAGE_21:
                case CPU_VOLTAGE_22:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_23:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case CPU_VOLTAGE_24:
                case CPU_VOLTAGE_25:
                case CPU_VOLTAGE_26:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the table positions bounding the warning range. The upper
        /// bound is the entry GetVoltageDiscount ranks first against the item's threshold. Every
        /// Lower threshold is 0, so minIndex comes out 0 for all items except FSB.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {

            switch (Vtype)
            {
                case BASE_CLOCK:
                    // FSB needs exact matches for 97 and 103. Without them the range widens to the
                    // whole table, 0 to Count-1.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case CPU_VOLTAGE_0:
                    {
                        
                        int tmp;
                        {
                            // The lower bound is Vol1_Lower (0) on both sides of the test, so
                            // minIndex is 0 here. The upper bound is 130000 or 230000 by CPU name,
                            // as in IsWarningLevel.
                            int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 1300 * 100 : (int)VOLTAGE_THRESHOLD.Vol1_Upper;
                            int lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (int)VOLTAGE_THRESHOLD.Vol1_Lower : (int)VOLTAGE_THRESHOLD.Vol1_Lower;
                            if (upper == 999999)
                            {
                                maxIndex = 0;
                            }
                            else
                            {
                                // The chosen long passes through a string and a double before
                                // becoming int. For these integer table values the number is
                                // unchanged.
                                string strTmp = vt.Vol1.OrderBy((p) => { return GetVoltageDiscount(upper, p); }).First().ToString();
                                tmp = (int)Convert.ToDouble(strTmp);

                                // A miss falls back to position 0 here, while the offset items
                                // below fall back to the last position.
                                maxIndex = vt.Vol1.IndexOf(tmp) > -1 ? vt.Vol1.IndexOf(tmp) : 0;
                            }
                            if (lower == 0)
                            {
                                minIndex = 0;
                            }
                            else
                            {
                                tmp = (int)vt.Vol1.OrderBy((p) => { return GetVoltageDiscount(lower, p); }).First();
                                minIndex = vt.Vol1.IndexOf(tmp) > -1 ? vt.Vol1.IndexOf(tmp) : 0;
                            }
                        }
                    }
                    break;
                
                
                case CPU_VOLTAGE_1:
                    {
                        var upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 1300 * 100 : (int)VOLTAGE_THRESHOLD.Vol2_Upper;
                        int tmp2;
                        {
                            // The upper bound is 130000 by either branch of the name test, since
                            // Vol2_Upper is also 130000.
                            tmp2 = (int)vt.Vol2.OrderBy((p) => { return GetVoltageDiscount((int)upper, p); }).First();
                            maxIndex = (vt.Vol2.IndexOf(tmp2) > -1) ? vt.Vol2.IndexOf(tmp2) : 0;
                        }
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_2:
                    {
                        int tmp3 = 0;

                        {
                            // Same pattern for vt.Vol3 with Vol3_Upper (120000). Its -1 first
                            // entry is never above the threshold, so it stays inside the range.
                            tmp3 = (int)vt.Vol3.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p); }).First();
                            maxIndex = (vt.Vol3.IndexOf(tmp3) > -1) ? vt.Vol3.IndexOf(tmp3) : 0;
                        }
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_3:
                    {
                        int tmp4 = (int)vt.Vol4.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p); }).First();
                        maxIndex = (vt.Vol4.IndexOf(tmp4) > -1) ? vt.Vol4.IndexOf(tmp4) : 0;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_4:
                    {
                        int tmp5 = (int)vt.Vol5.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p); }).First();
                        maxIndex = (vt.Vol5.IndexOf(tmp5) > -1) ? vt.Vol5.IndexOf(tmp5) : 0;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_5:
                    {
                        int tmp6 = (int)vt.Vol6.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p); }).First();
                        maxIndex = (vt.Vol6.IndexOf(tmp6) > -1) ? vt.Vol6.IndexOf(tmp6) : 0;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_11:
                    {
                        int tmp7 = (int)vt.DDRRef.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p); }).First();
                        maxIndex = (vt.DDRRef.IndexOf(tmp7) > -1) ? vt.DDRRef.IndexOf(tmp7) : 0;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_12:
                    {
                        int tmp8 = (int)vt.DDRRef2.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p); }).First();
                        maxIndex = (vt.DDRRef2.IndexOf(tmp8) > -1) ? vt.DDRRef2.IndexOf(tmp8) : 0;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_13:
                    {
                        int tmp9 = (int)vt.DDRRef3.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p); }).First();
                        maxIndex = (vt.DDRRef3.IndexOf(tmp9) > -1) ? vt.DDRRef3.IndexOf(tmp9) : 0;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_14:
                    {
                        int tmp10 = (int)vt.DDRRef4.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p); }).First();
                        maxIndex = (vt.DDRRef4.IndexOf(tmp10) > -1) ? vt.DDRRef4.IndexOf(tmp10) : 0;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_15:
                    {
                        int tmp11 = (int)vt.DDRRef5.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p); }).First();
                        maxIndex = (vt.DDRRef5.IndexOf(tmp11) > -1) ? vt.DDRRef5.IndexOf(tmp11) : 0;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_16:
                    {
                        int tmp12;
                        {
                            // The upper bound is 65000 or 131000 by the "SkyLake" test, matching
                            // IsWarningLevel. The lower bound is RefVol6_Lower (0) either way.
                            int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 65000 : 131000;
                            int lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol6_Lower : (int)VOLTAGE_THRESHOLD.RefVol6_Lower;
                            if (upper == 999999)
                            {
                                maxIndex = 0;
                            }
                            else
                            {
                                tmp12 = (int)vt.DDRRef6.OrderBy((p) => { return GetVoltageDiscount(upper, p); }).First();
                                maxIndex = (vt.DDRRef6.IndexOf(tmp12) > -1) ? vt.DDRRef6.IndexOf(tmp12) : 0;
                            }
                            if (lower == 0)
                            {
                                minIndex = 0;
                            }
                            else
                            {
                                tmp12 = (int)vt.DDRRef6.OrderBy((p) => { return GetVoltageDiscount(lower, p); }).First();
                                minIndex = (vt.DDRRef6.IndexOf(tmp12) > -1) ? vt.DDRRef6.IndexOf(tmp12) : 0;
                            }
                        }
                    }
                    break;
                case CPU_VOLTAGE_17:
                    {
                        int tmp13;
                        {
                            int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 65000 : 131000;
                            int lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol7_Lower : (int)VOLTAGE_THRESHOLD.RefVol7_Lower;
                            if (upper == 999999)
                            {
                                maxIndex = 0;
                            }
                            else
                            {
                                tmp13 = (int)vt.DDRRef7.OrderBy((p) => { return GetVoltageDiscount(upper, p); }).First();
                                maxIndex = (vt.DDRRef7.IndexOf(tmp13) > -1) ? vt.DDRRef7.IndexOf(tmp13) : 0;
                            }
                            if (lower == 0)
                            {
                                minIndex = 0;
                            }
                            else
                            {
                                tmp13 = (int)vt.DDRRef7.OrderBy((p) => { return GetVoltageDiscount(lower, p); }).First();
                                minIndex = (vt.DDRRef7.IndexOf(tmp13) > -1) ? vt.DDRRef7.IndexOf(tmp13) : 0;
                            }
                        }
                    }
                    break;
                case CPU_VOLTAGE_18:
                    {
                        int tmp14 = (int)vt.DDRRef8.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p); }).First();
                        maxIndex = (vt.DDRRef8.IndexOf(tmp14) > -1) ? vt.DDRRef8.IndexOf(tmp14) : 0;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_19:
                    {
                        int tmp15;
                        {
                            // Both branches pick the same bounds, RefVol9_Upper and RefVol9_Lower,
                            // so the name test does not change the result.
                            int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol9_Upper : (int)VOLTAGE_THRESHOLD.RefVol9_Upper;
                            int lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol9_Lower : (int)VOLTAGE_THRESHOLD.RefVol9_Lower;
                            if (upper == 999999)
                            {
                                maxIndex = 0;
                            }
                            else
                            {
                                tmp15 = (int)vt.DDRRef9.OrderBy((p) => { return GetVoltageDiscount(upper, p); }).First();
                                maxIndex = (vt.DDRRef9.IndexOf(tmp15) > -1) ? vt.DDRRef9.IndexOf(tmp15) : 0;
                            }
                            if (lower == 0)
                            {
                                minIndex = 0;
                            }
                            else
                            {
                                tmp15 = (int)vt.DDRRef9.OrderBy((p) => { return GetVoltageDiscount(lower, p); }).First();
                                minIndex = (vt.DDRRef9.IndexOf(tmp15) > -1) ? vt.DDRRef9.IndexOf(tmp15) : 0;
                            }
                        }
                    }
                    break;
                case CPU_VOLTAGE_20:
                    {
                        // The 121000 threshold sits between the 100000..200000 codes, at the entry
                        // for code 149 in vt.DDRRef10.
                        int tmp16 = (int)vt.DDRRef10.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol10_Upper, p); }).First();
                        maxIndex = (vt.DDRRef10.IndexOf(tmp16) > -1) ? vt.DDRRef10.IndexOf(tmp16) : 0;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_21:
                case CPU_VOLTAGE_22:
                    {
                        int tmp17 = (int)vt.VolOffset1.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p); }).First();
                        // Offset items fall back to the last position, so a threshold missing from
                        // the table marks the whole table as allowed.
                        maxIndex = (vt.VolOffset1.IndexOf(tmp17) > -1) ? vt.VolOffset1.IndexOf(tmp17) : vt.VolOffset1.Count() - 1;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_23:
                    {
                        int tmp18 = (int)vt.VolOffset3.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p); }).First();
                        maxIndex = (vt.VolOffset3.IndexOf(tmp18) > -1) ? vt.VolOffset3.IndexOf(tmp18) : vt.VolOffset3.Count() - 1;
                        minIndex = 0;
                    }
                    break;
                case CPU_VOLTAGE_24:
                case CPU_VOLTAGE_25:
                case CPU_VOLTAGE_26:
                    {
                        int tmp19 = (int)vt.VolOffset4.OrderBy((p) => { return GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p); }).First();
                        maxIndex = (vt.VolOffset4.IndexOf(tmp19) > -1) ? vt.VolOffset4.IndexOf(tmp19) : vt.VolOffset4.Count() - 1;
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills vt.Vol1 with -1 followed by 60000..210000 in steps of 500 or 1000. The step comes
        /// from bit 1 of register 88 on device 224, the same flag getVol and setVol use for
        /// CPU_VOLTAGE_0. That gives 302 entries at step 500 or 152 at step 1000.
        /// </summary>
        private void buildCoreTable()
        {
            byte mask = (byte)Class_MSISMBService.ByteRead(224, 88);
            mask = (byte)((mask & 0x02) >> 1);
            long interval = mask == 0 ? 500 : 1000;
            long start = 60000;
            long end = 210000;
            long vol = 0;
            int i = 0;

            vt.Vol1.Add(-1);
            do
            {
                // The loop stops only when vol equals end exactly, so end minus start must be a
                // whole number of steps. The do-while adds start before any test.
                vol = start + interval * i;
                vt.Vol1.Add(vol);
                i++;
            } while (vol != end);
        }
        /// <summary>
        /// No leading -1. 120000..304000 gives 369 entries at step 500 or 185 at step 1000, using
        /// the same flag bit as buildCoreTable.
        /// </summary>
        private void buildSVIDTable()
        {
            byte mask = (byte)Class_MSISMBService.ByteRead(224, 88);
            mask = (byte)((mask & 0x02) >> 1);
            long interval = mask == 0 ? 500 : 1000;
            long start = 120000;
            long end = 304000;
            long vol = 0;
            int i = 0;
            do
            {
                vol = start + interval * i;
                vt.Vol1.Add(vol);
                i++;
            } while (vol != end);
        }

        /// <summary>
        /// Pairs each mailbox code 1229..3112 (1884 codes) with a voltage interpolated from 120000
        /// to 304000 by integer division. Code 1229 gives 120000, 3112 gives 304000, and 2000 gives
        /// 120000 + 771*184000/1883 = 195339.
        /// </summary>
        private void buidSVIDMailboxTable()
        {
            for(long i = 1229; i<=3112; i++)
            {
                vt.Vol1ToSMBVal.Add((int)i);
                VCCIN.Add(120000 + Math.Abs((i - 1229) * (304000 - 120000) / (3112- 1229)));
            }
        }

        /// <summary>
        /// The "KabyLake" name selects the register-stepped table. Every other name gets the SVID
        /// table plus the mailbox code table that getVol's "SkyLake" path reads.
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

        /// <summary>
        /// -1 plus i = 0..1300 mapped to 80000 + i*130000/1300 = 80000 + 100*i. Position k (k &gt;=
        /// 1) therefore holds 80000 + 100*(k-1), and 210000 sits at position 1301. Vol2ToSMBVal
        /// mirrors this with -1 and the raw i.
        /// </summary>
        private void buildVolTable2()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            long pos = 1300;
            long max = 210000;
            long min = 80000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (long i = 0; i <= pos; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                // The division is exact because 130000/1300 is 100, so every step is exactly 100
                // and no value repeats.
                vt.Vol2.Add(min + Math.Abs(i * (max - min) / pos));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2, for vt.Vol3 and vt.Vol3ToSMBVal.
        /// </summary>
        private void buildVolTable3()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            long pos = 1300;
            long max = 210000;
            long min = 80000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (long i = 0; i <= pos; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(min + Math.Abs(i * (max - min) / pos));
            }
        }
     
        /// <summary>
        /// The step comes from bit 0 of register 88 on device 234, the flag getVol and setVol use
        /// for CPU_VOLTAGE_3. -1 followed by 80000..200000 gives 242 entries at step 500 or 122 at
        /// step 1000.
        /// </summary>
        private void buildVolTable4()
        {
            byte mask = (byte)Class_MSISMBService.ByteRead(234, 88);
            mask &= 0x01;
            long interval = mask == 0 ? 500 : 1000;
            long start = 80000;
            long end = 200000;
            long vol = 0;
            int i = 0;

            vt.Vol4.Add(-1);
            do
            {
                vol = start + interval * i;
                vt.Vol4.Add(vol);
                i++;
            } while (vol != end);
        }

        /// <summary>
        /// 60000..200000 in steps of 1000 gives 141 entries and no -1. With "KabyLake" it returns
        /// at once and leaves vt.Vol5 empty; SystemInfor also hides CPU_VOLTAGE_4 for that name, so
        /// buildTable does not reach it.
        /// </summary>
        private void buildVolTable5()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            long start = 60000;
            long end = 200000;
            long vol = 0;
            int i = 0;
            do
            {
                vol = start + 1000 * i;
                vt.Vol5.Add(vol);
                i++;
            } while (vol != end);
        }

        /// <summary>
        /// Same 141-entry layout as buildVolTable5, built for every CPU name.
        /// </summary>
        private void buildVolTable6()
        {
            long start = 60000;
            long end = 200000;
            long vol = 0;
            int i = 0;
            do
            {
                vol = start + 1000 * i;
                vt.Vol6.Add(vol);
                i++;
            } while (vol != end);
        }

        /// <summary>
        /// 0x3DE is 990, so this gives 991 entries 0, 100, ..., 99000, with the SMB value list
        /// holding i at the same position.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset1ToSMBVal.Add((int)i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Same 991-entry layout, for the item getVol reads through channel 2.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset2ToSMBVal.Add((int)i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        /// <summary>
        /// Same 991-entry layout, for the item read through channel 1.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset3ToSMBVal.Add((int)i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        /// <summary>
        /// Same 991-entry layout, for the item read through channel 3.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset4ToSMBVal.Add((int)i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        /// <summary>
        /// Same 991-entry layout, for the item read through channel 4.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset5ToSMBVal.Add((int)i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        /// <summary>
        /// Same 991-entry layout, for the item read through channel 5.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset6ToSMBVal.Add((int)i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Builds the table for one item key. The three ratio tables are filled only when empty,
        /// but FSB and the fan lists are appended on every call, so a repeated call for those keys
        /// leaves duplicate entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case CPU_GRAPHICS:
                    // CPU fills the list through ref. The emptiness check makes a repeated call
                    // harmless for this table.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case RING_VOLTAGE:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case CPU_CORE_RATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case BASE_CLOCK:
                    // BuildFSBTable is called without an emptiness check, unlike the three ratio
                    // tables above.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case CPU_VOLTAGE_0:
                    {
                        // Voltage tables are built only for items SystemInfor shows. A hidden
                        // item's lists stay empty, so getVolCount returns 0 for it.
                        if (SystemInfor(CPU_VOLTAGE_0) != "")
                            buildVolTable1();
                    }
                    break;
                case CPU_VOLTAGE_1:
                    {
                        if (SystemInfor(CPU_VOLTAGE_1) != "")
                            buildVolTable2();
                    }
                    break;
                case CPU_VOLTAGE_2:
                    {
                        if (SystemInfor(CPU_VOLTAGE_2) != "")
                            buildVolTable3();
                    }
                    break;
                case CPU_VOLTAGE_3:
                    {
                        if (SystemInfor(CPU_VOLTAGE_3) != "")
                            buildVolTable4();
                    }
                    break;
                case CPU_VOLTAGE_4:
                    {
                        if (SystemInfor(CPU_VOLTAGE_4) != "")
                            buildVolTable5();
                    }
                    break;
                case CPU_VOLTAGE_5:
                    {
                        if (SystemInfor(CPU_VOLTAGE_5) != "")
                            buildVolTable6();
                    }
                    break;
                case CPU_VOLTAGE_11:
                    {
                        if (SystemInfor(CPU_VOLTAGE_11) != "")
                            buildRefVolTable();
                    }
                    break;
                case CPU_VOLTAGE_12:
                    {
                        if (SystemInfor(CPU_VOLTAGE_12) != "")
                            buildRefVolTable2();
                    }
                    break;
                case CPU_VOLTAGE_13:
                    {
                        if (SystemInfor(CPU_VOLTAGE_13) != "")
                            buildRefVolTable3();
                    }
                    break;
                case CPU_VOLTAGE_14:
                    {
                        if (SystemInfor(CPU_VOLTAGE_14) != "")
                            buildRefVolTable4();
                    }
                    break;
                case CPU_VOLTAGE_15:
                    {
                        if (SystemInfor(CPU_VOLTAGE_15) != "")
                            buildRefVolTable5();
                    }
                    break;
                case CPU_VOLTAGE_16:
                    {
                        if (SystemInfor(CPU_VOLTAGE_16) != "")
                            buildRefVolTable6();
                    }
                    break;
                case CPU_VOLTAGE_17:
                    {
                        if (SystemInfor(CPU_VOLTAGE_17) != "")
                            buildRefVolTable7();
                    }
                    break;
                case CPU_VOLTAGE_18:
                    {
                        if (SystemInfor(CPU_VOLTAGE_18) != "")
                            buildRefVolTable8();
                    }
                    break;
                case CPU_VOLTAGE_19:
                    {
                        if (SystemInfor(CPU_VOLTAGE_19) != "")
                            buildRefVolTable9();
                    }
                    break;
                case CPU_VOLTAGE_20:
                    {
                        if (SystemInfor(CPU_VOLTAGE_20) != "")
                            buildRefVolTable10();
                    }
                    break;
                case CPU_VOLTAGE_21:
                    {
                        if (SystemInfor(CPU_VOLTAGE_21) != "")
                            buildVolOffsetTable1();
                    }
                    break;
                case CPU_VOLTAGE_22:
                    {
                        if (SystemInfor(CPU_VOLTAGE_22) != "")
                            buildVolOffsetTable2();
                    }
                    break;
                case CPU_VOLTAGE_23:
                    {
                        if (SystemInfor(CPU_VOLTAGE_23) != "")
                            buildVolOffsetTable3();
                    }
                    break;
                case CPU_VOLTAGE_24:
                    {
                        if (SystemInfor(CPU_VOLTAGE_24) != "")
                            buildVolOffsetTable4();
                    }
                    break;
                case CPU_VOLTAGE_25:
                    {
                        if (SystemInfor(CPU_VOLTAGE_25) != "")
                            buildVolOffsetTable5();
                    }
                    break;
                case CPU_VOLTAGE_26:
                    {
                        if (SystemInfor(CPU_VOLTAGE_26) != "")
                            buildVolOffsetTable6();
                    }
                    break;
                case FAN_SPEED_TH:

                    // Fifty threshold strings, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        string str = (i * 100) + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
                // Both fan keys append the same four duty strings, so the list grows by four each
                // time either key is built.
                case CPU_FAN_SPEED:
                case PUMP_FAN_SPEED:

                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // These keys have no table on this board.
                case CPU_GRAPHICS_FREQ:
                case CPU_CLOCK:
                case CPU_VOLTAGE_6:
                case CPU_VOLTAGE_7:
                case CPU_VOLTAGE_8:
                case CPU_VOLTAGE_9:
                case CPU_VOLTAGE_10:
                    break;
            }
        }

        /// <summary>
        /// Returns early for "KabyLake", where SystemInfor also hides this item. Otherwise it
        /// builds 254 ascending entries from 124000 to 377000 in steps of 1000, paired with
        /// register codes 254..129 and then 0..127, leaving codes 128 and 255 unmapped.
        /// </summary>
        private void buildRefVolTable()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            for (long i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                // Both the numerator and the divisor are negative, so the quotient is already
                // positive. Code 254 gives 124000, code 200 gives 124000 + 54*1000 = 178000, and
                // code 129 gives 249000.
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / (129 - 254)));
            }

            for (long i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                // Codes 0..127 continue upward: 0 gives 250000 and 127 gives 377000, with no gap
                // after 249000.
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000) / 127));
            }
        }

        /// <summary>
        /// Same code layout as buildRefVolTable, built for every CPU name.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (long i = 254; i >= 129; i--)
            {
                vt.DDRRef2ToSMBVal.Add((int)i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / (129 - 254)));
            }

            for (long i = 0; i <= 127; i++)
            {
                vt.DDRRef2ToSMBVal.Add((int)i);
                vt.DDRRef2.Add(250000 + Math.Abs(i * (377000 - 250000) / 127));
            }
        }

        /// <summary>
        /// 224 entries. Codes 96..0 map to 12000..60000, and codes 129..255 map to 60500..123500,
        /// all in steps of 500. Codes 97..128 are unmapped.
        /// </summary>
        private void buildRefVolTable3()
        {
            long interval = 500;
            // The sbyte counter stops once it drops below 0, and (byte)i stores codes 96 down to
            // 0.
            for (sbyte i = 96; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(12000 + (96 - i) * interval);
            }

            // Worked example: code 129 gives 60500 and code 200 gives 60500 + 71*500 = 96000.
            for (int i = 129; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(60500 + (i - 129) * interval);
            }
        }

        private void buildRefVolTable4()
        {
            long interval = 500; 
            for (sbyte i = 96; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(12000 + (96 - i) * interval);
            }

            for (int i = 129; i <= 255; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(60500 + (i - 129) * interval);
            }
        }

        /// <summary>
        /// -1 followed by 80000..210000 in steps of 100, the same layout as vt.Vol2, with a
        /// parallel code list of -1 and 0..1300.
        /// </summary>
        private void buildRefVolTable5()
        {
            long pos = 1300;
            long max = 210000;
            long min = 80000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (long i = 0; i <= pos; i++)
            {
                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add(min + Math.Abs(i * (max - min) / pos));
            }
        }

        /// <summary>
        /// With "SkyLake", uses the 224-entry layout of buildRefVolTable3. Otherwise codes 168..129
        /// map to 60000..99000 and codes 0..127 to 100000..227000, in steps of 1000.
        /// </summary>
        private void buildRefVolTable6()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                long interval = 500;
                for (sbyte i = 96; i >= 0; i--)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(12000 + (96 - i) * interval);
                }

                for (int i = 129; i <= 255; i++)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(60500 + (i - 129) * interval);
                }
            }
            else
            {
                // Worked example: code 168 gives 60000, code 150 gives 60000 + 18*39000/39 =
                // 78000, and code 129 gives 99000.
                for (long i = 168; i >= 129; i--)
                {
                    vt.DDRRef6ToSMBVal.Add((int)i);
                    vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)));
                }

                for (long i = 0; i <= 127; i++)
                {
                    vt.DDRRef6ToSMBVal.Add((int)i);
                    vt.DDRRef6.Add(100000 + Math.Abs(i * (227000 - 100000) / 127));
                }
            }

        }

        /// <summary>
        /// With "SkyLake", uses the 224-entry layout of buildRefVolTable3. Otherwise codes 188..129
        /// map to 60000..119000 and codes 0..127 to 120000..247000, in steps of 1000.
        /// </summary>
        private void buildRefVolTable7()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                long interval = 500;
                for (sbyte i = 96; i >= 0; i--)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(12000 + (96 - i) * interval);
                }

                for (int i = 129; i <= 255; i++)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(60500 + (i - 129) * interval);
                }
            }
            else
            {
                // Worked example: code 188 gives 60000, code 150 gives 60000 + 38*1000 = 98000,
                // and code 129 gives 119000.
                for (long i = 188; i >= 129; i--)
                {
                    vt.DDRRef7ToSMBVal.Add((int)i);
                    vt.DDRRef7.Add(60000 + Math.Abs((i - 188) * (119000 - 60000) / (129 - 188)));
                }

                for (long i = 0; i <= 127; i++)
                {
                    vt.DDRRef7ToSMBVal.Add((int)i);
                    vt.DDRRef7.Add(120000 + Math.Abs(i * (247000 - 120000) / 127));
                }
            }
        }

        /// <summary>
        /// The step comes from bit 1 of register 88 on device 234, the flag CPU_VOLTAGE_18 uses;
        /// bit 0 of the same register is CPU_VOLTAGE_3's. -1 followed by 80000..200000 gives 242 or
        /// 122 entries.
        /// </summary>
        private void buildRefVolTable8()
        {
            byte mask = (byte)Class_MSISMBService.ByteRead(234, 88);
            mask = (byte)((mask & 0x02) >> 1);
            long interval = mask == 0 ? 500 : 1000;
            long start = 80000;
            long end = 200000;
            long vol = 0;
            int i = 0;

            vt.DDRRef8.Add(-1);
            do
            {
                vol = start + interval * i;
                vt.DDRRef8.Add(vol);
                i++;
            } while (vol != end);
        }

        /// <summary>
        /// Returns early for "SkyLake", where SystemInfor also hides this item. Codes 168..129 map
        /// to 60000..99000 and codes 0..100 to 100000..200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                return;
            for (long i = 168; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add((int)i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)));
            }

            for (long i = 0; i <= 100; i++)
            {
                vt.DDRRef9ToSMBVal.Add((int)i);
                vt.DDRRef9.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Codes 40..1 map to 60000..99000 and codes 128..228 to 100000..200000, in steps of 1000.
        /// Code 0 is missing, which is why getVol turns a zero read into 128.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (long i = 40; i >= 1; i--)
            {
                vt.DDRRef10ToSMBVal.Add((int)i);
                // Worked example: code 40 gives 60000, code 20 gives 60000 + 20*39000/39 = 80000,
                // and code 1 gives 99000.
                vt.DDRRef10.Add(60000 + Math.Abs((i - 40) * (99000 - 60000) / (1 - 40)));
            }

            for (long i = 128; i <= 228; i++)
            {
                vt.DDRRef10ToSMBVal.Add((int)i);
                vt.DDRRef10.Add(100000 + Math.Abs((i - 128) * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Writes the table entry at pos for one item. pos must lie within 0..Count-1 of that
        /// item's table, or the list indexer throws ArgumentOutOfRangeException. Most items are
        /// skipped when SystemInfor hides them.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            byte data;
            int nValue;
            bool bValue;

            switch (Vol)
            {
                case RING_VOLTAGE:
                    {
                        // Sends the ratio stored at pos, which may be -1 when the table holds an
                        // automatic entry.
                        if (SystemInfor(RING_VOLTAGE) != "")
                            setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case CPU_VOLTAGE_0:
                    {
                        if (SystemInfor(CPU_VOLTAGE_0) != "")
                        {
                            // With "SkyLake", the value also goes to setSVIDVol before the
                            // register write below.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                setSVIDVol((int)vt.Vol1[pos]);
                            // The flag must be read from the same register bit getVol uses, or the
                            // encoded step byte would be read back at the other step size.
                            byte mask = (byte)Class_MSISMBService.ByteRead(224, 88);
                            mask = (byte)((mask & 0x02) >> 1);

                            nValue = (int)(vt.Vol1[pos]);
                            // Positive values use the inverse of getVol's encoding, in units of
                            // 100. With flag 0, an odd value (one ending in 5) sets bit 7 and
                            // drops the half step: 120500 becomes 1205, then 1200 with bit 7, then
                            // step byte 120. Results above 255 are clamped in this branch only.
                            if (nValue > 0)
                            {
                                bValue = false;
                                nValue /= 100;
                                data = (byte)Class_MSISMBService.ByteRead(224, 229);
                                byte tmp = 0;
                                if (mask == 0)
                                {
                                    bValue = ((nValue % 2) == 1);
                                    if (bValue == true)
                                    {
                                        nValue -= 5;
                                        data |= 0x80;
                                    }
                                    else
                                        data &= 0x7F;
                                    tmp = (byte)Math.Min(nValue / 10, 255);
                                }
                                else
                                {
                                    // With flag 1, a remainder of 10 modulo 20 marks the half
                                    // step: 121000 becomes 1210, then 1200 with bit 7, then step
                                    // byte 60.
                                    bValue = ((nValue % 20) == 10);
                                    if (bValue == true)
                                    {
                                        nValue -= 10;
                                        data |= 0x80;
                                    }
                                    else
                                        data &= 0x7F;
                                    tmp = (byte)(nValue / 20);
                                }
                                // The second register is read before the change and only bit 7 is
                                // altered, so its other bits keep their values.
                                Class_MSISMBService.ByteWrite(224, 227, tmp);
                                Class_MSISMBService.ByteWrite(224, 229, data);
                            }
                            else
                            {
                                // -1 (m_Auto) and other non-positive entries clear bit 7 and write
                                // a zero step byte, which getVol reads back as zero and maps to
                                // 190000 or -1.
                                data = (byte)Class_MSISMBService.ByteRead(224, 229);
                                data &= 0x7F;
                                Class_MSISMBService.ByteWrite(224, 227, 0);
                                Class_MSISMBService.ByteWrite(224, 229, data);
                            }
                        }
                    }
                    break;
                case CPU_VOLTAGE_1:
                    {
                        if (SystemInfor(CPU_VOLTAGE_1) != "")
                            setVol1((int)vt.Vol2[pos]);
                    }
                    break;
                case CPU_VOLTAGE_2:
                    {
                        if (SystemInfor(CPU_VOLTAGE_2) != "")
                            setRingVol((int)vt.Vol3[pos]);
                    }
                    break;
                case CPU_VOLTAGE_3:
                    {
                        if (SystemInfor(CPU_VOLTAGE_3) != "")
                        {
                            // The flag is bit 0 of register 88 on device 234, as in getVol for
                            // this item.
                            byte mask = (byte)Class_MSISMBService.ByteRead(234, 88);
                            mask &= 0x01;
                            nValue = (int)(vt.Vol4[pos]);
                            if (nValue > 0)
                            {
                                // The fixed offset added in getVol is removed before encoding. For
                                // example, 96000 without "SkyLake" becomes 95000, then 950, which
                                // is even, so bit 6 is cleared and step byte 95 is written.
                                nValue -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000;
                                bValue = false;
                                nValue /= 100;
                                data = (byte)Class_MSISMBService.ByteRead(234, 229);
                                byte tmp = 0;
                                if (mask == 0)
                                {
                                    bValue = ((nValue % 2) == 1);
                                    if (bValue == true)
                                    {
                                        nValue -= 5;
                                        data |= 0x40;
                                    }
                                    else
                                        data &= 0xBF;
                                    tmp = (byte)(nValue / 10);
                                }
                                else
                                {
                                    bValue = ((nValue % 20) == 10);
                                    if (bValue == true)
                                    {
                                        nValue -= 10;
                                        data |= 0x40;
                                    }
                                    else
                                        data &= 0xBF;
                                    tmp = (byte)(nValue / 20);
                                }
                                // The step byte goes to register 228 and bit 6 goes to register
                                // 229 on device 234, the pair getVol reads for this item.
                                Class_MSISMBService.ByteWrite(234, 228, tmp);
                                Class_MSISMBService.ByteWrite(234, 229, data);
                            }
                            else
                            {
                                // Clearing only bit 6 keeps bit 7 of the shared register, which
                                // belongs to CPU_VOLTAGE_18.
                                data = (byte)Class_MSISMBService.ByteRead(234, 229);
                                data &= 0xBF;
                                Class_MSISMBService.ByteWrite(234, 228, 0);
                                Class_MSISMBService.ByteWrite(234, 229, data);
                            }
                        }
                    }
                    break;
                case CPU_VOLTAGE_4:
                    {
                        if (SystemInfor(CPU_VOLTAGE_4) != "")
                        {
                            // curVol is filled by getVol(10, ...) and then moved toward pos by at
                            // most 5 table positions per write, with each intermediate entry
                            // written. For example, going from 0 to 12 writes positions 5, 10 and
                            // 12, and going from 12 down to 3 writes 7 and 3. Each loop ends when
                            // curVol reaches pos.
                            int curVol=0;
                            getVol(10, ref curVol, true);
                            if(pos>=curVol)
                            while (true)
                            {
                                curVol = (pos > (curVol + 5)) ? (curVol + 5) : pos;
                                // The register value is the table entry divided by 100, so 120000
                                // is written as 1200, the inverse of the *100 in getVol. The CPU
                                // name picks between two pv3203 write calls.
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[curVol] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[curVol] / 100);
                                if (pos == curVol) break;
                            }
                            else
                                while (true)
                                {
                                    curVol = (pos < (curVol - 5)) ? (curVol - 5) : pos;
                                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                        pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[curVol] / 100);
                                    else
                                        pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[curVol] / 100);
                                    if (pos == curVol) break;
                                }
                        }
                    }
                    break;
                case CPU_VOLTAGE_5:
                    {
                        if (SystemInfor(CPU_VOLTAGE_5) != "")
                        {
                            // Same stepped write for vt.Vol6 on the VOL6 device, starting from the
                            // position reported by getVol(11, ...).
                            int curVol = 0;
                            getVol(11, ref curVol, true);
                            if (pos >= curVol)
                                while (true)
                                {
                                    curVol = (pos > (curVol + 5)) ? (curVol + 5) : pos;
                                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                        pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[curVol] / 100);
                                    else
                                        pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[curVol] / 100);
                                    if (pos == curVol) break;
                                }
                            else
                                while (true)
                                {
                                    curVol = (pos < (curVol - 5)) ? (curVol - 5) : pos;
                                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                        pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[curVol] / 100);
                                    else
                                        pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[curVol] / 100);
                                    if (pos == curVol) break;
                                }
                        }
                    }
                    break;
                case CPU_VOLTAGE_11:
                    {
                        // The GPIO output call runs before the SystemInfor check, so it happens
                        // even when the item is hidden.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                        if (SystemInfor(CPU_VOLTAGE_11) != "")
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case CPU_VOLTAGE_12:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                        if (SystemInfor(CPU_VOLTAGE_12) != "")
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL2_PORT), vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case CPU_VOLTAGE_13:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                        if (SystemInfor(CPU_VOLTAGE_13) != "")
                        {

                            // The register target depends on the CPU name, but the code always
                            // comes from vt.DDRRef3ToSMBVal, matching the read in getVol.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VREF_C_PORT), vt.DDRRef3ToSMBVal[pos]);
                            else
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL3_PORT), vt.DDRRef3ToSMBVal[pos]);
                        }
                    }
                    break;
                case CPU_VOLTAGE_14:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                        if (SystemInfor(CPU_VOLTAGE_14) != "")
                        {

                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VREF_D_PORT), vt.DDRRef4ToSMBVal[pos]);
                            else
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL3_PORT + 1), vt.DDRRef4ToSMBVal[pos]);
                        }
                    }
                    break;
                case CPU_VOLTAGE_15:
                    {
                        // setGTVol uses the same mailbox formula as setVol1, on channel 1.
                        if (SystemInfor(CPU_VOLTAGE_15) != "")
                            setGTVol((int)vt.DDRRef5[pos]);
                    }
                    break;
                case CPU_VOLTAGE_16:
                    {
                        if (SystemInfor(CPU_VOLTAGE_16) != "")
                        {
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VREF_C_PORT), vt.DDRRef3ToSMBVal[pos]);
                            else
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL6_PORT), vt.DDRRef6ToSMBVal[pos]);
                        }
                    }
                    break;
                case CPU_VOLTAGE_17:
                    {
                        if (SystemInfor(CPU_VOLTAGE_17) != "")
                        {
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (byte)(DEVICE_SLAVE_ADDRESS.VREF_D_PORT), vt.DDRRef4ToSMBVal[pos]);
                            else
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL7_PORT), vt.DDRRef7ToSMBVal[pos]);
                        }
                    }
                    break;
                case CPU_VOLTAGE_18:
                    {
                        if (SystemInfor(CPU_VOLTAGE_18) != "")
                        {
                            // Flag bit 1 of register 88 on device 234, matching buildRefVolTable8
                            // and getVol for this item.
                            byte mask = (byte)Class_MSISMBService.ByteRead(234, 88);
                            mask = (byte)((mask & 0x02) >> 1);
                            nValue = (int)(vt.DDRRef8[pos]);
                            if (nValue > 0)
                            {
                                // The 5000 or 3000 added by getVol is removed. For example, 88000
                                // without "SkyLake" becomes 85000, then 850, which is even, so bit
                                // 7 is cleared and step byte 85 goes to register 227.
                                nValue -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000;
                                bValue = false;
                                nValue /= 100;
                                data = (byte)Class_MSISMBService.ByteRead(234, 229);
                                byte tmp = 0;
                                if (mask == 0)
                                {
                                    bValue = ((nValue % 2) == 1);
                                    if (bValue == true)
                                    {
                                        nValue -= 5;
                                        data |= 0x80;
                                    }
                                    else
                                        data &= 0x7F;
                                    tmp = (byte)(nValue / 10);
                                }
                                else
                                {
                                    bValue = ((nValue % 20) == 10);
                                    if (bValue == true)
                                    {
                                        nValue -= 10;
                                        data |= 0x80;
                                    }
                                    else
                                        data &= 0x7F;
                                    tmp = (byte)(nValue / 20);
                                }
                                // Register 229 on device 234 is shared with CPU_VOLTAGE_3, which
                                // owns bit 6. This path changes only bit 7 of the byte it has just
                                // read.
                                Class_MSISMBService.ByteWrite(234, 227, tmp);
                                Class_MSISMBService.ByteWrite(234, 229, data);
                            }
                            else
                            {
                                data = (byte)Class_MSISMBService.ByteRead(234, 229);
                                data &= 0x7F;
                                Class_MSISMBService.ByteWrite(234, 227, 0);
                                Class_MSISMBService.ByteWrite(234, 229, data);
                            }
                        }
                    }
                    break;
                case CPU_VOLTAGE_19:
                    {
                        // Code-indexed items write the register code paired with the chosen
                        // voltage.
                        if (SystemInfor(CPU_VOLTAGE_19) != "")
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL9_PORT), vt.DDRRef9ToSMBVal[pos]);
                    }
                    break;
                case CPU_VOLTAGE_20:
                    {
                        // For example, position 40 of vt.DDRRef10 is 100000 and writes code 128.
                        if (SystemInfor(CPU_VOLTAGE_20) != "")
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)(DEVICE_SLAVE_ADDRESS.REFVOL10_PORT), vt.DDRRef10ToSMBVal[pos]);
                    }
                    break;
                case CPU_VOLTAGE_21:
                    {
                        // The channel numbers passed to setVolOffset match those getVol passes to
                        // getVolOffset for the same item.
                        if (SystemInfor(CPU_VOLTAGE_21) != "")
                            setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;
                case CPU_VOLTAGE_22:
                    {
                        if (SystemInfor(CPU_VOLTAGE_22) != "")
                            setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;
                case CPU_VOLTAGE_23:
                    {
                        if (SystemInfor(CPU_VOLTAGE_23) != "")
                            setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;
                case CPU_VOLTAGE_24:
                    {
                        if (SystemInfor(CPU_VOLTAGE_24) != "")
                            setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;
                case CPU_VOLTAGE_25:
                    {
                        if (SystemInfor(CPU_VOLTAGE_25) != "")
                            setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case CPU_VOLTAGE_26:
                    {
                        if (SystemInfor(CPU_VOLTAGE_26) != "")
                            setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts a table value to a mailbox value as (value*1024/10000+5)/10, the inverse of
        /// getVCoreOffset; negative values write 0. For example, 100000 gives 10240+5 = 10245, then
        /// 1024. 130000 gives 1331, which getVCoreOffset turns back into 130000.
        /// </summary>
        public override void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, (pos < 0) ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion as setVol1, on mailbox channel 2. A -1 (m_Auto) entry writes 0, the
        /// value getVCoreOffset treats as automatic.
        /// </summary>
        public override void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);

        }

        /// <summary>
        /// Same conversion as setVol1, on mailbox channel 1.
        /// </summary>
        public override void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, (Vol < 0) ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);

        }

        /// <summary>
        /// Doubles as the availability test: a non-empty string shows an item, and voltage table
        /// builds, getVol hardware reads and most setVol writes are skipped on an empty string.
        /// Several results depend on the CPU name, so the visible item set follows CPU_Real_Name at
        /// the time of each call.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string id = "";
            switch (info)
            {

                #region -----------------------【目前正在使用的字串】------------------------------
                // Fixed vendor and component strings. The second key of each pair returns a board
                // or chip identifier from the base class.
                case CPU_NAME:
                    id = "Intel";
                    break;
                case CPU_NAME2:
                    id = sMB;
                    break;
                case MB_NAME:
                    id = "Intel";
                    break;
                case MB_NAME2:
                    id = sMB;
                    break;
                case SUPERIO_NAME:
                    id = "Nuvoton";
                    break;
                case SUPERIO_NAME2:
                    id = GetSuperIO();
                    break;

                case RING_VOLTAGE:
                    // Ring ratio is offered only when CPU.LockMailBox() is false.
                    id = (CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;
                case CPU_CORE_RATIO:
                    // CPU ratio is offered only when CPU.BoolKsku() is true.
                    id = (CPU.BoolKsku()) ? "CPU Ratio" : "";
                    break;
                case CPU_GRAPHICS_FREQ:
                    break;
                case CPU_CLOCK:
                    // "1" is a non-empty marker meaning present; the text is not shown as a label.
                    id = "1";
                    break;
                case BASE_CLOCK:
                    id = "Base Clock (MHz)";
                    break;

                case CPU_GRAPHICS_USAGE:
                    id = "1";
                    break;
                case EFFECT_CPU_CLOCK:
                    break;

                case CPU_VOLTAGE_0:
                    // The same key is labelled and built differently by CPU name, so the table
                    // built by buildVolTable1 and this label always follow the same test.
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "CPU Core voltage" : "VCCIN voltage";
                    break;
                case CPU_VOLTAGE_1:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage";
                    break;
                case CPU_VOLTAGE_2:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case CPU_VOLTAGE_3:
                    id = "IO voltage";
                    break;
                case CPU_VOLTAGE_4:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B (V)";
                    break;
                case CPU_VOLTAGE_5:
                    id = "DRAM CH_C/D (V)";
                    break;
                case CPU_VOLTAGE_10:
                    id = "DDR VREF";
                    break;
                case CPU_VOLTAGE_11:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM VPP CH_A/B (V)";
                    break;
                case CPU_VOLTAGE_12:
                    id = "DRAM VPP CH_C/D (V)";
                    break;
                case CPU_VOLTAGE_13:
                    // Under "KabyLake" these two items read the VREF_C and VREF_D registers, which
                    // the labels reflect.
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_C (V)" : "DRAM VREF CH_A (V)";
                    break;
                case CPU_VOLTAGE_14:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_D (V)" : "DRAM VREF CH_B (V)";
                    break;
                case CPU_VOLTAGE_15:
                    break;
                case CPU_VOLTAGE_16:
                    // Under "SkyLake" these two keys read the VREF_C and VREF_D registers and use
                    // the 12000..123500 layout. Other names use the REFVOL6 and REFVOL7 devices.
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_C (V)" : "PLL voltage";
                    break;
                case CPU_VOLTAGE_17:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_D (V)" : "PLL OC voltage";
                    break;
                case CPU_VOLTAGE_18:
                    id = "SA voltage";
                    break;
                case CPU_VOLTAGE_19:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : "ST voltage";
                    break;
                case CPU_VOLTAGE_20:
                    id = "PCH voltage";
                    break;
                case CPU_VOLTAGE_21:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage offset";
                    break;
                case CPU_VOLTAGE_22:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage offset";
                    break;
                case CPU_VOLTAGE_23:
                    break;
                case CPU_VOLTAGE_24:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Uncore voltage offset";
                    break;
                case CPU_VOLTAGE_25:
                    break;
                case CPU_VOLTAGE_26:
                    break;

                case BOARD_VOLTAGE_0:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "VCCIN voltage";
                    break;
                case BOARD_VOLTAGE_1:
                    id = "IO voltage";
                    break;
                case BOARD_VOLTAGE_2:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B voltage";
                    break;
                case BOARD_VOLTAGE_3:
                    id = "DRAM CH_C/D voltage";
                    break;
                case BOARD_VOLTAGE_4:
                    id = "SA voltage";
                    break;
                case BOARD_VOLTAGE_5:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case BOARD_VOLTAGE_6:
                    break;

                case FAN_SPEED_TH:
                    break;

                case CPU_FAN_SPEED:
                    id = "CPU fan 1";
                    break;
                case PUMP_FAN_SPEED:
                    id = "PUMP fan 1";
                    break;
                case FAN4_SPEED:
                    id = "SYS fan 1";
                    break;
                case FAN5_SPEED:
                    id = "SYS fan 2";
                    break;
                case FAN6_SPEED:
                    id = "SYS fan 3";
                    break;
                case FAN7_SPEED:
                    id = "SYS fan 4";
                    break;



                case RING_FREQUENCY:
                    id = "1";
                    break;
                case DRAM_FREQUENCY:
                    id = "1";
                    break;
                case CPU_TEMPERATURE_PACKAGE:
                    id = "1";
                    break;
                case CPU_TEMPERATURE_CORE_1:
                    id = "1";
                    break;

                case CPU_TEMPERATURE_PCH:
                    id = "CPU";
                    break;
                case HWMONITOR_TEMPREATURE_TSI1:
                    break;
                case MOTHERBOARD_TEMPERATURE_SYSTEM:
                    id = "System";
                    break;
                case MOTHERBOARD_TEMPERATURE_MOS:
                    id = "MOS";
                    break;
                case HWMONITOR_TEMPERATURE_PCH:
                    id = "PCH";
                    break;
                case HWMONITOR_TEMPERATURE_D2D_PCI:
                    id = "PCIE 1";
                    break;
                case HWMONITOR_TEMPERATURE_VCCSA:
                    id = "M.2 1";
                    break;
                case HWMONITOR_TEMPERATURE_VCCIO:
                    id = "M.2 2";
                    break;
                
                case MOTHERBOARD_VENDER:
                    id = "Intel";
                    break;
                case MOTHERBOARD_MODEL:
                    break;
                case GET_ONBOARD_REALTEK_LAN_CONTROLLER:
                    id = "Realtek";
                    break;
                case GET_NEWFLAG:
                    // Returns "1" when bit 7 of the get_NewBios byte is set.
                    byte Flag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    id = ((Flag >> 7) == 1) ? "1" : "";
                    break;
                case GET_BLINK:
                    // Flag is the variable declared in the case above, since all sections of a
                    // switch share one scope. Only bit 6 of get_NewFlag decides the result.
                    Flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    Flag &= 0x40;
                    id = ((Flag >> 6) == 1) ? "1" : "";
                    break;
                #endregion
            }
            return id;
        }

        /// <summary>
        /// Localized display names for tunable and monitored items, taken from the application
        /// resources; an empty string hides the item. Every key passed to FindResource must exist,
        /// or WPF throws. This list is kept apart from SystemInfor, so a visibility change needs
        /// both methods checked.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string id = "";
            switch (info)
            {
                #region -----------------------------目前正在使用的字串---------------------------------
                case RING_VOLTAGE:
                    // Hidden under the same condition as SystemInfor's ring entry, when
                    // CPU.LockMailBox() is true.
                    id = (CPU.LockMailBox()) ? "" : (String)Application.Current.FindResource("m_Ringratio");
                    break;
                case CPU_CORE_RATIO:
                    break;
                case BASE_CLOCK:
                    break;

                case CPU_VOLTAGE_0:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (String)Application.Current.FindResource("m_CPUCore_V") : (String)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case CPU_VOLTAGE_1:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case CPU_VOLTAGE_2:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (String)Application.Current.FindResource("m_STV6_V") : (String)Application.Current.FindResource("m_Ring_V");
                    break;
                case CPU_VOLTAGE_3:
                    id = (String)Application.Current.FindResource("m_IO_V");
                    break;
                case CPU_VOLTAGE_4:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case CPU_VOLTAGE_5:
                    id = (String)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case CPU_VOLTAGE_11:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;
                case CPU_VOLTAGE_12:
                    id = (String)Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;
                case CPU_VOLTAGE_13:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (String)Application.Current.FindResource("m_DRAMVREF_C_V") : (String)Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;
                case CPU_VOLTAGE_14:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (String)Application.Current.FindResource("m_DRAMVREF_D_V") : (String)Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;
                case CPU_VOLTAGE_16:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (String)Application.Current.FindResource("m_DRAMVREF_C_V") : (String)Application.Current.FindResource("m_PLL_V");
                    break;
                case CPU_VOLTAGE_17:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (String)Application.Current.FindResource("m_DRAMVREF_D_V") : (String)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case CPU_VOLTAGE_18:
                    id = (String)Application.Current.FindResource("m_SA_V");
                    break;
                case CPU_VOLTAGE_19:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : (string)Application.Current.FindResource("m_ST_V");
                    break;
                case CPU_VOLTAGE_20:
                    id = (String)Application.Current.FindResource("m_PCH_V");
                    break;
                case CPU_VOLTAGE_21:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_CPUCore_V_O");
                    break;
                case CPU_VOLTAGE_22:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_Ring_V_O");
                    break;
                case CPU_VOLTAGE_24:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_UnCore_V_O");
                    break;

                case BOARD_VOLTAGE_0:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case BOARD_VOLTAGE_1:
                    id = (String)Application.Current.FindResource("m_IO_V");
                    break;
                case BOARD_VOLTAGE_2:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case BOARD_VOLTAGE_3:
                    id = (String)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case BOARD_VOLTAGE_4:
                    id = (String)Application.Current.FindResource("m_SA_V");
                    break;
                case BOARD_VOLTAGE_5:
                    id = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_Ring_V");
                    break;

                case CPU_FAN_SPEED:
                    id = "CPU fan 1";
                    break;
                case PUMP_FAN_SPEED:
                    id = "PUMP fan 1";
                    break;
                case FAN4_SPEED:
                    id = "SYS fan 1";
                    break;
                case FAN5_SPEED:
                    id = "SYS fan 2";
                    break;
                case FAN6_SPEED:
                    id = "SYS fan 3";
                    break;
                case FAN7_SPEED:
                    id = "SYS fan 4";
                    break;

                case CPU_TEMPERATURE_PCH:
                    id = (String)Application.Current.FindResource("m_CPU");
                    break;
                case MOTHERBOARD_TEMPERATURE_SYSTEM:
                    id = (String)Application.Current.FindResource("m_SYS");
                    break;
                case MOTHERBOARD_TEMPERATURE_MOS:
                    id = "MOS";
                    break;
                case HWMONITOR_TEMPERATURE_PCH:
                    id = "PCH";
                    break;
                case HWMONITOR_TEMPERATURE_D2D_PCI:
                    id = "PCIE 1";
                    break;
                case HWMONITOR_TEMPERATURE_VCCSA:
                    id = "M.2 1";
                    break;
                case HWMONITOR_TEMPERATURE_VCCIO:
                    id = "M.2 2";
                    break;
                #endregion
            }
            return id;
        }

        /// <summary>
        /// Device and register numbers passed to the SMBus service as bytes. Entries with equal
        /// numbers name the same device, for example 234 for VOL4 and REFVOL8, or 36 for REFVOL6,
        /// REFVOL7 and REFVOL9. The literals 224, 234 and 88 in the build and set methods are
        /// VOL1_SLV, VOL4_SLV and register 0x58.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 224,
            VOL1_PORT = 227,
            VOL2_SLV = 255,
            VOL2_PORT = 255,
            VOL3_SLV = 255,
            VOL3_PORT = 255,
            VOL4_SLV = 234,
            VOL4_PORT = 228,
            VOL5_SLV = 66,
            VOL5_PORT = 1,
            VOL6_SLV = 68,
            VOL6_PORT = 1,
            REFVOL1_SLV = 42,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 3,
            REFVOL3_SLV = 38,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 38,
            REFVOL4_PORT = 3,
            REFVOL5_SLV = 255,
            REFVOL5_PORT = 255,
            REFVOL6_SLV = 36,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 36,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 234,
            REFVOL8_PORT = 227,
            REFVOL9_SLV = 36,
            REFVOL9_PORT = 1,
            REFVOL10_SLV = 42,
            REFVOL10_PORT = 1,
            VREF_C_SLV = 40,
            VREF_C_PORT = 1,
            VREF_D_SLV = 40,
            VREF_D_PORT = 2,
            CPU_PHASE = 138,
            POWER_METER = 180,
            POWERGEN = 0,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        }

        /// <summary>
        /// Warning thresholds in table units (1/100000 of the displayed value), except the FSB
        /// pair, which is compared with vt.FSB entries directly. IsWarningLevel warns at or above
        /// each upper value. Every lower value is 0, so getWarningLevel starts those ranges at
        /// position 0.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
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
            RefVol_Upper = 281000,
            RefVol_Lower = 0,
            RefVol2_Upper = 281000,
            RefVol2_Lower = 0,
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
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0,
        }
        // item keys of this board
        private const int CPU_VOLTAGE_14 = 50000;
        /// <summary>
        /// Each key must be distinct, because they are case labels in the same switch statements
        /// and a duplicate constant value fails to compile.
        /// </summary>
        private const int CPU_VOLTAGE_16 = 50001;
        private const int CPU_VOLTAGE_17 = 50002;
        private const int CPU_VOLTAGE_18 = 50003;
        private const int CPU_VOLTAGE_19 = 50004;
        private const int CPU_VOLTAGE_20 = 50005;
        private const int CPU_VOLTAGE_21 = 50006;
        private const int CPU_VOLTAGE_22 = 50007;
        private const int CPU_VOLTAGE_24 = 50008;
        private const int CPU_VOLTAGE_0 = 50009;
        private const int CPU_VOLTAGE_1 = 50010;
        private const int CPU_VOLTAGE_2 = 50011;
        private const int CPU_VOLTAGE_3 = 50012;
        private const int CPU_VOLTAGE_4 = 50013;
        private const int CPU_VOLTAGE_5 = 50014;
        private const int CPU_VOLTAGE_11 = 50015;
        private const int CPU_VOLTAGE_12 = 50016;
        private const int CPU_VOLTAGE_13 = 50017;
        private const int CPU_VOLTAGE_15 = 50018;
        private const int CPU_VOLTAGE_23 = 50019;
        private const int CPU_VOLTAGE_25 = 50020;
        private const int CPU_VOLTAGE_26 = 50021;
        private const int RING_VOLTAGE = 50022;
        private const int BASE_CLOCK = 50023;
        private const int CPU_CORE_RATIO = 50024;
        private const int CPU_FAN_SPEED = 50025;
        private const int PUMP_FAN_SPEED = 50026;
        private const int BOARD_VOLTAGE_0 = 50027;
        private const int BOARD_VOLTAGE_1 = 50028;
        private const int BOARD_VOLTAGE_2 = 50029;
        private const int BOARD_VOLTAGE_3 = 50030;
        private const int BOARD_VOLTAGE_4 = 50031;
        private const int BOARD_VOLTAGE_5 = 50032;
        private const int FAN_SPEED_TH = 50033;
        private const int FAN4_SPEED = 50034;
        private const int FAN5_SPEED = 50035;
        private const int FAN6_SPEED = 50036;
        private const int FAN7_SPEED = 50037;
        private const int CPU_GRAPHICS = 50038;
        private const int CPU_GRAPHICS_FREQ = 50039;
        private const int BOARD_VOLTAGE_6 = 50040;
        private const int CPU_CLOCK = 50041;
        private const int CPU_VOLTAGE_10 = 50042;
        private const int CPU_TEMPERATURE_PCH = 50043;
        private const int MOTHERBOARD_TEMPERATURE_SYSTEM = 50044;
        private const int MOTHERBOARD_TEMPERATURE_MOS = 50045;
        private const int HWMONITOR_TEMPERATURE_PCH = 50046;
        private const int HWMONITOR_TEMPERATURE_D2D_PCI = 50047;
        private const int HWMONITOR_TEMPERATURE_VCCSA = 50048;
        private const int HWMONITOR_TEMPERATURE_VCCIO = 50049;
        private const int CPU_VOLTAGE_6 = 50050;
        private const int CPU_VOLTAGE_7 = 50051;
        private const int CPU_VOLTAGE_8 = 50052;
        private const int CPU_VOLTAGE_9 = 50053;
        private const int CPU_NAME = 50054;
        private const int CPU_NAME2 = 50055;
        private const int MB_NAME = 50056;
        private const int MB_NAME2 = 50057;
        private const int SUPERIO_NAME = 50058;
        private const int SUPERIO_NAME2 = 50059;
        private const int CPU_GRAPHICS_USAGE = 50060;
        private const int EFFECT_CPU_CLOCK = 50061;
        private const int RING_FREQUENCY = 50062;
        private const int DRAM_FREQUENCY = 50063;
        private const int CPU_TEMPERATURE_PACKAGE = 50064;
        private const int CPU_TEMPERATURE_CORE_1 = 50065;
        private const int HWMONITOR_TEMPREATURE_TSI1 = 50066;
        private const int MOTHERBOARD_VENDER = 50067;
        private const int MOTHERBOARD_MODEL = 50068;
        private const int GET_ONBOARD_REALTEK_LAN_CONTROLLER = 50069;
        private const int GET_NEWFLAG = 50070;
        private const int GET_BLINK = 50071;
    }
}
