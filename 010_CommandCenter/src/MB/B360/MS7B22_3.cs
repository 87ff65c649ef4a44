/*
 * Drives the adjustable and monitored voltages of one mainboard model. Each rail gets a list of
 * values scaled by 100000, and SMBus rails also get a parallel list of register codes; callers
 * move between the two by list position. getVolDefault and getWarningLevel return positions, and
 * setVol takes a position and writes the matching code or value. getVol reads the hardware, BIOS
 * data, an INI flag file or the Super I/O monitor and returns both the scaled value and the
 * position, through pos1. SystemInfor gates all of this: a rail with an empty label gets no table
 * from buildTable and its register is never read or written. The base class's vt tables and the
 * cached m_ fields are shared by every method, and building DDRRef2 reads the live Vol6 position,
 * so an unbuilt Vol6 table leaves it on a 60000 midpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using System.Threading.Tasks;
using System.ServiceProcess;

namespace CommandCenter.MB.B360
{
    /// <summary>
    /// getVol and setVol read or write a rail's setting only when SystemInfor gives that rail a
    /// non-empty label, and both work on positions in the vt lists rather than on raw register
    /// codes.
    /// </summary>
    class MS7B22_3 : Mainboard
    {
        public MS7B22_3()
        {
            // The VOL section of this flag file holds the Ring value and the CPU and GPU switches.
            // setVol writes "on" to the switches, and getVol checks them to choose between the
            // BIOS value and the stored offset.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Calls buildTable in parallel for each integer in the half-open range from GPURatio
            // to VolOffset6, and logs each one cast to SYSTEMINFOR. The bounds are VOLTAGE_TYPE
            // numbers, so the member order of that enum decides which types this covers.
            Parallel.For((int)VOLTAGE_TYPE.GPURatio, (int)VOLTAGE_TYPE.VolOffset6, (i) => { Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false); buildTable(i); });
        }

        /// <summary>
        /// Returns a rail's setting divided by 100000 and puts its list position in pos1. The
        /// position is 0 when no lookup runs and -1 when IndexOf misses. With bHWAction false, or
        /// an empty label, nothing is read and the cached m_ field from the last refresh comes back
        /// unchanged, so pass true to get a fresh reading.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Volt holds table units, for example 120000, until the single division at the end
            // turns it into the returned figure.
            float Volt = 0.0F;
            byte bVol = 0;
            List<string> item = new List<string>();
            string sTmp = "";
            bool bOK = false;
            int m_Temp;
            // Reset first so that every case that skips its lookup reports position 0 rather than
            // whatever the caller passed in.
            pos1 = 0;
            switch (Vol)
            {
                // Prefers the Ring value in the INI file and falls back to the BIOS "Ring Ratio"
                // item. A failed BIOS lookup or parse gives -1, which IndexOf then misses. Only
                // the BIOS parse is inside try, so a non-numeric INI value throws from
                // Convert.ToInt16.
                case (int)VOLTAGE_TYPE.RingRatio:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RingRatio) != "")
                    {
                        sTmp = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sTmp))
                        {
                            sTmp = Class_MSIBIOSDataService.GetBIOS(ref item, "Ring Ratio", ref bOK);
                            if (bOK)
                            {
                                try { Volt = Class_LogMessage.StringToInt(sTmp); }
                                catch (Exception ex) { Volt = -1; }
                            }
                            else Volt = -1;
                        }
                        else Volt = Convert.ToInt16(sTmp);
                        pos1 = vt.RingRatio.IndexOf(Volt);
                    }
                    // For this rail the result is the position itself, so the returned figure is
                    // pos1/100000 and callers should read pos1 for the ring ratio.
                    Volt = pos1;
                    break;
                // After setVol has stored CPU=on in the INI file, the BIOS is no longer consulted
                // and getVCoreOffset supplies the core value on every refresh.
                case (int)VOLTAGE_TYPE.Vol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_Vol1) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // Tries the plain BIOS item first, then the GetBIOSC lookup on the
                            // Overclocking page with a trailing-space name; bOK from whichever
                            // call ran last decides the branch below.
                            sTmp = Class_MSIBIOSDataService.GetBIOS(ref item, "CPU Core Voltage", ref bOK);
                            if (!bOK) sTmp = Class_MSIBIOSDataService.GetBIOSC(ref item, "CPU Core Voltage ", "Overclocking", ref bOK, "", "", 1);

                            if (bOK)
                            {
                                // A positive BIOS number is scaled by 100 into table units, so
                                // 1250 becomes 125000. Zero, a negative number or a parse
                                // exception falls back to getVCoreOffset.
                                try { m_Temp = (int)Class_LogMessage.StringToInt(sTmp); m_Vol1 = m_Temp > 0 ? m_Temp * 100 : getVCoreOffset(); }
                                catch (Exception ex) { m_Vol1 = getVCoreOffset(); }
                            }
                            else m_Vol1 = getVCoreOffset();
                        }
                        else m_Vol1 = getVCoreOffset();

                        // Snaps the reading to the list entry that GetVoltageDiscount ranks lowest
                        // against it. IndexOf of an element taken from the same list is always a
                        // valid position, but First throws if the Vol1 table was never built.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // Replaces the raw reading with the snapped list value, so the returned
                        // figure is always one that the list can show.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                    }
                    Volt = m_Vol1;
                    break;
                // Reads one SMBus byte from this rail's slave and port. This rail's code list uses
                // 128, not 0, for its 105000 point, so a read of 0 is folded onto 128, which
                // returns 1.05.
                case (int)VOLTAGE_TYPE.Vol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_Vol2) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (bVol == 0) bVol = 128;
                        // A code outside the list gives pos1 of -1. The bounds check then leaves
                        // m_Vol2 at its previous value, so the return repeats the last known
                        // setting.
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    Volt = m_Vol2;
                    break;
                // The alias goes the other way from Vol2: this list uses code 0 for 95000, so a
                // read of 128 is treated as 0.
                case (int)VOLTAGE_TYPE.Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_Vol3) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (bVol == 128) bVol = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    Volt = m_Vol3;
                    break;
                // Same 128-to-0 fold as Vol3; in this list code 0 is 100000, at position 40.
                case (int)VOLTAGE_TYPE.Vol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_Vol4) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (bVol == 128) bVol = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    Volt = m_Vol4;
                    break;
                // Same 128-to-0 fold; here code 0 is 120000, at position 60, and codes 188 down to
                // 129 cover the values below it.
                case (int)VOLTAGE_TYPE.Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_Vol5) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (bVol == 128) bVol = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    Volt = m_Vol5;
                    break;
                // Code 128 is this list's 120000 point, so 0 is folded onto it. buildRefVolTable2
                // and setVol call this case with bHWAction true to learn the live position.
                case (int)VOLTAGE_TYPE.Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_Vol6) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (bVol == 0) bVol = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    Volt = m_Vol6;
                    break;
                // DDRRef uses code 0 for 250000, at position 126, so a read of 128 is folded onto
                // 0.
                case (int)VOLTAGE_TYPE.RefVol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RefVol1) != "")//Ref
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (bVol == 128) bVol = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Volt = m_RefVol1;
                    break;
                // DDRRef2 is built from the current Vol6 reading, and in it code 128 marks the
                // first entry of the upper half, which is half of Vol6.
                case (int)VOLTAGE_TYPE.RefVol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RefVol2) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (bVol == 0) bVol = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    Volt = m_RefVol2;
                    break;
                // Reads its own slave and port but looks the code up in DDRRef2, the same list
                // RefVol2 uses, with the same fold of 0 onto 128.
                case (int)VOLTAGE_TYPE.RefVol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RefVol3) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (bVol == 0) bVol = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    Volt = m_RefVol3;
                    break;
                // Same layout as Vol4, so code 0 is 100000 at position 40 and a read of 128 is
                // folded onto it.
                case (int)VOLTAGE_TYPE.RefVol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RefVol4) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (bVol == 128) bVol = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    Volt = m_RefVol4;
                    break;
                // Mirrors the Vol1 case with the GPU switch, the "CPU GT Voltage" BIOS item and
                // getGTOffset, then snaps to DDRRef5, whose layout matches Vol1.
                case (int)VOLTAGE_TYPE.RefVol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RefVol5) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            sTmp = Class_MSIBIOSDataService.GetBIOS(ref item, "CPU GT Voltage", ref bOK);
                            if (!bOK) sTmp = Class_MSIBIOSDataService.GetBIOSC(ref item, "CPU GT Voltage ", "Overclocking", ref bOK, "false", "", 1);

                            if (bOK)
                            {
                                // A BIOS value of 1100 becomes 110000. Zero, a negative value or a
                                // parse exception uses getGTOffset instead.
                                try { m_Temp = (int)Class_LogMessage.StringToInt(sTmp); m_RefVol5 = m_Temp > 0 ? m_Temp * 100 : getGTOffset(); }
                                catch (Exception ex) { m_RefVol5 = getGTOffset(); }
                            }
                            else m_RefVol5 = getGTOffset();
                        }
                        else m_RefVol5 = getGTOffset();

                        // Same nearest-entry snap as Vol1; First throws if DDRRef5 is empty.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    Volt = m_RefVol5;
                    break;
                // Same code layout as Vol4, so code 0 is 100000 and 128 is folded onto it.
                case (int)VOLTAGE_TYPE.RefVol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RefVol6) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (bVol == 128) bVol = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    Volt = m_RefVol6;
                    break;
                // Same layout as Vol2, so code 128 is 105000 at position 45 and a read of 0 is
                // folded onto it.
                case (int)VOLTAGE_TYPE.RefVol7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RefVol7) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (bVol == 0) bVol = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    Volt = m_RefVol7;
                    break;
                // In DDRRef8 code 0 is 105000, at position 45, and codes 173 down to 129 cover
                // 60000 to 104000.
                case (int)VOLTAGE_TYPE.RefVol8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RefVol8) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (bVol == 128) bVol = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    Volt = m_RefVol8;
                    break;
                // Same layout as Vol3, so code 0 is 95000 at position 35.
                case (int)VOLTAGE_TYPE.RefVol9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RefVol9) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (bVol == 128) bVol = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    Volt = m_RefVol9;
                    break;
                // DDRRef10 starts at 320000; code 0 is 330000 at position 10, and each code step
                // is 1000.
                case (int)VOLTAGE_TYPE.RefVol10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_RefVol10) != "")
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (bVol == 128) bVol = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    Volt = m_RefVol10;
                    break;
                // getVolOffset takes a channel number that differs from the rail number.
                // VolOffset1 to VolOffset6 use 0, 2, 1, 3, 4, 5, the same mapping setVol passes to
                // setVolOffset, so the two must change together.
                case (int)VOLTAGE_TYPE.VolOffset1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_VolOffset1) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        // Offset lists step by 100, so an offset of 2500 is at position 25; a
                        // value that is not a multiple of 100 gives -1.
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }
                    Volt = m_VolOffset1;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_VolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }
                    Volt = m_VolOffset2;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_VolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }
                    Volt = m_VolOffset3;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }
                    Volt = m_VolOffset4;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }
                    Volt = m_VolOffset5;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }
                    Volt = m_VolOffset6;
                    break;
                // A single read with no retry, unlike the other HW rails. The stored value is
                // multiplied by 100 and later divided by 100000, a net division by 1000, so 1200
                // returns 1.2.
                case (int)VOLTAGE_TYPE.HW_Vol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_HW_Vol1) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    Volt = m_HWVol1 * 100.0F;
                    break;
                case (int)VOLTAGE_TYPE.HW_Vol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_HW_Vol2) != "")
                    {
                        // Retries while the reading is zero or negative. count reaches 6 on the
                        // seventh pass and breaks, so there are at most seven reads, and a value
                        // that is still non-positive is kept.
                        int count = 0;
                        do
                        {
                            // The channel reading is doubled before it is stored, so a raw 600
                            // becomes 1200 and returns 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.0F;
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol2 <= 0);
                    }
                    Volt = m_HWVol2 * 100.0F;
                    break;
                case (int)VOLTAGE_TYPE.HW_Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_HW_Vol3) != "")
                    {
                        int count = 0;
                        do
                        {
                            // HW_Vol3, HW_Vol6 and HW_Vol7 pass the same channel argument, so they
                            // report the same reading whenever their labels let them run.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol3 <= 0);
                    }
                    Volt = m_HWVol3 * 100.0F;
                    break;
                case (int)VOLTAGE_TYPE.HW_Vol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_HW_Vol4) != "")
                    {
                        int count = 0;
                        do
                        {
                            // Same retry pattern with its own channel argument; the stored reading
                            // is scaled like the other HW rails.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol4 <= 0);
                    }
                    Volt = m_HWVol4 * 100.0F;
                    break;
                case (int)VOLTAGE_TYPE.HW_Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_HW_Vol5) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol5 <= 0);
                    }
                    Volt = m_HWVol5 * 100.0F;
                    break;
                case (int)VOLTAGE_TYPE.HW_Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_HW_Vol6) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol6 <= 0);

                    }
                    Volt = m_HWVol6 * 100.0F;
                    break;
                case (int)VOLTAGE_TYPE.HW_Vol7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Item_HW_Vol7) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol7 <= 0);

                    }
                    Volt = m_HWVol7 * 100.0F;
                    break;
                // Types without a case, such as CpuRatio, return 0 with pos1 at 0.
                default:
                    break;
            }
            // One scale factor for every case, so Vol2's 105000 becomes 1.05 and an offset of 2500
            // becomes 0.025.
            Volt = Volt / 100000.0F;
            return Volt;
        }

        /// <summary>
        /// Returns the list position of each rail's default entry rather than a value. The result
        /// is -1 when IndexOf finds nothing, and it stays -1 for types without a case; the double
        /// return carries a whole number.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double Volt = -1;
            int CPUMAXNONTURRATIO = 0;
            int CPUMINNONTURRATIO = 0;
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.RingRatio:
                    // The ring ratio defaults to the first list position.
                    Volt = 0;
                    break;
                case (int)VOLTAGE_TYPE.CpuRatio:
                    // The CPU helper fills both ratios by reference, but only the maximum
                    // non-turbo ratio is used, as the default multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref CPUMAXNONTURRATIO, ref CPUMINNONTURRATIO);
                    Volt = vt.Multiplier.IndexOf(CPUMAXNONTURRATIO);
                    break;
                case (int)VOLTAGE_TYPE.GPURatio:
                    if (SystemInfor((int)SYSTEMINFOR.Item_GPURatio) != "")
                    {
                        int Tmp = 0;
                        // Reads the current ratio from a fixed physical address through readMemory
                        // and finds it in GPURatio; a value missing from that list gives -1.
                        Tmp = Class_PELRAVELCommService.readMemory(0xFED40018);
                        Volt = Convert.ToDouble(vt.GPURatio.IndexOf(Tmp));
                    }
                    break;
                case (int)VOLTAGE_TYPE.Vol1:
                    // The Vol1 list starts with a -1 entry, so this check picks -1 and the default
                    // is position 0. Without the sentinel it would look for 120000, at position
                    // 121. Indexing [0] throws if the list was never built.
                    long Tmp1 = 120000;
                    if (vt.Vol1[0] < 0) Tmp1 = -1;
                    Volt = vt.Vol1.IndexOf(Tmp1);
                    break;
                case (int)VOLTAGE_TYPE.Vol2:
                    // Code 128 is at position 45, after the 45 low codes, and holds 105000.
                    Volt = vt.Vol2ToSMBVal.IndexOf((int)128);
                    break;
                case (int)VOLTAGE_TYPE.Vol3:
                    // Code 0 follows the 35 codes from 163 down to 129, so the default is position
                    // 35, which is 95000.
                    Volt = vt.Vol3ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOLTAGE_TYPE.Vol4:
                    // Code 0 comes after 40 low codes, giving position 40 and 100000.
                    Volt = vt.Vol4ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOLTAGE_TYPE.Vol5:
                    // Looks up a value rather than a code: 120000 is position 60, and 130000, used
                    // when bNewCPU is set, is position 70.
                    Volt = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case (int)VOLTAGE_TYPE.Vol6:
                    // Code 128 follows the 60 codes from 60 down to 1, giving position 60 and
                    // 120000.
                    Volt = vt.Vol6ToSMBVal.IndexOf((int)128);
                    break;
                case (int)VOLTAGE_TYPE.RefVol1:
                    // Code 0 follows the 126 codes from 254 down to 129, giving position 126 and
                    // 250000.
                    Volt = vt.DDRRefToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOLTAGE_TYPE.RefVol2:
                    // In DDRRef2 code 128 opens the upper half, whose first value is half the live
                    // Vol6; with Vol6 at 130000 that is 65000, at position 106.
                    Volt = vt.DDRRef2ToSMBVal.IndexOf((int)128);
                    break;
                case (int)VOLTAGE_TYPE.RefVol3:
                    // Shares DDRRef2 and its default with RefVol2.
                    Volt = vt.DDRRef2ToSMBVal.IndexOf((int)128);
                    break;
                case (int)VOLTAGE_TYPE.RefVol4:
                    Volt = vt.DDRRef4ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOLTAGE_TYPE.RefVol5:
                    // Same sentinel rule as Vol1, so with a built DDRRef5 the default is position
                    // 0.
                    long Tmp2 = 100000;
                    if (vt.DDRRef5[0] < 0) Tmp2 = -1;
                    Volt = vt.DDRRef5.IndexOf(Tmp2);
                    break;
                case (int)VOLTAGE_TYPE.RefVol6:
                    Volt = vt.DDRRef6ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOLTAGE_TYPE.RefVol7:
                    Volt = vt.DDRRef7ToSMBVal.IndexOf((int)128);
                    break;
                case (int)VOLTAGE_TYPE.RefVol8:
                    // Code 0 follows 45 low codes, giving position 45 and 105000.
                    Volt = vt.DDRRef8ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOLTAGE_TYPE.RefVol9:
                    Volt = vt.DDRRef9ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOLTAGE_TYPE.RefVol10:
                    // Code 0 follows the 10 codes from 138 down to 129, giving position 10 and
                    // 330000.
                    Volt = vt.DDRRef10ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOLTAGE_TYPE.VolOffset1:
                case (int)VOLTAGE_TYPE.VolOffset2:
                case (int)VOLTAGE_TYPE.VolOffset3:
                case (int)VOLTAGE_TYPE.VolOffset4:
                case (int)VOLTAGE_TYPE.VolOffset5:
                case (int)VOLTAGE_TYPE.VolOffset6:
                    // All six offsets use the zero entry of VolOffset2. Every offset list is built
                    // the same way, so that is position 0 for each.
                    Volt = vt.VolOffset2.IndexOf((long)0);
                    break;
                default:
                    break;
            }
            return Volt;
        }

        /// <summary>
        /// True when the entry at pos reaches the rail's upper threshold; for FSB it is true
        /// outside 97 to 103. pos must be a valid index or the list indexer throws. Types without a
        /// case, such as RefVol9 and RefVol10, return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool b1 = false;
            switch (Vtype)
            {
                case (int)VOLTAGE_TYPE.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol1:
                    // Position 0 of Vol1 holds -1 and so never warns; position 153 holds 136000
                    // and is the first that does.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol2:
                    // Position 60 is 120000 and gives no warning; position 61 is 121000 and does.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.RefVol1:
                    // DDRRef reaches 281000 at position 157, because position 126 is 250000 and
                    // each later position adds 1000.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.RefVol2:
                // RefVol2 and RefVol3 share the DDRRef2 list and the RefVol2 threshold.
                case (int)VOLTAGE_TYPE.RefVol3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.RefVol4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.RefVol5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.RefVol6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.RefVol7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.RefVol8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset1:
                case (int)VOLTAGE_TYPE.VolOffset2:
                    // VolOffset1 and VolOffset2 both check VolOffset2's list and limit; at 100 per
                    // step, position 50 (5000) is the first to warn.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) b1 = true;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset4:
                case (int)VOLTAGE_TYPE.VolOffset5:
                case (int)VOLTAGE_TYPE.VolOffset6:
                    // VolOffset4 to VolOffset6 share VolOffset4's list and limit, so position 200
                    // (20000) is the first to warn.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) b1 = true;
                    break;
                default:
                    break;
            }
            return b1;
        }

        /// <summary>
        /// Sets minIndex to 0 for every voltage rail. maxIndex becomes the position of the entry
        /// that GetVoltageDiscount ranks nearest to the rail's upper threshold. Types without a
        /// case leave both ref arguments untouched, and First throws on a rail whose list is empty.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string k;
            int ky, ky1, ky2, ky3, ky4, ky5, ky6, ky7, ky8, ky9, ky10, ky12, ky13, ky14, ky15, ky16;
            switch (Vtype)
            {
                case (int)VOLTAGE_TYPE.FSB://FSB
                    // FSB needs exact matches for 97 and 103. When either is missing, the full
                    // range 0 to Count-1 stands in for it.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)VOLTAGE_TYPE.Vol1://Vol1
                    bool p = true;
                    k = vt.Vol1.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p1)).First().ToString();
                    ky = (int)Convert.ToDouble(k);
                    if (vt.Vol1.IndexOf(ky) > -1) maxIndex = vt.Vol1.IndexOf(ky); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol2://Vol2
                    p = true;
                    // 121000 is itself in the Vol2 list, so if GetVoltageDiscount ranks an exact
                    // match first, maxIndex is 61.
                    ky1 = (int)vt.Vol2.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p1)).First();
                    if (vt.Vol2.IndexOf(ky1) > -1) maxIndex = vt.Vol2.IndexOf(ky1); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol3://Vol3
                    p = true;
                    ky2 = (int)vt.Vol3.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p1)).First();
                    if (vt.Vol3.IndexOf(ky2) > -1) maxIndex = vt.Vol3.IndexOf(ky2); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol4://Vol4
                    p = true;
                    ky3 = (int)vt.Vol4.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p1)).First();
                    if (vt.Vol4.IndexOf(ky3) > -1) maxIndex = vt.Vol4.IndexOf(ky3); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol5://Vol5
                    p = true;
                    ky4 = (int)vt.Vol5.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p1)).First();
                    if (vt.Vol5.IndexOf(ky4) > -1) maxIndex = vt.Vol5.IndexOf(ky4); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.Vol6://Vol6
                    p = true;
                    ky5 = (int)vt.Vol6.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p1)).First();
                    if (vt.Vol6.IndexOf(ky5) > -1) maxIndex = vt.Vol6.IndexOf(ky5); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.RefVol1://Vol7
                    p = true;
                    ky6 = (int)vt.DDRRef.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p1)).First();
                    if (vt.DDRRef.IndexOf(ky6) > -1) maxIndex = vt.DDRRef.IndexOf(ky6); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.RefVol2://Vol8
                case (int)VOLTAGE_TYPE.RefVol3:
                    p = true;
                    // RefVol2 and RefVol3 share DDRRef2, so their range follows the DDRRef2 list
                    // as last built from Vol6.
                    ky7 = (int)vt.DDRRef2.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p1)).First();
                    if (vt.DDRRef2.IndexOf(ky7) > -1) maxIndex = vt.DDRRef2.IndexOf(ky7); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.RefVol4://Vol9
                    p = true;
                    ky8 = (int)vt.DDRRef4.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p1)).First();
                    if (vt.DDRRef4.IndexOf(ky8) > -1) maxIndex = vt.DDRRef4.IndexOf(ky8); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.RefVol5://Vol10
                    p = true;
                    ky9 = (int)vt.DDRRef5.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p1)).First();
                    if (vt.DDRRef5.IndexOf(ky9) > -1) maxIndex = vt.DDRRef5.IndexOf(ky9); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.RefVol6://Vol11
                    p = true;
                    ky10 = (int)vt.DDRRef6.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p1)).First();
                    if (vt.DDRRef6.IndexOf(ky10) > -1) maxIndex = vt.DDRRef6.IndexOf(ky10); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.RefVol7://Vol12
                    p = true;
                    ky12 = (int)vt.DDRRef7.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p1)).First();
                    if (vt.DDRRef7.IndexOf(ky12) > -1) maxIndex = vt.DDRRef7.IndexOf(ky12); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.RefVol8://Vol13
                    p = true;
                    ky13 = (int)vt.DDRRef8.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p1)).First();
                    if (vt.DDRRef8.IndexOf(ky13) > -1) maxIndex = vt.DDRRef8.IndexOf(ky13); else maxIndex = 0;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset1:
                case (int)VOLTAGE_TYPE.VolOffset2:
                    p = true;
                    // Uses VolOffset1's list and limit, where IsWarningLevel uses VolOffset2's.
                    // Both lists are built alike and both limits are 5000, so the two agree on
                    // position 50.
                    ky14 = (int)vt.VolOffset1.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p1)).First();
                    // The offset cases fall back to Count-1 rather than 0 when the nearest entry
                    // cannot be found again.
                    if (vt.VolOffset1.IndexOf(ky14) > -1) maxIndex = vt.VolOffset1.IndexOf(ky14); else maxIndex = vt.VolOffset1.Count - 1;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset3:
                    p = true;
                    ky15 = (int)vt.VolOffset3.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p1)).First();
                    if (vt.VolOffset3.IndexOf(ky15) > -1) maxIndex = vt.VolOffset3.IndexOf(ky15); else maxIndex = vt.VolOffset3.Count - 1;
                    p = false;

                    minIndex = 0;
                    break;
                case (int)VOLTAGE_TYPE.VolOffset4:
                case (int)VOLTAGE_TYPE.VolOffset5:
                case (int)VOLTAGE_TYPE.VolOffset6:
                    p = true;
                    ky16 = (int)vt.VolOffset4.OrderBy(p1 => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p1)).First();
                    if (vt.VolOffset4.IndexOf(ky16) > -1) maxIndex = vt.VolOffset4.IndexOf(ky16); else maxIndex = vt.VolOffset4.Count - 1;
                    p = false;

                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Puts -1 at position 0, then 60000 to 152000 in steps of 500: 186 entries, with position
        /// n above 0 holding 60000 + 500*(n-1). There is no code list because setVol hands the
        /// value to setVol1.
        /// </summary>
        private void buildVolTable1()
        {
            long Vol1_Min = 60000;
            long Vol1_Max = 152000;
            long tmp = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                // The loop ends only when tmp equals Vol1_Max exactly, so Vol1_Max minus Vol1_Min
                // must stay a multiple of 500.
                tmp = Vol1_Min + (500 * (i));
                vt.Vol1.Add((long)tmp);
                i++;
            } while (tmp != Vol1_Max);
        }

        /// <summary>
        /// Pairs each value with its register code: codes 45 down to 1, then 128 up to 223. That
        /// gives 141 entries in ascending value order, 1000 apart.
        /// </summary>
        private void buildVolTable2()
        {
            int min, max;
            for (min = 45, max = 1; min >= max; min--)//60000~104000
            {
                vt.Vol2ToSMBVal.Add((int)min);
                // The low codes count down so the values rise; code 30 gives 60000 + 15*1000 =
                // 75000.
                vt.Vol2.Add((long)(60000 + Math.Abs((min - 45) * (44000) / (-44))));
            }
            for (min = 128, max = 223; min <= max; min++)//105000~200000
            {
                vt.Vol2ToSMBVal.Add((int)min);
                // Code 128 is 105000 and each higher code adds 1000, so code 150 gives 127000.
                vt.Vol2.Add((long)(105000 + (Math.Abs((min - 128) * (95000)) / 95)));
            }
        }

        /// <summary>
        /// Codes 163 down to 129, then 0 up to 105: 141 entries rising by 1000.
        /// </summary>
        private void buildVolTable3()
        {
            int min, max;
            for (min = 163, max = 129; min >= max; min--)//60000~94000
            {
                vt.Vol3ToSMBVal.Add((int)min);
                // Code 150 gives 60000 + 13*1000 = 73000.
                vt.Vol3.Add((long)(60000 + Math.Abs((min - 163) * (34000) / (-34))));
            }
            for (min = 0, max = 105; min <= max; min++)//95000~200000
            {
                vt.Vol3ToSMBVal.Add((int)min);
                // Code 20 gives 95000 + 20*105000/105 = 115000.
                vt.Vol3.Add((long)(95000 + (Math.Abs(min * (105000)) / 105)));
            }
        }

        /// <summary>
        /// Codes 168 down to 129, then 0 up to 100: 141 entries rising by 1000, with code 0 at
        /// 100000.
        /// </summary>
        private void buildVolTable4()
        {
            int min, max;
            for (min = 168, max = 129; min >= max; min--)//60000~99000
            {
                vt.Vol4ToSMBVal.Add((int)min);
                vt.Vol4.Add((long)(60000 + Math.Abs((min - 168) * (39000) / (-39))));
            }
            for (min = 0, max = 100; min <= max; min++)//100000~200000
            {
                vt.Vol4ToSMBVal.Add((int)min);
                vt.Vol4.Add((long)(100000 + (Math.Abs(min * (100000)) / 100)));
            }
        }

        /// <summary>
        /// Codes 188 down to 129, then 0 up to 30: 91 entries rising by 1000, with code 0 at
        /// 120000.
        /// </summary>
        private void buildVolTable5()
        {
            int min, max;
            for (min = 188, max = 129; min >= max; min--)//60000~119000
            {
                vt.Vol5ToSMBVal.Add((int)min);
                vt.Vol5.Add((long)(60000 + Math.Abs((min - 188) * (59000) / (-59))));
            }
            for (min = 0, max = 30; min <= max; min++)//120000~150000
            {
                vt.Vol5ToSMBVal.Add((int)min);
                vt.Vol5.Add((long)(120000 + (Math.Abs(min * (30000)) / 30)));
            }
        }

        /// <summary>
        /// Codes 60 down to 1, then 128 up to 228: 161 entries rising by 1000. setVol steps through
        /// this list, and buildRefVolTable2 halves its current entry.
        /// </summary>
        private void buildVolTable6()
        {
            int min, max;
            for (min = 60, max = 1; min >= max; min--)//60000~119000
            {
                vt.Vol6ToSMBVal.Add((int)min);
                vt.Vol6.Add((long)(60000 + Math.Abs((min - 60) * (59000) / (-59))));
            }
            for (min = 128, max = 228; min <= max; min++)//120000~220000
            {
                vt.Vol6ToSMBVal.Add((int)min);
                vt.Vol6.Add((long)(120000 + (Math.Abs((min - 128) * (100000)) / 100)));
            }
        }

        /// <summary>
        /// 991 entries from 0 to 99000 in steps of 100, where each code equals its position; the
        /// other five offset builders produce identical lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int m_tmp = 0; m_tmp <= 990; m_tmp++)
            {
                vt.VolOffset1ToSMBVal.Add(m_tmp);
                vt.VolOffset1.Add(m_tmp * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int m_tmp = 0; m_tmp <= 990; m_tmp++)
            {
                vt.VolOffset2ToSMBVal.Add(m_tmp);
                vt.VolOffset2.Add(m_tmp * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int m_tmp = 0; m_tmp <= 990; m_tmp++)
            {
                vt.VolOffset3ToSMBVal.Add(m_tmp);
                vt.VolOffset3.Add(m_tmp * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int m_tmp = 0; m_tmp <= 990; m_tmp++)
            {
                vt.VolOffset4ToSMBVal.Add(m_tmp);
                vt.VolOffset4.Add(m_tmp * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int m_tmp = 0; m_tmp <= 990; m_tmp++)
            {
                vt.VolOffset5ToSMBVal.Add(m_tmp);
                vt.VolOffset5.Add(m_tmp * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int m_tmp = 0; m_tmp <= 990; m_tmp++)
            {
                vt.VolOffset6ToSMBVal.Add(m_tmp);
                vt.VolOffset6.Add(m_tmp * 100);
            }
        }

        /// <summary>
        /// Fills the list for one type by appending. The CPU ratio lists are filled only while
        /// empty, and FSB has no empty check. Voltage lists are built only for rails with a
        /// non-empty label and are not cleared first, so each should be built once.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.GPURatio:
                    // The count check keeps a second call from filling the GPU ratio list twice.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)VOLTAGE_TYPE.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)VOLTAGE_TYPE.CpuRatio:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)VOLTAGE_TYPE.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)VOLTAGE_TYPE.Vol1:
                    // A rail with an empty label keeps an empty list, which getVol and setVol also
                    // leave alone because they test the same label.
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol1) != "")
                        buildVolTable1();
                    break;
                case (int)VOLTAGE_TYPE.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol2) != "")
                        buildVolTable2();
                    break;
                case (int)VOLTAGE_TYPE.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol3) != "")
                        buildVolTable3();
                    break;
                case (int)VOLTAGE_TYPE.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol4) != "")
                        buildVolTable4();
                    break;
                case (int)VOLTAGE_TYPE.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol5) != "")
                        buildVolTable5();
                    break;
                case (int)VOLTAGE_TYPE.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol6) != "")
                        buildVolTable6();
                    break;
                case (int)VOLTAGE_TYPE.RefVol1:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol1) != "")
                        buildRefVolTable();
                    break;
                case (int)VOLTAGE_TYPE.RefVol2:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol2) != "")
                        buildRefVolTable2();
                    break;
                case (int)VOLTAGE_TYPE.RefVol3:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol3) != "")
                        buildRefVolTable3();
                    break;
                case (int)VOLTAGE_TYPE.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol4) != "")
                        buildRefVolTable4();
                    break;
                case (int)VOLTAGE_TYPE.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol5) != "")
                        buildRefVolTable5();
                    break;
                case (int)VOLTAGE_TYPE.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol6) != "")
                        buildRefVolTable6();
                    break;
                case (int)VOLTAGE_TYPE.RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol7) != "")
                        buildRefVolTable7();
                    break;
                case (int)VOLTAGE_TYPE.RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol8) != "")
                        buildRefVolTable8();
                    break;
                case (int)VOLTAGE_TYPE.RefVol9:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol9) != "")
                        buildRefVolTable9();
                    break;
                case (int)VOLTAGE_TYPE.RefVol10:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol10) != "")
                        buildRefVolTable10();
                    break;
                case (int)VOLTAGE_TYPE.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)VOLTAGE_TYPE.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)VOLTAGE_TYPE.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)VOLTAGE_TYPE.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)VOLTAGE_TYPE.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)VOLTAGE_TYPE.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)VOLTAGE_TYPE.FanSpdThreshold:
                    string m_str;
                    // Builds 50 labels from "100 rpm" to "5000 rpm" in steps of 100, appended to
                    // csFanThreshold with no empty check.
                    for (int m_tmp = 0X01; m_tmp <= 0X32; m_tmp++)
                    {
                        m_str = (m_tmp * 100) + " rpm";
                        csFanThreshold.Add(m_str);
                    }
                    break;
                // CPU and pump fan control share one case, so either type appends the same four
                // percentage strings, from high to low.
                case (int)VOLTAGE_TYPE.FanControlCpu1:
                case (int)VOLTAGE_TYPE.FanControlPump1:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // These types build nothing here.
                case (int)VOLTAGE_TYPE.SuperIODefault:
                    break;
                case (int)VOLTAGE_TYPE.SuperIOSetting:
                    break;
                case (int)VOLTAGE_TYPE.OCDefault:
                    break;
                case (int)VOLTAGE_TYPE.OCManual:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129, then 0 up to 127: 254 entries rising by 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            int min, max;

            for (min = 254, max = 129; min >= max; min--)//124000~249000
            {
                vt.DDRRefToSMBVal.Add((int)min);
                // Code 200 gives 124000 + 54*1000 = 178000.
                vt.DDRRef.Add((long)(124000 + Math.Abs((min - 254) * (125000) / (-125))));
            }
            for (min = 0, max = 127; min <= max; min++)//250000~377000
            {
                vt.DDRRefToSMBVal.Add((int)min);
                // Code 0 gives 250000, and code 127 reaches 377000.
                vt.DDRRef.Add((long)(250000 + (Math.Abs(min * (127000)) / 127)));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half of the live Vol6 setting, with a lower half from 12000 and an
        /// upper half ending at 123500, both in 500 steps. Its codes count down to 1, then up from
        /// 128.
        /// </summary>
        private void buildRefVolTable2()
        {
            int iVCCIO = 0;
            // Reads the live Vol6 position. With an empty Vol6 list, or a code that is not in it,
            // the position is -1 and the midpoint falls back to 60000.
            getVol((int)VOLTAGE_TYPE.Vol6, ref iVCCIO, true);
            // Half the present Vol6, so 130000 gives a midpoint of 65000.
            long ddrref_mid = iVCCIO >= 0 ? vt.Vol6[iVCCIO] / 2 : 60000;
            long ddrref_max = 1;
            // ddrref_up is the last value of the lower half, and ddrref_down the first value of
            // the upper half, one 500 step apart.
            long ddrref_up = ddrref_mid - 500;
            long ddrref_mid_2 = 128;
            long ddrref_down = ddrref_mid;

            // Cleared first, so calling this again replaces the list instead of extending it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With a midpoint of 65000, i = (64500-12000)/500 + 1 = 106, so codes 106 down to 1
            // carry 12000 to 64500. Codes above 127 are capped, so a high midpoint repeats code
            // 127.
            for (int i = (int)((ddrref_up - 12000) / 500) + 1, j = i; j >= ddrref_max; j--)
            {
                vt.DDRRef2ToSMBVal.Add(j > 127 ? 127 : j);
                vt.DDRRef2.Add((long)(12000 + Math.Abs((j - i) * (ddrref_up - 12000) / (ddrref_max - i))));
            }
            // With a midpoint of 65000, i = (123500-65000)/500 + 128 = 245, so codes 128 to 245
            // carry 65000 to 123500. Codes above 254 are capped at 254.
            for (int i = (int)((123500 - ddrref_down) / 500) + (int)ddrref_mid_2, j = (int)ddrref_mid_2; j <= i; j++)
            {
                vt.DDRRef2ToSMBVal.Add(j > 254 ? 254 : j);
                vt.DDRRef2.Add((long)(ddrref_down + Math.Abs((j - ddrref_mid_2) * (123500 - ddrref_down) / (i - ddrref_mid_2))));
            }
        }

        /// <summary>
        /// Codes 96 down to 1 carry 12000 to 59500, and 128 to 255 carry 60000 to 123500, all in
        /// 500 steps. These are the values DDRRef2 gets for a 60000 midpoint, except that DDRRef2
        /// caps its last code at 254.
        /// </summary>
        private void buildRefVolTable3()
        {
            int min, max;

            for (min = 96, max = 1; min >= max; min--)//12000~59500
            {
                vt.DDRRef3ToSMBVal.Add((int)min);
                vt.DDRRef3.Add((long)(12000 + Math.Abs((min - 96) * (47500) / (-95))));
            }
            for (min = 128, max = 255; min <= max; min++)//60000~123500
            {
                vt.DDRRef3ToSMBVal.Add((int)min);
                // Code 255 gives 60000 + 127*63500/127 = 123500.
                vt.DDRRef3.Add((long)(60000 + (Math.Abs((min - 128) * (63500)) / 127)));
            }
        }

        /// <summary>
        /// Same layout as Vol4: 141 entries from 60000 to 200000, with code 0 at 100000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int min, max;

            for (min = 168, max = 129; min >= max; min--)//60000~99000
            {
                vt.DDRRef4ToSMBVal.Add((int)min);
                vt.DDRRef4.Add((long)(60000 + Math.Abs((min - 168) * (39000) / (-39))));
            }
            for (min = 0, max = 100; min <= max; min++)//100000~200000
            {
                vt.DDRRef4ToSMBVal.Add((int)min);
                vt.DDRRef4.Add((long)(100000 + (Math.Abs(min * (100000)) / 100)));
            }
        }

        /// <summary>
        /// Same layout as Vol1: -1 at position 0, then 60000 to 152000 in steps of 500. The loop
        /// ends only on an exact hit of RefVol5_Max.
        /// </summary>
        private void buildRefVolTable5()
        {
            long RefVol5_Min = 60000;
            long RefVol5_Max = 152000;
            long tmp = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                tmp = RefVol5_Min + (500 * (i));
                vt.DDRRef5.Add((long)tmp);
                i++;
            } while (tmp != RefVol5_Max);
        }

        /// <summary>
        /// Same layout as Vol4, with code 0 at position 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            int min, max;
            for (min = 168, max = 129; min >= max; min--)//60000~99000
            {
                vt.DDRRef6ToSMBVal.Add((int)min);
                vt.DDRRef6.Add((long)(60000 + Math.Abs((min - 168) * (39000) / (-39))));
            }
            for (min = 0, max = 100; min <= max; min++)//100000~200000
            {
                vt.DDRRef6ToSMBVal.Add((int)min);
                vt.DDRRef6.Add((long)(100000 + (Math.Abs(min * (100000)) / 100)));
            }
        }

        /// <summary>
        /// Same layout as Vol2: codes 45 down to 1, then 128 up to 223.
        /// </summary>
        private void buildRefVolTable7()
        {
            int min, max;
            for (min = 45, max = 1; min >= max; min--)//60000~104000
            {
                vt.DDRRef7ToSMBVal.Add((int)min);
                vt.DDRRef7.Add((long)(60000 + Math.Abs((min - 45) * (44000) / (-44))));
            }
            for (min = 128, max = 223; min <= max; min++)//105000~200000
            {
                vt.DDRRef7ToSMBVal.Add((int)min);
                vt.DDRRef7.Add((long)(105000 + (Math.Abs((min - 128) * (95000)) / 95)));
            }
        }

        /// <summary>
        /// Codes 173 down to 129, then 0 up to 95: 141 entries rising by 1000, with code 0 at
        /// 105000.
        /// </summary>
        private void buildRefVolTable8()
        {
            int min, max;

            for (min = 173, max = 129; min >= max; min--)//60000~104000
            {
                vt.DDRRef8ToSMBVal.Add((int)min);
                vt.DDRRef8.Add((long)(60000 + Math.Abs((min - 173) * (44000) / (-44))));
            }
            for (min = 0, max = 95; min <= max; min++)//105000~200000
            {
                vt.DDRRef8ToSMBVal.Add((int)min);
                vt.DDRRef8.Add((long)(105000 + (Math.Abs(min * (95000)) / 95)));
            }
        }

        /// <summary>
        /// Same layout as Vol3: codes 163 down to 129, then 0 up to 105.
        /// </summary>
        private void buildRefVolTable9()
        {
            int min, max;
            for (min = 163, max = 129; min >= max; min--)//60000~94000
            {
                vt.DDRRef9ToSMBVal.Add((int)min);
                vt.DDRRef9.Add((long)(60000 + Math.Abs((min - 163) * (34000) / (-34))));
            }
            for (min = 0, max = 105; min <= max; min++)//95000~200000
            {
                vt.DDRRef9ToSMBVal.Add((int)min);
                vt.DDRRef9.Add((long)(95000 + (Math.Abs(min * (105000)) / 105)));
            }
        }

        /// <summary>
        /// Codes 138 down to 129, then 0 up to 80: 91 entries from 320000 to 410000 in steps of
        /// 1000.
        /// </summary>
        private void buildRefVolTable10()
        {
            int min, max;
            for (min = 138, max = 129; min >= max; min--)//320000~329000
            {
                vt.DDRRef10ToSMBVal.Add((int)min);
                vt.DDRRef10.Add((long)(320000 + Math.Abs((min - 138) * (9000) / (-9))));
            }
            for (min = 0, max = 80; min <= max; min++)//330000~410000
            {
                vt.DDRRef10ToSMBVal.Add((int)min);
                vt.DDRRef10.Add((long)(330000 + (Math.Abs(min * (80000)) / 80)));
            }
        }

        /// <summary>
        /// Applies the entry at position pos in the rail's list, so pos should come from the same
        /// lists that getVol, getVolDefault or getWarningLevel use. pos is not range-checked, so an
        /// out-of-range value throws from the list indexer.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.RingRatio:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol1) != "")
                    {
                        // The core value goes to both setVol1 and setRingVol, and position 0
                        // passes the -1 entry. The CPU=on flag written afterwards makes later
                        // getVol refreshes use getVCoreOffset instead of the BIOS.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)VOLTAGE_TYPE.Vol2:
                    // Writes the code for pos, swapping 0 for 128 to match the read side's fold.
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? (byte)128 : (byte)vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol3:
                    // Sends 0 in place of 128, the reverse of the read side's fold, as most of the
                    // reference rails below also do.
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol5) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.Vol6://Vccio
                    if (SystemInfor((int)SYSTEMINFOR.Item_Vol6) != "")
                    {
                        // Reads the live Vol6 position first, so the change can be walked from
                        // where the regulator is now. A -1 result means the current code is
                        // unknown and pos is written directly.
                        int CVol6 = 0;
                        getVol((int)VOLTAGE_TYPE.Vol6, ref CVol6, true);
                        if (CVol6 < 0) CVol6 = pos;
                        if (pos >= CVol6)
                        {
                            #region Increase
                            // Moves up at most 5 positions (5000) per SMBus write. Going from 60
                            // to 72 writes 65, 70, then 72.
                            do
                            {
                                CVol6 = pos > CVol6 + 5 ? CVol6 + 5 : pos;
                                // Code 128 goes out as 0, matching the read side, which takes 0
                                // back as 128.
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[CVol6] == 128 ? (byte)0 : (byte)vt.Vol6ToSMBVal[CVol6]);
                            }
                            while (pos != CVol6);
                            #endregion
                        }
                        else if (pos < CVol6)
                        {
                            #region Decrease
                            // Moves down the same way; going from 72 to 60 writes 67, 62, then 60.
                            do
                            {
                                CVol6 = pos < CVol6 - 5 ? CVol6 - 5 : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[CVol6] == 128 ? (byte)0 : (byte)vt.Vol6ToSMBVal[CVol6]);
                            }
                            while (pos != CVol6);
                            #endregion
                        }
                    }
                    break;
                case (int)VOLTAGE_TYPE.RefVol1:
                    // Sets a Super I/O GPIO before the write for RefVol1 to RefVol3. This call
                    // runs even when the rail's label is empty.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol1) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.RefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.RefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // RefVol3 writes codes from DDRRef2, the list its getVol case also reads.
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol5) != "")
                    {
                        // Sends the DDRRef5 value, then sets GPU=on so later getVol refreshes use
                        // getGTOffset instead of the BIOS.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)VOLTAGE_TYPE.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol6) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol7) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol8) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.RefVol9:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol9) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.RefVol10:
                    if (SystemInfor((int)SYSTEMINFOR.Item_RefVol10) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)VOLTAGE_TYPE.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)VOLTAGE_TYPE.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)VOLTAGE_TYPE.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)VOLTAGE_TYPE.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)VOLTAGE_TYPE.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.Item_VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for each item. An empty string marks the item unsupported on
        /// this board, and that result gates table building, reads and writes across the class.
        /// Some items return "1" as a plain flag, and some labels apply only when sMB contains
        /// "Z3".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string msg = "";
            byte bTemp;
            switch (info)
            {
                case (int)SYSTEMINFOR.Item_ChipName:
                    msg = "Intel";
                    break;
                case (int)SYSTEMINFOR.Item_ChipAlaisName:
                    msg = sMB;
                    break;
                case (int)SYSTEMINFOR.Item_DeviceChipName:
                    msg = "Intel";
                    break;
                case (int)SYSTEMINFOR.Item_DeviceChipAlaisName:
                    msg = sMB;
                    break;
                case (int)SYSTEMINFOR.Item_HWMonitor:
                    msg = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.Item_SuperIO:
                    msg = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.Item_RingRatio:
                    // The ring ratio is offered only while CPU.LockMailBox returns false.
                    msg = !this.CPU.LockMailBox() ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.Item_CPURatio:
                    msg = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.Item_BCLK:
                    msg = "1";
                    break;
                case (int)SYSTEMINFOR.Item_GPURatio:
                    msg = "1";
                    break;
                case (int)SYSTEMINFOR.Item_FSB:
                    // FSB, Vol1, RefVol5 and Item_OC_Refclk are supported only when sMB contains
                    // "Z3".
                    msg = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.Item_tRFC:
                    msg = "1";
                    break;
                case (int)SYSTEMINFOR.Item_tRC:
                    msg = "1";
                    break;
                case (int)SYSTEMINFOR.Item_Vol1:
                    // Without "Z3" the core rail is unsupported, so buildTable leaves Vol1 empty
                    // and getVol and setVol skip it.
                    msg = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Item_Vol2:
                    msg = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.Item_Vol3:
                    msg = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.Item_Vol4:
                    // Empty labels, as for Vol4 and most reference and offset rails, switch those
                    // rails off for buildTable, getVol and setVol.
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_Vol5:
                    msg = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.Item_Vol6:
                    msg = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol1:
                    msg = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol2:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol3:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol4:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol5:
                    msg = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol6:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol7:
                    msg = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol8:
                    msg = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol9:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol10:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset1:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset2:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset3:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset4:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset5:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset6:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol1:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol2:
                    msg = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol3:
                    msg = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol4:
                    msg = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol5:
                    msg = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol6:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol7:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_FanSpdThresh:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_CPUFan:
                    msg = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Item_PumpFan:
                    msg = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.Item_SYSFan1:
                    msg = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.Item_SYSFan2:
                    msg = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.Item_SYSFan3:
                    msg = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.Item_SYSFan4:
                    msg = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.Item_SYSFan5:
                    msg = "SYS fan 5";
                    break;
                case (int)SYSTEMINFOR.Item_WYSWYG:
                    msg = "1";
                    break;
                case (int)SYSTEMINFOR.Item_OC_Refclk:
                    msg = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.Item_OC_CPURefclk:
                    msg = "1";
                    break;
                case (int)SYSTEMINFOR.Item_OC_Default:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_TemperatureReading:
                    msg = "CPU";
                    break;
                case (int)SYSTEMINFOR.Item_TemperatureReading_SOC:
                    msg = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.Item_TemperatureReading_SYS:
                    msg = "System";
                    break;
                case (int)SYSTEMINFOR.Item_PowerReading:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_Chipset:
                    msg = "Intel";
                    break;
                case (int)SYSTEMINFOR.Item_APICName:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_Battery:
                    msg = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Item_VCoreSupport:
                    msg = "1";
                    break;
                case (int)SYSTEMINFOR.Item_New_Bios:
                    {
                        // Only the top bit counts, so 0x80 or 0xC5 give "1" and 0x7F gives "".
                        // Convert.ToByte throws if the value does not fit in a byte.
                        bTemp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        msg = ((bTemp >> 7) == 1) ? "1" : "";
                    }
                    break;
                case (int)SYSTEMINFOR.Item_New_AMAP:
                    {
                        bTemp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masks bit 6 before shifting, so 0x40 or 0x7F give "1" and 0x80 gives "".
                        bTemp = (byte)(bTemp & 0x40);
                        msg = ((bTemp >> 6) == 1) ? "1" : "";
                    }
                    break;
                // Unknown items return "", which reads as unsupported.
                default:
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Labels for the same items, gated as in SystemInfor: LockMailBox for the ring ratio and
        /// "Z3" for core and GT voltage. Translated labels come from the current WPF application's
        /// resources. FindResource throws when a key is missing, and "as string" turns a non-string
        /// resource into null.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string msg = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Item_RingRatio:
                    msg = !this.CPU.LockMailBox() ? System.Windows.Application.Current.FindResource("m_Ringratio") as string : "";
                    break;
                case (int)SYSTEMINFOR.Item_BCLK:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_SA_BCLK:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_Vol1:
                    // Core voltage has a label only when sMB contains "Z3", matching the support
                    // check in SystemInfor.
                    msg = sMB.Contains("Z3") ? System.Windows.Application.Current.FindResource("m_CPUCore_V") as string : "";
                    break;
                case (int)SYSTEMINFOR.Item_Vol2:
                    msg = System.Windows.Application.Current.FindResource("m_SA_V") as string;
                    break;
                case (int)SYSTEMINFOR.Item_Vol3:
                    msg = System.Windows.Application.Current.FindResource("m_IO_V") as string;
                    break;
                case (int)SYSTEMINFOR.Item_Vol4:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_Vol5:
                    msg = System.Windows.Application.Current.FindResource("m_PLLOC_V") as string;
                    break;
                case (int)SYSTEMINFOR.Item_Vol6:
                    msg = System.Windows.Application.Current.FindResource("m_DRAM_V") as string;
                    break;
                case (int)SYSTEMINFOR.Item_RefVol1:
                    msg = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol2:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol3:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol4:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol5:
                    msg = sMB.Contains("Z3") ? System.Windows.Application.Current.FindResource("m_GT_V") as string : "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol6:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol7:
                    msg = System.Windows.Application.Current.FindResource("m_PCH_V") as string;
                    break;
                case (int)SYSTEMINFOR.Item_RefVol8:
                    msg = System.Windows.Application.Current.FindResource("m_STPLL_V") as string;
                    break;
                case (int)SYSTEMINFOR.Item_RefVol9:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RefVol10:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset1:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset2:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset3:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset4:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset5:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_VolOffset6:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol1:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol2:
                    msg = System.Windows.Application.Current.FindResource("m_DRAM_V") as string;
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol3:
                    msg = System.Windows.Application.Current.FindResource("m_IO_V") as string;
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol4:
                    msg = System.Windows.Application.Current.FindResource("m_SA_V") as string;
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol5:
                    msg = System.Windows.Application.Current.FindResource("m_PCH_V") as string;
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol6:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_HW_Vol7:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_CPUFan:
                    msg = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Item_PumpFan:
                    msg = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.Item_SYSFan1:
                    msg = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.Item_SYSFan2:
                    msg = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.Item_SYSFan3:
                    msg = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.Item_SYSFan4:
                    msg = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.Item_SYSFan5:
                    msg = "SYS fan 5";
                    break;
                case (int)SYSTEMINFOR.Item_TemperatureReading:
                    // Some labels differ from SystemInfor's, for example "CPU core" here against
                    // "CPU" there, and Item_OC_Refclk is empty here while SystemInfor can return
                    // "1".
                    msg = "CPU core";
                    break;
                case (int)SYSTEMINFOR.Item_TemperatureReading_SOC:
                    msg = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.Item_TemperatureReading_SYS:
                    msg = System.Windows.Application.Current.FindResource("m_SYS") as string;
                    break;
                case (int)SYSTEMINFOR.Item_PowerReading:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_RingVoltage:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_Vol7:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_Display:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_OSOpt:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_Ddr4:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_DOCP:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_XMP:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_MCREnhance:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_MemorySPDRead:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_DimmOne:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_DimmTwo:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_DimmThr:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_DimmFou:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_TrainTime:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_TrainHandle:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_SleepState:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_FixedTRindWord:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_ClockSpccry:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_FanSpdThresh:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_SuperIO_Dafault:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_SuperIO_Control:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_SuperIO_Setting:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_OC_Refclk:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_OC_Default:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_OC_Manual:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_OC_CPURefclk:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_GPURatio:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_CPURatio:
                    msg = "";
                    break;
                case (int)SYSTEMINFOR.Item_bCLK:
                    msg = "";
                    break;
                // Unknown items return an empty label.
                default:
                    break;
            }
            return msg;
        }

        /// <summary>
        /// SMBus slave and port pairs that ByteRead and ByteWrite use for each rail. Members with
        /// equal values are the same enum value, so VOL6 and REFVOL10, or REFVOL6 and REFVOL9,
        /// reach the same slave and port.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int //Old SMBus Slave Address
        { 
            CLOCK_GEN = 0xD2, 
            VOL1_SLV = 0x80,/*CPU Core Voltage*/ VOL1_PORT = 0, 
            VOL2_SLV = 0x20,/*System Agent Voltage*/ VOL2_PORT = 1, 
            VOL3_SLV = 0x20,/*IO Voltage*/ VOL3_PORT = 2, 
            VOL4_SLV = 0x2A,/*-*/ VOL4_PORT = 2, 
            VOL5_SLV = 0x26,/*PLL OC Voltage*/ VOL5_PORT = 3,
            VOL6_SLV = 0x26,/*VCCIO*/ VOL6_PORT = 1,
            REFVOL1_SLV = 0x28,/*DDRREF*/ REFVOL1_PORT = 3, 
            REFVOL2_SLV = 0x28,/*DDR CH_A Voltage*/ REFVOL2_PORT = 1, 
            REFVOL3_SLV = 0x28,/*DDR CH_B Voltage*/ REFVOL3_PORT = 2, 
            REFVOL4_SLV = 0x2A,/*-*/ REFVOL4_PORT = 1, 
            REFVOL5_SLV = 0x80,/*-*/ REFVOL5_PORT = 1, 
            REFVOL6_SLV = 0x2A,/*-*/ REFVOL6_PORT = 3, 
            REFVOL7_SLV = 0x26,/*PCH Voltage*/ REFVOL7_PORT = 2, 
            REFVOL8_SLV = 0x20,/*PLL SOC Voltage*/ REFVOL8_PORT = 3, 
            REFVOL9_SLV = 0x2A,/*-*/ REFVOL9_PORT = 3, 
            REFVOL10_SLV = 0x26,/*Slave Address*/ REFVOL10_PORT = 1, 
            HW_MONITOR2 = 0x5c, 
            HW_MONITOR3 = 0x5a 
        }

        /// <summary>
        /// Warning limits in table units, 100000 per returned unit, so Vol2_Upper 121000 is
        /// position 61 of its list. The FSB limits are compared directly with FSB list entries.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 103, FSB_Lower = 97,//FSB
            Vol1_Upper = 136000, Vol1_Lower = 0,//Vol1
            Vol2_Upper = 121000, Vol2_Lower = 0,//Vol2
            Vol3_Upper = 116000, Vol3_Lower = 0,//Vol3
            Vol4_Upper = 131000, Vol4_Lower = 0,//Vol4
            Vol5_Upper = 131000, Vol5_Lower = 0,//Vol5
            Vol6_Upper = 146000, Vol6_Lower = 0,//Vol6
            RefVol_Upper = 281000, RefVol_Lower = 0,//RefVol
            RefVol2_Upper = 81000, RefVol2_Lower = 0,//RefVol2
            RefVol3_Upper = 81000, RefVol3_Lower = 0,//RefVol3
            RefVol4_Upper = 131000, RefVol4_Lower = 0,//RefVol4
            RefVol5_Upper = 136000, RefVol5_Lower = 0,//RefVol5
            RefVol6_Upper = 131000, RefVol6_Lower = 0,//RefVol6
            RefVol7_Upper = 121000, RefVol7_Lower = 0,//RefVol7
            RefVol8_Upper = 131000, RefVol8_Lower = 0,//RefVol8
            RefVol9_Upper = 116000, RefVol9_Lower = 0,//RefVol9
            RefVol10_Upper = 350000, RefVol10_Lower = 0,//RefVol10
            /// <summary>
            /// getWarningLevel reads VolOffset1_Upper, while IsWarningLevel reads VolOffset2_Upper
            /// for the same rails; both are 5000, so the two agree.
            /// </summary>
            VolOffset1_Upper = 5000, VolOffset1_Lower = 0,//VolOffset1
            VolOffset2_Upper = 5000, VolOffset2_Lower = 0,//VolOffset2
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0,//VolOffset3
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0,//VolOffset4
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0,//VolOffset5
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0,//VolOffset6
        }
        /// <summary>
        /// Integer codes for rails and settings, numbered upward from 11500000 in member order.
        /// Every switch in this class and the constructor's range are keyed on these numbers, so
        /// inserting or reordering members changes what a passed or stored integer means.
        /// </summary>
        public enum VOLTAGE_TYPE
        {
            RingRatio = 11500000,
            CpuRatio,
            FSB,
            Vol1,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            RefVol1,
            RefVol2,
            RefVol3,
            RefVol4,
            RefVol5,
            RefVol6,
            RefVol7,
            RefVol8,
            RefVol9,
            RefVol10,
            VolOffset1,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            VolOffset5,
            VolOffset6,
            FanSpdThreshold,
            FanControlCpu1,
            FanControlPump1,
            SuperIODefault,
            SuperIOSetting,
            OCDefault,
            OCManual,
            GPURatio,
            HW_Vol1,
            HW_Vol2,
            HW_Vol3,
            HW_Vol4,
            HW_Vol5,
            HW_Vol6,
            HW_Vol7
        }
    }
}
