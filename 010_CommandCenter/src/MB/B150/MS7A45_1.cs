/*
 * Adapts this board to the shared Mainboard interface. It builds lookup tables that pair each
 * adjustable rail's values with raw register codes, reads and writes those rails, and reports
 * which features the board offers. The constructor fills the tables through buildTable, and
 * buildTable, getVol and setVol all consult SystemInfor, where an empty string means a feature is
 * absent. getVol and setVol translate between a table index and the hardware, caching the last
 * value read in the m_ fields. getVolDefault, IsWarningLevel and getWarningLevel turn table
 * contents into default indexes and warning limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Controls;
using System.Threading.Tasks;
using System.Runtime;
using System.Windows;
using CommandCenter.Class;

using Microsoft.Win32;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// Tables are kept in step: position i of a value list such as Vol2 and position i of its
    /// ToSMBVal list describe the same setting. An index returned through getVol's pos1 is
    /// therefore the index setVol expects. Table values use a scale on which 100000 becomes 1.0 in
    /// getVol's return value.
    /// </summary>
    class MS7A45_1 : Mainboard
    {
        /// <summary>
        /// Each SLV/PORT pair is a device address and register number, and it matches the literals
        /// the methods below pass for the same rail. For example, VOL2 is (0x20, 1), which the VSA
        /// case reads and writes, and REFVOL7 is (0x26, 2), used by SEC_MEMORY_REF.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2, //210
            VOL1_SLV = 0x80, //128
            VOL1_PORT = 0,
            /// <summary>
            /// C# allows members with equal values, such as VOL2_SLV and VOL3_SLV, which are both
            /// 0x20. Converting 0x20 back to a member name therefore cannot tell these members
            /// apart.
            /// </summary>
            VOL2_SLV = 0x20, //32
            VOL2_PORT = 1,
            VOL3_SLV = 0x20, //32
            VOL3_PORT = 2,
            VOL4_SLV = 0x2A, //42
            VOL4_PORT = 2,
            VOL5_SLV = 0x26, //38
            VOL5_PORT = 3,
            VOL6_SLV = 0x26, //38
            VOL6_PORT = 1,
            REFVOL1_SLV = 0x28, //40
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 0x80, //128, ISL95858
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 0x2A, //42
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26, //38
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20, //32
            REFVOL8_PORT = 3,
            // For hardware monitor
            HW_MONITOR2 = 0x5C, //92
            HW_MONITOR3 = 0x5A, //90
        }

        /// <summary>
        /// Limits use the same scale as the voltage tables, so Vol1_Upper of 136000 corresponds to
        /// a getVol result of 1.36. The FSB limits are compared directly with FSB table entries.
        /// IsWarningLevel and getWarningLevel compare against the _Upper members and both FSB
        /// limits. Every _Lower member except FSB_Lower is zero.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            //Pop message when voltage over the threshold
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
            Vol6_Upper = 141000,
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
            /// Offset tables step by 100 per index, so 5000 is index 50, 10000 is index 100 and
            /// 20000 is index 200 in those tables.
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

        /// <summary>
        /// The INI reader and the support probe are set up first, then every table is built, and
        /// the fan fields are assigned last.
        /// </summary>
        public MS7A45_1()
            : base()
        {
            // The path is formed by plain concatenation, so strWindir must end with a path
            // separator. This INI file holds the "on" flags under section VOL that setVol writes
            // and getVol reads.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Probes address 0x80, register 0, which is the VOL1_SLV/VOL1_PORT pair. When the
            // probe returns true, VCORE and VCCIN_AUXG use the getVolReg/setVolReg helper instead
            // of BIOS values and setVol1/setGTVol.
            bSupportISL = isl95858.CheckSupport(0x80, 0);

            // The upper bound of Parallel.For is exclusive, so VDRAM_OFFSET itself and any value
            // above it are never passed to buildTable here. Iterations run concurrently in no
            // fixed order, so a table builder cannot count on another table being complete when it
            // runs.
            Parallel.For(0, (int)SYSTEMINFOR.VDRAM_OFFSET, (i) =>
            {
                // Each iteration logs its value's name before building. Because iterations
                // interleave, these log lines appear in no fixed order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                this.buildTable(i);
            });

            // These inherited settings for the three system fans are grouped as register, bank,
            // speed and default values. They are assigned only after Parallel.For has returned, so
            // no buildTable call sees them set.
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            nSysFan3 = 0xC6;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan3_Bank = 8;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 17;
            nSysFan3_Speed = 19;
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;
            nDefaultSysFan_3 = 27;
            nDefaultSysFanSpeed_1 = 54;
            nDefaultSysFanSpeed_2 = 56;
            nDefaultSysFanSpeed_3 = 57;
        }

        /// <summary>
        /// Delegates to the service's fourth auto-fan routine.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        /// <summary>
        /// Ends that auto-fan mode and passes back the service's result.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns the rail's current setting as its table value divided by 100000 and sets pos1 to
        /// that value's index in the rail's table. Reads happen only when bHWAction is true and
        /// SystemInfor gives a non-empty label; otherwise pos1 stays 0 and the cached m_ field is
        /// returned. For register-backed rails, a reading with no table match sets pos1 to -1 and
        /// keeps the old cached value. Values of Vol not listed return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float vol = 0;
            byte val = 0;
            List<string> Keys = new List<string>();
            string key = "";
            bool found = false;

            // Resetting pos1 here means a call that skips the hardware read reports index 0 rather
            // than the caller's old value.
            pos1 = 0;
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RING_CORE_RATIO:
                    // A ratio reading of 0 or 83 becomes -1 before the lookup. Here vol is the
                    // index itself, so the return value is pos1 / 100000, and the index reaches
                    // callers through pos1.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_CORE_RATIO) != "")
                    {
                        float mutiper = getRingsetMutilper(true);
                        mutiper = (mutiper == 0 || mutiper == 83) ? -1 : mutiper;
                        pos1 = vt.RingRatio.IndexOf(mutiper);
                    }
                    vol = (float)pos1;
                    break;
                // VCORE has two sources. With bSupportISL, the register value is stored as-is and
                // matched exactly, so pos1 is -1 when that value is not a table step. Otherwise, a
                // BIOS or offset value is snapped to the nearest table entry.
                case SYSTEMINFOR.VCORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCORE) != "")
                    {
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg(0x80, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // Once setVol has written VCORE on the non-bSupportISL path, it stores
                            // "on" under VOL/CPU. From then on this method skips the BIOS setting
                            // and uses getVCoreOffset.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // Looks up the named setting on the Overclocking page. The text
                                // found comes back in key, and found reports whether the setting
                                // exists.
                                key = Class_MSIBIOSDataService.GetBIOSC(ref Keys, "CPU Core Voltage ", "Overclocking", ref found, "false");
                                if (found)
                                {
                                    try
                                    {
                                        // A positive BIOS number is multiplied by 100 to reach
                                        // table units, so 1200 becomes 120000 and getVol returns
                                        // 1.2. Zero, a negative number or unparsable text falls
                                        // back to getVCoreOffset.
                                        int val3 = (int)Class_LogMessage.StringToInt(key);
                                        if (val3 > 0)
                                            m_Vol1 = (int)val3 * 100;
                                        else
                                            m_Vol1 = (int)getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_Vol1 = (int)getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = (int)getVCoreOffset();
                            }
                            else
                                m_Vol1 = (int)getVCoreOffset();
                            // OrderBy ranks entries by GetVoltageDiscount against m_Vol1, and
                            // First takes the lowest; OrderBy is stable, so ties go to the
                            // earliest entry. That entry's index becomes pos1, and m_Vol1 is
                            // replaced by the entry, so the cached value is a table step. An empty
                            // Vol1 makes First throw.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    vol = m_Vol1;
                    break;
                // This is register 1 at address 0x20. The chip holds 0 where the table stores code
                // 128, so a reading of 0 is remapped before the lookup, and setVol applies the
                // reverse. Example: a reading of 0 becomes code 128, which is index 46, value
                // 106000, returned as 1.06.
                case SYSTEMINFOR.VSA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VSA) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        if (val == 0)
                            val = 128;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    vol = m_Vol2;
                    break;
                // This rail's table contains code 0 and no code 128, so a reading of 128 is folded
                // to 0. Example: a reading of 0 or 128 gives index 35 (95000), and a reading of
                // 150 gives index 13 (73000).
                case SYSTEMINFOR.VIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VIO) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        if (val == 128)
                            val = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    vol = m_Vol3;
                    break;
                // Register 2 at 0x2A, folding 128 to 0. A reading of 0 gives index 40, value
                // 100000.
                case SYSTEMINFOR.VI_O:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VI_O) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                        if (val == 128)
                            val = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    vol = m_Vol4;
                    break;
                // Register 3 at 0x26, folding 128 to 0. A reading of 0 gives index 60, value
                // 120000.
                case SYSTEMINFOR.VIG:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VIG) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (val == 128)
                            val = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    vol = m_Vol5;
                    break;
                // Register 1 at 0x26, with the same 0-to-128 remap as VSA. A reading of 0 gives
                // index 60, value 120000. setVol's ramp and buildRefVolTable2 both start from this
                // reading.
                case SYSTEMINFOR.VDRAM:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDRAM) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (val == 0)
                            val = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    vol = m_Vol6;
                    break;
                // Register 3 at 0x28, folding 128 to 0. A reading of 0 gives index 126, value
                // 250000.
                case SYSTEMINFOR.DDR_VREF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        if (val == 128)
                            val = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol1;
                    break;
                // Register 1 at 0x28, remapping 0 to 128. It is decoded with the DDRRef2 pair,
                // which buildRefVolTable2 lays out around half of the DRAM setting.
                case SYSTEMINFOR.CHB:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CHB) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (val == 0)
                            val = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol2;
                    break;
                // Reads register 2 at 0x28 and decodes it with the same DDRRef2 pair as CHB,
                // storing the result in m_RefVol3.
                case SYSTEMINFOR.VCCIO_CPU_G:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIO_CPU_G) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (val == 0)
                            val = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol3;
                    break;
                // Register 1 at 0x2A, folding 128 to 0, decoded with the DDRRef4 pair.
                case SYSTEMINFOR.VCCIO_CPU_F:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIO_CPU_F) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                        if (val == 128)
                            val = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    vol = m_RefVol4;
                    break;
                // Mirrors VCORE, but uses register 1 at 0x80, the VOL/GPU flag, the "CPU GT
                // Voltage " BIOS setting, getGTOffset and the DDRRef5 table.
                case SYSTEMINFOR.VCCIN_AUXG:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN_AUXG) != "")
                    {
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg(0x80, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                key = Class_MSIBIOSDataService.GetBIOSC(ref Keys, "CPU GT Voltage ", "Overclocking", ref found, "false");
                                if (found)
                                {
                                    try
                                    {
                                        // Applies the same scaling as VCORE: a positive BIOS
                                        // number times 100, otherwise the GT offset.
                                        int val3 = (int)Class_LogMessage.StringToInt(key);
                                        if (val3 > 0)
                                            m_RefVol5 = (int)val3 * 100;
                                        else
                                            m_RefVol5 = (int)getGTOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_RefVol5 = (int)getGTOffset();
                                    }
                                }
                                else
                                    m_RefVol5 = (int)getGTOffset();
                            }
                            else
                                m_RefVol5 = (int)getGTOffset();
                            // Snaps to the nearest DDRRef5 entry in the same way as VCORE.
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    vol = m_RefVol5;
                    break;
                // Register 3 at 0x2A, folding 128 to 0, decoded with the DDRRef6 pair.
                case SYSTEMINFOR.VDDQ:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDQ) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        if (val == 128)
                            val = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    vol = m_RefVol6;
                    break;
                // Register 2 at 0x26, remapping 0 to 128. A reading of 0 gives index 40, value
                // 100000.
                case SYSTEMINFOR.SEC_MEMORY_REF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SEC_MEMORY_REF) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (val == 0)
                            val = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    vol = m_RefVol7;
                    break;
                // Register 3 at 0x20, folding 128 to 0, decoded with the DDRRef8 pair.
                case SYSTEMINFOR.PCH:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        if (val == 128)
                            val = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    vol = m_RefVol8;
                    break;
                // Offset cases pass a rail number to getVolOffset: VCORE 0, VIO 1, VSA 2, VPLLOC
                // 3, VG 4, VDRAM 5, the same numbers setVol passes to setVolOffset. The value is
                // matched exactly against its 0 to 99000 table, so a value not on a step of 100
                // leaves pos1 at -1.
                case SYSTEMINFOR.VCORE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCORE_OFFSET) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    vol = m_VolOffset1;
                    break;
                case SYSTEMINFOR.VSA_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VSA_OFFSET) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    vol = m_VolOffset2;
                    break;
                case SYSTEMINFOR.VIO_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VIO_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    vol = m_VolOffset3;
                    break;
                case SYSTEMINFOR.VPLLOC_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VPLLOC_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    vol = m_VolOffset4;
                    break;
                case SYSTEMINFOR.VG_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VG_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    vol = m_VolOffset5;
                    break;
                case SYSTEMINFOR.VDRAM_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDRAM_OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    vol = m_VolOffset6;
                    break;
                // Sensor cases never change pos1. Here vol is the reading times 100, so the return
                // value is the reading divided by 1000; a reading of 1200 gives 1.2. VCORE_M reads
                // once, with no retry.
                case SYSTEMINFOR.VCORE_M:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCORE_M) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    vol = m_HWVol1 * 100;
                    break;
                case SYSTEMINFOR.VSA_M:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VSA_M) != "")
                    {
                        // Reads until the result is positive, at most seven times. count is tested
                        // after each read, and the read made when count is 6 breaks out, so a
                        // reading that is still zero or negative is kept.
                        int count = 0;
                        do
                        {
                            // This reading is doubled before caching, so a sensor value of 600 is
                            // stored as 1200 and returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2f;
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol2 <= 0);
                    }
                    vol = m_HWVol2 * 100;
                    break;
                case SYSTEMINFOR.VIO_M:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VIO_M) != "")
                    {
                        int count = 0;
                        do
                        {
                            // VIO_M, VCCIO_CPU_M and VCCIN_AUXF_M all read sensor 0x86 with the
                            // same retry, but each keeps its own cache field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol3 <= 0);
                    }
                    vol = m_HWVol3 * 100;
                    break;
                case SYSTEMINFOR.VCCIN_AUXG_M:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN_AUXG_M) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol4 <= 0);
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case SYSTEMINFOR.VDRAM_M:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDRAM_M) != "")
                    {
                        int count = 0;
                        do
                        {
                            // As with VSA_M, this reading is doubled before it is cached and
                            // scaled.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2f;
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol5 <= 0);
                    }
                    vol = m_HWVol5 * 100;
                    break;
                case SYSTEMINFOR.VCCIO_CPU_M:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIO_CPU_M) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol6 <= 0);
                    }
                    vol = m_HWVol6 * 100;
                    break;
                case SYSTEMINFOR.VCCIN_AUXF_M:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN_AUXF_M) != "")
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
                    vol = m_HWVol7 * 100;
                    break;
            }

            // Converts table units to the returned figure, so 120000 becomes 1.2.
            float val2 = (float)vol / 100000f;
            return val2;
        }

        /// <summary>
        /// Returns, as a double, the table index of the rail's default setting, found by looking up
        /// a fixed code or value. The result is -1 when the code is missing from the table or Vol
        /// is not handled. Only the GPU ratio case consults SystemInfor, so the other cases rely on
        /// their table being built. The VCORE and VCCIN_AUXG cases read element 0, which throws on
        /// an empty table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos1 = -1;
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RING_CORE_RATIO:
                    float mutiper = getDefaultRingMutilper();
                    // A multiplier of 0 or 83 maps to index 0. Any other multiplier is truncated
                    // to a whole number before the lookup, so 35.6 searches for 35.
                    if ((int)mutiper == 0 || (int)mutiper == 83)
                    {
                        pos1 = 0;
                    }
                    else
                    {
                        pos1 = vt.RingRatio.IndexOf((float)(int)mutiper);
                    }
                    break;
                case SYSTEMINFOR.TURBO_CPU_RATIO:
                    int minRatio = 0, maxRatio = 0;
                    // Only the first ratio reported, minRatio, is used; its index in Multiplier is
                    // the default.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref minRatio, ref maxRatio);

                    pos1 = vt.Multiplier.IndexOf((float)minRatio);
                    break;
                case SYSTEMINFOR.GPU_CORE_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_CORE_RATIO, 0) != "")
                    {
                        int nGPURatio = 0;
                        // Reads the integer at a fixed memory address and looks it up in GPURatio.
                        // The result is -1 when that value is not in the table.
                        nGPURatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos1 = Convert.ToDouble(vt.GPURatio.IndexOf(nGPURatio));
                    }
                    break;
                case SYSTEMINFOR.VCORE:
                    // buildVolTable1 puts -1 first, so with that table the default resolves to the
                    // -1 entry at index 0. Otherwise it would resolve to 120000 at index 121.
                    long nVCoreDefault = 120000;
                    if (vt.Vol1[0] < 0)
                        nVCoreDefault = -1;
                    pos1 = vt.Vol1.IndexOf(nVCoreDefault);
                    break;
                case SYSTEMINFOR.VSA:
                    // Code 128 sits at index 46, which holds 106000.
                    pos1 = vt.Vol2ToSMBVal.IndexOf((int)128);
                    break;
                case SYSTEMINFOR.VIO:
                    // Code 0 sits at index 35, which holds 95000.
                    pos1 = vt.Vol3ToSMBVal.IndexOf((int)0);
                    break;
                case SYSTEMINFOR.VI_O:
                    // Code 0 sits at index 40, which holds 100000.
                    pos1 = vt.Vol4ToSMBVal.IndexOf((int)0);
                    break;
                case SYSTEMINFOR.VIG:
                    // Code 0 sits at index 60, which holds 120000.
                    pos1 = vt.Vol5ToSMBVal.IndexOf((int)0);
                    break;
                case SYSTEMINFOR.VDRAM:
                    // Code 128 sits at index 60, which holds 120000.
                    pos1 = vt.Vol6ToSMBVal.IndexOf((int)128);
                    break;
                case SYSTEMINFOR.DDR_VREF:
                    // Code 0 sits at index 126, which holds 250000.
                    pos1 = vt.DDRRefToSMBVal.IndexOf((int)0);
                    break;
                case SYSTEMINFOR.CHB:
                // Both rails look up code 128 in DDRRef2ToSMBVal. For a table built on a 60000
                // base, this is index 96, value 60000.
                case SYSTEMINFOR.VCCIO_CPU_G:
                    pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)128);
                    break;
                case SYSTEMINFOR.VCCIO_CPU_F:
                    // Code 0 sits at index 40, value 100000.
                    pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)0);
                    break;
                case SYSTEMINFOR.VCCIN_AUXG:
                    // Follows the same -1 rule as VCORE: buildRefVolTable5 puts -1 first, so the
                    // result is index 0 rather than index 81, where 100000 sits.
                    long nGTDefault = 100000;
                    if (vt.DDRRef5[0] < 0)
                        nGTDefault = -1;
                    pos1 = vt.DDRRef5.IndexOf(nGTDefault);
                    break;
                case SYSTEMINFOR.VDDQ:
                    // Code 0 sits at index 40, value 100000.
                    pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)0);
                    break;
                case SYSTEMINFOR.SEC_MEMORY_REF:
                    // Code 128 sits at index 40, value 100000.
                    pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)128);
                    break;
                case SYSTEMINFOR.PCH:
                    // Code 0 sits at index 40, value 100000.
                    pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)0);
                    break;
                case SYSTEMINFOR.VCORE_OFFSET:
                case SYSTEMINFOR.VSA_OFFSET:
                case SYSTEMINFOR.VIO_OFFSET:
                case SYSTEMINFOR.VPLLOC_OFFSET:
                case SYSTEMINFOR.VG_OFFSET:
                case SYSTEMINFOR.VDRAM_OFFSET:
                    // Every offset rail looks up code 0 in the VolOffset2 codes. Code 0 is at
                    // index 0 in each offset table built here.
                    pos1 = vt.VolOffset2.IndexOf((int)0);
                    break;
            }
            return pos1;
        }

        /// <summary>
        /// Returns true when the table entry at pos is at or above the rail's upper limit. FSB
        /// instead warns when its entry lies outside 97 to 103, with both end points allowed. pos
        /// must be a valid index into the table, or the list indexer throws; unlisted types return
        /// false. Example: VCORE index 153 holds 136000 and warns, while index 152 holds 135500 and
        /// does not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VCORE:
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VSA:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VIO:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VI_O:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VIG:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VDRAM:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DDR_VREF:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.CHB:
                case SYSTEMINFOR.VCCIO_CPU_G:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VCCIO_CPU_F:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VCCIN_AUXG:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VDDQ:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.SEC_MEMORY_REF:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.PCH:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VCORE_OFFSET:
                // Both of these offset types test VolOffset2 against 5000, so index 50 and above
                // warn.
                case SYSTEMINFOR.VSA_OFFSET:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                // The limit is 10000, so index 100 and above warn.
                case SYSTEMINFOR.VIO_OFFSET:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VPLLOC_OFFSET:
                // These three offset types share VolOffset4 and a limit of 20000, so index 200 and
                // above warn.
                case SYSTEMINFOR.VG_OFFSET:
                case SYSTEMINFOR.VDRAM_OFFSET:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// Reports the index range a caller should treat as safe. minIndex is 0 for every voltage
        /// and offset rail. maxIndex is the index getWarningIndex picks for the upper limit; a
        /// failed lookup gives 0 for voltage rails and the last index for offset rails. FSB uses
        /// exact matches for 97 and 103, falling back to the first and last index. Unlisted types
        /// leave both refs untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.FSB:
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case SYSTEMINFOR.VCORE:
                    maxIndex = getWarningIndex(vt.Vol1, (long)VOLTAGE_THRESHOLD.Vol1_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VSA:
                    maxIndex = getWarningIndex(vt.Vol2, (long)VOLTAGE_THRESHOLD.Vol2_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VIO:
                    maxIndex = getWarningIndex(vt.Vol3, (long)VOLTAGE_THRESHOLD.Vol3_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VI_O:
                    maxIndex = getWarningIndex(vt.Vol4, (long)VOLTAGE_THRESHOLD.Vol4_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VIG:
                    maxIndex = getWarningIndex(vt.Vol5, (long)VOLTAGE_THRESHOLD.Vol5_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VDRAM:
                    maxIndex = getWarningIndex(vt.Vol6, (long)VOLTAGE_THRESHOLD.Vol6_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDR_VREF:
                    maxIndex = getWarningIndex(vt.DDRRef, (long)VOLTAGE_THRESHOLD.RefVol_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.CHB:
                case SYSTEMINFOR.VCCIO_CPU_G:
                    maxIndex = getWarningIndex(vt.DDRRef2, (long)VOLTAGE_THRESHOLD.RefVol2_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VCCIO_CPU_F:
                    maxIndex = getWarningIndex(vt.DDRRef4, (long)VOLTAGE_THRESHOLD.RefVol4_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VCCIN_AUXG:
                    maxIndex = getWarningIndex(vt.DDRRef5, (long)VOLTAGE_THRESHOLD.RefVol5_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VDDQ:
                    maxIndex = getWarningIndex(vt.DDRRef6, (long)VOLTAGE_THRESHOLD.RefVol6_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.SEC_MEMORY_REF:
                    maxIndex = getWarningIndex(vt.DDRRef7, (long)VOLTAGE_THRESHOLD.RefVol7_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.PCH:
                    maxIndex = getWarningIndex(vt.DDRRef8, (long)VOLTAGE_THRESHOLD.RefVol8_Upper, 0);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VCORE_OFFSET:
                case SYSTEMINFOR.VSA_OFFSET:
                    // Offset rails pass Count - 1 as the fallback, which is 990 for the 991-entry
                    // tables built here.
                    maxIndex = getWarningIndex(vt.VolOffset1, (long)VOLTAGE_THRESHOLD.VolOffset1_Upper, vt.VolOffset1.Count - 1);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VIO_OFFSET:
                    maxIndex = getWarningIndex(vt.VolOffset3, (long)VOLTAGE_THRESHOLD.VolOffset3_Upper, vt.VolOffset3.Count - 1);
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VPLLOC_OFFSET:
                case SYSTEMINFOR.VG_OFFSET:
                case SYSTEMINFOR.VDRAM_OFFSET:
                    maxIndex = getWarningIndex(vt.VolOffset4, (long)VOLTAGE_THRESHOLD.VolOffset4_Upper, vt.VolOffset4.Count - 1);
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Picks the entry with the smallest GetVoltageDiscount against threshold, taking the
        /// earliest on ties, and returns its index. notFound is returned only when IndexOf cannot
        /// find the entry after its cast to int. An empty table makes First throw
        /// InvalidOperationException.
        /// </summary>
        private int getWarningIndex(List<long> table, long threshold, int notFound)
        {
            int nearest = (int)table.OrderBy(p => GetVoltageDiscount(threshold, p)).First();
            return table.IndexOf(nearest) > -1 ? table.IndexOf(nearest) : notFound;
        }

        /// <summary>
        /// Builds Vol1 as a -1 entry followed by 60000 to 155000 in steps of 500: 192 entries,
        /// where index k &gt;= 1 holds 60000 + 500 * (k - 1). The loop stops only on equality with
        /// 155000, so the span between the end points must stay a multiple of 500, or entries keep
        /// being added past the end.
        /// </summary>
        private void buildVolTable1()
        {
            int val3 = 60000;
            int val = 155000;
            int val1 = 0;
            int val2 = 0;

            // The -1 at index 0 is what getVolDefault picks as the VCORE default. No code list is
            // built, because setVol writes VCORE by value rather than by register code.
            vt.Vol1.Add(-1);
            do
            {
                val1 = val3 + (500 * val2);
                vt.Vol1.Add(val1);
                val2 = val2 + 1;
            }
            while (((int)val1) != ((int)val));
        }

        /// <summary>
        /// Pairs codes 46 down to 1 with 60000 to 105000, and codes 128 to 222 with 106000 to
        /// 200000, in steps of 1000. That gives 141 entries in ascending value order. The first
        /// expression reduces to 60000 + (46 - count) * 1000; the product divides exactly by 45, so
        /// integer division loses nothing.
        /// </summary>
        private void buildVolTable2()
        {
            int count = 46;
            do
            {
                vt.Vol2ToSMBVal.Add(count);
                vt.Vol2.Add((int)(60000 + Math.Abs((count - 46) * 45000 / -45))); //60000 ~ 105000
                count--;
            } while (count >= 1);
            count = 128;
            do
            {
                vt.Vol2ToSMBVal.Add(count);
                // (count - 128) * 94000 / 94 equals (count - 128) * 1000, so code 128 gives 106000
                // and code 222 gives 200000.
                vt.Vol2.Add((int)(106000 + Math.Abs((count - 128) * 94000 / 94))); //106000 ~ 200000
                count++;
            } while (count <= 222);

        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 (35 entries), then codes 0 to 105 give 95000
        /// to 200000 (106 entries). Because the upper run starts at code 0, getVol folds a reading
        /// of 128 into 0 for this rail.
        /// </summary>
        private void buildVolTable3()
        {
            int count = 163;
            do
            {
                vt.Vol3ToSMBVal.Add(count);
                vt.Vol3.Add((int)(60000 + Math.Abs((count - 163) * 34000 / -34))); //60000 ~ 94000
                count--;
            } while (count >= 129);

            count = 0;
            do
            {
                vt.Vol3ToSMBVal.Add(count);
                vt.Vol3.Add((int)(95000 + Math.Abs(count * 105000 / 105))); //95000 ~ 200000
                count++;
            } while (count <= 105);
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 (40 entries), and codes 0 to 100 give 100000
        /// to 200000 (101 entries). buildRefVolTable4, 6 and 8 produce the same layout.
        /// </summary>
        private void buildVolTable4()
        {
            int count = 168;
            do
            {
                vt.Vol4ToSMBVal.Add(count);
                vt.Vol4.Add((int)(60000 + Math.Abs((count - 168) * 39000 / -39))); //60000 ~ 99000
                count--;
            } while (count >= 129);

            count = 0;
            do
            {
                vt.Vol4ToSMBVal.Add(count);
                vt.Vol4.Add((int)(100000 + Math.Abs(count * 100000 / 100))); //100000 ~ 200000
                count++;
            } while (count <= 100);
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (60 entries), and codes 0 to 30 give 120000
        /// to 150000 (31 entries), in steps of 1000.
        /// </summary>
        private void buildVolTable5()
        {
            int count = 188;
            do
            {
                vt.Vol5ToSMBVal.Add(count);
                vt.Vol5.Add((int)(60000 + Math.Abs((count - 188) * 59000 / -59))); //60000 ~ 119000
                count--;
            } while (count >= 129);

            count = 0;
            do
            {
                vt.Vol5ToSMBVal.Add(count);
                vt.Vol5.Add((int)(120000 + Math.Abs(count * 30000 / 30))); //120000 ~ 150000
                count++;
            } while (count <= 30);
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 (60 entries), and codes 128 to 168 give 120000
        /// to 160000 (41 entries). Code 128 at index 60 is the VDRAM default, and setVol writes it
        /// to the register as 0.
        /// </summary>
        private void buildVolTable6()
        {
            int count = 60;
            do
            {
                vt.Vol6ToSMBVal.Add(count);
                vt.Vol6.Add((int)(60000 + Math.Abs((count - 60) * 59000 / -59))); //60000 ~ 119000
                count--;
            } while (count >= 1);

            count = 128;
            do
            {
                vt.Vol6ToSMBVal.Add(count);
                vt.Vol6.Add((int)(120000 + Math.Abs((count - 128) * 40000 / 40))); //120000 ~ 160000
                count++;
            } while (count <= 168);
        }

        /// <summary>
        /// Pairs code i with i * 100 for i from 0 to 990: 991 entries from 0 to 99000, with each
        /// index equal to its code. The six offset builders differ only in which lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add((int)i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout, filling the VolOffset2 pair. getVolDefault and IsWarningLevel also read
        /// this pair for other offset rails.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add((int)i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout, filling the VolOffset3 pair.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add((int)i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout, filling the VolOffset4 pair, which IsWarningLevel and getWarningLevel share
        /// among three offset types.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add((int)i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout, filling the VolOffset5 pair.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add((int)i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout, filling the VolOffset6 pair. The constructor's loop stops before
        /// VDRAM_OFFSET, so the constructor does not fill these lists.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add((int)i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the tables for one SYSTEMINFOR value, and the constructor calls it concurrently
        /// for every value below VDRAM_OFFSET. Voltage and offset tables are built only when
        /// SystemInfor gives a non-empty label, so rails without a label keep empty lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.GPU_CORE_RATIO:
                    // Ratio tables are built only while empty, so a repeated call does not append
                    // a second copy.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    break;
                case SYSTEMINFOR.RING_CORE_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    break;
                case SYSTEMINFOR.TURBO_CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    break;
                case SYSTEMINFOR.FSB:
                    // Unlike the ratio tables, FSB has no emptiness guard and is passed to the
                    // builder on every call.
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;
                case SYSTEMINFOR.VCORE:
                    // Value tables append without clearing, so calling this twice for one rail
                    // doubles its lists and shifts the index pairing. Only buildRefVolTable2
                    // clears its lists first.
                    if (SystemInfor((int)SYSTEMINFOR.VCORE) != "")
                        this.buildVolTable1();
                    break;
                case SYSTEMINFOR.VSA:
                    if (SystemInfor((int)SYSTEMINFOR.VSA) != "")
                        this.buildVolTable2();
                    break;
                case SYSTEMINFOR.VIO:
                    if (SystemInfor((int)SYSTEMINFOR.VIO) != "")
                        this.buildVolTable3();
                    break;
                case SYSTEMINFOR.VI_O:
                    if (SystemInfor((int)SYSTEMINFOR.VI_O) != "")
                        this.buildVolTable4();
                    break;
                case SYSTEMINFOR.VIG:
                    if (SystemInfor((int)SYSTEMINFOR.VIG) != "")
                        this.buildVolTable5();
                    break;
                case SYSTEMINFOR.VDRAM:
                    if (SystemInfor((int)SYSTEMINFOR.VDRAM) != "")
                        this.buildVolTable6();
                    break;
                case SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        this.buildRefVolTable();
                    break;
                case SYSTEMINFOR.CHB:
                    // The CHB builder reads the DRAM register through getVol, which depends on
                    // Vol6ToSMBVal. If that table is not yet filled, the lookup gives -1 and the
                    // builder uses its 60000 fallback.
                    if (SystemInfor((int)SYSTEMINFOR.CHB) != "")
                        this.buildRefVolTable2();
                    break;
                case SYSTEMINFOR.VCCIO_CPU_G:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO_CPU_G) != "")
                        this.buildRefVolTable3();
                    break;
                case SYSTEMINFOR.VCCIO_CPU_F:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO_CPU_F) != "")
                        this.buildRefVolTable4();
                    break;
                case SYSTEMINFOR.VCCIN_AUXG:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_AUXG) != "")
                        this.buildRefVolTable5();
                    break;
                case SYSTEMINFOR.VDDQ:
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ) != "")
                        this.buildRefVolTable6();
                    break;
                case SYSTEMINFOR.SEC_MEMORY_REF:
                    if (SystemInfor((int)SYSTEMINFOR.SEC_MEMORY_REF) != "")
                        this.buildRefVolTable7(); 
                    break;
                case SYSTEMINFOR.PCH:
                    if (SystemInfor((int)SYSTEMINFOR.PCH) != "")
                        this.buildRefVolTable8();
                    break;
                case SYSTEMINFOR.VCORE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VCORE_OFFSET) != "")
                        this.buildVolOffsetTable1();
                    break;
                case SYSTEMINFOR.VSA_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VSA_OFFSET) != "")
                        this.buildVolOffsetTable2();
                    break;
                case SYSTEMINFOR.VIO_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VIO_OFFSET) != "")
                        this.buildVolOffsetTable3();
                    break;
                case SYSTEMINFOR.VPLLOC_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VPLLOC_OFFSET) != "")
                        this.buildVolOffsetTable4();
                    break;
                case SYSTEMINFOR.VG_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VG_OFFSET) != "")
                        this.buildVolOffsetTable5();
                    break;
                case SYSTEMINFOR.VDRAM_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VDRAM_OFFSET) != "")
                        this.buildVolOffsetTable6();
                    break;
                case SYSTEMINFOR.EXP29:
                    // Produces 50 fan threshold strings, from "100 rpm" up to "5000 rpm" in steps
                    // of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        string val = (i * 100) + " rpm";
                        this.csFanThreshold.Add(val);
                    }
                    break;
                case SYSTEMINFOR.CPU_FAN_SPEED:
                // Both fan speed values add the same four percentage strings to csFanCtl, in
                // descending order.
                case SYSTEMINFOR.CPU_OPT_FAN_SPEED:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // These values have no table to build.
                case SYSTEMINFOR.EDIT:
                    break;
                case SYSTEMINFOR.NCT6793D:
                    break;
                case SYSTEMINFOR.GPU_VBIOS_VERION:
                    break;
                case SYSTEMINFOR.Option:
                    break;
                case SYSTEMINFOR.POST:
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 (126 entries), then codes 0 to 127 give
        /// 250000 to 377000 (128 entries), in steps of 1000. The code 0 at index 126 is why getVol
        /// folds a reading of 128 into 0 for this rail.
        /// </summary>
        private void buildRefVolTable()
        {
            int count = 254;
            do
            {
                vt.DDRRefToSMBVal.Add(count);
                vt.DDRRef.Add((int)(124000 + Math.Abs((count - 254) * 125000 / -125))); //124000 ~ 249000
                count--;
            } while (count >= 129);
            count = 0;
            do
            {
                vt.DDRRefToSMBVal.Add(count);
                vt.DDRRef.Add((int)(250000 + Math.Abs(count * 127000 / 127))); //250000 ~ 377000
                count++;
            } while (count <= 127);
        }

        /// <summary>
        /// Rebuilds the DDRRef2 pair around half of the current DRAM setting. The lower run covers
        /// 12000 up to that half minus 500 on codes posA down to 1; the upper run covers the half
        /// up to 123500 on codes from 128 upward. The DRAM index comes from getVol with a hardware
        /// read, and an index of -1 makes the half 60000.
        /// </summary>
        private void buildRefVolTable2()
        {
            int val1 = 0;
            getVol((int)SYSTEMINFOR.VDRAM, ref val1, true);
            // Example: DRAM at 120000, or a failed lookup, gives val2 = 60000 and val = 59500.
            long val2 = val1 >= 0 ? vt.Vol6[val1] / 2 : 60000;
            long val3 = 1;
            long val = val2 - 500;
            long val4 = 128;
            long val5 = val2;
            // Clearing first lets the pair be rebuilt after the DRAM voltage changes without
            // appending a second copy.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // In the example, posA = (59500 - 12000) / 500 + 1 = 96. Codes 96 down to 1 then
            // receive 12000 + (96 - i) * 500, from 12000 at code 96 up to 59500 at code 1. Codes
            // above 127 are clamped to 127.
            int posA = (int)((val - 12000) / 500) + 1;
            for (int i = posA; i >= val3; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add((int)(12000 + Math.Abs((i - posA) * (val - 12000) / (val3 - posA)))); //12000 ~ val

            }
            // In the example, posB = (123500 - 60000) / 500 + 128 = 255, so codes 128 to 255 get
            // 60000 + (i - 128) * 500, reaching 123500. The clamp stores code 255 as 254, so two
            // entries carry 254, and IndexOf resolves a reading of 254 to the first of them.
            int posB = (int)((123500 - val5) / 500) + (int)val4;
            for (int i = (int)val4; i <= posB; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add((int)(val5 + Math.Abs((i - val4) * (123500 - val5) / (posB - val4)))); //val ~ 123500
            }
        }

        /// <summary>
        /// Fixed table: codes 96 down to 1 give 12000 to 59500 (96 entries), and codes 128 to 255
        /// give 60000 to 123500 (128 entries), in steps of 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            int count = 96;
            do
            {
                vt.DDRRef3ToSMBVal.Add(count);
                vt.DDRRef3.Add((int)(12000 + Math.Abs((count - 96) * 47500 / -95))); //12000 ~ 59500
                count--;
            } while (count >= 1);

            count = 128;
            do
            {
                vt.DDRRef3ToSMBVal.Add(count);
                vt.DDRRef3.Add((int)(60000 + Math.Abs((count - 128) * 63500 / 127))); //60000 ~ 123500
                count++;
            } while (count <= 255);


        }

        /// <summary>
        /// Same layout as buildVolTable4, filling the DDRRef4 pair.
        /// </summary>
        private void buildRefVolTable4()
        {
            int count = 168;
            do
            {
                vt.DDRRef4ToSMBVal.Add(count);
                vt.DDRRef4.Add((int)(60000 + Math.Abs((count - 168) * 39000 / -39))); //60000 ~ 99000
                count--;
            } while (count >= 129);

            count = 0;
            do
            {
                vt.DDRRef4ToSMBVal.Add(count);
                vt.DDRRef4.Add((int)(100000 + Math.Abs(count * 100000 / 100))); //100000 ~ 200000
                count++;
            } while (count <= 100);
        }

        /// <summary>
        /// Same shape as buildVolTable1: -1 first, then 60000 to 155000 in steps of 500, for 192
        /// entries. No code list is built, because VCCIN_AUXG is written by value. The equality
        /// stop again needs the span to remain a multiple of 500.
        /// </summary>
        private void buildRefVolTable5()
        {
            int val1 = 60000;
            int val2 = 155000;
            int val3 = 0;
            int val4 = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                val3 = val1 + (500 * val4);
                vt.DDRRef5.Add(val3);
                val4 = val4 + 1;
            }
            while (((int)val3) != ((int)val2));
        }

        /// <summary>
        /// Same layout as buildVolTable4, filling the DDRRef6 pair.
        /// </summary>
        private void buildRefVolTable6()
        {
            int count = 168;
            do
            {
                vt.DDRRef6ToSMBVal.Add(count);
                vt.DDRRef6.Add((int)(60000 + Math.Abs((count - 168) * 39000 / -39))); //60000 ~ 99000
                count--;
            } while (count >= 129);

            count = 0;
            do
            {
                vt.DDRRef6ToSMBVal.Add(count);
                vt.DDRRef6.Add((int)(100000 + Math.Abs(count * 100000 / 100))); //100000 ~ 200000
                count++;
            } while (count <= 100);
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000 (40 entries), and codes 128 to 228 give 100000 to
        /// 200000 (101 entries). Code 128 at index 40 is the default, and getVol maps a register
        /// reading of 0 to it.
        /// </summary>
        private void buildRefVolTable7()
        {
            int count = 40;
            do
            {
                vt.DDRRef7ToSMBVal.Add(count);
                vt.DDRRef7.Add((int)(60000 + Math.Abs((count - 40) * 39000 / -39))); //60000 ~ 99000
                count--;
            } while (count >= 1);
            
            count = 128;
            do
            {
                vt.DDRRef7ToSMBVal.Add(count);
                vt.DDRRef7.Add((int)(100000 + Math.Abs((count - 128) * 100000 / 100))); //100000 ~ 200000
                count++;
            } while (count <= 228);
        }

        /// <summary>
        /// Same layout as buildVolTable4, filling the DDRRef8 pair.
        /// </summary>
        private void buildRefVolTable8()
        {
            int count = 168;
            do
            {
                vt.DDRRef8ToSMBVal.Add(count);
                vt.DDRRef8.Add((int)(60000 + Math.Abs((count - 168) * 39000 / -39))); //60000 ~ 99000
                count--;
            } while (count >= 129);

            count = 0;
            do
            {
                vt.DDRRef8ToSMBVal.Add(count);
                vt.DDRRef8.Add((int)(100000 + Math.Abs(count * 100000 / 100))); //100000 ~ 200000
                count++;
            } while (count <= 100);
        }

        /// <summary>
        /// Applies the table entry at pos to the rail named by Vol. pos uses the same index space
        /// as getVol's pos1 and getVolDefault's result; an out-of-range pos makes the list indexer
        /// throw. Writes happen only when SystemInfor gives a label, except the GPIO calls, which
        /// run regardless. Register-backed rails write the code with 128 turned into 0, undoing
        /// getVol's mapping of a 0 reading to 128.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RING_CORE_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RING_CORE_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case SYSTEMINFOR.VCORE:
                    if (SystemInfor((int)SYSTEMINFOR.VCORE) != "")
                    {
                        // With bSupportISL, the value goes straight to register 0 at 0x80. The
                        // other branch sets the core and ring voltages to the same value and then
                        // records "on" under VOL/CPU, after which getVol stops consulting the BIOS
                        // setting.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case SYSTEMINFOR.VSA:
                    if (SystemInfor((int)SYSTEMINFOR.VSA) != "")
                        Class_MSISMBService.ByteWrite(0x20, 1, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VIO:
                    if (SystemInfor((int)SYSTEMINFOR.VIO) != "")
                        Class_MSISMBService.ByteWrite(0x20, 2, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VI_O:
                    if (SystemInfor((int)SYSTEMINFOR.VI_O) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 2, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VIG:
                    if (SystemInfor((int)SYSTEMINFOR.VIG) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VDRAM:
                    if (SystemInfor((int)SYSTEMINFOR.VDRAM) != "")
                    {
                        // The ramp starts from the current hardware setting. When that reading is
                        // not in the table, the target is written directly.
                        int val = 0;
                        getVol((int)SYSTEMINFOR.VDRAM, ref val, true);
                        if (val < 0)
                            val = pos;
                        // Moves at most five table indexes per write. Example: going from index 60
                        // to 72 writes 65, 70 and 72, and going from 72 to 60 writes 67, 62 and
                        // 60. When the current index equals pos, a single write of pos is made.
                        if (pos >= val)
                        {
                            while (true)
                            {
                                // Every step either moves five indexes toward pos or lands on it,
                                // so val always reaches pos and the loop ends.
                                val = (pos > val + 5) ? val + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, vt.Vol6ToSMBVal[val] == 128 ? 0 : vt.Vol6ToSMBVal[val]);
                                if (pos == val)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                val = (pos < val - 5) ? val - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, vt.Vol6ToSMBVal[val] == 128 ? 0 : vt.Vol6ToSMBVal[val]);
                                if (pos == val)
                                    break;
                            }
                        }
                    }
                    break;
                case SYSTEMINFOR.DDR_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); //Sets GPIO 13 to low. (Important!!)
                    // The GPIO call above runs before this check and does not depend on it.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        Class_MSISMBService.ByteWrite(0x28, 3, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.CHB:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); //Sets GPIO 13 to low. (Important!!)
                    if (SystemInfor((int)SYSTEMINFOR.CHB) != "")
                        Class_MSISMBService.ByteWrite(0x28, 1, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VCCIO_CPU_G:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); //Sets GPIO 13 to low. (Important!!)
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO_CPU_G) != "")
                        Class_MSISMBService.ByteWrite(0x28, 2, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VCCIO_CPU_F:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO_CPU_F) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 1, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VCCIN_AUXG:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_AUXG) != "")
                    {
                        // Mirrors VCORE: with bSupportISL it writes register 1 at 0x80; otherwise
                        // it calls setGTVol and sets the VOL/GPU flag that makes getVol skip the
                        // BIOS setting.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case SYSTEMINFOR.VDDQ:
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SEC_MEMORY_REF:
                    if (SystemInfor((int)SYSTEMINFOR.SEC_MEMORY_REF) != "")
                        Class_MSISMBService.ByteWrite(0x26, 2, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.PCH:
                    if (SystemInfor((int)SYSTEMINFOR.PCH) != "")
                        Class_MSISMBService.ByteWrite(0x20, 3, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VCORE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VCORE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case SYSTEMINFOR.VSA_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VSA_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case SYSTEMINFOR.VIO_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VIO_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case SYSTEMINFOR.VPLLOC_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VPLLOC_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case SYSTEMINFOR.VG_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VG_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case SYSTEMINFOR.VDRAM_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VDRAM_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for a SYSTEMINFOR value, where an empty string means the feature
        /// is not offered; buildTable, getVol and setVol all gate on this. Values not listed, and
        /// cases that only break, return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string val = "";
            byte b;
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.MTYPE1:
                    val = "Intel";
                    break;
                case SYSTEMINFOR.PRODUCT1:
                    val = sMB;
                    break;
                case SYSTEMINFOR.MTYPE2:
                    val = "Intel";
                    break;
                case SYSTEMINFOR.PRODUCT2:
                    val = sMB;
                    break;
                case SYSTEMINFOR.IC_NAME:
                    val = "Nuvoton";
                    break;
                case SYSTEMINFOR.CHIP_NAME:
                    val = "NCT6793D";
                    break;
                case SYSTEMINFOR.RING_CORE_RATIO:
                    // Returns empty when LockMailBox reports true. Otherwise the ring ratio is
                    // offered only if the last Multiplier entry is 83. Multiplier must not be
                    // empty, or Count - 1 is -1 and the indexer throws.
                    val = this.CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f)) ? "Ring Ratio" : "";
                    break;
                case SYSTEMINFOR.TURBO_CPU_RATIO:
                    val = this.CPU.LockMailBox() ? "" : "CPU Ratio" ;
                    break;
                case SYSTEMINFOR.GPU_CORE_RATIO:
                    val = "1";
                    break;
                case SYSTEMINFOR.GPU_CORE_RATIO_R:
                    val = "1";
                    break;
                case SYSTEMINFOR.FSB:
                    // FSB, VCORE, VCCIN_AUXG and OC_GENIE3 are offered only when sMB contains
                    // "Z1". String.Contains compares ordinally, so the match is case-sensitive.
                    val = sMB.Contains("Z1") ? @"Base Clock (MHz)" : "";
                    break;
                case SYSTEMINFOR.FSB_R:
                    val = "1";
                    break;
                case SYSTEMINFOR.PCIE_CLOCK:
                    val = "1";
                    break;
                case SYSTEMINFOR.VCORE:
                    val = sMB.Contains("Z1") ? @"CPU Core voltage" : "";
                    break;
                case SYSTEMINFOR.VSA:
                    val = @"SA voltage";
                    break;
                case SYSTEMINFOR.VIO:
                    val = "IO voltage";
                    break;
                // Rails whose case only breaks return an empty string. buildTable then leaves
                // their tables empty, and getVol and setVol skip hardware access for them.
                case SYSTEMINFOR.VI_O:
                    break;
                case SYSTEMINFOR.VIG:
                    break;
                case SYSTEMINFOR.VDRAM:
                    val = "DRAM voltage";
                    break;
                case SYSTEMINFOR.DDR_VREF_TITLE:
                    val = "DDR VREF";
                    break;
                case SYSTEMINFOR.DDR_VREF:
                    break;
                case SYSTEMINFOR.CHB:
                    break;
                case SYSTEMINFOR.VCCIO_CPU_G:
                    break;
                case SYSTEMINFOR.VCCIO_CPU_F:
                    break;
                case SYSTEMINFOR.VCCIN_AUXG:
                    val = sMB.Contains("Z1") ? @"GT voltage" : "";
                    break;
                case SYSTEMINFOR.VDDQ:
                    break;
                case SYSTEMINFOR.SEC_MEMORY_REF:
                    val = "PCH voltage";
                    break;
                case SYSTEMINFOR.PCH:
                    val = "ST PLL Voltage";
                    break;
                case SYSTEMINFOR.VCORE_OFFSET:
                    break;
                case SYSTEMINFOR.VSA_OFFSET:
                    break;
                case SYSTEMINFOR.VIO_OFFSET:
                    break;
                case SYSTEMINFOR.VPLLOC_OFFSET:
                    break;
                case SYSTEMINFOR.VG_OFFSET:
                    break;
                case SYSTEMINFOR.VDRAM_OFFSET:
                    break;
                // These labels gate getVol's sensor cases. Each label is whatever text is returned
                // here: for example, VCORE_M returns the GT text, and VSA_M returns the DRAM text.
                case SYSTEMINFOR.VCORE_M:
                    val = "GT voltage";
                    break;
                case SYSTEMINFOR.VSA_M:
                    val = "DRAM voltage";
                    break;
                case SYSTEMINFOR.VIO_M:
                    val = "CPU IO voltage";
                    break;
                case SYSTEMINFOR.VCCIN_AUXG_M:
                    val = "CPU SA voltage";
                    break;
                case SYSTEMINFOR.VDRAM_M:
                    break;
                case SYSTEMINFOR.VCCIO_CPU_M:
                    break;
                case SYSTEMINFOR.VCCIN_AUXF_M:
                    break;
                case SYSTEMINFOR.EXP29:
                    break;
                case SYSTEMINFOR.CPU_FAN_SPEED: //exp52
                    val = "CPU fan 1";
                    break;
                case SYSTEMINFOR.CPU_OPT_FAN_SPEED:
                    break;
                case SYSTEMINFOR.SYS_FAN1_SPEED: //exp54
                    val = "SYS fan 1";
                    break;
                case SYSTEMINFOR.SYS_FAN2_SPEED: //exp55
                    val = "SYS fan 2";
                    break;
                case SYSTEMINFOR.SYS_FAN3_SPEED: //exp56
                    val = "SYS fan 3";
                    break;
                case SYSTEMINFOR.SYS_FAN4_SPEED: //exp57
                    break;
                case SYSTEMINFOR.XMP_PROFILE:
                    val = "1";
                    break;
                case SYSTEMINFOR.OC_GENIE3:
                    val = sMB.Contains("Z1") ? "1" : "";
                    break;
                case SYSTEMINFOR.MEM_OC_REOPT:
                    val = "1";
                    break;
                case SYSTEMINFOR.CPU_POWER_Unlimited:
                    val = "CPU";
                    break;
                case SYSTEMINFOR.SYSTEM_POWER_Unlimited:
                    val = "System";
                    break;
                case SYSTEMINFOR.ADM:
                    val = "";
                    break;
                case SYSTEMINFOR.AAM:
                    val = "Realtek";
                    break;
                case SYSTEMINFOR.SPDIF:
                    val = "Realtek";
                    break;
                case SYSTEMINFOR.CHECK_REARIO:
                    // Bit 7 of the byte decides the flag: b >> 7 equals 1 only when that bit is
                    // set. For example, 0x80 gives "1" and 0x7F gives an empty string.
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    val = ((b >> 7) == 1) ? "1" : "";
                    break;
                case SYSTEMINFOR.CHECK_STOPPWR:
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 leaves only bit 6, so the shift yields 1 exactly when that
                    // bit is set.
                    b &= 0x40;
                    val = ((b >> 6) == 1) ? "1" : "";
                    break;
            }
            return val;
        }
    }
}
