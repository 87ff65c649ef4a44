/*
 * Reads and writes one board's CPU, memory and chipset voltages, ring and graphics ratios, fan
 * settings and board flags by way of lookup tables that the constructor builds. Each voltage item
 * has a list of values and, for items reached over SMBus, a matching list of raw bytes filled in
 * step, so the same position names the same setting in both. getVol, setVol, getVolDefault,
 * IsWarningLevel and getWarningLevel all exchange positions in those lists: reads turn a raw byte
 * into a position, writes turn a position back into a byte. SystemInfor gates everything, because
 * an empty string for an item means its table stays empty and getVol returns the m_ field cached
 * by the last hardware read. Core voltage and the REFVOL5 item take a different route, through
 * isl95858 or through BIOS values, INI flags and helper calls, depending on a probe made once in
 * the constructor.
 */
using System.Collections.Generic;
using System.Management;
using System;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Class;
namespace CommandCenter
{
    namespace MB
    {
        namespace B150
        {
            /// <summary>
            /// Every SMBus voltage item follows one pattern. A build method appends to a value list
            /// and its ...ToSMBVal list together, so index k in one and index k in the other
            /// describe the same setting. getVol maps a raw byte back to k with IndexOf, setVol
            /// maps k forward to the byte, and the warning methods compare the value at k with
            /// VOLTAGE_THRESHOLD. Values are whole numbers that getVol divides by 100000 on return,
            /// so the table entry 120000 is reported as 1.2.
            /// </summary>
            class MS7995_1 : Mainboard
            {
                /// <summary>
                /// Each _SLV/_PORT pair gives the device address and port that are passed together
                /// to one SMBus byte read or write; the VOL1 and REFVOL5 addresses go to isl95858
                /// instead. Several members share a number (VOL2_SLV and VOL3_SLV are both 0x20,
                /// VOL3_PORT and VOL4_PORT are both 2), which C# allows. Turning a number back into
                /// a member name would therefore be ambiguous, but the code only ever casts members
                /// to byte or int.
                /// </summary>
                enum DEVICE_SLAVE_ADDRESS
                {
                    CLOCK_GEN = 0xD2,   //8bit or 0x69 7bit

                    /// <summary>
                    /// VOL1_SLV and REFVOL5_SLV hold the same address, 0x80. The isl95858 calls
                    /// tell the two items apart by their last argument: 0 for core voltage and 1
                    /// for the REFVOL5 item.
                    /// </summary>
                    VOL1_SLV = 0x80,
                    VOL1_PORT = 0,

                    VOL2_SLV = 0x20,
                    VOL2_PORT = 1,

                    VOL3_SLV = 0x20,
                    VOL3_PORT = 2,

                    VOL4_SLV = 0x2a,
                    VOL4_PORT = 2,

                    VOL5_SLV = 0x26,
                    VOL5_PORT = 3,

                    VOL6_SLV = 0x26,
                    VOL6_PORT = 1,

                    REFVOL1_SLV = 0x28,
                    REFVOL1_PORT = 3,

                    REFVOL2_SLV = 0x28,
                    REFVOL2_PORT = 1,

                    REFVOL3_SLV = 0x28,
                    REFVOL3_PORT = 2,

                    REFVOL4_SLV = 0x2a,
                    REFVOL4_PORT = 1,

                    REFVOL5_SLV = 0x80,
                    REFVOL5_PORT = 1,

                    REFVOL6_SLV = 0x2a,
                    REFVOL6_PORT = 3,

                    REFVOL7_SLV = 0x26,
                    REFVOL7_PORT = 2,

                    REFVOL8_SLV = 0x20,
                    REFVOL8_PORT = 3,

                    //HW Monitor
                    HW_MONITOR2    = 0x5c, // 8bit or 0x2e 7bit
                    HW_MONITOR3    = 0x5a, // 8bit or 0x2d 7bit
                };
                /// <summary>
                /// Voltage bounds use the same scaled whole numbers the tables hold, so Vol1_Upper
                /// 136000 is the entry getVol would return as 1.36. IsWarningLevel flags an entry
                /// equal to or above its _Upper, and getWarningLevel turns each _Upper into a
                /// maximum position. The FSB bounds are compared with FSB table entries as they
                /// stand.
                /// </summary>
                enum VOLTAGE_THRESHOLD
                {
                    FSB_Upper            = 103,
                    FSB_Lower            = 97,
                    Vol1_Upper           = 136000,
                    Vol1_Lower           = 0,
                    Vol2_Upper           = 121000,
                    Vol2_Lower           = 0,
                    Vol3_Upper           = 116000,
                    Vol3_Lower           = 0,
                    Vol4_Upper           = 131000,
                    Vol4_Lower           = 0,
                    Vol5_Upper           = 131000,
                    Vol5_Lower           = 0,
                    Vol6_Upper           = 141000,
                    Vol6_Lower           = 0,
                    RefVol_Upper         = 281000,
                    RefVol_Lower         = 0,
                    RefVol2_Upper        = 81000,
                    RefVol2_Lower        = 0,
                    RefVol3_Upper        = 81000,
                    RefVol3_Lower        = 0,
                    RefVol4_Upper        = 131000,
                    RefVol4_Lower        = 0,
                    RefVol5_Upper        = 136000,
                    RefVol5_Lower        = 0,
                    RefVol6_Upper        = 131000,
                    RefVol6_Lower        = 0,
                    RefVol7_Upper        = 121000,
                    RefVol7_Lower        = 0,
                    RefVol8_Upper        = 131000,
                    RefVol8_Lower        = 0,
                    /// <summary>
                    /// Every offset table steps 100 per position, so 5000 sits at position 50,
                    /// 10000 at 100 and 20000 at 200.
                    /// </summary>
                    VolOffset1_Upper     = 5000,
                    VolOffset1_Lower     = 0,
                    VolOffset2_Upper     = 5000,
                    VolOffset2_Lower     = 0,
                    VolOffset3_Upper     = 10000,
                    VolOffset3_Lower     = 0,
                    VolOffset4_Upper     = 20000,
                    VolOffset4_Lower     = 0,
                    VolOffset5_Upper     = 20000,
                    VolOffset5_Lower     = 0,
                    VolOffset6_Upper     = 20000,
                    VolOffset6_Lower     = 0,
                };

