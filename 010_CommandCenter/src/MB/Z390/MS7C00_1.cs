/*
 * Builds this board's voltage lookup tables, reads current settings back as positions in those
 * tables, writes chosen positions to the hardware, and reports which items the board offers. Table
 * values are in units of 1/100000 volt, so 60000 is 0.60 V. Each table in vt pairs with a list of
 * raw register codes at the same positions. getVol, getVolDefault, setVol, IsWarningLevel and
 * getWarningLevel all work on those positions, so a position only means something against the
 * table its item uses. SystemInfor acts as the on/off switch: when it returns an empty label,
 * reads, writes and table builds for that item are skipped. getVol also caches the last value of
 * each item in the inherited m_ fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Management;
using System.Timers;
using CommandCenter.UPI;
using System.Threading.Tasks; 
using System.ServiceProcess;

namespace CommandCenter.MB.Z390
{
    /// <summary>
    /// Overrides the Mainboard hooks for voltages, defaults, warning limits and labels. vt,
    /// read_INI, the m_ value caches, the fan fields and the service objects used below are all
    /// inherited, since this class declares none of them.
    /// </summary>
    class MS7C00_1 : Mainboard
    {
        // Constructors
        #region ------- Constructors  -------
        public MS7C00_1()
        {
            // getVol reads the key Ring in section VOL of this INI file before it falls back to
            // the BIOS data lookup for the ring ratio.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Parallel.For runs i from 0 to 31 (the upper bound is exclusive). Iterations may run
            // at the same time and in any order, so the log lines can come out of sequence and
            // buildTable calls can overlap. Each index is logged under its base-class SYSTEMINFOR
            // name before buildTable is called with it.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);

                buildTable(i);
            });

            // up9506 is created from the bus service only after the table loop. The VOL6 and
            // REFVOL_5 reads and writes go through it, so those paths depend on construction
            // having finished.
            this.up9506 = new uP9506(this.Class_MSISMBService); 


            // Board-specific values for the inherited second CPU-fan and second system-fan fields.
            // Each fan gets a register value, a bank and a speed entry. The numbers are given as
            // they stand and are not computed here.
            nCPUFan2 = 198;
            nSysFan2 = 200;

            nCPUFan2_Bank = 8;
            nSysFan2_Bank = 9;
            nCPUFan2_Speed = 19;
            nSysFan2_Speed = 21;

            // Default settings for the same two fans: a pair of defaults plus a pair of default
            // speeds. These are plain constants set once per instance.
            nDefaultCPUFan_2 = 27;
            nDefaultSysFan_2 = 36;

            nDefaultCPUFanSpeed_2 = 66;
            nDefaultSysFanSpeed_2 = 67;
        }
        #endregion

        // Methods
        #region ------- Create Table -------

        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Results are collected in table units and converted to volts only at the final
            // return, so 120000 comes back as 1.2. pos1 is set to the table position of the value
            // read, or to -1 when IndexOf finds no match. When no hardware read happens, pos1 is
            // left at 0.
            float fVol = 0;
            byte bVol = 0;
            List<string> ItemNameList = new List<string>();
            string strVol = "";
            bool bModified = false;

            // pos1 is cleared first. A call without bHWAction, or for a disabled item, still hands
            // the caller a defined position of 0.
            pos1 = 0;

            switch (Vol)
            {
                case (int)VOLTAGE_SEGMENT.VOL3:
                    // The hardware path runs only when the caller asks for it and SystemInfor
                    // reports the ring ratio as available. SystemInfor returns an empty label
                    // while CPU.LockMailBox() is true.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO, 0) != "")
                    {
                        // Read from bios for wSet M.I.T ratio
                        strVol = read_INI.IniReadValue("VOL", "Ring");
                        // A non-blank INI value takes priority, and then the BIOS data service is
                        // never asked. An INI value that Convert.ToInt16 cannot parse throws,
                        // because that conversion sits outside the try.
                        if (string.IsNullOrWhiteSpace(strVol))
                        {
                            // GetBIOS fills strVol and sets bModified. The string is parsed only
                            // when bModified comes back true; otherwise the ratio becomes -1,
                            // which matches no entry in the ratio table.
                            strVol = Class_MSIBIOSDataService.GetBIOS(ref ItemNameList, "Ring Ratio", ref bModified);
                            if (bModified)
                            {
                                try
                                {
                                    fVol = (float)(Class_LogMessage.StringToInt(strVol));
                                }
                                catch (Exception)
                                {
                                    // A value that StringToInt cannot convert is treated like a
                                    // missing one: -1, giving pos1 = -1.
                                    fVol = -1;
                                }
                            }
                            else
                                fVol = -1;
                        }
                        else
                            fVol = Convert.ToInt16(strVol);

                        // pos1 becomes the ratio's position in RingRatio, or -1 when that ratio is
                        // not offered.
                        pos1 = vt.RingRatio.IndexOf(fVol);
                    }

                    fVol = pos1;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6, 0) != "")
                    {
                        // The core voltage comes from up9506 rather than a bus register. The raw
                        // reading is then snapped to the closest table entry below.
                        m_Vol1 = this.up9506.getVCoreVoltage(138);  
                        // OrderBy ranks every Vol1 entry by GetVoltageDiscount against the
                        // reading, and First takes the best one. OrderBy is stable, so on a tie
                        // the earlier entry wins. The -1 entry at position 0 is a candidate like
                        // any other. Example: a reading ranked closest to 121000 resolves to
                        // position 123, because (121000 - 60000) / 500 + 1 = 123.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // After a successful read, m_Vol1 holds the table entry rather than the
                        // raw reading. A later call without bHWAction returns that snapped value.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    fVol = m_Vol1;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL7, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x20, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // Vol2ToSMBVal holds codes 45 down to 1 and 128 to 223, with no 0. A raw 0
                        // is therefore looked up as 0x80, which is position 45, 1.05 V.
                        if (bVol == 0)
                            bVol = 0x80;

                        // A code outside the table gives pos1 = -1. The range check then leaves
                        // m_Vol2 holding its previous value.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    fVol = m_Vol2;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL8, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x20, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Vol3ToSMBVal holds codes 163 down to 129 and 0 to 105. A raw 0x80 is
                        // looked up as 0, which is position 35, 0.95 V.
                        if (bVol == 0x80)
                            bVol = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fVol = m_Vol3;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL9, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        // Vol4ToSMBVal holds 168 down to 129 and 0 to 100. A raw 0x80 is read as
                        // code 0, position 40, 1.00 V.
                        if (bVol == 0x80)
                            bVol = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fVol = m_Vol4;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL10, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        // Vol5ToSMBVal holds 188 down to 129 and 0 to 30. A raw 128 becomes code
                        // 0, position 60, 1.20 V.
                        if (bVol == 128)
                            bVol = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fVol = m_Vol5;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL11, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));

                        // Vol6ToSMBVal holds 60 down to 1 and 128 to 228. A raw 0 is looked up as
                        // 0x80, position 60, 1.20 V. setVol writes that code back out as 0.
                        if (bVol == 0)
                            bVol = 0x80;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fVol = m_Vol6;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL1, 0) != "")
                    {

                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x28, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // DDRRefToSMBVal holds 254 down to 129 and 0 to 127. A raw 128 becomes 0,
                        // position 126, 2.50 V.
                        if (bVol == 128)
                            bVol = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fVol = m_RefVol1;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_2:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL2, 0) != "")
                    {

                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x28, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // The DDRRef2 layout depends on the DRAM voltage at the time
                        // buildRefVolTable2 ran. With DRAM at 1.20 V, code 128 sits at position 96
                        // and means 0.60 V. A raw 0 is looked up as 128.
                        if (bVol == 0)
                            bVol = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol2;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL3, 0) != "")
                    {

                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x28, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (bVol == 0)
                            bVol = 128;
                        // This item reads its own register but looks the code up in the REFVOL_2
                        // lists (DDRRef2ToSMBVal and DDRRef2). setVol, getVolDefault and
                        // IsWarningLevel use the same lists for it. The result is stored in
                        // m_RefVol3.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fVol = m_RefVol3;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL4, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // DDRRef4 has the same layout as Vol4. A raw 128 becomes 0, position 40,
                        // 1.00 V.
                        if (bVol == 128)
                            bVol = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fVol = m_RefVol4;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL5, 0) != "")
                    {
                        // The GT voltage also comes from up9506 and is snapped to the closest
                        // DDRRef5 entry. DDRRef5 is -1 followed by 0.600 to 1.720 V in steps of
                        // 0.005 V.
                        m_RefVol5 = this.up9506.getGPUVoltage(138); 
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fVol = m_RefVol5;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL6, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // DDRRef6 has the same layout as Vol4: a raw 128 becomes 0, position 40,
                        // 1.00 V.
                        if (bVol == 128)
                            bVol = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fVol = m_RefVol6;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL7, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // DDRRef7 has the same codes as Vol2. A raw 0 is looked up as 128,
                        // position 45, 1.05 V.
                        if (bVol == 0)
                            bVol = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fVol = m_RefVol7;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL8, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x20, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        // DDRRef8 holds 173 down to 129 and 0 to 95. A raw 128 becomes 0, position
                        // 45, 1.05 V.
                        if (bVol == 128)
                            bVol = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fVol = m_RefVol8;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL9, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x2A, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        // DDRRef9 has the same layout as Vol3: a raw 128 becomes 0, position 35,
                        // 0.95 V.
                        if (bVol == 128)
                            bVol = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    fVol = m_RefVol9;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL10, 0) != "")
                    {
                        // Looking for interface data
                        bVol = Convert.ToByte(this.Class_MSISMBService.ByteRead(0x26, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        // DDRRef10 holds 138 down to 129 and 0 to 80. A raw 128 becomes 0,
                        // position 10, 3.30 V.
                        if (bVol == 128)
                            bVol = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    fVol = m_RefVol10;
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET1, 0) != "")
                    {
                        // The offset items read through getVolOffset with a channel number. The
                        // item-to-channel mapping is 1→0, 2→2, 3→1, 4→3, 5→4, 6→5. setVol uses the
                        // same mapping, so the two must change together.
                        m_VolOffset1 = getVolOffset(0);
                        // The float is truncated to Int32 and then widened to Int64 before the
                        // lookup. A reading of 2500.7 therefore matches the entry 2500 at position
                        // 25. In the offset tables, position n holds n * 100.
                        pos1 = vt.VolOffset1.IndexOf((Int64)(Int32)m_VolOffset1);
                    }
                    fVol = m_VolOffset1;
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET2, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((Int64)(Int32)m_VolOffset2);
                    }
                    fVol = m_VolOffset2;
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET3, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((Int64)(Int32)m_VolOffset3);
                    }
                    fVol = m_VolOffset3;
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET4, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((Int64)(Int32)m_VolOffset4);
                    }
                    fVol = m_VolOffset4;
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET5, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((Int64)(Int32)m_VolOffset5);
                    }
                    fVol = m_VolOffset5;
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET6, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((Int64)(Int32)m_VolOffset6);
                    }
                    fVol = m_VolOffset6;
                    break;
                case (int)VOLTAGE_SEGMENT.HWVOL_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVOL1, 0) != "")
                    {
                        // This monitoring item is read once, with no retry loop. The following
                        // monitoring items do retry.
                        m_HWVol1 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    fVol = m_HWVol1 * 100;
                    break;
                case (int)VOLTAGE_SEGMENT.HWVOL_2:                                            /* DRAM */
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVOL2, 0) != "")
                    {
                        // Repeats the read until it returns a positive value or retry passes 5, so
                        // there are at most seven reads, with no pause between them. A zero or
                        // negative result from the last read is kept as the value.
                        int retry = 0;
                        while (true)
                        {
                            // The DRAM reading is doubled before it is cached. A reading of 600 is
                            // stored as 1200 and returned as 1.2, because 1200 * 100 / 100000 =
                            // 1.2.
                            m_HWVol2 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (m_HWVol2 > 0)
                                break;
                            else if (retry > 5)
                                break;
                            retry++;
                        }
                    }
                    // Multiplying by 100 here and dividing by 100000 at the end means a monitoring
                    // item returns its cached reading divided by 1000.
                    fVol = m_HWVol2 * 100;
                    break;
                case (int)VOLTAGE_SEGMENT.HWVOL_3:                                            /* CPU IO */
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVOL3, 0) != "")
                    {
                        int retry = 0;
                        while (true)
                        {
                            // The same channel, 134, is also read for HWVOL_6 and HWVOL_7. Only
                            // the m_ field each result is cached in differs.
                            m_HWVol3 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (m_HWVol3 > 0)
                                break;
                            else if (retry > 5)
                                break;
                            retry++;
                        }
                    }
                    fVol = m_HWVol3 * 100;
                    break;
                case (int)VOLTAGE_SEGMENT.HWVOL_4:                                            /* CPU SA */
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVOL4, 0) != "")
                    {
                        int retry = 0;
                        while (true)
                        {
                            m_HWVol4 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (m_HWVol4 > 0)
                                break;
                            else if (retry > 5)
                                break;
                            retry++;
                        }
                    }
                    fVol = m_HWVol4 * 100;
                    break;
                case (int)VOLTAGE_SEGMENT.HWVOL_5:                                            /* PCH */
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVOL5, 0) != "")
                    {
                        int retry = 0;
                        while (true)
                        {
                            m_HWVol5 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (m_HWVol5 > 0)
                                break;
                            else if (retry > 5)
                                break;
                            retry++;
                        }
                    }
                    fVol = m_HWVol5 * 100;
                    break;
                case (int)VOLTAGE_SEGMENT.HWVOL_6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVOL6, 0) != "")
                    {
                        int retry = 0;
                        while (true)
                        {

                            // Same retry pattern as the other monitoring items. The value is
                            // cached in m_HWVol6.
                            m_HWVol6 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (m_HWVol6 > 0)
                                break;
                            else if (retry > 5)
                                break;
                            retry++;
                        }
                    }
                    fVol = m_HWVol6 * 100;
                    break;
                case (int)VOLTAGE_SEGMENT.HWVOL_7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVOL7, 0) != "")
                    {
                        int retry = 0;
                        while (true)
                        {
                            // Same retry pattern again. The value is cached in m_HWVol7.
                            m_HWVol7 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (m_HWVol7 > 0)
                                break;
                            else if (retry > 5)
                                break;
                            retry++;
                        }
                    }
                    fVol = m_HWVol7 * 100;
                    break;
            }


            // Converts table units to volts. A Vol that matches no case returns 0, with pos1 still
            // 0.
            return fVol / 100000;
        }

        public override double getVolDefault(int Vol)
        {
            // The default is a table position, not a voltage, and the caller uses it as an index
            // into the item's list. It stays -1 for an item without a case here, and IndexOf also
            // yields -1 when the default value is missing from the table.
            double defvol = -1;

            switch (Vol) // ring rtio
            {
                case (int)VOLTAGE_SEGMENT.VOL3:
                    // The ring ratio default is simply the first position of RingRatio.
                    defvol = 0;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL4:
                    int OCMaxRatio = 0, OCMinRatio = 0;
                    // Uses the CPU's highest non-turbo ratio as the default multiplier. For
                    // example, a ratio of 36 gives the position of 36 in vt.Multiplier. The
                    // minimum ratio is fetched but not used.
                    this.Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref OCMaxRatio, ref OCMinRatio);
                    defvol = vt.Multiplier.IndexOf(OCMaxRatio);
                    break;
                case (int)GPU_STEP.GPU_ITEM: // gpu ratio
                    // SystemInfor returns "1" for GPU_RATIO on this board, so this branch always
                    // runs.
                    if (SystemInfor((int)SYSTEMINFOR.GPU_RATIO, 0) != "")
                    {
                        int nTemp = 0;
                        // The current GPU ratio comes from a memory read at a fixed address. The
                        // default is that ratio's position in GPURatio, or -1 when the ratio is
                        // not in the table.
                        nTemp = Class_PELRAVELCommService.readMemory(0xFED15998);
                        defvol = Convert.ToDouble(vt.GPURatio.IndexOf(nTemp));
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOL6:
                    {
                        // 1.20 V would be position 121 in Vol1, since (120000 - 60000) / 500 + 1 =
                        // 121. buildVolTable1 always puts -1 first, though, so the check swaps the
                        // target to -1 and the default becomes position 0.
                        long defVol = 1200 * 100;
                        if (vt.Vol1[0] < 0)
                            defVol = -1;
                        defvol = vt.Vol1.IndexOf(defVol);
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOL7:
                    // Code 128 sits at position 45 in Vol2ToSMBVal, which is 1.05 V.
                    defvol = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)VOLTAGE_SEGMENT.VOL8:
                    // Code 0 sits at position 35, right after the 35 codes from 163 down to 129,
                    // and means 0.95 V.
                    defvol = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_SEGMENT.VOL9:
                    // Code 0 follows the 40 codes from 168 down to 129, giving position 40, 1.00
                    // V.
                    defvol = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_SEGMENT.VOL10:
                    // Vol5 reaches 1.20 V at position 60 and 1.30 V at position 70. bNewCPU picks
                    // which of the two is the default.
                    defvol = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? (long)1300 * 100 : (long)1200 * 100);
                    break;
                case (int)VOLTAGE_SEGMENT.VOL11:
                    // Code 128 follows the 60 codes from 60 down to 1, giving position 60, 1.20 V.
                    defvol = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_1:
                    // Code 0 follows the 126 codes from 254 down to 129, giving position 126, 2.50
                    // V.
                    defvol = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_2:
                case (int)VOLTAGE_SEGMENT.REFVOL_3:
                    // Both items share the DDRRef2 lists. Where code 128 lands depends on how many
                    // left-side entries buildRefVolTable2 produced: 96 with DRAM at 1.20 V.
                    defvol = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_4:
                    // Position 40, 1.00 V, the same as VOL9.
                    defvol = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_5:
                    // As with VOL6, the -1 entry at position 0 takes over. Position 81, which is
                    // 1.00 V, would only be used for a table without it.
                    long defVol2 = 1000 * 100;
                    if (vt.DDRRef5[0] < 0)
                        defVol2 = -1;

                    defvol = vt.DDRRef5.IndexOf(defVol2);
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_6:
                    // Position 40, 1.00 V.
                    defvol = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_7:
                    // Position 45, 1.05 V.
                    defvol = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_8:
                    // Position 45, 1.05 V.
                    defvol = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_9:
                    // Position 35, 0.95 V.
                    defvol = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_10:
                    // Code 0 follows the ten codes from 138 down to 129, giving position 10, 3.30
                    // V.
                    defvol = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_1:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_2:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_3:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_4:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_5:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_6:
                    // All six offset items take position 0, a zero offset. The lookup uses
                    // VolOffset2 for all of them.
                    defvol = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return defvol;
        }

        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Returns true when the table value at pos is at or above the item's upper limit,
            // because the checks are written as not-below. pos must be a valid index into that
            // item's list, or the List indexer throws. The -1 entries fall below every limit.
            bool warning = false;

            switch (Vtype)
            {
                case (int)VOLTAGE_SEGMENT.BCLK:
                    // BCLK is the only two-sided check. The limits 97 and 103 themselves do not
                    // warn.
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL6:
                    // Vol1 position 153 holds 136000 and warns; position 152 holds 135500 and does
                    // not.
                    if (!(vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL7:
                    // Vol2 position 61 holds 121000, the first entry that warns.
                    if (!(vt.Vol2[pos] < (int)VOLTAGE_THRESHOLD.Vol2_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL8:
                    if (!(vt.Vol3[pos] < (int)VOLTAGE_THRESHOLD.Vol3_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL9:
                    if (!(vt.Vol4[pos] < (int)VOLTAGE_THRESHOLD.Vol4_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL10:
                    if (!(vt.Vol5[pos] < (int)VOLTAGE_THRESHOLD.Vol5_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL11:
                    if (!(vt.Vol6[pos] < (int)VOLTAGE_THRESHOLD.Vol6_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_1:
                    if (!(vt.DDRRef[pos] < (int)VOLTAGE_THRESHOLD.RefVol_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_2:
                case (int)VOLTAGE_SEGMENT.REFVOL_3:
                    // REFVOL_2 and REFVOL_3 share DDRRef2 and the 0.81 V limit. With DRAM at 1.20
                    // V, the first entry that warns is position 138, which holds 81000.
                    if (!(vt.DDRRef2[pos] < (int)VOLTAGE_THRESHOLD.RefVol2_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_4:
                    if (!(vt.DDRRef4[pos] < (int)VOLTAGE_THRESHOLD.RefVol4_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_5:
                    if (!(vt.DDRRef5[pos] < (int)VOLTAGE_THRESHOLD.RefVol5_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_6:
                    if (!(vt.DDRRef6[pos] < (int)VOLTAGE_THRESHOLD.RefVol6_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_7:
                    if (!(vt.DDRRef7[pos] < (int)VOLTAGE_THRESHOLD.RefVol7_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_8:
                    if (!(vt.DDRRef8[pos] < (int)VOLTAGE_THRESHOLD.RefVol8_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_1:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_2:
                    // VOLOFFSET_1 and VOLOFFSET_2 are checked against the VolOffset2 list.
                    // Position 50 holds 5000, so every position from 50 up warns.
                    if (!(vt.VolOffset2[pos] < (int)VOLTAGE_THRESHOLD.VolOffset2_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_3:
                    // Position 100 holds 10000, the first VolOffset3 entry that reaches the limit.
                    if (!(vt.VolOffset3[pos] < (int)VOLTAGE_THRESHOLD.VolOffset3_Upper))
                        warning = true;
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_4:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_5:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_6:
                    // Items 4 to 6 all use the VolOffset4 list. Warnings start at position 200,
                    // which holds 20000.
                    if (!(vt.VolOffset4[pos] < (int)VOLTAGE_THRESHOLD.VolOffset4_Upper))
                        warning = true;
                    break;
            }
            return warning;
        }

        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Gives the range of positions below the warning area: minIndex is 0 for every voltage
            // item, and maxIndex is the entry closest to the upper limit. First throws on an empty
            // list, so the item's table must be built before this is called. A Vtype without a
            // case leaves both refs unchanged.
            switch (Vtype)
            {
                case (int)VOLTAGE_SEGMENT.BCLK:
                    // Falls back to the whole FSB table when 97 or 103 is not an entry: 0 for the
                    // low end and the last index for the high end.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)VOLTAGE_SEGMENT.VOL6:
                    {
                        bool firstNum = true;
                        // The closest entry goes through a string and a double and back to int.
                        // Whole-number entries such as 136000 survive unchanged, giving maxIndex
                        // 153.
                        var nearestText = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        int nearest = (int)Convert.ToDouble(nearestText);
                        maxIndex = vt.Vol1.IndexOf(nearest) > -1 ? vt.Vol1.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOL7:
                    {
                        bool firstNum = true;
                        // The closest Vol2 entry to 121000 is position 61. Because nearest comes
                        // from the same list, IndexOf always finds it and the fallback to 0 is not
                        // reached.
                        var nearest = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        maxIndex = vt.Vol2.IndexOf(nearest) > -1 ? vt.Vol2.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOL8:
                    {
                        bool firstNum = true;
                        // The closest Vol3 entry to 116000 is position 56: 35 + (116000 - 95000) /
                        // 1000.
                        var nearest = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        maxIndex = vt.Vol3.IndexOf(nearest) > -1 ? vt.Vol3.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOL9:
                    {
                        bool firstNum = true;
                        // The closest Vol4 entry to 131000 is position 71: 40 + 31.
                        var nearest = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        maxIndex = vt.Vol4.IndexOf(nearest) > -1 ? vt.Vol4.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOL10:
                    {
                        bool firstNum = true;
                        // The closest Vol5 entry to 131000 is position 71: 60 + 11.
                        var nearest = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        maxIndex = vt.Vol5.IndexOf(nearest) > -1 ? vt.Vol5.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOL11:
                    {
                        bool firstNum = true;
                        // The closest Vol6 entry to 146000 is position 86: 60 + 26.
                        var nearest = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        maxIndex = vt.Vol6.IndexOf(nearest) > -1 ? vt.Vol6.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_1:
                    {
                        bool firstNum = true;
                        // The closest DDRRef entry to 281000 is position 157: 126 + 31.
                        var nearest = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        maxIndex = vt.DDRRef.IndexOf(nearest) > -1 ? vt.DDRRef.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_2:
                case (int)VOLTAGE_SEGMENT.REFVOL_3:
                    {
                        bool firstNum = true;
                        // REFVOL_2 and REFVOL_3 share the DDRRef2 list and limit. With DRAM at
                        // 1.20 V, the result is position 138.
                        var nearest = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        maxIndex = vt.DDRRef2.IndexOf(nearest) > -1 ? vt.DDRRef2.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_4:
                    {
                        bool firstNum = true;
                        var nearest = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                        maxIndex = vt.DDRRef4.IndexOf(nearest) > -1 ? vt.DDRRef4.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_5:
                    {
                        bool firstNum = true;
                        // The closest DDRRef5 entry to 136000 is position 153, the same as for the
                        // core voltage.
                        var nearest = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        maxIndex = vt.DDRRef5.IndexOf(nearest) > -1 ? vt.DDRRef5.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_6:
                    {
                        bool firstNum = true;
                        var nearest = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        maxIndex = vt.DDRRef6.IndexOf(nearest) > -1 ? vt.DDRRef6.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_7:
                    {
                        bool firstNum = true;
                        // The closest DDRRef7 entry to 121000 is position 61.
                        var nearest = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        maxIndex = vt.DDRRef7.IndexOf(nearest) > -1 ? vt.DDRRef7.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_8:
                    {
                        bool firstNum = true;
                        // The closest DDRRef8 entry to 131000 is position 71: 45 + 26.
                        var nearest = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                        maxIndex = vt.DDRRef8.IndexOf(nearest) > -1 ? vt.DDRRef8.IndexOf(nearest) : 0;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_1:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_2:
                    {
                        bool firstNum = true;
                        // Offsets 1 and 2 search VolOffset1 with the 5000 limit, giving position
                        // 50. The offset cases fall back to the last index instead of 0.
                        var nearest = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                        maxIndex = vt.VolOffset1.IndexOf(nearest) > -1 ? vt.VolOffset1.IndexOf(nearest) : vt.VolOffset1.Count() - 1;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_3:
                    {
                        bool firstNum = true;
                        // The closest VolOffset3 entry to 10000 is position 100.
                        var nearest = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        maxIndex = vt.VolOffset3.IndexOf(nearest) > -1 ? vt.VolOffset3.IndexOf(nearest) : vt.VolOffset3.Count() - 1;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_4:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_5:
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_6:
                    {
                        bool firstNum = true;
                        // Offsets 4 to 6 share VolOffset4 and the 20000 limit, giving position
                        // 200.
                        var nearest = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        maxIndex = vt.VolOffset4.IndexOf(nearest) > -1 ? vt.VolOffset4.IndexOf(nearest) : vt.VolOffset4.Count() - 1;
                        firstNum = false;
                        minIndex = 0;
                    }
                    break;
            }
        }

        private void buildVolTable1()
        {
            // Fills Vol1 with -1 followed by 0.600 to 1.520 V in steps of 500 units (0.005 V): 185
            // voltages and 186 entries in all. The loop stops only when OutPut equals MaxRange
            // exactly, so MaxRange - MinRange must stay a multiple of Step * 100 or the loop never
            // ends.
            long MinRange = 600 * 100;
            long MaxRange = 1520 * 100;
            long Step = 5;
            long OutPut = 0;
            int i = 0;

            // The -1 entry at position 0 sits outside the voltage range. getVolDefault resolves
            // the core default to this entry.
            vt.Vol1.Add(-1);

            do
            {
                OutPut = MinRange + (Step * 100 * i);
                vt.Vol1.Add(OutPut);
                i++;
            }
            while (OutPut != MaxRange);
        }

        private void buildVolTable2()
        {
            // Codes 45 down to 1 map to 0.60 to 1.04 V in 0.01 V steps, and codes 128 to 223 map
            // to 1.05 to 2.00 V. Positions 0 to 44 and 45 to 140 rise together with the voltage.
            int nMin = 45;
            int nMax = 223;

            for (int i = nMin; i >= 1; i--)
            {

                vt.Vol2ToSMBVal.Add(i);
                // (i - 45) * 44000 / -44 reduces to (45 - i) * 1000. Code 45 gives 60000 and code
                // 1 gives 104000. Every division here is exact, so there is no rounding.
                vt.Vol2.Add(600 * 100 + Math.Abs(((i - 45) * (1040 * 100 - 600 * 100)) / (-44)));
            }

            for (int i = 128; i <= nMax; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 128) * 95000 / 95 is (i - 128) * 1000, so code 223 gives 200000.
                vt.Vol2.Add(1050 * 100 + Math.Abs(((i - 128) * (2000 * 100 - 1050 * 100)) / 95));
            }
        }

        private void buildVolTable3()
        {
            // Codes 163 down to 129 cover 0.60 to 0.94 V, and codes 0 to 105 cover 0.95 to 2.00 V,
            // all in 0.01 V steps. nMin and nMax bound the two runs.
            int nMin = 163;
            int nMax = 105;
            for (int i = nMin; i >= 129; i--)
            {

                vt.Vol3ToSMBVal.Add(i);
                // (i - 163) * 34000 / -34 reduces to (163 - i) * 1000, so code 129 gives 94000.
                vt.Vol3.Add(600 * 100 + Math.Abs(((i - 163) * (940 * 100 - 600 * 100)) / (-34)));

            }

            for (int i = 0; i <= nMax; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // i * 105000 / 105 is i * 1000, so code 105 gives 200000.
                vt.Vol3.Add(950 * 100 + Math.Abs((i * (2000 * 100 - 950 * 100)) / 105));
            }
        }

        private void buildVolTable4()
        {
            // Codes 168 down to 129 give 0.60 to 0.99 V; codes 0 to 100 give 1.00 to 2.00 V. That
            // is 141 positions in all.
            int nMin = 168;
            int nMax = 100;

            for (int i = nMin; i >= 129; i--)
            {

                vt.Vol4ToSMBVal.Add(i);
                // (i - 168) * 39000 / -39 is (168 - i) * 1000.
                vt.Vol4.Add(600 * 100 + Math.Abs(((i - 168) * (990 * 100 - 600 * 100)) / (-39)));

            }
            for (int i = 0; i <= nMax; i++)
            {

                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(1000 * 100 + Math.Abs((i * (2000 * 100 - 1000 * 100)) / 100));

            }
        }

        private void buildVolTable5()
        {
            // Codes 188 down to 129 give 0.60 to 1.19 V; codes 0 to 30 give 1.20 to 1.50 V. That
            // is 91 positions.
            int nMin = 188;
            int nMax = 30;

            for (int i = nMin; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(600 * 100 + Math.Abs(((i - 188) * (1190 * 100 - 600 * 100)) / (-59)));

            }
            for (int i = 0; i <= nMax; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                // Here the division happens before the scale by 100: i * 300 / 30 is 10 * i, times
                // 100 gives i * 1000. Code 30 therefore gives 150000.
                vt.Vol5.Add(1200 * 100 + (Math.Abs((i * (1500 - 1200)) / 30) * 100));

            }
        }

        private void buildVolTable6()
        {
            // Codes 60 down to 1 give 0.60 to 1.19 V; codes 128 to 228 give 1.20 to 2.20 V. That
            // is 161 positions.
            int nMin = 60;
            int nMax = 228;

            for (int i = nMin; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(600 * 100 + Math.Abs(((i - 60) * (1190 * 100 - 600 * 100)) / (-59)));
            }
            for (int i = 128; i <= nMax; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                // (i - 128) * 100000 / 100 is (i - 128) * 1000, so code 228 gives 220000.
                vt.Vol6.Add(1200 * 100 + Math.Abs(((i - 128) * (2200 * 100 - 1200 * 100)) / 100));
            }
        }

        private void buildVolOffsetTable1()
        {
            // 991 entries where each code equals its own position and the value is code * 100.
            // That covers 0 to 99000, which is 0 to 0.99 V.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        private void buildTable(int Vol)
        {
            // Dispatches on the VOLTAGE_SEGMENT and COOLER_CONTROL values declared in this class.
            // Only GPU, VOL3 and VOL4 check Count first. The BCLK table and the voltage builders
            // append on every call, so each should run once per table. Voltage tables are built
            // only when SystemInfor gives a non-empty label.
            switch (Vol)
            {
                case (int)VOLTAGE_SEGMENT.GPU: // GPU ratio

                    // The ratio tables come from the CPU object. The Count check keeps a repeated
                    // call from adding a second copy.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);

                    break;
                case (int)VOLTAGE_SEGMENT.VOL3:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);

                    break;
                case (int)VOLTAGE_SEGMENT.VOL4:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)VOLTAGE_SEGMENT.BCLK:
                    // BuildFSBTable runs with no emptiness check.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)VOLTAGE_SEGMENT.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6, 0) != "")
                        buildVolTable1();
                    break;
                case (int)VOLTAGE_SEGMENT.VOL7:
                    if (SystemInfor((int)SYSTEMINFOR.VOL7, 0) != "")
                        buildVolTable2();
                    break;
                case (int)VOLTAGE_SEGMENT.VOL8:
                    if (SystemInfor((int)SYSTEMINFOR.VOL8, 0) != "")
                        buildVolTable3();
                    break;
                case (int)VOLTAGE_SEGMENT.VOL9:
                    if (SystemInfor((int)SYSTEMINFOR.VOL9, 0) != "")
                        buildVolTable4();
                    break;
                case (int)VOLTAGE_SEGMENT.VOL10:
                    if (SystemInfor((int)SYSTEMINFOR.VOL10, 0) != "")
                        buildVolTable5();
                    break;
                case (int)VOLTAGE_SEGMENT.VOL11:
                    if (SystemInfor((int)SYSTEMINFOR.VOL11, 0) != "")
                        buildVolTable6();
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_1:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_2:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2, 0) != "")
                        buildRefVolTable2();
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_3:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3, 0) != "")
                        buildRefVolTable3();
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_4:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4, 0) != "")
                        buildRefVolTable4();
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_5:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_6:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6, 0) != "")
                        buildRefVolTable6();
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_7:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7, 0) != "")
                        buildRefVolTable7();
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_8:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8, 0) != "")
                        buildRefVolTable8();
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_9:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL9, 0) != "")
                        buildRefVolTable9();
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_10:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL10, 0) != "")
                        buildRefVolTable10();
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6, 0) != "")
                        buildVolOffsetTable6();
                    break;
                // VOLOFFSET_6 + 1 has the same value as HWVOL_1, so inserting a member between
                // them in the enum would move this case. It appends 50 fan thresholds, "100 rpm"
                // through "5000 rpm".
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_6 + 1:
                    {
                        string str;
                        for (int jj = 1; jj <= 50; jj++)
                        {
                            str = jj * 100 + " rpm";
                            csFanThreshold.Add(str);
                        }
                        break;
                    }
                // Both cases append the same four percentages. Each matching call adds them again,
                // so a call for each case leaves eight entries.
                case (int)COOLER_CONTROL.CPU_Fan1_Full:
                case (int)COOLER_CONTROL.CPU_Fan2_Full:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        private void buildRefVolTable()
        {
            // Codes 254 down to 129 give 1.24 to 2.49 V; codes 0 to 127 give 2.50 to 3.77 V. nMax
            // is declared but the second loop's bound is written as 127.
            int nMin = 254;
            int nMax = 0;

            for (int i = nMin; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // (i - 254) * 125000 / -125 is (254 - i) * 1000, so code 129 gives 249000.
                vt.DDRRef.Add(1240 * 100 + Math.Abs(((i - 254) * (2490 * 100 - 1240 * 100)) / (-125)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                // i * 1270 / 127 is 10 * i, scaled by 100, so code 127 gives 377000.
                vt.DDRRef.Add(2500 * 100 + (Math.Abs((i * (3770 - 2500)) / 127) * 100));
            }
        }

        private void buildRefVolTable2()
        {
            // This table is centred on half the current DRAM voltage. The left run rises from 0.12
            // V to midVol - 0.005 V, and the right run from midVol to 1.235 V, both in 0.005 V
            // steps.
            int mFixIndex = 0;
            // Reads the current DRAM position with a hardware read. If VOL11 is disabled, the
            // position stays 0.
            getVol((int)VOLTAGE_SEGMENT.VOL11, ref mFixIndex, true);
            // DRAM at 1.20 V (120000) gives midVol 60000. An unmatched reading (-1) falls back to
            // 60000 as well.
            long midVol = (mFixIndex >= 0) ? vt.Vol6[mFixIndex] / 2 : (long)(600 * 100);
            long lMin = 1;
            long lMax = midVol - 500;
            long rMin = 128;
            long rMax = midVol;
            int lcount;
            // Both lists are cleared first, unlike the other builders. A rebuild therefore
            // replaces the table instead of appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // The cast applies to the difference, and the division is integer. With midVol 60000,
            // lMax is 59500, so lcount = (59500 - 12000) / 500 + 1 = 96.
            lcount = ((int)(lMax - 120 * 100) / 500) + 1;
            for (int i = (int)lcount; i >= lMin; i--)
            {
                // Codes are capped at 127. When midVol is high enough to push lcount past 127,
                // several positions share code 127, and IndexOf finds only the first of them.
                vt.DDRRef2ToSMBVal.Add((i <= 127) ? i : 127);
                // With lcount 96, this is 12000 + (96 - i) * 47500 / 95 = 12000 + (96 - i) * 500.
                // Code 96 gives 12000 and code 1 gives 59500.
                vt.DDRRef2.Add(120 * 100 + Math.Abs(((i - (int)lcount) * (lMax - (120 * 100))) / (lMin - (int)lcount)));
            }
            // With rMax 60000, lcount = (123500 - 60000) / 500 + 128 = 255.
            lcount = ((int)(1235 * 100 - rMax) / 500) + (int)rMin;
            for (int i = (int)rMin; i <= lcount; i++)
            {
                // Codes above 254 are capped. With lcount 255, the last two positions both carry
                // code 254, and a reverse lookup lands on the earlier one.
                vt.DDRRef2ToSMBVal.Add((i <= 254) ? i : 254);
                // With the numbers above, this is 60000 + (i - 128) * 500, so code 255 gives
                // 123500.
                vt.DDRRef2.Add(rMax + Math.Abs(((i - rMin) * ((1235 * 100) - rMax)) / (lcount - rMin)));
            }

        }

        private void buildRefVolTable3()
        {
            // Codes 96 down to 1 give 0.12 to 0.595 V; codes 128 to 255 give 0.60 to 1.235 V, in
            // 0.005 V steps. The result fills DDRRef3, which the code in this class does not read
            // back.
            int nMin = 96;
            int nMax = 255;

            for (int i = nMin; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                // (i - 96) * 47500 / -95 is (96 - i) * 500, so code 1 gives 59500.
                vt.DDRRef3.Add(120 * 100 + Math.Abs(((i - 96) * (595 * 100 - 120 * 100)) / (-95)));
            }
            for (int i = 128; i <= nMax; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                // (i - 128) * 635 / 127 is 5 * (i - 128), scaled by 100, so code 255 gives 123500.
                vt.DDRRef3.Add(600 * 100 + (Math.Abs(((i - 128) * (1235 - 600)) / 127) * 100));
            }
        }

        private void buildRefVolTable4()
        {
            // Same layout as Vol4: codes 168 down to 129 give 0.60 to 0.99 V, and codes 0 to 100
            // give 1.00 to 2.00 V.
            int nMin = 168;
            int nMax = 100;

            for (int i = nMin; i >= 129; i--)
            {

                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(600 * 100 + Math.Abs(((i - 168) * (990 * 100 - 600 * 100)) / (-39)));

            }
            for (int i = 0; i <= nMax; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(1000 * 100 + Math.Abs((i * (2000 * 100 - 1000 * 100)) / 100));

            }
        }

        private void buildRefVolTable5()
        {
            // Same scheme as buildVolTable1, ending at 1.720 V. That is -1 plus 225 voltages, and
            // the same exact-multiple rule applies for the loop to end.
            long MinRange = 600 * 100;
            long MaxRange = 1720 * 100;
            long Step = 5;
            long OutPut = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);

            do
            {
                OutPut = MinRange + (Step * 100 * i);
                vt.DDRRef5.Add(OutPut);
                i++;
            }
            while (OutPut != MaxRange);
        }

        private void buildRefVolTable6()
        {
            // Same layout as Vol4 and DDRRef4, 141 positions.
            int nMin = 168;
            int nMax = 100;

            for (int i = nMin; i >= 129; i--)
            {

                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(600 * 100 + Math.Abs(((i - 168) * (990 * 100 - 600 * 100)) / (-39)));

            }
            for (int i = 0; i <= nMax; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(1000 * 100 + Math.Abs((i * (2000 * 100 - 1000 * 100)) / 100));

            }
        }

        private void buildRefVolTable7()
        {
            // Same codes and values as Vol2. The upper run divides before scaling: (i - 128) * 950
            // / 95 is 10 * (i - 128), times 100.
            int nMin = 45;
            int nMax = 223;

            for (int i = nMin; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(600 * 100 + Math.Abs(((i - 45) * (1040 * 100 - 600 * 100)) / (-44)));
            }
            for (int i = 128; i <= nMax; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(1050 * 100 + (Math.Abs(((i - 128) * (2000 - 1050)) / 95) * 100));
            }
        }

        private void buildRefVolTable8()
        {
            // Codes 173 down to 129 give 0.60 to 1.04 V; codes 0 to 95 give 1.05 to 2.00 V. That
            // is 141 positions.
            int nMin = 173;
            int nMax = 95;

            for (int i = nMin; i >= 129; i--)
            {

                vt.DDRRef8ToSMBVal.Add(i);
                // (i - 173) * 44000 / -44 is (173 - i) * 1000, so code 129 gives 104000.
                vt.DDRRef8.Add(600 * 100 + Math.Abs(((i - 173) * (1040 * 100 - 600 * 100)) / (-44)));

            }
            for (int i = 0; i <= nMax; i++)
            {

                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(1050 * 100 + (Math.Abs((i * (2000 - 1050)) / 95) * 100));

            }
        }

        private void buildRefVolTable9()
        {
            // Same codes and values as Vol3: 0.60 to 0.94 V for codes 163 down to 129, and 0.95 to
            // 2.00 V for codes 0 to 105.
            int nMin = 163;
            int nMax = 105;

            for (int i = nMin; i >= 129; i--)
            {

                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(600 * 100 + Math.Abs(((i - 163) * (940 * 100 - 600 * 100)) / (-34)));

            }

            for (int i = 0; i <= nMax; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(950 * 100 + (Math.Abs((i * (2000 - 950)) / 105) * 100));
            }
        }

        private void buildRefVolTable10()
        {
            // Codes 138 down to 129 give 3.20 to 3.29 V; codes 0 to 80 give 3.30 to 4.10 V. That
            // is 91 positions.
            int nMin = 138;
            int nMax = 80;

            for (int i = nMin; i >= 129; i--)
            {

                vt.DDRRef10ToSMBVal.Add(i);
                // (i - 138) * 90 / -9 is 10 * (138 - i), times 100, so code 129 gives 329000.
                vt.DDRRef10.Add(3200 * 100 + (Math.Abs(((i - 138) * (3290 - 3200)) / (-9)) * 100));
            }

            for (int i = 0; i <= nMax; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                // i * 80000 / 80 is i * 1000, so code 80 gives 410000.
                vt.DDRRef10.Add(3300 * 100 + Math.Abs((i * (4100 * 100 - 3300 * 100)) / 80));

            }
        }
        #endregion

        #region - Set Vol -
        public override void setVol(int Vol, int pos)
        {
            // Writes the entry at position pos of the item's table. pos must be a valid index into
            // that table, or the List indexer throws. Disabled items write nothing, except the
            // GPIO calls before REFVOL_1 to REFVOL_3.
            switch (Vol)
            {
                case (int)VOLTAGE_SEGMENT.VOL3: // VOL3
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)VOLTAGE_SEGMENT.VOL6: // VOL1

                    if (SystemInfor((int)SYSTEMINFOR.VOL6, 0) != "")
                    {
                        // The table value goes to up9506 in table units. Position 0 passes the -1
                        // entry.
                        int val = (int) vt.Vol1[pos];
                        this.up9506.setVCore(138, val);
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.VOL7: // VOL2

                    // A table code of 0 would be sent as 0x80. This matches getVol, which looks up
                    // a raw 0 as 0x80.
                    if (SystemInfor((int)SYSTEMINFOR.VOL7, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x20, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 0x80 : vt.Vol2ToSMBVal[pos]); // VOL2                      

                    break;
                case (int)VOLTAGE_SEGMENT.VOL8: // VOL3

                    // A code of 0x80 is sent as 0, mirroring getVol's mapping of a raw 0x80 to 0.
                    if (SystemInfor((int)SYSTEMINFOR.VOL8, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x20, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]); // VOL3

                    break;
                case (int)VOLTAGE_SEGMENT.VOL9: // VOL4

                    if (SystemInfor((int)SYSTEMINFOR.VOL9, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x2A, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]); // VOL4

                    break;
                case (int)VOLTAGE_SEGMENT.VOL10: // VOL5

                    if (SystemInfor((int)SYSTEMINFOR.VOL10, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x26, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]); // VOL5

                    break;
                case (int)VOLTAGE_SEGMENT.VOL11: // VOL6

                    if (SystemInfor((int)SYSTEMINFOR.VOL11, 0) != "")
                    {
                        int iPos1 = 0;
                        // Reads the current DRAM position from the hardware so the change can be
                        // made in small steps.
                        getVol((int)VOLTAGE_SEGMENT.VOL11, ref iPos1, true);
                        // When the current setting is not in the table, the ramp starts at the
                        // target, which means a single write.
                        if (iPos1 < 0)
                            iPos1 = pos;
                        if (pos >= iPos1)
                        {
                            while (true)
                            {
                                // Moves at most 5 positions per write. Going from position 60 to
                                // 72 writes 65, 70 and then 72.
                                iPos1 = (pos > (iPos1 + 5)) ? iPos1 + 5 : pos;
                                // Position 60 holds code 128, which goes out as 0; getVol reads
                                // that 0 back as 0x80.
                                this.Class_MSISMBService.ByteWrite(0x26, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[iPos1] == 0x80 ? 0 : vt.Vol6ToSMBVal[iPos1]); // VOL6
                                if (pos == iPos1)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Going down from 72 to 60 writes 67, 62 and then 60.
                                iPos1 = (pos < (iPos1 - 5)) ? iPos1 - 5 : pos;
                                this.Class_MSISMBService.ByteWrite(0x26, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[iPos1] == 0x80 ? 0 : vt.Vol6ToSMBVal[iPos1]); // VOL6
                                if (pos == iPos1)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_1: // REFVOL_1

                    // This GPIO call happens before the REFVOL_1 write and runs even when the item
                    // is disabled.
                    this.Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0,
                                        -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x28, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]); // REFVOL_1     

                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_2: // REFVOL_2     

                    this.Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0,
                                        -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x28, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]); // REFVOL_2                      

                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_3: // REFVOL_3     

                    this.Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0,
                                        -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x28, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]); // REFVOL_3                 

                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_4: // REFVOL_4

                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x2A, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]); // REFVOL_4

                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_5: // REFVOL_5
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5, 0) != "")
                    {
                        int val = (int) vt.DDRRef5[pos];
                        // The GT voltage is set through up9506 with the table value. Position 0
                        // sends -1.
                        this.up9506.setVccGT(138, val); 
                    }
                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_6: // REFVOL_6

                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x2A, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);

                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_7: // REFVOL_7

                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x26, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]); // REFVOL_7

                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_8: // REFVOL_8

                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x20, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);

                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_9: // REFVOL_9

                    if (SystemInfor((int)SYSTEMINFOR.REFVOL9, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x2A, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]); // REFVOL_9         

                    break;
                case (int)VOLTAGE_SEGMENT.REFVOL_10: // REFVOL_10

                    if (SystemInfor((int)SYSTEMINFOR.REFVOL10, 0) != "")
                        this.Class_MSISMBService.ByteWrite(0x26, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);

                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_1: // VOLOFFSET_1
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_2: // VOLOFFSET_2
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_3: // VOLOFFSET_3
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_4: // VOLOFFSET_4
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_5: // VOLOFFSET_5
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)VOLTAGE_SEGMENT.VOLOFFSET_6: // VOLOFFSET_6
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        #endregion

        #region - Get System Infomior -
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a label for an item, or an empty string when the board does not offer it.
            // The other methods here treat the empty string as "disabled". The switch mixes
            // SYSTEMINFOR, COOLER_CONTROL and the board checks, and C# rejects duplicate case
            // values, so the 24300000 range must never meet a SYSTEMINFOR value used here.
            // Unlisted items return "".
            string sTemp = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_MAKER:
                    sTemp = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_MAKER:
                    sTemp = sMB;
                    break;
                case (int)SYSTEMINFOR.OC_MAKER:
                    sTemp = "Intel";
                    break;
                case (int)SYSTEMINFOR.OC_MB:
                    sTemp = sMB;
                    break;
                case (int)SYSTEMINFOR.O_SUPERIO:
                    sTemp = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.B_SUPERIO:
                    sTemp = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio is offered only while CPU.LockMailBox() returns false.
                    sTemp = (this.CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    sTemp = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    sTemp = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_VOL:
                    sTemp = "1";
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    // Several items are offered only when the board string sMB contains "Z3".
                    sTemp = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.TJMAX_OFFSET:
                    sTemp = "1";
                    break;
                case (int)SYSTEMINFOR.TJMAX_ALARM_OFFSET:
                    sTemp = "1";
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    sTemp = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOL7:
                    sTemp = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOL8:
                    sTemp = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.VOL9:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOL10:
                    sTemp = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.VOL11:
                    sTemp = "DRAM voltage";
                    break;
                // The entry just before REFVOL1 carries a fixed group label, while REFVOL1 itself
                // stays empty.
                case (int)SYSTEMINFOR.REFVOL1 - 1:
                    sTemp = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    sTemp = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    sTemp = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    sTemp = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.HWVOL1:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.HWVOL2:
                    sTemp = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL3:
                    sTemp = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL4:
                    sTemp = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL5:
                    sTemp = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL6:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.HWVOL7:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.CLOCK_GEN: // Gen
                    sTemp = "";
                    break;
                case (int)COOLER_CONTROL.CPU_Fan1_Full:
                    sTemp = "CPU fan 1";
                    break;
                case (int)COOLER_CONTROL.CPU_Fan2_Full:
                    sTemp = "PUMP fan 1";
                    break;
                case (int)COOLER_CONTROL.SYS_Fan1_Full:
                    sTemp = "SYS fan 1";
                    break;
                case (int)COOLER_CONTROL.SYS_Fan2_Full:
                    sTemp = "SYS fan 2";
                    break;
                case (int)COOLER_CONTROL.CPU_Fan1_Smart:
                    sTemp = "";
                    break;
                case (int)COOLER_CONTROL.CPU_Fan2_Smart:
                    sTemp = "";
                    break;
                case (int)COOLER_CONTROL.SYS_Fan1_Smart:
                    sTemp = "";
                    break;
                case (int)COOLER_CONTROL.SYS_Fan2_Smart:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.DGPU_ITEM:  // WA for Vlot Table     
                    sTemp = "1";
                    break;
                case (int)SYSTEMINFOR.DGPU_SHOW_SWITCH:
                    sTemp = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.ROG_NAGA:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.NTC1:
                    sTemp = "CPU";
                    break;
                case (int)SYSTEMINFOR.PCH_NTC:
                    sTemp = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.OS_TEMP:
                    sTemp = "System";
                    break;
                case (int)SYSTEMINFOR.MOS:
                    sTemp = "MOS";
                    break;
                case (int)SYSTEMINFOR.Pawn_Fan_Item:
                    sTemp = "Intel";
                    break;
                case (int)SYSTEMINFOR.PCH_TEMP:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.LAN_MAKER:
                    sTemp = "Realtek";
                    break;
                case (int)SYSTEMINFOR.FUNC_MOS_OC:
                    sTemp = "1";
                    break;
                case (int)SYSTEMINFOR.FUNC_OC_LOCK:
                    // Bit 7 of the flag byte decides this: any value from 0x80 to 0xFF shifts down
                    // to 1 and yields "1". Convert.ToByte throws if the value is outside 0 to 255.
                    int OCFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sTemp = ((OCFlag >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.SHIP_MODE_ITEM:
                    int shipFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 first, so only 0x40 survives and the shift by 6 gives exactly 0
                    // or 1.
                    shipFlag &= 0x40;//bit6
                    sTemp = ((shipFlag >> 6) == 1) ? "1" : "";
                    break;
            };


            return sTemp;
        }
        #endregion

        #region - OC Ctrl Item -
        public override string OC_HW_Item(int info)
        {
            // Same convention as SystemInfor, but most labels come from the application's
            // resources. FindResource throws when a key is missing, and the cast requires a string
            // resource. The availability rules match SystemInfor for the shared items; unlisted
            // items return "".
            string sTemp = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // Hidden under the same LockMailBox condition that SystemInfor uses for the
                    // ring ratio.
                    sTemp = (this.CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    sTemp = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.VOL7:
                    sTemp = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.VOL8:
                    sTemp = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.VOL9:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOL10:
                    sTemp = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.VOL11:
                    sTemp = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.REFVOL1 - 1:
                    sTemp = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    sTemp = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    sTemp = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    sTemp = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.HWVOL1:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.HWVOL2:
                    sTemp = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HWVOL3:
                    sTemp = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HWVOL4:
                    sTemp = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.HWVOL5:
                    sTemp = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HWVOL6:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.HWVOL7:
                    sTemp = "";
                    break;
                case (int)COOLER_CONTROL.CPU_Fan1_Full:
                    sTemp = "CPU fan 1";
                    break;
                case (int)COOLER_CONTROL.CPU_Fan2_Full:
                    sTemp = "PUMP fan 1";
                    break;
                case (int)COOLER_CONTROL.SYS_Fan1_Full:
                    sTemp = "SYS fan 1";
                    break;
                case (int)COOLER_CONTROL.SYS_Fan2_Full:
                    sTemp = "SYS fan 2";
                    break;
                case (int)COOLER_CONTROL.CPU_Fan1_Smart:
                    sTemp = "";
                    break;
                case (int)COOLER_CONTROL.CPU_Fan2_Smart:
                    sTemp = "";
                    break;
                case (int)COOLER_CONTROL.SYS_Fan1_Smart:
                    sTemp = "";
                    break;
                case (int)COOLER_CONTROL.SYS_Fan2_Smart:
                    sTemp = "";
                    break;
                case (int)SYSTEMINFOR.NTC1:
                    sTemp = "CPU core";
                    break;
                case (int)SYSTEMINFOR.PCH_NTC:
                    sTemp = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.OS_TEMP:
                    sTemp = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.MOS:
                    sTemp = "MOS";
                    break;
            }

            return sTemp;
        }
        #endregion


        #region Define Enum
        /// <summary>
        /// Each _SLV value equals the literal device address that the read and write code passes
        /// alongside the matching _PORT. Because the code passes the literal, changing an _SLV
        /// value has no effect by itself. VOL1 and REFVOL5 map to items that go through up9506
        /// instead of these ports.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,      //[CPU 13hub CLOCK,SLCK] = 1101 0010b  = 0xD2
            /* For HW MONITOR */
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
            /* For Voltage */
            VOL1_SLV = 0x8A,	// Volatge 6
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0x20,	// Volatge 7
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,        // Volatge 8    
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A,        // Volatge 9    
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,        // Volatge 10   
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,        // Volatge 11   
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,     // RefVol1  
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,     // RefVol2  
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,     // RefVol3  
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A,     // RefVol4  
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x8A,     // RefVol5  
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x2A,     // RefVol6  
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,     // RefVol7  
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,     // RefVol8  
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A,     // RefVol9  
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,    // RefVol10     
            REFVOL10_PORT = 0x01
        }
        /// <summary>
        /// Limit values are in the same 1/100000 V units as the tables, except FSB, which is in
        /// MHz. Only IsWarningLevel and getWarningLevel read them.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,	        // 103 MHz
            FSB_Lower = 97,	        // 97  MHz
            Vol1_Upper = 136000,	// 1.36 volt
            Vol1_Lower = 0,
            Vol2_Upper = 121000,	// 1.21 volt
            Vol2_Lower = 0,
            Vol3_Upper = 116000,	// 1.16 volt
            Vol3_Lower = 0,
            Vol4_Upper = 131000,	// 1.31 volt
            Vol4_Lower = 0,
            Vol5_Upper = 131000,	// 1.31 volt
            Vol5_Lower = 0,
            Vol6_Upper = 146000,	// 1.46 volt
            Vol6_Lower = 0,
            RefVol_Upper = 281000,	// 2.81 volt
            RefVol_Lower = 0,
            RefVol2_Upper = 81000,	// 0.81 volt
            RefVol2_Lower = 0,
            RefVol3_Upper = 81000,	// 0.81 volt
            RefVol3_Lower = 0,
            RefVol4_Upper = 131000,	// 1.31 volt
            RefVol4_Lower = 0,
            RefVol5_Upper = 136000,	// 1.36 volt
            RefVol5_Lower = 0,
            RefVol6_Upper = 131000,	// 1.31 volt
            RefVol6_Lower = 0,
            RefVol7_Upper = 121000,	// 1.21 volt
            RefVol7_Lower = 0,
            RefVol8_Upper = 131000,	// 1.31 volt
            RefVol8_Lower = 0,
            RefVol9_Upper = 116000,	// 1.16 volt
            RefVol9_Lower = 0,            
            RefVol10_Upper = 350000,    // 3.50 volt    
            RefVol10_Lower = 0,
            VolOffset1_Upper = 5000,	// 0.05 volt
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000,	// 0.05 volt
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000,	// 0.10 volt
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000,	// 0.20 volt
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000,	// 0.20 volt
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000,	// 0.20 volt
            VolOffset6_Lower = 0
        }
        #endregion
        /// <summary>
        /// Its value sits outside the VOLTAGE_SEGMENT range, so getVolDefault can switch on it
        /// alongside those members.
        /// </summary>
        public enum GPU_STEP
        {
            GPU_ITEM = 24400000
        }
        /// <summary>
        /// Members number up from 24300000 in order, so the Full entries are 24300000 to 24300003.
        /// SystemInfor and OC_HW_Item switch on these values next to SYSTEMINFOR values.
        /// </summary>
        public enum COOLER_CONTROL
        {
            CPU_Fan1_Full = 24300000,
            CPU_Fan2_Full,
            SYS_Fan1_Full,
            SYS_Fan2_Full,
            CPU_Fan1_Smart,
            CPU_Fan2_Smart,
            SYS_Fan1_Smart,
            SYS_Fan2_Smart
        }
        /// <summary>
        /// Members number up from 24200000 in declaration order, so VOLOFFSET_6 + 1 equals HWVOL_1.
        /// Inserting or reordering members changes every value the switches in this class match on.
        /// </summary>
        public enum VOLTAGE_SEGMENT
        {
            GPU = 24200000,
            VOL3,
            VOL4,
            BCLK,
            VOL6,
            VOL7,
            VOL8,
            VOL9,
            VOL10,
            VOL11,
            REFVOL_1,
            REFVOL_2,
            REFVOL_3,
            REFVOL_4,
            REFVOL_5,
            REFVOL_6,
            REFVOL_7,
            REFVOL_8,
            REFVOL_9,
            REFVOL_10,
            VOLOFFSET_1,
            VOLOFFSET_2,
            VOLOFFSET_3,
            VOLOFFSET_4,
            VOLOFFSET_5,
            VOLOFFSET_6,
            HWVOL_1,
            HWVOL_2,
            HWVOL_3,
            HWVOL_4,
            HWVOL_5,
            HWVOL_6,
            HWVOL_7
        }
    }
}
