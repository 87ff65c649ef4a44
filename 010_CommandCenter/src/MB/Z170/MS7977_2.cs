/*
 * Describes one mainboard model to the rest of the program. It builds lookup tables that pair each
 * selectable voltage or ratio with the raw code a device expects, reads current values from SMBus
 * devices, a register helper, BIOS settings and a hardware monitor, and writes chosen positions
 * back. The constructor fills the tables in parallel through buildTable. getVol, setVol,
 * getVolDefault, IsWarningLevel and getWarningLevel all work on positions into the same lists in
 * vt, so a position names the same entry in every one of them. Each item number is gated by
 * SystemInfor: a non-empty label lets that item be built, read and written, and an empty label
 * skips it. Stored values are divided by 100000 on the way out, so 120000 is reported as 1.2.
 */
using CommandCenter.Class;
using System;
using System.Management;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using CommandCenter.MB;
using CommandCenter.MB.Z170;
namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// Declares no fields of its own. vt, read_INI, CPU, sMB, csFanCtl, csFanThreshold and the m_
    /// cache fields come from Mainboard. The m_ fields keep the last hardware reading between
    /// getVol calls, so a call without bHWAction returns whatever the previous reading left there.
    /// </summary>
    class MS7977_2 : Mainboard
    {
        /// <summary>
        /// read_INI is assigned before any table is built. getVol case 6 reads its VOL/CPU key and
        /// setVol case 6 writes it. Parallel.For returns only after every index has run, so the
        /// tables for items 0 to 27 exist once the constructor ends. Indices with no case in
        /// buildTable, or with an empty SystemInfor label, add nothing.
        /// </summary>
        public MS7977_2()
        {

            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            
            // Parallel.For runs the indices in no fixed order, and the log lines may interleave.
            // Each index appends only to its own lists in vt.
            Parallel.For(0, 28, delegate(int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                this.buildTable(i);
            });
        }
        /// <summary>
        /// Pairs each setting's SMBus slave address (_SLV) with the port number (_PORT) passed as
        /// the second ByteRead/ByteWrite argument. Several settings share an address and differ
        /// only by port; for example, 0x20 is used with port 1 for VOL2, port 2 for VOL3 and port 3
        /// for REFVOL8. Both members of a pair must therefore change together. C# allows enum
        /// members with equal values, and callers cast them straight to byte or int.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 128, // 0x0080
            VOL1_PORT = 0,
            VOL2_SLV = 32, // 0x0020
            VOL2_PORT = 1,
            VOL3_SLV = 32, // 0x0020
            VOL3_PORT = 2,
            VOL4_SLV = 42, // 0x002A
            VOL4_PORT = 2,
            VOL5_SLV = 38, // 0x0026
            VOL5_PORT = 3,
            VOL6_SLV = 38, // 0x0026
            VOL6_PORT = 1,
            REFVOL1_SLV = 40, // 0x0028
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40, // 0x0028
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 40, // 0x0028
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 42, // 0x002A
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 128, // 0x0080
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 42, // 0x002A
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 38, // 0x0026
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32, // 0x0020
            REFVOL8_PORT = 3,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Lists warning limits in the same units as the vt tables, with lower bounds of zero.
        /// IsWarningLevel and getWarningLevel write these numbers as literals instead of using the
        /// members, so editing a limit here changes neither method.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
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
            VolOffset6_Lower = 0
        }


        /// <summary>
        /// Returns the value of item Vol divided by 100000 and sets pos1 to its position in the
        /// matching vt list. If bHWAction is false or SystemInfor(Vol) is empty, no hardware is
        /// touched: pos1 stays 0 and the cached m_ field is returned. For the SMBus items, a code
        /// missing from its table sets pos1 to -1 and leaves the cached field unchanged. Items with
        /// no case return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float result = 0f;
            byte var_1d = 0;
            List<string> biosValues = new List<string>();
            string Bios = "";
            bool biosFound = false;
            switch (Vol)
            {
                // For this item the result is the position, not a ratio. At position 5, getVol
                // returns 5 / 100000 = 0.00005, so callers should use pos1. A ratio of 0 or 83 is
                // looked up as -1, which matches only if RingRatio holds a -1 entry; otherwise
                // pos1 is -1.
                case 3:
                    if (bHWAction && this.SystemInfor(3, 0) != "")
                    {
                        float currentRatio = this.getRingsetMutilper(true);
                        float ringRatio = (currentRatio == 0f || currentRatio == 83f) ? -1f : currentRatio;
                        pos1 = this.vt.RingRatio.IndexOf(ringRatio);
                    }
                    result = (float)pos1;
                    break;
                case 6:
                    if (bHWAction && this.SystemInfor(6, 0) != "")
                    {
                        // After setVol has written the core voltage it stores VOL/CPU = on. From
                        // then on the value comes straight from the register; before that, the
                        // BIOS setting is preferred.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // biosFound decides whether the returned text in Bios is parsed at
                            // all. If it is false, the register is read instead.
                            Bios = Class_MSIBIOSDataService.GetBIOSC(ref biosValues, "CPU Core Voltage ", "Overclocking", ref biosFound, "false", "", 1);
                            if (biosFound)
                            {
                                try
                                {
                                    // A positive setting is multiplied by 100 into table units:
                                    // 1200 becomes 120000, which getVol returns as 1.2. Zero or a
                                    // negative number falls back to getVCoreOffset(). Any
                                    // exception while parsing sends the read to getVolReg with
                                    // last argument 0, the same register read used in the other
                                    // branches.
                                    int comMod = (int)Class_LogMessage.StringToInt(Bios);
                                    m_Vol1 = (comMod > 0) ? comMod * 100 : this.getVCoreOffset();
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
                                }
                            }
                            else
                            {
                                m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
                            }
                        }
                        else
                        {
                            m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
                        }
                        // pos1 is -1 when the value from BIOS, offset or register is not an exact
                        // entry of Vol1. Vol1 holds -1 followed by 60000 to 155000 in steps of
                        // 500, so 120250 would not match.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    result = (float)m_Vol1;
                    break;
                case 7:
                    if (bHWAction && this.SystemInfor(7, 0) != "")
                    {
                        // VOL2 treats codes 0 and 128 as the same. A read of 0 becomes 128 because
                        // the table holds 128 but not 0, and setVol writes 128 back as 0. Code 128
                        // is at position 45 of Vol2, whose value is 105000, reported as 1.05.
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (var_1d == 0)
                        {
                            var_1d = 128;
                        }
                        pos1 = this.vt.Vol2ToSMBVal.IndexOf((int)var_1d);
                        // The range check stops a missing code (-1) from indexing Vol2. In that
                        // case m_Vol2 keeps its previous value and is returned.
                        if (pos1 >= 0 && pos1 < this.vt.Vol2.Count<long>())
                        {
                            this.m_Vol2 = this.vt.Vol2[pos1];
                        }
                    }
                    result = (float)m_Vol2;
                    break;
                case 8:
                    if (bHWAction && this.SystemInfor(8, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // For this item the table holds 0 and not 128, so a read of 128 is folded
                        // to 0. In Vol3, code 0 is position 35 with value 95000.
                        if (var_1d == 128)
                        {
                            var_1d = 0;
                        }
                        pos1 = this.vt.Vol3ToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.Vol3.Count<long>())
                        {
                            this.m_Vol3 = this.vt.Vol3[pos1];
                        }
                    }
                    result = (float)m_Vol3;
                    break;
                case 9:
                    if (bHWAction && this.SystemInfor(9, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Same folding as item 8. In Vol4, code 0 is position 40 with value
                        // 100000.
                        if (var_1d == 128)
                        {
                            var_1d = 0;
                        }
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.Vol4.Count<long>())
                        {
                            this.m_Vol4 = this.vt.Vol4[pos1];
                        }
                    }
                    result = (float)m_Vol4;
                    break;
                case 10:
                    if (bHWAction && this.SystemInfor(10, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Same folding as item 8. In Vol5, code 0 is position 60 with value
                        // 120000.
                        if (var_1d == 128)
                        {
                            var_1d = 0;
                        }
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.Vol5.Count<long>())
                        {
                            this.m_Vol5 = this.vt.Vol5[pos1];
                        }
                    }
                    result = (float)m_Vol5;
                    break;
                case 11:
                    if (bHWAction && this.SystemInfor(11, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Like item 7, 0 is unfolded to 128. Code 128 is position 60 of Vol6 with
                        // value 120000. setVol case 11 and buildRefVolTable2 both start from this
                        // reading.
                        if (var_1d == 0)
                        {
                            var_1d = 128;
                        }
                        pos1 = this.vt.Vol6ToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.Vol6.Count<long>())
                        {
                            this.m_Vol6 = this.vt.Vol6[pos1];
                        }
                    }
                    result = (float)m_Vol6;
                    break;
                case 13:
                    if (bHWAction && this.SystemInfor(13, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (var_1d == 128)
                        {
                            var_1d = 0;
                        }
                        // In DDRRef, code 0 is position 126 with value 250000.
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count<long>())
                        {
                            this.m_RefVol1 = this.vt.DDRRef[pos1];
                        }
                    }
                    result = (float)m_RefVol1;
                    break;
                case 14:
                    if (bHWAction && this.SystemInfor(14, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (var_1d == 0)
                        {
                            var_1d = 128;
                        }
                        // Items 14 and 15 read different ports but look codes up in the same
                        // DDRRef2ToSMBVal and DDRRef2 lists. buildRefVolTable2 rebuilds those
                        // lists from the DRAM reading.
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef2.Count<long>())
                        {
                            this.m_RefVol2 = this.vt.DDRRef2[pos1];
                        }
                    }
                    result = (float)((double)m_RefVol2);
                    break;
                case 15:
                    if (bHWAction && this.SystemInfor(15, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (var_1d == 0)
                        {
                            var_1d = 128;
                        }
                        // Uses the same DDRRef2 lists as item 14, so a position for either item
                        // refers to one shared table.
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef2.Count<long>())
                        {
                            this.m_RefVol3 = this.vt.DDRRef2[pos1];
                        }
                    }
                    result = (float)m_RefVol3;
                    break;
                case 16:
                    if (bHWAction && this.SystemInfor(16, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (var_1d == 128)
                        {
                            var_1d = 0;
                        }
                        pos1 = this.vt.DDRRef4ToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef4.Count<long>())
                        {
                            this.m_RefVol4 = this.vt.DDRRef4[pos1];
                        }
                    }
                    result = (float)m_RefVol4;
                    break;
                case 17:
                    if (bHWAction && this.SystemInfor(17, 0) != "")
                    {
                        // Reads through the same getVolReg helper as case 6, but with last
                        // argument 1 instead of 0. setVol uses REFVOL5_SLV, which has the same
                        // number as VOL1_SLV. DDRRef5 has the layout of Vol1: -1 first, then 60000
                        // to 155000.
                        this.m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 1);
                        pos1 = this.vt.DDRRef5.IndexOf(m_RefVol5);
                    }
                    result = (float)m_RefVol5;
                    break;
                case 18:
                    if (bHWAction && this.SystemInfor(18, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (var_1d == 128)
                        {
                            var_1d = 0;
                        }
                        pos1 = this.vt.DDRRef6ToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef6.Count<long>())
                        {
                            this.m_RefVol6 = this.vt.DDRRef6[pos1];
                        }
                    }
                    result = (float)m_RefVol6;
                    break;
                case 19:
                    if (bHWAction && this.SystemInfor(19, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (var_1d == 128)
                        {
                            var_1d = 0;
                        }
                        pos1 = this.vt.DDRRef7ToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef7.Count<long>())
                        {
                            this.m_RefVol7 = this.vt.DDRRef7[pos1];
                        }
                    }
                    result = (float)m_RefVol7;
                    break;
                case 20:
                    if (bHWAction && this.SystemInfor(20, 0) != "")
                    {
                        var_1d = Convert.ToByte((int)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (var_1d == 128)
                        {
                            var_1d = 0;
                        }
                        pos1 = this.vt.DDRRef8ToSMBVal.IndexOf((int)var_1d);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef8.Count<long>())
                        {
                            this.m_RefVol8 = this.vt.DDRRef8[pos1];
                        }
                    }
                    result = (float)m_RefVol8;
                    break;
                case 23:
                    if (bHWAction && this.SystemInfor(23, 0) != "")
                    {
                        // Offset lists hold position × 100, so a reading of 1500 is position 15.
                        // The (long)(int) cast drops any fraction before the lookup, and a value
                        // off the 100 grid gives -1. Item 24 passes 2 and item 25 passes 1 to
                        // getVolOffset, the same pairing setVol uses for setVolOffset.
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = this.vt.VolOffset1.IndexOf((long)(int)this.m_VolOffset1);
                    }
                    result = (float)m_VolOffset1;
                    break;
                case 24:
                    if (bHWAction && this.SystemInfor(24, 0) != "")
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = this.vt.VolOffset2.IndexOf((long)(int)this.m_VolOffset2);
                    }
                    result = (float)m_VolOffset2;
                    break;
                case 25:
                    if (bHWAction && this.SystemInfor(25, 0) != "")
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = this.vt.VolOffset3.IndexOf((long)(int)this.m_VolOffset3);
                    }
                    result = (float)m_VolOffset3;
                    break;
                case 26:
                    if (bHWAction && this.SystemInfor(26, 0) != "")
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = this.vt.VolOffset4.IndexOf((long)(int)this.m_VolOffset4);
                    }
                    result = (float)m_VolOffset4;
                    break;
                case 27:
                    if (bHWAction && this.SystemInfor(27, 0) != "")
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = this.vt.VolOffset5.IndexOf((long)(int)this.m_VolOffset5);
                    }
                    result = (float)m_VolOffset5;
                    break;
                case 28:
                    if (bHWAction && this.SystemInfor(28, 0) != "")
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = this.vt.VolOffset6.IndexOf((long)(int)this.m_VolOffset6);
                    }
                    result = (float)m_VolOffset6;
                    break;
                case 38:
                    if (bHWAction && this.SystemInfor(38, 0) != "")
                    {
                        // Monitor readings are multiplied by 100 here and divided by 100000 at the
                        // end, a net division by 1000: a reading of 1200 is returned as 1.2. Item
                        // 38 reads once, without the retry loop used by items 39 to 44.
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    result = (float)((double)(this.m_HWVol1 * 100f));
                    break;
                case 39:
                    if (bHWAction && this.SystemInfor(39, 0) != "")
                    {
                        int retries = 0;
                        // Reads up to seven times, with retries 0 through 6. It stops early at the
                        // first reading above zero. If all readings are zero or less, the last one
                        // is kept.
                        do
                        {
                            // Items 39 and 42 double the monitor reading before storing it. A raw
                            // 600 is kept as 1200 and returned as 1.2.
                            this.m_HWVol2 = 2f * Class_PELRAVELSuperIOService.hw_GetnVolt(141);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol2 <= 0f);
                    }
                    result = (float)((double)(this.m_HWVol2 * 100f));
                    break;
                case 40:
                    if (bHWAction && this.SystemInfor(40, 0) != "")
                    {
                        int retries = 0;
                        // Same seven-read loop as item 39, without the doubling.
                        do
                        {
                            this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol3 <= 0f);
                    }
                    result = (float)((double)(this.m_HWVol3 * 100f));
                    break;
                case 41:
                    if (bHWAction && this.SystemInfor(41, 0) != "")
                    {
                        int retries = 0;
                        do
                        {
                            this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol4 <= 0f);
                    }
                    result = (float)((double)(this.m_HWVol4 * 100f));
                    break;
                case 42:
                    if (bHWAction && this.SystemInfor(42, 0) != "")
                    {
                        int retries = 0;
                        do
                        {
                            // Doubled like item 39 and read with the same retry bound.
                            this.m_HWVol5 = 2f * Class_PELRAVELSuperIOService.hw_GetnVolt(128);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol5 <= 0f);
                    }
                    result = (float)((double)(this.m_HWVol5 * 100f));
                    break;
                case 43:
                    if (bHWAction && this.SystemInfor(43, 0) != "")
                    {
                        int retries = 0;
                        do
                        {
                            // Items 40, 43 and 44 pass the same argument to hw_GetnVolt, so each
                            // stores its own fresh read of one input in a separate field.
                            this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol6 <= 0f);
                    }
                    result = (float)((double)(this.m_HWVol6 * 100f));
                    break;
                case 44:
                    if (bHWAction && this.SystemInfor(44, 0) != "")
                    {
                        int retries = 0;
                        do
                        {
                            this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (retries > 5)
                            {
                                break;
                            }
                            retries++;
                        }
                        while (this.m_HWVol7 <= 0f);
                    }
                    result = (float)((double)(this.m_HWVol7 * 100f));
                    break;
            }
            // All cases share this one division. An item with no case leaves result at 0 and
            // returns 0.
            return result / 100000f;
        }

        /// <summary>
        /// Returns, as a double, the position of each item's default in its vt list. It returns -1
        /// for items with no case, and when the default is missing from the list, including when
        /// the list is empty. For SMBus items the default is given as a raw code, so the result is
        /// the position of that code in the ToSMBVal list. SystemInfor is not consulted, except for
        /// item 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1.0;
            switch (Vol)
            {
                // Ratios 0 and 83 give position 0. Any other ratio is cast to int before the
                // lookup, so 42.5 is looked up as 42.
                case 3:
                    {
                        float OCRatio = 0f;
                        OCRatio = getDefaultRingMutilper();
                        if ((int)OCRatio == 0 || (int)OCRatio == 83)
                        {
                            result = 0;
                        }
                        else
                        {
                            result = vt.RingRatio.IndexOf((float)(int)OCRatio);
                        }
                        break;
                    }
                case 4:
                    {
                        int max = 0, min = 0;
                        // The default CPU ratio is the maximum non-turbo ratio: for a max of 36,
                        // the result is the position of 36f in Multiplier, or -1 if it is absent.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);
                        result = vt.Multiplier.IndexOf((float)max);
                        break;
                    }
                // Gated on SystemInfor(1), which this class answers with "1". The value read from
                // memory is looked up in GPURatio, and a value not in that list gives -1.
                case 0:
                    if (this.SystemInfor(1) != "")
                    {
                        int gpuRatio = 0;
                        gpuRatio = Class_PELRAVELCommService.readMemory(0xFED15998u);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(gpuRatio));

                        break;
                    }
                    break;
                case 6:
                    {
                        // buildVolTable1 puts -1 at position 0, so Vol1[0] is negative and the
                        // default becomes position 0, the -1 entry. The 120000 entry is looked up
                        // only when the list starts with a non-negative value. An empty Vol1 makes
                        // Vol1[0] throw ArgumentOutOfRangeException.
                        long v = 120000L;
                        if (vt.Vol1[0] < 0L)
                            v = -1;
                        result = vt.Vol1.IndexOf((long)v);
                    }
                    break;
                case 7:
                    // Defaults are raw codes: 128 for items 7, 11, 14 and 15, and 0 for the rest.
                    // With the tables built here, items 7 to 11 then default to 105000, 95000,
                    // 100000, 120000 and 120000.
                    result = vt.Vol2ToSMBVal.IndexOf((int)128);
                    break;
                case 8:
                    result = vt.Vol3ToSMBVal.IndexOf((int)0);
                    break;
                case 9:
                    result = vt.Vol4ToSMBVal.IndexOf((int)0);
                    break;
                case 10:
                    result = vt.Vol5ToSMBVal.IndexOf((int)0);
                    break;
                case 11:
                    result = vt.Vol6ToSMBVal.IndexOf((int)128);
                    break;
                case 13:
                    result = vt.DDRRefToSMBVal.IndexOf((int)0);
                    break;
                case 14:
                case 15:
                    // Items 14 and 15 share DDRRef2ToSMBVal. With DRAM at 120000, code 128 is
                    // position 96, value 60000.
                    result = vt.DDRRef2ToSMBVal.IndexOf((int)128);
                    break;
                case 16:
                    result = vt.DDRRef4ToSMBVal.IndexOf((int)0);
                    break;
                case 17:
                    {
                        // Same rule as item 6: buildRefVolTable5 puts -1 first, so the default is
                        // position 0.
                        long v = 100000L;
                        if (vt.DDRRef5[0] < 0)
                            v = -1;
                        result = vt.DDRRef5.IndexOf((long)v);
                    }
                    break;
                case 18:
                    result = vt.DDRRef6ToSMBVal.IndexOf((int)0);
                    break;
                case 19:
                    result = vt.DDRRef7ToSMBVal.IndexOf((int)0);
                    break;
                case 20:
                    result = vt.DDRRef8ToSMBVal.IndexOf((int)0);
                    break;
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                    // All six offset items use the position of 0 in VolOffset2. That is 0 when
                    // VolOffset2 has been built and -1 when it is empty.
                    result = this.vt.VolOffset2.IndexOf((long)0);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Looks up the table value at pos and returns true at or above a fixed upper limit; FSB
        /// also has a lower limit. An unknown Vtype returns false. pos must be a valid index of
        /// that list: -1, or any position in an empty list, throws ArgumentOutOfRangeException.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case 5:
                    // FSB checks both bounds strictly: 97 and 103 are not warnings, while 96.9 and
                    // 103.1 are.
                    if (vt.FSB[pos] > 103f || vt.FSB[pos] < 97f)
                    {
                        result = true;
                    }
                    break;
                case 6:
                    // Vol1 position 153 holds 60000 + 500 × 152 = 136000 and is the first warning.
                    // Position 152 (135500) is not a warning.
                    if (vt.Vol1[pos] >= 136000L)
                        result = true;
                    break;
                case 7:
                    // In Vol2, position 45 is 105000 and each step adds 1000, so position 61
                    // (121000) is the first warning.
                    if (vt.Vol2[pos] >= 121000L)
                        result = true;
                    break;
                case 8:
                    // In Vol3, position 35 is 95000, so position 56 (116000) is the first warning.
                    if (vt.Vol3[pos] >= 116000L)
                        result = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= 131000L)
                        result = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= 131000L)
                        result = true;
                    break;
                case 11:
                    // In Vol6, position 60 is 120000, so position 81 (141000) is the first
                    // warning.
                    if (vt.Vol6[pos] >= 141000L)
                        result = true;
                    break;
                case 13:
                    // In DDRRef, position 126 is 250000, so position 157 (281000) is the first
                    // warning.
                    if (vt.DDRRef[pos] >= 281000L)
                        result = true;
                    break;
                case 14:
                case 15:
                    // With DRAM at 120000, DDRRef2 position 96 is 60000 and steps are 500, so
                    // position 138 (81000) is the first warning. The position moves whenever
                    // buildRefVolTable2 rebuilds the table.
                    if (vt.DDRRef2[pos] >= 81000L)
                        result = true;
                    break;
                case 16:
                    // In DDRRef4, position 40 is 100000, so position 71 (131000) is the first
                    // warning. DDRRef6 and DDRRef8 use the same layout and limit.
                    if (vt.DDRRef4[pos] >= 131000L)
                        result = true;
                    break;
                case 17:
                    if (vt.DDRRef5[pos] >= 136000L)
                        result = true;
                    break;
                case 18:
                    if (vt.DDRRef6[pos] >= 131000L)
                        result = true;
                    break;
                case 19:
                    if (vt.DDRRef7[pos] >= 121000L)
                        result = true;
                    break;
                case 20:
                    if (vt.DDRRef8[pos] >= 131000L)
                        result = true;
                    break;
                case 23:
                case 24:
                    // Items 23 and 24 are checked in VolOffset2, and items 26 to 28 in VolOffset4.
                    // Every offset table here holds position × 100, so the first warnings are
                    // position 50 (5000), 100 (10000) and 200 (20000).
                    if (vt.VolOffset2[pos] >= 5000L)
                        result = true;
                    break;
                case 25:
                    if (vt.VolOffset3[pos] >= 10000L)
                        result = true;
                    break;
                case 26:
                case 27:
                case 28:
                    if (vt.VolOffset4[pos] >= 20000L)
                        result = true;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the position chosen for the item's limit. For a Vtype
        /// with no case, both ref arguments keep the values passed in. For each voltage list,
        /// OrderBy sorts by GetVoltageDiscount(limit, value) and First takes the lowest key.
        /// OrderBy is stable, so on a tie the earliest entry wins. First throws
        /// InvalidOperationException on an empty list.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string result;
            bool isDefaultVoltage;
            int maxIndex2;
            int maxIndex3;
            int maxIndex4;
            int maxIndex5;
            int maxRefvoltage1150;
            int maxRefvoltage2150;
            int maxRefvoltage3150;
            int maxIndex6;
            int maxRefvoltage4150;
            int maxRefvoltage5150;
            int maxRefvoltage6150;
            int maxRefvoltage7150;
            int maxRefvoltage8150;
            int maxVolOffsetVoltage150;
            int maxVoloffsetvoltage2150;
            int maxVoloffsetvoltage3150;
            switch (Vtype)
            {
                case 5:
                    // If 97 or 103 is missing from FSB, the range opens to the first or last
                    // position.
                    minIndex = ((this.vt.FSB.IndexOf(97f) > -1) ? this.vt.FSB.IndexOf(97f) : 0);
                    maxIndex = ((this.vt.FSB.IndexOf(103f) > -1) ? this.vt.FSB.IndexOf(103f) : (this.vt.FSB.Count - 1));
                    break;
                case 6:
                    {
                        isDefaultVoltage = true;
                        result = this.vt.Vol1.OrderBy((long p) => this.GetVoltageDiscount(136000L, p)).First<long>().ToString();
                        maxIndex2 = (int)Convert.ToDouble(result);
                        if (this.vt.Vol1.IndexOf((long)maxIndex2) > -1)
                        {
                            maxIndex = this.vt.Vol1.IndexOf((long)maxIndex2);
                        }
                        else
                        {
                            // When the value is not found, voltage tables fall back to position 0.
                            // The offset tables below fall back to their last position instead.
                            maxIndex = 0;
                        }
                        isDefaultVoltage = false;
                        minIndex = 0;
                        break;
                    }
                case 7:
                    isDefaultVoltage = true;
                    maxIndex3 = (int)this.vt.Vol2.OrderBy((long p) => this.GetVoltageDiscount(121000L, p)).First<long>();
                    if (this.vt.Vol2.IndexOf((long)maxIndex3) > -1)
                    {
                        maxIndex = this.vt.Vol2.IndexOf((long)maxIndex3);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 8:
                    isDefaultVoltage = true;
                    maxIndex4 = (int)this.vt.Vol3.OrderBy((long p) => this.GetVoltageDiscount(116000L, p)).First<long>();
                    if (this.vt.Vol3.IndexOf((long)maxIndex4) > -1)
                    {
                        maxIndex = this.vt.Vol3.IndexOf((long)maxIndex4);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 9:
                    isDefaultVoltage = true;
                    maxIndex5 = (int)this.vt.Vol4.OrderBy((long p) => this.GetVoltageDiscount(131000L, p)).First<long>();
                    if (this.vt.Vol4.IndexOf((long)maxIndex5) > -1)
                    {
                        maxIndex = this.vt.Vol4.IndexOf((long)maxIndex5);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 10:
                    isDefaultVoltage = true;
                    maxRefvoltage1150 = (int)this.vt.Vol5.OrderBy((long p) => this.GetVoltageDiscount(131000L, p)).First<long>();
                    if (this.vt.Vol5.IndexOf((long)maxRefvoltage1150) > -1)
                    {
                        maxIndex = this.vt.Vol5.IndexOf((long)maxRefvoltage1150);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 11:
                    isDefaultVoltage = true;
                    maxRefvoltage2150 = (int)this.vt.Vol6.OrderBy((long p) => this.GetVoltageDiscount(141000L, p)).First<long>();
                    if (this.vt.Vol6.IndexOf((long)maxRefvoltage2150) > -1)
                    {
                        maxIndex = this.vt.Vol6.IndexOf((long)maxRefvoltage2150);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 13:
                    isDefaultVoltage = true;
                    maxRefvoltage3150 = (int)this.vt.DDRRef.OrderBy((long p) => this.GetVoltageDiscount(281000L, p)).First<long>();
                    if (this.vt.DDRRef.IndexOf((long)maxRefvoltage3150) > -1)
                    {
                        maxIndex = this.vt.DDRRef.IndexOf((long)maxRefvoltage3150);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 14:
                case 15:
                    isDefaultVoltage = true;
                    // Items 14 and 15 share DDRRef2, so the result follows the current DRAM-based
                    // layout of that table.
                    maxIndex6 = (int)this.vt.DDRRef2.OrderBy((long p) => this.GetVoltageDiscount(81000L, p)).First<long>();
                    if (this.vt.DDRRef2.IndexOf((long)maxIndex6) > -1)
                    {
                        maxIndex = this.vt.DDRRef2.IndexOf((long)maxIndex6);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 16:
                    isDefaultVoltage = true;
                    maxRefvoltage4150 = (int)this.vt.DDRRef4.OrderBy((long p) => this.GetVoltageDiscount(131000L, p)).First<long>();
                    if (this.vt.DDRRef4.IndexOf((long)maxRefvoltage4150) > -1)
                    {
                        maxIndex = this.vt.DDRRef4.IndexOf((long)maxRefvoltage4150);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 17:
                    isDefaultVoltage = true;
                    maxRefvoltage5150 = (int)this.vt.DDRRef5.OrderBy((long p) => this.GetVoltageDiscount(136000L, p)).First<long>();
                    if (this.vt.DDRRef5.IndexOf((long)maxRefvoltage5150) > -1)
                    {
                        maxIndex = this.vt.DDRRef5.IndexOf((long)maxRefvoltage5150);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 18:
                    isDefaultVoltage = true;
                    maxRefvoltage6150 = (int)this.vt.DDRRef6.OrderBy((long p) => this.GetVoltageDiscount(131000L, p)).First<long>();
                    if (this.vt.DDRRef6.IndexOf((long)maxRefvoltage6150) > -1)
                    {
                        maxIndex = this.vt.DDRRef6.IndexOf((long)maxRefvoltage6150);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 19:
                    isDefaultVoltage = true;
                    maxRefvoltage7150 = (int)this.vt.DDRRef7.OrderBy((long p) => this.GetVoltageDiscount(121000L, p)).First<long>();
                    if (this.vt.DDRRef7.IndexOf((long)maxRefvoltage7150) > -1)
                    {
                        maxIndex = this.vt.DDRRef7.IndexOf((long)maxRefvoltage7150);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 20:
                    isDefaultVoltage = true;
                    maxRefvoltage8150 = (int)this.vt.DDRRef8.OrderBy((long p) => this.GetVoltageDiscount(131000L, p)).First<long>();
                    if (this.vt.DDRRef8.IndexOf((long)maxRefvoltage8150) > -1)
                    {
                        maxIndex = this.vt.DDRRef8.IndexOf((long)maxRefvoltage8150);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 23:
                case 24:
                    isDefaultVoltage = true;
                    // Items 23 and 24 both take positions from VolOffset1, with limit 5000.
                    // IsWarningLevel checks the same items in VolOffset2, which has identical
                    // contents.
                    maxVolOffsetVoltage150 = (int)this.vt.VolOffset1.OrderBy((long p) => this.GetVoltageDiscount(5000L, p)).First<long>();
                    if (this.vt.VolOffset1.IndexOf((long)maxVolOffsetVoltage150) > -1)
                    {
                        maxIndex = this.vt.VolOffset1.IndexOf((long)maxVolOffsetVoltage150);
                    }
                    else
                    {
                        maxIndex = this.vt.VolOffset1.Count - 1;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 25:
                    isDefaultVoltage = true;
                    maxVoloffsetvoltage2150 = (int)this.vt.VolOffset3.OrderBy((long p) => this.GetVoltageDiscount(10000L, p)).First<long>();
                    if (this.vt.VolOffset3.IndexOf((long)maxVoloffsetvoltage2150) > -1)
                    {
                        maxIndex = this.vt.VolOffset3.IndexOf((long)maxVoloffsetvoltage2150);
                    }
                    else
                    {
                        maxIndex = this.vt.VolOffset3.Count - 1;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
                case 26:
                case 27:
                case 28:
                    isDefaultVoltage = true;
                    // Items 26 to 28 share VolOffset4 positions with limit 20000. If that value is
                    // not found, the fallback is the last position, 990 for a built table.
                    maxVoloffsetvoltage3150 = (int)this.vt.VolOffset4.OrderBy((long p) => this.GetVoltageDiscount(20000L, p)).First<long>();
                    if (this.vt.VolOffset4.IndexOf((long)maxVoloffsetvoltage3150) > -1)
                    {
                        maxIndex = this.vt.VolOffset4.IndexOf((long)maxVoloffsetvoltage3150);
                    }
                    else
                    {
                        maxIndex = this.vt.VolOffset4.Count - 1;
                    }
                    isDefaultVoltage = false;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with -1 at position 0, followed by 60000 to 155000 in steps of 500: 191
        /// values, 192 entries in all. The loop stops only when v equals v2 exactly, so v2 - v1
        /// must stay a multiple of 500. Vol1 has no code list, because cases 6 of getVol and setVol
        /// pass actual values to getVolReg and setVolReg.
        /// </summary>
        private void buildVolTable1()
        {
            long v1 = 60000L;
            long v2 = 155000L;
            long v = 0L;
            int i = 0;
            this.vt.Vol1.Add(-1L);
            do
            {
                v = v1 + 500L * (long)i;
                this.vt.Vol1.Add(v);
                i++;
            }
            while (v != v2);
        }

        /// <summary>
        /// Builds two ranges in parallel lists. Codes 45 down to 1 give 60000 to 104000 at
        /// positions 0 to 44, and codes 128 to 223 give 105000 to 200000 at positions 45 to 140, in
        /// steps of 1000. Math.Abs with the negative divisor turns (i - 45) × 44000 / -44 into (45
        /// - i) × 1000, so code 10 gives 60000 + 35000 = 95000. Vol2 and Vol2ToSMBVal must stay the
        /// same length.
        /// </summary>
        private void buildVolTable2()
        {
            int i = 45;
            while (i >= 1)
            {
                this.vt.Vol2ToSMBVal.Add(i);
                this.vt.Vol2.Add(60000L + Math.Abs(((long)(i - 45) * 44000L) / -44L));
                i--;
            }
            i = 128;
            while (i <= 223)
            {
                this.vt.Vol2ToSMBVal.Add(i);
                this.vt.Vol2.Add(105000L + Math.Abs(((long)(i - 128) * 95000L) / 95L));
                i++;
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 at positions 0 to 34. Codes 0 to 105 give
        /// 95000 to 200000 at positions 35 to 140. Code 40, for example, gives 95000 + 40000 =
        /// 135000.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;
            while (i >= 129)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(60000L + Math.Abs(((long)(i - 163) * 34000L) / -34L));
                i--;
            }
            i = 0;
            while (i <= 105)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(95000L + Math.Abs(((long)i * 105000L) / 105L));
                i++;
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 at positions 0 to 39. Codes 0 to 100 give
        /// 100000 to 200000 at positions 40 to 140.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;
            while (i >= 129)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(60000L + Math.Abs(((long)(i - 168) * 39000L) / -39L));
                i--;
            }
            i = 0;
            while (i <= 100)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(100000L + Math.Abs(((long)i * 100000L) / 100L));
                i++;
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 at positions 0 to 59. Codes 0 to 80 give
        /// 120000 to 200000 at positions 60 to 140.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;
            while (i >= 129)
            {
                this.vt.Vol5ToSMBVal.Add(i);
                this.vt.Vol5.Add(60000L + Math.Abs(((long)(i - 188) * 59000L) / -59L));
                i--;
            }
            i = 0;
            while (i <= 80)
            {
                this.vt.Vol5ToSMBVal.Add(i);
                this.vt.Vol5.Add(120000L + Math.Abs(((long)i * 80000L) / 80L));
                i++;
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 at positions 0 to 59. Codes 128 to 228 give
        /// 120000 to 220000 at positions 60 to 160. setVol case 11 steps through these positions
        /// five at a time.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 60;
            while (i >= 1)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add(60000L + Math.Abs(((long)(i - 60) * 59000L) / -59L));
                i--;
            }
            i = 128;
            while (i <= 228)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add(120000L + Math.Abs(((long)(i - 128) * 100000L) / 100L));
                i++;
            }
        }

        /// <summary>
        /// Code and value both follow the position: code k and value k × 100 for k from 0 to 990,
        /// so 991 entries up to 99000. The five builders below produce the same layout for the
        /// other offset lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int offsetVolIndex = 0;
            while (offsetVolIndex <= 990)
            {
                this.vt.VolOffset1ToSMBVal.Add(offsetVolIndex);
                this.vt.VolOffset1.Add((long)(offsetVolIndex * 100));
                offsetVolIndex++;
            }
        }

        private void buildVolOffsetTable2()
        {
            int offsetVolIndex = 0;
            while (offsetVolIndex <= 990)
            {
                this.vt.VolOffset2ToSMBVal.Add(offsetVolIndex);
                this.vt.VolOffset2.Add((long)(offsetVolIndex * 100));
                offsetVolIndex++;
            }
        }

        private void buildVolOffsetTable3()
        {
            int offsetVolIndex = 0;
            while (offsetVolIndex <= 990)
            {
                this.vt.VolOffset3ToSMBVal.Add(offsetVolIndex);
                this.vt.VolOffset3.Add((long)(offsetVolIndex * 100));
                offsetVolIndex++;
            }
        }

        private void buildVolOffsetTable4()
        {
            int offsetVolIndex = 0;
            while (offsetVolIndex <= 990)
            {
                this.vt.VolOffset4ToSMBVal.Add(offsetVolIndex);
                this.vt.VolOffset4.Add((long)(offsetVolIndex * 100));
                offsetVolIndex++;
            }
        }

        private void buildVolOffsetTable5()
        {
            int offsetVolIndex = 0;
            while (offsetVolIndex <= 990)
            {
                this.vt.VolOffset5ToSMBVal.Add(offsetVolIndex);
                this.vt.VolOffset5.Add((long)(offsetVolIndex * 100));
                offsetVolIndex++;
            }
        }

        private void buildVolOffsetTable6()
        {
            int offsetVolIndex = 0;
            while (offsetVolIndex <= 990)
            {
                this.vt.VolOffset6ToSMBVal.Add(offsetVolIndex);
                this.vt.VolOffset6.Add((long)(offsetVolIndex * 100));
                offsetVolIndex++;
            }
        }

        /// <summary>
        /// Fills the lists for item Vol. Ratio lists 0, 3 and 4 are built by the CPU object only
        /// while still empty, and FSB (5) is built on every call. Voltage items are built only when
        /// SystemInfor(Vol) is non-empty, which with the labels in this class skips items 9, 13 to
        /// 16, 18 and 23 to 28. Apart from buildRefVolTable2, the voltage builders append without
        /// clearing, so each item must be built once.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    if (this.vt.GPURatio.Count == 0)
                    {
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    }
                    break;
                case 3:
                    if (this.vt.RingRatio.Count == 0)
                    {
                        this.CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    }
                    break;
                case 4:
                    if (vt.Multiplier.Count == 0)
                    {
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    }
                    break;
                case 5:
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;
                case 6:
                    if (this.SystemInfor(6, 0) != "")
                    {
                        this.buildVolTable1();
                    }
                    break;
                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        this.buildVolTable2();
                    }
                    break;
                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        this.buildVolTable3();
                    }
                    break;
                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        this.buildVolTable4();
                    }
                    break;
                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        this.buildVolTable5();
                    }
                    break;
                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        this.buildVolTable6();
                    }
                    break;
                case 13:
                    if (this.SystemInfor(13, 0) != "")
                    {
                        this.buildRefVolTable();
                    }
                    break;
                case 14:
                    if (this.SystemInfor(14, 0) != "")
                    {
                        this.buildRefVolTable2();
                    }
                    break;
                case 15:
                    if (this.SystemInfor(15, 0) != "")
                    {
                        this.buildRefVolTable3();
                    }
                    break;
                case 16:
                    if (this.SystemInfor(16, 0) != "")
                    {
                        this.buildRefVolTable4();
                    }
                    break;
                case 17:
                    if (this.SystemInfor(17, 0) != "")
                    {
                        this.buildRefVolTable5();
                    }
                    break;
                case 18:
                    if (this.SystemInfor(18, 0) != "")
                    {
                        this.buildRefVolTable6();
                    }
                    break;
                case 19:
                    if (this.SystemInfor(19, 0) != "")
                    {
                        this.buildRefVolTable7();
                    }
                    break;
                case 20:
                    if (this.SystemInfor(20, 0) != "")
                    {
                        this.buildRefVolTable8();
                    }
                    break;
                case 23:
                    if (this.SystemInfor(23, 0) != "")
                    {
                        this.buildVolOffsetTable1();
                    }
                    break;
                case 24:
                    if (this.SystemInfor(24, 0) != "")
                    {
                        this.buildVolOffsetTable2();
                    }
                    break;
                case 25:
                    if (this.SystemInfor(25, 0) != "")
                    {
                        this.buildVolOffsetTable3();
                    }
                    break;
                case 26:
                    if (this.SystemInfor(26, 0) != "")
                    {
                        this.buildVolOffsetTable4();
                    }
                    break;
                case 27:
                    if (this.SystemInfor(27, 0) != "")
                    {
                        this.buildVolOffsetTable5();
                    }
                    break;
                case 28:
                    if (this.SystemInfor(28, 0) != "")
                    {
                        this.buildVolOffsetTable6();
                    }
                    break;
                // Item 29 produces 50 fan-threshold labels, "100 rpm" to "5000 rpm" in steps of
                // 100. The constructor's loop stops at 27, so items 28, 29, 52 and 53 are built
                // only when buildTable is called with them directly.
                case 29:
                    {
                        for (int k = 1; k <= 50; k++)
                        {
                            string item = (k * 100).ToString() + " rpm";
                            this.csFanThreshold.Add(item);
                        }
                        break;
                    }
                case 52:
                case 53:
                    {
                        // Items 52 and 53 share csFanCtl, and each call appends the four
                        // percentage labels again.
                        this.csFanCtl.Add("100");
                        this.csFanCtl.Add("75");
                        this.csFanCtl.Add("50");
                        this.csFanCtl.Add("25");
                        break;
                    }
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 at positions 0 to 125. Codes 0 to 127 give
        /// 250000 to 377000 at positions 126 to 253, in steps of 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            while (i >= 129)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                this.vt.DDRRef.Add(124000L + Math.Abs(((long)(i - 254) * 125000L) / -125L));
                i--;
            }
            i = 0;
            while (i <= 127)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                this.vt.DDRRef.Add(250000L + Math.Abs(((long)i * 127000L) / 127L));
                i++;
            }
        }

        /// <summary>
        /// Unlike the other builders, this one clears its lists and derives the range from the live
        /// DRAM reading. It therefore needs vt.Vol6 filled and the device readable, and its
        /// getVol(11) call also refreshes m_Vol6. Half the DRAM value, or 60000 when the reading is
        /// not in Vol6, is the split point. Codes from a top value down to 1 cover 12000 up to 500
        /// below the split, and codes from 128 upward cover the split up to 123500, in steps of
        /// 500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int index = 0;
            this.getVol(11, ref index, true);
            // Uses integer division: a DRAM value of 135000 gives a split of 67500.
            long vol6Hifh = (index >= 0) ? vt.Vol6[index] / 2 : 60000;

            long RefLowVol = 1;
            long RefHighVol = vol6Hifh - 500;
            long SipmleModeHighVol = 128;
            long SipmleModeLowVol = vol6Hifh;

            this.vt.DDRRef2ToSMBVal.Clear();
            this.vt.DDRRef2.Clear();
            // With DRAM at 120000: the split is 60000, RefHighVol is 59500, and maxSimpleModeVol =
            // (59500 - 12000) / 500 + 1 = 96, so codes 96 down to 1 give 12000 to 59500. Codes
            // above 127 are stored as 127, which only happens from a DRAM value of 152000 up.
            int maxSimpleModeVol = (int)((RefHighVol - 12000) / 500) + 1;
            for (int i = maxSimpleModeVol; i >= RefLowVol; i--)
            {
                this.vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                this.vt.DDRRef2.Add(12000L + Math.Abs((long)(i - maxSimpleModeVol) * (RefHighVol - 12000) / (RefLowVol - maxSimpleModeVol)));
            }
            // In the same example, maxVol = (123500 - 60000) / 500 + 128 = 255, so codes 128 to
            // 255 give 60000 to 123500 at positions 96 to 223. Code 255 is stored as 254, so the
            // last two entries share code 254, and a read of 254 resolves to the first of them
            // through IndexOf.
            int maxVol = (int)((123500 - SipmleModeLowVol) / 500) + (int)SipmleModeHighVol;
            for (int i = (int)SipmleModeHighVol; i <= maxVol; i++)
            {
                this.vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                this.vt.DDRRef2.Add(SipmleModeLowVol + Math.Abs((long)(i - SipmleModeHighVol) * (123500 - SipmleModeLowVol) / (maxVol - SipmleModeHighVol)));
            }
        }

        /// <summary>
        /// Same layout as buildRefVolTable2 with a fixed split of 60000: codes 96 down to 1 give
        /// 12000 to 59500, and codes 128 to 255 give 60000 to 123500, in steps of 500. It fills
        /// DDRRef3 and DDRRef3ToSMBVal.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            while (i >= 1)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(12000L + Math.Abs(((long)(i - 96) * 47500L) / -95L));
                i--;
            }
            i = 128;
            while (i <= 255)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(60000L + Math.Abs(((long)(i - 128) * 63500L) / 127L));
                i++;
            }
        }

        /// <summary>
        /// Same ranges as buildVolTable4: codes 168 down to 129 give 60000 to 99000, and codes 0 to
        /// 100 give 100000 to 200000. buildRefVolTable6 to 8 repeat this layout for their own
        /// lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 168;
            while (i >= 129)
            {
                this.vt.DDRRef4ToSMBVal.Add(i);
                this.vt.DDRRef4.Add(60000L + Math.Abs(((long)(i - 168) * 39000L) / -39L));
                i--;
            }
            i = 0;
            while (i <= 100)
            {
                this.vt.DDRRef4ToSMBVal.Add(i);
                this.vt.DDRRef4.Add(100000L + Math.Abs(((long)i * 100000L) / 100L));
                i++;
            }
        }

        /// <summary>
        /// Same as buildVolTable1, applied to DDRRef5: -1 at position 0, then 60000 to 155000 in
        /// steps of 500.
        /// </summary>
        private void buildRefVolTable5()
        {
            long v1 = 60000L;
            long v2 = 155000L;
            long v = 0L;
            int i = 0;
            this.vt.DDRRef5.Add(-1);
            do
            {
                v = v1 + 500L * (long)i;
                this.vt.DDRRef5.Add(v);
                i++;
            }
            while (v != v2);
        }

        private void buildRefVolTable6()
        {
            int i = 168;
            while (i >= 129)
            {
                this.vt.DDRRef6ToSMBVal.Add(i);
                this.vt.DDRRef6.Add(60000L + Math.Abs(((long)(i - 168) * 39000L) / -39L));
                i--;
            }
            i = 0;
            while (i <= 100)
            {
                this.vt.DDRRef6ToSMBVal.Add(i);
                this.vt.DDRRef6.Add(100000L + Math.Abs(((long)i * 100000L) / 100L));
                i++;
            }
        }

        private void buildRefVolTable7()
        {
            int i = 168;
            while (i >= 129)
            {
                this.vt.DDRRef7ToSMBVal.Add(i);
                this.vt.DDRRef7.Add(60000L + Math.Abs(((long)(i - 168) * 39000L) / -39L));
                i--;
            }
            i = 0;
            while (i <= 100)
            {
                this.vt.DDRRef7ToSMBVal.Add(i);
                this.vt.DDRRef7.Add(100000L + Math.Abs(((long)i * 100000L) / 100L));
                i++;
            }
        }

        private void buildRefVolTable8()
        {
            int i = 168;
            while (i >= 129)
            {
                this.vt.DDRRef8ToSMBVal.Add(i);
                this.vt.DDRRef8.Add(60000L + Math.Abs(((long)(i - 168) * 39000L) / -39L));
                i--;
            }
            i = 0;
            while (i <= 100)
            {
                this.vt.DDRRef8ToSMBVal.Add(i);
                this.vt.DDRRef8.Add(100000L + Math.Abs(((long)i * 100000L) / 100L));
                i++;
            }
        }

        /// <summary>
        /// Writes the table entry at pos for item Vol, and pos must be a valid index of that item's
        /// list. Nothing is written when SystemInfor(Vol) is empty, except the GPIO call for items
        /// 13 to 15, which comes before that check. SMBus items send the code from the ToSMBVal
        /// list with 128 sent as 0, the reverse of the folding in getVol. Items 6 and 17 send the
        /// value itself through setVolReg, and offset items go through setVolOffset.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    if (this.SystemInfor(3, 0) != "")
                    {
                        // Ring ratio is written as the ratio stored at pos, not as a code.
                        this.setRingMutilper(this.vt.RingRatio[pos]);
                    }
                    break;
                case 6:
                    if (this.SystemInfor(6, 0) != "")
                    {
                        isl95858.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)this.vt.Vol1[pos], 0);
                        // Records that this program has set the core voltage. From then on, getVol
                        // case 6 reads the register instead of the BIOS setting.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        // Position 45 of Vol2 has code 128 and is sent as 0. Position 10 has code
                        // 35 (value 70000) and is sent as 35.
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (this.vt.Vol2ToSMBVal[pos] == 128) ? 0 : this.vt.Vol2ToSMBVal[pos]);
                    }
                    break;
                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (this.vt.Vol3ToSMBVal[pos] == 128) ? 0 : this.vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (this.vt.Vol4ToSMBVal[pos] == 128) ? 0 : this.vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (this.vt.Vol5ToSMBVal[pos] == 128) ? 0 : this.vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        int tmp = 0;
                        // This read touches hardware before any write and also refreshes m_Vol6.
                        this.getVol(11, ref tmp, true);
                        if (tmp < 0) tmp = pos;
                        // DRAM voltage is stepped from the position read back from the controller
                        // toward pos, at most five table entries per write. Each entry is 1000 (10
                        // mV once divided by 100000). For example, from 10 to 22 the writes go 15,
                        // 20, 22. If the reading is not in the table, tmp is -1 and pos is written
                        // directly.
                        if (pos >= tmp)
                            while (true)
                            {
                                tmp = pos > tmp + 5 ? tmp + 5 : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (this.vt.Vol6ToSMBVal[tmp] == 128) ? 0 : this.vt.Vol6ToSMBVal[tmp]);
                                if (pos == tmp)
                                    break;
                            }
                        else
                            while (true)
                            {
                                tmp = pos < tmp - 5 ? tmp - 5 : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (this.vt.Vol6ToSMBVal[tmp] == 128) ? 0 : this.vt.Vol6ToSMBVal[tmp]);
                                if (pos == tmp)
                                    break;
                            }
                    }
                    break;
                case 13:
                    // hw_setOutputGPIO(1, 3, 0, -1, -1, -1) runs for items 13 to 15 before the
                    // SystemInfor check, so it runs even when the item is disabled.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor(13, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (this.vt.DDRRefToSMBVal[pos] == 128) ? 0 : this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 14:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor(14, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (this.vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case 15:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (this.SystemInfor(15, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (this.vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case 16:
                    if (this.SystemInfor(16, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (this.vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                case 17:
                    if (this.SystemInfor(17, 0) != "")
                    {
                        // REFVOL5_SLV and VOL1_SLV are both 128, so this goes to the device that
                        // case 6 writes, with last argument 1 as in getVol case 17.
                        isl95858.setVolReg((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)this.vt.DDRRef5[pos], 1);
                    }
                    break;
                case 18:
                    if (this.SystemInfor(18, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (this.vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case 19:
                    if (this.SystemInfor(19, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (this.vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case 20:
                    if (this.SystemInfor(20, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (this.vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : this.vt.DDRRef8ToSMBVal[pos]);
                    }
                    break;
                case 23:
                    if (this.SystemInfor(23, 0) != "")
                    {
                        // Items 23 to 28 map to setVolOffset arguments 0, 2, 1, 3, 4 and 5, the
                        // same pairing getVol uses with getVolOffset. The value written is
                        // position × 100.
                        this.setVolOffset(0, (int)this.vt.VolOffset1[pos]);
                    }
                    break;
                case 24:
                    if (this.SystemInfor(24, 0) != "")
                    {
                        this.setVolOffset(2, (int)this.vt.VolOffset2[pos]);
                    }
                    break;
                case 25:
                    if (this.SystemInfor(25, 0) != "")
                    {
                        this.setVolOffset(1, (int)this.vt.VolOffset3[pos]);
                    }
                    break;
                case 26:
                    if (this.SystemInfor(26, 0) != "")
                    {
                        this.setVolOffset(3, (int)this.vt.VolOffset4[pos]);
                    }
                    break;
                case 27:
                    if (this.SystemInfor(27, 0) != "")
                    {
                        this.setVolOffset(4, (int)this.vt.VolOffset5[pos]);
                    }
                    break;
                case 28:
                    if (this.SystemInfor(28, 0) != "")
                    {
                        this.setVolOffset(5, (int)this.vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns a display label or flag for the id in info, and an empty string for any id not
        /// listed; index is ignored. The rest of the class treats a non-empty result as "this item
        /// exists": buildTable, getVol and setVol skip items that return empty. Adding a label here
        /// therefore turns on building, reading and writing for that item. Several labels depend on
        /// the board name in sMB.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            switch (info)
            {
                // Ids 71 to 76 return fixed strings, except 72 and 74, which return the board name
                // held in sMB.
                case 71:
                    result = "Intel";
                    break;
                case 72:
                    result = this.sMB;
                    break;
                case 73:
                    result = "Intel";
                    break;
                case 74:
                    result = this.sMB;
                    break;
                case 75:
                    result = "Nuvoton";
                    break;
                case 76:
                    result = "NCT6793D";
                    break;
                case 3:
                    // The short-circuit touches Multiplier only when LockMailBox() is false. It
                    // then needs a non-empty Multiplier, filled by buildTable(4), and offers the
                    // ring ratio only when the last entry equals 83.
                    result = (this.CPU.LockMailBox() ? "" : (this.vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f) ? "Ring Ratio" : ""));
                    break;
                case 4:
                    result = "CPU Ratio";
                    break;
                case 1:
                    result = "1";
                    break;
                case 2:
                    result = "1";
                    break;
                case 5:
                    result = (this.sMB.Contains("Z1") ? "Base Clock (MHz)" : "");
                    break;
                case 32:
                    result = "1";
                    break;
                case 35:
                    result = "1";
                    break;
                case 6:
                    result = (this.sMB.Contains("Z1") ? "CPU Core voltage" : "");
                    break;
                case 7:
                    result = "SA voltage";
                    break;
                case 8:
                    result = "IO voltage";
                    break;
                case 10:
                    result = "PLL OC voltage";
                    break;
                case 11:
                    result = "DRAM voltage";
                    break;
                case 12:
                    result = "DDR VREF";
                    break;
                case 17:
                    result = (this.sMB.Contains("Z1") ? "GT voltage" : "");
                    break;
                case 19:
                    result = "PCH voltage";
                    break;
                case 20:
                    result = "ST PLL Voltage";
                    break;
                case 38:
                    result = "GT voltage";
                    break;
                case 39:
                    result = "DRAM voltage";
                    break;
                case 40:
                    result = "CPU IO voltage";
                    break;
                case 41:
                    result = "CPU SA voltage";
                    break;
                case 52:
                    result = "CPU fan 1";
                    break;
                case 53:
                    result = "CPU fan 2";
                    break;
                case 54:
                    result = "SYS fan 1";
                    break;
                case 55:
                    result = "SYS fan 2";
                    break;
                case 56:
                    result = "SYS fan 3";
                    break;
                case 59:
                    result = "1";
                    break;
                case 60:
                    result = (this.sMB.Contains("Z1") ? "1" : "");
                    break;
                case 61:
                    result = "1";
                    break;
                case 63:
                    result = "CPU";
                    break;
                case 64:
                    result = "System";
                    break;
                case 68:
                    result = "Killer";
                    break;
                case 70:
                    result = "Realtek";
                    break;
                #region " BIOS Flashback "
                case 81:
                    {
                        // A byte shifted right by 7 is already 0 or 1, so bit 7 decides: 0xC0
                        // gives "1" and 0x40 gives "". Convert.ToByte throws if the value does not
                        // fit in a byte.
                        byte tmp1 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        result = tmp1 >> 7 == 1 ? "1" : "";
                        break;
                    }
                case 80:
                    {
                        byte tmp1 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masking to bit 6 leaves 0 or 64, so the shift gives 0 or 1: 0x40 and
                        // 0xC0 both give "1", while 0x80 gives "".
                        tmp1 &= 0b01000000;
                        result = tmp1 >> 6 == 1 ? "1" : "";
                        break;
                    }
                #endregion
            }
            return result;
        }
    }
}
