/*
 * Translates between table indices and hardware values to read, write, default and bound this
 * board's voltage and ratio settings. The constructor builds lookup tables in which each voltage
 * list, in 1/100000 V units, runs parallel to a list of raw register codes, and the get, set and
 * warning methods work in indices into them. getVol reads SMBus bytes, BIOS data, INI values or
 * monitor channels, returns the index through pos1 and caches the value in an m_ field; setVol
 * writes the code for a given index. An empty SystemInfor label disables both table building and
 * hardware access for an item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ServiceProcess;
using CommandCenter.Class;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.B250
{
    #region " X150 "
    /// <summary>
    /// Board class for this model: it supplies its own tables, register addresses, labels and
    /// nested enums, and overrides the base class's virtual methods to use them. Unqualified
    /// EnumVol inside this class means the nested enum declared at the bottom, which hides
    /// Mainboard.EnumVol; the base enum is named explicitly where it is meant.
    /// </summary>
    internal class MS7A67_1 : Mainboard
    {
        #region ENUM Define
        //==============================================
        //BYTE refsieID =(slaveID) 
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Pairs of _SLV and _PORT members give the slave address and register passed to
            /// Class_MSISMBService.ByteRead and ByteWrite for one voltage item. Enum members may
            /// share values, so several items use the same slave address; for example VOL4_SLV,
            /// REFVOL4_SLV, REFVOL6_SLV and REFVOL9_SLV are all 0x2A.
            /// </summary>
            CLOCK_GEN = 0xD2, //0xD2

            //set voltage - Ripple
            VOL1_SLV = 0x80, //0x80
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x20, //0x20
            VOL2_PORT = 0x01,
            /// <summary>
            /// VOL2 and VOL3 share slave 0x20 and are told apart by port.
            /// </summary>
            VOL3_SLV = 0x20, //0x20
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A, //0x2A
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26, //0x26
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26, //0x26
            VOL6_PORT = 0x01,

            //Control reference Voltage - Ripple
            REFVOL1_SLV = 0x28, //0x28
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, //0x28
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, //0x28
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A, //0x2A
            REFVOL4_PORT = 0x01,
            /// <summary>
            /// 0x80 equals 128, the slave literal used by the GT_Core read and write, and port 0x01
            /// matches the register written there.
            /// </summary>
            REFVOL5_SLV = 0x80, //0x80
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A, //0x2A
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26, //0x26
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, //0x20
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A, //0x2A
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26, //0x26
            REFVOL10_PORT = 0x01,

            //HW Monitor
            HW_MONITOR2 = 0x5C, //0x5C
            HW_MONITOR3 = 0x5A, //0x5A
        }

        #endregion

        #region " HW setting "
        /// <summary>
        /// Loads the INI file, fills the lookup tables and sets board constants; the tables must
        /// exist before getVol, setVol or the warning methods index into them, because none of
        /// those methods builds a table on demand.
        /// </summary>
        public MS7A67_1()
        {
            // The path is the Windows directory string plus a fixed relative path; its VOL section
            // carries the Ring and CPU keys read by getVol, and the CPU key written by setVol.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Indices 0 to 31 each go to buildTable on thread-pool workers, so tables are built in
            // no fixed order and possibly at the same time; Parallel.For returns only after all 32
            // calls finish. buildTable matches the index against Mainboard.EnumVol values, and an
            // index that matches no case builds nothing.
            Parallel.For(0, 32, (int i) =>
            {
                // The log text names the index as a Mainboard.SYSTEMINFOR member; enum ToString
                // gives the plain number when no member has that value.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            // Board-specific constants written into inherited fields after all table building has
            // finished.
            nSystemp = 0x92;
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 0x01;
            nSysFan1_Speed = 0x01;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 0x3F;
        }
        #endregion

        #region " voltage "

        //============Get Motherboard Voltage function============
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {


            // Returns the item's value in volts, that is the table or cached value divided by
            // 100000, and reports its table index through pos1. With bHWAction false, or when
            // SystemInfor gives an empty label, no hardware is touched: the last cached m_ value
            // is returned and pos1 stays 0. A Vol value matching no case falls through the switch
            // and returns 0.
            pos1 = 0;
            float vol = 0.0f;
            byte tmp = 0;

            List<string> Value = new List<string>();
			string strTmp = "";
			bool bSuccessful = false;
            // Case labels are this class's nested EnumVol values, starting at 10900000, not
            // Mainboard.EnumVol values.
            switch (Vol)
            {
                case (int)EnumVol.RingRatio:
                    // The ring ratio is reported as a table position, not a voltage: the value
                    // found is looked up in RingRatio and vol is then replaced by that index.
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_Ring, 0) != "")
                    {
                        // A non-blank INI Ring value takes precedence over the BIOS; it goes
                        // through Convert.ToInt16 outside any try block, so non-numeric text
                        // throws to the caller.
                        strTmp = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strTmp))
                        {
                            // BIOS lookup by item name; a failed lookup or a parse exception sets
                            // vol to -1 before the IndexOf lookup below.
                            strTmp = Class_MSIBIOSDataService.GetBIOS(ref Value, "Ring Ratio", ref bSuccessful);
                            if (bSuccessful)
                            {
                                try
                                {
                                    vol = (float)Class_LogMessage.StringToInt(strTmp);
                                }
                                catch (Exception)
                                {
                                    vol = -1;
                                }
                            }
                            else
                                vol = -1;
                        }
                        else
                            vol = Convert.ToInt16(strTmp);
                        // pos1 is -1 when the value is absent from RingRatio, and that -1 is then
                        // also the value handed back, divided by 100000.
                        pos1 = (vt.RingRatio.IndexOf(vol));
                    }
                    // Runs whether or not the branch above ran, so without bHWAction this item
                    // returns 0, the pos1 reset at the top.
                    vol = pos1;
                    break;
                case (int)EnumVol.CPUCoreV:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_CPU, 0) != "")
                    {
                        // Once setVol has written VOL/CPU = on, the BIOS lookup is skipped and the
                        // value comes from getVCoreOffset(); before that the BIOS figure is
                        // preferred.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            strTmp = Class_MSIBIOSDataService.GetBIOS(ref Value, "CPU Core Voltage", ref bSuccessful);
                            if (!bSuccessful)
                                strTmp = Class_MSIBIOSDataService.GetBIOSC(ref Value, "CPU Core Voltage ", "Overclocking", ref bSuccessful, "", "", 1);
                            if (bSuccessful)
                            {
                                try
                                {
                                    int p = (int)Class_LogMessage.StringToInt(strTmp);
                                    // A positive parsed value is scaled by 100 into table units,
                                    // so 1200 becomes 120000, shown as 1.2; zero, negatives,
                                    // failed lookups and parse exceptions all fall back to
                                    // getVCoreOffset().
                                    m_Vol1 = (p > 0) ? p * 100 : getVCoreOffset();
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = getVCoreOffset();
                        // Snaps m_Vol1 to the Vol1 entry that sorts first under GetVoltageDiscount
                        // against it; OrderBy is stable, so among ties the earliest list entry
                        // wins, and First() throws if Vol1 is empty.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy((p) => GetVoltageDiscount(m_Vol1, p)).First());
                        // pos1 comes from an existing element here, so the range check passes
                        // whenever Vol1 is populated, and the cached value becomes the exact table
                        // entry.
                        if ((pos1) >= 0 && (pos1) < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    vol = m_Vol1;
                    break;
                case (int)EnumVol.CpuIOV:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_CPUIO, 0) != "")
                    {
                        // The pv3203 register 0x20 value is multiplied by 100 into table units,
                        // the inverse of the division setVol applies when writing, then snapped to
                        // the Vol2 entry that sorts first by GetVoltageDiscount.
                        m_Vol2 = pv3203.getVolReg(0x20) * 100;
                        m_Vol2 = vt.Vol2.OrderBy((p) => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    vol = m_Vol2;
                    break;
                case (int)EnumVol.SFAStrapsV:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_SFAStraps, 0) != "")
                    {
                        // Raw byte from the item's slave and port; its position in Vol3ToSMBVal
                        // picks the voltage at the same position in Vol3, because the two lists
                        // are built in lockstep.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Vol3ToSMBVal holds 163 down to 129 and 0 to 105 but never 0x80, so a
                        // read of 0x80 is treated as code 0x00, which maps to 95000 (0.95 V).
                        if (tmp == 0x80)
                            tmp = 0x00;
                        // An unknown code gives pos1 = -1; the range check then leaves m_Vol3 at
                        // its previous value, which is returned together with pos1 -1.
                        pos1 = (vt.Vol3ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    vol = m_Vol3;
                    break;
                case (int)EnumVol.PCH1_8V:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_PCH1_8, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (tmp == 0x80)
                            tmp = 0x00;
                        pos1 = (vt.Vol4ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    vol = m_Vol4;
                    break;
                case (int)EnumVol.DRAMV:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_DRAM, 0) != "")
                    {
                        // Example: a byte of 0x85 (133) sits at index 55 of Vol5ToSMBVal, since
                        // the list starts at 188, giving 115000, returned as 1.15 V; a byte of 0
                        // sits at index 60 and gives 1.2 V.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (tmp == 0x80)
                            tmp = 0x00;
                        pos1 = (vt.Vol5ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    vol = m_Vol5;
                    break;
                case (int)EnumVol.PCHCore1_05V:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_PCHCore1_05, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (tmp == 0x80)
                            tmp = 0x00;
                        pos1 = (vt.Vol6ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    vol = m_Vol6;
                    break;
                case (int)EnumVol.DDR_Common_VREF:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_DDR_RefVRef, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (tmp == 0x80)
                            tmp = 0x00;
                        pos1 = (vt.DDRRefToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol1;
                    break;
                case (int)EnumVol.DDR_A_B_VREF:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_DDRAB_RefVRef, 0) != "")
                    {

                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // Here the mapping runs the other way: DDRRef2ToSMBVal starts its upper
                        // part at 0x80 and never holds 0, so a read of 0x00 is looked up as 0x80,
                        // and setVol writes 0x80 as 0x00, keeping read and write consistent.
                        if (tmp == 0x00)
                            tmp = 0x80;
                        pos1 = (vt.DDRRef2ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol2;
                    break;
                case (int)EnumVol.DDR_C_D_VREF:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_DDRCD_RefVRef, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (tmp == 0x00)
                            tmp = 0x80;
                        // DDR_C_D_VREF reads its own slave and port but resolves the byte through
                        // the DDRRef2 lists, the same ones DDR_A_B_VREF uses.
                        pos1 = (vt.DDRRef2ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol3;
                    break;
                case (int)EnumVol.VCCSA_VREF_CPU:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VCCSAVREF, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (tmp == 0x80)
                            tmp = 0x00;
                        pos1 = (vt.DDRRef4ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    vol = m_RefVol4;
                    break;
                case (int)EnumVol.GT_Core:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_GT, 0) != "")
                    {
                        // Reads two registers of slave 128: each unit of register 0x01 contributes
                        // 1000 table units (10 mV), and bit 6 of register 0xE5 contributes 500
                        // more.
                        int bit0 = (int)(Class_MSISMBService.ByteRead(128, 0x01)); // 安培
                        int bit1 = (int)(Class_MSISMBService.ByteRead(128, 0xE5)); //0~9
                        int bit2 = (bit1 & 0x40) >> 6; //0 or 1
                        // Example: register 0x01 = 100 with bit 6 set gives (1000 + 5) * 100 =
                        // 100500, returned as 1.005 V; setVol's GT_Core case splits a value back
                        // into these two registers.
                        m_RefVol5 = ((bit0 * 10) + (bit2 * 5)) * 100;
                        // A zero result becomes -1, matching the leading -1 entry of DDRRef5 that
                        // setVol writes as zeroed registers.
                        m_RefVol5 = (m_RefVol5 == 0) ? -1 : m_RefVol5;
                        // Snaps to the DDRRef5 entry that sorts first by GetVoltageDiscount, then
                        // caches that exact entry when the index is in range.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy((p) => GetVoltageDiscount(m_RefVol5, p)).First());
                        if ((pos1) >= 0 && (pos1) < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    vol = m_RefVol5;
                    break;
                case (int)EnumVol.VCCSA_VID:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VCCSAVID, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (tmp == 0x80)
                            tmp = 0x00;
                        pos1 = (vt.DDRRef6ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    vol = m_RefVol6;
                    break;
                case (int)EnumVol.PCH:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_PCH, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (tmp == 0x00)
                            tmp = 0x80;
                        pos1 = (vt.DDRRef7ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    vol = m_RefVol7;
                    break;
                case (int)EnumVol.PCH1_0V:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_PCH1, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (tmp == 0x80)
                            tmp = 0x00;
                        pos1 = (vt.DDRRef8ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    vol = m_RefVol8;
                    break;
                case (int)EnumVol.VCCIO_VID:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VCCIOVID, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (tmp == 0x80)
                            tmp = 0x00;
                        pos1 = (vt.DDRRef9ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    vol = m_RefVol9;
                    break;
                case (int)EnumVol.VCCIO_D2D_VREF2DRAM_VID:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VCCIOD2D_RefVRef, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (tmp == 0x80)
                            tmp = 0x00;
                        pos1 = (vt.DDRRef10ToSMBVal.IndexOf(tmp));
                        if ((pos1) >= 0 && (pos1) < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    vol = m_RefVol10;
                    break;
                case (int)EnumVol.VOLOffset1:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VolOffset1, 0) != "")
                    {
                        // Offset items pass group numbers 0, 2, 1, 3, 4, 5 to getVolOffset for
                        // items 1 to 6, so item 2 uses 2 and item 3 uses 1; setVol uses the same
                        // pairing.
                        m_VolOffset1 = getVolOffset(0);
                        // The int cast must match an entry exactly; the offset lists hold
                        // multiples of 100 from 0 to 99000, and anything else gives pos1 -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    vol = m_VolOffset1;
                    break;
                case (int)EnumVol.VOLOffset2:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VolOffset2, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    vol = m_VolOffset2;
                    break;
                case (int)EnumVol.VOLOffset3:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VolOffset3, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    vol = m_VolOffset3;
                    break;
                case (int)EnumVol.VOLOffset4:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VolOffset4, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    vol = m_VolOffset4;
                    break;
                case (int)EnumVol.VOLOffset5:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VolOffset5, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    vol = m_VolOffset5;
                    break;
                case (int)EnumVol.VOLOffset6:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VolOffset6, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    vol = m_VolOffset6;
                    break;

                case (int)EnumVol.Temp912: //912 Temp
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_CPU_Temp, 0) != "")
                    {
                        // Single read of monitor channel 139, without the retry used by the cases
                        // below; the cached value is multiplied by 100 and divided by 100000 on
                        // return, a net division by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    vol = m_HWVol1 * 100;
                    break;
                case (int)EnumVol.TempE30:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_CPU_PACKAGE_POWER, 0) != "")
                    {
                        int loopcount = 0;
                        // Retries while the reading is zero or negative: reads happen at loopcount
                        // 0 through 6, so at most seven reads, and the last one is kept even if it
                        // is still not positive.
                        do
                        {
                            // Channel 141's reading is doubled before caching, as is channel 128
                            // in the TGD25G case.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (loopcount > 5) // if no data return 0 in 5 times
                            {
                                break;
                            }
                            loopcount++;
                        } while (m_HWVol2 <= 0);

                    }
                    vol = m_HWVol2 * 100;
                    break;
                case (int)EnumVol.TempPCH:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_PCHTemperature, 0) != "")
                    {
                        int loopcount = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (loopcount > 5) // if no data return 0 in 5 times
                            {
                                break;
                            }
                            loopcount++;
                        } while (m_HWVol3 <= 0);

                    }
                    vol = m_HWVol3 * 100;
                    break;
                case (int)EnumVol.Thermal_Sensors_2_Temperature:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_TSensor2Temperature, 0) != "")
                    {
                        int loopcount = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (loopcount > 5) // if no data return 0 in 5 times
                            {
                                break;
                            }
                            loopcount++;
                        } while (m_HWVol4 <= 0);
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case (int)EnumVol.TGD25G://+5V
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_Plus5_V, 0) != "")
                    {
                        int loopcount = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                            if (loopcount > 5) // if no data return 0 in 5 times
                            {
                                break;
                            }
                            loopcount++;
                        } while (m_HWVol5 <= 0);
                    }

                    vol = m_HWVol5 * 100;
                    break;
                case (int)EnumVol.TGD1C:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_Plus12_V, 0) != "")
                    {
                        int loopcount = 0;
                        do
                        {
                            // Channel 134 is also read by the TempPCH and TG873 cases, each
                            // caching it in its own field.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (loopcount > 5) // if no data return 0 in 5 times
                            {
                                break;
                            }
                            loopcount++;
                        } while (m_HWVol6 <= 0);

                    }
                    vol = m_HWVol6 * 100;
                    break;
                case (int)EnumVol.TG873:
                    if (bHWAction && SystemInfor((int)SINFO.SINFO_VCore, 0) != "")
                    {
                        int loopcount = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (loopcount > 5) // if no data return 0 in 5 times
                            {
                                break;
                            }
                            loopcount++;
                        } while (m_HWVol7 <= 0);

                    }
                    vol = m_HWVol7 * 100;
                    break;
            }//end Switch

            // Every case's value is divided by 100000: table value 120000 returns 1.2f, and a
            // RingRatio index of 5 returns 0.00005f.
            return (float)vol / 100000;
        }
        /// <summary>
        /// Returns the table index of the item's default setting as a double, or -1 for items with
        /// no case here; the labels are Mainboard.EnumVol values.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double rslt = -1;
            switch (Vol)
            {
                // The ring ratio default is index 0.
                case (int)Mainboard.EnumVol.RingRatio:
                    rslt = 0;
                    break;
                case (int)Mainboard.EnumVol.Multiplier:
                    int min = 0, mul = 0;
                    // The value left in mul after getCPUMaxMinNonTurboRatio is looked up in
                    // Multiplier, giving -1 if absent.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref mul, ref min);
                    rslt = vt.Multiplier.IndexOf(mul);
                    break;
                case (int)Mainboard.EnumVol.GPURatio:
                    if (SystemInfor((int)SINFO.SINFO_IGFX, 0) != "")
                    {
                        int reg = 0;
                        // The default graphics ratio is read from a fixed physical memory address
                        // and located in GPURatio; SystemInfor always returns "1" for IGFX on this
                        // board, so the read always runs.
                        reg = Class_PELRAVELCommService.readMemory((uint)0xFED15998);
                        rslt = Convert.ToDouble(vt.GPURatio.IndexOf(reg));
                    }
                    break;
                case (int)Mainboard.EnumVol.CPUCoreV:
                    // buildVolTable1 puts -1 at index 0, so the check below switches the target to
                    // -1 and the default becomes index 0; 120000 (index 121) is used only if the
                    // first entry is not negative.
                    long DefultvCore = 120000;
                    if (vt.Vol1[0] < 0)
                        DefultvCore = -1;
                    rslt = vt.Vol1.IndexOf(DefultvCore);
                    break;
                case (int)Mainboard.EnumVol.CpuIOV:
                    // Vol2 starts at 60000 in steps of 1000, so 105000 is found at index 45 (1.05
                    // V).
                    long DefultvCPUIO = 105000;
                    if (vt.Vol2[0] < 0)
                        DefultvCPUIO = -1;
                    rslt = vt.Vol2.IndexOf(DefultvCPUIO);
                    break;
                case (int)Mainboard.EnumVol.SFAStrapsV:
                    // Code 0x00 sits where the upper segment of each two-part table starts: index
                    // 35 in Vol3 (0.95 V), 40 in Vol4 (1.00 V), 60 in Vol5 and Vol6 (1.20 V).
                    rslt = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.EnumVol.PCH1_8V:
                    rslt = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.EnumVol.DRAMV:
                    rslt = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.EnumVol.PCHCore1_05V:
                    rslt = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.EnumVol.DDR_Common_VREF:
                    rslt = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.EnumVol.DDR_A_B_VREF:
                    // DDRRef2 has no 0x00 code, so its default is code 0x80, the start of its
                    // upper part; with a midpoint of 60000 that is index 96, 0.6 V.
                    rslt = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.EnumVol.DDR_C_D_VREF:
                    // DDR_C_D_VREF shares DDRRef2 and therefore this default with DDR_A_B_VREF.
                    rslt = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.EnumVol.VCCSA_VREF_CPU:
                    rslt = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.EnumVol.GT_Core:
                    // As with CPUCoreV, buildRefVolTable5 places -1 first, so the default resolves
                    // to index 0 rather than to 100000.
                    long DefultvGT_Core = 100000; //final test item - 1.00v
                    if (vt.DDRRef5[0] < 0)
                        DefultvGT_Core = -1;
                    rslt = vt.DDRRef5.IndexOf(DefultvGT_Core);
                    break;
                case (int)Mainboard.EnumVol.VCCSA_VID:
                    rslt = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.EnumVol.PCH:
                    // DDRRef7 begins at code 0x80, so the PCH default is index 0, 100000 (1.0 V).
                    rslt = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.EnumVol.PCH1_0V:
                    rslt = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.EnumVol.VCCIO_VID:
                    rslt = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.EnumVol.VCCIO_D2D_VREF2DRAM_VID:
                    // DDRRef10 has ten codes from 138 down to 129 before 0x00, so this default is
                    // index 10, 330000 (3.3 V).
                    rslt = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.EnumVol.VOLOffset1:
                case (int)Mainboard.EnumVol.VOLOffset2:
                case (int)Mainboard.EnumVol.VOLOffset3:
                case (int)Mainboard.EnumVol.VOLOffset4:
                case (int)Mainboard.EnumVol.VOLOffset5:
                case (int)Mainboard.EnumVol.VOLOffset6:
                    // All six offset items use VolOffset2, where 0 is at index 0; the six offset
                    // tables are built identically.
                    rslt = vt.VolOffset2.IndexOf(0);
                    break;
            }//End switch
            return rslt;
        }
        /// <summary>
        /// True when the table value at index pos reaches the item's threshold; item types without
        /// a case never warn. pos must be a valid index into that table, or the indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool warning = false;
            switch (Vtype)
            {
                case (int)EnumVol.FSB:
                    // FSB warns outside the inclusive range 97 to 103.
                    if (vt.FSB[pos] > 103 || vt.FSB[pos] < 97)
                        warning = true;
                    break;
                case (int)EnumVol.CPUCoreV:
                    // Example: Vol1 index 153 holds 60000 + 152 * 500 = 136000 (1.36 V), the first
                    // entry that warns.
                    if (vt.Vol1[pos] >= 136000)
                        warning = true;
                    break;
                case (int)EnumVol.CpuIOV:
                    if (vt.Vol2[pos] >= 121000)
                        warning = true;
                    break;
                case (int)EnumVol.SFAStrapsV:
                    if (vt.Vol3[pos] >= 116000)
                        warning = true;
                    break;
                case (int)EnumVol.PCH1_8V:
                    if (vt.Vol4[pos] >= 131000)
                        warning = true;
                    break;
                case (int)EnumVol.DRAMV:
                    if (vt.Vol5[pos] >= 131000)
                        warning = true;
                    break;
                case (int)EnumVol.PCHCore1_05V:
                    // Vol6 index 81 holds 141000: 60 entries below code 0, then 21 steps of 1000.
                    if (vt.Vol6[pos] >= 141000)
                        warning = true;
                    break;
                case (int)EnumVol.DDR_Common_VREF:
                    if (vt.DDRRef[pos] >= 281000)
                        warning = true;
                    break;
                case (int)EnumVol.DDR_A_B_VREF:
                case (int)EnumVol.DDR_C_D_VREF:
                    // Both DDR pairs check DDRRef2 against 81000 (0.81 V).
                    if (vt.DDRRef2[pos] >= 81000)
                        warning = true;
                    break;
                case (int)EnumVol.VCCSA_VREF_CPU:
                    if (vt.DDRRef4[pos] >= 131000)
                        warning = true;
                    break;
                case (int)EnumVol.GT_Core:
                    if (vt.DDRRef5[pos] >= 136000)
                        warning = true;
                    break;
                case (int)EnumVol.VCCSA_VID:
                    if (vt.DDRRef6[pos] >= 131000)
                        warning = true;
                    break;
                case (int)EnumVol.PCH:
                    if (vt.DDRRef7[pos] >= 121000)
                        warning = true;
                    break;
                case (int)EnumVol.PCH1_0V:
                    if (vt.DDRRef8[pos] >= 131000)
                        warning = true;
                    break;
                case (int)EnumVol.VOLOffset1:
                case (int)EnumVol.VOLOffset2:
                    // Offsets 1 and 2 check VolOffset2 and offsets 4 to 6 check VolOffset4; since
                    // all offset lists hold i * 100, the 5000 threshold is index 50, 10000 is 100
                    // and 20000 is 200.
                    if (vt.VolOffset2[pos] >= 5000)
                        warning = true;
                    break;
                case (int)EnumVol.VOLOffset3:
                    if (vt.VolOffset3[pos] >= 10000)
                        warning = true;
                    break;
                case (int)EnumVol.VOLOffset4:
                case (int)EnumVol.VOLOffset5:
                case (int)EnumVol.VOLOffset6:
                    if (vt.VolOffset4[pos] >= 20000)
                        warning = true;
                    break;
            }//End switch warming level remind
            return warning;
        }
        /// <summary>
        /// Reports index bounds for the warning range: minIndex is 0 for every voltage item and
        /// maxIndex is the index of the entry chosen against the VOLTAGE_THRESHOLD upper value.
        /// Types without a case leave both references unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string nearestText;
            int nearest;

            switch (Vtype)
            {
                case (int)EnumVol.FSB:
                    // FSB bounds are the indices of 97 and 103, falling back to the first and last
                    // index when either value is missing.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case (int)EnumVol.CPUCoreV: //136000
                    {
                        // The entry sorting first by GetVoltageDiscount against 136000 is taken;
                        // OrderBy is stable, so ties keep list order, and First() throws on an
                        // empty Vol1.
                        nearestText = vt.Vol1.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        // The entry passes through text and double before becoming an int;
                        // whole-number entries come out unchanged.
                        nearest = (int)Convert.ToDouble(nearestText);
                        // The entry came from Vol1, so IndexOf finds it; the 0 fallback only
                        // matters if the int conversion changed its value.
                        if (vt.Vol1.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol1.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.CpuIOV: //121000
                    {
                        // Example: if 121000 is the chosen entry, maxIndex is 61, since Vol2
                        // starts at 60000 in steps of 1000.
                        var temp = vt.Vol2.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p));
                        nearest = (int)temp.First();
                        if (vt.Vol2.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol2.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.SFAStrapsV: // 116000
                    {
                        nearest = (int)vt.Vol3.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol3.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.PCH1_8V://131000
                    {
                        nearest = (int)vt.Vol4.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol4.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.DRAMV://131000
                    {
                        nearest = (int)vt.Vol5.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol5.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.PCHCore1_05V://141000
                    {
                        nearest = (int)vt.Vol6.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(nearest) > -1)
                            maxIndex = vt.Vol6.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.DDR_Common_VREF://281000
                    {
                        nearest = (int)vt.DDRRef.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(nearest) > -1)
                            maxIndex = vt.DDRRef.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.DDR_A_B_VREF://81000
                case (int)EnumVol.DDR_C_D_VREF:
                    {
                        nearest = (int)vt.DDRRef2.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(nearest) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.VCCSA_VREF_CPU://131000
                    {
                        nearest = (int)vt.DDRRef4.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                        if (vt.DDRRef4.IndexOf(nearest) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.GT_Core://136000
                    {
                        nearest = (int)vt.DDRRef5.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(nearest) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.VCCSA_VID://131000
                    {
                        nearest = (int)vt.DDRRef6.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        if (vt.DDRRef6.IndexOf(nearest) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.PCH://121000
                    {
                        nearest = (int)vt.DDRRef7.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        if (vt.DDRRef7.IndexOf(nearest) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.PCH1_0V://131000
                    {
                        nearest = (int)vt.DDRRef8.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                        if (vt.DDRRef8.IndexOf(nearest) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(nearest);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.VOLOffset1:
                case (int)EnumVol.VOLOffset2:
                    {
                        nearest = (int)vt.VolOffset1.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                        // Offset items fall back to the last index rather than 0 when the entry is
                        // not found.
                        if (vt.VolOffset1.IndexOf(nearest) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(nearest);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.VOLOffset3:
                    {
                        nearest = (int)vt.VolOffset3.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(nearest) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(nearest);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                        break;
                    }
                case (int)EnumVol.VOLOffset4:
                case (int)EnumVol.VOLOffset5:
                case (int)EnumVol.VOLOffset6:
                    {
                        nearest = (int)vt.VolOffset4.OrderBy((p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(nearest) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(nearest);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                        break;
                    }
            }//End switch
        }//End getWarningLevel
        //======Builid Voltage
        private void buildVolTable1()
        {
            // Vol1 gets a leading -1 and then 60000 to 215500 in steps of 500 (5 mV): 312 voltage
            // entries plus the -1, 313 in all.
            long nMin = 60000;
            long nMax = 215500;
            long V = 0;
            int i = 0;
            vt.Vol1.Add(-1);

            // Stops on exact equality with nMax, so nMax - nMin must be a multiple of the step or
            // the loop would not end.
            do
            {
                V = nMin + (500 * i); //Steps = 0.005
                vt.Vol1.Add(V);
                ++i;
            } while (V != nMax);

        }
        /// <summary>
        /// Vol2 runs from 60000 to 200000 in steps of 1000 (10 mV), 141 entries, with no leading -1
        /// and no code list; its values reach hardware through pv3203.
        /// </summary>
        private void buildVolTable2()
        {
            long nMin = 60000;
            long nMax = 200000;
            long V = 0;
            int i = 0;

            do
            {
                V = nMin + (1000 * i);  //Steps = 0.01
                vt.Vol2.Add(V);
                ++i;
            } while (V != nMax);

        }
        /// <summary>
        /// Builds Vol3 and Vol3ToSMBVal in lockstep: codes 163 down to 129 give 60000 up to 94000,
        /// then codes 0 to 105 give 95000 up to 200000, all in steps of 1000. The list rises by
        /// voltage while the code jumps from 129 to 0, and 128 is never used.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;
            for (; i >= 129; --i)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Example: i = 160 gives (160 - 163) * 34000 / -34 = 3000, so 63000; the division
                // is exact because 34000 is a multiple of 34.
                vt.Vol3.Add(60000 + Math.Abs((i - 163L) * (94000 - 60000) / -34));
            }

            // i * 105000 / 105 equals i * 1000, so code 50 maps to 145000.
            for (i = 0; i <= 105; ++i)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * (200000L - 95000) / 105));
            }//Steps 10mV
        }
        /// <summary>
        /// Same layout as Vol3 with other bounds: codes 168 down to 129 give 60000 to 99000, codes
        /// 0 to 100 give 100000 to 200000.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;
            for (; i >= 129; --i)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168L) * (99000 - 60000) / -39));
            }

            for (i = 0; i <= 100; ++i)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * (200000L - 100000) / 100));
            }//Steps 10mV
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 and codes 0 to 30 give 120000 to 150000, so
        /// Vol5 has 91 entries and code 0 is at index 60.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;

            for (; i >= 129; --i)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188L) * (119000 - 60000) / -59));
            }

            for (i = 0; i <= 30; ++i)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * (150000L - 120000) / 30));
            }//Steps 10mV
        }
        /// <summary>
        /// Like Vol5 but the upper part runs to code 40 (160000), 101 entries; setVol steps through
        /// this list at most five entries at a time.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 188;

            for (; i >= 129; --i)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188L) * (119000 - 60000) / -59));
            }

            for (i = 0; i <= 40; ++i)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(i * (160000L - 120000) / 40));
            }//Steps 10mV
        }
        /// <summary>
        /// Offset codes equal their index, 0 to 990, and values are index * 100, so VolOffset1
        /// spans 0 to 99000; the other five offset builders are identical.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }

        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }

        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }

        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; ++i)//Step = 1
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }

        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; ++i)//Step = 1
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }

        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; ++i)//Step = 1
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }

        }
        /// <summary>
        /// Builds the tables for one item when its Mainboard.EnumVol value matches; voltage items
        /// build only when SystemInfor gives a non-empty label, the same gate getVol and setVol
        /// use. Most builders append without clearing, so a repeat call adds a second copy;
        /// buildRefVolTable2 clears first.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Mainboard.EnumVol.GPURatio:
                    // GPU, ring and CPU ratio lists are filled through this.CPU only while still
                    // empty.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Mainboard.EnumVol.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)Mainboard.EnumVol.Multiplier:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)Mainboard.EnumVol.FSB:
                    // FSB has no emptiness check and is filled on every call.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Mainboard.EnumVol.CPUCoreV:
                    if (SystemInfor((int)SINFO.SINFO_CPU, 0) != "")
                        this.buildVolTable1();
                    break;
                case (int)Mainboard.EnumVol.CpuIOV:
                    if (SystemInfor((int)SINFO.SINFO_CPUIO, 0) != "")
                        this.buildVolTable2();
                    break;
                case (int)Mainboard.EnumVol.SFAStrapsV:
                    if (SystemInfor((int)SINFO.SINFO_SFAStraps, 0) != "")
                        this.buildVolTable3();
                    break;
                case (int)Mainboard.EnumVol.PCH1_8V:
                    if (SystemInfor((int)SINFO.SINFO_PCH1_8, 0) != "")
                        this.buildVolTable4();
                    break;
                case (int)Mainboard.EnumVol.DRAMV:
                    if (SystemInfor((int)SINFO.SINFO_DRAM, 0) != "")
                        this.buildVolTable5();
                    break;
                case (int)Mainboard.EnumVol.PCHCore1_05V:
                    if (SystemInfor((int)SINFO.SINFO_PCHCore1_05, 0) != "")
                        this.buildVolTable6();
                    break;

                    //Reference Volatge Control
                case (int)Mainboard.EnumVol.DDR_Common_VREF:
                    if (SystemInfor((int)SINFO.SINFO_DDR_RefVRef, 0) != "")
                        this.buildRefVolTable();
                    break;
                case (int)Mainboard.EnumVol.DDR_A_B_VREF:
                    if (SystemInfor((int)SINFO.SINFO_DDRAB_RefVRef, 0) != "")
                        this.buildRefVolTable2();
                    break;
                case (int)Mainboard.EnumVol.DDR_C_D_VREF:
                    if (SystemInfor((int)SINFO.SINFO_DDRCD_RefVRef, 0) != "")
                        this.buildRefVolTable3();
                    break;
                case (int)Mainboard.EnumVol.VCCSA_VREF_CPU:
                    if (SystemInfor((int)SINFO.SINFO_VCCSAVREF, 0) != "")
                        this.buildRefVolTable4();
                    break;
                case (int)Mainboard.EnumVol.GT_Core:
                    if (SystemInfor((int)SINFO.SINFO_GT, 0) != "")
                        this.buildRefVolTable5();
                    break;
                case (int)Mainboard.EnumVol.VCCSA_VID:
                    if (SystemInfor((int)SINFO.SINFO_VCCSAVID, 0) != "")
                        this.buildRefVolTable6();
                    break;
                case (int)Mainboard.EnumVol.PCH:
                    if (SystemInfor((int)SINFO.SINFO_PCH, 0) != "")
                        this.buildRefVolTable7();
                    break;
                case (int)Mainboard.EnumVol.PCH1_0V:
                    if (SystemInfor((int)SINFO.SINFO_PCH1, 0) != "")
                        this.buildRefVolTable8();
                    break;
                case (int)Mainboard.EnumVol.VCCIO_VID:
                    if (SystemInfor((int)SINFO.SINFO_VCCIOVID, 0) != "")
                        this.buildRefVolTable9();
                    break;
                case (int)Mainboard.EnumVol.VCCIO_D2D_VREF2DRAM_VID:
                    if (SystemInfor((int)SINFO.SINFO_VCCIOD2D_RefVRef, 0) != "")
                        this.buildRefVolTable10();
                    break;
                case (int)Mainboard.EnumVol.VOLOffset1:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset1, 0) != "")
                        this.buildVolOffsetTable1();
                    break;
                case (int)Mainboard.EnumVol.VOLOffset2:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset2, 0) != "")
                        this.buildVolOffsetTable2();
                    break;
                case (int)Mainboard.EnumVol.VOLOffset3:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset3, 0) != "")
                        this.buildVolOffsetTable3();
                    break;
                case (int)Mainboard.EnumVol.VOLOffset4:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset4, 0) != "")
                        this.buildVolOffsetTable4();
                    break;
                case (int)Mainboard.EnumVol.VOLOffset5:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset5, 0) != "")
                        this.buildVolOffsetTable5();
                    break;
                case (int)Mainboard.EnumVol.VOLOffset6:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset6, 0) != "")
                        this.buildVolOffsetTable6();
                    break;
                case (int)Mainboard.EnumVol.FSensor2FanThreshold:
                    // Fifty threshold labels, "100 rpm" to "5000 rpm", in steps of 100.
                    for (int i = 1; i <= 50; ++i)
                    {
                        String RPM = (i * 100) + " rpm";
                        csFanThreshold.Add(RPM);
                    }
                    break;
                case (int)Mainboard.EnumVol.FCpuCtl:
                    // FCpuCtl and FSysCtl both append the same four percentage strings to
                    // csFanCtl, so when both cases run the list holds eight entries.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)Mainboard.EnumVol.FSysCtl:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }//End buildTable

        //=====================
        //DDR ReferenceTable
        private void buildRefVolTable()
        {

            // DDRRef codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000
            // to 377000, all in steps of 1000; code 0 is at index 126 (2.5 V).
            int i = 254;
            for (; i >= 129; --i)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254L) * (249000 - 124000) / -125));
            }//Steps 10mV

            for (i = 0; i <= 127; ++i)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000L - 250000) / 127));
            }//Steps 10mV
        }
        /// <summary>
        /// Builds DDRRef2 around half of the current Vol6 value: the lower part lists codes from j
        /// down to 1 for 12000 up to just below the midpoint, the upper part lists codes from 128
        /// for the midpoint up to 123500, in steps of 500. The layout thus depends on hardware
        /// state when it is built.
        /// </summary>
        private void buildRefVolTable2()
        {
            int offset = 0;
            // Reads the live PCHCore1_05V register through getVol, which also refreshes m_Vol6;
            // offset is -1 when Vol6ToSMBVal does not contain the code read, including when that
            // table is still empty.
            this.getVol((int)EnumVol.PCHCore1_05V, ref offset, true);
            // The midpoint is half the current Vol6 value, or 60000 when the position is unknown;
            // Vol6 values are multiples of 1000, so the midpoint is a multiple of 500.
            long strTmp = offset >= 0 ? vt.Vol6[offset] / 2 : 60000;

            long lowStart = 1;
            long lowEnd = strTmp - 500;
            int byteMinEnd = 128;
            long highStart = strTmp;
            // Cleared first, so rebuilding replaces the table rather than appending.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Example with a midpoint of 60000: lowEnd is 59500 and j = 47500 / 500 + 1 = 96, so
            // codes 96 down to 1 map to 12000 up to 59500 in steps of 500.
            int j = (int)((lowEnd - 12000) / 500) + 1;
            for (int i = (int)j; i >= lowStart; --i)
            {
                // Codes are clamped to 127; with a midpoint of 80000, j is 136 and the first ten
                // entries all carry code 127, so IndexOf on a read of 127 returns the first of
                // them, 12000.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + (Math.Abs((i - j) * (lowEnd - 12000) / ((long)lowStart - j))));
            }
            // Example with a midpoint of 60000: k = 63500 / 500 + 128 = 255, so codes 128 to 255
            // map to 60000 up to 123500 in steps of 500.
            int k = (int)((123500 - highStart) / 500) + byteMinEnd;
            for (int i = (int)byteMinEnd; i <= k; ++i)
            {
                // Codes above 254 are clamped, so with that midpoint the last two entries share
                // code 254 and a read of 254 resolves to the first, 123000.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(highStart + Math.Abs((long)(i - byteMinEnd) * (123500 - highStart) / (k - byteMinEnd)));
            }
        }
        /// <summary>
        /// Fixed form of the same layout, filling DDRRef3: codes 96 down to 1 give 12000 to 59500,
        /// then codes 128 to 255 give 60000 to 123500, both in steps of 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            for (; i > 0; --i)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96L) * (59500 - 12000) / -95));
            }//Step 5mV
            // (i - 128) * 63500 / 127 is exactly (i - 128) * 500, since 63500 = 127 * 500.
            for (i = 128; i <= 255; ++i)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + (Math.Abs((i - 128)) * (123500 - 60000)) / 127);
            }//Step 5mV
        }
        /// <summary>
        /// Same bounds as Vol4: codes 168 down to 129 give 60000 to 99000, codes 0 to 100 give
        /// 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {

            int i = 168;
            for (; i >= 129; --i)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168L) * (99000 - 60000) / -39));
            }

            for (i = 0; i <= 100; ++i)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * (200000L - 100000) / 100));
            }//Steps 10mV
        }
        /// <summary>
        /// Same contents as Vol1: a leading -1, then 60000 to 215500 in steps of 500; the -1 is
        /// what a zero GT_Core reading resolves to, and setVol writes it as zeroed registers.
        /// </summary>
        private void buildRefVolTable5()
        {
            long A = 60000;
            long B = 215500;
            long C = 0;
            int j = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                C = A + (500 * j); //Steps = 0.005
                vt.DDRRef5.Add(C);
                ++j;
            } while (C != B);

        }
        /// <summary>
        /// Same bounds as Vol4 and DDRRef4; code 0 is at index 40.
        /// </summary>
        private void buildRefVolTable6()
        {

            int i = 168;

            for (; i >= 129; --i)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168L) * (99000 - 60000) / -39));
            }

            for (i = 0; i <= 100; ++i)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * (200000L - 100000) / 100));
            }//Steps 10mV
        }
        /// <summary>
        /// Single segment: codes 0x80 to 0x94 give 100000 to 120000 in steps of 1000, 21 entries;
        /// code 0x80 is written as 0x00 by setVol and read back as 0x80 by getVol.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = (int)0x80;

            for (; i <= 0x94; ++i) //128 ~ 148
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128L) * (120000 - 100000) / 20));
            }//Steps 10mV
        }
        /// <summary>
        /// Same bounds as DDRRef4: 60000 to 99000 for codes 168 down to 129, then 100000 to 200000
        /// for codes 0 to 100.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 168;

            for (; i >= 129; --i)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168L) * (99000 - 60000) / -39));
            }

            for (i = 0; i <= 100; ++i)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * (200000L - 100000) / 100));
            }//Steps 10mV
        }
        /// <summary>
        /// Same bounds as Vol3: codes 163 down to 129 then 0 to 105, covering 60000 to 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int i = 163;

            for (; i >= 129; --i)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163L) * (94000 - 60000) / -34));
            }

            for (i = 0; i <= 105; ++i)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * (200000L - 95000) / 105));
            }//Steps 10mV
        }
        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 and codes 0 to 80 give 330000 to 410000,
        /// steps of 1000; code 0 is at index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            int i = 138;

            for (; i >= 129; --i)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138L) * (329000 - 320000) / -9));
            }//Steps 10mV

            for (i = 0; i <= 80; ++i)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i * (410000L - 330000) / 80));
            }//Steps 10mV
        }
        //===========================
        //============Set Motherboard Voltage function============
        public override void setVol(int Vol, int pos)
        {
            // Applies the setting at table index pos for one item, writing the matching code or
            // value; labels are Mainboard.EnumVol values. Each item is skipped when SystemInfor
            // gives an empty label, except the GPIO call before the DDR reference writes, and an
            // out-of-range pos fails in the list indexer.
            switch (Vol)
            {
                // The ring multiplier receives the RingRatio entry itself, not a code.
                case (int)Mainboard.EnumVol.RingRatio:
                    if (SystemInfor((int)SINFO.SINFO_Ring, 0) != "")
                        this.setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)Mainboard.EnumVol.CPUCoreV:
                    if (SystemInfor((int)SINFO.SINFO_CPU, 0) != "")
                    {
                        // Core voltage and ring voltage both receive the same Vol1 value,
                        // including the -1 entry at index 0.
                        this.setVol1((int)vt.Vol1[pos]);
                        this.setRingVol((int)vt.Vol1[pos]);
                        // This flag makes later getVol calls take the core voltage from
                        // getVCoreOffset() instead of the BIOS.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                // Table values are divided by 100 for the register, undoing the * 100 in getVol;
                // 105000 is written as 1050.
                case (int)Mainboard.EnumVol.CpuIOV: //0x20
                    if (SystemInfor((int)SINFO.SINFO_CPUIO, 0) != "")
                        pv3203.setVolReg(0x20, (int)vt.Vol2[pos] / 100);
                    break;
                case (int)Mainboard.EnumVol.SFAStrapsV: // 0x20
                    // Codes equal to 0x80 are written as 0x00, the equivalence getVol applies when
                    // reading; Vol3ToSMBVal holds no 0x80, so for this table every code is written
                    // unchanged.
                    if (SystemInfor((int)SINFO.SINFO_SFAStraps, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.PCH1_8V://0x2A
                    if (SystemInfor((int)SINFO.SINFO_PCH1_8, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.DRAMV:
                    if (SystemInfor((int)SINFO.SINFO_DRAM, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.PCHCore1_05V:
                    if (SystemInfor((int)SINFO.SINFO_PCHCore1_05, 0) != "")
                    {
                        // Moves the output toward the target index at most five table entries per
                        // write, starting from the live position read through getVol.
                        int curPos = 0;
                        getVol((int)EnumVol.PCHCore1_05V, ref curPos, true);
                        // If the current code is not in Vol6ToSMBVal, the loop starts at the
                        // target and makes a single write.
                        if (curPos < 0) curPos = pos;
                        if (pos >= curPos)  //if current value smaller than target, fast to reach target
                        {
                            while (true)
                            {
                                // Example: from index 60 to 72 the writes go to 65, 70 and 72,
                                // that is codes 5, 10 and 12.
                                curPos = (pos > (curPos + 5)) ? (curPos + 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[curPos] == 0x80) ? 0x00 : vt.Vol6ToSMBVal[curPos]);
                                if (pos == curPos)
                                    break;
                            }
                        }
                        else                 //if current value bigger than target,  fast to reach target 
                        {
                            while (true)
                            {
                                // Example: from index 72 down to 60 the writes go to 67, 62 and
                                // 60.
                                curPos = (pos < (curPos - 5)) ? (curPos - 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[curPos] == 0x80) ? 0x00 : vt.Vol6ToSMBVal[curPos]);
                                if (pos == curPos)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)Mainboard.EnumVol.DDR_Common_VREF://0x28
                    // This GPIO call runs before the SystemInfor check, so it happens even when
                    // the item is disabled; the same call precedes the other two DDR reference
                    // writes.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SINFO.SINFO_DDR_RefVRef, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.DDR_A_B_VREF://0x28
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SINFO.SINFO_DDRAB_RefVRef, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.DDR_C_D_VREF://0x28
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    // Writes a DDRRef2 code to REFVOL3's slave and port, the same lists getVol
                    // reads for this item.
                    if (SystemInfor((int)SINFO.SINFO_DDRCD_RefVRef, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.VCCSA_VREF_CPU: //0x2A
                    if (SystemInfor((int)SINFO.SINFO_VCCSAVREF, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.GT_Core://0x80
                    if (SystemInfor((int)SINFO.SINFO_GT, 0) != "")
                    {
                        // Splits the table value into register 0x01 = value / 1000 and bit 6 of
                        // register 0xE5 for a remaining 500, the inverse of getVol's GT_Core read.
                        int i = (int)vt.DDRRef5[pos];

                        if (i > 0)
                        {
                            i = i / 100;
                            // Example: 100500 / 100 = 1005 is odd, so 5 is removed, bit 6 is set
                            // and register 0x01 gets 100; 100000 gives 1000, even, bit 6 cleared,
                            // register 0x01 = 100. Table values are multiples of 500, so odd here
                            // means a 500 remainder, and 0xE5 is read first so only bit 6 changes.
                            bool bit = (i & 0x01) == 0x01;
                            int bit1 = (int)(Class_MSISMBService.ByteRead(128, 0xE5));
                            if (bit)
                            {
                                i -= 5;
                                bit1 = bit1 | (int)0x40;
                            }
                            else
                            {
                                bit1 = bit1 & (~((int)0x40));
                            }
                            // The largest table value, 215500, gives 215 here.
                            int iBit0 = (i / 10);         //Ampere
                            Class_MSISMBService.ByteWrite(128, 0x01, iBit0);          //Ampere
                            Class_MSISMBService.ByteWrite(128, 0xE5, bit1);
                        }
                        else
                        {
                            // The -1 entry zeroes register 0x01 and clears bit 6, which getVol
                            // reads back as -1.
                            int bit1 = (int)(Class_MSISMBService.ByteRead(128, 0xE5));
                            bit1 = bit1 & (~((int)0x40));

                            Class_MSISMBService.ByteWrite(128, 0x01, 0x00);          //Ampere
                            Class_MSISMBService.ByteWrite(128, 0xE5, bit1);
                        }
                    }//End GT_Core
                    break;
                case (int)Mainboard.EnumVol.VCCSA_VID://0x2A
                    if (SystemInfor((int)SINFO.SINFO_VCCSAVID, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.PCH://0x26
                    if (SystemInfor((int)SINFO.SINFO_PCH, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.PCH1_0V: // 0x20
                    if (SystemInfor((int)SINFO.SINFO_PCH1, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.VCCIO_VID://0x2A
                    if (SystemInfor((int)SINFO.SINFO_VCCIOVID, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (vt.DDRRef9ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.VCCIO_D2D_VREF2DRAM_VID://0x26
                    if (SystemInfor((int)SINFO.SINFO_VCCIOD2D_RefVRef, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (vt.DDRRef10ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)Mainboard.EnumVol.VOLOffset1:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset1, 0) != "")
                    {
                        // Offset items pass group numbers 0, 2, 1, 3, 4, 5 for items 1 to 6, the
                        // pairing getVol uses, and hand over the table value i * 100 directly.
                        this.setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;

                case (int)Mainboard.EnumVol.VOLOffset2:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset2, 0) != "")
                        this.setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)Mainboard.EnumVol.VOLOffset3:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset3, 0) != "")
                        this.setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)Mainboard.EnumVol.VOLOffset4:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset4, 0) != "")
                        this.setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)Mainboard.EnumVol.VOLOffset5:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset5, 0) != "")
                        this.setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)Mainboard.EnumVol.VOLOffset6:
                    if (SystemInfor((int)SINFO.SINFO_VolOffset6, 0) != "")
                        this.setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }//End Switch
        }
        #endregion

        #region " voltage  item display name"
        /// <summary>
        /// Gives the label or flag for an item; an empty string means the item is not offered on
        /// this board, and getVol, setVol and buildTable then skip it. Items with no case also
        /// return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte b = 0;
            switch (info)
            {
                //Pattgen
                case (int)SINFO.SINFO_PatternG_manufacturer:
                    str = "Intel";
                    break;
                case (int)SINFO.SINFO_PatternG_Product:
                    // Product names come from sMB as it stands.
                    str = sMB;
                    break;

                case (int)SINFO.SINFO_CPU_manufacturer:
                    str = "Intel";
                    break;
                case (int)SINFO.SINFO_CPU_Product:
                    str = sMB;
                    break;
                case (int)SINFO.SINFO_RW_manufacturer:
                    str = "Nuvoton";
                    break;
                case (int)SINFO.SINFO_RW_Product:
                    str = GetSuperIO();
                    break;

                case (int)SINFO.SINFO_Ring:
                    // The ring ratio is offered only while this.CPU.LockMailBox() returns false;
                    // OC_HW_Item applies the same test.
                    str = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SINFO.SINFO_Multiplier:
                    str = "CPU Ratio";
                    break;
                case (int)SINFO.SINFO_IGFX:
                    str = "1";
                    break;
                case (int)SINFO.SINFO_GPURatio:
                    str = "1";
                    break;
                case (int)SINFO.SINFO_BCLK:
                    // Base clock, CPU core voltage, GT voltage and OV_Enable are offered only when
                    // sMB contains "Z2".
                    str = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SINFO.SINFO_FanControl:
                    str = "1";
                    break;
                case (int)SINFO.SINFO_Winbond:
                    str = "1";
                    break;
                case (int)SINFO.SINFO_CPU:
                    str = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;
                case (int)SINFO.SINFO_CPUIO:
                    str = "";
                    break;
                case (int)SINFO.SINFO_SFAStraps:
                    str = "";
                    break;
                case (int)SINFO.SINFO_PCH1_8:
                    str = "";
                    break;
                case (int)SINFO.SINFO_DRAM:
                    str = "";
                    break;
                case (int)SINFO.SINFO_PCHCore1_05:
                    // The PCHCore1_05 item is the one labelled DRAM voltage here and in
                    // OC_HW_Item; its writes go to the VOL6 slave and port.
                    str = "DRAM voltage";
                    break;
                case (int)SINFO.SINFO_DDR_VREF:
                    str = "DDR VREF";
                    break;
                case (int)SINFO.SINFO_DDR_RefVRef:
                    str = "";
                    break;
                case (int)SINFO.SINFO_DDRAB_RefVRef:
                    str = "";
                    break;
                case (int)SINFO.SINFO_DDRCD_RefVRef:
                    str = "";
                    break;
                case (int)SINFO.SINFO_VCCSAVREF:
                    str = "";
                    break;
                case (int)SINFO.SINFO_GT:
                    str = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case (int)SINFO.SINFO_VCCSAVID:
                    str = "";
                    break;
                case (int)SINFO.SINFO_PCH:
                    str = "PCH voltage";
                    break;
                case (int)SINFO.SINFO_PCH1:
                    str = "";
                    break;
                case (int)SINFO.SINFO_VCCIOVID:
                    str = "";
                    break;
                case (int)SINFO.SINFO_VCCIOD2D_RefVRef:
                    str = "";
                    break;
                case (int)SINFO.SINFO_VolOffset1:
                    str = "";
                    break;
                case (int)SINFO.SINFO_VolOffset2:
                    str = "";
                    break;
                case (int)SINFO.SINFO_VolOffset3:
                    str = "";
                    break;
                case (int)SINFO.SINFO_VolOffset4:
                    str = "";
                    break;
                case (int)SINFO.SINFO_VolOffset5:
                    str = "";
                    break;
                case (int)SINFO.SINFO_VolOffset6:
                    str = "";
                    break;
                // Voltage computation
                case (int)SINFO.SINFO_CPU_Temp:
                    // With an empty label, getVol returns the cached m_HWVol fields for these
                    // items instead of reading the monitor channels.
                    str = ""; //912 -CPU temp
                    break;
                case (int)SINFO.SINFO_CPU_PACKAGE_POWER:
                    str = ""; //E30 - CPU
                    break;
                case (int)SINFO.SINFO_PCHTemperature:
                    str = "";
                    break;
                case (int)SINFO.SINFO_TSensor2Temperature:
                    str = "";
                    break;
                case (int)SINFO.SINFO_Plus5_V:
                    str = "";  //Plus_5_V
                    break;
                case (int)SINFO.SINFO_Plus12_V:
                    str = "";  //Plus_12_V
                    break;
                case (int)SINFO.SINFO_VCore:
                    str = ""; //VCore
                    break;
                case (int)SINFO.SINFO_DFAN1_Speed:
                    str = "CPU fan 1";
                    break;
                case (int)SINFO.SINFO_DFAN2_Speed:
                    str = "";
                    break;
                case (int)SINFO.SINFO_DFAN3_Speed:
                    str = "SYS fan 1";
                    break;
                case (int)SINFO.SINFO_DFAN4_Speed:
                    str = "";
                    break;
                case (int)SINFO.SINFO_DFAN5_Speed:
                    str = "";
                    break;
                case (int)SINFO.SINFO_DFAN6_Speed:
                    str = "";
                    break;
                case (int)SINFO.SINFO_OC_Enable:
                    str = "1";
                    break;
                case (int)SINFO.SINFO_OV_Enable:
                    str = sMB.Contains("Z2") ? "1" : "";
                    break;
                case (int)SINFO.SINFO_HIC_V_Offsets_Manual:
                    str = "";
                    break;
                case (int)SINFO.SINFO_CPUTemperature:
                    str = "CPU";
                    break;
                case (int)SINFO.SINFO_SYSTemperature:
                    str = "System";
                    break;
                case (int)SINFO.SINFO_AUXTemperature:
                    str = "";
                    break;
                case (int)SINFO.SINFO_LAN_manufacturer:
                    str = "Intel";
                    break;
                case (int)SINFO.SINFO_Audio_manufacturer:
                    str = "Realtek";
                    break;
                case (int)SINFO.SINFO_HWMonitor:
                    str = "1";
                    break;
                case (int)SINFO.SINFO_SmartFrequency:
                    // Bit 7 of the get_NewBios value enables this item; Convert.ToByte throws if
                    // the value is outside 0 to 255.
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = (b >> 7 == 1) ? "1" : "";
                    break;
                case (int)SINFO.SINFO_Hal2Conf_Flag2_Byte4:
                    // Bit 6 of the get_NewFlag value is isolated and tested.
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    b &= 0x40;
                    str = (b >> 6 == 1) ? "1" : "";
                    break;
            }

            return str;
        }
        #endregion

        #region " OC_HW_On_init() function "
        /// <summary>
        /// Localized counterpart of SystemInfor for the overclocking page: enabled items return a
        /// string resource found by key, disabled ones return empty, following the same Ring, "Z2"
        /// and label rules. FindResource throws when a key is missing from the application
        /// resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch (info)
            {
                case (int)SINFO.SINFO_Ring:
                    // LockMailBox() is checked first, so no resource lookup happens when the ring
                    // ratio is locked.
                    str = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SINFO.SINFO_CPU:
                    str = (string)(sMB.Contains("Z2") ? Application.Current.FindResource("m_CPUCore_V") : "");
                    break;
                case (int)SINFO.SINFO_CPUIO:
                    str = "";
                    break;
                case (int)SINFO.SINFO_SFAStraps:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_PCH1_8:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_DRAM:
                    str = "";
                    break;
                case (int)SINFO.SINFO_PCHCore1_05:
                    // The DRAM voltage resource labels the PCHCore1_05 item, matching SystemInfor.
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SINFO.SINFO_DDR_RefVRef:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_DDRAB_RefVRef:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_DDRCD_RefVRef:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_VCCSAVREF:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_GT:
                    str = (string)(sMB.Contains("Z2") ? Application.Current.FindResource("m_GT_V") : "");
                    break;
                case (int)SINFO.SINFO_VCCSAVID:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_PCH:
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SINFO.SINFO_PCH1:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_VCCIOVID:
                    str = "";
                    break;
                case (int)SINFO.SINFO_VCCIOD2D_RefVRef:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_VolOffset1:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_VolOffset2:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_VolOffset3:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_VolOffset4:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_VolOffset5:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_VolOffset6:
                    str = ""; 
                    break;
                // Fan labels are plain strings here, not resources.
                case (int)SINFO.SINFO_DFAN1_Speed:
                    str = "CPU fan 1";
                    break;
                case (int)SINFO.SINFO_DFAN2_Speed:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_DFAN3_Speed:
                    str = "SYS fan 1";
                    break;
                case (int)SINFO.SINFO_DFAN4_Speed:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_DFAN5_Speed:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_DFAN6_Speed:
                    str = ""; 
                    break;
                case (int)SINFO.SINFO_CPUTemperature:
                    str = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SINFO.SINFO_SYSTemperature:
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SINFO.SINFO_AUXTemperature:
                    str = "";
                    break;
                #region voltage for disable item option
                // Multiplier and BCLK return empty here even though SystemInfor names them, which
                // leaves them out of this list.
                case (int)SINFO.SINFO_Multiplier:
                    str = ""; break;
                case (int)SINFO.SINFO_BCLK:
                    str = "";
                    break;
                #endregion
            }//End Switch
            return str;
        }//End OC_HW_Item
        #endregion

        #region write/read data from SMBUS chip in mother board
        /// <summary>
        /// Upper warning bounds in table units (1/100000 V), FSB in its own units; getWarningLevel
        /// reads the _Upper members. IsWarningLevel repeats many of these numbers as literals, so a
        /// change here must be made there too to keep the two methods in agreement.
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
        /// <summary>
        /// Item identifiers for getVol, IsWarningLevel, getWarningLevel and the getVol calls made
        /// from buildRefVolTable2 and setVol; values run consecutively from 10900000, so inserting
        /// or reordering members shifts every later value.
        /// </summary>
        public enum EnumVol
        {
            RingRatio = 10900000,
            PCHCore1_05V,
            CPUCoreV,
            CpuIOV,
            SFAStrapsV,
            PCH1_8V,
            DRAMV,
            DDR_Common_VREF,
            DDR_A_B_VREF,
            DDR_C_D_VREF,
            VCCSA_VREF_CPU,
            GT_Core,
            VCCSA_VID,
            PCH,
            PCH1_0V,
            VCCIO_VID,
            VCCIO_D2D_VREF2DRAM_VID,
            VOLOffset1,
            VOLOffset2,
            VOLOffset3,
            VOLOffset4,
            VOLOffset5,
            VOLOffset6,
            Temp912,
            TempE30,
            TempPCH,
            Thermal_Sensors_2_Temperature,
            TGD25G,
            TGD1C,
            TG873,
            FSB
        }
        /// <summary>
        /// Item identifiers for SystemInfor and OC_HW_Item, consecutive from 10800000 and so apart
        /// from the EnumVol values; every gate in the voltage methods passes one of these.
        /// </summary>
        public enum SINFO
        {
            SINFO_CPU = 10800000,
            SINFO_CPUIO,
            SINFO_SFAStraps,
            SINFO_Ring,
            SINFO_PCH1_8,
            SINFO_DRAM,
            SINFO_PCHCore1_05,
            SINFO_DDR_RefVRef,
            SINFO_DDRAB_RefVRef,
            SINFO_DDRCD_RefVRef,
            SINFO_VCCSAVREF,
            SINFO_GT,
            SINFO_VCCSAVID,
            SINFO_PCH,
            SINFO_PCH1,
            SINFO_VCCIOVID,
            SINFO_VCCIOD2D_RefVRef,
            SINFO_VolOffset1,
            SINFO_VolOffset2,
            SINFO_VolOffset3,
            SINFO_VolOffset4,
            SINFO_VolOffset5,
            SINFO_VolOffset6,
            SINFO_PatternG_manufacturer,
            SINFO_PatternG_Product,
            SINFO_CPU_manufacturer,
            SINFO_CPU_Product,
            SINFO_RW_manufacturer,
            SINFO_RW_Product,
            SINFO_Multiplier,
            SINFO_IGFX,
            SINFO_GPURatio,
            SINFO_BCLK,
            SINFO_FanControl,
            SINFO_Winbond,
            SINFO_DDR_VREF,
            SINFO_CPU_Temp,
            SINFO_CPU_PACKAGE_POWER,
            SINFO_PCHTemperature,
            SINFO_TSensor2Temperature,
            SINFO_Plus5_V,
            SINFO_Plus12_V,
            SINFO_VCore,
            SINFO_DFAN1_Speed,
            SINFO_DFAN2_Speed,
            SINFO_DFAN3_Speed,
            SINFO_DFAN4_Speed,
            SINFO_DFAN5_Speed,
            SINFO_DFAN6_Speed,
            SINFO_OC_Enable,
            SINFO_OV_Enable,
            SINFO_HIC_V_Offsets_Manual,
            SINFO_CPUTemperature,
            SINFO_SYSTemperature,
            SINFO_AUXTemperature,
            SINFO_LAN_manufacturer,
            SINFO_Audio_manufacturer,
            SINFO_HWMonitor,
            SINFO_SmartFrequency,
            SINFO_Hal2Conf_Flag2_Byte4
        }
    }
}
#endregion
