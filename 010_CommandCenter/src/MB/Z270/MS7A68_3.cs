/*
 * Drives one mainboard's overclocking and monitoring items through integer item ids. SystemInfor
 * decides whether an item is offered, and an empty string hides it. buildTable fills paired lists
 * in vt: a value list and a parallel ...ToSMBVal list that holds the register code at the same
 * index. getVol reads the hardware, maps the code back to an index and caches the value, and
 * setVol writes the code for a chosen index. getVolDefault, IsWarningLevel and getWarningLevel
 * work only on those indices, so positions passed between them must refer to the same vt lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommandCenter.UPI;
using System.Threading;
using System.Runtime.InteropServices;


namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Per-rail readings are kept in cached fields such as m_Vol1 and m_RefVol1. getVol refreshes a
    /// field only when it is asked for a hardware action, so later calls without one return the
    /// last value read. Table values are scaled integers that getVol divides by 100000, so 120000
    /// is reported as 1.2.
    /// </summary>
    class MS7A68_3 : Mainboard
    {
        /*
        define the const value for the specify index
        */
        enum DEVICE_SLAVE_ADDRESS { CLOCK_GEN = 0xD2, // 210, Slave Address for Clock Gen Chip
            /// <summary>
            /// Each _SLV and _PORT pair gives the device address and register that are passed
            /// together to ByteRead or ByteWrite. Several members share a value, such as 0x20, 0x01
            /// or 0x03, which C# allows. Here the enum is only cast to int, never switched on and
            /// never turned into a name.
            /// </summary>
            VOL1_SLV = 0x8A, // 138, SVID slave address of the VCore regulator
            VOL1_PORT = 0xFF, 
            VOL2_SLV = 0x20, // 32, SMBus slave address
            VOL2_PORT = 0x01, 
            VOL3_SLV = 0x20, // 32, SMBus slave address
            VOL3_PORT = 0x02, 
            VOL4_SLV = 0x2A, // 42, SMBus slave address
            VOL4_PORT = 0x02, 
            VOL5_SLV = 0x26, // 38, SMBus slave address
            VOL5_PORT = 0x03, 
            VOL6_SLV = 0x26, // 38, SMBus slave address
            VOL6_PORT = 0x01, 
            REFVOL1_SLV = 0x28, // 40, SMBus slave address
            REFVOL1_PORT = 0x03, 
            REFVOL2_SLV = 0x28, // 40, SMBus slave address
            REFVOL2_PORT = 0x01, 
            REFVOL3_SLV = 0x28, // 40, SMBus slave address
            REFVOL3_PORT = 0x02, 
            REFVOL4_SLV = 0x2A, // 42, SMBus slave address
            REFVOL4_PORT = 0x01, 
            REFVOL5_SLV = 0x8A, // 138, SVID slave address of the GT regulator
            REFVOL5_PORT = 0xFF, 
           
            REFVOL6_SLV = 0x2A, // 42, SMBus slave address
            REFVOL6_PORT = 0x03, 
            REFVOL7_SLV = 0x26, // 38, SMBus slave address
            REFVOL7_PORT = 0x02, 
            REFVOL8_SLV = 0x20, // 32, SMBus slave address
            REFVOL8_PORT = 0x03, 
            REFVOL9_SLV = 0x2A, // 42, SMBus slave address
            REFVOL9_PORT = 0x03, 
            REFVOL10_SLV = 0x26, // 38, SMBus slave address
            REFVOL10_PORT = 0x01, 
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }
        enum VOLTAGE_THRESHOLD { //if any of the voltage exceeded following value, it will be considered alert level.
            /// <summary>
            /// The limits use the same integer scale as the vt tables. Vol1_Upper 136000 is
            /// compared directly with an entry such as 136000, which getVol would report as 1.36.
            /// The FSB limits are compared with vt.FSB values such as 97 and 103.
            /// </summary>
            FSB_Upper = 103, FSB_Lower=97, 
            /// <summary>
            /// For the voltage items, IsWarningLevel and getWarningLevel read only the _Upper
            /// members. FSB is the one item checked against both its lower and upper bound.
            /// </summary>
            Vol1_Upper = 136000, Vol1_Lower = 0,
            Vol2_Upper = 121000, Vol2_Lower = 0,
            Vol3_Upper = 116000, Vol3_Lower = 0, 
            Vol4_Upper = 131000, Vol4_Lower = 0, 
            Vol5_Upper = 131000, Vol5_Lower = 0,
            Vol6_Upper = 141000, Vol6_Lower = 0, 
            RefVol_Upper = 281000, RefVol_Lower = 0,
            RefVol2_Upper = 81000, RefVol2_Lower = 0, 
            RefVol3_Upper = 81000, RefVol3_Lower = 0, 
            RefVol4_Upper = 131000, RefVol4_Lower = 0, 
            RefVol5_Upper = 136000, RefVol5_Lower = 0, 
            RefVol6_Upper = 131000, RefVol6_Lower = 0, 
            RefVol7_Upper = 121000, RefVol7_Lower = 0, 
            RefVol8_Upper = 131000, RefVol8_Lower = 0, 
            RefVol9_Upper = 116000, RefVol9_Lower = 0, 
            RefVol10_Upper = 350000, RefVol10_Lower = 0, 
            /// <summary>
            /// The offset limits fall on the offset tables, which hold index × 100.
            /// VolOffset1_Upper 5000 therefore sits at index 50, VolOffset3_Upper 10000 at index
            /// 100 and VolOffset4_Upper 20000 at index 200.
            /// </summary>
            VolOffset1_Upper = 5000, VolOffset1_Lower = 0, 
            VolOffset2_Upper = 5000, VolOffset2_Lower = 0, 
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0, 
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0, 
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0, 
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0, 
        }
        /// <summary>
        /// Creates the up9506 regulator helper on the shared SMBus service, then passes each id
        /// from 0 to 31 to buildTable on thread-pool threads. The order in which the ids run is not
        /// fixed. Any id without a matching case in buildTable falls to its default branch and adds
        /// nothing.
        /// </summary>
        public MS7A68_3()
            : base()
        {
            #region Thread write
            // up9506 must exist before getVol or setVol touch Vol1 or RefVol5, because both items
            // read and write their regulator through it.
            up9506 = new uP9506(Class_MSISMBService);
            int start = 0;
            int end = 32;

            // Parallel.For treats start as inclusive and end as exclusive, so ids 0 to 31 are
            // used. It returns only after every iteration has finished, but buildTable bodies for
            // different ids may run at the same time.
            System.Threading.Tasks.Parallel.For(start, end, i =>
            {
                // Each id is logged by casting it to Mainboard.SYSTEMINFOR. Enum ToString gives
                // the member name, or the bare number when no member has that value.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });
            #endregion
        }
        /*
        to get the specify voltage from buffer or hardware to user interface
        */
        #region getVol
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Returns the item's value divided by 100000 and reports its table position through
            // pos1. When bHWAction is false, or SystemInfor hides the item, no hardware is
            // touched: pos1 stays 0 and the cached field is returned. When bHWAction is true, the
            // hardware value is read and mapped to its index in the item's vt table. If that index
            // is valid, the cached field is replaced by the table entry, so later calls return a
            // selectable step.
            float result = 0;
            byte Byte = 0;
            List<string> response = new List<string>();
            string retval = "";
            bool success = false;
            // pos1 is reset before the switch, so a hidden item, an unknown id or a call without
            // hardware action reports index 0.
            pos1 = 0;
            
            #region Main Board Settings
            switch (Vol)
            {
                case (int)MonitorItems.Ring_Ratio:
                    #region Main Board Settings
                    // SystemInfor hides the ring ratio while CPU.LockMailBox() returns true, and
                    // in that case neither the INI file nor the BIOS service is read.
                    if (bHWAction && SystemInfor((int)MonitorItems.Ring_Ratio) != "")
                    {
                        // The INI key Ring in section VOL wins whenever it holds any non-blank
                        // text. That text is parsed with Convert.ToInt16, which throws on
                        // non-numeric input. The BIOS path below instead maps both a failed query
                        // and a parse exception to -1.
                        retval = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(retval))
                        {
                            retval = Class_MSIBIOSDataService.GetBIOS(ref response, "Ring Ratio", ref success);
                            if (success)
                            {
                                try
                                {
                                    // A parse exception from StringToInt is caught and turned into
                                    // -1, the same result as a failed BIOS query.
                                    result = Class_LogMessage.StringToInt(retval);
                                }
                                catch (Exception e)
                                {
                                    result = -1;
                                }
                            }
                            else result = -1;
                        }
                        else result = Convert.ToInt16(retval);
                        // IndexOf gives the ratio's position in vt.RingRatio, or -1 when the ratio
                        // is not in the list. For this item, result is then set to the position
                        // itself. The float returned is that position divided by 100000, so the
                        // usable output is pos1.
                        pos1 = vt.RingRatio.IndexOf(result);
                    }
                    result = pos1;
                    break;
                    #endregion
                case (int)MonitorItems.Vol1: //CPU core voltage

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.Vol1) != "")
                    {
                        m_Vol1 = up9506.getVCoreVoltage(0x8A);  // Get VoltageOut from VCore
                        // The live VCore reading rarely equals a table step, so the entry that
                        // GetVoltageDiscount ranks lowest against the reading is chosen. OrderBy
                        // is stable, so on a tie the earlier entry wins. First throws when vt.Vol1
                        // is empty.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // After this, m_Vol1 holds the snapped table value rather than the raw
                        // reading. Repeated calls without hardware action therefore return a step
                        // that setVol can write back.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;
                    #endregion
                case (int)MonitorItems.Vol2: //slave 0x20 port 0x01

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.Vol2) != "")
                    {
                        // Vol2's table lists its base code as 128 (index 45, value 105000), while
                        // the register can report 0 for the same setting.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // A read of 0 is folded into 128 before the lookup. This mirrors setVol,
                        // which writes 128 as 0.
                        if (Byte == 0)
                            Byte = 128;
                        // A code outside 45..1 and 128..223 gives pos1 = -1. In that case the
                        // range check leaves m_Vol2 at its previous value.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;
                    #endregion
                case (int)MonitorItems.Vol3: //slave 0x20 port 0x02
                    #region Main Board Settings

                    if (bHWAction && SystemInfor((int)MonitorItems.Vol3) != "")
                    {
                        // Vol3's table uses 0 as its base code (index 35, value 95000) and has no
                        // entry for 128. A read of 128 is therefore folded into 0, the opposite
                        // direction from Vol2.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (Byte == 128)
                            Byte = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                    #endregion
                case (int)MonitorItems.Vol4: //slave 0x2A port 0x02
                    #region Main Board Settings

                    if (bHWAction && SystemInfor((int)MonitorItems.Vol4) != "")
                    {
                        // Same folding as Vol3. Here the base code 0 sits at index 40, which holds
                        // 100000.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (Byte == 128)
                            Byte = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                    #endregion
                case (int)MonitorItems.Vol5: //slave 0x26 port 0x03

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.Vol5) != "")
                    {
                        // Same folding as Vol3. Here the base code 0 sits at index 60, which holds
                        // 120000.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (Byte == 128)
                            Byte = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                    #endregion
                case (int)MonitorItems.Vol6: //slave 0x26 port 0x01

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.Vol6) != "")
                    {
                        // Like Vol2, this table holds 128 (index 60, value 120000), so a read of 0
                        // is mapped onto it. buildRefVolTable2 and setVol both call this case to
                        // learn the current DRAM index.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (Byte == 0)
                            Byte = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                    #endregion
                case (int)MonitorItems.RefVol: //slave 0x28 port 0x03
                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.RefVol) != "")
                    {
                        // The base code is 0 at index 126, which holds 250000. The codes 254 down
                        // to 129 fill the indices below it.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (Byte == 128)
                            Byte = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                    #endregion
                case (int)MonitorItems.RefVol2: //slave 0x28 port 0x01

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.RefVol2) != "")
                    {
                        // The DDRRef2 lists are rebuilt around half the DRAM voltage. The index
                        // found here therefore depends on the DRAM setting at the time those lists
                        // were last built. Code 128 marks the first entry of the upper run.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (Byte == 0)
                            Byte = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;
                    #endregion
                case (int)MonitorItems.RefVol3: //slave 0x28 port 0x02

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.RefVol3) != "")
                    {
                        // RefVol3 reads its own slave and port but looks the code up in the
                        // DDRRef2 lists, the same ones RefVol2 uses. setVol, getVolDefault and
                        // IsWarningLevel use DDRRef2 for this item as well.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (Byte == 0)
                            Byte = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol3;
                    break;
                    #endregion
                case (int)MonitorItems.RefVol4: //slave 0x2A port 0x01

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.RefVol4) != "")
                    {
                        // The base code is 0 at index 40, which holds 100000, the same layout as
                        // Vol4.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (Byte == 128)
                            Byte = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    result = m_RefVol4;
                    break;
                    #endregion
                case (int)MonitorItems.RefVol5:

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.RefVol5) != "")
                    {
                        m_RefVol5 = up9506.getGPUVoltage(0x8A); // Get VoltageOut from GT regulator
                        // As with Vol1, the GT reading is snapped to the entry of vt.DDRRef5 that
                        // GetVoltageDiscount ranks lowest. Index 0 of that list is the -1 entry
                        // added by buildRefVolTable5.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                    #endregion
                case (int)MonitorItems.RefVol6://slave 0x2A port 0x03

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.RefVol6) != "")
                    {
                        // The base code is 0 at index 40 (100000). The layout matches DDRRef4 and
                        // Vol4.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (Byte == 128)
                            Byte = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol6;
                    break;
                    #endregion
                case (int)MonitorItems.RefVol7: //slave 0x26 port 0x02

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.RefVol7) != "")
                    {
                        // This table holds 128 at index 40 (100000), so a read of 0 is mapped onto
                        // 128, as for Vol2 and Vol6.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (Byte == 0)
                            Byte = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    result = m_RefVol7;
                    break;
                    #endregion
                case (int)MonitorItems.RefVol8: //slave 0x20 port 0x03

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.RefVol8) != "")
                    {
                        // The base code is 0 at index 40, which holds 100000.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (Byte == 128)
                            Byte = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    result = m_RefVol8;
                    break;
                    #endregion
                case (int)MonitorItems.RefVol9: //slave 0x2A port 0x03

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.RefVol9) != "")
                    {
                        // The base code is 0 at index 35, which holds 95000, the same layout as
                        // Vol3.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (Byte == 128)
                            Byte = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    result = m_RefVol9;
                    break;
                    #endregion
                case (int)MonitorItems.RefVol10: //slave 0x26 port 0x01

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.RefVol10) != "")
                    {
                        // The base code is 0 at index 10, which holds 330000. The first ten
                        // entries are codes 138 down to 129, giving 320000 to 329000.
                        Byte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (Byte == 128)
                            Byte = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(Byte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    result = m_RefVol10;
                    break;
                    #endregion
                case (int)MonitorItems.VolOffset1:

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.VolOffset1) != "")
                    {
                        // getVolOffset is called with a plane number that does not follow the item
                        // order: offsets 1 to 6 use planes 0, 2, 1, 3, 4 and 5. setVol uses the
                        // same mapping, and the two must change together.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset value is looked up directly in the value list rather than a
                        // code list. A value off the 100-step grid, or above 99000, gives pos1 =
                        // -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                    #endregion
                case (int)MonitorItems.VolOffset2:

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.VolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                    #endregion
                case (int)MonitorItems.VolOffset3:

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.VolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                    #endregion
                case (int)MonitorItems.VolOffset4:

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                    #endregion
                case (int)MonitorItems.VolOffset5:

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                    #endregion
                case (int)MonitorItems.VolOffset6:

                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;
                    #endregion
                #region Main Voltage
                // These monitor-only readings come from the Super I/O service and are multiplied
                // by 100 before the shared division by 100000. The net scale is one thousandth, so
                // a reading of 1200 returns 1.2. This case reads once with no retry.
                case (int)MonitorItems.mbMainVol: //GT voltage
                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.mbMainVol) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B); //139
                    }
                    result = m_HWVol1 * 100;
                    break;
                    #endregion
                case (int)MonitorItems.nuMainVol: //DRAM voltage
                    #region Main Board Settings
                    if (bHWAction && SystemInfor((int)MonitorItems.nuMainVol) != "")
                    {
                        // The loop retries while the reading is zero or negative, for at most
                        // seven reads (i from 0 to 6). It keeps the last reading even if that
                        // reading never became positive.
                        int i = 0;
                        do
                        {
                            // The reading is doubled before scaling. A raw 600 becomes 1200 and is
                            // returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2; //141
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    result = m_HWVol2 * 100;
                    break;
                    #endregion
                // This case and the ones up to 48 are keyed by literal ids. These cannot clash
                // with MonitorItems values, which start at 21400000.
                case 44: //CPU IO voltage
                    #region Main Board Settings
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86); // 134
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    result = m_HWVol3 * 100;
                    break;
                    #endregion
                case 45: //SA voltage
                    #region Main Board Settings
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    result = m_HWVol4 * 100;
                    break;
                    #endregion
                case 46: //PCH Voltage
                    #region Main Board Settings
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    result = m_HWVol5 * 100;
                    break;
                    #endregion
                // SystemInfor returns empty for ids 47 and 48. These two cases therefore never
                // read hardware and return whatever their cached fields hold.
                case 47:
                    #region Main Board Settings
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    result = m_HWVol6 * 100;
                    break;
                    #endregion
                case 48:
                    #region Main Board Settings
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    result = m_HWVol7 * 100;
                    break;
                    #endregion
                #endregion
            }
            #endregion
            // result is a float, so this is floating-point division: 120000 gives 1.2 and 95000
            // gives 0.95.
            float MyResult= result / 100000;
            return MyResult;
        }
        #endregion
        #region getVolDefault
        /// <summary>
        /// Returns the table index of the item's default setting, not a voltage. It returns -1 when
        /// the item has no case here or when IndexOf does not find the default value. The index
        /// refers to the same vt lists that setVol indexes.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double position = -1;

            switch (Vol)
            {
                case (int)MonitorItems.Ring_Ratio:
                    {
                        // The ring ratio default is always the first entry of vt.RingRatio.
                        position = 0;
                    }
                    break;
                case (int)MonitorItems.CPUMaxMinMutiplier:
                    {
                        int maxV = 0, minV = 0;
                        // The default multiplier is the highest non-turbo ratio reported by the
                        // CPU service, located in vt.Multiplier. IndexOf returns -1 if that ratio
                        // was never added.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxV, ref minV);
                        position = vt.Multiplier.IndexOf(maxV);
                    }
                    break;
                case 0://GPU Ratio
                    {
                        // Literal id 0 is the GPU ratio. It is taken only when SystemInfor(1) is
                        // non-empty, and SystemInfor's literal case 1 always returns "1".
                        if (SystemInfor(1) != "")
                        {
                            int inpMMPDGFSFM_OC_RATIO_LIMIT = 0;
                            // The current limit is read from a fixed address through readMemory
                            // and then located in vt.GPURatio. If the value read is not in the
                            // list, the result is -1.
                            inpMMPDGFSFM_OC_RATIO_LIMIT = Class_PELRAVELCommService.readMemory((unchecked((uint)0xFEF00098)));
                            position = Convert.ToDouble(vt.GPURatio.IndexOf(inpMMPDGFSFM_OC_RATIO_LIMIT));
                        }
                    }
                    break;  
                case (int)MonitorItems.Vol1://CPU core voltage
                    {
                        // buildVolTable1 always puts -1 first. With a built table, the default
                        // therefore becomes -1 and resolves to index 0. The value 120000 is used
                        // only if entry 0 is not negative. An empty vt.Vol1 makes the [0] access
                        // throw.
                        long DefaultVcore = 120000;
                        if (vt.Vol1[0] < 0) DefaultVcore = -1;
                        position = vt.Vol1.IndexOf(DefaultVcore);
                    }
                    break;
                case (int)MonitorItems.Vol2:
                    {
                        // The default is the table's base code, 128 for Vol2, found at index 45
                        // with 105000.
                        position = vt.Vol2ToSMBVal.IndexOf(128);
                    }
                    break;
                case (int)MonitorItems.Vol3:
                    {
                        // The base code 0 is at index 35, which holds 95000.
                        position = vt.Vol3ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)MonitorItems.Vol4:
                    {
                        // The base code 0 is at index 40, which holds 100000.
                        position = vt.Vol4ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)MonitorItems.Vol5:
                    {
                        // The base code 0 is at index 60, which holds 120000.
                        position = vt.Vol5ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)MonitorItems.Vol6:
                    {
                        // The base code 128 is at index 60, which holds 120000.
                        position = vt.Vol6ToSMBVal.IndexOf(128);
                    }
                    break;

                //**********RefVol
                case (int)MonitorItems.RefVol:
                    {
                        // The base code 0 is at index 126, which holds 250000.
                        position = vt.DDRRefToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)MonitorItems.RefVol2:
                case (int)MonitorItems.RefVol3:
                    {
                        // Both items share DDRRef2. Code 128 comes right after the lower run,
                        // which has (centre − 12500) / 500 + 1 entries. For a centre of 60000 that
                        // is 96 entries, so the default is index 96, holding 60000.
                        position = vt.DDRRef2ToSMBVal.IndexOf(128);
                    }
                    break;
                case (int)MonitorItems.RefVol4:
                    {
                        // The base code 0 is at index 40, which holds 100000.
                        position = vt.DDRRef4ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)MonitorItems.RefVol5:
                    {
                        // Same rule as Vol1. buildRefVolTable5 puts -1 at index 0, so with a built
                        // table the default resolves to index 0.
                        long DefaultGPU = 100000;
                        if (vt.DDRRef5[0] < 0) DefaultGPU = -1;
                        position = vt.DDRRef5.IndexOf(DefaultGPU);
                    }
                    break;
                case (int)MonitorItems.RefVol6:
                    {
                        // The base code 0 is at index 40, which holds 100000.
                        position = vt.DDRRef6ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)MonitorItems.RefVol7:
                    {
                        // The base code 128 is at index 40, which holds 100000.
                        position = vt.DDRRef7ToSMBVal.IndexOf(128);
                    }
                    break;
                case (int)MonitorItems.RefVol8:
                    {
                        // The base code 0 is at index 40, which holds 100000.
                        position = vt.DDRRef8ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)MonitorItems.RefVol9:
                    {
                        // The base code 0 is at index 35, which holds 95000.
                        position = vt.DDRRef9ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)MonitorItems.RefVol10:
                    {
                        // The base code 0 is at index 10, which holds 330000.
                        position = vt.DDRRef10ToSMBVal.IndexOf(0);
                    }
                    break;
                // **********VolOffset
                case (int)MonitorItems.VolOffset1:
                case (int)MonitorItems.VolOffset2:
                case (int)MonitorItems.VolOffset3:
                case (int)MonitorItems.VolOffset4:
                case (int)MonitorItems.VolOffset5:
                case (int)MonitorItems.VolOffset6:
                    {
                        // All six offsets default to the index of 0 in VolOffset2, which is 0. The
                        // offset tables are built identically, so that position means zero offset
                        // in each of them.
                        position = vt.VolOffset2.IndexOf(0);
                    }
                    break;
            }

            return position;
        }
        #endregion
        #region IsWarningLevel
        /*
        check it if BIOS setting value > threshold
        after calculation let user known there more dangerous
        */
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Looks up the table entry at pos and compares it with the item's VOLTAGE_THRESHOLD.
            // pos must be a valid index in that table, or the indexer throws. Items with no case
            // here, such as RefVol9 and RefVol10, always give false.
            bool result = false;
            switch (Vtype)
            {
                case (int)MonitorItems.FSB: //FSB
                    // FSB is the only item with a two-sided band. 97 and 103 themselves pass,
                    // while 96 or 104 warn.
                    if (vt.FSB[pos] > (double)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (double)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case (int)MonitorItems.Vol1: //VCCIN
                    // Voltage items warn from the limit upward, inclusive. Vol1 entry k holds
                    // 60000 + 500 × (k − 1), so index 153 holds 136000, and it and every higher
                    // index warn.
                    if (vt.Vol1[pos] >= (double)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case (int)MonitorItems.Vol2: //SA
                    // Vol2 warns from 121000, which is index 61 (code 144). Indices 45 and up step
                    // by 1000 from 105000.
                    if (vt.Vol2[pos] >= ((double)VOLTAGE_THRESHOLD.Vol2_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.Vol3: //IO
                    if (vt.Vol3[pos] >= ((double)VOLTAGE_THRESHOLD.Vol3_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.Vol4:
                    if (vt.Vol4[pos] >= ((double)VOLTAGE_THRESHOLD.Vol4_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.Vol5:
                    if (vt.Vol5[pos] >= ((double)VOLTAGE_THRESHOLD.Vol5_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.Vol6:
                    if (vt.Vol6[pos] >= ((double)VOLTAGE_THRESHOLD.Vol6_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.RefVol:
                    if (vt.DDRRef[pos] >= ((double)VOLTAGE_THRESHOLD.RefVol_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.RefVol2:
                case (int)MonitorItems.RefVol3:
                    // RefVol3 is checked against DDRRef2, matching its getVol and setVol lookups.
                    // With a 60000 centre, the limit 81000 falls at index 96 + 42 = 138.
                    if (vt.DDRRef2[pos] >= ((double)VOLTAGE_THRESHOLD.RefVol2_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.RefVol4:
                    if (vt.DDRRef4[pos] >= ((double)VOLTAGE_THRESHOLD.RefVol4_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.RefVol5:
                    if (vt.DDRRef5[pos] >= ((double)VOLTAGE_THRESHOLD.RefVol5_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.RefVol6:
                    if (vt.DDRRef6[pos] >= ((double)VOLTAGE_THRESHOLD.RefVol6_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.RefVol7:
                    if (vt.DDRRef7[pos] >= ((double)VOLTAGE_THRESHOLD.RefVol7_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.RefVol8:
                    if (vt.DDRRef8[pos] >= ((double)VOLTAGE_THRESHOLD.RefVol8_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.VolOffset1:
                case (int)MonitorItems.VolOffset2:
                    // Offsets 1 and 2 are checked in VolOffset2, and offsets 4 to 6 in VolOffset4.
                    // All offset tables hold index × 100, so a position means the same value in
                    // each: index 50 is 5000.
                    if (vt.VolOffset2[pos] >= ((double)VOLTAGE_THRESHOLD.VolOffset1_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.VolOffset3:
                    if (vt.VolOffset3[pos] >= ((double)VOLTAGE_THRESHOLD.VolOffset3_Upper))
                        result = true;
                    break;
                case (int)MonitorItems.VolOffset4:
                case (int)MonitorItems.VolOffset5:
                case (int)MonitorItems.VolOffset6:
                    if (vt.VolOffset4[pos] >= ((double)VOLTAGE_THRESHOLD.VolOffset4_Upper))
                        result = true;
                    break;
            }
            return result;
        }
        #endregion
        #region getWarningLevel
        /*
        In BIOS setting page difference voltage show in different color
        user will be warning when exceeded threshold value
        */
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets the index range the settings page treats as normal. For the voltage items,
            // minIndex is always 0, and maxIndex is the entry that GetVoltageDiscount ranks first
            // against the item's upper limit. For an item with no case, both ref values are left
            // as the caller passed them.
            int result, result1, result2, result3, result4, result5, result6, result7, result8, result9, result10;
            switch (Vtype)
            {
                case (int)MonitorItems.FSB: //FSB
                    {
                        //Z270's FSB will only allow 97~103,so 97(0.97G) will equal to min index, and 103(1.03G) will equal to max index.
                        minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                        // When 103 is not in vt.FSB, the band runs to the last entry. When 97 is
                        // not in it, the band starts at index 0.
                        maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : (vt.FSB.Count - 1);
                    }
                    break;

                case (int)MonitorItems.Vol1: //CPU core voltage

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            string strResult = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                            double dbResult = Convert.ToDouble(strResult);
                            result = (int)dbResult;
                            // If the value is not found, maxIndex falls back to 0, which collapses
                            // the band to the first entry.
                            if (vt.Vol1.IndexOf(result) > -1) maxIndex = vt.Vol1.IndexOf(result);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.Vol2: //SA voltage

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // If the picked entry is the exact limit 121000, maxIndex is 61 (code
                            // 144).
                            result2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                            if (vt.Vol2.IndexOf(result2) > -1) maxIndex = vt.Vol2.IndexOf(result2);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.Vol3: //IO voltage

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // For Vol3 an exact 116000 sits at index 56, which is code 21 counted
                            // from base code 0 at index 35.
                            result3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                            if (vt.Vol3.IndexOf(result3) > -1) maxIndex = vt.Vol3.IndexOf(result3);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.Vol4:

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // For Vol4 an exact 131000 sits at index 71, which is 31 steps above
                            // base index 40.
                            result4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                            if (vt.Vol4.IndexOf(result4) > -1) maxIndex = vt.Vol4.IndexOf(result4);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.Vol5: //PLL OC voltage

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // For Vol5 an exact 131000 sits at index 71, which is 11 steps above
                            // base index 60.
                            result5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                            if (vt.Vol5.IndexOf(result5) > -1) maxIndex = vt.Vol5.IndexOf(result5);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }

                    break;
                case (int)MonitorItems.Vol6: //DRAM voltage

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // For Vol6 an exact 141000 sits at index 81, which is code 149, 21
                            // steps above base index 60.
                            result6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                            if (vt.Vol6.IndexOf(result6) > -1) maxIndex = vt.Vol6.IndexOf(result6);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;

                case (int)MonitorItems.RefVol://DDR VREF

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // For RefVol an exact 281000 sits at index 157, which is code 31, 31
                            // steps above base index 126.
                            result7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                            if (vt.DDRRef.IndexOf(result7) > -1) maxIndex = vt.DDRRef.IndexOf(result7);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.RefVol2:
                case (int)MonitorItems.RefVol3:

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // RefVol2 and RefVol3 share DDRRef2. With a 60000 centre, an exact
                            // 81000 sits at index 138 in the upper run.
                            result = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                            if (vt.DDRRef2.IndexOf(result) > -1) maxIndex = vt.DDRRef2.IndexOf(result);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.RefVol4:

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // For DDRRef4 an exact 131000 sits at index 71, the same as Vol4.
                            result2 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                            if (vt.DDRRef4.IndexOf(result2) > -1) maxIndex = vt.DDRRef4.IndexOf(result2);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.RefVol5://GT voltage

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // For DDRRef5 an exact 136000 sits at index 153, since index 0 is -1
                            // and the steps are 500.
                            result3 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                            if (vt.DDRRef5.IndexOf(result3) > -1) maxIndex = vt.DDRRef5.IndexOf(result3);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.RefVol6:

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            result4 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                            if (vt.DDRRef6.IndexOf(result4) > -1) maxIndex = vt.DDRRef6.IndexOf(result4);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.RefVol7://PCH Voltage

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // For DDRRef7 an exact 121000 sits at index 61, which is code 149, 21
                            // steps above base index 40.
                            result5 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                            if (vt.DDRRef7.IndexOf(result5) > -1) maxIndex = vt.DDRRef7.IndexOf(result5);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.RefVol8://ST PLL voltage

                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // For DDRRef8 an exact 131000 sits at index 71.
                            result6 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                            if (vt.DDRRef8.IndexOf(result6) > -1) maxIndex = vt.DDRRef8.IndexOf(result6);
                            else maxIndex = 0;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;

                case (int)MonitorItems.VolOffset1:
                case (int)MonitorItems.VolOffset2:
                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // For offset items, an unfound value falls back to the last entry
                            // rather than 0, so the band spans the whole table, 991 entries. An
                            // exact 5000 gives index 50.
                            result = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                            if (vt.VolOffset1.IndexOf(result) > -1) maxIndex = vt.VolOffset1.IndexOf(result);
                            else maxIndex = vt.VolOffset1.Count - 1;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.VolOffset3:
                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // An exact 10000 gives index 100.
                            result = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                            if (vt.VolOffset3.IndexOf(result) > -1) maxIndex = vt.VolOffset3.IndexOf(result);
                            else maxIndex = vt.VolOffset3.Count - 1;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
                case (int)MonitorItems.VolOffset4:
                case (int)MonitorItems.VolOffset5:
                case (int)MonitorItems.VolOffset6:
                    {
                        bool GreaterThanThreshold = true;
                        if (true)
                        {
                            // An exact 20000 gives index 200. Offsets 5 and 6 reuse the VolOffset4
                            // table, which has the same layout.
                            result = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                            if (vt.VolOffset4.IndexOf(result) > -1) maxIndex = vt.VolOffset4.IndexOf(result);
                            else maxIndex = vt.VolOffset4.Count - 1;
                            GreaterThanThreshold = false;
                        }
                        minIndex = 0;
                    }
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Fills vt.Vol1 with a leading -1 followed by 60000 to 152000 in steps of 500, 186 entries
        /// in all. The loop ends only when vol equals max exactly, so max minus min must stay a
        /// multiple of 500. The list is appended to, not cleared, so a second call duplicates every
        /// entry.
        /// </summary>
        private void buildVolTable1()
        {
            long min = 60000; // voltage range
            long max = 152000;
            long vol;
            int i = 0;
            // The leading -1 occupies index 0, so real voltages start at index 1, and entry k
            // holds 60000 + 500 × (k − 1). getVolDefault relies on this -1 entry.
            vt.Vol1.Add(-1);
            do
            {
                vol = min + 500 * i;
                vt.Vol1.Add(vol);
                i++;
            }
            while (vol != max);
        }
        /// <summary>
        /// Builds the parallel Vol2ToSMBVal and Vol2 lists. Codes 45 down to 1 give 60000 to
        /// 104000, then codes 128 up to 223 give 105000 to 200000, 1000 per step, 141 entries.
        /// </summary>
        private void buildVolTable2()
        {
            int ver_int = 45;
            for (; ver_int >= 1; ver_int--)
            {
                vt.Vol2ToSMBVal.Add(ver_int);
                // The integer arithmetic is exact because each product is a multiple of the
                // divisor. For code 44, (44 − 45) × 44000 / −44 = 1000, giving 61000. For code 1,
                // the result is 44000, giving 104000.
                vt.Vol2.Add(60000 + System.Math.Abs(((ver_int - 45) * (44000) / (-44))));
            }
            ver_int = 128;
            for (; ver_int <= 223; ver_int++)
            {
                vt.Vol2ToSMBVal.Add(ver_int);
                vt.Vol2.Add(105000 + System.Math.Abs(((ver_int - 128) * (95000) / 95)));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000, 141
        /// entries. Code 0 lands at index 35, which getVolDefault picks.
        /// </summary>
        private void buildVolTable3()
        {
            int ver_int = 163;
            for (; ver_int >= 129; ver_int--)
            {
                vt.Vol3ToSMBVal.Add(ver_int);
                vt.Vol3.Add(60000 + System.Math.Abs(((ver_int - 163) * (34000) / (-34))));
            }
            ver_int = 0;
            for (; ver_int <= 105; ver_int++)
            {
                vt.Vol3ToSMBVal.Add(ver_int);
                vt.Vol3.Add(95000 + System.Math.Abs((ver_int * (105000) / 105)));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000, 141
        /// entries with code 0 at index 40.
        /// </summary>
        private void buildVolTable4()
        {
            int ver_int = 168;
            for (; ver_int >= 129; ver_int--)
            {
                vt.Vol4ToSMBVal.Add(ver_int);
                vt.Vol4.Add(60000 + System.Math.Abs(((ver_int - 168) * (39000) / (-39))));
            }
            ver_int = 0;
            for (; ver_int <= 100; ver_int++)
            {
                vt.Vol4ToSMBVal.Add(ver_int);
                vt.Vol4.Add(100000 + System.Math.Abs((ver_int * (100000) / 100)));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000, 141
        /// entries with code 0 at index 60.
        /// </summary>
        private void buildVolTable5()
        {
            int ver_int = 188;
            for (; ver_int >= 129; ver_int--)
            {
                vt.Vol5ToSMBVal.Add(ver_int);
                vt.Vol5.Add(60000 + System.Math.Abs((ver_int - 188) * (59000) / (-59)));
            }
            ver_int = 0;
            for (; ver_int <= 80; ver_int++)
            {
                vt.Vol5ToSMBVal.Add(ver_int);
                vt.Vol5.Add(120000 + System.Math.Abs(ver_int * (80000) / 80));
            }
        }
        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, and codes 128 to 228 give 120000 to 220000, 161
        /// entries with code 128 at index 60. buildRefVolTable2 reads this table to centre the
        /// DDRRef2 range.
        /// </summary>
        private void buildVolTable6()
        {
            int ver_int = 60;
            for (; ver_int >= 1; ver_int--)
            {
                vt.Vol6ToSMBVal.Add(ver_int);
                vt.Vol6.Add(60000 + System.Math.Abs((ver_int - 60) * (59000) / (-59)));
            }
            ver_int = 128;
            for (; ver_int <= 228; ver_int++)
            {
                vt.Vol6ToSMBVal.Add(ver_int);
                vt.Vol6.Add(120000 + System.Math.Abs((ver_int - 128) * (100000) / 100));
            }
        }
        /// <summary>
        /// Each offset table pairs code n with value n × 100 for n from 0 to 990, 991 entries.
        /// getVol and setVol use the value list directly, so the code list is never consulted by
        /// them.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int ver_int = 0;
            for (; ver_int <= 990; ver_int++)
            {
                vt.VolOffset1ToSMBVal.Add(ver_int);
                vt.VolOffset1.Add(ver_int * 100);
            }
        }
        /// <summary>
        /// Same layout as buildVolOffsetTable1. The six tables stay identical, which is what lets
        /// IsWarningLevel and getVolDefault read one of them in place of another.
        /// </summary>
        private void buildVolOffsetTable2() 
        {
            int ver_int = 0;
            for (; ver_int <= 990; ver_int++)
            {
                vt.VolOffset2ToSMBVal.Add(ver_int);
                vt.VolOffset2.Add(ver_int * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            int ver_int = 0;
            for (; ver_int <= 990; ver_int++)
            {
                vt.VolOffset3ToSMBVal.Add(ver_int);
                vt.VolOffset3.Add(ver_int * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            int ver_int = 0;
            for (; ver_int <= 990; ver_int++)
            {
                vt.VolOffset4ToSMBVal.Add(ver_int);
                vt.VolOffset4.Add(ver_int * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            int ver_int = 0;
            for (; ver_int <= 990; ver_int++)
            {
                vt.VolOffset5ToSMBVal.Add(ver_int);
                vt.VolOffset5.Add(ver_int * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            int ver_int = 0;
            for (; ver_int <= 990; ver_int++)
            {
                vt.VolOffset6ToSMBVal.Add(ver_int);
                vt.VolOffset6.Add(ver_int * 100);
            }
        }
        
        /// <summary>
        /// Builds the lookup data for one item id and ignores ids it has no case for. The ratio
        /// tables are filled only while empty, but the FSB, voltage, offset and fan lists are
        /// appended unconditionally, so each id should be built only once.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)MonitorItems.GPU_Ratio:
                    {
                        if (vt.GPURatio.Count == 0)
                            CPU.BuildGPURatioTable(ref vt.GPURatio);
                    }
                    break;
                case (int)MonitorItems.Ring_Ratio:
                    {
                        if (vt.RingRatio.Count == 0)
                            CPU.BuildRingRatioTable(ref vt.RingRatio);
                    }
                    break;
                case (int)MonitorItems.CPUMaxMinMutiplier:
                    {
                        if (vt.Multiplier.Count == 0)
                            CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    }
                    break;
                case (int)MonitorItems.FSB:
                    {
                        // FSB is built without an emptiness check, so running this id a second
                        // time adds the FSB values again.
                        CPU.BuildFSBTable(ref vt.FSB);
                    }
                    break;
                case (int)MonitorItems.Vol1:
                    {
                        // Each voltage table is built only when SystemInfor offers the item. Vol1
                        // needs sMB to contain "Z2". Vol4, RefVol, RefVol2, RefVol3, RefVol4,
                        // RefVol6, RefVol9, RefVol10 and the six offsets are hidden, so their
                        // lists stay empty.
                        if (SystemInfor((int)MonitorItems.Vol1) != "")
                            buildVolTable1();  //CPU CORE
                    }
                    break;
                case (int)MonitorItems.Vol2:
                    {
                        if (SystemInfor((int)MonitorItems.Vol2) != "")
                            buildVolTable2(); //SA CORE
                    }
                    break;
                case (int)MonitorItems.Vol3:
                    {
                        if (SystemInfor((int)MonitorItems.Vol3) != "")
                            buildVolTable3();
                    }
                    break;
                case (int)MonitorItems.Vol4:
                    {
                        if (SystemInfor((int)MonitorItems.Vol4) != "")
                            buildVolTable4();
                    }
                    break;
                case (int)MonitorItems.Vol5:
                    {
                        if (SystemInfor((int)MonitorItems.Vol5) != "")
                            buildVolTable5();
                    }
                    break;
                case (int)MonitorItems.Vol6:
                    {
                        if (SystemInfor((int)MonitorItems.Vol6) != "")
                            buildVolTable6();
                    }
                    break;
                case (int)MonitorItems.RefVol:
                    {
                        if (SystemInfor((int)MonitorItems.RefVol) != "")
                            buildRefVolTable();
                    }
                    break;
                case (int)MonitorItems.RefVol2:
                    {
                        // RefVol2's table is built from a live DRAM reading, so it depends on
                        // vt.Vol6 already being filled. If the DRAM code is not found, the centre
                        // falls back to 60000.
                        if (SystemInfor((int)MonitorItems.RefVol2) != "")
                            buildRefVolTable2();
                    }
                    break;
                case (int)MonitorItems.RefVol3:
                    {
                        if (SystemInfor((int)MonitorItems.RefVol3) != "")
                            buildRefVolTable3();
                    }
                    break;
                case (int)MonitorItems.RefVol4:
                    {
                        if (SystemInfor((int)MonitorItems.RefVol4) != "")
                            buildRefVolTable4();
                    }
                    break;
                case (int)MonitorItems.RefVol5:
                    {
                        if (SystemInfor((int)MonitorItems.RefVol5) != "")
                            buildRefVolTable5();
                    }
                    break;
                case (int)MonitorItems.RefVol6:
                    {
                        if (SystemInfor((int)MonitorItems.RefVol6) != "")
                            buildRefVolTable6();
                    }
                    break;
                case (int)MonitorItems.RefVol7:
                    {
                        if (SystemInfor((int)MonitorItems.RefVol7) != "")
                            buildRefVolTable7();
                    }
                    break;
                case (int)MonitorItems.RefVol8:
                    {
                        if (SystemInfor((int)MonitorItems.RefVol8) != "")
                            buildRefVolTable8();
                    }
                    break;
                case (int)MonitorItems.RefVol9:
                    {
                        if (SystemInfor((int)MonitorItems.RefVol9) != "")
                            buildRefVolTable9();
                    }
                    break;
                case (int)MonitorItems.RefVol10:
                    {
                        if (SystemInfor((int)MonitorItems.RefVol10) != "")
                            buildRefVolTable10();
                    }
                    break;
                case (int)MonitorItems.VolOffset1:
                    {
                        if (SystemInfor((int)MonitorItems.VolOffset1) != "")
                            buildVolOffsetTable1();
                    }
                    break;
                case (int)MonitorItems.VolOffset2:
                    {
                        if (SystemInfor((int)MonitorItems.VolOffset2) != "")
                            buildVolOffsetTable2();
                    }
                    break;
                case (int)MonitorItems.VolOffset3:
                    {
                        if (SystemInfor((int)MonitorItems.VolOffset3) != "")
                            buildVolOffsetTable3();
                    }
                    break;
                case (int)MonitorItems.VolOffset4:
                    {
                        if (SystemInfor((int)MonitorItems.VolOffset4) != "")
                            buildVolOffsetTable4();
                    }
                    break;
                case (int)MonitorItems.VolOffset5:
                    {
                        if (SystemInfor((int)MonitorItems.VolOffset5) != "")
                            buildVolOffsetTable5();
                    }
                    break;
                case (int)MonitorItems.VolOffset6:
                    {
                        if (SystemInfor((int)MonitorItems.VolOffset6) != "")
                            buildVolOffsetTable6();
                    }
                    break;
                //Fan Item
                case (int)MonitorItems.Fan_Threshold:
                    {
                        string retval;
                        // Adds the strings "100 rpm" to "5000 rpm" in steps of 100, 50 entries, to
                        // csFanThreshold.
                        for (int ver_int = 1; ver_int <= 50; ver_int++)
                        {
                            retval = (ver_int * 100) + " rpm";
                            csFanThreshold.Add(retval);
                        }
                    }
                    break;
                // Literal ids 59 and 60 are the CPU and pump fan rows in OC_HW_Item. Each adds the
                // four duty choices 100, 75, 50 and 25 to the same csFanCtl, so when both ids run
                // the list holds every choice twice.
                case 59:
                case 60:
                    {
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000,
        /// 254 entries with code 0 at index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int ver_int = 254;
            for (; ver_int >= 129; ver_int--)
            {
                vt.DDRRefToSMBVal.Add(ver_int);
                vt.DDRRef.Add(124000 + System.Math.Abs((ver_int - 254) * (125000) / (-125)));
            }
            ver_int = 0;
            for (; ver_int <= 127; ver_int++)
            {
                vt.DDRRefToSMBVal.Add(ver_int);
                vt.DDRRef.Add(250000 + System.Math.Abs(ver_int * (127000) / 127));
            }
        }
        /*
        the reference follows half of the current DRAM voltage
        */
        private void buildRefVolTable2()
        {
            // Rebuilds DDRRef2 around half of the current DRAM voltage. The lower run goes from
            // 12000 up to 500 below the centre as codes count down to 1. The upper run starts at
            // code 128 with the centre itself and climbs to 123500.
            int dramPos = 0;
            // This performs a live SMBus read of the DRAM rail and refreshes m_Vol6 as a side
            // effect. dramPos is -1 when the code read is not in Vol6ToSMBVal, including when that
            // list is still empty.
            getVol((int)MonitorItems.Vol6, ref dramPos, true);
            // With DRAM at 120000 (index 60), the centre is 60000. A position of -1 also gives
            // 60000.
            long center = dramPos >= 0 ? vt.Vol6[dramPos] / 2 : 60000;
            long lowEndCode = 1;
            long lowTop = center - 500;
            long highStartCode = 128;
            long highBottom = center;
            // Clearing both lists together keeps codes and values at matching indices and stops
            // repeated calls from accumulating entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // For a 60000 centre, lowTop is 59500 and lowStartCode is (59500 − 12000) / 500 + 1 =
            // 96. The loop then maps code 96 to 12000 and code 1 to 59500, each step adding 500.
            int lowStartCode = (int)((lowTop - 12000) / 500) + 1;
            int ver_int = lowStartCode;
            for (; ver_int >= lowEndCode; ver_int--)
            {
                // Codes above 127 are clamped so the lower run stays out of the upper code range.
                // When clamping occurs, one code appears at several indices, and IndexOf in getVol
                // resolves it to the first.
                vt.DDRRef2ToSMBVal.Add(ver_int > 127 ? 127 : ver_int);
                vt.DDRRef2.Add(12000 + System.Math.Abs((ver_int - lowStartCode) * (lowTop - 12000) / (lowEndCode - lowStartCode)));
            }
            // For a 60000 centre, highEndCode is (123500 − 60000) / 500 + 128 = 255. Codes 128 to
            // 255 therefore map to 60000 to 123500 in 500 steps, and the clamp below stores 254
            // for the last one.
            int highEndCode = (int)((123500 - highBottom) / 500) + (int)highStartCode;
            ver_int = (int)highStartCode;
            for (; ver_int <= highEndCode; ver_int++)
            {
                vt.DDRRef2ToSMBVal.Add(ver_int > 254 ? 254 : ver_int);
                vt.DDRRef2.Add(highBottom + System.Math.Abs((ver_int - highStartCode) * (123500 - highBottom) / (highEndCode - highStartCode)));
            }
        }
        /// <summary>
        /// Fills DDRRef3 with the layout DDRRef2 gets for a 60000 centre. Codes 96 down to 1 give
        /// 12000 to 59500, and codes 128 to 255 give 60000 to 123500, 224 entries, with code 255
        /// kept unclamped.
        /// </summary>
        private void buildRefVolTable3()
        {
            int ver_int = 96;
            for (; ver_int >= 1; ver_int--)
            {
                vt.DDRRef3ToSMBVal.Add(ver_int);
                vt.DDRRef3.Add(12000 + System.Math.Abs((ver_int - 96) * (47500) / (-95)));
            }
            ver_int = 128;
            for (; ver_int <= 255; ver_int++)
            {
                vt.DDRRef3ToSMBVal.Add(ver_int);
                vt.DDRRef3.Add(60000 + System.Math.Abs((ver_int - 128) * (63500) / 127));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable4: codes 168 to 129 give 60000 to 99000, and codes 0 to 100
        /// give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int ver_int = 168;
            for (; ver_int >= 129; ver_int--)
            {
                vt.DDRRef4ToSMBVal.Add(ver_int);
                vt.DDRRef4.Add(60000 + System.Math.Abs((ver_int - 168) * (39000) / (-39)));
            }
            ver_int = 0;
            for (; ver_int <= 100; ver_int++)
            {
                vt.DDRRef4ToSMBVal.Add(ver_int);
                vt.DDRRef4.Add(100000 + System.Math.Abs(ver_int * (100000) / 100));
            }
        }
        /// <summary>
        /// Like buildVolTable1 with a higher ceiling: -1, then 60000 to 215500 in 500 steps, 313
        /// entries. max minus min must stay a multiple of 500 for the loop to end.
        /// </summary>
        private void buildRefVolTable5()
        {
            long min = 60000; // voltage range
            long max = 215500;
            long vol;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                vol = min + 500 * i;
                vt.DDRRef5.Add(vol);
                i++;
            }
            while (vol != max);
        }
        /// <summary>
        /// Same layout as buildVolTable4, with code 0 at index 40 (100000).
        /// </summary>
        private void buildRefVolTable6()
        {
            int ver_int = 168;
            for (; ver_int >= 129; ver_int--)
            {
                vt.DDRRef6ToSMBVal.Add(ver_int);
                vt.DDRRef6.Add(60000 + System.Math.Abs((ver_int - 168) * (39000) / (-39)));
            }
            ver_int = 0;
            for (; ver_int <= 100; ver_int++)
            {
                vt.DDRRef6ToSMBVal.Add(ver_int);
                vt.DDRRef6.Add(100000 + System.Math.Abs(ver_int * (100000) / 100));
            }
        }
        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000, 141
        /// entries with code 128 at index 40.
        /// </summary>
        private void buildRefVolTable7()
        {
            int ver_int = 40;
            for (; ver_int >= 1; ver_int--)
            {
                vt.DDRRef7ToSMBVal.Add(ver_int);
                vt.DDRRef7.Add(60000 + System.Math.Abs((ver_int - 40) * (39000) / (-39)));
            }
            ver_int = 128;
            for (; ver_int <= 228; ver_int++)
            {
                vt.DDRRef7ToSMBVal.Add(ver_int);
                vt.DDRRef7.Add(100000 + System.Math.Abs((ver_int - 128) * (100000) / 100));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable4, with code 0 at index 40.
        /// </summary>
        private void buildRefVolTable8()
        {
            int ver_int = 168;
            for (; ver_int >= 129; ver_int--)
            {
                vt.DDRRef8ToSMBVal.Add(ver_int);
                vt.DDRRef8.Add(60000 + System.Math.Abs((ver_int - 168) * (39000) / (-39)));
            }
            ver_int = 0;
            for (; ver_int <= 100; ver_int++)
            {
                vt.DDRRef8ToSMBVal.Add(ver_int);
                vt.DDRRef8.Add(100000 + System.Math.Abs(ver_int * (100000) / 100));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable3, with code 0 at index 35 (95000).
        /// </summary>
        private void buildRefVolTable9()
        {
            int ver_int = 163;
            for (; ver_int >= 129; ver_int--)
            {
                vt.DDRRef9ToSMBVal.Add(ver_int);
                vt.DDRRef9.Add(60000 + System.Math.Abs((ver_int - 163) * (34000) / (-34)));
            }
            ver_int = 0;
            for (; ver_int <= 105; ver_int++)
            {
                vt.DDRRef9ToSMBVal.Add(ver_int);
                vt.DDRRef9.Add(95000 + System.Math.Abs(ver_int * (105000) / 105));
            }
        }
        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000, 91
        /// entries with code 0 at index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            int ver_int = 138;
            for (; ver_int >= 129; ver_int--)
            {
                vt.DDRRef10ToSMBVal.Add(ver_int);
                vt.DDRRef10.Add(320000 + System.Math.Abs((ver_int - 138) * (9000) / (-9)));
            }
            ver_int = 0;
            for (; ver_int <= 80; ver_int++)
            {
                vt.DDRRef10ToSMBVal.Add(ver_int);
                vt.DDRRef10.Add(330000 + System.Math.Abs(ver_int * (80000) / 80));
            }
        }

        /*
        write the selected table value to hardware
        */
        #region setVol
        public override void setVol(int Vol, int pos)
        {
            // Writes the setting at table position pos for the item. pos must be a valid index of
            // the item's lists, or the indexer throws. Hidden items are skipped, except that the
            // three GPIO calls below run before the SystemInfor check.
            switch (Vol)
            {
                case (int)MonitorItems.Ring_Ratio:
                    // The ring ratio is written through setRingMutilper using the ratio value from
                    // the table, not its index.
                    if (SystemInfor((int)MonitorItems.Ring_Ratio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)MonitorItems.Vol1: //CPU core voltage
                    if (SystemInfor((int)MonitorItems.Vol1) != "")
                    {
                        // The Vol1 entry is passed to the regulator as an int. Index 0 holds -1,
                        // and that value is passed through unchanged.
                        int vcore = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8A, vcore);
                    }
                    break;
                case (int)MonitorItems.Vol2: //slave 0x20 port 0x01
                    // Tables whose base code is 128 have it written as 0, the inverse of the
                    // folding in getVol. The Vol3, Vol4 and Vol5 tables contain no 128, so the
                    // conditional leaves their codes as they are.
                    if (SystemInfor((int)MonitorItems.Vol2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.Vol3: //slave 0x20 port 0x02
                    if (SystemInfor((int)MonitorItems.Vol3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.Vol4: //slave 0x2A port 0x02
                    if (SystemInfor((int)MonitorItems.Vol4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.Vol5: //slave 0x26 port 0x03
                    if (SystemInfor((int)MonitorItems.Vol5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.Vol6: //DRAM voltage, moved in steps of at most 5 entries
                    if (SystemInfor((int)MonitorItems.Vol6) != "")
                    {
                        int step = 0;
                        // The current DRAM index is read back from the hardware first, so the ramp
                        // starts from the real setting rather than from the last value written
                        // here.
                        getVol((int)MonitorItems.Vol6, ref step, true);
                        // If the code read back is not in the table, step is -1 and pos is
                        // written directly. When pos already equals the current index, the
                        // do-while still writes that code once.
                        if (step < 0) step = pos;
                        if (pos >= step)
                        {
                            do
                            {
                                // Each pass moves at most five indices toward pos and writes that
                                // code. From index 60 to 72 it writes indices 65, 70 and 72, which
                                // are codes 133, 138 and 140 (125000, 130000 and 132000).
                                step = pos > step + 5 ? step + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[step] == 128 ? 0 : vt.Vol6ToSMBVal[step]);
                            }
                            while (pos != step);
                        }
                        else
                        {
                            do
                            {
                                // The downward ramp mirrors it. From index 60 to 50 it writes
                                // index 55 (code 5, 115000) and then index 50 (code 10, 110000).
                                step = pos < step - 5 ? step - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[step] == 128 ? 0 : vt.Vol6ToSMBVal[step]);
                            }
                            while (pos != step);
                        }
                    }
                    break;
                case (int)MonitorItems.RefVol: //slave 0x28 port 0x03
                    // The GPIO output call runs before the SystemInfor check, so it happens even
                    // when the write is skipped. SystemInfor returns empty for RefVol, RefVol2 and
                    // RefVol3, so for these three only the GPIO call takes effect.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)MonitorItems.RefVol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)MonitorItems.RefVol2: //slave 0x28 port 0x01
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)MonitorItems.RefVol2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.RefVol3: //slave 0x28 port 0x02
                    // RefVol3 writes a code from the DDRRef2 list, matching the list its getVol
                    // case searches.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)MonitorItems.RefVol3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.RefVol4: //slave 0x2A port 0x01
                    if (SystemInfor((int)MonitorItems.RefVol4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.RefVol5: //GT voltage
                    if (SystemInfor((int)MonitorItems.RefVol5) != "")
                    {
                        // The GT entry is passed to the regulator as an int, with index 0 carrying
                        // the -1 that buildRefVolTable5 placed there.
                        int vgt = (int)vt.DDRRef5[pos];
                        up9506.setVccGT(0x8A, vgt);
                    }
                    break;
                case (int)MonitorItems.RefVol6: //slave 0x2A port 0x03
                    if (SystemInfor((int)MonitorItems.RefVol6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.RefVol7: //slave 0x26 port 0x02
                    if (SystemInfor((int)MonitorItems.RefVol7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.RefVol8: //slave 0x20 port 0x03
                    if (SystemInfor((int)MonitorItems.RefVol8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.RefVol9: //slave 0x2A port 0x03
                    if (SystemInfor((int)MonitorItems.RefVol9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.RefVol10: //slave 0x26 port 0x01
                    if (SystemInfor((int)MonitorItems.RefVol10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)MonitorItems.VolOffset1:
                    // The offset plane numbers follow the same 0, 2, 1, 3, 4, 5 order as getVol.
                    // Changing one side without the other would make a read target a different
                    // plane from the one written.
                    if (SystemInfor((int)MonitorItems.VolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)MonitorItems.VolOffset2:
                    if (SystemInfor((int)MonitorItems.VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)MonitorItems.VolOffset3:
                    if (SystemInfor((int)MonitorItems.VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)MonitorItems.VolOffset4:
                    if (SystemInfor((int)MonitorItems.VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)MonitorItems.VolOffset5:
                    if (SystemInfor((int)MonitorItems.VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)MonitorItems.VolOffset6:
                    if (SystemInfor((int)MonitorItems.VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        #endregion

        /*
        get system information through bypass interface or generated virtual table
        */
        
        #region SystemInfor
        public override string SystemInfor(int info,int index =0)
        {
            // Returns the item's label or a "1" flag, and an empty string for any item this board
            // does not offer. getVol, setVol and buildTable treat empty as skip. Literal ids such
            // as 1, 16, 36 and 42 to 48 share the switch with MonitorItems values, and C# rejects
            // duplicate case values at compile time, so new ids must not collide.
            string result = ""; byte Byte;
            switch (info)
            {
                case (int)MonitorItems.CPUMaker:
                    result = "Intel";
                    break;
                case (int)MonitorItems.MbMaker:
                    result = sMB;
                    break;
                case (int)MonitorItems.CPUModel:
                    result = "Intel";
                    break;
                case (int)MonitorItems.MBModel:
                    result = sMB;
                    break;
                case (int)MonitorItems.SuperIO:
                    result = "Nuvoton";
                    break;
                case (int)MonitorItems.SuperIOModel:
                    result = GetSuperIO();
                    break;
                case (int)MonitorItems.Ring_Ratio:
                    // The ring ratio is offered only while CPU.LockMailBox() returns false.
                    result = CPU.LockMailBox()? "" :"Ring Ratio";
                    break;
                case (int)MonitorItems.Core_Ratio:
                    result = "CPU Ratio";
                    break;
                case 1:
                    result = "1";
                    break;
                case (int)MonitorItems.CPUClock:
                    result = "1";
                    break;
                case (int)MonitorItems.FSB: //Base Clock (MHz)
                    // FSB, Vol1, RefVol5 and NewEC depend on the board string sMB containing "Z2".
                    // For any other string they return empty and are hidden.
                    result = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;
                case 36:
                    result = "1";
                    break;
                case (int)MonitorItems.TurbomodeOff:
                    result = "1";
                    break;
                case (int)MonitorItems.Vol1:
                    result = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;
                case (int)MonitorItems.Vol2:
                    result = "SA voltage";
                    break;
                case (int)MonitorItems.Vol3:
                    result = "IO voltage";
                    break;
                // Vol4, the RefVol items other than RefVol5, RefVol7 and RefVol8, and all six
                // offsets return empty. Their tables are therefore never built, and their getVol
                // cases only return the cached field.
                case (int)MonitorItems.Vol4:
                    break;
                case (int)MonitorItems.Vol5:
                    result = "PLL OC voltage";
                    break;
                case (int)MonitorItems.Vol6:
                    result = "DRAM voltage";
                    break;
                case 16:
                    result = "DDR VREF";
                    break;
                case (int)MonitorItems.RefVol:
                    break;
                case (int)MonitorItems.RefVol2:
                    break;
                case (int)MonitorItems.RefVol3:
                    break;
                case (int)MonitorItems.RefVol4:
                    break;
                case (int)MonitorItems.RefVol5:
                    result = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case (int)MonitorItems.RefVol6:
                    break;
                case (int)MonitorItems.RefVol7:
                    result = "PCH voltage";
                    break;
                case (int)MonitorItems.RefVol8:
                    result = "ST PLL voltage";
                    break;
                case (int)MonitorItems.RefVol9:
                    break;
                case (int)MonitorItems.RefVol10:
                    break;
                case (int)MonitorItems.VolOffset1:
                    break;
                case (int)MonitorItems.VolOffset2:
                    break;
                case (int)MonitorItems.VolOffset3:
                    break;
                case (int)MonitorItems.VolOffset4:
                    break;
                case (int)MonitorItems.VolOffset5:
                    break;
                case (int)MonitorItems.VolOffset6:
                    break;
                case 42: //GT voltage
                    result = "GT voltage";
                    break;
                case 43: //DRAM voltage
                    result = "DRAM voltage";
                    break;
                case 44: //IO voltage
                    result = "CPU IO voltage";
                    break;
                case 45: //SA voltage
                    result = "CPU SA voltage";
                    break;
                case 46: //PCH Voltage
                    result = "PCH voltage";
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 33:
                    break;
                case (int)MonitorItems.Fan_Priority: //CPU Fan
                    result = "CPU fan 1";
                    break;
                case (int)MonitorItems.Pump_Priority:
                    result = "PUMP fan 1";
                    break;
                case (int)MonitorItems.mbFanSYS1:
                    result = "SYS fan 1";
                    break;
                case (int)MonitorItems.mbFanSYS2:
                    result = "SYS fan 2";
                    break;
                case (int)MonitorItems.mbFanSYS3:
                    result = "SYS fan 3";
                    break;
                case (int)MonitorItems.mbFanSYS4:
                    result = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 70:
                    result = "1";
                    break;
                case (int)MonitorItems.UPI_INI_Ver:
                    result = "1";
                    break;
                case (int)MonitorItems.NewEC:
                    result = sMB.Contains("Z2") ? "1" : "";
                    break;
                case (int)MonitorItems.NewArchitecture:
                    result = "";
                    break;

                case (int)MonitorItems.CPUTemp:
                    result = "CPU";
                    break;
                case (int)MonitorItems.mbTemp:
                    result = "System";
                    break;
                case (int)MonitorItems.mbMainTemp:
                    result = "";
                    break;
                #region Main vender
                case 96:
                    result = "Intel";
                    break;
                case (int)MonitorItems.ManufactureName:
                    break;
                case (int)MonitorItems.ManufactureName1: //LAN vendor
                    result = "Realtek";
                    break;
                #endregion
                #region New SIO BindTable Arch
                case (int)MonitorItems.PELRAVELOfficialMark:
                    result = "1";
                    break;
                case (int)MonitorItems.NEW_CONTENT_BIOS:
                    // Bit 7 of the byte decides the flag: 0x80 gives "1" and 0x7F gives empty.
                    Byte = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = ((Byte >> 7) == 1) ? "1" : "";
                    break;
                case (int)MonitorItems.NEW_CONTENT_FW_ESPI:
                    Byte = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 and shifting right by 6 isolates bit 6. 0x4C gives "1" and
                    // 0x8C gives empty.
                    Byte &= 0x40;
                    result = ((Byte >> 6) == 1) ? "1" : "";
                    break;
                #endregion
            }
            return result;
        }

        /// <summary>
        /// Returns the display caption for an item. Voltage and temperature rows use keys from the
        /// application's resource dictionaries, fan rows use fixed text, and empty means no
        /// caption. It applies the same Z2 and LockMailBox rules as SystemInfor but is not
        /// identical to it: Vol5 returns empty here, while SystemInfor labels it.
        /// </summary>
        public override string OC_HW_Item(int info) 
        {
            string result = "";
            switch (info)
            {
                case (int)MonitorItems.Ring_Ratio:
                    // FindResource throws when the key is not in the loaded resource dictionaries,
                    // so every key used here must be present. Application.Current must also be
                    // non-null, which holds only inside a running WPF application.
                    result = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)MonitorItems.Vol1:
                    result = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)MonitorItems.Vol2:
                    result = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)MonitorItems.Vol3:
                    result = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)MonitorItems.Vol4:
                    break;
                case (int)MonitorItems.Vol5:
                    break;
                case (int)MonitorItems.Vol6:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)MonitorItems.RefVol:
                    break;
                case (int)MonitorItems.RefVol2:
                    break;
                case (int)MonitorItems.RefVol3:
                    break;
                case (int)MonitorItems.RefVol4:
                    break;
                case (int)MonitorItems.RefVol5:
                    result = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_GT_V"):"";
                    break;
                case (int)MonitorItems.RefVol6:
                    break;
                case (int)MonitorItems.RefVol7:
                    result = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)MonitorItems.RefVol8:
                    result = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)MonitorItems.RefVol9:
                    break;
                case (int)MonitorItems.RefVol10:
                    break;
                case (int)MonitorItems.VolOffset1:
                    break;
                case (int)MonitorItems.VolOffset2:
                    break;
                case (int)MonitorItems.VolOffset3:
                    break;
                case (int)MonitorItems.VolOffset4:
                    break;
                case (int)MonitorItems.VolOffset5:
                    break;
                case (int)MonitorItems.VolOffset6:
                    break;
                case 42: //GT voltage
                    result = (string)Application.Current.FindResource("m_GT_V");
                    break;
                case 43: //DRAM voltage
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44: //IO voltage
                    result = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 45: //SA voltage
                    result = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 46: //PCH Voltage
                    result = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 47:
                    break;
                case 48:
                    break;
                // Fan rows 59 to 64 return fixed text that matches the fan labels SystemInfor
                // gives for the MonitorItems fan ids.
                case 59: //CPU fan 1
                    result = "CPU fan 1";
                    break;
                case 60: //Pump Fan 
                    result = "PUMP fan 1"; 
                    break;
                case 61: //System Fan 1
                    result = "SYS fan 1";
                    break;
                case 62: //System Fan 2
                    result = "SYS fan 2";
                    break;
                case 63: //System Fan 3
                    result = "SYS fan 3";
                    break;
                case 64: //System Fan 4
                    result = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 81: //CPU temperature
                    result = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 82: //MB temperature
                    result = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    break;
                #region DEV Use
                // Ids listed here and below with no body return empty, the same as any id not
                // listed at all.
                case 4: //CPU Ratio
                    break;
                case 5: //Clock Frequency
                    break;

                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    break;
                case 33:
                    break;
                case 34:
                    break;
                case 35:
                    break;
                    #endregion
                case 36:
                    break;
                case 37:
                    break;
                case 38:
                    break;
                case 39:
                    break;
                case 40:
                    break;
                case 41:
                    break;
                case 49:
                    break;
                case 50:
                case 51:
                case 52:
                    break;
                case 53:
                    break;
                case 54:
                case 55:
                    break;
                case 56:
                    break;
                case 57:
                    break;
                case 58:
                    break;
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Item ids used across the switches, counting up by one from 21400000 in declaration
        /// order. RefVol2 is 21400000, Vol1 is 21400017 and nuMainVol is 21400054. Inserting or
        /// reordering members shifts every later value, and the large base keeps them distinct from
        /// the literal ids 0 to 96 used in the same switches.
        /// </summary>
        public enum MonitorItems
        {
            RefVol2 = 21400000,
            RefVol3,
            RefVol4,
            RefVol5,
            RefVol6,
            RefVol7,
            RefVol8,
            VolOffset1,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            VolOffset5,
            VolOffset6,
            GPU_Ratio,
            Ring_Ratio,
            CPUMaxMinMutiplier,
            FSB,
            Vol1,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            RefVol,
            RefVol9,
            RefVol10,
            Fan_Threshold,
            CPUMaker,
            MbMaker,
            CPUModel,
            MBModel,
            SuperIO,
            SuperIOModel,
            Core_Ratio,
            CPUClock,
            TurbomodeOff,
            Fan_Priority,
            Pump_Priority,
            mbFanSYS1,
            mbFanSYS2,
            mbFanSYS3,
            mbFanSYS4,
            UPI_INI_Ver,
            NewEC,
            NewArchitecture,
            CPUTemp,
            mbTemp,
            mbMainTemp,
            ManufactureName,
            ManufactureName1,
            PELRAVELOfficialMark,
            NEW_CONTENT_BIOS,
            NEW_CONTENT_FW_ESPI,
            mbMainVol,
            nuMainVol
        }
    }
}