                // Constructor for MB tables
                public MS7995_1()
                {
                    // The INI file under MOTHERBOARD_VARIABLE.strWindir holds the "VOL" section
                    // flags "CPU" and "GPU". setVol writes "on" there after a core or GT write
                    // made without isl95858, and getVol then skips the BIOS lookup for that item
                    // and asks the offset helper directly.
                    read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
                    // The probe runs once. Its result decides, for the whole life of the object,
                    // whether core voltage and REFVOL5 go through isl95858 or through BIOS data,
                    // the INI flags and the getVCoreOffset, getGTOffset, setVol1, setRingVol and
                    // setGTVol helpers.
                    bSupportISL = isl95858.CheckSupport((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT);

                    // Builds the tables for SYSTEMINFOR values 0 to 27 concurrently, so the
                    // iterations run in no set order and may overlap. Parallel.For returns only
                    // after all of them have finished, so the register settings below are assigned
                    // after every build. SYSTEMINFOR values outside 0 to 27 never reach buildTable
                    // from here.
                    Parallel.For(0, 28, i =>
                    {
                        Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                        buildTable(i);
                    });

                    //register offset
                    nSystemp             = 0x92;
                    nSysFan1             = 0xc0;
                    nSysFan2             = 0xc4;
                    nSysFan1_Bank        = 1;
                    nSysFan2_Bank        = 3;
                    nSysFan1_Speed       = 1;
                    nSysFan2_Speed       = 0x11;
                    nDefaultSysFan_1     = 0x00;
                    nDefaultSysFan_2     = 0x12;
                    nDefaultSysFanSpeed_1= 0x36;
                    nDefaultSysFanSpeed_2= 0x38;
                }
                /// <summary>
                /// Both fan-mode hooks pass straight through to the service's numbered-4 calls.
                /// setAutoFanEnd returns that call's result unchanged.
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
                /// Returns the setting of item Vol as the table value divided by 100000 and sets
                /// pos1 to its position. When bHWAction is false, or SystemInfor gives "" for the
                /// item, no hardware is touched: pos1 stays 0 and the cached m_ field from the last
                /// read is returned. Items missing from the switch return 0 with pos1 at 0. When a
                /// raw byte is not in its table, pos1 falls outside the table, the range guard
                /// skips the update and the cached value is returned.
                /// </summary>
                public override float getVol(int Vol, ref int pos1, bool bHWAction=false)
                {
                    pos1 = 0;
                    float vol = 0.0f;
                    byte value = 0;
                    List<string> debugcontent = new List<string>();
                    string val = "";
                    bool bFound = false;
                    switch ((SYSTEMINFOR)Vol) {
                        case SYSTEMINFOR.RINGMOD: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.RINGMOD)) != "") {
                                    //get ring multiplier setting
                                    float iRing = getRingsetMutilper(true);
                                    // 0 and 0x53 are both turned into -1 before the lookup, so
                                    // those two readings resolve to whatever position RingRatio
                                    // gives for -1 instead of matching a ratio entry.
                                    // getVolDefault treats the same two values, written there as 0
                                    // and 83, as position 0.
                                    iRing = (iRing == 0x0 || iRing == 0x53) ? -1 : iRing;
                                    pos1 = vt.RingRatio.IndexOf(iRing);
                                }
                                // RINGMOD returns its position, not a ratio: pos1 is converted to
                                // float and goes through the same final division, so position 12
                                // comes back as 0.00012.
                                vol = (float)pos1;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol: {
                                //get cpu core voltage offset (mv)
                                //get from BIOS
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cCorVol)) != "")
                                {
                                    // With isl95858 the register value is looked up exactly and is
                                    // not snapped to a nearby entry. A value that is not in Vol1
                                    // gives an out-of-table pos1, while m_Vol1 keeps the raw
                                    // reading.
                                    if (bSupportISL)
                                    {
                                        m_Vol1 = isl95858.getVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
                                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                                    }
                                    else
                                    {
                                        // The INI flag picks the source. Until setVol has written
                                        // a core value on this path, the BIOS setup value is tried
                                        // first; once the flag reads "on", getVCoreOffset alone is
                                        // used.
                                        if (! (read_INI.IniReadValue("VOL", "CPU")).Equals("on"))
                                        {
                                            val = Class_MSIBIOSDataService.GetBIOSC(ref debugcontent, "CPU Core Voltage ", "Overclocking", ref bFound, "false", "", 1);
                                            // bFound is set by the BIOS lookup and decides whether
                                            // val is parsed at all; a missing item goes straight
                                            // to getVCoreOffset.
                                            if (bFound)
                                            {
                                                try
                                                {
                                                    int tempOffset = (int)Class_LogMessage.StringToInt(val);
                                                    // A positive BIOS number is scaled by 100 into table
                                                    // units, so 1200 becomes 120000. Zero, a negative
                                                    // result and an exception from the parse all fall
                                                    // back to getVCoreOffset().
                                                    m_Vol1 = (tempOffset > 0) ? tempOffset * 100 : getVCoreOffset();
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_Vol1 = getVCoreOffset();
                                                }
                                            }
                                            else m_Vol1 = getVCoreOffset();
                                        }
                                        else m_Vol1 = getVCoreOffset();

                                        // Snaps m_Vol1 to the Vol1 entry that GetVoltageDiscount
                                        // ranks lowest. OrderBy is stable, so ties keep the
                                        // earlier entry, and First throws
                                        // InvalidOperationException if Vol1 is empty. The chosen
                                        // entry then replaces m_Vol1, so on this path the returned
                                        // value is a table value.
                                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p=>GetVoltageDiscount(m_Vol1, p)).First());
                                        if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                                    }
                                }
                                vol = m_Vol1;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol2: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cCorVol2)) != "") {
                                    //get cpu ksvd offset (mv)
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                                    // A raw 0 is read as 0x80 because Vol2's byte list holds 0x80
                                    // but not 0, and setVol writes 0 when asked for 0x80; the two
                                    // bytes are treated as one setting. Example: reading 0 finds
                                    // position 45, value 105000, returned as 1.05.
                                    value = (value == 0) ? (byte)0x80 : value;
                                    pos1 = vt.Vol2ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                                }
                                vol = m_Vol2;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol3: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cCorVol3)) != "")
                                {
                                    //get cpu vddq offset (mv)
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                                    // Here the mapping runs the other way. 128 is not in Vol3's
                                    // byte list but 0 is, so a raw 128 becomes 0, giving position
                                    // 35 and value 95000. Bytes 163 down to 129 stand for 60000 to
                                    // 94000, and bytes 0 to 105 for 95000 to 200000.
                                    value = (value == 128) ? (byte)0x00 : value;
                                    pos1 = vt.Vol3ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                                }
                                vol = m_Vol3;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol4: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cCorVol4)) != "")
                                {
                                    //get cpu PLL offset(mA)
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                                    // Same 128-to-0 mapping as Vol3; in Vol4 byte 0 sits at
                                    // position 40, value 100000, and a raw 150 gives position 18,
                                    // value 78000.
                                    value = (value == 128) ? (byte)0x00 : value;
                                    pos1 = vt.Vol4ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                                }
                                vol = m_Vol4;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol5: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cCorVol5)) != "")
                                {
                                    //get cpu sa offset(mv)
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                                    // Same 128-to-0 mapping; in Vol5 byte 0 is position 60, value
                                    // 120000, and bytes 188 down to 129 fill positions 0 to 59.
                                    value = (value == 128) ? (byte)0x00 : value;
                                    pos1 = vt.Vol5ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                                }
                                vol = m_Vol5;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol6: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cCorVol6)) != "") {
                                    //get cpu DRAM VccIO offset(mv)
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                                    // Vol6 uses the same 128-to-0 mapping, with byte 0 at position
                                    // 60 (120000). buildRefVolTable2 and setVol's stepped write
                                    // both call this case with bHWAction true to learn the current
                                    // position.
                                    value = (value == 128) ? (byte)0x00 : value;
                                    pos1 = vt.Vol6ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                                }
                                vol = m_Vol6;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cRefVol)) != "")
                                {
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                                    // In DDRRef byte 0 is position 126, value 250000, after the
                                    // 126 bytes from 254 down to 129; a raw 128 is therefore read
                                    // as 0.
                                    value = (value == 128) ? (byte)0x00 : value;
                                    pos1 = vt.DDRRefToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                                }
                                vol = m_RefVol1;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol2: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cRefVol2)) != "")
                                {
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                                    // 0 becomes 0x80, the byte that opens the second run of
                                    // DDRRef2, whose position depends on how buildRefVolTable2
                                    // sized the first run.
                                    value = (value == 0) ? (byte)0x80 : value;
                                    pos1 = vt.DDRRef2ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                                }
                                vol = m_RefVol2;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol3: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cRefVol3)) != "")
                                {
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                                    value = (value == 0) ? (byte)0x80 : value;
                                    pos1 = vt.DDRRef2ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                                }
                                vol = m_RefVol3;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol4: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cRefVol4)) != "")
                                {
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                                    // DDRRef4 has Vol4's layout, so byte 0 is position 40, value
                                    // 100000.
                                    value = (value == 128) ? (byte)0x00 : value;
                                    pos1 = vt.DDRRef4ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                                }
                                vol = m_RefVol4;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol5: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cRefVol5)) != "")
                                {
                                    if (bSupportISL)
                                    {
                                        // Same exact lookup as the core item, with last argument
                                        // 1; the raw reading stays in m_RefVol5 even when no
                                        // DDRRef5 entry matches.
                                        m_RefVol5 = isl95858.getVolReg((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 1);
                                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                                    }
                                    else
                                    {
                                        // Mirrors the core-voltage branch using the "GPU" INI
                                        // flag, the GT BIOS label and getGTOffset as the fallback.
                                        // Snapping uses DDRRef5, which has Vol1's layout: -1
                                        // followed by 60000 to 155000 in steps of 500.
                                        if (! (read_INI.IniReadValue("VOL", "GPU")).Equals("on"))
                                        {
                                            val = Class_MSIBIOSDataService.GetBIOSC(ref debugcontent, "CPU GT Voltage ", "Overclocking", ref bFound, "false", "", 1);
                                            if (bFound)
                                            {
                                                try
                                                {
                                                    int tempOffset = (int)Class_LogMessage.StringToInt(val);
                                                    m_RefVol5 = (tempOffset > 0) ? tempOffset * 100 : getGTOffset();
                                                }
                                                catch (Exception ex)
                                                {
                                                    m_RefVol5 = getGTOffset();
                                                }
                                            }
                                            else m_RefVol5 = getGTOffset();
                                        }
                                        else m_RefVol5 = getGTOffset();

                                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p=>GetVoltageDiscount(m_RefVol5, p)).First());
                                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                                    }
                                }
                                vol = m_RefVol5;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol6: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cRefVol6)) != "")
                                {
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                                    // DDRRef6 has Vol4's layout, so byte 0 is position 40, value
                                    // 100000.
                                    value = (value == 128) ? (byte)0x00 : value;
                                    pos1 = vt.DDRRef6ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                                }
                                vol = m_RefVol6;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol7: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cRefVol7)) != "")
                                {
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                                    // 0 becomes 0x80. With the split DDRRef7 layout 0x80 is
                                    // position 5 (105000); with the single-run layout it is
                                    // position 0 (100000).
                                    value = (value == 0) ? (byte)0x80 : value;
                                    pos1 = vt.DDRRef7ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                                }
                                vol = m_RefVol7;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol8: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cRefVol8)) != "")
                                {
                                    value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                                    // DDRRef8 has Vol4's layout, so byte 0 is position 40, value
                                    // 100000.
                                    value = (value == 128) ? (byte)0x00 : value;
                                    pos1 = vt.DDRRef8ToSMBVal.IndexOf(value);
                                    if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                                }
                                vol = m_RefVol8;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset1: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cVolOffset1)) != "")
                                {
                                    // Offset items pass getVolOffset a selector that is not in
                                    // item order: cVolOffset2 asks for 2, cVolOffset3 for 1, and
                                    // the rest for their item number minus one. setVol uses the
                                    // same pairing, so reads and writes of an item reach the same
                                    // selector.
                                    m_VolOffset1 = getVolOffset(0);
                                    // Offset tables hold i*100 for i from 0 to 990, so an offset
                                    // of 2500 gives pos1 25. A value that is not a multiple of
                                    // 100, or is above 99000, is not found.
                                    pos1 = vt.VolOffset1.IndexOf((int)(m_VolOffset1));
                                }
                                vol = m_VolOffset1;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset2: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cVolOffset2)) != "") {
                                    m_VolOffset2 = getVolOffset(2);
                                    pos1 = vt.VolOffset2.IndexOf((int)(m_VolOffset2));
                                }
                                vol = m_VolOffset2;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset3: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cVolOffset3)) != "")
                                {
                                    m_VolOffset3 = getVolOffset(1);
                                    pos1 = vt.VolOffset3.IndexOf((int)(m_VolOffset3));
                                }
                                vol = m_VolOffset3;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset4: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cVolOffset4)) != "")
                                {
                                    m_VolOffset4 = getVolOffset(3);
                                    pos1 = vt.VolOffset4.IndexOf((int)(m_VolOffset4));
                                }
                                vol = m_VolOffset4;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset5: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cVolOffset5)) != "")
                                {
                                    m_VolOffset5 = getVolOffset(4);
                                    pos1 = vt.VolOffset5.IndexOf((int)(m_VolOffset5));
                                }
                                vol = m_VolOffset5;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset6: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.cVolOffset6)) != "")
                                {
                                    m_VolOffset6 = getVolOffset(5);
                                    pos1 = vt.VolOffset6.IndexOf((int)(m_VolOffset6));
                                }
                                vol = m_VolOffset6;
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol1: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.tHW_Vol1)) != "")
                                {
                                    // Hardware readings are not table items, so pos1 stays 0. The
                                    // raw reading is multiplied by 100 and then divided by 100000,
                                    // so a reading of 1250 returns 1.25.
                                    m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                                }
                                vol = m_HWVol1 * 100.0f;
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol2: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.tHW_Vol2)) != "")
                                {
                                    // Retries while the reading is zero or negative, for at most
                                    // seven reads (i from 0 to 6); after that the last reading is
                                    // kept even if it is still not positive. Readings taken with
                                    // 0x8D here and 0x80 in tHW_Vol5 are doubled before they are
                                    // cached.
                                    for (int i = 0; ; i++)
                                    {
                                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                        if (i > 5 || m_HWVol2 > 0.0f)
                                            break;
                                    }
                                }
                                vol = m_HWVol2 * 100.0f;
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol3: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.tHW_Vol3)) != "")
                                {
                                    for (int i = 0; ; i++)
                                    {
                                        // Same retry rule as tHW_Vol2, without doubling.
                                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                        if (i > 5 || m_HWVol3 > 0.0f)
                                            break;
                                    }
                                }
                                vol = m_HWVol3 * 100.0f;
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol4: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.tHW_Vol4)) != "")
                                {
                                    for (int i = 0; ; i++)
                                    {
                                        m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                        if (i > 5 || m_HWVol4 > 0.0f)
                                            break;
                                    }
                                }
                                vol = m_HWVol4 * 100.0f;
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol5: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.tHW_Vol5)) != "")
                                {
                                    for (int i = 0; ; i++)
                                    {
                                        // Doubled like tHW_Vol2: a reading of 600 caches 1200 and
                                        // returns 1.2.
                                        m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                        if (i > 5 || m_HWVol5 > 0.0f)
                                            break;
                                    }
                                }
                                vol = m_HWVol5 * 100.0f;
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol6: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.tHW_Vol6)) != "")
                                {
                                    for (int i = 0; ; i++)
                                    {
                                        m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                        if (i > 5 || m_HWVol6 > 0.0f)
                                            break;
                                    }
                                }
                                vol = m_HWVol6 * 100.0f;
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol7: {
                                if (bHWAction && (SystemInfor((int)SYSTEMINFOR.tHW_Vol7)) != "")
                                {
                                    for (int i = 0; ; i++)
                                    {
                                        m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                        if (i > 5 || m_HWVol7 > 0.0f)
                                            break;
                                    }
                                }
                                vol = m_HWVol7 * 100.0f;
                            }
                            break;
                    }
                    // One scaling step for every case: 100000 table units per returned unit, so
                    // 60500 returns 0.605.
                    return vol / 100000.0f;
                }
                /// <summary>
                /// Returns, as a double, the table position of the item's default setting, or -1
                /// for items the switch leaves out. For SMBus items the default is the byte that
                /// getVol substitutes on its special read (0x80 where a read of 0 becomes 0x80, 0
                /// where 128 becomes 0), so it agrees with what getVol reports after such a read.
                /// For the tables that begin with -1, the default is position 0.
                /// </summary>
                public override double getVolDefault(int Vol)
                {
                    double posOut = -1;

                    switch ((SYSTEMINFOR)Vol)
                    {
                        case SYSTEMINFOR.RINGMOD: {
                                float iRing= 0.0f;
                                iRing = getDefaultRingMutilper();
                                // Truncates to int before comparing, so 83.5 also counts as 83.
                                // Both 0 and 83 give position 0 instead of a lookup.
                                if ((int)iRing == 0 || (int)iRing == 83)
                                {  
                                    posOut = 0;
                                }
                                else {
                                    posOut = (vt.RingRatio.IndexOf((int)iRing));
                                }
                            }
                            break;
                        case SYSTEMINFOR.CPURATIO: {
                                int extGfxMutli=0, buffer=0;
                                // Only the first value filled by the call is used; it is looked up
                                // as a float in the Multiplier table.
                                Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref extGfxMutli, ref buffer);
                                posOut = vt.Multiplier.IndexOf((float)extGfxMutli);
                            }
                            break;
                        case SYSTEMINFOR.GFXMOD: {
                                // Gated by the GTRATIO entry, which SystemInfor always answers
                                // with "1", not by GFXMOD. The value read from the fixed physical
                                // address is looked up in GPURatio.
                                if (( SystemInfor((int)SYSTEMINFOR.GTRATIO)) != "")
                                {
                                    int buffer = 0;
                                    buffer =  Class_PELRAVELCommService.readMemory(0xFED15998);
                                    posOut = Convert.ToDouble(vt.GPURatio.IndexOf(buffer));
                                }
                            }
                            break;
                        case SYSTEMINFOR.cCorVol: {
                                long desVal = 120000;
                                // Once built, Vol1 starts with -1, so the -1 branch is taken and
                                // the default is position 0. 120000 is searched for only in a
                                // table without that leading entry.
                                if (vt.Vol1[0] < 0) desVal = -1;
                                posOut = vt.Vol1.IndexOf(desVal);
                            }
                            break;
                        case SYSTEMINFOR.cCorVol2: {
                                // In Vol2, byte 0x80 is position 45, value 105000.
                                posOut = vt.Vol2ToSMBVal.IndexOf((byte)0x80);
                            }
                            break;
                        case SYSTEMINFOR.cCorVol3: {
                                // Positions of byte 0: Vol3 35 (95000), Vol4 40 (100000), Vol5 and
                                // Vol6 60 (120000).
                                posOut = vt.Vol3ToSMBVal.IndexOf((byte)0x00);
                            }
                            break;
                        case SYSTEMINFOR.cCorVol4: {
                                posOut = vt.Vol4ToSMBVal.IndexOf((byte)0x00);
                            }
                            break;
                        case SYSTEMINFOR.cCorVol5: {
                                posOut = vt.Vol5ToSMBVal.IndexOf((byte)0x00);
                            }
                            break;
                        case SYSTEMINFOR.cCorVol6: {
                                posOut = vt.Vol6ToSMBVal.IndexOf((byte)0x00);
                            }
                            break; 
                        case SYSTEMINFOR.cRefVol: {
                                // In DDRRef, byte 0 is position 126, value 250000.
                                posOut = vt.DDRRefToSMBVal.IndexOf((byte)0x00);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol2: {
                                // In DDRRef2, 0x80 opens the second run. With VccIO at 120000 the
                                // first run holds 96 entries, so the default is position 96, value
                                // 60000.
                                posOut = vt.DDRRef2ToSMBVal.IndexOf((byte)0x80);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol3: {
                                posOut = vt.DDRRef2ToSMBVal.IndexOf((byte)0x80);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol4: {
                                posOut = vt.DDRRef4ToSMBVal.IndexOf((byte)0x00);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol5: {
                                long desVal = 100000;
                                // DDRRef5 begins with -1, like Vol1, so the default is position 0.
                                if (vt.DDRRef5[0] < 0) desVal = -1;
                                posOut = vt.DDRRef5.IndexOf(desVal);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol6: {
                                posOut = vt.DDRRef6ToSMBVal.IndexOf((byte)0x00);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol7: {
                                // Depends on the GPIO-selected DDRRef7 layout: position 5 for the
                                // split layout, 0 for the single run.
                                posOut = vt.DDRRef7ToSMBVal.IndexOf((byte)0x80);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol8: {
                                posOut = vt.DDRRef8ToSMBVal.IndexOf((byte)0x00);
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset1:
                        case SYSTEMINFOR.cVolOffset2:
                        case SYSTEMINFOR.cVolOffset3:
                        case SYSTEMINFOR.cVolOffset4:
                        case SYSTEMINFOR.cVolOffset5:
                        case SYSTEMINFOR.cVolOffset6: {
                                // All six offset items share one default looked up in VolOffset2.
                                // Every offset table is i*100, so value 0 is position 0 in each.
                                posOut = vt.VolOffset2.IndexOf((int)0);
                            }
                            break;
                    }
                    return posOut;
                }
                /// <summary>
                /// Reports whether position pos of item Vtype is at or above that item's upper
                /// bound or, for FSB, outside 97 to 103, both ends allowed. Lower bounds of voltage
                /// items are not compared. pos must be a valid index into the item's table or the
                /// indexer throws, and items missing from the switch return false.
                /// </summary>
                public override bool IsWarningLevel(int pos, int Vtype)
                {
                    bool bFlag = false;
                    switch ((SYSTEMINFOR)Vtype)
                    {
                        case SYSTEMINFOR.FSB: {
                                if (vt.FSB[pos] > ((int)VOLTAGE_THRESHOLD.FSB_Upper) || vt.FSB[pos] < ((int)VOLTAGE_THRESHOLD.FSB_Lower)) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol: {
                                // The negated less-than makes equality a warning: Vol1 136000, at
                                // position 153, is flagged, while 135500 at position 152 is not.
                                if (! (vt.Vol1[pos] < ((int)VOLTAGE_THRESHOLD.Vol1_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol2: {
                                if (! (vt.Vol2[pos] < ((int)VOLTAGE_THRESHOLD.Vol2_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol3: {
                                if (! (vt.Vol3[pos] < ((int)VOLTAGE_THRESHOLD.Vol3_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol4: {
                                if (! (vt.Vol4[pos] < ((int)VOLTAGE_THRESHOLD.Vol4_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol5: {
                                if (! (vt.Vol5[pos] < ((int)VOLTAGE_THRESHOLD.Vol5_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol6: {
                                if (! (vt.Vol6[pos] < ((int)VOLTAGE_THRESHOLD.Vol6_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol: {
                                if (! (vt.DDRRef[pos] < ((int)VOLTAGE_THRESHOLD.RefVol_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol2: {
                                if (! (vt.DDRRef2[pos] < ((int)VOLTAGE_THRESHOLD.RefVol2_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol3: {
                                if (! (vt.DDRRef2[pos] < ((int)VOLTAGE_THRESHOLD.RefVol3_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol4: {
                                if (! (vt.DDRRef4[pos] < ((int)VOLTAGE_THRESHOLD.RefVol4_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol5: {
                                if (! (vt.DDRRef5[pos] < ((int)VOLTAGE_THRESHOLD.RefVol5_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol6: {
                                if (! (vt.DDRRef6[pos] < ((int)VOLTAGE_THRESHOLD.RefVol6_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol7: {
                                if (! (vt.DDRRef7[pos] < ((int)VOLTAGE_THRESHOLD.RefVol7_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol8: {
                                if (! (vt.DDRRef8[pos] < ((int)VOLTAGE_THRESHOLD.RefVol8_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset1:
                        // Offset items share tables and bounds in groups (1 with 2, and 4 with 5
                        // and 6). Every offset table is i*100, so a position means the same value
                        // in each; position 50 is 5000 and is flagged here.
                        case SYSTEMINFOR.cVolOffset2: {
                                if (! (vt.VolOffset2[pos] < ((int)VOLTAGE_THRESHOLD.VolOffset2_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset3: {
                                if (! (vt.VolOffset3[pos] < ((int)VOLTAGE_THRESHOLD.VolOffset3_Upper))) bFlag = true;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset4:  
                        case SYSTEMINFOR.cVolOffset5:  
                        case SYSTEMINFOR.cVolOffset6: {
                                if (! (vt.VolOffset4[pos] < ((int)VOLTAGE_THRESHOLD.VolOffset4_Upper))) bFlag = true;
                            }
                            break;
                    }
                    return bFlag;
                }
                /// <summary>
                /// Sets maxIndex to the position of the item's upper bound and minIndex to 0. For
                /// FSB both ends come from FSB_Lower and FSB_Upper, falling back to 0 and to the
                /// last position when those values are not in the table. Items missing from the
                /// switch leave both ref arguments as the caller passed them.
                /// </summary>
                public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
                {
                    string outString;
                    int outIdx;
                    switch ((SYSTEMINFOR)Vtype)
                    {
                        case SYSTEMINFOR.FSB: {
                                minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower): 0;
                                maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper): vt.FSB.Count() - 1;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol: {
                                bool modeFirst = true;
                                outString = vt.Vol1.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol1_Upper), p)).First().ToString();
                                outIdx = (int)Convert.ToDouble(outString);
                                if (vt.Vol1.IndexOf(outIdx) > -1) maxIndex = vt.Vol1.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol2: {
                                bool modeFirst = true;
                                // The chosen entry is cast to int and looked up again to get its
                                // position. If that lookup fails, maxIndex falls back to 0 here
                                // but to the last position in the offset cases. If 121000 is
                                // chosen, Vol2 gives position 61.
                                outIdx = (int)vt.Vol2.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol2_Upper), p)).First();
                                if (vt.Vol2.IndexOf(outIdx) > -1) maxIndex = vt.Vol2.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol3: {
                                bool modeFirst = true;
                                outIdx = (int)vt.Vol3.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol3_Upper), p)).First();
                                if (vt.Vol3.IndexOf(outIdx) > -1) maxIndex = vt.Vol3.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol4: {
                                bool modeFirst = true;
                                outIdx = (int)vt.Vol4.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol4_Upper), p)).First();
                                if (vt.Vol4.IndexOf(outIdx) > -1) maxIndex = vt.Vol4.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol5: {
                                bool modeFirst = true;
                                outIdx = (int)vt.Vol5.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol5_Upper), p)).First();
                                if (vt.Vol5.IndexOf(outIdx) > -1) maxIndex = vt.Vol5.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cCorVol6: {
                                bool modeFirst = true;
                                outIdx = (int)vt.Vol6.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol6_Upper), p)).First();
                                if (vt.Vol6.IndexOf(outIdx) > -1) maxIndex = vt.Vol6.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol: {
                                bool modeFirst = true;
                                // RefVol_Upper 281000 lies in DDRRef's second run: 126 + (281000 -
                                // 250000) / 1000 = position 157, if that entry is ranked first.
                                outIdx = (int)vt.DDRRef.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol_Upper), p)).First();
                                if (vt.DDRRef.IndexOf(outIdx) > -1) maxIndex = vt.DDRRef.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol2:
                        case SYSTEMINFOR.cRefVol3: {
                                bool modeFirst = true;
                                outIdx = (int)vt.DDRRef2.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol2_Upper), p)).First();
                                if (vt.DDRRef2.IndexOf(outIdx) > -1) maxIndex = vt.DDRRef2.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol4: {
                                bool modeFirst = true;
                                outIdx = (int)vt.DDRRef4.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol4_Upper), p)).First();
                                if (vt.DDRRef4.IndexOf(outIdx) > -1) maxIndex = vt.DDRRef4.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol5: {
                                bool modeFirst = true;
                                outIdx = (int)vt.DDRRef5.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol5_Upper), p)).First();
                                if (vt.DDRRef5.IndexOf(outIdx) > -1) maxIndex = vt.DDRRef5.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol6: {
                                bool modeFirst = true;
                                outIdx = (int)vt.DDRRef6.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol6_Upper), p)).First();
                                if (vt.DDRRef6.IndexOf(outIdx) > -1) maxIndex = vt.DDRRef6.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol7: {
                                bool modeFirst = true;
                                outIdx = (int)vt.DDRRef7.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol7_Upper), p)).First();
                                if (vt.DDRRef7.IndexOf(outIdx) > -1) maxIndex = vt.DDRRef7.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cRefVol8: {
                                bool modeFirst = true;
                                outIdx = (int)vt.DDRRef8.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol8_Upper), p)).First();
                                if (vt.DDRRef8.IndexOf(outIdx) > -1) maxIndex = vt.DDRRef8.IndexOf(outIdx);
                                else maxIndex = 0;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset1:
                        case SYSTEMINFOR.cVolOffset2: {
                                bool modeFirst = true;
                                // An offset bound of 5000 that is matched exactly gives position
                                // 50. When the value is not found, the maximum becomes the table's
                                // last position, 990.
                                outIdx = (int)vt.VolOffset1.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.VolOffset2_Upper), p)).First();
                                if (vt.VolOffset1.IndexOf(outIdx) > -1) maxIndex = vt.VolOffset1.IndexOf(outIdx);
                                else maxIndex = vt.VolOffset1.Count() - 1;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset3: {
                                bool modeFirst = true;
                                outIdx = (int)vt.VolOffset3.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.VolOffset3_Upper), p)).First();
                                if (vt.VolOffset3.IndexOf(outIdx) > -1) maxIndex = vt.VolOffset3.IndexOf(outIdx);
                                else maxIndex = vt.VolOffset3.Count() - 1;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset4:
                        case SYSTEMINFOR.cVolOffset5:
                        case SYSTEMINFOR.cVolOffset6: {
                                bool modeFirst = true;
                                outIdx = (int)vt.VolOffset4.OrderBy(p=>GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.VolOffset4_Upper), p)).First();
                                if (vt.VolOffset4.IndexOf(outIdx) > -1) maxIndex = vt.VolOffset4.IndexOf(outIdx);
                                else maxIndex = vt.VolOffset4.Count() - 1;
                                modeFirst = false;
                                minIndex = 0;
                            }
                            break;
                    }
                }
                /// <summary>
                /// Fills Vol1 with a leading -1 followed by 60000 to 155000 in steps of 500, 192
                /// entries in all; getVolDefault picks that -1 entry. No byte list is built,
                /// because setVol passes the value itself. The do-while stops only on exact
                /// equality with Vol_Max, so Vol_Max must equal Vol_min plus a whole multiple of
                /// 500.
                /// </summary>
                void buildVolTable1()
                {
                    Int64 Vol_min = 60000;
                    Int64 Vol_Max = 155000;

                    Int64 val = 0;
                    int step_val = 0;

                    vt.Vol1.Add(-1);
                    do
                    {
                        val = Vol_min + 500 * step_val;
                        vt.Vol1.Add(val);
                        ++step_val;
                    } while (val != Vol_Max);
                }
                /// <summary>
                /// Builds Vol2 and its bytes in two runs so that values rise with position. Bytes
                /// 45 down to 1 give 60000 + (45 - i) * 1000, which is 60000 to 104000; bytes 128
                /// to 223 give 105000 + (i - 128) * 1000, which is 105000 to 200000; 141 entries in
                /// all. The integer divisions come out exact, and Math.Abs keeps each offset
                /// positive whichever signs the slope terms have.
                /// </summary>
                void buildVolTable2()
                {
                    // Example: byte 40 gives 60000 + |(40 - 45) * 44000 / (-44)| = 65000 at
                    // position 5.
                    for (int i = 45; i >= 1; i--)
                    {
                        vt.Vol2ToSMBVal.Add(i);
                        vt.Vol2.Add(60000 + Math.Abs(((i - 45) * (60000 - 16000)) / (1 - 45)));
                    }
                    for (int i = 128; i <= 223; ++i)
                    {
                        vt.Vol2ToSMBVal.Add(i);
                        vt.Vol2.Add(105000 + Math.Abs(((i - 128) * (105000 - 200000)/ (223-128))));
                    }
                }
                /// <summary>
                /// Bytes 163 down to 129 give 60000 to 94000 and bytes 0 to 105 give 95000 to
                /// 200000, 1000 per byte, 141 entries. Byte 128 is absent, which is why getVol
                /// reads a raw 128 as 0.
                /// </summary>
                void buildVolTable3()
                {
                    for (int i = 163; i >= 129; i--)
                    {
                        vt.Vol3ToSMBVal.Add(i);
                        vt.Vol3.Add(60000 + Math.Abs(((i - 163) * (60000 - 26000)) / (129 - 163)));
                    }
                    for (int i = 0; i <= 105; ++i)
                    {
                        vt.Vol3ToSMBVal.Add(i);
                        vt.Vol3.Add(95000 + Math.Abs((i * (95000 - 200000)) / (105)));
                    }
                }
                /// <summary>
                /// Bytes 168 down to 129 give 60000 to 99000 and bytes 0 to 100 give 100000 to
                /// 200000, 141 entries. buildRefVolTable4, 6 and 8 build the same shape in their
                /// own lists.
                /// </summary>
                void buildVolTable4()
                {
                    for (int i = 168; i >= 129; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(60000 + Math.Abs(((i - 168) * (60000 - 21000)) / (129 - 168)));
                    }
                    for (int i = 0; i <= 100; ++i)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(100000 + Math.Abs((i * (100000 - 200000)) / (100)));
                    }
                }
                /// <summary>
                /// Bytes 188 down to 129 give 60000 to 119000 and bytes 0 to 80 give 120000 to
                /// 200000, 141 entries. Byte 150 gives 60000 + 38000 = 98000 at position 38.
                /// </summary>
                void buildVolTable5()
                {
                    for (int i = 188; i >= 129; i--)
                    {
                        vt.Vol5ToSMBVal.Add(i);
                        vt.Vol5.Add(60000 + Math.Abs(((i - 188) * (60000 - 1000)) / (129 - 188)));
                    }
                    for (int i = 0; i <= 80; ++i)
                    {
                        vt.Vol5ToSMBVal.Add(i);
                        vt.Vol5.Add(120000 + Math.Abs((i * (120000 - 200000)) / (80)));
                    }
                }
                /// <summary>
                /// Same lower run as Vol5, but the upper run stops at byte 40 (160000), so there
                /// are 101 entries. buildRefVolTable2 halves the entry at the current position
                /// here, so the 120000 default gives DDRRef2 a midpoint of 60000.
                /// </summary>
                void buildVolTable6()
                {
                    for (int i = 188; i >= 129; i--)
                    {
                        vt.Vol6ToSMBVal.Add(i);
                        vt.Vol6.Add(60000 + Math.Abs(((i - 188) * (60000 - 1000)) / (129 - 188)));
                    }
                    for (int i = 0; i <= 40; ++i)
                    {
                        vt.Vol6ToSMBVal.Add(i);
                        vt.Vol6.Add(120000 + Math.Abs((i * (120000 - 160000)) / (40)));
                    }
                }

                /// <summary>
                /// Each offset table pairs byte i with value i * 100 for i from 0 to 990 (991
                /// entries, 0 to 99000), so position, byte and value / 100 are all equal. The six
                /// builders differ only in the lists they fill.
                /// </summary>
                void buildVolOffsetTable1()
                {
                    for (int i = 0; i <= 990; ++i)
                    {
                        vt.VolOffset1ToSMBVal.Add(i);
                        vt.VolOffset1.Add((i * 100));
                    }
                }
                void buildVolOffsetTable2()
                {
                    for (int i = 0; i <= 990; ++i)
                    {
                        vt.VolOffset2ToSMBVal.Add(i);
                        vt.VolOffset2.Add((i * 100));
                    }
                }
                void buildVolOffsetTable3()
                {
                    for (int i = 0; i <= 990; ++i)
                    {
                        vt.VolOffset3ToSMBVal.Add(i);
                        vt.VolOffset3.Add((i * 100));
                    }
                }
                void buildVolOffsetTable4()
                {
                    for (int i = 0; i <= 990; ++i)
                    {
                        vt.VolOffset4ToSMBVal.Add(i);
                        vt.VolOffset4.Add((i * 100));
                    }
                }
                void buildVolOffsetTable5()
                {
                    for (int i = 0; i <= 990; ++i)
                    {
                        vt.VolOffset5ToSMBVal.Add(i);
                        vt.VolOffset5.Add((i * 100));
                    }
                }
                void buildVolOffsetTable6()
                {
                    for (int i = 0; i <= 990; ++i)
                    {
                        vt.VolOffset6ToSMBVal.Add(i);
                        vt.VolOffset6.Add((i * 100));
                    }
                }

                // Build each tables
                void buildTable(int Vol)
                {
                    // Fills the tables for one SYSTEMINFOR item. Ratio tables are filled only
                    // while still empty, so a repeat call adds nothing. The voltage and offset
                    // builders append without clearing (buildRefVolTable2 clears first), so
                    // running one of them twice duplicates its list. FSB is passed to
                    // CPU.BuildFSBTable on every call.
                    SYSTEMINFOR index = (SYSTEMINFOR)Vol;
                    switch (index)
                    {
                        // CPU/NB Mutlipler/Ring Ratio, Vol1 ~ Vol6, DDRRefVol1 ~ Vol4, FSB and many more..
                        // Build specific tables, then put into vt
                        case SYSTEMINFOR.GFXMOD: { // GFXMOD
                                if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                            }
                            break;
                        case SYSTEMINFOR.RINGMOD: { // RINGMOD
                                if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                            }
                            break;
                        case SYSTEMINFOR.CPURATIO: { // CPURATIO
                                if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                            }
                            break;
                        case SYSTEMINFOR.FSB: {  // FSB
                                CPU.BuildFSBTable(ref vt.FSB);
                            }
                            break;
                        case SYSTEMINFOR.cCorVol: {
                                // Voltage tables are built only for items that SystemInfor names.
                                // An item answered with "" keeps an empty table, and later lookups
                                // in it find nothing.
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol)) != "") buildVolTable1();
                            }
                            break;
                        case SYSTEMINFOR.cCorVol2: {
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol2)) != "") buildVolTable2();
                            }
                            break;
                        case SYSTEMINFOR.cCorVol3: {
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol3)) != "") buildVolTable3();
                            }
                            break;
                        case SYSTEMINFOR.cCorVol4: {
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol4)) != "") buildVolTable4();
                            }
                            break;
                        case SYSTEMINFOR.cCorVol5: {
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol5)) != "") buildVolTable5();
                            }
                            break;
                        case SYSTEMINFOR.cCorVol6: {
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol6)) != "") buildVolTable6();
                            }
                            break;

                        case SYSTEMINFOR.cRefVol: {
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol)) != "") buildRefVolTable();
                            }
                            break;
                        case SYSTEMINFOR.cRefVol2: {
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol2)) != "") buildRefVolTable2();
                            }
                            break;
                        case SYSTEMINFOR.cRefVol3: {
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol3)) != "") buildRefVolTable3();
                            }
                            break;
                        case SYSTEMINFOR.cRefVol4: {
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol4)) != "") buildRefVolTable4();
                            }
                            break;
                        case SYSTEMINFOR.cRefVol5: {
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol5)) != "") buildRefVolTable5();
                            }
                            break;
                        case SYSTEMINFOR.cRefVol6: {
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol6)) != "") buildRefVolTable6();
                            }
                            break;
                        case SYSTEMINFOR.cRefVol7: {
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol7)) != "") buildRefVolTable7();
                            }
                            break;
                        case SYSTEMINFOR.cRefVol8: {
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol8)) != "") buildRefVolTable8();
                            }
                            break;

                        case SYSTEMINFOR.cVolOffset1: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset1)) != "") buildVolOffsetTable1();
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset2: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset2)) != "") buildVolOffsetTable2();
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset3: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset3)) != "") buildVolOffsetTable3();
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset4: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset4)) != "") buildVolOffsetTable4();
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset5: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset5)) != "") buildVolOffsetTable5();
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset6: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset6)) != "") buildVolOffsetTable6();
                            }
                            break;
                        case SYSTEMINFOR.tCpu_fan: {
                                // Fan thresholds are text, "100 rpm" to "5000 rpm" in steps of
                                // 100, appended to csFanThreshold.
                                for (int i = 1; i <= 50; i++)
                                {
                                    string str = (i * 100) + " rpm";
                                    csFanThreshold.Add(str);
                                }
                            }
                            break;
                        // Both fan-status items append the same four percentages to csFanCtl, so
                        // when buildTable runs for both, the list holds them twice.
                        case SYSTEMINFOR.tHWCpu_fan_Statu: case SYSTEMINFOR.tHWSys_fan_Statu:
                            {
                                csFanCtl.Add("100");
                                csFanCtl.Add("75");
                                csFanCtl.Add("50");
                                csFanCtl.Add("25");
                            }
                            break;
                        case SYSTEMINFOR.GTRATIO: break;
                        case SYSTEMINFOR.CPUtemp: break;
                        case SYSTEMINFOR.cDDRVREF: break;
                        case SYSTEMINFOR.TEST: break;
                        case SYSTEMINFOR.ProgramVersion: break;
                    }
                }

                /// <summary>
                /// Bytes 254 (0xFE) down to 129 give 124000 + (254 - i) * 1000, which is 124000 to
                /// 249000; bytes 0 to 127 then give 250000 + i * 1000, which is 250000 to 377000;
                /// 254 entries. Byte 128 is absent, matching getVol's 128-to-0 mapping.
                /// </summary>
                void buildRefVolTable()
                {
                    for (int i = 0xFE; i >= 129; i--)
                    {
                        vt.DDRRefToSMBVal.Add(i);
                        vt.DDRRef.Add(124000 + Math.Abs(((i - 254) * (124000 - 249000)) / (129 - 254)));
                    }
                    for (int i = 0; i <= 127; ++i)
                    {
                        vt.DDRRefToSMBVal.Add(i);
                        vt.DDRRef.Add(250000 + Math.Abs(((i * (250000 - 377000)) / 127)));
                    }
                }
                /// <summary>
                /// Derives DDRRef2 from the present VccIO setting, using half of the Vol6 value at
                /// the current position as the midpoint. The first run covers 12000 up to the
                /// midpoint minus 500, in steps of 500, on bytes counting down to 1. The second
                /// runs from the midpoint to 123500 on bytes from 128 up. Both lists are cleared
                /// first, so calling it again replaces the table instead of extending it.
                /// </summary>
                void buildRefVolTable2()
                {
                    int iVccio = 0;
                    getVol((int)SYSTEMINFOR.cCorVol6, ref iVccio, true);
                    // If the current VccIO position is not found, 60000 is used as the midpoint.
                    // Example: VccIO at 120000 gives vIOut 60000, midl 59500 and maxa 60000.
                    Int64 vIOut = (iVccio >= 0) ? vt.Vol6[iVccio]/2 : 60000;
                    Int64 min = 1, midl = vIOut-500;
                    Int64 mid = 128, maxa = vIOut;
                    vt.DDRRef2ToSMBVal.Clear();
                    vt.DDRRef2.Clear();
                    // Number of first-run entries: (59500 - 12000) / 500 + 1 = 96 in the example,
                    // so bytes run 96 down to 1 and values 12000 to 59500. Bytes above 127 are
                    // capped at 127.
                    Int64 step = ((midl - 12000) / 500) + 1;

                    for (long i = step; i >= min; i--)
                    {
                        vt.DDRRef2ToSMBVal.Add((i > 127) ? 127 : (int)i);
                        vt.DDRRef2.Add(12000 + Math.Abs((i - step) * (midl - 12000) / (min-step)));
                    }
                    // Top of the second run: (123500 - 60000) / 500 + 128 = 255 in the example, so
                    // i runs 128 to 255 with values 60000 to 123500. i = 255 is capped to byte
                    // 254, so two entries share that byte, and getVol's IndexOf finds the first of
                    // them.
                    step = ((123500 - maxa) / 500) + mid;
                    for (long i = mid; i <= step; i++)
                    {
                        vt.DDRRef2ToSMBVal.Add((i > 254) ? 254 : (int)i);
                        vt.DDRRef2.Add(maxa + Math.Abs((i - mid) * (123500 - maxa) / (step - mid)));
                    }
                }
                /// <summary>
                /// Fixed form of the same layout: bytes 96 down to 1 give 12000 to 59500 and bytes
                /// 128 to 255 give 60000 to 123500, 500 per byte, 224 entries, filling DDRRef3 and
                /// its bytes.
                /// </summary>
                void buildRefVolTable3()
                {
                    for (int i = 96; i >= 1; i--)
                    {
                        vt.DDRRef3ToSMBVal.Add(i);
                        vt.DDRRef3.Add(12000 + Math.Abs(((i - 96) * (12000 - 59500)) / (1 - 96)));
                    }
                    for (int i = 128; i <= 255; ++i)
                    {
                        vt.DDRRef3ToSMBVal.Add(i);
                        vt.DDRRef3.Add(60000 + Math.Abs(((i - 128) * (60000 - 123500)) / (255 - 128)));
                    }
                }
                /// <summary>
                /// Same shape as Vol4: bytes 168 down to 129 give 60000 to 99000, and bytes 0 to
                /// 100 give 100000 to 200000.
                /// </summary>
                void buildRefVolTable4()
                {
                    for (int i = 168; i >= 129; i--)
                    {
                        vt.DDRRef4ToSMBVal.Add(i);
                        vt.DDRRef4.Add(60000 + Math.Abs(((i - 168) * (60000 - 21000)) / (129 - 168)));
                    }
                    for (int i = 0; i <= 100; ++i)
                    {
                        vt.DDRRef4ToSMBVal.Add(i);
                        vt.DDRRef4.Add(100000 + Math.Abs((i * (100000 - 200000)) / (100)));
                    }
                }
                /// <summary>
                /// Same list as Vol1, -1 followed by 60000 to 155000 in steps of 500, 192 entries,
                /// with the same exact-equality stop.
                /// </summary>
                void buildRefVolTable5()
                {
                    Int64 Vol_min = 60000;
                    Int64 Vol_Max = 155000;

                    Int64 val = 0;
                    int step_val = 0;

                    vt.DDRRef5.Add(-1);
                    do
                    {
                        val = Vol_min + 500 * step_val;
                        vt.DDRRef5.Add(val);
                        ++step_val;
                    } while (val != Vol_Max);
                }
                /// <summary>
                /// Same shape as Vol4 and DDRRef4, in DDRRef6's lists.
                /// </summary>
                void buildRefVolTable6()
                {
                    for (int i = 168; i >= 129; i--)
                    {
                        vt.DDRRef6ToSMBVal.Add(i);
                        vt.DDRRef6.Add(60000 + Math.Abs(((i - 168) * (60000 - 21000)) / (129 - 168)));
                    }
                    for (int i = 0; i <= 100; ++i)
                    {
                        vt.DDRRef6ToSMBVal.Add(i);
                        vt.DDRRef6.Add(100000 + Math.Abs((i * (100000 - 200000)) / (100)));
                    }
                }
                /// <summary>
                /// Picks one of two layouts from three GPP_G pins read once at build time. Only
                /// G_21 set with G_22 and G_23 clear selects the split layout; every other
                /// combination gives the single run. A later pin change does not rebuild the table.
                /// </summary>
                void buildRefVolTable7()
                {
                    bool bP10 = Class_PELRAVELCommService.GetIntelGPIO(Class_PELRAVELCommService.GPP_G.G_21);
                    bool bP11 = Class_PELRAVELCommService.GetIntelGPIO(Class_PELRAVELCommService.GPP_G.G_22);
                    bool bP12 = Class_PELRAVELCommService.GetIntelGPIO(Class_PELRAVELCommService.GPP_G.G_23);
                    if (bP10 && !bP11 && !bP12)
                    {
                        // Split layout: bytes 5 down to 1 give 100000 to 104000, then bytes 128 to
                        // 223 give 105000 to 200000, 1000 per byte, 101 entries. Byte 3 gives
                        // 100000 + |(3 - 5) * 4000 / (1 - 5)| = 102000 at position 2.
                        Int64 iMin = 5, iMiddle = 1, iVolMinLow = 100000, iVolMiddle = 104000, iMax = 128, iEnd = 223, iVolMaxHigh = 105000, iVolEnd = 200000;
                        Int64 step = iMin;
                        for (Int64 i = step; i >= iMiddle; i--)
                        {
                            vt.DDRRef7ToSMBVal.Add((int)i);
                            vt.DDRRef7.Add(iVolMinLow + Math.Abs(((i-iMin) * (iVolMiddle - iVolMinLow) / (iMiddle - iMin))));
                        }
                        step = iVolMaxHigh;
                        for (Int64 i = iMax; i <= iEnd; i++)
                        {
                            vt.DDRRef7ToSMBVal.Add((int)i);
                            vt.DDRRef7.Add(step + Math.Abs((i - iMax) * (iVolEnd - step) / (iEnd - iMax)));
                        }
                    }
                    else
                    {
                        // Single run: bytes 128 to 228 give 100000 to 200000, 1000 per byte, 101
                        // entries, so byte 0x80 is position 0.
                        Int64 iMax = 128, iEnd = 228, iVolMaxHigh = 100000, iVolEnd = 200000;

                        Int64 step = iVolMaxHigh;
                        for (Int64 i = iMax; i <= iEnd; i++)
                        {
                            vt.DDRRef7ToSMBVal.Add((int)i);
                            vt.DDRRef7.Add(step + Math.Abs((i - iMax) * (iVolEnd - step) / (iEnd - iMax)));
                        }
                    }
                }
                /// <summary>
                /// Same shape as Vol4, in DDRRef8's lists.
                /// </summary>
                void buildRefVolTable8()
                {
                    for (int i = 168; i >= 129; i--)
                    {
                        vt.DDRRef8ToSMBVal.Add(i);
                        vt.DDRRef8.Add(60000 + Math.Abs(((i - 168) * (60000 - 21000)) / (129 - 168)));
                    }
                    for (int i = 0; i <= 100; ++i)
                    {
                        vt.DDRRef8ToSMBVal.Add(i);
                        vt.DDRRef8.Add(100000 + Math.Abs((i * (100000 - 200000)) / (100)));
                    }
                }

                // Set specific item by SYSTEMINFOR id
                public override void setVol(int Vol, int pos)
                {
                    // Applies table position pos to item Vol. SMBus items write the byte at pos in
                    // the byte list, sending 0x80 (or 128 for cRefVol) as 0, the reverse of
                    // getVol's read mapping. The core and REFVOL5 items pass the table value
                    // itself. pos is used as an index without checks, and items that SystemInfor
                    // leaves empty write nothing, apart from the GPIO call in the first three
                    // reference cases.
                    switch ((SYSTEMINFOR)Vol)
                    {
                        case SYSTEMINFOR.RINGMOD: {
                                //set ring ratio
                                if ((SystemInfor((int)SYSTEMINFOR.RINGMOD)) != "")
                                    setRingMutilper(vt.RingRatio[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cCorVol: {
                                //set cpu core voltage offset
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol)) != "")
                                {
                                    if (bSupportISL)
                                    {
                                        isl95858.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], 0);
                                    }
                                    else
                                    {
                                        // Without isl95858 the core value goes to both setVol1 and
                                        // setRingVol. The INI flag is then set, so getVol reads
                                        // this item back through getVCoreOffset instead of the
                                        // BIOS value.
                                        setVol1((int)vt.Vol1[pos]);
                                        setRingVol((int)vt.Vol1[pos]);
                                        read_INI.IniWriteValue("VOL", "CPU", "on");
                                    }
                                }
                            }
                            break;
                        // Reverse of getVol's 0-to-0x80 read: 0x80, position 45 in Vol2, is
                        // written as 0.
                        case SYSTEMINFOR.cCorVol2: {
                                //set cpu ksvd  offset
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol2)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos] == 0x80) ? 0 : vt.Vol2ToSMBVal[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cCorVol3: {
                                //set cpu vddq offset
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol3)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : vt.Vol3ToSMBVal[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cCorVol4: {
                                //set cpu PLL offset
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol4)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : vt.Vol4ToSMBVal[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cCorVol5: {
                                //set cpu sa voltage
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol5)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : vt.Vol5ToSMBVal[pos]);
                            }
                            break;
                        // cpu dram correction mechanism
                        case SYSTEMINFOR.cCorVol6: {
                                //set cpu DRAM VccIO offset
                                if ((SystemInfor((int)SYSTEMINFOR.cCorVol6)) != "")
                                {
                                    // Reads the current position first, then moves toward pos by
                                    // at most five positions per write, sending every step's byte,
                                    // and stops once the write at pos is done. From 60 to 72 it
                                    // writes positions 65, 70 and 72; from 72 to 60 it writes 67,
                                    // 62 and 60; when already at pos, a single write repeats it.
                                    int iPos = 0;
                                    getVol((int)SYSTEMINFOR.cCorVol6, ref iPos, true);
                                    sbyte iTime = 5;
                                    if (pos >= iPos)
                                    {
                                        for (; ; )
                                        {
                                            // Caps each step so the last write lands exactly on
                                            // pos instead of overshooting it.
                                            iPos = ((pos > (iPos + iTime)) ? (iPos + iTime) : pos);
                                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[iPos] == 0x80) ? 0 : vt.Vol6ToSMBVal[iPos]);
                                            if (pos == iPos)
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        for (; ; )
                                        {
                                            iPos = ((pos < (iPos - iTime)) ? (iPos - iTime) : pos);
                                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[iPos] == 0x80) ? 0 : vt.Vol6ToSMBVal[iPos]);
                                            if (pos == iPos)
                                                break;
                                        }
                                    }
                                }
                            }
                            break;
                        // The GPIO output call runs before the SystemInfor check and regardless of
                        // its result, here and in the next two cases. A byte of 128 is sent as 0.
                        case SYSTEMINFOR.cRefVol: {
                                //set cpu Vref1
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol2: {
                                //set cpu Vref2
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol2)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol3: {
                                //set cpu Vref3
                                Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol3)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol4: {
                                //set cpu Vref4
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol4)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol5: {
                                //set cpu Vref5
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol5)) != "")
                                {
                                    // Same isl95858-or-BIOS split as the core item; the BIOS path
                                    // sets the "GPU" flag that getVol checks.
                                    if(bSupportISL)
                                        isl95858.setVolReg((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], 1);
                                    else
                                    {
                                        setGTVol((int)vt.DDRRef5[pos]);
                                        read_INI.IniWriteValue("VOL", "GPU", "on");
                                    }
                                }
                            }
                            break;
                        case SYSTEMINFOR.cRefVol6: {
                                //set cpu Vref6
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol6)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol7: {
                                //set cpu Vref7
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol7)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cRefVol8: {
                                //set cpu Vref8
                                if ((SystemInfor((int)SYSTEMINFOR.cRefVol8)) != "")
                                    Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                            }
                            break;
                        // Offsets send the table value (position * 100) to setVolOffset with the
                        // selector pairing getVol reads from: 0, 2, 1, 3, 4 and 5 for items 1 to
                        // 6.
                        case SYSTEMINFOR.cVolOffset1: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset1)) != "")
                                    setVolOffset(0, (int)vt.VolOffset1[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset2: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset2)) != "")
                                    setVolOffset(2, (int)vt.VolOffset2[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset3: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset3)) != "")
                                    setVolOffset(1, (int)vt.VolOffset3[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset4: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset4)) != "")
                                    setVolOffset(3, (int)vt.VolOffset4[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset5: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset5)) != "")
                                    setVolOffset(4, (int)vt.VolOffset5[pos]);
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset6: {
                                if ((SystemInfor((int)SYSTEMINFOR.cVolOffset6)) != "")
                                    setVolOffset(5, (int)vt.VolOffset6[pos]);
                            }
                            break;
                    }
                }
                /// <summary>
                /// Returns a label or flag for each item, and "" for items this board does not
                /// offer; buildTable, getVol and setVol treat "" as a reason to skip hardware
                /// access. Core voltage, GT voltage and PCHS depend on sMB containing "Z1". RINGMOD
                /// depends on the mailbox lock and the ratio table, the two BIOS flags depend on
                /// live register bits, and the remaining items return fixed strings.
                /// </summary>
                public override string SystemInfor(int info, int index = 0) {
                    string sResult = "";
                    byte Register;
                    switch ((SYSTEMINFOR)info)
                    {
                        case SYSTEMINFOR.INTEL: {
                                sResult = "Intel";
                            }
                            break;
                        case SYSTEMINFOR.HM: {
                                sResult = sMB;
                            }
                            break;
                        case SYSTEMINFOR.OC_VENDOR: {
                                sResult = "Intel";
                            }
                            break;
                        case SYSTEMINFOR.OC: {
                                sResult = sMB;
                            }
                            break;
                        case SYSTEMINFOR.GA_VENDOR: {
                                sResult = "Nuvoton";
                            }
                            break;
                        case SYSTEMINFOR.GA: {
                                sResult = "NCT5563D";
                            }
                            break;
                        case SYSTEMINFOR.RINGMOD: {
                                // Empty while CPU.LockMailBox() is true. Otherwise it is "Ring
                                // Ratio" only when the last Multiplier entry equals 83, which
                                // needs a non-empty Multiplier table.
                                sResult = (CPU.LockMailBox()) ? "" : (vt.Multiplier[vt.Multiplier.Count-1].Equals(83f)) ? "Ring Ratio" : "";
                            }
                            break;
                        case SYSTEMINFOR.CPURATIO: {
                                sResult = "CPU Ratio";
                            }
                            break;
                        case SYSTEMINFOR.GTRATIO: {
                                sResult = "1";
                            }
                            break;
                        case SYSTEMINFOR.CPUtemp: {
                                sResult = "1";
                            }
                            break;
                        case SYSTEMINFOR.FSB: {
                            }
                            break;
                        case SYSTEMINFOR.tHW_Cpu_temp: {
                                sResult = "1";
                            }
                            break;
                        case SYSTEMINFOR.tHW_Sys_temp: {
                                sResult = "1";
                            }
                            break;
                        case SYSTEMINFOR.cCorVol: {
                                // Core voltage, GT voltage and PCHS are offered only when sMB
                                // contains "Z1". For any other board string their tables stay
                                // empty and getVol returns the cached fields.
                                sResult = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                            }
                            break;
                        case SYSTEMINFOR.cCorVol2: {
                            }
                            break;
                        case SYSTEMINFOR.cCorVol3: {
                            }
                            break;
                        case SYSTEMINFOR.cCorVol4: {
                            }
                            break;
                        case SYSTEMINFOR.cCorVol5: {
                            }
                            break;
                        case SYSTEMINFOR.cCorVol6: {
                                // Always non-empty, so the Vol6 table is built and its read and
                                // stepped-write paths in getVol and setVol are live.
                                sResult = "DRAM voltage";
                            }
                            break;
                        case SYSTEMINFOR.cDDRVREF: {
                                sResult = "DDR VREF";
                            }
                            break;
                        case SYSTEMINFOR.cRefVol: {
                            }
                            break;
                        case SYSTEMINFOR.cRefVol2: {
                            }
                            break;
                        case SYSTEMINFOR.cRefVol3: {
                            }
                            break;
                        case SYSTEMINFOR.cRefVol4: {
                            }
                            break;
                        case SYSTEMINFOR.cRefVol5: {
                                sResult = (sMB.Contains("Z1")) ? "GT voltage" : "";
                            }
                            break;
                        case SYSTEMINFOR.cRefVol6: {
                            }
                            break;
                        case SYSTEMINFOR.cRefVol7: {
                                // Always non-empty, so DDRRef7 is built from the GPIO-selected
                                // layout.
                                sResult = "PCH voltage";
                            }
                            break;
                        case SYSTEMINFOR.cRefVol8: {
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset1: {
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset2: {
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset3: {
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset4: {
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset5: {
                            }
                            break;
                        case SYSTEMINFOR.cVolOffset6: {
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol1: {
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol2: {
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol3: {
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol4: {
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol5: {
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol6: {
                            }
                            break;
                        case SYSTEMINFOR.tHW_Vol7: {
                            }
                            break;
                        case SYSTEMINFOR.tCpu_fan: {
                            }
                            break;
                        case SYSTEMINFOR.tHWCpu_fan_Statu: {
                                sResult = "CPU fan 1";
                            }
                            break;
                        case SYSTEMINFOR.tHWSys_fan_Statu: {
                            }
                            break;
                        case SYSTEMINFOR.tSys_fan: {
                                sResult = "SYS fan 1";
                            }
                            break;
                        case SYSTEMINFOR.tSys_fan1: {
                            }
                            break;
                        case SYSTEMINFOR.tSys_fan2: {
                            }
                            break;
                        case SYSTEMINFOR.tSys_fan3: {
                            }
                            break;
                        case SYSTEMINFOR.cthermalRoot: {
                                sResult = "1";
                            }
                            break;
                        case SYSTEMINFOR.PCHS: {
                                sResult = (sMB.Contains("Z1")) ? "1" : "";
                            }
                            break;
                        case SYSTEMINFOR.OC_PROFILE: {
                                sResult = "1";
                            }
                            break;

                        case SYSTEMINFOR.tHWTemp_Cpu: {
                                sResult = "CPU";
                            }
                            break;
                        case SYSTEMINFOR.tHWTemp_Sys1: {
                                sResult = "System";
                            }
                            break;
                        case SYSTEMINFOR.tHWTemp_Sys2: {
                                sResult = "";
                            }
                            break;

                        case SYSTEMINFOR.tRealtek:
                            {
                                sResult = "Realtek";
                            }
                            break;
                        case SYSTEMINFOR.tRealtekWifi:
                            {
                                sResult = "Realtek";
                            }
                            break;
                        case SYSTEMINFOR.tBIOS_NEW: {
                                Register = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                                // Tests bit 7 of the returned byte: 0x80 and above give "1", lower
                                // values give "".
                                sResult = (Register >> 7) == 1 ? "1" : "";
                            }
                            break;
                        case SYSTEMINFOR.nReset_CMOS: {
                                Register = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                                // Keeps only bit 6, so 0xC5 becomes 0x40 and yields "1", while
                                // 0x85 becomes 0 and yields "".
                                Register &= 0x40;
                                sResult = (Register >> 6) == 1 ? "1" : "";
                            }
                            break;
                    }
                    return sResult;
                }
            };
        };
    };
}
