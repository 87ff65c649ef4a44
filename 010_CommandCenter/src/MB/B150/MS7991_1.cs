/*
 * Holds board-specific voltage, ratio and fan-list logic for one Mainboard subclass. It builds
 * lists of selectable values, reads live settings back as positions in those lists, writes the
 * entry at a chosen position to hardware, and flags positions at or past VOLTAGE_THRESHOLD limits.
 * Every adjustable item is keyed by a BIOS_FUNCTION value. buildTable fills the lists, getVol and
 * getVolDefault turn live or default settings into positions, and setVol sends an entry out
 * through SMBus bytes, isl95858 registers, BIOS-service setters or CPU helpers. SystemInfor acts
 * as the gate: most items are read, written or built only when it returns a non-empty label.
 * Voltages are whole numbers where 100000 is 1 V, and SMBus-backed items keep a register-byte list
 * aligned position by position with their voltage list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Class;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// The m_ fields it writes act as a cache: getVol stores each value it reads there and, when
    /// called without bHWAction, returns the stored value unchanged.
    /// </summary>
    internal class MS7991_1 : Mainboard
    {
        /// <summary>
        /// Setup runs in a fixed order: the config file is opened first, the ISL probe runs next,
        /// and the table-building loop runs last, so read_INI and bSupportISL are set before any
        /// table work starts.
        /// </summary>
        public MS7991_1()
        {
            // The config file keeps the "VOL" section keys "CPU" and "GPU", which setVol sets to
            // "on" and getVol checks; the path is joined by plain concatenation, so strWindir has
            // to end with a path separator.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Probed once; the result fixes for the object's lifetime whether core and GT voltages
            // go through isl95858 registers at VOL1_SLV or through the BIOS query, offset getters
            // and setVol1/setGTVol path.
            bSupportISL = isl95858.CheckSupport((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);

            int index = 0;
            // Runs buildTable for each value from 0 through 27 on thread-pool threads in no set
            // order, and the constructor returns only after every call has finished, so no build
            // may rely on another having run first.
            Parallel.For(index, 28, (i) =>
            {
                // Logs the loop index cast to SYSTEMINFOR before the matching buildTable call;
                // because the loop is parallel, these log lines can appear in any order.
                Class_LogMessage.WriteLog(string.Format(@"Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Reads the current setting of one BIOS_FUNCTION item and returns it divided by 100000,
        /// which turns list units into volts (120000 becomes 1.2). pos1 receives the item's
        /// position in its list, or -1 when the value read is not in it. Hardware is touched only
        /// when bHWAction is true and SystemInfor gives the item a non-empty label; otherwise the
        /// cached m_ field is returned and pos1 stays 0. A Vol without a case returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0;
            byte getSMB = 0;
            List<string> ret = new List<string>();
            string ocValue = "";
            // ret and flag are passed by ref to the BIOS query; flag starts false so a query that
            // sets nothing counts as no answer.
            bool flag = false;

            // Reset so that a call which skips the hardware read reports position 0 rather than
            // whatever the caller passed in.
            pos1 = 0;

            switch (Vol)
            {
                case (int)BIOS_FUNCTION.RING_RATIO:
                    // SystemInfor labels RING_RATIO only when the CPU mailbox is not locked and
                    // the last multiplier entry is 83.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        float value = getRingsetMutilper(true);
                        // A ring multiplier of 0 or 83 is looked up as -1 instead of as itself.
                        value = value == 0 || value == 83 ? -1 : value;
                        pos1 = vt.RingRatio.IndexOf(value);
                    }
                    // The ring case returns its list position, not a voltage, so after the final
                    // division a position of 40 comes back as 0.0004; callers wanting the position
                    // read pos1.
                    result = pos1;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL1) != "")
                    {
                        // On the ISL path the register value is used as is and must match an entry
                        // exactly; a value between steps gives pos1 = -1 while m_Vol1 still keeps
                        // the raw reading.
                        if (bSupportISL)
                        { 
                            m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        { 
                            // The BIOS setting is consulted only until setVol has written "on"
                            // under VOL/CPU; after that getVCoreOffset is used directly.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // Asks the BIOS data service for the "CPU Core Voltage " item of
                                // the "Overclocking" page; flag tells whether a value came back,
                                // and ocValue holds its text.
                                ocValue = Class_MSIBIOSDataService.GetBIOSC(ref ret, "CPU Core Voltage ", "Overclocking", ref flag, "false", "", 1);
                                if (flag)
                                {
                                    try
                                    {
                                        // A positive BIOS number is scaled by 100 into list units:
                                        // "1200" gives 1200 * 100 = 120000, or 1.2 V. Zero, a
                                        // negative number, or text that makes StringToInt throw
                                        // all fall back to getVCoreOffset.
                                        int getVal = (int)Class_LogMessage.StringToInt(ocValue);//For BIOS issue
                                        m_Vol1 = getVal > 0 ? getVal * 100 : getVCoreOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        // Any exception from parsing, whatever its type, falls
                                        // back to getVCoreOffset without being logged.
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                            // Snaps the value onto the list: the entry GetVoltageDiscount ranks
                            // lowest against m_Vol1 is chosen and its position found. First throws
                            // when vt.Vol1 is empty, so the list has to be built before this
                            // branch runs. An exact 120000 sits at position 121, since entry 0 is
                            // -1 and entries then rise by 500 from 60000.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // Replaces m_Vol1 with the snapped entry so the cached value and pos1
                            // describe the same list row.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    // Without bHWAction this returns whatever m_Vol1 last held.
                    result = m_Vol1;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL2) != "")
                    {
                        // Reads one byte at port VOL2_PORT of device VOL2_SLV; VOL2 and VOL3 share
                        // that device value and differ only in port.
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // The device reports 0 where the list stores 128; this rewrite mirrors
                        // setVol, which sends 128 as 0. A raw 0 therefore lands on position 50,
                        // the 110000 entry.
                        if (getSMB == 0) getSMB = (byte)128;
                        // IndexOf returns -1 for a byte the list lacks; the bounds check then
                        // leaves m_Vol2 at its previous value while pos1 reports -1.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL3) != "")
                    {
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Here the mapping runs the other way: a raw 128, which is not in this
                        // list, becomes 0, position 35, the 95000 entry.
                        if (getSMB == 128) getSMB = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL4) != "")
                    {
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // A raw 128 is treated as 0, which is position 40, the 100000 entry.
                        if (getSMB == 128) getSMB = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL5) != "")
                    {
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // A raw 128 is treated as 0, which is position 60, the 120000 entry.
                        if (getSMB == 128) getSMB = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL6) != "")
                    {
                        // The DRAM reading maps raw 0 to 128, position 60, the 120000 entry;
                        // setVol and buildRefVolTable2 also call this case to learn the live DRAM
                        // position.
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (getSMB == 0) getSMB = (byte)128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_REFVOL1) != "")
                    {
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // A raw 128, absent from this list, becomes 0, position 126, the 250000
                        // entry.
                        if (getSMB == 128) getSMB = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_REFVOL2) != "")
                    {
                        // REFVOL2 looks in DDRRef2, whose contents depend on the DRAM voltage when
                        // buildRefVolTable2 last ran, so the same byte can map to a different
                        // voltage after a rebuild.
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (getSMB == 0) getSMB = (byte)128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_REFVOL3) != "")
                    {
                        // REFVOL3 reads its own port but looks the byte up in the DDRRef2 lists
                        // shared with REFVOL2, and setVol writes it from the same lists.
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (getSMB == 0) getSMB = (byte)128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_REFVOL4) != "")
                    {
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // A raw 128 becomes 0, position 40, the 100000 entry.
                        if (getSMB == 128) getSMB = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_REFVOL5) != "")
                    {
                        if (bSupportISL)
                        {                          
                            // Reads port VOL1_PORT + 1 on the VOL1 device, which equals
                            // REFVOL5_SLV and REFVOL5_PORT used by setVol, so read and write
                            // address the same register.
                            m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT+1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            // Same scheme as the core voltage, keyed by VOL/GPU and falling back
                            // to getGTOffset; once setVol has written "on" the BIOS query is
                            // skipped.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                // Queries "CPU GT Voltage " on the "Overclocking" page; a positive
                                // number is scaled by 100 as for the core voltage.
                                ocValue = Class_MSIBIOSDataService.GetBIOSC(ref ret, "CPU GT Voltage ", "Overclocking", ref flag, "false", "", 1);
                                if (flag)
                                {
                                    try
                                    {
                                        int getVal = (int)Class_LogMessage.StringToInt(ocValue);//For BIOS issue
                                        m_RefVol5 = getVal > 0 ? getVal * 100 : getGTOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                            }
                            else
                                m_RefVol5 = getGTOffset();

                            // Snaps to the entry GetVoltageDiscount ranks lowest in vt.DDRRef5,
                            // which has the same layout as vt.Vol1, so an exact 100000 lands on
                            // position 81.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    result = m_RefVol5;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_REFVOL6) != "")
                    {
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (getSMB == 128) getSMB = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_REFVOL7) != "")
                    {
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (getSMB == 0) getSMB = (byte)128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    result = m_RefVol7;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_REFVOL8) != "")
                    {
                        getSMB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (getSMB == 128) getSMB = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(getSMB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    result = m_RefVol8;
                    break;

                // The offset cases pass getVolOffset an index that does not follow the item
                // number: offsets 1, 2 and 3 use 0, 2 and 1, and offsets 4, 5 and 6 use 3, 4 and
                // 5; setVol uses the same pairs.
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET1) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        // Each offset list runs 0, 100, and so on up to 99000, so an offset of
                        // 2500 is position 25 and any value off that grid gives pos1 = -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);                      
                    }
                    result = m_VolOffset1;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;
                case (int)BIOS_FUNCTION.HW_MONITOR1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR1) != "")
                    {                     
                        // HW_MONITOR1 is read once with no retry, so a zero reading is returned as
                        // is.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.DeviceTypes.SIO1_VBAT); //GT
                    }
                    result = m_HWVol1 * 100f;
                    break;
                case (int)BIOS_FUNCTION.HW_MONITOR2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR2) != "")
                    {
                        // Retries while the reading is not positive: reads happen with retryCnt 0
                        // through 6, so at most seven reads, and the last one is kept even if it
                        // is still 0 or negative.
                        int retryCnt = 0;
                        do
                        {
                            // This reading is doubled before storing; HW_MONITOR5 is doubled as
                            // well, the other monitors are not.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.DeviceTypes.SIO1_VTRIP) * 2; //DIMM
                            if (retryCnt > 5) { break; }
                            retryCnt++;
                        } while (m_HWVol2 <= 0);
                    }
                    // Monitor values are multiplied by 100 here and divided by 100000 on return, a
                    // net division by 1000: a stored 1200 comes back as 1.2.
                    result = m_HWVol2 * 100f;
                    break;
                case (int)BIOS_FUNCTION.HW_MONITOR3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR3) != "")
                    {
                        int retryCnt = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.DeviceTypes.SIO1_AVCC); //CPU IO
                            if (retryCnt > 5) { break; }
                            retryCnt++;
                        } while (m_HWVol3 <= 0);
                    }
                    result = m_HWVol3 * 100f;
                    break;
                case (int)BIOS_FUNCTION.HW_MONITOR4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR4) != "")
                    {
                        int retryCnt = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.DeviceTypes.SIO1_2_5VDual); //CPU SA
                            if (retryCnt > 5) { break; }
                            retryCnt++;
                        } while (m_HWVol4 <= 0);
                    }
                    result = m_HWVol4 * 100f;
                    break;
                case (int)BIOS_FUNCTION.HW_MONITOR5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR5) != "")
                    {
                        int retryCnt = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.DeviceTypes.SIO1_VCoreIGP) * 2;
                            if (retryCnt > 5) { break; }
                            retryCnt++;
                        } while (m_HWVol5 <= 0);
                    }
                    result = m_HWVol5 * 100f;
                    break;
                case (int)BIOS_FUNCTION.HW_MONITOR6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR6) != "")
                    {
                        int retryCnt = 0;
                        do
                        {
                            // HW_MONITOR6 and HW_MONITOR7 read the same SIO1_AVCC source as
                            // HW_MONITOR3.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.DeviceTypes.SIO1_AVCC);
                            if (retryCnt > 5) { break; }
                            retryCnt++;
                        } while (m_HWVol6 <= 0);
                    }
                    result = m_HWVol6 * 100f;
                    break;
                case (int)BIOS_FUNCTION.HW_MONITOR7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR7) != "")
                    {
                        int retryCnt = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.DeviceTypes.SIO1_AVCC);
                            if (retryCnt > 5) { break; }
                            retryCnt++;
                        } while (m_HWVol7 <= 0);
                    }
                    result = m_HWVol7 * 100f;
                    break;
            }

            // Every case ends here, so a list value of 135000 returns 1.35.
            return result/100000;
        }

        /// <summary>
        /// Returns the list position of each item's default setting, or -1 for an item without a
        /// case or a default absent from its list. Nothing is written; only the ring, CPU ratio and
        /// GPU cases query hardware or helpers.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                case (int)BIOS_FUNCTION.RING_RATIO:
                    float value = 0;
                    value = getDefaultRingMutilper();
                    // The multiplier is truncated to a whole number before testing, so 83.0 and
                    // 0.4 count as 83 and 0, and both give position 0.
                    if ((int)value == 0 || (int)value == 83)
                    {
                        result = 0;   //對應到集合的Index0
                    }
                    else
                    {
                        // Other ratios are looked up after the same truncation, so 42.5 is looked
                        // up as 42.
                        result = vt.RingRatio.IndexOf((float)(int)value);
                    }
                    break;
                case (int)BIOS_FUNCTION.FLAG_CPU_RATIO:
                    int total = 0;
                    int val = 0;
                    // Only total is used; it is looked up in the multiplier list and val is
                    // discarded.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref total, ref val);
                    result = vt.Multiplier.IndexOf((float)total);
                    break;
                case (int)BIOS_FUNCTION.GPU_MAX_FREQUENCY:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_MAX_FREQUENCY) != "")
                    {
                        int val1 = 0;
                        // Reads a fixed memory address through readMemory and looks the value up
                        // in the GPU ratio list; an unmatched value yields -1.
                        val1 = Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(val1));
                    }
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL1:
                    // 120000 is used only when the first entry is non-negative; buildVolTable1
                    // puts -1 first, so with that list the default is -1 at position 0. Reading
                    // entry 0 throws if the list is empty.
                    long val2 = 120000;
                    if (vt.Vol1[0] < 0)
                        val2 = -1;
                    result = vt.Vol1.IndexOf(val2);
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL2:   //0x20
                    // The default is register byte 128, sent to the device as 0: position 50, the
                    // 110000 entry.
                    result = vt.Vol2ToSMBVal.IndexOf(0x80); //128
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL3:   //0x20
                    // Position 35, the 95000 entry.
                    result = vt.Vol3ToSMBVal.IndexOf(0x0);
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL4:   //0x2A
                    // Position 40, the 100000 entry.
                    result = vt.Vol4ToSMBVal.IndexOf(0x0); 
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL5:   //0x26
                    // Position 60, the 120000 entry.
                    result = vt.Vol5ToSMBVal.IndexOf(0x0); 
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL6:   //0x26
                    // Position 60, the 120000 entry.
                    result = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL1:   //0x28
                    // Position 126, the 250000 entry.
                    result = vt.DDRRefToSMBVal.IndexOf(0x0);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL2:
                case (int)BIOS_FUNCTION.CPU_REFVOL3:   //0x28
                    // Both items share DDRRef2; with DRAM at 120000, byte 128 sits at position 96,
                    // the 60000 entry, but the position moves when the list is rebuilt for another
                    // DRAM voltage.
                    result = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL4:   //0x2A
                    // Position 40, the 100000 entry.
                    result = vt.DDRRef4ToSMBVal.IndexOf(0x0); 
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL5:   //Vccgt
                    // As for CPU_VOL1: 100000 would be position 81, but the -1 that
                    // buildRefVolTable5 puts first makes the default position 0.
                    long value2 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        value2 = -1;
                    result = vt.DDRRef5.IndexOf((long)value2);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL6:   //0x2A
                    result = vt.DDRRef6ToSMBVal.IndexOf(0x0);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL7:   //0x26
                    // Position 40, the 100000 entry.
                    result = vt.DDRRef7ToSMBVal.IndexOf(0x80); 
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL8:   //0x20
                    result = vt.DDRRef8ToSMBVal.IndexOf(0x0);
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET1:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET2:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET3:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET4:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET5:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET6:
                    // All six offsets take the position of 0 in VolOffset2, which is 0 because
                    // that list starts at 0.
                    result = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Tells whether the entry at pos for item Vtype is at or above its upper threshold, or for
        /// FSB also below its lower one. pos must be a valid position in that list or the indexer
        /// throws; an unknown Vtype returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarn = false;
            switch (Vtype)
            {
                case (int)BIOS_FUNCTION.FSB_VALUE:
                    // FSB is the only item with a lower bound: entries outside 97 to 103 warn, the
                    // bounds themselves do not.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL1:
                    // 136000 is position 153 in vt.Vol1, so positions 153 and above warn.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL2:   //0x20
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL3:   //0x20
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL4:   //0x2A
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL5:   //0x26
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL6:   //0x26
                    // DRAM warns from 141000, position 81 (60 entries below 120000, then 21 steps
                    // of 1000).
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL1:   //0x28
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL2:
                case (int)BIOS_FUNCTION.CPU_REFVOL3:   //0x28
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL4:   //0x2A
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL5:   //Vccgt
                    // Uses the literal 136000, the same number as RefVol5_Upper.
                    if (vt.DDRRef5[pos] >= 136000)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL6:   //0x2A
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL7:   //0x26
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL8:   //0x20
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET1:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET2:
                    // Offsets 1 and 2 are judged on VolOffset2 against 5000, offset 3 on
                    // VolOffset3 against 10000, and offsets 4 to 6 on VolOffset4 against 20000.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET3:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarn = true;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET4:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET5:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET6:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarn = true;
                    break;
            }

            return bWarn;
        }

        /// <summary>
        /// Gives the range of positions ending at the threshold entry: minIndex is 0 for every item
        /// except FSB, and maxIndex is the position of the entry GetVoltageDiscount ranks lowest
        /// against the item's upper threshold. An unknown Vtype leaves both ref arguments
        /// untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)BIOS_FUNCTION.FSB_VALUE:
                    // Uses the positions of 97 and 103 in vt.FSB when present; otherwise the whole
                    // list, 0 to Count - 1.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL1:
                    string val = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int value = (int)Convert.ToDouble(val);
                    if (vt.Vol1.IndexOf(value) > -1)
                        maxIndex = vt.Vol1.IndexOf(value);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL2:   //0x20
                    // 121000 is in the SA list at position 61 (50 entries up to 109000, then
                    // 110000 at position 50).
                    string val1 = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    int value1 = (int)Convert.ToDouble(val1);
                    if (vt.Vol2.IndexOf(value1) > -1)
                        maxIndex = vt.Vol2.IndexOf(value1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL3:   //0x20
                    string val2 = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    int value2 = (int)Convert.ToDouble(val2);
                    if (vt.Vol3.IndexOf(value2) > -1)
                        maxIndex = vt.Vol3.IndexOf(value2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL4:   //0x2A
                    string val3 = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    int value3 = (int)Convert.ToDouble(val3);
                    if (vt.Vol4.IndexOf(value3) > -1)
                        maxIndex = vt.Vol4.IndexOf(value3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL5:   //0x26
                    string val4 = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    int value4 = (int)Convert.ToDouble(val4);
                    if (vt.Vol5.IndexOf(value4) > -1)
                        maxIndex = vt.Vol5.IndexOf(value4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL6:   //0x26
                    string val5 = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    int value5 = (int)Convert.ToDouble(val5);
                    if (vt.Vol6.IndexOf(value5) > -1)
                        maxIndex = vt.Vol6.IndexOf(value5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL1:   //0x28
                    string val6 = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    int value6 = (int)Convert.ToDouble(val6);
                    if (vt.DDRRef.IndexOf(value6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(value6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL2:
                case (int)BIOS_FUNCTION.CPU_REFVOL3:   //0x28
                    string val7 = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    int value7 = (int)Convert.ToDouble(val7);
                    if (vt.DDRRef2.IndexOf(value7) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(value7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL4:   //0x2A
                    string val8 = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    int value8 = (int)Convert.ToDouble(val8);
                    if (vt.DDRRef4.IndexOf(value8) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(value8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL5:   //Vccgt
                    string val9 = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    int value9 = (int)Convert.ToDouble(val9);
                    if (vt.DDRRef5.IndexOf(value9) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(value9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL6:   //0x2A
                    string val10 = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    int value10 = (int)Convert.ToDouble(val10);
                    if (vt.DDRRef6.IndexOf(value10) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(value10);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL7:   //0x26
                    string val11 = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    int value11 = (int)Convert.ToDouble(val11);
                    if (vt.DDRRef7.IndexOf(value11) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(value11);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL8:   //0x20
                    string val12 = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    int value12 = (int)Convert.ToDouble(val12);
                    if (vt.DDRRef8.IndexOf(value12) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(value12);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET1:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET2:
                    // Offsets 1 and 2 search VolOffset1 against VolOffset2_Upper; 5000 is position
                    // 50 in that list.
                    string val13 = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First().ToString();
                    int value13 = (int)Convert.ToDouble(val13);
                    // For offsets the fallback is the last position rather than 0, so a missing
                    // match leaves the whole list in range.
                    if (vt.VolOffset1.IndexOf(value13) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(value13);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET3:
                    string val14 = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    int value14 = (int)Convert.ToDouble(val14);
                    if (vt.VolOffset3.IndexOf(value14) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(value14);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET4:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET5:
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET6:
                    string val15 = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    int value15 = (int)Convert.ToDouble(val15);
                    if (vt.VolOffset4.IndexOf(value15) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(value15);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills the core voltage list with -1 followed by 60000 to 155000 in steps of 500, 192
        /// entries. The loop stops on equality, so end - start must stay a multiple of 500 or it
        /// will not end. Nothing is cleared first, so a second call appends a second copy.
        /// </summary>
        private void buildVolTable1()
        {
            long start = 60000;
            long end = 155000;
            long value = 0;
            int step = 0;
            vt.Vol1.Add(-1);
            do
            {
                value = start + 500 * step;
                vt.Vol1.Add(value);
                step++;
            } while (value != end);
        }

        /// <summary>
        /// Builds paired lists for the SA voltage, where position i holds a register byte in
        /// Vol2ToSMBVal and its voltage in Vol2. Bytes 50 down to 1 give 60000 to 109000 and bytes
        /// 128 to 218 give 110000 to 200000, 141 entries rising by 1000.
        /// </summary>
        private void buildVolTable2()
        {
            for (int smb = 50; smb >= 1; smb--)
            {
                vt.Vol2ToSMBVal.Add(smb);
                // The formula reduces to 60000 + (50 - smb) * 1000; with smb = 20 it gives 60000 +
                // 30000 = 90000. The long literal keeps the product in 64-bit arithmetic.
                vt.Vol2.Add(60000 + Math.Abs((smb - 50L) * 49000 / -49));
            }
            for (int smb = 128; smb <= 218; smb++)
            {
                vt.Vol2ToSMBVal.Add(smb);
                // Reduces to 110000 + (smb - 128) * 1000, so byte 150 is 132000.
                vt.Vol2.Add(110000 + Math.Abs((smb - 128L) * 90000 / 90));
            }
        }

        /// <summary>
        /// IO voltage list: bytes 163 down to 129 give 60000 to 94000 (35 entries), and bytes 0 to
        /// 105 give 95000 to 200000, 141 entries in all.
        /// </summary>
        private void buildVolTable3()
        {
            for (int smb = 163; smb >= 129; smb--)
            {
                vt.Vol3ToSMBVal.Add(smb);
                vt.Vol3.Add(60000 + Math.Abs((smb - 163L) * 34000 / -34));
            }
            for (int smb = 0; smb <= 105; smb++)
            {
                vt.Vol3ToSMBVal.Add(smb);
                vt.Vol3.Add(95000 + Math.Abs(smb * 105000L / 105));
            }
        }

        /// <summary>
        /// Bytes 168 down to 129 give 60000 to 99000 (40 entries), and bytes 0 to 100 give 100000
        /// to 200000; 141 entries rising by 1000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int smb = 168; smb >= 129; smb--)
            {
                vt.Vol4ToSMBVal.Add(smb);
                vt.Vol4.Add(60000 + Math.Abs((smb - 168L) * 39000 / -39));
            }
            for (int smb = 0; smb <= 100; smb++)
            {
                vt.Vol4ToSMBVal.Add(smb);
                vt.Vol4.Add(100000 + Math.Abs(smb * 100000L / 100));
            }
        }

        /// <summary>
        /// Bytes 188 down to 129 give 60000 to 119000 (60 entries), and bytes 0 to 30 give 120000
        /// to 150000; 91 entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int smb = 188; smb >= 129; smb--)
            {
                vt.Vol5ToSMBVal.Add(smb);
                vt.Vol5.Add(60000 + Math.Abs((smb - 188L) * 59000 / -59));
            }
            for (int smb = 0; smb <= 30; smb++)
            {
                vt.Vol5ToSMBVal.Add(smb);
                vt.Vol5.Add(120000 + Math.Abs(smb * 30000L / 30));
            }
        }

        /// <summary>
        /// DRAM voltage list: bytes 60 down to 1 give 60000 to 119000 (60 entries), and bytes 128
        /// to 168 give 120000 to 160000; 101 entries. buildRefVolTable2 and the ramp in setVol both
        /// depend on these positions.
        /// </summary>
        private void buildVolTable6()
        {
            for (int smb = 60; smb >= 1; smb--)
            {
                vt.Vol6ToSMBVal.Add(smb);
                vt.Vol6.Add(60000 + Math.Abs((smb - 60L) * 59000 / -59));
            }
            for (int smb = 128; smb <= 168; smb++)
            {
                vt.Vol6ToSMBVal.Add(smb);
                vt.Vol6.Add(120000 + Math.Abs((smb - 128L) * 40000 / 40));
            }
        }

        /// <summary>
        /// Pairs byte n with offset n * 100 for n from 0 to 990, giving 991 entries from 0 to
        /// 99000. The six offset builders differ only in the lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset1ToSMBVal.Add(smb);
                vt.VolOffset1.Add(smb * 100L);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset2ToSMBVal.Add(smb);
                vt.VolOffset2.Add(smb * 100L);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset3ToSMBVal.Add(smb);
                vt.VolOffset3.Add(smb * 100L);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset4ToSMBVal.Add(smb);
                vt.VolOffset4.Add(smb * 100L);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset5ToSMBVal.Add(smb);
                vt.VolOffset5.Add(smb * 100L);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int smb = 0; smb <= 990; smb++)
            {
                vt.VolOffset6ToSMBVal.Add(smb);
                vt.VolOffset6.Add(smb * 100L);
            }
        }

        /// <summary>
        /// Builds the list for one BIOS_FUNCTION item. The CPU-derived lists are built only when
        /// empty, the FSB list is handed to BuildFSBTable on every call, and the voltage and offset
        /// lists are built only when SystemInfor labels the item. Those builders append, so
        /// building the same item twice doubles its list. Values without a case do nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)BIOS_FUNCTION.GPU_MAX_FREQUENCY:
                    // The list is passed by ref so the CPU object can fill or replace it.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)BIOS_FUNCTION.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)BIOS_FUNCTION.FLAG_CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)BIOS_FUNCTION.FSB_VALUE:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL1:
                    // Core voltage is built only when sMB contains "Z1", since that is the only
                    // case in which SystemInfor labels CPU_VOL1.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL1) != "") buildVolTable1();
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL2) != "") buildVolTable2();
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL3) != "") buildVolTable3();
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL4) != "") buildVolTable4();
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL5) != "") buildVolTable5();
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL6) != "") buildVolTable6();
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL1) != "") buildRefVolTable();
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL2) != "") buildRefVolTable2();
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL3) != "") buildRefVolTable3();
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL4) != "") buildRefVolTable4();
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL5) != "") buildRefVolTable5();
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL6) != "") buildRefVolTable6();
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL7:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL7) != "") buildRefVolTable7();
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL8:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL8) != "") buildRefVolTable8();
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET1) != "") buildVolOffsetTable1();
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET2) != "") buildVolOffsetTable2();
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET3) != "") buildVolOffsetTable3();
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET4) != "") buildVolOffsetTable4();
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET5) != "") buildVolOffsetTable5();
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET6) != "") buildVolOffsetTable6();
                    break;
                case (int)BIOS_FUNCTION.FAN_THRESHOLD:
                    // Fan thresholds are text entries "100 rpm" through "5000 rpm" in steps of
                    // 100, 50 entries, appended without clearing.
                    for (int i = 1; i <= 50; i++)
                    {
                        csFanThreshold.Add(i * 100 + " rpm");
                    }
                    break;
                // CPU_FAN1 and CPU_FAN2 fill the same csFanCtl list, so building both leaves the
                // four percentages in it twice.
                case (int)BIOS_FUNCTION.CPU_FAN1:
                case (int)BIOS_FUNCTION.CPU_FAN2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Bytes 254 down to 129 give 124000 to 249000 (126 entries), and bytes 0 to 127 give
        /// 250000 to 377000 (128 entries); 254 entries rising by 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int smb = 254; smb >= 129; smb--)
            {
                vt.DDRRefToSMBVal.Add(smb);
                vt.DDRRef.Add(124000 + Math.Abs((smb - 254L) * 125000 / -125));
            }
            for (int smb = 0; smb <= 127; smb++)
            {
                vt.DDRRefToSMBVal.Add(smb);
                vt.DDRRef.Add(250000 + Math.Abs(smb * 127000L / 127));
            }
        }

        /// <summary>
        /// Rebuilds DDRRef2 around half the live DRAM voltage, so the list follows DRAM changes.
        /// Low bytes count down from lowLast to 1 and cover 12000 up to half - 500; high bytes
        /// count up from 128 and cover half up to 123500, all in steps of 500. With DRAM at 120000,
        /// half is 60000 and lowLast is 96, so the low part runs 12000 to 59500 and bytes 128 to
        /// 255 run 60000 to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int dramPos = 0;
            // Reads the live DRAM setting through getVol, which also updates m_Vol6; vt.Vol6 and
            // its byte list must already be built for the position to mean anything.
            getVol((int)BIOS_FUNCTION.CPU_VOL6, ref dramPos, true);
            // A DRAM position of -1 (register byte not in the list) falls back to a half value of
            // 60000, the same as a DRAM voltage of 120000.
            long half = dramPos >= 0 ? vt.Vol6[dramPos] / 2 : 60000;
            long lowFirst = 1;
            long lowEnd = half - 500;
            long highFirst = 128;
            long highStart = half;

            // Cleared first, unlike the other builders, so calling it again replaces the list
            // instead of appending.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Number of low steps: (59500 - 12000) / 500 + 1 = 96 in the 120000 example; the cast
            // truncates, so a half value off the 500 grid loses its remainder.
            int lowLast = (int)((lowEnd - 12000) / 500) + 1;
            for (int smb = lowLast; smb >= lowFirst; smb--)
            {
                // Bytes are capped at 127 so the low part never enters the range from 128 up that
                // the high part uses.
                vt.DDRRef2ToSMBVal.Add(smb > 127 ? 127 : smb);
                // Linear from 12000 at byte lowLast to lowEnd at byte 1: byte 50 in the example
                // gives 12000 + 46 * 47500 / 95 = 35000.
                vt.DDRRef2.Add(12000 + Math.Abs((smb - lowLast) * (lowEnd - 12000) / (lowFirst - lowLast)));
            }

            // Last high byte: (123500 - 60000) / 500 + 128 = 255 in the example. If half reached
            // 123500 this would equal highFirst and the division below would be by zero; DRAM
            // entries top out at 160000, so half stays at or under 80000.
            int highLast = (int)((123500 - highStart) / 500) + (int)highFirst;
            for (int smb = (int)highFirst; smb <= highLast; smb++)
            {
                // Bytes above 254 are stored as 254; in the example that is the final 123500
                // entry.
                vt.DDRRef2ToSMBVal.Add(smb > 254 ? 254 : smb);
                // Linear from half at byte 128 to 123500 at byte highLast: byte 200 in the example
                // gives 60000 + 72 * 500 = 96000.
                vt.DDRRef2.Add(highStart + Math.Abs((smb - highFirst) * (123500 - highStart) / (highLast - highFirst)));
            }
        }

        /// <summary>
        /// A fixed list of the same shape in DDRRef3: bytes 96 down to 1 give 12000 to 59500, and
        /// bytes 128 to 255 give 60000 to 123500, both in steps of 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int smb = 96; smb >= 1; smb--)
            {
                vt.DDRRef3ToSMBVal.Add(smb);
                vt.DDRRef3.Add(12000 + Math.Abs((smb - 96L) * 47500 / -95));
            }
            for (int smb = 128; smb <= 255; smb++)
            {
                vt.DDRRef3ToSMBVal.Add(smb);
                vt.DDRRef3.Add(60000 + Math.Abs((smb - 128L) * 63500 / 127));
            }
        }

        /// <summary>
        /// Same layout as the VOL4 list: bytes 168 to 129 give 60000 to 99000, and bytes 0 to 100
        /// give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int smb = 168; smb >= 129; smb--)
            {
                vt.DDRRef4ToSMBVal.Add(smb);
                vt.DDRRef4.Add(60000 + Math.Abs((smb - 168L) * 39000 / -39));
            }
            for (int smb = 0; smb <= 100; smb++)
            {
                vt.DDRRef4ToSMBVal.Add(smb);
                vt.DDRRef4.Add(100000 + Math.Abs(smb * 100000L / 100));
            }
        }

        /// <summary>
        /// GT voltage list, built exactly like vt.Vol1: -1, then 60000 to 155000 in steps of 500,
        /// 192 entries. Only voltages are stored; the GT value is written through isl95858 or
        /// setGTVol, not as a byte.
        /// </summary>
        private void buildRefVolTable5()
        {
            long start = 60000;
            long end = 155000;
            long value = 0;
            int step = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                value = start + 500 * step;
                vt.DDRRef5.Add(value);
                step++;
            } while (value != end);
        }

        /// <summary>
        /// Same layout as the VOL4 list: 60000 to 99000 on bytes 168 to 129, then 100000 to 200000
        /// on bytes 0 to 100.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int smb = 168; smb >= 129; smb--)
            {
                vt.DDRRef6ToSMBVal.Add(smb);
                vt.DDRRef6.Add(60000 + Math.Abs((smb - 168L) * 39000 / -39));
            }
            for (int smb = 0; smb <= 100; smb++)
            {
                vt.DDRRef6ToSMBVal.Add(smb);
                vt.DDRRef6.Add(100000 + Math.Abs(smb * 100000L / 100));
            }
        }

        /// <summary>
        /// PCH voltage list: bytes 40 down to 1 give 60000 to 99000, and bytes 128 to 228 give
        /// 100000 to 200000; 141 entries. Byte 128 is sent to the device as 0.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int smb = 40; smb >= 1; smb--)
            {
                vt.DDRRef7ToSMBVal.Add(smb);
                vt.DDRRef7.Add(60000 + Math.Abs((smb - 40L) * 39000 / -39));
            }
            for (int smb = 128; smb <= 228; smb++)
            {
                vt.DDRRef7ToSMBVal.Add(smb);
                vt.DDRRef7.Add(100000 + Math.Abs((smb - 128L) * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as the VOL4 list: 60000 to 99000 on bytes 168 to 129, then 100000 to 200000
        /// on bytes 0 to 100.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int smb = 168; smb >= 129; smb--)
            {
                vt.DDRRef8ToSMBVal.Add(smb);
                vt.DDRRef8.Add(60000 + Math.Abs((smb - 168L) * 39000 / -39));
            }
            for (int smb = 0; smb <= 100; smb++)
            {
                vt.DDRRef8ToSMBVal.Add(smb);
                vt.DDRRef8.Add(100000 + Math.Abs(smb * 100000L / 100));
            }
        }

        /// <summary>
        /// Writes the entry at pos for item Vol. pos indexes the item's list directly and is not
        /// range-checked here, so an out-of-range pos throws from the list indexer. Most cases do
        /// nothing when SystemInfor gives no label; values without a case are ignored.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)BIOS_FUNCTION.RING_RATIO:
                    // Sends the ring multiplier stored at pos; this case has no byte list.
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL1) != "")
                    {
                        if (bSupportISL)
                        {
                            // The ISL path writes the voltage itself to VOL1_SLV at port VOL1_PORT
                            // and leaves the config flag alone.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // Without ISL the same voltage goes to both setVol1 and setRingVol,
                            // then VOL/CPU is set to "on" so later getVol calls skip the BIOS
                            // query. If one of the setters throws, the flag is not written.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL2:
                    // A list byte of 128 is sent as 0, the counterpart of getVol turning a raw 0
                    // into 128: choosing 110000 at position 50 writes 0.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL3:
                    // The VOL3 byte list holds no 128, so its bytes are written unchanged.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL6) != "")
                    {
                        // Ramp the DRAM voltage in steps of at most 5 table entries
                        int current = 0;
                        // current starts as the live index. If the register is not in the table it
                        // is -1, and pos is then written directly.
                        getVol((int)BIOS_FUNCTION.CPU_VOL6, ref current, true);
                        if (current < 0) current = pos;
                        // Moving up from position 10 to 22 writes positions 15, 20 and 22; when
                        // pos equals current this branch runs once and writes pos.
                        if (pos >= current)
                        {
                            do
                            {
                                current = pos > current + 5 ? current + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[current] == 128 ? 0 : vt.Vol6ToSMBVal[current]);
                            } while (pos != current);
                        }
                        else
                        {
                            do
                            {
                                // Moving down from 30 to 18 writes 25, 20 and 18; each write uses
                                // the same 128-to-0 rule as the other byte items.
                                current = pos < current - 5 ? current - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[current] == 128 ? 0 : vt.Vol6ToSMBVal[current]);
                            } while (pos != current);
                        }
                    }
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL1:
                    // Sets a Super I/O GPIO output before the label check, so it happens even when
                    // the item is not labelled; the same call precedes REFVOL2 and REFVOL3.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // pos is read from DDRRef2ToSMBVal as built by the last buildRefVolTable2
                    // call, so it must come from that same build.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL5) != "")
                    {
                        if (bSupportISL)
                        {
                            // Writes the GT voltage to REFVOL5_SLV at port REFVOL5_PORT, the
                            // register getVol reads back through VOL1_SLV and VOL1_PORT + 1.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            // Non-ISL GT path: setGTVol, then VOL/GPU set to "on" so getVol uses
                            // getGTOffset from then on.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL7:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.CPU_REFVOL8:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_REFVOL8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET1:
                    // Offsets use the same index pairs as getVol: offset 1 uses 0, offset 2 uses
                    // 2, offset 3 uses 1, and offsets 4 to 6 use 3 to 5.
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)BIOS_FUNCTION.VOLTAGE_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLTAGE_OFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for a SYSTEMINFOR item; an empty string is treated by the rest
        /// of this class as unsupported, and the other methods use it as their gate. Items without
        /// a case return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            byte flags;
            switch (info)
            {
                case (int)SYSTEMINFOR.NB_VENDOR:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.NB_NAME:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.SB_VENDOR:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.SB_NAME:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.SIO_VENDOR:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIO_NAME:
                    result = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // Empty when the CPU mailbox is locked; otherwise labelled only if the last
                    // multiplier entry is 83. Reading the last entry throws when vt.Multiplier is
                    // empty, so the multiplier list must exist first.
                    result = this.CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1] == 83 ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    result = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_MAX_FREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_MIN_FREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.FSB_VALUE:
                    // FSB, core voltage, GT voltage and OC_GENIE are offered only when sMB
                    // contains "Z1"; elsewhere their reads, writes and list builds are skipped.
                    result = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.DRAM_TIMING:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.DRAM_FREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VOL1:
                    result = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_VOL2:
                    result = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VOL3:
                    result = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VOL6:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.CPU_REFVOL5:
                    result = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_REFVOL7:
                    result = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_REFVOL8:
                    result = "ST PLL Voltage";
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR1:
                    result = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR2:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR3:
                    result = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR4:
                    result = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    result = "CPU fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    result = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SMART_FAN:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.OC_GENIE:
                    result = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.MONITOR_SUPPORT:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.TEMP_CPU:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.TEMP_SYSTEM:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.LAN_VENDOR:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.AUDIO_VENDOR:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.NEW_BIOS:
                    flags = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Shifting the byte right by 7 leaves only its top bit, so the flag is set
                    // exactly when bit 7 is 1: 0x80 and 0xFF give "1", 0x7F gives an empty string.
                    result = flags >> 7 == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEW_FLAG:
                    flags = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks all but bit 6, then shifts it down: 0x40 and 0xC0 give "1", 0x80 gives
                    // an empty string.
                    flags &= 64;
                    result = flags >> 6 == 1 ? "1" : "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Pairs of values passed as the first (_SLV) and second (_PORT) arguments to the SMBus
        /// byte calls and isl95858 calls for each item. Several members share a value, such as
        /// VOL2_SLV and VOL3_SLV at 0x20; equal values are one enum value, so turning such a member
        /// back into a name may give either name.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN     = 0xD2,
            /// <summary>
            /// VOL1_SLV is also used by the ISL probe and register calls, with port 0 for core
            /// voltage and port 1 for GT voltage.
            /// </summary>
            VOL1_SLV      = 0x80,
            VOL1_PORT     = 0,
            VOL2_SLV      = 0x20,
            VOL2_PORT     = 1,
            VOL3_SLV      = 0x20,
            VOL3_PORT     = 2,
            VOL4_SLV      = 0x2A,
            VOL4_PORT     = 2,
            VOL5_SLV      = 0x26,
            VOL5_PORT     = 3,
            VOL6_SLV      = 0x26,
            VOL6_PORT     = 1,
            REFVOL1_SLV   = 0x28,
            REFVOL1_PORT  = 3,
            REFVOL2_SLV   = 0x28,
            REFVOL2_PORT  = 1,
            REFVOL3_SLV   = 0x28,
            REFVOL3_PORT  = 2,
            REFVOL4_SLV   = 0x2A,
            REFVOL4_PORT  = 1,
            REFVOL5_SLV   = 0x80,
            REFVOL5_PORT  = 1,
            REFVOL6_SLV   = 0x2A,
            REFVOL6_PORT  = 3,
            REFVOL7_SLV   = 0x26,
            REFVOL7_PORT  = 2,
            REFVOL8_SLV   = 0x20,
            REFVOL8_PORT  = 3,
            HW_MONITOR2   = 0x5C,
            HW_MONITOR3   = 0x5A,
        };

        /// <summary>
        /// Limits in the same units as the voltage lists, where 100000 is 1 V, so 136000 is 1.36 V.
        /// IsWarningLevel warns at or above each upper value and getWarningLevel searches for it.
        /// FSB_Upper and FSB_Lower are compared with vt.FSB entries directly.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper       = 103,
            FSB_Lower       = 97,

            //CPU Core Voltage 0.6000~1.55V
            Vol1_Upper      = 136000,
            Vol1_Lower      = 0,

            //CPU SA Voltage
            Vol2_Upper      = 121000,
            Vol2_Lower      = 0,

            //CPU IO Voltage
            Vol3_Upper      = 116000,
            Vol3_Lower      = 0,

            Vol4_Upper      = 131000,
            Vol4_Lower      = 0,

            Vol5_Upper      = 131000,
            Vol5_Lower      = 0,

            //DRAM Voltage
            Vol6_Upper      = 141000,
            Vol6_Lower      = 0,

            /// <summary>
            /// 281000 lies inside the REFVOL1 list at position 157, so positions from there up
            /// warn.
            /// </summary>
            RefVol_Upper    = 281000,
            RefVol_Lower    = 0,

            /// <summary>
            /// 81000 is compared against DDRRef2, whose values move with the DRAM voltage; with
            /// DRAM at 120000 it falls at position 96 + 42 = 138.
            /// </summary>
            RefVol2_Upper    = 81000,
            RefVol2_Lower    = 0,

            RefVol3_Upper    = 81000,
            RefVol3_Lower    = 0,

            RefVol4_Upper    = 131000,
            RefVol4_Lower    = 0,

            //GT Voltage
            RefVol5_Upper    = 136000,
            RefVol5_Lower    = 0,

            RefVol6_Upper    = 131000,
            RefVol6_Lower    = 0,

            RefVol7_Upper    = 121000,
            RefVol7_Lower    = 0,

            RefVol8_Upper    = 131000,
            RefVol8_Lower    = 0,

            /// <summary>
            /// In the offset lists, which run 0 to 99000 in steps of 100, 5000 is position 50,
            /// 10000 is position 100 and 20000 is position 200.
            /// </summary>
            VolOffset1_Upper    = 5000,
            VolOffset1_Lower    = 0,
            VolOffset2_Upper    = 5000,
            VolOffset2_Lower    = 0,
            VolOffset3_Upper    = 10000,
            VolOffset3_Lower    = 0,
            VolOffset4_Upper    = 20000,
            VolOffset4_Lower    = 0,
            VolOffset5_Upper    = 20000,
            VolOffset5_Lower    = 0,
            VolOffset6_Upper    = 20000,
            VolOffset6_Lower    = 0,
        }
        /// <summary>
        /// Item codes for getVol, setVol, getVolDefault, IsWarningLevel, getWarningLevel and
        /// buildTable. GPU_MAX_FREQUENCY is 10000000 and each later member adds one, so CPU_VOL1 is
        /// 10000004 and HW_MONITOR7 is 10000033; inserting a member shifts every later code.
        /// </summary>
        public enum BIOS_FUNCTION
        {
            GPU_MAX_FREQUENCY = 10000000,
            RING_RATIO,
            FLAG_CPU_RATIO,
            FSB_VALUE,
            CPU_VOL1,
            CPU_VOL2,
            CPU_VOL3,
            CPU_VOL4,
            CPU_VOL5,
            CPU_VOL6,
            CPU_REFVOL1,
            CPU_REFVOL2,
            CPU_REFVOL3,
            CPU_REFVOL4,
            CPU_REFVOL5,
            CPU_REFVOL6,
            CPU_REFVOL7,
            CPU_REFVOL8,
            VOLTAGE_OFFSET1,
            VOLTAGE_OFFSET2,
            VOLTAGE_OFFSET3,
            VOLTAGE_OFFSET4,
            VOLTAGE_OFFSET5,
            VOLTAGE_OFFSET6,
            FAN_THRESHOLD,
            CPU_FAN1,
            CPU_FAN2,
            HW_MONITOR1,
            HW_MONITOR2,
            HW_MONITOR3,
            HW_MONITOR4,
            HW_MONITOR5,
            HW_MONITOR6,
            HW_MONITOR7
        }
    }
}
