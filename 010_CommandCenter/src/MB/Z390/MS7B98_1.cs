/*
 * Implements the Mainboard overrides for one board model by building lookup tables and then
 * reading, writing, defaulting and range-checking settings by their row in those tables. Each
 * voltage table pairs a list of values with a parallel list of register bytes, so the same index
 * links a value to the byte written for it. The constructor fills the tables once through
 * buildTable, and most voltage tables are built only when SystemInfor gives their item a non-empty
 * label; getVol and setVol use the same test to decide whether to touch hardware. getVol reads a
 * register through Class_MSISMBService, the up9506 object, the INI file or the BIOS data service,
 * finds the matching row and caches the value in an m_ field, while setVol takes a row index and
 * writes that row back. Values are integers that getVol divides by 100000 on return, so a row of
 * 120000 comes back as 1.2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.UPI;
using CommandCenter.Class;
using System.Windows;

namespace CommandCenter.MB.Z390
{
    /// <summary>
    /// Every public override switches on an integer item code, and the codes must mean the same
    /// thing in getVol, getVolDefault, IsWarningLevel, getWarningLevel and setVol. For example,
    /// code 11 is the Vol6 list with the VOL6 register in all of them. The tables themselves are
    /// built under SYSTEMINFOR values through buildTable, which is a separate numbering.
    /// </summary>
    class MS7B98_1 : Mainboard
    {

        //--function----------------------------------------------------------------
        #region Constructor

        public MS7B98_1()
        {
            // strWindir is joined to the relative path with no separator in between, so it must
            // already end in one. The reader is used only by the ring-ratio case of getVol.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            //build Voltage table
            int startIndex = 0;
            // Parallel.For treats its upper bound as exclusive, so buildTable runs for every
            // SYSTEMINFOR value from 0 up to, but not including, VOL_VOLOFFSET6.
            int endIndex = (int)Mainboard.SYSTEMINFOR.VOL_VOLOFFSET6;
            // Iterations run concurrently and in no fixed order, so each case of buildTable writes
            // its own lists. Of the builders in this class, only buildRefVolTable2 reads another
            // table: it reads Vol6 through getVol.
            System.Threading.Tasks.Parallel.For(startIndex, endIndex, (i) =>
            {
                // Enum.ToString prints the member name, or the bare number when no member has that
                // value, so every index is logged before its table is built.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            // Assigned only after the table loop has finished. Codes 6 and 21 of getVol and setVol
            // go through this object.
            up9506 = new CommandCenter.UPI.uP9506(Class_MSISMBService);
        }

        #endregion

        #region Function

        /// <summary>
        /// Vol is an item code, pos1 receives the row that was found, and bHWAction decides whether
        /// hardware is read at all. When bHWAction is false, or SystemInfor returns an empty label
        /// for the item, the cached m_ field is returned unchanged and pos1 stays 0. A register
        /// value with no row sets pos1 to -1 and keeps the old cached value. An unknown code
        /// returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float f = 0;            
            byte b = 0;
            // cs and bDataExisted serve only the BIOS lookup in the ring-ratio case.
            List<string> cs = new List<string>();
            string s = "";
            bool bDataExisted = false;
            // Reset first, so every path that skips the hardware read reports row 0 to the caller.
            pos1 = 0;
            switch (Vol)
            {
                case 3:
                    // The ring ratio is read only while SystemInfor gives RING_RATIO a label,
                    // which it stops doing when CPU.LockMailBox() returns true.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        // A non-blank INI entry takes priority, and Convert.ToInt16 parses it.
                        // Only a blank or missing entry falls through to the BIOS data service.
                        s = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(s))
                        {
                            // bDataExisted reports whether the BIOS item was found. A missing item
                            // gives f = -1 before the row lookup.
                            s = Class_MSIBIOSDataService.GetBIOS(ref cs, "Ring Ratio", ref bDataExisted);
                            if (bDataExisted)
                            {
                                try
                                {
                                    f = (float)Class_LogMessage.StringToInt(s);
                                }
                                catch (Exception)
                                {
                                    // Text that StringToInt cannot convert is turned into -1 here
                                    // instead of letting the exception leave getVol.
                                    f = -1;
                                }
                            }
                            else f = -1;
                        }
                        else
                            f = Convert.ToInt16(s);
                        // IndexOf returns -1 when the ratio has no entry in RingRatio, and that -1
                        // reaches the caller through pos1.
                        pos1 = vt.RingRatio.IndexOf(f);
                    }
                    // This code returns the row rather than a table value, so row 12 comes back as
                    // 12 / 100000 = 0.00012. Callers get the row itself through pos1.
                    f = pos1;
                    break;
                case 6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_CPUCORE) != "")
                    {
                        // The controller reading is replaced by the Vol1 row that gives the
                        // smallest GetVoltageDiscount against it. OrderBy is stable, so on a tie
                        // the earlier row wins, and First throws if Vol1 is empty.
                        m_Vol1 = up9506.getVCoreVoltage(0x8A);
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1,p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    // After snapping, m_Vol1 holds an actual table entry such as 120000, which the
                    // caller receives as 1.2.
                    f = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_CPUIO) != "")
                    {
                        // Reads the byte at VOL2_SLV/VOL2_PORT and looks it up in Vol2ToSMBVal.
                        // Its rows run 45 down to 1, then 128 to 223.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // 0 has no row in this list, so a read of 0 is treated as 0x80 (128),
                        // which is row 45, the 105000 entry.
                        if (b == 0) b = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    f = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_CPUHOST) != "")
                    {
                        // VOL2_SLV and VOL3_SLV are both 32, so this passes the same slave value
                        // as code 7, with a different port.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // A read of 128 is folded onto 0, row 35, the 95000 entry. This matches
                        // setVol, which writes 0 in place of 128 for this list.
                        if (b == 128) b = 0;
                        // A byte with no row in Vol3ToSMBVal gives pos1 = -1, and m_Vol3 keeps its
                        // previous value.
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    f = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_CPUPLL) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Same 128-to-0 rule as code 8. Vol4ToSMBVal runs 168 down to 129, then 0
                        // to 100, so 0 lands on row 40, the 100000 entry.
                        if (b == 128) b = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    f = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_PLLOC) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Vol5ToSMBVal runs 188 down to 129, then 0 to 80, so 0, or a folded 128,
                        // is row 60, the 120000 entry.
                        if (b == 128) b = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    f = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DRAM) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // A read of 0 is taken as 0x80, row 60 of Vol6, the 120000 entry. setVol
                        // code 11 relies on this read to find the row it starts stepping from.
                        if (b == 0) b = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    f = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DDRREF1) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // DDRRefToSMBVal runs 254 down to 129, then 0 to 127, and has no 128. A
                        // read of 128 is therefore treated as 0, row 126, the 250000 entry.
                        if (b == 128) b = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    f = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DDRREF2) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // DDRRef2 is rebuilt from the Vol6 value, but its register 128 always
                        // starts the upper segment, holding half of that value. setVol writes that
                        // row as 0, and this read turns 0 back into 0x80, so the round trip lands
                        // on the same row.
                        if (b == 0) b = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    f = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DDRREF3) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (b == 0) b = 0x80;
                        // Code 19 reads its own REFVOL3 register but looks the byte up in the
                        // DDRRef2 lists and returns a DDRRef2 value, just as setVol code 19 takes
                        // its byte from DDRRef2ToSMBVal.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    f = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DDRREF4) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (b == 128) b = 0;
                        // DDRRef4 has the same rows as Vol4, so 0, or a folded 128, is row 40, the
                        // 100000 entry.
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    f = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DDRREF5) != "")
                    {
                        // Same snapping as code 6, on DDRRef5 with the up9506 GPU reading. Row 0
                        // of that list is the -1 Auto entry.
                        m_RefVol5 = up9506.getGPUVoltage(0x8A);
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    f = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DDRREF6) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (b == 128) b = 0;
                        // DDRRef6 has the same rows as Vol4, so this is the same 128-to-0 lookup
                        // as code 20.
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    f = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DDRREF7) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // DDRRef7 has the same rows as Vol2, 45 down to 1 and 128 to 223, so a
                        // read of 0 becomes 0x80, row 45, the 105000 entry.
                        if (b == 0) b = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    f = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DDRREF8) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        // DDRRef8ToSMBVal runs 173 down to 129, then 0 to 95, so 0 is row 45, the
                        // 105000 entry.
                        if (b == 128) b = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    f = m_RefVol8;
                    break;
                case 25:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DDRREF9) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        // DDRRef9 has the same rows as Vol3, so 0 is row 35, the 95000 entry.
                        if (b == 128) b = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    f = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DDRREF10) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        // DDRRef10ToSMBVal runs 138 down to 129, then 0 to 80, so 0 is row 10, the
                        // 330000 entry.
                        if (b == 128) b = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    f = m_RefVol10;
                    break;
                case 27:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET1) != "")
                    {
                        // Offset codes 27 to 32 pass selectors 0, 2, 1, 3, 4 and 5 to
                        // getVolOffset, and setVol uses the same pairing. Changing the selector in
                        // one method means changing it in the other.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset lists hold only multiples of 100, so a reading such as 1250
                        // has no row and pos1 becomes -1. Unlike the register codes, the raw
                        // reading is cached whether or not a row is found.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    f = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    f = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    f = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    f = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    f = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    f = m_VolOffset6;
                    break;
                case 42:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL_INFO1) != "")
                    {
                        // Code 42 takes a single reading with no retry. Multiplying by 100 and
                        // then dividing by 100000 at the end is a net division by 1000, so 1200
                        // returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    f = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL_INFO2) != "")
                    {

                        // Retries while the reading is zero or negative. i is checked before it is
                        // incremented, so at most seven reads are made (i = 0 to 6), and a final
                        // reading of 0 or below is kept as is.
                        int i = 0;
                        do
                        {
                            // This code doubles the reading before caching it, so a raw 600
                            // becomes 1200 and is returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    f = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL_INFO3) != "")
                    {

                        int i = 0;
                        do
                        {
                            // Codes 44, 47 and 48 all read hw_GetnVolt input 134, each into its
                            // own cache field with the same retry loop.
                            m_HWVol3 =Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    f = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL_INFO4) != "")
                    {

                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    f = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL_INFO5) != "")
                    {

                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    f = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL_INFO6) != "")
                    {

                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    f = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL_INFO7) != "")
                    {

                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    f = m_HWVol7 * 100;
                    break;
                default:
                    break;
            }
            // This converts integer table units to the returned float, for example 120000 / 100000
            // = 1.2. For code 3 it is the row that gets divided.
            return f/ 100000;
        }
        /// <summary>
        /// Returns the default row index for an item code, or -1 for a code with no case and for
        /// the GPU case when its item is unsupported. Most cases look up the register byte that
        /// getVol reads as neutral for that list: 128 where a read of 0 is taken as 0x80, and 0
        /// where 128 is folded onto 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double d = -1;

            switch (Vol)
            {
                case 3:
                    d = 0;
                    break;
                case 4:
                    int CPURatio = 0;
                    int CPUMinRatio = 0;
                    // getCPUMaxMinNonTurboRatio fills both refs, but only the maximum ratio is
                    // used. Its position in Multiplier is the default, or -1 when it is absent.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref CPURatio, ref CPUMinRatio);
                    d = vt.Multiplier.IndexOf(CPURatio);
                    break;
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.GPUCORE) != "")
                    {
                        int result = 0;
                        // The value read from this fixed memory address is looked up in GPURatio.
                        // A value with no row gives -1.
                        result = Class_PELRAVELCommService.readMemory(0xFED15998);
                        d = Convert.ToDouble(vt.GPURatio.IndexOf(result));
                    }
                    break;
                case 6:
                    // Once Vol1 is built, row 0 is the -1 Auto entry, so vol becomes -1 and the
                    // default is row 0. 120000, at row 121, would be used only if row 0 were not
                    // negative.
                    long vol = 120000;
                    if (vt.Vol1[0] < 0)
                        vol = -1;
                    d = vt.Vol1.IndexOf(vol);
                    break;
                case 7:
                    // Row 45, the 105000 entry.
                    d = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case 8:
                    // Row 35, the 95000 entry.
                    d = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    // Row 40, the 100000 entry.
                    d = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    // Vol5 holds 120000 at row 60 and 130000 at row 70, and bNewCPU selects the
                    // higher one. This case searches values rather than register bytes.
                    d = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case 11:
                    // Row 60, the 120000 entry.
                    d = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case 17:
                    // Row 126, the 250000 entry.
                    d = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    // Codes 18 and 19 share DDRRef2. Register 128 is the first row after the low
                    // segment, so with a Vol6 value of 120000 this is row 96, holding 60000.
                    d = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 20:
                    // Row 40, the 100000 entry.
                    d = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:
                    // Same Auto rule as code 6. Row 0 of DDRRef5 is -1, so the default is row 0,
                    // not row 81, which holds 100000.
                    long vol21 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        vol21 = -1;
                    d = vt.DDRRef5.IndexOf(vol21);
                    break;
                case 22:
                    // DDRRef6 matches Vol4, so this is row 40, the 100000 entry.
                    d = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    // DDRRef7 matches Vol2, so this is row 45, the 105000 entry.
                    d = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case 24:
                    // Row 45, the 105000 entry.
                    d = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:
                    // Row 35, the 95000 entry.
                    d = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    // Row 10, the 330000 entry.
                    d = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // All six offset codes read VolOffset2. The six offset lists are built
                    // identically, so row 0 holds 0 in each of them.
                    d = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return d;
        }
        /// <summary>
        /// Reports whether row pos of the item's list is at or above its VOLTAGE_THRESHOLD upper
        /// bound, or, for code 5, outside the FSB band. pos is used directly as an index, so it
        /// must be a valid row of that list. Codes with no case here, such as 25 and 26, return
        /// false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool b = false;
            switch (Vtype)
            {
                case 5:
                    // Both FSB bounds are exclusive: 97 and 103 are not flagged, while 96 and 104
                    // are.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        b = true;
                    break;
                case 6:
                    // Vol1 row 153 holds 136000 and is the first flagged row. The Auto row 0 holds
                    // -1 and is never flagged.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        b = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        b = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        b = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        b = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        b = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        b = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        b = true;
                    break;
                case 18:
                case 19:
                    // Codes 18 and 19 are judged against DDRRef2 as it was last built, so which
                    // row crosses 81000 depends on the Vol6 value at build time.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        b = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        b = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        b = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        b = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        b = true;
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        b = true;
                    break;
                case 27:
                case 28:
                    // Codes 27 and 28 share VolOffset2's bound of 5000, which is row 50 onward.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        b = true;
                    break;
                case 29:
                    // 10000 is row 100 of VolOffset3.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        b = true;
                    break;
                case 30:
                case 31:
                case 32:
                    // Codes 30 to 32 share VolOffset4 and its bound of 20000, which is row 200
                    // onward.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        b = true;
                    break;
            }
            return b;
        }
        
        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the row nearest the item's upper limit, found by the
        /// smallest GetVoltageDiscount. That limit is the same one IsWarningLevel flags from. The
        /// limits are written here as literals that repeat the VOLTAGE_THRESHOLD values, so a
        /// change to one must be made in both places. Codes with no case leave both refs as the
        /// caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype,ref int minIndex,ref int maxIndex)
        {
            string m_String;
            int m_index1;
            int m_index2;
            int m_index3;
            int m_index4;
            int m_index5;
            int m_index6;
            int m_index7;
            int m_index8;
            int m_index9;
            int m_index10;
            int m_index11;
            switch (Vtype)
            {
                case 5:
                    // IndexOf runs twice per bound. If 97 is missing, the minimum falls back to
                    // row 0, and if 103 is missing, the maximum falls back to the last row.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                   break;
                case 6:
                    // The nearest value goes through ToString and back to a number, which for a
                    // whole-number row gives the same integer. Here that is 136000, row 153 of
                    // Vol1.
                    m_String = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                    m_index1 = Convert.ToInt32(Convert.ToDouble(m_String));

                    if (vt.Vol1.IndexOf(m_index1) > -1)
                        maxIndex = vt.Vol1.IndexOf(m_index1);
                    else
                        maxIndex = 0;

                   minIndex = 0;
                   break;
                case 7:
                   // 121000 is row 61 of Vol2: 45 low rows, then 105000 plus 16 × 1000.
                   m_index2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                   if (vt.Vol2.IndexOf(m_index2) > -1)
                       maxIndex = vt.Vol2.IndexOf(m_index2);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 8:
                   // 116000 is row 56 of Vol3: 35 low rows, then 95000 plus 21 × 1000.
                   m_index3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();
                   if (vt.Vol3.IndexOf(m_index3) > -1)
                       maxIndex = vt.Vol3.IndexOf(m_index3);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 9:
                   // 131000 is row 71 of Vol4: 40 low rows, then 100000 plus 31 × 1000.
                   m_index4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                   if (vt.Vol4.IndexOf(m_index4) > -1)
                       maxIndex = vt.Vol4.IndexOf(m_index4);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 10:
                   // 131000 is row 71 of Vol5: 60 low rows, then 120000 plus 11 × 1000.
                   m_index5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                   if (vt.Vol5.IndexOf(m_index5) > -1)
                       maxIndex = vt.Vol5.IndexOf(m_index5);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 11:
                   // 146000 is row 86 of Vol6: 60 low rows, then 120000 plus 26 × 1000.
                   m_index6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(146000, p)).First();
                   if (vt.Vol6.IndexOf(m_index6) > -1)
                       maxIndex = vt.Vol6.IndexOf(m_index6);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 17:
                    // 281000 is row 157 of DDRRef: 126 low rows, then 250000 plus 31 × 1000.
                    m_index7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();
                   if (vt.DDRRef.IndexOf(m_index7) > -1)
                       maxIndex = vt.DDRRef.IndexOf(m_index7);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 18:
                case 19:
                   // With a Vol6 value of 120000, DDRRef2 holds 81000 at row 138: 96 low rows,
                   // then 60000 plus 42 × 500.
                   m_index8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                   if (vt.DDRRef2.IndexOf(m_index8) > -1)
                       maxIndex = vt.DDRRef2.IndexOf(m_index8);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 20:
                   // 131000 is row 71, the same position as in Vol4.
                   m_index9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                   if (vt.DDRRef4.IndexOf(m_index9) > -1)
                       maxIndex = vt.DDRRef4.IndexOf(m_index9);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 21:
                   // DDRRef5 steps by 500 after the Auto row, so 136000 is row 1 + 76000 / 500 =
                   // 153.
                   m_index10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();
                   if (vt.DDRRef5.IndexOf(m_index10) > -1)
                       maxIndex = vt.DDRRef5.IndexOf(m_index10);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 22:
                   // 131000 is row 71, since DDRRef6 matches Vol4.
                   m_index11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                   if (vt.DDRRef6.IndexOf(m_index11) > -1)
                       maxIndex = vt.DDRRef6.IndexOf(m_index11);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 23:
                   // 121000 is row 61, since DDRRef7 matches Vol2.
                   int m_index12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                   if (vt.DDRRef7.IndexOf(m_index12) > -1)
                       maxIndex = vt.DDRRef7.IndexOf(m_index12);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 24:
                   // 131000 is row 71 of DDRRef8: 45 low rows, then 105000 plus 26 × 1000.
                   int m_index13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                   if (vt.DDRRef8.IndexOf(m_index13) > -1)
                       maxIndex = vt.DDRRef8.IndexOf(m_index13);
                   else
                       maxIndex = 0;

                   minIndex = 0;
                   break;
                case 27:
                case 28:
                   // The offset lists hold multiples of 100, so 5000 is row 50. In these cases a
                   // missing value falls back to the last row, not to row 0.
                   int m_index16 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                   if (vt.VolOffset1.IndexOf(m_index16) > -1)
                       maxIndex = vt.VolOffset1.IndexOf(m_index16);
                   else
                       maxIndex = vt.VolOffset1.Count - 1;

                   minIndex = 0;
                   break;
                case 29:
                   // 10000 is row 100 of VolOffset3.
                   int m_index17 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                   if (vt.VolOffset3.IndexOf(m_index17) > -1)
                       maxIndex = vt.VolOffset3.IndexOf(m_index17);
                   else
                       maxIndex = vt.VolOffset3.Count - 1;

                   minIndex = 0;
                   break;
                case 30:
                case 31:
                case 32:
                   // 20000 is row 200 of VolOffset4.
                   int m_index18 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                   if (vt.VolOffset4.IndexOf(m_index18) > -1)
                       maxIndex = vt.VolOffset4.IndexOf(m_index18);
                   else
                       maxIndex = vt.VolOffset4.Count - 1;

                   minIndex = 0;
                   break;

            }
        }
        /// <summary>
        /// Fills Vol1 with the -1 Auto entry at row 0, then 60000 to 152000 in steps of 500: 185
        /// values and 186 rows. There is no register list; getVol and setVol code 6 exchange the
        /// value itself with up9506.
        /// </summary>
        private void buildVolTable1()
        {
            long SVID_TWO_START = 60000;
            long SVID_END = 152000;

            long SVID_START = 0;

            int i = 0;
            vt.Vol1.Add(-1); //Auto
            // The loop stops only on exact equality, so the end must be reachable from the start
            // in whole steps of 500. That holds here, since 152000 - 60000 = 92000.
            do
            {
                SVID_START = SVID_TWO_START + (i * 500);
                vt.Vol1.Add(SVID_START);
                i++;
            } while (SVID_START != SVID_END);
        }
        /// <summary>
        /// Adds to Vol2 and Vol2ToSMBVal in step, so equal indexes pair a value with its byte.
        /// Bytes 45 down to 1 give 60000 up to 104000 in steps of 1000, then 128 to 223 give 105000
        /// to 200000, for 141 rows in all.
        /// </summary>
        private void buildVolTable2()
        {
            //y = mx + b
            int j = 45;

            for (int i = j; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // With j = 45 the term is (i - 45) × 44000 / -44 = (45 - i) × 1000, which is exact
                // in integer arithmetic. For example, i = 1 gives 60000 + 44000 = 104000.
                vt.Vol2.Add((long)(60000 + System.Math.Abs((((i - (j))) * (104000 - 60000)) / (1 - j))));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 128) × 95000 / 95 = (i - 128) × 1000, so 223 gives 200000.
                vt.Vol2.Add((long)(105000 + System.Math.Abs((((i - (128))) * (200000 - 105000)) / (223 - 128))));
            }
        }
        /// <summary>
        /// Vol3: bytes 163 down to 129 give 60000 to 94000, and 0 to 105 give 95000 to 200000, all
        /// 1000 apart, for 141 rows.
        /// </summary>
        private void buildVolTable3()
        {
            //y = mx + b
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // For example, i = 129 gives (129 - 163) × 34000 / -34 = 34000, so the row holds
                // 94000.
                vt.Vol3.Add((long)(60000 + System.Math.Abs((((i - 163)) * (94000 - 60000)) / (129 - 163))));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)(95000 + System.Math.Abs((i * (200000 - 95000)) / (105))));
            }
        }
        /// <summary>
        /// Vol4: bytes 168 down to 129 give 60000 to 99000, and 0 to 100 give 100000 to 200000, for
        /// 141 rows.
        /// </summary>
        private void buildVolTable4()
        {
            //y = mx + b
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(60000 + System.Math.Abs((((i - 168)) * (99000 - 60000)) / (129 - 168))));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(100000 + System.Math.Abs((i * (200000 - 100000)) / (100))));
            }
        }
        /// <summary>
        /// Vol5: bytes 188 down to 129 give 60000 to 119000, and 0 to 80 give 120000 to 200000, for
        /// 141 rows.
        /// </summary>
        private void buildVolTable5()
        {
            //y = mx + b
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(60000 + System.Math.Abs((((i - 188)) * (119000 - 60000)) / (129 - 188))));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(120000 + System.Math.Abs((i * (200000 - 120000)) / (80))));
            }
        }
        /// <summary>
        /// Vol6: bytes 60 down to 1 give 60000 to 119000, and 128 to 228 give 120000 to 220000, for
        /// 161 rows 1000 apart. setVol code 11 steps along these rows.
        /// </summary>
        private void buildVolTable6()
        {
            //y = mx + b
            int j = 60;

            for (int i = j; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)(60000 + System.Math.Abs((((i - (j))) * (119000 - 60000)) / (1 - j))));
            }

            for (int i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)(120000 + System.Math.Abs((((i - (128))) * (220000 - 120000)) / (228 - 128))));
            }
        }
        /// <summary>
        /// Registers 0 to 990 paired with values 0 to 99000 in steps of 100, for 991 rows. A row's
        /// register equals its index.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            //y = mx + b
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout as buildVolOffsetTable1, written into the VolOffset2 lists.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            //y = mx + b
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout, written into the VolOffset3 lists.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            //y = mx + b
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout, written into the VolOffset4 lists.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            //y = mx + b
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout, written into the VolOffset5 lists.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            //y = mx + b
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout, written into the VolOffset6 lists.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            //y = mx + b
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the lists for one SYSTEMINFOR value and is called once per value by the
        /// constructor. The ratio lists come from the CPU object and are filled only while empty,
        /// the FSB list is passed to BuildFSBTable on every call, and each voltage table is built
        /// only when SystemInfor gives its item a label. Values with no case add nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.GPURATIO:
                    // A non-empty ratio list is left as it is, so a second call does not append
                    // another copy.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);

                    break;
                case (int)Mainboard.SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPURATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUFSB:
                    // No Count check here, so BuildFSBTable runs every time this case is reached.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_CPUCORE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPUCORE) != "")
                        buildVolTable1();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_CPUIO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPUIO) != "")
                        buildVolTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_CPUHOST:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPUHOST) != "")
                        buildVolTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_CPUPLL:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPUPLL) != "")
                        buildVolTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_PLLOC:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_PLLOC) != "")
                        buildVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DRAM) != "")
                        buildVolTable6();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF1) != "")
                        buildRefVolTable();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF2) != "")
                        buildRefVolTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF3) != "")
                        buildRefVolTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF4) != "")
                        buildRefVolTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF5) != "")
                        buildRefVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF6) != "")
                        buildRefVolTable6();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF7:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF7) != "")
                        buildRefVolTable7();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF8:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF8) != "")
                        buildRefVolTable8();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF9:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF9) != "")
                        buildRefVolTable9();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF10:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF10) != "")
                        buildRefVolTable10();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_VOLOFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_VOLOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_VOLOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_VOLOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_VOLOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_VOLOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_INPUT1:
                    // Adds 50 text thresholds to csFanThreshold, from "100 rpm" to "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        string s = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS1:
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS2:
                    // Both FAN_CONTROLS1 and FAN_CONTROLS2 add these four duty steps to the one
                    // csFanCtl list.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// DDRRef: bytes 254 down to 129 give 124000 to 249000 (126 rows), and 0 to 127 give 250000
        /// to 377000 (128 rows), for 254 rows 1000 apart.
        /// </summary>
        private void buildRefVolTable()
        {

            // y = mx + b
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((long)(124000 + System.Math.Abs((((i - 254)) * (249000 - 124000)) / (129 - 254))));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                // i × 127000 / 127 = i × 1000, so 127 gives 377000.
                vt.DDRRef.Add((long)(250000 + System.Math.Abs((i * (377000 - 250000)) / (127))));
            }
        }
        /// <summary>
        /// Builds DDRRef2 relative to the Vol6 value. The row at register 128 holds half that
        /// value, the low segment steps down by 500 to 12000, and the high segment steps up by 500
        /// to 123500. Both lists are cleared first, so a repeat call replaces the table instead of
        /// extending it.
        /// </summary>
        private void buildRefVolTable2()
        {
            int Vol11 = 0;
            // Calls getVol with the VOL_DRAM value as the item code and bHWAction set. The row it
            // reports lands in Vol11 and indexes vt.Vol6, and a negative row falls back to 60000.
            getVol((int)Mainboard.SYSTEMINFOR.VOL_DRAM, ref Vol11, true);
            // Example: a Vol6 row holding 120000 gives Vol2 = 60000, v2 = 59500 and v4 = 60000.
            long Vol2 = Vol11 >= 0 ? (long)vt.Vol6[Vol11] / 2 : 60000;
            long v1 = 1;
            long v2 = Vol2 - 500;

            long v3 = 128;
            long v4 = Vol2;


            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Low-segment size in the example: (59500 - 12000) / 500 + 1 = 96, so bytes 96 down to
            // 1 give 12000 up to 59500.
            int z1 = (int)(((v2 - (long)12000) / 500) + 1);
            int IdxOrg = z1;

            for (int i = (z1); i >= v1; i--)
            {
                // Bytes above 127 are stored as 127, which only happens when z1 exceeds 127.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // Integer division: with IdxOrg = 96, the term is (96 - i) × 47500 / 95 = (96 - i)
                // × 500.
                vt.DDRRef2.Add((long)(12000 + System.Math.Abs(((i - IdxOrg) * ((long)v2 - 12000)) / (v1 - IdxOrg))));
            }

            // High-segment end in the example: (123500 - 60000) / 500 + 128 = 255, so bytes 128 to
            // 255 give 60000 to 123500.
            z1 = (int)(((123500 - (long)v4) / 500) + v3);
            IdxOrg = (int)v3;
            for (int i = (int)v3; i <= (z1); i++)
            {
                // The last byte, 255, is stored as 254 by this clamp.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                // In the example, (i - 128) × 63500 / 127 = (i - 128) × 500, so the last row holds
                // exactly 123500.
                vt.DDRRef2.Add((long)(v4 + System.Math.Abs(((i - IdxOrg) * (123500 - (long)v4)) / (z1 - IdxOrg))));
            }
        }

        /// <summary>
        /// DDRRef3: bytes 96 down to 1 give 12000 to 59500, and 128 to 255 give 60000 to 123500,
        /// all in steps of 500. This equals DDRRef2 built from a Vol6 value of 120000, except that
        /// 255 is kept as is.
        /// </summary>
        private void buildRefVolTable3()
        {
            //y = mx + b
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)(12000 + System.Math.Abs((((i - 96)) * (59500 - 12000)) / (1 - 96))));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)(60000 + System.Math.Abs((((i - (128))) * (123500 - 60000)) / (255 - 128))));
            }
        }
        /// <summary>
        /// Same rows as Vol4: 168 down to 129 give 60000 to 99000, and 0 to 100 give 100000 to
        /// 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            //y = mx + b
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)(60000 + System.Math.Abs((((i - 168)) * (99000 - 60000)) / (129 - 168))));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)(100000 + System.Math.Abs((i * (200000 - 100000)) / (100))));
            }
        }
        /// <summary>
        /// DDRRef5: the -1 Auto entry at row 0, then 60000 to 172000 in steps of 500, for 225
        /// values and 226 rows. The end must be reached exactly, as 112000 / 500 = 224 steps is.
        /// </summary>
        private void buildRefVolTable5()
        {
            long VREF_START = 60000;
            long VREF_END = 172000;

            long VREF = 0;

            int i = 0;
            vt.DDRRef5.Add(-1); //Auto
            do
            {
                VREF = VREF_START + (i * 500);
                vt.DDRRef5.Add(VREF);
                i++;
            } while (VREF != VREF_END);
        }

        /// <summary>
        /// Same rows as Vol4.
        /// </summary>
        private void buildRefVolTable6()
        {

            //y = mx + b
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((long)(60000 + System.Math.Abs((((i - 168)) * (99000 - 60000)) / (129 - 168))));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((long)(100000 + System.Math.Abs((i * (200000 - 100000)) / (100))));
            }
        }
        /// <summary>
        /// Same rows as Vol2: 45 down to 1 give 60000 to 104000, and 128 to 223 give 105000 to
        /// 200000.
        /// </summary>
        private void buildRefVolTable7()
        {
            //y = mx + b
            for (int i = 45; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)(60000 + System.Math.Abs((((i - 45)) * (104000 - 60000)) / (1 - 45))));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)(105000 + System.Math.Abs((((i - (128))) * (200000 - 105000)) / (223 - 128))));
            }
        }
        /// <summary>
        /// DDRRef8: bytes 173 down to 129 give 60000 to 104000 (45 rows), and 0 to 95 give 105000
        /// to 200000 (96 rows).
        /// </summary>
        private void buildRefVolTable8()
        {
            //y = mx + b
            for (int i = 173; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)(60000 + System.Math.Abs((((i - 173)) * (104000 - 60000)) / (129 - 173))));
            }

            for (int i = 0; i <= 95; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)(105000 + System.Math.Abs((i * (200000 - 105000)) / (95))));
            }
        }

        /// <summary>
        /// Same rows as Vol3: 163 down to 129 give 60000 to 94000, and 0 to 105 give 95000 to
        /// 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            //y = mx + b
            int j = 163;

            for (int i = j; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((long)(60000 + System.Math.Abs((((i - (j))) * (94000 - 60000)) / (129 - j))));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((long)(95000 + System.Math.Abs((i * (200000 - 95000)) / (105))));
            }
        }
        /// <summary>
        /// DDRRef10: bytes 138 down to 129 give 320000 to 329000 (10 rows), and 0 to 80 give 330000
        /// to 410000 (81 rows).
        /// </summary>
        private void buildRefVolTable10()
        {
            //y = mx + b
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((long)(320000 + System.Math.Abs((((i - 138)) * (329000 - 320000)) / (129 - 138))));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((long)(330000 + System.Math.Abs((i * (410000 - 330000)) / (80))));
            }
        }
        /// <summary>
        /// Writes row pos of the item's list to hardware, and pos must be a valid row of that list.
        /// Each write is skipped when SystemInfor gives the item an empty label, except the output
        /// call in codes 17 to 19. Register writes send 0 in place of 128, matching getVol's
        /// folding for those lists, and code 7 sends 0x80 in place of 0.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        // setRingMutilper receives the ratio value from RingRatio, not the row
                        // index.
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case 6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPUCORE) != "")
                    {
                        // The Vol1 value itself goes to the controller, so row 0 passes -1, the
                        // Auto entry.
                        int val = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8A, val);
                    }
                    break;
                case 7:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPUIO) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 0x80 : vt.Vol2ToSMBVal[pos]);
                    break;
                case 8:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPUHOST) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPUPLL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_PLLOC) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DRAM) != "")
                    {

                        // This local hides the field of the same name inside this block and holds
                        // a row index, not a value.
                        int m_Vol1 = 0;
                        // If the register matches no row, the position comes back as -1, and pos
                        // is then written directly.
                        getVol(11, ref m_Vol1, true);
                        if (m_Vol1 < 0)
                            m_Vol1 = pos;

                        // Moves at most 5 rows per write toward pos, which is 5000 in Vol6 units,
                        // or 0.05 once divided. For example, going from row 60 to row 72 writes
                        // rows 65, 70 and 72. A target equal to the current row is still written
                        // once.
                        if (pos >= m_Vol1)
                        {
                            do
                            {
                                m_Vol1 = pos > (m_Vol1 + 5) ? m_Vol1 + 5 : pos;
                                // Each step writes its row's byte, except that 128 is sent as 0,
                                // which getVol reads back as 0x80.
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[m_Vol1] == 128 ? 0 : vt.Vol6ToSMBVal[m_Vol1]);

                            } while (pos != m_Vol1);
                        }
                        else
                        {
                            // Mirror of the upward walk: going from row 72 to row 60 writes rows
                            // 67, 62 and 60.
                            do
                            {

                                m_Vol1 = pos < (m_Vol1 - 5) ? m_Vol1 - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[m_Vol1] == 128 ? 0 : vt.Vol6ToSMBVal[m_Vol1]);

                            } while (pos != m_Vol1);
                        }
                    }
                    break;
                case 17:
                    // This output call runs before the label check, so it happens even when the
                    // register write below is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:                    
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 21:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF5) != "")
                    {
                        int val = (int)vt.DDRRef5[pos];
                        // The DDRRef5 value, which is -1 for Auto at row 0, goes to the controller
                        // unchanged.
                        up9506.setVccGT(0x8A, val);
                    }
                    break;
                case 22:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 25:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 26:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDRREF10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case 27:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 28:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 29:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 30:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 31:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 32:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VOLOFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Returns a label for a SYSTEMINFOR item, or the empty string. The rest of this class
        /// treats the empty string as unsupported: buildTable skips the table, and getVol and
        /// setVol skip the hardware access. Any item with no case here returns the empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string s = "";
            byte b;
            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.CPUVender:
                    s = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.MobVender:
                    s = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CHIPSETVender:
                    s = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CHIPSETDesc:
                    s = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SUPERIOVender:
                    s = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SUPERIODesc:
                    s = GetSuperIO();
                    break;
                case (int)Mainboard.SYSTEMINFOR.RING_RATIO:
                    // Empty while CPU.LockMailBox() returns true, which turns off ring-ratio reads
                    // and writes in getVol and setVol.
                    s = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPURATIO:
                    s = "CPU Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPUCORE:
                    s = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPUSHADER:
                    s = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUFSB:
                    // Items tested against "Z3" return empty for any other sMB text, which removes
                    // their tables and hardware access, and OC_HW_Item follows the same rule.
                    s = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SA_PLL:
                    s = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SA_GV:
                    s = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_CPUCORE:
                    s = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_CPUIO:
                    s = "SA voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_CPUHOST:
                    s = "IO voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_PLLOC:
                    s = "PLL OC voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DRAM:
                    s = "DRAM voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRVREF:
                    s = "DDR VREF";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF5:
                    s = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF7:
                    s = "PCH voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF8:
                    s = "ST PLL voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VOL_INFO2:
                    s = "DRAM voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VOL_INFO3:
                    s = "CPU IO voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VOL_INFO4:
                    s = "CPU SA voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VOL_INFO5:
                    s = "PCH voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_INPUT1:
                    s = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS1:
                    s = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS2:
                    s = "PUMP fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS3:
                    s = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS4:
                    s = "SYS fan 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS5:
                    s = "SYS fan 3";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS6:
                    s = "SYS fan 4";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS7:
                    s = "SYS fan 5";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_GENIE_DESCRIPTION:
                    s = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_GENIE_ITEM1:
                    s = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_GENIE_ITEM2:
                    s = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_GENIE_SUBITEM:
                    s = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SENSOR_LABEL1:
                    s = "CPU";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SENSOR_LABEL9:
                    s = "CPU socket";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SENSOR_LABEL:
                    s = "System";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SENSOR_DESCRIPTION:
                    s = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.IGPU_INFO1:
                    s = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.IGPU_INFO2:
                    s = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NIC_INFO1:
                    s = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_MCU_VERSION:
                    s = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.OC_GENIE_MODE:
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Only bit 7 decides the result: 0x80 or 0xC0 gives "1", while 0x7F gives the
                    // empty string.
                    s = (b >> 7) == 1 ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.IGPU_INFO:
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking keeps only bit 6, so (b >> 6) is 1 exactly when that bit is set.
                    // Both 0x40 and 0xC0 give "1".
                    b = (byte)(b & (byte)((int)0x40));
                    s = (b >> 6) == 1 ? "1" : "";
                    break;
            }
            return s;
        }
        /// <summary>
        /// Display text for items, mostly taken from the application's resources. FindResource
        /// throws when a key is missing, and the cast needs each entry to be a string. The "Z3" and
        /// LockMailBox conditions blank the same items as in SystemInfor, and unknown items return
        /// the empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string s = "";

            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.RING_RATIO:
                    s = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_CPUCORE:
                    s = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_CPUIO:
                    s = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_CPUHOST:
                    s = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_PLLOC:
                    s = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DRAM:
                    s = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRVREF:
                    s = "DDR VREF";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF5:
                    s = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF7:
                    s = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.VOL_DDRREF8:
                    s = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VOL_INFO2:
                    s = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VOL_INFO3:
                    s = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VOL_INFO4:
                    s = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_VOL_INFO5:
                    s = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS1:
                    s = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS2:
                    s = "PUMP fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS3:
                    s = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS4:
                    s = "SYS fan 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS5:
                    s = "SYS fan 3";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS6:
                    s = "SYS fan 4";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CONTROLS7:
                    s = "SYS fan 5";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SENSOR_LABEL1:
                    s = "CPU core";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SENSOR_LABEL9:
                    s = "CPU socket";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SENSOR_LABEL:
                    s = (string)Application.Current.FindResource("m_SYS");
                    break;
                default:
                    break;
            }
            return s;
        }

        /// <summary>
        /// Slave and port values passed as the first and second arguments of ByteRead and
        /// ByteWrite. Several members share a value, for example VOL2_SLV, VOL3_SLV and REFVOL8_SLV
        /// are all 32, so they pass the same first argument.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 138,
            VOL1_PORT = 255,
            VOL2_SLV = 32,
            VOL2_PORT = 1,
            VOL3_SLV = 32,
            VOL3_PORT = 2,
            VOL4_SLV = 42,
            VOL4_PORT = 2,
            VOL5_SLV = 38,
            VOL5_PORT = 3,
            VOL6_SLV = 38,
            VOL6_PORT = 1,
            REFVOL1_SLV = 40,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 42,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 138,
            REFVOL5_PORT = 255,
            REFVOL6_SLV = 42,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 42,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 38,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = (0x5C),
            HW_MONITOR3 = (0x5A),
        }
        /// <summary>
        /// Upper limits in the same integer units as the table values, compared by IsWarningLevel.
        /// getWarningLevel repeats these numbers as literals, so both must change together.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            /// <summary>
            /// The FSB band is compared directly against vt.FSB entries, with both ends exclusive.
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
            Vol6_Upper = 146000,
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
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000,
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
        #endregion
    }
}
