/*
 * Drives one board's voltage, ratio and fan controls by turning each rail's physical value into a
 * position in a pair of parallel lists and back. The constructor fills the lists through
 * buildTable. getVol reads a rail from an SMBus byte, an isl95858 register, a BIOS or INI value,
 * or hw_GetnVolt, and returns both the list position and the value divided by 100000. setVol takes
 * a position and writes the matching code back to hardware, while getVolDefault, IsWarningLevel
 * and getWarningLevel answer in positions against the same lists. SystemInfor gates all of these:
 * a rail whose label is empty gets no list and is skipped on every read and write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using CommandCenter.Class;

using System.Windows;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// Every method keys on a Mainboard.SYSTEMINFOR value passed as an int, and the same value
    /// selects the matching case in buildTable, getVol, setVol, getVolDefault, IsWarningLevel and
    /// getWarningLevel, so a new rail needs a case in each of them.
    /// </summary>
    class MS7993_1 : Mainboard
    {
        #region CUSTOM_STATIC_VARIABLE
        /// <summary>
        /// Each rail pairs a _SLV value, passed as the first argument of ByteRead and ByteWrite,
        /// with a _PORT value passed as the second; several rails share one slave and differ only
        /// by port.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,
            /// <summary>
            /// C# permits enum members with equal values, so VOL2_SLV and VOL3_SLV both being 0x20
            /// is legal; the code only ever casts these members to int, which keeps the shared
            /// values unambiguous.
            /// </summary>
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Thresholds use the same integer units as the voltage lists, where 100000 becomes 1.0
        /// after getVol's division, so Vol1_Upper of 136000 is 1.36. Only the _Upper members and
        /// the two FSB bounds are read; every other _Lower value is 0 and unused.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB bounds are compared with FSB list entries as they stand, without scaling;
            /// getWarningLevel repeats 97 and 103 as literals, so a change here must be made there
            /// too.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 136000,
            Vol1_Lower = 0,

            Vol2_Upper = 121000,
            Vol2_Lower = 0,

            Vol3_Upper = 116000,
            Vol3_Lower = 0,

            Vol4_Upper = 131000,
            Vol4_Lower = 0,

            Vol5_Upper = 131000,
            Vol5_Lower = 0,

            Vol6_Upper = 180000,
            Vol6_Lower = 0,

            RefVol_Upper = 281000,
            RefVol_Lower = 0,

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

            /// <summary>
            /// Offset thresholds are in VolOffset units, which rise by 100 per position, so 5000 is
            /// position 50 and 20000 is position 200.
            /// </summary>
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
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// read_INI must exist before any getVol call, because the core and GT read paths check
        /// 'on' flags in its VOL section.
        /// </summary>
        public MS7993_1()
            : base()
        {
            // The config path is built by appending a fixed relative path to strWindir, so
            // strWindir must end with a path separator.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // bSupportISL chooses, for CPU_VCORE and DDR_VREF4 in both getVol and setVol, between
            // the isl95858 register path and the offset/BIOS path.
            bSupportISL = isl95858.CheckSupport(0x80, 0);

            // Runs buildTable for SYSTEMINFOR values 0 through 27 on worker threads, so the lists
            // fill in no set order; Parallel.For returns only after every call finishes, so all
            // lists exist once the constructor continues. The cast in the log line only names each
            // value.
            Parallel.For(0, 28, (i) =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", (Mainboard.SYSTEMINFOR)i), false);
                buildTable(i);
            });

            // Inherited fan settings are given this board's numbers; nothing else in this class
            // reads them.
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;
            nDefaultSysFanSpeed_1 = 54;
            nDefaultSysFanSpeed_2 = 56;

        }
        #endregion

        /// <summary>
        /// Both fan hooks delegate entirely to the SuperIO service; setAutoFanEnd passes that
        /// service's bool result straight through.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Each case returns a cached m_ value and refreshes it from hardware only when bHWAction
        /// is true and the rail's SystemInfor label is non-empty. pos1 receives the list position
        /// of the value read, or -1 when IndexOf finds no match. The division by 100000 at the end
        /// applies to every case, so 120000 is returned as 1.2.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float ret = 0f;
            byte B = 0;
            List<string> row = new List<string>();
            string col = "";
            bool NoDynOC = false;
            // pos1 is cleared so a caller sees 0, not its own input, for any rail that is not
            // refreshed.
            pos1 = 0;

            switch (Vol)
            {
                // This case returns the ring-ratio position itself rather than a ratio, so after
                // the final division position 5 comes back as 0.00005.
                case (int)SYSTEMINFOR.RING_MUTILPER:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_MUTILPER) != "")
                    {
                        float ratio = getRingsetMutilper(true);

                        //No mutilper info from NBCLK
                        if ((ratio == 0 || ratio == 0x53))
                            ratio = -1;

                        // A ratio mapped to -1 is looked up as -1, so pos1 becomes the position of
                        // a -1 entry if RingRatio holds one, and -1 otherwise.
                        pos1 = vt.RingRatio.IndexOf(ratio);
                    }
                    ret = pos1;
                    break;

                case (int)SYSTEMINFOR.CPU_VCORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCORE) != "")
                    {
                        // On the isl95858 path the register value must match a Vol1 entry exactly;
                        // a miss leaves pos1 at -1 while m_Vol1 keeps the raw register value and
                        // is still returned.
                        if (bSupportISL)
                        {                
                            m_Vol1 = isl95858.getVolReg(0x80, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // The 'on' flag is written by setVol after a manual core change, so
                            // once this program has set the voltage, getVol trusts getVCoreOffset
                            // over the BIOS setting.
                            bool mbTouch = read_INI.IniReadValue("VOL", "CPU").Equals("on");
                            if (mbTouch)
                            {
                                m_Vol1 = getVCoreOffset();
                            }
                            else
                            {
                                // The item text 'CPU Core Voltage ' is passed with its trailing
                                // space; the returned string is parsed only when NoDynOC is true
                                // after the call, and otherwise getVCoreOffset is used.
                                string dynamic_oc = Class_MSIBIOSDataService.GetBIOSC(ref row, "CPU Core Voltage ", "Overclocking", ref NoDynOC, "false", "", 1);
                                if (NoDynOC)
                                {
                                    try
                                    {
                                        // The BIOS figure is multiplied by 100 to reach list
                                        // units, so '1200' becomes 120000 and getVol returns 1.2;
                                        // zero, a negative number or a StringToInt call that
                                        // throws falls back to getVCoreOffset.
                                        int mbVolume = (int)Class_LogMessage.StringToInt(dynamic_oc);
                                        m_Vol1 = mbVolume > 0 ? mbVolume * 100 : getVCoreOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }

                            // Snaps the value to the Vol1 entry that GetVoltageDiscount ranks
                            // lowest against m_Vol1; OrderBy is stable, so on a tie the earlier
                            // entry wins. First() needs a non-empty list, and Vol1 is built under
                            // the same SystemInfor check that guards this block.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            // m_Vol1 is replaced by the table value, so on this path the returned
                            // figure is always a Vol1 entry.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    ret = m_Vol1;
                    break;

                // A raw 0 is looked up as 0x80, the code the Vol2 table uses, and setVol makes the
                // reverse swap when writing. For example, a read of 0 finds code 128 at position
                // 45, so m_Vol2 becomes 105000 and the result is 1.05.
                case (int)SYSTEMINFOR.CPU_VIN1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VIN1) != "")
                    {
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (B == 0x00)
                            B = 0x80;
                        // A byte not in the table leaves pos1 at -1; the bounds check then fails
                        // and the previous m_Vol2 is returned unchanged.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    ret = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VIN2) != "")
                    {
                        // Here the swap runs the other way: 0x80 is looked up as 0, because the
                        // Vol3 codes run 163 down to 129 and then 0 to 105 and never contain 0x80.
                        // A read of 0 is position 35, which is 95000.
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (B == 0x80)
                            B = 0x00;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    ret = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VIN3) != "")
                    {
                        // Same swap as CPU_VIN2; in Vol4 code 0 is position 40, which is 100000.
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (B == 0x80)
                            B = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    ret = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VIN4) != "")
                    {
                        // In Vol5 code 0 is position 60, which is 120000.
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (B == 0x80)
                            B = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    ret = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VIN5) != "")
                    {
                        // This rail is labelled DRAM voltage in SystemInfor. Vol6 has only 46
                        // entries, with code 0 at position 15 (150000), and setVol uses this read
                        // to choose where its stepped ramp starts.
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (B == 0x80)
                            B = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    ret = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                    {
                        // In DDRRef code 0 is position 126, which is 250000.
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (B == 0x80)
                            B = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF1) != "")
                    {
                        // 0 is looked up as 0x80 because DDRRef2 gives code 0x80 the value equal
                        // to half the DRAM voltage; DDR_VREF1 and DDR_VREF2 both use DDRRef2
                        // although they read different ports.
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (B == 0x00)
                            B = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                    {
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (B == 0x00)
                            B = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                    {
                        // DDRRef4 has the same layout as Vol4, with code 0 at position 40.
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (B == 0x80)
                            B = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    ret = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                    {
                        // Mirrors the CPU_VCORE path for the GT rail: isl95858 is called with 1
                        // instead of 0, the INI key is 'GPU', the BIOS item is 'CPU GT Voltage ',
                        // and the fallback is getGTOffset. DDRRef5 has the same -1 then
                        // 60000..155000 layout as Vol1.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg(0x80, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            bool mbTouch = read_INI.IniReadValue("VOL", "GPU").Equals("on");
                            if (mbTouch)
                            {
                                m_RefVol5 = getGTOffset();
                            }
                            else
                            {
                                string bios = Class_MSIBIOSDataService.GetBIOSC(ref row, "CPU GT Voltage ", "Overclocking", ref NoDynOC, "false", "", 1);
                                if (NoDynOC)
                                {
                                    try
                                    {
                                        int mbVolume = (int)Class_LogMessage.StringToInt(bios);
                                        m_RefVol5 = mbVolume > 0 ? mbVolume * 100 : getGTOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }

                            // As with the core rail, the BIOS or offset value is snapped to the
                            // DDRRef5 entry that GetVoltageDiscount ranks lowest, so the returned
                            // figure is always a table entry.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    ret = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                    {
                        // DDRRef6 has the Vol4 layout, with code 0 at position 40.
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (B == 0x80)
                            B = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    ret = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                    {
                        // This rail is labelled PCH voltage in SystemInfor. DDRRef7 codes run 40
                        // down to 1 and then 128 to 228, so a raw 0 is looked up as 0x80, which is
                        // position 40 (100000).
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (B == 0x00)
                            B = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    ret = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF7) != "")
                    {
                        // DDRRef8 has the Vol4 layout, with code 0 at position 40.
                        B = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (B == 0x80)
                            B = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(B);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    ret = m_RefVol8;
                    break;

                // The six offset rails share one shape. getVolOffset receives a fixed selector
                // (CPU 0, ring 1, GT 2, VDDQ 3, SA 4, VCCSFLDO 5), the same numbers setVol passes
                // to setVolOffset, and the result must match a list entry exactly. Offsets rise by
                // 100 per position, so 2500 is position 25 and is returned as 0.025.
                case (int)SYSTEMINFOR.CPU_DYNAMIC_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_DYNAMIC_VOLT) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    ret = m_VolOffset1;
                    break;

                // GT uses selector 2 and ring uses selector 1, which is not the SYSTEMINFOR order;
                // keep these in step with setVol.
                case (int)SYSTEMINFOR.GT_DYNAMIC_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_DYNAMIC_VOLT) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    ret = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.RING_DYNAMIC_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_DYNAMIC_VOLT) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    ret = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.VDDQ_DYNAMIC_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDQ_DYNAMIC_VOLT) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    ret = m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.SA_DYNAMIC_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_DYNAMIC_VOLT) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    ret = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.VCCSFLDO_DYNAMIC_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCSFLDO_DYNAMIC_VOLT) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    ret = m_VolOffset6;
                    break;

                // Read once, with no retry, unlike the other hw_GetnVolt cases; a reading of 1200
                // becomes 120000 after the ×100 and is returned as 1.2.
                case (int)SYSTEMINFOR.VOLT12:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT12) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    ret = (m_HWVol1 * 100);
                    break;

                case (int)SYSTEMINFOR.VOLT5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT5) != "")
                    {
                        // Retries while the reading is zero or negative. The counter is checked
                        // after each read, so at most seven reads happen (i from 0 to 6), and the
                        // last one is kept even if it is still not positive. This reading is
                        // doubled before scaling.
                        int i = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    ret = (m_HWVol2 * 100);
                    break;

                case (int)SYSTEMINFOR.VOLT1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT1) != "")
                    {
                        // Same retry loop without doubling; VOLT1, VOLT2 and DDR_VOLT each read
                        // input 0x86 into their own field.
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    ret = (m_HWVol3 * 100);
                    break;

                case (int)SYSTEMINFOR.VOLT15:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT15) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    ret = (m_HWVol4 * 100);
                    break;

                case (int)SYSTEMINFOR.VOLT33:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT33) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Doubled like VOLT5, with the same seven-read limit.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5)
                                break;
                            i++;
                       } while (m_HWVol5 <= 0);
                    }
                    ret = (m_HWVol5 * 100);
                    break;

                case (int)SYSTEMINFOR.VOLT2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT2) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    ret = (m_HWVol6 * 100);
                    break;

                case (int)SYSTEMINFOR.DDR_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VOLT) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    ret = (m_HWVol7 * 100);
                    break;

                // An unknown rail keeps ret at 0, so the method returns 0 with pos1 at 0.
                default:
                    break;
            }
            // This single division turns list units into display units for every case: 135000
            // becomes 1.35.
            ret = (float)(ret / 100000);
            return ret;
        }

        /// <summary>
        /// Returns the list position of each rail's default setting, or -1 for a rail with no case.
        /// It writes nothing; apart from the ratio cases, which query the CPU and memory, it only
        /// searches the lists.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_MUTILPER:
                    {
                        float ratio = 0;
                        // A default ring ratio of 0 or 83 gives position 0; any other ratio is
                        // cast to int and looked up in RingRatio.
                        ratio = getDefaultRingMutilper();

                        if ((int)ratio == 0 || (int)ratio == 83)
                            ret = 0;
                        else
                            ret = vt.RingRatio.IndexOf((int)ratio);
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_MUTILPER:
                    {
                        int ratio = 0;
                        int ratio2 = 0;
                        // getCPUMaxMinNonTurboRatio fills two ratios, and only the first one is
                        // looked up in Multiplier.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref ratio, ref ratio2);
                        ret = vt.Multiplier.IndexOf(ratio);
                    }
                    break;

                case (int)SYSTEMINFOR.GC_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.GC_CLOCK) != "")
                    {
                        int defaultFreq;
                        // The default graphics value is read from a fixed physical address and
                        // must equal a GPURatio entry, or the result is -1. The guard tests the
                        // GC_CLOCK label, which SystemInfor always returns as '1'.
                        defaultFreq = Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(defaultFreq));
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_VCORE:
                    // buildVolTable1 always puts -1 first, so Vol1[0] is negative, d1 becomes -1,
                    // and the default is position 0.
                    long d1 = 120000;
                    if (vt.Vol1[0] < 0)
                        d1 = -1;
                    ret = vt.Vol1.IndexOf(d1);
                    break;

                case (int)SYSTEMINFOR.CPU_VIN1:
                    // Defaults are the positions of the hardware default codes: 0x80 is position
                    // 45 in Vol2 (105000), and 0 is position 35 in Vol3 (95000), 40 in Vol4
                    // (100000), 60 in Vol5 (120000) and 15 in Vol6 (150000).
                    ret = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.CPU_VIN2:
                    ret = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.CPU_VIN3:
                    ret = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.CPU_VIN4:
                    ret = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.CPU_VIN5:
                    ret = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    // Code 0 is position 126 in DDRRef, which is 250000.
                    ret = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                case (int)SYSTEMINFOR.DDR_VREF2:
                    // Both rails default to code 0x80 in DDRRef2, the entry equal to half the DRAM
                    // voltage when the list was built.
                    ret = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    // buildRefVolTable5 always puts -1 first, so d2 becomes -1 and the GT default
                    // is position 0.
                    long d2 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        d2 = -1;
                    ret = vt.DDRRef5.IndexOf(d2);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    ret = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.CPU_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.GT_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.RING_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.VDDQ_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.SA_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.VCCSFLDO_DYNAMIC_VOLT:
                    // All six offset rails default to the position of 0 in VolOffset2, which is
                    // position 0; every offset list shares that layout, so the same position is
                    // valid for each.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;

                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Takes a list position and reports whether its value is at or above the rail's upper
        /// threshold; FSB warns outside 97..103 instead. DDR_VREF1 and DDR_VREF2 share RefVol2, CPU
        /// and GT offsets read VolOffset2, and VDDQ, SA and VCCSFLDO read VolOffset4. Example: Vol1
        /// position 153 is 136000, the first position that warns. Rails with no case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool Warning = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_CLOCK:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.CPU_VCORE:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN1:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN2:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN3:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN4:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN5:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                case (int)SYSTEMINFOR.DDR_VREF2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.CPU_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.GT_DYNAMIC_VOLT:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.RING_DYNAMIC_VOLT:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        Warning = true;
                    break;

                case (int)SYSTEMINFOR.VDDQ_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.SA_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.VCCSFLDO_DYNAMIC_VOLT:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        Warning = true;
                    break;
                
                default:
                    break;
            }
            return Warning;
        }

        /// <summary>
        /// Gives the position range a caller can offer without warning. minIndex is 0 for every
        /// voltage rail, and maxIndex is the position of the entry that GetVoltageDiscount ranks
        /// first against the rail's upper threshold. Because that entry comes from the list itself,
        /// IndexOf finds it; the fallbacks apply only when no entry is found.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_CLOCK:
                    // A missing 97 or 103 widens the range to the list's first or last position.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;

                case (int)SYSTEMINFOR.CPU_VCORE:
                    string d1 = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int int1 = (int)Convert.ToDouble(d1);
                    if (vt.Vol1.IndexOf(int1) > -1)
                        maxIndex = vt.Vol1.IndexOf(int1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN1:
                    int d2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(d2) > -1)
                        maxIndex = vt.Vol2.IndexOf(d2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN2:
                    int d3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(d3) > -1)
                        maxIndex = vt.Vol3.IndexOf(d3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN3:
                    int d4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(d4) > -1)
                        maxIndex = vt.Vol4.IndexOf(d4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN4:
                    int d5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(d5) > -1)
                        maxIndex = vt.Vol5.IndexOf(d5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_VIN5:
                    int d6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(d6) > -1)
                        maxIndex = vt.Vol6.IndexOf(d6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    int d7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(d7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(d7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                case (int)SYSTEMINFOR.DDR_VREF2:
                    int d8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(d8) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(d8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    int d9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(d9) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(d9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    int d10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(d10) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(d10);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    int d11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(d11) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(d11);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    int d12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(d12) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(d12);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    int d13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(d13) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(d13);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.GT_DYNAMIC_VOLT:
                    // CPU and GT offsets use VolOffset1 and VolOffset1_Upper (5000, position 50)
                    // here, while IsWarningLevel reads VolOffset2; both lists hold 0..99000 in
                    // steps of 100 and both thresholds are 5000, so the answers agree.
                    int d16 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(d16) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(d16);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.RING_DYNAMIC_VOLT:
                    int d17 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(d17) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(d17);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VDDQ_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.SA_DYNAMIC_VOLT:
                case (int)SYSTEMINFOR.VCCSFLDO_DYNAMIC_VOLT:
                    // Offset rails fall back to the last position rather than 0; VolOffset4_Upper
                    // of 20000 is position 200.
                    int d18 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(d18) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(d18);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;

                default:
                    break;
            }
        }

        #region setVol
        #region BuildTable
        /// <summary>
        /// Fills Vol1 with a leading -1 followed by 60000 to 155000 in steps of 500, 192 entries in
        /// all, so 120000 sits at position 121. The do-while stops only when d equals end, so end
        /// must lie on the 500 grid counted from start.
        /// </summary>
        private void buildVolTable1()
        {
            long start = 60000;
            long end = 155000;
            long d = 0;
            int i = 0;

            // getVolDefault and the core read path rely on this -1 staying at position 0.
            vt.Vol1.Add(-1);
            do
            {
                //0bX XXXX XXXX
                d = start + 500 * i;
                vt.Vol1.Add(d);
                i++;
            }
            while (d != end);
        }

        /// <summary>
        /// Builds parallel lists in which Vol2ToSMBVal[k] is the byte written for Vol2[k]. Codes 45
        /// down to 1 give 60000..104000, and codes 128 to 223 give 105000..200000. Values rise by
        /// 1000 per position over 141 entries, and position 45 (code 128) is 105000.
        /// </summary>
        private void buildVolTable2()
        {
            int index = 45;

            for (; index >= 1; index--)
            {
                vt.Vol2ToSMBVal.Add(index);
                // The negative divisor and Math.Abs cancel the negative difference, and
                // multiplying before dividing keeps the long arithmetic exact: code 30 gives
                // |(-15) × 44000 / -44| = 15000, so the entry is 75000.
                vt.Vol2.Add(60000 + Math.Abs(((long)index - 45) * 44000 / -44));
            }

            index = 128;
            for (; index <= 223; index++)
            {
                vt.Vol2ToSMBVal.Add(index);
                vt.Vol2.Add(105000 + Math.Abs(((long)index - 128) * 95000 / 95));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000..94000 and codes 0 to 105 give 95000..200000, 1000 per
        /// position over 141 entries. 0x80 never appears, which is why getVol looks up a raw 0x80
        /// as 0.
        /// </summary>
        private void buildVolTable3()
        {
            int index = 163;

            for (; index >= 129; index--)
            {
                vt.Vol3ToSMBVal.Add(index);
                vt.Vol3.Add(60000 + Math.Abs(((long)index - 163) * 34000 / -34));
            }

            index = 0;
            for (; index <= 105; index++)
            {
                //0b000 0000 ~ 110 1001
                vt.Vol3ToSMBVal.Add(index);
                vt.Vol3.Add(95000 + Math.Abs(((long)index) * 105000 / 105));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000..99000 and codes 0 to 100 give 100000..200000, 141
        /// entries; buildRefVolTable4, 6 and 8 repeat this layout.
        /// </summary>
        private void buildVolTable4()
        {
            int index = 168;

            for (; index >= 129; index--)
            {
                vt.Vol4ToSMBVal.Add(index);
                vt.Vol4.Add(60000 + Math.Abs(((long)index - 168) * 39000 / -39));
            }

            index = 0;
            for (; index <= 100; index++)
            {
                vt.Vol4ToSMBVal.Add(index);
                vt.Vol4.Add(100000 + Math.Abs(((long)index) * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000..119000 and codes 0 to 80 give 120000..200000, 141
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            int index = 188;

            for (; index >= 129; index--)
            {
                vt.Vol5ToSMBVal.Add(index);
                vt.Vol5.Add(60000 + Math.Abs(((long)index - 188) * 59000 / -59));
            }

            index = 0;
            for (; index <= 80; index++)
            {
                vt.Vol5ToSMBVal.Add(index);
                vt.Vol5.Add(120000 + Math.Abs(((long)index) * 80000 / 80));
            }
        }

        /// <summary>
        /// Only 46 entries: codes 143 down to 129 give 135000..149000 and codes 0 to 30 give
        /// 150000..180000. Vol6_Upper of 180000 equals the last entry, so only the final position
        /// warns.
        /// </summary>
        private void buildVolTable6()
        {
            int index = 143;

            for (; index >= 129; index--)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add(135000 + Math.Abs(((long)index - 143) * 14000 / -14));
            }

            index = 0;
            for (; index <= 30; index++)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add(150000 + Math.Abs(((long)index) * 30000 / 30));
            }
        }

        /// <summary>
        /// Each offset table has 991 entries in which the code equals the position and the value is
        /// position × 100 (0..99000); VolOffset2 through VolOffset6 are built the same way, which
        /// getVolDefault relies on.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset1ToSMBVal.Add(index);
                vt.VolOffset1.Add(index * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset2ToSMBVal.Add(index);
                vt.VolOffset2.Add(index * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset3ToSMBVal.Add(index);
                vt.VolOffset3.Add(index * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset4ToSMBVal.Add(index);
                vt.VolOffset4.Add(index * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset5ToSMBVal.Add(index);
                vt.VolOffset5.Add(index * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int index = 0; index <= 990; index++)
            {
                vt.VolOffset6ToSMBVal.Add(index);
                vt.VolOffset6.Add(index * 100);
            }
        }

        /// <summary>
        /// Sends one SYSTEMINFOR value to its builder. Ratio lists are built only when empty, FSB
        /// on every call, and each voltage list only when its label is non-empty. With this class's
        /// labels that means Vol1 and DDRRef5 on boards whose name contains 'Z1', and Vol6 and
        /// DDRRef7 on every board.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GC_RATIO:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.RING_MUTILPER:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.CPU_MUTILPER:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)SYSTEMINFOR.FSB_CLOCK:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.CPU_VCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE) != "")
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.CPU_VIN1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VIN1) != "")
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.CPU_VIN2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VIN2) != "")
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.CPU_VIN3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VIN3) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.CPU_VIN4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VIN4) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.CPU_VIN5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VIN5) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF1) != "")
                        buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF2:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                        buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                        buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF7) != "")
                        buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.CPU_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_DYNAMIC_VOLT) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.GT_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.GT_DYNAMIC_VOLT) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.RING_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.RING_DYNAMIC_VOLT) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.VDDQ_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ_DYNAMIC_VOLT) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.SA_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.SA_DYNAMIC_VOLT) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.VCCSFLDO_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSFLDO_DYNAMIC_VOLT) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_THRESHOLD:
                    string temp;
                    // Appends '100 rpm' through '5000 rpm', 50 strings, to csFanThreshold each
                    // time this case runs.
                    for (int i = 1; i <= 50; i++)
                    {
                        temp = (i * 100) + " rpm";
                        csFanThreshold.Add(temp);
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_CUSTOM:
                // Each of the two fan-custom cases appends the strings '100', '75', '50' and '25'
                // to csFanCtl, in falling order.
                case (int)SYSTEMINFOR.SYS_FAN_CUSTOM:
                    #region FanControl
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    #endregion
                    break;
            }
        }



        /// <summary>
        /// Codes 254 down to 129 give 124000..249000 and codes 0 to 127 give 250000..377000, 1000
        /// per position over 254 entries, with code 0 at position 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int index = 254;

            for (; index >= 129; index--)
            {
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add(124000 + Math.Abs(((long)index - 254) * 125000 / -125));
            }

            index = 0;
            for (; index <= 127; index++)
            {
                //0b000 0000 ~ 111 1111
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add(250000 + Math.Abs(((long)index) * 127000 / 127));
            }
        }

        /// <summary>
        /// Unlike the fixed tables, DDRRef2 is centred on half the current DRAM voltage, so it
        /// depends on a live CPU_VIN5 read; both lists are cleared first so a rebuild replaces
        /// them. Code 0x80 always maps to that half value, with 500 steps down to 12000 below it
        /// and up to 123500 above it.
        /// </summary>
        private void buildRefVolTable2()
        {
            int ddr_vol = 0;
            // The DRAM position comes from getVol with hardware access, so building this table
            // reads the SMBus; a position of -1 falls back to a centre of 60000.
            getVol((int)SYSTEMINFOR.CPU_VIN5, ref ddr_vol, true);

            // Example: DRAM at position 0 (135000) gives ddrvol 67500, end1 67000 and end2 67500.
            long ddrvol = ddr_vol >= 0 ? vt.Vol6[ddr_vol] / 2 : 60000;

            long start1 = 1;
            long end1 = ddrvol - 500;
            long smb1 = 128;
            long end2 = ddrvol;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // 0b1111111 ~ 0b0000001
            int i = (int)(end1 - 12000) / 500 + 1;
            int index = i;
            for (; index >= start1; index--)
            {
                vt.DDRRef2ToSMBVal.Add(index > 127 ? 127 : index);
                vt.DDRRef2.Add(12000 + Math.Abs(((long)index - (long)i) * (end1 - 12000) / (start1 - i)));
            }

            // end3 counts 500 steps from ddrvol up to 123500, starting at 128; for ddrvol 67500 it
            // is 240, so codes 128 to 240 map to 67500..123500. The divisor end3 - smb1 is
            // non-zero while ddrvol stays at or below 123000, which holds because Vol6's largest
            // value, 180000, halves to 90000.
            int end3 = (int)(123500 - (int)end2) / 500 + (int)smb1;
            index = (int)smb1;
            for (; index <= end3; index++)
            {
                vt.DDRRef2ToSMBVal.Add(index > 254 ? 254 : index);
                vt.DDRRef2.Add(end2 + Math.Abs((index - (long)smb1) * (123500 - end2) / (end3 - smb1)));
            }
        }

        /// <summary>
        /// Codes 96 down to 1 give 12000..59500 and codes 128 to 255 give 60000..123500, 500 per
        /// position; these go into the DDRRef3 lists.
        /// </summary>
        private void buildRefVolTable3()
        {
            int index = 96;

            for (; index >= 1; index--)
            {
                //0b0110 0000 ~ 0b0000 0001
                vt.DDRRef3ToSMBVal.Add(index);
                vt.DDRRef3.Add(12000 + Math.Abs(((long)index - 96) * 47500 / -95));
            }

            index = 128;
            for (; index <= 255; index++)
            {
                //0b1000 0000 ~ 0b1111 1111
                vt.DDRRef3ToSMBVal.Add(index);
                vt.DDRRef3.Add(60000 + Math.Abs(((long)index - 128) * 63500 / 127));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable4()
        {
            int index = 168;

            for (; index >= 129; index--)
            {
                vt.DDRRef4ToSMBVal.Add(index);
                vt.DDRRef4.Add(60000 + Math.Abs(((long)index - 168) * 39000 / -39));
            }

            index = 0;
            for (; index <= 100; index++)
            {
                vt.DDRRef4ToSMBVal.Add(index);
                vt.DDRRef4.Add(100000 + Math.Abs(((long)index) * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable1, for the GT rail: -1 followed by 60000..155000 in steps of
        /// 500.
        /// </summary>
        private void buildRefVolTable5()
        {
            long start = 60000;
            long end = 155000;
            long d = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                //0bX XXXX XXXX
                d = start + 500 * i;
                vt.DDRRef5.Add(d);
                i++;
            }
            while (d != end);
        }

        /// <summary>
        /// Same layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable6()
        {
            int index = 168;

            for (; index >= 129; index--)
            {
                vt.DDRRef6ToSMBVal.Add(index);
                vt.DDRRef6.Add(60000 + Math.Abs(((long)index - 168) * 39000 / -39));
            }

            index = 0;
            for (; index <= 100; index++)
            {
                vt.DDRRef6ToSMBVal.Add(index);
                vt.DDRRef6.Add(100000 + Math.Abs(((long)index) * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000..99000 and codes 128 to 228 give 100000..200000; code 0x80
        /// sits at position 40 (100000), which getVolDefault picks for DDR_VREF6.
        /// </summary>
        private void buildRefVolTable7()
        {
            int index = 40;

            for (; index >= 1; index--)
            {
                vt.DDRRef7ToSMBVal.Add(index);
                vt.DDRRef7.Add(60000 + Math.Abs(((long)index - 40) * 39000 / -39));
            }

            index = 128;
            for (; index <= 228; index++)
            {
                vt.DDRRef7ToSMBVal.Add(index);
                vt.DDRRef7.Add(100000 + Math.Abs(((long)index - 128) * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable8()
        {
            int index = 168;

            for (; index >= 129; index--)
            {
                vt.DDRRef8ToSMBVal.Add(index);
                vt.DDRRef8.Add(60000 + Math.Abs(((long)index - 168) * 39000 / -39));
            }

            index = 0;
            for (; index <= 100; index++)
            {
                vt.DDRRef8ToSMBVal.Add(index);
                vt.DDRRef8.Add(100000 + Math.Abs(((long)index) * 100000 / 100));
            }
        }

        #endregion
        #region SetVolatageFunction
        /// <summary>
        /// Takes a list position, not a voltage, and writes the matching value or code; pos must be
        /// a valid position in that rail's list. SMBus rails swap table code 0x80 for 0x00 on the
        /// way out, undoing the swap getVol makes on the way in.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_MUTILPER:
                    if (SystemInfor((int)SYSTEMINFOR.RING_MUTILPER) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_VCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE) != "")
                    {
                        if (bSupportISL)
                        {
                            // With isl95858 the value goes straight to its register, with 0 for
                            // core and 1 for GT, and no INI flag is written, so later reads keep
                            // using the register.
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // Otherwise the same target goes to setVol1 and setRingVol, and the
                            // INI flag makes later getVol calls trust getVCoreOffset over the BIOS
                            // value.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_VIN1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VIN1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_VIN2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VIN2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_VIN3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VIN3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_VIN4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VIN4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_VIN5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VIN5) != "")
                    {
                        // The ramp starts from the rail's live position. If that reading is not in
                        // the table, val is -1, and pos is then written directly.
                        int val = 0;
                        getVol(Vol, ref val, true);
                        if (val < 0) val = pos;

                        // Moves at most five positions per write so the DRAM rail steps instead of
                        // jumping: from position 2 to 14 it writes positions 7, 12 and 14, and
                        // from 14 down to 2 it writes 9, 4 and 2. When pos already equals the
                        // current position, one write of pos still happens.
                        if (pos >= val)
                        {
                            do
                            {
                                val = pos > val + 5 ? val + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[val] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[val]);
                            } while (pos != val);
                        }
                        else
                        {
                            do
                            {
                                val = pos < val - 5 ? val - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[val] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[val]);
                            } while (pos != val);
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    // The GPIO call comes before the label check, so it runs on every DDR_VREF,
                    // DDR_VREF1 and DDR_VREF2 write, even when the label is empty and no byte is
                    // sent.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);//Set DRAM VOLTAGE EN
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);//Set DRAM VOLTAGE EN
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);//Set DRAM VOLTAGE EN
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                    {
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            // GT counterpart of the core path: setGTVol plus the 'GPU' INI flag
                            // that getVol reads.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                // Offset selectors must match getVol: CPU 0, ring 1, GT 2, VDDQ 3, SA 4, VCCSFLDO
                // 5.
                case (int)SYSTEMINFOR.CPU_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_DYNAMIC_VOLT) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)SYSTEMINFOR.GT_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.GT_DYNAMIC_VOLT) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.RING_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.RING_DYNAMIC_VOLT) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)SYSTEMINFOR.VDDQ_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ_DYNAMIC_VOLT) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)SYSTEMINFOR.SA_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.SA_DYNAMIC_VOLT) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)SYSTEMINFOR.VCCSFLDO_DYNAMIC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSFLDO_DYNAMIC_VOLT) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

                default:
                    break;
            }
        }
        #endregion

        #endregion


        /// <summary>
        /// Returns a label or flag for each SYSTEMINFOR value; an empty string means the feature is
        /// absent on this board and makes buildTable, getVol and setVol skip it. The index
        /// parameter is not read, and values with no case return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string rescat = "";
            byte B;
            switch (info)
            {
                // Fixed vendor and chip strings fill the information fields, and both the CPU and
                // board names return sMB.
                case (int)Mainboard.SYSTEMINFOR.CPU_VENDOR:
                    rescat = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU_NAME:
                    rescat = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MOTHERBOARD_VENDOR:
                    rescat = "Intel";
                    break;

                case (int)Mainboard.SYSTEMINFOR.MOTHERBOARD_NAME:
                    rescat = sMB;
                    break;

                case (int)Mainboard.SYSTEMINFOR.BIOS_VENDOR:
                    rescat = "Nuvoton";
                    break;

                case (int)Mainboard.SYSTEMINFOR.BIOS_NAME:
                    rescat = "NCT6793D";
                    break;

                case (int)Mainboard.SYSTEMINFOR.RING_MUTILPER:
                    // Ring ratio is offered only when CPU.LockMailBox() returns false and the last
                    // Multiplier entry equals 83; Multiplier must already hold at least one entry
                    // for the index to be valid.
                    rescat = CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals(83) ? "Ring Ratio" : "";
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_MUTILPER:
                    rescat = "CPU Ratio";
                    break;

                case (int)Mainboard.SYSTEMINFOR.GC_CLOCK:
                    rescat = "1";
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_BCLK:
                    rescat = "1";
                    break;

                case (int)Mainboard.SYSTEMINFOR.FSB_CLOCK:
                    break;

                case (int)Mainboard.SYSTEMINFOR.OS_PCI_CLK:
                    rescat = "1";
                    break;

                case (int)Mainboard.SYSTEMINFOR.OS_PCIE_CLK:
                    rescat = "1";
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_VCORE:
                    // Core voltage control is offered only when sMB contains 'Z1'; the same test
                    // gates the GT rail and the system temperature.
                    rescat = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_VIN1:
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_VIN2:
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_VIN3:
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_VIN4:
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_VIN5:
                    // Only the DRAM (CPU_VIN5) and PCH (DDR_VREF6) rails are offered on every
                    // board; the offset rails and the hw_GetnVolt readings all return empty, so
                    // getVol never refreshes them.
                    rescat = "DRAM voltage";
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF_TITLE:
                    rescat = "DDR VREF";
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF:
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF1:
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF2:
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF3:
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF4:
                    rescat = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF5:
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF6:
                    rescat = "PCH voltage";
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VREF7:
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_DYNAMIC_VOLT:
                    break;

                case (int)Mainboard.SYSTEMINFOR.GT_DYNAMIC_VOLT:
                    break;

                case (int)Mainboard.SYSTEMINFOR.RING_DYNAMIC_VOLT:
                    break;

                case (int)Mainboard.SYSTEMINFOR.VDDQ_DYNAMIC_VOLT:
                    break;

                case (int)Mainboard.SYSTEMINFOR.SA_DYNAMIC_VOLT:
                    break;

                case (int)Mainboard.SYSTEMINFOR.VCCSFLDO_DYNAMIC_VOLT:
                    break;

                case (int)Mainboard.SYSTEMINFOR.VOLT12:
                    break;

                case (int)Mainboard.SYSTEMINFOR.VOLT5:
                    break;

                case (int)Mainboard.SYSTEMINFOR.VOLT1:
                    break;

                case (int)Mainboard.SYSTEMINFOR.VOLT15:
                    break;

                case (int)Mainboard.SYSTEMINFOR.VOLT33:
                    break;

                case (int)Mainboard.SYSTEMINFOR.VOLT2:
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDR_VOLT:
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_FAN_THRESHOLD:
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_FAN_CUSTOM:
                    rescat = "CPU fan 1";
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_FAN_REVERSE:
                    break;

                case (int)Mainboard.SYSTEMINFOR.SYS_FAN1:
                    rescat = "SYS fan 1";
                    break;

                case (int)Mainboard.SYSTEMINFOR.SYS_FAN2:
                    rescat = "SYS fan 2";
                    break;

                case (int)Mainboard.SYSTEMINFOR.SYS_FAN_CUSTOM:
                    break;

                case (int)Mainboard.SYSTEMINFOR.SYS_FAN_REVERSE:
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPU_TEMP:
                    rescat = "1";
                    break;

                case (int)Mainboard.SYSTEMINFOR.SYSTEM_TEMP:
                    rescat = sMB.Contains("Z1") ? "1" : "";
                    break;

                case (int)Mainboard.SYSTEMINFOR.IGP_TEMP:
                    rescat = "1";
                    break;

                case (int)Mainboard.SYSTEMINFOR.NB:
                    rescat = "CPU";
                    break;

                case (int)Mainboard.SYSTEMINFOR.SB:
                    rescat = "System";
                    break;

                case (int)Mainboard.SYSTEMINFOR.SIO1:
                    rescat = "";
                    break;

                case (int)Mainboard.SYSTEMINFOR.Realtek_VENDOR:
                    rescat = "Realtek";
                    break;

                case (int)Mainboard.SYSTEMINFOR.Audio_VENDOR:
                    rescat = "Realtek";
                    break;


                case (int)Mainboard.SYSTEMINFOR.FEATURE_SMART_FAN:
                    // Tests bit 7 of get_NewBios's value as a byte: any value of 0x80 or above
                    // gives '1'.
                    B = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    rescat = (B >> 7) == 1 ? "1" : "";
                    break;

                case (int)Mainboard.SYSTEMINFOR.FEATURE_GIGABYTE_LAN:
                    // Masking with 0x40 and shifting by 6 tests bit 6 of get_NewFlag's value: 0x44
                    // gives '1' and 0x3F gives an empty string.
                    B = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    B &= 0x40;
                    rescat = (B >> 6) == 1 ? "1" : "";
                    break;
            }
            return rescat;
        }
    }
}
