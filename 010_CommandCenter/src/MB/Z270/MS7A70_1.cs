/*
 * Describes one mainboard model to the program. It builds lookup tables that pair each adjustable
 * voltage setting with the raw register value that encodes it. It reads current values from SMBus
 * devices, BIOS data, a config file and a hardware monitor, and writes new values back. The
 * constructor fills the tables once through buildTable; getVol and setVol then work by table
 * position, so a position reported by getVol can be handed straight to setVol. SystemInfor acts as
 * the feature switch: an empty string turns an item off, and most table builds, reads and writes
 * test it first. getVolDefault, IsWarningLevel and getWarningLevel answer questions about default
 * positions and threshold limits on the same tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommandCenter.MB.Z270;
using CommandCenter.Class;


namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Table values share one scale on which 100000 stands for 1.0 in what getVol returns;
    /// buildRefVolTable5's comment pairs 60000 and 215500 with 0.6 and 2.155. State kept between
    /// calls lives in vt (the tables), the m_ fields (the last values read) and read_INI (the
    /// config file).
    /// </summary>
    internal class MS7A70_1 : Mainboard
    {
        /// <summary>
        /// Builds every table before the object is used, so getVol, setVol and the warning methods
        /// can index vt as soon as construction returns.
        /// </summary>
        public MS7A70_1()
        {
            // read_INI wraps the config file that records which voltages this program has set.
            // setVol writes "on" flags to its VOL section, and getVol reads them back to decide
            // whether BIOS values still apply.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Runs buildTable for the values 0 through 31 concurrently and in no fixed order;
            // Parallel.For returns only after all 32 calls have finished. Only SYSTEMINFOR cases
            // whose numeric value falls in that range are built here.
            System.Threading.Tasks.Parallel.For(0, 32, (i) =>
            {
                // The loop index is cast to SYSTEMINFOR only so that the log line names the item
                // being built.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Runs after every buildTable call has returned, because Parallel.For blocks until all
            // iterations finish.
            nSystemp = 146; 
        }

        #region VolTable

        /// <summary>
        /// Reads the current value of the item numbered Vol and returns it divided by 100000, so a
        /// table value of 120000 comes back as 1.2. pos1 receives the item's position in its table,
        /// or -1 when the value read is not in the table. With bHWAction false nothing is read,
        /// pos1 stays 0, and most cases return their cached m_ field instead.
        /// </summary>
        public override float getVol(int Vol , ref int pos1, bool bHWAction = false)
        {
            // retV stays 0 for any Vol without a case, so the method returns 0 for those.
            float retV = 0.0F;
            // pos1 is reset first, so cases that never look up a position, such as the
            // hardware-monitor reads 42 to 48, report 0.
            pos1 = 0;

            //HW Access
            byte read_OC_Bit = 0;
            // result and flagtemp are passed by reference to the BIOS lookups. The code parses
            // bios only when flagtemp comes back true and treats false as having no value.
            List<string> result = new List<string>(); string bios = ""; bool flagtemp = false; 
            
            switch (Vol)
            {
                // Ring ratio: unlike the other cases, the result here is a list position rather
                // than the ratio itself.
                case 3: //HW Access
                    // SystemInfor returns "" for RING_RATIO_ENABLE while CPU.LockMailBox() is
                    // true, so a locked mailbox skips every read in this case.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO_ENABLE) != "")
                    {
                        // A non-blank Ring value in the config file takes priority over the BIOS
                        // query.
                        bios = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(bios))
                        {
                            // With no stored value, the BIOS data service is asked for the setting
                            // named Ring Ratio. A failed lookup or a parse exception leaves retV
                            // at -1, and that -1 then goes into the IndexOf below.
                            bios = Class_MSIBIOSDataService.GetBIOS(ref result, "Ring Ratio" , ref flagtemp);
                            if (flagtemp)
                            {
                                try { retV = Class_LogMessage.StringToInt(bios); }
                                catch (Exception e) { retV = -1.0F; }
                            }
                            else { retV = -1.0F; }
                        }
                        else { retV = Convert.ToInt16(bios); }

                        // IndexOf compares exactly, so a ratio that is not in the list built by
                        // CPU.BuildRingRatioTable gives -1.
                        pos1 = vt.RingRatio.IndexOf(retV);
                    }
                    // Runs even without a hardware read, so with bHWAction false the result is 0.
                    // The ratio itself is RingRatio[pos1] whenever pos1 is not negative.
                    retV = pos1;
                    break;

                // VCore: BIOS data is used only while the config flag CPU is not "on". Once setVol
                // has written this voltage, getVCoreOffset supplies the value instead.
                case 6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1_ENABLE) != "")
                    {
                        if (!(read_INI.IniReadValue("VOL", "CPU").Equals("on")))
                        {
                            // The first query uses the plain setting name.
                            bios = Class_MSIBIOSDataService.GetBIOS(ref result, "CPU Core Voltage",ref flagtemp);
                            // If the first query fails, GetBIOSC retries with the name followed by
                            // a space and Overclocking as an extra argument.
                            if (!flagtemp) { bios = Class_MSIBIOSDataService.GetBIOSC(ref result, "CPU Core Voltage ", "Overclocking",ref flagtemp, "" , "" ,1); }
                            if (flagtemp) { try
                                {
                                    // StringToInt's result is truncated to int. Any exception it
                                    // throws is caught just below and falls back to
                                    // getVCoreOffset().
                                    int a = (int)Class_LogMessage.StringToInt(bios);

                                    // A positive BIOS number is scaled by 100 onto the table
                                    // scale, so 1200 becomes 120000. Zero or a negative number
                                    // falls back to getVCoreOffset().
                                    m_Vol1 = a > 0 ? (a * 100) : getVCoreOffset();
                                }
                                catch (Exception e) { m_Vol1 = getVCoreOffset(); }
                            }
                            else { m_Vol1 = getVCoreOffset(); }
                        }
                        else { m_Vol1 = getVCoreOffset(); }
                        // Picks the Vol1 entry with the smallest GetVoltageDiscount against m_Vol1
                        // and takes its position. LINQ OrderBy is stable, so ties keep the earlier
                        // entry. First throws on an empty list; Vol1 is filled only when
                        // VOL1_ENABLE was non-empty in buildTable, the same test as above.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy( p => GetVoltageDiscount(m_Vol1, p)).First());
                        // m_Vol1 is snapped to the chosen table value, so after a hardware read
                        // the value returned is always a Vol1 entry.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count()) m_Vol1 = vt.Vol1[pos1];
                    }

                    // Without a hardware read this is the cached m_Vol1 from the last call that
                    // did read.
                    retV = m_Vol1;
                    break;

                // The SMBus cases share one pattern: read a register byte, map the one raw value
                // the register list lacks onto its counterpart, find the byte in the register
                // list, and take the voltage at the same position from the paired value list.
                case 7: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL2_ENABLE) != "")
                    {
                        // The second argument is the register inside the device and equals
                        // VOL2_PORT; the byte read is the raw setting.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 1));
                        // Vol2ToSMBVal holds 45 down to 1 and 128 to 223 but no 0, so a read of 0
                        // is treated as 128, the entry for 105000. setVol does the reverse and
                        // writes 128 as 0.
                        if (read_OC_Bit == 0) read_OC_Bit = 128;
                        // A byte that is not in the list gives pos1 = -1, and m_Vol2 then keeps
                        // its previous value.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }

                    // Returns the cached value, so after a failed lookup this is the last value
                    // seen.
                    retV = m_Vol2;
                    break;

                case 8: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3_ENABLE) != "")
                    {
                        // Read from register 2, which equals VOL3_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 2));
                        // Vol3ToSMBVal holds 163 down to 129 and 0 to 105, with no 128, so a read
                        // of 128 becomes 0, the entry for 95000.
                        if (read_OC_Bit == 128) read_OC_Bit = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }

                    retV = m_Vol3;
                    break;
                case 9: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL4_ENABLE) != "")
                    {
                        // Read from register 2, which equals VOL4_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.VOL4_SLV,2));
                        // Vol4ToSMBVal holds 168 down to 129 and 0 to 100, so 128 maps to 0, the
                        // entry for 100000.
                        if (read_OC_Bit == 128) read_OC_Bit = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }

                    retV = m_Vol4;
                    break;
                case 10: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL5_ENABLE) != "")
                    {
                        // Read from register 3, which equals VOL5_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 3));
                        // Vol5ToSMBVal holds 188 down to 129 and 0 to 80, so 128 maps to 0, the
                        // entry for 120000.
                        if (read_OC_Bit == 128) read_OC_Bit = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }

                    retV = m_Vol5;
                    break;
                case 11: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6_ENABLE) != "")
                    {
                        // Read from register 1, which equals VOL6_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 1));
                        // Vol6ToSMBVal holds 60 down to 1 and 128 to 228 and has no 0, so 0 maps
                        // to 128, the entry for 120000.
                        if (read_OC_Bit == 0) read_OC_Bit = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }

                    retV = m_Vol6;
                    break;

                case 17: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL7_ENABLE) != "")
                    {
                        // Read from register 3, which equals REFVOL1_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 3));
                        // DDRRefToSMBVal holds 254 down to 129 and 0 to 127, so 128 maps to 0, the
                        // entry for 250000.
                        if (read_OC_Bit == 128) read_OC_Bit = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }

                    retV = m_RefVol1;
                    break;
                case 18: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL8_ENABLE) != "")
                    {
                        // Read from register 1, which equals REFVOL2_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,1));
                        // DDRRef2ToSMBVal counts down to 1 and then up from 128 and has no 0, so 0
                        // maps to 128, the entry that buildRefVolTable2 sets to half the DRAM
                        // value.
                        if (read_OC_Bit == 0) read_OC_Bit = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    retV = m_RefVol2;
                    break;
                case 19: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL9_ENABLE) != "")
                    {
                        // Read from register 2, which equals REFVOL3_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 2));
                        if (read_OC_Bit == 0) read_OC_Bit = 128;
                        // Looks the byte up in the DDRRef2 lists, the same pair that case 18 uses,
                        // with the same mapping of 0 to 128.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    retV = m_RefVol3;
                    break;
                case 20: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL10_ENABLE) != "")
                    {
                        // Read from register 1, which equals REFVOL4_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 1));
                        // DDRRef4ToSMBVal holds 168 down to 129 and 0 to 100, so 128 maps to 0,
                        // the entry for 100000.
                        if (read_OC_Bit == 128) read_OC_Bit = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    retV = m_RefVol4;
                    break;
                // GT voltage follows the flow of case 6, but with the GPU config flag, the CPU GT
                // Voltage name, getGTOffset and the DDRRef5 table; here GetBIOSC also receives
                // "false" as an argument.
                case 21:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL11_ENABLE) != "")
                    {
                        if (!(read_INI.IniReadValue("VOL", "GPU").Equals("on")))
                        {
                            bios = Class_MSIBIOSDataService.GetBIOS(ref result, "CPU GT Voltage",ref flagtemp);
                            if (!flagtemp) { bios = Class_MSIBIOSDataService.GetBIOSC(ref result, "CPU GT Voltage ","Overclocking",ref flagtemp, "false","" , 1); }
                            if (flagtemp)
                            {
                                try
                                {
                                    // As in case 6, a positive BIOS number is scaled by 100 onto
                                    // the table scale, and zero, a negative number or an exception
                                    // falls back to getGTOffset().
                                    int a = (int)Class_LogMessage.StringToInt(bios);

                                    m_RefVol5 = a > 0 ? (a * 100) : getGTOffset();
                                }
                                catch (Exception e) { m_RefVol5 = getGTOffset(); }
                            }
                            else { m_RefVol5 = getGTOffset(); }
                        }
                        else { m_RefVol5= getGTOffset(); }

                        // Chooses the DDRRef5 entry nearest m_RefVol5 by GetVoltageDiscount and
                        // snaps the cached value to it. First throws if DDRRef5 was not built.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count()) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    retV = m_RefVol5;
                    break;
                case 22: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL12_ENABLE) != "")
                    {
                        // Read from register 3, which equals REFVOL6_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 3));
                        // DDRRef6ToSMBVal holds 168 down to 129 and 0 to 100, so 128 maps to 0,
                        // the entry for 100000.
                        if (read_OC_Bit == 128) read_OC_Bit = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    retV = m_RefVol6;
                    break;
                case 23: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL13_ENABLE) != "")
                    {
                        // Read from register 2, which equals REFVOL7_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,2));
                        // DDRRef7ToSMBVal holds 40 down to 1 and 128 to 228 and has no 0, so 0
                        // maps to 128, the entry for 100000.
                        if (read_OC_Bit == 0) read_OC_Bit = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    retV = m_RefVol7;
                    break;
                case 24: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL14_ENABLE) != "")
                    {
                        // Read from register 3, which equals REFVOL8_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 3));
                        // DDRRef8ToSMBVal holds 168 down to 129 and 0 to 100, so 128 maps to 0,
                        // the entry for 100000.
                        if (read_OC_Bit == 128) read_OC_Bit = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    retV = m_RefVol8;
                    break;
                case 25: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL15_ENABLE) != "")
                    {
                        // Read from register 3, which equals REFVOL9_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 3));
                        // DDRRef9ToSMBVal holds 163 down to 129 and 0 to 105, so 128 maps to 0,
                        // the entry for 95000.
                        if (read_OC_Bit == 128) read_OC_Bit = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                    }

                    retV = m_RefVol9;
                    break;
                case 26: //SMBUS
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL16_ENABLE) != "")
                    {
                        // Read from register 1, which equals REFVOL10_PORT.
                        read_OC_Bit = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV,1));
                        // DDRRef10ToSMBVal holds 138 down to 129 and 0 to 80, so 128 maps to 0,
                        // the entry for 330000.
                        if (read_OC_Bit == 128) read_OC_Bit = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(read_OC_Bit);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                    }

                    retV = m_RefVol10;
                    break;
                // Offset cases 27 to 32 ask getVolOffset with the plane indices 0, 2, 1, 3, 4 and
                // 5 in case order, the same pairing setVol uses for VOL17 to VOL22. Each value is
                // cached as it is, and then its position is looked up.
                case 27:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL17_ENABLE) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        // Offset tables hold 0, 100, ... 99000, so only a non-negative multiple of
                        // 100 up to 99000 has a position. Any other value gives -1 while still
                        // being returned.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    retV = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL18_ENABLE) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    retV = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL19_ENABLE) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    retV = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL20_ENABLE) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    retV = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL21_ENABLE) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    retV = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL22_ENABLE) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    retV = m_VolOffset6;
                    break;

                // Hardware-monitor cases read a voltage from the Super I/O service by register
                // argument. The ×100 puts the reading on the table scale, so the common division
                // at the end yields reading/1000; for example, 1200 comes back as 1.2.
                case 42: //HW 
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_G_I_Voltage) != "")
                    {
                        // A single read with no retry, unlike the cases that follow.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }

                    retV = m_HWVol1 * 100;
                    break;
                case 43: //HW 
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_G_O_Voltage) != "")
                    {
                        int i = 0;
                        // Retries while the reading is zero or negative, for at most seven reads:
                        // on the seventh read i is 6, so the i > 5 check breaks out, and the last
                        // reading is kept even if it is still not positive.
                        do
                        {
                            // This reading is doubled before it is cached and is then scaled like
                            // the others.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.0F;
                            if (i > 5) break; i++;
                        } while (m_HWVol2 <= 0.0F);
                    }

                    retV = m_HWVol2 * 100;
                    break;
                // Cases 44 to 48 use the same bounded retry as case 43 but without the doubling.
                case 44: //HW 
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_I_I_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Convert.ToSingle turns the service's reading into a float before it
                            // is compared with zero.
                            m_HWVol3 = Convert.ToSingle(Class_PELRAVELSuperIOService.hw_GetnVolt(0x86));
                            if (i > 5) break; i++;
                        } while (m_HWVol3 <= 0.0F);
                    }

                    retV = m_HWVol3 * 100;
                    break;
                case 45: //HW 
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_I_O_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5) break; i++;
                        } while (m_HWVol4 <= 0.0F);
                    }

                    retV = m_HWVol4 * 100;
                    break;
                case 46: //HW 
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_O_I_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5) break; i++;
                        } while (m_HWVol5 <= 0.0F);
                    }

                    retV = m_HWVol5 * 100;
                    break;
                case 47: //HW 
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_O_O_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break; i++;
                        } while (m_HWVol6 <= 0.0F);
                    }

                    retV = m_HWVol6 * 100;
                    break;
                case 48: //HW 
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_O_S_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break; i++;
                        } while (m_HWVol7 <= 0.0F);
                    }

                    retV = m_HWVol7 * 100;
                    break;


                // Unlisted items return 0 and leave pos1 at 0.
                default:
                    break;
            }
            // Common scaling for every case: dividing by 100 and then by 1000 maps 120000 to 1.2
            // and 60000 to 0.6. For case 3 it scales the position instead of a voltage.
            float RV = ((retV / 100) / 1000);
            return RV;
        }

        /// <summary>
        /// Returns the table position of an item's default setting as a double. It returns -1 when
        /// Vol has no case or the default value is missing from the table. None of the cases is
        /// gated by SystemInfor, so an unbuilt table gives -1 through IndexOf, except where element
        /// 0 is read directly.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double RV = -1;
            switch (Vol)
            {
                // Ring ratio defaults to position 0.
                case 3: //HW Access
                    RV = 0;
                    break;
                case 4: //HW Access
                    int default_Max = 0, default_Min = 0;
                    // Fetches the CPU's maximum and minimum non-turbo ratios by reference; the
                    // default position is where the maximum sits in Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref default_Max, ref default_Min);
                    RV = vt.Multiplier.IndexOf(default_Max);
                    break;
                case 0: //HW Access
                    // SystemInfor always returns "1" for CFG_CPU_RATIO_ENABLE, so this branch
                    // always runs.
                    if (SystemInfor((int)SYSTEMINFOR.CFG_CPU_RATIO_ENABLE) != "")
                    {
                        int GTRatio = 0;
                        // The GPU ratio default comes from a value that readMemory returns for a
                        // fixed address; that value is then looked up in GPURatio.
                        GTRatio = Class_PELRAVELCommService.readMemory(4275132824);
                        RV = (Convert.ToDouble(vt.GPURatio.IndexOf(GTRatio) ));
                    }
                    break;
                case 6: //VCore SA IO
                    // The nominal default of 120000 is used only when Vol1 lacks its -1
                    // placeholder.
                    long default_vc = 120000;
                    // buildVolTable1 always puts -1 at index 0, so once Vol1 is built this picks
                    // -1 and the default is position 0. Vol1[0] throws on an empty list.
                    if (vt.Vol1[0] < 0) default_vc = -1;
                    RV = vt.Vol1.IndexOf(default_vc);
                    break;
                // Each SMBus default is the position that setVol writes to the register as 0: the
                // lookup is 128 for lists that contain 128, because 128 is written as 0, and 0 for
                // lists that contain 0. For Vol2 that is position 45, value 105000.
                case 7: //VCore SA IO
                    RV = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                // In Vol3 the 0 entry follows the 35 registers 163 down to 129, so the default is
                // position 35 with value 95000.
                case 8: //VCore SA IO
                    RV = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9: //VCore SA IO
                    RV = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10: //VCore SA IO
                    RV = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11: //VCore SA IO
                    // Vol6 holds 128 after the 60 registers 60 down to 1, so the default is
                    // position 60 with value 120000.
                    RV = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case 17: //vREF DDRA/CHB
                    // In DDRRef the 0 entry follows the 126 registers 254 down to 129, giving
                    // position 126 and value 250000.
                    RV = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18: //vREF DDRB/CHD
                    // In DDRRef2, 128 is the first entry after the lower range; its value is half
                    // the DRAM value found when that table was built.
                    RV = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 19: //vREF CHA
                    // Case 19 uses the DDRRef2 register list, as getVol's case 19 does.
                    RV = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 20: //vREF CHB
                    RV = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21: //vGPU
                    long default_vGPU = 100000;
                    // Same placeholder rule as case 6: DDRRef5 starts with -1, so the default is
                    // position 0, and 100000 is used only without the placeholder.
                    if (vt.DDRRef5[0] < 0) default_vGPU = -1;
                    RV = vt.DDRRef5.IndexOf(default_vGPU);
                    break;
                case 22: //vDRAM
                    RV = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23: //vTT
                    // DDRRef7 holds 128 after the 40 registers 40 down to 1, so the default is
                    // position 40 with value 100000.
                    RV = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case 24: //vDDRCh
                    RV = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25: //vPCH_CPU_GT
                    RV = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26: //Hyber
                    RV = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case 27: //VCore Offset 
                    // Each offset default looks up 0 in VolOffset2, which is position 0 when that
                    // table is built and -1 when it is empty.
                    RV = vt.VolOffset2.IndexOf(0);
                    break;
                case 28: //VCore Offset 
                    RV = vt.VolOffset2.IndexOf(0);
                    break;
                case 29: //VCore Offset 
                    RV = vt.VolOffset2.IndexOf(0);
                    break;
                case 30: //VCore Offset 
                    RV = vt.VolOffset2.IndexOf(0);
                    break;
                case 31: //VCore Offset 
                    RV = vt.VolOffset2.IndexOf(0);
                    break;
                case 32: //VCore Offset 
                    RV = vt.VolOffset2.IndexOf(0);
                    break;

            }
            return RV;
        }

        /// <summary>
        /// Tells whether the entry at pos in the item's table is at or above that item's upper
        /// threshold; FSB instead warns outside its lower and upper limits. For example, Vol1
        /// position 153 holds 136000 and gives true, while position 152 holds 135500 and gives
        /// false. pos must be a valid index into a built table, because the list indexer throws
        /// otherwise. Unlisted Vtype values return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)//Warning Level判斷
        {
            bool RV = false;
            switch (Vtype)
            {
                case 5:
                    // Both comparisons are strict, so the limit values 97 and 103 themselves do
                    // not warn.
                    if (vt.FSB[pos] > (double)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (double)VOLTAGE_THRESHOLD.FSB_Lower) RV = true;
                    break;
                case 6:
                    // Vol1 position 0 is the -1 placeholder, which never reaches the threshold.
                    if (vt.Vol1[pos] >= (double)VOLTAGE_THRESHOLD.Vol1_Upper) RV = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (double)VOLTAGE_THRESHOLD.Vol2_Upper) RV = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (double)VOLTAGE_THRESHOLD.Vol3_Upper) RV = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (double)VOLTAGE_THRESHOLD.Vol4_Upper) RV = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (double)VOLTAGE_THRESHOLD.Vol5_Upper) RV = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= (double)VOLTAGE_THRESHOLD.Vol6_Upper) RV = true;
                    break;
                case 17:
                    // DDRRef rises by 1000 from 124000, so its threshold of 281000 is reached at
                    // position 157.
                    if (vt.DDRRef[pos] >= (double)VOLTAGE_THRESHOLD.RefVol_Upper) RV = true;
                    break;
                case 18:
                    if (vt.DDRRef2[pos] >= (double)VOLTAGE_THRESHOLD.RefVol2_Upper) RV = true;
                    break;
                case 19:
                    // Case 19 tests DDRRef2 against the RefVol3 limit.
                    if (vt.DDRRef2[pos] >= (double)VOLTAGE_THRESHOLD.RefVol3_Upper) RV = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (double)VOLTAGE_THRESHOLD.RefVol4_Upper) RV = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= (double)VOLTAGE_THRESHOLD.RefVol5_Upper) RV = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] >= (double)VOLTAGE_THRESHOLD.RefVol6_Upper) RV = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] >= (double)VOLTAGE_THRESHOLD.RefVol7_Upper) RV = true;
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= (double)VOLTAGE_THRESHOLD.RefVol8_Upper) RV = true;
                    break;
                case 27:
                    // Offset tables hold i*100 at position i, so with a threshold of 5000 every
                    // position from 50 up warns.
                    if (vt.VolOffset2[pos] >= (double)VOLTAGE_THRESHOLD.VolOffset1_Upper) RV = true;
                    break;
                case 28:
                    if (vt.VolOffset2[pos] >= (double)VOLTAGE_THRESHOLD.VolOffset2_Upper) RV = true;
                    break;
                case 29:
                    // With a threshold of 10000, VolOffset3 warns from position 100 up.
                    if (vt.VolOffset3[pos] >= (double)VOLTAGE_THRESHOLD.VolOffset3_Upper) RV = true;
                    break;
                case 30:
                    // With a threshold of 20000, VolOffset4 warns from position 200 up; cases 31
                    // and 32 test the same table against their own limits.
                    if (vt.VolOffset4[pos] >= (double)VOLTAGE_THRESHOLD.VolOffset4_Upper) RV = true;
                    break;
                case 31:
                    if (vt.VolOffset4[pos] >= (double)VOLTAGE_THRESHOLD.VolOffset5_Upper) RV = true;
                    break;
                case 32:
                    if (vt.VolOffset4[pos] >= (double)VOLTAGE_THRESHOLD.VolOffset6_Upper) RV = true;
                    break;
            }
            return RV;
        }

        /// <summary>
        /// Sets the index range a control can use before reaching a warning: minIndex is the lower
        /// bound, and maxIndex is the position of the entry nearest the item's upper threshold.
        /// Unlisted Vtype values leave both references untouched. First throws when the chosen
        /// table is empty.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // FSB looks up the exact limit values as floats and falls back to the first
                    // index for the minimum or the last index for the maximum when a value is
                    // absent.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case 6:
                    string str = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int volt = (int)System.Convert.ToDouble(str);
                    // The candidate comes from the list itself, so IndexOf finds it unless the int
                    // conversion changes the value; in that case maxIndex falls back to 0.
                    if (vt.Vol1.IndexOf(volt) > -1) maxIndex = vt.Vol1.IndexOf(volt);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7:
                    // Vol2 rises by 1000 from 60000 across both register ranges, so the nearest
                    // entry to 121000 is at position 61.
                    int vt22 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf( vt22) > -1) maxIndex = vt.Vol2.IndexOf(vt22);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    // Vol3 also rises by 1000 from 60000, so 116000 is at position 56.
                    int vt33 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf( vt33) > -1) maxIndex = vt.Vol3.IndexOf(vt33);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    // Vol4 rises by 1000 from 60000, so 131000 is at position 71.
                    int vt44 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf( vt44) > -1) maxIndex = vt.Vol4.IndexOf(vt44);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    // Vol5 rises the same way, so 131000 is again at position 71.
                    int vt55 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf( vt55) > -1) maxIndex = vt.Vol5.IndexOf(vt55);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:
                    // Vol6 rises by 1000 from 60000, so 141000 is at position 81.
                    int vt66 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf( vt66) > -1) maxIndex = vt.Vol6.IndexOf(vt66);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 17:
                    // DDRRef rises by 1000 from 124000, so 281000 is at position 157.
                    int vt77 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf( vt77) > -1) maxIndex = vt.DDRRef.IndexOf(vt77);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18:
                case 19:
                    // Cases 18 and 19 share DDRRef2 and the RefVol2 limit of 81000. When that
                    // table was built around a midpoint of 60000 it runs up from 12000 in steps of
                    // 500, so 81000 is at position 138.
                    int vtt8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf( vtt8) > -1) maxIndex = vt.DDRRef2.IndexOf(vtt8);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20:
                    int vt99 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf( vt99) > -1) maxIndex = vt.DDRRef4.IndexOf(vt99);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 21:
                    // DDRRef5 has the -1 placeholder at position 0 and rises by 500 from 60000, so
                    // 136000 is at position 153.
                    int vtt0 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf( vtt0) > -1) maxIndex = vt.DDRRef5.IndexOf(vtt0);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 22:
                    // DDRRef6 rises by 1000 from 60000, so 131000 is at position 71.
                    int vtt1 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf( vtt1) > -1) maxIndex = vt.DDRRef6.IndexOf(vtt1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 23:
                    // DDRRef7 rises by 1000 from 60000, so 121000 is at position 61.
                    int vtt2 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf( vtt2) > -1) maxIndex = vt.DDRRef7.IndexOf(vtt2);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 24:
                    // DDRRef8 rises by 1000 from 60000, so 131000 is at position 71.
                    int vtt3 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf( vtt3) > -1) maxIndex = vt.DDRRef8.IndexOf(vtt3);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                    // Cases 27 and 28 use VolOffset1 and its 5000 limit, which is at position 50.
                    int vtt4 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf( vtt4) > -1) maxIndex = vt.VolOffset1.IndexOf(vtt4);
                    else maxIndex = vt.VolOffset1.Count()-1;
                    minIndex = 0;
                    break;
                case 29:
                    // VolOffset3 with the 10000 limit gives position 100.
                    int vtt5 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf( vtt5) > -1) maxIndex = vt.VolOffset3.IndexOf(vtt5);
                    else maxIndex = vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:
                    // Cases 30 to 32 use VolOffset4 and its 20000 limit, which is at position 200.
                    int vtt6 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf( vtt6) > -1) maxIndex = vt.VolOffset4.IndexOf(vtt6);
                    else maxIndex = vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
                
            }
        }
        #endregion
        #region buildTable
        /// <summary>
        /// Fills Vol1 with a -1 placeholder at index 0 followed by 60000 to 152000 in steps of 500,
        /// 186 entries in all. setVol passes the value itself to setVol1, so no register list is
        /// kept for this table.
        /// </summary>
        private void buildVolTable1()
        {
            long VolStart = 60000;
            long VolEnd = 152000;
            long VolData = 0;
            int index = 0;

            vt.Vol1.Add(-1);
            // The do-while stops only when VolData equals VolEnd exactly, so VolEnd minus VolStart
            // must stay a multiple of 500, or the loop runs on past VolEnd.
            do
            {
                VolData = VolStart + (500 * index);
                vt.Vol1.Add(VolData);
                index++;
            } while (VolData != VolEnd); // 60~152, 500 step
        }

        /// <summary>
        /// Pairs register values with voltages in ascending voltage order: registers 45 down to 1
        /// give 60000 to 104000, then registers 128 to 223 give 105000 to 200000, in steps of 1000
        /// over 141 entries. Position k therefore holds 60000 + 1000k.
        /// </summary>
        private void buildVolTable2()
        {
            int index = 45;
            for (; (index >= 1); index--)
            {
                vt.Vol2ToSMBVal.Add(index); //SMBus Register Value
                // The expression reduces to 60000 + (45 - index) * 1000; for example, register 1
                // gives 104000. The products divide exactly in integer arithmetic.
                vt.Vol2.Add(60000 + Math.Abs((index - 45) * 44000 / (-44)));
            }

            for (index = 128; (index <= 223) ; index++)
            {
                vt.Vol2ToSMBVal.Add(index); //SMBus Register Value
                // Register 128 gives 105000 and register 223 gives 200000, continuing the steps of
                // 1000 from the lower range.
                vt.Vol2.Add(105000 + Math.Abs((index - 128) * 95000 / 95));
            }
        }

        /// <summary>
        /// Registers 163 down to 129 give 60000 to 94000, and registers 0 to 105 give 95000 to
        /// 200000, in steps of 1000 over 141 entries. Neither range includes 128, which is why
        /// getVol maps a read of 128 to 0.
        /// </summary>
        private void buildVolTable3()
        {
            int index = 163;
            for (; (index >= 129) ; index--)
            {
                vt.Vol3ToSMBVal.Add(index); //SMBus Register Value
                vt.Vol3.Add(60000 + Math.Abs((index - 163) * 34000 / (-34)));
            }

            for (index = 0; (index <= 105) ; index++)
            {
                vt.Vol3ToSMBVal.Add(index); //SMBus Register Value
                vt.Vol3.Add(95000 + Math.Abs(index * 105000 / 105));
            }
        }

        /// <summary>
        /// Registers 168 down to 129 give 60000 to 99000, and registers 0 to 100 give 100000 to
        /// 200000, in steps of 1000 over 141 entries.
        /// </summary>
        private void buildVolTable4()
        {
            int index = 168;
            for (; (index >= 129); index--)
            {
                vt.Vol4ToSMBVal.Add(index); //SMBus Register Value
                vt.Vol4.Add(60000 + Math.Abs((index - 168) * 39000 / (-39)));
            }

            for (index = 0; (index <= 100); index++)
            {
                vt.Vol4ToSMBVal.Add(index); //SMBus Register Value
                vt.Vol4.Add(100000 + Math.Abs(index * 100000 / 100));
            }
        }
        /// <summary>
        /// Registers 188 down to 129 give 60000 to 119000, and registers 0 to 80 give 120000 to
        /// 200000, in steps of 1000 over 141 entries.
        /// </summary>
        private void buildVolTable5()
        {
            int index = 188;
            for (; (index >= 129); index--)
            {
                vt.Vol5ToSMBVal.Add(index); //SMBus Register Value
                vt.Vol5.Add(60000 + Math.Abs((index - 188) * 59000 / (-59)));
            }

            for (index = 0; (index <= 80); index++)
            {
                vt.Vol5ToSMBVal.Add(index); //SMBus Register Value
                vt.Vol5.Add(120000 + Math.Abs(index * 80000 / 80));
            }
        }
        /// <summary>
        /// Registers 60 down to 1 give 60000 to 119000, and registers 128 to 228 give 120000 to
        /// 220000, in steps of 1000 over 161 entries. Vol6 is also the DRAM table that
        /// buildRefVolTable2 and setVol's stepping read.
        /// </summary>
        private void buildVolTable6()
        {
            int index = 60;
            for (; (index >= 1); index--)
            {
                vt.Vol6ToSMBVal.Add(index); //SMBus Register Value
                vt.Vol6.Add(60000 + Math.Abs((index - 60) * 59000 / (-59)));
            }

            for (index = 128; (index <= 228); index++)
            {
                vt.Vol6ToSMBVal.Add(index); //SMBus Register Value
                vt.Vol6.Add(120000 + Math.Abs((index - 128) * 100000 / 100));
            }
        }

        /// <summary>
        /// Offset tables 1 to 6 are built the same way: register i and offset i*100 for i from 0 to
        /// 990, giving 991 entries from 0 to 99000. setVol passes the offset value, not the
        /// register, to setVolOffset.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; (i <= 990); i++) { vt.VolOffset1ToSMBVal.Add((int)i); vt.VolOffset1.Add(i * 100); }  //SMBus Value = Volatge    
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; (i <= 990); i++) { vt.VolOffset2ToSMBVal.Add((int)i); vt.VolOffset2.Add(i * 100); }  //SMBus Value = Volatge 
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; (i <= 990); i++) { vt.VolOffset3ToSMBVal.Add((int)i); vt.VolOffset3.Add(i * 100); }  //SMBus Value = Volatge 
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; (i <= 990); i++) { vt.VolOffset4ToSMBVal.Add((int)i); vt.VolOffset4.Add(i * 100); }  //SMBus Value = Volatge 
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; (i <= 990); i++) { vt.VolOffset5ToSMBVal.Add((int)i); vt.VolOffset5.Add(i * 100); }  //SMBus Value = Volatge  
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; (i <= 990); i++) { vt.VolOffset6ToSMBVal.Add((int)i); vt.VolOffset6.Add(i * 100); }  //SMBus Value = Volatge 
        }

        /// <summary>
        /// Fills the table or option list for one SYSTEMINFOR item; values without a case do
        /// nothing. Voltage tables are built only when SystemInfor returns a non-empty label. On
        /// this board that means VOL2, VOL3, VOL6, VOL13 and VOL14, plus VOL1 and VOL11 when sMB
        /// contains "Z2".
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO_ENABLE://GPU Ratio //BIOS dependent?
                    // Ratio tables come from the CPU object and are skipped when the list already
                    // has entries.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.RING_RATIO_ENABLE://Ring Ratio // BIOS dependent
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.CPU_RATIO_ENABLE://CPU Ratio // BIOS dependent
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK_ENABLE://BCLK
                        // The FSB table is filled by the CPU object in every case, with no
                        // SystemInfor test.
                        this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.VOL1_ENABLE://VCore
                    if (SystemInfor((int)SYSTEMINFOR.VOL1_ENABLE) != "") this.buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.VOL2_ENABLE://System Agent 
                    if (SystemInfor((int)SYSTEMINFOR.VOL2_ENABLE) != "") this.buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.VOL3_ENABLE://IO
                    if (SystemInfor((int)SYSTEMINFOR.VOL3_ENABLE) != "") this.buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.VOL4_ENABLE://CPU GT Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL4_ENABLE) != "") this.buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.VOL5_ENABLE://CPU IO Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL5_ENABLE) != "") this.buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.VOL6_ENABLE://DRAM Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL6_ENABLE) != "") this.buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.VOL7_ENABLE://VREF DDRA/CHA Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL7_ENABLE) != "") this.buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.VOL8_ENABLE://VREF DDRB/CHB Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL8_ENABLE) != "") this.buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.VOL9_ENABLE://VREF CHA Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL9_ENABLE) != "") this.buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.VOL10_ENABLE://VREF CHB Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL10_ENABLE) != "") this.buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.VOL11_ENABLE://GT Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL11_ENABLE) != "") this.buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.VOL12_ENABLE://DRAM Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL12_ENABLE) != "") this.buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.VOL13_ENABLE://TT Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL13_ENABLE) != "") this.buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.VOL14_ENABLE://DDRCH Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL14_ENABLE) != "") this.buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.VOL15_ENABLE://PCH CPU GT Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL15_ENABLE) != "") this.buildRefVolTable9();
                    break;

                case (int)SYSTEMINFOR.VOL16_ENABLE://Hybrid Graph Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL16_ENABLE) != "") this.buildRefVolTable10();
                    break;

                case (int)SYSTEMINFOR.VOL17_ENABLE://VCore Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL17_ENABLE) != "") this.buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.VOL18_ENABLE://SA Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL18_ENABLE) != "") this.buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.VOL19_ENABLE://IO Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL19_ENABLE) != "") this.buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.VOL20_ENABLE://CPU GT Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL20_ENABLE) != "") this.buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.VOL21_ENABLE://CPU IO Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL21_ENABLE) != "") this.buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.VOL22_ENABLE://DRAM Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL22_ENABLE) != "") this.buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.FAN_SPEED1_ENABLE://CPU FAN
                    // Adds 50 threshold labels, "100 rpm" up to "5000 rpm" in steps of 100.
                    for (int i = 1; (i <= 50); i++)    //Max 5000rpm
                    {
                        string d1 = (i * 100) + " rpm";
                        csFanThreshold.Add(d1);
                    }
                    break;

                case (int)SYSTEMINFOR.FAN1_CONTROL_ENABLE:
                case (int)SYSTEMINFOR.FAN2_CONTROL_ENABLE:
                    // Duty levels are stored as strings from 100 down to 25; each call appends
                    // these four entries to csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;


                default: break;
            }
               

        }

        /// <summary>
        /// Registers 254 down to 129 give 124000 to 249000, and registers 0 to 127 give 250000 to
        /// 377000, in steps of 1000 over 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            int index = 254;
            for (; (index >= 129) ; index--)
            {
                vt.DDRRefToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef.Add(124000 + Math.Abs((index - 254) * 125000 / (-125)));
            }

            for (index = 0; (index <= 127) ; index++)
            {
                vt.DDRRefToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef.Add(250000 + Math.Abs(index * 127000 / 127));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the current DRAM value. Below that midpoint the values run up
        /// from 12000 in steps of 500 on registers counting down to 1; from the midpoint they run
        /// up to 123500 on registers from 128 upward. Both lists are cleared first, so a rebuild
        /// replaces the table rather than extending it.
        /// </summary>
        private void buildRefVolTable2()
        {
            int result = 0;
            // Reads the DRAM item from hardware only to get its position in result; the returned
            // voltage is not used.
            getVol((int)SYSTEMINFOR.VOL6_ENABLE,ref result , true);
            // A DRAM position holding 120000 gives a midpoint of 60000. A position of -1 also
            // gives 60000.
            long VTTVol = result >= 0 ? vt.Vol6[result] / 2 : 60000; 

            // The lower range ends one step of 500 below the midpoint, so the midpoint itself
            // starts the upper range.
            long TT4LOWEND = VTTVol - 500;
            long TT4SA2_2LOW = 128;
            long GT2 = VTTVol;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Counts the steps of 500 from 12000 up to TT4LOWEND, plus one. With a midpoint of
            // 60000: TT4LOWEND is 59500, and index is (59500 - 12000) / 500 + 1 = 96.
            int index = (int)((TT4LOWEND - 12000) / 500) + 1;
            for (int i = index  ; i >= 1; --i)
            {
                // Registers above 127 are clamped to 127, so the lower range never reaches the 128
                // that starts the upper range.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i); //SMBus Register Value
                // When the span divides evenly this is 12000 + (index - i) * 500: i = 96 gives
                // 12000 and i = 1 gives 59500, so the values rise as the register falls.
                vt.DDRRef2.Add(12000 + Math.Abs((i - index) * (TT4LOWEND - 12000) / (1 - index)));
            }
            // index2 is the register at which the upper range reaches 123500. With GT2 at 60000 it
            // is (123500 - 60000) / 500 + 128 = 255.
            int index2 = ((int)((123500 - GT2) / 500)) + (int)TT4SA2_2LOW;

            for (int i = (int)TT4SA2_2LOW; i <= index2 ; i++)
            {
                // Registers are clamped to 254, so with index2 at 255 the last row, value 123500,
                // is paired with register 254.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i); //SMBus Register Value
                // Steps through GT2 to 123500 across registers 128 to index2; with GT2 at 60000,
                // each step is 63500 / 127 = 500.
                vt.DDRRef2.Add(GT2 + Math.Abs((i - TT4SA2_2LOW) * (123500 - GT2) / (index2 - TT4SA2_2LOW)));
            }
        }

        /// <summary>
        /// Fixed form of the same layout: registers 96 down to 1 give 12000 to 59500, and registers
        /// 128 to 255 give 60000 to 123500, all 500 apart. This matches what buildRefVolTable2
        /// builds for a DRAM value of 120000, except that register 255 is kept here.
        /// </summary>
        private void buildRefVolTable3()
        {
            int index = 96;
            for (; (index >= 1) ; index--)
            {
                vt.DDRRef3ToSMBVal.Add(index); //SMBus Register Value
                // (index - 96) * 47500 / (-95) reduces to (96 - index) * 500.
                vt.DDRRef3.Add(12000 + Math.Abs((index - 96) * 47500 / (-95)));
            }

            for (index = 128; (index <= 255) ; index++)
            {
                vt.DDRRef3ToSMBVal.Add(index); //SMBus Register Value
                // (index - 128) * 63500 / 127 reduces to (index - 128) * 500.
                vt.DDRRef3.Add(60000 + Math.Abs((index - 128) * 63500 / 127));
            }
        }

        /// <summary>
        /// Registers 168 down to 129 give 60000 to 99000, and registers 0 to 100 give 100000 to
        /// 200000, in steps of 1000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int index = 168;
            for (; (index >= 129) ; index--)
            {
                vt.DDRRef4ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef4.Add(60000 + Math.Abs((index - 168) * 39000 / (-39)));
            }

            for (index = 0; (index <= 100) ; index++)
            {
                vt.DDRRef4ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef4.Add(100000 + Math.Abs(index * 100000 / 100));
            }
        }
        /// <summary>
        /// Like Vol1: a -1 placeholder followed by steps of 500, 313 entries in all. setGTVol
        /// receives the value itself, so there is no register list. The do-while needs GTEnd minus
        /// GTStart to stay a multiple of 500.
        /// </summary>
        private void buildRefVolTable5()
        {
            long GTStart = 60000; //Manual: 0.6~2.155, 5mv Step//個別BIOS 範圍不同需特別設定決定
            long GTEnd = 215500;
            long GTData = 0;
            int index = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                GTData = GTStart + (500 * index);
                vt.DDRRef5.Add(GTData);
                index++;
            } while (GTData != GTEnd);
        }

        /// <summary>
        /// Same layout as Vol4: registers 168 down to 129 give 60000 to 99000, and registers 0 to
        /// 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable6()
        {
            int index = 168;
            for (; (index >= 129) ; index--)
            {
                vt.DDRRef6ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef6.Add(60000 + Math.Abs((index - 168) * 39000 / (-39)));
            }

            for (index = 0; (index <= 100) ; index++)
            {
                vt.DDRRef6ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef6.Add(100000 + Math.Abs(index * 100000 / 100));
            }
        }
        /// <summary>
        /// Registers 40 down to 1 give 60000 to 99000, and registers 128 to 228 give 100000 to
        /// 200000, 141 entries. The list contains 128 and no 0, so getVol maps a read of 0 to 128.
        /// </summary>
        private void buildRefVolTable7()
        {
            int index = 40;
            for (; (index >= 1) ; index--)
            {
                vt.DDRRef7ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef7.Add(60000 + Math.Abs((index - 40) * 39000 / (-39)));
            }

            for (index = 128; (index <= 228) ; index++)
            {
                vt.DDRRef7ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef7.Add(100000 + Math.Abs((index - 128) * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as Vol4: registers 168 down to 129 give 60000 to 99000, and registers 0 to
        /// 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable8()
        {
            int index = 168;
            for (; (index >= 129) ; index--)
            {
                vt.DDRRef8ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef8.Add(60000 + Math.Abs((index - 168) * 39000 / (-39)));
            }

            for (index = 0; (index <= 100) ; index++)
            {
                vt.DDRRef8ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef8.Add(100000 + Math.Abs(index * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as Vol3: registers 163 down to 129 give 60000 to 94000, and registers 0 to
        /// 105 give 95000 to 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int index = 163;
            for (; (index >= 129) ; index--)
            {
                vt.DDRRef9ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef9.Add(60000 + Math.Abs((index - 163) * 34000 / (-34)));
            }

            for (index = 0; (index <= 105) ; index++)
            {
                vt.DDRRef9ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef9.Add(95000 + Math.Abs(index * 105000 / 105));
            }
        }

        /// <summary>
        /// Registers 138 down to 129 give 320000 to 329000, and registers 0 to 80 give 330000 to
        /// 410000, in steps of 1000 over 91 entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            int index = 138;
            for (; (index >= 129) ; index--)
            {
                vt.DDRRef10ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef10.Add(320000 + Math.Abs((index - 138) * 9000 / (-9)));
            }

            for (index = 0; (index <= 80) ; index++)
            {
                vt.DDRRef10ToSMBVal.Add(index); //SMBus Register Value
                vt.DDRRef10.Add(330000 + Math.Abs(index * 80000 / 80));
            }
        }
        #endregion
        //---------------------------------------
        #region setVol
        enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Device addresses (_SLV) and register numbers (_PORT) for the SMBus reads and writes.
            /// Several members share a value, which a C# enum allows, so a device setting is picked
            /// by the pair of address and register. getVol and setVol pass the register as a
            /// literal equal to the matching _PORT member, so changing a _PORT value here does not
            /// change those calls.
            /// </summary>
            CLOCK_GEN = 0xD2, 
            VOL1_SLV = 0x8A, 
            VOL1_PORT = 0xFF, 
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
            REFVOL5_SLV = 0x8A, 
            REFVOL5_PORT = 0xFF, 
            REFVOL6_SLV = 0x2A, 
            REFVOL6_PORT = 0x03, 
            REFVOL7_SLV = 0x26, 
            REFVOL7_PORT = 0x02, 
            REFVOL8_SLV = 0x20, 
            REFVOL8_PORT = 0x03, 
            REFVOL9_SLV = 0x2A, 
            REFVOL9_PORT = 0x03, 
            REFVOL10_SLV = 0x26, 
            REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,

        };

        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Upper limits on the table scale, used by IsWarningLevel and getWarningLevel; for
            /// example, Vol1_Upper sits at Vol1 position 153. Only FSB is also compared with a
            /// lower limit there.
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
        };

        /// <summary>
        /// Applies the table entry at position pos for item Vol. Each case tests SystemInfor before
        /// its write, and pos must index a built table, because the list indexer throws otherwise.
        /// SMBus items write the paired register byte; VCore, GT, ring and offset items pass the
        /// table value to helper methods.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO_ENABLE: //HW Access
                    // Sends the ratio value at pos, not the position, to setRingMutilper.
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO_ENABLE) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL1_ENABLE: //vCore
                    if (SystemInfor((int)SYSTEMINFOR.VOL1_ENABLE) != "")
                    {
                        // VCore is applied through setVol1 and then setRingVol with the same
                        // value. The CPU flag is then set to "on", so later getVol calls for case
                        // 6 take their value from getVCoreOffset instead of BIOS data.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case (int)SYSTEMINFOR.VOL2_ENABLE: //System Agent
                    // A table register of 128 is written as 0, the reverse of getVol's read
                    // mapping; for example, Vol2 position 45 writes 0 to register 1 of VOL2_SLV.
                    if (SystemInfor((int)SYSTEMINFOR.VOL2_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 1, Convert.ToByte(vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL3_ENABLE: //IO Voltage
                    // Vol3's register list has no 128, so its values are written unchanged.
                    if (SystemInfor((int)SYSTEMINFOR.VOL3_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 2, Convert.ToByte(vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL4_ENABLE://CPU GT Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL4_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 2, Convert.ToByte(vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL5_ENABLE://CPU IO Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL5_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 3, Convert.ToByte(vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL6_ENABLE: //DRAM Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL6_ENABLE) != "")
                    {
                        int dd6 = 0;
                        // dd6 receives the current table position read from the hardware. It is -1
                        // when the register value is not in the table, and pos is then written
                        // directly.
                        getVol((int)SYSTEMINFOR.VOL6_ENABLE, ref dd6 ,true);
                        // With no known current position the loop below makes a single write of
                        // pos.
                        if (dd6 < 0) dd6 = pos;
                        // Moves toward pos in steps of at most five positions and writes each
                        // intermediate register; five positions are 5000 on Vol6's scale. For
                        // example, going from 20 to 32 writes 25, 30 and 32, and going from 32 to
                        // 20 writes 27, 22 and 20.
                        if (pos >= dd6)
                        {
                            while (true)
                            {
                                // The last step lands exactly on pos, which ends the loop; when
                                // dd6 already equals pos, one write happens.
                                dd6 = (pos > dd6 + 5) ? dd6 + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 1, Convert.ToByte(vt.Vol6ToSMBVal[dd6] == 128 ? 0 : vt.Vol6ToSMBVal[dd6]));
                                if (pos == dd6) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward steps mirror the upward ones; each written register
                                // still passes through the 128-to-0 mapping.
                                dd6 = (pos < dd6 - 5) ? dd6 - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 1, Convert.ToByte(vt.Vol6ToSMBVal[dd6] == 128 ? 0 : vt.Vol6ToSMBVal[dd6]));
                                if (pos == dd6) break;
                            }
                        }

                    }
                    break;

                case (int)SYSTEMINFOR.VOL7_ENABLE: // VREF DDRA/CHA
                    // The GPIO call runs before the enable test, so for VOL7, VOL8 and VOL9 it
                    // happens even when the SMBus write is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VOL7_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 3, Convert.ToByte(vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL8_ENABLE: //VREF DDRB/CHA2
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VOL8_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 1, Convert.ToByte(vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL9_ENABLE: //VREF CHA
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VOL9_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 2, Convert.ToByte(vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL10_ENABLE: //VREF CHB
                    if (SystemInfor((int)SYSTEMINFOR.VOL10_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 1, Convert.ToByte(vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL11_ENABLE://GT Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL11_ENABLE) != "")
                    {
                        // GT voltage goes to setGTVol, and the GPU flag is set to "on", so getVol
                        // case 21 then uses getGTOffset instead of BIOS data.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case (int)SYSTEMINFOR.VOL12_ENABLE: //Memory Controller Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL12_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 3, Convert.ToByte(vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL13_ENABLE: //VTT Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL13_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 2, Convert.ToByte(vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL14_ENABLE: //DDRCH Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL14_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 3, Convert.ToByte(vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL15_ENABLE: //PCH CPU GT Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL15_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 3, Convert.ToByte(vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL16_ENABLE: //Hyber Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL16_ENABLE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 1, Convert.ToByte(vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL17_ENABLE://VCore Voltage
                    // Offsets go to setVolOffset with plane index 0 for VOL17, 2 for VOL18, 1 for
                    // VOL19 and 3 to 5 for VOL20 to VOL22, the same indices getVol reads with.
                    if (SystemInfor((int)SYSTEMINFOR.VOL17_ENABLE) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL18_ENABLE://SA Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL18_ENABLE) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL19_ENABLE://IO Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL19_ENABLE) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL20_ENABLE://CPU GT Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL20_ENABLE) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL21_ENABLE://CPU IO Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL21_ENABLE) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL22_ENABLE://DRAM Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VOL22_ENABLE) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Returns a display label, "1" or a fixed name for each item, and "" for items this board
        /// leaves off or has no case for. buildTable, getVol and setVol treat any non-empty result
        /// as enabled, so emptying a case here stops its table from being built and its reads and
        /// writes.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string RV = "";
            byte Read_Bit;
            switch (info)
            {
                case (int)SYSTEMINFOR.SB_MANUFACTURER:
                    RV = "Intel";
                    break;

                case (int)SYSTEMINFOR.SB_NAME:
                    RV = sMB;
                    break;

                case (int)SYSTEMINFOR.NB_MANUFACTURER:
                    RV = "Intel";
                    break;

                case (int)SYSTEMINFOR.NB_NAME:
                    RV = sMB;
                    break;

                case (int)SYSTEMINFOR.SIO_MANUFACTURER:
                    RV = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.SIO_NAME:
                    RV = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.RING_RATIO_ENABLE:
                    // Ring ratio is off whenever CPU.LockMailBox() returns true; OC_HW_Item uses
                    // the same test.
                    RV = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO_ENABLE: //BIOS dependent
                    RV = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.CFG_CPU_RATIO_ENABLE:
                    RV = "1";
                    break;

                case (int)SYSTEMINFOR.CFG_BASE_CLOCK_ENABLE:
                    RV = "1";
                    break;

                case (int)SYSTEMINFOR.BASE_CLOCK_ENABLE: 
                    // Base clock, VCore, GT voltage and OCGENIE_4_BTN depend on the board name sMB
                    // containing "Z2".
                    RV = (sMB.Contains("Z2") ? "Base Clock (MHz)" : "");
                    break;
                case (int)SYSTEMINFOR.F2R_RATIO_ENABLE://jvolt35
                    RV = "1";
                    break;

                case (int)SYSTEMINFOR.F2R_BASE_CLOCK_ENABLE://jvolt31
                    RV = "1";
                    break;
                case (int)SYSTEMINFOR.VOL1_ENABLE: //BIOS dependent
                    RV = (sMB.Contains("Z2") ? "CPU Core voltage" : "");
                    break;

                case (int)SYSTEMINFOR.VOL2_ENABLE: //BIOS dependent
                    RV = "SA voltage";
                    break;

                case (int)SYSTEMINFOR.VOL3_ENABLE: //BIOS dependent
                    RV = "IO voltage";
                    break;

                // Cases that only break return the initial "", which turns the item off.
                case (int)SYSTEMINFOR.VOL4_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL5_ENABLE: //N/A on B250
                    break;


                case (int)SYSTEMINFOR.VOL6_ENABLE: //BIOS dependent
                    RV = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_ENABLE:
                    RV = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.VOL7_ENABLE: //N/A on B250
                   RV = "";
                    break;

                case (int)SYSTEMINFOR.VOL8_ENABLE: //N/A on B250
                    RV = "";
                    break;

                case (int)SYSTEMINFOR.VOL9_ENABLE: //not use
                    break;

                case (int)SYSTEMINFOR.VOL10_ENABLE: //not use
                    break;

                case (int)SYSTEMINFOR.VOL11_ENABLE: //GT Voltage //BIOS dependent
                    RV = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;

                case (int)SYSTEMINFOR.VOL12_ENABLE: //BIOS dependent
                    break;

                case (int)SYSTEMINFOR.VOL13_ENABLE: 
                    RV = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.VOL14_ENABLE: 
                    RV = "ST PLL voltage";
                    break;

                case (int)SYSTEMINFOR.VOL15_ENABLE:
                    break;

                case (int)SYSTEMINFOR.VOL16_ENABLE://not use
                    break;

                case (int)SYSTEMINFOR.VOL17_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL18_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL19_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL20_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL21_ENABLE: //BIOS dependent
                    break;

                case (int)SYSTEMINFOR.VOL22_ENABLE: //BIOS dependent
                    break;

                case (int)SYSTEMINFOR.HW_G_I_Voltage: //Vgt
                    RV = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HW_G_O_Voltage: //VDDQ Voltage
                    RV = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_I_I_Voltage: //VCCIO Voltage
                    RV = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_I_O_Voltage: //VCCSA Voltage
                    RV = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HW_O_I_Voltage: //Vccioi Voltage
                    RV = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HW_O_O_Voltage: //Vccpll Voltage
                    break;
                case (int)SYSTEMINFOR.HW_O_S_Voltage: //VDDQ_TX Voltage
                    break;

                case (int)SYSTEMINFOR.FAN_SPEED1_ENABLE: //BIOS dependent //unit:1 RPM
                    break;

                case (int)SYSTEMINFOR.FAN1_CONTROL_ENABLE:
                    RV = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN2_CONTROL_ENABLE:
                    RV = "";
                    break;

                case (int)SYSTEMINFOR.FAN3_CONTROL_ENABLE:
                    RV = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN4_CONTROL_ENABLE:
                    RV = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.FAN5_CONTROL_ENABLE:
                    RV = "";
                    break;

                case (int)SYSTEMINFOR.UPDEM_BTN: //BIOS dependent?
                    RV = "";
                    break;
                case (int)SYSTEMINFOR.OCGENIE_BTN:
                    RV = "1";
                    break;
                case (int)SYSTEMINFOR.OCGENIE_4_BTN:
                    RV = sMB.Contains("Z2") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.XMP_BTN:
                    RV = "";
                    break;                    
                case (int)SYSTEMINFOR.CPU_LED:
                    RV = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_LED:
                    RV = "System";
                    break;
                case (int)SYSTEMINFOR.DEBUG_LED:
                    RV = "";
                    break;
                case (int)SYSTEMINFOR.AUDIO_1:
                    RV = "Realtek";
                    break;
                case (int)SYSTEMINFOR.AUDIO_1_SETTING:
                    break;
                case (int)SYSTEMINFOR.AUDIO_2:
                    RV = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SMART_FAN_ENABLE:
                    RV = "1";
                    break;
                case (int)SYSTEMINFOR.OCGENIE3:
                    // Convert.ToByte throws if the value is outside 0 to 255.
                    Read_Bit = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Shifting the byte right by 7 leaves only bit 7, so any value from 0x80 up
                    // gives "1".
                    RV = (Read_Bit >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.AMD_XFR_ENABLE:
                    Read_Bit = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks everything but bit 6 before the shift, so 0x40 gives "1" and 0x80
                    // alone gives "".
                    Read_Bit &= (1 << 6);
                    RV = (Read_Bit >> 6) == 1 ? "1" : "";
                    break;
            }
            return RV;
        }


        /// <summary>
        /// Returns the localised caption for an item, looked up with
        /// Application.Current.FindResource, or "" for items that are off. FindResource throws when
        /// a key is missing and needs a running WPF Application. The gating does not match
        /// SystemInfor exactly: VOL5 gets a caption here while SystemInfor returns "" for it, so a
        /// caption does not mean a table was built.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string RV = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RING_RATIO_ENABLE:
                    // Same lock test as SystemInfor: no caption while the CPU mailbox is locked.
                    RV = this.CPU.LockMailBox() ? "" : ((String)Application.Current.FindResource("m_Ringratio"));
                    break;
                case (int)SYSTEMINFOR.VOL1_ENABLE: //BIOS dependent
                   // The VCore caption is given only when sMB contains "Z2", matching SystemInfor.
                   RV = (sMB.Contains("Z2") ? ((String)Application.Current.FindResource("m_CPUCore_V")) : "");
                    break;

                case (int)SYSTEMINFOR.VOL2_ENABLE: //BIOS dependent
                    RV = ((String)Application.Current.FindResource("m_SA_V"));
                    break;

                case (int)SYSTEMINFOR.VOL3_ENABLE: //BIOS dependent
                    RV = ((String)Application.Current.FindResource("m_IO_V"));
                    break;

                case (int)SYSTEMINFOR.VOL4_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL5_ENABLE: //BIOS dependent
                    RV = ((String)Application.Current.FindResource("m_PLLOC_V"));
                    break;


                case (int)SYSTEMINFOR.VOL6_ENABLE: //BIOS dependent
                    RV = ((String)Application.Current.FindResource("m_DRAM_V"));
                    break;

                case (int)SYSTEMINFOR.VOL7_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL8_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL9_ENABLE: //not use
                    break;

                case (int)SYSTEMINFOR.VOL10_ENABLE:
                    break;

                case (int)SYSTEMINFOR.VOL11_ENABLE: //GT Voltage //BIOS dependent
                  RV = sMB.Contains("Z2") ? ((String)Application.Current.FindResource("m_GT_V")) : "";
                    break;

                case (int)SYSTEMINFOR.VOL12_ENABLE: //BIOS dependent
                    break;

                case (int)SYSTEMINFOR.VOL13_ENABLE:
                    RV = ((String)Application.Current.FindResource("m_PCH_V"));
                    break;

                case (int)SYSTEMINFOR.VOL14_ENABLE:
                    RV = ((String)Application.Current.FindResource("m_STPLL_V"));
                    break;

                case (int)SYSTEMINFOR.VOL15_ENABLE:
                    break;

                case (int)SYSTEMINFOR.VOL16_ENABLE://not use
                    break;

                case (int)SYSTEMINFOR.VOL17_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL18_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL19_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL20_ENABLE: //N/A on B250
                    break;

                case (int)SYSTEMINFOR.VOL21_ENABLE: //BIOS dependent
                    break;

                case (int)SYSTEMINFOR.VOL22_ENABLE: //BIOS dependent
                    break;

                case (int)SYSTEMINFOR.HW_G_I_Voltage: //Vgt
                    RV = ((String)Application.Current.FindResource("m_GT_V"));
                    break;
                case (int)SYSTEMINFOR.HW_G_O_Voltage: //VDDQ Voltage
                    RV = ((String)Application.Current.FindResource("m_DRAM_V"));
                    break;
                case (int)SYSTEMINFOR.HW_I_I_Voltage: //VCCIO Voltage
                    RV = ((String)Application.Current.FindResource("m_IO_V"));
                    break;
                case (int)SYSTEMINFOR.HW_I_O_Voltage: //VCCSA Voltage
                    RV = ((String)Application.Current.FindResource("m_SA_V"));
                    break;
                case (int)SYSTEMINFOR.HW_O_I_Voltage: //Vccioi Voltage
                    RV = ((String)Application.Current.FindResource("m_PCH_V"));
                    break;
                case (int)SYSTEMINFOR.HW_O_O_Voltage: //Vccpll Voltage
                    RV = "";
                    break;
                case (int)SYSTEMINFOR.HW_O_S_Voltage: //VDDQ_TX Voltage
                    RV = "";
                    break;
                // Fan captions are literal strings, not resource lookups, and match SystemInfor's
                // labels.
                case (int)SYSTEMINFOR.FAN1_CONTROL_ENABLE:
                    RV = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN2_CONTROL_ENABLE:
                    RV = "";
                    break;

                case (int)SYSTEMINFOR.FAN3_CONTROL_ENABLE:
                    RV = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN4_CONTROL_ENABLE:
                    RV = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.FAN5_CONTROL_ENABLE:
                    RV = "";
                    break;
                case (int)SYSTEMINFOR.CPU_LED:
                    RV = ((String)Application.Current.FindResource("m_CPU"));
                    break;
                case (int)SYSTEMINFOR.SYSTEM_LED:
                    RV = ((String)Application.Current.FindResource("m_SYS"));
                    break;
                case (int)SYSTEMINFOR.DEBUG_LED:
                    break;

                #region Not This Section
                // These items get no caption from this method and return "".
                case (int)SYSTEMINFOR.CPU_RATIO_ENABLE:
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK_ENABLE:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_ENABLE:
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED1_ENABLE:
                    break;
                case (int)SYSTEMINFOR.F2R_RATIO_ENABLE:
                    break;
                case (int)SYSTEMINFOR.F2R_BASE_CLOCK_ENABLE:
                    break;
                #endregion
            }
            return RV;
        }
    }
}
